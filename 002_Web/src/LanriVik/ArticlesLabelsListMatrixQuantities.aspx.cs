/*
 * Lets the user set label quantities for each matrix combination of one article in a label list.
 * OnInit reads the shared article list from session. On the first request
 * LoadArticlesListAndCreateCombinations picks the entry matching listID and stores it under this
 * page's session key. If that entry has no combinations yet, it builds one child article per
 * matrix row returned by BFArticle. Each child copies the parent's descriptive, family and unit
 * data and appends the combination's code to the article code and barcode. Page_Load redraws the
 * combination table from the stored article on every request, and Confirm closes the window.
 */
#region cUsings

using System;

using System.Collections.Generic;
using System.Linq;
using System.Text;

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
    public partial class ArticlesLabelsListMatrixQuantities : WebUIBasePage
    {
        #region cConstants
        /// <summary>
        /// Session key under which the selected article and its combinations are kept between
        /// requests; the loader writes it and DrawTableOfArticles reads it.
        /// </summary>
        public const string SESSION_NAME_UTILSARTICLESLABELSLISTMATRIXQUANTITIES_ARTICLE = "SESSION_NAME_UTILSARTICLESLABELSLISTMATRIXQUANTITIES_ARTICLE";
        #endregion

        #region cAttributes
        private List<ArticlesLabels.cArticle> sessioncArticlesList;
        /// <summary>
        /// Parsed from the listID query value; stays 0 when the value is missing or not a number.
        /// </summary>
        private Int32 listID;
        /// <summary>
        /// Parsed from the priceType query value; stays 0 when the value is missing or does not fit
        /// in a byte.
        /// </summary>
        private Byte priceType;
        #endregion

        #region cGetSets

        public override string PageOptionID
        {
            get { return "utilsArticlesLabelsListMatrixQuantities"; }
        }

        #endregion

        #region Web Form Designer generated code 

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            AddCSS(CurrentSession.Style.FileList);

            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            // Unlike the batch and serial number pages, this page always reads the utilities label
            // list, whatever the query string holds.
            sessioncArticlesList =
                (List<ArticlesLabels.cArticle>)Session["SESSION_NAME_UTILSARTICLESLABELSLIST_ARTICLES_MAIN_LIST"];
            Int32.TryParse(Request.QueryString["listID"], out listID);
            Byte.TryParse(Request.QueryString["priceType"], out priceType);
            // Combinations are built only on the first request; postbacks reuse the article
            // already stored in session.
            if (!IsPostBack)
            {
                LoadArticlesListAndCreateCombinations();
            }
            ProgressBox.ProgressMessageBoxJavascriptFunction(this,
                Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }
        #endregion

        private void LoadArticlesListAndCreateCombinations()
        {
            // Business helper used both to list the article's matrix rows and to turn each row's
            // dimension attributes into a designation and a code.
            BFArticle bfArticle = new BFArticle(CompanyDatabase, this.generalConfiguration);
            // Single requires exactly one entry with this listID and throws when there are none or
            // several.
            var cListArticle = sessioncArticlesList.Where(l => l.listID == listID).Single();
            Session[SESSION_NAME_UTILSARTICLESLABELSLISTMATRIXQUANTITIES_ARTICLE] = cListArticle;
            // Combinations are created only when the article has none yet, so reopening the page
            // for the same article does not add them again.
            if (!cListArticle.ListMatrix.Any())
            {
                foreach (var matrixArticle in bfArticle.GetMatrixFromArticle(cListArticle.ArticleID, false))
                {
                    // The code comes back through the out parameter and the designation as the
                    // return value, both built from the nine dimension attributes of the row.
                    string articleMatrixCode = "";
                    string articleMatrixDesignation = "";
                    articleMatrixDesignation = bfArticle.GetMatrixAttributesDesignation(
                        matrixArticle.DimensionAttribute1,
                        matrixArticle.DimensionAttribute2,
                        matrixArticle.DimensionAttribute3,
                        matrixArticle.DimensionAttribute4,
                        matrixArticle.DimensionAttribute5,
                        matrixArticle.DimensionAttribute6,
                        matrixArticle.DimensionAttribute7,
                        matrixArticle.DimensionAttribute8,
                        matrixArticle.DimensionAttribute9,
                        out articleMatrixCode);
                    // Passing ListMatrix.Count before the Add numbers the combinations 0, 1, 2 in
                    // the order GetMatrixFromArticle returns them.
                    ArticlesLabels.cArticle cMatrixArticle = new ArticlesLabels.cArticle(cListArticle.ListMatrix.Count)
                    {
                        Order = 1,
                        ArticleID = cListArticle.ArticleID,
                        ArticleCode = cListArticle.ArticleCode + articleMatrixCode,
                        ArticleMatrixID = (matrixArticle.ArticleMatrix == null ? (Int32?)null : matrixArticle.ArticleMatrix.ID),
                        ArticleMatrixDesignation = articleMatrixDesignation,
                        ArticleDesignation = String.Format("{0} {1}", cListArticle.ArticleDesignation,
                            articleMatrixDesignation),
                        ArticleType = cListArticle.ArticleType,
                        PriceGroup = matrixArticle.ArticleMatrix == null ? "A" : matrixArticle.ArticleMatrix.PriceGroup,
                        FamilyCode = cListArticle.FamilyCode.ToString(),
                        FamilyDesignation = cListArticle.FamilyDesignation,
                        SubFamilyCode = cListArticle.SubFamilyCode.ToString(),
                        SubFamilyDesignation = cListArticle.SubFamilyDesignation,
                        SubSubFamilyCode = cListArticle.SubSubFamilyCode.ToString(),
                        SubSubFamilyDesignation = cListArticle.SubSubFamilyDesignation,
                        ShortDesignation = cListArticle.ShortDesignation,
                        ExternalRemarks = cListArticle.ExternalRemarks,
                        Ingredients = cListArticle.Ingredients,
                        Allergenics = cListArticle.Allergenics,
                        EditionYear = cListArticle.EditionYear,
                        SellUnitCode = cListArticle.SellUnitCode,
                        SellUnitDesignation = cListArticle.SellUnitDesignation,
                        BaseUnitCode = cListArticle.BaseUnitCode,
                        BaseUnitDesignation = cListArticle.BaseUnitDesignation,
                        UnitType = cListArticle.UnitType,
                        ConversionFactor = cListArticle.ConversionFactor,
                        UnitAbsoluteValue = cListArticle.UnitAbsoluteValue,
                        ArticleBarCode = cListArticle.ArticleBarCode + articleMatrixCode,
                        ArticleTaxFee = cListArticle.ArticleTaxFee
                    };
                    cListArticle.ListMatrix.Add(cMatrixArticle);
                }
            }

        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Put user code to initialize the page here
            #region ActionBar

            if (!IsPostBack)
            {
                //Buttons, Labels, Titles and EnableStates
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();
                //Aux
                ViewState["utilsArticlesLabelsListMatrixQuantitiesWindowID"] = 0;
                HtmlImage ajaxProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxProgress != null)
                    ajaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
            }

            #endregion

            // Runs on every request, postbacks included, because the combination controls are
            // added to the table at run time and must be placed again to keep their state and
            // posted values.
            DrawTableOfArticles();

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                // The Cancel button closes the window on the client through its OnClick script, so
                // this server case has nothing to do.
                case "Cancel":
                    break;

                case "Confirm":
                    Window.Close();
                    break;
            }
        }


        private void DrawTableOfArticles()
        {
            Boolean alternate = true;
            // Clearing first keeps a repeated draw from appending a second copy of every row.
            TABLEArticles.Rows.Clear();
            foreach (var Article in ((ArticlesLabels.cArticle)Session[SESSION_NAME_UTILSARTICLESLABELSLISTMATRIXQUANTITIES_ARTICLE]).ListMatrix)
            {
                HtmlTableRow row = HTMLTools.CreateNewRow(alternate, false, "");
                // Alternation starts at true, so odd rows share one style and even rows the other.
                alternate = !alternate;
                HTMLTools.AddCell(row, "cUTILSARTICLESLABELSLISTSelectArticle", "center", Article.cbSelectArticle);
                HTMLTools.AddCell(row, "", "cUTILSARTICLESLABELSLISTArticleMatrixDesignation", Article.ArticleMatrixDesignation,
                    "left", 500);
                // The quantity cell holds the combination's own text box together with its range
                // validator.
                HTMLTools.AddCell(row, "cUTILSARTICLESLABELSLISTArticleQuantity", "left", Article.txtQuantity, Article.rvQuantityValidator);
                TABLEArticles.Rows.Add(row);
            }


        }
    }
}
