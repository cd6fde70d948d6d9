/*
 * Builds a report that compares, month by month, the totals of closed supplier documents in a
 * chosen year with those of the year before. The page takes year bounds, warehouse, terminal,
 * supplier and user ranges, four multi-select dropdowns and a currency choice. On the first
 * request Page_Load fills in defaults and the dropdowns; on every request it re-registers help
 * lists and client scripts. The Confirm handler checks the dropdown selections, shows a progress
 * box and hands ProcessReport to a new thread. ProcessReport copies the control values into string
 * fields, picks a database by date and calls runRpt, which queries, sums and runs the report into
 * rpt. ProcessReport then prints or exports the result and reports the outcome through
 * ProgressBox.
 */
using System;
using System.Data;
using System.Threading;
using System.Collections.Generic;
using Web.WebUserControls;
using Web.ReportTools;
using DorneTia;
using DataDynamics.ActiveReports;
using System.Web;
using System.Web.UI;
using System.Linq;
using Web.BusinessFunctions;

namespace Web.MReports.Transactions
{
    /// <summary>
    /// Purchases Totals By Month
    /// </summary>
    public partial class PurchasesTotalsByMonth : WebUIBasePage
    {
        /// <summary>
        /// Report instance that runRpt fills and runs, and that ProcessReport then prints or
        /// exports. After a run that gets past runRpt it is disposed and set to null. ASP.NET
        /// builds a new page object for each request, so every postback starts with a fresh
        /// instance.
        /// </summary>
        private ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        /// <summary>
        /// Helper for layout loading, query text, printing and export. It is also passed to
        /// SetReportsFormWindowSize, and it is set to null together with rpt after printing or
        /// exporting.
        /// </summary>
        private Web.ReportTools.ReportMethods ReportMethod = new Web.ReportTools.ReportMethods();

        /// <summary>
        /// Created anew in every Page_Load, before the postback check, because the Confirm handler
        /// and the report thread both use it on postbacks.
        /// </summary>
        private Web.BusinessFunctions.BFReports bfReports;
        /// <summary>
        /// Set by ProcessReport from ddlCurrencyToUse. In runRpt, Local selects the local currency;
        /// any other value looks up the currency from currencyCode.
        /// </summary>
        private Web.ReportTools.eCurrencyToUse currencyToUse;
        /// <summary>
        /// Sum of the chosen year's monthly totals only; the previous year's totals are not
        /// included.
        /// </summary>
        private decimal sumGlobalTotal;

        /// <summary>
        /// Report name used for the custom-layout check, the layout path, the export file and the
        /// report window name.
        /// </summary>
        string report = "PurchasesTotalsByMonth";

        /// <summary>
        /// Filter values copied from the textboxes by ProcessReport. runRpt replaces empty bounds
        /// with default limits. userFromCode has no such default, so an empty value stays empty and
        /// is used as the lower user bound. lastYear is derived in runRpt.
        /// </summary>
        string year = "";
        string lastYear = "";
        string warehouseFromCode = "";
        string warehouseToCode = "";
        string terminalFromCode = "";
        string terminalToCode = "";
        string entityFromCode = "";
        string entityToCode = "";
        string userFromCode = "";
        string userToCode = "";
        string currencyCode = "";
        #region WebUserControls

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.UpdateProgress UpdateProgress1;

        /// <summary>
        /// Overridden so the base page gets this report's fixed option identifier.
        /// </summary>
        public override string PageOptionID
        {
            get
            {
                return "reportTransactionsPurchasesTotalsByMonth";
            }
        }

        protected System.Web.UI.WebControls.Panel panelFormFields;

        protected System.Web.UI.UpdatePanel UpdatePanel1;
        
