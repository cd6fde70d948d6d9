<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentIssueClone" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:Label ID="lblDocumentType" runat="server" Text="|DocumentIssueCloneDocumenType" />
        <asp:DropDownList ID="ddlDocumentType" runat="server" />
        <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
        <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
    </form>
</body>
</html>
