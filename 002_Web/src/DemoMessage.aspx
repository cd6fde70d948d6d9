<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.DemoMessage" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:Panel ID="panelDemoMessageLimitations" runat="server" />
        <asp:Panel ID="panelDemoMessageContactInfo" runat="server" />
        <asp:UpdatePanel ID="upTimerCountDown" runat="server">
            <ContentTemplate>
                <asp:Timer ID="timerCountDown" runat="server" Interval="1000" OnTick="timerCountDown_Tick1" />
                <uc:wucButton ID="wucButtonOk" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
