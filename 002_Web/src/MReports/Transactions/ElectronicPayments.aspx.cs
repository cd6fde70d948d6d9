/*
 * Builds and delivers a report of electronic payment requests on documents within a date range and
 * a set of document types. First load fills the form with defaults and dropdown options. A Confirm
 * click validates the document type selection, shows a progress box and runs ProcessReport on
 * another thread. ProcessReport reads the dates, picks a database for the end date and calls
 * runRpt to query the payments and run the layout into the shared report object. It then prints or
 * exports that report and opens the result in a window, and errors from either stage are logged
 * and shown through the progress box rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DataDynamics.ActiveReports;
using Web.BusinessFunctions;
using DorneTia;
using static Web.Global;
using Web.WebUserControls;
using System.Linq;
using Web.ReportTools;

namespace Web.MReports.Transactions
{
    public partial class ElectronicPayments : WebUIBasePage
    {
        private BFReports bfReports;
        private DateTime currentWorkingDateTime;
        /// <summary>
        /// Filled by runRpt, then printed or exported and disposed by ProcessReport; it and
        /// ReportMethod are set to null after one run.
        /// </summary>
        private ActiveReport rpt = new ActiveReport();
        private ReportTools.ReportMethods ReportMethod = new ReportTools.ReportMethods();
        /// <summary>
        /// Report name used to find the layout, passed to the export and built into the viewer
        /// window name.
        /// </summary>
        private string report = "ElectronicPayments";
        /// <summary>
        /// Captured on the page thread so error logging in ProcessReport, which runs on another
        /// thread, still has the request.
        /// </summary>
        private HttpRequest PageRequest;
        /// <summary>
        /// Set by ProcessReport before runRpt reads them; toDate is the day after the entered To
        /// date and acts as an exclusive bound.
        /// </summary>
        private DateTime fromDate, toDate;

        public override string PageOptionID
        {
            get { return "reportTransactionsElectronicPayments"; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Add plugins
            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect);

            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;

            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Recomputed on every request, like bfReports, because fields are not kept between
            // postbacks and the Confirm handler uses bfReports.
            currentWorkingDateTime = GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

            bfReports = new BFReports(CompanyDatabase, Resource);

            if (!IsPostBack)
            {
                BindReport();

                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // The empty value stands for all types; each other item's value comes from
                // AsValuedString of its enum member.
                ddlType.Items.Add(new ListItem(Resource.GetString("ElectronicPaymentTypeAll"), ""));
                ddlType.Items.Add(new ListItem(Resource.GetString("ElectronicPaymentTypeGenerateReferenceOnline"), eElectronicPaymentType.GenerateReferenceOnline.AsValuedString()));
                ddlType.Items.Add(new ListItem(Resource.GetString("ElectronicPaymentTypeGenerateReferenceOffline"), eElectronicPaymentType.GenerateReferenceOffline.AsValuedString()));
                ddlType.Items.Add(new ListItem(Resource.GetString("ElectronicPaymentTypeRequestMBWayPayment"), eElectronicPaymentType.RequestMBWayPayment.AsValuedString()));

                // This explicit array fixes which processing results are offered and in what
                // order; each label comes from the resource key returned for that result.
                BFElectronicPayment.eProcessingResult[] results =
                {
                    BFElectronicPayment.eProcessingResult.Waiting,
                    BFElectronicPayment.eProcessingResult.Paid,
                    BFElectronicPayment.eProcessingResult.FinancialOperationNotFound,
                    BFElectronicPayment.eProcessingResult.CanceledByUser,
                    BFElectronicPayment.eProcessingResult.InvalidPhoneNumberFormat,
                    BFElectronicPayment.eProcessingResult.InvalidPhoneNumber,
                    BFElectronicPayment.eProcessingResult.CanceledByApplication,
                    BFElectronicPayment.eProcessingResult.Error
                };

                ddlResultStatus.Items.Add(new ListItem(Resource.GetString("ElectronicPaymentProcessingResultAll"), ""));
                
                foreach (var result in results)
                    ddlResultStatus.Items.Add(new ListItem(Resource.GetString(BFElectronicPayment.GetProcessingResultResource(result)), result.AsValuedString()));
                
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));

                // The printer option is left out under SaaS, so the list is either Screen,
                // Printer, File or just Screen, File.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));

                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));

                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                this.txtFromDate.Focus();
                // The window counter starts at 0 here; ProcessReport casts it to int and
                // increments it, so it must exist before the first run.
                ViewState["electronicPaymentsWindowID"] = 0;
                // Called directly so the form matches the default Screen choice on first load.
                ddlSendTo_SelectedIndexChanged(null, null);
                
                List<eEntityType> documentTypeEntityTypesToDisplay = new List<eEntityType> { eEntityType.Customer };
                // Only document types for customer entities are offered.
                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, documentTypeEntityTypesToDisplay);
            }

            OverrideFormKeyEscape(Window.GetCloseScript());

            // Registered on every request, not only the first, so the dropdown's client-side setup
            // runs again after postbacks.
            var javascript = bfReports.GetDropdownListClientScript(ddlDocumentType);
            ScriptManager.RegisterStartupScript(this, GetType(), "documentTypesDropdownInitScript", javascript, true);
        }

        private void BindReport()
        {
            // Defaults to January 1 of the working date's year through the working date itself; a
            // working date in mid-March gives January 1 to that day in March.
            txtFromDate.Text = new DateTime(currentWorkingDateTime.Year, 1, 1).ToShortDateString();
            txtToDate.Text = currentWorkingDateTime.ToShortDateString();
        }

        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Dropdown values are enum bytes as strings, so Convert.ToByte turns them back into
            // eReportSendTo.
            ReportTools.ReportMethods.SetReportsFormWindowSize(550, 220, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                // Nothing runs unless the document type selection passes SelectionIsValid.
                if (bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes))
                {
                    // The progress box script is formatted with the command name; PageRequest must
                    // be set before the report starts on the other thread.
                    ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);
                    PageRequest = Page.Request;
                    CallMethodInANewThread(ProcessReport);
                }
            }
        }

        private void ProcessReport()
        {
            string runCode = "";

            // Progress has two steps: 0 while preparing, 1 while printing or exporting, 2 at
            // close, with -1 marking an error.
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false);

            // Empty dates fall back to the SQL datetime limits. The To date gets one day added and
            // the query uses <, so the whole To day is kept: a To date of 31/03 gives toDate 01/04
            // 00:00, which still includes a document dated 31/03 23:59.
            fromDate = txtFromDate.Text != "" ? Convert.ToDateTime(txtFromDate.Text) : System.Data.SqlTypes.SqlDateTime.MinValue.Value;
            toDate = txtToDate.Text != "" ? Convert.ToDateTime(txtToDate.Text).AddDays(1) : System.Data.SqlTypes.SqlDateTime.MaxValue.Value;

            // Bumped once per run so each export and viewer window gets its own number, e.g.
            // ViewReportElectronicPayments1, then ViewReportElectronicPayments2.
            ViewState["electronicPaymentsWindowID"] = (int)ViewState["electronicPaymentsWindowID"] + 1;

            // The database is chosen for the last day included, the entered To date, not the
            // exclusive bound.
            DorneTiaDataContext readOnlyDB = GetReadOnlyDatabase(toDate.AddDays(-1));
            Exception ex = null;
            // Exceptions from the query or the report run are kept so the progress box can still
            // be put into an error state.
            try
            {
                runRpt(readOnlyDB);
            }
            catch (Exception e)
            {
                ex = e;
            }

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false);

            if (ex is null)
            {
                Exception Result = null;

                // Printing and exporting return an Exception instead of throwing; null means
                // success.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                    Result = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                else 
                {
                    Result = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo) Convert.ToByte(ddlSendTo.SelectedValue),
                        (ReportTools.eDocumentFormat) Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report,
                        CurrentSession.TerminalConfiguration.Code, (int) ViewState["electronicPaymentsWindowID"]);

                    // Only a successful export yields a script to open the result; printing leaves
                    // runCode empty and the box simply closes.
                    if (Result == null)
                        runCode = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["electronicPaymentsWindowID"], "|ElectronicPaymentsReport", ReportMethod.FullHTTPExportFilename));
                }

                // Released whether or not the output succeeded, before Result is checked.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                if (Result != null)
                {
                    LogTools.Add(LogTools.eType.FatalError, Result.Message, GetFormatedException(Result, PageRequest));
                    // The error text depends on whether printing or exporting failed.
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning")), false, false);
                    return;
                }
            }
            else
            {
                LogTools.Add(LogTools.eType.FatalError, ex.Message, GetFormatedException(ex, PageRequest));
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }

            // A non-empty runCode makes the progress box run the open-window script as it closes.
            if (!string.IsNullOrEmpty(runCode))
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, runCode);
            else
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
        }

        /// <summary>
        /// A line of the report: one electronic payment request of a document.
        /// </summary>
        private class cElectronicPayment
        {
            public string DocumentTypeCode { get; set; }
            public string DocumentNumber { get; set; }
            public DateTime DocumentDate { get; set; }
            public string EntityName { get; set; }
            public decimal DocumentTotal { get; set; }
            /// <summary>
            /// Raw payment type; runRpt casts it to eElectronicPaymentType to fill TypeDesignation,
            /// which the query leaves unset.
            /// </summary>
            public byte Type { get; set; }
            public string TypeDesignation { get; set; }
            public DateTime FirstRequestDateTime { get; set; }
            public string Entity { get; set; }
            public string Reference { get; set; }
            public string MobilePhone { get; set; }
            public decimal Value { get; set; }
            /// <summary>
            /// Expiry date and result time may be absent, hence nullable.
            /// </summary>
            public DateTime? ExpiringDate { get; set; }
            public string ResultStatus { get; set; }
            public DateTime? ResultStatusDateTime { get; set; }
        }

        /// <summary>
        /// Lists the electronic payment requests of the chosen document types and dates and runs
        /// the report into rpt; the caller sends it to the printer or exports it.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Item1 of the returned tuple holds the selected document type codes, used both as the
            // filter and in the printed criteria.
            var selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);

            // Keeps non-deleted documents dated from fromDate up to but not including toDate. Rows
            // are sorted by document date, then number, then first request time, so several
            // requests on one document stay in request order.
            List<cElectronicPayment> payments = reportCompanyDatabase.DocumentHeaderElectronicPayments
                .Where(ep => ep.DocumentHeader.DocumentDate >= fromDate && ep.DocumentHeader.DocumentDate < toDate &&
                    ep.DocumentHeader.IsDeleted == false &&
                    selectedDocumentTypeCodes.Item1.Contains(ep.DocumentHeader.DocumentType.Code))
                .OrderBy(ep => ep.DocumentHeader.DocumentDate).ThenBy(ep => ep.DocumentHeader.DocumentNumber).ThenBy(ep => ep.FirstRequestDateTime)
                .Select(ep => new cElectronicPayment()
                {
                    DocumentTypeCode = ep.DocumentHeader.DocumentType.Code,
                    DocumentNumber = ep.DocumentHeader.DocumentNumber,
                    DocumentDate = ep.DocumentHeader.DocumentDate,
                    EntityName = ep.DocumentHeader.EntityName,
                    DocumentTotal = ep.DocumentHeader.Total,
                    Type = ep.Type,
                    FirstRequestDateTime = ep.FirstRequestDateTime,
                    Entity = ep.Entity,
                    Reference = ep.Reference,
                    MobilePhone = ep.MobilePhone,
                    Value = ep.Value,
                    ExpiringDate = ep.ExpiringDate,
                    ResultStatus = ep.ResultStatus,
                    ResultStatusDateTime = ep.ResultStatusDateTime
                })
                .ToList();

            // TypeDesignation is filled after the list is built, since it needs a resource lookup
            // for each row.
            foreach (cElectronicPayment payment in payments)
            {
                payment.TypeDesignation = GetElectronicType((eElectronicPaymentType)payment.Type);
            }

            // A value of 1 in ddlCustomReport asks GetFullReportName for the custom layout.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            // The data source is set and the report restarted before labels and criteria are
            // applied and Run is called.
            rpt.DataSource = payments;
            rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", GetValueStringFormat(2));

            // Cleared first so only this run's criteria lines appear: the date range as typed, the
            // document types and, when used, a read-only database note.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.Item1));
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            rpt.Run(false);
        }

        private string GetElectronicType(eElectronicPaymentType type)
        {
            // The resource key is the prefix plus the enum name; GenerateReferenceOnline gives
            // ElectronicPaymentTypeGenerateReferenceOnline, the same key used for the type
            // dropdown.
            return Resource.GetString($"ElectronicPaymentType{type}");
        }
    }
}
