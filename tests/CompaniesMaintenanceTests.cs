/*
 * Drives the company maintenance screens through a SiteClient and checks each step in the global
 * database and in the company's own database. OpenNewCompany leaves the client on the new company
 * window and returns the list's address, which the tests reload to find rows by their designation.
 * The first test creates, renames and removes one company with its database; the second posts an
 * unknown country code and checks that no company is stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Company maintenance (companyFiles), from the main menu: a new company is created with its
    /// database, listed, edited, and removed with its database through the remove window.
    /// </summary>
    public class CompaniesMaintenanceTests
    {
        /// <summary>
        /// Opens the new company window from the company list and returns the list's address.
        /// </summary>
        private static string OpenNewCompany(SiteClient site)
        {
            ReportTests.OpenScreen(site, "companyFiles");
            // Read before the postback and the window's Get move the client off the list.
            string list = site.Url;
            site.PostBack("wucFileList1$wucButtonInsert$linkButton1");
            site.Get(SiteClient.OpenedWindows(site.Html)["companyEdit"]);
            return list;
        }

        [Fact]
        public void CompanyIsCreatedWithItsDatabaseListedEditedAndRemoved()
        {
            var site = new SiteClient();
            string list = OpenNewCompany(site);

            // The window proposes the next number and its database name; the database is created
            // and filled by the company database script.
            var fields = FilesTerminalConfigurationTests.FormFields(site.Html);
            // The proposed number makes the designation unique, e.g. txtNumber "7" gives "Branch
            // company 7", so the Single below finds only this company.
            string designation = "Branch company " + fields["txtNumber"];
            fields["txtComercialDesignation"] = designation;
            site.PostBack("wucButtonConfirm$linkButton1", fields);
            Assert.Contains("ReloadList()", site.Html);
            ValleBex.Company company;
            using (var global = ReportTests.OpenGlobal())
            {
                company = global.Companies.Single(c => c.ComercialDesignation == designation);
                Assert.Equal(fields["txtNumber"], company.Number.ToString());
            }
            // The catalog is appended straight after TEST_SQL_SERVER, so that value has to end in
            // a separator.
            string connection = Environment.GetEnvironmentVariable("TEST_SQL_SERVER") + "Initial Catalog=" + company.DatabaseName;
            using (var database = new DorneTia.DorneTiaDataContext(connection))
            {
                Assert.True(database.DatabaseExists());
            }

            // Listed, and edited from the list.
            site.Get(list);
            // The tempered pattern stops at each </tr>, so the match is the single row holding the
            // designation; Singleline lets it run over line breaks.
            Match row = Regex.Match(site.Html, "<tr[^>]*>(?:(?!</tr>).)*" + designation + "(?:(?!</tr>).)*</tr>", RegexOptions.Singleline);
            Assert.True(row.Success, site.Html);
            // The postback target sits between HTML-encoded quotes (&#39;) in the row's
            // __doPostBack call.
            site.PostBack(Regex.Match(row.Value, @"__doPostBack\(&#39;([^&]*lnkSelect)&#39;").Groups[1].Value);
            // From a row, the edit window is keyed CompanyEdit, not companyEdit as for a new
            // company.
            site.Get(SiteClient.OpenedWindows(site.Html)["CompanyEdit"]);
            fields = FilesTerminalConfigurationTests.FormFields(site.Html);
            fields["txtComercialDesignation"] = designation + " renamed";
            site.PostBack("wucButtonConfirm$linkButton1", fields);
            Assert.Contains("RefreshListKeepPage()", site.Html);

            // Removed with its database: the window asks for the code that it shows, then once more.
            site.Get(list);
            row = Regex.Match(site.Html, "<tr[^>]*>(?:(?!</tr>).)*" + designation + " renamed(?:(?!</tr>).)*</tr>", RegexOptions.Singleline);
            string delete = Regex.Match(row.Value, "<input type=\"image\" name=\"([^\"]+)\" src=\"[^\"]*ListDelete").Groups[1].Value;
            // The delete button is an image input, which a browser submits as its name's .x and .y
            // click coordinates, so these two fields with an empty target post it as clicked.
            site.PostBack("", new Dictionary<string, string> { { delete + ".x", "1" }, { delete + ".y", "1" } });
            // The remove window's key carries the company ID.
            Assert.True(SiteClient.OpenedWindows(site.Html).ContainsKey("companyRemove" + company.ID), row.Value + "\n=====\n" + site.Html); site.Get(SiteClient.OpenedWindows(site.Html)["companyRemove" + company.ID]);
            Assert.Contains(designation + " renamed", site.Html);
            var remove = new Dictionary<string, string>
            {
                { "cbRemoveDatabase", "on" },
                { "txtCompanyRemoveConfirmationCode", Regex.Match(site.Html, @"CompanyRemoveConfirmationCodeMessage (\d+)").Groups[1].Value }
            };
            site.PostBack("wucButtonYes$linkButton1", remove);
            Assert.Contains("CompanyRemoveSecondConfirmation", site.Html);
            // The second confirmation posts the same fields again, with cbRemoveDatabase still on.
            site.PostBack("lbConfirmRemove", remove);
            Assert.Contains("RefreshListKeepPage()", site.Html);
            using (var global = ReportTests.OpenGlobal())
            {
                Assert.False(global.Companies.Any(c => c.ID == company.ID));
            }
            using (var database = new DorneTia.DorneTiaDataContext(connection))
            {
                // Checked on the same connection string as after creation, so it shows the catalog
                // itself is gone.
                Assert.False(database.DatabaseExists());
            }
        }

        [Fact]
        public void CompanyWithAnUnknownCountryCodeIsRefusedWithItsMessage()
        {
            var site = new SiteClient();
            OpenNewCompany(site);
            var fields = FilesTerminalConfigurationTests.FormFields(site.Html);
            fields["txtComercialDesignation"] = "Company of no country";
            // QQ is a code the test expects to be absent from the countries.
            fields["txtCountryCode"] = "QQ";
            site.PostBack("wucButtonConfirm$linkButton1", fields);
            Assert.Contains("CompanyInvalidCountryCode", site.Html);
            using (var global = ReportTests.OpenGlobal())
            {
                Assert.False(global.Companies.Any(c => c.ComercialDesignation == "Company of no country"));
            }
        }
    }
}
