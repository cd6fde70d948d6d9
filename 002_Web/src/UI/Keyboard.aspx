<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.UI.Keyboard" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:Label ID="lblLabel" runat="server" Text="|Keyboard" />
        <asp:TextBox ID="abModalKeyboardLCD" runat="server" />
        <uc:wucButton ID="wucButtonConfirm" runat="server" />
        <uc:wucButton ID="wucButtonCancel" runat="server" />
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
    </form>
</body>
</html>
