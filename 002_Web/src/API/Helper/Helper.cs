/*
 * Builds and validates a per-request API session from the caller's claims and the databases, and
 * supplies the Web API result types and extensions used to answer unauthenticated calls.
 * APISession.Get runs a fixed chain of checks on one new instance: claims, token type, databases,
 * stored token, optional logged-in user, serial number, user info, license, access and paths. Each
 * step records a status or an exception on shared fields, and a later step runs only while
 * CanContinue holds. ChallengeWith wraps an action result in AddChallengeOnUnauthorizedResult so a
 * 401 gains a WWW-Authenticate header, and AuthenticationFailureResult builds such a 401 directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IdentityModel.Tokens.Jwt;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Claims;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using System.Web;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using Microsoft.IdentityModel.Tokens;
using ValleBex;
using DorneTia;
using static Web.WebUIBaseDefinitions;
using System.Web.UI.WebControls;

namespace Web.API.Helper
{
    /// <summary>
    /// Decorator over another action result: it runs the inner result first and only then inspects
    /// the response, so the challenge is added to whatever 401 the inner result produced.
    /// </summary>
    public class AddChallengeOnUnauthorizedResult : IHttpActionResult
    {
        public AddChallengeOnUnauthorizedResult(AuthenticationHeaderValue challenge, IHttpActionResult innerResult)
        {
            Challenge = challenge;
            InnerResult = innerResult;
        }

        public AuthenticationHeaderValue Challenge { get; }

        public IHttpActionResult InnerResult { get; }

        public async Task<HttpResponseMessage> ExecuteAsync(CancellationToken cancellationToken)
        {
            var response = await InnerResult.ExecuteAsync(cancellationToken);

            // Responses other than 401 pass through untouched, so a wrapped success never carries
            // a challenge header.
            if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                // Only add one challenge per authentication scheme.
                if (!response.Headers.WwwAuthenticate.Any((h) => h.Scheme == Challenge.Scheme))
                {
                    // The scheme test is plain string equality, which is case-sensitive, so
                    // "Bearer" and "bearer" count as different schemes and both would be added.
                    response.Headers.WwwAuthenticate.Add(Challenge);
                }
            }

            return response;
        }
    }

    /// <summary>
    /// Holds what a request handler needs after authentication: the token's claim values, the two
    /// data contexts, the company, application info, user groups and the final status. Get builds
    /// each instance, and its steps fill these fields in stages.
    /// </summary>
    public class APISession
    {
        /// <summary>
        /// Functional areas a caller can require; GetLicenseType maps every value except NotDefined
        /// to a license option.
        /// </summary>
        public enum eAPILicense
        {
            NotDefined,
            Account,
            Files,
            Reports,
            Settings,
            Transactions
        }

        /// <summary>
        /// Outcome of Get's checks. NotDefined means no check has failed yet.
        /// TokenTypeOnlyForRefresh is the one non-exception status that still lets later steps run,
        /// and it is kept as the final status. Exception is set only just before Get throws.
        /// </summary>
        public enum eSessionStatus
        {
            NotDefined,
            TokenTypeOnlyForRefresh,
            AllOk,
            InvalidToken,
            OutdatedVersion,
            InvalidSerialnumber,
            RequiresUserLoggedIn,
            NoAccess,
            NotLicensed,
            Exception
        }

        public int ID;
        public Web.API.Model.TokenType TokenType;
        public int CompanyID;
        public int UserID;
        public int TerminalID;
        /// <summary>
        /// Raw "exp" claim parsed as an int; nothing in this class compares it with the current
        /// time.
        /// </summary>
        public int exp;
        /// <summary>
        /// First exception caught by a step; once set, CanContinue stops the chain and Get turns it
        /// into a 500.
        /// </summary>
        public Exception LastException;
        public ValleBexDataContext Database;
        public DorneTiaDataContext CompanyDatabase;
        public Company Company;
        public cApplicationInfo ApplicationInfo;
        public int? UserGroupID;
        public cCurrentSession.cPath Path;
        /// <summary>
        /// Stays empty unless UpdateContext finds a non-empty SerialNumber claim;
        /// ValidateSerialNumber compares it with the company's decrypted license serial.
        /// </summary>
        public string SerialNumber = "";
        /// <summary>
        /// Copied from the stored API token only while the token checks still pass; null means no
        /// user is logged in on that token.
        /// </summary>
        public int? LoggedUserAccountID;
        public int? LoggedUserGroupID;
        /// <summary>
        /// Set from the token user's account in UpdateOtherInfo; GetResource prefers it over the
        /// company culture.
        /// </summary>
        private string UserCulture;
        public eSessionStatus SessionStatus;

        /// <summary>
        /// Also false for TokenTypeOnlyForRefresh, because Get keeps that status instead of turning
        /// it into AllOk.
        /// </summary>
        public bool IsValid { get { return SessionStatus == eSessionStatus.AllOk; } }


        /// <summary>
        /// CanContinue guards each step, so the first failure status or exception skips all later
        /// steps. The order matters because later steps read fields set earlier: CompanyDatabase
        /// from UpdateDatabases, LoggedUserAccountID from ValidateTokenFromDatabase, and
        /// UserGroupID and ApplicationInfo from UpdateOtherInfo. Non-exception failures come back
        /// in SessionStatus rather than being thrown, so the caller must check IsValid or use
        /// GetResponseInfo. UpdatePath has no catch of its own, so an exception there leaves Get
        /// directly.
        /// </summary>
        public static APISession Get(eAPILicense requiredLicense, HttpRequestMessage request = null, bool requiresUserLoggedIn = false, AccessOption accessOption = null)
        {
            APISession _APISession = new APISession();

            if (CanContinue(_APISession))
            {
                _APISession.UpdateContext(ref _APISession);
            }

            if (CanContinue(_APISession))
            {
                _APISession.ValidateTokenType(ref _APISession);
            }

            if (CanContinue(_APISession))
            {
                _APISession.UpdateDatabases();
            }

            if (CanContinue(_APISession))
            {
                _APISession.ValidateTokenFromDatabase();
            }

            // Runs only on request and after ValidateTokenFromDatabase, which is the step that
            // fills LoggedUserAccountID.
            if (CanContinue(_APISession) && requiresUserLoggedIn)
            {
                _APISession.ValidateUserLoggedIn(_APISession);
            }

            if (CanContinue(_APISession))
            {
                _APISession.ValidateSerialNumber();
            }

            if (CanContinue(_APISession))
            {
                _APISession.UpdateOtherInfo();
            }

            if (CanContinue(_APISession))
            {
                _APISession.CheckLicense(requiredLicense);
            }
            
            if (CanContinue(_APISession))
            {
                _APISession.CheckAccess(accessOption);
            }

            if (CanContinue(_APISession))
            {
                _APISession.UpdatePath(request);
            }

            // Any caught exception becomes an HTTP 500 for the caller; the exception itself stays
            // in LastException and is not put into the response.
            if (_APISession.LastException != null)
            {
                _APISession.SessionStatus = eSessionStatus.Exception;
                throw new HttpResponseException(HttpStatusCode.InternalServerError);
            }

            // Only a run that recorded no status becomes AllOk; TokenTypeOnlyForRefresh or any
            // failure status is returned as is.
            if (_APISession.SessionStatus == eSessionStatus.NotDefined)
            {
                _APISession.SessionStatus = eSessionStatus.AllOk;
            }

            return _APISession;
        }


        /// <summary>
        /// True when no exception has been caught and the status is either unset or
        /// TokenTypeOnlyForRefresh. For example, after InvalidToken it returns false and every
        /// remaining step is skipped.
        /// </summary>
        private static bool CanContinue(APISession _APISession)
        {
            return _APISession.LastException == null && (_APISession.SessionStatus == eSessionStatus.NotDefined || _APISession.SessionStatus == eSessionStatus.TokenTypeOnlyForRefresh);
        }


        /// <summary>
        /// Any token type other than Access marks the session but does not stop the chain, so the
        /// database checks still run for it.
        /// </summary>
        private void ValidateTokenType(ref APISession _APISession)
        {
            if (_APISession.TokenType != Web.API.Model.TokenType.Access)
            {
                _APISession.SessionStatus = eSessionStatus.TokenTypeOnlyForRefresh;
            }
        }


        /// <summary>
        /// Get passes the same instance it calls this on, so writing through this updates the
        /// session being checked.
        /// </summary>
        private void ValidateUserLoggedIn(APISession _APISession)
        {
            if (!_APISession.LoggedUserAccountID.HasValue)
            {
                this.SessionStatus = eSessionStatus.RequiresUserLoggedIn;
            }
        }


        /// <summary>
        /// Reads the claims of the current HTTP user. A missing or unparsable ID, TokenType,
        /// CompanyID, UserID, TerminalID or exp claim makes it return early with no status set. The
        /// fields then keep their defaults (0 and an empty serial), and the failure shows up later;
        /// for example, Single in UpdateDatabases throws unless a company with ID 0 exists.
        /// </summary>
        private void UpdateContext(ref APISession _APISession)
        {
            try
            {
                IEnumerable<Claim> claims;
                string strSerialNumber;
                string strID;
                string strTokenType;
                string strCompanyID;
                string strUserID;
                string strTerminalID;
                string strExp;
                int ID;
                Web.API.Model.TokenType tokenType;
                int CompanyID;
                int UserID;
                int TerminalID;
                int exp;


                // With no user, or an identity that is not a ClaimsIdentity, claims is null and
                // the first SingleOrDefault throws ArgumentNullException, which the catch stores
                // in LastException.
                claims = (HttpContext.Current.User?.Identity as ClaimsIdentity)?.Claims;

                #region SerialNumber
                // SingleOrDefault also throws when a claim type appears more than once, and that
                // too is recorded as an exception.
                strSerialNumber = claims.SingleOrDefault(c => c.Type == "SerialNumber")?.Value;
                #endregion

                #region ID
                strID = claims.SingleOrDefault(c => c.Type == "ID")?.Value;
                if (!int.TryParse(strID, out ID)) { return; }
                #endregion

                #region TokenType
                strTokenType = claims.SingleOrDefault(c => c.Type == "TokenType")?.Value;
                // Enum.TryParse here is case-sensitive and accepts either a member name or a
                // numeric string; a number that is not a defined TokenType still parses.
                if (!Enum.TryParse<Web.API.Model.TokenType>(strTokenType, out tokenType)) { return; }
                #endregion

                #region Company
                strCompanyID = claims.SingleOrDefault(c => c.Type == "CompanyID")?.Value;
                if (!int.TryParse(strCompanyID, out CompanyID)) { return; }
                #endregion

                #region User
                strUserID = claims.SingleOrDefault(c => c.Type == "UserID")?.Value;
                if (!int.TryParse(strUserID, out UserID)) { return; }
                #endregion

                #region Terminal
                strTerminalID = claims.SingleOrDefault(c => c.Type == "TerminalID")?.Value;
                if (!int.TryParse(strTerminalID, out TerminalID)) { return; }
                #endregion

                #region Exp
                strExp = claims.SingleOrDefault(c => c.Type == "exp")?.Value;
                // Because exp is parsed as an int, a value above Int32.MaxValue fails TryParse and
                // the method returns early.
                if (!int.TryParse(strExp, out exp)) { return; }
                #endregion

                // All fields are assigned together, and only when the serial number claim is
                // non-empty; otherwise every parsed value is dropped.
                if (!string.IsNullOrEmpty(strSerialNumber))
                {
                    _APISession.ID = ID;
                    _APISession.TokenType = tokenType;
                    _APISession.CompanyID = CompanyID;
                    _APISession.UserID = UserID;
                    _APISession.TerminalID = TerminalID;
                    _APISession.exp = exp;
                    _APISession.SerialNumber = strSerialNumber;
                }
            }
            catch (Exception exception)
            {
                // Get passes this same instance in as _APISession, so the exception is visible
                // through both references.
                this.LastException = exception;
            }
        }


        /// <summary>
        /// Opens the main database, loads the company by the token's CompanyID and opens that
        /// company's own database. Single throws when zero or several companies match, and the
        /// exception is kept in LastException.
        /// </summary>
        private void UpdateDatabases()
        {
            try
            {
                this.Database = new ValleBexDataContext(DatabaseTools.GetDatabaseConnectionString());

                this.Company = Database.Companies.Single(c => c.ID == this.CompanyID);
                this.CompanyDatabase = new DorneTiaDataContext(DatabaseTools.GetCompanyDatabaseConnectionString(this.Company));
            }
            catch (Exception exception)
            {
                this.LastException = exception;
            }

        }


        /// <summary>
        /// Checks the stored token row against the claims. The row must exist, be active and belong
        /// to the same user and terminal, and both the token's version and the company database
        /// version must be compatible with the running application version. A mismatch sets
        /// InvalidToken or OutdatedVersion.
        /// </summary>
        private void ValidateTokenFromDatabase()
        {
            try
            {
                APIToken apiToken;

                apiToken = this.CompanyDatabase.APITokens.SingleOrDefault(tk => tk.ID == this.ID);

                if (apiToken != null)
                {
                    if (!apiToken.IsActive || apiToken.UserAccountID != this.UserID || apiToken.TerminalConfigurationID != this.TerminalID)
                    {
                        this.SessionStatus = eSessionStatus.InvalidToken;
                    }
                    else
                    {
                    string strVersion;

                    //Get current version
                        strVersion = Web.API.Services.Settings.Version.GetFormatedApplicationVersion();

                    // Validate token version
                        if (!Web.API.Services.Settings.Version.CompatibleVersions(apiToken.Version, strVersion))
                        {
                            this.SessionStatus = eSessionStatus.OutdatedVersion;
                        }
                        else
                        {
                            String strDatabaseVersion;

                            // A missing configuration row or a null version becomes an empty
                            // string, so CompatibleVersions decides how an unknown database
                            // version is treated.
                            strDatabaseVersion = (CompanyDatabase.GeneralConfigurations.SingleOrDefault())?.DatabaseVersion ?? "";
                            // Validate database version
                            if (!Web.API.Services.Settings.Version.CompatibleVersions(strDatabaseVersion, strVersion))
                            {
                                this.SessionStatus = eSessionStatus.OutdatedVersion;
                            }
                        }
                    }
                    // Copies the logged-in user only if no check above failed;
                    // TokenTypeOnlyForRefresh still passes this test.
                    if (CanContinue(this))
                    {
                        this.LoggedUserAccountID = apiToken.LoggedUserAccountID;
                    }
                }
                else
                {
                    this.SessionStatus = eSessionStatus.InvalidToken;
                }

            }
            catch (Exception exception)
            {
                this.LastException = exception;
            }
        }


        /// <summary>
        /// Decrypts the company's stored serial and compares it with the claim by exact,
        /// case-sensitive string equality.
        /// </summary>
        private void ValidateSerialNumber()
        {
            try
            {
                string strDatabaseSerialNumber;

                strDatabaseSerialNumber = Encryption.GenericDecryptWithKey(this.Company.LicenseSerialNumber);
                if (this.SerialNumber != strDatabaseSerialNumber)
                {
                    this.SessionStatus = eSessionStatus.InvalidSerialnumber;
                }
            }
            catch (Exception exception)
            {
                this.LastException = exception;
            }
        }


        /// <summary>
        /// Loads the company's application info, the token user's group and culture, and the
        /// logged-in user's group when there is one. Single throws if an account is missing, which
        /// ends the chain with an exception.
        /// </summary>
        private void UpdateOtherInfo()
        {

            try
            {
                //  Get application info
                this.ApplicationInfo = GetApplicationInfo(this.Company);

                // Get User info
                DorneTia.UserAccount UserAccount = this.CompanyDatabase.UserAccounts.Single(u => u.ID == this.UserID);
                this.UserGroupID = UserAccount.UserGroupID;
                UserCulture = UserAccount.Culture;

                // Get loggedIn user group
                if (this.LoggedUserAccountID.HasValue)
                {
                    DorneTia.UserAccount LoggedUserAccount = this.CompanyDatabase.UserAccounts.Single(u => u.ID == this.LoggedUserAccountID);
                    this.LoggedUserGroupID = LoggedUserAccount.UserGroupID;
                }
            }
            catch (Exception exception)
            {
                this.LastException = exception;
            }
        }


        /// <summary>
        /// An area with no mapping (NotDefined) and an option the registration does not offer both
        /// give NotLicensed.
        /// </summary>
        private void CheckLicense(eAPILicense requiredLicense)
        {
            try
            {
                cApplicationInfo.eLicenseOptionType? licenseOptionType;

                licenseOptionType = GetLicenseType(requiredLicense);

                if (!licenseOptionType.HasValue || !this.ApplicationInfo.Registration.IsLicenseOptionAvailable(licenseOptionType.Value))
                {
                    this.SessionStatus = eSessionStatus.NotLicensed;
                }
            }
            catch (Exception exception)
            {
                this.LastException = exception;
            }
        }
        /// <summary>
        /// Names the option being accessed and the HTTP verb; HasAccess ignores it unless both ID
        /// and Verb are set.
        /// </summary>
        public class AccessOption
        {
            public string ID;
            public Web.API.Model.MethodFlag Verb;
        }
        /// <summary>
        /// The group checked is the token user's group from UpdateOtherInfo, not LoggedUserGroupID.
        /// </summary>
        private void CheckAccess(AccessOption accessOption)
        {
            try
            {
                if (!HasAccess(this.CompanyDatabase, this.UserGroupID, accessOption))
                {
                    this.SessionStatus = eSessionStatus.NoAccess;
                }
            }
            catch (Exception exception)
            {
                this.LastException = exception;
            }
        }


        private void UpdatePath(HttpRequestMessage request = null)
        {
            string strApplicationPath;

            // Begin Path
            if (request != null)
            {
                string strBaseServerUrl;

                strBaseServerUrl = request.RequestUri.AbsoluteUri.ToLower();
                if (strBaseServerUrl.IndexOf("/api/") > 0)
                {
                    strBaseServerUrl = strBaseServerUrl.Substring(0, strBaseServerUrl.IndexOf("/api/") + 1);
                }
                if (!string.IsNullOrEmpty(strBaseServerUrl))
                {
                    cCurrentSession.cPath path;

                    path = new cCurrentSession.cPath();
                    path.Update(strBaseServerUrl);
                    this.Path = path;
                }
            }
            strApplicationPath = HttpRuntime.AppDomainAppPath;
            // PathTools gets the application path with trailing backslashes removed, while
            // Global.Path.Disk gets it unchanged.
            PathTools.Initialize(strApplicationPath.TrimEnd('\\'));
            Global.Path.Disk.Update(strApplicationPath);
            // End Path
        }
        /// <summary>
        /// Picks the token user's culture first, then the company's, then the global default.
        /// UserCulture is set only by UpdateOtherInfo, so a session that stopped earlier falls
        /// through to the company check, which needs Company to be loaded.
        /// </summary>
        public ResourceTools.cResource GetResource()
        {
            string strCulture;

            strCulture = Global.GetDefaultCulture();

            if (!string.IsNullOrEmpty(UserCulture))
            {
                strCulture = UserCulture;
            }
            else if (!string.IsNullOrEmpty(this.Company.Culture))
            {
                strCulture = this.Company.Culture;
            }

            return new ResourceTools.cResource(strCulture);
        }

        /// <summary>
        /// Maps the final status to an API return code and HTTP status. The listed failures give
        /// 401 with no return code, RequiresUserLoggedIn gives 200 with
        /// OperationRequiresUserToBeLoggedIn, and AllOk or any other status gives 200 with
        /// NotDefined.
        /// </summary>
        public (Web.API.Model.ReturnCode, HttpStatusCode) GetResponseInfo()
        {
            Web.API.Model.ReturnCode returnCode;
            HttpStatusCode httpStatusCode;

            returnCode = Web.API.Model.ReturnCode.NotDefined;
            httpStatusCode = HttpStatusCode.OK;
            switch (this.SessionStatus)
            {
                case eSessionStatus.TokenTypeOnlyForRefresh:
                case eSessionStatus.InvalidToken:
                case eSessionStatus.OutdatedVersion:
                case eSessionStatus.InvalidSerialnumber:
                case eSessionStatus.NoAccess:
                case eSessionStatus.NotLicensed:
                    httpStatusCode = HttpStatusCode.Unauthorized;
                    break;
                case eSessionStatus.RequiresUserLoggedIn:
                    returnCode = Web.API.Model.ReturnCode.OperationRequiresUserToBeLoggedIn;
                    break;
            }

            return (returnCode, httpStatusCode);
        }


        /// <summary>
        /// A company with Number 0 and a LicenseCompanyID reads its application info through the
        /// license company with true; any other company uses its own ID with false.
        /// </summary>
        public static cApplicationInfo GetApplicationInfo(ValleBex.Company company)
        {
            cApplicationInfo applicationInfo = null;

            if (company.Number == 0 && company.LicenseCompanyID != null)
            {
                applicationInfo = new cApplicationInfo((int)company.LicenseCompanyID, true);
            }
            else
            {
                applicationInfo = new cApplicationInfo(company.ID, false);
            }

            return applicationInfo;
        }

        /// <summary>
        /// Denies only when an access row exists for the group and option and the flag for the verb
        /// is false: Get needs CanRead, Put CanEdit, Post CanInsert and Delete CanDelete. A null
        /// option, an unset verb or ID, no group, no matching row, or any other verb all allow
        /// access. For example, a Put on an option whose row has CanEdit false returns false.
        /// </summary>
        public static bool HasAccess(DorneTia.DorneTiaDataContext CompanyDatabase, int? userGroupID, AccessOption accessOption)
        {
            if (accessOption != null && accessOption.Verb != Web.API.Model.MethodFlag.NotDefined && !string.IsNullOrEmpty(accessOption.ID) && userGroupID.HasValue)
            {
                int intOptionType;

                intOptionType = 7;

                UserGroupAccess useGroupAccess;
                // If several rows match, FirstOrDefault uses the first one the query returns.
                useGroupAccess = CompanyDatabase.UserGroupAccesses.Where(uga => uga.OptionType == intOptionType && uga.UserGroupID == userGroupID && uga.OptionID == accessOption.ID).FirstOrDefault();

                if (useGroupAccess != null)
                {
                    if (
                        (accessOption.Verb == Web.API.Model.MethodFlag.Get && !useGroupAccess.CanRead) ||
                        (accessOption.Verb == Web.API.Model.MethodFlag.Put && !useGroupAccess.CanEdit) ||
                        (accessOption.Verb == Web.API.Model.MethodFlag.Post && !useGroupAccess.CanInsert) ||
                        (accessOption.Verb == Web.API.Model.MethodFlag.Delete && !useGroupAccess.CanDelete)
                    )
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Each defined area maps to the same option, WebServicesFB; NotDefined returns null, which
        /// CheckLicense treats as not licensed.
        /// </summary>
        public static cApplicationInfo.eLicenseOptionType? GetLicenseType(eAPILicense requiredLicense)
        {
            switch (requiredLicense)
            {
                case eAPILicense.Account:
                    return cApplicationInfo.eLicenseOptionType.WebServicesFB;
                case eAPILicense.Files:
                    return cApplicationInfo.eLicenseOptionType.WebServicesFB;
                case eAPILicense.Reports:
                    return cApplicationInfo.eLicenseOptionType.WebServicesFB;
                case eAPILicense.Settings:
                    return cApplicationInfo.eLicenseOptionType.WebServicesFB;
                case eAPILicense.Transactions:
                    return cApplicationInfo.eLicenseOptionType.WebServicesFB;
                default:
                    return null;
            }
        }
    }


    /// <summary>
    /// Class-level attribute that carries one eAPILicense value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class LicenseAttr : Attribute
    {
        public APISession.eAPILicense License;

        public LicenseAttr(APISession.eAPILicense license)
        {
            this.License = license;
        }


    }

    /// <summary>
    /// Marker attribute with no data; its presence is the only information it carries.
    /// </summary>
    public class RequiresLoggedUserAttr : System.Attribute
    {
        public RequiresLoggedUserAttr()
        { }
    }


    /// <summary>
    /// Produces a bare 401 with no body, the given reason phrase and the original request attached;
    /// combined with ChallengeWith, it also gets a WWW-Authenticate header.
    /// </summary>
    public class AuthenticationFailureResult : IHttpActionResult
    {
        public AuthenticationFailureResult(string reasonPhrase, HttpRequestMessage request)
        {
            ReasonPhrase = reasonPhrase;
            Request = request;
        }

        public string ReasonPhrase { get; private set; }

        public HttpRequestMessage Request { get; private set; }

        public Task<HttpResponseMessage> ExecuteAsync(CancellationToken cancellationToken)
        {
            // The response is built synchronously and returned as an already completed task.
            return Task.FromResult(Execute());
        }

        private HttpResponseMessage Execute()
        {
            HttpResponseMessage response;

            response = new HttpResponseMessage(HttpStatusCode.Unauthorized);
            response.RequestMessage = Request;
            response.ReasonPhrase = ReasonPhrase;
            return response;
        }
    }


/// <summary>
/// The string overloads build an AuthenticationHeaderValue from a scheme and an optional parameter,
/// then defer to the overload that does the wrapping.
/// </summary>
public static class HttpAuthenticationChallengeContextExtensions
    {
        public static void ChallengeWith(this HttpAuthenticationChallengeContext context, string scheme)
        {
            context.ChallengeWith(new AuthenticationHeaderValue(scheme));
        }

        public static void ChallengeWith(this HttpAuthenticationChallengeContext context, string scheme, string parameter)
        {
            context.ChallengeWith(new AuthenticationHeaderValue(scheme, parameter));
        }

        /// <summary>
        /// Replaces context.Result with a wrapper around the current result, so the challenge is
        /// applied only if that result ends up as 401. Calling it twice nests two wrappers, and a
        /// scheme already present is not added again.
        /// </summary>
        public static void ChallengeWith(this HttpAuthenticationChallengeContext context, AuthenticationHeaderValue challenge)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            context.Result = new AddChallengeOnUnauthorizedResult(
                challenge,
                context.Result);
        }
    }
}
