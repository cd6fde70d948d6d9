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
                    <uc:wucButton ID="wucButtonShowHideExtendedText" Text="|ButtonErrorShowExtendedText" runat="server" />
                    <div id="DIVExtendedTextContent" runat="server"><asp:Panel ID="panelExtendedText" runat="server" /></div>
                </td>
            </tr>
        </table>
        <div class="cButtons">
            <uc:wucButton ID="wucButtonSendToitBase" Text="|ButtonSendToitBase" runat="server" />
            <uc:wucButton ID="wucButtonExtraLeft" runat="server" />
            <uc:wucButton ID="wucButtonExtra1Left" runat="server" />
            <uc:wucButton ID="wucButtonAbort" Text="|ButtonAbort" runat="server" />
            <uc:wucButton ID="wucButtonRetry" Text="|ButtonRetry" runat="server" />
            <uc:wucButton ID="wucButtonOk" Text="|ButtonOk" runat="server" />
            <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonYes" Text="|ButtonYes" runat="server" />
            <uc:wucButton ID="wucButtonNo" Text="|ButtonNo" runat="server" />
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
            <uc:wucButton ID="wucButtonIgnore" Text="|ButtonIgnore" runat="server" />
            <uc:wucButton ID="wucButtonExtraRight" runat="server" />
        </div>
    </form>
</body>
</html>
