<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentIssueImportDocumentsPreview" %>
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
                        <td><asp:Label ID="lblEntity" runat="server" Text="|DocumentIssueEntityName" /></td>
                        <td><asp:Label ID="lblEntityName" runat="server" /></td>
                        <td><asp:Label ID="lblCurrency" runat="server" Text="|DocumentIssueCurrency" /></td>
                        <td><asp:Label ID="lblCurrencyDesignation" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDate" runat="server" Text="|DocumentIssueDocumentDate" /></td>
                        <td><asp:Label ID="lblDocumentDate" runat="server" /></td>
                        <td><asp:Label ID="lblDocumentTypeCode" runat="server" Text="|DocumentIssueDocumentTypeCode" /></td>
                        <td><asp:Label ID="lblDocumentTypeDesignation" runat="server" /></td>
                    </tr>
                    <tr id="TRSourceWarehouse" runat="server">
                        <td><asp:Label ID="lblSourceWarehouse" runat="server" Text="|DocumentIssueSourceWarehouseCode" /></td>
                        <td><asp:Label ID="lblSourceWarehouseDesignation" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblNumber" runat="server" Text="|DocumentIssueDocumentNumber" /></td>
                        <td><asp:Label ID="lblDocumentNumber" runat="server" /></td>
                        <td><asp:Label ID="lblSalesPerson" runat="server" Text="|DocumentIssueSalesPersonCode" /></td>
                        <td><asp:Label ID="lblSalesPersonDesignation" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblPaymentCondition" runat="server" Text="|DocumentIssuePaymentCondition" /></td>
                        <td><asp:Label ID="lblPaymentConditionDesignation" runat="server" /></td>
                    </tr>
                    <tr id="TRTargetWarehouse" runat="server">
                        <td><asp:Label ID="lblTargetWarehouse" runat="server" Text="|DocumentIssueTargetWarehouseCode" /></td>
                        <td><asp:Label ID="lblTargetWarehouseDesignation" runat="server" /></td>
                    </tr>
                    <tr id="TRDeliveryDate" runat="server">
                        <td><asp:Label ID="lblDelivery" runat="server" Text="|DocumentIssueDeliveryDate" /></td>
                        <td><asp:Label ID="lblDeliveryDate" runat="server" /></td>
                    </tr>
                    <tr id="TRDocumentDiscountPercentage" runat="server">
                        <td><asp:Label ID="lblDiscount" runat="server" Text="|DocumentIssueDocumentDiscountPercentage" /></td>
                        <td><asp:Label ID="lblDiscountPercentage" runat="server" /> <asp:Label ID="lblDocumentDiscountPercentageSymbol" runat="server" Text="|DocumentIssueDocumentDiscountPercentageSymbol" /></td>
                    </tr>
                    <tr id="TRRetemptionAtSourcePercentage" runat="server">
                        <td><asp:Label ID="lblRetemptionAtSource" runat="server" /></td>
                        <td><asp:Label ID="lblRetemptionAtSourcePercentage" runat="server" /> <asp:Label ID="lblRetemptionAtSourcePercentageSymbol" runat="server" Text="|DocumentIssueRetemptionAtSourcePercentageSymbol" /></td>
                    </tr>
                    <tr id="TRAuthorizationStatus" runat="server">
                        <td><asp:Label ID="lblOrderAuthorizationStatus" runat="server" Text="|DocumentIssueAuthorizationStatus" /></td>
                        <td><asp:Label ID="lblAuthorizationStatus" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDocumentTotals" runat="server" Text="|DocumentIssueDocumentTotals" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDocumentTotalWithoutTaxes" runat="server" Text="|DocumentIssueDocumentTotalWithoutTaxes" /></td>
                        <td><asp:Label ID="lblDocumentTotalWithoutTaxesValue" runat="server" /></td>
                        <td><asp:Label ID="lblDocumentTotalTaxes" runat="server" Text="|DocumentIssueDocumentTotalTaxes" /></td>
                        <td><asp:Label ID="lblDocumentTotalTaxesValue" runat="server" /></td>
                        <td><asp:Label ID="lblDocumentTotal" runat="server" Text="|DocumentIssueDocumentTotal" /></td>
                        <td><asp:Label ID="lblDocumentTotalValue" runat="server" /></td>
                    </tr>
        </table>
        <asp:Panel ID="panelDocumentDetails" runat="server">
            <table id="TABLEDocumentDetails" runat="server"></table>
        </asp:Panel>
        <asp:Panel ID="panelDocumentIsDeleted" runat="server">
            <asp:Label ID="lblDocumentIsDeleted" runat="server" Text="|DocumentIssueDocumentIsDeletedInformation" />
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
            <uc:wucButton ID="wucButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" runat="server" />
        </div>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <asp:LinkButton ID="lbRefreshList" runat="server" OnCommand="lbRefreshList_Command" style="display:none" />
    </form>
</body>
</html>
