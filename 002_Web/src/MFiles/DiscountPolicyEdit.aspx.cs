/*
 * Edits one discount policy, identified by an entity discount level and an article discount level,
 * in a pop-up window that works in two modes. With no valid pair of levels in the query string,
 * the page is a selector: the user types both levels, and Confirm redirects back to this page with
 * them appended. With both levels present, LoadDiscountPolicy (run from OnInit, before Page_Load)
 * fetches the matching row or builds an unsaved one, and the page binds it for editing as a fixed
 * percentage or as five bound/percentage tiers. The discountPolicy field decides the mode
 * everywhere, and saving returns the page to selector mode.
 */
using Microsoft.VisualBasic;
using System;
using System.Linq;
using DorneTia;

namespace Web.MFiles
{

    public partial class DiscountPolicyEdit : WebUIBasePage
    {

        /// <summary>
        /// Null in selector mode; otherwise the policy for the query-string levels.
        /// LoadDiscountPolicy runs in each OnInit, so it is reloaded on every request, and
        /// ConfirmForm changes this same instance before SubmitChanges.
        /// </summary>
        private DiscountPolicy discountPolicy;
        private Currency localCurrency;
        /// <summary>
        /// These format strings are rebuilt at the start of every Page_Load. BindForm and
        /// ddlType_SelectedIndexChanged read them, so they must run after Page_Load has set them;
        /// ASP.NET raises control change events after Page_Load, which keeps that order.
        /// </summary>
        private string QuantityFormat;
        private string ValueFormat;

        public override string PageOptionID
        {
            get
            {
                return "fileDiscountPolicies";
            }
        }
        protected override void OnInit(EventArgs e)
        {
            // All three buttons share one handler, which dispatches on the command name given to
            // each button by InitButton in Page_Load.
            this.wucButtonShowMatrix.OnButtonClick += wucButton_OnCommand;
            this.wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            this.wucButtonCancel.OnButtonClick += wucButton_OnCommand;

            base.OnInit(e);

            // Loading here rather than in Page_Load means discountPolicy is already decided when
            // Page_Load picks the mode. Because it is loaded again on postbacks, Confirm and
            // Cancel see the same mode as the first request did.
            this.LoadDiscountPolicy();

            this.AddCSS(this.CurrentSession.Style.FileList);
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            this.wucMessagePanel1.ClearMessage();

            // Currency and formats are recomputed on every request, postbacks included, because
            // page fields do not survive between requests and the type-change handler and the
            // validators need them.
            this.localCurrency = new Web.BusinessFunctions.BFCurrency(this.CompanyDatabase).GetCurrencyInfo(this.generalConfiguration.LocalCurrencyID);
            this.QuantityFormat = Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals);
            this.ValueFormat = Global.GetValueStringFormat(this.localCurrency.ArticleDecimals);

            // Each spinner and its range validator get the same configured maximum, so the spinner
            // cannot step past what the validator accepts.
            this.wucNUDEntityDiscountLevel.MaximumValue = this.generalConfiguration.MaximumEntityDiscountLevel;
            this.rvEntityDiscountLevel.MaximumValue = this.generalConfiguration.MaximumEntityDiscountLevel.ToString();
            this.wucNUDArticleDiscountLevel.MaximumValue = this.generalConfiguration.MaximumArticleDiscountLevel;
            this.rvArticleDiscountLevel.MaximumValue = this.generalConfiguration.MaximumArticleDiscountLevel.ToString();

