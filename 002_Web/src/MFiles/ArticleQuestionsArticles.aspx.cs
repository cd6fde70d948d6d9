/*
 * Shows and removes the articles attached to one article question, working on a list kept in
 * session. LoadArticleQuestionArticles takes the question's list from the article questions
 * session copy the first time and stores it under "EditingArticleQuestionArticles". After that,
 * each request and the list property read the list back from that key. The list control reads
 * ArticleQuestionArticlesListValues and sends its commands to wucFileList1_ControlCommand, which
 * opens the edit window for inserts, flags entries for deletes and closes the window on exit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using Web.WebUserControls;
using static Web.MFiles.ArticleQuestions;

namespace Web.MFiles
{
    /// <summary>
    /// The articles of one question of an article (ID = the question), from the article
    /// questions window. The list is the question's own list in that window's session copy, shared
    /// with the article question article edit window under "EditingArticleQuestionArticles": an
    /// article added there, or removed here, is confirmed or dropped with the article questions.
    /// </summary>
    public class ArticleQuestionsArticles : WebUIBasePage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected wucFileList wucFileList1;
        protected wucMessagePanel wucMessagePanel1;

        /// <summary>
        /// Starts empty, so when no question matches, an empty list is what gets stored in session.
        /// </summary>
        private List<cArticleQuestionArticle> ArticleQuestionArticles = new List<cArticleQuestionArticle>();

        /// <summary>
        /// The list control reads this property by name; removed articles stay in the list,
        /// flagged IsDeleted, so that the article's save deletes their stored rows.
        /// </summary>
        public List<cArticleQuestionArticle> ArticleQuestionArticlesListValues { get { LoadArticleQuestionArticles(); return ArticleQuestionArticles; } }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);
            // Loaded in OnInit so the field is filled before Page_Load and before the command
            // handler runs on a postback.
            LoadArticleQuestionArticles();
        }

        private void LoadArticleQuestionArticles()
        {
            // The first request has no entry under the key, so the list comes from the article
            // questions copy.
            if (Session["EditingArticleQuestionArticles"] == null)
            {
                var articleQuestions = Session[SESSION_NAME_ARTICLE_QUESTIONS_EDITING] as List<cArticleQuestion>;
                // The question is matched on QuestionID equal to PageOperationID; the ?. covers a
                // missing article questions session entry.
                cArticleQuestion articleQuestion = articleQuestions?.FirstOrDefault(aq => aq.QuestionID == PageOperationID);
                if (articleQuestion != null)
                {
                    ArticleQuestionArticles = articleQuestion.ListArticleQuestionArticles;
                }
                // Stored even when empty, so later requests skip the lookup.
                Session["EditingArticleQuestionArticles"] = ArticleQuestionArticles;
            }
            else
            {
                ArticleQuestionArticles = (List<cArticleQuestionArticle>)Session["EditingArticleQuestionArticles"];
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();
            if (!IsPostBack)
            {
                // The hidden ArticleID column is the item key; it is what arrives as ItemID in the
                // Delete command.
                wucFileList1.AddField(new cListField() { DataField = "ArticleID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField("ArticleCode", Resource.GetString("ArticleCode"), true, new Unit(120, UnitType.Pixel), HorizontalAlign.Left, "", "", true, typeof(string), true);
                wucFileList1.AddField("ArticleDesignation", Resource.GetString("ArticleDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);
                // At run time the page object is the ASP.NET class built from the markup, which
                // derives from this class, so BaseType names ArticleQuestionsArticles, the type
                // holding the property the list reads by name.
                wucFileList1.strContextTypeName = this.GetType().BaseType.FullName;
                // Both insert and edit rights follow CanEdit, and the page size is 10.
                wucFileList1.InitList("ArticleQuestionArticlesListValues", "ArticleDesignation", "ArticleID", false, PageOptionAccess.CanEdit, false, null, 10, Unit.Percentage(100), PageOptionAccess.CanEdit, true, "!IsDeleted");
            }
        }

        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Insert:
                    // The edit window gets the articleID this window was opened with.
                    Window.Open("ArticleQuestionsArticlesEdit", "|ArticleQuestionsArticlesInsertTitle", string.Format("{0}ArticleQuestionsArticlesEdit.aspx?articleID={1}", CurrentSession.Path.HTTP.MFiles, Request.QueryString["articleID"]), 450, 160);
                    break;
                case wucFileList.eCommandType.Delete:
                    // IDs are compared as text: ItemID "42" matches ArticleID 42. Every matching
                    // entry is flagged, and no match changes nothing.
                    foreach (cArticleQuestionArticle articleQuestionArticle in ArticleQuestionArticles.Where(aqa => aqa.ArticleID.ToString() == ItemID))
                    {
                        articleQuestionArticle.IsDeleted = true;
                    }
                    wucFileList1.UpdateFileList();
                    break;
                case wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;
                default:
                    wucMessagePanel1.ClearMessage();
                    break;
            }
            return true;
        }
    }
}
