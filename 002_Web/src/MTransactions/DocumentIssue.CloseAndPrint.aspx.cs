/*
 * Closes an issued document and produces its printout, preview, email or electronic submission.
 * For a supplier global order, it first splits the order's lines into one new document per entity.
 * ProcessCloseAndPrint builds a list of cProcessDocument entries: either the current header alone,
 * or the headers that CreateDocumentsFromGlobalOrder creates through
 * MoveDocumentDetailsToNewDocument. Each entry goes through ProcessCloseAndPrintDocument, which
 * closes, prints and hands the document to electronic communication, recording errors and an
 * after-print script on the entry. A single BFPrint instance is shared across all entries, so its
 * export file lists accumulate for the final global-order preview, and results are reported
 * through ProgressBox.
 */
#region Define namespaces

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using DorneTia;

using Web.BusinessFunctions;
using Web.ReportTools;
using static Web.LogTools;
using Web.WebUserControls;

#endregion

namespace Web.MTransactions
{
  public partial class DocumentIssue : WebUIBasePage
  {
    #region ProcessCloseAndPrint

    /// <summary>
    /// Drives the close step for the current document. For a global order, the order itself is
    /// removed only when every one of its details could be moved into per-entity documents.
    /// Otherwise it is kept and recalculated, and globalOrderStillHasDetails carries that fact to
    /// the listing window opened at the end.
    /// </summary>
    private void ProcessCloseAndPrint()
    {
      // InternalType is set by RefreshInternalType, which marks a supplier order without an entity
      // as a global order.
      bool isGlobalOrder = DocumentHeader.InternalType == (byte)eDocumentInternalType.GlobalOrder;
      bool globalOrderStillHasDetails = false;

      // Starts empty for a normal document; for a global order it is replaced through the out
      // parameter of CreateDocumentsFromGlobalOrder.
      List<cProcessDocument> listProcessDocuments = new List<cProcessDocument>();

      // One working date is read once and used both for removing the global order and as the close
      // date of every document in this run.
      DateTime workingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

      BFEntity bfEntity = new BFEntity(CompanyDatabase, generalConfiguration);
      BFCurrency bfCurrency = new BFCurrency(CompanyDatabase);
      BFDocumentType bfDocumentType = new BFDocumentType(CompanyDatabase);
      // Shared by every document processed below. Its listFullDiskExportFilename and
      // listFullHTTPExportFilename grow with each document, which both the per-document Last()
      // lookups and the global merge at the end rely on.
      BFPrint bfPrint = new BFPrint(CompanyDatabase, CurrentSession.ApplicationInfo);

      if (isGlobalOrder)
      {
        BFDocument bfDoc = new BFDocument(CompanyDatabase, generalConfiguration);
        // Returns true only when no detail was left behind. Documents created before a failure are
        // still returned in the list and are closed below even when this is false.
        if (CreateDocumentsFromGlobalOrder(bfDoc, DocumentHeader, out listProcessDocuments))
        {
          // The stock-control license flag is handed to RemoveDocument when the emptied global
          // order is deleted.
          bool stockControlAvailable = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);
          bfDoc.RemoveDocument(CurrentSession.ApplicationInfo, CurrentSession.Company, CurrentSession.CompanyCertificationCountry, stockControlAvailable, Resource,
            DocumentHeader.ID, workingDateTime, CurrentSession.UserAccount.ID, CurrentSession.TerminalConfiguration, false, null, eOperationSource.GlobalOrder);
        }
        else
        {
          BFDocumentCalculation bfDocumentCalculation = new BFDocumentCalculation(CompanyDatabase, generalConfiguration);
          // Some details had no entity or could not be moved, so the global order stays and its
          // values are recalculated, with an empty detail array passed.
          bfDocumentCalculation.RecalculateDocumentValues(DocumentHeader, new DocumentDetail[0]);
          globalOrderStillHasDetails = true;
        }

        // The entries built from the global order get their entity, document type and currency
        // looked up from the new header's IDs. The email and electronic branch below reads Entity,
        // and Single() throws if the entity row is missing.
        foreach (cProcessDocument processDocument in listProcessDocuments)
        {
          processDocument.Entity = CompanyDatabase.Entities.Where(e => e.ID == processDocument.DocumentHeader.EntityID).Single();
          processDocument.DocumentType = bfDocumentType.GetDocumentTypeInfo(processDocument.DocumentHeader.DocumentTypeID);
          processDocument.Currency = bfCurrency.GetCurrencyInfo(processDocument.DocumentHeader.DocumentCurrencyID);
        }
      }
      else
      {
        // A normal document is processed alone; cProcessDocument takes its Entity from the
        // header, so the email and electronic branch below runs for it too.
        listProcessDocuments.Add(new cProcessDocument(DocumentHeader));
      }

