/*
 * Renders the totals-by-day report for one terminal or its service zone through the MReports
 * printing component. It returns the report counter together with the address of the exported
 * file. Filter values are mapped into form fields and the report is generated. The outcome then
 * decides between returning a result, throwing the stored exception, or returning null.
 */
using System;
using System.Linq;
using Web.API.Model;
using Web.API.Model.Reports;
using ValleBex;
using DorneTia;
using static Web.BusinessFunctions.BFEndOfDay;
using System.Data.Linq;
using Web.API.Extensions;

namespace Web.API.Services.Reports
{
    public partial class TotalsByDay
    {
        public static ReportTotalsByDaysRSReport CreateReport(DorneTiaDataContext CompanyDatabase, Company company, cApplicationInfo applicationInfo, ResourceTools.cResource resource, WebUIBaseDefinitions.cCurrentSession.cPath sessionPath, ReportTotalsByDayFilter filter, int terminalConfigurationID, ReportFormat format)
        {
            // Single throws when no configuration has this ID. Nothing here increments
            // ReportCountPOSTotalsByDay, so the returned Counter is the stored value.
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

            // A null OnlySAFTDocuments counts as false. SetTime receives each filter hour along
            // with a start-of-day or end-of-day time string. A null filter fails on filter.Date.
            var report = new MReports.POS.TotalsByDayReport.cFormFields
            {
                Date = filter.Date,
                OnlySAFTDocuments = filter.OnlySAFTDocuments ?? false,
                FromHour = filter.Date.SetTime(filter.FromHour, "00:00:00"),
                ToHour = filter.Date.SetTime(filter.ToHour, "23:59:59"),
                ReportSource = ReportTools.eReportSource.Application,
                ReportSendTo = format == ReportFormat.PDF ? eReportSendTo.Screen : eReportSendTo.File,
                DocumentFormat = ReportTools.eDocumentFormat.Pdf,
                ReportType = filter.ValuesFrom == null || filter.ValuesFrom == ValuesFrom.Terminal ? eEndOfDayReportType.Terminal : eEndOfDayReportType.ServiceZone,
            };

            var print = new MReports.POS.TotalsByDayReport(reportSource, report);
            print.GenerateAndPrint();

            // The success, exception and null outcomes mirror CashFlow.CreateReport. A failure
            // without a recorded exception returns null.
            if (print.ProgressInfo.FinishedWithSuccess())
            {
                return new ReportTotalsByDaysRSReport
                {
                    Counter = terminalConfiguration.ReportCountPOSTotalsByDay,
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
