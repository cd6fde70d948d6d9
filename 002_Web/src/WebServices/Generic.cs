/*
 * Two SOAP web methods on the Generic service take a company code, credentials and an XML request.
 * One returns a download link for a sales document and the other removes a sales document; each
 * answers with a result object serialized to XML. Both pass the same gates in order: resolve the
 * company database, check IP access, authenticate the user, validate the XML against an XSD, then
 * check the license option and the user group's right to the method. The request fields are read
 * one by one, each only while the result code is still OK. Calls that end with error text also
 * write a row to the company's EventLogs table.
 */
using ValleBex;
using DorneTia;
using Web.BusinessFunctions;
using System;
using System.Data;
using System.Data.Linq;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.IO;
using System.Linq;
using System.Management;
using System.Text;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using System.Web.Http;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Web.Services;

namespace Web.WebServices
{
    public partial class Generic : System.Web.Services.WebService
    {
        #region ACTIVITIES

        #region DocumentPrint

        /// <summary>
        /// Resolves one document and returns, in HTTPPath, a URL from which its archived electronic
        /// copy or generated PDF can be downloaded. A document is found in one of two ways. The
        /// first is through RequestID or ExternalIdentification in the electronic document archive
        /// and queue. The second is by type, number, year and optional entity. A closed document
        /// found the second way is checked against electronic-communication printing rules; when no
        /// signed copy applies, BFPrint renders it in generate-only mode.
        /// </summary>
        [WebMethod]
        public String DocumentPrint(String CompanyCode, String UserLogin, String UserPassword, String Peltetor4DocumentPrintRQXML)
        {
            // GetFormattedError is later called on this same instance after Validate fails, to
            // obtain the XSD errors for the response and the log.
            XMLTools oXMLTools = new XMLTools();
            UserAccount LoggedUser = null;
            // Returns null for a company code that does not resolve. The null check below runs
            // before any use, and every later path, including the final event log write, relies on
            // it being non-null.
            DorneTiaDataContext companyDatabase = Global.GetDatabaseFromCompanyCode(Database, CompanyCode);
            // ErrorText and Exceptions decide at the end whether an event log row is written; both
            // stay empty on paths that finish without an exception, schema error or authentication
            // failure.
            String ErrorText = "";
            String Exceptions = "";
            // Collects the result code and HTTPPath; GetXML serializes it on every return path,
            // early or final.
            cDocumentPrintResult WSResult = new cDocumentPrintResult();
            // Marks that a document was located or its state decided. It only selects the LogType
            // of the event log row, information instead of error.
            Boolean IsDocumentSearched = false;

            // Runs before the company and IP checks, so it executes even for requests that are
            // rejected right after.
            InitializeGlobalVariables();
            // Verificar empresa válida
            if (companyDatabase == null)
            {
                // No company or user culture is known yet, so the default resource localizes this
                // answer.
                WSResult.SetResultCode(eResultCode.InvalidCompany, ResourceTools.DefaultResource);
                return WSResult.GetXML();
            }
            // Verificar se acesso proibido por IP
            if (!ValidateIPAccess(companyDatabase))
            {
                // ValidateIPAccess needs the company database, hence its place after the null
                // check. These early returns skip the event log at the end.
                WSResult.SetResultCode(eResultCode.AccessDenied, ResourceTools.DefaultResource);
                return WSResult.GetXML();
            }

            // Authenticates against users of the WebServices group type. LoggedUser is filled
            // through the out parameter and is the account used later for culture, method access
            // and the log row.
            eUserAccountValidationResult UserValidationResult = IsValidUser(companyDatabase, eUserGroupType.WebServices, UserLogin, UserPassword, out LoggedUser);
            if (UserValidationResult == eUserAccountValidationResult.Success)
            {
                //Verificar validade do XML/XSD
                if (oXMLTools.Validate(eXMLValidationContentType.XMLContent, Peltetor4DocumentPrintRQXML, Global.Path.Disk.XSD.DocumentPrintRQ))
                {
                    // Everything from the license check to the final result mapping runs in this
                    // try. Any exception, including the license throw below and LINQ First or
                    // Single finding no row, becomes an Exception result whose message is logged.
                    try
                    {
                        // Get AppCompany
                        var company = Global.GetCompanyFromCode(Database, CompanyCode);
                        // First throws when the company's CountryID matches no row in this
                        // database, which ends in the catch. The country code picks the
                        // certification country passed to the electronic communication below.
                        var country = companyDatabase.Countries.Where(c => c.ID == company.CountryID).First();
                        // Get active culture
                        String activeCultureInfo = Global.GetDefaultCulture();
                        // Culture precedence: the company culture overrides the global default,
                        // and the user's culture below overrides both, but only for the returned
                        // messages.
                        if (!String.IsNullOrEmpty(company.Culture))
                        {
                            activeCultureInfo = company.Culture;
                        }
                        // Carregar conforme a cultura ativa
                        ResourceTools.cResource appCultureResource = new ResourceTools.cResource(activeCultureInfo);
                        // Carregar língua do utilizador (se não lhe estiver atribuída uma cultura vai buscar a defeito)
                        ResourceTools.cResource myResource = null;
                        // myResource localizes result messages, while appCultureResource is the
                        // one handed to the report generator. For example, a user with culture
                        // en-GB at a company set to pt-PT gets English result text but a pt-PT
                        // report.
                        if (!String.IsNullOrEmpty(LoggedUser.Culture))
                        {
                            myResource = new ResourceTools.cResource(LoggedUser.Culture);
                        }
                        else
                        {
                            myResource = new ResourceTools.cResource(activeCultureInfo);
                        }
                        // Informação da empresa e do licenciamento
                        cApplicationInfo currentApplicationInfo = null;
                        // A company numbered 0 that has a LicenseCompanyID takes its licensing
                        // from that ID, with true as the second argument. Any other company,
                        // including number 0 without LicenseCompanyID, is licensed by its own ID
                        // with false.
                        if (company.Number == 0 && company.LicenseCompanyID != null)
                        {
                            currentApplicationInfo = new cApplicationInfo((int)company.LicenseCompanyID, true);
                        }
                        else
                        {
                            currentApplicationInfo = new cApplicationInfo(company.ID, false);
                        }

                        // Validar se a empresa tem acesso à opção WebServicesDocuments
                        if (!currentApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.WebServicesDocuments))
                        {
                            // Thrown rather than returned so that the catch puts the localized
                            // message in ErrorText, which also produces an event log row.
                            throw new Exception(myResource.GetString("WSResultLicenseNotAvailable"));
                        }

                        // Verificar acesso do utilizador ao método de webserviço
                        BFUser bfUser = new BFUser(companyDatabase);
                        // Access is granted per user group and web service method. This return
                        // happens before ErrorText is set, so a denied call leaves no log row.
                        if (!bfUser.HasAccessToWebserviceMethod(LoggedUser.UserGroupID, eWebserviceMethod.DocumentPrint))
                        {
                            WSResult.SetResultCode(eResultCode.InvalidUserAuthenticationOrAccessDenied, ResourceTools.DefaultResource);
                            return WSResult.GetXML();
                        }

                        XmlDocument xmlDocument = new XmlDocument();
                        // The string already passed XSD validation above, so the element reads
                        // below rely on that schema's structure.
                        xmlDocument.LoadXml(Peltetor4DocumentPrintRQXML);
                        XmlNode rootElement = xmlDocument.DocumentElement;

                        // Built from the request's URL server variable. Its HTTP.DownloadPage is
                        // the base of the archive download link, and the object is also passed to
                        // the print validation and to BFPrint.
                        WebUIBaseDefinitions.cCurrentSession.cPath CurrentSessionPath = new WebUIBaseDefinitions.cCurrentSession.cPath(Context.Request.ServerVariables["URL"]);

                        #region Search by RequestID or ExternalIdentification
                        // Both identifiers are optional. When ExternalIdentification resolves to
                        // an archive or queue row, that row's RequestID replaces any RequestID
                        // sent in the request.
                        var requestID = oXMLTools.GetString(rootElement, "RequestID");
                        var externalIdentification = oXMLTools.GetString(rootElement, "ExternalIdentification");
                        ElectronicDocumentsDigitalArchive electronicDocumentDigitalArchiveFound = null;
                        ElectronicDocumentsQueue electronicDocumentsQueueFound = null;
                        // ExternalIdentification is looked up first in the archive of outgoing
                        // documents and, only if absent there, in the queue of incoming ones. If
                        // neither holds it, requestID keeps the XML value. If that value is empty,
                        // control goes to the else branch, which searches documents by
                        // externalIdentification alone.
                        if (!String.IsNullOrEmpty(externalIdentification))
                        {
                            // Verificar se o documento ( externalIdentification ) está na tabela EletronicDocumentsDigitalArchive -> outgoing documents
                            electronicDocumentDigitalArchiveFound = companyDatabase.ElectronicDocumentsDigitalArchives.Where(edda => edda.ExternalIdentification == externalIdentification).FirstOrDefault();
                            if (electronicDocumentDigitalArchiveFound != null)
                            {
                                requestID = electronicDocumentDigitalArchiveFound.RequestID;
                            }
                            else
                            {
                                // Verificar se o documento ( externalIdentification ) está na fila EletronicDocumentsQueue -> incoming documents
                                electronicDocumentsQueueFound = companyDatabase.ElectronicDocumentsQueues.Where(edq => edq.ExternalIdentification == externalIdentification).FirstOrDefault();
                                if (electronicDocumentsQueueFound != null)
                                {
                                    requestID = electronicDocumentsQueueFound.RequestID;
                                }
                            }
                        }
                        // Reached with a requestID that was either sent directly or taken from a
                        // row found by ExternalIdentification. A row already found above is kept,
                        // and the RequestID lookups for it are skipped.
                        if (!String.IsNullOrEmpty(requestID))
                        {
                            // Verificar se o documento ( requestID ) está na tabela EletronicDocumentsDigitalArchive -> outgoing documents
                            if (electronicDocumentDigitalArchiveFound == null && electronicDocumentsQueueFound == null)
                            {
                                // Runs only when ExternalIdentification was not sent; when it was
                                // sent and reached this branch, its search already covered both
                                // tables.
                                electronicDocumentDigitalArchiveFound = companyDatabase.ElectronicDocumentsDigitalArchives.Where(edda => edda.RequestID == requestID).FirstOrDefault();
                            }
                            if (electronicDocumentDigitalArchiveFound == null)
                            {
                                // Verificar se o documento ( requestID ) está na fila EletronicDocumentsQueue -> incoming documents
                                if (electronicDocumentsQueueFound == null)
                                {
                                    // A queue row found by ExternalIdentification is kept;
                                    // otherwise the queue is searched by RequestID, and only when
                                    // the archive had no row for it.
                                    electronicDocumentsQueueFound = companyDatabase.ElectronicDocumentsQueues.Where(edq => edq.RequestID == requestID).FirstOrDefault();
                                }
                                if (electronicDocumentsQueueFound != null)
                                {
                                    // Se o documento ainda se encontra na fila deverá tentar processar novamente o documento e aguardar pelo fim do processamento
                                    Action<String> actionLoggingEC = null;
                                    // Logging of this processing is optional. actionLoggingEC
                                    // stays null unless the first GeneralConfigurations row
                                    // enables ElectronicCommunication logging; in that case each
                                    // message goes to the disk operations log under the company
                                    // number.
                                    if (Global.ShouldLogOperation(companyDatabase.GeneralConfigurations.First().LogOperations, eOperationLogType.ElectronicCommunication))
                                    {
                                        // Logging
                                        actionLoggingEC = (content => BackgroundWork.DiskLog(eDiskLogType.Operations, company.Number, content));
                                    }
                                    // Tentar processar novamente em caso de envio normal para AT -> fila pode estar com demora
                                    Web.EDI.Communication oCommunication = new EDI.Communication(companyDatabase, myResource, currentApplicationInfo,
                                                                                                    CertificationTools.GetCertificationCountry(country.Code),
                                                                                                    company,
                                                                                                    new EDI.Communication.cDocument() { RequestID = requestID, UserAccountID = LoggedUser.ID }, // cDocument
                                                                                                    "", // ACommunicationResultFilename: String = "",
                                                                                                    false, // AFinalDocumentPrinting: Boolean = false,
                                                                                                    actionLoggingEC
                                                                                                 );
                                    // Starts processing on another thread, and the request thread
                                    // then polls Finished every 100 ms. The wait has no time limit
                                    // of its own, so the web request lasts as long as the
                                    // processing does.
                                    oCommunication.ParallelProcessDocument();
                                    // Esperar pelo fim da thread e verificar se foi gerado o documento
                                    while (!oCommunication.Finished())
                                    {
                                        System.Threading.Thread.Sleep(100);
                                    }
                                    // Refrescar o estado do electronicDocumentDigitalArchive porque foi gerado o documento
                                    electronicDocumentDigitalArchiveFound = companyDatabase.ElectronicDocumentsDigitalArchives.Where(edda => edda.RequestID == requestID).FirstOrDefault();
                                    // A finished run does not guarantee an archive row. When none
                                    // was created, the document is reported as still in the queue,
                                    // and IsDocumentSearched suppresses the DocumentNotFound
                                    // fallback below.
                                    if (electronicDocumentDigitalArchiveFound == null)
                                    {
                                        WSResult.SetResultCode(eResultCode.RequestedElectronicDocumentStillInQueue, myResource);
                                        IsDocumentSearched = true;
                                    }
                                }
                            }
                            // An archive row counts as found even without content. Only rows with
                            // non-null Content and a positive ContentSizeInBytes yield a link; the
                            // others report DigitalArchiveRequestFoundButNotProcessed.
                            if (electronicDocumentDigitalArchiveFound != null)
                            {
                                if (electronicDocumentDigitalArchiveFound.Content != null && electronicDocumentDigitalArchiveFound.ContentSizeInBytes > 0)
                                {
                                    // Example: with download page Download.aspx, company number 3,
                                    // archive ID 42 and filename Doc42.xml, the result is
                                    // Download.aspx?type=N&companynumber=3&id=42&filename=Doc42.xml,
                                    // where N is the Int16 value of
                                    // eDownloadType.ElectronicDocumentsContent.
                                    WSResult.HTTPPath = String.Format("{0}?type={1}&companynumber={2}&id={3}&filename={4}",
                                                                       CurrentSessionPath.HTTP.DownloadPage,
                                                                       (Int16)eDownloadType.ElectronicDocumentsContent,
                                                                       company.Number,
                                                                       electronicDocumentDigitalArchiveFound.ID,
                                                                       electronicDocumentDigitalArchiveFound.Filename
                                                                      );
                                }
                                else
                                {
                                    WSResult.SetResultCode(eResultCode.DigitalArchiveRequestFoundButNotProcessed, myResource);
                                }
                                IsDocumentSearched = true;
                            }
                            // Covers a requestID that matched neither the archive nor the queue.
                            if (!IsDocumentSearched)
                            {
                                WSResult.SetResultCode(eResultCode.DocumentNotFound, myResource);
                            }
                        }
                        else
                        {
                            #endregion Search by RequestID or ExternalIdentification

                            // Document coordinates read from the XML. They stay null or empty when
                            // their element is absent or an earlier step already failed.
                            int? documentTypeID = null;
                            String documentNumber = "";
                            Int64? documentNumberPartNumber = null;
                            String documentNumberPartSerial = "";
                            int? documentYear = null;
                            int? entityID = null;

                            // When ExternalIdentification was sent but matched no archive or queue
                            // row, none of these fields are read. The document is then searched by
                            // that identifier alone.
                            if (String.IsNullOrEmpty(externalIdentification))
                            {
                                // Each read below is guarded by the result code, so the first
                                // failure, such as an unknown document type, stops all further
                                // lookups.
                                if (WSResult.ResultCode == eResultCode.OK)
                                {
                                    string documentTypeCode = oXMLTools.GetString(rootElement, "DocumentTypeCode");
                                    // SingleOrDefault yields null for an unknown code, which is
                                    // reported as UnknownDocumentType. It throws if two types
                                    // share the code, which ends in an Exception result.
                                    DocumentType documentType = companyDatabase.DocumentTypes.Where(dt => dt.Code == documentTypeCode).SingleOrDefault();
                                    if (documentType != null)
                                    {
                                        documentTypeID = documentType.ID;
                                    }
                                    if (!documentTypeID.HasValue)
                                    {
                                        WSResult.SetResultCode(eResultCode.UnknownDocumentType, myResource);
                                    }
                                }
                                if (WSResult.ResultCode == eResultCode.OK)
                                {
                                    documentNumber = oXMLTools.GetString(rootElement, "DocumentNumber");
                                }
                                // A non-empty DocumentNumber takes precedence. Only when it is
                                // empty are the numeric part and the serial read. For example,
                                // DocumentNumberPartNumber 15 with DocumentNumberPartSerial A
                                // selects the part-based GetDocument overload below.
                                if (WSResult.ResultCode == eResultCode.OK && String.IsNullOrEmpty(documentNumber))
                                {
                                    documentNumberPartNumber = oXMLTools.GetLong(rootElement, "DocumentNumberPartNumber");
                                }
                                if (WSResult.ResultCode == eResultCode.OK && String.IsNullOrEmpty(documentNumber))
                                {
                                    documentNumberPartSerial = oXMLTools.GetString(rootElement, "DocumentNumberPartSerial");
                                }
                                if (WSResult.ResultCode == eResultCode.OK)
                                {
                                    documentYear = oXMLTools.GetInt(rootElement, "DocumentYear");
                                }
                                // EntityCode narrows the search to one entity. A null or zero code
                                // leaves entityID null with no error, while a non-zero code that
                                // matches no entity gives UnknownEntity.
                                if (WSResult.ResultCode == eResultCode.OK && oXMLTools.ExistsElement(rootElement, "EntityCode"))
                                {
                                    Entity foundEntity = null;
                                    int? entityCode = oXMLTools.GetInt(rootElement, "EntityCode");
                                    if (entityCode != null && entityCode != 0)
                                    {
                                        var query = companyDatabase.Entities.Where(e => e.Code == entityCode);
                                        foundEntity = query.SingleOrDefault();
                                    }
                                    if (foundEntity != null)
                                    {
                                        entityID = foundEntity.ID;
                                    }
                                    else if (entityCode != null && entityCode != 0)
                                    {
                                        WSResult.SetResultCode(eResultCode.UnknownEntity, myResource);
                                    }
                                }
                            }

                            // Valid Request
                            if (WSResult.ResultCode == eResultCode.OK)
                            {
                                BusinessFunctions.BFDocument bfDocument = new BusinessFunctions.BFDocument(companyDatabase, null);
                                DocumentHeader documentHeader = null;
                                // Search by DocumentNumber or by DocumentNumberPart
                                if (!String.IsNullOrEmpty(externalIdentification))
                                {
                                    documentHeader = bfDocument.GetDocument(externalIdentification);
                                }
                                else if (documentNumberPartNumber != null)
                                {
                                    // The casts cannot throw. This branch runs only with
                                    // ExternalIdentification empty, and there a missing type has
                                    // already set UnknownDocumentType, which keeps the code out of
                                    // this block.
                                    documentHeader = bfDocument.GetDocument((int)documentTypeID, documentYear, (long)documentNumberPartNumber, documentNumberPartSerial, entityID);
                                }
                                else
                                {
                                    documentHeader = bfDocument.GetDocument((int)documentTypeID, documentYear, documentNumber, entityID);
                                }
                                // Only closed documents are printed. An open document is reported
                                // the same way as a missing one, as DocumentNotFound.
                                if (documentHeader != null && documentHeader.IsClosed)
                                {
                                    // Cleared here so that the generation step below can treat an
                                    // empty HTTPPath as the sign that no signed copy was chosen.
                                    WSResult.HTTPPath = "";

                                    eCanPrintDocumentResult result;
                                    String messageResult = ""; // The result message is discarded 
                                    string fullHTTPExportFilename;
                                    // Decides whether the document's electronic communication
                                    // state allows printing. Only YesUsingSignedContent supplies a
                                    // ready link, through fullHTTPExportFilename. Results not
                                    // tested below leave the code OK and HTTPPath empty, which
                                    // leads to PDF generation.
                                    result = (new BusinessFunctions.BFDocument(companyDatabase, null)).ValidatePrintingElectronicDocuments(currentApplicationInfo, myResource, company, documentHeader.ID, documentHeader.UserAccountID, documentHeader.EntityID, documentHeader.DocumentSerialID, CurrentSessionPath.HTTP.DownloadPage, true, true, out messageResult, out fullHTTPExportFilename);
                                    if (result == eCanPrintDocumentResult.NoCommunicatedElectronically)
                                    {
                                        WSResult.SetResultCode(eResultCode.DocumentsCommunicatedEletronicallyCantBePrinted, myResource);
                                    }
                                    else if (result == eCanPrintDocumentResult.YesUsingSignedContentButNotAvailableLocally ||
                                             result == eCanPrintDocumentResult.YesUsingSignedContentButWaitingForDownload
                                            )
                                    {
                                        WSResult.SetResultCode(eResultCode.DocumentsCommunicatedEletronicallyLocalCopyNotAvailable, myResource);
                                    }
                                    else if (result == eCanPrintDocumentResult.YesUsingSignedContent)
                                    {
                                        WSResult.HTTPPath = fullHTTPExportFilename;
                                    }

                                    // Example: YesUsingSignedContent sets HTTPPath and skips this
                                    // block. NoCommunicatedElectronically changes the result code
                                    // and also skips it. Any other result reaches report
                                    // generation.
                                    if (WSResult.ResultCode == eResultCode.OK && String.IsNullOrEmpty(WSResult.HTTPPath))
                                    {
                                        // Execute report (create pdf)
                                        BFPrint bfprint = new BFPrint(companyDatabase, currentApplicationInfo);
                                        BFPrint.cGenerateAndPrintReportOptions printOptions = new BFPrint.cGenerateAndPrintReportOptions();
                                        printOptions.Company = company;
                                        printOptions.TerminalConfiguration = documentHeader.TerminalConfiguration;
                                        // Single throws if the document's user account no longer
                                        // exists. The report is produced under the document's own
                                        // user and terminal, not the web service caller.
                                        printOptions.UserAccount = companyDatabase.UserAccounts.Single(ua => ua.ID == documentHeader.UserAccountID);
                                        printOptions.Path = CurrentSessionPath;
                                        printOptions.Resource = appCultureResource;
                                        printOptions.DocumentHeader = documentHeader;
                                        printOptions.DocumentPrintOptions = eDocumentPrintOptions.GenerateOnly;
                                        bfprint.GenerateAndPrintReport(printOptions);
                                        // Only the first generated file is returned. An empty list
                                        // leaves HTTPPath empty while the result code stays OK.
                                        if (bfprint.listFullHTTPExportFilename.Any())
                                        {
                                            WSResult.HTTPPath = bfprint.listFullHTTPExportFilename.First();
                                        }
                                    }

                                    // Here IsDocumentSearched depends on a link having been
                                    // produced, not merely on the document being found.
                                    IsDocumentSearched = !String.IsNullOrEmpty(WSResult.HTTPPath);

                                }
                                else
                                {
                                    WSResult.SetResultCode(eResultCode.DocumentNotFound, myResource);
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Only the first inner exception's message is appended, on a new line;
                        // deeper inner exceptions are not included.
                        ErrorText = e.Message;
                        if (e.InnerException != null)
                        {
                            ErrorText = ErrorText + Environment.NewLine + e.InnerException.Message;
                        }
                        // Uses the text overload of SetResultCode, so the raw exception message
                        // goes back to the caller as well as into the log.
                        WSResult.SetResultCode(eResultCode.Exception, ErrorText);
                    }
                }
                else
                {
                    // Validate failed, so the XSD errors become both the returned text and the
                    // logged body.
                    ErrorText = oXMLTools.GetFormattedError();
                    WSResult.SetResultCode(eResultCode.InvalidSchema, ErrorText);
                }
            }
            else
            {
                // The specific validation outcome is kept only for the event log. The caller
                // receives the generic InvalidUserAuthenticationOrAccessDenied code.
                Exceptions = GetUserAccountValidationResultDesignation(UserValidationResult);
                WSResult.SetResultCode(eResultCode.InvalidUserAuthenticationOrAccessDenied, ResourceTools.DefaultResource);
            }

            // Log
            if (!String.IsNullOrEmpty(Exceptions) || !String.IsNullOrEmpty(ErrorText))
            {
                // Only calls with error text reach here: schema failures, caught exceptions and
                // failed authentication. Body prefers the authentication designation over
                // ErrorText. LogType is WebserviceCallInformation only when a document had been
                // located before the failure.
                companyDatabase.EventLogs.InsertOnSubmit(new DorneTia.EventLog
                    {
                        OSDateTime = DateTime.Now,
                        ApplicationDate = DateTime.Now,
                        UserAccountID = LoggedUser == null ? (int?)null : LoggedUser.ID,
                        Body = !String.IsNullOrEmpty(Exceptions) ? Exceptions : ErrorText,
                        Subject = ResourceTools.DefaultResource.GetString("WebserviceMethodDocumentPrint"),
                        LogType = IsDocumentSearched ? (short)LogTools.eType.WebserviceCallInformation : (short)LogTools.eType.WebserviceCallError
                    }
                );

                // SubmitChanges writes every change pending in this DataContext, not only the new
                // EventLog row.
                companyDatabase.SubmitChanges();
            }
            // Result codes set without error text, such as DocumentNotFound or UnknownEntity,
            // return here without any log row.
            return WSResult.GetXML();
        }
        #endregion DocumentPrint

        #region DocumentDelete

        /// <summary>
        /// Finds one document by type, full number or number part and serial, year and optional
        /// entity, and removes it through RemoveDocument. The removal outcome is mapped to a web
        /// service result code. Optional elements control whether inventories are updated and which
        /// cancel reason is recorded. A cancel reason is demanded when the certification rules,
        /// together with the POS or retail configuration flag, require one.
        /// </summary>
        [WebMethod]
        public String DocumentDelete(String CompanyCode, String UserLogin, String UserPassword, String Peltetor4DocumentDeleteRQXML)
        {
            XMLTools oXMLTools = new XMLTools();
            UserAccount LoggedUser = null;
            // The gates up to the method access check match DocumentPrint. The early returns for
            // an unknown company, a blocked IP or denied method access write no log row.
            DorneTiaDataContext companyDatabase = Global.GetDatabaseFromCompanyCode(Database, CompanyCode);
            String ErrorText = "";
            String Exceptions = "";
            cDocumentDeleteResult WSResult = new cDocumentDeleteResult();
            Boolean IsDocumentSearched = false;

            InitializeGlobalVariables();
            // Verificar empresa válida
            if (companyDatabase == null)
            {
                WSResult.SetResultCode(eResultCode.InvalidCompany, ResourceTools.DefaultResource);
                return WSResult.GetXML();
            }
            // Verificar se acesso proibido por IP
            if (!ValidateIPAccess(companyDatabase))
            {
                WSResult.SetResultCode(eResultCode.AccessDenied, ResourceTools.DefaultResource);
                return WSResult.GetXML();
            }

            eUserAccountValidationResult UserValidationResult = IsValidUser(companyDatabase, eUserGroupType.WebServices, UserLogin, UserPassword, out LoggedUser);
            if (UserValidationResult == eUserAccountValidationResult.Success)
            {
                //Verificar validade do XML/XSD
                if (oXMLTools.Validate(eXMLValidationContentType.XMLContent, Peltetor4DocumentDeleteRQXML, Global.Path.Disk.XSD.DocumentDeleteRQ))
                {
                    try
                    {
                        // Get AppCompany
                        var company = Global.GetCompanyFromCode(Database, CompanyCode);
                        var country = companyDatabase.Countries.Where(c => c.ID == company.CountryID).First();
                        // Computed once and used both for the cancel reason requirement and for
                        // RemoveDocument.
                        CertificationTools.eCertificationCountry certificationCountry = CertificationTools.GetCertificationCountry(country.Code);
                        // Get active culture
                        String activeCultureInfo = Global.GetDefaultCulture();
                        if (!String.IsNullOrEmpty(company.Culture))
                        {
                            activeCultureInfo = company.Culture;
                        }
                        // Carregar língua do utilizador (se não lhe estiver atribuída uma cultura vai buscar a defeito)
                        ResourceTools.cResource myResource = null;
                        if (!String.IsNullOrEmpty(LoggedUser.Culture))
                        {
                            myResource = new ResourceTools.cResource(LoggedUser.Culture);
                        }
                        else
                        {
                            myResource = new ResourceTools.cResource(activeCultureInfo);
                        }
                        // Informação da empresa e do licenciamento
                        cApplicationInfo currentApplicationInfo = null;
                        if (company.Number == 0 && company.LicenseCompanyID != null)
                        {
                            currentApplicationInfo = new cApplicationInfo((int)company.LicenseCompanyID, true);
                        }
                        else
                        {
                            currentApplicationInfo = new cApplicationInfo(company.ID, false);
                        }

                        // Validar se a empresa tem acesso à opção WebServicesDocuments
                        if (!currentApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.WebServicesDocuments))
                        {
                            throw new Exception(myResource.GetString("WSResultLicenseNotAvailable"));
                        }
                        // Validar se a empresa está preparada para alterar o inventário
                        Boolean hasStockControl = currentApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);

                        // Verificar acesso do utilizador ao método de webserviço
                        var bfUser = new BFUser(companyDatabase);
                        // Checked against the DocumentDelete right, which is separate from
                        // DocumentPrint, so a group may hold one without the other.
                        if (!bfUser.HasAccessToWebserviceMethod(LoggedUser.UserGroupID, eWebserviceMethod.DocumentDelete))
                        {
                            WSResult.SetResultCode(eResultCode.InvalidUserAuthenticationOrAccessDenied, ResourceTools.DefaultResource);
                            return WSResult.GetXML();
                        }


                        XmlDocument xmlDocument = new XmlDocument();
                        xmlDocument.LoadXml(Peltetor4DocumentDeleteRQXML);
                        XmlNode rootElement = xmlDocument.DocumentElement;

                        // One BFDocument instance serves the cancel reason lookup, the document
                        // search and the removal, all on the company DataContext.
                        var bfDocuments = new BFDocument(companyDatabase, null);

                        int? documentTypeID = null;
                        String documentNumber = "";
                        Int64? documentNumberPartNumber = null;
                        String documentNumberPartSerial = "";
                        int? documentYear = null;
                        int? entityID = null;
                        // Get DocumentTypeID
                        if (WSResult.ResultCode == eResultCode.OK)
                        {
                            // There is no RequestID or ExternalIdentification route here.
                            // DocumentTypeCode is the first field resolved, and an unknown code
                            // stops every later step through the result code.
                            string documentTypeCode = oXMLTools.GetString(rootElement, "DocumentTypeCode");
                            DocumentType documentType = companyDatabase.DocumentTypes.Where(dt => dt.Code == documentTypeCode).SingleOrDefault();
                            if (documentType != null)
                            {
                                documentTypeID = documentType.ID;
                            }
                            if (!documentTypeID.HasValue)
                            {
                                WSResult.SetResultCode(eResultCode.UnknownDocumentType, myResource);
                            }
                        }
                        if (WSResult.ResultCode == eResultCode.OK)
                        {
                            documentNumber = oXMLTools.GetString(rootElement, "DocumentNumber");
                        }
                        // If DocumentNumber is present, for example A/15, the number part and
                        // serial stay null and empty, and the text overload of GetDocument is
                        // used.
                        if (WSResult.ResultCode == eResultCode.OK && String.IsNullOrEmpty(documentNumber))
                        {
                            documentNumberPartNumber = oXMLTools.GetLong(rootElement, "DocumentNumberPartNumber");
                        }
                        if (WSResult.ResultCode == eResultCode.OK && String.IsNullOrEmpty(documentNumber))
                        {
                            documentNumberPartSerial = oXMLTools.GetString(rootElement, "DocumentNumberPartSerial");
                        }
                        if (WSResult.ResultCode == eResultCode.OK)
                        {
                            documentYear = oXMLTools.GetInt(rootElement, "DocumentYear");
                        }
                        // A null or zero EntityCode means no entity filter. A non-zero code
                        // matching no entity aborts with UnknownEntity.
                        if (WSResult.ResultCode == eResultCode.OK && oXMLTools.ExistsElement(rootElement, "EntityCode"))
                        {
                            Entity foundEntity = null;
                            int? entityCode = oXMLTools.GetInt(rootElement, "EntityCode");
                            if (entityCode != null && entityCode != 0)
                            {
                                var query = companyDatabase.Entities.Where(e => e.Code == entityCode);
                                foundEntity = query.SingleOrDefault();
                            }
                            if (foundEntity != null)
                            {
                                entityID = foundEntity.ID;
                            }
                            else if (entityCode != null && entityCode != 0)
                            {
                                WSResult.SetResultCode(eResultCode.UnknownEntity, myResource);
                            }
                        }
                        Boolean updateInventories = true;
                        if (WSResult.ResultCode == eResultCode.OK)
                        {
                            // The ?? true makes a null from GetBoolean count as true as well, so
                            // inventory updates stay on unless the request turns them off.
                            updateInventories = oXMLTools.GetBoolean(rootElement, "UpdateInventories", true) ?? true;
                        }
                        int? requestCancelReasonID = null;
                        if (WSResult.ResultCode == eResultCode.OK)
                        {
                            string cancelReasonDescription = oXMLTools.GetString(rootElement, "CancelReasonDescription");
                            // An empty description leaves requestCancelReasonID null. So does a
                            // description for which the lookup returns null; the requirement check
                            // below then decides whether that is accepted.
                            if (!String.IsNullOrEmpty(cancelReasonDescription))
                            {
                                RequestCancelReason requestCancelReason = bfDocuments.GetCancelReasonFromDescription(cancelReasonDescription, true);
                                if (requestCancelReason != null)
                                {
                                    requestCancelReasonID = requestCancelReason.ID;
                                }
                            }
                        }
                        // Find Document
                        DocumentHeader documentHeader = null;
                        // Single throws unless exactly one configuration row exists. Because it
                        // sits outside the result code guard, it runs even after an earlier
                        // validation failure, and the throw lands in the catch.
                        var generalConfiguration = companyDatabase.GeneralConfigurations.Single();
                        if (WSResult.ResultCode == eResultCode.OK)
                        {
                            // Search by DocumentNumber or by DocumentNumberPart
                            if (documentNumberPartNumber != null)
                            {
                                // documentTypeID holds a value here, because the code is still OK
                                // only when the document type was resolved.
                                documentHeader = bfDocuments.GetDocument((int)documentTypeID, documentYear, (long)documentNumberPartNumber, documentNumberPartSerial, entityID);
                            }
                            else
                            {
                                documentHeader = bfDocuments.GetDocument((int)documentTypeID, documentYear, documentNumber, entityID);
                            }
                            if (documentHeader == null)
                            {
                                WSResult.SetResultCode(eResultCode.DocumentNotFound, myResource);
                            }
                        }
                        // documentHeader is dereferenced only after the OK test, and short-circuit
                        // evaluation excludes the DocumentNotFound case. The last argument comes
                        // from RequiresPOSDocumentCancelReason for POS documents and from
                        // RequiresRetailDocumentCancelReason otherwise. The outcome also depends
                        // on certification country, entity type, transaction type and SAF-T code.
                        if (WSResult.ResultCode == eResultCode.OK && !requestCancelReasonID.HasValue && CertificationTools.RequiresCancelReason(certificationCountry, (eEntityType)documentHeader.EntityType, (eTransactionType)documentHeader.TransactionType, documentHeader.DocumentTypeSAFTCode, documentHeader.IsPOS ? generalConfiguration.RequiresPOSDocumentCancelReason : generalConfiguration.RequiresRetailDocumentCancelReason))
                        {
                            WSResult.SetResultCode(eResultCode.RequiresCancelReason, myResource);
                        }
                        if (WSResult.ResultCode == eResultCode.OK)
                        {
                            // Gets the StockControlExistencesAndInventory license flag alongside
                            // the caller's updateInventories choice. It also gets a working date
                            // from the general configuration, the document's terminal and the
                            // company, and the caller's account as the acting user.
                            var updStkResult = bfDocuments.RemoveDocument(currentApplicationInfo,
                                                                          company,
                                                                          certificationCountry,
                                                                          hasStockControl,
                                                                          myResource,
                                                                          documentHeader.ID,
                                                                          Global.GetCurrentWorkingDateTime(generalConfiguration, documentHeader.TerminalConfiguration, company),
                                                                          LoggedUser.ID,
                                                                          documentHeader.TerminalConfiguration,
                                                                          updateInventories,
                                                                          requestCancelReasonID,
                                                                          eOperationSource.NotDefined);
                            // Success and SuccessFromDatabase both become OK, and each other
                            // listed outcome maps to its matching result code. An outcome not
                            // listed leaves the result code at its current value, OK.
                            switch (updStkResult.Result)
                            {
                                case eDocumentRemoveResult.Success:
                                case eDocumentRemoveResult.SuccessFromDatabase:
                                    {
                                        WSResult.SetResultCode(eResultCode.OK, myResource);
                                        break;
                                    }
                                case eDocumentRemoveResult.DocumentIsDeleted:
                                    {
                                        WSResult.SetResultCode(eResultCode.DocumentIsDeleted, myResource);
                                        break;
                                    }
                                case eDocumentRemoveResult.DocumentHasRelatedDocuments:
                                    {
                                        WSResult.SetResultCode(eResultCode.DocumentHasRelatedDocuments, myResource);
                                        break;
                                    }
                                case eDocumentRemoveResult.DocumentNotFound:
                                    {
                                        WSResult.SetResultCode(eResultCode.DocumentNotFound, myResource);
                                        break;
                                    }
                                case eDocumentRemoveResult.DocumentTransferedToPMSAndFromADifferentDate:
                                    {
                                        WSResult.SetResultCode(eResultCode.DocumentTransferedToPMSAndFromADifferentDate, myResource);
                                        break;
                                    }
                                case eDocumentRemoveResult.UserDoesntHaveAccess:
                                    {
                                        // Uses the caller's resource here, unlike the earlier
                                        // access-denied paths, which use DefaultResource.
                                        WSResult.SetResultCode(eResultCode.InvalidUserAuthenticationOrAccessDenied, myResource);
                                        break;
                                    }
                                case eDocumentRemoveResult.DocumentTransferedToPMSAndGuestExceededTheCreditLimit:
                                    {
                                        WSResult.SetResultCode(eResultCode.DocumentTransferedToPMSAndGuestExceededTheCreditLimit, myResource);
                                        break;
                                    }
                                case eDocumentRemoveResult.DocumentTransferedToPMSAndWorkingDateAndPMSDateDoNotMatch:
                                    {
                                        WSResult.SetResultCode(eResultCode.DocumentTransferedToPMSAndWorkingDateAndPMSDateDoNotMatch, myResource);
                                        break;
                                    }
                                case eDocumentRemoveResult.CouldntRemoveSomeDocumentDetails:
                                    {
                                        WSResult.SetResultCode(eResultCode.CouldntRemoveSomeDocumentDetails, myResource);
                                        break;
                                    }
                                case eDocumentRemoveResult.OrderWasImportedToAnotherDocument:
                                    {
                                        WSResult.SetResultCode(eResultCode.OrderWasImportedToAnotherdocument, myResource);
                                        break;
                                    }
                                case eDocumentRemoveResult.Exception:
                                    {
                                        WSResult.SetResultCode(eResultCode.Exception, ErrorText);
                                        break;
                                    }
                            }
                            // Set for every removal outcome, including the failures mapped in the
                            // switch above.
                            IsDocumentSearched = true;
                        }
                    }
                    catch (Exception e)
                    {
                        // Exceptions from the lookups, the First and Single calls or
                        // RemoveDocument end here; the combined message is both returned and
                        // logged.
                        ErrorText = e.Message;
                        if (e.InnerException != null)
                        {
                            ErrorText = ErrorText + Environment.NewLine + e.InnerException.Message;
                        }
                        WSResult.SetResultCode(eResultCode.Exception, ErrorText);
                    }
                }
                else
                {
                    ErrorText = oXMLTools.GetFormattedError();
                    WSResult.SetResultCode(eResultCode.InvalidSchema, ErrorText);
                }
            }
            else
            {
                // As in DocumentPrint, the detailed reason reaches only the event log body.
                Exceptions = GetUserAccountValidationResultDesignation(UserValidationResult);
                WSResult.SetResultCode(eResultCode.InvalidUserAuthenticationOrAccessDenied, ResourceTools.DefaultResource);
            }

            // Log
            if (!String.IsNullOrEmpty(Exceptions) || !String.IsNullOrEmpty(ErrorText))
            {
                // Differs from the DocumentPrint log row only in its Subject resource key.
                companyDatabase.EventLogs.InsertOnSubmit(new DorneTia.EventLog
                {
                    OSDateTime = DateTime.Now,
                    ApplicationDate = DateTime.Now,
                    UserAccountID = LoggedUser == null ? (int?)null : LoggedUser.ID,
                    Body = !String.IsNullOrEmpty(Exceptions) ? Exceptions : ErrorText,
                    Subject = ResourceTools.DefaultResource.GetString("WebserviceMethodDocumentDelete"),
                    LogType = IsDocumentSearched ? (short)LogTools.eType.WebserviceCallInformation : (short)LogTools.eType.WebserviceCallError
                }
                );

                // This DataContext is the one RemoveDocument worked on, so submitting here also
                // writes anything that call left pending.
                companyDatabase.SubmitChanges();
            }
            // Successful removals and result codes without error text return here without a log
            // row.
            return WSResult.GetXML();
        }
        #endregion DocumentDelete
        #endregion ACTIVITIES
    }
}
