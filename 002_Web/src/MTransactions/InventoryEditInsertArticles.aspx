<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.InventoryEditInsertArticles" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdateProgress ID="UpdateProgress1" runat="server">
            <ProgressTemplate><img id="AjaxProgress" runat="server" alt="" /></ProgressTemplate>
        </asp:UpdateProgress>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table>
                    <tr>
                        <td><asp:Label ID="lblFromArticleCode" runat="server" Text="|InventoryEditInsertArticlesFromArticle" /></td>
                        <td><asp:TextBox ID="txtFromArticleCode" runat="server" /> <uc:wucHelpList ID="wucHLFromArticleCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtFromArticleCode" UpdateField="ArticleCode" /></td>
                        <td><asp:Label ID="lblToArticleCode" runat="server" Text="|InventoryEditInsertArticlesToArticle" /></td>
                        <td><asp:TextBox ID="txtToArticleCode" runat="server" /> <uc:wucHelpList ID="wucHLToArticleCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtToArticleCode" UpdateField="ArticleCode" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromFamily" runat="server" Text="|InventoryEditInsertArticlesFromFamily" /></td>
                        <td><asp:TextBox ID="txtFromFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromFamilyCode_TextChanged" /> <uc:wucHelpList ID="wucHLFromFamilyCode" runat="server" HelpWindowID="fileFamilies" UpdateTextbox="txtFromFamilyCode" UpdateField="FamilyCode" /> <asp:RegularExpressionValidator ID="revFromFamilyCode" runat="server" ControlToValidate="txtFromFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" /></td>
                        <td><asp:Label ID="lblToFamily" runat="server" Text="|InventoryEditInsertArticlesToFamily" /></td>
                        <td><asp:TextBox ID="txtToFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtToFamilyCode_TextChanged" /> <uc:wucHelpList ID="wucHLToFamilyCode" runat="server" HelpWindowID="fileFamilies" UpdateTextbox="txtToFamilyCode" UpdateField="FamilyCode" /> <asp:RegularExpressionValidator ID="revToFamilyCode" runat="server" ControlToValidate="txtToFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" /></td>
                    </tr>
                    <tr id="TRSubFamily" runat="server">
                        <td><asp:Label ID="lblFromSubFamilyCode" runat="server" Text="|InventoryEditInsertArticlesFromSubFamily" /></td>
                        <td><asp:TextBox ID="txtFromSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubFamilyCode_TextChanged" /> <uc:wucHelpList ID="wucHelpListFromSubFamilyCode" runat="server" HelpWindowID="fileSubFamilies" UpdateTextbox="txtFromSubFamilyCode" UpdateField="Code" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtFromSubFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" /></td>
                        <td><asp:Label ID="lblToSubFamilyCode" runat="server" Text="|InventoryEditInsertArticlesToSubFamily" /></td>
                        <td><asp:TextBox ID="txtToSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtToSubFamilyCode_TextChanged" /> <uc:wucHelpList ID="wucHelpListToSubFamilyCode" runat="server" HelpWindowID="fileSubFamilies" UpdateTextbox="txtToSubFamilyCode" UpdateField="Code" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtToSubFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" /></td>
                    </tr>
                    <tr id="TRSubSubFamily" runat="server">
                        <td><asp:Label ID="lblFromSubSubFamilyCode" runat="server" Text="|InventoryEditInsertArticlesFromSubSubFamily" /></td>
                        <td><asp:TextBox ID="txtFromSubSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubSubFamilyCode_TextChanged" /> <uc:wucHelpList ID="wucHelpListFromSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtFromSubSubFamilyCode" UpdateField="Code" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtFromSubSubFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" /></td>
                        <td><asp:Label ID="lblToSubSubFamilyCode" runat="server" Text="|InventoryEditInsertArticlesToSubSubFamily" /></td>
                        <td><asp:TextBox ID="txtToSubSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtToSubSubFamilyCode_TextChanged" /> <uc:wucHelpList ID="wucHelpListToSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtToSubSubFamilyCode" UpdateField="Code" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="txtToSubSubFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" /></td>
                    </tr>
                    <tr id="TRSubSubSubFamily" runat="server">
                        <td><asp:Label ID="lblFromSubSubSubFamilyCode" runat="server" Text="|InventoryEditInsertArticlesFromSubSubSubFamily" /></td>
                        <td><asp:TextBox ID="txtFromSubSubSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubSubSubFamilyCode_TextChanged" /> <uc:wucHelpList ID="wucHelpListFromSubSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtFromSubSubSubFamilyCode" UpdateField="Code" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="txtFromSubSubSubFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" /></td>
                        <td><asp:Label ID="lblToSubSubSubFamilyCode" runat="server" Text="|InventoryEditInsertArticlesToSubSubSubFamily" /></td>
                        <td><asp:TextBox ID="txtToSubSubSubFamilyCode" runat="server" /> <uc:wucHelpList ID="wucHelpListToSubSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtToSubSubSubFamilyCode" UpdateField="Code" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator6" runat="server" ControlToValidate="txtToSubSubSubFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblIncludeWarehouseArticlesOnly" runat="server" Text="|InventoryEditInsertIncludeWarehouseArticlesOnly" /></td>
                        <td><asp:CheckBox ID="chkIncludeWarehouseArticlesOnly" runat="server" /></td>
                        <td><asp:Label ID="lblIncludeInactiveArticles" runat="server" Text="|InventoryEditInsertNotActiveArticleWithStock" /></td>
                        <td><asp:CheckBox ID="chkIncludeInactiveArticles" runat="server" /></td>
                    </tr>
                </table>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" runat="server" />
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
