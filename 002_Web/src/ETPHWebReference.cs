/*
 * A SOAP client for the ETPH web service, using document-literal messages over HTTP. The
 * constructor points the client at the address held in the "ETPHAddress" setting. Each remote
 * operation packs its arguments into an object array and hands it to Invoke. For operations that
 * return something, Invoke yields an array whose first element is the response string, and that
 * string is written back through the ref parameter. The two licence methods throw a WebException
 * with ProtocolError status without sending any request.
 */
using System;
using System.Net;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace Web.ETPHWebReference
{
    /// <summary>
    /// SOAP client of the ETPH service, at the address of the "ETPHAddress" setting. The licence
    /// operations are refused here: a licence or hard key is never obtained from the service.
    /// </summary>
    [WebServiceBinding(Name = "Service1Soap", Namespace = Service1.ServiceNamespace)]
    public class Service1 : SoapHttpClientProtocol
    {
        public const string ServiceNamespace = "http://tempuri.org/";

        public Service1()
        {
            // The address is read once, when the client is built, so a changed setting only
            // reaches clients created afterwards.
            this.Url = Global.GetConfigAppSettings("ETPHAddress");
        }

        public string GetLicenseKey(string SerialNumber, string HardKey)
        {
            // The exception is thrown before any network traffic, and the arguments are ignored.
            // Because this WebException constructor sets no response, callers that catch it find
            // Response null and can only test Status for ProtocolError.
            throw new WebException("The licence service refused the request.", WebExceptionStatus.ProtocolError);
        }

        public string GetHardkey(string SerialNumber, string HardKey, string Hash)
        {
            // This behaves like GetLicenseKey: all three arguments are ignored and nothing is
            // sent.
            throw new WebException("The licence service refused the request.", WebExceptionStatus.ProtocolError);
        }

        [SoapDocumentMethod(ServiceNamespace + "KeepAlive", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void KeepAlive(string RQXML, string Hash)
        {
            // Invoke finds the proxy method by the name given here, so the string must stay equal
            // to the C# method name. The call has no output, so the returned array is discarded. A
            // SOAP fault from the service comes back from Invoke as a SoapException.
            this.Invoke("KeepAlive", new object[] { RQXML, Hash });
        }

        [SoapDocumentMethod(ServiceNamespace + "GetDocumentTypeHash", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void GetDocumentTypeHash(string RQXML, string Hash, ref string RSXML)
        {
            // Under the Wrapped parameter style, the parameter names become the XML element names
            // of the request. Renaming RQXML, Hash or RSXML therefore changes the message on the
            // wire. The caller's incoming RSXML is sent as a third argument, and the first result
            // element then overwrites it.
            RSXML = (string)this.Invoke("GetDocumentTypeHash", new object[] { RQXML, Hash, RSXML })[0];
        }

        [SoapDocumentMethod(ServiceNamespace + "GetCompanyInformation", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void GetCompanyInformation(string RQXML, string Hash, ref string RSXML)
        {
            RSXML = (string)this.Invoke("GetCompanyInformation", new object[] { RQXML, Hash, RSXML })[0];
        }

        [SoapDocumentMethod(ServiceNamespace + "GetElectronicDocumentsPacks", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void GetElectronicDocumentsPacks(string RQXML, string Hash, ref string RSXML)
        {
            RSXML = (string)this.Invoke("GetElectronicDocumentsPacks", new object[] { RQXML, Hash, RSXML })[0];
        }

        [SoapDocumentMethod(ServiceNamespace + "ElectronicDocumentsUpdateBalance", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void ElectronicDocumentsUpdateBalance(string RQXML, string Hash, ref string RSXML)
        {
            RSXML = (string)this.Invoke("ElectronicDocumentsUpdateBalance", new object[] { RQXML, Hash, RSXML })[0];
        }

        [SoapDocumentMethod(ServiceNamespace + "ElectronicDocumentsBuyPack", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void ElectronicDocumentsBuyPack(string RQXML, string Hash, ref string RSXML)
        {
            RSXML = (string)this.Invoke("ElectronicDocumentsBuyPack", new object[] { RQXML, Hash, RSXML })[0];
        }

        [SoapDocumentMethod(ServiceNamespace + "ElectronicDocumentsReload", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void ElectronicDocumentsReload(string RQXML, string Hash, ref string RSXML)
        {
            RSXML = (string)this.Invoke("ElectronicDocumentsReload", new object[] { RQXML, Hash, RSXML })[0];
        }

        [SoapDocumentMethod(ServiceNamespace + "ElectronicPaymentsGenerateOfflineReference", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void ElectronicPaymentsGenerateOfflineReference(string RQContent, string Hash, ref string RSContent)
        {
            // The payment operations follow the same pattern as the document operations, but their
            // elements are named RQContent and RSContent rather than RQXML and RSXML.
            RSContent = (string)this.Invoke("ElectronicPaymentsGenerateOfflineReference", new object[] { RQContent, Hash, RSContent })[0];
        }

        [SoapDocumentMethod(ServiceNamespace + "ElectronicPaymentsGenerateOnlineReference", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void ElectronicPaymentsGenerateOnlineReference(string RQContent, string Hash, ref string RSContent)
        {
            RSContent = (string)this.Invoke("ElectronicPaymentsGenerateOnlineReference", new object[] { RQContent, Hash, RSContent })[0];
        }

        [SoapDocumentMethod(ServiceNamespace + "ElectronicPaymentsGetPayments", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void ElectronicPaymentsGetPayments(string RQContent, string Hash, ref string RSContent)
        {
            RSContent = (string)this.Invoke("ElectronicPaymentsGetPayments", new object[] { RQContent, Hash, RSContent })[0];
        }

        [SoapDocumentMethod(ServiceNamespace + "ElectronicPaymentsRequestMBWay", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void ElectronicPaymentsRequestMBWay(string RQContent, string Hash, ref string RSContent)
        {
            // The MBWay request returns its outcome through RSContent, just as the state query
            // below does.
            RSContent = (string)this.Invoke("ElectronicPaymentsRequestMBWay", new object[] { RQContent, Hash, RSContent })[0];
        }

        [SoapDocumentMethod(ServiceNamespace + "ElectronicPaymentsGetMBWayState", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void ElectronicPaymentsGetMBWayState(string RQContent, string Hash, ref string RSContent)
        {
            RSContent = (string)this.Invoke("ElectronicPaymentsGetMBWayState", new object[] { RQContent, Hash, RSContent })[0];
        }
    }
}
