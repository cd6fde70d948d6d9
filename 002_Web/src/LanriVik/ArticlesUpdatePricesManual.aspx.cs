/*
 * Lets the user choose an article code range, family ranges down to sub-sub-sub-family, a currency
 * and whether prices include taxes, then gathers the matching articles for manual price editing in
 * a modal list window. OnInit wires the Confirm button and builds the family filter helper before
 * Page_Load, which relies on it on every request. Page_Load fills the form on the first request
 * only, and the family TextChanged handlers narrow the lower filters as codes are typed. On
 * Confirm, GetArticles stores one cArticlePricesToUpdate per article in the session. The list
 * window is then opened with the currency, profit and tax choices in its query string, the family
 * filter sessions are cleared and this window closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Unit = System.Web.UI.WebControls.Unit;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using DorneTia;
using Web.BusinessFunctions;
using Web.WebUserControls;

namespace Web.LanriVik
{
    public partial class ArticlesUpdatePricesManual : WebUIBasePage
    {
        /// <summary>
        /// Session key for the list that GetArticles builds. Page_Load removes it on the first
        /// request so no stale list from an earlier use survives. It is public, so code outside
        /// this class can address the same entry.
        /// </summary>
        public const string SESSION_NAME_ARTICLES_PRICES_TO_UPDATE = "UtilsArticledsUpdatePricesManual";

        /// <summary>
        /// Created in OnInit from the form's family text boxes and help lists. Page_Load, the
        /// family TextChanged handlers and the Confirm handler all call it, so it must exist before
        /// any of them runs.
        /// </summary>
        private BFFamily bfFamily;

        /// <summary>
        /// One article's row of editable prices. It holds eleven price slots (1 to 9, Extra and
        /// Hold), each with the value read from the database, the value to save, and its own text
        /// box and validator label.
        /// </summary>
        public class cArticlePricesToUpdate
        {
            public int ArticleID;
            public string Code;
            public string Designation;

            /// <summary>
            /// Number of decimals of the chosen currency's article prices. It formats every text
            /// box's initial text.
            /// </summary>
            public byte Decimals;

            /// <summary>
            /// Value loaded from the price row, kept so the edited value can be compared with it.
            /// It stays 0 when the article has no price row.
            /// </summary>
            public decimal OriginalPrice1;
            /// <summary>
            /// Starts equal to OriginalPrice1, so an untouched slot reads as unchanged.
            /// </summary>
            public decimal NewPrice1;
            /// <summary>
            /// Text box for this slot; its ID carries the article ID so that rows for different
            /// articles never clash.
            /// </summary>
            public TextBox txtPrice1;
            /// <summary>
            /// Hidden "*" marker for this slot, meant to be shown next to the text box.
            /// </summary>
            public Label lblPrice1Validator;

            public decimal OriginalPrice2;
            public decimal NewPrice2;
            public TextBox txtPrice2;
            public Label lblPrice2Validator;

            public decimal OriginalPrice3;
            public decimal NewPrice3;
            public TextBox txtPrice3;
            public Label lblPrice3Validator;

            public decimal OriginalPrice4;
            public decimal NewPrice4;
            public TextBox txtPrice4;
            public Label lblPrice4Validator;

            public decimal OriginalPrice5;
            public decimal NewPrice5;
            public TextBox txtPrice5;
            public Label lblPrice5Validator;

            public decimal OriginalPrice6;
            public decimal NewPrice6;
            public TextBox txtPrice6;
            public Label lblPrice6Validator;

            public decimal OriginalPrice7;
            public decimal NewPrice7;
            public TextBox txtPrice7;
            public Label lblPrice7Validator;

            public decimal OriginalPrice8;
            public decimal NewPrice8;
            public TextBox txtPrice8;
            public Label lblPrice8Validator;

            public decimal OriginalPrice9;
            public decimal NewPrice9;
            public TextBox txtPrice9;
            public Label lblPrice9Validator;

            public decimal OriginalPriceExtra;
            public decimal NewPriceExtra;
            public TextBox txtPriceExtra;
            public Label lblPriceExtraValidator;

            public decimal OriginalPriceHold;
            public decimal NewPriceHold;
            public TextBox txtPriceHold;
            public Label lblPriceHoldValidator;

            /// <summary>
            /// Reads either the with-taxes or the without-taxes figure of each slot from
            /// articlePrice, then builds the eleven text box and label pairs. For example, with
            /// article ID 42 the first text box is "txtPrice1_42" and its label is
            /// "lblPrice1Validator_42".
            /// </summary>
            public cArticlePricesToUpdate(DorneTia.Article article, ArticlePrice articlePrice, bool TaxesIncluded, byte Decimals)
            {
                ArticleID = article.ID;
                Code = article.ArticleCode;
                Designation = article.Designation;
                this.Decimals = Decimals;

                // GetArticles passes null when the article has no price row for the currency. All
                // Original and New values then keep their default of 0, and every text box shows 0
                // in the currency's format.
                if (articlePrice != null)
                {
                    // TaxesIncluded picks one of the two stored figures per slot. Both Original
                    // and New hold that same basis, so later edits are in that basis too.
                    OriginalPrice1 = TaxesIncluded ? articlePrice.SalesPrice1WithTaxesFees : articlePrice.SalesPrice1WithoutTaxesFees;
                    OriginalPrice2 = TaxesIncluded ? articlePrice.SalesPrice2WithTaxesFees : articlePrice.SalesPrice2WithoutTaxesFees;
                    OriginalPrice3 = TaxesIncluded ? articlePrice.SalesPrice3WithTaxesFees : articlePrice.SalesPrice3WithoutTaxesFees;
                    OriginalPrice4 = TaxesIncluded ? articlePrice.SalesPrice4WithTaxesFees : articlePrice.SalesPrice4WithoutTaxesFees;
                    OriginalPrice5 = TaxesIncluded ? articlePrice.SalesPrice5WithTaxesFees : articlePrice.SalesPrice5WithoutTaxesFees;
                    OriginalPrice6 = TaxesIncluded ? articlePrice.SalesPrice6WithTaxesFees : articlePrice.SalesPrice6WithoutTaxesFees;
                    OriginalPrice7 = TaxesIncluded ? articlePrice.SalesPrice7WithTaxesFees : articlePrice.SalesPrice7WithoutTaxesFees;
                    OriginalPrice8 = TaxesIncluded ? articlePrice.SalesPrice8WithTaxesFees : articlePrice.SalesPrice8WithoutTaxesFees;
                    OriginalPrice9 = TaxesIncluded ? articlePrice.SalesPrice9WithTaxesFees : articlePrice.SalesPrice9WithoutTaxesFees;
                    OriginalPriceExtra = TaxesIncluded ? articlePrice.SalesPriceExtraWithTaxesFees : articlePrice.SalesPriceExtraWithoutTaxesFees;
                    OriginalPriceHold = TaxesIncluded ? articlePrice.SalesPriceHoldWithTaxesFees : articlePrice.SalesPriceHoldWithoutTaxesFees;

                    // New values start as copies so that only the slots the user edits differ from
                    // the originals.
                    NewPrice1 = OriginalPrice1;
                    NewPrice2 = OriginalPrice2;
                    NewPrice3 = OriginalPrice3;
                    NewPrice4 = OriginalPrice4;
                    NewPrice5 = OriginalPrice5;
                    NewPrice6 = OriginalPrice6;
                    NewPrice7 = OriginalPrice7;
                    NewPrice8 = OriginalPrice8;
                    NewPrice9 = OriginalPrice9;
                    NewPriceExtra = OriginalPriceExtra;
                    NewPriceHold = OriginalPriceHold;
                }

                // The same seven-step pattern repeats for every slot below; only the slot name in
                // the ID and the source value change.
                txtPrice1 = new TextBox();
                txtPrice1.ID = "txtPrice1_" + article.ID.ToString();
                txtPrice1.CssClass = "cFormNumericTextBox";
                txtPrice1.Width = new Unit(70, UnitType.Pixel);
                // Shows the original value in the format for this currency's decimals. With a null
                // price row this is 0 in that format.
                txtPrice1.Text = OriginalPrice1.ToString(Global.GetValueStringFormat(Decimals));
                // Every edit posts the page back at once, rather than waiting for a save.
                txtPrice1.AutoPostBack = true;

                lblPrice1Validator = new Label();
                lblPrice1Validator.ID = string.Format("lblPrice1Validator_{0}", article.ID);
                lblPrice1Validator.CssClass = "cValidators";
                lblPrice1Validator.Text = "*";
                // Hidden at first; it is shown only when code later sets Visible on it.
                lblPrice1Validator.Visible = false;

                txtPrice2 = new TextBox();
                txtPrice2.ID = "txtPrice2_" + article.ID.ToString();
                txtPrice2.CssClass = "cFormNumericTextBox";
                txtPrice2.Width = new Unit(70, UnitType.Pixel);
                txtPrice2.Text = OriginalPrice2.ToString(Global.GetValueStringFormat(Decimals));
                txtPrice2.AutoPostBack = true;

                lblPrice2Validator = new Label();
                lblPrice2Validator.ID = string.Format("lblPrice2Validator_{0}", article.ID);
                lblPrice2Validator.CssClass = "cValidators";
                lblPrice2Validator.Text = "*";
                lblPrice2Validator.Visible = false;

                txtPrice3 = new TextBox();
                txtPrice3.ID = "txtPrice3_" + article.ID.ToString();
                txtPrice3.CssClass = "cFormNumericTextBox";
                txtPrice3.Width = new Unit(70, UnitType.Pixel);
                txtPrice3.Text = OriginalPrice3.ToString(Global.GetValueStringFormat(Decimals));
                txtPrice3.AutoPostBack = true;

                lblPrice3Validator = new Label();
                lblPrice3Validator.ID = string.Format("lblPrice3Validator_{0}", article.ID);
                lblPrice3Validator.CssClass = "cValidators";
                lblPrice3Validator.Text = "*";
                lblPrice3Validator.Visible = false;

                txtPrice4 = new TextBox();
                txtPrice4.ID = "txtPrice4_" + article.ID.ToString();
                txtPrice4.CssClass = "cFormNumericTextBox";
                txtPrice4.Width = new Unit(70, UnitType.Pixel);
                txtPrice4.Text = OriginalPrice4.ToString(Global.GetValueStringFormat(Decimals));
                txtPrice4.AutoPostBack = true;

                lblPrice4Validator = new Label();
                lblPrice4Validator.ID = string.Format("lblPrice4Validator_{0}", article.ID);
                lblPrice4Validator.CssClass = "cValidators";
                lblPrice4Validator.Text = "*";
                lblPrice4Validator.Visible = false;

                txtPrice5 = new TextBox();
                txtPrice5.ID = "txtPrice5_" + article.ID.ToString();
                txtPrice5.CssClass = "cFormNumericTextBox";
                txtPrice5.Width = new Unit(70, UnitType.Pixel);
                txtPrice5.Text = OriginalPrice5.ToString(Global.GetValueStringFormat(Decimals));
                txtPrice5.AutoPostBack = true;

                lblPrice5Validator = new Label();
                lblPrice5Validator.ID = string.Format("lblPrice5Validator_{0}", article.ID);
                lblPrice5Validator.CssClass = "cValidators";
                lblPrice5Validator.Text = "*";
                lblPrice5Validator.Visible = false;

                txtPrice6 = new TextBox();
                txtPrice6.ID = "txtPrice6_" + article.ID.ToString();
                txtPrice6.CssClass = "cFormNumericTextBox";
                txtPrice6.Width = new Unit(70, UnitType.Pixel);
                txtPrice6.Text = OriginalPrice6.ToString(Global.GetValueStringFormat(Decimals));
                txtPrice6.AutoPostBack = true;

                lblPrice6Validator = new Label();
                lblPrice6Validator.ID = string.Format("lblPrice6Validator_{0}", article.ID);
                lblPrice6Validator.CssClass = "cValidators";
                lblPrice6Validator.Text = "*";
                lblPrice6Validator.Visible = false;

                txtPrice7 = new TextBox();
                txtPrice7.ID = "txtPrice7_" + article.ID.ToString();
                txtPrice7.CssClass = "cFormNumericTextBox";
                txtPrice7.Width = new Unit(70, UnitType.Pixel);
                txtPrice7.Text = OriginalPrice7.ToString(Global.GetValueStringFormat(Decimals));
                txtPrice7.AutoPostBack = true;

                lblPrice7Validator = new Label();
                lblPrice7Validator.ID = string.Format("lblPrice7Validator_{0}", article.ID);
                lblPrice7Validator.CssClass = "cValidators";
                lblPrice7Validator.Text = "*";
                lblPrice7Validator.Visible = false;

                txtPrice8 = new TextBox();
                txtPrice8.ID = "txtPrice8_" + article.ID.ToString();
                txtPrice8.CssClass = "cFormNumericTextBox";
                txtPrice8.Width = new Unit(70, UnitType.Pixel);
                txtPrice8.Text = OriginalPrice8.ToString(Global.GetValueStringFormat(Decimals));
                txtPrice8.AutoPostBack = true;

                lblPrice8Validator = new Label();
                lblPrice8Validator.ID = string.Format("lblPrice8Validator_{0}", article.ID);
                lblPrice8Validator.CssClass = "cValidators";
                lblPrice8Validator.Text = "*";
                lblPrice8Validator.Visible = false;

                txtPrice9 = new TextBox();
                txtPrice9.ID = "txtPrice9_" + article.ID.ToString();
                txtPrice9.CssClass = "cFormNumericTextBox";
                txtPrice9.Width = new Unit(70, UnitType.Pixel);
                txtPrice9.Text = OriginalPrice9.ToString(Global.GetValueStringFormat(Decimals));
                txtPrice9.AutoPostBack = true;

                lblPrice9Validator = new Label();
                lblPrice9Validator.ID = string.Format("lblPrice9Validator_{0}", article.ID);
                lblPrice9Validator.CssClass = "cValidators";
                lblPrice9Validator.Text = "*";
                lblPrice9Validator.Visible = false;

                txtPriceExtra = new TextBox();
                txtPriceExtra.ID = "txtPriceExtra_" + article.ID.ToString();
                txtPriceExtra.CssClass = "cFormNumericTextBox";
                txtPriceExtra.Width = new Unit(70, UnitType.Pixel);
                txtPriceExtra.Text = OriginalPriceExtra.ToString(Global.GetValueStringFormat(Decimals));
                txtPriceExtra.AutoPostBack = true;

                lblPriceExtraValidator = new Label();
                lblPriceExtraValidator.ID = string.Format("lblPriceExtraValidator_{0}", article.ID);
                lblPriceExtraValidator.CssClass = "cValidators";
                lblPriceExtraValidator.Text = "*";
                lblPriceExtraValidator.Visible = false;

                txtPriceHold = new TextBox();
                txtPriceHold.ID = "txtPriceHold_" + article.ID.ToString();
                txtPriceHold.CssClass = "cFormNumericTextBox";
                txtPriceHold.Width = new Unit(70, UnitType.Pixel);
                txtPriceHold.Text = OriginalPriceHold.ToString(Global.GetValueStringFormat(Decimals));
                txtPriceHold.AutoPostBack = true;

                lblPriceHoldValidator = new Label();
                lblPriceHoldValidator.ID = string.Format("lblPriceHoldValidator_{0}", article.ID);
                lblPriceHoldValidator.CssClass = "cValidators";
                lblPriceHoldValidator.Text = "*";
                lblPriceHoldValidator.Visible = false;
            }
        }

        /// <summary>
        /// Identifier of this page's option, returned to the base page.
        /// </summary>
        public override string PageOptionID
        {
            get { return "utilsArticlesUpdatePricesManual"; }
        }

        /// <summary>
        /// The confirm subscription and bfFamily are set up before base.OnInit runs, so both are in
        /// place for Page_Load and for the postback events that follow.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //Events
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            //Init Buisness Functions
            bfFamily = new BFFamily(CompanyDatabase).SetupFilter("ArticlesUpdatePricesManual", this, GetFamilyFilterfields());

            base.OnInit(e);
        }

        /// <summary>
        /// Hands bfFamily each From and To text box with its help list for all four family levels.
        /// bfFamily therefore drives all the family filter controls.
        /// </summary>
        private BFFamily.FamilyFilterFields GetFamilyFilterfields()
        {
            return new BFFamily.FamilyFilterFields
            {
                //Family
                txtFromFamilyCode = txtFromFamilyCode,
                wucHelpListFromFamilyCode = wucHLFromFamilyCode,
                txtToFamilyCode = txtToFamilyCode,
                wucHelpListToFamilyCode = wucHLToFamilyCode,
                //SubFamily
                txtFromSubFamilyCode = txtFromSubFamilyCode,
                wucHelpListFromSubFamilyCode = wucHelpListFromSubFamilyCode,
                txtToSubFamilyCode = txtToSubFamilyCode,
                wucHelpListToSubFamilyCode = wucHelpListToSubFamilyCode,
                //SubSubFamily
                txtFromSubSubFamilyCode = txtFromSubSubFamilyCode,
                wucHelpListFromSubSubFamilyCode = wucHelpListFromSubSubFamilyCode,
                txtToSubSubFamilyCode = txtToSubSubFamilyCode,
                wucHelpListToSubSubFamilyCode = wucHelpListToSubSubFamilyCode,
                //SubSubSubFamily
                txtFromSubSubSubFamilyCode = txtFromSubSubSubFamilyCode,
                wucHelpListFromSubSubSubFamilyCode = wucHelpListFromSubSubSubFamilyCode,
                txtToSubSubSubFamilyCode = txtToSubSubSubFamilyCode,
                wucHelpListToSubSubSubFamilyCode = wucHelpListToSubSubSubFamilyCode
            };
        }

        /// <summary>
        /// First request: clears stale session data, sets buttons, visibility, window size and
        /// lists, then default values. Every request: re-registers help for the text boxes and
        /// reapplies the family filters.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Any message left from the previous round trip is cleared before this request's
            // handlers can show a new one.
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                // A new visit starts with no family filter or article list left from an earlier
                // use of the page.
                bfFamily.RemoveFilterSessions();
                Session.Remove(SESSION_NAME_ARTICLES_PRICES_TO_UPDATE);

                wucButtonConfirm.InitButton("Confirm", "");
                wucButtonCancel.InitButton("Cancel", "");

                // Cancel closes the window on the client with no postback; only Confirm posts back
                // to this code.
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // The currency row appears only when the transaction currencies license option is
                // available. Without it, the currency stays at the default that BindForm selects.
                TRCurrency.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies);

                // A missing setting counts as level 2. Example: level 2 shows the sub-family and
                // sub-sub-family rows and hides the sub-sub-sub-family row.
                byte MaximumSubFamilyLevel = generalConfiguration.MaximumSubFamilyLevel ?? 2;

                this.TRSubFamily.Visible = MaximumSubFamilyLevel >= 1;
                this.TRSubSubFamily.Visible = MaximumSubFamilyLevel >= 2;
                this.TRSubSubSubFamily.Visible = MaximumSubFamilyLevel >= 3;

                // The height grows 20 pixels per sub-family level: level 2 gives 210 + 40 = 250
                // pixels, and a missing setting gives the same.
                Window.Resize(600, 210 + (20 * (generalConfiguration.MaximumSubFamilyLevel ?? 2)));

                foreach (Currency currency in CompanyDatabase.Currencies)
                {
                    // Inactive currencies are left out, so prices can be edited only in an active
                    // currency.
                    if (currency.IsActive)
                        ddlCurrency.Items.Add(new ListItem(currency.Designation, currency.ID.ToString()));
                }

                // Value "0" means prices with taxes and "1" means without. GetArticles and the
                // Confirm handler both test for 0.
                ddlPrices.Items.Add(new ListItem(Resource.GetString("ArticlesUpdatePricesWithTaxes"), ((byte)0).ToString()));
                ddlPrices.Items.Add(new ListItem(Resource.GetString("ArticlesUpdatePricesWithoutTaxes"), ((byte)1).ToString()));

                //Overall progressbar class
                HtmlImage imgAjaxProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                // The progress image may be absent from the template, so its path is set only when
                // it is found.
                if (imgAjaxProgress != null)
                {
                    imgAjaxProgress.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // BindForm selects the local currency first; calling the change handler afterwards
                // sets the profit checkbox's Enabled state for that choice. The handler does not
                // use sender or e, so passing null is harmless.
                BindForm();
                ddlCurrency_SelectedIndexChanged(null, null);
            }

            // Runs on postbacks too, so the article help lists stay attached to their text boxes
            // after every round trip.
            RegisterTextboxHelp(txtFromArticleCode, wucArticleHelpListFromCode);
            RegisterTextboxHelp(txtToArticleCode, wucArticleHelpListToCode);

            bfFamily.SetupHelpOptions().RegisterTextboxHelp().ApplyFilters();

            // Esc
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Sets the default ranges wide open: each "To" box gets a high value, so with empty "From"
        /// boxes the filter covers every article and family.
        /// </summary>
        private void BindForm()
        {
            // A run of "Z" characters sorts after ordinary article codes, so it acts as the top of
            // the code range.
            this.txtToArticleCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ"; // 21 characters
            this.txtToFamilyCode.Text = "999999";
            this.txtToSubFamilyCode.Text = "999999";
            this.txtToSubSubFamilyCode.Text = "999999";
            this.txtToSubSubSubFamilyCode.Text = "999999";

            this.txtFromArticleCode.Focus();

            // Selects the local currency, which is also the only currency for which the profit
            // checkbox is enabled.
            Global.SetSafeDropdownValue(ref ddlCurrency, generalConfiguration.LocalCurrencyID);

            // Profit recalculation is on by default.
            this.cbRecalculateProfit.Checked = true;
        }

        /// <summary>
        /// Copying "From" into "To" turns the range into a single family, which the user can then
        /// widen. bfFamily then updates the lower levels for the new family range.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToFamilyCode.Text = txtFromFamilyCode.Text;

            // Called after the copy, so that bfFamily sees the final range.
            bfFamily.ChangedFamilyFilter();

            txtToFamilyCode.Focus();
        }

        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            bfFamily.ChangedFamilyFilter();

            // Focus moves to the sub-family only when that box is enabled, since focusing a
            // disabled box would be of no use.
            if (txtFromSubFamilyCode.Enabled)
                txtFromSubFamilyCode.Focus();
        }

        /// <summary>
        /// Same pattern as the family level, one level down.
        /// </summary>
        protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubFamilyCode.Text = txtFromSubFamilyCode.Text;

            bfFamily.ChangedSubFamilyFilter();

            txtToSubFamilyCode.Focus();
        }

        protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            bfFamily.ChangedSubFamilyFilter();

            if (txtFromSubSubFamilyCode.Enabled)
                txtFromSubSubFamilyCode.Focus();
        }

        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubSubFamilyCode.Text = txtFromSubSubFamilyCode.Text;

            bfFamily.ChangedSubSubFamilyFilter();

            txtToSubSubFamilyCode.Focus();
        }

        protected void txtToSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            bfFamily.ChangedSubSubFamilyFilter();

            if (txtFromSubSubSubFamilyCode.Enabled)
                txtFromSubSubSubFamilyCode.Focus();
        }

        /// <summary>
        /// The deepest level: it copies and moves focus but has no lower filter to refresh, so
        /// bfFamily is not called.
        /// </summary>
        protected void txtFromSubSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubSubSubFamilyCode.Text = txtFromSubSubSubFamilyCode.Text;

            txtToSubSubSubFamilyCode.Focus();
        }

        /// <summary>
        /// Profit recalculation is allowed only in the local currency. Example: with local currency
        /// ID 1, picking ID 2 disables the checkbox, and picking 1 again enables it. Its Checked
        /// value is left unchanged.
        /// </summary>
        protected void ddlCurrency_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbRecalculateProfit.Enabled = Convert.ToInt32(ddlCurrency.SelectedValue) == generalConfiguration.LocalCurrencyID;
        }

        /// <summary>
        /// Puts in the session the prices (with or without taxes, as chosen) in the chosen
        /// currency of the articles in the form's ranges, ordered by code, for the list window to
        /// edit. With no article in the ranges a warning is shown and false is returned.
        /// </summary>
        private bool GetArticles()
        {
            // The dropdown values are currency IDs as text, so they convert back to int.
            int currencyID = Convert.ToInt32(ddlCurrency.SelectedValue);
            // "0" is the with-taxes entry added in Page_Load.
            bool taxesIncluded = Convert.ToByte(ddlPrices.SelectedValue) == 0;
            // Single throws unless exactly one currency has this ID. The dropdown only lists IDs
            // taken from the same collection, so a valid selection matches one.
            Currency currency = CompanyDatabase.Currencies.Single(c => c.ID == currencyID);

            // The articles are filtered on all ten range boxes, sorted by code, and each is paired
            // with its price row for the chosen currency and group "A". When no row exists,
            // FirstOrDefault yields null.
            var articles = ArticlesUtilsFilter.Filter(CompanyDatabase.Articles, txtFromArticleCode.Text, txtToArticleCode.Text, txtFromFamilyCode.Text, txtToFamilyCode.Text,
                    txtFromSubFamilyCode.Text, txtToSubFamilyCode.Text, txtFromSubSubFamilyCode.Text, txtToSubSubFamilyCode.Text, txtFromSubSubSubFamilyCode.Text, txtToSubSubSubFamilyCode.Text)
                .OrderBy(a => a.ArticleCode)
                .Select(a => new { Article = a, ArticlePrice = CompanyDatabase.ArticlePrices.FirstOrDefault(ap => ap.ArticleID == a.ID && ap.CurrencyID == currencyID && ap.GroupPrice == "A") })
                .ToList();

            // An empty result stops here, before the session is written, so the list window is
            // never opened with nothing to show.
            if (!articles.Any())
            {
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("UtilsArticlesUpdatePricesManualNoArticlesFound"));
                return false;
            }

            // The currency's article decimals set the display format for every row.
            Session[SESSION_NAME_ARTICLES_PRICES_TO_UPDATE] = articles.Select(a => new cArticlePricesToUpdate(a.Article, a.ArticlePrice, taxesIncluded, currency.ArticleDecimals)).ToList();
            return true;
        }

        /// <summary>
        /// Handles only the "Confirm" command; any other command does nothing.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                // When GetArticles returns false, its warning stays on screen and the window stays
                // open.
                if (GetArticles())
                {
                    string Title = "";

                    if (Convert.ToByte(ddlPrices.SelectedValue) == 0)
                        Title = Resource.GetString("UtilsArticlesUpdatePricesManualPricesWithTaxesWindowTitle");
                    else
                        Title = Resource.GetString("UtilsArticlesUpdatePricesManualPricesWithoutTaxesWindowTitle");

                    // The list window's width follows the number of price columns. The configured
                    // count is capped at 5, and the food and beverage option adds 2. Example: a
                    // setting of 9 with that option gives 7 columns, so the width is 355 + 7 ×
                    // PriceColumnWidth.
                    byte visibleSalePrices = generalConfiguration.VisibleSalePrices;
                    if (visibleSalePrices > 5)
                        visibleSalePrices = 5;
                    if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage))
                        visibleSalePrices += 2;

                    // The query string carries the currency ID, RecalculateProfit as "1" or "0"
                    // from the checkbox, and PricesWithTaxes as "1" when dropdown value 0 is
                    // selected. The tax flag is therefore the opposite digit of the dropdown
                    // value.
                    Window.OpenModal("ArticlesUpdatePricesManualList",
                                     Title,
                                     String.Format("{0}ArticlesUpdatePricesManualList.aspx?CurrencyID={1}&RecalculateProfit={2}&PricesWithTaxes={3}",
                                                   CurrentSession.Path.HTTP.LanriVik,
                                                   ddlCurrency.SelectedValue,
                                                   (cbRecalculateProfit.Checked ? "1" : "0"),
                                                   (Convert.ToByte(ddlPrices.SelectedValue) == 0 ? "1" : "0")),
                                     355 + (visibleSalePrices * ArticlesUpdatePricesManualList.PriceColumnWidth),
                                     370);

                    // The family filter sessions are dropped once the modal is open; the article
                    // list stays in the session.
                    bfFamily.RemoveFilterSessions();

                    // This selection window closes, leaving only the list window open.
                    Window.Close();
                }
            }
        }
    }
}
