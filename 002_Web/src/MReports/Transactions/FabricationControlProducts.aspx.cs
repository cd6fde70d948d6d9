/*
 * Builds a report of composed articles and their components. Each chosen product is listed,
 * followed by its components that pass the component ranges and, on request, their own components
 * further down. Page_Load fills the form on the first request, and on every request it links code
 * boxes to help lists and reapplies the help list queries kept in Session. The family TextChanged
 * handlers enable the lower family levels and store those queries. The Confirm button runs
 * ProcessReport on a new thread: it copies the form into fields, runRpt turns them into rows in
 * listArticles and runs the ActiveReports layout over them, and the result is printed or exported
 * while a progress box reports each step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using DevExpress.Web;
using DataDynamics.ActiveReports;


using Web.WebUserControls;
using Web.ReportTools;

using DorneTia;

namespace Web.MReports.Transactions
{
    /// <summary>
    /// Form for showing the Fabrication Control Products REPORT
    /// </summary>
    public partial class FabricationControlProducts : WebUIBasePage // System.Web.UI.Page
    {
        // link to the object with the ReportAndGraphic method to be used.
        /// <summary>The link to the report object to be used</summary>
        DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        /// <summary>The report method to the report</summary>
        ReportMethods ReportMethod = new ReportMethods();
        /// <summary>Report File Name</summary>
        private string report = "FabricationControlProducts";

        /// <summary>
        /// Widths of the zero-padded parts of a row's level key: six digits for the product counter
        /// and three for each component counter below it. Key "000002003" is the third added
        /// component of the second product, so plain string order follows tree order while the
        /// counters fit these widths.
        /// </summary>
        private const int MAIN_COUNTER_FORMAT_SIZE = 6;
        private const int COMPONENT_COUNTER_FORMAT_SIZE = 3;

        /// <summary>
        /// Product filter bounds copied from the text boxes by ProcessReport. runRpt replaces empty
        /// ones with full-range defaults before it uses them in queries and in the printed filter
        /// summary.
        /// </summary>
        private string articleFromCode = "";
        private string articleToCode = "";
        private string familyFromCode = "";
        private string familyToCode = "";
        private string subFamilyFromCode = "";
        private string subFamilyToCode = "";
        private string subSubFamilyFromCode = "";
        private string subSubFamilyToCode = "";

        /// <summary>
        /// Bounds checked by IsComponentInRanges against first-level components only.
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
        /// The warehouse bounds are tested against the warehouse named on a first-level component's
        /// composition line.
        /// </summary>
        private string warehouseFromCode = "";
        private string warehouseToCode = "";
        private string terminalFromCode = "";
        private string terminalToCode = "";
        /// <summary>
        /// Set from the check box in ProcessReport. It decides both how the data source is sorted
        /// and whether the family group header prints.
        /// </summary>
        private bool groupedByFamily = true;
        /// <summary>
        /// Picks the with-taxes or without-taxes sales price in AddArticleToReport.
        /// </summary>
        private bool includeTaxes;

        /// <summary>
        /// Report rows in the order they were built. runRpt clears it before each run, then filters
        /// and sorts it into the data source.
        /// </summary>
        List<cArticle> listArticles = new List<cArticle>();

        /// <summary>
        /// One report row, either a product or one of its components. Every row carries its
        /// product's family fields, so sorting by family keeps a product's rows together.
        /// </summary>
        private class cArticle
        {
            public string ArticleCode { get; set; }
            public string ArticleDesignation { get; set; }
            /// <summary>
            /// The product's family, also set on its component rows, and used for grouping and
            /// sorting.
            /// </summary>
            public int FamilyCode { get; set; }
            public string FamilyDesignation { get; set; }
            public int? SubFamilyCode { get; set; }
            public string SubFamilyDesignation { get; set; }
            public int? SubSubFamilyCode { get; set; }
            public string SubSubFamilyDesignation { get; set; }
            /// <summary>
            /// Family codes of the row's own article, read only by the component range test.
            /// </summary>
            public int? componentFamilyCode { get; set; }
            public int? componentSubFamilyCode { get; set; }
            public int? componentSubSubFamilyCode { get; set; }
            public string UnitCode { get; set; }
            /// <summary>
            /// Quantity from the composition line, or 1 on a product row.
            /// </summary>
            public double Quantity { get; set; }
            /// <summary>
            /// Size of the row's unit in stock units of its article; 6 when the line's unit holds
            /// six stock units. The price is multiplied by it.
            /// </summary>
            public double UnitAbsoluteValue { get; set; }
            /// <summary>
            /// Warehouse code of the composition line, 0 when the line names none or the row is a
            /// product.
            /// </summary>
            public int WarehouseCode { get; set; }
            /// <summary>
            /// Localized yes or no from the composition line's Print flag, empty on a product row.
            /// </summary>
            public string ArticlePrint { get; set; }
            public bool isMainArticle { get; set; }
            public bool isMainArticleTotal { get; set; }
            /// <summary>
            /// Cleared on a product none of whose components passed the ranges; no component rows
            /// exist for it then, and hidden rows are left out of the data source.
            /// </summary>
            public bool Visible { get; set; } = true;
            public DorneTia.Article Article;
            public int ArticleID;
            public int ID;
            /// <summary>
            /// Sort key built from the zero-padded counters described at MAIN_COUNTER_FORMAT_SIZE.
            /// </summary>
            public string reportArticleLevel { get; set; }
            public eArticleType ArticleType;
            /// <summary>
            /// Set for product and first-level rows from the price record; stays 0 on deeper rows
            /// and when no record is found.
            /// </summary>
            public decimal ArticlePrice { get; set; }
            /// <summary>
            /// True on rows two or more levels below the product.
            /// </summary>
            public bool isSubComponent { get; set; }
        }

        // Retorna o Código que identifica a página do cliente
        //BEGIN-Returns the user option of page  – This method must be override in every web page.
        public override string PageOptionID { get { return ("reportTransactionsProductionControlProducts"); } }
        //END-Returns the user option of page.

        #region PageEventsMethods

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Wiring the Confirm click here lets the click raised by a postback reach
            // wucButton_OnCommand.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            // Registers the client function that the progress script started by Confirm relies on.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this,
                Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        /// <summary>
        /// The Page_Load event will do the initialization of the page properties
        /// Similar to a constructor in an object
        /// </summary>
        /// <param name="sender">object: the object that raises the event</param>
        /// <param name="e">EventArgs: the event parameters</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // First request only: defaults, buttons and dropdown items are set once, so postbacks
            // keep what the user entered.
            if (!IsPostBack)
            {
                BindReport();

                wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Send-to values 0 screen, 1 printer and 2 file are cast to eReportSendTo in
                // ProcessReport and ddlSendTo_SelectedIndexChanged.
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"),
                    ((byte)0).ToString()));

                // The printer choice is left out when the application works in SaaS mode.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"),
                        ((byte)1).ToString()));
                }

                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"),
                    ((byte)2).ToString()));
                ddlSendTo.SelectedValue = ((byte)0).ToString();

                // set to invalid
                ViewState["fabricationControlProductsWindowID"] = 0;

                // Drops sub-sub-family help list settings an earlier use of the page left in the
                // session, so the sub-sub-family Apply methods do nothing until a new sub-family
                // is chosen.
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

                Session.Remove("FamilyComponentReport.wucHelpListFromSubSubFamilyComponentCode.CustomQuery");
                Session.Remove("FamilyComponentReport.wucHelpListFromSubSubFamilyComponentCode.TitleOrResourceID");
                Session.Remove("FamilyComponentReport.wucHelpListToSubSubFamilyComponentCode.CustomQuery");
                Session.Remove("FamilyComponentReport.wucHelpListToSubSubFamilyComponentCode.TitleOrResourceID");
                Session.Remove("FamilyComponentReport.wucHelpListFromSubSubFamilyComponentCode.CustomQuery");
                Session.Remove("FamilyComponentReport.wucHelpListFromSubSubFamilyComponentCode.TitleOrResourceID");
                Session.Remove("FamilyComponentReport.wucHelpListToSubSubFamilyComponentCode.CustomQuery");
                Session.Remove("FamilyComponentReport.wucHelpListToSubSubFamilyComponentCode.TitleOrResourceID");

                // Custom version exists? => selects Custom version
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report))
                {
                    // The version row shows only when the company has a custom layout, which is
                    // then preselected. runRpt loads the custom layout when the selected value is
                    // 1.
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1; // custom version
                }
                else
                {
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0; // standard version
                }
                // Order value 1 sorts products by designation; any other value sorts by code.
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByCode"),
                    ((byte)0).ToString()));
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByDesignation"), ((byte)1).ToString()));

                // All is listed first with value 2. runRpt filters by ProductionType unless the
                // chosen value equals eArticleProductionType.All.
                ddlFabricationStockControl.Items.Add(new ListItem(Resource.GetString("ReportArticleProductionTypeAll"), ((byte)2).ToString()));
                ddlFabricationStockControl.Items.Add(new ListItem(Resource.GetString("ReportArticleProductionTypeOnline"), ((byte)0).ToString()));
                ddlFabricationStockControl.Items.Add(new ListItem(Resource.GetString("ReportArticleProductionTypeFabrication"), ((byte)1).ToString()));

                HtmlImage img = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");

                if (img != null)
                    img.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);

                // Called by hand once, so the window size and export row match the preselected
                // screen output.
                ddlSendTo_SelectedIndexChanged(null, null);

                //again set cursor
                txtArticleFromCode.Focus();
            }

            // Runs on every request, linking each code box to its help list.
            RegisterTextboxHelp(txtArticleFromCode, wucArticleHelpListFromCode);
            RegisterTextboxHelp(txtArticleToCode, wucArticleHelpListToCode);

            // filtro familias produtos
            RegisterTextboxHelp(txtFromFamilyCode, wucHLFromFamilyCode);
            RegisterTextboxHelp(txtToFamilyCode, wucHLToFamilyCode);

            RegisterTextboxHelp(txtFromSubFamilyCode, wucHelpListFromSubFamilyCode);
            RegisterTextboxHelp(txtToSubFamilyCode, wucHelpListToSubFamilyCode);

            RegisterTextboxHelp(txtFromSubSubFamilyCode, wucHelpListFromSubSubFamilyCode);
            RegisterTextboxHelp(txtToSubSubFamilyCode, wucHelpListToSubSubFamilyCode);
            // fim

            // filtro familias articulos
            RegisterTextboxHelp(txtArticleComponentFromCode, wucArticleComponentHelpListFromCode);
            RegisterTextboxHelp(txtArticleComponentToCode, wucArticleComponentHelpListToCode);

            RegisterTextboxHelp(txtFromFamilyComponentCode, wucHLFromFamilyComponentCode);
            RegisterTextboxHelp(txtToFamilyComponentCode, wucHLToFamilyComponentCode);

            RegisterTextboxHelp(txtFromSubFamilyComponentCode, wucHelpListFromSubFamilyComponentCode);
            RegisterTextboxHelp(txtToSubFamilyComponentCode, wucHelpListToSubFamilyComponentCode);

            RegisterTextboxHelp(txtFromSubSubFamilyComponentCode, wucHelpListFromSubSubFamilyComponentCode);
            RegisterTextboxHelp(txtToSubSubFamilyComponentCode, wucHelpListToSubSubFamilyComponentCode);
            // fim

            RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);

            // Copies the help list queries kept in Session by the Changed filter methods back onto
            // the help lists on every request; each does nothing while its key is absent.
            ApplySubFamilyFilter();
            ApplySubSubFamilyFilter();
            ApplySubFamilyComponentFilter();
            ApplySubSubFamilyComponentFilter();

            // Price type and taxes apply only to sales prices (value "0"), which matches how
            // AddArticleToReport picks the price.
            ddlPriceType.Enabled = ddlPricesToShow.SelectedValue == "0" ? true : false;
            cbIncludeTaxes.Enabled = ddlPricesToShow.SelectedValue == "0" ? true : false;

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Copies a row from NewReportArticle into a new row for the given level and indents code
        /// and designation by three spaces per level (level 2 gets six). It fills in the price,
        /// appends the row to listArticles and returns it so runRpt can hide a product row. Only
        /// printed fields are copied; the price lookup reads the ID from the source row.
        /// </summary>
        private cArticle AddArticleToReport(DorneTiaDataContext reportCompanyDatabase, cArticle articleDetailComponent, string articleLevel, int Level)
        {
            string prefix = "";

            if (Level > 0) prefix = new string(' ', Level * 3);

            cArticle rArticle = new cArticle()
            {
                ArticleCode = prefix + articleDetailComponent.ArticleCode,
                ArticleDesignation = prefix + articleDetailComponent.ArticleDesignation,
                FamilyCode = articleDetailComponent.FamilyCode,
                FamilyDesignation = articleDetailComponent.FamilyDesignation,
                SubFamilyCode = articleDetailComponent.SubFamilyCode,
                SubFamilyDesignation = articleDetailComponent.SubFamilyDesignation,
                SubSubFamilyCode = articleDetailComponent.SubSubFamilyCode,
                SubSubFamilyDesignation = articleDetailComponent.SubSubFamilyDesignation,
                UnitCode = articleDetailComponent.UnitCode,
                UnitAbsoluteValue = articleDetailComponent.UnitAbsoluteValue,
                WarehouseCode = articleDetailComponent.WarehouseCode,
                isMainArticle = Level == 0 && !articleDetailComponent.isMainArticleTotal,
                isMainArticleTotal = articleDetailComponent.isMainArticleTotal,
                reportArticleLevel = articleLevel,
                ArticlePrint = articleDetailComponent.ArticlePrint,
                isSubComponent = Level > 1,
                Quantity = articleDetailComponent.Quantity,
                ArticlePrice = 0m
            };

            // Only the product row (level 0) and its direct components (level 1) are priced.
            if (Level <= 1 && !rArticle.isMainArticleTotal)
            {
                // The price record is the first one for the article in the local currency with
                // group price "A". When there is none, the price stays 0.
                var selectedArticlePrice = reportCompanyDatabase.ArticlePrices.Where(ap => ap.ArticleID == articleDetailComponent.ArticleID && ap.CurrencyID == generalConfiguration.LocalCurrencyID && ap.GroupPrice == "A").FirstOrDefault();
                if (selectedArticlePrice != null)
                {
                    // Value 0 takes one of five sales prices by price type 0 to 4, with or without
                    // taxes. Values 1 to 4 take the average sale, average cost, net cost or gross
                    // cost price. Any other value leaves 0.
                    if (ddlPricesToShow.SelectedValue == "0")
                    {
                        if (ddlPriceType.SelectedValue == "0")
                            rArticle.ArticlePrice = includeTaxes ? selectedArticlePrice.SalesPrice1WithTaxesFees : selectedArticlePrice.SalesPrice1WithoutTaxesFees;
                        else if (ddlPriceType.SelectedValue == "1")
                            rArticle.ArticlePrice = includeTaxes ? selectedArticlePrice.SalesPrice2WithTaxesFees : selectedArticlePrice.SalesPrice2WithoutTaxesFees;
                        else if (ddlPriceType.SelectedValue == "2")
                            rArticle.ArticlePrice = includeTaxes ? selectedArticlePrice.SalesPrice3WithTaxesFees : selectedArticlePrice.SalesPrice3WithoutTaxesFees;
                        else if (ddlPriceType.SelectedValue == "3")
                            rArticle.ArticlePrice = includeTaxes ? selectedArticlePrice.SalesPrice4WithTaxesFees : selectedArticlePrice.SalesPrice4WithoutTaxesFees;
                        else if (ddlPriceType.SelectedValue == "4")
                            rArticle.ArticlePrice = includeTaxes ? selectedArticlePrice.SalesPrice5WithTaxesFees : selectedArticlePrice.SalesPrice5WithoutTaxesFees;
                    }
                    else if (ddlPricesToShow.SelectedValue == "1")
                        rArticle.ArticlePrice = selectedArticlePrice.AverageSalePrice;
                    else if (ddlPricesToShow.SelectedValue == "2")
                        rArticle.ArticlePrice = selectedArticlePrice.AverageCostPrice;
                    else if (ddlPricesToShow.SelectedValue == "3")
                        rArticle.ArticlePrice = selectedArticlePrice.NetCostPrice;
                    else if (ddlPricesToShow.SelectedValue == "4")
                        rArticle.ArticlePrice = selectedArticlePrice.GrossCostPrice;

                    // Turns a per-stock-unit price into one for the row's unit: 2.50 with a unit
                    // of 12 stock units gives 30.00. A product row has ratio 1 and keeps its
                    // price.
                    rArticle.ArticlePrice *= (decimal)rArticle.UnitAbsoluteValue;
                }
            }

            // store details to report list
            listArticles.Add(rArticle);

            return rArticle;
        }

        /// <summary>
        /// Button clicked to call the Confirm from the parent screen
        /// </summary>
        /// <param name="command">String: Command called</param>
        /// <param name="argument">String: Command parameter</param>
        private void wucButton_OnCommand(string command, string argument)
        {
            // Only the Confirm command starts a run.
            if (command == "Confirm")
            {
                // Shows the progress box in the browser while the report is built on another
                // thread.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                // Kept for the error logging in ProcessReport, which runs off the request thread.
                PageRequest = this.Page.Request;
                Global.CallMethodInANewThread(new System.Threading.ThreadStart(ProcessReport));
            }
        }


        private HttpRequest PageRequest;

        /// <summary>
        /// Two progress steps, preparing and printing. An exception in either step is logged and
        /// shown as an error state, and the method returns early.
        /// </summary>
        private void ProcessReport()
        {
            string scriptToRun = "";

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // Copied into fields because runRpt and its helpers read the fields, not the controls.
            articleFromCode = txtArticleFromCode.Text;
            articleToCode = txtArticleToCode.Text;
            familyFromCode = txtFromFamilyCode.Text;
            familyToCode = txtToFamilyCode.Text;
            subFamilyFromCode = txtFromSubFamilyCode.Text;
            subFamilyToCode = txtToSubFamilyCode.Text;
            subSubFamilyFromCode = txtFromSubSubFamilyCode.Text;
            subSubFamilyToCode = txtToSubSubFamilyCode.Text;

            articleComponentFromCode = txtArticleComponentFromCode.Text;
            articleComponentToCode = txtArticleComponentToCode.Text;
            familyComponentFromCode = txtFromFamilyComponentCode.Text;
            familyComponentToCode = txtToFamilyComponentCode.Text;
            subFamilyComponentFromCode = txtFromSubFamilyComponentCode.Text;
            subFamilyComponentToCode = txtToSubFamilyComponentCode.Text;
            subSubFamilyComponentFromCode = txtFromSubSubFamilyComponentCode.Text;
            subSubFamilyComponentToCode = txtToSubSubFamilyComponentCode.Text;

            warehouseFromCode = txtWarehouseFromCode.Text;
            warehouseToCode = txtWarehouseToCode.Text;
            terminalFromCode = txtTerminalFromCode.Text;
            terminalToCode = txtTerminalToCode.Text;
            groupedByFamily = cbGroupedByFamily.Checked;
            includeTaxes = cbIncludeTaxes.Checked;

            // get current vindow ID for this form
            this.ViewState["fabricationControlProductsWindowID"] = (int)this.ViewState["fabricationControlProductsWindowID"] + 1;

            // The report reads from a read-only database for the day before the current working
            // date.
            DorneTiaDataContext reportCompanyDatabase = this.GetReadOnlyDatabase(Global.GetCurrentWorkingDate(this.generalConfiguration, this.CurrentSession.TerminalConfiguration, CurrentSession.Company).AddDays(-1));
            Exception prepareReportException = null;

            // An exception while building, such as a FormatException from a non-numeric family or
            // warehouse bound, is kept and reported below instead of ending the thread.
            try
            {
                runRpt(reportCompanyDatabase);
            }
            catch (Exception ex)
            {
                prepareReportException = ex;
            }

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (prepareReportException == null)
            {
                // print the report to screen, printer or disk
                Exception printReportException = null;

                // Printer output goes straight to the terminal's report printer. Screen and file
                // output are exported in the chosen document format.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                {
                    printReportException = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    printReportException = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration,
                        this.CurrentSession.Path,
                        (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue),
                        (ReportTools.eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue),
                        CurrentSession.TerminalConfiguration.DefaultZoomReports,
                        rpt, report, CurrentSession.TerminalConfiguration.Code,
                        (int)this.ViewState["fabricationControlProductsWindowID"]);

                    // On success, a script for the calling window opens the exported file in a
                    // window named after the report and run number, such as
                    // ViewReportFabricationControlProducts3.
                    if (printReportException == null)
                    {
                        //this will be executed by the parent window: the menu that called this report
                        scriptToRun = cWindow.CleanOpenWindowScript(
                            ReportMethod.GetOpenReportWindowScript(
                                this,
                                ("ViewReport" + report) + this.ViewState["fabricationControlProductsWindowID"],
                                   "|FabricationControlProductsReport",
                                ReportMethod.FullHTTPExportFilename, false
                                )
                            );
                    }
                }

                // dispose rpt AFTER its content is exported to a file (object released from memory)
                this.rpt.Dispose();
                // Released only after export, because ReportMethod was still needed above for the
                // export file name.
                this.rpt = null;
                this.ReportMethod = null;

                if (printReportException != null)
                {
                    this.LogTools.Add(LogTools.eType.FatalError, printReportException.Message, Web.Global.GetFormatedException(printReportException, PageRequest));

                    // The message says printing failed for the printer choice and running failed
                    // otherwise.
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1,
                        Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"),
                        false, false);

                    return;
                }
            }
            else
            {
                this.LogTools.Add(LogTools.eType.FatalError, prepareReportException.Message, Web.Global.GetFormatedException(prepareReportException, PageRequest));

                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }

            // Screen and file runs end by running the open-window script; a printer run just
            // closes the progress box.
            if (!string.IsNullOrEmpty(scriptToRun))
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, scriptToRun);
            else
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
        }

        #endregion PageEventsMethods

        /// <summary>
        /// Lists each composed article of the chosen ranges followed by its components in the
        /// component ranges, and, when asked, the components of those that are composed in turn,
        /// each with its quantity, unit, warehouse and price, and runs the report into rpt; the
        /// caller prints or exports it.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Empty bounds become full ranges: codes up to 21 Z's, families 0 to 999999,
            // warehouses and terminals 0 to 9999. An empty article from-code stays empty, which
            // compares below any code.
            articleToCode = articleToCode.OrIfEmpty("ZZZZZZZZZZZZZZZZZZZZZ");
            articleComponentToCode = articleComponentToCode.OrIfEmpty("ZZZZZZZZZZZZZZZZZZZZZ");
            familyFromCode = familyFromCode.OrIfEmpty("0");
            familyToCode = familyToCode.OrIfEmpty("999999");
            subFamilyFromCode = subFamilyFromCode.OrIfEmpty("0");
            subFamilyToCode = subFamilyToCode.OrIfEmpty("999999");
            subSubFamilyFromCode = subSubFamilyFromCode.OrIfEmpty("0");
            subSubFamilyToCode = subSubFamilyToCode.OrIfEmpty("999999");
            familyComponentFromCode = familyComponentFromCode.OrIfEmpty("0");
            familyComponentToCode = familyComponentToCode.OrIfEmpty("999999");
            subFamilyComponentFromCode = subFamilyComponentFromCode.OrIfEmpty("0");
            subFamilyComponentToCode = subFamilyComponentToCode.OrIfEmpty("999999");
            subSubFamilyComponentFromCode = subSubFamilyComponentFromCode.OrIfEmpty("0");
            subSubFamilyComponentToCode = subSubFamilyComponentToCode.OrIfEmpty("999999");
            warehouseFromCode = warehouseFromCode.OrIfEmpty("0");
            warehouseToCode = warehouseToCode.OrIfEmpty("9999");
            terminalFromCode = terminalFromCode.OrIfEmpty("0");
            terminalToCode = terminalToCode.OrIfEmpty("9999");

            // Convert.ToInt32 throws on non-numeric text; ProcessReport catches it and reports an
            // error.
            int familyFrom = Convert.ToInt32(familyFromCode), familyTo = Convert.ToInt32(familyToCode);
            byte productionType = Convert.ToByte(ddlFabricationStockControl.SelectedValue);

            // Products are articles with at least one composition line whose code is in range by
            // string.Compare and whose family is in range.
            IQueryable<DorneTia.Article> products = reportCompanyDatabase.Articles.Where(a => reportCompanyDatabase.ArticleCompositions.Any(ac => ac.ArticleID == a.ID) &&
                                                        string.Compare(a.ArticleCode, articleFromCode) >= 0 && string.Compare(a.ArticleCode, articleToCode) <= 0 &&
                                                        a.Family.FamilyCode >= familyFrom && a.Family.FamilyCode <= familyTo);
            // The sub-family range is applied only when it differs from the default, and articles
            // with no sub-family are then excluded.
            if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
            {
                int subFamilyFrom = Convert.ToInt32(subFamilyFromCode), subFamilyTo = Convert.ToInt32(subFamilyToCode);
                products = products.Where(a => a.SubFamily != null && a.SubFamily.Code >= subFamilyFrom && a.SubFamily.Code <= subFamilyTo);
            }
            if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
            {
                int subSubFamilyFrom = Convert.ToInt32(subSubFamilyFromCode), subSubFamilyTo = Convert.ToInt32(subSubFamilyToCode);
                products = products.Where(a => a.SubSubFamily != null && a.SubSubFamily.Code >= subSubFamilyFrom && a.SubSubFamily.Code <= subSubFamilyTo);
            }
            // Restricts to the chosen production type unless All is chosen.
            if (productionType != (byte)eArticleProductionType.All)
            {
                products = products.Where(a => a.ProductionType == productionType);
            }
            // The order here sets the counter order, hence the level keys, hence the order of
            // products in the report.
            products = ddlOrder.SelectedValue == "1" ? products.OrderBy(a => a.Designation) : products.OrderBy(a => a.ArticleCode);

            // The list is a field, so rows from an earlier run must go.
            listArticles.Clear();
            int mainCounter = 0;
            foreach (DorneTia.Article product in products.ToList())
            {
                mainCounter++;
                // The third product gets "000003".
                string mainLevel = mainCounter.ToString().PadLeft(MAIN_COUNTER_FORMAT_SIZE, '0');
                // The product row is built at level 0 with no composition line: quantity 1, unit
                // ratio 1, warehouse 0.
                cArticle mainArticle = AddArticleToReport(reportCompanyDatabase, NewReportArticle(reportCompanyDatabase, product, product, null), mainLevel, 0);

                // A product none of whose components is in the component ranges is left out.
                mainArticle.Visible = AddComponentsToReport(reportCompanyDatabase, product, product, mainLevel, 1, new List<int>() { product.ID }) > 0;
            }

            // Loads the standard layout, or the custom one when the version dropdown's value is 1.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            // Only visible rows are kept. Grouping sorts by the product's family levels, then by
            // key; since every row carries its product's families, components stay under their
            // product, and within a family the key keeps the chosen order. LINQ puts null
            // sub-family codes first.
            rpt.DataSource = groupedByFamily ?
                listArticles.Where(a => a.Visible).OrderBy(a => a.FamilyCode).ThenBy(a => a.SubFamilyCode).ThenBy(a => a.SubSubFamilyCode).ThenBy(a => a.reportArticleLevel).ToList() :
                listArticles.Where(a => a.Visible).OrderBy(a => a.reportArticleLevel).ToList();
            rpt.Restart();

            // The family group sections print only when the page asks for grouping.
            rpt.Sections["GroupHeaderFamily"].Visible = groupedByFamily;

            // Currency used for the value format passed to the layout.
            DorneTia.Currency localCurrency = GetSelectedCurrency(generalConfiguration.LocalCurrencyID);
            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblGroupedByFamily", groupedByFamily.ToString());
            // Number formats reach the layout through hidden labels.
            ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat", Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(localCurrency.ArticleDecimals));
            // The price label adds the price type only for sales prices.
            ReportMethod.SetReportLabelContent(rpt, "lblPriceType", ddlPricesToShow.SelectedItem.Text + (ddlPricesToShow.SelectedValue == "0" ? " - " + ddlPriceType.SelectedItem.Text : ""));

            // The filter summary is rebuilt on each run and shows the bounds after the defaults
            // were filled in.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticle") + " " + articleFromCode + " " + Resource.GetString("ReportToArticle") + " " + articleToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromFamily") + " " + familyFromCode + " " + Resource.GetString("ReportToFamily") + " " + familyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubFamily") + " " + subFamilyFromCode + " " + Resource.GetString("ReportToSubFamily") + " " + subFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubSubFamily") + " " + subSubFamilyFromCode + " " + Resource.GetString("ReportToSubSubFamily") + " " + subSubFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticleComponent") + " " + articleComponentFromCode + " " + Resource.GetString("ReportToArticleComponent") + " " + articleComponentToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromFamily") + " " + familyComponentFromCode + " " + Resource.GetString("ReportToFamily") + " " + familyComponentToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFabricationStockControl") + ": " + ddlFabricationStockControl.SelectedItem.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportPricesToShow") + ": " + ddlPricesToShow.SelectedItem.Text);
            if (ddlPricesToShow.SelectedValue == "0")
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportPriceType") + ": " + ddlPriceType.SelectedItem.Text);
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportIncludeTaxes") + ": " + (includeTaxes ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            }
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShowSubComponents") + ": " + (cbShowSubComponents.Checked ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportGroupedByFamily") + " : " + (groupedByFamily ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " " + ddlOrder.SelectedItem.Text);
            // Notes in the summary when the data came from a read-only database.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            // Builds the document in rpt; ProcessReport then prints or exports it.
            rpt.Run(false);
        }

        /// <summary>
        /// Adds to the report the components of article at the given level, those of the first
        /// level only when they are in the component ranges, and below them, when the page asks
        /// for sub-components, the components of each composed component. path holds the articles
        /// above, so a composition that contains itself stops. Returns how many were added at this
        /// level.
        /// </summary>
        private int AddComponentsToReport(DorneTiaDataContext reportCompanyDatabase, DorneTia.Article product, DorneTia.Article article, string parentLevel, int level, List<int> path)
        {
            // Counts only the components added at this level. The count becomes each one's
            // three-digit key part.
            int componentCounter = 0;
            // The composition lines of article, in their SortOrder.
            foreach (DorneTia.ArticleComposition composition in reportCompanyDatabase.ArticleCompositions.Where(ac => ac.ArticleID == article.ID).OrderBy(ac => ac.SortOrder).ToList())
            {
                // First throws when no article matches the line's component ID; ProcessReport
                // reports that as an error.
                DorneTia.Article component = reportCompanyDatabase.Articles.First(a => a.ID == composition.ArticleComponentID);
                cArticle componentRow = NewReportArticle(reportCompanyDatabase, product, component, composition);

                // Only first-level components are checked against the ranges. Deeper ones are
                // listed under an in-range parent without checks.
                if (level == 1 && !IsComponentInRanges(component, componentRow, composition))
                {
                    continue;
                }

                componentCounter++;
                // With parent "000002", the second component added gets "000002002".
                string componentLevel = parentLevel + componentCounter.ToString().PadLeft(COMPONENT_COUNTER_FORMAT_SIZE, '0');
                // The level sets the indentation and whether the row is priced.
                AddArticleToReport(reportCompanyDatabase, componentRow, componentLevel, level);

                // Stops cycles. If A contains B and B contains A, path is [A], B is added and
                // expanded with [A, B], and A is added at level 2 but not expanded again because
                // it is in the path.
                if (cbShowSubComponents.Checked && !path.Contains(component.ID))
                {
                    // A new list for each branch, so siblings do not see each other's entries.
                    AddComponentsToReport(reportCompanyDatabase, product, component, componentLevel, level + 1, path.Concat(new[] { component.ID }).ToList());
                }
            }
            // Nested counts are not added in. runRpt only needs to know whether any first-level
            // component was added.
            return componentCounter;
        }

        /// <summary>
        /// True when a component is in the page's component code and family ranges and its
        /// composition line's warehouse, where it names one, in the warehouse range.
        /// </summary>
        private bool IsComponentInRanges(DorneTia.Article component, cArticle componentRow, DorneTia.ArticleComposition composition)
        {
            // A component with no sub-family or sub-sub-family fails a narrowed range, since
            // comparing a null int? with a number is false; the default range skips the test. The
            // warehouse is tested only when the composition line names one.
            return string.Compare(component.ArticleCode, articleComponentFromCode) >= 0 && string.Compare(component.ArticleCode, articleComponentToCode) <= 0 &&
                   componentRow.componentFamilyCode >= Convert.ToInt32(familyComponentFromCode) && componentRow.componentFamilyCode <= Convert.ToInt32(familyComponentToCode) &&
                   ((subFamilyComponentFromCode == "0" && subFamilyComponentToCode == "999999") ||
                    (componentRow.componentSubFamilyCode >= Convert.ToInt32(subFamilyComponentFromCode) && componentRow.componentSubFamilyCode <= Convert.ToInt32(subFamilyComponentToCode))) &&
                   ((subSubFamilyComponentFromCode == "0" && subSubFamilyComponentToCode == "999999") ||
                    (componentRow.componentSubSubFamilyCode >= Convert.ToInt32(subSubFamilyComponentFromCode) && componentRow.componentSubSubFamilyCode <= Convert.ToInt32(subSubFamilyComponentToCode))) &&
                   (composition.WarehouseID == null || (componentRow.WarehouseCode >= Convert.ToInt32(warehouseFromCode) && componentRow.WarehouseCode <= Convert.ToInt32(warehouseToCode)));
        }

        /// <summary>
        /// A report row for article within product: the product's families (the report groups by
        /// them), the article's own families as component families, and, for a component, the
        /// quantity, unit, warehouse and print choice of its composition line. The unit's size is
        /// taken in stock units of the article, as its prices are.
        /// </summary>
        private cArticle NewReportArticle(DorneTiaDataContext reportCompanyDatabase, DorneTia.Article product, DorneTia.Article article, DorneTia.ArticleComposition composition)
        {
            // The article's stock unit, the base that unit sizes and prices are measured in.
            DorneTia.Unit stockUnit = reportCompanyDatabase.Units.First(u => u.ID == article.StockUnitID);
            // The composition line's unit when it names one; otherwise the stock unit, which gives
            // ratio 1.
            DorneTia.Unit unit = composition != null && composition.UnitID.HasValue ? reportCompanyDatabase.Units.First(u => u.ID == composition.UnitID.Value) : stockUnit;
            // Null when there is no composition line or it names no warehouse, which gives
            // warehouse code 0.
            DorneTia.Warehouse warehouse = composition != null && composition.WarehouseID.HasValue ? reportCompanyDatabase.Warehouses.First(w => w.ID == composition.WarehouseID.Value) : null;

            return new cArticle()
            {
                Article = article,
                ArticleID = article.ID,
                ArticleCode = article.ArticleCode,
                ArticleDesignation = article.Designation,
                ArticleType = (eArticleType)article.ArticleType,
                FamilyCode = product.Family.FamilyCode,
                FamilyDesignation = product.Family.Designation,
                SubFamilyCode = product.SubFamily == null ? (int?)null : product.SubFamily.Code,
                SubFamilyDesignation = product.SubFamily == null ? "" : product.SubFamily.Designation,
                SubSubFamilyCode = product.SubSubFamily == null ? (int?)null : product.SubSubFamily.Code,
                SubSubFamilyDesignation = product.SubSubFamily == null ? "" : product.SubSubFamily.Designation,
                componentFamilyCode = article.Family.FamilyCode,
                componentSubFamilyCode = article.SubFamily == null ? (int?)null : article.SubFamily.Code,
                componentSubSubFamilyCode = article.SubSubFamily == null ? (int?)null : article.SubSubFamily.Code,
                UnitCode = unit.UnitCode,
                UnitAbsoluteValue = unit.AbsoluteValue / stockUnit.AbsoluteValue,
                Quantity = composition == null ? 1 : composition.Quantity,
                WarehouseCode = warehouse == null ? 0 : warehouse.WarehouseCode,
                ArticlePrint = composition == null ? "" : composition.Print ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")
            };
        }

        /// <summary>
        /// Gets the currency with the given ID
        /// </summary>
        /// <param name="currencyID">int: The currency ID</param>
        /// <returns>The currency found, or null when none exists</returns>
        private DorneTia.Currency GetSelectedCurrency(int currencyID)
        {
            // Reads from CompanyDatabase, not from the read-only context that runRpt gets.
            var currency = CompanyDatabase.Currencies.Where(c => c.ID == currencyID);

            // Returns null when no currency has that ID.
            if (!currency.Any())
            {
                return null;
            }

            return currency.First();
        }

        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            // Copies From into To so a single entry makes a one-value range, which is what
            // ChangedFamilyFilter needs to enable the sub-family boxes.
            txtToFamilyCode.Text = txtFromFamilyCode.Text;
            ChangedFamilyFilter();

            txtToFamilyCode.Focus();
        }

        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            ChangedFamilyFilter();

            if (txtFromSubFamilyCode.Enabled)
                txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Validate the entered Family code
        /// </summary>
        private void ChangedFamilyFilter()
        {
            // search for family designation
            Family family = null;
            // Sub-families are enabled only when From and To are equal and non-empty and a family
            // with that code exists. The code is matched as FamilyCode's text, so "07" does not
            // find 7.
            if (txtFromFamilyCode.Text.Length > 0 && txtFromFamilyCode.Text == txtToFamilyCode.Text)
            {
                var familyRecord = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFromFamilyCode.Text);
                if (familyRecord.Any()) family = familyRecord.First();
            }

            txtFromSubFamilyCode.Enabled = family != null;
            wucHelpListFromSubFamilyCode.Visible = family != null;

            txtToSubFamilyCode.Enabled = family != null;
            wucHelpListToSubFamilyCode.Visible = family != null;

            // Lower levels are cleared on every family change, and sub-sub-families are disabled
            // until a sub-family is chosen. Empty boxes become full ranges in runRpt.
            txtFromSubFamilyCode.Text = "";
            txtToSubFamilyCode.Text = "";
            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";
            txtFromSubSubFamilyCode.Enabled = false;
            wucHelpListFromSubSubFamilyCode.Visible = false;
            txtToSubSubFamilyCode.Enabled = false;
            wucHelpListToSubSubFamilyCode.Visible = false;

            // fill family subfamily helplist
            if (family != null)
            {
                // The help list query and title go into Session, so ApplySubFamilyFilter can set
                // them now and on each later load.
                Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] =
                    String.Format("FamilyID={0}", family.ID);
                Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] =
                    Resource.GetFormatedString("ReportFamilyFilterFromSubFamilyCodeHelp",
                        family.Designation);

                Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] =
                    String.Format("FamilyID={0}", family.ID);
                Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] =
                    Resource.GetFormatedString("ReportFamilyFilterToSubFamilyCodeHelp",
                        family.Designation);

                ApplySubFamilyFilter();
            }
        }

        /// <summary>
        /// Does nothing until ChangedFamilyFilter has stored a query, then copies the four session
        /// values onto both help lists and refreshes them.
        /// </summary>
        private void ApplySubFamilyFilter()
        {
            if (Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] == null)
                return;

            wucHelpListFromSubFamilyCode.CustomQuery =
                Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();

            wucHelpListFromSubFamilyCode.TitleOrResourceID =
                Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();

            wucHelpListFromSubFamilyCode.Update();

            wucHelpListToSubFamilyCode.CustomQuery =
                Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"].ToString();

            wucHelpListToSubFamilyCode.TitleOrResourceID =
                Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();

            wucHelpListToSubFamilyCode.Update();
        }

        protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            // Makes a one-value sub-family range, as on the family level.
            txtToSubFamilyCode.Text = txtFromSubFamilyCode.Text;
            ChangedSubFamilyFilter();
            txtToSubFamilyCode.Focus();
        }

        protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            ChangedSubFamilyFilter();

            if (txtFromSubFamilyCode.Enabled)
                txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Validate the entered SubFamily code
        /// </summary>
        private void ChangedSubFamilyFilter()
        {
            // search for family designation
            Family family = null;
            SubFamily subFamily = null;

            // The family is found from the From family box only.
            var ff = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFromFamilyCode.Text);
            if (ff.Any())
                family = ff.First();

            // The sub-family must have the same code in both boxes and belong to that family.
            if (family != null && txtFromSubFamilyCode.Text.Length > 0 && txtFromSubFamilyCode.Text == txtToSubFamilyCode.Text)
            {
                var sff = CompanyDatabase.SubFamilies.Where(sf => sf.Code.ToString() == txtFromSubFamilyCode.Text && sf.FamilyID == family.ID);
                if (sff.Any()) subFamily = sff.First();
            }

            txtFromSubSubFamilyCode.Enabled = subFamily != null;
            wucHelpListFromSubSubFamilyCode.Visible = subFamily != null;

            txtToSubSubFamilyCode.Enabled = subFamily != null;
            wucHelpListToSubSubFamilyCode.Visible = subFamily != null;

            // Clears the sub-sub-family bounds, which then become a full range in runRpt.
            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";

            // fill subfamily subsubfamily helplist
            if (subFamily != null)
            {
                // The sub-sub-family help lists are limited to the chosen sub-family's ID.
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] =
                    String.Format("SubFamilyID={0}", subFamily.ID);
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] =
                    Resource.GetFormatedString("ReportFamilyFilterFromSubSubFamilyCodeHelp",
                        family.Designation, subFamily.Designation);

                Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] =
                    String.Format("SubFamilyID={0}", subFamily.ID);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] =
                    Resource.GetFormatedString("ReportFamilyFilterToSubSubFamilyCodeHelp",
                        family.Designation, subFamily.Designation);

                ApplySubSubFamilyFilter();
            }
        }

        /// <summary>
        /// Same pattern as ApplySubFamilyFilter, one level down.
        /// </summary>
        private void ApplySubSubFamilyFilter()
        {
            if (Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] == null)
                return;

            wucHelpListFromSubSubFamilyCode.CustomQuery =
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();

            wucHelpListFromSubSubFamilyCode.TitleOrResourceID =
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();

            wucHelpListFromSubSubFamilyCode.Update();

            wucHelpListToSubSubFamilyCode.CustomQuery =
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();

            wucHelpListToSubSubFamilyCode.TitleOrResourceID =
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();

            wucHelpListToSubSubFamilyCode.Update();
        }

        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            // No lower level depends on this one, so only the copy and focus are needed.
            txtToSubSubFamilyCode.Text = txtFromSubSubFamilyCode.Text;
            txtToSubSubFamilyCode.Focus();
        }

        protected void txtFromFamilyComponentCode_TextChanged(object sender, EventArgs e)
        {
            // The component family boxes follow the same rules as the product ones, with their own
            // controls and session keys.
            txtToFamilyComponentCode.Text = txtFromFamilyComponentCode.Text;
            ChangedFamilyComponentFilter();
            txtToFamilyComponentCode.Focus();
        }

        protected void txtToFamilyComponentCode_TextChanged(object sender, EventArgs e)
        {
            ChangedFamilyComponentFilter();

            if (txtFromSubFamilyComponentCode.Enabled)
                txtToFamilyComponentCode.Focus();
        }

        /// <summary>
        /// Validate the entered Family code
        /// </summary>
        private void ChangedFamilyComponentFilter()
        {
            // search for family designation
            Family family = null;
            // Enabled only for equal, non-empty From and To that match an existing family code.
            if (txtFromFamilyComponentCode.Text.Length > 0 && txtFromFamilyComponentCode.Text == txtToFamilyComponentCode.Text)
            {
                var familyRecord = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFromFamilyComponentCode.Text);
                if (familyRecord.Any()) family = familyRecord.First();
            }

            txtFromSubFamilyComponentCode.Enabled = family != null;
            wucHelpListFromSubFamilyComponentCode.Visible = family != null;

            txtToSubFamilyComponentCode.Enabled = family != null;
            wucHelpListToSubFamilyComponentCode.Visible = family != null;

            // Clears every lower component level on each change.
            txtFromSubFamilyComponentCode.Text = "";
            txtToSubFamilyComponentCode.Text = "";
            txtFromSubSubFamilyComponentCode.Text = "";
            txtToSubSubFamilyComponentCode.Text = "";
            txtFromSubSubFamilyComponentCode.Enabled = false;
            wucHelpListFromSubSubFamilyComponentCode.Visible = false;
            txtToSubSubFamilyComponentCode.Enabled = false;
            wucHelpListToSubSubFamilyComponentCode.Visible = false;

            // fill family subfamily helplist
            if (family != null)
            {
                // Query keys use FamilyComponentID and are stored under FamilyComponentReport
                // session keys.
                Session["FamilyComponentReport.wucHelpListFromSubFamilyComponentCode.CustomQuery"] =
                    String.Format("FamilyComponentID={0}", family.ID);
                Session["FamilyComponentReport.wucHelpListFromSubFamilyComponentCode.TitleOrResourceID"] =
                    Resource.GetFormatedString("ReportFamilyComponentFilterFromSubFamilyComponentCodeHelp",
                        family.Designation);

                Session["FamilyComponentReport.wucHelpListToSubFamilyComponentCode.CustomQuery"] =
                    String.Format("FamilyComponentID={0}", family.ID);
                Session["FamilyComponentReport.wucHelpListToSubFamilyComponentCode.TitleOrResourceID"] =
                    Resource.GetFormatedString("ReportFamilyComponentFilterToSubFamilyComponentCodeHelp",
                        family.Designation);

                ApplySubFamilyComponentFilter();
            }
        }

        /// <summary>
        /// Does nothing until ChangedFamilyComponentFilter has stored a query.
        /// </summary>
        private void ApplySubFamilyComponentFilter()
        {
            if (Session["FamilyComponentReport.wucHelpListFromSubFamilyComponentCode.CustomQuery"] == null)
                return;

            wucHelpListFromSubFamilyComponentCode.CustomQuery =
                Session["FamilyComponentReport.wucHelpListFromSubFamilyComponentCode.CustomQuery"].ToString();

            wucHelpListFromSubFamilyComponentCode.TitleOrResourceID =
                Session["FamilyComponentReport.wucHelpListFromSubFamilyComponentCode.TitleOrResourceID"].ToString();

            wucHelpListFromSubFamilyComponentCode.Update();

            wucHelpListToSubFamilyComponentCode.CustomQuery =
                Session["FamilyComponentReport.wucHelpListToSubFamilyComponentCode.CustomQuery"].ToString();

            wucHelpListToSubFamilyComponentCode.TitleOrResourceID =
                Session["FamilyComponentReport.wucHelpListToSubFamilyComponentCode.TitleOrResourceID"].ToString();

            wucHelpListToSubFamilyComponentCode.Update();
        }

        protected void txtFromSubFamilyComponentCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubFamilyComponentCode.Text = txtFromSubFamilyComponentCode.Text;
            ChangedSubFamilyComponentFilter();
            txtToSubFamilyComponentCode.Focus();
        }

        protected void txtToSubFamilyComponentCode_TextChanged(object sender, EventArgs e)
        {
            ChangedSubFamilyComponentFilter();

            if (txtFromSubFamilyComponentCode.Enabled)
                txtToFamilyComponentCode.Focus();
        }

        /// <summary>
        /// Validate the entered SubFamily code
        /// </summary>
        private void ChangedSubFamilyComponentFilter()
        {
            // search for family designation
            Family familyComponent = null;
            SubFamily subFamilyComponent = null;

            // The component family is found from the From component family box only.
            var ff = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFromFamilyComponentCode.Text);
            if (ff.Any())
                familyComponent = ff.First();

            // The sub-family must match in both boxes and belong to that family.
            if (familyComponent != null && txtFromSubFamilyComponentCode.Text.Length > 0 && txtFromSubFamilyComponentCode.Text == txtToSubFamilyComponentCode.Text)
            {
                var sff = CompanyDatabase.SubFamilies.Where(sf => sf.Code.ToString() == txtFromSubFamilyComponentCode.Text && sf.FamilyID == familyComponent.ID);
                if (sff.Any()) subFamilyComponent = sff.First();
            }

            txtFromSubSubFamilyComponentCode.Enabled = subFamilyComponent != null;
            wucHelpListFromSubSubFamilyComponentCode.Visible = subFamilyComponent != null;

            txtToSubSubFamilyComponentCode.Enabled = subFamilyComponent != null;
            wucHelpListToSubSubFamilyComponentCode.Visible = subFamilyComponent != null;

            txtFromSubSubFamilyComponentCode.Text = "";
            txtToSubSubFamilyComponentCode.Text = "";

            // fill subfamily subsubfamily helplist
            if (subFamilyComponent != null)
            {
                // The component sub-sub-family help lists are limited to the chosen sub-family's
                // ID.
                Session["FamilyComponentReport.wucHelpListFromSubSubFamilyComponentCode.CustomQuery"] =
                    String.Format("SubFamilyComponentID={0}", subFamilyComponent.ID);
                Session["FamilyComponentReport.wucHelpListFromSubSubFamilyComponentCode.TitleOrResourceID"] =
                    Resource.GetFormatedString("ReportFamilyComponentFilterFromSubSubFamilyComponentCodeHelp",
                        familyComponent.Designation, subFamilyComponent.Designation);

                Session["FamilyComponentReport.wucHelpListToSubSubFamilyComponentCode.CustomQuery"] =
                    String.Format("SubFamilyComponentID={0}", subFamilyComponent.ID);
                Session["FamilyComponentReport.wucHelpListToSubSubFamilyComponentCode.TitleOrResourceID"] =
                    Resource.GetFormatedString("ReportFamilyComponentFilterToSubSubFamilyComponentCodeHelp",
                        familyComponent.Designation, subFamilyComponent.Designation);

                ApplySubSubFamilyComponentFilter();
            }
        }

        /// <summary>
        /// Same pattern as ApplySubFamilyComponentFilter, one level down.
        /// </summary>
        private void ApplySubSubFamilyComponentFilter()
        {
            if (Session["FamilyComponentReport.wucHelpListFromSubSubFamilyComponentCode.CustomQuery"] == null)
                return;

            wucHelpListFromSubSubFamilyComponentCode.CustomQuery =
                Session["FamilyComponentReport.wucHelpListFromSubSubFamilyComponentCode.CustomQuery"].ToString();

            wucHelpListFromSubSubFamilyComponentCode.TitleOrResourceID =
                Session["FamilyComponentReport.wucHelpListFromSubSubFamilyComponentCode.TitleOrResourceID"].ToString();

            wucHelpListFromSubSubFamilyComponentCode.Update();

            wucHelpListToSubSubFamilyComponentCode.CustomQuery =
                Session["FamilyComponentReport.wucHelpListToSubSubFamilyComponentCode.CustomQuery"].ToString();

            wucHelpListToSubSubFamilyComponentCode.TitleOrResourceID =
                Session["FamilyComponentReport.wucHelpListToSubSubFamilyComponentCode.TitleOrResourceID"].ToString();

            wucHelpListToSubSubFamilyComponentCode.Update();
        }

        protected void txtFromSubSubFamilyComponentCode_TextChanged(object sender, EventArgs e)
        {
            // No lower level to reset.
            txtToSubSubFamilyComponentCode.Text = txtFromSubSubFamilyComponentCode.Text;
            txtToSubSubFamilyComponentCode.Focus();
        }

        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Sizes the window to 640 by 480 for this report and shows or hides the export row and
            // document type to suit the send-to choice.
            ReportMethods.SetReportsFormWindowSize(640, 480,
                this, PathTools.eContentType.ReportsTransactions,
                CurrentSession.Company.Number, report,
                (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue),
                ref exportRow, ref ddlDocType, ReportMethod, this.panelFormFields);
        }

        /// <summary>
        /// Bind the form controls
        /// </summary>
        private void BindReport()
        {
            // Defaults that match the full ranges runRpt would use for empty boxes, so an
            // untouched form covers every product and component.
            txtFromFamilyCode.Text = "0";
            txtToFamilyCode.Text = "999999";
            txtFromSubFamilyCode.Text = "0";
            txtToSubFamilyCode.Text = "999999";
            txtFromSubSubFamilyCode.Text = "0";
            txtToSubSubFamilyCode.Text = "999999";

            txtArticleFromCode.Text = "";
            txtArticleToCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";
            txtWarehouseFromCode.Text = "0";
            txtWarehouseToCode.Text = "9999";
            txtTerminalFromCode.Text = "0";
            txtTerminalToCode.Text = "9999";

            txtArticleComponentFromCode.Text = "";
            txtArticleComponentToCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";

            txtFromFamilyComponentCode.Text = "0";
            txtToFamilyComponentCode.Text = "999999";
            txtFromSubFamilyComponentCode.Text = "0";
            txtToSubFamilyComponentCode.Text = "999999";
            txtFromSubSubFamilyComponentCode.Text = "0";
            txtToSubSubFamilyComponentCode.Text = "999999";
        }
    }
}
