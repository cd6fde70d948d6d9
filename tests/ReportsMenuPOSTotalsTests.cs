using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using DorneTia;
using Web;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The point-of-sale totals report screens, each run from the main menu as a PDF that shows
    /// a closed sale inserted into company 1's database for the screen's working date.
    /// </summary>
    public class ReportsMenuPOSTotalsTests : IDisposable
    {
        private readonly DorneTiaDataContext database;

        public ReportsMenuPOSTotalsTests()
        {
            database = ReportTests.OpenCompany1();
        }

        public void Dispose()
        {
            database.Dispose();
        }

        /// <summary>
        /// Runs the POS report of the option for the date its screen offers, after sale inserted
        /// the rows for that date.
        /// </summary>
        private static string RunPOSReport(string option, Action<DateTime> sale)
        {
            return ReportTests.RunPOSReport(new SiteClient(), option, screen =>
            {
                string date = HttpUtility.HtmlDecode(Regex.Match(Regex.Match(screen, "<input[^>]*name=\"txtDate\"[^>]*>").Value, "value=\"([^\"]*)\"").Groups[1].Value);
                sale(DateTime.Parse(date, new CultureInfo("pt-PT")));
                return new Dictionary<string, string> { { "txtDate", date } };
            });
        }

        /// <summary>
        /// A closed sale of the terminal, at the time given, of the total given, paid with the
        /// payment type given (none: not paid).
        /// </summary>
        private void AddSale(DateTime time, decimal total, PaymentType paymentType)
        {
            DocumentType invoice = database.DocumentTypes.First(dt => dt.EntityType == (byte)eEntityType.Customer && dt.ReportOperationType == "+");
            int currencyID = database.GeneralConfigurations.First().LocalCurrencyID;
            Entity customer = RulesCompany.Add(database, new Entity { Code = (database.Entities.Select(e => (int?)e.Code).Max() ?? 0) + 1, Name = "POS customer", EntityType = (byte)eEntityType.Customer, IsActive = true, CountryID = database.Countries.First().ID, CurrencyID = currencyID });
            int number = database.DocumentHeaders.Count() + 1;
            DocumentHeader document = RulesCompany.Add(database, new DocumentHeader
            {
                DocumentTypeID = invoice.ID, DocumentNumber = "POS/" + number, DocumentYear = time.Year, DocumentDate = time,
                UserAccountID = database.UserAccounts.First().ID, TerminalConfigurationID = database.TerminalConfigurations.First().ID,
                DocumentCurrencyID = currencyID, LocalCurrencyID = currencyID, TriangulationCurrencyID = currencyID, LocalCurrencyPrice = 1, TriangulationCurrencyPrice = 1,
                SourceWarehouseID = database.Warehouses.First().ID, DocumentSerialID = database.DocumentSerials.First().ID,
                EntityID = customer.ID, EntityType = customer.EntityType, EntityName = customer.Name, EntityCountryID = customer.CountryID,
                CurrentAccountTransactionType = invoice.CurrentAccountTransactionType, StockTransactionType = invoice.StockTransactionType,
                Total = total, TotalWithoutTaxesAfterDiscounts = total, IsClosed = true
            });
            if (paymentType != null)
            {
                RulesCompany.Add(database, new DocumentHeaderPayment
                {
                    DocumentHeaderID = document.ID, PaymentTypeID = paymentType.ID, CurrencyID = currencyID, LocalCurrencyPrice = 1, TriangulationCurrencyPrice = 1,
                    PaymentValue = total, PaymentValueInDocumentCurrency = total, SortOrder = 1
                });
            }
        }

        [Fact]
        public void TotalsByDayReportShowsTheDaysPaymentsByPaymentType()
        {
            PaymentType paymentType = RulesCompany.Add(database, new PaymentType { Designation = "Day voucher", IsActive = true });

            string text = RunPOSReport("reportPOSTotalsByDay", day => AddSale(day.Date.AddHours(10).AddMinutes(15), 45.67m, paymentType));

            // The payment type's row: its currency, one movement and the value paid.
            Assert.Matches(@"Day voucher\s+\S+\s+1\s+45[.,]67", text);
        }

        [Fact]
        public void TotalsByHoursReportShowsTheSalesOfAnHour()
        {
            // An hour far from now, so that no sale that another test makes now shares its row.
            int hour = (DateTime.Now.Hour + 12) % 24;
            string text = RunPOSReport("reportPOSTotalsByHours", day => AddSale(day.Date.AddHours(hour).AddMinutes(40), 77.77m, null));

            // The hour's row and its total.
            Assert.Matches(string.Format(@"{0:00}:00 - {0:00}:59\s+77[.,]77\s", hour), text);
        }
    }
}
