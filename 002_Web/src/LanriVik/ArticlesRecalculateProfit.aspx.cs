/*
 * A page where the user sets ranges of article codes and of family levels, confirms, and has the
 * profit of every matching article recalculated on a background thread while a progress box
 * reports. OnInit wires the Confirm button, builds the BFFamily filter helper from the form's
 * controls and registers the progress-box script on the hidden link button. Page_Load sets
 * defaults and row visibility on first display only. Confirm opens a Yes/No box whose script
 * targets lbConfirmUpdateProfitMargin. That button's handler stores the user's ID and starts the
 * worker, which reads the textboxes and drives the progress box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


using System.Web.Security;


namespace Web.LanriVik
{
    public partial class ArticlesRecalculateProfit : WebUIBasePage
    {
        #region Fields declarations

        /// <summary>
        /// Built in OnInit on every request, postbacks included, because Page_Load and each
        /// TextChanged handler call into it.
        /// </summary>
        BusinessFunctions.BFFamily bfFamily;

        /// <summary>
        /// Set on the request thread just before the worker starts, because the worker passes this
        /// field to RecalculateProfit rather than reading CurrentSession itself.
        /// </summary>
        int userAccountID;

        #endregion

        #region Class properties

        /// <summary>
        /// Returns the options' identifier used by UserAccount permissions.
        /// </summary>
        public override string PageOptionID
        {
            get
            {
                return "utilsArticlesRecalculateProfit";
            }
        }

        #endregion

        #region Events handlers

        /// <summary>
        /// Initilizes the user control.
        /// </summary>
        /// <param name="e">Contains the parameters transmited by the event</param>
        protected override void OnInit(EventArgs e)
        {

            // message events
            wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);


            bfFamily = new BusinessFunctions.BFFamily(CompanyDatabase).SetupFilter("ArticlesRecalculateProfit", this, GetFamilyFilterfields(), true);


            // progress bar (stand-by)
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), lbConfirmUpdateProfitMargin.ID, "ButtonYes");

            base.OnInit(e);
        }

        /// <summary>
        /// Returns a family filter fields object with the required form controls.
        /// </summary>
        /// <returns>BusinessFunctions.BFFamily.FamilyFilterFields</returns>
        private BusinessFunctions.BFFamily.FamilyFilterFields GetFamilyFilterfields()
        {
            // Hands BFFamily the From/To textbox and help list of all four levels; the family
            // level uses the wucHL controls, while the lower levels use the wucHelpList ones.
            return new BusinessFunctions.BFFamily.FamilyFilterFields
            {
                txtFromFamilyCode = txtFromFamilyCode,
                wucHelpListFromFamilyCode = wucHLFromFamilyCode,
                txtToFamilyCode = txtToFamilyCode,
                wucHelpListToFamilyCode = wucHLToFamilyCode,

                txtFromSubFamilyCode = txtFromSubFamilyCode,
                wucHelpListFromSubFamilyCode = wucHelpListFromSubFamilyCode,
                txtToSubFamilyCode = txtToSubFamilyCode,
                wucHelpListToSubFamilyCode = wucHelpListToSubFamilyCode,

                txtFromSubSubFamilyCode = txtFromSubSubFamilyCode,
                wucHelpListFromSubSubFamilyCode = wucHelpListFromSubSubFamilyCode,
                txtToSubSubFamilyCode = txtToSubSubFamilyCode,
                wucHelpListToSubSubFamilyCode = wucHelpListToSubSubFamilyCode,

                txtFromSubSubSubFamilyCode = txtFromSubSubSubFamilyCode,
                wucHelpListFromSubSubSubFamilyCode = wucHelpListFromSubSubSubFamilyCode,
                txtToSubSubSubFamilyCode = txtToSubSubSubFamilyCode,
                wucHelpListToSubSubSubFamilyCode = wucHelpListToSubSubSubFamilyCode
            };
        }

        /// <summary>
        /// Handles the load event of the file.
        /// </summary>
        /// <param name="sender">Contains a reference to the object initiating the event</param>
        /// <param name="e">Contains the parameters transmited by the event</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, so a message shown on one postback is gone on the next.
            wucMessagePanel1.ClearMessage();
            if (!IsPostBack)
            {

                // On first display only, resets BFFamily's filter sessions before the defaults are
                // bound.
                bfFamily.RemoveFilterSessions();

                wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                // Cancel runs the close script in the browser rather than posting back, which is
                // why wucButton_OnCommand has no Cancel case.
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // A missing setting counts as 2. With 2, the subfamily and sub-subfamily rows show
                // and the third row is hidden; 1 shows only the subfamily row; 0 hides all three.
                byte maximumSubFamilyLevel = generalConfiguration.MaximumSubFamilyLevel ?? 2;
                TRSubFamily.Visible = maximumSubFamilyLevel >= 1;
                TRSubSubFamily.Visible = maximumSubFamilyLevel >= 2;
                TRSubSubSubFamily.Visible = maximumSubFamilyLevel >= 3;

                // The window grows 20 pixels per level: the default of 2 gives 600×200, 3 gives
                // 600×220 and 0 gives 600×160.
                Window.Resize(600, 160 + 20 * (generalConfiguration.MaximumSubFamilyLevel ?? 2));

                // Called only on first display, so values the user typed survive later postbacks.
                BindForm();
            }

            // Help registration is repeated on every request, postbacks included.
            RegisterTextboxHelp(txtFromArticleCode, wucArticleHelpListFromCode);
            RegisterTextboxHelp(txtToArticleCode, wucArticleHelpListToCode);
            RegisterTextboxHelp(txtFromFamilyCode, wucHLFromFamilyCode);
            bfFamily.SetupHelpOptions().RegisterTextboxHelp().ApplyFilters();
            // Escape closes the window the same way Cancel does.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Completes the data not specified by the user when it's available.
        /// </summary>
        private void BindForm()
        {
            // Fills each To box with a high default upper bound on first display; the From boxes
            // are left empty.
            txtToArticleCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";
            txtToFamilyCode.Text = "999999";
            txtToSubFamilyCode.Text = "999999";
            txtToSubSubFamilyCode.Text = "999999";
            txtToSubSubSubFamilyCode.Text = "999999";
            txtFromArticleCode.Focus();
        }

        /// <summary>
        /// Handles the change of the reference value in the specified object and aligns
        /// all other controls to it.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            // Copies From into To so the range starts as a single value, e.g. typing 12 gives
            // 12–12, which the user can then widen in the To box.
            txtToFamilyCode.Text = txtFromFamilyCode.Text;
            bfFamily.ChangedFamilyFilter();
            txtToFamilyCode.Focus();
        }

        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            bfFamily.ChangedFamilyFilter();
            // Focus moves down a level only when the next level's From box is enabled; otherwise
            // it stays where it is.
            if (txtFromSubFamilyCode.Enabled)
            {
                txtFromSubFamilyCode.Focus();
            }
        }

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
            {
                txtFromSubSubFamilyCode.Focus();
            }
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
            {
                txtFromSubSubSubFamilyCode.Focus();
            }
        }

        protected void txtFromSubSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            // The deepest level only mirrors From into To; no BFFamily change method is called for
            // it.
            txtToSubSubSubFamilyCode.Text = txtFromSubSubSubFamilyCode.Text;
            txtToSubSubSubFamilyCode.Focus();
        }
        /// <summary>
        /// Handles the button command event
        /// </summary>
        /// <param name="command">Contains which button was clicked</param>
        /// <param name="argument">Contains other details of the event</param>
        private void wucButton_OnCommand(string command, string argument)
        {
            // Only Confirm reaches this handler, since Cancel closes on the client side.
            if (command == "Confirm")
            {
                // The Yes button's script is the progress script bound to
                // lbConfirmUpdateProfitMargin's client ID, the same control registered in OnInit,
                // so confirming posts back to lbConfirmUpdateProfitMargin_Click.
                MessageBox.Show(this, "UtilsArticlesRecalculateProfitConfirmation", "",
                    Resource.GetString("UtilsArticlesRecalculateProfitConfirmation"), "",
                    MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning, false,
                    ProgressBox.GetMessageBoxProgressScript(Page, lbConfirmUpdateProfitMargin.ClientID),
                    false, true, 0, 0);
            }
        }

        protected void lbConfirmUpdateProfitMargin_Click(object sender, EventArgs e)
        {
            userAccountID = CurrentSession.UserAccount.ID;
            // The handler returns at once; from here on the user sees results only through the
            // progress box the worker updates.
            Global.CallMethodInANewThread(UpdateArticlesProfitMarginThread);
        }

        /// <summary>
        /// Runs on its own thread: recalculates the profit margins of the articles in the form's
        /// ranges from their prices, the progress box following each article.
        /// </summary>
        private void UpdateArticlesProfitMarginThread()
        {
            try
            {
                BusinessFunctions.BFArticle bfArticle = new BusinessFunctions.BFArticle(CompanyDatabase, generalConfiguration);
                // The textbox values are read on the worker thread. The IDs are collected into a
                // list first, so the total count is known before the progress box starts.
                List<int> articleIDs = ArticlesUtilsFilter.Filter(CompanyDatabase.Articles, txtFromArticleCode.Text, txtToArticleCode.Text, txtFromFamilyCode.Text, txtToFamilyCode.Text,
                    txtFromSubFamilyCode.Text, txtToSubFamilyCode.Text, txtFromSubSubFamilyCode.Text, txtToSubSubFamilyCode.Text, txtFromSubSubSubFamilyCode.Text, txtToSubSubSubFamilyCode.Text)
                    .Select(a => a.ID).ToList();

                // Opens the progress box with the total article count and zero done.
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, articleIDs.Count, 0, Resource.GetString("UtilsArticlesRecalculateProfitProgressBoxUpdating"), false, true);
                int processedCount = 0;
                foreach (int articleID in articleIDs)
                {
                    bfArticle.RecalculateProfit(articleID, userAccountID);
                    // The counter is incremented before it is reported, so three articles report
                    // 1, 2 and 3.
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, ++processedCount);
                }

                // Without an exception, processedCount ends equal to articleIDs.Count, so zero
                // here means the filter matched no article.
                if (processedCount > 0)
                {
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Ended, articleIDs.Count, processedCount, Resource.GetString("UtilsArticlesRecalculateProfitUpdated"), false, true);
                }
                else
                {
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Ended, articleIDs.Count, processedCount, Resource.GetString("UtilsArticlesRecalculateProfitNoArticlesFound"), false, false);
                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop part-way; articles already recalculated keep their
                // new values, and the progress box is set to Error with -1 counts.
                LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex));
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("UtilsArticlesRecalculateProfitErrorUpdating"), false, false);
            }
        }


        #endregion

    }
}
