/*
 * Lets a user choose article and family code ranges, tick sale price levels with a profit margin
 * percentage for each, and then writes those margins to every matching article and recalculates
 * its sale prices from cost. OnInit wires the confirm button, the family filter helper and the
 * progress box script. Page_Load sets row visibility, window size and default values on the first
 * request, and re-registers the help lists and decimal counts on every request. Confirm checks
 * that a level is ticked and shows a Yes/No box whose script triggers lbConfirmUpdateProfitMargin.
 * That handler logs the choices, stores the user ID and working date in fields, and only then
 * starts UpdateArticlesProfitMarginThread, which reports through ProgressBox.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Threading;
using System.Text;
using Web.BusinessFunctions;
using Web.WebUserControls;

namespace Web.LanriVik
{
    public partial class ArticlesUpdatePricesChangeProfitMargin : WebUIBasePage
    {

        /// <summary>
        /// Family filter helper built in OnInit over the page's family text boxes and help lists;
        /// Page_Load and every family TextChanged handler depend on it already existing.
        /// </summary>
        private BusinessFunctions.BFFamily bfFamily;

        /// <summary>
        /// Filled by lbConfirmUpdateProfitMargin_Click just before the worker thread starts and
        /// read only by that thread, so the thread gets the values as they stood at the click.
        /// </summary>
        private int userAccountID;
        private DateTime currentWorkingDateTime;

        /// <summary>
        /// Option identifier this page reports through the override of WebUIBasePage.
        /// </summary>
        public override string PageOptionID { get { return "utilsArticlesUpdatePricesChangeProfitMargin"; } }


        protected override void OnInit(EventArgs e)
        {
            // Sends the confirm button's clicks to wucButton_OnCommand, which is the only route to
            // the confirmation box and so to the update.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            // Created here, before Page_Load, so the filter sessions, help options and change
            // handlers have a configured helper on every request, postbacks included.
            bfFamily = new BFFamily(CompanyDatabase).SetupFilter("ArticlesUpdatePricesChangeProfitMargin", this, GetFamilyFilterfields(), true);
            // Registers the progress box script against lbConfirmUpdateProfitMargin's ID and the
            // "ButtonYes" answer, linking the confirmation box to the server-side update.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), lbConfirmUpdateProfitMargin.ID, "ButtonYes");
            base.OnInit(e);
        }


        /// <summary>
        /// Bundles the from/to text boxes and help lists of all four family levels into the
        /// structure that SetupFilter takes.
        /// </summary>
        private BFFamily.FamilyFilterFields GetFamilyFilterfields()
        {
            return new BFFamily.FamilyFilterFields
            {
                txtFromFamilyCode = txtFromFamilyCode, wucHelpListFromFamilyCode = wucHLFromFamilyCode,
                txtToFamilyCode = txtToFamilyCode, wucHelpListToFamilyCode = wucHLToFamilyCode,
                txtFromSubFamilyCode = txtFromSubFamilyCode, wucHelpListFromSubFamilyCode = wucHelpListFromSubFamilyCode,
                txtToSubFamilyCode = txtToSubFamilyCode, wucHelpListToSubFamilyCode = wucHelpListToSubFamilyCode,
                txtFromSubSubFamilyCode = txtFromSubSubFamilyCode, wucHelpListFromSubSubFamilyCode = wucHelpListFromSubSubFamilyCode,
                txtToSubSubFamilyCode = txtToSubSubFamilyCode, wucHelpListToSubSubFamilyCode = wucHelpListToSubSubFamilyCode,
                txtFromSubSubSubFamilyCode = txtFromSubSubSubFamilyCode, wucHelpListFromSubSubSubFamilyCode = wucHelpListFromSubSubSubFamilyCode,
                txtToSubSubSubFamilyCode = txtToSubSubSubFamilyCode, wucHelpListToSubSubSubFamilyCode = wucHelpListToSubSubSubFamilyCode,
            };
        }


        #region "Page Load"

        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared on each request so the "no changes defined" warning appears only on the
            // response to the Confirm that raised it.
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                // Only on the first request: removes stored family filter sessions, so filters
                // from an earlier use of the page do not carry over.
                bfFamily.RemoveFilterSessions();
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // The licence option decides whether the Extra and Hold price rows are shown and
                // counted in the window height.
                bool isLicenseOptionFeeAvailable = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage);

                // Number of price rows to size the window for; for example 5 visible sale prices
                // with the option available gives 7.
                int numberRows = generalConfiguration.VisibleSalePrices;
                if (isLicenseOptionFeeAvailable) numberRows += 2;

                HtmlTableRow[] trPrice = { TRProfitMarginPercentage1, TRProfitMarginPercentage2, TRProfitMarginPercentage3, TRProfitMarginPercentage4, TRProfitMarginPercentage5, TRProfitMarginPercentage6, TRProfitMarginPercentage7, TRProfitMarginPercentage8, TRProfitMarginPercentage9 };
                // Row i is shown only while i <= VisibleSalePrices; with 3, rows 1 to 3 are shown
                // and rows 4 to 9 hidden.
                for (int i = 1; i <= trPrice.Length; i++) trPrice[i - 1].Visible = i <= generalConfiguration.VisibleSalePrices;
                TRProfitMarginPercentageExtra.Visible = isLicenseOptionFeeAvailable;
                TRProfitMarginPercentageHold.Visible = isLicenseOptionFeeAvailable;

                // Height is 170 plus one priceRowHeight per price row plus 20 per family level;
                // with 7 rows and the default level 2 that is 170 + 161 + 40 = 371.
                Window.Resize(600, 170 + numberRows * priceRowHeight + 20 * generalConfiguration.MaximumSubFamilyLevel.GetValueOrDefault(2), true);

                // A missing level defaults to 2, the same default the resize uses; level 0 hides
                // every sub-family row and level 3 shows all three.
                byte maximumSubFamilyLevel = generalConfiguration.MaximumSubFamilyLevel.GetValueOrDefault(2);
                TRSubFamily.Visible = maximumSubFamilyLevel >= 1;
                TRSubSubFamily.Visible = maximumSubFamilyLevel >= 2;
                TRSubSubSubFamily.Visible = maximumSubFamilyLevel >= 3;
                BindForm();
            }
            // Help list registration runs on every request, not only the first, so it is also in
            // place after postbacks.
            RegisterTextboxHelp(txtFromArticleCode, wucArticleHelpListFromCode);
            RegisterTextboxHelp(txtToArticleCode, wucArticleHelpListToCode);
            RegisterTextboxHelp(txtFromFamilyCode, wucHLFromFamilyCode);
            
            // Chained calls on the family helper: help options, text box help, then the filters
            // themselves.
            bfFamily.SetupHelpOptions().RegisterTextboxHelp().ApplyFilters();
            // Decimal counts are set again on every request.
            SetValuesDecimals();

            // Escape runs the same close script as the Cancel button.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }


        /// <summary>
        /// First-request defaults: each "to" code is set high so the initial ranges span all codes,
        /// every margin starts at zero, and validators follow the percentage decimal count.
        /// </summary>
        private void BindForm()
        {
            // Articles
            txtToArticleCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";

            // Artigos - Familias
            txtToFamilyCode.Text = "999999";
            // Each sub-family "to" field gets the same high default as the family one.
            txtToSubFamilyCode.Text = "999999";
            txtToSubSubFamilyCode.Text = "999999";
            txtToSubSubSubFamilyCode.Text = "999999";

            txtFromArticleCode.Focus();

            // Margins start at zero, formatted with the shared percentage format.
            txtProfitMarginPercentage1.Text = 0.ToString(Global.GetPercentageStringFormat());
            txtProfitMarginPercentage2.Text = 0.ToString(Global.GetPercentageStringFormat());
            txtProfitMarginPercentage3.Text = 0.ToString(Global.GetPercentageStringFormat());
            txtProfitMarginPercentage4.Text = 0.ToString(Global.GetPercentageStringFormat());
            txtProfitMarginPercentage5.Text = 0.ToString(Global.GetPercentageStringFormat());
            txtProfitMarginPercentage6.Text = 0.ToString(Global.GetPercentageStringFormat());
            txtProfitMarginPercentage7.Text = 0.ToString(Global.GetPercentageStringFormat());
            txtProfitMarginPercentage8.Text = 0.ToString(Global.GetPercentageStringFormat());
            txtProfitMarginPercentage9.Text = 0.ToString(Global.GetPercentageStringFormat());
            txtProfitMarginPercentageExtra.Text = 0.ToString(Global.GetPercentageStringFormat());
            txtProfitMarginPercentageHold.Text = 0.ToString(Global.GetPercentageStringFormat());

            #region "Casas Decimais"
            // Each validator accepts numbers in the current thread's culture with the percentage
            // decimal count; the final argument is passed as false for all eleven fields.
            revProfitMarginPercentage1.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            revProfitMarginPercentage2.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            revProfitMarginPercentage3.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            revProfitMarginPercentage4.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            revProfitMarginPercentage5.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            revProfitMarginPercentage6.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            revProfitMarginPercentage7.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            revProfitMarginPercentage8.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            revProfitMarginPercentage9.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            revProfitMarginPercentageExtra.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            revProfitMarginPercentageHold.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            #endregion "Casas Decimais"
        }


        /// <summary>
        /// Sets each numeric up-down control to the same decimal count as its validator; Page_Load
        /// calls it on every request.
        /// </summary>
        private void SetValuesDecimals()
        {
            wucNUDProfitMarginPercentage1.DecimalCount = Global.GetPercentageDecimalCount();            
            wucNUDProfitMarginPercentage2.DecimalCount = Global.GetPercentageDecimalCount();            
            wucNUDProfitMarginPercentage3.DecimalCount = Global.GetPercentageDecimalCount();            
            wucNUDProfitMarginPercentage4.DecimalCount = Global.GetPercentageDecimalCount();            
            wucNUDProfitMarginPercentage5.DecimalCount = Global.GetPercentageDecimalCount();            
            wucNUDProfitMarginPercentage6.DecimalCount = Global.GetPercentageDecimalCount();            
            wucNUDProfitMarginPercentage7.DecimalCount = Global.GetPercentageDecimalCount();            
            wucNUDProfitMarginPercentage8.DecimalCount = Global.GetPercentageDecimalCount();            
            wucNUDProfitMarginPercentage9.DecimalCount = Global.GetPercentageDecimalCount();
            wucNUDProfitMarginPercentageExtra.DecimalCount = Global.GetPercentageDecimalCount();            
            wucNUDProfitMarginPercentageHold.DecimalCount = Global.GetPercentageDecimalCount();
        }

        #endregion "Page Load"


        #region Filtros das Famílias
        /// <summary>
        /// Copying the "from" code into "to" narrows the range to one family until the user edits
        /// "to"; the helper then re-applies the family filter.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToFamilyCode.Text = txtFromFamilyCode.Text;
            bfFamily.ChangedFamilyFilter();
            txtToFamilyCode.Focus();
        }

        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            bfFamily.ChangedFamilyFilter();

            // Focus moves down a level only when the sub-family field is enabled; otherwise it
            // stays where it is.
            if (txtFromSubFamilyCode.Enabled)
                txtFromSubFamilyCode.Focus();
        }

        /// <summary>
        /// Same pattern as the family level: copy "from" into "to", refresh the sub-family filter,
        /// then focus "to".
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


        /// <summary>
        /// Sub-sub-family level of the same copy, refresh and focus pattern.
        /// </summary>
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
        /// The deepest level makes no filter-change call on the helper; it only copies the code and
        /// moves focus.
        /// </summary>
        protected void txtFromSubSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubSubSubFamilyCode.Text = txtFromSubSubSubFamilyCode.Text;
            txtToSubSubSubFamilyCode.Focus();
        }
        #endregion Filtros das Famílias


        #region "Confirm Event Handler "

        /// <summary>
        /// Handles the commands raised by wucButton; only "Confirm" does any work, and every other
        /// command is ignored.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm":

                    // At least one level must be ticked; checkboxes in hidden rows still count
                    // toward this check.
                    if (!(cbProfitMarginPercentage1.Checked || cbProfitMarginPercentage2.Checked || cbProfitMarginPercentage3.Checked || cbProfitMarginPercentage4.Checked || cbProfitMarginPercentage5.Checked || cbProfitMarginPercentage6.Checked || cbProfitMarginPercentage7.Checked || cbProfitMarginPercentage8.Checked || cbProfitMarginPercentage9.Checked || cbProfitMarginPercentageExtra.Checked || cbProfitMarginPercentageHold.Checked))
                    {
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("UtilsArticlesUpdatePricesChangeProfitMarginNoChangesDefined"), false);
                        return;
                    }                        

                    // Instead of updating here, shows a Yes/No warning whose script is built from
                    // the link button's client ID, so the update starts only when the user answers
                    // Yes.
                    MessageBox.Show(this, "UtilsArticlesUpdatePricesChangeProfitMarginConfirmation", "", Resource.GetString("UtilsArticlesUpdatePricesChangeProfitMarginConfirmation"), "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning, false, ProgressBox.GetMessageBoxProgressScript(this.Page, lbConfirmUpdateProfitMargin.ClientID), false);
                    break;

                default: break;
            }
        }
        #endregion "Confirm Event Handler "


        /// <summary>
        /// Runs after the confirmation: writes an audit log of the chosen ranges and margins,
        /// captures session values and hands the work to a background thread.
        /// </summary>
        protected void lbConfirmUpdateProfitMargin_Click(object sender, EventArgs e)
        {                        
            StringBuilder logMessage = new StringBuilder();
            // Arguments are label, "from" code, "to" code and "to" label, printed as {0}: {1} {3}
            // {2}; codes are HTML-encoded because the log joins its lines with <br /> markup.
            logMessage.AppendFormat("{0}: {1} {3} {2}<br />", Resource.GetString("UtilsArticlesUpdatePricesChangeProfitMarginFromArticle"), HttpUtility.HtmlEncode(txtFromArticleCode.Text), HttpUtility.HtmlEncode(txtToArticleCode.Text), Resource.GetString("UtilsArticlesUpdatePricesChangeProfitMarginToArticle"));

            logMessage.AppendFormat("{0}: {1} {3} {2}<br />", Resource.GetString("UtilsArticlesUpdatePricesChangeProfitMarginFromFamily"), HttpUtility.HtmlEncode(txtFromFamilyCode.Text), HttpUtility.HtmlEncode(txtToFamilyCode.Text), Resource.GetString("UtilsArticlesUpdatePricesChangeProfitMarginToFamily"));
            logMessage.AppendFormat("{0}: {1} {3} {2}<br />", Resource.GetString("UtilsArticlesUpdatePricesChangeProfitMarginFromSubFamily"), HttpUtility.HtmlEncode(txtFromSubFamilyCode.Text), HttpUtility.HtmlEncode(txtToSubFamilyCode.Text), Resource.GetString("UtilsArticlesUpdatePricesChangeProfitMarginToSubFamily"));
            logMessage.AppendFormat("{0}: {1} {3} {2}<br />", Resource.GetString("UtilsArticlesUpdatePricesChangeProfitMarginFromSubSubFamily"), HttpUtility.HtmlEncode(txtFromSubSubFamilyCode.Text), HttpUtility.HtmlEncode(txtToSubSubFamilyCode.Text), Resource.GetString("UtilsArticlesUpdatePricesChangeProfitMarginToSubSubFamily"));
            logMessage.AppendFormat("{0}: {1} {3} {2}<br />", Resource.GetString("UtilsArticlesUpdatePricesChangeProfitMarginFromSubSubSubFamily"), HttpUtility.HtmlEncode(txtFromSubSubSubFamilyCode.Text), HttpUtility.HtmlEncode(txtToSubSubSubFamilyCode.Text), Resource.GetString("UtilsArticlesUpdatePricesChangeProfitMarginToSubSubSubFamily"));

            // One line per price level gives its label, Yes or No for the tick, and the typed
            // percentage, which is written whether or not the level is ticked.
            logMessage.AppendFormat("{0}: {1}  {2}%<br />", Resource.GetString("UtilsArticlesUpdatePricesChangeProfitMarginProfitMarginPercentage1"), cbProfitMarginPercentage1.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo"), txtProfitMarginPercentage1.Text);
            logMessage.AppendFormat("{0}: {1} - {2}%<br />", Resource.GetString("UtilsArticlesUpdatePricesChangeProfitMarginProfitMarginPercentage2"), cbProfitMarginPercentage2.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo"), txtProfitMarginPercentage2.Text);
            logMessage.AppendFormat("{0}: {1} - {2}%<br />", Resource.GetString("UtilsArticlesUpdatePricesChangeProfitMarginProfitMarginPercentage3"), cbProfitMarginPercentage3.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo"), txtProfitMarginPercentage3.Text);
            logMessage.AppendFormat("{0}: {1} - {2}%<br />", Resource.GetString("UtilsArticlesUpdatePricesChangeProfitMarginProfitMarginPercentage4"), cbProfitMarginPercentage4.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo"), txtProfitMarginPercentage4.Text);
            logMessage.AppendFormat("{0}: {1} - {2}%<br />", Resource.GetString("UtilsArticlesUpdatePricesChangeProfitMarginProfitMarginPercentage5"), cbProfitMarginPercentage5.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo"), txtProfitMarginPercentage5.Text);
            logMessage.AppendFormat("{0}: {1} - {2}%<br />", Resource.GetString("UtilsArticlesUpdatePricesChangeProfitMarginProfitMarginPercentage6"), cbProfitMarginPercentage6.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo"), txtProfitMarginPercentage6.Text);
            logMessage.AppendFormat("{0}: {1} - {2}%<br />", Resource.GetString("UtilsArticlesUpdatePricesChangeProfitMarginProfitMarginPercentage7"), cbProfitMarginPercentage7.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo"), txtProfitMarginPercentage7.Text);
            logMessage.AppendFormat("{0}: {1} - {2}%<br />", Resource.GetString("UtilsArticlesUpdatePricesChangeProfitMarginProfitMarginPercentage8"), cbProfitMarginPercentage8.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo"), txtProfitMarginPercentage8.Text);
            logMessage.AppendFormat("{0}: {1} - {2}%<br />", Resource.GetString("UtilsArticlesUpdatePricesChangeProfitMarginProfitMarginPercentage9"), cbProfitMarginPercentage9.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo"), txtProfitMarginPercentage9.Text);
            logMessage.AppendFormat("{0}: {1} - {2}%<br />", Resource.GetString("UtilsArticlesUpdatePricesChangeProfitMarginProfitMarginPercentageExtra"), cbProfitMarginPercentageExtra.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo"), txtProfitMarginPercentageExtra.Text);
            logMessage.AppendFormat("{0}: {1} - {2}%<br />", Resource.GetString("UtilsArticlesUpdatePricesChangeProfitMarginProfitMarginPercentageHold"), cbProfitMarginPercentageHold.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo"), txtProfitMarginPercentageHold.Text);

            // Logged as a warning naming the terminal and user, ahead of the summary lines built
            // above.
            LogTools.Add(LogTools.eType.Warning, Resource.GetString("UtilsArticlesUpdatePricesChangeProfitMarginWindowTitle"),
                                                 Resource.GetFormatedString("OperationByTerminal", CurrentSession.TerminalConfiguration.Designation, CurrentSession.TerminalConfiguration.Code) + "<br />" +
                                                 Resource.GetFormatedString("OperationByUser", CurrentSession.UserAccount.UserName, CurrentSession.UserAccount.UserLogin) + "<br /><br />" + logMessage.ToString());
            
            // Session values are copied into fields before the thread starts, so the thread reads
            // these fields rather than the session.
            this.userAccountID = CurrentSession.UserAccount.ID;            
            this.currentWorkingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

            // The request finishes without waiting; the user follows the work only through the
            // progress box the thread updates.
            Global.CallMethodInANewThread(new ThreadStart(UpdateArticlesProfitMarginThread));
        }

        /// <summary>
        /// Runs on its own thread: gives the articles in the form's ranges the profit margin typed
        /// for each ticked sale price and rebuilds their sale prices from cost and margin, the
        /// progress box following each article.
        /// </summary>
        private void UpdateArticlesProfitMarginThread()
        {
            // Any failure inside the loop goes to the catch below, which logs it and switches the
            // progress box to an error state.
            try
            {
                // Three parallel arrays: index i pairs level name, checkbox and text box, so their
                // orders must match or a margin lands on the wrong property.
                string[] levels = { "1", "2", "3", "4", "5", "6", "7", "8", "9", "Extra", "Hold" };
                CheckBox[] checkBoxes = { cbProfitMarginPercentage1, cbProfitMarginPercentage2, cbProfitMarginPercentage3, cbProfitMarginPercentage4, cbProfitMarginPercentage5, cbProfitMarginPercentage6,
                    cbProfitMarginPercentage7, cbProfitMarginPercentage8, cbProfitMarginPercentage9, cbProfitMarginPercentageExtra, cbProfitMarginPercentageHold };
                TextBox[] textBoxes = { txtProfitMarginPercentage1, txtProfitMarginPercentage2, txtProfitMarginPercentage3, txtProfitMarginPercentage4, txtProfitMarginPercentage5, txtProfitMarginPercentage6,
                    txtProfitMarginPercentage7, txtProfitMarginPercentage8, txtProfitMarginPercentage9, txtProfitMarginPercentageExtra, txtProfitMarginPercentageHold };

                BFArticle bfArticle = new BFArticle(CompanyDatabase, generalConfiguration);
                // Article IDs in the form's code and family ranges are listed up front, so the
                // total is known before the first progress report.
                List<int> articleIDs = ArticlesUtilsFilter.Filter(CompanyDatabase.Articles, txtFromArticleCode.Text, txtToArticleCode.Text, txtFromFamilyCode.Text, txtToFamilyCode.Text,
                    txtFromSubFamilyCode.Text, txtToSubFamilyCode.Text, txtFromSubSubFamilyCode.Text, txtToSubSubFamilyCode.Text, txtFromSubSubSubFamilyCode.Text, txtToSubSubSubFamilyCode.Text)
                    .Select(a => a.ID).ToList();

                // Starts the progress box with the article total and zero processed.
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, articleIDs.Count, 0, Resource.GetString("UtilsArticlesUpdatePricesChangeProfitMarginProgressBoxUpdating"), false, true);
                int processedCount = 0;
                foreach (int articleID in articleIDs)
                {
                    // Single throws unless exactly one article has the ID, and the catch block
                    // then handles it.
                    DorneTia.Article article = CompanyDatabase.Articles.Single(a => a.ID == articleID);
                    for (int i = 0; i < levels.Length; i++)
                    {
                        if (checkBoxes[i].Checked)
                        {
                            // Sets the property named "ProfitMarginPercentage" plus the level,
                            // e.g. "ProfitMarginPercentage3", converting the text to decimal and
                            // then Single; unticked levels keep their stored margin.
                            typeof(DorneTia.Article).GetProperty("ProfitMarginPercentage" + levels[i]).SetValue(article, (Single)ConvertToDecimal(textBoxes[i].Text), null);
                        }
                    }
                    // Changes are saved per article, ahead of the sale price recalculation for
                    // that same article.
                    CompanyDatabase.SubmitChanges();

                    // Rebuilds the article's sale prices from its cost price, tagged with the
                    // profit margin utility as the change location and the user and date captured
                    // at the click.
                    bfArticle.RecalculateSalePrices(currentWorkingDateTime, articleID, userAccountID, BFArticle.eArticlePriceChangeLocation.UtilProfitMargin, BFArticle.eSalePriceCalculationSource.CostPrice);
                    // The count is increased before it is passed, so after the first article the
                    // box shows 1.
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, ++processedCount);
                }

                // When the ranges matched no article, the box ends with the "no articles found"
                // message instead of "updated".
                if (processedCount > 0)
                {
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Ended, articleIDs.Count, processedCount, Resource.GetString("UtilsArticlesUpdatePricesChangeProfitMarginUpdated"), false, true);
                }
                else
                {
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Ended, articleIDs.Count, processedCount, Resource.GetString("UtilsArticlesUpdatePricesChangeProfitMarginNoArticlesFound"), false, false);
                }
            }
            catch (Exception ex)
            {
                // Articles saved before the failure keep their changes; the progress box receives
                // -1 counts and an error message.
                LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex));
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("UtilsArticlesUpdatePricesChangeProfitMarginErrorUpdating"), false, false);
            }
        }


        #region "Constants"
        /// <summary>
        /// Height in pixels added per visible price row when Page_Load sizes the window.
        /// </summary>
        private int priceRowHeight = 23;

        #endregion "Constants"
    }
}
