using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using Web.API.Controller;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The API's account controllers, called as a client program calls them. Company 1 is not
    /// registered, so the licence refuses it a token: the other controllers are reached with no
    /// token, a wrong one, or a token signed as the site signs them for a session that the
    /// company's database does not hold, which each controller's own code refuses.
    /// </summary>
    public class ApiAccountTests
    {
        private static readonly HttpClient client = new HttpClient();

        /// <summary>
        /// The answer's status, reason and body.
        /// </summary>
        public static (HttpStatusCode status, string reason, string body) Send(string method, string path, string token = null, string body = "{}")
        {
            var request = new HttpRequestMessage(new HttpMethod(method), SiteClient.Site + "api/" + path);
            if (token != null)
            {
                request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
            }
            if (method != "GET")
            {
                request.Content = new StringContent(body, Encoding.UTF8, "application/json");
            }
            HttpResponseMessage response = client.SendAsync(request).Result;
            return (response.StatusCode, response.ReasonPhrase, response.Content.ReadAsStringAsync().Result);
        }

        /// <summary>
        /// A token signed with the site's key (web.config, APITokenSecretKey) for company 1's
        /// terminal and user, whose session (ID) the company's database does not hold.
        /// </summary>
        public static string UnknownSessionToken()
        {
            int companyID = ReportTests.Company1().ID;
            string key = XDocument.Load(Path.Combine(Environment.GetEnvironmentVariable("TEST_SITE_DIR"), "web.config")).Descendants("add").Single(a => (string)a.Attribute("key") == "APITokenSecretKey").Attribute("value").Value;
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            string content = Base64Url(Encoding.UTF8.GetBytes("{\"alg\":\"HS256\",\"typ\":\"JWT\"}")) + "." + Base64Url(Encoding.UTF8.GetBytes(
                "{\"ID\":\"" + int.MaxValue + "\",\"TokenType\":\"Access\",\"CompanyID\":\"" + companyID + "\",\"UserID\":\"1\",\"TerminalID\":\"1\",\"SerialNumber\":\"-\",\"nbf\":" + (now - 60) + ",\"exp\":" + (now + 600) + "}"));
            using (var hmac = new HMACSHA256(Convert.FromBase64String(key)))
            {
                return content + "." + Base64Url(hmac.ComputeHash(Encoding.UTF8.GetBytes(content)));
            }
        }

        private static string Base64Url(byte[] bytes)
        {
            return Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        /// <summary>
        /// Every action of the category's controllers, as "VERB Category/Controller[/id]".
        /// </summary>
        public static List<string> Actions(string category)
        {
            return typeof(APIController).Assembly.GetTypes()
                .Where(t => t.IsSubclassOf(typeof(APIController)) && APIController.GetControllerAccessOption(t).groupName == category)
                .SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .Select(m => m.Name.ToUpper() + " " + APIController.GetControllerAccessOption(t).controllerName.Replace('.', '/') + (m.GetParameters().Any(p => p.Name == "id") ? "/1" : "")))
                .ToList();
        }

        /// <summary>
        /// Each action refuses a request with no token or a wrong one (the authentication's 401),
        /// and its own code refuses a session that the database does not hold (401, no body).
        /// </summary>
        public static void AssertRefusals(IEnumerable<string> actions, string query = "")
        {
            string unknownSession = UnknownSessionToken();
            foreach (string action in actions)
            {
                string[] verbAndPath = action.Split(' ');
                Assert.Equal((HttpStatusCode.Unauthorized, "Missing token", ""), Send(verbAndPath[0], verbAndPath[1] + query));
                Assert.Equal((HttpStatusCode.Unauthorized, "Invalid token", ""), Send(verbAndPath[0], verbAndPath[1] + query, "not.a.token"));
                Assert.Equal((HttpStatusCode.Unauthorized, "Unauthorized", ""), Send(verbAndPath[0], verbAndPath[1] + query, unknownSession));
            }
        }

        [Fact]
        public void GenerateTokenAnswersTheLicencesRefusalAndTheOtherAccountControllersRefuseAWrongSession()
        {
            StartPathTests.LogIn(new SiteClient());

            // Company 1 is not registered: its web-services user is refused a token (401, no code).
            Assert.Equal((HttpStatusCode.Unauthorized, "Unauthorized", ""), Send("POST", "Account/GenerateToken", null,
                "{\"Company\":\"0001\",\"UserLogin\":\"" + ServicesGenericTests.WebServicesLogin() + "\",\"Password\":\"" + ServicesGenericTests.WebServicesPassword + "\",\"TerminalCode\":1}"));
            // A body without the user's login is refused before any look-up.
            Assert.Equal(HttpStatusCode.Unauthorized, Send("POST", "Account/GenerateToken", null, "{\"Company\":\"0001\",\"TerminalCode\":1}").status);

            List<string> actions = Actions("Account");
            Assert.Equal(5, actions.Count);
            AssertRefusals(actions.Where(a => a != "POST Account/GenerateToken"));
        }
    }
}
