using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The generic web service (WebServices/Generic.asmx), called by SOAP as an outside program
    /// calls it, with a web-services group and user made through the screens: a user whose
    /// password is wrong is refused with the method's own result; with the right one, a request is
    /// checked against its schema (XSD/) before the licence refuses the method.
    /// </summary>
    public class ServicesGenericTests
    {
        public const string WebServicesPassword = "ws secret";
        private static string webServicesLogin;

        /// <summary>
        /// The login of a user of a web-services group of company 1, both entered once in their
        /// edit windows (user groups and user accounts screens of the main menu).
        /// </summary>
        public static string WebServicesLogin()
        {
            if (webServicesLogin != null)
            {
                return webServicesLogin;
            }
            var site = new SiteClient();
            ReportTests.OpenScreen(site, "fileConfigurationUserGroup");
            site.Get(SiteClient.OpenedWindows(site.PostBack("wucFileList1$wucButtonInsert$linkButton1"))["UserGroupEdit"]);
            string group = "Web services " + DateTime.Now.Ticks % 100000000;
            var fields = new Dictionary<string, string> { { "txtDesignation", group }, { "cbIsActive", "on" }, { "ddlType", "1" }, { "txtMaximumLoginAttempts", "0" },
                { "txtMaximumConcurrentLogin", "0" }, { "txtMinutesToDeleteIdleUsers", "30" }, { "txtPasswordExpirationDays", "" }, { "txtEmail", "" },
                { "txtHourBegin", "00:00" }, { "txtHourEnd", "23:59" } };
            foreach (string day in new[] { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday" })
            {
                fields["cbWeekDay" + day] = "on";
            }
            Assert.Contains("ReloadList()", site.PostBack("wucButtonConfirm$linkButton1", fields));

            ReportTests.OpenFromMenu(site, site.Get("MainPage.aspx"), "fileConfigurationUserAccount");
            string edit = site.Get(SiteClient.OpenedWindows(site.PostBack("wucFileList1$wucButtonInsert$linkButton1"))["UserAccountEdit"]);
            string login = "WS" + DateTime.Now.Ticks % 100000000;
            Assert.Contains("ReloadList()", site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "txtUserName", "Web services " + login },
                { "txtUserLogin", login }, { "txtUserPassword", WebServicesPassword }, { "ddlCulture", "" }, { "txtMaximumDiscountPercentage", "0" }, { "cbIsActive", "on" },
                { "txtSalesPersonCode", "" }, { "ddlUserGroup", Regex.Match(edit, "<option[^>]*value=\"(\\d+)\">" + group + "<").Groups[1].Value } }));
            return webServicesLogin = login;
        }

        /// <summary>
        /// Calls the method of WebServices/Generic.asmx by SOAP with the parameters given (XML
        /// elements) and answers the result, decoded.
        /// </summary>
        public static string Call(string method, string parameters)
        {
            string envelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + "<" + method + " xmlns=\"winmax4\">" + parameters + "</" + method + "></soap:Body></soap:Envelope>";
            var request = (HttpWebRequest)WebRequest.Create(SiteClient.Site + "WebServices/Generic.asmx");
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            request.Headers.Add("SOAPAction", "\"winmax4/" + method + "\"");
            byte[] body = Encoding.UTF8.GetBytes(envelope);
            using (Stream stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                return HttpUtility.HtmlDecode(reader.ReadToEnd());
            }
        }

        /// <summary>
        /// Calls the method as the web-services user of company 1, with the request (XML) in the
        /// parameter named.
        /// </summary>
        public static string CallAsWebServicesUser(string method, string parameter, string request)
        {
            return Call(method, "<CompanyCode>1</CompanyCode><UserLogin>" + WebServicesLogin() + "</UserLogin><UserPassword>" + WebServicesPassword + "</UserPassword><"
                + parameter + ">" + HttpUtility.HtmlEncode(request) + "</" + parameter + ">");
        }

        [Fact]
        public void WarehousesAskedWithAWrongPasswordAreRefusedWithTheMethodsResult()
        {
            string result = Call("GetWarehouses", "<CompanyCode>1</CompanyCode><UserLogin>" + WebServicesLogin() + "</UserLogin><UserPassword>not the password</UserPassword>"
                + "<Winmax4GetWarehousesRQXML />");
            Assert.Contains("<x:GetWarehousesResult xmlns:x='urn:GetWarehousesResult'>", result);
            Assert.Contains("<Code>3</Code>", result);
            Assert.Contains("<Message>WSResultInvalidUserAuthenticationOrAccessDenied", result);
        }

        [Fact]
        public void WarehousesAskedWithARequestAreRefusedByTheLicenceAndACodeThatIsNotANumberByTheSchema()
        {
            string request = "<x:GetWarehousesRQ xmlns:x='urn:GetWarehousesRQ'><Warehouses><Warehouse><Code>{0}</Code></Warehouse></Warehouses></x:GetWarehousesRQ>";
            string result = CallAsWebServicesUser("GetWarehouses", "Winmax4GetWarehousesRQXML", string.Format(request, "1"));
            Assert.Contains("<Code>2</Code>", result);
            Assert.Contains("<Message>WSResultLicenseNotAvailable", result);

            result = CallAsWebServicesUser("GetWarehouses", "Winmax4GetWarehousesRQXML", string.Format(request, "W1"));
            Assert.Contains("<Code>4</Code>", result);
            Assert.Contains("W1", result);
        }

        [Fact]
        public void ARequestedPageSizeOfZeroTakesTheDefaultPageSize()
        {
            var filter = new Web.WebServices.Generic.cFilter { PageSize = 0, PageNumber = 2 };
            filter.UpdatePageInformation(15, 50, 20);
            Assert.Equal(15, filter.PageSize);
            Assert.Equal(2, filter.TotalPages);
            Assert.Equal(2, filter.PageNumber);
        }
    }
}
