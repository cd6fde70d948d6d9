/*
 * Issues a two-line budget through the site, then drives the document print screen to preview only
 * that budget as a PDF and reads the PDF's text. The screen's confirm button asks for a
 * confirmation first, and that confirmation's post back starts the print. The print shows its
 * progress, and the progress page ends with a script that holds the download link of the PDF.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using DorneTia;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Document print, opened from the main menu: the closed documents of a type, serial, dates
    /// and numbers are printed, here as one PDF.
    /// </summary>
    public class TransactionsDocumentPrintTests
    {
        [Fact]
        public void BudgetPrintedFromDocumentPrintIsAPdfOfItsLinesAndTotal()
        {
            using (var database = ReportTests.OpenCompany1())
            {
                Article lamp = TransactionsBudgetsTests.NewArticle(database, "Desk lamp"), shelf = TransactionsBudgetsTests.NewArticle(database, "Wall shelf");
                DocumentHeader budget = TransactionsBudgetsTests.IssueBudget(database, (lamp, "4", "12,25"), (shelf, "1", "80,00"));

                // The budget's type, its day and its number only, previewed as a PDF.
                var site = new SiteClient();
                string screen = ReportTests.OpenScreen(site, "transactionDocumentPrint");
                site.PostBack("txtDocumentType", new Dictionary<string, string> { { "txtDocumentType", budget.DocumentType.Code } });
                // The from date as the screen fills it in is used as both ends of the range, so
                // the budget issued just before must carry that day.
                string day = Regex.Match(screen, "name=\"txtFromDate\" value=\"([^\"]*)\"").Groups[1].Value;
                var fields = new Dictionary<string, string>
                {
                    { "txtFromDate", day }, { "txtToDate", day }, { "cbPrintPreview", "on" },
                    { "txtDocumentFromNumber", budget.DocumentNumberPartNumber.ToString() }, { "txtDocumentToNumber", budget.DocumentNumberPartNumber.ToString() }
                };
                site.PostBack("wucButtonConfirm$linkButton1", fields);
                Assert.Contains("TransactionDocumentPrintConfirmation", site.Html);
                // The same fields go with the confirmation's post back as with the first confirm.
                site.PostBack("lbConfirmDocumentPrint", fields);

                site.WaitForProgress("transactionDocumentPrint", 60, "WindowExecute(", "warning.png");
                // Regex.Unescape turns the script's escaped characters back into plain ones. The
                // link is then taken up to the next quote.
                Match download = Regex.Match(Regex.Unescape(site.Html), @"[^']*Download\.aspx\?[^']*");
                Assert.True(download.Success, site.Html);
                string text = ReportTests.PdfText(download.Value);

                Assert.Contains(budget.DocumentNumber, text);
                // The PDF writes numbers with a decimal comma, so 4 x 12,25 shows as 49,00. The
                // ".*" skips whatever columns stand between the quantity and the price.
                Assert.Matches(Regex.Escape(lamp.ArticleCode) + @"\s+Desk lamp\s+4,00.*12,25\s+49,00", text);
                Assert.Matches(Regex.Escape(shelf.ArticleCode) + @"\s+Wall shelf\s+1,00.*80,00\s+80,00", text);
                // The stored total is formatted with two decimals and a point, and the point is
                // turned into a comma to match the PDF. For example, 158.67 becomes "158,67".
                Assert.Matches(@"DocumentIssueDocumentTotal\s+" + budget.Total.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).Replace(".", ","), text);
            }
        }
    }
}
