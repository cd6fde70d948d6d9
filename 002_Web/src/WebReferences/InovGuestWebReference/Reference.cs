// Client of the outside InovGuest hotel (PMS) web service (ASMX, SOAP 1.1), at the address of the PMS interface's WebserviceURL.
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace Web.InovGuestWebReference
{
    /// <summary>
    /// SOAP client of the service's "Generic" endpoint. Each call posts the login, the password
    /// and, where the operation takes one, the request XML, and gives back the response XML as the
    /// service sends it. The caller sets Url before calling; a service that doesn't answer, or
    /// answers with a fault, raises the exception of the failed call (WebException, SoapException).
    /// </summary>
    [WebServiceBinding(Name = "GenericSoap", Namespace = Generic.ServiceNamespace)]
    public class Generic : SoapHttpClientProtocol
    {
        /// <summary>
        /// The namespace of the service's elements and the prefix of each SOAP action below. For
        /// example, GetAppDate's action is this value followed by "GetAppDate".
        /// </summary>
        public const string ServiceNamespace = "http://tempuri.org/";

        /// <summary>
        /// Document/literal wrapped: the request is one element named after the operation, holding
        /// Login and Password as child elements in the namespace above.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "GetAppDate", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetAppDate(string Login, string Password)
        {
            // Invoke returns the response's values in order; element 0 is the operation's result,
            // cast to string as sent.
            return (string)this.Invoke("GetAppDate", new object[] { Login, Password })[0];
        }

        [SoapDocumentMethod(ServiceNamespace + "GetTransactionInfo", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetTransactionInfo(string Login, string Password)
        {
            // Same call shape as GetAppDate: login and password only, with the result string as
            // returned.
            return (string)this.Invoke("GetTransactionInfo", new object[] { Login, Password })[0];
        }

        [SoapDocumentMethod(ServiceNamespace + "GetVersion", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetVersion(string Login, string Password)
        {
            // Takes login and password only, like the two calls above.
            return (string)this.Invoke("GetVersion", new object[] { Login, Password })[0];
        }

        /// <summary>
        /// The operations from here on add RQXML, a request XML passed as a string. It is
        /// serialized as escaped text inside the SOAP body, not as child elements.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "InsertGuestTransaction", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string InsertGuestTransaction(string Login, string Password, string RQXML)
        {
            // The response XML comes back as a string and is left to the caller to parse.
            return (string)this.Invoke("InsertGuestTransaction", new object[] { Login, Password, RQXML })[0];
        }

        [SoapDocumentMethod(ServiceNamespace + "GetGuestList", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetGuestList(string Login, string Password, string RQXML)
        {
            // Takes the same three arguments as InsertGuestTransaction; only the action and
            // element names differ.
            return (string)this.Invoke("GetGuestList", new object[] { Login, Password, RQXML })[0];
        }

        [SoapDocumentMethod(ServiceNamespace + "CanDeleteDocument", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string CanDeleteDocument(string Login, string Password, string RQXML)
        {
            // The answer comes back in the result string like the other calls; no boolean is taken
            // from it here.
            return (string)this.Invoke("CanDeleteDocument", new object[] { Login, Password, RQXML })[0];
        }

        [SoapDocumentMethod(ServiceNamespace + "GetFolioNumberBasedOnCardInfo", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetFolioNumberBasedOnCardInfo(string Login, string Password, string RQXML)
        {
            // Login, password and request XML, answered by one result string.
            return (string)this.Invoke("GetFolioNumberBasedOnCardInfo", new object[] { Login, Password, RQXML })[0];
        }

        [SoapDocumentMethod(ServiceNamespace + "GetGuestsInPeriod", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetGuestsInPeriod(string Login, string Password, string RQXML)
        {
            // Same three-argument shape: login, password and request XML.
            return (string)this.Invoke("GetGuestsInPeriod", new object[] { Login, Password, RQXML })[0];
        }

        [SoapDocumentMethod(ServiceNamespace + "GetReservationBalance", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetReservationBalance(string Login, string Password, string RQXML)
        {
            // The last of the three-argument calls, with the same wrapped literal call as the
            // others.
            return (string)this.Invoke("GetReservationBalance", new object[] { Login, Password, RQXML })[0];
        }
    }
}
