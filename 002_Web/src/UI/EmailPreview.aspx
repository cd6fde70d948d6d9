<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.UI.EmailPreview" %>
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
        <asp:UpdateProgress ID="UpdateProgress1" runat="server">
            <ProgressTemplate><img id="AjaxProgress" runat="server" alt="" /></ProgressTemplate>
        </asp:UpdateProgress>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table>
                    <tr>
                        <td><asp:Label ID="lblFrom" runat="server" Text="|EmailPreviewFrom" /></td>
                        <td><asp:Label ID="lblFromInfo" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblTo" runat="server" Text="|EmailPreviewTo" /></td>
                        <td><asp:Label ID="lblToInfo" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblCC" runat="server" Text="|EmailPreviewCC" /></td>
                        <td><asp:Label ID="lblCCInfo" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblBcc" runat="server" Text="|EmailPreviewBcc" /></td>
                        <td><asp:Label ID="lblBccInfo" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblSubject" runat="server" Text="|EmailPreviewSubject" /></td>
                        <td><asp:Label ID="lblSubjectInfo" runat="server" /></td>
                    </tr>
                    <tr id="TRAttachments" runat="server">
                        <td><asp:Label ID="lblAttachments" runat="server" Text="|EmailPreviewAttachments" /></td>
                        <td><div id="DIVAttachments" runat="server"></div></td>
                    </tr>
                    <tr id="TRSendResult" runat="server">
                        <td><asp:Label ID="lblSendResult" runat="server" Text="|EmailPreviewSendResult" /></td>
                        <td><asp:Label ID="lblSendResultInfo" runat="server" /></td>
                    </tr>
                </table>
                <uc:wucButton ID="wucButtonSend" runat="server" />
                <uc:wucButton ID="wucButtonCancel" runat="server" />
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <iframe id="FRAMEBody" src="about:blank"></iframe>
    </form>
</body>
</html>
