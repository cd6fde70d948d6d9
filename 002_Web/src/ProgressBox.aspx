<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.ProgressBox" %>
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
        <script type="text/javascript">
            // The progress is read again from the server every second (lnkRefresh); the OK button
            // closes this window (and the caller's, when given).
            function RefreshProgress() { __doPostBack('lnkRefresh', ''); }
            function GetBackToWindow(callerWindowId, windowId) { if (callerWindowId) top.WindowClose(callerWindowId); top.WindowClose(windowId); }
        </script>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <table class="cProgressBox">
                    <tr>
                        <td><asp:Image ID="imgMessage" runat="server" /></td>
                        <td>
                            <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                                <ContentTemplate><asp:Label ID="lblMessage" runat="server" /></ContentTemplate>
                            </asp:UpdatePanel>
                            <div id="showbar" runat="server" class="cProgressBar"><div id="progress1" runat="server" class="cProgressBarValue"></div></div>
                        </td>
                    </tr>
                    <tr id="TRExtendedText" runat="server" visible="false">
                        <td colspan="2">
                            <uc:wucButton ID="wucButtonShowHideExtendedText" Text="|ButtonErrorShowExtendedText" runat="server" />
                            <div id="DIVExtendedTextContent" runat="server" visible="false"><asp:Panel ID="panelExtendedText" runat="server" /></div>
                        </td>
                    </tr>
                </table>
                <div id="DIVButtons" runat="server" class="cButtons">
                    <uc:wucButton ID="wucButtonOk" Text="|ButtonOk" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
                </div>
                <asp:LinkButton ID="lnkRefresh" runat="server" OnClick="lnkRefresh_Click" style="display:none" />
                <asp:HiddenField ID="hfProcessInClientResult" runat="server" />
                <asp:LinkButton ID="lbSuccessProcessingInClient" runat="server" OnClick="lbSuccessProcessingInClient_Click" style="display:none" />
                <asp:LinkButton ID="lbErrorProcessingInClient" runat="server" OnClick="lbErrorProcessingInClient_Click" style="display:none" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
