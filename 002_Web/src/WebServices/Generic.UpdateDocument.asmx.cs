/*
 * Updates a few header fields of one existing document, which is found either by an external
 * identification or by document type, year, number and optional entity, and returns the result as
 * XML. The request first passes a chain of checks: company database, caller IP, user credentials,
 * XSD schema, license and method permission. Each check that fails sets its result code and ends
 * the request. Inside the try block, the lookups share one result object, and any failed lookup
 * stops the later steps. The changed fields are then committed, and any exception is turned into
 * an Exception result. The event log gets a row only when the user check, the schema check or the
 * try block produced error text.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;
using System.Web;
using System.Web.Services;
using System.Xml;
using System.Data;

namespace Web.WebServices
{
    public partial class Generic : System.Web.Services.WebService
    {
        #region UpdateDocumentInfo

        /// <summary>
        /// Ends with result.GetXML() on every path shown. Failures inside the try block are
        /// reported through the result code instead of leaving the method as exceptions.
        /// </summary>
        [WebMethod]
        public string UpdateDocumentInfo(string CompanyCode, string UserLogin, string UserPassword, string Winmax4UpdateDocumentInfoRQXML)
        {
            // Used for the schema validation and for every value read from the request. Its
            // formatted error text becomes the message when the schema check fails.
            XMLTools xt = new XMLTools();
            DorneTia.UserAccount userAccount = null;
            // Resolved before any other check. A null database ends the request with
            // InvalidCompany before credentials are even looked at.
            DorneTia.DorneTiaDataContext companyDatabase = Global.GetDatabaseFromCompanyCode(Database, CompanyCode);
            //
            string errorDesignation = "";
            string itemErrorDesignation = "";
            //
            cDocumentInfoResult result = new cDocumentInfoResult();
            // Becomes true only after SubmitChanges succeeds on the update path. It chooses
            // between the information and error log types.
            bool successfulOperation = false;

            InitializeGlobalVariables();

            if (companyDatabase == null)
            {
                // The early returns use DefaultResource because no user culture is known yet.
                result.SetResultCode(eResultCode.InvalidCompany, ResourceTools.DefaultResource, "");
                return result.GetXML();
            }

            if (!ValidateIPAccess(companyDatabase))
            {
                result.SetResultCode(eResultCode.AccessDenied, ResourceTools.DefaultResource, "");
                return result.GetXML();
            }

            // The out userAccount is used on the Valid path. The log row at the end turns a null
            // account into a null UserAccountID.
            eUserAccountValidationResult userAccountValidationResult = IsValidUser(companyDatabase, eUserGroupType.WebServices, UserLogin, UserPassword, out userAccount);
            if (userAccountValidationResult == eUserAccountValidationResult.Valid)
            {
                // The XML is checked against the XSD before LoadXml runs further down, so only
                // schema-valid text is ever parsed and read.
                if (xt.Validate(eXMLValidationContentType.XMLContent, Winmax4UpdateDocumentInfoRQXML, Global.Path.Disk.XSD.UpdateDocumentInfoRQ, false, null))
                {
                    DorneTia.GeneralConfiguration generalConfiguration = companyDatabase.GeneralConfigurations.First();

                    try
                    {
                        ValleBex.Company company = Global.GetCompanyFromCode(this.Database, CompanyCode);
                        // First throws when the company's CountryID has no match. The catch turns
                        // that into an Exception result.
                        DorneTia.Country country = companyDatabase.Countries.Where(c => c.ID == company.CountryID).First();

                        // Culture
                        string companyCulture = Global.GetDefaultCulture();
                        // The culture is chosen in this order: user culture, then company culture,
                        // then the global default. For example, if the user culture is empty and
                        // the company culture is "pt-PT", messages use pt-PT.
                        if (!string.IsNullOrEmpty(company.Culture))
                        {
                            companyCulture = company.Culture;
                        }
                        ResourceTools.cResource culture = null;
                        if (!string.IsNullOrEmpty(userAccount.Culture))
                        {
                            culture = new ResourceTools.cResource(userAccount.Culture);
                        }
                        else
                        {
                            culture = new ResourceTools.cResource(companyCulture);
                        }

                        // Discover if the license is set for the company or the virtual company
                        cApplicationInfo applicationInfo = null;
                        // A company with Number 0 and a LicenseCompanyID reads its license from
                        // that other company, with the flag set to true. All other companies use
                        // their own ID.
                        if (company.Number == 0 && company.LicenseCompanyID != null)
                        {
                            applicationInfo = new cApplicationInfo((int)company.LicenseCompanyID, true);
                        }
                        else
                        {
                            applicationInfo = new cApplicationInfo(company.ID, false);
                        }
                        if (!applicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.WebServicesDocuments))
                        {
                            // This is caught below, reported as an Exception result with the
                            // localized text, and written to the event log.
                            throw new Exception(culture.GetString("WSResultLicenseNotAvailable"));
                        }

                        Web.BusinessFunctions.BFUser bfUser = new BusinessFunctions.BFUser(companyDatabase);
                        // This return happens inside the try block before any error text is
                        // stored, so no event log row is written for a missing method permission.
                        if (!bfUser.HasAccessToWebserviceMethod(userAccount.UserGroupID, eWebserviceMethod.UpdateDocumentInfo))
                        {
                            result.SetResultCode(eResultCode.InvalidUserAuthenticationOrAccessDenied, ResourceTools.DefaultResource, "");
                            return result.GetXML();
                        }

                        XmlDocument xmlXMLDocument = new XmlDocument();
                        xmlXMLDocument.LoadXml(Winmax4UpdateDocumentInfoRQXML);

                        XmlNode xmlXMLDocumentInfo = xmlXMLDocument.DocumentElement;

                        // Vars
                        int? documentTypeID = null;
                        string documentNumber = "";
                        long? documentNumberPartNumber = null;
                        string documentNumberPartSerial = "";
                        int? documentYear = null;

                        int? entityID = null;

                        // A non-empty ExternalIdentification skips all the parsing of type,
                        // number, year and entity, and the document is then looked up by that
                        // value alone.
                        string externalIdentification = xt.GetString(xmlXMLDocumentInfo, "ExternalIdentification");
                        if (string.IsNullOrEmpty(externalIdentification))
                        {
                            // Document type
                            if (result.ResultCode == eResultCode.OK)
                            {
                                string documentTypeCode = xt.GetString(xmlXMLDocumentInfo, "DocumentTypeCode");
                                // SingleOrDefault gives null when no type has this code. It throws
                                // when several do, and the catch reports that as an Exception
                                // result.
                                DorneTia.DocumentType documentType = companyDatabase.DocumentTypes.Where(dt => dt.Code == documentTypeCode).SingleOrDefault();
                                if (documentType != null)
                                {
                                    documentTypeID = documentType.ID;
                                }
                            }
                            // After this point, the later blocks guarded by an OK result code only
                            // run when a document type was found.
                            if (documentTypeID == null)
                            {
                                result.SetResultCode(eResultCode.UnknownDocumentType, culture, "");
                            }

                            // Document number
                            if (result.ResultCode == eResultCode.OK)
                            {
                                // A full DocumentNumber takes precedence over the part values. The
                                // part number and serial are read only when it is empty. For
                                // example, an empty DocumentNumber with part number 15 and serial
                                // "A" leads to the part-based lookup below.
                                documentNumber = xt.GetString(xmlXMLDocumentInfo, "DocumentNumber");
                            }
                            if (result.ResultCode == eResultCode.OK && string.IsNullOrEmpty(documentNumber))
                            {
                                documentNumberPartNumber = xt.GetLong(xmlXMLDocumentInfo, "DocumentNumberPartNumber");
                            }
                            if (result.ResultCode == eResultCode.OK && string.IsNullOrEmpty(documentNumber))
                            {
                                documentNumberPartSerial = xt.GetString(xmlXMLDocumentInfo, "DocumentNumberPartSerial");
                            }

                            // Document year
                            if (result.ResultCode == eResultCode.OK)
                            {
                                // The year may stay null when the element holds no integer. The
                                // lookup receives it as given.
                                documentYear = xt.GetInt(xmlXMLDocumentInfo, "DocumentYear");
                            }

                            // Entity
                            if (result.ResultCode == eResultCode.OK && xt.ExistsElement(xmlXMLDocumentInfo, "EntityCode"))
                            {
                                DorneTia.Entity entity = null;
                                int? entityCode = xt.GetInt(xmlXMLDocumentInfo, "EntityCode");
                                if (entityCode != null && entityCode != 0)
                                {
                                    entity = companyDatabase.Entities.Where(e => e.Code == entityCode).SingleOrDefault();
                                }
                                if (entity != null)
                                {
                                    entityID = entity.ID;
                                }
                                else if (entityCode != null && entityCode != 0)
                                {
                                    result.SetResultCode(eResultCode.UnknownEntity, culture, "");
                                }
                            }
                        }

                        if (result.ResultCode == eResultCode.OK)
                        {
                            Web.BusinessFunctions.BFDocument bfDocument = new Web.BusinessFunctions.BFDocument(companyDatabase, null);
                            DorneTia.DocumentHeader documentHeader = null;
                            if (string.IsNullOrEmpty(externalIdentification))
                            {
                                // The part-based overload is used only when a part number was
                                // read. Otherwise the string overload gets documentNumber, which
                                // can be empty.
                                if (documentNumberPartNumber != null)
                                {
                                    documentHeader = bfDocument.GetDocument((int)documentTypeID, documentYear, (long)documentNumberPartNumber, documentNumberPartSerial, entityID);
                                }
                                else
                                {
                                    documentHeader = bfDocument.GetDocument((int)documentTypeID, documentYear, documentNumber, entityID);
                                }
                            }
                            else
                            {
                                documentHeader = bfDocument.GetDocument(externalIdentification);
                            }
                            if (documentHeader != null)
                            {
                                Web.BusinessFunctions.BFDocumentType bfDocumentType = new Web.BusinessFunctions.BFDocumentType(companyDatabase);
                                // These are the document type IDs the user's group may access
                                // normally. A document of any other type gives an access-denied
                                // code, not DocumentNotFound.
                                var documentTypeIDsAccess = bfDocumentType.GetListDocumentTypeIDsAccess(userAccount.UserGroupID, eAccessType.Normal, false, null, null, null);
                                if (documentTypeIDsAccess.Contains(documentHeader.DocumentTypeID))
                                {
                                    // DeliveryDate changes only when the element is present.
                                    // Leaving it out keeps the stored date.
                                    if (xt.ExistsElement(xmlXMLDocumentInfo, "Header/DeliveryDate"))
                                    {
                                        documentHeader.DeliveryDate = xt.GetDateTime(xmlXMLDocumentInfo, "Header/DeliveryDate");
                                    }

                                    // The code is upper-cased before the comparison, so "cash" and
                                    // "CASH" match the same condition. An empty code leaves the
                                    // condition unchanged, and an unknown code throws and becomes
                                    // an Exception result.
                                    string paymentConditionCode = xt.GetString(xmlXMLDocumentInfo, "Header/PaymentConditionCode").ToUpper();
                                    if (!string.IsNullOrEmpty(paymentConditionCode))
                                    {
                                        DorneTia.PaymentCondition paymentCondition = companyDatabase.PaymentConditions.Where(pc => pc.PaymentConditionCode == paymentConditionCode).SingleOrDefault();
                                        if (paymentCondition != null)
                                        {
                                            documentHeader.PaymentConditionID = paymentCondition.ID;
                                        }
                                        else
                                        {
                                            throw new Exception("Invalid payment condition code");
                                        }
                                    }

                                    // The authorization fields are applied only to sale documents.
                                    // For other transaction types those elements are read from
                                    // nowhere and silently ignored.
                                    if (documentHeader.TransactionType == (byte)eTransactionType.Sale)
                                    {
                                        bool updateAuthorizationChange = false;
                                        if (xt.ExistsElement(xmlXMLDocumentInfo, "Header/AuthorizationStatus"))
                                        {
                                            eDocumentAuthorizationStatus authorizationStatus;
                                            // Enum.TryParse accepts member names and also numeric
                                            // text. Text it cannot parse is skipped without an
                                            // error and does not mark a change.
                                            if (System.Enum.TryParse<eDocumentAuthorizationStatus>(xt.GetString(xmlXMLDocumentInfo, "Header/AuthorizationStatus"), out authorizationStatus))
                                            {
                                                documentHeader.AuthorizationStatus = (byte)authorizationStatus;
                                                updateAuthorizationChange = true;
                                            }
                                        }
                                        if (xt.ExistsElement(xmlXMLDocumentInfo, "Header/AuthorizationDescription"))
                                        {
                                            documentHeader.AuthorizationDescription = xt.GetString(xmlXMLDocumentInfo, "Header/AuthorizationDescription");
                                            updateAuthorizationChange = true;
                                        }
                                        // The change date and user are stamped when either the
                                        // status or the description was applied. Both are stamped
                                        // together.
                                        if (updateAuthorizationChange)
                                        {
                                            documentHeader.AuthorizationChangeDate = DateTime.Now;
                                            documentHeader.AuthorizationChangeUserAccountID = userAccount.ID;
                                        }
                                    }

                                    // Writes every tracked change on the context. This includes
                                    // the delivery date, the payment condition and the
                                    // authorization fields set above.
                                    companyDatabase.SubmitChanges();

                                    successfulOperation = true;
                                }
                                else
                                {
                                    // The document exists but its type is outside the user's
                                    // access list, and the result records this.
                                    result.SetResultCode(eResultCode.InvalidUserAuthenticationOrAccessDenied, culture, "");
                                }
                            }
                            else
                            {
                                result.SetResultCode(eResultCode.DocumentNotFound, culture, "");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The outer message and any inner message are joined with a newline. The
                        // joined text becomes both the result message and the log body.
                        itemErrorDesignation = ex.Message;
                        if (ex.InnerException != null)
                        {
                            itemErrorDesignation += System.Environment.NewLine + ex.InnerException.Message;
                        }
                        result.SetResultCode(eResultCode.Exception, itemErrorDesignation);
                        // Reloads each entity listed in the change set's Updates from the
                        // database, overwriting the values that were changed in memory.
                        companyDatabase.Refresh(System.Data.Linq.RefreshMode.OverwriteCurrentValues, companyDatabase.GetChangeSet().Updates);
                    }
                }
                else
                {
                    // A schema failure skips the try block entirely, and the validator's formatted
                    // text is logged.
                    itemErrorDesignation = xt.GetFormattedError();
                    result.SetResultCode(eResultCode.InvalidSchema, itemErrorDesignation);
                }
            }
            else
            {
                // The detailed validation text goes only to the event log. The response carries
                // only the generic access-denied code.
                errorDesignation = GetUserAccountValidationResultDesignation(userAccountValidationResult);
                result.SetResultCode(eResultCode.InvalidUserAuthenticationOrAccessDenied, ResourceTools.DefaultResource, "");
            }

            // A row is written only when error text was gathered. Results such as DocumentNotFound
            // or UnknownEntity set no text and so leave no log row.
            if (!string.IsNullOrEmpty(errorDesignation) || !string.IsNullOrEmpty(itemErrorDesignation))
            {
                // The body prefers the user-validation text over the item error text. The subject
                // always comes from the default resource.
                companyDatabase.EventLogs.InsertOnSubmit(
                    new DorneTia.EventLog
                    {
                        OSDateTime = DateTime.Now,
                        Body = !string.IsNullOrEmpty(errorDesignation) ? errorDesignation : itemErrorDesignation,
                        Subject = ResourceTools.DefaultResource.GetString("WebserviceMethodDocumentInfo"),
                        LogType = successfulOperation ? (short)LogTools.eType.WebserviceCallInformation : (short)LogTools.eType.WebserviceCallError,
                        UserAccountID = (userAccount == null) ? (int?)null : userAccount.ID,
                        ApplicationDate = DateTime.Now
                    });
                // This second SubmitChanges runs on the same context as the update; pending header
                // changes from a failed request were reverted in the catch, so only the log row
                // is written.
                companyDatabase.SubmitChanges();
            }

            // Every path that reaches this point returns the same result object as XML, whether it
            // ended in success or in any of the error codes.
            return result.GetXML();
        }

        #endregion
    }
}
