/*
 * Lists a customer's commercial documents for one tax payer ID and date range, and shows, prints
 * or exports them as a statement. The search button validates the filters, opens a progress box
 * and passes SearchDocuments to Global.CallMethodInANewThread. That method fills
 * ClientDocumentsList from the company database, an optional second company database and the SGF
 * Tickets yearly tables, and stores the list in session. It then has the progress box post back
 * through lbRefresh, whose handler rebinds the grid and shows the balance. OnInit restores the
 * list from session on each postback, and the grid reads it through ClientDocumentsListValues.
 * Selecting a row opens a signed electronic copy, a transaction report or a document preview,
 * while print and export turn the same list into a PDF report or a semicolon-separated file.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Unit = System.Web.UI.WebControls.Unit;
using ValleBex;

using DorneTia;
using Web.BusinessFunctions;
using static Web.LogTools;
using Web.ReportTools;
using Web.WebUserControls;

namespace Web.SYVIRIO
{
    public partial class CurrentAccountPrint : WebUIBasePage
    {
        #region Variables

        public override string PageOptionID { get { return "mwiCurrentAccountPrint"; } }

        /// <summary>
        /// Session key under which the search results are kept between requests.
        /// LoadClientDocuments, SearchDocuments and the grid's data source all go through this one
        /// key, so it must stay the same in all of them.
        /// </summary>
        private string SESSION_NAME_MWI_CURRENT_ACCOUNT_PRINT_CLIENT_DOCUMENTS_LIST = "MWICurrentAccountPrintClientDocumentsList";

        private BusinessFunctions.BFMWI BFMWI;

        private BusinessFunctions.BFDocument bfDoc;

        private ReportTools.ReportMethods ReportMethod = new ReportTools.ReportMethods();

        /// <summary>
        /// Cell indexes into a grid row, used only by RowDataBound. They must match the cell layout
        /// that wucFileList1 builds from the fields added in Page_Load, so adding or moving a field
        /// means checking these numbers.
        /// </summary>
        private class eColumn
        {
            public const int DocumentInfo = 3;
            public const int Total = 4;
        }

        /// <summary>
        /// Working copy of the search results for the current request. It starts empty on every
        /// request and is replaced by the session copy in LoadClientDocuments, so handlers that run
        /// after OnInit see the last search.
        /// </summary>
        private List<cDocument> ClientDocumentsList = new List<cDocument>();

        /// <summary>
        /// One statement line, built either from a company document header (AddDocuments) or from
        /// an SGF Tickets invoice or credit row (AddDocumentsFromSGFTickets). UniqueID is the grid
        /// key; ID and TransactionID decide what selecting the row opens; the FC_ fields and
        /// IsCredit are filled only for SGF Tickets rows. Source is set only for SGF Tickets rows,
        /// so rows from AddDocuments keep the enum's default value. DocumentTotal is already
        /// signed, with credits negative, so a plain sum gives the balance.
        /// </summary>
        public class cDocument
        {
            public int UniqueID = 0;
            public int ID = 0;
            public int UserAccountID = 0;
            public DateTime DocumentDate = DateTime.MinValue;
            public decimal DocumentTotal = 0;
            public string EntityName = "";
            public string DocumentInfo = "";
            public long TransactionID = 0;
            public int DocumentSerialID = 0;
            public int? EntityID;
            public eMWIDocumentSource Source;
            public int FC_IdFactura = 0;
            public string StoreCode = null;
            public DateTime FC_FechaAlta = DateTime.MinValue;
            public bool IsCredit = false;
            public eEntityElectronicDocumentsType EntityElectronicDocumentsType = eEntityElectronicDocumentsType.None;
        }

        #endregion

        #region ClientDocumentsList

        /// <summary>
        /// Function that returns the Document List
        /// </summary>
        public List<cDocument> ClientDocumentsListValues
        {
            // The grid is given this property's name in InitList and reads its rows through it.
            // Each read first syncs the field with the session copy.
            get
            {
                LoadClientDocuments();
                return ClientDocumentsList;
            }
        }

        /// <summary>
        /// Load ClientDocumentsList from a session var if it's null. Also, if needed force Info loading
        /// </summary>
        /// <param name="ForceLoad">If true, force the info loading from database</param>
        public void LoadClientDocuments(bool ForceLoad = false)
        {
            // When ForceLoad is true or nothing is in session yet, the session slot is pointed at
            // the field's current list. Otherwise the field is replaced by the session list, so
            // later changes to either one affect the same object.
            if (Session[SESSION_NAME_MWI_CURRENT_ACCOUNT_PRINT_CLIENT_DOCUMENTS_LIST] == null || ForceLoad)
            {
                // On a forced load the field still holds the new empty list from its initializer,
                // so this resets the stored results. A first visit to the page therefore starts
                // with an empty grid instead of the previous search.
                Session[SESSION_NAME_MWI_CURRENT_ACCOUNT_PRINT_CLIENT_DOCUMENTS_LIST] = ClientDocumentsList;
            }
            else
            {
                ClientDocumentsList = (List<cDocument>)Session[SESSION_NAME_MWI_CURRENT_ACCOUNT_PRINT_CLIENT_DOCUMENTS_LIST];
            }
        }

        #endregion

        #region OnInit

        protected override void OnInit(EventArgs e)
        {
            // All three action buttons share one handler, which switches on the command name given
            // in InitButton in Page_Load.
            wucSeeStatement.OnButtonClick += wucButton_OnCommand;
            wucPrintStatement.OnButtonClick += wucButton_OnCommand;
            wucExportToExcel.OnButtonClick += wucButton_OnCommand;

            wucFileList1.OnCommand += wucFileList1_ControlCommand;

            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Search");

            base.OnInit(e);

            // The business objects are created on every request, postbacks included. BFMWI
            // supplies the currency decimals and configuration that most handlers below use.
            BFMWI = new BusinessFunctions.BFMWI(Database, CompanyDatabase, CurrentSession.ApplicationInfo, generalConfiguration);
            bfDoc = new BusinessFunctions.BFDocument(CompanyDatabase, generalConfiguration);

            // On a first GET this resets the session list; on a postback it restores it. Doing it
            // in OnInit means the list is ready before the button, grid and refresh events read
            // ClientDocumentsList.
            LoadClientDocuments(!IsPostBack);
        }

        #endregion

        #region OnLoad

        protected void Page_Load(object sender, EventArgs e)
        {
            // Messages from the previous request are cleared first, so any warning shown comes
            // from the current request only.
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                wucSeeStatement.InitButton("SeeStatement", "", wucButton.eType.Search);
                wucPrintStatement.InitButton("PrintStatement", "", wucButton.eType.Orange);
                wucExportToExcel.InitButton("ExportToExcel", "", wucButton.eType.Orange);
                wucButtonExit.InitButton("Exit", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonExit.OnClick = Window.GetCloseScript();

                // The grid gets five fields. ID and UniqueID are hidden; DocumentInfo is drawn by
                // the page (CellDrawEvent) and DocumentTotal is reformatted in RowDataBound.
                wucFileList1.AddField(new cListField { DataField = "ID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField("DocumentDate", Resource.GetString("MWICurrentAccountDate"), true, Unit.Empty, HorizontalAlign.Center, "{0:d} {0:t}", "", true, typeof(DateTime));
                wucFileList1.AddField("DocumentInfo", Resource.GetString("MWICurrentAccountDocumentInformation"), true, new Unit(550, UnitType.Pixel), HorizontalAlign.Left, "", "", true, typeof(string)).CellDrawEvent = true;
                wucFileList1.AddField("DocumentTotal", Resource.GetString("MWICurrentAccountDocumentTotal"), true, new Unit(100, UnitType.Pixel), HorizontalAlign.Right, "", "", true, typeof(decimal));
                wucFileList1.AddField(new cListField { DataField = "UniqueID", Visible = false, FieldType = typeof(int) });
                wucFileList1.strContextTypeName = this.GetType().BaseType.FullName;
                wucFileList1.OverrideEnterKey = false;
                wucFileList1.OverrideEscapeKey = false;
                // The grid is bound to the ClientDocumentsListValues property, sorted by
                // DocumentDate and keyed by UniqueID, so selection events pass a UniqueID back to
                // wucFileList1_ControlCommand.
                wucFileList1.InitList("ClientDocumentsListValues", "DocumentDate", "UniqueID", false, false, true, null, 10, new Unit(100, UnitType.Percentage));

                txtFromDateFilter.Focus();
                // The default upper bound is the day before the current working date; the lower
                // bound is left for the user to enter.
                txtToDateFilter.Text = Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).AddDays(-1).ToShortDateString();
                // The balance box starts at zero, formatted with the local currency's document
                // decimals, until lbRefresh_Click sums a search.
                txtBalance.Text = Global.GetFormatedValue(0, BFMWI.LocalCurrency.DocumentDecimals, true);

                var ajaxprogress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxprogress != null)
                    ajaxprogress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
            }

            // Attached on every request, not only the first: event handlers added with += are not
            // kept between requests, and rows are bound again on postbacks.
            wucFileList1.OnRowDataBound += (o, ea) => RowDataBound(o, ea);
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #endregion

        #region events

        /// <summary>
        /// Sets the full DocumentInfo text as the cell's tooltip, since that column has a fixed
        /// 550-pixel width. It then rewrites the total with the local currency's decimals, so the
        /// grid shows the same precision as the balance and the report.
        /// </summary>
        private void RowDataBound(object sender, GridViewRowEventArgs e)
        {
            e.Row.Cells[eColumn.DocumentInfo].Attributes.Add("title", DataBinder.Eval(e.Row.DataItem, "DocumentInfo").ToString());
            decimal total = Convert.ToDecimal(DataBinder.Eval(e.Row.DataItem, "DocumentTotal"));
            e.Row.Cells[eColumn.Total].Text = total.ToString(Global.GetValueStringFormat(BFMWI.LocalCurrency.DocumentDecimals, true));
        }

        /// <summary>
        /// Handles grid commands. For Select it finds the row by UniqueID and picks what to open in
        /// this order: any validation error ends the handler, then a signed electronic copy, then a
        /// data warehouse transaction report, then a document preview. Returning false or returning
        /// early after the signed copy also skips the UpdateFileList call at the end. Commands
        /// other than Select only clear the message panel.
        /// </summary>
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            if (command == wucFileList.eCommandType.Select)
            {
                // UniqueIDs come from the list count at insert time, so at most one row matches. A
                // missing row (for example after the session list was replaced) gives null and
                // nothing is opened.
                var document = ClientDocumentsList.Where(d => d.UniqueID == Convert.ToInt32(ItemID)).SingleOrDefault();
                if (document != null)
                {
                    string output_Error = "";
                    string output_FullHTTPExportFilename = "";
                    BusinessFunctions.BFDocument bfdoc = new BusinessFunctions.BFDocument(CompanyDatabase, generalConfiguration);

                    // Rows from SGF Tickets have ID 0 and no entity, and they are passed to this
                    // check like any other row. The out values carry an error resource key or the
                    // download URL of the signed file.
                    var resultValidatePrint = bfdoc.ValidatePrintingElectronicDocuments(CurrentSession.ApplicationInfo, Resource, CurrentSession.Company, document.ID, document.UserAccountID, document.EntityID, document.DocumentSerialID, CurrentSession.Path.HTTP.DownloadPage, true, false, out output_Error, out output_FullHTTPExportFilename);
                    if(!string.IsNullOrEmpty(output_Error))
                    {
                        MessageBox.Show(this, "DocumentIssueCantPrintEletronicDocuments", "", Resource.GetString(output_Error), "");
                        return false;
                    }

                    // When the signed content may be printed, that stored file is opened as-is and
                    // no new report is built. The window name has the current tick count, so each
                    // click opens its own window.
                    if (resultValidatePrint == eCanPrintDocumentResult.YesUsingSignedContent)
                    {
                        new ReportTools.ReportMethods().OpenReportWindow(this, string.Format("ViewReport{0}", DateTime.Now.Ticks), Resource.GetString("MWIDocumentIssueDocumentPreviewWindowTitle"), output_FullHTTPExportFilename, false, true);
                        return true;
                    }

                    // A non-zero TransactionID exists only for rows that AddDocuments linked to a
                    // data warehouse transaction, and those open the transaction report. Other
                    // rows with a document header ID open a preview. SGF Tickets rows have
                    // neither, so nothing is opened for them.
                    if (document.TransactionID != 0)
                        ShowDocument(document.StoreCode, document.TransactionID);
                    else if (document.ID > 0)
                        PreviewDocument(document.ID);
                }
            }
            else
            {
                wucMessagePanel1.ClearMessage();
            }

            wucFileList1.UpdateFileList();
            return true;
        }

        #endregion

        #region PreviewDocument

        /// <summary>
        /// Builds a preview of one company document and opens it in a new window, logging the start
        /// and the elapsed time. The Single calls throw if the header or its user account is
        /// missing, and nothing here catches that.
        /// </summary>
        private void PreviewDocument(int documentHeaderID)
        {
            var totalTimeWatch = new Stopwatch();
            totalTimeWatch.Start();

            Global.LogOperation(CurrentSession, generalConfiguration.LogOperations, eOperationLogType.MWI, string.Format("CurrentAccountPrint - PreviewDocument - Started - documentHeaderID: {0} ", documentHeaderID));

            DocumentHeader documentHeader = CompanyDatabase.DocumentHeaders.Where(dh => dh.ID.Equals(documentHeaderID)).Single();

            var bfprint = new BusinessFunctions.BFPrint(CompanyDatabase, CurrentSession.ApplicationInfo);

            // The preview uses the terminal configuration stored on the document and the user
            // account that issued it, not the current session's. With Archive false, nothing is
            // stored; with GeneratePreviewScript, the result is a preview file.
            var generateAndPrintReportOptions = new BusinessFunctions.BFPrint.cGenerateAndPrintReportOptions
            {
                Company = CurrentSession.Company,
                TerminalConfiguration = documentHeader.TerminalConfiguration,
                UserAccount = CompanyDatabase.UserAccounts.Single(ua => ua.ID.Equals(documentHeader.UserAccountID)),
                Path = CurrentSession.Path,
                Resource = CompanyResource,
                DocumentHeader = documentHeader,
                Archive = false,
                DocumentPrintOptions = eDocumentPrintOptions.GeneratePreviewScript,
            };

            bfprint.GenerateAndPrintReport(generateAndPrintReportOptions);

            // Only the first exported file is opened; when nothing was exported, no window opens.
            if (bfprint.listFullHTTPExportFilename.Any())
                new ReportTools.ReportMethods().OpenReportWindow(this, "DocumentPreview" + DateTime.Now.Ticks.ToString(), Resource.GetString("MWIDocumentIssueDocumentPreviewWindowTitle"), bfprint.listFullHTTPExportFilename.First(), false, true);

            Global.LogOperation(CurrentSession, generalConfiguration.LogOperations, eOperationLogType.MWI, string.Format("CurrentAccountPrint - PreviewDocument - Ended - documentHeaderID: {0} - Total time: {1}ms ", documentHeaderID, totalTimeWatch.ElapsedMilliseconds));

        }

        #endregion

        #region ValidateFields

        /// <summary>
        /// Checks the filters in a fixed order: from date, to date, then tax payer ID. It stops at
        /// the first failure, marks that field's validator invalid, focuses the field and shows the
        /// general warning. It does not compare the two dates; with a reversed range AddDocuments
        /// drops every document and the SGF Tickets year loop does not run.
        /// </summary>
        private bool ValidateFields()
        {
            DateTime tempFromDate;
            if (!DateTime.TryParse(txtFromDateFilter.Text, out tempFromDate))
            {
                rfvFromDateFilter.IsValid = false;
                txtFromDateFilter.Focus();
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);
                return false;
            }

            DateTime tempToDate;
            if (!DateTime.TryParse(txtToDateFilter.Text, out tempToDate))
            {
                rfvToDateFilter.IsValid = false;
                txtToDateFilter.Focus();
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);
                return false;
            }

            if (string.IsNullOrWhiteSpace(txtTaxPayerIDFilter.Text))
            {
                rfvTaxPayerIDFilter.IsValid = false;
                txtTaxPayerIDFilter.Focus();
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);
                return false;
            }

            return true;
        }

        #endregion

        #region wucButton_OnCommand

        /// <summary>
        /// Every command ends with UpdateFileList, whether or not validation passed, so the grid is
        /// redrawn from the current list each time.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "SeeStatement":
                    {
                        if (!ValidateFields())
                        {
                            break;
                        }

                        //Open ProcessBox
                        ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), "Search"), true);
                        // The progress box script is registered before the worker starts, so the
                        // client shows it when this postback returns. SearchDocuments then reports
                        // its progress and triggers the lbRefresh postback when it ends.
                        Global.CallMethodInANewThread(SearchDocuments);
                        break;
                    }
                case "PrintStatement":
                    {
                        if (!ValidateFields())
                        {
                            break;
                        }

                        // Print and export work on the list from the last search, not on a new
                        // query; validation only makes sure the filter boxes still hold usable
                        // values.
                        PrintStatement();
                        break;
                    }
                case "ExportToExcel":
                    {
                        if (ValidateFields())
                        {
                            ExportToExcel();
                        }
                        break;
                    }
            }

            wucFileList1.UpdateFileList();
        }

        /// <summary>
        /// Rebuilds the result list from all sources and publishes it to session. It runs outside
        /// the request thread and only updates the progress box; the grid and balance are refreshed
        /// later by the lbRefresh postback it triggers.
        /// </summary>
        private void SearchDocuments()
        {
            //Update ProcessBox
            ProgressBox.SetInfo(this, ProgressBox.eStates.Running, 0, 1, Resource.GetString("MWIDocumentSelectionSearching"));

            // These conversions cannot fail here because ValidateFields has already parsed the
            // same texts with DateTime.TryParse.
            DateTime fromDate = System.Convert.ToDateTime(txtFromDateFilter.Text);
            DateTime toDate = System.Convert.ToDateTime(txtToDateFilter.Text);

            // The database used for company documents is chosen by GetReadOnlyDatabase from the
            // upper date, and the log lines are tagged when it is a read-only one. The SGF Tickets
            // search does not use this connection.
            var dbReadOnly = GetReadOnlyDatabase(toDate);
            var readOnlyLog = IsReadOnlyDatabase(dbReadOnly) ? " (ReadOnly)" : "";

            Stopwatch totalTimeWatch = new Stopwatch();
            totalTimeWatch.Start();
            Global.LogOperation(CurrentSession, generalConfiguration.LogOperations, eOperationLogType.MWI, string.Format("CurrentAccountPrint - SearchDocuments{0} - Started - FromDate: {1}, ToDate: {2}, TaxPayerID: {3} ", readOnlyLog, fromDate, toDate, txtTaxPayerIDFilter.Text));

            // The list is cleared in place, so the object shared with session is emptied and
            // refilled rather than replaced. UniqueIDs then restart at 0.
            ClientDocumentsList.Clear();
            // Only the current company's documents get data warehouse references; the optional
            // second company, read through Peltetor4CompanyID, is listed with document numbers
            // only.
            bool allRead = AddDocuments(dbReadOnly, fromDate, toDate, txtTaxPayerIDFilter.Text, true, null, ref ClientDocumentsList);
            if (BFMWI.MWIGeneralConfiguration.Peltetor4CompanyID != null)
                allRead &= AddDocuments(dbReadOnly, fromDate, toDate, txtTaxPayerIDFilter.Text, false, BFMWI.MWIGeneralConfiguration.Peltetor4CompanyID.Value, ref ClientDocumentsList);
            // The compound &= always runs the call on its right, so a failed source does not stop
            // the later ones; allRead just records that at least one failed.
            allRead &= AddDocumentsFromSGFTickets(fromDate, toDate, txtTaxPayerIDFilter.Text, ref ClientDocumentsList);

            // Stored again so the lbRefresh postback, which restores the list in OnInit, sees the
            // new results.
            Session[SESSION_NAME_MWI_CURRENT_ACCOUNT_PRINT_CLIENT_DOCUMENTS_LIST] = ClientDocumentsList;

            Global.LogOperation(CurrentSession, generalConfiguration.LogOperations, eOperationLogType.MWI, string.Format("CurrentAccountPrint - SearchDocuments{0} - Ended - FromDate: {1}, ToDate: {2}, TaxPayerID: {3} - Total time: {4}ms ", readOnlyLog, fromDate, toDate, txtTaxPayerIDFilter.Text, totalTimeWatch.ElapsedMilliseconds));

            //Update ProcessBox
            // A source that could not be read is shown as an error; its OK still lists what was found.
            if (!allRead)
                ProgressBox.SetInfo(this, ProgressBox.eStates.Error, -1, -1, Resource.GetString("MWICurrentAccountPrintErrorSearching"), false, false, Page.ClientScript.GetPostBackEventReference(lbRefresh, "") + ";");
            else
                ProgressBox.SetInfo(this, ProgressBox.eStates.ExecuteScriptAndClose, 0, 0, "", false, false, Page.ClientScript.GetPostBackEventReference(lbRefresh, ""));
        }

        /// <summary>
        /// Runs from the postback that SearchDocuments adds to the progress box script. It rebinds
        /// the grid and shows the sum of the signed totals; for example an invoice of 100 and a
        /// credit of 30 give a balance of 70.
        /// </summary>
        protected void lbRefresh_Click(object sender, EventArgs e)
        {
            wucFileList1.UpdateFileList();

            decimal totalBalance = ClientDocumentsList.Select(c => c.DocumentTotal).Sum();
            txtBalance.Text = Global.GetFormatedValue(totalBalance, BFMWI.LocalCurrency.DocumentDecimals, true);
        }

        /// <summary>
        /// Add Peltetor documents
        /// </summary>
        /// <param name="conn">Company database</param>
        /// <param name="fromDate">From date filter</param>
        /// <param name="toDate">To date filter</param>
        /// <param name="taxPayerID">Tax payer ID</param>
        /// <param name="companyID">Read documents from a concole if it has a value, otherwise read documents from current console</param>
        /// <param name="listDocuments">List of documents that will be filled</param>
        /// <returns>Returns true if all ok</returns>
        private bool AddDocuments(DorneTiaDataContext conn, DateTime fromDate, DateTime toDate, string taxPayerID, bool getReferenceFromDataWarehouse, int? companyID, ref List<cDocument> listDocuments)
        {
            // Any exception, from opening the other company's database to a missing type or
            // serial, is logged and returns false. The rows added before the failure stay in
            // listDocuments.
            try
            {
                // For another company, the connection string is built from its Companies row, and
                // this method opens its own context, which it disposes after the loop.
                if (companyID != null)
                {
                    ValleBex.Company company = Database.Companies.Where(c => c.ID == companyID).SingleOrDefault();
                    conn = new DorneTiaDataContext(DatabaseTools.GetCompanyDatabaseConnectionString(company));
                }

                // Only document types whose SAF-T code is in the commercial document group for the
                // company's certification country are kept.
                string[] documentTypesCodeSAFTToCheck = CertificationTools.GetSAFTDocumentsCodeFromGroup(CurrentSession.CompanyCertificationCountry, new eDocumentTypeSAFTGroup[] { eDocumentTypeSAFTGroup.ComercialDocument });

                // Types and serials are loaded once into dictionaries so the loop does no
                // per-document queries for them. Add throws on a repeated ID.
                Dictionary<int, DocumentType> dicDocumentTypes = new Dictionary<int, DocumentType>();
                foreach (var dt in conn.DocumentTypes)
                {
                    dicDocumentTypes.Add(dt.ID, dt);
                }

                Dictionary<int, DocumentSerial> dicDocumentSerials = new Dictionary<int, DocumentSerial>();
                foreach (var ds in conn.DocumentSerials)
                {
                    dicDocumentSerials.Add(ds.ID, ds);
                }

                // The database does only the tax payer, closed and not-deleted filter. Dates and
                // SAF-T codes are checked in memory inside the loop below.
                var dhLinq = from dh in conn.DocumentHeaders
                             where dh.EntityTaxPayerID.Equals(taxPayerID) && dh.IsClosed && !dh.IsDeleted
                             select new
                             {
                                 dh.ID,
                                 dh.DocumentTypeID,
                                 dh.EntityType,
                                 dh.DocumentDate,
                                 dh.DocumentYear,
                                 dh.EntityID,
                                 dh.EntityName,
                                 dh.IsClosed,
                                 dh.IsDeleted,
                                 dh.Total,
                                 dh.DocumentNumber,
                                 dh.SourceWarehouseID,
                                 dh.DocumentSerialID,
                                 dh.ApplicationSerialNumber,
                                 dh.DocumentNumberPartNumber,
                                 dh.DocumentNumberPartSerial,
                                 dh.DocumentTypeSAFTCode,
                                 dh.TerminalConfigurationID,
                                 dh.UserAccountID,
                                 dh.ApplicationVersion
                             };


                foreach (var dh in dhLinq)
                {
                    // The range keeps whole days: the lower bound is inclusive, and the upper
                    // bound is midnight after the to date. A to date of day d at any time
                    // therefore keeps documents up to 23:59:59 on d.
                    if (dh.DocumentDate < fromDate)
                        continue;
                    if (dh.DocumentDate >= toDate.Date.AddDays(1))
                        continue;
                    if (!documentTypesCodeSAFTToCheck.Contains(dh.DocumentTypeSAFTCode))
                        continue;

                    // The indexer throws when a header points at a type or serial that is not in
                    // the dictionaries; that ends the whole source through the catch.
                    var thatDocumentType = dicDocumentTypes[dh.DocumentTypeID];
                    var thatDocumentSerial = dicDocumentSerials[dh.DocumentSerialID];

                    string strRelatedDocumentInfo = "";
                    string strTerminalConfigurationCode = "";
                    long transactionID = 0;
                    string storeCode = "";
                    eEntityElectronicDocumentsType entityElectronicDocumentsType = eEntityElectronicDocumentsType.None;

                    // An electronic document type is looked up only for serials that sign
                    // documents. The stored electronic information wins; the queue entry is used
                    // only when there is none; otherwise the type stays None. SingleOrDefault
                    // throws if a header has more than one record.
                    if (thatDocumentSerial.SignDocumentsType != eSignDocumentsType.None.AsByte())
                    {
                        var thatDocumentHeaderElectronicinformation = conn.DocumentHeaderElectronicInformations.Where(dhei => dhei.DocumentHeaderID.Equals(dh.ID)).SingleOrDefault();
                        if (thatDocumentHeaderElectronicinformation == null)
                        {
                            var thatElectronicDocumentsQueue = conn.ElectronicDocumentsQueues.Where(dhedi => dhedi.DocumentHeaderID == dh.ID).SingleOrDefault();
                            if (thatElectronicDocumentsQueue != null)
                            {
                                entityElectronicDocumentsType = (eEntityElectronicDocumentsType)thatElectronicDocumentsQueue.ElectronicDocumentsType;
                            }

                        }
                        else
                        {
                            entityElectronicDocumentsType = (eEntityElectronicDocumentsType)thatDocumentHeaderElectronicinformation.ElectronicDocumentsType;
                        }
                    }

                    // References are fetched only when asked for and when
                    // Global.IsApplicationSerialNumber returns false for the header's serial
                    // number.
                    if (getReferenceFromDataWarehouse && !Global.IsApplicationSerialNumber(dh.ApplicationSerialNumber))
                    {
                        string documentTypeInfo = string.Format("{0} {1}", thatDocumentType.Code, dh.DocumentYear);
                        // Builds the type code, serial and number, and year used to match the
                        // transaction. For example, type FT, serial A and number 12 give "FT A/12
                        // " followed by the year; a missing serial or number leaves its part
                        // empty.
                        string peltetorDocumentNumber = string.Format("{0} {1}/{2} {3}", thatDocumentType.Code, dh.DocumentNumberPartSerial ?? "", dh.DocumentNumberPartNumber.HasValue ? dh.DocumentNumberPartNumber.Value.ToString() : "", dh.DocumentYear);

                        // Starts from the transaction linked to this header, or 0 when there is no
                        // link. It is passed by ref, so the helper may change the value that ends
                        // up in the row's TransactionID.
                        transactionID = conn.MWIPeltetorDocumentRelations.Where(MWIWdr => MWIWdr.DocumentHeaderID == dh.ID).Select(MWIWdr => MWIWdr.TransactionID).FirstOrDefault();

                        BFMWI.GetReferenceFromDataWarehouse(ref transactionID, documentTypeInfo, peltetorDocumentNumber, Resource.GetString("MWICurrentAccountReferenceFormat"), out strRelatedDocumentInfo, out strTerminalConfigurationCode, out storeCode);
                        // The terminal code is appended in parentheses only when both a reference
                        // text and a terminal code came back.
                        if (!string.IsNullOrEmpty(strRelatedDocumentInfo) && !string.IsNullOrEmpty(strTerminalConfigurationCode))
                        {
                            strRelatedDocumentInfo = strRelatedDocumentInfo + "  (" + strTerminalConfigurationCode + ")";
                        }
                    }

                    //If we dont have on data warehouse a reference to the transaction, we will show the document number
                    if (string.IsNullOrEmpty(strRelatedDocumentInfo))
                    {
                        // Fallback text when no reference was found: the document number in its
                        // display format, placed in the related-document resource format.
                        string strDocumentnumberFormatted = bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, (eEntityType)dh.EntityType, dh.DocumentTypeID, dh.DocumentNumber, dh.DocumentNumberPartNumber, dh.DocumentNumberPartSerial, dh.DocumentDate.Year, dh.SourceWarehouseID, dh.DocumentSerialID, dh.DocumentTypeSAFTCode, dh.TerminalConfigurationID);
                        strRelatedDocumentInfo = Resource.GetFormatedString("MWIDocumentSelectionRelatedDocumentFormat", thatDocumentType.Code, strDocumentnumberFormatted, dh.DocumentYear);
                        if (!string.IsNullOrEmpty(strTerminalConfigurationCode))
                        {
                            strRelatedDocumentInfo = strRelatedDocumentInfo + "  (" + strTerminalConfigurationCode + ")";
                        }
                    }

                    // UniqueID is the list count before adding, so IDs run 0, 1, 2 and so on
                    // across all sources of one search. The sign comes from the document type: a
                    // total of 50 with ReportOperationType "-" is stored as -50.
                    listDocuments.Add(new cDocument
                    {
                        UniqueID = listDocuments.Count,
                        ID = dh.ID,
                        UserAccountID = dh.UserAccountID,
                        DocumentDate = dh.DocumentDate,
                        DocumentInfo = strRelatedDocumentInfo,
                        DocumentTotal = dh.Total * (thatDocumentType.ReportOperationType == "+" ? 1 : -1),
                        EntityName = dh.EntityName,
                        TransactionID = transactionID,
                        StoreCode = storeCode,
                        EntityElectronicDocumentsType = entityElectronicDocumentsType,
                        EntityID = dh.EntityID,
                        DocumentSerialID = dh.DocumentSerialID,
                    });
                }

                // Only the context created above is disposed; the one passed in by the caller is
                // left open.
                if (companyID != null)
                {
                    conn.Dispose();
                }

            }
            catch (Exception ex)
            {
                LogTools.Add(Web.LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Procura documentos nas BDs do SGF Tickets, pelo contribuinte indicado e entre as datas indicadas.
        /// </summary>
        /// <returns>Returns true if all ok</returns>
        private bool AddDocumentsFromSGFTickets(DateTime fromDate, DateTime toDate, string taxPayerID, ref List<cDocument> listDocuments)
        {
            // Reads invoices and credits from the SGF Tickets yearly tables for each year from the
            // from date's year to the to date's year. It adds credits with negative totals and
            // appends register, ticket and store details to every SGF Tickets row. Any failure is
            // logged and returns false, and rows added before it remain.
            try
            {
                // Store designations are keyed by store code. Add throws if two stores share a
                // code.
                Dictionary<string, Store> storesList = new Dictionary<string, Store>();
                foreach (Store store in CompanyDatabase.Stores)
                {
                    storesList.Add(store.Code, store);
                }

                using (SqlConnection conSGFTickets = new SqlConnection(BFMWI.GetSGFTicketsConnectionString()))
                {
                    conSGFTickets.Open();

                    // The tables are split by year. A year without a table is skipped, so a range
                    // reaching a year with no data does not fail.
                    for (int ano = fromDate.Year; ano <= toDate.Year; ano++)
                    {
                        if (DatabaseTools.SQLTableExists(conSGFTickets, "TBO_" + ano.ToString() + "CFACTURA"))
                        {
                            // The dates are written as dd/MM/yyyy and read with SQL Server style
                            // 103, which is that same day-month-year layout. The upper bound is
                            // the day after the to date, exclusive, so the to date is included in
                            // full; the tax payer is a parameter.
                            string Query_sql = @"SELECT  
            		            FC_Fecha, FC_IdFactura, FC_IdTienda, FC_CNombre, FC_CNumDocumento, FC_Total, FC_FechaAlta
                            FROM 
            		            TBO_" + ano.ToString() + @"CFACTURA WHERE
            	                FC_CNumDocumento=@taxPayerID AND FC_Fecha>=convert(datetime,'" + fromDate.Date.ToString("dd/MM/yyyy") + "',103) AND FC_Fecha<convert(datetime,'" + toDate.AddDays(1).ToString("dd/MM/yyyy") + @"',103)
                            ";
                            SqlCommand cmFactura = new SqlCommand(Query_sql + " ORDER BY FC_Fecha, FC_IdFactura, FC_IdTienda", conSGFTickets);
                            cmFactura.Parameters.AddWithValue("@taxPayerID", taxPayerID ?? "");
                            cmFactura.CommandTimeout = 500; //500 segundos de timeOut para executar a query
                            SqlDataReader drFactura = cmFactura.ExecuteReader();
                            // The reader must be closed before the next command on this connection
                            // runs, since a SqlConnection without multiple active result sets
                            // allows only one open reader.
                            while (drFactura.Read())
                            {
                                #region Variaveis

                                // The first non-empty customer name found is kept in
                                // Session["EntityName"], and later rows do not overwrite it.
                                if (drFactura["FC_CNombre"].ToString().Length > 0)
                                {
                                    if (Session["EntityName"] == null || Session["EntityName"].ToString().Length == 0)
                                        Session["EntityName"] = drFactura["FC_CNombre"].ToString();
                                }

                                // Store IDs are left-padded with zeros to three characters, for
                                // example 7 becomes 007, so they can be looked up in storesList
                                // and the detail tables by that code.
                                listDocuments.Add(new cDocument
                                {
                                    UniqueID = listDocuments.Count,
                                    DocumentDate = Convert.ToDateTime(drFactura["FC_Fecha"]),
                                    DocumentInfo = Resource.GetFormatedString("MWICurrentAccountInvoiceFormat", drFactura["FC_idFactura"].ToString()),
                                    DocumentTotal = Convert.ToDecimal(drFactura["FC_Total"]),
                                    EntityName = drFactura["FC_CNombre"].ToString(),
                                    FC_IdFactura = Convert.ToInt32(drFactura["FC_IdFactura"]),
                                    StoreCode = (drFactura["FC_IdTienda"].ToString()).PadLeft(3, '0'),
                                    FC_FechaAlta = Convert.ToDateTime(drFactura["FC_FechaAlta"]).Date,
                                    IsCredit = false,
                                    Source = eMWIDocumentSource.SGFTickets,
                                });

                                #endregion Variaveis
                            }
                            drFactura.Close();
                        }

                        if (DatabaseTools.SQLTableExists(conSGFTickets, "TBO_" + ano.ToString() + "CCREDITO"))
                        {
                            string Query_sql = @"SELECT  
            		            FC_Fecha, FC_IdFactura, FC_IdTienda, FC_CNombre, FC_CNumDocumento, FC_Total, FC_FechaAlta
                            FROM 
            		            TBO_" + ano.ToString() + @"CCREDITO WHERE
            	                FC_CNumDocumento=@taxPayerID AND FC_Fecha>=convert(datetime,'" + fromDate.Date.ToString("dd/MM/yyyy") + "',103) AND FC_Fecha<convert(datetime,'" + toDate.AddDays(1).ToString("dd/MM/yyyy") + @"',103)
                            ";
                            SqlCommand cmFactura = new SqlCommand(Query_sql + " ORDER BY FC_Fecha, FC_IdFactura, FC_IdTienda", conSGFTickets);
                            cmFactura.Parameters.AddWithValue("@taxPayerID", taxPayerID ?? "");
                            cmFactura.CommandTimeout = 500; //500 segundos de timeOut para executar a query
                            SqlDataReader drFactura = cmFactura.ExecuteReader();
                            while (drFactura.Read())
                            {
                                #region Variaveis

                                // Credits use the same columns as invoices, but their total is
                                // negated and IsCredit is set. That makes GetRGTR read the credit
                                // detail table and lets the balance subtract them.
                                listDocuments.Add(new cDocument
                                {
                                    UniqueID = listDocuments.Count,
                                    DocumentDate = Convert.ToDateTime(drFactura["FC_Fecha"]),
                                    DocumentInfo = Resource.GetFormatedString("MWICurrentAccountCreditFormat", drFactura["FC_idFactura"].ToString()),
                                    DocumentTotal = -Convert.ToDecimal(drFactura["FC_Total"]),
                                    EntityName = drFactura["FC_CNombre"].ToString(),
                                    FC_IdFactura = Convert.ToInt32(drFactura["FC_IdFactura"]),
                                    StoreCode = (drFactura["FC_IdTienda"].ToString()).PadLeft(3, '0'),
                                    FC_FechaAlta = Convert.ToDateTime(drFactura["FC_FechaAlta"]).Date,
                                    IsCredit = true,
                                    Source = eMWIDocumentSource.SGFTickets,
                                });

                                #endregion Variaveis
                            }
                            drFactura.Close();
                        }

                        // Runs after each year's tables for every SGF Tickets row in the list at
                        // that point, including rows added in earlier years. Each run appends the
                        // text from GetRGTR for the current year's detail table, which is empty
                        // when that table has no match.
                        foreach (var item in listDocuments.Where(d => d.Source == eMWIDocumentSource.SGFTickets))
                        {
                            string storeDesignation = "";
                            if (item.StoreCode != null && storesList.ContainsKey(item.StoreCode))
                            {
                                storeDesignation = storesList[item.StoreCode].Designation;
                            }

                            item.DocumentInfo += GetRGTR(item.FC_IdFactura, item.StoreCode, storeDesignation, item.FC_FechaAlta, conSGFTickets, ano, item.IsCredit);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogTools.Add(Web.LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds the register (RG) and ticket (TR) text for one invoice or credit. It reads the
        /// year's detail table, matching on invoice ID, store code and the document's creation day.
        /// It returns an empty string when the table is missing or nothing matches.
        /// </summary>
        private string GetRGTR(int facturaID, string storeCode, string storeDesignation, DateTime facturaDate, SqlConnection conSGFTickets, int year, bool isCredit)
        {
            int previousTicket = 0;
            string strRGTR = "";
            string nameDetails = "DFACTURA";
            if (isCredit)
                nameDetails = "DCREDITO";

            if (DatabaseTools.SQLTableExists(conSGFTickets, string.Format("TBO_{0}{1}", year, nameDetails)))
            {
                // Creation time is matched as a half-open day: from midnight of facturaDate up to
                // but not including midnight of the next day.
                SqlCommand cmDetalhesFactura = new SqlCommand(string.Format("SELECT FD_IdFactura, FD_IdTienda, FD_Caja, FD_Ticket, FD_Fecha FROM TBO_{0}{1} WHERE FD_IdFactura={2} AND FD_IdTienda=@storeCode and fd_fechaalta>='{3}' and fd_fechaalta<'{4}'",
                    year, nameDetails, facturaID, facturaDate.Date.ToString("yyyy-MM-dd"), facturaDate.AddDays(1).ToString("yyyy-MM-dd")), conSGFTickets);
                cmDetalhesFactura.Parameters.AddWithValue("@storeCode", storeCode ?? "");
                cmDetalhesFactura.CommandTimeout = 500; //500 segundos de timeOut para executar a query
                using (SqlDataReader drDetalhesFactura = cmDetalhesFactura.ExecuteReader())
                {
                    while (drDetalhesFactura.Read())
                    {
                        // A ticket is listed only when it differs from the previous row's ticket,
                        // so repeated detail rows of one ticket appear once. For example, rows
                        // with tickets 15, 15 and 8 give "RG:… TR:15 de …, RG:… TR:8 de …, ".
                        if (previousTicket != Convert.ToInt32(drDetalhesFactura["FD_Ticket"]))
                            strRGTR += string.Format("RG:{0} TR:{1} de {2}, ", drDetalhesFactura["FD_Caja"].ToString(), drDetalhesFactura["FD_Ticket"].ToString(), Convert.ToDateTime(drDetalhesFactura["FD_Fecha"]).ToString("dd-MM-yyyy"));
                        previousTicket = Convert.ToInt32(drDetalhesFactura["FD_Ticket"]);
                    }
                }

                if (strRGTR.Length > 0)
                {
                    // The trailing ", " is removed and the text is wrapped with the store
                    // designation, giving " (RG:2 TR:15 de dd-MM-yyyy Loja: name)". The leading
                    // space separates it from the invoice text it is appended to.
                    strRGTR = strRGTR.TrimEnd(' ', ',');
                    strRGTR = " (" + strRGTR + " Loja: " + storeDesignation + ")";
                }
            }
            return strRGTR;
        }

        #endregion

        #region ExportToExcel

        /// <summary>
        /// Writes the current list as semicolon-separated text to a temporary file and opens its
        /// download URL in a new window. If the list is empty it only shows a warning.
        /// </summary>
        private void ExportToExcel()
        {
            var detailLines = ClientDocumentsList.OrderBy(c => c.DocumentDate).Select(c => new { c.EntityName, c.DocumentDate, c.DocumentInfo, c.DocumentTotal });

            if (!detailLines.Any())
            {
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("MWICurrentAccountExportToExcelNoDetails"), false);
                return;
            }

            decimal totalBalance = 0;

            var lines = new StringBuilder();

            // The header lines name the customer of the earliest document, then the date range and
            // the tax payer ID. Each ends with ";;" to fill the three columns of the detail lines.
            lines.AppendLine(detailLines.First().EntityName + ";;");
            lines.AppendLine(Resource.GetString("CurrentAccountPrintFromDate") + " " + txtFromDateFilter.Text + " " + Resource.GetString("CurrentAccountPrintToDate") + " " + txtToDateFilter.Text + ";;");
            lines.AppendLine(Resource.GetString("CurrentAccountPrintTaxPayerID") + " : " + txtTaxPayerIDFilter.Text + ";;");

            foreach (var item in detailLines)
            {
                string total = Global.GetFormatedValue(item.DocumentTotal, BFMWI.LocalCurrency.DocumentDecimals, false);
                // Decimal commas are turned into dots in every total, so a value shown as 12,50 is
                // written as 12.50.
                total = total.Replace(",", ".");
                lines.AppendLine(string.Format("{0};{1};{2}", item.DocumentDate, item.DocumentInfo, total));

                totalBalance += item.DocumentTotal;
            }
            // The last line puts the summed signed totals in the third column; for example totals
            // 100 and -30 write 70, formatted with the currency's decimals.
            lines.AppendLine(";;" + Global.GetFormatedValue(totalBalance, BFMWI.LocalCurrency.DocumentDecimals, false).Replace(",", "."));

            try
            {
                // The tax payer ID becomes part of the file name, so characters that cannot appear
                // in a file name are replaced first.
                string newFilename = Resource.GetFormatedString("MWIExportToExcelFileFormat", GetFileNamePart(txtTaxPayerIDFilter.Text), System.DateTime.Now);
                //Caminho fisico do Ficheiro
                string PCPath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.Temporary, CurrentSession.Company.Number, newFilename);
                //Caminho em HTTP
                string HTTPPath = string.Format("{0}?type={1}&filename={2}", CurrentSession.Path.HTTP.DownloadPage, ((byte)eDownloadType.Temporary), Uri.EscapeDataString(newFilename));
                System.IO.File.WriteAllText(PCPath, lines.ToString());

                // The URL is JavaScript-encoded because it is placed inside a quoted string in the
                // script.
                this.CustomRegisterClientScriptBlock("MWIExportToExcel", "window.open('" + System.Web.HttpUtility.JavaScriptStringEncode(HTTPPath) + "','mainwindow','toolbar=no');");
            }
            catch (Exception ex)
            {
                LogTools.Add(Web.LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ErrorExportingToExcel"), false);
            }
        }

        /// <summary>
        /// Replaces each character that cannot be used in a file name with an underscore; null
        /// becomes an empty string. For example "12/34" becomes "12_34".
        /// </summary>
        private static string GetFileNamePart(string value)
        {
            char[] invalidChars = System.IO.Path.GetInvalidFileNameChars();
            return new string((value ?? "").Select(c => invalidChars.Contains(c) ? '_' : c).ToArray());
        }

        #endregion

        #region PrintStatement

        /// <summary>
        /// Builds the statement report with runRpt, exports it to PDF and opens it. Any exception
        /// from building or exporting is logged and shown as a report error; when runRpt returns
        /// null because there are no rows, only its own warning is shown.
        /// </summary>
        private void PrintStatement()
        {
            Stopwatch totalTimeWatch = new Stopwatch();
            totalTimeWatch.Start();
            Global.LogOperation(CurrentSession, generalConfiguration.LogOperations, eOperationLogType.MWI, string.Format("CurrentAccountPrint - PrintStatement - Started "));

            DataDynamics.ActiveReports.ActiveReport report = null;
            string ReportName = "CurrentAccount";
            Exception exception = null;

            try
            {
                report = runRpt(ReportName);
            }
            catch (Exception ex)
            {
                exception = ex;
            }

            if (report != null && exception == null)
            {
                exception = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, eReportSendTo.Screen, eDocumentFormat.Pdf, CurrentSession.TerminalConfiguration.DefaultZoomReports, report, ReportName, CurrentSession.TerminalConfiguration.Code, 0);

                if (exception == null)
                {
                    ReportMethod.OpenReportWindow(this, "ViewReport" + ReportName, Resource.GetString("MWIDocumentSelectionPrintSummaryReportTitle"), ReportMethod.FullHTTPExportFilename, false, false);
                }
            }
            if (exception != null)
            {
                LogTools.Add(Web.LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, Request));
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ReportErrorRunning"), false);
            }

            // The report is disposed on every path once it exists, whether or not the export
            // succeeded.
            if (report != null)
            {
                report.Dispose();
                report = null;
            }

            // This clears the shared ReportMethod field for the rest of this request; its
            // initializer creates a new one on the next request, because each request builds a new
            // page instance.
            ReportMethod = null;

            Global.LogOperation(CurrentSession, generalConfiguration.LogOperations, eOperationLogType.MWI, string.Format("CurrentAccountPrint - PrintStatement - Ended - Total time: {0}ms  ", totalTimeWatch.ElapsedMilliseconds));
        }

        /// <summary>
        /// Fills the statement report from the current list sorted by date. It returns null after
        /// showing a warning when the list is empty. The layout comes from the company's custom
        /// version of the report when one exists.
        /// </summary>
        private DataDynamics.ActiveReports.ActiveReport runRpt(string ReportName)
        {
            DataDynamics.ActiveReports.ActiveReport ClientStatement = new DataDynamics.ActiveReports.ActiveReport();

            wucMessagePanel1.ClearMessage();

            var detailLines = ClientDocumentsList.OrderBy(c => c.DocumentDate).Select(c => new { c.EntityName, c.DocumentDate, c.DocumentInfo, c.DocumentTotal });

            if (!detailLines.Any())
            {
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("MWICurrentAccountPrintNoDetails"), false);
                return null;
            }

            ReportMethod.LoadLayout(ClientStatement, PathTools.GetFullReportName(PathTools.eContentType.ReportsMWI, CurrentSession.Company.Number, ReportName, PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsMWI, CurrentSession.Company.Number, ReportName)));

            // The printer name is cleared and the data source set before Restart and Run, so the
            // report is laid out for the list rather than for a specific printer.
            ClientStatement.Document.Printer.PrinterName = "";
            ClientStatement.DataSource = detailLines.ToList();

            ClientStatement.Restart();

            ResourceTools.SetResource(Resource, ClientStatement);

            ReportMethod.SetReportLabelContent(ClientStatement, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(ClientStatement, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(ClientStatement, "lblValueFormat", Global.GetValueStringFormat(BFMWI.LocalCurrency.DocumentDecimals));

            // The filter lines printed on the report are rebuilt from scratch each time; the
            // entity name comes from the earliest document in the list.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("CurrentAccountPrintFromDate") + " " + txtFromDateFilter.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("CurrentAccountPrintToDate") + " " + txtToDateFilter.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("MWIEntityName") + " " + detailLines.First().EntityName);
            ReportMethod.AddDynamicQuery(Resource.GetString("CurrentAccountPrintTaxPayerID") + " " + txtTaxPayerIDFilter.Text);

            ReportMethod.ApplyDynamicQuery(ClientStatement);

            ClientStatement.Run(false);

            return ClientStatement;
        }

        #endregion

        #region ShowDocument

        /// <summary>
        /// Finds one data warehouse transaction by store and transaction ID, loads its details and
        /// opens it as a PDF. It returns silently when the transaction is not found or its details
        /// do not load completely, so those early exits also skip the log end line and the grid
        /// update.
        /// </summary>
        private void ShowDocument(string storeCode, long transactionID)
        {
            Stopwatch totalTimeWatch = new Stopwatch();
            totalTimeWatch.Start();
            Global.LogOperation(CurrentSession, generalConfiguration.LogOperations, eOperationLogType.MWI, string.Format("CurrentAccountPrint - ShowDocument - Started - storeCode: {0} - transactionID: {1} ", storeCode, transactionID));

            var documentHeaders = new List<BFMWI.cDocumentHeader>();
            var documentDetails = new BFMWI.cDocumentDetails();

            //Search document in MWI
            BFMWI.SearchDocuments(storeCode, new BFMWI.cSearchFilter { TransactionID = transactionID }, ref documentHeaders);
            if (!documentHeaders.Any())
            {
                return;
            }

            //Read Document
            if (BFMWI.AddDetailsFromDocuments(documentHeaders, ref documentDetails) != BFMWI.eImportResult.AllOk)
            {
                return;
            }

            //Geração do Relatório
            BFMWI.cDocumentHeader documentHeader = documentHeaders.First();
            DataDynamics.ActiveReports.ActiveReport report = null;
            ReportTools.ReportMethods reportMethods = new ReportTools.ReportMethods();

            // Single throws unless exactly one MWI configuration row exists, and nothing in this
            // method catches that.
            string reportName = CompanyDatabase.MWIGeneralConfigurations.Single().ReportName;
            Exception exception = null;

            #region Print Open reportName

            //Load the report layout and return a DataDynamics.ActiveReports.ActiveReport
            try
            {
                // The report is built from the first header found; any exception is kept and
                // reported below rather than thrown.
                report = BFMWI.CreateOriginalDocumentReport(reportName, Resource, CurrentSession.Company.Number, documentHeader, documentDetails);
            }
            catch (Exception exReport)
            {
                exception = exReport;
            }

            if (report != null && exception == null)
            {
                //Send Report to file
                exception = reportMethods.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, eReportSendTo.Screen, eDocumentFormat.Pdf, CurrentSession.TerminalConfiguration.DefaultZoomReports, report, reportName, CurrentSession.TerminalConfiguration.Code, 0);

                if (exception == null)
                {
                    // The window title includes the original document reference from the header.
                    reportMethods.OpenReportWindow(this, "ViewReportNWIOriginalDocument", Resource.GetFormatedString("MWIDocumentPrintOriginalDocumentReportTitle", documentHeader.OriginalDocument), reportMethods.FullHTTPExportFilename, true, true);
                }
            }

            if (exception != null)
            {
                LogTools.Add(Web.LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, Request));
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ReportErrorRunning"), false);
            }

            // Disposed on every path once created, so the report's resources are released even
            // after a failed export.
            if (report != null)
            {
                report.Dispose();
                report = null;
            }

            reportMethods = null;
            #endregion Print Open reportName

            Global.LogOperation(CurrentSession, generalConfiguration.LogOperations, eOperationLogType.MWI, string.Format("CurrentAccountPrint - ShowDocument - Ended - storeCode: {0} - transactionID: {1} - Total time: {2}ms ", storeCode, transactionID, totalTimeWatch.ElapsedMilliseconds));

            wucFileList1.UpdateFileList();
        }

        #endregion
    }
}
