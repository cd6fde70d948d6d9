using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// File screens that an unregistered company's licence hides (PMS interfaces to units): the
    /// main menu does not offer them, and each screen opened by its address answers the refusal
    /// that closes its window.
    /// </summary>
    public class FilesPMSInterfacesToUnitsRefusedTests
    {
        [Fact]
        public void ScreensThatTheLicenceHidesAreNotOfferedAndRefuseTheirAddress()
        {
            var site = new SiteClient();
            string main = StartPathTests.LogIn(site);
            string[][] screens =
            {
                new[] { "filePMSInterface", "PMSInterfaceFileList", "PMSInterfaceEdit" },
                new[] { "filePaymentTypes", "PaymentTypeFileList", "PaymentTypeEdit" },
                new[] { "filePeriodicity", "PeriodicityFileList", "PeriodicityEdit" },
                new[] { "filePeripheralsCashDrawers", "PeripheralsCashDrawerFileList", "PeripheralsCashDrawerEdit" },
                new[] { "filePeripheralsPoleDisplays", "PeripheralsPoleDisplayFileList", "PeripheralsPoleDisplayEdit" },
                new[] { "filePeripheralsScales", "PeripheralsScaleFileList", "PeripheralsScaleEdit" },
                new[] { "filePreparationCenter", "PreparationCenterFileList", "PreparationCenterEdit", "PreparationCenterPrinterConfig" },
                new[] { "filePromotions", "PromotionFileList", "PromotionEdit" },
                new[] { "filePublisher", "PublisherFileList", "PublisherEdit" },
                new[] { "fileQuestions", "QuestionFileList", "QuestionEdit" },
                new[] { "fileElectronicDocumentsConfiguration", "SAFEAccountCreation" },
                new[] { "fileSalesPerson", "SalesPersonFileList", "SalesPersonEdit" },
                new[] { "fileSchool", "SchoolFileList", "SchoolEdit" },
                new[] { "fileSettlement", "SettlementFileList", "SettlementEdit", "SettlementEntityList", "SettlementEntityEdit" },
                new[] { "fileTheme", "ThemeFileList", "ThemeEdit" },
                new[] { "fileUnits", "UnitFileList", "UnitEdit" },
                new[] { "fileArticles", "ArticleScaleInfo" },
            };
            foreach (string[] screen in screens)
            {
                Assert.DoesNotContain("data-name=\"" + screen[0] + "\"", main);
                for (int page = 1; page < screen.Length; page++)
                {
                    // The page's first start-up script closes its window.
                    string html = site.Get("MFiles/" + screen[page] + ".aspx");
                    Assert.True(Regex.IsMatch(html, @"//<!\[CDATA\[\s*top\.WindowClose\("), screen[page] + " was not refused");
                }
            }
        }
    }
}
