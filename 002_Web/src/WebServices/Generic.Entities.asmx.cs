/*
 * Exposes SOAP web methods that create an entity from an XML document and that look up active
 * entities by code, by tax payer ID (optionally narrowed by country) or by part of the name. Every
 * method passes the same gates in order: resolve the company's database from the company code,
 * check the caller's IP, authenticate the user, check that the entities web services license
 * option is available, then check that the user's group may call that specific method. The lookups
 * build a result object and return it as an XML string, while CreateEntity returns a bool and
 * reports through out parameters. Calls that end with a message are written to the company's event
 * log through the same data context before returning, and the public lookup wrappers turn anything
 * that escapes the internal methods into an Exception result XML.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web.Services;
using System.Xml;
using System.Xml.Serialization;
using Web.BusinessFunctions;
using DorneTia;

namespace Web.WebServices
{
    /// <summary>
    /// Winmax4 company case webservices
    /// </summary>
    public partial class Generic : System.Web.Services.WebService
    {
        ///<summary>
        /// CreateEntity
        ///</summary>
        /// <param name="CompanyCode">Company code</param>
        /// <param name="UserLogin">User login</param>
        /// <param name="UserPassword">User password</param>
        /// <param name="Winmax4EntityXML">Winmax4EntityXML document</param>
        /// <param name="newEntityCode">New entity code (0 if can't create entity)</param>
        /// <param name="ErrorMessage">Error message if fail</param>
        /// <returns>true if success</returns>
        [WebMethod]
        public bool CreateEntity(string CompanyCode, string UserLogin, string UserPassword, string Winmax4EntityXML, out int newEntityCode, out string ErrorMessage)
        {
            // Kept as one instance because GetFormattedError in the else branch reports on the
            // validation this same object ran.
            XMLTools xmlToolsObj = new XMLTools();
            UserAccount userLogged = null;
            // A null context means the company code did not resolve, which is checked before db is
            // used for anything.
            DorneTiaDataContext db = Global.GetDatabaseFromCompanyCode(this.Database, CompanyCode);
            string stringId = "";
            bool success = false;

            // Called before the first early return, so it runs on every path, including an invalid
            // company.
            InitializeGlobalVariables();

            // Out parameters must be assigned before any return, so early exits report code 0 and
            // an empty message unless a later step overwrites them.
            newEntityCode = 0;
            ErrorMessage = "";
            if (db == null)
            {
                // The default resource is used because no user, and so no user culture, is known
                // yet; this exit and the IP exit below return without writing an event log.
                ErrorMessage = ResourceTools.DefaultResource.GetString("WSResultInvalidCompany");
                return false;
            }

            //IP Authentication
            if (!ValidateIPAccess(db))
            {
                ErrorMessage = ResourceTools.DefaultResource.GetString("WSResultAccessDenied");
                return false;
            }

            // Any result other than UserAuthenticated is described in stringId, not ErrorMessage,
            // so the event log records why the login failed while the caller only gets false.
            eUserAccountValidationResult result = IsValidUser(db, eUserGroupType.WebServices, UserLogin, UserPassword, out userLogged);
            if (result == eUserAccountValidationResult.UserAuthenticated)
            {
                // The raw XML is validated against the entity XSD before it is parsed, and on
                // failure no license or permission check runs and nothing is imported.
                if (xmlToolsObj.Validate(eXMLValidationContentType.XMLContent, Winmax4EntityXML, Global.Path.Disk.XSD.Entity, false, null))
                {
                    // Messages from here on use the authenticated user's culture rather than the
                    // default resource.
                    ResourceTools.cResource rsCompany = new ResourceTools.cResource(userLogged.Culture);
                    GeneralConfiguration generalConfiguration = db.GeneralConfigurations.First();

                    try
                    {
                        // The company record comes from the separate database named by
                        // this.Database, not from the company's own data context.
                        ValleBex.Company currentCompany = Global.GetCompanyFromCode(this.Database, CompanyCode);
                        // First throws if the company's country is missing; the catch below turns
                        // that into ErrorMessage.
                        Country currentCountry = db.Countries.Where(c => c.ID == currentCompany.CountryID).First();
                        CertificationTools.eCertificationCountry certificationCountry = CertificationTools.GetCertificationCountry(currentCountry.Code);
                        cApplicationInfo applicationInfo;
                        // A company with Number 0 that has a LicenseCompanyID is licensed through
                        // that other company: Number 0 with LicenseCompanyID 7 gives
                        // cApplicationInfo(7, true), any other case uses the company's own ID with
                        // false.
                        if (currentCompany.Number == 0 && currentCompany.LicenseCompanyID != null)
                        {
                            applicationInfo = new cApplicationInfo(currentCompany.LicenseCompanyID.Value, true);
                        }
                        else
                        {
                            applicationInfo = new cApplicationInfo(currentCompany.ID, false);
                        }

                        if (!applicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.WebServicesEntities))
                        {
                            // Failures after validation are raised as exceptions so that the
                            // single catch below sets ErrorMessage, leaves success false and the
                            // call is logged as an error.
                            throw new Exception(rsCompany.GetString("WSResultLicenseNotAvailable"));
                        }

                        BFUser usersBusinessFunctions = new BFUser(db);
                        // Permission is granted per user group and per web method, so a group may
                        // read entities yet be refused here.
                        if (!usersBusinessFunctions.HasAccessToWebserviceMethod(userLogged.UserGroupID, eWebserviceMethod.CreateEntity))
                        {
                            throw new Exception(rsCompany.GetString("WSResultAccessDenied"));
                        }

                        XmlDocument xmlDocument = new XmlDocument();
                        xmlDocument.LoadXml(Winmax4EntityXML);

                        Entity importedEntity;
                        // The importer is asked to skip existing entities, yet it can still report
                        // EntityUpdated; newEntityCode is taken whenever it hands back an entity,
                        // before its result is checked.
                        eImportEntityFromXMLDocumentResult importEntityFromXMLDocumentResult = new BFImportExport(db, applicationInfo, certificationCountry).ImportEntityFromXMLDocument(xmlDocument.DocumentElement, currentCompany, eImportIfExists.Skip, out importedEntity);
                        if (importedEntity != null)
                        {
                            newEntityCode = importedEntity.Code;
                        }

                        // Created and updated results set stringId for an information log entry,
                        // each listed rejection throws with its localized text, and any other
                        // result falls to default with no message, so it returns true and writes
                        // no log.
                        switch (importEntityFromXMLDocumentResult)
                        {
                            case eImportEntityFromXMLDocumentResult.EntityCreated:
                                // These two cases read importedEntity directly, relying on the
                                // importer returning the entity with these results.
                                stringId = rsCompany.GetFormatedString("WebServiceCreatedEntityInfo", importedEntity.Code, importedEntity.Name);
                                break;
                            case eImportEntityFromXMLDocumentResult.EntityUpdated:
                                stringId = rsCompany.GetFormatedString("WebServiceUpdatedEntityInfo", importedEntity.Code, importedEntity.Name);
                                break;
                            case eImportEntityFromXMLDocumentResult.CreateEntityNameNotDefined:
                                throw new Exception(rsCompany.GetString("WSCreateEntityNameNotDefined"));
                            case eImportEntityFromXMLDocumentResult.CreateEntityTaxPayerIDNotDefined:
                                throw new Exception(rsCompany.GetString("WSCreateEntityTaxPayerIDNotDefined"));
                            case eImportEntityFromXMLDocumentResult.CreateEntityCodeInUse:
                                throw new Exception(rsCompany.GetString("WSCreateEntityCodeInUse"));
                            case eImportEntityFromXMLDocumentResult.CreateEntityTaxPayerIDInUse:
                                throw new Exception(rsCompany.GetString("WSCreateEntityTaxPayerIDInUse"));
                            case eImportEntityFromXMLDocumentResult.CreateEntityTaxPayerIDNotValid:
                                throw new Exception(rsCompany.GetString("WSCreateEntityTaxPayerIDNotValid"));
                            case eImportEntityFromXMLDocumentResult.MustDefineAtLeastOneCashAccountingSchemeDate:
                                throw new Exception(rsCompany.GetString("WSCreateEntityMustDefineAtLeastOneCashAccountingSchemeDate"));
                            case eImportEntityFromXMLDocumentResult.CantHaveTaxReversionWhenUsingCashAccountingScheme:
                                throw new Exception(rsCompany.GetString("WSCreateEntityCantHaveTaxReversionWhenUsingCashAccountingScheme"));
                            case eImportEntityFromXMLDocumentResult.MustDefineAnEmailToSendDocuments:
                                throw new Exception(rsCompany.GetString("WSCreateEntityMustDefineAnEmailToSendDocuments"));
                            default:
                                break;
                        }

                        // Reached only when no step above threw, so true means the import was
                        // accepted.
                        success = true;
                    }
                    catch (Exception e)
                    {
                        ErrorMessage = e.Message;
                        // The inner exception's message is appended on a new line, e.g. "outer"
                        // and "inner" become "outer" followed by a line break and "inner".
                        if (e.InnerException != null)
                        {
                            ErrorMessage = ErrorMessage + Environment.NewLine + e.InnerException.Message;
                        }
                    }
                }
                else
                {
                    // The validator's formatted error becomes ErrorMessage, so an invalid document
                    // is logged as an error.
                    ErrorMessage = xmlToolsObj.GetFormattedError();
                }
            }
            else
            {
                stringId = GetUserAccountValidationResultDesignation(result);
            }

            // Every call that ends with a message is logged: a create or update with its text as
            // information, a rejected import or a failed login with its error.
            if (!string.IsNullOrEmpty(stringId) || !string.IsNullOrEmpty(ErrorMessage))
            {
                // The body prefers the information text over the error, and the log type follows
                // success; this insert and SubmitChanges sit outside the try, so a failure here
                // reaches the caller as a SOAP fault.
                db.EventLogs.InsertOnSubmit(new EventLog()
                {
                    UserAccountID = userLogged?.ID,
                    OSDateTime = DateTime.Now,
                    ApplicationDate = DateTime.Now,
                    Body = (!string.IsNullOrEmpty(stringId)) ? stringId : ErrorMessage,
                    Subject = ResourceTools.DefaultResource.GetString("WebServiceCreateEntity"),
                    LogType = (success) ? (short)LogTools.eType.WebserviceCallInformation : (short)LogTools.eType.WebserviceCallError
                });
                db.SubmitChanges();
            }

            return success;
        }


        /// <summary>
        /// GetEntityByCode
        /// </summary>
        /// <param name="CompanyCode">Company code</param>
        /// <param name="UserLogin">User login</param>
        /// <param name="UserPassword">User password</param>
        /// <param name="EntityCode">Entity code</param>
        /// <returns>cGetEntityByCodeResult object</returns>
        [WebMethod]
        public string GetEntityByCode(string CompanyCode, string UserLogin, string UserPassword, int EntityCode)
        {
            try
            {
                // Only entityCode is given, so the tax payer ID stays empty and the query can
                // match by code alone; the catch covers exceptions escaping the internal method,
                // such as a failed log write, and returns them in this method's own result type.
                return GetEntityInternal(eWebserviceMethod.GetEntityByCode, "WebServiceGetEntityByCode", CompanyCode, UserLogin, UserPassword, entityCode: EntityCode);
            }
            catch (Exception e)
            {
                return new cGetEntityByCodeResult(eResultCode.Exception, e.Message).GetXML();
            }
        }


        /// <summary>
        /// GetEntityByTaxPayerID
        /// </summary>
        /// <param name="CompanyCode">Company code</param>
        /// <param name="UserLogin">User login</param>
        /// <param name="UserPassword">User password</param>
        /// <param name="EntityTaxPayerID">Entity tax payer id</param>
        /// <returns>cGetEntityByTaxPayerIDResult object</returns>
        [WebMethod]
        public string GetEntityByTaxPayerID(string CompanyCode, string UserLogin, string UserPassword, string EntityTaxPayerID)
        {
            try
            {
                // entityCode stays 0, which disables the code branch of the query, so only the tax
                // payer ID can match.
                return GetEntityInternal(eWebserviceMethod.GetEntityByTaxPayerID, "WebServiceGetEntityByTaxPayerID", CompanyCode, UserLogin, UserPassword, entityTaxPayerID: EntityTaxPayerID);
            }
            catch (Exception e)
            {
                return new cGetEntityByTaxPayerIDResult(eResultCode.Exception, e.Message).GetXML();
            }
        }


        /// <summary>
        /// GetEntityByTaxPayerIDAndCountryCode
        /// </summary>
        /// <param name="CompanyCode">Company code</param>
        /// <param name="UserLogin">User login</param>
        /// <param name="UserPassword">User password</param>
        /// <param name="EntityTaxPayerID">Entity tax payer id</param>
        /// <param name="EntityCountryCode">Entity country code</param>
        /// <returns>cGetEntityByTaxPayerIDAndCountryCodeResult objec</returns>
        [WebMethod]
        public string GetEntityByTaxPayerIDAndCountryCode(string CompanyCode, string UserLogin, string UserPassword, string EntityTaxPayerID, string EntityCountryCode)
        {
            try
            {
                // Reuses the GetEntityByTaxPayerID permission and log subject, adding only the
                // country filter; the catch still answers with this method's own result type.
                return GetEntityInternal(eWebserviceMethod.GetEntityByTaxPayerID, "WebServiceGetEntityByTaxPayerID", CompanyCode, UserLogin, UserPassword, entityTaxPayerID: EntityTaxPayerID, entityCountryCode: EntityCountryCode);
            }
            catch (Exception e)
            {
                return new cGetEntityByTaxPayerIDAndCountryCodeResult(eResultCode.Exception, e.Message).GetXML();
            }
        }

        /// <summary>
        /// Internal function used by GetEntityByCode and GetEntityByTaxPayerID
        /// </summary>
        /// <param name="webserviceMethod">Invoker webservice method method</param>
        /// <param name="OptionResourceID">Webservice resource string identifier (used on the event log body)</param>
        /// <param name="CompanyCode">Company code</param>
        /// <param name="UserLogin">User login</param>
        /// <param name="UserPassword">User password</param>
        /// <param name="entityCode">Entity code</param>
        /// <param name="entityTaxPayerID">Entity tax payer id</param>
        /// <param name="entityCountryCode">Entity country code</param>
        /// <returns>cGetEntityResult object in xml string format</returns>
        private string GetEntityInternal(eWebserviceMethod webserviceMethod, string OptionResourceID, string CompanyCode, string UserLogin, string UserPassword, int entityCode = 0, string entityTaxPayerID = "", string entityCountryCode = "")
        {
            // 0 means no country filter; it changes only when a non-empty country code resolves to
            // a country.
            int entityCountryID = 0;
            Entity entity;
            UserAccount userLogged = null;
            DorneTiaDataContext db = Global.GetDatabaseFromCompanyCode(this.Database, CompanyCode);
            string stringId = "";
            string errorMessage = "";
            // Every exit returns this object's XML, carrying the result code of whichever check
            // stopped the call, or the entity when found.
            cGetEntityResult webserviceResult = new cGetEntityResult(webserviceMethod);
            bool success = false;

            InitializeGlobalVariables();

            if (db == null)
            {
                // Early exits before authentication return a result code without writing an event
                // log.
                webserviceResult.SetResultCode(eResultCode.InvalidCompany, ResourceTools.DefaultResource);
                return webserviceResult.GetXML();
            }

            //IP Authentication
            if (!ValidateIPAccess(db))
            {
                webserviceResult.SetResultCode(eResultCode.AccessDenied, ResourceTools.DefaultResource);
                return webserviceResult.GetXML();
            }

            eUserAccountValidationResult result = IsValidUser(db, eUserGroupType.WebServices, UserLogin, UserPassword, out userLogged);
            if (result == eUserAccountValidationResult.UserAuthenticated)
            {
                // The user's culture is used only for the UnknownEntity message; the other result
                // codes below use the default resource.
                ResourceTools.cResource rsCompany = new ResourceTools.cResource(userLogged.Culture);
                GeneralConfiguration generalConfiguration = db.GeneralConfigurations.First();

                try
                {
                    ValleBex.Company currentCompany = Global.GetCompanyFromCode(this.Database, CompanyCode);

                    cApplicationInfo applicationInfo;
                    if (currentCompany.Number == 0 && currentCompany.LicenseCompanyID != null)
                    {
                        applicationInfo = new cApplicationInfo(currentCompany.LicenseCompanyID.Value, true);
                    }
                    else
                    {
                        applicationInfo = new cApplicationInfo(currentCompany.ID, false);
                    }

                    // Denied license and denied permission return at once, so these outcomes are
                    // not written to the event log.
                    if (!applicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.WebServicesEntities))
                    {
                        webserviceResult.SetResultCode(eResultCode.LicenseNotAvailable, ResourceTools.DefaultResource);
                        return webserviceResult.GetXML();
                    }

                    BFUser usersBusinessFunctions = new BFUser(db);
                    // The permission is checked for the method passed in, which is why the country
                    // variant is governed by the tax payer ID permission.
                    if (!usersBusinessFunctions.HasAccessToWebserviceMethod(userLogged.UserGroupID, webserviceMethod))
                    {
                        webserviceResult.SetResultCode(eResultCode.InvalidUserAuthenticationOrAccessDenied, ResourceTools.DefaultResource);
                        return webserviceResult.GetXML();
                    }

                    // A country code that does not resolve leaves entityCountryID at 0, so the
                    // search then matches the tax payer ID in any country; e.g. an unknown code
                    // behaves like the plain tax payer lookup.
                    if (!string.IsNullOrEmpty(entityCountryCode))
                    {
                        Country entityCountry = new BFCountry(db).GetCountryFromCode(entityCountryCode);
                        if (entityCountry != null)
                        {
                            entityCountryID = entityCountry.ID;
                        }
                    }

                    // Only active entities match, by code when entityCode is above 0 or by tax
                    // payer ID when it is non-empty, and with both left at their defaults nothing
                    // can match; if several active entities share a tax payer ID, FirstOrDefault
                    // returns one with no ordering applied.
                    entity = db.Entities.Where(e => e.IsActive && ((entityCode > 0 && e.Code == entityCode) || (entityTaxPayerID.Length > 0 && e.TaxPayerID == entityTaxPayerID)) && (entityCountryID == 0 || e.CountryID == entityCountryID)).FirstOrDefault();
                    if (entity != null)
                    {
                        webserviceResult.Entity = new cEntity(entity);
                        // Extra addresses are read in a separate query ordered by Designation and
                        // appended after the entity itself is mapped.
                        foreach (EntityAddress entityAddress in db.EntityAddresses.Where(ea => ea.EntityID == entity.ID).OrderBy(ea => ea.Designation))
                        {
                            webserviceResult.Entity.listAditionalAddress.Add(new cEntityAddress(entityAddress));
                        }
                    }
                    else
                    {
                        // Not finding an entity only sets a result code; neither stringId nor
                        // errorMessage is set, so nothing is logged.
                        webserviceResult.SetResultCode(eResultCode.UnknownEntity, rsCompany);
                    }
                }
                catch (Exception e)
                {
                    errorMessage = e.Message;
                    if (e.InnerException != null)
                    {
                        errorMessage = errorMessage + Environment.NewLine + e.InnerException.Message;
                    }
                    // The combined message goes both into the result for the caller and into
                    // errorMessage so the call is logged.
                    webserviceResult.SetResultCode(eResultCode.Exception, errorMessage);
                }
            }
            else
            {
                // A failed login is logged with its designation while the caller receives the
                // generic authentication-or-access-denied code.
                stringId = GetUserAccountValidationResultDesignation(result);
                webserviceResult.SetResultCode(eResultCode.InvalidUserAuthenticationOrAccessDenied, ResourceTools.DefaultResource);
            }

            // Only failed logins and exceptions reach this log; successful lookups leave both
            // strings empty.
            if (!string.IsNullOrEmpty(stringId) || !string.IsNullOrEmpty(errorMessage))
            {
                db.EventLogs.InsertOnSubmit(new EventLog()
                {
                    UserAccountID = userLogged?.ID,
                    OSDateTime = DateTime.Now,
                    ApplicationDate = DateTime.Now,
                    Body = (!string.IsNullOrEmpty(stringId)) ? stringId : errorMessage,
                    Subject = ResourceTools.DefaultResource.GetString(OptionResourceID),
                    LogType = (success) ? (short)LogTools.eType.WebserviceCallInformation : (short)LogTools.eType.WebserviceCallError
                });
                // Runs outside the try, so a failure here escapes to the public wrapper, which
                // returns it as an Exception result.
                db.SubmitChanges();
            }

            return webserviceResult.GetXML();
        }

        /// <summary>
        /// GetEntitiesByName
        /// </summary>
        /// <param name="CompanyCode">Company code</param>
        /// <param name="UserLogin">User login</param>
        /// <param name="UserPassword">User password</param>
        /// <param name="EntityName">Entity name</param>
        /// <param name="MaximumResults">Maximum entities to retrieve</param>
        /// <returns>cGetEntityByNameResult object</returns>
        [WebMethod]
        public string GetEntitiesByName(string CompanyCode, string UserLogin, string UserPassword, string EntityName, int MaximumResults)
        {
            try
            {
                return GetEntitiesByNameInternal(CompanyCode, UserLogin, UserPassword, EntityName, MaximumResults);
            }
            catch (Exception e)
            {
                // Exceptions escaping the internal method, including a failed log write, become an
                // Exception result built through WithCode.
                return new cGetEntityByNameResult().WithCode(eResultCode.Exception, e.Message).GetXML();
            }
        }

        /// <summary>
        /// Internal function used by GetEntitiesByName (deconstructed for the sake of readbality)
        /// </summary>
        /// <param name="CompanyCode">Company code</param>
        /// <param name="UserLogin">User login</param>
        /// <param name="UserPassword">User password</param>
        /// <param name="EntityName">Entity name</param>
        /// <param name="MaximumResults">Maximum entities to retrieve</param>
        /// <returns>cGetEntityByNameResult object in xml string format</returns>
        private string GetEntitiesByNameInternal(string CompanyCode, string UserLogin, string UserPassword, string EntityName, int MaximumResults)
        {
            UserAccount userLogged = null;
            // Same gate sequence as GetEntityInternal, but with the GetEntitiesByName permission
            // and its own result type.
            DorneTiaDataContext db = Global.GetDatabaseFromCompanyCode(this.Database, CompanyCode);
            string stringId = "";
            string errorMessage = "";
            cGetEntityByNameResult webserviceResult = new cGetEntityByNameResult();
            bool success = false;

            InitializeGlobalVariables();

            if (db == null)
            {
                // Invalid company and denied IP return without logging, since no user has been
                // checked yet.
                webserviceResult.SetResultCode(eResultCode.InvalidCompany, ResourceTools.DefaultResource);
                return webserviceResult.GetXML();
            }

            //IP Authentication
            if (!ValidateIPAccess(db))
            {
                webserviceResult.SetResultCode(eResultCode.AccessDenied, ResourceTools.DefaultResource);
                return webserviceResult.GetXML();
            }

            eUserAccountValidationResult result = IsValidUser(db, eUserGroupType.WebServices, UserLogin, UserPassword, out userLogged);
            if (result == eUserAccountValidationResult.UserAuthenticated)
            {
                // The user's culture is used only for the UnknownEntity message below.
                ResourceTools.cResource rsCompany = new ResourceTools.cResource(userLogged.Culture);
                GeneralConfiguration generalConfiguration = db.GeneralConfigurations.First();

                try
                {
                    ValleBex.Company currentCompany = Global.GetCompanyFromCode(this.Database, CompanyCode);
                    
                    cApplicationInfo applicationInfo;
                    if (currentCompany.Number == 0 && currentCompany.LicenseCompanyID != null)
                    {
                        applicationInfo = new cApplicationInfo(currentCompany.LicenseCompanyID.Value, true);
                    }
                    else
                    {
                        applicationInfo = new cApplicationInfo(currentCompany.ID, false);
                    }

                    // License and permission refusals return directly and are not logged.
                    if (!applicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.WebServicesEntities))
                    {
                        webserviceResult.SetResultCode(eResultCode.LicenseNotAvailable, ResourceTools.DefaultResource);
                        return webserviceResult.GetXML();
                    }

                    BFUser usersBusinessFunctions = new BFUser(db);
                    if (!usersBusinessFunctions.HasAccessToWebserviceMethod(userLogged.UserGroupID, eWebserviceMethod.GetEntitiesByName))
                    {
                        webserviceResult.SetResultCode(eResultCode.InvalidUserAuthenticationOrAccessDenied, ResourceTools.DefaultResource);
                        return webserviceResult.GetXML();
                    }

                    // A substring match on the name among active entities, sorted by name so a
                    // limited result returns the first names in that order.
                    IOrderedQueryable<Entity> entities = db.Entities.Where(e => e.IsActive && e.Name.Contains(EntityName)).OrderBy(e => e.Name);
                    // Any runs one query to tell "none found" apart, and the list below runs a
                    // second one.
                    if (entities.Any())
                    {
                        List<Entity> listEntities = null;
                        // MaximumResults of 0 or less means no limit; e.g. 5 returns the first
                        // five matching entities by name.
                        if (MaximumResults > 0)
                        {
                            listEntities = entities.Take(MaximumResults).ToList();
                        }
                        else
                        {
                            listEntities = entities.ToList();
                        }

                        foreach (Entity entity in listEntities)
                        {
                            // Only the entity itself is mapped; unlike the single lookup, no
                            // additional addresses are loaded.
                            webserviceResult.listEntities.Add(new cEntity(entity));
                        }
                    }
                    else
                    {
                        // No match only sets UnknownEntity; nothing is logged for it.
                        webserviceResult.SetResultCode(eResultCode.UnknownEntity, rsCompany);
                    }
                }
                catch (Exception e)
                {
                    errorMessage = e.Message;
                    if (e.InnerException != null)
                    {
                        errorMessage = errorMessage + Environment.NewLine + e.InnerException.Message;
                    }
                    // The exception text is returned in the result and kept in errorMessage so the
                    // call is logged.
                    webserviceResult.SetResultCode(eResultCode.Exception, errorMessage);
                }
            }
            else
            {
                // The failed login is logged with its designation while the caller gets the
                // generic authentication-or-access-denied code.
                stringId = GetUserAccountValidationResultDesignation(result);
                webserviceResult.SetResultCode(eResultCode.InvalidUserAuthenticationOrAccessDenied, ResourceTools.DefaultResource);
            }

            if (!string.IsNullOrEmpty(stringId) || !string.IsNullOrEmpty(errorMessage))
            {
                // Logged under the GetEntitiesByName subject, with the login designation taking
                // precedence over an exception message in the body.
                db.EventLogs.InsertOnSubmit(new EventLog()
                {
                    UserAccountID = userLogged?.ID,
                    OSDateTime = DateTime.Now,
                    ApplicationDate = DateTime.Now,
                    Body = (!string.IsNullOrEmpty(stringId)) ? stringId : errorMessage,
                    Subject = ResourceTools.DefaultResource.GetString("WebServiceGetEntitiesByName"),
                    LogType = (success) ? (short)LogTools.eType.WebserviceCallInformation : (short)LogTools.eType.WebserviceCallError
                });
                db.SubmitChanges();
            }

            // Returned on every path that passed the early checks, whether entities were found,
            // none matched or an exception was caught.
            return webserviceResult.GetXML();
        }
    }
}
