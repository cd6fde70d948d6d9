using System.IO;
using System.Net;
using System.Text;
using System.Web;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The generic web service (WebServices/Generic.asmx), called by SOAP as an outside program
    /// calls it: a user whose password is wrong is refused with the method's own result.
    /// </summary>
    public class ServicesGenericTests
    {
        [Fact]
        public void WarehousesAskedWithAWrongPasswordAreRefusedWithTheMethodsResult()
        {
            StartPathTests.LogIn(new SiteClient());
            string envelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + "<GetWarehouses xmlns=\"winmax4\"><CompanyCode>1</CompanyCode><UserLogin>" + StartPathTests.DefaultLogin + "</UserLogin><UserPassword>not the password</UserPassword>"
                + "<Winmax4GetWarehousesRQXML /></GetWarehouses></soap:Body></soap:Envelope>";
            var request = (HttpWebRequest)WebRequest.Create(SiteClient.Site + "WebServices/Generic.asmx");
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            request.Headers.Add("SOAPAction", "\"winmax4/GetWarehouses\"");
            byte[] body = Encoding.UTF8.GetBytes(envelope);
            using (Stream stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                string result = HttpUtility.HtmlDecode(reader.ReadToEnd());
                Assert.Contains("<x:GetWarehousesResult xmlns:x='urn:GetWarehousesResult'>", result);
                Assert.Contains("<Code>3</Code>", result);
                Assert.Contains("<Message>WSResultInvalidUserAuthenticationOrAccessDenied", result);
            }
        }
    }
}
