using System;
using System.Collections.Generic;
using System.Linq;
using DorneTia;
using Web;
using Web.BusinessFunctions;
using Web.MTransactions;
using Xunit;

namespace Tests
{
	/// <summary>
	/// A customer's invoices settled by receipts, through the business functions of the payment
	/// screens: the documents to pay and the receipt (DocumentPayment, DocumentPaymentList), then
	/// the payment of an issued receipt (ReceiptPayment). Each step has a data context of its own,
	/// as each request of the screens has.
	/// </summary>
	public class TransactionsReceiptSettlementTests : IClassFixture<RulesCompany>
	{
		private readonly RulesCompany company;
		private static int entityCode;

		public TransactionsReceiptSettlementTests(RulesCompany company)
		{
			this.company = company;
		}

		private T Step<T>(Func<BFDocument, T> step)
		{
			using (var database = new DorneTiaDataContext(company.ConnectionString))
				return step(new BFDocument(database, company.Configuration));
		}

		private DocumentType NewType(string code, string currentAccountTransactionType)
		{
			DocumentType type = company.NewDocumentType(code, eEntityType.Customer, "=", false, false);
			type.CurrentAccountTransactionType = currentAccountTransactionType;
			company.Database.SubmitChanges();
			return type;
		}

		private DocumentHeader Invoice(DocumentType type, Entity customer, decimal price)
		{
			return Step(documents => Invoice(documents, type, customer, price));
		}

		private DocumentHeader Invoice(BFDocument documents, DocumentType type, Entity customer, decimal price)
		{
			DocumentHeader invoice = company.NewDocument(documents, type, entityID: customer.ID);
			cEditingDocumentDetail line = null;
			documents.SetDocumentDetailWithArticleInformation(CertificationTools.eCertificationCountry.None, ref invoice, company.Euro, ref line, company.NewArticle(company.Vat23), new BFDocument.cSetDocumentDetailOverwriteInformation { Quantity = 1, UnitaryPriceWithoutTaxesBeforeDiscounts = price });
			documents.InsertDocumentDetail(false, invoice, ref line, DateTime.Now);
			company.Close(documents, invoice);
			return invoice;
		}

		/// <summary>
		/// A receipt for the given part of the invoice, as the payment list issues it.
		/// </summary>
		private DocumentHeader Receipt(DocumentType type, Entity customer, DocumentHeader invoice, decimal value, bool paidNow)
		{
			return Step(documents => Receipt(documents, type, customer, invoice, value, paidNow));
		}

		private DocumentHeader Receipt(BFDocument documents, DocumentType type, Entity customer, DocumentHeader invoice, decimal value, bool paidNow)
		{
			List<DocumentPayment.cDocumentToPay> toPay = documents.GetDocumentsToPayFromList(CertificationTools.eCertificationCountry.None, customer, documents.GetDocumentsToPayFromFilter(customer, eEntityType.Customer, null, null, eDocumentPaymentDueType.All, DateTime.Now));
			toPay.Single(d => d.DocumentHeaderID == invoice.ID).SetValueToLiquidate(value);
			var payment = new BFDocument.cPayDocuments
			{
				CertificationCountry = CertificationTools.eCertificationCountry.None, Company = company.Owner, Entity = customer, EntityType = eEntityType.Customer,
				TerminalConfigurationID = company.Terminal.ID, UserAccountID = company.User.ID, DocumentTypeID = type.ID, CurrencyID = company.Euro.ID, WarehouseID = company.Store.ID,
				WorkingDateTime = DateTime.Now, ValueDate = DateTime.Now, ListDocuments = toPay.Where(d => d.cbPay.Checked).ToList(), DocumentPaymentType = eDocumentPaymentType.Unique,
				InternalType = eDocumentInternalType.Receipt, Remarks = "", PayReceipt = paidNow, DocumentPrintOptions = eDocumentPrintOptions.DontPrintDontPreview
			};
			Assert.Equal(eReceiptOrPaymentOrderCreationResult.AllOk, documents.PayDocuments(ref payment).Result);
			return payment.ListReceiptOrPaymentOrderDocumentHeaders.Single();
		}

		private DocumentHeader Stored(DocumentHeader document)
		{
			using (var reading = new DorneTiaDataContext(company.ConnectionString))
				return reading.DocumentHeaders.Single(dh => dh.ID == document.ID);
		}

		[Fact]
		public void Receipts_SettleTheOpenValueOfTheDocumentsTheyPay()
		{
			Entity customer = company.Add(new Entity { Code = 900 + ++entityCode, Name = "Paying customer", EntityType = (byte)eEntityType.Customer, IsActive = true, CountryID = company.Owner.CountryID, CurrencyID = company.Euro.ID });
			DocumentType invoiceType = NewType("FC" + entityCode, "D"), receiptType = NewType("RC" + entityCode, "C");

			// Invoices of 100.00 + 23 % = 123.00. Paid when issued: the invoice is settled at once,
			// and the receipt with it.
			DocumentHeader paidInvoice = Invoice(invoiceType, customer, 100);
			DocumentHeader paidReceipt = Receipt(receiptType, customer, paidInvoice, 123, true);
			Assert.Equal(new[] { 123M, 123M }, new[] { Stored(paidInvoice).TotalLiquidated, Stored(paidReceipt).TotalLiquidated });
			Assert.NotNull(Stored(paidInvoice).LiquidatedDate);

			// Issued unpaid: the invoice stays open until the receipt screen pays the receipt,
			// which reaches the invoice through the receipt's relation, as the screen finds it.
			DocumentHeader invoice = Invoice(invoiceType, customer, 100);
			DocumentHeader receipt = Receipt(receiptType, customer, invoice, 123, false);
			Assert.Equal(new[] { 0M, 0M }, new[] { Stored(invoice).TotalLiquidated, Stored(receipt).TotalLiquidated });
			using (var reading = new DorneTiaDataContext(company.ConnectionString))
				Assert.Equal(invoice.ID, reading.DocumentRelations.Single(dr => dr.SourceDocumentHeaderID == receipt.ID).TargetDocumentHeaderID);
			Step(documents => { documents.PayReceipt(null, CertificationTools.eCertificationCountry.None, receipt.ID, DateTime.Now, company.User.ID, "", null, DateTime.Now); return 0; });
			Assert.Equal(new[] { 123M, 123M }, new[] { Stored(invoice).TotalLiquidated, Stored(receipt).TotalLiquidated });
			Assert.NotNull(Stored(invoice).LiquidatedDate);

			// A receipt for part of an invoice lowers its open value without settling it; its value
			// can't be changed once the receipt is in the customer's current account.
			DocumentHeader partlyPaid = Invoice(invoiceType, customer, 100);
			DocumentHeader partReceipt = Receipt(receiptType, customer, partlyPaid, 40, false);
			Assert.Equal(eReceiptChangeValueResult.AlreadyInCurrentAccount, Step(documents => documents.ChangeReceiptTotal(partReceipt.ID, DateTime.Now, company.User.ID, 123)));
			Step(documents => { documents.PayReceipt(null, CertificationTools.eCertificationCountry.None, partReceipt.ID, DateTime.Now, company.User.ID, "", null, DateTime.Now); return 0; });
			Assert.Equal(83M, Stored(partlyPaid).Total - Stored(partlyPaid).TotalLiquidated);
			Assert.Null(Stored(partlyPaid).LiquidatedDate);
		}
	}
}
