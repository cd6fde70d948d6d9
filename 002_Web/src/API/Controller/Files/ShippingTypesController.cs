/*
 * Answers a GET for shipping types with a filter bound from the query string. An APISession built
 * from this controller type and the action's access option must be valid first.
 * Services.Files.ShippingTypes is then queried with the session's company database, and rows are
 * returned in ShippingTypesRS with the filter. Any exception goes to SetResult, and every path
 * returns Response().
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
    [DescriptionAttr("Shipping types file related methods")]
    [HeaderAttr("Authorization", "Bearer ", "Data.AccessToken.Value")]
    [LicenseAttr(eAPILicense.Files)]
    public class ShippingTypesController : APIController
    {
        [DescriptionAttr("Get all shipping types")]
        [ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.NotFound, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
        [ReturnTypeAttr(typeof(ResponseInfo), "Data", typeof(ShippingTypesRS))]
        public HttpResponseMessage Get([FromUri] ShippingTypesFilter filter)
        {
            try
            {
                // The access option is resolved for this exact action through reflection; the
                // request argument is passed as null, as in most read actions here.
                APISession session = APISession.Get(GetLicense(GetType()), null, false, GetAccessOption(GetType(), System.Reflection.MethodInfo.GetCurrentMethod()));
                if (!session.IsValid)
                    SetResult(session.GetResponseInfo());
                else
                {
                    var answer = Services.Files.ShippingTypes.Get(session.CompanyDatabase, filter);
                    // No shipping types for the filter results in NotFound with
                    // ReturnCode.NotDefined instead of an empty OK list.
                    if (answer.Any())
                        SetResult(ReturnCode.Ok, null, null, null, new ShippingTypesRS { ShippingTypes = answer, Filter = filter }, HttpStatusCode.OK);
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
