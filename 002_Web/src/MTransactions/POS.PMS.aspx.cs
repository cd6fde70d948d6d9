/*
 * Part of the POS page that sends a closed document's payment to a property-management (PMS)
 * interface, cancels the page's current document, and lists open POS documents on hold in a paged
 * modal. SendDocumentToPMS runs a chain of checks: document state, payments, the PMS version
 * (cached per interface ID in session), working date, folio and reservation status, and credit
 * limit. It then calls BFPMS.SendDocumentToPMS on one of two paths chosen by version, and reports
 * each failure with a message and a log entry. The on-hold handlers count getOpenDocuments, store
 * the last page index and the current page in session, and call BindDocumentsOnHold, which renders
 * up to ten rows as an HTML table. All event handlers and CancelDocument stop at once while a
 * critical message is held in session.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Imaging;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Xsl;
using System.Data.Odbc;
using System.ServiceModel;
using System.Linq.Expressions;
using Web.BusinessFunctions;
using System.Web.Services;
using Newtonsoft.Json;
using DorneTia;
using System.Web.Http;
using System.Net.Http;
using DevExpress.Web;

namespace Web.MTransactions
{
    public partial class POS : WebUIBasePage
    {
        #region Private Method

        /// <summary>
        /// Returns false after showing a message when a check or the send fails. Returns true when
        /// the send succeeds, and also when nothing is sent: when the interface Type is not 0, or
        /// when the document has no folio number and the interface does not register walk-by
        /// transactions. Callers cannot tell a real send from a skipped one by the result alone.
        /// </summary>
        private bool SendDocumentToPMS(DocumentHeader documentHeader)
        {
            // Only closed documents may be sent. An open document is rejected here before any
            // database or PMS call, and an Information entry is written to the PMS log.
            if (!documentHeader.IsClosed)
            {
                ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("POSSendDocumentToPMSErrorDocumentClosed"));
                LogTools.Add(LogTools.eType.Information, "PMS", Resource.GetString("POSSendDocumentToPMSErrorDocumentClosed"));
                return false;
            }

            // A document without a PMS interface ID goes to the final else branch, which shows the
            // "not active" message and returns false without logging.
            if (documentHeader.PMSInterfaceID != null)
            {
                // The query is deferred. Count() and First() below each run it against the
                // database again.
                IQueryable<DocumentHeaderPayment> listDocumentPayments = from p in CompanyDatabase.DocumentHeaderPayments where p.DocumentHeaderID == documentHeader.ID select p;

                // A document with no payment rows cannot be sent.
                if (listDocumentPayments.Count() == 0)
                {
                    ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("POSSendDocumentToPMSErrorNoPayments"));
                    LogTools.Add(LogTools.eType.Information, "PMS", Resource.GetString("POSSendDocumentToPMSErrorNoPayments"));
                    return false;
                }

                // Several payments are refused only when a folio number is set. Without a folio
                // they pass, and only the first payment is used by the credit checks further down.
                if ((listDocumentPayments.Count() > 1) && (!string.IsNullOrEmpty(documentHeader.FolioNumber)))
                {
                    ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("POSSendDocumentToPMSErrorPaymentNotForTotal"));
                    LogTools.Add(LogTools.eType.Information, "PMS", Resource.GetString("POSSendDocumentToPMSErrorPaymentNotForTotal"));
                    return false;
                }

                // Only this payment's type and value are used, and only by the pre-2.70 credit
                // check and the transaction-type exemption. The send itself receives the whole
                // documentHeader.
                DocumentHeaderPayment payment = listDocumentPayments.First();

                // This working date is used both for the PMS date validation and as the date
                // passed to the send. That keeps the two consistent.
                DateTime currentDateTime = Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

                // Expects an active interface with the document's interface ID. First() throws
                // InvalidOperationException when none matches, so an inactive interface ends in an
                // exception rather than a message.
                PMSInterface pmsInterface = CompanyDatabase.PMSInterfaces.Where(p => p.ID == documentHeader.PMSInterfaceID && p.IsActive).First();

                BFPMS objPMS = new BFPMS(CompanyDatabase);

                // cguest stays null unless the folio branch fetches a guest. The credit checks
                // that need it are skipped while it is null.
                BFPMS.cGuest cguest = null;
                BFPMS.eErrorNumber eerrornumber;
                // Stays null unless the 2.70+ pre-send credit check runs. The success case of the
                // switch only rejects when this holds Warning, so a skipped check never blocks a
                // completed send.
                BFPMS.eLimitationType? bFPMSLimitationType = null;

                // Lê e guarda a versão do PMS na primeira vez, guarda na sessão para não ler varias vezes, nem no caso de processar pagamentos em paralelo !
                Dictionary<int, Version> pmsVersions;
                Version version = null;
                // The dictionary maps interface ID to PMS version and is created once per session.
                // Later calls, including other payments in the same session, reuse the cached
                // versions.
                if (HttpContext.Current.Session[SESSION_POS_PMS_VERSIONS] == null)
                {
                    pmsVersions = new Dictionary<int, Version>();
                    HttpContext.Current.Session[SESSION_POS_PMS_VERSIONS] = pmsVersions;
                }
                else pmsVersions = (Dictionary<int, Version>)HttpContext.Current.Session[SESSION_POS_PMS_VERSIONS];

                // On the first call for an interface, its version is read from the PMS. A failure
                // returns before anything is cached, so the next call asks again.
                if (!pmsVersions.ContainsKey((int)documentHeader.PMSInterfaceID))
                {
                    eerrornumber = objPMS.GetVersion((int)documentHeader.PMSInterfaceID, out version);
                    if (eerrornumber != BFPMS.eErrorNumber.OperationSuccessfully)
                    {
                        ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("PMSInterfaceErrorExceptionError"));
                        LogTools.Add(LogTools.eType.Information, "PMS", eerrornumber.ToString() + " - " + Resource.GetString("PMSInterfaceErrorExceptionError"));
                        return false;
                    }

                    // Stored only after a successful read. A version that could not be read is
                    // never cached.
                    pmsVersions.Add((int)documentHeader.PMSInterfaceID, version);
                    HttpContext.Current.Session[SESSION_POS_PMS_VERSIONS] = pmsVersions;
                }
                else
                {
                    pmsVersions = (Dictionary<int, Version>)HttpContext.Current.Session[SESSION_POS_PMS_VERSIONS];
                    // Reuses the version cached for this interface, with no PMS round trip.
                    version = pmsVersions[(int)documentHeader.PMSInterfaceID];
                }

                // Documents on any other interface Type skip every remaining check and the send,
                // and the method falls through to return true.
                if (pmsInterface.Type == 0) // Na POS nao e suportado PMS simplificado nos documentos/pagamentos, apenas no perfil FAST_POS
                {
                    if (!pmsVersions.ContainsKey(pmsInterface.ID))
                    {
                        eerrornumber = objPMS.GetVersion(pmsInterface.ID, out version);
                        if (eerrornumber != BFPMS.eErrorNumber.OperationSuccessfully)
                        {
                            ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("PMSInterfaceErrorExceptionError"));
                            LogTools.Add(LogTools.eType.Information, "PMS", eerrornumber.ToString() + " - " + Resource.GetString("PMSInterfaceErrorExceptionError"));
                            return false;
                        }

                        pmsVersions.Add(pmsInterface.ID, version);
                        HttpContext.Current.Session[SESSION_POS_PMS_VERSIONS] = pmsVersions;
                    }
                    else
                    {
                        pmsVersions = (Dictionary<int, Version>)HttpContext.Current.Session[SESSION_POS_PMS_VERSIONS];
                        version = pmsVersions[pmsInterface.ID];
                    }

                    // The document is sent when it carries a folio number, or when it has no folio
                    // but its interface registers walk-by transactions. In any other case nothing
                    // is sent.
                    if ((!string.IsNullOrEmpty(documentHeader.FolioNumber) || (pmsInterface != null && (int)documentHeader.PMSInterfaceID == (int)pmsInterface.ID && pmsInterface.RegisterWalkByTransactions)))
                    {
                        // Only a date mismatch stops the send here. Any other result of the date
                        // validation is overwritten by the next call without being checked.
                        eerrornumber = objPMS.ValidateWorkingDate(pmsInterface.ID, currentDateTime);
                        if (eerrornumber == BFPMS.eErrorNumber.ErrorPeltetorDateAndPMSDateDoNotMatch)
                        {
                            ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("PMSInterfaceErrorWinmaxDateAndPMSDateDoNotMatch"));
                            LogTools.Add(LogTools.eType.Information, "PMS", eerrornumber.ToString() + " - " + Resource.GetString("PMSInterfaceErrorWinmaxDateAndPMSDateDoNotMatch"));
                            return false;
                        }

                        if (!string.IsNullOrEmpty(documentHeader.FolioNumber))
                        {
                            String PMSFolioStatus = null, PMSReservationStatus = "";
                            // Fills PMSReservationStatus, which decides the rejections below. A
                            // folio unknown to the PMS is refused first, and the interface ID and
                            // folio number are logged with it.
                            eerrornumber = objPMS.GetFolioNumberBasedOnCardNumber(pmsInterface.ID, documentHeader.FolioNumber, out PMSFolioStatus, out PMSReservationStatus);
                            if (eerrornumber == BFPMS.eErrorNumber.FolioNumberDoesntExist)
                            {
                                ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("PMSInterfaceErrorFolioNumberDoesntExist"));
                                LogTools.Add(LogTools.eType.Information, "PMS", eerrornumber.ToString() + " - " + Resource.GetString("PMSInterfaceErrorFolioNumberDoesntExist") + String.Format("<br> PMSID={0}   folionumber={1}  ", pmsInterface.ID.ToString(), documentHeader.FolioNumber));
                                return false;
                            }

                            //PMSReservationStatus: G-Guaranteed, C-InCheckOut, A-Canceled, O-OutOfOrder, N-NoShow
                            if (PMSReservationStatus == "G" || PMSReservationStatus == "C")
                            {
                                // G and C both show the guaranteed message. Any status other than
                                // G, C, A, O or N, including the empty string, passes through to
                                // the error-number check.
                                ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("POSPmsFolioGuaranteed"));
                                LogTools.Add(LogTools.eType.Information, "PMS", Resource.GetString("POSButtonSendDocumentToPMS") + " - " + Resource.GetString("POSPmsFolioGuaranteed"));
                                return false;
                            }
                            else if (PMSReservationStatus == "A")
                            {
                                ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("POSPmsFolioCanceled"));
                                LogTools.Add(LogTools.eType.Information, "PMS", Resource.GetString("POSButtonSendDocumentToPMS") + " - " + Resource.GetString("POSPmsFolioCanceled"));
                                return false;
                            }
                            else if (PMSReservationStatus == "O")
                            {
                                // Status O is reported with the check-out message.
                                ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("POSPmsFolioCheckOut"));
                                LogTools.Add(LogTools.eType.Information, "PMS", Resource.GetString("POSButtonSendDocumentToPMS") + " - " + Resource.GetString("POSPmsFolioCheckOut"));
                                return false;
                            }
                            else if (PMSReservationStatus == "N")
                            {
                                ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("POSPmsFolioNoShow"));
                                LogTools.Add(LogTools.eType.Information, "PMS", Resource.GetString("POSButtonSendDocumentToPMS") + " - " + Resource.GetString("POSPmsFolioNoShow"));
                                return false;
                            }

                            // Any other non-success result from the folio lookup shows a message
                            // and writes a log entry but does not return. The flow goes on to the
                            // guest lookup and may still send.
                            if (eerrornumber != BFPMS.eErrorNumber.OperationSuccessfully)
                            {
                                string result = Resource.GetString(BFPMS.GetErrorNumberResourceID(eerrornumber, BFPMS.ePMSOperation.DocumentPayment));
                                ShowReturnMessage(Resource.GetString("MessageTitleAttention"), result);
                                // The formatted exception is appended only to the logged text. The
                                // user has already been shown the plain message.
                                if (eerrornumber == BFPMS.eErrorNumber.Exception && objPMS.LastException != null)
                                    result = result + "<BR />" + Global.GetFormatedException(objPMS.LastException);
                                LogTools.Add(LogTools.eType.Information, "PMS", result);
                            }

                            // The error number from this lookup is not examined. Whether credit
                            // checks run depends only on a guest being returned.
                            eerrornumber = objPMS.GetGuestInformation(pmsInterface.ID, documentHeader.FolioNumber, out cguest);
                            if (cguest != null)
                            {
                                // Below version 2.70 the credit limit is checked locally from the
                                // guest data. Payments whose type has transaction type "C" are
                                // exempt from both rules.
                                if (version < new Version(2, 70))
                                {
                                    // CreditLimitControl is compared as text against the integer
                                    // value of the Block limitation type.
                                    if (cguest.CreditLimitControl == ((int)BFPMS.eLimitationType.Block).ToString() &&
                                        payment.PaymentType.CurrentAccountTransactionType != "C")
                                    {
                                        ShowReturnMessage(Resource.GetString("POSAttention"), Resource.GetString("PMSInterfaceErrorInsertingTransactionOnReservationBalanceExceedsTheCreditLimit"));
                                        return false;
                                    }
                                    else if ((payment.PaymentType.CurrentAccountTransactionType != "C") &&
                                             cguest.ValueBeforeReachesLimit.HasValue &&
                                             cguest.ValueBeforeReachesLimit < payment.PaymentValue)
                                    {
                                        ShowReturnMessage(Resource.GetString("POSAttention"), Resource.GetString("PMSInterfaceErrorInsertingTransactionOnReservationBalanceExceedsTheCreditLimit"));
                                        return false;
                                    }
                                }
                                else
                                {
                                    // From 2.70 the PMS decides through
                                    // CanInsertTransactionsFromDocument. The check is skipped only
                                    // for type "C" payments, or when the version is 2.80 or higher
                                    // and the terminal's service zone ignores the PMS credit
                                    // limit. At version 2.75 the check always runs even if the
                                    // zone ignores limits.
                                    if ((payment.PaymentType.CurrentAccountTransactionType != "C") && (version < new Version(2, 80) || !CurrentSession.TerminalConfiguration.ServiceZone.IgnorePMSCreditLimit))
                                    {
                                        bFPMSLimitationType = objPMS.CanInsertTransactionsFromDocument(pmsInterface.ID, documentHeader);
                                        // A null result means the check itself failed, and that is
                                        // treated as an error. Block refuses the send. Warning is
                                        // kept and acted on after the send.
                                        if (bFPMSLimitationType == null)
                                        {
                                            ShowReturnMessage(Resource.GetString("POSAttention"), Resource.GetString("PMSInterfaceErrorExceptionError"));
                                            return false;
                                        }

                                        if (bFPMSLimitationType == BFPMS.eLimitationType.Block)
                                        {
                                            ShowReturnMessage(Resource.GetString("POSAttention"), Resource.GetString("PMSInterfaceErrorInsertingTransactionOnReservationBalanceExceedsTheCreditLimit"));
                                            return false;
                                        }
                                    }
                                }
                            }
                        }


                        // Versões anteriores a 2.7
                        if (version < new Version(2, 70))
                        {
                            // The pre-2.70 path always passes false as the last argument. Every
                            // result other than success fails the method.
                            eerrornumber = objPMS.SendDocumentToPMS(documentHeader.PMSInterfaceID,
                                                                    CurrentSession.TerminalConfiguration.ServiceZoneID ,
                                                                    currentDateTime,
                                                                    documentHeader,
                                                                    false);

                            if (eerrornumber != BFPMS.eErrorNumber.OperationSuccessfully)
                            {
                                string result = Resource.GetString(BFPMS.GetErrorNumberResourceID(eerrornumber, BFPMS.ePMSOperation.DocumentPayment));
                                ShowReturnMessage(Resource.GetString("POSAttention"), result);
                                if (eerrornumber == BFPMS.eErrorNumber.Exception && objPMS.LastException != null)
                                    result = result + "<BR />" + Global.GetFormatedException(objPMS.LastException);
                                // The log line is filled from the POSPMSErrorOnSendDocument
                                // format. Its arguments are the error text, document type code,
                                // visual document number, document date, interface designation,
                                // and the folio number, or "0" when there is none.
                                LogTools.Add(LogTools.eType.Information, "PMS", string.Format(Resource.GetString("POSPMSErrorOnSendDocument"),
                                                                                       result,
                                                                                       documentHeader.DocumentType.Code,
                                                                                       bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, documentHeader),
                                                                                       documentHeader.DocumentDate.ToShortDateString(),
                                                                                       pmsInterface.Designation,
                                                                                       !string.IsNullOrEmpty(documentHeader.FolioNumber)?documentHeader.FolioNumber:"0"));
                                return false;
                            }
                        }
                        // Versões superiores a 2.7
                        else
                        {
                            // The last argument is true only for 2.80 or higher with
                            // IgnorePMSCreditLimit set. This is the same condition under which the
                            // pre-send credit check above was skipped.
                            eerrornumber = objPMS.SendDocumentToPMS(documentHeader.PMSInterfaceID,
                                                                    CurrentSession.TerminalConfiguration.ServiceZoneID,
                                                                    currentDateTime,
                                                                    documentHeader,
                                        /*V2.8 or higher*/          ((version >= new Version(2, 80)) && CurrentSession.TerminalConfiguration.ServiceZone.IgnorePMSCreditLimit));

                            switch(eerrornumber)
                            {
                                // Both a plain success and "done but over the credit limit" count
                                // as sent.
                                case BFPMS.eErrorNumber.OperationSuccessfully:
                                case BFPMS.eErrorNumber.DoneOKButTheNewBalanceExceedsTheCreditLimit:
                                    // When the pre-send check returned Warning, the method still
                                    // shows the over-limit message and returns false, even though
                                    // the PMS has accepted the document.
                                    if ((bFPMSLimitationType != null) && (bFPMSLimitationType == BFPMS.eLimitationType.Warning))
                                    {
                                        string result = Resource.GetString(BFPMS.GetErrorNumberResourceID(BFPMS.eErrorNumber.DoneOKButTheNewBalanceExceedsTheCreditLimit, BFPMS.ePMSOperation.DocumentPayment));
                                        ShowReturnMessage(Resource.GetString("POSAttention"), result);
                                        if (eerrornumber == BFPMS.eErrorNumber.Exception && objPMS.LastException != null)
                                            result = result + "<BR />" + Global.GetFormatedException(objPMS.LastException);
                                        LogTools.Add(LogTools.eType.Information, "PMS", string.Format(Resource.GetString("POSPMSErrorOnSendDocument"),
                                                                                               result,
                                                                                               documentHeader.DocumentType.Code,
                                                                                               bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, documentHeader),
                                                                                               documentHeader.DocumentDate.ToShortDateString(),
                                                                                               pmsInterface.Designation,
                                                                                               !string.IsNullOrEmpty(documentHeader.FolioNumber) ? documentHeader.FolioNumber : "0"));
                                        return false;
                                    }
                                    break;
                                // Every other result is a failure. It is shown to the user, logged
                                // with the document details, and the method returns false.
                                default:
                                    string res = Resource.GetString(BFPMS.GetErrorNumberResourceID(eerrornumber, BFPMS.ePMSOperation.DocumentPayment));
                                    ShowReturnMessage(Resource.GetString("POSAttention"), res);
                                    if (eerrornumber == BFPMS.eErrorNumber.Exception && objPMS.LastException != null)
                                        res = res + "<BR />" + Global.GetFormatedException(objPMS.LastException);
                                    LogTools.Add(LogTools.eType.Information, "PMS", string.Format(Resource.GetString("POSPMSErrorOnSendDocument"),
                                                                                            res,
                                                                                            documentHeader.DocumentType.Code,
                                                                                            bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, documentHeader),
                                                                                            documentHeader.DocumentDate.ToShortDateString(),
                                                                                            pmsInterface.Designation,
                                                                                            !string.IsNullOrEmpty(documentHeader.FolioNumber) ? documentHeader.FolioNumber : "0"));
                                    return false;
                            }
                        }

                    }
                }
            }
            else
            {
                // Reached when the document has no PMS interface ID at all.
                ShowReturnMessage(Resource.GetString("POSAttention"), Resource.GetString("PMSInterfaceErrorNotActive"));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Cancels the page's current DocumentHeader through bfDoc.RemoveDocument, passing the
        /// optional cancel reason through. An already-canceled document is ignored without a
        /// message. Permission depends on the document date compared with the working date.
        /// </summary>
        private void CancelDocument(int? cancelreasonid = null)
        {
            if (Session[SESSION_POS_CRITICAL_MESSAGE] != null)
                return;

            if (!DocumentHeader.IsCanceled)
            {
                // A document dated on the current working date needs the current-day cancel option
                // for the user's group.
                if (DocumentHeader.DocumentDate.Date == Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company))
                {
                    bool validmenuoptionposcanceldaydocument = IsMenuOptionAvailable("POStransactionDocumentsIssueCancelDocumentCurrentDay", CurrentSession.UserAccount.UserGroupID.Value, eOptionCheck.CanRead);
                    if (!validmenuoptionposcanceldaydocument)
                    {
                        ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("POSCantRemoveDocument"));
                        return;
                    }
                }
                // An earlier-dated document needs the previous-days cancel option instead. A date
                // after the working date passes neither check and goes straight to removal.
                if (DocumentHeader.DocumentDate.Date < Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company))
                {
                    bool validmenuoptionposcanceldayprevioiusdocument = IsMenuOptionAvailable("POStransactionDocumentsIssueCancelDocumentPreviousDays", CurrentSession.UserAccount.UserGroupID.Value, eOptionCheck.CanRead);
                    if (!validmenuoptionposcanceldayprevioiusdocument)
                    {
                        ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("POSCantRemoveDocument"));
                        return;
                    }
                }

                // Whether the stock-control licence option is present is passed to RemoveDocument.
                bool stockcontrol = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);

                BFDocument.cRemoveDocumentInfo removedocuemntinfo =
                    bfDoc.RemoveDocument(CurrentSession.ApplicationInfo,
                                         CurrentSession.Company,
                                         CurrentSession.CompanyCertificationCountry,
                                         stockcontrol, Resource,
                                         DocumentHeader.ID,
                                         Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company),
                                         CurrentSession.UserAccount.ID,
                                         CurrentSession.TerminalConfiguration,
                                         false,
                                         cancelreasonid,
                                         eOperationSource.POS);
                // The stored hash is recomputed for the document ID whether or not removal
                // succeeded.
                DocumentHeaderHashSet(DocumentHeaderHashGenerate(DocumentHeader.ID));
                // An empty resource ID means no message is shown. Any other result, success
                // included, is shown through its resource string.
                string result = BFDocument.GetRemoveDocumentResultResourceID(removedocuemntinfo.Result);
                if (result != "")
                    ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString(result));
            }
        }

        /// <summary>
        /// Builds a deferred query of open POS documents of standard or delivery internal type,
        /// newest first. The query leaves out the page's own saved document and any document type
        /// found in either access list. When the modal's checkbox is checked it keeps only this
        /// terminal's documents.
        /// </summary>
        private IQueryable<DocumentHeader> getOpenDocuments()
        {
            // Once the current document is saved, it is left out so it does not appear among the
            // documents on hold.
            Int32 ExcludeOpenedDocument = IsDocumentSaved() ? DocumentHeader.ID : 0;
            // The two access lists are fetched with the false flag in different argument
            // positions. A document type in either list is excluded from both branches below.
            List<int> listDocumentTypesCantEdit = new BFDocumentType(this.CompanyDatabase).GetListDocumentTypeIDsAccess(this.CurrentSession.UserAccount.UserGroupID, this.CurrentSession.AccessType, null, false, null, null);
            List<int> listDocumentTypesCantRead = new BFDocumentType(this.CompanyDatabase).GetListDocumentTypeIDsAccess(this.CurrentSession.UserAccount.UserGroupID, this.CurrentSession.AccessType, false, null, null, null);

            if (chkModalDocumentsOnHoldCurrentTerminalOnly.Checked)
            {
                return from od in CompanyDatabase.DocumentHeaders
                       where (od.IsClosed == false)
                         && (od.IsPOS)
                         && (od.ID != ExcludeOpenedDocument)
                         && (od.InternalType == (int)eDocumentInternalType.Standard || od.InternalType == (int)eDocumentInternalType.Delivery)
                         && !listDocumentTypesCantEdit.Contains(od.DocumentTypeID)
                         && !listDocumentTypesCantRead.Contains(od.DocumentTypeID)
                         && (od.TerminalConfigurationID == this.CurrentSession.TerminalConfiguration.ID)
                       orderby od.DocumentDate descending
                       select od;
            }
            else {
                return from od in CompanyDatabase.DocumentHeaders
                       where (od.IsClosed == false)
                         && (od.IsPOS)
                         && (od.ID != ExcludeOpenedDocument)
                         && (od.InternalType == (int)eDocumentInternalType.Standard || od.InternalType == (int)eDocumentInternalType.Delivery)
                         && !listDocumentTypesCantEdit.Contains(od.DocumentTypeID)
                         && !listDocumentTypesCantRead.Contains(od.DocumentTypeID)
                       orderby od.DocumentDate descending
                       select od;
            }
        }

        #endregion

        #region Document relative events

        protected void chkModalDocumentsOnHoldCurrentTerminalOnly_CheckedChanged(object sender, EventArgs e)
        {
            if (Session[SESSION_POS_CRITICAL_MESSAGE] != null)
                return;

            // Stores the zero-based index of the last page of ten. For example, 25 documents give
            // (25 - 1) / 10 = 2, so pages 0 to 2 are shown as "1 / 3". With 0 documents C# integer
            // division gives -1 / 10 = 0, so a single empty page is shown.
            int totalpages = ((getOpenDocuments().Count() - 1) / 10);

            Session[SESSION_POS_DOCUMENTSOONHOLDTOTALPAGES] = totalpages;
            // Changing the filter always returns to the first page, because the old page index may
            // not exist under the new count.
            Session[SESSION_POS_DOCUMENTSOONHOLDCURRENTPAGE] = 0;
            BindDocumentsOnHold(0, totalpages);
        }

        protected void lnkStartDocumentOnHold_Click(object sender, EventArgs e)
        {
            if (Session[SESSION_POS_CRITICAL_MESSAGE] != null)
                return;

            // Opening the modal always starts with the current-terminal filter on, and the page
            // count is computed under that filter.
            chkModalDocumentsOnHoldCurrentTerminalOnly.Checked = true;

            int totalpages = ((getOpenDocuments().Count() - 1) / 10);

            Session[SESSION_POS_DOCUMENTSOONHOLDTOTALPAGES] = totalpages;
            Session[SESSION_POS_DOCUMENTSOONHOLDCURRENTPAGE] = 0;
            BindDocumentsOnHold(0, totalpages);
        }

        /// <summary>
        /// Renders one page of documents on hold. It skips currentpage * 10 documents and takes 10,
        /// builds the table HTML as one string, pads it to ten rows, and writes "page / total"
        /// using one-based numbers. totalpages is the zero-based last index from the session.
        /// </summary>
        private void BindDocumentsOnHold(int currentpage, int totalpages)
        {
            IQueryable<DocumentHeader> listofdocumentsonhold = (from od in getOpenDocuments()
                                                                orderby od.DocumentDate descending
                                                                select od).Skip(currentpage * 10).Take(10);


            String result = "<table id='TableDocumentsOnHold' cellspacing='3' cellpadding='0' border='0' style='width:0px;table-layout:fixed;' >";
            result += string.Format("<tr><th>{0}</th><th>{1}</th><th>{2}</th><th>{3}</th><th>{4}</th><th>{5}</th></tr>", Resource.GetString("POSTableDocumentsOnHoldTableHeaderDocumentType"), Resource.GetString("POSTableDocumentsOnHoldTableHeaderDocumentNumber"), Resource.GetString("POSTableDocumentsOnHoldTableHeaderDate"), Resource.GetString("POSTableDocumentsOnHoldTableHeaderTotal"), Resource.GetString("POSTableDocumentsOnHoldTableHeaderEntityName"), "Terminal");
            int i = 0;
            foreach (DocumentHeader opendocument in listofdocumentsonhold)
            {
                // One currency query runs per row, only to get the number of decimals for
                // formatting the total.
                Currency curr = CompanyDatabase.Currencies.Where(c => c.ID == opendocument.DocumentCurrencyID).First();

                // A document whose entity is blocked, and whose document type is not allowed for
                // blocked entities, gets a row that shows a warning when clicked instead of
                // opening the document. Documents with no entity always get the normal row.
                if (opendocument.EntityID.HasValue && opendocument.Entity.IsBlocked && !bfDoc.AllowedDocumentTypeForBlockedEntity((eEntityType)opendocument.Entity.EntityType, opendocument.CurrentAccountTransactionType))
                {
                    result += "<tr " + (i % 2 != 0 ? "class='alt' " : "") + " onclick='ShowMessage(RC.ATTENTION, \"" + Resource.GetString("DocumentIssueErrorEntityIsBlockedForSelectedDocumentType") + "\", BUTTONOK);'><td>" + HttpUtility.HtmlEncode(opendocument.DocumentType.Designation) + "</td><td>" + HttpUtility.HtmlEncode(bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, opendocument)) + "</td><td>" + opendocument.DocumentDate.ToShortDateString() + " " + opendocument.DocumentDate.ToShortTimeString() + "</td><td>" + Global.GetFormatedValue(opendocument.Total, curr.DocumentDecimals, true) + "</td><td>" + HttpUtility.HtmlEncode(opendocument.EntityName) + "</td><td>" + HttpUtility.HtmlEncode(opendocument.TerminalConfiguration.Designation) + "</td></tr>";
                    i++;
                }
                else
                {
                    // Clicking the row calls ChooseOpenDocument with the document ID. Text cells
                    // are HTML-encoded, while the date and formatted total are written as they
                    // are.
                    result += "<tr " + (i % 2 != 0 ? "class='alt' " : "") + " onclick='ChooseOpenDocument(" + opendocument.ID.ToString() + ");'><td>" + HttpUtility.HtmlEncode(opendocument.DocumentType.Designation) + "</td><td>" + HttpUtility.HtmlEncode(bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, opendocument)) + "</td><td>" + opendocument.DocumentDate.ToShortDateString() + " " + opendocument.DocumentDate.ToShortTimeString() + "</td><td>" + Global.GetFormatedValue(opendocument.Total, curr.DocumentDecimals, true) + "</td><td>" + HttpUtility.HtmlEncode(opendocument.EntityName) + "</td><td>" + HttpUtility.HtmlEncode(opendocument.TerminalConfiguration.Designation) + "</td></tr>";
                    i++;
                }
            }
            // Pads with empty rows so the table always has ten rows. The alternating 'alt' class
            // continues from the last real row's index.
            for (int j = i; j < 10; j++)
                result += "<tr " + (j % 2 != 0 ? "class='alt' " : "") + "><td>&nbsp</td><td>&nbsp</td><td>&nbsp</td><td>&nbsp</td><td>&nbsp</td><td>&nbsp</td></tr>";

            result += "</table>";
            phModalDocumentsOnHoldTable.Controls.Add(new LiteralControl(result));
            // Page label example: currentpage 0 with totalpages 2 shows "1 / 3".
            phModalDocumentsOnHoldPages.Controls.Add(new LiteralControl(String.Format("{0} / {1}", currentpage + 1, totalpages + 1)));

            // The update panel is refreshed so the new table and page label reach the browser.
            panelDocumentsOnHoldPages.Update();
        }

        protected void lnkModalDocumentsOnHoldFirst_Click(object sender, EventArgs e)
        {
            if (Session[SESSION_POS_CRITICAL_MESSAGE] != null)
                return;

            // Convert.ToInt32 turns a missing session value into 0, so this handler works even
            // before the modal was opened. The total is reused from session rather than recounted.
            Int32 result = Convert.ToInt32(Session[SESSION_POS_DOCUMENTSOONHOLDCURRENTPAGE]);
            Int32 totalpages = Convert.ToInt32(Session[SESSION_POS_DOCUMENTSOONHOLDTOTALPAGES]);
            // Any page after the first is reset to 0. The list is then rebound on the first page
            // with the stored total.
            if (result > 0)
                result = 0;

            Session[SESSION_POS_DOCUMENTSOONHOLDCURRENTPAGE] = result;
            BindDocumentsOnHold(result, totalpages);
        }

        #endregion

    }
}
