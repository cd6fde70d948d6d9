<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.ArticleQuestions" %>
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
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table>
                    <tr class="FileListHeader">
                        <td class="cArticleQuestionIsActive"></td>
                        <td class="cArticleQuestionDesignation"><asp:Label ID="lblDesignation" runat="server" Text="|QuestionDesignation" /></td>
                        <td class="cArticleQuestionArticles"><asp:Label ID="lblArticles" runat="server" Text="|QuestionArticles" /></td>
                        <td class="cArticleQuestionSortOrder"><asp:Label ID="lblSortOrder" runat="server" Text="|QuestionSortOrder" /></td>
                    </tr>
                </table>
                <asp:Panel ID="panelQuestions" runat="server" ScrollBars="Auto">
                    <table id="TABLEQuestions" runat="server"></table>
                </asp:Panel>
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirm" runat="server" Text="|ButtonConfirm" />
                    <uc:wucButton ID="wucButtonCancel" runat="server" Text="|ButtonCancel" />
                </div>
                <asp:LinkButton ID="lbChangeOrder" runat="server" OnClick="lbChangeOrder_Click" style="display:none" />
                <asp:LinkButton ID="lbArticles" runat="server" OnClick="lbArticles_Click" style="display:none" />
                <asp:HiddenField ID="hfContent" runat="server" />
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
