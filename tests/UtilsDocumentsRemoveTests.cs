using System.Linq;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The sales documents remove utility of company 1, opened from the main menu: the closed
	/// documents of a type, serial, year, warehouse and number range are removed (marked deleted,
	/// with the cancel reason chosen).
	/// </summary>
	public class UtilsDocumentsRemoveTests
	{
		[Fact]
		public void ClosedDocumentOfTheNumberRangeIsRemovedWithItsCancelReason()
		{
			DorneTia.DocumentHeader document = UtilsTestDocuments.NewClosedDocument("Document to remove " + System.Guid.NewGuid().ToString("N").Substring(0, 8));

			var site = new SiteClient();
			var fields = UtilsTestDocuments.OpenWithDocumentType(site, "utilsDocumentsSaleRemove", document);
			fields["ddlWarehouse"] = document.SourceWarehouseID.ToString();
			fields["txtDocumentFromNumber"] = fields["txtDocumentToNumber"] = document.DocumentNumberPartNumber.ToString();
			int reasonID;
			using (var database = ReportTests.OpenCompany1())
			{
				reasonID = database.RequestCancelReasons.Where(r => r.IsActive && r.Type == (byte)Web.eCancelReasonType.Document).OrderBy(r => r.ID).First().ID;
			}
			fields["ddlCancelReason"] = reasonID.ToString();

			// The screen asks for confirmation of the documents found; the user answers yes.
			Assert.Contains("WindowOpen('UtilsDocumentsRemoveConfirmation'", site.PostBack("wucButtonConfirm$linkButton1", fields));
			Assert.Contains("WindowOpen('UtilsDocumentsRemoveFinished'", site.PostBack("lbCheckInventoriesAfterDocuments", fields));

			using (var database = ReportTests.OpenCompany1())
			{
				DorneTia.DocumentHeader removed = database.DocumentHeaders.Single(dh => dh.ID == document.ID);
				Assert.True(removed.IsDeleted);
				Assert.Equal(reasonID, removed.RequestCancelReasonID);
			}
		}
	}
}
