using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DorneTia;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Budgets, issued from the main menu's budgeting list: the document window that its new
    /// document button opens, its lines, and its close window.
    /// </summary>
    public class TransactionsBudgetsTests
    {
        /// <summary>
        /// An article of company 1 for a test's lines, put in through the data layer as the
        /// company's own default article stands (its family, units and sale taxes).
        /// </summary>
        public static Article NewArticle(DorneTiaDataContext database, string designation)
        {
            Article basis = database.Articles.Single(a => a.ArticleCode == "999999");
            Article article = RulesCompany.Add(database, new Article
            {
                ArticleCode = "T" + (database.Articles.Count() + 1), Designation = designation, IsActive = true, FamilyID = basis.FamilyID,
                SellUnitID = basis.SellUnitID, PurchaseUnitID = basis.PurchaseUnitID, StockUnitID = basis.StockUnitID, ShouldDoStockControl = basis.ShouldDoStockControl
            });
            foreach (ArticleSaleTaxFee tax in database.ArticleSaleTaxFees.Where(t => t.ArticleID == basis.ID).ToList())
                RulesCompany.Add(database, new ArticleSaleTaxFee { ArticleID = article.ID, TaxFeeRateID = tax.TaxFeeRateID, TaxUse = tax.TaxUse });
            return article;
        }

        /// <summary>
        /// Opens a new budget's document window from the budgeting list of the main menu.
        /// </summary>
        public static SiteClient OpenNewBudget()
        {
            var site = new SiteClient();
            ReportTests.OpenScreen(site, "transactionDocumentsIssueOtherBudgeting");
            site.PostBack("wucFileList1$wucButtonInsert$linkButton1");
            site.Get(SiteClient.OpenedWindows(site.Html)["DocumentIssue"]);
            return site;
        }

        /// <summary>
        /// Issues a budget of the lines given (article, quantity, price as typed) and closes it
        /// through its close window; returns the stored document once it is closed.
        /// </summary>
        public static DocumentHeader IssueBudget(DorneTiaDataContext database, params (Article Article, string Quantity, string Price)[] lines)
        {
            SiteClient site = OpenNewBudget();
            foreach (var line in lines)
            {
                site.PostBack("txtArticleCode", new Dictionary<string, string> { { "txtArticleCode", line.Article.ArticleCode } });
                site.PostBack("wucButtonInsertDocumentDetail$linkButton1", new Dictionary<string, string> { { "txtUnitaryPrice", line.Price }, { "txtQuantity", line.Quantity } });
            }
            int id = int.Parse(Regex.Match(site.Url, @"[?&]id=(\d+)").Groups[1].Value);

            // The close window hands its confirmation back to the document window, which closes
            // the document on a thread of its own and shows its progress.
            site.PostBack("wucButtonClose$linkButton1");
            var close = new SiteClient(site);
            close.Get(SiteClient.OpenedWindows(site.Html)["DocumentIssueClose"]);
            close.PostBack("wucButtonConfirm$linkButton1");
            Assert.Contains("ConfirmDocumentCloseWindow()", close.Html);
            site.PostBack("lbConfirmOnCloseWindow");
            var progress = new SiteClient(site);
            progress.WaitForProgress("DocumentIssue", 60, "WindowExecute(");
            return database.DocumentHeaders.Single(dh => dh.ID == id);
        }

        [Fact]
        public void BudgetOfTwoLinesIsNumberedTotalledWithItsTaxesAndListed()
        {
            using (var database = ReportTests.OpenCompany1())
            {
                Article desk = NewArticle(database, "Oak desk"), chair = NewArticle(database, "Desk chair");
                DocumentHeader budget = IssueBudget(database, (desk, "2", "120,00"), (chair, "3", "45,50"));

                // 2 x 120.00 + 3 x 45.50 = 376.50, with the articles' sale tax on it.
                float rate = database.TaxFeeRates.Single(r => r.ID == database.ArticleSaleTaxFees.First(t => t.ArticleID == desk.ID).TaxFeeRateID).Percentage;
                Assert.True(budget.IsClosed);
                Assert.True(budget.DocumentNumberPartNumber > 0);
                Assert.Equal(new[] { 376.50M, decimal.Round(376.50M * (decimal)rate / 100, 2) }, new[] { budget.TotalWithoutTaxesAfterDiscounts, budget.TotalTaxesApplied });
                Assert.Equal(budget.TotalWithoutTaxesAfterDiscounts + budget.TotalTaxesApplied, budget.Total);
                Assert.Equal(new[] { desk.ID, chair.ID }, database.DocumentDetails.Where(dd => dd.DocumentHeaderID == budget.ID).OrderBy(dd => dd.SortOrder).Select(dd => dd.ArticleID));

                // The budgeting list shows it with its number and total.
                string list = ReportTests.OpenScreen(new SiteClient(), "transactionDocumentsIssueOtherBudgeting");
                Assert.Matches(Regex.Escape(">" + budget.DocumentNumber + "<") + @".*>376,50", Regex.Replace(list, @"\s+", " "));
            }
        }

        [Fact]
        public void WindowsWithoutTheirDocumentCloseThemselves()
        {
            // A new session holds no document, and no document has the ID given: each window
            // answers the script that closes it instead of failing.
            var site = new SiteClient();
            StartPathTests.LogIn(site);
            foreach (string window in new[] { "DocumentIssueDocumentDetailComposition.aspx?id=1", "DocumentIssueCloseConfirmValues.aspx?id=999999" })
            {
                Assert.Contains("top.WindowClose('W')", site.Get("MTransactions/" + window + "&jOS=W&jOSP=P"));
            }
        }

        [Fact]
        public void LineWithoutAnArticleIsRefusedWithItsMessage()
        {
            SiteClient site = OpenNewBudget();
            site.PostBack("wucButtonInsertDocumentDetail$linkButton1");
            Assert.Matches("wucMessagePanel1_LabelMessageDiv[^>]*>DocumentIssueDocumentDetailErrorNoArticleDefined<", site.Html);
            Assert.DoesNotContain("lbSelect", site.Html);
        }

        [Fact]
        public void QuantityOfALineImportedFromACsvFileKeepsItsDecimalPoint()
        {
            using (var database = ReportTests.OpenCompany1())
            {
                Article pen = NewArticle(database, "Ink pen"), paper = NewArticle(database, "Paper roll");
                SiteClient site = OpenNewBudget();
                site.PostBack("txtArticleCode", new Dictionary<string, string> { { "txtArticleCode", pen.ArticleCode } });
                site.PostBack("wucButtonInsertDocumentDetail$linkButton1", new Dictionary<string, string> { { "txtUnitaryPrice", "1,00" }, { "txtQuantity", "1" } });
                int id = int.Parse(Regex.Match(site.Url, @"[?&]id=(\d+)").Groups[1].Value);

                // The document window's import file option, with a comma-separated file: code, quantity.
                site.PostBack("ASPxMenu1", new Dictionary<string, string> { { "__EVENTARGUMENT", "transactionDocumentsIssueOtherBudgetingTransactionsImportFile" } });
                var import = new SiteClient(site);
                import.Get(SiteClient.OpenedWindows(site.Html)["DocumentsIssueTransactionsImportFile"]);
                import.PostBack("wucButtonConfirm$linkButton1", null, "fuImportFile", "lines.csv", System.Text.Encoding.UTF8.GetBytes(paper.ArticleCode + ",2.5\r\n"));
                new SiteClient(site).WaitForProgress("DocumentsIssueTransactionsImportFile", 60, "WindowExecute(", "warning.png");

                Assert.Equal(new[] { 2.5 }, database.DocumentDetails.Where(dd => dd.DocumentHeaderID == id && dd.ArticleID == paper.ID).Select(dd => dd.Quantity));
            }
        }

        [Fact]
        public void WindowsOfADocumentOrLineThatIsNotThereClose()
        {
            using (var database = ReportTests.OpenCompany1())
            {
                Article lamp = NewArticle(database, "Floor lamp");
                SiteClient site = OpenNewBudget();
                int noDocument = database.DocumentHeaders.Max(dh => dh.ID) + 1000;
                int noLine = database.DocumentDetails.Select(dd => (int?)dd.ID).Max().GetValueOrDefault() + 1000;
                int lastEvent = database.EventLogs.Select(l => (int?)l.ID).Max() ?? 0;
                foreach (string window in new[]
                {
                    "DocumentIssuePrint.aspx?id=" + noDocument,
                    "DocumentIssueRetemptionAtSourceEdit.aspx?id=" + noDocument,
                    // A new article has no trade agreement with any entity.
                    string.Format("DocumentIssueTradeAgreementInformation.aspx?entityID=1&currencyID={0}&articleId={1}&entityType=1&unitID={2}&pricesIncludeTaxes=false",
                        database.Currencies.First().ID, lamp.ID, lamp.SellUnitID),
                })
                {
                    Assert.Matches(@"(?m)^top\.WindowClose\(''\);", new SiteClient(site).Get("MTransactions/" + window));
                }
                Assert.Contains("parent.HideTaxes(false)", new SiteClient(site).Get("MTransactions/DocumentIssueDocumentDetailTaxes.aspx?id=" + noLine + "&SourceInfo=1"));

                // None of them fails on the way (a failure is logged as a fatal error).
                Assert.False(database.EventLogs.Any(l => l.ID > lastEvent && l.LogType == 90));
            }
        }
    }
}
