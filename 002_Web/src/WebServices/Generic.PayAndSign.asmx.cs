/*
 * Two members of the web service class handle customer payments and PDF signing.
 * ProcessPayDocumentsFromXML reads a request already loaded into cWSProperties. It resolves the
 * entity, terminal, currency and optional receipt type, then chooses the documents to pay, either
 * from an explicit Documents list or from a date filter. It sets the per-document amounts, has
 * BFDocument create the receipts and writes a Documents XML fragment into the result.
 * SignAndStorePDF authenticates the caller, checks the request against an XSD, licence options and
 * method access, then sends a serialized file through EDI Communication after a credit check. It
 * returns result XML and writes an event log row when validation or execution fails.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Serialization;
using Web;
using static Web.MTransactions.DocumentPrint;
using Web.BusinessFunctions;
using Web.WebServices;
using System.Web.Configuration;
using static Web.MTransactions.DocumentPayment;
using System.Diagnostics;
using System.ServiceModel.Web;
using System.Security.Cryptography;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel.Dispatcher;
using Newtonsoft.Json;
using System.Data.Linq;

namespace Web.WebServices
{
    public partial class Generic : System.Web.Services.WebService
    {
        #region PayDocuments
        /// <summary>
        /// Reports failure by setting a code on properties.Result and returning false; success is
        /// true only when that result's code ends up OK. Steps run in order: read and validate
        /// header fields, gather document IDs, set per-document amounts, select, pay, then build
        /// the response XML.
        /// </summary>
        private bool ProcessPayDocumentsFromXML(ref cWSProperties properties)
        {
            DorneTia.Entity entity = null;
            DorneTia.TerminalConfiguration terminalConfiguration = null;
            List<Web.MTransactions.DocumentPayment.cDocumentToPay> listDocumentsToPay = new List<Web.MTransactions.DocumentPayment.cDocumentToPay>();
            BFCurrency bfCurrency = new BFCurrency(properties.CompanyDatabase);
            BFDocument bfDocument = new BFDocument(properties.CompanyDatabase, (DorneTia.GeneralConfiguration)null);
            BFEntity bfEntity = new BFEntity(properties.CompanyDatabase, null);
            BFDocumentType bfDocumentType = new BFDocumentType(properties.CompanyDatabase);
            List<int> listDocumentIDs = new List<int>();
            Dictionary<int, string> dicArchivedDocumentHTTPPath = new Dictionary<int, string>();
            // Holds explicit amounts only for documents listed with a positive Value; documents
            // found by the date filter never get an entry here.
            Dictionary<int, decimal> dicValueToLiquidateByDocumentHeaderID = new Dictionary<int, decimal>();
            // The first general configuration row supplies the local currency and the working
            // date; First() throws if the table is empty.
            DorneTia.GeneralConfiguration generalConfiguration = properties.CompanyDatabase.GeneralConfigurations.First();
            #region XML Validations
            #region EntityCode - MANDATORY
            // Calling .Value on the nullable result throws InvalidOperationException if GetInt
            // yields null, so the EntityCode element is needed before the entity lookup can run.
            int entityCode = properties.XMLTools.GetInt(properties.XMLDocumentElement, "EntityCode", 0, 0).Value;
            entity = bfEntity.GetEntityFromCode(entityCode);
            if (entity == null)
            {
                properties.Result.SetResultCode(eResultCode.UnknownEntity, properties.Resource, "");
                return false;
            }
            #endregion EntityCode

            #region EntityType - MANDATORY
            // Enum.Parse is case-sensitive and accepts a member name or a numeric string; any
            // other text throws ArgumentException, which this method does not catch.
            eEntityType entityType = (eEntityType)Enum.Parse(typeof(eEntityType), properties.XMLTools.GetString(properties.XMLDocumentElement, "EntityType"));
            #endregion EntityType

            #region PaymentType - MANDATORY
            eDocumentPaymentType paymentType = (eDocumentPaymentType)Enum.Parse(typeof(eDocumentPaymentType), properties.XMLTools.GetString(properties.XMLDocumentElement, "PaymentType"));
            #endregion PaymentType

            #region TerminalConfigurationCode - OPTIONAL
            // An explicit terminal code must match an existing configuration, otherwise the
            // request fails with UnknownTerminalConfiguration.
            if (properties.XMLTools.ExistsElement(properties.XMLDocumentElement, "TerminalConfigurationCode"))
            {
                int terminalConfigurationCode = properties.XMLTools.GetInt(properties.XMLDocumentElement, "TerminalConfigurationCode", 0, 0).Value;
                terminalConfiguration = new BFTerminalConfiguration(properties.CompanyDatabase).GetTerminalConfigurationFromCode(terminalConfigurationCode);
                if (terminalConfiguration == null)
                {
                    properties.Result.SetResultCode(eResultCode.UnknownTerminalConfiguration, properties.Resource, "");
                    return false;
                }
            }
            else
            {
                // With no code given, the active configuration with the lowest Code is used;
                // First() throws when no configuration is active.
                terminalConfiguration = properties.CompanyDatabase.TerminalConfigurations.Where(tc => tc.IsActive).OrderBy(tc => tc.Code).First();
            }
            #endregion TerminalConfigurationCode

            #region FromDate - OPTIONAL
            // FromDate and ToDate stay null when absent and are used only by the filter branch
            // further down.
            DateTime? fromDate = properties.XMLTools.GetDateTime(properties.XMLDocumentElement, "FromDate");
            #endregion FromDate

            #region ToDate - OPTIONAL
            DateTime? toDate = properties.XMLTools.GetDateTime(properties.XMLDocumentElement, "ToDate");
            #endregion ToDate

            #region Value - OPTIONAL
            // The optional total Value is reduced further down by explicit per-document amounts
            // and then passed to SelectDocumentsToPay, as 0 when absent.
            decimal? value = properties.XMLTools.GetDecimal(properties.XMLDocumentElement, "Value");
            #endregion Value

            #region CurrencyCode - OPTIONAL
            DorneTia.Currency currency = null;
            // A CurrencyCode element that is present but empty leaves currency null, so it ends in
            // UnknownCurrency just like an unknown code.
            if (properties.XMLTools.ExistsElement(properties.XMLDocumentElement, "CurrencyCode"))
            {
                string currencyCode = properties.XMLTools.GetString(properties.XMLDocumentElement, "CurrencyCode");
                if (!string.IsNullOrEmpty(currencyCode))
                {
                    currency = bfCurrency.GetCurrencyFromCode(currencyCode);
                }
                if (currency == null)
                {
                    properties.Result.SetResultCode(eResultCode.UnknownCurrency, properties.Resource, "");
                    return false;
                }
            }
            else
            {
                // Without a CurrencyCode element the local currency from the general configuration
                // is used.
                currency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            }
            #endregion CurrencyCode

            #region ReceiptDocumentTypeCode - OPTIONAL
            DorneTia.DocumentType receiptDocumentType = null;
            // Stays null unless a receipt document type is given; the per-document loop later uses
            // null to mean no cash-accounting constraint has been fixed yet.
            bool? receiptDocumentTypeUseAccountingCashScheme = null;
            {
                string receiptDocumentTypeCode = properties.XMLTools.GetString(properties.XMLDocumentElement, "ReceiptDocumentTypeCode");
                // When the code is null or empty, both the receipt type and its cash-scheme flag
                // stay null and the payment call receives a null DocumentTypeID.
                if (!string.IsNullOrEmpty(receiptDocumentTypeCode))
                {
                    receiptDocumentType = bfDocumentType.GetDocumentTypeFromCode(receiptDocumentTypeCode);
                    if (receiptDocumentType == null)
                    {
                        properties.Result.SetResultCode(eResultCode.UnknownDocumentType, properties.Resource, "");
                        return false;
                    }
                    receiptDocumentTypeUseAccountingCashScheme = receiptDocumentType.UseCashAccountingScheme;
                }
            }
            #endregion ReceiptDocumentTypeCode

            #region Remarks - OPTIONAL
            string remarks = properties.XMLTools.GetString(properties.XMLDocumentElement, "Remarks");
            #endregion Remarks

            #region Other Information
            // The service zone of the chosen terminal supplies the WarehouseID that is passed to
            // the payment call.
            DorneTia.ServiceZone serviceZone = new BFServiceZone(properties.CompanyDatabase).GetServiceZoneInfo(terminalConfiguration.ServiceZoneID);
            DateTime workingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, terminalConfiguration, properties.Company);
            // workingDateTime is passed as the fallback argument of GetDateTime for ValueDate.
            DateTime valueDate = properties.XMLTools.GetDateTime(properties.XMLDocumentElement, "ValueDate", workingDateTime).Value;
            #endregion Other Information

            // Two modes: a non-empty Documents/Document list names the documents explicitly;
            // otherwise the entity's documents are chosen by the date filter.
            if (properties.XMLDocumentElement.SelectNodes("Documents/Document").Count > 0)
            {
                foreach (XmlNode node in properties.XMLDocumentElement.SelectNodes("Documents/Document"))
                {
                    #region Validate Document Type - OPTIONAL
                    string documentTypeCode = properties.XMLTools.GetString(node, "DocumentTypeCode");
                    // Each listed document must have a type code that matches exactly one document
                    // type; SingleOrDefault throws if the code matches more than one.
                    DorneTia.DocumentType documentType = properties.CompanyDatabase.DocumentTypes.Where(dt => dt.Code == documentTypeCode).SingleOrDefault();
                    if (documentType == null)
                    {
                        properties.Result.SetResultCode(eResultCode.UnknownDocumentType, properties.Resource, "");
                        return false;
                    }
                    #endregion
                    #region Validate Document Number, Serial and Year -  MANDATORY
                    string documentNumber = properties.XMLTools.GetString(node, "DocumentNumber");
                    long? documentNumberPartNumber = properties.XMLTools.GetLong(node, "DocumentNumberPartNumber");
                    string documentNumberPartSerial = properties.XMLTools.GetString(node, "DocumentNumberPartSerial");
                    int? documentYear = properties.XMLTools.GetInt(node, "DocumentYear");
                    decimal? documentValue = properties.XMLTools.GetDecimal(node, "Value");
                    #endregion
                    #region Validate Document  - MANDATORY
                    DorneTia.DocumentHeader document = null;
                    // When DocumentNumberPartNumber is present the lookup uses number plus serial;
                    // otherwise it uses the DocumentNumber string. Both forms use the year and the
                    // entity's ID.
                    if (documentNumberPartNumber != null)
                    {
                        document = bfDocument.GetDocument(documentType.ID, documentYear, documentNumberPartNumber.Value, documentNumberPartSerial, entity.ID);
                    }
                    else
                    {
                        document = bfDocument.GetDocument(documentType.ID, documentYear, documentNumber, entity.ID);
                    }
                    // Only a document that is not found aborts the request; a found document that
                    // fails the eligibility test is skipped without an error.
                    if (document != null)
                    {
                        // Avoid paying documents that aren't related to a transaction or the total is already liquidated
                        if (!document.IsDeleted && document.IsClosed && document.TransactionType == (byte)eTransactionType.None && (document.TotalLiquidated < document.Total))
                        {
                            // Only documents that are not deleted, are closed, have transaction
                            // type None and still have an open balance reach this point.
                            listDocumentIDs.Add(document.ID);
                            if (documentValue != null && documentValue > 0)
                            {
                                // The explicit amount is capped at the open balance. Example:
                                // Total 100, TotalLiquidated 30, requested 90, so the amount
                                // becomes 70.
                                if (documentValue > (document.Total - document.TotalLiquidated))
                                {
                                    documentValue = document.Total - document.TotalLiquidated;
                                }
                                // Dictionary.Add throws ArgumentException if the key already
                                // exists, so listing the same document twice with a positive Value
                                // raises instead of overwriting the first amount.
                                dicValueToLiquidateByDocumentHeaderID.Add(document.ID, documentValue.Value);
                            }
                        }
                    }
                    else
                    {
                        properties.Result.SetResultCode(eResultCode.DocumentNotFound, properties.Resource, "");
                        return false;
                    }
                    #endregion
                }
                // Reached when every listed document was found but none was eligible.
                if (!listDocumentIDs.Any())
                {
                    properties.Result.SetResultCode(eResultCode.NoDocumentsToPay, properties.Resource, "");
                    return false;
                }
            }
            else
            {
                // In filter mode the returned list may be empty, which leads to NoDocumentsToPay
                // in the else branch below.
                listDocumentIDs = bfDocument.GetDocumentsToPayFromFilter(entity, entityType, fromDate, toDate, eDocumentPaymentDueType.All, workingDateTime);
            }
            #endregion XML Validations

            if (listDocumentIDs.Any())
            {
                #region Invoke Methods
                #region Select Documents To Pay
                // Builds the cDocumentToPay entries for the collected IDs; the explicit amounts
                // are then applied to these entries.
                listDocumentsToPay = bfDocument.GetDocumentsToPayFromList(properties.CompanyCertificationCountry, entity, listDocumentIDs);
                foreach (int documentHeaderID in dicValueToLiquidateByDocumentHeaderID.Keys)
                {
                    // Single() needs exactly one entry per ID with an explicit amount and throws
                    // if GetDocumentsToPayFromList returned none or several.
                    Web.MTransactions.DocumentPayment.cDocumentToPay documentToPay = listDocumentsToPay.Where(dtp => dtp.DocumentHeaderID == documentHeaderID).Single();

                    // A document counts as cash-accounting if it was issued during the entity's
                    // cash-accounting period or its header has the cash-scheme flag.
                    bool documentUseCashAccountingSchemePeriod = documentToPay.IssuedOnEntityCashAccountingSchemePeriod || documentToPay.DocumentHeader.UseCashAccountingScheme;
                    // Once the scheme flag is set, either by the receipt type or by the first
                    // document given an amount, documents with the other scheme are skipped and
                    // keep no explicit amount.
                    if (receiptDocumentTypeUseAccountingCashScheme != null && receiptDocumentTypeUseAccountingCashScheme != documentUseCashAccountingSchemePeriod)
                    {
                        continue;
                    }
                    documentToPay.SetValueToLiquidate(dicValueToLiquidateByDocumentHeaderID[documentHeaderID]);
                    // The explicit amount is taken off the overall Value only when Value is
                    // larger. Example: Value 100 with an amount of 30 leaves 70. Value 20 with an
                    // amount of 30 stays 20.
                    if (value.HasValue && value > dicValueToLiquidateByDocumentHeaderID[documentHeaderID])
                    {
                        value -= dicValueToLiquidateByDocumentHeaderID[documentHeaderID];
                    }
                    // Fixes the scheme for the rest of the loop, so all documents given an
                    // explicit amount share one cash-accounting scheme.
                    receiptDocumentTypeUseAccountingCashScheme = documentUseCashAccountingSchemePeriod;
                }
                // A missing Value is passed as 0 and a scheme flag that is still null is passed as
                // false.
                bfDocument.SelectDocumentsToPay(ref listDocumentsToPay, value.GetValueOrDefault(), currency, true, receiptDocumentTypeUseAccountingCashScheme.GetValueOrDefault());
                #endregion Select Documents To Pay

                #region Pay Documents
                // Only entries that are both Visible and have cbPay checked after selection are
                // sent for payment. Printing is disabled, and the receipt is marked with the
                // Receipt internal type.
                BFDocument.cPayDocuments payDocumentInfoMethod = new BFDocument.cPayDocuments
                {
                    CertificationCountry = properties.CompanyCertificationCountry,
                    Company = properties.Company,
                    Resource = properties.Resource,
                    ApplicationInfo = properties.ApplicationInfo,
                    Path = GetSessionPath(),
                    Entity = entity,
                    EntityType = entityType,
                    TerminalConfigurationID = terminalConfiguration.ID,
                    UserAccountID = properties.UserAccount.ID,
                    DocumentTypeID = (receiptDocumentType == null ? (int?)null : receiptDocumentType.ID),
                    CurrencyID = currency.ID,
                    WarehouseID = serviceZone.WarehouseID,
                    WorkingDateTime = workingDateTime,
                    ListDocuments = listDocumentsToPay.Where(dtp => dtp.Visible && dtp.cbPay.Checked).ToList(),
                    DocumentPaymentType = paymentType,
                    InternalType = eDocumentInternalType.Receipt,
                    Remarks = remarks,
                    ExpectedPaymentDate = null,
                    ValueDate = valueDate,
                    PayReceipt = true,
                    EntityCurrentAccountDocumentDescriptionFormat = properties.Resource.GetString("EntityCurrentAccountDocumentDescriptionFormat"),
                    CompanyDatabaseConnectionString = DatabaseTools.GetCompanyDatabaseConnectionString(properties.Company),
                    DocumentPrintOptions = eDocumentPrintOptions.DontPrintDontPreview
                };
                var result = bfDocument.PayDocuments(ref payDocumentInfoMethod);
                // Archived file paths are taken only on AllOk; otherwise the dictionary stays
                // empty and no ArchivedDocumentHTTPPath elements are written.
                if (result.Result == eReceiptOrPaymentOrderCreationResult.AllOk)
                {
                    dicArchivedDocumentHTTPPath = result.dicArchivedDocumentHTTPPath;
                }

                StringBuilder sb = new StringBuilder();
                sb.Append("<Documents>");
                // ListReceiptOrPaymentOrderDocumentHeaders is read from the same object that was
                // passed by ref to PayDocuments.
                foreach (DorneTia.DocumentHeader documentHeader in payDocumentInfoMethod.ListReceiptOrPaymentOrderDocumentHeaders)
                {
                    sb.Append("<Document>");
                    sb.AppendFormat("<DocumentTypeCode>{0}</DocumentTypeCode>", documentHeader.DocumentType.Code);
                    sb.AppendFormat("<DocumentNumber>{0}</DocumentNumber>", documentHeader.DocumentNumber);
                    sb.AppendFormat("<DocumentNumberPartNumber>{0}</DocumentNumberPartNumber>", documentHeader.DocumentNumberPartNumber);
                    sb.AppendFormat("<DocumentNumberPartSerial>{0}</DocumentNumberPartSerial>", documentHeader.DocumentNumberPartSerial);
                    // The year written is the year of the receipt's DocumentDate.
                    sb.AppendFormat("<DocumentYear>{0}</DocumentYear>", documentHeader.DocumentDate.Year);
                    sb.AppendFormat("<Total>{0}</Total>", properties.XMLTools.ConvertDecimalToXML(documentHeader.Total));
                    string archivedDocumentHTTPPath = "";
                    if (dicArchivedDocumentHTTPPath.TryGetValue(documentHeader.ID, out archivedDocumentHTTPPath))
                    {
                        // The ampersand is replaced first so that the "&lt;" produced next is not
                        // escaped again. Example: "a&b<c" becomes "a&amp;b&lt;c".
                        archivedDocumentHTTPPath = archivedDocumentHTTPPath.Replace("&", "&amp;").Replace("<", "&lt;");
                        sb.AppendFormat("<ArchivedDocumentHTTPPath>{0}</ArchivedDocumentHTTPPath>", archivedDocumentHTTPPath);
                    }
                    sb.Append("</Document>");
                }
                sb.Append("</Documents>");
                ((cPayDocumentsResult)properties.Result).SetExtraContent(sb.ToString());
                #endregion Pay Documents
                #endregion Invoke Methods
            }
            else
            {
                // No result XML is written in this case, and the method returns false because the
                // code is no longer OK.
                properties.Result.SetResultCode(eResultCode.NoDocumentsToPay, properties.Resource, "");
            }
            bool result1 = properties.Result.ResultCode == eResultCode.OK;
            return result1;
        }
        #endregion

        #region SignAndStorePDF

        /// <summary>
        /// Public SOAP method returning result XML. It checks, in order, that the company exists,
        /// IP access, the user login, the XSD, licence options and method access, then asks EDI
        /// Communication to sign and store the PDF. The early checks return at once; later failures
        /// go to the result code and may be written to the company event log.
        /// </summary>
        [WebMethod]
        public string SignAndStorePDF(string CompanyCode, string UserLogin, string UserPassword, string Winmax4SignAndStorePDFRQXML)
        {
            #region Variables

            XMLTools xt = new XMLTools();
            DorneTia.UserAccount userAccount = null;
            // May be null for an unknown company code; InitializeGlobalVariables still runs before
            // that is checked.
            var companyDatabase = Global.GetDatabaseFromCompanyCode(this.Database, CompanyCode);
            string log = "";
            string exception = "";
            cSignAndStorePDFResult result = new cSignAndStorePDFResult();
            bool edocSentSuccessfully = false;

            InitializeGlobalVariables();
            if (companyDatabase == null)
            {
                // Failures before the user is known use the default resource, because culture is
                // resolved only after login.
                result.SetResultCode(eResultCode.InvalidCompany, ResourceTools.DefaultResource, "");
                return result.GetXML();
            }
            if (!ValidateIPAccess(companyDatabase))
            {
                result.SetResultCode(eResultCode.AccessDenied, ResourceTools.DefaultResource, "");
                return result.GetXML();
            }
            // userAccount is set only through this out parameter and may be null when validation
            // fails, which is why the event log later uses userAccount?.ID.
            eUserAccountValidationResult userAccountValidationResult = IsValidUser(companyDatabase, eUserGroupType.WebServices, UserLogin, UserPassword, out userAccount);
            #endregion Variables

            if (userAccountValidationResult == eUserAccountValidationResult.OK)
            {
                #region OK
                // The XSD check runs before the try block; on failure its formatted error becomes
                // both the result message and the event log body.
                if (xt.Validate(eXMLValidationContentType.XMLContent, Winmax4SignAndStorePDFRQXML, Global.Path.Disk.XSD.SignAndStorePDFRQ, false))
                {
                    try
                    {
                        ValleBex.Company company = Global.GetCompanyFromCode(this.Database, CompanyCode);
                        // First() throws if the company's CountryID matches no country row; the
                        // catch below turns that into an Exception result.
                        CertificationTools.eCertificationCountry certificationCountry = CertificationTools.GetCertificationCountry(companyDatabase.Countries.Where(c => c.ID == company.CountryID).First().Code);
                        // The company's culture overrides the default one, and the user's culture
                        // overrides both for the resource used in messages.
                        string culture = Global.GetDefaultCulture();
                        if (!string.IsNullOrEmpty(company.Culture))
                        {
                            culture = company.Culture;
                        }
                        ResourceTools.cResource resourceCompany = new ResourceTools.cResource(culture);
                        ResourceTools.cResource resource = null;
                        if (!string.IsNullOrEmpty(userAccount.Culture))
                        {
                            resource = new ResourceTools.cResource(userAccount.Culture);
                        }
                        else
                        {
                            resource = new ResourceTools.cResource(culture);
                        }
                        cApplicationInfo applicationInfo;
                        // A company numbered 0 that has a LicenseCompanyID takes its licence
                        // information from that licence company.
                        if (company.Number == 0 && company.LicenseCompanyID != null)
                        {
                            applicationInfo = new cApplicationInfo(company.LicenseCompanyID.Value, true);
                        }
                        else
                        {
                            applicationInfo = new cApplicationInfo(company.ID);
                        }
                        // Both WebServicesDocuments and ElectronicDocumentsPDF must be available;
                        // otherwise the thrown message reaches the client through the catch as an
                        // Exception result.
                        if (!applicationInfo.Registration.AreLicenseOptionsAvailable(new[] { cApplicationInfo.eLicenseOptionType.WebServicesDocuments, cApplicationInfo.eLicenseOptionType.ElectronicDocumentsPDF }))
                        {
                            throw new Exception(resource.GetString("WSResultLicenseNotAvailable"));
                        }
                        // Access is checked per user group for this one method and sets a result
                        // code without throwing.
                        if (!new BFUser(companyDatabase).HasAccessToWebserviceMethod(userAccount.UserGroupID, eWebserviceMethod.SignAndStorePDF))
                        {
                            result.SetResultCode(eResultCode.InvalidUserAuthenticationOrAccessDenied, ResourceTools.DefaultResource, "");
                        }
                        else
                        {
                            #region XML Validations
                            XmlDocument xmlDocument = new XmlDocument();
                            xmlDocument.LoadXml(Winmax4SignAndStorePDFRQXML);
                            XmlNode documentElement = xmlDocument.DocumentElement;
                            #region Mandatory

                            #region SerializedFileContent
                            // The schema has already passed, so the content is read as given and
                            // handed on to Communication unchanged.
                            string serializedFileContent = xt.GetString(documentElement, "SerializedFileContent");
                            #endregion SerializedFileContent

                            #region ExternalIdentification
                            string externalIdentification = xt.GetString(documentElement, "ExternalIdentification", null, null);
                            #endregion ExternalIdentification

                            #region ContentInformation
                            var documentInformation = new Web.EDI.Communication.cDocument
                            {
                                UserAccountID = userAccount.ID
                            };
                            // ContentInformation is optional, but when present DocumentDate and
                            // DocumentTotal are read with .Value, so if either is missing
                            // InvalidOperationException is thrown and caught below.
                            if (xt.ExistsElement(documentElement, "ContentInformation"))
                            {
                                documentInformation.DocumentType = xt.GetString(documentElement, "ContentInformation/DocumentType");
                                documentInformation.DocumentDate = (xt.GetDateTime(documentElement, "ContentInformation/DocumentDate")).Value;
                                documentInformation.DocumentNumber = xt.GetString(documentElement, "ContentInformation/DocumentNumber");
                                documentInformation.CurrencyCode = xt.GetString(documentElement, "ContentInformation/CurrencyCode");
                                documentInformation.DocumentTotal = (xt.GetDecimal(documentElement, "ContentInformation/DocumentTotal")).Value;
                                documentInformation.EntityCountryCode = xt.GetString(documentElement, "ContentInformation/EntityCountryCode");
                                documentInformation.EntityTaxPayerID = xt.GetString(documentElement, "ContentInformation/EntityTaxPayerID");
                                documentInformation.ReceiverName = xt.GetString(documentElement, "ContentInformation/EntityName");
                            }
                            #endregion ContentInformation
                            #endregion Mandatory
                            #endregion XML Validations

                            #region Invoke Webservice Method

                            #region Log Operation
                            // Stays null when operation logging for ElectronicCommunication is
                            // off, so Communication receives no logging callback.
                            Action<string> writeToLog = null;
                            if (Global.ShouldLogOperation(companyDatabase.GeneralConfigurations.Single().LogOperations, eOperationLogType.ElectronicCommunication))
                            {
                                // The callback writes to the disk operations log under the company
                                // number.
                                writeToLog = (content) =>
                                {
                                    BackgroundWork.DiskLog(eDiskLogType.Operations, company.Number, content);
                                };
                            }
                            #endregion Log Operation
                            Web.EDI.Communication communication = new Web.EDI.Communication(null, resource, applicationInfo, certificationCountry, company, documentInformation, serializedFileContent, false, writeToLog);
                            // Uses the provider of the first electronic documents configuration,
                            // or 0 when there is none.
                            eElectronicDocumentsProvider provider = (eElectronicDocumentsProvider)(companyDatabase.ElectronicDocumentsConfigurations.FirstOrDefault() ?. Provider ?? 0);
                            // Checks credits and credentials before any signing request is made;
                            // the Success, Exception and NotEnoughBalance results each take a
                            // separate branch below.
                            var evaluateCreditsResult = communication.HasCreditsAndValidCredentials(provider, Web.EDI.Communication.eTransactionType.PDF, company.WorkingDateTimeZoneAddHour);
                            if (evaluateCreditsResult == Web.EDI.Communication.eTransactionResult.Success)
                            {
                                string requestID;
                                communication.SignAndStorePDF(externalIdentification, out requestID);
                                // A non-empty request ID is the only way to an OK result and to
                                // edocSentSuccessfully being true.
                                if (!string.IsNullOrEmpty(requestID))
                                {
                                    result.RequestID = requestID;
                                    result.SetResultCode(eResultCode.OK, resource);
                                    edocSentSuccessfully = true;
                                }
                                else if (communication.LastException != null)
                                {
                                    // Rethrowing sends the Communication error through the common
                                    // catch, so its message is returned and logged.
                                    throw communication.LastException;
                                }
                            }
                            else if (evaluateCreditsResult == Web.EDI.Communication.eTransactionResult.Exception)
                            {
                                throw communication.LastException;
                            }
                            else if (evaluateCreditsResult == Web.EDI.Communication.eTransactionResult.NotEnoughBalance)
                            {
                                result.SetResultCode(eResultCode.NotEnoughBalanceForElectronicDocument, resource);
                            }
                            #endregion Invoke Webservice Method
                        }

                    }
                    catch (Exception ex)
                    {
                        // The inner exception's message, if any, is appended on a new line so both
                        // levels reach the client and the event log.
                        exception = ex.Message;
                        if (ex.InnerException != null)
                        {
                            exception += Environment.NewLine + ex.InnerException.Message;
                        }
                        result.SetResultCode(eResultCode.Exception, exception);
                    }
                }
                else
                {
                    exception = xt.GetFormattedError();
                    result.SetResultCode(eResultCode.InvalidSchema, exception);
                }
                #endregion OK
            }
            else
            {
                log = GetUserAccountValidationResultDesignation(userAccountValidationResult);
                result.SetResultCode(eResultCode.InvalidUserAuthenticationOrAccessDenied, ResourceTools.DefaultResource, "");
            }
            // A row is written only when a login failure text or an exception or schema error text
            // exists; the login text takes priority as the body.
            if (!string.IsNullOrEmpty(log) || !string.IsNullOrEmpty(exception))
            {
                #region Log Transaction
                companyDatabase.EventLogs.InsertOnSubmit(
                    new DorneTia.EventLog()
                    {
                        OSDateTime = DateTime.Now,
                        ApplicationDate = DateTime.Now,
                        Body = !string.IsNullOrEmpty(log) ? log : exception,
                        Subject = ResourceTools.DefaultResource.GetString("WebserviceMethodSignAndStorePDF"),
                        LogType = (short)(edocSentSuccessfully ? LogTools.eType.WebserviceCallInformation : LogTools.eType.WebserviceCallError),
                        UserAccountID = userAccount ?. ID
                    });
                // SubmitChanges on the company DataContext persists the EventLog row queued by
                // InsertOnSubmit.
                companyDatabase.SubmitChanges();
                #endregion Log Transaction
            }

            // Every path past the early company and IP checks ends here with the result serialized
            // to XML.
            return result.GetXML();
        }
		#endregion SignAndStorePDF
    }
}
