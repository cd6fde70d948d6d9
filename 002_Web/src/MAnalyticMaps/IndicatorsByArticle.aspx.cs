/*
 * Builds the "indicators by article" analytic report from a filter form, then prints it or exports
 * it to a file or a screen view. On the first load, Page_Load fills the form with wide default
 * ranges and its option lists. A Confirm click starts ProcessReport on a new thread. ProcessReport
 * copies the form values into fields, then calls runRpt, which uses those fields to compute one
 * cArticleIndicator per article and run the report layout into rpt. ProcessReport then prints or
 * exports rpt and drives the progress box through its two steps, or logs the failure and shows an
 * error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using System.Data;
using System.IO;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;
using DataDynamics.ActiveReports.Export.Pdf;
using DataDynamics.ActiveReports.Export.Xls;
using DataDynamics.ActiveReports.Export.Rtf;
using Web.WebUserControls;

namespace Web.MAnalyticMaps
{
    public partial class IndicatorsByArticle :
        WebUIBasePage
    {
        // Report
        private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        /// <summary>
        /// Loads the layout and prints or exports rpt. ProcessReport sets it to null after output,
        /// so a page instance can produce only one report; each postback builds a new page with
        /// fresh fields.
        /// </summary>
        private ReportTools.ReportMethods ReportMethod = new ReportTools.ReportMethods();
        /// <summary>
        /// Report name, used for the layout lookup, the custom-layout check, the export file name
        /// and the report window's name.
        /// </summary>
        private string report = "IndicatorsByArticle";

        // Filters
        DateTime fromDate;
        DateTime toDate;

        /// <summary>
        /// Filter texts that ProcessReport copies from the form and runRpt parses. An empty text
        /// means that bound of the range is open.
        /// </summary>
        string familyFromCode = "";
        string familyToCode = "";
        string subFamilyFromCode = "";
        string subFamilyToCode = "";
        string subSubFamilyFromCode = "";
        string subSubFamilyToCode = "";
        string subSubSubFamilyFromCode = "";
        string subSubSubFamilyToCode = "";
        string articleFromCode = "";
        string articleToCode = "";
        string warehouseFromCode = "";
        string warehouseToCode = "";
        string supplierFromCode = "";
        string supplierToCode = "";

        /// <summary>
        /// Orders rows by family first and shows the family group header when set; ProcessReport
        /// takes it from the check box.
        /// </summary>
        bool groupedByFamily = true;
        /// <summary>
        /// When false, runRpt keeps only articles whose stock control flag is nonzero.
        /// </summary>
        bool IncludeArticlesThatNotDoStockControl = true;

        /// <summary>
        /// Rows bound to the report. runRpt clears the list, refills it and then replaces it with a
        /// sorted copy.
        /// </summary>
        List<cArticleIndicator> ArticleIndicatorList = new List<cArticleIndicator>();

        /// <summary>
        /// Decides whether runRpt keeps only active articles, only inactive ones, or both.
        /// </summary>
        ReportTools.eShow showIndex;
        ReportTools.eCurrencyToUse currencyToUse;
        string currencyCode = "";

        // Storage Variables before threads
        System.Web.HttpRequest PageRequest;

        /// <summary>
        /// Drives the four family-level range boxes and their help lists. It is set up in OnInit,
        /// so Page_Load and the TextChanged handlers can use it.
        /// </summary>
        BusinessFunctions.BFFamily bfFamily;

        /// <summary>
        /// One report row per article. Stock quantities are in the article's purchase unit, and
        /// prices and margins are in the report currency.
        /// </summary>
        public class cArticleIndicator
        {
            public int ArticleID { get; set; }
            public string ArticleCode { get; set; }
            public string ArticleDesignation { get; set; }
            public string FamilyCode { get; set; }
            public string FamilyDesignation { get; set; }
            public string SubFamilyCode { get; set; }
            public string SubFamilyDesignation { get; set; }
            public string SubSubFamilyCode { get; set; }
            public string SubSubFamilyDesignation { get; set; }
            public string SubSubSubFamilyCode { get; set; }
            public string SubSubSubFamilyDesignation { get; set; }
            public string ArticlePurchaseUnitCode { get; set; }
            public double ArticleMinimumStock { get; set; }
            public double ArticleMaximumStock { get; set; }
            public double ArticleAverageStock { get; set; }
            public double ArticleMinimumRecommendedStock { get; set; }
            /// <summary>
            /// Quantity sold divided by average stock, or 0 when the average stock is 0.
            /// </summary>
            public double ArticleStockRotation { get; set; }
            /// <summary>
            /// Average cost price as a percentage of average sale price, or 0 when the sale price
            /// is 0.
            /// </summary>
            public double ArticleCostRatio { get; set; }
            public decimal ArticleContributionMargin { get; set; }
            /// <summary>
            /// Unit contribution margin times the quantity sold in purchase units.
            /// </summary>
            public decimal ArticleTotalContributionMargin { get; set; }
            public decimal ArticleAverageCostPrice { get; set; }
            public decimal ArticleAverageSalePrice { get; set; }
        }

        /// <summary>
        /// Option identifier that the base page uses for this form.
        /// </summary>
        public override string PageOptionID
        {
            get
            {
                return "analyticMapsIndicatorsByArticle";
            }
        }

        #region Form Events

        /// <summary>
        /// Runs on every request, before Page_Load, so the family filter and the Confirm handler
        /// exist by the time postback events fire.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            bfFamily = new BusinessFunctions.BFFamily(CompanyDatabase).SetupFilter("IndicatorsByArticle", this, GetFamilyFilterfields(), true);
            // Wired on every request; without it the Confirm postback would raise no command.
            wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        /// <summary>
        /// Form setup happens only on the first load. Help-list registration, family filter
        /// application and the currency box state are redone on each request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindForm();

                wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Without the transaction-currency license, the currency rows are hidden and the
                // list keeps its first item, local currency, so the report uses local currency.
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;
                }

                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                // The printer choice is offered only when the application does not run in SaaS
                // mode.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                txtFromDate.Focus();
                ViewState["IndicatorsByArticleWindowID"] = 0;
                bfFamily.RemoveFilterSessions();

                // The default period runs from the first of January of the working date's year to
                // the working date itself.
                DateTime ServerDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                txtFromDate.Text = new DateTime(ServerDateTime.Year, 1, 1).ToShortDateString();
                txtToDate.Text = ServerDateTime.ToShortDateString();

                // The custom-layout row appears only when a company-specific version of this
                // report's layout exists.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsAnalyticMaps, CurrentSession.Company.Number, report))
                {
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                }

                ListItem ItemOrderByCode = new ListItem(Resource.GetString("ReportOrderByCode"), ((byte)ReportTools.eOrderBy.Code).ToString());
                ListItem ItemOrderByDesignation = new ListItem(Resource.GetString("ReportOrderByDesignation"), ((byte)ReportTools.eOrderBy.Designation).ToString());
                Global.AddSafeItemToDropdown(ref ddlOrder, ItemOrderByCode, false);
                Global.AddSafeItemToDropdown(ref ddlOrder, ItemOrderByDesignation, false);

                ListItem ItemActive = new ListItem(Resource.GetString("ReportShowActive"), ((byte)ReportTools.eShow.Active).ToString());
                ListItem ItemInactive = new ListItem(Resource.GetString("ReportShowInactive"), ((byte)ReportTools.eShow.Inactive).ToString());
                ListItem ItemBoth = new ListItem(Resource.GetString("ReportShowBoth"), ((byte)ReportTools.eShow.Both).ToString());
                Global.AddSafeItemToDropdown(ref ddlShow, ItemActive, false);
                Global.AddSafeItemToDropdown(ref ddlShow, ItemInactive, false);
                Global.AddSafeItemToDropdown(ref ddlShow, ItemBoth, false);

                ListItem ItemLocalCurrency = new ListItem(Resource.GetString("IndicatorsByArticleCurrencyLocal"), ((byte)ReportTools.eCurrencyToUse.LocalCurrency).ToString());
                ListItem ItemOtherCurrency = new ListItem(Resource.GetString("IndicatorsByArticleCurrencyOther"), ((byte)ReportTools.eCurrencyToUse.OtherCurrency).ToString());
                Global.AddSafeItemToDropdown(ref ddlCurrencyToUse, ItemLocalCurrency, false);
                Global.AddSafeItemToDropdown(ref ddlCurrencyToUse, ItemOtherCurrency, false);

                ListItem ItemPDF = new ListItem(Resource.GetString("IndicatorsByArticleDocumentFormatPdf"), ((byte)ReportTools.eDocumentFormat.PDF).ToString());
                ListItem ItemExcel = new ListItem(Resource.GetString("IndicatorsByArticleDocumentFormatXls"), ((byte)ReportTools.eDocumentFormat.Excel).ToString());
                ListItem ItemRTF = new ListItem(Resource.GetString("IndicatorsByArticleDocumentFormatRtf"), ((byte)ReportTools.eDocumentFormat.RTF).ToString());
                ListItem ItemCSV = new ListItem(Resource.GetString("ReportDocumentFormatCSV"), ((byte)ReportTools.eDocumentFormat.CSV).ToString());

                Global.AddSafeItemToDropdown(ref ddlDocType, ItemPDF, false);
                Global.AddSafeItemToDropdown(ref ddlDocType, ItemExcel, false);
                Global.AddSafeItemToDropdown(ref ddlDocType, ItemRTF, false);
                Global.AddSafeItemToDropdown(ref ddlDocType, ItemCSV, false);

                ListItem ItemApplication = new ListItem(Resource.GetString("IndicatorsByArticleReportApplication"), "0");
                ListItem ItemCustom = new ListItem(Resource.GetString("IndicatorsByArticleReportCustom"), "1");

                Global.AddSafeItemToDropdown(ref ddlCustomReport, ItemApplication, false);
                Global.AddSafeItemToDropdown(ref ddlCustomReport, ItemCustom, false);

                HtmlImage ajaxImage = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxImage != null)
                {
                    ajaxImage.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // With no configured level the default is 2. That shows the sub-family and
                // sub-sub-family rows and hides the sub-sub-sub-family row.
                byte maximumSubFamilyLevel = generalConfiguration.MaximumSubFamilyLevel.GetValueOrDefault(2);
                TRSubFamily.Visible = (maximumSubFamilyLevel >= (byte)1);
                TRSubSubFamily.Visible = (maximumSubFamilyLevel >= (byte)2);
                TRSubSubSubFamily.Visible = (maximumSubFamilyLevel >= (byte)3);
                // The local currency code is kept in ViewState, so later postbacks can put it back
                // into the currency box without a database call.
                ViewState["CurrencyCode"] = new BusinessFunctions.BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;

                // Called directly so the window size and export row match the initial send-to
                // choice.
                ddlSendTo_SelectedIndexChanged(null, null);
            }

            RegisterTextboxHelp(txtArticleFromCode, wucArticleHelpListFromCode);
            RegisterTextboxHelp(txtArticleToCode, wucArticleHelpListToCode);
            RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);
            RegisterTextboxHelp(txtSupplierFromCode, wucSupplierHelpListFromCode);
            RegisterTextboxHelp(txtSupplierToCode, wucSupplierHelpListToCode);
            RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);
            bfFamily.SetupHelpOptions().RegisterTextboxHelp().ApplyFilters();          

            // For another currency, the code box and its help list are enabled. For local
            // currency, the box is reset to the stored local code and locked.
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == (byte)ReportTools.eCurrencyToUse.OtherCurrency)
            {
                txtCurrencyCode.Enabled = true;
                wucCurrencyHelpListCode.Visible = true;
            }
            else
            {
                txtCurrencyCode.Text = ViewState["CurrencyCode"].ToString();
                txtCurrencyCode.Enabled = false;
                wucCurrencyHelpListCode.Visible = false;
            }

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Only the Confirm command is handled.
        /// </summary>
        protected void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm":
                    {
                        // Shows the progress box in the browser before the work starts.
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);
                        // The request is stored here so the worker thread can pass it to the error
                        // formatter when it logs a failure.
                        PageRequest = Page.Request;
                        Global.CallMethodInANewThread(ProcessReport);
                        break;
                    }
            }
        }

        /// <summary>
        /// Runs on the worker thread. Any exception from runRpt, including a FormatException from a
        /// non-numeric range code, is caught, logged as a fatal error and shown as the running
        /// error. Output errors come back as return values and are handled the same way.
        /// </summary>
        private void ProcessReport()
        {
            string openReportScript = "";

            // Step 0 of 2; the printing step (1) and closing (2) follow.
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // The second argument of each conversion is a value inside the SQL datetime range. The
            // end value is a day short of the maximum, so adding one day to it in runRpt still
            // gives a date SQL Server can hold.
            fromDate = WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, System.Data.SqlTypes.SqlDateTime.MinValue.Value).Value;
            toDate = WebUIBaseDefinitions.ConvertToDateTime(txtToDate.Text, System.Data.SqlTypes.SqlDateTime.MaxValue.Value.AddDays(-1)).Value;

            familyFromCode = txtFromFamilyCode.Text;
            familyToCode = txtToFamilyCode.Text;
            subFamilyFromCode = txtFromSubFamilyCode.Text;
            subFamilyToCode = txtToSubFamilyCode.Text;
            subSubFamilyFromCode = txtFromSubSubFamilyCode.Text;
            subSubFamilyToCode = txtToSubSubFamilyCode.Text;
            subSubSubFamilyFromCode = txtFromSubSubSubFamilyCode.Text;
            subSubSubFamilyToCode = txtToSubSubSubFamilyCode.Text;
            articleFromCode = txtArticleFromCode.Text;
            articleToCode = txtArticleToCode.Text;
            warehouseFromCode = txtWarehouseFromCode.Text;
            warehouseToCode = txtWarehouseToCode.Text;
            supplierFromCode = txtSupplierFromCode.Text;
            supplierToCode = txtSupplierToCode.Text;
            currencyToUse = (ReportTools.eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
            currencyCode = txtCurrencyCode.Text;
            groupedByFamily = cbGroupedByFamily.Checked;
            IncludeArticlesThatNotDoStockControl = cbIncludeArticlesThatNotDoStockControl.Checked;
            showIndex = (ReportTools.eShow)Convert.ToByte(ddlShow.SelectedValue);

            // A fresh window number on each run gives the exported file and its view window a
            // distinct name.
            ViewState["IndicatorsByArticleWindowID"] = (int)ViewState["IndicatorsByArticleWindowID"] + 1;

            // The read-only database is chosen from the period's end date; runRpt notes in the
            // report header when it is used.
            DorneTia.DorneTiaDataContext database = GetReadOnlyDatabase(toDate);
            Exception reportException = null;
            try
            {
                runRpt(database);
            }
            catch (Exception ex)
            {
                reportException = ex;
            }

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (reportException == null)
            {
                Exception outputException = null;
                // Printing sends rpt to the terminal's report printer. Any other choice exports it
                // in the chosen format, and only a successful export gets a script that opens the
                // report window.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                {
                    outputException = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    outputException = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (ReportTools.eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["IndicatorsByArticleWindowID"]);
                    if (outputException == null)
                    {
                        openReportScript = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["IndicatorsByArticleWindowID"], "|IndicatorsByArticleReport", ReportMethod.FullHTTPExportFilename, false, null));
                    }
                }

                // The report is released whether output succeeded or failed, before the error
                // check.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                if (outputException != null)
                {
                    LogTools.Add(Web.LogTools.eType.FatalError, outputException.Message, Global.GetFormatedException(outputException, PageRequest), null);
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
                    return;
                }
            }
            else
            {
                LogTools.Add(Web.LogTools.eType.FatalError, reportException.Message, Global.GetFormatedException(reportException, PageRequest), null);
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }

            // After an export the box runs the open-window script and closes; after printing it
            // just closes.
            if (!String.IsNullOrEmpty(openReportScript))
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, openReportScript);
            }
            else
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }
        }

        /// <summary>
        /// Works out, for each article of the page's choices, its stock figures in the chosen
        /// warehouses (minimum and maximum set, average of the stock at the start and at the end of
        /// the period, minimum recommended for its supply period and safety margin), its rotation
        /// (quantity sold over average stock) and, from its purchase and sale document lines of the
        /// period, its average cost and sale prices, cost ratio and contribution margin, and runs
        /// the report into rpt; the caller prints or exports it. Quantities are in the article's
        /// purchase unit, values in the chosen currency.
        /// </summary>
        private void runRpt(DorneTia.DorneTiaDataContext database)
        {
            // Empty codes become open bounds. For example, an empty sub-family from and to give 0
            // and 999999, and no sub-family filter is added, so articles with no sub-family stay
            // in. Setting 1 to 999999 adds the filter, which drops articles whose sub-family is
            // null.
            int familyFrom = string.IsNullOrEmpty(familyFromCode) ? 0 : Convert.ToInt32(familyFromCode);
            int familyTo = string.IsNullOrEmpty(familyToCode) ? int.MaxValue : Convert.ToInt32(familyToCode);
            int subFamilyFrom = string.IsNullOrEmpty(subFamilyFromCode) ? 0 : Convert.ToInt32(subFamilyFromCode);
            int subFamilyTo = string.IsNullOrEmpty(subFamilyToCode) ? 999999 : Convert.ToInt32(subFamilyToCode);
            int subSubFamilyFrom = string.IsNullOrEmpty(subSubFamilyFromCode) ? 0 : Convert.ToInt32(subSubFamilyFromCode);
            int subSubFamilyTo = string.IsNullOrEmpty(subSubFamilyToCode) ? 999999 : Convert.ToInt32(subSubFamilyToCode);
            int subSubSubFamilyFrom = string.IsNullOrEmpty(subSubSubFamilyFromCode) ? 0 : Convert.ToInt32(subSubSubFamilyFromCode);
            int subSubSubFamilyTo = string.IsNullOrEmpty(subSubSubFamilyToCode) ? 999999 : Convert.ToInt32(subSubSubFamilyToCode);
            short warehouseFrom = string.IsNullOrEmpty(warehouseFromCode) ? (short)0 : Convert.ToInt16(warehouseFromCode);
            short warehouseTo = string.IsNullOrEmpty(warehouseToCode) ? short.MaxValue : Convert.ToInt16(warehouseToCode);
            int supplierFrom = string.IsNullOrEmpty(supplierFromCode) ? 0 : Convert.ToInt32(supplierFromCode);
            int supplierTo = string.IsNullOrEmpty(supplierToCode) ? 9999999 : Convert.ToInt32(supplierToCode);
            string articleFrom = articleFromCode ?? "";
            // An empty article "to" code becomes a fixed high string that the code comparison
            // below uses as the upper bound.
            string articleTo = string.IsNullOrEmpty(articleToCode) ? "ZZZZZZZZZZZZZZZZZZZZZ" : articleToCode;
            DateTime periodFrom = fromDate.Date;
            // periodTo is exclusive: the day after the end date, so documents dated anywhere on
            // the last day count. For example, an end date of 31 March gives documents before 1
            // April.
            DateTime periodTo = toDate.Date.AddDays(1);
            string showDescr = Resource.GetString("ReportShowBoth");

            BusinessFunctions.BFCurrency bfCurrency = new BusinessFunctions.BFCurrency(database);
            BusinessFunctions.BFCalculation bfCalculation = new BusinessFunctions.BFCalculation(database, generalConfiguration);
            DorneTia.Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            // An unknown other-currency code falls back to local currency instead of failing.
            DorneTia.Currency reportCurrency = currencyToUse == ReportTools.eCurrencyToUse.OtherCurrency ? bfCurrency.GetCurrencyFromCode(currencyCode) : localCurrency;
            if (reportCurrency == null)
            {
                reportCurrency = localCurrency;
            }

            var articles = database.Articles.Where(a => a.Family.FamilyCode >= familyFrom && a.Family.FamilyCode <= familyTo &&
                string.Compare(a.ArticleCode, articleFrom) >= 0 && string.Compare(a.ArticleCode, articleTo) <= 0);
            // Each sub-family level is filtered only when its range differs from the defaults,
            // because the filter also requires that level to be set.
            if (subFamilyFrom != 0 || subFamilyTo != 999999)
            {
                articles = articles.Where(a => a.SubFamily != null && a.SubFamily.Code >= subFamilyFrom && a.SubFamily.Code <= subFamilyTo);
            }
            if (subSubFamilyFrom != 0 || subSubFamilyTo != 999999)
            {
                articles = articles.Where(a => a.SubSubFamily != null && a.SubSubFamily.Code >= subSubFamilyFrom && a.SubSubFamily.Code <= subSubFamilyTo);
            }
            if (subSubSubFamilyFrom != 0 || subSubSubFamilyTo != 999999)
            {
                articles = articles.Where(a => a.SubSubSubFamily != null && a.SubSubSubFamily.Code >= subSubSubFamilyFrom && a.SubSubSubFamily.Code <= subSubSubFamilyTo);
            }
            if (supplierFrom != 0 || supplierTo != 9999999)
            {
                // Only the preferred supplier link counts. An article matches when any of its
                // preferred entities has a code in the range.
                articles = articles.Where(a => a.ArticleEntities.Any(ae => ae.IsPreferedEntity && ae.Entity.Code >= supplierFrom && ae.Entity.Code <= supplierTo));
            }
            if (!IncludeArticlesThatNotDoStockControl)
            {
                articles = articles.Where(a => a.ShouldDoStockControl != 0);
            }
            switch (showIndex)
            {
                case ReportTools.eShow.Active:
                    articles = articles.Where(a => a.IsActive);
                    showDescr = Resource.GetString("ReportShowActive");
                    break;
                case ReportTools.eShow.Inactive:
                    articles = articles.Where(a => !a.IsActive);
                    showDescr = Resource.GetString("ReportShowInactive");
                    break;
            }

            // The inner joins on both units leave out any article whose stock or purchase unit ID
            // has no unit row.
            var articleLines = (from a in articles
                                join stockUnit in database.Units on a.StockUnitID equals stockUnit.ID
                                join purchaseUnit in database.Units on a.PurchaseUnitID equals purchaseUnit.ID
                                select new
                                {
                                    a.ID,
                                    a.ArticleCode,
                                    a.Designation,
                                    a.StockSupplyPeriod,
                                    a.StockSafetyMargin,
                                    a.Family.FamilyCode,
                                    FamilyDesignation = a.Family.Designation,
                                    SubFamilyCode = a.SubFamily == null ? (int?)null : a.SubFamily.Code,
                                    SubFamilyDesignation = a.SubFamily == null ? "" : a.SubFamily.Designation,
                                    SubSubFamilyCode = a.SubSubFamily == null ? (int?)null : a.SubSubFamily.Code,
                                    SubSubFamilyDesignation = a.SubSubFamily == null ? "" : a.SubSubFamily.Designation,
                                    SubSubSubFamilyCode = a.SubSubSubFamily == null ? (int?)null : a.SubSubSubFamily.Code,
                                    SubSubSubFamilyDesignation = a.SubSubSubFamily == null ? "" : a.SubSubSubFamily.Designation,
                                    PurchaseUnitCode = purchaseUnit.UnitCode,
                                    StockUnitAbsoluteValue = stockUnit.AbsoluteValue,
                                    PurchaseUnitAbsoluteValue = purchaseUnit.AbsoluteValue
                                }).ToList();
            // The article IDs drive the stock and document-line queries below through Contains.
            List<int> articleIDs = articleLines.Select(a => a.ID).ToList();

            // The stock set for the article in the warehouses of the range, in stock units.
            var stocks = database.ArticleStocks.Where(s => articleIDs.Contains(s.ArticleID) && s.Warehouse.WarehouseCode >= warehouseFrom && s.Warehouse.WarehouseCode <= warehouseTo)
                .Select(s => new { s.ArticleID, s.Minimum, s.Maximum, s.Current }).ToList()
                .GroupBy(s => s.ArticleID).ToDictionary(g => g.Key, g => new { Minimum = g.Sum(s => s.Minimum), Maximum = g.Sum(s => s.Maximum), Current = g.Sum(s => s.Current) });

            // Every stock-moving line of the articles from the start of the period on, in the
            // warehouses of the range: its quantity in base units and its value in local currency.
            var movements = (from dd in database.DocumentDetails
                             join dh in database.DocumentHeaders on dd.DocumentHeaderID equals dh.ID
                             join dt in database.DocumentTypes on dh.DocumentTypeID equals dt.ID
                             join sourceWarehouse in database.Warehouses on dh.SourceWarehouseID equals sourceWarehouse.ID
                             where articleIDs.Contains(dd.ArticleID) && dh.DocumentDate >= periodFrom &&
                                   dh.IsDeleted == false && dh.IsCanceled == false && dd.IsCanceled == false
                             select new
                             {
                                 // Lines are read from the period start with no end date. Later
                                 // lines are needed to roll the current stock back to the period's
                                 // end.
                                 dd.ArticleID,
                                 dh.DocumentDate,
                                 dt.EntityType,
                                 dt.ReportOperationType,
                                 dt.AffectsArticleTransactionTotals,
                                 dh.TransactionType,
                                 dd.StockTransactionType,
                                 SourceWarehouseCode = sourceWarehouse.WarehouseCode,
                                 dh.TargetWarehouseID,
                                 BaseQuantity = dd.Quantity * dd.UnitAbsoluteValue,
                                 dd.TotalWithoutTaxes,
                                 dh.DocumentCurrencyID,
                                 dh.LocalCurrencyPrice
                             }).ToList();

            // The target warehouse is known only by ID, so this map turns it into a code for the
            // range check. A target missing from the map counts as out of range.
            Dictionary<int, short> warehouseCodes = database.Warehouses.ToDictionary(w => w.ID, w => w.WarehouseCode);
            Func<short, bool> inRange = code => code >= warehouseFrom && code <= warehouseTo;
            // The stock change a line makes in the warehouses of the range: a transfer takes from
            // its source and gives to its target; any other line adds or takes as its stock
            // transaction type says.
            var movementList = movements.Select(m => new
            {
                m.ArticleID,
                m.DocumentDate,
                m.EntityType,
                m.ReportOperationType,
                m.AffectsArticleTransactionTotals,
                m.TransactionType,
                m.BaseQuantity,
                InWarehouseRange = inRange(m.SourceWarehouseCode),
                LocalValue = (m.DocumentCurrencyID != localCurrency.ID && m.LocalCurrencyPrice != 0) ? m.TotalWithoutTaxes / m.LocalCurrencyPrice : m.TotalWithoutTaxes,
                StockChange = m.TransactionType == (byte)eTransactionType.Transfer ?
                    (inRange(m.SourceWarehouseCode) ? -m.BaseQuantity : 0) + (m.TargetWarehouseID.HasValue && warehouseCodes.ContainsKey(m.TargetWarehouseID.Value) && inRange(warehouseCodes[m.TargetWarehouseID.Value]) ? m.BaseQuantity : 0) :
                    (inRange(m.SourceWarehouseCode) ? (m.StockTransactionType == "+" ? m.BaseQuantity : m.StockTransactionType == "-" ? -m.BaseQuantity : 0) : 0)
            }).ToList();

            // Days of the period, up to today, for the daily sales behind the recommended stock.
            DateTime lastDay = toDate.Date < DateTime.Today ? toDate.Date : DateTime.Today;
            // Days from the period start to the earlier of its end and today, plus one, with a
            // minimum of 1. For example, 1 January to 31 March, both in the past, gives 89 + 1 =
            // 90 days. A period that starts after today gives 1.
            double periodDays = Math.Max(1, (lastDay - periodFrom).TotalDays + 1);

            ArticleIndicatorList.Clear();
            foreach (var article in articleLines)
            {
                // Lines dated on or after periodTo serve only the stock rollback; the remaining
                // ones are the period's lines.
                var articleMovements = movementList.Where(m => m.ArticleID == article.ID).ToList();
                var periodMovements = articleMovements.Where(m => m.DocumentDate < periodTo).ToList();
                // Sales and purchases count only non-transfer lines from a source warehouse in the
                // range that affect transaction totals and whose report operation is Add or
                // Subtract.
                var counted = periodMovements.Where(m => m.InWarehouseRange && m.AffectsArticleTransactionTotals && m.TransactionType != (byte)eTransactionType.Transfer &&
                    (m.ReportOperationType == eReportOperationType.Add || m.ReportOperationType == eReportOperationType.Subtract)).ToList();
                // Subtract lines count negatively, so returns reduce the sold or purchased totals.
                Func<string, double> sign = operation => operation == eReportOperationType.Subtract ? -1 : 1;

                // Lines of supplier documents are purchases, and all other entity types count as
                // sales.
                double baseSold = counted.Where(m => m.EntityType != (byte)eEntityType.Supplier).Sum(m => sign(m.ReportOperationType) * m.BaseQuantity);
                decimal soldValue = counted.Where(m => m.EntityType != (byte)eEntityType.Supplier).Sum(m => (decimal)sign(m.ReportOperationType) * m.LocalValue);
                double basePurchased = counted.Where(m => m.EntityType == (byte)eEntityType.Supplier).Sum(m => sign(m.ReportOperationType) * m.BaseQuantity);
                decimal purchasedValue = counted.Where(m => m.EntityType == (byte)eEntityType.Supplier).Sum(m => (decimal)sign(m.ReportOperationType) * m.LocalValue);

                // Stock now, back to the end of the period and then to its start, in base units.
                double baseCurrent = stocks.ContainsKey(article.ID) ? stocks[article.ID].Current * article.StockUnitAbsoluteValue : 0;
                // For example, current stock is 100 base units, later lines add 20 and the
                // period's lines take 30. The final stock is then 100 − 20 = 80 and the initial
                // stock 80 + 30 = 110. With a purchase unit of 5, the average is (110 + 80) / 2 /
                // 5 = 19.
                double baseFinal = baseCurrent - articleMovements.Where(m => m.DocumentDate >= periodTo).Sum(m => m.StockChange);
                double baseInitial = baseFinal - periodMovements.Sum(m => m.StockChange);

                // A purchase unit with absolute value 0 is treated as 1, which avoids dividing by
                // zero.
                double purchaseUnit = article.PurchaseUnitAbsoluteValue == 0 ? 1 : article.PurchaseUnitAbsoluteValue;
                double soldQuantity = baseSold / purchaseUnit;
                double purchasedQuantity = basePurchased / purchaseUnit;
                double averageStock = (baseInitial + baseFinal) / 2 / purchaseUnit;

                // Average prices of the period's lines; without lines, the article's own averages.
                DorneTia.ArticlePrice articlePrice = database.ArticlePrices.FirstOrDefault(ap => ap.ArticleID == article.ID && ap.CurrencyID == localCurrency.ID && ap.GroupPrice == "A");
                // With purchases, the cost is value over quantity; for example, 500 over 50 gives
                // 10 per purchase unit. Local values come from dividing foreign-currency totals by
                // the document's local currency price; for example, 110 at 1.1 gives 100.
                decimal averageCostPrice = purchasedQuantity != 0 ? purchasedValue / (decimal)purchasedQuantity : (articlePrice == null ? 0 : articlePrice.AverageCostPrice * (decimal)(purchaseUnit / article.StockUnitAbsoluteValue));
                decimal averageSalePrice = soldQuantity != 0 ? soldValue / (decimal)soldQuantity : (articlePrice == null ? 0 : articlePrice.AverageSalePrice * (decimal)(purchaseUnit / article.StockUnitAbsoluteValue));
                // Both prices are computed in local currency and only then converted, using
                // article rounding and the purchase or sale price type.
                averageCostPrice = bfCalculation.ConvertCurrency(localCurrency, averageCostPrice, reportCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Purchase);
                averageSalePrice = bfCalculation.ConvertCurrency(localCurrency, averageSalePrice, reportCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
                // The margin is the difference of the converted prices; with a cost of 6 and a
                // sale price of 10 it is 4, and the cost ratio below is 60.
                decimal contributionMargin = averageSalePrice - averageCostPrice;

                // An article is left out only when it has no sales, no purchases, no average stock
                // and no stock record in the range of warehouses.
                if (soldQuantity == 0 && purchasedQuantity == 0 && averageStock == 0 && !stocks.ContainsKey(article.ID))
                {
                    continue;
                }

                ArticleIndicatorList.Add(new cArticleIndicator()
                {
                    ArticleID = article.ID,
                    ArticleCode = article.ArticleCode,
                    ArticleDesignation = article.Designation,
                    FamilyCode = article.FamilyCode.ToString(),
                    FamilyDesignation = article.FamilyDesignation,
                    SubFamilyCode = article.SubFamilyCode.HasValue ? article.SubFamilyCode.Value.ToString() : "",
                    SubFamilyDesignation = article.SubFamilyDesignation,
                    SubSubFamilyCode = article.SubSubFamilyCode.HasValue ? article.SubSubFamilyCode.Value.ToString() : "",
                    SubSubFamilyDesignation = article.SubSubFamilyDesignation,
                    SubSubSubFamilyCode = article.SubSubSubFamilyCode.HasValue ? article.SubSubSubFamilyCode.Value.ToString() : "",
                    SubSubSubFamilyDesignation = article.SubSubSubFamilyDesignation,
                    ArticlePurchaseUnitCode = article.PurchaseUnitCode,
                    ArticleMinimumStock = stocks.ContainsKey(article.ID) ? stocks[article.ID].Minimum * article.StockUnitAbsoluteValue / purchaseUnit : 0,
                    ArticleMaximumStock = stocks.ContainsKey(article.ID) ? stocks[article.ID].Maximum * article.StockUnitAbsoluteValue / purchaseUnit : 0,
                    ArticleAverageStock = averageStock,
                    // What sells in the supply period, with the article's safety margin on top.
                    ArticleMinimumRecommendedStock = soldQuantity / periodDays * article.StockSupplyPeriod * (1 + article.StockSafetyMargin / 100),
                    ArticleStockRotation = averageStock != 0 ? soldQuantity / averageStock : 0,
                    ArticleCostRatio = averageSalePrice != 0 ? (double)(averageCostPrice * 100 / averageSalePrice) : 0,
                    ArticleContributionMargin = contributionMargin,
                    ArticleTotalContributionMargin = contributionMargin * (decimal)soldQuantity,
                    ArticleAverageCostPrice = averageCostPrice,
                    ArticleAverageSalePrice = averageSalePrice
                });
            }

            string orderByDescr;
            if (Convert.ToByte(ddlOrder.SelectedValue) == (byte)ReportTools.eOrderBy.Designation)
            {
                // Family codes are padded to ten digits so they sort in numeric order; for
                // example, "0000000009" comes before "0000000012". When the report is not grouped,
                // the first key is empty for every row, so only the code or designation orders the
                // rows.
                ArticleIndicatorList = ArticleIndicatorList.OrderBy(l => groupedByFamily ? l.FamilyCode.PadLeft(10, '0') : "").ThenBy(l => l.ArticleDesignation).ToList();
                orderByDescr = Resource.GetString("ReportOrderByDesignation");
            }
            else
            {
                ArticleIndicatorList = ArticleIndicatorList.OrderBy(l => groupedByFamily ? l.FamilyCode.PadLeft(10, '0') : "").ThenBy(l => l.ArticleCode).ToList();
                orderByDescr = Resource.GetString("ReportOrderByCode");
            }

            // The second argument picks the custom layout when the custom report item (value 1) is
            // selected.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsAnalyticMaps, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            // The sorted list must be in place before Restart and Run, because the report reads
            // its rows from it.
            rpt.DataSource = ArticleIndicatorList;
            rpt.Restart();

            rpt.Sections["GroupHeaderFamily"].Visible = groupedByFamily;

            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblCurrencyCode", reportCurrency.CurrencyCode);
            ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat", Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.DocumentDecimals));

            ReportMethod.ClearDynamicQuery();
            // Each line records one filter for the report header. The family, warehouse and
            // supplier codes appear as typed, while the article bounds appear after their
            // empty-value defaults.
            ReportMethod.AddDynamicQuery(Resource.GetString("IndicatorsByArticleFromDate") + " " + periodFrom.ToShortDateString() + " " + Resource.GetString("IndicatorsByArticleToDate") + " " + toDate.ToShortDateString());
            ReportMethod.AddDynamicQuery(Resource.GetString("IndicatorsByArticleFromFamily") + " " + familyFromCode + " " + Resource.GetString("IndicatorsByArticleToFamily") + " " + familyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("IndicatorsByArticleFromSubFamily") + " " + subFamilyFromCode + " " + Resource.GetString("IndicatorsByArticleToSubFamily") + " " + subFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("IndicatorsByArticleFromSubSubFamily") + " " + subSubFamilyFromCode + " " + Resource.GetString("IndicatorsByArticleToSubSubFamily") + " " + subSubFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("IndicatorsByArticleFromSubSubSubFamily") + " " + subSubSubFamilyFromCode + " " + Resource.GetString("IndicatorsByArticleToSubSubSubFamily") + " " + subSubSubFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("IndicatorsByArticleFromArticle") + " " + articleFrom + " " + Resource.GetString("IndicatorsByArticleToArticle") + " " + articleTo);
            ReportMethod.AddDynamicQuery(Resource.GetString("IndicatorsByArticleFromWarehouse") + " " + warehouseFromCode + " " + Resource.GetString("IndicatorsByArticleToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("IndicatorsByArticleFromSupplier") + " " + supplierFromCode + " " + Resource.GetString("IndicatorsByArticleToSupplier") + " " + supplierToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("IndicatorsByArticleCurrency") + ": " + reportCurrency.CurrencyCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("IndicatorsByArticleIncludeArticlesThatNotDoStockControl") + ": " + (IncludeArticlesThatNotDoStockControl ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            ReportMethod.AddDynamicQuery(Resource.GetString("IndicatorsByArticleOrderBy") + " " + orderByDescr);
            ReportMethod.AddDynamicQuery(Resource.GetString("IndicatorsByArticleShow") + ": " + showDescr);
            if (IsReadOnlyDatabase(database))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            // Runs last, after the data source, labels and filter lines are set; ProcessReport
            // then outputs the finished document.
            rpt.Run(false);
        }

        #region Help Events and Updates

        /// <summary>
        /// Hands the family-level text boxes and help lists to the family filter helper in OnInit.
        /// </summary>
        private BusinessFunctions.BFFamily.FamilyFilterFields GetFamilyFilterfields()
        {
            BusinessFunctions.BFFamily.FamilyFilterFields ff = new BusinessFunctions.BFFamily.FamilyFilterFields()
            {
                txtFromFamilyCode = txtFromFamilyCode,
                wucHelpListFromFamilyCode = wucHLFromFamilyCode,
                txtToFamilyCode = txtToFamilyCode,
                wucHelpListToFamilyCode = wucHLToFamilyCode,

                txtFromSubFamilyCode = txtFromSubFamilyCode,
                wucHelpListFromSubFamilyCode = wucHelpListFromSubFamilyCode,
                txtToSubFamilyCode = txtToSubFamilyCode,
                wucHelpListToSubFamilyCode = wucHelpListToSubFamilyCode,

                txtFromSubSubFamilyCode = txtFromSubSubFamilyCode,
                wucHelpListFromSubSubFamilyCode = wucHelpListFromSubSubFamilyCode,
                txtToSubSubFamilyCode = txtToSubSubFamilyCode,
                wucHelpListToSubSubFamilyCode = wucHelpListToSubSubFamilyCode,

                txtFromSubSubSubFamilyCode = txtFromSubSubSubFamilyCode,
                wucHelpListFromSubSubSubFamilyCode = wucHelpListFromSubSubSubFamilyCode,
                txtToSubSubSubFamilyCode = txtToSubSubSubFamilyCode,
                wucHelpListToSubSubSubFamilyCode = wucHelpListToSubSubSubFamilyCode
            };

            return ff;
        }

        #region Families FromCode textbox events
        /// <summary>
        /// Typing a "from" code copies it into the matching "to" box, so the range narrows to that
        /// one code, then moves the focus to the "to" box.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToFamilyCode.Text = txtFromFamilyCode.Text;
            bfFamily.ChangedFamilyFilter();
            txtToFamilyCode.Focus();
        }

        /// <summary>
        /// The focus moves to the next level only when that level's box is enabled.
        /// </summary>
        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            bfFamily.ChangedFamilyFilter();
            if (txtFromSubFamilyCode.Enabled)
            {
                txtFromSubFamilyCode.Focus();
            }
        }

        protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubFamilyCode.Text = txtFromSubFamilyCode.Text;
            bfFamily.ChangedSubFamilyFilter();
            txtToSubFamilyCode.Focus();
        }

        protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            bfFamily.ChangedSubFamilyFilter();
            if (txtFromSubSubFamilyCode.Enabled)
            {
                txtFromSubSubFamilyCode.Focus();
            }
        }

        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubSubFamilyCode.Text = txtFromSubSubFamilyCode.Text;
            bfFamily.ChangedSubSubFamilyFilter();
            txtToSubSubFamilyCode.Focus();
        }

        protected void txtToSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            bfFamily.ChangedSubSubFamilyFilter();
            if (txtFromSubSubSubFamilyCode.Enabled)
            {
                txtFromSubSubSubFamilyCode.Focus();
            }
        }

        /// <summary>
        /// The deepest level calls no filter change, since no level sits below it.
        /// </summary>
        protected void txtFromSubSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubSubSubFamilyCode.Text = txtFromSubSubSubFamilyCode.Text;
            txtToSubSubSubFamilyCode.Focus();
        }

        #endregion

        #endregion

        /// <summary>
        /// Also called directly from Page_Load. The form grows 20 pixels per sub-family level; with
        /// the default of 2 levels its height is 370 + 40 = 410.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            byte maximumSubFamilyLevel = generalConfiguration.MaximumSubFamilyLevel.GetValueOrDefault(2);
            ReportTools.ReportMethods.SetReportsFormWindowSize(655, 370 + 20 * maximumSubFamilyLevel, this, PathTools.eContentType.ReportsAnalyticMaps, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }

        #endregion

        #region Auxiliar

        /// <summary>
        /// Default ranges for the first load. In runRpt, the sub-family defaults match its "no
        /// filter" values, so those filters stay off until the user changes them.
        /// </summary>
        private void BindForm()
        {
            txtFromFamilyCode.Text = "0";
            txtToFamilyCode.Text = "999999";
            txtFromSubFamilyCode.Text = "0";
            txtToSubFamilyCode.Text = "999999";
            txtFromSubSubFamilyCode.Text = "0";
            txtToSubSubFamilyCode.Text = "999999";
            txtFromSubSubSubFamilyCode.Text = "0";
            txtToSubSubSubFamilyCode.Text = "999999";
            txtArticleFromCode.Text = "";
            txtArticleToCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";
            txtWarehouseFromCode.Text = "0";
            txtWarehouseToCode.Text = "9999";
            txtSupplierFromCode.Text = "0";
            txtSupplierToCode.Text = "9999999";
        }

        #endregion
    }
}
