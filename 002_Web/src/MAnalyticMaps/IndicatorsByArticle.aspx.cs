using System;
using System.Collections.Generic;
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
        private ReportTools.ReportMethods ReportMethod = new ReportTools.ReportMethods();
        private string report = "IndicatorsByArticle";

        // Filters
        DateTime fromDate;
        DateTime toDate;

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

        bool groupedByFamily = true;
        bool IncludeArticlesThatNotDoStockControl = true;

        List<cArticleIndicator> ArticleIndicatorList = new List<cArticleIndicator>();

        ReportTools.eShow showIndex;
        ReportTools.eCurrencyToUse currencyToUse;
        string currencyCode = "";

        // Storage Variables before threads
        System.Web.HttpRequest PageRequest;

        BusinessFunctions.BFFamily bfFamily;

        /// <summary>
        /// One report row per article, holding its family path (four levels) and the stock,
        /// rotation, cost and margin figures. Stock and rotation figures are double, and money
        /// figures are decimal.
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
            public double ArticleStockRotation { get; set; }
            public double ArticleCostRatio { get; set; }
            public decimal ArticleContributionMargin { get; set; }
            public decimal ArticleTotalContributionMargin { get; set; }
            public decimal ArticleAverageCostPrice { get; set; }
            public decimal ArticleAverageSalePrice { get; set; }
        }

        public override string PageOptionID
        {
            get
            {
                return "analyticMapsIndicatorsByArticle";
            }
        }

        #region Form Events

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The family filter helper is created in OnInit so it exists before Page_Load and the
            // TextChanged handlers use it. It is keyed by the report name and wired to the
            // controls returned by GetFamilyFilterfields.
            bfFamily = new BusinessFunctions.BFFamily(CompanyDatabase).SetupFilter("IndicatorsByArticle", this, GetFamilyFilterfields(), true);
            wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            // Registers the progress box script in OnInit. The Confirm handler later starts it by
            // command name.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindForm();

                wucButtonConfirm.InitButton("Confirm", "", 0, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", 0, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Without the transaction-currency license option, both currency rows are hidden.
                // The currency choice then stays at its first item, local currency.
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;
                }

                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                // The printer target is left out in the SaaS working model, so only screen and
                // file output are offered there.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                txtFromDate.Focus();
                // Starts the window counter at zero on first load. ProcessReport casts it to int,
                // so it must exist before any report runs.
                ViewState["IndicatorsByArticleWindowID"] = 0;
                // Clears family filter state left in session from earlier use of this form before
                // the defaults from BindForm apply.
                bfFamily.RemoveFilterSessions();

                DateTime ServerDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                // The default range runs from the first of January of the current working year up
                // to the working date.
                txtFromDate.Text = new DateTime(ServerDateTime.Year, 1, 1).ToShortDateString();
                txtToDate.Text = ServerDateTime.ToShortDateString();

                // The custom report row is only shown when a company-specific report file exists.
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

                // A missing configuration value counts as two sub-family levels. Level 1 shows
                // sub-family, 2 adds sub-sub-family and 3 adds sub-sub-sub-family. With the
                // default of 2, the deepest row stays hidden.
                byte maximumSubFamilyLevel = generalConfiguration.MaximumSubFamilyLevel.GetValueOrDefault(2);
                TRSubFamily.Visible = (maximumSubFamilyLevel >= (byte)1);
                TRSubSubFamily.Visible = (maximumSubFamilyLevel >= (byte)2);
                TRSubSubSubFamily.Visible = (maximumSubFamilyLevel >= (byte)3);
                // The local currency code is stored once in ViewState so later postbacks can
                // restore the text box without a database lookup.
                ViewState["CurrencyCode"] = new BusinessFunctions.BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;

                // Called once on first load so the window size and export row match the initial
                // Screen choice before any postback.
                ddlSendTo_SelectedIndexChanged(null, null);
            }

            // Help lists are registered on every request, postbacks included, because the
            // registration does not persist between requests.
            RegisterTextboxHelp(txtArticleFromCode, wucArticleHelpListFromCode);
            RegisterTextboxHelp(txtArticleToCode, wucArticleHelpListToCode);
            RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);
            RegisterTextboxHelp(txtSupplierFromCode, wucSupplierHelpListFromCode);
            RegisterTextboxHelp(txtSupplierToCode, wucSupplierHelpListToCode);
            RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);
            // Family help and filters are rebuilt on every request so the sub-level fields follow
            // the current family selection.
            bfFamily.SetupHelpOptions().RegisterTextboxHelp().ApplyFilters();          

            // The currency box is only editable for the other-currency option. Otherwise it is
            // reset to the local currency code from ViewState on every request, so edits made
            // while it was disabled are discarded.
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

        protected void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm":
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);
                        // The current request is captured before starting the worker thread.
                        // ProcessReport later needs it for exception formatting and runs outside
                        // the normal request flow.
                        PageRequest = Page.Request;
                        // The report runs on a separate thread while the progress box polls for
                        // state. Control values must therefore be read inside ProcessReport, not
                        // assumed to be fresh elsewhere.
                        Global.CallMethodInANewThread(ProcessReport);
                        break;
                    }
            }
        }

        private void ProcessReport()
        {
            string openReportScript = "";

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // An empty or unparsable start date falls back to the SQL Server minimum date, so the
            // range starts at the earliest storable value.
            fromDate = WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, System.Data.SqlTypes.SqlDateTime.MinValue.Value).Value;
            // An empty or unparsable end date falls back to one day before the SQL Server maximum
            // date. That keeps the upper bound inside the range a SQL datetime column can hold.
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

            // Increments the per-page window counter on every run. It feeds both the export file
            // name and the report window name, so each run opens a new window rather than reusing
            // the previous one.
            ViewState["IndicatorsByArticleWindowID"] = (int)ViewState["IndicatorsByArticleWindowID"] + 1;

            // The read-only database context is chosen from the end date. Read toDate before this
            // call, because it decides which data source serves the report.
            DorneTia.DorneTiaDataContext database = GetReadOnlyDatabase(toDate);
            Exception reportException = null;
            // Build errors are held rather than thrown, so the progress box still advances and
            // then reports the failure.
            try
            {
                runRpt(database);
            }
            catch (Exception ex)
            {
                reportException = ex;
            }

            // Step 1 of 2. The progress box advances even when the build failed, and the error
            // branch below then replaces the running state.
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (reportException == null)
            {
                Exception outputException = null;
                // Printer output only happens when that option is in the list. Page_Load leaves it
                // out in the SaaS working model.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                {
                    outputException = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    outputException = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (ReportTools.eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["IndicatorsByArticleWindowID"]);
                    // A report window script is only built after a successful export. Printing
                    // leaves openReportScript empty, so the progress box just closes.
                    if (outputException == null)
                    {
                        openReportScript = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["IndicatorsByArticleWindowID"], "|IndicatorsByArticleReport", ReportMethod.FullHTTPExportFilename, false, null));
                    }
                }

                // The report and helper are released before the outcome is checked, so they are
                // freed on both the success and the error paths. Neither may be used after this
                // point.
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

            // An empty script means there is nothing to open, as with printed output, so the box
            // closes without running a script.
            if (!String.IsNullOrEmpty(openReportScript))
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, openReportScript);
            }
            else
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }
        }

        #region Help Events and Updates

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
        /// Entering a from-code copies it into the to-code, so a single value selects exactly one
        /// family. Focus then moves to the to-code so it can be widened.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToFamilyCode.Text = txtFromFamilyCode.Text;
            bfFamily.ChangedFamilyFilter();
            txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Focus only moves to the next level when that level is enabled, so it never lands on a
        /// disabled box.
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
        /// The deepest level has no further filter to cascade, so only the to-code is mirrored
        /// here.
        /// </summary>
        protected void txtFromSubSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubSubSubFamilyCode.Text = txtFromSubSubSubFamilyCode.Text;
            txtToSubSubSubFamilyCode.Focus();
        }

        #endregion

        #endregion

        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Uses the same default of two levels as Page_Load, so the window height matches the
            // rows that are shown.
            byte maximumSubFamilyLevel = generalConfiguration.MaximumSubFamilyLevel.GetValueOrDefault(2);
            // The height grows 20 px per visible sub-family level. For example, 2 levels give 370
            // + 40 = 410.
            ReportTools.ReportMethods.SetReportsFormWindowSize(655, 370 + 20 * maximumSubFamilyLevel, this, PathTools.eContentType.ReportsAnalyticMaps, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }

        #endregion

        #region Auxiliar

        private void BindForm()
        {
            // The defaults span the widest code ranges so an untouched form reports on everything.
            // The to-values bound each code range: numeric codes up to 999999, and article codes
            // up to a run of Z characters.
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
