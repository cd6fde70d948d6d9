/*
 * Request and response shapes for the account endpoints: login, authenticate and token generation.
 * TokenRQ carries the company, credentials and terminal code, and exposes Ok, a local completeness
 * check that is not serialized. GenerateTokenRS returns an access token and a refresh token, each
 * with a value and a lifetime in seconds, and leaves either one out of the JSON when it is null.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;
using ValleBex;
using Newtonsoft.Json;
using Web.API.Docs;

namespace Web.API.Model.Account
{
    [RequiredForAttr(MethodFlag.Post)]
    public class LoginRQ
    {
        public string UserLogin { get; set; }
        public string Password { get; set; }
    }

    public class LoginRS
    {
        public Login UserAccount { get; set; }
    }

    public class Login
    {
        public int ID { get; set; }
    }

    [RequiredForAttr(MethodFlag.Post)]
    public class AuthenticateRQ
    {
        public string UserLogin { get; set; }
        public string Password { get; set; }
    }

    public class AuthenticateRS
    {
        public AuthUserAccount UserAccount { get; set; }
    }

    public class AuthUserAccount
    {
        public int ID { get; set; }
    }


    [RequiredForAttr(MethodFlag.Post)]
    public class TokenRQ
    {
        public string Company { get; set; }
        public string UserLogin { get; set; }
        public string Password { get; set; }
        public int TerminalCode { get; set; }

        [JsonIgnore]
        public bool Ok
        {
            get
            {
                // Empty strings still pass; only a null string or a terminal code of zero or less
                // fails.
                if (Company == null || UserLogin == null || Password == null || TerminalCode <= 0)
                    return false;

                return true;
            }
        }
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class GenerateTokenRS
    {
        public Token AccessToken { get; set; }
        public Token RefreshToken { get; set; }
    }

    public class Token
    {
        public string Value { get; set; }
        /// <summary>
        /// Lifetime of the token as a count of seconds.
        /// </summary>
        public int ExpiringSeconds { get; set; }
    }
}
