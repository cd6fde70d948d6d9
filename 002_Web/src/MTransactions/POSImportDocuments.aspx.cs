/*
 * Lists closed documents of a single day in a ten-row paged table on a POS screen, from which the
 * user picks one to import. getDocumentsToImport builds the filtered query from the date, document
 * type and number controls plus the user's access rights. StartImportDocumentsFilter counts its
 * results, stores the last page index and resets the current page in session, and
 * BindImportDocuments renders one page of the query as HTML. The first load and every filter or
 * pager click go through that order, reading the page state back from session before binding. Each
 * click handler does nothing while a POSCriticalMessage value is in session.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Web.UI;
using DorneTia;
using Web;
using Web.BusinessFunctions;

namespace Web.MTransactions
{
    public partial class POSImportDocuments : WebUIBasePage
    {
        #region Session Vars

        /// <summary>
        /// Session keys holding the paging state across postbacks: TOTALPAGES holds the zero-based
        /// index of the last page, not a page count, and CURRENTPAGE holds the zero-based page on
        /// screen.
        /// </summary>
        public const string SESSION_POS_IMPORTDOCUMENTSTOTALPAGES = "POSImportDocumentsTotalPages";
        public const string SESSION_POS_IMPORTDOCUMENTSCURRENTPAGE = "POSImportDocumentsCurrentPage";
        public const string SESSION_POS_IMPORTDOCUMENTSCURRENTFILTER = "POSImportDocumentsCurrentFilter";

        #endregion

        private bool bFoodAndBeverageMode;
        /// <summary>
        /// Recreated on every request in Page_Load and used by BindImportDocuments to format
        /// document numbers, so it must be set before any binding runs.
        /// </summary>
        private BFDocument bfDoc;

        #region Startup

        /// <summary>
        /// With no session the browser is sent to the main page before Page_Load runs, since
        /// Page_Load and every handler dereference CurrentSession; passing true ends the response
        /// there.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            if (CurrentSession == null)
            {
                Response.Redirect("../MainPage.aspx", true);
            }
            base.OnInit(e);
        }

        /// <summary>
        /// Load page event
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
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

            // The scrollbar opacity is a percentage written as a CSS alpha: 35 becomes 0.35. The
            // comma replace keeps it a valid CSS number under cultures whose decimal separator is
            // a comma, where ToString would give 0,35.
            if (CurrentSession.TerminalConfiguration.VisualInterface != null)
            {
                Page.Header.Controls.Add(new LiteralControl(
                    "<style type='text/css'>\r\n" +
                    "                            .nano > .pane {\r\n" +
                    "                          background : rgba(0,0,0," + (((double)CurrentSession.TerminalConfiguration.VisualInterface.POSScrollbarOpacity / 100).ToString().Replace(',', '.')) + ");\r\n" +
                    "                          width      : " + (CurrentSession.TerminalConfiguration.VisualInterface.POSScrollbarWidth).ToString() + "px;\r\n" +
                    "                        }\r\n" +
                    "                        .nano > .pane > .slider {\r\n" +
                    "                          background: rgba(0,0,0,.10);\r\n" +
                    "                        }\r\n" +
                    "                    </style>\r\n" +
                    "                        "));
            }

            bFoodAndBeverageMode = Convert.ToBoolean(Session["POSFBMODE"]);

            bfDoc = new BFDocument(CompanyDatabase, generalConfiguration);

            // Texts, the default date and the type list are set only on the first request; on
            // postbacks the controls keep their posted values, so the filter reflects what the
            // user entered.
            if (!IsPostBack)
            {
                ButtonKeyboard.InnerText = Resource.GetString("POSMessageBoxKeyboard");
                ButtonCancel.InnerText = Resource.GetString("POSMessageBoxCancel");
                lnkStartImportDocuments.Text = Resource.GetString("POSFilter");
                txtDatePickerFormat.Text = Global.JQueryDatePickerShortDateFormat();
                // The date filter starts at the terminal's current working date, in the server
                // culture's short date format, which getDocumentsToImport parses back.
                txtImportDocumentsDateFilter.Text = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).ToShortDateString();

                BindDocumentTypes();
                // Must run before the session reads below, because it is what sets the last page
                // index and resets the current page to 0.
                StartImportDocumentsFilter();
                int currentpage = Convert.ToInt32(Session[SESSION_POS_IMPORTDOCUMENTSCURRENTPAGE]);
                int totalpages = Convert.ToInt32(Session[SESSION_POS_IMPORTDOCUMENTSTOTALPAGES]);              
                BindImportDocuments(currentpage, totalpages);
            }
        }

        // =====================================================
        // BIND DOCUMENT TYPES DROPDOWN
        // =====================================================
        private void BindDocumentTypes()
        {
            // The list is rebuilt from scratch, and its first item has an empty value, which
            // getDocumentsToImport treats as no document type filter.
            ddlImportDocumentsDocumentType.Items.Clear();
            ddlImportDocumentsDocumentType.Items.Add(new System.Web.UI.WebControls.ListItem("", ""));

            BFDocumentType bfdocumenttype = new BFDocumentType(CompanyDatabase);
            Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            // Type IDs returned by this access check, together with the receipt and payment order
            // types, are kept out of the list.
            List<int> listDocumentTypesCantCreate = bfdocumenttype.GetListDocumentTypeIDsAccess(CurrentSession.UserAccount.UserGroupID, CurrentSession.AccessType, null, null, false, null);
            var ListDocumentTypesUsedAsReceiptOrPaymentOrders = bfdocumenttype.GetReceiptDocumentTypeIDs().Union(bfdocumenttype.GetPaymentOrderDocumentTypeIDs());

            // Keeps active POS document types for customer or other entities, leaving out those
            // IDs and the service zone's bill document type, sorted by designation.
            foreach (DocumentType dt in CompanyDatabase.DocumentTypes.Where(dt => dt.IsActive == true
                                                                        && dt.TransactionType == (int)eTransactionType.POS
                                                                        && (dt.EntityType == (int)eEntityType.Customer || dt.EntityType == (int)eEntityType.Other)
                                                                        && !listDocumentTypesCantCreate.Contains(dt.ID)
                                                                        && !ListDocumentTypesUsedAsReceiptOrPaymentOrders.Contains(dt.ID) && dt.ID != CurrentSession.TerminalConfiguration.ServiceZone.BillDocumentTypeID).OrderBy(dt => dt.Designation))
            {
                if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry))
                {
                    CertificationTools.GetSAFTDocumentFromCode(CurrentSession.CompanyCertificationCountry, dt.SAFTCode);
                    // Where the certification country uses SAF-T, only types whose SAF-T
                    // utilization is Regular are listed.
                    if (dt.SAFTUtilizationType == (int)eSAFTDocumentUtilizationType.Regular)
                    {
                        ddlImportDocumentsDocumentType.Items.Add(new System.Web.UI.WebControls.ListItem(dt.Code + " - " + dt.Designation, Convert.ToString(dt.ID)));
                    }
                }
                else
                {
                    ddlImportDocumentsDocumentType.Items.Add(new System.Web.UI.WebControls.ListItem(dt.Code + " - " + dt.Designation, Convert.ToString(dt.ID)));
                }
            }

            // Selects the empty item, so no type filter applies until the user picks one.
            ddlImportDocumentsDocumentType.SelectedIndex = 0;
        }

        #endregion

        /// <summary>
        /// lnkImportDocument_Click
        /// </summary>
        protected void lnkImportDocument_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// lnkModallImportDocumentsFilter_Click
        /// </summary>
        protected void lnkModallImportDocumentsFilter_Click(object sender, EventArgs e)
        {
            if (Session["POSCriticalMessage"] != null)
            {
                return;
            }

            // Recounts the results for the current filter values and returns to the first page,
            // since the old page count may no longer fit the new result.
            StartImportDocumentsFilter();
            // These read back the values StartImportDocumentsFilter has just stored, so the
            // current page here is always 0.
            int currentpage = Convert.ToInt32(Session[SESSION_POS_IMPORTDOCUMENTSCURRENTPAGE]);
            int totalpages = Convert.ToInt32(Session[SESSION_POS_IMPORTDOCUMENTSTOTALPAGES]);
            BindImportDocuments(currentpage, totalpages);
        }

        /// <summary>
        /// lnkModallImportDocumentsFirst_Click
        /// </summary>
        protected void lnkModallImportDocumentsFirst_Click(object sender, EventArgs e)
        {
            if (Session["POSCriticalMessage"] != null)
            {
                return;
            }

            int currentpage = Convert.ToInt32(Session[SESSION_POS_IMPORTDOCUMENTSCURRENTPAGE]);
            int totalpages = Convert.ToInt32(Session[SESSION_POS_IMPORTDOCUMENTSTOTALPAGES]);

            // Any page after the first goes back to page 0; the value is written back to session
            // so that later pager clicks start from it.
            if (currentpage > 0)
            {
                currentpage = 0;
            }

            Session[SESSION_POS_IMPORTDOCUMENTSCURRENTPAGE] = currentpage;

            BindImportDocuments(currentpage, totalpages);
        }

        /// <summary>
        /// lnkModallImportDocumentsPrev_Click
        /// </summary>
        protected void lnkModallImportDocumentsPrev_Click(object sender, EventArgs e)
        {
            if (Session["POSCriticalMessage"] != null)
            {
                return;
            }

            int currentpage = Convert.ToInt32(Session[SESSION_POS_IMPORTDOCUMENTSCURRENTPAGE]);
            int totalpages = Convert.ToInt32(Session[SESSION_POS_IMPORTDOCUMENTSTOTALPAGES]);

            // Stops at page 0, so Prev on the first page re-renders the same page.
            if (currentpage > 0)
            {
                currentpage -= 1;
            }

            Session[SESSION_POS_IMPORTDOCUMENTSCURRENTPAGE] = currentpage;

            BindImportDocuments(currentpage, totalpages);
        }

        /// <summary>
        /// lnkModallImportDocumentsNext_Click
        /// </summary>
        protected void lnkModallImportDocumentsNext_Click(object sender, EventArgs e)
        {
            if (Session["POSCriticalMessage"] != null)
            {
                return;
            }

            int currentpage = Convert.ToInt32(Session[SESSION_POS_IMPORTDOCUMENTSCURRENTPAGE]);
            int totalpages = Convert.ToInt32(Session[SESSION_POS_IMPORTDOCUMENTSTOTALPAGES]);

            // totalpages is the last zero-based index, so with 25 documents (totalpages 2) Next
            // moves from 0 to 1 to 2 and then stays at 2.
            if (currentpage < totalpages)
            {
                currentpage += 1;
            }

            Session[SESSION_POS_IMPORTDOCUMENTSCURRENTPAGE] = currentpage;

            BindImportDocuments(currentpage, totalpages);
        }

        /// <summary>
        /// lnkModallImportDocumentsLast_Click
        /// </summary>
        protected void lnkModallImportDocumentsLast_Click(object sender, EventArgs e)
        {
            if (Session["POSCriticalMessage"] != null)
            {
                return;
            }

            int currentpage = Convert.ToInt32(Session[SESSION_POS_IMPORTDOCUMENTSCURRENTPAGE]);
            int totalpages = Convert.ToInt32(Session[SESSION_POS_IMPORTDOCUMENTSTOTALPAGES]);

            // Jumps straight to the last page index; when already there, the page stays the same.
            if (currentpage < totalpages)
            {
                currentpage = totalpages;
            }

            Session[SESSION_POS_IMPORTDOCUMENTSCURRENTPAGE] = currentpage;

            BindImportDocuments(currentpage, totalpages);
        }



        // =====================================================
        // START IMPORT DOCUMENTS FILTER
        // =====================================================
        protected void lnkStartImportDocuments_Click(object sender, EventArgs e)
        {
            if (Session["POSCriticalMessage"] != null)
            {
                return;
            }

            StartImportDocumentsFilter();
            // Unlike the modal filter link, this link also sets the affect-stock box back to
            // checked.
            cbImportDocumentsAffectStock.Checked = true;
            int currentpage = Convert.ToInt32(Session[SESSION_POS_IMPORTDOCUMENTSCURRENTPAGE]);
            int totalpages = Convert.ToInt32(Session[SESSION_POS_IMPORTDOCUMENTSTOTALPAGES]);
            BindImportDocuments(currentpage, totalpages);
        }

        /// <summary>
        /// Get documents to import query.
        /// </summary>
        private IQueryable<DocumentHeader> getDocumentsToImport()
        {
            // Document type IDs returned by this access check are left out of the listing.
            List<int> listDocumentTypesCantRead = new BFDocumentType(CompanyDatabase).GetListDocumentTypeIDsAccess(CurrentSession.UserAccount.UserGroupID, CurrentSession.AccessType, false, null, null, null);

            // This parses using the server's current culture, so the date the user enters must
            // follow that culture's short date format. A text that cannot be parsed falls back to
            // the terminal's current working date.
            DateTime FilterDate;
            if (!DateTime.TryParse(txtImportDocumentsDateFilter.Text, out FilterDate))
            {
                FilterDate = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            }

            // Keeps only closed, not canceled Standard, Receipt or PaymentOrder documents dated on
            // the filter day and not in budget transactions, newest first; comparing .Date drops
            // the time of day on both sides.
            IQueryable<DocumentHeader> openDocs = CompanyDatabase.DocumentHeaders.Where(
                /**/id => id.IsClosed == true &&
                /**/        (id.InternalType == (int)eDocumentInternalType.Standard ||
                /**/        id.InternalType == (int)eDocumentInternalType.Receipt ||
                /**/        id.InternalType == (int)eDocumentInternalType.PaymentOrder) &&
                /**/        id.DocumentDate.Date == FilterDate.Date &&
                /**/        id.TransactionType != (int)eTransactionType.Budget &&
                /**/        !listDocumentTypesCantRead.Contains(id.DocumentTypeID) &&
                /**/        id.IsCanceled == false).OrderByDescending(id => id.DocumentDate);
            
            // An empty selected value is the blank item and leaves every type in.
            if (ddlImportDocumentsDocumentType.SelectedValue != "")
            {
                openDocs = openDocs.Where(cd => cd.DocumentTypeID == Convert.ToInt32(ddlImportDocumentsDocumentType.SelectedValue)).OrderByDescending(cd => cd.DocumentDate);
            }

            if (txtImportDocumentsDocumentNumber.Text.Trim() != "")
            {
                // Text that does not parse as a number, or parses to 0 or less, adds no number
                // filter instead of failing; 15 matches only documents whose number part is 15.
                long numberfilter = 0;
                long.TryParse(txtImportDocumentsDocumentNumber.Text.Trim(), out numberfilter);
                if (numberfilter > 0)
                {
                    openDocs = openDocs.Where(cd => cd.DocumentNumberPartNumber == Convert.ToInt64(txtImportDocumentsDocumentNumber.Text)).OrderByDescending(cd => cd.DocumentDate);
                }
            }

            // Without read access to this menu option, the list is narrowed to documents with
            // IsPOS set.
            if(!IsMenuOptionAvailable("POStransactionDocumentsIssueViewRetailDocuments", null, eOptionCheck.CanRead))
            {
                openDocs = openDocs.Where(cd => cd.IsPOS).OrderByDescending(cd => cd.DocumentDate);
            }
            
            return openDocs;
        }

        /// <summary>
        /// Start filter variables
        /// </summary>
        private void StartImportDocumentsFilter()
        {
            // Stores the zero-based index of the last ten-row page: 25 documents give (25 - 1) /
            // 10 = 2 and 10 give 0. No documents give -1 / 10 = 0, because integer division
            // truncates toward zero, so an empty result still has one page.
            int totalpages = (getDocumentsToImport().Count() - 1) / 10;

            Session[SESSION_POS_IMPORTDOCUMENTSTOTALPAGES] = totalpages;
            Session[SESSION_POS_IMPORTDOCUMENTSCURRENTPAGE] = 0;
        }

        #region Actions

        /// <summary>
        /// Bind opendocuments
        /// </summary>
        private void BindImportDocuments(int currentpage, int totalpages)
        {
            // Page n shows rows n*10 to n*10+9 of the same query, newest first; page 2 skips 20
            // and takes up to 10.
            IQueryable<DocumentHeader> opendocuments = getDocumentsToImport().OrderByDescending(od => od.DocumentDate).Skip(currentpage * 10).Take(10);

            string TableHtml = "<table id='TableImportDocuments' style='width:0px;table-layout:fixed'>";
            TableHtml += String.Format("<tr>" +
                            "<th>{0}</th>" +
                            "<th>{1}</th>" +
                            "<th>{2}</th>" +
                            "<th>{3}</th>" +
                            "<th>{4}</th>" +
                            "</tr>",
                Resource.GetString("POSTableDocumentsOnHoldTableHeaderDocumentType"),
                Resource.GetString("POSTableDocumentsOnHoldTableHeaderDocumentNumber"),
                Resource.GetString("POSTableDocumentsOnHoldTableHeaderDate"),
                Resource.GetString("POSTableDocumentsOnHoldTableHeaderTotal"),
                Resource.GetString("POSTableDocumentsOnHoldTableHeaderEntityName"));

            // Row counter used to stripe odd rows with the alt class and to know how many padding
            // rows are needed.
            Int32 i = 0;
            foreach (DocumentHeader opendocument in opendocuments)
            {
                // Looked up for each row to format the total with that currency's
                // DocumentDecimals; First throws when no currency has the ID.
                Currency currency = CompanyDatabase.Currencies.Where(c => c.ID == opendocument.DocumentCurrencyID).First();

                // Deleted or canceled documents get the CanceledDocTextColor class on top of the
                // striping.
                if ((opendocument.IsDeleted || opendocument.IsCanceled))
                {
                    // A click on the row calls ChooseImportDocument with the document ID; text
                    // taken from the database is HTML-encoded before it goes into the markup.
                    TableHtml +=  "<tr " + (((i % 2) != 0) ? "class='alt CanceledDocTextColor' " : "class='CanceledDocTextColor'") + @" onclick='ChooseImportDocument(" + opendocument.ID.ToString() + ");'><td>" +
                                        System.Web.HttpUtility.HtmlEncode(opendocument.DocumentType.Designation) + @"</td><td>" +
                                        System.Web.HttpUtility.HtmlEncode(bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, opendocument)) + @"</td><td>" +
                                        opendocument.DocumentDate.ToShortDateString() + " " + opendocument.DocumentDate.ToShortTimeString() + @"</td><td>" +
                                        (Global.GetFormatedValue(opendocument.Total, currency.DocumentDecimals, true)) + @"</td><td>" +
                                        System.Web.HttpUtility.HtmlEncode(opendocument.EntityName) + @"</td></tr>";
                }
                else
                {
                    TableHtml += "<tr " + (((i % 2) != 0) ? "class='alt' " : "") + @" onclick='ChooseImportDocument(" + opendocument.ID.ToString() + ");'><td>" +
                                        System.Web.HttpUtility.HtmlEncode(opendocument.DocumentType.Designation) + @"</td><td>" +
                                        System.Web.HttpUtility.HtmlEncode(bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, opendocument)) + @"</td><td>" +
                                        opendocument.DocumentDate.ToShortDateString() + " " + opendocument.DocumentDate.ToShortTimeString() + @"</td><td>" +
                                        (Global.GetFormatedValue(opendocument.Total, currency.DocumentDecimals, true)) + @"</td><td>" +
                                        System.Web.HttpUtility.HtmlEncode(opendocument.EntityName) + @"</td></tr>";
                }
                i = i + 1;
            }

            // Pads with empty rows up to ten so the table keeps the same height on a short last
            // page; starting at i keeps the striping in step.
            for (int j = i; j < 10; j++)
            {
                TableHtml += "<tr " + (((j % 2) != 0) ? "class='alt' " : "") + "><td>&nbsp</td><td>&nbsp</td><td>&nbsp</td><td>&nbsp</td><td>&nbsp</td></tr>";
            }

            TableHtml += "</table>";

            phModalImportDocumentsTable.Controls.Add(new LiteralControl(TableHtml));
            // Shows the page one-based: page index 0 with last index 2 reads 1 / 3.
            phModalImportDocumentsPages.Controls.Add(new LiteralControl(String.Format("{0} / {1}", currentpage + 1, totalpages + 1)));
            // Refreshes the pager panel so that the new page label reaches the browser on a
            // partial postback.
            panelImportDocumentsPages.Update();
        }

        #endregion
    }
}
