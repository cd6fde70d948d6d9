/*
 * Runs a page that raises or lowers article sale prices in bulk. The first load builds the form:
 * family and article ranges, a currency list with an "all" entry, percentage or fixed-amount mode,
 * a with-taxes or without-taxes basis, and add or subtract for each of up to eleven price levels.
 * Changing currency or mode reformats and zeroes every value field. Confirm rejects an all-zero
 * request, then asks for confirmation. A yes reaches lbConfirmUpdatePrices_Click, which writes a
 * log entry, captures the user and working date into fields, and starts UpdateArticlesPriceThread.
 * That thread edits the prices and reports progress through ProgressBox.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Threading;
using System.Transactions;

using DorneTia;

using Web.BusinessFunctions;
using Web.WebUserControls;


namespace Web.LanriVik
{
    public partial class ArticlesUpdatePricesAutomatic : WebUIBasePage
    {
        /// <summary>
        /// Family range helper, created in OnInit on every request. Page_Load and the family
        /// TextChanged handlers use it to refresh the family, sub-family and deeper filters.
        /// </summary>
        private BFFamily bfFamily;
        /// <summary>
        /// Set together with currentWorkingDateTime in lbConfirmUpdatePrices_Click, just before the
        /// worker thread starts. UpdateArticlesPriceThread passes both to the BFArticle
        /// recalculations, so it never reads them from the session itself.
        /// </summary>
        private int userAccountID;
        private DateTime currentWorkingDateTime;
        /// <summary>
        /// Pixel height added to the window for each visible price row when Page_Load resizes the
        /// window.
        /// </summary>
        private int priceRowHeight = 22;

        /// <summary>
        /// Fixed option key this page reports to its base page.
        /// </summary>
        public override string PageOptionID
        {
            get
            {
                return "utilsArticlesUpdatePricesAutomatic";
            }
        }

        #region Override Form Events

        /// <summary>
        /// Event subscriptions are not kept between requests, so the confirm button handler, family
        /// filter and progress script are wired again on every request, before the base
        /// initialisation runs.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            // Hands BFFamily the from/to controls of all four family levels under this page's
            // filter key.
            bfFamily = new BFFamily(this.CompanyDatabase).SetupFilter("ArticlesUpdatePricesAutomatic", this, GetFamilyFilterfields(), true);

            // Ties the progress box script to the hidden lbConfirmUpdatePrices button and the
            // message box's "ButtonYes". Answering yes therefore posts back through that button.
            Web.ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), this.lbConfirmUpdatePrices.ID, "ButtonYes");

            base.OnInit(e);
        }

        /// <summary>
        /// Packs the from/to text boxes and help lists of the family, sub-family, sub-sub-family
        /// and sub-sub-sub-family levels into the one structure SetupFilter expects.
        /// </summary>
        private BFFamily.FamilyFilterFields GetFamilyFilterfields()
        {
            return new BFFamily.FamilyFilterFields
            {
                txtFromFamilyCode = this.txtFromFamilyCode, wucHelpListFromFamilyCode = this.wucHLFromFamilyCode,
                txtToFamilyCode = this.txtToFamilyCode, wucHelpListToFamilyCode = this.wucHLToFamilyCode,

                txtFromSubFamilyCode = this.txtFromSubFamilyCode, wucHelpListFromSubFamilyCode = this.wucHelpListFromSubFamilyCode,
                txtToSubFamilyCode = this.txtToSubFamilyCode, wucHelpListToSubFamilyCode = this.wucHelpListToSubFamilyCode,

                txtFromSubSubFamilyCode = this.txtFromSubSubFamilyCode, wucHelpListFromSubSubFamilyCode = this.wucHelpListFromSubSubFamilyCode,
                txtToSubSubFamilyCode = this.txtToSubSubFamilyCode, wucHelpListToSubSubFamilyCode = this.wucHelpListToSubSubFamilyCode,

                txtFromSubSubSubFamilyCode = this.txtFromSubSubSubFamilyCode, wucHelpListFromSubSubSubFamilyCode = this.wucHelpListFromSubSubSubFamilyCode,
                txtToSubSubSubFamilyCode = this.txtToSubSubSubFamilyCode, wucHelpListToSubSubSubFamilyCode = this.wucHelpListToSubSubSubFamilyCode
            };
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared on every request, so the "no changes defined" warning from an earlier
            // confirm does not linger.
            this.wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                // On the first load, filter state left in the session by a previous use is
                // cleared.
                this.bfFamily.RemoveFilterSessions();

                this.wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Cancel only runs the client-side close script; it never posts back.
                this.wucButtonCancel.OnClick = Window.GetCloseScript();

                // The currency row is shown only when the transaction currencies licence option is
                // present.
                this.TRCurrency.Visible = this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies);

                bool isFoodAndBeverageLicenseAvalaible = this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage);
                int visibleSalePrices = this.generalConfiguration.VisibleSalePrices;
                // The food and beverage option adds the Extra and Hold rows. This count only feeds
                // the window height.
                if (isFoodAndBeverageLicenseAvalaible ) visibleSalePrices += 2;

                System.Web.UI.HtmlControls.HtmlTableRow[] rows = new System.Web.UI.HtmlControls.HtmlTableRow[] { this.TRPrice1, this.TRPrice2, this.TRPrice3, this.TRPrice4, this.TRPrice5, this.TRPrice6, this.TRPrice7, this.TRPrice8, this.TRPrice9 };
                // Shows the first VisibleSalePrices of the nine numbered rows. For example, with 4
                // configured, rows 1 to 4 are visible and 5 to 9 are hidden.
                for (int iPrice = 1; iPrice <= rows.Length; iPrice++)
                {
                    rows[iPrice-1].Visible = ( iPrice <= this.generalConfiguration.VisibleSalePrices );
                }
                this.TRPriceExtra.Visible = isFoodAndBeverageLicenseAvalaible;
                this.TRPriceHold.Visible = isFoodAndBeverageLicenseAvalaible;

                // Example: 5 configured prices plus 2 for food and beverage gives 7. With no
                // maximum level configured the level count is 2. The height is then 230 + 7 × 22 +
                // 20 × 2 = 424.
                this.Window.Resize(600, 230 + (visibleSalePrices * priceRowHeight) + 20 * (this.generalConfiguration.MaximumSubFamilyLevel ?? 2), true);

                // The "-1" value means every currency. Both ddlCurrency_SelectedIndexChanged and
                // the worker thread treat -1 that way.
                this.ddlCurrency.Items.Add(new ListItem(Resource.GetString("UtilsArticlesUpdatePricesAutomaticCurrencyAll"), "-1"));
                foreach (Currency currency in this.CompanyDatabase.Currencies)
                {
                    this.ddlCurrency.Items.Add(new ListItem(currency.Designation, currency.ID.ToString()));
                }

                // Value "0" is percentage and "1" is fixed amount. ResetPercentageOrValueFormat
                // and the worker branch on these values.
                this.ddlUpdateType.Items.Add(new ListItem(Resource.GetString("ArticlesUpdatePricesAutomaticUpdateTypePercentage"), ((byte)0).ToString()));
                this.ddlUpdateType.Items.Add(new ListItem(Resource.GetString("ArticlesUpdatePricesAutomaticUpdateTypeFixedAmount"), ((byte)1).ToString()));

                // Value "0" changes the prices with taxes and "1" the prices without taxes. The
                // worker builds the property names from this choice.
                this.ddlPrices.Items.Add(new ListItem(Resource.GetString("ArticlesUpdatePricesWithTaxes"), ((byte)0).ToString()));
                this.ddlPrices.Items.Add(new ListItem(Resource.GetString("ArticlesUpdatePricesWithoutTaxes"), ((byte)1).ToString()));

                DropDownList[] priceDropDownLists = new DropDownList[] { this.ddlPrice1UpdateType, this.ddlPrice2UpdateType, this.ddlPrice3UpdateType, this.ddlPrice4UpdateType,
                    this.ddlPrice5UpdateType, this.ddlPrice6UpdateType, this.ddlPrice7UpdateType, this.ddlPrice8UpdateType,
                    this.ddlPrice9UpdateType, this.ddlPriceExtraUpdateType, this.ddlPriceHoldUpdateType
                };
                // All eleven per-level lists get the same two entries: "0" adds the value and "1"
                // subtracts it.
                foreach (DropDownList ddl in priceDropDownLists)
                {
                    ddl.Items.Add(new ListItem(Resource.GetString("ArticlesUpdatePricesAutomaticPriceUpdateTypeAdd"), ((byte)0).ToString()));
                    ddl.Items.Add(new ListItem(Resource.GetString("ArticlesUpdatePricesAutomaticPriceUpdateTypeSubtract"), ((byte)1).ToString()));
                }

                // With no configured maximum, two sub-family levels are assumed. Each deeper row
                // is shown only up to that level.
                byte maxSubFamilyLevel = this.generalConfiguration.MaximumSubFamilyLevel ?? 2;

                this.TRSubFamily.Visible = maxSubFamilyLevel >= 1;
                this.TRSubSubFamily.Visible = maxSubFamilyLevel >= 2;
                this.TRSubSubSubFamily.Visible = maxSubFamilyLevel >= 3;

                // The currency handler is called directly, with null arguments, after BindForm has
                // selected the local currency. This sets the profit checkbox and update type
                // enabled states and applies the value format for the starting currency.
                this.BindForm();
                this.ddlCurrency_SelectedIndexChanged(null, null);
            }

            // Help list wiring runs on every request, outside the first-load block, so it also
            // works after postbacks.
            this.RegisterTextboxHelp(this.txtFromArticleCode, this.wucArticleHelpListFromCode);
            this.RegisterTextboxHelp(this.txtToArticleCode, this.wucArticleHelpListToCode);

            // Re-registers the family help lists and reapplies the family filters on each request.
            this.bfFamily.SetupHelpOptions().RegisterTextboxHelp().ApplyFilters();

            // Reads the decimal count that ResetPercentageOrValueFormat stored in ViewState, so
            // the numeric controls keep it across postbacks.
            SetValuesDecimals();

            // The Escape key closes the window with the same script as Cancel.
            this.OverrideFormKeyEscape(this.Window.GetCloseScript());
        }

        #endregion

        #region Data Binding

        /// <summary>
        /// The "to" bounds start at high values and the "from" fields stay empty, so by default the
        /// ranges cover every article and family.
        /// </summary>
        private void BindForm()
        {
            this.txtToArticleCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";
            this.txtToFamilyCode.Text = "999999";
            this.txtToSubFamilyCode.Text = "999999";
            this.txtToSubSubFamilyCode.Text = "999999";
            this.txtToSubSubSubFamilyCode.Text = "999999";
            this.txtFromArticleCode.Focus();
            // Starts on the local currency, so ddlCurrency_SelectedIndexChanged leaves
            // recalculating profit enabled.
            Global.SetSafeDropdownValue(ref this.ddlCurrency, generalConfiguration.LocalCurrencyID);
            this.cbRecalculateProfit.Checked = true;
            this.ResetPercentageOrValueFormat();
        }
        #endregion

        /// <summary>
        /// Chooses the format, decimals, maximum length, numeric maximum and validation expression
        /// for the eleven value fields from the update type. Percentage allows up to 100 with max
        /// length 6. A fixed amount uses the selected currency's article decimals, allows up to
        /// 99999 with max length 8. Every value is reset to zero, so changing currency or type
        /// discards what was typed.
        /// </summary>
        private void ResetPercentageOrValueFormat()
        {
            string numericFormatString = "";
            byte valueDecimals = 0, maxLength = 0;
            int maximumValue = 0;
            bool valueIsPercentage = false;
            String regularExpressionString = "";

            if (Convert.ToByte(this.ddlUpdateType.SelectedValue) == (byte)0)
            {
                numericFormatString = Global.GetPercentageStringFormat();
                valueDecimals = Global.GetPercentageDecimalCount();
                regularExpressionString = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, valueDecimals, false);
                valueIsPercentage = true;
                maxLength = 6;
                maximumValue = 100;
            }
            else
            {
                // ddlCurrency_SelectedIndexChanged forces percentage whenever "all" (-1) is
                // chosen, so this lookup gets a real currency ID. First throws if no currency has
                // that ID.
                DorneTia.Currency currency = this.CompanyDatabase.Currencies.Where(c => c.ID == Convert.ToInt32(this.ddlCurrency.SelectedValue)).First();
                numericFormatString = Global.GetValueStringFormat(currency.ArticleDecimals, false);
                valueDecimals = currency.ArticleDecimals;
                regularExpressionString = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, valueDecimals, true);
                valueIsPercentage = false;
                maxLength = 8;
                maximumValue = 99999;
            }
            // Each value is reset to zero in the new format. This makes an unedited field count as
            // "no change".
            this.txtPrice1UpdateValue.Text = (0).ToString(numericFormatString);
            this.txtPrice2UpdateValue.Text = (0).ToString(numericFormatString);
            this.txtPrice3UpdateValue.Text = (0).ToString(numericFormatString);
            this.txtPrice4UpdateValue.Text = (0).ToString(numericFormatString);
            this.txtPrice5UpdateValue.Text = (0).ToString(numericFormatString);
            this.txtPrice6UpdateValue.Text = (0).ToString(numericFormatString);
            this.txtPrice7UpdateValue.Text = (0).ToString(numericFormatString);
            this.txtPrice8UpdateValue.Text = (0).ToString(numericFormatString);
            this.txtPrice9UpdateValue.Text = (0).ToString(numericFormatString);
            this.txtPriceExtraUpdateValue.Text = (0).ToString(numericFormatString);
            this.txtPriceHoldUpdateValue.Text = (0).ToString(numericFormatString);

            // The percent symbol is shown only in percentage mode.
            this.lblPrice1ValueSymbol.Visible = valueIsPercentage;
            this.lblPrice2ValueSymbol.Visible = valueIsPercentage;
            this.lblPrice3ValueSymbol.Visible = valueIsPercentage;
            this.lblPrice4ValueSymbol.Visible = valueIsPercentage;
            this.lblPrice5ValueSymbol.Visible = valueIsPercentage;
            this.lblPrice6ValueSymbol.Visible = valueIsPercentage;
            this.lblPrice7ValueSymbol.Visible = valueIsPercentage;
            this.lblPrice8ValueSymbol.Visible = valueIsPercentage;
            this.lblPrice9ValueSymbol.Visible = valueIsPercentage;
            this.lblPriceExtraValueSymbol.Visible = valueIsPercentage;
            this.lblPriceHoldValueSymbol.Visible = valueIsPercentage;

            this.txtPrice1UpdateValue.MaxLength = maxLength;
            this.txtPrice2UpdateValue.MaxLength = maxLength;
            this.txtPrice3UpdateValue.MaxLength = maxLength;
            this.txtPrice4UpdateValue.MaxLength = maxLength;
            this.txtPrice5UpdateValue.MaxLength = maxLength;
            this.txtPrice6UpdateValue.MaxLength = maxLength;
            this.txtPrice7UpdateValue.MaxLength = maxLength;
            this.txtPrice8UpdateValue.MaxLength = maxLength;
            this.txtPrice9UpdateValue.MaxLength = maxLength;
            this.txtPriceExtraUpdateValue.MaxLength = maxLength;
            this.txtPriceHoldUpdateValue.MaxLength = maxLength;

            this.wucNUDPrice1UpdateValue.MaximumValue = maximumValue;
            this.wucNUDPrice2UpdateValue.MaximumValue = maximumValue;
            this.wucNUDPrice3UpdateValue.MaximumValue = maximumValue;
            this.wucNUDPrice4UpdateValue.MaximumValue = maximumValue;
            this.wucNUDPrice5UpdateValue.MaximumValue = maximumValue;
            this.wucNUDPrice6UpdateValue.MaximumValue = maximumValue;
            this.wucNUDPrice7UpdateValue.MaximumValue = maximumValue;
            this.wucNUDPrice8UpdateValue.MaximumValue = maximumValue;
            this.wucNUDPrice9UpdateValue.MaximumValue = maximumValue;
            this.wucNUDPriceExtraUpdateValue.MaximumValue = maximumValue;
            this.wucNUDPriceHoldUpdateValue.MaximumValue = maximumValue;

            this.revPrice1UpdateValue.ValidationExpression = regularExpressionString;
            this.revPrice2UpdateValue.ValidationExpression = regularExpressionString;
            this.revPrice3UpdateValue.ValidationExpression = regularExpressionString;
            this.revPrice4UpdateValue.ValidationExpression = regularExpressionString;
            this.revPrice5UpdateValue.ValidationExpression = regularExpressionString;
            this.revPrice6UpdateValue.ValidationExpression = regularExpressionString;
            this.revPrice7UpdateValue.ValidationExpression = regularExpressionString;
            this.revPrice8UpdateValue.ValidationExpression = regularExpressionString;
            this.revPrice9UpdateValue.ValidationExpression = regularExpressionString;
            this.revPriceExtraUpdateValue.ValidationExpression = regularExpressionString;
            this.revPriceHoldUpdateValue.ValidationExpression = regularExpressionString;

            // Stored here so SetValuesDecimals can apply it on later requests.
            this.ViewState["DecimalCount"] = valueDecimals;
        }

        /// <summary>
        /// Copies the stored decimal count onto all eleven numeric controls. A missing ViewState
        /// entry converts to 0.
        /// </summary>
        private void SetValuesDecimals()
        {
            byte decimalCount = Convert.ToByte(this.ViewState["DecimalCount"]);
            this.wucNUDPrice1UpdateValue.DecimalCount = decimalCount;
            this.wucNUDPrice2UpdateValue.DecimalCount = decimalCount;
            this.wucNUDPrice3UpdateValue.DecimalCount = decimalCount;
            this.wucNUDPrice4UpdateValue.DecimalCount = decimalCount;
            this.wucNUDPrice5UpdateValue.DecimalCount = decimalCount;
            this.wucNUDPrice6UpdateValue.DecimalCount = decimalCount;
            this.wucNUDPrice7UpdateValue.DecimalCount = decimalCount;
            this.wucNUDPrice8UpdateValue.DecimalCount = decimalCount;
            this.wucNUDPrice9UpdateValue.DecimalCount = decimalCount;
            this.wucNUDPriceExtraUpdateValue.DecimalCount = decimalCount;
            this.wucNUDPriceHoldUpdateValue.DecimalCount = decimalCount;
        }

        /// <summary>
        /// Copies "from" into "to" so a single family is selected by default. BFFamily then
        /// refreshes the family filter, and focus moves to "to" so the range can be widened.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToFamilyCode.Text = this.txtFromFamilyCode.Text;
            bfFamily.ChangedFamilyFilter();
            this.txtToFamilyCode.Focus();
        }

        /// <summary>
        /// After the family range is settled, focus moves to the next level only if BFFamily left
        /// that level enabled.
        /// </summary>
        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.bfFamily.ChangedFamilyFilter();
            if (this.txtFromSubFamilyCode.Enabled) this.txtFromSubFamilyCode.Focus();
        }

        protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToSubFamilyCode.Text = this.txtFromSubFamilyCode.Text;
            bfFamily.ChangedSubFamilyFilter();
            this.txtToSubFamilyCode.Focus();
        }

        protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.bfFamily.ChangedSubFamilyFilter();
            if (this.txtFromSubSubFamilyCode.Enabled) this.txtFromSubSubFamilyCode.Focus();
        }

        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToSubSubFamilyCode.Text = this.txtFromSubSubFamilyCode.Text;
            bfFamily.ChangedSubSubFamilyFilter();
            this.txtToSubSubFamilyCode.Focus();
        }

        protected void txtToSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.bfFamily.ChangedSubSubFamilyFilter();
            if (this.txtFromSubSubSubFamilyCode.Enabled) this.txtFromSubSubSubFamilyCode.Focus();
        }

        /// <summary>
        /// The deepest level has no BFFamily refresh; only the copy into "to" and the focus move
        /// happen here.
        /// </summary>
        protected void txtFromSubSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToSubSubSubFamilyCode.Text = this.txtFromSubSubSubFamilyCode.Text;
            this.txtToSubSubSubFamilyCode.Focus();
        }

        /// <summary>
        /// Recalculating profit can be changed only for "all" or the local currency. For example,
        /// with local currency ID 1 and currency 3 selected, the checkbox is disabled but keeps its
        /// checked state.
        /// </summary>
        protected void ddlCurrency_SelectedIndexChanged(object sender, EventArgs e)
        {
            int currencyID = Convert.ToInt32(this.ddlCurrency.SelectedValue);
            this.cbRecalculateProfit.Enabled = currencyID == -1 || currencyID == generalConfiguration.LocalCurrencyID;
            if (currencyID == -1)
            {
                // "All" forces percentage and locks the type, because fixed amounts are formatted
                // with one currency's decimals and -1 names none.
                Global.SetSafeDropdownValue(ref ddlUpdateType, 0);
                this.ddlUpdateType.Enabled = false;
            }
            else
            {
                this.ddlUpdateType.Enabled = true;
            }
            // Reformats and zeroes the value fields for the newly chosen currency.
            ResetPercentageOrValueFormat();
        }

        protected void ddlUpdateType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching between percentage and fixed amount zeroes every value and applies the
            // other format.
            this.ResetPercentageOrValueFormat();
        }

        /// <summary>
        /// Handles the confirm button. It parses all eleven values, stops with a warning when every
        /// one is zero, and otherwise opens a yes/no box. The actual update starts only when the
        /// yes answer reaches lbConfirmUpdatePrices_Click.
        /// </summary>
        private void wucButton_OnCommand(String command, String argument)
        {
            if (command == "Confirm")
            {
                decimal value;
                WebUIBaseDefinitions.ConvertToDecimal(txtPrice1UpdateValue.Text, out value);
                decimal value2;
                WebUIBaseDefinitions.ConvertToDecimal(txtPrice2UpdateValue.Text, out value2);
                decimal value3;
                WebUIBaseDefinitions.ConvertToDecimal(txtPrice3UpdateValue.Text, out value3);
                decimal value4;
                WebUIBaseDefinitions.ConvertToDecimal(txtPrice4UpdateValue.Text, out value4);
                decimal value5;
                WebUIBaseDefinitions.ConvertToDecimal(txtPrice5UpdateValue.Text, out value5);
                decimal value6;
                WebUIBaseDefinitions.ConvertToDecimal(txtPrice6UpdateValue.Text, out value6);
                decimal value7;
                WebUIBaseDefinitions.ConvertToDecimal(txtPrice7UpdateValue.Text, out value7);
                decimal value8;
                WebUIBaseDefinitions.ConvertToDecimal(txtPrice8UpdateValue.Text, out value8);
                decimal value9;
                WebUIBaseDefinitions.ConvertToDecimal(txtPrice9UpdateValue.Text, out value9);
                decimal value10;
                WebUIBaseDefinitions.ConvertToDecimal(txtPriceExtraUpdateValue.Text, out value10);
                decimal value11;
                WebUIBaseDefinitions.ConvertToDecimal(txtPriceHoldUpdateValue.Text, out value11);
                // All eleven levels at zero means nothing would change, so no confirmation is
                // asked.
                if (value == 0 && value2 == 0 && value3 == 0 && value4 == 0 && value5 == 0 && value6 == 0 && value7 == 0 && value8 == 0 && value9 == 0 && value10 == 0 && value11 == 0)
                {
                    this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("UtilsArticlesUpdatePricesAutomaticNoChangesDefined"));
                    return;
                }
                // The last argument is the progress script for lbConfirmUpdatePrices. It makes
                // "yes" post back through that button and show the progress box.
                MessageBox.Show(this, "UtilsArticlesUpdatePricesAutomaticConfirmation", "", Resource.GetString("UtilsArticlesUpdatePricesAutomaticConfirmation"), "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning, false, ProgressBox.GetMessageBoxProgressScript(this.Page, this.lbConfirmUpdatePrices.ClientID));
            }
        }

        protected void lbConfirmUpdatePrices_Click(object sender, EventArgs e)
        {
            StringBuilder sbLogInfo = new StringBuilder();
            // The placeholder order is {0}: {1} {3} {2}. This puts the "to" label between the two
            // codes, for example "From article: A1 to article ZZZ…". User text is HTML-encoded
            // because the log lines are joined with <br />.
            sbLogInfo.AppendFormat("{0}: {1} {3} {2}<br />", (object)Resource.GetString("UtilsArticlesUpdatePricesAutomaticFromArticle"), (object)HttpUtility.HtmlEncode(this.txtFromArticleCode.Text), (object)HttpUtility.HtmlEncode(this.txtToArticleCode.Text), (object)Resource.GetString("UtilsArticlesUpdatePricesAutomaticToArticle"));
            sbLogInfo.AppendFormat("{0}: {1} {3} {2}<br />", (object)Resource.GetString("UtilsArticlesUpdatePricesAutomaticFromFamily"), (object)HttpUtility.HtmlEncode(this.txtFromFamilyCode.Text), (object)HttpUtility.HtmlEncode(this.txtToFamilyCode.Text), (object)Resource.GetString("UtilsArticlesUpdatePricesAutomaticToFamily"));
            sbLogInfo.AppendFormat("{0}: {1} {3} {2}<br />", (object)Resource.GetString("UtilsArticlesUpdatePricesAutomaticFromSubFamily"), (object)HttpUtility.HtmlEncode(this.txtFromSubFamilyCode.Text), (object)HttpUtility.HtmlEncode(this.txtToSubFamilyCode.Text), (object)Resource.GetString("UtilsArticlesUpdatePricesAutomaticToSubFamily"));
            sbLogInfo.AppendFormat("{0}: {1} {3} {2}<br />", (object)Resource.GetString("UtilsArticlesUpdatePricesAutomaticFromSubSubFamily"), (object)HttpUtility.HtmlEncode(this.txtFromSubSubFamilyCode.Text), (object)HttpUtility.HtmlEncode(this.txtToSubSubFamilyCode.Text), (object)Resource.GetString("UtilsArticlesUpdatePricesAutomaticToSubSubFamily"));
            sbLogInfo.AppendFormat("{0}: {1} {3} {2}<br />", (object)Resource.GetString("UtilsArticlesUpdatePricesAutomaticFromSubSubSubFamily"), (object)HttpUtility.HtmlEncode(this.txtFromSubSubSubFamilyCode.Text), (object)HttpUtility.HtmlEncode(this.txtToSubSubSubFamilyCode.Text), (object)Resource.GetString("UtilsArticlesUpdatePricesAutomaticToSubSubSubFamily"));
            sbLogInfo.AppendFormat("{0}: {1} <br />", (object)Resource.GetString("UtilsArticlesUpdatePricesAutomaticCurrency"), (object)HttpUtility.HtmlEncode(this.ddlCurrency.SelectedItem.Text));
            // This line records the with-taxes or without-taxes choice from ddlPrices.
            sbLogInfo.AppendFormat("{0}: {1} <br />", (object)Resource.GetString("UtilsArticlesUpdatePricesAutomaticUpdateType"), (object)this.ddlPrices.SelectedItem.Text);
            sbLogInfo.AppendFormat("{0}: {1} <br />", (object)Resource.GetString("UtilsArticlesUpdatePricesAutomaticRecalculateProfit"), (object)(this.cbRecalculateProfit.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo")));
            // Each price line shows the level label, the add or subtract text, and the raw value
            // followed by "%".
            sbLogInfo.AppendFormat("{0}: {1} {2}%<br />", (object)Resource.GetString("UtilsArticlesUpdatePricesPrice1"), (object)this.ddlPrice1UpdateType.SelectedItem.Text, (object)HttpUtility.HtmlEncode(this.txtPrice1UpdateValue.Text));
            sbLogInfo.AppendFormat("{0}: {1} {2}%<br />", (object)Resource.GetString("UtilsArticlesUpdatePricesPrice2"), (object)this.ddlPrice2UpdateType.SelectedItem.Text, (object)HttpUtility.HtmlEncode(this.txtPrice2UpdateValue.Text));
            sbLogInfo.AppendFormat("{0}: {1} {2}%<br />", (object)Resource.GetString("UtilsArticlesUpdatePricesPrice3"), (object)this.ddlPrice3UpdateType.SelectedItem.Text, (object)HttpUtility.HtmlEncode(this.txtPrice3UpdateValue.Text));
            sbLogInfo.AppendFormat("{0}: {1} {2}%<br />", (object)Resource.GetString("UtilsArticlesUpdatePricesPrice4"), (object)this.ddlPrice4UpdateType.SelectedItem.Text, (object)HttpUtility.HtmlEncode(this.txtPrice4UpdateValue.Text));
            sbLogInfo.AppendFormat("{0}: {1} {2}%<br />", (object)Resource.GetString("UtilsArticlesUpdatePricesPrice5"), (object)this.ddlPrice5UpdateType.SelectedItem.Text, (object)HttpUtility.HtmlEncode(this.txtPrice5UpdateValue.Text));
            sbLogInfo.AppendFormat("{0}: {1} {2}%<br />", (object)Resource.GetString("UtilsArticlesUpdatePricesPrice6"), (object)this.ddlPrice6UpdateType.SelectedItem.Text, (object)HttpUtility.HtmlEncode(this.txtPrice6UpdateValue.Text));
            sbLogInfo.AppendFormat("{0}: {1} {2}%<br />", (object)Resource.GetString("UtilsArticlesUpdatePricesPrice7"), (object)this.ddlPrice7UpdateType.SelectedItem.Text, (object)HttpUtility.HtmlEncode(this.txtPrice7UpdateValue.Text));
            sbLogInfo.AppendFormat("{0}: {1} {2}%<br />", (object)Resource.GetString("UtilsArticlesUpdatePricesPrice8"), (object)this.ddlPrice8UpdateType.SelectedItem.Text, (object)HttpUtility.HtmlEncode(this.txtPrice8UpdateValue.Text));
            sbLogInfo.AppendFormat("{0}: {1} {2}%<br />", (object)Resource.GetString("UtilsArticlesUpdatePricesPrice9"), (object)this.ddlPrice9UpdateType.SelectedItem.Text, (object)HttpUtility.HtmlEncode(this.txtPrice9UpdateValue.Text));
            sbLogInfo.AppendFormat("{0}: {1} {2}%<br />", (object)Resource.GetString("UtilsArticlesUpdatePricesPriceExtra"), (object)this.ddlPriceExtraUpdateType.SelectedItem.Text, (object)HttpUtility.HtmlEncode(this.txtPriceExtraUpdateValue.Text));
            sbLogInfo.AppendFormat("{0}: {1} {2}%<br />", (object)Resource.GetString("UtilsArticlesUpdatePricesPriceHold"), (object)this.ddlPriceHoldUpdateType.SelectedItem.Text, (object)HttpUtility.HtmlEncode(this.txtPriceHoldUpdateValue.Text));
            // Written as a warning-level entry that names the terminal and the user before the
            // details.
            LogTools.Add(LogTools.eType.Warning, Resource.GetString("UtilsArticlesUpdatePricesAutomaticWindowTitle"), Resource.GetFormatedString("OperationByTerminal", (object)HttpUtility.HtmlEncode(this.CurrentSession.TerminalConfiguration.Designation), (object)HttpUtility.HtmlEncode(this.CurrentSession.TerminalConfiguration.Code)) + "<br />" + Resource.GetFormatedString("OperationByUser", (object)HttpUtility.HtmlEncode(this.CurrentSession.UserAccount.UserName), (object)HttpUtility.HtmlEncode(this.CurrentSession.UserAccount.UserLogin)) + "<br /><br />" + sbLogInfo.ToString());
            
            // Captured here on the request so the worker uses these two values and does not read
            // the session for them.
            this.userAccountID = this.CurrentSession.UserAccount.ID;
            this.currentWorkingDateTime = Global.GetCurrentWorkingDateTime(this.generalConfiguration, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Company);

            // Starts the worker and returns. From this point the page learns about the run only
            // through ProgressBox.SetInfo.
            Global.CallMethodInANewThread(UpdateArticlesPriceThread);
        }

        /// <summary>
        /// Runs on its own thread: changes each sale price with a value of the price rows (of the
        /// chosen currency, or of every currency) of the articles in the form's ranges by that
        /// percentage or amount, added or subtracted, rounded with the currency's article
        /// rounding. The price changed is the one with or without taxes as chosen; the other one
        /// is then rebuilt from it and, when asked, the profit margins are recalculated.
        /// </summary>
        private void UpdateArticlesPriceThread()
        {
            // Any exception ends the run with a fatal log entry and an Error progress state with
            // counts of -1. Changes already submitted for earlier articles stay in place.
            try
            {
                // These three arrays are parallel: index i is the same price level in each, so
                // their order must match.
                string[] levels = { "1", "2", "3", "4", "5", "6", "7", "8", "9", "Extra", "Hold" };
                TextBox[] valueTextBoxes = { txtPrice1UpdateValue, txtPrice2UpdateValue, txtPrice3UpdateValue, txtPrice4UpdateValue, txtPrice5UpdateValue, txtPrice6UpdateValue,
                    txtPrice7UpdateValue, txtPrice8UpdateValue, txtPrice9UpdateValue, txtPriceExtraUpdateValue, txtPriceHoldUpdateValue };
                DropDownList[] typeDropDownLists = { ddlPrice1UpdateType, ddlPrice2UpdateType, ddlPrice3UpdateType, ddlPrice4UpdateType, ddlPrice5UpdateType, ddlPrice6UpdateType,
                    ddlPrice7UpdateType, ddlPrice8UpdateType, ddlPrice9UpdateType, ddlPriceExtraUpdateType, ddlPriceHoldUpdateType };

                // Type 0 adds and 1 subtracts; a value that does not convert changes nothing.
                decimal[] changes = new decimal[levels.Length];
                for (int i = 0; i < levels.Length; i++)
                {
                    decimal value;
                    ConvertToDecimal(valueTextBoxes[i].Text, out value);
                    // Example: typing 5 with "Subtract" gives -5. Typing 5 with "Add" gives 5.
                    changes[i] = typeDropDownLists[i].SelectedValue == "1" ? -value : value;
                }
                bool isPercentage = ddlUpdateType.SelectedValue == "0";
                bool withTaxes = ddlPrices.SelectedValue == "0";
                int currencyID = Convert.ToInt32(ddlCurrency.SelectedValue);
                bool recalculateProfit = cbRecalculateProfit.Checked;

                BFArticle bfArticle = new BFArticle(CompanyDatabase, generalConfiguration);
                BFCalculation bfCalculation = new BFCalculation(CompanyDatabase, generalConfiguration);
                // The filter keeps articles in all the code and family ranges. Only the IDs are
                // listed up front, which also gives the total for the progress box.
                var articleIDs = ArticlesUtilsFilter.Filter(CompanyDatabase.Articles, txtFromArticleCode.Text, txtToArticleCode.Text, txtFromFamilyCode.Text, txtToFamilyCode.Text,
                    txtFromSubFamilyCode.Text, txtToSubFamilyCode.Text, txtFromSubSubFamilyCode.Text, txtToSubSubFamilyCode.Text, txtFromSubSubSubFamilyCode.Text, txtToSubSubSubFamilyCode.Text)
                    .Select(a => a.ID).ToList();

                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, articleIDs.Count, 0, Resource.GetString("UtilsArticlesUpdatePricesAutomaticProgressBoxUpdating"), false, true);
                int processedCount = 0;
                foreach (int articleID in articleIDs)
                {
                    // Currency -1 takes every price row of the article. The list is materialised
                    // before any row is modified.
                    foreach (ArticlePrice articlePrice in CompanyDatabase.ArticlePrices.Where(ap => ap.ArticleID == articleID && (currencyID == -1 || ap.CurrencyID == currencyID)).ToList())
                    {
                        for (int i = 0; i < levels.Length; i++)
                        {
                            // Levels with a zero change are never read or written.
                            if (changes[i] != 0)
                            {
                                // Builds the property name from the level and basis. For example,
                                // "Extra" with taxes becomes SalesPriceExtraWithTaxesFees. A name
                                // ArticlePrice lacks yields null, and the failure lands in the
                                // catch.
                                var property = typeof(ArticlePrice).GetProperty("SalesPrice" + levels[i] + (withTaxes ? "WithTaxesFees" : "WithoutTaxesFees"));
                                decimal price = (decimal)property.GetValue(articlePrice, null);
                                // Percentage example: 10.00 with +5 becomes 10 × 1.05 = 10.50;
                                // with -5 it becomes 9.50. Fixed-amount example: 2.00 with -3
                                // becomes -1.00.
                                price = isPercentage ? price * (1 + changes[i] / 100) : price + changes[i];
                                // Negative results are floored at zero before rounding, so the
                                // -1.00 above is stored as 0. Each row is rounded with its own
                                // currency's article rounding, which matters when all currencies
                                // are updated.
                                property.SetValue(articlePrice, bfCalculation.Round(Math.Max(price, 0), articlePrice.Currency.ArticleRounding), null);
                            }
                        }
                    }
                    // The article's edited price rows are saved before the recalculation calls for
                    // that article run.
                    CompanyDatabase.SubmitChanges();

                    // The source tells the recalculation which side was edited, with or without
                    // taxes, so the opposite side is rebuilt from it.
                    bfArticle.RecalculateSalePrices(currentWorkingDateTime, articleID, userAccountID, BFArticle.eArticlePriceChangeLocation.UtilAutomaticPriceChange,
                        withTaxes ? BFArticle.eSalePriceCalculationSource.SalePriceWithTaxes : BFArticle.eSalePriceCalculationSource.SalePriceWithoutTaxes);
                    if (recalculateProfit)
                    {
                        bfArticle.RecalculateProfit(articleID, userAccountID);
                    }
                    // Counts each article in range, whether or not any of its prices changed.
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, ++processedCount);
                }

                // Zero processed means no article matched the ranges, so the "no articles found"
                // message is shown instead.
                if (processedCount > 0)
                {
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Ended, articleIDs.Count, processedCount, Resource.GetString("UtilsArticlesUpdatePricesAutomaticPricesUpdated"), false, true);
                }
                else
                {
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Ended, articleIDs.Count, processedCount, Resource.GetString("UtilsArticlesUpdatePricesAutomaticNoArticlesFound"), false, false);
                }
            }
            catch (Exception ex)
            {
                // The full formatted exception is logged before the progress box is switched to
                // its error state.
                LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex));
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("UtilsArticlesUpdatePricesAutomaticErrorUpdating"), false, false);
            }
        }
    }
}
