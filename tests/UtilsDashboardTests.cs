using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The dashboard of company 1, opened from the main menu: each chart it shows asks the
	/// dashboard's page methods (DashboardWS.aspx) for its figures, and these are the company's.
	/// </summary>
	public class UtilsDashboardTests
	{
		/// <summary>
		/// The monthly billing of the month given, as the dashboard's call for that chart answers.
		/// </summary>
		private static decimal MonthlyBilling(SiteClient site, DateTime month)
		{
			string answer = Regex.Unescape(Regex.Match(site.PostJson("LanriVik/DashboardWS.aspx/GetData", "{\"chart\":\"MonthlyBilling\",\"width\":500,\"height\":300}"), "\"d\":\"(.*)\"}$").Groups[1].Value);
			Match serie = Regex.Match(answer, "\"name\": \"" + month.Year + "\", \"data\": \\[(.*?)\\]");
			Assert.True(serie.Success, answer);
			// The year's points are its months in order.
			string value = Regex.Matches(serie.Groups[1].Value, "\"y\": ([-0-9.]+)")[month.Month - 1].Groups[1].Value;
			return decimal.Parse(value, CultureInfo.InvariantCulture);
		}

		[Fact]
		public void MonthlyBillingChartAnswersWithTheCompanysSales()
		{
			var site = new SiteClient();
			string screen = ReportTests.OpenScreen(site, "utilsDashboard");
			Assert.Contains("DashboardUpdateChart(true, 'DashboardChart_0', 'MonthlyBilling', 500, 300", screen);
			decimal before = MonthlyBilling(site, DateTime.Today);

			// An invoice-receipt (D5, a sale that the company's SAF-T counts) adds its total before
			// tax to its month.
			DorneTia.DocumentHeader invoice = UtilsTestDocuments.NewClosedDocument("Dashboard sale " + Guid.NewGuid().ToString("N").Substring(0, 8), 12.30M, "D5");
			Assert.Equal(10.00M, invoice.TotalWithoutTaxesAfterDiscounts);
			Assert.Equal(before + 10.00M, MonthlyBilling(site, invoice.DocumentDate));
		}
	}
}
