<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.EntityBankDetailEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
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
                <td><asp:Label ID="lblCode" runat="server" Text="|EntityBankDetailCode" /></td>
                <td><asp:TextBox ID="txtCode" runat="server" MaxLength="10" /><asp:RequiredFieldValidator ID="rfvCode" runat="server" ControlToValidate="txtCode" Text="*" Display="Dynamic" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDesignation" runat="server" Text="|EntityBankDetailDesignation" /></td>
                <td><asp:TextBox ID="txtDesignation" runat="server" MaxLength="50" /><asp:RequiredFieldValidator ID="rfvDesignation" runat="server" ControlToValidate="txtDesignation" Text="*" Display="Dynamic" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblAccountNumber" runat="server" Text="|EntityBankDetailAccountNumber" /></td>
                <td><asp:TextBox ID="txtAccountNumber" runat="server" MaxLength="50" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblBalcony" runat="server" Text="|EntityBankDetailBalcony" /></td>
                <td><asp:TextBox ID="txtBalcony" runat="server" MaxLength="50" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblBIN" runat="server" Text="|EntityBankDetailBIN" /></td>
                <td><asp:TextBox ID="txtBIN" runat="server" MaxLength="50" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblIBAN" runat="server" Text="|EntityBankDetailIBAN" /></td>
                <td><asp:TextBox ID="txtIBAN" runat="server" MaxLength="50" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblSWIFT" runat="server" Text="|EntityBankDetailSWIFT" /></td>
                <td><asp:TextBox ID="txtSWIFT" runat="server" MaxLength="50" /></td>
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
