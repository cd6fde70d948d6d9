/*
 * Runs the payment conditions and shipping types reports from the main menu and matches their PDF
 * text against company 1's rows. The payment test reads an existing condition, and the shipping
 * test first inserts a shipping type. Each test instance opens its own data context in the
 * constructor and disposes it after the test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DorneTia;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The payment conditions and shipping types reports, each run from the main menu as a PDF
    /// that shows rows of company 1's database.
    /// </summary>
    public class ReportsMenuFilesPaymentShippingTests : IDisposable
    {
        private readonly DorneTiaDataContext database;

        public ReportsMenuFilesPaymentShippingTests()
        {
            database = ReportTests.OpenCompany1();
        }

        public void Dispose()
        {
            database.Dispose();
        }

        [Fact]
        public void PaymentConditionReportShowsADefaultPaymentConditionWithItsCreditDaysAndDiscount()
        {
            // The range runs from an empty code to ZZ; the check below takes the condition with
            // the lowest code.
            string text = ReportTests.RunReport(new SiteClient(), "reportFilePaymentConditions", screen => new Dictionary<string, string>
            {
                { "txtPaymentConditionFromCode", "" },
                { "txtPaymentConditionToCode", "ZZ" }
            });

            DorneTia.PaymentCondition condition = database.PaymentConditions.OrderBy(p => p.PaymentConditionCode).First();
            // The discount is matched by its whole part and any two decimals: 2.50 becomes 2
            // followed by [.,] and two digits, so either separator passes.
            Assert.Matches(Regex.Escape(condition.PaymentConditionCode) + @"\s+" + Regex.Escape(condition.Designation) + @"\s+" + condition.CreditDays + @"\s+" + Math.Truncate(condition.CommercialDiscountPercentage) + @"[.,]\d\d", text);
        }

        [Fact]
        public void ShippingTypeReportShowsAnAddedShippingType()
        {
            // Code is T and the count plus one in two digits: with 3 shipping types it is T04.
            string code = "T" + (database.ShippingTypes.Count() + 1).ToString("00");
            RulesCompany.Add(database, new DorneTia.ShippingType { ShippingTypeCode = code, Designation = "Report shipping type", IsActive = true, HandlingShippingValue = 12.5m });

            string text = ReportTests.RunReport(new SiteClient(), "reportFileShippingTypes", screen => new Dictionary<string, string>
            {
                { "txtShippingTypeFromCode", code },
                { "txtShippingTypeToCode", code }
            });

            // From and to are both the new code, so the row found is the inserted one.
            Assert.Matches(Regex.Escape(code) + @"\s+Report shipping type", text);
        }
    }
}
