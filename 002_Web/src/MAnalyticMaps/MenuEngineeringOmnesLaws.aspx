<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MAnalyticMaps.MenuEngineeringOmnesLaws" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td colspan="3"><asp:Label ID="lblOmnesLaws1" runat="server" Text="|MenuEngineeringOmnesLaws1" /></td></tr>
            <tr><td><asp:Label ID="lblOmnesLaws1LowestSalePrice" runat="server" Text="|MenuEngineeringOmnesLaws1LowestSalePrice" /></td><td></td><td><asp:Label ID="lblOmnesLaws1LowestSalePriceValue" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblOmnesLaws1HighestSalePrice" runat="server" Text="|MenuEngineeringOmnesLaws1HighestSalePrice" /></td><td></td><td><asp:Label ID="lblOmnesLaws1HighestSalePriceValue" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblOmnesLaws1Result" runat="server" Text="|MenuEngineeringOmnesLaws1Result" /></td><td><asp:Image ID="imgOmnesLaws1ResultValue" runat="server" /></td><td><asp:Label ID="lblOmnesLaws1ResultValue" runat="server" /></td></tr>
            <tr><td colspan="3"><asp:Label ID="lblOmnesLaws2" runat="server" Text="|MenuEngineeringOmnesLaws2" /></td></tr>
            <tr><td><asp:Label ID="lblOmnesLaws2ItemsWithLowestAndHighestPrices" runat="server" Text="|MenuEngineeringOmnesLaws2ItemsWithLowestAndHighestPrices" /></td><td></td><td><asp:Label ID="lblOmnesLaws2ItemsWithLowestAndHighestPricesValue" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblOmnesLaws2ItemsWithAveragePrice" runat="server" Text="|MenuEngineeringOmnesLaws2ItemsWithAveragePrice" /></td><td></td><td><asp:Label ID="lblOmnesLaws2ItemsWithAveragePriceValue" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblOmnesLaws2Result" runat="server" Text="|MenuEngineeringOmnesLaws2Result" /></td><td><asp:Image ID="imgOmnesLaws2ResultValue" runat="server" /></td><td><asp:Label ID="lblOmnesLaws2ResultValue" runat="server" /></td></tr>
            <tr><td colspan="3"><asp:Label ID="lblOmnesLaws4" runat="server" Text="|MenuEngineeringOmnesLaws4" /></td></tr>
            <tr><td><asp:Label ID="lblOmnesLaws4AverageSeekPrice" runat="server" Text="|MenuEngineeringOmnesLaws4AverageSeekPrice" /></td><td></td><td><asp:Label ID="lblOmnesLaws4AverageSeekPriceValue" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblOmnesLaws4AverageOfferPrice" runat="server" Text="|MenuEngineeringOmnesLaws4AverageOfferPrice" /></td><td></td><td><asp:Label ID="lblOmnesLaws4AverageOfferPriceValue" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblOmnesLaws4Result" runat="server" Text="|MenuEngineeringOmnesLaws4Result" /></td><td><asp:Image ID="imgOmnesLaws4ResultValue" runat="server" /></td><td><asp:Label ID="lblOmnesLaws4ResultValue" runat="server" /></td></tr>
            <tr><td colspan="3"><asp:Label ID="lblSummary" runat="server" Text="|MenuEngineeringOmnesLawsSummary" /></td></tr>
            <tr><td><asp:Label ID="lblSummaryOmnesLaw1" runat="server" Text="|MenuEngineeringOmnesLawsSummaryOmnesLaw1" /></td><td><asp:Image ID="imgSummaryOmnesLaw1Value" runat="server" /></td><td><asp:Label ID="lblSummaryOmnesLaw1Value" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblSummaryOmnesLaw2" runat="server" Text="|MenuEngineeringOmnesLawsSummaryOmnesLaw2" /></td><td><asp:Image ID="imgSummaryOmnesLaw2Value" runat="server" /></td><td><asp:Label ID="lblSummaryOmnesLaw2Value" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblSummaryOmnesLaw4" runat="server" Text="|MenuEngineeringOmnesLawsSummaryOmnesLaw4" /></td><td><asp:Image ID="imgSummaryOmnesLaw4Value" runat="server" /></td><td><asp:Label ID="lblSummaryOmnesLaw4Value" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblSummarySomeItemsRequiresAttention" runat="server" Text="|MenuEngineeringOmnesLawsSummarySomeItemsRequiresAttention" /></td><td><asp:Image ID="imgSummarySomeItemsRequiresAttentionValue" runat="server" /></td><td><asp:Label ID="lblSummarySomeItemsRequiresAttentionValue" runat="server" /></td></tr>
        </table>
        <asp:Label ID="Label1" runat="server" Text="|MenuEngineeringOmnesLawsPriceVariationChart" />
        <div id="ULPriceVariationChart" runat="server"></div>
        <div class="cButtons">
            <uc:wucButton ID="wucButtonClose" runat="server" Text="|ButtonClose" />
        </div>
    </form>
</body>
</html>