            // Control setup inside this block happens only on the first request; on postbacks the
            // controls keep their state through view state, while the numeric validators below are
            // reset every time.
            if (!this.IsPostBack)
            {

                // Selector mode: both levels start at 1, and only the level inputs and the three
                // buttons are shown. Cancel also gets the client-side close script here.
                if (this.discountPolicy == null)
                {
                    this.txtEntityDiscountLevel.Text = "1";
                    this.txtArticleDiscountLevel.Text = "1";

                    this.wucButtonShowMatrix.InitButton("ShowMatrix", "", Web.WebUserControls.wucButton.eType.Orange, Web.WebUserControls.wucButton.eState.Enable);
                    this.wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                    this.wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                    this.wucButtonCancel.OnClick = this.Window.GetCloseScript();

                    this.txtEntityDiscountLevel.Focus();
                    this.Window.Resize(300, 165, true);
                }
                else
                {
                    // Edit mode: the levels identify the policy, so they are shown read-only, and
                    // the type and active rows appear. Without edit rights, Confirm is hidden and
                    // Cancel is relabelled Exit; it still goes through the handler, which returns
                    // to selector mode.
                    this.txtEntityDiscountLevel.Enabled = false;
                    this.txtArticleDiscountLevel.Enabled = false;
                    this.wucButtonShowMatrix.Visible = false;
                    this.wucNUDEntityDiscountLevel.Visible = false;
                    this.wucNUDArticleDiscountLevel.Visible = false;
                    this.TRType.Visible = true;
                    this.TRIsActive.Visible = true;

                    this.wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                    this.wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                    if (!PageOptionAccess.CanEdit)
                    {
                        wucButtonConfirm.Visible = false;
                        wucButtonCancel.Text = Resource.GetString("Exit");
                    }

                    this.cbIsActive.Focus();

                    // BindForm needs the format strings set above, and SetVisibleTables reads
                    // ddlType only after BindForm has selected the policy's type, so this order
                    // matters.
                    this.BindForm(this.discountPolicy);

                    this.SetVisibleTables();
                }

            }
            // Runs on every request so that validator expressions and spinner decimals follow the
            // current type, including after a type change on postback.
            this.SetNumericFieldsFormatAndValidators();
            this.OverrideFormKeyEscape(this.Window.GetCloseScript());
        }

