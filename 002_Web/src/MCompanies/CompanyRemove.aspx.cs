/*
 * Confirms and carries out the removal of one company, optionally deleting its database as well.
 * OnInit loads the company and a confirmation code before any other handler runs. The first
 * request closes the window for a missing company or the current session's company; otherwise it
 * fills in the details. Yes checks the typed code when database deletion is ticked and then shows
 * a second Yes/No box, whose Yes goes to lbConfirmRemove. That handler logs the removal,
 * optionally drops the database, clears references and deletes the records. It then stores any
 * error in the session for the parent list and refreshes that list.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.Linq;
using Web;
using System.Data.SqlClient;
using Web.WebUserControls;
using System.Net;

namespace Web.MCompanies
{
    /// <summary>
    /// Companies file remove.
    /// </summary>
    public partial class CompanyRemove : WebUIBasePage
    {
        #region Private Fields

        /// <summary>
        /// Loaded in OnInit from PageOperationID; it stays null when no company has that ID.
        /// </summary>
        private ValleBex.Company CompanyToDelete;
        /// <summary>
        /// The code the user must type to also delete the company database. It is made new on the
        /// first request and restored from the session on postbacks, so the typed value is compared
        /// with the code that was shown.
        /// </summary>
        private string ConfirmationCode = "";

        private const string SESSION_NAME_CONFIRMATION_CODE = "CompanyRemoveConfirmationCode";

        /// <summary>
        /// Public so that CompanyFileList can read and clear the message this page leaves for it.
        /// </summary>
        public const string SESSION_NAME_ERROR_MESSAGE_TO_PARENT = "CompanyRemoveErrorMessageToParent";

        private const byte ConfirmationCodeLength = 5;

        #endregion Private Fields

        #region Overrides

        protected override void OnInit ( EventArgs e )
        {
            wucButtonYes.OnButtonClick += new wucButton.ButtonClickEvent( wucButton_OnCommand );
            base.OnInit( e );
            LoadCompanyAndConfirmationCode();
        }

        /// <summary>
        /// Runs from OnInit so both values are ready before Page_Load and the button events. First
        /// throws when no company matches PageOperationID. The empty catch leaves CompanyToDelete
        /// null, and Page_Load then closes the window.
        /// </summary>
        private void LoadCompanyAndConfirmationCode ()
        {
            try
            {
                CompanyToDelete = Database.Companies.Where( c => c.ID == PageOperationID ).First();
            }
            catch
            {
            }
            if( !IsPostBack )
            {
                // Random.Next excludes its upper bound, so each character code lies from 48 to 57,
                // the ASCII digits 0 to 9. Five passes give a string such as 30718. The code is
                // kept in the session because every postback builds a new page instance.
                Random rnd = new Random();
                ConfirmationCode = "";
                for( byte i = 0; i < ConfirmationCodeLength; i++ )
                {
                    ConfirmationCode += ((char)rnd.Next( 48, 58 )).ToString();
                }
                Session[SESSION_NAME_CONFIRMATION_CODE] = ConfirmationCode;
            }
            else
            {
                ConfirmationCode = (string)Session[SESSION_NAME_CONFIRMATION_CODE];
            }
        }

        protected void Page_Load ( object sender, EventArgs e )
        {
            if( !IsPostBack )
            {
                // Verify if can remove
                if( CompanyToDelete == null || CompanyToDelete.ID==CurrentSession.Company.ID )
                {
                    Window.Close();
                    return;
                }
                //
                wucButtonYes.InitButton( "Yes", "", wucButton.eType.Normal, wucButton.eState.Enable );
                wucButtonNo.InitButton( "No", "", wucButton.eType.Normal, wucButton.eState.Enable );
                //
                wucButtonNo.OnClick=Window.GetCloseScript();
                //
                imgMessageWarning.ImageUrl = string.Format( "{0}warning.png", CurrentSession.Style.ImagesPath );
                //
                HtmlImage imgAjaxLoad = (HtmlImage)UpdateProgress1.FindControl( "AjaxProgress" );
                // The progress image is looked up inside UpdateProgress1 and may not be found,
                // hence the null check.
                if( imgAjaxLoad != null )
                {
                    imgAjaxLoad.Src = string.Format( "{0}ajaxload2.gif", CurrentSession.Style.ImagesPath );
                }
                //
                BindForm();
            }
            //
            OverrideFormKeyEscape( wucButtonNo );
        }

        #endregion Overrides

        #region Auxiliary Methods

        /// <summary>
        /// Fills the labels from CompanyToDelete, which Page_Load has already checked for null. The
        /// last-access row stays visible only when the company database can be read and its most
        /// recent ActiveLogin was active within the last 10 minutes. For example, activity 4
        /// minutes ago keeps the row and activity 25 minutes ago hides it. Any error while reading
        /// that database is ignored, and the row is then hidden.
        /// </summary>
        private void BindForm ()
        {
            // Messages
            lblConfirmMessage.Text = Resource.GetFormatedString( "CompanyRemoveConfirmationMessage", CompanyToDelete.Number, CompanyToDelete.ComercialDesignation );
            lblConfirmCodeMessage.Text = Resource.GetFormatedString( "CompanyRemoveConfirmationCodeMessage", ConfirmationCode );
            // Server Address
            if( CompanyToDelete.UseDefaultServerConnection )
            {
                // With the default connection, the server shown is the ServerAddress app setting;
                // otherwise it is the company's own address.
                lblServerAddressInfo.Text = Global.GetConfigAppSettings( "ServerAddress", null );
            }
            else
            {
                lblServerAddressInfo.Text = CompanyToDelete.ServerAddress;
            }
            // Database Name
            lblDatabaseNameInfo.Text = CompanyToDelete.DatabaseName;
            // Last Access
            Boolean isUsingDatabase = false;
            try
            {
                using( DorneTia.DorneTiaDataContext context = new DorneTia.DorneTiaDataContext( DatabaseTools.GetCompanyDatabaseConnectionString( CompanyToDelete ) ) )
                {
                    DorneTia.ActiveLogin activeLogin = context.ActiveLogins.OrderByDescending( al => al.LastActivityDate ).FirstOrDefault();
                    if( activeLogin != null )
                    {
                        lblDatabaseLastAccessInfo.Text = Resource.GetFormatedString( "CompanyRemoveDatabaseLastAccessInfo", activeLogin.LastActivityDate, activeLogin.UserAccount.UserLogin, activeLogin.UserAccount.UserName, Encryption.GenericDecryptWithKey( activeLogin.IPAddress ) );
                        if( activeLogin.LastActivityDate > DateTime.Now.AddMinutes( -10 ) )
                        {
                            isUsingDatabase = true;
                        }
                    }
                }
            }
            catch { }
            //
            if( !isUsingDatabase )
            {
                TRLastAccessInfo.Visible = false;
            }
        }

        #endregion Auxiliary Methods

        #region Control Events

        /// <summary>
        /// Only the Yes button is wired to this handler; No closes the window through the client
        /// script set in Page_Load.
        /// </summary>
        private void wucButton_OnCommand ( string command, string argument )
        {
            switch( command )
            {
                case "Yes":
                    ConfirmForm();
                    break;
            }
        }

        /// <summary>
        /// First check: when the database is to be deleted, the typed code must equal
        /// ConfirmationCode. The second step is a Yes/No message box whose Yes response is tied to
        /// lbConfirmRemove, so nothing is removed until that link button posts back.
        /// </summary>
        private void ConfirmForm ()
        {
            // Get and check data
            if( cbRemoveDatabase.Checked && txtCompanyRemoveConfirmationCode.Text != ConfirmationCode )
            {
                wucMessagePanel1.ShowMessage( wucMessagePanel.eIcon.Error, Resource.GetString( "MessageTitleAttention" ), Resource.GetString( "CompanyRemoveInvalidConfirmationCode" ), false );
                return;
            }
            //
            string message;
            // The second message differs depending on whether the database will be deleted.
            if( cbRemoveDatabase.Checked )
            {
                message = Resource.GetFormatedString( "CompanyRemoveSecondConfirmationMessageRemoveDatabase", CompanyToDelete.Number, CompanyToDelete.ComercialDesignation );
            }
            else
            {
                message = Resource.GetFormatedString( "CompanyRemoveSecondConfirmationMessageDontRemoveDatabase", CompanyToDelete.Number, CompanyToDelete.ComercialDesignation );
            }
            MessageBox.Show( this, "CompanyRemoveSecondConfirmation", "", message, "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning, false, new List<MessageBox.cResponseAction>(){
                new MessageBox.cResponseAction( MessageBox.eButton.Yes, lbConfirmRemove ) } );
        }

        /// <summary>
        /// Steps run in this order: a disk log entry, the optional database drop, clearing other
        /// companies' LicenseCompanyID links to this company, and deleting its CompanyLogs rows.
        /// The company row is deleted last, so those rows no longer refer to it.
        /// </summary>
        protected void lbConfirmRemove_Click ( object sender, EventArgs e )
        {
            // Actually Remove
            try
            {
                LogTools.AddToDisk( this, LogTools.eType.Warning,
                    Resource.GetFormatedString( "CompanyRemovedLog",
                    string.Format( "{0:0000} - {1}", CompanyToDelete.Number, CompanyToDelete.ComercialDesignation ),
                    cbRemoveDatabase.Checked ? Resource.GetString( "TextYes" ) : Resource.GetString( "TextNo" ) ) );
                // The code is compared again here. With the box unchecked or a different code, the
                // database is kept and the record removal goes on.
                if( cbRemoveDatabase.Checked && txtCompanyRemoveConfirmationCode.Text == ConfirmationCode )
                {
                    try
                    {
                        using( DorneTia.DorneTiaDataContext context = new DorneTia.DorneTiaDataContext( DatabaseTools.GetCompanyDatabaseConnectionString( CompanyToDelete ) ) )
                        {
                            context.DeleteDatabase();
                        }
                    }
                    catch( Exception exDelBD )
                    {
                        // A failed database drop is logged and reported to the parent list, but
                        // the company record is still removed below.
                        LogTools.Add( LogTools.eType.Warning, exDelBD.Message, Global.GetFormatedException(exDelBD,Request), null);
                        Session[SESSION_NAME_ERROR_MESSAGE_TO_PARENT] = Resource.GetString( "CompanyErrorRemoveIncomplete" );
                    }
                }
                // Delete Licensser
                var licensee = Database.Companies.Where( c => c.LicenseCompanyID == CompanyToDelete.ID );
                // SubmitChanges runs only when at least one company has this one as its
                // LicenseCompanyID.
                if( licensee.Any() )
                {
                    foreach( var lic in licensee )
                    {
                        lic.LicenseCompanyID = null;
                    }
                    Database.SubmitChanges();
                }
                // CompanyLog
                Database.CompanyLogs.DeleteAllOnSubmit( Database.CompanyLogs.Where( cl => cl.CompanyID == CompanyToDelete.ID ) );
                Database.SubmitChanges();
                // Company
                Database.Companies.DeleteOnSubmit( CompanyToDelete );
                Database.SubmitChanges();
            }
            catch( Exception ex )
            {
                // Any failure becomes a session message for the parent list. A SqlException with
                // Number 547 gets the in-use text and is not logged; every other error is logged
                // as fatal with the generic text.
                bool LogToBD = true;
                string ErrorMessage = Resource.GetString( "CompanyErrorRemoving" );
                //
                if( ex is SqlException )
                {
                    if( (ex as SqlException).Number.Equals( 547 ) )
                    {
                        ErrorMessage = Resource.GetString( "CompanyErrorRemovingInUse" );
                        LogToBD = false;
                    }
                }
                //
                if( LogToBD )
                {
                    LogTools.Add( LogTools.eType.FatalError, ex.Message, Global.GetFormatedException( ex, Request ) );
                }
                Session[SESSION_NAME_ERROR_MESSAGE_TO_PARENT] = ErrorMessage;
            }
            // Runs after success and after a caught failure alike, so the parent list reloads and
            // can show the session message.
            Window.RefreshParentListAndCloseCurrentWindow( PageOperation == ePageOperation.Edit );
        }

        #endregion Control Events
    }
}
