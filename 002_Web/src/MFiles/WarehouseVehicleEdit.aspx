<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.WarehouseVehicleEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucNumericUpDown.ascx" TagName="wucNumericUpDown" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <table>
            <tr>
                <td><asp:Label ID="lblIsPreferedVehicle" runat="server" Text="|WarehouseIsPreferedVehicle" /></td>
                <td><asp:CheckBox ID="cbIsPreferedVehicle" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblVehicleLicensePlate" runat="server" Text="|WarehouseLicensePlate" /></td>
                <td>
                    <asp:TextBox ID="txtVehicleLicensePlate" runat="server" />
                    <asp:RequiredFieldValidator ID="rfvVehicleLicensePlate" runat="server" ControlToValidate="txtVehicleLicensePlate" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblLoadAddress" runat="server" Text="|WarehouseVehicleLoadAddress" /></td>
                <td><asp:TextBox ID="txtLoadAddress" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblLoadZipCode" runat="server" Text="|WarehouseVehicleLoadZipCode" /></td>
                <td><asp:TextBox ID="txtLoadZipCode" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblLoadLocation" runat="server" Text="|WarehouseVehicleLoadLocation" /></td>
                <td><asp:TextBox ID="txtLoadLocation" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblLoadCountry" runat="server" Text="|WarehouseVehicleLoadCountry" /></td>
                <td>
                    <asp:TextBox ID="txtLoadCountryCode" runat="server" />
                    <uc:wucHelpList ID="wucHLLoadCountryCode" runat="server" HelpWindowID="fileCountries" UpdateTextbox="txtLoadCountryCode" UpdateField="Code" />
                    <asp:CustomValidator ID="cvLoadCountryCode" runat="server" ControlToValidate="txtLoadCountryCode" Display="Dynamic" Text="*" />
                    <asp:Label ID="lblLoadCountryDesignation" runat="server" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblLoadAddHour" runat="server" Text="|WarehouseVehicleLoadAddHour" /></td>
                <td>
                    <asp:TextBox ID="txtLoadAddHour" runat="server" />
                    <uc:wucNumericUpDown ID="wucNUDLoadAddHour" runat="server" ControlToUpdate="txtLoadAddHour" MinimumValue="-23" MaximumValue="23" />
                    <asp:RequiredFieldValidator ID="rfvLoadAddHour" runat="server" ControlToValidate="txtLoadAddHour" Display="Dynamic" Text="*" />
                    <asp:RangeValidator ID="rvLoadAddHour" runat="server" ControlToValidate="txtLoadAddHour" Type="Integer" MinimumValue="-23" MaximumValue="23" Display="Dynamic" Text="*" />
                </td>
            </tr>
        </table>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        </div>
    </form>
</body>
</html>
