/*
 * Answers a GET for families with a filter bound from the query string. An APISession built from
 * this controller type and the action's access option must be valid first. Services.Files.Families
 * is then queried with the session's company database, and the rows are wrapped in FamiliesRS
 * together with the filter. Exceptions are caught into SetResult, and Response() is returned on
 * every path.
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
    [DescriptionAttr("Families file related methods")]
    [HeaderAttr("Authorization", "Bearer ", "Data.AccessToken.Value")]
    [LicenseAttr(eAPILicense.Files)]
    public class FamiliesController : APIController
    {
        [DescriptionAttr("Get all families")]
        [ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.NotFound, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
        [ReturnTypeAttr(typeof(ResponseInfo), "Data", typeof(FamiliesRS))]
        public HttpResponseMessage Get([FromUri] FamiliesFilter filter)
        {
            try
            {
                // The access option is resolved for this exact method through reflection; null is
                // passed where the write actions of other controllers pass Request.
                APISession session = APISession.Get(GetLicense(GetType()), null, false, GetAccessOption(GetType(), System.Reflection.MethodInfo.GetCurrentMethod()));
                if (!session.IsValid)
                    SetResult(session.GetResponseInfo());
                else
                {
                    var answer = Services.Files.Families.Get(session.CompanyDatabase, filter);
                    // No families matching the filter yields NotFound with ReturnCode.NotDefined
                    // instead of an empty OK list.
                    if (answer.Any())
                        SetResult(ReturnCode.Ok, null, null, null, new FamiliesRS { Families = answer, Filter = filter }, HttpStatusCode.OK);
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
