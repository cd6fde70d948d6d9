<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentIssueArticleReturn" %>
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
        <table>
          <tr>
            <td><asp:Label ID="lblMark" runat="server" Text="|DocumentIssueArticleReturnMark" /></td>
            <td><asp:Label ID="lblCode" runat="server" Text="|DocumentIssueArticleReturnCode" /></td>
            <td><asp:Label ID="lblDesignation" runat="server" Text="|DocumentIssueArticleReturnDesignation" /></td>
            <td><asp:Label ID="lblIssueNumber" runat="server" Text="|DocumentIssueArticleReturnIssueNumber" /></td>
            <td><asp:Label ID="lblWeekYear" runat="server" Text="|DocumentIssueArticleReturnWeekYear" /></td>
            <td><asp:Label ID="lblQuantity" runat="server" Text="|DocumentIssueArticleReturnQuantity" /></td>
            <td><asp:Label ID="Label1" runat="server" Text="|DocumentIssueArticleReturnQuantityToReturn" /></td>
          </tr>
        </table>
        <asp:Panel ID="panel2" runat="server">
          <table id="TABLEArticleReturnList" runat="server"></table>
        </asp:Panel>
        <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
        <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
    </form>
</body>
</html>
