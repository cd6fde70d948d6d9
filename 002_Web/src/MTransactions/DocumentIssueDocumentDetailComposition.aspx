<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentIssueDocumentDetailComposition" %>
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
            <td><asp:Label ID="lblArticleCompositionListCode" runat="server" Text="|ArticleCompositionListCode" /></td>
            <td id="TDDesignation" runat="server">
              <asp:Label ID="lblArticleCompositionListDesignation" runat="server" Text="|ArticleCompositionListDesignation" />
            </td>
            <td>
              <asp:Label ID="lblArticleCompositionListUnity" runat="server" Text="|ArticleCompositionListUnit" />
            </td>
            <td>
              <asp:Label ID="lblArticleCompositionListQuantity" runat="server" Text="|ArticleCompositionListQuantity" />
            </td>
            <td>
              <asp:Label ID="lblArticleCompositionListTotalQuantity" runat="server" Text="|ArticleCompositionListTotalQuantity" />
            </td>
            <td id="TDCurrentAvailableStock" runat="server">
              <asp:Label ID="lblCurrentAvailableStock" runat="server" Text="|DocumentIssueDetailsCurrentAvailableStock" />
            </td>
            <td id="TDQuantityRequiredToPurchase" runat="server">
              <asp:Label ID="lblQuantityRequiredToPurchase" runat="server" Text="|PrintDocumentDetailQuantityRequiredToPurchase" />
            </td>
            <td>
              <asp:Label ID="lblArticleCompositionListWarehouse" runat="server" Text="|InternalRequisitionSourceWarehouse" />
            </td>
            <td id="TDPrint" runat="server">
              <asp:Label ID="lblArticleCompositionListPrint" runat="server" Text="|DocumentIssueButtonPrint" />
            </td>
            <td>
              <asp:Label ID="lblArticleCompositionListProperties" runat="server" Text="|DocumentIssueDetailsProperties" />
            </td>
            <td>
              <asp:Label ID="lblArticleCompositionListOrder" runat="server" Text="|ArticleCompositionListOrder" />
            </td>
            <td>
              <asp:Label ID="lblArticleCompositionListRemove" runat="server" Text="|ArticleCompositionListRemove" />
            </td>
          </tr>
        </table>
                <asp:Panel ID="panel2" runat="server">
                  <table id="TABLEArticleCompositionList" runat="server"></table>
                </asp:Panel>
        <uc:wucButton ID="wucButtonInsert" Text="|Insert" runat="server" />
        <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
        <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        <uc:wucButton ID="wucButtonClose" Text="|ButtonClose" runat="server" />
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <asp:LinkButton ID="lbConfirmDelete" runat="server" CausesValidation="false" style="display:none" OnCommand="lbConfirmDelete_Command" />
        <asp:LinkButton ID="lbRefreshList" runat="server" CausesValidation="false" style="display:none" OnCommand="lbRefreshList_Command" />
    </form>
</body>
</html>
