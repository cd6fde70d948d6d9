/*
 * Answers a GET for document types with an optional filter bound from the query string. An
 * APISession is built from this controller type and this action's access option. When the session
 * is valid, Services.Files.DocumentTypes is queried against the session's company database. Any
 * rows are returned in a DocumentTypesRS together with the filter that produced them. Every path,
 * including an exception, ends at Response().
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
    [DescriptionAttr("Document types file related methods")]
    [HeaderAttr("Authorization", "Bearer ", "Data.AccessToken.Value")]
    [LicenseAttr(eAPILicense.Files)]
    public class DocumentTypesController : APIController
    {
        [DescriptionAttr("Get all document types")]
        [ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.NotFound, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
        [ReturnTypeAttr(typeof(ResponseInfo), "Data", typeof(DocumentTypesRS))]
        public HttpResponseMessage Get([FromUri] DocumentTypesFilter filter)
        {
            try
            {
                // GetCurrentMethod resolves to this Get action, so the access option is looked up
                // for it specifically; the request argument is passed as null here.
                APISession session = APISession.Get(GetLicense(GetType()), null, false, GetAccessOption(GetType(), System.Reflection.MethodInfo.GetCurrentMethod()));
                if (!session.IsValid)
                    SetResult(session.GetResponseInfo());
                else
                {
                    var answer = Services.Files.DocumentTypes.Get(session.CompanyDatabase, filter);
                    // An empty result is answered with ReturnCode.NotDefined and NotFound rather
                    // than an OK carrying no rows.
                    if (answer.Any())
                        SetResult(ReturnCode.Ok, null, null, null, new DocumentTypesRS { DocumentTypes = answer, Filter = filter }, HttpStatusCode.OK);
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
