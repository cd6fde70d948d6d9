/*
 * Adds rows to company 1's event, user access and e-mail logs, deletes them through each list's
 * delete window, and checks what the database keeps. Each test stores its row directly, runs
 * Delete on a fresh session, then opens a new database context to read the result. Dates are
 * entered day first, so 02/01/1999 is Day, 2 January 1999.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorneTia;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The deletes of company 1's logs (events, user accesses, e-mails), opened from their lists'
	/// delete buttons: the rows of the dates entered are deleted, the others kept.
	/// </summary>
	public class UtilsLogDeletesTests
	{
		/// <summary>
		/// The rows these tests add are dated on this day; the date fields take it as 02/01/1999.
		/// </summary>
		private static readonly DateTime Day = new DateTime(1999, 1, 2);

		/// <summary>
		/// Opens the log list of the menu option and, with its delete button, the delete window;
		/// confirms it with the fields given; returns the page that the confirm answers.
		/// </summary>
		private static string Delete(string option, string windowID, Dictionary<string, string> fields)
		{
			// A new session each time; the delete window is found by its id among the windows that
			// the list's extra button opened, so that page must be read before the confirm.
			var site = new SiteClient();
			ReportTests.OpenScreen(site, option);
			site.PostBack("wucFileList1$wucButtonExtraButton1$linkButton1");
			site.Get(SiteClient.OpenedWindows(site.Html)[windowID]);
			return site.PostBack("wucButtonConfirm$linkButton1", fields);
		}

		[Fact]
		public void EventLogDeleteDeletesTheEventsOfTheDates()
		{
			int id;
			using (var database = ReportTests.OpenCompany1())
			{
				id = RulesCompany.Add(database, new EventLog { OSDateTime = Day, LogType = (short)Web.LogTools.eType.Warning, Subject = "Old event", Body = "" }).ID;
			}
			// From and to are the same day, so only Day's rows fall in the range; the empty type
			// still lets the Warning event be deleted.
			Delete("utilsEventLog", "EventLogDelete", new Dictionary<string, string> { { "txtEventLogFromOSDate", "02/01/1999" }, { "txtEventLogToOSDate", "02/01/1999" }, { "ddlEventLogType", "" } });
			using (var database = ReportTests.OpenCompany1())
			{
				Assert.False(database.EventLogs.Any(l => l.ID == id));
				// Rows later than 3 January 1999 must stay; this holds only when the log has such
				// rows, and shows that the delete did not reach past the range's end.
				Assert.True(database.EventLogs.Any(l => l.OSDateTime > Day.AddDays(1)));
			}
		}

		[Fact]
		public void EventLogDeleteWithNoEndDateDeletesTheEventsFromTheStartDateOn()
		{
			int id;
			using (var database = ReportTests.OpenCompany1())
			{
				id = RulesCompany.Add(database, new EventLog { OSDateTime = new DateTime(2100, 1, 2), LogType = (short)Web.LogTools.eType.Warning, Subject = "Future event", Body = "" }).ID;
			}
			// With no end date, every event from 1 January 2100 on is deleted.
			Delete("utilsEventLog", "EventLogDelete", new Dictionary<string, string> { { "txtEventLogFromOSDate", "01/01/2100" }, { "txtEventLogToOSDate", "" }, { "ddlEventLogType", "" } });
			using (var database = ReportTests.OpenCompany1())
			{
				Assert.False(database.EventLogs.Any(l => l.ID == id));
				// Day.AddYears(100) is 2 January 2099, so an earlier event that survives shows
				// that the delete stayed at or after its start date.
				Assert.True(database.EventLogs.Any(l => l.OSDateTime < Day.AddYears(100)));
			}
		}

		[Fact]
		public void UserAccountAccessLogDeleteDeletesTheAccessesOfTheDates()
		{
			int id;
			using (var database = ReportTests.OpenCompany1())
			{
				UserAccount user = database.UserAccounts.Single(u => u.UserLogin == StartPathTests.DefaultLogin);
				id = RulesCompany.Add(database, new UserAccountAccessLog { UserAccountID = user.ID, TerminalConfigurationID = database.TerminalConfigurations.First().ID, AccessDateTime = Day }).ID;
			}
			// The range opens a day early, 1 to 2 January 1999, and still takes the access dated
			// on Day.
			Delete("utilsUserAccountAccessLog", "UserAccountAccessLogDelete", new Dictionary<string, string> { { "txtAccessLogFromDate", "01/01/1999" }, { "txtAccessLogToDate", "02/01/1999" } });
			using (var database = ReportTests.OpenCompany1())
			{
				Assert.False(database.UserAccountAccessLogs.Any(l => l.ID == id));
				Assert.True(database.UserAccountAccessLogs.Any(l => l.AccessDateTime > Day.AddDays(1)));
			}
		}

		[Fact]
		public void EmailLogDeleteDeletesTheEmailsOfTheDatesAndSendResult()
		{
			int sent, failed;
			using (var database = ReportTests.OpenCompany1())
			{
				sent = RulesCompany.Add(database, new EmailLog { OSDateTime = Day, From = "company@example.com", To = "client@example.com", Subject = "Old e-mail", Body = "", SendResult = (byte)Web.eEmailSendResult.Success }).ID;
				// Both e-mails share the day; only the send result tells them apart, so the result
				// filter decides which one goes.
				failed = RulesCompany.Add(database, new EmailLog { OSDateTime = Day, From = "company@example.com", To = "client@example.com", Subject = "Old e-mail", Body = "", SendResult = (byte)Web.eEmailSendResult.Error }).ID;
			}
			Delete("utilsEmailLog", "EmailLogDelete", new Dictionary<string, string> { { "txtEmailLogFromOSDate", "02/01/1999" }, { "txtEmailLogToOSDate", "02/01/1999" }, { "ddlEmailLogSendResult", ((byte)Web.eEmailSendResult.Success).ToString() } });
			using (var database = ReportTests.OpenCompany1())
			{
				Assert.False(database.EmailLogs.Any(l => l.ID == sent));
				Assert.True(database.EmailLogs.Any(l => l.ID == failed));
				// The failed e-mail outlived the delete, so the test removes it here to leave no
				// 1999 row behind.
				database.EmailLogs.DeleteAllOnSubmit(database.EmailLogs.Where(l => l.ID == failed));
				database.SubmitChanges();
			}
		}
	}
}
