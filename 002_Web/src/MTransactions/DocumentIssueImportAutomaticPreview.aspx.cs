/*
 * Shows a paged, checkable preview of the articles queued for automatic import into the document
 * being issued, and hands the confirmed choice back to the window that opened it. The document
 * header, its foreign data and the import article list are read from session state in OnInit, and
 * the page closes if the header or list is missing. Every request redraws the table from those
 * session-held articles, and each article carries its own checkbox and validator label. Check
 * changes, the check-all buttons, paging and the RefreshList postback from the property dialogs
 * all revalidate and redraw. Confirm passes only when every checked matrix or magazine article has
 * its matrix or issue number set and at least one article is checked.
 */
namespace Web.MTransactions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Web.WebUserControls;

    public partial class DocumentIssueImportAutomaticPreview : WebUIBasePage
    {
        /// <summary>
        /// Cast from Session["Document"] and Session["DocumentForeign"] by LoadDocument; only the
        /// header is required for the page to stay open.
        /// </summary>
        private DorneTia.DocumentHeader DocumentHeader = null;
        private cDocumentForeign DocumentForeign = null;
        /// <summary>
        /// The shared import list from Session["DocumentImportAutomatic"]. Checkbox state and
        /// validator visibility are kept on these article objects, not on the page.
        /// </summary>
        private DocumentIssueImportAutomatic.cImportArticles ImportArticles = null;

        /// <summary>
        /// One-based page shown in the table. It is written to ViewState by every draw and read
        /// back on postback, because page fields do not survive between requests.
        /// </summary>
        private int CurrentPageNumber = 1;
        private const int RowsPerPage = 10;
        /// <summary>
        /// Set by each draw so the Last page command can jump to it; on postback the Page_Load draw
        /// runs before that command, so the value is current.
        /// </summary>
        private int PageCount = 0;

        protected override void OnInit(EventArgs e)
        {
            // Subscribed before base.OnInit so the handlers are in place before any postback event
            // is raised. Cancel is not wired here, because it closes the window through client
            // script set in Page_Load.
            this.wucButtonCheckAll.OnButtonClick += this.wucButton_OnCommand;
            this.wucButtonUncheckAll.OnButtonClick += this.wucButton_OnCommand;
            this.wucButtonConfirm.OnButtonClick += this.wucButton_OnCommand;

            base.OnInit(e);

            this.AddCSS(CurrentSession.Style.DocumentIssue);
            this.AddCSS(CurrentSession.Style.FileList);

            // If either session entry is missing, the dialog closes instead of rendering. The
            // short-circuit means the import list is not read when the document is already
            // missing.
            if (!this.LoadDocument() || !this.LoadImportArticles())
            {
                this.Window.Close();
                return;
            }
        }
        private bool LoadDocument()
        {
            if (Session["Document"] != null)
            {
                this.DocumentHeader = (DorneTia.DocumentHeader)Session["Document"];
                this.DocumentForeign = (cDocumentForeign)Session["DocumentForeign"];
            }

            // Success depends on the header alone. DocumentForeign can still be null when the
            // header is present.
            return this.DocumentHeader != null;
        }
        private bool LoadImportArticles()
        {
            if (Session["DocumentImportAutomatic"] != null)
            {
                this.ImportArticles = (DocumentIssueImportAutomatic.cImportArticles)Session["DocumentImportAutomatic"];
            }

            return this.ImportArticles != null;
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Cleared on every request so a warning or error shows only for the action that raised
            // it.
            this.wucMessagePanel1.ClearMessage();

            if (!this.IsPostBack)
            {
                this.wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = this.Window.GetCloseScript();
                this.wucButtonCheckAll.InitButton("CheckAll", "", Web.WebUserControls.wucButton.eType.Orange, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonUncheckAll.InitButton("UncheckAll", "", Web.WebUserControls.wucButton.eType.Orange, Web.WebUserControls.wucButton.eState.Enable);
                this.btnFirst.ImageUrl = this.CurrentSession.Style.ImagesPath + "ListFirst.gif";
                this.btnPrev.ImageUrl = this.CurrentSession.Style.ImagesPath + "ListPrev.gif";
                this.imgActual.ImageUrl = this.CurrentSession.Style.ImagesPath + "ListActual.gif";
                this.btnNext.ImageUrl = this.CurrentSession.Style.ImagesPath + "ListNext.gif";
                this.btnLast.ImageUrl = this.CurrentSession.Style.ImagesPath + "ListLast.gif";

                // Runs on first load only. When an article is invalid, this moves
                // CurrentPageNumber to that article's page and shows the error. No redraw is asked
                // for, because the table is drawn a few lines below.
                this.ValidateSelectedArticles(false);

                this.wucButtonConfirm.Linkbutton.Focus();
            }
            else
            {
                // Restores the page saved by the previous request's draw. Every request draws, so
                // the key is present on any postback.
                this.CurrentPageNumber = (int)this.ViewState["CurrentPageNumber"];
            }

            // The table must be rebuilt before SetEvents and before postback events are raised,
            // because the checkboxes and property buttons live inside its cells. Their changed and
            // command events are raised after Page_Load.
            this.DrawImportAutomaticPreviewTable();
            this.SetEvents();
            
            // Defines a client function named RefreshList that posts back through lbRefreshList.
            // The issue-number and matrix dialogs receive this name as OnConfirmFunction, so
            // confirming them refreshes this list.
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "RefreshList",
                string.Format("RefreshList=function tmpRefreshList() {{ {0}; }};\n",
                this.Page.ClientScript.GetPostBackEventReference(this.lbRefreshList, "")),
                true);

            // All pages need to delegate the Esc key stroke to close the page, since redirection between pages causes inherent focus bugs which impair correct triggering of the script
            this.OverrideFormKeyEscape(this.Window.GetCloseScript());
        }

        private void SetEvents()
        {
            // Handlers are attached on every request, because OnUnload removes them again at the
            // end of the request.
            foreach (DocumentIssueImportAutomatic.cImportArticle importArticle in this.ImportArticles.List)
            {
                importArticle.cbImport.CheckedChanged += new EventHandler(cbImport_CheckedChanged);
            }
        }
        /// <summary>
        /// The articles come from session state, so their checkbox objects can outlive this page
        /// instance. Removing the handler here keeps later requests from reaching a finished page
        /// or stacking duplicate handlers. The -= with a new delegate works because delegates with
        /// the same target and method compare equal.
        /// </summary>
        protected override void OnUnload(EventArgs e)
        {
            if (this.ImportArticles != null)
            {
                foreach (DocumentIssueImportAutomatic.cImportArticle importArticle in this.ImportArticles.List)
                {
                    importArticle.cbImport.CheckedChanged -= new EventHandler(cbImport_CheckedChanged);
                }
            }

            base.OnUnload(e);
        }
        protected void cbImport_CheckedChanged(Object sender, EventArgs e)
        {
            // Finds the article that owns the checkbox by reference. First throws if no article
            // owns the sender.
            DocumentIssueImportAutomatic.cImportArticle importArticle = this.ImportArticles.List.Where(ia => ia.cbImport == (CheckBox)sender).First();

            // Only the toggled article is revalidated: checking a matrix article with no matrix
            // chosen shows its label, and unchecking hides it. The page number is not changed.
            this.ValidateSpecificImportArticle(importArticle);

            this.DrawImportAutomaticPreviewTable();
        }
        private void DrawImportAutomaticPreviewTable()
        {
            #region Cria Cabeçalho

            bool TableRowColor = true;

            // The whole table is rebuilt on each call, so the header is added again after the rows
            // are cleared.
            this.TABLEImportAutomatic.Rows.Clear();

            HtmlTableRow headerRow = new HtmlTableRow();
            headerRow.Attributes.Add("class", "FileListHeaderRow");

            HTMLTools.AddCell(headerRow, "cDocumentIssueImportStockImport", Resource.GetString("DocumentIssueImportStockImport"), "center");
            HTMLTools.AddCell(headerRow, "cDocumentIssueImportStockArticleCode", Resource.GetString("DocumentIssueDetailsArticleCode"), "center");
            HTMLTools.AddCell(headerRow, "cDocumentIssueImportStockArticleDesignation", Resource.GetString("DocumentIssueDetailsArticleDesignation"), "center");
            HtmlTableCell cellTDEntityCode = HTMLTools.AddCell(headerRow, "cDocumentIssueDocumentDetailEntityCode", Resource.GetString("DocumentIssueDetailsEntityCode"), "center");
            HtmlTableCell cellTDEntityName = HTMLTools.AddCell(headerRow, "cDocumentIssueDocumentDetailEntityName", Resource.GetString("DocumentIssueDetailsEntityName"), "center");
            HTMLTools.AddCell(headerRow, "cDocumentIssueDocumentDetailUnit", Resource.GetString("DocumentIssueDetailsUnit"), "center");
            HTMLTools.AddCell(headerRow, "cDocumentIssueDocumentDetailUnitaryPrice", Resource.GetString("DocumentIssueDetailsUnitaryPrice"), "center");
            HTMLTools.AddCell(headerRow, "cDocumentIssueDocumentDetailQuantity", Resource.GetString("DocumentIssueDetailsQuantity"), "center");
            HTMLTools.AddCell(headerRow, "cDocumentIssueImportStockProperties", Resource.GetString("DocumentIssueImportStockProperties"), "center");

            // The entity header cells stay in the row but are hidden unless the document is a
            // global order. Each data row hides its entity cells the same way.
            cellTDEntityCode.Visible = (this.DocumentHeader.InternalType == (byte)eDocumentInternalType.GlobalOrder);
            cellTDEntityName.Visible = (this.DocumentHeader.InternalType == (byte)eDocumentInternalType.GlobalOrder);

            this.TABLEImportAutomatic.Rows.Add(headerRow);

            #endregion

            // Integer ceiling of count / RowsPerPage: 25 articles give 1 + 24 / 10 = 3 pages and
            // 20 give 1 + 19 / 10 = 2. An empty list gives 1 + (-1) / 10 = 1, because C# integer
            // division truncates toward zero.
            int NumberOfPages = 1 + (this.ImportArticles.List.Count() - 1) / RowsPerPage;

            if ((double)NumberOfPages != NumberOfPages)
            {
                NumberOfPages++;
            }

            this.PageCount = NumberOfPages;

            // Clamps the page into 1..NumberOfPages. Previous from page 1 gives 0 and becomes 1,
            // and Next past the end falls back to the last page, because Paging_OnCommand does no
            // bounds checks.
            if (this.CurrentPageNumber > NumberOfPages)
            {
                this.CurrentPageNumber = this.PageCount;
            }

            if (this.CurrentPageNumber < 1)
            {
                this.CurrentPageNumber = 1;
            }

            // Persists the clamped page for the next postback.
            this.ViewState["CurrentPageNumber"] = this.CurrentPageNumber;
            this.lblPageCount.Text = String.Format("{0} / {1}", this.CurrentPageNumber, NumberOfPages);

            this.btnFirst.Enabled = this.CurrentPageNumber > 1;
            this.btnFirst.CssClass = (this.CurrentPageNumber > 1 ? "FileListDivInlineOn" : "FileListDivInlineOff");

            this.btnPrev.Enabled = this.CurrentPageNumber > 1;
            this.btnPrev.CssClass = (this.CurrentPageNumber > 1 ? "FileListDivInlineOn" : "FileListDivInlineOff");

            this.btnNext.Enabled = this.CurrentPageNumber < NumberOfPages;
            this.btnNext.CssClass = (this.CurrentPageNumber < NumberOfPages ? "FileListDivInlineOn" : "FileListDivInlineOff");

            this.btnLast.Enabled = this.CurrentPageNumber < NumberOfPages;
            this.btnLast.CssClass = (this.CurrentPageNumber < NumberOfPages ? "FileListDivInlineOn" : "FileListDivInlineOff");

            Web.BusinessFunctions.BFArticle bfArticle = new Web.BusinessFunctions.BFArticle(this.CompanyDatabase, this.generalConfiguration);

            // Rows are ordered by the detail's SortOrder and then sliced. Page 3 skips 10 * (3 -
            // 1) = 20 articles and takes the next 10.
            foreach (DocumentIssueImportAutomatic.cImportArticle importArticle in this.ImportArticles.List.OrderBy(ia => ia.EditingDocumentDetail.SortOrder).Skip(RowsPerPage * (CurrentPageNumber - 1)).Take(RowsPerPage))
            {
                HtmlTableRow TR = HTMLTools.CreateNewRow(TableRowColor, false, "");
                TableRowColor = !TableRowColor;

                #region Adiciona Celulas a Linha

                // The article's own checkbox control is placed in the cell, so its Checked state
                // and changed event stay tied to that session-held article.
                HTMLTools.AddCell(TR, "cDocumentIssueImportAutomaticImport", "center", importArticle.cbImport);
                HTMLTools.AddCell(TR, "cDocumentIssueImportAutomaticArticleCode", bfArticle.GetCodeForArticleIncludingType(importArticle.EditingDocumentDetail.Article, importArticle.EditingDocumentDetail.ArticleMatrixID, importArticle.EditingDocumentDetail.ArticleIssueNumber), "left");

                string formatedDesignation = bfArticle.GetDesignationForArticleIncludingType(importArticle.EditingDocumentDetail.Article, importArticle.EditingDocumentDetail.ArticleMatrixID, importArticle.EditingDocumentDetail.ArticleIssueNumber, null, null, null, null);
                string tdValue = formatedDesignation;

                // Only the cell text is cut to 30 characters. The title attribute keeps the full
                // designation as a tooltip.
                if (tdValue.Length > 30)
                {
                    tdValue = tdValue.Substring(0, 30);
                }

                HTMLTools.AddCell(TR, "cDocumentIssueImportAutomaticArticleDesignation", tdValue, "left").Attributes.Add("title", formatedDesignation);

                HtmlTableCell cellEntityCode, cellEntityName;

                // Articles with an entity show its code and a name cut to 20 characters, with the
                // full name as the tooltip.
                if (importArticle.Entity != null)
                {
                    string entityName = importArticle.Entity.Name;

                    if (entityName.Length > 20)
                    {
                        entityName = entityName.Substring(0, 20);
                    }

                    cellEntityCode = HTMLTools.AddCell(TR, "cDocumentIssueImportAutomaticEntityCode", importArticle.Entity.Code.ToString(), "right");
                    cellEntityName = HTMLTools.AddCell(TR, "cDocumentIssueImportAutomaticEntityName", entityName, "left");
                    cellEntityName.Attributes.Add("title", importArticle.Entity.Name);
                }
                else
                {
                    // Empty cells are still added, so every row has the same number of cells as
                    // the header.
                    cellEntityCode = HTMLTools.AddCell(TR, "cDocumentIssueImportAutomaticEntityCode", "", "right");
                    cellEntityName = HTMLTools.AddCell(TR, "cDocumentIssueImportAutomaticEntityName", "", "left");
                }

                HTMLTools.AddCell(TR, "cDocumentIssueImportAutomaticUnit", importArticle.EditingDocumentDetail.Unit.UnitCode, "center").Attributes.Add("title", String.Format("{0} - {1}", importArticle.EditingDocumentDetail.Unit.UnitCode, importArticle.EditingDocumentDetail.Unit.Designation));

                // Descriptive lines get an empty price cell. Otherwise the price before discounts
                // is shown with or without taxes, following the header's PricesIncludeTax, and
                // uses the document currency's article decimals.
                if (!importArticle.EditingDocumentDetail.IsDescriptive)
                {
                    decimal unitaryPrice;

                    if (this.DocumentHeader.PricesIncludeTax)
                    {
                        unitaryPrice = importArticle.EditingDocumentDetail.UnitaryPriceWithTaxesBeforeDiscounts;
                    }
                    else
                    {
                        unitaryPrice = importArticle.EditingDocumentDetail.UnitaryPriceWithoutTaxesBeforeDiscounts;
                    }

                    HTMLTools.AddCell(TR, "cDocumentIssueDocumentDetailUnitaryPrice", unitaryPrice.ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.ArticleDecimals)), "right");
                }
                else
                {
                    HTMLTools.AddCell(TR, "cDocumentIssueDocumentDetailUnitaryPrice", "", "right");
                }

                // Quantity uses the configured number of quantity decimals, independent of the
                // currency.
                HTMLTools.AddCell(TR, "cDocumentIssueImportAutomaticQuantity", importArticle.EditingDocumentDetail.Quantity.ToString(Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals)), "right");
                this.AddCellProperties(TR, "cDocumentIssueImportAutomaticProperties", importArticle, "center");

                // The entity columns are shown only for global orders. This matches the header
                // cells so the columns stay aligned.
                cellEntityCode.Visible = (this.DocumentHeader.InternalType == (byte)eDocumentInternalType.GlobalOrder);
                cellEntityName.Visible = (this.DocumentHeader.InternalType == (byte)eDocumentInternalType.GlobalOrder);

                #endregion

                this.TABLEImportAutomatic.Rows.Add(TR);
            }
        }
        /// <summary>
        /// Builds the last cell of a row. It starts with a non-breaking space, adds a property
        /// button for magazine or matrix articles, and ends with the article's validator label.
        /// Other article types get only the space and the label.
        /// </summary>
        private void AddCellProperties(HtmlTableRow TR, String CSSClass, DocumentIssueImportAutomatic.cImportArticle importArticle, String ContentAlignment)
        {
            HtmlTableCell propertyCell = new HtmlTableCell();
            propertyCell.Controls.Add(new LiteralControl("&nbsp;"));
            propertyCell.Attributes.Add("class", CSSClass);
            propertyCell.Attributes.Add("align", ContentAlignment);

            switch ((eArticleType)importArticle.EditingDocumentDetail.Article.ArticleType)
            {
                case eArticleType.Magazine:
                    // The ID prefix includes the type, so each button's control ID is distinct per
                    // article and type and stays the same across redraws. A postback can then be
                    // matched to the recreated button.
                    this.AddDocumentDetailProperty("Magazine" + importArticle.UniqueID, propertyCell, "DocumentIssueIssueNumber.png", "DetailPropertyMagazine", importArticle.UniqueID, "DocumentIssuePropertyMagazine");
                    break;
                case eArticleType.Matrix:
                    this.AddDocumentDetailProperty("Matrix" + importArticle.UniqueID, propertyCell, "DocumentIssueMatrix.png", "DetailPropertyMatrix", importArticle.UniqueID, "DocumentIssuePropertyMatrix");
                    break;
            }

            propertyCell.Controls.Add(importArticle.lblPropertiesValidator);

            TR.Cells.Add(propertyCell);
        }
        private void AddDocumentDetailProperty(string UniqueID, HtmlTableCell Cell, string ImageName, string CommandName, string CommandArgument, string TooltipResourceID)
        {
            ImageButton detailProperty = new ImageButton();

            // For example, a UniqueID of "Magazine" plus the article's UniqueID gives the ID
            // "DetailPropertyMagazine" plus that UniqueID.
            detailProperty.ID = "DetailProperty" + UniqueID.ToString();
            detailProperty.ImageUrl = String.Format("{0}{1}", this.CurrentSession.Style.ImagesPath, ImageName);
            // cancelBubble stops the click from reaching enclosing elements before the explicit
            // postback to this button is issued.
            detailProperty.OnClientClick = String.Format("event.cancelBubble = true; {0};", this.Page.ClientScript.GetPostBackEventReference(detailProperty, ""));
            detailProperty.CommandName = CommandName;
            detailProperty.CommandArgument = CommandArgument;
            detailProperty.ToolTip = Resource.GetString(TooltipResourceID);
            // Keeps page validators from blocking the click.
            detailProperty.CausesValidation = false;
            // Routes the click into the shared command dispatcher, using the CommandName and the
            // article's UniqueID as the argument. The button is recreated on each draw, so this
            // handler is attached again every time.
            detailProperty.Command += new CommandEventHandler((sender, e) => this.wucButton_OnCommand(e.CommandName, e.CommandArgument.ToString()));
            Cell.Controls.Add(detailProperty);
        }
        /// <summary>
        /// Only changes the page number and redraws. Out-of-range values from Previous or Next are
        /// corrected by the clamp in the draw.
        /// </summary>
        protected void Paging_OnCommand(Object sender, CommandEventArgs e)
        {
            switch (e.CommandName)
            {
                case "DocumentDetailsFirstPage":
                    CurrentPageNumber = 1;
                    break;
                case "DocumentDetailsPreviousPage":
                    CurrentPageNumber--;
                    break;
                case "DocumentDetailsNextPage":
                    CurrentPageNumber++;
                    break;
                case "DocumentDetailsLastPage":
                    CurrentPageNumber = this.PageCount;
                    break;
            }

            this.DrawImportAutomaticPreviewTable();
        }

        /// <summary>
        /// Sets every article's checkbox, not just those on the current page. Revalidation can move
        /// CurrentPageNumber to the first invalid article's page, and the redraw that follows then
        /// shows that page.
        /// </summary>
        private void CheckAll(bool check)
        {
            foreach (DocumentIssueImportAutomatic.cImportArticle ia in this.ImportArticles.List)
            {
                ia.cbImport.Checked = check;
            }

            this.ValidateSelectedArticles(false);
            this.DrawImportAutomaticPreviewTable();
        }

        /// <summary>
        /// Shared by the wucButton events and the property image buttons. Unknown command names are
        /// ignored.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm": this.ConfirmForm(); return;
                case "CheckAll": this.CheckAll(true); return;
                case "UncheckAll": this.CheckAll(false); return;
                case "DetailPropertyMagazine": this.ShowImportArticleIssueNumber(argument); return;
                case "DetailPropertyMatrix": this.ShowImportArticleMatrix(argument); return;
            }
        }

        /// <summary>
        /// Puts the chosen article in Session["DocumentImportAutomaticDetail"] for the dialog to
        /// edit. The dialog opens in the automatic-import editing mode and calls RefreshList on
        /// confirm. First throws if no article has the given UniqueID.
        /// </summary>
        private void ShowImportArticleIssueNumber(string UniqueID)
        {
            DocumentIssueImportAutomatic.cImportArticle importArticle = this.ImportArticles.List.Where(ia => ia.UniqueID == UniqueID).First();

            Session["DocumentImportAutomaticDetail"] = importArticle;

            this.Window.Open("DocumentIssueDocumentDetailIssueNumber", Resource.GetFormatedString("DocumentIssueDocumentDetailIssueNumber", new object[] { importArticle.EditingDocumentDetail.Article.Designation }), String.Format("{0}DocumentIssueDocumentDetailIssueNumber.aspx?type={1}&OnConfirmFunction=RefreshList", CurrentSession.Path.HTTP.MTransactions, (byte)DocumentIssueDocumentDetailIssueNumber.eEditingType.AutomaticImportArticle), 410, 165, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
        }
        /// <summary>
        /// Same flow as the issue-number dialog, but for choosing the matrix of a matrix article.
        /// </summary>
        private void ShowImportArticleMatrix(string UniqueID)
        {
            DocumentIssueImportAutomatic.cImportArticle importArticle = this.ImportArticles.List.Where(ia => ia.UniqueID == UniqueID).First();

            Session["DocumentImportAutomaticDetail"] = importArticle;

            this.Window.Open("DocumentIssueDocumentDetailMatrix", Resource.GetFormatedString("DocumentIssueDocumentDetailMatrix", new object[] { importArticle.EditingDocumentDetail.Article.Designation }), String.Format("{0}DocumentIssueDocumentDetailMatrix.aspx?type={1}&OnConfirmFunction=RefreshList", CurrentSession.Path.HTTP.MTransactions, (byte)DocumentIssueDocumentDetailMatrix.eEditingType.AutomaticImportArticle), 230, 200, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
        }

        private void ConfirmForm()
        {
            // Passing true redraws the table on the page of the first invalid article, so the user
            // sees its validator label along with the error message.
            if(!this.ValidateSelectedArticles(true))
            {
                return;
            }

            // A valid list can still have nothing checked. In that case only a warning is shown
            // and the window stays open.
            if (this.ImportArticles.List.Where(ia => ia.cbImport.Checked == true).Any() == false)
            {
                this.wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueImportAutomaticNoneSelected"), false);
                return;
            }

            // Runs a script in the window named by the DocumentsWindowID query value. The script
            // is the clean-close script for this window's parent followed by a call to
            // ImportAutomatic(). The selections remain on the article objects in
            // Session["DocumentImportAutomatic"].
            this.Window.ExecuteJavascript(this.Request.QueryString["DocumentsWindowID"], String.Format("{0};{1};", this.Window.GetCleanCloseScript(this.Window.ParentID), "ImportAutomatic()"), this.Window.ID);
        }

        /// <summary>
        /// The RefreshList script posts back through lbRefreshList after a property dialog is
        /// confirmed. This handler revalidates all articles, since a matrix or issue number may now
        /// be set, and then redraws.
        /// </summary>
        protected void lbRefreshList_Command(object sender, CommandEventArgs e)
        {
            this.ValidateSelectedArticles(false);
            this.DrawImportAutomaticPreviewTable();
        }

        /// <summary>
        /// Validates every article so each invalid one shows its label, but only the first invalid
        /// one sets CurrentPageNumber. The page is the ceiling of its one-based position i divided
        /// by RowsPerPage, counted in list order. Returns whether all articles are valid.
        /// </summary>
        private bool ValidateSelectedArticles(bool RefreshListIfInvalid)
        {
            bool AllArticlesAreValid = true;
            int i = 1;

            foreach (DocumentIssueImportAutomatic.cImportArticle importArticle in this.ImportArticles.List)
            {
                if (!this.ValidateSpecificImportArticle(importArticle))
                {
                    if (AllArticlesAreValid)
                    {
                        // Integer page for position i. If the division leaves a remainder, the
                        // next line adds one. For example, i = 10 gives 1 with no remainder, so
                        // page 1, while i = 11 gives 1 plus a remainder, so page 2, and i = 1
                        // gives 0 plus a remainder, so page 1.
                        this.CurrentPageNumber = i / RowsPerPage;

                        if ((i / RowsPerPage) != (decimal)i / RowsPerPage)
                        {
                            this.CurrentPageNumber++;
                        }

                        this.ViewState["CurrentPageNumber"] = this.CurrentPageNumber;
                        AllArticlesAreValid = false;
                    }
                }

                i++;
            }

            // Callers that redraw on their own pass false, so the table is not drawn twice. The
            // error message is shown either way.
            if (!AllArticlesAreValid)
            {
                if (RefreshListIfInvalid)
                {
                    this.DrawImportAutomaticPreviewTable();
                }

                this.wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);
            }

            return AllArticlesAreValid;
        }

        /// <summary>
        /// Hides the article's label and then re-derives it. Unchecked articles are always valid. A
        /// checked matrix article needs ArticleMatrixID, and a checked magazine article needs
        /// ArticleIssueNumberID. For example, a checked matrix article with a null ArticleMatrixID
        /// gets its label shown and returns false.
        /// </summary>
        private bool ValidateSpecificImportArticle(DocumentIssueImportAutomatic.cImportArticle importArticle)
        {
            importArticle.lblPropertiesValidator.Visible = false;

            if (!importArticle.cbImport.Checked)
            {
                return true;
            }

            Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

            if (!importArticle.lblPropertiesValidator.Visible && importArticle.EditingDocumentDetail.Article.ArticleType == (int)eArticleType.Matrix && !importArticle.EditingDocumentDetail.ArticleMatrixID.HasValue)
            {
                importArticle.lblPropertiesValidator.Visible = true;
                return false;
            }
            else if (!importArticle.lblPropertiesValidator.Visible && importArticle.EditingDocumentDetail.Article.ArticleType == (int)eArticleType.Magazine && !importArticle.EditingDocumentDetail.ArticleIssueNumberID.HasValue)
            {
                importArticle.lblPropertiesValidator.Visible = true;
                return false;
            }

            return true;
        }
    }
}
