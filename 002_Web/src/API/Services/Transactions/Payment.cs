/*
 * Takes a point-of-sale payment for an open food-and-beverage bill and returns either the issued
 * document's totals or an error code. It loads the single general configuration and the terminal's
 * configuration, checks the user, and finds the bill header in one of two ways: from the first
 * requested detail ID, or from a table number (optionally narrowed by split number). It checks
 * that the requested details belong to that header and adds each one's child and grandchild
 * details to the list. A chain of permission checks follows. The payments are then passed to
 * BFPOS.PaymentRequests, whose status is mapped onto a ReturnCode and an HTTP status.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;

using System.Data;
using System.Data.Linq;

using DorneTia;
using ValleBex;
using Web.BusinessFunctions;

using Web.API.Model;
using Web.API.Model.Transactions;

namespace Web.API.Services.Transactions
{
    public class Payment
    {
        #region Make Payment

        public static ServiceResult Create(DorneTiaDataContext CompanyDatabase, Company company, int terminalConfigurationID, int userAccountID, ResourceTools.cResource resource, cApplicationInfo applicationInfo, WebUIBaseDefinitions.cCurrentSession.cPath sessionPath, bool hasFoodAndBeverageLicensed, PaymentRQ paymentRQ)
        {
            {
                //Configurations
                var generalConfiguration = CompanyDatabase.GeneralConfigurations.Single();
                // LINQ Single throws unless exactly one row matches, so an unknown
                // terminalConfigurationID ends in an exception rather than a ServiceResult.
                var terminalConfiguration = CompanyDatabase.TerminalConfigurations.Single(tc => tc.ID == terminalConfigurationID);
                Global.GetCurrentWorkingDateTime(generalConfiguration, terminalConfiguration, company);
                // The company's country code selects the certification country. BFPOS receives it
                // and uses it when issuing the bill.
                CertificationTools.eCertificationCountry certificationCountry = CertificationTools.GetCertificationCountry(new BFCountry(CompanyDatabase).GetCountryFromID(company.CountryID).Code);

                //User Account
                var userAccount = CompanyDatabase.UserAccounts.Where(u => u.ID == userAccountID && u.IsActive).FirstOrDefault();
                // An unknown or inactive user gets the same permission error as a user without
                // rights, not a not-found code.
                if (userAccount == null)
                {
                    return new ServiceResult { ReturnCode = ReturnCode.CurrentUserDontHavePermissionToExecuteOperation, StatusCode = HttpStatusCode.BadRequest };
                }
                {
                    // This instance also serves the table-access check and the final
                    // PaymentRequests call, so both run as this user with these configurations.
                    BFPOS bfpos = new BFPOS(CompanyDatabase, certificationCountry, generalConfiguration, terminalConfiguration, applicationInfo, userAccount);

                    var bfUser = new BusinessFunctions.BFUser(CompanyDatabase);

                    DocumentHeader documentheader = null;

                    // The request needs at least one request ID or a table number. An empty
                    // Requests list with a TableNumber is valid and takes the table path below.
                    if ((paymentRQ.Requests == null || paymentRQ.Requests.Count == 0)
                        && !paymentRQ.TableNumber.HasValue)
                    {
                        return new ServiceResult { ReturnCode = ReturnCode.InvalidRequestID, StatusCode = HttpStatusCode.BadRequest };
                    }

                    // This check runs after the request-shape check, so a malformed request on an
                    // unlicensed installation gets InvalidRequestID instead of
                    // ModuleFBNotLicensed.
                    if (!hasFoodAndBeverageLicensed)
                    {
                        return new ServiceResult { ReturnCode = ReturnCode.ModuleFBNotLicensed, StatusCode = HttpStatusCode.BadRequest };
                    }

                    var serviceZone = terminalConfiguration.ServiceZone;

                    List<int> RequestIDs;
                    // Starting with an empty list lets the count test below fall through to the
                    // table path when Requests is null.
                    RequestIDs = new List<int>();
                    if (paymentRQ.Requests != null)
                    {
                        RequestIDs = paymentRQ.Requests.Select(r => r.RequestID).ToList();
                    }
                    if (RequestIDs != null && RequestIDs.Count > 0)
                    {
                        // Only the first ID locates the header. It must be a top-level detail (no
                        // parent) on a POS document that is not deleted, canceled or closed, and
                        // that belongs to this terminal's service zone. The remaining IDs are only
                        // checked against that header further down.
                        documentheader = CompanyDatabase.DocumentDetails.Where(dd => dd.ID == RequestIDs[0] && dd.ParentDocumentDetailID == null && dd.DocumentHeader.IsDeleted == false && dd.DocumentHeader.IsCanceled == false && dd.DocumentHeader.IsClosed == false && dd.DocumentHeader.IsPOS == true && dd.DocumentHeader.TerminalConfiguration.ServiceZoneID == terminalConfiguration.ServiceZoneID).Select(dd => dd.DocumentHeader).FirstOrDefault();
                    }
                    else if (paymentRQ.TableNumber.HasValue)
                    {
                        documentheader = CompanyDatabase.TableRelations.Where(d => d.TableNumber == paymentRQ.TableNumber && d.ServiceZoneID == terminalConfiguration.ServiceZoneID).Select(d => d.DocumentHeader).FirstOrDefault();
                        if (documentheader != null)
                        {
                            // Only top-level, non-canceled details are gathered. If the table has
                            // none, RequestIDs ends up empty and the check below rejects the
                            // request with InvalidRequestID.
                            if (paymentRQ.TableSplitNumber.HasValue)
                            {
                                //All Credits of the TableSplitNumber
                                RequestIDs = CompanyDatabase.DocumentDetails.Where(d => d.DocumentHeaderID == documentheader.ID && d.ParentDocumentDetailID == null && d.IsCanceled == false && d.TableSplitNumber == paymentRQ.TableSplitNumber).Select(d => d.ID).ToList();
                            }
                            else
                            {
                                //All Credits of the Table
                                RequestIDs = CompanyDatabase.DocumentDetails.Where(d => d.DocumentHeaderID == documentheader.ID && d.ParentDocumentDetailID == null && d.IsCanceled == false).Select(d => d.ID).ToList();
                            }
                        }
                    }

                    if (documentheader == null)
                    {
                        return new ServiceResult { ReturnCode = ReturnCode.InvalidRequestID, StatusCode = HttpStatusCode.BadRequest };
                    }

                    //Test if Requests belong to the Table and aren't paid yet and Get Associated Credits from Requests with no Credit Associated
                    var documentdetailsTable = CompanyDatabase.DocumentDetails.Where(dd => dd.DocumentHeaderID == documentheader.ID && dd.IsCanceled == false);
                    // Intersect yields distinct values, so duplicates in the request shrink the
                    // result. For example, [5, 5] becomes [5], and 1 < 2 rejects it.
                    var t1 = documentdetailsTable.Where(d => d.ParentDocumentDetailID == null && RequestIDs.Contains(d.ID)).Select(d => d.ID).ToList().Intersect(RequestIDs);
                    var t1list = t1.ToList();
                    // Every requested ID must be a non-canceled top-level detail of this header.
                    // For example, if [10, 11, 12] is requested and only 10 and 12 match, then 2 <
                    // 3 and the request is rejected.
                    if (t1list.Count == 0 || t1list.Count < RequestIDs.Count)
                    {
                        return new ServiceResult { ReturnCode = ReturnCode.InvalidRequestID, StatusCode = HttpStatusCode.BadRequest };
                    }

                    // The list is rebuilt as each top-level ID, then each of its children, each
                    // child followed by its own children. For example, 10 with child 20, which has
                    // child 30, gives [10, 20, 30]. Only two levels below a request are followed.
                    RequestIDs = new List<int>();
                    foreach (var r in t1list)
                    {
                        RequestIDs.Add(r);

                        var t2list = CompanyDatabase.DocumentDetails.Where(d1 => d1.ParentDocumentDetailID == r).Select(d1 => d1.ID).ToList();
                        //Any Request is Associated to a Credit?
                        if (t2list.Any())
                        {
                            foreach (var r1 in t2list)
                            {
                                RequestIDs.Add(r1);
                                var t3list = CompanyDatabase.DocumentDetails.Where(d2 => d2.ParentDocumentDetailID == r1).Select(d2 => d2.ID).ToList();
                                //Any Credit has a Tip Associated?
                                if (t3list.Any())
                                {
                                    foreach (var r2 in t3list)
                                    {
                                        RequestIDs.Add(r2);
                                    }
                                }
                            }
                        }
                    }

                    //Test if use has the permissions to issue a payment.
                    bool flagPermissions = true;

                    // Each check runs only while all earlier ones have passed. The first failure
                    // decides the outcome, and all failures give the same return code. The
                    // menu checks use the user's group ID.
                    if (flagPermissions && !bfUser.HasAccessToMenuOption(userAccount.UserGroupID, "POStransactionDocumentsIssue", eAccessType.Normal, eOptionCheck.CanRead))
                    {
                        flagPermissions = false;
                    }

                    // Billing a header owned by another user also requires the IssueBill menu
                    // option.
                    if (flagPermissions && documentheader.UserAccountID != userAccount.ID && !bfUser.HasAccessToMenuOption(userAccount.UserGroupID, "POStransactionDocumentsIssueBill", eAccessType.Normal, eOptionCheck.CanRead))
                    {
                        flagPermissions = false;
                    }

                    // The service zone must have a bill document type configured. Otherwise
                    // Nullable.Value throws instead of this check failing.
                    if (flagPermissions && !(new BusinessFunctions.BFUser(CompanyDatabase).HasAccessToDocumentType(userAccount.UserGroupID, terminalConfiguration.ServiceZone.BillDocumentTypeID.Value, eAccessType.Normal, eOptionCheck.CanInsert)))
                    {
                        flagPermissions = false;
                    }

                    // The header must carry a table number, because .Value throws otherwise. The
                    // table check goes through BFPOS, not the user's menu options.
                    if (flagPermissions && !bfpos.UserCanUseTable(serviceZone, userAccount.ID, documentheader.TableNumber.Value))
                    {
                        flagPermissions = false;
                    }

                    // A user who does not own the header needs both IssueBill and this option, so
                    // failing either one denies the payment.
                    if (flagPermissions && (documentheader.UserAccountID != userAccount.ID && !bfUser.HasAccessToMenuOption(userAccount.UserGroupID, "POStransactionDocumentsIssueAccessTablesFromOtherUsers", eAccessType.Normal, eOptionCheck.CanRead)))
                    {
                        flagPermissions = false;
                    }

                    if (!flagPermissions)
                    {
                        return new ServiceResult { ReturnCode = ReturnCode.CurrentUserDontHavePermissionToExecuteOperation, StatusCode = HttpStatusCode.BadRequest };
                    }

                    // Each request payment becomes a cPayment, with the payment type ID placed in
                    // cPayment.ID. The foreach needs paymentRQ.Payments to be non-null.
                    var Payments = new List<BFPOS.cPayment>();
                    foreach (var payment in paymentRQ.Payments)
                    {
                        var newpayment = new BFPOS.cPayment();
                        newpayment.ID = payment.PaymentTypeID;
                        newpayment.Value = payment.Value;
                        Payments.Add(newpayment);
                    }

                    // DocumentDetailIDs is the expanded list that includes children and
                    // grandchildren. The table number comes from the header, not from the request.
                    var justPayment = new BFPOS.cPaymentSettings
                    {
                        Resource = resource,
                        Company = company,
                        ApplicationInfo = applicationInfo,
                        CurrentWorkingDateTime = Global.GetCurrentWorkingDate(generalConfiguration, terminalConfiguration, company),
                        DocumentHeader = documentheader,
                        ServiceZone = serviceZone,
                        TerminalConfiguration = terminalConfiguration,
                        UserAccount = userAccount,
                        DocumentDetailIDs = RequestIDs,
                        CanPrintUsingADifferentTread = true,
                        LogTools = new LogTools(CompanyDatabase),
                        Path = sessionPath,
                        Tablenumber = documentheader.TableNumber,
                        Payments = Payments
                    };

                    // The code stays Ok only when the status is AllOk. Every other branch of the
                    // switch replaces it.
                    var returnCode = ReturnCode.Ok;
                    var paymentRequestsResult = bfpos.PaymentRequests(justPayment);

                    switch (paymentRequestsResult.Status)
                    {
                        case BFPOS.ePaymentRequestsStatus.NotDefined:
                            returnCode = ReturnCode.NotDefined;
                            break;
                        // These four statuses, including NoPayments, all become the single
                        // permission code, so the caller cannot tell them apart.
                        case BFPOS.ePaymentRequestsStatus.NoPermissionToPOS:
                        case BFPOS.ePaymentRequestsStatus.NoPermissionToOthersTable:
                        case BFPOS.ePaymentRequestsStatus.NoPayments:
                        case BFPOS.ePaymentRequestsStatus.NoPermissionToUsePaymentType:
                            returnCode = ReturnCode.CurrentUserDontHavePermissionToExecuteOperation;
                            break;
                        case BFPOS.ePaymentRequestsStatus.InvalidRequestIds:
                            returnCode = ReturnCode.InvalidRequestID;
                            break;
                        case BFPOS.ePaymentRequestsStatus.InvalidPaymentToEntityCurrentAccount:
                            returnCode = ReturnCode.InvalidPaymentToEntityCurrentAccount;
                            break;
                        case BFPOS.ePaymentRequestsStatus.InvalidPaymentTotal:
                            returnCode = ReturnCode.InvalidPaymentTotal;
                            break;
                        case BFPOS.ePaymentRequestsStatus.InvalidPaymentToAlternativeDocument:
                            returnCode = ReturnCode.InvalidPaymentToAlternativeDocument;
                            break;
                        case BFPOS.ePaymentRequestsStatus.InvalidDNREConfiguration:
                            returnCode = ReturnCode.InvalidDNREConfiguration;
                            break;
                        case BFPOS.ePaymentRequestsStatus.InvalidDNREEntityInformationRequired:
                            returnCode = ReturnCode.InvalidDNREEntityInformationRequired;
                            break;
                        case BFPOS.ePaymentRequestsStatus.InvalidEntityElectronicDocument:
                            returnCode = ReturnCode.InvalidEntityElectronicDocument;
                            break;
                        case BFPOS.ePaymentRequestsStatus.PaymentTypeLimitAchieved:
                            returnCode = ReturnCode.PaymentTypeLimitAchieved;
                            break;
                        case BFPOS.ePaymentRequestsStatus.PaymentTypeOnlyInPOS:
                            returnCode = ReturnCode.PaymentTypeOnlyInPOS;
                            break;
                        case BFPOS.ePaymentRequestsStatus.PaymentTypeDoesntAllowExchange:
                            returnCode = ReturnCode.PaymentTypeDoesntAllowExchange;
                            break;
                        case BFPOS.ePaymentRequestsStatus.ErrorPrinting:
                            returnCode = ReturnCode.ErrorPrinting;
                            break;
                        case BFPOS.ePaymentRequestsStatus.Exception:
                            returnCode = ReturnCode.Exception;
                            break;
                        case BFPOS.ePaymentRequestsStatus.AllOk:
                            break;
                        // Any status not listed maps to NotDefined, so an unrecognised status is
                        // reported as a failure rather than treated as success.
                        default:
                            returnCode = ReturnCode.NotDefined;
                            break;
                    }

                    // Every failure from PaymentRequests returns 400 with no DataInfo.
                    if (returnCode != ReturnCode.Ok)
                    {
                        return new ServiceResult { ReturnCode = returnCode, StatusCode = HttpStatusCode.BadRequest };
                    }

                    //Return Ok
                    var paymentRS = new PaymentRS();
                    // TotalPayed, Exchange and the document number, type code and year are copied
                    // directly from the result. No totals are recomputed here.
                    paymentRS.TotalPayed = paymentRequestsResult.TotalPayed;
                    paymentRS.Exchange = paymentRequestsResult.Exchange;
                    paymentRS.DocumentNumber = paymentRequestsResult.DocumentNumber;
                    paymentRS.DocumentTypeCode = paymentRequestsResult.DocumentTypeCode;
                    paymentRS.DocumentYear = paymentRequestsResult.DocumentYear;

                    // returnCode is Ok at this point, since every other value returned above.
                    return new ServiceResult { ReturnCode = returnCode, DataInfo = paymentRS, StatusCode = HttpStatusCode.OK };
                }
            }
        }

        #endregion
    }
}
