/*
 * Lists user accounts in a file list control and routes its row commands to an edit window, to
 * account deletion or to closing the window. OnInit subscribes to the control's command event.
 * When the terminal's visual interface asks for a row count other than the control's page size,
 * OnInit works out the extra list height and enlarges the window on the first request. Page_Load
 * defines the columns, filter and page size once. On every request with a custom row count, it
 * also registers a script that sets the list table's height. Deletion removes the account's
 * notification links and then the account, refreshing the list on success and showing a message on
 * failure.
 */
namespace Web.MFiles
{
    #region

    #region

    using System;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using DorneTia;
    using Web.WebUserControls;
    using Unit = System.Web.UI.WebControls.Unit;

    #endregion

    #endregion

    public class UserAccountFileList : WebUIBasePage
    {
        public override string PageOptionID
        {
            get { return "fileConfigurationUserAccount"; }
        }


        /// <summary>
        /// Pixel height of one list row; the configured row count times this gives RowsHeight.
        /// </summary>
        private const int ListLineHeight = 22;
        /// <summary>
        /// Base window size; OnInit adds RowsHeight to the height.
        /// </summary>
        private const int WindowWidth = 531;
        private const int WindowHeight = 190;
        /// <summary>
        /// RowsHeight and the flag below are recomputed in OnInit on every request, postbacks
        /// included, so Page_Load can rely on them on any request.
        /// </summary>
        private int RowsHeight;
        /// <summary>
        /// Only set on the first request, just before InitList uses it.
        /// </summary>
        private int FileListPageSize;
        private bool UseVisualInterfaceFileListNumberOfRows;

        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected wucFileList wucFileList1;
        protected wucMessagePanel wucMessagePanel1;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // The page object is rebuilt per request, so the handler is attached again each time.
            this.wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>
                                    (this.wucFileList1_ControlCommand);

            this.UseVisualInterfaceFileListNumberOfRows = false;

            // A null visual interface leaves the default layout, and so does a row count of zero
            // or one equal to the control's own page size. Example: 10 rows gives RowsHeight 10 *
            // 22 = 220 and a window of 531 by 410.
            if (this.CurrentSession.TerminalConfiguration.VisualInterface != null &&
                this.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0 &&
                this.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != this.wucFileList1.iPageSize)
            {
                this.UseVisualInterfaceFileListNumberOfRows = true;
                this.RowsHeight = this.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;

                // Resizing only on the first request keeps postbacks from resizing the window
                // again.
                if (!IsPostBack)
                {
                    this.Window.Resize(WindowWidth, WindowHeight + this.RowsHeight, true);
                }
            }
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            // Every request starts with an empty message panel; a failed delete later fills it
            // again.
            this.wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                // User group column whose items show each group's designation with the group ID as
                // text for the value, so the integer UserGroupID values map to names in the list
                // and filter.
                var oListField =
                    new cListField
                        {
                            DataField = "UserGroupID",
                            HeaderText = this.Resource.GetString("UserAccountUserGroup"),
                            Sortable = false,
                            FieldType = typeof(int),
                            InFilter = true,
                            HAlign = HorizontalAlign.Left
                        };

                oListField.EnumItems = new ListItemCollection();

                foreach (UserGroup oUserGroup in CompanyDatabase.UserGroups)
                {
                    oListField.EnumItems.Add(new ListItem(oUserGroup.Designation, oUserGroup.ID.ToString()));
                }


                // Hidden ID column; InitList below names "ID" as well, after the table name and
                // the "UserName" field.
                this.wucFileList1.AddField(new cListField
                                               {
                                                   DataField = "ID",
                                                   Visible = false,
                                                   FieldType = typeof(int)
                                               });


                this.wucFileList1.AddField("UserLogin", this.Resource.GetString("UserAccountUserLogin"),
                                           true, new Unit(70, UnitType.Pixel), HorizontalAlign.Center,
                                           "", "", true, typeof(string), true);

                this.wucFileList1.AddField("UserName", this.Resource.GetString("UserAccountUserName"),
                                           true, Unit.Empty, HorizontalAlign.Left, "", "", true, 
                                           typeof(string), true);

                this.wucFileList1.AddField(oListField);

                this.wucFileList1.AddField("PasswordExpirationDate",
                                           this.Resource.GetString("UserAccountPasswordExpirationDate"),
                                           false, new Unit(70, UnitType.Pixel), HorizontalAlign.Center,
                                           "", "", false, typeof(DateTime), true);

                this.wucFileList1.AddField("AccessBlockingDate",
                           this.Resource.GetString("UserAccountAccessBlockingDate"),
                           false, new Unit(70, UnitType.Pixel), HorizontalAlign.Center,
                           "", "", false, typeof(DateTime), true);


                // Adds an extra filter labelled from the resource, carrying the expression
                // IsActive=true.
                this.wucFileList1.SetExtraFilter(this.Resource.GetString("FileListOnlyActiveUserAccounts"),
                                                 "FileListOnlyActiveUserAccounts", "IsActive=true", true);


                // Defaults to the control's own page size and is replaced by the terminal's row
                // count only when OnInit accepted that count.
                this.FileListPageSize = this.wucFileList1.iPageSize;

