using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The search utility of company 1, opened from the main menu: a text entered finds the
	/// document lines that hold it, listed in the results window that the search opens; that
	/// window opened with no search before it shows an empty list.
	/// </summary>
	public class UtilsSearchTests
	{
		[Fact]
		public void TextEnteredFindsTheDocumentLinesThatHoldIt()
		{
			string word = "Search" + Guid.NewGuid().ToString("N").Substring(0, 8);
			DorneTia.DocumentHeader document = UtilsTestDocuments.NewClosedDocument("Line with " + word);

			var site = new SiteClient();
			string screen = ReportTests.OpenScreen(site, "utilsSearch");
			Assert.Contains("id=\"txtText\"", screen);
			site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "txtText", word } });

			// The search runs on a thread of its own; when it ends, its progress window opens the
			// results window.
			string progress = Regex.Unescape(Regex.Match(site.WaitForProgress("utilsSearch", 60, "WindowExecute(", "warning.png", "information.png"), @"WindowExecute\('[^']*', '((?:[^'\\]|\\.)*)'").Groups[1].Value);
			string results = site.Get(SiteClient.OpenedWindows(progress)["SearchResults"]);
			Assert.Matches(">Line with " + word + "<.*?>" + Regex.Escape(UtilsTestDocuments.DocumentTypeCode + " " + document.DocumentNumber) + "<", results);
		}

		[Fact]
		public void ResultsWindowOpenedWithNoSearchBeforeShowsAnEmptyList()
		{
			var site = new SiteClient();
			StartPathTests.LogIn(site);
			string results = site.Get("LanriVik/SearchResults.aspx?searchtype=0&jOS=SearchResults&jOSP=");
			Assert.Contains("top.WindowSetTitle('SearchResults', '')", results);
		}
	}
}
