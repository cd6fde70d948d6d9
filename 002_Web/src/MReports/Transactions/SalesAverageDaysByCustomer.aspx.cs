/*
 * Web report form that works out, for each customer, how many days on average pass between its
 * sale documents and the documents related to them, then shows, exports or prints the result
 * through ActiveReports. Page_Load fills defaults and selection lists on first load, and the
 * Confirm button starts ProcessReport on a new thread once the document and shipping type
 * selections are valid. ProcessReport copies the form's ranges and dates into instance fields, and
 * runRpt reads those fields to query the documents. runRpt folds each relation into
 * listEntityAverageDays through AddEntityValues, then binds the rows to the layout and runs it.
 * ProcessReport then prints or exports the report and reports progress and errors through the
 * progress box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI;
using DataDynamics.ActiveReports;
using Web.ReportTools;
using Web.WebUserControls;
using DorneTia;
using System.Text;
using Web.BusinessFunctions;

namespace Web.MReports.Transactions
{
    public partial class SalesAverageDaysByCustomer : WebUIBasePage
    {
        /// <summary>
        /// Report helper used for layout loading, filter captions and output; ProcessReport sets it
        /// to null after output.
        /// </summary>
        private ReportMethods ReportMethod = new ReportMethods();
        private String report = "SalesAverageDaysByCustomer";
        /// <summary>
        /// Report object that runRpt loads and runs and ProcessReport prints or exports;
        /// ProcessReport disposes it and sets it to null after output.
        /// </summary>
        private ActiveReport rpt = new ActiveReport();
        /// <summary>
        /// Created on every request in Page_Load, because the event handlers, ProcessReport and
        /// runRpt all depend on it.
        /// </summary>
        private BFReports bfReports;

        /// <summary>
        /// Range bounds copied from the text boxes in ProcessReport; runRpt replaces empty values
        /// with the same broad bounds that BindReport shows, and filters only when a range differs
        /// from them.
        /// </summary>
        private String warehouseFromCode = ""; 	// cCodigoAlmacen
        private String warehouseToCode = ""; 	// cCodigoAlmacen
        private String terminalFromCode = "";	// nIDTerminal
        private String terminalToCode = "";		// nIDTerminal
        private String entityFromCode = "";		// cCodigoCliFor
        private String entityToCode = "";		// cCodigoCliFor
        private String userFromCode = "";		// cCodigo
        private String userToCode = "";			// cCodigo
        private String salesPersonFromCode = "";// cCodigoVendedor
        private String salesPersonToCode = "";  // cCodigoVendedor

        /// <summary>
        /// Inclusive lower bound of the document date filter.
        /// </summary>
        private DateTime fromDate;
        /// <summary>
        /// Exclusive upper bound: one day after the To date, so documents at any time on the last
        /// day are included.
        /// </summary>
        private DateTime toDate;

        /// <summary>
        /// Per-customer totals built up by AddEntityValues and then filtered by minimum days in
        /// runRpt.
        /// </summary>
        List<cEntityAverageDays> listEntityAverageDays = new List<cEntityAverageDays>();

        /// <summary>
        /// Holds both a single sale document and its related document, as passed to
        /// AddEntityValues, and the per-customer total kept in listEntityAverageDays. In a total,
        /// the document fields keep the values of the first relation added for that customer.
        /// </summary>
        private class cEntityAverageDays
        {
            public int EntityCode { get; set; }
            public string EntityName { get; set; }
            public decimal EntityCreditLimit { get; set; }
            public decimal EntityBalance { get; set; }
            public string PaymentCondition { get; set; }
            public float Discount1 { get; set; }
            public float Discount2 { get; set; }
                    
            /// <summary>
            /// Number of relations added for the customer. A sale document with two related
            /// documents counts twice.
            /// </summary>
            public int numDocuments { get; set; }
            /// <summary>
            /// Sum of the whole-day differences between each related document's date and its sale
            /// document's date.
            /// </summary>
            public int numDays { get; set; }
            /// <summary>
            /// numDays divided by numDocuments, rounded to a whole number.
            /// </summary>
            public int AverageDays { get; set; }

            public string DocumentCode { get; set; }
            public string DocumentRelationCode { get; set; }
            public string DocumentNumber { get; set; }
            public string DocumentRelationNumber { get; set; }
            
            public DateTime DocumentDate { get; set; }
            public DateTime DocumentRelationDate { get; set; }
        }

        public override String PageOptionID { get { return "reportTransactionsSalesAverageDaysByCustomer"; } }

        /// <summary>
        /// Wires the Confirm button to wucButton_OnCommand and registers the progress box script
        /// for the "Confirm" command that the button handler later displays.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect);
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        /// <summary>
        /// Defaults and selection lists are set only on first load. Text box help, the Escape key
        /// override and the dropdown client scripts are registered on every request, so they still
        /// work after postbacks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            bfReports = new BFReports(CompanyDatabase, Resource);

            if (!IsPostBack)
            {
                BindReport();

                // The upper default is the same value runRpt uses when this box is empty.
                txtCreditLimitFrom.Text = Global.GetFormatedValue(0.00 );
                txtCreditLimitTo.Text = Global.GetFormatedValue( 10000000000d );
                txtMinimDays.Text = "0";

                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // The sales person range row shows only with the sales person licence option;
                // runRpt adds its caption to the report only when the row is visible.
                TRSalesPerson.Visible = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson);

                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte) eReportSendTo.Screen).ToString()));
                // The printer option is not offered in the SaaS working model.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS) ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte) eReportSendTo.Printer).ToString()));
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte) eReportSendTo.File).ToString()));
                ddlSendTo.SelectedValue = ((byte) eReportSendTo.Screen).ToString();

                txtFromDate.Focus();
                // Counter for the viewer window name. Each run adds one, so each exported report
                // opens in a window of its own.
                ViewState["salesAverageDaysByCustomerWindowID"] = 0;
                // The default period runs from 1 January of the working date's year to the working
                // date. For example, a working date of 15 March gives 1 January to 15 March of
                // that year.
                DateTime todayDate = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                txtFromDate.Text = new DateTime(todayDate.Year, 1, 1).ToShortDateString();
                txtToDate.Text   = todayDate.ToShortDateString();

                // If the company has a custom layout for this report, the choice is shown and
                // preselected (index 1); otherwise the row is hidden and index 0 is used.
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

                HtmlImage ajaxImage = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxImage != null) { ajaxImage.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath); }

                // Called directly with null arguments so the window size and export row match the
                // initially selected Screen option.
                ddlSendTo_SelectedIndexChanged(null, null);


                bfReports.FillShippingTypesSelectOptions(ddlShippingTypes);

                var entityTypes = new List<eEntityType>() { eEntityType.Customer };
                // Only document types for customer entities are offered, which matches the
                // customer filter in runRpt.
                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, entityTypes, true);

            }


            RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);
            RegisterTextboxHelp(txtEntityFromCode, wucEntityHelpListFromCode);
            RegisterTextboxHelp(txtEntityToCode, wucEntityHelpListToCode);
            RegisterTextboxHelp(txtUserFrom, wucUserHelpListFrom);
            RegisterTextboxHelp(txtUserTo, wucUserHelpListTo);
            RegisterTextboxHelp(txtSalesPersonFromCode, wucSalesPersonHelpListFromCode);
            RegisterTextboxHelp(txtSalesPersonToCode, wucSalesPersonHelpListToCode);

            OverrideFormKeyEscape(Window.GetCloseScript());

            var docScript = bfReports.GetDropdownListClientScript(ddlDocumentType);
            ScriptManager.RegisterStartupScript(this, GetType(), "documentTypesDropdownInitScript", docScript, true);

            var sTypesScript = bfReports.GetDropdownListClientScript(ddlShippingTypes);
            ScriptManager.RegisterStartupScript(this, GetType(), "shippingTypesDropdownInitScript", sTypesScript, true);
        }
        
        /// <summary>
        /// Finds the total for docs.EntityCode, or creates one from docs' customer and document
        /// fields, then adds this relation's day difference and recomputes the average. Example:
        /// relations of 10 and 15 days give numDays 25 and numDocuments 2, and Math.Round on a
        /// decimal rounds 12.5 to even, so AverageDays is 12.
        /// </summary>
        private void AddEntityValues(cEntityAverageDays docs)
        {
            cEntityAverageDays entity = null;
            bool isNew = false;
            // Linear search, so each call scans all totals built so far.
            var entityFilter = listEntityAverageDays.Where(ad => ad.EntityCode == docs.EntityCode );

            if (entityFilter.Any())
            {
                entity = entityFilter.First();
            }
            else
            {
                isNew = true;
                entity = new cEntityAverageDays()
                {
                    EntityCode = docs.EntityCode,
                    EntityName = docs.EntityName,
                    EntityBalance = docs.EntityBalance,
                    EntityCreditLimit = docs.EntityCreditLimit,
                    Discount1 = docs.Discount1,
                    Discount2 = docs.Discount2,
                    PaymentCondition = docs.PaymentCondition,
                    DocumentDate = docs.DocumentDate,
                    DocumentRelationDate = docs.DocumentRelationDate,
                    DocumentCode = docs.DocumentCode,
                    DocumentNumber = docs.DocumentNumber,
                    DocumentRelationCode = docs.DocumentRelationCode,
                    DocumentRelationNumber = docs.DocumentRelationNumber
                };
            }

            // Both dates are passed in as whole dates, so TotalDays is a whole number. The result
            // is negative if the related document is dated before the sale document.
            TimeSpan ts = docs.DocumentRelationDate - docs.DocumentDate;
            entity.numDays += (int)ts.TotalDays;
            entity.numDocuments++;

            if (entity.numDocuments > 0)
            {
                entity.AverageDays = (int)Math.Round((decimal)entity.numDays / entity.numDocuments);
            }

            // A new total is added only after its first relation has been counted, so every total
            // in the list has at least one document.
            if (isNew)
            {
                listEntityAverageDays.Add(entity);
            }
        }


        /// <summary>
        /// Only the "Confirm" command acts, and only when both the document type and shipping type
        /// selections pass validation. The progress box script is registered before the work starts
        /// on another thread.
        /// </summary>
        void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm" )
                if (bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes) && bfReports.SelectionIsValid(ddlShippingTypes, cvShippingTypes))
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this), command), true);
                    // The request is stored so the worker thread can include it when it logs
                    // exceptions.
                    PageRequest = Page.Request;
                    Global.CallMethodInANewThread(ProcessReport);
                }
        }
        /// <summary>
        /// Request saved by wucButton_OnCommand for exception logging in ProcessReport.
        /// </summary>
        HttpRequest PageRequest;

        /// <summary>
        /// Runs on a worker thread and drives a two-step progress box: prepare, then print or
        /// export. Query or layout failures and output failures are logged as fatal errors and end
        /// with an error message in the progress box. On success, the box either runs the script
        /// that opens the viewer or just closes.
        /// </summary>
        private void ProcessReport()
        {

            String reportJs = "";

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false);

            // Get date fields
            fromDate = WebUIBaseDefinitions.ConvertToDateTime( txtFromDate.Text , System.Data.SqlTypes.SqlDateTime.MinValue.Value).Value;
            // An empty or invalid To date falls back to one day before the SQL maximum, so adding
            // a day stays within the SqlDateTime range. For example, a To date of 31/12 gives 1
            // January of the next year at midnight.
            toDate = WebUIBaseDefinitions.ConvertToDateTime( txtToDate.Text, System.Data.SqlTypes.SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1);

            // Get selection by warehouse
            warehouseFromCode = txtWarehouseFromCode.Text;
            warehouseToCode = txtWarehouseToCode.Text;
            // Get selection by entity
            entityFromCode = txtEntityFromCode.Text;
            entityToCode = txtEntityToCode.Text;
            // Get selection by terminal
            terminalFromCode = txtTerminalFromCode.Text;
            terminalToCode = txtTerminalToCode.Text;
            // Get selection by user
            userFromCode = txtUserFrom.Text;
            userToCode = txtUserTo.Text;
            // Get selection by sales person
            salesPersonFromCode = txtSalesPersonFromCode.Text;
            salesPersonToCode = txtSalesPersonToCode.Text;

            // Incremented before export so that this run's file and viewer window use a new ID.
            ViewState["salesAverageDaysByCustomerWindowID"] = Convert.ToInt32(ViewState["salesAverageDaysByCustomerWindowID"]) + 1;

            // The read-only database is chosen by the last day included in the report, not by the
            // exclusive bound.
            DorneTiaDataContext reportCompanyDatabase = GetReadOnlyDatabase(toDate.AddDays(-1));

            Exception Error = null;
            // Run report
            try
            {
                // Any exception from the query or from running the layout is kept in Error and
                // handled after the progress step changes.
                runRpt(reportCompanyDatabase);
            }
            catch (Exception ex)
            {
                Error = ex;
            }

            // so print the report
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false);

            // Print or export the report
            if (Error == null)
            {

                Exception Error2 = null;
                
                // Printer output goes straight to the terminal's report printer; every other
                // choice is exported using the selected document format.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (int)eReportSendTo.Printer)
                {
                    Error2 = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    Error2 = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["salesAverageDaysByCustomerWindowID"]);
                    if (Error2 == null)
                    {
                        // The window name includes the counter, so a new run does not reuse the
                        // previous viewer window.
                        reportJs = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["salesAverageDaysByCustomerWindowID"]?.ToString(), "|SalesAverageDaysByCustomerReport", ReportMethod.FullHTTPExportFilename));
                    }

                }

                // Clear the ActiveReport generated object and class
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                if (Error2 != null)
                {
                    LogTools.Add(LogTools.eType.FatalError, Error2.Message, Global.GetFormatedException(Error2, PageRequest));
                    // The error text depends on whether the report was being printed or exported.
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, (Convert.ToByte(ddlSendTo.SelectedValue) == (int)eReportSendTo.Printer) ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
                    return;
                }

            }
            else
            {
                LogTools.Add(LogTools.eType.FatalError, Error.Message, Global.GetFormatedException(Error, PageRequest));
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }

            // Only a successful export produces a script; printing just closes the progress box.
            if (!String.IsNullOrEmpty(reportJs)) { ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, reportJs); }
            else { ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "", false, false, ""); }
        }

        /// <summary>
        /// Builds the report: for each customer, the average number of days between its closed,
        /// not deleted sale documents of the chosen period and ranges and the documents that
        /// settled them (the targets of their document relations, e.g. receipts), for the customers
        /// whose credit limit is in the chosen range and whose average reaches the minimum days.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Clears any earlier message before the query runs.
            wucMessagePanel1.ClearMessage();

            // Empty range boxes take the broad bounds that BindReport fills in, and a range equal
            // to those bounds is not filtered.
            if (String.IsNullOrEmpty(warehouseFromCode)) warehouseFromCode = "0";
            if (String.IsNullOrEmpty(warehouseToCode)) warehouseToCode = "9999";
            if (String.IsNullOrEmpty(entityFromCode)) entityFromCode = "0";
            if (String.IsNullOrEmpty(entityToCode)) entityToCode = "9999999";
            if (String.IsNullOrEmpty(terminalFromCode)) terminalFromCode = "0";
            if (String.IsNullOrEmpty(terminalToCode)) terminalToCode = "9999";
            if (String.IsNullOrEmpty(userToCode)) userToCode = "ZZZZZZZZZZ";
            if (String.IsNullOrEmpty(salesPersonToCode)) salesPersonToCode = "ZZZ";

            // An empty credit limit box means no bound on that side; the upper default is the one
            // Page_Load shows.
            decimal creditLimitFrom = WebUIBaseDefinitions.ConvertToDecimal(txtCreditLimitFrom.Text);
            decimal creditLimitTo = String.IsNullOrEmpty(txtCreditLimitTo.Text) ? 10000000000m : WebUIBaseDefinitions.ConvertToDecimal(txtCreditLimitTo.Text);
            // Rows whose average is below this value are dropped after the totals are built.
            int minimumDays = WebUIBaseDefinitions.ConvertToInt(txtMinimDays.Text);

            // Content caching is turned on because a document number is formatted twice for each
            // relation in the loop below.
            BFDocument bfDocument = new BFDocument(reportCompanyDatabase, generalConfiguration);
            bfDocument.KeepContentInCache();

            // The view gives one row per document and tax, so the document columns are read
            // distinct.
            var documents = reportCompanyDatabase.ViewReportDocumentHeaders
                .Where(vrdh => vrdh.DocumentDate >= fromDate && vrdh.DocumentDate < toDate &&
                               vrdh.TransactionType == (byte)eTransactionType.Sale &&
                               vrdh.EntityType == (byte)eEntityType.Customer &&
                               vrdh.IsDeleted == false && vrdh.IsClosed == true);

            // Non-numeric range text makes Convert.ToInt32 throw, and ProcessReport reports that
            // as a running error. A document without a warehouse is compared as warehouse 0.
            if (warehouseFromCode != "0" || warehouseToCode != "9999")
            {
                int fromWarehouse = Convert.ToInt32(warehouseFromCode), toWarehouse = Convert.ToInt32(warehouseToCode);
                documents = documents.Where(vrdh => (vrdh.WarehouseSourceCode ?? 0) >= fromWarehouse && (vrdh.WarehouseSourceCode ?? 0) <= toWarehouse);
            }

            if (terminalFromCode != "0" || terminalToCode != "9999")
            {
                int fromTerminal = Convert.ToInt32(terminalFromCode), toTerminal = Convert.ToInt32(terminalToCode);
                documents = documents.Where(vrdh => (vrdh.TerminalCode ?? 0) >= fromTerminal && (vrdh.TerminalCode ?? 0) <= toTerminal);
            }

            if (entityFromCode != "0" || entityToCode != "9999999")
            {
                int fromEntity = Convert.ToInt32(entityFromCode), toEntity = Convert.ToInt32(entityToCode);
                documents = documents.Where(vrdh => (vrdh.EntityCode ?? 0) >= fromEntity && (vrdh.EntityCode ?? 0) <= toEntity);
            }

            // userFromCode has no default, so an empty lower bound compares below any user code
            // and leaves that side open.
            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                documents = documents.Where(vrdh => String.Compare(vrdh.UserCode, userFromCode) >= 0 && String.Compare(vrdh.UserCode, userToCode) <= 0);
            }

            if (salesPersonFromCode != "" || salesPersonToCode != "ZZZ")
            {
                // A document without a sales person is compared as an empty code, so it is kept
                // whenever the lower bound is empty.
                documents = documents.Where(vrdh => String.Compare(vrdh.SalesPersonCode ?? "", salesPersonFromCode) >= 0 && String.Compare(vrdh.SalesPersonCode ?? "", salesPersonToCode) <= 0);
            }

            (List<string> valuesList, bool isAllSelected) selectedShippingTypes = bfReports.GetSelectedOptions(ddlShippingTypes, false);
            if (!selectedShippingTypes.isAllSelected)
            {
                // A document without a shipping type is kept only if an empty code is among the
                // selected values.
                documents = documents.Where(vrdh => selectedShippingTypes.valuesList.Contains(vrdh.ShippingTypeCode ?? ""));
            }

            // The document type filter always applies: only the chosen types are reported.
            (List<string> valuesList, bool isAllSelected) selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);
            documents = documents.Where(vrdh => selectedDocumentTypeCodes.valuesList.Contains(vrdh.DocumentTypeCode));

            // A customer without a credit limit is compared as 0, so it drops out when the lower
            // bound is above zero.
            documents = documents.Where(vrdh => (vrdh.EntityCreditLimit ?? 0) >= creditLimitFrom && (vrdh.EntityCreditLimit ?? 0) <= creditLimitTo);

            // ToList runs the query here. The sale documents are needed again in memory below,
            // both for their IDs and for their customer data.
            var sourceDocuments = documents.Select(vrdh => new
            {
                vrdh.DocumentHeaderID,
                vrdh.DocumentTypeCode,
                vrdh.DocumentDate,
                vrdh.EntityCode,
                vrdh.EntityName,
                vrdh.EntityCreditLimit,
                vrdh.EntityTotalDebit,
                vrdh.EntityTotalCredit,
                vrdh.EntityDiscountPercentage1,
                vrdh.EntityDiscountPercentage2,
                vrdh.PaymentConditionDesignation
            }).Distinct().ToList();

            // IDs used to find the relations that point to these sale documents.
            List<int> sourceIDs = sourceDocuments.Select(sd => sd.DocumentHeaderID).ToList();

            // Each document that is not deleted and relates to one of these (a receipt is its
            // relation's source) is one settlement of it.
            var relations = (from dr in reportCompanyDatabase.DocumentRelations
                             join target in reportCompanyDatabase.DocumentHeaders on dr.SourceDocumentHeaderID equals target.ID
                             join targetType in reportCompanyDatabase.DocumentTypes on target.DocumentTypeID equals targetType.ID
                             where sourceIDs.Contains(dr.TargetDocumentHeaderID) && target.IsDeleted == false
                             select new { SourceDocumentHeaderID = dr.TargetDocumentHeaderID, target, TargetTypeCode = targetType.Code }).ToList();

            // Relations are handled in order of their related document's date, so the document
            // fields kept in each customer total come from that customer's earliest related
            // document.
            foreach (var relation in relations.OrderBy(r => r.target.DocumentDate))
            {
                // First always finds a match, because relations were selected by these same IDs.
                // The full header is loaded only to format the document number.
                var source = sourceDocuments.First(sd => sd.DocumentHeaderID == relation.SourceDocumentHeaderID);
                DocumentHeader sourceHeader = reportCompanyDatabase.DocumentHeaders.Single(dh => dh.ID == source.DocumentHeaderID);

                AddEntityValues(new cEntityAverageDays
                {
                    EntityCode = source.EntityCode ?? 0,
                    EntityName = source.EntityName,
                    EntityCreditLimit = source.EntityCreditLimit ?? 0,
                    EntityBalance = (source.EntityTotalDebit ?? 0) - (source.EntityTotalCredit ?? 0),
                    PaymentCondition = source.PaymentConditionDesignation ?? "",
                    Discount1 = source.EntityDiscountPercentage1 ?? 0,
                    Discount2 = source.EntityDiscountPercentage2 ?? 0,
                    DocumentCode = source.DocumentTypeCode,
                    DocumentNumber = bfDocument.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, sourceHeader),
                    DocumentDate = source.DocumentDate.Date,
                    DocumentRelationCode = relation.TargetTypeCode,
                    DocumentRelationNumber = bfDocument.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, relation.target),
                    DocumentRelationDate = relation.target.DocumentDate.Date
                });
            }

            // Only the customers that take at least the minimum days on average are reported.
            List<cEntityAverageDays> rows = listEntityAverageDays.Where(ead => ead.AverageDays >= minimumDays).ToList();

            // The custom layout is used when the custom report dropdown is set to Yes.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == (byte)eYesNo.Yes));
            rpt.Document.Printer.PrinterName = "";

            // Ordering by name uses the code as a tie-breaker, so customers with the same name
            // keep a stable order.
            if (Convert.ToByte(ddlOrder.SelectedValue) == (byte)eOrderBy.Code)
                rpt.DataSource = rows.OrderBy(ead => ead.EntityCode).ToList();
            else
                rpt.DataSource = rows.OrderBy(ead => ead.EntityName).ThenBy(ead => ead.EntityCode).ToList();
            // Restart is called after the data source is set and before the labels and filter
            // captions are applied.
            rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);

            // The value format label uses the local currency's document decimals.
            Currency localCurrency = new BFCurrency(reportCompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);

            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(localCurrency.DocumentDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblPercentageFormat", Global.GetPercentageStringFormat());

            // Each AddDynamicQuery line is a caption listing the filters actually applied, with
            // the defaulted bounds from above. ApplyDynamicQuery writes them to the report.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromCustomer") + " " + entityFromCode + " " + Resource.GetString("ReportToCustomer") + " " + entityToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.valuesList));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);

            if (TRSalesPerson.Visible)
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSalesPerson") + " " + salesPersonFromCode + " " + Resource.GetString("ReportToSalesPerson") + " " + salesPersonToCode);
            }

            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShippingTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedShippingTypes.valuesList));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportEntityCreditLimit") + ": " + Global.GetFormatedValue(creditLimitFrom) + " - " + Global.GetFormatedValue(creditLimitTo));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportMinimDays") + ": " + minimumDays);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " " + ddlOrder.SelectedItem.Text);

            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }

            ReportMethod.ApplyDynamicQuery(rpt);
            // Runs the layout over the data source; ProcessReport then prints or exports the
            // result.
            rpt.Run(false);
        }

       
        /// <summary>
        /// Skips reformatting while the validator fails. An emptied box is rewritten as a formatted
        /// zero, so runRpt then reads a lower bound of zero.
        /// </summary>
        protected void txtCreditLimitFrom_TextChanged(object sender, EventArgs e)
        {
            if (!cvCreditLimitFrom.IsValid) return;
            txtCreditLimitFrom.Text = Global.GetFormatedValue(Convert.ToDecimal(string.IsNullOrEmpty(txtCreditLimitFrom.Text) ? "0" : txtCreditLimitFrom.Text)); 
        }

        /// <summary>
        /// An emptied box is rewritten as a formatted zero, so runRpt then reads an upper bound of
        /// zero and not its empty-box default.
        /// </summary>
        protected void txtCreditLimitTo_TextChanged(object sender, EventArgs e)
        {
            if (!cvCreditLimitTo.IsValid)return;
            txtCreditLimitTo.Text = Global.GetFormatedValue(Convert.ToDecimal(String.IsNullOrEmpty(txtCreditLimitTo.Text) ? "0" : txtCreditLimitTo.Text)); 
        }

        
            
        /// <summary>
        /// Resizes the form to 580 by 360 for the chosen output and updates the export row and
        /// document format list. Page_Load also calls it on first load.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReportMethods.SetReportsFormWindowSize(580, 360, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }

        /// <summary>
        /// These values match the sentinels runRpt compares against, so an untouched range applies
        /// no filter.
        /// </summary>
        private void BindReport()
        {
            txtWarehouseFromCode.Text = "0";
            txtWarehouseToCode.Text = "9999";
            txtEntityFromCode.Text = "0";
            txtEntityToCode.Text = "9999999";
            txtTerminalFromCode.Text = "0";
            txtTerminalToCode.Text = "9999";
            txtUserFrom.Text = "";
            txtUserTo.Text = "ZZZZZZZZZZ";
            txtSalesPersonFromCode.Text = "";
            txtSalesPersonToCode.Text = "ZZZ";
        }

    }
}
