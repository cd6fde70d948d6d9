/*
 * Implements SOAP web methods that place order requests on a point-of-sale table, list sales
 * persons, service zones and terminal configurations, and authenticate a second user. AddRequests
 * and SendRequests share the w4WebService object: AddRequests sets its TerminalConfiguration,
 * ServiceZone and DocumentHeader, and SendRequests reads them, so it must run after AddRequests.
 * The three listing methods follow one pattern. A cWSProperties object is built from the
 * credentials and request XML, work proceeds only while the result code is 0, requested codes are
 * parsed and checked against active database rows, and the result is returned as XML.
 * AuthenticateUser does its own company, IP and user checks and writes an event log row when
 * validation or processing fails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Transactions;
using System.Web.Services;
using System.Xml;
using Web.BusinessFunctions;
using DorneTia;
using ValleBex;

namespace Web.WebServices
{
    public partial class Generic : System.Web.Services.WebService
    {
        /// <summary>
        /// Works out the terminal configuration, service zone, effective user and table from the
        /// request header, then finds or creates the document for that table and adds the requests
        /// to it. Each failed check sets a code on ws.Result and returns at once. An early return
        /// leaves ws.DocumentHeader unassigned by this method, so SendRequests has no document from
        /// this call.
        /// </summary>
        private void AddRequests(w4WebService<cAddRequestsResult> ws, List<BFPOS.cRequest> listRequests)
        {
            // The business-function helpers share the company database and configuration carried
            // by ws.
            BFDocument bfDocuments = new BFDocument(ws.CompanyDatabase, ws.GeneralConfiguration);
            BFPOS bfPOS = new BFPOS(ws.CompanyDatabase, ws.CompanyCertificationCountry, ws.GeneralConfiguration, ws.TerminalConfiguration, ws.ApplicationInfo, ws.UserAccount);
            BFUser bfUser = new BFUser(ws.CompanyDatabase);
            BFEntity bfEntity = new BFEntity(ws.CompanyDatabase, ws.GeneralConfiguration);

            // An unknown terminal configuration code ends the call with
            // UnknownTerminalConfiguration before any other header field is read.
            int? terminalConfigurationCode = ws.xmlTools.GetInt(ws.XMLDocumentElement, "Header/TerminalConfigurationCode", 0, 1);
            ws.TerminalConfiguration = new BFTerminalConfiguration(ws.CompanyDatabase).GetTerminalConfigurationFromCode(terminalConfigurationCode.Value);
            if (ws.TerminalConfiguration == null)
            {
                ws.Result.SetResultCode(eResultCode.UnknownTerminalConfiguration, ws.Resource, "");
                return;
            }

            // Single throws unless exactly one service zone has the configuration's ServiceZoneID.
            // The zone must work with tables, because the requests are placed on a table document.
            ws.ServiceZone = ws.CompanyDatabase.ServiceZones.Single(sz => sz.ID == ws.TerminalConfiguration.ServiceZoneID);
            if (ws.Result.ResultCode == 0 && !ws.ServiceZone.WorkWithTables)
            {
                ws.Result.SetResultCode(eResultCode.ServiceZoneDoesntWorkWithTables, ws.Resource, ws.ServiceZone.Code.ToString());
                return;
            }

            // The PMS date check runs only when the registration counts PMS interfaces and exactly
            // one active interface exists in the company database.
            if (ws.ApplicationInfo.Registration.PMSInterfaceCount > 0)
            {
                if (ws.CompanyDatabase.PMSInterfaces.Count(pmsi => pmsi.IsActive) == 1)
                {
                    // The service zone's own PMS interface takes precedence over the one in the
                    // general configuration. When both are null, the check is skipped.
                    int? defaultPMSID = ws.ServiceZone.PMSInterfaceID != null ? ws.ServiceZone.PMSInterfaceID : ws.GeneralConfiguration.PMSInterfaceID;
                    if (defaultPMSID != null)
                    {
                        // Single throws if no interface has the chosen ID. The call is rejected
                        // only when that interface is active, registers walk-by transactions and
                        // ValidateWorkingDate returns the date-mismatch error. Any other
                        // validation outcome lets the call continue.
                        PMSInterface PMS = ws.CompanyDatabase.PMSInterfaces.Single(p => p.ID == defaultPMSID);
                        BFPMS bfPMS = new BFPMS(ws.CompanyDatabase);
                        if (PMS.IsActive && PMS.RegisterWalkByTransactions && bfPMS.ValidateWorkingDate(PMS.ID, Global.GetCurrentWorkingDate(ws.GeneralConfiguration, ws.TerminalConfiguration, ws.Company)) == BFPMS.eErrorNumber.ErrorPeltetorDateAndPMSDateDoNotMatch)
                        {
                            // Besides the result code, a localized message is stored in
                            // ws.ErrorMessage for the caller.
                            ws.ErrorMessage = ws.Resource.GetString("PMSInterfaceErrorWinmaxDateAndPMSDateDoNotMatch");
                            ws.Result.SetResultCode(eResultCode.PeltetorDateAndPMSDateDoNotMatch, ws.Resource, "");
                            return;
                        }
                    }
                }
            }

            // The table number is kept on the result so the table finally used is reported back. A
            // missing header value leaves it null, which triggers automatic table selection
            // further down.
            ws.Result.TableNumber = ws.xmlTools.GetInt(ws.XMLDocumentElement, "Header/TableNumber");
            int? tableSplitNumber = null;
            // The split number is read only when the zone allows table splits. Otherwise it stays
            // null even if the header carries one.
            if (ws.ServiceZone.CanUseTableSplits)
            {
                tableSplitNumber = ws.xmlTools.GetInt(ws.XMLDocumentElement, "Header/TableSplitNumber");
            }
            // Pax and BeeperNumber are optional. Each is written to the document only when
            // present, so an absent value leaves the document's existing one in place.
            int? Pax = ws.xmlTools.GetInt(ws.XMLDocumentElement, "Header/Pax");
            int? BeeperNumber = ws.xmlTools.GetInt(ws.XMLDocumentElement, "Header/BeeperNumber");

            // The zone's document type for a customer-standard issue is passed on as the type for
            // a new document.
            int? documentTypeDocumentCustomerStandardForPOS = bfDocuments.GetDocumentTypeForIssueType(ws.ServiceZone, eDocumentIssueType.CustomerStandard, true);
            // Entity fields from the header travel with the new-document request.
            // GetDocumentFromTableNumberOrCreateNew decides how they are applied.
            BFDocument.EntityForNewDocument entity = new BFDocument.EntityForNewDocument()
            {
                Code = ws.xmlTools.GetInt(ws.XMLDocumentElement, "Header/EntityCode"),
                Name = ws.xmlTools.GetString(ws.XMLDocumentElement, "Header/EntityName"),
                CountryCode = ws.xmlTools.GetString(ws.XMLDocumentElement, "Header/EntityCountryCode"),
                TaxPayerID = ws.xmlTools.GetString(ws.XMLDocumentElement, "Header/EntityTaxPayerID"),
                Address = ws.xmlTools.GetString(ws.XMLDocumentElement, "Header/EntityAddress"),
                ZipCode = ws.xmlTools.GetString(ws.XMLDocumentElement, "Header/EntityZipCode"),
                Location = ws.xmlTools.GetString(ws.XMLDocumentElement, "Header/EntityLocation"),
                AreaCode = ws.xmlTools.GetString(ws.XMLDocumentElement, "Header/EntityAreaCode"),
            };

            // The effective user defaults to the authenticated web-service user, and header
            // credentials can replace it.
            UserAccount userAccount = ws.UserAccount;

            string userAccountLogin = ws.xmlTools.GetString(ws.XMLDocumentElement, "Header/UserAccountLogin");
            string userAccountPassword = ws.xmlTools.GetString(ws.XMLDocumentElement, "Header/UserAccountPassword");
            // The override applies only when both login and password have content. If only one is
            // supplied, the header credentials are ignored. SingleOrDefault throws if two accounts
            // share the login. An unknown login and a failed authentication against the terminal's
            // service zone give the same InvalidUserAuthenticationOrAccessDenied result.
            if (userAccountLogin.HasContent() && userAccountPassword.HasContent())
            {
                UserAccount givenUserAccount = ws.CompanyDatabase.UserAccounts.SingleOrDefault(ua => ua.UserLogin == userAccountLogin);
                if (givenUserAccount != null && bfUser.Authenticate(givenUserAccount, userAccountPassword, ws.TerminalConfiguration.ServiceZoneID) != BFUser.eAuthenticationResult.Ok)
                {
                    givenUserAccount = null;
                }
                if (givenUserAccount == null)
                {
                    ws.Result.SetResultCode(eResultCode.InvalidUserAuthenticationOrAccessDenied, ws.Resource, "");
                    return;
                }
                userAccount = givenUserAccount;
            }

            // With no table number, the first available table of the zone is used. A given number
            // with no matching table becomes null, so it is reported as NoTablesAvailable rather
            // than with a separate error. An existing balcony table is rejected with
            // InvalidTableType.
            if (ws.Result.TableNumber == null)
            {
                ws.Result.TableNumber = bfPOS.GetFirstAvailableTable(ws.TerminalConfiguration.ServiceZoneID);
            }
            else
            {
                ServiceZoneTable table = bfPOS.GetServiceZoneTable(ws.TerminalConfiguration.ServiceZoneID, ws.Result.TableNumber.Value);
                if (table == null)
                {
                    ws.Result.TableNumber = null;
                }
                else
                {
                    if (table.Type == eTableType.Balcony.AsByte())
                    {
                        ws.Result.SetResultCode(eResultCode.InvalidTableType, ws.Resource, "");
                        return;
                    }
                }
            }

            if (ws.Result.TableNumber == null)
            {
                ws.Result.SetResultCode(eResultCode.NoTablesAvailable, ws.Resource, "");
                return;
            }

            // The permission check uses the effective user, and that user's login goes into the
            // result message.
            if (!bfPOS.UserCanUseTable(ws.ServiceZone, userAccount.ID, ws.Result.TableNumber.Value))
            {
                ws.Result.SetResultCode(eResultCode.TableNotAvailableForUser, ws.Resource, userAccount.UserLogin);
                return;
            }

            // Returns the document already open on this table and split, or creates one from these
            // settings. The effective user's ID is passed, not necessarily the web-service user's.
            ws.DocumentHeader = bfDocuments.GetDocumentFromTableNumberOrCreateNew(new BFDocument.NewEmptyDocument()
            {
                ApplicationInfo = ws.ApplicationInfo,
                CertificationCountry = ws.CompanyCertificationCountry,
                Company = ws.Company,
                Resource = ws.Resource,
                TerminalConfiguration = ws.TerminalConfiguration,
                UserAccountID = userAccount.ID,
                TableNumber = ws.Result.TableNumber.Value,
                TableSplitNumber = tableSplitNumber,
                NewDocumentTypeID = documentTypeDocumentCustomerStandardForPOS,
                Entity = entity,
            });

            // When no document comes back, no requests are added and no result code is set here.
            if (ws.DocumentHeader != null)
            {
                if (Pax != null)
                {
                    ws.DocumentHeader.Pax = Pax;
                }
                if (BeeperNumber != null)
                {
                    ws.DocumentHeader.BeeperNumber = BeeperNumber;
                }

                // Passes the current working date-time, the zone's table mode, the two license
                // flags for serial numbers/batches and stock control, the split number and the
                // parsed requests to AddArticles.
                bfPOS.AddArticles(ws.TerminalConfiguration, userAccount.ID, ws.DocumentHeader, Global.GetCurrentWorkingDateTime(ws.GeneralConfiguration, ws.TerminalConfiguration, ws.Company), ws.ServiceZone.WorkWithTables, ws.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches), ws.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory), tableSplitNumber, listRequests, false);
            }
        }

        /// <summary>
        /// Sends the listed document details using the document, zone and terminal configuration
        /// that AddRequests stored on ws. The user passed is ws.UserAccount. The header-supplied
        /// user chosen in AddRequests is a local variable there and does not reach this method.
        /// </summary>
        private void SendRequests(w4WebService<cAddRequestsResult> ws, List<int> documentDetailIDs)
        {
            BFPOS bfPOS = new BFPOS(ws.CompanyDatabase, ws.CompanyCertificationCountry, ws.GeneralConfiguration, ws.TerminalConfiguration, ws.ApplicationInfo, ws.UserAccount);
            bfPOS.SendRequests(new BFPOS.cRequestsSettings()
            {
                Resource = ws.Resource,
                Company = ws.Company,
                ApplicationInfo = ws.ApplicationInfo,
                CurrentWorkingDateTime = Global.GetCurrentWorkingDateTime(ws.GeneralConfiguration, ws.TerminalConfiguration, ws.Company),
                DocumentHeader = ws.DocumentHeader,
                ServiceZone = ws.ServiceZone,
                TerminalConfiguration = ws.TerminalConfiguration,
                UserAccount = ws.UserAccount,
                DocumentDetailIDs = documentDetailIDs,
                CanPrintUsingADifferentTread = true,
                LogTools = ws.LogTools,
                Path = ws.Path,
            });
        }

        /// <summary>
        /// Returns active sales persons. When codes are given, it returns exactly those or an
        /// InvalidCode error. Without codes, it returns one page ordered by code.
        /// </summary>
        [WebMethod]
        public string GetSalesPersons(string CompanyCode, string UserLogin, string UserPassword, string Winmax4GetSalesPersonsRQXML)
        {
            cGetSalesPersonsResult GetSalesPersonsResult = new cGetSalesPersonsResult();
            // The cWSProperties constructor receives the credentials, the three web-service
            // license options, the method identifier, the resource key, the request XML and the
            // XSD path for this request. Its resulting code decides whether any work is done.
            cWSProperties ws = new cWSProperties(this, GetSalesPersonsResult, CompanyCode, UserLogin, UserPassword, new cApplicationInfo.eLicenseOptionType[]{ cApplicationInfo.eLicenseOptionType.WebServicesArticles , cApplicationInfo.eLicenseOptionType.WebServicesEntities , cApplicationInfo.eLicenseOptionType.WebServicesDocuments }, eWebserviceMethod.GetSalesPersons, "WebserviceMethodGetSalesPersons", Winmax4GetSalesPersonsRQXML, Global.Path.Disk.XSD.GetSalesPersonsRQ);

            if (ws.Result.ResultCode == 0)
            {
                try
                {
                    List<string> SalesPersonCodes = new List<string>();
                    // A missing SalesPersons element means no code filter, which selects the paged
                    // listing.
                    XmlNode SalesPersonsNode = ws.XMLDocumentElement.SelectSingleNode("SalesPersons");
                    if (SalesPersonsNode != null)
                    {
                        foreach(XmlNode SalesPersonNode in SalesPersonsNode.SelectNodes("SalesPerson"))
                        {
                            // The first empty code stops parsing and reports that node's
                            // InnerText. Any codes collected before it are not used, because the
                            // result is already in error.
                            string SalesPersonCode = ws.XMLTools.GetString(SalesPersonNode, "Code", "", "");
                            if (!string.IsNullOrEmpty(SalesPersonCode))
                            {
                                SalesPersonCodes.Add(SalesPersonCode);
                            }
                            else
                            {
                                GetSalesPersonsResult.SetResultCode(eResultCode.InvalidCode, ws.Resource, SalesPersonNode.InnerText);
                                break;
                            }
                        }
                    }

                    if (GetSalesPersonsResult.ResultCode == 0)
                    {
                        // The query is only composed here. It runs when it is counted or
                        // enumerated.
                        var SalesPeople = ws.CompanyDatabase.SalesPersons.Where(st => st.IsActive);
                        if (SalesPersonCodes.Any())
                        {
                            SalesPeople = SalesPeople.Where(st => SalesPersonCodes.Contains(st.SalesPersonCode));
                        }
                        else
                        {
                            // The total count of active sales persons is given to the filter
                            // before paging. For example, page 3 with page size 20 skips (3 - 1) *
                            // 20 = 40 rows and takes rows 41 to 60 in code order.
                            GetSalesPersonsResult.Filter.UpdatePageInformation(15, 50, SalesPeople.Count());
                            SalesPeople = SalesPeople.OrderBy(st => st.SalesPersonCode).Skip((GetSalesPersonsResult.Filter.PageNumber.Value - 1) * GetSalesPersonsResult.Filter.PageSize.Value).Take(GetSalesPersonsResult.Filter.PageSize.Value);
                        }

                        // The page is cut from the sales persons sorted by code.
                        foreach (SalesPerson SalesPerson in SalesPeople.OrderBy(st => st.SalesPersonCode))
                        {
                            // Single throws if the sales person's country row is missing. The
                            // address, zip code and contact fields are stored encrypted and are
                            // decrypted here, while name, tax payer ID and remarks are copied as
                            // stored.
                            Country SalesPersonCountry = ws.CompanyDatabase.Countries.Single(c => c.ID == SalesPerson.CountryID);
                            GetSalesPersonsResult.SalesPersons.List.Add(new cSalesPerson()
                            {
                                Code = SalesPerson.SalesPersonCode,
                                Name = SalesPerson.Name,
                                Address = Encryption.GenericDecryptWithKey(SalesPerson.Address),
                                ZipCode = Encryption.GenericDecryptWithKey(SalesPerson.ZipCode),
                                CountryCode = SalesPersonCountry.Code,
                                Phone = Encryption.GenericDecryptWithKey(SalesPerson.Phone),
                                Fax = Encryption.GenericDecryptWithKey(SalesPerson.Fax),
                                Email = Encryption.GenericDecryptWithKey(SalesPerson.Email),
                                Mobile = Encryption.GenericDecryptWithKey(SalesPerson.Mobile),
                                TaxPayerID = SalesPerson.TaxPayerID,
                                Remarks = SalesPerson.Remarks,
                            });
                        }

                        // Compares counts to detect codes that were not found. For example, a
                        // request for A, B and C that finds only A and C clears the list and
                        // reports InvalidCode with "B". A request listing A twice counts 2 against
                        // 1 found and also fails, with an empty code list, since Except removes
                        // duplicates.
                        if (SalesPersonCodes.Any())
                        {
                            if (SalesPersonCodes.Count() != GetSalesPersonsResult.SalesPersons.List.Count())
                            {
                                List<string> serviceZoneCodesFound = GetSalesPersonsResult.SalesPersons.List.Select(sz => sz.Code).ToList();
                                IEnumerable<string> serviceZonesNotFound = SalesPersonCodes.Except(serviceZoneCodesFound);
                                GetSalesPersonsResult.SalesPersons.List.Clear();
                                GetSalesPersonsResult.SetResultCode(eResultCode.InvalidCode, ws.Resource, string.Join(",", serviceZonesNotFound));
                            }
                            else
                            {
                                // Processed is set only when every requested code was found or no
                                // filter was given.
                                ws.Processed = true;
                            }
                        }
                        else
                        {
                            ws.Processed = true;
                        }
                    }
                }
                catch (Exception ex) { ws.RaisedException(ex); }
            }

            // The result XML is returned on every path, including failures and caught exceptions.
            return GetSalesPersonsResult.GetXML();
        }

        /// <summary>
        /// Returns active service zones, either all of them or exactly the requested codes. There
        /// is no paging, and without an OrderBy the order is whatever the database returns.
        /// </summary>
        [WebMethod]
        public string GetServiceZones(string CompanyCode, string UserLogin, string UserPassword, string Winmax4GetServiceZonesRQXML)
        {
            cGetServiceZonesResult GetServiceZonesResult = new cGetServiceZonesResult();
            cWSProperties ws = new cWSProperties(this, GetServiceZonesResult, CompanyCode, UserLogin, UserPassword, new cApplicationInfo.eLicenseOptionType[]{ cApplicationInfo.eLicenseOptionType.WebServicesArticles , cApplicationInfo.eLicenseOptionType.WebServicesEntities , cApplicationInfo.eLicenseOptionType.WebServicesDocuments }, eWebserviceMethod.GetServiceZones, "WebserviceMethodGetServiceZones", Winmax4GetServiceZonesRQXML, Global.Path.Disk.XSD.GetServiceZonesRQ);

            if (ws.Result.ResultCode == 0)
            {
                try
                {
                    List<int> serviceZoneCodes = new List<int>();
                    XmlNode ServiceZonesNode = ws.XMLDocumentElement.SelectSingleNode("ServiceZones");
                    if (ServiceZonesNode != null)
                    {

                        foreach (XmlNode ServiceZoneNode in ServiceZonesNode.SelectNodes("ServiceZone"))
                        {
                            // Codes must be positive. The first zero or negative code stops
                            // parsing and reports that node's InnerText as InvalidCode.
                            int serviceZoneCode = ws.XMLTools.GetInt(ServiceZoneNode, "Code", 0, 0).Value;
                            if (serviceZoneCode > 0)
                            {
                                serviceZoneCodes.Add(serviceZoneCode);
                            }
                            else
                            {
                                GetServiceZonesResult.SetResultCode(eResultCode.InvalidCode, ws.Resource, ServiceZoneNode.InnerText);
                                break;
                            }
                        }
                    }

                    if (GetServiceZonesResult.ResultCode == 0)
                    {
                        // Only active zones are selected, so a requested code belonging to an
                        // inactive zone counts as not found.
                        var serviceZones = ws.CompanyDatabase.ServiceZones.Where(sz => sz.IsActive);
                        if (serviceZoneCodes.Any())
                        {
                            serviceZones = serviceZones.Where(sz => serviceZoneCodes.Contains(sz.Code));
                        }

                        foreach (ServiceZone serviceZone in serviceZones)
                        {
                            GetServiceZonesResult.ServiceZones.List.Add(new cServiceZone()
                            {
                                Code = serviceZone.Code,
                                Designation = serviceZone.Designation,
                            });
                        }

                        if (serviceZoneCodes.Any())
                        {
                            // For example, requesting 1, 2 and 5 when only 1 and 5 are active
                            // clears the list and reports InvalidCode with "2".
                            if (serviceZoneCodes.Count() != GetServiceZonesResult.ServiceZones.List.Count())
                            {
                                List<int> serviceZoneCodesFound = GetServiceZonesResult.ServiceZones.List.Select(sz => sz.Code).ToList();
                                IEnumerable<int> serviceZonesNotFound = serviceZoneCodes.Except(serviceZoneCodesFound);
                                GetServiceZonesResult.ServiceZones.List.Clear();
                                GetServiceZonesResult.SetResultCode(eResultCode.InvalidCode, ws.Resource, string.Join(",", serviceZonesNotFound));
                            }
                            else
                            {
                                ws.Processed = true;
                            }
                        }
                        else
                        {
                            ws.Processed = true;
                        }
                    }
                }
                catch (Exception ex) { ws.RaisedException(ex); }
            }

            return GetServiceZonesResult.GetXML();
        }

        /// <summary>
        /// Returns active terminal configurations, either all of them or exactly the requested
        /// codes. It uses the same parsing, filtering and completeness rules as the service zone
        /// listing.
        /// </summary>
        [WebMethod]
        public string GetTerminalConfigurations(string CompanyCode, string UserLogin, string UserPassword, string Winmax4GetTerminalConfigurationsRQXML)
        {
            cGetTerminalConfigurationsResult GetTerminalConfigurationsResult = new cGetTerminalConfigurationsResult();
            cWSProperties ws = new cWSProperties(this, GetTerminalConfigurationsResult, CompanyCode, UserLogin, UserPassword, new cApplicationInfo.eLicenseOptionType[]{ cApplicationInfo.eLicenseOptionType.WebServicesArticles , cApplicationInfo.eLicenseOptionType.WebServicesEntities , cApplicationInfo.eLicenseOptionType.WebServicesDocuments }, eWebserviceMethod.GetTerminalConfigurations, "WebserviceMethodGetTerminalConfigurations", Winmax4GetTerminalConfigurationsRQXML, Global.Path.Disk.XSD.GetTerminalConfigurationsRQ);

            if (ws.Result.ResultCode == 0)
            {
                try
                {
                    List<int> terminalConfigurationCodes = new List<int>();
                    XmlNode TerminalConfigurationsNode = ws.XMLDocumentElement.SelectSingleNode("TerminalConfigurations");
                    if (TerminalConfigurationsNode != null)
                    {

                        foreach (XmlNode TerminalConfigurationNode in TerminalConfigurationsNode.SelectNodes("TerminalConfiguration"))
                        {
                            // Codes must be positive. The first zero or negative code stops
                            // parsing with InvalidCode.
                            int terminalConfigurationCode = ws.XMLTools.GetInt(TerminalConfigurationNode, "Code", 0, 0).Value;
                            if (terminalConfigurationCode > 0)
                            {
                                terminalConfigurationCodes.Add(terminalConfigurationCode);
                            }
                            else
                            {
                                GetTerminalConfigurationsResult.SetResultCode(eResultCode.InvalidCode, ws.Resource, TerminalConfigurationNode.InnerText);
                                break;
                            }
                        }
                    }

                    if (GetTerminalConfigurationsResult.ResultCode == 0)
                    {
                        // Inactive configurations are excluded, so requesting one reports its code
                        // as not found.
                        var TerminalConfigurations = ws.CompanyDatabase.TerminalConfigurations.Where(tc => tc.IsActive);
                        if (terminalConfigurationCodes.Any())
                        {
                            TerminalConfigurations = TerminalConfigurations.Where(sz => terminalConfigurationCodes.Contains(sz.Code));
                        }

                        foreach (TerminalConfiguration TerminalConfiguration in TerminalConfigurations)
                        {
                            GetTerminalConfigurationsResult.TerminalConfigurations.List.Add(new cTerminalConfiguration()
                            {
                                Code = TerminalConfiguration.Code,
                                Designation = TerminalConfiguration.Designation,
                            });
                        }

                        if (terminalConfigurationCodes.Any())
                        {
                            // For example, requesting 3 and 4 when only 4 is active clears the
                            // list and reports InvalidCode with "3".
                            if (terminalConfigurationCodes.Count() != GetTerminalConfigurationsResult.TerminalConfigurations.List.Count())
                            {
                                List<int> terminalConfigurationCodesFound = GetTerminalConfigurationsResult.TerminalConfigurations.List.Select(sz => sz.Code).ToList();
                                IEnumerable<int> terminalConfigurationNotFound = terminalConfigurationCodes.Except(terminalConfigurationCodesFound);
                                GetTerminalConfigurationsResult.TerminalConfigurations.List.Clear();
                                GetTerminalConfigurationsResult.SetResultCode(eResultCode.InvalidCode, ws.Resource, string.Join(",", terminalConfigurationNotFound));
                            }
                            else
                            {
                                ws.Processed = true;
                            }
                        }
                        else
                        {
                            ws.Processed = true;
                        }
                    }
                }
                catch (Exception ex) { ws.RaisedException(ex); }
            }

            return GetTerminalConfigurationsResult.GetXML();
        }

        /// <summary>
        /// Validates two users: the calling web-service user, then the user named by
        /// AuthenticationUser and AuthenticationPassword, whose account and requested access
        /// options are returned. OptionsToCheckAccess is a comma-separated list of option IDs.
        /// </summary>
        [WebMethod]
        public string AuthenticateUser(string CompanyCode, string UserLogin, string UserPassword, string AuthenticationUser, string AuthenticationPassword, string OptionsToCheckAccess)
        {
            UserAccount userAccount = null;
            // The company database is resolved from the company code through the master Database.
            DorneTiaDataContext companyDatabase = Global.GetDatabaseFromCompanyCode(Database, CompanyCode);
            string userAccountValidationFailResult = "";
            string exceptionMessages = "";
            cAuthenticateUserResult authenticateUserResult = new cAuthenticateUserResult();
            bool logAsEntry = false;

            InitializeGlobalVariables();

            if (companyDatabase == null)
            {
                // the given companyCode could not be found in the Master Database so we cannot continue (we don't also write an error in the EventLog because we don't even know where to write it!)
                authenticateUserResult.SetResultCode(eResultCode.InvalidCompany, ResourceTools.DefaultResource, "");
                return authenticateUserResult.GetXML();
            }

            // An IP denial returns before any user is checked, and no event log row is written.
            if (!this.ValidateIPAccess(companyDatabase))
            {
                authenticateUserResult.SetResultCode(eResultCode.AccessDenied, ResourceTools.DefaultResource, "");
                return authenticateUserResult.GetXML();
            }

            // The caller is validated with the WebServices group type. The later check of the
            // authentication user passes null for the group type.
            eUserAccountValidationResult userAccountValidationResult = this.IsValidUser(companyDatabase, eUserGroupType.WebServices, UserLogin, UserPassword, out userAccount);
            if (userAccountValidationResult == eUserAccountValidationResult.UserAccountValidated)
            {
                // if the the user is validated he (should) have a company defined. Get the company userObjects and use it to get the right resources
                ResourceTools.cResource resource = new ResourceTools.cResource(userAccount.Culture);
                var generalConfiguration = companyDatabase.GeneralConfigurations.First();

                try
                {
                    // The caller's user group must also be granted the AuthenticateUser method.
                    // Otherwise the call returns immediately with no log entry.
                    BFUser bfUser = new BFUser(companyDatabase);
                    ValleBex.Company company = Global.GetCompanyFromCode(Database, CompanyCode);
                    // minimum security check - is the user group allowed to use this method?
                    if (!bfUser.HasAccessToWebserviceMethod(userAccount.UserGroupID, eWebserviceMethod.AuthenticateUser))
                    {
                        authenticateUserResult.SetResultCode(eResultCode.InvalidUserAuthenticationOrAccessDenied, ResourceTools.DefaultResource, "");
                        return authenticateUserResult.GetXML();
                    }

                    UserAccount userAccountAuthenticated;
                    // A failed second validation sets the error with the caller's culture
                    // resource. It does not fill the fail text, so no event log row is written for
                    // it.
                    userAccountValidationResult = IsValidUser(companyDatabase, null, AuthenticationUser, AuthenticationPassword, out userAccountAuthenticated);
                    if (userAccountValidationResult == eUserAccountValidationResult.UserAccountValidated)
                    {
                        authenticateUserResult.UserAccount = new cUserAccount(userAccountAuthenticated);
                        // Empty entries are skipped, so "A,,B" checks A and B. Each entry is
                        // trimmed for the lookup but reported untrimmed, so " B" is queried as "B"
                        // and returned as " B". An option with no access row for the user's group
                        // is still listed, through the single-argument cAccessOption constructor.
                        if (!string.IsNullOrEmpty(OptionsToCheckAccess))
                        {
                            foreach (string optionToCheckAccess in OptionsToCheckAccess.Split(new Char[] { ',' }).ToList())
                            {
                                if (!string.IsNullOrEmpty(optionToCheckAccess))
                                {
                                    var userGroupAccess = companyDatabase.UserGroupAccesses.Where(uga => uga.UserGroupID == userAccountAuthenticated.UserGroupID && uga.OptionID == optionToCheckAccess.Trim());
                                    if (userGroupAccess.Any())
                                    {
                                        authenticateUserResult.UserAccount.ListAccessOptions.Add(new cAccessOption(optionToCheckAccess, userGroupAccess.First()));
                                    }
                                    else
                                    {
                                        authenticateUserResult.UserAccount.ListAccessOptions.Add(new cAccessOption(optionToCheckAccess));
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        authenticateUserResult.SetResultCode(eResultCode.InvalidUserAuthenticationOrAccessDenied, resource, "");
                    }
                }
                catch (Exception ex)
                {
                    // The exception message and any inner exception message are joined by a
                    // newline. The result is used both for the result code and for the event log
                    // body.
                    exceptionMessages = ex.Message;
                    if (ex.InnerException != null)
                    {
                        exceptionMessages += Environment.NewLine + ex.InnerException.Message;
                    }
                    authenticateUserResult.SetResultCode(eResultCode.Exception, exceptionMessages);
                }
            }
            else
            {
                // The designation of the failed caller validation is kept so it can be written to
                // the event log.
                userAccountValidationFailResult = this.GetUserAccountValidationResultDesignation(userAccountValidationResult);
                authenticateUserResult.SetResultCode(eResultCode.InvalidUserAuthenticationOrAccessDenied, ResourceTools.DefaultResource, "");
            }

            // A row is written when the caller's validation failed or an exception was caught. The
            // validation text takes precedence in the body, and UserAccountID is left null when
            // the caller was not resolved.
            if (!string.IsNullOrEmpty(userAccountValidationFailResult) || !string.IsNullOrEmpty(exceptionMessages))
            {
                // Log a "normal entry" in the EventLog
                companyDatabase.EventLogs.InsertOnSubmit(new EventLog()
                {
                    OSDateTime = DateTime.Now,
                    ApplicationDate = DateTime.Now,
                    Body = !string.IsNullOrEmpty(userAccountValidationFailResult) ? userAccountValidationFailResult : exceptionMessages,
                    Subject = ResourceTools.DefaultResource.GetString("WebServiceAuthenticateUser"),
                    LogType = logAsEntry ? (short)LogTools.eType.WebserviceCallInformation : (short)LogTools.eType.WebserviceCallError,
                    UserAccountID = userAccount == null ? (int?)null : userAccount.ID,
                });
                // SubmitChanges writes the log row at once, independently of the result returned.
                companyDatabase.SubmitChanges();
            }

            return authenticateUserResult.GetXML();
        }

    }
}
