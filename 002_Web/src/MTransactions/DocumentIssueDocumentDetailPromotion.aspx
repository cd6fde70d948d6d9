<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentIssueDocumentDetailPromotion" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:Label ID="lblPromotion" runat="server" />
        <uc:wucButton ID="wucButtonClose" Text="|ButtonClose" runat="server" />
    </form>
</body>
</html>
