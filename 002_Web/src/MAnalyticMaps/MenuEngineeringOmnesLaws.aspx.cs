/*
 * Checks a menu-engineering result stored in session under
 * "MapAnalyticsMenuEngineeringGridContent" against three Omnes pricing rules and draws a line
 * chart of item prices. OnInit registers the stylesheets and jQuery and Highcharts scripts and
 * loads the session result into GridContent, which BindForm and ShowChart both read later. With no
 * result, both methods return at once. BindForm fills the labels and full or empty ball images
 * only on the first request. ShowChart runs on every request because a startup script has to be
 * registered again for each response.
 */
using System;
using System.Linq;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using DorneTia;
using Web.BusinessFunctions;

namespace Web.MAnalyticMaps
{
    public class MenuEngineeringOmnesLaws : WebUIBasePage
    {
        #region Page Variables

        /// <summary>
        /// Stays null unless the session entry exists when OnInit runs, and both methods that read
        /// it check for null first.
        /// </summary>
        private MenuEngineering.cGridContent GridContent;

        #endregion

        #region Page Controls
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblOmnesLaws1;
        protected global::System.Web.UI.WebControls.Label lblOmnesLaws1LowestSalePrice;
        protected global::System.Web.UI.WebControls.Label lblOmnesLaws1LowestSalePriceValue;
        protected global::System.Web.UI.WebControls.Label lblOmnesLaws1HighestSalePrice;
        protected global::System.Web.UI.WebControls.Label lblOmnesLaws1HighestSalePriceValue;
        protected global::System.Web.UI.WebControls.Label lblOmnesLaws1Result;
        protected global::System.Web.UI.WebControls.Image imgOmnesLaws1ResultValue;
        protected global::System.Web.UI.WebControls.Label lblOmnesLaws1ResultValue;
        protected global::System.Web.UI.WebControls.Label lblOmnesLaws2;
        protected global::System.Web.UI.WebControls.Label lblOmnesLaws2ItemsWithLowestAndHighestPrices;
        protected global::System.Web.UI.WebControls.Label lblOmnesLaws2ItemsWithLowestAndHighestPricesValue;
        protected global::System.Web.UI.WebControls.Label lblOmnesLaws2ItemsWithAveragePrice;
        protected global::System.Web.UI.WebControls.Label lblOmnesLaws2ItemsWithAveragePriceValue;
        protected global::System.Web.UI.WebControls.Label lblOmnesLaws2Result;
        protected global::System.Web.UI.WebControls.Image imgOmnesLaws2ResultValue;
        protected global::System.Web.UI.WebControls.Label lblOmnesLaws2ResultValue;
        protected global::System.Web.UI.WebControls.Label lblOmnesLaws4;
        protected global::System.Web.UI.WebControls.Label lblOmnesLaws4AverageSeekPrice;
        protected global::System.Web.UI.WebControls.Label lblOmnesLaws4AverageSeekPriceValue;
        protected global::System.Web.UI.WebControls.Label lblOmnesLaws4AverageOfferPrice;
        protected global::System.Web.UI.WebControls.Label lblOmnesLaws4AverageOfferPriceValue;
        protected global::System.Web.UI.WebControls.Label lblOmnesLaws4Result;
        protected global::System.Web.UI.WebControls.Image imgOmnesLaws4ResultValue;
        protected global::System.Web.UI.WebControls.Label lblOmnesLaws4ResultValue;
        protected global::System.Web.UI.WebControls.Label lblSummary;
        protected global::System.Web.UI.WebControls.Label lblSummaryOmnesLaw1;
        protected global::System.Web.UI.WebControls.Image imgSummaryOmnesLaw1Value;
        protected global::System.Web.UI.WebControls.Label lblSummaryOmnesLaw1Value;
        protected global::System.Web.UI.WebControls.Label lblSummaryOmnesLaw2;
        protected global::System.Web.UI.WebControls.Image imgSummaryOmnesLaw2Value;
        protected global::System.Web.UI.WebControls.Label lblSummaryOmnesLaw2Value;
        protected global::System.Web.UI.WebControls.Label lblSummaryOmnesLaw4;
        protected global::System.Web.UI.WebControls.Image imgSummaryOmnesLaw4Value;
        protected global::System.Web.UI.WebControls.Label lblSummaryOmnesLaw4Value;
        protected global::System.Web.UI.WebControls.Label lblSummarySomeItemsRequiresAttention;
        protected global::System.Web.UI.WebControls.Image imgSummarySomeItemsRequiresAttentionValue;
        protected global::System.Web.UI.WebControls.Label lblSummarySomeItemsRequiresAttentionValue;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ULPriceVariationChart;
        protected global::Web.WebUserControls.wucButton wucButtonClose;
        #endregion

