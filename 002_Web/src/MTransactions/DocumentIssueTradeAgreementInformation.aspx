<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentIssueTradeAgreementInformation" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:Label ID="lblTradeAgreementUnit" runat="server" Text="|DocumentIssueTradeAgreementUnit" />
        <asp:DropDownList ID="ddlUnit" runat="server" />
        <asp:Label ID="lblTradeAgreementStartDate" runat="server" Text="|ArticleEntityTradeAgreementStartDate" />
        <asp:TextBox ID="txtTradeAgreementStartDate" runat="server" />
        <asp:Label ID="lblTradeAgreementEndDate" runat="server" Text="|ArticleEntityTradeAgreementEndDate" />
        <asp:TextBox ID="txtTradeAgreementEndDate" runat="server" />
        <table>
          <tr id="TRGrossCostPrice" runat="server"><td>
            <asp:Label ID="lblTradeAgreementFromGrossCostPrice" runat="server" Text="|ArticleEntityTradeAgreementFromGrossCostPrice" />
            <asp:TextBox ID="txtTradeAgreementFromGrossCostPrice" runat="server" />
            <asp:Label ID="lblTradeAgreementToGrossCostPrice" runat="server" Text="|ArticleEntityTradeAgreementToGrossCostPrice" />
            <asp:TextBox ID="txtTradeAgreementToGrossCostPrice" runat="server" />
          </td></tr>
          <tr id="TRSellPriceWithoutTaxesFees" runat="server"><td>
            <asp:Label ID="lblTradeAgreementFromSalesPriceWithoutTaxesFees" runat="server" Text="|ArticleEntityTradeAgreementFromSalesPriceWithoutTaxesFees" />
            <asp:TextBox ID="txtTradeAgreementFromSalesPriceWithoutTaxesFees" runat="server" />
            <asp:Label ID="lblTradeAgreementToSalesPriceWithoutTaxesFees" runat="server" Text="|ArticleEntityTradeAgreementToSalesPriceWithoutTaxesFees" />
            <asp:TextBox ID="txtTradeAgreementToSalesPriceWithoutTaxesFees" runat="server" />
          </td></tr>
          <tr id="TRSellPriceWithTaxesFees" runat="server"><td>
            <asp:Label ID="lblTradeAgreementFromSalesPriceWithTaxesFees" runat="server" Text="|ArticleEntityTradeAgreementFromSalesPriceWithTaxesFees" />
            <asp:TextBox ID="txtTradeAgreementFromSalesPriceWithTaxesFees" runat="server" />
            <asp:Label ID="lblTradeAgreementToSalesPriceWithTaxesFees" runat="server" Text="|ArticleEntityTradeAgreementToSalesPriceWithTaxesFees" />
            <asp:TextBox ID="txtTradeAgreementToSalesPriceWithTaxesFees" runat="server" />
          </td></tr>
        </table>
        <asp:Label ID="lblTradeAgreementDiscounts" runat="server" Text="|ArticleEntityTradeAgreementDiscounts" />
        <table>
          <tr>
            <td><asp:Label ID="lblLowerBound" runat="server" Text="|ArticleLowerBound" /></td>
            <td><asp:Label ID="lblUpperBound" runat="server" Text="|ArticleUpperBound" /></td>
            <td colspan="2"><asp:Label ID="lblDiscounts" runat="server" Text="|ReportTotalDiscounts" /></td>
          </tr>
          <tr>
            <td><asp:TextBox ID="txtTradeAgreement1LowerBound" runat="server" /></td>
            <td><asp:TextBox ID="txtTradeAgreement1UpperBound" runat="server" /></td>
            <td><asp:TextBox ID="txtTradeAgreement1Discount1" runat="server" /></td>
            <td><asp:TextBox ID="txtTradeAgreement1Discount2" runat="server" /></td>
          </tr>
          <tr>
            <td><asp:TextBox ID="txtTradeAgreement2LowerBound" runat="server" /></td>
            <td><asp:TextBox ID="txtTradeAgreement2UpperBound" runat="server" /></td>
            <td><asp:TextBox ID="txtTradeAgreement2Discount1" runat="server" /></td>
            <td><asp:TextBox ID="txtTradeAgreement2Discount2" runat="server" /></td>
          </tr>
          <tr>
            <td><asp:TextBox ID="txtTradeAgreement3LowerBound" runat="server" /></td>
            <td><asp:TextBox ID="txtTradeAgreement3UpperBound" runat="server" /></td>
            <td><asp:TextBox ID="txtTradeAgreement3Discount1" runat="server" /></td>
            <td><asp:TextBox ID="txtTradeAgreement3Discount2" runat="server" /></td>
          </tr>
          <tr>
            <td><asp:TextBox ID="txtTradeAgreement4LowerBound" runat="server" /></td>
            <td><asp:TextBox ID="txtTradeAgreement4UpperBound" runat="server" /></td>
            <td><asp:TextBox ID="txtTradeAgreement4Discount1" runat="server" /></td>
            <td><asp:TextBox ID="txtTradeAgreement4Discount2" runat="server" /></td>
          </tr>
          <tr>
            <td><asp:TextBox ID="txtTradeAgreement5LowerBound" runat="server" /></td>
            <td><asp:TextBox ID="txtTradeAgreement5UpperBound" runat="server" /></td>
            <td><asp:TextBox ID="txtTradeAgreement5Discount1" runat="server" /></td>
            <td><asp:TextBox ID="txtTradeAgreement5Discount2" runat="server" /></td>
          </tr>
        </table>
        <uc:wucButton ID="wucButtonClose" Text="|ButtonClose" runat="server" />
    </form>
</body>
</html>
