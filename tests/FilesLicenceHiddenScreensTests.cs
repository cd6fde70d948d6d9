using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// File screens that company 1's licence hides (dimensions, discount policies, education areas,
    /// electronic documents and payments, entities, families, fire reasons, idioms, label and menu
    /// templates, menus): the main menu does not offer them, and opened by their address they answer
    /// the refusal, the script that closes their window.
    /// </summary>
    public class FilesLicenceHiddenScreensTests
    {
        private static readonly Dictionary<string, string> Screens = new Dictionary<string, string>
        {
            { "fileDimensions", "MFiles/DimensionFileList.aspx" },
            { "fileDiscountPolicies", "MFiles/DiscountPolicyEdit.aspx" },
            { "fileEducationArea", "MFiles/EducationAreaFileList.aspx" },
            { "fileElectronicDocumentsConfiguration", "MFiles/ElectronicDocumentsEdit.aspx" },
            { "fileElectronicPaymentsConfiguration", "MFiles/ElectronicPaymentsEdit.aspx" },
            { "fileEntity", "MFiles/EntityFileList.aspx" },
            { "fileFamilies", "MFiles/FamilyEdit.aspx" },
            { "fileFireReasons", "MFiles/FireReasonFileList.aspx" },
            { "fileIdioms", "MFiles/IdiomFileList.aspx" },
            { "fileLabelTemplate", "MFiles/LabelTemplateFileList.aspx" },
            { "fileMenus", "MFiles/MenuFileList.aspx" },
            { "fileMenusTemplate", "MFiles/MenuTemplateFileList.aspx" }
        };

        [Fact]
        public void HiddenScreensAreNotOfferedAndRefuseWhenOpenedByTheirAddress()
        {
            var site = new SiteClient();
            string main = StartPathTests.LogIn(site);

            foreach (var screen in Screens)
            {
                Assert.DoesNotContain("data-name=\"" + screen.Key + "\"", main);

                // The refusal is the close script that the page registers first; the page's own
                // escape-key script names the same call only inside a handler.
                string html = site.Get(screen.Value + "?jOS=Hidden&jOSP=");
                Assert.True(Regex.IsMatch(html, @"(^|\n)top\.WindowClose\('Hidden'\);"), screen.Value + ": " + html);
            }
        }
    }
}
