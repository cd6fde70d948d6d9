<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.UserChangePassword" %>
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
        <div id="DIVAjaxPanel" runat="server" class="cAjaxPanel" style="display:none"><img id="AjaxProgress" runat="server" alt="" /></div>
        <table id="TABLEUserAuthenticationPassword" runat="server">
            <tr><td><asp:Label ID="lblUser" runat="server" Text="|UtilsUserChangePasswordLogin" /></td><td><asp:Label ID="lblUserLogin" runat="server" /></td></tr>
            <tr id="TRUserPassword" runat="server"><td><asp:Label ID="lblUserPassword" runat="server" Text="|UtilsUserChangeUserPassword" /></td><td><asp:TextBox ID="txtUserPassword" runat="server" TextMode="Password" /></td></tr>
            <tr><td><asp:Label ID="lblNewUserPassword" runat="server" Text="|UtilsUserChangeUserNewPassword" /></td>
                <td><asp:TextBox ID="txtNewUserPassword" runat="server" TextMode="Password" /><asp:RequiredFieldValidator ID="rfvNewUserPassword" runat="server" ControlToValidate="txtNewUserPassword" Display="Dynamic" Text="*" /></td></tr>
            <tr><td><asp:Label ID="lblNewUserPasswordAuthentication" runat="server" Text="|UtilsUserChangePasswordNewPasswordAuthentication" /></td>
                <td><asp:TextBox ID="txtNewUserPasswordAuthentication" runat="server" TextMode="Password" /><asp:RequiredFieldValidator ID="rfvNewUserPasswordAuthentication" runat="server" ControlToValidate="txtNewUserPasswordAuthentication" Display="Dynamic" Text="*" /></td></tr>
        </table>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonKeyboard" Text="|Keyboard" runat="server" />
            <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" CausesValidation="false" />
        </div>
    </form>
</body>
</html>
