<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.OrderDocumentsInStandby" %>
<%@ Register Src="~/WebUserControls/wucFileList.ascx" TagName="wucFileList" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <uc:wucFileList ID="wucFileList1" runat="server" />
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <input type="hidden" id="hiddenContent" runat="server" />
        <asp:LinkButton ID="lbChangeStatusAskConfirmation" runat="server" OnCommand="lbChangeStatusAskConfirmation_Command" style="display:none" />
        <asp:LinkButton ID="lbChangeStatusUpdateDescription" runat="server" OnCommand="lbChangeStatusUpdateDescription_Command" style="display:none" />
    </form>
</body>
</html>
