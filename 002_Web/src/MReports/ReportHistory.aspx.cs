/*
 * Shows a paged list of previously generated reports and reopens one on request. On first load the
 * page defines the list's columns and initialises the list. The list's command event goes to a
 * handler that, for a selected row, loads the history record and works out its file on disk and
 * its download link from the stored location. If that file still exists the report opens in a new
 * window, otherwise a warning is shown.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using Web.WebUserControls;

namespace Web.MReports
{
    public partial class ReportHistory : WebUIBasePage
    {
        public override string PageOptionID
        {
            get { return "reportHistory"; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

			// Subscribed on every request, because event handlers are not kept between postbacks.
			wucFileList1.OnCommand += wucFileList1_ControlCommand;			
		}

		protected void Page_Load(object sender, EventArgs e)
		{
            // Cleared on every request so a file-not-found warning shows only on the response that
            // raised it.
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                // Hidden integer ID column; the handler parses ItemID back to an int and matches
                // it against the record ID.
                wucFileList1.AddField(new WebUserControls.cListField
                {
                    DataField = "ID",
                    Visible = false,
                    FieldType = typeof(int)
                });

                wucFileList1.AddField("ReportDate", Resource.GetString("ReportHistoryDate"), true, new Unit(110, UnitType.Pixel), HorizontalAlign.Center, "{0:d} {0:t}", "", true, typeof(DateTime), true);
                wucFileList1.AddField("Designation", Resource.GetString("ReportHistoryDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);
                wucFileList1.AddField("TerminalConfigurationCode", Resource.GetString("ReportHistoryTerminalConfiguration"), true, new Unit(60, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(int), true);
                wucFileList1.AddField("UserLogin", Resource.GetString("ReportHistoryUserAccount"), true, new Unit(70, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(string), true);

                // Columns are defined only on first load, and the list opens on its last page
                // rather than its first.
                wucFileList1.StartFromLastPage = true;
                wucFileList1.InitList("viewReportHistories", "ReportDate", "ID", false, false, true, null, 10, System.Web.UI.WebControls.Unit.Percentage(100), false, true);
            }
        }

		private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
		{
		    switch (command)
		    {
		        case wucFileList.eCommandType.Select:
		            // A null result (no record with that ID) falls through to the break with no
		            // message shown.
		            var reportHistory = CompanyDatabase.ReportHistories.Where(rh => rh.ID == Convert.ToInt32(ItemID)).FirstOrDefault();
		            string fullFilePath = "";
		            string httpLink = "";
                    if (reportHistory != null)
		            {
                        // FileLocation picks both the disk folder and the download type; any other
                        // value leaves fullFilePath empty, so File.Exists is false and the warning
                        // is shown.
                        switch ((eReportHistoryFileLocation)reportHistory.FileLocation)
                        {
                            case eReportHistoryFileLocation.Temporary:
                                fullFilePath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.Temporary,
                                    CurrentSession.Company.Number,
                                    reportHistory.TemporaryFilename);
                                httpLink = $"{CurrentSession.Path.HTTP.DownloadPage}?type={(byte) eDownloadType.Temporary}&filename={reportHistory.TemporaryFilename}";
                                break;
                            case eReportHistoryFileLocation.Exports:
                                fullFilePath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.Exports,
                                    CurrentSession.Company.Number,
                                    reportHistory.TemporaryFilename);
                                httpLink = $"{CurrentSession.Path.HTTP.DownloadPage}?type={(byte) eDownloadType.ExportedReport}&filename={reportHistory.TemporaryFilename}";
                                break;
                        }

                        if (File.Exists(fullFilePath))
                        {
                            ReportTools.ReportMethods report = new ReportTools.ReportMethods();
                            // The window name carries ItemID, so each history entry opens in its
                            // own window.
                            report.OpenReportWindow(this, "ViewReportHistory"+ItemID, reportHistory.Designation, httpLink, false, false);
                        }
                        else
                            wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Warning,
                                Resource.GetString("MessageTitleAttention"),
                                Resource.GetString("ReportHistoryFileNotFound"), false);
                    }
                    break;
		        case wucFileList.eCommandType.Exit:
                    Window.Close();
		            break;
		        default:
                    wucMessagePanel1.ClearMessage();
                    break;
		    }

            // Returns true for every command.
            return true;
		}
	}
}
