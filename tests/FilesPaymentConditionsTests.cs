using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The payment conditions file, run from the main menu: a new payment condition entered in
    /// the window that the list opens is saved and listed; one without its credit days is refused.
    /// </summary>
    public class FilesPaymentConditionsTests
    {
        [Fact]
        public void NewPaymentConditionIsSavedAndListedAndOneWithoutCreditDaysIsRefused()
        {
            var site = new SiteClient();
            string list = ReportTests.OpenScreen(site, "filePaymentConditions");
            string listUrl = site.Url;

            // The list's new-row button asks the main page to open the edit window.
            site.PostBack("wucFileList1$wucButtonInsert$linkButton1");
            string editUrl = SiteClient.OpenedWindows(site.Html)["PaymentConditionEdit"];
            using (var database = ReportTests.OpenCompany1())
            {
                string code = "Z" + (database.PaymentConditions.Count() % 10);
                var fields = new Dictionary<string, string>
                {
                    { "cbIsActive", "on" }, { "txtCode", code }, { "txtDesignation", "Menu payment condition" },
                    { "txtCreditDays", "" }, { "txtCommercialDiscountPercentage", "3" }
                };

                // Without its credit days, the save is refused with the page's message.
                site.Get(editUrl);
                site.PostBack("wucButtonConfirm$linkButton1", fields);
                Assert.Contains("PaymentConditionUpdateError", site.Html);
                Assert.False(database.PaymentConditions.Any(p => p.PaymentConditionCode == code));

                fields["txtCreditDays"] = "45";
                site.Get(editUrl);
                site.PostBack("wucButtonConfirm$linkButton1", fields);
                Assert.DoesNotContain("PaymentConditionUpdateError", site.Html);

                Assert.Contains(">" + code + "<", site.Get(listUrl));
                Assert.Contains("Menu payment condition", site.Html);
                var saved = database.PaymentConditions.Single(p => p.PaymentConditionCode == code);
                Assert.Equal(45, saved.CreditDays);
                Assert.Equal(3f, saved.CommercialDiscountPercentage);
            }
        }
    }
}