        #region Label txtTargetYear
        protected System.Web.UI.WebControls.Label lblTargetYear;
        protected System.Web.UI.WebControls.TextBox txtTargetYear;
        protected System.Web.UI.WebControls.RangeValidator rvYear;
        #endregion
        #region Label Warehouse
        protected System.Web.UI.WebControls.Label lblWarehouseFromCode;
        protected System.Web.UI.WebControls.TextBox txtWarehouseFromCode;
        protected Web.WebUserControls.wucHelpList wucWarehouseHelpListFromCode;
        protected System.Web.UI.WebControls.RangeValidator rvWarehouseFromCode;
        protected System.Web.UI.WebControls.Label lblTo;
        protected System.Web.UI.WebControls.TextBox txtWarehouseToCode;
        protected Web.WebUserControls.wucHelpList wucWarehouseHelpListToCode;
        protected System.Web.UI.WebControls.RangeValidator rvWarehouseToCode;
        #endregion
        #region Label Supplier
        protected System.Web.UI.WebControls.Label lblFromSupplierCode;
        protected System.Web.UI.WebControls.TextBox txtSupplierFromCode;
        protected Web.WebUserControls.wucHelpList wucSupplierHelpListFromCode;
        protected System.Web.UI.WebControls.RangeValidator rvSupplierFromCode;
        protected System.Web.UI.WebControls.Label lblToSupplierCode;
        protected System.Web.UI.WebControls.TextBox txtSupplierToCode;
        protected Web.WebUserControls.wucHelpList wucSupplierHelpListToCode;
        protected System.Web.UI.WebControls.RangeValidator rvSupplierToCode;
        #endregion
              
        #region Label DocumentType
        protected System.Web.UI.WebControls.Label lblDocumentTypes;
        protected System.Web.UI.HtmlControls.HtmlSelect ddlDocumentType;
        protected System.Web.UI.WebControls.CustomValidator cvDocumentTypes;
        #endregion
        #region Label txtTerminalCode
        protected System.Web.UI.WebControls.Label lblTerminalFromCode;
        protected System.Web.UI.WebControls.TextBox txtTerminalFromCode;
        protected Web.WebUserControls.wucNumericUpDown wucNUDTerminalFromCode;
        protected System.Web.UI.WebControls.RangeValidator rvTerminalFromCode;
        protected System.Web.UI.WebControls.Label lblTerminalToCode;
        protected System.Web.UI.WebControls.TextBox txtTerminalToCode;
        protected Web.WebUserControls.wucNumericUpDown wucNUDTerminalToCode;
        protected System.Web.UI.WebControls.RangeValidator rvTerminalToCode;
        #endregion

        #region Label txtUser
        protected System.Web.UI.WebControls.Label lblUserFrom;
        protected System.Web.UI.WebControls.TextBox txtUserFrom;
        protected Web.WebUserControls.wucHelpList wucUserHelpListFrom;
        protected System.Web.UI.WebControls.Label lblUserTo;
        protected System.Web.UI.WebControls.TextBox txtUserTo;
        protected Web.WebUserControls.wucHelpList wucUserHelpListTo;        
        #endregion
        #region Label PaymentConditions

        /// <summary>
        /// The control to draw the PaymentConditions Label.
        /// </summary>
        protected System.Web.UI.WebControls.Label paymentConditionsLabel;
        #endregion
        #region Label ddlPaymentConditions

        /// <summary>
        /// The control to draw the PaymentConditions dropdown list.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlSelect ddlPaymentConditions;

        /// <summary>
        /// The CustomValidator to check if at least one PaymentCondition has been selected in the dropdown list.
        /// </summary>
        protected System.Web.UI.WebControls.CustomValidator cvPaymentConditions;
        #endregion
        #region Label shippingTypes

        /// <summary>
        /// The control to draw the shippingTypes Label.
        /// </summary>
        protected System.Web.UI.WebControls.Label shippingTypesLabel;
        #endregion
        #region Label ddlshippingTypes

        /// <summary>
        /// The control to draw the shippingTypes dropdown list.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlSelect ddlShippingTypes;

        /// <summary>
        /// The CustomValidator to check if at least one shippingType has been selected in the dropdown list.
        /// </summary>
        protected System.Web.UI.WebControls.CustomValidator cvShippingTypes;
        #endregion

        #region Label currencies
        /// <summary>
        /// The control to draw the TRCurrencyCode table row.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlTableRow TRCurrencyCode;

        /// <summary>
        /// The control to draw the currencies Labels.
        /// </summary>
        protected System.Web.UI.WebControls.Label CurrenciesLabels;
        #endregion

        #region Label ddlcurrencies
        /// <summary>
        /// The control to draw the currencies dropdown list.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlSelect ddlCurrencies;

        /// <summary>
        /// The CustomValidator to check if at least one currency has been selected in the dropdown list.
        /// </summary>
        protected System.Web.UI.WebControls.CustomValidator cvCurrencies;
        #endregion
        #region Label CurrencyToUse
        /// <summary>
        /// The control to draw the TRCurrencyToUse table row.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlTableRow TRCurrencyToUse;

