/*
 * Two web methods run the same request pipeline: find the company's database from CompanyCode,
 * check the caller's IP, authenticate a web-services user, validate the request XML against its
 * XSD, then inside a try block check the company licence and the user group's right to the method
 * before doing the work. GetDateOfFirstDocumentNotLiquidated returns the earliest-dated matching
 * document of one entity whose Total differs from TotalLiquidated; DocumentInfo locates one
 * document and returns it exported as XML through an out parameter. Each stage writes its outcome
 * into a result object whose code gates the later stages, and that object is returned as XML. An
 * authentication failure designation, or any exception, schema or export message, is written to
 * EventLogs just before the return.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.SqlClient;
using System.Xml;
using System.Linq;
using System.Web;
using System.Web.Services;

using ValleBex;
using Web.BusinessFunctions;
using DorneTia;
using System.ServiceModel.Dispatcher;

namespace Web
{
    namespace WebServices
    {
        public partial class Generic : System.Web.Services.WebService
        {
            /// <summary>
            /// Returns the result XML; when the request names an existing entity and no step fails,
            /// the code is OK even if no document matches, and the caller tells the two apart by
            /// whether DocumentNotLiquidated is present.
            /// </summary>
            [WebMethod]
            public string GetDateOfFirstDocumentNotLiquidated(string CompanyCode, string UserLogin, string UserPassword, string RequestXML)
            {
                XMLTools XMLTools = new XMLTools();
                UserAccount UserAccount = null;
                DorneTiaDataContext Database;
                // These two strings decide the closing EventLogs write: either being non-empty
                // causes a log row, with the designation preferred as its body.
                string UserAccountValidationResultDesignation = "";
                string ExceptionMessage = "";
                cGetDateOfFirstDocumentNotLiquidatedResult Result = new cGetDateOfFirstDocumentNotLiquidatedResult();
                bool WebMethodExecutionCompletedSuccessfully = false;

                InitializeGlobalVariables();

                // A null database means the company code did not resolve; only InvalidCompany is
                // set, and the closing log is skipped because both message strings are still
                // empty, so the null Database is never used there.
                Database = Global.GetDatabaseFromCompanyCode(this.Database, CompanyCode);
                if (Database == null)
                {
                    // The default resource is used for early failures because no user, and so no
                    // user culture, is known yet.
                    Result.SetResultCode(eResultCode.InvalidCompany, ResourceTools.DefaultResource);
                }
                else
                {
                    if (!ValidateIPAccess(Database))
                    {
                        Result.SetResultCode(eResultCode.AccessDenied, ResourceTools.DefaultResource);
                    }
                    else
                    {
                        // UserAccount is filled through the out parameter; only NoErrors lets the
                        // request go on, and later steps read UserAccount.Culture and UserGroupID
                        // from it.
                        eUserAccountValidationResult UserAccountValidationResult = IsValidUser(Database, eUserGroupType.WebServices, UserLogin, UserPassword, out UserAccount);
                        if (UserAccountValidationResult == eUserAccountValidationResult.NoErrors)
                        {
                            // Schema validation runs before LoadXml, so the element reads below
                            // can rely on the request's structure as the XSD defines it.
                            if (XMLTools.Validate(eXMLValidationContentType.XMLContent, RequestXML, Global.Path.Disk.XSD.GetDateOfFirstDocumentNotLiquidatedRQ))
                            {
                                // From here on, messages are localised to the authenticated user's
                                // culture.
                                ResourceTools.cResource Resource = new ResourceTools.cResource(UserAccount.Culture);
                                DorneTia.GeneralConfiguration GeneralConfiguration = Database.GeneralConfigurations.First();
                                try
                                {
                                    cGetDateOfFirstDocumentNotLiquidatedWSRules WSRules = new cGetDateOfFirstDocumentNotLiquidatedWSRules();
                                    Company Company = Global.GetCompanyFromCode(this.Database, CompanyCode);
                                    cApplicationInfo OwnerApplication = null;
                                    // Number 0 with a LicenseCompanyID set takes the licence from
                                    // LicenseCompanyID (second argument true); any other company
                                    // uses its own ID (second argument false). Example: Number 0,
                                    // LicenseCompanyID 7 gives cApplicationInfo(7, true).
                                    if (Company.Number == 0 && Company.LicenseCompanyID != null)
                                    {
                                        OwnerApplication = new cApplicationInfo((int)Company.LicenseCompanyID, true);
                                    }
                                    else
                                    {
                                        OwnerApplication = new cApplicationInfo(Company.ID, false);
                                    }
                                    if (!OwnerApplication.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.WebServicesDocuments))
                                    {
                                        // The thrown exception is caught below, so the caller
                                        // receives an Exception result carrying this localised
                                        // text and the text is also logged.
                                        throw new Exception(Resource.GetString("WSResultLicenseNotAvailable"));
                                    }

                                    if (!(new BFUser(Database).HasAccessToWebserviceMethod(UserAccount.UserGroupID, eWebserviceMethod.GetDateOfFirstDocumentNotLiquidated)))
                                    {
                                        Result.SetResultCode(eResultCode.InvalidUserAuthenticationOrAccessDenied, ResourceTools.DefaultResource);
                                        // This early return leaves the method before the closing
                                        // EventLogs write, so a denied method right is not logged.
                                        return Result.GetXML();
                                    }

                                    XmlDocument RequestXMLDocument = new XmlDocument();
                                    RequestXMLDocument.LoadXml(RequestXML);
                                    XmlNode RequestRootNode = RequestXMLDocument.DocumentElement;

                                    int? EntityCode = null;
                                    // A missing, zero or negative EntityCode leaves entity null,
                                    // which later yields UnknownEntity; for example EntityCode 0
                                    // never reaches the lookup.
                                    EntityCode = XMLTools.GetInt(RequestRootNode, "EntityCode");

                                    WSRules.entity = null;
                                    if (EntityCode != null && EntityCode > 0)
                                    {
                                        WSRules.entity = new BFEntity(Database, null).GetEntityFromCode((int)EntityCode);
                                    }

                                    string EntityTypeText = "";
                                    EntityTypeText = XMLTools.GetString(RequestRootNode, "EntityType");
                                    WSRules.entityType = null;
                                    eEntityType tmpRefEntityType;
                                    if (!(string.IsNullOrEmpty(EntityTypeText)))
                                    {
                                        // Text that Enum.TryParse cannot read leaves entityType
                                        // null, so that filter is dropped rather than failing the
                                        // request; numeric text such as "2" parses as well as
                                        // member names.
                                        if (Enum.TryParse(EntityTypeText, out tmpRefEntityType)) WSRules.entityType = tmpRefEntityType;
                                    }

                                    int? WarehouseCode = null;
                                    WarehouseCode = XMLTools.GetInt(RequestRootNode, "WarehouseCode");
                                    WSRules.warehouse = null;
                                    if (WarehouseCode != null && WarehouseCode > 0)
                                    {
                                        // An unknown warehouse code sets UnknownWarehouse, which
                                        // makes the ResultCode check below skip the query.
                                        WSRules.warehouse = new BFWarehouse(Database).GetWarehouseFromCode((int)WarehouseCode);
                                        if (WSRules.warehouse == null)
                                        {
                                            Result.SetResultCode(eResultCode.UnknownWarehouse, Resource);
                                        }
                                    }


                                    // An absent element is read as "", and an empty type means no
                                    // transaction-type filter is added.
                                    WSRules.currentAccountTransactionType = BFImportExport.GetCurrentAccountTransactionTypeFromText(XMLTools.GetString(RequestRootNode, "CurrentAccountTransactionType", ""), "");


                                    // The query runs only if no earlier step changed the result
                                    // code, which so far only the warehouse lookup can do.
                                    if (Result.ResultCode == eResultCode.OK)
                                    {
                                        // The base query keeps documents with TransactionType 0
                                        // that are not deleted, not cancelled and closed, have
                                        // InternalType 0 or 6, belong to the entity and have Total
                                        // different from TotalLiquidated; each optional filter
                                        // below narrows it further.
                                        if (WSRules.entity != null)
                                        {
                                            //Documentos por liquidar
                                            IQueryable<DocumentHeader> iqDocumentHeaders = Database.DocumentHeaders.Where(dh => (dh.TransactionType == 0) && (dh.IsDeleted == false) && (dh.IsCanceled == false) && (dh.IsClosed == true) && ((dh.InternalType == 0) || (dh.InternalType == 6)) && (dh.EntityID == WSRules.entity.ID) && (dh.Total != dh.TotalLiquidated));

                                            if (WSRules.entityType != null)
                                            {
                                                // The enum value is narrowed through byte before the
                                                // comparison, so the column is compared with a value
                                                // in the 0 to 255 range.
                                                iqDocumentHeaders = iqDocumentHeaders.Where(dh => (dh.EntityType == (int)((byte)(((int)WSRules.entityType)))));
                                            }
                                            if (WSRules.warehouse != null)
                                            {
                                                // The lambdas capture WSRules fields; with LINQ to
                                                // SQL they are read when the query is translated at
                                                // FirstOrDefault, not when Where is called.
                                                iqDocumentHeaders = iqDocumentHeaders.Where(dh => dh.SourceWarehouseID == WSRules.warehouse.ID);
                                            }
                                            if (!string.IsNullOrEmpty(WSRules.currentAccountTransactionType))
                                            {
                                                iqDocumentHeaders = iqDocumentHeaders.Where(dh => dh.CurrentAccountTransactionType == WSRules.currentAccountTransactionType);
                                            }

                                            // Ascending DocumentDate with FirstOrDefault gives the
                                            // oldest match or null; among documents sharing the
                                            // earliest date the query sets no order.
                                            var FirstDocumentHeader = iqDocumentHeaders.OrderBy(dh => dh.DocumentDate).FirstOrDefault();
                                            if(FirstDocumentHeader != null)
                                            {
                                                Result.DocumentNotLiquidated = new cDocumentNotLiquidated(FirstDocumentHeader);
                                            }
                                            // OK is set whether or not a document was found; an
                                            // empty result only omits DocumentNotLiquidated.
                                            Result.SetResultCode(eResultCode.OK, Resource);
                                            WebMethodExecutionCompletedSuccessfully = true;
                                        }
                                        else
                                        {
                                            // Reached when EntityCode was missing, not positive,
                                            // or the lookup gave no entity.
                                            Result.SetResultCode(eResultCode.UnknownEntity, Resource);
                                        }
                                    }

                                }
                                catch (Exception Exception)
                                {
                                    // Only one level of InnerException is appended, separated by a
                                    // newline; the combined text goes both to the result and to
                                    // the log.
                                    ExceptionMessage = Exception.Message;
                                    if (Exception.InnerException != null) ExceptionMessage = ExceptionMessage + Environment.NewLine + Exception.InnerException.Message;
                                    Result.SetResultCode(eResultCode.Exception, ExceptionMessage);
                                }

                            }
                            else
                            {
                                // The validator's formatted error becomes the result text and,
                                // through ExceptionMessage, the log body.
                                ExceptionMessage = XMLTools.GetFormattedError();
                                Result.SetResultCode(eResultCode.InvalidSchema, ExceptionMessage);
                            }
                        }
                        else
                        {
                            // The designation goes only to the log; the response carries the
                            // generic authentication code in the default culture.
                            UserAccountValidationResultDesignation = GetUserAccountValidationResultDesignation(UserAccountValidationResult);
                            Result.SetResultCode(eResultCode.InvalidUserAuthenticationOrAccessDenied, ResourceTools.DefaultResource);
                        }
                    }
                }


                if (!(string.IsNullOrEmpty(UserAccountValidationResultDesignation)) || !(string.IsNullOrEmpty(ExceptionMessage)))
                {
                    // LogType is 10 when the success flag was set and 11 otherwise; UserAccountID
                    // stays null when authentication failed before an account was returned.
                    Database.EventLogs.InsertOnSubmit(new EventLog { OSDateTime = DateTime.Now, ApplicationDate = DateTime.Now, Body = ((!(string.IsNullOrEmpty(UserAccountValidationResultDesignation))) ? UserAccountValidationResultDesignation : ExceptionMessage), Subject = ResourceTools.DefaultResource.GetString("WebServiceMethodGetDateOfFirstDocumentNotLiquidated"), LogType = (WebMethodExecutionCompletedSuccessfully ? (short)10 : (short)11), UserAccountID = ((UserAccount == null) ? (int?)null : UserAccount.ID) });
                    Database.SubmitChanges();
                }

                return Result.GetXML();
            }

            /// <summary>
            /// Returns the result XML and hands back the exported document through DocumentXML,
            /// which remains "" unless the export succeeds.
            /// </summary>
            [WebMethod]
            public string DocumentInfo(string CompanyCode, string UserLogin, string UserPassword, string Winmax4DocumentInfoRQXML, out string DocumentXML)
            {
                XMLTools oXMLTools = new XMLTools();
                UserAccount oUserAccount = null;
                DorneTiaDataContext oDatabase;
                string UserAccountValidationResultDesignation = "";
                string ExceptionMessage = "";
                cDocumentInfoResult oResult = new cDocumentInfoResult();
                bool blnWebMethodExecutionCompletedSuccessfully = false;

                // The out parameter is set before any work so every return path, including the
                // early access-denied return, leaves it assigned.
                DocumentXML = "";

                InitializeGlobalVariables();

                oDatabase = Global.GetDatabaseFromCompanyCode(this.Database, CompanyCode);
                if (oDatabase == null)
                {
                    oResult.SetResultCode(eResultCode.InvalidCompany, ResourceTools.DefaultResource);
                }
                else
                {
                    if (!(ValidateIPAccess(oDatabase)))
                    {
                        oResult.SetResultCode(eResultCode.AccessDenied, ResourceTools.DefaultResource);
                    }
                    else
                    {
                        eUserAccountValidationResult UserAccountValidationResult = IsValidUser(oDatabase, eUserGroupType.WebServices, UserLogin, UserPassword, out oUserAccount);
                        if (UserAccountValidationResult == eUserAccountValidationResult.NoErrors)
                        {
                            // Validation against the DocumentInfoRQ schema happens before any
                            // element is read from the request.
                            if (oXMLTools.Validate(eXMLValidationContentType.XMLContent, Winmax4DocumentInfoRQXML, Global.Path.Disk.XSD.DocumentInfoRQ))
                            {

                                // First throws when GeneralConfigurations is empty, and this call
                                // sits outside the try block, so such an exception is not turned
                                // into a result code here; the value is passed to the exporter
                                // below.
                                DorneTia.GeneralConfiguration oGeneralConfiguration = oDatabase.GeneralConfigurations.First();


                                try
                                {

                                    Company Company = Global.GetCompanyFromCode(this.Database, CompanyCode);
                                    // First throws if no country has the company's CountryID,
                                    // which the catch below reports as an Exception result.
                                    CertificationTools.eCertificationCountry oCertificationCountry = CertificationTools.GetCertificationCountry(oDatabase.Countries.Where(c => c.ID == Company.CountryID).First().Code);

                                    // Culture falls back in three steps: user culture, else
                                    // company culture, else the global default; for example an
                                    // empty user culture and company culture "pt-PT" give a
                                    // resource in "pt-PT".
                                    string strCompanyCulture = Global.GetDefaultCulture();
                                    if (!string.IsNullOrEmpty(Company.Culture)) strCompanyCulture = Company.Culture;


                                    ResourceTools.cResource oResource = null;
                                    if (!(string.IsNullOrEmpty(oUserAccount.Culture))) oResource = new ResourceTools.cResource(oUserAccount.Culture); else oResource = new ResourceTools.cResource(strCompanyCulture);

                                    cApplicationInfo oApplicationInfo = null;
                                    if (Company.Number == 0 && Company.LicenseCompanyID != null)
                                    {
                                        oApplicationInfo = new cApplicationInfo((int)Company.LicenseCompanyID, true);
                                    }
                                    else
                                    {
                                        oApplicationInfo = new cApplicationInfo(Company.ID, false);
                                    }
                                    if (!oApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.WebServicesDocuments))
                                    {
                                        throw new Exception(oResource.GetString("WSResultLicenseNotAvailable"));
                                    }

                                    if (!(new BFUser(oDatabase).HasAccessToWebserviceMethod(oUserAccount.UserGroupID, eWebserviceMethod.DocumentInfo)))
                                    {
                                        oResult.SetResultCode(eResultCode.InvalidUserAuthenticationOrAccessDenied, ResourceTools.DefaultResource);
                                        // Returning here skips the closing log, as in the other
                                        // method.
                                        return oResult.GetXML();
                                    }


                                    XmlDocument oRQDocument = new XmlDocument();
                                    oRQDocument.LoadXml(Winmax4DocumentInfoRQXML);
                                    XmlNode oRQRootNode = oRQDocument.DocumentElement;

                                    int? nDocumentTypeID = null;
                                    string strDocumentNumber = "";
                                    long? lngDocumentNumberPartNumber = null;
                                    string strDocumentNumberPartSerial = "";
                                    int? nDocumentYear = null;
                                    int? nEntityID = null;

                                    // When ExternalIdentification is given, every other
                                    // identifying element is ignored and the document is looked up
                                    // by that value alone.
                                    string strExternalIdentification = oXMLTools.GetString(oRQRootNode, "ExternalIdentification");

                                    //Caso contrário tem de conter todos os mínimos
                                    if (string.IsNullOrEmpty(strExternalIdentification))
                                    {

                                        if (oResult.ResultCode == eResultCode.OK)
                                        {
                                            // SingleOrDefault throws if more than one document
                                            // type shares the code, which ends as an Exception
                                            // result; no match leaves nDocumentTypeID null.
                                            string strDocumentTypeCode = oXMLTools.GetString(oRQRootNode, "DocumentTypeCode");
                                            DocumentType oDocumentType = oDatabase.DocumentTypes.Where(dt => dt.Code == strDocumentTypeCode).SingleOrDefault();
                                            if (oDocumentType != null) nDocumentTypeID = oDocumentType.ID;
                                        }
                                        if (nDocumentTypeID == null)
                                        {
                                            // With a null type ID every later step in this branch
                                            // is skipped, so the int cast in the lookup below is
                                            // only reached with a type present.
                                            oResult.SetResultCode(eResultCode.UnknownDocumentType, oResource);
                                        }

                                        if (oResult.ResultCode == eResultCode.OK)
                                        {
                                            // A non-empty DocumentNumber is used as the whole
                                            // number and the two part elements are then not read;
                                            // for example DocumentNumber "A/12" leaves the part
                                            // number null and selects the string overload.
                                            strDocumentNumber = oXMLTools.GetString(oRQRootNode, "DocumentNumber");
                                        }

                                        if ((oResult.ResultCode == eResultCode.OK) && (string.IsNullOrEmpty(strDocumentNumber)))
                                        {
                                            // A part number makes the lookup use the
                                            // number-plus-serial overload; the serial is read
                                            // under the same condition and may stay "".
                                            lngDocumentNumberPartNumber = oXMLTools.GetLong(oRQRootNode, "DocumentNumberPartNumber");
                                        }

                                        if ((oResult.ResultCode == eResultCode.OK) && (string.IsNullOrEmpty(strDocumentNumber)))
                                        {
                                            strDocumentNumberPartSerial = oXMLTools.GetString(oRQRootNode, "DocumentNumberPartSerial");
                                        }

                                        if (oResult.ResultCode == eResultCode.OK)
                                        {
                                            // DocumentYear is optional; null is passed on to the
                                            // lookup as is.
                                            nDocumentYear = oXMLTools.GetInt(oRQRootNode, "DocumentYear");
                                        }


                                        if (oResult.ResultCode == eResultCode.OK)
                                        {
                                            // EntityCode is only considered when the element
                                            // exists; a value of 0 means no entity filter, while a
                                            // non-zero code with no match sets UnknownEntity.
                                            if (oXMLTools.ExistsElement(oRQRootNode, "EntityCode"))
                                            {
                                                Entity oEntity = null;
                                                int? nEntityCode = oXMLTools.GetInt(oRQRootNode, "EntityCode"); ;
                                                // SingleOrDefault throws if several entities share
                                                // the code, which is reported through the catch
                                                // below.
                                                if (nEntityCode != null && nEntityCode != 0) oEntity = oDatabase.Entities.Where(e => e.Code == nEntityCode).SingleOrDefault();
                                                if (oEntity != null)
                                                {
                                                    nEntityID = oEntity.ID;
                                                }
                                                else if (nEntityCode != null && nEntityCode != 0)
                                                {
                                                    oResult.SetResultCode(eResultCode.UnknownEntity, oResource);
                                                }
                                            }
                                        }
                                    }

                                    // Reached with OK only if the type resolved (or an external
                                    // identification was given) and any non-zero entity code
                                    // matched.
                                    if (oResult.ResultCode == eResultCode.OK)
                                    {
                                        BFDocument oBFDocument = new BFDocument(oDatabase, null);
                                        DocumentHeader oDocumentHeader = null;

                                        if (string.IsNullOrEmpty(strExternalIdentification))
                                        {
                                            // The overload is chosen by whether a part number was
                                            // read, which can only happen when DocumentNumber was
                                            // empty.
                                            if (lngDocumentNumberPartNumber != null)
                                            {
                                                oDocumentHeader = oBFDocument.GetDocument((int)nDocumentTypeID, nDocumentYear, (long)lngDocumentNumberPartNumber, strDocumentNumberPartSerial, nEntityID);
                                            }
                                            else
                                            {
                                                oDocumentHeader = oBFDocument.GetDocument((int)nDocumentTypeID, nDocumentYear, strDocumentNumber, nEntityID);
                                            }
                                        }
                                        else
                                        {
                                            oDocumentHeader = oBFDocument.GetDocument(strExternalIdentification);
                                        }

                                        // A null header from any lookup path is reported as
                                        // DocumentNotFound.
                                        if (oDocumentHeader != null)
                                        {
                                            if (!(new BFDocumentType(oDatabase).GetListDocumentTypeIDsAccess(oUserAccount.UserGroupID, eAccessType.Normal, false, null, null, null).Contains(oDocumentHeader.DocumentTypeID)))
                                            {
                                                XmlDocument oDocumentXmlDocument;
                                                // The exporter also writes its message into
                                                // ExceptionMessage, so any text it returns is logged
                                                // at the end, with the success flag choosing LogType
                                                // 10 or 11.
                                                if (new BFImportExport(oDatabase, oGeneralConfiguration, oApplicationInfo, oCertificationCountry).ExportDocumentToXML(oCertificationCountry, oResource.GetString("ApplicationName"), oApplicationInfo.FormattedVersion, oDocumentHeader, out oDocumentXmlDocument, out ExceptionMessage) == eExportDocumentToXMLDocumentResult.AllOk)
                                                {
                                                    // Only on AllOk is the exported document's outer XML
                                                    // copied to the out parameter.
                                                    DocumentXML = oDocumentXmlDocument.OuterXml;
                                                    blnWebMethodExecutionCompletedSuccessfully = true;
                                                }
                                                else
                                                {
                                                    //Erro, isto normalmente não irá acontecer
                                                    oResult.SetResultCode(eResultCode.Exception, oResource, ExceptionMessage);
                                                }
                                            }
                                            else
                                            {
                                                oResult.SetResultCode(eResultCode.InvalidUserAuthenticationOrAccessDenied, oResource);
                                            }
                                        }
                                        else
                                        {
                                            // No document matched the given identification, so
                                            // DocumentXML stays "".
                                            oResult.SetResultCode(eResultCode.DocumentNotFound, oResource);
                                        }
                                    }

                                }
                                catch (Exception Exception)
                                {
                                    ExceptionMessage = Exception.Message;
                                    if (Exception.InnerException != null) ExceptionMessage = ExceptionMessage + Environment.NewLine + Exception.InnerException.Message;
                                    // The result gets the raw message without a resource, and the
                                    // same text is logged below.
                                    oResult.SetResultCode(eResultCode.Exception, ExceptionMessage);
                                }
                            }
                            else
                            {
                                ExceptionMessage = oXMLTools.GetFormattedError();
                                // The schema error text is both returned and logged.
                                oResult.SetResultCode(eResultCode.InvalidSchema, ExceptionMessage);
                            }
                        }
                        else
                        {
                            UserAccountValidationResultDesignation = GetUserAccountValidationResultDesignation(UserAccountValidationResult);
                            // The specific validation reason is kept for the log only.
                            oResult.SetResultCode(eResultCode.InvalidUserAuthenticationOrAccessDenied, ResourceTools.DefaultResource);
                        }
                    }
                }


                if (!(string.IsNullOrEmpty(UserAccountValidationResultDesignation)) || !(string.IsNullOrEmpty(ExceptionMessage)))
                {
                    // Same logging rule as the other method, with this method's own subject text;
                    // reaching here implies oDatabase was resolved, since both strings are set
                    // only after that.
                    oDatabase.EventLogs.InsertOnSubmit(new EventLog { OSDateTime = DateTime.Now, ApplicationDate = DateTime.Now, Body = ((!(string.IsNullOrEmpty(UserAccountValidationResultDesignation))) ? UserAccountValidationResultDesignation : ExceptionMessage), Subject = ResourceTools.DefaultResource.GetString("WebserviceMethodDocumentInfo"), LogType = (blnWebMethodExecutionCompletedSuccessfully ? (short)10 : (short)11), UserAccountID = ((oUserAccount == null) ? (int?)null : oUserAccount.ID) });
                    oDatabase.SubmitChanges();
                }

                // The result XML is returned on every path except the two access-denied early
                // returns, which return it themselves.
                return oResult.GetXML();
            }

            /// <summary>
            /// The filters of GetDateOfFirstDocumentNotLiquidated; a null filter is not applied.
            /// </summary>
            private class cGetDateOfFirstDocumentNotLiquidatedWSRules
            {
                /// <summary>
                /// Required: when null the query is never built and UnknownEntity is returned.
                /// </summary>
                public Entity entity;
                /// <summary>
                /// Filled only when the EntityType text parses as an eEntityType.
                /// </summary>
                public eEntityType? entityType;
                /// <summary>
                /// Set only for a positive WarehouseCode; an unknown code stops the request with
                /// UnknownWarehouse instead of leaving the filter off.
                /// </summary>
                public Warehouse warehouse;
                /// <summary>
                /// Both null and "" mean no filter, since the query checks it with IsNullOrEmpty.
                /// </summary>
                public string currentAccountTransactionType;
            }
        }
    }
}
