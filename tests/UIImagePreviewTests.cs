using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The image preview window: a service zone's retail logo, previewed from its edit window (opened
    /// from the main menu), shows the stored picture.
    /// </summary>
    public class UIImagePreviewTests
    {
        [Fact]
        public void ServiceZoneLogoPreviewShowsTheStoredPicture()
        {
            byte[] logo = { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82 };
            var site = new SiteClient();
            string list = ReportTests.OpenScreen(site, "fileServiceZones");
            using (var database = ReportTests.OpenCompany1())
            {
                var zone = database.ServiceZones.OrderBy(z => z.ID).First();
                zone.RetailCompanyLogo = new System.Data.Linq.Binary(logo);
                database.SubmitChanges();
                try
                {
                    Match row = Regex.Match(list, "<tr[^>]*>(?:(?!</tr>).)*>" + Regex.Escape(HttpUtility.HtmlEncode(zone.Designation)) + "<(?:(?!</tr>).)*</tr>", RegexOptions.Singleline);
                    site.PostBack(Regex.Match(row.Value, @"__doPostBack\(&#39;([^&]*lnkSelect)&#39;").Groups[1].Value);
                    site.Get(SiteClient.OpenedWindows(site.Html)["ServiceZoneEdit"]);

                    // The preview button opens the image preview window, whose image is the logo.
                    site.Get(SiteClient.OpenedWindows(HttpUtility.HtmlDecode(site.Html))["ImagePreview"]);
                    string image = HttpUtility.HtmlDecode(Regex.Match(site.Html, "<img id=\"imgPicturePreview\" src=\"([^\"]+)\"").Groups[1].Value);
                    // (read as the client reads every answer: in the UTF-8 that it names)
                    Assert.Equal(Encoding.UTF8.GetString(logo), site.Get(image));
                }
                finally
                {
                    zone.RetailCompanyLogo = null;
                    database.SubmitChanges();
                }
            }
        }
    }
}