      foreach (cProcessDocument processDocument in listProcessDocuments)
      {
        // An empty address means no email is sent; None means the document takes the ordinary
        // print or email path.
        string entityEmailToSendDocument = "";
        eEntityElectronicDocumentsType entityElectronicDocumentsType = eEntityElectronicDocumentsType.None;

        // Email and electronic delivery are only considered when the user chose to send by email
        // and the document has an entity.
        if (DocumentClose.SendDocumentByEmail && processDocument.Entity != null)
        {
          entityEmailToSendDocument = new BFEntity(CompanyDatabase, generalConfiguration).GetEntityEmailAddressesForReceivingIssuedDocuments(processDocument.Entity);
          // An entity with no electronic preference stored falls back to None.
          entityElectronicDocumentsType = (eEntityElectronicDocumentsType?)processDocument.Entity.ElectronicDocumentsType ?? eEntityElectronicDocumentsType.None;

          // When the entity's electronic channel is not available, the preference is dropped and
          // the document falls back to email.
          if (!Web.EDI.Communication.IsAvailable(CurrentSession.ApplicationInfo, CompanyDatabase, entityElectronicDocumentsType))
          {
            entityElectronicDocumentsType = eEntityElectronicDocumentsType.None;
          }

          if (entityElectronicDocumentsType != eEntityElectronicDocumentsType.None)
          {
            // Single() throws if the document's serial row cannot be found.
            DocumentSerial documentSerial = CompanyDatabase.DocumentSerials.Where(ds => ds.ID == processDocument.DocumentHeader.DocumentSerialID).Single();

            if (documentSerial.SignDocumentsType == (byte)eSignDocumentsType.None)
            {
              entityElectronicDocumentsType = eEntityElectronicDocumentsType.None; //clear eletronic preference and send by email (if there is an address)
            }
          }
        }

        // Success is true only when the header ended up closed and no error message was recorded
        // on the entry.
        processDocument.Success = ProcessCloseAndPrintDocument(bfPrint, processDocument, workingDateTime, entityEmailToSendDocument, entityElectronicDocumentsType, isGlobalOrder);

        if (processDocument.Success)
        {
          // A transport-document code returned by the tax authority is shown to the user. In
          // preview mode the box stays open with the code; otherwise it shows success briefly,
          // then runs the after-print script and closes.
          if (processDocument.TACommunicationResult != null
            && !string.IsNullOrEmpty(processDocument.TACommunicationResult.TADocCodeID))
          {
            if (DocumentClose.DocumentPrintOptions == eDocumentPrintOptions.Preview)
            {
              ProgressBox.SetInfo(this.Page,
                  ProgressBox.eStates.Ended,
                  -1,
                  -1,
                  string.Format("{0}<br/><br/>{1}",
                    Resource.GetString("DocumentIssueSaveTransportDocumentRegisteredWithSuccess"),
                    Resource.GetFormatedString("DocumentIssueSaveTransportDocumentIdentification", processDocument.TACommunicationResult.TADocCodeID)),
                  "", false, true, processDocument.AfterPrintScript);
            }
            else
            {
              ProgressBox.SetInfo(this.Page,
                  ProgressBox.eStates.DelayExecuteScriptAndClose,
                  -1,
                  -1,
                  Resource.GetString("DocumentIssueSaveTransportDocumentRegisteredWithSuccess"),
                  "", false, true, processDocument.AfterPrintScript);
            }
          }
          else if (!isGlobalOrder)
          {
            // For a normal document the box just runs the after-print script and closes.
            // Global-order entries skip this, so their per-document scripts are not run here and
            // the single box at the end handles the whole batch.
            ProgressBox.SetInfo(this.Page,
                ProgressBox.eStates.ExecuteScriptAndClose,
                -1,
                -1,
                "", false, true, processDocument.AfterPrintScript);
          }
        }
        else
        {
          // On failure the box shows the error and its extended text as a warning, and its script
          // refreshes the document content.
          ProgressBox.SetInfo(this.Page,
              ProgressBox.eStates.EndedWithWarning,
              -1,
              -1,
              processDocument.ErrorMessage,
              processDocument.ErrorMessageExtended,
              false, false, "RefreshDocumentContent();");
        }
      }

