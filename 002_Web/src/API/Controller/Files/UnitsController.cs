/*
 * Returns the units defined in the company database, narrowed by a filter bound from the query
 * string, for callers licensed for Files. A valid session supplies the company database. The units
 * service applies the filter, and the controller maps a non-empty list to 200 with the echoed
 * filter and an empty one to 404.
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
	/// Units file related methods
	/// </summary>
	[JwtAuthentication]
	[DescriptionAttr("Units file related methods")]
	[HeaderAttr("Authorization", "Bearer ", "Data.AccessToken.Value")]
	[LicenseAttr(APISession.eAPILicense.Files)]
	public class UnitsController : APIController
	{
		/// <summary>
		/// Get all units
		/// </summary>
		/// <param name="filter">Filter</param>
		/// <returns></returns>
		[DescriptionAttr("Get all units")]
		[ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.NotFound, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
		[ReturnTypeAttr(typeof(ResponseInfo), nameof(ResponseInfo.Data), typeof(UnitsRS))]
		public HttpResponseMessage Get([FromUri] UnitsFilter filter)
		{
			try
			{
				var apiSession = APISession.Get(GetLicense(GetType()), null, false, GetAccessOption(GetType(), System.Reflection.MethodInfo.GetCurrentMethod()));

				if (!apiSession.IsValid)
				{
					// On an invalid session the reply is the session's own response info, so no
					// database query runs.
					SetResult(apiSession.GetResponseInfo());
					return Response();
				}

				var units = Units.Get(apiSession.CompanyDatabase, filter);

				// An empty result is reported as NotFound. The filter goes back with the units so
				// the response shows the criteria used.
				if (units.Any())
					SetResult(ReturnCode.Ok, null, null, null, new UnitsRS() { Units = units, Filter = filter }, HttpStatusCode.OK);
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
