/*
 * Moves order lines (requests) from one table of an open POS document to a target table and
 * service zone for an API call. Create first resolves the configuration, the active user and the
 * licence. It then finds the source document header either from the first given request ID or from
 * a table number and optional split. Next it checks that every request is a top-level line of that
 * header and expands the list with child lines up to two levels down. A chain of permission and
 * table checks follows, and only when all pass are the transfer and table exit delegated to BFPOS.
 * Every failure becomes a BadRequest ServiceResult that carries a ReturnCode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Net;
using System.Web.UI;
using ValleBex;
using System.Collections.Concurrent;
using Web.BusinessFunctions;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Web.Configuration;
using System.Linq.Expressions;
using System.Data.SqlClient;
using Web.API.Model;
using Web.API.Model.Transactions;
using Web.API.Services;
using System.Net.Http.Headers;

namespace Web.API.Services.Transactions
{
    public class Transfers
    {
        public static ServiceResult Create(DorneTia.DorneTiaDataContext CompanyDatabase, ValleBex.Company company,
            int terminalConfigurationID, int userAccountID, ResourceTools.cResource resource, cApplicationInfo applicationInfo,
            WebUIBaseDefinitions.cCurrentSession.cPath sessionPath, bool hasFoodAndBeverageLicensed, TransferRQ transferRQ)
        {
            List<int> RequestIDs = new List<int>();

            // Single throws unless exactly one GeneralConfiguration row exists and exactly one
            // terminal configuration matches the ID.
            DorneTia.GeneralConfiguration gc = CompanyDatabase.GeneralConfigurations.Single();
            DorneTia.TerminalConfiguration tc = CompanyDatabase.TerminalConfigurations.Single(t => t.ID == terminalConfigurationID);
            DateTime CurrentWorkingDateTime = Global.GetCurrentWorkingDateTime(gc, tc, company);

            BFCountry cCountry = new BFCountry(CompanyDatabase);
            CertificationTools.eCertificationCountry country = CertificationTools.GetCertificationCountry(cCountry.GetCountryFromID(company.CountryID).Code);

            // An unknown or inactive user is rejected before the licence check, so when both fail
            // the caller sees the permission code.
            DorneTia.UserAccount ua = CompanyDatabase.UserAccounts.Where(u => (u.ID == userAccountID) && u.IsActive).FirstOrDefault();
            if (ua == null)
                return new ServiceResult
                {
                    StatusCode = HttpStatusCode.BadRequest,
                    ReturnCode = ReturnCode.CurrentUserDontHavePermissionToExecuteOperation
                };

            BFPOS cPOS = new BFPOS(CompanyDatabase, country, gc, tc, applicationInfo, ua);
            BFUser user = new BFUser(CompanyDatabase);

            DorneTia.DocumentHeader dh = null;

            if (!hasFoodAndBeverageLicensed)
                return new ServiceResult
                {
                    StatusCode = HttpStatusCode.BadRequest,
                    ReturnCode = ReturnCode.ModuleFBNotLicensed
                };

            // Checks if requests entered on transfer request exists
            if (transferRQ.Requests != null && transferRQ.Requests.Count > 0)
            {
                 RequestIDs = transferRQ.Requests.Select(r => r.RequestID).ToList();

                DorneTia.DocumentDetail documentDetail = CompanyDatabase.DocumentDetails.Where(dd => dd.ID == RequestIDs[0] &&
                                                                                                       dd.ParentDocumentDetailID == null &&
                                                                                                       dd.DocumentHeader.IsDeleted == false &&
                                                                                                       dd.DocumentHeader.IsCanceled == false &&
                                                                                                       dd.DocumentHeader.IsClosed == false &&
                                                                                                       dd.DocumentHeader.IsPOS == true &&
                                                                                                       dd.DocumentHeader.TerminalConfiguration.ServiceZoneID == tc.ServiceZoneID).FirstOrDefault();
                if (documentDetail == null)
                {
                    return new ServiceResult
                    {
                        StatusCode = HttpStatusCode.BadRequest,
                        ReturnCode = ReturnCode.InvalidRequestID
                    };
                }

                // The header is taken from the matched line, so it is the document that all other
                // request IDs must belong to.
                dh = CompanyDatabase.DocumentHeaders.Where(d => d.ID == documentDetail.DocumentHeaderID).FirstOrDefault();
            }
            else
            {
                // Checks if table exists
                 dh = CompanyDatabase.TableRelations
                                .Where(i => i.TableNumber == transferRQ.TableNumber &&
                                       i.ServiceZoneID == tc.ServiceZoneID &&
                                       i.DocumentHeader.IsDeleted == false &&
                                       i.DocumentHeader.IsCanceled == false &&
                                       i.DocumentHeader.IsPOS == true)
                                .Select(i => i.DocumentHeader)
                                .FirstOrDefault();

                // Without request IDs, the source document is the one linked to TableNumber within
                // the terminal's own service zone.
                if (dh == null)
                {
                    return new ServiceResult
                    {
                        StatusCode = HttpStatusCode.BadRequest,
                        ReturnCode = ReturnCode.InvalidRequestID
                    };
                }

                // With a split number, only that split's lines move. For example, split 2 selects
                // only the non-cancelled top-level lines whose TableSplitNumber is 2.
                if (transferRQ.TableSplitNumber != null)
                {
                    RequestIDs = CompanyDatabase.DocumentDetails
                                    .Where(dd => dd.DocumentHeaderID == dh.ID &&
                                           dd.IsCanceled == false &&
                                           dd.ParentDocumentDetailID == null &&
                                           dd.TableSplitNumber == transferRQ.TableSplitNumber)
                                    .Select(dd => dd.ID)
                                    .ToList();
                }
                else
                {
                    // Without a split number, every non-cancelled top-level line of the table's
                    // document is selected.
                    RequestIDs = CompanyDatabase.DocumentDetails
                                    .Where(dd => dd.DocumentHeaderID == dh.ID &&
                                           dd.IsCanceled == false &&
                                           dd.ParentDocumentDetailID == null)
                                    .Select(dd => dd.ID)
                                    .ToList();
                }
            }

            // Checks Target Servicezone
            DorneTia.ServiceZone targetSZ = tc.ServiceZone;
            // The target zone is matched by Code. If it is omitted, the terminal's own zone is
            // used, and an unknown code yields null.
            if (transferRQ.TargetServicezone != null)
            {
                targetSZ = CompanyDatabase.ServiceZones
                                    .Where(sz => sz.Code == transferRQ.TargetServicezone)
                                    .FirstOrDefault();
            }

            if (targetSZ == null)
            {
                return new ServiceResult
                {
                    StatusCode = HttpStatusCode.BadRequest,
                    ReturnCode = ReturnCode.InvalidServicezone
                };
            }

            // RequestList is a deferred query and runs only when it is filtered and materialized
            // on the next line.
            var RequestList = CompanyDatabase.DocumentDetails.Where(dd => dd.DocumentHeaderID == dh.ID && dd.IsCanceled == false);
            // Only IDs that are non-cancelled top-level lines of dh survive, and Intersect also
            // drops duplicates. So [41, 41] gives a count of 1, which is below 2, and is rejected
            // just like an ID from another document.
            List<int> RequestIDsN1 = RequestList.Where(d => d.ParentDocumentDetailID == null && (RequestIDs.Contains(d.ID))).Select(d => d.ID).ToList().Intersect(RequestIDs).ToList();

            // In the table-based path, RequestIDs holds only top-level lines, so sub-lines do
            // not make the check fail.
            if (RequestIDsN1.Count == 0 || RequestIDsN1.Count < RequestIDs.Count)
            {
                return new ServiceResult
                {
                    StatusCode = HttpStatusCode.BadRequest,
                    ReturnCode = ReturnCode.InvalidRequestID
                };
            }

            // The list is rebuilt so that each accepted top-level line is followed by its
            // descendants, the order in which they are handed to the transfer.
            RequestIDs = new List<int>();

            // Only children and grandchildren are collected, so lines nested deeper are not added.
            // The child queries do not filter on IsCanceled.
            foreach (int id1 in RequestIDsN1)
            {
                RequestIDs.Add(id1);

                List<int> RequestIDsN2 = CompanyDatabase.DocumentDetails.Where(d1 => d1.ParentDocumentDetailID == id1).Select(d1 => d1.ID).ToList();

                if (RequestIDsN2.Any())
                {
                    foreach (int id2 in RequestIDsN2)
                    {
                        RequestIDs.Add(id2);

                        List<int> RequestIDsN3 = CompanyDatabase.DocumentDetails.Where(d2 => d2.ParentDocumentDetailID == id2).Select(d2 => d2.ID).ToList();

                        if (RequestIDsN3.Any())
                        {
                            foreach (int id3 in RequestIDsN3)
                            {
                                RequestIDs.Add(id3);
                            }
                        }
                    }
                }
            }

            // This settings object is shared by TransferRequests and ExitTable. The source table
            // comes from the header, and the destination table, split and zone come from the
            // request and targetSZ.
            BFPOS.cRequestsSettings rs = new BFPOS.cRequestsSettings
            {
                Resource = resource,
                Company = company,
                ApplicationInfo = applicationInfo,
                CurrentWorkingDateTime = Global.GetCurrentWorkingDate(gc, tc, company),
                DocumentHeader = dh,
                ServiceZone = targetSZ,
                TerminalConfiguration = tc,
                UserAccount = ua,
                DocumentDetailIDs = RequestIDs,
                CanPrintUsingADifferentTread = true,
                LogTools = new LogTools(CompanyDatabase),
                Path = sessionPath,
                Tablenumber = dh.TableNumber,
                DestinationTableNumber = transferRQ.TargetTableNumber,
                DestinationTableSplitNumber = transferRQ.TargetTableSplitNumber,
                DestinationServiceZoneID = targetSZ.ID
            };

            // Each check below runs only while returnCode is still Ok, so the first failing check
            // decides which code is returned.
            ReturnCode returnCode = ReturnCode.Ok;

            if (returnCode == ReturnCode.Ok)
            {
                // Permissions are menu option keys checked for the user's group with read access.
                // Both the issue option and the transfer option are required.
                if (!user.HasAccessToMenuOption(ua.UserGroupID, "POStransactionDocumentsIssue", eAccessType.Normal, eOptionCheck.CanRead))
                {
                    returnCode = ReturnCode.CurrentUserDontHavePermissionToExecuteOperation;
                }
            }

            if (returnCode == ReturnCode.Ok)
            {
                if (!user.HasAccessToMenuOption(ua.UserGroupID, "POStransactionDocumentsIssueTransferOrder", eAccessType.Normal, eOptionCheck.CanRead))
                {
                    returnCode = ReturnCode.CurrentUserDontHavePermissionToExecuteOperation;
                }
            }

            if (returnCode == ReturnCode.Ok)
            {
                // The target table number must be valid within the target service zone.
                if (!cPOS.isValidServiceZoneTable(targetSZ.ID, transferRQ.TargetTableNumber))
                {
                    returnCode = ReturnCode.InvalidTable;
                }
            }

            if (returnCode == ReturnCode.Ok)
            {
                // The user needs access to both tables, the target one in the target zone and the
                // source one in the terminal's zone.
                if (!cPOS.UserCanUseTable(targetSZ, ua.ID, transferRQ.TargetTableNumber))
                {
                    returnCode = ReturnCode.CurrentUserDontHavePermissionToExecuteOperation;
                }
            }

            if (returnCode == ReturnCode.Ok)
            {
                // The source table comes from the header's TableNumber, which must have a value at
                // this point.
                if (!cPOS.UserCanUseTable(tc.ServiceZone, ua.ID, dh.TableNumber.Value))
                {
                    returnCode = ReturnCode.CurrentUserDontHavePermissionToExecuteOperation;
                }
            }

            if (returnCode == ReturnCode.Ok)
            {
                // Someone else's table needs an extra permission. That permission is checked by
                // user group, like the others.
                if (dh.UserAccountID != ua.ID)
                {
                    if (!user.HasAccessToMenuOption(ua.UserGroupID, "POStransactionDocumentsIssueAccessTablesFromOtherUsers", eAccessType.Normal, eOptionCheck.CanRead))
                    {
                        returnCode = ReturnCode.CurrentUserDontHavePermissionToExecuteOperation;
                    }
                }
            }

            // All of the chained failures are reported as BadRequest, differing only in
            // ReturnCode.
            if (returnCode != ReturnCode.Ok)
            {
                return new ServiceResult
                {
                    StatusCode = HttpStatusCode.BadRequest,
                    ReturnCode = returnCode
                };
            }

            // A missing, zero or negative TargetPax leaves DestinationPax untouched by this
            // method.
            if (transferRQ.TargetPax != null && transferRQ.TargetPax > 0)
            {
                rs.DestinationPax = (int)transferRQ.TargetPax;
            }

            // Finally the destinated table can receive the requests from the source table
            BFPOS.eTransferDetailsResult result = cPOS.TransferRequests(rs);

            // ExitTable runs whatever the transfer result is, before that result is inspected.
            cPOS.ExitTable(rs);

            // Any result other than AllOk is reported as ReturnCode.Exception, so the specific
            // transfer outcome is not passed back to the caller.
            if (result == BFPOS.eTransferDetailsResult.AllOk)
            {
                return new ServiceResult
                {
                    StatusCode = HttpStatusCode.OK,
                    ReturnCode = ReturnCode.Ok
                };
            }
            else
            {
                return new ServiceResult
                {
                    StatusCode = HttpStatusCode.BadRequest,
                    ReturnCode = ReturnCode.Exception
                };
            }
        }
    }
}
