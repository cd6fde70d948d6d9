/*
 * Imports articles from an uploaded CSV file, or from a ZIP file that holds one, and reports
 * progress in a progress box. On Confirm the upload is checked and saved to the company's
 * temporary folder, and the chosen encoding is stored in the general configuration. The saved path
 * is kept in importFullFileName, and ImportCSV is then started on its own thread. ImportCSV
 * extracts a ZIP if needed, checks that the result is a CSV and runs BFImportExport on a further
 * thread, polling its progress every 100 ms. It ends with a count of imported articles, a
 * partial-import message or a failure message, and logs any exception.
 */
using System;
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
    public partial class ArticlesImport : WebUIBasePage
    {
        /// <summary>
        /// Set by the Confirm handler before the ImportCSV thread starts, which then reads it; it
        /// holds the full path of the saved upload.
        /// </summary>
        private String importFullFileName;

        #region Initializer

        public override String PageOptionID { get { return "utilsImportExportArticlesImport"; } }

        protected override void OnInit(EventArgs e)
        {
            // The handler is attached during Init so that it is already in place when the Confirm
            // postback event is raised later in the page cycle.
            this.wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            Web.ProgressBox.ProgressMessageBoxJavascriptFunction(this, this.Resource.GetString("ProgressBoxTitle"), "", "ButtonYes");

            base.OnInit(e);

            this.AddCSS(this.CurrentSession.Style.DocumentIssue);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                this.wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                // Shows the overlay panels in the browser before the postback is sent, so the user
                // sees a busy panel during upload and setup.
                this.wucButtonConfirm.OnClick = "document.getElementById('DIVPanelCenteredInWindowOpacy').style.display='block';document.getElementById('DIVPanelCenteredInWindow').style.display='block';";
                this.wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = this.Window.GetCloseScript();

                // The item values are read back with Convert.ToByte in the handler and in
                // ImportCSV, so each must be a byte-sized number.
                foreach (eEncoding e1 in Global.GetAvailableEncodings())
                {
                    this.ddlEncoding.Items.Add(new ListItem(e1.ToString(), e1.AsValuedString()));
                }
                Global.SetSafeDropdownValue(ref this.ddlEncoding, this.generalConfiguration.CSVEncodingType);

                this.AjaxProgress.Src = string.Format("{0}ajaxload2.gif", this.CurrentSession.Style.ImagesPath);

                this.fuImportFile.Focus();
            }

            // Runs on every request, postbacks included, so Escape keeps closing the window.
            this.OverrideFormKeyEscape(this.Window.GetCloseScript());
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm":
                    // A missing file is rejected at HasFile before any type check; otherwise the
                    // type Global.GetFileType gives for the uploaded name must be CSV or ZIP.
                    if (!this.fuImportFile.HasFile
                        ||
                        (
                            Global.GetFileType(this.fuImportFile.FileName) != eFileType.CSV
                            &&
                            Global.GetFileType(this.fuImportFile.FileName) != eFileType.ZIP
                        )
                    )
                    {
                        // Marks the validator invalid and returns before anything is saved, so no
                        // thread starts and the configuration is left unchanged.
                        this.cvImportFile.IsValid = false;
                        this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);
                        return;
                    }

                    // Puts the timestamp and terminal code in front of the uploaded name, so the
                    // later type checks on the saved path see the same file-name ending.
                    String filename = String.Format("{0:yyyyMMddHHmmss}_{1}_{2}", DateTime.Now, this.CurrentSession.TerminalConfiguration.Code, this.fuImportFile.FileName);
                    this.importFullFileName = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.Temporary, this.CurrentSession.Company.Number, filename);
                    // The upload is written to disk here, on the request thread, before ImportCSV
                    // runs.
                    this.fuImportFile.SaveAs(this.importFullFileName);

                    // Stores the chosen encoding so that the next visit preselects it; Single
                    // throws unless the table holds exactly one row.
                    this.generalConfiguration = CompanyDatabase.GeneralConfigurations.Single();
                    this.generalConfiguration.CSVEncodingType = Convert.ToByte(this.ddlEncoding.SelectedValue);
                    this.CompanyDatabase.SubmitChanges();

                    ClientScript.RegisterStartupScript(this.GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), "ButtonYes"), true);
                    Global.CallMethodInANewThread(new System.Threading.ThreadStart(this.ImportCSV));
                    break;
            }
        }

        /// <summary>
        /// Runs on a background thread, and every stage reports through ProgressBox. An empty
        /// strErrorMessage means success so far; the first failure skips the import step.
        /// </summary>
        private void ImportCSV()
        {
            String strErrorMessage = "";
            Exception lastException = null;

            // Starts as the saved upload path and is replaced by the extracted CSV path when the
            // upload is a ZIP.
            String csvFullFilename = this.importFullFileName;

            BFImportExport bfImportExport = new BFImportExport(this.CompanyDatabase, this.CurrentSession.ApplicationInfo, this.CurrentSession.CompanyCertificationCountry);
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 0, 0, Resource.GetString("ArticlesImportValidatingContent"), false, false);

            if (Global.GetFileType(this.importFullFileName) == eFileType.ZIP)
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 0, 0, Resource.GetString("ImportDecompressingFile"), false, false);
                try
                {
                    // The doubled braces leave a literal {0} in the template, for example
                    // <stamp>_T1_{0}, which is passed to ZipTools.Decompress together with the CSV
                    // file type.
                    csvFullFilename = ZipTools.Decompress(this.importFullFileName, String.Format("{0:yyyyMMddHHmmss}_{1}_{{0}}", DateTime.Now, this.CurrentSession.TerminalConfiguration.Code), eFileType.CSV);
                }
                catch (Exception ex)
                {
                    // The exception is kept so that it can be logged at the end.
                    strErrorMessage = this.Resource.GetString("ErrorDecompressingFile");
                    lastException = ex;
                }
            }
            // Also runs after a failed extraction; csvFullFilename then still points at the ZIP,
            // so the message becomes the invalid-format one, while lastException stays set and is
            // still logged.
            if (Global.GetFileType(csvFullFilename) != eFileType.CSV)
            {
                strErrorMessage = this.Resource.GetString("ErrorImportingInvalidFileFormat");
            }

            if (String.IsNullOrEmpty(strErrorMessage))
            {
                Web.ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 0, 0, Resource.GetString("ArticlesImportImportingContent"), false, false);

                // The settings are shared with the worker thread, which writes the progress
                // counters, Result, LastException and TotalProcessedSuccessfully; cbUpdate sets
                // Update.
                bfImportExport.ImportArticlesSettings = new BFImportExport.cImportArticlesSettings()
                {
                    ApplicationInfo = this.CurrentSession.ApplicationInfo,
                    CompanyCertificationCountry = this.CurrentSession.CompanyCertificationCountry,
                    WorkingDateTime = Global.GetCurrentWorkingDateTime(this.generalConfiguration, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Company),
                    CSVFullFilename = csvFullFilename,
                    UserAccountID = CurrentSession.UserAccount.ID,
                    Update = this.cbUpdate.Checked,
                    Resource = this.CompanyResource,
                    Encoding = Global.GetEncoding((eEncoding)Convert.ToByte(this.ddlEncoding.SelectedValue))
                };

                System.Threading.Thread fThreadProcess = Global.CallMethodInANewThread(new System.Threading.ThreadStart(bfImportExport.ProcessImportArticlesFromCSVFile));
                while (fThreadProcess.IsAlive)
                {
                    Web.ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, bfImportExport.ImportArticlesSettings.ProgressMaximum, bfImportExport.ImportArticlesSettings.ProgressCurrent, Resource.GetString("ArticlesImportImportingContent"), false, false);
                    System.Threading.Thread.Sleep(100);
                }
                // An exception after some rows keeps those rows counted: if 40 articles were
                // imported, the partial message is formatted with 40, and with 0 the general
                // failure message is used.
                if (bfImportExport.ImportArticlesSettings.Result == eImportExportResult.Exception)
                {
                    if (bfImportExport.ImportArticlesSettings.TotalProcessedSuccessfully > 0)
                    {
                        strErrorMessage = this.Resource.GetFormatedString("ArticlesImportImportedPartiallyWithException", bfImportExport.ImportArticlesSettings.TotalProcessedSuccessfully);
                    }
                    else
                    {
                        strErrorMessage = this.Resource.GetString("ArticlesImportEndedWithException");
                    }
                    lastException = bfImportExport.ImportArticlesSettings.LastException;
                }
            }

            if (String.IsNullOrEmpty(strErrorMessage))
            {
                // Success reports the worker's count of articles imported without error.
                Web.ProgressBox.End(Page, this.Resource.GetFormatedString("ArticlesImportEnded", bfImportExport.ImportArticlesSettings.TotalProcessedSuccessfully), "", false, true);
            }
            else
            {
                //Warning
                if (lastException != null)
                {
                    // Logs only when an exception was captured, either from extraction or from the
                    // worker.
                    this.LogTools.Add(LogTools.eType.Warning, this.Resource.GetString("ArticlesImportException"), Global.GetFormatedException(lastException));
                }
                // Sends -1 for both progress values together with the EndedWithWarning state.
                Web.ProgressBox.SetInfo(Page, ProgressBox.eStates.EndedWithWarning, -1, -1, strErrorMessage, "", false, false);
            }
        }

        #endregion
    }
}
