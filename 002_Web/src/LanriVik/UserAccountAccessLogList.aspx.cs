/*
 * Lists user account access log entries from viewUserAccountAccessLogs, opening on the last page,
 * and offers a delete dialog to users allowed to delete. Page_Load defines the columns once. The
 * IP address column is decrypted as each cell is drawn. The command handler closes the window,
 * opens the delete dialog, or clears the message panel.
 */
using System;
using System.Web.UI.WebControls;
using Web.WebUserControls;

namespace Web.LanriVik
{
    public partial class UserAccountAccessLogList : WebUIBasePage
    {
        public override string PageOptionID { get { return "utilsUserAccountAccessLog"; } }

        #region Eventos do Controlo

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            this.wucFileList1.OnCommand += this.wucFileList1_ControlCommand;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The delete button is only added for users with delete rights, and the click
                // handler checks the same right again before it opens the dialog.
                if (PageOptionAccess.CanDelete)
                    this.wucFileList1.AddExtraButton(Resource.GetString("MenuUtilsUserAccountAccessLogDelete"), "UserAccountAccessLogDelete", 110);

                this.wucFileList1.AddField(new cListField { DataField = "ID", Visible = false, FieldType = typeof(int) });

                this.wucFileList1.AddField("AccessDateTime", Resource.GetString("UserAccountAccessLogAccessDateTime"), true, 130, HorizontalAlign.Center, "", "", true, typeof(DateTime), true);
                this.wucFileList1.AddField("UserLogin", Resource.GetString("UserAccountAccessLogUserLogin"), true, 70, HorizontalAlign.Center, "", "", true, typeof(string), true);
                this.wucFileList1.AddField("UserName", Resource.GetString("UserAccountAccessLogUserName"), true, 150, HorizontalAlign.Left, "", "", true, typeof(string), true);
                this.wucFileList1.AddField("UserGroupDesignation", Resource.GetString("UserAccountAccessLogUserGroup"), true, 140, HorizontalAlign.Left, "", "", true, typeof(string), true);
                this.wucFileList1.AddField("TerminalConfigurationCode", Resource.GetString("UserAccountAccessLogTerminalConfigurationCode"), true, 65, HorizontalAlign.Center, "", "", true, typeof(int), true);

                // IP addresses arrive from the view in encrypted form. CellDrawEvent sends this
                // column's cells to CellDataBound for decryption, and
                // InFilterStringGenericEncryptWithKey is set on the same field.
                cListField lfIPAddress = this.wucFileList1.AddField("IPAddress", Resource.GetString("UserAccountAccessLogIPAddress"), true, 95, HorizontalAlign.Center, "", "", true, typeof(string), true);
                lfIPAddress.CellDrawEvent = true;
                lfIPAddress.InFilterStringGenericEncryptWithKey = true;

                // Paging opens on the last page of the list sorted by AccessDateTime.
                this.wucFileList1.StartFromLastPage = true;
                this.wucFileList1.InitList("viewUserAccountAccessLogs", "AccessDateTime", "ID", false, false, false, null, 10, new Unit(100, UnitType.Percentage), false, true, "IsSupervisor=false");
            }

            // Event handlers are not kept between requests, so this subscription runs on every
            // load, postbacks included, and cells keep being decrypted.
            this.wucFileList1.OnCellDataBound += CellDataBound;
        }

        private void CellDataBound(object sender, GridViewRowEventArgs e, TableCell cell, string rowID, string columnID, string format, string value)
        {
            switch (columnID)
            {
                case "IPAddress":
                    // The column's format string is applied to the decrypted text, so the cell
                    // shows the plain address.
                    cell.Text = string.Format(format, Encryption.GenericDecryptWithKey(value));
                    break;
            }
        }

        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;

                case wucFileList.eCommandType.ExtraButton:
                    switch (ItemID)
                    {
                        case "UserAccountAccessLogDelete":
                            // The dialog URL carries the page's operation parameters, and the
                            // window opens modal and draggable at 350 by 130.
                            if (PageOptionAccess.CanDelete)
                                this.Window.Open("UserAccountAccessLogDelete", "|UtilsUserAccountAccessLogDelete", CurrentSession.Path.HTTP.LanriVik + "UserAccountAccessLogDelete.aspx" + GetPageOperationURLParameters("?"), 350, 130, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
                            break;

                        default:
                            break;
                    }

                    // The list is refreshed after any extra button command, including when the
                    // dialog was not opened.
                    this.wucFileList1.UpdateFileList(false);
                    break;

                default:
                    this.wucMessagePanel1.ClearMessage();
                    break;
            }

            return true;
        }

        #endregion
    }
}
