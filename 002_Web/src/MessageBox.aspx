<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MessageBox" %>
<%@ Register Src="WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="X-UA-Compatible" content="IE=edge" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <table class="cMessageBox">
            <tr>
                <td><asp:Image ID="imgMessage" runat="server" /></td>
                <td id="MessageCell" runat="server" class="cMessageBoxMessage"><asp:Label ID="lblMessage" runat="server" /></td>
            </tr>
            <tr id="TRExtendedText" runat="server">
                <td colspan="2">
                    <uc:wucButton ID="wucButtonShowHideExtendedText" runat="server" />
                    <div id="DIVExtendedTextContent" runat="server"><asp:Panel ID="panelExtendedText" runat="server" /></div>
                </td>
            </tr>
        </table>
        <div class="cButtons">
            <uc:wucButton ID="wucButtonSendToitBase" runat="server" />
            <uc:wucButton ID="wucButtonExtraLeft" runat="server" />
            <uc:wucButton ID="wucButtonExtra1Left" runat="server" />
            <uc:wucButton ID="wucButtonAbort" runat="server" />
            <uc:wucButton ID="wucButtonRetry" runat="server" />
            <uc:wucButton ID="wucButtonOk" runat="server" />
            <uc:wucButton ID="wucButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonYes" runat="server" />
            <uc:wucButton ID="wucButtonNo" runat="server" />
            <uc:wucButton ID="wucButtonCancel" runat="server" />
            <uc:wucButton ID="wucButtonIgnore" runat="server" />
            <uc:wucButton ID="wucButtonExtraRight" runat="server" />
        </div>
    </form>
</body>
</html>
