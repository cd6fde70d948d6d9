using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The change of document numbering of company 1, opened from the main menu: a document type
	/// and serial show their last number and the next one, and the next document closed takes the
	/// number the user sets.
	/// </summary>
	public class UtilsDocumentChangeNumberingTests
	{
		[Fact]
		public void NextDocumentTakesTheNumberSet()
		{
			DorneTia.DocumentHeader last = UtilsTestDocuments.NewClosedDocument("Last numbered " + System.Guid.NewGuid().ToString("N").Substring(0, 8));

			var site = new SiteClient();
			ReportTests.OpenScreen(site, "utilsDocumentChangeNumbering");
			// The type chosen fills its serials; its serial counts by year and warehouse.
			var fields = new Dictionary<string, string> { { "ddlDocumentType", last.DocumentTypeID.ToString() } };
			string screen = site.PostBack("ddlDocumentType", fields);
			Assert.Contains("id=\"lblLastDocumentNumberValue\">" + last.DocumentNumber + "<", screen);
			Assert.Matches("value=\"" + (last.DocumentNumberPartNumber + 1) + "\"[^>]*id=\"txtNextDocumentNumber\"", screen);

			long? next = last.DocumentNumberPartNumber + 50;
			fields["ddlDocumentSerial"] = last.DocumentSerialID.ToString();
			fields["ddlYear"] = last.DocumentYear.ToString();
			fields["ddlWarehouse"] = last.SourceWarehouseID.ToString();
			fields["txtNextDocumentNumber"] = next.ToString();
			Assert.Contains("WindowOpen('DocumentChangeNumberingUpdated'", site.PostBack("wucButtonConfirm$linkButton1", fields));

			Assert.Equal(next, UtilsTestDocuments.NewClosedDocument("Numbered " + System.Guid.NewGuid().ToString("N").Substring(0, 8)).DocumentNumberPartNumber);
		}
	}
}
