using Xunit;

namespace Tests
{
    /// <summary>
    /// The generic web service's CreateDocument, called by SOAP by a web-services user made from
    /// the main menu (user groups, user accounts): the document is checked against XSD/Document.xsd
    /// before the licence, so a document that passes gets the licence's refusal and one whose
    /// terminal code is not a number gets the schema's own answer.
    /// </summary>
    public class ServicesCreateDocumentTests
    {
        [Fact]
        public void DocumentThatPassesItsSchemaMeetsTheLicenceAndOneWithATextTerminalCodeIsRefusedByTheSchema()
        {
            string document = "<x:Winmax4Document xmlns:x='urn:Winmax4Document'><Header><TerminalConfigurationCode>{0}</TerminalConfigurationCode>"
                + "<DocumentTypeCode>ORC</DocumentTypeCode><DocumentDate>2024-05-06T10:00:00</DocumentDate><IsPOS>0</IsPOS></Header>"
                + "<Details><Detail><ArticleCode>1</ArticleCode><Quantity>2.5</Quantity><UnitaryPriceBeforeDiscounts>10.00</UnitaryPriceBeforeDiscounts></Detail></Details></x:Winmax4Document>";
            Assert.Contains("WSResultLicenseNotAvailable", ServicesGenericTests.CallAsWebServicesUser("CreateDocument", "Winmax4DocumentXML", string.Format(document, "1")));
            string refused = ServicesGenericTests.CallAsWebServicesUser("CreateDocument", "Winmax4DocumentXML", string.Format(document, "one"));
            Assert.Contains("TerminalConfigurationCode", refused);
            Assert.DoesNotContain("WSResultLicenseNotAvailable", refused);
        }
    }
}