      // After all documents are processed, a global order builds one combined script for the
      // preview and listing windows.
      if (isGlobalOrder)
      {
        string afterCloses = "";

        if (DocumentClose.DocumentPrintOptions == eDocumentPrintOptions.Preview)
        {
          ReportMethods rm = new ReportMethods();

          // With several exported files, they are merged into one PDF in the company's temporary
          // content folder and opened through the download page. If the merge fails, no preview
          // window is opened and only the listing window follows.
          if (bfPrint.listFullDiskExportFilename.Count() > 1)
          {
            DateTime now = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            // The name joins the working date-time stamp, the terminal code and the current tick
            // count, so two runs in the same second on one terminal still get different names.
            string fullDiskFilename = Global.GetSafeFilename(String.Format("{0:yyyyMMddHHmmss}_Global_{1}_{2}.pdf",
              now,
              CurrentSession.TerminalConfiguration.Code,
              DateTime.Now.Ticks));

            string fullDiskExportFolder = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.Temporary, CurrentSession.Company.Number, fullDiskFilename);
            string fullHTTPExportFilename = string.Format("{0}?type={1}&filename={2}",
              CurrentSession.Path.HTTP.DownloadPage,
              (byte)eDownloadType.Temporary,
              fullDiskFilename);

            PDFTools pdfTools = new PDFTools();

            if (pdfTools.MergeFiles(bfPrint.listFullDiskExportFilename, fullDiskExportFolder))
            {
              afterCloses = cWindow.CleanOpenWindowScript(
                  rm.GetOpenReportWindowScript((WebUIBasePage)this.Page,
                      string.Format("ViewReport{0}", DateTime.Now.Ticks),
                      Resource.GetString("DocumentIssuePreviewDocumentsFromGlobal"),
                      fullHTTPExportFilename));
            }
          }
          else if (bfPrint.listFullDiskExportFilename.Count() == 1)
          {
            // A single exported file is opened directly by its HTTP address without merging. With
            // no exported file, no preview script is added.
            afterCloses = cWindow.CleanOpenWindowScript(
                rm.GetOpenReportWindowScript((WebUIBasePage)this.Page,
                    string.Format("ViewReport{0}", DateTime.Now.Ticks),
                    Resource.GetString("DocumentIssuePreviewDocumentsFromGlobal"),
                    bfPrint.listFullHTTPExportFilename.First()));
          }
        }

        // The listing window is always opened. Its query carries 1 or 0 for preview and for
        // leftover details; for example, a preview run with orphan details gives
        // preview=1&globalOrderStillHasDetails=1.
        afterCloses +=
            cWindow.CleanOpenWindowScript(
            Window.GetOpenScript("DocumentIssueCloseListDocuments",
                Resource.GetString("DocumentIssueCloseListDocuments"),
                string.Format("{0}DocumentIssueCloseListDocuments.aspx?preview={1}&globalOrderStillHasDetails={2}",
                    CurrentSession.Path.HTTP.MTransactions,
                    DocumentClose.DocumentPrintOptions == eDocumentPrintOptions.Preview ? 1 : 0,
                    globalOrderStillHasDetails ? 1 : 0), 800, 400, cWindow.eWindowProperties.Default));

