/*
 * Lists the active logins read from "viewActiveLogins" in a grid and lets the user remove them.
 * The page sets up the grid's columns once, on the first request. On every request it wires two
 * handlers. One decrypts the stored IP address of each cell for display. The other handles Exit
 * and Delete commands from the grid. A delete looks up the login by ID, refuses to remove the
 * caller's own session, and refreshes the grid.
 */
using System;
using System.Linq;
using DorneTia;
using Web.WebUserControls;
using System.Web.UI.WebControls;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.LanriVik
{
    public partial class ActiveLoginList : WebUIBasePage
    {
        //===========================================================================
        public override string PageOptionID { get { return "utilsActiveLoginList"; } }

        //===========================================================================
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            
            // Subscribed in OnInit so the handler is attached before the grid raises its command
            // events during postback processing.
            wucFileList1.OnCommand += wucFileList1_ControlCommand;
        }

        //===========================================================================
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Hidden integer key column; its value comes back as ItemID and is converted with
                // Convert.ToInt32 when a row is deleted.
                wucFileList1.AddField(new cListField { DataField = "ID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField("LoginDate", Resource.GetString("ActiveLoginLoginDate"), true, new Unit(130, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(DateTime));
                wucFileList1.AddField("LastActivityDate", Resource.GetString("ActiveLoginLastActivityDate"), true, new Unit(130, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(DateTime));
                wucFileList1.AddField("UserLogin", Resource.GetString("ActiveLoginUserLogin"), true, new Unit(70, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(string));
                wucFileList1.AddField("UserName", Resource.GetString("ActiveLoginUserName"), true, new Unit(120, UnitType.Pixel), HorizontalAlign.Left,"","",true,typeof(string));
                wucFileList1.AddField("UserGroupDesignation", Resource.GetString("ActiveLoginUserGroup"), true, new Unit(120, UnitType.Pixel), HorizontalAlign.Left,"","",true,typeof(string));
                wucFileList1.AddField("TerminalConfigurationCode", Resource.GetString("ActiveLoginTerminalConfigurationCode"), true, new Unit(65, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(int));
                cListField IPAddressDataField = wucFileList1.AddField("IPAddress", Resource.GetString("ActiveLoginIPAddress"), true, new Unit(95, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(string));
                // Turns on the per-cell callback for this column, which CellDataBound uses to
                // replace the stored value with its decrypted form.
                IPAddressDataField.CellDrawEvent = true;
                IPAddressDataField.InFilterStringGenericEncryptWithKey = true;
                // Key column "ID" matches the hidden field above. Delete permission comes from the
                // page's access rights, with a localized text passed alongside it.
                wucFileList1.InitList("viewActiveLogins", "LastActivityDate", "ID", false, PageOptionAccess.CanDelete, false, Resource.GetString("ActiveLoginRemoveConfirmation"), 10, new Unit(100, UnitType.Percentage), false, true);
            }
            // Outside the IsPostBack block because an ASP.NET page object is rebuilt on each
            // request, so handlers must be re-attached every time.
            this.wucFileList1.OnCellDataBound += this.CellDataBound;
        }

        private void CellDataBound(object sender, GridViewRowEventArgs e, TableCell cell, string rowID, string columnID, string format, string value)
        {
            // Only the IP column is stored encrypted. Every other cell keeps the text the grid
            // already rendered.
            if (columnID == "IPAddress")
            {
                // The column's format string is applied to the decrypted plain text, not to the
                // stored value.
                cell.Text = string.Format(format, Encryption.GenericDecryptWithKey(value));
            }
        }

        //===========================================================================
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Exit:
                    // Exit closes the window and leaves any message unchanged.
                    Window.Close();
                    break;
                case wucFileList.eCommandType.Delete:
                    RemoveActiveLogin(Convert.ToInt32(ItemID));
                    break;
                default:
                    // Any other command clears a message left over from an earlier action.
                    wucMessagePanel1.ClearMessage();
                    break;
            }
            // Always returns true, whatever the command was.
            return true;
        }

        //===========================================================================
        private void RemoveActiveLogin(int ID)
        {
            try
            {
                var ActiveLoginsQuery = CompanyDatabase.ActiveLogins.Where(al => (al.ID == ID));
                // If no row has this ID, nothing is deleted, no message is shown and the grid is
                // not refreshed.
                if (ActiveLoginsQuery.Any())
                {
                    var ActiveLogin = ActiveLoginsQuery.First();
                    // The current session is the pair of user and terminal. The same user logged
                    // in on another terminal can still be removed.
                    if(ActiveLogin.UserAccountID == CurrentSession.UserAccount.ID && ActiveLogin.TerminalID == CurrentSession.TerminalConfiguration.ID)
                    {
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ActiveLoginCantRemoveCurrentSession"), false);
                    }
                    else
                    {
                        CompanyDatabase.ActiveLogins.DeleteOnSubmit(ActiveLogin);
                        CompanyDatabase.SubmitChanges();
                    }
                    // Refreshes in both branches, so the grid reflects either the deletion or the
                    // unchanged data.
                    wucFileList1.UpdateFileList();
                }
            }
            catch (Exception exception)
            {
                // Lookup and SubmitChanges failures both land here. They are logged with request
                // details, and the user sees only a generic removal error.
                LogTools.Add(LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, Request));
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ActiveLoginErrorRemoving"), false);
            }
        }
    }

}
