/*
 * Asks for an article code and checks that the article exists and is available in the terminal's
 * service zone. It then opens the article's details or stock view through DocumentIssue and closes
 * this window. The query string type decides the view: "details" picks details, and any other
 * value or none picks stock. ConfirmForm reports failures through the validator and the message
 * panel without closing.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using DorneTia;
using Web.BusinessFunctions;
using Web.ReportTools;

namespace Web.MTransactions
{
    public partial class DocumentIssueSelectArticle : WebUIBasePage
    {
        /// <summary>
        /// Chosen once in OnInit from the query string and read again in ConfirmForm to pick the
        /// view.
        /// </summary>
        private enum eSelectArticleFor
        {
            Details,
            Stock
        }

        private eSelectArticleFor SelectArticleFor;

        protected override void OnInit(EventArgs e)
        {
            // Both buttons share the handler, but only Confirm does work there; Cancel closes
            // through the client-side script set in Page_Load.
            wucButtonCancel.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);

            // Only the exact lowercase "details" selects details; "Details" or a missing parameter
            // falls to stock.
            if (Request.QueryString["type"] == "details")
            {
                this.SelectArticleFor = eSelectArticleFor.Details;
            }
            else
            {
                this.SelectArticleFor = eSelectArticleFor.Stock;
            }

            switch (this.SelectArticleFor)
            {
                case eSelectArticleFor.Details:
                    // The tooltip is set to a resource key name and then passed to
                    // ResourceTools.UpdateTooltip.
                    lblArticleCode.ToolTip = "DocumentIssueSelectArticleCodeForDetails";
                    break;
                case eSelectArticleFor.Stock:
                    lblArticleCode.ToolTip = "DocumentIssueSelectArticleCodeForStock";
                    break;
            }
            ResourceTools.UpdateTooltip(lblArticleCode);
            AddCSS(CurrentSession.Style.DocumentIssue);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            //Base Controls Configurations
            this.wucMessagePanel1.ClearMessage();
            wucHLArticleCode.HelpWindowProperties = WebUserControls.wucFileList.eFileListQueryProperties.DoNotGenerateFilter;

            //Update the designation when the article code is changed - always needed
            WebServiceCall.UpdateOnChange(ScriptManager1, txtArticleCode, lblArticleDesignation, "GetArticleDesignationFromCode", rfvArticleCode);

            //Register the add from book press - always needed
            RegisterTextboxHelp(txtArticleCode, wucHLArticleCode);

            // Only the button setup and focus are limited to the first request; the registrations
            // above are repeated on each postback.
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                this.txtArticleCode.Focus();
            }

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm":
                    ConfirmForm();
                    break;
            }
        }

        private void ConfirmForm()
        {
            Article Article = null;
            // The code must match ArticleCode exactly as typed. With no match the validator is
            // marked invalid, and the window stays open.
            var articleQuery = from a in CompanyDatabase.Articles where a.ArticleCode == this.txtArticleCode.Text select a;
            if (articleQuery.Any()) Article = articleQuery.First();

            if (Article == null)
            {
                this.rfvArticleCode.IsValid = false;
                wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);
                return;
            }

            BFArticle BFArticle = new BFArticle(CompanyDatabase, generalConfiguration);
            // An existing article is still refused when it is not available for the terminal's
            // service zone.
            if (!BFArticle.IsAvailableForServiceZone(this.CurrentSession.TerminalConfiguration.ServiceZone, Article.ID))
            {
                this.rfvArticleCode.IsValid = false;
                wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueErrorInvalidArticleForCurrentServiceZone"), false);
                return;
            }

            switch (this.SelectArticleFor)
            {
                case eSelectArticleFor.Details:
                    DocumentIssue.ShowArticleDetails(Article.ID, this.Window, this.Resource, this.CurrentSession, this.generalConfiguration);
                    break;
                case eSelectArticleFor.Stock:
                    DocumentIssue.ShowArticleStock(Article.ID, this.Window, this.Resource, this.CurrentSession, this.CompanyDatabase);
                    break;
            }

            // Reached only after a valid article's view has been requested, since both failure
            // paths return earlier.
            this.Window.Close();
        }
    }
}
