/*
 * Exposes six SOAP web methods that return master data lists (user accounts, user groups,
 * warehouses, payment conditions, payment types and shipping types) as XML strings. Each method
 * follows the same path: it builds a typed result object and a cWSProperties object from the
 * company code, credentials, required license options, method identifier, request XML and schema
 * path, and continues only if that setup left the result code at OK. It then reads an optional
 * list of identifiers from the request, queries the company database, and either returns the
 * matching rows or, for the user account, user group, payment type and shipping type listings, a
 * paged slice when no identifiers were sent. If any requested identifier has no match, the list is
 * emptied and the missing identifiers are reported as InvalidCode. The result object is serialised
 * with GetXML on every path, including failures.
 */
using Newtonsoft.Json;
using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using DorneTia;
using System.Data.SqlClient;
using System.Data;
using static Web.WebServices.Generic;

namespace Web.WebServices
{
    public partial class Generic : System.Web.Services.WebService
    {
        #region "Atributos"

        /// <summary>
        /// A new data context is created from the configured connection string for each instance of
        /// the service class; the methods below query Properties.CompanyDatabase rather than this
        /// field.
        /// </summary>
        public ValleBex.ValleBexDataContext Database = new ValleBex.ValleBexDataContext(DatabaseTools.GetDatabaseConnectionString());

        #endregion

        #region "Classes"

        public partial class cFilter
        {
            private XMLTools xmlTools;

            /// <summary>
            /// The nullable fields let a filter leave a criterion unset, so an omitted value can be
            /// told apart from an explicit zero, false or empty one; TotalPages is the only plain
            /// int and always holds a number.
            /// </summary>
            public int? PageSize;
            public int? PageNumber;
            public int TotalPages;
            public DateTime? LastChangeDateAfter;
            public int? Code;
            public string Name;
            public string TaxPayerID;
            public string Phone;
            public string MobilePhone;
            public DateTime? StartDate;
            public DateTime? EndDate;
            public bool? IncludeDeleted;
            public bool? IncludeDeletedInPeriod;
            public List<eEntityType> EntityTypes;
            public List<eTransactionType> TransactionTypes;
            public List<eDocumentTypeSAFTGroup> DocumentTypeSAFTGroups;
            public List<string> ReportOperationTypes;
        }


        #endregion

