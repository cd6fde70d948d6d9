/*
 * Runs the popup page that lists the lines of one stock inventory and lets the user add, edit,
 * confirm, remove or reset them. The header, the line being edited and the paging and editability
 * state are kept in session under the SESSION_NAME_* keys. OnInit loads them and the handlers use
 * them. Most actions follow one chain: change EditingInventoryDetail, then ShowInventoryDetails
 * rebuilds the paged table, then ApplyAccessToFormFieldsAndRedrawMenu enables fields and rebuilds
 * the menu. Bulk work (remove all, reset stock, insert by filter) runs on a new thread that
 * reports through ProgressBox and ends with the client RefreshInventoryContent function, which
 * posts back to redraw the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using Web.WebUserControls;

namespace Web.MTransactions {

    public partial class InventoryEdit : WebUIBasePage {
        /// <summary>
        /// Session keys for the loaded header and the line being edited. LoadInventory reads both
        /// back on every request.
        /// </summary>
        public const string SESSION_NAME_INVENTORY = "Inventory";
        public const string SESSION_NAME_INVENTORY_DETAIL = "InventoryDetail";
        /// <summary>
        /// Between the delete question and lbConfirmDeleteRow_Command, this key holds either a
        /// detail ID or the string "ALL".
        /// </summary>
        private const string SESSION_NAME_INVENTORY_DETAIL_ID_TO_REMOVE = "InventoryDetailIDToRemove";
        /// <summary>
        /// Holds the cExtraInformation instance that LoadExtraInformation stores and reads back on
        /// postbacks.
        /// </summary>
        public const string SESSION_NAME_INVENTORY_EXTRA_INFORMATION = "InventoryExtraInformation";
        /// <summary>
        /// Key for the insert-articles filter. Page_Load removes it on a first request,
        /// lblInsertArticles_Command starts work only when it is set, and
        /// InsertArticlesFromFilterThread removes it when it finishes.
        /// </summary>
        private const string SESSION_NAME_INVENTORY_INSERT_ARTICLES_FILTER = "InventoryInsertArticlesFilter";
        /// <summary>
        /// Rows per page when the terminal's VisualInterface sets no InventoryVisibleLines.
        /// </summary>
        public const int DefaultLinesPerPage = 12;
        /// <summary>
        /// Added to the rows per page when the inventory is read-only, because the edit panel is
        /// hidden in that case.
        /// </summary>
        public const int ExtraLinesPerPageForNonEditableInventory = 3;
        /// <summary>
        /// Pixel height of one table row. Window and panel heights are a fixed part plus the number
        /// of rows times this value.
        /// </summary>
        public const double INVENTORY_DETAILS_LINE_HEIGHT = 21d;
        /// <summary>
        /// Window size used for the progress overlay. GetInventoryWindowHeight replaces the row
        /// part of the height with the configured row count.
        /// </summary>
        public const int WINDOW_SIZE_WIDTH = 900;
        public const int WINDOW_SIZE_HEIGHT = 540;

        /// <summary>
        /// Set by LoadInventory from the session on each request. It is null when no header matched
        /// PageOperationID.
        /// </summary>
        private DorneTia.InventoryHeader InventoryHeader;
        private System.Web.HttpRequest PageRequest;
        /// <summary>
        /// The line being edited or inserted. A fresh instance (ID 0, no article) means nothing is
        /// selected. ResetEditingInventoryDetail, StartEditingDetail and EditInventoryDetail
        /// replace it and write it to the session.
        /// </summary>
        private cEditingInventoryDetail EditingInventoryDetail = new cEditingInventoryDetail();
        /// <summary>
        /// Client ID that OnPreRender focuses. The last handler to set it during a request wins,
        /// and an empty value means no focus script is emitted.
        /// </summary>
        private string FocusFieldClientID = "";
        /// <summary>
        /// Menu option IDs that ApplyAccessToFormFieldsForCurrentInventory fills and DrawMenu
        /// passes to MenuTools, so the two must run in that order.
        /// </summary>
        private List<string> listMenuDisabledOptions = new List<string>();
        private List<string> listHiddenOptions = new List<string>();
        /// <summary>
        /// LoadExtraInformation either fills this instance and stores it in session, or replaces it
        /// with the session copy.
        /// </summary>
        private cExtraInformation ExtraInformation = new cExtraInformation(DefaultLinesPerPage);

        /// <summary>
        /// Per-page state: rows per page, whether typed quantities go through the article scale,
        /// the local currency used for price formatting, the editability verdict, and the current
        /// and total page numbers. ShowInventoryDetails keeps the page numbers in the range
        /// 1..PageCount.
        /// </summary>
        public class cExtraInformation {
            public int LinesPerPage;
            public bool UseDefinedScale;
            public DorneTia.Currency LocalCurrency;
            public eInventoryIsEditableResult Editable;
            /// <summary>
            /// Both page values start at 1. ShowInventoryDetails recomputes PageCount and clamps
            /// PageNumber each time it draws.
            /// </summary>
            public int PageNumber = 1;
            public int PageCount = 1;

            public cExtraInformation(int RowsPerPage) {
                LinesPerPage = RowsPerPage;
            }
        }

        /// <summary>
        /// Flag passed to the picker dialogs through GetParameterForEvent. None adds nothing to the
        /// URL.
        /// </summary>
        protected enum eDetailEventOnExternalWindowConfirmation {
            None = 0,
            CallDetailConfirmation = 1,
            CallDetailRefreshStock = 2,
            CallRefreshEditingDetail = 3,
        }

        /// <summary>
        /// Returns the fixed width whatever VisualInterface holds.
        /// </summary>
        public static int GetInventoryWindowWidth(DorneTia.VisualInterface VisualInterface) {
            return WINDOW_SIZE_WIDTH;
        }

        /// <summary>
        /// Adds the fixed part of the window to the rows configured for the terminal. With
        /// defaults: 540 − 12×21 = 288, plus 252, gives 540. With InventoryVisibleLines = 20 it
        /// gives 288 + 420 = 708.
        /// </summary>
        public static int GetInventoryWindowHeight(DorneTia.VisualInterface VisualInterface) {
            int baseHeight = WINDOW_SIZE_HEIGHT - GetInventoryDetailsHeightForLines(DefaultLinesPerPage);
            int linesPerPage = DefaultLinesPerPage;
            if (VisualInterface != null && VisualInterface.InventoryVisibleLines.HasValue) {
                linesPerPage = VisualInterface.InventoryVisibleLines.Value;
            }
            return baseHeight + GetInventoryDetailsHeightForLines(linesPerPage);
        }

        /// <summary>
        /// The cast truncates, but with 21 pixels per row the product is whole for any integer
        /// count, for example 12 → 252.
        /// </summary>
        public static int GetInventoryDetailsHeightForLines(int LinesPerPage) {
            return (int)(LinesPerPage * INVENTORY_DETAILS_LINE_HEIGHT);
        }

        /// <summary>
        /// True when a saved line is being edited, meaning both the detail ID and its article ID
        /// are set. IsInsertingDetail needs ID 0, so the two cannot both be true.
        /// </summary>
        private bool IsEditingDetail() {
            return EditingInventoryDetail.ID != 0 && EditingInventoryDetail.ArticleID != 0;
        }

        /// <summary>
        /// True for a new line whose article is chosen but which is not saved yet (ID still 0).
        /// After ResetEditingInventoryDetail both this and IsEditingDetail are false.
        /// </summary>
        private bool IsInsertingDetail() {
            return EditingInventoryDetail.ID == 0 && EditingInventoryDetail.Article != null;
        }

        /// <summary>
        /// True only when a line is selected and the business layer reports AllOk for its article
        /// together with matrix, issue number, batch and serial number. The quantity and price
        /// fields stay disabled until then.
        /// </summary>
        private bool EditingDetailHasValidArticleInformation() {
            return (IsEditingDetail() || IsInsertingDetail())
                && new BFInventory(CompanyDatabase, generalConfiguration).ArticleHasAllInformation(EditingInventoryDetail.Article, EditingInventoryDetail.ArticleMatrix, EditingInventoryDetail.ArticleIssueNumber, EditingInventoryDetail.ArticleBatch, EditingInventoryDetail.ArticleSerialNumber) == eInventoryAddArticleResult.AllOk;
        }

        /// <summary>
        /// Blanks the edit panel and writes zero into the number fields. It uses the same format
        /// strings as when a line is shown: quantity decimals from the configuration and article
        /// decimals of the local currency.
        /// </summary>
        private void ClearEditingFields() {
            txtArticleCode.Text = "";
            txtDesignation.Text = "";
            txtDesignation.ToolTip = "";
            ddlUnit.Items.Clear();
            txtPreviousQuantity.Text = 0.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            txtNewQuantity.Text = 0.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            txtDifference.Text = 0.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            txtAverageCostPrice.Text = 0.ToString(Global.GetValueStringFormat(ExtraInformation.LocalCurrency.ArticleDecimals));
        }

        /// <summary>
        /// Drops the current selection. A new empty detail replaces the old one in both the field
        /// and the session, so the next request also starts empty. The panel is cleared, the table
        /// is redrawn so no row stays highlighted, access is reapplied, and focus goes back to the
        /// code field.
        /// </summary>
        private void ResetEditingInventoryDetail() {
            EditingInventoryDetail = new cEditingInventoryDetail();
            Session[SESSION_NAME_INVENTORY_DETAIL] = EditingInventoryDetail;
            ClearEditingFields();
            ShowInventoryDetails();
            ApplyAccessToFormFieldsAndRedrawMenu();
            FocusFieldClientID = txtArticleCode.ClientID;
        }

        /// <summary>
        /// Loads a saved line into EditingInventoryDetail and moves the table to the page that
        /// holds it before redrawing, so the highlighted row is in view. Focus goes to the new
        /// quantity.
        /// </summary>
        private void StartEditingDetail(int inventoryDetailID) {
            new BFInventory(CompanyDatabase, generalConfiguration).LoadFromInventoryDetailID(inventoryDetailID, ref EditingInventoryDetail);
            Session[SESSION_NAME_INVENTORY_DETAIL] = EditingInventoryDetail;
            ShowEditingInventoryDetail();
            SetInventoryDetailsPageVisibleForDetail(EditingInventoryDetail.ID);
            ShowInventoryDetails();
            ApplyAccessToFormFieldsAndRedrawMenu();
            FocusFieldClientID = txtNewQuantity.ClientID;
        }

        /// <summary>
        /// Finds the 1-based position of the detail in list order and rounds position /
        /// LinesPerPage up. With 12 rows, position 12 gives 1.0 → page 1, and position 13 gives
        /// 1.08 → 2.08 → page 2. If the ID is absent the position ends at count + 1, and the
        /// ShowInventoryDetails call that follows clamps a page above PageCount.
        /// </summary>
        private void SetInventoryDetailsPageVisibleForDetail(int editingInventoryDetailID) {
            int position = 1;
            foreach (DorneTia.InventoryDetail inventoryDetail in GetCurrentInventoryDetails()) {
                if (inventoryDetail.ID == editingInventoryDetailID) {
                    break;
                }
                position++;
            }
            double page = (double)position / (double)ExtraInformation.LinesPerPage;
            if (page != (int)page) {
                page++;
            }
            ExtraInformation.PageNumber = (int)page;
        }

        /// <summary>
        /// Resolves the typed code to an article. GetArticleFromCode can also return a matrix and
        /// an issue number, and its result decides the branch below.
        /// </summary>
        private void SelectArticle(string Code) {
            DorneTia.Article article = null;
            DorneTia.ArticleMatrix articleMatrix = null;
            DorneTia.ArticleIssueNumber articleIssueNumber = null;
            eInventorySelectArticleResult result = new BFInventory(CompanyDatabase, generalConfiguration).GetArticleFromCode(txtArticleCode.Text, out article, out articleMatrix, out articleIssueNumber);

            // If the warehouse belongs to at least one active service zone, the article must also
            // be available for that warehouse. Otherwise the result is overridden and the
            // NotAvailableForWarehouse case reports it.
            if (article != null) {
                if (CompanyDatabase.ServiceZones.Where(sz => sz.IsActive && sz.WarehouseID == InventoryHeader.WarehouseID).Any()) {
                    BFArticle bfArticle = new BFArticle(CompanyDatabase, generalConfiguration);
                    List<int> warehouses = new List<int>() { InventoryHeader.WarehouseID };
                    if (!bfArticle.IsAvailableForWarehouses(article.ID, warehouses)) {
                        result = eInventorySelectArticleResult.NotAvailableForWarehouse;
                    }
                }
            }

            // Each failure case marks cvArticleCode invalid, shows its own message and keeps focus
            // on the code. NotDefined clears the line. Sucess continues with no batch or serial
            // number chosen yet.
            switch (result) {
                case eInventorySelectArticleResult.ArticleNotFound:
                    FocusFieldClientID = txtArticleCode.ClientID;
                    cvArticleCode.IsValid = false;
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("InventoryErrorArticleNotFound"), false);
                    break;
                case eInventorySelectArticleResult.InvalidArticleType:
                    FocusFieldClientID = txtArticleCode.ClientID;
                    cvArticleCode.IsValid = false;
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("InventoryErrorInvalidArticleType"), false);
                    break;
                case eInventorySelectArticleResult.ArticleDoesntControlStock:
                    FocusFieldClientID = txtArticleCode.ClientID;
                    cvArticleCode.IsValid = false;
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("InventoryErrorArticleDoesntControlStock"), false);
                    break;
                case eInventorySelectArticleResult.NotAvailableForWarehouse:
                    FocusFieldClientID = txtArticleCode.ClientID;
                    cvArticleCode.IsValid = false;
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("InventoryErrorNotAvailableForWarehouse"), false);
                    break;
                case eInventorySelectArticleResult.NotDefined:
                    ResetEditingInventoryDetail();
                    break;
                case eInventorySelectArticleResult.Sucess:
                    SelectArticle(article, articleMatrix, articleIssueNumber, null, null);
                    break;
            }
        }

        /// <summary>
        /// Turns a chosen article combination into the edit line. Each selection that was not made
        /// becomes a null ID for the lookup below.
        /// </summary>
        private void SelectArticle(DorneTia.Article article, DorneTia.ArticleMatrix articleMatrix, DorneTia.ArticleIssueNumber articleIssueNumber, DorneTia.ArticleBatch articleBatch, DorneTia.ArticleSerialNumber articleSerialNumber) {
            BFInventory bfInventory = new BFInventory(CompanyDatabase, generalConfiguration);
            DorneTia.InventoryDetail existingDetail;
            int? articleMatrixID = articleMatrix == null ? (int?)null : articleMatrix.ID;
            int? articleIssueNumberID = articleIssueNumber == null ? (int?)null : articleIssueNumber.ID;
            int? articleBatchID = articleBatch == null ? (int?)null : articleBatch.ID;
            int? articleSerialNumberID = articleSerialNumber == null ? (int?)null : articleSerialNumber.ID;

            // If this article/matrix/issue/batch/serial combination is already on the inventory,
            // that line is opened for editing instead. This keeps the combination from being
            // inserted twice from here.
            if (bfInventory.IsArticleOnInventory(InventoryHeader.ID, article.ID, articleMatrixID, articleIssueNumberID, articleBatchID, articleSerialNumberID, out existingDetail)) {
                StartEditingDetail(existingDetail.ID);
                return;
            }

            // The reset must come first, because SetInventoryDetailWithArticleInformation fills
            // the new empty detail by reference. The overwrite object carries the selections made
            // so far.
            ResetEditingInventoryDetail();
            BFInventory bfInventoryDetail = new BFInventory(CompanyDatabase, generalConfiguration);
            bfInventoryDetail.SetInventoryDetailWithArticleInformation(ref InventoryHeader, ref EditingInventoryDetail, article, null, new BFInventory.cSetInventoryDetailOverwriteInformation() {
                ArticleMatrix = articleMatrix,
                ArticleIssueNumber = articleIssueNumber,
                ArticleBatch = articleBatch,
                ArticleSerialNumber = articleSerialNumber
            });
            ShowEditingInventoryDetail();
            ApplyAccessToFormFieldsAndRedrawMenu();

            // If a piece is still missing, its picker opens with CallRefreshEditingDetail.
            // lbRefreshEditingDetail_Command calls this method again with the line's current
            // selections, so each pass asks for the next missing piece until the result is AllOk
            // and focus moves to the new quantity.
            switch (bfInventoryDetail.ArticleHasAllInformation(EditingInventoryDetail.Article, EditingInventoryDetail.ArticleMatrix, EditingInventoryDetail.ArticleIssueNumber, EditingInventoryDetail.ArticleBatch, EditingInventoryDetail.ArticleSerialNumber)) {
                case eInventoryAddArticleResult.RequiresIssueNumber:
                    InventoryDetailsEvents(null, new CommandEventArgs("DetailPropertyMagazine", EditingInventoryDetail.ID), eDetailEventOnExternalWindowConfirmation.CallRefreshEditingDetail);
                    break;
                case eInventoryAddArticleResult.RequiresMatrix:
                    InventoryDetailsEvents(null, new CommandEventArgs("DetailPropertyMatrix", EditingInventoryDetail.ID), eDetailEventOnExternalWindowConfirmation.CallRefreshEditingDetail);
                    break;
                case eInventoryAddArticleResult.RequiresBatch:
                    InventoryDetailsEvents(null, new CommandEventArgs("DetailPropertyBatch", EditingInventoryDetail.ID), eDetailEventOnExternalWindowConfirmation.CallRefreshEditingDetail);
                    break;
                case eInventoryAddArticleResult.RequiresSerialNumber:
                    InventoryDetailsEvents(null, new CommandEventArgs("DetailPropertySerialNumber", EditingInventoryDetail.ID), eDetailEventOnExternalWindowConfirmation.CallRefreshEditingDetail);
                    break;
                default:
                    FocusFieldClientID = txtNewQuantity.ClientID;
                    break;
            }
        }

        /// <summary>
        /// Copies EditingInventoryDetail into the edit panel. The designation includes the
        /// article's type information, and the code comes back through the out parameter.
        /// </summary>
        private void ShowEditingInventoryDetail() {
            string articleCode;
            string designation = new BFArticle(CompanyDatabase, generalConfiguration).GetDesignationForArticleIncludingType(EditingInventoryDetail.Article, EditingInventoryDetail.ArticleMatrixID, EditingInventoryDetail.ArticleIssueNumber, EditingInventoryDetail.ArticleBatch, EditingInventoryDetail.ArticleSerialNumber, null, null, out articleCode);
            txtArticleCode.Text = articleCode;
            txtDesignation.Text = designation;
            txtDesignation.ToolTip = designation;

            ddlUnit.Items.Clear();
            // Lists the units of the article's unit type that are active, plus the line's own unit
            // even if it is inactive, so an existing line can still show its unit. The list is
            // ordered by unit code.
            foreach (DorneTia.Unit unit in CompanyDatabase.Units.Where(u => u.UnitType == EditingInventoryDetail.Article.UnitType && (u.IsActive || u.ID == EditingInventoryDetail.UnitID)).OrderBy(u => u.UnitCode)) {
                ddlUnit.Items.Add(new ListItem(string.Format("{0} - {1}", unit.UnitCode, unit.Designation), unit.ID.ToString()));
            }
            Global.SetSafeDropdownValue(ref ddlUnit, (int?)EditingInventoryDetail.UnitID);

            txtPreviousQuantity.Text = EditingInventoryDetail.PreviousQuantity.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            txtNewQuantity.Text = EditingInventoryDetail.NewQuantity.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            // The difference is new minus previous. For example, previous 10 and new 7 shows -3.
            txtDifference.Text = (EditingInventoryDetail.NewQuantity - EditingInventoryDetail.PreviousQuantity).ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            txtAverageCostPrice.Text = Global.GetFormatedValue(EditingInventoryDetail.AverageCostPrice, ExtraInformation.LocalCurrency.ArticleDecimals, true);
        }

        /// <summary>
        /// Used for row clicks and for moving to the next line after a confirm. It returns without
        /// touching the session or the screen when LoadFromInventoryDetailID fails. On success the
        /// fields are cleared before being refilled.
        /// </summary>
        private void EditInventoryDetail(int InventoryDetailID) {
            EditingInventoryDetail = new cEditingInventoryDetail();
            BFInventory bfInventory = new BFInventory(CompanyDatabase, generalConfiguration);
            if (!bfInventory.LoadFromInventoryDetailID(InventoryDetailID, ref EditingInventoryDetail)) {
                return;
            }
            Session[SESSION_NAME_INVENTORY_DETAIL] = EditingInventoryDetail;
            ClearEditingFields();
            ShowEditingInventoryDetail();
            ShowInventoryDetails();
            ApplyAccessToFormFieldsAndRedrawMenu();
            FocusFieldClientID = txtNewQuantity.ClientID;
        }

        /// <summary>
        /// Saves the edited line. An inactive article only produces a warning, and the save still
        /// goes ahead.
        /// </summary>
        private void ConfirmInventoryDetail() {
            BFInventory bfInventory = new BFInventory(CompanyDatabase, generalConfiguration);
            // The same working date is used for the line and for the last-change stamp written
            // after it.
            DateTime workingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

            if (!EditingInventoryDetail.Article.IsActive) {
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("InventoryWarningArticleNotActive"), false);
            }

            // On failure, the exception kept by BFInventory is logged as fatal if there is one, an
            // error is shown, and the line stays in the panel so the user can try again.
            if (!bfInventory.ReplaceInventoryDetail(InventoryHeader.ID, EditingInventoryDetail.ID, ref EditingInventoryDetail, workingDateTime, CurrentSession.UserAccount.ID)) {
                if (bfInventory.LastException != null) {
                    this.LogTools.Add(Web.LogTools.eType.FatalError, bfInventory.LastException.Message, Global.GetFormatedException(bfInventory.LastException, Request), null);
                }
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("InventoryErrorUpdatingInventoryDetail"), false);
                return;
            }

            bfInventory.UpdateInventoryLastChange(InventoryHeader.ID, workingDateTime, CurrentSession.UserAccount.ID);

            // With InventoryEditMode 1, the next line in list order is opened and the page is
            // turned if needed. index is that line's zero-based position, so with 12 rows index 11
            // gives 1 + 0 = page 1 and index 12 gives 1 + 1 = page 2. With no next line, or in
            // other modes, the panel is reset.
            if (generalConfiguration.InventoryEditMode == 1) {
                int index;
                int? nextInventoryDetailID = GetNextInventoryDetail(EditingInventoryDetail.ID, out index);
                if (nextInventoryDetailID.HasValue) {
                    double page = 1 + index / ExtraInformation.LinesPerPage;
                    if (page != (int)page) {
                        page++;
                    }
                    if (ExtraInformation.PageNumber != (int)page) {
                        ExtraInformation.PageNumber = (int)page;
                        // The table is redrawn here only when the page changes.
                        // EditInventoryDetail then redraws it again with the new line highlighted.
                        ShowInventoryDetails();
                    }
                    EditInventoryDetail(nextInventoryDetailID.Value);
                    return;
                }
            }
            ResetEditingInventoryDetail();
        }

        /// <summary>
        /// Saves the new line, stamps the inventory's last change, empties the panel for the next
        /// article and shows the page that now holds the inserted line.
        /// </summary>
        private void InsertInventoryDetail() {
            BFInventory bfInventory = new BFInventory(CompanyDatabase, generalConfiguration);
            DorneTia.InventoryDetail insertedDetail;
            DateTime workingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            bfInventory.InsertInventoryDetail(InventoryHeader.ID, ref EditingInventoryDetail, workingDateTime, CurrentSession.UserAccount.ID, out insertedDetail);
            bfInventory.UpdateInventoryLastChange(InventoryHeader.ID, workingDateTime, CurrentSession.UserAccount.ID);
            ResetEditingInventoryDetail();
            // This comes after the reset, because ResetEditingInventoryDetail draws the table at
            // the page it had before.
            SetInventoryDetailsPageVisibleForDetail(insertedDetail.ID);
            ShowInventoryDetails();
        }

        /// <summary>
        /// Checks in order and stops at the first problem: no article, missing matrix, missing
        /// issue number, missing batch when ShouldDoStockControl is 2, missing serial number when
        /// it is 3, then the quantity and price text. A missing selection opens its picker for the
        /// unsaved line (argument 0) instead of showing an error. Each test starts with isValid, so
        /// a null Article never reaches the later property reads.
        /// </summary>
        private bool HasAllInformationToUpdate() {
            bool isValid = true;

            if (isValid && EditingInventoryDetail.Article == null) {
                isValid = false;
                cvArticleCode.IsValid = false;
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("InventoryErrorNoArticleDefined"), false);
            }
            if (isValid && EditingInventoryDetail.Article.ArticleType == (byte)eArticleType.Matrix && !EditingInventoryDetail.ArticleMatrixID.HasValue) {
                isValid = false;
                InventoryDetailsEvents(null, new CommandEventArgs("DetailPropertyMatrix", 0), eDetailEventOnExternalWindowConfirmation.CallRefreshEditingDetail);
            }
            if (isValid && EditingInventoryDetail.Article.ArticleType == (byte)eArticleType.Magazine && !EditingInventoryDetail.ArticleIssueNumberID.HasValue) {
                isValid = false;
                InventoryDetailsEvents(null, new CommandEventArgs("DetailPropertyMagazine", 0), eDetailEventOnExternalWindowConfirmation.CallRefreshEditingDetail);
            }
            // The batch and serial-number pickers get CallDetailRefreshStock, whereas the matrix
            // and issue-number pickers get CallRefreshEditingDetail.
            if (isValid && EditingInventoryDetail.Article.ShouldDoStockControl == 2 && !EditingInventoryDetail.ArticleBatchID.HasValue) {
                isValid = false;
                InventoryDetailsEvents(null, new CommandEventArgs("DetailPropertyBatch", 0), eDetailEventOnExternalWindowConfirmation.CallDetailRefreshStock);
            }
            if (isValid && EditingInventoryDetail.Article.ShouldDoStockControl == 3 && !EditingInventoryDetail.ArticleSerialNumberID.HasValue) {
                isValid = false;
                InventoryDetailsEvents(null, new CommandEventArgs("DetailPropertySerialNumber", 0), eDetailEventOnExternalWindowConfirmation.CallDetailRefreshStock);
            }
            // The quantity text is checked here as well as in txtNewQuantity_TextChanged, because
            // the button can be pressed without a text change being raised.
            if (isValid && !WebUIBaseDefinitions.IsValidDouble(txtNewQuantity.Text)) {
                isValid = false;
                revNewQuantity.IsValid = false;
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);
                SetFocusAndSelect(txtNewQuantity);
            }
            if (isValid && !WebUIBaseDefinitions.IsValidDecimal(txtAverageCostPrice.Text, true)) {
                isValid = false;
                cvAverageCostPrice.IsValid = false;
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);
                SetFocusAndSelect(txtAverageCostPrice);
            }
            return isValid;
        }

        public override string PageOptionID {
            get { return "transactionInventory"; }
        }

        /// <summary>
        /// Button handlers are attached on every request, before base.OnInit. The header must be
        /// loaded before LoadExtraInformation, which needs it to decide whether the inventory is
        /// editable. Without a header the window is closed and nothing else is loaded.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            wucButtonInsertInventoryDetail.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonConfirmInventoryDetail.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonCancelInventoryDetail.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonExit.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);

            AddCSS(CurrentSession.Style.Menu);
            AddCSS(CurrentSession.Style.DocumentIssue);
            AddCSS(CurrentSession.Style.FileList);

            // Registers the client progress-box function. The background threads started later
            // report to it under the "Confirm" name.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");

            LoadInventory(false);
            if (InventoryHeader == null) {
                Window.Close();
                return;
            }
            LoadExtraInformation(false);
        }

        protected void Page_Load(object sender, EventArgs e) {
            // The session key is missing when LoadInventory found no header, so there is nothing
            // to show and the window is closed.
            if (Session[SESSION_NAME_INVENTORY] == null) {
                Window.Close();
                return;
            }

            wucMessagePanel1.ClearMessage();

            // On the first request this drops a leftover insert filter and sets up the buttons,
            // the quantity validator, the images, and a progress overlay sized like the window.
            // Then everything is drawn.
            if (!IsPostBack) {
                Session.Remove(SESSION_NAME_INVENTORY_INSERT_ARTICLES_FILTER);

                wucButtonInsertInventoryDetail.InitButton("InsertInventoryDetail", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonConfirmInventoryDetail.InitButton("ConfirmInventoryDetail", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancelInventoryDetail.InitButton("CancelInventoryDetail", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonExit.InitButton("Exit", "", wucButton.eType.Normal, wucButton.eState.Enable);

                // The validator pattern follows the current thread's culture and the configured
                // quantity decimals.
                revNewQuantity.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, generalConfiguration.QuantityNumberOfDecimals, true, true);

                btnFirst.ImageUrl = CurrentSession.Style.ImagesPath + "ListFirst.gif";
                btnPrev.ImageUrl = CurrentSession.Style.ImagesPath + "ListPrev.gif";
                imgActual.ImageUrl = CurrentSession.Style.ImagesPath + "ListActual.gif";
                btnNext.ImageUrl = CurrentSession.Style.ImagesPath + "ListNext.gif";
                btnLast.ImageUrl = CurrentSession.Style.ImagesPath + "ListLast.gif";

                HtmlTable progressTable = (HtmlTable)UpdateProgress1.FindControl("TABLEProgressImage");
                if (progressTable != null) {
                    progressTable.Style["width"] = GetInventoryWindowWidth(CurrentSession.TerminalConfiguration.VisualInterface).ToString() + "px";
                    progressTable.Style["height"] = GetInventoryWindowHeight(CurrentSession.TerminalConfiguration.VisualInterface).ToString() + "px";
                }
                HtmlImage progressImage = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (progressImage != null) {
                    progressImage.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                imgScale.ImageUrl = string.Format("{0}inventoryscale.png", CurrentSession.Style.ImagesPath);
                ibArticleBatch.ImageUrl = string.Format("{0}DocumentIssueBatches.png", CurrentSession.Style.ImagesPath);
                ibArticleBatch.ToolTip = Resource.GetString("DocumentIssuePropertyBatches");
                ibArticleSerialNumber.ImageUrl = string.Format("{0}DocumentIssueSerialNumber.png", CurrentSession.Style.ImagesPath);
                ibArticleSerialNumber.ToolTip = Resource.GetString("DocumentIssuePropertySerialNumber");

                ShowInventory();
                FocusFieldClientID = txtArticleCode.ClientID;

                // An editable inventory with no lines opens the insert dialog at once.
                if (ExtraInformation.Editable == eInventoryIsEditableResult.Yes && !InventoryHeader.InventoryDetails.Any()) {
                    ProcessMenuOption("transactionInventoryInsert");
                }
            } else {
                // On postbacks the table is rebuilt here, before event handlers run, because its
                // select link buttons are created in code and must exist again for their Command
                // events to be raised.
                ShowInventoryDetails();
            }

            // Defines client functions whose bodies post back hidden link buttons or the edit
            // buttons, so client script can reach those server handlers. One example is the
            // RefreshInventoryContent() call that the progress box gets when a thread finishes.
            CustomRegisterClientScriptBlock("RefreshEditingDetail", string.Format("RefreshEditingDetail=function tmpRefreshEditingDetail() {{ {0}; }};\n", Page.ClientScript.GetPostBackEventReference(lbRefreshEditingDetail, "")));
            CustomRegisterClientScriptBlock("RefreshInventoryContent", string.Format("RefreshInventoryContent=function tmpRefreshInventoryContent() {{ {0}; }};\n", Page.ClientScript.GetPostBackEventReference(lbRefreshInventoryContent, "")));
            CustomRegisterClientScriptBlock("InsertArticles", string.Format("InsertArticles=function tmpInsertArticles() {{ {0}; }};\n", Page.ClientScript.GetPostBackEventReference(lblInsertArticles, "")));
            CustomRegisterClientScriptBlock("InsertDocumentDetail", string.Format("function InsertDocumentDetail() {{ {0}; }}\n", Page.ClientScript.GetPostBackEventReference(wucButtonInsertInventoryDetail.Linkbutton, "")));
            CustomRegisterClientScriptBlock("ConfirmDocumentDetail", string.Format("function ConfirmDocumentDetail() {{ {0}; }}\n", Page.ClientScript.GetPostBackEventReference(wucButtonConfirmInventoryDetail.Linkbutton, "")));
            // CancelForm posts back only when the cancel button is rendered in the page.
            CustomRegisterClientScriptBlock("CancelDocumentDetail", string.Format("function CancelForm() {{ if(document.getElementById('{0}')) {1}; }}\n", wucButtonCancelInventoryDetail.Linkbutton.ClientID, Page.ClientScript.GetPostBackEventReference(wucButtonCancelInventoryDetail.Linkbutton, "")));

            RegisterTextboxHelp(txtArticleCode, wucHLArticleCode);

            // The menu click handler is attached again on each request, and the item name is
            // routed through ProcessMenuOption.
            ASPxMenu1.ItemClick += (sender2, args) => ProcessMenuOption(args.Item.Name);
        }

        protected override void OnPreRender(EventArgs e) {
            // ConfirmDetails is rebuilt at the end of each request. It posts back the confirm
            // button while a line is being edited, the insert button while one is being inserted,
            // and does nothing otherwise.
            CustomRegisterClientScriptBlock("ConfirmDetails", "function ConfirmDetails()\n{\n"
                + (IsEditingDetail() ? Page.ClientScript.GetPostBackEventReference(wucButtonConfirmInventoryDetail.Linkbutton, "") : "")
                + (IsInsertingDetail() ? Page.ClientScript.GetPostBackEventReference(wucButtonInsertInventoryDetail.Linkbutton, "") : "")
                + "}\n");

            // On the first request focus is set the normal way. On postbacks the target ID is
            // written to the client variable pbf_activeElementID instead.
            if (!string.IsNullOrEmpty(FocusFieldClientID)) {
                if (!IsPostBack) {
                    SetFocus(FocusFieldClientID);
                } else {
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), "SetFocus", "pbf_activeElementID='" + FocusFieldClientID + "';", true);
                }
            }

            base.OnPreRender(e);
        }

        /// <summary>
        /// Dispatches menu item names. Names not listed here are ignored.
        /// </summary>
        private void ProcessMenuOption(string optionID) {
            switch (optionID) {
                case "transactionInventoryHeaderClose":
                    CloseInventory();
                    break;
                case "transactionInventoryHeaderOpen":
                    OpenInventory();
                    break;
                case "transactionInventoryUseDefinedScale":
                    // Toggles scale conversion of typed quantities. The redraw updates the menu
                    // check mark and the scale image.
                    ExtraInformation.UseDefinedScale = !ExtraInformation.UseDefinedScale;
                    ApplyAccessToFormFieldsAndRedrawMenu();
                    break;
                case "transactionInventoryInsert":
                    ResetEditingInventoryDetail();
                    // The dialog height grows with the sub-family depth: 200 + 20 ×
                    // MaximumSubFamilyLevel, or 240 when the level is not set.
                    Window.Open("InventoryEditInsertArticles",
                        Resource.GetFormatedString("InventoryEditInsertArticlesTitle", new object[] { InventoryHeader.InventoryDate.ToShortDateString(), InventoryHeader.Warehouse.Designation }),
                        string.Format("{0}InventoryEditInsertArticles.aspx", CurrentSession.Path.HTTP.MTransactions),
                        650, 200 + 20 * generalConfiguration.MaximumSubFamilyLevel.GetValueOrDefault((byte)2),
                        cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                    break;
                case "transactionInventoryResetStock":
                    // Nothing is reset here. The Yes answer posts back lbResetStock, which starts
                    // the work.
                    MessageBox.Show(this, "InventoryResetStockAskConfirmation", "", Resource.GetString("InventoryResetStockAskConfirmation"), "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning, false,
                        new List<MessageBox.cResponseAction>() { new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbResetStock) }, false, true, 0, 0);
                    break;
                case "transactionInventoryRemove":
                    // Removes the line being edited. The menu item is disabled unless a saved line
                    // is selected.
                    InventoryDetailsEvents(null, new CommandEventArgs("DetailsAskConfirmationForDelete", EditingInventoryDetail.ID));
                    break;
                case "transactionInventoryRemoveAll":
                    AskConfirmationToDeleteAllDetails();
                    break;
                case "transactionInventoryImportFile":
                    ResetEditingInventoryDetail();
                    Window.Open("InventoryEditImportFile", Resource.GetString("InventoryEditImportFile"),
                        string.Format("{0}InventoryEditImportFile.aspx", CurrentSession.Path.HTTP.MTransactions),
                        500, 140, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                    break;
            }
        }

        /// <summary>
        /// Turning the page drops a line that was being edited. Previous and Next only shift the
        /// number, and ShowInventoryDetails clamps it, so Previous on page 1 gives 0 and then 1.
        /// </summary>
        protected void Paging_OnCommand(object sender, CommandEventArgs e) {
            if (IsEditingDetail()) {
                ResetEditingInventoryDetail();
            }

            switch (e.CommandName) {
                case "InventoryDetailsFirstPage":
                    ExtraInformation.PageNumber = 1;
                    ShowInventoryDetails();
                    break;
                case "InventoryDetailsPreviousPage":
                    ExtraInformation.PageNumber--;
                    ShowInventoryDetails();
                    break;
                case "InventoryDetailsNextPage":
                    ExtraInformation.PageNumber++;
                    ShowInventoryDetails();
                    break;
                case "InventoryDetailsLastPage":
                    ExtraInformation.PageNumber = ExtraInformation.PageCount;
                    ShowInventoryDetails();
                    break;
            }
        }

        /// <summary>
        /// Insert and Confirm both validate first, and a failed check leaves the line in the panel.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument) {
            switch (command) {
                case "InsertInventoryDetail":
                    if (HasAllInformationToUpdate()) {
                        InsertInventoryDetail();
                    }
                    break;
                case "ConfirmInventoryDetail":
                    if (HasAllInformationToUpdate()) {
                        ConfirmInventoryDetail();
                    }
                    break;
                case "CancelInventoryDetail":
                    ResetEditingInventoryDetail();
                    break;
                case "Exit":
                    Window.Close();
                    break;
            }
        }

        /// <summary>
        /// Builds the query-string flag for a picker window. For example, '&amp;' with
        /// CallDetailRefreshStock gives "&amp;CallDetailRefreshStock=1", and None gives an empty
        /// string.
        /// </summary>
        private string GetParameterForEvent(char ParameterCharacter, eDetailEventOnExternalWindowConfirmation DetailEventOnExternalWindowConfirmation) {
            switch (DetailEventOnExternalWindowConfirmation) {
                case eDetailEventOnExternalWindowConfirmation.CallDetailConfirmation:
                    return ParameterCharacter.ToString() + "CallDetailConfirmation=1";
                case eDetailEventOnExternalWindowConfirmation.CallDetailRefreshStock:
                    return ParameterCharacter.ToString() + "CallDetailRefreshStock=1";
                case eDetailEventOnExternalWindowConfirmation.CallRefreshEditingDetail:
                    return ParameterCharacter.ToString() + "CallRefreshEditingDetail=1";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Row-click handler wired to each row's select button. This overload and the next pass no
        /// flag and no extra parameters.
        /// </summary>
        protected void InventoryDetailsEvents(object sender, CommandEventArgs e) {
            InventoryDetailsEvents(sender, e, eDetailEventOnExternalWindowConfirmation.None, "");
        }

        protected void InventoryDetailsEvents(object sender, CommandEventArgs e, eDetailEventOnExternalWindowConfirmation DetailEventOnExternalWindowConfirmation) {
            InventoryDetailsEvents(sender, e, DetailEventOnExternalWindowConfirmation, "");
        }

        /// <summary>
        /// Resolves the target line first. A nonzero argument is looked up in the database, and
        /// zero means the unsaved line in the panel. If neither gives a line, nothing happens.
        /// </summary>
        protected void InventoryDetailsEvents(object sender, CommandEventArgs e, eDetailEventOnExternalWindowConfirmation DetailEventOnExternalWindowConfirmation, string ExtraParameters) {
            bool detailFound = false;
            int detailID = 0;
            string articleDesignation = "";

            if (Convert.ToInt32(e.CommandArgument) != 0) {
                IQueryable<DorneTia.InventoryDetail> details = CompanyDatabase.InventoryDetails.Where(id => id.ID == Convert.ToInt32(e.CommandArgument));
                if (details.Any()) {
                    detailID = details.First().ID;
                    articleDesignation = details.First().Article.Designation;
                    detailFound = true;
                }
            } else if (IsEditingDetail() || IsInsertingDetail()) {
                detailID = 0;
                articleDesignation = EditingInventoryDetail.Article.Designation;
                detailFound = true;
            }

            if (!detailFound) {
                return;
            }

            switch (e.CommandName) {
                // On a read-only inventory, clicking the highlighted row again clears the
                // selection. Any other click loads the clicked line.
                case "Select":
                    if (ExtraInformation.Editable != eInventoryIsEditableResult.Yes && IsEditingDetail() && EditingInventoryDetail.ID == detailID) {
                        ResetEditingInventoryDetail();
                    } else {
                        EditInventoryDetail(detailID);
                    }
                    break;
                case "DetailsAskConfirmationForDelete":
                    AskConfirmationToDeleteDetail(detailID);
                    break;
                // Each picker gets the line ID (0 for the unsaved line), the flag from
                // GetParameterForEvent, any extra parameters, and a type number: 5 for the
                // issue-number and matrix pickers, 0 for the batch and serial-number pickers.
                case "DetailPropertyMagazine":
                    Window.Open("DocumentIssueDocumentDetailIssueNumber",
                        Resource.GetFormatedString("DocumentIssueDocumentDetailIssueNumber", new object[] { articleDesignation }),
                        string.Format("{0}DocumentIssueDocumentDetailIssueNumber.aspx?id={1}{2}{3}&type={4}", CurrentSession.Path.HTTP.MTransactions, detailID, GetParameterForEvent('&', DetailEventOnExternalWindowConfirmation), ExtraParameters, (byte)5),
                        410, 165, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                    break;
                case "DetailPropertyMatrix":
                    Window.Open("DocumentIssueDocumentDetailMatrix",
                        Resource.GetFormatedString("DocumentIssueDocumentDetailMatrix", new object[] { articleDesignation }),
                        string.Format("{0}DocumentIssueDocumentDetailMatrix.aspx?id={1}{2}{3}&type={4}", CurrentSession.Path.HTTP.MTransactions, detailID, GetParameterForEvent('&', DetailEventOnExternalWindowConfirmation), ExtraParameters, (byte)5),
                        230, 200, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                    break;
                case "DetailPropertyBatch":
                    Window.Open("InventoryEditInventoryDetailBatch",
                        Resource.GetFormatedString("InventoryEditInventoryDetailBatch", new object[] { articleDesignation }),
                        string.Format("{0}InventoryEditInventoryDetailBatch.aspx?id={1}{2}{3}&type={4}", CurrentSession.Path.HTTP.MTransactions, detailID, GetParameterForEvent('&', DetailEventOnExternalWindowConfirmation), ExtraParameters, (byte)0),
                        370, 145, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                    break;
                case "DetailPropertySerialNumber":
                    Window.Open("InventoryEditInventoryDetailSerialNumber",
                        Resource.GetFormatedString("InventoryEditInventoryDetailSerialNumber", new object[] { articleDesignation }),
                        string.Format("{0}InventoryEditInventoryDetailSerialNumber.aspx?id={1}{2}{3}&type={4}", CurrentSession.Path.HTTP.MTransactions, detailID, GetParameterForEvent('&', DetailEventOnExternalWindowConfirmation), ExtraParameters, (byte)0),
                        370, 145, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                    break;
            }
        }

        /// <summary>
        /// Raised when the code text changes. It runs the full lookup and routing in SelectArticle.
        /// </summary>
        protected void txtArticleCode_TextChanged(object sender, EventArgs e) {
            SelectArticle(txtArticleCode.Text);
        }

        /// <summary>
        /// Only magazine and matrix articles open a picker here. Other article types do nothing.
        /// </summary>
        protected void ibArticleTypeProperty_Command(object sender, CommandEventArgs e) {
            switch ((eArticleType)EditingInventoryDetail.Article.ArticleType) {
                case eArticleType.Magazine:
                    InventoryDetailsEvents(sender, new CommandEventArgs("DetailPropertyMagazine", EditingInventoryDetail.ID), eDetailEventOnExternalWindowConfirmation.CallRefreshEditingDetail);
                    break;
                case eArticleType.Matrix:
                    InventoryDetailsEvents(sender, new CommandEventArgs("DetailPropertyMatrix", EditingInventoryDetail.ID), eDetailEventOnExternalWindowConfirmation.CallRefreshEditingDetail);
                    break;
            }
        }

        protected void ibArticleBatch_Command(object sender, CommandEventArgs e) {
            InventoryDetailsEvents(sender, new CommandEventArgs("DetailPropertyBatch", EditingInventoryDetail.ID), eDetailEventOnExternalWindowConfirmation.CallRefreshEditingDetail);
        }

        protected void ibArticleSerialNumber_Command(object sender, CommandEventArgs e) {
            InventoryDetailsEvents(sender, new CommandEventArgs("DetailPropertySerialNumber", EditingInventoryDetail.ID), eDetailEventOnExternalWindowConfirmation.CallRefreshEditingDetail);
        }

        /// <summary>
        /// Converts the line to the newly chosen unit. Quantities scale by old/new absolute value
        /// and prices by new/old. Going from a unit of 1 to a unit of 12 turns a quantity of 24
        /// into 2 and a price of 0.50 into 6.00. The old absolute value must be read before Unit is
        /// replaced.
        /// </summary>
        protected void ddlUnit_SelectedIndexChanged(object sender, EventArgs e) {
            double previousAbsoluteValue = EditingInventoryDetail.Unit.AbsoluteValue;

            EditingInventoryDetail.Unit = CompanyDatabase.Units.Where(u => u.ID == Convert.ToInt32(ddlUnit.SelectedValue)).First();
            EditingInventoryDetail.UnitID = EditingInventoryDetail.Unit.ID;
            EditingInventoryDetail.UnitAbsoluteValue = EditingInventoryDetail.Unit.AbsoluteValue;

            EditingInventoryDetail.PreviousQuantity = EditingInventoryDetail.PreviousQuantity * previousAbsoluteValue / EditingInventoryDetail.UnitAbsoluteValue;
            EditingInventoryDetail.NewQuantity = EditingInventoryDetail.NewQuantity * previousAbsoluteValue / EditingInventoryDetail.UnitAbsoluteValue;

            if (EditingInventoryDetail.GrossCostPrice.HasValue) {
                EditingInventoryDetail.GrossCostPrice = EditingInventoryDetail.GrossCostPrice.Value / (decimal)previousAbsoluteValue * (decimal)EditingInventoryDetail.UnitAbsoluteValue;
            }
            if (EditingInventoryDetail.NetCostPrice.HasValue) {
                EditingInventoryDetail.NetCostPrice = EditingInventoryDetail.NetCostPrice.Value / (decimal)previousAbsoluteValue * (decimal)EditingInventoryDetail.UnitAbsoluteValue;
            }
            if (EditingInventoryDetail.AverageCostPrice.HasValue) {
                EditingInventoryDetail.AverageCostPrice = EditingInventoryDetail.AverageCostPrice.Value / (decimal)previousAbsoluteValue * (decimal)EditingInventoryDetail.UnitAbsoluteValue;
            }

            // The panel's quantity fields are rewritten with the converted values.
            txtPreviousQuantity.Text = EditingInventoryDetail.PreviousQuantity.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            txtNewQuantity.Text = EditingInventoryDetail.NewQuantity.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            txtDifference.Text = (EditingInventoryDetail.NewQuantity - EditingInventoryDetail.PreviousQuantity).ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));

            ApplyAccessToFormFieldsAndRedrawMenu();
        }

        /// <summary>
        /// Accepts zero or more. With the scale option on, the typed value goes to
        /// GetQuantityFromScale for the article, and the returned value becomes the quantity.
        /// Unparsable or negative text marks the validator and leaves the stored quantity
        /// unchanged.
        /// </summary>
        protected void txtNewQuantity_TextChanged(object sender, EventArgs e) {
            double newQuantity;
            if (WebUIBaseDefinitions.ConvertToDouble(txtNewQuantity.Text, out newQuantity) && newQuantity >= 0d) {
                if (ExtraInformation.UseDefinedScale) {
                    newQuantity = new BFInventory(CompanyDatabase, generalConfiguration).GetQuantityFromScale(EditingInventoryDetail.ArticleID, newQuantity);
                }
                EditingInventoryDetail.NewQuantity = newQuantity;
                txtNewQuantity.Text = EditingInventoryDetail.NewQuantity.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
                txtDifference.Text = (EditingInventoryDetail.NewQuantity - EditingInventoryDetail.PreviousQuantity).ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
                return;
            }
            revNewQuantity.IsValid = false;
        }

        /// <summary>
        /// Rounds to the local currency's article decimals; with 2 decimals, 1.236 becomes 1.24.
        /// Invalid text marks the validator and keeps the previous price.
        /// </summary>
        protected void txtAverageCostPrice_TextChanged(object sender, EventArgs e) {
            cvAverageCostPrice.IsValid = true;
            if (WebUIBaseDefinitions.IsValidDecimal(txtAverageCostPrice.Text, true)) {
                decimal averageCostPrice = Math.Round(WebUIBaseDefinitions.ConvertToDecimal(txtAverageCostPrice.Text), (int)ExtraInformation.LocalCurrency.ArticleDecimals);
                EditingInventoryDetail.AverageCostPrice = averageCostPrice;
                return;
            }
            cvAverageCostPrice.IsValid = false;
        }

        /// <summary>
        /// Target of the client RefreshEditingDetail function. It redraws the panel and runs
        /// SelectArticle with the current selections, which may switch to an existing line or ask
        /// for the next missing piece.
        /// </summary>
        protected void lbRefreshEditingDetail_Command(object sender, CommandEventArgs e) {
            ShowEditingInventoryDetail();
            SelectArticle(EditingInventoryDetail.Article, EditingInventoryDetail.ArticleMatrix, EditingInventoryDetail.ArticleIssueNumber, EditingInventoryDetail.ArticleBatch, EditingInventoryDetail.ArticleSerialNumber);
        }

        protected void lbRefreshInventoryContent_Command(object sender, CommandEventArgs e) {
            RefreshinventoryContent();
        }

        /// <summary>
        /// Redraws the table and the access state. Used after a single delete and as the target of
        /// the client RefreshInventoryContent function.
        /// </summary>
        private void RefreshinventoryContent() {
            ShowInventoryDetails();
            ApplyAccessToFormFieldsAndRedrawMenu();
        }

        /// <summary>
        /// The ID waits in session until the Yes answer posts back lbConfirmDeleteRow.
        /// </summary>
        private void AskConfirmationToDeleteDetail(int DetailID) {
            Session[SESSION_NAME_INVENTORY_DETAIL_ID_TO_REMOVE] = DetailID;
            MessageBox.Show(this, "FileListDeleteAskConfirmation", "", Resource.GetString("FileListDeleteConfirmationMessage"), "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning, false,
                new List<MessageBox.cResponseAction>() { new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbConfirmDeleteRow) }, false, true, 0, 0);
        }

        /// <summary>
        /// Same confirmation path as a single delete, with "ALL" as the marker for removing every
        /// line.
        /// </summary>
        private void AskConfirmationToDeleteAllDetails() {
            Session[SESSION_NAME_INVENTORY_DETAIL_ID_TO_REMOVE] = "ALL";
            MessageBox.Show(this, "FileListDeleteAskConfirmation", "", Resource.GetString("InventoryDetailRemoveAll"), "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning, false,
                new List<MessageBox.cResponseAction>() { new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbConfirmDeleteRow) }, false, true, 0, 0);
        }

        /// <summary>
        /// Nothing happens when no deletion is pending.
        /// </summary>
        protected void lbConfirmDeleteRow_Command(object sender, CommandEventArgs e) {
            if (Session[SESSION_NAME_INVENTORY_DETAIL_ID_TO_REMOVE] == null) {
                return;
            }

            ResetEditingInventoryDetail();

            if (Session[SESSION_NAME_INVENTORY_DETAIL_ID_TO_REMOVE].ToString() != "ALL") {
                BFInventory bfInventory = new BFInventory(CompanyDatabase, generalConfiguration);
                // A single delete refused because stock would go negative shows a message and
                // leaves the line in place.
                if (bfInventory.RemoveInventoryDetail(Convert.ToInt32(Session[SESSION_NAME_INVENTORY_DETAIL_ID_TO_REMOVE])) == eInventoryDetailRemoveResult.StockNegative) {
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("InventoryCantDeleteArticleStockWillBeNegative"), false);
                    return;
                }
                Session.Remove(SESSION_NAME_INVENTORY_DETAIL_ID_TO_REMOVE);
                DateTime workingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                bfInventory.UpdateInventoryLastChange(InventoryHeader.ID, workingDateTime, CurrentSession.UserAccount.ID);
                RefreshinventoryContent();
                return;
            }

            // Removing all lines runs on a separate thread while the progress box is shown, and
            // this request returns at once.
            ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), "Confirm"), true);
            PageRequest = Page.Request;
            Global.CallMethodInANewThread(new ThreadStart(RemoveAllInventoryDetailsThread));
        }

        /// <summary>
        /// Removes lines one by one, updating progress, and checks after each removal whether the
        /// user cancelled. On cancel it stops without stamping the last change.
        /// </summary>
        private void RemoveAllInventoryDetailsThread() {
            BFInventory bfInventory = new BFInventory(CompanyDatabase, generalConfiguration);
            DateTime workingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            ProgressBox.cInfo progressBoxInfo = ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 0, 0, Resource.GetString("InventoryRemoveDetailsProgressBoxPreparing"), true, false, "RefreshInventoryContent();");
            bool someStockWillBeNegative = false;

            IQueryable<DorneTia.InventoryDetail> details = CompanyDatabase.InventoryDetails.Where(id => id.InventoryHeaderID == InventoryHeader.ID);
            int total = details.Count();
            int current = 0;

            foreach (DorneTia.InventoryDetail inventoryDetail in details) {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, total, current++, Resource.GetString("InventoryRemoveDetailsProgressBoxRemoving"), true, false);
                if (bfInventory.RemoveInventoryDetail(inventoryDetail.ID) == eInventoryDetailRemoveResult.StockNegative) {
                    someStockWillBeNegative = true;
                }
                if (progressBoxInfo.State == ProgressBox.eStates.Canceled) {
                    return;
                }
            }

            bfInventory.UpdateInventoryLastChange(InventoryHeader.ID, workingDateTime, CurrentSession.UserAccount.ID);

            // Lines refused for negative stock are kept. They are reported here with an error
            // state instead of closing the box and refreshing the page.
            if (someStockWillBeNegative) {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("InventoryCantDeleteSomeArticleStockWillBeNegative"), false, false);
                return;
            }
            ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, total, total, "", false, false, "RefreshInventoryContent();");
        }

        /// <summary>
        /// Starts the stock reset of the counted lines on a background thread with a progress box,
        /// after clearing the panel.
        /// </summary>
        protected void lbResetStock_Command(object sender, CommandEventArgs e) {
            ResetEditingInventoryDetail();
            ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), "Confirm"), true);
            PageRequest = Page.Request;
            Global.CallMethodInANewThread(new ThreadStart(ResetInventoryArticlesStockThread));
        }

        /// <summary>
        /// The last-change stamp is written before the loop.
        /// </summary>
        private void ResetInventoryArticlesStockThread() {
            BFInventory bfInventory = new BFInventory(CompanyDatabase, generalConfiguration);
            ProgressBox.cInfo progressBoxInfo = ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 0, 0, Resource.GetString("InventoryResetStockProgressBoxPreparing"), true, false, "RefreshInventoryContent();");
            DateTime workingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            bfInventory.UpdateInventoryLastChange(InventoryHeader.ID, workingDateTime, CurrentSession.UserAccount.ID);

            // Only lines with a nonzero new quantity are touched.
            IEnumerable<DorneTia.InventoryDetail> details = GetCurrentInventoryDetails().Where(id => id.NewQuantity != 0d);
            int current = 0;
            int total = details.Count();

            foreach (DorneTia.InventoryDetail inventoryDetail in details) {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, total, current++, Resource.GetString("InventoryResetStockProgressBoxReseting"), true, false);
                // For each line, SetStockForInventoryDetail is called with true, the quantity is
                // saved as 0 with the working date, and it is called again with false. Each line
                // is committed on its own, so a cancel keeps the lines already reset.
                bfInventory.SetStockForInventoryDetail(InventoryHeader.WarehouseID, inventoryDetail, true);
                inventoryDetail.NewQuantity = 0d;
                inventoryDetail.NewQuantityDate = workingDateTime;
                CompanyDatabase.SubmitChanges();
                bfInventory.SetStockForInventoryDetail(InventoryHeader.WarehouseID, inventoryDetail, false);
                if (progressBoxInfo.State == ProgressBox.eStates.Canceled) {
                    return;
                }
            }

            ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, total, total, "", false, false, "RefreshInventoryContent();");
        }

        /// <summary>
        /// Runs only when a filter is waiting in session, and the work happens on a background
        /// thread.
        /// </summary>
        protected void lblInsertArticles_Command(object sender, CommandEventArgs e) {
            if (Session[SESSION_NAME_INVENTORY_INSERT_ARTICLES_FILTER] != null) {
                ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), "Confirm"), true);
                PageRequest = Page.Request;
                Global.CallMethodInANewThread(new ThreadStart(InsertArticlesFromFilterThread));
            }
        }

        private void InsertArticlesFromFilterThread() {
            DateTime workingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            BFInventory.cInsertArticlesFilter filter = (BFInventory.cInsertArticlesFilter)Session[SESSION_NAME_INVENTORY_INSERT_ARTICLES_FILTER];
            ProgressBox.cInfo ProgressBoxInfo = ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 0, 0, Resource.GetString("InventoryInsertArticlesProgressBoxVerifying"), true, false, "RefreshInventoryContent();");
            BFInventory bfInventory = new BFInventory(CompanyDatabase, generalConfiguration);

            // AddArticlesToInventory gets a cancel test that reads the progress box state and a
            // callback that forwards its progress messages. The filter supplies the warehouse-only
            // and inactive-article options.
            BFInventory.eAddArticlesToInventoryResult result = bfInventory.AddArticlesToInventory(filter, InventoryHeader.ID, CurrentSession.UserAccount.ID, workingDateTime,
                () => ProgressBoxInfo.State == ProgressBox.eStates.Canceled,
                (bool initializing, int total, int current, string messageResource) => {
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, total, current, Resource.GetString(messageResource), true, false);
                },
                false, false, filter.IncludeWarehouseArticlesOnly, filter.IncludeInactiveArticles);

            // Success refreshes the page through RefreshInventoryContent(). ArticlesNotFound and
            // Error leave the progress box in an error state.
            if (result == BFInventory.eAddArticlesToInventoryResult.Success) {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 1, 1, "", false, false, "RefreshInventoryContent();");
            } else if (result == BFInventory.eAddArticlesToInventoryResult.ArticlesNotFound) {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("InventoryInsertArticlesProgressBoxArticlesNotFound"), false, false);
            } else if (result == BFInventory.eAddArticlesToInventoryResult.Error) {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("InventoryInsertError"), false, false);
            }

            // The filter is removed after the call, whatever the result.
            Session.Remove(SESSION_NAME_INVENTORY_INSERT_ARTICLES_FILTER);
        }

        /// <summary>
        /// Close and Open share one routine, which writes IsClosed on the header with ID
        /// PageOperationID.
        /// </summary>
        private void CloseInventory() {
            CloseInventory(true);
        }

        private void OpenInventory() {
            CloseInventory(false);
        }

        /// <summary>
        /// After saving, the header and ExtraInformation are reloaded with force so the editability
        /// verdict reflects the new state. Then the page is redrawn.
        /// </summary>
        private void CloseInventory(bool close) {
            ResetEditingInventoryDetail();
            wucMessagePanel1.ClearMessage();
            CompanyDatabase.InventoryHeaders.Single(ih => ih.ID == PageOperationID).IsClosed = close;
            CompanyDatabase.SubmitChanges();
            LoadInventory(true);
            LoadExtraInformation(true);
            ShowInventory();
        }

        /// <summary>
        /// On the first request, or when forced, the header is read again from the database and
        /// stored in session together with the current edit line. Otherwise both come only from the
        /// session. If no header matches, the session key stays removed and InventoryHeader ends up
        /// null.
        /// </summary>
        private void LoadInventory(bool force = false) {
            if (!IsPostBack || force) {
                Session.Remove(SESSION_NAME_INVENTORY);
                IQueryable<DorneTia.InventoryHeader> headers = CompanyDatabase.InventoryHeaders.Where(ih => ih.ID == PageOperationID);
                if (headers.Any()) {
                    InventoryHeader = headers.First();
                    Session[SESSION_NAME_INVENTORY] = InventoryHeader;
                }
                Session[SESSION_NAME_INVENTORY_DETAIL] = EditingInventoryDetail;
            }
            InventoryHeader = (DorneTia.InventoryHeader)Session[SESSION_NAME_INVENTORY];
            EditingInventoryDetail = (cEditingInventoryDetail)Session[SESSION_NAME_INVENTORY_DETAIL];
        }

        /// <summary>
        /// Recomputes rows per page, local currency and editability on a first request, on force,
        /// or when the session has no copy. Otherwise it takes the stored copy.
        /// </summary>
        private void LoadExtraInformation(bool force = false) {
            if (Session[SESSION_NAME_INVENTORY_EXTRA_INFORMATION] == null || !IsPostBack || force) {
                ExtraInformation.LinesPerPage = DefaultLinesPerPage;
                if (CurrentSession.TerminalConfiguration.VisualInterface != null && CurrentSession.TerminalConfiguration.VisualInterface.InventoryVisibleLines.HasValue) {
                    ExtraInformation.LinesPerPage = CurrentSession.TerminalConfiguration.VisualInterface.InventoryVisibleLines.Value;
                }
                ExtraInformation.LocalCurrency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
                ExtraInformation.Editable = new BFInventory(CompanyDatabase, generalConfiguration).CheckIfInventoryIsEditable(InventoryHeader);
                // A read-only inventory shows 3 more rows, so 12 becomes 15.
                if (ExtraInformation.Editable != eInventoryIsEditableResult.Yes) {
                    ExtraInformation.LinesPerPage += ExtraLinesPerPageForNonEditableInventory;
                }
                Session[SESSION_NAME_INVENTORY_EXTRA_INFORMATION] = ExtraInformation;
                return;
            }
            ExtraInformation = (cExtraInformation)Session[SESSION_NAME_INVENTORY_EXTRA_INFORMATION];
        }

        private void ShowInventory() {
            ShowInventoryDetails();
            ApplyAccessToFormFieldsAndRedrawMenu();
        }

        /// <summary>
        /// Access must be applied first, because it fills the option lists that DrawMenu uses.
        /// </summary>
        private void ApplyAccessToFormFieldsAndRedrawMenu() {
            ApplyAccessToFormFieldsForCurrentInventory();
            DrawMenu();
        }

        /// <summary>
        /// Tells the user why a read-only inventory cannot be edited. The automatic-creation case
        /// also gives the start date and time when they are known.
        /// </summary>
        private void ApplyAccessToFormFieldsForCurrentInventory() {
            if (ExtraInformation.Editable != eInventoryIsEditableResult.Yes) {
                string message = "";
                switch (ExtraInformation.Editable) {
                    case eInventoryIsEditableResult.NoHasOpenDocumentsBefore:
                        message = string.Format("{0} {1}", Resource.GetString("InventoryNotEditable"), Resource.GetString("InventoryEditableNoHasOpenDocumentsBefore"));
                        break;
                    case eInventoryIsEditableResult.NoHasInventoryAfter:
                        message = string.Format("{0} {1}", Resource.GetString("InventoryNotEditable"), Resource.GetString("InventoryEditableNoHasInventoryAfter"));
                        break;
                    case eInventoryIsEditableResult.NoCreatingAutomatically:
                        message = string.Format("{0} {1}", Resource.GetString("InventoryNotEditable"), Resource.GetString("InventoryEditableNoCreatingAutomatically"));
                        if (InventoryHeader.StartDate.HasValue) {
                            message = message + " " + Resource.GetFormatedString("InventoryHeaderAutomaticStartDate", new object[] { InventoryHeader.StartDate.Value.ToShortDateString(), InventoryHeader.StartDate.Value.ToShortTimeString() });
                        }
                        break;
                    case eInventoryIsEditableResult.NoItsClosed:
                        message = string.Format("{0} {1}", Resource.GetString("InventoryNotEditable"), Resource.GetString("InventoryEditableNoItsClosed"));
                        break;
                }
                if (!string.IsNullOrEmpty(message)) {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), message, false);
                }
            }

            // Whether the inventory has any line at all. This controls reset stock and remove-all
            // below.
            bool hasDetails = CompanyDatabase.InventoryDetails.Where(id => id.InventoryHeaderID == InventoryHeader.ID).Any();

            listMenuDisabledOptions.Clear();
            listHiddenOptions.Clear();

            // The header submenu is hidden when the user cannot read it, or cannot read the action
            // that applies (Open for a closed inventory, Close for an open one). When it is
            // readable, the action that does not apply is hidden.
            bool hideHeaderOptions = false;
            if (IsMenuOptionAvailable("transactionInventoryHeader", (int?)null, eOptionCheck.CanRead)) {
                if (InventoryHeader.IsClosed) {
                    listHiddenOptions.Add("transactionInventoryHeaderClose");
                    hideHeaderOptions = !IsMenuOptionAvailable("transactionInventoryHeaderOpen", (int?)null, eOptionCheck.CanRead);
                } else {
                    listHiddenOptions.Add("transactionInventoryHeaderOpen");
                    hideHeaderOptions = !IsMenuOptionAvailable("transactionInventoryHeaderClose", (int?)null, eOptionCheck.CanRead);
                }
                // Close and Open are disabled when the inventory is read-only for any reason other
                // than being closed, so a closed inventory can still be reopened.
                if (ExtraInformation.Editable != eInventoryIsEditableResult.Yes && ExtraInformation.Editable != eInventoryIsEditableResult.NoItsClosed) {
                    listMenuDisabledOptions.Add("transactionInventoryHeaderClose");
                    listMenuDisabledOptions.Add("transactionInventoryHeaderOpen");
                }
            } else {
                hideHeaderOptions = true;
            }
            if (hideHeaderOptions) {
                listHiddenOptions.Add("transactionInventoryHeader");
            }

            // Remove needs a selected saved line. Reset stock and remove-all need at least one
            // line. All of these, and the insert, import and scale options, need an editable
            // inventory.
            if (ExtraInformation.Editable != eInventoryIsEditableResult.Yes || !IsEditingDetail()) {
                listMenuDisabledOptions.Add("transactionInventoryRemove");
            }
            if (ExtraInformation.Editable != eInventoryIsEditableResult.Yes || !hasDetails) {
                listMenuDisabledOptions.Add("transactionInventoryResetStock");
                listMenuDisabledOptions.Add("transactionInventoryRemoveAll");
            }
            if (ExtraInformation.Editable != eInventoryIsEditableResult.Yes) {
                listMenuDisabledOptions.Add("transactionInventoryUseDefinedScale");
                listMenuDisabledOptions.Add("transactionInventoryInsert");
                listMenuDisabledOptions.Add("transactionInventoryImport");
                listMenuDisabledOptions.Add("transactionInventoryImportFile");
            }

            // The panel holds the configured rows plus two. With 12 rows that is 14 × 21 = 294
            // pixels.
            panelInventoryDetails.Style["height"] = GetInventoryDetailsHeightForLines(2 + ExtraInformation.LinesPerPage).ToString() + "px";
            panelEditTransaction.Visible = ExtraInformation.Editable == eInventoryIsEditableResult.Yes;

            bool hasValidArticleInformation = EditingDetailHasValidArticleInformation();

            // A saved line keeps its article, so the code field and its help list are locked while
            // editing.
            txtArticleCode.Enabled = !IsEditingDetail();
            wucHLArticleCode.Visible = !IsEditingDetail();

            ibArticleTypeProperty.Visible = false;
            lblArticleTypeValidator.Visible = false;
            ibArticleBatch.Visible = false;
            ibArticleSerialNumber.Visible = false;

            // Property buttons appear only for an unsaved line. There is a type button for
            // magazine, composition and matrix articles, a batch button when ShouldDoStockControl
            // is 2, a serial-number button when it is 3, and the validator label while information
            // is missing.
            if (IsInsertingDetail()) {
                switch ((eArticleType)EditingInventoryDetail.Article.ArticleType) {
                    case eArticleType.Magazine:
                        ibArticleTypeProperty.ImageUrl = string.Format("{0}DocumentIssueIssueNumber.png", CurrentSession.Style.ImagesPath);
                        ibArticleTypeProperty.ToolTip = Resource.GetString("DocumentIssuePropertyMagazine");
                        ibArticleTypeProperty.Visible = true;
                        break;
                    case eArticleType.Composition:
                        ibArticleTypeProperty.ImageUrl = string.Format("{0}DocumentIssueComposition.png", CurrentSession.Style.ImagesPath);
                        ibArticleTypeProperty.ToolTip = Resource.GetString("DocumentIssuePropertyComposition");
                        ibArticleTypeProperty.Visible = true;
                        break;
                    case eArticleType.Matrix:
                        ibArticleTypeProperty.ImageUrl = string.Format("{0}DocumentIssueMatrix.png", CurrentSession.Style.ImagesPath);
                        ibArticleTypeProperty.ToolTip = Resource.GetString("DocumentIssuePropertyMatrix");
                        ibArticleTypeProperty.Visible = true;
                        break;
                }
                if (EditingInventoryDetail.Article.ShouldDoStockControl == 2) {
                    ibArticleBatch.Visible = true;
                }
                if (EditingInventoryDetail.Article.ShouldDoStockControl == 3) {
                    ibArticleSerialNumber.Visible = true;
                }
                lblArticleTypeValidator.Visible = !hasValidArticleInformation;
            }

            // canEditFields is false whenever no line is selected. Because of that, the Article
            // read on the price line does not run when Article is null.
            bool canEditFields = (IsEditingDetail() || IsInsertingDetail()) && hasValidArticleInformation;

            txtDesignation.Enabled = false;
            ddlUnit.Enabled = canEditFields;
            txtNewQuantity.Enabled = canEditFields;
            wucNUDNewQuantity.Visible = canEditFields;
            imgScale.Visible = ExtraInformation.UseDefinedScale;
            // The average cost is editable only for an article that is not marked as used in
            // documents.
            txtAverageCostPrice.Enabled = canEditFields && (!EditingInventoryDetail.Article.UsedInDocuments.HasValue || !EditingInventoryDetail.Article.UsedInDocuments.Value);

            // Exactly one of Insert and Confirm is visible.
            wucButtonInsertInventoryDetail.Visible = !IsEditingDetail();
            wucButtonConfirmInventoryDetail.Visible = IsEditingDetail();
        }

        /// <summary>
        /// Rebuilds the menu from the transactionInventory node of the menu file, with the scale
        /// option checked when it is active.
        /// </summary>
        private void DrawMenu() {
            MenuTools menuTools = new MenuTools(ASPxMenu1, this, listMenuDisabledOptions, listHiddenOptions);
            System.Xml.XmlDocument menuDocument = new System.Xml.XmlDocument();
            menuDocument.Load(Global.Path.Disk.MenuFile);
            System.Xml.XmlNode inventoryNode = menuDocument.DocumentElement.SelectSingleNode("//option[@id='transactionInventory']");

            ASPxMenu1.Items.Clear();
            menuTools.dicCheckOptions.Add("transactionInventoryUseDefinedScale", ExtraInformation.UseDefinedScale);

            KeepUserGroupAccessInCache();
            // The flag passed to AddOption is true when GDPR is off or the user's group may see
            // personal information. The two cache calls bracket the build.
            menuTools.AddOption(inventoryNode, !generalConfiguration.ApplyGDPR || CurrentSession.UserAccount.UserGroup.GDPRCanAccessPersonalInformation);
            RemoveUserGroupAccessInCache();
        }

        /// <summary>
        /// Rebuilds the whole table from the database: a header row, the paging controls, then the
        /// rows of the current page.
        /// </summary>
        private void ShowInventoryDetails() {
            BFArticle bfArticle = new BFArticle(CompanyDatabase, generalConfiguration);
            bool alternateRow = true;

            TABLEInventoryDetails.Rows.Clear();

            HtmlTableRow headerRow = new HtmlTableRow();
            headerRow.Attributes.Add("class", "FileListHeaderRow");
            HTMLTools.AddCell(headerRow, "", "", Resource.GetString("InventoryDetailsArticleCode"), "center", new Unit(160d, UnitType.Pixel), Unit.Empty, "", "");
            HTMLTools.AddCell(headerRow, "", "", Resource.GetString("InventoryDetailsArticleDesignation"), "center", new Unit(310d, UnitType.Pixel), Unit.Empty, "", "");
            HTMLTools.AddCell(headerRow, "", Resource.GetString("InventoryDetailsUnit"), "center");
            HTMLTools.AddCell(headerRow, "", Resource.GetString("InventoryDetailsPreviousQuantity"), "center");
            HTMLTools.AddCell(headerRow, "", Resource.GetString("InventoryDetailsNewQuantity"), "center");
            HTMLTools.AddCell(headerRow, "", Resource.GetString("InventoryDetailsDifference"), "center");
            HTMLTools.AddCell(headerRow, "", Resource.GetString("InventoryDetailsAverageCostPrice"), "center", new Unit(35d, UnitType.Pixel));
            TABLEInventoryDetails.Rows.Add(headerRow);

            IEnumerable<DorneTia.InventoryDetail> details = GetCurrentInventoryDetails();

            // The page count is 1 + (count − 1) / rows with integer division. With 12 rows, 0 or
            // 12 lines give 1 page and 13 lines give 2. PageNumber is then clamped to
            // 1..PageCount.
            double pageCount = 1 + (details.Count() - 1) / ExtraInformation.LinesPerPage;
            if (pageCount != (int)pageCount) {
                pageCount++;
            }
            ExtraInformation.PageCount = (int)pageCount;
            if (ExtraInformation.PageNumber > ExtraInformation.PageCount) {
                ExtraInformation.PageNumber = ExtraInformation.PageCount;
            }
            if (ExtraInformation.PageNumber < 1) {
                ExtraInformation.PageNumber = 1;
            }

            lblPageCount.Text = string.Format("{0} / {1}", ExtraInformation.PageNumber, ExtraInformation.PageCount);
            // First and Previous are enabled only past page 1, and Next and Last only before the
            // last page.
            btnFirst.Enabled = ExtraInformation.PageNumber > 1;
            btnFirst.CssClass = ExtraInformation.PageNumber > 1 ? "FileListDivInlineOn" : "FileListDivInlineOff";
            btnPrev.Enabled = ExtraInformation.PageNumber > 1;
            btnPrev.CssClass = ExtraInformation.PageNumber > 1 ? "FileListDivInlineOn" : "FileListDivInlineOff";
            btnNext.Enabled = ExtraInformation.PageNumber < ExtraInformation.PageCount;
            btnNext.CssClass = ExtraInformation.PageNumber < ExtraInformation.PageCount ? "FileListDivInlineOn" : "FileListDivInlineOff";
            btnLast.Enabled = ExtraInformation.PageNumber < ExtraInformation.PageCount;
            btnLast.CssClass = ExtraInformation.PageNumber < ExtraInformation.PageCount ? "FileListDivInlineOn" : "FileListDivInlineOff";

            foreach (DorneTia.InventoryDetail inventoryDetail in details.Skip(ExtraInformation.LinesPerPage * (ExtraInformation.PageNumber - 1)).Take(ExtraInformation.LinesPerPage)) {
                HtmlTableRow row;
                // The line being edited gets the selected style. Mouseout restores whichever class
                // the row was given.
                if (!IsEditingDetail() || EditingInventoryDetail.ID != inventoryDetail.ID) {
                    row = HTMLTools.CreateNewRow(alternateRow, false, "");
                } else {
                    row = new HtmlTableRow();
                    row.Attributes["class"] = "FileListSelectedRow";
                }
                row.Attributes["onmouseover"] = "this.className='FileListHighLightRow';";
                row.Attributes["onmouseout"] = "this.className='" + row.Attributes["class"] + "';";
                alternateRow = !alternateRow;

                string articleCode;
                string designation = bfArticle.GetDesignationForArticleIncludingType(inventoryDetail.Article, inventoryDetail.ArticleMatrixID, inventoryDetail.ArticleIssueNumber, inventoryDetail.ArticleBatch, inventoryDetail.ArticleSerialNumber, null, null, out articleCode);

                HTMLTools.AddCell(row, "", "", articleCode, "left", new Unit(160d, UnitType.Pixel), Unit.Empty, "", "");
                HTMLTools.AddCell(row, "", "", designation, "left", new Unit(310d, UnitType.Pixel), Unit.Empty, "", "");
                HTMLTools.AddCell(row, "", inventoryDetail.Unit.UnitCode, "center").Attributes.Add("title", string.Format("{0} - {1}", inventoryDetail.Unit.UnitCode, inventoryDetail.Unit.Designation));
                HTMLTools.AddCell(row, "", inventoryDetail.PreviousQuantity.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals)), "right");
                HTMLTools.AddCell(row, "", inventoryDetail.NewQuantity.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals)), "right");
                HTMLTools.AddCell(row, "", (inventoryDetail.NewQuantity - inventoryDetail.PreviousQuantity).ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals)), "right");
                // A line with no average cost shows zero.
                HTMLTools.AddCell(row, "", Global.GetFormatedValue(inventoryDetail.AverageCostPrice.HasValue ? inventoryDetail.AverageCostPrice.Value : decimal.Zero, ExtraInformation.LocalCurrency.ArticleDecimals, true), "right");

                // Each row gets a hidden select button whose ID includes the detail ID. On
                // postback Page_Load creates the same IDs again, so the click reaches
                // InventoryDetailsEvents.
                LinkButton lbSelect = new LinkButton();
                lbSelect.ID = "lbSelect" + inventoryDetail.ID.ToString();
                lbSelect.CommandName = "Select";
                lbSelect.CommandArgument = inventoryDetail.ID.ToString();
                lbSelect.CausesValidation = false;
                lbSelect.Command += new CommandEventHandler(InventoryDetailsEvents);

                HtmlTableCell hiddenCell = new HtmlTableCell();
                hiddenCell.Attributes.Add("class", "HideComponent");
                hiddenCell.Controls.Add(lbSelect);

                // Each visible cell without its own onclick posts back the row's select button, so
                // a click anywhere on the row selects the line. The hidden cell is added
                // afterwards, so it gets no handler.
                foreach (HtmlTableCell cell in row.Cells) {
                    if (string.IsNullOrEmpty(cell.Attributes["onclick"])) {
                        cell.Attributes["onclick"] = Page.ClientScript.GetPostBackEventReference(lbSelect, "");
                    }
                }

                row.Cells.Add(hiddenCell);
                TABLEInventoryDetails.Rows.Add(row);
            }
        }

        /// <summary>
        /// Sets the list order used for paging, for finding a line's page and for next-line
        /// navigation. The order is by article code when InventoryListOrder is 0, otherwise by
        /// designation, then by batch, matrix and issue number IDs. The query is deferred, so each
        /// enumeration reads the database again.
        /// </summary>
        private IEnumerable<DorneTia.InventoryDetail> GetCurrentInventoryDetails() {
            IQueryable<DorneTia.InventoryDetail> details = CompanyDatabase.InventoryDetails.Where(id => id.InventoryHeaderID == InventoryHeader.ID);
            if (generalConfiguration.InventoryListOrder == 0) {
                details = details.OrderBy(cid => cid.Article.ArticleCode).ThenBy(cid => cid.ArticleBatchID).ThenBy(cid => cid.ArticleMatrixID).ThenBy(cid => cid.ArticleIssueNumberID);
            } else {
                details = details.OrderBy(cid => cid.Article.Designation).ThenBy(cid => cid.ArticleBatchID).ThenBy(cid => cid.ArticleMatrixID).ThenBy(cid => cid.ArticleIssueNumberID);
            }
            return details;
        }

        /// <summary>
        /// Returns the line after the given one in list order and sets index to that line's
        /// zero-based position. For [A, B, C] and A it returns B with index 1. For the last line or
        /// an unknown ID it returns null with index 0.
        /// </summary>
        private int? GetNextInventoryDetail(int inventoryDetailID, out int index) {
            bool found = false;
            index = 0;
            foreach (DorneTia.InventoryDetail inventoryDetail in GetCurrentInventoryDetails()) {
                if (found) {
                    return inventoryDetail.ID;
                }
                if (inventoryDetail.ID == inventoryDetailID) {
                    found = true;
                }
                index++;
            }
            index = 0;
            return null;
        }
    }
}
