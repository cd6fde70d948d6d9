/*
 * Lists download links for the files of one SAFT export log, chosen by the id query string. OnInit
 * loads the record. When the id is missing, invalid or unknown, or the record's file is marked
 * unavailable, it writes a script that asks the parent window to hide this view. DrawLinks runs on
 * every request and writes one link for a single-file export, or one link per month for a monthly
 * export.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using Web.WebUserControls;

namespace Web.LanriVik
{
    public partial class ExportSAFTListFiles : WebUIBasePage
    {
        /// <summary>
        /// Null until LoadSAFTExportLog finds the record; DrawLinks draws nothing while it stays
        /// null.
        /// </summary>
        private DorneTia.SAFTExportLog SAFTExportLog = null;

        protected override void OnInit(EventArgs e)
        {
            wucButtonClose.OnButtonClick += wucButton_OnCommand;
            base.OnInit(e);

            if (!LoadSAFTExportLog())
                Close();
        }

        private bool LoadSAFTExportLog()
        {
            if (Request.QueryString["id"] != null)
            {
                try
                {
                    // A non-numeric id makes Convert.ToInt32 throw inside the try, and the empty
                    // catch turns that into a false result.
                    var query = CompanyDatabase.SAFTExportLogs.Where(sel => sel.ID == Convert.ToInt32(Request.QueryString["id"]));

                    if (query.Any())
                    {
                        SAFTExportLog = query.First();
                        // A record that is found still gives false when its file has been marked
                        // unavailable, as ExportSAFTList does after the file disappears from disk.
                        return SAFTExportLog.IsFileAvailable;
                    }
                }
                catch
                {
                }
            }

            return false;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                wucButtonClose.InitButton("Close", "", wucButton.eType.Normal, wucButton.eState.Enable);
            }

            // Called on postbacks too, since the literal control added to DIVSAFTExportFiles is
            // not kept between requests.
            DrawLinks();

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void DrawLinks()
        {
            if (SAFTExportLog == null)
                return;

            StringBuilder sb = new StringBuilder();
            string fileDownloadNameOnDisk = SAFTExportLog.Filename;
            

            if (SAFTExportLog.ExportPeriod == (byte)eSAFTExportPeriod.Monthly)
                fileDownloadNameOnDisk = String.Format(SAFTExportLog.Filename, SAFTExportLog.StartDate.Month);

            if (File.Exists(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.ExportsSAFT, CurrentSession.Company.Number, new string[] { String.Format("{0:0000}", SAFTExportLog.StartDate.Year) }, fileDownloadNameOnDisk, true)))
            {
                // Only the first month's file is checked, and if it is missing no links are
                // written. For a monthly export from month 3 to month 5, the loop writes three
                // links, each passing its month number to the download page.
                if (SAFTExportLog.ExportPeriod != (byte)eSAFTExportPeriod.Monthly)
                    sb.AppendFormat("<img src='{1}download.png' border='0' /><a href='{0}' target='_blank'>{2}</a><br />", string.Format("{0}?type={1}&ID={2}", CurrentSession.Path.HTTP.DownloadPage, (byte)eDownloadType.SAFT, SAFTExportLog.ID), CurrentSession.Style.ImagesPath, fileDownloadNameOnDisk);
                else
                    for (int i = SAFTExportLog.StartDate.Month; i <= SAFTExportLog.EndDate.Month; i++)
                    {
                        fileDownloadNameOnDisk = String.Format(SAFTExportLog.Filename, i);
                        sb.AppendFormat("<img src='{1}download.png' border='0' /><a href='{0}' target='_blank'>{2}</a><br />", string.Format("{0}?type={1}&ID={2}&month={3}", CurrentSession.Path.HTTP.DownloadPage, (byte)eDownloadType.SAFT, SAFTExportLog.ID, i), CurrentSession.Style.ImagesPath, fileDownloadNameOnDisk);
                    }
            }

            DIVSAFTExportFiles.Controls.Add(new System.Web.UI.LiteralControl(sb.ToString()));
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Close")
                Close();
        }

        private void Close()
        {
            // This only writes the script into the response; the page lifecycle continues after
            // it.
            Response.Write("<script>parent.HideSAFTExport();</script>");
        }
    }
}