        #region "GetUserAccounts"
        /// <summary>
        /// Returns active user accounts: either the ones named by UserLogin in the request, or one
        /// ordered page of all of them when none are named.
        /// </summary>
        [System.Web.Services.WebMethod]
        public string GetUserAccounts(string CompanyCode, string UserLogin, string UserPassword, string Winmax4GetUserAccountsRQXML)
        {
            // Result collects the accounts, the filter and the result code, and GetXML on it
            // produces the method's return value.
            cGetUserAccountsResult Result = new cGetUserAccountsResult();
            // GetUserAccounts needs only the entities license option, while the warehouse, payment
            // and shipping methods accept any of three options; the request XML and the schema
            // path are handed over here, and the outcome is read from Properties.Result.ResultCode
            // before any query runs.
            cWSProperties Properties = new cWSProperties(this, Result, CompanyCode, UserLogin, UserPassword, new cApplicationInfo.eLicenseOptionType[] { cApplicationInfo.eLicenseOptionType.WebServicesEntities }, eWebserviceMethod.GetUserAccounts, "WebserviceMethodGetUserAccounts", Winmax4GetUserAccountsRQXML, Global.Path.Disk.XSD.GetUserAccountsRQ);
            //Result - Object that contains the data that is to be output for the method. See WebServicesCS-Lib for further information
            //Properties - Object that contains the prepared data from the caller POST or SOAP XML and verifies some of the fields. See WebServicesCS-Lib for further information

            if (Properties.Result.ResultCode == eResultCode.OK)
            {
                // Any exception from XML reading or the database lands in the catch, so the method
                // still returns Result's XML instead of throwing to the SOAP caller.
                try
                {
                    // Collects the logins requested by the caller; an empty list after parsing
                    // means no filter was sent.
                    List<string> userAccountLogins = new List<string>();  // Validate the filter fields needed to create the list used to output the values

                    // When the request has no UserAccounts element the list stays empty, which
                    // selects the paged branch below.
                    XmlNode userAccountsXML = Properties.XMLDocumentElement.SelectSingleNode("UserAccounts");
                    if (userAccountsXML != null)
                    {
                        foreach (XmlNode userAccountXML in userAccountsXML.SelectNodes("UserAccount"))
                        {

                            // The empty-string defaults make a missing or blank UserLogin come
                            // back as empty, which the check below treats as invalid.
                            string userLogin = Properties.XMLTools.GetString(userAccountXML, "UserLogin", "", "");

                            if (!string.IsNullOrEmpty(userLogin))
                            {
                                userAccountLogins.Add(userLogin);
                            }
                            else
                            {
                                // The first blank entry stops parsing and its node text is
                                // reported; later entries are not examined and no query is run.
                                Result.SetResultCode(eResultCode.InvalidCode, Properties.Resource, userAccountXML.InnerText);
                                break;
                            }
                        }
                    }

                    // Re-checked here because the parsing loop may have set InvalidCode.
                    if (Result.ResultCode == eResultCode.OK)
                    {

                        // Only active accounts are ever returned, so a login that exists but is
                        // inactive counts as not found in the mismatch check below.
                        var query = from userAccount in Properties.CompanyDatabase.UserAccounts where userAccount.IsActive select userAccount;

                        // Explicitly requested logins are returned all at once, without paging.
                        if (userAccountLogins.Any())
                            query = from userAccount in query where userAccountLogins.Contains(userAccount.UserLogin) select userAccount;
                        else
                        {
                            // Paging information is set from the total count of the unpaged query
                            // before Skip and Take are added, so the filter reports pages for the
                            // full set.
                            Result.Filter.UpdatePageInformation(15, 50, query.Count());
                            // The query is ordered before Skip and Take so that pages are stable
                            // between calls; for example, PageNumber 3 with PageSize 20 skips 40
                            // rows and takes rows 41 to 60. The .Value calls rely on
                            // UpdatePageInformation leaving both fields set.
                            query = query.OrderBy(ua => ua.UserLogin).Skip((Result.Filter.PageNumber.Value - 1) * Result.Filter.PageSize.Value).Take(Result.Filter.PageSize.Value);
                        }

                        // Ordering again here gives sorted output in the explicit-login branch
                        // too, which has no ordering of its own.
                        foreach (UserAccount userAccount in query.OrderBy(ua => ua.UserLogin))
                        {
                            Result.UserAccounts.List.Add(new cUserAccount(userAccount));
                        }

                        // A count mismatch means at least one requested login has no active
                        // account; with no logins requested this branch never runs.
                        if (userAccountLogins.Any() && userAccountLogins.Count() != Result.UserAccounts.List.Count())
                        {
                            List<string> validPricingDiscounts = Result.UserAccounts.List.Select(sz => sz.UserLogin).ToList();

                            // Except yields the requested logins absent from the returned ones,
                            // for example requesting A,B,C with only A and C found reports B.
                            IEnumerable<string> notValidPricingDiscounts = userAccountLogins.Except(validPricingDiscounts);
                            // The list is cleared so the caller receives either every requested
                            // account or none, never a partial set next to an error code.
                            Result.UserAccounts.List.Clear();
                            Result.SetResultCode(eResultCode.InvalidCode, Properties.Resource, string.Join(",", notValidPricingDiscounts));
                        }
                        else
                        {
                            // Processed is set only on full success; the failure paths leave it
                            // unchanged.
                            Properties.Processed = true;
                        }

                    }



                }
                catch (Exception ex)
                {
                    // The exception is handed to Properties, which was built around Result, so its
                    // handling can be reflected in the returned XML.
                    Properties.RaisedException(ex);
                }

            }

            // Reached on every path, so the caller always gets an XML document carrying the result
            // code.
            return Result.GetXML();
        }


        #endregion



        #region "GetUserGroups"

