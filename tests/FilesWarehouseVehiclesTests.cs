using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The vehicles of a warehouse, from the warehouses screen of company 1's menu: the warehouse
    /// window's vehicles button opens their list, a new vehicle entered in its edit window is
    /// listed there, and confirming the warehouse saves the vehicle with it.
    /// </summary>
    public class FilesWarehouseVehiclesTests
    {
        [Fact]
        public void VehicleEnteredFromTheWarehouseWindowIsListedAndSavedWithTheWarehouse()
        {
            var site = new SiteClient();
            string list = ReportTests.OpenScreen(site, "fileWarehouses");
            site.PostBack(Regex.Match(list, @"__doPostBack\(&#39;([^&]*lnkSelect)&#39;").Groups[1].Value);
            string edit = site.Get(SiteClient.OpenedWindows(site.Html)["WarehouseEdit"]);
            site.PostBack("wucButtonVehicles$linkButton1", FilesTerminalConfigurationTests.FormFields(edit));
            edit = site.Html;
            var window = new SiteClient(site);
            window.Get(SiteClient.OpenedWindows(edit)["WarehouseVehicles"]);
            string vehiclesUrl = window.Url;
            window.Get(SiteClient.OpenedWindows(window.PostBack("wucFileList1$wucButtonInsert$linkButton1"))["WarehouseVehicleEdit"]);

            var fields = FilesTerminalConfigurationTests.FormFields(window.Html);
            string plate = "AA-" + DateTime.Now.Ticks % 100000;
            fields["txtVehicleLicensePlate"] = plate;
            fields["txtLoadLocation"] = "Porto";
            Assert.Contains("ReloadList()", window.PostBack("wucButtonConfirm$linkButton1", fields));
            Assert.Contains(plate, window.Get(vehiclesUrl));

            // Back in the warehouse's window, which stayed open behind the list: confirm.
            Assert.Contains("RefreshListKeepPage", site.PostBack("wucButtonConfirm$linkButton1", FilesTerminalConfigurationTests.FormFields(edit)));
            using (var database = ReportTests.OpenCompany1())
            {
                Assert.Equal("Porto", database.WarehouseVehicles.Single(v => v.VehicleLicensePlate == plate).LoadLocation);
            }
        }
    }
}
