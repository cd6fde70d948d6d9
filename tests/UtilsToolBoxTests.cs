using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The toolbox of company 1, opened from the main menu: it lists the options the user opened
	/// last, and one of them added to the user's own shortcuts is listed there.
	/// </summary>
	public class UtilsToolBoxTests
	{
		[Fact]
		public void LastUsedOptionIsListedAndAddedToTheUsersShortcuts()
		{
			using (var database = ReportTests.OpenCompany1())
			{
				database.ToolboxShortcuts.DeleteAllOnSubmit(database.ToolboxShortcuts.Where(s => s.OptionID == "utilsAbout" && s.UserAccount.UserLogin == StartPathTests.DefaultLogin));
				database.SubmitChanges();
			}
			var site = new SiteClient();
			string main = StartPathTests.LogIn(site);
			ReportTests.OpenFromMenu(site, main, "utilsAbout");

			// The toolbox opens in a window of its own name.
			Match option = Regex.Match(main, "data-name=\"utilsToolBox\"[^>]*><a href=\"([^\"]*)\"");
			site.Get(SiteClient.OpenedWindows(HttpUtility.HtmlDecode(option.Groups[1].Value))["Toolbox"]);
			string history = site.PostBack("lbHistory");
			Match last = Regex.Match(history, "id=\"(rptShortcuts_ctl00)_hlShortcut\" href=\"[^\"]*WindowOpen\\(&#39;utilsAbout&#39;");
			Assert.True(last.Success, history);

			site.PostBack(last.Groups[1].Value.Replace('_', '$') + "$lbAddRemove");
			string shortcuts = site.PostBack("lbUserdefined");
			Assert.Matches("WindowOpen\\(&#39;utilsAbout&#39;.*?>-</a>", shortcuts);
			using (var database = ReportTests.OpenCompany1())
			{
				DorneTia.UserAccount user = database.UserAccounts.Single(u => u.UserLogin == StartPathTests.DefaultLogin);
				Assert.Equal((byte)Web.UI.Toolbox.eShortcutsType.Userdefined, user.ToolboxShortcutGroupType);
				Assert.Contains("utilsAbout", database.ToolboxShortcuts.Where(s => s.UserAccountID == user.ID).Select(s => s.OptionID));
			}
		}
	}
}
