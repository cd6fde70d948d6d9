/*
 * Edits which questions are linked to one article (PageOperationID) and in what order, holding two
 * lists in session: a base list of links and an editing list with one entry per active question.
 * OnInit loads or restores both lists before Page_Load redraws the table from the editing list.
 * Arrow and "more" images write a value into hfContent and post back through hidden link buttons,
 * whose handlers swap sort orders or open a child window. Confirm merges the editing list into the
 * base list in session and closes the window. Nothing shown here writes to the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DorneTia;
using Web.WebUserControls;

namespace Web.MFiles
{
    /// <summary>
    /// Runs as a popup window. Its Cancel button and the Escape key both close the window through
    /// the same close script.
    /// </summary>
    public class ArticleQuestions : WebUIBasePage
    {
        #region public constants

        /// <summary>
        /// Session key for the base list. ConfirmForm writes the merged result back under this key.
        /// </summary>
        public const string SESSION_NAME_ARTICLE_QUESTIONS = "ArticleQuestions";
        /// <summary>
        /// Session key for the editing list, rebuilt on every first request of the page.
        /// </summary>
        public const string SESSION_NAME_ARTICLE_QUESTIONS_EDITING = "ArticleQuestionsEditing";

        #endregion public constants

        #region protected controls variables

        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected Label lblDesignation;
        protected Label lblArticles;
        protected Label lblSortOrder;
        protected Panel panelQuestions;
        protected System.Web.UI.HtmlControls.HtmlTable TABLEQuestions;
        protected wucButton wucButtonConfirm;
        protected wucButton wucButtonCancel;
        protected LinkButton lbChangeOrder;
        protected LinkButton lbArticles;
        protected HiddenField hfContent;
        protected wucMessagePanel wucMessagePanel1;

        #endregion protected controls variables

        #region private variables

        /// <summary>
        /// Replaced by the session list on most requests. It starts empty so the database path can
        /// add to it directly.
        /// </summary>
        private List<cArticleQuestion> ListArticleQuestions = new List<cArticleQuestion>();
        /// <summary>
        /// Holds one entry per active question, linked or not. The table is drawn from this list.
        /// </summary>
        private List<cArticleQuestion> ListEditingArticleQuestions = new List<cArticleQuestion>();

        #endregion private variables

        #region Page events

        /// <summary>
        /// Lists are loaded during Init so they exist before Page_Load draws the table and before
        /// postback event handlers run.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucMessagePanel1.ClearMessage();
            base.OnInit(e);
            LoadArticleQuestions();
            AddCSS(CurrentSession.Style.FileList);
        }

        /// <summary>
        /// Load the article questions to be used: one copy to use as a base for the session; and another to use as a copy for the alterations made by the page user
        /// </summary>
        private void LoadArticleQuestions()
        {
            // Both lists are rebuilt when either session entry is missing or on a first request.
            // The base list, though, is read from the database only when its own entry is missing.
            // A base list already in session, such as one written by an earlier confirm, is
            // reused.
            if (Session[SESSION_NAME_ARTICLE_QUESTIONS] == null || Session[SESSION_NAME_ARTICLE_QUESTIONS_EDITING] == null || !IsPostBack)
            {
                //Load the article questions
                if (Session[SESSION_NAME_ARTICLE_QUESTIONS] == null)
                {
                    // Renumbers linked questions 1, 2, 3… in their stored order. For example,
                    // stored orders 5, 10 and 20 become 1, 2 and 3, so only the relative order of
                    // the stored values is kept.
                    byte count = 1;
                    foreach (var item in (from aq in CompanyDatabase.ArticleQuestions
                                          join q in CompanyDatabase.Questions on aq.QuestionID equals q.ID
                                          where aq.ArticleID == PageOperationID
                                          orderby aq.SortOrder
                                          select new { aq, q }))
                    {
                        // Base entries get no linked articles here; ConfirmForm adds them later
                        // when it merges.
                        ListArticleQuestions.Add(new cArticleQuestion(item.aq.ID, item.aq.IsActive, item.q, count++));
                    }

                    Session[SESSION_NAME_ARTICLE_QUESTIONS] = ListArticleQuestions;
                }
                else
                {
                    ListArticleQuestions = (List<cArticleQuestion>)Session[SESSION_NAME_ARTICLE_QUESTIONS];
                }

                // Highest order in the base list, or 0 when it is empty. With three linked
                // questions it is 3, so the first unlinked active question, in designation order,
                // gets 4 and the next gets 5.
                byte sortOrder = (from aq in ListArticleQuestions orderby aq.SortOrder descending select aq.SortOrder).FirstOrDefault();
                foreach (var item in (from q in CompanyDatabase.Questions where q.IsActive orderby q.Designation select q))
                {
                    // Expects at most one base entry per question; SingleOrDefault throws on more
                    // than one.
                    cArticleQuestion pqSave = ListArticleQuestions.Where(aq => aq.QuestionID == item.ID).SingleOrDefault();
                    if (pqSave == null)
                    {
                        sortOrder++;
                    }
                    // An unlinked question starts with ID 0 and inactive, numbered after the
                    // running maximum. A linked one keeps its saved ID, its saved order and the
                    // checked state from the session copy, so unconfirmed base-session state
                    // carries into the editing copy.
                    cArticleQuestion pq = new cArticleQuestion(pqSave == null ? 0 : pqSave.ID, pqSave == null ? false : pqSave.cbIsActive.Checked, item, pqSave == null ? sortOrder : pqSave.SortOrder);

                    // A non-zero ID means the question is already linked. Its linked articles are
                    // loaded fresh from the database, none of them marked deleted.
                    if (pq.ID != 0)
                    {
                        pq.ListArticleQuestionArticles = (from aqa in CompanyDatabase.ArticleQuestionArticles
                                                          join a in CompanyDatabase.Articles on aqa.ArticleID equals a.ID
                                                          where aqa.ArticleQuestionID == pqSave.ID
                                                          orderby a.Designation
                                                          select new cArticleQuestionArticle
                                                          {
                                                              OriginalID = aqa.ID,
                                                              ArticleID = a.ID,
                                                              ArticleCode = a.ArticleCode,
                                                              ArticleDesignation = a.Designation,
                                                              IsDeleted = false
                                                          }).ToList();
                    }

                    // Only active questions are added. A linked question whose Question row is
                    // inactive gets no editing entry and so is not drawn.
                    ListEditingArticleQuestions.Add(pq);
                }

                Session[SESSION_NAME_ARTICLE_QUESTIONS_EDITING] = ListEditingArticleQuestions;
            }
            else
            {
                // On postback both lists are the session objects themselves. lbChangeOrder_Click
                // changes their entries in place without assigning them back to session.
                ListArticleQuestions = (List<cArticleQuestion>)Session[SESSION_NAME_ARTICLE_QUESTIONS];
                ListEditingArticleQuestions = (List<cArticleQuestion>)Session[SESSION_NAME_ARTICLE_QUESTIONS_EDITING];
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // In read-only mode Confirm is hidden and Cancel becomes an exit button.
                if (!PageOptionAccess.CanEdit)//No edit mode
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }
            }

            // Runs on every request, postbacks included, because rows added in code are not kept
            // by the page between requests. Postback event handlers run after this, which is why
            // lbChangeOrder_Click redraws again.
            DrawArticleQuestionsTable();

            // Escape runs the same close script as Cancel.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #endregion Page events

        #region Page functions

        /// <summary>
        /// Draw the article questions
        /// </summary>
        private void DrawArticleQuestionsTable()
        {
            // The first row gets FileListRow, then the class alternates.
            bool alternateRow = true;
            // One-based display position, used to grey out the arrows on the first and last rows.
            int i = 1;
            // Cleared so that a second draw in the same request does not duplicate rows.
            TABLEQuestions.Rows.Clear();

            // The same CheckBox and Label instances are re-added on every draw, so their state
            // moves with the entry rather than with the row position.
            foreach (cArticleQuestion aq in ListEditingArticleQuestions.OrderBy(mi => mi.SortOrder))
            {
                HtmlTableRow row = new HtmlTableRow();

                if (alternateRow)
                {
                    row.Attributes["class"] = "FileListRow";
                }
                else
                {
                    row.Attributes["class"] = "FileListAlternateRow";
                }

                alternateRow = !alternateRow;

                HTMLTools.AddCell(row, "cArticleQuestionIsActive", aq.cbIsActive);
                HTMLTools.AddCell(row, "cArticleQuestionDesignation", aq.lblDesignation);
                // The image stores the question ID in hfContent, then posts back through
                // lbArticles so lbArticles_Click can find the entry.
                HTMLTools.AddCell(row, "cArticleQuestionArticles", string.Format("<span style='cursor:pointer'><img onclick=\"document.getElementById('{1}').value='{2}';{3}\" src='{0}more.png' /></span>", CurrentSession.Style.ImagesPath, hfContent.ClientID, aq.QuestionID, ClientScript.GetPostBackEventReference(lbArticles, "")), "center");
                string arrow1 = "up2.png";
                string arrow2 = "down2.png";
                if (i == 1)
                {
                    arrow1 = "up2Gray.png";
                }

                if (i == ListEditingArticleQuestions.Count)
                {
                    arrow2 = "down2Gray.png";
                }

                // The hfContent value has the form "type|questionID", so moving question 42 down
                // gives "1|42". The first row's up arrow and the last row's down arrow get no
                // postback script, so clicking them does nothing beyond setting the hidden field.
                HTMLTools.AddCell(row, "cArticleQuestionSortOrder", string.Format("<span style='cursor:pointer'><img onclick=\"document.getElementById('{3}').value='{5}{7}{4}';{8}\" src='{0}{1}' /><img onclick=\"document.getElementById('{3}').value='{6}{7}{4}';{9}\" src='{0}{2}' /></span>", CurrentSession.Style.ImagesPath, arrow1, arrow2, hfContent.ClientID, aq.QuestionID, (byte)eGridEdit.MoveUp, (byte)eGridEdit.MoveDown, '|', i > 1 ? ClientScript.GetPostBackEventReference(lbChangeOrder, "") : "", i < ListEditingArticleQuestions.Count ? ClientScript.GetPostBackEventReference(lbChangeOrder, "") : ""), "center");

                TABLEQuestions.Rows.Add(row);
                i++;
            }

        }

        /// <summary>
        /// See the article questions
        /// </summary>
        protected void lbArticles_Click(object sender, EventArgs e)
        {
            // Matches on QuestionID, not on the article-question ID, because unlinked questions
            // all have ID 0.
            cArticleQuestion pq = ListEditingArticleQuestions.Where(aq => aq.QuestionID == Convert.ToInt32(hfContent.Value)).SingleOrDefault();//Get the article question with the modified button
            if (pq != null)
            {
                // Cleared before each opening, so values left under these keys by an earlier
                // window do not carry over.
                Session.Remove("ArticleQuestionArticles");
                Session.Remove("EditingArticleQuestionArticles");
                // Passes the question ID, the article ID (0 when PageOperationID is null) and the
                // URL-encoded designation.
                Window.Open("ArticleQuestionArticles", string.Format(Resource.GetString("ArticleQuestionArticlesTitle"), pq.lblDesignation.Text), string.Format("{0}ArticleQuestionsArticles.aspx?ID={1}&articleID={2}&questionDesignation={3}", CurrentSession.Path.HTTP.MFiles, pq.QuestionID, PageOperationID.GetValueOrDefault(), Server.UrlEncode(pq.lblDesignation.Text)), 550, 370, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
            }
        }

        /// <summary>
        /// Move up or down an article question sort order
        /// </summary>
        protected void lbChangeOrder_Click(object sender, EventArgs e)
        {
            // Splits the "type|questionID" value built in DrawArticleQuestionsTable.
            string[] parameters = hfContent.Value.Split('|');
            eGridEdit type = (eGridEdit)Convert.ToByte(parameters[0]);
            cArticleQuestion articleQuestionItem = ListEditingArticleQuestions.Where(aq => aq.QuestionID == Convert.ToInt32(parameters[1])).SingleOrDefault();
            if (articleQuestionItem != null)
            {
                switch (type)
                {
                    case eGridEdit.MoveUp:
                        // Swaps with the nearest lower order rather than order minus one, so gaps
                        // are handled. For orders 1, 2 and 4, moving the item at 4 up swaps it
                        // with the item at 2.
                        cArticleQuestion articleQuestionBefore = (from aq in ListEditingArticleQuestions where aq.SortOrder < articleQuestionItem.SortOrder orderby aq.SortOrder descending select aq).FirstOrDefault();
                        if (articleQuestionBefore != null)
                        {
                            byte auxSortOrder = articleQuestionBefore.SortOrder;
                            articleQuestionBefore.SortOrder = articleQuestionItem.SortOrder;
                            articleQuestionItem.SortOrder = auxSortOrder;
                        }

                        break;

                    case eGridEdit.MoveDown:
                        // Mirrors the MoveUp case, swapping with the nearest higher order. When
                        // the item is already last, nothing changes.
                        cArticleQuestion articleQuestionAfter = (from aq in ListEditingArticleQuestions where aq.SortOrder > articleQuestionItem.SortOrder orderby aq.SortOrder select aq).FirstOrDefault();
                        if (articleQuestionAfter != null)
                        {
                            byte auxSortOrder = articleQuestionAfter.SortOrder;
                            articleQuestionAfter.SortOrder = articleQuestionItem.SortOrder;
                            articleQuestionItem.SortOrder = auxSortOrder;
                        }

                        break;

                    default:
                        break;
                }
            }

            // Page_Load has already drawn the old order in this request, so the table is redrawn
            // after the swap.
            DrawArticleQuestionsTable();
        }

        /// <summary>
        /// Confirm the article questions alterations
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            // The Confirm button's command is the only one handled.
            if (command == "Confirm")
            {
                ConfirmForm();
            }
        }

        /// <summary>
        /// To confirm the article questions alterations
        /// </summary>
        private void ConfirmForm()
        {
            bool haveAnyExtrasAndHolds = false;
            // Prefers the selection another page left in session. Without it, the article's stored
            // relations decide.
            if (Session[ArticleExtrasAndHoldsSelection.SESSION_NAME_ARTICLE_EXTRAS_AND_HOLDS] != null)
            {
                haveAnyExtrasAndHolds = ((Dictionary<int, ArticleExtrasAndHoldsSelection.cArticle>)Session[ArticleExtrasAndHoldsSelection.SESSION_NAME_ARTICLE_EXTRAS_AND_HOLDS]).Values.Where(aeh => aeh.CanBeUsedAsExtra || aeh.CanBeUsedAsHold || aeh.CanBeExtraIn || aeh.CanBeHoldIn).Any();
            }
            else
            {
                haveAnyExtrasAndHolds = CompanyDatabase.ArticleRelations.Where(ar => ar.ArticleID == PageOperationID).Any();
            }

            bool haveAnyDescriptive = false;
            // Same choice as above for descriptives: session selection first, otherwise the
            // article's stored descriptives.
            if (Session[DescriptiveSelection.SESSION_NAME_DESCRIPTIVE_SELECTION] != null)
            {
                haveAnyDescriptive = ((Dictionary<int, DescriptiveSelection.cDescriptive>)Session[DescriptiveSelection.SESSION_NAME_DESCRIPTIVE_SELECTION]).Values.Where(d => d.Selected).Any();
            }
            else
            {
                // First throws if no article matches PageOperationID.
                haveAnyDescriptive = CompanyDatabase.Articles.Where(a => a.ID == PageOperationID).First().ArticleDescriptives.Any();
            }

            // Articles with extras, holds or descriptives may not have any active question. In
            // that case the warning is shown and the method returns before the base list changes,
            // leaving the window open.
            if (haveAnyExtrasAndHolds || haveAnyDescriptive)
            {
                if (ListEditingArticleQuestions.Where(i => i.cbIsActive.Checked).Any())
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleEditCantConfigureQuestionsWhenUsingExtrasHoldsDescriptives"), false);
                    return;
                }
            }

            foreach (var editingArticleQuestion in ListEditingArticleQuestions)
            {
                // Merges entries by QuestionID. Base entries with no editing counterpart are left
                // as they are.
                cArticleQuestion articleQuestion = ListArticleQuestions.Where(aq => aq.QuestionID == editingArticleQuestion.QuestionID).SingleOrDefault();
                if (articleQuestion == null)
                {
                    // A new entry keeps ID 0 and gets its state and order copied just below.
                    articleQuestion = new cArticleQuestion() { QuestionID = editingArticleQuestion.QuestionID };
                    ListArticleQuestions.Add(articleQuestion);
                }

                articleQuestion.cbIsActive.Checked = editingArticleQuestion.cbIsActive.Checked;
                articleQuestion.SortOrder = editingArticleQuestion.SortOrder;

                // Linked articles are merged by ArticleID. Existing ones only take the IsDeleted
                // flag, new ones are copied whole, and none are removed, so removal is carried by
                // the flag.
                foreach (var articleQuestionArticleItem in editingArticleQuestion.ListArticleQuestionArticles)
                {
                    cArticleQuestionArticle articleQuestionArticleSave = articleQuestion.ListArticleQuestionArticles.Where(aqa => aqa.ArticleID == articleQuestionArticleItem.ArticleID).SingleOrDefault();
                    if (articleQuestionArticleSave != null)
                    {
                        articleQuestionArticleSave.IsDeleted = articleQuestionArticleItem.IsDeleted;
                    }
                    else
                    {
                        articleQuestion.ListArticleQuestionArticles.Add(new cArticleQuestionArticle() { OriginalID = articleQuestionArticleItem.OriginalID, ArticleCode = articleQuestionArticleItem.ArticleCode, ArticleDesignation = articleQuestionArticleItem.ArticleDesignation, ArticleID = articleQuestionArticleItem.ArticleID, IsDeleted = articleQuestionArticleItem.IsDeleted });
                    }
                }
            }

            // Reassigned so the merged base list is what is stored under the session key when the
            // window closes.
            Session[SESSION_NAME_ARTICLE_QUESTIONS] = ListArticleQuestions;
            Window.Close();
        }

        #endregion Page functions

        #region ArticleQuestions class

        /// <summary>
        /// One article attached to an article question. OriginalID holds the
        /// ArticleQuestionArticles row ID when loaded from the database, and IsDeleted marks
        /// removal instead of dropping the entry.
        /// </summary>
        public class cArticleQuestionArticle
        {
            public int OriginalID;
            public int ArticleID;
            public string ArticleCode;
            public string ArticleDesignation;
            public bool IsDeleted;
        }

        /// <summary>
        /// Class to store article questions
        /// </summary>
        public class cArticleQuestion
        {
            /// <summary>
            /// ArticleQuestions row ID; 0 when the question is not linked.
            /// </summary>
            public int ID;
            public int QuestionID;
            /// <summary>
            /// Serves both as the active flag and as the control drawn in the table, so the user's
            /// tick is the stored state.
            /// </summary>
            public CheckBox cbIsActive;
            public Label lblDesignation;
            /// <summary>
            /// A byte, so orders range from 0 to 255.
            /// </summary>
            public byte SortOrder;
            public List<cArticleQuestionArticle> ListArticleQuestionArticles = new List<cArticleQuestionArticle>();
            /// <summary>
            /// Used by ConfirmForm for newly linked questions. It gives ID 0, an empty designation
            /// and order 0, which the caller then overwrites.
            /// </summary>
            public cArticleQuestion()
            {
                Init(false, "", 0);
            }

            public cArticleQuestion(int articleQuestionID, bool isActive, Question question, byte sortOrder)
            {
                this.ID = articleQuestionID;
                this.QuestionID = question.ID;
                Init(isActive, question.Designation, sortOrder);
            }

            /// <summary>
            /// Control IDs come from the initial order; for example, order 4 gives "cbIsActive_4".
            /// The IDs are not updated when the order later changes through swaps.
            /// </summary>
            private void Init(bool isActive, string questionDesignation, byte sortOrder)
            {
                this.cbIsActive = new CheckBox();
                this.cbIsActive.ID = string.Format("cbIsActive_{0}", sortOrder);
                this.cbIsActive.Checked = isActive;
                this.cbIsActive.CssClass = "cFormGenericCheckBox";
                this.lblDesignation = new Label();
                this.lblDesignation.ID = string.Format("lblDesignation{0}", sortOrder);
                this.lblDesignation.Text = questionDesignation;
                this.lblDesignation.CssClass = "cFormLabel";
                this.SortOrder = sortOrder;
            }
        }

        #endregion ArticleQuestions class

        /// <summary>
        /// The byte value of each member (MoveUp 0, MoveDown 1) is the first part of the hfContent
        /// value.
        /// </summary>
        private enum eGridEdit
        {
            MoveUp,
            MoveDown
        }

    }
}
