/*
 * Holds a service call's outcome: field and value arrays, extra data, a return code, a message and
 * an HTTP status, which defaults to OK.
 */
using System.Web;
using Web.API.Model;

namespace Web.API.Services
{
    public class ServiceResult
    {
        public string[] ResultFields;
        public string[] ResultValues;
        public object DataInfo;
        public ReturnCode ReturnCode = ReturnCode.NotDefined;
        public string ReturnMessage = "";
        public System.Net.HttpStatusCode StatusCode = System.Net.HttpStatusCode.OK;
    }
}
