/*
 * Runs the point-of-sale totals reports against company 1 and checks their text. Each test
 * instance opens company 1's data context in its constructor and disposes of it in Dispose. The
 * tests first add their own rows through RulesCompany.Add; AddInvoice builds a closed invoice of
 * today on terminal code 1. They then drive the site through a new SiteClient and match the
 * report's text with regular expressions. The last test posts a date that is not a date and
 * expects a printing error instead of a closed window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DorneTia;
using Web;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Point-of-sale report screens (totals by user, totals by payment type), each run from the
    /// main menu as a PDF that shows a document of the day inserted into company 1's database.
    /// </summary>
    public class ReportsMenuPOSUsersPaymentsTests : IDisposable
    {
        private readonly DorneTiaDataContext database;

        public ReportsMenuPOSUsersPaymentsTests()
        {
            database = ReportTests.OpenCompany1();
        }

        public void Dispose()
        {
            database.Dispose();
        }

        /// <summary>
        /// A closed invoice of today to a walk-in customer, of the terminal the tests log in on (code 1), by the user given.
        /// </summary>
        private DocumentHeader AddInvoice(string number, int userAccountID, decimal total)
        {
            // The invoice type is the first customer document type whose report operation type is
            // "+".
            DocumentType invoice = database.DocumentTypes.First(dt => dt.EntityType == (byte)eEntityType.Customer && dt.ReportOperationType == "+");
            // One currency fills the document, local and triangulation slots, with prices of 1, so
            // no amount is converted.
            int currencyID = database.GeneralConfigurations.First().LocalCurrencyID;
            return RulesCompany.Add(database, new DocumentHeader
            {
                DocumentTypeID = invoice.ID, DocumentNumber = number, DocumentYear = DateTime.Today.Year, DocumentDate = DateTime.Today,
                UserAccountID = userAccountID, TerminalConfigurationID = database.TerminalConfigurations.Single(t => t.Code == 1).ID,
                DocumentCurrencyID = currencyID, LocalCurrencyID = currencyID, TriangulationCurrencyID = currencyID, LocalCurrencyPrice = 1, TriangulationCurrencyPrice = 1,
                SourceWarehouseID = database.Warehouses.First().ID, DocumentSerialID = database.DocumentSerials.First().ID,
                EntityType = (byte)eEntityType.Customer, EntityName = "Walk-in customer", EntityCountryID = database.Countries.First().ID,
                CurrentAccountTransactionType = invoice.CurrentAccountTransactionType, StockTransactionType = invoice.StockTransactionType,
                Total = total, TotalWithoutTaxesAfterDiscounts = total, IsClosed = true
            });
        }

        [Fact]
        public void TotalsByUserReportShowsTheDaysTotalOfAUser()
        {
            // Count plus one keeps this run's rows apart: 7 accounts give login TBU8 and document
            // TBU/8.
            int number = database.UserAccounts.Count() + 1;
            UserAccount user = RulesCompany.Add(database, new UserAccount { UserLogin = "TBU" + number, UserName = "Totals seller", UserPassword = "x", IsActive = true, PhoneSearch = "" });
            AddInvoice("TBU/" + number, user.ID, 123);

            // No field values are posted with the report screen.
            string text = ReportTests.RunPOSReport(new SiteClient(), "reportPOSUsers", screen => new Dictionary<string, string>());

            // The decimal separator may be "." or ",", so "123.00" and "123,00" both match.
            Assert.Matches("TBU" + number + @"\s+Totals seller\s+123[.,]00", text);
        }

        [Fact]
        public void TotalsByPaymentTypesReportShowsTheDaysPaymentsOfAPaymentType()
        {
            // The count-plus-one suffix has the same purpose here: 3 payment types give "Voucher
            // 4" and document TBP/4.
            int number = database.PaymentTypes.Count() + 1;
            PaymentType paymentType = RulesCompany.Add(database, new PaymentType { Designation = "Voucher " + number, IsActive = true, LastChangeDate = DateTime.Now });
            DocumentHeader document = AddInvoice("TBP/" + number, database.UserAccounts.First().ID, 45);
            // The payment is 45 in the document's local currency and equals the invoice total.
            RulesCompany.Add(database, new DocumentHeaderPayment { DocumentHeaderID = document.ID, PaymentTypeID = paymentType.ID, CurrencyID = document.LocalCurrencyID, LocalCurrencyPrice = 1, TriangulationCurrencyPrice = 1, PaymentValue = 45, PaymentValueInDocumentCurrency = 45 });

            string text = ReportTests.RunPOSReport(new SiteClient(), "reportPOSPaymentTypes", screen => new Dictionary<string, string>());

            // The payment type in the local currency: one movement of 45.
            string currency = database.Currencies.Single(c => c.ID == document.LocalCurrencyID).CurrencyCode;
            // Both the designation and the currency code are escaped so they match literally,
            // followed by the movement count 1 and the value 45.
            Assert.Matches(Regex.Escape("Voucher " + number) + @"\s+" + Regex.Escape(currency) + @"\s+1\s+45[.,]00", text);
        }

        [Fact]
        public void TotalsByPaymentTypesReportRefusesADateThatIsNoDate()
        {
            var site = new SiteClient();
            ReportTests.OpenScreen(site, "reportPOSPaymentTypes");
            // "abc" cannot be read as a date.
            string page = site.PostBack("lnkPrint", new Dictionary<string, string> { { "txtDate", "abc" } });

            Assert.Contains("ReportErrorPrinting", page);
            // With no ReportClose( call, the report window stays open on the error.
            Assert.DoesNotMatch(@"ReportClose\(", page);
        }
    }
}
