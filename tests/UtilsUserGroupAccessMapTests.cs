using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using DorneTia;
using Web;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The user group access map of company 1, opened from the main menu: confirmed, it writes the
	/// map of the groups' rights on the menu options and offers it for download.
	/// </summary>
	public class UtilsUserGroupAccessMapTests
	{
		[Fact]
		public void MapShowsTheRightsGivenToAGroup()
		{
			// A standard group that may only read the about box (an option without a row is open
			// to the group).
			string designation = "Map group " + Guid.NewGuid().ToString("N").Substring(0, 8);
			using (var database = ReportTests.OpenCompany1())
			{
				UserGroup group = RulesCompany.Add(database, new UserGroup { Designation = designation, IsActive = true, Type = (byte)eUserGroupType.Standard, HourBegin = "00:00", HourEnd = "23:59" });
				RulesCompany.Add(database, new UserGroupAccess { UserGroupID = group.ID, OptionType = (byte)eUserGroupAccessOptionType.Menu, OptionID = "utilsAbout", CanRead = true });
			}

			var site = new SiteClient();
			ReportTests.OpenScreen(site, "utilsUserGroupAccessMap");
			string link = HttpUtility.HtmlDecode(Regex.Match(site.PostBack("wucButtonYes$linkButton1"), "id=\"linkExportedFile\" href=\"([^\"]*)\"").Groups[1].Value);
			string map = site.Get(link);

			// The groups' columns, in the order of their names: four rights each.
			var groups = Regex.Matches(map, "<td colspan='4' style='text-align:center; width:200px'>([^<]*)</td>").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
			int column = groups.IndexOf(designation) * 4;
			Func<string, string[]> rights = option => Regex.Matches(Regex.Match(map, ">" + option + "</td>(.*?)</tr>", RegexOptions.Singleline).Groups[1].Value, "<td align='center'>([^<]*)</td>")
				.Cast<Match>().Skip(column).Take(4).Select(m => m.Groups[1].Value).ToArray();
			Assert.Equal(new[] { "&radic;", "&nbsp;", "&nbsp;", "&nbsp;" }, rights("MenuUtilsAbout"));
			Assert.Equal(new[] { "&radic;", "&radic;", "&radic;", "&radic;" }, rights("MenuUtilsSearch"));

			// The seeded group, whose user opens every option, is a standard group: the map marks
			// its menu rights, and its edit window shows its type as standard.
			UserGroup seeded;
			using (var database = ReportTests.OpenCompany1())
			{
				seeded = database.UserGroups.OrderBy(g => g.ID).First();
			}
			column = groups.IndexOf(seeded.Designation) * 4;
			Assert.Equal(new[] { "&radic;", "&radic;", "&radic;", "&radic;" }, rights("MenuUtilsUserGroupAccessMap"));
			ReportTests.OpenFromMenu(site, site.Get("MainPage.aspx"), "fileConfigurationUserGroup");
			string edit = site.Get(Regex.Replace(SiteClient.OpenedWindows(site.PostBack("wucFileList1$wucButtonInsert$linkButton1"))["UserGroupEdit"], "\\?", "?id=" + seeded.ID + "&"));
			Assert.Matches("<option selected=\"selected\" value=\"0\">UserGroupTypeStandard</option>", edit);
		}
	}
}
