/*
 * Lets the user pick a date range and send the documents dated in it to the tributary authority,
 * with a progress box. Confirm shows a yes/no message whose answer script posts back through
 * lbConfirmSendDocuments. That handler runs SendDocumentsThread on a new thread so the progress
 * box can show while the work runs. The thread reads the range from the text boxes, loads the
 * documents and communicates each one that needs it. It logs failures that carry an extended
 * message to EventLogs and ends the progress with a message chosen from the counts.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using System.Linq;
using Web.WebUserControls;
using System.Web;
using Web.BusinessFunctions;
using DorneTia;
using static Web.WebUIBaseDefinitions;
using System.Data.Linq;

namespace Web.LanriVik
{
    public partial class TributaryAuthorityDocumentsCommunicationSend : WebUIBasePage
    {
        #region Vars

        /// <summary>
        /// Read in OnInit, before base.OnInit. BindForm uses its date part to prefill the range.
        /// </summary>
        private DateTime currentWorkingDateTime;

        /// <summary>
        /// A thread perde o contexto da página e não consegue aceder aos objectos da WebUIBasePage
        /// </summary>
        private HttpRequest PageRequest;

        /// <summary>
        /// Holds the latest state returned by ProgressBox.SetInfo from the worker thread.
        /// </summary>
        private ProgressBox.cInfo ProgressInfo;
        /// <summary>
        /// Both dates are set on the worker thread from the From and To text boxes, then passed to
        /// GetDocuments.
        /// </summary>
        private DateTime StartDate;
        private DateTime EndDate;

        #endregion

        public override string PageOptionID
        {
            get { return "TributaryAuthorityDocumentsCommunicationSend"; }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// This registers the button handler and the progress-box script tied to
        /// lbConfirmSendDocuments and the ButtonYes answer. It also reads the working date that
        /// BindForm needs.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // Registar os eventos
            this.wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            //Mensagem para caixa de progresso
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), lbConfirmSendDocuments.ID, "ButtonYes");

            //definir data de trabalho
            currentWorkingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

            base.OnInit(e);
        }
        #endregion

        #region Page Events

        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal);
                // Cancel closes the window through client script, without a postback.
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Inicializar o ecrã
                BindForm();
            }

            // Set on every request, so Escape always closes the window.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Coloca os dados bàsicos no ecra
        /// </summary>
        private void BindForm()
        {
            DateTime CurrentDate = currentWorkingDateTime.Date;
            // The From box gets day 1 of the working date's month and the To box gets the working
            // date itself, so the default range is the month so far.
            DateTime CurrentFirstDayOfCurrentMonth = new DateTime(CurrentDate.Year, CurrentDate.Month, 1);
         
            txtToDate.Text = CurrentDate.ToShortDateString();
            txtFromDate.Text = CurrentFirstDayOfCurrentMonth.ToShortDateString();
            txtFromDate.Focus();
        }
        
        /// <summary>
        /// Tratamento dos comandos do wucButton
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm":
                    // The confirmation text quotes both date boxes. The final argument is the
                    // progress script that fires lbConfirmSendDocuments, so nothing is sent until
                    // that postback.
                    MessageBox.Show(this,
                        "TributaryAuthorityDocumentsCommunicationSendConfirmation", "", 
                        Resource.GetFormatedString("TributaryAuthorityDocumentsCommunicationSendConfirmation", txtFromDate.Text, txtToDate.Text),
                        "",
                        MessageBox.eButtons.YesNo,
                        MessageBox.eIcon.Question, false, ProgressBox.GetMessageBoxProgressScript(this.Page, lbConfirmSendDocuments.ClientID));

                    break;
            }
        }
        #endregion

        #region Events Handlers
        protected void lbConfirmSendDocuments_Click(object sender, EventArgs e)
        {
            //
            // Como se vão ler e gravar dados na BD vamos correr numa thread a parte para que a página possa apresentar 
            // a caixa de progresso, visto que se executarmos na thread principal do request primeiro, só depois de isto terminar,
            // é que será apresentada a caixa de progresso
            //
            PageRequest = Request;
             
            // Request is kept in PageRequest before the thread starts.
            Global.CallMethodInANewThread(SendDocumentsThread);
        }

        #endregion

        #region funcoes principais

        /// <summary>
        /// The documents dated from StartDate to the end of EndDate, in date order. Whether each
        /// one needs communicating is decided per document while sending.
        /// </summary>
        private List<DorneTia.DocumentHeader> GetDocuments(DateTime StartDate, DateTime EndDate)
        {
            DateTime fromDate = StartDate.Date;
            // The upper bound is midnight after EndDate and is exclusive. With EndDate at noon,
            // toDate is next-day 00:00, so documents later that afternoon are still included.
            // Sorting by ID breaks ties on equal dates.
            DateTime toDate = EndDate.Date.AddDays(1);

            return CompanyDatabase.DocumentHeaders.Where(dh => dh.DocumentDate >= fromDate && dh.DocumentDate < toDate)
                                                  .OrderBy(dh => dh.DocumentDate).ThenBy(dh => dh.ID).ToList();
        }

        /// <summary>
        /// Função que envia os documentos para a AT no respetivo periodo.
        /// </summary>
        private void SendDocumentsThread()
        {
            ProgressBox.cInfo info;
            string sFinishString = "";
            bool bWarning = false;

            // The text boxes were filled with ToShortDateString, and Convert.ToDateTime parses
            // them back with the current culture.
            StartDate = Convert.ToDateTime(txtFromDate.Text);
            EndDate = Convert.ToDateTime(txtToDate.Text);
            // An initial step, 0 of 2, is shown while the documents are loaded and checked.
            ProgressInfo = ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("TributaryAuthorityDocumentsCommunicationSendProgressCheckingDocuments"), true, true);            

            List<DorneTia.DocumentHeader> lstDocuments = GetDocuments(StartDate, EndDate);
            int iTotal = 0;
            int iSend = 0;
            int iToSend = 0;
            int iDocumentsAlreadySentCount = 0;

            if(lstDocuments.Count() > 0)
            {
                // The logger stays null unless operation logging covers tributary authority
                // communication. It is passed on to TACommunicateDocument.
                Action<string> writeToDailyFile = null;
                if (Global.ShouldLogOperation(generalConfiguration.LogOperations, eOperationLogType.TributaryAuthorityCommunication))
                {
                    writeToDailyFile = content =>
                    {
                        BackgroundWork.DiskLog(eDiskLogType.Operations, CurrentSession.Company.Number, content);
                    }; 
                }
                
                foreach(DorneTia.DocumentHeader document in lstDocuments)
                {
                    // iTotal++ is a post-increment, so each step reports the documents already
                    // handled. The first document shows 0 of N.
                    ProgressInfo = ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, lstDocuments.Count(), iTotal++, Resource.GetString("TributaryAuthorityDocumentsCommunicationSendProgressSendingDocuments"), true, true);
                    BFImportExport bfImportExport = new BFImportExport(this.CompanyDatabase, CurrentSession.ApplicationInfo, CurrentSession.CompanyCertificationCountry);

                    // Documents that need no communication are skipped. They count in iTotal for
                    // the progress only; the finish message compares iSend with iToSend, the
                    // documents that required communication.
                    if (bfImportExport.TACommunicationDocumentRequiresCommunication(document, true).HasValue)
                    {
                        iToSend++;
                        // Each required document goes through TACommunicateDocument with the
                        // ImediatAndQueue communication type.
                        BFImportExport.cTACommunicationResult result = bfImportExport.TACommunicateDocument(eTACommunicationType.ImediatAndQueue, CurrentSession.Company,
                            document, this.Resource, writeToDailyFile);

                        if (result.Success)
                        {
                            iSend++;

                            // An already-communicated document counts as sent. It is also tallied
                            // so that a note can be appended to the finish message.
                            if (result.AlreadyCommunicated)
                            {
                                iDocumentsAlreadySentCount++;
                            }
                        }
                        else if (result.ErrorMessageExtended.HasContent())
                        {
                            // A failure is logged only when it has an extended message.
                            // SubmitChanges runs at once, so each logged failure is saved on its
                            // own.
                            this.CompanyDatabase.EventLogs.InsertOnSubmit(
                                new DorneTia.EventLog()
                                {
                                    OSDateTime = DateTime.Now,
                                    ApplicationDate = DateTime.Now,
                                    Subject = this.Resource.GetString("TributaryAuthorityDocumentsCommunication"),
                                    Body = this.Resource.GetString("TributaryAuthorityDocumentCommunicationError") +
                                        "<br /><br />" +
                                        result.ErrorMessageExtended,
                                    LogType = (byte)LogTools.eType.WebserviceCallError,
                                    UserAccountID = CurrentSession.UserAccount.ID
                                });

                            this.CompanyDatabase.SubmitChanges();
                        }
                    }
                }
                // The finish message is chosen from the counts. With 5 required and 5 sent, or 0
                // required, the first branch applies. With 5 required and none sent, the second
                // applies. With 5 required and 3 sent, the third applies.
                if(iSend == iToSend)
                {
                    sFinishString = Resource.GetString("TributaryAuthorityDocumentsCommunicationSendProgressFinishedSuccess");
                    bWarning = true;
                }
                else if(iSend == 0)
                {
                    sFinishString = Resource.GetString("TributaryAuthorityDocumentsCommunicationSendProgressFinishedAllQueue");
                }
                else
                {
                    sFinishString = Resource.GetString("TributaryAuthorityDocumentsCommunicationSendProgressFinishedSomeQueue");
                    bWarning = true;
                }

                if(iDocumentsAlreadySentCount > 0)
                {
                    // The already-communicated note is appended to whichever message was chosen.
                    sFinishString += Resource.GetString("TributaryAuthorityDocumentsCommunicationSendSomeAlreadyCommunicated");
                }
            }
            else
            {
                // This message is used when the range holds no documents at all.
                sFinishString = Resource.GetString("TributaryAuthorityDocumentsCommunicationSendNoDocumentsFound");
            }

            //Fim do Progresso
            info = ProgressBox.End(this.Page, sFinishString);

            // bWarning stays false in the no-documents case and when nothing was sent, and this
            // line then sets the state to EndedWithWarning.
            if(!bWarning)
                info.State = ProgressBox.eStates.EndedWithWarning;
        }
        #endregion
    }
}
