/*
 * Lists the company's warehouses, narrowed by a filter bound from the query string, under the
 * Files license. A valid API session supplies the company database, and the warehouses service
 * applies the filter to it. The reply is 200 with the warehouses and the echoed filter when any
 * match, and 404 when none do. Exceptions become an error result through SetResult.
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
	/// Warehouses file related methods
	/// </summary>
	[JwtAuthentication]
	[DescriptionAttr("Warehouses file related methods")]
	[HeaderAttr("Authorization", "Bearer ", "Data.AccessToken.Value")]
	[LicenseAttr(APISession.eAPILicense.Files)]
	public class WarehousesController : APIController
	{
		/// <summary>
		/// Get all warehouses
		/// </summary>
		/// <param name="filter">Filter</param>
		/// <returns></returns>
		[DescriptionAttr("Get all warehouses")]
		[ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.NotFound, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
		[ReturnTypeAttr(typeof(ResponseInfo), nameof(ResponseInfo.Data), typeof(WarehousesRS))]
		public HttpResponseMessage Get([FromUri] WarehousesFilter filter)
		{
			try
			{
				var apiSession = APISession.Get(GetLicense(GetType()), null, false, GetAccessOption(GetType(), System.Reflection.MethodInfo.GetCurrentMethod()));

				if (!apiSession.IsValid)
				{
					// If the session is invalid, its own response info and status are returned
					// before any warehouse query.
					SetResult(apiSession.GetResponseInfo());
					return Response();
				}

				var warehouses = Warehouses.Get(apiSession.CompanyDatabase, filter);

				// NotFound marks an empty result, so a caller must treat 404 as no warehouses
				// matching the filter.
				if (warehouses.Any())
					SetResult(ReturnCode.Ok, null, null, null, new WarehousesRS() { Warehouses = warehouses, Filter = filter }, HttpStatusCode.OK);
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
