<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.SettlementProcessingList" %>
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
        <asp:Label ID="lblLeaveDocumentsOpen" runat="server" Text="|SettlementProcessLeaveDocumentsOpen" />
        <asp:CheckBox ID="cbLeaveDocumentsOpen" runat="server" />
        <uc:wucFileList ID="wucFileList1" runat="server" />
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <asp:LinkButton ID="lbChangeProcessStatus" runat="server" OnClick="lbChangeProcessStatus_Click" style="display:none" />
                <asp:HiddenField ID="hfSettlementToProcessID" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