        /// <summary>
        /// Same flow as GetUserAccounts, keyed on a group's Designation instead of a login and
        /// limited to active groups.
        /// </summary>
        [System.Web.Services.WebMethod]
        public string GetUserGroups(string CompanyCode, string UserLogin, string UserPassword, string Winmax4GetUserGroupsRQXML)
        {
            // Holds the group list, paging filter and result code that GetXML serialises.
            cGetUserGroupsResult Result = new cGetUserGroupsResult();
            cWSProperties Properties = new cWSProperties(this, Result, CompanyCode, UserLogin, UserPassword, new cApplicationInfo.eLicenseOptionType[] { cApplicationInfo.eLicenseOptionType.WebServicesEntities }, eWebserviceMethod.GetUserGroups, "WebserviceMethodGetUserGroups", Winmax4GetUserGroupsRQXML, Global.Path.Disk.XSD.GetUserGroupsRQ);
            //Result - Object that contains the data that is to be output for the method. See WebServicesCS-Lib for further information
            //Properties - Object that contains the prepared data from the caller POST or SOAP XML and verifies some of the fields. See WebServicesCS-Lib for further information

            if (Properties.Result.ResultCode == eResultCode.OK)
            {
                // Catches failures from request parsing and database access alike.
                try
                {
                    // Designations requested by the caller; empty means list every active group
                    // page by page.
                    List<string> UserGroupDesignation = new List<string>();  // Validate the filter fields needed to create the list used to output the values

                    // Without a UserGroups element no designations are collected and the paged
                    // branch runs.
                    XmlNode UserGroupsXML = Properties.XMLDocumentElement.SelectSingleNode("UserGroups");
                    if (UserGroupsXML != null)
                    {
                        foreach (XmlNode UserGroupXML in UserGroupsXML.SelectNodes("UserGroup"))
                        {

                            // A missing Designation child yields an empty string because of the
                            // empty defaults.
                            string Designation = Properties.XMLTools.GetString(UserGroupXML, "Designation", "", "");

                            if (!string.IsNullOrEmpty(Designation))
                            {
                                UserGroupDesignation.Add(Designation);
                            }
                            else
                            {
                                // Parsing stops at the first entry without a designation and that
                                // entry's text is reported.
                                Result.SetResultCode(eResultCode.InvalidCode, Properties.Resource, UserGroupXML.InnerText);
                                break;
                            }
                        }
                    }

                    // Skips the query when parsing already failed.
                    if (Result.ResultCode == eResultCode.OK)
                    {

                        // Inactive groups are excluded up front, so requesting one by designation
                        // ends in InvalidCode.
                        var query = from userGroup in Properties.CompanyDatabase.UserGroups where userGroup.IsActive select userGroup;

                        if (UserGroupDesignation.Any())
                            query = from userGroup in query where UserGroupDesignation.Contains(userGroup.Designation) select userGroup;
                        else
                        {
                            // The count is taken on the unpaged query so the filter's page
                            // information covers all active groups.
                            Result.Filter.UpdatePageInformation(15, 50, query.Count());
                            // Ordering by Designation before Skip and Take keeps each page's
                            // content deterministic.
                            query = query.OrderBy(ug => ug.Designation).Skip((Result.Filter.PageNumber.Value - 1) * Result.Filter.PageSize.Value).Take(Result.Filter.PageSize.Value);
                        }

                        foreach (UserGroup userGroup in query.OrderBy(ug => ug.Designation))
                        {
                            Result.UserGroups.List.Add(new cUserGroup(userGroup));
                        }

                        // Fewer returned groups than requested designations triggers the error
                        // path.
                        if (UserGroupDesignation.Any() && UserGroupDesignation.Count() != Result.UserGroups.List.Count())
                        {
                            List<string> validUserGroupDesignation = Result.UserGroups.List.Select(ug => ug.Designation).ToList();

                            // Lists the requested designations with no active match, joined with
                            // commas in the error.
                            IEnumerable<string> notValidPricingDiscounts = UserGroupDesignation.Except(validUserGroupDesignation);
                            // Emptied so no partial result accompanies the InvalidCode.
                            Result.UserGroups.List.Clear();
                            Result.SetResultCode(eResultCode.InvalidCode, Properties.Resource, string.Join(",", notValidPricingDiscounts));
                        }
                        else
                        {
                            // Marks success only when every requested designation was found or no
                            // filter was sent.
                            Properties.Processed = true;
                        }

                    }



                }
                catch (Exception ex)
                {
                    Properties.RaisedException(ex);
                }

            }

            // The XML is produced whether the method succeeded, failed validation or caught an
            // exception.
            return Result.GetXML();
        }
        #endregion



        #region "GetWarehouses"

