/*
 * Shows one saved price-history record at a time for the article whose ID is PageOperationID, with
 * first, previous, next and last buttons to move between records by ChangeDate. The record on
 * screen is the cursor: the paging methods query records dated before or after it, move it, store
 * it in session, and set which buttons are enabled. OnInit restores the cursor from session on
 * postback, or moves to the newest record on a first load. ShowHistory then fills the labels from
 * the cursor, with amounts formatted using the decimals of the record's currency.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using Web.WebUserControls;
using DorneTia;

namespace Web.MFiles
{
    public partial class ArticleHistoryShow : WebUIBasePage
    {
        /// <summary>
        /// The session key gets PageOperationID appended, so each article's cursor is stored under
        /// its own key.
        /// </summary>
        private const string SESSION_NAME_ARTICLE_HISTORY = "ArticleArticleHistory";

        /// <summary>
        /// Current record on screen; null when the article has no history. Restored from session on
        /// postback and replaced by each paging call.
        /// </summary>
        private ArticleHistory articleHistory;

        #region Form and Page Management

        #region Page Load
        private void LoadArticleHistory()
        {
            // A postback whose session entry is missing falls through to the else branch and jumps
            // to the newest record again.
            if (IsPostBack && Session[SESSION_NAME_ARTICLE_HISTORY + PageOperationID] != null)
            {
                articleHistory = (ArticleHistory)Session[SESSION_NAME_ARTICLE_HISTORY + PageOperationID];
            }
            else
            {
                // The first load opens on the most recent change.
                ShowNextHistory(true);
            }
        }
        #endregion        
        #region Master Page Events
        #endregion Master Page Events        
        #region User Control Events
        #endregion User Control Events
        #region Events
        protected override void OnInit(EventArgs e)
        {            
            base.OnInit(e);

            // LoadArticleHistory runs here, before Page_Load, so articleHistory is already set
            // when Page_Load decides what to show.
            AddCSS(CurrentSession.Style.FileList);
            LoadArticleHistory();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                wucButtonClose.InitButton("Close", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonClose.OnClick = Window.GetCloseScript();
                wucButtonClose.Linkbutton.Focus();

                btnFirst.ImageUrl = CurrentSession.Style.ImagesPath + "ListFirst.gif";
                btnPrev.ImageUrl = CurrentSession.Style.ImagesPath + "ListPrev.gif";
                btnNext.ImageUrl = CurrentSession.Style.ImagesPath + "ListNext.gif";
                btnLast.ImageUrl = CurrentSession.Style.ImagesPath + "ListLast.gif";

                // Only on the first load; on postbacks btnPager_Click calls ShowHistory itself.
                if (articleHistory != null)
                {
                    ShowHistory();
                }

                // With no history, only the no-history table is shown and the content and paging
                // tables stay hidden.
                TABLEContent.Visible = (articleHistory != null);
                TABLEPaging.Visible = (articleHistory != null);
                TABLENoHistory.Visible = (articleHistory == null);

                HtmlTableRow[] rows = new HtmlTableRow[] { TRSalePrice1, TRSalePrice2, TRSalePrice3, TRSalePrice4, TRSalePrice5, TRSalePrice6, TRSalePrice7, TRSalePrice8, TRSalePrice9 };

                // Row n is shown when n is at most VisibleSalePrices; for example, 3 shows rows 1
                // to 3 and hides rows 4 to 9, and 0 hides all nine.
                for (int salePriceVisible = 1; salePriceVisible <= rows.Length; salePriceVisible++)
                {
                    rows[salePriceVisible - 1].Visible = (salePriceVisible <= generalConfiguration.VisibleSalePrices);
                }
                if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage))
                {
                    this.TRSalePriceExtra.Visible = true;
                    this.TRSalePriceHold.Visible = true;
                }
                else
                {
                    this.TRSalePriceExtra.Visible = false;
                    this.TRSalePriceHold.Visible = false;
                }
            }

            // Runs on every request, postbacks included.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// The command arguments are matched exactly; any other value changes nothing and
        /// ShowHistory shows the current record again.
        /// </summary>
        protected void btnPager_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            ImageButton button = (ImageButton)sender;

            switch (button.CommandArgument)
            {
                case "HistoryFirst":
                    ShowPreviousHistory(true);
                    break;
                case "HistoryPrevious":
                    ShowPreviousHistory(false);
                    break;
                case "HistoryNext":
                    ShowNextHistory(false);
                    break;
                case "HistoryLast":
                    ShowNextHistory(true);
                    break;
            }

            ShowHistory();
        }

        #endregion Events
        #endregion

        #region Bussines Logic

        #region Data Management

        /// <summary>
        /// A null argument leaves that button pair as it is; a value sets both buttons of the pair
        /// to enabled or disabled and gives them the matching On or Off CSS class.
        /// </summary>
        private void UpdateButtons(bool? hasMorePrevious, bool? hasMoreNext)
        {
            if (hasMorePrevious != null && hasMorePrevious.HasValue)
            {
                btnFirst.Enabled = hasMorePrevious.Value;
                btnPrev.Enabled = hasMorePrevious.Value;
                if (hasMorePrevious.Value)
                {
                    btnFirst.CssClass = "FileListDivInlineOn";
                    btnPrev.CssClass = "FileListDivInlineOn";
                }
                else
                {
                    btnFirst.CssClass = "FileListDivInlineOff";
                    btnPrev.CssClass = "FileListDivInlineOff";
                }
            }
            if (hasMoreNext != null && hasMoreNext.HasValue)
            {
                btnNext.Enabled = hasMoreNext.Value;
                btnLast.Enabled = hasMoreNext.Value;
                if (hasMoreNext.Value)
                {
                    btnNext.CssClass = "FileListDivInlineOn";
                    btnLast.CssClass = "FileListDivInlineOn";
                }
                else
                {
                    btnNext.CssClass = "FileListDivInlineOff";
                    btnLast.CssClass = "FileListDivInlineOff";
                }
            }
        }

        private void ShowPreviousHistory(bool gotoFirst)
        {
            // Both start as null, so with no current record neither button pair changes.
            bool? hasMorePrevious = null;
            bool? hasMoreNext = null;

            if (articleHistory != null)
            {
                // Only records older than the cursor are candidates.
                IQueryable<ArticleHistory> query = from ah in CompanyDatabase.ArticleHistories
                                                   where ah.ArticleID == PageOperationID
                                                   && ah.ChangeDate < articleHistory.ChangeDate
                                                   select ah;

                if (query.Any())
                {
                    if (gotoFirst)
                    {
                        query = query.OrderBy((ah) => ah.ChangeDate);
                        // Jumping to the oldest record leaves nothing before it.
                        hasMorePrevious = false;
                    }
                    else
                    {
                        query = query.OrderByDescending((ah) => ah.ChangeDate);
                        // Example: records at D1 < D2 < D3 with cursor D3; the candidates are D1
                        // and D2, D2 is chosen and a count of 2 keeps Previous enabled. From D2,
                        // only D1 is left and a count of 1 disables it.
                        hasMorePrevious = query.Count() > 1;
                    }

                    // Moving back always leaves the old cursor after the new one, so Next is
                    // enabled.
                    hasMoreNext = true;
                    articleHistory = query.First();
                    Session[SESSION_NAME_ARTICLE_HISTORY + PageOperationID] = articleHistory;
                }
                else
                {
                    // At the oldest record the next pair is left as it is.
                    hasMorePrevious = false;
                }
            }

            UpdateButtons(hasMorePrevious, hasMoreNext);
        }

        /// <summary>
        /// Also handles the first load: with no cursor, every record of the article is a candidate.
        /// </summary>
        private void ShowNextHistory(bool gotoLast)
        {
            bool? hasMorePrevious = null;
            bool? hasMoreNext = null;

            IQueryable<ArticleHistory> query = from ah in CompanyDatabase.ArticleHistories
                                               where ah.ArticleID == PageOperationID
                                               select ah;

            if (articleHistory != null)
            {
                query = query.Where(ah => ah.ChangeDate > articleHistory.ChangeDate);
            }

            if (query.Any())
            {
                if (gotoLast)
                {
                    query = query.OrderByDescending((ah) => ah.ChangeDate);
                    hasMoreNext = false;
                    // On the first load, Previous is enabled only when the article has more than
                    // one record; after any earlier cursor, the old record lies behind the new
                    // one.
                    hasMorePrevious = articleHistory != null || query.Count() > 1;
                }
                else
                {
                    query = query.OrderBy((ah) => ah.ChangeDate);
                    // Example: cursor D1 with later records D2 and D3; D2 is chosen and a count of
                    // 2 keeps Next enabled.
                    hasMoreNext = query.Count() > 1;
                    hasMorePrevious = true;
                }

                articleHistory = query.First();
                Session[SESSION_NAME_ARTICLE_HISTORY + PageOperationID] = articleHistory;
            }
            else
            {
                // With no later records the cursor stays as it is; the previous pair changes only
                // when there is no history at all.
                hasMoreNext = false;

                if (articleHistory == null)
                {
                    hasMorePrevious = false;
                }
            }

            UpdateButtons(hasMorePrevious, hasMoreNext);
        }

        private void ShowHistory()
        {
            // The fallback to the local currency applies only when there is no record, but the
            // lines below read articleHistory directly.
            int currencyID = (articleHistory != null) ? articleHistory.CurrencyID : generalConfiguration.LocalCurrencyID;

            Currency currencyInfo = (new BFCurrency(CompanyDatabase)).GetCurrencyInfo(currencyID);

            // Single requires exactly one account with this ID and throws otherwise.
            UserAccount userInfo = CompanyDatabase.UserAccounts.Single(ua => ua.ID == articleHistory.UserAccountID);
            lblUserAccountInfo.Text = userInfo.UserLogin + " - " + userInfo.UserName;
            lblChangeDateInfo.Text = articleHistory.ChangeDate.ToShortDateString() + " " + articleHistory.ChangeDate.ToShortTimeString();

            // The stored number is cast to the enum and its member name appended to form the
            // resource key; a value with no member appends the number itself.
            lblChangeLocation.Text = Resource.GetString(string.Format("ArticlePriceChangeLocation{0}", (BFArticle.eArticlePriceChangeLocation)articleHistory.ChangeLocation));

            // Every amount uses the currency's ArticleDecimals, so all labels on the page show the
            // same precision.
            lblGrossCostPriceInfo.Text = Global.GetFormatedValue(articleHistory.GrossCostPrice, currencyInfo.ArticleDecimals, true);
            lblNetCostPriceInfo.Text = Global.GetFormatedValue(articleHistory.NetCostPrice, currencyInfo.ArticleDecimals, true);

            lblSalesPrice1WithoutTaxesFees.Text = Global.GetFormatedValue(articleHistory.SalesPrice1WithoutTaxesFees, currencyInfo.ArticleDecimals, true);
            lblSalesPrice2WithoutTaxesFees.Text = Global.GetFormatedValue(articleHistory.SalesPrice2WithoutTaxesFees, currencyInfo.ArticleDecimals, true);
            lblSalesPrice3WithoutTaxesFees.Text = Global.GetFormatedValue(articleHistory.SalesPrice3WithoutTaxesFees, currencyInfo.ArticleDecimals, true);
            lblSalesPrice4WithoutTaxesFees.Text = Global.GetFormatedValue(articleHistory.SalesPrice4WithoutTaxesFees, currencyInfo.ArticleDecimals, true);
            lblSalesPrice5WithoutTaxesFees.Text = Global.GetFormatedValue(articleHistory.SalesPrice5WithoutTaxesFees, currencyInfo.ArticleDecimals, true);
            lblSalesPrice6WithoutTaxesFees.Text = Global.GetFormatedValue(articleHistory.SalesPrice6WithoutTaxesFees, currencyInfo.ArticleDecimals, true);
            lblSalesPrice7WithoutTaxesFees.Text = Global.GetFormatedValue(articleHistory.SalesPrice7WithoutTaxesFees, currencyInfo.ArticleDecimals, true);
            lblSalesPrice8WithoutTaxesFees.Text = Global.GetFormatedValue(articleHistory.SalesPrice8WithoutTaxesFees, currencyInfo.ArticleDecimals, true);
            lblSalesPrice9WithoutTaxesFees.Text = Global.GetFormatedValue(articleHistory.SalesPrice9WithoutTaxesFees, currencyInfo.ArticleDecimals, true);
            lblSalesPriceExtraWithoutTaxesFees.Text = Global.GetFormatedValue(articleHistory.SalesPriceExtraWithoutTaxesFees, currencyInfo.ArticleDecimals, true);
            lblSalesPriceHoldWithoutTaxesFees.Text = Global.GetFormatedValue(articleHistory.SalesPriceHoldWithoutTaxesFees, currencyInfo.ArticleDecimals, true);

            lblSalesPrice1WithTaxesFees.Text = Global.GetFormatedValue(articleHistory.SalesPrice1WithTaxesFees, currencyInfo.ArticleDecimals, true);
            lblSalesPrice2WithTaxesFees.Text = Global.GetFormatedValue(articleHistory.SalesPrice2WithTaxesFees, currencyInfo.ArticleDecimals, true);
            lblSalesPrice3WithTaxesFees.Text = Global.GetFormatedValue(articleHistory.SalesPrice3WithTaxesFees, currencyInfo.ArticleDecimals, true);
            lblSalesPrice4WithTaxesFees.Text = Global.GetFormatedValue(articleHistory.SalesPrice4WithTaxesFees, currencyInfo.ArticleDecimals, true);
            lblSalesPrice5WithTaxesFees.Text = Global.GetFormatedValue(articleHistory.SalesPrice5WithTaxesFees, currencyInfo.ArticleDecimals, true);
            lblSalesPrice6WithTaxesFees.Text = Global.GetFormatedValue(articleHistory.SalesPrice6WithTaxesFees, currencyInfo.ArticleDecimals, true);
            lblSalesPrice7WithTaxesFees.Text = Global.GetFormatedValue(articleHistory.SalesPrice7WithTaxesFees, currencyInfo.ArticleDecimals, true);
            lblSalesPrice8WithTaxesFees.Text = Global.GetFormatedValue(articleHistory.SalesPrice8WithTaxesFees, currencyInfo.ArticleDecimals, true);
            lblSalesPrice9WithTaxesFees.Text = Global.GetFormatedValue(articleHistory.SalesPrice9WithTaxesFees, currencyInfo.ArticleDecimals, true);
            lblSalesPriceExtraWithTaxesFees.Text = Global.GetFormatedValue(articleHistory.SalesPriceExtraWithTaxesFees, currencyInfo.ArticleDecimals, true);
            lblSalesPriceHoldWithTaxesFees.Text = Global.GetFormatedValue(articleHistory.SalesPriceHoldWithTaxesFees, currencyInfo.ArticleDecimals, true);
        }
        #endregion
        #endregion
    }
}
