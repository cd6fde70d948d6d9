/*
 * Exposes list, create, update and delete actions for entities, and all four share one shape. Each
 * opens an APISession from the controller type and the action's access option, stops with the
 * session's own response info if it is not valid, and otherwise calls the matching
 * Services.Files.Entities method with the session's company database. Get wraps its rows in
 * EntitiesRS and answers NotFound when there are none, while the write actions hand the service
 * answer straight to SetResult. Each action hands any exception to SetResult and returns through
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
    [DescriptionAttr("Entities file related methods")]
    [HeaderAttr("Authorization", "Bearer ", "Data.AccessToken.Value")]
    [LicenseAttr(eAPILicense.Files)]
    public class EntitiesController : APIController
    {
        [DescriptionAttr("Get all entities")]
        [ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.NotFound, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
        [ReturnTypeAttr(typeof(ResponseInfo), "Data", typeof(EntitiesRS))]
        public HttpResponseMessage Get([FromUri] EntitiesFilter filter)
        {
            try
            {
                // This read passes null as the second argument, where the write actions below pass
                // Request.
                APISession session = APISession.Get(GetLicense(GetType()), null, false, GetAccessOption(GetType(), System.Reflection.MethodInfo.GetCurrentMethod()));
                if (!session.IsValid)
                    SetResult(session.GetResponseInfo());
                else
                {
                    var answer = Services.Files.Entities.Get(session.CompanyDatabase, filter);
                    // At least one entity gives OK with the list and the echoed filter; none gives
                    // NotFound with no data.
                    if (answer.Any())
                        SetResult(ReturnCode.Ok, null, null, null, new EntitiesRS { Entities = answer, Filter = filter }, HttpStatusCode.OK);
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

        [DescriptionAttr("Create a new entity")]
        [ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
        [ReturnTypeAttr(typeof(ResponseInfo), "Data", typeof(EntityRS))]
        public HttpResponseMessage Post([FromBody] EntityRQ entity)
        {
            try
            {
                // The body check runs before APISession.Get, so a missing body never reaches the
                // session lookup or the service.
                if (entity != null)
                {
                    APISession session = APISession.Get(GetLicense(GetType()), Request, false, GetAccessOption(GetType(), System.Reflection.MethodInfo.GetCurrentMethod()));
                    if (!session.IsValid)
                        SetResult(session.GetResponseInfo());
                    else
                    {
                        // Create is given the session's Company in addition to its database, which
                        // Get and Delete do not receive.
                        var answer = Services.Files.Entities.Create(session.CompanyDatabase, session.Company, entity);
                        // The service answer goes to SetResult unchanged, so the status and
                        // payload come from what Create produced, with no Any() check as in Get.
                        SetResult(answer);
                    }
                }
            }
            catch (System.Exception e)
            {
                SetResult(e);
            }
            return Response();

        }

        [DescriptionAttr("Update an existing entity")]
        [ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.NotFound, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
        [ReturnTypeAttr(typeof(ResponseInfo), "Data", typeof(EntityRS))]
        public HttpResponseMessage Put(int id, [FromBody]EntityRQ entity)
        {
            try
            {
                // A null body is answered with BadRequest before any session is opened.
                if (entity != null)
                {
                    APISession session = APISession.Get(GetLicense(GetType()), Request, false, GetAccessOption(GetType(), System.Reflection.MethodInfo.GetCurrentMethod()));
                    if (!session.IsValid)
                        SetResult(session.GetResponseInfo());
                    else
                    {
                        // The id comes from the URI as a separate argument and is passed to Update
                        // alongside the body and the session's Company.
                        var answer = Services.Files.Entities.Update(session.CompanyDatabase, session.Company, id, entity);
                        SetResult(answer);
                    }
                }
                else
                    SetResult(ReturnCode.NotDefined, null, null, null, null, HttpStatusCode.BadRequest);
            }
            catch (System.Exception e)
            {
                SetResult(e);
            }
            return Response();

        }

        [DescriptionAttr("Delete entity with a specific ID")]
        [ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.NotFound, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
        [ReturnTypeAttr(typeof(ResponseInfo), "Data", typeof(EntityRS))]
        public HttpResponseMessage Delete(int id)
        {
            try
            {
                // Delete reads no body, so the session check is the only gate before the service
                // runs with the database and id.
                APISession session = APISession.Get(GetLicense(GetType()), Request, false, GetAccessOption(GetType(), System.Reflection.MethodInfo.GetCurrentMethod()));
                if (!session.IsValid)
                    SetResult(session.GetResponseInfo());
                else
                {
                    var answer = Services.Files.Entities.Delete(session.CompanyDatabase, id);
                    SetResult(answer);
                }
            }
            catch (System.Exception e)
            {
                // Whether it comes from the session lookup or the service call, the exception is
                // handed to SetResult, and the method still returns through Response() below.
                SetResult(e);
            }
            return Response();
        }
    }
}
