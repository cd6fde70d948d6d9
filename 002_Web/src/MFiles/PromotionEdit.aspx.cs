/*
 * Edits one promotion record. On every request it finds the promotion from the page's operation
 * ID, or builds a new one with defaults. On the first request it fills the form from that
 * promotion, and on Confirm it copies the form back and saves it through CompanyDatabase. OnInit
 * wires the button handlers and resolves the promotion and the local currency before any event
 * runs, so Page_Load, BindForm and ConfirmForm all share the same promotion field.
 * UpdatePromotionType shows only the detail rows that fit the selected promotion type. Article
 * membership is edited in a window opened by the Articles button. ConfirmForm applies an article
 * dictionary kept under a session key, which Page_Load clears on first load and ConfirmForm
 * removes once saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Threading;
using System.Data.Linq;
using System.Data.SqlClient;
using DorneTia;
using Web.WebUserControls;
using Web.BusinessFunctions;

namespace Web.MFiles
{
    public class PromotionEdit : WebUIBasePage
    {
        /// <summary>
        /// The promotion being edited, set again on every request by LoadPromotion. It is either a
        /// row read from CompanyDatabase or a new unsaved instance, and ConfirmForm swaps it for a
        /// fresh instance when cloning.
        /// </summary>
        private Promotion promotion;
        /// <summary>
        /// Local currency record; its ArticleDecimals sets both the display format and the accepted
        /// decimal count for the fixed amount and price fields.
        /// </summary>
        private Currency localCurrency;

        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected Label lblIsActive;
        protected CheckBox cbIsActive;
        protected Label lblDesignation;
        protected TextBox txtDesignation;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected Label lblType;
        protected DropDownList ddlType;
        /// <summary>
        /// The TR rows wrap the type-specific inputs; UpdatePromotionType toggles their Visible
        /// flags, so only the row or rows for the chosen promotion type are rendered.
        /// </summary>
        protected HtmlTableRow TRPriceType;
        protected Label lblPriceType;
        protected DropDownList ddlPriceType;
        protected HtmlTableRow TRDiscountPercentage;
        protected Label lblDiscountPercentage;
        protected TextBox txtDiscountPercentage;
        protected wucNumericUpDown wucNUDDiscountPercentage;
        protected RequiredFieldValidator rfvDiscountPercentage;
        protected RegularExpressionValidator revDiscountPercentage;
        protected HtmlTableRow TRDiscountFixedAmount;
        protected Label lblDiscountFixedAmount;
        protected TextBox txtDiscountFixedAmount;
        protected RequiredFieldValidator rfvDiscountFixedAmount;
        protected RegularExpressionValidator revDiscountFixedAmount;
        protected HtmlTableRow TRTakeX;
        protected Label lblTakeX;
        protected TextBox txtTakeX;
        protected wucNumericUpDown WucNumericUpDown1;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected CompareValidator CompareValidator3;
        protected HtmlTableRow TRPayY;
        protected Label lblPayY;
        protected TextBox txtPayY;
        protected wucNumericUpDown WucNumericUpDown2;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected CompareValidator CompareValidator4;
        protected HtmlTableRow TRPrice;
        protected Label lblPrice;
        protected TextBox txtPrice;
        protected RequiredFieldValidator rfvPrice;
        protected RegularExpressionValidator revPrice;
        protected DropDownList ddlPriceIncludeTax;
        protected Label lblDateBegin;
        protected TextBox txtDateBegin;
        protected wucCalendar wucCalendar1;
        protected CompareValidator CompareValidator1;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected Label lblDateEnd;
        protected TextBox txtDateEnd;
        protected wucCalendar wucCalendar2;
        protected CompareValidator CompareValidator2;
        protected RequiredFieldValidator RequiredFieldValidator5;
        protected Label lblDayOfMonthBegin;
        protected DropDownList ddlDayOfMonthBegin;
        protected Label lblDayOfMonthEnd;
        protected DropDownList ddlDayOfMonthEnd;
        protected Label lblHourBegin;
        protected TextBox txtHourBegin;
        protected RegularExpressionValidator revHourBegin;
        protected Label lblHourBeginInfo;
        protected Label lblHourEnd;
        protected TextBox txtHourEnd;
        protected RegularExpressionValidator revHourEnd;
        protected Label lblHourEndInfo;
        protected Label lblPromotionWeekDays;
        protected CheckBox cbWeekDayMonday;
        protected CheckBox cbWeekDayTuesday;
        protected CheckBox cbWeekDayWednesday;
        protected CheckBox cbWeekDayThursday;
        protected CheckBox cbWeekDayFriday;
        protected CheckBox cbWeekDaySaturday;
        protected CheckBox cbWeekDaySunday;
        protected Label lblServiceZoneFromCode;
        protected TextBox txtServiceZoneFromCode;
        protected wucHelpList wucHLServiceZoneFromCode;
        protected RangeValidator rvServiceZoneFromCode;
        protected Label lblTo;
        protected TextBox txtServiceZoneToCode;
        protected wucHelpList wucHLServiceZoneToCode;
        protected RangeValidator rvServiceZoneToCode;
        protected UpdatePanel UpdatePanel3;
        protected wucButton wucButtonArticles;
        protected wucButton wucButtonConfirm;
        protected wucButton wucButtonCancel;
        protected wucMessagePanel wucMessagePanel1;

        /// <summary>
        /// The current pages option id
        /// </summary>
        public override string PageOptionID
        {
            get
            {
                return "filePromotions"; //we need this for permissions verification
            }
        }

        /// <summary>
        /// OnInit method
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // Handlers are attached in OnInit so they exist before postback events are raised.
            // Both buttons share wucButton_OnCommand, which tells them apart by command name;
            // Cancel gets no handler because it only runs a client-side close script.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonArticles.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e); //this call will load session information

            // Resolved on every request, postbacks included, because ConfirmForm's validators and
            // BindForm's formatting both depend on the currency decimals.
            localCurrency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);

            // Loading here rather than only on the first request means ConfirmForm writes onto the
            // same entity the data context just read. The context then updates that row on
            // SubmitChanges instead of inserting a new one.
            this.LoadPromotion();
        }

        /// <summary>
        /// Page_Load
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Links each service zone textbox to its help list control. This runs on every
            // request, not only the first.
            this.RegisterTextboxHelp(txtServiceZoneFromCode, wucHLServiceZoneFromCode);
            this.RegisterTextboxHelp(txtServiceZoneToCode, wucHLServiceZoneToCode);

            if (!IsPostBack)
            {
                // Drops any article selection left from an earlier use of this page, so
                // ConfirmForm only applies selections made in the current editing session.
                Session.Remove(PromotionArticlesList.SESSION_NAME_PROMOTION_ARTICLES);

                wucButtonArticles.InitButton("Articles", "", wucButton.eType.Orange, wucButton.eState.Enable);
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Without edit rights the page is read-only: Confirm is hidden and Cancel is
                // relabelled as Exit.
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                // Each item's value is the numeric ePromotionType code as a string. BindForm
                // selects by that code and UpdatePromotionType and ConfirmForm compare or convert
                // the same string, so the value format must stay in step across all of them.
                ddlType.Items.Add(new ListItem(Resource.GetString("PromotionTypePriceType"), ((byte)ePromotionType.PriceType).ToString()));
                ddlType.Items.Add(new ListItem(Resource.GetString("PromotionTypeDiscountPercentage"), ((byte)ePromotionType.DiscountPercentage).ToString()));
                ddlType.Items.Add(new ListItem(Resource.GetString("PromotionTypeTakeXPayY"), ((byte)ePromotionType.TakeXPayY).ToString()));
                ddlType.Items.Add(new ListItem(Resource.GetString("PromotionTypeDiscountFixedAmount"), ((byte)ePromotionType.DiscountFixedAmount).ToString()));
                ddlType.Items.Add(new ListItem(Resource.GetString("PromotionTypeTakeXPayYOfferCheapest"), ((byte)ePromotionType.TakeXPayYOfferCheapest).ToString()));
                ddlType.Items.Add(new ListItem(Resource.GetString("PromotionTypeFixedPrice"), ((byte)ePromotionType.FixedPrice).ToString()));

                // Item text and value are both the day number, so ConfirmForm can read
                // SelectedValue straight back as a byte from 1 to 31.
                for (byte day = 1; day <= 31; day++)
                {
                    ddlDayOfMonthBegin.Items.Add(new ListItem(day.ToString()));
                    ddlDayOfMonthEnd.Items.Add(new ListItem(day.ToString()));
                }

                // Fills the price type list from the configured visible sale prices, using the two
                // format strings to build the item values and resource keys.
                FillWithPriceTypes<ePriceType>(generalConfiguration.VisibleSalePrices, ref ddlPriceType, "SalesPrice{0}", "PriceTypeSalesPrice{0}");

                //validation for currency decimals
                revDiscountFixedAmount.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, localCurrency.ArticleDecimals, true);
                // The percentage field uses the percentage decimal count, while the two money
                // fields use the local currency's ArticleDecimals. The third argument is true for
                // the money fields and false here.
                revDiscountPercentage.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
                revPrice.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, localCurrency.ArticleDecimals, true);

                // BindForm must run before UpdatePromotionType, which reads ddlType.SelectedValue
                // as set from the promotion.
                BindForm();

                UpdatePromotionType();

                // Once any document detail references a TakeXPayYOfferCheapest promotion, its type
                // and X/Y values are locked: the inputs are disabled and the up/down spinners
                // hidden. A new promotion defaults to DiscountPercentage, so it never reaches this
                // query.
                if (promotion.Type == (byte)ePromotionType.TakeXPayYOfferCheapest)
                {
                    var documentDetailPromotion = CompanyDatabase.DocumentDetails.Where(dd => dd.PromotionID == promotion.ID).FirstOrDefault();
                    if (documentDetailPromotion != null)
                    {
                        ddlType.Enabled = false;
                        txtPayY.Enabled = false;
                        txtTakeX.Enabled = false;
                        WucNumericUpDown1.Visible = false;
                        WucNumericUpDown2.Visible = false;
                    }
                }
            }

            // Runs on every request so the Escape key always closes the window, the same as the
            // Cancel button.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Sets promotion from the row whose ID equals PageOperationID. With no ID, or no matching
        /// row, it builds a new unsaved promotion with defaults instead.
        /// </summary>
        private void LoadPromotion()
        {
            if (PageOperationID != null)
            {
                IQueryable<Promotion> promotionQuery = CompanyDatabase.Promotions.Where(promotion => promotion.ID == PageOperationID);
                if (promotionQuery.Any())
                {
                    promotion = promotionQuery.First();
                }
            }

            if (promotion == null)
            {
                // Defaults for a new promotion: active; percentage discount; valid from the
                // current working date for exactly one year; every day of the month (1 to 31); the
                // whole day from 00:00 to 23:59; and every weekday. ID stays at its default, which
                // ConfirmForm takes as "not yet inserted".
                promotion = new Promotion();
                promotion.IsActive = true;
                promotion.DateBegin = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                promotion.DateEnd = promotion.DateBegin.Value.AddYears(1);
                promotion.Type = (byte)ePromotionType.DiscountPercentage;
                promotion.DayOfMonthBegin = 1;
                promotion.DayOfMonthEnd = 31;
                promotion.HourBegin = "00:00";
                promotion.HourEnd = "23:59";
                promotion.WeekDayMonday = true;
                promotion.WeekDayTuesday = true;
                promotion.WeekDayWednesday = true;
                promotion.WeekDayThursday = true;
                promotion.WeekDayFriday = true;
                promotion.WeekDaySaturday = true;
                promotion.WeekDaySunday = true;
            }
        }

        /// <summary>
        /// Copies the promotion into the controls; it runs only on the first request. Money values
        /// use the local currency's decimal format and the percentage uses the percentage format,
        /// matching the validators set up in Page_Load.
        /// </summary>
        private void BindForm()
        {
            txtDesignation.Focus();
            txtDesignation.Text = promotion.Designation;
            cbIsActive.Checked = promotion.IsActive;
            Global.SetSafeDropdownValue(ref ddlType, promotion.Type);

            txtTakeX.Text = promotion.TakeX.ToString();
            txtPayY.Text = promotion.PayY.ToString();
            txtDiscountPercentage.Text = promotion.DiscountPercentage.ToString(Global.GetPercentageStringFormat());
            txtDiscountFixedAmount.Text = promotion.DiscountFixedAmount.ToString(Global.GetValueStringFormat(localCurrency.ArticleDecimals));
            txtPrice.Text = promotion.Price.ToString(Global.GetValueStringFormat(localCurrency.ArticleDecimals));
            Global.SetSafeDropdownValue(ref ddlPriceIncludeTax, promotion.PriceIncludeTax ? 1 : 0);
            Global.SetSafeDropdownValue(ref ddlPriceType, promotion.PriceType);

            // A null date leaves the textbox empty. Dates are written in the current culture's
            // short form, and ConfirmForm parses them back with Convert.ToDateTime under that same
            // culture.
            txtDateBegin.Text = promotion.DateBegin?.ToShortDateString();
            txtDateEnd.Text = promotion.DateEnd?.ToShortDateString();

            Global.SetSafeDropdownValue(ref ddlDayOfMonthBegin, promotion.DayOfMonthBegin);
            Global.SetSafeDropdownValue(ref ddlDayOfMonthEnd, promotion.DayOfMonthEnd);

            txtHourBegin.Text = promotion.HourBegin;
            txtHourEnd.Text = promotion.HourEnd;

            cbWeekDayMonday.Checked = promotion.WeekDayMonday;
            cbWeekDayTuesday.Checked = promotion.WeekDayTuesday;
            cbWeekDayWednesday.Checked = promotion.WeekDayWednesday;
            cbWeekDayThursday.Checked = promotion.WeekDayThursday;
            cbWeekDayFriday.Checked = promotion.WeekDayFriday;
            cbWeekDaySaturday.Checked = promotion.WeekDaySaturday;
            cbWeekDaySunday.Checked = promotion.WeekDaySunday;

            // A missing zone range is shown as 1 to 9999. Because ConfirmForm only stores null for
            // an empty textbox, saving without touching these fields stores 1 and 9999 rather than
            // null.
            if (promotion.ServiceZoneFromCode.HasValue)
            {
                txtServiceZoneFromCode.Text = promotion.ServiceZoneFromCode.ToString();
            }
            else
            {
                txtServiceZoneFromCode.Text = "1";
            }

            if (promotion.ServiceZoneToCode.HasValue)
            {
                txtServiceZoneToCode.Text = promotion.ServiceZoneToCode.ToString();
            }
            else
            {
                txtServiceZoneToCode.Text = "9999";
            }
        }

        /// <summary>
        /// ddlType_SelectedIndexChanged
        /// </summary>
        protected void ddlType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Re-evaluates row visibility whenever the user picks a different type.
            UpdatePromotionType();
        }

        /// <summary>
        /// Shows only the rows that belong to the selected type. Both TakeXPayY variants show the X
        /// and Y rows, and PriceType, DiscountPercentage, DiscountFixedAmount and FixedPrice each
        /// show one row of their own. Hidden fields are still read and saved by ConfirmForm.
        /// </summary>
        private void UpdatePromotionType()
        {
            TRDiscountPercentage.Visible = ddlType.SelectedValue == ((byte)ePromotionType.DiscountPercentage).ToString();
            TRTakeX.Visible = ddlType.SelectedValue == ((byte)ePromotionType.TakeXPayYOfferCheapest).ToString() || ddlType.SelectedValue == ((byte)ePromotionType.TakeXPayY).ToString();
            TRPayY.Visible = ddlType.SelectedValue == ((byte)ePromotionType.TakeXPayYOfferCheapest).ToString() || ddlType.SelectedValue == ((byte)ePromotionType.TakeXPayY).ToString();
            TRPriceType.Visible = ddlType.SelectedValue == ((byte)ePromotionType.PriceType).ToString();
            TRDiscountFixedAmount.Visible = ddlType.SelectedValue == ((byte)ePromotionType.DiscountFixedAmount).ToString();
            TRPrice.Visible = ddlType.SelectedValue == ((byte)ePromotionType.FixedPrice).ToString();
        }

        /// <summary>
        /// Command names are the first argument given to InitButton in Page_Load, so renaming a
        /// button there also requires changing the matching case here.
        /// </summary>
        private void wucButton_OnCommand(String command, String argument)
        {
            switch (command)
            {
                case "Articles":
                    // Opens the article list page for the same promotion, passing the current page
                    // operation parameters and using the typed designation in the window title.
                    Window.Open("PromotionArticles", string.Format(Resource.GetString("PromotionArticlesEdit"), txtDesignation.Text), String.Format("{0}PromotionArticlesList.aspx{1}", CurrentSession.Path.HTTP.MFiles, GetPageOperationURLParameters()), 500, 430);
                    break;
                case "Confirm":
                    ConfirmForm();
                    break;
            }
        }

        /// <summary>
        /// Saves the form in up to three steps. It copies the controls into promotion and inserts
        /// or updates it, then applies any article selection from the session, or copies the source
        /// articles when cloning. Any exception along the way is reported in the message panel, and
        /// the window stays open.
        /// </summary>
        private void ConfirmForm()
        {
            try
            {
                // A clone is saved as a new row. Replacing the loaded entity leaves the tracked
                // original unchanged, so SubmitChanges does not modify it.
                if (PageOperation == ePageOperation.Clone)
                {
                    promotion = new Promotion();
                }

                promotion.Designation = txtDesignation.Text;
                promotion.IsActive = cbIsActive.Checked;

                promotion.Type = Convert.ToByte(ddlType.SelectedValue);
                // Convert.ToByte throws on empty text or on values above 255, such as "300". The
                // catch block below then shows the generic update error and logs it.
                promotion.TakeX = Convert.ToByte(txtTakeX.Text);
                promotion.PayY = Convert.ToByte(txtPayY.Text);
                // The parsed percentage goes through Limit with bounds 0 and 100 before being
                // stored.
                promotion.DiscountPercentage = Limit<float>(ConvertToFloat(txtDiscountPercentage.Text), 0, 100);
                promotion.DiscountFixedAmount = ConvertToDecimal(txtDiscountFixedAmount.Text);
                promotion.Price = ConvertToDecimal(txtPrice.Text);
                promotion.PriceIncludeTax = (ddlPriceIncludeTax.SelectedValue == "1");
                promotion.PriceType = Convert.ToByte(ddlPriceType.SelectedValue);

                promotion.DateBegin = Convert.ToDateTime(txtDateBegin.Text);
                promotion.DateEnd = Convert.ToDateTime(txtDateEnd.Text);

                promotion.DayOfMonthBegin = Convert.ToByte(ddlDayOfMonthBegin.SelectedValue);
                promotion.DayOfMonthEnd = Convert.ToByte(ddlDayOfMonthEnd.SelectedValue);

                promotion.HourBegin = txtHourBegin.Text;
                promotion.HourEnd = txtHourEnd.Text;

                promotion.WeekDayMonday = cbWeekDayMonday.Checked;
                promotion.WeekDayTuesday = cbWeekDayTuesday.Checked;
                promotion.WeekDayWednesday = cbWeekDayWednesday.Checked;
                promotion.WeekDayThursday = cbWeekDayThursday.Checked;
                promotion.WeekDayFriday = cbWeekDayFriday.Checked;
                promotion.WeekDaySaturday = cbWeekDaySaturday.Checked;
                promotion.WeekDaySunday = cbWeekDaySunday.Checked;

                // An empty zone textbox clears the bound to null; any other text must parse as an
                // integer, or the save fails in the catch block.
                if (txtServiceZoneFromCode.Text.Length > 0)
                {
                    promotion.ServiceZoneFromCode = Convert.ToInt32(txtServiceZoneFromCode.Text);
                }
                else
                {
                    promotion.ServiceZoneFromCode = null;
                }

                if (txtServiceZoneToCode.Text.Length > 0)
                {
                    promotion.ServiceZoneToCode = Convert.ToInt32(txtServiceZoneToCode.Text);
                }
                else
                {
                    promotion.ServiceZoneToCode = null;
                }

                //update promotion
                if (promotion.ID <= 0)
                {
                    CompanyDatabase.Promotions.InsertOnSubmit(promotion);
                }
                // Saved before the article rows are built, so the PromotionArticle rows below take
                // the ID of the stored promotion.
                CompanyDatabase.SubmitChanges();

                if (Session[PromotionArticlesList.SESSION_NAME_PROMOTION_ARTICLES] != null)
                {
                    Dictionary<int, PromotionArticlesList.cArticle> deletedPromotionArticles = (Dictionary<int, PromotionArticlesList.cArticle>)Session[PromotionArticlesList.SESSION_NAME_PROMOTION_ARTICLES];

                    //removed marked for deletion PromotionArticles
                    if (PageOperation == ePageOperation.Edit)
                    {
                        foreach (PromotionArticlesList.cArticle Article in deletedPromotionArticles.Values)
                        {
                            if ((Article.Selected == false) && (Article.PromotionArticleID > 0))
                            {
                                CompanyDatabase.PromotionArticles.DeleteOnSubmit((CompanyDatabase.PromotionArticles.Where(pa => pa.ID == Article.PromotionArticleID)).First());
                            }
                        }
                    }

                    //add the promotionarticles
                    foreach (PromotionArticlesList.cArticle Article in deletedPromotionArticles.Values)
                    {
                        if (Article.Selected)
                        {
                            // Each selected article is inserted if it has no row yet. When
                            // cloning, every selected article is inserted, because the existing
                            // rows point at the source promotion.
                            if ((Article.PromotionArticleID == 0) || (PageOperation == ePageOperation.Clone))
                            {
                                CompanyDatabase.PromotionArticles.InsertOnSubmit(new PromotionArticle { ArticleID = Article.ArticleID, PromotionID = promotion.ID });
                            }
                        }
                    }

                    // The second save commits the article changes. The session entry is removed
                    // only after that save succeeds.
                    CompanyDatabase.SubmitChanges();
                    Session.Remove(PromotionArticlesList.SESSION_NAME_PROMOTION_ARTICLES); //clean session
                }
                else if (PageOperation == ePageOperation.Clone)
                {
                    //selected promotion articles
                    var articles = CompanyDatabase.PromotionArticles.Where(pa => pa.PromotionID == PageOperationID);

                    //added the selected promotion articles to the new list
                    foreach (var article in articles)
                    {
                        CompanyDatabase.PromotionArticles.InsertOnSubmit(new PromotionArticle { ArticleID = article.ArticleID, PromotionID = promotion.ID });
                    }

                    CompanyDatabase.SubmitChanges();
                }

                Window.RefreshParentListAndCloseCurrentWindow(PageOperation == ePageOperation.Edit);
            }
            catch (Exception ex)
            {
                // SQL Server errors 2601 and 2627 are duplicate key violations. They get a
                // specific message and are not logged; every other failure is logged as FatalError
                // with the request details, and all failures show the message panel.
                bool logError = true;
                string errorMessage = Resource.GetString("PromotionUpdateError");
                if (ex is SqlException)
                {
                    int errorNumber = ((SqlException)ex).Number;
                    if ((errorNumber == 2601) || (errorNumber == 2627)) //Designation already used
                    {
                        errorMessage = Resource.GetString("PromotionUpdateErrorDesignationInUse");
                        logError = false;
                    }
                }

                if (logError)
                {
                    this.LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                }

                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), errorMessage, false);
            }
        }

    }
}