        /// <summary>
        /// Returns warehouses by code; unlike the other listings it has no paging and no IsActive
        /// condition, so every warehouse is returned when no codes are sent.
        /// </summary>
        [System.Web.Services.WebMethod]
        public string GetWarehouses(string CompanyCode, string UserLogin, string UserPassword, string Winmax4GetWarehousesRQXML)
        {
            // Holds the warehouse list and result code.
            cGetWarehousesResult Result = new cGetWarehousesResult();
            cWSProperties Properties = new cWSProperties(this, Result, CompanyCode, UserLogin, UserPassword, new cApplicationInfo.eLicenseOptionType[] { cApplicationInfo.eLicenseOptionType.WebServicesArticles, cApplicationInfo.eLicenseOptionType.WebServicesEntities, cApplicationInfo.eLicenseOptionType.WebServicesDocuments }, eWebserviceMethod.GetWarehouses, "WebserviceMethodGetWarehouses", Winmax4GetWarehousesRQXML, Global.Path.Disk.XSD.GetWarehousesRQ);
            //Result - Object that contains the data that is to be output for the method. See WebServicesCS-Lib for further information
            //Properties - Object that contains the prepared data from the caller POST or SOAP XML and verifies some of the fields. See WebServicesCS-Lib for further information

            if (Properties.Result.ResultCode == eResultCode.OK)
            {
                // Wraps parsing and querying so failures become part of the XML response.
                try
                {
                    // Requested warehouse codes as integers.
                    List<int> warehouseCodes = new List<int>();  // Validate the filter fields needed to create the list used to output the values

                    XmlNode warehousesXML = Properties.XMLDocumentElement.SelectSingleNode("Warehouses");
                    if (warehousesXML != null)
                    {
                        foreach (XmlNode warehouseXML in warehousesXML.SelectNodes("Warehouse"))
                        {

                            // GetInt is read with 0 as both defaults, so an absent or unparseable
                            // Code comes back as 0 and is rejected by the positive check.
                            int warehouseCode = Properties.XMLTools.GetInt(warehouseXML, "Code", 0, 0).Value;
                            // Only codes above zero are accepted; a zero or negative code stops
                            // parsing and is reported.
                            if (warehouseCode > 0)
                            {
                                warehouseCodes.Add(warehouseCode);
                            }
                            else
                            {
                                Result.SetResultCode(eResultCode.InvalidCode, Properties.Resource, warehouseXML.InnerText);
                                // Later entries are not parsed once one code is rejected.
                                break;
                            }
                        }
                    }

                    // Continues only if every listed code was positive.
                    if (Result.ResultCode == eResultCode.OK)
                    {

                        // No IsActive filter here, unlike the other master data queries in this
                        // class.
                        var query = from warehouse in Properties.CompanyDatabase.Warehouses select warehouse;

                        // With codes given, only those warehouses are selected; without codes, the
                        // whole table is returned at once.
                        if (warehouseCodes.Any())
                            query = from warehouse in query where warehouseCodes.Contains(warehouse.WarehouseCode) select warehouse;

                        // Rows come back in the query's natural order, since no OrderBy is applied
                        // here.
                        foreach (DorneTia.Warehouse warehouse in query)
                        {
                            // Only code and designation are copied into the result.
                            Result.Warehouses.List.Add(new cWarehouse() { Code = warehouse.WarehouseCode, Designation = warehouse.Designation });
                        }

                        // A shorter result than the requested code list means some codes do not
                        // exist.
                        if (warehouseCodes.Any() && warehouseCodes.Count() != Result.Warehouses.List.Count())
                        {
                            List<int> validWarehouse = Result.Warehouses.List.Select(sz => sz.Code).ToList();

                            // The missing codes are the requested ones not present among the
                            // returned codes.
                            IEnumerable<int> notValidPricingDiscounts = warehouseCodes.Except(validWarehouse);
                            // Clearing keeps the response from mixing found warehouses with an
                            // error.
                            Result.Warehouses.List.Clear();
                            Result.SetResultCode(eResultCode.InvalidCode, Properties.Resource, string.Join(",", notValidPricingDiscounts));
                        }
                        else
                        {
                            // Set only when all requested codes were found or none were requested.
                            Properties.Processed = true;
                        }

                    }



                }
                catch (Exception ex)
                {
                    Properties.RaisedException(ex);
                }

            }

            // Always returns the serialised result.
            return Result.GetXML();
        }
        #endregion



