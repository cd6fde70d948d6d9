/*
 * Exports all articles to a CSV file in the company's temporary folder and shows the user a
 * download link when it finishes. The first request fills the encoding list and preselects the
 * stored encoding. Confirm saves the chosen encoding to the single general-configuration row,
 * registers the progress-box startup script and starts ExportCSV on its own thread. ExportCSV
 * gives the settings to BFImportExport, runs the export on a further thread and polls its progress
 * every 100 ms. It ends either with a download link or with a warning and a log entry.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web;
using Web.BusinessFunctions;
using Web.WebUserControls;
using DorneTia;

namespace Web.LanriVik
{
    public partial class ArticlesExport : WebUIBasePage
    {
        #region Initializer

        public override String PageOptionID { get { return "utilsImportExportArticlesExport"; } }

        protected override void OnInit(EventArgs e)
        {
            // The handler is attached during Init so that it is already in place when the Confirm
            // postback event is raised later in the page cycle.
            this.wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            // The button name "ButtonYes" given here is the same one passed to the startup script
            // registered at Confirm.
            Web.ProgressBox.ProgressMessageBoxJavascriptFunction(this, this.Resource.GetString("ProgressBoxTitle"), "", "ButtonYes");

            base.OnInit(e);

            this.AddCSS(this.CurrentSession.Style.DocumentIssue);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Items are added only on the first request; with view state the list survives
            // postbacks, so filling it again on every postback would duplicate the entries.
            if (!this.IsPostBack)
            {
                this.wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                // Shows the overlay panels in the browser before the postback is sent, so the user
                // sees a busy panel while the server handles Confirm.
                this.wucButtonConfirm.OnClick = "document.getElementById('DIVPanelCenteredInWindowOpacy').style.display='block';document.getElementById('DIVPanelCenteredInWindow').style.display='block';";
                this.wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = this.Window.GetCloseScript();

                // Each item shows the enum name and stores AsValuedString as its value; Confirm
                // and ExportCSV read it back with Convert.ToByte, so the value must be a
                // byte-sized number.
                foreach (eEncoding e1 in Global.GetAvailableEncodings())
                {
                    this.ddlEncoding.Items.Add(new ListItem(e1.ToString(), e1.AsValuedString()));
                }
                // Preselects the encoding saved by the last Confirm.
                Global.SetSafeDropdownValue(ref this.ddlEncoding, this.generalConfiguration.CSVEncodingType);

                this.AjaxProgress.Src = string.Format("{0}ajaxload2.gif", this.CurrentSession.Style.ImagesPath);

                this.cbCompress.Focus();
            }

            // Runs on every request, postbacks included, so Escape keeps closing the window.
            this.OverrideFormKeyEscape(this.Window.GetCloseScript());
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm":
                    // Reloads the configuration row before changing it; Single throws if the table
                    // holds zero rows or more than one.
                    this.generalConfiguration = CompanyDatabase.GeneralConfigurations.Single();
                    this.generalConfiguration.CSVEncodingType = Convert.ToByte(this.ddlEncoding.SelectedValue);
                    this.CompanyDatabase.SubmitChanges();

                    // The progress box opens from the response of this postback, and the export
                    // runs on a separate thread, so the response is not held back until the file
                    // is finished.
                    ClientScript.RegisterStartupScript(this.GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), "ButtonYes"), true);
                    Global.CallMethodInANewThread(new System.Threading.ThreadStart(this.ExportCSV));
                    break;
            }
        }

        /// <summary>
        /// Runs on a background thread. It reports each stage through ProgressBox and turns the
        /// worker's Result into either a success message with a link or a warning.
        /// </summary>
        private void ExportCSV()
        {
            String strErrorMessage = "";
            Exception lastException = null;

            BFImportExport bfImportExport = new BFImportExport(this.CompanyDatabase, this.CurrentSession.ApplicationInfo, this.CurrentSession.CompanyCertificationCountry);
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 0, 0, Resource.GetString("ArticlesExportExportingContent"), false, false);

            // The name is a 14-digit timestamp, the terminal code and a fixed suffix, for example
            // <stamp>_T1_Articles.csv for terminal T1.
            String csvFilename = String.Format("{0:yyyyMMddHHmmss}_{1}_Articles.csv", DateTime.Now, this.CurrentSession.TerminalConfiguration.Code);
            String csvFullFilename = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.Temporary, this.CurrentSession.Company.Number, csvFilename);

            // The worker thread and this thread share this settings object: the worker writes
            // ProgressMaximum, ProgressCurrent, Result, LastException and ResultFullFilename, and
            // this method reads them.
            bfImportExport.ExportArticlesSettings = new BFImportExport.cExportArticlesSettings()
            {
                ApplicationInfo = this.CurrentSession.ApplicationInfo,
                CompanyCertificationCountry = this.CurrentSession.CompanyCertificationCountry,
                WorkingDateTime = Global.GetCurrentWorkingDateTime(this.generalConfiguration, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Company),
                CSVFullFilename = csvFullFilename,
                UserAccountID = CurrentSession.UserAccount.ID,
                Compress = this.cbCompress.Checked,
                Encoding = Global.GetEncoding((eEncoding)Convert.ToByte(this.ddlEncoding.SelectedValue))
            };

            // Polls the worker until it exits and copies its progress counters into the progress
            // box on each pass.
            System.Threading.Thread fThreadProcess = Global.CallMethodInANewThread(new System.Threading.ThreadStart(bfImportExport.ProcessExportArticlesToCSVFile));
            while (fThreadProcess.IsAlive)
            {
                Web.ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, bfImportExport.ExportArticlesSettings.ProgressMaximum, bfImportExport.ExportArticlesSettings.ProgressCurrent, Resource.GetString("ArticlesExportExportingContent"), false, false);
                System.Threading.Thread.Sleep(100);
            }
            // Only the Exception result counts as a failure; every other result goes to the
            // success branch.
            if (bfImportExport.ExportArticlesSettings.Result == eImportExportResult.Exception)
            {
                strErrorMessage = this.Resource.GetString("ArticlesExportEndedWithException");
                lastException = bfImportExport.ExportArticlesSettings.LastException;
            }

            if (String.IsNullOrEmpty(strErrorMessage))
            {
                // Uses ResultFullFilename, which the worker sets, rather than the csvFullFilename
                // built above, both for the link and for the size.
                FileInfo fileinfoResultFullFilename = new FileInfo(bfImportExport.ExportArticlesSettings.ResultFullFilename);
                // Placeholders: {0} is the download URL with the Temporary type byte and the bare
                // file name, {1} the file name, {2} the images path, {3} the formatted file size.
                String linkDownload = String.Format("<a href='{0}' target='ExportedArticles'><img src='{2}download.png' border='0' align='absmiddle'/>{1}</a> ({3})",
                    String.Format("{0}?type={1}&filename={2}", CurrentSession.Path.HTTP.DownloadPage, (byte)eDownloadType.Temporary, Path.GetFileName(bfImportExport.ExportArticlesSettings.ResultFullFilename)),
                    Path.GetFileName(bfImportExport.ExportArticlesSettings.ResultFullFilename),
                    this.CurrentSession.Style.ImagesPath,
                    Global.GetFormatedMemorySize(Resource, fileinfoResultFullFilename.Length, eMemorySizeUnit.Default)
                );
                // The link is passed as the extended content of the end message, and
                // ShowExtendedAutomatically is set on the object that End returns.
                Web.ProgressBox.End(Page, this.Resource.GetFormatedString("ArticlesExportEnded", bfImportExport.ExportArticlesSettings.TotalProcessedSuccessfully), linkDownload, false, true).ShowExtendedAutomatically = true;
            }
            else
            {
                //Warning
                if (lastException != null)
                {
                    // Writes a log entry only when the worker recorded an exception; the user sees
                    // just the resource message.
                    this.LogTools.Add(LogTools.eType.Warning, this.Resource.GetString("ArticlesExportException"), Global.GetFormatedException(lastException));
                }
                // Sends -1 for both progress values together with the EndedWithWarning state.
                Web.ProgressBox.SetInfo(Page, ProgressBox.eStates.EndedWithWarning, -1, -1, strErrorMessage, "", false, false);
            }
        }

        #endregion
    }
}
