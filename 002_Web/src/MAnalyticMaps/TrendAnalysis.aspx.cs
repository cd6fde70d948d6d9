/*
 * Builds a monthly trend chart of closed sales to customers or purchases from suppliers, showing
 * either quantities or values in local currency, with a straight least-squares trend line over a
 * chosen month range. On first load the page fills the filter dropdowns and hides the chart. On
 * every postback, Page_Load rebuilds the date range, indicator and type fields from the dropdowns
 * before any event handler runs. The Filter button either reuses a monthly list cached in session
 * or starts GetDocumentsValues on a new thread behind a progress box. When that thread finishes,
 * it triggers a postback through a hidden button, which draws the chart from the session list.
 * Session also keeps the family, article and entity content filter across requests, and changing
 * any filter except the indicator drops the cached list.
 */
using System;
using System.Data;
using System.Web;
using System.Collections.Generic;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DorneTia;
using Web;
using Web.BusinessFunctions;
using Web.WebUserControls;
using System.Linq;
using System.Data.Linq;
using System.Text;
using System.Web.UI;
using System.Threading;
using System.Xml.Linq;
using System.IO;
using System.Xml.Serialization;
using System.Collections;

namespace Web.MAnalyticMaps
{
    public partial class TrendAnalysis : WebUIBasePage
    {
        #region Enums

        /// <summary>
        /// Dropdown values 1 and 2; SetSelectedFiltersVariables maps value 1 to Quantity and any
        /// other value to Value.
        /// </summary>
        public enum eTrendAnalysisIndicator : int
        {
            Quantity = 1,
            Value = 2
        }

        /// <summary>
        /// SetSelectedFiltersVariables maps dropdown value 1 to Purchases and any other value to
        /// Sales.
        /// </summary>
        public enum eTrendAnalysisType : int
        {
            Sales = 0,
            Purchases = 1
        }

        /// <summary>
        /// Only SelectAll and SelectSome are loaded at first; Selected is added when the user picks
        /// SelectSome and removed when they go back to all.
        /// </summary>
        public enum eFilterSelectOption : int
        {
            SelectAll = 1,
            SelectSome = 2,
            Selected = 3
        }

        #endregion Enums

        #region Const

        // Default
        private const byte DefaultPeriodLengthInMonths = 6;
        /// <summary>
        /// Pixel size handed to the chart in ShowTrendAnalysisChart, together with
        /// DefaultChartHeight.
        /// </summary>
        private const int DefaultChartWidth = 945;
        private const int DefaultChartHeight = 255;

        //Sesiones
        public const string SESSION_NAME_TRENDANALYSIS_TRENDANALYSIS_LIST = "TrendAnalysisTrendAnalysisList";
        /// <summary>
        /// Session key of the family/article/entity content filter, which LoadContent restores on
        /// postbacks so selections survive between requests.
        /// </summary>
        public const string SESSION_NAME_CONTENT_FILTER = "MapAnalyticsTrendAnalysisContentFilter";

        #endregion Const

        #region Variables
        // Widget filters
        private DateTime FromDate;
        /// <summary>
        /// Exclusive upper bound: the first day of the month after the selected "to" month, so
        /// document dates are compared with "&lt; ToDate".
        /// </summary>
        private DateTime ToDate;
        /// <summary>
        /// Read from ddlIndicatorFilter on each postback; chooses which summed column is charted,
        /// the tooltip text and the Y axis title.
        /// </summary>
        private eTrendAnalysisIndicator SelectedTrendAnalysisIndicator;
        /// <summary>
        /// Read from ddlTypeFilter on each postback; chooses supplier or customer lines, the
        /// purchase or sale price type, and the series name.
        /// </summary>
        private eTrendAnalysisType SelectedTrendAnalysisType;

        // Widget calculations
        private BFCalculation bfCalc;
        /// <summary>
        /// Loaded only on postbacks in Page_Load; ShowTrendAnalysisChart reads its code, plural
        /// name and decimals, so the chart can be drawn only during a postback.
        /// </summary>
        private Currency localCurrency;


        #endregion Variables

        #region Properties

        public override string PageOptionID
        {
            get { return "analyticMapsTrendAnalysis"; }
        }

        /// <summary>
        /// One row per calendar month that has at least one matching line; months without lines
        /// have no row, and ShowTrendAnalysisChart fills them with zero.
        /// </summary>
        public class cTrendAnalysis
        {
            public int AnalysisMonth;
            public int AnalysisYear;
            public double AnalysisQuantity;
            public decimal AnalysisTotal;
        }

        /// <summary>
        /// Filled by the background thread or from session; ShowTrendAnalysisChart reads the
        /// session copy, not this field.
        /// </summary>
        private List<cTrendAnalysis> TrendAnalysisList = new List<cTrendAnalysis>();
        /// <summary>
        /// Replaced in LoadContent, on postbacks, by the instance held in session.
        /// </summary>
        private SelectContent.cContentFilter ContentFilter = new SelectContent.cContentFilter();
        #endregion Properties

        #region Events

        #region Base events

