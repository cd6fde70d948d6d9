using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Transaction screens that an unregistered company's licence hides (payments, receipts,
    /// current accounts, inventory, internal requisitions, orders in standby, settlements, and
    /// the sales article totals report, whose menu group the licence hides): the main menu does
    /// not offer them, and each screen refuses its address with the script that closes its window.
    /// Their windows, which no option checks, and the report are built: without a session they
    /// answer that it was lost, as every page does.
    /// </summary>
    public class TransactionsScreensRefusedTests
    {
        [Fact]
        public void ScreensThatTheLicenceHidesAreNotOfferedAndRefuseTheirAddress()
        {
            var site = new SiteClient();
            string main = StartPathTests.LogIn(site);
            string[][] screens =
            {
                new[] { "transactionDocumentPayment", "DocumentPayment" },
                new[] { "transactionReceiptPayment", "ReceiptPayment" },
                new[] { "transactionEntityCurrentAccount", "EntityCurrentAccountList", "EntityCurrentAccountEdit" },
                new[] { "transactionInventory", "InventoryList", "InventoryEdit" },
                new[] { "transactionInternalRequisitionsToProcess", "InternalRequisitionsToProcess" },
                new[] { "transactionOrderDocumentsInStandby", "OrderDocumentsInStandby" },
                new[] { "transactionSettlementProcess", "SettlementProcess" },
                new[] { "reportTransactionsSalesArticleTotals" },
            };
            foreach (string[] screen in screens)
            {
                Assert.DoesNotContain("data-name=\"" + screen[0] + "\"", main);
                for (int page = 1; page < screen.Length; page++)
                {
                    string html = site.Get("MTransactions/" + screen[page] + ".aspx");
                    Assert.True(Regex.IsMatch(html, @"//<!\[CDATA\[\s*top\.WindowClose\("), screen[page] + " was not refused");
                }
            }

            string[] windows =
            {
                "DocumentPaymentList", "DocumentPaymentDocumentRemarks", "DocumentPaymentPaymentOrderPrint", "DocumentPaymentPrintLetterEntityInfo",
                "EntityCurrentAccountPrint", "EntityCurrentAccountRelatedDocuments", "InventoryInsert", "InventoryEditInsertArticles",
                "InventoryEditInventoryDetailBatch", "InventoryEditInventoryDetailSerialNumber", "InventoryEditImportFile",
                "InternalRequisitionsCreatedDocuments", "OrderDocumentsInStandbyAuthorizationDescription", "SettlementProcessingList",
                "SettlementProcessedDocuments", "DocumentIssueExportFile", "DocumentIssueImportAutomatic", "DocumentIssueImportAutomaticPreview",
                "DocumentIssueImportCSV", "DocumentIssueImportContinuous", "DocumentIssueImportDocuments", "DocumentIssueImportDocumentsGroup",
                "DocumentIssueImportDocumentsPreview", "DocumentIssueImportFile", "DocumentIssueImportOrders", "DocumentIssueImportStock",
                "DocumentIssueImportStockPreview", "DocumentIssueImportXML",
            };
            foreach (string window in windows.Select(w => "MTransactions/" + w).Concat(new[] { "MReports/Transactions/SalesArticleTotals" }))
            {
                Assert.Contains("top.document.location.href=top.document.location.href", new SiteClient().Get(window + ".aspx"));
            }
        }
    }
}
