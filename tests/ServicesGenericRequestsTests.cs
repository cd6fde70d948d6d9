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
        [Fact]
        public void RequestsAreCheckedAgainstTheirSchemasBeforeTheLicenceRefuses()
        {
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
                string result = ServicesGenericTests.CallAsWebServicesUser(method[0], method[1], string.Format(request, "1"));
                Assert.Contains("<Message>WSResultLicenseNotAvailable", result);

                result = ServicesGenericTests.CallAsWebServicesUser(method[0], method[1], string.Format(request, "one"));
                Assert.Contains("<Code>4</Code>", result);
                Assert.Contains("is invalid according to its datatype", result);
            }
        }
    }
}
