using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using DorneTia;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The document type and service zone report screens, run from the main menu as a PDF that
    /// shows company 1's default rows.
    /// </summary>
    public class ReportsMenuFilesDocumentTypeServiceZoneTests
    {
        [Fact]
        public void DocumentTypeReportShowsTheChosenDocumentType()
        {
            // The first document type that the screen lists, as "code - designation".
            Match option = null;
            string text = ReportTests.RunReport(new SiteClient(), "reportFileDocumentsType", screen =>
            {
                option = Regex.Match(Regex.Match(screen, "<select[^>]*name=\"ddlDocumentType\"[^>]*>(.*?)</select>", RegexOptions.Singleline).Groups[1].Value, "<option[^>]*value=\"([^\"]*)\"[^>]*>([^<]*)</option>");
                return new Dictionary<string, string> { { "ddlDocumentType", HttpUtility.HtmlDecode(option.Groups[1].Value) } };
            });

            Assert.True(option.Success);
            string code = HttpUtility.HtmlDecode(option.Groups[1].Value);
            string designation = HttpUtility.HtmlDecode(option.Groups[2].Value).Substring(code.Length + 3);
            Assert.Matches(Regex.Escape(code) + @"\s+" + Regex.Escape(designation), text);
        }

        [Fact]
        public void ServiceZoneReportShowsTheServiceZoneWithItsWarehouse()
        {
            // Company 1 is made on the first log in, with its default service zone.
            using (var database = ReportTests.OpenCompany1())
            {
                ServiceZone zone = database.ServiceZones.OrderBy(z => z.Code).First();
                string warehouse = database.Warehouses.Single(w => w.ID == zone.WarehouseID).WarehouseCode.ToString();

                string text = ReportTests.RunReport(new SiteClient(), "reportFileServiceZones", screen => new Dictionary<string, string>
                {
                    { "txtServiceZoneFromCode", zone.Code.ToString() },
                    { "txtServiceZoneToCode", zone.Code.ToString() }
                });

                Assert.Matches(zone.Code + @"\s+" + Regex.Escape(zone.Designation) + @"\s+" + Regex.Escape(warehouse), text);
            }
        }
    }
}
