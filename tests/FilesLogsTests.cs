using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The logs of company 1, opened from the main menu: the event log lists the events that the
	/// program wrote and opens one's detail, and the active logins list the log in of the test.
	/// </summary>
	public class FilesLogsTests
	{
		[Fact]
		public void EventLogListsAnEventTheProgramWroteAndOpensItsDetail()
		{
			var site = new SiteClient();
			string list = ReportTests.OpenScreen(site, "utilsEventLog");

			// The first row of the list is selected as the user clicks it: the list asks the main
			// page to open the event's window, whose address names the event.
			Match row = Regex.Match(list, @"<tr class=""FileListRow"".*?</tr>", RegexOptions.Singleline);
			Assert.True(row.Success, list);
			site.PostBack(Regex.Match(row.Value, @"__doPostBack\(&#39;([^&]*lnkSelect)&#39;").Groups[1].Value);
			string url = SiteClient.OpenedWindows(site.Html)["EventViewerEdit"];
			int id = int.Parse(Regex.Match(url, @"[?&]id=(\d+)").Groups[1].Value);

			using (var database = ReportTests.OpenCompany1())
			{
				DorneTia.EventLog eventLog = database.EventLogs.Single(l => l.ID == id);
				Assert.Contains(">" + HttpUtility.HtmlEncode(eventLog.Subject) + "<", row.Value);

				string detail = site.Get(url);
				Assert.Matches("id=\"lblEventLogSubjectInfo\">" + Regex.Escape(HttpUtility.HtmlEncode(eventLog.Subject)) + "<", detail);
				Assert.Matches("id=\"lblEventLogOSDateInfo\">" + Regex.Escape(eventLog.OSDateTime.ToString("dd/MM/yyyy HH:mm:ss")) + "<", detail);
			}
		}

		[Fact]
		public void ActiveLoginListShowsTheLogInOfTheTest()
		{
			using (var database = ReportTests.OpenCompany1())
			{
				string list = ReportTests.OpenScreen(new SiteClient(), "utilsActiveLoginList");
				DorneTia.ActiveLogin login = database.ActiveLogins.Where(al => al.UserAccount.UserLogin == StartPathTests.DefaultLogin).OrderByDescending(al => al.LoginDate).First();
				Assert.Matches(Regex.Escape(login.LoginDate.ToString("dd/MM/yyyy HH:mm:ss")) + "<.*?>" + StartPathTests.DefaultLogin + "<", list);
				// The address is kept encrypted and shown decrypted.
				Assert.Contains(">127.0.0.1<", list);
			}
		}
	}
}
