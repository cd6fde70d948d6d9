using System;
using System.Collections.Generic;
using System.Linq;
using DorneTia;
using Web;
using Web.BusinessFunctions;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The point of sale's sale through the business functions as its screen calls them: the
	/// document it stores on the first article, the articles it adds, the payment it records and
	/// the close that numbers the document and moves its stock.
	/// </summary>
	public class TransactionsPOSSaleTests : RulesCompanyTests
	{
		public TransactionsPOSSaleTests(RulesCompany company) : base(company)
		{
		}

		[Fact]
		public void SaleAddsArticlesAsLines_AndItsPaymentClosesItNumberedWithItsTotalAndStock()
		{
			Article article = company.NewArticle(company.Vat23);
			DocumentType ticket = company.NewDocumentType("FP", eEntityType.Customer, "-", true, false);
			PaymentType money = company.Add(new PaymentType { Designation = "Money", AllowExchange = true, IsActive = true, CurrentAccountTransactionType = "" });
			TerminalConfiguration terminal = Database.TerminalConfigurations.Single(t => t.ID == company.Terminal.ID);
			var bfDoc = new BFDocument(Database, company.Configuration);
			var bfArticle = new BFArticle(Database, company.Configuration);

			// The first article stores the document, as the screen's save does.
			DocumentHeader sale = company.NewDocument(bfDoc, ticket, terminal, isPOS: true);

			// Two at 12.30 with 23 % tax: 24.60, of which 20.00 without tax.
			var pos = new BFPOS(Database, CertificationTools.eCertificationCountry.None, company.Configuration, terminal, null, company.User);
			var request = new BFPOS.cRequest { ArticleID = article.ID, Quantity = 2, Price = 12.30M };
			BFPOS.AddArticlesResult added = pos.AddArticles(terminal, company.User.ID, sale, DateTime.Now, false, false, true, null, new List<BFPOS.cRequest> { request }, false);
			Assert.Equal(BFPOS.eAddRequestsStatus.AllOk, added.Status);
			DocumentDetail line = request.ListDocumentDetails.Single();
			Assert.Equal(new[] { 24.60M, 20.00M }, new[] { line.TotalWithTaxes, line.TotalWithoutTaxes });
			Assert.Equal(-2.0, bfArticle.GetStock(company.Store.ID, article.ID, null, null, null, null, null));

			// An article the screen sends with no quantity, or one that doesn't exist, adds nothing.
			Assert.Equal(BFPOS.eAddRequestsStatus.CantHaveQuantityZero, pos.AddArticles(terminal, company.User.ID, sale, DateTime.Now, false, false, true, null, new List<BFPOS.cRequest> { new BFPOS.cRequest { ArticleID = article.ID, Quantity = 0 } }, false).Status);
			Assert.Equal(BFPOS.eAddRequestsStatus.ArticleDoesNotExist, pos.AddArticles(terminal, company.User.ID, sale, DateTime.Now, false, false, true, null, new List<BFPOS.cRequest> { new BFPOS.cRequest { ArticleID = -1, Quantity = 1 } }, false).Status);

			// 30.00 paid in money for 24.60 gives 5.40 change; the payment closes the document.
			Database.DocumentHeaderPayments.InsertOnSubmit(new DocumentHeaderPayment
			{
				PaymentTypeID = money.ID, DocumentHeaderID = sale.ID, CurrencyID = sale.DocumentCurrencyID, LocalCurrencyPrice = 1, TriangulationCurrencyPrice = 1, Remarks = "",
				PaymentValue = 30.00M, PaymentValueInDocumentCurrency = 30.00M, ExchangeValueInLocalCurrency = 30.00M - 24.60M, CurrentAccountTransactionType = ""
			});
			Database.SubmitChanges();
			var close = new BFDocument.cCloseDocumentProperties
			{
				CompanyCertificationCountry = CertificationTools.eCertificationCountry.None,
				UserAccount = company.User,
				TerminalConfiguration = terminal,
				DocumentHeaderID = sale.ID,
				Date = DateTime.Now,
				CanUpdateDocumentDate = true,
				CanUpdateEntityBalance = true
			};
			bfDoc.CloseDocument(close);
			Assert.True(close.Closed, close.ErrorMessage);

			using (var reading = new DorneTiaDataContext(company.ConnectionString))
			{
				DocumentHeader stored = reading.DocumentHeaders.Single(dh => dh.ID == sale.ID);
				Assert.True(stored.IsClosed && stored.IsPOS);
				Assert.Equal(stored.DocumentYear + "A/1", stored.DocumentNumber);
				Assert.Equal(new[] { 24.60M, 20.00M, 4.60M }, new[] { stored.Total, stored.TotalWithoutTaxesAfterDiscounts, stored.TotalTaxesApplied });
				Assert.Equal(5.40M, reading.DocumentHeaderPayments.Single(p => p.DocumentHeaderID == sale.ID).ExchangeValueInLocalCurrency);
			}
		}

		[Fact]
		public void ImportDocumentsSearchedWithTheDateFieldClearedAnswersWithItsWindow()
		{
			// The point of sale's import documents window, searched with its date field cleared.
			var site = new SiteClient();
			StartPathTests.LogIn(site);
			site.Get("MTransactions/POSImportDocuments.aspx");
			site.PostBack("lnkStartImportDocuments", new Dictionary<string, string> { { "txtImportDocumentsDateFilter", "" } });
			Assert.Contains("lnkStartImportDocuments", site.Html);
		}
	}
}
