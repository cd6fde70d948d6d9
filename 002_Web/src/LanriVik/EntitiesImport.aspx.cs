/*
 * Lets the user upload a CSV or ZIP file of entities and import it with a chosen text encoding and
 * an Update flag taken from a checkbox. Confirming checks the upload, saves it under a timestamped
 * name in the company's temporary folder, stores that path in importFullFileName, saves the chosen
 * encoding to the general configuration and hands ImportCSV to a new thread. ImportCSV unpacks a
 * ZIP to a CSV, checks the file type, fills the import settings of a BFImportExport instance and
 * runs its import on a further thread, polling progress every 100 ms. It ends with the imported
 * count or a warning that tells a partial import from one that imported nothing.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Threading;
using System.Data;
using System.Data.Linq;
using System.Security.AccessControl;
using Web.BusinessFunctions;
using DorneTia;
using Web.WebUserControls;

namespace Web.LanriVik
{
    public partial class EntitiesImport : WebUIBasePage
    {
        #region Private Variables
        /// <summary>
        /// Set by the confirm handler before ImportCSV is started and read by it, so it must be
        /// assigned first; as a plain field it is not kept across requests.
        /// </summary>
        private string importFullFileName;
        #endregion

        #region Public Properties
        public override string PageOptionID { get { return "utilsImportExportEntitiesImport"; } }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Same order as the export page: handler and progress box script before base.OnInit,
        /// stylesheet after.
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
        /// The first request sets up buttons and encodings and focuses the upload control; Escape
        /// is overridden on every request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // INIT PAGE
            if (!IsPostBack)
            {
                // CONTROLS
                wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonConfirm.OnClick = "document.getElementById('DIVPanelCenteredInWindowOpacy').style.display='block';document.getElementById('DIVPanelCenteredInWindow').style.display='block';";
                wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // ENCODINGS
                foreach (eEncoding tEncoding in Global.GetAvailableEncodings())
                {
                    // Values are the enum's valued strings and must convert with Convert.ToByte
                    // both in the handler and in ImportCSV.
                    ddlEncoding.Items.Add(new ListItem(tEncoding.ToString(), tEncoding.AsValuedString()));
                }
                Global.SetSafeDropdownValue(ref ddlEncoding, generalConfiguration.CSVEncodingType);

                // IMAGES PATH
                AjaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);

                // DEFAULT FOCUS
                fuImportFile.Focus();
            }

            // ESCAPE KEY
            OverrideFormKeyEscape(Window.GetCloseScript());
        }
        /// <summary>
        /// Validation, saving the upload and saving the configuration all happen in this request
        /// before the import thread starts.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            // CONFIRM
            if (command == "Confirm")
            {
                // CHECK SELECTED FILE
                if (!fuImportFile.HasFile || (Global.GetFileType(fuImportFile.FileName) != eFileType.CSV && Global.GetFileType(fuImportFile.FileName) != eFileType.ZIP))
                {
                    // Reached when nothing was posted or Global.GetFileType finds the name is
                    // neither CSV nor ZIP, e.g. notes.txt; the validator is marked invalid and a
                    // warning panel is shown.
                    cvImportFile.IsValid = false;

                    // VALIDATION MESSAGE
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);

                    // Returning here leaves importFullFileName unset, saves nothing and starts no
                    // thread.
                    return;
                }

                // SAVE SELECTED FILE INTO TEMPORARY CONTENT TYPE
                string tempFileName = string.Format("{0:yyyyMMddHHmmss}_{1}_{2}", DateTime.Now, CurrentSession.TerminalConfiguration.Code, fuImportFile.FileName);
                // The stored name is <timestamp>_<terminal code>_ plus the uploaded name, e.g.
                // <timestamp>_T1_clients.zip, keeping the extension so GetFileType gives the same
                // type for the saved path.
                importFullFileName = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.Temporary, CurrentSession.Company.Number, tempFileName);
                // The worker reads this disk copy through importFullFileName rather than the
                // upload control.
                fuImportFile.SaveAs(importFullFileName);

                // SAVE GLOBAL CONFIGURATION
                generalConfiguration = CompanyDatabase.GeneralConfigurations.Single();
                generalConfiguration.CSVEncodingType = Convert.ToByte(ddlEncoding.SelectedValue);
                // Single throws unless exactly one configuration row exists, and then no import
                // starts even though the upload is already saved.
                CompanyDatabase.SubmitChanges();

                // INIT PROGRESS BOX BUTTON SCRIPT
                ClientScript.RegisterStartupScript(this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), "ButtonYes"), true);

                // IMPORT SELECTED CSV FILE PROCESS
                Global.CallMethodInANewThread(new ThreadStart(ImportCSV));
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Runs on the thread started by the confirm handler; an empty errorMessage is the only
        /// condition for going on to the import and for the success ending.
        /// </summary>
        private void ImportCSV()
        {
            // VARS
            string errorMessage = "";
            // Set only when decompression throws or the import reports an Exception result, so a
            // plain format error is not logged.
            Exception exception = null;
            // Starts as the uploaded path and is replaced by the unpacked CSV path when the upload
            // is a ZIP.
            string depurationCSVFullFilename = importFullFileName;

            // BUSINESS FUNCTIONS
            BFImportExport bfImportExport = new BFImportExport(CompanyDatabase, CurrentSession.ApplicationInfo, CurrentSession.CompanyCertificationCountry);

            // INIT PROGRESS BOX
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 0, 0, Resource.GetString("EntitiesImportValidatingContent"), false, false);

            // DECOMPRESS IF ZIP
            if (Global.GetFileType(importFullFileName) == eFileType.ZIP)
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 0, 0, Resource.GetString("ImportDecompressingFile"), false, false);
                // The doubled braces leave a literal {0} in the name pattern, e.g.
                // <timestamp>_T1_{0}, which goes to ZipTools.Decompress with the wanted file type;
                // its returned path replaces depurationCSVFullFilename.
                try
                {
                    // DECOMPRESS AND OVERWRITE CSV FILE
                    depurationCSVFullFilename = ZipTools.Decompress(importFullFileName, string.Format("{0:yyyyMMddHHmmss}_{1}_{{0}}", DateTime.Now, CurrentSession.TerminalConfiguration.Code), eFileType.CSV);
                }
                catch (Exception ex)
                {
                    // After a failure the path is still the ZIP, so the type check below also
                    // fails and replaces this message with the invalid format one, while the
                    // caught exception is still logged.
                    errorMessage = Resource.GetString("ErrorDecompressingFile");
                    exception = ex;
                }
            }

            // CHECK CSV FILE
            if (Global.GetFileType(depurationCSVFullFilename) != eFileType.CSV)
            {
                // Also rejects a path returned by Decompress that is not a CSV.
                errorMessage = Resource.GetString("ErrorImportingInvalidFileFormat");
            }

            // IMPORT SELECTED CSV FILE PROCESS
            if (string.IsNullOrEmpty(errorMessage))
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 0, 0, Resource.GetString("EntitiesImportImportingContent"), false, false);

                // FILL SETTINGS
                bfImportExport.ImportEntitiesSettings = new BFImportExport.cImportEntitiesSettings();
                // As on the export page, this object carries inputs to the import thread and
                // brings back progress counters, Result, LastException and
                // TotalProcessedSuccessfully; unlike export, Company and the Update checkbox value
                // are also supplied.
                bfImportExport.ImportEntitiesSettings.ApplicationInfo = CurrentSession.ApplicationInfo;
                bfImportExport.ImportEntitiesSettings.CompanyCertificationCountry = CurrentSession.CompanyCertificationCountry;
                bfImportExport.ImportEntitiesSettings.WorkingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                bfImportExport.ImportEntitiesSettings.CSVFullFilename = depurationCSVFullFilename;
                bfImportExport.ImportEntitiesSettings.Company = CurrentSession.Company;
                bfImportExport.ImportEntitiesSettings.Update = cbUpdate.Checked;
                bfImportExport.ImportEntitiesSettings.Encoding = Global.GetEncoding((eEncoding)Convert.ToByte(ddlEncoding.SelectedValue));

                //ImportCSVEntitiesFile process
                Thread processImportCSVEntities = Global.CallMethodInANewThread(new ThreadStart(bfImportExport.ProcessImportEntitiesFromCSVFile));

                // IMPORTING CSV FILE PROCESS IN PROGRESS
                while (processImportCSVEntities.IsAlive)
                {
                    // Polls the shared counters every 100 ms while the import thread is alive; on
                    // an Exception result the message then depends on TotalProcessedSuccessfully,
                    // e.g. 40 rows before the failure gives the partial message with 40, while 0
                    // gives the plain exception message.
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, bfImportExport.ImportEntitiesSettings.ProgressMaximum, bfImportExport.ImportEntitiesSettings.ProgressCurrent, Resource.GetString("EntitiesImportImportingContent"), false, false);
                    Thread.Sleep(100);
                }

                // CHECK IF IMPORT RETURNS EXCEPTION
                if (bfImportExport.ImportEntitiesSettings.Result == eImportExportResult.Exception)
                {
                    // END WITH WARNING
                    if (bfImportExport.ImportEntitiesSettings.TotalProcessedSuccessfully > 0)
                    {
                        // SOME PROCESSED BUT THEN AN EXCEPTION OCCURS
                        errorMessage = Resource.GetFormatedString("EntitiesImportImportedPartiallyWithException", bfImportExport.ImportEntitiesSettings.TotalProcessedSuccessfully);
                    }
                    else
                    {
                        // NONE PROCESSED AND AN EXCEPTION OCCURS
                        errorMessage = Resource.GetString("EntitiesImportEndedWithException");
                    }

                    // FOR EXCEPTION
                    exception = bfImportExport.ImportEntitiesSettings.LastException;
                }
            }

            // END WITH INFO
            if (string.IsNullOrEmpty(errorMessage))
            {
                // END WITH INFO
                ProgressBox.End(Page, Resource.GetFormatedString("EntitiesImportEnded", bfImportExport.ImportEntitiesSettings.TotalProcessedSuccessfully), "", false, true);
                // Reaching this branch means the import block ran, so ImportEntitiesSettings has
                // been assigned and its count can be read.
                return;
            }
            else
            {
                // LOG EXCEPTION
                if (exception != null)
                {
                    // Logged as a warning only when an exception was captured; the user sees
                    // errorMessage with progress values of -1.
                    LogTools.Add(LogTools.eType.Warning, Resource.GetString("EntitiesImportException"), Global.GetFormatedException(exception));
                }

                // END WITH WARNING
                ProgressBox.SetInfo(Page, ProgressBox.eStates.EndedWithWarning, -1, -1, errorMessage, "", false, false, "");
            }
        }
        #endregion
    }
}
