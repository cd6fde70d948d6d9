/*
 * Previews the articles held in Session for an import into a document being issued, lets the user
 * choose which to import, and hands the confirmed choice back to the documents window. OnInit
 * loads the document header and the import list from Session and closes the window if either is
 * missing. Each request, Page_Load applies any sort request, restores the current page, rebuilds
 * the table and attaches the article checkbox handlers, which OnUnload detaches again. Property
 * icons open dialogs that share the chosen article through Session, and several of them call back
 * through the client RefreshList function to revalidate and redraw. Confirm validates every
 * checked article, requires at least one, stores the two option checkboxes on the list and calls
 * ImportStock() in the documents window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using Web.WebUserControls;
using DorneTia;

namespace Web.MTransactions
{
    public partial class DocumentIssueImportStockPreview : WebUIBasePage
    {
        #region Members
        /// <summary>
        /// Session keys under which the sort field and direction are kept as bytes between
        /// requests; CheckSort reads and rewrites both on every request.
        /// </summary>
        private string SESSION_NAME_SORT_FIELD = "DocumentIssueImportStockPreviewSessionNameSortField";
        private string SESSION_NAME_SORT_DIRECTION = "DocumentIssueImportStockPreviewSessionNameSortDirection";
        /// <summary>
        /// Read from Session in LoadDocument; the batch icon rule and the serial-number, batch and
        /// composition validations depend on its type and transaction settings.
        /// </summary>
        private DocumentHeader DocumentHeader;
        /// <summary>
        /// Read from Session in LoadImportArticles; its List order is the validation order, while
        /// GetSortedList gives the display order.
        /// </summary>
        private DocumentIssueImportStock.cImportArticles ImportArticles;
        /// <summary>
        /// Page size used both to slice the table and to work out which page holds the first
        /// invalid article.
        /// </summary>
        private const int RowsPerPage = 10;
        /// <summary>
        /// One-based page number, saved to ViewState on every draw and read back in Page_Load on
        /// postbacks.
        /// </summary>
        private int CurrentPageNumber = 1;
        /// <summary>
        /// Set on every draw; the Last page command relies on the draw that Page_Load already did
        /// in the same request.
        /// </summary>
        private int PageCount;
        #endregion

        #region Page Events

        protected override void OnInit(EventArgs e)
        {
            // All three buttons share one dispatcher that switches on the command name; Cancel
            // gets a client-side close script instead.
            wucButtonCheckAll.OnButtonClick += wucButton_OnCommand;
            wucButtonUncheckAll.OnButtonClick += wucButton_OnCommand;
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;

            base.OnInit(e);

            AddCSS(CurrentSession.Style.DocumentIssue);
            AddCSS(CurrentSession.Style.FileList);

            // LoadDocument runs first, so a missing document closes the window without reading the
            // import list.
            if (!LoadDocument() || !LoadImportArticles())
            {
                Window.Close();
                return;
            }
        }
        
        /// <summary>
        /// Returns false when Session has no document; a non-null value of another type makes the
        /// cast throw.
        /// </summary>
        private bool LoadDocument()
        {
            if (Session["Document"] != null)
            {
                DocumentHeader = (DocumentHeader) Session["Document"];
            }
            return DocumentHeader != null;
        }

        private bool LoadImportArticles()
        {
            if (Session["DocumentImportStock"] != null)
            {
                ImportArticles = (DocumentIssueImportStock.cImportArticles) Session["DocumentImportStock"];
            }
            return ImportArticles != null;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared on every request so that only messages raised during this request are shown.
            wucMessagePanel1.ClearMessage();
            // Runs before any drawing, so a header click posted in hfSort is reflected in the
            // table built below.
            CheckSort();

            if (!IsPostBack)
            {
                //configura página
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();
                wucButtonCheckAll.InitButton("CheckAll", "", wucButton.eType.Orange, wucButton.eState.Enable);
                wucButtonUncheckAll.InitButton("UncheckAll", "", wucButton.eType.Orange, wucButton.eState.Enable);
                btnFirst.ImageUrl = CurrentSession.Style.ImagesPath + "ListFirst.gif";
                btnPrev.ImageUrl = CurrentSession.Style.ImagesPath + "ListPrev.gif";
                imgActual.ImageUrl = CurrentSession.Style.ImagesPath + "ListActual.gif";
                btnNext.ImageUrl = CurrentSession.Style.ImagesPath + "ListNext.gif";
                btnLast.ImageUrl = CurrentSession.Style.ImagesPath + "ListLast.gif";
                cbAddQuantities.Checked = true;
                cbAffectStock.Checked = true;
                // Validates without redrawing because the table is drawn right after; it may move
                // the start page to the first invalid article and show the error message.
                ValidateSelectedArticles(false);

                wucButtonConfirm.Linkbutton.Focus();
            }
            else
            {
                // On postbacks the page comes from ViewState, where DrawImportStockPreviewTable
                // stored it, so paging survives round trips.
                CurrentPageNumber = (int)ViewState["CurrentPageNumber"];
            }

            // The table rows are dynamic and are rebuilt on every request, so only the current
            // page's checkboxes and property buttons are in the control tree when postback events
            // are raised.
            DrawImportStockPreviewTable();
            // Attaches the handler to every article's checkbox on every request; OnUnload detaches
            // them again.
            SetEvents();

            // Defines the client function RefreshList, which posts back through lbRefreshList; the
            // sort links and the dialogs opened with OnConfirmFunction=RefreshList call it to
            // trigger lbRefreshList_Command.
            Page.ClientScript.RegisterClientScriptBlock(GetType(), "RefreshList",
               string.Format("RefreshList=function tmpRefreshList() {{ {0}; }};\n", Page.ClientScript.GetPostBackEventReference(lbRefreshList, "")), true);
            
            // The Escape key closes the window, the same as Cancel.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Works out the sort order. The previous field comes from Session; when hfSort holds a
        /// column value, the same column toggles the direction and a new column starts ascending.
        /// Example: with Code ascending, a click on Code gives Code descending, and a click on
        /// Designation gives Designation ascending. A value matching neither column leaves the
        /// field unchanged and so toggles the direction.
        /// </summary>
        private void CheckSort()
        {
            DocumentIssueImportStock.eSortField oldSortField = ImportArticles.SortField;

            if (Session[SESSION_NAME_SORT_FIELD] != null)
            {
                // The stored field serves only as the comparison value; ImportArticles.SortField
                // itself is not overwritten from Session.
                oldSortField = (DocumentIssueImportStock.eSortField)Convert.ToByte(Session[SESSION_NAME_SORT_FIELD]);
            }
            if (Session[SESSION_NAME_SORT_DIRECTION] != null)
            {
                ImportArticles.SortDirection = (SortDirection)Convert.ToByte(Session[SESSION_NAME_SORT_DIRECTION]);
            }
            if (hfSort.Value.HasContent())
            {
                if (hfSort.Value == DocumentIssueImportStock.eSortField.Code.AsValuedString())
                {
                    ImportArticles.SortField = DocumentIssueImportStock.eSortField.Code;
                }
                else if (hfSort.Value == DocumentIssueImportStock.eSortField.Designation.AsValuedString())
                {
                    ImportArticles.SortField = DocumentIssueImportStock.eSortField.Designation;
                }

                if (ImportArticles.SortField == oldSortField)
                {
                    ImportArticles.SortDirection = (ImportArticles.SortDirection == SortDirection.Ascending) ? SortDirection.Descending : SortDirection.Ascending;
                }
                else
                {
                    ImportArticles.SortDirection = SortDirection.Ascending;
                }
                // Cleared so the toggle applies once and a later postback does not flip the
                // direction again.
                hfSort.Value = "";
            }

            // Written back every request so the next request compares against the current choice.
            Session[SESSION_NAME_SORT_FIELD] = ImportArticles.SortField.AsByte();
            Session[SESSION_NAME_SORT_DIRECTION] = ImportArticles.SortDirection.AsByte();
        }

        private void SetEvents()
        {
            // Covers the whole list, not only the visible page.
            foreach (var importArticle in ImportArticles.List)
            {
                importArticle.cbImport.CheckedChanged += cbImport_CheckedChanged;
            }
        }

        protected override void OnUnload(EventArgs e)
        {
            // The checkboxes outlive this page in Session, so the handlers attached in SetEvents
            // are removed when the request ends.
            if (ImportArticles != null)
            {
                foreach (var importArticle in ImportArticles.List)
                {
                    importArticle.cbImport.CheckedChanged -= cbImport_CheckedChanged;
                }
            }
            base.OnUnload(e);
        }

        #endregion

        #region Events
        /// <summary>
        /// Finds the article that owns the sending checkbox by reference; First throws if none
        /// matches. Only that article is revalidated, so its validator label reflects the new
        /// state, and then the table is redrawn.
        /// </summary>
        protected void cbImport_CheckedChanged(object sender, EventArgs e)
        {
            DocumentIssueImportStock.cImportArticle importArticle = ImportArticles.List.Where(ia => ia.cbImport == sender).First();
            ValidateSpecificImportArticle(importArticle);
            DrawImportStockPreviewTable();
        }
        #endregion

        #region Drawing

        /// <summary>
        /// Rebuilds the whole table: a header with sort links, the pager state, then one row per
        /// article of the current page in sorted order.
        /// </summary>
        private void DrawImportStockPreviewTable()
        {
            bool alternate = true;
            TABLEImportStock.Rows.Clear();

            //Headers
            var sortDirArrowImg = "<img src='" + CurrentSession.Style.ImagesPath
                + ((this.ImportArticles.SortDirection == SortDirection.Ascending) ? "FileListUpArrow.gif" : "FileListDownArrow.gif")
                + "' border='0' />";
            // Each header link writes its column value into hfSort and calls RefreshList, so
            // CheckSort picks the column up on the resulting postback; the arrow image appears
            // only on the active column.
            var onclick_Code = "onclick=\"document.getElementById('" + hfSort.ClientID + "').value='"
                                + DocumentIssueImportStock.eSortField.Code.AsValuedString() + "';RefreshList();\"";
            var onclick_Designation = "onclick=\"document.getElementById('" + hfSort.ClientID + "').value='"
               + DocumentIssueImportStock.eSortField.Designation.AsValuedString() + "';RefreshList();\"";
            var text_Code = "<a href='#' " + onclick_Code + ">" + Resource.GetString("DocumentIssueDetailsArticleCode") + " "
                + ((this.ImportArticles.SortField == DocumentIssueImportStock.eSortField.Code) ? sortDirArrowImg : "")+ "</a>";
            var text_Designation = "<a href='#' " + onclick_Designation + ">" + Resource.GetString("DocumentIssueDetailsArticleDesignation") + " "
                + ((this.ImportArticles.SortField == DocumentIssueImportStock.eSortField.Designation) ? sortDirArrowImg : "") + "</a>";
            var headerTR = new System.Web.UI.HtmlControls.HtmlTableRow();
            headerTR.Attributes.Add("class", "FileListHeaderRow");
            HTMLTools.AddCell(headerTR, "cDocumentIssueImportStockImport", Resource.GetString("DocumentIssueImportStockImport"), "center");
            HTMLTools.AddCell(headerTR, "cDocumentIssueImportStockArticleStock", text_Code, "center");
            HTMLTools.AddCell(headerTR, "cDocumentIssueImportStockArticleDesignation", text_Designation, "center");
            HTMLTools.AddCell(headerTR, "cDocumentIssueDocumentDetailUnit", Resource.GetString("DocumentIssueDetailsUnit"), "center");
            HTMLTools.AddCell(headerTR, "cDocumentIssueDocumentDetailQuantity", Resource.GetString("DocumentIssueDetailsQuantity"), "center");
            HTMLTools.AddCell(headerTR, "cDocumentIssueImportStockProperties", Resource.GetString("DocumentIssueImportStockProperties"), "center");
            TABLEImportStock.Rows.Add(headerTR);

            //Paging

            double pageCount = 1 + (double)((ImportArticles.List.Count() - 1) / RowsPerPage);
            // The page count computed just above is one plus a truncated integer quotient. For
            // example, 25 articles give 1 + 24/10 = 3, 20 give 1 + 19/10 = 2, and an empty list
            // gives 1 + (-1/10) = 1 + 0 = 1, so there is always at least one page.
            if (pageCount != (int)pageCount)
            {
                pageCount++;
            }
            PageCount = (int)pageCount;
            // Clamps the page number when it points past the end, for example after Next or after
            // the list shrank.
            if (CurrentPageNumber > pageCount)
            {
                CurrentPageNumber = PageCount;
            }

            // Keeps the page number at least 1, for example after Previous from the first page.
            if (CurrentPageNumber < 1)
            {
                CurrentPageNumber = 1;
            }

            // Saved here so that every path that draws, including paging and validation, persists
            // the page that was shown.
            ViewState["CurrentPageNumber"] = CurrentPageNumber;

            lblPageCount.Text = string.Format("{0} / {1}", CurrentPageNumber, pageCount);

            // First and Previous are active only after page 1, and Next and Last only before the
            // last page; each state also switches the CSS class.
            btnFirst.Enabled = (CurrentPageNumber > 1);
            btnFirst.CssClass = (CurrentPageNumber > 1) ? "FileListDivInlineOn" : "FileListDivInlineOff";
            btnPrev.Enabled = (CurrentPageNumber > 1);
            btnPrev.CssClass = (CurrentPageNumber > 1) ? "FileListDivInlineOn" : "FileListDivInlineOff";
            btnNext.Enabled = (CurrentPageNumber < pageCount);
            btnNext.CssClass = (CurrentPageNumber < pageCount) ? "FileListDivInlineOn" : "FileListDivInlineOff";
            btnLast.Enabled = (CurrentPageNumber < pageCount);
            btnLast.CssClass = (CurrentPageNumber < pageCount) ? "FileListDivInlineOn" : "FileListDivInlineOff";

            //Content

            BFArticle bfArticle = new BFArticle(CompanyDatabase, generalConfiguration);
           
            // Page n skips 10 × (n − 1) sorted articles and takes up to 10; on page 3 of 25 this
            // shows articles 21 to 25.
            foreach (DocumentIssueImportStock.cImportArticle importArticle in ImportArticles.GetSortedList(false).Skip(RowsPerPage * (CurrentPageNumber - 1)).Take(RowsPerPage))
            {
                // The flag alternates the row styling, starting with the first data row.
                System.Web.UI.HtmlControls.HtmlTableRow tr = HTMLTools.CreateNewRow(alternate, false, "");
                alternate = !alternate;

                // Places the article's own checkbox instance in the cell, so its checked state
                // stays on the article held in Session.
                HTMLTools.AddCell(tr, "cDocumentIssueImportStockImport", "center", new System.Web.UI.Control[] { importArticle.cbImport });
                HTMLTools.AddCell(tr, "cDocumentIssueImportStockArticleCode",
                    bfArticle.GetCodeForArticleIncludingType(importArticle.EditingDocumentDetail.Article,
                        importArticle.EditingDocumentDetail.ArticleMatrixID, importArticle.EditingDocumentDetail.ArticleIssueNumber),
                    "left");
                HTMLTools.AddCell(tr, "cDocumentIssueImportStockArticleDesignation",
                    bfArticle.GetDesignationForArticleIncludingType(importArticle.EditingDocumentDetail.Article,
                        importArticle.EditingDocumentDetail.ArticleMatrixID, importArticle.EditingDocumentDetail.ArticleIssueNumber, null, null, null, null),
                    "left");
                // Shows the unit code, with a tooltip of the code and the designation.
                HTMLTools.AddCell(tr, "cDocumentIssueDocumentDetailUnit", importArticle.EditingDocumentDetail.Unit.UnitCode, "center").Attributes.Add("title",
                    string.Format("{0} - {1}", importArticle.EditingDocumentDetail.Unit.UnitCode, importArticle.EditingDocumentDetail.Unit.Designation));

                // Formats the quantity with the configured number of decimals.
                HTMLTools.AddCell(tr, "cDocumentIssueDocumentDetailQuantity",
                    importArticle.EditingDocumentDetail.Quantity.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals)),
                    "right");

                AddCellProperties(tr, "cDocumentIssueImportOrdersProperties", importArticle, "center");
                    
                TABLEImportStock.Rows.Add(tr);
            }
        }

        /// <summary>
        /// Builds the properties cell. It starts with a non-breaking space so the cell is never
        /// empty, then adds one icon for the article type. A serial-number icon is added when the
        /// article has serial control and the serials and batches license option is present. A
        /// batch icon is added when the document type controls stock by batch, the article uses
        /// batch control and the same license option is present. Last comes the article's validator
        /// label, which ValidateSpecificImportArticle shows or hides.
        /// </summary>
        private void AddCellProperties(System.Web.UI.HtmlControls.HtmlTableRow TR, string CSSClass, DocumentIssueImportStock.cImportArticle importArticle, string ContentAlignment)
        {
            System.Web.UI.HtmlControls.HtmlTableCell CL = new System.Web.UI.HtmlControls.HtmlTableCell();

            CL.Controls.Add(new System.Web.UI.LiteralControl("&nbsp;"));
            CL.Attributes.Add("class", CSSClass);
            CL.Attributes.Add("align", ContentAlignment);

            // Article types other than magazine, composition and matrix add no type icon.
            switch((eArticleType)importArticle.EditingDocumentDetail.Article.ArticleType) 
            {
                case eArticleType.Magazine:
                    AddDocumentDetailProperty("Magazine" + importArticle.UniqueID, CL, "DocumentIssueIssueNumber.png",
                        "DetailPropertyMagazine", importArticle.UniqueID, "DocumentIssuePropertyMagazine");
                    break;
                case eArticleType.Composition:
                    AddDocumentDetailProperty("Composition" + importArticle.UniqueID, CL, "DocumentIssueComposition.png",
                        "DetailPropertyComposition", importArticle.UniqueID, "DocumentIssuePropertyComposition");
                    break;
                case eArticleType.Matrix:
                    AddDocumentDetailProperty("Matrix" + importArticle.UniqueID, CL, "DocumentIssueMatrix.png",
                        "DetailPropertyMatrix", importArticle.UniqueID, "DocumentIssuePropertyMatrix");
                    break;
            }

            // These icon conditions match the serial and batch validation branches, so a
            // validation failure there always has an icon the user can open.
            if (importArticle.EditingDocumentDetail.Article.TypeOfSerialNumber != (int)eTypeOfControlOfSerialNumber.None
                && CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches))
            {
                AddDocumentDetailProperty("SerialNumber" + importArticle.UniqueID, CL, "DocumentIssueSerialNumber.png",
                    "DetailPropertySerialNumber", importArticle.UniqueID, "DocumentIssuePropertySerialNumber");
            }
            if (DocumentHeader.DocumentType.StockControlByBatch
                && importArticle.EditingDocumentDetail.Article.ShouldDoStockControl == (int)eShouldDoStockControl.BatchControl
                && CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches))
            {
                AddDocumentDetailProperty("Batches" + importArticle.UniqueID, CL, "DocumentIssueBatches.png",
                    "DetailPropertyBatches", importArticle.UniqueID, "DocumentIssuePropertyBatches");
            }

            CL.Controls.Add(importArticle.lblPropertiesValidator);

            TR.Cells.Add(CL);
        }

        /// <summary>
        /// Creates one clickable property icon. Its ID combines the property name and the article's
        /// unique ID, for example "DetailProperty" + "Batches" + the ID, so each button is distinct
        /// and can be matched again on postback when the rows are rebuilt.
        /// </summary>
        private void AddDocumentDetailProperty(string UniqueID, System.Web.UI.HtmlControls.HtmlTableCell Cell, string ImageName, string CommandName, string CommandArgument, string TooltipResourceID)
        {
            ImageButton imgProperty = new ImageButton();
            imgProperty.ID = "DetailProperty" + UniqueID.ToString();
            imgProperty.ImageUrl = string.Format("{0}{1}", CurrentSession.Style.ImagesPath, ImageName);
            // cancelBubble stops the click from reaching enclosing elements before the script
            // posts back through this button.
            imgProperty.OnClientClick = string.Format("event.cancelBubble = true; {0};", Page.ClientScript.GetPostBackEventReference(imgProperty, ""));

            imgProperty.CommandName = CommandName;
            // The argument is the article's unique ID, which the Show methods use to find the
            // article again.
            imgProperty.CommandArgument = CommandArgument;
            imgProperty.ToolTip = Resource.GetString(TooltipResourceID);
            imgProperty.CausesValidation = false;

            // Relays the Command event into the same dispatcher as the toolbar buttons; because
            // Page_Load redraws the table before postback events are raised, the recreated button
            // exists to receive it.
            imgProperty.Command += new CommandEventHandler(delegate(object sender, CommandEventArgs e)
            {
                wucButton_OnCommand(e.CommandName, e.CommandArgument.ToString());
            });

            Cell.Controls.Add(imgProperty);
        }
                
        //Paging
        protected void Paging_OnCommand(object sender, CommandEventArgs e)
        {
            // Previous and Next only step the number; the redraw clamps it to 1..PageCount. Last
            // uses the PageCount set by the draw in Page_Load.
            switch (e.CommandName)
            {
                case "DocumentDetailsFirstPage":     { CurrentPageNumber = 1; break; }
                case "DocumentDetailsPreviousPage":  { CurrentPageNumber--; break; }
                case "DocumentDetailsNextPage":      { CurrentPageNumber++; break; }
                case "DocumentDetailsLastPage":      { CurrentPageNumber = PageCount; break; }
            }
            DrawImportStockPreviewTable();
        }

        #endregion

        #region Commands

        /// <summary>
        /// Sets every article, including those on other pages, then revalidates them all and
        /// redraws once; validation may move to the page of the first invalid article.
        /// </summary>
        private void CheckAll(bool check)
        {
            foreach (var ia in ImportArticles.List)
            {
                ia.cbImport.Checked = check;
            }
            ValidateSelectedArticles(false);
            DrawImportStockPreviewTable();
        }

        /// <summary>
        /// For the property commands the argument is the article's unique ID; commands not listed
        /// here are ignored.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm": ConfirmForm(); break;
                case "CheckAll": CheckAll(true); break;
                case "UncheckAll": CheckAll(false); break;
                case "DetailPropertyMagazine": ShowImportArticleIssueNumber(argument); break;
                case "DetailPropertyComposition": ShowImportArticleComposition(argument); break;
                case "DetailPropertyMatrix": ShowImportArticleMatrix(argument); break;
                case "DetailPropertySerialNumber": ShowImportArticleSerialNumbers(argument); break;
                case "DetailPropertyBatches": ShowImportArticleBatches(argument); break;
            }
        }

        /// <summary>
        /// Each Show method finds the article by unique ID (First throws if none matches) and
        /// places it in Session["DocumentImportStockDetail"] for the dialog page, which is opened
        /// with type=3. The issue-number and matrix dialogs pass no OnConfirmFunction, so they do
        /// not trigger RefreshList.
        /// </summary>
        private void ShowImportArticleIssueNumber(string UniqueID)
        {
            var importArticle = ImportArticles.List.Where(ia => ia.UniqueID == UniqueID).First();

            Session["DocumentImportStockDetail"] = importArticle;
            Window.Open("DocumentIssueDocumentDetailIssueNumber",
                Resource.GetFormatedString("DocumentIssueDocumentDetailIssueNumber", importArticle.EditingDocumentDetail.Article.Designation),
                CurrentSession.Path.HTTP.MTransactions + "DocumentIssueDocumentDetailIssueNumber.aspx?type=3",
                410, 165, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
        }

        private void ShowImportArticleComposition(string UniqueID)
        {
            var importArticle = ImportArticles.List.Where(ia => ia.UniqueID == UniqueID).First();

            // The composition dialog also gets DoValidation=1, and OnConfirmFunction=RefreshList
            // makes it revalidate and redraw this page when it confirms.
            Session["DocumentImportStockDetail"] = importArticle;
            Window.Open("DocumentIssueDocumentDetailComposition",
                Resource.GetFormatedString("DocumentIssueDocumentDetailComposition", importArticle.EditingDocumentDetail.Article.Designation),
                CurrentSession.Path.HTTP.MTransactions + "DocumentIssueDocumentDetailComposition.aspx?type=3&DoValidation=1&OnConfirmFunction=RefreshList",
                970, 380, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
        }

        private void ShowImportArticleMatrix(string UniqueID)
        {
            var importArticle = ImportArticles.List.Where(ia => ia.UniqueID == UniqueID).First();

            Session["DocumentImportStockDetail"] = importArticle;
            Window.Open("DocumentIssueDocumentDetailMatrix",
                Resource.GetFormatedString("DocumentIssueDocumentDetailMatrix", importArticle.EditingDocumentDetail.Article.Designation),
                CurrentSession.Path.HTTP.MTransactions + "DocumentIssueDocumentDetailMatrix.aspx?type=3",
                230, 200, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
        }

        private void ShowImportArticleSerialNumbers(string UniqueID)
        {
            var importArticle = ImportArticles.List.Where(ia => ia.UniqueID == UniqueID).First();

            Session["DocumentImportStockDetail"] = importArticle;
            Window.Open("DocumentIssueDocumentDetailSerialNumber",
                Resource.GetFormatedString("DocumentIssueDocumentDetailSerialNumbers", importArticle.EditingDocumentDetail.Article.Designation),
                CurrentSession.Path.HTTP.MTransactions + "DocumentIssueDocumentDetailSerialnumbers.aspx?type=3&OnConfirmFunction=RefreshList",
                450, 350, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
        }

        private void ShowImportArticleBatches(string UniqueID)
        {
            var importArticle = ImportArticles.List.Where(ia => ia.UniqueID == UniqueID).First();

            Session["DocumentImportStockDetail"] = importArticle;
            // Clears any batch data left in Session under that key before the batch dialog opens.
            Session.Remove("DocumentDetailBatches");
            Window.Open("DocumentIssueDocumentDetailBatches",
                Resource.GetFormatedString("DocumentIssueDocumentDetailBatches", importArticle.EditingDocumentDetail.Article.Designation),
                CurrentSession.Path.HTTP.MTransactions + "DocumentIssueDocumentDetailBatches.aspx?type=3&OnConfirmFunction=RefreshList",
                700, 300, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
        }

        /// <summary>
        /// Validates with a redraw first, so the page with the first invalid article is shown. It
        /// then requires at least one checked article, copies the two option checkboxes onto the
        /// list, and runs a script in the documents window (its ID comes from the query string)
        /// that closes this window and calls ImportStock() there.
        /// </summary>
        private void ConfirmForm()
        {
            if (!ValidateSelectedArticles(true))
            {
                return;
            }
            // Articles that are all valid but all unchecked pass validation, so this check is what
            // blocks an empty import.
            if (!ImportArticles.List.Where(ia => ia.cbImport.Checked).Any())
            {
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"),
                    Resource.GetString("DocumentIssueImportStockNoneSelected"), false);
                return;
            }
            ImportArticles.AddQuantities = cbAddQuantities.Checked;
            ImportArticles.AffectStock = cbAffectStock.Checked;
            // The options are stored on the list before the script runs, so ImportStock() in the
            // documents window can read them.
            Window.ExecuteJavascript(Request.QueryString["DocumentsWindowID"], Window.GetCleanCloseScript(Window.ParentID) + ";ImportStock();", Window.ID);
        }

        #endregion

        #region Validation
        /// <summary>
        /// Target of the client RefreshList function; the sort change was already applied by
        /// CheckSort in Page_Load, so this only revalidates and redraws.
        /// </summary>
        protected void lbRefreshList_Command(object sender, CommandEventArgs e)
        {
            ValidateSelectedArticles(false);
            DrawImportStockPreviewTable();
        }

        /// <summary>
        /// Validates every article in List order and keeps going after a failure, so every invalid
        /// article gets its label shown. Only the first invalid one decides the page to show. When
        /// requested, the table is redrawn; the general error message is shown whenever any article
        /// fails.
        /// </summary>
        private bool ValidateSelectedArticles(bool RefreshListIfInvalid)
        {
            // Returns true if everything is OK, false if there are any errors
            bool returnValue = true;
            int index = 1;

            foreach (var ia in ImportArticles.List)
            {
                if (!ValidateSpecificImportArticle(ia))
                {
                    //only the first invalid is shown
                    if (returnValue == true)
                    {
                        // Converts the one-based position into a page number by rounding up. For
                        // example, position 25 gives 25/10 = 2, and since 2.5 differs from 2 the
                        // page becomes 3. Position 20 gives 2 with no remainder, so page 2.
                        // Position 7 gives 0 and then page 1.
                        CurrentPageNumber = index / RowsPerPage;
                        if (index / RowsPerPage != (decimal)index / RowsPerPage)
                        {
                            CurrentPageNumber++;
                        }
                        ViewState["CurrentPageNumber"] = CurrentPageNumber;
                        returnValue = false;
                    }
                }
                index++;
            }

            if (!returnValue)
            {
                if (RefreshListIfInvalid)
                {
                    DrawImportStockPreviewTable();
                }
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"),
                    Resource.GetString("ValidationGeneralMessage"), false);
            }

            return returnValue;
        }

        /// <summary>
        /// Checks one article and shows its validator label on the first failure. The label is
        /// hidden first, unchecked articles always pass, and the checks run in order: matrix, issue
        /// number, serial numbers, batches, composition. Each failure returns false at once.
        /// </summary>
        private bool ValidateSpecificImportArticle(DocumentIssueImportStock.cImportArticle importArticle)
        {
            importArticle.lblPropertiesValidator.Visible = false;

            if (!importArticle.cbImport.Checked)
            {
                return true;
            }

            // Working date used by the serial, batch validity and composition checks below.
            DateTime workingDate = Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

            // A matrix article without a chosen matrix ID is invalid; the next check does the same
            // for a magazine without an issue number.
            if (!importArticle.lblPropertiesValidator.Visible
                && importArticle.EditingDocumentDetail.Article.ArticleType == (int)eArticleType.Matrix
                && !importArticle.EditingDocumentDetail.ArticleMatrixID.HasValue)
            {
                importArticle.lblPropertiesValidator.Visible = true;
                return false;
            }

            if (!importArticle.lblPropertiesValidator.Visible
                && importArticle.EditingDocumentDetail.Article.ArticleType == (int)eArticleType.Magazine
                && !importArticle.EditingDocumentDetail.ArticleIssueNumberID.HasValue)
            {
                importArticle.lblPropertiesValidator.Visible = true;
                return false;
            }
        
            // Serial-number and batch checks run only when the serials and batches license option
            // is present.
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches))
            {
                // Serial checks are skipped for a supplier order whose stock transaction is "+"
                // when the article controls serials only on entrance.
                if (!importArticle.lblPropertiesValidator.Visible
                && importArticle.EditingDocumentDetail.Article.TypeOfSerialNumber != (int)eTypeOfControlOfSerialNumber.None
                && !(DocumentHeader.EntityType == (int)eEntityType.Supplier
                        && DocumentHeader.TransactionType == (int)eTransactionType.Order
                        && DocumentHeader.StockTransactionType == "+"
                        && importArticle.EditingDocumentDetail.Article.TypeOfSerialNumber == (int)eTypeOfControlOfSerialNumber.InEntrance)
                        )
                {
                    // validar se tem quantidade de nºs de série ok
                    if (importArticle.EditingDocumentDetail.DocumentDetailSerialNumbers.Count() != (int)importArticle.EditingDocumentDetail.Quantity
                        && !new BFArticle(CompanyDatabase, generalConfiguration).HasCorrectSerialNumbersForQuantity(
                                (eTypeOfControlOfSerialNumber) importArticle.EditingDocumentDetail.Article.TypeOfSerialNumber, importArticle.EditingDocumentDetail.DocumentDetailSerialNumbers,
                                (int) importArticle.EditingDocumentDetail.Quantity)
                        )
                    {
                        importArticle.lblPropertiesValidator.Visible = true;
                        return false;
                    }

                    // validar se nºs de série não existem a mais no documento
                    var allDocumentDetails = ImportArticles.List.Select(e => e.EditingDocumentDetail).ToList();
                    BFDocument bfDocument = new BFDocument(CompanyDatabase, generalConfiguration);
                    if (!bfDocument.IsValidEditingDocumentDetailForOtherEditingDocumentDetails(importArticle.EditingDocumentDetail, allDocumentDetails))
                    {
                        importArticle.lblPropertiesValidator.Visible = true;
                        return false;
                    }

                    //validar se pode ser colocado documento em stock
                    if (!bfDocument.IsValidEditingDocumentDetailForDocument(CurrentSession.ApplicationInfo, DocumentHeader, importArticle.EditingDocumentDetail, workingDate))
                    {
                        importArticle.lblPropertiesValidator.Visible = true;
                        return false;
                    }
                }

                // Adds up the batch quantities, which must equal the detail quantity exactly. For
                // example, quantity 5 with batches of 2 and 3 passes. With no batch list the sum
                // stays 0, so any non-zero quantity fails.
                if (DocumentHeader.DocumentType.StockControlByBatch
                    && !importArticle.lblPropertiesValidator.Visible
                    && importArticle.EditingDocumentDetail.Article.ShouldDoStockControl == (int)eShouldDoStockControl.BatchControl)
                {
                    double sumDocumentDetailBatches = 0;

                    if (importArticle.EditingDocumentDetail.DocumentDetailBatches != null)
                    {
                        foreach (var documentDetailBatches in importArticle.EditingDocumentDetail.DocumentDetailBatches)
                        {
                            // At warning level 2, each batch is looked up in the database (Single
                            // throws unless exactly one row matches), and a validity date before
                            // the working date fails the article.
                            if (generalConfiguration.OutdatedBatchWarningLevel == 2)
                            {
                                ArticleBatch ab = CompanyDatabase.ArticleBatches.Where(x => x.ID == documentDetailBatches.ArticleBatchID).Single();
                                if (ab.Validity != null)
                                {
                                    if (ab.Validity < workingDate)
                                    {
                                        importArticle.lblPropertiesValidator.Visible = true;
                                        return false;
                                    }
                                }
                            }
                            sumDocumentDetailBatches += documentDetailBatches.Quantity;
                        }
                    }
     
                    if (sumDocumentDetailBatches != importArticle.EditingDocumentDetail.Quantity)
                    {
                        importArticle.lblPropertiesValidator.Visible = true;
                        return false;
                    }
                }
            }

            // Each composition entry is checked with IsValidComponent against the document and the
            // working date; the first invalid entry fails the article.
            if (!importArticle.lblPropertiesValidator.Visible && importArticle.EditingDocumentDetail.Article.ArticleType == (int)eArticleType.Composition)
            {
                var bfArticle = new BFArticle(CompanyDatabase, generalConfiguration);
                foreach (var documentDetailSerialNumber in importArticle.EditingDocumentDetail.DocumentDetailCompositions)
                {
                    if(!bfArticle.IsValidComponent(DocumentHeader, 0, documentDetailSerialNumber, CurrentSession.ApplicationInfo, workingDate))
                    {
                        importArticle.lblPropertiesValidator.Visible = true;
                        return false;
                    }
                }
            }

            // Reached only when every applicable check passed, leaving the label hidden.
            return true;
        }

        #endregion
    }
}
