/*
 * Uploads an inventory import file, saves it under the company's temporary content path, and runs
 * the import on background threads while a progress box reports on it. During OnInit the page
 * reads the inventory header from session and closes the window when there is none. The confirm
 * handler checks the upload and its file type, saves the file, registers the progress box script
 * and starts ImportInventory on a new thread. ImportInventory starts the business import on a
 * second thread and polls its progress every 100 ms. It passes a user cancel on to the import,
 * then turns the final result into a success message or a logged warning.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using DorneTia;
using Web.BusinessFunctions;
using System.Threading;
using System.Xml;

namespace Web.MTransactions
{
    /// <summary>
    /// One inventory line being edited: each ID field is paired with its loaded entity, alongside a
    /// unit conversion value, the previous and new quantities and optional cost prices. The batch
    /// page reads it from session key "InventoryDetail" and writes the chosen batch back into it.
    /// </summary>
    public class cEditingInventoryDetail
    {
        public int ID;
        public int ArticleID;
        public Article Article;
        public int? ArticleMatrixID;
        public ArticleMatrix ArticleMatrix;
        public int? ArticleIssueNumberID;
        public ArticleIssueNumber ArticleIssueNumber;
        /// <summary>
        /// After a confirm, the batch page sets this to ArticleBatch.ID, keeping the two in step.
        /// </summary>
        public int? ArticleBatchID;
        public ArticleBatch ArticleBatch;
        public int? ArticleSerialNumberID;
        public ArticleSerialNumber ArticleSerialNumber;
        public int UnitID;
        public DorneTia.Unit Unit;
        public double UnitAbsoluteValue;
        public double PreviousQuantity;
        public double NewQuantity;
        public decimal? AverageCostPrice;
        public decimal? GrossCostPrice;
        public decimal? NetCostPrice;
    }

    public partial class InventoryEditImportFile : WebUIBasePage
    {
        /// <summary>
        /// Filled from session by LoadInventory during OnInit; ImportInventory reads its ID, so the
        /// import needs it to be non-null.
        /// </summary>
        private InventoryHeader InventoryHeader;

        private XMLTools xmlTools = new XMLTools();
        private XmlDocument xmlDoc = new XmlDocument();
        /// <summary>
        /// Set by the confirm handler just before the import thread starts, then read on that
        /// thread as the file to import.
        /// </summary>
        private string strImportFullFileName;
        private eFileType importFileType;
        private HttpRequest PageRequest;
        /// <summary>
        /// Copied from Window.ParentID on the request thread; ImportInventory uses it to run
        /// RefreshInventoryContent() in the parent window once the import ends.
        /// </summary>
        private string InventoryWindowID;

        public override string PageOptionID 
        {
            get
            {
                return "transactionInventoryImportFile";
            }
        }

        /// <summary>
        /// The confirm handler and the progress box script are set up before base.OnInit.
        /// LoadInventory runs last, so a missing inventory closes the window at this early stage.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, this.Resource.GetString("ProgressBoxTitle"), "", "ButtonYes");
            base.OnInit(e);
            this.AddCSS(this.CurrentSession.Style.DocumentIssue);

            this.LoadInventory();
        }

        /// <summary>
        /// Takes the header from session key "Inventory"; when the key is empty the window is
        /// closed and InventoryHeader stays null.
        /// </summary>
        private void LoadInventory()
        {
            if (Session["Inventory"] != null)
            {
                this.InventoryHeader = (InventoryHeader)Session["Inventory"];
            }

            if (this.InventoryHeader == null)
            {
                this.Window.Close();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                this.wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                // On the client, clicking confirm shows the two centered overlay panels at once,
                // before the postback comes back.
                this.wucButtonConfirm.OnClick = "document.getElementById('DIVPanelCenteredInWindowOpacy').style.display='block';document.getElementById('DIVPanelCenteredInWindow').style.display='block';";
                this.wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = Window.GetCloseScript();

                this.AjaxProgress.Src = string.Format("{0}ajaxload2.gif", this.CurrentSession.Style.ImagesPath);
                this.fuImportFile.Focus();
            }
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                // Without a file, the validator is marked invalid and a warning is shown; nothing
                // is saved and no thread starts.
                if (!this.fuImportFile.HasFile)
                {
                    this.cvImportFile.IsValid = false;
                    this.wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, this.Resource.GetString("MessageTitleAttention"), this.Resource.GetString("ValidationGeneralMessage"), false);
                    return;
                }

                // The type is worked out from the file name alone, then checked against the types
                // the import accepts.
                this.importFileType = Global.GetFileType(this.fuImportFile.FileName);
                if (!BFImportExport.IsValidInventoryImportFileType(this.importFileType))
                {
                    this.cvImportFile.IsValid = false;
                    this.wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, this.Resource.GetString("MessageTitleAttention"), this.Resource.GetString("InventoryEditImportFileInvalidFileFormat"), false);
                    return;
                }

                // The path is built from the company number and the uploaded file name, so two
                // uploads with the same name for one company share one path.
                this.strImportFullFileName = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.Temporary, this.CurrentSession.Company.Number, this.fuImportFile.FileName);
                this.fuImportFile.SaveAs(this.strImportFullFileName);


                // Opens the progress box on the client when this response renders; the worker
                // thread then updates it through ProgressBox.SetInfo.
                ClientScript.RegisterStartupScript(this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), "ButtonYes"), true);

                // These values are copied on the request thread before the worker starts; the
                // worker uses InventoryWindowID.
                this.PageRequest = this.Page.Request;
                this.InventoryWindowID = this.Window.ParentID;
                // The import runs off the request thread so this postback can return while the
                // progress box keeps polling.
                Global.CallMethodInANewThread(new ThreadStart(this.ImportInventory));
            }
        }

        private void ImportInventory()
        {
            string message = "";
            string messageDetail = "";
            BFImportExport bfImportExport;
            Thread threadImportInventory;

            // The initial state carries the closing script: refresh the parent inventory and close
            // this window. Setting WindowIDToExecuteJavascript makes that script run in the parent
            // window.
            ProgressBox.cInfo progressInfo = ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 0, 0, this.Resource.GetString("InventoryImportInitializing"), true, true, "RefreshInventoryContent();" + Window.GetCleanCloseScript(this.Window.ID));
            progressInfo.WindowIDToExecuteJavascript = this.Window.ParentID;

            bfImportExport = new BFImportExport(this.CompanyDatabase, this.CurrentSession.ApplicationInfo, this.CurrentSession.CompanyCertificationCountry);
            // This settings object is shared with the import thread: it carries the inputs in, and
            // progress, the cancel flag, the result, the log and any exception out.
            bfImportExport.ImportInventorySettings = new BFImportExport.cImportInventorySettings
            {
                FileName = this.strImportFullFileName,
                FileType = this.importFileType,
                WorkingDateTime = Global.GetCurrentWorkingDateTime(this.generalConfiguration, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Company),
                Resource = this.Resource,
                InventoryHeaderID = this.InventoryHeader.ID,
                UserAccountID = this.CurrentSession.UserAccount.ID
            };

            // ProcessImportInventory runs on its own thread, while this thread only watches it.
            threadImportInventory = Global.CallMethodInANewThread(new ThreadStart(bfImportExport.ProcessImportInventory));

            // While the import is alive, ProgressMaximum and ProgressCurrent are copied to the
            // progress box every 100 ms. A cancel from the user is turned into the Canceled flag
            // on the shared settings.
            while (threadImportInventory.IsAlive)
            {
                //update progress control                
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, bfImportExport.ImportInventorySettings.ProgressMaximum, bfImportExport.ImportInventorySettings.ProgressCurrent, this.Resource.GetString("InventoryImportingContent"), false, false);

                Thread.Sleep(100);

                if (progressInfo.State == ProgressBox.eStates.Canceled)
                {
                    bfImportExport.ImportInventorySettings.Canceled = true;
                }
            }

            // Each error result sets a message and its detail. The default branch, which covers
            // full success and any result not listed, leaves message empty.
            switch (bfImportExport.ImportInventorySettings.Result)
            {
                case eImportInventoryResult.PartiallyImported:
                    message = this.Resource.GetString("InventoryEditImportResultPartially");
                    messageDetail = bfImportExport.ImportInventorySettings.Log;
                    break;
                case eImportInventoryResult.InventoryHeaderNotFound:
                    message = this.Resource.GetString("InventoryImportError");
                    messageDetail = this.Resource.GetFormatedString("InventoryImportErrorInventoryHeaderNotFound", bfImportExport.ImportInventorySettings.InventoryHeaderID);
                    break;
                case eImportInventoryResult.ErrorOpeningXML:
                    message = this.Resource.GetFormatedString("ErrorOpeningXML", System.IO.Path.GetFileName(bfImportExport.ImportInventorySettings.FileName));
                    messageDetail = Global.GetFormatedException(bfImportExport.ImportInventorySettings.Exception);
                    break;
                case eImportInventoryResult.ErrorValidatingXML:
                    message = this.Resource.GetFormatedString("ErrorValidatingXML", System.IO.Path.GetFileName(bfImportExport.ImportInventorySettings.FileName));
                    // A list of validation errors takes priority over the exception; with neither,
                    // messageDetail stays empty.
                    if (bfImportExport.ImportInventorySettings.XMLValidationErrors.Count > 0)
                    {
                        messageDetail = string.Join(Environment.NewLine, bfImportExport.ImportInventorySettings.XMLValidationErrors.ToArray());
                    }
                    else if (bfImportExport.ImportInventorySettings.Exception != null)
                    {
                        messageDetail = Global.GetFormatedException(bfImportExport.ImportInventorySettings.Exception);
                    }

                    break;
                case eImportInventoryResult.ErrorOpeningTextFile:
                    message = this.Resource.GetFormatedString("ErrorOpeningTextFile", System.IO.Path.GetFileName(bfImportExport.ImportInventorySettings.FileName));
                    messageDetail = Global.GetFormatedException(bfImportExport.ImportInventorySettings.Exception);
                    break;
                default:
                    break;
            }

            // A cancel keeps any error message already chosen, otherwise it falls back to the
            // partial-import text. The "canceled by user" line is put in front of the detail, so a
            // cancel after ErrorOpeningXML shows that XML message with the cancel line first.
            if (bfImportExport.ImportInventorySettings.Canceled)
            {
                if (string.IsNullOrEmpty(message))
                {
                    message = this.Resource.GetString("InventoryEditImportResultPartially");
                }
                messageDetail = this.Resource.GetString("InventoryCanceledByUser") + Environment.NewLine + messageDetail;
            }

            string cleanConnect = this.Window.GetExecuteJavascript(InventoryWindowID, "RefreshInventoryContent();", Window.ID);

            // An empty message means success. Otherwise the warning is logged, with line breaks
            // turned into <br />, and the progress box ends with -1, -1 and the detail text.
            if (string.IsNullOrEmpty(message))
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Ended, 0, 0, this.Resource.GetString("InventoryEditImportSucessfully"), false, true, cleanConnect);
            }
            else
            {
                this.LogTools.Add(LogTools.eType.Warning, message, messageDetail.Replace(Environment.NewLine, "<br />"));
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.EndedWithWarning, -1, -1, message, messageDetail, false, true, cleanConnect);
            }            
        }
        
    }
}
