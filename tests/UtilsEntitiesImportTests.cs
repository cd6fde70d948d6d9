/*
 * Uploads a semicolon-separated entities file through the import screen and checks the rows it
 * creates in company 1's database. ImportEntities picks codes above the highest stored one, posts
 * the CSV with the confirm postback, and waits for the import's progress window to end before
 * returning, so a caller such as the export test can read or export the entities right away. The
 * zip test builds its upload in a temporary folder and sends the archive the same way.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The entities import (utilsImportExportEntitiesImport), opened from the main menu: a CSV file
    /// uploaded through the screen's file field creates its customer and supplier.
    /// </summary>
    public class UtilsEntitiesImportTests
    {
        /// <summary>
        /// Imports through the import screen a customer and a supplier with new codes and returns
        /// the codes.
        /// </summary>
        public static int[] ImportEntities(SiteClient site)
        {
            int code;
            using (var database = ReportTests.OpenCompany1())
            {
                // Codes follow the highest stored entity code, so both rows are new: with 41 the
                // highest, the customer gets 42 and the supplier 43; an empty table gives a null
                // maximum, read as 0, so 1 and 2.
                code = (database.Entities.Select(e => (int?)e.Code).Max() ?? 0) + 1;
            }
            // The first line names the separator and the second the columns; each row's type
            // column says Customer or Supplier.
            string csv = "sep=;\nCode;Name;Type;TaxPayerID;Address;ZipCode;Location;Country\n"
                + code + ";Customer " + code + ";Customer;123456789;Rua A;1000-001;Lisboa;PT\n"
                + (code + 1) + ";Supplier " + (code + 1) + ";Supplier;200000004;Rua B;4000-001;Porto;PT\n";
            ReportTests.OpenScreen(site, "utilsImportExportEntitiesImport");
            // The file travels with the confirm postback itself, under the field fuImportFile,
            // with encoding 0.
            site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "ddlEncoding", "0" } }, "fuImportFile", "entities.csv", Encoding.UTF8.GetBytes(csv));
            // Returning only after the progress window ends lets the caller find the entities
            // already stored.
            UtilsArticlesImportTests.WaitForProgress(site, "utilsImportExportEntitiesImport");
            return new[] { code, code + 1 };
        }

        [Fact]
        public void EntitiesOfAnUploadedCsvFileAreCreatedWithTheirTypeAndTaxPayerID()
        {
            int[] codes = ImportEntities(new SiteClient());

            using (var database = ReportTests.OpenCompany1())
            {
                // Ordering by code puts the customer first, since its code is one lower than the
                // supplier's.
                var entities = database.Entities.Where(e => codes.Contains(e.Code)).OrderBy(e => e.Code).ToList();
                Assert.Equal(2, entities.Count);
                Assert.Equal("Customer " + codes[0], entities[0].Name);
                Assert.Equal((byte)Web.eEntityType.Customer, entities[0].EntityType);
                Assert.Equal("123456789", entities[0].TaxPayerID);
                Assert.Equal((byte)Web.eEntityType.Supplier, entities[1].EntityType);
                Assert.Equal("200000004", entities[1].TaxPayerID);
            }
        }

        [Fact]
        public void EntityOfAnUploadedZipFileWithItsCsvFileInAFolderIsCreated()
        {
            int code;
            using (var database = ReportTests.OpenCompany1())
            {
                code = (database.Entities.Select(e => (int?)e.Code).Max() ?? 0) + 1;
            }
            // The CSV file is zipped inside a folder, as zipping a folder leaves it.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string csvFullFilename = Path.Combine(folder, "entities.csv");
            File.WriteAllText(csvFullFilename, "sep=;\nCode;Name;Type;TaxPayerID;Address;ZipCode;Location;Country\n"
                + code + ";Customer " + code + ";Customer;123456789;Rua A;1000-001;Lisboa;PT\n");
            // The archive entry sits under a folder name; the temporary folder is deleted only
            // after the archive's bytes are read into memory.
            byte[] zip = File.ReadAllBytes(Web.ZipTools.Compress(csvFullFilename, "entities/entities.csv"));
            Directory.Delete(folder, true);

            var site = new SiteClient();
            ReportTests.OpenScreen(site, "utilsImportExportEntitiesImport");
            // The same upload as the CSV case, except that the file name ends in .zip.
            site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "ddlEncoding", "0" } }, "fuImportFile", "entities.zip", zip);
            UtilsArticlesImportTests.WaitForProgress(site, "utilsImportExportEntitiesImport");

            using (var database = ReportTests.OpenCompany1())
            {
                Assert.Equal("Customer " + code, database.Entities.Single(e => e.Code == code).Name);
            }
        }
    }
}