        /// <summary>
        /// Returns the same option id as the classification page.
        /// </summary>
        public override string PageOptionID
        {
            get { return "analyticMapsMenuEngineering"; }
        }

        /// <summary>
        /// Event handler called when the page is initialized.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            AddCSS(CurrentSession.Style.FileList);
            AddJS(CurrentSession.Script.POSJQuery);
            AddJS(CurrentSession.Script.JQueryUI);
            AddJS(CurrentSession.Script.JQueryUITouch);
            AddJS(CurrentSession.Script.HighCharts);
            AddJS(CurrentSession.Script.HighChartsMore);

            // Loaded here, before Page_Load, so the field is already set when BindForm and
            // ShowChart run.
            if (Session["MapAnalyticsMenuEngineeringGridContent"] != null)
                GridContent = (MenuEngineering.cGridContent)Session["MapAnalyticsMenuEngineeringGridContent"];
        }
        /// <summary>
        /// Event handler called when the page is loaded.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // BindForm runs only on the first request, and the label texts and image URLs it sets
            // are kept across postbacks in view state.
            if (!IsPostBack)
            {
                this.wucButtonClose.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonClose.OnClick = Window.GetCloseScript();
                BindForm();
            }
            // This sits outside the IsPostBack check because a startup script is emitted only in
            // the response it is registered for. Without it, a postback would not draw the chart.
            ShowChart();
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void BindForm()
        {
            if (GridContent == null) return;
            // Only the currency's article decimals are used here, to format the price labels.
            Currency Currency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);

            #region Omnes Law 1 - Three Items Policy
            // The lowest and highest average sale prices come from sorting the list and taking the
            // first element. If that yields no value, the labels show zero.
            decimal? LowestPrice = GridContent.List.OrderBy(r => r.AverageSalePrice).Select(r => r.AverageSalePrice).FirstOrDefault();
            this.lblOmnesLaws1LowestSalePriceValue.Text = Global.GetFormatedValue(LowestPrice ?? 0, Currency.ArticleDecimals, true);

            decimal? HighestPrice = GridContent.List.OrderByDescending(r => r.AverageSalePrice).Select(r => r.AverageSalePrice).FirstOrDefault();
            this.lblOmnesLaws1HighestSalePriceValue.Text = Global.GetFormatedValue(HighestPrice ?? 0, Currency.ArticleDecimals, true);

            decimal OmnesLaws1Result = 0;
            // The ratio stays 0 when the lowest price is zero or missing. Otherwise it is highest
            // over lowest, so 2.50 and 9.00 give 3.6.
            if (LowestPrice != 0) OmnesLaws1Result = (HighestPrice / LowestPrice) ?? 0;

            this.lblOmnesLaws1ResultValue.Text = Global.GetFormatedValue(OmnesLaws1Result, 1, true);
            // A ratio above 3 shows the empty ball, so 3.6 fails and 3.0 passes. The summary below
            // uses the matching "<= 3" test.
            this.imgOmnesLaws1ResultValue.ImageUrl = string.Format("{0}{1}", CurrentSession.Style.ImagesPath, (OmnesLaws1Result > 3 ? "BallEmpty.png" : "BallFull.png"));

            #endregion

            #region Omnes Law 2 - When Three Items Policy Isn't Followed

