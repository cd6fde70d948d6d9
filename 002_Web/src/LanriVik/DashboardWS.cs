/*
 * Serves the dashboard page. AddChart puts a sortable, resizable container for one chart on a page
 * and registers the client script that asks GetData for that chart. GetData is a session-bound
 * JSON web method that picks one of six builders by chart kind. Each builder opens the company
 * database of the session, totals closed, non-deleted documents in local currency and fills a
 * HighCharts object, which GetData turns into a hand-built JSON reply or a no-data message. Two
 * more web methods store in the Dashboards table the order and size the user gives the charts.
 * With no valid session, every web method returns an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Script.Services;
using System.Web.Script.Serialization;
using System.Text;
using static Web.WebUIBaseDefinitions;
using BusinessFunctions = Web.BusinessFunctions;
using static Web.ResourceTools;
using System.Web.UI;

namespace Web.LanriVik
{
    public partial class DashboardWS : System.Web.UI.Page
    {
        /// <summary>
        /// Chart kinds the dashboard can show. The number of each member becomes the suffix of the
        /// element IDs built by GetDashboardIDWithChart. It is also compared, cast to byte, with
        /// Dashboard.ChartType, so renumbering a member would detach it from stored rows and from
        /// IDs already on a page. Member order is the fallback sort order in
        /// DashboardChartsOrderChanged.
        /// </summary>
        public enum eChart : int
        {
            MonthlyBilling = 0,
            AnualBilling = 1,
            TopCustomerDebt = 2,
            TopSupplierDebt = 3,
            EntityBalanceAntiquity = 4,
            CurrentPosition = 5
        }

        public const int DefaultWidth = 500;
        public const int DefaultHeight = 300;
        /// <summary>
        /// Used with one meaning in two places: the right and bottom padding, in pixels, of each
        /// chart's list item, and the grid step of the client-side resize. A resized chart
        /// therefore snaps to multiples of it.
        /// </summary>
        private const int BorderSize = 5;

        #region Add Chart

        /// <summary>
        /// Adds one chart to ParentControl as an li that holds a resizable div, which holds the
        /// chart div, and registers the client script to sort, resize and load it. The shared
        /// sortable script is keyed by a fixed name, so repeated calls on one page register it only
        /// once. The load script is keyed by the chart div ID, so each chart gets its own. Width,
        /// Height and RefreshIntervalInMinutes are only passed on to the client call.
        /// </summary>
        public static void AddChart(WebUIBasePage Page, Control ParentControl, eChart Chart, int Width, int Height, int RefreshIntervalInMinutes)
        {
            System.Web.UI.HtmlControls.HtmlGenericControl divDashboardChart = new System.Web.UI.HtmlControls.HtmlGenericControl("div");
            // The ID ends in the chart number; TopCustomerDebt gives DashboardChart_2. The resize
            // handler on the client sends this ID back to DashboardChartSizeChanged, which
            // recovers the chart from it.
            divDashboardChart.ID = DashboardWS.GetDashboardIDWithChart("DashboardChart", Chart);

            System.Web.UI.HtmlControls.HtmlGenericControl divDashboardRC = new System.Web.UI.HtmlControls.HtmlGenericControl("div");
            divDashboardRC.ID = DashboardWS.GetDashboardIDWithChart("DashboardRC", Chart);
            // The registered script selects this class to make the element resizable.
            divDashboardRC.Attributes.Add("class", "DashboardResizable");

            System.Web.UI.HtmlControls.HtmlGenericControl tagDashboardContainer = new System.Web.UI.HtmlControls.HtmlGenericControl("li");
            // sortable('toArray') returns these li IDs after a drag, so their suffix is how
            // DashboardChartsOrderChanged learns which chart sits where.
            tagDashboardContainer.ID = DashboardWS.GetDashboardIDWithChart("DashboardLI", Chart);
            // The padding equals BorderSize, so the gap between charts matches the resize grid;
            // float:left lays the items out in rows.
            tagDashboardContainer.Attributes.Add("style", "padding-right:" + DashboardWS.BorderSize.ToString() + "px; padding-bottom:" + DashboardWS.BorderSize.ToString() + "px; float:left");

            // The nesting order matters: the resize stop handler reads the id of the resizable
            // div's child div, and that child must be the chart div.
            divDashboardRC.Controls.Add(divDashboardChart);
            tagDashboardContainer.Controls.Add(divDashboardRC);
            ParentControl.Controls.Add(tagDashboardContainer);

            // Each call appends the resizable div's ID to a page-wide client array named
            // DashboardResizableContentIDs, so the array ends with one entry per chart added.
            Page.ClientScript.RegisterArrayDeclaration("DashboardResizableContentIDs", "'" + divDashboardRC.ID + "'");

            #region Set Sortable Content

            // Document-ready script with two jobs. It makes ParentControl's items sortable and
            // reports the new order, and it makes every .DashboardResizable element resizable and
            // reports each new size. Because it selects by class, one registration covers every
            // chart added.
            StringBuilder sbSetSortableContent = new StringBuilder();
            sbSetSortableContent.AppendLine("$(function () {");
            sbSetSortableContent.AppendLine("     $('#" + ParentControl.ClientID + "').sortable({");
            sbSetSortableContent.AppendLine("     stop: function (event, ui)");
            sbSetSortableContent.AppendLine("       {");
            // On drop, the item IDs in their new order go to the client function
            // DashboardChartsOrderChanged. The server method of that name below splits its
            // argument on '|'.
            sbSetSortableContent.AppendLine("           DashboardChartsOrderChanged($('#" + ParentControl.ClientID + "').sortable('toArray'));");
            sbSetSortableContent.AppendLine("       }");
            sbSetSortableContent.AppendLine("     });");
            // Turns off text selection inside the list, so dragging a chart does not highlight its
            // text.
            sbSetSortableContent.AppendLine("     $('#" + ParentControl.ClientID + "').disableSelection();");

            sbSetSortableContent.AppendLine("     //");
            sbSetSortableContent.AppendLine("     $('.DashboardResizable').resizable({");
            // Resizing snaps to BorderSize-pixel steps. The handles are on the east, southeast and
            // south edges only, so a chart is resized from its right and bottom sides.
            sbSetSortableContent.AppendLine("       grid: " + DashboardWS.BorderSize.ToString() + ",");
            sbSetSortableContent.AppendLine("       helper: 'DashboardResizableHelper',");
            sbSetSortableContent.AppendLine("       handles: 'e, se, s',");
            sbSetSortableContent.AppendLine("       stop: function (event, ui)");
            sbSetSortableContent.AppendLine("         {");
            // Sends the ID of the chart div, the child of the resized div, with the new width and
            // height and a fixed true as last argument.
            sbSetSortableContent.AppendLine("             DashboardChartSizeChanged(ui.element.children('div').attr('id'), ui.size.width, ui.size.height, true);");
            sbSetSortableContent.AppendLine("         }");
            sbSetSortableContent.AppendLine("     });");
            sbSetSortableContent.AppendLine(" });");

            // Keyed by page type and a fixed name, so ASP.NET emits this block once however many
            // charts are added.
            Page.ClientScript.RegisterClientScriptBlock(Page.GetType(), "DashboardSetSortableContent", sbSetSortableContent.ToString(), true);

            #endregion

            #region Set Chart Page Load

            // Startup call that loads the chart after the page renders. Its arguments are the
            // chart div ID, the chart enum name (for example 'CurrentPosition'), the size, the
            // refresh interval and the path of a loading image under the session style's images
            // folder.
            StringBuilder StartupChart = new StringBuilder();
            StartupChart.AppendFormat("DashboardUpdateChart(true, '{0}', '{1}', {2}, {3}, {4}, '{5}ajaxload2.gif');\n",
                divDashboardChart.ID, Chart.ToString(), Width, Height, RefreshIntervalInMinutes, Page.CurrentSession.Style.ImagesPath);

            // The key includes the chart div ID so every chart gets its own startup call; with a
            // fixed key ASP.NET would keep only the first.
            Page.ClientScript.RegisterStartupScript(Page.GetType(), "DashboardUpdateChartPageLoad_" + divDashboardChart.ID, StartupChart.ToString(), true);

            #endregion
        }

        #endregion

        #region Get Dashboard ID With Chart

        /// <summary>
        /// Builds element IDs as base name, underscore, chart number; DashboardLI with
        /// MonthlyBilling gives DashboardLI_0. GetChartTypeFromID reverses this by reading what
        /// follows the first underscore, so a base name must not contain an underscore.
        /// </summary>
        private static string GetDashboardIDWithChart(string ID, eChart Chart)
        {
            return string.Format("{0}_{1}", ID, (byte)Chart);
        }

        #endregion

        #region Get Chart Type From ID

        /// <summary>
        /// Recovers the chart from an ID made by GetDashboardIDWithChart by parsing the text after
        /// the first underscore as a byte; DashboardRC_3 gives TopSupplierDebt. Any failure returns
        /// null instead of throwing. That covers an ID with no underscore (IndexOf gives -1, so the
        /// whole string is parsed), a null ID and a number above 255.
        /// </summary>
        private static eChart? GetChartTypeFromID(string ID)
        {
            try
            {
                return (eChart)Convert.ToByte(ID.Substring(ID.IndexOf("_") + 1));
            }
            catch
            {
                return null;
            }
        }

        #endregion

        #region Get Company Database

        /// <summary>
        /// Opens a new data context on the connection string of the session's company; each builder
        /// and web method that calls it gets its own context. Without a valid session it throws a
        /// plain Exception, so callers check HasValidSession first.
        /// </summary>
        private static DorneTia.DorneTiaDataContext GetCompanyDatabase()
        {
            WebUIBaseDefinitions.cCurrentSession CurrentSession = GetCurrentSession();
            if (CurrentSession != null)
            {
                return new DorneTia.DorneTiaDataContext(DatabaseTools.GetCompanyDatabaseConnectionString(CurrentSession.Company));
            }
            else
            {
                throw new Exception();
            }
        }

        #endregion

        #region Has Valid Session

        /// <summary>
        /// True only when the ASP.NET session holds a cCurrentSession under the key CurrentSession
        /// and its UserAccount is not null. Every failure on the way throws inside the try and
        /// becomes false: no HttpContext, no session, no entry (the null cast then fails on
        /// UserAccount) or an entry of another type.
        /// </summary>
        static private Boolean HasValidSession()
        {
            try
            {
                return (((WebUIBaseDefinitions.cCurrentSession)HttpContext.Current.Session["CurrentSession"]).UserAccount != null);
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region Get Current Session

        /// <summary>
        /// Returns the stored session object once HasValidSession approves it, otherwise null. The
        /// builders use the result without a null check, because they run only after GetData has
        /// checked the session.
        /// </summary>
        static private WebUIBaseDefinitions.cCurrentSession GetCurrentSession()
        {
            if (HasValidSession())
            {
                return (WebUIBaseDefinitions.cCurrentSession)HttpContext.Current.Session["CurrentSession"];
            }
            else
            {
                return null;
            }
        }

        #endregion

        #region Get Data

        /// <summary>
        /// Client entry point for one chart. It checks the session, runs the builder chosen by
        /// chart, applies the width and height the client sent, and returns a JSON object as a
        /// string. With content, the object holds oldContent set to the string false, the
        /// serialized chart and, when the options serialize to something non-empty,
        /// highChartOptions. Without content, it holds the chart title and the localized
        /// DashboardNoData message.
        /// </summary>
        [WebMethod(EnableSession = true)]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public static string GetData(eChart chart, int width, int height)
        {
            if (HasValidSession())
            {
                HighCharts hcChart = null;

                // Each case calls one builder. A number outside the enum matches no case, leaves
                // hcChart null and ends in the empty reply.
                switch (chart)
                {
                    case eChart.MonthlyBilling:
                        hcChart = DashboardWS.ProcessMonthlyBillingChart();
                        break;
                    case eChart.AnualBilling:
                        hcChart = DashboardWS.ProcessAnualBillingChart();
                        break;
                    case eChart.TopCustomerDebt:
                        hcChart = DashboardWS.ProcessTopCustomerDebtChart();
                        break;
                    case eChart.TopSupplierDebt:
                        hcChart = DashboardWS.ProcessTopSupplierDebtChart();
                        break;
                    case eChart.EntityBalanceAntiquity:
                        hcChart = DashboardWS.ProcessEntityBalanceAntiquityChart();
                        break;
                    case eChart.CurrentPosition:
                        hcChart = DashboardWS.ProcessCurrentPositionChart();
                        break;
                }

                if (hcChart != null)
                {
                    // The size sent by the client replaces whatever the builder set, so every
                    // chart is drawn at the size requested on the page.
                    hcChart.Chart.Width = width;
                    hcChart.Chart.Height = height;

                    // The options are serialized before the branch but are only used when the
                    // chart has content.
                    var jsonChartOtions = hcChart.Options.Serialize();

                    StringBuilder result = new StringBuilder();
                    result.Append("{");
                    // Among the builders here, only the two debt charts and the antiquity chart
                    // assign HasContent, setting it to false when they have nothing to draw.
                    if (hcChart.HasContent == true)
                    {
                        // The JSON is built by hand around the already-serialized chart. Each
                        // later property starts with its own comma, so the keys and separators
                        // here must stay valid JSON when a property is added or removed.
                        result.Append("\"oldContent\": \"false\"");
                        result.Append(", \"highChart\" : " + hcChart.Serialize());

                        if (!String.IsNullOrEmpty(jsonChartOtions))
                        {
                            result.Append(", \"highChartOptions\" : " + jsonChartOtions);
                        }
                    }
                    else
                    {
                        // The no-data message uses the user's culture when one is set, otherwise
                        // the company's; every builder makes the same choice for its labels.
                        WebUIBaseDefinitions.cCurrentSession CurrentSession = GetCurrentSession();
                        ResourceTools.cResource Resource = null;
                        if (!string.IsNullOrEmpty(CurrentSession.UserAccount.Culture))
                        {
                            Resource = new ResourceTools.cResource(CurrentSession.UserAccount.Culture);
                        }
                        else
                        {
                            Resource = new ResourceTools.cResource(CurrentSession.Company.Culture);
                        }

                        result.Append("\"errorNoDataTitle\": \"" + hcChart.Title.Text + "\", ");
                        result.Append("\"errorNoDataMessage\": \"" + Resource.GetString("DashboardNoData") + "\"");
                    }
                    result.Append("}");

                    return result.ToString();
                }
            }

            // Reached when there is no valid session or no builder for the requested chart.
            return "";
        }

        #endregion

        #region Monthly Billing Chart

        /// <summary>
        /// Column chart of customer billing per month for the working year and the year before. A
        /// line shows, in percent on a second axis, each month's variation against the same month a
        /// year earlier. Amounts are totals without taxes after discounts of closed, non-deleted
        /// standard or delivery customer documents, converted to local currency and signed by the
        /// report operation of the document type.
        /// </summary>
        private static HighCharts ProcessMonthlyBillingChart()
        {
            // Offset of the legend from the top, used together with the top alignment set below.
            int legendYPosition = 20;

            var info = new { currentYear = 0, previousYear = 0, ValidSAFTDocumentsCode = new String[]{}, companyCertificationCountryHasSAFT = false };
            DorneTia.DorneTiaDataContext Database = GetCompanyDatabase();
            WebUIBaseDefinitions.cCurrentSession CurrentSession = GetCurrentSession();

            ResourceTools.cResource Resource = null;
            if (!string.IsNullOrEmpty(CurrentSession.UserAccount.Culture))
            {
                Resource = new ResourceTools.cResource(CurrentSession.UserAccount.Culture);
            }
            else
            {
                Resource = new ResourceTools.cResource(CurrentSession.Company.Culture);
            }

            // Single throws unless the company database has exactly one general configuration row.
            // That row supplies the local currency and the settings the calculation helper works
            // with.
            DorneTia.GeneralConfiguration GeneralConfiguration = Database.GeneralConfigurations.Single();
            DorneTia.Currency LocalCurrency = new BusinessFunctions.BFCurrency(Database).GetCurrencyInfo(GeneralConfiguration.LocalCurrencyID);
            BusinessFunctions.BFCalculation BFCalculate = new BusinessFunctions.BFCalculation(Database, GeneralConfiguration);

            // Net billing per month, keyed as year, underscore, month without padding; a document
            // dated in March of year Y adds to the key 'Y_3'.
            Dictionary<string, decimal> documents = new Dictionary<string, decimal>();

            #region Invoices Query

            // The years come from the application's working date for the terminal and company, not
            // from the system clock.
            System.DateTime CurrentWorkingDate = Global.GetCurrentWorkingDate(GeneralConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            // Holds the working year and the year before, which bound the query. When the
            // company's certification country has SAF-T, only documents whose SAF-T code is in the
            // commercial document group count; otherwise the code is not checked.
            info = new
            {
                currentYear = CurrentWorkingDate.Year,
                previousYear = CurrentWorkingDate.Year - 1,
                ValidSAFTDocumentsCode = CertificationTools.GetSAFTDocumentsCodeFromGroup(CurrentSession.CompanyCertificationCountry, new eDocumentTypeSAFTGroup[]{eDocumentTypeSAFTGroup.ComercialDocument}),
                companyCertificationCountryHasSAFT = CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry),
            };

            // Keeps closed, non-deleted customer documents of standard transaction type and
            // standard or delivery internal type, dated in either year. The currency join supplies
            // the full currency row that the conversion needs.
            var queryInvoices = from dh in Database.DocumentHeaders
                                join c in Database.Currencies on dh.DocumentCurrencyID equals c.ID
                                where
                                    dh.IsClosed == true &&
                                    dh.IsDeleted == false &&
                                    dh.EntityType == eEntityType.Customer.AsByte() &&
                                    dh.TransactionType == eTransactionType.Standard.AsByte() &&
                                    (
                                     dh.InternalType == eDocumentInternalType.Standard.AsByte() ||
                                     dh.InternalType == eDocumentInternalType.Delivery.AsByte()) &&
                                    (dh.DocumentDate.Year == info.currentYear || dh.DocumentDate.Year == info.previousYear) &&
                                    (info.companyCertificationCountryHasSAFT == false || info.ValidSAFTDocumentsCode.Contains(dh.DocumentTypeSAFTCode))
                                select new { DocumentCurrency = c, dh.DocumentDate, dh.DocumentType.ReportOperationType, dh.TotalWithoutTaxesAfterDiscounts, dh.TriangulationCurrencyPrice };

            foreach (var item in queryInvoices)
            {
                string key = string.Format("{0}_{1}", item.DocumentDate.Year, item.DocumentDate.Month);
                decimal value = item.TotalWithoutTaxesAfterDiscounts;

                // Converts only when the document currency differs from the local one, passing the
                // document's own triangulation price for both price arguments.
                if (item.DocumentCurrency.ID != LocalCurrency.ID)
                {
                    value = BFCalculate.ConvertCurrency(item.DocumentCurrency, value, LocalCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, item.TriangulationCurrencyPrice, item.TriangulationCurrencyPrice);
                }

                // '+' documents add to their month and '-' documents subtract; a document with any
                // other operation value is ignored. A month first seen through a '-' document
                // starts negative, so a lone 50 on such a document gives -50.
                if (item.ReportOperationType == "+")
                {
                    if (documents.ContainsKey(key))
                    {
                        documents[key] += value;
                    }
                    else
                    {
                        documents.Add(key, value);
                    }
                }
                else if (item.ReportOperationType == "-")
                {
                    if (documents.ContainsKey(key))
                    {
                        documents[key] -= value;
                    }
                    else
                    {
                        documents.Add(key, -value);
                    }
                }
            }

            #endregion

            #region Chart

            HighCharts hcChart = new HighCharts(Resource.GetString("DashboardMonthlyBillingTitle"));

            hcChart.Chart.Type = HighCharts.eChartType.Column;

            // The resource holds a comma-separated list that becomes the chart's numeric
            // abbreviations, in the order given.
            hcChart.Options.Lang.NumericSymbols = Resource.GetString("DashboardNumericSymbols").Split(',').ToList<string>();

            // The separators come from the current thread's UI culture, not from the Resource
            // culture chosen above, so they can follow a different language than the labels.
            hcChart.Options.Lang.DecimalPoint = System.Threading.Thread.CurrentThread.CurrentUICulture.NumberFormat.CurrencyDecimalSeparator;
            hcChart.Options.Lang.ThousandsSep = System.Threading.Thread.CurrentThread.CurrentUICulture.NumberFormat.CurrencyGroupSeparator;

            // Colors

            hcChart.Colors.ChangeTo(new string[] { "#000000", "#2F7ED8", "#8BBC21" });

            // Legend

            hcChart.Legend.BorderWidth = 0;
            hcChart.Legend.Y = legendYPosition;
            hcChart.Legend.VerticalAlign = HighCharts.eVerticalAlign.Top;

            // Axis
            HighCharts.cAxis yAxisBilling = new HighCharts.cAxis();
            // The left axis, titled with the local currency's plural name, carries both year
            // series. The percentage axis is added second, so its index is 1.
            yAxisBilling.Title.Text = LocalCurrency.IntegerPlural;
            hcChart.yAxis.Add(yAxisBilling);

            // Axis - Variation

            HighCharts.cAxis yAxisVariation = new HighCharts.cAxis();
            yAxisVariation.Title.Text = Resource.GetString("PercentageSymbol");
            // Opposite puts the percentage axis on the other side from the currency axis.
            yAxisVariation.Opposite = true;
            hcChart.yAxis.Add(yAxisVariation);

            // Series

            HighCharts.cSerie serieCurrentYear = new HighCharts.cSerie(info.currentYear.ToString());
            serieCurrentYear.Tooltip.ValueSuffix = " " + LocalCurrency.CurrencyCode;
            // Year tooltips show the local currency code and as many decimals as the currency uses
            // on documents.
            serieCurrentYear.Tooltip.ValueDecimals = LocalCurrency.DocumentDecimals;

            HighCharts.cSerie seriePreviousYear = new HighCharts.cSerie(info.previousYear.ToString());
            seriePreviousYear.Tooltip.ValueSuffix = " " + LocalCurrency.CurrencyCode;
            seriePreviousYear.Tooltip.ValueDecimals = LocalCurrency.DocumentDecimals;

            // Series - Variation

            HighCharts.cSerie serieVariation = new HighCharts.cSerie(Resource.GetString("DashboardMonthlyBillingVariation"));
            // The variation is drawn as a line and bound through YAxis = 1 to the percentage axis
            // added second.
            serieVariation.ChartType = HighCharts.eChartType.Line;
            serieVariation.YAxis = 1;
            serieVariation.Tooltip.ValueSuffix = Resource.GetString("PercentageSymbol");

            // X Axis

            HighCharts.cAxis xAxis = new HighCharts.cAxis();
            // One pass per month builds the category label, both year values and the variation. A
            // month with no documents gets 0 for both years.
            for (int month = 1; month <= 12; month++)
            {
                // The axis label is the first three characters of the localized month name; a
                // month name shorter than three characters would throw here.
                xAxis.Categories.Add(Resource.GetString(Global.GetMonthResourceNameFromNumber(month)).Substring(0, 3));

                decimal currentValue = default(decimal);
                string currentKey = string.Format("{0}_{1}", info.currentYear, month);
                if (documents.ContainsKey(currentKey))
                {
                    currentValue = documents[currentKey];
                }

                decimal previousValue = default(decimal);
                string previousKey = string.Format("{0}_{1}", info.previousYear, month);
                if (documents.ContainsKey(previousKey))
                {
                    previousValue = documents[previousKey];
                }

                // The variation of this month against the same month of the previous year, as
                // computed by BFCalculation.
                float variationPercentage = BFCalculate.DifferenceInPercentage(previousValue, currentValue);

                // Values beyond plus or minus 10 percent are rounded to whole numbers, so 23.6
                // becomes 24 while -4.37 stays as it is. Math.Round sends a midpoint such as 12.5
                // to the even 12.
                if (variationPercentage < -10 || variationPercentage > 10)
                {
                    variationPercentage = (float)Math.Round(variationPercentage, 0);
                }

                // Point names use the full month name, while the axis shows the three-letter
                // label.
                serieCurrentYear.Data.Add(Resource.GetString(Global.GetMonthResourceNameFromNumber(month)), currentValue);
                seriePreviousYear.Data.Add(Resource.GetString(Global.GetMonthResourceNameFromNumber(month)), previousValue);

                // With a working date in March the variation line has three points, while both
                // year series still have twelve.
                if (month <= CurrentWorkingDate.Month)
                {
                    // Apenas podemos mostrar valor para os meses que já decorreram.
                    serieVariation.Data.Add(Resource.GetString(Global.GetMonthResourceNameFromNumber(month)), (decimal)variationPercentage);
                }
            }

            hcChart.xAxis.Add(xAxis);

            // The series are added in the order previous year, current year, variation.
            hcChart.Series.Add(seriePreviousYear);
            hcChart.Series.Add(serieCurrentYear);

            hcChart.Series.Add(serieVariation);

            return hcChart;
            #endregion
        }

        #endregion 

        #region Anual Billing Chart

        /// <summary>
        /// Column chart of net customer billing for the last five calendar years by the system
        /// clock, the current year included. Each point's name carries that year's percentage
        /// variation over the year before. Documents are chosen and signed as in the monthly chart.
        /// </summary>
        private static HighCharts ProcessAnualBillingChart()
        {
            var data = new { currentYear = 0, startYear = 0, ValidSAFTDocumentsCode = new String[]{}, companyCertificationCountryHasSAFT = false };
            DorneTia.DorneTiaDataContext Database = GetCompanyDatabase();
            WebUIBaseDefinitions.cCurrentSession CurrentSession = GetCurrentSession();

            ResourceTools.cResource Resource = null;
            if (!string.IsNullOrEmpty(CurrentSession.UserAccount.Culture))
            {
                Resource = new ResourceTools.cResource(CurrentSession.UserAccount.Culture);
            }
            else
            {
                Resource = new ResourceTools.cResource(CurrentSession.Company.Culture);
            }

            DorneTia.GeneralConfiguration GeneralConfiguration = Database.GeneralConfigurations.Single();
            DorneTia.Currency LocalCurrency = new BusinessFunctions.BFCurrency(Database).GetCurrencyInfo(GeneralConfiguration.LocalCurrencyID);
            BusinessFunctions.BFCalculation BFCalculate = new BusinessFunctions.BFCalculation(Database, GeneralConfiguration);

            // The years come from DateTime.Today, unlike the working date of the monthly chart.
            // startYear is four years back, so five years are drawn.
            data = new
            {
                currentYear = System.DateTime.Today.Year,
                startYear = (System.DateTime.Today.Year - 4),
                ValidSAFTDocumentsCode = CertificationTools.GetSAFTDocumentsCodeFromGroup(CurrentSession.CompanyCertificationCountry, new eDocumentTypeSAFTGroup[]{eDocumentTypeSAFTGroup.ComercialDocument}),
                companyCertificationCountryHasSAFT = CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry),
            };

            Dictionary<string, decimal> documents = new Dictionary<string, decimal>();

            #region Invoices Query

            // The query reaches one year before startYear so that the first column also has a
            // previous year to compare with: for current year Y it reads Y-5 to Y and draws Y-4 to
            // Y.
            var queryInvoices = from dh in Database.DocumentHeaders
                                join c in Database.Currencies on dh.DocumentCurrencyID equals c.ID
                                where
                                    dh.IsClosed == true &&
                                    dh.IsDeleted == false &&
                                    dh.EntityType == eEntityType.Customer.AsByte() &&
                                    dh.TransactionType == eTransactionType.Standard.AsByte() &&
                                    (
                                     dh.InternalType == eDocumentInternalType.Standard.AsByte() ||
                                     dh.InternalType == eDocumentInternalType.Delivery.AsByte()) &&
                                    dh.DocumentDate.Year >= (data.startYear - 1) && dh.DocumentDate.Year <= data.currentYear &&
                                    (data.companyCertificationCountryHasSAFT == false || data.ValidSAFTDocumentsCode.Contains(dh.DocumentTypeSAFTCode))
                                select new { DocumentCurrency = c, dh.DocumentDate, dh.DocumentType.ReportOperationType, dh.TotalWithoutTaxesAfterDiscounts, dh.TriangulationCurrencyPrice };

            foreach (var item in queryInvoices)
            {
                // Here the key is just the year as text.
                string key = item.DocumentDate.Year.ToString();
                decimal value = item.TotalWithoutTaxesAfterDiscounts;

                if (item.DocumentCurrency.ID != LocalCurrency.ID)
                {
                    value = BFCalculate.ConvertCurrency(item.DocumentCurrency, value, LocalCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, item.TriangulationCurrencyPrice, item.TriangulationCurrencyPrice);
                }

                if (item.ReportOperationType == "+")
                {
                    if (documents.ContainsKey(key))
                    {
                        documents[key] += value;
                    }
                    else
                    {
                        documents.Add(key, value);
                    }
                }
                else if (item.ReportOperationType == "-")
                {
                    if (documents.ContainsKey(key))
                    {
                        documents[key] -= value;
                    }
                    else
                    {
                        documents.Add(key, -value);
                    }
                }
            }

            #endregion

            #region Chart

            // Title and subtitle come from resources; the legend is turned off below because the
            // chart has a single series.
            HighCharts hcChart = new HighCharts(Resource.GetString("DashboardAnualBillingTitle"), Resource.GetString("DashboardAnualBillingSubTitle"));

            hcChart.Chart.Type = HighCharts.eChartType.Column;

            hcChart.Options.Lang.NumericSymbols = Resource.GetString("DashboardNumericSymbols").Split(',').ToList<string>();

            hcChart.Options.Lang.DecimalPoint = System.Threading.Thread.CurrentThread.CurrentUICulture.NumberFormat.CurrencyDecimalSeparator;
            hcChart.Options.Lang.ThousandsSep = System.Threading.Thread.CurrentThread.CurrentUICulture.NumberFormat.CurrencyGroupSeparator;

            // Legend

            hcChart.Legend.Enabled = false;

            // Tooltip

            hcChart.Tooltip.ValueSuffix = " " + LocalCurrency.CurrencyCode;
            hcChart.Tooltip.ValueDecimals = LocalCurrency.DocumentDecimals;

            // Axis 

            HighCharts.cAxis yAxis = new HighCharts.cAxis();
            yAxis.Title.Text = LocalCurrency.IntegerPlural;
            hcChart.yAxis.Add(yAxis);

            HighCharts.cSerie serie = new HighCharts.cSerie(Resource.GetString("DashboardAnualBillingSerieName"));
                        
            // X Axis

            HighCharts.cAxis xAxis = new HighCharts.cAxis();
            // One column per drawn year; a year missing from the dictionary counts as 0, both as a
            // value and as the base of the variation.
            for (int year = data.startYear; year <= data.currentYear; year++)
            {
                xAxis.Categories.Add(year.ToString());

                decimal currentValue = default(decimal);
                if (documents.ContainsKey(year.ToString()))
                {
                    currentValue = documents[year.ToString()];
                }

                decimal previousValue = default(decimal);
                if (documents.ContainsKey((year - 1).ToString()))
                {
                    previousValue = documents[(year - 1).ToString()];
                }

                float variationPercentage = BFCalculate.DifferenceInPercentage(previousValue, currentValue);

                // The variation is formatted into the point name through the
                // DashboardAnualBillingVariationTooltip resource, while the column height is the
                // year's total.
                serie.Data.Add(Resource.GetFormatedString("DashboardAnualBillingVariationTooltip", variationPercentage), currentValue);
            }

            hcChart.xAxis.Add(xAxis);

            hcChart.Series.Add(serie);

            return hcChart;
            #endregion
        }
        #endregion 

        #region Top Customer Debt

        /// <summary>
        /// Running open balance of one entity, split by whether the documents' due date has passed.
        /// EntityName is taken from the first document read for that entity.
        /// </summary>
        private class cEntityBilling
        {
            public string EntityName = null;
            public decimal TotalDue = 0;
            public decimal TotalNotDue = 0;
        }

        /// <summary>
        /// Stacked bar chart of the ten active customers with the largest open balance, with due
        /// and not-due parts stacked. A document's open balance is Total minus TotalLiquidated in
        /// local currency, signed by its report operation; fully liquidated documents are left out
        /// by the query.
        /// </summary>
        private static HighCharts ProcessTopCustomerDebtChart()
        {
            // Chart margin on the right side, applied below through MarginRight.
            int rightMargin = 30;
            int legendYPosition = 20;

            var info = new { ValidSAFTDocumentsCode = new String[]{}, companyCertificationCountryHasSAFT = false };
            DorneTia.DorneTiaDataContext Database = GetCompanyDatabase();
            WebUIBaseDefinitions.cCurrentSession CurrentSession = GetCurrentSession();

            ResourceTools.cResource Resource = null;
            if (!string.IsNullOrEmpty(CurrentSession.UserAccount.Culture))
            {
                Resource = new ResourceTools.cResource(CurrentSession.UserAccount.Culture);
            }
            else
            {
                Resource = new ResourceTools.cResource(CurrentSession.Company.Culture);
            }

            DorneTia.GeneralConfiguration GeneralConfiguration = Database.GeneralConfigurations.Single();
            DorneTia.Currency LocalCurrency = new BusinessFunctions.BFCurrency(Database).GetCurrencyInfo(GeneralConfiguration.LocalCurrencyID);

            // The working date separates due documents from those not yet due.
            DateTime currentDate = Global.GetCurrentWorkingDate(GeneralConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

            BusinessFunctions.BFCalculation BFCalculate = new BusinessFunctions.BFCalculation(Database, GeneralConfiguration);

            // Balances are keyed by entity ID, so documents of one customer carrying different
            // names still merge into one entry.
            Dictionary<int, cEntityBilling> billing = new Dictionary<int, cEntityBilling>();

            #region Invoices Query

            info = new
            {
                ValidSAFTDocumentsCode = CertificationTools.GetSAFTDocumentsCodeFromGroup(CurrentSession.CompanyCertificationCountry, new eDocumentTypeSAFTGroup[]{eDocumentTypeSAFTGroup.ComercialDocument}),
                companyCertificationCountryHasSAFT = CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry),
            };

            // Uses the billing filter, but an entity must be set and active and the document must
            // not be fully liquidated. There is no date limit, so every open document counts.
            var queryInvoices = from dh in Database.DocumentHeaders
                                join c in Database.Currencies on dh.DocumentCurrencyID equals c.ID
                                where
                                    dh.IsClosed == true &&
                                    dh.IsDeleted == false &&
                                    dh.EntityType == eEntityType.Customer.AsByte() &&
                                    dh.TransactionType == eTransactionType.Standard.AsByte() &&
                                    (
                                     dh.InternalType == eDocumentInternalType.Standard.AsByte() ||
                                     dh.InternalType == eDocumentInternalType.Delivery.AsByte()) &&
                                    dh.EntityID.HasValue &&
                                    (dh.TotalLiquidated != dh.Total) &&
                                    (info.companyCertificationCountryHasSAFT == false || info.ValidSAFTDocumentsCode.Contains(dh.DocumentTypeSAFTCode)) &&
                                    dh.Entity.IsActive == true
                                select new { DocumentCurrency = c, dh.EntityID, dh.EntityName, dh.DocumentType.ReportOperationType, dh.DueDate, TotalToLiquidate = dh.Total - dh.TotalLiquidated, dh.TriangulationCurrencyPrice };

            foreach (var item in queryInvoices)
            {
                cEntityBilling entityBilling = null;

                // The first document of an entity creates its entry; later documents add to it.
                if (!billing.TryGetValue(item.EntityID.Value, out entityBilling))
                {
                    entityBilling = new cEntityBilling
                    {
                        EntityName = item.EntityName
                    };

                    billing.Add(item.EntityID.Value, entityBilling);
                }

                decimal value = item.TotalToLiquidate;

                if (item.DocumentCurrency.ID != LocalCurrency.ID)
                {
                    value = BFCalculate.ConvertCurrency(item.DocumentCurrency, value, LocalCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, item.TriangulationCurrencyPrice, item.TriangulationCurrencyPrice);
                }

                // A document is due only when its due date is strictly before the working date. A
                // document with no due date, or due on the working date itself, counts as not due.
                if (item.DueDate.HasValue && item.DueDate.Value < currentDate)
                {
                    if (item.ReportOperationType == "+")
                    {
                        entityBilling.TotalDue += value;
                    }
                    else if (item.ReportOperationType == "-")
                    {
                        entityBilling.TotalDue -= value;
                    }
                }
                else
                {
                    if (item.ReportOperationType == "+")
                    {
                        entityBilling.TotalNotDue += value;
                    }
                    else if (item.ReportOperationType == "-")
                    {
                        entityBilling.TotalNotDue -= value;
                    }
                }
            }

            #endregion

            #region Chart

            HighCharts hcChart = new HighCharts(Resource.GetString("DashboardTopCustomerDebtTitle"));

            // With no open documents the chart returns with HasContent false, and GetData sends
            // the no-data message instead.
            if (billing.Values.Any() == false)
            {
                hcChart.HasContent = false;
                return hcChart;
            }

            hcChart.Chart.Type = HighCharts.eChartType.Bar;
            // Normal stacking places a customer's due and not-due parts end to end, so the bar
            // length is the customer's whole balance.
            hcChart.PlotOptions.Series.Stacking = HighCharts.eStacking.Normal;

            hcChart.Options.Lang.NumericSymbols = Resource.GetString("DashboardNumericSymbols").Split(',').ToList<string>();
            
            hcChart.Options.Lang.DecimalPoint = System.Threading.Thread.CurrentThread.CurrentUICulture.NumberFormat.CurrencyDecimalSeparator;
            hcChart.Options.Lang.ThousandsSep = System.Threading.Thread.CurrentThread.CurrentUICulture.NumberFormat.CurrencyGroupSeparator;

            hcChart.Chart.MarginRight = rightMargin;

            // Colors

            hcChart.Colors.ChangeTo(new string[] { "#FF0000", "#2F7ED8" });

            // Legend

            hcChart.Legend.BorderWidth = 0;
            hcChart.Legend.Y = legendYPosition;
            hcChart.Legend.VerticalAlign = HighCharts.eVerticalAlign.Top;
            hcChart.Legend.Reversed = true;

            // Tooltip

            hcChart.Tooltip.ValueSuffix = " " + LocalCurrency.CurrencyCode;
            hcChart.Tooltip.ValueDecimals = LocalCurrency.DocumentDecimals;

            // Axis 

            HighCharts.cAxis yAxis = new HighCharts.cAxis();
            yAxis.Title.Text = LocalCurrency.IntegerPlural;
            hcChart.yAxis.Add(yAxis);

            HighCharts.cSerie serieNotDue = new HighCharts.cSerie(Resource.GetString("DashboardTopCustomerDebtNotDueSerieName"));
            HighCharts.cSerie serieDue = new HighCharts.cSerie(Resource.GetString("DashboardTopCustomerDebtDueSerieName"));

            // X Axis

            HighCharts.cAxis xAxis = new HighCharts.cAxis();
            
            // HTML tooltip: a header with the customer, a row for the hovered series and a row
            // with the stack total. The total uses the culture's thousands separator and the
            // currency's decimals; with ',' and 2 decimals the format reads
            // {point.stackTotal:,.2f}.
            hcChart.Tooltip.UseHTML = true;
            hcChart.Tooltip.HeaderFormat = "<small>{point.key}</small><table>";
            hcChart.Tooltip.PointFormat = "<tr><td style='color: {series.color}'>{series.name}:</td><td style='text-align:right'><b>{point.y}</b></td></tr>" +
                                        "<tr><td>" + Resource.GetString("DashboardTopDebtTotal") + ":</td>" +
                                        "<td style='text-align:right'>{point.stackTotal:" + hcChart.Options.Lang.ThousandsSep + "." + LocalCurrency.DocumentDecimals + "f} " + LocalCurrency.CurrencyCode + "</td></tr>";
            hcChart.Tooltip.FooterFormat = "</table>";

            // Top ten by due plus not-due, with ties keeping dictionary order; fewer customers
            // give fewer bars.
            foreach (var item in billing.Values.OrderByDescending(eb => eb.TotalDue + eb.TotalNotDue).Take(10))
            {
                string entityName = item.EntityName;

                // Labels are cut to their first 20 characters before quotes are removed, so a
                // 25-character name keeps at most 20.
                if (entityName.Length > 20)
                {
                    entityName = item.EntityName.Substring(0, 20);
                }

                entityName = entityName.Replace("\"", "").Replace("'", "");

                xAxis.Categories.Add(entityName);

                // Point names are HTML-encoded because the tooltip above is rendered as HTML; a
                // line break follows each name.
                serieNotDue.Data.Add(new HighCharts.cDataValue() { Name = string.Format("{0}<br />", HttpUtility.HtmlEncode(entityName)), Y = item.TotalNotDue });
                serieDue.Data.Add(new HighCharts.cDataValue() { Name = string.Format("{0}<br />", HttpUtility.HtmlEncode(entityName)), Y = item.TotalDue });
            }
            hcChart.xAxis.Add(xAxis);

            hcChart.Series.Add(serieDue);
            hcChart.Series.Add(serieNotDue);
            
            return hcChart;
            #endregion
        }

        #endregion

        #region Top Supplier Debt

        /// <summary>
        /// Supplier counterpart of the customer debt chart, with the same due split and top-ten
        /// stacking. It has no SAF-T filter, and its axis labels are cut to 20 characters without
        /// removing quotes. Point names use the full, HTML-encoded entity name.
        /// </summary>
        private static HighCharts ProcessTopSupplierDebtChart()
        {
            int rightMargin = 30;
            int legendYPosition = 20;

            DorneTia.DorneTiaDataContext Database = GetCompanyDatabase();
            WebUIBaseDefinitions.cCurrentSession CurrentSession = GetCurrentSession();

            ResourceTools.cResource Resource = null;
            if (!string.IsNullOrEmpty(CurrentSession.UserAccount.Culture))
            {
                Resource = new ResourceTools.cResource(CurrentSession.UserAccount.Culture);
            }
            else
            {
                Resource = new ResourceTools.cResource(CurrentSession.Company.Culture);
            }

            DorneTia.GeneralConfiguration GeneralConfiguration = Database.GeneralConfigurations.Single();
            DorneTia.Currency LocalCurrency = new BusinessFunctions.BFCurrency(Database).GetCurrencyInfo(GeneralConfiguration.LocalCurrencyID);

            DateTime currentDate = Global.GetCurrentWorkingDate(GeneralConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            
            BusinessFunctions.BFCalculation BFCalculate = new BusinessFunctions.BFCalculation(Database, GeneralConfiguration);

            Dictionary<int, cEntityBilling> billing = new Dictionary<int, cEntityBilling>();

            #region Invoices Query

            // The filter matches the customer debt chart, with the supplier entity type and
            // without the SAF-T condition.
            var queryInvoices = from dh in Database.DocumentHeaders
                                join c in Database.Currencies on dh.DocumentCurrencyID equals c.ID
                                where
                                    dh.IsClosed == true &&
                                    dh.IsDeleted == false &&
                                    dh.EntityType == eEntityType.Supplier.AsByte() &&
                                    dh.TransactionType == eTransactionType.Standard.AsByte() &&
                                    (
                                     dh.InternalType == eDocumentInternalType.Standard.AsByte() ||
                                     dh.InternalType == eDocumentInternalType.Delivery.AsByte()) &&
                                    dh.EntityID.HasValue &&
                                    (dh.TotalLiquidated != dh.Total) &&
                                    dh.Entity.IsActive == true
                                select new { DocumentCurrency = c, dh.EntityID, dh.EntityName, dh.DocumentType.ReportOperationType, dh.DueDate, TotalToLiquidate = dh.Total - dh.TotalLiquidated, dh.TriangulationCurrencyPrice };

            foreach (var item in queryInvoices)
            {
                cEntityBilling entityBilling = null;
                if (!billing.TryGetValue(item.EntityID.Value, out entityBilling))
                {
                    entityBilling = new cEntityBilling
                    {
                        EntityName = item.EntityName
                    };

                    billing.Add(item.EntityID.Value, entityBilling);
                }

                decimal value = item.TotalToLiquidate;

                if (item.DocumentCurrency.ID != LocalCurrency.ID)
                {
                    // Converts with the sale price type and the document's triangulation price,
                    // the same arguments the customer chart uses.
                    value = BFCalculate.ConvertCurrency(item.DocumentCurrency, value, LocalCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, item.TriangulationCurrencyPrice, item.TriangulationCurrencyPrice);
                }

                // Same due rule as for customers: strictly before the working date, and no due
                // date counts as not due.
                if (item.DueDate.HasValue && item.DueDate.Value < currentDate)
                {
                    if (item.ReportOperationType == "+")
                    {
                        entityBilling.TotalDue += value;
                    }
                    else if (item.ReportOperationType == "-")
                    {
                        entityBilling.TotalDue -= value;
                    }
                }
                else
                {
                    if (item.ReportOperationType == "+")
                    {
                        entityBilling.TotalNotDue += value;
                    }
                    else if (item.ReportOperationType == "-")
                    {
                        entityBilling.TotalNotDue -= value;
                    }
                }
            }

            #endregion

            #region Chart

            HighCharts hcChart = new HighCharts(Resource.GetString("DashboardTopSupplierDebtTitle"));

            if (billing.Values.Any() == false)
            {
                hcChart.HasContent = false;
                return hcChart;
            }

            hcChart.Chart.Type = HighCharts.eChartType.Bar;
            hcChart.PlotOptions.Series.Stacking = HighCharts.eStacking.Normal;

            hcChart.Options.Lang.NumericSymbols = Resource.GetString("DashboardNumericSymbols").Split(',').ToList<string>();
            
            hcChart.Options.Lang.DecimalPoint = System.Threading.Thread.CurrentThread.CurrentUICulture.NumberFormat.CurrencyDecimalSeparator;
            hcChart.Options.Lang.ThousandsSep = System.Threading.Thread.CurrentThread.CurrentUICulture.NumberFormat.CurrencyGroupSeparator;
            
            hcChart.Chart.MarginRight = rightMargin;

            // Colors

            hcChart.Colors.ChangeTo(new string[] { "#FF0000", "#2F7ED8" });

            // Legend

            hcChart.Legend.BorderWidth = 0;
            hcChart.Legend.Y = legendYPosition;
            hcChart.Legend.VerticalAlign = HighCharts.eVerticalAlign.Top;
            hcChart.Legend.Reversed = true;

            // Tooltip

            hcChart.Tooltip.ValueSuffix = " " + LocalCurrency.CurrencyCode;
            hcChart.Tooltip.ValueDecimals = LocalCurrency.DocumentDecimals;

            // Axis 

            HighCharts.cAxis yAxis = new HighCharts.cAxis();
            yAxis.Title.Text = LocalCurrency.IntegerPlural;
            hcChart.yAxis.Add(yAxis);

            HighCharts.cSerie serieNotDue = new HighCharts.cSerie(Resource.GetString("DashboardTopSupplierDebtNotDueSerieName"));
            HighCharts.cSerie serieDue = new HighCharts.cSerie(Resource.GetString("DashboardTopSupplierDebtDueSerieName"));

            // X Axis

            HighCharts.cAxis xAxis = new HighCharts.cAxis();
            
            hcChart.Tooltip.UseHTML = true;
            hcChart.Tooltip.HeaderFormat = "<small>{point.key}</small><table>";
            hcChart.Tooltip.PointFormat = "<tr><td style='color: {series.color}'>{series.name}:</td><td style='text-align:right'><b>{point.y}</b></td></tr>" +
                                        "<tr><td>" + Resource.GetString("DashboardTopDebtTotal") + ":</td>" +
                                        "<td style='text-align:right'>{point.stackTotal:" + hcChart.Options.Lang.ThousandsSep + "." + LocalCurrency.DocumentDecimals + "f} " + LocalCurrency.CurrencyCode + "</td></tr>";
            hcChart.Tooltip.FooterFormat = "</table>";

            // Top ten suppliers by due plus not-due balance.
            foreach (var item in billing.Values.OrderByDescending(eb => eb.TotalDue + eb.TotalNotDue).Take(10))
            {
                if (item.EntityName.Length > 20)
                {
                    xAxis.Categories.Add(item.EntityName.Substring(0, 20));
                }
                else
                {
                    xAxis.Categories.Add(item.EntityName);
                }

                serieNotDue.Data.Add(new HighCharts.cDataValue() { Name = string.Format("{0}<br />", HttpUtility.HtmlEncode(item.EntityName)), Y = item.TotalNotDue });
                serieDue.Data.Add(new HighCharts.cDataValue() { Name = string.Format("{0}<br />", HttpUtility.HtmlEncode(item.EntityName)), Y = item.TotalDue });
            }
            hcChart.xAxis.Add(xAxis);

            hcChart.Series.Add(serieDue);
            hcChart.Series.Add(serieNotDue);

            return hcChart;
            #endregion
        }

        #endregion

        #region Entity(Customers and Suppliers) Balance Antiquity

        /// <summary>
        /// Age range in days, with the lower bound included and the upper bound excluded; a null
        /// upper bound marks the open-ended last range. It also holds the customer and supplier
        /// open balances whose documents fall into the range.
        /// </summary>
        private class cBalanceAntiquity
        {
            public int MinimumDaysIncluded = 0;
            public int? MaximumDaysExcluded = null;
            public decimal TotalCustomer = 0;
            public decimal TotalSupplier = 0;
        }

        /// <summary>
        /// Column chart of open customer and supplier balances grouped by document age in days,
        /// using five limits from the general configuration. Which series appear depends on the
        /// licence options of the installation.
        /// </summary>
        private static HighCharts ProcessEntityBalanceAntiquityChart()
        {
            int legendYPosition = 20;
            var data = new { currentWorkingDate = DateTime.Now.Date, ValidSAFTDocumentsCode = new String[]{}, companyCertificationCountryHasSAFT = false };
            DorneTia.DorneTiaDataContext Database = GetCompanyDatabase();
            WebUIBaseDefinitions.cCurrentSession CurrentSession = GetCurrentSession();

            ResourceTools.cResource Resource = null;
            if (!string.IsNullOrEmpty(CurrentSession.UserAccount.Culture))
            {
                Resource = new ResourceTools.cResource(CurrentSession.UserAccount.Culture);
            }
            else
            {
                Resource = new ResourceTools.cResource(CurrentSession.Company.Culture);
            }

            cApplicationInfo installationInfo = null;
            bool showCustomersBalance;
            bool showSuppliersBalance;

            // Company number 0 with a licence company ID reads the installation info of that
            // licence company; any other company uses its own ID, with false as the second
            // argument.
            if (CurrentSession.Company.Number == 0 && CurrentSession.Company.LicenseCompanyID.HasValue)
            {
                installationInfo = new cApplicationInfo(CurrentSession.Company.LicenseCompanyID.Value, true);
            }
            else
            {
                installationInfo = new cApplicationInfo(CurrentSession.Company.ID, false);
            }

            // A series is filled and added only when the licence has any customer, or any
            // supplier, entity option. With neither, the chart has categories but no series.
            showCustomersBalance = installationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesCustomers);
            showSuppliersBalance = installationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesSuppliers);

            DorneTia.GeneralConfiguration GeneralConfiguration = Database.GeneralConfigurations.Single();
            DorneTia.Currency LocalCurrency = new BusinessFunctions.BFCurrency(Database).GetCurrencyInfo(GeneralConfiguration.LocalCurrencyID);
            // Ages are measured from the working date, not from the system clock.
            data = new
            {
                currentWorkingDate = Global.GetCurrentWorkingDate(GeneralConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company),                
                ValidSAFTDocumentsCode = CertificationTools.GetSAFTDocumentsCodeFromGroup(CurrentSession.CompanyCertificationCountry, new eDocumentTypeSAFTGroup[]{eDocumentTypeSAFTGroup.ComercialDocument}),
                companyCertificationCountryHasSAFT = CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry)
            };

            BusinessFunctions.BFCalculation BFCalculate = new BusinessFunctions.BFCalculation(Database, GeneralConfiguration);

            // Six consecutive ranges built from the limits BalanceAntiquity0 to 4. With limits 30,
            // 60, 90, 120 and 180 they are 0-29, 30-59, 60-89, 90-119, 120-179 and 180 and over.
            var balanceAntiquityCategories = new List<cBalanceAntiquity>
            { 
                new cBalanceAntiquity{ MinimumDaysIncluded = 0, MaximumDaysExcluded = GeneralConfiguration.BalanceAntiquity0 },
                new cBalanceAntiquity{ MinimumDaysIncluded = GeneralConfiguration.BalanceAntiquity0, MaximumDaysExcluded = GeneralConfiguration.BalanceAntiquity1 },
                new cBalanceAntiquity{ MinimumDaysIncluded = GeneralConfiguration.BalanceAntiquity1, MaximumDaysExcluded = GeneralConfiguration.BalanceAntiquity2 },
                new cBalanceAntiquity{ MinimumDaysIncluded = GeneralConfiguration.BalanceAntiquity2, MaximumDaysExcluded = GeneralConfiguration.BalanceAntiquity3 },
                new cBalanceAntiquity{ MinimumDaysIncluded = GeneralConfiguration.BalanceAntiquity3, MaximumDaysExcluded = GeneralConfiguration.BalanceAntiquity4 },
				new cBalanceAntiquity{ MinimumDaysIncluded = GeneralConfiguration.BalanceAntiquity4, MaximumDaysExcluded = null }
			};

            #region Invoices Query

            // Reads customer and supplier documents together. The SAF-T code condition applies
            // only to documents not of a supplier; supplier documents pass it whatever their code.
            var queryInvoices = from dh in Database.DocumentHeaders
                                join c in Database.Currencies on dh.DocumentCurrencyID equals c.ID
                                where
                                    dh.IsClosed == true &&
                                    dh.IsDeleted == false &&
                                    dh.TransactionType == eTransactionType.Standard.AsByte() && 
                                    (
                                     dh.InternalType == eDocumentInternalType.Standard.AsByte() ||
                                     dh.InternalType == eDocumentInternalType.Delivery.AsByte()) &&
                                    (dh.TotalLiquidated != dh.Total) &&
                                    (data.companyCertificationCountryHasSAFT == false || dh.EntityType == eEntityType.Supplier.AsByte() || data.ValidSAFTDocumentsCode.Contains(dh.DocumentTypeSAFTCode)) &&
                                    dh.EntityID.HasValue &&
                                    dh.Entity.IsActive == true
                                select new {
                                    DocumentCurrency = c,
                                    dh.EntityType,
                                    dh.DocumentType.ReportOperationType,
                                    dh.DueDate,
                                    TotalToLiquidate = dh.Total - dh.TotalLiquidated,
                                    TotalDaysPassed = (data.currentWorkingDate - dh.DocumentDate).TotalDays,
                                    dh.TriangulationCurrencyPrice
                               };

            foreach (var item in queryInvoices)
            {
                decimal value = item.TotalToLiquidate;

                if (item.DocumentCurrency.ID != LocalCurrency.ID)
                {
                    value = BFCalculate.ConvertCurrency(item.DocumentCurrency, value, LocalCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, item.TriangulationCurrencyPrice, item.TriangulationCurrencyPrice);
                }               

                // Each document goes to the first range whose bounds contain its age, and break
                // stops the search. A negative age, from a document dated after the working date,
                // fits no range and is not counted.
                foreach (cBalanceAntiquity balanceAntiquity in balanceAntiquityCategories)
                {
                    if (item.TotalDaysPassed >= balanceAntiquity.MinimumDaysIncluded && (balanceAntiquity.MaximumDaysExcluded.HasValue == false || item.TotalDaysPassed < balanceAntiquity.MaximumDaysExcluded.Value))
                    {
                        if (item.ReportOperationType == "+")
                        {
                            // Every entity type other than supplier adds to the customer total.
                            if (item.EntityType == eEntityType.Supplier.AsByte())
                            {
                                balanceAntiquity.TotalSupplier += value;
                            }
                            else
                            {
                                balanceAntiquity.TotalCustomer += value;
                            }
                        }
                        else if (item.ReportOperationType == "-")
                        {
                            if (item.EntityType == eEntityType.Supplier.AsByte())
                            {
                                balanceAntiquity.TotalSupplier -= value;
                            }
                            else
                            {
                                balanceAntiquity.TotalCustomer -= value;
                            }
                        }

                        break;
                    }
                }
            }

            #endregion

            #region Chart

            HighCharts hcChart = new HighCharts(Resource.GetString("DashboardEntityBalanceAntiquityTitle"));

            if (balanceAntiquityCategories.Any() == false)
            {
                hcChart.HasContent = false;
                return hcChart;
            }

            hcChart.Chart.Type = HighCharts.eChartType.Column;

            hcChart.Options.Lang.NumericSymbols = Resource.GetString("DashboardNumericSymbols").Split(',').ToList<string>();

            hcChart.Options.Lang.DecimalPoint = System.Threading.Thread.CurrentThread.CurrentUICulture.NumberFormat.CurrencyDecimalSeparator;
            hcChart.Options.Lang.ThousandsSep = System.Threading.Thread.CurrentThread.CurrentUICulture.NumberFormat.CurrencyGroupSeparator;

            // Legend

            hcChart.Legend.BorderWidth = 0;
            hcChart.Legend.Y = legendYPosition;
            hcChart.Legend.VerticalAlign = HighCharts.eVerticalAlign.Top;

            // Tooltip

            hcChart.Tooltip.ValueSuffix = " " + LocalCurrency.CurrencyCode;
            // Tooltips show the local currency code and its document decimals for both series.
            hcChart.Tooltip.ValueDecimals = LocalCurrency.DocumentDecimals;
            
            // Axis

            HighCharts.cAxis yAxis = new HighCharts.cAxis();
            
            yAxis.Title.Text = LocalCurrency.IntegerPlural;
            hcChart.yAxis.Add(yAxis);

            HighCharts.cSerie serieCustomer = new HighCharts.cSerie(Resource.GetString("DashboardEntityBalanceAntiquityCustomer"));
            HighCharts.cSerie serieSupplier = new HighCharts.cSerie(Resource.GetString("DashboardEntityBalanceAntiquitySupplier"));

            HighCharts.cAxis xAxis = new HighCharts.cAxis();

            // Labels show the inclusive upper day, one less than the excluded bound, so bounds 0
            // and 30 give '0 - 29'. The last range reads like '180+'.
            foreach (var item in balanceAntiquityCategories)
            {
                if (item.MaximumDaysExcluded.HasValue)
                {
                    xAxis.Categories.Add(string.Format("{0} - {1}", item.MinimumDaysIncluded, item.MaximumDaysExcluded - 1));
                }
                else
                {
                    xAxis.Categories.Add(string.Format("{0}+", item.MinimumDaysIncluded));
                }

                // Points are added only for licensed series, so each added series has exactly one
                // point per category.
                if (showCustomersBalance) serieCustomer.Data.Add(item.TotalCustomer);
                if (showSuppliersBalance) serieSupplier.Data.Add(item.TotalSupplier);
            }
            hcChart.xAxis.Add(xAxis);

            if(showCustomersBalance) hcChart.Series.Add(serieCustomer);
            if(showSuppliersBalance) hcChart.Series.Add(serieSupplier);

            return hcChart;
            #endregion
        }

        #endregion

        #region Current Position Chart

        /// <summary>
        /// Builds a column chart of the company's current position in local currency: what
        /// customers owe and have ordered and the stock at average cost count for it, what is owed
        /// to suppliers and ordered from them counts against it, and a last column gives the total.
        /// </summary>
        private static HighCharts ProcessCurrentPositionChart()
        {
            DorneTia.DorneTiaDataContext Database = GetCompanyDatabase();
            WebUIBaseDefinitions.cCurrentSession CurrentSession = GetCurrentSession();

            ResourceTools.cResource Resource = null;
            if (!string.IsNullOrEmpty(CurrentSession.UserAccount.Culture))
            {
                Resource = new ResourceTools.cResource(CurrentSession.UserAccount.Culture);
            }
            else
            {
                Resource = new ResourceTools.cResource(CurrentSession.Company.Culture);
            }

            DorneTia.GeneralConfiguration GeneralConfiguration = Database.GeneralConfigurations.Single();
            DorneTia.Currency LocalCurrency = new BusinessFunctions.BFCurrency(Database).GetCurrencyInfo(GeneralConfiguration.LocalCurrencyID);
            // The calculation helper is needed here only to convert foreign-currency documents.
            BusinessFunctions.BFCalculation BFCalculate = new BusinessFunctions.BFCalculation(Database, GeneralConfiguration);

            #region Documents Query

            // Open balance of the closed documents not deleted: standard ones give the debts and
            // orders not yet liquidated give the ordered values, by entity type.
            decimal customerDebt = 0, supplierDebt = 0, ordersFromCustomers = 0, ordersToSuppliers = 0;

            // Unlike the other charts, orders count here: a document passes as a standard or
            // delivery document of standard transaction type, or as an order not yet liquidated.
            // There is no SAF-T filter and no check that the entity is active.
            var queryDocuments = from dh in Database.DocumentHeaders
                                 join c in Database.Currencies on dh.DocumentCurrencyID equals c.ID
                                 where
                                     dh.IsClosed == true &&
                                     dh.IsDeleted == false &&
                                     dh.EntityID.HasValue &&
                                     (dh.EntityType == eEntityType.Customer.AsByte() || dh.EntityType == eEntityType.Supplier.AsByte()) &&
                                     ((dh.TransactionType == eTransactionType.Standard.AsByte() &&
                                       (dh.InternalType == eDocumentInternalType.Standard.AsByte() || dh.InternalType == eDocumentInternalType.Delivery.AsByte())) ||
                                      (dh.TransactionType == eTransactionType.Order.AsByte() && dh.IsOrderLiquidated == false)) &&
                                     (dh.TotalLiquidated != dh.Total)
                                 select new { DocumentCurrency = c, dh.EntityType, dh.TransactionType, dh.DocumentType.ReportOperationType, TotalToLiquidate = dh.Total - dh.TotalLiquidated, dh.TriangulationCurrencyPrice };

            foreach (var item in queryDocuments)
            {
                decimal value = item.TotalToLiquidate;

                if (item.DocumentCurrency.ID != LocalCurrency.ID)
                {
                    value = BFCalculate.ConvertCurrency(item.DocumentCurrency, value, LocalCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, item.TriangulationCurrencyPrice, item.TriangulationCurrencyPrice);
                }

                // '-' documents count negative. Documents whose operation is neither '+' nor '-'
                // are skipped before they reach any total.
                if (item.ReportOperationType == "-")
                {
                    value = -value;
                }
                else if (item.ReportOperationType != "+")
                {
                    continue;
                }

                bool isSupplier = item.EntityType == eEntityType.Supplier.AsByte();
                // Orders go to the order totals and other documents to the debt totals. Each is
                // split into supplier versus any other entity type, which the query limits to
                // customers.
                if (item.TransactionType == eTransactionType.Order.AsByte())
                {
                    if (isSupplier) ordersToSuppliers += value; else ordersFromCustomers += value;
                }
                else
                {
                    if (isSupplier) supplierDebt += value; else customerDebt += value;
                }
            }

            #endregion

            #region Stock Query

            // The stock of every warehouse at the local currency average cost of its article.
            decimal currentStock = (from ast in Database.ArticleStocks
                                    join ap in Database.ArticlePrices on ast.ArticleID equals ap.ArticleID
                                    where ap.CurrencyID == LocalCurrency.ID && ap.GroupPrice == "A" && ast.Current > 0
                                    select new { ast.Current, ap.AverageCostPrice }).ToList()
                                   .Sum(s => (decimal)s.Current * s.AverageCostPrice);

            #endregion

            #region Chart

            HighCharts hcChart = new HighCharts(Resource.GetString("DashboardCurrentPositionTitle"));

            // Customers' debt and orders and the stock add, while suppliers' debt and orders
            // subtract. For example, 1000 owed by customers, 200 ordered by them, 500 of stock,
            // 300 owed to suppliers and 100 ordered from them give 1300.
            decimal currentPosition = customerDebt + ordersFromCustomers + currentStock - supplierDebt - ordersToSuppliers;

            hcChart.Chart.Type = HighCharts.eChartType.Column;

            hcChart.Options.Lang.NumericSymbols = Resource.GetString("DashboardNumericSymbols").Split(',').ToList<string>();
            hcChart.Options.Lang.DecimalPoint = System.Threading.Thread.CurrentThread.CurrentUICulture.NumberFormat.CurrencyDecimalSeparator;
            hcChart.Options.Lang.ThousandsSep = System.Threading.Thread.CurrentThread.CurrentUICulture.NumberFormat.CurrencyGroupSeparator;

            // The legend is off because the chart has one series, whose columns are named by the
            // categories.
            hcChart.Legend.Enabled = false;

            hcChart.Tooltip.ValueSuffix = " " + LocalCurrency.CurrencyCode;
            hcChart.Tooltip.ValueDecimals = LocalCurrency.DocumentDecimals;

            HighCharts.cAxis yAxis = new HighCharts.cAxis();
            yAxis.Title.Text = LocalCurrency.IntegerPlural;
            hcChart.yAxis.Add(yAxis);

            HighCharts.cAxis xAxis = new HighCharts.cAxis();
            HighCharts.cSerie serie = new HighCharts.cSerie(Resource.GetString("DashboardCurrentPositionTotal"));

            // Category resource keys and values are paired by index, so both arrays must keep the
            // same length and order.
            string[] categories = { "DashboardCurrentPositionTotalCustomerDebt", "DashboardCurrentPositionTotalOrdersFromCustomer", "DashboardCurrentPositionTotalCurrentStock",
                                    "DashboardCurrentPositionTotalSupplierDebt", "DashboardCurrentPositionTotalOrdersToSupplier", "DashboardCurrentPositionTotalCurrentPosition" };
            // Supplier values are negated so they draw below zero; with the example above the
            // columns read 1000, 200, 500, -300, -100 and 1300.
            decimal[] values = { customerDebt, ordersFromCustomers, currentStock, -supplierDebt, -ordersToSuppliers, currentPosition };

            for (int i = 0; i < categories.Length; i++)
            {
                xAxis.Categories.Add(Resource.GetString(categories[i]));
                serie.Data.Add(new HighCharts.cDataValue() { Name = Resource.GetString(categories[i]), Y = values[i] });
            }
            hcChart.xAxis.Add(xAxis);
            hcChart.Series.Add(serie);

            return hcChart;
            #endregion
        }

        #endregion

        #region Charts order && size changed

        /// <summary>
        /// Stores the dashboard order the client sends as element IDs separated by '|'. Listed
        /// charts get SortOrder 0, 1, 2 and so on in list order, and every other chart follows in
        /// enum order. 'DashboardLI_3|DashboardLI_0' gives TopSupplierDebt 0 and MonthlyBilling 1,
        /// then AnualBilling 2, TopCustomerDebt 3, EntityBalanceAntiquity 4 and CurrentPosition 5,
        /// where each has a Dashboards row.
        /// </summary>
        [WebMethod(EnableSession = true)]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public static string DashboardChartsOrderChanged(string chartsInformation)
        {
            if (HasValidSession())
            {
                DorneTia.DorneTiaDataContext Database = GetCompanyDatabase();

                // The counter advances only when a row is updated, so a chart without a row leaves
                // no gap in the numbering.
                byte i = 0;
                List<DashboardWS.eChart> Charts = new List<DashboardWS.eChart>();

                // IDs that do not parse are skipped. An ID listed twice renumbers the same row,
                // which keeps the later position and uses up two numbers.
                foreach (string id in chartsInformation.Split(new char[] { '|' }))
                {
                    DashboardWS.eChart? chart = DashboardWS.GetChartTypeFromID(id);

                    if (chart.HasValue)
                    {
                        Charts.Add(chart.Value);
                        // Rows are matched on ChartType alone, and the first row of that type is
                        // the one updated.
                        DorneTia.Dashboard ChartOrder = Database.Dashboards.Where(db => db.ChartType == (byte)chart).FirstOrDefault();

                        if (ChartOrder != null)
                        {
                            ChartOrder.SortOrder = i;
                            i++;
                        }
                    }
                }
                // The first save writes the listed charts; the second pass then numbers the charts
                // the client did not list.
                Database.SubmitChanges();

                // Charts missing from the client list are placed after the listed ones, in the
                // order the enum declares them.
                foreach (DashboardWS.eChart chart in System.Enum.GetValues(typeof(DashboardWS.eChart)))
                {
                    if (!Charts.Contains(chart))
                    {
                        DorneTia.Dashboard ChartOrder = Database.Dashboards.Where(db => db.ChartType == (byte)chart).FirstOrDefault();

                        if (ChartOrder != null)
                        {
                            ChartOrder.SortOrder = i;
                            i++;
                        }
                    }
                }
                Database.SubmitChanges();
            }

            // The reply is empty whether or not anything was saved.
            return "";
        }

        /// <summary>
        /// Stores a chart's new size after a resize on the client. The ID is parsed before the
        /// session is checked. An unparsable ID, an invalid session or a chart with no Dashboards
        /// row changes nothing, and the reply is an empty string in every case.
        /// </summary>
        [WebMethod(EnableSession = true)]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public static string DashboardChartSizeChanged(string chartID, int width, int height)
        {
            eChart? chart = DashboardWS.GetChartTypeFromID(chartID);

            if (chart.HasValue && HasValidSession())
            {
                DorneTia.DorneTiaDataContext Database = GetCompanyDatabase();

                // As with the order, only the first row with this ChartType is updated.
                DorneTia.Dashboard ChartSize = Database.Dashboards.Where(db => db.ChartType == (byte)chart).FirstOrDefault();

                if (ChartSize != null)
                {
                    // Width and height are stored as received from the client's resize handler.
                    ChartSize.Width = width;
                    ChartSize.Height = height;
                    Database.SubmitChanges();
                }
            }

            return "";
        }

        #endregion
    }
}
