using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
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
        /// Opens the report screen of the menu option from the main menu, runs it with the fields
        /// that fields gives for the screen's page, exported to a file (as PDF, the first format),
        /// and returns the PDF's text.
        /// </summary>
        public static string RunReport(SiteClient site, string option, Func<string, Dictionary<string, string>> fields)
        {
            string main = StartPathTests.LogIn(site);
            Match link = Regex.Match(main, "data-name=\"" + option + "\"[^>]*><a href=\"([^\"]*)\"");
            Assert.True(link.Success, "The main menu has no option " + option);
            string screen = site.Get(SiteClient.OpenedWindows(HttpUtility.HtmlDecode(link.Groups[1].Value))[option]);
            site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string>(fields(screen)) { { "ddlSendTo", "2" } });

            // The report runs on a thread of its own; its progress box opens the report's window
            // when the PDF is written.
            site.Get("ProgressBox.aspx?jOS=" + option + "ProgressWindowID&jOSP=" + option);
            for (int i = 0; i < 120 && !site.Html.Contains("WindowExecute(") && !site.Html.Contains("warning.png"); i++)
            {
                Thread.Sleep(1000);
                site.PostBack("lnkRefresh");
            }
            Match download = Regex.Match(Regex.Unescape(Regex.Match(site.Html, @"WindowExecute\('[^']*', '((?:[^'\\]|\\.)*)'").Groups[1].Value), @"[^']*Download\.aspx\?[^']*");
            Assert.True(download.Success, site.Html);

            // An exported file's address names its company, so it is read without the session.
            string file = Path.GetTempFileName();
            new WebClient().DownloadFile(new Uri(new Uri(SiteClient.Site), Regex.Unescape(download.Value)), file);
            var pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + file + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
            string text = pdftotext.StandardOutput.ReadToEnd();
            pdftotext.WaitForExit();
            File.Delete(file);
            return text;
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
            string server = Environment.GetEnvironmentVariable("TEST_SQL_SERVER");
            using (var global = new ValleBex.ValleBexDataContext(server + "Initial Catalog=Global"))
            using (var database = new DorneTia.DorneTiaDataContext(server + "Initial Catalog=" + global.Companies.Single(c => c.Number == 1).DatabaseName))
            {
                var tax = database.TaxFees.Join(database.TaxFeeRates, t => t.ID, r => r.TaxFeeID, (t, r) => t).OrderBy(t => t.Code).First();
                Assert.Matches(Regex.Escape(tax.Code) + @"\s+" + Regex.Escape(tax.Designation), text);
            }
        }
    }
}
