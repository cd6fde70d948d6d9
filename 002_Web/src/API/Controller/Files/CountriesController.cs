/*
 * Serves a read-only list of countries. The GET action validates an API session built from the
 * controller's license and the method's access option, then queries the Countries service with the
 * caller's filter. A non-empty result is returned as 200 in CountriesRS along with that filter, an
 * empty one as NotDefined with 404, and an invalid session gets the session's own response.
 */
using Web.API.Docs;
using Web.API.Helper;
using Web.API.Model;
using Web.API.Model.Files;
using Web.API.Services.Files;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Web.Http;

namespace Web.API.Controller.Files
{
	[JwtAuthentication]
	[DescriptionAttr("Countries file related methods")]
	[HeaderAttr("Authorization", "Bearer ", "Data.AccessToken.Value")]
	[LicenseAttr(Helper.APISession.eAPILicense.Files)]
	public class CountriesController : APIController
	{
		/// <summary>
		/// Countries file related methods
		/// </summary>
		/// <param name="filter">Countries request filter</param>
		/// <returns>Response with Web.API.Model.ResponseInfo inside with the possible values of CountriesRS</returns>
		[DescriptionAttr("Get all countries")]
		[ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.NotFound, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
		[ReturnTypeAttr(typeof(ResponseInfo), "Data", typeof(CountriesRS))]
		public HttpResponseMessage Get([FromUri] CountriesFilter filter)
		{
			try
			{
				var session = APISession.Get(GetLicense(GetType()),
					null, false, GetAccessOption(GetType(), MethodBase.GetCurrentMethod()));

				// The service is never called for an invalid session, which returns early with the
				// response info the session itself supplies.
				if (!session.IsValid)
				{
					SetResult(session.GetResponseInfo());
					return Response();
				}

				var response = Countries.Get(session.CompanyDatabase, filter);
				// One matching row is enough to count as found.
				if (response.Any())
				{
					SetResult(ReturnCode.Ok, null, null, null, new CountriesRS { Countries = response, Filter = filter }, HttpStatusCode.OK);
				}
				else
				{
					SetResult(ReturnCode.NotDefined, null, null, null, null, HttpStatusCode.NotFound);
				}
			}
			catch (Exception e)
			{
				// Any exception is converted into the response here and not rethrown, so the code
				// always reaches the final Response() call.
				SetResult(e);
			}
			return Response();
		}
	}
}
