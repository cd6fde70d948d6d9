/*
 * Returns the company's taxes for a GET request, narrowed by a filter bound from the query string,
 * under the Files license. After the session check, the taxes service reads from the session's
 * company database. The result decides the reply: 200 with the taxes and the echoed filter, or 404
 * when nothing matches.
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
	/// Taxes file related methods
	/// </summary>
	[JwtAuthentication]
	[DescriptionAttr("Taxes file related methods")]
	[HeaderAttr("Authorization", "Bearer ", "Data.AccessToken.Value")]
	[LicenseAttr(APISession.eAPILicense.Files)]
	public class TaxesController : APIController
	{
		/// <summary>
		/// Get all taxes
		/// </summary>
		/// <param name="filter">Filter</param>
		/// <returns></returns>
		[DescriptionAttr("Get all taxes")]
		[ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.NotFound, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
		[ReturnTypeAttr(typeof(ResponseInfo), nameof(ResponseInfo.Data), typeof(TaxesRS))]
		public HttpResponseMessage Get([FromUri] TaxesFilter filter)
		{
			try
			{
				var apiSession = APISession.Get(GetLicense(GetType()), null, false, GetAccessOption(GetType(), System.Reflection.MethodInfo.GetCurrentMethod()));

				if (!apiSession.IsValid)
				{
					// The session's own response info is returned unchanged, with its status code,
					// when the license, token or access check fails.
					SetResult(apiSession.GetResponseInfo());
					return Response();
				}

				var taxes = Taxes.Get(apiSession.CompanyDatabase, filter);

				// No matching taxes is reported as NotFound and not as an empty 200, the same rule
				// the other Files controllers follow.
				if (taxes.Any())
					SetResult(ReturnCode.Ok, null, null, null, new TaxesRS() { Taxes = taxes, Filter = filter }, HttpStatusCode.OK);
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
