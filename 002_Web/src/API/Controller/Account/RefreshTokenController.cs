/*
 * Exchanges a refresh token for a new access and refresh token pair. Unlike the other controllers,
 * this one does not test IsValid; it goes on only when the session status marks the presented
 * token as usable only for refresh. Any other status, including an ordinary access token, gets
 * 401. The new pair is built from the company, user and terminal held by the session, through the
 * same token service GenerateToken uses.
 */
using System;
using System.Net;
using System.Net.Http;
using ValleBex;
using Web.API.Services.Files;
using Web.API.Services.Account;
using Web.API.Model;
using Web.API.Helper;
using Web.API.Model.Account;
using Web.API.Docs;

namespace Web.API.Controller.Account
{
	/// <summary>
	/// Token refresh related methods
	/// </summary>
	[JwtAuthentication]
	[DescriptionAttr("Token refresh related methods")]
	[HeaderAttr("Authorization", "Bearer ", "Data.AccessToken.Value")]
	[LicenseAttr(APISession.eAPILicense.Account)]
	public class RefreshTokenController : APIController
	{
		/// <summary>
		/// Get a new access token
		/// </summary>
		/// <returns></returns>
		[DescriptionAttr("Get a new access token")]
		[ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
		[ResponseCopyAttr(HttpStatusCode.OK, nameof(ResponseInfo.Data) + "." + nameof(GenerateTokenRS.AccessToken) + "." + nameof(Model.Account.Token.Value), "Bearer {0}")]
		[ReturnTypeAttr(typeof(ResponseInfo), nameof(ResponseInfo.Data), typeof(GenerateTokenRS))]
		public HttpResponseMessage Post()
		{
			try
			{
				// Only SessionStatus is read from this result, so the status test below is the
				// single gate before new tokens are issued.
				var apiSession = APISession.Get(GetLicense(GetType()), null, false, GetAccessOption(GetType(), System.Reflection.MethodInfo.GetCurrentMethod()));

				// Request must be made using the refresh token
				if (apiSession.SessionStatus != APISession.eSessionStatus.TokenTypeOnlyForRefresh)
				{
					// The 401 is set explicitly because, unlike GenerateToken, this action sets no
					// default result before its checks.
					SetResult(ReturnCode.NotDefined, null, null, null, null, HttpStatusCode.Unauthorized);
					return Response();
				}

				// Passing the session's company database, company, user and terminal keeps the new
				// pair tied to the same identity as the refresh token.
				var (accessToken, refreshToken) = Services.Account.Token.New(apiSession.CompanyDatabase, apiSession.Company, apiSession.UserID, apiSession.TerminalID);

				SetResult(ReturnCode.Ok, null, null, null, new GenerateTokenRS() { AccessToken = accessToken, RefreshToken = refreshToken }, HttpStatusCode.OK);
			}
			catch (Exception ex)
			{
				SetResult(ex);
			}

			return Response();
		}
	}
}