        #region "GetPaymentConditions"

        /// <summary>
        /// Returns active payment conditions by string code; like warehouses it never pages, so all
        /// active conditions come back when no codes are sent.
        /// </summary>
        [System.Web.Services.WebMethod]
        public string GetPaymentConditions(string CompanyCode, string UserLogin, string UserPassword, string Winmax4GetPaymentConditionsRQXML)
        {
            // Collects payment conditions and the result code.
            cGetPaymentConditionsResult Result = new cGetPaymentConditionsResult();
            cWSProperties Properties = new cWSProperties(this, Result, CompanyCode, UserLogin, UserPassword, new cApplicationInfo.eLicenseOptionType[] { cApplicationInfo.eLicenseOptionType.WebServicesArticles, cApplicationInfo.eLicenseOptionType.WebServicesEntities, cApplicationInfo.eLicenseOptionType.WebServicesDocuments }, eWebserviceMethod.GetPaymentConditions, "WebserviceMethodGetPaymentConditions", Winmax4GetPaymentConditionsRQXML, Global.Path.Disk.XSD.GetPaymentConditionsRQ);
            //Result - Object that contains the data that is to be output for the method. See WebServicesCS-Lib for further information
            //Properties - Object that contains the prepared data from the caller POST or SOAP XML and verifies some of the fields. See WebServicesCS-Lib for further information

            if (Properties.Result.ResultCode == eResultCode.OK)
            {
                // Exceptions are routed to Properties.RaisedException below.
                try
                {
                    // Requested condition codes; an empty list returns every active condition.
                    List<string> paymentConditionCodes = new List<string>();  // Validate the filter fields needed to create the list used to output the values

                    // A missing PaymentConditions element leaves the list empty.
                    XmlNode paymentConditionsXML = Properties.XMLDocumentElement.SelectSingleNode("PaymentConditions");
                    if (paymentConditionsXML != null)
                    {
                        foreach (XmlNode paymentConditionXML in paymentConditionsXML.SelectNodes("PaymentCondition"))
                        {

                            // Empty defaults turn a missing Code into an empty string, which is
                            // rejected.
                            string paymentConditionCode = Properties.XMLTools.GetString(paymentConditionXML, "Code", "", "");

                            if (!string.IsNullOrEmpty(paymentConditionCode))
                            {
                                paymentConditionCodes.Add(paymentConditionCode);
                            }
                            else
                            {
                                // The first entry without a code ends parsing and is named in the
                                // error.
                                Result.SetResultCode(eResultCode.InvalidCode, Properties.Resource, paymentConditionXML.InnerText);
                                break;
                            }
                        }
                    }

                    // Runs the query only when all entries had codes.
                    if (Result.ResultCode == eResultCode.OK)
                    {

                        // Only active conditions are considered, so an inactive one requested by
                        // code is reported as invalid.
                        var query = from paymentCondition in Properties.CompanyDatabase.PaymentConditions where paymentCondition.IsActive select paymentCondition;

                        // Narrows to the requested codes when any were sent.
                        if (paymentConditionCodes.Any())
                            query = from paymentCondition in query where paymentConditionCodes.Contains(paymentCondition.PaymentConditionCode) select paymentCondition;

                        // No ordering or paging is applied to this result.
                        foreach (DorneTia.PaymentCondition paymentCondition in query)
                        {
                            // Code and Designation are the only fields carried into the response.
                            Result.PaymentConditions.List.Add(new cPaymentCondition() { Code = paymentCondition.PaymentConditionCode, Designation = paymentCondition.Designation });
                        }

                        // Detects requested codes that produced no row.
                        if (paymentConditionCodes.Any() && paymentConditionCodes.Count() != Result.PaymentConditions.List.Count())
                        {
                            List<string> validPricingDiscounts = Result.PaymentConditions.List.Select(sz => sz.Code).ToList();

                            // Names the unmatched codes for the error message.
                            IEnumerable<string> notValidPricingDiscounts = paymentConditionCodes.Except(validPricingDiscounts);
                            // The partial list is discarded before the error is set.
                            Result.PaymentConditions.List.Clear();
                            Result.SetResultCode(eResultCode.InvalidCode, Properties.Resource, string.Join(",", notValidPricingDiscounts));
                        }
                        else
                        {
                            // Marks the call as processed on success.
                            Properties.Processed = true;
                        }

                    }



                }
                catch (Exception ex)
                {
                    Properties.RaisedException(ex);
                }

            }

            // Returned on every path, including failures.
            return Result.GetXML();

        }


