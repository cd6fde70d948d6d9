/*
 * Checks that screens hidden by company 1's licence stay out of reach. A single logged-in
 * session's main page must name none of their menu options, and every page that each option owns
 * must answer a direct request with the script that closes its window. The option-to-pages table
 * here is joined with the table that ReportTests keeps, so both sets are walked in one loop over
 * the same session. Each page's address is built from its table entry and given a fixed window
 * name, which the expected close call must repeat.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// File and utility screens that company 1's licence hides: the main menu does not offer their
    /// options, and each screen opened by its address answers the refusal, the script that closes
    /// its window (a page named without its folder is in MFiles).
    /// </summary>
    public class FilesLicenceHiddenScreensTests
    {
        /// <summary>
        /// Keys are menu option names, as the main page marks them with data-name. Values are page
        /// paths without the .aspx extension: they are relative to the site root when they hold a
        /// slash and to MFiles otherwise. An option may own several pages, and each one is
        /// requested and checked on its own.
        /// </summary>
        private static readonly Dictionary<string, string[]> Screens = new Dictionary<string, string[]>
        {
            { "fileAccountingInterfaceExport", new[] { "AccountingInterfaceExport" } },
            { "fileArticles", new[] { "ArticleScaleInfo", "ArticleFileList", "ArticleEntityList", "ArticleExtrasAndHoldsSelection", "DescriptiveSelection" } },
            { "fileAutomaticInventory", new[] { "AutomaticInventoryWarehouses" } },
            { "fileCategories", new[] { "CategoryEdit" } },
            { "fileDimensions", new[] { "DimensionFileList" } },
            { "fileDiscountPolicies", new[] { "DiscountPolicyEdit" } },
            { "fileEducationArea", new[] { "EducationAreaFileList" } },
            { "fileElectronicDocumentsConfiguration", new[] { "ElectronicDocumentsEdit", "SAFEAccountCreation" } },
            { "fileElectronicPaymentsConfiguration", new[] { "ElectronicPaymentsEdit" } },
            { "fileEntity", new[] { "EntityFileList" } },
            { "fileFamilies", new[] { "FamilyEdit", "FamilyFileList" } },
            { "fileFireReasons", new[] { "FireReasonFileList" } },
            { "fileIdioms", new[] { "IdiomFileList" } },
            { "fileMenus", new[] { "MenuFileList" } },
            { "fileMenusTemplate", new[] { "MenuTemplateFileList" } },
            { "filePaymentTypes", new[] { "PaymentTypeFileList", "PaymentTypeEdit" } },
            { "filePeriodicity", new[] { "PeriodicityFileList", "PeriodicityEdit" } },
            { "filePeripheralsCashDrawers", new[] { "PeripheralsCashDrawerFileList", "PeripheralsCashDrawerEdit" } },
            { "filePeripheralsPoleDisplays", new[] { "PeripheralsPoleDisplayFileList", "PeripheralsPoleDisplayEdit" } },
            { "filePeripheralsScales", new[] { "PeripheralsScaleFileList", "PeripheralsScaleEdit" } },
            { "filePMSInterface", new[] { "PMSInterfaceFileList", "PMSInterfaceEdit" } },
            { "filePreparationCenter", new[] { "PreparationCenterFileList", "PreparationCenterEdit", "PreparationCenterPrinterConfig" } },
            { "filePromotions", new[] { "PromotionFileList", "PromotionEdit" } },
            { "filePublisher", new[] { "PublisherFileList", "PublisherEdit" } },
            { "fileQuestions", new[] { "QuestionFileList", "QuestionEdit" } },
            { "fileSalesPerson", new[] { "SalesPersonFileList", "SalesPersonEdit" } },
            { "fileSchool", new[] { "SchoolFileList", "SchoolEdit" } },
            { "fileSettlement", new[] { "SettlementFileList", "SettlementEdit", "SettlementEntityList", "SettlementEntityEdit" } },
            { "fileTheme", new[] { "ThemeFileList", "ThemeEdit" } },
            { "fileUnits", new[] { "UnitFileList", "UnitEdit" } },
            { "utilsAccountingInterfaceLog", new[] { "LanriVik/AccountingInterfaceList", "LanriVik/AccountingInterfaceDelete" } },
            { "utilsArticlesLabels", new[] { "LanriVik/ArticlesLabels" } },
            { "utilsArticlesRecalculateStock", new[] { "LanriVik/ArticlesRecalculateStock" } },
            { "utilsArticlesRecalculateTotals", new[] { "LanriVik/ArticlesRecalculateTotals" } },
            { "utilsCapeVerdeDocumentsCommunication", new[] { "LanriVik/CapeVerdeDocumentsCommunication" } },
            { "utilsDigitalArchive", new[] { "LanriVik/DigitalArchive", "LanriVik/DigitalArchiveDetails", "LanriVik/DigitalArchiveDetailsDelete" } },
            { "utilsElectronicDocuments", new[] { "LanriVik/ElectronicDocuments", "LanriVik/ElectronicDocumentsDetails", "LanriVik/ElectronicDocumentsPacks" } },
            { "utilsEntityRecalculateBalance", new[] { "LanriVik/EntityRecalculateBalance" } },
            { "utilsExportInventoryFile", new[] { "LanriVik/ExportInventory" } },
            { "utilsExportInventoryLog", new[] { "LanriVik/ExportInventoryList", "LanriVik/ExportInventoryDelete" } },
            { "utilsExportInventoryFileCV", new[] { "LanriVik/ExportInventoryCV" } },
            { "utilsExportInventoryLogCV", new[] { "LanriVik/ExportInventoryListCV" } },
            { "utilsGenerateSEPAFile", new[] { "LanriVik/GenerateSEPAFile" } }
        };

        [Fact]
        public void HiddenScreensAreNotOfferedAndRefuseWhenOpenedByTheirAddress()
        {
            var site = new SiteClient();
            // The main page's markup is read once here and then searched for every option below.
            string main = StartPathTests.LogIn(site);

            // Concat keeps duplicates, so an option listed in both tables is simply checked twice.
            foreach (var screen in Screens.Concat(ReportTests.LicenceHiddenScreens))
            {
                // The attribute is matched with both quotes, so an option whose name merely starts
                // with this key does not count as offered.
                Assert.DoesNotContain("data-name=\"" + screen.Key + "\"", main);
                // Every page is requested through the same logged-in client.
                foreach (string page in screen.Value)
                {
                    // The refusal is the close script that the page registers first; the page's own
                    // escape-key script names the same call only inside a handler.
                    string html = site.Get((page.Contains("/") ? "" : "MFiles/") + page + ".aspx?jOS=Hidden&jOSP=");
                    // The pattern needs the call at the very start of the response or right after
                    // a line break, so an indented or inline mention does not satisfy it. The
                    // failure message carries the page path and its whole response.
                    Assert.True(Regex.IsMatch(html, @"(^|\n)top\.WindowClose\('Hidden'\);"), page + ": " + html);
                }
            }
        }
    }
}