        /// <summary>
        /// Registers the jQuery and HighCharts scripts, hooks the Filter button, prepares the
        /// progress box under the name "GetDocuments" used later by CreateThreadToGetDocuments, and
        /// loads the content filter before Page_Load and the control events run.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            AddJS(CurrentSession.Script.POSJQuery);
            AddJS(CurrentSession.Script.JQueryUI);
            AddJS(CurrentSession.Script.JQueryUITouch);
            AddJS(CurrentSession.Script.HighCharts);
            AddJS(CurrentSession.Script.HighChartsMore);
            AddJS(CurrentSession.Script.HighChartsExporting);

            // Event subscriptions do not survive between requests, so the handler is attached
            // again on every request.
            wucUpdateChart.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);

            // iniciar el progress box guardando documentos
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "GetDocuments");

            LoadContent();

        }

        /// <summary>
        /// Carga el filtro de contenido.
        /// </summary>
        private void LoadContent()
        {
            
                // On a first visit, or when the session entry is gone, a new filter with the three
                // content types is built and stored, replacing any filter left from an earlier
                // visit; otherwise the stored one is reused.
                if (!IsPostBack || Session[SESSION_NAME_CONTENT_FILTER] == null)
                {
                    ContentFilter.Add(SelectContent.eContentFilterType.Families, true);
                    ContentFilter.Add(SelectContent.eContentFilterType.Articles, true);
                    ContentFilter.Add(SelectContent.eContentFilterType.Entities, true);
                    Session[SESSION_NAME_CONTENT_FILTER] = ContentFilter;
                }
                else
                    this.ContentFilter = (SelectContent.cContentFilter)Session[SESSION_NAME_CONTENT_FILTER];
            
            
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Drops any list cached by an earlier visit so the first Filter click always
                // queries again.
                Session.Remove(SESSION_NAME_TRENDANALYSIS_TRENDANALYSIS_LIST);

                // Dropdown items are added only on the first load.
                SetDatesDropdownListsDefaults();

                //Botones
                wucUpdateChart.InitButton("Filter", "", wucButton.eType.Search, wucButton.eState.Enable);
                wucButtonClose.InitButton("Close", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // The close button and the Escape key (see OverrideFormKeyEscape) run the same
                // close script.
                wucButtonClose.OnClick = Window.GetCloseScript();
                wucButtonClose.Linkbutton.Focus();

                //Desactivar el grafico
                ULTrendAnalysisChart.Visible = false;

                // primera carga es manual
                lblInitialMessage.Text = Resource.GetString("TrendAnalysisInitialMessage");
            }
            else
            {
                // Page_Load runs before the control event handlers, so FromDate, ToDate and the
                // selected indicator and type are already current when those handlers use them.
                SetSelectedFiltersVariables();

                // Needed only for chart labels, which are drawn on postbacks.
                localCurrency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);

                // After any postback the chart area is shown and the initial message hidden;
                // ddlAllOrSelectFilter_SelectedIndexChanged reverses this when a content filter
                // changes.
                DIVInitialMessage.Visible = false;
                ULTrendAnalysisChart.Visible = true;
            }

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #endregion Base events

        #region Page events

        /// <summary>
        /// Only the "Filter" command is handled; other commands from the button are ignored.
        /// </summary>
        void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Filter")
                CreateThreadToGetDocuments();
        }

        #endregion Page events

        #region Dropdownlists events

        /// <summary>
        /// Years run from 2000 to the working year, and months 1 to 12 with localized names. The
        /// default range ends at the working month and starts six months earlier; for example, a
        /// working month of March in year Y gives September of Y−1 to March of Y, which is seven
        /// months counting both ends.
        /// </summary>
        private void SetDatesDropdownListsDefaults()
        {
            DateTime dtWorkDate = Global.GetCurrentWorkingDateTime(this.generalConfiguration, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Company);
            // Only the month and year of this date are used.
            DateTime dtMinDate = dtWorkDate.AddMonths(-DefaultPeriodLengthInMonths);

            //Años
            //Desde 2000 hasta año actual
            for (Int32 iYear = 2000; iYear <= dtWorkDate.Year; iYear++)
            {
                // Each dropdown gets its own ListItem, so selecting a value in one list does not
                // mark the same item in the other.
                ListItem itemFromYear = new ListItem(iYear.ToString(), iYear.ToString());
                ListItem itemToYear = new ListItem(iYear.ToString(), iYear.ToString());
                Global.AddSafeItemToDropdown(ref this.ddlFromYearFilter, itemFromYear);
                Global.AddSafeItemToDropdown(ref this.ddlToYearFilter, itemToYear);
            }

            //Meses
            for (Int32 iMonth = 1; iMonth <= 12; iMonth++)
            {
                // The text is the localized month name, and the value is the month number 1–12
                // that SetSelectedFiltersVariables parses.
                String strMonth = Resource.GetString(Global.GetMonthResourceNameFromNumber(iMonth));

                ListItem itemFromMonth = new ListItem(strMonth, iMonth.ToString());
                ListItem itemToMonth = new ListItem(strMonth, iMonth.ToString());
                Global.AddSafeItemToDropdown(ref this.ddlFromMonthFilter, itemFromMonth);
                Global.AddSafeItemToDropdown(ref this.ddlToMonthFilter, itemToMonth);
            }

            //Establecer valores por defecto
            Global.SetSafeDropdownValue(ref this.ddlFromMonthFilter, dtMinDate.Month);
            Global.SetSafeDropdownValue(ref this.ddlFromYearFilter, dtMinDate.Year);

            Global.SetSafeDropdownValue(ref this.ddlToMonthFilter, dtWorkDate.Month);
            Global.SetSafeDropdownValue(ref this.ddlToYearFilter, dtWorkDate.Year);

            //SelectorIndicador
            ListItem itemIndicatorQuantity = new ListItem(Resource.GetString("TrendAnalysisIndicatorQuantity"), ((Byte)eTrendAnalysisIndicator.Quantity).ToString());
            // Value is preselected, so the default indicator is Value; with no item selected in
            // ddlTypeFilter, its first item, Sales, is the default there.
            ListItem itemIndicatorValue = new ListItem(Resource.GetString("TrendAnalysisIndicatorValue"), ((Byte)eTrendAnalysisIndicator.Value).ToString());
            itemIndicatorValue.Selected = true;
            Global.AddSafeItemToDropdown(ref this.ddlIndicatorFilter, itemIndicatorQuantity);
            Global.AddSafeItemToDropdown(ref this.ddlIndicatorFilter, itemIndicatorValue);

            //Selector Type
            ListItem itemTypeSales = new ListItem(Resource.GetString("TrendAnalysisTypeSales"), ((Byte)eTrendAnalysisType.Sales).ToString());
            ListItem itemTypePurchases = new ListItem(Resource.GetString("TrendAnalysisTypePurchases"), ((Byte)eTrendAnalysisType.Purchases).ToString());
            Global.AddSafeItemToDropdown(ref this.ddlTypeFilter, itemTypeSales);
            Global.AddSafeItemToDropdown(ref this.ddlTypeFilter, itemTypePurchases);

            //Selector Families
            ListItem itemSelectAllFamilies = new ListItem(Resource.GetString("TrendAnalysisFamilyFilterSelectAll"), ((int)eFilterSelectOption.SelectAll).ToString());
            // SelectAll is added first, so each content dropdown starts on "all".
            ListItem itemSelectSomeFamilies = new ListItem(Resource.GetString("TrendAnalysisFilterSelectSome"), ((int)eFilterSelectOption.SelectSome).ToString());
            Global.AddSafeItemToDropdown(ref this.ddlFamilyFilter, itemSelectAllFamilies);
            Global.AddSafeItemToDropdown(ref this.ddlFamilyFilter, itemSelectSomeFamilies);

            //Selector articulos
            ListItem itemSelectAllArticles = new ListItem(Resource.GetString("TrendAnalysisArticleFilterSelectAll"), ((int)eFilterSelectOption.SelectAll).ToString());
            ListItem itemSelectSomeArticles = new ListItem(Resource.GetString("TrendAnalysisFilterSelectSome"), ((int)eFilterSelectOption.SelectSome).ToString());
            Global.AddSafeItemToDropdown(ref this.ddlArticleFilter, itemSelectAllArticles);
            Global.AddSafeItemToDropdown(ref this.ddlArticleFilter, itemSelectSomeArticles);

            //Selector entidades
            ListItem itemSelectAllEntities = new ListItem(Resource.GetString("TrendAnalysisEntityFilterSelectAll"), ((int)eFilterSelectOption.SelectAll).ToString());
            ListItem itemSelectSomeEntities = new ListItem(Resource.GetString("TrendAnalysisFilterSelectSome"), ((int)eFilterSelectOption.SelectSome).ToString());
            Global.AddSafeItemToDropdown(ref this.ddlEntityFilter, itemSelectAllEntities);
            Global.AddSafeItemToDropdown(ref this.ddlEntityFilter, itemSelectSomeEntities);
        }

        /// <summary>
        /// Turns the four date dropdowns into a half-open range of whole months. For example, March
        /// Y to May Y gives FromDate = 1 March Y and ToDate = 1 June Y, covering the three full
        /// months.
        /// </summary>
        private void SetSelectedFiltersVariables()
        {
            Int32 iFromYear = Convert.ToInt32(this.ddlFromYearFilter.SelectedValue);
            Int32 iFromMonth = Convert.ToInt32(this.ddlFromMonthFilter.SelectedValue);

            Int32 iToYear = Convert.ToInt32(this.ddlToYearFilter.SelectedValue);
            Int32 iToMonth = Convert.ToInt32(this.ddlToMonthFilter.SelectedValue);

            FromDate = new DateTime(iFromYear, iFromMonth, 1);
            ToDate = new DateTime(iToYear, iToMonth, 1);
            ToDate = ToDate.AddMonths(1); //Le sumamos un mes para incluir el mes final completo

            // Compares the raw dropdown value with 1, matching the enum values stored when the
            // items were built.
            SelectedTrendAnalysisIndicator = (Convert.ToByte(this.ddlIndicatorFilter.SelectedValue) == 1) ? eTrendAnalysisIndicator.Quantity : eTrendAnalysisIndicator.Value;
            SelectedTrendAnalysisType = (Convert.ToByte(this.ddlTypeFilter.SelectedValue) == 1) ? eTrendAnalysisType.Purchases : eTrendAnalysisType.Sales;


        }

        /// <summary>
        /// With a cached list, the chart is drawn at once in this request. Without one, the
        /// progress box is shown, GetDocumentsValues starts on another thread, and the chart is
        /// drawn later by the postback that thread triggers.
        /// </summary>
        private void CreateThreadToGetDocuments()
        {

            if (Session[SESSION_NAME_TRENDANALYSIS_TRENDANALYSIS_LIST] == null)
            {
                // Script para mostrar el progrees bar
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ProgressBox",
                    string.Format(ProgressBox.GetMessageBoxProgressScript(this.Page, ""), "GetDocuments"), true);
                Global.CallMethodInANewThread(new ThreadStart(GetDocumentsValues));
            }
            else
            {
                // The cache survives indicator changes, because each row holds both quantity and
                // total.
                this.TrendAnalysisList = (List<cTrendAnalysis>)Session[SESSION_NAME_TRENDANALYSIS_TRENDANALYSIS_LIST];
                this.ShowTrendAnalysisChart();
            }
        }

        /// <summary>
        /// Runs on the thread that CreateThreadToGetDocuments starts: sums, per month of the period,
        /// the quantities and the values without taxes (in local currency) of the closed sales to
        /// customers or purchases from suppliers that the content filter takes, keeps the list in
        /// session and has this window post back to draw the chart.
        /// </summary>
        private void GetDocumentsValues()
        {
            try
            {
                // Progress step 0 of 2: loading the document lines.
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("TrendAnalysisProgressBoxLoadingDocuments"), false, false);

                bfCalc = new BFCalculation(CompanyDatabase, generalConfiguration);
                BFCurrency bfCurrency = new BFCurrency(CompanyDatabase);
                // Purchases read supplier lines and use purchase prices; sales read customer lines
                // and use sale prices.
                byte entityType = (byte)((SelectedTrendAnalysisType == eTrendAnalysisType.Purchases) ? eEntityType.Supplier : eEntityType.Customer);
                eCurrencyPriceType priceType = (SelectedTrendAnalysisType == eTrendAnalysisType.Purchases) ? eCurrencyPriceType.Purchase : eCurrencyPriceType.Sale;

                // The query stays deferred until ToList, so the content filters below add their
                // conditions to the same query before it runs.
                var lines = CompanyDatabase.ViewReportDocumentDetails.Where(vrdd =>
                    vrdd.TransactionType == (byte)eTransactionType.Sales &&
                    vrdd.EntityType == entityType &&
                    vrdd.IsClosed == true &&
                    vrdd.IsDeleted == false &&
                    vrdd.IsDescriptive == false &&
                    vrdd.DocumentDate >= FromDate &&
                    vrdd.DocumentDate < ToDate);

                // Each content type adds a condition only when IsFiltered reports a selection,
                // matching the line against the selected ID list.
                if (ContentFilter.IsFiltered(SelectContent.eContentFilterType.Families))
                {
                    List<int> familyIDs = ContentFilter.Get(SelectContent.eContentFilterType.Families).IDs;
                    lines = lines.Where(vrdd => familyIDs.Contains(vrdd.FamilyID));
                }
                if (ContentFilter.IsFiltered(SelectContent.eContentFilterType.Articles))
                {
                    List<int> articleIDs = ContentFilter.Get(SelectContent.eContentFilterType.Articles).IDs;
                    lines = lines.Where(vrdd => articleIDs.Contains(vrdd.ArticleID));
                }
                if (ContentFilter.IsFiltered(SelectContent.eContentFilterType.Entities))
                {
                    List<int> entityIDs = ContentFilter.Get(SelectContent.eContentFilterType.Entities).IDs;
                    // When the entity filter is active, lines with no entity are excluded.
                    lines = lines.Where(vrdd => vrdd.EntityID.HasValue && entityIDs.Contains(vrdd.EntityID.Value));
                }

                // Only the columns needed for grouping are fetched; the quantity is scaled by
                // UnitAbsoluteValue, for example 3 × 12 gives 36.
                var documentLines = lines.Select(vrdd => new
                {
                    vrdd.DocumentDate,
                    Quantity = vrdd.Quantity * vrdd.UnitAbsoluteValue,
                    vrdd.TotalWithoutTaxes,
                    vrdd.DocumentCurrencyID,
                    vrdd.TriangulationCurrencyPrice
                }).ToList();

                // Progress step 1 of 2: grouping and converting.
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("TrendAnalysisProgressBoxPreparingAnalysis"), false, false);

                Currency localCurrencyInfo = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
                // Grouping by year and month happens in memory. Each line total is converted from
                // its document currency into local currency before summing, and the triangulation
                // price is passed for both rate arguments. For example, two January lines worth
                // 100 and 50 after conversion form one row with total 150. Rows are then sorted
                // chronologically.
                this.TrendAnalysisList = documentLines
                    .GroupBy(dl => new { dl.DocumentDate.Year, dl.DocumentDate.Month })
                    .Select(g => new cTrendAnalysis()
                    {
                        AnalysisYear = g.Key.Year,
                        AnalysisMonth = g.Key.Month,
                        AnalysisQuantity = g.Sum(dl => dl.Quantity),
                        AnalysisTotal = g.Sum(dl => bfCalc.ConvertCurrency(bfCurrency.GetCurrencyInfo(dl.DocumentCurrencyID), dl.TotalWithoutTaxes, localCurrencyInfo, eCurrencyRoundType.Document, priceType, dl.TriangulationCurrencyPrice, dl.TriangulationCurrencyPrice))
                    })
                    .OrderBy(ta => ta.AnalysisYear).ThenBy(ta => ta.AnalysisMonth)
                    .ToList();

                // ShowTrendAnalysisChart reads the list from this session entry on the postback
                // that follows.
                Session[SESSION_NAME_TRENDANALYSIS_TRENDANALYSIS_LIST] = this.TrendAnalysisList;

                // The last step closes the progress box and runs the postback of
                // lbButtonForPostBack, which lands in ButtonForPostBack_Click and draws the chart.
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, Page.ClientScript.GetPostBackEventReference(lbButtonForPostBack, ""));
            }
            catch (Exception ex)
            {
                // On failure the error is logged and shown in the progress box; the session list
                // stays unset, so the next Filter click queries again.
                LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, ex.Message, false, false);
            }
        }

        #endregion Dropdownlists events

        #region Charts

        /// <summary>
        /// Builds the HighCharts configuration from the session list and the selected range, adds
        /// the monthly series and a two-point trend line, and registers a startup script that
        /// renders it into ULTrendAnalysisChart.
        /// </summary>
        private void ShowTrendAnalysisChart()
        {
            Int32 iChartWidth = DefaultChartWidth;
            Int32 iChartHeight = DefaultChartHeight;
            // Vertical offset of the legend, which is placed at the top.
            Int32 iYLegendPosition = 20;

            //Lista de meses, para que aparezca el nombre en lugar del número en el axis
            IDictionary<Int32, String> MonthsList = new Dictionary<Int32, String>();
            // Short month names for the X axis categories, which read as name + "/" + year.
            MonthsList[1] = Resource.GetString("ChartSmallJanuary");
            MonthsList[2] = Resource.GetString("ChartSmallFebruary");
            MonthsList[3] = Resource.GetString("ChartSmallMarch");
            MonthsList[4] = Resource.GetString("ChartSmallApril");
            MonthsList[5] = Resource.GetString("ChartSmallMay");
            MonthsList[6] = Resource.GetString("ChartSmallJune");
            MonthsList[7] = Resource.GetString("ChartSmallJuly");
            MonthsList[8] = Resource.GetString("ChartSmallAugust");
            MonthsList[9] = Resource.GetString("ChartSmallSeptember");
            MonthsList[10] = Resource.GetString("ChartSmallOctober");
            MonthsList[11] = Resource.GetString("ChartSmallNovember");
            MonthsList[12] = Resource.GetString("ChartSmallDecember");

            List<cTrendAnalysis> list =new List<cTrendAnalysis>();
            // The value from session can be null if the cache was dropped; every month then shows
            // zero.
            list = (List<cTrendAnalysis>)Session[SESSION_NAME_TRENDANALYSIS_TRENDANALYSIS_LIST];

            HighCharts highChart = new HighCharts(Resource.GetString("TrendAnalysisChartTitle"));

            //Apariencia del chart
            highChart.Chart.Width = iChartWidth;
            highChart.Chart.Height = iChartHeight;
            highChart.Chart.Type = HighCharts.eChartType.Line;
            // The resource holds comma-separated suffixes for large numbers.
            highChart.Options.Lang.NumericSymbols = Resource.GetString("DashboardNumericSymbols").Split(new char[] { ',' }).ToList();
            // The decimal and thousands separators come from the current UI culture's currency
            // format.
            highChart.Options.Lang.DecimalPoint = global::System.Threading.Thread.CurrentThread.CurrentUICulture.NumberFormat.CurrencyDecimalSeparator;
            highChart.Options.Lang.ThousandsSep = global::System.Threading.Thread.CurrentThread.CurrentUICulture.NumberFormat.CurrencyGroupSeparator;

            //Colores personalizados
            highChart.Colors.ChangeTo(new string[] { "#2F7ED8", "#000000", "#8BBC21" });
            //1, 2: Colores automáticos de la Serie1(ventas,compras) y tendencia (Serie 2), 3: Color fijo de la serie TrendLine

            // Leyenda
            highChart.Legend.BorderWidth = 0;
            // Moves the top-aligned legend down 20 pixels.
            highChart.Legend.Y = iYLegendPosition;
            highChart.Legend.VerticalAlign = HighCharts.eVerticalAlign.Top;

            //Tooltip
            String strSerieToolTipName = (SelectedTrendAnalysisIndicator == eTrendAnalysisIndicator.Value) ?
                                            "{series.name}" : //Ejemplo : 'Ventas : xxx eur
                                            (SelectedTrendAnalysisType == eTrendAnalysisType.Purchases) ? Resource.GetString("TrendAnalysisPurchasedQuantities") : Resource.GetString("TrendAnalysisSoldQuantities");

            // For Value the tooltip shows the series name; for Quantity it shows a sold or
            // purchased quantities label chosen by type.
            highChart.Tooltip.UseHTML = true;
            highChart.Tooltip.PointFormat = "<span style='color:{series.color};'>" + strSerieToolTipName + "</span>: <b>{point.y}</b><br />";

            //Opciones de Grafico (impresión, guardar en diferentes formatos...)
            highChart.Exporting.Enabled = true;
            highChart.Options.Lang.PrintChart = Resource.GetString("HighchartsPrintChart");
            highChart.Options.Lang.DownloadPNG = String.Format(Resource.GetString("HighChartsSaveAs"), "PNG");
            highChart.Options.Lang.DownloadJPEG = String.Format(Resource.GetString("HighChartsSaveAs"), "JPEG");
            highChart.Options.Lang.DownloadPDF = String.Format(Resource.GetString("HighChartsSaveAs"), "PDF");
            highChart.Options.Lang.DownloadSVG = String.Format(Resource.GetString("HighChartsSaveAs"), "SVG");
            highChart.Options.Lang.ContextButtonTitle = Resource.GetString("HighchartsChartExtraOptions");

            HighCharts.cAxis xAxis = new HighCharts.cAxis();
            HighCharts.cAxis yAxis = new HighCharts.cAxis();

            // Titulo eje Y
            yAxis.Title.Text = (SelectedTrendAnalysisIndicator == eTrendAnalysisIndicator.Quantity) ?
                Resource.GetString("TrendAnalysisIndicatorQuantity") :
                Resource.GetString("TrendAnalysisIndicatorValue") + " (" + localCurrency.IntegerPlural + ")";

            highChart.yAxis.Add(yAxis);

            // Serie histórico
            HighCharts.cSerie PeriodSerie = new HighCharts.cSerie((this.SelectedTrendAnalysisType == eTrendAnalysisType.Purchases) ?
                Resource.GetString("TrendAnalysisTypePurchases") : Resource.GetString("TrendAnalysisTypeSales"));

            // The currency suffix and document decimals are applied only when values are charted.
            if (SelectedTrendAnalysisIndicator == eTrendAnalysisIndicator.Value)
            {
                PeriodSerie.Tooltip.ValueSuffix = " " + localCurrency.CurrencyCode;
                PeriodSerie.Tooltip.ValueDecimals = localCurrency.DocumentDecimals;
            }

            // Serie linea de tendencia
            HighCharts.cSerie TendencyLineSerie = new HighCharts.cSerie(Resource.GetString("TrendAnalysisTrendLineSerieName"));
            // Hover is turned off for the trend line, so tooltips only come from the monthly
            // series.
            TendencyLineSerie.EnableMouseTracking = false;

            //Cálculo de la tendencia
            Int32 numOfMonths = (ToDate.Month + (ToDate.Year*12)) - (FromDate.Month + (FromDate.Year*12));

            // numOfMonths counts months as year × 12 + month. For example, FromDate in September
            // of Y−1 and ToDate in April of Y give (4 + 12Y) − (9 + 12(Y−1)) = 7 slots, one per
            // month shown.
            int[] xArray = new int[numOfMonths];
            decimal[] yArray = new decimal[numOfMonths];
            Int32 index = 0;

            // Every month in the range gets a category and a data point, including months with no
            // row, so point indices line up with the categories and with xArray.
            for (DateTime query = FromDate; query < ToDate; query = query.AddMonths(1))
            {
                xAxis.Categories.Add(MonthsList[query.Month] + "/" + query.Year);

                if (SelectedTrendAnalysisIndicator == eTrendAnalysisIndicator.Quantity)
                {
                    double Quantity = 0;
                    if (list != null)
                    { 
                    // The list already has at most one row per month, so this returns that month's
                    // sum, or 0 when FirstOrDefault finds no group.
                    Quantity = Convert.ToDouble(list.Where(al => al.AnalysisMonth == query.Month && al.AnalysisYear == query.Year).GroupBy(al => new { al.AnalysisMonth, al.AnalysisYear })
                        .Select(g => g.Sum(i => i.AnalysisQuantity)).FirstOrDefault());
                    }


                    PeriodSerie.Data.Add(Convert.ToDecimal(Quantity));
                    // yArray keeps the same value as the series for the regression below.
                    yArray[index] = Convert.ToDecimal(Quantity);
                }

                else if (SelectedTrendAnalysisIndicator == eTrendAnalysisIndicator.Value)
                {
                    decimal Total = 0;
                    if (list != null)
                    { 
                    Total = Convert.ToDecimal(list.Where(al => al.AnalysisMonth == query.Month && al.AnalysisYear == query.Year).GroupBy(al => new { al.AnalysisMonth, al.AnalysisYear })
                        .Select(g => g.Sum(i => i.AnalysisTotal)).FirstOrDefault());
                    }

                    PeriodSerie.Data.Add(Total);
                    yArray[index] = Total;
                }

                // index advances once per month, in step with the categories.
                index++;
            }


            decimal slope = 0;
            decimal intercept = 0;
            //Data
            for (int i=0;i < numOfMonths; i++)
            { xArray[i] = i; }
            
            // The regression uses x = 0 … numOfMonths − 1, the same positions as the X axis
            // categories.
            Tuple<decimal, decimal> Params = CalculateRegressionLine(xArray, yArray);
            slope = Params.Item1;
            intercept = Params.Item2;

            //Data TREND
            //Point Start
            decimal yStart = RegressionPointY(0, slope, intercept);
            // The trend is drawn as a straight line through two points, at the first and the last
            // category.
            decimal yEnd = RegressionPointY((numOfMonths - 1), slope, intercept);

            HighCharts.cDataValue pointStart = new HighCharts.cDataValue();
            pointStart.X = 0;
            pointStart.Y = yStart;

            TendencyLineSerie.Data.Add(pointStart);

            //Point End
            HighCharts.cDataValue pointEnd = new HighCharts.cDataValue();
            pointEnd.X = numOfMonths - 1;
            pointEnd.Y = yEnd;
            TendencyLineSerie.Data.Add(pointEnd);


            // The X axis is added only after the loop has filled its categories.
            highChart.xAxis.Add(xAxis);

            // The series order sets their colours from the colour list above: monthly data first,
            // trend line second.
            highChart.Series.Add(PeriodSerie);
            highChart.Series.Add(TendencyLineSerie);
            // Calls the jQuery highcharts plugin on the chart container's client ID with the
            // serialized configuration.
            Page.ClientScript.RegisterStartupScript(GetType(), "TrendAnalysisChart", String.Format("$('#{0}').highcharts({1});", ULTrendAnalysisChart.ClientID, highChart.Serialize()), true);
        }
        /// <summary>
        /// Ordinary least squares, with slope = (n·Σxy − Σx·Σy) / (n·Σxx − (Σx)²) and intercept =
        /// (Σy − slope·Σx) / n. For example, X = 0,1,2 and Y = 10,20,30 give n = 3, Σx = 3, Σy =
        /// 60, Σxy = 80 and Σxx = 5, so slope = (240 − 180) / (15 − 9) = 10 and intercept = (60 −
        /// 30) / 3 = 10.
        /// </summary>
        public static Tuple<decimal, decimal> CalculateRegressionLine(int[] X, decimal[] Y)
		{
			decimal slope;
			decimal intercept;

			int count = X.Count();
			decimal x = 0;
			decimal y = 0;
			decimal xx = 0;
			decimal yy = 0;
			decimal xy= 0;

			
            int index = 0;
            // Walks by index over X, so Y must have at least as many items as X.
            foreach (int val in X)
			{
				x += X[index];
				y += Y[index];
				xy += X[index] * Y[index];
				xx += X[index] * X[index];
				yy += Y[index] * Y[index];
                index++;
			}

			// Empty input gives a flat line at zero.
			if(count == 0)
			{
				slope = 0;
				intercept = 0;
			}
			else
			{

                
                
                // The denominator is zero when all X are equal, for example a single month (n = 1,
                // Σx = 0, Σxx = 0); the slope is then 0 and the intercept becomes the mean of Y.
                if (count* xx - (x* x) == 0)  //If it would divide by 0 set the slope to 0
				{
					slope = 0;
				}
				else
				{
					slope = (count * xy - (x * y)) /(count* xx - (x * x)); 
				}
				intercept = (y - slope * x) / count;
			}

			/*Double check values*/
			decimal finalSlope;
			decimal finalIntercept;

			// Each result is round-tripped through its string form, and falls back to 0 if parsing
			// fails.
			if(!decimal.TryParse(slope.ToString(), out finalSlope))
			{
				finalSlope = 0;
			}

			if(!decimal.TryParse(intercept.ToString(), out finalIntercept))
			{
				finalIntercept = 0;
			}

			return Tuple.Create(finalSlope,finalIntercept);
		}

        /// <summary>
        /// Evaluates slope·X + intercept; for example, slope 10, intercept 10 and X = 6 give 70,
        /// with the same string round trip and zero fallback as above.
        /// </summary>
        public static decimal RegressionPointY(decimal X, decimal slope, decimal intercept)
        {
            decimal point;
            if (!decimal.TryParse(((slope * X) + intercept).ToString(), out point))
            {
                point = 0;
            }
            return point;

        }

        #endregion Charts

        #region Dropdownlists events

        /// <summary>
        /// Runs after Page_Load, so FromDate and ToDate already reflect the new selection. Because
        /// ToDate is the first day after the "to" month, FromDate &gt;= ToDate means the "from"
        /// month is later; the "to" dropdowns are then moved to it, so "from May, to March" becomes
        /// "from May, to May".
        /// </summary>
        protected void ddlFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            DropDownList ddlSender = (DropDownList)sender;
            if (ddlSender.ID == ddlFromMonthFilter.ID || ddlSender.ID == ddlFromYearFilter.ID
                || ddlSender.ID == ddlToMonthFilter.ID || ddlSender.ID == ddlToYearFilter.ID)
            {
                if(FromDate >= ToDate)
                {
                    ToDate = FromDate;
                    Global.SetSafeDropdownValue(ref this.ddlToMonthFilter, FromDate.Month);
                    Global.SetSafeDropdownValue(ref this.ddlToYearFilter, FromDate.Year);
                }
            }
            // Any change other than the indicator drops the cached list; an indicator change
            // redraws straight from the cache.
            if (ddlSender.ID != this.ddlIndicatorFilter.ID)
            {
                Session.Remove(SESSION_NAME_TRENDANALYSIS_TRENDANALYSIS_LIST);
            }
            else
            {
                ShowTrendAnalysisChart();
            }
            // The entity window lists suppliers or customers according to the type, so switching
            // type resets the entity filter and its dropdown to all.
            if (ddlSender.ID == this.ddlTypeFilter.ID)
            {
                ContentFilter.SelectAll(SelectContent.eContentFilterType.Entities);
                Global.SetSafeDropdownValue(ref this.ddlEntityFilter, ((int)eFilterSelectOption.SelectAll).ToString());
                Global.RemoveItemFromDropdownValue(ref this.ddlEntityFilter, (int)eFilterSelectOption.Selected);
                DIVInitialMessage.Visible = true;
            }
        }

        /// <summary>
        /// A content filter change hides the chart, drops the cached list and shows the initial
        /// message again. Choosing "some" opens the SelectContent window and adds a "selected"
        /// option; choosing "all" removes that option and resets the filter.
        /// </summary>
        protected void ddlAllOrSelectFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            ULTrendAnalysisChart.Visible = false;
            DIVInitialMessage.Visible = true;
            lblInitialMessage.Text = Resource.GetString("TrendAnalysisInitialMessage");
            DropDownList ddlSender = (DropDownList)sender;
            Session.Remove(SESSION_NAME_TRENDANALYSIS_TRENDANALYSIS_LIST);

            // The choice is matched by displayed text; all three "some" options share this same
            // resource text.
            if (ddlSender.SelectedItem.Text == Resource.GetString("TrendAnalysisFilterSelectSome"))
            {
                if (ddlSender.ID == ddlFamilyFilter.ID)
                {
                    
                    // Abrir diálogo para seleccionar familias
                    Window.Open("AnalyticMapsTrendAnalysisSelectContent", Resource.GetString("TrendAnalysisSelectFamiliesWindowTitle"),
                        String.Format("{0}SelectContent.aspx?source={1}&type={2}", CurrentSession.Path.HTTP.MAnalyticMaps, (byte)SelectContent.eCallOriginType.TrendAnalysis, (byte)SelectContent.eContentType.Families),
                        500, 350, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);

                    //Establecer la opción seleccionados
                    Global.AddSafeItemToDropdown(ref this.ddlFamilyFilter, new ListItem(Resource.GetString("TrendAnalysisFamilyFilterSelected"), ((int)eFilterSelectOption.Selected).ToString()), true);
                }
                else if (ddlSender.ID == ddlArticleFilter.ID)
                {
                    // Abrir diálogo para seleccionar artículos
                    Window.Open("AnalyticMapsTrendAnalysisSelectContent", Resource.GetString("TrendAnalysisSelectArticlesWindowTitle"),
                        String.Format("{0}SelectContent.aspx?source={1}&type={2}", CurrentSession.Path.HTTP.MAnalyticMaps, (byte)SelectContent.eCallOriginType.TrendAnalysis, (byte)SelectContent.eContentType.Articles),
                        500, 350, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);


                    //Establecer la opción seleccionados
                    Global.AddSafeItemToDropdown(ref this.ddlArticleFilter, new ListItem(Resource.GetString("TrendAnalysisArticleFilterSelected"), ((int)eFilterSelectOption.Selected).ToString()), true);

                }
                else if (ddlSender.ID == ddlEntityFilter.ID)
                {

                    
                        // The EntityType parameter follows the type read from ddlTypeFilter in
                        // Page_Load, so the window offers suppliers for purchases and customers
                        // for sales.
                        Window.Open("AnalyticMapsTrendAnalysisSelectContent", Resource.GetString("TrendAnalysisSelectEntitiesWindowTitle"),
                           String.Format("{0}SelectContent.aspx?source={1}&type={2}&EntityType={3}", CurrentSession.Path.HTTP.MAnalyticMaps, (byte)SelectContent.eCallOriginType.TrendAnalysis, (byte)SelectContent.eContentType.Entities, (this.SelectedTrendAnalysisType == eTrendAnalysisType.Purchases) ? (byte)SelectContent.eEntityType.Suppliers : (byte)SelectContent.eEntityType.Customers)
                           , 500, 350, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
                  

                    //Establecer la opción seleccionados
                    Global.AddSafeItemToDropdown(ref this.ddlEntityFilter, new ListItem(Resource.GetString("TrendAnalysisEntityFilterSelected"), ((int)eFilterSelectOption.Selected).ToString()), true);

                }

            }
            else
            {
                if (ddlSender.ID == ddlFamilyFilter.ID)
                {
                    // Resetting families to all also resets the article dropdown and article
                    // filter to all.
                    Global.RemoveItemFromDropdownValue(ref this.ddlFamilyFilter, (int)eFilterSelectOption.Selected);
                    ContentFilter.SelectAll(SelectContent.eContentFilterType.Families);
                    Global.SetSafeDropdownValue(ref this.ddlArticleFilter, ((int)eFilterSelectOption.SelectAll).ToString());
                    ContentFilter.SelectAll(SelectContent.eContentFilterType.Articles);
                }
                else if (ddlSender.ID == ddlArticleFilter.ID)
                {
                    Global.RemoveItemFromDropdownValue(ref this.ddlArticleFilter, (int)eFilterSelectOption.Selected);
                    ContentFilter.SelectAll(SelectContent.eContentFilterType.Articles);
                }
                else if (ddlSender.ID == ddlEntityFilter.ID)
                {
                    Global.RemoveItemFromDropdownValue(ref this.ddlEntityFilter, (int)eFilterSelectOption.Selected);
                    ContentFilter.SelectAll(SelectContent.eContentFilterType.Entities);
                }
            }
        }

        /// <summary>
        /// Target of the postback script registered at the end of GetDocumentsValues; by then the
        /// session list is filled, unless the thread failed.
        /// </summary>
        protected void ButtonForPostBack_Click(object sender, EventArgs e)
        {
            this.ShowTrendAnalysisChart();
        }

        #endregion Dropdownlists events

        #endregion Events
    }
}
