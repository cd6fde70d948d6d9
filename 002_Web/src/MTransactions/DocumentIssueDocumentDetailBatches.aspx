<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentIssueDocumentDetailBatches" %>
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
        <div id="DIVAjaxPanel" runat="server" style="display:none"><img id="AjaxProgress" runat="server" alt="" /></div>
        <asp:Label ID="lblQuantityWithoutBatchAssigned" runat="server" Text="|DocumentIssueDocumentDetailBatchesQuantityWithoutBatchAssigned" />
        <asp:Label ID="lblQuantityWithoutBatchAssignedValue" runat="server" />
        <table>
          <tr>
            <td id="TDMark" runat="server">
              <asp:Label ID="lblMark" runat="server" Text="|DocumentIssueDocumentDetailBatchesMark" />
            </td>
            <td>
              <asp:Label ID="lblDesignation" runat="server" Text="|DocumentIssueDocumentDetailBatchesDesignation" />
            </td>
            <td>
              <asp:Label ID="lblValidity" runat="server" Text="|DocumentIssueDocumentDetailBatchesValidity" />
            </td>
            <td>
              <asp:Label ID="lblStockReturnDate" runat="server" Text="|DocumentIssueDocumentDetailBatchesStockReturnDate" />
            </td>
            <td id="TDRemarks" runat="server">
              <asp:Label ID="lblRemarks" runat="server" Text="|DocumentIssueDocumentDetailBatchesRemarks" />
            </td>
            <td id="TDQuantityInStock" runat="server">
              <asp:Label ID="lblQuantityinStock" runat="server" Text="|DocumentIssueDocumentDetailBatchesQuantityInStock" />
            </td>
            <td id="TDQuantity" runat="server">
              <asp:Label ID="lblQuantity" runat="server" Text="|DocumentIssueDocumentDetailBatchesQuantity" />
            </td>
          </tr>
        </table>
                <asp:Panel ID="panelDocumentDetailBatches" runat="server">
                  <table id="TABLEDocumentDetailBatches" runat="server"></table>
                </asp:Panel>
        <uc:wucButton ID="wucButtonEditMode" runat="server" />
        <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
        <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        <uc:wucButton ID="wucButtonClose" Text="|ButtonClose" runat="server" />
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <asp:TextBox ID="txtEditMode" runat="server" style="display:none" />
        <asp:TextBox ID="txtScrollPosition" runat="server" style="display:none" />
        <asp:LinkButton ID="lbCreateNewBatch" runat="server" CausesValidation="false" style="display:none" OnCommand="lbCreateNewBatch_Command" />
        <asp:LinkButton ID="lbRefreshParentAndClose" runat="server" CausesValidation="false" style="display:none" OnCommand="lbRefreshParentAndClose_Command" />
    </form>
</body>
</html>
