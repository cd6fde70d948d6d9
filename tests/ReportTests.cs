using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A report built on ActiveReports, run from its screen as a user runs it, comes back as a PDF
    /// that holds the report's data.
    /// </summary>
    public class ReportTests
    {
        /// <summary>
        /// Report screens that company 1's licence hides, by menu option: their pages, which
        /// FilesLicenceHiddenScreensTests opens by their address.
        /// </summary>
        public static readonly Dictionary<string, string[]> LicenceHiddenScreens = new Dictionary<string, string[]>
        {
            { "reportFileArticlesOrderPoint", new[] { "MReports/Files/ArticleOrderPoint" } },
            { "reportFileArticlesStockRupture", new[] { "MReports/Files/ArticleStockRupture" } },
            { "reportFileDimensions", new[] { "MReports/Files/Dimension" } },
            { "reportFileDiscountPolicies", new[] { "MReports/Files/DiscountPolicy" } },
            { "reportFileFamilies", new[] { "MReports/Files/Family" } },
            { "reportFileIdioms", new[] { "MReports/Files/Idiom" } },
            { "reportFileSalesPerson", new[] { "MReports/Files/SalesPerson" } },
            { "reportFileWarehouses", new[] { "MReports/Files/Warehouse" } },
            { "reportTransactionsElectronicPayments", new[] { "MReports/Transactions/ElectronicPayments" } },
            { "reportTransactionsPurchasesDocumentDevolutions", new[] { "MReports/Transactions/PurchasesDocumentDevolutions" } },
            { "reportTransactionsSalesDocumentDevolutions", new[] { "MReports/Transactions/SalesDocumentDevolutions" } },
            { "reportTransactionsSalesCostSales", new[] { "MReports/Transactions/SalesCostSales" } }
        };

        /// <summary>
        /// The global database (companies, terminals, company log).
        /// </summary>
        public static ValleBex.ValleBexDataContext OpenGlobal()
        {
            return new ValleBex.ValleBexDataContext(Environment.GetEnvironmentVariable("TEST_SQL_SERVER") + "Initial Catalog=Global");
        }

        /// <summary>
        /// Company 1's row in the global database (the company is made on the first log in).
        /// </summary>
        public static ValleBex.Company Company1()
        {
            StartPathTests.LogIn(new SiteClient());
            using (var global = OpenGlobal())
            {
                return global.Companies.Single(c => c.Number == 1);
            }
        }

        /// <summary>
        /// Company 1's database (the company is made on the first log in).
        /// </summary>
        public static DorneTia.DorneTiaDataContext OpenCompany1()
        {
            return new DorneTia.DorneTiaDataContext(Environment.GetEnvironmentVariable("TEST_SQL_SERVER") + "Initial Catalog=" + Company1().DatabaseName);
        }

        /// <summary>
        /// Logs in, opens the screen of the menu option from the main menu and returns its page.
        /// </summary>
        public static string OpenScreen(SiteClient site, string option)
        {
            return OpenFromMenu(site, StartPathTests.LogIn(site), option);
        }

        /// <summary>
        /// Opens the screen of the menu option from the main page given and returns its page.
        /// </summary>
        public static string OpenFromMenu(SiteClient site, string main, string option)
        {
            Match link = Regex.Match(main, "data-name=\"" + option + "\"[^>]*><a href=\"([^\"]*)\"");
            Assert.True(link.Success, "The main menu has no option " + option);
            return site.Get(SiteClient.OpenedWindows(HttpUtility.HtmlDecode(link.Groups[1].Value))[option]);
        }

        /// <summary>
        /// The text of the PDF at the address, read without the session: an exported file's
        /// address names its company, and one sent to the screen is named as company 1's.
        /// </summary>
        public static string PdfText(string url)
        {
            string file = Path.GetTempFileName();
            new WebClient().DownloadFile(new Uri(new Uri(SiteClient.Site), url.Contains("companyNumber=") ? url : url + "&companyNumber=1"), file);
            var pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + file + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
            string text = pdftotext.StandardOutput.ReadToEnd();
            pdftotext.WaitForExit();
            File.Delete(file);
            return text;
        }

        /// <summary>
        /// Opens the report screen of the menu option from the main menu, runs it with the fields
        /// that fields gives for the screen's page, exported to a file (as PDF, the first format),
        /// and returns the PDF's text.
        /// </summary>
        public static string RunReport(SiteClient site, string option, Func<string, Dictionary<string, string>> fields)
        {
            string screen = OpenScreen(site, option);
            site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string>(fields(screen)) { { "ddlSendTo", "2" } });

            // The report runs on a thread of its own; its progress box opens the report's window
            // when the PDF is written.
            site.WaitForProgress(option, 120, "WindowExecute(", "warning.png");
            Match download = Regex.Match(Regex.Unescape(Regex.Match(site.Html, @"WindowExecute\('[^']*', '((?:[^'\\]|\\.)*)'").Groups[1].Value), @"[^']*Download\.aspx\?[^']*");
            Assert.True(download.Success, site.Html);
            return PdfText(Regex.Unescape(download.Value));
        }

        /// <summary>
        /// A POS report screen prints at once (its lnkPrint, with the fields that fields gives for
        /// the screen's page) and hands the file to the main page: returns the PDF's text.
        /// </summary>
        public static string RunPOSReport(SiteClient site, string option, Func<string, Dictionary<string, string>> fields)
        {
            string screen = OpenScreen(site, option);
            site.PostBack("lnkPrint", fields(screen));
            Match download = Regex.Match(site.Html, @"ReportClose\('([^']*Download\.aspx\?[^']+)'\)");
            Assert.True(download.Success, site.Html);
            return PdfText(Regex.Unescape(download.Groups[1].Value));
        }

        [Fact]
        public void TaxReportRunFromItsScreenIsAPdfOfTheCompanysTaxes()
        {
            // The report is run over the code range the screen offers.
            string text = RunReport(new SiteClient(), "reportFileTaxes", screen => new Dictionary<string, string>
            {
                { "txtTaxFromCode", "" },
                { "txtTaxToCode", HttpUtility.HtmlDecode(Regex.Match(Regex.Match(screen, "<input[^>]*name=\"txtTaxToCode\"[^>]*>").Value, "value=\"([^\"]*)\"").Groups[1].Value) }
            });

            // A row of the report is a tax with one of its rates: its code and designation.
            using (var database = OpenCompany1())
            {
                var tax = database.TaxFees.Join(database.TaxFeeRates, t => t.ID, r => r.TaxFeeID, (t, r) => t).OrderBy(t => t.Code).First();
                Assert.Matches(Regex.Escape(tax.Code) + @"\s+" + Regex.Escape(tax.Designation), text);
            }
        }
    }
}
