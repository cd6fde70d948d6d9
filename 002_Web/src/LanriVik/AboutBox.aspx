<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.AboutBox" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body id="AboutBody" runat="server">
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <div id="panelInfo" runat="server"></div>
        <div id="panelApplicationVersion" runat="server"></div>
        <div id="panelApplicationCopyright" runat="server"></div>
        <div class="cButtons">
            <uc:wucButton ID="wucButtonSendToitBase" Text="|ButtonSendToitBase" runat="server" />
            <uc:wucButton ID="wucButtonOk" runat="server" Text="|ButtonOk" />
        </div>
    </form>
</body>
</html>
