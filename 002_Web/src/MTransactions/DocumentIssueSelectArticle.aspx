<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentIssueSelectArticle" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:Label ID="lblArticleCode" runat="server" Text="|ArticleCode" />
        <asp:TextBox ID="txtArticleCode" runat="server" />
        <uc:wucHelpList ID="wucHLArticleCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtArticleCode" UpdateField="ArticleCode" />
        <asp:RequiredFieldValidator ID="rfvArticleCode" runat="server" ControlToValidate="txtArticleCode" Display="Dynamic" Text="*" />
        <asp:Label ID="lblArticleDesignation" runat="server" Text="|ArticleDesignation" />
        <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
        <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
    </form>
</body>
</html>
