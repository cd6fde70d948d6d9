/*
 * Validates a user login and password inside an existing API session and starts a user session.
 * The session is resolved from the controller license and this action's access option, and an
 * invalid session returns its own response. The login service gets the session, company and
 * terminal details and returns a user account ID, which maps to 200, or null, which maps to 401.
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
using Web.API.Services.Account;
using Web.API.Docs;

namespace Web.API.Controller.Account
{
	/// <summary>
	/// Login methods
	/// </summary>
	[JwtAuthentication]
	[DescriptionAttr("Login methods")]
	[HeaderAttr("Authorization", "Bearer ", "Data.AccessToken.Value")]
	[LicenseAttr(APISession.eAPILicense.Account)]
	public class LoginController : APIController
	{
		/// <summary>
		/// Validate user account credentials and initiate session
		/// </summary>
		/// <param name="info">Login info</param>
		/// <returns></returns>
		[DescriptionAttr("Validate user account credentials and initiate session")]
		[ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
		[ReturnTypeAttr(typeof(ResponseInfo), nameof(ResponseInfo.Data), typeof(LoginRS))]
		public HttpResponseMessage Post([FromBody] LoginRQ info)
		{
			try
			{
				var apiSession = APISession.Get(GetLicense(GetType()), null, false, GetAccessOption(GetType(), System.Reflection.MethodInfo.GetCurrentMethod()));

				if (!apiSession.IsValid)
				{
					SetResult(apiSession.GetResponseInfo());
					return Response();
				}

				// Unlike Authenticate, which only checks credentials, this call also gets the
				// session ID, the registered terminal count and the terminal. The session ID and
				// terminal are the same values Logout later passes to EndSession.
				int? userAccountID = Services.Account.Login.InitiateSession(apiSession.ID, apiSession.CompanyDatabase, apiSession.Company, apiSession.ApplicationInfo.Registration.TerminalCount, info.UserLogin, info.Password, apiSession.TerminalID);

				if (userAccountID.HasValue)
					SetResult(ReturnCode.Ok, null, null, null, new LoginRS() { UserAccount = new Model.Account.Login() { ID = userAccountID.Value } }, HttpStatusCode.OK);
				else
					SetResult(ReturnCode.NotDefined, null, null, null, null, HttpStatusCode.Unauthorized);
			}
			catch (Exception ex)
			{
				// Exceptions from the session lookup or the login service, including a null body
				// read through info, become the error result.
				SetResult(ex);
			}

			return Response();
		}
	}
}