        // The list, with each entry's Success flag and error messages, is put in session before
        // the script that opens the listing window runs.
        Session[SESSION_NAME_GLOBAL_ORDER_CREATED_DOCUMENTS] = listProcessDocuments;

        ProgressBox.SetInfo(this.Page,
            ProgressBox.eStates.ExecuteScriptAndClose,
            -1,
            -1,
            "",
            false, true, afterCloses);
      }
    }

    /// <summary>
    /// Groups the global order's details by EntityID and moves each group into a new document for
    /// that entity. Returns true only when every detail was moved; the out list holds one entry per
    /// header actually created.
    /// </summary>
    private bool CreateDocumentsFromGlobalOrder(BFDocument bfDoc, DocumentHeader globalOrderDocumentHeader, out List<cProcessDocument> listProcessDocuments)
    {
      List<int> listOrphanDetails = new List<int>();
      listProcessDocuments = new List<cProcessDocument>();

      // Ordering by EntityID then SortOrder makes each entity's lines contiguous, which the
      // single-pass grouping below depends on, and keeps the original line order within each new
      // document.
      var ddResult = from dd in CompanyDatabase.DocumentDetails
                     where dd.DocumentHeaderID == globalOrderDocumentHeader.ID
                     orderby dd.EntityID, dd.SortOrder
                     select new { dd.ID, dd.EntityID };

      // -1 means no group is open yet. For example, with rows (entity 5, d1), (5, d2), (7, d3): d1
      // and d2 collect; at d3 the entity changes, so d1 and d2 move to a new document for entity
      // 5; d3 then starts a group that the final flush moves to entity 7.
      int currentEntityID = -1;
      List<int> currentSplitDocumentDetailIDs = new List<int>();

      foreach (var ddRow in ddResult)
      {
        if (ddRow.EntityID.HasValue)
        {
          // A group is flushed only when the entity changes from an open one, so the first row
          // never triggers a move.
          if (currentEntityID != -1 && ddRow.EntityID != currentEntityID)
          {
            DocumentHeader documentHeader = MoveDocumentDetailsToNewDocument(bfDoc, currentSplitDocumentDetailIDs, globalOrderDocumentHeader, currentEntityID);
            if (documentHeader != null)
            {
              listProcessDocuments.Add(new cProcessDocument(documentHeader));
            }
            else
            {
              // If no header could be created, these IDs count as orphans, which makes the method
              // return false and keeps the global order.
              listOrphanDetails.AddRange(currentSplitDocumentDetailIDs);
            }
            currentSplitDocumentDetailIDs.Clear();
          }

          currentSplitDocumentDetailIDs.Add(ddRow.ID);
          currentEntityID = ddRow.EntityID.Value;
        }
        else
        {
          // A detail without an entity belongs to no supplier document and stays on the global
          // order.
          listOrphanDetails.Add(ddRow.ID);
        }
      }

      // The loop only flushes on an entity change, so the last group is moved here.
      if (currentSplitDocumentDetailIDs.Any())
      {
        DocumentHeader documentHeader = MoveDocumentDetailsToNewDocument(bfDoc, currentSplitDocumentDetailIDs, globalOrderDocumentHeader, currentEntityID);
        if (documentHeader != null)
        {
          listProcessDocuments.Add(new cProcessDocument(documentHeader));
        }
        else
        {
          listOrphanDetails.AddRange(currentSplitDocumentDetailIDs);
        }
      }

      return !listOrphanDetails.Any();
    }

    /// <summary>
    /// Creates an empty header based on the global order, with the same document type and POS flag
    /// but the given entity, then moves the listed details onto it. Returns null when the header
    /// could not be created, in which case nothing is moved.
    /// </summary>
    private DocumentHeader MoveDocumentDetailsToNewDocument(BFDocument bfDoc, List<int> listDocumentDetailIDs, DocumentHeader baseDocumentHeader, int entityID)
    {
      DocumentHeader newDocumentHeader = bfDoc.CreateNewEmptyDocumentHeader(
        new BFDocument.NewEmptyDocument()
        {
          ApplicationInfo = CurrentSession.ApplicationInfo,
          CertificationCountry = CurrentSession.CompanyCertificationCountry,
          Company = CurrentSession.Company,
          Resource = this.Resource,
          TerminalConfiguration = CurrentSession.TerminalConfiguration,
          UserAccountID = CurrentSession.UserAccount.ID,

          BaseDocumentHeader = baseDocumentHeader,
          IsPOS = baseDocumentHeader.IsPOS,
          NewDocumentTypeID = baseDocumentHeader.DocumentTypeID,
          EntityID = entityID
        });

      if (newDocumentHeader != null)
      {
        bfDoc.MoveDocumentDetails(listDocumentDetailIDs, newDocumentHeader.ID, false, true);
      }

      return newDocumentHeader;
    }

    /// <summary>
    /// Runs three stages for one entry: close it if it is still open, generate, print or email it
    /// when the entity's electronic type allows a PDF, then hand it to electronic communication.
    /// Problems are recorded on ErrorMessage instead of being thrown, and a non-empty message stops
    /// the later stages.
    /// </summary>
    private bool ProcessCloseAndPrintDocument(BFPrint bfPrint, cProcessDocument processDocument, DateTime workingDateTime, string emailToSendDocument, eEntityElectronicDocumentsType entityElectronicDocumentsType, bool fromGlobalOrder)
    {
      // Stays empty unless a file is exported; an empty name is what the electronic communication
      // receives in that case.
      string entityFilename = "";

      // An already-closed header skips closing but can still be printed. An entry that already
      // carries an error skips closing and every later stage.
      if (string.IsNullOrEmpty(processDocument.ErrorMessage)
        && !processDocument.DocumentHeader.IsClosed)
      {
        // Closing is shown as step 0 of 2; generating or printing is shown later as step 1 of 2.
        ProgressBox.SetInfo(this.Page,
            ProgressBox.eStates.Running,
            0,
            2,
            Resource.GetString("DocumentIssueClosingDocument"));
        try
        {
          BFDocument.cCloseDocumentProperties closeDocumentProperties = new BFDocument.cCloseDocumentProperties()
          {
            ApplicationInfo = CurrentSession.ApplicationInfo,
            Path = CurrentSession.Path,
            Company = CurrentSession.Company,
            Resource = this.Resource,

            ApplicationSerialNumber = CurrentSession.ApplicationInfo.Registration.SerialNumber,
            CompanyCertificationCountry = CurrentSession.CompanyCertificationCountry,

            UserAccount = CurrentSession.UserAccount,
            TerminalConfiguration = CurrentSession.TerminalConfiguration,
            DocumentHeaderID = processDocument.DocumentHeader.ID,
            Date = workingDateTime,
            CanUpdateDocumentDate = true,
            CanUpdateEntityBalance = true,
            IssueReasonCode = DocumentClose.IssueReasonCode,
            IssueReasonDescription = DocumentClose.IssueReasonDescription,
            CVReceiverTypeCode = DocumentClose.EntityCVReceiverTypeCode
          };

          // Only transport documents get the callback, which reports each try of the tax authority
          // exchange in the progress box.
          if (CertificationTools.GetSAFTGroup(CurrentSession.CompanyCertificationCountry, processDocument.DocumentHeader.DocumentTypeSAFTCode) == eDocumentTypeSAFTGroup.TransportDocument)
          {
            closeDocumentProperties.TaxAuthorityCommunicationCallback = (maximumTries, currentTry) =>
            {
              ProgressBox.SetInfo(this.Page,
                  ProgressBox.eStates.Running,
                  maximumTries,
                  currentTry,
                  Resource.GetString("TransportDocumentGettingIdentification"));
            };
          }

          BFDocument bfDoc = new BFDocument(CompanyDatabase, generalConfiguration);
          bfDoc.CloseDocument(closeDocumentProperties);

          // The close outcome's error text is copied onto the entry, so a failed close stops the
          // print and communication stages.
          processDocument.ErrorMessage = closeDocumentProperties.ErrorMessage;

          // The credit-limit override is logged only when the document was actually closed after
          // the user had been warned, as marked by this session flag.
          if (closeDocumentProperties.Closed && Session["DocumentCloseWarnedUserAboutEntityExceedingCreditLimit"] != null)
          {
            LogTools.Add(Web.LogTools.eType.Warning,
                Resource.GetString("DocumentCloseUserWarnedEntityExceedLimitSubject"),
                Resource.GetFormatedString("DocumentCloseUserWarnedEntityExceedLimitBody", CurrentSession.UserAccount.UserLogin, processDocument.DocumentHeader.DocumentType.Code, bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, processDocument.DocumentHeader), processDocument.DocumentHeader.DocumentDate.ToShortDateString()));
          }

          // The flag is cleared after every close attempt that does not throw, so one warning is
          // not reused for a later close.
          Session.Remove("DocumentCloseWarnedUserAboutEntityExceedingCreditLimit");
        }
        catch (Exception e)
        {
          // The full exception is logged as a fatal error, while the user gets a generic message
          // with the exception text as extended detail.
          LogTools.Add(Web.LogTools.eType.FatalError, e.Message, Global.GetFormatedException(e, PageRequest));
          processDocument.ErrorMessage = Resource.GetString("DocumentIssueErrorClosingDocument");
          processDocument.ErrorMessageExtended = e.Message;
        }
      }

      if (processDocument.DocumentHeader.IsClosed
        && string.IsNullOrEmpty(processDocument.ErrorMessage)
        && Web.EDI.Communication.CanGeneratePDF(entityElectronicDocumentsType))
      {
        //options selected to continue with printing process
        if (DocumentClose.DocumentPrintOptions == eDocumentPrintOptions.Print
          || DocumentClose.DocumentPrintOptions == eDocumentPrintOptions.Preview
          || !string.IsNullOrEmpty(emailToSendDocument)
          || processDocument.DocumentHeader.DocumentType.ArchivePrintedDocument)
        {
          ReportMethods rm = new ReportMethods();

          bool documentPreview = DocumentClose.DocumentPrintOptions == eDocumentPrintOptions.Preview;
          // Preview is passed to BFPrint as GenerateOnly; the file is only produced, and the
          // preview window is opened later by the script built below or by the global merge.
          eDocumentPrintOptions documentPrintOption = DocumentClose.DocumentPrintOptions == eDocumentPrintOptions.Preview ? eDocumentPrintOptions.GenerateOnly : DocumentClose.DocumentPrintOptions;
          bool canUseDifferentThread = true;
          bool canSignDocuments = true;
          bool documentArchive = processDocument.DocumentHeader.DocumentType.ArchivePrintedDocument;
          // Later assignments override earlier ones, so the step text follows Print, then Preview,
          // then email, then archive. For example, printing with an email address shows the
          // printing text.
          string executionStepText = Resource.GetString("DocumentIssueGeneratingFileToArchive");

          if (!string.IsNullOrEmpty(emailToSendDocument))
          {
            executionStepText = Resource.GetString("DocumentIssueGeneratingFileToEmail");
          }

          if (DocumentClose.DocumentPrintOptions == eDocumentPrintOptions.Preview)
          {
            executionStepText = Resource.GetString("DocumentIssueGeneratingFileToPreview");
          }

          if (DocumentClose.DocumentPrintOptions == eDocumentPrintOptions.Print)
          {
            executionStepText = Resource.GetString("DocumentIssuePrintingDocument");
          }

          BFPrint.cEmailToSendPrintDocument emailToSendPrintDocument = null;

          // External electronic channels get a generated file only: no email object, no signing,
          // no archive, no preview and no separate thread.
          if (Web.EDI.Communication.IsExternal(entityElectronicDocumentsType))
          {
            //nothing special needs to be printed, instead the document will be processed and sent
            //electronically to an external service
            documentPrintOption = eDocumentPrintOptions.GenerateOnly;  //prevent print or preview after generating report
            documentPreview = false;
            canUseDifferentThread = false;
            canSignDocuments = false;
            documentArchive = false;

            executionStepText = Resource.GetString("DocumentIssueGeneratingFileToProcessElectronically");
          }
          else
          {
            // The email object is created for every non-external document, even when the address
            // is empty.
            emailToSendPrintDocument = new BFPrint.cEmailToSendPrintDocument(emailToSendDocument);
            emailToSendPrintDocument.GeneratePreviewScript = true;                              //will keep a script with link to email preview inside bfPrint.EmailPreviewScript
            emailToSendPrintDocument.CanBePreviewed = !fromGlobalOrder;                         //disable preview if document is in batch processing
          }

          ProgressBox.SetInfo(this.Page,
              ProgressBox.eStates.Running,
              1,
              2,
              executionStepText);

          // The template is looked up by DocumentClose.ReportName; when no template matches,
          // FirstOrDefault passes null into cReportTemplate.
          if (bfPrint.GenerateAndPrintReport(new BFPrint.cGenerateAndPrintReportOptions()
          {
            Page = this,
            DocumentHeader = processDocument.DocumentHeader,
            Template = new BFPrint.cReportTemplate(CompanyDatabase.ReportTemplates.FirstOrDefault(rt => rt.Filename == DocumentClose.ReportName), ""),
            Archive = documentArchive,
            DocumentPrintOptions = documentPrintOption,
            EmailToSendPrintDocument = emailToSendPrintDocument,
            wucMessagePanel1 = this.wucMessagePanel1,
            CanUseDifferentThread = canUseDifferentThread,
            CanSignDocuments = canSignDocuments
          }) == eDocumentPrintResult.Success)
          {
            BFDocument bfDoc = new BFDocument(CompanyDatabase, generalConfiguration);

            //keep a script with link to email preview inside processDocument.AfterPrintScript
            processDocument.AfterPrintScript +=
              cWindow.CleanOpenWindowScript(bfPrint.EmailPreviewScript);

            // Last() assumes this document's file was appended last to the shared export lists.
            if (bfPrint.listFullHTTPExportFilename.Any())
            {
              // The last exported disk file, which belongs to this document, is passed to the
              // electronic communication below. When nothing was exported, an empty name is passed.
              entityFilename = bfPrint.listFullDiskExportFilename.Last();

              // A per-document preview window is added only while documentPreview is still true,
              // meaning Preview was chosen and the channel is not external. Its title uses the
              // type designation, the visual document number and the document date.
              if (documentPreview)
              {
                processDocument.AfterPrintScript +=
                    cWindow.CleanOpenWindowScript(
                        rm.GetOpenReportWindowScript((WebUIBasePage)this.Page,
                            string.Format("ViewReport{0}", DateTime.Now.Ticks),
                            Resource.GetFormatedString("DocumentIssuePrintPreview", processDocument.DocumentHeader.DocumentType.Designation,
                                                                                    bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, processDocument.DocumentHeader),
                                                                                    processDocument.DocumentHeader.DocumentDate),
                            bfPrint.listFullHTTPExportFilename.Last()));
              }

            }
          }
          else
          {
            // The generic message is replaced by the PrintException's own message and extended
            // text when that is the failure; any other exception only supplies the extended text.
            processDocument.ErrorMessage = Resource.GetString("DocumentIssueErrorPrintingDocument");

            if (bfPrint.LastException != null)
            {
              if (bfPrint.LastException is BFPrint.PrintException)
              {
                processDocument.ErrorMessage = bfPrint.LastException.Message;
                processDocument.ErrorMessageExtended = ((BFPrint.PrintException)bfPrint.LastException).ExtendedMessage;
              }
              else
              {
                processDocument.ErrorMessageExtended = bfPrint.LastException.Message;
              }
            }
          }
        }
      }

      if (processDocument.DocumentHeader.IsClosed
        && string.IsNullOrEmpty(processDocument.ErrorMessage))
      {
        // Stays null unless operation logging for electronic communication is enabled, in which
        // case content is written to the company's disk log.
        Action<string> logContent = null;
        if (Global.ShouldLogOperation(generalConfiguration.LogOperations, eOperationLogType.ElectronicCommunication))
        {
          logContent = (content) =>
          {
            BackgroundWork.DiskLog(eDiskLogType.Operations, CurrentSession.Company.Number, content);
          };
        }

        // Runs for every closed document without an error, including those with no electronic
        // preference, passing the exported file's serialized content and a null data context.
        Web.EDI.Communication communication = new Web.EDI.Communication((DorneTiaDataContext)null,
            Resource, CurrentSession.ApplicationInfo, CurrentSession.CompanyCertificationCountry, CurrentSession.Company,
            new Web.EDI.Communication.cDocument()
            {
              DocumentHeaderID = processDocument.DocumentHeader.ID,
              UserAccountID = processDocument.DocumentHeader.UserAccountID
            }, Web.EDI.Communication.GetSerializedFileContent(entityFilename), false, logContent);
        communication.ParallelProcessDocument();
      }

      // Same condition as the entry's Success flag, evaluated after all three stages.
      return processDocument.DocumentHeader.IsClosed && string.IsNullOrEmpty(processDocument.ErrorMessage);
    }

    #endregion

    /// <summary>
    /// Narrows the entity and article lookups by issue type. Customer types allow Customer,
    /// CustomerAndSupplier and Other entities. Supplier types allow Supplier and
    /// CustomerAndSupplier entities and exclude composition articles. Fabrication allows only
    /// composition articles with fabrication production, and Budgeting sets nothing. A lookup not
    /// set for a type keeps whatever query it had before, and both are updated every time.
    /// </summary>
    private void SetHelpFiltersForCurrentDocumentIssueType()
    {
      switch (this.DocumentIssueType)
      {
        case eDocumentIssueType.CustomerStandard:
          wucHLEntityCode.CustomQuery = string.Format("(EntityType={0} || EntityType={1} || EntityType={2})", (byte)eEntityType.Customer, (byte)eEntityType.CustomerAndSupplier, (byte)eEntityType.Other);
          break;
        case eDocumentIssueType.CustomerOrder:
          wucHLEntityCode.CustomQuery = string.Format("(EntityType={0} || EntityType={1} || EntityType={2})", (byte)eEntityType.Customer, (byte)eEntityType.CustomerAndSupplier, (byte)eEntityType.Other);
          break;
        case eDocumentIssueType.SupplierStandard:
          wucHLEntityCode.CustomQuery = string.Format("(EntityType={0} || EntityType={1})", (byte)eEntityType.Supplier, (byte)eEntityType.CustomerAndSupplier);
          wucHLArticleCode.CustomQuery = string.Format("ArticleType!={0}", (byte)eArticleType.Composition);
          break;
        case eDocumentIssueType.SupplierOrder:
          wucHLEntityCode.CustomQuery = string.Format("(EntityType={0} || EntityType={1})", (byte)eEntityType.Supplier, (byte)eEntityType.CustomerAndSupplier);
          wucHLArticleCode.CustomQuery = string.Format("ArticleType!={0}", (byte)eArticleType.Composition);
          break;
        case eDocumentIssueType.Fabrication:
          wucHLArticleCode.CustomQuery = string.Format("ArticleType={0} && ProductionType={1}", (byte)eArticleType.Composition, (byte)eArticleProductionType.Fabrication);
          break;
        case eDocumentIssueType.Budgeting:
          break;
      }
      wucHLEntityCode.Update();
      wucHLArticleCode.Update();
    }

    private void RefreshInternalType()
    {
      // The type is reset first, so a document can stop being a global order when its document type
      // or entity changes.
      DocumentHeader.InternalType = (byte)eDocumentInternalType.Standard;
      // A supplier order with no entity becomes a global order, and its entity name is filled with
      // a resource label because no real entity exists.
      if (!DocumentHeader.EntityID.HasValue && DocumentIssueType == eDocumentIssueType.SupplierOrder)
      {
        DocumentHeader.InternalType = (byte)eDocumentInternalType.GlobalOrder;
        DocumentHeader.EntityName = Resource.GetString("DocumentIssueGlobalOrderEntityName");
      }
    }
  }
}
