using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Web;
using Web.BusinessFunctions;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The notifications of company 1, opened from the main menu: a notification that the program
	/// raised is listed, and the user marks it as read.
	/// </summary>
	public class UtilsNotificationsTests
	{
		[Fact]
		public void NotificationIsListedAndMarkedAsRead()
		{
			// A SAF-T file to send, raised as the main page raises it (test setup: its check runs
			// only on the days the file is due), and not yet read.
			int id;
			using (var database = ReportTests.OpenCompany1())
			{
				new BFNotification(database).Add(eNotificationType.SAFTFileToSend, null, DateTime.Now);
				id = database.Notifications.Where(n => n.Type == (int)eNotificationType.SAFTFileToSend && !n.Outdated).OrderByDescending(n => n.ID).First().ID;
				database.NotificationUserAccounts.DeleteAllOnSubmit(database.NotificationUserAccounts.Where(nua => nua.NotificationID == id));
				database.SubmitChanges();
			}

			var site = new SiteClient();
			string list = ReportTests.OpenScreen(site, "utilsNotifications");
			Assert.Matches(">NotificationTypeSAFTFileToSend<.*?value='" + id + "'", list);

			// The user clicks the row's mark as read icon.
			list = site.PostBack("lbMarkAsRead", new Dictionary<string, string> { { "hfMarkAsRead", id.ToString() } });
			Assert.DoesNotContain("value='" + id + "'", list);
			using (var database = ReportTests.OpenCompany1())
			{
				Assert.True(database.NotificationUserAccounts.Single(nua => nua.NotificationID == id && nua.UserAccount.UserLogin == StartPathTests.DefaultLogin).Read);
			}
		}
	}
}
