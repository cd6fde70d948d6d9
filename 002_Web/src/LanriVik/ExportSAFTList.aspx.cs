/*
 * Shows the SAFT export log as a filterable file list built on the view viewSAFTExportLogs, with a
 * download cell for each row. On the first request Page_Load defines the columns and initialises
 * the list. RowDataBound is subscribed on every request; it checks each row's export file on disk
 * and writes either a direct download link or, for monthly exports, a button that opens the
 * per-month file list. When the file is gone, the row's log record is marked unavailable and
 * saved. Commands from the list arrive in wucFileList1_ControlCommand, which opens the bulk delete
 * window or the event log editor.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Linq;
using System.IO;
using Web.WebUserControls;

namespace Web.LanriVik
{
    public partial class ExportSAFTList : WebUIBasePage
    {
        /// <summary>
        /// Index of the grid cell that RowDataBound overwrites with the download markup; adding or
        /// moving fields in Page_Load changes which cell that is, so this value must be kept in
        /// step.
        /// </summary>
        private enum eColumn
        {
            SAFTFileDownload = 7
        };

        public override string PageOptionID
        {
            get
            {
                // Same option ID as ExportSAFTDelete, the window opened from this page.
                return "utilsExportSAFTLog";
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Attached on every request after base.OnInit, so command postbacks from the list
            // reach wucFileList1_ControlCommand.
            wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {

                // The delete button is added only for users with delete access, and the handler
                // checks CanDelete again before opening the window.
                if (PageOptionAccess.CanDelete)
                    wucFileList1.AddExtraButton(Resource.GetString("MenuUtilsExportSAFTLogDelete"), "ExportSAFTLogDelete", new Unit(110, UnitType.Pixel), 1, wucFileList.eExtraButtonAlign.Left);

                // Header-less 20px column over Filename that is not bound or filterable; its cell
                // is filled by RowDataBound.
                cListField colReportRecipients = new cListField() {HeaderText = "", DataField = "Filename", Sortable = false, CellDrawEvent = true, FieldType = typeof(string), Bounded = false, InFilter = false, HAlign = HorizontalAlign.Center, Width = new Unit(20, UnitType.Pixel) };
                // EnumItems maps the stored period bytes to localized labels.
                cListField colPeriod = new cListField() { DataField = "ExportPeriod", HeaderText = Resource.GetString("SAFTExportLogPeriod"), Sortable = false, FieldType = typeof(Byte), InFilter = true, Width = new Unit(150, UnitType.Pixel), Visible = true, EnumItems = new ListItemCollection() { new ListItem(Resource.GetString("SAFTExportPeriodYearly"), ((byte)DorneTia.SAFTExportLog.ePeriod.Yearly).ToString()), new ListItem(Resource.GetString("SAFTExportPeriodMonthly"), ((byte)DorneTia.SAFTExportLog.ePeriod.Monthly).ToString()), new ListItem(Resource.GetString("SAFTExportPeriodDefined"), ((byte)DorneTia.SAFTExportLog.ePeriod.Defined).ToString())} };
                // Unlike the result drop-down on ExportSAFTDelete, this list also has a label for
                // Undefined.
                cListField colExportResult = new cListField() { DataField = "ExportResult", HeaderText = Resource.GetString("SAFTExportResult"), Sortable = false, FieldType = typeof(Byte), InFilter = true, Width = new Unit(130, UnitType.Pixel), Visible = true, EnumItems = new ListItemCollection() { new ListItem(Resource.GetString("SAFTExportResultUndefined"), ((byte)DorneTia.SAFTExportLog.eResult.Undefined).ToString()), new ListItem(Resource.GetString("SAFTExportResultAllOk"), ((byte)DorneTia.SAFTExportLog.eResult.AllOk).ToString()), new ListItem(Resource.GetString("SAFTExportResultErrorCreatingExportDirectory"), ((byte)DorneTia.SAFTExportLog.eResult.ErrorCreatingExportDirectory).ToString()), new ListItem(Resource.GetString("SAFTExportResultErrorCreatingSAFTFile"), ((byte)DorneTia.SAFTExportLog.eResult.ErrorCreatingSAFTFile).ToString()), new ListItem(Resource.GetString("SAFTExportResultErrorValidatingAgainstSchema"), ((byte)DorneTia.SAFTExportLog.eResult.ErrorValidatingAgainstSchema).ToString()), new ListItem(Resource.GetString("SAFTExportResultCanceledByUser"), ((byte)DorneTia.SAFTExportLog.eResult.CanceledByUser).ToString()), new ListItem(Resource.GetString("SAFTExportResultException"), ((byte)DorneTia.SAFTExportLog.eResult.Exception).ToString()) } };

                // Hidden ID column: RowDataBound reads it from each row's data item to reload the
                // log record.
                wucFileList1.AddField(new cListField() { DataField = "ID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField("ApplicationDate", Resource.GetString("SAFTExportLogApplicationDate"), true, Unit.Empty, HorizontalAlign.Center, "", "", true, typeof(DateTime), true);
                wucFileList1.AddField(colPeriod);
                // The format string embeds the culture's short date pattern, e.g. "{0:dd/MM/yyyy}"
                // when that pattern is dd/MM/yyyy, so only the date part is shown.
                wucFileList1.AddField("StartDate", Resource.GetString("SAFTExportLogStartDate"), true, new Unit(75, UnitType.Pixel), HorizontalAlign.Center, "{0:" + System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern + "}", "", true, typeof(DateTime), true);
                wucFileList1.AddField("EndDate", Resource.GetString("SAFTExportLogEndDate"), true, new Unit(75, UnitType.Pixel), HorizontalAlign.Center, "{0:" + System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern + "}", "", true, typeof(DateTime), true);
                wucFileList1.AddField(colExportResult);
                wucFileList1.AddField(colReportRecipients);
                wucFileList1.AddField("UserLogin", Resource.GetString("SAFTExportLogUserLogin"), true, new Unit(100, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(string), true);
                wucFileList1.AddField("TerminalConfigurationCode", Resource.GetString("SAFTExportLogTerminalConfigurationCode"), true, new Unit(70, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(Int32), true);
                // Reads viewSAFTExportLogs ordered by ApplicationDate, with ID as the unique row
                // key that comes back as ItemID in the Select command.
                wucFileList1.InitList("viewSAFTExportLogs"/*Table/View*/, "ApplicationDate"/*Default field to order by*/, "ID"/*Unique ID Field from the Table/View*/, false, false, false, null, 10, new Unit(100, UnitType.Percentage), false, true);
            }

            // Subscribed outside the IsPostBack check because event handlers do not survive
            // between requests, and every bind of the list needs it to draw the download cell.
            wucFileList1.OnRowDataBound += new System.Action<object, GridViewRowEventArgs>(RowDataBound);
        }

        /// <summary>
        /// Runs once per bound row; the record is reloaded from CompanyDatabase by ID, and First
        /// throws if no log with that ID exists.
        /// </summary>
        private void RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DorneTia.SAFTExportLog SAFTExportLog = CompanyDatabase.SAFTExportLogs.Where(sel => (sel.ID == Convert.ToUInt32(DataBinder.Eval(e.Row.DataItem, "ID")))).First();

            // Rows already marked unavailable skip the disk check and get no download cell.
            if (!String.IsNullOrEmpty(SAFTExportLog.Filename) && SAFTExportLog.IsFileAvailable)
            {
                string tmpFilename = SAFTExportLog.Filename;

                // For monthly exports Filename is a format pattern with one file per month; the
                // month of StartDate fills it, so a start in March puts 3 in place of {0}. Only
                // that first month's file is checked below.
                if (SAFTExportLog.ExportPeriod == (byte)eSAFTExportPeriod.Monthly)
                    tmpFilename = String.Format(SAFTExportLog.Filename, SAFTExportLog.StartDate.Month);

                // The file is looked for in the company's SAFT export folder, under a subfolder
                // named by the start year padded to four digits (year 987 gives "0987").
                if (File.Exists(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.ExportsSAFT, CurrentSession.Company.Number, new string[] { String.Format("{0:0000}", SAFTExportLog.StartDate.Year) }, tmpFilename, true)))
                {
                    // Single-file exports get a direct link to the download page with type SAFT
                    // and the log ID, with the file name as tooltip. Monthly exports get an icon
                    // whose click calls ShowSAFTExport with the log ID and stops bubbling, so the
                    // row does not receive the click.
                    if (SAFTExportLog.ExportPeriod != (byte)eSAFTExportPeriod.Monthly)
                        e.Row.Cells[(int)eColumn.SAFTFileDownload].Text = String.Format("<a href='{0}' target='_blank' title='{2}' onclick='HideSAFTExport();'><img src='{1}download.png' border='0' /></a>", string.Format("{0}?type={1}&ID={2}", CurrentSession.Path.HTTP.DownloadPage, (byte)eDownloadType.SAFT, SAFTExportLog.ID), CurrentSession.Style.ImagesPath, tmpFilename);
                    else e.Row.Cells[(int)eColumn.SAFTFileDownload].Text = String.Format("<img src='{0}DocumentIssueExtraContent.png' class='cDocumentIssueExtraContentImage' onclick='event.cancelBubble = true; ShowSAFTExport({1}); return(false);' align='bottom' />", CurrentSession.Style.ImagesPath, SAFTExportLog.ID);
                }
                else
                {
                    // A missing file is recorded on the log, so later binds skip the disk check
                    // and ExportSAFTListFiles refuses the record; SubmitChanges runs once for each
                    // such row.
                    SAFTExportLog.IsFileAvailable = false;
                    CompanyDatabase.SubmitChanges();
                }

            }
        }

        /// <summary>
        /// Always returns true, whatever the command.
        /// </summary>
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.ExtraButton:
                    {
                        // Only the delete button opens a window, a draggable modal showing
                        // ExportSAFTDelete.aspx with this page's operation parameters; every extra
                        // button refreshes the list afterwards.
                        if (ItemID == "ExportSAFTLogDelete")
                        {
                            if (PageOptionAccess.CanDelete)
                            {
                                Window.Open("ExportSAFTLogDelete", "|MenuUtilsExportSAFTLogDeleteTitle", string.Format("{0}ExportSAFTDelete.aspx{1}", CurrentSession.Path.HTTP.LanriVik, GetPageOperationURLParameters("?")), 350, 160, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
                            }
                        }
                        wucFileList1.UpdateFileList(false);
                    }
                    break;

                case wucFileList.eCommandType.Select:
                    {
                        if (PageOptionAccess.CanEdit)
                        {
                            // ItemID is the row's ID key; Convert.ToInt32 throws on non-numeric
                            // text, FirstOrDefault gives null for an unknown ID, and a log without
                            // EventLogID opens nothing.
                            DorneTia.SAFTExportLog objSAFTExportLog = CompanyDatabase.SAFTExportLogs.Where(sel => sel.ID == Convert.ToInt32(ItemID)).FirstOrDefault();

                            if ((objSAFTExportLog != null) && objSAFTExportLog.EventLogID.HasValue)
                                Window.Open("EventViewerEdit", "|EventLogEditTitle", string.Format("LanriVik/EventLogEdit.aspx?id={0}", objSAFTExportLog.EventLogID), 600, 400);
                        }
                    }
                    break;

                default:
                    // Any other command only clears the message panel.
                    wucMessagePanel1.ClearMessage();
                    break;
            }

            return true;
        }
    }
}
