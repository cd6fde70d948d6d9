<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentIssueDocumentDetailTaxes" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <table id="TABLETaxes" runat="server"></table>
        <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
        <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        <uc:wucButton ID="wucButtonClose" Text="|ButtonClose" runat="server" />
        <asp:LinkButton ID="lbRefreshTaxList" runat="server" CausesValidation="false" style="display:none" OnCommand="lbRefreshTaxList_Command" />
        <asp:HiddenField ID="hfPostContent" runat="server" />
    </form>
</body>
</html>
