using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The SAF-T export of a month, reached from the main page's link to the option
    /// (utilsExportSAFTFile): the month's file is written, listed in the SAF-T export log
    /// (utilsExportSAFTLog), whose monthly row lists its file to download, holding the month's
    /// invoices; the log's delete removes the export and its file.
    /// </summary>
    public class UtilsExportSAFTTests
    {
        /// <summary>
        /// Exports the month from the screen that the main page's SAF-T link opens and returns the
        /// export's log row.
        /// </summary>
        private static DorneTia.SAFTExportLog ExportMonth(SiteClient site, DateTime month)
        {
            StartPathTests.LogIn(site);
            site.PostBack("lbOptionExportSAFTOption");
            site.Get(SiteClient.OpenedWindows(site.Html)["utilsExportSAFTFile"]);
            site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "ddlYear", month.Year.ToString() }, { "ddlMonth", month.Month.ToString() } });
            Assert.Contains("ExportSAFTFileExportedSucessfully", UtilsArticlesImportTests.WaitForProgress(site, "utilsExportSAFTFile"));
            using (var database = ReportTests.OpenCompany1())
            {
                return database.SAFTExportLogs.OrderByDescending(l => l.ID).First();
            }
        }

        /// <summary>
        /// A closed invoice (SAF-T code FT) of a new customer, of 12.30 and dated in the month given,
        /// added to company 1's database; returns its number.
        /// </summary>
        private static string AddInvoice(DateTime month)
        {
            using (var database = ReportTests.OpenCompany1())
            {
                DorneTia.DocumentType invoice = database.DocumentTypes.First(dt => dt.EntityType == (byte)Web.eEntityType.Customer && dt.ReportOperationType == "+");
                int currencyID = database.GeneralConfigurations.First().LocalCurrencyID;
                DorneTia.Entity customer = RulesCompany.Add(database, new DorneTia.Entity { Code = (database.Entities.Select(e => (int?)e.Code).Max() ?? 0) + 1, Name = "SAF-T customer", EntityType = (byte)Web.eEntityType.Customer, TaxPayerID = "123456789", IsActive = true, CountryID = database.Countries.First().ID, CurrencyID = currencyID });
                string number = "FT SAFT/" + (database.DocumentHeaders.Count() + 1);
                RulesCompany.Add(database, new DorneTia.DocumentHeader
                {
                    DocumentTypeID = invoice.ID, DocumentNumber = number, DocumentYear = month.Year, DocumentDate = new DateTime(month.Year, month.Month, 10), SystemDate = DateTime.Now, DocumentTypeSAFTCode = "FT",
                    UserAccountID = database.UserAccounts.First().ID, TerminalConfigurationID = database.TerminalConfigurations.First().ID,
                    DocumentCurrencyID = currencyID, LocalCurrencyID = currencyID, TriangulationCurrencyID = currencyID, LocalCurrencyPrice = 1, TriangulationCurrencyPrice = 1,
                    SourceWarehouseID = database.Warehouses.First().ID, DocumentSerialID = database.DocumentSerials.First().ID,
                    EntityID = customer.ID, EntityType = customer.EntityType, EntityName = customer.Name, EntityTaxPayerID = customer.TaxPayerID, EntityCountryID = customer.CountryID,
                    CurrentAccountTransactionType = invoice.CurrentAccountTransactionType, StockTransactionType = invoice.StockTransactionType,
                    Total = 12.3m, TotalWithoutTaxesAfterDiscounts = 10m, TotalTaxesApplied = 2.3m, IsClosed = true
                });
                return number;
            }
        }

        private static string ExportedFile(DorneTia.SAFTExportLog log)
        {
            return Path.Combine(Environment.GetEnvironmentVariable("TEST_SITE_DIR"), "Exports", "0001", "SAFT", log.StartDate.Year.ToString(), string.Format(log.Filename, log.StartDate.Month));
        }

        [Fact]
        public void MonthsFileIsWrittenListedAndDownloaded()
        {
            var site = new SiteClient();
            // Three months back: the main page warns of an unexported previous month at each log in.
            DateTime month = DateTime.Today.AddMonths(-3);
            string invoice = AddInvoice(month);
            DorneTia.SAFTExportLog log = ExportMonth(site, month);
            Assert.Equal(new DateTime(month.Year, month.Month, 1), log.StartDate);
            Assert.True(File.Exists(ExportedFile(log)));

            // The log's monthly row opens the list of its files, whose link downloads the file.
            string list = ReportTests.OpenScreen(site, "utilsExportSAFTLog");
            Assert.Contains("ShowSAFTExport(" + log.ID + ")", list);
            string files = HttpUtility.HtmlDecode(site.Get("LanriVik/ExportSAFTListFiles.aspx?id=" + log.ID));
            Match link = Regex.Match(files, @"href='([^']*Download\.aspx\?[^']*)'[^>]*>" + Regex.Escape(string.Format(log.Filename, month.Month)) + "<");
            Assert.True(link.Success, files);
            string audit = site.Get(link.Groups[1].Value);
            Assert.Contains("<StartDate>" + month.ToString("yyyy-MM") + "-01</StartDate>", audit);
            // The month's invoice, with its customer in the master files.
            Assert.Matches("<InvoiceNo>" + Regex.Escape(invoice) + "</InvoiceNo>(.|\n)*<GrossTotal>12.30</GrossTotal>", audit);
            Assert.Contains("<CustomerTaxID>123456789</CustomerTaxID>", audit);
        }

        [Fact]
        public void DeleteRemovesTheExportOfTheDayAndItsFile()
        {
            var site = new SiteClient();
            DorneTia.SAFTExportLog log = ExportMonth(site, DateTime.Today.AddMonths(-2));

            // The delete window of the log's extra button offers the working date's exports.
            ReportTests.OpenScreen(site, "utilsExportSAFTLog");
            site.PostBack("wucFileList1$wucButtonExtraButton1$linkButton1");
            site.Get(SiteClient.OpenedWindows(site.Html)["ExportSAFTLogDelete"]);
            site.PostBack("wucButtonConfirm$linkButton1");

            using (var database = ReportTests.OpenCompany1())
            {
                Assert.False(database.SAFTExportLogs.Any(l => l.ID == log.ID));
            }
            Assert.False(File.Exists(ExportedFile(log)));
        }
    }
}
