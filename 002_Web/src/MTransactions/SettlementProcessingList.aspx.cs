/*
 * Loads the settlements due on a process date into the session, lists them in a wucFileList grid
 * with a status drop-down on each row, and processes them on a separate thread when the user
 * confirms. The cached SettlementsToProcess object is the shared state: postbacks, the grid's data
 * source and the worker all read that one session instance, so status choices and Processed flags
 * persist between requests. OnInit loads the list and wires each drop-down before Page_Load builds
 * the columns. A drop-down change writes "ID|status" into a hidden field and posts back through
 * lbChangeProcessStatus. Processing reports through ProgressBox and is guarded per company by
 * Global.CompanyProcessing.Settlements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DorneTia;
using Web.BusinessFunctions;
using Web.WebUserControls;
using Unit = System.Web.UI.WebControls.Unit;


namespace Web.MTransactions
{
    public class SettlementProcessingList : WebUIBasePage
    {
        /// <summary>
        /// This is the session key under which the loaded settlements are kept across requests.
        /// </summary>
        public static string SESSION_NAME_SETTLEMENTS_TO_PROCESS = "SettlementsToProcess";

        /// <summary>
        /// These are indexes into e.Row.Cells. BaseDocumentTotal is the ninth AddField call in
        /// Page_Load yet has index 9, so the cell positions depend on how wucFileList lays out its
        /// grid. Adding or reordering fields means updating these values.
        /// </summary>
        private class eColumn
        {
            public const int BaseDocumentTotal = 9;
            public const int ProcessStatus = 10;
        }

        public BFSettlement.cSettlementsToProcess SettlementsToProcess;
        private HttpRequest PageRequest;

        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected Label lblLeaveDocumentsOpen;
        protected CheckBox cbLeaveDocumentsOpen;
        protected wucFileList wucFileList1;
        protected wucMessagePanel wucMessagePanel1;
        protected UpdatePanel UpdatePanel1;
        protected LinkButton lbChangeProcessStatus;
        protected HiddenField hfSettlementToProcessID;

        /// <summary>
        /// InitList names this property as the list's data source. The getter reloads without
        /// forcing, so it returns the session-held instance rather than re-querying.
        /// </summary>
        public Dictionary<int, BFSettlement.cSettlementToProcess>.ValueCollection SettlementsToProcessListValues
        {
            get
            {
                LoadSettlementsToProcess(false);
                return SettlementsToProcess.List.Values;
            }
        }

        /// <summary>
        /// On the first request the load is forced, which discards any stale session copy. On
        /// postbacks the session copy is reused, so status edits survive. The onchange script sets
        /// the hidden field to "ID|value" (for example "42|1"), raises the lbChangeProcessStatus
        /// postback, and returns false to stop further handling.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            wucFileList1.OnCommand += wucFileList1_ControlCommand;
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
            LoadSettlementsToProcess(!IsPostBack);
            foreach (BFSettlement.cSettlementToProcess settlementToProcess in SettlementsToProcess.List.Values)
            {
                settlementToProcess.ddlProcessStatus.Attributes.Add("onchange", string.Format("document.getElementById('{0}').value='{1}|'+this.options[this.selectedIndex].value;{2};return(false);", hfSettlementToProcessID.ClientID, settlementToProcess.ID, Page.ClientScript.GetPostBackEventReference(lbChangeProcessStatus, "")));
            }
        }

        /// <summary>
        /// Queries only when the session holds nothing or ForceLoad is true; otherwise it restores
        /// the cached collection. The process date defaults to the current working date and is
        /// replaced by the year, month and day query values when they form a valid date.
        /// </summary>
        private void LoadSettlementsToProcess(bool ForceLoad = false)
        {
            if (Session[SESSION_NAME_SETTLEMENTS_TO_PROCESS] == null || ForceLoad)
            {
                DateTime processDate = Global.GetCurrentWorkingDateTime(CompanyDatabase.GeneralConfigurations.First(), CurrentSession.TerminalConfiguration, CurrentSession.Company);
                try
                {
                    // A missing value converts to 0 and a non-numeric one throws FormatException.
                    // Either case, like an out-of-range combination such as a day past the month's
                    // end, makes the DateTime constructor or the conversion throw. The empty catch
                    // then keeps the working date.
                    processDate = new DateTime(Convert.ToInt32(Request.QueryString["year"]), Convert.ToInt32(Request.QueryString["month"]), Convert.ToInt32(Request.QueryString["day"]));
                }
                catch
                {
                }
                SettlementsToProcess = new BFSettlement(CompanyDatabase).GetSettlementsToProcess(this, processDate);
                // The fresh result replaces the session copy, so later requests and the worker
                // thread see the same objects.
                Session[SESSION_NAME_SETTLEMENTS_TO_PROCESS] = SettlementsToProcess;
                return;
            }
            SettlementsToProcess = (BFSettlement.cSettlementsToProcess)Session[SESSION_NAME_SETTLEMENTS_TO_PROCESS];
        }

        /// <summary>
        /// Columns, the Confirm button and focus are set up only on the first request. The Confirm
        /// button appears only when at least one settlement was found; otherwise a warning is shown
        /// instead.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();
            if (!IsPostBack)
            {
                if (SettlementsToProcess.List.Values.Any())
                {
                    wucFileList1.AddExtraButton(Resource.GetString("SettlementProcessConfirm"), "Confirm", new Unit(90d, UnitType.Pixel), 0, wucFileList.eExtraButtonAlign.Right);
                }
                else
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("SettlementProcessNoSettlementsFound"), false);
                }

                wucFileList1.AddField(new cListField() { DataField = "ID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField("ProcessDate", Resource.GetString("SettlementProcessDate"), false, new Unit(70d, UnitType.Pixel), HorizontalAlign.Center, "{0:d}", "", true, typeof(DateTime), false);
                wucFileList1.AddField("SettlementCode", Resource.GetString("SettlementCode"), false, new Unit(75d, UnitType.Pixel), HorizontalAlign.Left, "", "", true, typeof(string), false);
                wucFileList1.AddField("SettlementDesignationForList", Resource.GetString("SettlementDesignation"), false, new Unit(110d, UnitType.Pixel), HorizontalAlign.Left, "", "", true, typeof(string), false);
                wucFileList1.AddField("EntityCode", Resource.GetString("SettlementEntityCode"), false, new Unit(55d, UnitType.Pixel), HorizontalAlign.Right, "", "", true, typeof(string), false);
                wucFileList1.AddField("EntityName", Resource.GetString("EntityName"), false, new Unit(150d, UnitType.Pixel), HorizontalAlign.Left, "", "", true, typeof(string), false);
                wucFileList1.AddField("BaseDocumentInformation", Resource.GetString("SettlementProcessBaseDocumentInformation"), false, new Unit(150d, UnitType.Pixel), HorizontalAlign.Left, "", "", true, typeof(string), false);
                wucFileList1.AddField("BaseDocumentCurrencyCode", Resource.GetString("SettlementProcessBaseDocumentCurrencyCode"), false, new Unit(40d, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(string), false);

                // The total column is unbound and drawn by event, so CellDataBound fills its text
                // formatted with the currency's decimals.
                cListField baseDocumentTotalField = wucFileList1.AddField("BaseDocumentTotal", Resource.GetString("SettlementProcessBaseDocumentTotal"), false, new Unit(90d, UnitType.Pixel), HorizontalAlign.Right, "", "", true, typeof(string), false);
                baseDocumentTotalField.CellDrawEvent = true;
                baseDocumentTotalField.Bounded = false;

                // The status cell receives a drop-down control rather than text. ClickEvent is
                // off, so using the drop-down does not also fire a row click.
                cListField processStatusField = wucFileList1.AddField("ProcessStatus", Resource.GetString("SettlementProcessStatus"), false, new Unit(80d, UnitType.Pixel), HorizontalAlign.Left, "", "", true, typeof(string), false);
                processStatusField.ClickEvent = false;
                processStatusField.CellDrawEvent = true;
                processStatusField.Bounded = false;

                // The page instance ASP.NET creates is a generated subclass of this class, so
                // BaseType names this class, where the data-source property lives.
                wucFileList1.strContextTypeName = GetType().BaseType.FullName;
                wucFileList1.InitList("SettlementsToProcessListValues", "ProcessDate", "ID", false, false, false, null, 10, new Unit(100d, UnitType.Percentage), false, true, "");
                cbLeaveDocumentsOpen.Focus();
            }
            // Event subscriptions do not persist across requests, so this handler is attached on
            // every request, including postbacks.
            wucFileList1.OnCellDataBound += CellDataBound;
        }

        /// <summary>
        /// Finds the settlement by the row's ID and skips rows with no matching settlement. The
        /// drop-down added to the status cell is the same control instance held in the session
        /// object, so its selection carries across postbacks.
        /// </summary>
        private void CellDataBound(object sender, GridViewRowEventArgs e, TableCell cell, string rowID, string columnID, string format, string value)
        {
            BFSettlement.cSettlementToProcess settlementToProcess = SettlementsToProcess.GetFromID(Convert.ToInt32(DataBinder.Eval(e.Row.DataItem, "ID")));
            if (settlementToProcess == null)
                return;

            switch (columnID)
            {
                case "BaseDocumentTotal":
                    e.Row.Cells[eColumn.BaseDocumentTotal].Text = settlementToProcess.BaseDocumentTotal.ToString(Global.GetValueStringFormat(settlementToProcess.BaseDocumentCurrency.DocumentDecimals, true));
                    break;
                case "ProcessStatus":
                    e.Row.Cells[eColumn.ProcessStatus].Controls.Add(settlementToProcess.ddlProcessStatus);
                    break;
            }
        }

        /// <summary>
        /// Splits the hidden field set by the onchange script. For example, "42|2" sets settlement
        /// 42's ProcessStatus to (eSettlementProcessStatus)2 and selects "2" in its drop-down. The
        /// list is refreshed either way.
        /// </summary>
        protected void lbChangeProcessStatus_Click(object sender, EventArgs e)
        {
            string[] values = hfSettlementToProcessID.Value.Split('|');
            BFSettlement.cSettlementToProcess settlementToProcess = SettlementsToProcess.GetFromID(Convert.ToInt32(values[0]));
            if (settlementToProcess != null)
            {
                settlementToProcess.ProcessStatus = (eSettlementProcessStatus)Convert.ToByte(values[1]);
                settlementToProcess.ddlProcessStatus.SelectedValue = values[1];
            }
            wucFileList1.UpdateFileList(false);
        }

        /// <summary>
        /// Exit closes the window. Confirm first registers the progress box script, then hands
        /// ProcessSettlements to Global.CallMethodInANewThread so the work runs apart from this
        /// request. Other commands clear the message and refresh the list. The method returns true
        /// in every case.
        /// </summary>
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;
                case wucFileList.eCommandType.ExtraButton:
                    if (ItemID == "Confirm")
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), "Confirm"), true);
                        PageRequest = Page.Request;
                        Global.CallMethodInANewThread(new ThreadStart(ProcessSettlements));
                    }
                    break;
                default:
                    wucMessagePanel1.ClearMessage();
                    wucFileList1.UpdateFileList(false);
                    break;
            }
            return true;
        }

        /// <summary>
        /// Runs outside the request thread. If Start reports that a run is already active for the
        /// company, it shows who started it, from which terminal and when, or a generic warning if
        /// no current run is found, and then stops.
        /// </summary>
        private void ProcessSettlements()
        {
            int generatedDocumentsCount = 0;
            int totalSettlements = SettlementsToProcess.List.Values.Count();
            int currentSettlement = 0;
            Exception processingException = null;

            if (!Global.CompanyProcessing.Settlements.Start(CurrentSession.Company.ID, CurrentSession.UserAccount.UserLogin, CurrentSession.TerminalConfiguration.Code))
            {
                Global.cOperationProcessing currentProcessing = Global.CompanyProcessing.Settlements.GetCurrent(CurrentSession.Company.ID);
                if (currentProcessing != null)
                {
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.EndedWithProgressWarning, currentProcessing.TotalOperations, currentProcessing.CurrentOperation, Resource.GetFormatedString("SettlementProcessingAlreadyInProgressWithExtraInformation", new object[] { currentProcessing.UserAccountLogin, currentProcessing.TerminalConfigurationCode, currentProcessing.StartDateTime.ToShortDateString() + " " + currentProcessing.StartDateTime.ToShortTimeString() }), "", false, true, "");
                    return;
                }
                ProgressBox.SetInfo(Page, ProgressBox.eStates.EndedWithWarning, -1, -1, Resource.GetString("SettlementProcessingAlreadyInProgress"), "", false, true, "");
                return;
            }

            // This script opens the processed-documents window as a modal and closes the current
            // one. It is built before the loop because progress updates carry it once a document
            // exists, and the final step runs it.
            string processedDocumentsScript = cWindow.CleanOpenWindowScript(Window.GetOpenScript("SettlementProcessedDocuments", Resource.GetString("SettlementProcessedDocuments"), string.Format("{0}SettlementProcessedDocuments.aspx", CurrentSession.Path.HTTP.MTransactions), 850, 370, cWindow.eWindowProperties.Resizable | cWindow.eWindowProperties.Center | cWindow.eWindowProperties.Modal, cWindow.eWindowNotification.Nothing, "", false, ""));
            processedDocumentsScript += Window.GetCleanCloseScript(Window.ID);

            try
            {
                ProgressBox.cInfo progressInfo = ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 0, 0, Resource.GetString("SettlementProcessingProgressBoxPreparing"), true, true);
                foreach (BFSettlement.cSettlementToProcess settlementToProcess in SettlementsToProcess.List.Values)
                {
                    // The progress box receives the index before the increment, while Update
                    // receives the index after it. With 3 settlements, the box shows 0, 1 and 2 of
                    // 3, and Update gets 1, 2 and 3.
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, totalSettlements, currentSettlement++, Resource.GetString("SettlementProcessingProgressBoxProcessing"), true, true, generatedDocumentsCount > 0 ? processedDocumentsScript : "");
                    Global.CompanyProcessing.Settlements.Update(CurrentSession.Company.ID, currentSettlement, totalSettlements);

                    if (!settlementToProcess.Processed)
                    {
                        // The flag is set before any database work, so a settlement that fails or
                        // throws is skipped if the same session list is processed again.
                        settlementToProcess.Processed = true;
                        // Each settlement gets its own new data context, so one item's pending
                        // changes do not carry into the next.
                        using (DorneTiaDataContext companyDatabase = GetNewCompanyDatabaseContext())
                        {
                            BFDocument bfDocument = new BFDocument(companyDatabase, (GeneralConfiguration)null);
                            BFSettlement bfSettlement = new BFSettlement(companyDatabase);

                            // Any earlier postponement for this date and entity is removed first,
                            // so the new decision replaces it rather than adding to it.
                            companyDatabase.SettlementPostPones.DeleteAllOnSubmit(companyDatabase.SettlementPostPones.Where(spp => spp.ProcessDate == settlementToProcess.ProcessDate && spp.SettlementEntityID == settlementToProcess.SettlementEntity.ID));
                            companyDatabase.SubmitChanges();

                            switch (settlementToProcess.ProcessStatus)
                            {
                                case eSettlementProcessStatus.Process:
                                    eEmailSendResult emailSendResult = eEmailSendResult.NotDefined;
                                    string errorMessage;
                                    // Passing !cbLeaveDocumentsOpen.Checked asks for the document
                                    // to be closed unless the user chose to leave documents open.
                                    // The checkbox value is the one posted with the Confirm
                                    // request.
                                    settlementToProcess.GeneratedDocumentHeader = bfDocument.CreateDocumentFromSettlement(this, settlementToProcess.ProcessDate, settlementToProcess.Settlement, settlementToProcess.Entity, settlementToProcess.EntityAddress, settlementToProcess.EntityUnloadAddress, !cbLeaveDocumentsOpen.Checked, out emailSendResult, out errorMessage);
                                    settlementToProcess.ErrorMessage = errorMessage;
                                    if (settlementToProcess.GeneratedDocumentHeader != null)
                                    {
                                        settlementToProcess.GeneratedDocumentInformation = Resource.GetFormatedString("SettlementProcessGeneratedDocumentInformationFormat", new object[] { settlementToProcess.GeneratedDocumentHeader.DocumentType.Code, bfDocument.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, settlementToProcess.GeneratedDocumentHeader), settlementToProcess.GeneratedDocumentHeader.DocumentDate });
                                        settlementToProcess.EmailSendResult = emailSendResult;
                                        generatedDocumentsCount++;
                                        // If closing was requested but the document is still open,
                                        // the whole run stops. The finally block still ends the
                                        // processing flag, but the error aggregation, notification
                                        // refresh and final progress steps below are skipped.
                                        if (!cbLeaveDocumentsOpen.Checked && !settlementToProcess.GeneratedDocumentHeader.IsClosed)
                                        {
                                            ProgressBox.SetInfo(Page, ProgressBox.eStates.EndedWithWarning, -1, -1, Resource.GetString("SettlementProcessErrorClosingDocument"), settlementToProcess.ErrorMessage, false, true, "");
                                            LogTools.Add(LogTools.eType.FatalError, Resource.GetString("DocumentIssueErrorCantCloseDocument"), settlementToProcess.ErrorMessage, null);
                                            return;
                                        }
                                    }
                                    break;
                                case eSettlementProcessStatus.PostPone:
                                    companyDatabase.SettlementPostPones.InsertOnSubmit(new SettlementPostPone() { ProcessDate = settlementToProcess.ProcessDate, SettlementEntityID = settlementToProcess.SettlementEntity.ID });
                                    companyDatabase.SubmitChanges();
                                    break;
                                case eSettlementProcessStatus.DontProcess:
                                    break;
                            }

                            // The next date is computed from the process date for every status,
                            // including PostPone and DontProcess. DateNext only ever moves
                            // forward, never back. Settlement.Days must have a value, because
                            // .Value on null throws, and the catch below records that exception.
                            SettlementEntity settlementEntity = companyDatabase.SettlementEntities.Where(se => se.ID == settlementToProcess.SettlementEntity.ID).FirstOrDefault();
                            if (settlementEntity != null)
                            {
                                DateTime nextDate = bfSettlement.AddPeriodicity(settlementToProcess.ProcessDate, (eSettlementPeriodicity)settlementToProcess.Settlement.Periodicity, settlementToProcess.Settlement.Days.Value);
                                if (nextDate > settlementEntity.DateNext)
                                {
                                    settlementEntity.DateNext = nextDate;
                                    companyDatabase.SubmitChanges();
                                }
                            }
                        }
                    }

                    // Cancellation is checked only after a settlement finishes, so the current
                    // item always completes.
                    if (progressInfo.State == ProgressBox.eStates.Canceled)
                        break;
                }
            }
            catch (Exception ex)
            {
                // The exception is kept rather than rethrown, so logging and the final progress
                // message still run after the loop breaks off.
                processingException = ex;
            }
            finally
            {
                // The per-company processing flag is released whether the loop finished, threw or
                // returned early.
                Global.CompanyProcessing.Settlements.End(CurrentSession.Company.ID);
            }

            // Identical error messages from several settlements are reported once. Any exception
            // message is appended after them on its own line.
            IEnumerable<string> errorMessages = SettlementsToProcess.List.Values.Where(sp => sp.ErrorMessage.Length != 0).Select(sp => sp.ErrorMessage).Distinct();
            string errors = "";
            if (errorMessages.Any())
                errors = string.Join(Environment.NewLine, errorMessages);
            if (processingException != null)
            {
                if (!string.IsNullOrEmpty(errors))
                    errors += Environment.NewLine;
                errors += processingException.Message;
            }
            if (!string.IsNullOrEmpty(errors))
                LogTools.Add(LogTools.eType.FatalError, Resource.GetString("SettlementProcessErrorCreatingDocuments"), errors, null);

            // If nothing remains due on the current working date, the settlements notification is
            // marked outdated.
            DateTime currentWorkingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            if (!new BFSettlement(CompanyDatabase).GetSettlementsToProcess(this, currentWorkingDateTime.Date).List.Any())
                new BFNotification(CompanyDatabase).MarkAsOutdated(eNotificationType.SettlementsToProcess, null);

            // If no documents were generated, the box ends with a message that depends on whether
            // errors exist. Otherwise it runs the processed-documents script and closes.
            if (generatedDocumentsCount == 0)
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Ended, totalSettlements, totalSettlements, Resource.GetString(string.IsNullOrEmpty(errors) ? "SettlementProcessNoDocumentsGenerated" : "SettlementProcessNoDocumentsGeneratedAndThereAreErrors"), errors, false, true, "");
                return;
            }
            ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, totalSettlements, totalSettlements, "", false, false, processedDocumentsScript);
        }
    }
}
