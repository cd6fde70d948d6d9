/*
 * Bills a point-of-sale document for one user at one terminal. It checks the request, then finds
 * the open document either from the first request ID or from a table number in the terminal's
 * service zone. It expands the chosen top-level lines with their child and grandchild lines and
 * runs a chain of permission checks. It then passes the work to BFPOS.BillRequests and maps the
 * returned status to a ServiceResult. The document header must be found first, because line
 * validation, ownership and table checks all read it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web;

using Web.API.Model;
using Web.API.Model.Transactions;

using System.Xml.Serialization;
using Web.BusinessFunctions;

namespace Web.API.Services.Transactions
{
    public class Bill
    {
        public static ServiceResult Create(DorneTia.DorneTiaDataContext CompanyDatabase, 
            ValleBex.Company company, int terminalConfigurationID, int userAccountID, ResourceTools.cResource resource, 
            cApplicationInfo applicationInfo, WebUIBaseDefinitions.cCurrentSession.cPath sessionPath, bool hasFoodAndBeverageLicensed, 
            BillRQ billRQ)
        {
            // Single throws unless exactly one general configuration row exists and exactly one
            // terminal row matches the ID. Nothing in this method catches those exceptions.
            DorneTia.GeneralConfiguration generalConfiguration = CompanyDatabase.GeneralConfigurations.Single();
            DorneTia.TerminalConfiguration terminalConfiguration = CompanyDatabase.TerminalConfigurations.Single(tc => tc.ID == terminalConfigurationID);
            // The terminal row is queried again to reach its ServiceZone. That zone later decides
            // whether splits are allowed, which bill document type is used and whether the user
            // may use the table.
            DorneTia.ServiceZone serviceZone = CompanyDatabase.TerminalConfigurations.Single(tc => tc.ID == terminalConfigurationID).ServiceZone;
            Global.GetCurrentWorkingDateTime(generalConfiguration, terminalConfiguration, company);
            // The country comes from the company's CountryID code, and BFPOS receives it to choose
            // its certification rules.
            CertificationTools.eCertificationCountry CertificationCountry = CertificationTools.GetCertificationCountry(new Web.BusinessFunctions.BFCountry(CompanyDatabase).GetCountryFromID(company.CountryID).Code);
            // An inactive or unknown user gives null here, which is refused as a missing
            // permission.
            DorneTia.UserAccount userAccount = CompanyDatabase.UserAccounts.Where(u => u.ID == userAccountID && u.IsActive).FirstOrDefault();
            if (userAccount == null)
            {
                return new ServiceResult { ReturnCode = ReturnCode.CurrentUserDontHavePermissionToExecuteOperation, StatusCode = HttpStatusCode.BadRequest };
            }
            // This BFPOS instance is bound to the resolved user. It runs the table-access check
            // and the billing itself.
            Web.BusinessFunctions.BFPOS BFPOSUser = new Web.BusinessFunctions.BFPOS(CompanyDatabase, CertificationCountry, generalConfiguration, terminalConfiguration, applicationInfo, userAccount);
            Web.BusinessFunctions.BFUser BFUser = new Web.BusinessFunctions.BFUser(CompanyDatabase);

            DorneTia.DocumentHeader documentheader = null;

            // Something must identify the document: at least one request line or a table number.
            // With neither, the request is refused before the licence check.
            if ((billRQ.Requests == null || billRQ.Requests.Count == 0) && !billRQ.TableNumber.HasValue)
            {
                return new ServiceResult { ReturnCode = ReturnCode.InvalidRequestID, StatusCode = HttpStatusCode.BadRequest };
            }

            if (!hasFoodAndBeverageLicensed)
            {
                return new ServiceResult { ReturnCode = ReturnCode.ModuleFBNotLicensed, StatusCode = HttpStatusCode.BadRequest };
            }

            // A split number is accepted only when the service zone allows table splits.
            if (billRQ.TableSplitNumber.HasValue && !serviceZone.CanUseTableSplits)
            {
                return new ServiceResult { ReturnCode = ReturnCode.ServiceZoneDoesntWorkWithSplits, StatusCode = HttpStatusCode.BadRequest };
            }

            List<int> RequestIDs = new List<int>();
            if (billRQ.Requests != null)
            {
                RequestIDs = billRQ.Requests.Select(r => r.RequestID).ToList();
            }
            if (RequestIDs != null && RequestIDs.Count > 0)
            {
                documentheader = CompanyDatabase.DocumentDetails.Where(dd => dd.ID == RequestIDs[0]
                                                                        && dd.ParentDocumentDetailID == null
                                                                        && dd.DocumentHeader.IsDeleted == false
                                                                        && dd.DocumentHeader.IsCanceled == false
                                                                        && dd.DocumentHeader.IsClosed == false
                                                                        && dd.DocumentHeader.IsPOS == true
                                                                        && dd.DocumentHeader.TerminalConfiguration.ServiceZoneID == terminalConfiguration.ServiceZoneID)
                                                                .Select(dd => dd.DocumentHeader).FirstOrDefault();
            }
            else if (documentheader == null)
            {
                // The table path takes the first table relation for that number in this zone. With
                // a split number, only uncancelled top-level lines of that split are chosen;
                // otherwise all uncancelled top-level lines are. A table with no such lines leaves
                // RequestIDs empty, which the count check below refuses.
                documentheader = CompanyDatabase.TableRelations.Where(d => d.TableNumber == billRQ.TableNumber && d.ServiceZoneID == terminalConfiguration.ServiceZoneID).Select(d => d.DocumentHeader).FirstOrDefault();
                if (documentheader != null)
                {
                    if (billRQ.TableSplitNumber.HasValue)
                    {
                        RequestIDs = CompanyDatabase.DocumentDetails.Where(d => d.DocumentHeaderID == documentheader.ID && d.ParentDocumentDetailID == null && d.IsCanceled == false && d.TableSplitNumber == billRQ.TableSplitNumber).Select(d => d.ID).ToList();
                    }
                    else
                    {
                        RequestIDs = CompanyDatabase.DocumentDetails.Where(d => d.DocumentHeaderID == documentheader.ID && d.ParentDocumentDetailID == null && d.IsCanceled == false).Select(d => d.ID).ToList();
                    }
                }
            }

            if (documentheader == null)
            {
                return new ServiceResult { ReturnCode = ReturnCode.InvalidRequestID, StatusCode = HttpStatusCode.BadRequest };
            }

            IQueryable<DorneTia.DocumentDetail> documentdetails = CompanyDatabase.DocumentDetails.Where(dd => dd.DocumentHeaderID == documentheader.ID && dd.IsCanceled == false);

            // Only IDs that are uncancelled, top-level and on the found header are kept. Intersect
            // also removes duplicates.
            List<int> RequestIDsList = documentdetails.Where(d => d.ParentDocumentDetailID == null && RequestIDs.Contains(d.ID)).Select(d => d.ID).ToList().Intersect(RequestIDs).ToList();

            // One invalid or repeated ID refuses the whole request. For IDs [15, 22, 22], the list
            // is [15, 22], and 2 < 3 refuses it. If 22 belongs to another document, the list is
            // [15], and 1 < 2 refuses it.
            if (RequestIDsList.Count == 0 || RequestIDsList.Count < RequestIDs.Count)
            {
                return new ServiceResult { ReturnCode = ReturnCode.InvalidRequestID, StatusCode = HttpStatusCode.BadRequest };
            }

            RequestIDs = new List<int>();
            foreach (int id in RequestIDsList)
            {
                RequestIDs.Add(id);
                List<int> details_1 = CompanyDatabase.DocumentDetails.Where(d1 => d1.ParentDocumentDetailID == id).Select(d1 => d1.ID).ToList();
                if (details_1.Any())
                {
                    foreach (int id_1 in details_1)
                    {
                        RequestIDs.Add(id_1);
                        List<int> details_2 = CompanyDatabase.DocumentDetails.Where(d2 => d2.ParentDocumentDetailID == id_1).Select(d2 => d2.ID).ToList();
                        if (details_2.Any())
                        {
                            foreach (int id_2 in details_2)
                            {
                                RequestIDs.Add(id_2);
                            }
                        }
                    }
                }
            }

            // Each check runs only while the flag is still true, so the first failure skips the
            // rest. Every failure ends in the same permission return code.
            bool hasPermissionAccess = true;

            // Verificar se o utilizador da sessão tem acesso ao ecra do POS.
            if (hasPermissionAccess)
            {
                // The menu-option access is checked here by the user's group ID, as in the later
                // checks.
                if (!BFUser.HasAccessToMenuOption(userAccount.UserGroupID, "POStransactionDocumentsIssue", eAccessType.Normal, eOptionCheck.CanRead))
                {
                    hasPermissionAccess = false;
                }
            }
            // Verificar se o utilizador tem acesso às vendas realizadas por outros utilizadores
            if (hasPermissionAccess)
            {
                // Ownership means the header's UserAccountID matches the session user. Billing
                // another user's document needs this extra menu right.
                if (documentheader.UserAccountID != userAccount.ID && !BFUser.HasAccessToMenuOption(userAccount.UserGroupID, "POStransactionDocumentsIssueBill", eAccessType.Normal, eOptionCheck.CanRead))
                {
                    hasPermissionAccess = false;
                }
            }
            // Verifica se o tipo de documento selecionado esta habilitado no perfil do utilizador.
            if (hasPermissionAccess)
            {
                // Value requires the service zone to have a bill document type; a null value
                // throws InvalidOperationException. The user's group must be allowed to insert
                // that document type.
                if (!BFUser.HasAccessToDocumentType(userAccount.UserGroupID, serviceZone.BillDocumentTypeID.Value, eAccessType.Normal, eOptionCheck.CanInsert))
                {
                    hasPermissionAccess = false;
                }
            }
            // Verificar se o utilizador tem acesso à mesa
            if (hasPermissionAccess)
            {
                // Value requires the header to carry a table number; a null value throws
                // InvalidOperationException.
                if (!BFPOSUser.UserCanUseTable(serviceZone, userAccount.ID, documentheader.TableNumber.Value))
                {
                    hasPermissionAccess = false;
                }
            }
            // Verificar se o utilizador tem acesso às mesas de outros utilizadores
            if (hasPermissionAccess)
            {
                if (documentheader.UserAccountID != userAccount.ID && !BFUser.HasAccessToMenuOption(userAccount.UserGroupID, "POStransactionDocumentsIssueAccessTablesFromOtherUsers", eAccessType.Normal, eOptionCheck.CanRead))
                {
                    hasPermissionAccess = false;
                }
            }

            if (!hasPermissionAccess)
            {
                return new ServiceResult { ReturnCode = ReturnCode.CurrentUserDontHavePermissionToExecuteOperation, StatusCode = HttpStatusCode.BadRequest };
            }

            // The settings carry the expanded ID list, children included, and the header's table
            // number rather than the requested one.
            BFPOS.cRequestsSettings requestSettings = new BFPOS.cRequestsSettings()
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
                Tablenumber = documentheader.TableNumber
            };
            ReturnCode ret = ReturnCode.Ok;

            // BillRequests does the billing and reports a status plus the new document's number,
            // type, year, total and split.
            var result = BFPOSUser.BillRequests(requestSettings);

            // The three permission statuses collapse into one return code. Any status not listed
            // leaves ret as Ok.
            switch (result.Status)
            {
                case BFPOS.eBillRequestsStatus.NotDefined:
                    ret = ReturnCode.NotDefined;
                    break;
                case BFPOS.eBillRequestsStatus.NoPermissionToPOS:
                case BFPOS.eBillRequestsStatus.NoPermissionToOthersTable:
                case BFPOS.eBillRequestsStatus.NoPermissionToBill:
                    ret = ReturnCode.CurrentUserDontHavePermissionToExecuteOperation;
                    break;
                case BFPOS.eBillRequestsStatus.EntityWithElectronicDocumentButInvalidDocumentSerial:
                    ret = ReturnCode.EntityWithElectronicDocumentButInvalidDocumentSerial;
                    break;
                case BFPOS.eBillRequestsStatus.DocumentTypeForBillNotDefined:
                    ret = ReturnCode.DocumentTypeForBillNotDefined;
                    break;
                case BFPOS.eBillRequestsStatus.CouldntCreateSplit:
                    ret = ReturnCode.CouldntCreateSplit;
                    break;
                case BFPOS.eBillRequestsStatus.CouldntCloseDocument:
                    ret = ReturnCode.CouldntCloseDocument;
                    break;
                case BFPOS.eBillRequestsStatus.CouldntCreateDocument:
                    ret = ReturnCode.CouldntCreateDocument;
                    break;
                case BFPOS.eBillRequestsStatus.CouldntCopyDetails:
                    ret = ReturnCode.CouldntCopyDetails;
                    break;
                case BFPOS.eBillRequestsStatus.ErrorException:
                    ret = ReturnCode.Exception;
                    break;
            }

            // Every mapped status, including NotDefined and Exception, returns BadRequest with no
            // response data.
            if (ret != ReturnCode.Ok)
            {
                return new ServiceResult { ReturnCode = ret, StatusCode = HttpStatusCode.BadRequest };
            }

            // The response copies its fields from the BillRequests result. TableSplitNumber comes
            // from the result, not from the request.
            BillRS billRS = new BillRS();
            billRS.DocumentNumber = result.DocumentNumber;
            billRS.DocumentTypeCode = result.DocumentTypeCode;
            billRS.DocumentYear = result.DocumentYear;
            billRS.Total = result.Total;
            billRS.TableSplitNumber = result.TableSplitNumber;

            // Success returns Ok with HTTP 200 and the BillRS as the data.
            return new ServiceResult { 
                ReturnCode = ret,
                DataInfo = billRS,
                StatusCode = HttpStatusCode.OK
            };
        }
    }
}
