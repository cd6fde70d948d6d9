/*
 * Lets the user set label quantities per batch for one article of a label list. OnInit picks the
 * shared article list from session based on the query string. On the first request it finds the
 * entry whose listID matches, stores it under this page's own session key and fills its
 * ListBatches from the company database. Page_Load then rebuilds the batch table from that stored
 * article on every request, so selections and quantities live in controls held by the batch
 * objects. Confirm closes the window, and Cancel closes it through client script.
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
    public partial class ArticlesLabelsListBatchQuantities : WebUIBasePage
    {
        #region cConstants
        /// <summary>
        /// Session key under which the selected article is kept between requests;
        /// LoadArticleBatches writes it and DrawTableOfArticleBatches reads it, so loading must
        /// happen first.
        /// </summary>
        public const string SESSION_NAME_UTILSARTICLESLABELSLISTBATCHQUANTITIES_ARTICLE = "SESSION_NAME_UTILSARTICLESLABELSLISTBATCHQUANTITIES_ARTICLE";
        #endregion

        #region cAttributes
        /// <summary>
        /// Article list shared with the calling label page, chosen in OnInit from one of two
        /// session entries.
        /// </summary>
        private List<ArticlesLabels.cArticle> sessioncArticlesList;
        /// <summary>
        /// Parsed from the listID query value; stays 0 when the value is missing or not a number.
        /// </summary>
        private Int32 listID;
        private Boolean fromDocumentIssue;
        #endregion

        #region cGetSets

        public override string PageOptionID
        {
            get { return "utilsArticlesLabelsListBatchQuantities"; }
        }

        #endregion

        #region Web Form Designer generated code 

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            AddCSS(CurrentSession.Style.FileList);

            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            // Boolean.TryParse succeeds for both "true" and "false", so any parsable
            // fromDocumentIssue value selects the document-issue list, while a missing or
            // unparsable value falls back to the utilities label list.
            if (Boolean.TryParse(Request.QueryString["fromDocumentIssue"], out fromDocumentIssue))
            {
                sessioncArticlesList =
                    (List<ArticlesLabels.cArticle>)Session["SESSION_NAME_TRANSACTIONSDOCUMENTISSUELABELSPRINT_ARTICLES_MAIN_LIST"];
            }
            else
            {
                sessioncArticlesList =
                    (List<ArticlesLabels.cArticle>)Session["SESSION_NAME_UTILSARTICLESLABELSLIST_ARTICLES_MAIN_LIST"];
            }
            Int32.TryParse(Request.QueryString["listID"], out listID);
            // Loading runs only on the first request; postbacks reuse the article already stored
            // in session together with its batches.
            if (!IsPostBack)
            {
                LoadArticleBatches();
            }
            ProgressBox.ProgressMessageBoxJavascriptFunction(this,
                Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }
        #endregion

        #region cArticleBatches
        private void LoadArticleBatches()
        {
            // Single requires exactly one entry with this listID and throws when there are none or
            // several.
            var article = sessioncArticlesList.Where(l => l.listID == listID).Single();
            Session[SESSION_NAME_UTILSARTICLESLABELSLISTBATCHQUANTITIES_ARTICLE] = article;
            // Batches are read from the database only when the article has none yet, so reopening
            // the page for the same article keeps the batches already built instead of adding them
            // a second time.
            if (!article.ListBatches.Any())
            {
                foreach (var articleBatch in CompanyDatabase.ArticleBatches
                    .Where(ab => ab.ArticleID == article.ArticleID))
                {
                    // The constructor receives the count taken before the Add below, so batches
                    // get 0, 1, 2 and so on in the order the query returns them.
                    var cArticleBatch = new ArticlesLabels.cArticleBatch(article.ListBatches.Count)
                    {
                        BatchID = articleBatch.ID,
                        ArticleID = articleBatch.ArticleID,
                        BatchDesignation = articleBatch.Designation,
                        BatchRemarks = articleBatch.Remarks,
                        BatchValidity = articleBatch.Validity,
                        BatchStockReturnDate = articleBatch.StockReturnDate,
                        BatchProductionDate = articleBatch.ProductionDate,
                        BatchPackingDate = articleBatch.PackingDate,
                    };
                    article.ListBatches.Add(cArticleBatch);
                }
            }
        }
        #endregion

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
                ViewState["utilsArticlesLabelsListBatchQuantitiesWindowID"] = 0;
                HtmlImage ajaxProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxProgress != null)
                    ajaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
            }

            #endregion

            // Runs on every request, postbacks included, because the batch controls are added to
            // the table at run time and must be placed again each time to keep their state and
            // posted values.
            DrawTableOfArticleBatches();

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

        private void DrawTableOfArticleBatches()
        {
            Boolean alternate = true;
            // Clearing first keeps a repeated draw from appending a second copy of every row.
            TABLEArticleBatches.Rows.Clear();
            foreach (var articleBatch in ((ArticlesLabels.cArticle)Session[SESSION_NAME_UTILSARTICLESLABELSLISTBATCHQUANTITIES_ARTICLE]).ListBatches)
            {
                HtmlTableRow row = HTMLTools.CreateNewRow(alternate, false, "");
                // Alternation starts at true, so the first, third and fifth rows share one style.
                alternate = !alternate;
                HTMLTools.AddCell(row, "cUTILSARTICLESLABELSLISTSelectArticle", "center", articleBatch.cbSelectBatch);
                HTMLTools.AddCell(row, "", "cUTILSARTICLESLABELSLISTBatchDesignation", articleBatch.BatchDesignation,
                    "left", 95);
                // A batch without a validity date gets an empty cell instead of a date string; the
                // stock return date below follows the same rule.
                HTMLTools.AddCell(row, "", "cUTILSARTICLESLABELSLISTBatchValidity",
                    articleBatch.BatchValidity.HasValue ? articleBatch.BatchValidity.Value.ToShortDateString() : "",
                    "center", 58);
                HTMLTools.AddCell(row, "", "cUTILSARTICLESLABELSLISTBatchStockReturnDate",
                    articleBatch.BatchStockReturnDate.HasValue ?
                        articleBatch.BatchStockReturnDate.Value.ToShortDateString() : "", "center", 88);
                HTMLTools.AddCell(row, "", "cUTILSARTICLESLABELSLISTBatchRemarks", articleBatch.BatchRemarks, "left", 180);
                // The quantity cell holds the batch's own text box together with its range
                // validator.
                HTMLTools.AddCell(row, "cUTILSARTICLESLABELSLISTBatchQuantity", "right", articleBatch.txtQuantity,
                    articleBatch.rvQuantityValidator);
                TABLEArticleBatches.Rows.Add(row);
            }
                

        }
    }
}
