/*
 * Inserts a closed sale of today into company 1's database, then runs the point-of-sale article or
 * family report from the main menu and matches the PDF's text. AddSale builds the chain of rows
 * the report reads: an article of the given family, a customer, a document header and one detail
 * line that ties the article and family to the header. The rows are added in that order because
 * each later row takes the ID of an earlier one. RunPOSReport posts the screen's print link and
 * reads the PDF handed back, so the rows must exist before it is called. Each test instance opens
 * its own data context and disposes it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using DorneTia;
using Web;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The point-of-sale article and family reports, each run from the main menu as a PDF of the
    /// day's sales that shows a sale inserted into company 1's database.
    /// </summary>
    public class ReportsMenuPOSArticlesFamiliesTests : IDisposable
    {
        private readonly DorneTiaDataContext database;

        public ReportsMenuPOSArticlesFamiliesTests()
        {
            database = ReportTests.OpenCompany1();
        }

        public void Dispose()
        {
            database.Dispose();
        }

        /// <summary>
        /// A closed sale of today, on every terminal's service zone, of one line: 3 of a new article
        /// of the family, 24.60 in all.
        /// </summary>
        private Article AddSale(Family family, string designation)
        {
            // The article number is the article count plus one, so with 12 articles the code is
            // POS13. The first unit serves as sell, purchase and stock unit, and the currency is
            // the local one.
            int number = database.Articles.Count() + 1, unitID = database.Units.First().ID, currencyID = database.GeneralConfigurations.First().LocalCurrencyID;
            Article article = RulesCompany.Add(database, new Article { ArticleCode = "POS" + number, Designation = designation, IsActive = true, FamilyID = family.ID, SellUnitID = unitID, PurchaseUnitID = unitID, StockUnitID = unitID });
            // Any customer document type that adds in reports; First throws if there is none.
            DocumentType sale = database.DocumentTypes.First(dt => dt.EntityType == (byte)eEntityType.Customer && dt.ReportOperationType == "+");
            // The customer's code is one past the highest entity code, or 1 when there are no
            // entities.
            Entity customer = RulesCompany.Add(database, new Entity
            {
                Code = (database.Entities.Select(e => (int?)e.Code).Max() ?? 0) + 1, Name = "POS customer", EntityType = (byte)eEntityType.Customer, IsActive = true,
                CountryID = database.Countries.First().ID, CurrencyID = currencyID
            });
            // The header's number reuses the article's number, and its total of 24.6 equals the
            // detail line's TotalWithTaxes, the 24.60 the tests look for.
            DocumentHeader header = RulesCompany.Add(database, new DocumentHeader
            {
                DocumentTypeID = sale.ID, DocumentNumber = "POS/" + number, DocumentYear = DateTime.Today.Year, DocumentDate = DateTime.Today,
                UserAccountID = database.UserAccounts.First().ID, TerminalConfigurationID = database.TerminalConfigurations.First().ID,
                DocumentCurrencyID = currencyID, LocalCurrencyID = currencyID, TriangulationCurrencyID = currencyID, LocalCurrencyPrice = 1, TriangulationCurrencyPrice = 1,
                SourceWarehouseID = database.Warehouses.First().ID, DocumentSerialID = database.DocumentSerials.First().ID,
                EntityID = customer.ID, EntityType = customer.EntityType, EntityName = customer.Name, EntityCountryID = customer.CountryID,
                CurrentAccountTransactionType = sale.CurrentAccountTransactionType, StockTransactionType = sale.StockTransactionType,
                Total = 24.6m, IsClosed = true
            });
            // The detail line carries the family ID itself, and both Quantity and QuantityForTotal
            // are 3, so 24.6 is 3 at 8.20.
            RulesCompany.Add(database, new DocumentDetail
            {
                DocumentHeaderID = header.ID, ArticleID = article.ID, TypedArticleCode = article.ArticleCode, Designation = designation, FamilyID = family.ID, UnitID = unitID,
                StockTransactionType = sale.StockTransactionType, Quantity = 3, QuantityForTotal = 3, TotalWithTaxes = 24.6m
            });
            // The article is returned so the caller can filter the report by its code.
            return article;
        }

        [Fact]
        public void POSArticleReportShowsTheArticleSoldTodayWithItsQuantityAndTotal()
        {
            // The company's first family serves here, since the report is filtered by article code
            // only.
            Article article = AddSale(database.Families.First(), "POS article report");

            // From and to are both the new article's code, so only its line is reported.
            string text = ReportTests.RunPOSReport(new SiteClient(), "reportPOSArticles", screen => new Dictionary<string, string>
            {
                { "txtArticleFromCode", article.ArticleCode }, { "txtArticleToCode", article.ArticleCode }, { "ddlReportType", "1" }
            });

            Assert.Matches(article.ArticleCode + @"\s+POS article report", text);
            // Quantity 3 may print as 3, 3.0 or 3,000, and any text may stand between it and the
            // total of 24.60.
            Assert.Matches(@"3[.,]?0*\s+.*24[.,]60", text);
        }

        [Fact]
        public void POSFamilyReportShowsTheFamilySoldTodayWithItsQuantityAndTotal()
        {
            // The family code is one past the highest family code, or 1 on an empty table, so the
            // family range below holds only this family.
            int code = (database.Families.Select(f => (int?)f.FamilyCode).Max() ?? 0) + 1;
            Family family = RulesCompany.Add(database, new Family { FamilyCode = code, Designation = "POS family report", IsActive = true });
            // The sale's article goes under the new family, giving that family a quantity of 3 and
            // a total of 24.60.
            AddSale(family, "POS family article");

            string text = ReportTests.RunPOSReport(new SiteClient(), "reportPOSFamilies", screen => new Dictionary<string, string>
            {
                { "txtFamilyFromCode", code.ToString() }, { "txtFamilyToCode", code.ToString() }, { "ddlReportType", "1" }
            });

            Assert.Matches(code + @"\s+POS family report", text);
            Assert.Matches(@"3[.,]?0*\s+.*24[.,]60", text);
        }
    }
}
