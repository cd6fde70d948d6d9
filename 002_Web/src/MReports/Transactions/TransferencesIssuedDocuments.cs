/*
 * Builds and delivers a report of closed transfer documents. The page collects date, warehouse,
 * entity, terminal, user, area and sales-person ranges, document types, an optional series and
 * currencies. On Confirm, wucButton_OnCommand checks both multi-select dropdowns and hands
 * ProcessReport to Global.CallMethodInANewThread. ProcessReport copies the form values into
 * fields, opens a read-only database for the last day in the range, and calls runRpt. runRpt
 * queries, filters, converts totals, sorts rows and runs the layout. The report is then printed or
 * exported, and the progress box is told to open the result. rpt and ReportMethod are disposed or
 * nulled after that run, so each page instance serves one report.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.IO;
using Web.BusinessFunctions;
using Web.ReportTools;
using Web.WebUserControls;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Web.MReports.Transactions
{
    public partial class TransferencesIssuedDocuments : WebUIBasePage
    {
        /// <summary>
        /// Gives the base page a fixed option key for this report page.
        /// </summary>
        public override string PageOptionID { get { return "reportTransactionsTransferencesIssuedDocuments"; } }

        /// <summary>
        /// The report object shared by runRpt and ProcessReport. runRpt loads the layout, data
        /// source and labels into it and runs it; ProcessReport then prints or exports it, disposes
        /// it and sets it to null.
        /// </summary>
        DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();

        /// <summary>
        /// Helper for layout loading, label text, the filter summary ("dynamic query") and printing
        /// or exporting. ddlSendTo_SelectedIndexChanged also passes it on. ProcessReport nulls it
        /// after use.
        /// </summary>
        ReportMethods ReportMethod = new ReportMethods();
        /// <summary>
        /// Base report name. It is used to look up a company's custom layout, to resolve the layout
        /// path, to name the export, and to build the report window name.
        /// </summary>
        string report = "TransferencesIssuedDocuments";
        /// <summary>
        /// Created in every Page_Load before any other use. Page_Load, wucButton_OnCommand,
        /// RefreshActiveDocumentSerials and runRpt all rely on it being set.
        /// </summary>
        private BFReports bfReports;

        /// <summary>
        /// The range fields from here on are state shared between ProcessReport, which copies them
        /// from the text boxes, and runRpt, which defaults the empty ones and filters with them.
        /// </summary>
        private string sourceWarehouseFromCode = "";
        private string sourceWarehouseToCode = "";
        private string targetWarehouseFromCode = "";
        private string targetWarehouseToCode = "";
        private string terminalFromCode = "";
        private string terminalToCode = "";
        private string entityFromCode = "";
        private string entityToCode = "";
        private string userFromCode = "";
        private string userToCode = "";
        /// <summary>
        /// toDate is an exclusive upper bound, held one day past the entered to-date.
        /// </summary>
        private DateTime fromDate;
        private DateTime toDate;
        private string areaFromCode = "";
        private string areaToCode = "";
        private string salesPersonFromCode = "";
        private string salesPersonToCode = "";
        /// <summary>
        /// Overwritten from cbGroupedByEntity in ProcessReport before every run.
        /// </summary>
        private Boolean groupedByEntity = true;
        private Boolean groupByArea = false;
        private string currencyCode = "";
        /// <summary>
        /// With Local, runRpt reports in the local currency; otherwise it looks up currencyCode.
        /// </summary>
        private eCurrencyToUse currencyToUse;
        /// <summary>
        /// Captured on the request thread before the worker starts, so errors logged in
        /// ProcessReport can be formatted with the original request.
        /// </summary>
        private HttpRequest PageRequest = null;

        /// <summary>
        /// Runs on every request, so the Confirm handler is wired again on each postback. Without
        /// that, the button's event would not reach wucButton_OnCommand.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The multi-select assets back the document type and currency dropdowns set up by the
            // startup scripts in Page_Load.
            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect, null);

            this.wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, this.Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Built before the postback check because RefreshActiveDocumentSerials and the script
            // registrations below both need it.
            bfReports = new Web.BusinessFunctions.BFReports(this.CompanyDatabase, Resource);

            // A postback with an empty event source and the argument "onDocumentTypeDdlSelection"
            // is treated as a change to the document type selection. The series row is rebuilt for
            // the new selection.
            if (IsPostBack && Request[postEventSourceID] == "" &&
                Request[postEventArgumentID] == "onDocumentTypeDdlSelection")
            {
                RefreshActiveDocumentSerials();
            }

            if (!IsPostBack)
            {
                // Broad default ranges are filled only on first load, so values the user entered
                // survive postbacks.
                this.BindReport();

                this.wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = this.Window.GetCloseScript();
                
                // The sales-person range row appears only with the sales-person license option;
                // runRpt prints its summary line under the same condition.
                this.TRSalesPerson.Visible = this.CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson);

                // Without the currencies license option, the three currency rows are hidden.
                if (!this.CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    this.TRCurrencyCode.Visible = false;
                    this.TRCurrencyToUse.Visible = false;
                    this.TRCurrency.Visible = false;
                }

                // Offers screen and file always, and a printer choice only outside SaaS; screen is
                // preselected.
                this.ddlSendTo.Items.Add(new ListItem(this.Resource.GetString("ReportSendToScreen"), eReportSendTo.Screen.GetByte().ToString()));
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                    this.ddlSendTo.Items.Add(new ListItem(this.Resource.GetString("ReportSendToPrinter"), eReportSendTo.Printer.GetByte().ToString()));
                this.ddlSendTo.Items.Add(new ListItem(this.Resource.GetString("ReportSendToFile"), eReportSendTo.File.GetByte().ToString()));
                this.ddlSendTo.SelectedValue = eReportSendTo.Screen.GetByte().ToString();

                txtFromDate.Focus();
                // Window counter, incremented in ProcessReport before each run, so every export
                // gets a distinct window name and number.
                this.ViewState["transferencesIssuedDocumentsWindowID"] = 0;
                DateTime currentWorkingDateTime = Global.GetCurrentWorkingDateTime(this.generalConfiguration, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Company);
                // Default range runs from 1 January of the working year to the working date. For a
                // working date in year Y, the from-date is 1 January of Y.
                this.txtFromDate.Text = new DateTime(currentWorkingDateTime.Year, 1, 1).ToShortDateString();
                this.txtToDate.Text = currentWorkingDateTime.ToShortDateString();

                // When the company has its own version of this layout, the custom-layout choice is
                // shown and index 1 is preselected. runRpt uses the custom layout when the
                // selected value converts to 1.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report))
                {
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                }

                // Points the async progress image at the current style's image folder, when that
                // image exists.
                HtmlImage ajaxProgressImage = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxProgressImage != null)
                    ajaxProgressImage.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);

                BFCurrency BFCurrency = new BFCurrency(this.CompanyDatabase);
                // Keeps the local currency code in ViewState, because later postbacks read it to
                // reset txtCurrencyCode.
                this.ViewState["CurrencyCode"] = BFCurrency.GetCurrencyInfo(this.generalConfiguration.LocalCurrencyID).CurrencyCode;
                // Called directly so the window size and export row match the preselected screen
                // destination on first load.
                this.ddlSendTo_SelectedIndexChanged(null, null);

                // Document types are listed for customer entity types only.
                var entityTypes = new List<eEntityType>() { eEntityType.Customer };
                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, entityTypes, false, false);
                bfReports.FillCurrencySelectOptions(ddlCurrencies);
            }

            // Help lists are registered on every request, postbacks included.
            RegisterTextboxHelp(txtSourceWarehouseFromCode, wucSourceWarehouseHelpListFromCode);
            RegisterTextboxHelp(txtSourceWarehouseToCode, wucSourceWarehouseHelpListToCode);
            RegisterTextboxHelp(txtTargetWarehouseFromCode, wucTargetWarehouseHelpListFromCode);
            RegisterTextboxHelp(txtTargetWarehouseToCode, wucTargetWarehouseHelpListToCode);
            RegisterTextboxHelp(txtEntityFromCode, wucEntityHelpListFromCode);
            RegisterTextboxHelp(txtEntityToCode, wucEntityHelpListToCode);
            RegisterTextboxHelp(this.txtUserFrom, this.wucUserHelpListFrom);
            RegisterTextboxHelp(this.txtUserTo, this.wucUserHelpListTo);
            RegisterTextboxHelp(this.txtSalesPersonFromCode, this.wucSalesPersonHelpListFromCode);
            RegisterTextboxHelp(this.txtSalesPersonToCode, this.wucSalesPersonHelpListToCode);
            RegisterTextboxHelp(this.txtAreaFromCode, this.wucAreaHelpListFromCode);
            RegisterTextboxHelp(this.txtAreaToCode, this.wucAreaHelpListToCode);
            RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);

            // The currency code is editable only for "Other". Any other choice forces the local
            // code back into the box on every request, so a code typed earlier is replaced when
            // the choice changes.
            if (Convert.ToByte(this.ddlCurrencyToUse.SelectedValue) == (byte)eCurrencyToUse.Other)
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

            // Escape closes the window with the same script as the Cancel button.
            this.OverrideFormKeyEscape(this.Window.GetCloseScript());

            // Startup scripts are registered on every request so the multi-select widgets are set
            // up again after each postback.
            var ScriptmultiselectDividerSettingsDocumentType = bfReports.GetDropdownListClientScript(ddlDocumentType);
            ScriptManager.RegisterStartupScript(this, GetType(), "documentTypesDropdownInitScript", ScriptmultiselectDividerSettingsDocumentType, true);

            var ScriptmultiselectDividerSettingsCurrencies = bfReports.GetDropdownListClientScript(ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, GetType(), "currenciesDropdownInitScript", ScriptmultiselectDividerSettingsCurrencies, true);
        }

        /// <summary>
        /// Acts only on "Confirm" when both selections pass. The checks short-circuit: the currency
        /// selection is not validated when the document type selection fails. The progress box
        /// script is registered, the request is captured, and ProcessReport is started.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm" &&
                bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes) &&
                bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies))
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);
                this.PageRequest = this.Page.Request;

                Global.CallMethodInANewThread(new ThreadStart(this.ProcessReport));
            }
        }

        /// <summary>
        /// Reports two steps to the progress box: preparing (0), printing (1) and done (2). Every
        /// outcome ends in an error, close or execute-and-close state.
        /// </summary>
        private void ProcessReport()
        {
            String reportOpenWindowScript = "";

            // Step 0 of 2: preparing.
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // For an entered to-date D, toDate becomes D plus one day at midnight. The query keeps
            // DocumentDate < toDate, so all of D is included. The to-date fallback sits one day
            // below the SQL maximum so adding a day stays in range.
            this.fromDate = WebUIBaseDefinitions.ConvertToDateTime(this.txtFromDate.Text, SqlDateTime.MinValue.Value).Value;
            this.toDate = WebUIBaseDefinitions.ConvertToDateTime(this.txtToDate.Text, SqlDateTime.MaxValue.Value.AddDays((double)(-1))).Value.AddDays((double)(1));
            this.sourceWarehouseFromCode = this.txtSourceWarehouseFromCode.Text;
            this.sourceWarehouseToCode = this.txtSourceWarehouseToCode.Text;
            this.targetWarehouseFromCode = this.txtTargetWarehouseFromCode.Text;
            this.targetWarehouseToCode = this.txtTargetWarehouseToCode.Text;
            this.entityFromCode = this.txtEntityFromCode.Text;
            this.entityToCode = this.txtEntityToCode.Text;
            this.terminalFromCode = this.txtTerminalFromCode.Text;
            this.terminalToCode = this.txtTerminalToCode.Text;
            this.userFromCode = this.txtUserFrom.Text;
            this.userToCode = this.txtUserTo.Text;
            this.areaFromCode = this.txtAreaFromCode.Text;
            this.areaToCode = this.txtAreaToCode.Text;
            this.salesPersonFromCode = this.txtSalesPersonFromCode.Text;
            this.salesPersonToCode = this.txtSalesPersonToCode.Text;
            this.groupedByEntity = this.cbGroupedByEntity.Checked;
            this.groupByArea = this.cbGroupByArea.Checked;
            this.currencyToUse = (eCurrencyToUse)(Convert.ToByte(this.ddlCurrencyToUse.SelectedValue));
            this.currencyCode = this.txtCurrencyCode.Text;

            // Increments the counter before running, so the export and its window name below use
            // the new number.
            this.ViewState["transferencesIssuedDocumentsWindowID"] = ((int)this.ViewState["transferencesIssuedDocumentsWindowID"]) + 1;
            // The read-only database is picked by the last day actually included, which is toDate
            // minus one day.
            DorneTia.DorneTiaDataContext readOnlyDatabase = this.GetReadOnlyDatabase(this.toDate.AddDays((double)(-1)));
            // A failure in runRpt is caught so it can be logged and shown in the progress box
            // instead of leaving the worker unhandled.
            Exception runRptException = null;

            try
            {
                this.runRpt(readOnlyDatabase);
            }

            catch (Exception ex)
            {
                runRptException = ex;
            }

            // Step 1 of 2: printing or exporting.
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (runRptException == null)
            {
                Exception printRptException = null;
                // The printer destination prints directly; screen and file go through exportRpt.
                if (Convert.ToByte(this.ddlSendTo.SelectedValue) == eReportSendTo.Printer.GetByte())
                {
                    printRptException = this.ReportMethod.printRpt(this.rpt, this.CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    // The export carries the window number. On success, the open-window script
                    // names the window "ViewReport" + report + number; for example, number 3 gives
                    // "ViewReportTransferencesIssuedDocuments3".
                    printRptException = this.ReportMethod.exportRpt(this.CurrentSession.Company, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Path,
                        (eReportSendTo)Convert.ToByte(this.ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(this.ddlDocType.SelectedValue), this.CurrentSession.TerminalConfiguration.DefaultZoomReports, this.rpt, this.report, this.CurrentSession.TerminalConfiguration.Code, (int)this.ViewState["transferencesIssuedDocumentsWindowID"]);

                    if (printRptException == null)
                        reportOpenWindowScript = cWindow.CleanOpenWindowScript(this.ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + this.report + ((int)this.ViewState["transferencesIssuedDocumentsWindowID"]).ToString(), "|TransferencesIssuedDocumentsReport", this.ReportMethod.FullHTTPExportFilename));
                }

                // The report is released whether printing or exporting succeeded or failed, before
                // the error check below.
                this.rpt.Dispose();
                this.rpt = null;
                this.ReportMethod = null;

                // The error text depends on the destination: a printing message for the printer, a
                // running message otherwise.
                if (printRptException != null)
                {
                    this.LogTools.Add(Web.LogTools.eType.FatalError, printRptException.Message, Global.GetFormatedException(printRptException, PageRequest), null);
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(this.ddlSendTo.SelectedValue) == eReportSendTo.Printer.GetByte() ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false);
                    return;
                }
            }
            else
            {
                this.LogTools.Add(Web.LogTools.eType.FatalError, runRptException.Message, Global.GetFormatedException(runRptException, PageRequest), null);
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false);
                return;
            }

            // After an export, the progress box runs the open-window script and closes. After
            // printing, the script is empty and the box only closes.
            if (!String.IsNullOrEmpty(reportOpenWindowScript))
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, reportOpenWindowScript);
            else
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
        }

        /// <summary>
        /// Sizes the form at 580 by 430 and, through the ref parameters, shows or hides the export
        /// row and format list for the chosen destination.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReportMethods.SetReportsFormWindowSize(580, 430, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number,
                report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, this.panelFormFields);
        }

        /// <summary>
        /// Fills the broad bounds that runRpt treats as "no filter": "0" to "9999" (entity
        /// "9999999") for numeric ranges and "" to Z's for text ranges. If one of these values
        /// changes, the matching comparison in runRpt must change with it, or that range will
        /// always filter.
        /// </summary>
        private void BindReport()
        {
            this.txtSourceWarehouseFromCode.Text = "0";
            this.txtSourceWarehouseToCode.Text = "9999";
            this.txtTargetWarehouseFromCode.Text = "0";
            this.txtTargetWarehouseToCode.Text = "9999";
            this.txtEntityFromCode.Text = "0";
            this.txtEntityToCode.Text = "9999999";
            this.txtTerminalFromCode.Text = "0";
            this.txtTerminalToCode.Text = "9999";
            this.txtUserFrom.Text = "";
            this.txtUserTo.Text = "ZZZZZZZZZZ";
            this.txtAreaFromCode.Text = "";
            this.txtAreaToCode.Text = "ZZZ";
            this.txtSalesPersonFromCode.Text = "";
            this.txtSalesPersonToCode.Text = "ZZZ";
        }

        /// <summary>
        /// Both document-type code boxes rebuild the series list when their text changes.
        /// </summary>
        protected void txtDocumentTypeFromCode_TextChanged(object sender, EventArgs e)
        {
            RefreshActiveDocumentSerials();
        }

        protected void txtDocumentTypeToCode_TextChanged(object sender, EventArgs e)
        {
            RefreshActiveDocumentSerials();
        }

        /// <summary>
        /// The series row is hidden unless exactly one document type is selected. In that case the
        /// list is rebuilt as "All" (value "0") plus the active series of that type at the current
        /// working date. If no document type has that code, only "All" remains.
        /// </summary>
        protected void RefreshActiveDocumentSerials()
        {
            TRDocumentSerial.Visible = false;

            var docTypes = bfReports.GetSelectedOptions(ddlDocumentType, false);

            if (docTypes.Item1.Count == 1)
            {
                TRDocumentSerial.Visible = true;
                ddlDocumentSerial.Items.Clear();
                ddlDocumentSerial.Items.Add(new ListItem(Resource.GetString("ReportDocumentSerialAll"), "0"));

                DorneTia.DocumentType DocumentType = null;
                // Uses the first document type whose code matches the single selected code.
                var documentTypes = CompanyDatabase.DocumentTypes.Where(dt => dt.Code == docTypes.Item1[0]);
                if (documentTypes.Any())
                    DocumentType = documentTypes.First();

                if (DocumentType != null)
                {
                    BFDocumentType BFDocumentType = new BFDocumentType(this.CompanyDatabase);
                    BFDocumentType.FillWithActiveSerials(CurrentSession.ApplicationInfo, ref ddlDocumentSerial, DocumentType.ID,
                        Global.GetCurrentWorkingDate(this.generalConfiguration, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Company));
                }
            }
        }

        /// <summary>
        /// Selecting a series needs no immediate action; runRpt reads ddlDocumentSerial when the
        /// report runs.
        /// </summary>
        protected void ddlDocumentSerial_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Lists the closed transfer documents in the chosen range, one row per document with its
        /// source and target warehouses and totals, and runs the report on them.
        /// </summary>
        private void runRpt(DorneTia.DorneTiaDataContext reportCompanyDatabase)
        {
            // Empty range boxes are given the same broad bounds that BindReport fills in.
            if (string.IsNullOrEmpty(sourceWarehouseFromCode)) sourceWarehouseFromCode = "0";
            if (string.IsNullOrEmpty(sourceWarehouseToCode)) sourceWarehouseToCode = "9999";
            if (string.IsNullOrEmpty(targetWarehouseFromCode)) targetWarehouseFromCode = "0";
            if (string.IsNullOrEmpty(targetWarehouseToCode)) targetWarehouseToCode = "9999";
            if (string.IsNullOrEmpty(entityFromCode)) entityFromCode = "0";
            if (string.IsNullOrEmpty(entityToCode)) entityToCode = "9999999";
            if (string.IsNullOrEmpty(terminalFromCode)) terminalFromCode = "0";
            if (string.IsNullOrEmpty(terminalToCode)) terminalToCode = "9999";
            // User, area and sales-person lower bounds get no default here, because their broad
            // lower bound is already the empty string.
            if (string.IsNullOrEmpty(userToCode)) userToCode = "ZZZZZZZZZZ";
            if (string.IsNullOrEmpty(areaToCode)) areaToCode = "ZZZ";
            if (string.IsNullOrEmpty(salesPersonToCode)) salesPersonToCode = "ZZZ";

            // All helpers are bound to reportCompanyDatabase, which may be the read-only database,
            // so lookups and conversions read the same data as the query.
            BFCalculation bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);
            BFCurrency bfCurrency = new BFCurrency(reportCompanyDatabase);
            BFDocument bfDocument = new BFDocument(reportCompanyDatabase, generalConfiguration);
            bfDocument.KeepContentInCache();
            DorneTia.Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            // The report currency is the local currency for Local; otherwise it is the one found
            // by the code typed in txtCurrencyCode.
            DorneTia.Currency reportCurrency = currencyToUse == eCurrencyToUse.Local ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);

            // Inner-joins the target warehouse, so a header whose TargetWarehouseID has no
            // warehouse row is dropped. Keeps closed, undeleted transfers in the half-open date
            // range. Null codes become 0 or "", so range filters see them as the lowest value. For
            // example, a document with no entity gets EntityCode 0: it is kept with the default
            // range, but dropped by a range of 1 to 100.
            var documentQuery = from vrdh in reportCompanyDatabase.ViewGlobalReportDocumentHeaders
                                join targetWarehouse in reportCompanyDatabase.Warehouses on vrdh.TargetWarehouseID equals targetWarehouse.ID
                                where vrdh.DocumentDate >= fromDate && vrdh.DocumentDate < toDate &&
                                    vrdh.TransactionType == (byte)eTransactionType.Transfer &&
                                    vrdh.IsDeleted == false &&
                                    vrdh.IsClosed == true
                                orderby vrdh.DocumentDate, vrdh.DocumentHeaderID
                                select new
                                {
                                    vrdh.DocumentHeaderID,
                                    vrdh.DocumentTypeCode,
                                    vrdh.DocumentDate,
                                    vrdh.DocumentSerialID,
                                    vrdh.UserCode,
                                    SourceWarehouseCode = vrdh.WarehouseSourceCode == null ? 0 : (int)vrdh.WarehouseSourceCode,
                                    SourceWarehouseDesignation = vrdh.WarehouseSourceDesignation,
                                    TargetWarehouseCode = (int)targetWarehouse.WarehouseCode,
                                    TargetWarehouseDesignation = targetWarehouse.Designation,
                                    TerminalCode = vrdh.TerminalCode == null ? 0 : (int)vrdh.TerminalCode,
                                    EntityCode = vrdh.EntityCode == null ? 0 : (int)vrdh.EntityCode,
                                    EntityName = vrdh.EntityName == null ? "" : vrdh.EntityName,
                                    AreaCode = vrdh.AreaCode == null ? "" : vrdh.AreaCode,
                                    AreaDesignation = vrdh.AreaDesignation == null ? "" : vrdh.AreaDesignation,
                                    SalesPersonCode = vrdh.SalesPersonCode == null ? "" : vrdh.SalesPersonCode,
                                    vrdh.CurrencyCode,
                                    vrdh.DocumentCurrencyID,
                                    vrdh.TriangulationCurrencyPrice,
                                    vrdh.TotalWithoutTaxesAfterDiscounts,
                                    vrdh.TotalTaxesApplied,
                                    vrdh.Total
                                };

            // Each numeric filter is added only when its range differs from the BindReport
            // default; the exact default adds no condition at all. Non-numeric text makes
            // Convert.ToInt32 throw, which ProcessReport catches and reports as a running error.
            if ((sourceWarehouseFromCode != "0") || (sourceWarehouseToCode != "9999"))
            {
                int warehouseFrom = Convert.ToInt32(sourceWarehouseFromCode), warehouseTo = Convert.ToInt32(sourceWarehouseToCode);
                documentQuery = documentQuery.Where(ds => ds.SourceWarehouseCode >= warehouseFrom && ds.SourceWarehouseCode <= warehouseTo);
            }
            if ((targetWarehouseFromCode != "0") || (targetWarehouseToCode != "9999"))
            {
                int warehouseFrom = Convert.ToInt32(targetWarehouseFromCode), warehouseTo = Convert.ToInt32(targetWarehouseToCode);
                documentQuery = documentQuery.Where(ds => ds.TargetWarehouseCode >= warehouseFrom && ds.TargetWarehouseCode <= warehouseTo);
            }
            if ((entityFromCode != "0") || (entityToCode != "9999999"))
            {
                int entityFrom = Convert.ToInt32(entityFromCode), entityTo = Convert.ToInt32(entityToCode);
                documentQuery = documentQuery.Where(ds => ds.EntityCode >= entityFrom && ds.EntityCode <= entityTo);
            }
            if ((terminalFromCode != "0") || (terminalToCode != "9999"))
            {
                int terminalFrom = Convert.ToInt32(terminalFromCode), terminalTo = Convert.ToInt32(terminalToCode);
                documentQuery = documentQuery.Where(ds => ds.TerminalCode >= terminalFrom && ds.TerminalCode <= terminalTo);
            }
            // Text ranges are inclusive at both ends, using string comparison. For an area range
            // "A" to "B", "A", "AB" and "B" fall inside.
            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                documentQuery = documentQuery.Where(ds => string.Compare(ds.UserCode, userFromCode) >= 0 && string.Compare(ds.UserCode, userToCode) <= 0);
            }
            if (areaFromCode != "" || areaToCode != "ZZZ")
            {
                documentQuery = documentQuery.Where(ds => string.Compare(ds.AreaCode, areaFromCode) >= 0 && string.Compare(ds.AreaCode, areaToCode) <= 0);
            }
            if (salesPersonFromCode != "" || salesPersonToCode != "ZZZ")
            {
                documentQuery = documentQuery.Where(ds => string.Compare(ds.SalesPersonCode, salesPersonFromCode) >= 0 && string.Compare(ds.SalesPersonCode, salesPersonToCode) <= 0);
            }
            // Only documents whose type code is among the selected codes are kept.
            var selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);
            documentQuery = documentQuery.Where(ds => selectedDocumentTypeCodes.Item1.Contains(ds.DocumentTypeCode));
            // A series is only offered when a single document type is chosen; "0" stands for all.
            int documentSerialID = TRDocumentSerial.Visible && ddlDocumentSerial.SelectedValue != "" ? Convert.ToInt32(ddlDocumentSerial.SelectedValue) : 0;
            if (documentSerialID != 0)
            {
                documentQuery = documentQuery.Where(ds => ds.DocumentSerialID == documentSerialID);
            }
            // When Item2 of the currency selection is true, no currency filter is added.
            var selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            if (!selectedCurrencyCodes.Item2)
            {
                documentQuery = documentQuery.Where(ds => selectedCurrencyCodes.Item1.Contains(ds.CurrencyCode));
            }

            List<cTransferDocument> listDocuments = new List<cTransferDocument>();
            // The query runs once via ToList. For each row, the document's currency and full
            // header are then loaded; Single throws unless exactly one header has that ID. The
            // three totals are converted the same way, using the purchase price type and the
            // document's triangulation price for both price arguments.
            foreach (var document in documentQuery.ToList())
            {
                // Values are shown in the report's currency.
                DorneTia.Currency documentCurrency = bfCurrency.GetCurrencyInfo(document.DocumentCurrencyID);
                DorneTia.DocumentHeader documentHeader = reportCompanyDatabase.DocumentHeaders.Single(dh => dh.ID == document.DocumentHeaderID);
                listDocuments.Add(new cTransferDocument
                {
                    Document = document.DocumentTypeCode + " " + bfDocument.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, documentHeader),
                    DocumentDate = document.DocumentDate.ToShortDateString(),
                    SortDate = document.DocumentDate,
                    SourceWarehouseCode = document.SourceWarehouseCode,
                    SourceWarehouseDesignation = document.SourceWarehouseDesignation,
                    TargetWarehouseCode = document.TargetWarehouseCode,
                    TargetWarehouseDesignation = document.TargetWarehouseDesignation,
                    EntityCode = document.EntityCode,
                    EntityName = document.EntityName,
                    AreaCode = document.AreaCode,
                    AreaDesignation = document.AreaDesignation,
                    UserCode = document.UserCode,
                    TerminalCode = document.TerminalCode,
                    TotalWithoutTaxes = bfCalculation.ConvertCurrency(documentCurrency, document.TotalWithoutTaxesAfterDiscounts, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase, document.TriangulationCurrencyPrice, document.TriangulationCurrencyPrice),
                    TotalTaxes = bfCalculation.ConvertCurrency(documentCurrency, document.TotalTaxesApplied, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase, document.TriangulationCurrencyPrice, document.TriangulationCurrencyPrice),
                    Total = bfCalculation.ConvertCurrency(documentCurrency, document.Total, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase, document.TriangulationCurrencyPrice, document.TriangulationCurrencyPrice)
                });
            }

            // The custom layout is loaded when ddlCustomReport's value converts to 1. The printer
            // name is cleared on the report document.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            // Grouped by area and/or entity, the documents of a group follow one another in date
            // order.
            rpt.DataSource = listDocuments.OrderBy(d => groupByArea ? d.AreaCode : "")
                                          .ThenBy(d => groupedByEntity ? d.EntityCode : 0)
                                          .ThenBy(d => d.SortDate)
                                          .ToList();
            // Restart is called after the new data source is set.
            rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);
            // The value format label comes from the report currency's document decimals, so
            // amounts print with that currency's precision.
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblGroupedByEntity", groupedByEntity.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblGroupByArea", groupByArea.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.DocumentDecimals));

            // Rebuilds the filter summary printed on the report. The series line appears only when
            // a series filter applied. The sales-person and currency lines appear only under their
            // license options. A read-only note is added when that database was used.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportSourceWarehouseFromCode") + " " + sourceWarehouseFromCode + " " + Resource.GetString("ReportSourceWarehouseToCode") + " " + sourceWarehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportTargetWarehouseFromCode") + " " + targetWarehouseFromCode + " " + Resource.GetString("ReportTargetWarehouseToCode") + " " + targetWarehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromEntity") + " " + entityFromCode + " " + Resource.GetString("ReportToEntity") + " " + entityToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.Item1));
            if (documentSerialID != 0)
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentSerial") + ": " + ddlDocumentSerial.SelectedItem.Text);
            }
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArea") + " " + areaFromCode + " " + Resource.GetString("ReportToArea") + " " + areaToCode);
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSalesPerson") + " " + salesPersonFromCode + " " + Resource.GetString("ReportToSalesPerson") + " " + salesPersonToCode);
            }
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.Item1));
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + ((currencyToUse == eCurrencyToUse.Local) ? Resource.GetString("ReportCurrencyLocal") : reportCurrency.CurrencyCode));
            }
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportGroupedByEntity") + " : " + (groupedByEntity ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportGroupByArea") + " : " + (groupByArea ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            // Runs the report here, on the worker thread; ProcessReport then prints or exports the
            // result.
            rpt.Run(false);
        }

        /// <summary>
        /// One report row: a transfer document with its warehouses and totals.
        /// </summary>
        private class cTransferDocument
        {
            /// <summary>
            /// Document type code followed by the document number in its visual format.
            /// </summary>
            public string Document { get; set; }
            /// <summary>
            /// Short date string shown on the report; ordering uses SortDate instead.
            /// </summary>
            public string DocumentDate { get; set; }
            /// <summary>
            /// Real date used for ordering, since the display string would not sort in date order.
            /// </summary>
            public DateTime SortDate { get; set; }
            /// <summary>
            /// A source warehouse code of 0 means the header had none.
            /// </summary>
            public int SourceWarehouseCode { get; set; }
            public string SourceWarehouseDesignation { get; set; }
            public int TargetWarehouseCode { get; set; }
            public string TargetWarehouseDesignation { get; set; }
            public int EntityCode { get; set; }
            public string EntityName { get; set; }
            /// <summary>
            /// Area code is "" when the header had none; grouping by area sorts those rows first.
            /// </summary>
            public string AreaCode { get; set; }
            public string AreaDesignation { get; set; }
            public string UserCode { get; set; }
            public int TerminalCode { get; set; }
            /// <summary>
            /// The three totals are already converted into the report currency.
            /// </summary>
            public decimal TotalWithoutTaxes { get; set; }
            public decimal TotalTaxes { get; set; }
            public decimal Total { get; set; }
        }
    }
}
