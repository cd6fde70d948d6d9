<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentIssueImportOrders" %>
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
        <asp:UpdateProgress ID="UpdateProgress1" runat="server">
            <ProgressTemplate><img id="AjaxProgress" runat="server" alt="" /></ProgressTemplate>
        </asp:UpdateProgress>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table>
                    <tr>
                        <td><asp:Label ID="lblEntity" runat="server" Text="|DocumentIssueImportOrdersEntity" /></td>
                        <td><asp:TextBox ID="txtEntityCode" runat="server" Enabled="false" /> <asp:Label ID="lblEntityName" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblWarehouse" runat="server" Text="|DocumentIssueImportOrdersWarehouse" /></td>
                        <td><asp:TextBox ID="txtWarehouseCode" runat="server" Enabled="false" /> <asp:Label ID="lblWarehouseDesignation" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblArticle" runat="server" Text="|DocumentIssueImportOrdersArticle" /></td>
                        <td><asp:TextBox ID="txtArticleCode" runat="server" /> <uc:wucHelpList ID="wucHLArticleCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtArticleCode" UpdateField="ArticleCode" /> <asp:CustomValidator ID="cvArticleCode" runat="server" ControlToValidate="txtArticleCode" Display="Dynamic" Text="*" /> <asp:Label ID="lblArticleDesignation" runat="server" /></td>
                    </tr>
                    <tr id="TRShowDocument" runat="server">
                        <td><asp:Label ID="lblShowDocument" runat="server" Text="|DocumentIssueImportOrdersShowDocument" /></td>
                        <td><asp:CheckBox ID="cbShowDocument" runat="server" /></td>
                    </tr>
                </table>
                <uc:wucButton ID="wucButtonFilter" runat="server" />
                <asp:Panel ID="panelImportOrders" runat="server">
                    <table id="TABLEImportOrders" runat="server"></table>
                </asp:Panel>
                <div>
                    <asp:ImageButton ID="btnFirst" runat="server" CommandName="DocumentDetailsFirstPage" OnCommand="Paging_OnCommand" CausesValidation="false" />
                    <asp:ImageButton ID="btnPrev" runat="server" CommandName="DocumentDetailsPreviousPage" OnCommand="Paging_OnCommand" CausesValidation="false" />
                    <asp:Image ID="imgActual" runat="server" />
                    <asp:Label ID="lblPageCount" runat="server" />
                    <asp:ImageButton ID="btnNext" runat="server" CommandName="DocumentDetailsNextPage" OnCommand="Paging_OnCommand" CausesValidation="false" />
                    <asp:ImageButton ID="btnLast" runat="server" CommandName="DocumentDetailsLastPage" OnCommand="Paging_OnCommand" CausesValidation="false" />
                </div>
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonCheckAll" runat="server" />
                    <uc:wucButton ID="wucButtonUncheckAll" runat="server" />
                    <uc:wucButton ID="wucButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" runat="server" />
                </div>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <asp:LinkButton ID="lbRefreshList" runat="server" OnCommand="lbRefreshList_Command" style="display:none" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