        /// <summary>
        /// The control to draw the CurrencyToUse Label.
        /// </summary>
        protected System.Web.UI.WebControls.Label lblCurrencyToUse;

        /// <summary>
        /// The control to draw the CurrencyToUse Dropdown.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList ddlCurrencyToUse;
        #endregion

        #region Label txtCurrency
        /// <summary>
        /// The control to draw the TRCurrency table row.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlTableRow TRCurrency;

        /// <summary>
        /// The control to draw the Currency Label.
        /// </summary>
        protected System.Web.UI.WebControls.Label lblCurrency;

        /// <summary>
        /// The control to draw the Currency TextBox.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox txtCurrencyCode;

        /// <summary>
        /// The control to draw the Currency wucHelpListCode.
        /// </summary>
        protected Web.WebUserControls.wucHelpList wucCurrencyHelpListCode;
        #endregion

        #region Label SendTo
        protected System.Web.UI.WebControls.Label lblSendTo;
        protected System.Web.UI.WebControls.DropDownList ddlSendTo;
        protected System.Web.UI.HtmlControls.HtmlTableRow exportRow;
        protected System.Web.UI.WebControls.Label lblDocType;
        protected System.Web.UI.WebControls.DropDownList ddlDocType;
        protected System.Web.UI.HtmlControls.HtmlTableRow customReportRow;
        protected System.Web.UI.WebControls.Label lblCustomReport;
        protected System.Web.UI.WebControls.DropDownList ddlCustomReport;
        #endregion

        /// <summary>
        /// Request captured on the request thread, so the background ProcessReport can pass it to
        /// GetFormatedException when it logs a failure.
        /// </summary>
        private System.Web.HttpRequest PageRequest;

        protected System.Web.UI.UpdatePanel UpdatePanel2;

        protected Web.WebUserControls.wucButton wucButtonConfirm;
        protected Web.WebUserControls.wucButton wucButtonCancel;
        protected Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        #endregion



        /// <summary>
        /// Page Init event handler.
        /// </summary>
        protected override void OnInit(System.EventArgs e)
        {
            // The base page initializes first; the multi-select stylesheet and script are then
            // added on every request, postbacks included.
            base.OnInit(e);

            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect, null);

