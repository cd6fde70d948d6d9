using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The read-only logs of company 1, opened from the main menu: the user access log lists the
	/// log in of the test, and the e-mail log lists an e-mail logged in the company.
	/// </summary>
	public class FilesAccessLogsTests
	{
		[Fact]
		public void UserAccountAccessLogListShowsTheLogInOfTheTest()
		{
			using (var database = ReportTests.OpenCompany1())
			{
				var site = new SiteClient();
				// The list opens on its last page, that of the newest accesses.
				string list = ReportTests.OpenScreen(site, "utilsUserAccountAccessLog");
				DorneTia.UserAccountAccessLog access = database.UserAccountAccessLogs.Where(l => l.UserAccount.UserLogin == StartPathTests.DefaultLogin).OrderByDescending(l => l.ID).First();
				Assert.Matches(Regex.Escape(access.AccessDateTime.ToString("dd/MM/yyyy HH:mm:ss")) + "<.*?>" + StartPathTests.DefaultLogin + "<", list);
				// The address is kept encrypted and shown decrypted.
				Assert.Contains(">127.0.0.1<", list);
			}
		}

		[Fact]
		public void EmailLogListShowsAnEmailOfTheCompany()
		{
			string subject = "Test e-mail " + Guid.NewGuid().ToString("N").Substring(0, 8);
			using (var database = ReportTests.OpenCompany1())
			{
				// An e-mail sent with success, logged as the program logs it, with the oldest date
				// of the log, so that it is on the list's first page.
				database.EmailLogs.InsertOnSubmit(new DorneTia.EmailLog { OSDateTime = new DateTime(2000, 1, 1), From = "company@example.com", To = "client@example.com", Subject = subject, Body = "Body", SendResult = 1 });
				database.SubmitChanges();
			}

			var site = new SiteClient();
			ReportTests.OpenScreen(site, "utilsEmailLog");
			// The user filters the list by the send result "success".
			string list = site.PostBack("wucFileList1$wucButtonFilter$linkButton1", new Dictionary<string, string> { { "wucFileList1$NewFilter_ddlFields1", "1_1" }, { "wucFileList1$FilterContent_ddlEnumItems1_1", "1" } });
			Assert.Matches("01/01/2000 00:00:00<.*?>client@example.com<.*?>" + subject + "<", list);
		}

		[Fact]
		public void EmailLogPreviewShowsAPlainTextBodyAsText()
		{
			string subject = "Test e-mail " + Guid.NewGuid().ToString("N").Substring(0, 8);
			var email = new DorneTia.EmailLog { From = "company@example.com", To = "client@example.com", Subject = subject, Body = "Press <Enter> to confirm.", MessageType = 1, SendResult = 1 };
			using (var database = ReportTests.OpenCompany1())
			{
				// A plain-text e-mail whose body names a key between angle brackets, older than
				// the rest of the log, so that it is on the list's first page.
				email.OSDateTime = (database.EmailLogs.Select(l => (DateTime?)l.OSDateTime).Min() ?? new DateTime(2000, 1, 1)).AddDays(-1);
				database.EmailLogs.InsertOnSubmit(email);
				database.SubmitChanges();
			}

			try
			{
				var site = new SiteClient();
				ReportTests.OpenScreen(site, "utilsEmailLog");
				string list = site.PostBack("wucFileList1$wucButtonFilter$linkButton1", new Dictionary<string, string> { { "wucFileList1$NewFilter_ddlFields1", "1_1" }, { "wucFileList1$FilterContent_ddlEnumItems1_1", "1" } });
				Match row = Regex.Match(list, "<tr[^>]*>(?:(?!</tr>).)*" + subject + "(?:(?!</tr>).)*</tr>", RegexOptions.Singleline);
				Assert.True(row.Success, list);
				// The user opens the e-mail from the list; its preview shows the body in a frame.
				string preview = site.Get(SiteClient.OpenedWindows(site.PostBack(Regex.Match(row.Value, @"__doPostBack\(&#39;([^&]*lnkSelect)&#39;").Groups[1].Value)).First(w => w.Key.StartsWith("EmailPreview_")).Value);
				string body = site.Get("UI/" + Regex.Unescape(Regex.Match(preview, @"getElementById\('FRAMEBody'\)\.src = '([^']*)'").Groups[1].Value));
				Assert.Contains("Press &lt;Enter&gt; to confirm.", body);
			}
			finally
			{
				// The e-mail leaves the log, so that the other tests' pages of the log stay as
				// they were.
				using (var database = ReportTests.OpenCompany1())
				{
					database.EmailLogs.DeleteOnSubmit(database.EmailLogs.Single(l => l.ID == email.ID));
					database.SubmitChanges();
				}
			}
		}
	}
}
