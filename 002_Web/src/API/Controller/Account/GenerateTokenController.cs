/*
 * Issues an access and refresh token pair to an anonymous caller who supplies a company, terminal
 * code, login and password. The request passes checks in a fixed order: request validity, company
 * lookup in the main database, the license option for this controller, the company database
 * version, the terminal code, web-services credentials, and the user group's access to this
 * action. A 401 result is set before the checks, so each early return that sets nothing else
 * answers Unauthorized. Only the version check answers BadRequest.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using ValleBex;
using DorneTia;
using Web.API.Model;
using Web.API.Helper;
using Web.API.Model.Account;
using Web.API.Services.Account;
using Web.API.Docs;

using CompanyServices = Web.API.Services.Files.Companies;
using SettingsAccount = Web.API.Services.Files.Users;
using SettingsTerminals = Web.API.Services.Files.Terminals;
using SettingsVersion = Web.API.Services.Settings.Version;

namespace Web.API.Controller.Account
{
	/// <summary>
	/// Generate a new token to use for authenticating API communication
	/// </summary>
	[DescriptionAttr("Generate a new token to use for authenticating API communication")]
	[LicenseAttr(APISession.eAPILicense.Account)]
	public class GenerateTokenController : APIController
	{
		/// <summary>
		/// Authenticate user credentials for selected company and return access token
		/// </summary>
		/// <param name="info">Token info</param>
		/// <returns></returns>
		[AllowAnonymous]
		[DescriptionAttr("Authenticate user credentials for selected company and return access token")]
		[ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
		[ResponseCopyAttr(HttpStatusCode.OK, nameof(ResponseInfo.Data) + "." + nameof(GenerateTokenRS.AccessToken) + "." + nameof(Model.Account.Token.Value), "Bearer {0}")]
		[ReturnTypeAttr(typeof(ResponseInfo), nameof(ResponseInfo.Data), typeof(GenerateTokenRS))]
		public HttpResponseMessage Post([FromBody] TokenRQ info)
		{
			try
			{
				// Default result for every plain return below; without it those early returns
				// would go out with no Unauthorized result set.
				SetResult(ReturnCode.NotDefined, null, null, null, null, HttpStatusCode.Unauthorized);

				// info.Ok is the request model's own validation. The null test comes first so that
				// no field is read from a missing body.
				if ((info == null) || (!info.Ok))
					return Response();

				// No session exists yet, so the company is found through the main database
				// connection. A null company ends with the default 401.
				Company company = CompanyServices.Get(new ValleBexDataContext(DatabaseTools.GetDatabaseConnectionString()), info.Company);

				if (company == null)
					return Response();

				var applicationInfo = APISession.GetApplicationInfo(company);

				// Check if license is available
				var license = GetLicense(GetType());
				// licenseType.Value requires GetLicenseType to return a value for this
				// controller's license; a null would throw and be handled by the catch.
				var licenseType = APISession.GetLicenseType(license);

				if (!applicationInfo.Registration.IsLicenseOptionAvailable(licenseType.Value))
					return Response();

				var companyDb = new DorneTiaDataContext(DatabaseTools.GetCompanyDatabaseConnectionString(company));
				// A missing configuration row gives an empty version string, which is still passed
				// to IsAccepted. SingleOrDefault throws if there is more than one row, and that
				// exception ends in the catch.
				var databaseVersion = companyDb.GeneralConfigurations.SingleOrDefault()?.DatabaseVersion ?? string.Empty;

				// Check company database version
				if (!SettingsVersion.IsAccepted(databaseVersion))
				{
					// The name and value arrays pair by index, so the caller gets back the
					// application version and the database version that was found.
					SetResult(ReturnCode.InvalidDatabaseVersion, null, 
						new string[] { "ApplicationVersion", "DatabaseVersion" },
						new string[] { SettingsVersion.GetFormatedApplicationVersion(), databaseVersion }, 
						null, HttpStatusCode.BadRequest);

					return Response();
				}

				// The terminal code is resolved in the company database; an unknown code returns
				// the default 401.
				var terminalID = SettingsTerminals.GetTerminalIDFromCode(companyDb, info.TerminalCode);

				if (terminalID == null)
					return Response();

				// Only accounts whose group type is WebServices are accepted here, unlike
				// Authenticate, which passes no group type.
				var userAccountID = SettingsAccount.GetUserAccountID(companyDb, info.UserLogin, info.Password, eUserGroupType.WebServices);

				if (userAccountID == null)
					return Response();

				// Single expects exactly one account with this ID, which the credential check has
				// just returned.
				var userGroupID = companyDb.UserAccounts.Single(ua => ua.ID == userAccountID).UserGroupID;

				// Access is checked for the user's group against the option tied to this action.
				// The explicit 401 repeats the default already set.
				if (!APISession.HasAccess(companyDb, userGroupID, GetAccessOption(GetType(), System.Reflection.MethodInfo.GetCurrentMethod())))
				{
					SetResult(ReturnCode.NotDefined, null, null, null, null, HttpStatusCode.Unauthorized);
					return Response();
				}

				// Both tokens are tied to the company, user account and terminal resolved above.
				// RefreshToken calls the same service to issue later pairs.
				var (accessToken, refreshToken) = Services.Account.Token.New(companyDb, company, userAccountID.Value, terminalID.Value);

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
