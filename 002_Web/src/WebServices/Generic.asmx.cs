/*
 * Exposes a SOAP web method that imports articles from an XML payload into a company's database,
 * plus private helpers that gate both entry paths. The caller's company code selects the company
 * database, the request's IP address is checked against that database, and then the login is
 * checked against its user accounts, which also counts failed attempts. WebserviceInit bundles
 * these gates, plus XSD validation and license and per-method access checks, into a w4WebService
 * object whose result code tells the caller which gate failed. CreateArticles runs the gates
 * inline and writes its outcome to the company's event log. InitializeGlobalVariables must run
 * before any resource string is read, because it replaces the shared default resource.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Xml;

using Web.BusinessFunctions;

namespace Web.WebServices {
    [WebService(Namespace = "winmax4")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public partial class Generic : System.Web.Services.WebService {
        /// <summary>
        /// Runs the shared gates in a fixed order and stops at the first failure: company database,
        /// IP access, login, XSD validation, license options, per-method access, then XML parsing.
        /// The XSD file, the license options and the method to check come from the result object of
        /// type T. Company, Resource and XMLDocumentElement are filled only when every gate passes,
        /// so callers must check the result code before using them.
        /// </summary>
        private w4WebService<T> WebserviceInit<T>(string CompanyCode, string UserLogin, string UserPassword, string XML) where T : cBaseResult, new() {
            w4WebService<T> ws = new w4WebService<T>();
            ws.CompanyDatabase = Global.GetDatabaseFromCompanyCode(Database, CompanyCode);

            // Must run before the SetResultCode calls below, because they read
            // ResourceTools.DefaultResource, which this call replaces.
            InitializeGlobalVariables();

            if (ws.CompanyDatabase == null) {
                ws.Result.SetResultCode(eResultCode.InvalidCompany, ResourceTools.DefaultResource, "");
                return ws;
            }

            if (!ValidateIPAccess(ws.CompanyDatabase)) {
                ws.Result.SetResultCode(eResultCode.AccessDenied, ResourceTools.DefaultResource, "");
                return ws;
            }

            // The out parameter fills ws.UserAccount whenever the login exists, even when
            // validation then fails.
            eUserAccountValidationResult userAccountValidationResult = IsValidUser(ws.CompanyDatabase, eUserGroupType.WebServices, UserLogin, UserPassword, out ws.UserAccount);
            if (userAccountValidationResult == eUserAccountValidationResult.IsValid) {
                bool isValidXML = true;
                // A result type without an XSD file skips schema validation, so malformed XML
                // surfaces later as a LoadXml exception inside the try.
                if (ws.Result.XSDFile != null) {
                    isValidXML = ws.xmlTools.Validate(eXMLValidationContentType.XMLContent, XML, ws.Result.XSDFile, false, null);
                }

                if (isValidXML) {
                    try {
                        ws.Company = Global.GetCompanyFromCode(Database, CompanyCode);

                        // First throws when the company's CountryID has no matching row, and the
                        // catch below turns that into the Exception result code.
                        var country = ws.CompanyDatabase.Countries.Where(c => c.ID == ws.Company.CountryID).First();

                        ws.CompanyCertificationCountry = CertificationTools.GetCertificationCountry(country.Code);
                        // Culture order is user account culture, then company culture, then the
                        // global default. For example, a user with no culture in a company with a
                        // culture gets the company culture for Resource. CompanyResource uses the
                        // company or global culture, never the user's.
                        string defaultCultureCode = Global.GetDefaultCulture();
                        if (!string.IsNullOrEmpty(ws.Company.Culture)) {
                            defaultCultureCode = ws.Company.Culture;
                        }
                        ws.CompanyResource = new ResourceTools.cResource(defaultCultureCode);

                        ws.Resource = null;
                        if (!String.IsNullOrEmpty(ws.UserAccount.Culture)) {
                            ws.Resource = new ResourceTools.cResource(ws.UserAccount.Culture);
                        } else {
                            ws.Resource = new ResourceTools.cResource(defaultCultureCode);
                        }

                        // A company numbered 0 that has a LicenseCompanyID reads its registration
                        // from that license company, with the second argument set to true; any
                        // other company uses its own ID.
                        if (ws.Company.Number == 0 && ws.Company.LicenseCompanyID.HasValue) {
                            ws.ApplicationInfo = new cApplicationInfo(ws.Company.LicenseCompanyID.Value, true);
                        } else {
                            ws.ApplicationInfo = new cApplicationInfo(ws.Company.ID);
                        }

                        // This check runs only when the result type lists license options, and the
                        // thrown message becomes the Exception result code via the catch.
                        if (ws.Result.LicenseOptionTypes != null && !ws.ApplicationInfo.Registration.AreLicenseOptionsAvailable(ws.Result.LicenseOptionTypes)) {
                            throw new Exception(ws.Resource.GetString("WSResultLicenseNotAvailable"));
                        }

                        BFUser bfUser = new BFUser(ws.CompanyDatabase);
                        // This denial returns from inside the try, so it sets a result code but no
                        // ErrorMessage.
                        if (!bfUser.HasAccessToWebserviceMethod(ws.UserAccount.UserGroupID, ws.Result.WebserviceMethod)) {
                            ws.Result.SetResultCode(eResultCode.InvalidUserAuthenticationOrAccessDenied, ResourceTools.DefaultResource, "");
                            return ws;
                        }

                        ws.Path = GetSessionPath();
                        // Single throws unless exactly one general configuration row exists, and
                        // that case also lands in the catch.
                        ws.GeneralConfiguration = ws.CompanyDatabase.GeneralConfigurations.Single();

                        XmlDocument XMLDoc = new XmlDocument();
                        XMLDoc.LoadXml(XML);
                        ws.XMLDocumentElement = XMLDoc.DocumentElement;

                        return ws;
                    } catch (Exception ex) {
                        // The inner exception message, when present, is appended on a new line so
                        // both levels reach the caller.
                        ws.ErrorMessage = ex.Message;
                        if (ex.InnerException != null) {
                            ws.ErrorMessage = ws.ErrorMessage + Environment.NewLine + ex.InnerException.Message;
                        }
                        ws.Result.SetResultCode(eResultCode.Exception, ws.ErrorMessage);
                    }
                } else {
                    ws.ErrorMessage = ws.xmlTools.GetFormattedError();
                    ws.Result.SetResultCode(eResultCode.InvalidSchema, ws.ErrorMessage);
                }
            } else {
                // The specific login failure goes only into LogMessage; the result code is the
                // same for every failure reason.
                ws.LogMessage = GetUserAccountValidationResultDesignation(userAccountValidationResult);
                ws.Result.SetResultCode(eResultCode.InvalidUserAuthenticationOrAccessDenied, ResourceTools.DefaultResource, "");
            }

            return ws;
        }

        private void InitializeGlobalVariables() {
            // Both paths point at the parent of the folder holding this service; the disk path
            // gets a trailing backslash so file names can be appended directly.
            PathTools.Initialize(Server.MapPath(".."));

            Global.Path.Disk.Update(Server.MapPath("..") + "\\");
            // A new default resource is created on every call, so a string read before this call
            // would come from the previous instance.
            ResourceTools.DefaultResource = new ResourceTools.cResource();
        }

        private bool ValidateIPAccess(DorneTia.DorneTiaDataContext CompanyDatabase) {
            BFAccess bfAccess = new BFAccess(CompanyDatabase);

            // Context may be null outside an HTTP request; the null-conditional then passes null
            // as the request.
            return bfAccess.ValidateIPAccess(Global.GetCurrentIPAddress(Context?.Request));
        }

        /// <summary>
        /// Looks up the account by exact login and returns one result code. An inactive account or
        /// group is rejected first, then the group schedule is checked, then the password. So a
        /// caller outside the schedule gets CantAccessSchedule without the password being checked
        /// or a failure counted. The out account is set whenever the login exists.
        /// </summary>
        private eUserAccountValidationResult IsValidUser(DorneTia.DorneTiaDataContext CompanyDatabase, eUserGroupType? userGroupType, string userLogin, string userPassword, out DorneTia.UserAccount OUTUserAccount) {
            eUserAccountValidationResult userAccountValidationResult;

            OUTUserAccount = null;

            var query = from ua in CompanyDatabase.UserAccounts
                        where ua.UserLogin == userLogin
                        select ua;

            // If several accounts share the login, the first row the query returns is used.
            if (query.Any()) {
                DorneTia.UserAccount _userAccount = query.First();
                DorneTia.UserGroup _userGroup = _userAccount.UserGroup;
                OUTUserAccount = _userAccount;

                if (_userAccount.IsActive && _userGroup.IsActive) {
                    BFUser bfUser = new BFUser(CompanyDatabase);
                    if (bfUser.ValidateGroupSchedule(_userAccount.UserGroup, DateTime.Now) != BFUser.eAuthenticationResult.Ok) {
                        userAccountValidationResult = eUserAccountValidationResult.CantAccessSchedule;
                    } else if ((_userAccount.UserPassword.Length == 0 && userPassword.Length == 0) || (_userAccount.UserPassword == Encryption.AlfabeticHash(userPassword))) {
                        // A correct password resets the failure counter and saves it, even when
                        // the group type or expiry checks below then reject the login.
                        _userAccount.FailedLoginAttempts = 0;
                        CompanyDatabase.SubmitChanges();

                        if (userGroupType.HasValue) {
                            if (_userAccount.UserGroup.Type == (byte)(eUserGroupType)userGroupType) {
                                userAccountValidationResult = eUserAccountValidationResult.IsValid;
                            } else {
                                userAccountValidationResult = eUserAccountValidationResult.InvalidGroupType;
                            }
                        } else {
                            userAccountValidationResult = eUserAccountValidationResult.IsValid;
                        }

                        // Checked last, so an expired password overrides both IsValid and
                        // InvalidGroupType.
                        if (_userAccount.PasswordExpirationDate != null && _userAccount.PasswordExpirationDate < DateTime.Now) {
                            userAccountValidationResult = eUserAccountValidationResult.PasswordExpired;
                        }
                    } else {
                        // The counter stops growing at 200, which keeps Convert.ToByte below its
                        // 255 limit. With MaximumLoginAttempts 3, failures take the counter to 1,
                        // 2 and 3; the fourth gives 4 > 3 and deactivates the account, and later
                        // calls return NotActive without counting. A maximum of 0 never
                        // deactivates.
                        if (_userAccount.FailedLoginAttempts < 200) {
                            _userAccount.FailedLoginAttempts = Convert.ToByte(_userAccount.FailedLoginAttempts + 1);
                            if (_userAccount.UserGroup.MaximumLoginAttempts > 0 && _userAccount.FailedLoginAttempts > _userAccount.UserGroup.MaximumLoginAttempts) {
                                _userAccount.IsActive = false;
                                CompanyDatabase.SubmitChanges();
                            }
                            CompanyDatabase.SubmitChanges();
                        }
                        userAccountValidationResult = eUserAccountValidationResult.InvalidPassword;
                    }
                } else {
                    userAccountValidationResult = eUserAccountValidationResult.NotActive;
                }
            } else {
                userAccountValidationResult = eUserAccountValidationResult.NotFound;
            }

            return userAccountValidationResult;
        }

        /// <summary>
        /// Maps a failure code to localised text from the default resource; IsValid and any
        /// unlisted code give an empty string.
        /// </summary>
        private string GetUserAccountValidationResultDesignation(eUserAccountValidationResult userAccountValidationResult) {
            switch (userAccountValidationResult) {
                case eUserAccountValidationResult.CantAccessSelectedWebservice:
                    return ResourceTools.DefaultResource.GetString("UserAccountValidationResultCantAccessSelectedWebservice");
                case eUserAccountValidationResult.InvalidGroupType:
                    return ResourceTools.DefaultResource.GetString("UserAccountValidationResultInvalidGroupType");
                case eUserAccountValidationResult.InvalidPassword:
                    return ResourceTools.DefaultResource.GetString("UserAccountValidationResultInvalidPassword");
                case eUserAccountValidationResult.NotActive:
                    return ResourceTools.DefaultResource.GetString("UserAccountValidationResultNotActive");
                case eUserAccountValidationResult.NotFound:
                    return ResourceTools.DefaultResource.GetString("UserAccountValidationResultNotFound");
                case eUserAccountValidationResult.PasswordExpired:
                    return ResourceTools.DefaultResource.GetString("UserAccountValidationResultPasswordExpired");
                case eUserAccountValidationResult.CantAccessSchedule:
                    return ResourceTools.DefaultResource.GetString("UserAccountValidationResultCantAccessSchedule");
                default:
                    return "";
            }
        }

        /// <summary>
        /// Builds the application base URL by cutting two trailing segments from the request URL.
        /// For example, /app/WebServices/Generic.asmx becomes /app/WebServices after the first cut
        /// and /app/ after the second, which keeps its trailing slash.
        /// </summary>
        private WebUIBaseDefinitions.cCurrentSession.cPath GetSessionPath() {
            WebUIBaseDefinitions.cCurrentSession.cPath Path = new WebUIBaseDefinitions.cCurrentSession.cPath();
            string URL = Context.Request.ServerVariables["URL"];
            URL = URL.Substring(0, URL.LastIndexOf("/"));
            URL = URL.Substring(0, URL.LastIndexOf("/") + 1);
            Path.Update(URL);

            return Path;
        }

        /// <summary>
        /// CreateArticles
        /// </summary>
        /// <param name="CompanyCode">CompanyCode</param>
        /// <param name="UserLogin">UserLogin</param>
        /// <param name="UserPassword">UserPassword</param>
        /// <param name="Winmax4ArticleXML">Winmax4ArticleXML</param>
        /// <param name="ArticlesFound">ArticlesFound</param>
        /// <param name="ArticlesProcessed">ArticlesProcessed</param>
        /// <param name="ErrorMessage">ErrorMessage</param>
        /// <returns></returns>
        [WebMethod]
        public bool CreateArticles(string CompanyCode, string UserLogin, string UserPassword, string Winmax4ArticleXML, out int ArticlesProcessed, out int ArticlesFound, out string ErrorMessage) {
            // Runs the same gates as WebserviceInit inline, then imports each Article child of the
            // root and counts the results. It returns true only when at least one article was
            // created, updated or skipped. On a login failure ErrorMessage stays empty and the
            // reason goes only to the event log; per-article problems are gathered as an HTML list
            // in logMessage.
            XMLTools xmlTools = new XMLTools();
            DorneTia.UserAccount userAccount = null;
            DorneTia.DorneTiaDataContext companyDatabase = Global.GetDatabaseFromCompanyCode(Database, CompanyCode);
            string logMessage = "";
            bool articlesCreated = false;

            InitializeGlobalVariables();

            ArticlesFound = 0;
            ArticlesProcessed = 0;
            ErrorMessage = "";

            // Without a company database there is nowhere to write the event log, so this return
            // logs nothing; the IP denial below also returns before logging.
            if (companyDatabase == null) {
                ErrorMessage = ResourceTools.DefaultResource.GetString("WSResultInvalidCompany");
                return false;
            }

            if (!ValidateIPAccess(companyDatabase)) {
                ErrorMessage = ResourceTools.DefaultResource.GetString("WSResultAccessDenied");
                return false;
            }

            eUserAccountValidationResult userAccountValidationResult = IsValidUser(companyDatabase, eUserGroupType.WebServices, UserLogin, UserPassword, out userAccount);
            if (userAccountValidationResult == eUserAccountValidationResult.IsValid) {
                // A schema failure is reported through ErrorMessage using the XML tool's formatted
                // error.
                if (xmlTools.Validate(eXMLValidationContentType.XMLContent, Winmax4ArticleXML, Global.Path.Disk.XSD.Articles, true, null)) {
                    ResourceTools.cResource userAccountLanguageResource = new ResourceTools.cResource(userAccount.Culture);

                    var generalConfiguration = companyDatabase.GeneralConfigurations.First();

                    // Every failure inside this try, including the throws for license, access and
                    // no processed articles, ends as ErrorMessage text in the catch.
                    try {
                        var company = Global.GetCompanyFromCode(Database, CompanyCode);
                        var country = companyDatabase.Countries.Where(c => c.ID == company.CountryID).First();

                        CertificationTools.eCertificationCountry companyCertificationCountry = CertificationTools.GetCertificationCountry(country.Code);
                        cApplicationInfo companyApplicationInfo = null;

                        if (company.Number == 0 && company.LicenseCompanyID != null) {
                            companyApplicationInfo = new cApplicationInfo((int)company.LicenseCompanyID, true);
                        } else {
                            companyApplicationInfo = new cApplicationInfo(company.ID);
                        }

                        // Unlike WebserviceInit, the license and method checks here throw, with
                        // the message in the user's own culture.
                        if (!companyApplicationInfo.Registration.IsAnyLicenseOptionAvailable(new cApplicationInfo.eLicenseOptionType[] { cApplicationInfo.eLicenseOptionType.WebServicesArticles })) {
                            throw new Exception(userAccountLanguageResource.GetString("WSResultLicenseNotAvailable"));
                        }

                        BFUser bfUser = new BFUser(companyDatabase);
                        if (!bfUser.HasAccessToWebserviceMethod(userAccount.UserGroupID, eWebserviceMethod.CreateArticles)) {
                            throw new Exception(userAccountLanguageResource.GetString("WSResultAccessDenied"));
                        }

                        XmlDocument XMLDoc = new XmlDocument();
                        XMLDoc.LoadXml(Winmax4ArticleXML);

                        eImportIfExists? importOption = null;
                        // An IfExists value that Enum.TryParse rejects leaves importOption null,
                        // the same as a missing attribute; numeric text is also accepted by
                        // TryParse.
                        if (XMLDoc.DocumentElement.Attributes["IfExists"] != null) {
                            eImportIfExists importIfExistsOption;
                            if (Enum.TryParse(XMLDoc.DocumentElement.Attributes["IfExists"].Value, out importIfExistsOption)) {
                                importOption = importIfExistsOption;
                            }
                        }

                        // Only direct Article children of the root element are counted and
                        // imported.
                        ArticlesFound = XMLDoc.DocumentElement.SelectNodes("Article").Count;
                        if (ArticlesFound > 0) {
                            foreach (XmlElement item in XMLDoc.DocumentElement.SelectNodes("Article")) {
                                // A new importer is created for each article.
                                BFImportExport bfImportExport = new BFImportExport(companyDatabase, companyApplicationInfo, companyCertificationCountry);

                                DorneTia.Article createdArticle;
                                eImportArticleFromXMLDocumentResult importResult = bfImportExport.ImportArticleFromXMLDocument(item, userAccount.ID, importOption, out createdArticle);

                                string articleCode = xmlTools.GetString(item, "ArticleCode", "");

                                // Created, updated and skipped all count as processed. Each listed
                                // failure adds one HTML line, prefixed with the article code in «»
                                // where the message uses it. Any other result is neither counted
                                // nor logged.
                                switch (importResult) {
                                    case eImportArticleFromXMLDocumentResult.ArticleCreated:
                                    case eImportArticleFromXMLDocumentResult.ArticleUpdated:
                                    case eImportArticleFromXMLDocumentResult.ArticleSkipped:
                                        ArticlesProcessed = ArticlesProcessed + 1;
                                        break;
                                    case eImportArticleFromXMLDocumentResult.CreateArticleCodeNotDefined:
                                        logMessage = logMessage + " - " + userAccountLanguageResource.GetString("WSCreateArticleCodeNotDefined") + "<br />" + Environment.NewLine;
                                        break;
                                    case eImportArticleFromXMLDocumentResult.CreateArticleDesignationNotDefined:
                                        logMessage = logMessage + " - «" + articleCode + "» " + userAccountLanguageResource.GetString("WSCreateArticleDesignationNotDefined") + "<br />" + Environment.NewLine;
                                        break;
                                    case eImportArticleFromXMLDocumentResult.CreateArticleCodeInUse:
                                        // This message is formatted with the ArticleCode of the
                                        // article object returned by the import.
                                        logMessage = logMessage + " - «" + articleCode + "» " + userAccountLanguageResource.GetFormatedString("WSCreateArticleCodeInUse", createdArticle.ArticleCode) + "<br />" + Environment.NewLine;
                                        break;
                                    case eImportArticleFromXMLDocumentResult.CreateArticleFamilyNotExists:
                                        logMessage = logMessage + " - «" + articleCode + "» " + userAccountLanguageResource.GetString("WSCreateArticleFamilyNotExists") + "<br />" + Environment.NewLine;
                                        break;
                                    case eImportArticleFromXMLDocumentResult.CreateArticleHasCodeInUseByOtherArticleBarCode:
                                        logMessage = logMessage + " - «" + articleCode + "» " + userAccountLanguageResource.GetString("WSCreateArticleHasCodeInUseByOtherArticleBarCode") + "<br />" + Environment.NewLine;
                                        break;
                                    case eImportArticleFromXMLDocumentResult.CreateArticleHasBarCodeInUseByOtherArticle:
                                        logMessage = logMessage + " - «" + articleCode + "» " + userAccountLanguageResource.GetString("WSCreateArticleHasBarCodeInUseByOtherArticle") + "<br />" + Environment.NewLine;
                                        break;
                                    case eImportArticleFromXMLDocumentResult.CreateArticleHasEntityArticleCodeInUseByOtherArticle:
                                        logMessage = logMessage + " - «" + articleCode + "» " + userAccountLanguageResource.GetString("WSCreateArticleHasEntityArticleCodeInUseByOtherArticle") + "<br />" + Environment.NewLine;
                                        break;
                                    case eImportArticleFromXMLDocumentResult.CreateArticleHasCodeInUseByADescriptive:
                                        logMessage = logMessage + " - «" + articleCode + "» " + userAccountLanguageResource.GetString("WSCreateArticleHasCodeInUseByADescriptive") + "<br />" + Environment.NewLine;
                                        break;
                                    case eImportArticleFromXMLDocumentResult.CreateArticleHasBarCodeInUseByADescriptive:
                                        logMessage = logMessage + " - «" + articleCode + "» " + userAccountLanguageResource.GetString("WSCreateArticleHasBarCodeInUseByADescriptive") + "<br />" + Environment.NewLine;
                                        break;
                                }
                            }

                            // The summary is prepended only when some article produced a message.
                            // For example, 5 found with 3 processed and 2 failures gives the
                            // summary formatted with 3 and 5, a blank HTML line, then the two
                            // failure lines.
                            if (!String.IsNullOrEmpty(logMessage)) {
                                logMessage = userAccountLanguageResource.GetFormatedString("WSCreateArticleSummary", ArticlesProcessed.ToString(), ArticlesFound.ToString()) + "<br />" + Environment.NewLine + "<br />" + Environment.NewLine + logMessage;
                            }

                            if (ArticlesProcessed > 0) {
                                articlesCreated = true;
                            }
                        }

                        // Zero processed, including a document with no Article elements, becomes
                        // an error. logMessage still keeps any per-article lines, and the event
                        // log below prefers them over ErrorMessage.
                        if (ArticlesProcessed == 0) {
                            throw new Exception(userAccountLanguageResource.GetString("WSCreateArticleNoArticlesFound"));
                        }
                    } catch (Exception ex) {
                        ErrorMessage = ex.Message;
                        if (ex.InnerException != null) {
                            ErrorMessage = ErrorMessage + Environment.NewLine + ex.InnerException.Message;
                        }
                    }
                } else {
                    ErrorMessage = xmlTools.GetFormattedError();
                }
            } else {
                logMessage = GetUserAccountValidationResultDesignation(userAccountValidationResult);
            }

            // The log body prefers logMessage over ErrorMessage. The entry is logged as
            // information only when some article was processed, and UserAccountID is recorded even
            // for a failed login whose account exists.
            if (!String.IsNullOrEmpty(logMessage) || !String.IsNullOrEmpty(ErrorMessage)) {
                companyDatabase.EventLogs.InsertOnSubmit(new DorneTia.EventLog() {
                    OSDateTime = DateTime.Now,
                    ApplicationDate = DateTime.Now,
                    Body = (!String.IsNullOrEmpty(logMessage) ? logMessage : ErrorMessage),
                    Subject = ResourceTools.DefaultResource.GetString("WebServiceCreateArticles"),
                    LogType = articlesCreated ? (short)LogTools.eType.WebserviceCallInformation : (short)LogTools.eType.WebserviceCallError,
                    UserAccountID = userAccount == null ? (int?)null : userAccount.ID
                });
                companyDatabase.SubmitChanges();
            }

            // Matches articlesCreated, since both depend only on at least one article being
            // processed.
            return ArticlesProcessed > 0;
        }
    }
}
