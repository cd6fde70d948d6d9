/*
 * Holds the helper types the Generic web service uses to set up a request, read its filter and
 * build XML responses. The cWSProperties constructor takes a cBaseResult and runs its checks in a
 * fixed order: company lookup, caller IP, user login, request schema, license options, then method
 * access. Each later check is guarded so that it runs only while the result code is still OK, and
 * the first failure fixes the code and message. When every check passes, the request XML is parsed
 * and its Filter element is loaded into the result's cFilter. The result then serialises itself
 * and that filter into one response envelope, and failures can be written to the company's
 * EventLogs table.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Configuration;
using System.Web.Services;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Xsl;
using Web.BusinessFunctions;
using DorneTia;
using ValleBex;
using System.IO;
using static Web.WebUIBaseDefinitions;
using static Web.WebUIBaseDefinitions.cCurrentSession;
using System.Web.UI;
using System.Runtime.Remoting.Messaging;

namespace Web.WebServices
{
public partial class Generic : System.Web.Services.WebService
{
    #region Classes from old namespace
    #region Filter

    public partial class cFilter
    {
        /// <summary>
        /// Reads the optional Filter child of the request root into this object's fields. xmlTools
        /// is stored before anything else because GetXML later uses it to format dates and
        /// integers. If there is no Filter element, no other field is touched.
        /// </summary>
        public void LoadFromXML(XMLTools xmlTools, XmlElement XMLDocumentElement)
        {
            this.xmlTools = xmlTools;

            // The path is relative, so only a Filter element that is a direct child of the
            // document element is found.
            XmlNode XMLFilterElement = XMLDocumentElement.SelectSingleNode("Filter");
            if (XMLFilterElement != null)
            {
                this.LastChangeDateAfter = xmlTools.GetDateTime(XMLFilterElement, "LastChangeDateAfter");
                this.Code = xmlTools.GetInt(XMLFilterElement, "Code");
                this.Name = xmlTools.GetString(XMLFilterElement, "Name");
                this.TaxPayerID = xmlTools.GetString(XMLFilterElement, "TaxPayerID");
                this.Phone = xmlTools.GetString(XMLFilterElement, "Phone");
                this.MobilePhone = xmlTools.GetString(XMLFilterElement, "MobilePhone");

                #region Paging
                // PageSize and PageNumber are read raw here; UpdatePageInformation defaults and
                // clamps them once the total number of results is known.
                this.PageSize = xmlTools.GetInt(XMLFilterElement, "PageSize");
                this.PageNumber = xmlTools.GetInt(XMLFilterElement, "PageNumber");
                #endregion Paging

                this.StartDate = xmlTools.GetDateTime(XMLFilterElement, "StartDate");
                this.EndDate = xmlTools.GetDateTime(XMLFilterElement, "EndDate");
                this.IncludeDeleted = xmlTools.GetBoolean(XMLFilterElement, "IncludeDeleted");
                this.IncludeDeletedInPeriod = xmlTools.GetBoolean(XMLFilterElement, "IncludeDeletedInPeriod");

                #region EntityTypes
                // A list is created only when its container element exists, so an absent container
                // leaves the field as it was, while an empty container gives an empty list.
                XmlNode XMLFilterEntityTypesElement = XMLFilterElement.SelectSingleNode("EntityTypes");
                if (XMLFilterEntityTypesElement != null)
                {
                    this.EntityTypes = new List<eEntityType>();
                    foreach (XmlElement XMLFilterEntityTypeElement in XMLFilterEntityTypesElement.SelectNodes("EntityType"))
                    {
                        eEntityType entityType;
                        // Entries that Enum.TryParse rejects are dropped without any error.
                        // TryParse is case-sensitive here and also accepts numeric text.
                        if (Enum.TryParse<eEntityType>(XMLFilterEntityTypeElement.InnerText, out entityType))
                        {
                            this.EntityTypes.Add(entityType);
                        }
                    }
                }
                #endregion EntityTypes

                #region TransactionTypes
                XmlNode XMLFilterTransactionTypesElement = XMLFilterElement.SelectSingleNode("TransactionTypes");
                if (XMLFilterTransactionTypesElement != null)
                {
                    this.TransactionTypes = new List<eTransactionType>();
                    foreach (XmlElement XMLFilterTransactionTypeElement in XMLFilterTransactionTypesElement.SelectNodes("TransactionType"))
                    {
                        eTransactionType transactionType;
                        if (Enum.TryParse<eTransactionType>(XMLFilterTransactionTypeElement.InnerText, out transactionType))
                        {
                            this.TransactionTypes.Add(transactionType);
                        }
                    }
                }
                #endregion TransactionTypes

                #region DocumentTypeSAFTGroups
                XmlNode XMLFilterDocumentTypeSAFTGroupsElement = XMLFilterElement.SelectSingleNode("DocumentTypeSAFTGroups");
                if (XMLFilterDocumentTypeSAFTGroupsElement != null)
                {
                    this.DocumentTypeSAFTGroups = new List<eDocumentTypeSAFTGroup>();
                    foreach (XmlElement XMLFilterDocumentTypeSAFTGroupElement in XMLFilterDocumentTypeSAFTGroupsElement.SelectNodes("DocumentTypeSAFTGroup"))
                    {
                        eDocumentTypeSAFTGroup documentTypeSAFTGroup;
                        if (Enum.TryParse<eDocumentTypeSAFTGroup>(XMLFilterDocumentTypeSAFTGroupElement.InnerText, out documentTypeSAFTGroup))
                        {
                            this.DocumentTypeSAFTGroups.Add(documentTypeSAFTGroup);
                        }
                    }
                }
                #endregion DocumentTypeSAFTGroups

                #region ReportOperationTypes
                XmlNode XMLFilterReportOperationTypesElement = XMLFilterElement.SelectSingleNode("ReportOperationTypes");
                if (XMLFilterReportOperationTypesElement != null)
                {
                    // Operation names are turned into sign characters: Add becomes "+", Subtract
                    // becomes "-" and None becomes "=". Any other text is ignored, so a list
                    // holding only unknown names ends up empty but not null.
                    this.ReportOperationTypes = new List<string>();
                    foreach (XmlElement XMLFilterReportOperationTypeElement in XMLFilterReportOperationTypesElement.SelectNodes("ReportOperationType"))
                    {
                        switch(XMLFilterReportOperationTypeElement.InnerText)
                        {
                            case "Add":
                                this.ReportOperationTypes.Add("+");
                                break;
                            case "Subtract":
                                this.ReportOperationTypes.Add("-");
                                break;
                            case "None":
                                this.ReportOperationTypes.Add("=");
                                break;
                        }
                    }
                }
                #endregion ReportOperationTypes
            }
        }

        #region Paging
        /// <summary>
        /// Updates page information data members.
        /// </summary>
        /// <param name="totalResults">Number of total matching results obtained from the query.</param>
        public void UpdatePageInformation(int defaultRecordsPerPage, int maximumRecordsPerPage, int totalResults)
        {
            // A missing, zero or negative PageSize falls back to the caller's default.
            if (!this.PageSize.HasValue || this.PageSize <= 0)
            {
                // The default is applied before the maximum check, so a default larger than
                // maximumRecordsPerPage is still cut down to the maximum below.
                this.PageSize = defaultRecordsPerPage;
            }

            if (this.PageSize > maximumRecordsPerPage)
            {
                this.PageSize = maximumRecordsPerPage;
            }

            // Only a missing or negative page number is reset here. Zero passes this check and is
            // reset to 1 further down.
            if (!this.PageNumber.HasValue || this.PageNumber < 0)
            {
                this.PageNumber = 1;
            }

            // Integer division rounds the page count up. For example, 45 results at 20 per page
            // gives 1 + 44 / 20 = 1 + 2 = 3, 40 results gives 1 + 39 / 20 = 2, and 0 results gives
            // 1 + (-1) / 20 = 1, because division truncates toward zero.
            double pages = 1 + (totalResults - 1) / (int)this.PageSize;
            if (pages != (int)pages) // It's not an integer i.e. there is fraction
            {
                pages += 1;
            }

            // Probably unnecessary since now it will always be an integer.
            this.TotalPages = Convert.ToInt32(pages);

            if (!this.PageNumber.HasValue || this.PageNumber < 1)
            {
                this.PageNumber = 1;
            }

            // A page number past the end is pulled back to the last page. For example, page 5 with
            // 3 total pages becomes page 3.
            if (this.PageNumber > this.TotalPages)
            {
                this.PageNumber = this.TotalPages;
            }
        }
        #endregion Paging

        /// <summary>
        /// Echoes part of the filter back in the response: the date bounds and, when a page number
        /// is set, the paging values. The other criteria are not written. The elements are indented
        /// so they nest inside the result root, and an empty string is returned instead of an empty
        /// Filter element when none of these values are set.
        /// </summary>
        public string GetXML()
        {
            StringBuilder xmlBuilder = new StringBuilder();
            if (this.LastChangeDateAfter != null)
            {
                xmlBuilder.AppendFormat("        <LastChangeDateAfter>{0}</LastChangeDateAfter>\n", xmlTools.ConvertDateTimeToXML((DateTime)this.LastChangeDateAfter));
            }

            #region Paging
            // PageNumber and TotalPages are written together and only for a positive page number,
            // so TotalPages should already have been set by UpdatePageInformation.
            if (this.PageNumber != null && this.PageNumber > 0)
            {
                xmlBuilder.AppendFormat("        <PageNumber>{0}</PageNumber>\n", xmlTools.ConvertIntegerToXML((int)this.PageNumber));
                xmlBuilder.AppendFormat("        <TotalPages>{0}</TotalPages>\n", xmlTools.ConvertIntegerToXML(this.TotalPages));
            }
            #endregion Paging

            if (this.StartDate != null)
            {
                xmlBuilder.AppendFormat("        <StartDate>{0}</StartDate>\n", xmlTools.ConvertDateTimeToXML((DateTime)this.StartDate));
            }

            if (this.EndDate != null)
            {
                xmlBuilder.AppendFormat("        <EndDate>{0}</EndDate>\n", xmlTools.ConvertDateTimeToXML((DateTime)this.EndDate));
            }

            if (xmlBuilder.Length > 0)
            {
                return "    <Filter>\n" + xmlBuilder.ToString() + "    </Filter>\n";
            }
            else
            {
                return "";
            }
        }
    }

    #endregion Filter
    #region BaseResult
    /// <summary>
    /// Holds the outcome of one web service call: a numeric code, a message, and the filter that
    /// was read from the request. It also records the method, the required license options and the
    /// schema file the call was built with.
    /// </summary>
    private class cBaseResult
    {
        public eResultCode ResultCode;
        public string Message;
        public cFilter Filter;
        public eWebserviceMethod WebserviceMethod;
        public cApplicationInfo.eLicenseOptionType[] LicenseOptionTypes;
        public string XSDFile;

        /// <summary>
        /// The result starts as OK with an empty message, and the Filter is created here, so GetXML
        /// can always append Filter.GetXML even when no request XML was loaded.
        /// </summary>
        public cBaseResult(eWebserviceMethod webserviceMethod = default(eWebserviceMethod), cApplicationInfo.eLicenseOptionType[] licenseOptionTypes = null, string xsdFile = null)
        {
            this.WebserviceMethod = webserviceMethod;
            this.LicenseOptionTypes = licenseOptionTypes;
            this.XSDFile = xsdFile;
            this.Filter = new cFilter();
            this.SetResultCode(eResultCode.OK, "");
        }

        /// <summary>
        /// Stores the message exactly as given, with no resource lookup. The setup code uses it for
        /// schema validation errors and RaisedException uses it for exception text.
        /// </summary>
        public void SetResultCode(eResultCode resultCode, string message)
        {
            this.ResultCode = resultCode;
            this.Message = message;
        }

        /// <summary>
        /// Chooses the message for the given code. For most codes it looks up a WSResult resource
        /// string and formats it with parameter. OK clears the message, and Exception uses
        /// parameter itself as the message. A code with no case below changes ResultCode but leaves
        /// the previous Message in place.
        /// </summary>
        public void SetResultCode(eResultCode resultCode, ResourceTools.cResource Resource, string parameter = "")
        {
            this.ResultCode = resultCode;
            switch (resultCode)
            {
                case eResultCode.OK:
                    this.Message = "";
                    break;
                case eResultCode.InvalidCompany:
                    this.Message = Resource.GetFormatedString("WSResultInvalidCompany", parameter);
                    break;
                case eResultCode.LicenseNotAvailable:
                    this.Message = Resource.GetFormatedString("WSResultLicenseNotAvailable", parameter);
                    break;
                case eResultCode.InvalidUserAuthenticationOrAccessDenied:
                    this.Message = Resource.GetFormatedString("WSResultInvalidUserAuthenticationOrAccessDenied", parameter);
                    break;
                case eResultCode.InvalidSchema:
                    this.Message = Resource.GetFormatedString("WSResultInvalidSchema", parameter);
                    break;
                case eResultCode.ProcessedPartially:
                    this.Message = Resource.GetFormatedString("WSResultProcessedPartially", parameter);
                    break;

                case eResultCode.UnknownEntity:
                    this.Message = Resource.GetFormatedString("WSResultUnknownEntity", parameter);
                    break;
                case eResultCode.UnknownDocumentType:
                    this.Message = Resource.GetFormatedString("WSResultUnknownDocumentType", parameter);
                    break;
                case eResultCode.UnknownWarehouse:
                    this.Message = Resource.GetFormatedString("WSResultUnknownWarehouse", parameter);
                    break;
                case eResultCode.UnknownCurrency:
                    this.Message = Resource.GetFormatedString("WSResultUnknownCurrency", parameter);
                    break;
                case eResultCode.UnknownTerminalConfiguration:
                    this.Message = Resource.GetFormatedString("WSResultUnknownTerminalConfiguration", parameter);
                    break;
                case eResultCode.DocumentNotFound:
                    this.Message = Resource.GetFormatedString("WSResultDocumentNotFound", parameter);
                    break;
                case eResultCode.DocumentIsDeleted:
                    this.Message = Resource.GetFormatedString("WSResultDocumentIsDeleted", parameter);
                    break;
                case eResultCode.DocumentHasRelatedDocuments:
                    this.Message = Resource.GetFormatedString("WSResultDocumentHasRelatedDocuments", parameter);
                    break;
                case eResultCode.DocumentTransferedToPMSAndFromADifferentDate:
                    this.Message = Resource.GetFormatedString("WSResultDocumentTransferedToPMSAndFromADifferentDate", parameter);
                    break;
                case eResultCode.DocumentTransferedToPMSAndGuestExceededTheCreditLimit:
                    this.Message = Resource.GetFormatedString("WSResultDocumentTransferedToPMSAndGuestExceededTheCreditLimit", parameter);
                    break;
                case eResultCode.DocumentTransferedToPMSAndWorkingDateAndPMSDateDoNotMatch:
                    this.Message = Resource.GetFormatedString("WSResultDocumentTransferedToPMSAndWorkingDateAndPMSDateDoNotMatch", parameter);
                    break;
                case eResultCode.CouldntRemoveSomeDocumentDetails:
                    this.Message = Resource.GetFormatedString("WSResultCouldntRemoveSomeDocumentDetails", parameter);
                    break;
                case eResultCode.InvalidCode:
                    this.Message = Resource.GetFormatedString("WSResultInvalidCode", parameter);
                    break;
                case eResultCode.OrderWasImportedToAnotherdocument:
                    this.Message = Resource.GetFormatedString("WSResultOrderWasImportedToAnotherDocument", parameter);
                    break;
                case eResultCode.NoDocumentsToPay:
                    this.Message = Resource.GetFormatedString("WSResultNoDocumentsToPay", parameter);
                    break;
                case eResultCode.AccessDenied:
                    this.Message = Resource.GetFormatedString("WSResultAccessDenied", parameter);
                    break;
                case eResultCode.DocumentsCommunicatedEletronicallyCantBePrinted:
                    this.Message = Resource.GetFormatedString("WSResultDocumentsCommunicatedEletronicallyCantBePrinted", parameter);
                    break;
                case eResultCode.DocumentsCommunicatedEletronicallyLocalCopyNotAvailable:
                    this.Message = Resource.GetFormatedString("WSResultDocumentsCommunicatedEletronicallyLocalCopyNotAvailable", parameter);
                    break;
                case eResultCode.RequestedElectronicDocumentStillInQueue:
                    this.Message = Resource.GetFormatedString("WSResultRequestedElectronicDocumentStillInQueue", parameter);
                    break;
                case eResultCode.NotEnoughBalanceForElectronicDocument:
                    this.Message = Resource.GetFormatedString("WSResultNotEnoughBalanceForElectronicDocument", parameter);
                    break;
                case eResultCode.RequiresCancelReason:
                    this.Message = Resource.GetFormatedString("WSResultRequiresCancelReason", parameter);
                    break;
                case eResultCode.DigitalArchiveRequestFoundButNotProcessed:
                    this.Message = Resource.GetFormatedString("WSResultDigitalArchiveRequestFoundButNotProcessed", parameter);
                    break;

                # region MenuPOS
                case eResultCode.UnknownArticleCode:
                    this.Message = Resource.GetFormatedString("WSResultUnknownArticleCode", parameter);
                    break;
                case eResultCode.NoTablesAvailable:
                    this.Message = Resource.GetFormatedString("WSResultNoTablesAvailable", parameter);
                    break;
                case eResultCode.TableNotAvailableForUser:
                    this.Message = Resource.GetFormatedString("WSResultTableNotAvailableForUser", parameter);
                    break;
                case eResultCode.InvalidTableType:
                    this.Message = Resource.GetFormatedString("WSResultInvalidTableType", parameter);
                    break;

                case eResultCode.DescriptiveNotFound:
                    this.Message = Resource.GetFormatedString("WSResultDescriptiveNotFound", parameter);
                    break;
                case eResultCode.DescriptiveNotAvailableToArticle:
                    this.Message = Resource.GetFormatedString("WSResultDescriptiveNotAvailableToArticle", parameter);
                    break;
                case eResultCode.ArticleHasMinimumOfDescriptives:
                    this.Message = Resource.GetFormatedString("WSResultArticleHasMinimumOfDescriptives", parameter);
                    break;
                case eResultCode.ArticleHasMaximumOfDescriptives:
                    this.Message = Resource.GetFormatedString("WSResultArticleHasMaximumOfDescriptives", parameter);
                    break;

                case eResultCode.ExtraNotAvailableToArticle:
                    this.Message = Resource.GetFormatedString("WSResultExtraNotAvailableToArticle", parameter);
                    break;
                case eResultCode.ExtraNotFound:
                    this.Message = Resource.GetFormatedString("WSResultExtraNotFound", parameter);
                    break;
                case eResultCode.ArticleHasMinimumOfExtras:
                    this.Message = Resource.GetFormatedString("WSResultArticleHasMinimumOfExtras", parameter);
                    break;
                case eResultCode.ArticleHasMaximumOfExtras:
                    this.Message = Resource.GetFormatedString("WSResultArticleHasMaximumOfExtras", parameter);
                    break;

                case eResultCode.HoldNotAvailableToArticle:
                    this.Message = Resource.GetFormatedString("WSResultHoldNotAvailableToArticle", parameter);
                    break;
                case eResultCode.HoldNotFound:
                    this.Message = Resource.GetFormatedString("WSResultHoldNotFound", parameter);
                    break;
                case eResultCode.ArticleHasMinimumOfHolds:
                    this.Message = Resource.GetFormatedString("WSResultArticleHasMinimumOfHolds", parameter);
                    break;
                case eResultCode.ArticleHasMaximumOfHolds:
                    this.Message = Resource.GetFormatedString("WSResultArticleHasMaximumOfHolds", parameter);
                    break;

                case eResultCode.AnswerNotAvailableToArticle:
                    this.Message = Resource.GetFormatedString("WSResultAnswerNotAvailableToArticle", parameter);
                    break;
                case eResultCode.AnswerNotFound:
                    this.Message = Resource.GetFormatedString("WSResultAnswerNotFound", parameter);
                    break;
                case eResultCode.MenuArticleRequiresNAnswers:
                    this.Message = Resource.GetFormatedString("WSResultMenuArticleRequiresNAnswers", parameter);
                    break;
                # endregion MenuPOS

                // The resource key for this code is not built from the enum member's name, so
                // renaming either side needs care.
                case eResultCode.PeltetorDateAndPMSDateDoNotMatch:
                    this.Message = Resource.GetFormatedString("WSResultWinmaxDateAndPMSDateDoNotMatch", parameter);
                    break;
                case eResultCode.ServiceZoneDoesntWorkWithTables:
                    this.Message = Resource.GetFormatedString("WSResultServiceZoneDoesntWorkWithTables", parameter);
                    break;
                case eResultCode.Exception:
                    this.Message = parameter;
                    break;
            }
        }

        /// <summary>
        /// The root element is named after the method enum's name followed by "Result", and no
        /// extra content is added.
        /// </summary>
        public virtual string GetXML()
        {
            return GetXML(string.Format("{0}Result", this.WebserviceMethod), "");
        }

        /// <summary>
        /// Wraps the code, message, filter XML and ExtraContent in a root element whose namespace
        /// is "urn:" plus the root name. Only Message is HTML-encoded; ExtraContent and the filter
        /// fragment are appended as they are, so they must already be well-formed XML.
        /// </summary>
        public string GetXML(string RootName, string ExtraContent)
        {
            StringBuilder xmlBuilder = new StringBuilder();
            xmlBuilder.Append("<?xml version='1.0' encoding='utf-8'?>\n");
            xmlBuilder.AppendFormat("<x:{0} xmlns:x='urn:{0}'>\n", RootName);
            // The code is written as the enum's integer value, not its name.
            xmlBuilder.AppendFormat("    <Code>{0}</Code>\n", (int)this.ResultCode);
            xmlBuilder.AppendFormat("    <Message>{0}</Message>\n", HttpUtility.HtmlEncode(this.Message));
            xmlBuilder.Append(this.Filter.GetXML());
            xmlBuilder.Append(ExtraContent);
            xmlBuilder.AppendFormat("</x:{0}>\n", RootName);

            return xmlBuilder.ToString();
        }
    }
	#endregion BaseResult
    #region WSProperties
    /// <summary>
    /// Performs the authentication and validation for one request and keeps the objects later steps
    /// need: the company database, the user, the resources, the configuration, the license
    /// information and the parsed request root. All outcomes are reported through the shared Result
    /// object rather than by exceptions.
    /// </summary>
    private class cWSProperties
    {
        public UserAccount UserAccount;
        public DorneTiaDataContext CompanyDatabase;
        public cBaseResult Result;
        public ResourceTools.cResource Resource;
        public bool Processed;
        public cApplicationInfo ApplicationInfo;
        public DorneTia.GeneralConfiguration GeneralConfiguration;
        public ValleBex.Company Company;
        public CertificationTools.eCertificationCountry CompanyCertificationCountry;
        public string LogMessage = "";
        public string ErrorMessage = "";
        public string WebMethodResourceID;
        public XMLTools XMLTools;
        public XmlElement XMLDocumentElement;

        /// <summary>
        /// RequestXML may be null, for methods that take no request body. In that case schema
        /// validation and filter loading are skipped and only the company, IP, user, license and
        /// access checks run.
        /// </summary>
        public cWSProperties(Generic generic, cBaseResult result, string companyCode,
                         string userLogin, string userPassword,
                         cApplicationInfo.eLicenseOptionType[] requiredLicenseOptions,
                         eWebserviceMethod requiredWebserviceMethodAccess, string webMethodResourceID,
                         string RequestXML, string XSDFile)
        {
            // A null database means the company code is unknown. It is reported below, and the
            // checks that follow are skipped because the result is no longer OK.
            this.CompanyDatabase = Global.GetDatabaseFromCompanyCode(generic.Database, companyCode);
            this.Result = result;
            this.WebMethodResourceID = webMethodResourceID;
            this.XMLTools = new XMLTools();

            generic.InitializeGlobalVariables();
            if (this.CompanyDatabase == null)
            {
                this.Result.SetResultCode(eResultCode.InvalidCompany, ResourceTools.DefaultResource, "");
            }

            // IP access is checked only when the company database was found, because the check
            // receives that database.
            if (this.Result.ResultCode == eResultCode.OK &&
                !generic.ValidateIPAccess(this.CompanyDatabase))
            {
                this.Result.SetResultCode(eResultCode.AccessDenied, ResourceTools.DefaultResource, "");
            }
            if (this.Result.ResultCode == eResultCode.OK)
            {
                // IsValidUser fills UserAccount through its out parameter, and later steps read
                // the culture and user group from it.
                eUserAccountValidationResult validationResult = generic.IsValidUser(this.CompanyDatabase, eUserGroupType.WebServices, userLogin, userPassword, out this.UserAccount);
                switch (validationResult)
                {
                    case eUserAccountValidationResult.OK:
                        // Validação do conteúdo do XML a partir do esquema.
                        if (RequestXML == null ||
                            this.XMLTools.Validate(eXMLValidationContentType.XMLContent, RequestXML, XSDFile, true))
                        {
                            this.Resource = new ResourceTools.cResource(this.UserAccount.Culture);
                            // First throws when the table is empty, so a company database without
                            // a general configuration row ends the call with an exception.
                            this.GeneralConfiguration = this.CompanyDatabase.GeneralConfigurations.First();
                            this.Company = Global.GetCompanyFromCode(generic.Database, companyCode);
                            Country companyCountry = CompanyDatabase.Countries.Where(c => c.ID == this.Company.CountryID).First();
                            this.CompanyCertificationCountry = CertificationTools.GetCertificationCountry(companyCountry.Code);
                            // A company numbered 0 that has a LicenseCompanyID builds its license
                            // information from that linked ID, with the second argument set to
                            // true. Every other company uses its own ID with false.
                            if (this.Company.Number == 0 && this.Company.LicenseCompanyID != null)
                            {
                                this.ApplicationInfo = new cApplicationInfo((int)this.Company.LicenseCompanyID, true);
                            }
                            else
                            {
                                this.ApplicationInfo = new cApplicationInfo(this.Company.ID, false);
                            }
                            // This check runs without a guard on the result code, because reaching
                            // it already means every earlier check passed. The call only needs one
                            // of the required options to be available.
                            if (!this.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(requiredLicenseOptions))
                            {
                                result.SetResultCode(eResultCode.LicenseNotAvailable, ResourceTools.DefaultResource, "");
                            }

                            if (this.Result.ResultCode == eResultCode.OK &&
                                !new BFUser(this.CompanyDatabase).HasAccessToWebserviceMethod(this.UserAccount.UserGroupID, requiredWebserviceMethodAccess))
                            {
                                result.SetResultCode(eResultCode.InvalidUserAuthenticationOrAccessDenied, ResourceTools.DefaultResource, "");
                            }

                            // The body is parsed only after every check has passed. The Filter is
                            // then loaded from the root element, which stays available to the web
                            // method through XMLDocumentElement.
                            if (this.Result.ResultCode == eResultCode.OK && RequestXML != null)
                            {
                                XmlDocument XMLDocument = new XmlDocument();
                                XMLDocument.LoadXml(RequestXML);
                                this.XMLDocumentElement = XMLDocument.DocumentElement;

                                result.Filter.LoadFromXML(this.XMLTools, this.XMLDocumentElement);

                            }
                        }
                        else
                        {
                            // Keeping the text in ErrorMessage as well as in the result lets it be
                            // logged, but this path does not call Log.
                            this.ErrorMessage = this.XMLTools.GetFormattedError();
                            result.SetResultCode(eResultCode.InvalidSchema, this.ErrorMessage);
                        }
                        break;
                    // Any validation result other than OK ends setup here. A schedule restriction
                    // is reported as AccessDenied, and every other failure is reported as a
                    // generic authentication error with its description saved for the log.
                    default:
                        if (validationResult == eUserAccountValidationResult.CantAccessSchedule)
                        {
                            Result.SetResultCode(eResultCode.AccessDenied, ResourceTools.DefaultResource, "");
                        }
                        else
                        {
                            this.LogMessage = generic.GetUserAccountValidationResultDesignation(validationResult);
                            Result.SetResultCode(eResultCode.InvalidUserAuthenticationOrAccessDenied, ResourceTools.DefaultResource, "");
                        }
                        // Processed is still false at this point, so any entry is written with log
                        // type 11. In the schedule case LogMessage and ErrorMessage are both
                        // empty, so Log writes nothing.
                        Log();
                        break;
                }
            }
        }

        // Apanha todas as exceções e junta as respectivas mensagens (incluindo o InnerExcpetion) e coloca no Result
        public void RaisedException(Exception exception)
        {
            // Only one level of inner exception is added. For example, an exception with message A
            // and inner message B gives "A", a newline, then "B"; deeper inner exceptions are not
            // included.
            this.ErrorMessage = exception.Message;
            if (exception.InnerException != null)
            {
                this.ErrorMessage = this.ErrorMessage + Environment.NewLine + exception.InnerException.Message;
            }
            this.Result.SetResultCode(eResultCode.Exception, this.ErrorMessage);
        }

        /// <summary>
        /// Writes one EventLogs row only when there is a log or error message, preferring
        /// LogMessage for the body. The subject is the resource string named by
        /// WebMethodResourceID. SubmitChanges commits at once, along with any other changes already
        /// pending on the same data context.
        /// </summary>
        private void Log()
        {
            if (!string.IsNullOrEmpty(this.LogMessage) || !string.IsNullOrEmpty(this.ErrorMessage))
            {
                this.CompanyDatabase.EventLogs.InsertOnSubmit(new EventLog()
                {
                    OSDateTime = DateTime.Now,
                    ApplicationDate = DateTime.Now,
                    Body = (!string.IsNullOrEmpty(this.LogMessage)) ? this.LogMessage : this.ErrorMessage,
                    Subject = ResourceTools.DefaultResource.GetString(this.WebMethodResourceID),
                    LogType = this.Processed ? (short)10 : (short)11,
                    UserAccountID = (this.UserAccount != null) ? (int?)this.UserAccount.ID : null,
                });
                this.CompanyDatabase.SubmitChanges();
            }
        }
    }
    #endregion WSProperties
	#region w4WebService
/// <summary>
/// A generic holder for per-call state whose result type is chosen by the caller. The new()
/// constraint lets Result be created in its field initializer, so a result object always exists.
/// Unlike cWSProperties, Processed starts as true here, so a log entry is type 10 unless the caller
/// clears it.
/// </summary>
private class w4WebService<T> where T : cBaseResult, new()
{
    public cApplicationInfo ApplicationInfo;
    public UserAccount UserAccount;
    public DorneTiaDataContext CompanyDatabase;
    public ValleBex.Company Company;
    public ResourceTools.cResource CompanyResource;
    public ResourceTools.cResource Resource;
    public CertificationTools.eCertificationCountry CompanyCertificationCountry;
    public DorneTia.GeneralConfiguration GeneralConfiguration;
    public System.Xml.XmlNode XMLDocumentElement;
    public DocumentHeader DocumentHeader;
    public TerminalConfiguration TerminalConfiguration;
    public ServiceZone ServiceZone;
    public LogTools LogTools;
    public cPath Path;

    public T Result = new T() ;
    public string LogMessage = "";
    public string ErrorMessage = "";
    public bool Processed = true;
    public XMLTools xmlTools = new XMLTools();

    #region LogResult

    /// <summary>
    /// Works like cWSProperties.Log, except the subject resource key is built from the result's
    /// method. For example, a method named X gives the key "WebserviceMethodX". CompanyDatabase has
    /// to be set before anything is logged.
    /// </summary>
    public void LogResult()
    {
        if (!string.IsNullOrEmpty(this.LogMessage) || !string.IsNullOrEmpty(this.ErrorMessage))
        {
            this.CompanyDatabase.EventLogs.InsertOnSubmit(new EventLog()
            {
                OSDateTime = DateTime.Now,
                ApplicationDate = DateTime.Now,
                Body = (!string.IsNullOrEmpty(this.LogMessage)) ? this.LogMessage : this.ErrorMessage,
                Subject = ResourceTools.DefaultResource.GetString(string.Format("WebserviceMethod{0}", this.Result.WebserviceMethod)),
                LogType = this.Processed ? (short)10 : (short)11,
                UserAccountID = (this.UserAccount != null) ? (int?)this.UserAccount.ID : null
            });
            this.CompanyDatabase.SubmitChanges();
        }
    }

    #endregion LogResult


}

#endregion w4WebService
	#region cArticlePrice

    /// <summary>
    /// Pairs one article price record with a currency code so it can be written as a Price element
    /// nested inside an article's XML.
    /// </summary>
    private class cArticlePrice
    {
        public ArticlePrice ArticlePrice;
        public string CurrencyCode = "";

        /// <summary>
        /// visibleSalePrices controls how many of the nine sale price levels are written, counted
        /// from level 1. A value of 0 writes none, and values above 9 would index past the
        /// nine-entry arrays. hasFB adds the extra and hold prices. When ArticlePrice is null, only
        /// CurrencyCode is written.
        /// </summary>
        public string GetXML(byte visibleSalePrices, bool hasFB)
        {
            XMLTools xmlTools = new XMLTools();
            StringBuilder xmlBuilder = new StringBuilder();

            xmlBuilder.Append("                <Price>\n");

            xmlBuilder.AppendFormat("                    <CurrencyCode>{0}</CurrencyCode>\n", this.CurrencyCode);
            if (this.ArticlePrice != null)
            {
                // GroupPrice is written with its default formatting and not passed through an
                // XMLTools conversion like the other amounts.
                xmlBuilder.AppendFormat("                    <GroupPrice>{0}</GroupPrice>\n", this.ArticlePrice.GroupPrice);

                decimal[] salesPricesWithoutTaxFee = new decimal[] 
                { 
                    this.ArticlePrice.SalesPrice1WithoutTaxesFees,
                    this.ArticlePrice.SalesPrice2WithoutTaxesFees,
                    this.ArticlePrice.SalesPrice3WithoutTaxesFees,
                    this.ArticlePrice.SalesPrice4WithoutTaxesFees,
                    this.ArticlePrice.SalesPrice5WithoutTaxesFees,
                    this.ArticlePrice.SalesPrice6WithoutTaxesFees,
                    this.ArticlePrice.SalesPrice7WithoutTaxesFees,
                    this.ArticlePrice.SalesPrice8WithoutTaxesFees,
                    this.ArticlePrice.SalesPrice9WithoutTaxesFees
                };

                decimal[] salesPricesWithTaxFee = new decimal[] 
                { 
                    this.ArticlePrice.SalesPrice1WithTaxesFees,
                    this.ArticlePrice.SalesPrice2WithTaxesFees,
                    this.ArticlePrice.SalesPrice3WithTaxesFees,
                    this.ArticlePrice.SalesPrice4WithTaxesFees,
                    this.ArticlePrice.SalesPrice5WithTaxesFees,
                    this.ArticlePrice.SalesPrice6WithTaxesFees,
                    this.ArticlePrice.SalesPrice7WithTaxesFees,
                    this.ArticlePrice.SalesPrice8WithTaxesFees,
                    this.ArticlePrice.SalesPrice9WithTaxesFees
                };

                for (int visibleSalesPriceIndex = 1; visibleSalesPriceIndex <= visibleSalePrices; visibleSalesPriceIndex++)
                {
                    // The inner Format builds the tag names and turns the doubled braces into a
                    // literal {0}, which the outer AppendFormat then fills with the value. For
                    // example, index 2 produces the tag pair SalesPrice2WithoutTaxesFees around
                    // the level 2 price stored at array position 1.
                    xmlBuilder.AppendFormat(string.Format("                    <SalesPrice{0}WithoutTaxesFees>{{0}}</SalesPrice{1}WithoutTaxesFees>\n", visibleSalesPriceIndex, visibleSalesPriceIndex), xmlTools.ConvertDecimalToXML(salesPricesWithoutTaxFee[visibleSalesPriceIndex - 1]));
                }
                // All the prices without taxes are written first and then all the prices with
                // taxes, rather than alternating by level.
                for (int visibleSalesPriceIndex = 1; visibleSalesPriceIndex <= visibleSalePrices; visibleSalesPriceIndex++)
                {
                    xmlBuilder.AppendFormat(string.Format("                    <SalesPrice{0}WithTaxesFees>{{0}}</SalesPrice{1}WithTaxesFees>\n", visibleSalesPriceIndex, visibleSalesPriceIndex), xmlTools.ConvertDecimalToXML(salesPricesWithTaxFee[visibleSalesPriceIndex - 1]));
                }

                if (hasFB)
                {
                    xmlBuilder.AppendFormat("                    <SalesPriceExtraWithoutTaxesFees>{0}</SalesPriceExtraWithoutTaxesFees>\n", xmlTools.ConvertDecimalToXML(this.ArticlePrice.SalesPriceExtraWithoutTaxesFees));
                    xmlBuilder.AppendFormat("                    <SalesPriceExtraWithTaxesFees>{0}</SalesPriceExtraWithTaxesFees>\n", xmlTools.ConvertDecimalToXML(this.ArticlePrice.SalesPriceExtraWithTaxesFees));

                    xmlBuilder.AppendFormat("                    <SalesPriceHoldWithoutTaxesFees>{0}</SalesPriceHoldWithoutTaxesFees>\n", xmlTools.ConvertDecimalToXML(this.ArticlePrice.SalesPriceHoldWithoutTaxesFees));
                    xmlBuilder.AppendFormat("                    <SalesPriceHoldWithTaxesFees>{0}</SalesPriceHoldWithTaxesFees>\n", xmlTools.ConvertDecimalToXML(this.ArticlePrice.SalesPriceHoldWithTaxesFees));
                }

                xmlBuilder.AppendFormat("                    <GrossCostPrice>{0}</GrossCostPrice>\n", xmlTools.ConvertDecimalToXML(this.ArticlePrice.GrossCostPrice));
                xmlBuilder.AppendFormat("                    <NetCostPrice>{0}</NetCostPrice>\n", xmlTools.ConvertDecimalToXML(this.ArticlePrice.NetCostPrice));
            }

            xmlBuilder.Append("                </Price>\n");

            return xmlBuilder.ToString();
        }
    }

	#endregion cArticlePrice
	#region cArticleStock

	/// <summary>
	/// Writes one warehouse stock line for an article: the warehouse code, the current quantity
	/// and, except for warehouse code 0, a location.
	/// </summary>
	private class cArticleStock
    {
        public short WarehouseCode;
        public double Current;
        public string Location = "";

        public string GetXML()
        {
            XMLTools xmlTools = new XMLTools();
            StringBuilder xmlBuilder = new StringBuilder();

            xmlBuilder.Append("                <Stock>\n");

            xmlBuilder.AppendFormat("                    <WarehouseCode>{0}</WarehouseCode>\n", this.WarehouseCode);
            xmlBuilder.AppendFormat("                    <CurrentStock>{0}</CurrentStock>\n", xmlTools.ConvertDoubleToXML(this.Current));

            // The Location element is left out when WarehouseCode is 0, even if Location has text.
            if (this.WarehouseCode != 0)
            {
                // Location is inserted without XML encoding, so characters such as & or < in it
                // produce invalid XML.
                xmlBuilder.AppendFormat("                    <Location>{0}</Location>\n", this.Location);
            }
            xmlBuilder.Append("                </Stock>\n");

            return xmlBuilder.ToString();
        }

    }

	#endregion cArticleStock
 #region cArticleTax

    private partial class cArticleTax
    {
        public float Percentage;
        public decimal FixedAmount;
        public eTaxFeeType Type;
    }

#endregion cArticleTax
    #endregion Classes from old namespace
}
}
