/*
 * Lets the user set, for each other article, the four extra and hold flags linking it to the
 * article being edited, and holds that choice in session between requests. GetSelection supplies
 * the working dictionary: the one already in session if there is one, otherwise one built from the
 * stored relation rows in both directions. BindForm lists the articles and ticks the boxes from
 * that dictionary. On Confirm the handler reads every row's boxes back into the same dictionary,
 * marks what differs as Changed and stores it in session before the window closes.
 */
namespace Web.MFiles
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web.UI.WebControls;
    using Web.WebUserControls;

    /// <summary>
    /// Extras and holds selection window of the article edit page. The selection is kept in
    /// session under SESSION_NAME_ARTICLE_EXTRAS_AND_HOLDS as a dictionary keyed by the related
    /// article's ID, and the article edit page saves it on confirm.
    /// </summary>
    public partial class ArticleExtrasAndHoldsSelection : WebUIBasePage
    {
        /// <summary>
        /// Only the confirm handler writes this entry, and GetSelection reads it back with an
        /// as-cast, so a value of any other type counts as no selection.
        /// </summary>
        public const string SESSION_NAME_ARTICLE_EXTRAS_AND_HOLDS = "ArticleExtrasAndHoldsSelection";

        /// <summary>
        /// One related article. The "UsedAs" flags are the relation where the edited article is
        /// ArticleID (the related article is its extra or hold), the "In" flags the relation where
        /// it is RelatedArticleID. The original IDs are the stored relation rows, 0 when none.
        /// </summary>
        public class cArticle
        {
            public int RelatedArticleID;
            public int OriginalUsedAsID;
            public int OriginalUsedInID;
            public bool CanBeUsedAsExtra;
            public bool CanBeUsedAsHold;
            public bool CanBeExtraIn;
            public bool CanBeHoldIn;
            /// <summary>
            /// Once set it stays set, even if a later confirm in the same session puts the boxes
            /// back to their first values.
            /// </summary>
            public bool Changed;
        }

        /// <summary>
        /// The values are cast to int and used as indexes into gvArticles.Columns, so the order
        /// must match the grid's column order.
        /// </summary>
        private enum eColumn { Code, Designation, UsedAsExtra, UsedAsHold, ExtraIn, HoldIn }

        public override string PageOptionID => "fileArticles";

        protected override void OnInit(EventArgs e)
        {
            // Only Confirm has a server handler; Cancel closes the window on the client through
            // the script set in Page_Load.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks do not rebind the grid, so the confirm handler reads the boxes as the user
            // left them.
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Without edit rights there is no Confirm button, so this window never writes the
                // selection to session.
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                BindForm();
            }

            // Registered on every request, so Escape closes the window without saving.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// The other active articles, and those already related, by code, each with the four
        /// relation boxes.
        /// </summary>
        private void BindForm()
        {
            Dictionary<int, cArticle> selection = GetSelection();
            // When cloning, the ID is 0 here while GetSelection still loads the source article's
            // relations, so the source article stays in the list.
            int articleID = PageOperation == ePageOperation.Edit ? PageOperationID.Value : 0;

            gvArticles.Columns[(int)eColumn.Code].HeaderText = Resource.GetString("ArticleCode");
            gvArticles.Columns[(int)eColumn.Designation].HeaderText = Resource.GetString("ArticleDesignation");
            gvArticles.Columns[(int)eColumn.UsedAsExtra].HeaderText = Resource.GetString("ArticleCanBeUsedAsExtra");
            gvArticles.Columns[(int)eColumn.UsedAsHold].HeaderText = Resource.GetString("ArticleCanBeUsedAsHold");
            gvArticles.Columns[(int)eColumn.ExtraIn].HeaderText = Resource.GetString("ArticleCanBeExtraIn");
            gvArticles.Columns[(int)eColumn.HoldIn].HeaderText = Resource.GetString("ArticleCanBeHoldIn");
            // The first ToList runs the ID filter and the ordering in the database; the
            // active-or-selected test then runs in memory against the dictionary. An inactive
            // article appears only when it already has a relation, so that relation can still be
            // seen and cleared.
            gvArticles.DataSource = CompanyDatabase.Articles.Where(a => a.ID != articleID).OrderBy(a => a.ArticleCode).ToList().Where(a => a.IsActive || selection.ContainsKey(a.ID)).ToList();
            gvArticles.DataBind();

            foreach (GridViewRow row in gvArticles.Rows)
            {
                cArticle article;
                // Each row's data key is the related article ID; rows with no dictionary entry
                // keep all four boxes unticked.
                if (selection.TryGetValue((int)gvArticles.DataKeys[row.RowIndex].Value, out article))
                {
                    ((CheckBox)row.FindControl("cbUsedAsExtra")).Checked = article.CanBeUsedAsExtra;
                    ((CheckBox)row.FindControl("cbUsedAsHold")).Checked = article.CanBeUsedAsHold;
                    ((CheckBox)row.FindControl("cbExtraIn")).Checked = article.CanBeExtraIn;
                    ((CheckBox)row.FindControl("cbHoldIn")).Checked = article.CanBeHoldIn;
                }
            }
        }

        /// <summary>
        /// The choice made earlier in this edit (kept in session), else the stored relations of the
        /// article being edited or cloned, both ways.
        /// </summary>
        private Dictionary<int, cArticle> GetSelection()
        {
            // Session wins over the database, so reopening the window during the same edit shows
            // the earlier choice, not the stored rows.
            Dictionary<int, cArticle> selection = Session[SESSION_NAME_ARTICLE_EXTRAS_AND_HOLDS] as Dictionary<int, cArticle>;
            if (selection != null)
            {
                return selection;
            }

            selection = new Dictionary<int, cArticle>();
            if (PageOperationID.HasValue)
            {
                // A pair of articles can have one row in each direction; both rows merge into one
                // cArticle keyed by the other article.
                foreach (DorneTia.ArticleRelation relation in CompanyDatabase.ArticleRelations.Where(ar => ar.ArticleID == PageOperationID.Value || ar.RelatedArticleID == PageOperationID.Value))
                {
                    // Example: editing article 5, the row 5→8 gives key 8 and the UsedAs flags,
                    // and the row 8→5 also gives key 8 but fills the In flags and
                    // OriginalUsedInID.
                    bool usedAs = relation.ArticleID == PageOperationID.Value;
                    int relatedArticleID = usedAs ? relation.RelatedArticleID : relation.ArticleID;
                    cArticle article;
                    if (!selection.TryGetValue(relatedArticleID, out article))
                    {
                        article = new cArticle { RelatedArticleID = relatedArticleID };
                        selection.Add(relatedArticleID, article);
                    }
                    if (usedAs)
                    {
                        article.OriginalUsedAsID = relation.ID;
                        article.CanBeUsedAsExtra = relation.CanBeUsedAsExtra;
                        article.CanBeUsedAsHold = relation.CanBeUsedAsHold;
                    }
                    else
                    {
                        article.OriginalUsedInID = relation.ID;
                        // The row is seen from the other article's side, so its extra and hold
                        // columns become this article's In flags.
                        article.CanBeExtraIn = relation.CanBeUsedAsExtra;
                        article.CanBeHoldIn = relation.CanBeUsedAsHold;
                    }
                }
            }
            return selection;
        }

        /// <summary>
        /// Keeps the choice in session, each article marked Changed when one of its boxes changed,
        /// and closes the window.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            // Any other command is ignored and leaves the window open.
            if (command == "Confirm")
            {
                // When session already holds a dictionary this is that same object, so the edits
                // below change it in place.
                Dictionary<int, cArticle> selection = GetSelection();

                foreach (GridViewRow row in gvArticles.Rows)
                {
                    int relatedArticleID = (int)gvArticles.DataKeys[row.RowIndex].Value;
                    bool usedAsExtra = ((CheckBox)row.FindControl("cbUsedAsExtra")).Checked;
                    bool usedAsHold = ((CheckBox)row.FindControl("cbUsedAsHold")).Checked;
                    bool extraIn = ((CheckBox)row.FindControl("cbExtraIn")).Checked;
                    bool holdIn = ((CheckBox)row.FindControl("cbHoldIn")).Checked;
                    cArticle article;
                    // A row with no entry and no ticked box is skipped, so new entries appear only
                    // for articles given some relation. An existing entry whose boxes are all
                    // cleared stays, with every flag false and Changed true.
                    if (!selection.TryGetValue(relatedArticleID, out article))
                    {
                        if (!usedAsExtra && !usedAsHold && !extraIn && !holdIn)
                        {
                            continue;
                        }
                        article = new cArticle { RelatedArticleID = relatedArticleID };
                        selection.Add(relatedArticleID, article);
                    }
                    // Example: a stored UsedAsExtra of true that the user unticks sets Changed;
                    // ticking it again on a later confirm keeps Changed true because of the OR.
                    article.Changed = article.Changed || article.CanBeUsedAsExtra != usedAsExtra || article.CanBeUsedAsHold != usedAsHold || article.CanBeExtraIn != extraIn || article.CanBeHoldIn != holdIn;
                    article.CanBeUsedAsExtra = usedAsExtra;
                    article.CanBeUsedAsHold = usedAsHold;
                    article.CanBeExtraIn = extraIn;
                    article.CanBeHoldIn = holdIn;
                }

                // The assignment is needed when GetSelection built a new dictionary; since only
                // Confirm reaches it, Cancel leaves the session as it was.
                Session[SESSION_NAME_ARTICLE_EXTRAS_AND_HOLDS] = selection;
                Window.Close();
            }
        }
    }
}
