<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.InternalRequisitionsCreatedDocuments" %>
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
        <asp:LinkButton ID="lbRefreshDocuments" runat="server" OnCommand="lbRefreshDocuments_Command" style="display:none" />
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
    </form>
</body>
</html>
