using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A company's address: its code and a terminal's number as the path (RoutingCheck) open the
    /// program on that company, so the main page asks for the login and not for the company.
    /// </summary>
    public class CompaniesAddressTests
    {
        [Fact]
        public void CompanyCodeAndTerminalInTheAddressOpenTheProgramOnTheCompany()
        {
            StartPathTests.LogIn(new SiteClient());
            using (var global = ReportTests.OpenGlobal())
            {
                string code = global.Companies.Single(c => c.Number == 1).Code;
                global.ExecuteCommand("UPDATE [dbo].[Company] SET [Code] = {0} WHERE [Number] = 1", "C1ADDRESS");
                try
                {
                    var site = new SiteClient();
                    site.Get("C1ADDRESS/1");
                    string main = Regex.Unescape(Regex.Match(site.Html, @"document\.location\.href=\\'([^\\]*)\\'").Groups[1].Value);
                    Assert.Contains("CompanyCode=C1ADDRESS", main);
                    var windows = SiteClient.OpenedWindows(site.Get(main));
                    Assert.Contains("UserAuthentication", windows.Keys);
                    Assert.DoesNotContain("CompanySelect", windows.Keys);
                }
                finally
                {
                    if (code == null) global.ExecuteCommand("UPDATE [dbo].[Company] SET [Code] = NULL WHERE [Number] = 1");
                    else global.ExecuteCommand("UPDATE [dbo].[Company] SET [Code] = {0} WHERE [Number] = 1", code);
                }
            }
        }
    }
}
