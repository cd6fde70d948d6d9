/*
 * Returns the company's tax exemption reasons, narrowed by query-string filter values, for callers
 * licensed for Files. The session is resolved and validated first. The filter and the session's
 * company database then go to the lookup service. A non-empty list returns 200 with the filter
 * echoed back, and an empty one returns 404.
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
	/// Tax exemption reasons related methods
	/// </summary>
	[JwtAuthentication]
	[DescriptionAttr("Tax exemption reasons related methods")]
	[HeaderAttr("Authorization", "Bearer ", "Data.AccessToken.Value")]
	[LicenseAttr(APISession.eAPILicense.Files)]
	public class TaxExemptionReasonsController : APIController
	{
		/// <summary>
		/// Get all tax exemption reasons
		/// </summary>
		/// <param name="filter">Filter</param>
		/// <returns></returns>
		[DescriptionAttr("Get all tax exemption reasons")]
		[ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.NotFound, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
		[ReturnTypeAttr(typeof(ResponseInfo), nameof(ResponseInfo.Data), typeof(TaxExemptionReasonsRS))]
		public HttpResponseMessage Get([FromUri] TaxExemptionReasonsFilter filter)
		{
			try
			{
				var apiSession = APISession.Get(GetLicense(GetType()), null, false, GetAccessOption(GetType(), System.Reflection.MethodInfo.GetCurrentMethod()));

				if (!apiSession.IsValid)
				{
					// An invalid session answers with the response info APISession built, so the
					// status code comes from the session and not from this controller.
					SetResult(apiSession.GetResponseInfo());
					return Response();
				}

				var taxExemptionReasons = TaxExemptionReasons.Get(apiSession.CompanyDatabase, filter);

				// An empty list gives 404 instead of 200 with no items, so callers must read
				// NotFound as no matching reasons. The filter goes back in the response so the
				// caller can see which criteria produced the list.
				if (taxExemptionReasons.Any())
					SetResult(ReturnCode.Ok, null, null, null, new TaxExemptionReasonsRS() { TaxExemptionReasons = taxExemptionReasons, Filter = filter }, HttpStatusCode.OK);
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
