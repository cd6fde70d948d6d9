/*
 * Opens the tax exemption reasons list and the edit window of its new-row button. A reason with an
 * empty designation is posted first, expecting the SAF-T designation error and an unchanged row
 * count. Then a reason with a lower-case SAF-T code and a tick-based designation is posted,
 * expecting it stored upper-cased and shown in the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The tax exemption reasons file, opened from the main menu: a reason entered in its edit
    /// window is saved and listed, and one with no designation is refused.
    /// </summary>
    public class FilesTaxExemptionReasonsTests
    {
        [Fact]
        public void TaxExemptionReasonEnteredInItsWindowIsListedAndOneWithoutDesignationIsRefused()
        {
            var site = new SiteClient();
            ReportTests.OpenScreen(site, "fileTaxExemptionReasons");
            string list = site.Url;
            site.PostBack("wucFileList1$wucButtonInsert$linkButton1");
            string edit = SiteClient.OpenedWindows(site.Html)["TaxExemptionReasonEdit"];
            // Ticks make the designation unlikely to repeat across runs, so the Single lookup
            // below finds one row.
            string designation = "Artigo 9 " + DateTime.Now.Ticks;

            using (var database = ReportTests.OpenCompany1())
            {
                int count = database.TaxExemptionReasons.Count();
                site.Get(edit);
                site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "cbIsActive", "on" }, { "txtSAFTCode", "M07" }, { "txtDesignation", "" } });
                Assert.Contains("TaxExemptionReasonDesignationIsInvalidInvalidAccordingToSAFT", site.Html);
                Assert.Equal(count, database.TaxExemptionReasons.Count());

                // The second confirm follows the refused one without a new Get of the edit window.
                site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "cbIsActive", "on" }, { "txtSAFTCode", "m07" }, { "txtDesignation", designation } });
                Assert.Equal("M07", database.TaxExemptionReasons.Single(t => t.Designation == designation).SAFTCode);
            }

            Assert.Contains(designation, site.Get(list));
        }
    }
}
