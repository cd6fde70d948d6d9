/*
 * Serves a read-only list of currencies. The GET action checks an API session built from the
 * controller's license and the method's access option, and then passes the session's company
 * database and the filter to the Currencies service. Matching rows come back as 200 in
 * CurrenciesRS with the filter echoed back. No rows gives NotDefined with 404, and an invalid
 * session gets the session's own response.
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
	[DescriptionAttr("Currencies file related methods")]
	[HeaderAttr("Authorization", "Bearer ", "Data.AccessToken.Value")]
	[LicenseAttr(Helper.APISession.eAPILicense.Files)]
	public class CurrenciesController : APIController
	{
		/// <summary>
		/// Currencies file related methods
		/// </summary>
		/// <param name="filter">Currencies request filter</param>
		/// <returns>Response with Web.API.Model.ResponseInfo inside with the possible values of CurrenciesRS</returns>
		[DescriptionAttr("Get all currencies")]
		[ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.NotFound, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
		[ReturnTypeAttr(typeof(ResponseInfo), "Data", typeof(CurrenciesRS))]
		public HttpResponseMessage Get([FromUri] CurrenciesFilter filter)
		{
			try
			{
				var session = APISession.Get(GetLicense(GetType()),
					null, false, GetAccessOption(GetType(), MethodBase.GetCurrentMethod()));

				// If the session is invalid, the code stops before any database work and returns
				// the response info the session produced.
				if (!session.IsValid)
				{
					SetResult(session.GetResponseInfo());
					return Response();
				}

				var response = Currencies.Get(session.CompanyDatabase, filter);
				// The check only needs one row to exist, and even one row counts as a successful
				// lookup.
				if (response.Any())
				{
					SetResult(ReturnCode.Ok, null, null, null, new CurrenciesRS { Currencies = response, Filter = filter }, HttpStatusCode.OK);
				}
				else
				{
					SetResult(ReturnCode.NotDefined, null, null, null, null, HttpStatusCode.NotFound);
				}
			}
			catch (Exception e)
			{
				// Exceptions are mapped to a result here instead of being rethrown, so every path
				// ends at the single Response() call.
				SetResult(e);
			}
			return Response();
		}
	}
}
