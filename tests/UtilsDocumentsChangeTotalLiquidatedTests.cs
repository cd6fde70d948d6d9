using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The sales documents change of total liquidated of company 1, opened from the main menu: a
	/// closed document, found by its number, shows its totals and takes a new total liquidated; a
	/// total liquidated above the document's total is refused with the screen's message.
	/// </summary>
	public class UtilsDocumentsChangeTotalLiquidatedTests
	{
		/// <summary>
		/// A new document of 12,30 with tax, nothing liquidated, found on the screen; returns the
		/// screen's fields.
		/// </summary>
		private static Dictionary<string, string> FindNewDocument(SiteClient site, out DorneTia.DocumentHeader document)
		{
			document = UtilsTestDocuments.NewClosedDocument("Document to liquidate " + System.Guid.NewGuid().ToString("N").Substring(0, 8));
			var fields = UtilsTestDocuments.OpenWithDocumentType(site, "utilsDocumentsSaleChangeTotalLiquidated", document);
			fields["txtDocumentNumber"] = document.DocumentNumber;
			Assert.Matches("value=\"12,30\"[^>]*id=\"txtDocumentTotal\"", site.PostBack("wucButtonConfirm$linkButton1", fields));
			return fields;
		}

		private static decimal StoredTotalLiquidated(DorneTia.DocumentHeader document)
		{
			using (var database = ReportTests.OpenCompany1())
			{
				return database.DocumentHeaders.Single(dh => dh.ID == document.ID).TotalLiquidated;
			}
		}

		[Fact]
		public void NewTotalLiquidatedIsSaved()
		{
			var site = new SiteClient();
			DorneTia.DocumentHeader document;
			var fields = FindNewDocument(site, out document);

			// The screen asks for confirmation; the user answers yes.
			fields["txtNewDocumentTotalLiquidated"] = "5,00";
			Assert.Contains("WindowOpen('UtilsDocumentsChangeTotalLiquidatedConfirmation'", site.PostBack("wucButtonConfirm$linkButton1", fields));
			Assert.Contains("WindowOpen('UtilsDocumentsChangeTotalLiquidatedFinished'", site.PostBack("lbConfirmDocumentChangeTotalLiquidated", fields));
			Assert.Equal(5.00M, StoredTotalLiquidated(document));
		}

		[Fact]
		public void TotalLiquidatedAboveTheDocumentsTotalIsRefused()
		{
			var site = new SiteClient();
			DorneTia.DocumentHeader document;
			var fields = FindNewDocument(site, out document);

			fields["txtNewDocumentTotalLiquidated"] = "12,31";
			string screen = site.PostBack("wucButtonConfirm$linkButton1", fields);
			Assert.Contains("UtilsDocumentsChangeTotalLiquidatedInvalidValue", screen);
			Assert.DoesNotContain("WindowOpen('UtilsDocumentsChangeTotalLiquidatedConfirmation'", screen);
			Assert.Equal(0M, StoredTotalLiquidated(document));
		}
	}
}
