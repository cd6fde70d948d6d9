/*
 * Issues an access and refresh token pair for a user on a terminal, backed by a new active
 * APIToken row. The row is saved first so that its database ID can be embedded in both tokens, and
 * then it is updated with one-way encrypted copies of the token values.
 */
using System;
using System.Linq;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;
using DorneTia;
using ValleBex;

namespace Web.API.Services.Account
{
    public class Token
    {
        /// <summary>
        /// Creates a new Authentication Token
        /// </summary>
        public static (Web.API.Model.Account.Token AccessToken, Web.API.Model.Account.Token RefreshToken) New(DorneTiaDataContext CompanyDatabase, ValleBex.Company company, int userAccountID, int terminalConfigurationID)
        {
            var currentDatabaseVersion = CompanyDatabase.GeneralConfigurations.Single().DatabaseVersion;

            string tokenValue;
            DateTime? tokenExpirationDate;
            DateTime now = DateTime.Now;

            //Add APIToken
            var apiToken = new APIToken
            {
                UserAccountID = userAccountID,
                TerminalConfigurationID = terminalConfigurationID,
                Version = Settings.Version.GetFormatedApplicationVersion(),
                CreationDate = DateTime.Now,
                IsActive = true,
                LoggedUserAccountID = null,
                AccessToken = string.Empty,
                RefreshToken = string.Empty
            };
            CompanyDatabase.APITokens.InsertOnSubmit(apiToken);
            // The first save lets LINQ to SQL fill apiToken.ID, which GenerateToken needs. The
            // token columns hold empty strings until the second save.
            CompanyDatabase.SubmitChanges();
            (tokenValue, tokenExpirationDate) = Helper.JwtManager.GenerateToken(apiToken.ID, Model.TokenType.Access, company.ID, userAccountID, terminalConfigurationID, Encryption.GenericDecryptWithKey(company.LicenseSerialNumber));
            var accessToken = new Model.Account.Token();
            accessToken.Value = tokenValue;
            // Seconds are counted from now, read at the start, so both tokens share one reference
            // instant and the cast truncates. For example, an expiry 3600.7 s after now gives
            // 3600. A null expiry makes .Value throw.
            accessToken.ExpiringSeconds = (int)(tokenExpirationDate.Value - now).TotalSeconds;

            (tokenValue, tokenExpirationDate) = Helper.JwtManager.GenerateToken(apiToken.ID, Model.TokenType.Refresh, company.ID, userAccountID, terminalConfigurationID, Encryption.GenericDecryptWithKey(company.LicenseSerialNumber));
            var refreshToken = new Model.Account.Token();
            refreshToken.Value = tokenValue;
            refreshToken.ExpiringSeconds = (int)(tokenExpirationDate.Value - now).TotalSeconds;

            // Only one-way encrypted forms are stored, so the plain token values exist only in the
            // returned tuple.
            apiToken.AccessToken = Encryption.SimpleEncryptOneWay(accessToken.Value);
            apiToken.RefreshToken = Encryption.SimpleEncryptOneWay(refreshToken.Value);
            CompanyDatabase.SubmitChanges();

            return (accessToken, refreshToken);
        }
    }
}
