using System;
using System.Linq;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The end of month of company 1 (its days move on by themselves), opened from the main menu:
	/// confirmed, it runs its steps, keeps the date it ran and logs what it did.
	/// </summary>
	public class UtilsEndOfMonthTests
	{
		[Fact]
		public void ConfirmedEndOfMonthRunsAndIsLogged()
		{
			int lastEventID;
			using (var database = ReportTests.OpenCompany1())
			{
				lastEventID = database.EventLogs.Select(l => (int?)l.ID).Max() ?? 0;
			}
			DateTime started = DateTime.Now.AddSeconds(-1);

			var site = new SiteClient();
			Assert.Contains("UtilsEndOfMonthConfirm", ReportTests.OpenScreen(site, "utilsEndOfMonth"));
			site.PostBack("wucButtonYes$linkButton1");
			// It runs on a thread of its own; its progress window tells when it has ended.
			Assert.Contains("UtilsEndOfDayOrMonthFinishedWithSuccess", site.WaitForProgress("utilsEndOfMonth", 60, "WindowExecute(", "warning.png", "information.png"));

			using (var database = ReportTests.OpenCompany1())
			{
				Assert.True(database.GeneralConfigurations.Single().LastEndOfMonth >= started);
				Assert.True(database.EventLogs.Any(l => l.ID > lastEventID && l.Subject == "UtilsEndOfMonthLogTitle"));
			}
		}
	}
}
