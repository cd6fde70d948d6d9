/*
 * Shows the current user's notifications in a grid, lets the user mark each one as read, and opens
 * the screen linked to a selected notification. BFNotification supplies the list, keeping only
 * notifications whose menu option the user's group can read, and the list is cached in session.
 * The list control pulls its rows through GetNotificationsList by name, so rows come from the
 * session copy unless a fresh load was forced. Marking a notification as read writes a
 * NotificationUserAccount row, reloads the list and refreshes the grid. The Exit command drops the
 * session copy before closing the window.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using System.Linq;
using Web.WebUserControls;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Unit = System.Web.UI.WebControls.Unit;
using Web.BusinessFunctions;
using DorneTia;
using static Web.WebUIBaseDefinitions;

namespace Web.LanriVik
{
    public partial class Notifications : WebUIBasePage
    {
        /// <summary>
        /// Cell indexes into a grid row, used by RowDataBound to reach the mark-as-read cell. They
        /// must stay aligned with the columns the list control renders, so reordering the fields
        /// added in Page_Load means revisiting these values.
        /// </summary>
        private enum eColumn { Read = 4, MarkAsRead = 5 };

        /// <summary>
        /// Session key for the cached list. LoadNotifications reads and writes it, and the Exit
        /// command removes it.
        /// </summary>
        private const string SESSION_NAME_NOTIFICATIONS = "NotificationsListValues";
        /// <summary>
        /// Holds the list from the last LoadNotifications call. That method replaces the whole
        /// reference rather than changing items, so the field and the session entry point to the
        /// same list.
        /// </summary>
        public List<BFNotification.cNotificationExtended> NotificationsList = new List<BFNotification.cNotificationExtended>();

        public override string PageOptionID
        {
            get
            {
                return "utilsNotifications";
            }
        }

        /// <summary>
        /// InitList is given this property's name, so the list control reads its data through it.
        /// On a postback the session copy is returned unchanged, so the rows reflect the last
        /// forced load.
        /// </summary>
        public List<BFNotification.cNotificationExtended> GetNotificationsList
        {
            get
            {
                LoadNotifications();
                return NotificationsList;
            }
        }

        /// <summary>
        /// With ForceLoad set, this queries the database and overwrites the session copy. Otherwise
        /// it queries only when the session holds nothing, which happens on the first visit or
        /// after Exit removed the entry. The delegate passed in lets the business layer test each
        /// notification's option against the group's read access.
        /// </summary>
        private void LoadNotifications(bool ForceLoad = false)
        {
            if (ForceLoad || Session[SESSION_NAME_NOTIFICATIONS] == null)
            {
                NotificationsList = new BFNotification(CompanyDatabase).GetNewNotificationsForUser(CurrentSession.TerminalConfiguration.ID, CurrentSession.UserAccount.ID, CurrentSession.UserAccount.UserGroupID, true, (OptionID)
                    => IsMenuOptionAvailable(OptionID, CurrentSession.UserAccount.UserGroupID, eOptionCheck.CanRead));
                //
                Session[SESSION_NAME_NOTIFICATIONS] = NotificationsList;
            }
            else
                NotificationsList = (List<BFNotification.cNotificationExtended>)Session[SESSION_NAME_NOTIFICATIONS];
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The command handler is attached on every request, so Exit and Select raised during
        /// postback processing reach wucFileList1_ControlCommand.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            //
            wucFileList1.OnCommand += new Func<WebUserControls.wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);
        }
        #endregion

        #region Page Events
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // A forced load on first display keeps a list cached by an earlier visit in this
                // session from being shown stale.
                LoadNotifications(true);

                // The Type column holds the integer type. EnumItems maps each value to display
                // text, and each ListItem value is the enum's AsValuedString so that it matches
                // the bound value.
                cListField listFieldType = new cListField
                {
                    DataField = "Type",
                    HeaderText = Resource.GetString("NotificationType"),
                    Sortable = false,
                    FieldType = typeof(int),
                    InFilter = false,
                    HAlign = HorizontalAlign.Left,
                    Width = new Unit(495, UnitType.Pixel),
                    Visible = true
                };

                listFieldType.EnumItems = new System.Web.UI.WebControls.ListItemCollection();
                listFieldType.EnumItems.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("NotificationTypeTAComercialEmailToReportWarningsNotWorking"),
                    eNotificationType.TAComercialEmailToReportWarningsNotWorking.AsValuedString()));

                listFieldType.EnumItems.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("NotificationTypeTAAutomaticCommunicationStopped"),
                    eNotificationType.TAAutomaticCommunicationStopped.AsValuedString()));
                
                listFieldType.EnumItems.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("NotificationTypeSettlementsToProcess"),
                    eNotificationType.SettlementsToProcess.AsValuedString()));

                listFieldType.EnumItems.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("NotificationTypeSAFTFileToSend"),
                    eNotificationType.SAFTFileToSend.AsValuedString()));

                listFieldType.EnumItems.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("NotificationTypeWorkingDateDifferentFromSystemDate"),
                    eNotificationType.WorkingDateDifferentFromSystemDate.AsValuedString()));

                // This text is formatted with the backup verification interval in hours, so the
                // label carries that number.
                listFieldType.EnumItems.Add(new System.Web.UI.WebControls.ListItem(string.Format(Resource.GetString("NotificationTypeLastDatabaseBackupDate"), Global.GetBackupVerificationIntervalHours()),
                    eNotificationType.LastDatabaseBackupDate.AsValuedString()));

                listFieldType.EnumItems.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("NotificationTypeCertificateExpiringSoonWithoutOtherToReplace"),
                    eNotificationType.CertificateExpiringSoonWithoutOtherToReplace.AsValuedString()));

                listFieldType.EnumItems.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("NotificationTypeUserAccountPasswordsExpiringSoon"),
                    eNotificationType.UserAccountPasswordsExpiringSoon.AsValuedString()));
                
                listFieldType.EnumItems.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("NotificationTypeCapeVerdeCheckContingencyRequiringReason"),
                    eNotificationType.CapeVerdeCheckContingencyRequiringReason.AsValuedString()));
                
                // ID stays hidden but is a data field, because InitList names it as the key and
                // RowDataBound reads it to build the link.
                wucFileList1.AddField(new cListField { DataField = "ID", Visible = false, FieldType = typeof(System.Int32) });
                wucFileList1.AddField("CreationDate", Resource.GetString("NotificationCreationDate"), true, Unit.Empty, HorizontalAlign.Center, "{0:d} {0:t}",
                    "", true, typeof(System.DateTime));
                wucFileList1.AddField(listFieldType);
                // Read stays hidden but is bound, because RowDataBound uses it to choose between
                // the read styling and the link.
                wucFileList1.AddField(new cListField { DataField = "Read", Visible = false, FieldType = typeof(System.Boolean) });

                // This column is not bound to data. RowDataBound writes its cell text for each
                // unread row.
                cListField listFieldMarkAsRead = wucFileList1.AddField("MarkAsRead", Resource.GetString("NotificationMarkAsRead"), false,
                    new Unit(95, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(System.String));

                listFieldMarkAsRead.Bounded = false;
                listFieldMarkAsRead.ClickEvent = false;

                wucFileList1.AutoSelectIfOnlyOneAfterFilter = false;
                wucFileList1.strContextTypeName = this.GetType().BaseType.FullName;
                // The data source is named GetNotificationsList. Rows are sorted by newest
                // CreationDate first, keyed by ID, and filtered with "Outdated = false".
                wucFileList1.InitList("GetNotificationsList", "CreationDate desc", "ID", false, false, true, "", 10, new Unit(100, UnitType.Percentage), false, true, "Outdated = false");
                wucFileList1.SetFocusOnExitButton();
            }

            // The handler is attached outside the IsPostBack check because each request builds a
            // new page instance, and the grid also binds rows on postbacks.
            wucFileList1.OnRowDataBound += new Action<object, GridViewRowEventArgs>(RowDataBound);
        }

        #endregion

        private void RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Se leu, atribui um estilo diferente às linhas
            if (Convert.ToBoolean(DataBinder.Eval(e.Row.DataItem, "Read")))
            {
                e.Row.CssClass += " cNotificationRead";
                // On mouse-over the row gets the highlight class while keeping cNotificationRead.
                e.Row.Attributes["onmouseover"] = "FileListHighLight(this, false, 'FileListHighLightRow cNotificationRead');";
                // Captured after the append, so mouse-out restores the full class string,
                // including cNotificationRead.
                e.Row.Attributes["onmouseout"] = "FileListHighLight(this, false, '" + e.Row.CssClass + "');";
            }
            else
            {
                // For unread rows the cell becomes an image link. Clicking it stores the row's ID
                // ({2}) in the hidden field ({3}) and runs lbMarkAsRead's postback script ({1}),
                // so lbMarkAsRead_Click can read the ID. {0} is the style's images path.
                e.Row.Cells[(int)eColumn.MarkAsRead].Text = string.Format(
                    "<a href='#' onclick=\"document.getElementById('{3}').value='{2}';{1}\"><img src='{0}NotificationMarkAsRead.png' align='absmiddle' /></a>",
                    CurrentSession.Style.ImagesPath, ClientScript.GetPostBackEventReference(lbMarkAsRead, ""), DataBinder.Eval(e.Row.DataItem, "ID"), this.hfMarkAsRead.ClientID);
            }
        }

        protected void lbMarkAsRead_Click(object sender, EventArgs e)
        {
            int NotificationID;
            // An empty or non-numeric hidden value does nothing.
            if (int.TryParse(hfMarkAsRead.Value, out NotificationID))
            {
                MarkAsRead(NotificationID);
            }
        }

        private void MarkAsRead(int NotificationID)
        {
            // The read time is the application's working date-time, not the system clock.
            DateTime Now = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            int UserAccountID = CurrentSession.UserAccount.ID;

            // Verificar se a notificação já está marcada como lida
            NotificationUserAccount New = CompanyDatabase.NotificationUserAccounts.SingleOrDefault(nua => nua.NotificationID == NotificationID && nua.UserAccountID == UserAccountID);

            // SingleOrDefault finds an existing row for this notification and user pair, which is
            // updated in place. If there is none, a new row is inserted. SingleOrDefault throws if
            // the pair has more than one row.
            if (New != null)
            {
                New.Read = true;
                New.ReadDateTime = Now;
            }
            else
            {
                CompanyDatabase.NotificationUserAccounts.InsertOnSubmit(new NotificationUserAccount
                {
                    NotificationID = NotificationID,
                    UserAccountID = UserAccountID,
                    Read = true,
                    ReadDateTime = Now
                });
            }

            // Inserir na base de dados e recarregar a lista de notificações
            CompanyDatabase.SubmitChanges();

            // The reload is forced after SubmitChanges so the session copy carries the new read
            // state before the grid pulls its data again.
            LoadNotifications(true);

            try
            {
                // The grid pulls its data again through GetNotificationsList, which now returns
                // the reloaded list.
                wucFileList1.UpdateFileList(false);
            }
            catch { }

            // A Lista de notificações da sessão foi alterada, atualizar a informação na tabNotificationsProperties, mas não mostrar nenhuma notificação, 
            // se existirem notificações novas que vão ser apresentadas abaixo, ao refrescar a notificação irá ser apresentada a ultima notificação que vão dar trigger no clean cache
            RefreshNotifications(true);
        }

        /// <summary>
        /// Returns true for every command, whether or not anything was opened.
        /// </summary>
        bool wucFileList1_ControlCommand(WebUserControls.wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case WebUserControls.wucFileList.eCommandType.Exit:
                    // Dropping the session copy makes the next opening of this page query afresh.
                    Session.Remove(SESSION_NAME_NOTIFICATIONS);
                    //
                    Window.Close();
                    break;


                case WebUserControls.wucFileList.eCommandType.Select:
                    // ItemID carries the key field value, the notification ID. Convert.ToInt32
                    // throws if it is not numeric.
                    Notification notification = CompanyDatabase.Notifications.Where(n => n.ID == Convert.ToInt32(ItemID)).SingleOrDefault();

                    if (notification != null)
                    {
                        // The properties for the notification's type give the option to open and,
                        // optionally, the option the user must be able to access.
                        BFNotification.cNotificationProperties notificationProperties = new BFNotification(CompanyDatabase).GetNotificationPropertiesFromType((eNotificationType)notification.Type);

                        // Ver se a notificação tem algo que possamos abrir, também a opção poderá estar a blank
                        if (!string.IsNullOrEmpty(notificationProperties.OpenOptionID))
                        {
                            // Verificar se temos acesso
                            if (string.IsNullOrEmpty(notificationProperties.RequiresAccessToOptionID) || IsMenuOptionAvailable(notificationProperties.RequiresAccessToOptionID))
                            {
                                // The notification is marked as read only when its target screen
                                // is actually opened, so selecting one without a target or without
                                // access leaves it unread.
                                MarkAsRead(notification.ID);

                                string Params = "";
                                // Certificate-expiry notifications pass expiring=1 to the screen
                                // they open. Every other type passes an empty parameter string.
                                if (notification.Type == (int)eNotificationType.CertificateExpiringSoonWithoutOtherToReplace)
                                {
                                    Params = "expiring=1";
                                }

                                Window.OpenFromMenuID(notificationProperties.OpenOptionID, Params);
                            }
                        }
                    }
                    break;
            }

            return true;
        }
    }
}
