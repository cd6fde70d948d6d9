<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.ArticleHistoryShow" %>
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
        <table id="TABLEContent" runat="server">
            <tr>
                <td><asp:Label ID="lblGrossCostPrice" runat="server" Text="|ArticleGrossCostPrice" /></td>
                <td colspan="2"><asp:Label ID="lblGrossCostPriceInfo" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblNetCostPrice" runat="server" Text="|ArticleNetCostPrice" /></td>
                <td colspan="2"><asp:Label ID="lblNetCostPriceInfo" runat="server" /></td>
            </tr>
            <tr>
                <td colspan="3"><asp:Label ID="lblSalesPrices" runat="server" Text="|ArticleSalesPrices" /></td>
            </tr>
            <tr class="FileListHeader">
                <td><asp:Label ID="lblPriceType" runat="server" Text="|ArticlePriceType" /></td>
                <td><asp:Label ID="lblSalesPriceWithoutTaxesFees" runat="server" Text="|ArticleSalesPriceWithoutTaxesFees" /></td>
                <td><asp:Label ID="lblSalesPriceWithTaxesFees" runat="server" Text="|ArticleSalesPriceWithTaxesFees" /></td>
            </tr>
            <tr id="TRSalePrice1" runat="server">
                <td><asp:Label ID="lblPriceType1" runat="server" Text="|ArticlePriceType1" /></td>
                <td><asp:Label ID="lblSalesPrice1WithoutTaxesFees" runat="server" /></td>
                <td><asp:Label ID="lblSalesPrice1WithTaxesFees" runat="server" /></td>
            </tr>
            <tr id="TRSalePrice2" runat="server">
                <td><asp:Label ID="lblPriceType2" runat="server" Text="|ArticlePriceType2" /></td>
                <td><asp:Label ID="lblSalesPrice2WithoutTaxesFees" runat="server" /></td>
                <td><asp:Label ID="lblSalesPrice2WithTaxesFees" runat="server" /></td>
            </tr>
            <tr id="TRSalePrice3" runat="server">
                <td><asp:Label ID="lblPriceType3" runat="server" Text="|ArticlePriceType3" /></td>
                <td><asp:Label ID="lblSalesPrice3WithoutTaxesFees" runat="server" /></td>
                <td><asp:Label ID="lblSalesPrice3WithTaxesFees" runat="server" /></td>
            </tr>
            <tr id="TRSalePrice4" runat="server">
                <td><asp:Label ID="lblPriceType4" runat="server" Text="|ArticlePriceType4" /></td>
                <td><asp:Label ID="lblSalesPrice4WithoutTaxesFees" runat="server" /></td>
                <td><asp:Label ID="lblSalesPrice4WithTaxesFees" runat="server" /></td>
            </tr>
            <tr id="TRSalePrice5" runat="server">
                <td><asp:Label ID="lblPriceType5" runat="server" Text="|ArticlePriceType5" /></td>
                <td><asp:Label ID="lblSalesPrice5WithoutTaxesFees" runat="server" /></td>
                <td><asp:Label ID="lblSalesPrice5WithTaxesFees" runat="server" /></td>
            </tr>
            <tr id="TRSalePrice6" runat="server">
                <td><asp:Label ID="lblPriceType6" runat="server" Text="|ArticlePriceType6" /></td>
                <td><asp:Label ID="lblSalesPrice6WithoutTaxesFees" runat="server" /></td>
                <td><asp:Label ID="lblSalesPrice6WithTaxesFees" runat="server" /></td>
            </tr>
            <tr id="TRSalePrice7" runat="server">
                <td><asp:Label ID="lblPriceType7" runat="server" Text="|ArticlePriceType7" /></td>
                <td><asp:Label ID="lblSalesPrice7WithoutTaxesFees" runat="server" /></td>
                <td><asp:Label ID="lblSalesPrice7WithTaxesFees" runat="server" /></td>
            </tr>
            <tr id="TRSalePrice8" runat="server">
                <td><asp:Label ID="lblPriceType8" runat="server" Text="|ArticlePriceType8" /></td>
                <td><asp:Label ID="lblSalesPrice8WithoutTaxesFees" runat="server" /></td>
                <td><asp:Label ID="lblSalesPrice8WithTaxesFees" runat="server" /></td>
            </tr>
            <tr id="TRSalePrice9" runat="server">
                <td><asp:Label ID="lblPriceType9" runat="server" Text="|ArticlePriceType9" /></td>
                <td><asp:Label ID="lblSalesPrice9WithoutTaxesFees" runat="server" /></td>
                <td><asp:Label ID="lblSalesPrice9WithTaxesFees" runat="server" /></td>
            </tr>
            <tr id="TRSalePriceExtra" runat="server">
                <td><asp:Label ID="lblPriceTypeExtra" runat="server" Text="|ArticlePriceTypeExtra" /></td>
                <td><asp:Label ID="lblSalesPriceExtraWithoutTaxesFees" runat="server" /></td>
                <td><asp:Label ID="lblSalesPriceExtraWithTaxesFees" runat="server" /></td>
            </tr>
            <tr id="TRSalePriceHold" runat="server">
                <td><asp:Label ID="lblPriceTypeHold" runat="server" Text="|ArticlePriceTypeHold" /></td>
                <td><asp:Label ID="lblSalesPriceHoldWithoutTaxesFees" runat="server" /></td>
                <td><asp:Label ID="lblSalesPriceHoldWithTaxesFees" runat="server" /></td>
            </tr>
        </table>
        <table id="TABLEPaging" runat="server">
            <tr>
                <td>
                    <asp:ImageButton ID="btnFirst" runat="server" CommandArgument="HistoryFirst" OnClick="btnPager_Click" />
                    <asp:ImageButton ID="btnPrev" runat="server" CommandArgument="HistoryPrevious" OnClick="btnPager_Click" />
                </td>
                <td>
                    <asp:Label ID="lblChangeDateInfo" runat="server" />
                    <asp:Label ID="lblUserAccountInfo" runat="server" />
                </td>
                <td>
                    <asp:ImageButton ID="btnNext" runat="server" CommandArgument="HistoryNext" OnClick="btnPager_Click" />
                    <asp:ImageButton ID="btnLast" runat="server" CommandArgument="HistoryLast" OnClick="btnPager_Click" />
                </td>
            </tr>
            <tr>
                <td colspan="3"><asp:Label ID="lblChangeLocation" runat="server" /></td>
            </tr>
        </table>
        <table id="TABLENoHistory" runat="server">
            <tr>
                <td><asp:Label ID="lblNoHistory" runat="server" Text="|ArticleHistoryNoHistory" /></td>
            </tr>
        </table>
            </ContentTemplate>
        </asp:UpdatePanel>
        <div class="cButtons">
            <uc:wucButton ID="wucButtonClose" runat="server" Text="|ButtonClose" />
        </div>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
    </form>
</body>
</html>
