<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.UserAuthentication" %>
<%@ Register Src="WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="X-UA-Compatible" content="IE=edge" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <div id="DIVAjaxPanel" runat="server" class="cAjaxPanel" style="display:none"><img id="AjaxProgress" runat="server" alt="" /></div>
        <table id="TABLEUserAuthentication" runat="server">
            <tr><td><asp:Label ID="lblCompanyCode" runat="server" Text="|UserAuthenticationCompanyCode" /></td><td><asp:Label ID="lblCompanyCodeInfo" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblCompanyDesignation" runat="server" Text="|UserAuthenticationCompanyDesignation" /></td><td><asp:Label ID="lblCompanyDesignationInfo" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblUserLogin" runat="server" Text="|UserAuthenticationUserLogin" /></td>
                <td><asp:TextBox ID="txtUserLogin" runat="server" /><asp:RequiredFieldValidator ID="rfvUserLogin" runat="server" ControlToValidate="txtUserLogin" Display="Dynamic" Text="*" /></td></tr>
            <tr><td><asp:Label ID="lblUserPassword" runat="server" Text="|UserAuthenticationUserPassword" /></td><td><asp:TextBox ID="txtUserPassword" runat="server" TextMode="Password" /></td></tr>
        </table>
        <table id="TABLEErrorAccessingMessage" runat="server" visible="false">
            <tr><td><asp:Label ID="lblErrorMessage" runat="server" /></td></tr>
        </table>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonKeyboard" Text="|Keyboard" runat="server" />
            <uc:wucButton ID="wucButtonRetry" Text="|ButtonRetry" runat="server" Visible="false" />
            <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        </div>
    </form>
</body>
</html>
