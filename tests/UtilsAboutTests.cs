using System.Linq;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The about box, opened from company 1's main menu: it tells the licence, the server, the
	/// client and the session (company and user) it runs in.
	/// </summary>
	public class UtilsAboutTests
	{
		[Fact]
		public void AboutBoxShowsTheSessionsCompanyAndUser()
		{
			string about = ReportTests.OpenScreen(new SiteClient(), "utilsAbout");
			using (var global = ReportTests.OpenGlobal())
			{
				Assert.Contains("<b>AboutCompany:</b> 0001 - " + global.Companies.Single(c => c.Number == 1).ComercialDesignation + "<", about);
			}
			Assert.Contains("<b>AboutUserName (" + StartPathTests.DefaultLogin + "):</b>", about);
			Assert.Contains("<b>AboutBrowser :</b> ", about);
		}

		[Fact]
		public void AboutBoxOpensForABrowserThatSendsNoUserAgent()
		{
			var site = new SiteClient { UserAgent = null };
			string about = ReportTests.OpenScreen(site, "utilsAbout");
			Assert.Contains("<b>AboutOperatingSystem :</b> SystemInfoOperativeSystemUnableToDetermineName<", about);
		}
	}
}
