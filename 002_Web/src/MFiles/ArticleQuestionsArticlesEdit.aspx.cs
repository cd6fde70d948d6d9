/*
 * Popup form that picks one article by code and adds it to the list of question articles being
 * edited, which the parent window keeps in session. Page_Load sets up the buttons and the code
 * lookup. The Confirm button runs ConfirmForm, which checks the chosen article against the
 * database and then adds or restores its entry in the session list. It then asks the parent to
 * refresh before closing, and nothing is saved to the database here.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using Web.WebUserControls;
using DorneTia;
using static Web.MFiles.ArticleQuestions;

namespace Web.MFiles
{
    public partial class ArticleQuestionsArticlesEdit : WebUIBasePage
    {
        protected override void OnInit(EventArgs e)
        {
            // Both buttons share one handler, which branches on the command name given in
            // InitButton.
            wucButtonCancel.OnButtonClick += wucButton_OnCommand;
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;

            base.OnInit(e);
            AddCSS(CurrentSession.Style.FileList);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", string.Empty, wucButton.eType.Normal);
                wucButtonCancel.InitButton("Cancel", string.Empty, wucButton.eType.Normal);
                // Cancel gets a client-side close script, and Escape is mapped to the same script
                // at the end of Page_Load.
                wucButtonCancel.OnClick = Window.GetCloseScript();
                // Users without edit rights see only an Exit button, so the Confirm path is not
                // offered to them.
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }
                txtArticleCode.Focus();
            }

            // Set on every request so the lookup help lists only Regular articles.
            // ConfirmForm checks the same type again on the server.
            wucHLArticleCode.CustomQuery = string.Format("(ArticleType=={0})", (byte)eArticleType.Regular); 
            wucHLArticleCode.HelpWindowProperties = 0;
            // Typing a code calls the GetArticleDesignationFromCode web service and shows its
            // result in lblArticleDesignation, with rfvArticleCode passed along.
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
            // SingleOrDefault yields null when no article has the typed code, and throws if more
            // than one does.
            Article selectedArticle = CompanyDatabase.Articles.Where(a => a.ArticleCode == txtArticleCode.Text).SingleOrDefault();
            if (selectedArticle == null)
            {
                rfvArticleCode.IsValid = false;
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);
                return;
            }

            // A missing articleID parameter converts to 0. The article the questions belong to
            // cannot be added to its own list.
            int ArticleID = Convert.ToInt32(Request.QueryString["articleID"]);
            if (selectedArticle.ID == ArticleID)
            {
                rfvArticleCode.IsValid = false;
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleQuestionCantBeTheMain"), false);
                return;
            }

            if (selectedArticle.ArticleType != (byte)eArticleType.Regular)
            {
                rfvArticleCode.IsValid = false;
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleQuestionArticleCantBeMenu"), false);
                return;
            }

            // Rejects an article that already has an active question of its own; inactive question
            // rows are ignored.
            if (CompanyDatabase.ArticleQuestions.Where(aq => aq.ArticleID == selectedArticle.ID && aq.IsActive == true).Any())
            {
                rfvArticleCode.IsValid = false;
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleQuestionArticleInvalidType"), false);
                return;
            }


            // The parent page owns this list and must have stored it under this key. Entries are
            // changed in place, so the updated list stays in the session object without writing it
            // back.
            List<cArticleQuestionArticle> EditingArticleQuestionArticles = (List<cArticleQuestionArticle>)Session["EditingArticleQuestionArticles"];

            // Removed entries stay in the list flagged IsDeleted. Picking a removed article again
            // clears the flag instead of adding a second entry with the same ArticleID.
            cArticleQuestionArticle existingArticleQuestionArticle = EditingArticleQuestionArticles.Where(ag => ag.ArticleID == selectedArticle.ID).FirstOrDefault();
            if (existingArticleQuestionArticle != null)
            {
                if (!existingArticleQuestionArticle.IsDeleted)
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleAlreadyOnArticleQuestion"), false);
                    return;
                }
                else
                    existingArticleQuestionArticle.IsDeleted = false;
            }
            else
                EditingArticleQuestionArticles.Add(new cArticleQuestionArticle { ArticleID = selectedArticle.ID, ArticleCode = selectedArticle.ArticleCode, ArticleDesignation = selectedArticle.Designation, IsDeleted = false });

            // Asks the parent window to refresh its list and closes this one; at this point the
            // change exists only in the session list.
            Window.RefreshParentListAndCloseCurrentWindow(true);
        }
    }
}
