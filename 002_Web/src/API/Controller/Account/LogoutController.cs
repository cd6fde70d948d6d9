/*
 * Ends the logged-in user's session for the current API session and terminal. The action takes no
 * body: the company, user account and terminal all come from the session resolved by
 * APISession.Get. EndSession reports whether a session was ended, and that maps to 200 or to 404.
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
	/// Logout methods
	/// </summary>
	[JwtAuthentication]
	[DescriptionAttr("Logout methods")]
	[HeaderAttr("Authorization", "Bearer ", "Data.AccessToken.Value")]
	[LicenseAttr(APISession.eAPILicense.Account)]
	public class LogoutController : APIController
	{
		/// <summary>
		/// End user session
		/// </summary>
		/// <returns></returns>
		[DescriptionAttr("End user session")]
		[ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
		[ReturnTypeAttr(typeof(ResponseInfo), nameof(ResponseInfo.Data), null)]
		public HttpResponseMessage Post()
		{
			try
			{
				// The session must be valid before logout; an invalid one returns the response
				// info built by APISession.
				var apiSession = APISession.Get(GetLicense(GetType()), null, false, GetAccessOption(GetType(), System.Reflection.MethodInfo.GetCurrentMethod()));

				if (!apiSession.IsValid)
				{
					SetResult(apiSession.GetResponseInfo());
					return Response();
				}

				// A false result gives NotFound rather than Unauthorized, because the session
				// itself has already passed validation. The user comes from LoggedUserAccountID,
				// while RefreshToken uses UserID.
				if (Services.Account.Login.EndSession(apiSession.ID, apiSession.CompanyDatabase, apiSession.Company, apiSession.LoggedUserAccountID, apiSession.TerminalID))
					SetResult(ReturnCode.Ok, null, null, null, null, HttpStatusCode.OK);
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
