/*
 * Asks the user to confirm, then recalculates sale prices for every article in the company
 * database on a separate thread. Page_Load wires Enter and Space to Yes and Escape to No. The Yes
 * handler registers the progress box script so the browser shows progress, then starts
 * RecalculatePrices. That method writes a warning log naming the terminal and user, passes every
 * article ID through BFArticle and reports each step to the progress box. No closes the window.
 */
#region cUsings

using System;

using System.Linq;
using System.Text;
using System.Threading;

using System.Web;
using System.Web.Hosting;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.Data;
using System.Data.Linq;

using System.Management;
using System.Security.Cryptography;
using System.Xml.Linq;
using System.Linq.Expressions;

using Web.BusinessFunctions;
using Web.WebUserControls;
using DorneTia;

#endregion

namespace Web.LanriVik
{
    public partial class ArticlesRecalculatePrices : WebUIBasePage
    {
        #region cAttributes

        /// <summary>
        /// Holds the current user's account ID, set in the Yes handler just before the worker
        /// thread starts.
        /// </summary>
        private Int32 userAccountID;

        #endregion
        #region cGetSets

        public override string PageOptionID
        {
            get { return "utilsArticlesRecalculatePrices"; }
        }

        #endregion

        #region Web Form Designer generated code 

        protected override void OnInit(EventArgs e)
        {
            // Both buttons share one handler, which tells them apart by the command name given in
            // InitButton.
            wucButtonYes.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonNo.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            //Initialize aspx page
            ProgressBox.ProgressMessageBoxJavascriptFunction(this,
                Resource.GetString("ProgressBoxTitle"), "", "ButtonYes");

            base.OnInit(e);
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                //Aux
                imgMessageQuestion.ImageUrl = string.Format("{0}question.png", CurrentSession.Style.ImagesPath);
                wucButtonYes.InitButton("ButtonYes", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonNo.InitButton("ButtonNo", "", wucButton.eType.Normal, wucButton.eState.Enable);
            }

            // Focus and the Enter and Space keys go to Yes, so the default action is to run the
            // recalculation, while Escape maps to No.
            wucButtonYes.Linkbutton.Focus();
            OverrideFormKeyEnter(wucButtonYes, false);
            OverrideFormKeySpace(wucButtonYes);

            //Override form's key escape
            OverrideFormKeyEscape(wucButtonNo);
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "ButtonYes":
                    // The startup script makes the browser show the progress box; the command name
                    // is inserted into it through string.Format before the worker thread is
                    // started.
                    ClientScript.RegisterStartupScript(this.GetType(), "ProgressBox",
                      string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command)
                      , true);
                    //Aux
                    this.userAccountID = CurrentSession.UserAccount.ID;
                    //Start the recalculation in a new thread
                    Global.CallMethodInANewThread(new ThreadStart(RecalculatePrices));
                    break;

                case "ButtonNo":
                    Window.Close();
                    break;
            }
        }

        /// <summary>
        /// Realiza o recálculo de preços
        /// </summary>
        private void RecalculatePrices()
        {
            // The warning log is written before the try block, so each run is recorded with
            // terminal and user even when the recalculation fails.
            LogTools.Add(LogTools.eType.Warning, Resource.GetString("MenuUtilsArticlesRecalculatePrices"),
                Resource.GetFormatedString("OperationByTerminal",
                    CurrentSession.TerminalConfiguration.Designation, CurrentSession.TerminalConfiguration.Code
                ) + "<br />" + Resource.GetFormatedString("OperationByUser",
                     CurrentSession.UserAccount.UserName, CurrentSession.UserAccount.UserLogin
                ) + "<br />");
            try
            {
                //Aux
                var bfArticle = new BFArticle(this.CompanyDatabase, this.generalConfiguration);
                // One working date is fetched up front and passed to every article's
                // recalculation, so all prices in a run use the same date.
                var  todayDate = Global.GetCurrentWorkingDateTime(this.generalConfiguration, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Company);
                // ToList runs the ID query once, so the total count and the loop work on the same
                // snapshot of IDs.
                var ListArticleIDs = (from a in CompanyDatabase.Articles select a.ID).ToList();
                var totalCount = ListArticleIDs.Count();
                //Set initial message and maximum
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, totalCount, 0,
                    Resource.GetString("UtilsArticlesRecalculatePricesProgressBoxUpdating"), false, true);
                //Process
                var processedCount = 0;
                // Each article is recalculated from its cost price and tagged with the
                // price-utility change location. processedCount += 1 increments before the value
                // is passed, so after the third article the box shows 3.
                foreach (var articleID in ListArticleIDs)
                {
                    bfArticle.RecalculateSalePrices(todayDate, articleID, CurrentSession.UserAccount.ID, BFArticle.eArticlePriceChangeLocation.UtilPriceRecalc, BFArticle.eSalePriceCalculationSource.CostPrice);
                    //Update progress
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, processedCount += 1);
                }
                //Finish message
                if (processedCount > 0)
                {
                    // With, say, 250 articles all processed, the run ends showing 250 of 250. With
                    // no articles the loop never runs, processedCount stays 0 and the else branch
                    // reports that none were found.
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Ended,
                        totalCount, processedCount, Resource.GetString("UtilsArticlesRecalculatePricesUpdated"), false, true);
                }
                else
                {
                    //No articles found
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Ended,
                        totalCount, processedCount, Resource.GetString("UtilsArticlesRecalculatePricesNoArticlesFound"), false, false);
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the loop where it stands, logs the full formatted exception
                // and puts the progress box in the Error state with -1 as both counts.
                LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex));
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1,
                    Resource.GetString("UtilsArticlesRecalculatePricesErrorUpdating"), false, false);
            }
        }
    }
}
