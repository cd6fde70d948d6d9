/*
 * Computes the day totals report for one terminal or its service zone. It increments and saves the
 * terminal's report counter, then builds one deferred query of closed, undeleted, uncanceled
 * customer documents in the requested time window. That query is materialized once for document
 * counts, totals and number ranges, and joined again to details, payments and taxes, so every
 * section covers the same documents. Every amount passes through Sign, which turns documents of
 * subtracting types negative.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Web.API.Extensions;
using Web.API.Model.Reports;
using DorneTia;

namespace Web.API.Services.Reports
{
    public partial class TotalsByDay
    {
        /// <summary>
        /// The day's totals of the closed sales documents of the terminal (or of its service zone): totals, discounts, tips,
        /// payments by payment type and currency, taxes, and the first and last number of each document type.
        /// A document type whose report operation is "-" subtracts, "=" is left out.
        /// </summary>
        public static ReportTotalsByDaysRSReport Get(DorneTiaDataContext CompanyDatabase, ReportTotalsByDayFilter filter, int countryID, int terminalConfigurationID)
        {
            // Single throws when the general configuration table has no row or more than one, and
            // the next line does the same for an unknown terminal ID.
            var generalConfiguration = CompanyDatabase.GeneralConfigurations.Single();
            var terminalConfiguration = CompanyDatabase.TerminalConfigurations.Single(tc => tc.ID == terminalConfigurationID);
            // The request counter is incremented and saved before the totals are read, as for the cash flow report.
            terminalConfiguration.ReportCountPOSTotalsByDay += 1;
            // The counter is saved before any totals are read, so every call that gets this far
            // uses up a number even if a later query fails, and the report's Counter shows the new
            // value.
            CompanyDatabase.SubmitChanges();

            // FromHour is inclusive, ToHour exclusive; without them the whole day.
            DateTime fromDate = filter.Date.SetTime(filter.FromHour, "00:00:00");
            // The window is [fromDate, toDate): e.g. FromHour "08:00" and ToHour "14:30" take
            // documents from 08:00 up to but not including 14:30; an empty or unparsable FromHour
            // starts at midnight, and an empty ToHour ends at the next midnight.
            DateTime toDate = string.IsNullOrEmpty(filter.ToHour) ? filter.Date.Date.AddDays(1) : filter.Date.SetTime(filter.ToHour, "00:00:00");
            byte customerEntityType = (byte)eEntityType.Customer;

            var documents = from dh in CompanyDatabase.DocumentHeaders
                            join dt in CompanyDatabase.DocumentTypes on dh.DocumentTypeID equals dt.ID
                            where dh.DocumentDate >= fromDate && dh.DocumentDate < toDate &&
                                dh.IsDeleted == false &&
                                dh.IsCanceled == false &&
                                dh.IsClosed == true &&
                                dt.EntityType == customerEntityType &&
                                dt.ReportOperationType != eReportOperationType.None
                            select new { Header = dh, DocumentTypeCode = dt.Code, dt.ReportOperationType, dt.SAFTCode };

            // A null ValuesFrom counts as Terminal; any value other than Terminal or ServiceZone
            // adds no terminal condition, so documents of all terminals are included.
            if (!filter.ValuesFrom.HasValue || filter.ValuesFrom.Value == ValuesFrom.Terminal)
            {
                documents = documents.Where(d => d.Header.TerminalConfigurationID == terminalConfigurationID);
            }
            else if (filter.ValuesFrom.Value == ValuesFrom.ServiceZone)
            {
                var serviceZoneID = terminalConfiguration.ServiceZoneID;
                documents = documents.Where(d => d.Header.TerminalConfiguration.ServiceZoneID == serviceZoneID);
            }

            if (filter.OnlySAFTDocuments == true)
            {
                // Keeps only document types with a non-empty SAFT code.
                documents = documents.Where(d => d.SAFTCode != null && d.SAFTCode != "");
            }

            // Fetched once for the header-level figures; documents itself stays a deferred query
            // for the joins below.
            var documentList = documents.ToList();

            var report = new ReportTotalsByDaysRSReport
            {
                LocalCurrencyCode = CompanyDatabase.Currencies.Where(c => c.ID == generalConfiguration.LocalCurrencyID).Select(c => c.CurrencyCode).FirstOrDefault(),
                Counter = terminalConfiguration.ReportCountPOSTotalsByDay,
                TotalDocuments = documentList.Count,
                TotalValue = documentList.Sum(d => Sign(d.ReportOperationType) * d.Header.Total),
                TotalDiscounts = documentList.Sum(d => Sign(d.ReportOperationType) * d.Header.TotalDiscountsWithTaxes),
                Documents = (from d in documentList
                             group d by new { d.Header.DocumentTypeID, d.DocumentTypeCode } into g
                             orderby g.Key.DocumentTypeCode
                             let ordered = g.OrderBy(d => d.Header.DocumentNumberPartNumber).ThenBy(d => d.Header.ID)
                             select new ReportTotalsByDaysRSDocument
                             {
                                 DocumentTypeCode = g.Key.DocumentTypeCode,
                                 FirstDocumentNumber = ordered.First().Header.DocumentNumber,
                                 LastDocumentNumber = ordered.Last().Header.DocumentNumber
                             }).ToList()
            };

            // Tips are summed only when a tip article is configured; otherwise TotalTipValue keeps
            // its default.
            if (generalConfiguration.POSTipExportArticleID.HasValue)
            {
                int tipArticleID = generalConfiguration.POSTipExportArticleID.Value;
                // Canceled detail lines are left out; Sign is plain C#, so rows are fetched with
                // ToList and summed in memory.
                report.TotalTipValue = (from dd in CompanyDatabase.DocumentDetails
                                        join d in documents on dd.DocumentHeaderID equals d.Header.ID
                                        where dd.ArticleID == tipArticleID && dd.IsCanceled == false
                                        select new { dd.TotalWithTaxes, d.ReportOperationType }).ToList()
                                       .Sum(t => Sign(t.ReportOperationType) * t.TotalWithTaxes);
            }

            var payments = (from p in CompanyDatabase.DocumentHeaderPayments
                            join d in documents on p.DocumentHeaderID equals d.Header.ID
                            select new
                            {
                                p.PaymentTypeID,
                                PaymentTypeDesignation = p.PaymentType.Designation,
                                p.CurrencyID,
                                p.Currency.CurrencyCode,
                                p.PaymentValue,
                                p.PaymentValueInDocumentCurrency,
                                d.ReportOperationType
                            }).ToList();

            report.Details = (from p in payments
                              group p by new { p.PaymentTypeID, p.PaymentTypeDesignation } into g
                              orderby g.Key.PaymentTypeDesignation
                              select new ReportTotalsByDaysRSDetails
                              {
                                  PaymentTypeID = g.Key.PaymentTypeID,
                                  PaymentTypeDesignation = g.Key.PaymentTypeDesignation,
                                  Total = g.Sum(p => Sign(p.ReportOperationType) * p.PaymentValueInDocumentCurrency),
                                  DetailsByCurrency = (from c in g
                                                       group c by new { c.CurrencyID, c.CurrencyCode } into cg
                                                       orderby cg.Key.CurrencyCode
                                                       select new ReportTotalsByDaysRSDetailByCurrency
                                                       {
                                                           CurrencyID = cg.Key.CurrencyID,
                                                           CurrencyCode = cg.Key.CurrencyCode,
                                                           TotalTransactions = cg.Count(),
                                                           Total = cg.Sum(c => Sign(c.ReportOperationType) * c.PaymentValue)
                                                       }).ToList()
                              }).ToList();

            var taxes = (from t in CompanyDatabase.DocumentHeaderTotalTaxesFees
                         join d in documents on t.DocumentHeaderID equals d.Header.ID
                         select new { t.TaxFeeID, t.Type, t.Percentage, t.FixedAmount, t.Designation, t.TotalAffected, t.Total, d.ReportOperationType }).ToList();

            report.Taxes = (from t in taxes
                            let isPercentage = t.Type == (byte)eTaxFeeType.Percentage
                            group new { t, isPercentage } by string.Format("{0}|{1}", t.TaxFeeID, isPercentage ? t.Percentage.ToString() : t.FixedAmount.ToString()) into g
                            let first = g.First()
                            select new ReportTotalsByDaysRSTax
                            {
                                // Designation and rate come from the group's first row; the totals
                                // add every row with its sign.
                                Key = g.Key,
                                Designation = first.t.Designation,
                                Percentage = first.isPercentage ? first.t.Percentage : (float?)null,
                                FixedAmount = first.isPercentage ? (decimal?)null : first.t.FixedAmount,
                                TotalAffected = g.Sum(x => Sign(x.t.ReportOperationType) * x.t.TotalAffected),
                                TotalTax = g.Sum(x => Sign(x.t.ReportOperationType) * x.t.Total)
                            }).ToList();

            return report;
        }

        private static decimal Sign(string reportOperationType)
        {
            // Only the Subtract operation gives -1; any other value, including null, gives 1.
            return reportOperationType == eReportOperationType.Subtract ? -1 : 1;
        }
    }
}
