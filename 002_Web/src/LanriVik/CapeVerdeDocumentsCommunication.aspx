<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.CapeVerdeDocumentsCommunication" %>
<%@ Register Src="~/WebUserControls/wucFileList.ascx" TagName="wucFileList" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <uc:wucFileList ID="wucFileList1" runat="server" />
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <asp:HiddenField ID="hfContent" runat="server" />
        <asp:LinkButton ID="lbCustomPostBack" runat="server" OnClick="lbCustomPostBack_Click" style="display:none" />
        <asp:LinkButton ID="lbResetNumberOfTriesConfirmation" runat="server" OnClick="lbResetNumberOfTriesConfirmation_Click" style="display:none" />
        <div id="DIVInfo" style="display:none"><iframe id="IFRAMEInfo" src="about:blank" width="500" height="160" frameborder="0"></iframe></div>
        <script type="text/javascript">
            // The reason of one queued document is edited in CapeVerdeDocumentsCommunicationInfo,
            // shown in this window; it calls HideInfo when it is done.
            function ShowInfo(id, mode) {
                document.getElementById('IFRAMEInfo').src = 'CapeVerdeDocumentsCommunicationInfo.aspx?ID=' + id;
                document.getElementById('DIVInfo').style.display = '';
            }
            function HideInfo(refreshList) {
                document.getElementById('DIVInfo').style.display = 'none';
                document.getElementById('IFRAMEInfo').src = 'about:blank';
                if (refreshList) {
                    document.getElementById('hfContent').value = '';
                    __doPostBack('lbCustomPostBack', '');
                }
            }
        </script>
    </form>
</body>
</html>
