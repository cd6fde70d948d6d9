/*
 * Exposes four web methods that each return an XML string: one entity's current-account statement,
 * a list of entities, a tree of families and way-bill lines. GetEntityCurrentAccount runs its own
 * company lookup, IP check, user authentication, schema validation, licence and method-access
 * checks, and writes its own event log. The other three hand those steps to a cWSProperties object
 * and continue only when its result code is OK. Each method builds a result object, fills it from
 * the company database selected by CompanyCode, sets a result code on failure and returns the
 * object's GetXML output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Xml;
using Web.BusinessFunctions;

namespace Web.WebServices
{
    /// <summary>
    /// Summary description for Generic
    /// </summary>
    public partial class Generic : System.Web.Services.WebService
    {
        /// <summary>
        /// Returns one entity's movements with running balances. The checks run in a fixed order:
        /// company, IP, user, schema, licence, method access. The first failure sets the result
        /// code and stops processing.
        /// </summary>
        [WebMethod]
        public string GetEntityCurrentAccount(string CompanyCode, string UserLogin, string UserPassword, string Winmax4EntityCurrentAccountRQXML)
        {
            // The same instance runs Validate and, on schema failure, GetFormattedError, so both
            // calls must use this object.
            XMLTools XMLTools = new XMLTools();
            DorneTia.UserAccount UserAccount = null;
            DorneTia.DorneTiaDataContext CompanyDatabase = Global.GetDatabaseFromCompanyCode(Database, CompanyCode);
            // ErrorMessage holds the authentication failure text and Exception holds schema or
            // exception text. Either being non-empty at the end triggers an event-log entry, and
            // ErrorMessage takes precedence as its body.
            string ErrorMessage = "";
            string Exception = "";
            cGetEntityCurrentAccountResult Result = new cGetEntityCurrentAccountResult();

            // Set only after the statement is fully built; it decides whether a logged entry is
            // typed Ok or Error.
            bool Processed = false;

            InitializeGlobalVariables();

            // Invalid Company
            if (CompanyDatabase == null)
            {
                // This return and the IP-denied one below skip the event log, because the log is
                // written to CompanyDatabase and is only reached at the end of the method.
                Result.SetResultCode(eResultCode.InvalidCompany, ResourceTools.DefaultResource);
                return Result.GetXML();
            }

            if (!ValidateIPAccess(CompanyDatabase))
            {
                Result.SetResultCode(eResultCode.AccessDenied, ResourceTools.DefaultResource);
                return Result.GetXML();
            }

            // Check User Authentication
            eUserAccountValidationResult _UserAccountValidationResult = IsValidUser(CompanyDatabase, eUserGroupType.WebServices, UserLogin, UserPassword, out UserAccount);

            // Any outcome other than AllOK goes to the else branch. That branch records the
            // outcome's designation as ErrorMessage for the log, while the caller gets only the
            // generic InvalidUserAuthenticationOrAccessDenied code.
            if (_UserAccountValidationResult == eUserAccountValidationResult.AllOK)
            {
                // The request is checked against the EntityCurrentAccountRQ schema before it is
                // parsed; everything in the try below runs only for valid XML.
                if (XMLTools.Validate(eXMLValidationContentType.XMLContent, Winmax4EntityCurrentAccountRQXML, Global.Path.Disk.XSD.EntityCurrentAccountRQ))
                {
                    try
                    {
                        // The company record comes from the shared Database, not from
                        // CompanyDatabase; its CountryID is then looked up in the company
                        // database.
                        ValleBex.Company Company = Global.GetCompanyFromCode(Database, CompanyCode);

                        // First throws when no country has that ID, and the catch below turns that
                        // into an Exception result code.
                        DorneTia.Country Country = CompanyDatabase.Countries.Where(c => c.ID == Company.CountryID).First();

                        // Message culture falls back in three steps: the user's culture if set,
                        // else the company's culture if set, else the global default. _Res
                        // localizes the licence error and the UnknownEntity results, while the
                        // other result codes use DefaultResource.
                        string CompanyCulture = Global.GetDefaultCulture();

                        if (!string.IsNullOrEmpty(Company.Culture))
                        {
                            CompanyCulture = Company.Culture;
                        }

                        ResourceTools.cResource _Res = null;

                        if (!string.IsNullOrEmpty(UserAccount.Culture))
                        {
                            _Res = new ResourceTools.cResource(UserAccount.Culture);
                        }
                        else
                        {
                            _Res = new ResourceTools.cResource(CompanyCulture);
                        }

                        cApplicationInfo _ApplicationInfo = null;

                        // A company with Number 0 and a LicenseCompanyID is checked against that
                        // other company's licence, with true as the second argument. Otherwise its
                        // own ID is used with false.
                        if (Company.Number == 0 && Company.LicenseCompanyID.HasValue)
                        {
                            _ApplicationInfo = new cApplicationInfo(Company.LicenseCompanyID.Value, true);
                        }
                        else
                        {
                            _ApplicationInfo = new cApplicationInfo(Company.ID, false);
                        }

                        // A missing WebServicesEntities licence is raised as an exception, so the
                        // catch reports it as an Exception result with the localized text and logs
                        // it.
                        if (_ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(new cApplicationInfo.eLicenseOptionType[] { cApplicationInfo.eLicenseOptionType.WebServicesEntities }) == false)
                            throw new Exception(_Res.GetString("WSResultLicenseNotAvailable"));

                        // Method access is granted per user group. This return leaves from inside
                        // the try and skips the event log.
                        if (new BusinessFunctions.BFUser(CompanyDatabase).HasAccessToWebserviceMethod(UserAccount.UserGroupID, eWebserviceMethod.GetEntityCurrentAccount) == false)
                        {
                            Result.SetResultCode(eResultCode.InvalidUserAuthenticationOrAccessDenied, ResourceTools.DefaultResource);
                            return Result.GetXML();
                        }

                        XmlDocument _XMLDocument = new XmlDocument();
                        _XMLDocument.LoadXml(Winmax4EntityCurrentAccountRQXML);

                        // A missing or non-positive EntityCode goes straight to UnknownEntity
                        // without any query.
                        int EntityCode = XMLTools.GetInt(_XMLDocument.DocumentElement, "EntityCode", 0, 0).Value;

                        if (EntityCode > 0)
                        {
                            // SingleOrDefault gives null for an unknown code, which is reported as
                            // UnknownEntity. It throws if several entities share the code, and
                            // that ends in the catch.
                            Result.EntityCurrentAccount.Entity = CompanyDatabase.Entities.Where(e => e.Code == EntityCode).SingleOrDefault();

                            if (Result.EntityCurrentAccount.Entity != null)
                            {
                                eEntityType FilterEntityType = eEntityType.All;

                                // EntityType is optional; when it is absent FilterEntityType stays
                                // All and no type filter is applied.
                                string EntityType = XMLTools.GetString(_XMLDocument.DocumentElement, "EntityType");

                                if (!string.IsNullOrEmpty(EntityType))
                                {
                                    Enum.TryParse<eEntityType>(EntityType, out FilterEntityType);
                                }

                                // Both dates are optional and independent. Without StartDate there
                                // is no opening line, and without EndDate the movements run to the
                                // last one stored.
                                Result.EntityCurrentAccount.StartDate = XMLTools.GetDateTime(_XMLDocument.DocumentElement, "StartDate");
                                Result.EntityCurrentAccount.EndDate = XMLTools.GetDateTime(_XMLDocument.DocumentElement, "EndDate");
                                // Balance accumulates Debit minus Credit over every movement in
                                // date order, including those before StartDate. Each listed line
                                // therefore carries the account's full running balance, not one
                                // restarted at StartDate.
                                decimal Balance = 0;
                                cEntityCurrentAccountTransaction OpeningStockTransaction = null;

                                if (Result.EntityCurrentAccount.StartDate.HasValue)
                                {
                                    // The opening line is dated the day before StartDate and
                                    // starts at zero; movements earlier than StartDate are folded
                                    // into it in the loop below.
                                    OpeningStockTransaction = new cEntityCurrentAccountTransaction() { Date = Result.EntityCurrentAccount.StartDate.Value.AddDays(-1), Description = _Res.GetString("EntityCurrentAccountEditSum"), Debit = 0, Credit = 0, Balance = 0 };
                                }

                                // Ordering by ValueDate then ID gives a fixed sequence for
                                // same-day movements, and the running balance depends on it.
                                // Because the variable is typed IEnumerable, the Where clauses
                                // added below run in memory over this entity's ordered rows.
                                IEnumerable<DorneTia.EntityCurrentAccount> EntityCurrentAccounts = CompanyDatabase.EntityCurrentAccounts.Where(eca => eca.EntityID == Result.EntityCurrentAccount.Entity.ID).OrderBy(eca => eca.ValueDate).ThenBy(eca => eca.ID);

                                if (Result.EntityCurrentAccount.EndDate.HasValue)
                                {
                                    // Comparing with the day after EndDate keeps every movement
                                    // dated on EndDate itself: with EndDate at midnight of day D,
                                    // anything before midnight of D+1 passes.
                                    EntityCurrentAccounts = EntityCurrentAccounts.Where(eca => eca.ValueDate < Result.EntityCurrentAccount.EndDate.Value.AddDays(1));
                                }

                                if (FilterEntityType != eEntityType.All)
                                {
                                    // Filters on the entity type stored on each movement's
                                    // document header, compared as a byte.
                                    EntityCurrentAccounts = EntityCurrentAccounts.Where(eca => eca.DocumentHeader.EntityType == (byte)FilterEntityType);
                                }

                                foreach (DorneTia.EntityCurrentAccount EntityCurrentAccount in EntityCurrentAccounts)
                                {
                                    Balance += EntityCurrentAccount.Debit - EntityCurrentAccount.Credit;

                                    // Example: earlier movements of debit 100 and credit 30 give
                                    // an opening line with debit 100, credit 30 and balance 70. A
                                    // following in-range movement with debit 50 is then listed
                                    // with balance 120.
                                    if (Result.EntityCurrentAccount.StartDate.HasValue && EntityCurrentAccount.ValueDate < Result.EntityCurrentAccount.StartDate)
                                    {
                                        OpeningStockTransaction.Debit += EntityCurrentAccount.Debit;
                                        OpeningStockTransaction.Credit += EntityCurrentAccount.Credit;
                                        OpeningStockTransaction.Balance = OpeningStockTransaction.Debit - OpeningStockTransaction.Credit;
                                    }

                                    // Movements before StartDate are already counted in Balance
                                    // and in the opening line, so they are not listed on their
                                    // own.
                                    if (Result.EntityCurrentAccount.StartDate.HasValue && EntityCurrentAccount.ValueDate < Result.EntityCurrentAccount.StartDate)
                                    {
                                        continue;
                                    }

                                    cEntityCurrentAccountTransaction Transaction = new cEntityCurrentAccountTransaction() { Date = EntityCurrentAccount.ValueDate, Description = EntityCurrentAccount.Description, Debit = EntityCurrentAccount.Debit, Credit = EntityCurrentAccount.Credit, Balance = Balance };

                                    Result.EntityCurrentAccount.ListEntityCurrentAccountTransactions.Add(Transaction);
                                }

                                // The opening line is placed first after the loop. It appears even
                                // when no movement precedes StartDate, with zero totals.
                                if (Result.EntityCurrentAccount.StartDate.HasValue)
                                {
                                    Result.EntityCurrentAccount.ListEntityCurrentAccountTransactions.Insert(0, OpeningStockTransaction);
                                }

                                Processed = true;
                            }
                            else
                            {
                                Result.SetResultCode(eResultCode.UnknownEntity, _Res);
                            }
                        }
                        else
                        {
                            Result.SetResultCode(eResultCode.UnknownEntity, _Res);
                        }



                    }
                    catch (Exception _Exception)
                    {
                        // The inner exception's message is appended on a new line when there is
                        // one, so both messages reach the result and the log.
                        Exception = _Exception.Message;

                        if (_Exception.InnerException != null)
                        {
                            Exception = Exception + Environment.NewLine + _Exception.InnerException.Message;
                        }

                        Result.SetResultCode(eResultCode.Exception, Exception);
                    }
                }
                else  // Schema NOT OK
                {
                    // Schema errors go to the caller and are also logged, since Exception becomes
                    // non-empty.
                    Exception = XMLTools.GetFormattedError();
                    Result.SetResultCode(eResultCode.InvalidSchema, Exception);
                }
            }
            else
            {
                ErrorMessage = GetUserAccountValidationResultDesignation(_UserAccountValidationResult);
                Result.SetResultCode(eResultCode.InvalidUserAuthenticationOrAccessDenied, ResourceTools.DefaultResource);
            }

            // UserAccount is still null when authentication failed, so the log's UserAccountID is
            // left null in that case.
            if (!string.IsNullOrEmpty(ErrorMessage) || !string.IsNullOrEmpty(Exception))
            {
                CompanyDatabase.EventLogs.InsertOnSubmit(new DorneTia.EventLog() { Body = !string.IsNullOrEmpty(ErrorMessage) ? ErrorMessage : Exception, Subject = ResourceTools.DefaultResource.GetString("WebServiceGetEntityCurrentAccount"), OSDateTime = DateTime.Now, LogType = (Processed) ? (short)DorneTia.EventLog.eLogType.Ok : (short)DorneTia.EventLog.eLogType.Error, ApplicationDate = DateTime.Now, UserAccountID = (UserAccount == null ? new int?() : UserAccount.ID) });
                CompanyDatabase.SubmitChanges();
            }
            return Result.GetXML();
        }

        /// <summary>
        /// Returns active entities, either by an explicit list of codes or by optional filters with
        /// paging. cWSProperties carries the company database, resource, parsed request and
        /// processing flag, and it receives exceptions through RaisedException.
        /// </summary>
        [WebMethod]
        public string GetEntities(string CompanyCode, string UserLogin, string UserPassword, string Winmax4GetEntitiesRQXML)
        {
            cGetEntitiesResult Result = new cGetEntitiesResult();

            cWSProperties WS = new cWSProperties(this, Result, CompanyCode, UserLogin, UserPassword, new[] { cApplicationInfo.eLicenseOptionType.WebServicesEntities }, eWebserviceMethod.GetEntities, "WebserviceMethodGetEntities", Winmax4GetEntitiesRQXML, Global.Path.Disk.XSD.GetEntitiesRQ);

            if (WS.Result.ResultCode == eResultCode.OK)
            {
                try
                {
                    // Holds the codes requested under Entities/Entity. When any are given, the
                    // filter and paging branch below is skipped entirely.
                    List<int> entityCodes = new List<int>();

                    // The presence of the GetEntityAddresses element alone switches on loading
                    // each entity's additional addresses.
                    bool GetEntityAddresses = WS.XMLTools.ExistsElement(WS.XMLDocumentElement, "GetEntityAddresses");

                    XmlNode _XMLNodeEntities = WS.XMLDocumentElement.SelectSingleNode("Entities");

                    if (_XMLNodeEntities != null)
                    {
                        foreach (XmlNode _XMLNode in _XMLNodeEntities.SelectNodes("Entity"))
                        {
                            // A code that is missing or not positive stops reading and sets
                            // InvalidCode with that node's text. The check after the loop then
                            // skips the query.
                            int entityCode = WS.XMLTools.GetInt(_XMLNode, "Code", 0, 0).Value;

                            if (entityCode > 0)
                            {
                                entityCodes.Add(entityCode);
                            }
                            else
                            {
                                Result.SetResultCode(eResultCode.InvalidCode, WS.Resource, _XMLNode.InnerText);
                                break;
                            }
                        }
                    }

                    if (Result.ResultCode == eResultCode.OK)
                    {
                        // Only active entities are returned, whichever branch follows. The query
                        // stays deferred until Count or the foreach runs it.
                        var VirtualEntities = from e in WS.CompanyDatabase.Entities
                                              where e.IsActive == true
                                              select e;

                        if (entityCodes.Any())
                        {
                            VirtualEntities = from e in VirtualEntities
                                              where entityCodes.Contains(e.Code)
                                              select e;
                        }
                        else
                        {
                            // Each filter is read from Result.Filter, which this method does not
                            // set. Every non-empty filter narrows the query further, so they
                            // combine with AND.
                            if (Result.Filter.LastChangeDateAfter != null)
                            {
                                VirtualEntities = from e in VirtualEntities
                                                  where e.LastChangeDate > Result.Filter.LastChangeDateAfter
                                                  select e;
                            }

                            if (Result.Filter.Code != null)
                            {
                                VirtualEntities = from e in VirtualEntities
                                                  where e.Code == Result.Filter.Code
                                                  select e;
                            }

                            if (!string.IsNullOrEmpty(Result.Filter.Name))
                            {
                                // Name is a substring match, while TaxPayerID below must match
                                // exactly.
                                VirtualEntities = from e in VirtualEntities
                                                  where e.Name.Contains(Result.Filter.Name)
                                                  select e;
                            }

                            if (!string.IsNullOrEmpty(Result.Filter.TaxPayerID))
                            {
                                VirtualEntities = from e in VirtualEntities
                                                  where e.TaxPayerID == Result.Filter.TaxPayerID
                                                  select e;
                            }

                            if (!string.IsNullOrEmpty(Result.Filter.Phone))
                            {
                                // The phone filter transforms the given number with
                                // SimpleEncryptOneWay, strips every "==" and looks for the result
                                // inside PhoneSearch. The mobile filter below instead compares
                                // GenericEncryptWithKey output for exact equality with
                                // MobilePhone.
                                VirtualEntities = from e in VirtualEntities
                                                  where e.PhoneSearch.Contains(Encryption.SimpleEncryptOneWay(Result.Filter.Phone).Replace("==", ""))
                                                  select e;
                            }

                            if (!string.IsNullOrEmpty(Result.Filter.MobilePhone))
                            {
                                VirtualEntities = from e in VirtualEntities
                                                  where e.MobilePhone == Encryption.GenericEncryptWithKey(Result.Filter.MobilePhone)
                                                  select e;
                            }

                            // The total count is taken after filtering but before Skip and Take.
                            // PageNumber and PageSize are then read with .Value, so this call must
                            // leave both set.
                            Result.Filter.UpdatePageInformation(15, 50, VirtualEntities.Count());

                            // Pages are one-based and ordered by Code: page 3 with size 20 skips
                            // 40 entities and takes the next 20.
                            VirtualEntities = VirtualEntities.OrderBy(e => e.Code).Skip((Result.Filter.PageNumber.Value - 1) * Result.Filter.PageSize.Value).Take(Result.Filter.PageSize.Value);
                        }

                        // Ordering again here also sorts the explicit-code branch, which has no
                        // earlier OrderBy.
                        foreach (DorneTia.Entity _Entity in VirtualEntities.OrderBy(e => e.Code))
                        {
                            cEntity _Entity_Aux = new cEntity(_Entity);

                            if (GetEntityAddresses)
                            {
                                // Runs one address query per returned entity, ordered by
                                // Designation.
                                var additionalAddresses = from ea in WS.CompanyDatabase.EntityAddresses
                                                          where ea.EntityID == _Entity.ID
                                                          orderby ea.Designation
                                                          select ea;

                                foreach (DorneTia.EntityAddress _EntityAddress in additionalAddresses)
                                {
                                    _Entity_Aux.listAditionalAddress.Add(new cEntityAddress(_EntityAddress));
                                }
                            }

                            Result.listEntities.Add(_Entity_Aux);
                        }

                        // When codes were requested, a count mismatch means some were not found
                        // among active entities, so the list is cleared and InvalidCode names the
                        // missing ones. Example: requesting 5, 7 and 9 and finding 5 and 9 reports
                        // "7". A repeated code also makes the counts differ, and Except then
                        // yields no missing code.
                        if (entityCodes.Any() && entityCodes.Count() != Result.listEntities.Count())
                        {
                            List<int> ResultCodes = Result.listEntities.Select(sz => sz.Code).ToList();
                            var invalidCodes = entityCodes.Except(ResultCodes);

                            Result.listEntities.Clear();

                            Result.SetResultCode(eResultCode.InvalidCode, WS.Resource, String.Join(",", invalidCodes));
                        }
                        else
                        {
                            // Success is marked only when every requested code was found or the
                            // filter branch was used.
                            WS.Processed = true;
                        }
                    }
                }
                catch (Exception _Exception)
                {
                    // Exception text, result code and logging are handed to cWSProperties.
                    WS.RaisedException(_Exception);
                }
            }

            return Result.GetXML();
        }

        /// <summary>
        /// Returns active families, optionally with their sub-levels, using the same code-list or
        /// paged-filter pattern as GetEntities. cWSProperties is given three licence options for
        /// this method.
        /// </summary>
        [WebMethod]
        public string GetFamilies(string CompanyCode, string UserLogin, string UserPassword, string Winmax4GetFamiliesRQXML)
        {
            cGetFamiliesResult Result = new cGetFamiliesResult();

            cWSProperties WS = new cWSProperties(this, Result, CompanyCode, UserLogin, UserPassword, new[] { cApplicationInfo.eLicenseOptionType.WebServicesArticles, cApplicationInfo.eLicenseOptionType.WebServicesEntities, cApplicationInfo.eLicenseOptionType.WebServicesDocuments }, eWebserviceMethod.GetFamilies, "WebserviceMethodGetFamilies", Winmax4GetFamiliesRQXML, Global.Path.Disk.XSD.GetFamiliesRQ);

            if (WS.Result.ResultCode == eResultCode.OK)
            {
                try
                {
                    List<int> FamilyCodes = new List<int>();

                    // Sub-levels are loaded only when the GetSubFamilies element is present,
                    // whatever its content.
                    bool GetSubFamilies = WS.XMLTools.ExistsElement(WS.XMLDocumentElement, "GetSubFamilies");

                    XmlNode _XMLNodeFamilies = WS.XMLDocumentElement.SelectSingleNode("Families");

                    if (_XMLNodeFamilies != null)
                    {
                        foreach (XmlNode _XMLNode in _XMLNodeFamilies.SelectNodes("Family"))
                        {
                            // A missing or non-positive code stops reading and sets InvalidCode
                            // with the node's text, so no query runs.
                            int FamilyCode = WS.XMLTools.GetInt(_XMLNode, "Code", 0, 0).Value;

                            if (FamilyCode > 0)
                            {
                                FamilyCodes.Add(FamilyCode);
                            }
                            else
                            {
                                Result.SetResultCode(eResultCode.InvalidCode, WS.Resource, _XMLNode.InnerText);
                                break;
                            }
                        }
                    }

                    if (Result.ResultCode == eResultCode.OK)
                    {
                        var VirtualFamilies = from f in WS.CompanyDatabase.Families
                                              where f.IsActive == true
                                              select f;

                        if (FamilyCodes.Any())
                        {
                            VirtualFamilies = from f in VirtualFamilies
                                              where FamilyCodes.Contains(f.FamilyCode)
                                              select f;
                        }
                        else
                        {
                            // Without explicit codes, only LastChangeDateAfter filters the
                            // families before paging by FamilyCode.
                            if (Result.Filter.LastChangeDateAfter != null)
                            {
                                VirtualFamilies = from f in VirtualFamilies
                                                  where f.LastChangeDate > Result.Filter.LastChangeDateAfter
                                                  select f;
                            }

                            Result.Filter.UpdatePageInformation(15, 50, VirtualFamilies.Count());

                            VirtualFamilies = VirtualFamilies.OrderBy(f => f.FamilyCode).Skip((Result.Filter.PageNumber.Value - 1) * Result.Filter.PageSize.Value).Take(Result.Filter.PageSize.Value);
                        }

                        // The configured depth defaults to 2 when unset. With GetSubFamilies,
                        // level 0 returns families only, 1 adds subfamilies, 2 adds
                        // sub-subfamilies, and 3 or more adds the fourth level.
                        byte MaximumSubFamilyLevel = WS.GeneralConfiguration.MaximumSubFamilyLevel ?? 2;

                        foreach (DorneTia.Family Family in VirtualFamilies.OrderBy(f => f.FamilyCode))
                        {
                            cFamily cFamily = new cFamily() { Code = Family.FamilyCode, Designation = Family.Designation };

                            if (GetSubFamilies && MaximumSubFamilyLevel >= 1)
                            {
                                // Each sub-level runs one query per parent and is not filtered by
                                // IsActive.
                                foreach (DorneTia.SubFamily subFamily in WS.CompanyDatabase.SubFamilies.Where(sf => sf.FamilyID == Family.ID))
                                {
                                    cSubFamily cSubFamily = new cSubFamily() { Code = subFamily.Code, Designation = subFamily.Designation };

                                    if (MaximumSubFamilyLevel >= 2)
                                    {
                                        foreach (DorneTia.SubSubFamily subSubFamily in WS.CompanyDatabase.SubSubFamilies.Where(ssf => ssf.SubFamilyID == subFamily.ID))
                                        {
                                            cSubSubFamily cSubSubFamily = new cSubSubFamily() { Code = subSubFamily.Code, Designation = subSubFamily.Designation };

                                            if(MaximumSubFamilyLevel >= 3)
                                            {
                                                foreach(DorneTia.SubSubSubFamily subSubSubFamily in WS.CompanyDatabase.SubSubSubFamilies.Where(sssf => sssf.SubSubFamilyID == subSubFamily.ID))
                                                {
                                                    cSubSubSubFamily cSubSubSubFamily = new cSubSubSubFamily() { Code = subSubSubFamily.Code, Designation = subSubSubFamily.Designation };

                                                    cSubSubFamily.ListSubSubSubFamilies.Add(cSubSubSubFamily);
                                                }
                                            }

                                            cSubFamily.ListSubSubFamilies.Add(cSubSubFamily);
                                        }
                                    }

                                    cFamily.ListSubFamilies.Add(cSubFamily);
                                }
                            }

                            Result.Families.List.Add(cFamily);
                        }

                        // Same missing-code check as in GetEntities, comparing FamilyCodes with
                        // the returned family codes.
                        if (FamilyCodes.Any() && FamilyCodes.Count() != Result.Families.List.Count())
                        {
                            List<int> ResultCodes = Result.Families.List.Select(sz => sz.Code).ToList();
                            var invalidCodes = FamilyCodes.Except(ResultCodes);

                            Result.Families.List.Clear();

                            Result.SetResultCode(eResultCode.InvalidCode, WS.Resource, String.Join(",", invalidCodes));
                        }
                        else
                        {
                            WS.Processed = true;
                        }
                    }
                }
                catch (Exception _Exception)
                {
                    WS.RaisedException(_Exception);
                }
            }

            return Result.GetXML();
        }

        /// <summary>
        /// Collects the detail lines of documents that match a TR number, an RG number and a single
        /// date, searching all stores for the authenticated user. No request XML or schema is
        /// passed to cWSProperties, and the MWI licence option is required.
        /// </summary>
        [WebMethod]
        public string MWIWayBill(string CompanyCode, string UserLogin, string UserPassword, int TRNumber, int RGNumber, DateTime DocumentDate)
        {
            cMWIWayBillResult Result = new cMWIWayBillResult();

            cWSProperties _WS = new cWSProperties(this, Result, CompanyCode, UserLogin, UserPassword, new cApplicationInfo.eLicenseOptionType[] { cApplicationInfo.eLicenseOptionType.MWI }, eWebserviceMethod.MWIWayBill, "WebserviceMethodMWIWayBill", null, null);

            if (_WS.Result.ResultCode == eResultCode.OK)
            {
                try
                {

                    // BFMWI receives both the shared Database and the company database, plus the
                    // licence and configuration held by _WS.
                    BFMWI BFMWI = new BFMWI(Database, _WS.CompanyDatabase, _WS.ApplicationInfo, _WS.GeneralConfiguration);

                    List<BFMWI.cDocumentHeader> Documents = new List<BFMWI.cDocumentHeader>();

                    // FromDate and ToDate are both DocumentDate, which limits the search to that
                    // one day.
                    BFMWI.cSearchFilter SearchFilter = new BFMWI.cSearchFilter() { TR = TRNumber, RG = RGNumber, FromDate = DocumentDate, ToDate = DocumentDate };

                    BFMWI.SearchDocumentsInAllStores(_WS.UserAccount.ID, SearchFilter, ref Documents);

                    // When no document matches, the way-bill list stays empty and OperationStatus
                    // is not changed.
                    if (Documents.Any())
                    {
                        BFMWI.cDocumentDetails DocumentDetails = new BFMWI.cDocumentDetails();

                        // Lines are added only when detail collection returns AllOk; any other
                        // import result leaves the list empty.
                        if (BFMWI.AddDetailsFromDocuments(Documents, ref DocumentDetails) == Web.BusinessFunctions.BFMWI.eImportResult.AllOk)
                        {
                            foreach (BFMWI.cDocumentDetail DocumentDetail in DocumentDetails.Get())
                            {
                                // Dimension and weight fields are always sent as zero, and the
                                // unit price is the detail's ActualSalesUnitPrice.
                                Result.WayBillLines.List.Add(new cMWIWayBillLine() { ArticleCode = DocumentDetail.ArticleCode, ArticleDescription = DocumentDetail.ArticleDescription, UnitPrice = DocumentDetail.ActualSalesUnitPrice, Quantity = DocumentDetail.Quantity, UnitArticleLength = 0, UnitArticleWidth = 0, UnitArticleHeight = 0, UnitArticleVolume = 0, UnitArticleWeight = 0 });
                            }
                        }
                    }
                }
                catch
                {
                    // An exception is reported only through OperationStatus; its message is
                    // neither returned nor logged here.
                    Result.OperationStatus = eMWIOperationStatus.Exception;
                }
            }
            else if (_WS.Result.ResultCode == eResultCode.InvalidUserAuthenticationOrAccessDenied)
            {
                // Only this failure code from cWSProperties is mapped to an operation status.
                // Other non-OK codes leave OperationStatus untouched here.
                Result.OperationStatus = eMWIOperationStatus.InvalidUserAuthenticationOrAccessDenied;
            }

            return Result.GetXML();
        }
    }
}