            // Handle the output for the received UpdatePanel
            wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            // Sets the ProgressBox javascript function
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        /// <summary>
        /// Page Load event handler.
        /// </summary>        
        protected void Page_Load(System.Object sender, System.EventArgs e)
        {
            // Created before the IsPostBack branch because the code after that branch uses it on
            // every request.
            bfReports = new Web.BusinessFunctions.BFReports(CompanyDatabase, Resource);
            // Check if is not post back and initialize the components
            if (!IsPostBack)
            {
                // Set the default settings
                this.BindReport();

                // Both buttons are set up only on the first request. Cancel runs the window close
                // script on the client and has no server handler.
                wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();
                
                // Without the TransactionCurrencies license, the three currency rows are hidden.
                // runRpt checks the same license before writing the currency lines into the query
                // text.
                if (!(CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies)))
                {
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;
                }
                #region Gets the Send to
                // Screen and File are always offered, while Printer is left out under the SaaS
                // working model. Each item's value is the byte of eReportSendTo, which
                // ProcessReport converts back.
                ddlSendTo.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ReportSendToScreen"), ((byte)Web.eReportSendTo.Screen).ToString()));
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlSendTo.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)Web.eReportSendTo.Printer).ToString()));
                }
                ddlSendTo.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ReportSendToFile"), ((byte)Web.eReportSendTo.File).ToString()));
                ddlSendTo.SelectedValue = ((byte)Web.eReportSendTo.Screen).ToString();
                #endregion Gets the Send to

                txtTargetYear.Focus();

                // Counter for report windows. ProcessReport adds one before each run and uses it
                // in the export call and in the window name, so successive runs open distinct
                // windows.
                this.ViewState["purchasesTotalsByMonthWindowID"] = 0;

                // The target year defaults to the year of the current working date.
                this.txtTargetYear.Text = Global.GetCurrentWorkingDateTime(this.generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).Year.ToString();

                // Verify if report has a custom version
                if (Web.PathTools.HasCustomVersionOfFile(Web.PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report)) {
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;
                }
                else {
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                }

                // The progress image is pointed at the current style's image path only if
                // UpdateProgress1 contains it.
                System.Web.UI.HtmlControls.HtmlImage image = (System.Web.UI.HtmlControls.HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (image != null) {
                    image.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // The local currency code is stored once in ViewState. Every later request copies
                // it back into txtCurrencyCode whenever the currency to use is not
                // DefinedInTransaction.
                this.ViewState["CurrencyCode"] = new Web.BusinessFunctions.BFCurrency(this.CompanyDatabase).GetCurrencyInfo(this.generalConfiguration.LocalCurrencyID).CurrencyCode;

                // Called directly with null arguments, which is harmless because the handler reads
                // neither. This sizes the window and sets the export row for the default Screen
                // choice.
                ddlSendTo_SelectedIndexChanged(null, null);

                //Filling the documentType drop down with suppliers document types (used in purchases).
                var documentType = new List<eEntityType>() { eEntityType.Supplier };
                // Only supplier document types are offered, matching the supplier-only filter in
                // runRpt.
                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, this.CurrentSession.CompanyCertificationCountry, documentType, false, false);

                //Filling the currencies drop down with all available currencies.
                bfReports.FillCurrencySelectOptions(ddlCurrencies);

                //Filling the shippingTypes drop down with all available shippingTypes.
                bfReports.FillShippingTypesSelectOptions(ddlShippingTypes);

                //Filling the PaymentConditions drop down with all available PaymentConditions.
                bfReports.FillPaymentConditionSelectOptions(ddlPaymentConditions);
            }

            // Other Help
            RegisterTextboxHelp(this.txtWarehouseFromCode, wucWarehouseHelpListFromCode);
            // Help lists are registered on every request, postbacks included, so each textbox
            // keeps its lookup after a round trip.
            RegisterTextboxHelp(this.txtWarehouseToCode, wucWarehouseHelpListToCode);
            RegisterTextboxHelp(this.txtSupplierFromCode, wucSupplierHelpListFromCode);
            RegisterTextboxHelp(this.txtSupplierToCode, wucSupplierHelpListToCode);
            RegisterTextboxHelp(this.txtUserFrom, wucUserHelpListFrom);
            RegisterTextboxHelp(this.txtUserTo, wucUserHelpListTo);
            RegisterTextboxHelp(this.txtCurrencyCode, wucCurrencyHelpListCode);

            // With DefinedInTransaction the user may type a currency code. Otherwise the textbox
            // is reset to the local code and locked. This runs on every request, so changing
            // ddlCurrencyToUse takes effect on the next postback.
            if (System.Convert.ToByte(ddlCurrencyToUse.SelectedValue) == (byte)eCurrencyToUse.DefinedInTransaction) {
                this.txtCurrencyCode.Enabled = true;
                this.wucCurrencyHelpListCode.Visible = true;
            }
            else {
                this.txtCurrencyCode.Text = this.ViewState["CurrencyCode"].ToString();
                this.txtCurrencyCode.Enabled = false;
                this.wucCurrencyHelpListCode.Visible = false;
            }

            // Pressing Escape in the form runs the same close script as the Cancel button.
            OverrideFormKeyEscape(Window.GetCloseScript());

            // Each of the four HtmlSelect dropdowns gets its own client init script under a
            // distinct key, re-registered on every request.
            string documentTypesDropdownInitScript = bfReports.GetDropdownListClientScript(ddlDocumentType);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "documentTypesDropdownInitScript", documentTypesDropdownInitScript, true);

            string currenciesDropdownInitScript = bfReports.GetDropdownListClientScript(ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "currenciesDropdownInitScript", currenciesDropdownInitScript, true);

            string shippingTypesDropdownInitScript = bfReports.GetDropdownListClientScript(ddlShippingTypes);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "shippingTypesDropdownInitScript", shippingTypesDropdownInitScript, true);

            string paymentConditionsDropdownInitScript = bfReports.GetDropdownListClientScript(ddlPaymentConditions);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "PaymentConditionsDropdownInitScript", paymentConditionsDropdownInitScript, true);
        }


        /// <summary>
        /// Only the "Confirm" command is acted on; any other command does nothing.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                //  Checks if page is valid.
                if (bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes) && bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies)
                    && bfReports.SelectionIsValid(ddlShippingTypes, cvShippingTypes) && bfReports.SelectionIsValid(ddlPaymentConditions, cvPaymentConditions)) {
                    // The progress box script is sent to the browser before the work starts, so
                    // the box is on screen while the thread reports its state.
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                    this.PageRequest = this.Page.Request;
                    // From here on, ProcessReport reports its progress and result only through
                    // ProgressBox.SetInfo, not through the page response.
                    Global.CallMethodInANewThread(new ThreadStart(this.ProcessReport));
                }
            }
        }


        /// <summary>
        /// Process the Purchases Totals By Month Report.
        /// </summary>
        private void ProcessReport()
        {
            // Stays empty unless an export succeeds. Its content decides at the end whether the
            // box runs a script before closing or simply closes.
            string windowScript = "";

            // Sets the info relative to the report
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // fill parameters variables
            year = this.txtTargetYear.Text;
            // Control values are copied into fields here, because runRpt reads the fields, not the
            // controls.
            warehouseFromCode = this.txtWarehouseFromCode.Text;
            warehouseToCode = this.txtWarehouseToCode.Text;
            entityFromCode = this.txtSupplierFromCode.Text;
            entityToCode = this.txtSupplierToCode.Text;
            terminalFromCode = this.txtTerminalFromCode.Text;
            terminalToCode = this.txtTerminalToCode.Text;
            userFromCode = this.txtUserFrom.Text;
            userToCode = this.txtUserTo.Text;
            // The selected value holds the byte of an eCurrencyToUse member.
            this.currencyToUse = (eCurrencyToUse)System.Convert.ToByte(this.ddlCurrencyToUse.SelectedValue);
            currencyCode = this.txtCurrencyCode.Text;

            // The window counter is raised before the year check, so a run rejected for its year
            // still uses up a number.
            this.ViewState["purchasesTotalsByMonthWindowID"] = (int)this.ViewState["purchasesTotalsByMonthWindowID"] + 1;

            // Getting the database instance to use; a year text that is not a whole number from 1
            // to 9999 ends the run with the error state.
            int yearNumber;
            if (!int.TryParse(year, out yearNumber) || yearNumber < 1 || yearNumber > 9999)
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }
            // The database is chosen by the last day of the target year. When that day lies after
            // the working date in the working year, the day before the working date is used
            // instead. A past or future year keeps 31 December.
            DateTime targetCalendarDate = new DateTime(yearNumber, 12, 31);
            DateTime workingDate = Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            if (targetCalendarDate > workingDate && targetCalendarDate.Year == workingDate.Year)
            {
                targetCalendarDate = workingDate.AddDays(-1);
            }

            // May return a read-only database; runRpt checks IsReadOnlyDatabase to add a note to
            // the query text.
            DorneTiaDataContext roDB = this.GetReadOnlyDatabase(targetCalendarDate);
            Exception exception = null;

            // Calls the run function
            try
            {
                // Any exception from runRpt is held rather than thrown, so it is logged and turned
                // into the error state below.
                this.runRpt(roDB);
            }
            catch (Exception ex)
            {
                exception = ex;
            }


            // Set the print info
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            // Check if run has succeeded
            if (exception == null)
            {
                //
                // Print or export function
                //
                if (Convert.ToByte(this.ddlSendTo.SelectedValue) == (byte)Web.eReportSendTo.Printer)
                {
                    exception = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    exception = ReportMethod.exportRpt(CurrentSession.Company,
                                                       CurrentSession.TerminalConfiguration,
                                                       CurrentSession.Path,
                                                       (Web.eReportSendTo)(int)Convert.ToByte(this.ddlSendTo.SelectedValue),
                                                       (Web.ReportTools.eDocumentFormat)(int)Convert.ToByte(this.ddlDocType.SelectedValue),
                                                       CurrentSession.TerminalConfiguration.DefaultZoomReports,
                                                       this.rpt,
                                                       this.report,
                                                       CurrentSession.TerminalConfiguration.Code,
                                                       (int)this.ViewState["purchasesTotalsByMonthWindowID"]);

                    // A window script is built only after a successful export. Its name joins
                    // "ViewReport", the report name and the window number, so each run gets its
                    // own window.
                    if (exception == null)
                    {
                        windowScript = cWindow.CleanOpenWindowScript(
                            ReportMethod.GetOpenReportWindowScript(
                            this,
                            "ViewReport" + this.report + this.ViewState["purchasesTotalsByMonthWindowID"],
                            "|purchasesTotalsByMonthReport",
                            ReportMethod.FullHTTPExportFilename));
                    }
                }

                //Reseting/Disposing all objects used
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                //
                // Check if exists any error
                //
                if (exception != null)
                {
                    // The message shown depends on the send-to choice: a printing error for
                    // Printer, otherwise a running error.
                    this.LogTools.Add(Web.LogTools.eType.FatalError, exception.Message, (Global.GetFormatedException(exception, PageRequest)));

                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, (Convert.ToByte(this.ddlSendTo.SelectedValue) == (byte)Web.eReportSendTo.Printer) ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
                    return;
                }
            }
            else
            {
                // runRpt failed: the exception is logged with the request details and the
                // running-error text is shown.
                this.LogTools.Add(Web.LogTools.eType.FatalError, exception.Message, (Global.GetFormatedException(exception, PageRequest)));

                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }

            // After an export the box runs the window script and closes; after printing,
            // windowScript is empty and the box just closes.
            if (!(string.IsNullOrEmpty(windowScript)))
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, windowScript);
            }
            else
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }

        }

        /// <summary>
        /// The totals of one month in the chosen year and in the year before, each document added
        /// or subtracted as its document type's report operation says.
        /// </summary>
        private class cTotalsByMonth
        {
            /// <summary>
            /// Month is 1 to 12 and is also the list index plus one. MonthDesignation is the
            /// current culture's month name.
            /// </summary>
            public int Month { get; set; }
            public string MonthDesignation { get; set; }
            public int NumberDocuments { get; set; }
            public decimal Total { get; set; }
            public int LastYearNumberDocuments { get; set; }
            public decimal LastYearTotal { get; set; }
            /// <summary>
            /// Variation is Total minus LastYearTotal. VariationPercentage divides it by the
            /// absolute value of LastYearTotal and is 0 when that total is 0.
            /// </summary>
            public decimal Variation { get; set; }
            public decimal VariationPercentage { get; set; }
        }

        /// <summary>
        /// Sums the closed supplier documents of the chosen year and of the year before by month
        /// and runs the report into rpt; the caller sends it to the printer or exports it.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Empty bounds take the same defaults that BindReport puts in the textboxes. The
            // filters below apply only when a bound differs from its default, so defaults add no
            // condition; the query text also shows these values.
            if (string.IsNullOrEmpty(warehouseFromCode)) warehouseFromCode = "0";
            if (string.IsNullOrEmpty(warehouseToCode)) warehouseToCode = "9999";
            if (string.IsNullOrEmpty(entityFromCode)) entityFromCode = "0";
            if (string.IsNullOrEmpty(entityToCode)) entityToCode = "9999999";
            if (string.IsNullOrEmpty(terminalFromCode)) terminalFromCode = "0";
            if (string.IsNullOrEmpty(terminalToCode)) terminalToCode = "9999";
            if (string.IsNullOrEmpty(userToCode)) userToCode = "ZZZZZZZZZZ";

            // The year was already checked as 1 to 9999 in ProcessReport before runRpt was called.
            int targetYear = Convert.ToInt32(year);
            lastYear = (targetYear - 1).ToString();
            // For target year Y, the query spans 1 January of Y-1 up to, but not including, 1
            // January of Y+1. That is exactly the two years compared.
            DateTime fromDate = new DateTime(targetYear - 1, 1, 1);
            DateTime toDate = new DateTime(targetYear + 1, 1, 1);

            BFCalculation bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);
            BFCurrency bfCurrency = new BFCurrency(reportCompanyDatabase);
            DorneTia.Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            // The currency every document total is converted into, and whose document decimals
            // format the figures in the report.
            DorneTia.Currency reportCurrency = currencyToUse == eCurrencyToUse.Local ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);

            // The base query keeps only closed, non-deleted supplier documents of the Document
            // transaction type within the two-year span. The projection turns a null entity code
            // into 0 and null payment and shipping codes into "". Such a document therefore passes
            // those dropdown filters only when "" is among the selected codes.
            var documentQuery = reportCompanyDatabase.ViewGlobalReportDocumentHeaders
                .Where(vrdh => (vrdh.DocumentDate >= fromDate) && (vrdh.DocumentDate < toDate) &&
                    (vrdh.TransactionType == (int)eTransactionType.Document) &&
                    (vrdh.EntityType == (byte)eEntityType.Supplier) &&
                    (vrdh.IsDeleted == false) &&
                    (vrdh.IsClosed == true))
                .Select(vrdh => new {
                    DocumentCode = vrdh.DocumentTypeCode,
                    vrdh.DocumentDate,
                    vrdh.UserCode,
                    vrdh.WarehouseSourceCode,
                    vrdh.TerminalCode,
                    EntityCode = vrdh.EntityCode == default(int?) ? 0 : (int)vrdh.EntityCode,
                    vrdh.ReportOperationType,
                    vrdh.CurrencyCode,
                    vrdh.DocumentCurrencyID,
                    vrdh.TriangulationCurrencyPrice,
                    PaymentConditionCode = vrdh.PaymentConditionCode == null ? "" : vrdh.PaymentConditionCode,
                    ShippingTypeCode = vrdh.ShippingTypeCode == null ? "" : vrdh.ShippingTypeCode,
                    vrdh.Total
                });

            // The range is inclusive at both ends. A non-numeric bound makes Convert.ToInt32
            // throw; ProcessReport catches that and shows the running error.
            if ((warehouseFromCode != "0") || (warehouseToCode != "9999"))
            {
                int warehouseFrom = Convert.ToInt32(warehouseFromCode), warehouseTo = Convert.ToInt32(warehouseToCode);
                documentQuery = documentQuery.Where(ds => ds.WarehouseSourceCode >= warehouseFrom && ds.WarehouseSourceCode <= warehouseTo);
            }
            if ((terminalFromCode != "0") || (terminalToCode != "9999"))
            {
                int terminalFrom = Convert.ToInt32(terminalFromCode), terminalTo = Convert.ToInt32(terminalToCode);
                documentQuery = documentQuery.Where(ds => ds.TerminalCode >= terminalFrom && ds.TerminalCode <= terminalTo);
            }
            if ((entityFromCode != "0") || (entityToCode != "9999999"))
            {
                int entityFrom = Convert.ToInt32(entityFromCode), entityTo = Convert.ToInt32(entityToCode);
                documentQuery = documentQuery.Where(ds => ds.EntityCode >= entityFrom && ds.EntityCode <= entityTo);
            }
            // User codes are compared as strings, inclusive at both ends. The filter is skipped
            // only when the bounds are "" and "ZZZZZZZZZZ".
            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                documentQuery = documentQuery.Where(ds => string.Compare(ds.UserCode, userFromCode) >= 0 && string.Compare(ds.UserCode, userToCode) <= 0);
            }
            // Item1 holds the selected codes, which also go into the query text. When Item2 is
            // true, no filter is added for this dropdown; the same holds for payment conditions
            // and currencies.
            var selectedShippingTypes = bfReports.GetSelectedOptions(ddlShippingTypes, false);
            if (!selectedShippingTypes.Item2)
            {
                documentQuery = documentQuery.Where(ds => selectedShippingTypes.Item1.Contains(ds.ShippingTypeCode));
            }
            var selectedPaymentConditions = bfReports.GetSelectedOptions(ddlPaymentConditions, false);
            if (!selectedPaymentConditions.Item2)
            {
                documentQuery = documentQuery.Where(ds => selectedPaymentConditions.Item1.Contains(ds.PaymentConditionCode));
            }
            var selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);
            // Unlike the other three dropdowns, the document type filter is always applied,
            // whatever Item2 says.
            documentQuery = documentQuery.Where(ds => selectedDocumentTypeCodes.Item1.Contains(ds.DocumentCode));
            var selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            if (!selectedCurrencyCodes.Item2)
            {
                documentQuery = documentQuery.Where(ds => selectedCurrencyCodes.Item1.Contains(ds.CurrencyCode));
            }

            // All twelve months are created up front, so months without documents show zeros and
            // the index Month - 1 is always valid.
            List<cTotalsByMonth> totalsByMonth = new List<cTotalsByMonth>();
            for (int month = 1; month <= 12; month++)
            {
                totalsByMonth.Add(new cTotalsByMonth() { Month = month, MonthDesignation = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(month) });
            }

            // ToList runs the database query once. Conversion and summing then happen in memory,
            // one document at a time.
            foreach (var document in documentQuery.ToList())
            {
                // A document that neither adds nor subtracts is left out of the totals.
                decimal sign = document.ReportOperationType == eReportOperationType.Add ? 1 : document.ReportOperationType == eReportOperationType.Subtract ? -1 : 0;
                if (sign == 0)
                {
                    continue;
                }
                // The document total is converted from the document's own currency into the report
                // currency, with the Purchase price type and document rounding. The triangulation
                // price is passed for both price arguments. The result is then given the
                // document's sign.
                decimal total = sign * bfCalculation.ConvertCurrency(bfCurrency.GetCurrencyInfo(document.DocumentCurrencyID), document.Total, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase, document.TriangulationCurrencyPrice, document.TriangulationCurrencyPrice);
                // The month picks the bucket and the year picks the column. The query spans only
                // two years, so a year other than the target is always the year before.
                cTotalsByMonth month = totalsByMonth[document.DocumentDate.Month - 1];
                if (document.DocumentDate.Year == targetYear)
                {
                    month.NumberDocuments++;
                    month.Total += total;
                }
                else
                {
                    month.LastYearNumberDocuments++;
                    month.LastYearTotal += total;
                }
            }

            foreach (cTotalsByMonth month in totalsByMonth)
            {
                month.Variation = month.Total - month.LastYearTotal;
                // For example, a total of 150 against 120 gives a variation of 30 and 25.00
                // percent. Against -200, a total of 100 gives 300 and 150 percent. The absolute
                // divisor keeps the sign showing the direction of change.
                month.VariationPercentage = month.LastYearTotal == 0 ? 0 : Math.Round(month.Variation / Math.Abs(month.LastYearTotal) * 100, 2);
            }
            sumGlobalTotal = totalsByMonth.Sum(m => m.Total);

            // The custom layout is loaded when ddlCustomReport's selected value is 1; otherwise
            // the standard layout is used.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            // The twelve monthly rows become the data source, and Restart is called after the
            // layout and data are set.
            rpt.DataSource = totalsByMonth;
            rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            // The value format and the global total both use the report currency's document
            // decimals, so all figures share one precision.
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.DocumentDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblYear", year);
            ReportMethod.SetReportLabelContent(rpt, "lblLastYear", lastYear);
            ReportMethod.SetReportLabelContent(rpt, "lblGlobalTotal", sumGlobalTotal.ToString(Global.GetValueStringFormat(reportCurrency.DocumentDecimals)));

            // The query text is cleared, rebuilt line by line and then applied to the report.
            // Ranges show the bounds after the defaults were filled in.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportTargetYear") + ": " + year);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportPaymentConditions") + ": " + bfReports.GetDropdownListSelectionString(selectedPaymentConditions.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShippingTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedShippingTypes.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSupplier") + " " + entityFromCode + " " + Resource.GetString("ReportToSupplier") + " " + entityToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);
            // Currency lines appear only under the same license that shows the currency rows on
            // the form.
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.Item1));
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + ((currencyToUse == eCurrencyToUse.Local) ? Resource.GetString("ReportCurrencyLocal") : reportCurrency.CurrencyCode));
            }
            // A note is added when the database chosen from the target date is read-only.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            // Runs the report into rpt; the caller then prints or exports the finished document.
            rpt.Run(false);
        }

        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Passes a 580 by 370 size and the send-to choice. exportRow and ddlDocType are passed
            // by ref together with the form panel.
            ReportTools.ReportMethods.SetReportsFormWindowSize(
                580,
                370,
                this,
                PathTools.eContentType.ReportsTransactions,
                CurrentSession.Company.Number,
                this.report,
                (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue),
                ref exportRow,
                ref ddlDocType,
                ReportMethod,
                panelFormFields
            );
        }

        private void BindReport()
        {
            // These defaults match the values runRpt treats as no limit, so untouched fields apply
            // no filter.
            this.txtWarehouseFromCode.Text = "0";
            this.txtWarehouseToCode.Text = "9999";
            this.txtSupplierFromCode.Text = "0";
            this.txtSupplierToCode.Text = "9999999";
            this.txtTerminalFromCode.Text = "0";
            this.txtTerminalToCode.Text = "9999";
            this.txtUserFrom.Text = "";
            this.txtUserTo.Text = "ZZZZZZZZZZ";
        }
    }
}
