/*
 * Answers a GET for payment conditions filtered from the query string. An APISession from this
 * controller type and the action's access option gates the call. When that session is valid,
 * Services.Files.PaymentConditions reads the session's company database. Rows are wrapped in
 * PaymentConditionsRS along with the filter, while exceptions go to SetResult, and the method
 * always returns Response().
 */
#region Using Directives

using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using Web.API.Controller.Files;
using Web.API.Docs;
using Web.API.Helper;
using Web.API.Model;
using Web.API.Model.Files;
using static Web.API.Helper.APISession;

#endregion

namespace Web.API.Controller.Files
{
    [JwtAuthentication]
    [DescriptionAttr("Payment condition file related methods")]
    [HeaderAttr("Authorization", "Bearer ", "Data.AccessToken.Value")]
    [LicenseAttr(eAPILicense.Files)]
    public class PaymentConditionsController : APIController
    {
        [DescriptionAttr("Get all payment conditions")]
        [ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.NotFound, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
        [ReturnTypeAttr(typeof(ResponseInfo), "Data", typeof(PaymentConditionsRS))]
        public HttpResponseMessage Get([FromUri] PaymentConditionsFilter filter)
        {
            try
            {
                // When the session is not valid, its own response info becomes the result and no
                // database query is made; null is passed in place of the request.
                APISession session = APISession.Get(GetLicense(GetType()), null, false, GetAccessOption(GetType(), System.Reflection.MethodInfo.GetCurrentMethod()));
                if (!session.IsValid)
                    SetResult(session.GetResponseInfo());
                else
                {
                    var answer = Services.Files.PaymentConditions.Get(session.CompanyDatabase, filter);
                    // At least one payment condition gives OK with the list and echoed filter;
                    // zero gives NotFound with no data.
                    if (answer.Any())
                        SetResult(ReturnCode.Ok, null, null, null, new PaymentConditionsRS { PaymentConditions = answer, Filter = filter }, HttpStatusCode.OK);
                    else
                        SetResult(ReturnCode.NotDefined, null, null, null, null, HttpStatusCode.NotFound);
                }
            }
            catch (System.Exception e)
            {
                SetResult(e);
            }
            return Response();
        }
    }
}
