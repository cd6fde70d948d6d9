/*
 * Lets the user set label quantities per serial number of one article in a label list. OnInit
 * picks the article list shared through session, choosing the document-issue list or the utilities
 * list from the fromDocumentIssue query value. On the first request LoadArticleSerialnumbers
 * stores the entry matching listID under this page's session key. Page_Load rebuilds the serial
 * number table from that stored article on every request. Each row shows a selection box, the
 * serial number and a validated quantity box. Confirm closes the window, and Cancel closes it
 * through client script.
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
    public partial class ArticlesLabelsListSerialnumberQuantities : WebUIBasePage
    {
        #region cConstants
        /// <summary>
        /// Session key under which the selected article is kept between requests; the loader writes
        /// it and DrawTableOfArticleSerialnumbers reads it, so loading must happen first.
        /// </summary>
        public const string SESSION_NAME_UTILSARTICLESLABELSLISTSERIALNUMBERQUANTITIES_ARTICLE = "SESSION_NAME_UTILSARTICLESLABELSLISTSERIALNUMBERQUANTITIES_ARTICLE";
        #endregion

        #region cAttributes
        private List<ArticlesLabels.cArticle> sessioncArticlesList;
        /// <summary>
        /// Parsed from the listID query value; stays 0 when the value is missing or not a number.
        /// </summary>
        private Int32 listID;
        /// <summary>
        /// Holds the parsed fromDocumentIssue flag; the list choice below depends on whether
        /// parsing succeeded, not on this value.
        /// </summary>
        private Boolean fromDocumentIssue;
        #endregion

        #region cGetSets

        public override string PageOptionID
        {
            get { return "utilsArticlesLabelsListSerialnumberQuantities"; }
        }

        #endregion

        #region Web Form Designer generated code 

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            AddCSS(CurrentSession.Style.FileList);

            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            // Boolean.TryParse succeeds for both "true" and "false", so any parsable value selects
            // the document-issue list, and a missing or unparsable value falls back to the
            // utilities label list.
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
            // in session.
            if (!IsPostBack)
            {
                LoadArticleSerialnumbers();
            }
            ProgressBox.ProgressMessageBoxJavascriptFunction(this,
                Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }
        #endregion

        #region cArticleSerialnumbers
        private void LoadArticleSerialnumbers()
        {
            // Single requires exactly one entry with this listID and throws when there are none or
            // several.
            var article = sessioncArticlesList.Where(l => l.listID == listID).Single();
            // Storing the article under this page's key is what the table drawing reads on this
            // and every later request.
            Session[SESSION_NAME_UTILSARTICLESLABELSLISTSERIALNUMBERQUANTITIES_ARTICLE] = article;
            if (!article.ListSerialNumbers.Any())
            {
                foreach (var sn in article.ListSerialNumbers)
                {
                    var cArticleSerialnumber = new ArticlesLabels.cArticleSerialnumber(article.ListSerialNumbers.Count)
                    {
                        SerialnumberID = sn.SerialnumberID,
                        Serialnumber = sn.Serialnumber,
                        ArticleID = sn.ArticleID
                    };
                    article.ListSerialNumbers.Add(cArticleSerialnumber);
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
                ViewState["utilsArticlesLabelsListSerialnumberQuantitiesWindowID"] = 0;
                HtmlImage ajaxProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxProgress != null)
                    ajaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
            }

            #endregion

            // Runs on every request, postbacks included, because the serial number controls are
            // added to the table at run time and must be placed again to keep their state and
            // posted values.
            DrawTableOfArticleSerialnumbers();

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

        private void DrawTableOfArticleSerialnumbers()
        {
            Boolean alternate = true;
            // Clearing first keeps a repeated draw from appending a second copy of every row.
            TABLEArticleSerialnumbers.Rows.Clear();
            foreach (var serialnumber in ((ArticlesLabels.cArticle)Session[SESSION_NAME_UTILSARTICLESLABELSLISTSERIALNUMBERQUANTITIES_ARTICLE]).ListSerialNumbers)
            {
                HtmlTableRow row = HTMLTools.CreateNewRow(alternate, false, "");
                // Alternation starts at true, so odd rows share one style and even rows the other.
                alternate = !alternate;
                HTMLTools.AddCell(row, "cUTILSARTICLESLABELSLISTSelectArticle", "center", serialnumber.cbSelectSerialnumber);
                HTMLTools.AddCell(row, "", "cUTILSARTICLESLABELSLISTSerialnumber", serialnumber.Serialnumber,
                    "left", 95);
                // The quantity cell holds the serial number's own text box together with its range
                // validator.
                HTMLTools.AddCell(row, "cUTILSARTICLESLABELSLISTSerialnumberQuantity", "right", serialnumber.txtQuantity,
                    serialnumber.rvQuantityValidator);
                TABLEArticleSerialnumbers.Rows.Add(row);
            }


        }
    }
}
