/*
 * Runs the unit and promotion reports from the main menu and checks their PDF text. The unit test
 * reads the unit with the lowest code, and the promotion test first inserts a promotion through
 * RulesCompany.Add. Value reads a field from the screen's HTML, so the promotion report is posted
 * with the period the screen itself offers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using DorneTia;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The unit and promotion report screens of company 1's menu, each run from the main menu as a
    /// PDF that shows the company's rows.
    /// </summary>
    public class ReportsMenuFilesUnitPromotionTests : IDisposable
    {
        private readonly DorneTiaDataContext database;

        public ReportsMenuFilesUnitPromotionTests()
        {
            database = ReportTests.OpenCompany1();
        }

        public void Dispose()
        {
            database.Dispose();
        }

        /// <summary>
        /// Finds the first input tag with that name, then its value attribute, HTML-decoded; if
        /// either match fails, the group is empty and the field is posted as an empty string.
        /// </summary>
        private static string Value(string screen, string name)
        {
            return HttpUtility.HtmlDecode(Regex.Match(Regex.Match(screen, "<input[^>]*name=\"" + name + "\"[^>]*>").Value, "value=\"([^\"]*)\"").Groups[1].Value);
        }

        [Fact]
        public void UnitReportShowsTheCompanysUnitsWithTheirDesignation()
        {
            // The unit with the lowest code; First throws if the company has no units.
            Unit unit = database.Units.OrderBy(u => u.UnitCode).First();

            string text = ReportTests.RunReport(new SiteClient(), "reportFileUnits", screen => new Dictionary<string, string>
            {
                { "txtUnitFromCode", unit.UnitCode },
                { "txtUnitToCode", unit.UnitCode }
            });

            Assert.Matches(Regex.Escape(unit.UnitCode) + @"\s+" + Regex.Escape(unit.Designation), text);
        }

        [Fact]
        public void PromotionReportShowsAPromotionRunningInTheChosenPeriod()
        {
            // The designation carries the count plus one, for example Report promo 6 when there
            // are 5 promotions.
            string designation = "Report promo " + (database.Promotions.Count() + 1);
            // The promotion runs from today for 30 days; its type 2 and discount 12.5 are the
            // values the pattern below checks.
            RulesCompany.Add(database, new DorneTia.Promotion
            {
                Designation = designation, IsActive = true, DateBegin = DateTime.Today, DateEnd = DateTime.Today.AddDays(30),
                Type = 2, DiscountPercentage = 12.5f
            });

            // The screen's period runs from the first day of the year to the working date.
            string text = ReportTests.RunReport(new SiteClient(), "reportFilePromotions", screen => new Dictionary<string, string>
            {
                { "txtPromotionFromDate", Value(screen, "txtPromotionFromDate") },
                { "txtPromotionToDate", Value(screen, "txtPromotionToDate") }
            });

            // The designation, then later on the row type 2, a number, and 12.5 printed as 12.50
            // or 12,50.
            Assert.Matches(Regex.Escape(designation) + @".*\s2\s+\d+\s+12[.,]50", text);
        }
    }
}
