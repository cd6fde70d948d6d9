using System;
using System.Collections.Generic;
using System.Linq;
using DorneTia;
using Web;
using Web.BusinessFunctions;
using Web.MTransactions;

namespace Tests
{
	/// <summary>
	/// Test setup for the document utilities: a sale of company 1 made as its document screens make
	/// one, through the business functions (new document, a line of the company's article, closed),
	/// since no screen of the utilities issues documents. Type D3 is a customer invoice with no
	/// SAF-T code, so it is not signed and may be opened again.
	/// </summary>
	public static class UtilsTestDocuments
	{
		public const string DocumentTypeCode = "D3";

		/// <summary>
		/// A closed customer document of company 1 of the type given (D3 unless told), with one
		/// line whose designation is given, of the unit price given; returns it as stored.
		/// </summary>
		public static DocumentHeader NewClosedDocument(string designation, decimal price = 10.00M, string typeCode = DocumentTypeCode)
		{
			Global.Path.Disk.Update(Environment.GetEnvironmentVariable("TEST_SITE_DIR"));
			using (var database = ReportTests.OpenCompany1())
			using (var global = ReportTests.OpenGlobal())
			{
				GeneralConfiguration configuration = database.GeneralConfigurations.Single();
				TerminalConfiguration terminal = database.TerminalConfigurations.OrderBy(t => t.ID).First();
				UserAccount user = database.UserAccounts.Single(u => u.UserLogin == StartPathTests.DefaultLogin);
				ValleBex.Company company = global.Companies.Single(c => c.Number == 1);
				var country = CertificationTools.eCertificationCountry.Portugal;
				var documents = new BFDocument(database, configuration);

				DocumentHeader document = documents.CreateNewEmptyDocumentHeader(new BFDocument.NewEmptyDocument
				{
					CertificationCountry = country,
					Company = company,
					TerminalConfiguration = terminal,
					UserAccountID = user.ID,
					NewDocumentTypeID = database.DocumentTypes.Single(t => t.Code == typeCode).ID,
					SourceWarehouseID = terminal.ServiceZone.WarehouseID
				});
				// The price as the type's documents take it, with or without tax.
				var overwrite = new BFDocument.cSetDocumentDetailOverwriteInformation { Designation = designation, Quantity = 1 };
				if (document.PricesIncludeTax)
					overwrite.UnitaryPriceWithTaxesBeforeDiscounts = price;
				else
					overwrite.UnitaryPriceWithoutTaxesBeforeDiscounts = price;
				cEditingDocumentDetail line = null;
				documents.SetDocumentDetailWithArticleInformation(country, ref document, database.Currencies.Single(c => c.ID == configuration.LocalCurrencyID), ref line, database.Articles.OrderBy(a => a.ID).First(), overwrite);
				documents.InsertDocumentDetail(false, document, ref line, DateTime.Now);

				var close = new BFDocument.cCloseDocumentProperties { Resource = new ResourceTools.cResource(), CompanyCertificationCountry = country, Company = company, UserAccount = user, TerminalConfiguration = terminal, DocumentHeaderID = document.ID, Date = document.DocumentDate };
				documents.CloseDocument(close);
				if (!close.Closed)
					throw new Exception(close.ErrorMessage);
			}
			using (var database = ReportTests.OpenCompany1())
			{
				return database.DocumentHeaders.Single(dh => dh.DocumentDetails.Any(dd => dd.Designation == designation));
			}
		}

		/// <summary>
		/// Opens the document utility of the menu option from the main menu and enters the type
		/// of the document given, which fills its serials; returns the screen's fields as the user
		/// leaves them (type, serial and year of the document).
		/// </summary>
		public static Dictionary<string, string> OpenWithDocumentType(SiteClient site, string option, DocumentHeader document)
		{
			ReportTests.OpenScreen(site, option);
			var fields = new Dictionary<string, string> { { "txtEntityCode", "" }, { "txtDocumentTypeCode", DocumentTypeCode } };
			site.PostBack("txtDocumentTypeCode", fields);
			fields["ddlDocumentSerial"] = document.DocumentSerialID.ToString();
			fields["txtDocumentYear"] = document.DocumentYear.ToString();
			return fields;
		}
	}
}
