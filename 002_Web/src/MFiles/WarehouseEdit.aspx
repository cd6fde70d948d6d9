<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.WarehouseEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="X-UA-Compatible" content="IE=edge" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <table>
            <tr>
                <td><asp:Label ID="lblCode" runat="server" Text="|WarehouseCode" /></td>
                <td>
                    <asp:TextBox ID="txtCode" runat="server" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtCode" Display="Dynamic" Text="*" />
                    <asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="txtCode" Type="Integer" MinimumValue="1" MaximumValue="32767" Display="Dynamic" Text="*" />
                </td>
                <td><asp:Label ID="lblIsActive" runat="server" Text="|WarehouseIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDesignation" runat="server" Text="|WarehouseDesignation" /></td>
                <td colspan="3">
                    <asp:TextBox ID="txtDesignation" runat="server" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtDesignation" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblSuffix" runat="server" Text="|WarehouseSuffix" /></td>
                <td colspan="3"><asp:TextBox ID="txtSuffix" runat="server" /></td>
            </tr>
            <tr id="TRCodeForAccountingExport" runat="server">
                <td><asp:Label ID="lblCodeForAccountingExport" runat="server" Text="|WarehouseCodeForAccountingExport" /></td>
                <td colspan="3">
                    <asp:TextBox ID="txtCodeForAccountingExport" runat="server" />
                    <asp:RangeValidator ID="rvCodeForAccountingExport" runat="server" ControlToValidate="txtCodeForAccountingExport" Type="Integer" MinimumValue="0" MaximumValue="32767" Display="Dynamic" Text="*" />
                </td>
            </tr>
        </table>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonVehicles" Text="|WarehouseVehicles" runat="server" />
            <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        </div>
    </form>
</body>
</html>
