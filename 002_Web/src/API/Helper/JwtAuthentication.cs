/*
 * Creates and validates the API's bearer tokens and enforces them on requests. GenerateToken signs
 * a JWT built from the session identifiers, with a lifetime read from appSettings, and returns it
 * with its local expiry. GetPrincipal checks a token's signature and lifetime and returns its
 * claims, or null. JwtAuthenticationAttribute reads the Authorization header of each request to a
 * marked controller or action, passes the token to GetPrincipal, and either sets the request
 * principal or records a failure result. Both sides take the key from APITokenSecretKey through
 * GetSecretKey, so a token verifies only while that setting keeps the value it was signed with.
 */
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Security.Claims;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Filters;
using Microsoft.IdentityModel.Tokens;
using Web.API.Model;

namespace Web.API.Helper
{
    /// <summary>
    /// Issues and reads the API's tokens: JWTs signed with HMAC-SHA256 using the key of the appSetting APITokenSecretKey (base64),
    /// carrying the claims that APISession reads (ID, TokenType, CompanyID, UserID, TerminalID, SerialNumber, exp).
    /// </summary>
    public static class JwtManager
    {
        private const int DefaultAccessTokenExpiringMinutes = 60;
        private const int DefaultRefreshTokenExpiringMinutes = 1440;

        public static (string, DateTime?) GenerateToken(int id, TokenType tokenType, int companyID, int userID, int terminalID, string serialNumber)
        {
            // One local timestamp feeds IssuedAt, NotBefore and Expires, so the three always
            // agree; the descriptor gets them in UTC while the returned expiry stays in local
            // time.
            DateTime now = DateTime.Now;
            DateTime expires = now.AddMinutes(GetExpiringMinutes(tokenType));

            // A null serial number is written as an empty claim, so the SerialNumber claim is
            // always present.
            var descriptor = new SecurityTokenDescriptor
            {
                Subject = new ClaimsIdentity(new[]
                {
                    new Claim("ID", id.ToString()),
                    new Claim("TokenType", tokenType.ToString()),
                    new Claim("CompanyID", companyID.ToString()),
                    new Claim("UserID", userID.ToString()),
                    new Claim("TerminalID", terminalID.ToString()),
                    new Claim("SerialNumber", serialNumber ?? string.Empty)
                }),
                IssuedAt = now.ToUniversalTime(),
                NotBefore = now.ToUniversalTime(),
                Expires = expires.ToUniversalTime(),
                SigningCredentials = new SigningCredentials(new SymmetricSecurityKey(GetSecretKey()), SecurityAlgorithms.HmacSha256Signature)
            };

            var handler = new JwtSecurityTokenHandler();
            // Returns the compact JWT and the local expiry; e.g. with
            // APIAccessTokenExpiringMinutes set to 30, an access token made at 10:00 reports
            // 10:30.
            return (handler.WriteToken(handler.CreateToken(descriptor)), expires);
        }

        /// <summary>
        /// The token's claims when its signature and lifetime are valid; null otherwise.
        /// </summary>
        public static ClaimsPrincipal GetPrincipal(string token)
        {
            try
            {
                var handler = new JwtSecurityTokenHandler();
                // Issuer and audience are never set when issuing, so they are not checked here;
                // ClockSkew zero makes a token fail as soon as its exp passes, with no tolerance
                // window.
                var parameters = new TokenValidationParameters
                {
                    ValidateIssuer = false,
                    ValidateAudience = false,
                    ValidateLifetime = true,
                    RequireExpirationTime = true,
                    RequireSignedTokens = true,
                    ValidateIssuerSigningKey = true,
                    IssuerSigningKey = new SymmetricSecurityKey(GetSecretKey()),
                    ClockSkew = TimeSpan.Zero
                };
                // Clearing the inbound map keeps claim types exactly as written (ID, TokenType and
                // the rest) instead of letting the handler rename known JWT claim names.
                handler.InboundClaimTypeMap.Clear();
                return handler.ValidateToken(token, parameters, out SecurityToken securityToken);
            }
            catch (ArgumentException)
            {
                // Malformed, expired, unsigned or wrongly signed tokens end here as null; a
                // missing or non-base64 key raises other exception types, which are not caught and
                // reach the caller.
                return null;
            }
            catch (SecurityTokenException)
            {
                return null;
            }
        }

        private static byte[] GetSecretKey()
        {
            string key = Global.GetConfigAppSettings("APITokenSecretKey", null);
            if (string.IsNullOrEmpty(key))
                throw new System.Configuration.ConfigurationErrorsException("The appSetting APITokenSecretKey is not set");
            return Convert.FromBase64String(key);
        }

        private static int GetExpiringMinutes(TokenType tokenType)
        {
            string key = tokenType == TokenType.Access ? "APIAccessTokenExpiringMinutes" : "APIRefreshTokenExpiringMinutes";
            int minutes;
            // Missing, non-numeric, zero or negative settings fall back to the defaults; e.g. "90"
            // gives 90 minutes, and "0" gives 60 for an access token. Any type other than Access
            // reads the refresh setting.
            if (!int.TryParse(Global.GetConfigAppSettings(key, null), out minutes) || minutes <= 0)
                minutes = tokenType == TokenType.Access ? DefaultAccessTokenExpiringMinutes : DefaultRefreshTokenExpiringMinutes;
            return minutes;
        }
    }

    /// <summary>
    /// Authentication filter of the API controllers: the request must carry "Authorization: Bearer token" with a token
    /// issued by JwtManager; its claims become the request's principal (read back by APISession). Otherwise 401 with a Bearer challenge.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public class JwtAuthenticationAttribute : Attribute, IAuthenticationFilter
    {
        public bool AllowMultiple
        {
            get { return false; }
        }

        public Task AuthenticateAsync(HttpAuthenticationContext context, CancellationToken cancellationToken)
        {
            // Only the action's own AllowAnonymous attribute is checked; such actions return with
            // neither principal nor error and run unauthenticated.
            if (context.ActionContext.ActionDescriptor.GetCustomAttributes<AllowAnonymousAttribute>().Any())
                return Task.FromResult(0);

            var authorization = context.Request.Headers.Authorization;
            // The scheme comparison ignores case, so "bearer" is accepted; an empty token counts
            // as missing.
            if (authorization == null || !string.Equals(authorization.Scheme, "Bearer", StringComparison.OrdinalIgnoreCase) || string.IsNullOrEmpty(authorization.Parameter))
            {
                context.ErrorResult = new AuthenticationFailureResult("Missing token", context.Request);
                return Task.FromResult(0);
            }

            ClaimsPrincipal principal = JwtManager.GetPrincipal(authorization.Parameter);
            if (principal == null)
                context.ErrorResult = new AuthenticationFailureResult("Invalid token", context.Request);
            else
                context.Principal = principal;

            return Task.FromResult(0);
        }

        public Task ChallengeAsync(HttpAuthenticationChallengeContext context, CancellationToken cancellationToken)
        {
            context.ChallengeWith("Bearer");
            return Task.FromResult(0);
        }
    }
}
