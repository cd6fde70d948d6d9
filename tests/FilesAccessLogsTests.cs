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
	}
}
