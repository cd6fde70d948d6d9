/*
 * Shows a paged grid of articles whose sale prices the user edits by hand, and writes the changed
 * prices back on Confirm. The rows come from Session on every request, and each row carries its
 * own price text boxes and validator labels. DrawTable puts nine rows per page into two
 * side-by-side tables: one holds code and designation, the other holds the price cells. Page_Load
 * must restore the page number, draw the table and only then attach the TextChanged handlers.
 * Change events raised later in the same request then validate each edited box, store the parsed
 * price and clear IsPageValid before paging or Confirm runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Unit = System.Web.UI.WebControls.Unit;
using Web.BusinessFunctions;
using Web.WebUserControls;
using DorneTia;

namespace Web.LanriVik
{
    public partial class ArticlesUpdatePricesManualList : WebUIBasePage
    {
        /// <summary>
        /// Pixel width of one price column, used for the prices table, its container and every
        /// price cell.
        /// </summary>
        public static int PriceColumnWidth = 85;
        #region Private Fields
        /// <summary>
        /// Articles per page; DrawTable uses it both to count pages and to Skip/Take the rows it
        /// draws.
        /// </summary>
        private const int RowsPerPage = 9;

        /// <summary>
        /// One-based page being shown; restored from ViewState on postback and kept by DrawTable
        /// between 1 and PageCount.
        /// </summary>
        private int CurrentPageNumber = 1;
        /// <summary>
        /// Set by DrawTable from the list size; the Last command jumps to it.
        /// </summary>
        private int PageCount;

        /// <summary>
        /// Rows being edited, read from Session on each request; stays null when that entry is
        /// missing and the window is closed.
        /// </summary>
        private List<ArticlesUpdatePricesManual.cArticlePricesToUpdate> listArticlePricesToUpdate;

        /// <summary>
        /// Cleared by ValidatePrice on a bad entry and recomputed by DrawTable from the validator
        /// labels; paging and Confirm both refuse to act while it is false.
        /// </summary>
        private bool IsPageValid = true;

        /// <summary>
        /// When true, the Extra and Hold prices get their own columns after the regular prices.
        /// </summary>
        private bool isFBLicensed;

        #endregion

        #region Public Properties
        public override string PageOptionID { get { return "utilsArticlesUpdatePricesManual"; } }
        #endregion

        #region Events

        #region Form
        protected override void OnInit(EventArgs e)
        {
            // Hooked on every request, postbacks included, so the Confirm click raised later in
            // the request reaches wucButton_OnCommand.
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;

            base.OnInit(e);

            // FOOD AND BEVERAGE
            isFBLicensed = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage);

            AddCSS(CurrentSession.Style.FileList);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Clears the message panel so a warning from an earlier request does not stay on
            // screen.
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                // Button, image and width setup runs only on the first request.
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Cancel only runs the client-side close script; nothing is saved.
                wucButtonCancel.OnClick = Window.GetCloseScript();

                btnFirst.ImageUrl = CurrentSession.Style.ImagesPath + "ListFirst.gif";
                btnPrev.ImageUrl = CurrentSession.Style.ImagesPath + "ListPrev.gif";
                imgActual.ImageUrl = CurrentSession.Style.ImagesPath + "ListActual.gif";
                btnNext.ImageUrl = CurrentSession.Style.ImagesPath + "ListNext.gif";
                btnLast.ImageUrl = CurrentSession.Style.ImagesPath + "ListLast.gif";

                // The progress image sits inside the UpdateProgress template, so it is found by
                // id; if it is not found, its source is left as it is.
                HtmlImage _ajaxLoadImg = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (_ajaxLoadImg != null)
                    _ajaxLoadImg.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);


                var visiblePrices = generalConfiguration.VisibleSalePrices;
                var extraPrices = (byte)(isFBLicensed ? 2 : 0);

                // The table is sized for every visible price plus the two licensed extras, e.g. 9
                // visible prices with the licence: (9 + 2) * 85 = 935px.
                TABLEArticlePrices.Width = $"{(visiblePrices + extraPrices) * PriceColumnWidth}px";
                var containerPriceColumns = visiblePrices;
                // The container is capped at five regular price columns, so with 9 visible prices
                // and the licence it is (5 + 2) * 85 = 595px, narrower than the table.
                if (containerPriceColumns > 5)
                {
                    containerPriceColumns = 5;
                }
                DIVPrices.Style.Add("width", $"{(containerPriceColumns + extraPrices) * PriceColumnWidth}px");
            }
            else
            {
                // DrawTable writes this key on every render, so a postback always finds the page
                // number from the previous request.
                CurrentPageNumber = (int)ViewState["CurrentPageNumber"];
            }

            // Must run after the page number is restored, and before SetEvents so that the text
            // boxes are already in the control tree when their handlers are attached.
            LoadListArticlePricesToUpdate();

            // The list is null only when the session entry was missing and the window was closed,
            // so there are no boxes to wire.
            if (listArticlePricesToUpdate != null)
                SetEvents();

            // Pressing Escape runs the same close script as Cancel.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #endregion
        #region Paging
        /// <summary>
        /// While any entry is invalid, every paging command is refused, so a bad price cannot
        /// scroll out of view. Previous and Next do not check the bounds themselves; DrawTable
        /// clamps them, e.g. Previous on page 1 gives 0, which becomes 1.
        /// </summary>
        protected void Paging_OnCommand(object sender, CommandEventArgs e)
        {
            if (!IsPageValid)
            {
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"));
                return;
            }

            switch (e.CommandName)
            {
                case "DocumentDetailsFirstPage":
                    CurrentPageNumber = 1;
                    DrawTable();
                    break;

                case "DocumentDetailsPreviousPage":
                    CurrentPageNumber = CurrentPageNumber - 1;
                    DrawTable();
                    break;

                case "DocumentDetailsNextPage":
                    CurrentPageNumber = CurrentPageNumber + 1;
                    DrawTable();
                    break;

                case "DocumentDetailsLastPage":
                    CurrentPageNumber = PageCount;
                    DrawTable();
                    break;
            }
        }
        #endregion
        #region Validations

        /// <summary>
        /// Finds the row whose first price box is the sender, by reference, and validates that box
        /// against the row's decimals. The other price handlers below do the same for their own
        /// box.
        /// </summary>
        protected void txtPrice1_TextChanged(object sender, EventArgs e)
        {
            var aux = listArticlePricesToUpdate.Where(laptu => laptu.txtPrice1 == sender).First();

            if (aux != null)
            {
                // The ref arguments are fields of the row item, so the parsed price and label
                // state are written straight onto the item that Confirm later compares against its
                // original prices.
                ValidatePrice(ref aux.txtPrice1, ref aux.lblPrice1Validator, ref aux.NewPrice1, aux.Decimals);
            }
        }

        protected void txtPrice2_TextChanged(object sender, EventArgs e)
        {
            var aux = listArticlePricesToUpdate.Where(laptu => laptu.txtPrice2 == sender).First();

            if (aux != null)
            {
                ValidatePrice(ref aux.txtPrice2, ref aux.lblPrice2Validator, ref aux.NewPrice2, aux.Decimals);
            }
        }

        protected void txtPrice3_TextChanged(object sender, EventArgs e)
        {
            var aux = listArticlePricesToUpdate.Where(laptu => laptu.txtPrice3 == sender).First();

            if (aux != null)
            {
                ValidatePrice(ref aux.txtPrice3, ref aux.lblPrice3Validator, ref aux.NewPrice3, aux.Decimals);
            }
        }

        protected void txtPrice4_TextChanged(object sender, EventArgs e)
        {
            var aux = listArticlePricesToUpdate.Where(laptu => laptu.txtPrice4 == sender).First();

            if (aux != null)
            {
                ValidatePrice(ref aux.txtPrice4, ref aux.lblPrice4Validator, ref aux.NewPrice4, aux.Decimals);
            }
        }

        protected void txtPrice5_TextChanged(object sender, EventArgs e)
        {
            var aux = listArticlePricesToUpdate.Where(laptu => laptu.txtPrice5 == sender).First();

            if (aux != null)
            {
                ValidatePrice(ref aux.txtPrice5, ref aux.lblPrice5Validator, ref aux.NewPrice5, aux.Decimals);
            }
        }

        protected void txtPrice6_TextChanged(object sender, EventArgs e)
        {
            var aux = listArticlePricesToUpdate.Where(laptu => laptu.txtPrice6 == sender).First();

            if (aux != null)
            {
                ValidatePrice(ref aux.txtPrice6, ref aux.lblPrice6Validator, ref aux.NewPrice6, aux.Decimals);
            }
        }

        protected void txtPrice7_TextChanged(object sender, EventArgs e)
        {
            var aux = listArticlePricesToUpdate.Where(laptu => laptu.txtPrice7 == sender).First();

            if (aux != null)
            {
                ValidatePrice(ref aux.txtPrice7, ref aux.lblPrice7Validator, ref aux.NewPrice7, aux.Decimals);
            }
        }

        protected void txtPrice8_TextChanged(object sender, EventArgs e)
        {
            var aux = listArticlePricesToUpdate.Where(laptu => laptu.txtPrice8 == sender).First();

            if (aux != null)
            {
                ValidatePrice(ref aux.txtPrice8, ref aux.lblPrice8Validator, ref aux.NewPrice8, aux.Decimals);
            }
        }

        protected void txtPrice9_TextChanged(object sender, EventArgs e)
        {
            var aux = listArticlePricesToUpdate.Where(laptu => laptu.txtPrice9 == sender).First();

            if (aux != null)
            {
                ValidatePrice(ref aux.txtPrice9, ref aux.lblPrice9Validator, ref aux.NewPrice9, aux.Decimals);
            }
        }

        /// <summary>
        /// Extra and Hold boxes exist on every row, but they are only placed on the page and raise
        /// changes when the licence is present.
        /// </summary>
        protected void txtPriceExtra_TextChanged(object sender, EventArgs e)
        {
            var aux = listArticlePricesToUpdate.Where(laptu => laptu.txtPriceExtra == sender).First();

            if (aux != null)
            {
                ValidatePrice(ref aux.txtPriceExtra, ref aux.lblPriceExtraValidator, ref aux.NewPriceExtra, aux.Decimals);
            }
        }

        protected void txtPriceHold_TextChanged(object sender, EventArgs e)
        {
            var aux = listArticlePricesToUpdate.Where(laptu => laptu.txtPriceHold == sender).First();

            if (aux != null)
            {
                ValidatePrice(ref aux.txtPriceHold, ref aux.lblPriceHoldValidator, ref aux.NewPriceHold, aux.Decimals);
            }
        }


        #endregion

        #region Buttons

        /// <summary>
        /// Runs after the change events of the same postback, so IsPageValid already reflects any
        /// box edited in this request.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm":
                    if (IsPageValid)
                    {
                        var dBFArticle = new BFArticle(CompanyDatabase, generalConfiguration);

                        // The currency comes from the query string; Convert.ToInt32 returns 0 when
                        // the value is missing.
                        var currency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(Convert.ToInt32(Request.QueryString["CurrencyID"]));

                        // Only the exact value "1" turns recalculation on; any other value or a
                        // missing parameter means false.
                        bool recalculateProfit = Request.QueryString["RecalculateProfit"] == "1";

                        // Same rule as above: only "1" means the entered prices include taxes.
                        bool pricesIncludeTaxes = Request.QueryString["PricesWithTaxes"] == "1";

                        // One working date and time is taken once and shared by every article
                        // updated in this confirmation.
                        DateTime currentDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

                        // Deferred query keeping rows where at least one of the eleven prices
                        // differs from its original. For example, a row whose only change is
                        // Price3 going from 2.50 to 2.75 is kept, and all its new prices are sent,
                        // unchanged ones equal to their originals.
                        var articlesToUpdate = listArticlePricesToUpdate.Where(laptu => (laptu.NewPrice1 != laptu.OriginalPrice1) ||
                                                                                        (laptu.NewPrice2 != laptu.OriginalPrice2) ||
                                                                                        (laptu.NewPrice3 != laptu.OriginalPrice3) ||
                                                                                        (laptu.NewPrice4 != laptu.OriginalPrice4) ||
                                                                                        (laptu.NewPrice5 != laptu.OriginalPrice5) ||
                                                                                        (laptu.NewPrice6 != laptu.OriginalPrice6) ||
                                                                                        (laptu.NewPrice7 != laptu.OriginalPrice7) ||
                                                                                        (laptu.NewPrice8 != laptu.OriginalPrice8) ||
                                                                                        (laptu.NewPrice9 != laptu.OriginalPrice9) ||
                                                                                        (laptu.NewPriceExtra != laptu.OriginalPriceExtra) ||
                                                                                        (laptu.NewPriceHold != laptu.OriginalPriceHold));


                        foreach (var articleToUpdatePrices in articlesToUpdate)
                        {
                            // Reads the article's current price record in the chosen currency,
                            // which UpdateSalePrices receives together with the new values.
                            var articlePrice = dBFArticle.GetArticlePrice(articleToUpdatePrices.ArticleID, currency.ID, "A", true);
                            // The new prices are passed by value, so this call cannot change which
                            // rows the query selects when it is enumerated again for the log.
                            dBFArticle.UpdateSalePrices(
                                                            currentDateTime,
                                                            articleToUpdatePrices.ArticleID,
                                                            CurrentSession.UserAccount.ID,
                                                            articlePrice,
                                                            currency,
                                                            articleToUpdatePrices.NewPrice1, articleToUpdatePrices.NewPrice2, articleToUpdatePrices.NewPrice3, articleToUpdatePrices.NewPrice4, articleToUpdatePrices.NewPrice5, articleToUpdatePrices.NewPrice6, articleToUpdatePrices.NewPrice7, articleToUpdatePrices.NewPrice8, articleToUpdatePrices.NewPrice9,
                                                            articleToUpdatePrices.NewPriceExtra, articleToUpdatePrices.NewPriceHold,
                                                            pricesIncludeTaxes, recalculateProfit,
                                                            BFArticle.eArticlePriceChangeLocation.UtilManualPriceChange);
                        }

                        // The deferred query is enumerated a second time here. It lists every
                        // article with all eleven old -> new pairs, separated by a blank line.
                        StringBuilder logBody = new StringBuilder();
                        foreach (var articleToUpdatePrices in articlesToUpdate)
                        {
                            // First throws if no article with that ID exists in the company
                            // database.
                            var aux = CompanyDatabase.Articles.Where(a => a.ID == articleToUpdatePrices.ArticleID).First();
                            logBody.AppendFormat("{0}: {1} ({2})<br />", Resource.GetString("ArticleDesignation"), aux.Designation, aux.ArticleCode);
                            logBody.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("UtilsArticlesUpdatePricesPrice1"), articleToUpdatePrices.OriginalPrice1, articleToUpdatePrices.NewPrice1);
                            logBody.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("UtilsArticlesUpdatePricesPrice2"), articleToUpdatePrices.OriginalPrice2, articleToUpdatePrices.NewPrice2);
                            logBody.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("UtilsArticlesUpdatePricesPrice3"), articleToUpdatePrices.OriginalPrice3, articleToUpdatePrices.NewPrice3);
                            logBody.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("UtilsArticlesUpdatePricesPrice4"), articleToUpdatePrices.OriginalPrice4, articleToUpdatePrices.NewPrice4);
                            logBody.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("UtilsArticlesUpdatePricesPrice5"), articleToUpdatePrices.OriginalPrice5, articleToUpdatePrices.NewPrice5);
                            logBody.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("UtilsArticlesUpdatePricesPrice6"), articleToUpdatePrices.OriginalPrice6, articleToUpdatePrices.NewPrice6);
                            logBody.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("UtilsArticlesUpdatePricesPrice7"), articleToUpdatePrices.OriginalPrice7, articleToUpdatePrices.NewPrice7);
                            logBody.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("UtilsArticlesUpdatePricesPrice8"), articleToUpdatePrices.OriginalPrice8, articleToUpdatePrices.NewPrice8);
                            logBody.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("UtilsArticlesUpdatePricesPrice9"), articleToUpdatePrices.OriginalPrice9, articleToUpdatePrices.NewPrice9);
                            logBody.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("UtilsArticlesUpdatePricesPriceExtra"), articleToUpdatePrices.OriginalPriceExtra, articleToUpdatePrices.NewPriceExtra);
                            logBody.AppendFormat("{0}: {1} -> {2}<br /><br />", Resource.GetString("UtilsArticlesUpdatePricesPriceHold"), articleToUpdatePrices.OriginalPriceHold, articleToUpdatePrices.NewPriceHold);
                        }

                        // Writes one warning entry for the whole batch. Its title depends on
                        // whether prices include taxes, and its body begins with the terminal, the
                        // user, the currency and whether profit was recalculated.
                        this.LogTools.Add(LogTools.eType.Warning,
                                                    pricesIncludeTaxes ? Resource.GetString("UtilsArticlesUpdatePricesManualPricesWithTaxesWindowTitle") : Resource.GetString("UtilsArticlesUpdatePricesManualPricesWithoutTaxesWindowTitle"),
                                                    Resource.GetFormatedString("OperationByTerminal", CurrentSession.TerminalConfiguration.Designation, CurrentSession.TerminalConfiguration.Code) + "<br />" +
                                                    Resource.GetFormatedString("OperationByUser", CurrentSession.UserAccount.UserName, CurrentSession.UserAccount.UserLogin) + "<br />" +
                                                    string.Format("{0}: {1} ({2})<br/>", Resource.GetString("UtilsArticlesUpdatePricesManualCurrency"), currency.Designation, currency.CurrencyCode) +
                                                    string.Format("{0}: {1}  <br/><br/> ", Resource.GetString("UtilsArticlesUpdatePricesManualRecalculateProfit"), (recalculateProfit ? Resource.GetString("TextYes"): Resource.GetString("TextNo"))) +
                                                    logBody.ToString());

                        // Confirms completion; pressing OK runs the clean close script, which ends
                        // the dialog.
                        MessageBox.Show(this, "UtilsArticlesUpdatePricesManualFinished", "", Resource.GetString("UtilsArticlesUpdatePricesManualFinished"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Information, false, Window.GetCleanCloseScript());
                    }
                    else
                    {
                        // Nothing is saved while any price box holds text that could not be
                        // parsed.
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"));
                    }
                    break;
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Fills listArticlePricesToUpdate from Session and draws the current page; without a
        /// session entry it closes the window and draws nothing.
        /// </summary>
        private void LoadListArticlePricesToUpdate()
        {

            // The key is used exactly as written here; the page that fills the list must store it
            // under the same key.
            if (Session["UtilsArticledsUpdatePricesManual"] != null)
            {
                listArticlePricesToUpdate = (List<ArticlesUpdatePricesManual.cArticlePricesToUpdate>)Session["UtilsArticledsUpdatePricesManual"];
            }
            else
            {
                Window.Close();
                return;
            }

            DrawTable();
        }

        /// <summary>
        /// Attaches one TextChanged handler per price box for every row, not only those on the
        /// current page. It is called after DrawTable on each request.
        /// </summary>
        private void SetEvents()
        {
            foreach (var listArticlePriceToUpdate in listArticlePricesToUpdate)
            {
                listArticlePriceToUpdate.txtPrice1.TextChanged += txtPrice1_TextChanged;
                listArticlePriceToUpdate.txtPrice2.TextChanged += txtPrice2_TextChanged;
                listArticlePriceToUpdate.txtPrice3.TextChanged += txtPrice3_TextChanged;
                listArticlePriceToUpdate.txtPrice4.TextChanged += txtPrice4_TextChanged;
                listArticlePriceToUpdate.txtPrice5.TextChanged += txtPrice5_TextChanged;
                listArticlePriceToUpdate.txtPrice6.TextChanged += txtPrice6_TextChanged;
                listArticlePriceToUpdate.txtPrice7.TextChanged += txtPrice7_TextChanged;
                listArticlePriceToUpdate.txtPrice8.TextChanged += txtPrice8_TextChanged;
                listArticlePriceToUpdate.txtPrice9.TextChanged += txtPrice9_TextChanged;
                listArticlePriceToUpdate.txtPriceExtra.TextChanged += txtPriceExtra_TextChanged;
                listArticlePriceToUpdate.txtPriceHold.TextChanged += txtPriceHold_TextChanged;
            }
        }

        /// <summary>
        /// Rebuilds both tables from scratch. It computes paging, draws the rows of
        /// CurrentPageNumber by re-parenting each row's own text boxes and labels, and recomputes
        /// IsPageValid from those rows' validator labels.
        /// </summary>
        private void DrawTable()
        {
            bool isEvenRow = true;

            // Both tables are cleared first, because a paging postback redraws the page after
            // Page_Load has already drawn it.
            TABLEArticleInfo.Rows.Clear();
            TABLEArticlePrices.Rows.Clear();

            // HEADER
            var _row = new HtmlTableRow();
            _row.Attributes.Add("class", "FileListHeaderRow");
            HTMLTools.AddCell(_row, "cUtilsArticlesUpdatePricesManualArticleCode", Resource.GetString("ArticleCode"), "center");
            HTMLTools.AddCell(_row, "cUtilsArticlesUpdatePricesManualArticleDesignation", Resource.GetString("ArticleDesignation"), "center");
            TABLEArticleInfo.Rows.Add(_row);

            var _rowPrices = new HtmlTableRow();
            _rowPrices.Attributes.Add("class", "FileListHeaderRow");
            // One header cell per visible regular price; the CSS class and the resource key are
            // both built from the index, e.g. index 3 gives
            // cUtilsArticlesUpdatePricesManualPrice3.
            for (byte priceIndex = 1; priceIndex <= generalConfiguration.VisibleSalePrices; priceIndex++)
            {
                HTMLTools.AddCell(_rowPrices, string.Format("cUtilsArticlesUpdatePricesManualPrice{0}", priceIndex), Resource.GetString(string.Format("UtilsArticlesUpdatePricesPrice{0}", priceIndex)), "center");
            }
            if (isFBLicensed)
            {
                HTMLTools.AddCell(_rowPrices, "cUtilsArticlesUpdatePricesManualPriceExtra", Resource.GetString("UtilsArticlesUpdatePricesPriceExtra"), "center");
                HTMLTools.AddCell(_rowPrices, "cUtilsArticlesUpdatePricesManualPriceHold", Resource.GetString("UtilsArticlesUpdatePricesPriceHold"), "center");
            }
            TABLEArticlePrices.Rows.Add(_rowPrices);

            //PAGING INFO
            decimal totalPages = (1 + ((listArticlePricesToUpdate.Count() - 1) / RowsPerPage));
            // The division is integer division, so 20 rows give 1 + 19 / 9 = 3 pages and 9 rows
            // give 1 + 8 / 9 = 1 page. An empty list gives 1 + (-1 / 9) = 1, so there is always at
            // least one page.
            if (totalPages != (int)totalPages) totalPages++;
            PageCount = (int)totalPages;
            // Clamps the page number after paging or after the list shrinks, e.g. page 4 of 3
            // becomes 3 and page 0 becomes 1.
            if (CurrentPageNumber > totalPages)
            {
                CurrentPageNumber = PageCount;
            }
            if (CurrentPageNumber < 1)
            {
                CurrentPageNumber = 1;
            }
            // Saved for the next postback, which reads it back in Page_Load.
            ViewState["CurrentPageNumber"] = CurrentPageNumber;
            lblPageCount.Text = string.Format("{0} / {1}", CurrentPageNumber, totalPages);

            // Each button is enabled and styled by the same test; on page 1 of 3, First and Prev
            // are off while Next and Last are on.
            btnFirst.Enabled = (CurrentPageNumber > 1);
            btnFirst.CssClass = (CurrentPageNumber > 1 ? "FileListDivInlineOn" : "FileListDivInlineOff");

            btnPrev.Enabled = (CurrentPageNumber > 1);
            btnPrev.CssClass = (CurrentPageNumber > 1 ? "FileListDivInlineOn" : "FileListDivInlineOff");

            btnNext.Enabled = (CurrentPageNumber < totalPages);
            btnNext.CssClass = (CurrentPageNumber < totalPages ? "FileListDivInlineOn" : "FileListDivInlineOff");

            btnLast.Enabled = (CurrentPageNumber < totalPages);
            btnLast.CssClass = (CurrentPageNumber < totalPages ? "FileListDivInlineOn" : "FileListDivInlineOff");


            // Recomputed only from the rows drawn on this page; change events later in the request
            // can still clear it.
            IsPageValid = true;

            // Page 2 skips 9 rows and takes up to 9, i.e. rows 10 to 18.
            foreach (var ia in listArticlePricesToUpdate
                .Select(ia => ia)
                .Skip(RowsPerPage * (CurrentPageNumber - 1))
                .Take(RowsPerPage)
            )
            {
                // DETAILS

                HtmlTableRow _rowInfo = HTMLTools.CreateNewRow(isEvenRow, false, "cArticlesUpdatePricesManualListRow");
                // Code and designation cells get fixed widths of 140 and 180 pixels.
                HTMLTools.AddCell(_rowInfo, "", "cUtilsArticlesUpdatePricesManualArticleCode", ia.Code, "left", new Unit(140, UnitType.Pixel), Unit.Empty, "", "");
                HTMLTools.AddCell(_rowInfo, "", "cUtilsArticlesUpdatePricesManualArticleDesignation", ia.Designation, "left", new Unit(180, UnitType.Pixel), Unit.Empty, "", "");
                TABLEArticleInfo.Rows.Add(_rowInfo);

                // Both tables receive the same isEvenRow value, so the row stripes match across
                // the two tables.
                HtmlTableRow _rowPriceInfo = HTMLTools.CreateNewRow(isEvenRow, false, "cArticlesUpdatePricesManualListRow");

                // These arrays hold nine entries indexed by priceIndex - 1, so the loop assumes
                // VisibleSalePrices is at most nine.
                TextBox[] priceText = new TextBox[] { ia.txtPrice1, ia.txtPrice2, ia.txtPrice3, ia.txtPrice4, ia.txtPrice5, ia.txtPrice6, ia.txtPrice7, ia.txtPrice8, ia.txtPrice9 };
                Label[] priceValidator = new Label[] { ia.lblPrice1Validator, ia.lblPrice2Validator, ia.lblPrice3Validator, ia.lblPrice4Validator, ia.lblPrice5Validator, ia.lblPrice6Validator, ia.lblPrice7Validator, ia.lblPrice8Validator, ia.lblPrice9Validator };


                for (byte priceIndex = 1; priceIndex <= generalConfiguration.VisibleSalePrices; priceIndex++)
                {
                    // The cell receives the row's own text box and label, so typed values and
                    // validator state live on the row item rather than being rebuilt.
                    var _cellPrice = HTMLTools.AddCell(_rowPriceInfo, string.Format("cUtilsArticlesUpdatePricesManualPrice{0}", priceIndex), "right",
                        new Control[] { priceText[priceIndex - 1], priceValidator[priceIndex - 1] });

                    _cellPrice.Width = $"{PriceColumnWidth}px";
                }
                // Extra and Hold cells are added only when licensed, in the same order as their
                // header cells.
                if (isFBLicensed)
                {
                    var _cellPriceExtra = HTMLTools.AddCell(_rowPriceInfo, "cUtilsArticlesUpdatePricesManualPriceExtra", "right",
                        new Control[] { ia.txtPriceExtra, ia.lblPriceExtraValidator });

                    _cellPriceExtra.Width = $"{PriceColumnWidth}px";

                    var _cellPriceHold = HTMLTools.AddCell(_rowPriceInfo, "cUtilsArticlesUpdatePricesManualPriceHold", "right",
                        new Control[] { ia.txtPriceHold, ia.lblPriceHoldValidator });

                    _cellPriceHold.Width = $"{PriceColumnWidth}px";
                }
                TABLEArticlePrices.Rows.Add(_rowPriceInfo);

                // Once one row fails, the remaining rows are not checked; the result stays false
                // for this render.
                if (IsPageValid)
                {
                    IsPageValid = (!ia.lblPrice1Validator.Visible &&
                                     !ia.lblPrice2Validator.Visible &&
                                     !ia.lblPrice3Validator.Visible &&
                                     !ia.lblPrice4Validator.Visible &&
                                     !ia.lblPrice5Validator.Visible &&
                                     !ia.lblPrice6Validator.Visible &&
                                     !ia.lblPrice7Validator.Visible &&
                                     !ia.lblPrice8Validator.Visible &&
                                     !ia.lblPrice9Validator.Visible &&
                                     !ia.lblPriceExtraValidator.Visible &&
                                     !ia.lblPriceHoldValidator.Visible);
                }

                isEvenRow = !isEvenRow;
            }
        }

        /// <summary>
        /// Parses the box text. On success it stores the value in NewPrice, hides the label and
        /// rewrites the box in the display format for the row's decimals. On failure it shows the
        /// label and clears IsPageValid.
        /// </summary>
        private void ValidatePrice(ref TextBox txtPrice, ref Label lblValidator, ref decimal NewPrice, byte Decimals)
        {
            decimal _Price = 0;
            if (ConvertToDecimal(txtPrice.Text, out _Price))
            {
                NewPrice = _Price;
                lblValidator.Visible = false;
                txtPrice.Text = _Price.ToString(Global.GetValueStringFormat(Decimals));
            }
            else
            {
                // NewPrice keeps its previous value here. The visible label makes the next
                // DrawTable mark the page invalid again until the box is corrected.
                lblValidator.Visible = true;
                IsPageValid = false;
            }
        }
    }
}
