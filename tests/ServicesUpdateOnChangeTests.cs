using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A code typed on a screen fills its designation through the look-up web service
    /// (wsUpdateOnChange.asmx), called as the script that the page registers calls it.
    /// </summary>
    public class ServicesUpdateOnChangeTests
    {
        [Fact]
        public void WarehouseCodeTypedOnAServiceZoneFillsItsDesignationAndAnUnknownCodeIsRefused()
        {
            var site = new SiteClient();
            ReportTests.OpenScreen(site, "fileServiceZones");
            string html = site.Get(SiteClient.OpenedWindows(site.PostBack("wucFileList1$wucButtonInsert$linkButton1"))["ServiceZoneEdit"]);

            // The warehouse code's box calls the service's method through the proxy that the page loads.
            Assert.Contains("onchange=\"GetWarehouseDesignationFromCodelblWarehouseDesignation(this)\"", html);
            Assert.Contains("Web.WebServices.wsUpdateOnChange.GetWarehouseDesignationFromCode(codeObj.value,\"\"", html);
            string service = Regex.Match(html, "<script src=\"([^\"]*wsUpdateOnChange\\.asmx)/js(?:debug)?\"").Groups[1].Value;
            Assert.Contains("'GetWarehouseDesignationFromCode'", site.Get(service + "/js"));

            // The proxy posts the code typed and the custom query; the answer is the designation.
            using (var database = ReportTests.OpenCompany1())
            {
                DorneTia.Warehouse warehouse = database.Warehouses.OrderBy(w => w.WarehouseCode).First();
                Assert.Equal("{\"d\":\"" + warehouse.Designation + "\"}", site.PostJson(service + "/GetWarehouseDesignationFromCode", "{\"Code\":\"" + warehouse.WarehouseCode + "\",\"CustomQuery\":\"\"}"));
            }

            // An unknown code ends in an error, which the page's OnError handler takes.
            Exception refused = Assert.ThrowsAny<Exception>(() => site.PostJson(service + "/GetWarehouseDesignationFromCode", "{\"Code\":\"99999\",\"CustomQuery\":\"\"}"));
            Assert.StartsWith("500 ", refused.Message);
        }
    }
}
