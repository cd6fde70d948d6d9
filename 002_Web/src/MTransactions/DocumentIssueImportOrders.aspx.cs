/*
 * Lets the user pick lines still to deliver from earlier orders and choose quantities for them,
 * then asks the parent window to import them into the document being issued. OnInit reads that
 * document from session, and Page_Load restores the page number, gets the row list from LoadOrders
 * and wires each row's controls in SetEvents. Rows and their controls are kept in session across
 * postbacks, so OnUnload detaches this page's handlers. Checkbox and quantity handlers go through
 * Check and QuantityToImportChanged to recompute the row's values, then validate it and redraw the
 * current page with DrawTable. Property buttons store the row in session and open dialogs, which
 * call back through RefreshList to revalidate.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Linq;
using DorneTia;
using Web.WebUserControls;
using System.Data.Linq;
using System.Data;
using Web.BusinessFunctions;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MTransactions
{
    /// <summary>
    /// This is the code-behind class of the DocumentIssueImportOrders.aspx 
    /// </summary>
    public partial class DocumentIssueImportOrders : WebUIBasePage
    {
        #region helper classes

        /// <summary>
        /// One row of the import list. It holds the source order line and header, an editable
        /// detail carrying the quantities to import, and the row's own controls. The controls are
        /// built once, in the constructor, and kept with the object in the session list, so
        /// DrawTable re-adds the same instances on every postback.
        /// </summary>
        public class cImportArticle
        {
            /// <summary>
            /// Sequential number as text, assigned by LoadOrders and AddDescriptionToList. It is
            /// the suffix of every control ID in the row and the command argument of the property
            /// buttons, which wucButton_OnCommand parses with Convert.ToInt32, so it must stay
            /// numeric and distinct within the list.
            /// </summary>
            public string UniqueID;
            public CheckBox cbImport;
            /// <summary>
            /// Working copy whose Quantity, QuantityX/Y/Z and totals are what gets imported.
            /// LoadOrders replaces this default instance with one loaded from the order line, and
            /// AddDescriptionToList fills it from the descriptive article.
            /// </summary>
            public cEditingDocumentDetail EditingOrderDocumentDetail = new cEditingDocumentDetail();
            /// <summary>
            /// Source order line for normal rows; descriptive rows never set it, and DrawTable
            /// reads it only when the row is not descriptive.
            /// </summary>
            public DocumentDetail orderDocumentDetail;
            /// <summary>
            /// Set for both normal and descriptive rows; cbImport_CheckedChanged compares its ID to
            /// find every row belonging to the same order.
            /// </summary>
            public DocumentHeader orderDocumentHeader;
            /// <summary>
            /// Remaining quantity of the order line, the upper bound the quantity handlers accept
            /// and the value Check puts in when ticking. Example: ordered 10, delivered 4 gives 6.
            /// Descriptive rows leave it at 0.
            /// </summary>
            public double MaximumQuantityToImport;
            /// <summary>
            /// Single quantity box, shown by DrawTable when the line's unit does not use X*Y*Z
            /// quantities.
            /// </summary>
            public TextBox txtQuantityToImport;
            /// <summary>
            /// Shows "*" when the typed quantity was rejected; while any of these quantity markers
            /// is visible, ValidateSpecificOrderArticle treats the row as invalid, ticked or not.
            /// </summary>
            public Label lblQuantityToImportValidator;
            /// <summary>
            /// X, Y and Z boxes replace the single box for units with UseXYZQuantity; their product
            /// is the line's quantity.
            /// </summary>
            public TextBox txtQuantityXToImport;
            public Label lblQuantityXToImportValidator;
            public TextBox txtQuantityYToImport;
            public Label lblQuantityYToImportValidator;
            public TextBox txtQuantityZToImport;
            public Label lblQuantityZToImportValidator;
            /// <summary>
            /// Marker placed at the end of the properties cell, set by ValidateSpecificOrderArticle
            /// when a required matrix, issue number, serial number, batch or composition check
            /// fails.
            /// </summary>
            public Label lblPropertiesValidator;
            /// <summary>
            /// True only for the row naming an order that LoadOrders adds above that order's lines;
            /// ticking or unticking it applies the same to every row of that order.
            /// </summary>
            public bool IsMainDescriptive;
            /// <summary>
            /// Liquidate option for the rest of the order line, drawn only for supplier documents.
            /// QuantityToImportChanged shows it only while the quantity is below the remaining one,
            /// and ConfirmForm counts a visible ticked one as a selection even when the row itself
            /// is unticked.
            /// </summary>
            public CheckBox cbLiquidate;
            
            /// <summary>
            /// Builds the row's controls with IDs made unique by the suffix, so posted values and
            /// events map back to the right row.
            /// </summary>
            public cImportArticle(string UniqueID)
            {
                this.UniqueID = UniqueID;            
                cbImport = new CheckBox();
                cbImport.ID = string.Format("cbImport{0}", UniqueID);
                cbImport.CssClass = "cFormGenericCheckBox";
                // Posts back on every tick so cbImport_CheckedChanged can fill or clear the row's
                // quantities at once.
                cbImport.AutoPostBack = true;
                txtQuantityToImport = new TextBox();
                txtQuantityToImport.ID = string.Format("txtQuantityToImport{0}", UniqueID);
                txtQuantityToImport.CssClass = "cFormNumericTextBox";
                txtQuantityToImport.Width = new Unit(70, UnitType.Pixel);
                // Each quantity box posts back when edited, raising the TextChanged handler wired
                // in SetEvents.
                txtQuantityToImport.AutoPostBack = true;
                lblQuantityToImportValidator = new Label();
                lblQuantityToImportValidator.ID = string.Format("lblQuantityToImportValidator{0}", UniqueID);
                lblQuantityToImportValidator.CssClass = "cValidators";
                lblQuantityToImportValidator.Text = "*";
                // Markers start hidden; only rejected input or a failed validation turns them on.
                lblQuantityToImportValidator.Visible = false;
                txtQuantityXToImport = new TextBox();
                txtQuantityXToImport.ID = string.Format("txtQuantityXToImport{0}", UniqueID);
                txtQuantityXToImport.CssClass = "cFormNumericTextBox";
                txtQuantityXToImport.Width = new Unit(40, UnitType.Pixel);
                txtQuantityXToImport.AutoPostBack = true;
                lblQuantityXToImportValidator = new Label();
                lblQuantityXToImportValidator.ID = string.Format("lblQuantityXToImportValidator{0}", UniqueID);
                lblQuantityXToImportValidator.CssClass = "cValidators";
                lblQuantityXToImportValidator.Text = "*";
                lblQuantityXToImportValidator.Visible = false;
                txtQuantityYToImport = new TextBox();
                txtQuantityYToImport.ID = string.Format("txtQuantityYToImport{0}", UniqueID);
                txtQuantityYToImport.CssClass = "cFormNumericTextBox";
                txtQuantityYToImport.Width = new Unit(40, UnitType.Pixel);
                txtQuantityYToImport.AutoPostBack = true;
                lblQuantityYToImportValidator = new Label();
                lblQuantityYToImportValidator.ID = string.Format("lblQuantityYToImportValidator{0}", UniqueID);
                lblQuantityYToImportValidator.CssClass = "cValidators";
                lblQuantityYToImportValidator.Text = "*";
                lblQuantityYToImportValidator.Visible = false;
                txtQuantityZToImport = new TextBox();
                txtQuantityZToImport.ID = string.Format("txtQuantityZToImport{0}", UniqueID);
                txtQuantityZToImport.CssClass = "cFormNumericTextBox";
                txtQuantityZToImport.Width = new Unit(40, UnitType.Pixel);
                txtQuantityZToImport.AutoPostBack = true;
                lblQuantityZToImportValidator = new Label();
                lblQuantityZToImportValidator.ID = string.Format("lblQuantityZToImportValidator{0}", UniqueID);
                lblQuantityZToImportValidator.CssClass = "cValidators";
                lblQuantityZToImportValidator.Text = "*";
                lblQuantityZToImportValidator.Visible = false;
                lblPropertiesValidator = new Label();
                lblPropertiesValidator.ID = string.Format("lblPropertiesValidator{0}", UniqueID);
                lblPropertiesValidator.CssClass = "cValidators";
                lblPropertiesValidator.Text = "*";
                lblPropertiesValidator.Visible = false;

                // No AutoPostBack and no handler here: its state only travels with the next
                // postback and is read at confirm time.
                cbLiquidate = new CheckBox();
                cbLiquidate.ID = string.Format("cbLiquidate{0}", UniqueID);
                cbLiquidate.CssClass = "cFormGenericCheckBox";
            }
        }
        #endregion

        #region Declarations

        /// <summary>
        /// Session key for the row list. While it is present, LoadOrders reuses the stored list;
        /// the Filter command removes it to force a rebuild.
        /// </summary>
        public const string SESSION_NAME_DOCUMENT_IMPORT_ORDERS = "DocumentImportOrders";
        /// <summary>
        /// Session key under which a single row is stored right before one of the property dialogs
        /// is opened.
        /// </summary>
        public const string SESSION_NAME_DOCUMENT_IMPORT_ORDERS_DETAIL = "DocumentImportOrdersDetail";

        /// <summary>
        /// The document being issued, with its foreign-currency data and extra information, all
        /// read from session by LoadDocument.
        /// </summary>
        DocumentHeader DocumentHeader;
        cDocumentForeign DocumentForeign;
        cExtraInformation ExtraInformation;

        /// <summary>
        /// Rows shown per table page, used both for drawing and for finding the page of the first
        /// invalid row.
        /// </summary>
        private const int RowsPerPage = 8;
        /// <summary>
        /// One-based page shown. It starts at 1 on first load, is restored from ViewState on
        /// postbacks, and DrawTable clamps it and writes it back.
        /// </summary>
        private int CurrentPageNumber = 1;
        /// <summary>
        /// Number of pages, computed by DrawTable each time it draws.
        /// </summary>
        private int PageCount;

        /// <summary>
        /// Replaced in LoadOrders by the list held in session, so handlers always work on the
        /// stored rows.
        /// </summary>
        private List<cImportArticle> listImportArticles = new List<cImportArticle>();

        #endregion

        #region Init

        /// <summary>
        /// Button handlers are attached before base.OnInit so their clicks raised later in the
        /// request reach wucButton_OnCommand; the document is loaded here so Page_Load and every
        /// handler can use it.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // All four buttons share one handler that dispatches on the command name; Cancel is
            // not wired here because it only runs a client close script.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonCheckAll.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonUncheckAll.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonFilter.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
        
            base.OnInit(e);

            // Style Sheets
            AddCSS(CurrentSession.Style.DocumentIssue);
            AddCSS(CurrentSession.Style.FileList);

            LoadDocument();
        }

        /// <summary>
        /// Takes the document and its companion objects from the session keys filled by the issuing
        /// page; if no document is found, the window is asked to close.
        /// </summary>
        private void LoadDocument()
        {
            if (Session["Document"] != null)
            {
                DocumentHeader = (DocumentHeader)Session["Document"];
                DocumentForeign = (cDocumentForeign)Session["DocumentForeign"];
                ExtraInformation = (cExtraInformation)Session["DocumentExtraInformation"];
            }
            if (DocumentHeader == null) Window.Close();
        }

        #endregion

        #region Form Events

        /// <summary>
        /// Runs in a fixed order: clears the message, binds the article lookup, does first-load
        /// setup or restores the page number, loads the rows, then wires their events. SetEvents
        /// must follow LoadOrders because it walks the list LoadOrders puts in place.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();
            // On each request, ties txtArticleCode to the GetArticleDesignationFromCode web
            // service, which fills lblArticleDesignation as the code changes.
            WebServiceCall.UpdateOnChange(ScriptManager1, txtArticleCode, lblArticleDesignation, "GetArticleDesignationFromCode", cvArticleCode, false);
            if (!IsPostBack)
            {
                // Init Buttons
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Cancel closes the window on the client, with no postback.
                wucButtonCancel.OnClick = Window.GetCloseScript();
                wucButtonCheckAll.InitButton("CheckAll", "", wucButton.eType.Orange, wucButton.eState.Enable);
                wucButtonUncheckAll.InitButton("UncheckAll", "", wucButton.eType.Orange, wucButton.eState.Enable);
                wucButtonFilter.InitButton("Filter", "", wucButton.eType.Search, wucButton.eState.Enable);
                // Images
                btnFirst.ImageUrl = CurrentSession.Style.ImagesPath + "ListFirst.gif";
                btnPrev.ImageUrl = CurrentSession.Style.ImagesPath + "ListPrev.gif";
                imgActual.ImageUrl = CurrentSession.Style.ImagesPath + "ListActual.gif";
                btnNext.ImageUrl = CurrentSession.Style.ImagesPath + "ListNext.gif";
                btnLast.ImageUrl = CurrentSession.Style.ImagesPath + "ListLast.gif";
                // Ajax Progress
                HtmlImage AjaxProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                // The progress image inside the UpdateProgress template is set only when it is
                // found.
                if (AjaxProgress != null) AjaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);

                // Visible
                TRShowDocument.Visible = generalConfiguration.DescriptiveArticleID.HasValue;
                cbShowDocument.Checked = generalConfiguration.DescriptiveArticleID.HasValue;

                // Binds
                BindForm();
            }
            else
            {
                // Restores the page number that DrawTable or ValidateSelectedOrders stored in
                // ViewState on the previous request.
                CurrentPageNumber = (int)ViewState["CurrentPageNumber"];
            }
            
            // Load Orders 
            LoadOrders();
            SetEvents();
                                   
            // Defines a client function RefreshList that posts back as lbRefreshList. The property
            // dialogs are opened with OnConfirmFunction=RefreshList, so confirming one of them
            // reaches lbRefreshList_Command here.
            ClientScript.RegisterClientScriptBlock(GetType(), "RefreshList", string.Format("RefreshList=function tmpRefreshList() {{ {0}; }};\n", ClientScript.GetPostBackEventReference(lbRefreshList, "")), true);
            // Pressing Escape runs the same close script as Cancel.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Fills the entity, warehouse and article filter fields
        /// </summary>
        private void BindForm()
        {
            // Shows the document's entity and source warehouse as the fixed filter, then puts the
            // cursor in the article code box.
            txtEntityCode.Text = DocumentHeader.Entity.Code.ToString();
            lblEntityName.Text = DocumentHeader.EntityName;
            txtWarehouseCode.Text = DocumentForeign.SourceWarehouse.WarehouseCode.ToString();
            lblWarehouseDesignation.Text = DocumentForeign.SourceWarehouse.Designation;
            txtArticleCode.Focus();
        }

        /// <summary>
        /// Adds a descriptive line to the import list
        /// </summary>
        private void AddDescriptionToList(string strUniqueID, DocumentHeader documentHeader, string Designation, bool isMainDescriptive)
        {
            // Does nothing without a configured descriptive article. Otherwise it builds a detail
            // from that article with the given designation, marked descriptive, and adds it to the
            // list already ticked, without going through Check, so its quantities are not reset.
            if (generalConfiguration.DescriptiveArticleID.HasValue)
            {
                cImportArticle importArticle = new cImportArticle(strUniqueID);
                importArticle.IsMainDescriptive = isMainDescriptive;
                importArticle.orderDocumentHeader = documentHeader;
                Article descriptiveArticle = CompanyDatabase.Articles.Where(a => a.ID == generalConfiguration.DescriptiveArticleID).First();
                // The business call fills importArticle.EditingOrderDocumentDetail by reference
                // from the article, using the page's document and currency and the overwrite
                // values.
                new BFDocument(CompanyDatabase, generalConfiguration).SetDocumentDetailWithArticleInformation(CurrentSession.CompanyCertificationCountry, ref DocumentHeader, DocumentForeign.DocumentCurrency,
                    ref importArticle.EditingOrderDocumentDetail, descriptiveArticle,
                    new BFDocument.cSetDocumentDetailOverwriteInformation() { Designation = Designation, IsDescriptive = true, UserAccountID = CurrentSession.UserAccount.ID });
                importArticle.cbImport.Checked = true;
                listImportArticles.Add(importArticle);
            }
        }

        /// <summary>
        /// The lines still to deliver of the closed, unsettled orders of the document's entity for
        /// its source warehouse and, when typed, for the article: one unticked row per line, each
        /// order preceded by a descriptive row naming it when asked. The list lives in session so
        /// the rows and their controls survive the postbacks; the issuing window imports from it.
        /// </summary>
        private void LoadOrders()
        {
            // A stored list is returned as is, so a new article filter only takes effect after the
            // Filter command drops the session entry.
            if (Session[SESSION_NAME_DOCUMENT_IMPORT_ORDERS] != null)
            {
                listImportArticles = (List<cImportArticle>)Session[SESSION_NAME_DOCUMENT_IMPORT_ORDERS];
                return;
            }

            listImportArticles = new List<cImportArticle>();
            BFDocument bfDocument = new BFDocument(CompanyDatabase, generalConfiguration);

            // Header values are copied into locals so the query expressions capture plain values
            // instead of page fields.
            int documentHeaderID = DocumentHeader.ID;
            int? entityID = DocumentHeader.EntityID;
            byte entityType = DocumentHeader.EntityType;
            int warehouseID = DocumentHeader.SourceWarehouseID;
            // The article filter is trimmed and upper-cased; empty means no article filter.
            string articleCode = txtArticleCode.Text.Trim().ToUpper();
            // One counter numbers naming rows and line rows alike in list order, giving each row a
            // distinct UniqueID.
            int uniqueID = 0;

            // Candidate orders are closed, not deleted and not liquidated, for the same entity,
            // entity type and source warehouse, excluding the document itself. They come oldest
            // date first, with ties broken by ID, and ToList runs the query before the per-order
            // queries below.
            foreach (DocumentHeader orderDocumentHeader in CompanyDatabase.DocumentHeaders
                .Where(dh => dh.TransactionType == (byte)eTransactionType.Order && dh.IsClosed && !dh.IsDeleted && !dh.IsOrderLiquidated
                    && dh.EntityID == entityID && dh.EntityType == entityType && dh.SourceWarehouseID == warehouseID && dh.ID != documentHeaderID)
                .OrderBy(dh => dh.DocumentDate).ThenBy(dh => dh.ID).ToList())
            {
                int orderDocumentHeaderID = orderDocumentHeader.ID;
                // Lines still to deliver: not canceled, not descriptive, with Quantity above
                // DeliveredQuantity, in the order's own sort order.
                List<DocumentDetail> pendingDetails = CompanyDatabase.DocumentDetails
                    .Where(dd => dd.DocumentHeaderID == orderDocumentHeaderID && !dd.IsCanceled && !dd.IsDescriptive && dd.Quantity > dd.DeliveredQuantity)
                    .OrderBy(dd => dd.SortOrder).ToList();

                // The article filter is applied in memory against each line's article code in
                // upper case.
                if (articleCode.Length > 0)
                {
                    pendingDetails = pendingDetails.Where(dd => dd.Article.ArticleCode.ToUpper() == articleCode).ToList();
                }

                // An order with nothing left after filtering gets no rows at all, not even its
                // naming row.
                if (!pendingDetails.Any())
                {
                    continue;
                }

                // The naming row takes its number before the order's lines, so it is drawn right
                // above them. Its text is the document type designation, the number in visual
                // format and the short date.
                if (cbShowDocument.Checked)
                {
                    AddDescriptionToList((uniqueID++).ToString(), orderDocumentHeader, string.Format("{0} {1} {2}", orderDocumentHeader.DocumentType.Designation, bfDocument.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, orderDocumentHeader), orderDocumentHeader.DocumentDate.ToShortDateString()), true);
                }

                foreach (DocumentDetail orderDocumentDetail in pendingDetails)
                {
                    cEditingDocumentDetail editingOrderDocumentDetail;
                    // A line that cannot be loaded for editing is skipped, and it uses up no
                    // UniqueID.
                    if (!bfDocument.LoadFromDocumentDetailID(orderDocumentDetail.ID, out editingOrderDocumentDetail))
                    {
                        continue;
                    }

                    // Example: a line with Quantity 12 and DeliveredQuantity 5 gets
                    // MaximumQuantityToImport 7.
                    cImportArticle importArticle = new cImportArticle((uniqueID++).ToString())
                    {
                        orderDocumentDetail = orderDocumentDetail,
                        orderDocumentHeader = orderDocumentHeader,
                        EditingOrderDocumentDetail = editingOrderDocumentDetail,
                        MaximumQuantityToImport = orderDocumentDetail.Quantity - orderDocumentDetail.DeliveredQuantity
                    };

                    // Check with false zeroes the quantities and refreshes the boxes, so every
                    // line starts unticked with 0 to import.
                    Check(importArticle, false);
                    listImportArticles.Add(importArticle);
                }
            }

            // Stores the new list so later postbacks reuse these rows and their controls.
            Session[SESSION_NAME_DOCUMENT_IMPORT_ORDERS] = listImportArticles;
        }

        #region Table Control

        /// <summary>
        /// DrawTable()
        /// esta rotina constroi a tabela da lista de dados 
        /// </summary>
        private void DrawTable()
        {
            // Clears and rebuilds the whole table on each call, then shows only the current page's
            // rows. The row controls added are the same instances kept in session.
            bool isRowAlternate = true;

            // Clear Table
            TABLEImportOrders.Rows.Clear();

            // Header Row
            HtmlTableRow htmlRow = new HtmlTableRow();
            htmlRow.Attributes.Add("class", "FileListHeaderRow");
            HTMLTools.AddCell(htmlRow, "cDocumentIssueImportOrdersImport", Resource.GetString("DocumentIssueImportOrdersImport"), "center");
            HTMLTools.AddCell(htmlRow, "cDocumentIssueImportOrdersArticleCode", Resource.GetString("DocumentIssueImportOrdersArticleCode"), "center");
            HTMLTools.AddCell(htmlRow, "cDocumentIssueImportOrdersArticleDesignation", Resource.GetString("DocumentIssueImportOrdersArticleDesignation"), "center");
            HTMLTools.AddCell(htmlRow, "cDocumentIssueImportOrdersUnit", Resource.GetString("DocumentIssueImportOrdersUnit"), "center");
            HTMLTools.AddCell(htmlRow, "cDocumentIssueImportOrdersQuantity", Resource.GetString("DocumentIssueImportOrdersQuantity"), "center");

            HTMLTools.AddCell(htmlRow, "cDocumentIssueImportOrdersQuantityToDeliver", Resource.GetString("DocumentIssueImportOrdersQuantityToDeliver"), "center");
            HTMLTools.AddCell(htmlRow, "cDocumentIssueImportOrdersUnitaryPrice", Resource.GetString("DocumentIssueImportOrdersUnitaryPrice"), "center");
            HTMLTools.AddCell(htmlRow, "cDocumentIssueImportOrdersQuantityToImport", Resource.GetString("DocumentIssueImportOrdersQuantityToImport"), "center");
            HTMLTools.AddCell(htmlRow, "cDocumentIssueImportOrdersTotal", Resource.GetString("DocumentIssueImportOrdersTotal"), "center");
            
            // Supplier documents get a narrower properties column plus a liquidate column; others
            // get one wider properties column. The row cells below follow the same split.
            if (DocumentHeader.EntityType == (byte)eEntityType.Supplier)
            {
                HTMLTools.AddCell(htmlRow, "cDocumentIssueImportOrdersPropertiesSmall", Resource.GetString("DocumentIssueImportOrdersPropertiesSmall"), "center");
                HTMLTools.AddCell(htmlRow, "", "cDocumentIssueImportOrdersLiquidate", Resource.GetString("DocumentIssueImportOrdersLiquidate"), "center", new Unit(45, UnitType.Pixel), Unit.Empty, "Liquidar restante quantidade", "");
            }
            else
            {
                HTMLTools.AddCell(htmlRow, "cDocumentIssueImportOrdersProperties", Resource.GetString("DocumentIssueImportOrdersProperties"), "center");
            }

            TABLEImportOrders.Rows.Add(htmlRow);

            #region Pages
            // Page count from the row count. With integer division, 17 rows give 1 + 16/8 = 3, 16
            // rows give 1 + 15/8 = 2, and 0 rows give 1 + (-1)/8 = 1.
            double pages = 1 + ((listImportArticles.Count() - 1) / RowsPerPage);
            if (pages != (int)pages) pages = pages + 1;
            PageCount = (int)pages;
            // Keeps the page within 1..PageCount. For example, page 3 becomes 1 after a filter
            // leaves only 5 rows.
            if (CurrentPageNumber > pages) CurrentPageNumber = PageCount;
            if (CurrentPageNumber < 1) CurrentPageNumber = 1;

            // Saved so the next postback's Page_Load restores the same page.
            ViewState["CurrentPageNumber"] = CurrentPageNumber;
            lblPageCount.Text = string.Format("{0} / {1}", CurrentPageNumber, pages);

            // Buttons
            btnFirst.Enabled = (CurrentPageNumber > 1);
            btnFirst.CssClass = CurrentPageNumber > 1 ? "FileListDivInlineOn" : "FileListDivInlineOff";
            btnPrev.Enabled = (CurrentPageNumber > 1);
            btnPrev.CssClass = CurrentPageNumber > 1 ? "FileListDivInlineOn" : "FileListDivInlineOff";
            btnNext.Enabled = (CurrentPageNumber < pages);
            btnNext.CssClass = CurrentPageNumber < pages ? "FileListDivInlineOn" : "FileListDivInlineOff";
            btnLast.Enabled = (CurrentPageNumber < pages);
            btnLast.CssClass = CurrentPageNumber < pages ? "FileListDivInlineOn" : "FileListDivInlineOff";
            #endregion

            // List Rows
            foreach (cImportArticle importArticle in
                listImportArticles.Select(ia => ia).Skip((CurrentPageNumber - 1) * RowsPerPage).Take(RowsPerPage))
            {
                HtmlTableRow row = HTMLTools.CreateNewRow(isRowAlternate, false, "");
                isRowAlternate = !isRowAlternate;

                // Row styling comes from the shared DocumentIssue helper, based on descriptive,
                // tare and internal type flags.
                DocumentIssue.SetRowAttributes(ref row, importArticle.EditingOrderDocumentDetail.IsDescriptive, importArticle.EditingOrderDocumentDetail.IsTare, importArticle.EditingOrderDocumentDetail.InternalType, false);

                HTMLTools.AddCell(row, "cDocumentIssueImportOrdersImport", "center", importArticle.cbImport);
                HTMLTools.AddCell(row, "cDocumentIssueImportOrdersArticleCode", 
                    importArticle.EditingOrderDocumentDetail.Article.ArticleCode, "left");
                string designation = importArticle.EditingOrderDocumentDetail.Designation;
                // Extra lines are prefixed "++ " and Hold lines "-- " before the length limit is
                // applied.
                switch (importArticle.EditingOrderDocumentDetail.InternalType)
                {
                    case eDocumentDetailInternalType.Extra:
                        designation = "++ " + designation;
                        break;
                    case eDocumentDetailInternalType.Hold:
                        designation = "-- " + designation;
                        break;
                    default:
                        break;
                }
                // Code plus designation is limited to 40 characters. For example, a code of 10
                // characters and a designation of 35 show the first 30 characters; the full
                // designation goes into the cell only when it was cut.
                int designationLength = designation.Length;
                if (importArticle.EditingOrderDocumentDetail.Article.ArticleCode.Length +
                    designation.Length > 40)
                {
                    designationLength = 40 - importArticle.EditingOrderDocumentDetail.Article.ArticleCode.Length;
                }
                HtmlTableCell cell = HTMLTools.AddCell(row, "", "cDocumentIssueImportOrdersArticleDesignation",
                    designation.Substring(0, designationLength), "left", new Unit(145, UnitType.Pixel), Unit.Empty,
                    designationLength != designation.Length ? designation : "", "");
                cell.Width = "150px";
                // Descriptive rows leave the unit, quantity, to-deliver, price, quantity-to-import
                // and total cells empty.
                if (!importArticle.EditingOrderDocumentDetail.IsDescriptive)
                {
                    cell = HTMLTools.AddCell(row, "cDocumentIssueImportOrdersUnit", 
                        importArticle.EditingOrderDocumentDetail.Unit.UnitCode, "center");
                }
                else
                {
                    cell = HTMLTools.AddCell(row, "cDocumentIssueImportOrdersUnit",
                        "", "center");
                }
                // The unit code and designation tooltip is set on the unit cell of every row.
                cell.Attributes.Add("title", string.Format("{0} - {1}", importArticle.EditingOrderDocumentDetail.Unit.UnitCode, importArticle.EditingOrderDocumentDetail.Unit.Designation));
                if (!importArticle.EditingOrderDocumentDetail.IsDescriptive)
                {
                    // The quantity column shows the order line's original quantity; the next
                    // column shows what is still to deliver.
                    HTMLTools.AddCell(row, "cDocumentIssueImportOrdersQuantity", importArticle.orderDocumentDetail.Quantity.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals)), "right");
                }
                else
                {
                    HTMLTools.AddCell(row, "cDocumentIssueImportOrdersQuantity", "", "right");
                }
               
                if (!importArticle.EditingOrderDocumentDetail.IsDescriptive)
                {
                    HTMLTools.AddCell(row, "cDocumentIssueImportOrdersQuantityToDeliver", 
                        importArticle.MaximumQuantityToImport.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals)), "right");
                }
                else
                {
                    HTMLTools.AddCell(row, "cDocumentIssueImportOrdersQuantityToDeliver",
                        "", "right");
                }
                if (!importArticle.EditingOrderDocumentDetail.IsDescriptive)
                {
                    // Price with or without taxes follows the issued document's PricesIncludeTax
                    // setting, formatted with the currency's article decimals.
                    if (!DocumentHeader.PricesIncludeTax)
                    {
                        HTMLTools.AddCell(row, "cDocumentIssueImportOrdersUnitaryPrice",
                        importArticle.EditingOrderDocumentDetail.UnitaryPriceWithoutTaxesAfterDiscounts.ToString(Global.GetValueStringFormat(DocumentForeign.DocumentCurrency.ArticleDecimals)), "right");
                    }
                    else
                    {
                        HTMLTools.AddCell(row, "cDocumentIssueImportOrdersUnitaryPrice",
                        importArticle.EditingOrderDocumentDetail.UnitaryPriceWithTaxesAfterDiscounts.ToString(Global.GetValueStringFormat(DocumentForeign.DocumentCurrency.ArticleDecimals)), "right");

                    }
                }
                else
                {
                    HTMLTools.AddCell(row, "cDocumentIssueImportOrdersUnitaryPrice",
                        "", "right");
                }
                if (!importArticle.EditingOrderDocumentDetail.IsDescriptive)
                {
                    // A single box for plain units; for X*Y*Z units, three boxes separated by "*"
                    // literals, each followed by its marker.
                    if (!importArticle.EditingOrderDocumentDetail.Unit.UseXYZQuantity)
                    {
                        HTMLTools.AddCell(row, "cDocumentIssueImportOrdersQuantityToImport", "right",
                        importArticle.txtQuantityToImport, importArticle.lblQuantityToImportValidator);
                    }
                    else
                    {
                        HTMLTools.AddCell(row, "cDocumentIssueImportOrdersQuantityToImport", "right",
                         importArticle.txtQuantityXToImport, importArticle.lblQuantityXToImportValidator, new LiteralControl("*"),
                         importArticle.txtQuantityYToImport, importArticle.lblQuantityYToImportValidator, new LiteralControl("*"),
                         importArticle.txtQuantityZToImport, importArticle.lblQuantityZToImportValidator);
                    }
                }
                else
                {
                    HTMLTools.AddCell(row, "cDocumentIssueImportOrdersQuantityToImport", "", "left");
                }
                // The total comes from the editing detail, which QuantityToImportChanged
                // recalculates, so it reflects the quantity to import and not the ordered one.
                if (!importArticle.EditingOrderDocumentDetail.IsDescriptive)
                {
                    if (!DocumentHeader.PricesIncludeTax)
                    {
                        HTMLTools.AddCell(row, "cDocumentIssueImportOrdersTotal",
                            importArticle.EditingOrderDocumentDetail.TotalWithoutTaxes.ToString(Global.GetValueStringFormat(DocumentForeign.DocumentCurrency.ArticleDecimals)), "right");
                    }
                    else
                    {
                        HTMLTools.AddCell(row, "cDocumentIssueImportOrdersTotal",
                            importArticle.EditingOrderDocumentDetail.TotalWithTaxes.ToString(Global.GetValueStringFormat(DocumentForeign.DocumentCurrency.ArticleDecimals)), "right");
                    }
                }
                else
                {
                    HTMLTools.AddCell(row, "cDocumentIssueImportOrdersTotal",
                        "", "right");
                }
                if (DocumentHeader.EntityType == (byte)eEntityType.Supplier)
                {
                    AddCellProperties(row, "cDocumentIssueImportOrdersPropertiesSmall", importArticle, "center");
                    if (!importArticle.EditingOrderDocumentDetail.IsDescriptive)
                    {
                        HTMLTools.AddCell(row, "cDocumentIssueImportOrdersLiquidate", "center",
                            importArticle.cbLiquidate);
                    }
                    else
                    {
                        HTMLTools.AddCell(row, "cDocumentIssueImportOrdersLiquidate", "",
                            "center");
                    }
                }
                else
                    AddCellProperties(row, "cDocumentIssueImportOrdersProperties", importArticle, "center");                

                TABLEImportOrders.Rows.Add(row);
            }
        }

        /// <summary>
        /// AddCellProperties()
        /// esta rotina acrescenta a properties column nas tabelas geradas dinamicamente
        /// </summary>
        /// <param name="TR">o HtmlTableRow onde acrescentar a Celula</param>
        /// <param name="CSSClass">o CSS class para a Celula</param>
        /// <param name="importArticle">o conteudo da Celula Properties</param>
        /// <param name="ContentAlignment">o alinhamento</param>
        private void AddCellProperties(HtmlTableRow TR, string CSSClass, cImportArticle importArticle, string ContentAlignment)
        {
            // Starts with a non-breaking space so the cell never renders empty, then adds one
            // image button per property that applies, and the properties marker last.
            HtmlTableCell Cell = new HtmlTableCell();
            Cell.Controls.Add(new LiteralControl("&nbsp;"));
            Cell.Attributes.Add("class", CSSClass);
            Cell.Attributes.Add("align", ContentAlignment);
           
            // Magazine, composition or matrix, add properties
            switch ((eArticleType)importArticle.EditingOrderDocumentDetail.Article.ArticleType)
            {
                case eArticleType.Magazine:
                    AddDocumentDetailProperty("Magazine" + importArticle.UniqueID, Cell, "DocumentIssueIssueNumber.png", "DetailPropertyMagazine", importArticle.UniqueID, "DocumentIssuePropertyMagazine");
                    break;
                case eArticleType.Composition:
                    AddDocumentDetailProperty("Composition" + importArticle.UniqueID, Cell, "DocumentIssueComposition.png", "DetailPropertyComposition", importArticle.UniqueID, "DocumentIssuePropertyComposition");
                    break;
                case eArticleType.Matrix:
                    AddDocumentDetailProperty("Matrix" + importArticle.UniqueID, Cell, "DocumentIssueMatrix.png", "DetailPropertyMatrix", importArticle.UniqueID, "DocumentIssuePropertyMatrix");
                    break;
                default:
                    break;
            }

            // Serial Number
            if (importArticle.EditingOrderDocumentDetail.Article.TypeOfSerialNumber != (byte)eTypeOfControlOfSerialNumber.None &&
                CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches))
            {
                AddDocumentDetailProperty("SerialNumber" + importArticle.UniqueID, Cell, "DocumentIssueSerialNumber.png", "DetailPropertySerialNumber", importArticle.UniqueID, "DocumentIssuePropertySerialNumber");
            }

            // Batches
            if (DocumentHeader.DocumentType.StockControlByBatch && importArticle.EditingOrderDocumentDetail.Article.ShouldDoStockControl == (byte)eShouldDoStockControl.YesByBatch &&
               CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches))
            {
                AddDocumentDetailProperty("Batches" + importArticle.UniqueID, Cell, "DocumentIssueBatches.png", "DetailPropertyBatches", importArticle.UniqueID, "DocumentIssuePropertyBatches");
            }

            // Promotion
            if (importArticle.EditingOrderDocumentDetail.PromotionType != ePromotionType.None)
            {
                // The promotion button uses the row UniqueID, like the other property buttons,
                // both in its control ID and in its argument.
                AddDocumentDetailProperty("Promotion" + importArticle.UniqueID, Cell, "DocumentIssuePromotion.png", "DetailPropertyPromotion", importArticle.UniqueID, "DocumentIssuePropertyPromotion");
            }

            // The marker is added after the buttons, so a failed property check shows next to
            // them.
            Cell.Controls.Add(importArticle.lblPropertiesValidator);

            TR.Cells.Add(Cell);
        }

        /// <summary>
        /// Builds an image button with ID "DetailProperty" plus the given prefix and row number,
        /// for example "DetailPropertyMatrix7". Its Command event hands the command name and row
        /// number to wucButton_OnCommand.
        /// </summary>
        private void AddDocumentDetailProperty(string UniqueID, HtmlTableCell Cell, string ImageName, string CommandName,
            string CommandArgument, string TooltipResourceID)
        {
            ImageButton imageButton = new ImageButton();
            imageButton.ID = "DetailProperty" + UniqueID.ToString();
            imageButton.ImageUrl = string.Format("{0}{1}", CurrentSession.Style.ImagesPath, ImageName);
            // The client click stops the event from bubbling to enclosing elements and then posts
            // back as this button.
            imageButton.OnClientClick = string.Format("event.cancelBubble = true; {0};", ClientScript.GetPostBackEventReference(imageButton, ""));
            imageButton.CommandName = CommandName;
            imageButton.CommandArgument = CommandArgument;
            imageButton.ToolTip = Resource.GetString(TooltipResourceID);
            // Validation is skipped so page validators such as the article code check cannot block
            // opening a dialog.
            imageButton.CausesValidation = false;
            imageButton.Command += (sender, e) => wucButton_OnCommand(e.CommandName, e.CommandArgument.ToString());
            Cell.Controls.Add(imageButton);
        }
        #endregion

        /// <summary>
        /// Paging_OnCommand()
        /// esta rotina permite a navegacao por pagina da grid
        /// </summary>
        protected void Paging_OnCommand(object sender, CommandEventArgs e)
        {
            // Previous and next only move one page; DrawTable then clamps any page outside the
            // valid range.
            switch (e.CommandName)
            {
                case "DocumentDetailsFirstPage":
                    CurrentPageNumber = 1;
                    DrawTable();
                    break;
                case "DocumentDetailsPreviousPage":
                    CurrentPageNumber--;
                    DrawTable();
                    break;
                case "DocumentDetailsNextPage":
                    CurrentPageNumber++;
                    DrawTable();
                    break;
                case "DocumentDetailsLastPage":
                    CurrentPageNumber = PageCount;
                    DrawTable();
                    break;
            }
        }

        /// <summary>
        /// Sets Events for the Elements that have it
        /// </summary>
        private void SetEvents()
        {
            // Runs on every request because OnUnload detaches these handlers. Without it, edits to
            // the rows kept in session would raise no events in this page instance. The liquidate
            // checkbox has no handler.
            foreach (cImportArticle importArticle in listImportArticles)
            {
                importArticle.cbImport.CheckedChanged += new EventHandler(cbImport_CheckedChanged);
                importArticle.txtQuantityToImport.TextChanged += new EventHandler(txtQuantityToImport_TextChanged);
                importArticle.txtQuantityXToImport.TextChanged += new EventHandler(txtQuantityXToImport_TextChanged);
                importArticle.txtQuantityYToImport.TextChanged += new EventHandler(txtQuantityYToImport_TextChanged);
                importArticle.txtQuantityZToImport.TextChanged += new EventHandler(txtQuantityZToImport_TextChanged);
            }
        }

        protected override void OnUnload(EventArgs e)
        {
            // The rows' controls live in session, so this page's handlers are detached at the end of the request.
            foreach (cImportArticle importArticle in listImportArticles)
            {
                // Removing with a new delegate works because delegates compare equal when they
                // have the same target and method.
                importArticle.cbImport.CheckedChanged -= new EventHandler(cbImport_CheckedChanged);
                importArticle.txtQuantityToImport.TextChanged -= new EventHandler(txtQuantityToImport_TextChanged);
                importArticle.txtQuantityXToImport.TextChanged -= new EventHandler(txtQuantityXToImport_TextChanged);
                importArticle.txtQuantityYToImport.TextChanged -= new EventHandler(txtQuantityYToImport_TextChanged);
                importArticle.txtQuantityZToImport.TextChanged -= new EventHandler(txtQuantityZToImport_TextChanged);
            }
            base.OnUnload(e);
        }

        /// <summary>
        /// Checks a Import Order Article
        /// </summary>
        protected void cbImport_CheckedChanged(object sender, EventArgs e)
        {
            // The row is found by reference to the control that raised the event. Check gives it
            // its full remaining quantity when ticked, or zeroes it when unticked.
            cImportArticle importArticle = listImportArticles.Where(ia => ia.cbImport == sender).First();
            Check(importArticle, importArticle.cbImport.Checked);
            if (importArticle.IsMainDescriptive)
            {
                // For a naming row, the same tick state is applied to every other row of the same
                // order header.
                foreach (cImportArticle loImportArticle in (listImportArticles.Where(ia => (ia.UniqueID != importArticle.UniqueID) && (ia.orderDocumentHeader.ID == importArticle.orderDocumentHeader.ID))))
                {
                    Check(loImportArticle, importArticle.cbImport.Checked);
                }
            }

            ValidateSpecificOrderArticle(importArticle);
            DrawTable();
        }

        /// <summary>
        /// Changes the Quantity to import
        /// </summary>
        protected void txtQuantityToImport_TextChanged(object sender, EventArgs e)
        {
            // Accepts any parsed number up to the remaining quantity. Example: with 6 remaining, 4
            // gives Quantity 4, X 4, Y 1, Z 1 and ticks the row, while 8 shows the marker and
            // leaves the detail unchanged.
            cImportArticle importArticle = listImportArticles.Where(ia => ia.txtQuantityToImport == sender).First();
            double quantity;
            if (WebUIBaseDefinitions.ConvertToDouble(importArticle.txtQuantityToImport.Text, out quantity) && quantity <= importArticle.MaximumQuantityToImport)
            {
                importArticle.lblQuantityToImportValidator.Visible = false;
                importArticle.EditingOrderDocumentDetail.Quantity = quantity;
                // X takes the whole quantity with Y and Z set to 1, so the X*Y*Z product stays
                // equal to Quantity if the unit is later drawn with three boxes.
                importArticle.EditingOrderDocumentDetail.QuantityX = quantity;
                importArticle.EditingOrderDocumentDetail.QuantityY = 1;
                importArticle.EditingOrderDocumentDetail.QuantityZ = 1;
                QuantityToImportChanged(importArticle);
                // The tick follows the quantity, so entering 0 unticks the row.
                importArticle.cbImport.Checked = importArticle.EditingOrderDocumentDetail.Quantity > 0;
                ValidateSpecificOrderArticle(importArticle);
            }
            else
            {
                importArticle.lblQuantityToImportValidator.Visible = true;
            }
            DrawTable();
        }

        /// <summary>
        /// Changes the X Quantity to import
        /// </summary>
        protected void txtQuantityXToImport_TextChanged(object sender, EventArgs e)
        {
            // Accepts a new X only if X times the current Y and Z stays within the remaining
            // quantity. Example: with Y 2, Z 1 and 10 remaining, X 4 gives 8 and is accepted,
            // while X 6 gives 12 and is rejected.
            cImportArticle importArticle = listImportArticles.Where(ia => ia.txtQuantityXToImport == sender).First();
            double quantityX;
            if (WebUIBaseDefinitions.ConvertToDouble(importArticle.txtQuantityXToImport.Text, out quantityX) && 
                (quantityX * importArticle.EditingOrderDocumentDetail.QuantityY * importArticle.EditingOrderDocumentDetail.QuantityZ) <= importArticle.MaximumQuantityToImport)
            {
                importArticle.lblQuantityXToImportValidator.Visible = false;
                importArticle.EditingOrderDocumentDetail.QuantityX = quantityX;
                importArticle.EditingOrderDocumentDetail.Quantity = quantityX * importArticle.EditingOrderDocumentDetail.QuantityY * importArticle.EditingOrderDocumentDetail.QuantityZ;
                QuantityToImportChanged(importArticle);
                importArticle.cbImport.Checked = importArticle.EditingOrderDocumentDetail.Quantity > 0;
                ValidateSpecificOrderArticle(importArticle);
            }
            else
            {
                importArticle.lblQuantityXToImportValidator.Visible = true;
                // On rejection, the focus goes back to the rejected box so the user can correct
                // it.
                importArticle.txtQuantityXToImport.Focus();
            }
            DrawTable();
        }

        /// <summary>
        /// Changes the Y Quantity to import
        /// </summary>
        protected void txtQuantityYToImport_TextChanged(object sender, EventArgs e)
        {
            // Same as the X handler, with Y as the changed factor against the current X and Z.
            cImportArticle importArticle = listImportArticles.Where(ia => ia.txtQuantityYToImport == sender).First();
            double quantityY;
            if (WebUIBaseDefinitions.ConvertToDouble(importArticle.txtQuantityYToImport.Text, out quantityY) && 
                (importArticle.EditingOrderDocumentDetail.QuantityX * quantityY * importArticle.EditingOrderDocumentDetail.QuantityZ) <= importArticle.MaximumQuantityToImport)
            {
                importArticle.lblQuantityYToImportValidator.Visible = false;
                importArticle.EditingOrderDocumentDetail.QuantityY = quantityY;
                importArticle.EditingOrderDocumentDetail.Quantity = 
                    importArticle.EditingOrderDocumentDetail.QuantityX * quantityY * importArticle.EditingOrderDocumentDetail.QuantityZ;
                QuantityToImportChanged(importArticle);
                importArticle.cbImport.Checked = importArticle.EditingOrderDocumentDetail.Quantity > 0;
                ValidateSpecificOrderArticle(importArticle);
            }
            else
            {
                importArticle.lblQuantityYToImportValidator.Visible = true;
                importArticle.txtQuantityYToImport.Focus();
            }
            DrawTable();
        }

        /// <summary>
        /// Changes the Z Quantity to import
        /// </summary>
        protected void txtQuantityZToImport_TextChanged(object sender, EventArgs e)
        {
            // Same as the X handler, with Z as the changed factor against the current X and Y.
            cImportArticle importArticle = listImportArticles.Where(ia => ia.txtQuantityZToImport == sender).First();
            double quantityZ;
            if (WebUIBaseDefinitions.ConvertToDouble(importArticle.txtQuantityZToImport.Text, out quantityZ) && 
                (importArticle.EditingOrderDocumentDetail.QuantityX * importArticle.EditingOrderDocumentDetail.QuantityY * quantityZ) <= importArticle.MaximumQuantityToImport)
            {
                importArticle.lblQuantityZToImportValidator.Visible = false;
                importArticle.EditingOrderDocumentDetail.QuantityZ = quantityZ;
                importArticle.EditingOrderDocumentDetail.Quantity =
                    importArticle.EditingOrderDocumentDetail.QuantityX * importArticle.EditingOrderDocumentDetail.QuantityY * quantityZ;
                QuantityToImportChanged(importArticle);
                importArticle.cbImport.Checked = importArticle.EditingOrderDocumentDetail.Quantity > 0;
                ValidateSpecificOrderArticle(importArticle);
            }
            else
            {
                importArticle.lblQuantityZToImportValidator.Visible = true;
                importArticle.txtQuantityZToImport.Focus();
            }
            DrawTable();
        }  
        /// <summary>
        /// Recalculate the Total
        /// </summary>
        public void QuantityToImportChanged(cImportArticle importArticle)
        {
            // Descriptive rows are left untouched. For other rows, the four quantities are written
            // back to the boxes with the configured decimals, the quantity used for totals is set,
            // and the line values are recalculated.
            if (!importArticle.EditingOrderDocumentDetail.IsDescriptive)
            {
                importArticle.txtQuantityToImport.Text = importArticle.EditingOrderDocumentDetail.Quantity.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
                importArticle.txtQuantityXToImport.Text = importArticle.EditingOrderDocumentDetail.QuantityX.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
                importArticle.txtQuantityYToImport.Text = importArticle.EditingOrderDocumentDetail.QuantityY.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
                importArticle.txtQuantityZToImport.Text = importArticle.EditingOrderDocumentDetail.QuantityZ.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
                // With a take X pay Y promotion, the quantity used for totals is computed by the
                // calculation helper from the quantity and the promotion's X and Y; otherwise it
                // equals the quantity.
                if (importArticle.EditingOrderDocumentDetail.PromotionType == ePromotionType.TakeXPayY)
                    importArticle.EditingOrderDocumentDetail.QuantityForTotal =
                       new BFCalculation(CompanyDatabase, generalConfiguration).CalculateQuantityForTotal(importArticle.EditingOrderDocumentDetail.Quantity,
                            importArticle.EditingOrderDocumentDetail.PromotionTakeX, importArticle.EditingOrderDocumentDetail.PromotionPayY);
                else
                    importArticle.EditingOrderDocumentDetail.QuantityForTotal = importArticle.EditingOrderDocumentDetail.Quantity;
                // Values are recalculated from the before-discount unit price with or without
                // taxes, chosen by the source order's PricesIncludeTax setting.
                new BFDocumentCalculation(CompanyDatabase, generalConfiguration).RecalculateDocumentDetailValues(DocumentHeader, DocumentForeign.DocumentCurrency, ref importArticle.EditingOrderDocumentDetail,
                    (importArticle.orderDocumentHeader.PricesIncludeTax ? eDocumentDetailOriginalValueField.UnitaryPriceWithTaxesBeforeDiscounts : eDocumentDetailOriginalValueField.UnitaryPriceWithoutTaxesBeforeDiscounts));

                // Example: with 6 remaining, quantity 4 shows the liquidate option and quantity 6
                // hides it.
                importArticle.cbLiquidate.Visible = importArticle.EditingOrderDocumentDetail.Quantity < importArticle.MaximumQuantityToImport;
            }
        }
        #endregion

        /// <summary>
        /// Receives both the page buttons' commands and the property buttons' commands; for the
        /// latter, the argument is the row's UniqueID.
        /// </summary>
        void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Filter":
                    // Dropping the stored list makes LoadOrders query again with the current
                    // article code and naming-row option.
                    Session.Remove(SESSION_NAME_DOCUMENT_IMPORT_ORDERS);
                    LoadOrders();
                    break;
                case "Confirm":
                    ConfirmForm();
                    break;
                case "CheckAll":
                    CheckAll(true);
                    break;
                case "UncheckAll":
                    CheckAll(false);
                    break;
                case "DetailPropertyMagazine":
                    ShowImportArticleIssueNumber(Convert.ToInt32(argument));
                    break;
                case "DetailPropertyComposition":
                    ShowImportArticleComposition(Convert.ToInt32(argument));
                    break;
                case "DetailPropertyMatrix":
                    ShowImportArticleMatrix(Convert.ToInt32(argument));
                    break;
                case "DetailPropertySerialNumber":
                    ShowImportArticleSerialNumbers(Convert.ToInt32(argument));
                    break;
                case "DetailPropertyBatches":
                    ShowImportArticleBatches(Convert.ToInt32(argument));
                    break;
                case "DetailPropertyPromotion":
                    ShowImportArticlePromotion(Convert.ToInt32(argument));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Stores the chosen row under the detail key, then opens the issue number dialog with
        /// type=2 and RefreshList as its confirm callback.
        /// </summary>
        private void ShowImportArticleIssueNumber(int UniqueID)
        {
            // The parsed number is turned back into text to match UniqueID; for example, argument
            // "7" becomes 7 and then "7".
            cImportArticle importArticle = listImportArticles.Where(ia => ia.UniqueID == UniqueID.ToString())
                .First();
            Session[SESSION_NAME_DOCUMENT_IMPORT_ORDERS_DETAIL] = importArticle;
            Window.Open("DocumentIssueDocumentDetailIssueNumber",
                Resource.GetFormatedString("DocumentIssueDocumentDetailIssueNumber", importArticle.EditingOrderDocumentDetail.Designation),
                string.Format("{0}DocumentIssueDocumentDetailIssueNumber.aspx?type=2{1}", CurrentSession.Path.HTTP.MTransactions, "&OnConfirmFunction=RefreshList"), 410, 165,
                cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
        }

        /// <summary>
        /// Shows a Import Article Composition
        /// </summary>
        private void ShowImportArticleComposition(int UniqueID)
        {
            // Same handover as the issue number dialog, also passing DoValidation=1 and the
            // detail's production type as a byte.
            cImportArticle importArticle = listImportArticles.Where(ia => ia.UniqueID == UniqueID.ToString())
                .First();
            Session[SESSION_NAME_DOCUMENT_IMPORT_ORDERS_DETAIL] = importArticle;
            Window.Open("DocumentIssueDocumentDetailComposition",
                Resource.GetFormatedString("DocumentIssueDocumentDetailComposition", importArticle.EditingOrderDocumentDetail.Designation),
                string.Format("{0}DocumentIssueDocumentDetailComposition.aspx?type=2&DoValidation=1{1}&mainProductionType={2}", CurrentSession.Path.HTTP.MTransactions,
                "&OnConfirmFunction=RefreshList", importArticle.EditingOrderDocumentDetail.ProductionType.AsByte()), 970, 380,
                cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
        }

        /// <summary>
        /// Shows a Import Article Matrix
        /// </summary>
        private void ShowImportArticleMatrix(int UniqueID)
        {
            cImportArticle importArticle = listImportArticles.Where(ia => ia.UniqueID == UniqueID.ToString())
                .First();
            Session[SESSION_NAME_DOCUMENT_IMPORT_ORDERS_DETAIL] = importArticle;
            Window.Open("DocumentIssueDocumentDetailMatrix",
                Resource.GetFormatedString("DocumentIssueDocumentDetailMatrix", importArticle.EditingOrderDocumentDetail.Designation),
                string.Format("{0}DocumentIssueDocumentDetailMatrix.aspx?type=2{1}", CurrentSession.Path.HTTP.MTransactions,
                "&OnConfirmFunction=RefreshList"), 230, 200,
                cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
        }

        /// <summary>
        /// Shows a Import Article Serial Numbers
        /// </summary>
        private void ShowImportArticleSerialNumbers(int UniqueID)
        {
            cImportArticle importArticle = listImportArticles.Where(ia => ia.UniqueID == UniqueID.ToString())
                .First();
            Session[SESSION_NAME_DOCUMENT_IMPORT_ORDERS_DETAIL] = importArticle;
            Window.Open("DocumentIssueDocumentDetailSerialNumber",
                Resource.GetFormatedString("DocumentIssueDocumentDetailSerialNumbers", importArticle.EditingOrderDocumentDetail.Designation),
                string.Format("{0}DocumentIssueDocumentDetailSerialnumbers.aspx?type=2{1}", CurrentSession.Path.HTTP.MTransactions, 
                "&OnConfirmFunction=RefreshList"), 450, 350,
                cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
        }

        /// <summary>
        /// Shows a Import Article Batches
        /// </summary>
        private void ShowImportArticleBatches(int UniqueID)
        {
            cImportArticle importArticle = listImportArticles.Where(ia => ia.UniqueID == UniqueID.ToString())
                .First();
            if (importArticle != null)
            {
                // The DocumentDetailBatches session entry is cleared before the batch dialog
                // opens.
                Session.Remove("DocumentDetailBatches");
                Session[SESSION_NAME_DOCUMENT_IMPORT_ORDERS_DETAIL] = importArticle;
                Window.Open("DocumentIssueDocumentDetailBatches",
                    Resource.GetFormatedString("DocumentIssueDocumentDetailBatches", importArticle.EditingOrderDocumentDetail.Designation),
                    string.Format("{0}DocumentIssueDocumentDetailBatches.aspx?type=2{1}", CurrentSession.Path.HTTP.MTransactions,
                    "&OnConfirmFunction=RefreshList"), 700, 300,
                    cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
            }
        }

        /// <summary>
        /// Opens the promotion dialog without an OnConfirmFunction, so confirming it does not call
        /// RefreshList.
        /// </summary>
        private void ShowImportArticlePromotion(int UniqueID)
        {
            cImportArticle importArticle = listImportArticles.Where(ia => ia.UniqueID == UniqueID.ToString())
                .First();
            if (importArticle != null)
            {
                Session[SESSION_NAME_DOCUMENT_IMPORT_ORDERS_DETAIL] = importArticle;
                Window.Open("DocumentIssueDocumentDetailPromotion",
                    Resource.GetFormatedString("DocumentIssueDocumentDetailPromotion", importArticle.EditingOrderDocumentDetail.Designation),
                    string.Format("{0}DocumentIssueDocumentDetailPromotion.aspx?type=2", CurrentSession.Path.HTTP.MTransactions),
                    425, 100, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
            }
        }

        /// <summary>
        /// Ticks or unticks every row, naming rows included, then validates all rows without an
        /// inner redraw. That step may move the page to the first invalid row, so the single draw
        /// here comes after it.
        /// </summary>
        private void CheckAll(bool check)
        {
            foreach (cImportArticle importArticle in listImportArticles)
            {
                Check(importArticle, check);
            }
            ValidateSelectedOrders(false);
            DrawTable();
        }

        /// <summary>
        /// Ticking puts the full remaining quantity in X with Y and Z at 1; for example, 7
        /// remaining gives Quantity 7, X 7, Y 1, Z 1. Unticking zeroes all four and clears
        /// liquidate. Both hide the quantity markers and recalculate.
        /// </summary>
        private void Check(cImportArticle importArticle, bool check)
        {
            if (check)
            {
                importArticle.cbImport.Checked = true;
                importArticle.EditingOrderDocumentDetail.Quantity = importArticle.MaximumQuantityToImport;
                importArticle.EditingOrderDocumentDetail.QuantityX = importArticle.MaximumQuantityToImport;
                importArticle.EditingOrderDocumentDetail.QuantityY = 1;
                importArticle.EditingOrderDocumentDetail.QuantityZ = 1;
            }
            else
            {
                importArticle.cbImport.Checked = false;
                importArticle.EditingOrderDocumentDetail.Quantity = 0;
                importArticle.EditingOrderDocumentDetail.QuantityX = 0;
                importArticle.EditingOrderDocumentDetail.QuantityY = 0;
                importArticle.EditingOrderDocumentDetail.QuantityZ = 0;
                importArticle.cbLiquidate.Checked = false;
            }
            importArticle.lblQuantityToImportValidator.Visible = false;
            importArticle.lblQuantityXToImportValidator.Visible = false;
            importArticle.lblQuantityYToImportValidator.Visible = false;
            importArticle.lblQuantityZToImportValidator.Visible = false;
            QuantityToImportChanged(importArticle);
        }

        /// <summary>
        /// Validates every row first (redrawing on failure), then requires at least one ticked row
        /// or visible ticked liquidate option. Only then does it run ImportOrders() in the parent
        /// window.
        /// </summary>
        private void ConfirmForm()
        {
            if (!ValidateSelectedOrders(true))
            {
                return;
            }
            if (!listImportArticles.Where(ia => ia.cbImport.Checked || (ia.cbLiquidate.Visible && ia.cbLiquidate.Checked)).Select(ia => ia).Any())
            {
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"),
                    Resource.GetString("DocumentIssueImportOrdersNoneSelected"), false);
                return;
            }
            Window.ExecuteJavascript(Window.ParentID, "ImportOrders();", Window.ID);
        }

        /// <summary>
        /// Reached through the RefreshList script after a property dialog confirms; revalidates all
        /// rows so the markers reflect the new properties.
        /// </summary>
        protected void lbRefreshList_Command(object sender, CommandEventArgs e)
        {
            ValidateSelectedOrders(false);
        }

        /// <summary>
        /// Validates every row instead of stopping early, so each row's markers are updated. The
        /// first invalid row sets the page. A redraw happens only when asked, but the error message
        /// is shown either way.
        /// </summary>
        private bool ValidateSelectedOrders(bool RefreshListIfInvalid)
        {
            bool fValid = true;
            int count = 1;
            foreach (cImportArticle importArticle in listImportArticles)
            {
                if (!ValidateSpecificOrderArticle(importArticle))
                {
                    if (fValid)
                    {
                        // Page of the first invalid row, from its one-based position. Position 8
                        // gives 8/8 = 1 with no remainder, so page 1; position 9 gives 9/8 = 1,
                        // which differs from 1.125, so page 2.
                        CurrentPageNumber = count / RowsPerPage;
                        if (count / RowsPerPage != count / (Decimal)RowsPerPage)
                        {
                            CurrentPageNumber++;
                        }
                        // Stored so the next request opens on the page holding the first invalid
                        // row.
                        ViewState["CurrentPageNumber"] = CurrentPageNumber;
                        fValid = false;
                    }
                }
                count++;
            }

            if (!fValid)
            {
                if (RefreshListIfInvalid)
                {
                    DrawTable();
                }
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"),
                    Resource.GetString("ValidationGeneralMessage"), false);
            }

            return fValid;
        }

        /// <summary>
        /// Resets the properties marker first. A rejected quantity makes any row invalid; otherwise
        /// unticked rows are valid. Ticked rows go through matrix, issue number, serial number,
        /// batch and composition checks in that order, and the first failure shows the marker and
        /// returns false.
        /// </summary>
        private bool ValidateSpecificOrderArticle(cImportArticle importArticle)
        {
            importArticle.lblPropertiesValidator.Visible = false;
            if (importArticle.lblQuantityToImportValidator.Visible ||
                importArticle.lblQuantityXToImportValidator.Visible ||
                importArticle.lblQuantityYToImportValidator.Visible ||
                importArticle.lblQuantityZToImportValidator.Visible)
            {
                return false;
            }
            if (!importArticle.cbImport.Checked)
            {
                return true;
            }
            // Serial Numbers, Issue Numbers & Matrix Colors&Sizes
            if (!importArticle.lblPropertiesValidator.Visible && 
                importArticle.EditingOrderDocumentDetail.Article.ArticleType == (byte)eArticleType.Matrix &&
                !importArticle.EditingOrderDocumentDetail.ArticleMatrixID.HasValue)
            {
                importArticle.lblPropertiesValidator.Visible = true;
                return false;
            }
            if (!importArticle.lblPropertiesValidator.Visible &&
                importArticle.EditingOrderDocumentDetail.Article.ArticleType == (byte)eArticleType.Magazine &&
                !importArticle.EditingOrderDocumentDetail.ArticleIssueNumberID.HasValue)
            {
                importArticle.lblPropertiesValidator.Visible = true;
                return false;
            }
            if (!importArticle.lblPropertiesValidator.Visible && importArticle.EditingOrderDocumentDetail.Article.TypeOfSerialNumber !=
                (byte)eTypeOfControlOfSerialNumber.None && CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches))
            {
                // Serial numbers are not checked here when the issued document is a standard
                // supplier transaction that adds stock and the article's serial numbers are
                // controlled on entrance.
                if (DocumentHeader.EntityType != (byte)eEntityType.Supplier ||
                   DocumentHeader.TransactionType != (byte)eTransactionType.Standard || 
                   DocumentHeader.StockTransactionType != "+" || importArticle.EditingOrderDocumentDetail.Article.TypeOfSerialNumber != (byte)eTypeOfControlOfSerialNumber.InEntrance)
                {
                    // The count of serial numbers must equal the quantity cast to int; for
                    // example, quantity 3 needs exactly 3.
                    if (importArticle.EditingOrderDocumentDetail.DocumentDetailSerialNumbers.Count() != (int)importArticle.EditingOrderDocumentDetail.Quantity)
                    {
                        importArticle.lblPropertiesValidator.Visible = true;
                        return false;
                    }
                    else
                    {
                        // The check against other lines receives every row's editing detail, this
                        // row's included.
                        List<cEditingDocumentDetail> loEditingOrderDocumentDetails = listImportArticles.Select(e => e.EditingOrderDocumentDetail).ToList();
                        BFDocument loBFDocument = new BFDocument(CompanyDatabase, generalConfiguration);
                        // Other items in the document
                        if (!loBFDocument.IsValidEditingDocumentDetailForOtherEditingDocumentDetails(importArticle.EditingOrderDocumentDetail, loEditingOrderDocumentDetails))
                        {
                            importArticle.lblPropertiesValidator.Visible = true;
                            return false;
                        }
                        // Other documents
                        DateTime dt = Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                        if (!loBFDocument.IsValidEditingDocumentDetailForDocument(CurrentSession.ApplicationInfo, DocumentHeader, importArticle.EditingOrderDocumentDetail, dt))
                        {
                            importArticle.lblPropertiesValidator.Visible = true;
                            return false;
                        }
                    }
                }
            }
            // Batches
            if (DocumentHeader.DocumentType.StockControlByBatch &&
                !importArticle.lblPropertiesValidator.Visible && 
                importArticle.EditingOrderDocumentDetail.Article.ShouldDoStockControl == (byte)eShouldDoStockControl.YesByBatch)
            {
                // Batches must sum exactly to the quantity; none at all counts as 0. Example:
                // quantity 5 passes with batches 2 and 3 and fails with 2 and 2.
                double totalInBatches = 0;
                if (importArticle.EditingOrderDocumentDetail.DocumentDetailBatches != null 
                    && importArticle.EditingOrderDocumentDetail.DocumentDetailBatches.Any())
                {
                    totalInBatches = importArticle.EditingOrderDocumentDetail.DocumentDetailBatches.Select(db => db.Quantity).Sum();
                }
                if (totalInBatches != importArticle.EditingOrderDocumentDetail.Quantity)
                {
                    importArticle.lblPropertiesValidator.Visible = true;
                    return false;
                }
            }
            // Compositions
            if (!importArticle.lblPropertiesValidator.Visible && importArticle.EditingOrderDocumentDetail.Article.ArticleType == (byte)eArticleType.Composition)
            {
                BFArticle loBFArticle = new BFArticle(CompanyDatabase, generalConfiguration);
                DateTime dt = Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                // Each component of a composition line must pass the article check for this
                // document at the working date.
                foreach (cEditingDocumentDetailComponent loComponent in importArticle.EditingOrderDocumentDetail.DocumentDetailCompositions)
                {
                    if (!loBFArticle.IsValidComponent(DocumentHeader, 0, loComponent, CurrentSession.ApplicationInfo, dt))
                    {
                        importArticle.lblPropertiesValidator.Visible = true;
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
