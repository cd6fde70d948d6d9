using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The generic web service's methods that check their request against its schema themselves
    /// (XSD/*RQ.xsd), called by SOAP by a web-services user made through the screens: a request
    /// that the method reads passes the check and meets the licence's refusal; one whose number
    /// is not a number gets the invalid schema answer.
    /// </summary>
    public class ServicesGenericRequestsTests
    {
        static string Call(string method, string parameter, string login, string xml)
        {
            string envelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + "<" + method + " xmlns=\"winmax4\"><CompanyCode>1</CompanyCode><UserLogin>" + login + "</UserLogin><UserPassword>secret</UserPassword>"
                + "<" + parameter + ">" + HttpUtility.HtmlEncode(xml) + "</" + parameter + "></" + method + "></soap:Body></soap:Envelope>";
            var request = (HttpWebRequest)WebRequest.Create(SiteClient.Site + "WebServices/Generic.asmx");
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            request.Headers.Add("SOAPAction", "\"winmax4/" + method + "\"");
            byte[] body = Encoding.UTF8.GetBytes(envelope);
            using (Stream stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
                return HttpUtility.HtmlDecode(reader.ReadToEnd());
        }

        [Fact]
        public void RequestsAreCheckedAgainstTheirSchemasBeforeTheLicenceRefuses()
        {
            var site = new SiteClient();
            ReportTests.OpenScreen(site, "fileConfigurationUserGroup");
            site.PostBack("wucFileList1$wucButtonInsert$linkButton1");
            site.Get(SiteClient.OpenedWindows(site.Html)["UserGroupEdit"]);
            string designation = "Web services " + DateTime.Now.Ticks % 100000000;
            var fields = new Dictionary<string, string> { { "txtDesignation", designation }, { "cbIsActive", "on" }, { "ddlType", "1" },
                { "txtMaximumLoginAttempts", "3" }, { "txtMaximumConcurrentLogin", "2" }, { "txtMinutesToDeleteIdleUsers", "30" },
                { "txtPasswordExpirationDays", "" }, { "txtEmail", "" }, { "txtHourBegin", "00:00" }, { "txtHourEnd", "23:59" } };
            foreach (string day in new[] { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday" }) fields["cbWeekDay" + day] = "on";
            site.PostBack("wucButtonConfirm$linkButton1", fields);
            int group;
            using (var database = ReportTests.OpenCompany1()) group = database.UserGroups.Single(g => g.Designation == designation).ID;

            ReportTests.OpenScreen(site, "fileConfigurationUserAccount");
            site.PostBack("wucFileList1$wucButtonInsert$linkButton1");
            site.Get(SiteClient.OpenedWindows(site.Html)["UserAccountEdit"]);
            string login = "WS" + DateTime.Now.Ticks % 100000000;
            site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "txtUserName", login }, { "txtUserLogin", login },
                { "txtUserPassword", "secret" }, { "ddlUserGroup", group.ToString() }, { "ddlCulture", "" }, { "txtMaximumDiscountPercentage", "0" },
                { "cbIsActive", "on" }, { "txtSalesPersonCode", "" } });
            Assert.Contains("ReloadList()", site.Html);

            // Method, its request parameter, the schema's root element, and the request's content
            // around a value that the method reads as a number.
            var methods = new[] {
                new[] { "GetDateOfFirstDocumentNotLiquidated", "RequestXML", "GetDateOfFirstDocumentNotLiquidatedRQ", "<EntityCode>1</EntityCode><WarehouseCode>{0}</WarehouseCode>" },
                new[] { "DocumentInfo", "Winmax4DocumentInfoRQXML", "DocumentInfoRQ", "<DocumentTypeCode>FT</DocumentTypeCode><EntityCode>{0}</EntityCode>" },
                new[] { "DocumentPrint", "Peltetor4DocumentPrintRQXML", "DocumentPrintRQ", "<DocumentTypeCode>FT</DocumentTypeCode><DocumentYear>{0}</DocumentYear>" },
                new[] { "DocumentDelete", "Peltetor4DocumentDeleteRQXML", "DocumentDeleteRQ", "<DocumentTypeCode>FT</DocumentTypeCode><DocumentNumberPartNumber>{0}</DocumentNumberPartNumber>" },
                new[] { "GetArticles", "Winmax4ArticleRQXML", "ArticlesRQ", "<GetStocks><Warehouses><WarehouseCode>{0}</WarehouseCode></Warehouses></GetStocks>" },
                new[] { "UpdateDocumentInfo", "Winmax4UpdateDocumentInfoRQXML", "UpdateDocumentInfoRQ", "<EntityCode>{0}</EntityCode><Header><PaymentConditionCode /></Header>" },
                new[] { "GetDocumentDetails", "Winmax4GetDocumentDetailsRQXML", "GetDocumentDetailsRQ", "<Filter><PageSize>{0}</PageSize></Filter>" },
                new[] { "SignAndStorePDF", "Winmax4SignAndStorePDFRQXML", "SignAndStorePDFRQ", "<SerializedFileContent>JVBERi0=</SerializedFileContent><ExternalIdentification>E1</ExternalIdentification>"
                    + "<ContentInformation><DocumentDate>2024-01-31T00:00:00</DocumentDate><DocumentTotal>{0}</DocumentTotal></ContentInformation>" },
                new[] { "GetEntityCurrentAccount", "Winmax4EntityCurrentAccountRQXML", "EntityCurrentAccountRQ", "<EntityCode>{0}</EntityCode>" } };
            foreach (string[] method in methods)
            {
                string request = "<x:" + method[2] + " xmlns:x='urn:" + method[2] + "'>" + method[3] + "</x:" + method[2] + ">";
                string result = Call(method[0], method[1], login, string.Format(request, "1"));
                Assert.Contains("<Message>WSResultLicenseNotAvailable", result);

                result = Call(method[0], method[1], login, string.Format(request, "one"));
                Assert.Contains("<Code>4</Code>", result);
                Assert.Contains("is invalid according to its datatype", result);
            }
        }
    }
}
