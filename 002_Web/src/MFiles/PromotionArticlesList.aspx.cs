namespace Web.MFiles
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web.UI.WebControls;
    using Web.WebUserControls;

    /// <summary>
    /// Article list window of the promotion edit page. The selection is kept in session under
    /// SESSION_NAME_PROMOTION_ARTICLES as a dictionary keyed by article ID, and the promotion edit
    /// page saves it on confirm.
    /// </summary>
    public partial class PromotionArticlesList : WebUIBasePage
    {
        public const string SESSION_NAME_PROMOTION_ARTICLES = "PromotionArticles";

        /// <summary>
        /// One article of the promotion. PromotionArticleID is the stored link's ID, 0 when the
        /// article is not yet linked.
        /// </summary>
        public class cArticle
        {
            public int ArticleID;
            public int PromotionArticleID;
            public bool Selected;
        }

        public override string PageOptionID => "filePromotions";

        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                BindForm();
            }

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Active articles and the ones already in the promotion, by code. A choice made earlier
        /// in this edit (kept in session) wins over the stored links.
        /// </summary>
        private void BindForm()
        {
            Dictionary<int, int> links = GetPromotionArticles();
            Dictionary<int, cArticle> selection = Session[SESSION_NAME_PROMOTION_ARTICLES] as Dictionary<int, cArticle>;

            foreach (var article in CompanyDatabase.Articles.OrderBy(a => a.ArticleCode).Select(a => new { a.ID, a.ArticleCode, a.Designation, a.IsActive }).ToList().Where(a => a.IsActive || links.ContainsKey(a.ID)))
            {
                ListItem item = new ListItem(article.ArticleCode + " - " + article.Designation, article.ID.ToString());
                item.Selected = selection != null && selection.ContainsKey(article.ID) ? selection[article.ID].Selected : links.ContainsKey(article.ID);
                cblArticles.Items.Add(item);
            }
        }

        /// <summary>
        /// Keeps the choice in session, where the promotion edit page reads it on confirm, and
        /// closes the window.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                Dictionary<int, int> links = GetPromotionArticles();
                Dictionary<int, cArticle> articles = new Dictionary<int, cArticle>();

                foreach (ListItem item in cblArticles.Items)
                {
                    int articleID = Convert.ToInt32(item.Value);
                    int promotionArticleID;
                    links.TryGetValue(articleID, out promotionArticleID);
                    articles[articleID] = new cArticle { ArticleID = articleID, PromotionArticleID = promotionArticleID, Selected = item.Selected };
                }

                Session[SESSION_NAME_PROMOTION_ARTICLES] = articles;
                Window.Close();
            }
        }

        /// <summary>
        /// ArticleID -> PromotionArticle.ID of the promotion being edited (or cloned); empty on
        /// insert.
        /// </summary>
        private Dictionary<int, int> GetPromotionArticles()
        {
            Dictionary<int, int> links = new Dictionary<int, int>();

            if (PageOperationID.HasValue)
            {
                foreach (DorneTia.PromotionArticle promotionArticle in CompanyDatabase.PromotionArticles.Where(pa => pa.PromotionID == PageOperationID.Value))
                {
                    links[promotionArticle.ArticleID] = promotionArticle.ID;
                }
            }

            return links;
        }
    }
}
