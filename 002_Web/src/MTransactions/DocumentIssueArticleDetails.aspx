<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentIssueArticleDetails" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucTabView.ascx" TagName="wucTabView" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <table>
          <tr><td><asp:Label ID="lblCode" runat="server" Text="|ArticleCode" /> <asp:TextBox ID="txtCode" runat="server" /></td></tr>
          <tr><td><asp:Label ID="lblDesignation" runat="server" Text="|ArticleDesignation" /> <asp:TextBox ID="txtDesignation" runat="server" /></td></tr>
          <tr><td><asp:Label ID="lblType" runat="server" Text="|ArticleType" /> <asp:DropDownList ID="ddlType" runat="server"><asp:ListItem Value="0" Text="|ArticleTypeRegular" /><asp:ListItem Value="1" Text="|ArticleTypeMagazine" /><asp:ListItem Value="2" Text="|ArticleTypeBook" /><asp:ListItem Value="3" Text="|ArticleTypeMatrix" /><asp:ListItem Value="4" Text="|ArticleTypeComposition" /></asp:DropDownList></td></tr>
          <tr><td><asp:Label ID="lblUnitType" runat="server" Text="|ArticleUnitType" /> <asp:DropDownList ID="ddlUnitType" runat="server"><asp:ListItem Value="0" Text="|UnitTypeAmount" /><asp:ListItem Value="1" Text="|UnitTypeLength" /><asp:ListItem Value="2" Text="|UnitTypeSpace" /><asp:ListItem Value="3" Text="|UnitTypeVolume" /><asp:ListItem Value="4" Text="|UnitTypeWeight" /><asp:ListItem Value="5" Text="|UnitTypeTime" /></asp:DropDownList></td></tr>
        </table>
        <uc:wucTabView ID="wucTabView1" runat="server" />
        <div id="DIVTabStripContent" runat="server">
          <asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
            <asp:View ID="View1" runat="server">
              <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
          <table>
            <tr><td>
              <asp:Label ID="lblFamilyCode" runat="server" Text="|ArticleFamilyCode" />
              <asp:TextBox ID="txtFamilyCode" runat="server" />
              <asp:Label ID="lblFamilyDesignation" runat="server" />
            </td></tr>
            <tr id="TRSubFamily" runat="server"><td>
              <asp:Label ID="lblSubFamilyCode" runat="server" Text="|ArticleSubFamilyCode" />
              <asp:TextBox ID="txtSubFamilyCode" runat="server" />
              <asp:Label ID="lblSubFamilyDesignation" runat="server" />
            </td></tr>
            <tr id="TRSubSubFamily" runat="server"><td>
              <asp:Label ID="lblSubSubFamilyCode" runat="server" Text="|ArticleSubSubFamilyCode" />
              <asp:TextBox ID="txtSubSubFamilyCode" runat="server" />
              <asp:Label ID="lblSubSubFamilyDesignation" runat="server" />
            </td></tr>
            <tr id="TRSubSubSubFamily" runat="server"><td>
              <asp:Label ID="lblSubSubSubFamilyCode" runat="server" Text="|ArticleSubSubSubFamilyCode" />
              <asp:TextBox ID="txtSubSubSubFamilyCode" runat="server" />
              <asp:Label ID="lblSubSubSubFamilyDesignation" runat="server" />
            </td></tr>
            <tr><td>
              <asp:Label ID="lblCurrency" runat="server" Text="|DocumentIssueCurrency" />
              <asp:DropDownList ID="ddlCurrency" runat="server" OnSelectedIndexChanged="ddlCurrency_SelectedIndexChanged" AutoPostBack="true" />
            </td></tr>
            <tr id="TRGroupPrice" runat="server"><td>
              <asp:Label ID="lblGroupPrice" runat="server" Text="|ArticleGroupPrice" />
              <asp:DropDownList ID="ddlGroupPrice" runat="server" OnSelectedIndexChanged="ddlGroupPrice_SelectedIndexChanged" AutoPostBack="true" />
            </td></tr>
            <tr><td>
              <asp:Label ID="lblTaxesFees" runat="server" Text="|ArticleTaxesFees" />
            </td></tr>
          </table>
          <table>
            <tr>
              <td><asp:Label ID="Label1" runat="server" Text="|TaxFeeDesignation" /></td>
              <td><asp:Label ID="Label2" runat="server" Text="|ReportTaxFeeRate" /></td>
            </tr>
          </table>
          <asp:Panel ID="panelTaxList" runat="server">
            <asp:UpdatePanel ID="UpdatePanel4" runat="server" UpdateMode="Conditional"><ContentTemplate>
              <table id="TABLESaleTaxList" runat="server"></table>
            </ContentTemplate></asp:UpdatePanel>
          </asp:Panel>
          <table>
            <tr><td><asp:Label ID="lblSellUnit" runat="server" Text="|ArticleSellUnit" /> <asp:DropDownList ID="ddlSellUnit" runat="server" OnSelectedIndexChanged="ddlSellUnit_SelectedIndexChanged" AutoPostBack="true" /></td></tr>
            <tr><td><asp:Label ID="lblSalesPrices" runat="server" Text="|ArticleSalesPrices" /> <asp:Label ID="lblPriceType" runat="server" Text="|DocumentIssuePriceType" /> <asp:Label ID="lblMaximumDiscountPercentage" runat="server" Text="|ArticleMaximumDiscountPercentage" /> <asp:Label ID="lblSalesPriceWithoutTaxesFees" runat="server" Text="|ArticleSalesPriceWithoutTaxesFees" /> <asp:Label ID="lblSalesPriceWithTaxesFees" runat="server" Text="|ArticleSalesPriceWithTaxesFees" /></td></tr>
          </table>
          <asp:Panel ID="panelSalePrice" runat="server">
          <table>
            <tr id="TRPrice1" runat="server"><td>
              <asp:Label ID="lblPriceType1" runat="server" Text="|ArticlePriceType1" />
              <asp:TextBox ID="txtMaximumDiscountPercentage1" runat="server" />
              <asp:TextBox ID="txtSalesPrice1WithoutTaxesFees" runat="server" />
              <asp:TextBox ID="txtSalesPrice1WithTaxesFees" runat="server" />
            </td></tr>
            <tr id="TRPrice2" runat="server"><td>
              <asp:Label ID="lblPriceType2" runat="server" Text="|ArticlePriceType2" />
              <asp:TextBox ID="txtMaximumDiscountPercentage2" runat="server" />
              <asp:TextBox ID="txtSalesPrice2WithoutTaxesFees" runat="server" />
              <asp:TextBox ID="txtSalesPrice2WithTaxesFees" runat="server" />
            </td></tr>
            <tr id="TRPrice3" runat="server"><td>
              <asp:Label ID="lblPriceType3" runat="server" Text="|ArticlePriceType3" />
              <asp:TextBox ID="txtMaximumDiscountPercentage3" runat="server" />
              <asp:TextBox ID="txtSalesPrice3WithoutTaxesFees" runat="server" />
              <asp:TextBox ID="txtSalesPrice3WithTaxesFees" runat="server" />
            </td></tr>
            <tr id="TRPrice4" runat="server"><td>
              <asp:Label ID="lblPriceType4" runat="server" Text="|ArticlePriceType4" />
              <asp:TextBox ID="txtMaximumDiscountPercentage4" runat="server" />
              <asp:TextBox ID="txtSalesPrice4WithoutTaxesFees" runat="server" />
              <asp:TextBox ID="txtSalesPrice4WithTaxesFees" runat="server" />
            </td></tr>
            <tr id="TRPrice5" runat="server"><td>
              <asp:Label ID="lblPriceType5" runat="server" Text="|ArticlePriceType5" />
              <asp:TextBox ID="txtMaximumDiscountPercentage5" runat="server" />
              <asp:TextBox ID="txtSalesPrice5WithoutTaxesFees" runat="server" />
              <asp:TextBox ID="txtSalesPrice5WithTaxesFees" runat="server" />
            </td></tr>
            <tr id="TRPrice6" runat="server"><td>
              <asp:Label ID="lblPriceType6" runat="server" Text="|ArticlePriceType6" />
              <asp:TextBox ID="txtMaximumDiscountPercentage6" runat="server" />
              <asp:TextBox ID="txtSalesPrice6WithoutTaxesFees" runat="server" />
              <asp:TextBox ID="txtSalesPrice6WithTaxesFees" runat="server" />
            </td></tr>
            <tr id="TRPrice7" runat="server"><td>
              <asp:Label ID="lblPriceType7" runat="server" Text="|ArticlePriceType7" />
              <asp:TextBox ID="txtMaximumDiscountPercentage7" runat="server" />
              <asp:TextBox ID="txtSalesPrice7WithoutTaxesFees" runat="server" />
              <asp:TextBox ID="txtSalesPrice7WithTaxesFees" runat="server" />
            </td></tr>
            <tr id="TRPrice8" runat="server"><td>
              <asp:Label ID="lblPriceType8" runat="server" Text="|ArticlePriceType8" />
              <asp:TextBox ID="txtMaximumDiscountPercentage8" runat="server" />
              <asp:TextBox ID="txtSalesPrice8WithoutTaxesFees" runat="server" />
              <asp:TextBox ID="txtSalesPrice8WithTaxesFees" runat="server" />
            </td></tr>
            <tr id="TRPrice9" runat="server"><td>
              <asp:Label ID="lblPriceType9" runat="server" Text="|ArticlePriceType9" />
              <asp:TextBox ID="txtMaximumDiscountPercentage9" runat="server" />
              <asp:TextBox ID="txtSalesPrice9WithoutTaxesFees" runat="server" />
              <asp:TextBox ID="txtSalesPrice9WithTaxesFees" runat="server" />
            </td></tr>
          </table>
          </asp:Panel>
              </ContentTemplate></asp:UpdatePanel>
            </asp:View>
            <asp:View ID="View2" runat="server">
              <asp:Label ID="lblInternalRemarksHistory" runat="server" Text="|ArticleInternalRemarks" />
              <asp:Panel ID="panelInternalRemarksHistory" runat="server"></asp:Panel>
              <asp:Label ID="lblExternalRemarksHistory" runat="server" Text="|ArticleExternalRemarks" />
              <asp:Panel ID="panelExternalRemarksHistory" runat="server"></asp:Panel>
            </asp:View>
          </asp:MultiView>
        </div>
        <uc:wucButton ID="wucButtonClose" Text="|ButtonClose" runat="server" />
    </form>
</body>
</html>
