/*
 * Returns user groups from the company database, narrowed by query-string filter values, for
 * callers licensed for Files. The session is validated first. The user groups service then gets
 * the session's application info and company along with the filter. Results are returned with 200
 * and the echoed filter, or 404 when the list is empty.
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
	/// User groups file related methods
	/// </summary>
	[JwtAuthentication]
	[DescriptionAttr("User groups file related methods")]
	[HeaderAttr("Authorization", "Bearer ", "Data.AccessToken.Value")]
	[LicenseAttr(APISession.eAPILicense.Files)]
	public class UserGroupsController : APIController
	{
		/// <summary>
		/// Get all user groups
		/// </summary>
		/// <param name="filter">Filter</param>
		/// <returns></returns>
		[DescriptionAttr("Get all user groups")]
		[ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.NotFound, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
		[ReturnTypeAttr(typeof(ResponseInfo), nameof(ResponseInfo.Data), typeof(UserGroupsRS))]
		public HttpResponseMessage Get([FromUri] UserGroupsFilter filter)
		{
			try
			{
				var apiSession = APISession.Get(GetLicense(GetType()), null, false, GetAccessOption(GetType(), System.Reflection.MethodInfo.GetCurrentMethod()));

				if (!apiSession.IsValid)
				{
					// Failed session validation ends the request with the session's prepared
					// response and status.
					SetResult(apiSession.GetResponseInfo());
					return Response();
				}

				// ApplicationInfo is the same session data whose registration GenerateToken and
				// Login read. Here it goes to the groups service together with the company.
				var userGroups = UserGroups.Get(apiSession.CompanyDatabase, filter, apiSession.ApplicationInfo, apiSession.Company);

				// An empty list leads to NotFound. Otherwise the groups and the filter go back
				// together in UserGroupsRS.
				if (userGroups.Any())
					SetResult(ReturnCode.Ok, null, null, null, new UserGroupsRS() { UserGroups = userGroups, Filter = filter }, HttpStatusCode.OK);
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
