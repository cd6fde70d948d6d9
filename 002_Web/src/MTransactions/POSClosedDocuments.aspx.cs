/*
 * Lists closed customer documents for a point-of-sale modal, ten per page, and lets the user pick
 * one, either to open it or, when the query string has isDvEx=1, to start a return of goods. The
 * filters are a date box, a document-type list, a number box and an all-service-zones checkbox.
 * getClosedDocuments combines them with the user's permissions into one query, which the page
 * counter, the row lookup and the table builder each run again on every request. The page position
 * and page count are kept in session: Page_Load reads them back before any click handler runs, and
 * the filter and navigation handlers write them again. A confirmed choice is stored in a session
 * key that Page_Load clears at the start of each request, and it is handed to the parent window by
 * a registered script.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using DorneTia;
using System.Web.UI.HtmlControls;

namespace Web.MTransactions
{

    public partial class POSClosedDocuments : WebUIBasePage
    {

        #region Session Variables

        /// <summary>
        /// Documents total pages
        /// </summary>
        public const string SESSION_POS_CLOSEDDOCUMENTSTOTALPAGES = "POSClosedDocumentsTotalPages";

        /// <summary>
        /// Documents currentpage
        /// </summary>
        public const string SESSION_POS_CLOSEDDOCUMENTSCURRENTPAGE = "POSClosedDocumentsCurrentPage";

        /// <summary>
        /// Documents the current filter
        /// </summary>
        public const string SESSION_POS_CLOSEDDOCUMENTSCURRENTFILTER = "POSClosedDocumentsCurrentFilter";

        /// <summary>
        /// The documents document selected
        /// </summary>
        public const string SESSION_POS_CLOSEDDOCUMENTSDOCUMENTSELECTED = "POSClosedDocumentsDocumentSelected";

        #endregion

        #region Instance Variables

        /// <summary>
        /// Indicates if the session has Food And Beverage mode activated indicator.
        /// </summary>
        private bool bFoodAndBeverageMode;

        /// <summary>
        /// Business Functions Document
        /// </summary>
        private BFDocument bfDoc;
        /// <summary>
        /// The _from return of goods
        /// </summary>
        bool fromReturnOfGoods = false;

        /// <summary>
        /// The  _documentID
        /// </summary>
        private long documentID = 0;

        /// <summary>
        /// The current page
        /// </summary>
        private int currentpage;
        /// <summary>
        /// The total pages
        /// </summary>
        private int totalpages;

        #endregion 


        /// <summary>
        /// Overloads the Init method.
        /// </summary>
        /// <param name="e">A EventArgs object that contains the event data.</param>
        protected override void OnInit(EventArgs e)
        {
            // Every other member reads CurrentSession, so a request without one is sent to the
            // main page before base initialisation runs.
            if (CurrentSession == null)
            {
                // The true argument ends the response here, so nothing below runs for a request
                // with no session.
                Response.Redirect("../MainPage.aspx", true);
            }

            base.OnInit(e);
        }

        /// <summary>
        /// Raises the Load event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // These stylesheet and script registrations run on every request, postbacks included,
            // not only on first load.
            AddCSS(CurrentSession.Style.POS);

            AddCSS(CurrentSession.Style.POSNano);
            AddCSS(CurrentSession.Style.POSOverlay);
            AddJS(CurrentSession.Script.POSJQuery);
            AddJS(CurrentSession.Script.POSJQueryManoscroller);
            AddJS(CurrentSession.Script.POSOverthrow);
            AddJS(CurrentSession.Script.POSUtils);

            AddCSS(CurrentSession.Style.POSModal);
            AddJS(CurrentSession.Script.POSABModal);

            AddCSS(CurrentSession.Style.POSjQueryUI);
            AddJS(CurrentSession.Script.JQueryUI);

            // With terminal visual settings present, a style block sizes and tints the scroll
            // pane. The opacity is a percentage turned into a 0–1 alpha, e.g. 35 gives 0.35. A
            // comma decimal separator from the current culture is replaced by a dot to keep the
            // CSS value readable, so "0,35" becomes "0.35".
            if (CurrentSession.TerminalConfiguration.VisualInterface != null)
            {
                this.Page.Header.Controls.Add
                    (new LiteralControl("<style type='text/css'>\r\n" +
                        "                            .nano > .pane {\r\n" +
                        "                          background : rgba(0,0,0," + (CurrentSession.TerminalConfiguration.VisualInterface.POSScrollbarOpacity / 100.0).ToString().Replace(',', '.') + ");\r\n" +
                        "                          width      : " + CurrentSession.TerminalConfiguration.VisualInterface.POSScrollbarWidth.ToString() + "px;\r\n" +
                        "                        }\r\n" +
                        "                        .nano > .pane > .slider {\r\n" +
                        "                          background: rgba(0,0,0,.10);\r\n" +
                        "                        }\r\n" +
                        "                    </style>\r\n" +
                        "                        "));
            }


            // Convert.ToBoolean of a missing session value gives false, so the six-column layout
            // with a table-number column is used only when this key holds true.
            bFoodAndBeverageMode = Convert.ToBoolean(Session["POSFBMODE"]);

            // The field does not survive between requests, so it is created anew each time; the
            // table builder and the click handler use it for visual document numbers and Code 128
            // checks.
            bfDoc = new BFDocument(CompanyDatabase, generalConfiguration);

            // The mode is read from the query string on every request, so each postback to the
            // same URL keeps it. It changes the type list, the query filters and what a row click
            // does.
            if (Request.QueryString["isDvEx"] != null && Convert.ToInt32(Request.QueryString["isDvEx"]) == 1)
            {//From Return Of Goods?
                fromReturnOfGoods = true;
            }

            // The selection is cleared on every request; only lnkStartClosedDocuments_Click writes
            // a real ID back, after checking it against the filters.
            Session[SESSION_POS_CLOSEDDOCUMENTSDOCUMENTSELECTED] = 0;

            // First load sets the filter controls to defaults, computes the page count and draws
            // page one. Postbacks skip this block and leave the drawing to the event handlers
            // below.
            if (!IsPostBack)
            {
                #region Page Loaded for the first time

                #region Permissions
                // The checkbox is disabled without read permission on this menu option;
                // cbShowAllWarehouse_CheckedChanged checks the same option again on the server.
                cbShowAllWarehouse.Enabled = IsMenuOptionAvailable("POStransactionDocumentsIssueClosedDocumentsAllServicezones", CurrentSession.UserAccount.UserGroupID, eOptionCheck.CanRead);

                #endregion

                ButtonKeyboard.InnerText = Resource.GetString("POSMessageBoxKeyboard");
                ButtonCancel.InnerText = Resource.GetString("POSMessageBoxCancel");

                lnkStartClosedDocuments.Text = Resource.GetString("POSFilter");

                // Hands the short date format to the client date picker; getClosedDocuments later
                // reads the box's text back with DateTime.TryParse.
                txtDatePickerFormat.Text = Global.JQueryDatePickerShortDateFormat();
                // The date filter starts at the terminal's working date, taken from the general
                // and terminal configuration, not at the machine's clock date.
                txtClosedDocumentsDocumentDateFilter.Text = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).ToShortDateString();
                txtClosedDocumentsDocumentNumber.Text = "";
                // The type list must be filled before the first filter runs, because
                // getClosedDocuments reads its selected value.
                BindDocumentTypes();

                // StartCloseDocumentsFilter writes page 0 and the page count to session; they are
                // read back here to draw the first table.
                StartCloseDocumentsFilter();
                currentpage = Convert.ToInt32(Session[SESSION_POS_CLOSEDDOCUMENTSCURRENTPAGE]);
                totalpages = Convert.ToInt32(Session[SESSION_POS_CLOSEDDOCUMENTSTOTALPAGES]);
                BuildClosedDocumentsTable(currentpage, totalpages);

                #endregion
            }

            // Page_Load runs before control event handlers, so the paging handlers and the row
            // lookup see the position and count saved by the previous request.
            currentpage = Convert.ToInt32(Session[SESSION_POS_CLOSEDDOCUMENTSCURRENTPAGE]);
            totalpages = Convert.ToInt32(Session[SESSION_POS_CLOSEDDOCUMENTSTOTALPAGES]);
            txtClosedDocumentsDocumentNumber.Focus();
            // The message box is emptied before any handler runs, so only a message set during
            // this request is shown.
            txtMessage.Text = "";

        }

        /// <summary>
        /// Binds the document types.
        /// </summary>
        private void BindDocumentTypes()
        {
            ddlClosedDocumentsDocumentType.Items.Clear();

            // The list is rebuilt from scratch each time. The leading item has the value "", which
            // getClosedDocuments treats as no type filter.
            ddlClosedDocumentsDocumentType.Items.Add(new ListItem("", ""));

            BFDocumentType bfdt = new BFDocumentType(CompanyDatabase);

            DateTime operativeDate = Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            // Type IDs in this list are left out of the choices, together with receipt types,
            // payment-order types and the service zone's bill type.
            List<int> listDocumentTypesCantCreate = bfdt.GetListDocumentTypeIDsAccess(CurrentSession.UserAccount.UserGroupID, CurrentSession.AccessType, null, null, false, null);
            var listDocumentTypesUsedAsReceiptOrPaymentOrders = bfdt.GetReceiptDocumentTypeIDs().Union(bfdt.GetPaymentOrderDocumentTypeIDs());
            // Keeps active sales types whose entity type is customer or own, sorted by
            // designation; the query is not run until the loop below enumerates it.
            var listDocumentTypes = from dt in CompanyDatabase.DocumentTypes
                                        /*filter*/
                                    where dt.IsActive == true
                                    && dt.TransactionType == (byte)DocumentType.eTransactionType.SALES
                                    && (dt.EntityType == (byte)DocumentType.eEntityType.CUSTOMER || dt.EntityType == (byte)DocumentType.eEntityType.OWN)
                                    && !listDocumentTypesCantCreate.Contains(dt.ID)
                                    && !listDocumentTypesUsedAsReceiptOrPaymentOrders.Contains(dt.ID)
                                    && dt.ID != CurrentSession.TerminalConfiguration.ServiceZone.BillDocumentTypeID
                                        /*order*/
                                    orderby dt.Designation
                                    select dt;
            // In return-of-goods mode, only types whose current-account transaction type is "D" or
            // "B" are offered.
            if (fromReturnOfGoods)
            {//From Return Of Goods?
                listDocumentTypes = from dt in listDocumentTypes
                                        /*filter*/
                                    where dt.CurrentAccountTransactionType == "D" ||
                                    dt.CurrentAccountTransactionType == "B"
                                        /*order*/
                                    orderby dt.Designation
                                    select dt;
            }
            foreach (DocumentType dt in listDocumentTypes)
            {
                // When CertificationTools.HasSAFT is true for the company's country, a type is
                // listed only if its SAF-T utilisation type is sales; otherwise every type that
                // passed the query is listed.
                if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry))
                {
                    CertificationTools.GetSAFTDocumentFromCode(CurrentSession.CompanyCertificationCountry, dt.SAFTCode);

                    if (dt.SAFTUtilizationType == (byte)DocumentType.eSAFTUtilizationType.SALES)
                    {
                        ddlClosedDocumentsDocumentType.Items.Add(new ListItem(dt.Code + " - " + dt.Designation, Convert.ToString(dt.ID)));
                    }
                }
                else
                {
                    ddlClosedDocumentsDocumentType.Items.Add(new ListItem(dt.Code + " - " + dt.Designation, Convert.ToString(dt.ID)));

                }
            }

            // Index 0 is the blank item, so no type filter is selected by default.
            ddlClosedDocumentsDocumentType.SelectedIndex = 0;
        }

        /// <summary>
        /// Gets the closed documents.
        /// </summary>
        /// <returns></returns>
        private IQueryable<DocumentHeader> getClosedDocuments()
        {
            // The trimmed text is written back to the box, so the number filter below and later
            // reads of the box both use the trimmed value.
            txtClosedDocumentsDocumentNumber.Text = txtClosedDocumentsDocumentNumber.Text.Trim();

            // Documents whose type ID is in this list are excluded from every result this method
            // returns.
            List<Int32> listDocumentTypesCantRead = new BFDocumentType(CompanyDatabase).GetListDocumentTypeIDsAccess(CurrentSession.UserAccount.UserGroupID, CurrentSession.AccessType, false, null, null, null);

            // An empty or unreadable date box falls back to the working date, which is written
            // back to the box.
            DateTime FilterDate;
            if (!DateTime.TryParse(txtClosedDocumentsDocumentDateFilter.Text, out FilterDate))
            {
                FilterDate = Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                txtClosedDocumentsDocumentDateFilter.Text = FilterDate.ToShortDateString();
            }

            // The base query keeps closed customer documents with internal type NONE or
            // ESTIMATIONSORDERS, newest first. Each later step wraps it in another filter, and
            // nothing runs against the database until the caller enumerates, counts or pages it.
            var closedDocuments = from cd in CompanyDatabase.DocumentHeaders
                                  where cd.IsClosed == true
                                  && cd.EntityType == (byte)DocumentHeader.eEntityType.CUSTOMERS
                                  && (cd.InternalType == (byte)DocumentHeader.eInternalType.NONE || cd.InternalType == (byte)DocumentHeader.eInternalType.ESTIMATIONSORDERS)
                                  && !listDocumentTypesCantRead.Contains(cd.DocumentTypeID)
                                  orderby cd.DocumentDate descending
                                  select cd;

            // Unless all service zones are shown, only documents from terminals in the current
            // terminal's service zone remain.
            if (!cbShowAllWarehouse.Checked)
            {
                closedDocuments = from cd in closedDocuments where (cd.TerminalConfiguration.ServiceZoneID == CurrentSession.TerminalConfiguration.ServiceZoneID) orderby cd.DocumentDate descending select cd;
            }
            // Without this permission, only documents flagged IsPOS remain.
            if (!IsMenuOptionAvailable("POStransactionDocumentsIssueViewRetailDocuments", null, eOptionCheck.CanRead))
            {
                closedDocuments = from cd in closedDocuments where (cd.IsPOS == true) orderby cd.DocumentDate descending select cd;
            }

            if (fromReturnOfGoods)
            {
                // Return-of-goods candidates are documents of the service zone's POS sale type,
                // or, when HasSAFT holds, of a type with SAF-T code "FR". Canceled and deleted
                // documents are dropped.
                closedDocuments = from cd in closedDocuments
                                  where (((CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && cd.DocumentType.SAFTCode == "FR")
                                  || cd.DocumentType.ID == CurrentSession.TerminalConfiguration.ServiceZone.POSSaleDocumentTypeID) && cd.IsCanceled == false && cd.IsDeleted == false)
                                  orderby cd.DocumentDate descending
                                  select cd;

                // This check runs before the day limit is applied. That way a document that exists
                // but is too old gets a different message from one that is not found at all.
                bool docdocumentIDInAnywayClosedDocuments = (from d in closedDocuments where d.ID == documentID select d).FirstOrDefault() != null;
                if (!IsMenuOptionAvailable("POStransactionDocumentsIssueReturnOfGoodsWithoutNumberOfDaysLimit", null, eOptionCheck.CanRead))
                {
                    // Without the no-limit permission, only documents dated after the working date
                    // minus POSDaysToReturnOfGoods remain. For example, a working date on the 31st
                    // with 30 days puts the cutoff on the 1st.
                    closedDocuments = from cd in closedDocuments where (cd.DocumentDate > Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).AddDays(-(int)generalConfiguration.POSDaysToReturnOfGoods)) orderby cd.DocumentDate descending select cd;
                }
                // A chosen ID narrows the result to that one document, and its date is copied into
                // the date box. If the document did not pass the filters, the ID is cleared, a
                // message is set, and the date, type and number filters below apply instead.
                if (documentID > 0)
                {
                    var closedDocumentsID = from cd in closedDocuments where cd.ID == documentID orderby cd.DocumentDate descending select cd;
                    if (closedDocumentsID.Any())
                    {
                        txtClosedDocumentsDocumentDateFilter.Text = closedDocumentsID.First().DocumentDate.ToShortDateString();
                        closedDocuments = closedDocumentsID;
                    }
                    else
                    {
                        documentID = 0;
                        if (docdocumentIDInAnywayClosedDocuments)
                        {
                            txtMessage.Text = Resource.GetString("POSReturnOfGoodsErrorDocumentOrOutOfDate");
                        }
                        else
                        {
                            txtMessage.Text = Resource.GetString("POSCreditDocumentInvalid");
                        }
                    }
                }
            }
            else
            {
                // Outside return of goods the same narrowing applies, without the day limit and
                // with one message for any miss.
                if (documentID > 0)
                {
                    var closedDocumentsID = from cd in closedDocuments where cd.ID == documentID orderby cd.DocumentDate descending select cd;
                    if (closedDocumentsID.Any())
                    {
                        txtClosedDocumentsDocumentDateFilter.Text = closedDocumentsID.First().DocumentDate.ToShortDateString();
                        closedDocuments = closedDocumentsID;
                    }
                    else
                    {
                        documentID = 0;
                        txtMessage.Text = Resource.GetString("POSCreditDocumentInvalid");
                    }
                }
            }
            // The date, type and number boxes filter only when no ID was chosen. The date is
            // compared by calendar day, so a document at any time on the filter day matches.
            if (documentID == 0)
            {
                closedDocuments = from cd in closedDocuments where (cd.DocumentDate.Date == FilterDate.Date) orderby cd.DocumentDate descending select cd;
                if (ddlClosedDocumentsDocumentType.SelectedValue != "")
                {
                    closedDocuments = from cd in closedDocuments where (cd.DocumentTypeID == Convert.ToInt32(ddlClosedDocumentsDocumentType.SelectedValue)) orderby cd.DocumentDate descending select cd;
                }

                // The number filter applies only when the text parses as a positive long. For
                // example, "12" keeps documents whose number part is 12, while "abc" or "0" adds
                // no filter.
                if (txtClosedDocumentsDocumentNumber.Text != "")
                {
                    long value = 0;
                    long.TryParse(txtClosedDocumentsDocumentNumber.Text, out value);
                    if (value > 0)
                    {
                        closedDocuments = from cd in closedDocuments where (cd.DocumentNumberPartNumber == Convert.ToInt64(txtClosedDocumentsDocumentNumber.Text)) orderby cd.DocumentDate descending select cd;
                    }
                }
            }

            // Returned without being run; callers count it, page it or take from it, and each of
            // those runs the query again.
            return closedDocuments;
        }

        #region Event Functions

        /// <summary>
        /// Handles the CheckedChanged event of the cbShowAllWarehouse control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void cbShowAllWarehouse_CheckedChanged(object sender, EventArgs e)
        {
            // The table is redrawn from page 0 only when the user has the all-service-zones
            // permission; without it this handler changes nothing.
            if (IsMenuOptionAvailable("POStransactionDocumentsIssueClosedDocumentsAllServicezones", CurrentSession.UserAccount.UserGroupID, eOptionCheck.CanRead))
            {
                StartCloseDocumentsFilter();
                currentpage = Convert.ToInt32(Session[SESSION_POS_CLOSEDDOCUMENTSCURRENTPAGE]);
                totalpages = Convert.ToInt32(Session[SESSION_POS_CLOSEDDOCUMENTSTOTALPAGES]);
                BuildClosedDocumentsTable(currentpage, totalpages);
            }
        }

        /// <summary>
        /// Handles the Click event of the lnkStartClosedDocuments control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void lnkStartClosedDocuments_Click(object sender, EventArgs e)
        {
            // While a critical message is pending in session, the filter button does nothing.
            if (Session["POSCriticalMessage"] != null)
            {
                return;
            }
            // An empty date box is filled with the working date before any lookup.
            if (txtClosedDocumentsDocumentDateFilter.Text == "")
            {
                txtClosedDocumentsDocumentDateFilter.Text = Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).ToShortDateString();
            }

            if (fromReturnOfGoods)
            {//From Return Of Goods?
                // In return-of-goods mode, a row click posts back to this button with its row
                // index as the argument, as built in BuildClosedDocumentsTable.
                string postEventArgument = Request[postEventArgumentID];

                if (postEventArgument != null
                    && postEventArgument != "")
                {
                    int selectedDocument = -1;
                    Int32.TryParse(postEventArgument, out selectedDocument);
                    // Only indexes 0–9 are accepted, matching the ten rows per page. The document
                    // is found by running the filter again and skipping to its position, e.g. page
                    // 2, row 3 skips 23. The filter boxes are read again, so the position matches
                    // the clicked row only while they hold the values used when the table was
                    // drawn.
                    if (selectedDocument > -1 && selectedDocument < 10)
                    {
                        IQueryable<DorneTia.DocumentHeader> dh = getClosedDocuments().Skip(currentpage * 10 + selectedDocument);
                        if (dh.Any())
                        {
                            documentID = dh.First().ID;
                        }
                        else
                        {
                            documentID = 0;
                        }
                    }
                }
                else if (txtClosedDocumentsDocumentNumber.Text.StartsWith("0") && txtClosedDocumentsDocumentNumber.Text.Length > 4)
                {
                    // Text that starts with "0" and is longer than four characters is read as a
                    // document ID from everything after its first four characters, e.g. "00010042"
                    // gives 42. The ID is kept only if GetCodeR128ForDocument returns exactly the
                    // typed text for that document.
                    long.TryParse(txtClosedDocumentsDocumentNumber.Text.Substring(4), out documentID);
                    if (documentID > 0)
                    {
                        DorneTia.DocumentHeader dh = (from d in CompanyDatabase.DocumentHeaders where d.ID == documentID select d).FirstOrDefault();
                        if (dh != null)
                        {
                            string s = bfDoc.GetCode128ForDocument(dh, CurrentSession.ApplicationInfo);
                            if (s == txtClosedDocumentsDocumentNumber.Text)
                            {
                                documentID = dh.ID;
                            }
                            else
                            {
                                documentID = 0;
                                txtMessage.Text = Resource.GetString("POSCreditDocumentInvalid");
                            }
                        }
                    }
                    // The box is cleared so the scanned text is not applied afterwards as a number
                    // filter.
                    txtClosedDocumentsDocumentNumber.Text = "";
                }
                else if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.Portugal)
                {
                    // For Portugal, when the text was neither a row argument nor a "0" code, it is
                    // passed to GetDocumentFromATCUD together with the company's taxpayer ID to
                    // look up the document ID.
                    BFTaxAuthority bftaxAuthority = new BFTaxAuthority(CompanyDatabase, CurrentSession.Company, CurrentSession.CompanyCertificationCountry, generalConfiguration);
                    documentID = bftaxAuthority.GetDocumentFromATCUD(CurrentSession.Company.TaxPayerID, txtClosedDocumentsDocumentNumber.Text);
                }
            }

            // If no ID has been found yet, a Portuguese SAF-T company's text that starts with "A:"
            // and contains "*S:" is parsed. The part after the first "*S:", up to its first comma,
            // with its first four characters dropped, is the ID: "A:x*S:abcd123,y" gives "abcd123"
            // and then 123. That part must equal what GetCode128ForDocument returns; any failure
            // sets the invalid-document message, and the box is cleared either way.
            if (documentID == 0 && CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.Portugal && txtClosedDocumentsDocumentNumber.Text.StartsWith("A:") && txtClosedDocumentsDocumentNumber.Text.Contains("*S:"))
            {
                string[] parts = txtClosedDocumentsDocumentNumber.Text.Split(new string[] { "*S:" }, StringSplitOptions.None);
                if (parts.Length > 0 && parts[1].Length > 4)
                {
                    string value = parts[1].Split(new char[] { ',' })[0];
                    long.TryParse(value.Substring(4), out documentID);
                    if (documentID > 0)
                    {
                        DorneTia.DocumentHeader dh = (from d in CompanyDatabase.DocumentHeaders where d.ID == documentID select d).FirstOrDefault();
                        if (dh != null)
                        {
                            string s = bfDoc.GetCode128ForDocument(dh, CurrentSession.ApplicationInfo);
                            if (s == value)
                            {
                                documentID = dh.ID;
                            }
                            else
                            {
                                documentID = 0;
                                txtMessage.Text = Resource.GetString("POSCreditDocumentInvalid");
                            }
                        }
                        else
                        {
                            documentID = 0;
                            txtMessage.Text = Resource.GetString("POSCreditDocumentInvalid");
                        }
                    }
                    else
                    {
                        txtMessage.Text = Resource.GetString("POSCreditDocumentInvalid");
                    }
                }
                else
                {
                    txtMessage.Text = Resource.GetString("POSCreditDocumentInvalid");
                }
                txtClosedDocumentsDocumentNumber.Text = "";
            }

            // The count runs getClosedDocuments with documentID set, so the document must also
            // pass the current filters, including the day limit in return-of-goods mode. Only then
            // is the ID stored in session and the parent window told.
            if (documentID > 0 && getClosedDocuments().Count() == 1)
            {
                Session[SESSION_POS_CLOSEDDOCUMENTSDOCUMENTSELECTED] = documentID;
                if (fromReturnOfGoods)
                {//From Return Of Goods?
                    // In return-of-goods mode the parent's ShowReturnOfGoods is called with no
                    // argument, leaving the ID in the session key set above; otherwise the ID is
                    // passed in the ChooseClosedDocument call.
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Javascript", "javascript:parent.ShowReturnOfGoods(); ", true);
                }
                else
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Javascript", "javascript:parent.ChooseClosedDocument(" + documentID.ToString() + "); ", true);
                }
                documentID = 0;
            }
            // After any lookup, the filter restarts at page 0 and the table is redrawn from the
            // date, type and number boxes.
            StartCloseDocumentsFilter();
            BuildClosedDocumentsTable(currentpage, totalpages);
        }

        /// <summary>
        /// Starts the close documents filter.
        /// </summary>
        private void StartCloseDocumentsFilter()
        {
            // documentID is cleared first so the count uses the date, type and number filters.
            // Pages are 0-based and totalpages is the last index. For example, 25 documents give
            // (25-1)/10 = 2, which is three pages. Ten documents give 0, and zero documents give
            // -1/10 = 0 because integer division truncates toward zero, leaving one empty page.
            documentID = 0;
            totalpages = ((getClosedDocuments().Count() - 1) / 10);
            currentpage = 0;
            Session[SESSION_POS_CLOSEDDOCUMENTSTOTALPAGES] = totalpages;
            Session[SESSION_POS_CLOSEDDOCUMENTSCURRENTPAGE] = currentpage;
        }

        /// <summary>
        /// Builds the closed documents table.
        /// </summary>
        /// <param name="currentpage">The currentpage.</param>
        /// <param name="totalpages">The totalpages.</param>
        private void BuildClosedDocumentsTable(int currentpage, int totalpages)
        {
            // The query is run again and cut to the ten rows of the requested page; page 2, for
            // example, takes documents 21 to 30 in newest-first order.
            IQueryable<DorneTia.DocumentHeader> filteredDocuments = (from d in getClosedDocuments().OrderByDescending(od => od.DocumentDate) select d).Skip(currentpage * 10).Take(10);
            string sQuery = "";
            // In food and beverage mode a sixth column shows the table number. Format slot {5}
            // sits between date and total, so that column appears before the total.
            if (bFoodAndBeverageMode)
            {
                sQuery = "<table id='TableClosedDocumentsFB' style='width:0px;table-layout:fixed'>";
                sQuery += string.Format("<tr><th>{0}</th><th>{1}</th><th>{2}</th><th>{5}</th><th>{3}</th><th>{4}</th></tr>",
                    Resource.GetString("POSTableDocumentsOnHoldTableHeaderDocumentType"),
                    Resource.GetString("POSTableDocumentsOnHoldTableHeaderDocumentNumber"),
                    Resource.GetString("POSTableDocumentsOnHoldTableHeaderDate"),
                    Resource.GetString("POSTableDocumentsOnHoldTableHeaderTotal"),
                    Resource.GetString("POSTableDocumentsOnHoldTableHeaderEntityName"),
                    Resource.GetString("POSTable"));

                int linha = 0;
                foreach (DocumentHeader opendocument in filteredDocuments)
                {
                    // First throws when no currency row matches the document's currency; the
                    // currency's DocumentDecimals sets how many decimals the total shows.
                    Currency currency = (from c in CompanyDatabase.Currencies where c.ID == opendocument.DocumentCurrencyID select c).First();
                    // Canceled or deleted documents stay in the list but get the
                    // CanceledDocTextColor class; odd row indexes also get alt for striping.
                    if (opendocument.IsDeleted || opendocument.IsCanceled)
                    {
                        sQuery += "<tr " + (linha % 2 != 0 ? "class='alt CanceledDocTextColor' " : "class='CanceledDocTextColor'") + " onclick='parent.ChooseClosedDocument(" + opendocument.ID.ToString() + ");'>" +
                            "<td>" + HttpUtility.HtmlEncode(opendocument.DocumentType.Designation) + "</td>" +
                            "<td>" + HttpUtility.HtmlEncode(bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, opendocument)) + "</td>" +
                            "<td>" + opendocument.DocumentDate.ToShortDateString() + " " + opendocument.DocumentDate.ToShortTimeString() + "</td>" +
                            "<td>" + (opendocument.TableNumber.HasValue ? opendocument.TableNumber.ToString() : "&nbsp") + "</td>" +
                            "<td>" + Global.GetFormatedValue(opendocument.Total, currency.DocumentDecimals, true) + "</td>" +
                            "<td>" + HttpUtility.HtmlEncode(opendocument.EntityName) + "</td>" +
                            "</tr>";
                    }
                    else
                    {
                        // The designation, visual document number and entity name are HTML-encoded
                        // before going into the markup; the date and total are formatted without
                        // encoding.
                        sQuery += "<tr " + (linha % 2 != 0 ? "class='alt' " : "") + " onclick='parent.ChooseClosedDocument(" + opendocument.ID.ToString() + ");'>" +
                            "<td>" + HttpUtility.HtmlEncode(opendocument.DocumentType.Designation) + "</td>" +
                            "<td>" + HttpUtility.HtmlEncode(bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, opendocument)) + "</td>" +
                            "<td>" + opendocument.DocumentDate.ToShortDateString() + " " + opendocument.DocumentDate.ToShortTimeString() + "</td>" +
                            "<td>" + (opendocument.TableNumber.HasValue ? opendocument.TableNumber.ToString() : "&nbsp") + "</td>" +
                            "<td>" + Global.GetFormatedValue(opendocument.Total, currency.DocumentDecimals, true) + "</td>" +
                            "<td>" + HttpUtility.HtmlEncode(opendocument.EntityName) + "</td>" +
                            "</tr>";
                    }
                    linha++;
                }
                // Blank rows pad the table so every page has ten rows, and the striping continues
                // from the last row index.
                for (int linhaaux = linha; linhaaux < 10; linhaaux++)
                {
                    sQuery += "<tr " + (linhaaux % 2 != 0 ? "class='alt' " : "") + ">" +
                    "<td>&nbsp</td>" +
                    "<td>&nbsp</td>" +
                    "<td>&nbsp</td>" +
                    "<td>&nbsp</td>" +
                    "<td>&nbsp</td>" +
                    "<td>&nbsp</td>" +
                    "</tr>";
                }
                sQuery += "</table>";
            }
            else
            {
                sQuery = "<table id='TableClosedDocuments' style='width:0px;table-layout:fixed'>";
                sQuery += string.Format("<tr><th>{0}</th><th>{1}</th><th>{2}</th><th>{3}</th><th>{4}</th></tr>",
                    Resource.GetString("POSTableDocumentsOnHoldTableHeaderDocumentType"),
                    Resource.GetString("POSTableDocumentsOnHoldTableHeaderDocumentNumber"),
                    Resource.GetString("POSTableDocumentsOnHoldTableHeaderDate"),
                    Resource.GetString("POSTableDocumentsOnHoldTableHeaderTotal"),
                    Resource.GetString("POSTableDocumentsOnHoldTableHeaderEntityName"));

                int row = 0;
                foreach (DocumentHeader opendocument in filteredDocuments)
                {
                    Currency currency = (from c in CompanyDatabase.Currencies where c.ID == opendocument.DocumentCurrencyID select c).First();
                    // In return-of-goods mode a click shows the overlay and posts back to
                    // lnkStartClosedDocuments with the row index, which the click handler turns
                    // into a document position. Other rows call the parent's ChooseClosedDocument
                    // with the ID directly. Because this branch is tested first, canceled styling
                    // applies only outside return of goods.
                    if (fromReturnOfGoods)
                    {
                        sQuery += "<tr " + (row % 2 != 0 ? "class='alt' " : "") + " onclick=' ShowOverlay(); __doPostBack(\"lnkStartClosedDocuments\", \"" + row.ToString() + "\");'>" +
                            "<td>" + HttpUtility.HtmlEncode(opendocument.DocumentType.Designation) + "</td>" +
                            "<td>" + HttpUtility.HtmlEncode(bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, opendocument)) + "</td>" +
                            "<td>" + opendocument.DocumentDate.ToShortDateString() + " " + opendocument.DocumentDate.ToShortTimeString() + "</td>" +
                            "<td>" + Global.GetFormatedValue(opendocument.Total, currency.DocumentDecimals, true) + "</td>" +
                            "<td>" + HttpUtility.HtmlEncode(opendocument.EntityName) + "</td>" +
                            "</tr>";
                    }
                    else if (opendocument.IsDeleted || opendocument.IsCanceled)
                    {
                        sQuery += "<tr " + (row % 2 != 0 ? "class='alt CanceledDocTextColor' " : "class='CanceledDocTextColor'") + " onclick='parent.ChooseClosedDocument(" + opendocument.ID.ToString() + ");'>" +
                            "<td>" + HttpUtility.HtmlEncode(opendocument.DocumentType.Designation) + "</td>" +
                            "<td>" + HttpUtility.HtmlEncode(bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, opendocument)) + "</td>" +
                            "<td>" + opendocument.DocumentDate.ToShortDateString() + " " + opendocument.DocumentDate.ToShortTimeString() + "</td>" +
                            "<td>" + Global.GetFormatedValue(opendocument.Total, currency.DocumentDecimals, true) + "</td>" +
                            "<td>" + HttpUtility.HtmlEncode(opendocument.EntityName) + "</td>" +
                            "</tr>";
                    }
                    else
                    {

                        sQuery += "<tr " + (row % 2 != 0 ? "class='alt' " : "") + " onclick='parent.ChooseClosedDocument(" + opendocument.ID.ToString() + ");'>" +
                            "<td>" + HttpUtility.HtmlEncode(opendocument.DocumentType.Designation) + "</td>" +
                            "<td>" + HttpUtility.HtmlEncode(bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, opendocument)) + "</td>" +
                            "<td>" + opendocument.DocumentDate.ToShortDateString() + " " + opendocument.DocumentDate.ToShortTimeString() + "</td>" +
                            "<td>" + Global.GetFormatedValue(opendocument.Total, currency.DocumentDecimals, true) + "</td>" +
                            "<td>" + HttpUtility.HtmlEncode(opendocument.EntityName) + "</td>" +
                            "</tr>";
                    }
                    row++;
                }

                for (int j = row; j < 10; j++)
                {
                    sQuery += "<tr " + (j % 2 != 0 ? "class='alt' " : "") + "><td>&nbsp</td><td>&nbsp</td><td>&nbsp</td><td>&nbsp</td><td>&nbsp</td></tr>";
                }

                sQuery += "</table>";
            }
            // New literal controls are added on each call. Dynamically added controls are not
            // restored on postback, so every handler that changes the view calls this method
            // again.
            phModalClosedDocumentsTable.Controls.Add(new LiteralControl(sQuery));

            // The label is 1-based; for example, currentpage 0 with totalpages 2 shows "1 / 3".
            phModalClosedDocumentsPages.Controls.Add(new LiteralControl(string.Format("{0} / {1}", currentpage + 1, totalpages + 1)));
        }

        /// <summary>
        /// Handles the Click event of the lnkModalClosedDocumentsFirst control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void lnkModalClosedDocumentsFirst_Click(object sender, EventArgs e)
        {
            // As with the filter button, a pending critical message blocks paging.
            if (Session["POSCriticalMessage"] != null)
            {
                return;
            }
            // documentID is cleared so the redraw uses the date, type and number filters rather
            // than a single chosen document.
            documentID = 0;
            // totalpages is not recomputed here; it comes from the last filter run, so documents
            // added since then add no pages until the filter runs again.
            if (currentpage > 0)
            {
                currentpage = 0;
            }
            // The page is saved so the next request's Page_Load can restore it.
            Session[SESSION_POS_CLOSEDDOCUMENTSCURRENTPAGE] = currentpage;
            this.BuildClosedDocumentsTable(currentpage, totalpages);
        }

        /// <summary>
        /// Handles the Click event of the lnkModalClosedDocumentsPrev control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void lnkModalClosedDocumentsPrev_Click(object sender, EventArgs e)
        {
            if (Session["POSCriticalMessage"] != null)
            {
                return;
            }
            documentID = 0;
            // Stops at page 0, so a click on the first page redraws it unchanged.
            if (currentpage > 0)
            {
                currentpage--;
            }
            Session[SESSION_POS_CLOSEDDOCUMENTSCURRENTPAGE] = currentpage;
            this.BuildClosedDocumentsTable(currentpage, totalpages);
        }

        /// <summary>
        /// Handles the Click event of the lnkModalClosedDocumentsNext control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void lnkModalClosedDocumentsNext_Click(object sender, EventArgs e)
        {
            if (Session["POSCriticalMessage"] != null)
            {
                return;
            }
            documentID = 0;
            // Stops at totalpages, the last 0-based index saved by the last filter run.
            if (currentpage < totalpages)
            {
                currentpage++;
            }
            Session[SESSION_POS_CLOSEDDOCUMENTSCURRENTPAGE] = currentpage;
            this.BuildClosedDocumentsTable(currentpage, totalpages);
        }

        /// <summary>
        /// Handlers the click event for the last page button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void lnkModalClosedDocumentsLast_Click(object sender, EventArgs e)
        {
            if (Session["POSCriticalMessage"] != null)
            {
                return;
            }
            documentID = 0;
            // Jumps to the last index; the condition only skips the assignment when that page is
            // already shown.
            if (currentpage < totalpages)
            {
                currentpage = totalpages;
            }
            Session[SESSION_POS_CLOSEDDOCUMENTSCURRENTPAGE] = currentpage;
            this.BuildClosedDocumentsTable(currentpage, totalpages);
        }
    }
    #endregion
    }
