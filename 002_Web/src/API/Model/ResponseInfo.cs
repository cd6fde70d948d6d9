/*
 * Packs a list of result entries and any data payload into a JSON HTTP response with the given
 * status. If the first result asks for it, the method instead throws an HttpResponseException
 * carrying only that status.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;

namespace Web.API.Model
{
    [Newtonsoft.Json.JsonObject(ItemNullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public class ResponseInfo
    {
        public List<ResultInfo> Results { get; set; }

        public object Data { get; set; }

        public static HttpResponseMessage GetReturn(List<ResultInfo> results, object dataInfo, HttpStatusCode statusCode)
        {
            // Only the first result is checked. An empty list yields null through ?. and falls
            // through to a normal response. A null list makes FirstOrDefault throw
            // ArgumentNullException.
            if (results.FirstOrDefault()?.ReturnCode == ReturnCode.ThrowStausCode)
            {
                throw new HttpResponseException(statusCode);
            }
            else if (results.FirstOrDefault()?.ReturnCode == ReturnCode.NotDefined)
            {
                throw new HttpResponseException(statusCode);
            }

            ResponseInfo resp = new ResponseInfo();
            resp.Results = results;
            resp.Data = dataInfo;

            // The JSON formatter writes dates as yyyy/MM/dd HH:mm:ss, and the status code is
            // applied to the whole message.
            return new HttpResponseMessage(statusCode) { Content = new ObjectContent(resp.GetType(), resp, new System.Net.Http.Formatting.JsonMediaTypeFormatter { SerializerSettings = { DateFormatString = "yyyy/MM/dd HH:mm:ss" } }) };
        }
    }
}
