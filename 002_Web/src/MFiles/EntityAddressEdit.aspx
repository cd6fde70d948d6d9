<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.EntityAddressEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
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
                <td><asp:Label ID="lblDesignation" runat="server" Text="|EntityAddressDesignation" /></td>
                <td><asp:TextBox ID="txtDesignation" runat="server" MaxLength="50" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtDesignation" Text="*" Display="Dynamic" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblAddress" runat="server" Text="|EntityAddressAddress" /></td>
                <td><asp:TextBox ID="txtAddress" runat="server" MaxLength="100" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblZipCode" runat="server" Text="|EntityAddressZipCode" /></td>
                <td><asp:TextBox ID="txtZipCode" runat="server" MaxLength="40" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblLocation" runat="server" Text="|EntityAddressLocation" /></td>
                <td><asp:TextBox ID="txtLocation" runat="server" MaxLength="60" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblCountry" runat="server" Text="|EntityAddressCountry" /></td>
                <td><asp:TextBox ID="txtCountryCode" runat="server" MaxLength="2" /><uc:wucHelpList ID="wucHLCountryCode" runat="server" HelpWindowID="fileCountries" UpdateTextbox="txtCountryCode" UpdateField="Code" /><asp:CustomValidator ID="cvCountryCode" runat="server" ControlToValidate="txtCountryCode" Text="*" Display="Dynamic" /><asp:Label ID="lblCountryDesignation" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblPhone" runat="server" Text="|EntityAddressPhone" /></td>
                <td><asp:TextBox ID="txtPhone" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblFax" runat="server" Text="|EntityAddressFax" /></td>
                <td><asp:TextBox ID="txtFax" runat="server" /></td>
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
