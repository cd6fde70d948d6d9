/*
 * Lets the user export entities to a CSV file, choosing a text encoding and whether to compress,
 * and then offers the result for download. Confirming stores the chosen encoding in the single
 * general configuration row, registers the progress box startup script and hands ExportCSV to
 * Global.CallMethodInANewThread. ExportCSV builds a timestamped temporary path and fills the
 * export settings of a BFImportExport instance. It runs the export on a further thread and polls
 * the shared settings every 100 ms to feed the progress box. It ends either with a download link
 * and file size or, when the export reports an exception, with a logged warning.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Threading;
using System.IO;
using System.Data;
using Web.BusinessFunctions;
using DorneTia;

namespace Web.LanriVik
{
    public partial class EntitiesExport : WebUIBasePage
    {
        #region Public Properties
        public override string PageOptionID { get { return "utilsImportExportEntitiesExport"; } }
        #endregion

        #region Protected Methods
        /// <summary>
        /// The confirm handler is attached and the progress box script function registered before
        /// base.OnInit runs; the theme stylesheet is added afterwards.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // CONTROLS
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;

            // PROGRESS BOX
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "ButtonYes");

            // INIT
            base.OnInit(e);

            // THEME
            AddCSS(CurrentSession.Style.DocumentIssue);
        }
        /// <summary>
        /// Buttons and the encoding list are set up only on the first request, while the Escape key
        /// override is applied on every request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // INIT PAGE
            if (!IsPostBack)
            {
                // CONTROLS
                wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                // Clicking Confirm unhides the overlay and the centred panel in the browser, so
                // the progress display is visible while the server runs the export.
                wucButtonConfirm.OnClick = "document.getElementById('DIVPanelCenteredInWindowOpacy').style.display='block';document.getElementById('DIVPanelCenteredInWindow').style.display='block';";
                wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                // Cancel and the Escape key override further down both run the same window close
                // script.
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // ENCODINGS
                foreach (eEncoding tEncoding in Global.GetAvailableEncodings())
                {
                    // Item text is the enum name and the value is its valued string, which later
                    // goes through Convert.ToByte, so it must be a number in byte range.
                    ddlEncoding.Items.Add(new ListItem(tEncoding.ToString(), tEncoding.AsValuedString()));
                }
                // Preselects the encoding stored in the general configuration, so the last
                // confirmed choice becomes the default.
                Global.SetSafeDropdownValue(ref ddlEncoding, generalConfiguration.CSVEncodingType);

                // IMAGES PATH
                AjaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);

                // DEFAULT FOCUS
                cbCompress.Focus();
            }

            // ESCAPE KEY
            OverrideFormKeyEscape(Window.GetCloseScript());
        }
        /// <summary>
        /// Only the Confirm command does anything; the configuration is saved first and the export
        /// is then handed to ExportCSV through Global.CallMethodInANewThread.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            // CONFIRM
            if (command == "Confirm")
            {
                // SAVE GLOBAL CONFIGURATION
                generalConfiguration = CompanyDatabase.GeneralConfigurations.Single();
                generalConfiguration.CSVEncodingType = Convert.ToByte(ddlEncoding.SelectedValue);
                // Single requires exactly one GeneralConfigurations row and throws otherwise, in
                // which case neither the save nor the export happens.
                CompanyDatabase.SubmitChanges();

                // INIT PROGRESS BOX BUTTON SCRIPT
                ClientScript.RegisterStartupScript(this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), "ButtonYes"), true);

                // EXPORT SELECTED CSV FILE PROCESS
                Global.CallMethodInANewThread(new ThreadStart(ExportCSV));
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Runs on the thread started by the confirm handler and reads the posted values of
        /// cbCompress and ddlEncoding directly; being void, it reports only through ProgressBox and
        /// the log.
        /// </summary>
        private void ExportCSV()
        {
            // VARS
            string errorMessage = "";
            // Stays null unless the export reports an Exception result, so a log entry is written
            // only in that case.
            Exception exception = null;
            string fileName;
            string fullFilename;

            // BUSINESS FUNCTIONS
            BFImportExport bfImportExport = new BFImportExport(CompanyDatabase, CurrentSession.ApplicationInfo, CurrentSession.CompanyCertificationCountry);

            // INIT PROGRESS BOX
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 0, 0, Resource.GetString("EntitiesExportExportingContent"), false, false);

            // CREATE FULL FILENAME
            fileName = string.Format("{0:yyyyMMddHHmmss}_{1}_Entities.csv", DateTime.Now, CurrentSession.TerminalConfiguration.Code);
            // The name joins a yyyyMMddHHmmss timestamp, the terminal code and a fixed suffix,
            // e.g. code T1 gives <timestamp>_T1_Entities.csv, placed in the company's temporary
            // content folder.
            fullFilename = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.Temporary, CurrentSession.Company.Number, fileName);

            // FILL SETTINGS
            bfImportExport.ExportEntitiesSettings = new BFImportExport.cExportEntitiesSettings();
            // This settings object carries the inputs to the export thread and brings back
            // ProgressMaximum, ProgressCurrent, Result, LastException, ResultFullFilename and
            // TotalProcessedSuccessfully to this method.
            bfImportExport.ExportEntitiesSettings.ApplicationInfo = CurrentSession.ApplicationInfo;
            bfImportExport.ExportEntitiesSettings.CompanyCertificationCountry = CurrentSession.CompanyCertificationCountry;
            bfImportExport.ExportEntitiesSettings.WorkingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            bfImportExport.ExportEntitiesSettings.CSVFullFilename = fullFilename;
            bfImportExport.ExportEntitiesSettings.UserAccountID = CurrentSession.UserAccount.ID;
            // The download link below follows ResultFullFilename rather than fullFilename, so
            // whatever file the business function reports is the one offered.
            bfImportExport.ExportEntitiesSettings.Compress = cbCompress.Checked;
            // The same byte value saved to the configuration is cast back to eEncoding and turned
            // into the encoding the export writes with.
            bfImportExport.ExportEntitiesSettings.Encoding = Global.GetEncoding((eEncoding)Convert.ToByte(ddlEncoding.SelectedValue));

            // EXPORT CSV FILE PROCESS
            Thread processExportCSVEntities = Global.CallMethodInANewThread(new ThreadStart(bfImportExport.ProcessExportEntitiesToCSVFile));

            //  EXPORTING CSV FILE PROCESS IN PROGRESS
            while (processExportCSVEntities.IsAlive)
            {
                // Polls the shared counters every 100 ms until the export thread is no longer
                // alive.
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, bfImportExport.ExportEntitiesSettings.ProgressMaximum, bfImportExport.ExportEntitiesSettings.ProgressCurrent, Resource.GetString("EntitiesExportExportingContent"), false, false);
                Thread.Sleep(100);
            }

            // CHECK IF EXPORT RETURNS EXCEPTION
            if (bfImportExport.ExportEntitiesSettings.Result == eImportExportResult.Exception)
            {
                // Only an Exception result counts as failure; any other result falls through to
                // the download branch.
                errorMessage = Resource.GetString("EntitiesExportEndedWithException");
                exception = bfImportExport.ExportEntitiesSettings.LastException;
            }

            // END WITH CSV FILE TO DOWNLOAD
            if (string.IsNullOrEmpty(errorMessage))
            {
                // Read only for its Length, which is shown formatted next to the link.
                FileInfo fileInfo = new FileInfo(bfImportExport.ExportEntitiesSettings.ResultFullFilename);
                // Placeholders: {0} is the download page URL with the byte value of
                // eDownloadType.Temporary and the bare file name, {1} the file name as link text,
                // {2} the images path for the icon, {3} the formatted size.
                string extraInfo = string.Format("<a href='{0}' target='ExportedArticles'><img src='{2}download.png' border='0' align='absmiddle'/>{1}</a> ({3})",
                        string.Format("{0}?type={1}&filename={2}", CurrentSession.Path.HTTP.DownloadPage, (byte)eDownloadType.Temporary, Path.GetFileName(bfImportExport.ExportEntitiesSettings.ResultFullFilename)),
                        Path.GetFileName(bfImportExport.ExportEntitiesSettings.ResultFullFilename),
                        CurrentSession.Style.ImagesPath,
                        Global.GetFormatedMemorySize(Resource, fileInfo.Length, eMemorySizeUnit.Default));
                // The end message includes TotalProcessedSuccessfully, and the extended info
                // holding the link is set to show without user action.
                ProgressBox.End(Page, Resource.GetFormatedString("EntitiesExportEnded", bfImportExport.ExportEntitiesSettings.TotalProcessedSuccessfully), extraInfo, false, true).ShowExtendedAutomatically = true;
                return;
            }
            else
            {
                // LOG EXCEPTION
                if (exception != null)
                {
                    // The formatted exception goes to the log as a warning, while the user sees
                    // only errorMessage with progress values of -1.
                    LogTools.Add(LogTools.eType.Warning, Resource.GetString("EntitiesExportException"), Global.GetFormatedException(exception));
                }

                // END WITH WARNING
                ProgressBox.SetInfo(Page, ProgressBox.eStates.EndedWithWarning, -1, -1, errorMessage, "", false, false, "");
            }
        }
        #endregion
    }
}