                if (this.UseVisualInterfaceFileListNumberOfRows)
                {
                    this.FileListPageSize = this.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                }


                // Only the presence of the expiring key counts, not its value. The password
                // expiration column then gets a default built from null and the date seven days
                // after today.
                if (Request.QueryString["expiring"] != null)
                    this.wucFileList1.AddFieldDateDefaultContent("PasswordExpirationDate", null, DateTime.Today.AddDays(7), true);


                // Table UserAccounts, field UserName and key ID. The insert and delete options
                // follow this page option's access rights, and CanInsert is passed a second time
                // further on.
                this.wucFileList1.InitList("UserAccounts", "UserName", "ID",
                                           PageOptionAccess.CanInsert, PageOptionAccess.CanDelete, true,
                                           null,
                                           this.FileListPageSize,
                                           new Unit(100,
                                                    UnitType.Percentage), PageOptionAccess.CanInsert, true);
            }


            // Registered on every request, postbacks included, not only the first. Example: 10
            // rows gives 220 + 10 = 230 as the table height.
            if (this.UseVisualInterfaceFileListNumberOfRows)
            {
                string scriptText =
                    string.Format(
                        "$('#wucFileList1_TableFileList').css('height', {0});", this.RowsHeight + 10);

                ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", scriptText, true);
            }

        }


        /// <summary>
        /// Returns true for every command. The Select, Clone and Insert branches open the same
        /// UserAccountEdit window name at 560 by 435. Select passes ItemID as id and Clone passes
        /// it as cloneid.
        /// </summary>
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Select:

                    this.Window.Open("UserAccountEdit", "|UserAccountEditTitle",
                        "MFiles/UserAccountEdit.aspx?id=" + ItemID, 560, 435);

                    break;

                case wucFileList.eCommandType.Clone:

                    this.Window.Open("UserAccountEdit", "|UserAccountCloneTitle",
                        "MFiles/UserAccountEdit.aspx?cloneid=" + ItemID, 560, 435);

                    break;

                case wucFileList.eCommandType.Insert:
                    // Whatever the helper builds from the UserLogin field and the format
                    // ?defaultCode={0} is appended as is to the edit page URL.
                    string aInsertContent = this.wucFileList1.GetContentIfSelectedField("UserLogin",
                       "?defaultCode={0}");

                    this.Window.Open("UserAccountEdit", "|UserAccountInsertTitle",
                        "MFiles/UserAccountEdit.aspx" + aInsertContent, 560, 435);

                    break;

                case wucFileList.eCommandType.Delete:
                    // ItemID must parse as an integer. Convert.ToInt32 runs before the call,
                    // outside RemoveUserAccount's try block.
                    this.RemoveUserAccount(Convert.ToInt32(ItemID));
                    break;


                case wucFileList.eCommandType.Exit:
                    this.Window.Close();
                    break;

                // Any other command only clears the message panel.
                default:
                    this.wucMessagePanel1.ClearMessage();
                    break;
            }

            return true;
        }



        private void RemoveUserAccount(int ID)
        {
            try
            {
                // The query is deferred, so Any and First each run it against the database.
                var aUserAccount = (from userAccount in this.CompanyDatabase.UserAccounts
                                   where userAccount.ID == ID
                                   select userAccount);

                // An unknown ID deletes nothing, shows no message and does not refresh the list.
                if (aUserAccount.Any())
                {
                    // Notification links are queued before the account, so the first submit
                    // removes them ahead of the account row.
                    this.CompanyDatabase.NotificationUserAccounts.DeleteAllOnSubmit(
                        (from nus in this.CompanyDatabase.NotificationUserAccounts
                         where nus.UserAccountID == ID
                         select nus));

                    // Both submits run in one transaction, so if the account delete then fails,
                    // the notification links are restored as well.
                    DatabaseTools.SubmitInOneTransaction(this.CompanyDatabase, () =>
                    {
                        this.CompanyDatabase.SubmitChanges();

                        this.CompanyDatabase.UserAccounts.DeleteOnSubmit(aUserAccount.First());
                        this.CompanyDatabase.SubmitChanges();
                    });
                    
                    // Refreshes only after the transaction has completed; a failure jumps to the
                    // catch and leaves the list as it was.
                    this.wucFileList1.UpdateFileList(false);
                }
            }
            catch (Exception E)
            {
                bool logError = true;
                string message = this.Resource.GetString("UserAccountErrorRemoving");

                // SqlException number 547 is reported as the account still being in use and is not
                // logged. Any other error keeps the generic message and is logged as a fatal error
                // with the formatted exception and request.
                if (E is SqlException)
                {
                    if (((SqlException)E).Number.Equals(547))
                    {
                        message = this.Resource.GetString("UserAccountErrorRemovingInUse");
                        logError = false;
                    }
                }

                if (logError)
                {
                    this.LogTools.Add(LogTools.eType.FatalError, E.Message,
                                        Global.GetFormatedException(E, this.Request));
                }

                // Shown in both cases, under the attention title.
                this.wucMessagePanel1.ShowMessage(this.Resource.GetString("MessageTitleAttention"), message, false);
            }
        }
    }
}
