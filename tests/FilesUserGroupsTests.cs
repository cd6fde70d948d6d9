using System.Linq;
using System.Web;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The user groups file screen, opened from the main menu: it lists company 1's groups, and its
	/// new-row button asks the main page to open the group's edit window.
	/// </summary>
	public class FilesUserGroupsTests
	{
		[Fact]
		public void UserGroupListShowsTheCompanysGroupsAndOpensTheEditWindowForANewGroup()
		{
			var site = new SiteClient();
			string list = ReportTests.OpenScreen(site, "fileConfigurationUserGroup");
			using (var database = ReportTests.OpenCompany1())
			{
				string designation = database.UserGroups.Where(g => g.IsActive).OrderBy(g => g.Designation).First().Designation;
				Assert.Contains(">" + HttpUtility.HtmlEncode(designation) + "<", list);
			}

			site.PostBack("wucFileList1$wucButtonInsert$linkButton1");
			Assert.StartsWith("MFiles/UserGroupEdit.aspx?", SiteClient.OpenedWindows(site.Html)["UserGroupEdit"]);
		}
	}
}