        #endregion



        #region "GetPaymentTypes"

        /// <summary>
        /// Returns active payment types selected by numeric ID or by Designation, or a paged list
        /// filtered by last change date when neither is given, each with an optional image link.
        /// </summary>
        [System.Web.Services.WebMethod]
        public string GetPaymentTypes(string CompanyCode, string UserLogin, string UserPassword, string Winmax4GetPaymentTypesRQXML)
        {
            // Holds payment types, the paging filter and the result code.
            cGetPaymentTypesResult Result = new cGetPaymentTypesResult();
            cWSProperties Properties = new cWSProperties(this, Result, CompanyCode, UserLogin, UserPassword, new cApplicationInfo.eLicenseOptionType[] { cApplicationInfo.eLicenseOptionType.WebServicesArticles, cApplicationInfo.eLicenseOptionType.WebServicesEntities, cApplicationInfo.eLicenseOptionType.WebServicesDocuments }, eWebserviceMethod.GetPaymentTypes, "WebserviceMethodGetPaymentTypes", Winmax4GetPaymentTypesRQXML, Global.Path.Disk.XSD.GetPaymentTypesRQ);
            //Result - Object that contains the data that is to be output for the method. See WebServicesCS-Lib for further information
            //Properties - Object that contains the prepared data from the caller POST or SOAP XML and verifies some of the fields. See WebServicesCS-Lib for further information

            if (Properties.Result.ResultCode == eResultCode.OK)
            {
                // Any exception is passed to Properties and the XML is still returned.
                try
                {
                    // Two separate lists because each entry may identify a payment type either
                    // way.
                    List<string> PaymentTypeDesignations = new List<string>();
                    List<int> PaymentTypeIDs = new List<int>();  // Validate the filter fields needed to create the list used to output the values

                    XmlNode paymentTypesXML = Properties.XMLDocumentElement.SelectSingleNode("PaymentTypes");
                    if (paymentTypesXML != null)
                    {
                        foreach (XmlNode paymentTypeXML in paymentTypesXML.SelectNodes("PaymentType"))
                        {

                            // An absent or non-numeric ID reads as 0, which means the entry is
                            // identified by Designation instead.
                            int pctID = Properties.XMLTools.GetInt(paymentTypeXML, "ID", 0, 0).Value;

                            // Only an ID of 0 falls back to Designation; any other ID is used as
                            // given.
                            if (pctID == 0)
                            {
                                string pctDesignation = Properties.XMLTools.GetString(paymentTypeXML, "Designation", "", "");

                                if (!string.IsNullOrEmpty(pctDesignation))
                                {
                                    PaymentTypeDesignations.Add(pctDesignation);
                                }
                                else
                                {
                                    // An entry with neither a non-zero ID nor a designation stops
                                    // parsing and is reported.
                                    Result.SetResultCode(eResultCode.InvalidCode, Properties.Resource, paymentTypeXML.InnerText);
                                    break;
                                }
                            }
                            else
                            {
                                // Non-zero IDs are collected without further checks; the database
                                // lookup decides whether they exist.
                                PaymentTypeIDs.Add(pctID);
                            }
                        }
                    }

                    // Proceeds only if every entry had an ID or a designation.
                    if (Result.ResultCode == eResultCode.OK)
                    {

                        // Only active payment types are candidates.
                        var query = from paymentType in Properties.CompanyDatabase.PaymentTypes where paymentType.IsActive select paymentType;

                        // A row matches if it is named by either list, so IDs and designations can
                        // be mixed in one request.
                        if (PaymentTypeDesignations.Any() || PaymentTypeIDs.Any())
                            query = from paymentType in query where PaymentTypeDesignations.Contains(paymentType.Designation) || PaymentTypeIDs.Contains(paymentType.ID) select paymentType;
                        else
                        {
                            // The last change filter applies only when no explicit IDs or
                            // designations were sent, and keeps rows changed strictly after the
                            // given date.
                            if (Result.Filter.LastChangeDateAfter.HasValue)
                                query = from paymentType in query where paymentType.LastChangeDate > Result.Filter.LastChangeDateAfter select paymentType;

                            // The count includes the last change filter, so the page information
                            // describes the filtered set.
                            Result.Filter.UpdatePageInformation(15, 50, query.Count());
                            // Ordered by Designation before paging so that pages do not overlap
                            // between calls.
                            query = query.OrderBy(pt => pt.Designation).Skip((Result.Filter.PageNumber.Value - 1) * Result.Filter.PageSize.Value).Take(Result.Filter.PageSize.Value);
                        }


                        // Re-sorting also orders the explicit-selection branch, which is not
                        // ordered earlier.
                        foreach (DorneTia.PaymentType paymentPaymentType in query.OrderBy(pt => pt.Designation))
                        {
                            cPaymentType paymentType = new cPaymentType() { ID = paymentPaymentType.ID, Designation = paymentPaymentType.Designation, AllowExchange = paymentPaymentType.AllowExchange };
                            // The image link is built only when the row has a picture, pointing at
                            // Image.aspx with the company code, the image type as a byte and the
                            // payment type ID; HtmlEncode turns each ampersand into an entity.
                            if (paymentPaymentType.Picture != null)
                                paymentType.ImageHTTPPath = Server.HtmlEncode(string.Format("{0}?CompanyCode={1}&Type={2}&ID={3}", GetSessionPath().HTTP.Root + "Image.aspx", CompanyCode, (byte)Image.eImageType.PaymentType, paymentPaymentType.ID));

                            Result.PaymentTypes.List.Add(paymentType);
                        }

                        // The expected count is the sum of requested IDs and designations; a
                        // shorter result sends the call into the error path.
                        if ((PaymentTypeDesignations.Any() || PaymentTypeIDs.Any()) && (PaymentTypeDesignations.Count() + PaymentTypeIDs.Count() != Result.PaymentTypes.List.Count()))
                        {
                            List<string> notValidPricingDiscounts = new List<string>();

                            // Designations that matched nothing are collected first.
                            if (PaymentTypeDesignations.Any())
                            {
                                List<string> validPricingDiscounts = Result.PaymentTypes.List.Select(sz => sz.Designation).ToList();
                                notValidPricingDiscounts.AddRange(PaymentTypeDesignations.Except(validPricingDiscounts));
                            }
                            if (PaymentTypeIDs.Any())
                            {
                                List<int> validPricingDiscounts = Result.PaymentTypes.List.Select(sz => sz.ID).ToList();
                                // Unmatched IDs follow, turned into strings so both kinds share
                                // one comma-separated message.
                                notValidPricingDiscounts.AddRange(PaymentTypeIDs.Except(validPricingDiscounts).Select(id => id.ToString()));
                            }

                            // Cleared so the response carries only the error and no partial list.
                            Result.PaymentTypes.List.Clear();
                            Result.SetResultCode(eResultCode.InvalidCode, Properties.Resource, string.Join(",", notValidPricingDiscounts));
                        }
                        else
                        {
                            // Success only when every requested ID and designation was matched, or
                            // nothing was requested.
                            Properties.Processed = true;
                        }

                    }



                }
                catch (Exception ex)
                {
                    Properties.RaisedException(ex);
                }

            }

            // Serialises the result on every path.
            return Result.GetXML();
        }


