/*
 * Produces the terminal cash-flow report in two forms. Get returns the individual movement rows as
 * a list. CreateReport renders the report through the MReports printing component and returns the
 * address of the exported file. Before querying, Get increments and saves the terminal's cash-flow
 * report counter. It then joins cash-flow records with user accounts and terminal configurations
 * and narrows them to one day when a filter is given. It also narrows them to the calling terminal
 * or its service zone, then passes the query through Filter.Apply. CreateReport only reads that
 * counter and never increments it.
 */
using System;
using System.Linq;
using Web.API.Model;
using Web.API.Model.Reports;
using ValleBex;
using DorneTia;
using static Web.BusinessFunctions.BFEndOfDay;

namespace Web.API.Services.Reports
{
    public class CashFlow
    {

        public static ReportCashFlowRSReport Get(DorneTiaDataContext CompanyDatabase, ReportCashFlowFilter filter, int terminalConfigurationID)
        {
            // Truncates to midnight so the filter covers the whole calendar day; skipped when no
            // filter is supplied.
            if (filter != null)
                filter.Date = filter.Date.Date;

            var terminalConfiguration = CompanyDatabase.TerminalConfigurations.Single(tc => tc.ID == terminalConfigurationID);
            // The counter is incremented and committed before the query runs, so every call counts
            // even if the query later returns no rows or throws. The returned Counter includes the
            // current call. Single throws when no configuration has this ID.
            terminalConfiguration.ReportCountPOSTerminalCashFlow += 1;
            CompanyDatabase.SubmitChanges();

            // These are inner joins, so cash-flow rows without a matching user account or terminal
            // configuration are dropped. ServiceZoneID comes from the row's own terminal, which
            // lets the zone restriction below compare against it.
            var query =
                from tcf in CompanyDatabase.TerminalCashFlows
                join ua in CompanyDatabase.UserAccounts on tcf.UserAccountID equals ua.ID
                join tc in CompanyDatabase.TerminalConfigurations on tcf.TerminalConfigurationID equals tc.ID
                select new ReportCashFlow
                {
                    ID = tcf.ID,
                    Date = tcf.Date,
                    UserName = ua.UserName,
                    Description = tcf.Description,
                    Value = tcf.Value,
                    TerminalConfigurationID = tcf.TerminalConfigurationID,
                    ServiceZoneID = tc.ServiceZoneID,
                };

            if (filter != null)
            {
                // The range is half-open. For a filter date at midnight, a row at 23:59:59 that
                // day is kept and a row at the following midnight is excluded.
                query = query.Where(tcf => tcf.Date >= filter.Date && tcf.Date < filter.Date.AddDays(1));
            }
            else
            {
                // A default filter replaces null so the ValuesFrom check and Filter.Apply can run
                // unchanged. In this case no date restriction is applied.
                filter = new ReportCashFlowFilter();
            }

            // A missing ValuesFrom means the calling terminal only. A value other than Terminal or
            // ServiceZone adds no terminal or zone restriction.
            if (!filter.ValuesFrom.HasValue || filter.ValuesFrom.Value == ValuesFrom.Terminal)
            {
                query = query.Where(cf => cf.TerminalConfigurationID == terminalConfigurationID);
            }
            else if(filter.ValuesFrom.Value == ValuesFrom.ServiceZone)
            {
                var serviceZoneID = terminalConfiguration.ServiceZoneID;
                query = query.Where(cf => cf.ServiceZoneID == serviceZoneID);
            }

            query = Filter.Apply<ReportCashFlow>(query, filter);

            return new ReportCashFlowRSReport
            {
                Counter = terminalConfiguration.ReportCountPOSTerminalCashFlow,
                CashFlow = query.ToList()
            };

        }

        public static ReportCashFlowRSReport CreateReport(DorneTiaDataContext CompanyDatabase, Company company, cApplicationInfo applicationInfo, ResourceTools.cResource resource, WebUIBaseDefinitions.cCurrentSession.cPath sessionPath, ReportCashFlowFilter filter, int terminalConfigurationID, ReportFormat format)
        {
            var terminalConfiguration = CompanyDatabase.TerminalConfigurations.Single(tc => tc.ID == terminalConfigurationID);

            var reportSource = new cShared
            {
                Resource = resource,
                CompanyDatabase = CompanyDatabase,
                Company = company,
                TerminalConfiguration = terminalConfiguration,
                Path = sessionPath,
                ApplicationInfo = applicationInfo
            };

            // PDF sends the report to the screen and any other format sends it to a file, while
            // DocumentFormat stays Pdf either way. ReportType uses the same null-or-Terminal rule
            // as Get. The filter must not be null here because filter.Date is read.
            var report = new MReports.POS.TerminalCashFlowReport.cFormFields
            {
                Date = filter.Date,
                ReportSource = ReportTools.eReportSource.Application,
                ReportSendTo = format == ReportFormat.PDF ? eReportSendTo.Screen : eReportSendTo.File,
                DocumentFormat = ReportTools.eDocumentFormat.Pdf,
                ReportType = filter.ValuesFrom == null || filter.ValuesFrom == ValuesFrom.Terminal ? eEndOfDayReportType.Terminal : eEndOfDayReportType.ServiceZone,
            };

            var print = new MReports.POS.TerminalCashFlowReport(reportSource, report);
            print.GenerateAndPrint();

            // On success, URL is the first exported HTTP filename, or null when none exists. On
            // failure, the stored exception is thrown. A failure that recorded no exception falls
            // through and returns null.
            if (print.ProgressInfo.FinishedWithSuccess())
            {
                return new ReportCashFlowRSReport
                {
                    Counter = terminalConfiguration.ReportCountPOSTerminalCashFlow,
                    URL = print.FullHTTPExportFilename?.FirstOrDefault() // Usa operador null-conditional
                };
            }
            else if (print.LastException != null)
            {
                throw print.LastException;
            }

            return null;
        }

    }
}
