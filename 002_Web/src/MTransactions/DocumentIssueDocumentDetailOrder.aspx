<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentIssueDocumentDetailOrder" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:Label ID="lblDocumentType" runat="server" Text="|DocumentIssueDocumentDetailOrderDocumentType" />
        <asp:Label ID="lblDocumentTypeValue" runat="server" />
        <asp:Label ID="lblDocumentNumber" runat="server" Text="|DocumentIssueDocumentDetailOrderDocumentNumber" />
        <asp:Label ID="lblDocumentNumberValue" runat="server" />
        <asp:Label ID="lblDocumentDate" runat="server" Text="|DocumentIssueDocumentDetailOrderDocumentDate" />
        <asp:Label ID="lblDocumentDateValue" runat="server" />
        <asp:Label ID="lblQuantity" runat="server" />
        <asp:Label ID="lblQuantityValue" runat="server" />
        <uc:wucButton ID="wucButtonClose" Text="|ButtonClose" runat="server" />
    </form>
</body>
</html>
