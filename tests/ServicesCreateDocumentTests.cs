using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Web;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The generic web service's CreateDocument, called by SOAP by a web services user made from
    /// the main menu (user groups, user accounts): the document is checked against XSD/Document.xsd
    /// before the licence, so a document that passes gets the licence's refusal and one whose
    /// terminal code is not a number gets the schema's own answer.
    /// </summary>
    public class ServicesCreateDocumentTests
    {
        [Fact]
        public void DocumentThatPassesItsSchemaMeetsTheLicenceAndOneWithATextTerminalCodeIsRefusedByTheSchema()
        {
            var site = new SiteClient();
            string designation = "WS " + DateTime.Now.Ticks % 100000000;
            ReportTests.OpenScreen(site, "fileConfigurationUserGroup");
            site.PostBack("wucFileList1$wucButtonInsert$linkButton1");
            site.Get(SiteClient.OpenedWindows(site.Html)["UserGroupEdit"]);
            var days = new[] { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday" }.ToDictionary(d => "cbWeekDay" + d, d => "on");
            var groupFields = new Dictionary<string, string>(days) { { "txtDesignation", designation }, { "cbIsActive", "on" }, { "ddlType", "1" },
                { "txtMaximumLoginAttempts", "3" }, { "txtMaximumConcurrentLogin", "2" }, { "txtMinutesToDeleteIdleUsers", "30" }, { "txtPasswordExpirationDays", "" },
                { "txtEmail", "" }, { "txtHourBegin", "00:00" }, { "txtHourEnd", "23:59" } };
            site.PostBack("wucButtonConfirm$linkButton1", groupFields);

            string login = "WS" + DateTime.Now.Ticks % 100000000;
            using (var database = ReportTests.OpenCompany1())
            {
                int group = database.UserGroups.Single(g => g.Designation == designation).ID;
                ReportTests.OpenScreen(site, "fileConfigurationUserAccount");
                site.PostBack("wucFileList1$wucButtonInsert$linkButton1");
                site.Get(SiteClient.OpenedWindows(site.Html)["UserAccountEdit"]);
                site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "txtUserName", login }, { "txtUserLogin", login },
                    { "txtUserPassword", "secret" }, { "ddlUserGroup", group.ToString() }, { "ddlCulture", "" }, { "txtMaximumDiscountPercentage", "0" },
                    { "cbIsActive", "on" }, { "txtSalesPersonCode", "" } });
                Assert.True(database.UserAccounts.Any(u => u.UserLogin == login));
            }

            string document = "<x:Winmax4Document xmlns:x='urn:Winmax4Document'><Header><TerminalConfigurationCode>{0}</TerminalConfigurationCode>"
                + "<DocumentTypeCode>ORC</DocumentTypeCode><DocumentDate>2024-05-06T10:00:00</DocumentDate><IsPOS>0</IsPOS></Header>"
                + "<Details><Detail><ArticleCode>1</ArticleCode><Quantity>2.5</Quantity><UnitaryPriceBeforeDiscounts>10.00</UnitaryPriceBeforeDiscounts></Detail></Details></x:Winmax4Document>";
            Assert.Contains("WSResultLicenseNotAvailable", CreateDocument(login, string.Format(document, "1")));
            string refused = CreateDocument(login, string.Format(document, "one"));
            Assert.Contains("TerminalConfigurationCode", refused);
            Assert.DoesNotContain("WSResultLicenseNotAvailable", refused);
        }

        /// <summary>
        /// Calls CreateDocument for company 1 and returns its SOAP answer.
        /// </summary>
        static string CreateDocument(string login, string document)
        {
            string envelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + "<CreateDocument xmlns=\"winmax4\"><CompanyCode>1</CompanyCode><UserLogin>" + login + "</UserLogin><UserPassword>secret</UserPassword>"
                + "<Winmax4DocumentXML>" + SecurityElement.Escape(document) + "</Winmax4DocumentXML><ReturnCreatedDocumentXML>false</ReturnCreatedDocumentXML>"
                + "</CreateDocument></soap:Body></soap:Envelope>";
            var request = (HttpWebRequest)WebRequest.Create(SiteClient.Site + "WebServices/Generic.asmx");
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            request.Headers.Add("SOAPAction", "\"winmax4/CreateDocument\"");
            byte[] body = Encoding.UTF8.GetBytes(envelope);
            using (Stream stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                return HttpUtility.HtmlDecode(reader.ReadToEnd());
            }
        }
    }
}
