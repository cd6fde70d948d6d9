/*
 * Answers a request for line-level details of stored documents and returns the outcome as result
 * XML. The request passes through several checks in order: the company code must map to a
 * database, the caller's IP must be allowed, the user must authenticate, the request XML must
 * match its schema, the license must cover document web services, and the user group must be
 * allowed this method. The filter is then read from the request and given defaults. Document
 * headers are queried, and the lines of each header are flattened into one numbered list, which is
 * then paged. Only the lines on the requested page get article, family and tax data. Failures
 * become result codes, and some of them are also written to the event log.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Configuration;
using System.Web.Services;
using System.Xml;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Text;
using Web.WebServices;
using Web.BusinessFunctions;

namespace Web.WebServices {
    public partial class Generic : System.Web.Services.WebService {
        #region WebMethods

        /// <summary>
        /// Each return statement gives the XML of the same result object, so the caller sees the
        /// result code, the filter as resolved and the page of lines in one shape.
        /// </summary>
        [WebMethod]
        public string GetDocumentDetails(string CompanyCode, string UserLogin, string UserPassword, string Winmax4GetDocumentDetailsRQXML) {
            XMLTools xmlTools = new XMLTools();
            DorneTia.UserAccount userAccount = null;
            // A null database means the company code could not be resolved, and that case is
            // rejected first with InvalidCompany.
            DorneTia.DorneTiaDataContext database = Global.GetDatabaseFromCompanyCode(this.Database, CompanyCode);
            string resultMessage = "";
            string exceptionMessage = "";
            cGetDocumentDetailsResult result = new cGetDocumentDetailsResult();
            // This flag only picks the log type at the end. While it is false, entries are written
            // as WebserviceCallInformation.
            bool addLog = false;

            InitializeGlobalVariables();
            if(database == null) {
                result.SetResultCode(eResultCode.InvalidCompany, ResourceTools.DefaultResource);
                return result.GetXML();
            }

            // The IP check needs the company's database, so it can only run after the null check.
            if(!ValidateIPAccess(database)) {
                result.SetResultCode(eResultCode.AccessDenied, ResourceTools.DefaultResource);
                return result.GetXML();
            }

            // userAccount is filled through the out parameter and is read later only on the Valid
            // branch and for the log entry's user ID.
            var userAccountValidationResult = IsValidUser(database, eUserGroupType.WebServices, UserLogin, UserPassword, out userAccount);
            if(userAccountValidationResult == eUserAccountValidationResult.Valid) {
                // Validating against the schema first means LoadXml further down parses content
                // already known to be well-formed. On failure, the formatted validation errors
                // become the InvalidSchema message.
                if(xmlTools.Validate(eXMLValidationContentType.XMLContent, Winmax4GetDocumentDetailsRQXML, Global.Path.Disk.XSD.GetDocumentDetailsRQ)) {
                    try {
                        var company = new { company = Global.GetCompanyFromCode(this.Database, CompanyCode) };
                        // First throws if no country matches the company's CountryID. Being inside
                        // the try, that ends as an Exception result.
                        CertificationTools.eCertificationCountry certificationCountry = CertificationTools.GetCertificationCountry(database.Countries.Where(c => c.ID == company.company.CountryID).First().Code);
                        // Culture precedence for messages is the user's culture, then the company
                        // culture, then the application default.
                        string culture = Global.GetDefaultCulture();
                        if(!String.IsNullOrEmpty(company.company.Culture)) {
                            culture = company.company.Culture;
                        }

                        ResourceTools.cResource resource = null;
                        if(!String.IsNullOrEmpty(userAccount.Culture)) {
                            resource = new ResourceTools.cResource(userAccount.Culture);
                        }
                        else {
                            resource = new ResourceTools.cResource(culture);
                        }

                        cApplicationInfo applicationInfo = null;
                        // A company with Number 0 that has a LicenseCompanyID is checked against
                        // that license company's registration (second argument true). Any other
                        // company uses its own ID.
                        if(company.company.Number == 0 && company.company.LicenseCompanyID.HasValue) {
                            applicationInfo = new cApplicationInfo(company.company.LicenseCompanyID.Value, true);
                        }
                        else {
                            applicationInfo = new cApplicationInfo(company.company.ID);
                        }
                        if(!applicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.WebServicesDocuments)) {
                            // Throwing here, rather than returning, routes the localized message
                            // through the catch block, so it is set as the Exception result text
                            // and logged.
                            throw new Exception(resource.GetString("WSResultLicenseNotAvailable"));
                        }

                        #region User Group Access

                        BFUser bfUser = new BFUser(database);
                        // This early return sets no resultMessage or exceptionMessage, so a denied
                        // group produces no event log entry.
                        if(!bfUser.HasAccessToWebserviceMethod(userAccount.UserGroupID, eWebserviceMethod.GetDocumentDetails)) {
                            result.SetResultCode(eResultCode.InvalidUserAuthenticationOrAccessDenied, ResourceTools.DefaultResource);
                            return result.GetXML();
                        }

                        #endregion User Group Access

                        XmlDocument xmlDocument = new XmlDocument();
                        xmlDocument.LoadXml(Winmax4GetDocumentDetailsRQXML);
                        XmlElement rootElement = xmlDocument.DocumentElement;
                        result.Filter.LoadFromXML(xmlTools, rootElement);
                        if(!result.Filter.StartDate.HasValue) {
                            // When no start date is given, it becomes the first day of the current
                            // month at midnight. EndDate is passed on as given.
                            result.Filter.StartDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                        }

                        //Apply default values
                        if(result.Filter.EntityTypes == null) {
                            result.Filter.EntityTypes = new List<eEntityType>() { eEntityType.Customer };
                        }

                        if(result.Filter.TransactionTypes == null) {
                            result.Filter.TransactionTypes = new List<eTransactionType>() { eTransactionType.Standard };
                        }

                        if(result.Filter.DocumentTypeSAFTGroups == null) {
                            result.Filter.DocumentTypeSAFTGroups = new List<eDocumentTypeSAFTGroup>() { eDocumentTypeSAFTGroup.ComercialDocument, eDocumentTypeSAFTGroup.CheckDocument };
                        }

                        if(result.Filter.ReportOperationTypes == null) {
                            // Both operation signs are included by default.
                            result.Filter.ReportOperationTypes = new List<string>() { "+", "-" };
                        }

                        #region Initialize collections

                        // Whole tables are loaded once into dictionaries so that each detail line
                        // can resolve codes without its own query. Add throws on a repeated ID,
                        // and a missing key in the lookups below throws KeyNotFoundException.
                        // Either case is caught as an Exception result.
                        var users = new Dictionary<int, DorneTia.UserAccount>();
                        foreach(var user in database.UserAccounts) {
                            users.Add(user.ID, user);
                        }

                        var terminals = new Dictionary<int, DorneTia.TerminalConfiguration>();
                        foreach(var terminal in database.TerminalConfigurations) {
                            terminals.Add(terminal.ID, terminal);
                        }

                        var documentTypes = new Dictionary<int, DorneTia.DocumentType>();
                        foreach(var documentType in database.DocumentTypes) {
                            documentTypes.Add(documentType.ID, documentType);
                        }

                        var currencies = new Dictionary<int, DorneTia.Currency>();
                        foreach(var currency in database.Currencies) {
                            currencies.Add(currency.ID, currency);
                        }

                        var taxesFees = new Dictionary<int, DorneTia.TaxFee>();
                        foreach(var taxFee in database.TaxFees) {
                            taxesFees.Add(taxFee.ID, taxFee);
                        }

                        // First throws if GeneralConfigurations is empty.
                        BFArticle bfArticle = new BFArticle(database, database.GeneralConfigurations.First());
                        #endregion Initialize collections

                        // Headers are ordered by document date and reduced to the fields copied
                        // onto each line. This order decides the order of lines across documents.
                        var documents =
                            GetDocuments(certificationCountry, database, result.Filter.StartDate, result.Filter.EndDate, result.Filter.EntityTypes, result.Filter.TransactionTypes, result.Filter.DocumentTypeSAFTGroups, result.Filter.ReportOperationTypes, result.Filter.IncludeDeleted, result.Filter.IncludeDeletedInPeriod)
                                .OrderBy(dh => dh.DocumentDate)
                                .Select(dh => new {
                                    DocumentHeaderID = dh.ID,
                                    dh.DocumentTypeID,
                                    dh.DocumentNumber,
                                    dh.DocumentNumberPartSerial,
                                    dh.DocumentNumberPartNumber,
                                    dh.IsDeleted,
                                    dh.DocumentDate,
                                    dh.DocumentCurrencyID,
                                    dh.UserAccountID
                                })
                        //Get by filter args
                        ;

                        var details = new List<cDocumentDetail>();
                        // Details are queried once per document, ordered by SortOrder within it.
                        foreach(var document in documents) {
                            var detailList =
                                    database.DocumentDetails.Where(dd => dd.DocumentHeaderID == document.DocumentHeaderID)      //Apply document filter
                                    .OrderBy(dd => dd.SortOrder)
                                    .Select(
                                        dd => new {
                                            DocumentDetailID = dd.ID,
                                            dd.ArticleID,
                                            dd.Quantity,
                                            dd.UnitaryPriceWithoutTaxesBeforeDiscounts,
                                            dd.UnitaryPriceWithTaxesAfterDiscounts,
                                            dd.TotalWithoutTaxes,
                                            dd.TotalAppliedTaxes,
                                            dd.TotalWithTaxes
                                        }
                                    )
                            ;

                            // Line numbers restart for every document. A document with three lines
                            // yields Number 1, 2 and 3, and the next document starts again at 1.
                            int documentDetailCount = 1;
                            foreach(var detail in detailList) {
                                // Article, family and tax fields start as placeholders. They are
                                // filled only for lines that end up on the returned page.
                                var cDocumentDetail = new cDocumentDetail {
                                    DocumentDetailID = detail.DocumentDetailID,
                                    ArticleID = detail.ArticleID,
                                    DocumentTypeCode = documentTypes[document.DocumentTypeID].Code,
                                    DocumentNumber = document.DocumentNumber,
                                    DocumentNumberPartSerial = document.DocumentNumberPartSerial,
                                    DocumentNumberPartNumber = document.DocumentNumberPartNumber,
                                    IsDeleted = document.IsDeleted,
                                    DocumentDate = document.DocumentDate,
                                    DocumentCurrencyCode = currencies[document.DocumentCurrencyID].CurrencyCode,
                                    UserLogin = users[document.UserAccountID].UserLogin,
                                    Number = documentDetailCount,
                                    ArticleCode = "",
                                    ArticleDesignation = "",
                                    FamilyCode = 0,
                                    SubFamilyCode = null,
                                    SubSubFamilyCode = null,
                                    Quantity = detail.Quantity,
                                    UnitaryPriceWithoutTaxes = detail.UnitaryPriceWithoutTaxesBeforeDiscounts,
                                    UnitaryPriceWithTaxes = detail.UnitaryPriceWithTaxesAfterDiscounts,
                                    TotalWithoutTaxes = detail.TotalWithoutTaxes,
                                    TotalAppliedTaxes = detail.TotalAppliedTaxes,
                                    TotalWithTaxes = detail.TotalWithTaxes,
                                    Taxes = null
                                };

                                details.Add(cDocumentDetail);

                                documentDetailCount++;
                            }
                        }

                        // The paging values on the filter are set here from the total line count.
                        // The next line reads PageNumber and PageSize with .Value, so it relies on
                        // this call having given them values.
                        result.Filter.UpdatePageInformation(15, 50, details.Count());
                        result.List = details.Skip((result.Filter.PageNumber.Value - 1) * result.Filter.PageSize.Value).Take(result.Filter.PageSize.Value).ToList();

                        // Enrichment runs after paging so that article and tax queries are made
                        // only for the returned lines.
                        foreach(var detail in result.List) {
                            var article = bfArticle.GetArticleInfo(detail.ArticleID);
                            if(article != null) {
                                detail.ArticleCode = article.ArticleCode;
                                detail.ArticleDesignation = article.Designation;
                                // Single throws if the family is missing or matches more than
                                // once, which turns the whole call into an Exception result.
                                detail.FamilyCode = database.Families.Single(f => f.ID == article.FamilyID).FamilyCode;

                                if(article.SubFamilyID != null) {
                                    // The sub-sub-family is looked up only when a subfamily
                                    // exists. Otherwise both codes stay null.
                                    detail.SubFamilyCode = database.SubFamilies.Single(sf => (Int32?)sf.ID == article.SubFamilyID).Code;

                                    if(article.SubSubFamilyID != null) {
                                        detail.SubSubFamilyCode = database.SubSubFamilies.Single(ssf => (Int32?)ssf.ID == article.SubSubFamilyID).Code;
                                    }
                                }
                            }

                            // Only top-level tax rows (no parent tax row) are listed. If none
                            // exist, Taxes stays null rather than an empty list.
                            var documentDetailTaxFees = database.DocumentDetailTaxFees.Where(ddtf => ddtf.DocumentDetailID == detail.DocumentDetailID && ddtf.ParentDocumentDetailTaxFeeID == null)
                                .Select(ddtf => new { ddtf.TaxFeeID, ddtf });

                            if(documentDetailTaxFees.Any()) {
                                detail.Taxes = new List<cDocumentDetailTax>();
                                foreach(var ddtf in documentDetailTaxFees) {
                                    // The tax code comes from the preloaded TaxFees dictionary.
                                    // GetTaxFromDetail builds the entry from that code and the
                                    // row.
                                    detail.Taxes.Add(GetTaxFromDetail(database, taxesFees[ddtf.TaxFeeID].Code, ddtf.ddtf));
                                }
                            }
                        }
                    }
                    catch(Exception e) {
                        // The outer and inner exception messages are joined with a newline. This
                        // text is both the result message and the logged body.
                        exceptionMessage = e.Message;
                        if(e.InnerException != null) {
                            exceptionMessage += Environment.NewLine + e.InnerException.Message;
                        }
                        result.SetResultCode(eResultCode.Exception, exceptionMessage);
                    }
                }
                else {
                    exceptionMessage = xmlTools.GetFormattedError();
                    result.SetResultCode(eResultCode.InvalidSchema, exceptionMessage);
                }
            }
            else {
                // Setting resultMessage makes authentication failures reach the event log, while
                // the caller receives only the generic access-denied code.
                resultMessage = GetUserAccountValidationResultDesignation(userAccountValidationResult);
                result.SetResultCode(eResultCode.InvalidUserAuthenticationOrAccessDenied, ResourceTools.DefaultResource);
            }

            // An entry is logged for authentication, schema and exception failures. Successful
            // calls, group denials and early company or IP rejections are not logged. The body
            // prefers resultMessage when both messages are set.
            if(!String.IsNullOrEmpty(resultMessage) || !String.IsNullOrEmpty(exceptionMessage)) {
                database.EventLogs.InsertOnSubmit(new DorneTia.EventLog {
                    OSDateTime = DateTime.Now,
                    ApplicationDate = DateTime.Now,
                    Body = (!String.IsNullOrEmpty(resultMessage) ? resultMessage : exceptionMessage),
                    Subject = ResourceTools.DefaultResource.GetString("WebserviceGetDocumentDetails"),
                    LogType = (addLog ? (short)LogTools.eType.WebserviceCallError : (short)LogTools.eType.WebserviceCallInformation),
                    UserAccountID = (userAccount == null ? (int?)null : userAccount.ID)
                });
                // SubmitChanges sits outside the try, so a failure to save the log propagates to
                // the caller instead of becoming a result code.
                database.SubmitChanges();
            }

            return result.GetXML();
        }

        #endregion WebServices
    }
}
