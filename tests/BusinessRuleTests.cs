/*
 * Builds a throwaway company database and checks business rules against it by hand-worked figures.
 * RulesCompany drops and recreates the database from the data context's tables and the company
 * script, then inserts a minimal set of rows: a currency, a configuration, a unit, a family, two
 * warehouses, VAT with two rates, a user, a yearly serial, a service zone and a terminal. It is an
 * xUnit class fixture, so one database serves every test of a class. Each test instance gets its
 * own data context on it through RulesCompanyTests. Rows a test adds stay for the others, so each
 * test makes its own document types and articles. The tests drive BFDocument, BFArticle, BFUser
 * and the menu engineering grid the way the screens do.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using DorneTia;
using Web;
using Web.BusinessFunctions;
using Web.MTransactions;
using Xunit;

namespace Tests
{
	/// <summary>
	/// A company database made as the program makes one (the data context's tables, then the
	/// company script), holding only the rows the business rules below need.
	/// </summary>
	public class RulesCompany : IDisposable
	{
		public readonly string ConnectionString;
		public readonly DorneTiaDataContext Database;
		public readonly GeneralConfiguration Configuration;
		public readonly Currency Euro;
		public readonly Unit Unit;
		public readonly Family Family;
		public readonly ValleBex.Company Owner;
		public readonly Warehouse Store, Depot;
		public readonly TaxFee Vat;
		public readonly TaxFeeRate Vat23, Vat6;
		public readonly UserGroup Group;
		public readonly UserAccount User;
		public readonly ServiceZone Zone;
		public readonly TerminalConfiguration Terminal;
		public readonly DocumentSerial Serial;
		/// <summary>
		/// Counter behind NewArticle's codes. It is shared by every test of the fixture, so
		/// articles are A1, A2, … in creation order and never repeat within one database.
		/// </summary>
		private int code;

		public RulesCompany()
		{
			// With TEST_SQL_SERVER unset, a local SQL Server on port 11433 is used.
			// ConnectRetryCount=0 makes a missing server fail at once.
			var connection = new SqlConnectionStringBuilder(Environment.GetEnvironmentVariable("TEST_SQL_SERVER") ?? "Data Source=127.0.0.1,11433;User ID=sa;Password=sa;ConnectRetryCount=0;");
			// With TEST_DB_PREFIX unset, the catalog is plainly BusinessRules.
			connection.InitialCatalog = (Environment.GetEnvironmentVariable("TEST_DB_PREFIX") ?? "") + "BusinessRules";
			ConnectionString = connection.ConnectionString;
			// Must run before the script below, whose path is read from Global.Path.Disk.
			Global.Path.Disk.Update(Environment.GetEnvironmentVariable("TEST_SITE_DIR"));
			using (var creating = new DorneTiaDataContext(ConnectionString))
			{
				// A database left by an earlier run is dropped, so every fixture starts from
				// tables the data context maps, plus what the company script adds.
				if (creating.DatabaseExists())
					creating.DeleteDatabase();
				creating.CreateDatabase();
				List<Exception> errors;
				DatabaseTools.ExecuteScript(creating, Global.Path.Disk.DatabaseScripts.CompanyDatabaseScriptFile, out errors);
				// Any error the script reports fails the fixture and with it every test of the
				// class.
				Assert.Empty(errors);
			}
			// The fixture's own context, which tracks every row the fixture adds. Dispose closes
			// it; the database itself stays until the next run drops it.
			Database = new DorneTiaDataContext(ConnectionString);

			// Add submits each row at once, so its ID can be used by the rows that follow. The
			// currency comes first because the configuration refers to it.
			Euro = Add(new Currency { CurrencyCode = "EUR", Designation = "Euro", SalePrice = 1, PurchasePrice = 1, TriangulationSalePrice = 1, TriangulationPurchasePrice = 1, ArticleRounding = 0.0001M, DocumentRounding = 0.01M, ArticleDecimals = 2, DocumentDecimals = 2, IsActive = true });
			// The configuration object is also handed in memory to every BFDocument and BFArticle
			// the tests build. The stock test takes the store below zero (-3 after its transfer)
			// with negative stock set to true here.
			Configuration = Add(new GeneralConfiguration
			{
				LocalCurrencyID = Euro.ID,
				TriangulationCurrencyID = Euro.ID,
				SalePriceCalculationRule = (byte)eSalePriceCalculationRule.NetCostPriceWeak,
				SyncCurrencyArticlePrices = false,
				TransactionatedWithNegativeStock = true,
				QuantityNumberOfDecimals = 2,
				DocumentTotalsRoundingType = (byte)eDocumentTotalsRoundingType.WhenClosingDocument,
				RoundingModeOnDocumentsWithPricesWithTaxesExcluded = (byte)eTaxesApplicationRoundingMode.Nearest,
				RoundingModeOnDocumentsWithPricesWithTaxesIncluded = (byte)eTaxesApplicationRoundingMode.ItemsByDefaultAndTaxesByExcess,
				ApplyDiscountOn = (byte)eApplyDiscountOn.Total,
				PriceType = (byte)eDefaultPriceType.Price1,
				WorkingDate = DateTime.Today
			});
			Unit = Add(new Unit { UnitCode = "UN", Designation = "Unit", ConversionFactor = 1, AbsoluteValue = 1, IsActive = true });
			// Only the country is inserted. The Company object itself stays in memory and is
			// passed to every new document as its owner.
			Owner = new ValleBex.Company { CountryID = Add(new Country { Code = "PT", Designation = "Portugal" }).ID };
			Family = Add(new Family { FamilyCode = 1, Designation = "Goods", IsActive = true });
			Store = Add(new Warehouse { WarehouseCode = 1, Suffix = "S", Designation = "Store", IsActive = true });
			Depot = Add(new Warehouse { WarehouseCode = 2, Suffix = "D", Designation = "Depot", IsActive = true });
			Vat = Add(new TaxFee { Code = "VAT", Designation = "VAT", Type = (byte)eTaxFeeType.Percentage, TaxablePercentageOfPrice = 100, ApplyOrder = 1, IsActive = true });
			Vat23 = Add(new TaxFeeRate { TaxFeeID = Vat.ID, Percentage = 23, Designation = "23%" });
			Vat6 = Add(new TaxFeeRate { TaxFeeID = Vat.ID, Percentage = 6, Designation = "6%" });
			Group = Add(new UserGroup { Designation = "Sales", IsActive = true });
			User = Add(new UserAccount { UserName = "Seller", UserLogin = "seller", UserGroupID = Group.ID, IsActive = true });
			// Yearly serial with the number after the formatted serial and a "/" between them. The
			// numbering test reads numbers such as 2024A/1 from it.
			Serial = Add(new DocumentSerial { Designation = "Yearly", IsActive = true, Yearly = true, Format = "[YEAR]A", FormatNumberSeparator = "/", FormatNumberPosition = (byte)eDocumentSerialFormatNumberPosition.AfterSerial, VisualFormatNumberPosition = (byte)eDocumentSerialFormatNumberPosition.None, SAFTFormatNumberPosition = (byte)eDocumentSerialFormatNumberPosition.None });
			// A stock-neutral ("=") customer type, used only to fill the service zone's four
			// document type columns.
			DocumentType anyType = NewDocumentType("ZZ", eEntityType.Customer, "=", false, false);
			Zone = Add(new ServiceZone
			{
				Code = 1, Designation = "Shop", WarehouseID = Store.ID, IsActive = true,
				RetailReceiptDocumentTypeID = anyType.ID, POSSaleDocumentTypeID = anyType.ID, POSReceiptDocumentTypeID = anyType.ID, SupplierReceiptDocumentTypeID = anyType.ID
			});
			// The terminal NewDocument and Close use when none is given.
			Terminal = Add(new TerminalConfiguration { Code = 1, Designation = "Till", IsActive = true, ServiceZoneID = Zone.ID });
		}

		/// <summary>
		/// Inserts a row; NOT NULL text columns left unset get "" and unset dates today, as the
		/// screens fill them.
		/// </summary>
		public T Add<T>(T row) where T : class
		{
			// Inserts through the fixture's context. Any change pending on that context is
			// submitted along with the row.
			return Add(Database, row);
		}

		/// <summary>
		/// Inserts a row into the database given, filled as Add fills it.
		/// </summary>
		public static T Add<T>(DorneTiaDataContext database, T row) where T : class
		{
			// Only writable properties mapped as columns are touched, and never database-generated
			// or version columns. For example, a string whose DbType ends in "NOT NULL" left null
			// becomes "". A DateTime (not DateTime?) still at 0001-01-01 becomes today, whether or
			// not its column is NOT NULL.
			foreach (PropertyInfo property in typeof(T).GetProperties())
			{
				var column = property.GetCustomAttribute<ColumnAttribute>();
				if (column == null || !property.CanWrite || column.IsDbGenerated || column.IsVersion)
					continue;
				// DbType may be absent, hence the ""; the check is a case-insensitive text search.
				bool notNull = (column.DbType ?? "").ToUpperInvariant().Contains("NOT NULL");
				if (property.PropertyType == typeof(string) && notNull && property.GetValue(row) == null)
					property.SetValue(row, "");
				else if (property.PropertyType == typeof(DateTime) && (DateTime)property.GetValue(row) == default(DateTime))
					property.SetValue(row, DateTime.Today);
			}
			// One submit per row. SubmitChanges also writes every other change pending on that
			// context, not only this insert.
			database.GetTable<T>().InsertOnSubmit(row);
			database.SubmitChanges();
			return row;
		}

		/// <summary>
		/// The code doubles as designation, so a code used twice in one database gives two types
		/// with the same code. The stock argument is the type's stock transaction sign ("-" or "="
		/// in these tests).
		/// </summary>
		public DocumentType NewDocumentType(string code, eEntityType entityType, string stock, bool pricesIncludeTax, bool temporaryNumbering, eTransactionType transactionType = eTransactionType.Standard)
		{
			var type = Add(new DocumentType
			{
				Code = code, Designation = code, EntityType = (byte)entityType, CurrentAccountTransactionType = "=", StockTransactionType = stock, ReportOperationType = "=",
				TransactionType = (byte)transactionType, PricesIncludeTax = pricesIncludeTax, UseTemporaryNumbering = temporaryNumbering, IsActive = true, PriceType = (byte)ePriceType.Default
			});
			// Every type is tied to the one serial, so all numbering runs through it.
			Add(new DocumentTypeSerial { DocumentTypeID = type.ID, DocumentSerialID = Serial.ID });
			return type;
		}

		/// <summary>
		/// Each rate given becomes an internal sale tax of the article. With none, the article has
		/// no sale taxes. Units, family and stock control are the same for every article.
		/// </summary>
		public Article NewArticle(params TaxFeeRate[] saleTaxes)
		{
			code++;
			var article = Add(new Article { ArticleCode = "A" + code, Designation = "Article " + code, IsActive = true, FamilyID = Family.ID, SellUnitID = Unit.ID, PurchaseUnitID = Unit.ID, StockUnitID = Unit.ID, ShouldDoStockControl = 1 });
			foreach (TaxFeeRate rate in saleTaxes)
				Add(new ArticleSaleTaxFee { ArticleID = article.ID, TaxFeeRateID = rate.ID, TaxUse = (byte)eTaxUse.Internal });
			return article;
		}

		/// <summary>
		/// A new document of the type, created through the business function given as the document
		/// screens create one (the point of sale's when isPOS): from the store, by the user, on the
		/// terminal given (the company's unless told).
		/// </summary>
		public DocumentHeader NewDocument(BFDocument documents, DocumentType type, TerminalConfiguration terminal = null, bool isPOS = false, int? targetWarehouseID = null, int? entityID = null)
		{
			// The source warehouse is always the store. A target warehouse is given only for
			// transfers, and the entity only when a caller passes one.
			return documents.CreateNewEmptyDocumentHeader(new BFDocument.NewEmptyDocument
			{
				CertificationCountry = CertificationTools.eCertificationCountry.None,
				Company = Owner,
				TerminalConfiguration = terminal ?? Terminal,
				UserAccountID = User.ID,
				IsPOS = isPOS,
				NewDocumentTypeID = type.ID,
				EntityID = entityID,
				SourceWarehouseID = Store.ID,
				TargetWarehouseID = targetWarehouseID
			});
		}

		/// <summary>
		/// Closes the document on its date through the business function given, by the user on the
		/// terminal given (the company's unless told); the close must succeed.
		/// </summary>
		public void Close(BFDocument documents, DocumentHeader document, TerminalConfiguration terminal = null)
		{
			// The close uses the document's own date and no certification country.
			var close = new BFDocument.cCloseDocumentProperties
			{
				CompanyCertificationCountry = CertificationTools.eCertificationCountry.None,
				UserAccount = User,
				TerminalConfiguration = terminal ?? Terminal,
				DocumentHeaderID = document.ID,
				Date = document.DocumentDate
			};
			documents.CloseDocument(close);
			// A failed close fails the test, with the business function's message as the reason.
			Assert.True(close.Closed, close.ErrorMessage);
		}

		public void Dispose()
		{
			Database.Dispose();
		}
	}

	/// <summary>
	/// Tests over the RulesCompany: each test has a data context of its own on its database.
	/// </summary>
	public abstract class RulesCompanyTests : IClassFixture<RulesCompany>, IDisposable
	{
		/// <summary>
		/// The fixture, shared by every test of the class.
		/// </summary>
		protected readonly RulesCompany company;
		/// <summary>
		/// A new context per test, since xUnit builds the class anew for each test. Rows the
		/// fixture made are read here as separate objects from those the fixture's context tracks.
		/// </summary>
		protected readonly DorneTiaDataContext Database;

		protected RulesCompanyTests(RulesCompany company)
		{
			this.company = company;
			Database = new DorneTiaDataContext(company.ConnectionString);
		}

		public void Dispose()
		{
			Database.Dispose();
		}
	}

	/// <summary>
	/// The business rules that documents, prices, stock and access rest on, each checked against
	/// figures worked out by hand.
	/// </summary>
	public class BusinessRuleTests : RulesCompanyTests
	{
		public BusinessRuleTests(RulesCompany company) : base(company)
		{
		}

		private BFDocument Documents()
		{
			// A new business function on each call, over the test's context and the fixture's
			// configuration object. Changes made to that object in memory reach it without being
			// saved.
			return new BFDocument(Database, company.Configuration);
		}

		private DocumentHeader NewDocument(DocumentType type, int? targetWarehouseID = null)
		{
			// Made on the fixture's terminal, from the store.
			return company.NewDocument(Documents(), type, targetWarehouseID: targetWarehouseID);
		}

		/// <summary>
		/// A line as the document screens add it: the article's data and taxes, then the values the
		/// user typed, then stored with the stock it moves and the document's totals.
		/// </summary>
		private cEditingDocumentDetail AddLine(DocumentHeader document, Article article, double quantity, decimal? price = null, double? discount = null, bool updateStock = false)
		{
			// A typed price goes to the with-tax or the without-tax unit price, following the
			// document's PricesIncludeTax. With no price, the line keeps the one worked out from
			// the article and the document's price type, as in the price-type case of
			// ArticlePrices.
			var overwrite = new BFDocument.cSetDocumentDetailOverwriteInformation { Quantity = quantity, DiscountPercentage1 = discount };
			if (price.HasValue && document.PricesIncludeTax)
				overwrite.UnitaryPriceWithTaxesBeforeDiscounts = price;
			else if (price.HasValue)
				overwrite.UnitaryPriceWithoutTaxesBeforeDiscounts = price;
			// Starts null; the next call fills it from the article and the overwrite values.
			cEditingDocumentDetail line = null;
			BFDocument documents = Documents();
			documents.SetDocumentDetailWithArticleInformation(CertificationTools.eCertificationCountry.None, ref document, company.Euro, ref line, article, overwrite);
			// With updateStock false, the line is stored without moving stock. The stock test
			// passes true.
			documents.InsertDocumentDetail(updateStock, document, ref line, DateTime.Now);
			return line;
		}

		private void Close(DocumentHeader document)
		{
			company.Close(Documents(), document);
		}

		private DocumentHeader Stored(DocumentHeader document)
		{
			// A context of its own, so the totals come from the database and not from objects the
			// test's context already holds.
			using (var reading = new DorneTiaDataContext(company.ConnectionString))
			{
				var options = new System.Data.Linq.DataLoadOptions();
				// Loaded eagerly because the context is disposed before the caller reads the tax
				// totals.
				options.LoadWith<DocumentHeader>(dh => dh.DocumentHeaderTotalTaxesFees);
				reading.LoadOptions = options;
				return reading.DocumentHeaders.Single(dh => dh.ID == document.ID);
			}
		}

		[Fact]
		public void DocumentTotals_AddUpDiscountedLinesAndTheirTaxRates()
		{
			Article standardRate = company.NewArticle(company.Vat23), reducedRate = company.NewArticle(company.Vat6);

			// Prices without tax: 2 x 10.00 less 10 % = 18.00 + 23 % (4.14); 1 x 5.00 + 6 % (0.30).
			DocumentHeader invoice = NewDocument(company.NewDocumentType("FT", eEntityType.Customer, "-", false, false));
			cEditingDocumentDetail line = AddLine(invoice, standardRate, 2, 10.00M, 10);
			// The line's figures in order: 2 × 10.00 = 20.00, less 10 % = 18.00, tax 4.14, total
			// 22.14.
			Assert.Equal(new[] { 20.00M, 18.00M, 4.14M, 22.14M }, new[] { line.TotalWithoutTaxesBeforeDiscounts, line.TotalWithoutTaxes, line.TotalAppliedTaxes, line.TotalWithTaxes });
			AddLine(invoice, reducedRate, 1, 5.00M);
			Close(invoice);

			DocumentHeader stored = Stored(invoice);
			// Header: 20.00 + 5.00 = 25.00 before discounts, 2.00 off, 23.00 after, taxes 4.14 +
			// 0.30 = 4.44, total 27.44.
			Assert.Equal(new[] { 25.00M, 2.00M, 23.00M, 4.44M, 27.44M }, new[] { stored.TotalWithoutTaxesBeforeDiscounts, stored.TotalDiscountsWithoutTaxes, stored.TotalWithoutTaxesAfterDiscounts, stored.TotalTaxesApplied, stored.Total });
			// One total per rate, sorted 23 then 6 and written as "rate:taxable:tax" with two
			// decimals.
			Assert.Equal(new[] { "23:18.00:4.14", "6:5.00:0.30" }, stored.DocumentHeaderTotalTaxesFees.OrderByDescending(t => t.Percentage).Select(t => string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}:{1:0.00}:{2:0.00}", t.Percentage, t.TotalAffected, t.Total)));

			// Prices with tax: 1 x 12.30 less 10 % = 11.07, of which 23 % tax is 2.07 on 9.00.
			DocumentHeader ticket = NewDocument(company.NewDocumentType("FS", eEntityType.Customer, "-", true, false));
			AddLine(ticket, standardRate, 1, 12.30M, 10);
			Close(ticket);

			stored = Stored(ticket);
			// 12.30 / 1.23 = 10.00 before the discount, 9.00 after it. Then 9.00 + 2.07 = 11.07.
			Assert.Equal(new[] { 12.30M, 10.00M, 9.00M, 2.07M, 11.07M }, new[] { stored.TotalWithTaxesBeforeDiscounts, stored.TotalWithoutTaxesBeforeDiscounts, stored.TotalWithoutTaxesAfterDiscounts, stored.TotalTaxesApplied, stored.Total });
		}

		[Fact]
		public void DocumentTotals_TakeOutATaxThatDoesNotIncludePreviousTaxesOnTheNetValue()
		{
			// Applied after VAT (order 2) but computed on the net value alone, since it includes
			// no previous taxes.
			TaxFee eco = company.Add(new TaxFee { Code = "ECO", Designation = "Eco", Type = (byte)eTaxFeeType.Percentage, TaxablePercentageOfPrice = 100, ApplyOrder = 2, IncludePreviousTaxesFees = false, IsActive = true });
			Article article = company.NewArticle(company.Vat23, company.Add(new TaxFeeRate { TaxFeeID = eco.ID, Percentage = 5, Designation = "5%" }));

			// 100.00 without tax takes 23 % (23.00) and 5 % on the 100.00 alone (5.00): 128.00.
			cEditingDocumentDetail line = AddLine(NewDocument(company.NewDocumentType("FE", eEntityType.Customer, "-", false, false)), article, 1, 100.00M);
			// 23.00 + 5.00 = 28.00 of tax on the 100.00.
			Assert.Equal(new[] { 100.00M, 28.00M, 128.00M }, new[] { line.TotalWithoutTaxes, line.TotalAppliedTaxes, line.TotalWithTaxes });

			// 128.00 with tax gives back 100.00, 23.00 and 5.00.
			line = AddLine(NewDocument(company.NewDocumentType("FF", eEntityType.Customer, "-", true, false)), article, 1, 128.00M);
			// 128.00 / (1 + 0.23 + 0.05) = 100.00; both taxes are read back from the line's own
			// tax rows.
			Assert.Equal(new[] { 100.00M, 23.00M, 5.00M }, new[] { line.TotalWithoutTaxes, line.DocumentDetailTotalTaxesFees.Single(t => t.TaxFeeID == company.Vat.ID).Total, line.DocumentDetailTotalTaxesFees.Single(t => t.TaxFeeID == eco.ID).Total });
		}

		[Fact]
		public void DocumentNumbering_CountsByTypeSerialAndYear_AndClosingGivesTheFinalNumber()
		{
			DocumentType type = company.NewDocumentType("NF", eEntityType.Customer, "=", false, false);
			BFDocument documents = Documents();
			// Returns the formatted number. The out values are read nowhere here.
			Func<DocumentType, int, eDocumentNumberingProcessingType, string> next = (numbered, year, kind) =>
			{
				long number;
				string serial;
				int numberYear;
				return documents.GetNextDocumentNumber(company.Serial, numbered, CertificationTools.eCertificationCountry.None, year, company.Store, company.Terminal, kind, eDocumentSerialFormatType.Database, out number, out serial, out numberYear);
			};
			// Final takes a number and moves the counter: 1, then 2.
			Assert.Equal("2024A/1", next(type, 2024, eDocumentNumberingProcessingType.Final));
			Assert.Equal("2024A/2", next(type, 2024, eDocumentNumberingProcessingType.Final));
			// PeekFinal shows the next number without taking it, so the following Final gets the
			// same /3.
			Assert.Equal("2024A/3", next(type, 2024, eDocumentNumberingProcessingType.PeekFinal));
			Assert.Equal("2024A/3", next(type, 2024, eDocumentNumberingProcessingType.Final));
			// A new year starts its own count at 1 for the same type and serial.
			Assert.Equal("2025A/1", next(type, 2025, eDocumentNumberingProcessingType.Final));

			// A type numbered temporarily: open documents take the next free number without moving
			// the counter; the final number goes to them in the order they are closed.
			DocumentType temporary = company.NewDocumentType("NT", eEntityType.Customer, "=", false, true);
			// Both open documents get temporary numbers on the working date's year, a count apart
			// from the NF type's.
			DocumentHeader first = NewDocument(temporary), second = NewDocument(temporary);
			string year = first.DocumentYear + "A/";
			Assert.Equal(new[] { year + "1", year + "2" }, new[] { first.DocumentNumber, second.DocumentNumber });
			// Closed in reverse order: second takes final number 1 and first takes 2, as the next
			// assertion checks.
			Close(second);
			Close(first);
			Assert.Equal(new[] { year + "2", year + "1" }, new[] { Stored(first).DocumentNumber, Stored(second).DocumentNumber });
			// Two final numbers were taken for NT, so the next is 3.
			Assert.Equal(year + "3", next(temporary, first.DocumentYear, eDocumentNumberingProcessingType.PeekFinal));
		}

		[Fact]
		public void ArticlePrices_FollowCostMarginsTaxesAndPriceTypes()
		{
			// Set on the in-memory configuration that BFArticle receives below.
			company.Configuration.SalePriceCalculationRule = (byte)eSalePriceCalculationRule.NetCostPriceWeak;
			Article article = company.NewArticle(company.Vat23);
			// Read again through the test's context, so the margin changes below are tracked and
			// saved by its SubmitChanges. The object NewArticle returned belongs to the fixture's
			// context.
			article = Database.Articles.Single(a => a.ID == article.ID);
			article.ProfitMarginPercentage1 = 25;
			article.ProfitMarginPercentage2 = 50;
			Database.SubmitChanges();
			var bfArticle = new BFArticle(Database, company.Configuration);

			// Markup on the net cost 10.00: 25 % gives 12.50 (15.375 with 23 %), 50 % gives 15.00 (18.45).
			bfArticle.UpdateCostPrices(DateTime.Now, article.ID, company.User.ID, company.Euro.ID, "A", 12.00M, 10.00M, true, BFArticle.eArticlePriceChangeLocation.ArticleFile);
			ArticlePrice price = bfArticle.GetArticlePriceInfo(article.ID, company.Euro.ID, "A");
			// 15.375 keeps its third decimal; the Euro's article rounding set in the fixture is
			// 0.0001.
			Assert.Equal(new[] { 12.50M, 15.375M, 15.00M, 18.45M }, new[] { price.SalesPrice1WithoutTaxesFees, price.SalesPrice1WithTaxesFees, price.SalesPrice2WithoutTaxesFees, price.SalesPrice2WithTaxesFees });

			// Margin on the sale price: 20 % of the price is margin, so 10.00 / 0.80 = 12.50.
			article.ProfitMarginPercentage1 = 20;
			// The rule is switched only in memory. The SubmitChanges below saves the margin of the
			// test's own article row.
			company.Configuration.SalePriceCalculationRule = (byte)eSalePriceCalculationRule.NetCostPriceStrong;
			Database.SubmitChanges();
			bfArticle.RecalculateSalePrices(DateTime.Now, article.ID, company.User.ID, BFArticle.eArticlePriceChangeLocation.ArticleFile);
			Assert.Equal(12.50M, bfArticle.GetArticlePriceInfo(article.ID, company.Euro.ID, "A", ePriceType.SalesPrice1, false));

			// A price typed with tax: 24.60 is 20.00 before 23 %, a margin of 50 % on the sale price.
			bfArticle.UpdateSalePrices(DateTime.Now, article.ID, company.User.ID, bfArticle.GetArticlePrice(article.ID, company.Euro.ID, "A", false), company.Euro, 24.60M, 18.45M, 0, 0, 0, 0, 0, 0, 0, 0, 0, true, true, BFArticle.eArticlePriceChangeLocation.ArticleFile);
			Assert.Equal(20.00M, bfArticle.GetArticlePriceInfo(article.ID, company.Euro.ID, "A", ePriceType.SalesPrice1, false));
			// The margin is stored back from the typed price: (20.00 - 10.00) / 20.00 = 50 %.
			Assert.Equal(50f, Database.Articles.Single(a => a.ID == article.ID).ProfitMarginPercentage1);

			// The price type of a new document, and the price a line takes from it.
			BFDocument documents = Documents();
			// As traced here: a type given in the third argument wins (SalesPrice3). When it is
			// Default, the fourth wins (SalesPrice4). When it is null and the fourth is Default,
			// the configured Price6 gives SalesPrice6.
			Assert.Equal(ePriceType.SalesPrice3, documents.GetPriceType(eEntityType.Customer, ePriceType.Default, ePriceType.SalesPrice3, ePriceType.SalesPrice4, eDefaultPriceType.Price2, null, null));
			Assert.Equal(ePriceType.SalesPrice4, documents.GetPriceType(eEntityType.Customer, ePriceType.Default, ePriceType.Default, ePriceType.SalesPrice4, eDefaultPriceType.Price2, null, null));
			Assert.Equal(ePriceType.SalesPrice6, documents.GetPriceType(eEntityType.Customer, ePriceType.Default, null, ePriceType.Default, eDefaultPriceType.Price6, null, null));
			// A supplier gets gross cost, whatever the customer-side arguments say.
			Assert.Equal(ePriceType.GrossCost, documents.GetPriceType(eEntityType.Supplier, ePriceType.Default, ePriceType.SalesPrice3, ePriceType.SalesPrice4, eDefaultPriceType.Price2, null, null));
			DocumentHeader invoice = NewDocument(company.NewDocumentType("PT", eEntityType.Customer, "-", false, false));
			// Set after creation, so the line below takes sale price 2 (15.00 from the 50 % markup
			// above).
			invoice.PriceType = (byte)ePriceType.SalesPrice2;
			cEditingDocumentDetail line = AddLine(invoice, article, 2);
			// 2 × 15.00 = 30.00; plus 23 % makes 36.90.
			Assert.Equal(new[] { 15.00M, 30.00M, 36.90M }, new[] { line.UnitaryPriceWithoutTaxesBeforeDiscounts, line.TotalWithoutTaxes, line.TotalWithTaxes });
		}

		[Fact]
		public void MenuEngineering_FooterFoodCostIsTotalCostOverTotalSales()
		{
			// As the screen fills its grid: 9 sold at 10.00 costing 2.00, 1 sold at 10.00 costing
			// 8.00; the cost of 26.00 is 26 % of the sales of 100.00.
			var grid = new Web.MAnalyticMaps.MenuEngineering.cGridContent();
			grid.Init(DateTime.Today, DateTime.Today, Web.MAnalyticMaps.MenuEngineering.eFilterType.All, Web.MAnalyticMaps.MenuEngineering.eFilterType.All, Web.MAnalyticMaps.MenuEngineering.eFilterType.All, 50, 70, Web.MAnalyticMaps.MenuEngineering.eAveragePrice.FromDocuments);
			grid.Add(1, "A1", "Soup", 10.00M, 2.00M);
			grid.Add(2, "A2", "Steak", 10.00M, 8.00M);
			grid.Update(1, 10.00M, 9);
			grid.Update(2, 10.00M, 1);
			grid.UpdateTotals();
			// The footer works from the totals. Averaging the two items' own food costs, 20 % and
			// 80 %, would give 50 %, not 26 %.
			Assert.Equal(26.00M, grid.FoodCostPercentage);
		}

		[Fact]
		public void StockMovements_FollowTheLinesOfStockDocuments()
		{
			Article article = company.NewArticle(company.Vat23);
			var bfArticle = new BFArticle(Database, company.Configuration);
			// Stock of the article in one warehouse, with every other filter left null.
			Func<Warehouse, double> stock = warehouse => bfArticle.GetStock(warehouse.ID, article.ID, null, null, null, null, null);

			// A transfer takes 3 out of the store and puts them in the depot.
			DocumentHeader transfer = NewDocument(company.NewDocumentType("TR", eEntityType.Other, "-", false, false, eTransactionType.StockTransfer), company.Depot.ID);
			cEditingDocumentDetail transferLine = AddLine(transfer, article, 3, 1.00M, updateStock: true);
			// The store goes below zero, since it held nothing before.
			Assert.Equal(new[] { -3.0, 3.0 }, new[] { stock(company.Store), stock(company.Depot) });

			// A sale of 2 from the store, changed to 1.
			DocumentHeader sale = NewDocument(company.NewDocumentType("VD", eEntityType.Customer, "-", false, false));
			cEditingDocumentDetail saleLine = AddLine(sale, article, 2, 1.00M, updateStock: true);
			// -3 - 2 = -5.
			Assert.Equal(-5.0, stock(company.Store));
			// Both quantities are set, so the replaced line moves 1 instead of 2: -3 - 1 = -4.
			saleLine.Quantity = saleLine.QuantityForTotal = 1;
			Assert.True(Documents().ReplaceDocumentDetail(true, sale, saleLine.ID, ref saleLine, DateTime.Now));
			Assert.Equal(-4.0, stock(company.Store));

			// A customer order reserves stock instead of moving it.
			DocumentHeader order = NewDocument(company.NewDocumentType("EC", eEntityType.Customer, "-", false, false, eTransactionType.Order));
			AddLine(order, article, 4, 1.00M, updateStock: true);
			// The order leaves the store's stock at -4 and counts 4 as ordered from customers.
			// That count is read through a fresh context, so it comes from the database.
			Assert.Equal(-4.0, stock(company.Store));
			using (var reading = new DorneTiaDataContext(company.ConnectionString))
				Assert.Equal(4.0, reading.ArticleStocks.Single(s => s.ArticleID == article.ID && s.WarehouseID == company.Store.ID).OrderedFromCustomers);

			// Removing the transfer line puts its stock back.
			Assert.Equal(eDocumentDetailRemoveResultCode.Success, Documents().RemoveDocumentDetail(true, transferLine.ID, DateTime.Now, true).Code);
			Assert.Equal(new[] { -1.0, 0.0 }, new[] { stock(company.Store), stock(company.Depot) });
		}

		[Fact]
		public void UserGroupAccess_RefusesWhatTheGroupIsNotGranted()
		{
			DocumentType invoice = company.NewDocumentType("AC", eEntityType.Customer, "-", false, false);
			UserGroup other = company.Add(new UserGroup { Designation = "Other", IsActive = true });
			// The sales group may read and insert on fileAreas but not edit or delete. The
			// document type grants everything but delete.
			company.Add(new UserGroupAccess { UserGroupID = company.Group.ID, OptionType = (byte)eUserGroupAccessOptionType.Menu, OptionID = "fileAreas", CanRead = true, CanEdit = false, CanInsert = true, CanDelete = false });
			company.Add(new UserGroupAccess { UserGroupID = company.Group.ID, OptionType = (byte)eUserGroupAccessOptionType.DocumentType, DocumentTypeID = invoice.ID, CanRead = true, CanEdit = true, CanInsert = true, CanDelete = false });
			// The other group is denied fileAreas and the fixture's service zone outright.
			company.Add(new UserGroupAccess { UserGroupID = other.ID, OptionType = (byte)eUserGroupAccessOptionType.Menu, OptionID = "fileAreas", CanRead = false, CanEdit = false, CanInsert = false, CanDelete = false });
			company.Add(new UserGroupAccess { UserGroupID = other.ID, OptionType = (byte)eUserGroupAccessOptionType.ServiceZone, ServiceZoneID = company.Zone.ID, CanRead = false, CanEdit = false, CanInsert = false, CanDelete = false });
			var bfUser = new BFUser(Database);

			Assert.True(bfUser.HasAccessToMenuOption(company.Group.ID, "fileAreas", eAccessType.Normal, eOptionCheck.CanRead));
			Assert.False(bfUser.HasAccessToMenuOption(company.Group.ID, "fileAreas", eAccessType.Normal, eOptionCheck.CanEdit));
			Assert.False(bfUser.HasAccessToMenuOption(other.ID, "fileAreas", eAccessType.Normal, eOptionCheck.CanRead));
			// Supervisor access reads fileAreas even where the group's row denies it.
			Assert.True(bfUser.HasAccessToMenuOption(other.ID, "fileAreas", eAccessType.Supervisor, eOptionCheck.CanRead));
			Assert.True(bfUser.HasAccessToDocumentType(company.Group.ID, invoice.ID, eAccessType.Normal, eOptionCheck.CanInsert));
			Assert.False(bfUser.HasAccessToDocumentType(company.Group.ID, invoice.ID, eAccessType.Normal, eOptionCheck.CanDelete));

			// Logging in: the password, then the group's access to the terminal's service zone.
			UserAccount seller = company.Add(new UserAccount { UserName = "Other", UserLogin = "other", UserGroupID = other.ID, UserPassword = Encryption.AlfabeticHash("secret"), IsActive = true });
			Assert.Equal(BFUser.eAuthenticationResult.InvalidPassword, bfUser.Authenticate(seller, "guess", company.Zone.ID));
			// The right password still fails, because the group's row denies the terminal's zone.
			Assert.Equal(BFUser.eAuthenticationResult.CantAccessServiceZone, bfUser.Authenticate(seller, "secret", company.Zone.ID));
			// The fixture's user was added with no password and no service-zone row for its group,
			// and is let in with an empty password.
			Assert.Equal(BFUser.eAuthenticationResult.Ok, bfUser.Authenticate(company.User, "", company.Zone.ID));
		}
	}
}