        private void LoadDiscountPolicy()
        {
            // Both levels must parse for edit mode. A missing parameter, a non-numeric value or
            // one outside 0-255 leaves that level null (for example "300" overflows a byte and
            // throws), and the empty catch lets the page fall back to selector mode. If the entity
            // level throws, the article level is never read.
            byte? EntityDiscountLevel = null;
            byte? ArticleDiscountLevel = null;

            try
            {
                if (this.Request.QueryString["EntityDiscountLevel"] != null)
                {
                    EntityDiscountLevel = System.Convert.ToByte(this.Request.QueryString["EntityDiscountLevel"]);
                }
                if (this.Request.QueryString["ArticleDiscountLevel"] != null)
                {
                    ArticleDiscountLevel = System.Convert.ToByte(this.Request.QueryString["ArticleDiscountLevel"]);
                }
            }
            catch
            {
            }


            if (EntityDiscountLevel.HasValue && ArticleDiscountLevel.HasValue)
            {
                // If several rows share the pair of levels, the first one the query returns is
                // used.
                IQueryable<DiscountPolicy> dp = this.CompanyDatabase.DiscountPolicies.Where(discountpolicy => discountpolicy.EntityDiscountLevel == EntityDiscountLevel
                    && discountpolicy.ArticleDiscountLevel == ArticleDiscountLevel);
                if (dp.Any())
                {
                    this.discountPolicy = dp.First();
                }
                else
                {
                    // No row exists yet, so a new, active policy with the requested levels is
                    // built but not added to the context. ConfirmForm inserts it only when the
                    // user saves, so leaving with Cancel stores nothing.
                    this.discountPolicy = new DiscountPolicy();
                    this.discountPolicy.IsActive = true;
                    this.discountPolicy.EntityDiscountLevel = EntityDiscountLevel.Value;
                    this.discountPolicy.ArticleDiscountLevel = ArticleDiscountLevel.Value;
                }
            }
        }
        /// <summary>
        /// Type 0 fills only the fixed percentage. Type 1 formats the tier bounds as quantities,
        /// and every other type formats them as local-currency values. Tier percentages always use
        /// the percentage format.
        /// </summary>
        private void BindForm(DiscountPolicy discountPolicy)
        {
            this.txtEntityDiscountLevel.Text = discountPolicy.EntityDiscountLevel.ToString();
            this.txtArticleDiscountLevel.Text = discountPolicy.ArticleDiscountLevel.ToString();

            this.cbIsActive.Checked = discountPolicy.IsActive;
            this.ddlType.SelectedValue = discountPolicy.DiscountPolicyType.ToString();

            if (discountPolicy.DiscountPolicyType == 0)
            {
                this.txtFixedDiscountPercentage.Text = discountPolicy.FixedDiscountPercentage.ToString(Global.GetPercentageStringFormat());
            }
            else
            {
                string format = "";
                if (discountPolicy.DiscountPolicyType == 1)
                {
                    format = this.QuantityFormat;
                }
                else
                {
                    format = this.ValueFormat;
                }
                // Each tier n is the triple of lower bound, upper bound and percentage, and all
                // five tiers are written whether or not they are filled.
                this.txtLowerBound1.Text = discountPolicy.RappelLowerBound1.ToString(format);
                this.txtUpperBound1.Text = discountPolicy.RappelUpperBound1.ToString(format);
                this.txtDiscountPercentage1.Text = discountPolicy.RappelDiscountPercentage1.ToString(Global.GetPercentageStringFormat());

                this.txtLowerBound2.Text = discountPolicy.RappelLowerBound2.ToString(format);
                this.txtUpperBound2.Text = discountPolicy.RappelUpperBound2.ToString(format);
                this.txtDiscountPercentage2.Text = discountPolicy.RappelDiscountPercentage2.ToString(Global.GetPercentageStringFormat());

                this.txtLowerBound3.Text = discountPolicy.RappelLowerBound3.ToString(format);
                this.txtUpperBound3.Text = discountPolicy.RappelUpperBound3.ToString(format);
                this.txtDiscountPercentage3.Text = discountPolicy.RappelDiscountPercentage3.ToString(Global.GetPercentageStringFormat());

                this.txtLowerBound4.Text = discountPolicy.RappelLowerBound4.ToString(format);
                this.txtUpperBound4.Text = discountPolicy.RappelUpperBound4.ToString(format);
                this.txtDiscountPercentage4.Text = discountPolicy.RappelDiscountPercentage4.ToString(Global.GetPercentageStringFormat());

                this.txtLowerBound5.Text = discountPolicy.RappelLowerBound5.ToString(format);
                this.txtUpperBound5.Text = discountPolicy.RappelUpperBound5.ToString(format);
                this.txtDiscountPercentage5.Text = discountPolicy.RappelDiscountPercentage5.ToString(Global.GetPercentageStringFormat());
            }



        }
        private void wucButton_OnCommand(string command, string argument)
        {
            // The command names are the ones given to InitButton in Page_Load.
            switch (command)
            {
                case "ShowMatrix":
                    {
                        // Opens the matrix page in a separate 650x420 window; this handler changes
                        // nothing on this page.
                        this.Window.Open("fileDiscountPoliciesMatrix", Resource.GetString("DiscountPolicyMatrixWindowTitle"), this.CurrentSession.Path.HTTP.MFiles + "DiscountPolicyMatrixEdit.aspx", 650, 420);
                        break;
                    }
                case "Confirm":
                    {
                        this.ConfirmForm();
                        break;
                    }
                case "Cancel":
                    {
                        // In selector mode Cancel closes the window; in edit mode it returns to
                        // selector mode by reloading the page without level parameters.
                        if (this.discountPolicy == null)
                        {
                            this.Window.Close();
                        }
                        else
                        {
                            this.Response.Redirect(this.GetCurrentPageLocation());
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// In selector mode Confirm only checks the levels and navigates; in edit mode it saves.
        /// </summary>
        private void ConfirmForm()
        {
            if (this.discountPolicy == null)
            {
                // Only the exact text "0" for both levels is refused, so a pair such as 0 and 2
                // passes. The texts go into the query string as typed, and LoadDiscountPolicy
                // parses them on the next request; if either fails to parse, the page opens in
                // selector mode again.
                if (this.txtEntityDiscountLevel.Text == "0" && this.txtArticleDiscountLevel.Text == "0")
                {
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DiscountPolicyErrorCantSelectZeroForBothLevels"), false);
                }
                else
                {
                    this.Response.Redirect(this.GetCurrentPageLocation(new string[]{ "EntityDiscountLevel="+this.txtEntityDiscountLevel.Text,
                                "ArticleDiscountLevel="+this.txtArticleDiscountLevel.Text}));
                }
            }
            else
            {
                // The type is read first because it decides which group of fields is copied; the
                // fields of the other group keep their stored values.
                this.discountPolicy.IsActive = this.cbIsActive.Checked;
                this.discountPolicy.DiscountPolicyType = System.Convert.ToByte(this.ddlType.SelectedValue);
                if (this.discountPolicy.DiscountPolicyType == 0)
                {
                    // Percentages are clamped to 0-100, so an entry of 120 is saved as 100 and -5
                    // as 0. Bounds are converted without clamping.
                    this.discountPolicy.FixedDiscountPercentage = WebUIBaseDefinitions.Limit<float>(WebUIBaseDefinitions.ConvertToFloat(this.txtFixedDiscountPercentage.Text), 0f, 100f);
                }
                else
                {
                    this.discountPolicy.RappelLowerBound1 = WebUIBaseDefinitions.ConvertToDecimal(this.txtLowerBound1.Text);
                    this.discountPolicy.RappelUpperBound1 = WebUIBaseDefinitions.ConvertToDecimal(this.txtUpperBound1.Text);
                    this.discountPolicy.RappelDiscountPercentage1 = WebUIBaseDefinitions.Limit<float>(WebUIBaseDefinitions.ConvertToFloat(this.txtDiscountPercentage1.Text), 0f, 100f);

                    this.discountPolicy.RappelLowerBound2 = WebUIBaseDefinitions.ConvertToDecimal(this.txtLowerBound2.Text);
                    this.discountPolicy.RappelUpperBound2 = WebUIBaseDefinitions.ConvertToDecimal(this.txtUpperBound2.Text);
                    this.discountPolicy.RappelDiscountPercentage2 = WebUIBaseDefinitions.Limit<float>(WebUIBaseDefinitions.ConvertToFloat(this.txtDiscountPercentage2.Text), 0f, 100f);

                    this.discountPolicy.RappelLowerBound3 = WebUIBaseDefinitions.ConvertToDecimal(this.txtLowerBound3.Text);
                    this.discountPolicy.RappelUpperBound3 = WebUIBaseDefinitions.ConvertToDecimal(this.txtUpperBound3.Text);
                    this.discountPolicy.RappelDiscountPercentage3 = WebUIBaseDefinitions.Limit<float>(WebUIBaseDefinitions.ConvertToFloat(this.txtDiscountPercentage3.Text), 0f, 100f);

                    this.discountPolicy.RappelLowerBound4 = WebUIBaseDefinitions.ConvertToDecimal(this.txtLowerBound4.Text);
                    this.discountPolicy.RappelUpperBound4 = WebUIBaseDefinitions.ConvertToDecimal(this.txtUpperBound4.Text);
                    this.discountPolicy.RappelDiscountPercentage4 = WebUIBaseDefinitions.Limit<float>(WebUIBaseDefinitions.ConvertToFloat(this.txtDiscountPercentage4.Text), 0f, 100f);

                    this.discountPolicy.RappelLowerBound5 = WebUIBaseDefinitions.ConvertToDecimal(this.txtLowerBound5.Text);
                    this.discountPolicy.RappelUpperBound5 = WebUIBaseDefinitions.ConvertToDecimal(this.txtUpperBound5.Text);
                    this.discountPolicy.RappelDiscountPercentage5 = WebUIBaseDefinitions.Limit<float>(WebUIBaseDefinitions.ConvertToFloat(this.txtDiscountPercentage5.Text), 0f, 100f);
                }
                // An ID of zero or below marks a policy not yet stored, such as one built in
                // LoadDiscountPolicy, and it must be inserted. A loaded row is already tracked by
                // the context and is updated by SubmitChanges alone.
                if (this.discountPolicy.ID <= 0)
                {
                    this.CompanyDatabase.DiscountPolicies.InsertOnSubmit(this.discountPolicy);
                }
                this.CompanyDatabase.SubmitChanges();

                // After saving, the page returns to selector mode because no level parameters are
                // passed.
                this.Response.Redirect(GetCurrentPageLocation());
            }
        }
        private string GetCurrentPageLocation()
        {
            return GetCurrentPageLocation(new string[] { });
        }
        /// <summary>
        /// Builds a relative URL that always carries the window ID as jOS, then appends each extra
        /// item as given. For example, window ID w1 with items EntityDiscountLevel=2 and
        /// ArticleDiscountLevel=3 gives
        /// DiscountPolicyEdit.aspx?jOS=w1&amp;EntityDiscountLevel=2&amp;ArticleDiscountLevel=3.
        /// </summary>
        private string GetCurrentPageLocation(string[] AddQueryStrings)
        {
            string com = "DiscountPolicyEdit.aspx?jOS=" + this.Window.ID;
            foreach (string s in AddQueryStrings)
            {
                com += "&" + s;
            }
            return com;
        }

        /// <summary>
        /// Switching type discards what was in the fields. The fixed percentage, or all five tiers,
        /// are reset to zero in the new type's format, so bounds entered in one unit are never
        /// carried over to another. Type 1 zeroes use the quantity format, and any other non-zero
        /// type uses the currency value format.
        /// </summary>
        protected void ddlType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.ddlType.SelectedValue == ((byte)0).ToString())
            {
                this.txtFixedDiscountPercentage.Text = 0.ToString(Global.GetPercentageStringFormat());
            }
            else
            {
                string zeroText = "";
                if (this.ddlType.SelectedValue == ((byte)1).ToString())
                {
                    zeroText = 0.ToString(this.QuantityFormat);
                }
                else
                {
                    zeroText = 0.ToString(this.ValueFormat);
                }
                this.txtLowerBound1.Text = zeroText;
                this.txtUpperBound1.Text = zeroText;
                this.txtDiscountPercentage1.Text = 0.ToString(Global.GetPercentageStringFormat());

                this.txtLowerBound2.Text = zeroText;
                this.txtUpperBound2.Text = zeroText;
                this.txtDiscountPercentage2.Text = 0.ToString(Global.GetPercentageStringFormat());

                this.txtLowerBound3.Text = zeroText;
                this.txtUpperBound3.Text = zeroText;
                this.txtDiscountPercentage3.Text = 0.ToString(Global.GetPercentageStringFormat());

                this.txtLowerBound4.Text = zeroText;
                this.txtUpperBound4.Text = zeroText;
                this.txtDiscountPercentage4.Text = 0.ToString(Global.GetPercentageStringFormat());

                this.txtLowerBound5.Text = zeroText;
                this.txtUpperBound5.Text = zeroText;
                this.txtDiscountPercentage5.Text = 0.ToString(Global.GetPercentageStringFormat());
            }
            // Visibility, window size, decimals and validators are then brought in line with the
            // new type.
            this.SetVisibleTables();
            this.SetNumericFieldsFormatAndValidators();
        }
        /// <summary>
        /// Shows exactly one of the two input rows and resizes the window to fit it: 430x220 for
        /// the fixed row, 430x330 for the five tiers.
        /// </summary>
        private void SetVisibleTables()
        {
            if (this.ddlType.SelectedValue == ((byte)0).ToString())
            {
                this.TRFixedDiscount.Visible = true;
                this.TRRappelDiscounts.Visible = false;
                this.Window.Resize(430, 220);
            }
            else
            {
                this.TRFixedDiscount.Visible = false;
                this.TRRappelDiscounts.Visible = true;
                this.Window.Resize(430, 330);
            }
        }
        /// <summary>
        /// A decimal count of 0 applies to type 0 and to any unknown type. The bound fields are
        /// hidden for type 0, so that count has no effect there.
        /// </summary>
        private void SetNumericFieldsFormatAndValidators()
        {
            // Example: type 1 with QuantityNumberOfDecimals set to 3 gives 3 decimals on every
            // bound, and type 2 uses the local currency's ArticleDecimals.
            byte decimalCount = 0;
            if (this.ddlType.SelectedValue == ((byte)1).ToString())
            {
                decimalCount = this.generalConfiguration.QuantityNumberOfDecimals;
            }
            else if (this.ddlType.SelectedValue == ((byte)2).ToString())
            {
                decimalCount = this.localCurrency.ArticleDecimals;
            }

            this.SetNumericUpDownDecimals(decimalCount);
            this.SetNumericFieldsValidators(decimalCount);
        }

        /// <summary>
        /// Percentage spinners always use the global percentage decimals; only the ten bound
        /// spinners depend on the type.
        /// </summary>
        private void SetNumericUpDownDecimals(byte DecimalCount)
        {
            this.wucNUDDiscountPercentage.DecimalCount = Global.GetPercentageDecimalCount();
            this.wucNUDDiscountPercentage1.DecimalCount = Global.GetPercentageDecimalCount();
            this.wucNUDDiscountPercentage2.DecimalCount = Global.GetPercentageDecimalCount();
            this.wucNUDDiscountPercentage3.DecimalCount = Global.GetPercentageDecimalCount();
            this.wucNUDDiscountPercentage4.DecimalCount = Global.GetPercentageDecimalCount();
            this.wucNUDDiscountPercentage5.DecimalCount = Global.GetPercentageDecimalCount();

            this.wucNUDLowerBound1.DecimalCount = DecimalCount;
            this.wucNUDLowerBound2.DecimalCount = DecimalCount;
            this.wucNUDLowerBound3.DecimalCount = DecimalCount;
            this.wucNUDLowerBound4.DecimalCount = DecimalCount;
            this.wucNUDLowerBound5.DecimalCount = DecimalCount;
            this.wucNUDUpperBound1.DecimalCount = DecimalCount;
            this.wucNUDUpperBound2.DecimalCount = DecimalCount;
            this.wucNUDUpperBound3.DecimalCount = DecimalCount;
            this.wucNUDUpperBound4.DecimalCount = DecimalCount;
            this.wucNUDUpperBound5.DecimalCount = DecimalCount;
        }

        private void SetNumericFieldsValidators(byte decimalCount)
        {
            // The fixed-percentage expression is built from the percentage decimal count, like
            // the tier percentage validators below.
            this.revDiscountPercentage.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);

            // Bound validators are switched off for type 0, where the tier row is hidden, so
            // values left there are not validated. Their expressions are still rebuilt so they are
            // ready when the type changes. Bounds use the type's decimal count and pass true as
            // the last argument, while the percentage fields pass false. The tier percentage
            // validators are not switched off by type.
            this.revLowerBound1.Enabled = this.ddlType.SelectedValue != ((byte)0).ToString();
            this.revLowerBound1.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, decimalCount, true);
            this.revUpperBound1.Enabled = this.ddlType.SelectedValue != ((byte)0).ToString();
            this.revUpperBound1.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, decimalCount, true);
            this.revDiscountPercentage1.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);

            this.revLowerBound2.Enabled = this.ddlType.SelectedValue != ((byte)0).ToString();
            this.revLowerBound2.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, decimalCount, true);
            this.revUpperBound2.Enabled = this.ddlType.SelectedValue != ((byte)0).ToString();
            this.revUpperBound2.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, decimalCount, true);
            this.revDiscountPercentage2.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);

            this.revLowerBound3.Enabled = this.ddlType.SelectedValue != ((byte)0).ToString();
            this.revLowerBound3.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, decimalCount, true);
            this.revUpperBound3.Enabled = this.ddlType.SelectedValue != ((byte)0).ToString();
            this.revUpperBound3.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, decimalCount, true);
            this.revDiscountPercentage3.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);

            this.revLowerBound4.Enabled = this.ddlType.SelectedValue != ((byte)0).ToString();
            this.revLowerBound4.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, decimalCount, true);
            this.revUpperBound4.Enabled = this.ddlType.SelectedValue != ((byte)0).ToString();
            this.revUpperBound4.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, decimalCount, true);
            this.revDiscountPercentage4.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);

            this.revLowerBound5.Enabled = this.ddlType.SelectedValue != ((byte)0).ToString();
            this.revLowerBound5.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, decimalCount, true);
            this.revUpperBound5.Enabled = this.ddlType.SelectedValue != ((byte)0).ToString();
            this.revUpperBound5.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, decimalCount, true);
            this.revDiscountPercentage5.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
        }
    }
}
