/*
 * Lists the terminals configured in the company database, narrowed by query-string filter values,
 * under the Files license. The request goes through the same session resolution and validation as
 * the other controllers. The filter is then passed to the terminals service. A non-empty result
 * returns 200 with the filter echoed back, and an empty result returns 404.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using ValleBex;
using DorneTia;
using Web.API.Model;
using Web.API.Helper;
using Web.API.Model.Files;
using Web.API.Services.Files;
using Web.API.Docs;

namespace Web.API.Controller.Files
{
	/// <summary>
	/// Terminals configuration file related methods
	/// </summary>
	[JwtAuthentication]
	[DescriptionAttr("Terminals configuration file related methods")]
	[HeaderAttr("Authorization", "Bearer ", "Data.AccessToken.Value")]
	[LicenseAttr(APISession.eAPILicense.Files)]
	public class TerminalsController : APIController
	{
		/// <summary>
		/// Get all terminals
		/// </summary>
		/// <param name="filter">Filter</param>
		/// <returns></returns>
		[DescriptionAttr("Get all terminals")]
		[ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.NotFound, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
		[ReturnTypeAttr(typeof(ResponseInfo), nameof(ResponseInfo.Data), typeof(TerminalsRS))]
		public HttpResponseMessage Get([FromUri] TerminalsFilter filter)
		{
			try
			{
				var apiSession = APISession.Get(GetLicense(GetType()), null, false, GetAccessOption(GetType(), System.Reflection.MethodInfo.GetCurrentMethod()));

				if (!apiSession.IsValid)
				{
					// Any failure in the session lookup stops the request here, using the status
					// and message held by the session.
					SetResult(apiSession.GetResponseInfo());
					return Response();
				}

				var terminals = Terminals.Get(apiSession.CompanyDatabase, filter);

				// The filter object that came from the URI goes back inside TerminalsRS. Callers
				// get NotFound, not an empty list, when no terminal matches.
				if (terminals.Any())
					SetResult(ReturnCode.Ok, null, null, null, new TerminalsRS() { Terminals = terminals, Filter = filter }, HttpStatusCode.OK);
				else
					SetResult(ReturnCode.NotDefined, null, null, null, null, HttpStatusCode.NotFound);
			}
			catch (Exception ex)
			{
				SetResult(ex);
			}

			return Response();
		}
	}
}
