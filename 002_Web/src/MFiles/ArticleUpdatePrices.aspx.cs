/*
 * Shows a confirmation dialog for a bulk article price update and lets the user choose which price
 * the new sale prices are computed from. On Confirm it writes a warning log entry describing the
 * family's percentages and taxes, opens a progress box, and starts one of two worker methods on a
 * new thread. The "type" query string picks the mode: family change rewrites each family article's
 * taxes and percentages before recalculating, and tax changes recalculates every article.
 * userAccountID, currentWorkingDateTime and location are set in the Confirm handler before the
 * thread starts, and the workers read them from those fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Data.Linq;
using System.Web.UI.WebControls;
using DorneTia;
using Web.BusinessFunctions;

namespace Web.MFiles
{
    public partial class ArticleUpdatePrices : WebUIBasePage
    {
        #region Fields
        /// <summary>
        /// Parsed from the query string on every request in OnInit. It chooses the question text,
        /// the worker method, the progress text and what Cancel does.
        /// </summary>
        private eArticleUpdatePricesType articleUpdatePricesType;
        /// <summary>
        /// Set from the session user in the Confirm handler before the worker starts. The worker
        /// stamps it on changed articles and passes it to the recalculation.
        /// </summary>
        private int userAccountID;
        /// <summary>
        /// Captured on the request thread in the Confirm handler. The workers read this field, not
        /// the session, when they recalculate prices.
        /// </summary>
        private DateTime currentWorkingDateTime;
        /// <summary>
        /// Assigned only for the two known modes. For any other type value it keeps its default and
        /// is passed to the recalculation as is.
        /// </summary>
        private BFArticle.eArticlePriceChangeLocation location;
        #endregion

        #region Properties
        override public string PageOptionID { get { return "fileFamilyUpdateArticlesPrice"; } }

        #endregion

        #region Page events
        /// <summary>
        /// Runs on the first load and on postbacks, before click events are raised. That order
        /// makes the mode and the button handlers available when Confirm or Cancel posts back.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Convert.ToByte returns 0 for a missing "type" parameter. It throws for non-numeric
            // text or for values above 255, so the page fails early in that case.
            articleUpdatePricesType = (eArticleUpdatePricesType)Convert.ToByte(Request.QueryString["type"]);

            // Both buttons share one handler, which branches on the command string ("Confirm" or
            // "Cancel") given to InitButton below.
            this.wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            this.wucButtonCancel.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);

            // Registers the progress box script under the "Confirm" name. The startup script in
            // the Confirm handler passes the same name to show it.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Buttons and dropdown items are set up only on first load. On postback the dropdown
            // keeps its items and selection through view state, and adding the items again would
            // duplicate them.
            if (!IsPostBack)
            {
                this.wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);

                this.imgMessageQuestion.ImageUrl = string.Format("{0}question.png", CurrentSession.Style.ImagesPath);

                // If type matches neither mode, the question label keeps whatever text the markup
                // gives it.
                if (articleUpdatePricesType == eArticleUpdatePricesType.FromFamilyChange)
                    this.lblMessageQuestion.Text = Resource.GetString("FamilyArticlesUpdateMessageBoxMessage");
                else if (articleUpdatePricesType == eArticleUpdatePricesType.FromTaxChanges)
                    this.lblMessageQuestion.Text = Resource.GetString("ArticlesPricesUpdateFromTaxChanges");

                // Each item's value is the enum's byte value as a string. The workers turn
                // SelectedValue back into the enum with Convert.ToByte.
                this.ddlSalePriceCalculationSource.Items.Add(new ListItem(Resource.GetString("FamilyEditUpdateArticlesPriceCostPrice"), ((byte)BFArticle.eSalePriceCalculationSource.CostPrice).ToString()));
                this.ddlSalePriceCalculationSource.Items.Add(new ListItem(Resource.GetString("FamilyEditUpdateArticlesPriceSalePriceWithoutTaxes"), ((byte)BFArticle.eSalePriceCalculationSource.SalePriceWithoutTaxes).ToString()));
                this.ddlSalePriceCalculationSource.Items.Add(new ListItem(Resource.GetString("FamilyEditUpdateArticlesPriceSalePriceWithTaxes"), ((byte)BFArticle.eSalePriceCalculationSource.SalePriceWithTaxes).ToString()));
                // Preselects the cost price option, so Confirm with no change recalculates from
                // cost price.
                Global.SetSafeDropdownValue(ref ddlSalePriceCalculationSource, ((byte)BFArticle.eSalePriceCalculationSource.CostPrice).ToString());
            }

            // Runs on every request, including postbacks, not only on first load.
            OverrideFormKeyEscape(wucButtonCancel);
        }
        #endregion

        #region Auxiliar methods

        /// <summary>
        /// Handles both buttons. Confirm logs the request, shows the progress box, captures the
        /// values the worker needs and starts it in the background; Cancel closes the dialog or
        /// refreshes the main window, depending on the mode.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm":

                    // Single throws if no family, or more than one, has PageOperationID. The
                    // exception stops the confirm before anything is logged or started.
                    var family = CompanyDatabase.Families.Where(f => f.ID == this.PageOperationID).Single();

                    List<FamilyTaxFee> familyTaxFees = CompanyDatabase.FamilyTaxFees.Where(ftf => ftf.FamilyID == family.ID).ToList();

                    System.Text.StringBuilder sb = new System.Text.StringBuilder();

                    // Builds the HTML body of the log entry. It starts with a header holding the
                    // family and the chosen price source, then one line per tier (1 to 9, Extra,
                    // Hold) pairing the maximum discount with the profit percentage.
                    sb.AppendFormat("{0} ({1}) - {2} <br />", family.Designation, family.FamilyCode, this.ddlSalePriceCalculationSource.SelectedItem.Text);
                    sb.AppendFormat("{0} {1}: {2}%   ,   {3} {4}: {5}%<br />",
                        Resource.GetString("FamilyMaximumDiscountPercentage"), "1", family.MaximumDiscountPercentage1.ToString(Global.GetPercentageStringFormat()),
                        Resource.GetString("FamilyProfitPercentage"), "1", family.ProfitPercentage1.ToString(Global.GetPercentageStringFormat()));
                    sb.AppendFormat("{0} {1}: {2}%   ,   {3} {4}: {5}%<br />",
                        Resource.GetString("FamilyMaximumDiscountPercentage"), "2", family.MaximumDiscountPercentage2.ToString(Global.GetPercentageStringFormat()),
                        Resource.GetString("FamilyProfitPercentage"), "2", family.ProfitPercentage2.ToString(Global.GetPercentageStringFormat()));
                    sb.AppendFormat("{0} {1}: {2}%   ,   {3} {4}: {5}%<br />",
                        Resource.GetString("FamilyMaximumDiscountPercentage"), "3", family.MaximumDiscountPercentage3.ToString(Global.GetPercentageStringFormat()),
                        Resource.GetString("FamilyProfitPercentage"), "3", family.ProfitPercentage3.ToString(Global.GetPercentageStringFormat()));
                    sb.AppendFormat("{0} {1}: {2}%   ,   {3} {4}: {5}%<br />",
                        Resource.GetString("FamilyMaximumDiscountPercentage"), "4", family.MaximumDiscountPercentage4.ToString(Global.GetPercentageStringFormat()),
                        Resource.GetString("FamilyProfitPercentage"), "4", family.ProfitPercentage4.ToString(Global.GetPercentageStringFormat()));
                    sb.AppendFormat("{0} {1}: {2}%   ,   {3} {4}: {5}%<br />",
                        Resource.GetString("FamilyMaximumDiscountPercentage"), "5", family.MaximumDiscountPercentage5.ToString(Global.GetPercentageStringFormat()),
                        Resource.GetString("FamilyProfitPercentage"), "5", family.ProfitPercentage5.ToString(Global.GetPercentageStringFormat()));
                    sb.AppendFormat("{0} {1}: {2}%   ,   {3} {4}: {5}%<br />",
                        Resource.GetString("FamilyMaximumDiscountPercentage"), "6", family.MaximumDiscountPercentage6.ToString(Global.GetPercentageStringFormat()),
                        Resource.GetString("FamilyProfitPercentage"), "6", family.ProfitPercentage6.ToString(Global.GetPercentageStringFormat()));
                    sb.AppendFormat("{0} {1}: {2}%   ,   {3} {4}: {5}%<br />",
                        Resource.GetString("FamilyMaximumDiscountPercentage"), "7", family.MaximumDiscountPercentage7.ToString(Global.GetPercentageStringFormat()),
                        Resource.GetString("FamilyProfitPercentage"), "7", family.ProfitPercentage7.ToString(Global.GetPercentageStringFormat()));
                    sb.AppendFormat("{0} {1}: {2}%   ,   {3} {4}: {5}%<br />",
                        Resource.GetString("FamilyMaximumDiscountPercentage"), "8", family.MaximumDiscountPercentage8.ToString(Global.GetPercentageStringFormat()),
                        Resource.GetString("FamilyProfitPercentage"), "8", family.ProfitPercentage8.ToString(Global.GetPercentageStringFormat()));
                    sb.AppendFormat("{0} {1}: {2}%   ,   {3} {4}: {5}%<br />",
                        Resource.GetString("FamilyMaximumDiscountPercentage"), "9", family.MaximumDiscountPercentage9.ToString(Global.GetPercentageStringFormat()),
                        Resource.GetString("FamilyProfitPercentage"), "9", family.ProfitPercentage9.ToString(Global.GetPercentageStringFormat()));
                    sb.AppendFormat("{0} {1}: {2}%   ,   {3} {4}: {5}%<br />",
                        Resource.GetString("FamilyMaximumDiscountPercentage"), "Extra", family.MaximumDiscountPercentageExtra.ToString(Global.GetPercentageStringFormat()),
                        Resource.GetString("FamilyProfitPercentage"), "Extra", family.ProfitPercentageExtra.ToString(Global.GetPercentageStringFormat()));
                    sb.AppendFormat("{0} {1}: {2}%   ,   {3} {4}: {5}%<br />",
                        Resource.GetString("FamilyMaximumDiscountPercentage"), "Hold", family.MaximumDiscountPercentageHold.ToString(Global.GetPercentageStringFormat()),
                        Resource.GetString("FamilyProfitPercentage"), "Hold", family.ProfitPercentageHold.ToString(Global.GetPercentageStringFormat()));

                    // Adds one line per family tax: designation and code, rate, where it applies,
                    // and internal or external use. Each tax does its own TaxFees lookup, and
                    // First throws if the rate's tax fee is missing.
                    foreach (FamilyTaxFee familyTax in familyTaxFees)
                    {
                        TaxFee taxFee = CompanyDatabase.TaxFees.Where(t => t.ID == familyTax.TaxFeeRate.TaxFeeID).First();

                        string appliesTo = "";
                        // Any AppliesTo value other than SalesAndPurchases or SalesOnly is shown
                        // as purchases only.
                        if (familyTax.AppliesTo == (byte)FamilyTaxFee.eAppliesTo.SalesAndPurchases)
                            appliesTo = Resource.GetString("FamilyTaxAppliesToSalesAndPurchases");
                        else if (familyTax.AppliesTo == (byte)FamilyTaxFee.eAppliesTo.SalesOnly)
                            appliesTo = Resource.GetString("FamilyTaxAppliesToSalesOnly");
                        else
                            appliesTo = Resource.GetString("FamilyTaxAppliesToPurchasesOnly");

                        string taxUse = "";
                        if (familyTax.TaxUse == (byte)FamilyTaxFee.eUseIn.External)
                            taxUse = Resource.GetString("TaxUseExternal");
                        else
                            taxUse = Resource.GetString("TaxUseInternal");

                        string values = "";
                        // Both branches format the rate's Percentage value. Percentage taxes use
                        // the percentage format; any other type uses the currency format with the
                        // session's article decimals. The unboxing cast throws if that session
                        // value is missing or is not a byte.
                        if (taxFee.Type == (byte)eTaxFeeType.Percentage)
                        {
                            values = familyTax.TaxFeeRate.Percentage.ToString(Global.GetPercentageStringFormat());
                        }
                        else
                        {
                            values = familyTax.TaxFeeRate.Percentage.ToString(Global.GetValueStringFormat((byte)Session["LocalCurrencyArticleDecimals"]));
                        }

                        sb.AppendFormat("{0} ({1})  ,   {2}   ,   {3}   ,   {4} <br />", taxFee.Designation, taxFee.Code, values, appliesTo, taxUse);
                    }

                    // The log entry is written before any price work starts, so it records the
                    // request even if the worker fails later.
                    LogTools.Add(LogTools.eType.Warning, Resource.GetString("FamilyArticlePricesUpdate"), Resource.GetFormatedString("OperationByTerminal", CurrentSession.TerminalConfiguration.Designation, CurrentSession.TerminalConfiguration.Code) + "<br />" + Resource.GetFormatedString("OperationByUser", CurrentSession.UserAccount.UserName, CurrentSession.UserAccount.UserLogin) + "<br /><br />" + sb.ToString());

                    // Shows the progress box in the browser when this postback's response loads.
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), "Confirm"), true);

                    // These values must be set before the thread starts, because the worker reads
                    // them from the page fields.
                    userAccountID = this.CurrentSession.UserAccount.ID;
                    currentWorkingDateTime = Global.GetCurrentWorkingDateTime(this.generalConfiguration, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Company);

                    if (articleUpdatePricesType == eArticleUpdatePricesType.FromFamilyChange)
                        location = BFArticle.eArticlePriceChangeLocation.FamilyUpdate;
                    else if (articleUpdatePricesType == eArticleUpdatePricesType.FromTaxChanges)
                        location = BFArticle.eArticlePriceChangeLocation.TaxUpdateAO;

                    // The worker runs in the background and this handler does not wait for it. The
                    // window is closed right after the start, while the worker reports through
                    // ProgressBox and still reads the dropdown selection and this.Page. Unknown
                    // types start no worker.
                    switch (articleUpdatePricesType)
                    {
                        case eArticleUpdatePricesType.FromFamilyChange:
                            Global.CallMethodInANewThread(this.UpdateArticlesThread);
                            break;
                        case eArticleUpdatePricesType.FromTaxChanges:
                            Global.CallMethodInANewThread(this.UpdateArticlesPricesThread);
                            break;
                    }

                    this.Window.Close();
                    break;

                // Cancel closes the dialog in family mode and refreshes the main window in tax
                // mode. Any other type does nothing.
                case "Cancel":
                    switch (articleUpdatePricesType)
                    {
                        case eArticleUpdatePricesType.FromFamilyChange:
                            this.Window.Close();
                            break;
                        case eArticleUpdatePricesType.FromTaxChanges:
                            this.Window.RefreshMain(false);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// For each article of the family, it replaces the article's sale and purchase taxes with
        /// the family's taxes and copies the family's SAFT type and tier percentages. It then saves
        /// and recalculates sale prices from the source the user selected. Each article is saved on
        /// its own, so articles finished before an exception keep their changes.
        /// </summary>
        private void UpdateArticlesThread()
        {
            try
            {
                var businessFunctionsArticle = new BFArticle(CompanyDatabase, generalConfiguration);

                var ephemerisFamily = CompanyDatabase.Families.Where(f => f.ID == this.PageOperationID).Single();
                List<FamilyTaxFee> ephemerisFamilyTaxFees = CompanyDatabase.FamilyTaxFees.Where(ftf => ftf.FamilyID == ephemerisFamily.ID).ToList();
                // A deferred query: Count() below and the foreach each run it against the database
                // separately.
                var articles = CompanyDatabase.Articles.Where(a => a.FamilyID == this.PageOperationID);

                // Starts the progress box with the article count as the total and 0 processed.
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, articles.Count(), 0, Resource.GetString("FamilyArticlesProgressBoxUpdatingArticles"), false, true);

                int numOfProcessedArticles = 0;
                foreach (Article a in articles)
                {
                    //delete taxes
                    var saleTaxFees = CompanyDatabase.ArticleSaleTaxFees.Where(ftf => ftf.ArticleID == a.ID);
                    // The Any check skips a round trip when the article has no rows to delete.
                    // Submitting right away makes the deletions happen before the new rows are
                    // inserted.
                    if (saleTaxFees.Any())
                    {
                        CompanyDatabase.ArticleSaleTaxFees.DeleteAllOnSubmit(saleTaxFees);
                        CompanyDatabase.SubmitChanges();
                    }

                    var purchaseTaxFees = CompanyDatabase.ArticlePurchaseTaxFees.Where(ftf => ftf.ArticleID == a.ID);
                    if (purchaseTaxFees.Any())
                    {
                        CompanyDatabase.ArticlePurchaseTaxFees.DeleteAllOnSubmit(purchaseTaxFees);
                        CompanyDatabase.SubmitChanges();
                    }

                    //recreate taxes
                    foreach (var familyTax in ephemerisFamilyTaxFees)
                    {
                        // One family tax can produce two rows. For example, a SalesAndPurchases
                        // tax adds both a purchase row and a sale row, while a SalesOnly tax adds
                        // only the sale row. Only sale rows carry TaxUse.
                        if (familyTax.AppliesTo == (byte)FamilyTaxFee.eAppliesTo.SalesAndPurchases || familyTax.AppliesTo == (byte)FamilyTaxFee.eAppliesTo.PurchasesOnly)
                        {
                            CompanyDatabase.ArticlePurchaseTaxFees.InsertOnSubmit(new ArticlePurchaseTaxFee() 
                            { 
                                ArticleID = a.ID, 
                                TaxFeeRateID = familyTax.TaxFeeRateID
                            });
                        }

                        if (familyTax.AppliesTo == (byte)FamilyTaxFee.eAppliesTo.SalesAndPurchases || familyTax.AppliesTo == (byte)FamilyTaxFee.eAppliesTo.SalesOnly)
                        {
                            CompanyDatabase.ArticleSaleTaxFees.InsertOnSubmit(new ArticleSaleTaxFee() 
                            { 
                                ArticleID = a.ID, 
                                TaxFeeRateID = familyTax.TaxFeeRateID, 
                                TaxUse = familyTax.TaxUse 
                            });
                        }
                    }

                    // A single submit stores all the new tax rows for this article.
                    CompanyDatabase.SubmitChanges();

                    //update profit margins
                    a.SAFTType = ephemerisFamily.SAFTType;

                    // Each tier is copied as it stands: family discount N goes to article discount
                    // N, and family ProfitPercentageN goes to article ProfitMarginPercentageN.
                    a.MaximumDiscountPercentage1 = ephemerisFamily.MaximumDiscountPercentage1;
                    a.MaximumDiscountPercentage2 = ephemerisFamily.MaximumDiscountPercentage2;
                    a.MaximumDiscountPercentage3 = ephemerisFamily.MaximumDiscountPercentage3;
                    a.MaximumDiscountPercentage4 = ephemerisFamily.MaximumDiscountPercentage4;
                    a.MaximumDiscountPercentage5 = ephemerisFamily.MaximumDiscountPercentage5;
                    a.MaximumDiscountPercentage6 = ephemerisFamily.MaximumDiscountPercentage6;
                    a.MaximumDiscountPercentage7 = ephemerisFamily.MaximumDiscountPercentage7;
                    a.MaximumDiscountPercentage8 = ephemerisFamily.MaximumDiscountPercentage8;
                    a.MaximumDiscountPercentage9 = ephemerisFamily.MaximumDiscountPercentage9;
                    a.MaximumDiscountPercentageExtra = ephemerisFamily.MaximumDiscountPercentageExtra;
                    a.MaximumDiscountPercentageHold = ephemerisFamily.MaximumDiscountPercentageHold;

                    a.ProfitMarginPercentage1 = ephemerisFamily.ProfitPercentage1;
                    a.ProfitMarginPercentage2 = ephemerisFamily.ProfitPercentage2;
                    a.ProfitMarginPercentage3 = ephemerisFamily.ProfitPercentage3;
                    a.ProfitMarginPercentage4 = ephemerisFamily.ProfitPercentage4;
                    a.ProfitMarginPercentage5 = ephemerisFamily.ProfitPercentage5;
                    a.ProfitMarginPercentage6 = ephemerisFamily.ProfitPercentage6;
                    a.ProfitMarginPercentage7 = ephemerisFamily.ProfitPercentage7;
                    a.ProfitMarginPercentage8 = ephemerisFamily.ProfitPercentage8;
                    a.ProfitMarginPercentage9 = ephemerisFamily.ProfitPercentage9;
                    a.ProfitMarginPercentageExtra = ephemerisFamily.ProfitPercentageExtra;
                    a.ProfitMarginPercentageHold = ephemerisFamily.ProfitPercentageHold;

                    // The change date is the server's current time, while the recalculation below
                    // uses currentWorkingDateTime.
                    a.LastChangeDate = System.DateTime.Now;
                    a.LastChangeUserAccountID = userAccountID;
                    // Saving here stores the new taxes and percentages before the recalculation
                    // runs for this article.
                    CompanyDatabase.SubmitChanges();

                    //recalculates all sale prices
                    businessFunctionsArticle.RecalculateSalePrices(currentWorkingDateTime, a.ID, userAccountID, location, (BFArticle.eSalePriceCalculationSource)Convert.ToByte(this.ddlSalePriceCalculationSource.SelectedValue));

                    // The pre-increment makes the first report show 1 after the first article is
                    // done.
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, ++numOfProcessedArticles);
                }

                // Marks the end with the final count. A family with no articles ends with 0.
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Ended, numOfProcessedArticles);
            }
            catch (Exception ex)
            {
                // Any exception logs a fatal error and switches the progress box to its error
                // state with -1 counts. The loop then stops, and later articles are left
                // untouched.
                LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex));
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("FamilyArticlesUpdateError"), false, true);
            }
        }

        /// <summary>
        /// Recalculates sale prices for every article in the company database from the selected
        /// source. The article's taxes and percentages are not changed here.
        /// </summary>
        private void UpdateArticlesPricesThread()
        {
            try
            {
                var businessFunctionsArticle = new BFArticle(CompanyDatabase, generalConfiguration);

                var articles = CompanyDatabase.Articles;
                int numOfProcessedArticles = 0;

                string strProgress = "";
                // Picks the progress text by mode. An unknown mode leaves it empty.
                if (articleUpdatePricesType == eArticleUpdatePricesType.FromFamilyChange)
                    strProgress = Resource.GetString("FamilyArticlesProgressBoxUpdatingArticles");
                else if (articleUpdatePricesType == eArticleUpdatePricesType.FromTaxChanges)
                    strProgress = Resource.GetString("ArticlesProgressBoxUpdatingArticlesPrices");

                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, articles.Count(), 0, strProgress, false, true);

                // Enumerates the table again rather than reusing the count above, so the total and
                // the loop come from two separate queries.
                foreach (var a in CompanyDatabase.Articles)
                {
                    businessFunctionsArticle.RecalculateSalePrices(currentWorkingDateTime, a.ID, userAccountID, location, (BFArticle.eSalePriceCalculationSource)Convert.ToByte(this.ddlSalePriceCalculationSource.SelectedValue));
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, ++numOfProcessedArticles);
                }

                // Ends with the processed count as both the current and total values. The
                // refresh-main script is handed over so the main window reloads when the update
                // finishes.
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Ended, numOfProcessedArticles, numOfProcessedArticles, "", false, false, this.Window.GetRefreshMainScript(false));
            }
            catch (Exception ex)
            {
                // Same error handling and message as the family worker. Articles already
                // recalculated stay as they are.
                LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex));
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("FamilyArticlesUpdateError"), false, true);
            }
        }
        #endregion
    }
}
