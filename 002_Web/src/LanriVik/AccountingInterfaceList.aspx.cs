/*
 * Lists accounting export log entries in a wucFileList grid, newest first, with download links and
 * filters on content and result. OnInit loads the entries from the export log view on the first
 * request and keeps them in the session; postbacks reuse that session copy. The grid reads the
 * list through the ExportLogListValues property, which InitList names by string. RowDataBound
 * looks each row up again to mark automatic exports and add the download link. The command handler
 * opens the event log or the delete window, depending on the user's rights.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Unit = System.Web.UI.WebControls.Unit;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using DorneTia;
using Web.WebUserControls;

namespace Web.LanriVik
{
    public partial class AccountingInterfaceList : WebUIBasePage
    {
        public override string PageOptionID { get { return "utilsAccountingInterfaceLog"; } }

        /// <summary>
        /// The session key is shared by every instance of the page, so all of its requests in one
        /// session see the same cached list.
        /// </summary>
        private static string SESSION_NAME_EXPORTLOG = "AccountingExportLog";
        /// <summary>
        /// Filled by LoadExportLog from the database or from the session.
        /// </summary>
        public List<cExportLog> ExportLog = new List<cExportLog>();

        /// <summary>
        /// One grid row; TerminalConfigurationCode is kept as a string.
        /// </summary>
        public class cExportLog
        {
            public int ID;
            public DateTime ApplicationDate;
            public DateTime StartDate;
            public DateTime EndDate;
            public string Filename;
            public byte ExportContent;
            public byte ExportResult;
            public string UserLogin;
            public string TerminalConfigurationCode;
        }

        /// <summary>
        /// The grid reads this property by its name "ExportLogListValues". It never forces a
        /// reload, so it returns the session copy when there is one.
        /// </summary>
        public List<cExportLog> ExportLogListValues
        { 
            get
            {
                this.LoadExportLog(false);
                return this.ExportLog;
            }
        }
        /// <summary>
        /// Fills ExportLog from the export log view, newest first, and keeps it in the session;
        /// without Reload the kept list is used when there is one.
        /// </summary>
        private void LoadExportLog(bool Reload)
        {
            if (Reload || Session[SESSION_NAME_EXPORTLOG] == null)
            {
                // Sorting runs in the query; ToList then brings the rows into memory, so the
                // projection, ToString included, runs on loaded objects.
                this.ExportLog = this.CompanyDatabase.ViewAccountingInterfaceExportLogs.OrderByDescending(l => l.ApplicationDate).ToList().Select(l => new cExportLog
                {
                    ID = l.ID,
                    ApplicationDate = l.ApplicationDate,
                    StartDate = l.StartDate,
                    EndDate = l.EndDate,
                    Filename = l.Filename,
                    ExportContent = l.ExportContent,
                    ExportResult = l.ExportResult,
                    UserLogin = l.UserLogin,
                    TerminalConfigurationCode = l.TerminalConfigurationCode.ToString()
                }).ToList();

                // Postbacks read this cached list, so changes in the database show only after a
                // non-postback load.
                Session[SESSION_NAME_EXPORTLOG] = this.ExportLog;
            }
            else
                this.ExportLog = (List<cExportLog>)Session[SESSION_NAME_EXPORTLOG];
        }

        /// <summary>
        /// These are cell indexes used by RowDataBound. They depend on the order of the AddField
        /// calls, so reordering the fields means updating these values.
        /// </summary>
        private enum eColumn
        {
            FileDownload    = 7,
            UserAccountLogin = 8,
            TerminalConfigurationCode = 9
        }

        protected override void OnInit(EventArgs e)
        {
            this.wucFileList1.OnCommand += new Func<Web.WebUserControls.wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);
            // This runs before base.OnInit: a first request reloads the list from the database,
            // and postbacks reuse the session copy.
            this.LoadExportLog(!this.Page.IsPostBack);

            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The button is added only when the user may delete; the command handler checks
                // CanDelete again before it opens the delete window.
                if (this.PageOptionAccess.CanDelete)
                    this.wucFileList1.AddExtraButton(Resource.GetString("AccountingInterfaceExportLogDelete"), "AccountingInterfaceLogDelete", new Unit(110, UnitType.Pixel), 1, Web.WebUserControls.wucFileList.eExtraButtonAlign.Left);

                // This column is unbound, and RowDataBound writes its content into the
                // FileDownload cell.
                Web.WebUserControls.cListField fieldLink = new Web.WebUserControls.cListField()
                {
                    HeaderText = "",
                    DataField = "Filename",
                    Sortable = false,
                    CellDrawEvent = true,
                    FieldType = typeof(string),
                    Bounded = false,
                    InFilter = false,
                    HAlign = HorizontalAlign.Center,
                    Width = new Unit(20, UnitType.Pixel)
                };
                // EnumItems map the stored byte values to labels for both the displayed cell and
                // the filter.
                Web.WebUserControls.cListField fieldExportContent = new Web.WebUserControls.cListField()
                {
                    DataField = "ExportContent",
                    HeaderText = Resource.GetString("UtilsAccountingInterfaceExportContent"),
                    Sortable = false,
                    FieldType = typeof(byte),
                    InFilter = true,
                    Width = new Unit(60, UnitType.Pixel),
                    Visible = true,
                    EnumItems = new ListItemCollection{
                        new ListItem(Resource.GetString("AccountingInterfaceExportAll"), ((byte)eAccountingInterfaceExport.All).ToString()),
                        new ListItem(Resource.GetString("AccountingInterfaceExportStocks"), ((byte)eAccountingInterfaceExport.Stocks).ToString()),
                        new ListItem(Resource.GetString("AccountingInterfaceExportSales"), ((byte)eAccountingInterfaceExport.Sales).ToString())
                    }
                };
                Web.WebUserControls.cListField fieldName = new Web.WebUserControls.cListField()
                {
                    DataField = "ExportResult",
                    HeaderText = Resource.GetString("AccountingInterfaceExportResult"),
                    Sortable = false,
                    FieldType = typeof(byte),
                    InFilter = true,
                    Width = Unit.Empty,
                    Visible = true,
                    EnumItems = new ListItemCollection{
                        new ListItem(Resource.GetString("AccountingInterfaceExportResultUndefined"), ((byte)eAccountingInterfaceExportResult.Undefined).ToString()),
                        new ListItem(Resource.GetString("AccountingInterfaceExportResultAllOk"), ((byte)eAccountingInterfaceExportResult.AllOk).ToString()),
                        new ListItem(Resource.GetString("AccountingInterfaceExportResultNoContent"), ((byte)eAccountingInterfaceExportResult.NoContent).ToString()),
                        new ListItem(Resource.GetString("AccountingInterfaceExportResultException"), ((byte)eAccountingInterfaceExportResult.Exception).ToString()),
                        new ListItem(Resource.GetString("AccountingInterfaceExportResultCanceled"), ((byte)eAccountingInterfaceExportResult.Canceled).ToString())
                    }
                };

                this.wucFileList1.AddField(new Web.WebUserControls.cListField { DataField = "ID", Visible = false, FieldType = typeof(int) });
                this.wucFileList1.AddField("ApplicationDate", Resource.GetString("AccountingInterfaceExportLogApplicationDate"), true, new Unit(125, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(DateTime));
                // The format comes from the current culture's short date pattern; a pattern of
                // d/M/yyyy gives "{0:d/M/yyyy}".
                this.wucFileList1.AddField("StartDate", Resource.GetString("UtilsAccountingInterfaceExportFromDate"), true, new Unit(70, UnitType.Pixel), HorizontalAlign.Center, "{0:" + System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern + "}", "", true, typeof(DateTime));
                this.wucFileList1.AddField("EndDate", Resource.GetString("UtilsAccountingInterfaceExportToDate"), true, new Unit(70, UnitType.Pixel), HorizontalAlign.Center, "{0:" + System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern + "}", "", true, typeof(DateTime));
                this.wucFileList1.AddField(fieldExportContent);
                this.wucFileList1.AddField(fieldName);
                this.wucFileList1.AddField(fieldLink);
                this.wucFileList1.AddField("UserLogin", Resource.GetString("AccountingInterfaceExportLogUserLogin"), true, new Unit(100, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(string));
                this.wucFileList1.AddField("TerminalConfigurationCode", Resource.GetString("AccountingInterfaceExportLogTerminalConfigurationCode"), true, new Unit(60, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(string));
                // At run time ASP.NET derives a page class from this code-behind class, so
                // BaseType gives the AccountingInterfaceList type, which holds
                // ExportLogListValues.
                this.wucFileList1.strContextTypeName = this.GetType().BaseType.FullName;
                this.wucFileList1.InitList("ExportLogListValues", "ApplicationDate", "ID", false, false, false, null, 10, new Unit(100, UnitType.Percentage), false, true);
            }

            // Subscribed on every request, outside the first-load block, so rows are decorated on
            // postbacks as well.
            this.wucFileList1.OnRowDataBound += new Action<object, GridViewRowEventArgs>(this.RowDataBound);
        }
        private void RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Each bound row costs one database lookup by its ID, compared as an unsigned number;
            // if no entry is found, the row stays unchanged.
            AccountingExportLog AccountingExportLog = this.CompanyDatabase.AccountingExportLogs.SingleOrDefault(ael => ael.ID == Convert.ToUInt32(DataBinder.Eval(e.Row.DataItem, "ID")));
            if (AccountingExportLog == null)
                return;

            // An entry with no user account is treated as automatic. Its row gets an extra CSS
            // class, and onmouseout restores that class after highlighting. The user and terminal
            // cells are replaced by fixed resource texts.
            if (!AccountingExportLog.UserAccountID.HasValue)
            {
                e.Row.CssClass += " cAutomaticProcessed";
                e.Row.Attributes["onmouseout"] = "FileListHighLight(this, false, '" + e.Row.CssClass + "');";

                e.Row.Cells[(int)eColumn.UserAccountLogin].Text = Resource.GetString("AccountingInterfaceLogAutomaticUserLogin");
                e.Row.Cells[(int)eColumn.TerminalConfigurationCode].Text = Resource.GetString("AccountingInterfaceLogAutomaticTerminalConfigurationCode");
            }

            // The download link appears only when both a filename and stored file content exist,
            // and it uses the same download URL as the export page.
            if (!string.IsNullOrEmpty(AccountingExportLog.Filename) && AccountingExportLog.FileContent != null)
                e.Row.Cells[(int)eColumn.FileDownload].Text = string.Format("<a href='{0}' target='_blank' title='{2}'><img src='{1}download.png' border='0' /></a>", CurrentSession.Path.HTTP.DownloadPage + "?type=" + (byte)eDownloadType.Accounting + "&ID=" + AccountingExportLog.ID, CurrentSession.Style.ImagesPath, AccountingExportLog.Filename);
        }

        /// <summary>
        /// Always returns true, whatever the command.
        /// </summary>
        private bool wucFileList1_ControlCommand(Web.WebUserControls.wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case Web.WebUserControls.wucFileList.eCommandType.Select:

                    // Selecting a row opens its event log entry only for users who may edit and
                    // only when the entry has an EventLogID.
                    if (this.PageOptionAccess.CanEdit)
                    {
                        var vwExportAccountingInterface = this.CompanyDatabase.AccountingExportLogs.SingleOrDefault(ael => ael.ID == Convert.ToUInt32(ItemID));
                        if (vwExportAccountingInterface != null && vwExportAccountingInterface.EventLogID.HasValue)
                            Window.Open("EventViewerEdit", "|EventLogEditTitle", string.Format("LanriVik/EventLogEdit.aspx?id={0}", vwExportAccountingInterface.EventLogID), 600, 400);
                    }

                    break;
                case Web.WebUserControls.wucFileList.eCommandType.ExtraButton:

                    // The delete window opens modal and draggable. The list is then refreshed for
                    // any extra button, even when no window was opened.
                    if (ItemID == "AccountingInterfaceLogDelete" && this.PageOptionAccess.CanDelete)
                        Window.Open("ExportAccountingDelete", "|AccountingInterfaceDeleteTitle", CurrentSession.Path.HTTP.LanriVik + "AccountingInterfaceDelete.aspx" + GetPageOperationURLParameters("?"), 350, 160, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);

                    this.wucFileList1.UpdateFileList(false);
                    break;

                default:

                    // Any other command only clears the message panel.
                    this.wucMessagePanel1.ClearMessage();
                    break;
            }
            return true;
        }
    }
}