            // Counts every record whose price equals either extreme, so ties are all counted. With
            // 6 items, one at the lowest and two at the highest price, this gives 3, and the other
            // 3 count as average-priced.
            int ItemsWithLowestAndHighestPrices = GridContent.List.Where(r => r.AverageSalePrice == LowestPrice || r.AverageSalePrice == HighestPrice).Count();
            this.lblOmnesLaws2ItemsWithLowestAndHighestPricesValue.Text = ItemsWithLowestAndHighestPrices.ToString();

            int ItemsWithAveragePrice = GridContent.List.Count - ItemsWithLowestAndHighestPrices;
            this.lblOmnesLaws2ItemsWithAveragePriceValue.Text = ItemsWithAveragePrice.ToString();

            // The rule passes only when the two groups are exactly equal in size. The 3 and 3
            // example passes, while 2 against 4 fails.
            bool OmnesLaws2Result = (ItemsWithLowestAndHighestPrices == ItemsWithAveragePrice ? true : false);

            this.lblOmnesLaws2ResultValue.Text = Resource.GetString(OmnesLaws2Result ? "MenuEngineeringOmnesLawsSummaryResponseYes" : "MenuEngineeringOmnesLawsSummaryResponseNo");
            this.imgOmnesLaws2ResultValue.ImageUrl = string.Format("{0}{1}", CurrentSession.Style.ImagesPath, (OmnesLaws2Result ? "BallFull.png" : "BallEmpty.png"));

            #endregion

            #region Omnes Law 4 - Average Seek Price Versus Average Offer Price

            decimal AverageSeekPrice = 0;
            // The average seek price is total sales divided by total quantity sold, and stays 0
            // when nothing was sold. For example, 900 over 100 units gives 9.00.
            if (GridContent.SumTotalSoldQuantities != 0) AverageSeekPrice = (GridContent.SumTotalSales / (decimal)GridContent.SumTotalSoldQuantities);
            this.lblOmnesLaws4AverageSeekPriceValue.Text = Global.GetFormatedValue(AverageSeekPrice, Currency.ArticleDecimals, true);

            decimal AverageOfferPrice = 0;
            // The average offer price is the sum of the items' average sale prices divided by the
            // item count, and stays 0 for an empty list. For example, 100.00 over 10 items gives
            // 10.00.
            if (GridContent.List.Count != 0) AverageOfferPrice = (GridContent.SumAverageSalePrice / GridContent.List.Count);
            this.lblOmnesLaws4AverageOfferPriceValue.Text = Global.GetFormatedValue(AverageOfferPrice, Currency.ArticleDecimals, true);

            decimal OmnesLaws4Result = 0;
            // Seek over offer gives 9.00 / 10.00 = 0.90 in the examples, and stays 0 when the
            // offer price is 0.
            if (AverageOfferPrice != 0) OmnesLaws4Result = AverageSeekPrice / AverageOfferPrice;
            this.lblOmnesLaws4ResultValue.Text = Global.GetFormatedValue(OmnesLaws4Result, 2, true);
            // The rule passes only inside the closed range 0.9 to 1, so 0.90 and 1.00 pass while
            // 0.89 and 1.05 fail.
            this.imgOmnesLaws4ResultValue.ImageUrl = string.Format("{0}{1}", CurrentSession.Style.ImagesPath, (OmnesLaws4Result >= 0.9m && OmnesLaws4Result <= 1 ? "BallFull.png" : "BallEmpty.png"));

            #endregion

            #region Summary of all results

            // Repeats the three rule outcomes with the same thresholds as the detailed sections
            // above.
            this.lblSummaryOmnesLaw1Value.Text = Resource.GetString(OmnesLaws1Result <= 3 ? "MenuEngineeringOmnesLawsSummaryResponseYes" : "MenuEngineeringOmnesLawsSummaryResponseNo");
            this.imgSummaryOmnesLaw1Value.ImageUrl = string.Format("{0}{1}", CurrentSession.Style.ImagesPath, ((OmnesLaws1Result <= 3) ? "BallFull.png" : "BallEmpty.png"));

