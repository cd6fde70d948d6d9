/*
 * Lets a user split one document line's quantity across article batches in a popup, either by
 * typing batch designations (Manual mode) or by ticking batches that have stock in the source
 * warehouse (FromStock mode). OnInit reads the editing type from the query string, loads the
 * document and the line or component from session or the database, and builds or restores the
 * session-held list of cBatch rows. Page_Load and every change handler redraw the table from that
 * list, and OnPreRender shows what is still unassigned. Confirm checks validity dates, stock and
 * the quantity balance, then writes the batches and notifies the parent window.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using static Web.MFiles.ArticleCompositionList;
using Web.WebUserControls;
using DorneTia;

namespace Web.MTransactions
{
    using Image = System.Web.UI.WebControls.Image;
    public partial class DocumentIssueDocumentDetailBatches : WebUIBasePage
    {
        #region Nested types

        /// <summary>
        /// Selects what is being split into batches. The value arrives as a byte in the "type"
        /// query string, so by declaration order 0 is DocumentDetailBatches and 4 is
        /// DocumentImportArticle; it decides where LoadDocument reads from and where ConfirmForm
        /// writes to.
        /// </summary>
        private enum eEditingType
        {
            DocumentDetailBatches,
            DocumentDetailCompositionBatches,
            OrderImportArticle,
            StockImportArticle,
            DocumentImportArticle
        }

        #endregion

        #region Atributos
        /// <summary>
        /// Rows shown in the table. LoadBatches either fills this new list and stores it in
        /// session, or points the field at the list already in session, so handlers later in the
        /// request change the stored rows themselves.
        /// </summary>
        private List<cBatch> listBatches = new List<cBatch>();
        #endregion

        #region Propriedades

        /// <summary>
        /// Session key of the row list that carries typed values, quantities and controls from one
        /// request to the next.
        /// </summary>
        public const string SESSION_NAME_DOCUMENT_DETAIL_BATCHES = "DocumentDetailBatches";
        /// <summary>
        /// Set together with the next key when a typed designation has no batch and the document's
        /// entity type is 1: it holds the row's ID, and the next key holds the remaining quantity
        /// as formatted text.
        /// </summary>
        public const string SESSION_NAME_DOCUMENT_DETAIL_BATCHES_NEW_BATCH_ID = "DocumentDetailBatchesNewBatchID";
        public const string SESSION_NAME_DOCUMENT_DETAIL_BATCHES_QUANTITY_NOT_ASSIGNED = "DocumentDetailBatchesQuantityNotAssigned";
        /// <summary>
        /// Checked by LoadBatches: while this key is present the session list is reused even on a
        /// first request instead of being rebuilt, and LoadBatches removes it afterwards so it
        /// affects a single load.
        /// </summary>
        public const string SESSION_NAME_DOCUMENT_DETAIL_BATCHES_NEW_CREATED_BATCH = "DocumentDetailBatchesNewCreatedBatch";
        public const string SESSION_NAME_DOCUMENT_DETAIL_BATCHES_IN_STOCK = "DocumentDetailBatchesInStock";

        /// <summary>
        /// Document from session. Its IsClosed flag, entity and transaction types and warehouses
        /// drive editing rights, validity checks and stock movements throughout the page.
        /// </summary>
        private DocumentHeader DocumentHeader;
        /// <summary>
        /// Supplies the document currency when line values are recalculated in
        /// lbRefreshParentAndClose_Command.
        /// </summary>
        private cDocumentForeign DocumentForeign;

        /// <summary>
        /// Document line whose batches are edited. LoadDocument fills it for every editing type
        /// except DocumentDetailCompositionBatches, where it stays null.
        /// </summary>
        private cEditingDocumentDetail EditingDocumentDetail;

        /// <summary>
        /// Component of a composed article, loaded from session only for
        /// DocumentDetailCompositionBatches; its editingDocumentDetailComponent receives the
        /// batches.
        /// </summary>
        private cArticleComponent articleComponent;
        /// <summary>
        /// Import row from session for OrderImportArticle; its cbImport checkbox decides whether
        /// editing is allowed.
        /// </summary>
        private DocumentIssueImportOrders.cImportArticle orderImportArticle;
        /// <summary>
        /// Import row from session for StockImportArticle, from which the edited line is taken.
        /// </summary>
        private DocumentIssueImportStock.cImportArticle stockImportArticle;

        /// <summary>
        /// Article, unit and total quantity being split, filled in OnInit from the line or, for
        /// components, from the component.
        /// </summary>
        private Article Article;
        private DorneTia.Unit Unit;
        /// <summary>
        /// Total the batch quantities must add up to; GetQuantityNotAssigned subtracts the assigned
        /// sum from it.
        /// </summary>
        private double ArticleQuantity;

        /// <summary>
        /// False for closed documents, stock imports and order imports whose import box is
        /// unticked. It controls whether row inputs are enabled, whether ten blank rows are added
        /// and which buttons appear.
        /// </summary>
        private bool CanEdit;
        private eEditingType EditingType;

        #region EditingMode
        /// <summary>
        /// Manual lets the user type designations; FromStock lists the article's batches with their
        /// stock and a mark checkbox. The mode is kept as its byte value in txtEditMode so it
        /// survives postbacks.
        /// </summary>
        private enum eEditMode
        {
            Manual,
            FromStock
        }

        /// <summary>
        /// Restored in Page_Load from txtEditMode; stays Manual when that box is empty.
        /// </summary>
        private eEditMode EditMode;
        #endregion

        #endregion

        #region Eventos

        /// <summary>
        /// Builds the page state on every request before Page_Load: button handlers, editing type,
        /// document and edited values, then the batch rows. The order matters because LoadDocument
        /// branches on EditingType, and LoadBatches needs CanEdit, Article and the edited line.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // Both buttons route their commands to wucButton_OnCommand, which dispatches on the
            // command name "Confirm" or "EditMode".
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            wucButtonEditMode.OnButtonClick += wucButton_OnCommand;

            base.OnInit(e);

            AddCSS(CurrentSession.Style.DocumentIssue);
            AddCSS(CurrentSession.Style.FileList);


            #region Reads from url ✔

            // Without the parameter EditingType keeps its default, DocumentDetailBatches; a value
            // that isn't a byte makes Convert.ToByte throw.
            if (Request.QueryString["type"] != null)
                EditingType = (eEditingType)Convert.ToByte(Request.QueryString["type"]);
            #endregion

            #region Load document header ✔

            // When the document or the object to edit can't be found the popup is closed and the
            // rest of OnInit, including LoadBatches, is skipped.
            if (!LoadDocument())
            {
                Window.Close();
                return;
            }

            CanEdit = !DocumentHeader.IsClosed;
            if (CanEdit)
            {
                // For order imports editing follows the import row's checkbox; stock imports are
                // always read-only, even on an open document.
                if (EditingType == eEditingType.OrderImportArticle)
                    CanEdit = orderImportArticle.cbImport.Checked;
                else if (EditingType == eEditingType.StockImportArticle)
                    CanEdit = false;
            }
            #endregion

            #region Load values to edit ✔
            // The four line-based types split the line's own article, unit and quantity.
            if (EditingType == eEditingType.DocumentDetailBatches
                || EditingType == eEditingType.OrderImportArticle
                || EditingType == eEditingType.StockImportArticle
                || EditingType == eEditingType.DocumentImportArticle)
            {
                Article = EditingDocumentDetail.Article;
                Unit = EditingDocumentDetail.Unit;
                ArticleQuantity = EditingDocumentDetail.Quantity;
            }
            else if (EditingType == eEditingType.DocumentDetailCompositionBatches)
            {
                Article = articleComponent.Article;
                Unit = articleComponent.Unit;
                // A component's total is its per-unit quantity times the unit factor times the
                // parent's total; for example 2 × 0.5 × 3 gives 3. lbRefreshParentAndClose_Command
                // divides by the same two factors to go back.
                ArticleQuantity = articleComponent.editingDocumentDetailComponent.Quantity
                    * articleComponent.editingDocumentDetailComponent.UnitAbsoluteValue
                    * articleComponent.editingDocumentDetailComponent.ParentTotalQuantity;
            }
            #endregion

            #region LoadbatchInManualMode ✔
            LoadBatches();
            #endregion
        }

        /// <summary>
        /// Reads the document from session and then the object to edit for the current EditingType.
        /// Returns false when the document or that object is missing, which makes OnInit close the
        /// popup.
        /// </summary>
        private bool LoadDocument()
        {
            // carregar documento da sessão caso exista
            if (Session["Document"] != null)
            {
                DocumentHeader = (DocumentHeader)Session["Document"];
                DocumentForeign = (cDocumentForeign)Session["DocumentForeign"];
            }

            // verificar se documento foi carregado
            if (DocumentHeader == null) return false;

            if (EditingType == eEditingType.DocumentDetailBatches
                || EditingType == eEditingType.DocumentImportArticle)
            {
                // A nonzero PageOperationID means the line is already saved, so it is loaded from
                // the database by that ID; otherwise the unsaved line kept in session is edited.
                if (PageOperationID != null && PageOperationID != 0)
                {
                    if (!new BFDocument(CompanyDatabase, generalConfiguration).LoadFromDocumentDetailID((int)PageOperationID, out EditingDocumentDetail))
                        EditingDocumentDetail = null;
                }
                else
                {
                    EditingDocumentDetail = (cEditingDocumentDetail)Session["DocumentDetail"];
                }
                return EditingDocumentDetail != null;
            }
            else if (EditingType == eEditingType.DocumentDetailCompositionBatches)
            {
                articleComponent = (cArticleComponent)Session["DocumentDetailComponentEditing"];
                return articleComponent != null;
            }
            else if (EditingType == eEditingType.OrderImportArticle)
            {
                // Both import types take the line from the import row stored in session; a missing
                // row leaves the line null and returns false.
                orderImportArticle = (DocumentIssueImportOrders.cImportArticle)Session["DocumentImportOrdersDetail"];
                if (orderImportArticle != null)
                    EditingDocumentDetail = orderImportArticle.EditingOrderDocumentDetail;
                return EditingDocumentDetail != null;
            }
            else if (EditingType == eEditingType.StockImportArticle)
            {
                stockImportArticle = (DocumentIssueImportStock.cImportArticle)Session["DocumentImportStockDetail"];
                if (stockImportArticle != null)
                    EditingDocumentDetail = stockImportArticle.EditingDocumentDetail;
                return EditingDocumentDetail != null;
            }


            return true;
        }

        /// <summary>
        /// Builds the rows from the stored batches on a first request when no new batch was just
        /// created, or whenever session holds no list; otherwise reuses the session list so typed
        /// values, quantities and controls keep their rows across postbacks.
        /// </summary>
        private void LoadBatches()
        {
            if ((!IsPostBack && Session[SESSION_NAME_DOCUMENT_DETAIL_BATCHES_NEW_CREATED_BATCH] == null) || Session[SESSION_NAME_DOCUMENT_DETAIL_BATCHES] == null)
            {
                if (EditingType == eEditingType.DocumentDetailBatches
                    || EditingType == eEditingType.OrderImportArticle
                    || EditingType == eEditingType.StockImportArticle
                    || EditingType == eEditingType.DocumentImportArticle)
                {
                    foreach (var documentDetailBatch in EditingDocumentDetail.DocumentDetailBatches)
                    {
                        // Stored entries whose ArticleBatchID matches no ArticleBatches record get
                        // no row. A match is attached to the entry so its designation, validity
                        // and ID are available to the row.
                        var articleBatches = CompanyDatabase.ArticleBatches.Where(ab => ab.ID == documentDetailBatch.ArticleBatchID);

                        if (articleBatches.Any())
                        {
                            documentDetailBatch.ArticleBatch = articleBatches.First();

                            // The row ID is the current list count, so IDs run 0, 1, 2… in
                            // creation order and give each row's controls distinct IDs.
                            listBatches.Add(new cBatch(EditingDocumentDetail.ArticleID, listBatches.Count,
                                                        documentDetailBatch.ArticleBatch,
                                                        documentDetailBatch.Quantity,
                                                        documentDetailBatch.QuantityX,
                                                        documentDetailBatch.QuantityY,
                                                        documentDetailBatch.QuantityZ,
                                                        Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals),
                                                        CanEdit,
                                                        CurrentSession.Style.ImagesPath));
                        }
                    }
                }
                else if (EditingType == eEditingType.DocumentDetailCompositionBatches)
                {
                    foreach (var documentDetailCompositionBatch in articleComponent.editingDocumentDetailComponent.DocumentDetailCompositionBatches)
                    {
                        var articleBatches = CompanyDatabase.ArticleBatches.Where(ab => ab.ID == documentDetailCompositionBatch.ArticleBatchID);

                        if (articleBatches.Any())
                        {
                            documentDetailCompositionBatch.ArticleBatch = articleBatches.First();

                            listBatches.Add(new cBatch(Article.ID, listBatches.Count,
                                                        documentDetailCompositionBatch.ArticleBatch,
                                                        documentDetailCompositionBatch.Quantity,
                                                        documentDetailCompositionBatch.QuantityX,
                                                        documentDetailCompositionBatch.QuantityY,
                                                        documentDetailCompositionBatch.QuantityZ,
                                                        Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals),
                                                        CanEdit,
                                                        CurrentSession.Style.ImagesPath));
                        }
                    }
                }

                // Ten blank rows follow the stored ones when editing so new designations can be
                // typed; with two stored batches the list holds rows 0 to 11.
                if (CanEdit)
                {
                    for (int x = 0; x < 10; x++)
                        listBatches.Add(new cBatch(Article.ID, listBatches.Count, null, 0, 0, 0, 0,
                                                    Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals),
                                                    CanEdit,
                                                    CurrentSession.Style.ImagesPath));
                }

                // Stored so later postbacks skip the rebuild above and keep the same rows.
                Session[SESSION_NAME_DOCUMENT_DETAIL_BATCHES] = listBatches;
            }
            else
                listBatches = (List<cBatch>)Session[SESSION_NAME_DOCUMENT_DETAIL_BATCHES];

            // The flag is consumed here so only one load is affected by it.
            if (Session[SESSION_NAME_DOCUMENT_DETAIL_BATCHES_NEW_CREATED_BATCH] != null)
                Session.Remove(SESSION_NAME_DOCUMENT_DETAIL_BATCHES_NEW_CREATED_BATCH);
        }

        /// <summary>
        /// Restores the edit mode, sets up buttons and headers on the first request, and draws the
        /// table on every request so the session-held controls are in the page before their change
        /// events are handled.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Messages from earlier requests are cleared; handlers and validation later in this
            // request show new ones.
            wucMessagePanel1.ClearMessage();

            // Must run before DrawTable, which picks rows and columns by EditMode.
            if (!string.IsNullOrEmpty(txtEditMode.Text))
                EditMode = (eEditMode)(Convert.ToByte(txtEditMode.Text));

            if (!IsPostBack)
            {
                #region Botões

                wucButtonConfirm.InitButton("Confirm");
                wucButtonCancel.InitButton("Cancel");
                // Cancel and Close run the popup's close script on the client instead of posting
                // back.
                wucButtonCancel.OnClick = Window.GetCloseScript();
                wucButtonClose.InitButton("Close");
                wucButtonClose.OnClick = Window.GetCloseScript();
                wucButtonEditMode.InitButton("EditMode", "", wucButton.eType.Orange);

                // Confirm and Cancel appear only when editing; Close replaces them on read-only
                // pages.
                wucButtonConfirm.Visible = CanEdit;
                wucButtonCancel.Visible = CanEdit;
                wucButtonClose.Visible = !CanEdit;
                // The mode switch is offered only when editing and for these entity and
                // transaction type combinations.
                wucButtonEditMode.Visible = CanEdit
                                            && ((DocumentHeader.EntityType == 0 && DocumentHeader.TransactionType == 0)
                                                || DocumentHeader.TransactionType == 2
                                                || DocumentHeader.TransactionType == 3);

                #endregion

                AjaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);

                #region Unit ✔

                // Units with XYZ quantities use three inputs per row, so the quantity header text
                // and the remarks and quantity column classes change to match.
                if (Unit.UseXYZQuantity)
                {
                    lblQuantity.Text = Resource.GetString("DocumentIssueDocumentDetailBatchesQuantityXYZ");
                    TDRemarks.Attributes["class"] = "cDocumentIssueDocumentDetailBatchesRemarksXYZ";
                    TDQuantity.Attributes["class"] = "cDocumentIssueDocumentDetailBatchesQuantityXYZ";
                }
                #endregion
            }

            // Runs on every request, so the session-held controls are placed back in the table
            // before their change events are raised later in this request.
            DrawTable();

            if (!IsPostBack)
            {
                // Expired batches are flagged on first display only, and only for documents that
                // are still open.
                if (!DocumentHeader.IsClosed)
                    ValidBatchesValidityDate();

                if (CanEdit)
                {
                    // The first row in list order gets focus, the checkbox in FromStock and the
                    // designation box otherwise.
                    if (listBatches.Any())
                    {
                        if (EditMode == eEditMode.FromStock)
                            listBatches[0].cbMark.Focus();
                        else
                            listBatches[0].txtDesignation.Focus();
                    }
                    else
                        wucButtonConfirm.Linkbutton.Focus();
                }
                else
                    wucButtonClose.Linkbutton.Focus();

                // Calling the toggle once switches the initial Manual mode to FromStock whenever
                // the button is shown, which also loads the stock rows and redraws.
                if (wucButtonEditMode.Visible)
                    wucButton_OnCommand("EditMode", null);
            }

            if (CanEdit)
                OverrideFormKeyEscape(Window.GetCloseScript());
            else
                OverrideFormKeyEscape(Window.GetCloseScript());

        }

        /// <summary>
        /// Runs after all change handlers, so the unassigned label reflects the final quantities of
        /// this request.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            UpdateQuantityNotAssigned();

            base.OnPreRender(e);
        }

        /// <summary>
        /// The batch controls live in session, so this page's handlers are detached when the
        /// request ends. DrawTable attaches them again on the next request.
        /// </summary>
        protected override void OnUnload(EventArgs e)
        {
            foreach (var batch in listBatches)
            {
                DetachHandlers(batch);
            }

            base.OnUnload(e);
        }

        /// <summary>
        /// Removing a handler that isn't attached does nothing, so DrawTable can call this before
        /// every attach.
        /// </summary>
        private void DetachHandlers(cBatch batch)
        {
            batch.cbMark.CheckedChanged -= cbMark_CheckedChanged;
            batch.txtDesignation.TextChanged -= txtDesignation_TextChanged;
            batch.txtQuantity.TextChanged -= txtQuantity_TextChanged;
            batch.txtQuantityX.TextChanged -= txtQuantityX_TextChanged;
            batch.txtQuantityY.TextChanged -= txtQuantityY_TextChanged;
            batch.txtQuantityZ.TextChanged -= txtQuantityZ_TextChanged;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Rebuilds the HTML table from listBatches for the current mode and wires each drawn row's
        /// controls to this page's handlers.
        /// </summary>
        private void DrawTable()
        {
            // Alternates the row style between even and odd rows.
            bool evenRow = true;

            // Rows are recreated every time, so the filter and order below fully decide what is
            // shown.
            TABLEDocumentDetailBatches.Rows.Clear();

            // The mark and stock columns exist only in FromStock mode.
            TDMark.Visible = EditMode == eEditMode.FromStock;
            TDQuantityInStock.Visible = EditMode == eEditMode.FromStock;

            IEnumerable<cBatch> toDraw;

            // FromStock shows only rows tied to a batch, assigned ones first because they have
            // Priority 0, then by designation.
            if (EditMode == eEditMode.FromStock)
                toDraw = listBatches.Where(b => b.ArticleBatch != null).OrderBy(b => b.Priority).ThenBy(b => b.lblDesignation.Text);
            else
                toDraw = listBatches.Where(b => b.ArticleBatch == null || b.VisibleInManualMode || b.Quantity > 0).OrderBy(b => b.Priority).ThenBy(b => b.ID);

            foreach (var batch in toDraw)
            {
                var row = HTMLTools.CreateNewRow(evenRow);
                evenRow = !evenRow;

                if (EditMode == eEditMode.FromStock)
                    HTMLTools.AddCell(row, "cDocumentIssueDocumentDetailBatchesMark", eAlign.center, batch.cbMark);

                // In FromStock the designation is a read-only label and the row is chosen with the
                // mark checkbox instead.
                if (EditMode == eEditMode.FromStock)
                    HTMLTools.AddCell(row, "cDocumentIssueDocumentDetailBatchesDesignation", eAlign.left, batch.lblDesignation, batch.lblDesignationValidator);
                else
                    HTMLTools.AddCell(row, "cDocumentIssueDocumentDetailBatchesDesignation", eAlign.left, batch.txtDesignation, batch.lblDesignationValidator);

                HTMLTools.AddCell(row, "cDocumentIssueDocumentDetailBatchesValidity", eAlign.center, batch.lblValidity, batch.imgValidity);
                HTMLTools.AddCell(row, "cDocumentIssueDocumentDetailBatchesStockReturnDate", eAlign.center, batch.lblStockReturnDate);

                if (!Unit.UseXYZQuantity)
                    HTMLTools.AddCell(row, "cDocumentIssueDocumentDetailBatchesRemarks", eAlign.left, batch.lblRemarks);
                else
                    HTMLTools.AddCell(row, "cDocumentIssueDocumentDetailBatchesRemarksXYZ", eAlign.left, batch.lblRemarks);

                if (EditMode == eEditMode.FromStock)
                    HTMLTools.AddCell(row, "cDocumentIssueDocumentDetailBatchesQuantityInStock", eAlign.right, batch.lblQuantityInStock);


                // XYZ units get three inputs with their own validators, separated by spaces.
                if (!Unit.UseXYZQuantity)
                    HTMLTools.AddCell(row, "cDocumentIssueDocumentDetailBatchesQuantity", eAlign.right, batch.txtQuantity, batch.lblQuantityValidator);
                else
                    HTMLTools.AddCell(row, "cDocumentIssueDocumentDetailBatchesQuantityXYZ", eAlign.right, batch.txtQuantityX, batch.lblQuantityXValidator, new LiteralControl(" "),
                                                                                                      batch.txtQuantityY, batch.lblQuantityYValidator, new LiteralControl(" "),
                                                                                                      batch.txtQuantityZ, batch.lblQuantityZValidator);
                TABLEDocumentDetailBatches.Rows.Add(row);

                // Handlers are re-attached each time the table is drawn. Each one is detached
                // first, so the same controls never hold repeated subscriptions.
                DetachHandlers(batch);
                batch.cbMark.CheckedChanged += cbMark_CheckedChanged;

                batch.txtDesignation.TextChanged += txtDesignation_TextChanged;
                // AutoPostBack posts as soon as the text changes and the box loses focus, so the
                // batch is looked up at once.
                batch.txtDesignation.AutoPostBack = true;

                batch.txtQuantity.TextChanged += txtQuantity_TextChanged;
                batch.txtQuantityX.TextChanged += txtQuantityX_TextChanged;
                batch.txtQuantityY.TextChanged += txtQuantityY_TextChanged;
                batch.txtQuantityZ.TextChanged += txtQuantityZ_TextChanged;
            }

        }

        /// <summary>
        /// Shows the unassigned quantity with a class per sign: negative means more is assigned
        /// than the total, positive means less, zero is neutral.
        /// </summary>
        private void UpdateQuantityNotAssigned()
        {
            double quantityNotAssigned = GetQuantityNotAssigned();
            lblQuantityWithoutBatchAssignedValue.Text = quantityNotAssigned.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            if (quantityNotAssigned < 0)
                lblQuantityWithoutBatchAssignedValue.CssClass = "cDocumentIssueDocumentDetailBatchesMoreQuantityAssigned";
            else if (quantityNotAssigned > 0)
                lblQuantityWithoutBatchAssignedValue.CssClass = "cDocumentIssueDocumentDetailBatchesLessQuantityAssigned";
            else
                lblQuantityWithoutBatchAssignedValue.CssClass = "cFormLabelInfo";
        }

        /// <summary>
        /// Returns the total minus the assigned sum. With a total of 10 and rows of 4 and 3 it
        /// returns 3; rows of 8 and 5 give -3. For XYZ a row adds X×Y×Z, e.g. 2×3×1 = 6, only when
        /// all three are positive.
        /// </summary>
        private double GetQuantityNotAssigned()
        {
            double quantityAssigned = 0;

            if (!Unit.UseXYZQuantity)
                quantityAssigned += listBatches.Where(b => (!CanEdit || b.txtQuantity.Enabled) && b.Quantity > 0).Select(b => b.Quantity).Sum();
            else
                quantityAssigned += listBatches.Where(b => b.txtQuantityX.Enabled && b.QuantityX > 0 && b.QuantityY > 0 && b.QuantityZ > 0).Select(b => b.QuantityX * b.QuantityY * b.QuantityZ).Sum();

            return ArticleQuantity - quantityAssigned;
        }

        /// <summary>
        /// Handles a mark checkbox in FromStock mode: ticking proposes a quantity and enables the
        /// inputs, unticking zeroes the row and disables them.
        /// </summary>
        private void cbMark_CheckedChanged(object sender, EventArgs e)
        {
            // Single requires exactly one row to own the checkbox that raised the event.
            cBatch changedBatch = listBatches.Where(b => b.cbMark == sender).Single();

            // Zeroing first keeps this row out of the GetQuantityNotAssigned call below.
            changedBatch.Quantity = 0;

            if (changedBatch.cbMark.Checked)
            {
                // Ticking proposes the smaller of what is left and what is in stock, neither below
                // zero: total 10, other rows 4, stock 5 gives min(6, 5) = 5. An expired batch gets
                // a quantity only at warning level 1.
                if (ValidateEditingBatch(ref changedBatch) || generalConfiguration.OutdatedBatchWarningLevel == 1)
                    changedBatch.Quantity = Math.Min(Math.Max(GetQuantityNotAssigned(), 0), Math.Max(changedBatch.QuantityInStock, 0));
            }
            else
            {
                // Unticking hides the warning and lets Manual mode drop the row, since its
                // quantity is now 0.
                changedBatch.imgValidity.Visible = false;
                changedBatch.VisibleInManualMode = false;
            }

            if (!Unit.UseXYZQuantity)
            {
                changedBatch.txtQuantity.Enabled = changedBatch.cbMark.Checked;
                if (changedBatch.cbMark.Checked)
                    SetFocusAndSelect(changedBatch.txtQuantity);
            }
            else
            {
                changedBatch.txtQuantityX.Enabled = changedBatch.cbMark.Checked;
                changedBatch.txtQuantityY.Enabled = changedBatch.cbMark.Checked;
                changedBatch.txtQuantityZ.Enabled = changedBatch.cbMark.Checked;
                changedBatch.QuantityX = changedBatch.Quantity;
                changedBatch.QuantityY = 0;
                changedBatch.QuantityZ = 0;
                if (changedBatch.cbMark.Checked)
                    SetFocusAndSelect(changedBatch.txtQuantityX);
            }

            // Copies the numbers into the text boxes, which are what the page renders.
            changedBatch.UpdateQuantityEditingFields();

            // Redrawn so the enabled state and any warning image show immediately.
            DrawTable();
        }

        /// <summary>
        /// Returns false only when there is a batch to test, the warning level is nonzero, the
        /// transaction type is 0 or 2 with entity type 0, and the validity is before the current
        /// working date-time. Level 2 shows an error, other levels a warning; callers still accept
        /// the batch at level 1.
        /// </summary>
        private bool ValidateEditingBatch(ref cBatch batch, ArticleBatch articleBatchToTest = null)
        {
            batch.imgValidity.Visible = false;

            // Without a candidate the row's current batch is checked; txtDesignation_TextChanged
            // passes the found batch before assigning it to the row.
            if (articleBatchToTest == null)
                articleBatchToTest = batch.ArticleBatch;

            if (articleBatchToTest != null && generalConfiguration.OutdatedBatchWarningLevel != 0)
                if ((DocumentHeader.TransactionType == 0 || DocumentHeader.TransactionType == 2) && DocumentHeader.EntityType == 0)
                    if (articleBatchToTest.Validity != null && articleBatchToTest.Validity < Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company))
                    {
                        batch.imgValidity.Visible = true;
                        // The expiry date is shown next to the warning image.
                        batch.lblValidity.Text = ((DateTime)articleBatchToTest.Validity).ToShortDateString();
                        if (generalConfiguration.OutdatedBatchWarningLevel == 2)
                            wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueDocumentDetailBatchesErrorBatchOutdatedAndCantBeUsed"), false);
                        else
                            wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueDocumentDetailBatchesErrorBatchOutdated"), false);

                        return false;
                    }

            return true;
        }

        /// <summary>
        /// Handles a typed designation in Manual mode: finds the article's batch with that
        /// designation and fills the row, or marks the row invalid and may offer to create the
        /// batch.
        /// </summary>
        protected void txtDesignation_TextChanged(object sender, EventArgs e)
        {
            // First takes the row that owns the text box that raised the event.
            cBatch changedBatch = listBatches.Where(b => b.txtDesignation == sender).First();

            // Drops the old batch and quantities but keeps the typed text and the row's Priority.
            changedBatch.Clear(false, false);

            if (!string.IsNullOrEmpty(changedBatch.txtDesignation.Text))
            {
                // The remaining quantity, floored at 0, is used only for the new-batch prompt
                // further down.
                double quantityNotAssigned = GetQuantityNotAssigned();
                if (quantityNotAssigned < 0)
                    quantityNotAssigned = 0;

                // The lookup is limited to this article and compares against the typed text in
                // upper case.
                ArticleBatch newBatch = CompanyDatabase.ArticleBatches.Where(ab => ab.ArticleID == Article.ID && ab.Designation == changedBatch.txtDesignation.Text.ToUpper()).FirstOrDefault();
                if (newBatch != null)
                {
                    bool shouldDoNothing = false;

                    if (!ValidateEditingBatch(ref changedBatch, newBatch))
                        shouldDoNothing = true;

                    // Inactive batches get the not-found message; expired ones go on only at
                    // warning level 1.
                    if (!newBatch.IsActive)
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueDocumentDetailBatchesErrorBatchNotFound"), false);
                    else if (!shouldDoNothing || generalConfiguration.OutdatedBatchWarningLevel == 1)
                    {
                        // The row takes one more than the largest ID, e.g. 12 when rows 0 to 11
                        // exist, which moves it to the end of the Priority 0 group in Manual
                        // order. Control IDs keep the suffix given in the constructor.
                        int? lastID = listBatches.OrderByDescending(b => b.ID).Select(b => b.ID).FirstOrDefault();
                        if (lastID != null)
                            changedBatch.ID = (int)lastID + 1;
                        else
                            changedBatch.ID = 0;

                        // Keeps the row in Manual mode even if its quantity later drops to 0.
                        changedBatch.VisibleInManualMode = true;
                        changedBatch.ArticleBatch = newBatch;

                        changedBatch.lblDesignation.Text = newBatch.Designation;
                        if (newBatch.Validity != null)
                            changedBatch.lblValidity.Text = Convert.ToDateTime(newBatch.Validity).ToShortDateString();
                        else
                            changedBatch.lblValidity.Text = "&nbsp;";

                        if (newBatch.StockReturnDate != null)
                            changedBatch.lblStockReturnDate.Text = Convert.ToDateTime(newBatch.StockReturnDate).ToShortDateString();
                        else
                            changedBatch.lblStockReturnDate.Text = "&nbsp;";

                        // An empty remark shows a non-breaking space instead, like the missing
                        // dates above.
                        if (newBatch.Remarks != "")
                            changedBatch.lblRemarks.Text = newBatch.Remarks;
                        else
                            changedBatch.lblRemarks.Text = "&nbsp;";

                        // Proposes the whole remainder; with X set to it and Y and Z to 1, the XYZ
                        // product equals it, e.g. 6 gives 6×1×1.
                        changedBatch.Quantity = GetQuantityNotAssigned();

                        changedBatch.QuantityX = changedBatch.Quantity;
                        changedBatch.QuantityY = 1;
                        changedBatch.QuantityZ = 1;

                        if (!Unit.UseXYZQuantity)
                        {
                            changedBatch.txtQuantity.Enabled = true;
                            changedBatch.txtQuantity.Focus();
                        }
                        else
                        {
                            changedBatch.txtQuantityX.Enabled = true;
                            changedBatch.txtQuantityY.Enabled = true;
                            changedBatch.txtQuantityZ.Enabled = true;
                            changedBatch.txtQuantityX.Focus();
                        }

                        // Priority 0 sorts the row ahead of blank rows in both modes.
                        changedBatch.Priority = 0;
                    }
                }
                else
                {
                    // An unknown designation marks the row with its validator, which makes
                    // ValidBatches refuse to confirm, and disables its quantity inputs.
                    changedBatch.lblDesignationValidator.Visible = true;
                    changedBatch.txtQuantity.Enabled = false;
                    changedBatch.txtQuantityX.Enabled = false;
                    changedBatch.txtQuantityY.Enabled = false;
                    changedBatch.txtQuantityZ.Enabled = false;

                    changedBatch.txtDesignation.Focus();

                    // For entity type 1 the user is asked to create the batch; Yes posts back
                    // through lbCreateNewBatch, whose handler opens the edit dialog. The row ID
                    // and remaining quantity are left in session under the two keys for that.
                    if (DocumentHeader.EntityType == 1)
                    {
                        Session[SESSION_NAME_DOCUMENT_DETAIL_BATCHES_NEW_BATCH_ID] = changedBatch.ID;
                        Session[SESSION_NAME_DOCUMENT_DETAIL_BATCHES_QUANTITY_NOT_ASSIGNED] = quantityNotAssigned.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
                        MessageBox.Show(this, "CreateNewBatch", Resource.GetString("DocumentIssueDocumentDetailBatchesShouldCreateNewBatchTitle"), Resource.GetString("DocumentIssueDocumentDetailBatchesShouldCreateNewBatchText"), "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Question, false, new List<MessageBox.cResponseAction> { new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbCreateNewBatch) });


                    }
                    else
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueDocumentDetailBatchesErrorBatchNotFound"), false);
                }
            }

            changedBatch.UpdateQuantityEditingFields();
            DrawTable();
        }

        /// <summary>
        /// Accepts only a positive number in the current culture; anything else keeps the previous
        /// Quantity and shows the validator, which blocks Confirm.
        /// </summary>
        protected void txtQuantity_TextChanged(object sender, EventArgs e)
        {
            cBatch changedBatch = listBatches.Where(b => b.txtQuantity == sender).First();

            double qty;
            if (double.TryParse(changedBatch.txtQuantity.Text, out qty) && qty > 0)
            {
                changedBatch.lblQuantityValidator.Visible = false;
                changedBatch.Quantity = qty;
                // Keeps X×Y×Z equal to Quantity so both quantity layouts agree.
                changedBatch.QuantityX = changedBatch.Quantity;
                changedBatch.QuantityY = 1;
                changedBatch.QuantityZ = 1;

                // Rewrites the boxes in the configured decimal format.
                changedBatch.UpdateQuantityEditingFields();
            }
            else
                changedBatch.lblQuantityValidator.Visible = true;

            DrawTable();
        }

        /// <summary>
        /// Accepts only a positive X and recomputes Quantity as the product, e.g. X 2, Y 3, Z 1.5
        /// gives 9; other input shows the X validator and keeps the old values.
        /// </summary>
        protected void txtQuantityX_TextChanged(object sender, EventArgs e)
        {
            cBatch changedBatch = listBatches.Where(b => b.txtQuantityX == sender).First();

            double qtyX;
            if (double.TryParse(changedBatch.txtQuantityX.Text, out qtyX) && qtyX > 0)
            {
                changedBatch.lblQuantityXValidator.Visible = false;
                changedBatch.QuantityX = qtyX;
                changedBatch.Quantity = changedBatch.QuantityX * changedBatch.QuantityY * changedBatch.QuantityZ;

                changedBatch.UpdateQuantityEditingFields();
            }
            else
                changedBatch.lblQuantityXValidator.Visible = true;

            DrawTable();
        }

        /// <summary>
        /// Same rule for Y: a positive value replaces Y and Quantity becomes X×Y×Z.
        /// </summary>
        protected void txtQuantityY_TextChanged(object sender, EventArgs e)
        {
            cBatch changedBatch = listBatches.Where(b => b.txtQuantityY == sender).First();

            double qtyY;
            if (double.TryParse(changedBatch.txtQuantityY.Text, out qtyY) && qtyY > 0)
            {
                changedBatch.lblQuantityYValidator.Visible = false;
                changedBatch.QuantityY = qtyY;
                changedBatch.Quantity = changedBatch.QuantityX * changedBatch.QuantityY * changedBatch.QuantityZ;

                changedBatch.UpdateQuantityEditingFields();
            }
            else
                changedBatch.lblQuantityYValidator.Visible = true;

            DrawTable();
        }

        /// <summary>
        /// Same rule for Z: a positive value replaces Z and Quantity becomes X×Y×Z.
        /// </summary>
        protected void txtQuantityZ_TextChanged(object sender, EventArgs e)
        {
            cBatch changedBatch = listBatches.Where(b => b.txtQuantityZ == sender).First();

            double qtyZ;
            if (double.TryParse(changedBatch.txtQuantityZ.Text, out qtyZ) && qtyZ > 0)
            {
                changedBatch.lblQuantityZValidator.Visible = false;
                changedBatch.QuantityZ = qtyZ;
                changedBatch.Quantity = changedBatch.QuantityX * changedBatch.QuantityY * changedBatch.QuantityZ;

                changedBatch.UpdateQuantityEditingFields();
            }
            else
                changedBatch.lblQuantityZValidator.Visible = true;

            DrawTable();
        }

        /// <summary>
        /// Opens the batch edit page as a 550×195 dialog, reached from the Yes answer of the prompt
        /// shown by txtDesignation_TextChanged.
        /// </summary>
        protected void lbCreateNewBatch_Command(object sender, CommandEventArgs e)
        {
            Window.Open(
            "DocumentIssueDocumentDetailBatchesEdit", "|DocumentIssueDocumentDetailBatchesInsertTitle",
            string.Format("{0}DocumentIssueDocumentDetailBatchesEdit.aspx", CurrentSession.Path.HTTP.MTransactions), 550, 195,
            cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
        }

        /// <summary>
        /// Reached from OK on the quantity-changed message in ValidBatches: sets the line or
        /// component quantity to the assigned total, then confirms the batches.
        /// </summary>
        protected void lbRefreshParentAndClose_Command(object sender, CommandEventArgs e)
        {
            if (EditingType == eEditingType.DocumentDetailBatches)
            {
                BFDocument bfDocument = new BFDocument(CompanyDatabase, generalConfiguration);
                BFDocumentCalculation bfDocumentCalculation = new BFDocumentCalculation(CompanyDatabase, generalConfiguration);

                // The line quantity minus the unassigned part equals the assigned total, because
                // ArticleQuantity was loaded from that line; e.g. 10 − 3 gives 7.
                ArticleQuantity = EditingDocumentDetail.Quantity - GetQuantityNotAssigned();

                EditingDocumentDetail.Quantity = ArticleQuantity;
                EditingDocumentDetail.QuantityForTotal = ArticleQuantity;

                // The line's XYZ values collapse to Quantity×1×1.
                EditingDocumentDetail.QuantityX = EditingDocumentDetail.Quantity;
                EditingDocumentDetail.QuantityY = 1;
                EditingDocumentDetail.QuantityZ = 1;

                // The line's batches are rebuilt from the rows before recalculation so its values
                // match the new quantity.
                EditingDocumentDetail.DocumentDetailBatches.Clear();
                foreach (cBatch batch in listBatches.Where(b => b.ArticleBatch != null && b.Quantity > 0))
                    EditingDocumentDetail.DocumentDetailBatches.Add(new cEditingDocumentDetailBatch() { ArticleBatchID = batch.ArticleBatch.ID, Quantity = batch.Quantity, QuantityX = batch.QuantityX, QuantityY = batch.QuantityY, QuantityZ = batch.QuantityZ });

                bfDocumentCalculation.RecalculateDocumentDetailValues(DocumentHeader, DocumentForeign.DocumentCurrency, ref EditingDocumentDetail);

                // A saved line is replaced in the database, with stock updates gated by the
                // license option, and the document totals are recalculated; ConfirmForm then
                // rewrites the batch rows without validating again.
                if (PageOperationID != null && PageOperationID > 0)
                {
                    bool licenseCanUpdateStock = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);

                    bfDocument.ReplaceDocumentDetail(licenseCanUpdateStock, DocumentHeader, EditingDocumentDetail.ID, ref EditingDocumentDetail, Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company));
                    bfDocumentCalculation.RecalculateDocumentValues(DocumentHeader.ID);

                    ConfirmForm(true, EditingDocumentDetail.ID, false);
                    return;
                }
            }
            else if (EditingType == eEditingType.DocumentDetailCompositionBatches)
            {
                // Reverses the OnInit formula: an assigned 6 with unit factor 0.5 and parent total
                // 3 gives a per-unit quantity of 4.
                ArticleQuantity = ArticleQuantity - GetQuantityNotAssigned();

                articleComponent.editingDocumentDetailComponent.Quantity = ArticleQuantity
                    / (articleComponent.editingDocumentDetailComponent.UnitAbsoluteValue
                       * articleComponent.editingDocumentDetailComponent.ParentTotalQuantity);

                articleComponent.editingDocumentDetailComponent.QuantityX = articleComponent.editingDocumentDetailComponent.Quantity;
                articleComponent.editingDocumentDetailComponent.QuantityY = 1;
                articleComponent.editingDocumentDetailComponent.QuantityZ = 1;
            }
            else if (EditingType == eEditingType.OrderImportArticle || EditingType == eEditingType.StockImportArticle)
            {
                ArticleQuantity = EditingDocumentDetail.Quantity - GetQuantityNotAssigned();

                EditingDocumentDetail.Quantity = ArticleQuantity;
                EditingDocumentDetail.QuantityForTotal = ArticleQuantity;

                EditingDocumentDetail.QuantityX = EditingDocumentDetail.Quantity;
                EditingDocumentDetail.QuantityY = 1;
                EditingDocumentDetail.QuantityZ = 1;
            }

            // Here ArticleQuantity equals the assigned total, so the validation in ConfirmForm
            // sees nothing unassigned.
            ConfirmForm(true, PageOperationID, true);
        }


        /// <summary>
        /// Dispatches the button commands: "EditMode" toggles between Manual and FromStock,
        /// "Confirm" validates and saves.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "EditMode")
            {
                if (EditMode == eEditMode.Manual)
                {
                    EditMode = eEditMode.FromStock;
                    wucButtonEditMode.Text = Resource.GetString("DocumentIssueDocumentDetailBatchesButtonEditModeChangeToManual");
                    // The wider window fits the mark and stock columns of FromStock mode.
                    Window.Resize(818, 300, true);
                }
                else
                {
                    EditMode = eEditMode.Manual;
                    wucButtonEditMode.Text = Resource.GetString("DocumentIssueDocumentDetailBatchesButtonEditModeChangeToFromStock");
                    Window.Resize(700, 300, true);
                }
                // Stored in the hidden box so Page_Load restores the mode on the next postback.
                txtEditMode.Text = ((byte)EditMode).ToString();
                txtScrollPosition.Text = "";
                // UpdateList must add the stock rows before the validity check and the redraw use
                // them.
                UpdateList();
                ValidBatchesValidityDate();
                DrawTable();
            }
            else if (command == "Confirm")
            {
                // On failure the table is redrawn so validators and warning images set during
                // validation are shown.
                if (!ConfirmForm(false, PageOperationID, true))
                    DrawTable();
            }
        }

        /// <summary>
        /// Only in FromStock mode: merges rows that point to the same batch, then adds a row for
        /// each usable batch of the article and loads its stock in the source warehouse.
        /// </summary>
        private void UpdateList()
        {
            if (EditMode == eEditMode.FromStock)
            {
                // remove duplicated
                for (int i = 0; i < listBatches.Count; i++)
                {
                    cBatch batch1 = listBatches[i];

                    if (batch1.ArticleBatch != null)
                    {
                        for (int j = i + 1; j < listBatches.Count; j++)
                        {
                            cBatch batch2 = listBatches[j];

                            if (batch2.ArticleBatch != null && batch2.ArticleBatch.ID == batch1.ArticleBatch.ID)
                            {
                                // Later duplicates are summed into the first row, e.g. 4 and 2
                                // give 6, and then become blank Priority 1 rows.
                                batch1.Quantity += batch2.Quantity;
                                batch1.QuantityX += batch2.QuantityX;
                                batch1.QuantityY += batch2.QuantityY;
                                batch1.QuantityZ += batch2.QuantityZ;
                                batch2.Clear(true);
                            }
                        }
                        batch1.UpdateQuantityEditingFields();
                    }
                }

                // Every active batch of the article is matched with its stock record for the
                // document's source warehouse.
                foreach (ArticleBatch articleBatch in CompanyDatabase.ArticleBatches.Where(ab => ab.IsActive && ab.ArticleID == Article.ID))
                {
                    var stockResult = CompanyDatabase.ArticleStocks.Join(CompanyDatabase.ArticleStockByBatches, ast => ast.ID, asb => asb.ArticleStockID, (ast, asb) => new { ast, asb }).Where(h => h.ast.ArticleID == Article.ID && h.ast.WarehouseID == DocumentHeader.SourceWarehouseID && h.asb.ArticleBatchID == articleBatch.ID).Select(h => h.asb);
                    var stockExists = stockResult.SingleOrDefault();

                    cBatch batch = listBatches.Where(b => b.ArticleBatch != null && b.ArticleBatch.ID == articleBatch.ID).FirstOrDefault();
                    if (batch == null)
                    {
                        // A missing row is added only if the batch is not expired at level 2 and,
                        // unless the article allows negative stock, has positive stock. Rows
                        // already in the list stay regardless.
                        if (generalConfiguration.OutdatedBatchWarningLevel == 2 && articleBatch.Validity != null && articleBatch.Validity < Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company))
                            continue;

                        if (!Article.TransactionatelWithNegativeStock && (stockExists == null || stockExists.Current <= 0))
                            continue;

                        // New rows start with zero quantities and Priority 0 because they have a
                        // batch.
                        batch = new cBatch(Article.ID, listBatches.Count, articleBatch, 0, 0, 0, 0,
                                                Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals),
                                                CanEdit,
                                                CurrentSession.Style.ImagesPath);
                        listBatches.Add(batch);
                    }

                    if (stockExists != null)
                        batch.SetQuantityInStock(stockExists.Current);

                    // The mark reflects whether a quantity is assigned, and the quantity inputs
                    // follow it.
                    batch.cbMark.Checked = batch.Quantity > 0;
                    batch.txtQuantity.Enabled = batch.cbMark.Checked;
                    batch.txtQuantityX.Enabled = batch.cbMark.Checked;
                    batch.txtQuantityY.Enabled = batch.cbMark.Checked;
                    batch.txtQuantityZ.Enabled = batch.cbMark.Checked;
                }
            }
        }

        /// <summary>
        /// Shows the warning image on every row with a nonzero quantity whose batch is past
        /// validity. At level 2 this shows an error and returns false; otherwise it shows a warning
        /// and returns true. Level 0 or other document types return true with no message.
        /// </summary>
        private bool ValidBatchesValidityDate()
        {
            bool thereAreOutdatedBatches = false;
            if (generalConfiguration.OutdatedBatchWarningLevel != 0)
                if ((DocumentHeader.TransactionType == 0 || DocumentHeader.TransactionType == 2) && DocumentHeader.EntityType == 0)
                {
                    // The same working date-time reference as ValidateEditingBatch.
                    DateTime dateTimeNow = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                    foreach (cBatch batch in listBatches)
                        if (batch.ArticleBatch != null)
                            if (batch.ArticleBatch.Validity != null && batch.Quantity != 0 && batch.ArticleBatch.Validity < dateTimeNow)
                            {
                                batch.imgValidity.Visible = true;
                                thereAreOutdatedBatches = true;
                            }

                    if (thereAreOutdatedBatches)
                        if (generalConfiguration.OutdatedBatchWarningLevel == 2)
                        {
                            wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueDocumentDetailBatchesErrorBatchOutdatedAndCantBeUsed"), false);
                            return false;
                        }
                }

            // Reached with outdated rows only at a nonzero level other than 2, since level 2
            // returned above.
            if (thereAreOutdatedBatches)
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueDocumentDetailBatchesErrorBatchOutdated"), false);

            return true;
        }

        /// <summary>
        /// Checks, in order, validity dates, row validators, stock for the edited line and the
        /// quantity balance; the first failure shows its message and returns false.
        /// </summary>
        private bool ValidBatches(int? documentDetailID = null)
        {
            if (!ValidBatchesValidityDate())
                return false;

            // A visible validator means a row still holds a designation or quantity that was
            // rejected.
            foreach (cBatch batch in listBatches)
                if (batch.lblDesignationValidator.Visible || batch.lblQuantityValidator.Visible || batch.lblQuantityXValidator.Visible || batch.lblQuantityYValidator.Visible || batch.lblQuantityZValidator.Visible)
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);
                    return false;
                }

            if (EditingType == eEditingType.DocumentDetailBatches
                || EditingType == eEditingType.DocumentDetailCompositionBatches)
            {
                // The working copy is rebuilt from the rows so the stock check sees the edited
                // batches.
                if (EditingType == eEditingType.DocumentDetailBatches)
                    EditingDocumentDetail.DocumentDetailBatches.Clear();
                else if (EditingType == eEditingType.DocumentDetailCompositionBatches)
                    articleComponent.editingDocumentDetailComponent.DocumentDetailCompositionBatches.Clear();

                foreach (cBatch batch in listBatches)
                    if (!string.IsNullOrEmpty(batch.txtDesignation.Text) && batch.Quantity > 0)
                        if (EditingType == eEditingType.DocumentDetailBatches)
                            EditingDocumentDetail.DocumentDetailBatches.Add(new cEditingDocumentDetailBatch() { ArticleBatchID = batch.ArticleBatch.ID, Quantity = batch.Quantity, QuantityX = batch.QuantityX, QuantityY = batch.QuantityY, QuantityZ = batch.QuantityZ });
                        else
                            articleComponent.editingDocumentDetailComponent.DocumentDetailCompositionBatches.Add(new cEditingDocumentDetailComponentBatch() { ID = batch.ID, ArticleBatchID = batch.ArticleBatch.ID, Quantity = batch.Quantity, QuantityX = batch.QuantityX, QuantityY = batch.QuantityY, QuantityZ = batch.QuantityZ });

                // The stock check needs a line, so it is skipped for components, where the line
                // stays null.
                if (EditingDocumentDetail != null)
                {
                    BFDocument documentBusinessFunctions = new BFDocument(CompanyDatabase, generalConfiguration);
                    // A saved line is checked as a replacement of itself; an unsaved one as a new
                    // insertion.
                    bool hasEnoughStock = documentDetailID != null && documentDetailID > 0 ? documentBusinessFunctions.HasEnoughStockForReplacingDocumentDetail(DocumentHeader, (int)documentDetailID, EditingDocumentDetail) :
                                                                                        documentBusinessFunctions.HasEnoughStockForInsertingDocumentDetail(DocumentHeader, EditingDocumentDetail);

                    if (!hasEnoughStock)
                    {
                        // The message names the first article or batch lacking stock: by article
                        // code when no batch is involved, otherwise by batch designation.
                        var article = documentBusinessFunctions.listArticleWithoutEnoughStockForOperation.First();

                        string errorMsg = "";
                        if (article.ArticleBatchID == null)
                        {
                            errorMsg = Resource.GetFormatedString("DocumentIssueCantUpdateArticleStockWillBeNegative", new object[] { article.ArticleCode });
                        }
                        else
                        {
                            cBatch listBatch = (from lb in listBatches
                                                where lb.ArticleBatch != null && lb.ArticleBatch.ID == article.ArticleBatchID
                                                select lb).FirstOrDefault();

                            errorMsg = Resource.GetFormatedString("DocumentIssueCantUpdateBatchStockWillBeNegative", new object[] { listBatch.ArticleBatch.Designation });
                        }

                        wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), errorMsg, false);
                        return false;
                    }
                }
            }

            double quantityNotAssigned = GetQuantityNotAssigned();
            // The total must be fully assigned; any difference stops confirmation and shows one of
            // the messages below.
            if (quantityNotAssigned != 0)
            {
                // Over-assignment on an order import is an error. Otherwise a positive assigned
                // total is an error for DocumentImportArticle and a message for the rest; with a
                // total of 10 and 12 assigned, -2 remains and 12 > 0 gives that message. Nothing
                // assigned gives the not-defined error.
                if (EditingType == eEditingType.OrderImportArticle && quantityNotAssigned < 0)
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueDocumentDetailBatchesErrorQuantityAboveDefinition"), false);
                    return false;
                }
                else if (ArticleQuantity - quantityNotAssigned > 0)
                {
                    if (EditingType == eEditingType.DocumentImportArticle)
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueDocumentDetailBatchesErrorInvalidQuantity"), false);
                    else
                    {
                        // OK posts back through lbRefreshParentAndClose, which changes the
                        // quantity to the assigned total.
                        MessageBox.cResponseAction ok = new MessageBox.cResponseAction(MessageBox.eButton.OK, lbRefreshParentAndClose);
                        // OK also shows the progress panel on the client while that postback runs.
                        ok.JavascriptToExecute = "document.getElementById('" + DIVAjaxPanel.ClientID + "').style.display='block';";

                        MessageBox.Show(this, "BatchesQuantityChanged", "", Resource.GetString("DocumentIssueDocumentDetailBatchesQuantityChanged"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Warning, false, new List<MessageBox.cResponseAction> { ok });
                    }

                    return false;
                }
                else
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueDocumentDetailBatchesErrorQuantityNotDefined"), false);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes the rows to the database or the in-memory object, then tells the parent window.
        /// quantityWasChanged picks the parent script; validate false skips ValidBatches, used
        /// after the line was already replaced.
        /// </summary>
        private bool ConfirmForm(bool quantityWasChanged, int? documentDetailID, bool validate)
        {
            BFDocument bfDocument = new BFDocument(CompanyDatabase, generalConfiguration);
            BFArticle bfArticle = new BFArticle(CompanyDatabase, generalConfiguration);
            if (validate && !ValidBatches(documentDetailID))
                return false;

            bool licenseCanUseStock = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);

            switch (EditingType)
            {
                case eEditingType.DocumentDetailBatches:
                case eEditingType.OrderImportArticle:
                case eEditingType.StockImportArticle:
                case eEditingType.DocumentImportArticle:
                    {
                        // For a saved line, the old batch rows have their stock movement undone
                        // and are deleted, each submitted on its own.
                        if (documentDetailID != null && documentDetailID > 0)
                        {
                            foreach (DocumentDetailBatch documentDetailBatch in CompanyDatabase.DocumentDetailBatches.Where(ddb => ddb.DocumentDetailID == documentDetailID))
                            {
                                // The reversal flips the line's sign: "+" becomes "-" and any
                                // other value becomes "+"; "=" on the line or the header means no
                                // stock movement.
                                if (EditingDocumentDetail.StockTransactionType != "=" && DocumentHeader.StockTransactionType != "=")
                                    bfArticle.SetStock(licenseCanUseStock, Article.ID, DocumentHeader.SourceWarehouseID, DocumentHeader.TargetWarehouseID,
                                                        documentDetailBatch.Quantity, null, null, documentDetailBatch.ArticleBatchID, null,
                                                        EditingDocumentDetail.StockTransactionType == "+" ? "-" : "+",
                                                        (eTransactionType)DocumentHeader.TransactionType, (eEntityType)DocumentHeader.EntityType);

                                CompanyDatabase.DocumentDetailBatches.DeleteOnSubmit(documentDetailBatch);
                                CompanyDatabase.SubmitChanges();
                            }
                        }
                        else
                            EditingDocumentDetail.DocumentDetailBatches.Clear();

                        break;
                    }
                case eEditingType.DocumentDetailCompositionBatches:
                    {
                        articleComponent.editingDocumentDetailComponent.DocumentDetailCompositionBatches.Clear();

                        break;
                    }
            }

            // Only rows with a batch and a positive quantity are written.
            foreach (cBatch batch in listBatches.Where(b => b.ArticleBatch != null && b.Quantity > 0))
            {
                switch (EditingType)
                {
                    case eEditingType.DocumentDetailBatches:
                    case eEditingType.OrderImportArticle:
                    case eEditingType.StockImportArticle:
                    case eEditingType.DocumentImportArticle:
                        {
                            if (documentDetailID != null && documentDetailID > 0)
                            {
                                // New rows move stock with the line's own sign, the opposite of
                                // the reversal above.
                                if (EditingDocumentDetail.StockTransactionType != "=" && DocumentHeader.StockTransactionType != "=")
                                    bfArticle.SetStock(licenseCanUseStock, Article.ID, DocumentHeader.SourceWarehouseID, DocumentHeader.TargetWarehouseID,
                                                        batch.Quantity, null, null, batch.ArticleBatch.ID, null,
                                                        EditingDocumentDetail.StockTransactionType,
                                                        (eTransactionType)DocumentHeader.TransactionType, (eEntityType)DocumentHeader.EntityType);

                                CompanyDatabase.DocumentDetailBatches.InsertOnSubmit(new DocumentDetailBatch()
                                {
                                    DocumentDetailID = (int)documentDetailID,
                                    ArticleBatchID = batch.ArticleBatch.ID,
                                    Quantity = batch.Quantity,
                                    QuantityX = batch.QuantityX,
                                    QuantityY = batch.QuantityY,
                                    QuantityZ = batch.QuantityZ
                                });
                                CompanyDatabase.SubmitChanges();
                            }
                            else
                                EditingDocumentDetail.DocumentDetailBatches.Add(new cEditingDocumentDetailBatch() { ArticleBatchID = batch.ArticleBatch.ID, Quantity = batch.Quantity, QuantityX = batch.QuantityX, QuantityY = batch.QuantityY, QuantityZ = batch.QuantityZ });

                            break;
                        }
                    case eEditingType.DocumentDetailCompositionBatches:
                        {
                            articleComponent.editingDocumentDetailComponent.DocumentDetailCompositionBatches.Add(new cEditingDocumentDetailComponentBatch() { ID = batch.ID, ArticleBatchID = batch.ArticleBatch.ID, Quantity = batch.Quantity, QuantityX = batch.QuantityX, QuantityY = batch.QuantityY, QuantityZ = batch.QuantityZ });
                            break;
                        }
                }
            }

            // With CallDetailConfirmation=1 the parent either refreshes the editing line or
            // confirms it; otherwise the OnConfirmFunction query value or a default action
            // follows.
            if (Request.QueryString["CallDetailConfirmation"] == "1")
            {
                if (quantityWasChanged)
                    Window.ExecuteJavascript(Window.ParentID, "RefreshEditingDetail()", Window.ID);
                else
                    Window.ExecuteJavascript(Window.ParentID, "ConfirmDetails()", Window.ID);
            }
            else if (quantityWasChanged)
            {
                // With no function named, only DocumentDetailBatches refreshes the parent's
                // document content.
                if (Request.QueryString["OnConfirmFunction"] == null)
                {
                    if (EditingType == eEditingType.DocumentDetailBatches)
                        Window.ExecuteJavascript(Window.ParentID, "RefreshDocumentContent();", Window.ID);
                }
                else if (IsScriptFunctionName(Request.QueryString["OnConfirmFunction"]))
                    Window.ExecuteJavascript(Window.ParentID, string.Format("{0}();", Request.QueryString["OnConfirmFunction"]), Window.ID);
            }
            else
            {
                // With no function named and no quantity change, the popup closes itself for these
                // two types only.
                if (Request.QueryString["OnConfirmFunction"] == null)
                {
                    if (EditingType == eEditingType.DocumentDetailBatches || EditingType == eEditingType.DocumentImportArticle)
                        Window.Close();
                }
                else if (IsScriptFunctionName(Request.QueryString["OnConfirmFunction"]))
                    Window.ExecuteJavascript(Window.ParentID, string.Format("{0}();", Request.QueryString["OnConfirmFunction"]), Window.ID);
            }
            return true;
        }

        /// <summary>
        /// Accepts dotted script names such as "parent.Refresh_1" or "$app.ok" and rejects "a..b",
        /// "1x" or "Refresh()". char.IsLetterOrDigit also accepts non-ASCII letters.
        /// </summary>
        private static bool IsScriptFunctionName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return false;

            // Each dot-separated part must be non-empty, must not start with a digit and may hold
            // only letters, digits, "_" and "$".
            foreach (string part in name.Split('.'))
            {
                if (part.Length == 0 || char.IsDigit(part[0]))
                    return false;

                foreach (char c in part)
                    if (!char.IsLetterOrDigit(c) && c != '_' && c != '$')
                        return false;
            }

            return true;
        }
        #endregion

        #region cBatch nested class

        /// <summary>
        /// One table row: the batch it points to, its quantities and its own controls. Instances
        /// live in the session list, so the same control objects are reused across requests and
        /// DrawTable attaches the page's handlers to them.
        /// </summary>
        public class cBatch
        {
            /// <summary>
            /// Suffix of the control IDs and the Manual-mode sort key; set from the list count at
            /// creation and raised later when a designation is accepted.
            /// </summary>
            public int ID;

            public ArticleBatch ArticleBatch;
            /// <summary>
            /// Keeps the row shown in Manual mode even when its quantity is 0.
            /// </summary>
            public bool VisibleInManualMode;

            public int ArticleID;
            /// <summary>
            /// Format used for every quantity written into the row's boxes and stock label.
            /// </summary>
            public string QuantityFormat;

            public Label lblDesignation;
            public TextBox txtDesignation;
            public Label lblDesignationValidator;
            public Label lblValidity;
            public Image imgValidity;
            public Label lblStockReturnDate;
            public Label lblRemarks;

            /// <summary>
            /// Total for the row; for XYZ units the handlers keep it equal to
            /// QuantityX×QuantityY×QuantityZ.
            /// </summary>
            public double Quantity;
            public TextBox txtQuantity;
            public Label lblQuantityValidator;

            public double QuantityX;
            public TextBox txtQuantityX;
            public Label lblQuantityXValidator;

            public double QuantityY;
            public TextBox txtQuantityY;
            public Label lblQuantityYValidator;

            public double QuantityZ;
            public TextBox txtQuantityZ;
            public Label lblQuantityZValidator;

            public CheckBox cbMark;

            /// <summary>
            /// Stock in the source warehouse, set by UpdateList and shown only in FromStock mode.
            /// </summary>
            public double QuantityInStock;
            public Label lblQuantityInStock;

            /// <summary>
            /// 0 for rows with a batch, 1 for blank or cleared rows; both modes sort by it first.
            /// </summary>
            public int Priority;

            /// <summary>
            /// Creates the controls from the given batch and quantities; enabled sets whether the
            /// checkbox and designation box can be used, and quantity boxes are enabled only when
            /// their value is also positive.
            /// </summary>
            public cBatch(int articleID, int uniqueID, ArticleBatch articleBatch, double quantity, double quantityX, double quantityY, double quantityZ, string quantityFormat,
                            bool enabled, string imagesPath)
            {
                #region GUI

                ID = uniqueID;
                ArticleID = articleID;

                ArticleBatch = articleBatch;

                QuantityFormat = quantityFormat;

                cbMark = new CheckBox();
                // The ID suffix keeps control IDs distinct as long as row IDs are distinct at
                // creation.
                cbMark.ID = "cbMark" + ID;
                cbMark.CssClass = "cFormGenericCheckBox";
                cbMark.Checked = Quantity > 0;
                cbMark.Enabled = enabled;
                cbMark.AutoPostBack = true;

                lblDesignation = new Label();
                lblDesignation.ID = "lblDesignation" + ID;
                lblDesignation.CssClass = "cFormLabel";
                // Blank rows have no batch, so their labels and designation box start empty.
                if (articleBatch != null)
                    lblDesignation.Text = articleBatch.Designation;
                lblDesignation.Width = new System.Web.UI.WebControls.Unit(100, UnitType.Pixel);

                txtDesignation = new TextBox();
                txtDesignation.ID = "txtDesignation" + ID;
                txtDesignation.CssClass = "cFormGenericTextBox cUpperCase";
                if (articleBatch != null)
                    txtDesignation.Text = articleBatch.Designation;
                txtDesignation.MaxLength = 15;
                txtDesignation.Width = new System.Web.UI.WebControls.Unit(100, UnitType.Pixel);
                txtDesignation.Enabled = enabled;
                txtDesignation.AutoPostBack = true;

                lblDesignationValidator = new Label();
                lblDesignationValidator.ID = "lblDesignationValidator" + ID;
                lblDesignationValidator.CssClass = "cValidators";
                lblDesignationValidator.Text = "*";
                lblDesignationValidator.Visible = false;

                lblValidity = new Label();
                lblValidity.ID = "lblValidity" + ID;
                lblValidity.CssClass = "cFormLabel";
                if (articleBatch != null && articleBatch.Validity != null)
                    lblValidity.Text = ((DateTime)articleBatch.Validity).ToShortDateString();
                else
                    lblValidity.Text = "&nbsp;";

                imgValidity = new Image();
                imgValidity.ID = "imgValidity" + ID;
                imgValidity.ImageUrl = string.Format("{0}warningSmall.png", imagesPath);
                imgValidity.Visible = false;
                imgValidity.ImageAlign = ImageAlign.AbsMiddle;

                lblStockReturnDate = new Label();
                lblStockReturnDate.ID = "lblStockReturnDate" + ID;
                lblStockReturnDate.CssClass = "cFormLabel";
                if (articleBatch != null && articleBatch.StockReturnDate != null)
                    lblStockReturnDate.Text = Convert.ToDateTime(articleBatch.StockReturnDate).ToShortDateString();
                else
                    lblStockReturnDate.Text = "&nbsp;";

                lblRemarks = new Label();
                lblRemarks.ID = "lblRemarks" + ID;
                lblRemarks.CssClass = "cFormLabel";
                if (articleBatch != null && articleBatch.Remarks != "")
                    lblRemarks.Text = articleBatch.Remarks;
                else
                    lblRemarks.Text = "&nbsp;";
                lblRemarks.Width = new System.Web.UI.WebControls.Unit(100, UnitType.Pixel);

                lblQuantityInStock = new Label();
                lblQuantityInStock.ID = "lblQuantityInStock" + ID;
                lblQuantityInStock.Width = new System.Web.UI.WebControls.Unit(70, UnitType.Pixel);
                // Stock starts at 0 until UpdateList sets it.
                SetQuantityInStock(0);

                Quantity = quantity;
                txtQuantity = new TextBox();
                txtQuantity.ID = "txtQuantity" + ID;
                txtQuantity.CssClass = "cFormNumericTextBox";
                txtQuantity.Width = new System.Web.UI.WebControls.Unit(70, UnitType.Pixel);
                // On bools & evaluates both sides; the result equals that of &&.
                txtQuantity.Enabled = Quantity > 0 & enabled;
                txtQuantity.AutoPostBack = true;
                
                lblQuantityValidator = new Label();
                lblQuantityValidator.ID = "lblQuantityValidator" + ID;
                lblQuantityValidator.CssClass = "cValidators";
                lblQuantityValidator.Text = "*";
                lblQuantityValidator.Visible = false;

                QuantityX = quantityX;
                txtQuantityX = new TextBox();
                txtQuantityX.ID = "txtQuantityX" + ID;
                txtQuantityX.CssClass = "cFormNumericTextBox";
                txtQuantityX.Width = new System.Web.UI.WebControls.Unit(50, UnitType.Pixel);
                txtQuantityX.Enabled = QuantityX > 0 & enabled;
                txtQuantityX.AutoPostBack = true;

                lblQuantityXValidator = new Label();
                lblQuantityXValidator.ID = "lblQuantityXValidator" + ID;
                lblQuantityXValidator.CssClass = "cValidators";
                lblQuantityXValidator.Text = "*";
                lblQuantityXValidator.Visible = false;

                QuantityY = quantityY;
                txtQuantityY = new TextBox();
                txtQuantityY.ID = "txtQuantityY" + ID;
                txtQuantityY.CssClass = "cFormNumericTextBox";
                txtQuantityY.Width = new System.Web.UI.WebControls.Unit(50, UnitType.Pixel);
                txtQuantityY.Enabled = QuantityY > 0 & enabled;
                txtQuantityY.AutoPostBack = true;

                lblQuantityYValidator = new Label();
                lblQuantityYValidator.ID = "lblQuantityYValidator" + ID;
                lblQuantityYValidator.CssClass = "cValidators";
                lblQuantityYValidator.Text = "*";
                lblQuantityYValidator.Visible = false;

                QuantityZ = quantityZ;
                txtQuantityZ = new TextBox();
                txtQuantityZ.ID = "txtQuantityZ" + ID;
                txtQuantityZ.CssClass = "cFormNumericTextBox";
                txtQuantityZ.Width = new System.Web.UI.WebControls.Unit(50, UnitType.Pixel);
                txtQuantityZ.Enabled = QuantityZ > 0 & enabled;
                txtQuantityZ.AutoPostBack = true;

                lblQuantityZValidator = new Label();
                lblQuantityZValidator.ID = "lblQuantityZValidator" + ID;
                lblQuantityZValidator.CssClass = "cValidators";
                lblQuantityZValidator.Text = "*";
                lblQuantityZValidator.Visible = false;

                // Rows with a batch sort ahead of blank ones.
                Priority = ArticleBatch == null ? 1 : 0;

                // Fills the text boxes from the initial numbers.
                UpdateQuantityEditingFields();

                #endregion
            }

            /// <summary>
            /// Returns the row to a blank state. clearEditedDesignation false keeps the text the
            /// user typed, and changePriority false keeps the sort position, as
            /// txtDesignation_TextChanged needs; UpdateList's merge clears fully, so the row
            /// becomes a blank Priority 1 row.
            /// </summary>
            public void Clear(bool clearEditedDesignation, bool changePriority = true)
            {
                ArticleBatch = null;

                if (clearEditedDesignation)
                    txtDesignation.Text = "";

                lblDesignation.Text = "";
                lblValidity.Text = "&nbsp;";
                imgValidity.Visible = false;
                lblStockReturnDate.Text = "&nbsp;";
                lblRemarks.Text = "&nbsp;";

                Quantity = 0;
                QuantityX = 0;
                QuantityY = 0;
                QuantityZ = 0;

                if (changePriority)
                    Priority = 1;
                VisibleInManualMode = false;

                txtQuantity.Enabled = false;
                txtQuantityX.Enabled = false;
                txtQuantityY.Enabled = false;
                txtQuantityZ.Enabled = false;

                lblDesignationValidator.Visible = false;
                lblQuantityValidator.Visible = false;
                lblQuantityXValidator.Visible = false;
                lblQuantityYValidator.Visible = false;
                lblQuantityZValidator.Visible = false;

                UpdateQuantityEditingFields();
            }
            /// <summary>
            /// Must follow any change to the numbers, because only the text boxes are rendered and
            /// read back.
            /// </summary>
            public void UpdateQuantityEditingFields()
            {
                txtQuantity.Text = Quantity.ToString(QuantityFormat);
                txtQuantityX.Text = QuantityX.ToString(QuantityFormat);
                txtQuantityY.Text = QuantityY.ToString(QuantityFormat);
                txtQuantityZ.Text = QuantityZ.ToString(QuantityFormat);
            }

            /// <summary>
            /// Keeps the number and its formatted label together.
            /// </summary>
            public void SetQuantityInStock(double quantityInStock)
            {
                QuantityInStock = quantityInStock;
                lblQuantityInStock.Text = quantityInStock.ToString(QuantityFormat);
            }
        }
        #endregion
    }
}
