/*
 * Asks the user to confirm leaving the application and ends the session on Yes. OnInit first
 * checks read access to the exit menu option for the current working model. When that access is
 * missing, it closes the window and returns before base.OnInit and before the buttons are wired.
 * Page_Load sets up the buttons and images on the first request and, on each request, maps Enter
 * and Space to Yes and Escape to No. Yes removes this user's active-login rows for the current
 * terminal, abandons the session and switches the page to its refreshing view before the main
 * window is refreshed.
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
using DorneTia;
using System.Data.Linq;
using Web.WebUserControls;

namespace Web.MCompanies
{
    /// <summary>
    /// Exit application.
    /// </summary>
    public partial class ExitApplication : WebUIBasePage
    {
        protected override void OnInit ( EventArgs e )
        {
            bool canExit = true;
            switch( Global.ApplicationWorkingModel )
            {
                case eApplicationWorkingModel.License:
                case eApplicationWorkingModel.SoftwarePlusServices:
                    // The License and SoftwarePlusServices models check the companyExit option, while SaaS checks
                    // sessionExit; any other model keeps canExit true.
                    canExit = IsMenuOptionAvailable( "companyExit", null, eOptionCheck.CanRead );
                    break;
                case eApplicationWorkingModel.SaaS:
                    canExit = IsMenuOptionAvailable( "sessionExit", null, eOptionCheck.CanRead );
                    break;
            }
            if( !canExit )
            {
                Window.Close();
                return;
            }
            //
            wucButtonYes.OnButtonClick += new wucButton.ButtonClickEvent( wucButton_OnCommand );
            wucButtonNo.OnButtonClick += new wucButton.ButtonClickEvent( wucButton_OnCommand );
            base.OnInit( e );
        }

        protected void Page_Load ( object sender, EventArgs e )
        {
            if( !IsPostBack )
            {
                // Botões
                wucButtonYes.InitButton( "ButtonYes", "", wucButton.eType.Normal, wucButton.eState.Enable );
                // Client script shows DIVAjaxPanel as soon as Yes is clicked, while the postback
                // that ends the session is under way.
                wucButtonYes.OnClick = "document.getElementById('" + DIVAjaxPanel.ClientID + "').style.display='block';";
                wucButtonNo.InitButton( "ButtonNo", "", wucButton.eType.Normal, wucButton.eState.Enable );
                // Imagens
                AjaxProgress.Src = string.Format( "{0}ajaxload2.gif", CurrentSession.Style.ImagesPath );
                imgRefreshing.Src = string.Format( "{0}ajaxload2.gif", CurrentSession.Style.ImagesPath );
                imgMessageWarning.ImageUrl = string.Format( "{0}warning.png", CurrentSession.Style.ImagesPath );
                imgMessageQuestion.ImageUrl = string.Format( "{0}question.png", CurrentSession.Style.ImagesPath );
            }
            // Focus
            wucButtonYes.Linkbutton.Focus();
            // Teclado
            OverrideFormKeyEnter( wucButtonYes, false );
            OverrideFormKeySpace( wucButtonYes );
            OverrideFormKeyEscape( wucButtonNo );
        }

        private void wucButton_OnCommand ( string command, string argument )
        {
            switch( command )
            {
                case "ButtonYes":
                    EndSession();
                    break;
                case "ButtonNo":
                    Window.Close();
                    break;
            }
        }

        /// <summary>
        /// Deletes only the rows matching both this session's user account and its terminal, so the
        /// same user's logins on other terminals remain. A failure there is ignored, so the session
        /// is still abandoned.
        /// </summary>
        private void EndSession ()
        {
            // Remove identificação da conta
            try
            {
                CompanyDatabase.ActiveLogins.DeleteAllOnSubmit( CompanyDatabase.ActiveLogins.Where( al => al.UserAccountID == CurrentSession.UserAccount.ID && al.TerminalID == CurrentSession.TerminalConfiguration.ID ) );
                CompanyDatabase.SubmitChanges();
            }
            catch { }
            // Destroi Sessão
            Session.Abandon();
            // Mensagem e Refresh
            wucButtonYes.Visible = false;
            wucButtonNo.Visible = false;
            TABLEWarning.Visible = false;
            TABLEQuestion.Visible = false;
            TABLERefreshing.Visible = true;
            Window.RefreshMain( false );
        }
    }
}
