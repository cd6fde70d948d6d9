/*
 * Handles the electronic side of the document issue page: emailing an issued document to its
 * entity, refreshing and showing EDI or PDF electronic document status, sending and showing Cape
 * Verde communication state, and creating electronic payment references. The methods share page
 * state that is keyed by DocumentHeader.ID: the electronic information and queue rows, the Cape
 * Verde queue and information rows, and the electronic payment list and queue. Each action follows
 * the same order. It runs a communication or business object, then a Reload method re-reads the
 * rows from CompanyDatabase, then a Show or Update method fills the controls from those cached
 * rows. Communications start with ParallelProcessDocument and are polled every 100 ms until they
 * finish, so the request waits for them.
 */
#region References

using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DorneTia;
using ZXing;
using ZXing.QrCode;

using cGenerateAndPrintReportOptions = Web.BusinessFunctions.BFPrint.cGenerateAndPrintReportOptions;
using cCVDocument = Web.CV.Communication.cDocument;
using cDocument = Web.EDI.Communication.cDocument;
using cEmailToSendPrintDocument = Web.BusinessFunctions.BFPrint.cEmailToSendPrintDocument;

using Web.EDI;

#endregion References

namespace Web.MTransactions
{
    public partial class DocumentIssueInfo : WebUIBasePage
    {
        #region Events
        /// <summary>
        /// Emails the issued document to the entity's configured addresses. flag2 records whether
        /// the send succeeded, and flag records that a specific message has already been shown,
        /// which suppresses the generic error box. Signed PDF documents are resent from their
        /// digital archive. Documents with no electronic information are generated and emailed
        /// through BFPrint instead.
        /// </summary>
        protected void lbSendDocumentByEmail_Click(object sender, EventArgs e)
        {
            var flag = false;
            // When the entity has no addresses for receiving issued documents (null or empty), the
            // handler does nothing and shows no message at all.
            var entityEmailAddressesForReceivingIssuedDocuments = new BusinessFunctions.BFEntity(CompanyDatabase, generalConfiguration).GetEntityEmailAddressesForReceivingIssuedDocuments(DocumentHeader.Entity);
            if (!string.IsNullOrEmpty(entityEmailAddressesForReceivingIssuedDocuments))
            {
                var flag2 = false;
                // When electronic information exists but its type is EDI (not a PDF), flag2 stays false
                // and flag stays false, so the generic error box is shown and nothing is sent.
                if (DocumentHeaderElectronicInformation != null)
                {
                    // Only electronic documents whose type is not EDI are sent, using the archived
                    // signed content.
                    if (DocumentHeaderElectronicInformation.ElectronicDocumentsType != (byte)eEntityElectronicDocumentsType.EDI)
                    {
                        // At most one archive row is expected per document header; if more than
                        // one matches, SingleOrDefault throws. A null result means the signed
                        // content has not been archived yet.
                        var electronicDocumentsDigitalArchive = CompanyDatabase.ElectronicDocumentsDigitalArchives.SingleOrDefault(edda => edda.DocumentHeaderID == DocumentHeader.ID);
                        if (electronicDocumentsDigitalArchive != null)
                        {
                            // The log callback stays null unless the configuration asks for
                            // ElectronicCommunication operation logging; when set, each entry is
                            // written to the company's operations disk log.
                            Action<string> addToOperationLog = null;
                            if (Global.ShouldLogOperation(generalConfiguration.LogOperations, eOperationLogType.ElectronicCommunication))
                            {
                                addToOperationLog = (string content) => BackgroundWork.DiskLog(eDiskLogType.Operations, CurrentSession.Company.Number, content);
                            }

                            // No file content is passed here, unlike the status refresh path,
                            // which passes a serialized PDF. The send works from the archive row
                            // handed to SendEmail.
                            EDI.Communication communication = new EDI.Communication(CompanyDatabase, Resource, CurrentSession.ApplicationInfo, CurrentSession.CompanyCertificationCountry, CurrentSession.Company, new EDI.Communication.cDocument { DocumentHeaderID = DocumentHeader.ID, UserAccountID = DocumentHeader.UserAccountID }, null, false, addToOperationLog);
                            flag2 = communication.SendEmail(electronicDocumentsDigitalArchive);
                        }
                        else
                        {
                            // The archive is not ready yet, so a warning is shown and flag is set
                            // so the later generic error box is skipped.
                            wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueCanPrintDocumentResultYesUsingSignedContentButNotYetAvailable"), false);
                            flag = true;
                        }
                    }
                }
                else
                {
                    // With no electronic information, the report is generated only (not printed)
                    // and handed to BFPrint with the entity addresses as the email target,
                    // allowing a preview.
                    var bFPrint = new BusinessFunctions.BFPrint(CompanyDatabase, CurrentSession.ApplicationInfo);
                    var emailToSendPrintDocument = new cEmailToSendPrintDocument(entityEmailAddressesForReceivingIssuedDocuments)
                    {
                        CanBePreviewed = true
                    };
                    var results = bFPrint.GenerateAndPrintReport(new cGenerateAndPrintReportOptions
                    {
                        Company = CurrentSession.Company,
                        TerminalConfiguration = CurrentSession.TerminalConfiguration,
                        UserAccount = CurrentSession.UserAccount,
                        Path = CurrentSession.Path,
                        Resource = CompanyResource,
                        DocumentHeader = DocumentHeader,
                        DocumentPrintOptions = eDocumentPrintOptions.GenerateOnly,
                        EmailToSendPrintDocument = emailToSendPrintDocument,
                        Page = this
                    });
                    // Success requires GenerateAndPrintReport to return 0, and either email
                    // preview to be enabled (the send result is then not checked) or the last
                    // email send to report Success. Example: result 0 with preview off and a
                    // failed send gives false, which shows the error box.
                    flag2 = (results == 0 && (generalConfiguration.EmailPreview || bFPrint.LastPrintReportEmailSendResult == eEmailSendResult.Success));
                }

                if (flag2)
                {
                    // In preview mode no confirmation is shown; the window is closed instead.
                    if (!generalConfiguration.EmailPreview)
                    {
                        MessageBox.Show(this, "DocumentIssueInfoDocumentWasSentToEntityByEmail", "", Resource.GetString("DocumentIssueInfoDocumentWasSentToEntityByEmail"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Information);
                    }
                    else
                    {
                        Window.Close();
                    }
                }
                else if (!flag)
                {
                    MessageBox.Show(this, "DocumentIssueInfoErrorSendingDocumentByEmail", "", Resource.GetString("DocumentIssueInfoErrorSendingDocumentByEmail"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Error);
                }
            }
        }

        #endregion Events

        #region EDI

        #region Refresh status

        /// <summary>
        /// Re-runs electronic communication for the document and then refreshes the status display.
        /// It does nothing when neither a queue row nor an information row is loaded. When the
        /// document type needs a PDF and no request has been made yet, the PDF is regenerated
        /// locally and its file is passed to the communication.
        /// </summary>
        private void RefreshElectronicDocumentStatusInfo()
        {
            if (ElectronicDocumentsQueue != null || DocumentHeaderElectronicInformation != null)
            {
                var ediPdfContent = "";

                // The queue row's type takes precedence here, with the information row as
                // fallback. ReloadElectronicDocumentInformation uses the opposite precedence.
                var electronicDocumentsType = ElectronicDocumentsQueue?.ElectronicDocumentsType ?? DocumentHeaderElectronicInformation?.ElectronicDocumentsType;
                if (Web.EDI.Communication.RequiresPDF((eEntityElectronicDocumentsType?)electronicDocumentsType))
                {
                    // Either row lacking a RequestID triggers regeneration. Example: the queue row
                    // has a RequestID but the information row has none, so the PDF is still
                    // generated.
                    if ((ElectronicDocumentsQueue != null && string.IsNullOrEmpty(ElectronicDocumentsQueue.RequestID)) ||
                        (DocumentHeaderElectronicInformation != null && string.IsNullOrEmpty(DocumentHeaderElectronicInformation.RequestID)))
                    {
                        var bFPrint = new BusinessFunctions.BFPrint(CompanyDatabase, CurrentSession.ApplicationInfo);
                        var cGenerateAndPrintReportOptions = new cGenerateAndPrintReportOptions()
                        {
                            Page = this,
                            Company = CurrentSession.Company,
                            TerminalConfiguration = DocumentHeader.TerminalConfiguration,
                            UserAccount = DocumentHeader.UserAccount,
                            Resource = CompanyResource,
                            DocumentHeader = DocumentHeader,
                            Archive = false,
                            DocumentPrintOptions = eDocumentPrintOptions.GenerateOnly,
                            EmailToSendPrintDocument = null,
                            CanUseDifferentThread = false,
                            CanSignDocuments = false
                        };

                        // Generation runs on the current thread without archiving or signing, so
                        // the file lists on bFPrint are filled by the time the next lines read
                        // them.
                        bFPrint.GenerateAndPrintReport(cGenerateAndPrintReportOptions);

                        // An exported file is preferred over an archived one. If neither list has
                        // entries, ediPdfContent keeps its initial value.
                        if (bFPrint.listFullDiskExportFilename.Any())
                        {
                            ediPdfContent = bFPrint.listFullDiskExportFilename.First();
                        }
                        else if (bFPrint.listFullDiskArchivedFilename.Any())
                        {
                            ediPdfContent = bFPrint.listFullDiskArchivedFilename.First();
                        }
                    }

                }


                Action<string> addToOperationLog = null;
                if (Global.ShouldLogOperation(generalConfiguration.LogOperations, eOperationLogType.ElectronicCommunication))
                {
                    addToOperationLog = (string content) => BackgroundWork.DiskLog(eDiskLogType.Operations, CurrentSession.Company.Number, content);
                }

                // The chosen PDF path is serialized and handed to the communication together with
                // the document header and its user account.
                var communication = new EDI.Communication(CompanyDatabase, Resource, CurrentSession.ApplicationInfo, CurrentSession.CompanyCertificationCountry, CurrentSession.Company, new EDI.Communication.cDocument { DocumentHeaderID = DocumentHeader.ID, UserAccountID = DocumentHeader.UserAccountID }, Web.EDI.Communication.GetSerializedFileContent(ediPdfContent), false, addToOperationLog);
                communication.ParallelProcessDocument();

                // The request waits here until the parallel processing reports Finished, checking
                // every 100 ms.
                while (!communication.Finished())
                {
                    System.Threading.Thread.Sleep(100);
                }

                // The rows are reloaded before they are shown because
                // ShowElectronicDocumentStatusInfo reads only the cached properties, not the
                // database.
                ReloadElectronicDocumentInformation();
                ShowElectronicDocumentStatusInfo();

                // The error panel is added after the label refresh, so the user sees both the
                // stored status and the failure.
                if (communication.Status == Web.EDI.Communication.eStatus.FinishedWithError)
                {
                    wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueErrorRefreshingElectronicDocumentStatus"), false);
                }
            }
        }
        /// <summary>
        /// Re-reads the electronic information and queue rows for the document and decides whether
        /// the refresh button is visible. For a deleted document the rows are not re-read and the
        /// button is hidden.
        /// </summary>
        private void ReloadElectronicDocumentInformation()
        {
            var flag = false;
            if (!DocumentHeader.IsDeleted)
            {
                DocumentHeaderElectronicInformation = CompanyDatabase.DocumentHeaderElectronicInformations.FirstOrDefault((DocumentHeaderElectronicInformation dhed) => dhed.DocumentHeaderID == DocumentHeader.ID);
                ElectronicDocumentsQueue = CompanyDatabase.ElectronicDocumentsQueues.FirstOrDefault((ElectronicDocumentsQueue dhedi) => dhedi.DocumentHeaderID == DocumentHeader.ID);
                // The information row's type is preferred, with the queue row as fallback. It is
                // null when neither row exists.
                var num = DocumentHeaderElectronicInformation?.ElectronicDocumentsType ?? ElectronicDocumentsQueue?.ElectronicDocumentsType;
                eEntityElectronicDocumentsType? eEntityElectronicDocumentsType2 = num.HasValue ? ((eEntityElectronicDocumentsType?)((eEntityElectronicDocumentsType)num.GetValueOrDefault())) : ((eEntityElectronicDocumentsType?)null);
                // No information row at all means the button is shown.
                flag = (DocumentHeaderElectronicInformation == null);

                // With an information row, the button is also shown for EDI documents that still
                // have a queue row, and for other types whose last request is not Finished.
                // Example: a PDF row whose LastRequestStatus is Finished leaves flag false, so the
                // button is hidden.
                if (DocumentHeaderElectronicInformation != null && ((eEntityElectronicDocumentsType2 == eEntityElectronicDocumentsType.EDI && ElectronicDocumentsQueue != null) || (eEntityElectronicDocumentsType2 != eEntityElectronicDocumentsType.EDI && DocumentHeaderElectronicInformation.LastRequestStatus != (byte)Web.EDI.Communication.RequestStatus.Finished)))
                {
                    flag = true;
                }

                if (flag)
                {
                    wucButtonEntityRefreshElectronicDocumentStatusInfo.Visible = true;
                    return;
                }
            }
            wucButtonEntityRefreshElectronicDocumentStatusInfo.Visible = false;
        }

        #endregion Refresh status

        #region Status Info

        /// <summary>
        /// Builds the status label from the cached rows. The information row is preferred over the
        /// queue row, and within a row an integration date is preferred over a request date. The
        /// label reads "EDI" or "PDF", optionally followed by a localized status with its date.
        /// </summary>
        private void ShowElectronicDocumentStatusInfo()
        {
            var eEntityElectronicDocumentsTypeResult = eEntityElectronicDocumentsType.None;
            DateTime? integrationDate = null;
            EDI.Communication.IntegrationStatus? lastIntegrationStatus = null;
            DateTime? requestDate = null;
            EDI.Communication.RequestStatus? lastRequestStatus = null;

            if (DocumentHeaderElectronicInformation != null)
            {
                eEntityElectronicDocumentsTypeResult = (eEntityElectronicDocumentsType)DocumentHeaderElectronicInformation.ElectronicDocumentsType;
                if (DocumentHeaderElectronicInformation.IntegrationDate != null)
                {
                    integrationDate = DocumentHeaderElectronicInformation.IntegrationDate;
                    lastIntegrationStatus = (EDI.Communication.IntegrationStatus)DocumentHeaderElectronicInformation.IntegrationStatus;
                }
                else if (DocumentHeaderElectronicInformation.LastRequestDate != null)
                {
                    requestDate = DocumentHeaderElectronicInformation.LastRequestDate;
                    lastRequestStatus = (EDI.Communication.RequestStatus)DocumentHeaderElectronicInformation.LastRequestStatus;
                }
            }
            else if (ElectronicDocumentsQueue != null)
            {
                eEntityElectronicDocumentsTypeResult = (eEntityElectronicDocumentsType)ElectronicDocumentsQueue.ElectronicDocumentsType;
                if (ElectronicDocumentsQueue.LastIntegrationDate != null)
                {
                    integrationDate = ElectronicDocumentsQueue.LastIntegrationDate;
                    lastIntegrationStatus = (EDI.Communication.IntegrationStatus)ElectronicDocumentsQueue.LastIntegrationStatus;
                }
                else if (ElectronicDocumentsQueue.LastRequestDate != null)
                {
                    requestDate = ElectronicDocumentsQueue.LastRequestDate;
                    lastRequestStatus = (EDI.Communication.RequestStatus)ElectronicDocumentsQueue.LastRequestStatus;
                }
            }

            // Cleared first so that type None leaves the label empty rather than showing stale
            // text from an earlier call.
            lblEntityElectronicDocumentStatusInfo.Text = "";

            if (eEntityElectronicDocumentsTypeResult != eEntityElectronicDocumentsType.None)
            {
                if (eEntityElectronicDocumentsTypeResult == eEntityElectronicDocumentsType.EDI)
                {
                    lblEntityElectronicDocumentStatusInfo.Text = "EDI";
                }
                else
                {
                    // Every type other than None and EDI is shown as PDF.
                    lblEntityElectronicDocumentStatusInfo.Text = "PDF";
                }

                if (integrationDate != null)
                {
                    // The resource key is the prefix followed by the enum member name of the
                    // status, and it is formatted with the integration date text.
                    lblEntityElectronicDocumentStatusInfo.Text += " - " + Resource.GetFormatedString("EntityEletronicDocumentStatusIntegration" + lastIntegrationStatus.Value.ToString(), integrationDate.AsString());
                }
                else if (requestDate != null)
                {
                    // Same pattern for the request status, used only when there is no integration
                    // date.
                    lblEntityElectronicDocumentStatusInfo.Text += " - " + Resource.GetFormatedString("EntityEletronicDocumentStatusRequest" + lastRequestStatus.Value.ToString(), requestDate.AsString());
                }


            }
        }

        #endregion Status Info

        #endregion EDI

        #region Prepare/distribution CV

        /// <summary>
        /// Sends the document's Cape Verde information using the reason type chosen on the page,
        /// then reloads and redisplays it. When the issue mode is not Online and no reason type is
        /// selected, it only moves focus to the dropdown. When ValidateCVContingencyReason returns
        /// false, it stops.
        /// </summary>
        private void UpdateCapeVerdeInformation()
        {
            if (DocumentHeaderCVQueue.IssueMode != Convert.ToByte(Web.CV.Middleware.IssueMode.Online) &&
                (ddlReasonTypeCode.SelectedValue.HasContent() == false))
            {
                SetFocus(ddlReasonTypeCode);
            }
            else
            {
                if (ValidateCVContingencyReason() == false)
                {
                    return;
                }

                // The issue reason comes from the stored queue row, while the reason type code and
                // its description come from the page controls. The selected value is converted to
                // a byte.
                var communication = new Web.CV.Communication(CompanyDatabase, Resource, CurrentSession.ApplicationInfo, CurrentSession.Company,
                    new cCVDocument
                        {
                            DocumentHeaderID = DocumentHeader.ID, IssueReasonCode = DocumentHeaderCVQueue.IssueReasonCode,
                            IssueReasonDescription = DocumentHeaderCVQueue.IssueReasonDescription,
                            ReasonTypeCode = Convert.ToByte(ddlReasonTypeCode.SelectedValue), ReasonTypeDescription = txtReasonTypeDescription.Text
                        },
                        CurrentSession.UserAccount.ID);
                communication.ParallelProcessDocument();

                // Blocks the request until the parallel processing finishes, checking every 100
                // ms, so the reload below reads the final stored state.
                while (!communication.Finished())
                {
                    System.Threading.Thread.Sleep(100);
                }
                ReloadCapeVerdeInformation();
                ShowCapeVerdeDocumentStatusInfo();
            }
        }
        /// <summary>
        /// Re-reads the Cape Verde queue and information rows (the first match of each). The Cape
        /// Verde buttons are shown only for a document that is not deleted and still has a queue
        /// row.
        /// </summary>
        private void ReloadCapeVerdeInformation()
        {
            DocumentHeaderCVQueue = CompanyDatabase.DocumentHeaderCVQueues.FirstOrDefault(dhcvq => dhcvq.DocumentHeaderID == DocumentHeader.ID);
            DocumentHeaderCVInformation = CompanyDatabase.DocumentHeaderCVInformations.FirstOrDefault(dhcvi => dhcvi.DocumentHeaderID == DocumentHeader.ID);
            TABLECVButtons.Visible = !DocumentHeader.IsDeleted && DocumentHeaderCVQueue != null;
        }
        /// <summary>
        /// Fills the Cape Verde status section, preferring the queue row over the information row.
        /// A queued document shows state, retries, issue mode and result. It also shows an editable
        /// reason type when the document is not deleted. An information row shows the finished or
        /// not-communicated state and the IUD link.
        /// </summary>
        private void ShowCapeVerdeDocumentStatusInfo()
        {
            if (DocumentHeaderCVQueue != null)
            {
                if ((DocumentHeaderCVQueue.IssueReasonCode != null) && (DocumentHeaderCVQueue.IssueReasonCode != ""))
                {
                    lblCVIssueReasonInfo.Text = Resource.GetString("CVIssueReasonCode" + DocumentHeaderCVQueue.IssueReasonCode);
                    // Issue reason code "0" also appends the stored free-text description.
                    if (DocumentHeaderCVQueue.IssueReasonCode == "0")
                    {
                        lblCVIssueReasonInfo.Text = lblCVIssueReasonInfo.Text + " - " + DocumentHeaderCVQueue.IssueReasonDescription;
                    }
                }
                else TRCVIssueReason.Visible = false;
                lblCVStateInfo.Text = Resource.GetString("CapeVerdeDocumentCommunicationStateInQueue");
                lblCVCommunicationDateInfo.Text = DocumentHeaderCVQueue.CommunicationDate.AsString();
                lblCVNumberOfRetriesInfo.Text = DocumentHeaderCVQueue.NumberOfRetries.ToString();
                lblCVLEDInfo.Text = DocumentHeaderCVQueue.LedCode.ToString();
                // The resource key is the prefix followed by the IssueMode enum member name.
                lblCVIssueModeInfo.Text = Resource.GetString("CapeVerdeIssueMode" + (Web.CV.Middleware.IssueMode)DocumentHeaderCVQueue.IssueMode);

                // The result status row is hidden while the last result is NotDefined.
                TRResultStatus.Visible = !(DocumentHeaderCVQueue.LastResultStatus == Convert.ToByte(Web.CV.Communication.eResultStatus.NotDefined));
                // The result status is shown as a link button, with the event log ID stored in a
                // hidden field, only when an event log entry exists and the user's group can read
                // the event log menu. Otherwise it is shown as a plain label.
                if ((DocumentHeaderCVQueue.EventLogID != null) && (new Web.BusinessFunctions.BFUser(CompanyDatabase).HasAccessToMenuOption(CurrentSession.UserAccount.UserGroupID, "utilsEventLog", CurrentSession.AccessType, eOptionCheck.CanRead)))
                {
                    lbCVResultStatusInfo.Text = Resource.GetString(string.Format("CapeVerdeResultStatus{0}", (Web.CV.Communication.eResultStatus)DocumentHeaderCVQueue.LastResultStatus));
                    lblCVResultStatusInfo.Visible = false;
                    hfCVResultStatusEventLogID.Value = DocumentHeaderCVQueue.EventLogID.ToString();
                }
                else
                {
                    lblCVResultStatusInfo.Text = Resource.GetString(string.Format("CapeVerdeResultStatus{0}", (Web.CV.Communication.eResultStatus)DocumentHeaderCVQueue.LastResultStatus));
                    lbCVResultStatusInfo.Visible = false;
                }

                if (DocumentHeader.IsDeleted == false)
                {
                    // The list is rebuilt from scratch on each call so repeated refreshes do not
                    // duplicate items. The blank first item lets it start with no reason chosen.
                    ddlReasonTypeCode.Items.Clear();
                    ddlReasonTypeCode.Items.Add(new ListItem("", ""));
                    ddlReasonTypeCode.Items.Add(new ListItem(Resource.GetString("CapeVerdeReasonTypeDescription" + eCVReasonTypeCode.AuthorizationServiceUnavailable.AsValuedString()), eCVReasonTypeCode.AuthorizationServiceUnavailable.AsValuedString()));
                    ddlReasonTypeCode.Items.Add(new ListItem(Resource.GetString("CapeVerdeReasonTypeDescription" + eCVReasonTypeCode.EnergyFailure.AsValuedString()), eCVReasonTypeCode.EnergyFailure.AsValuedString()));
                    ddlReasonTypeCode.Items.Add(new ListItem(Resource.GetString("CapeVerdeReasonTypeDescription" + eCVReasonTypeCode.SystemUnavailable.AsValuedString()), eCVReasonTypeCode.SystemUnavailable.AsValuedString()));
                    ddlReasonTypeCode.Items.Add(new ListItem(Resource.GetString("CapeVerdeReasonTypeDescription" + eCVReasonTypeCode.InternetUnavailable.AsValuedString()), eCVReasonTypeCode.InternetUnavailable.AsValuedString()));
                    ddlReasonTypeCode.Items.Add(new ListItem(Resource.GetString("CapeVerdeReasonTypeDescription" + eCVReasonTypeCode.TimeStampServiceUnavailable.AsValuedString()), eCVReasonTypeCode.TimeStampServiceUnavailable.AsValuedString()));
                    ddlReasonTypeCode.Items.Add(new ListItem(Resource.GetString("CapeVerdeReasonTypeDescription" + eCVReasonTypeCode.Other.AsValuedString()), eCVReasonTypeCode.Other.AsValuedString()));
                    // Restores the reason type code and description stored on the queue row.
                    Global.SetSafeDropdownValue(ref ddlReasonTypeCode, DocumentHeaderCVQueue.ReasonTypeCode);
                    txtReasonTypeDescription.Text = DocumentHeaderCVQueue.ReasonTypeDescription;
                    // Called with null arguments to apply the same row visibility a user selection
                    // would, so that handler must not depend on its parameters.
                    ddlReasonTypeCode_SelectedIndexChanged(null, null);

                    TRCVReasonTypeInfo.Visible = false;
                    TRCVIUD.Visible = false;
                    // The editable reason type row is shown only when the issue mode is not
                    // Online.
                    TRCVReasonTypeCode.Visible = !(DocumentHeaderCVQueue.IssueMode == Convert.ToByte(Web.CV.Middleware.IssueMode.Online));
                }
                else
                {
                    // Deleted documents get read-only reason information instead of the editable
                    // controls.
                    TRCVReasonTypeCode.Visible = false;
                    TRReasonTypeDescription.Visible = false;
                    if (DocumentHeaderCVQueue.ReasonTypeCode != null)
                    {
                        TRCVReasonTypeInfo.Visible = true;
                        lblCVReasonTypeInfo.Text = Resource.GetString("CapeVerdeReasonTypeDescription" + DocumentHeaderCVQueue.ReasonTypeCode);
                        // Only the Other reason type appends its free-text description.
                        if (DocumentHeaderCVQueue.ReasonTypeCode == Convert.ToByte(eCVReasonTypeCode.Other))
                        {
                            lblCVReasonTypeInfo.Text = lblCVReasonTypeInfo.Text + " - " + DocumentHeaderCVQueue.ReasonTypeDescription;
                        }
                    }
                    else
                    {
                        TRCVReasonTypeInfo.Visible = false;
                    }
                }
            }
            else if (DocumentHeaderCVInformation != null)
            {
                if ((DocumentHeaderCVInformation.IssueReasonCode != null) && (DocumentHeaderCVInformation.IssueReasonCode != ""))
                {
                    lblCVIssueReasonInfo.Text = Resource.GetString("CVIssueReasonCode" + DocumentHeaderCVInformation.IssueReasonCode);
                    if (DocumentHeaderCVInformation.IssueReasonCode == "0")
                    {
                        lblCVIssueReasonInfo.Text = lblCVIssueReasonInfo.Text + " - " + DocumentHeaderCVInformation.IssueReasonDescription;
                    }
                }
                else TRCVIssueReason.Visible = false;

                // A non-empty IUD marks the communication as finished.
                if (DocumentHeaderCVInformation.IUD.HasContent())
                {
                    lblCVStateInfo.Text = Resource.GetString("CapeVerdeDocumentCommunicationStateFinished");
                }
                else
                {
                    lblCVStateInfo.Text = Resource.GetString("CapeVerdeDocumentCommunicationStateNotCommunicated");
                }

                lblCVCommunicationDateInfo.Text = DocumentHeaderCVInformation.CommunicationDate.AsString();
                lblCVNumberOfRetriesInfo.Text = DocumentHeaderCVInformation.NumberOfRetries.ToString();
                lblCVLEDInfo.Text = DocumentHeaderCVInformation.LedCode.ToString();
                lblCVIssueModeInfo.Text = Resource.GetString("CapeVerdeIssueMode" + (Web.CV.Middleware.IssueMode)DocumentHeaderCVInformation.IssueMode);

                TRResultStatus.Visible = false;
                if (DocumentHeaderCVInformation.ReasonTypeCode != null)
                {
                    TRCVReasonTypeInfo.Visible = true;
                    lblCVReasonTypeInfo.Text = Resource.GetString("CapeVerdeReasonTypeDescription" + DocumentHeaderCVInformation.ReasonTypeCode);
                    if (DocumentHeaderCVInformation.ReasonTypeCode == Convert.ToByte(eCVReasonTypeCode.Other))
                    {
                        lblCVReasonTypeInfo.Text = lblCVReasonTypeInfo.Text + " - " + DocumentHeaderCVInformation.ReasonTypeDescription;
                    }
                }
                else
                {
                    TRCVReasonTypeInfo.Visible = false;
                }
                TRCVReasonTypeCode.Visible = false;
                TRReasonTypeDescription.Visible = false;

                if (DocumentHeaderCVInformation.IUD.HasContent())
                {
                    hlCVIUD.Text = DocumentHeaderCVInformation.IUD;
                    // The IUD is substituted into the QRCodeURLFormat pattern to build the link
                    // target.
                    hlCVIUD.NavigateUrl = string.Format(Web.CV.Middleware.QRCodeURLFormat, DocumentHeaderCVInformation.IUD);
                    TRCVIUD.Visible = true;
                }
                else
                {
                    TRCVIUD.Visible = false;
                }
            }
        }

        #endregion Prepare/distribution CV

        #region Electronic Payment


        /// <summary>
        /// Generates a new electronic payment reference for the document, then reloads the payment
        /// rows before updating the display so the display reflects the new reference. Operation
        /// logging is attached only when ElectronicPayments logging is enabled.
        /// </summary>
        private void ElectronicPaymentNewReference()
        {
            Action<string> addToOperationLog = null;
            if (Global.ShouldLogOperation(generalConfiguration.LogOperations, eOperationLogType.ElectronicPayments))
            {
                addToOperationLog = (string content) => BackgroundWork.DiskLog(eDiskLogType.Operations, CurrentSession.Company.Number, content);
            }

            BusinessFunctions.BFElectronicPayment electronicPayment = new BusinessFunctions.BFElectronicPayment(CompanyDatabase, Resource, CurrentSession.ApplicationInfo, CurrentSession.Company, logOperationCallback: addToOperationLog);
            electronicPayment.GenerateReference(DocumentHeader.ID);
            ReloadElectronicPaymentInformation();
            UpdateElectronicPaymentInformation();
        }

        private void ReloadElectronicPaymentInformation()
        {
            // Payments are listed newest first by descending ID. At most one payment queue row is
            // expected per document, because SingleOrDefault throws when more than one row
            // matches.
            DocumentHeaderElectronicPaymentList = CompanyDatabase.DocumentHeaderElectronicPayments.OrderByDescending(dhep => dhep.ID).Where(dhep => dhep.DocumentHeaderID == DocumentHeader.ID).ToList();
            DocumentHeaderElectronicPaymentQueue = CompanyDatabase.DocumentHeaderElectronicPaymentQueues.SingleOrDefault(dhepq => dhepq.DocumentHeaderID == DocumentHeader.ID);
        }
        #endregion

    }
}
