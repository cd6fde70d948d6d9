/*
 * Checks a user login and password against the company database of the current API session,
 * without starting a user session. The session is resolved first from the controller's license and
 * this action's access option, and an invalid session answers with its own response. Otherwise the
 * credentials are looked up, and the outcome is stored with SetResult and sent by the single
 * Response call at the end.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using ValleBex;
using DorneTia;
using Web.API.Model;
using Web.API.Helper;
using Web.API.Model.Account;
using Web.API.Services.Files;
using Web.API.Docs;

namespace Web.API.Controller.Account
{
	/// <summary>
	/// Authentication methods
	/// </summary>
	[JwtAuthentication]
	[DescriptionAttr("Authentication methods")]
	[HeaderAttr("Authorization", "Bearer ", "Data.AccessToken.Value")]
	[LicenseAttr(APISession.eAPILicense.Account)]
	public class AuthenticateController : APIController
	{
		/// <summary>
		/// Validate user account credentials
		/// </summary>
		/// <param name="info">User login info</param>
		/// <returns></returns>
		[DescriptionAttr("Validate user account credentials")]
		[ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
		[ReturnTypeAttr(typeof(ResponseInfo), nameof(ResponseInfo.Data), typeof(AuthenticateRS))]
		public HttpResponseMessage Post([FromBody] AuthenticateRQ info)
		{
			try
			{
				// GetType and the current method are passed so the session check covers both the
				// license on this controller and the access option tied to this action.
				var apiSession = APISession.Get(GetLicense(GetType()), null, false, GetAccessOption(GetType(), System.Reflection.MethodInfo.GetCurrentMethod()));

				if (!apiSession.IsValid)
				{
					SetResult(apiSession.GetResponseInfo());
					return Response();
				}

				// Null is passed where GenerateToken passes a user group type. A null ID means the
				// credentials did not match and leads to 401.
				int? userAccountID = Users.GetUserAccountID(apiSession.CompanyDatabase, info.UserLogin, info.Password, null);

				if (userAccountID.HasValue)
					SetResult(ReturnCode.Ok, null, null, null, new AuthenticateRS() { UserAccount = new AuthUserAccount() { ID = userAccountID.Value } }, HttpStatusCode.OK);
				else
					SetResult(ReturnCode.NotDefined, null, null, null, null, HttpStatusCode.Unauthorized);
			}
			catch (Exception ex)
			{
				// Any exception thrown above becomes the result, for example one raised when info
				// is null and info.UserLogin is read.
				SetResult(ex);
			}

			return Response();
		}
	}
}