            this.lblSummaryOmnesLaw2Value.Text = Resource.GetString(OmnesLaws2Result ? "MenuEngineeringOmnesLawsSummaryResponseYes" : "MenuEngineeringOmnesLawsSummaryResponseNo");
            this.imgSummaryOmnesLaw2Value.ImageUrl = string.Format("{0}{1}", CurrentSession.Style.ImagesPath, (OmnesLaws2Result ? "BallFull.png" : "BallEmpty.png"));

            this.lblSummaryOmnesLaw4Value.Text = Resource.GetString(OmnesLaws4Result >= 0.9m && OmnesLaws4Result <= 1 ? "MenuEngineeringOmnesLawsSummaryResponseYes" : "MenuEngineeringOmnesLawsSummaryResponseNo");
            this.imgSummaryOmnesLaw4Value.ImageUrl = string.Format("{0}{1}", CurrentSession.Style.ImagesPath, (OmnesLaws4Result >= 0.9m && OmnesLaws4Result <= 1 ? "BallFull.png" : "BallEmpty.png"));

            // The last summary line answers yes only when no record is classified as Dogs, so a
            // single Dogs item turns it to no.
            int RequiredItems = GridContent.List.Where(r => r.Classification == MenuEngineering.eClassification.Dogs).Count();
            this.lblSummarySomeItemsRequiresAttentionValue.Text = Resource.GetString(RequiredItems == 0 ? "MenuEngineeringOmnesLawsSummaryResponseYes" : "MenuEngineeringOmnesLawsSummaryResponseNo");
            this.imgSummarySomeItemsRequiresAttentionValue.ImageUrl = string.Format("{0}{1}", CurrentSession.Style.ImagesPath, (RequiredItems == 0 ? "BallFull.png" : "BallEmpty.png"));

            #endregion
        }

        /// <summary>
        /// Builds a single-series line chart of the items' average sale prices, with the legend,
        /// chart tooltip and axis labels switched off, and registers it as a startup script for the
        /// ULPriceVariationChart element.
        /// </summary>
        private void ShowChart()
        {
            const int iAreaWidth = 800;

            if (GridContent == null) return;
            // Fetched here rather than shared with BindForm, because this method also runs on
            // postbacks when BindForm does not. Its code and document decimals set the series
            // tooltip format.
            Currency Currency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);

            HighCharts PriceVariations = new HighCharts("");
            PriceVariations.Chart.Type = HighCharts.eChartType.Line;
            PriceVariations.Chart.Width = iAreaWidth;
            PriceVariations.Colors.ChangeTo("#2F7ED8");
            PriceVariations.Legend.Enabled = false;
            PriceVariations.Tooltip.Enabled = false;

            //Y Axis
            HighCharts.cAxis ChartyAxis = new HighCharts.cAxis();
            ChartyAxis.Title.Text = "";
            ChartyAxis.Labels.Enabled = false;
            PriceVariations.yAxis.Add(ChartyAxis);

            //Price Serie
            HighCharts.cSerie DataSerie = new HighCharts.cSerie("");
            DataSerie.Tooltip.ValueSuffix = " " + Currency.CurrencyCode;
            DataSerie.Tooltip.ValueDecimals = Currency.DocumentDecimals;

            //X Axis
            HighCharts.cAxis ChartxAxis = new HighCharts.cAxis();
            // A single empty category with labels disabled, so the x axis shows no text.
            ChartxAxis.Categories.Add("");
            ChartxAxis.Labels.Enabled = false;

            // Points follow list order, keyed "1", "2" and so on, with each record's average sale
            // price as the value, so three records give keys 1 to 3.
            int i = 1;
            foreach (MenuEngineering.cGridContentRecord item in GridContent.List)
                DataSerie.Data.Add((i++).ToString(), item.AverageSalePrice);

            PriceVariations.xAxis.Add(ChartxAxis);
            PriceVariations.Series.Add(DataSerie);

            // The serialized chart settings go to the jQuery highcharts call on the element's
            // client id. Because it is registered under the fixed key "PriceVariationChart", a
            // second registration of that key in the same request is ignored.
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "PriceVariationChart", string.Format("$('#{0}').highcharts({1});", ULPriceVariationChart.ClientID, PriceVariations.Serialize()), true);
        }
    }
}
