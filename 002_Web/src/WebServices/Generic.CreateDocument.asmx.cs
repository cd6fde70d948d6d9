/*
 * Implements a web service call that creates a document from a submitted XML payload. It then
 * optionally closes, prints, archives and electronically transmits it, and returns the result to
 * the caller. The call resolves the company database, checks IP access, validates the user and the
 * XML against the document XSD, and then runs the whole creation inside one try block so any
 * failure becomes ErrorMessage. When details cannot be imported, or closing was requested but did
 * not succeed, the partly created document is removed again. Failures are written to the event log
 * and, depending on configuration, to disk logs. A correlation ID ties the request log entry to
 * the response log entry. OverrideDocumentTotals replaces the tax and header totals with the
 * values from the XML before closing.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml;
using Font = System.Drawing.Font;
using System.Data.SqlClient;

using ValleBex;
using DorneTia;
using System.Web.Http;

using Web.BusinessFunctions;
using Web.MTransactions;
using Web.EDI;

using static Web.CertificationTools;
using static Web.ResourceTools;
using static Web.BusinessFunctions.BFPrint;

namespace Web.WebServices
{
    public partial class Generic : System.Web.Services.WebService
    {
        [WebMethod]
        public bool CreateDocument(string CompanyCode, string UserLogin, string UserPassword, string Winmax4DocumentXML, bool ReturnCreatedDocumentXML, out string ErrorMessage, out string CreatedDocumentXML)
        {
            // Random number that appears in both the request and the response disk log entries of
            // this call, so the two can be matched; it is not stored anywhere else.
            int logOperationID = new Random().Next();

            XMLTools objXMLTools = new XMLTools();
            UserAccount objUserAccount = null;
            // Null when the company code is unknown; this is checked before any other use of the
            // database.
            DorneTiaDataContext CompanyDatabase = Global.GetDatabaseFromCompanyCode(Database, CompanyCode);

            string logMessage = "";
            bool processed = false;
            // Starts as the OS time and is replaced by the terminal's working date once the
            // document header exists; the event log's ApplicationDate uses whichever value is
            // current when a failure is logged.
            DateTime currentWorkingDateTime = DateTime.Now;
            // Cleared only for the external identification not found result, which suppresses the
            // event log row but not the disk exception log.
            bool addLogEntry = true;

            InitializeGlobalVariables();

            // Both out parameters must be assigned before the early returns below, so they start
            // empty.
            ErrorMessage = "";
            CreatedDocumentXML = "";

            if (CompanyDatabase == null)
            {
                ErrorMessage = ResourceTools.DefaultResource.GetString("WSResultInvalidCompany");
                return false;
            }

            if (!ValidateIPAccess(CompanyDatabase))
            {
                ErrorMessage = ResourceTools.DefaultResource.GetString("WSResultAccessDenied");
                return false;
            }

            // Holds the logging switches, SMTP settings and order authorization rules used through
            // the rest of the call.
            var generalConfiguration = CompanyDatabase.GeneralConfigurations.First();
            var company = Global.GetCompanyFromCode(Database, CompanyCode);

            // Extended logging records the raw SOAP request, not just the document XML, so the
            // whole body is reread from the request stream.
            if (Global.ShouldLogOperation(generalConfiguration.LogOperations, eOperationLogType.WebserviceCreateDocumentExtended))
            {
                var xmlDoc = new XmlDocument();
                using (Stream inputStream = System.Web.HttpContext.Current.Request.InputStream)
                {
                    // Rewinds the request stream, because the service framework has already read
                    // it to bind the parameters; without this Load would start at the end and find
                    // no XML.
                    inputStream.Position = 0;
                    using (StreamReader sr = new StreamReader(inputStream, System.Text.Encoding.UTF8))
                        xmlDoc.Load(sr);
                }
                // Masks every UserPassword element in any namespace before the request is written
                // to the disk log.
                foreach (XmlNode passwordNode in xmlDoc.GetElementsByTagName("UserPassword", "*"))
                {
                    passwordNode.InnerText = "***";
                }
                string logContent = string.Format("Webservice CreateDocument (ID:{0}):", logOperationID) + Environment.NewLine + xmlDoc.OuterXml;
                BackgroundWork.DiskLog(eDiskLogType.Operations, 0, logContent);
            }

            // Also returns the matching account through objUserAccount, which later supplies
            // culture, user group and ID.
            eUserAccountValidationResult UserAccountValidationResult = IsValidUser(CompanyDatabase, eUserGroupType.WebServices, UserLogin, UserPassword, out objUserAccount);

            if (UserAccountValidationResult == eUserAccountValidationResult.OK)
            {
                // Schema validation runs before any database work, so a malformed payload never
                // creates a header; on failure only ErrorMessage is set and it becomes the event
                // log body.
                if (objXMLTools.Validate(eXMLValidationContentType.XMLContent, Winmax4DocumentXML, Global.Path.Disk.XSD.Document))
                {
                    try
                    {
                        // First throws when the company's country is not in the Countries table;
                        // the catch below turns that into ErrorMessage.
                        var company_certification_country = CertificationTools.GetCertificationCountry(CompanyDatabase.Countries.Where(c => c.ID == company.CountryID).First().Code);

                        // The company culture falls back to the global default when empty, and the
                        // user culture falls back to the company culture.
                        string company_culture = Global.GetDefaultCulture();
                        if (!string.IsNullOrEmpty(company.Culture))
                        {
                            company_culture = company.Culture;
                        }
                        // companyResource is used only for the printed report, while
                        // receiptResource drives error messages, import and export texts.
                        var companyResource = new cResource(company_culture);

                        cResource receiptResource = null;
                        if (!string.IsNullOrEmpty(objUserAccount.Culture))
                        {
                            receiptResource = new cResource(objUserAccount.Culture);
                        }
                        else
                        {
                            receiptResource = new cResource(company_culture);
                        }

                        // A company with number 0 that has a license company takes its license
                        // information from that license company, flagged with true; any other
                        // company uses its own ID with false.
                        cApplicationInfo appInfo = null;
                        if (company.Number == 0 && company.LicenseCompanyID != null)
                        {
                            appInfo = new cApplicationInfo(company.LicenseCompanyID.Value, true);
                        }
                        else
                        {
                            appInfo = new cApplicationInfo(company.ID, false);
                        }

                        // Throwing here, and at the access check below, reuses the catch block, so
                        // the message is returned in the user's culture and logged.
                        if (!appInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.WebServicesDocuments))
                        {
                            throw new Exception(receiptResource.GetString("WSResultLicenseNotAvailable"));
                        }

                        var BFUser = new Web.BusinessFunctions.BFUser(CompanyDatabase);

                        if (!BFUser.HasAccessToWebserviceMethod(objUserAccount.UserGroupID, eWebserviceMethod.CreateDocument))
                        {
                            throw new Exception(receiptResource.GetString("WSResultAccessDenied"));
                        }

                        var businessFunction = new BFImportExport(CompanyDatabase, appInfo, company_certification_country);

                        var usingStockControlExistencesAndInventory = appInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);

                        var xmlDocument = new XmlDocument();
                        xmlDocument.LoadXml(Winmax4DocumentXML);

                        DocumentHeader created_document_header;
                        // Creates and persists the header from the XML; created_document_header is
                        // used by every later step, so any non-OK result stops the call here.
                        var createDocumentHeaderFromXMLDocument_result = businessFunction.CreateDocumentHeaderFromXMLDocument(receiptResource, xmlDocument, company, objUserAccount.ID, out created_document_header);

                        if (createDocumentHeaderFromXMLDocument_result != eCreateDocumentHeaderFromXMLDocumentResult.AllOk)
                        {
                            // For this one result the error is still returned to the caller, but
                            // no event log row is added.
                            if (createDocumentHeaderFromXMLDocument_result == eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentExternalIdentificationDocumentNotFound)
                            {
                                addLogEntry = false;
                            }
                            throw new Exception(businessFunction.GetCreateDocumentHeaderFromXMLDocumentResultString(receiptResource, createDocumentHeaderFromXMLDocument_result));
                        }

                        // The working date depends on the header's terminal, so it can only be
                        // computed after the header has been created.
                        currentWorkingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, created_document_header.TerminalConfiguration, company);

                        // Single throws when the terminal's service zone is missing, and the catch
                        // then reports it; the header already created is not removed on that path.
                        var created_document_header_service_zone = CompanyDatabase.ServiceZones.Single(sz => sz.ID == created_document_header.TerminalConfiguration.ServiceZoneID);

                        // Details are imported against the header just created, using the working
                        // date rather than the OS date.
                        var importDocumentDetailsFromXMLDocument_result = businessFunction.ImportDocumentDetailsFromXMLDocument(appInfo, created_document_header, xmlDocument, true, false, created_document_header_service_zone, currentWorkingDateTime.Date);
                        if (importDocumentDetailsFromXMLDocument_result != eImportExportResult.AllOk)
                        {
                            // An ID above zero means the header was stored, so it is deleted
                            // before the error is raised to avoid leaving an empty document
                            // behind.
                            if (created_document_header.ID > 0)
                            {
                                new BFDocument(CompanyDatabase, null).RemoveDocument(appInfo, company, company_certification_country, usingStockControlExistencesAndInventory, receiptResource, created_document_header.ID, currentWorkingDateTime, objUserAccount.ID, created_document_header.TerminalConfiguration, OperationSource: eOperationSource.NotDefined);
                            }

                            Exception ex = null;

                            if (importDocumentDetailsFromXMLDocument_result == eImportExportResult.InvalidCurrency)
                            {
                                ex = new Exception(receiptResource.GetString("WSCreateDocumentDocumentCurrencyNotFound"));
                            }
                            else if (importDocumentDetailsFromXMLDocument_result == eImportExportResult.ImportedPartially)
                            {
                                // For a partial import the per-line reasons become the inner
                                // exception, and the catch block appends them on a new line after
                                // the main message.
                                var reasonsWhyNotImported = Web.MTransactions.DocumentIssue.GetFormatedReasonWhySomeDetailsWerentImported(receiptResource, businessFunction.ImportDocumentDetailsSettings.ReasonsNotProcessed);
                                if (!string.IsNullOrEmpty(reasonsWhyNotImported))
                                {
                                    ex = new Exception(receiptResource.GetString("WSCreateDocumentCouldntImportAll"), new Exception(reasonsWhyNotImported));
                                }
                                else
                                {
                                    ex = new Exception(receiptResource.GetString("WSCreateDocumentCouldntImportAll"));
                                }
                            }

                            // InvalidCurrency and ImportedPartially raise their own error here. Any
                            // other non-OK result raises the general import error.
                            if (ex == null)
                            {
                                ex = new Exception(receiptResource.GetString("WSCreateDocumentCouldntImportAll"));
                            }
                            throw ex;
                        }

                        // Reads Header/CloseDocument from the XML; the document stays open when it
                        // is false and is still reported as processed below.
                        var closeDocument = objXMLTools.GetBoolean(xmlDocument.DocumentElement, "Header/CloseDocument", true).Value;
                        var documentWasClosed = false;

                        if (closeDocument)
                        {
                            // Totals are overridden before CloseDocument runs, and
                            // OverrideDocumentTotals submits its changes, so closing works with
                            // the overridden values.
                            if (created_document_header.EntityType == 1)
                            {
                                if (objXMLTools.ExistsElement(xmlDocument.DocumentElement, "Header/OverrideTotals"))
                                {
                                    OverrideDocumentTotals(CompanyDatabase, created_document_header.ID, xmlDocument.DocumentElement.SelectSingleNode("Header/OverrideTotals"));
                                }
                            }

                            // CloseDocument reports back through this same object: Closed and
                            // ErrorMessage are read from it after the call.
                            var closeDocumentProperties = new BFDocument.cCloseDocumentProperties {
                                ApplicationInfo = appInfo,
                                Path = GetSessionPath(),
                                Company = company,
                                Resource = receiptResource,
                                ApplicationSerialNumber = appInfo.Registration.SerialNumber,
                                CompanyCertificationCountry = company_certification_country,
                                UserAccount = objUserAccount,
                                TerminalConfiguration = created_document_header.TerminalConfiguration,
                                DocumentHeaderID = created_document_header.ID,
                                Date = created_document_header.DocumentDate,
                                CanUpdateEntityBalance = true,
                                IsFromWebServices = true,
                                IssueReasonCode = objXMLTools.GetString(xmlDocument.DocumentElement, "Header/IssueReasonCode"),
                                IssueReasonDescription = objXMLTools.GetString(xmlDocument.DocumentElement, "Header/IssueReasonDescription")
                            };

                            new BFDocument(CompanyDatabase, null).CloseDocument(closeDocumentProperties);

                            documentWasClosed = closeDocumentProperties.Closed;
                            // Overwrites ErrorMessage with whatever the close step reported, even
                            // when the document did close.
                            ErrorMessage = closeDocumentProperties.ErrorMessage;
                        }

                        string archivedDocumentHTTPPath = "";

                        // Printing, archiving, emailing and electronic transmission happen only
                        // for a closed document.
                        if (documentWasClosed)
                        {
                            bool archivePrintOptionsEnabled = true;
                            string archivedDocumentDiskPath = "";
                            bool requirePDF = false;
                            bool canSignDocuments = true;
                            bool archive_printed_document = created_document_header.DocumentType.ArchivePrintedDocument;
                            eDocumentPrintOptions document_print_options = eDocumentPrintOptions.DontPrintDontPreview;
                            eEntityElectronicDocumentsType entity_electronic_documents_type = eEntityElectronicDocumentsType.None;

                            // The entity's electronic document type decides whether the document
                            // goes through external communication instead of the normal archive
                            // and email path.
                            if (created_document_header.Entity != null)
                            {
                                if (created_document_header.Entity.ElectronicDocumentsType != null)
                                {
                                    entity_electronic_documents_type = (eEntityElectronicDocumentsType)created_document_header.Entity.ElectronicDocumentsType.Value;

                                    if (entity_electronic_documents_type != eEntityElectronicDocumentsType.None)
                                    {
                                        // A serial that does not sign documents cancels electronic
                                        // sending, so the type is reset to None before the
                                        // external check.
                                        if (CompanyDatabase.DocumentSerials.Single(ds => ds.ID == created_document_header.DocumentSerialID).SignDocumentsType == eSignDocumentsType.None.AsByte())
                                        {
                                            entity_electronic_documents_type = eEntityElectronicDocumentsType.None;
                                        }
                                    }

                                    // External electronic sending disables email, archiving and
                                    // signing; a PDF is still generated, without printing or
                                    // previewing, when that channel needs one.
                                    if (Communication.IsExternal(entity_electronic_documents_type))
                                    {
                                        requirePDF = Communication.RequiresPDF(entity_electronic_documents_type);

                                        archivePrintOptionsEnabled = false;
                                        archive_printed_document = false;
                                        canSignDocuments = false;
                                        if (requirePDF)
                                        {
                                            document_print_options = eDocumentPrintOptions.GenerateOnly;
                                        }
                                    }
                                }
                            }

                            string emailAddressesToReceiveDocument = "";

                            // Email sending needs every condition in this chain: the document type
                            // allows email, an SMTP server and a sender address are configured,
                            // and the order authorization rules pass.
                            if (archivePrintOptionsEnabled && !created_document_header.DocumentType.SendDocumentsByEmail)
                            {
                                archivePrintOptionsEnabled = false;
                            }

                            if (archivePrintOptionsEnabled && string.IsNullOrEmpty(generalConfiguration.EmailSMTPServer))
                            {
                                archivePrintOptionsEnabled = false;
                            }

                            if (archivePrintOptionsEnabled && string.IsNullOrEmpty(generalConfiguration.EmailFromAddress))
                            {
                                archivePrintOptionsEnabled = false;
                            }

                            // For orders the configuration can require authorization before
                            // emailing: for customers and suppliers separately, any status other
                            // than Authorized blocks the email.
                            if (archivePrintOptionsEnabled && created_document_header.TransactionType == (byte)eTransactionType.Order)
                            {
                                if (archivePrintOptionsEnabled && created_document_header.EntityType == (int)eEntityType.Customer && generalConfiguration.OnlySendCustomerOrdersByEmailIfAuthorized)
                                {
                                    if (generalConfiguration.OnlySendCustomerOrdersByEmailIfAuthorized && created_document_header.AuthorizationStatus != (byte)eDocumentAuthorizationStatus.Authorized)
                                    {
                                        archivePrintOptionsEnabled = false;
                                    }
                                }

                                if (archivePrintOptionsEnabled && created_document_header.EntityType == (int)eEntityType.Supplier && generalConfiguration.OnlySendSupplierOrdersByEmailIfAuthorized)
                                {
                                    if (generalConfiguration.OnlySendSupplierOrdersByEmailIfAuthorized && created_document_header.AuthorizationStatus != (byte)eDocumentAuthorizationStatus.Authorized)
                                    {
                                        archivePrintOptionsEnabled = false;
                                    }
                                }
                            }

                            if (archivePrintOptionsEnabled)
                            {
                                BFEntity BFEntity = new BFEntity(CompanyDatabase, generalConfiguration);
                                // Recipient addresses are looked up only when every email
                                // condition passed; otherwise the string stays empty and no email
                                // is attached.
                                emailAddressesToReceiveDocument = BFEntity.GetEntityEmailAddressesForReceivingIssuedDocuments(created_document_header.Entity);
                            }

                            // A report is generated when the document type archives printed
                            // documents, when there are recipients, or when the electronic channel
                            // needs a PDF; if none apply, no file paths are produced.
                            if ((created_document_header.DocumentType.ArchivePrintedDocument || !string.IsNullOrEmpty(emailAddressesToReceiveDocument)) || requirePDF)
                            {
                                cEmailToSendPrintDocument emailToSendPrintDocument = null;
                                if (!string.IsNullOrEmpty(emailAddressesToReceiveDocument))
                                {
                                    emailToSendPrintDocument = new cEmailToSendPrintDocument(emailAddressesToReceiveDocument, false);
                                }

                                var BFPrint = new BFPrint(CompanyDatabase, appInfo);
                                // The report runs on the calling thread and with the header's user
                                // account, so the file lists read below are already filled when it
                                // returns.
                                BFPrint.GenerateAndPrintReport(new cGenerateAndPrintReportOptions
                                {
                                    Company = company,
                                    TerminalConfiguration = created_document_header.TerminalConfiguration,
                                    UserAccount = CompanyDatabase.UserAccounts.Single(ua => ua.ID == created_document_header.UserAccountID),
                                    Path = GetSessionPath(),
                                    Resource = companyResource,
                                    DocumentHeader = created_document_header,
                                    Archive = archive_printed_document,
                                    DocumentPrintOptions = document_print_options,
                                    EmailToSendPrintDocument = emailToSendPrintDocument,
                                    CanUseDifferentThread = false,
                                    CanSignDocuments = canSignDocuments,
                                });

                                // Only the first archived HTTP path is kept; it is later written
                                // into the returned XML.
                                if (BFPrint.listFullHTTPArchivedFilename.Any())
                                {
                                    archivedDocumentHTTPPath = BFPrint.listFullHTTPArchivedFilename.First();
                                }

                                // For the disk path an exported file takes precedence over an
                                // archived one; it feeds the electronic communication below.
                                if (BFPrint.listFullDiskExportFilename.Any())
                                {
                                    archivedDocumentDiskPath = BFPrint.listFullDiskExportFilename.First();
                                }
                                else if (BFPrint.listFullDiskArchivedFilename.Any())
                                {
                                    archivedDocumentDiskPath = BFPrint.listFullDiskArchivedFilename.First();
                                }
                            }

                            Action<string> operationLogCallback = null;
                            // Electronic communication logs to disk under the company number only
                            // when that log type is enabled; otherwise the callback stays null.
                            if (Global.ShouldLogOperation(generalConfiguration.LogOperations, eOperationLogType.ElectronicCommunication))
                            {
                                operationLogCallback = new Action<string>((content) => { BackgroundWork.DiskLog(eDiskLogType.Operations, company.Number, content); });
                            }

                            // The file content comes from archivedDocumentDiskPath, which is still
                            // empty when no report was generated above.
                            Communication electronicCommunication = new Communication(null, receiptResource, appInfo, company_certification_country, company, new Communication.cDocument { DocumentHeaderID = created_document_header.ID, UserAccountID = created_document_header.UserAccountID }, Communication.GetSerializedFileContent(archivedDocumentDiskPath), false, operationLogCallback);

                            electronicCommunication.ParallelProcessDocument();
                        }

                        // Success covers a document that closed and one that was deliberately left
                        // open; the else branch is reached only when closing was requested and did
                        // not succeed.
                        if (documentWasClosed || !closeDocument)
                        {
                            string createdDocumentInformation = "";
                            string out_errorMessage = "";

                            // Export is optional; if it does not return AllOk, CreatedDocumentXML
                            // stays empty and the export's error text is appended to the
                            // information message.
                            if (ReturnCreatedDocumentXML)
                            {
                                XmlDocument out_xmlDocument;
                                if (new BFImportExport(CompanyDatabase, generalConfiguration, appInfo, company_certification_country).ExportDocumentToXML(company_certification_country, receiptResource.GetString("ApplicationName"), appInfo.FormattedVersion, created_document_header, out out_xmlDocument, out out_errorMessage)
                                    == eExportDocumentToXMLDocumentResult.AllOk)
                                {
                                    // The archived path is written only into an existing
                                    // Header/ArchivedDocumentHTTPPath node; no node is added when
                                    // the export lacks one.
                                    if (!string.IsNullOrEmpty(archivedDocumentHTTPPath))
                                    {
                                        var archiveHTTPPathNode = out_xmlDocument.DocumentElement.SelectSingleNode("Header/ArchivedDocumentHTTPPath");
                                        if (archiveHTTPPathNode != null)
                                        {
                                            archiveHTTPPathNode.InnerText = archivedDocumentHTTPPath;
                                        }
                                    }
                                    CreatedDocumentXML = out_xmlDocument.OuterXml;
                                }
                            }

                            // Builds a summary from the document type code and designation, the
                            // document number and the date; an export error is appended after an
                            // HTML line break.
                            createdDocumentInformation = receiptResource.GetFormatedString(
                                "WebServiceCreatedDocumentInformation",
                                created_document_header.DocumentType.Code,
                                created_document_header.DocumentType.Designation,
                                created_document_header.DocumentNumber,
                                created_document_header.DocumentDate);

                            if (!string.IsNullOrEmpty(out_errorMessage))
                            {
                                createdDocumentInformation += "<br />" + out_errorMessage;
                            }

                            logMessage = createdDocumentInformation;
                            processed = true;
                        }
                        else
                        {
                            // Closing failed, so the stored document is deleted; ErrorMessage
                            // still holds the close step's message, and processed stays false, so
                            // it is logged below.
                            if (created_document_header.ID > 0)
                            {
                                new BFDocument(CompanyDatabase, generalConfiguration).RemoveDocument(appInfo, company, company_certification_country, usingStockControlExistencesAndInventory, receiptResource, created_document_header.ID, currentWorkingDateTime, objUserAccount.ID, created_document_header.TerminalConfiguration, OperationSource: eOperationSource.NotDefined);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Every failure inside the try ends here: the top message is returned,
                        // followed by the inner message on a new line when there is one, and the
                        // full formatted exception goes to the log.
                        ErrorMessage = ex.Message;
                        if (ex.InnerException != null)
                        {
                            ErrorMessage += Environment.NewLine + ex.InnerException.Message;
                        }
                        logMessage = Global.GetFormatedException(ex);
                    }
                }
                else
                {
                    ErrorMessage = objXMLTools.GetFormattedError();
                }
            }
            else
            {
                // An invalid login skips the whole creation; the validation result's designation
                // becomes the log body.
                logMessage = GetUserAccountValidationResultDesignation(UserAccountValidationResult);
            }

            // AddLogEntry
            if (!processed)
            {
                if (addLogEntry)
                {
                    // UserAccountID stays null when validation did not return an account.
                    CompanyDatabase.EventLogs.InsertOnSubmit(new EventLog
                    {
                        OSDateTime = DateTime.Now,
                        ApplicationDate = currentWorkingDateTime,
                        Body = (!string.IsNullOrEmpty(logMessage) ? logMessage : ErrorMessage),
                        Subject = ResourceTools.DefaultResource.GetString("WebServiceCreateDocument"),
                        LogType = (short)LogTools.eType.WebserviceCallError,
                        UserAccountID = (objUserAccount == null ? new int?() : objUserAccount.ID)
                    });
                    CompanyDatabase.SubmitChanges();
                }

                // The disk exception log is independent of addLogEntry, so a suppressed event log
                // row can still be written here.
                if (Global.ShouldLogOperation(generalConfiguration.LogOperations, eOperationLogType.WebserviceCreateDocumentException))
                {
                    string logContent = (!string.IsNullOrEmpty(logMessage) ? logMessage : ErrorMessage);
                    BackgroundWork.DiskLog(eDiskLogType.Operations, company.Number, logContent);
                }
            }

            // The response log is written for both success and failure, with the same correlation
            // ID as the request entry.
            if (Global.ShouldLogOperation(generalConfiguration.LogOperations, eOperationLogType.WebserviceCreateDocumentExtended))
            {
                string logContent = string.Format("Webservice CreateDocument Response (ID:{0}):", logOperationID) + Environment.NewLine +
                    string.Format("   Processed: {0}{1}", processed, Environment.NewLine) +
                    "   ErrorMessage: " + ErrorMessage + Environment.NewLine +
                    "   CreatedDocumentXML: " + CreatedDocumentXML + Environment.NewLine;

                BackgroundWork.DiskLog(eDiskLogType.Operations, company.Number, logContent);
            }

            return processed;
        }

        /// <summary>
        /// Replaces the stored tax totals and header totals of a document with the values from an
        /// OverrideTotals XML node and submits the changes. Example: two TaxTotal entries with
        /// TotalAffected 100 and 50 and Total 23 and 6 give sums of 150 and 29. With 10 handling
        /// and shipping, 5 discounts and 2 retention, the header gets 140 after discounts, 145
        /// before discounts, 29 taxes and a Total of 140 + 29 + 10 - 2 = 177.
        /// </summary>
        private void OverrideDocumentTotals(DorneTiaDataContext CompanyDatabase, int documentHeaderID, XmlNode xmlNodeTotals)
        {
            var XMLTools = new XMLTools();
            var BFTax = new BFTax(CompanyDatabase, null);
            decimal totalSum_TotalAffected = 0;
            decimal totalSum_Total = 0;

            // Every TaxTotal entry adds to the sums, even when its tax code or rate matches no
            // stored row, so the header totals can differ from the per-tax rows.
            foreach (XmlNode node in xmlNodeTotals.SelectNodes("TotalByTax/TaxTotal"))
            {
                var taxFeeCode = XMLTools.GetString(node, "TaxFeeCode");
                var taxFeeRatePercentage = (float)XMLTools.GetFloat(node, "TaxFeeRatePercentage", 0, 0).Value;
                var taxFeeRateFixedAmount = XMLTools.GetDecimal(node, "TaxFeeRateFixedAmount", 0, 0).Value;

                var total_TotalAffected = XMLTools.GetDecimal(node, "TotalAffected", 0, 0).Value;
                var total_Total = XMLTools.GetDecimal(node, "Total", 0, 0).Value;
                totalSum_TotalAffected += total_TotalAffected;
                totalSum_Total += total_Total;

                var taxFee = BFTax.GetTaxFeeFromCode(taxFeeCode);
                if (taxFee != null)
                {
                    // A stored tax row matches only on the same tax, exact percentage, exact fixed
                    // amount and Normal behavior; FirstOrDefault takes one row if several match,
                    // and none is updated if none matches.
                    var documentTotalTaxFee = CompanyDatabase.DocumentHeaderTotalTaxesFees.Where(dhttf => dhttf.DocumentHeaderID == documentHeaderID
                        && dhttf.TaxFeeID == taxFee.ID
                        && dhttf.Percentage == taxFeeRatePercentage
                        && dhttf.FixedAmount == taxFeeRateFixedAmount
                        && dhttf.TaxBehavior == (int)eTaxBehavior.Normal)
                        .FirstOrDefault();

                    if (documentTotalTaxFee != null)
                    {
                        documentTotalTaxFee.TotalAffected = total_TotalAffected;
                        documentTotalTaxFee.Total = total_Total;
                    }
                }
            }

            // Both values are nullable; when an element is absent, the header keeps its current
            // discount or retention amount.
            var totalDiscountsWithoutTaxes = XMLTools.GetDecimal(xmlNodeTotals, "TotalDiscountsWithoutTaxes");
            var totalRetemptionAtSourceWithoutTaxes = XMLTools.GetDecimal(xmlNodeTotals, "TotalRetemptionAtSourceWithoutTaxes");

            // SingleOrDefault leaves the header untouched when the ID does not exist, but the tax
            // row changes are still submitted below.
            var documentHeader = CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == documentHeaderID).SingleOrDefault();
            if (documentHeader != null)
            {
                documentHeader.TotalWithoutTaxesAfterDiscounts = totalSum_TotalAffected;
                // The XML sum includes handling and shipping, so it is subtracted here and added
                // back into Total below.
                documentHeader.TotalWithoutTaxesAfterDiscounts -= documentHeader.TotalHandlingShippingWithoutTaxes;
                if (totalDiscountsWithoutTaxes != null)
                {
                    documentHeader.TotalDiscountsWithoutTaxes = totalDiscountsWithoutTaxes.Value;
                }
                // Before discounts is derived from the new after-discounts value and the discount
                // amount, whether that discount was just replaced or kept.
                documentHeader.TotalWithoutTaxesBeforeDiscounts = documentHeader.TotalWithoutTaxesAfterDiscounts + documentHeader.TotalDiscountsWithoutTaxes;
                if (totalRetemptionAtSourceWithoutTaxes != null)
                {
                    documentHeader.TotalRetemptionAtSourceWithoutTaxes = totalRetemptionAtSourceWithoutTaxes.Value;
                }
                documentHeader.TotalTaxesApplied = totalSum_Total;
                documentHeader.Total = documentHeader.TotalWithoutTaxesAfterDiscounts + documentHeader.TotalTaxesApplied + documentHeader.TotalHandlingShippingWithoutTaxes - documentHeader.TotalRetemptionAtSourceWithoutTaxes;
            }
            // Saves the tax row and header changes together before the caller closes the document.
            CompanyDatabase.SubmitChanges();
        }
    }
}
