/*
 * Answers a GET for payment types with a filter bound from the query string. It follows the same
 * session-then-query shape as the other Files controllers. Unlike most of them, it passes the live
 * Request to APISession.Get and gives the service the company number and session path as well as
 * the company database. Rows go back in PaymentTypesRS with the filter, and every path returns
 * Response().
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
    [DescriptionAttr("Payment types file related methods")]
    [HeaderAttr("Authorization", "Bearer ", "Data.AccessToken.Value")]
    [LicenseAttr(eAPILicense.Files)]
    public class PaymentTypesController : APIController
    {
        [DescriptionAttr("Get all payment types")]
        [ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.NotFound, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
        [ReturnTypeAttr(typeof(ResponseInfo), "Data", typeof(PaymentTypesRS))]
        public HttpResponseMessage Get([FromUri] PaymentTypesFilter filter)
        {
            try
            {
                // Request is passed here, where the other read actions in these controllers pass
                // null.
                APISession session = APISession.Get(GetLicense(GetType()), Request, false, GetAccessOption(GetType(), System.Reflection.MethodInfo.GetCurrentMethod()));
                if (!session.IsValid)
                    SetResult(session.GetResponseInfo());
                else
                {
                    // The service receives session.Company.Number and session.Path in addition to
                    // the database and filter, so it depends on a session whose Company is set.
                    var answer = Services.Files.PaymentTypes.Get(session.CompanyDatabase, session.Company.Number, filter, session.Path);
                    // Any() decides between OK with the list and NotFound with
                    // ReturnCode.NotDefined.
                    if (answer.Any())
                        SetResult(ReturnCode.Ok, null, null, null, new PaymentTypesRS { PaymentTypes = answer, Filter = filter }, HttpStatusCode.OK);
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
