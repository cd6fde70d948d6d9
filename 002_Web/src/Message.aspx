<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Message" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="panelMessage" runat="server" />
        <uc:wucButton ID="wucButtonClose" runat="server" />
        <uc:wucButton ID="wucButtonUtils" runat="server" />
    </form>
</body>
</html>
