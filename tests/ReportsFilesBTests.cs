/*
 * Inserts a sales person with one commission band, a new customer and a closed invoice of that
 * sales person into company 1's database, then runs the commission report from the main menu and
 * checks the PDF's text for them. xUnit makes a new instance for each test, so the constructor
 * opens a data context for that test and Dispose closes it afterwards. The rows go in through
 * RulesCompany.Add before the report runs, because the report reads them from the database through
 * the site.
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
    /// File report screens, each run from the main menu as a PDF that shows rows inserted into
    /// company 1's database.
    /// </summary>
    public class ReportsFilesBTests : IDisposable
    {
        /// <summary>
        /// Company 1's data context, which the helpers and the test of one instance share.
        /// </summary>
        private readonly DorneTiaDataContext database;

        public ReportsFilesBTests()
        {
            database = ReportTests.OpenCompany1();
        }

        public void Dispose()
        {
            database.Dispose();
        }

        /// <summary>
        /// Inserts the row through RulesCompany.Add and returns what that call returns; the test
        /// reads the returned rows' IDs to build the rows that refer to them.
        /// </summary>
        private T Add<T>(T row) where T : class
        {
            return RulesCompany.Add(database, row);
        }

        /// <summary>
        /// The code is one past the highest entity code: with codes up to 7 it is 8, and on an
        /// empty table Max gives null, so ?? 0 makes it 1. Country and currency are the company's
        /// first country and its local currency.
        /// </summary>
        private Entity NewEntity(string name, eEntityType type)
        {
            int code = database.Entities.Select(e => (int?)e.Code).Max() ?? 0;
            return Add(new Entity { Code = code + 1, Name = name, EntityType = (byte)type, IsActive = true, CountryID = database.Countries.First().ID, CurrencyID = database.GeneralConfigurations.First().LocalCurrencyID });
        }

        [Fact]
        public void SalesPersonComissionReportShowsADocumentOfTheSalesPersonWithItsComission()
        {
            // The sales person's code comes from the row count: with 4 sales persons, number is 5
            // and the code is S05.
            int number = database.SalesPersons.Count() + 1;
            SalesPerson salesPerson = Add(new SalesPerson { SalesPersonCode = "S" + number.ToString("00"), Name = "Comission seller", IsActive = true });
            // The band runs from 0 to 1000000 at 5 percent, so it takes in the invoice's totals of
            // 123 and 100.
            Add(new DorneTia.SalesPersonComission { SalesPersonID = salesPerson.ID, LowerBound = 0, UpperBound = 1000000, Percentage = 5 });
            Entity customer = NewEntity("Comission customer", eEntityType.Customer);
            // A customer document type that counts toward sales person sales and adds in reports,
            // so the report counts the invoice; First throws if the company has none.
            DocumentType invoice = database.DocumentTypes.First(dt => dt.EntityType == (byte)eEntityType.Customer && dt.AffectsSalesPersonSales && dt.ReportOperationType == "+");
            int currencyID = database.GeneralConfigurations.First().LocalCurrencyID;
            // All three currencies are the local one at price 1, and the header is closed. Total
            // 123 and 100 without taxes are the two bases the report's commission is taken on.
            Add(new DocumentHeader
            {
                DocumentTypeID = invoice.ID, DocumentNumber = "SPC/" + number, DocumentYear = DateTime.Today.Year, DocumentDate = DateTime.Today,
                UserAccountID = database.UserAccounts.First().ID, TerminalConfigurationID = database.TerminalConfigurations.First().ID,
                DocumentCurrencyID = currencyID, LocalCurrencyID = currencyID, TriangulationCurrencyID = currencyID, LocalCurrencyPrice = 1, TriangulationCurrencyPrice = 1,
                SourceWarehouseID = database.Warehouses.First().ID, DocumentSerialID = database.DocumentSerials.First().ID,
                EntityID = customer.ID, EntityType = customer.EntityType, EntityName = customer.Name, EntityCountryID = customer.CountryID,
                SalesPersonID = salesPerson.ID, CurrentAccountTransactionType = invoice.CurrentAccountTransactionType, StockTransactionType = invoice.StockTransactionType,
                Total = 123, TotalWithoutTaxesAfterDiscounts = 100, IsClosed = true
            });

            // The range holds this sales person only, and the document type and currency are set
            // to the invoice's.
            string text = ReportTests.RunReport(new SiteClient(), "reportFilesSalesPersonComission", screen => new Dictionary<string, string>
            {
                { "txtSalesPersonFromCode", salesPerson.SalesPersonCode },
                { "txtSalesPersonToCode", salesPerson.SalesPersonCode },
                { "ddlDocumentType", invoice.Code },
                { "ddlCurrencies", database.Currencies.Single(c => c.ID == currencyID).CurrencyCode }
            });

            // The sales person's document, its total and 5 % of it, its total without taxes and 5 % of that.
            Assert.Matches(salesPerson.SalesPersonCode + @"\s+Comission seller", text);
            // 123 × 5 % gives 6.15 and 100 × 5 % gives 5.00; [.,] accepts either decimal
            // separator.
            Assert.Matches(Regex.Escape(invoice.Code + " SPC/" + number) + @".*123[.,]00\s+5[.,]00\s+6[.,]15\s+100[.,]00\s+5[.,]00\s+5[.,]00", text);
        }
    }
}
