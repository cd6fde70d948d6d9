/*
 * Lists event log records in a wucFileList grid and handles the commands it raises. The grid's
 * columns are a hidden ID, the date/time, a filterable type and the subject. The grid is set up
 * only on first load, and its commands all arrive in wucFileList1_ControlCommand. Select opens the
 * detail window through the static SelectEvent, Exit closes the window, and the extra button opens
 * the delete dialog for users allowed to delete.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Unit = System.Web.UI.WebControls.Unit;
using DorneTia;
using Web.WebUserControls;

namespace Web.LanriVik
{
    public partial class EventLogList : WebUIBasePage
    {
        /// <summary>
        /// Returns the constant declared below, so the static helper and the instance share one
        /// option id.
        /// </summary>
        public override string PageOptionID { get { return UsedPageOptionID; } }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Subscribed on every request because the subscription is not kept between postbacks.
            wucFileList1.OnCommand += new Func<WebUserControls.wucFileList.eCommandType, String, Boolean>(wucFileList1_ControlCommand);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The delete button is only added for users with delete rights; the command
                // handler checks the same right again.
                if (this.PageOptionAccess.CanDelete)
                    wucFileList1.AddExtraButton(Resource.GetString("MenuUtilsEventLogDelete"), "EventLogDelete", new Unit(110, UnitType.Pixel), 1, WebUserControls.wucFileList.eExtraButtonAlign.Left);

                // The type column is filterable but not sortable, and its filter choices come from
                // LogTools.GetTypes plus an All item with an empty value.
                WebUserControls.cListField fieldLogType = new WebUserControls.cListField
                {
                    DataField = "LogType",
                    HeaderText = Resource.GetString("EventLogType"),
                    Sortable = false,
                    FieldType = typeof(int),
                    InFilter = true,
                    HAlign = HorizontalAlign.Left,
                    Width = new Unit(110, UnitType.Pixel),
                    EnumItems = LogTools.GetTypes(Resource, new ListItem(Resource.GetString("EventLogTypeDesignationAll"), "")) 
                };

                // The hidden ID column supplies the key that comes back as ItemID in commands.
                wucFileList1.AddField(new WebUserControls.cListField {DataField = "ID", Visible = false, FieldType = typeof(Int32)});
                wucFileList1.AddField("OSDateTime", Resource.GetString("EventLogOSDateTime"), true, new Unit(130, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(DateTime), true);
                wucFileList1.AddField(fieldLogType);
                wucFileList1.AddField("Subject", Resource.GetString("EventLogSubject"), true, new Unit(320, UnitType.Pixel), HorizontalAlign.Left, "", "", true, typeof(string), true);

                // The grid is bound to EventLogs with OSDateTime and ID as its field arguments,
                // and the CanEdit right is passed through.
                wucFileList1.InitList("EventLogs", "OSDateTime", "ID", false, false, this.PageOptionAccess.CanEdit, null, 10, new Unit(100, UnitType.Percentage), false, true);
            }
        }

        #region User Control Commands Events

        Boolean wucFileList1_ControlCommand(WebUserControls.wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case WebUserControls.wucFileList.eCommandType.Select:
                    // ItemID holds the ID key; Convert.ToInt32 throws if it is not numeric.
                    SelectEvent(Window, CurrentSession.Path.HTTP.Root, Convert.ToInt32(ItemID));
                    break;

                case WebUserControls.wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;

                case WebUserControls.wucFileList.eCommandType.ExtraButton:
                    if (ItemID == "EventLogDelete" && this.PageOptionAccess.CanDelete)
                    {
                        Window.Open("EventLogDelete", "|EventLogDelete", string.Format("{0}EventLogDelete.aspx{1}", CurrentSession.Path.HTTP.LanriVik, GetPageOperationURLParameters("?")), 350, 150, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
                    }

                    // The list is refreshed after any extra-button command, whether or not the
                    // dialog was opened.
                    wucFileList1.UpdateFileList(false);

                    break;

                default:
                    wucMessagePanel1.ClearMessage();
                    break;
            }

            // Every command is reported as handled.
            return true;
        }
        #endregion User Control Commands Events

        public const string UsedPageOptionID = "utilsEventLog";

        /// <summary>
        /// Opens EventLogEdit.aspx under the given root with the record id in the query string;
        /// when properties is null, the default window properties are used.
        /// </summary>
        public static void SelectEvent(cWindow window, String root, int ID, cWindow.eWindowProperties? properties = null)
        {
            window.Open("EventViewerEdit", "|EventLogEditTitle", string.Format("{0}LanriVik/EventLogEdit.aspx?id={1}", root, ID), 600, 400, properties ?? cWindow.DefaultProperties);
        }
    }
}
