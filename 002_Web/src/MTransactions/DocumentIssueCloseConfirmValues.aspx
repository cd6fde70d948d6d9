<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentIssueCloseConfirmValues" %>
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
        <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
          <asp:Label ID="lblCurrency" runat="server" Text="|DocumentIssueCurrency" />
          <asp:Label ID="lblCurrencyValue" runat="server" />
          <asp:Label ID="lblTaxesValuesDetails" runat="server" Text="|DocumentIssueCloseConfirmValuesTaxesValuesDetails" />
          <table>
            <tr>
              <td><asp:Label ID="Label6" runat="server" Text="|DocumentIssueDetailsTaxes" /></td>
              <td><asp:Label ID="Label5" runat="server" Text="|PrintDocumentTotalDetailsWithoutTaxesAffected" /></td>
              <td><asp:Label ID="Label8" runat="server" Text="|PrintDocumentTotalDetailsTaxes" /></td>
            </tr>
          </table>
          <asp:Panel ID="panelTaxesValues" runat="server">
            <table id="TABLETaxesValues" runat="server"></table>
          </asp:Panel>
          <table>
            <tr><td>
              <asp:Label ID="lblTotalWithoutTaxesBeforeDiscounts" runat="server" Text="|PrintDocumentTotalWithoutTaxesBeforeDiscounts" />
              <asp:TextBox ID="txtTotalWithoutTaxesBeforeDiscounts" runat="server" />
            </td></tr>
            <tr><td>
              <asp:Label ID="lblTotalDiscountsWithoutTaxes" runat="server" Text="|PrintDocumentTotalDiscountsWithoutTaxes" />
              <asp:TextBox ID="txtTotalDiscountsWithoutTaxes" runat="server" OnTextChanged="txtTotalDiscountsWithoutTaxes_TextChanged" AutoPostBack="true" />
              <asp:RequiredFieldValidator ID="rfvTotalDiscountsWithoutTaxes" runat="server" ControlToValidate="txtTotalDiscountsWithoutTaxes" Display="Dynamic" Text="*" />
              <asp:CustomValidator ID="cvTotalDiscountsWithoutTaxes" runat="server" ControlToValidate="txtTotalDiscountsWithoutTaxes" Display="Dynamic" Text="*" />
            </td></tr>
            <tr id="TRRetemptionAtSource" runat="server"><td>
              <asp:Label ID="lblTotalRetemptionAtSourceWithoutTaxes" runat="server" Text="|PrintDocumentTotalRetemptionAtSourceWithoutTaxes" />
              <asp:TextBox ID="txtTotalRetemptionAtSourceWithoutTaxes" runat="server" OnTextChanged="txtTotalRetemptionAtSourceWithoutTaxes_TextChanged" AutoPostBack="true" />
              <asp:RequiredFieldValidator ID="rfvTotalRetemptionAtSourceWithoutTaxes" runat="server" ControlToValidate="txtTotalRetemptionAtSourceWithoutTaxes" Display="Dynamic" Text="*" />
              <asp:CustomValidator ID="cvTotalRetemptionAtSourceWithoutTaxes" runat="server" ControlToValidate="txtTotalRetemptionAtSourceWithoutTaxes" Display="Dynamic" Text="*" />
            </td></tr>
            <tr><td>
              <asp:Label ID="lblTotalWithoutTaxesAfterDiscounts" runat="server" Text="|PrintDocumentTotalWithoutTaxesAfterDiscounts" />
              <asp:TextBox ID="txtTotalWithoutTaxesAfterDiscounts" runat="server" />
            </td></tr>
            <tr id="TRHandlingShipping" runat="server"><td>
              <asp:Label ID="lblTotalHandlingShippingWithoutTaxes" runat="server" Text="|ReportTotalHandlingShippingWithoutTaxes" />
              <asp:TextBox ID="txtTotalHandlingShippingWithoutTaxes" runat="server" />
            </td></tr>
            <tr><td>
              <asp:Label ID="lblTotalTaxesApplied" runat="server" Text="|PrintDocumentTotalTaxesApplied" />
              <asp:TextBox ID="txtTotalTaxesApplied" runat="server" />
              <asp:Label ID="lblTotalTaxesExempted" runat="server" Text="|DocumentIssueInfoTotalTaxesExempted" />
              <asp:TextBox ID="txtTotalTaxesExempted" runat="server" />
              <asp:Label ID="lblTotalTaxesReverted" runat="server" Text="|DocumentIssueInfoTotalTaxesReverted" />
              <asp:TextBox ID="txtTotalTaxesReverted" runat="server" />
              <asp:Label ID="lblTotal" runat="server" Text="|ReportTotal" />
              <asp:TextBox ID="txtTotal" runat="server" />
            </td></tr>
          </table>
          <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
          <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
          <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        </ContentTemplate></asp:UpdatePanel>
    </form>
</body>
</html>
