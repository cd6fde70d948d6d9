/*
 * Lists user accounts from the company database, narrowed by query-string filter values, under the
 * Files license. After session validation, the users service gets the company and the terminal as
 * well as the filter and database, unlike most lookups here, which get only the filter and
 * database. A non-empty list returns 200 with the filter, and an empty list returns 404.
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
	/// Users accounts file related methods
	/// </summary>
	[JwtAuthentication]
	[DescriptionAttr("Users accounts file related methods")]
	[HeaderAttr("Authorization", "Bearer ", "Data.AccessToken.Value")]
	[LicenseAttr(APISession.eAPILicense.Files)]
	public class UserAccountsController : APIController
	{
		/// <summary>
		/// Get all users accounts
		/// </summary>
		/// <param name="filter">Filter</param>
		/// <returns></returns>
		[DescriptionAttr("Get all users accounts")]
		[ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.NotFound, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
		[ReturnTypeAttr(typeof(ResponseInfo), nameof(ResponseInfo.Data), typeof(UserAccountsRS))]
		public HttpResponseMessage Get([FromUri] UserAccountsFilter filter)
		{
			try
			{
				var apiSession = APISession.Get(GetLicense(GetType()), null, false, GetAccessOption(GetType(), System.Reflection.MethodInfo.GetCurrentMethod()));

				if (!apiSession.IsValid)
				{
					// The session's response info is returned when validation fails, and the
					// accounts are not queried.
					SetResult(apiSession.GetResponseInfo());
					return Response();
				}

				// Company and TerminalID come from the session and not from the request, so only
				// the filter is caller-controlled.
				var userAccounts = Users.Get(apiSession.CompanyDatabase, filter, apiSession.Company, apiSession.TerminalID);

				// No matching accounts gives NotFound, the same empty-result rule as the other
				// Files endpoints.
				if (userAccounts.Any())
					SetResult(ReturnCode.Ok, null, null, null, new UserAccountsRS() { UserAccounts = userAccounts, Filter = filter }, HttpStatusCode.OK);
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
