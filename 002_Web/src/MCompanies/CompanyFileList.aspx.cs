/*
 * Shows the company list in a list control and turns its commands into pop-up windows. OnInit
 * wires the control's command callback on every request, and Page_Load sets up the columns, the
 * active-only filter and the insert and delete rights once, on the first request. Select, Clone
 * and Insert open CompanyEdit with an id, a cloneid or no query value. Delete goes through
 * Removecompany, which refuses two cases before opening CompanyRemove. Any other command shows,
 * once, the error text that CompanyRemove left in the session under its public key, and then
 * removes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Contexts;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Web.WebUserControls;

namespace Web.MCompanies
{
    /// <summary>
    /// Companies file list.
    /// </summary>
    public partial class CompanyFileList : WebUIBasePage
    {
        /// <summary>
        /// Page option to the database dependent on which queries are performed on this page.
        /// </summary>
        public override string PageOptionID
        {
            get { return "companyFiles"; }
        }

        /// <summary>
        /// The handler is attached in OnInit and not inside the first-request block, so it is in
        /// place on postbacks too, when the list control raises its commands.
        /// </summary>
        protected override void OnInit ( EventArgs e )
        {
            base.OnInit( e );
            //
            wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>( wucFileList1_ControlCommand );
        }

        protected void Page_Load ( object sender, EventArgs e )
        {
            // The panel is cleared on each request, so a message shows only on the request that
            // set it.
            wucMessagePanel1.ClearMessage();
            //
            if( Global.ApplicationWorkingModel == eApplicationWorkingModel.SaaS )
            {
                Window.Close();
                Response.End();
                return;
            }
            //
            if( IsPostBack == false )
            {
                // The hidden ID column keeps each row's key without showing it; InitList below
                // also names ID as its key field.
                wucFileList1.AddField( new cListField { DataField = "ID", Visible = false, FieldType = typeof( int ) } );
                wucFileList1.AddField( "Number", Resource.GetString( "CompanyNumber" ), true, new Unit( 70, UnitType.Pixel ), HorizontalAlign.Right, "", "", true, typeof( int ) );
                wucFileList1.AddField( "ComercialDesignation", Resource.GetString( "CompanyComercialDesignation" ), true, new Unit( 200, UnitType.Pixel ), HorizontalAlign.Left, "", "", true, typeof( string ) );
                wucFileList1.AddField( "TaxPayerID", Resource.GetString( "CompanyTaxPayerID" ), true, new Unit( 140, UnitType.Pixel ), HorizontalAlign.Center, "", "", true, typeof( string ) );
                //
                wucFileList1.strContextTypeName = typeof( ValleBex.ValleBexDataContext ).FullName;
                // Adds an option that limits the listed rows to those matching IsActive=true.
                wucFileList1.SetExtraFilter( Resource.GetString( "FileListOnlyActiveCompanies" ), "FileListOnlyActiveCompanies", "IsActive=true", true );
                // The list asks for no confirmation because a delete opens CompanyRemove, which
                // runs its own confirmation steps.
                wucFileList1.AskConfirmationOnDelete = false;
                //
                wucFileList1.InitList( "Companies", "ComercialDesignation", "ID", PageOptionAccess.CanInsert, PageOptionAccess.CanDelete, true, null, 10, new Unit( 100, UnitType.Percentage ), PageOptionAccess.CanInsert, true );
            }

        }
        /// <summary>
        /// Delete is handed to Removecompany and returns false; every other command returns true.
        /// </summary>
        bool wucFileList1_ControlCommand ( wucFileList.eCommandType command, string ItemID )
        {
            switch( command )
            {
                case wucFileList.eCommandType.Select:
                    Window.Open( "CompanyEdit", "|CompanyEditTitle", "MCompanies/CompanyEdit.aspx?id=" + ItemID, 490, 400 );
                    break;
                case wucFileList.eCommandType.Clone:
                    Window.Open( "CompanyEdit", "|CompanyCloneTitle", "MCompanies/CompanyEdit.aspx?cloneid=" + ItemID, 490, 400 );
                    break;
                case wucFileList.eCommandType.Insert:
                    Window.Open( "companyEdit", "|CompanyInsertTitle", "MCompanies/CompanyEdit.aspx", 490, 400 );
                    break;
                case wucFileList.eCommandType.Delete:
                    Removecompany( Convert.ToInt32( ItemID ) );
                    return false;
                case wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;
                // CompanyRemove stores its error text in the session before it refreshes this
                // list, so the text is shown here once and then removed from the session.
                default:
                    wucMessagePanel1.ClearMessage();
                    if( Session[CompanyRemove.SESSION_NAME_ERROR_MESSAGE_TO_PARENT] != null )
                    {
                        wucMessagePanel1.ShowMessage( wucMessagePanel.eIcon.Warning, Resource.GetString( "MessageTitleAttention" ), Convert.ToString( Session[CompanyRemove.SESSION_NAME_ERROR_MESSAGE_TO_PARENT] ), false );
                        Session.Remove( CompanyRemove.SESSION_NAME_ERROR_MESSAGE_TO_PARENT );
                    }
                    break;
            }
            return true;
        }

        #region Auxiliary Methods

        /// <summary>
        /// Refuses two cases and shows a message for each: the company of the current session, and
        /// a company whose Number is 0. Otherwise it opens CompanyRemove for the ID. The lookup
        /// uses First, so an ID with no matching company throws. The window name includes the ID,
        /// for example companyRemove42 for ID 42.
        /// </summary>
        private void Removecompany ( int ID )
        {
            if( ID == CurrentSession.Company.ID )
            {
                wucMessagePanel1.ShowMessage( Resource.GetString( "MessageTitleAttention" ), Resource.GetString( "CompanyErrorRemovingInUse" ), false );
            }
            else if( Database.Companies.Where( c => c.ID == ID ).First().Number == 0 )
            {
                wucMessagePanel1.ShowMessage( Resource.GetString( "MessageTitleAttention" ), Resource.GetString( "CompanyErrorRemovingCantRemoveDemoCompany" ), false );
            }
            else
            {
                Window.Open( "companyRemove" + ID.ToString(), "|MessageTitleAttention", CurrentSession.Path.HTTP.Root + "MCompanies/CompanyRemove.aspx?id=" + ID, 440, 300, cWindow.DefaultPropertiesModal );
            }
        }

        #endregion Auxiliary Methods
    }
}
