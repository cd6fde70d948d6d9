/*
 * Builds the fabrication components report: the form collects code ranges for component article,
 * family, sub-family and sub-sub-family, plus price, grouping, order and output choices. On
 * Confirm, ProcessReport is passed to Global.CallMethodInANewThread; it copies the control values
 * into the range fields, runs runRpt against a read-only database and then prints or exports the
 * result, reporting each stage through ProgressBox. The family TextChanged handlers are chained: a
 * single family enables the sub-family boxes, and a single sub-family enables the sub-sub-family
 * boxes. Each step stores its help-list query in Session and clears the narrower boxes. runRpt
 * uses GetPrice and the private cArticle row class to build the sorted report data.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DataDynamics.ActiveReports;
using DorneTia;
using Web.ReportTools;
using Web.WebUserControls;
using Newtonsoft.Json;
using System.Web.Http;
using System.IO;

#endregion

namespace Web.MReports.Transactions
{
    public partial class FabricationControlComponents : WebUIBasePage
    {
        #region Variables
        /// <summary>
        /// Report instance that runRpt fills and runs and ProcessReport prints or exports; it is
        /// disposed and set to null after one output.
        /// </summary>
        private ActiveReport rpt = new ActiveReport();
        /// <summary>
        /// Layout loading, criteria text, printing and exporting helper; ProcessReport sets it to
        /// null after output, so each run needs a new page instance, which each request creates.
        /// </summary>
        private ReportMethods ReportMethod = new ReportMethods();
        /// <summary>
        /// Request captured on the request thread before ProcessReport starts, so the error log can
        /// still format the exception with request details.
        /// </summary>
        private System.Web.HttpRequest PageRequest;

        /// <summary>
        /// Report name used to find the standard or custom layout, as the export file name and in
        /// the name of the window that views the report.
        /// </summary>
        private string report = "FabricationControlComponents";

        /// <summary>
        /// The eight range fields are empty until ProcessReport copies them from the text boxes,
        /// with "" to a run of Z's for article codes and "0" to "999999" for the numeric codes when
        /// a box is empty; runRpt only reads them.
        /// </summary>
        private string articleComponentFromCode = "";
        private string articleComponentToCode = "";
        private string familyComponentFromCode = "";
        private string familyComponentToCode = "";
        private string subFamilyComponentFromCode = "";
        private string subFamilyComponentToCode = "";
        private string subSubFamilyComponentFromCode = "";
        private string subSubFamilyComponentToCode = "";
        /// <summary>
        /// Copied from cbGroupedByFamily in ProcessReport; drives the sort and whether the family
        /// group sections print.
        /// </summary>
        private bool groupedByFamily = true;
        /// <summary>
        /// Copied from cbIncludeTaxes; GetPrice only reads it for sales prices, which means
        /// ddlPricesToShow "0".
        /// </summary>
        private bool includeTaxes = false;
        #endregion

        #region GetPageOption
        /// <summary>
        /// Option ID this page reports to the WebUIBasePage base class.
        /// </summary>
        public override string PageOptionID => "reportTransactionsProductionControlComponents";
        #endregion

        #region EventosPagina

        #region OnInit
        /// <summary>
        /// Wires the Confirm button to wucButton_OnCommand on every request, postbacks included, so
        /// the click event can be raised; it also registers the progress box script that Confirm
        /// later drives.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
                        
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");            
        }
        #endregion

        #region Page_Load
        /// <summary>
        /// First load only: sets the default ranges, fills the dropdowns and clears Session filters
        /// left by earlier visits. On every request it re-registers the text box help lists and
        /// syncs the price controls.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {                
                BindReport();
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
         
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Send To
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)0).ToString()));

                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)1).ToString()));
                }
                
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)2).ToString()));
                
                ddlSendTo.SelectedValue = ((byte)0).ToString();

                // ID Window Count
                ViewState["fabricationControlComponentsWindowID"] = 0;
                              
                // Removes the sub-family and sub-sub-family help-list filters a previous visit
                // stored, so the help lists start without a parent filter.
                Session.Remove("FamilyComponentReport.wucHelpListFromSubFamilyComponentCode.CustomQuery");
                Session.Remove("FamilyComponentReport.wucHelpListFromSubFamilyComponentCode.TitleOrResourceID");
                Session.Remove("FamilyComponentReport.wucHelpListToSubFamilyComponentCode.CustomQuery");
                Session.Remove("FamilyComponentReport.wucHelpListToSubFamilyComponentCode.TitleOrResourceID");
                Session.Remove("FamilyComponentReport.wucHelpListFromSubSubFamilyComponentCode.CustomQuery");
                Session.Remove("FamilyComponentReport.wucHelpListFromSubSubFamilyComponentCode.TitleOrResourceID");
                Session.Remove("FamilyComponentReport.wucHelpListToSubSubFamilyComponentCode.CustomQuery");
                Session.Remove("FamilyComponentReport.wucHelpListToSubSubFamilyComponentCode.TitleOrResourceID");

                // The custom layout choice only shows when a company-specific file exists; runRpt
                // loads the custom layout when ddlCustomReport's value is 1.
                if (PathTools.HasCustomVersionOfFile(Web.PathTools.eContentType.ReportsTransactions, this.CurrentSession.Company.Number, report))
                {
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                }

                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByCode"), ((byte)0).ToString()));
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByDesignation"), ((byte)1).ToString()));

                // The "all" item carries value 2 and is added first, so it is the default
                // selection; runRpt skips the production type filter when the value equals
                // eArticleProductionType.All.
                ddlFabricationStockControl.Items.Add(new ListItem(Resource.GetString("ReportArticleProductionTypeAll"), ((byte)2).ToString()));
                ddlFabricationStockControl.Items.Add(new ListItem(Resource.GetString("ReportArticleProductionTypeOnline"), ((byte)0).ToString()));
                ddlFabricationStockControl.Items.Add(new ListItem(Resource.GetString("ReportArticleProductionTypeFabrication"), ((byte)1).ToString()));

                // Points the update-progress image at the current style's images path, if the
                // template contains it.
                HtmlImage ajaxImg = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress"); 
                if (ajaxImg != null) 
                { 
                    ajaxImg.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath); 
                } 

                // Called by hand so the window size and the export row match the initial Send To
                // choice (screen).
                ddlSendTo_SelectedIndexChanged(null, null);
                txtArticleComponentFromCode.Focus();
            }
            // Runs on postbacks too, so the help-list link between each text box and its picker is
            // registered on every request.
            RegisterTextboxHelp(txtArticleComponentFromCode, wucArticleComponentHelpListFromCode);
            RegisterTextboxHelp(txtArticleComponentToCode, wucArticleComponentHelpListToCode);
            RegisterTextboxHelp(txtFromFamilyComponentCode, wucHLFromFamilyComponentCode);
            RegisterTextboxHelp(txtToFamilyComponentCode, wucHLToFamilyComponentCode);
            RegisterTextboxHelp(txtFromSubFamilyComponentCode, wucHelpListFromSubFamilyComponentCode);
            RegisterTextboxHelp(txtToSubFamilyComponentCode, wucHelpListToSubFamilyComponentCode);
            RegisterTextboxHelp(txtFromSubSubFamilyComponentCode, wucHelpListFromSubSubFamilyComponentCode);
            RegisterTextboxHelp(txtToSubSubFamilyComponentCode, wucHelpListToSubSubFamilyComponentCode);

            // Price type and taxes only matter for sales prices (value "0"), matching GetPrice,
            // which ignores them for the average and cost prices.
            ddlPriceType.Enabled = ddlPricesToShow.SelectedValue == "0" ? true : false;
            cbIncludeTaxes.Enabled = ddlPricesToShow.SelectedValue == "0" ? true : false;
            
            OverrideFormKeyEscape(Window.GetCloseScript());
        }
        #endregion

        #endregion Eventos
       
        #region Methods

        #region GetPrice
        /// <summary>
        /// Picks one price field from articlePrice by the two dropdowns and multiplies it by
        /// unitAbsoluteValue. Example: prices "0", price type "1" and includeTaxes true give
        /// SalesPrice2WithTaxesFees; 2.50 times a factor of 12 returns 30.00. A null articlePrice
        /// or an unmatched dropdown value returns 0.
        /// </summary>
        private decimal GetPrice(DorneTia.ArticlePrice articlePrice, double unitAbsoluteValue)
        {
            decimal price = 0;

            if (articlePrice != null)
            {
                // Value "0" picks one of five sales prices (price type "0" to "4"), with or
                // without taxes and fees; values "1" to "4" pick average sale, average cost, net
                // cost or gross cost, where taxes do not apply.
                if (ddlPricesToShow.SelectedValue == "0")
                {
                    if (ddlPriceType.SelectedValue == "0")
                    {
                        price = includeTaxes ? articlePrice.SalesPrice1WithTaxesFees : articlePrice.SalesPrice1WithoutTaxesFees;
                    }
                    else if (ddlPriceType.SelectedValue == "1")
                    {
                        price = includeTaxes ? articlePrice.SalesPrice2WithTaxesFees : articlePrice.SalesPrice2WithoutTaxesFees;
                    }
                    else if (ddlPriceType.SelectedValue == "2")
                    {
                        price = includeTaxes ? articlePrice.SalesPrice3WithTaxesFees : articlePrice.SalesPrice3WithoutTaxesFees;
                    }
                    else if (ddlPriceType.SelectedValue == "3")
                    {
                        price = includeTaxes ? articlePrice.SalesPrice4WithTaxesFees : articlePrice.SalesPrice4WithoutTaxesFees;
                    }
                    else if (ddlPriceType.SelectedValue == "4")
                    {
                        price = includeTaxes ? articlePrice.SalesPrice5WithTaxesFees : articlePrice.SalesPrice5WithoutTaxesFees;
                    }
                }
                else if (ddlPricesToShow.SelectedValue == "1")
                {
                    price = articlePrice.AverageSalePrice;
                }
                else if (ddlPricesToShow.SelectedValue == "2")
                {
                    price = articlePrice.AverageCostPrice;
                }
                else if (ddlPricesToShow.SelectedValue == "3")
                {
                    price = articlePrice.NetCostPrice;
                }
                else if (ddlPricesToShow.SelectedValue == "4")
                {
                    price = articlePrice.GrossCostPrice;
                }
            }

            // The factor is computed by runRpt as the composition unit over the stock unit, so a
            // price per stock unit becomes a price per composition unit.
            return price * (decimal)unitAbsoluteValue;
        }
        #endregion

        #region runRpt
        /// <summary>
        /// Lists each component article of the chosen ranges once per composition that uses it:
        /// the main article, the component's quantity and unit, its warehouse and the price the
        /// page asks for, and runs the report into rpt; the caller prints or exports it.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Family codes are parsed here, so a non-numeric range throws; ProcessReport catches
            // that and shows the running error. With empty boxes the range is 0 to 999999.
            int familyFrom = Convert.ToInt32(familyComponentFromCode), familyTo = Convert.ToInt32(familyComponentToCode);
            // Parsed from the dropdown values 2, 0 or 1 set in Page_Load.
            byte productionType = Convert.ToByte(ddlFabricationStockControl.SelectedValue);
            // The currency comes from CompanyDatabase, not from the report database passed in; its
            // ID selects the price rows and its ArticleDecimals sets rounding and the value
            // format.
            Currency localCurrency = GetSelectedCurrency(generalConfiguration.LocalCurrencyID);

            // One row per composition line. The component must fall in the article code range,
            // compared as strings so "10" sorts before "2", and its family code must be in the
            // numeric range; the main article is joined only to report what uses the component.
            var compositions = from composition in reportCompanyDatabase.ArticleCompositions
                               join component in reportCompanyDatabase.Articles on composition.ArticleComponentID equals component.ID
                               join mainArticle in reportCompanyDatabase.Articles on composition.ArticleID equals mainArticle.ID
                               join stockUnit in reportCompanyDatabase.Units on component.StockUnitID equals stockUnit.ID
                               where string.Compare(component.ArticleCode, articleComponentFromCode) >= 0 &&
                                     string.Compare(component.ArticleCode, articleComponentToCode) <= 0 &&
                                     component.Family.FamilyCode >= familyFrom && component.Family.FamilyCode <= familyTo
                               select new
                               {
                                   composition,
                                   component,
                                   mainArticle,
                                   stockUnit,
                                   unit = composition.Unit,
                                   warehouse = composition.Warehouse,
                                   family = component.Family,
                                   subFamily = component.SubFamily,
                                   subSubFamily = component.SubSubFamily
                               };

            // The sub-family filter is added only when the range differs from the defaults, which
            // keeps components with no sub-family. Once it applies, such components are dropped:
            // "3" to "999999" keeps codes 3 and up and excludes components without a sub-family.
            if (subFamilyComponentFromCode != "0" || subFamilyComponentToCode != "999999")
            {
                int subFamilyFrom = Convert.ToInt32(subFamilyComponentFromCode), subFamilyTo = Convert.ToInt32(subFamilyComponentToCode);
                compositions = compositions.Where(c => c.subFamily != null && c.subFamily.Code >= subFamilyFrom && c.subFamily.Code <= subFamilyTo);
            }
            // Same rule one level down: defaults keep components with no sub-sub-family, any
            // narrowed range excludes them.
            if (subSubFamilyComponentFromCode != "0" || subSubFamilyComponentToCode != "999999")
            {
                int subSubFamilyFrom = Convert.ToInt32(subSubFamilyComponentFromCode), subSubFamilyTo = Convert.ToInt32(subSubFamilyComponentToCode);
                compositions = compositions.Where(c => c.subSubFamily != null && c.subSubFamily.Code >= subSubFamilyFrom && c.subSubFamily.Code <= subSubFamilyTo);
            }
            // Production type is tested on the main article (the composed article), not on the
            // component.
            if (productionType != (byte)eArticleProductionType.All)
            {
                compositions = compositions.Where(c => c.mainArticle.ProductionType == productionType);
            }

            List<cArticle> listComponents = new List<cArticle>();
            // ToList runs the query once; each row then makes its own price lookup.
            foreach (var record in compositions.ToList())
            {
                // A composition line with no unit of its own falls back to the component's stock
                // unit, which makes the price factor 1.
                DorneTia.Unit unit = record.unit ?? record.stockUnit;
                // Takes the first price row for the component in local currency with GroupPrice
                // "A"; if none exists, GetPrice returns 0 for that row.
                ArticlePrice articlePrice = reportCompanyDatabase.ArticlePrices.FirstOrDefault(ap => ap.ArticleID == record.component.ID && ap.CurrencyID == localCurrency.ID && ap.GroupPrice == "A");

                listComponents.Add(new cArticle()
                {
                    ComponentArticleID = record.component.ID,
                    ComponentArticleCode = record.component.ArticleCode,
                    ComponentArticleDesignation = record.component.Designation,
                    ComponentFamilyCode = record.family.FamilyCode,
                    ComponentFamilyDesignation = record.family.Designation,
                    ComponentSubFamilyCode = record.subFamily == null ? (int?)null : record.subFamily.Code,
                    ComponentSubFamilyDesignation = record.subFamily == null ? "" : record.subFamily.Designation,
                    ComponentSubSubFamilyCode = record.subSubFamily == null ? (int?)null : record.subSubFamily.Code,
                    ComponentSubSubFamilyDesignation = record.subSubFamily == null ? "" : record.subSubFamily.Designation,
                    MainArticleCode = record.mainArticle.ArticleCode,
                    MainArticleDesignation = record.mainArticle.Designation,
                    ProductionType = record.mainArticle.ProductionType,
                    ComponentUnitCode = unit.UnitCode,
                    ComponentUnitAbsoluteValue = unit.AbsoluteValue,
                    Quantity = record.composition.Quantity,
                    // Prices are kept per stock unit, so the price is scaled by the composition
                    // unit's size in stock units.
                    ArticlePrice = Math.Round(GetPrice(articlePrice, unit.AbsoluteValue / record.stockUnit.AbsoluteValue), localCurrency.ArticleDecimals),
                    ArticlePrint = record.composition.Print ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo"),
                    WarehouseCode = record.warehouse == null ? "" : record.warehouse.WarehouseCode.ToString()
                });
            }

            // Grouped by family, the rows follow the family tree first; then by the chosen order.
            IOrderedEnumerable<cArticle> orderedComponents = groupedByFamily ?
                listComponents.OrderBy(a => a.ComponentFamilyCode).ThenBy(a => a.ComponentSubFamilyCode).ThenBy(a => a.ComponentSubSubFamilyCode) :
                listComponents.OrderBy(a => 0);
            // With grouping off, OrderBy(a => 0) gives every row the same key, so this ThenBy sets
            // the real order. With grouping on, null sub-family codes sort before any code inside
            // a family. Value "1" sorts by designation, anything else by code.
            orderedComponents = ddlOrder.SelectedValue == "1" ? orderedComponents.ThenBy(a => a.ComponentArticleDesignation) : orderedComponents.ThenBy(a => a.ComponentArticleCode);

            // Loads the custom layout when ddlCustomReport's value is 1, otherwise the standard
            // one, both found by the report name and company number.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            // Main article code is the last tie-break, so a component used in several compositions
            // lists its main articles in code order.
            rpt.DataSource = orderedComponents.ThenBy(a => a.MainArticleCode).ToList();
            rpt.Restart();

            // The family group sections print only when the page asks for grouping.
            rpt.Sections["GroupHeaderFamily"].Visible = groupedByFamily;
            rpt.Sections["GroupFooterFamily"].Visible = groupedByFamily;

            ResourceTools.SetResource(Resource, rpt);
            // Header labels: the company name, the run time, grouping as "True" or "False", and
            // number formats from the quantity decimals and the currency's article decimals.
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblGroupedByFamily", groupedByFamily.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat", Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(localCurrency.ArticleDecimals));
            // Example: sales prices with price type "Price 2" show "<prices item> - Price 2";
            // other price choices show only the prices item text.
            ReportMethod.SetReportLabelContent(rpt, "lblPriceType", ddlPricesToShow.SelectedItem.Text + (ddlPricesToShow.SelectedValue == "0" ? " - " + ddlPriceType.SelectedItem.Text : ""));

            // Cleared first so criteria from an earlier run on this helper are not repeated; the
            // lines below echo the resolved ranges, so empty boxes appear as their defaults.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticleComponent") + " " + articleComponentFromCode + " " + Resource.GetString("ReportToArticleComponent") + " " + articleComponentToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromFamily") + " " + familyComponentFromCode + " " + Resource.GetString("ReportToFamily") + " " + familyComponentToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubFamily") + " " + subFamilyComponentFromCode + " " + Resource.GetString("ReportToSubFamily") + " " + subFamilyComponentToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubSubFamily") + " " + subSubFamilyComponentFromCode + " " + Resource.GetString("ReportToSubSubFamily") + " " + subSubFamilyComponentToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFabricationStockControl") + ": " + ddlFabricationStockControl.SelectedItem.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportPricesToShow") + ": " + ddlPricesToShow.SelectedItem.Text);
            if (ddlPricesToShow.SelectedValue == "0")
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportPriceType") + ": " + ddlPriceType.SelectedItem.Text);
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportIncludeTaxes") + ": " + (includeTaxes ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            }
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportGroupedByFamily") + " : " + (groupedByFamily ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " " + ddlOrder.SelectedItem.Text);
            // Adds a note to the criteria when the data came from a read-only database.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            // Criteria must be applied before Run so they appear in the generated document.
            ReportMethod.ApplyDynamicQuery(rpt);

            rpt.Run(false);
        }
        #endregion

        #region Eventos

        #region wucButton_OnCommand
        /// <summary>
        /// Only "Confirm" is handled. It first registers the progress box script, then captures the
        /// request and hands ProcessReport to Global.CallMethodInANewThread.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm":
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox",
                        string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                    PageRequest = this.Page.Request;
                    Global.CallMethodInANewThread(new System.Threading.ThreadStart(ProcessReport));
                    break;
            }
        }
        #endregion

        #region ProcessReport
        /// <summary>
        /// Runs the report in two reported steps (preparing, then printing), then closes the
        /// progress box or shows an error. Text box values are copied into fields here, so runRpt
        /// sees the values posted with this Confirm.
        /// </summary>
        private void ProcessReport()
        {
            string openWindowScript = "";

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);                

            articleComponentFromCode = txtArticleComponentFromCode.Text.OrIfEmpty("");
            // The upper article bound is a run of Z's, so an empty "to" box covers article codes
            // that sort below it.
            articleComponentToCode = txtArticleComponentToCode.Text.OrIfEmpty("ZZZZZZZZZZZZZZZZZZZZZ");

            familyComponentFromCode = txtFromFamilyComponentCode.Text.OrIfEmpty("0");
            familyComponentToCode = txtToFamilyComponentCode.Text.OrIfEmpty("999999");

            subFamilyComponentFromCode = txtFromSubFamilyComponentCode.Text.OrIfEmpty("0");
            subFamilyComponentToCode = txtToSubFamilyComponentCode.Text.OrIfEmpty("999999");

            subSubFamilyComponentFromCode = txtFromSubSubFamilyComponentCode.Text.OrIfEmpty("0");
            subSubFamilyComponentToCode = txtToSubSubFamilyComponentCode.Text.OrIfEmpty("999999");
            
            groupedByFamily = cbGroupedByFamily.Checked;

            includeTaxes = cbIncludeTaxes.Checked;

            // Raised before the run, so even a failed run uses up a window number.
            ViewState["fabricationControlComponentsWindowID"] = (int)ViewState["fabricationControlComponentsWindowID"] + 1;

            // The report reads the read-only database for the day before the current working date.
            DorneTia.DorneTiaDataContext dorneTiaDataContext = GetReadOnlyDatabase(Global.GetCurrentWorkingDate(generalConfiguration,CurrentSession.TerminalConfiguration,CurrentSession.Company).AddDays(-1));         

            Exception _exception = null;

            // --------------------------------------------------------------------
            // Run report
            // --------------------------------------------------------------------

            try
            {
                runRpt(dorneTiaDataContext);
            }
            catch (Exception exception)
            {
                _exception = exception;
            }

            // --------------------------------------------------------------------
            // Analyse error or print/export/open
            // --------------------------------------------------------------------
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (_exception == null)
            {
                Exception printException = null;

                // Only the printer choice prints; screen and file both go through exportRpt with
                // the selected document type, and only a successful export builds the window
                // script.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == ((byte)eReportSendTo.Printer))
                {
                    printException = ReportMethod.printRpt(rpt,CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    printException = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration , CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code,
                        (int)ViewState["fabricationControlComponentsWindowID"]);

                    if(printException == null)
                    {
                        openWindowScript = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["fabricationControlComponentsWindowID"].ToString(), "|FabricationControlComponentsReport", ReportMethod.FullHTTPExportFilename));
                    }
                }

                // Released after print or export, whether or not it failed, before the error
                // branch returns.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                if (printException != null)
                {
                    // Logs a fatal error with the captured request, then shows a printing or
                    // running message chosen from the Send To value.
                    this.LogTools.Add(LogTools.eType.FatalError, printException.Message, Global.GetFormatedException(printException, PageRequest));

                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == ((byte)eReportSendTo.Printer) ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);

                    return;
                }
            }
            else
            {
                this.LogTools.Add(LogTools.eType.FatalError, _exception.Message, Global.GetFormatedException(_exception, PageRequest));

                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);

                return;
            }

            // A successful export closes the box and opens the viewer window; printing closes the
            // box with no script.
            if (!string.IsNullOrEmpty(openWindowScript))
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, openWindowScript);
            }
            else
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false);
            }
        }
        #endregion
        #region GetSelectedCurrency
        /// <summary>
        /// Returns the first currency with the given ID from CompanyDatabase, or null when none
        /// matches.
        /// </summary>
        private Currency GetSelectedCurrency(int currencyID)
        {
            var currency = (from c in CompanyDatabase.Currencies where c.ID == currencyID select c);

            if (!currency.Any())
            {
                return null;
            }

            return currency.First();
        }
        #endregion
        #region txtFromFamilyComponentCode_TextChanged
        /// <summary>
        /// Copies "from" into "to", so typing one family selects just that family, and then
        /// rebuilds the sub-family filter.
        /// </summary>
        protected void txtFromFamilyComponentCode_TextChanged(object sender, EventArgs e)
        {
            txtToFamilyComponentCode.Text = txtFromFamilyComponentCode.Text;

            ChangedFamilyComponentFilter();

            txtToFamilyComponentCode.Focus();
        }
        #endregion
        #region txtToFamilyComponentCode_TextChanged
        /// <summary>
        /// Rebuilds the sub-family filter when only the upper bound changes.
        /// </summary>
        protected void txtToFamilyComponentCode_TextChanged(object sender, EventArgs e)
        {
            ChangedFamilyComponentFilter();

            if (txtFromSubFamilyComponentCode.Enabled)
            {
                txtToFamilyComponentCode.Focus();
            }
        }
        #endregion
        #region ChangedFamilyComponentFilter
        /// <summary>
        /// Enables the sub-family boxes only when both family boxes hold the same non-empty text
        /// that matches a family code as text; "05" does not match family 5, whose code prints as
        /// "5". The sub-family and sub-sub-family boxes are always cleared, so ProcessReport falls
        /// back to their default ranges.
        /// </summary>
        private void ChangedFamilyComponentFilter()
        {
            DorneTia.Family filter = null;
            
            // If Unique Family Selected
            if (txtFromFamilyComponentCode.Text.Length > 0 && txtFromFamilyComponentCode.Text == txtToFamilyComponentCode.Text)
            {
                var familyComponent = (from f in CompanyDatabase.Families where f.FamilyCode.ToString() == txtFromFamilyComponentCode.Text select f);
                if (familyComponent.Any())
                {
                    filter = familyComponent.First();
                }
            }

            // Sub Family Component
            txtFromSubFamilyComponentCode.Enabled = (filter != null);
            wucHelpListFromSubFamilyComponentCode.Visible = (filter != null);

            txtToSubFamilyComponentCode.Enabled = (filter != null);
            wucHelpListToSubFamilyComponentCode.Visible = (filter != null);

            txtFromSubFamilyComponentCode.Text = "";
            txtToSubFamilyComponentCode.Text = "";

            // Sub Sub Family Component
            txtFromSubSubFamilyComponentCode.Text = "";
            txtToSubSubFamilyComponentCode.Text = "";

            // Sub-sub-family stays off until a single sub-family is chosen in
            // ChangedSubFamilyComponentFilter.
            txtFromSubSubFamilyComponentCode.Enabled = false;
            wucHelpListFromSubSubFamilyComponentCode.Visible = false;

            txtToSubSubFamilyComponentCode.Enabled = false;
            wucHelpListToSubSubFamilyComponentCode.Visible = false;

            // The help-list queries and titles go to Session under fixed keys and are then applied
            // to both sub-family help lists; Page_Load removes these keys on first load.
            if (filter != null)
            {
                // Set Sub Family Filter Dataset                        
                Session["FamilyComponentReport.wucHelpListFromSubFamilyComponentCode.CustomQuery"] = string.Format("FamilyComponentID={0}", filter.ID);
                Session["FamilyComponentReport.wucHelpListFromSubFamilyComponentCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyComponentFilterFromSubFamilyComponentCodeHelp", new object[] { filter.Designation });

                Session["FamilyComponentReport.wucHelpListToSubFamilyComponentCode.CustomQuery"] = string.Format("FamilyComponentID={0}", filter.ID);
                Session["FamilyComponentReport.wucHelpListToSubFamilyComponentCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyComponentFilterToSubFamilyComponentCodeHelp", new object[] { filter.Designation });

                ApplySubFamilyComponentFilter();
            }
        }
        #endregion
        #region ApplySubFamilyComponentFilter
        /// <summary>
        /// Copies the stored query and title to both sub-family help lists and updates them; it
        /// does nothing when the "from" query key is missing and expects the other three keys to be
        /// set with it.
        /// </summary>
        private void ApplySubFamilyComponentFilter()
        {
            if (Session["FamilyComponentReport.wucHelpListFromSubFamilyComponentCode.CustomQuery"] == null) { return; }

            wucHelpListFromSubFamilyComponentCode.CustomQuery = Session["FamilyComponentReport.wucHelpListFromSubFamilyComponentCode.CustomQuery"].ToString();
            wucHelpListFromSubFamilyComponentCode.TitleOrResourceID = Session["FamilyComponentReport.wucHelpListFromSubFamilyComponentCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubFamilyComponentCode.Update();
            
            wucHelpListToSubFamilyComponentCode.CustomQuery = Session["FamilyComponentReport.wucHelpListToSubFamilyComponentCode.CustomQuery"].ToString();
            wucHelpListToSubFamilyComponentCode.TitleOrResourceID = Session["FamilyComponentReport.wucHelpListToSubFamilyComponentCode.TitleOrResourceID"].ToString();
            wucHelpListToSubFamilyComponentCode.Update();
        }
        #endregion
        #region txtFromSubFamilyComponentCode_TextChanged
        /// <summary>
        /// Copies "from" into "to", so one typed sub-family selects just that one, and then
        /// rebuilds the sub-sub-family filter.
        /// </summary>
        protected void txtFromSubFamilyComponentCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubFamilyComponentCode.Text = txtFromSubFamilyComponentCode.Text;

            ChangedSubFamilyComponentFilter();

            txtToSubFamilyComponentCode.Focus();
        }
        #endregion
        #region txtToSubFamilyComponentCode_TextChanged
        /// <summary>
        /// Rebuilds the sub-sub-family filter when only the upper sub-family bound changes.
        /// </summary>
        protected void txtToSubFamilyComponentCode_TextChanged(object sender, EventArgs e)
        {
            ChangedSubFamilyComponentFilter();

            if (txtFromSubFamilyComponentCode.Enabled)
            {
                txtToFamilyComponentCode.Focus();
            }
        }
        #endregion
        #region ChangedSubFamilyComponentFilter
        /// <summary>
        /// Finds the family from the "from" family box, then a sub-family with the typed code
        /// inside that family. Sub-sub-family boxes are enabled only when both sub-family boxes
        /// match one such sub-family; they are always cleared.
        /// </summary>
        private void ChangedSubFamilyComponentFilter()  
        {
            Family familyComponent = null;
            SubFamily filter = null;
            
            var fam = (from f in CompanyDatabase.Families where f.FamilyCode.ToString() == txtFromFamilyComponentCode.Text select f);
            if (fam.Any())
            {
                familyComponent = fam.First();
            }

            if (familyComponent != null)
            {
                // If Unique Sub Family Selected
                if (txtFromSubFamilyComponentCode.Text.Length > 0 && txtFromSubFamilyComponentCode.Text == txtToSubFamilyComponentCode.Text)
                {
                    // The FamilyID condition keeps a sub-family code from matching a same-numbered
                    // sub-family of another family.
                    var subFamilyComponent = (from sf in CompanyDatabase.SubFamilies where sf.Code.ToString() == txtFromSubFamilyComponentCode.Text && sf.FamilyID == familyComponent.ID select sf);
                    if (subFamilyComponent.Any())
                    {
                        filter = subFamilyComponent.First();
                    }
                }
            }

            // Sub Sub Family
            txtFromSubSubFamilyComponentCode.Enabled = (filter != null);
            wucHelpListFromSubSubFamilyComponentCode.Visible = (filter != null);

            txtToSubSubFamilyComponentCode.Enabled = (filter != null);
            wucHelpListToSubSubFamilyComponentCode.Visible = (filter != null);

            txtFromSubSubFamilyComponentCode.Text = "";
            txtToSubSubFamilyComponentCode.Text = "";

            if (filter != null)
            {
                // Set Sub Sub Family Filter Dataset                        
                Session["FamilyComponentReport.wucHelpListFromSubSubFamilyComponentCode.CustomQuery"] = string.Format("SubFamilyComponentID={0}", filter.ID);
                // The help title is formatted with both the family and the sub-family designation.
                Session["FamilyComponentReport.wucHelpListFromSubSubFamilyComponentCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyComponentFilterFromSubSubFamilyComponentCodeHelp", new object[] { familyComponent.Designation , filter.Designation });

                Session["FamilyComponentReport.wucHelpListToSubSubFamilyComponentCode.CustomQuery"] = string.Format("SubFamilyComponentID={0}", filter.ID);
                Session["FamilyComponentReport.wucHelpListToSubSubFamilyComponentCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyComponentFilterToSubSubFamilyComponentCodeHelp", new object[] { familyComponent.Designation , filter.Designation });

                ApplySubSubFamilyComponentFilter();
            }
        }
        #endregion
        #region ApplySubSubFamilyComponentFilter
        /// <summary>
        /// Same as ApplySubFamilyComponentFilter for the sub-sub-family help lists, using the keys
        /// set in ChangedSubFamilyComponentFilter.
        /// </summary>
        private void ApplySubSubFamilyComponentFilter()
        {
            if (Session["FamilyComponentReport.wucHelpListFromSubSubFamilyComponentCode.CustomQuery"] == null) { return; }

            wucHelpListFromSubSubFamilyComponentCode.CustomQuery = Session["FamilyComponentReport.wucHelpListFromSubSubFamilyComponentCode.CustomQuery"].ToString();
            wucHelpListFromSubSubFamilyComponentCode.TitleOrResourceID = Session["FamilyComponentReport.wucHelpListFromSubSubFamilyComponentCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubSubFamilyComponentCode.Update();

            wucHelpListToSubSubFamilyComponentCode.CustomQuery = Session["FamilyComponentReport.wucHelpListToSubSubFamilyComponentCode.CustomQuery"].ToString();
            wucHelpListToSubSubFamilyComponentCode.TitleOrResourceID = Session["FamilyComponentReport.wucHelpListToSubSubFamilyComponentCode.TitleOrResourceID"].ToString();
            wucHelpListToSubSubFamilyComponentCode.Update();
        }
        #endregion
        #region txtFromSubSubFamilyComponentCode_TextChanged
        /// <summary>
        /// Copies "from" into "to", so one typed sub-sub-family selects just that one; no deeper
        /// level follows.
        /// </summary>
        protected void txtFromSubSubFamilyComponentCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubSubFamilyComponentCode.Text = txtFromSubSubFamilyComponentCode.Text;

            txtToSubSubFamilyComponentCode.Focus();
        }
        #endregion
        #region ddlSendTo_SelectedIndexChanged
        /// <summary>
        /// Resizes the form and shows or hides the export row and document types for the chosen
        /// destination; Page_Load also calls it with nulls, so it does not use its arguments.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            Web.ReportTools.ReportMethods.SetReportsFormWindowSize(640, 320, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue),
                                                 ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }
        #endregion

        #endregion Eventos
        #region BindReport
        /// <summary>
        /// Default ranges on first load; they match the fallbacks in ProcessReport, so leaving them
        /// unchanged does not filter sub-family or sub-sub-family in runRpt.
        /// </summary>
        private void BindReport()
        {
            txtArticleComponentFromCode.Text = "";
            txtArticleComponentToCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";
            txtFromFamilyComponentCode.Text = "0";
            txtToFamilyComponentCode.Text = "999999";
            txtFromSubFamilyComponentCode.Text = "0";
            txtToSubFamilyComponentCode.Text = "999999";
            txtFromSubSubFamilyComponentCode.Text = "0";
            txtToSubSubFamilyComponentCode.Text = "999999";
        }
        #endregion

        #endregion

        /// <summary>
        /// One flat report row per composition line, built in runRpt and bound as the report data
        /// source; the report layout reads its property names.
        /// </summary>
        private class cArticle
        {
            
            public int ComponentArticleID { get; set; }
            public string ComponentArticleCode { get; set; }
            public string ComponentArticleDesignation { get; set; }
            public int ComponentFamilyCode { get; set; }
            public string ComponentFamilyDesignation { get; set; }
            /// <summary>
            /// Nullable so components with no sub-family or sub-sub-family keep a null code, which
            /// sorts before any code when grouping by family.
            /// </summary>
            public int? ComponentSubFamilyCode { get; set; }
            public string ComponentSubFamilyDesignation { get; set; }
            public int? ComponentSubSubFamilyCode { get; set; }
            public string ComponentSubSubFamilyDesignation { get; set; }
            public string MainArticleCode { get; set; }
            public string MainArticleDesignation { get; set; }
            public byte ProductionType { get; set; }
            public string ComponentUnitCode  { get; set; }
            /// <summary>
            /// Size of the composition unit in its own terms, the numerator of the price factor.
            /// </summary>
            public double ComponentUnitAbsoluteValue { get; set; }
            public double Quantity { get; set; }
            /// <summary>
            /// Price per composition unit, rounded to the local currency's article decimals.
            /// </summary>
            public decimal ArticlePrice { get; set; }
            /// <summary>
            /// "Yes" or "No" resource text taken from the composition's Print flag.
            /// </summary>
            public string ArticlePrint { get; set; }
            public string WarehouseCode { get; set; }            
        }
    }
}
