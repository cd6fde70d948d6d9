/*
 * Returns the server application's version. The GET action checks an API session built from the
 * controller's license and the method's access option, and then wraps the value from the Version
 * service in a Version model inside VersionRS. The result is always 200 unless the session is
 * invalid or an exception is caught.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Reflection;
using Web.API.Docs;
using Web.API.Helper;
using Web.API.Model;
using Web.API.Model.Settings;
using VersionService = Web.API.Services.Settings.Version;

namespace Web.API.Controller.Settings
{
	[JwtAuthentication]
	[DescriptionAttr("Version information")]
	[HeaderAttr("Authorization", "Bearer ", "Data.AccessToken.Value")]
	[LicenseAttr(Helper.APISession.eAPILicense.Settings)]
	public class VersionController : APIController
	{
		/// <summary>
		/// Get the version of the SELROZO server application
		/// </summary>
		/// <returns>Response with Web.API.Model.ResponseInfo inside with the possible values of VersionRS</returns>
		[DescriptionAttr("Get current application version")]
		[ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.InternalServerError)]
		[ReturnTypeAttr(typeof(ResponseInfo), "Data", typeof(VersionRS))]
		public HttpResponseMessage Get()
		{
			try
			{
				var session = APISession.Get(GetLicense(GetType()), null,
					false, GetAccessOption(GetType(), MethodBase.GetCurrentMethod()));

				// An invalid session returns the session's own response, and the version is never
				// read in that case.
				if (!session.IsValid)
				{
					SetResult(session.GetResponseInfo());
					return Response();
				}

				// The version model is built from the string or value that
				// VersionService.GetApplicationVersion returns.
				var version = new VersionRS
				{
					Version = new Web.API.Model.Settings.Version(VersionService.GetApplicationVersion())
				};
				// There is no not-found branch here, so a valid session always returns 200 with
				// the version.
				SetResult(ReturnCode.Ok, null, null, null, version, HttpStatusCode.OK);
			}
			catch (Exception e)
			{
				SetResult(e);
			}
			return Response();
		}
	}
}
