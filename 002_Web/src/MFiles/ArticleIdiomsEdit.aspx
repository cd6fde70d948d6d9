<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.ArticleIdiomsEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <table>
            <tr class="FileListHeader">
                <td class="cArticleIdiomIdiomDesignation"><asp:Label ID="lblIdiom" runat="server" Text="|ArticleEditArticleIdiomTableIdiom" /></td>
                <td class="cArticleIdiomDesignation"><asp:Label ID="lblDesignation" runat="server" Text="|ArticleEditArticleIdiomTableDesignation" /></td>
                <td class="cArticleIdiomShortDesignation"><asp:Label ID="lblShortDesignation" runat="server" Text="|ArticleEditArticleIdiomTableShortDesignation" /></td>
            </tr>
        </table>
        <asp:Panel ID="panel3" runat="server" ScrollBars="Auto">
            <asp:UpdatePanel ID="UpdatePanel6" runat="server">
                <ContentTemplate>
                    <table id="TABLEArticleIdioms" runat="server"></table>
                </ContentTemplate>
            </asp:UpdatePanel>
        </asp:Panel>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" runat="server" Text="|ButtonConfirm" />
            <uc:wucButton ID="wucButtonCancel" runat="server" Text="|ButtonCancel" />
        </div>
    </form>
</body>
</html>
