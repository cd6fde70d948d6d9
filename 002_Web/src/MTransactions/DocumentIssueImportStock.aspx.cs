/*
 * Builds the list of stock lines a user can import into the document being issued, from a dialog
 * with an import type, a warehouse or warehouse range, an article code range and family ranges.
 * OnInit reads the document header and its currency data from session and sets up the family
 * filter helper, and Page_Load fills the controls on the first request. On Confirm,
 * GenerateListToImport queries the stock of active articles, fills one document detail per stock
 * line and merges lines with the same article, issue number and matrix. The result is stored in
 * session under SESSION_NAME_DOCUMENT_IMPORT_STOCK and the preview window is opened. The nested
 * cImportArticles and cImportArticle classes carry that list, each entry with its own checkbox and
 * validator label.
 */
namespace Web.MTransactions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using DorneTia;
    using Web.WebUserControls;
    using System.Data;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Xml.Linq;
    using Web.BusinessFunctions;

    public partial class DocumentIssueImportStock : WebUIBasePage
    {
        /// <summary>
        /// Key under which GenerateListToImport stores the built list for the preview window;
        /// Page_Load removes it on the first request, so no list from an earlier visit remains
        /// under it.
        /// </summary>
        public const string SESSION_NAME_DOCUMENT_IMPORT_STOCK = "DocumentImportStock";
        public const string SESSION_NAME_DOCUMENT_IMPORT_STOCK_DETAIL = "DocumentImportStockDetail";

        /// <summary>
        /// Read from session by LoadDocument on every request, and passed by ref to
        /// SetDocumentDetailWithArticleInformation for each stock line, so that call may change it.
        /// </summary>
        private DocumentHeader DocumentHeader;
        /// <summary>
        /// Supplies the DocumentCurrency used when each import line is filled and when merged lines
        /// are recalculated.
        /// </summary>
        private cDocumentForeign DocumentForeign;

        /// <summary>
        /// Created in OnInit; Page_Load and the family TextChanged handlers all go through it to
        /// apply and reset the family range filters.
        /// </summary>
        private BFFamily bfFamily;

        #region Page Events
                
        protected override void OnInit(EventArgs e)
        {
            // Only the Confirm button is routed to server code; Cancel closes the window through
            // the client script set in Page_Load.
            this.wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            base.OnInit(e);

            // Built in OnInit rather than in Page_Load because Page_Load and the TextChanged
            // handlers use bfFamily on every request, postbacks included.
            bfFamily = new BFFamily(CompanyDatabase).SetupFilter("ServiceZoneArticles", this, GetFamilyFilterfields(), false);
            
            AddCSS(CurrentSession.Style.DocumentIssue);

            // Loading here makes DocumentHeader available to Page_Load and to the Confirm handler.
            LoadDocument();
        }

        /// <summary>
        /// Hands the helper the from/to textbox and help-list pairs for all four family levels.
        /// </summary>
        private BFFamily.FamilyFilterFields GetFamilyFilterfields()
        {
            return new BFFamily.FamilyFilterFields()
            {
                txtFromFamilyCode = txtFromFamilyCode,
                wucHelpListFromFamilyCode = wucHelpListFromFamilyCode,

                txtToFamilyCode = txtToFamilyCode,
                wucHelpListToFamilyCode = wucHelpListToFamilyCode,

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
        }
        #region Load and Validate Load

        private void LoadDocument()
        {
            // The header and the currency data are read only when "Document" is in session;
            // otherwise DocumentHeader stays null and the window is closed below.
            if (Session["Document"] != null)
            {
                DocumentHeader = (DocumentHeader)Session["Document"];
                DocumentForeign = (cDocumentForeign)Session["DocumentForeign"];
            }

            if (this.DocumentHeader == null)
            {
                // With no document there is nothing to import into, so the dialog closes itself.
                Window.Close();
            }
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared on each request so a warning from an earlier postback does not stay on
            // screen.
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                Session.Remove(SESSION_NAME_DOCUMENT_IMPORT_STOCK);

                // Drops the family filter values kept in session, so the first request starts with
                // no family range.
                bfFamily.RemoveFilterSessions();
                
                this.wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                // Cancel runs only the client close script, with no postback.
                this.wucButtonCancel.OnClick = Window.GetCloseScript();

                // The progress image sits inside the UpdateProgress template, so it is looked up
                // by ID; the null check lets the page load without it.
                var ajaxProgresImage = (HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");

                if (ajaxProgresImage != null)
                {
                    ajaxProgresImage.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // Item values are the enum's byte values as text, which
                // ddlImportType_SelectedIndexChanged and GenerateListToImport turn back into the
                // enum with Convert.ToByte.
                this.ddlImportType.Items.Add(new ListItem(Resource.GetString("DocumentIssueImportStockTypeCurrent"), ((byte)eDocumentIssueImportStockType.Current).ToString()));
                this.ddlImportType.Items.Add(new ListItem(Resource.GetString("DocumentIssueImportStockTypeBelowMinimum"), ((byte)eDocumentIssueImportStockType.BelowMinimum).ToString()));

                // Define the current selected import type
                Global.SetSafeDropdownValue(ref this.ddlImportType, (int)eDocumentIssueImportStockType.Current);

                // A level that is not configured defaults to 2, which shows the sub-family and
                // sub-sub-family rows and hides the sub-sub-sub-family row; with 0, all three rows
                // are hidden.
                Byte subFamilyLevels = this.generalConfiguration.MaximumSubFamilyLevel ?? 2;

                this.TRSubFamily.Visible = subFamilyLevels >= 1;
                this.TRSubSubFamily.Visible = subFamilyLevels >= 2;
                this.TRSubSubSubFamily.Visible = subFamilyLevels >= 3;

                // Get Warehouse Code
                DorneTia.Warehouse warehouse = new BFWarehouse(CompanyDatabase).GetWarehouseInfo(DocumentHeader.SourceWarehouseID);
                // Prefills the single-warehouse box used by BelowMinimum with the document's
                // source warehouse.
                this.txtWarehouseCode.Text = warehouse.WarehouseCode.ToString();

                // Called directly so row visibility and focus match the default Current type on
                // the first load; sender and event args are not used.
                this.ddlImportType_SelectedIndexChanged(null, null);
            }

            // Help lists are registered on every request, not only the first, since they are
            // outside the IsPostBack check.
            RegisterTextboxHelp(this.txtWarehouseCode, this.WucHLWarehouseCode);

            RegisterTextboxHelp(this.txtFromWarehouseCode, this.wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(this.txtToWarehouseCode, this.wucWarehouseHelpListToCode);

            RegisterTextboxHelp(this.txtFromArticleCode, this.wucHLFromArticleCode);
            RegisterTextboxHelp(this.txtToArticleCode, this.wucHLToArticleCode);

            // Runs after the textbox helps above, applying the saved family filters on every
            // request.
            bfFamily.SetupHelpOptions().RegisterTextboxHelp().ApplyFilters();

            // Escape closes the window the same way Cancel does.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }
        #endregion

        /// <summary>
        /// Copying From into To means typing only the From code selects a single family; focus then
        /// moves to To so the range can still be widened.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToFamilyCode.Text = this.txtFromFamilyCode.Text;

            bfFamily.ChangedFamilyFilter();

            this.txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Focus moves on to the next level's From box only when that box is enabled.
        /// </summary>
        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            bfFamily.ChangedFamilyFilter();

            if (this.txtFromSubFamilyCode.Enabled)
                this.txtFromSubFamilyCode.Focus();
        }

        protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToSubFamilyCode.Text = this.txtFromSubFamilyCode.Text;

            bfFamily.ChangedSubFamilyFilter();

            this.txtToSubFamilyCode.Focus();
        }

        protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            bfFamily.ChangedSubFamilyFilter();

            if (this.txtFromSubSubFamilyCode.Enabled)
                this.txtFromSubSubFamilyCode.Focus();
        }

        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToSubSubFamilyCode.Text = this.txtFromSubSubFamilyCode.Text;

            bfFamily.ChangedSubSubFamilyFilter();

            this.txtToSubSubFamilyCode.Focus();
        }

        protected void txtToSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            bfFamily.ChangedSubSubFamilyFilter();

            if (this.txtFromSubSubSubFamilyCode.Enabled)
                this.txtFromSubSubSubFamilyCode.Focus();
        }

        /// <summary>
        /// The deepest level has no helper call; it only copies From into To and moves focus.
        /// </summary>
        protected void txtFromSubSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToSubSubSubFamilyCode.Text = this.txtFromSubSubSubFamilyCode.Text;
            this.txtToSubSubSubFamilyCode.Focus();
        }
                        
        /// <summary>
        /// Current filters by a warehouse range and BelowMinimum by one warehouse; any other value
        /// leaves both rows as they are.
        /// </summary>
        protected void ddlImportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            var importType = (eDocumentIssueImportStockType)Convert.ToByte(this.ddlImportType.SelectedValue);

            switch (importType)
            {
                case eDocumentIssueImportStockType.Current:

                    this.TRWarehouseCodeInterval.Visible = true;
                    this.TRWarehouseCode.Visible = false;

                    this.txtFromWarehouseCode.Focus();
                    break;

                case eDocumentIssueImportStockType.BelowMinimum:

                    this.TRWarehouseCodeInterval.Visible = false;
                    this.TRWarehouseCode.Visible = true;

                    this.txtWarehouseCode.Focus();
                    break;
            }
        }

        #region Confirmation

        private void wucButton_OnCommand(String command, String argument)
        {
            // Commands other than "Confirm" are ignored.
            if (command == "Confirm") {this.GenerateListToImport(); }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Replaced by a new instance on each Confirm; GetArticleWithSameStructure searches its
        /// List and JoinQuantities merges into entries of it.
        /// </summary>
        private cImportArticles ImportArticles = new cImportArticles();

        /// <summary>
        /// Narrows the articles to the code range and the family range. The sub-family ranges can
        /// only be filled in within one family, so they are compared by their own codes. Empty or
        /// non-numeric codes leave that side open.
        /// </summary>
        internal static IQueryable<Article> FilterArticles(IQueryable<Article> articles, string fromArticleCode, string toArticleCode, string fromFamilyCode, string toFamilyCode,
            string fromSubFamilyCode, string toSubFamilyCode, string fromSubSubFamilyCode, string toSubSubFamilyCode, string fromSubSubSubFamilyCode, string toSubSubSubFamilyCode)
        {
            // Article codes are compared as text, not as numbers: from "2" to "5" keeps "3" and
            // "45" but drops "6".
            if (fromArticleCode.HasContent()) articles = articles.Where(a => a.ArticleCode.CompareTo(fromArticleCode) >= 0);
            if (toArticleCode.HasContent()) articles = articles.Where(a => a.ArticleCode.CompareTo(toArticleCode) <= 0);

            int fromCode, toCode;
            // Family codes are compared as numbers; a bound such as "abc" fails to parse and
            // leaves that side open.
            if (int.TryParse(fromFamilyCode, out fromCode)) articles = articles.Where(a => a.Family.FamilyCode >= fromCode);
            if (int.TryParse(toFamilyCode, out toCode)) articles = articles.Where(a => a.Family.FamilyCode <= toCode);

            int fromSubCode, toSubCode;
            if (int.TryParse(fromSubFamilyCode, out fromSubCode)) articles = articles.Where(a => a.SubFamily.Code >= fromSubCode);
            if (int.TryParse(toSubFamilyCode, out toSubCode)) articles = articles.Where(a => a.SubFamily.Code <= toSubCode);

            int fromSubSubCode, toSubSubCode;
            if (int.TryParse(fromSubSubFamilyCode, out fromSubSubCode)) articles = articles.Where(a => a.SubSubFamily.Code >= fromSubSubCode);
            if (int.TryParse(toSubSubFamilyCode, out toSubSubCode)) articles = articles.Where(a => a.SubSubFamily.Code <= toSubSubCode);

            int fromSubSubSubCode, toSubSubSubCode;
            if (int.TryParse(fromSubSubSubFamilyCode, out fromSubSubSubCode)) articles = articles.Where(a => a.SubSubSubFamily.Code >= fromSubSubSubCode);
            if (int.TryParse(toSubSubSubFamilyCode, out toSubSubSubCode)) articles = articles.Where(a => a.SubSubSubFamily.Code <= toSubSubSubCode);

            return articles;
        }

        /// <summary>
        /// Lists the stock to import: with Current, the stock of the articles in the warehouse
        /// range, lines of the same article joined; with BelowMinimum, what the articles under
        /// their minimum in the warehouse need to reach their maximum (or minimum when no maximum
        /// is set). The list goes to session and the preview opens; the issuing window imports
        /// from it.
        /// </summary>
        private void GenerateListToImport()
        {
            eDocumentIssueImportStockType importType = (eDocumentIssueImportStockType)Convert.ToByte(this.ddlImportType.SelectedValue);
            // Starts from every warehouse and is narrowed by the import type below.
            IQueryable<Warehouse> warehouses = CompanyDatabase.Warehouses;
            short warehouseCode;

            if (importType == eDocumentIssueImportStockType.Current)
            {
                short fromWarehouseCode, toWarehouseCode;
                // Each bound that is empty or not a valid short leaves that side open, so with
                // both boxes empty every warehouse is used.
                if (short.TryParse(this.txtFromWarehouseCode.Text, out fromWarehouseCode)) warehouses = warehouses.Where(w => w.WarehouseCode >= fromWarehouseCode);
                if (short.TryParse(this.txtToWarehouseCode.Text, out toWarehouseCode)) warehouses = warehouses.Where(w => w.WarehouseCode <= toWarehouseCode);
            }
            else
            {
                // BelowMinimum needs one valid warehouse code; without it the range validator is
                // marked invalid, a warning is shown and nothing is built.
                if (!short.TryParse(this.txtWarehouseCode.Text, out warehouseCode))
                {
                    this.rvWarehouseCode.IsValid = false;
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);
                    return;
                }
                warehouses = warehouses.Where(w => w.WarehouseCode == warehouseCode);
            }

            // Warehouse IDs are read into a list first, so the stock query filters with Contains
            // on that list.
            List<int> warehouseIDs = warehouses.Select(w => w.ID).ToList();
            IQueryable<Article> articles = FilterArticles(CompanyDatabase.Articles.Where(a => a.IsActive), this.txtFromArticleCode.Text, this.txtToArticleCode.Text, this.txtFromFamilyCode.Text, this.txtToFamilyCode.Text,
                this.txtFromSubFamilyCode.Text, this.txtToSubFamilyCode.Text, this.txtFromSubSubFamilyCode.Text, this.txtToSubSubFamilyCode.Text, this.txtFromSubSubSubFamilyCode.Text, this.txtToSubSubSubFamilyCode.Text);

            IQueryable<ArticleStock> stocks = from stock in CompanyDatabase.ArticleStocks
                                              join article in articles on stock.ArticleID equals article.ID
                                              where warehouseIDs.Contains(stock.WarehouseID)
                                              select stock;

            // Current keeps lines with positive stock; BelowMinimum keeps lines whose stock is
            // under their minimum.
            stocks = importType == eDocumentIssueImportStockType.Current ? stocks.Where(s => s.Current > 0) : stocks.Where(s => s.Current < s.Minimum);

            BFDocument bfDocument = new BFDocument(CompanyDatabase, generalConfiguration);
            BFUnit bfUnit = new BFUnit(CompanyDatabase);
            // A new list per Confirm, so lines from an earlier run are never merged into this one.
            this.ImportArticles = new cImportArticles() { AddQuantities = true, AffectStock = true };
            // Gives each entry a distinct ID, so the control IDs run cbImport0, cbImport1 and so
            // on.
            int uniqueID = 0;

            // Ordered by article code and read into memory before the loop, so the list starts out
            // in code order.
            foreach (ArticleStock stock in stocks.OrderBy(s => s.Article.ArticleCode).ToList())
            {
                // For BelowMinimum with Current 3, Minimum 5 and Maximum 10 the quantity is 10 - 3
                // = 7; with Maximum 0, which is not above Current, it is 5 - 3 = 2.
                double quantity = importType == eDocumentIssueImportStockType.Current ? stock.Current : (stock.Maximum > stock.Current ? stock.Maximum : stock.Minimum) - stock.Current;
                // The quantity passed on is divided by this value: 12 with an absolute value of 6
                // gives Quantity 2 in the stock unit.
                double unitAbsoluteValue = bfUnit.GetAbsoluteValueFromUnitID(stock.Article.StockUnitID);

                cImportArticle importArticle = new cImportArticle((uniqueID++).ToString());
                bfDocument.SetDocumentDetailWithArticleInformation(CurrentSession.CompanyCertificationCountry, ref DocumentHeader, DocumentForeign.DocumentCurrency, ref importArticle.EditingDocumentDetail, stock.Article,
                    new BFDocument.cSetDocumentDetailOverwriteInformation() { UserAccountID = CurrentSession.UserAccount.ID, ArticleMatrix = stock.ArticleMatrix, UnitID = stock.Article.StockUnitID, UnitAbsoluteValue = unitAbsoluteValue, Quantity = quantity / unitAbsoluteValue });

                // The same article, issue number and matrix can come from several warehouses; such
                // lines are merged into the first entry instead of being added twice.
                cImportArticle articleWithSameStructure = GetArticleWithSameStructure(importArticle);
                if (articleWithSameStructure != null)
                {
                    JoinQuantities(ref articleWithSameStructure, importArticle);
                    // After merging, the line's values are recalculated from the unit price with
                    // or without taxes, following the document's PricesIncludeTax setting.
                    new BFDocumentCalculation(CompanyDatabase, generalConfiguration).RecalculateDocumentDetailValues(DocumentHeader, DocumentForeign.DocumentCurrency, ref articleWithSameStructure.EditingDocumentDetail,
                        DocumentHeader.PricesIncludeTax ? eDocumentDetailOriginalValueField.UnitaryPriceWithTaxesBeforeDiscounts : eDocumentDetailOriginalValueField.UnitaryPriceWithoutTaxesBeforeDiscounts);
                }
                else
                {
                    this.ImportArticles.List.Add(importArticle);
                }
            }

            // With no matching stock a warning is shown and neither the session nor the preview is
            // touched.
            if (!this.ImportArticles.List.Any())
            {
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueImportStockNoArticlesFromFilter"), false);
                return;
            }

            Session[SESSION_NAME_DOCUMENT_IMPORT_STOCK] = this.ImportArticles;
            // Passes the parent window's ID as DocumentsWindowID in the preview URL.
            Window.Open("DocumentIssueImportStockPreview", "|DocumentIssueImportStockImport", string.Format("{0}DocumentIssueImportStockPreview.aspx?DocumentsWindowID={1}", CurrentSession.Path.HTTP.MTransactions, Window.ParentID),
                DocumentIssue.WINDOW_SIZE_WIDTH, DocumentIssue.WINDOW_SIZE_HEIGHT, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
        }
                
        /// <summary>
        /// The import list together with its settings and the sort order used when the list is read
        /// back.
        /// </summary>
        public class cImportArticles
        {
            public bool AddQuantities;
            public bool AffectStock;
            public eSortField SortField;
            public SortDirection SortDirection;

            /// <summary>
            /// Evaluated lazily, so the Checked state of each checkbox is read when the result is
            /// enumerated. SortField and SortDirection default to Code and Ascending, so a new
            /// instance sorts by article code, lowest first.
            /// </summary>
            public IEnumerable<cImportArticle> GetSortedList(Boolean onlyChecked = false)
            {
                // Wraps List as an IEnumerable so the filter and the sort can be assigned back to
                // the same variable.
                var list = List.Select(a => a);

                if (onlyChecked)
                {
                    list = list.Where(a => a.cbImport.Checked);
                }

                switch (SortField)
                {
                    case eSortField.Code:

                        if (SortDirection == SortDirection.Ascending)
                            list = list.OrderBy(a => a.EditingDocumentDetail.Article.ArticleCode);
                        else
                            list = list.OrderByDescending(a => a.EditingDocumentDetail.Article.ArticleCode);
                        break;

                    case eSortField.Designation:
                        if (SortDirection == SortDirection.Ascending)
                            list = list.OrderBy(a => a.EditingDocumentDetail.Article.Designation);
                        else
                            list = list.OrderByDescending(a => a.EditingDocumentDetail.Article.Designation);
                        break;
                }

                return list;
            }

            public List<cImportArticle> List = new List<cImportArticle>();

        }

        public enum eSortField
        {
            Code,
            Designation
        }

        /// <summary>
        /// One line in the import list: the filled document detail plus the checkbox and validator
        /// label built for it.
        /// </summary>
        public class cImportArticle
        {
            public String UniqueID;

            public cImportArticle(String UniqueID)
            {
                this.UniqueID = UniqueID;

                // Starts checked, so every line is imported unless the user unticks it;
                // AutoPostBack posts the page back on each toggle.
                this.cbImport = new CheckBox();
                this.cbImport.ID = String.Format("cbImport{0}", UniqueID);
                this.cbImport.CssClass = "cFormGenericCheckBox";
                this.cbImport.Checked = true;
                this.cbImport.AutoPostBack = true;

                // Hidden "*" marker, named per line from the same UniqueID as the checkbox.
                this.lblPropertiesValidator = new Label();
                this.lblPropertiesValidator.ID = String.Format("lblPropertiesValidator{0}", UniqueID);
                this.lblPropertiesValidator.CssClass = "cValidators";
                this.lblPropertiesValidator.Text = "*";
                this.lblPropertiesValidator.Visible = false;
            }

            public CheckBox cbImport;
            public Label lblPropertiesValidator;

            public cEditingDocumentDetail EditingDocumentDetail = new cEditingDocumentDetail();
        }

        /// <summary>
        /// Linear search of the current list for an entry with the same article, issue number and
        /// matrix IDs.
        /// </summary>
        private cImportArticle GetArticleWithSameStructure(cImportArticle importArticle)
        {
            foreach (cImportArticle importArticleInList in this.ImportArticles.List)
            {
                if (importArticleInList.EditingDocumentDetail.ArticleID == importArticle.EditingDocumentDetail.ArticleID
                    && importArticleInList.EditingDocumentDetail.ArticleIssueNumberID == importArticle.EditingDocumentDetail.ArticleIssueNumberID
                    && importArticleInList.EditingDocumentDetail.ArticleMatrixID == importArticle.EditingDocumentDetail.ArticleMatrixID)
                    return importArticleInList;
            }

            return null;
        }

        /// <summary>
        /// Adds the new line's quantity to the earlier entry and resets the dimensions so X·Y·Z
        /// still equals Quantity: 4 + 3 gives Quantity 7, QuantityX 7, QuantityY 1 and QuantityZ 1.
        /// </summary>
        private void JoinQuantities(ref cImportArticle previousImportArticle, cImportArticle newImportArticle)
        {
            previousImportArticle.EditingDocumentDetail.Quantity += newImportArticle.EditingDocumentDetail.Quantity;
            previousImportArticle.EditingDocumentDetail.QuantityX = previousImportArticle.EditingDocumentDetail.Quantity;
            previousImportArticle.EditingDocumentDetail.QuantityY = 1;
            previousImportArticle.EditingDocumentDetail.QuantityZ = 1;

            // Each batch and serial number of the new line is copied into new objects appended to
            // the earlier entry.
            foreach (cEditingDocumentDetailBatch batch in newImportArticle.EditingDocumentDetail.DocumentDetailBatches)
            {
                previousImportArticle.EditingDocumentDetail.DocumentDetailBatches.Add(
                    new cEditingDocumentDetailBatch()
                    {
                        ArticleBatch = batch.ArticleBatch,
                        ArticleBatchID = batch.ArticleBatchID,
                        Quantity = batch.Quantity,
                        QuantityX = batch.QuantityX,
                        QuantityY = batch.QuantityY,
                        QuantityZ = batch.QuantityZ
                    }
                    );
            }

            foreach (DocumentDetailSerialNumber serialNumber in newImportArticle.EditingDocumentDetail.DocumentDetailSerialNumbers)
            {
                previousImportArticle.EditingDocumentDetail.DocumentDetailSerialNumbers.Add(
                    new DocumentDetailSerialNumber()
                    {
                        SerialNumber = serialNumber.SerialNumber
                    }
                );
            }
        }
        #endregion
    }
}
