/*
 * Runs a pop-up search for MWI document headers, lets the user tick the ones to take, and on
 * Update merges the ticked headers and their details into the MWIDocuments and MWIDocumentDetails
 * session lists, then refreshes the parent window and closes. The result list lives in session
 * under SESSION_NAME_MWI_DOCUMENTS_FROM_SEARCH_RESULT; OnInit and the GetDocuments property reload
 * it on each request, and the grid binds to it through GetDocuments. A search is validated by
 * CheckRequiredFields, then SearchDocuments runs on a separate thread, extends the list by ref,
 * stores it in session and makes the progress box post back through lbRefresh to rebind. Row
 * checkboxes and original-document links talk to the server by writing into the shared hidden
 * field hfTransactionID and posting back through a LinkButton, so the hidden value's format
 * depends on which button posted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Unit = System.Web.UI.WebControls.Unit;

using DorneTia;
using Web.BusinessFunctions;
using Web.WebUserControls;
using Web.ReportTools;
using System.Diagnostics;

namespace Web.SYVIRIO
{
    public partial class DocumentSelectionSearch : Web.WebUIBasePage
    {
        /// <summary>
        /// Session key for the search result list; it is public, so other code can read or clear
        /// the same list. Update removes it after a successful merge, so the next opening of the
        /// page starts with an empty list.
        /// </summary>
        public const string SESSION_NAME_MWI_DOCUMENTS_FROM_SEARCH_RESULT = "MWIDocumentsFromSearchResult";
        /// <summary>
        /// Session flag set by SearchDocuments when a search added no headers; the next postback
        /// shows a warning and removes it.
        /// </summary>
        private const string SESSION_NAME_MWI_NO_DOCUMENTS_FROM_SEARCH_RESULT = "MWINoDocumentsFromSearchResult";


        /// <summary>
        /// Cell positions written directly by RowDataBound; they must stay in step with the order
        /// of the AddField calls in Page_Load, so adding or moving a field can put the totals into
        /// the wrong cells.
        /// </summary>
        private class eColumn
        {
            public const int docTotal = 6;
            public const int netTotal = 7;
            public const int associatedDocuments = 8;
        }

        private BusinessFunctions.BFMWI BFMWI;
        private BFDocument bfDoc;
        /// <summary>
        /// Store filter taken from the storeCode query string in OnInit; "0" is also the value
        /// SearchDocuments sends when all stores is ticked.
        /// </summary>
        private string storeCode = "0";
        /// <summary>
        /// Working list of search results; after LoadDocuments it refers to the list read from
        /// session, and each header's cbSelected checkbox holds the tick that Update later reads.
        /// </summary>
        private List<BFMWI.cDocumentHeader> DocumentFromSearch = new List<BFMWI.cDocumentHeader>();

        /// <summary>
        /// Data source named in InitList; it reloads from session on each read so the grid sees
        /// what the search thread stored.
        /// </summary>
        public List<BFMWI.cDocumentHeader> GetDocuments
        {
            get
            {
                LoadDocuments();
                return DocumentFromSearch;
            }
        }

        /// <summary>
        /// Leaves DocumentFromSearch unchanged when the session holds no list, so a first visit
        /// binds an empty list rather than null.
        /// </summary>
        private void LoadDocuments()
        {
            if (Session[SESSION_NAME_MWI_DOCUMENTS_FROM_SEARCH_RESULT] != null)
            {
                DocumentFromSearch = (List<BFMWI.cDocumentHeader>)Session[SESSION_NAME_MWI_DOCUMENTS_FROM_SEARCH_RESULT];
            }
        }


        /// <summary>
        /// Handlers are attached before base.OnInit; the business objects and store code are set
        /// after it, and LoadDocuments fills DocumentFromSearch before Page_Load and the postback
        /// handlers use it.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            wucSearch.OnButtonClick += new wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            wucFileList1.OnCommand += wucFileList1_ControlCommand;

            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Search");

            base.OnInit(e);

            BFMWI = new BusinessFunctions.BFMWI(Database, CompanyDatabase, CurrentSession.ApplicationInfo, generalConfiguration);
            bfDoc = new BFDocument(CompanyDatabase, generalConfiguration);
            // A missing storeCode query value yields null here, replacing the "0" default.
            storeCode = Request.QueryString["storeCode"];

            LoadDocuments();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Clears any message from the previous request so only this request's warnings show.
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                // A no-results flag left over from an earlier visit would otherwise raise a
                // warning on the first postback.
                Session.Remove(SESSION_NAME_MWI_NO_DOCUMENTS_FROM_SEARCH_RESULT);

                // The client search entry is added unconditionally, the employee entry only when
                // its menu option is available, and the family entry unconditionally; values are
                // the enum members as byte text, read back with Convert.ToByte.
                ddlChooseFunction.Items.Add(new ListItem(Resource.GetString("DocumentSelectionSearchSearchClientDocs"), ((byte)BFMWI.eDocumentSearchFunction.SearchClientDocs).ToString()));
                Global.SetSafeDropdownValue(ref ddlChooseFunction, 0);

                if (IsMenuOptionAvailable("mwiDocumentSelectionSearchEmployeeDocs"))
                {
                    ddlChooseFunction.Items.Add(new ListItem(Resource.GetString("DocumentSelectionSearchSearchEmployeeDocs"), ((byte)BFMWI.eDocumentSearchFunction.SearchEmployeeDocs).ToString()));
                }

                ddlChooseFunction.Items.Add(new ListItem(Resource.GetString("DocumentSelectionSearchSearchNORVANIXFamily"), ((byte)BFMWI.eDocumentSearchFunction.SearchNORVANIXFamily).ToString()));

                wucSearch.InitButton("Search", "", wucButton.eType.Search, wucButton.eState.Enable);

                // Unbound, unsortable column whose cell content is built per row in CellDataBound
                // through GetAssociatedDocumentsControl.
                cListField fieldAssociatedDocuments = new cListField();
                fieldAssociatedDocuments.HeaderText = Resource.GetString("DocumentSelectionSearchAssociatedDocuments");
                fieldAssociatedDocuments.DataField = "AssociatedDocuments";
                fieldAssociatedDocuments.Sortable = false;
                fieldAssociatedDocuments.CellDrawEvent = true;
                fieldAssociatedDocuments.FieldType = typeof(int);
                fieldAssociatedDocuments.Bounded = false;
                fieldAssociatedDocuments.InFilter = false;
                fieldAssociatedDocuments.HAlign = HorizontalAlign.Left;
                fieldAssociatedDocuments.Width = new Unit(240, UnitType.Pixel);

                wucFileList1.AddField(new cListField() { DataField = "TransactionID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField("StoreCode", Resource.GetString("DocumentSelectionSearchStore"), true, new Unit(40, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(string));
                wucFileList1.AddField("TransactionID", Resource.GetString("DocumentSelectionSearchTransactionID"), true, new Unit(70, UnitType.Pixel), HorizontalAlign.Center, "", "", false, typeof(long));
                wucFileList1.AddField("BeginDateTime", Resource.GetString("DocumentSelectionSearchDate"), true, new Unit(110, UnitType.Pixel), HorizontalAlign.Center, "{0:d} {0:t}", "", true, typeof(DateTime?));
                // CellDrawEvent makes CellDataBound add a postback link from
                // GetOriginalDocumentLink to this cell.
                wucFileList1.AddField("OriginalDocument", Resource.GetString("DocumentSelectionSearchOriginalDocument"), true, Unit.Empty, HorizontalAlign.Center, "", "", true, typeof(string)).CellDrawEvent = true;
                wucFileList1.AddField("docTotal", Resource.GetString("DocumentSelectionSearchSubTotal"), true, new Unit(90, UnitType.Pixel), HorizontalAlign.Right, "", "", true, typeof(decimal?));
                wucFileList1.AddField("netTotal", Resource.GetString("DocumentSelectionSearchTotal"), false, new Unit(90, UnitType.Pixel), HorizontalAlign.Right, "", "", true, typeof(decimal?));
                wucFileList1.AddField(fieldAssociatedDocuments);


                // The Select cell receives the header's own cbSelected control in CellDataBound,
                // so ticks belong to the cDocumentHeader object and not to the grid row.
                var field = wucFileList1.AddField("Select", Resource.GetString("DocumentSelectionSearchSelect"), false, new Unit(50, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(string));
                field.CellDrawEvent = true;
                field.Bounded = false;


                wucFileList1.AddField("WorkStationID", "", false, Unit.Empty, HorizontalAlign.Left, "", "", false, typeof(int?));
                wucFileList1.AddField("SequenceNumber", "", false, Unit.Empty, HorizontalAlign.Left, "", "", false, typeof(int?));
                wucFileList1.AddField("CalypsoDocumentID", "", false, Unit.Empty, HorizontalAlign.Left, "", "", false, typeof(string));
                wucFileList1.AddField("IsCredit", "", false, Unit.Empty, HorizontalAlign.Left, "", "", false, typeof(bool));
                wucFileList1.AddField(new cListField() { DataField = "IsNew", Visible = false, FieldType = typeof(bool) });
                wucFileList1.AddField("Source", "", false, Unit.Empty, HorizontalAlign.Left, "", "", false, typeof(Byte));


                // Each extra button's second argument (CheckAll, UncheckAll, Update, Cancel)
                // arrives as ItemID in wucFileList1_ControlCommand.
                wucFileList1.AddExtraButton(Resource.GetString("DocumentSelectionSearchCheckAll"), "CheckAll", new Unit(110, UnitType.Pixel), 1, wucFileList.eExtraButtonAlign.Left);
                wucFileList1.AddExtraButton(Resource.GetString("DocumentSelectionSearchUncheckAll"), "UncheckAll", new Unit(110, UnitType.Pixel), 1, wucFileList.eExtraButtonAlign.Left);
                wucFileList1.AddExtraButton(Resource.GetString("DocumentSelectionSearchUpdate"), "Update", new Unit(110, UnitType.Pixel), 1, wucFileList.eExtraButtonAlign.Right);
                wucFileList1.AddExtraButton(Resource.GetString("ButtonCancel"), "Cancel", new Unit(110, UnitType.Pixel), 0, wucFileList.eExtraButtonAlign.Right);
                // At run time the page object is an ASP.NET-generated subclass, so BaseType
                // resolves to this code-behind class, which owns the GetDocuments property named
                // in InitList.
                wucFileList1.strContextTypeName = GetType().BaseType.FullName;
                wucFileList1.OverrideEnterKey = false;
                wucFileList1.OverrideEscapeKey = false;

                wucFileList1.DisableClickEvent();

                wucFileList1.InitList("GetDocuments", "BeginDateTime", "TransactionID", false, false, false, null, 10, new Unit(100, UnitType.Percentage));

                HtmlImage imageProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (imageProgress != null)
                {
                    imageProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // Clears IsNew on headers carried over in session, so the cMWIDocumentSelectionNew
                // style in RowDataBound appears only for headers whose IsNew is set again
                // afterwards.
                DocumentFromSearch.ForEach(d => d.IsNew = false);

                // Called with null arguments to set the initial row visibility for the selected
                // function; the handler does not use either argument.
                ddlChooseFunction_SelectedIndexChanged(null, null);
                txtFromDateFilter.Focus();
            }
            else
            {
                // The flag is written by SearchDocuments on its own thread; it shows on the next
                // postback, normally the lbRefresh one fired by the progress box, and is removed
                // at once so the warning appears only once.
                if (Session[SESSION_NAME_MWI_NO_DOCUMENTS_FROM_SEARCH_RESULT] != null)
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning,
                        Resource.GetString("MessageTitleAttention"),
                        Resource.GetString("MWIDocumentSelectionNoNewDocumentsFound"), false);
                }
                Session.Remove(SESSION_NAME_MWI_NO_DOCUMENTS_FROM_SEARCH_RESULT);
            }

            // Runs on every request, first load and postback alike, since handlers added to
            // wucFileList1 belong only to this page instance.
            SetGridEvents();

            RegisterTextboxHelp(txtArticleCodeFilter, wucArticleCodeFilter);


            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Wires each result's checkbox to post its tick back to lbChangeSelectMark_Click, then
        /// subscribes the grid drawing handlers.
        /// </summary>
        private void SetGridEvents()
        {
            foreach (var documentHeader in DocumentFromSearch)
            {
                // The onchange script writes "TransactionID|1" or "TransactionID|0" into
                // hfTransactionID, e.g. "4512|1" when the box for 4512 is ticked, then posts back
                // through lbChangeSelectMark; return(false) stops the browser's own handling.
                documentHeader.cbSelected.Attributes.Add("onchange", "document.getElementById('" + hfTransactionID.ClientID + "').value='" + documentHeader.TransactionID + "|'+(document.getElementById('" + documentHeader.cbSelected.ID + "').checked?'1':'0');" + Page.ClientScript.GetPostBackEventReference(lbChangeSelectMark, "") + ";return(false);");
            }

            wucFileList1.OnCellDataBound += CellDataBound;
            wucFileList1.OnRowDataBound += RowDataBound;
        }

        /// <summary>
        /// Marks new rows and overwrites the two total cells with a currency-formatted value
        /// followed by a sign.
        /// </summary>
        private void RowDataBound(object sender, GridViewRowEventArgs e)
        {
            var isCredit = Convert.ToBoolean(DataBinder.Eval(e.Row.DataItem, "IsCredit"));

            if (Convert.ToBoolean(DataBinder.Eval(e.Row.DataItem, "IsNew")))
            {
                e.Row.CssClass += " cMWIDocumentSelectionNew";
                // onmouseout is rewritten with the extended class so the row keeps its new-row
                // style after the hover highlight ends.
                e.Row.Attributes["onmouseout"] = "FileListHighLight(this, false, '" + e.Row.CssClass + "');";
            }

            decimal docTotal = Convert.ToDecimal(DataBinder.Eval(e.Row.DataItem, "docTotal"));
            // The amount is formatted with the local currency's document decimals and then given a
            // trailing sign, "-" for credits and "+" otherwise, so a credit of 10 shows as the
            // formatted 10 followed by "-".
            e.Row.Cells[eColumn.docTotal].Text = docTotal.ToString(Global.GetValueStringFormat(BFMWI.LocalCurrency.DocumentDecimals, true)) + (isCredit ? "-" : "+");

            decimal netTotal = Convert.ToDecimal(DataBinder.Eval(e.Row.DataItem, "netTotal"));
            e.Row.Cells[eColumn.netTotal].Text = netTotal.ToString(Global.GetValueStringFormat(BFMWI.LocalCurrency.DocumentDecimals, true)) + (isCredit ? "-" : "+");
        }

        /// <summary>
        /// Builds the custom content of the three CellDrawEvent columns; rowID carries the row's
        /// TransactionID as text and is parsed as a long.
        /// </summary>
        private void CellDataBound(object sender, GridViewRowEventArgs e, TableCell cell, string rowID, string columnID, string format, string value)
        {
            switch (columnID)
            {
                case "OriginalDocument":
                    cell.Controls.Add(GetOriginalDocumentLink(Convert.ToInt64(rowID), value));
                    break;

                case "Select":
                    // Single throws if no header, or more than one header, has this TransactionID,
                    // so TransactionIDs in the result list must be unique.
                    var t = DocumentFromSearch.Where(t1 => t1.TransactionID == Convert.ToInt64(rowID)).Single();
                    if (t != null)
                    {
                        // The checkbox object itself goes into the cell, so its Checked state is
                        // the selection that Update reads.
                        cell.Controls.Add(t.cbSelected);
                    }
                    break;

                case "AssociatedDocuments":
                    cell.Controls.Add(GetAssociatedDocumentsControl(Convert.ToInt64(rowID)));
                    break;
            }
        }

        /// <summary>
        /// The documents issued from the transaction (its document relations of the same source),
        /// as "type number" separated by commas: a link that shows them, each with its preview, in
        /// the related documents panel (SearchRelatedDocuments).
        /// </summary>
        private Control GetAssociatedDocumentsControl(long transactionID)
        {
            HtmlGenericControl tdContent = new HtmlGenericControl();

            // When the row's header is not in the list, the method returns an empty container;
            // duplicate TransactionIDs make SingleOrDefault throw.
            BFMWI.cDocumentHeader transaction = DocumentFromSearch.SingleOrDefault(t => t.TransactionID == transactionID);
            if (transaction != null)
            {
                byte source = (byte)transaction.Source;
                // One database query per drawn row, limited to relations with this transaction's
                // Source and ordered by relation ID.
                var documents = (from relation in CompanyDatabase.MWIPeltetorDocumentRelations
                                 where relation.TransactionID == transactionID && relation.Source == source
                                 orderby relation.ID
                                 select new { relation.DocumentHeader.DocumentType.Code, relation.DocumentHeader.DocumentNumber }).ToList();

                Label labelAssociatedDocuments = new Label();
                labelAssociatedDocuments.CssClass = "cFormLabel";
                // Two relations give e.g. "A 12, B 3"; no relations give an empty label and no
                // link.
                labelAssociatedDocuments.Text = string.Join(", ", documents.Select(d => string.Format("{0} {1}", d.Code, d.DocumentNumber)));
                if (documents.Any())
                {
                    // The joined text becomes the link body; the client function
                    // ShowRelatedDocuments receives the transaction ID and the source.
                    labelAssociatedDocuments.Text = string.Format("<a href=\"#\" onclick=\"ShowRelatedDocuments('{0}', {1});return(false);\" class=\"cMWIDocumentSelectionRelatedDocuments\">{2}</a>", transactionID, source, labelAssociatedDocuments.Text);
                }
                tdContent.Controls.Add(labelAssociatedDocuments);
            }

            return tdContent;
        }

        /// <summary>
        /// Returns the original-document label as a link that stores the transaction ID alone in
        /// hfTransactionID and posts back through lbShowPrintedOriginalDocument, which parses that
        /// value as a long.
        /// </summary>
        private Control GetOriginalDocumentLink(long transactionID, string value)
        {
            HtmlGenericControl tdContent = new HtmlGenericControl();

            Label labelOriginalDocument = new Label();
            labelOriginalDocument.CssClass = "cFormLabel";
            string onClick = "document.getElementById('" + hfTransactionID.ClientID + "').value='" + transactionID + "';" + Page.ClientScript.GetPostBackEventReference(lbShowPrintedOriginalDocument, "") + ";return(false);";
            // value goes into the markup exactly as received.
            labelOriginalDocument.Text = string.Format("<a href=\"#\" onclick=\"{0}\" class=\"cMWIDocumentSelectionRelatedDocuments\">{1}</a> ", onClick, value);
            tdContent.Controls.Add(labelOriginalDocument);

            return tdContent;
        }

        /// <summary>
        /// Applies one checkbox change sent by the script from SetGridEvents: part 0 is the
        /// TransactionID, and part 1 is "1" when ticked.
        /// </summary>
        protected void lbChangeSelectMark_Click(object sender, EventArgs e)
        {
            var arrParams = hfTransactionID.Value.Split('|');
            var documentHeader = DocumentFromSearch.Where(t => t.TransactionID == Convert.ToInt64(arrParams[0])).SingleOrDefault();

            if (documentHeader != null)
            {
                // A TransactionID that is not in the list is ignored; the grid is rebound either
                // way.
                documentHeader.cbSelected.Checked = arrParams[1] == "1";
            }

            wucFileList1.UpdateFileList(false);
        }

        /// <summary>
        /// Shows the printed document whose DocumentHeaders ID is in hfTransactionID, parsed as
        /// Int32, unlike the Int64 transaction IDs the other handlers read from the same field.
        /// </summary>
        protected void lbShowPrintedDocument_Click(object sender, EventArgs e)
        {
            // Single throws when no document header has that ID.
            var documentHeader = CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == Convert.ToInt32(hfTransactionID.Value)).Single();


            string errorMessage;
            string previewScript;

            // The validation call decides whether printing is allowed and returns, through its out
            // values, either an error resource key or a preview script.
            eCanPrintDocumentResult resultCanPrintDocument = new BFDocument(CompanyDatabase, generalConfiguration).ValidatePrintingElectronicDocuments(
                CurrentSession.ApplicationInfo,
                Resource,
                CurrentSession.Company,
                documentHeader.ID,
                documentHeader.UserAccountID,
                documentHeader.EntityID,
                documentHeader.DocumentSerialID,
                CurrentSession.Path.HTTP.DownloadPage,
                true,
                false,
                out errorMessage,
                out previewScript);


            // A non-empty error key ends here with a message box; the grid is not rebound on this
            // path.
            if (!string.IsNullOrEmpty(errorMessage))
            {
                MessageBox.Show(this, "DocumentIssueCantPrintEletronicDocuments", "", Resource.GetString(errorMessage));
                return;
            }
            else
            {

                // Signed content is shown through the ready preview script; the window name
                // includes the current ticks, so each preview opens its own window.
                if (resultCanPrintDocument == eCanPrintDocumentResult.YesUsingSignedContent)
                {
                    var reportesMethods = new ReportMethods();
                    reportesMethods.OpenReportWindow(this, string.Format("ViewReport{0}", DateTime.Now.Ticks),
                        Resource.GetString("MWIDocumentIssueDocumentPreviewWindowTitle"), previewScript, false, true);
                    return;
                }
                else
                {

                    // Otherwise the document is regenerated as a preview, and the first exported
                    // file, if any, is opened.
                    BFPrint BFPrint = new BFPrint(CompanyDatabase, CurrentSession.ApplicationInfo);


                    BFPrint.GenerateAndPrintReport(
                    new BFPrint.cGenerateAndPrintReportOptions
                    {
                        Company = CurrentSession.Company,
                        TerminalConfiguration = documentHeader.TerminalConfiguration,
                        UserAccount = CompanyDatabase.UserAccounts.Where(ua => ua.ID == documentHeader.UserAccountID).Single(),
                        Path = CurrentSession.Path,
                        Resource = CompanyResource,
                        DocumentHeader = documentHeader,
                        Archive = false,
                        DocumentPrintOptions = eDocumentPrintOptions.GeneratePreviewScript
                    });


                    // With no exported file, no window opens and no message is shown.
                    if (BFPrint.listFullHTTPExportFilename.Any())
                    {
                        ReportMethods reportMethods = new ReportMethods();
                        reportMethods.OpenReportWindow(this, "DocumentPreview" + DateTime.Now.Ticks.ToString(),
                            Resource.GetString("MWIDocumentIssueDocumentPreviewWindowTitle"), BFPrint.listFullHTTPExportFilename.First(), false, true);
                    }
                }
            }

            wucFileList1.UpdateFileList(false);
        }

        /// <summary>
        /// Clears the function-specific inputs and shows only the rows for the chosen function; the
        /// tax payer, family and article code boxes keep their text.
        /// </summary>
        protected void ddlChooseFunction_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtRG.Text = string.Empty;
            txtTR.Text = string.Empty;
            txtCalypsoDocumentID.Text = string.Empty;
            txtEmployeeCode.Text = string.Empty;

            // The client search shows the RG/TR, CalypsoDocumentID and tax payer rows, the
            // employee search shows the employee row, and the family search shows the family and
            // all-stores rows.
            TREmployee.Visible = Convert.ToByte(ddlChooseFunction.SelectedValue) == (byte)BFMWI.eDocumentSearchFunction.SearchEmployeeDocs;
            TRRGTR.Visible = Convert.ToByte(ddlChooseFunction.SelectedValue) == (byte)BFMWI.eDocumentSearchFunction.SearchClientDocs;
            TRCalypsoDocumentID.Visible = Convert.ToByte(ddlChooseFunction.SelectedValue) == (byte)BFMWI.eDocumentSearchFunction.SearchClientDocs;
            TRTaxPayerID.Visible = Convert.ToByte(ddlChooseFunction.SelectedValue) == (byte)BFMWI.eDocumentSearchFunction.SearchClientDocs;
            TRIKEAFamily.Visible = Convert.ToByte(ddlChooseFunction.SelectedValue) == (byte)BFMWI.eDocumentSearchFunction.SearchNORVANIXFamily;
            TRAllStores.Visible = Convert.ToByte(ddlChooseFunction.SelectedValue) == (byte)BFMWI.eDocumentSearchFunction.SearchNORVANIXFamily;


            wucFileList1.UpdateFileList(false);
        }

        /// <summary>
        /// Both date texts must convert; each failing box marks its own validator. Both validators
        /// are reset first, so a box corrected since the last try no longer shows as invalid.
        /// </summary>
        private bool ValidateDates()
        {
            bool isValid = true;

            DateTime? fromDate = ConvertToDateTime(txtFromDateFilter.Text);
            DateTime? toDate = ConvertToDateTime(txtToDateFilter.Text);

            cvFromDateFilter.IsValid = true;
            cvToDateFilter.IsValid = true;

            if (!fromDate.HasValue)
            {
                cvFromDateFilter.IsValid = false;
                isValid = false;
            }
            if (!toDate.HasValue)
            {
                cvToDateFilter.IsValid = false;
                isValid = false;
            }

            return isValid;
        }


        /// <summary>
        /// Returns false, after showing a warning, when the current filter combination cannot be
        /// searched.
        /// </summary>
        private bool CheckRequiredFields()
        {
            if (!ValidateDates())
            {
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning,
                    Resource.GetString("MessageTitleAttention"),
                    Resource.GetString("DocumentSelectionSearchFilterRequirementMessage"), false);
                return false;
            }

            switch ((BFMWI.eDocumentSearchFunction)Convert.ToByte(ddlChooseFunction.SelectedValue))
            {
                case BFMWI.eDocumentSearchFunction.SearchClientDocs:

                    // The client search needs a tax payer ID, or both RG and TR, or at least one
                    // of CalypsoDocumentID, family or article code; e.g. RG alone fails, while RG
                    // and TR together pass.
                    if (string.IsNullOrWhiteSpace(txtTaxPayerIDFilter.Text))
                    {
                        if ((string.IsNullOrWhiteSpace(txtRG.Text) || string.IsNullOrWhiteSpace(txtTR.Text)))
                        {
                            if (string.IsNullOrWhiteSpace(txtCalypsoDocumentID.Text) && string.IsNullOrWhiteSpace(txtNORVANIXFamilyFilter.Text) && string.IsNullOrWhiteSpace(txtArticleCodeFilter.Text))
                            {
                                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning,
                                    Resource.GetString("MessageTitleAttention"),
                                    Resource.GetString("DocumentSelectionSearchFilterRequirementMessage"), false);
                                return false;
                            }
                        }
                    }

                    // An article code also needs a tax payer ID: article code "123" with no tax
                    // payer passes the check above but stops here.
                    if (!string.IsNullOrWhiteSpace(txtArticleCodeFilter.Text) && string.IsNullOrWhiteSpace(txtTaxPayerIDFilter.Text))
                    {
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning,
                                Resource.GetString("MessageTitleAttention"),
                                Resource.GetString("DocumentSelectionSearchFilterRequiresTaxPayerID"), false);
                        SetFocus(txtTaxPayerIDFilter);
                        return false;
                    }
                    break;

                case BFMWI.eDocumentSearchFunction.SearchEmployeeDocs:
                    // This uses IsNullOrEmpty rather than IsNullOrWhiteSpace, so a code made only
                    // of spaces passes.
                    if (string.IsNullOrEmpty(txtEmployeeCode.Text))
                    {
                        SetFocus(txtEmployeeCode);
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning,
                            Resource.GetString("MessageTitleAttention"),
                            Resource.GetString("DocumentSelectionSearchFilterRequiresEmployeeCode"), false);
                        return false;
                    }
                    break;

                case BFMWI.eDocumentSearchFunction.SearchNORVANIXFamily:
                    if (string.IsNullOrWhiteSpace(txtNORVANIXFamilyFilter.Text))
                    {
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning,
                            Resource.GetString("MessageTitleAttention"),
                            Resource.GetString("DocumentSelectionSearchFilterRequiresNORVANIXFamily"), false);
                        SetFocus(txtNORVANIXFamilyFilter);
                        return false;
                    }
                    break;
            }

            return true;
        }

        /// <summary>
        /// For the Search command, when validation passes, this registers the progress box script
        /// and starts SearchDocuments on a separate thread, so the request returns while the search
        /// runs; results appear after the progress box posts back through lbRefresh.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Search")
            {
                if (CheckRequiredFields())
                {
                    ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this), "Search"), true);
                    Global.CallMethodInANewThread(SearchDocuments);
                }
                else
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning,
                        Resource.GetString("MessageTitleAttention"),
                        Resource.GetString("DocumentSelectionSearchFilterRequirementMessage"), false);
                }
            }

            wucFileList1.UpdateFileList(false);
        }

        /// <summary>
        /// Runs off the request thread, started by wucButton_OnCommand; it reads the filter
        /// controls, passes DocumentFromSearch by ref so BFMWI.SearchDocuments can extend it, and
        /// reports progress through ProgressBox.
        /// </summary>
        private void SearchDocuments()
        {
            Stopwatch swElapsedTime = new Stopwatch();
            swElapsedTime.Start();

            // Both texts were confirmed convertible by CheckRequiredFields, so these conversions
            // depend on that check running first.
            DateTime fromDate = Convert.ToDateTime(txtFromDateFilter.Text);
            DateTime toDate = Convert.ToDateTime(txtToDateFilter.Text);
            // Count before the search, compared afterwards: 12 before and 12 after sets the
            // no-results flag, while 12 before and 15 after does not.
            int totalDocumentsPreSearch = DocumentFromSearch.Count();

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 0, 1, Resource.GetString("MWIDocumentSelectionSearching"));

            Global.LogOperation(CurrentSession, generalConfiguration.LogOperations, eOperationLogType.MWI,
                                            string.Format("DocumentSelectionSearch" +
                                                          " - SearchFunction" +
                                                          " - Started : storeCode:{0}" +
                                                          ", {1}, FromDate: {2}, ToDate: {3}, NORVANIXFamilyNumber: {4}, ArticleCode: {5},"
                                                          , storeCode, ddlChooseFunction.SelectedItem.Text, fromDate, toDate, txtNORVANIXFamilyFilter.Text, txtArticleCodeFilter.Text)
                                            + "RG: " + txtRG.Text + ", TR: " + txtTR.Text + ", CalypsoDocumentID: " + txtCalypsoDocumentID.Text + ", TaxPayerID:" + txtTaxPayerIDFilter.Text + ", EmployeeCode: " + txtEmployeeCode.Text + " ");

            // Ticking all stores sends "0" in place of the query-string store.
            BFMWI.SearchDocuments(cbAllStores.Checked ? "0" : storeCode,
                                  new BusinessFunctions.BFMWI.cSearchFilter
                                  {
                                      SearchFunction = (BFMWI.eDocumentSearchFunction)Convert.ToByte(ddlChooseFunction.SelectedValue),
                                      FromDate = fromDate,
                                      ToDate = toDate,
                                      NORVANIXFamilyNumber = txtNORVANIXFamilyFilter.Text,
                                      ArticleCode = txtArticleCodeFilter.Text,
                                      RG = ConvertToInt(txtRG.Text),
                                      TR = ConvertToInt(txtTR.Text),
                                      CalypsoDocumentID = txtCalypsoDocumentID.Text,
                                      TaxPayerID = txtTaxPayerIDFilter.Text,
                                      EmployeeCode = txtEmployeeCode.Text
                                  }
                                  , ref DocumentFromSearch);

            // Storing the list lets the later lbRefresh request see the new results through
            // LoadDocuments.
            Session[SESSION_NAME_MWI_DOCUMENTS_FROM_SEARCH_RESULT] = DocumentFromSearch;

            if (DocumentFromSearch.Count() == totalDocumentsPreSearch)
            {
                Session[SESSION_NAME_MWI_NO_DOCUMENTS_FROM_SEARCH_RESULT] = true;
            }

            // Closes the progress box by running a postback to lbRefresh in the browser.
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 0, 0, "", false, false, Page.ClientScript.GetPostBackEventReference(lbRefresh, ""));

            Global.LogOperation(CurrentSession, generalConfiguration.LogOperations, eOperationLogType.MWI,
                                            string.Format("DocumentSelectionSearch" +
                                                          " - SearchFunction" +
                                                          " - Ended : storeCode:{0}" +
                                                          ", {1}, FromDate: {2}, ToDate: {3}, NORVANIXFamilyNumber: {4}, ArticleCode: {5},"
                                                          , storeCode, ddlChooseFunction.SelectedItem.Text, fromDate, toDate, txtNORVANIXFamilyFilter.Text, txtArticleCodeFilter.Text)
                                            + string.Format("RG: {0}, TR: {1}, CalypsoDocumentID: {2}, TaxPayerID:{3}, EmployeeCode: {4}" +
                                                            " - Total time: {5}ms  ", txtRG.Text, txtTR.Text, txtCalypsoDocumentID.Text, txtTaxPayerIDFilter.Text, txtEmployeeCode.Text, swElapsedTime.ElapsedMilliseconds));
        }

        /// <summary>
        /// Rebinds the grid after a search; the results were already reloaded from session in
        /// OnInit.
        /// </summary>
        protected void lbRefresh_Click(object sender, EventArgs e)
        {
            wucFileList1.UpdateFileList(false);
        }

        /// <summary>
        /// Handles grid commands and returns true on every path. A successful Update returns before
        /// the rebind because the window is being closed.
        /// </summary>
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {

            switch (command)
            {

                case wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;

                case wucFileList.eCommandType.ExtraButton:


                    if (ItemID == "Update")
                    {
                        if (Update())
                            return true;
                    }
                    else if (ItemID == "CheckAll")
                    {
                        CheckAll(true);
                    }
                    else if (ItemID == "UncheckAll")
                    {
                        CheckAll(false);
                    }
                    else if (ItemID == "Cancel")
                    {
                        Window.Close();
                    }
                    break;

                // Any other command clears the message panel before the rebind.
                default:
                    wucMessagePanel1.ClearMessage();
                    break;
            }


            wucFileList1.UpdateFileList(false);
            return true;
        }

        /// <summary>
        /// Loads details for every ticked header. Only when that load returns AllOk does it merge
        /// the selection into the session lists, drop the search result and close the window; any
        /// other result returns false and leaves the session lists unchanged.
        /// </summary>
        private bool Update()
        {
            Stopwatch swElapsedTime = new Stopwatch();
            swElapsedTime.Start();

            Global.LogOperation(CurrentSession, generalConfiguration.LogOperations, eOperationLogType.MWI,
                                            "DocumentSelectionSearch" +
                                            " - Update" +
                                            " - AddDetailsFromDocuments started - storeCode:" + storeCode);

            var selectedDocuments = DocumentFromSearch.Where(t => t.cbSelected.Checked).ToList();

            BFMWI.cDocumentDetails DocumentDetailsFromSearch = new BFMWI.cDocumentDetails();

            var result = BFMWI.AddDetailsFromDocuments(selectedDocuments, ref DocumentDetailsFromSearch);

            Global.LogOperation(CurrentSession, generalConfiguration.LogOperations, eOperationLogType.MWI,
                                            string.Format("DocumentSelectionSearch" +
                                                          " - Update" +
                                                          " - AddDetailsFromDocuments ended - storeCode:{0}" +
                                                          ", Result: {1} - Total time: {2}ms ", storeCode, result, swElapsedTime.ElapsedMilliseconds));

            if (result == BFMWI.eImportResult.AllOk)
            {
                swElapsedTime.Restart();

                Global.LogOperation(CurrentSession, generalConfiguration.LogOperations, eOperationLogType.MWI,
                                                "DocumentSelectionSearch" +
                                                " - Update" +
                                                " - Update list started - storeCode:" + storeCode);

                // Starts from the session selection, or from an empty list and details object when
                // none is stored yet.
                List<BFMWI.cDocumentHeader> documents = new List<BFMWI.cDocumentHeader>();

                if (Session["MWIDocuments"] != null)
                {
                    documents = (List<BFMWI.cDocumentHeader>)Session["MWIDocuments"];
                }

                BFMWI.cDocumentDetails documentDetails = new BFMWI.cDocumentDetails();

                if (Session["MWIDocumentDetails"] != null)
                {
                    documentDetails = (BFMWI.cDocumentDetails)Session["MWIDocumentDetails"];
                }

                // Synchronises each header: ticked and absent is added along with copies of its
                // details; unticked and present is removed along with all its details; other cases
                // are left alone. E.g. session T1,T2, with T2 unticked and T3 ticked, ends as
                // T1,T3.
                foreach (var document in DocumentFromSearch)
                {
                    var currentDocument = documents.Where(d => d.TransactionID == document.TransactionID).SingleOrDefault();

                    if (document.cbSelected.Checked && currentDocument == null) //ficar marcado na tela mas nao ter na sessão
                    {
                        documents.Add(new BFMWI.cDocumentHeader(document));

                        var detailsFromDocument = DocumentDetailsFromSearch.Get().Where(d => d.TransactionID == document.TransactionID);
                        foreach (var detailFromDocument in detailsFromDocument)
                        {
                            documentDetails.Add(new BFMWI.cDocumentDetail(detailFromDocument));
                        }
                    }
                    else if (!document.cbSelected.Checked && currentDocument != null) //desmarcar na tela mas estar na sessão
                    {
                        documents.Remove(currentDocument);
                        // Details are filtered into a new list that drops every detail of that
                        // transaction.
                        documentDetails.Set(documentDetails.Get().Where(d => d.TransactionID != document.TransactionID).ToList());
                    }
                }


                Session["MWIDocuments"] = documents;
                Session["MWIDocumentDetails"] = documentDetails;
                // The search result is cleared so the next opening of the page starts with an
                // empty list.
                Session.Remove(SESSION_NAME_MWI_DOCUMENTS_FROM_SEARCH_RESULT);

                Global.LogOperation(CurrentSession, generalConfiguration.LogOperations, eOperationLogType.MWI,
                                           string.Format("DocumentSelectionSearch" +
                                                         " - Update" +
                                                         " - Update list ended - storeCode:{0}" +
                                                         " - Total time: {1}ms ", storeCode, swElapsedTime.ElapsedMilliseconds));

                Window.RefreshParentListAndCloseCurrentWindow(true);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sets every result's checkbox; the caller rebinds the grid afterwards.
        /// </summary>
        private void CheckAll(bool check)
        {
            Global.LogOperation(CurrentSession, generalConfiguration.LogOperations, eOperationLogType.MWI, string.Format("DocumentSelectionSearch - storeCode:{0} - CheckAll: {1}", storeCode, check));

            foreach (var document in DocumentFromSearch)
            {
                document.cbSelected.Checked = check;
            }
        }

        /// <summary>
        /// Here the hidden field holds only the transaction ID, written by the link from
        /// GetOriginalDocumentLink.
        /// </summary>
        protected void lbShowPrintedOriginalDocument_Click(object sender, EventArgs e)
        {
            ShowPrintedOriginalDocument(Convert.ToInt64(hfTransactionID.Value));
            wucFileList1.UpdateFileList(false);
        }

        /// <summary>
        /// Builds the original-document report for one result and opens it as a PDF window;
        /// failures while building or exporting are logged and shown as a general report error.
        /// </summary>
        private void ShowPrintedOriginalDocument(long transactionID)
        {

            Stopwatch swElapsedTime = new Stopwatch();
            swElapsedTime.Start();

            Global.LogOperation(CurrentSession, generalConfiguration.LogOperations, eOperationLogType.MWI,
                                string.Format("DocumentSelectionSearch - ShowPrintedOriginalDocument" +
                                              " - Started - TrasactionID: {0}", transactionID));

            DataDynamics.ActiveReports.ActiveReport doc = null;
            ReportMethods reportMethods = new ReportMethods();
            BFMWI.cDocumentHeader selectedDocument = null;

            Exception ex = null;

            // Single requires exactly one MWI general configuration row; an empty report name
            // stops with a warning before any other work.
            string reportName = CompanyDatabase.MWIGeneralConfigurations.Single().ReportName;
            if (string.IsNullOrEmpty(reportName))
            {
                MessageBox.Show(this, "MWIPrintOriginalDocument", "", Resource.GetString("MWICantPrintOriginalDocumentReportNotDefined"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Warning, false);
                return;
            }

            try
            {

                selectedDocument = DocumentFromSearch
                                       .Where(d => d.TransactionID == transactionID)
                                       .SingleOrDefault();

                // An unknown transaction, or a details load that is not AllOk, ends with no
                // message and no end log entry.
                if (selectedDocument == null)
                    return;

                var detailsFromDocument = new BFMWI.cDocumentDetails();
                if (BFMWI.AddDetailsFromDocuments(new List<BFMWI.cDocumentHeader> { selectedDocument }, ref detailsFromDocument) != BFMWI.eImportResult.AllOk)
                {
                    return;
                }

                doc = BFMWI.CreateOriginalDocumentReport(reportName, Resource, CurrentSession.Company.Number, selectedDocument, detailsFromDocument);
            }
            catch (Exception w)
            {
                // The exception is stored instead of rethrown, so the logging, message and
                // disposal below still run.
                ex = w;
            }

            if (doc != null && ex == null)
            {
                // The export returns its error instead of throwing, and the same ex variable
                // carries that error into the error branch.
                ex = reportMethods.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, eReportSendTo.Screen, eDocumentFormat.Pdf, CurrentSession.TerminalConfiguration.DefaultZoomReports, doc, reportName, CurrentSession.TerminalConfiguration.Code);

                if (ex == null)
                {
                    // The window title is formatted with the header's OriginalDocument.
                    reportMethods.OpenReportWindow(this, "ViewReportNWIOriginalDocument", Resource.GetFormatedString("MWIDocumentPrintOriginalDocumentReportTitle", selectedDocument.OriginalDocument), reportMethods.FullHTTPExportFilename, true, true);
                }
            }


            if (ex != null)
            {
                LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ReportErrorRunning"), false);
            }

            // The report is disposed whether or not the export succeeded.
            if (doc != null)
            {
                doc.Dispose();
                doc = null;
            }

            reportMethods = null;

            Global.LogOperation(CurrentSession, generalConfiguration.LogOperations, eOperationLogType.MWI, string.Format("DocumentSelectionSearch - ShowPrintedOriginalDocument - Ended - TrasactionID: {0} - Total time: {1}ms ", transactionID, swElapsedTime.ElapsedMilliseconds));
        }
    }
}
