/*
 * Adds one article to a menu's editing list, held in session under "ListEditingMenuArticles",
 * after checking the typed code against CompanyDatabase. Confirm and Cancel share one handler:
 * Confirm runs ConfirmForm, which rejects unknown codes and duplicates, then appends the article
 * with a new UniqueID and asks the parent window to refresh before closing. Day of week, group and
 * last sort order come from the query string.
 */
namespace Web.MFiles
{
    using System;
    using System.Linq;
    using System.Web.UI.WebControls;

    using DorneTia;
    using Web.WebUserControls;

    public class MenuArticlesEdit : WebUIBasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected Label lblArticleCode;
        protected TextBox txtArticleCode;
        protected wucHelpList wucHLArticleCode;
        protected RequiredFieldValidator rfvArticleCode;
        protected Label lblArticleDesignation;
        protected wucButton wucButtonConfirm;
        protected wucButton wucButtonCancel;
        protected wucMessagePanel wucMessagePanel1;

        /// <summary>
        /// Both buttons share wucButton_OnCommand, which tells them apart by command name.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            wucButtonCancel.OnButtonClick += new wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            base.OnInit(e);
            AddCSS(CurrentSession.Style.FileList);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

               // Without edit rights the page is read-only: Confirm is hidden and Cancel is
               // relabelled Exit.
               if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                txtArticleCode.Focus();
            }

            // These registrations run on every request, postbacks included, linking txtArticleCode
            // to its help list and to the lookup that fills lblArticleDesignation.
            wucHLArticleCode.HelpWindowProperties = 0;
            WebServiceCall.UpdateOnChange(ScriptManager1, txtArticleCode, lblArticleDesignation, "GetArticleDesignationFromCode", rfvArticleCode);
            RegisterTextboxHelp(txtArticleCode, wucHLArticleCode);

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm":

                    ConfirmForm();
                    break;
                case "Cancel":

                    Window.Close();
                    break;
            }
        }

        private void ConfirmForm()
        {
            // The code must match exactly one article; an unknown code fails the validator and
            // stops here with an error message.
            DorneTia.Article article = CompanyDatabase.Articles.Where(a => a.ArticleCode == txtArticleCode.Text).SingleOrDefault();
            if (article == null)
            {
                rfvArticleCode.IsValid = false;
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"));
                return;
            }

            System.Collections.Generic.List<MenuArticlesList.cMenuArticle> listEditingMenuArticles = ((System.Collections.Generic.List<MenuArticlesList.cMenuArticle>)Session["ListEditingMenuArticles"]);

            byte? dayOfWeek = null;
            // An empty query value leaves the day as null, and groupID below follows the same
            // rule.
            if (Request.QueryString["dayOfWeek"] != "") dayOfWeek = Convert.ToByte(Request.QueryString["dayOfWeek"]);

            int? groupID = null;
            if (Request.QueryString["groupID"] != "") groupID = Convert.ToInt32(Request.QueryString["groupID"]);

            // A duplicate is a non-deleted entry for the same article that has the same day (or no
            // day on both sides) and the same group, where a groupID of 0 counts as no group.
            System.Collections.Generic.IEnumerable<MenuArticlesList.cMenuArticle> articlesFound = listEditingMenuArticles.Where(ag => !ag.IsDeleted && ag.ArticleID == article.ID);
            if (dayOfWeek != null) articlesFound = articlesFound.Where(l => l.DayOfWeek == dayOfWeek);
            else articlesFound = articlesFound.Where(l => l.DayOfWeek == null);
            if (groupID != null && groupID != 0) articlesFound = articlesFound.Where(l => l.ArticleGroupUniqueID == groupID);
            else articlesFound = articlesFound.Where(l => l.ArticleGroupUniqueID == null);
            if (articlesFound.Any())
            {
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("MenuArticleAlreadyOnMenu"));
                return;
            }

            // The next UniqueID is one above the largest in use, e.g. 2 and 5 give 6; an empty
            // list starts at 1.
            int newID = 1;
            if (listEditingMenuArticles.Any()) newID = listEditingMenuArticles.OrderByDescending(ma => ma.UniqueID).Select(ma => ma.UniqueID).First() + 1;

            // SortOrder is lastSortOrder plus one, e.g. 4 gives 5.
            listEditingMenuArticles.Add(new MenuArticlesList.cMenuArticle
            {
                ArticleID = article.ID,
                ArticleCode = article.ArticleCode,
                ArticleDesignation = article.Designation,
                DayOfWeek = dayOfWeek,
                ArticleGroupUniqueID = groupID,
                IsDeleted = false,
                SortOrder = (byte)(Convert.ToByte(Request.QueryString["lastSortOrder"]) + 1),
                UniqueID = newID
            });

            Window.RefreshParentListAndCloseCurrentWindow(true);
        }
    }
}