        #endregion



        #region "GetShippingTypes"

        /// <summary>
        /// Returns active shipping types by code, or a paged list filtered by last change date when
        /// no codes are sent.
        /// </summary>
        [System.Web.Services.WebMethod]
        public string GetShippingTypes(string CompanyCode, string UserLogin, string UserPassword, string Winmax4GetShippingTypesRQXML)
        {
            // Holds shipping types, the paging filter and the result code.
            cGetShippingTypesResult Result = new cGetShippingTypesResult();
            cWSProperties Properties = new cWSProperties(this, Result, CompanyCode, UserLogin, UserPassword, new cApplicationInfo.eLicenseOptionType[] { cApplicationInfo.eLicenseOptionType.WebServicesArticles, cApplicationInfo.eLicenseOptionType.WebServicesEntities, cApplicationInfo.eLicenseOptionType.WebServicesDocuments }, eWebserviceMethod.GetShippingTypes, "WebserviceMethodGetShippingTypes", Winmax4GetShippingTypesRQXML, Global.Path.Disk.XSD.GetShippingTypesRQ);
            //Result - Object that contains the data that is to be output for the method. See WebServicesCS-Lib for further information
            //Properties - Object that contains the prepared data from the caller POST or SOAP XML and verifies some of the fields. See WebServicesCS-Lib for further information

            if (Properties.Result.ResultCode == eResultCode.OK)
            {
                // Parsing and query failures are caught and passed to Properties.
                try
                {
                    // Requested shipping type codes; empty selects the paged branch.
                    List<string> ShippingTypeCodes = new List<string>();  // Validate the filter fields needed to create the list used to output the values

                    // A missing ShippingTypes element leaves the code list empty.
                    XmlNode shippingTypesXML = Properties.XMLDocumentElement.SelectSingleNode("ShippingTypes");
                    if (shippingTypesXML != null)
                    {
                        foreach (XmlNode shippingTypeXML in shippingTypesXML.SelectNodes("ShippingType"))
                        {

                            // Empty defaults make a missing Code an empty string, which fails the
                            // check below.
                            string shippingTypeCode = Properties.XMLTools.GetString(shippingTypeXML, "Code", "", "");

                            if (!string.IsNullOrEmpty(shippingTypeCode))
                            {
                                ShippingTypeCodes.Add(shippingTypeCode);
                            }
                            else
                            {
                                // The first entry without a code ends parsing and is named in the
                                // error.
                                Result.SetResultCode(eResultCode.InvalidCode, Properties.Resource, shippingTypeXML.InnerText);
                                break;
                            }
                        }
                    }

                    // Skips the query when a code was missing.
                    if (Result.ResultCode == eResultCode.OK)
                    {

                        // Inactive shipping types are never returned, so requesting one by code
                        // yields InvalidCode.
                        var query = from shippingType in Properties.CompanyDatabase.ShippingTypes where shippingType.IsActive select shippingType;

                        // Requested codes are returned without paging or the date filter.
                        if (ShippingTypeCodes.Any())
                            query = from shippingType in query where ShippingTypeCodes.Contains(shippingType.ShippingTypeCode) select shippingType;
                        else
                        {
                            // Without codes, only rows changed strictly after LastChangeDateAfter
                            // are kept, if that date was given.
                            if (Result.Filter.LastChangeDateAfter.HasValue)
                                query = from shippingType in query where shippingType.LastChangeDate > Result.Filter.LastChangeDateAfter select shippingType;

                            // Page information is computed from the date-filtered count before
                            // Skip and Take.
                            Result.Filter.UpdatePageInformation(15, 50, query.Count());
                            // Ordered by code before paging so each page is stable.
                            query = query.OrderBy(st => st.ShippingTypeCode).Skip((Result.Filter.PageNumber.Value - 1) * Result.Filter.PageSize.Value).Take(Result.Filter.PageSize.Value);
                        }

                        // Re-sorts so the explicit-code branch is ordered as well.
                        foreach (DorneTia.ShippingType shippingType in query.OrderBy(st => st.ShippingTypeCode))
                        {
                            Result.ShippingTypes.List.Add(new cShippingType() { Code = shippingType.ShippingTypeCode, Designation = shippingType.Designation });
                        }

                        // Fewer rows than requested codes means some codes matched nothing.
                        if (ShippingTypeCodes.Any() && ShippingTypeCodes.Count() != Result.ShippingTypes.List.Count())
                        {
                            List<string> validPricingDiscounts = Result.ShippingTypes.List.Select(sz => sz.Code).ToList();

                            // Names the requested codes with no active match.
                            IEnumerable<string> notValidPricingDiscounts = ShippingTypeCodes.Except(validPricingDiscounts);
                            // Clearing keeps found shipping types out of an error response.
                            Result.ShippingTypes.List.Clear();
                            Result.SetResultCode(eResultCode.InvalidCode, Properties.Resource, string.Join(",", notValidPricingDiscounts));
                        }
                        else
                        {
                            // Set only when every requested code was found or none were requested.
                            Properties.Processed = true;
                        }

                    }



                }
                catch (Exception ex)
                {
                    Properties.RaisedException(ex);
                }

            }

            // Always returns the result as XML.
            return Result.GetXML();
        }


        #endregion
    }
}
