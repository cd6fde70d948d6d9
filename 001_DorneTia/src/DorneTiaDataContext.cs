/*
 * Gives the rest of the program typed LINQ to SQL access to one database through a DataContext
 * subclass. Its constructors choose the connection, its Table<T> properties expose each mapped
 * type for deferred queries and change tracking, and its procedure wrappers call stored procedures
 * by the names in their FunctionAttribute. All mapping comes from attributes, read through one
 * shared AttributeMappingSource unless a caller passes another source. Changes queued on the
 * tables reach the database only when SubmitChanges or SubmitChangesResolveConflict runs on the
 * same instance, so entities must stay with the context that loaded them. The procedure wrappers
 * run at once, apart from that change tracking, and return data through ref parameters and an int
 * return status.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Reflection;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	using Databases.Properties;

	/// <summary>
	/// The context type itself; the attribute gives the mapping a database name, while the
	/// connection handed to the constructors decides which server and database are used in normal
	/// work.
	/// </summary>
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="default_Winmax4_0001")]
	public class DorneTiaDataContext : System.Data.Linq.DataContext
	{
		/// <summary>
		/// Takes its connection string from the application settings and uses the shared attribute
		/// mapping, so every context made this way maps the same types to the same database.
		/// </summary>
		public DorneTiaDataContext() :
			base(Settings.Default.default_Peltetor4_0001ConnectionString1, mappingSource)
		{
		}

		/// <summary>
		/// The string goes to DataContext as is, which accepts a connection string, a server name
		/// or a database file path.
		/// </summary>
		public DorneTiaDataContext(string connection) :
			base(connection, mappingSource)
		{
		}
		/// <summary>
		/// Wraps a connection the caller already has; a connection passed in open is left open by
		/// the context, so closing and disposing it stays with the caller.
		/// </summary>
		public DorneTiaDataContext(System.Data.IDbConnection connection) :
			base(connection, mappingSource)
		{
		}
		/// <summary>
		/// The mappingSource parameter hides the static field of the same name, so this instance
		/// maps its types with the caller's source and not with the attribute mapping.
		/// </summary>
		public DorneTiaDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) :
			base(connection, mappingSource)
		{
		}
		/// <summary>
		/// Same as the overload above, but with a connection object; the caller's mapping source
		/// fully replaces the shared attribute mapping for this instance.
		/// </summary>
		public DorneTiaDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) :
			base(connection, mappingSource)
		{
		}

		/// <summary>
		/// Shared by every instance built without a mapping source. A static initializer runs
		/// before any constructor, so the field is never null when the constructors pass it on, and
		/// the mapping model read from the attributes is built once and reused by later contexts.
		/// </summary>
		private static MappingSource mappingSource = new AttributeMappingSource();

		/// <summary>
		/// Query root for AccountingExportLog rows; a query built on it is translated to SQL and
		/// sent only when enumerated, and enumerating the same query twice sends it twice.
		/// </summary>
		public System.Data.Linq.Table<AccountingExportLog> AccountingExportLogs
		{
			get
			{
				// GetTable needs AccountingExportLog to carry a table mapping the mapping source
				// can read; an unmapped type throws InvalidOperationException here, on first
				// access, not when the context is built.
				return this.GetTable<AccountingExportLog>();
			}
		}

		/// <summary>
		/// WarehouseVehicle rows; objects read through this context are tracked by it, so edits to
		/// them are saved only by a submit on this same instance.
		/// </summary>
		public System.Data.Linq.Table<WarehouseVehicle> WarehouseVehicles
		{
			get
			{
				return this.GetTable<WarehouseVehicle>();
			}
		}

		/// <summary>
		/// AccountingInterface rows; they share this context's connection and identity cache with
		/// AccountingExportLogs, so one row read through two queries comes back as one object.
		/// </summary>
		public System.Data.Linq.Table<AccountingInterface> AccountingInterfaces
		{
			get
			{
				return this.GetTable<AccountingInterface>();
			}
		}

		/// <summary>
		/// APIToken rows; a second query for a row already cached by key returns the cached object
		/// with its in-memory values, not the latest database values, until Refresh is called.
		/// </summary>
		public System.Data.Linq.Table<APIToken> APITokens
		{
			get
			{
				return this.GetTable<APIToken>();
			}
		}

		/// <summary>
		/// ActiveLogin rows; ViewActiveLogins near the end maps a different type, ViewActiveLogin,
		/// which this context caches and tracks apart from these rows.
		/// </summary>
		public System.Data.Linq.Table<ActiveLogin> ActiveLogins
		{
			get
			{
				return this.GetTable<ActiveLogin>();
			}
		}

		/// <summary>
		/// Allergenic rows; ArticleAllergenics below uses its own type, but changes to both go out
		/// in the same submit.
		/// </summary>
		public System.Data.Linq.Table<Allergenic> Allergenics
		{
			get
			{
				return this.GetTable<Allergenic>();
			}
		}

		/// <summary>
		/// Area rows; procGetEntity further down hands back an AreaID as one of its outputs.
		/// </summary>
		public System.Data.Linq.Table<Area> Areas
		{
			get
			{
				return this.GetTable<Area>();
			}
		}

		/// <summary>
		/// Article rows; procGetArticle, procGetArticlePrice and the other article procedures below
		/// read the database directly, so edits to Article objects here that are not yet submitted
		/// are invisible to them.
		/// </summary>
		public System.Data.Linq.Table<Article> Articles
		{
			get
			{
				return this.GetTable<Article>();
			}
		}

		/// <summary>
		/// ArticleAllergenic rows, queried independently of Allergenics; a join between the two
		/// written in one query is sent as one SQL statement.
		/// </summary>
		public System.Data.Linq.Table<ArticleAllergenic> ArticleAllergenics
		{
			get
			{
				return this.GetTable<ArticleAllergenic>();
			}
		}

		/// <summary>
		/// ArticleBarCode rows; the property is the whole, unfiltered table, so Where clauses must
		/// be added before enumeration or every row is read into memory first.
		/// </summary>
		public System.Data.Linq.Table<ArticleBarCode> ArticleBarCodes
		{
			get
			{
				return this.GetTable<ArticleBarCode>();
			}
		}

		/// <summary>
		/// ArticleBatch rows; procGetArticleStock and procSetArticleStock take an ArticleBatchID
		/// next to the article and warehouse IDs.
		/// </summary>
		public System.Data.Linq.Table<ArticleBatch> ArticleBatches
		{
			get
			{
				return this.GetTable<ArticleBatch>();
			}
		}

		/// <summary>
		/// ArticleComission rows; the spelling of the property and its type is what callers bind to
		/// and must stay as written.
		/// </summary>
		public System.Data.Linq.Table<ArticleComission> ArticleComissions
		{
			get
			{
				return this.GetTable<ArticleComission>();
			}
		}

		/// <summary>
		/// ArticleComposition rows; a query selecting whole ArticleComposition objects returns
		/// tracked entities, while one projecting into a new shape returns untracked values.
		/// </summary>
		public System.Data.Linq.Table<ArticleComposition> ArticleCompositions
		{
			get
			{
				return this.GetTable<ArticleComposition>();
			}
		}

		/// <summary>
		/// ArticleCompositionImage rows; projecting only the needed members keeps the other columns
		/// out of the generated SELECT.
		/// </summary>
		public System.Data.Linq.Table<ArticleCompositionImage> ArticleCompositionImages
		{
			get
			{
				return this.GetTable<ArticleCompositionImage>();
			}
		}

		/// <summary>
		/// ArticleDescriptive rows; Descriptives and FamilyDescriptives further down are separate
		/// properties with their own types.
		/// </summary>
		public System.Data.Linq.Table<ArticleDescriptive> ArticleDescriptives
		{
			get
			{
				return this.GetTable<ArticleDescriptive>();
			}
		}

		/// <summary>
		/// ArticleDimension rows; procGetArticleMatrix below reads back nine DimensionAttribute ID
		/// outputs for one matrix ID.
		/// </summary>
		public System.Data.Linq.Table<ArticleDimension> ArticleDimensions
		{
			get
			{
				return this.GetTable<ArticleDimension>();
			}
		}

		/// <summary>
		/// ArticleDimensionAttribute rows; procGetDimensionAttributeIDFromCode takes an ArticleID
		/// together with a dimension ID and an integer attribute code.
		/// </summary>
		public System.Data.Linq.Table<ArticleDimensionAttribute> ArticleDimensionAttributes
		{
			get
			{
				return this.GetTable<ArticleDimensionAttribute>();
			}
		}

		/// <summary>
		/// ArticleEntity rows; procGetArticleIDFromArticleCode below takes an EntityID together
		/// with the article code.
		/// </summary>
		public System.Data.Linq.Table<ArticleEntity> ArticleEntities
		{
			get
			{
				return this.GetTable<ArticleEntity>();
			}
		}

		/// <summary>
		/// ArticleEntityPrice rows; objects added with InsertOnSubmit are written only at the next
		/// submit, in the same transaction as the other pending changes.
		/// </summary>
		public System.Data.Linq.Table<ArticleEntityPrice> ArticleEntityPrices
		{
			get
			{
				return this.GetTable<ArticleEntityPrice>();
			}
		}

		/// <summary>
		/// ArticleHistory rows; the plural is only the C# name, and the SQL table name comes from
		/// the ArticleHistory mapping.
		/// </summary>
		public System.Data.Linq.Table<ArticleHistory> ArticleHistories
		{
			get
			{
				return this.GetTable<ArticleHistory>();
			}
		}

		/// <summary>
		/// ArticleIdiom rows; Idioms further down is a separate property for the Idiom type.
		/// </summary>
		public System.Data.Linq.Table<ArticleIdiom> ArticleIdioms
		{
			get
			{
				return this.GetTable<ArticleIdiom>();
			}
		}

		/// <summary>
		/// ArticleIssueNumber rows; procGetArticleIssueNumber reads one by ID through outputs, and
		/// procGetArticleIssueNumberIDByIssueNumber goes from an ArticleID and issue text to a
		/// return value.
		/// </summary>
		public System.Data.Linq.Table<ArticleIssueNumber> ArticleIssueNumbers
		{
			get
			{
				return this.GetTable<ArticleIssueNumber>();
			}
		}

		/// <summary>
		/// ArticleMatrix rows; procGetArticleMatrix and procGetArticleMatrixAttributesDesignation
		/// below both start from an article matrix ID.
		/// </summary>
		public System.Data.Linq.Table<ArticleMatrix> ArticleMatrixes
		{
			get
			{
				return this.GetTable<ArticleMatrix>();
			}
		}

		/// <summary>
		/// ArticlePrice rows; procGetArticlePrice below reads prices for an ArticleID, CurrencyID
		/// and group price straight from the database instead.
		/// </summary>
		public System.Data.Linq.Table<ArticlePrice> ArticlePrices
		{
			get
			{
				return this.GetTable<ArticlePrice>();
			}
		}

		/// <summary>
		/// ArticlePurchaseTaxFee rows; ArticleSaleTaxFees below is a separate property with its own
		/// type.
		/// </summary>
		public System.Data.Linq.Table<ArticlePurchaseTaxFee> ArticlePurchaseTaxFees
		{
			get
			{
				return this.GetTable<ArticlePurchaseTaxFee>();
			}
		}

		/// <summary>
		/// ArticleQuestion rows; Questions and ArticleQuestionArticles are separate Table
		/// properties for their own types.
		/// </summary>
		public System.Data.Linq.Table<ArticleQuestion> ArticleQuestions
		{
			get
			{
				return this.GetTable<ArticleQuestion>();
			}
		}

		/// <summary>
		/// ArticleQuestionArticle rows; DeleteOnSubmit queues a DELETE that runs at the next
		/// submit, and until then the row still exists in the database for any query.
		/// </summary>
		public System.Data.Linq.Table<ArticleQuestionArticle> ArticleQuestionArticles
		{
			get
			{
				return this.GetTable<ArticleQuestionArticle>();
			}
		}

		/// <summary>
		/// ArticleRelation rows, queried and submitted through this context like the tables around
		/// it.
		/// </summary>
		public System.Data.Linq.Table<ArticleRelation> ArticleRelations
		{
			get
			{
				return this.GetTable<ArticleRelation>();
			}
		}

		/// <summary>
		/// ArticleRemarkHistory rows; EntityRemarkHistories and SalesPersonRemarkHistories further
		/// down follow the same pattern with their own types.
		/// </summary>
		public System.Data.Linq.Table<ArticleRemarkHistory> ArticleRemarkHistories
		{
			get
			{
				return this.GetTable<ArticleRemarkHistory>();
			}
		}

		/// <summary>
		/// ArticleSaleTaxFee rows; TaxFees and TaxFeeRates further down hold their own types, and
		/// procGetTaxFeeRate reads one rate's values by ID.
		/// </summary>
		public System.Data.Linq.Table<ArticleSaleTaxFee> ArticleSaleTaxFees
		{
			get
			{
				return this.GetTable<ArticleSaleTaxFee>();
			}
		}

		/// <summary>
		/// ArticleScaleInfo rows; Scales further down is a separate property for the Scale type.
		/// </summary>
		public System.Data.Linq.Table<ArticleScaleInfo> ArticleScaleInfos
		{
			get
			{
				return this.GetTable<ArticleScaleInfo>();
			}
		}

		/// <summary>
		/// ArticleSchool rows; Schools further down is the separate table for the School type.
		/// </summary>
		public System.Data.Linq.Table<ArticleSchool> ArticleSchools
		{
			get
			{
				return this.GetTable<ArticleSchool>();
			}
		}

		/// <summary>
		/// ArticleSerialNumber rows; procGetArticleStock and procSetArticleStock each take an
		/// ArticleSerialNumberID.
		/// </summary>
		public System.Data.Linq.Table<ArticleSerialNumber> ArticleSerialNumbers
		{
			get
			{
				return this.GetTable<ArticleSerialNumber>();
			}
		}

		/// <summary>
		/// ArticleStock rows; procGetArticleStock reads a Current quantity and procSetArticleStock
		/// takes a Quantity, both straight against the database, so ArticleStock objects already
		/// cached here can lag behind those calls until refreshed.
		/// </summary>
		public System.Data.Linq.Table<ArticleStock> ArticleStocks
		{
			get
			{
				return this.GetTable<ArticleStock>();
			}
		}

		/// <summary>
		/// ArticleStockByBatch rows; a cached object keeps its loaded values after a stock
		/// procedure runs, and Refresh with RefreshMode.OverwriteCurrentValues reloads them.
		/// </summary>
		public System.Data.Linq.Table<ArticleStockByBatch> ArticleStockByBatches
		{
			get
			{
				return this.GetTable<ArticleStockByBatch>();
			}
		}

		/// <summary>
		/// ArticleStockByIssueNumber rows; Refresh works on these objects the same way after a
		/// stock procedure runs.
		/// </summary>
		public System.Data.Linq.Table<ArticleStockByIssueNumber> ArticleStockByIssueNumbers
		{
			get
			{
				return this.GetTable<ArticleStockByIssueNumber>();
			}
		}

		/// <summary>
		/// ArticleStockBySerialNumber rows, read and tracked like the other per-stock tables above.
		/// </summary>
		public System.Data.Linq.Table<ArticleStockBySerialNumber> ArticleStockBySerialNumbers
		{
			get
			{
				return this.GetTable<ArticleStockBySerialNumber>();
			}
		}

		/// <summary>
		/// AutomaticAccounting rows; with ObjectTrackingEnabled set false before the first query,
		/// reads skip the identity cache, but SubmitChanges then throws.
		/// </summary>
		public System.Data.Linq.Table<AutomaticAccounting> AutomaticAccountings
		{
			get
			{
				return this.GetTable<AutomaticAccounting>();
			}
		}

		/// <summary>
		/// AutomaticInventory rows; AutomaticInventoryQueues next is a separate property with its
		/// own type.
		/// </summary>
		public System.Data.Linq.Table<AutomaticInventory> AutomaticInventories
		{
			get
			{
				return this.GetTable<AutomaticInventory>();
			}
		}

		/// <summary>
		/// AutomaticInventoryQueue rows; rows another process inserts are seen only by a query
		/// enumerated after they were written, not by one already read.
		/// </summary>
		public System.Data.Linq.Table<AutomaticInventoryQueue> AutomaticInventoryQueues
		{
			get
			{
				return this.GetTable<AutomaticInventoryQueue>();
			}
		}

		/// <summary>
		/// CapeVerdeConfiguration rows; CapeVerdeLEDs next is a separate property with its own
		/// type.
		/// </summary>
		public System.Data.Linq.Table<CapeVerdeConfiguration> CapeVerdeConfigurations
		{
			get
			{
				return this.GetTable<CapeVerdeConfiguration>();
			}
		}

		/// <summary>
		/// CapeVerdeLED rows, tracked by this context like every other Table property here.
		/// </summary>
		public System.Data.Linq.Table<CapeVerdeLED> CapeVerdeLEDs
		{
			get
			{
				return this.GetTable<CapeVerdeLED>();
			}
		}

		/// <summary>
		/// CashDrawer rows; DataContext instance members are not guaranteed thread safe, so each
		/// thread needs its own context to query this or any table.
		/// </summary>
		public System.Data.Linq.Table<CashDrawer> CashDrawers
		{
			get
			{
				return this.GetTable<CashDrawer>();
			}
		}

		/// <summary>
		/// Category rows; SubCategories further down is a separate property for the SubCategory
		/// type.
		/// </summary>
		public System.Data.Linq.Table<Category> Categories
		{
			get
			{
				return this.GetTable<Category>();
			}
		}

		/// <summary>
		/// Certificate rows; setting the context's Log to a TextWriter shows the SQL sent for
		/// queries on this or any table.
		/// </summary>
		public System.Data.Linq.Table<Certificate> Certificates
		{
			get
			{
				return this.GetTable<Certificate>();
			}
		}

		/// <summary>
		/// Country rows; procGetCountryIDByCode below takes a two-character Code and hands back
		/// only the procedure's integer status.
		/// </summary>
		public System.Data.Linq.Table<Country> Countries
		{
			get
			{
				return this.GetTable<Country>();
			}
		}

		/// <summary>
		/// Currency rows; procGetCurrency reads eighteen values for one ID, and
		/// procGetCurrencyIDByCode takes a three-character code.
		/// </summary>
		public System.Data.Linq.Table<Currency> Currencies
		{
			get
			{
				return this.GetTable<Currency>();
			}
		}

		/// <summary>
		/// CustomContent rows; DocumentHeaderCustomContents further down maps its own type.
		/// </summary>
		public System.Data.Linq.Table<CustomContent> CustomContents
		{
			get
			{
				return this.GetTable<CustomContent>();
			}
		}

		/// <summary>
		/// Dashboard rows; Count() or Any() on this table run as SQL and return a number or flag
		/// without loading rows.
		/// </summary>
		public System.Data.Linq.Table<Dashboard> Dashboards
		{
			get
			{
				return this.GetTable<Dashboard>();
			}
		}

		/// <summary>
		/// DigitalArchive rows; procRefreshDigitalArchiveUsedSpace and the viewDigitalArchive
		/// properties near the end are separate members with their own types.
		/// </summary>
		public System.Data.Linq.Table<DigitalArchive> DigitalArchives
		{
			get
			{
				return this.GetTable<DigitalArchive>();
			}
		}

		/// <summary>
		/// Descriptive rows; GetChangeSet() on the context lists the inserts, updates and deletes
		/// queued here before a submit sends them.
		/// </summary>
		public System.Data.Linq.Table<Descriptive> Descriptives
		{
			get
			{
				return this.GetTable<Descriptive>();
			}
		}

		/// <summary>
		/// Dimension rows; procGetDimensionAttributeIDFromCode takes a DimensionID as its first
		/// input.
		/// </summary>
		public System.Data.Linq.Table<Dimension> Dimensions
		{
			get
			{
				return this.GetTable<Dimension>();
			}
		}

		/// <summary>
		/// DimensionAttribute rows; a DimensionAttribute object made outside this context must be
		/// attached with Attach before its changes can be submitted here.
		/// </summary>
		public System.Data.Linq.Table<DimensionAttribute> DimensionAttributes
		{
			get
			{
				return this.GetTable<DimensionAttribute>();
			}
		}

		/// <summary>
		/// DiscountPolicy rows; a LINQ operator or method with no SQL translation throws
		/// NotSupportedException when the query runs, not when it is written.
		/// </summary>
		public System.Data.Linq.Table<DiscountPolicy> DiscountPolicies
		{
			get
			{
				return this.GetTable<DiscountPolicy>();
			}
		}

		/// <summary>
		/// DocumentDetail rows; procDetailHasBatches and procDetailHasSerialNumbers below take a
		/// DocumentDetailID and read a flag back through an output.
		/// </summary>
		public System.Data.Linq.Table<DocumentDetail> DocumentDetails
		{
			get
			{
				return this.GetTable<DocumentDetail>();
			}
		}

		/// <summary>
		/// DocumentDetailBatch rows; each DocumentDetail property that follows maps its own type
		/// and is tracked separately.
		/// </summary>
		public System.Data.Linq.Table<DocumentDetailBatch> DocumentDetailBatches
		{
			get
			{
				return this.GetTable<DocumentDetailBatch>();
			}
		}

		/// <summary>
		/// DocumentDetailComposition rows; the detail procedures below take a
		/// DocumentDetailCompositionID as their second input.
		/// </summary>
		public System.Data.Linq.Table<DocumentDetailComposition> DocumentDetailCompositions
		{
			get
			{
				return this.GetTable<DocumentDetailComposition>();
			}
		}

		/// <summary>
		/// DocumentDetailCompositionBatch rows, tracked like the other DocumentDetail tables.
		/// </summary>
		public System.Data.Linq.Table<DocumentDetailCompositionBatch> DocumentDetailCompositionBatches
		{
			get
			{
				return this.GetTable<DocumentDetailCompositionBatch>();
			}
		}

		/// <summary>
		/// DocumentDetailCompositionSerialNumber rows; AsEnumerable() in a query over this table
		/// moves the remaining operators into memory after the SQL part runs.
		/// </summary>
		public System.Data.Linq.Table<DocumentDetailCompositionSerialNumber> DocumentDetailCompositionSerialNumbers
		{
			get
			{
				return this.GetTable<DocumentDetailCompositionSerialNumber>();
			}
		}

		/// <summary>
		/// DocumentDetailDescriptive rows; rows read with tracking on stay cached until the context
		/// is disposed, so a long-lived context grows with every distinct row it reads.
		/// </summary>
		public System.Data.Linq.Table<DocumentDetailDescriptive> DocumentDetailDescriptives
		{
			get
			{
				return this.GetTable<DocumentDetailDescriptive>();
			}
		}

		/// <summary>
		/// DocumentDetailHistory rows; the context's CommandTimeout applies to queries on this
		/// table as to every other.
		/// </summary>
		public System.Data.Linq.Table<DocumentDetailHistory> DocumentDetailHistories
		{
			get
			{
				return this.GetTable<DocumentDetailHistory>();
			}
		}

		/// <summary>
		/// DocumentDetailRelation rows; DocumentRelations further down maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<DocumentDetailRelation> DocumentDetailRelations
		{
			get
			{
				return this.GetTable<DocumentDetailRelation>();
			}
		}

		/// <summary>
		/// DocumentDetailSerialNumber rows; procDetailHasSerialNumbers below reads a
		/// HasSerialNumbers output for a detail ID and composition ID without loading rows here.
		/// </summary>
		public System.Data.Linq.Table<DocumentDetailSerialNumber> DocumentDetailSerialNumbers
		{
			get
			{
				return this.GetTable<DocumentDetailSerialNumber>();
			}
		}

		/// <summary>
		/// DocumentDetailTaxFee rows; DocumentDetailTotalTaxesFees next maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<DocumentDetailTaxFee> DocumentDetailTaxFees
		{
			get
			{
				return this.GetTable<DocumentDetailTaxFee>();
			}
		}

		/// <summary>
		/// DocumentDetailTotalTaxesFee rows; DocumentHeaderTotalTaxesFees and
		/// DocumentRelationTotalTaxesFees are separate properties of the same pattern.
		/// </summary>
		public System.Data.Linq.Table<DocumentDetailTotalTaxesFee> DocumentDetailTotalTaxesFees
		{
			get
			{
				return this.GetTable<DocumentDetailTotalTaxesFee>();
			}
		}

		/// <summary>
		/// DocumentHeader rows; procDocumentHasDetails, procGetDocumentHeaderEntityType,
		/// procGetDocumentTaxPointDate and procGetDocumentLastDocumentDetailSortOrder below take a
		/// header ID and read the database directly.
		/// </summary>
		public System.Data.Linq.Table<DocumentHeader> DocumentHeaders
		{
			get
			{
				return this.GetTable<DocumentHeader>();
			}
		}

		/// <summary>
		/// DocumentHeaderAccounting rows; the DocumentHeader properties from here on each map their
		/// own type and queue their own inserts and deletes.
		/// </summary>
		public System.Data.Linq.Table<DocumentHeaderAccounting> DocumentHeaderAccountings
		{
			get
			{
				return this.GetTable<DocumentHeaderAccounting>();
			}
		}

		/// <summary>
		/// DocumentHeaderCustomContent rows; CustomContents above maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<DocumentHeaderCustomContent> DocumentHeaderCustomContents
		{
			get
			{
				return this.GetTable<DocumentHeaderCustomContent>();
			}
		}

		/// <summary>
		/// DocumentHeaderCVInformation rows, read and tracked through this context.
		/// </summary>
		public System.Data.Linq.Table<DocumentHeaderCVInformation> DocumentHeaderCVInformations
		{
			get
			{
				return this.GetTable<DocumentHeaderCVInformation>();
			}
		}

		/// <summary>
		/// DocumentHeaderCVQueue rows; ViewCVDocumentsCommunications near the end maps a separate
		/// type.
		/// </summary>
		public System.Data.Linq.Table<DocumentHeaderCVQueue> DocumentHeaderCVQueues
		{
			get
			{
				return this.GetTable<DocumentHeaderCVQueue>();
			}
		}

		/// <summary>
		/// DocumentHeaderDigitalArchive rows; ElectronicDocumentsDigitalArchives and
		/// EntityDigitalArchives further down map their own types.
		/// </summary>
		public System.Data.Linq.Table<DocumentHeaderDigitalArchive> DocumentHeaderDigitalArchives
		{
			get
			{
				return this.GetTable<DocumentHeaderDigitalArchive>();
			}
		}

		/// <summary>
		/// DocumentHeaderElectronicInformation rows, tracked like the other DocumentHeader tables.
		/// </summary>
		public System.Data.Linq.Table<DocumentHeaderElectronicInformation> DocumentHeaderElectronicInformations
		{
			get
			{
				return this.GetTable<DocumentHeaderElectronicInformation>();
			}
		}

		/// <summary>
		/// DocumentHeaderElectronicPayment rows; DocumentHeaderElectronicPaymentQueues next is a
		/// separate property.
		/// </summary>
		public System.Data.Linq.Table<DocumentHeaderElectronicPayment> DocumentHeaderElectronicPayments
		{
			get
			{
				return this.GetTable<DocumentHeaderElectronicPayment>();
			}
		}

		/// <summary>
		/// DocumentHeaderElectronicPaymentQueue rows; updating a row that another writer changed
		/// first can raise ChangeConflictException at submit, which SubmitChangesResolveConflict
		/// below retries.
		/// </summary>
		public System.Data.Linq.Table<DocumentHeaderElectronicPaymentQueue> DocumentHeaderElectronicPaymentQueues
		{
			get
			{
				return this.GetTable<DocumentHeaderElectronicPaymentQueue>();
			}
		}

		/// <summary>
		/// DocumentHeaderHandlingShippingTaxFee rows; ServiceZoneHandlingShippingTaxRates further
		/// down maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<DocumentHeaderHandlingShippingTaxFee> DocumentHeaderHandlingShippingTaxFees
		{
			get
			{
				return this.GetTable<DocumentHeaderHandlingShippingTaxFee>();
			}
		}

		/// <summary>
		/// DocumentHeaderPayment rows; PaymentTypes and procGetPaymentType further down handle the
		/// PaymentType side separately.
		/// </summary>
		public System.Data.Linq.Table<DocumentHeaderPayment> DocumentHeaderPayments
		{
			get
			{
				return this.GetTable<DocumentHeaderPayment>();
			}
		}

		/// <summary>
		/// DocumentHeaderStateHistory rows; DocumentTypeStates and States further down map their
		/// own types.
		/// </summary>
		public System.Data.Linq.Table<DocumentHeaderStateHistory> DocumentHeaderStateHistories
		{
			get
			{
				return this.GetTable<DocumentHeaderStateHistory>();
			}
		}

		/// <summary>
		/// DocumentHeaderTAInformation rows, read and tracked through this context.
		/// </summary>
		public System.Data.Linq.Table<DocumentHeaderTAInformation> DocumentHeaderTAInformations
		{
			get
			{
				return this.GetTable<DocumentHeaderTAInformation>();
			}
		}

		/// <summary>
		/// DocumentHeaderTAQueue rows; ViewTADocumentsCommunicationQueues at the end maps a
		/// separate type.
		/// </summary>
		public System.Data.Linq.Table<DocumentHeaderTAQueue> DocumentHeaderTAQueues
		{
			get
			{
				return this.GetTable<DocumentHeaderTAQueue>();
			}
		}

		/// <summary>
		/// DocumentHeaderTaxFeeExemption rows; EntityTaxFeeExemptions and TaxExemptionReasons
		/// further down are separate tables.
		/// </summary>
		public System.Data.Linq.Table<DocumentHeaderTaxFeeExemption> DocumentHeaderTaxFeeExemptions
		{
			get
			{
				return this.GetTable<DocumentHeaderTaxFeeExemption>();
			}
		}

		/// <summary>
		/// DocumentHeaderTaxFeeReversion rows; EntityTaxFeeReversions further down maps a separate
		/// type.
		/// </summary>
		public System.Data.Linq.Table<DocumentHeaderTaxFeeReversion> DocumentHeaderTaxFeeReversions
		{
			get
			{
				return this.GetTable<DocumentHeaderTaxFeeReversion>();
			}
		}

		/// <summary>
		/// DocumentHeaderTotalTaxesFee rows, the last of the DocumentHeader tables.
		/// </summary>
		public System.Data.Linq.Table<DocumentHeaderTotalTaxesFee> DocumentHeaderTotalTaxesFees
		{
			get
			{
				return this.GetTable<DocumentHeaderTotalTaxesFee>();
			}
		}

		/// <summary>
		/// DocumentNumbering rows; whatever procSetDocumentNumbering below changes in the database
		/// is not copied into DocumentNumbering objects already cached here, so Refresh or a new
		/// context is needed to see it.
		/// </summary>
		public System.Data.Linq.Table<DocumentNumbering> DocumentNumberings
		{
			get
			{
				return this.GetTable<DocumentNumbering>();
			}
		}

		/// <summary>
		/// DocumentRelation rows; DocumentRelationTotalTaxesFees next maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<DocumentRelation> DocumentRelations
		{
			get
			{
				return this.GetTable<DocumentRelation>();
			}
		}

		/// <summary>
		/// DocumentRelationTotalTaxesFee rows, tracked like the other totals tables.
		/// </summary>
		public System.Data.Linq.Table<DocumentRelationTotalTaxesFee> DocumentRelationTotalTaxesFees
		{
			get
			{
				return this.GetTable<DocumentRelationTotalTaxesFee>();
			}
		}

		/// <summary>
		/// DocumentSerial rows; procSetDocumentNumbering takes a DocumentSerialID as its last
		/// input.
		/// </summary>
		public System.Data.Linq.Table<DocumentSerial> DocumentSerials
		{
			get
			{
				return this.GetTable<DocumentSerial>();
			}
		}

		/// <summary>
		/// DocumentSerialRegistration rows, read and tracked through this context.
		/// </summary>
		public System.Data.Linq.Table<DocumentSerialRegistration> DocumentSerialRegistrations
		{
			get
			{
				return this.GetTable<DocumentSerialRegistration>();
			}
		}

		/// <summary>
		/// DocumentType rows; procGetDocumentType reads thirty-seven values for one ID through
		/// outputs, and procGetDocumentTypeIDByCode takes a two-character code.
		/// </summary>
		public System.Data.Linq.Table<DocumentType> DocumentTypes
		{
			get
			{
				return this.GetTable<DocumentType>();
			}
		}

		/// <summary>
		/// DocumentTypeAccount rows; DocumentTypeFamilyGroupAccounts next maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<DocumentTypeAccount> DocumentTypeAccounts
		{
			get
			{
				return this.GetTable<DocumentTypeAccount>();
			}
		}

		/// <summary>
		/// DocumentTypeFamilyGroupAccount rows; FamilyGroups further down maps the FamilyGroup
		/// type.
		/// </summary>
		public System.Data.Linq.Table<DocumentTypeFamilyGroupAccount> DocumentTypeFamilyGroupAccounts
		{
			get
			{
				return this.GetTable<DocumentTypeFamilyGroupAccount>();
			}
		}

		/// <summary>
		/// DocumentTypeSerial rows; DocumentSerials above maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<DocumentTypeSerial> DocumentTypeSerials
		{
			get
			{
				return this.GetTable<DocumentTypeSerial>();
			}
		}

		/// <summary>
		/// DocumentTypeState rows, tracked like the other DocumentType tables.
		/// </summary>
		public System.Data.Linq.Table<DocumentTypeState> DocumentTypeStates
		{
			get
			{
				return this.GetTable<DocumentTypeState>();
			}
		}

		/// <summary>
		/// EducationArea rows; Areas near the top is a separate property with its own type.
		/// </summary>
		public System.Data.Linq.Table<EducationArea> EducationAreas
		{
			get
			{
				return this.GetTable<EducationArea>();
			}
		}

		/// <summary>
		/// ElectronicDocumentsBalance rows; each ElectronicDocuments property through
		/// ElectronicDocumentsTransactions maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<ElectronicDocumentsBalance> ElectronicDocumentsBalances
		{
			get
			{
				return this.GetTable<ElectronicDocumentsBalance>();
			}
		}

		/// <summary>
		/// ElectronicDocumentsConfiguration rows; a row loaded once stays cached with its loaded
		/// values for the life of this context.
		/// </summary>
		public System.Data.Linq.Table<ElectronicDocumentsConfiguration> ElectronicDocumentsConfigurations
		{
			get
			{
				return this.GetTable<ElectronicDocumentsConfiguration>();
			}
		}

		/// <summary>
		/// ElectronicDocumentsDigitalArchive rows; viewDigitalArchiveElectronicDocuments near the
		/// end maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<ElectronicDocumentsDigitalArchive> ElectronicDocumentsDigitalArchives
		{
			get
			{
				return this.GetTable<ElectronicDocumentsDigitalArchive>();
			}
		}

		/// <summary>
		/// ElectronicDocumentsLog rows; the unfiltered table reads every row unless a filter or
		/// Take is added before enumeration.
		/// </summary>
		public System.Data.Linq.Table<ElectronicDocumentsLog> ElectronicDocumentsLogs
		{
			get
			{
				return this.GetTable<ElectronicDocumentsLog>();
			}
		}

		/// <summary>
		/// ElectronicDocumentsQueue rows; rows added by other writers are seen only by queries
		/// enumerated afterwards.
		/// </summary>
		public System.Data.Linq.Table<ElectronicDocumentsQueue> ElectronicDocumentsQueues
		{
			get
			{
				return this.GetTable<ElectronicDocumentsQueue>();
			}
		}

		/// <summary>
		/// ElectronicDocumentsTransaction rows; ViewElectronicTransactions near the end maps a
		/// separate type.
		/// </summary>
		public System.Data.Linq.Table<ElectronicDocumentsTransaction> ElectronicDocumentsTransactions
		{
			get
			{
				return this.GetTable<ElectronicDocumentsTransaction>();
			}
		}

		/// <summary>
		/// ElectronicPaymentsConfiguration rows; procGetPaymentType returns an
		/// ElectronicPaymentType output read separately from this table.
		/// </summary>
		public System.Data.Linq.Table<ElectronicPaymentsConfiguration> ElectronicPaymentsConfigurations
		{
			get
			{
				return this.GetTable<ElectronicPaymentsConfiguration>();
			}
		}

		/// <summary>
		/// EmailLog rows; a query without Take or a date filter reads every row, since the property
		/// is the whole table.
		/// </summary>
		public System.Data.Linq.Table<EmailLog> EmailLogs
		{
			get
			{
				return this.GetTable<EmailLog>();
			}
		}

		/// <summary>
		/// Entity rows; procGetEntity reads seventeen values for one ID, and procGetEntityIDByCode
		/// takes an integer entity code.
		/// </summary>
		public System.Data.Linq.Table<Entity> Entities
		{
			get
			{
				return this.GetTable<Entity>();
			}
		}

		/// <summary>
		/// EntityAddress rows; the Entity properties that follow each map their own type.
		/// </summary>
		public System.Data.Linq.Table<EntityAddress> EntityAddresses
		{
			get
			{
				return this.GetTable<EntityAddress>();
			}
		}

		/// <summary>
		/// EntityBankDetail rows, tracked like the other Entity tables.
		/// </summary>
		public System.Data.Linq.Table<EntityBankDetail> EntityBankDetails
		{
			get
			{
				return this.GetTable<EntityBankDetail>();
			}
		}

		/// <summary>
		/// EntityContact rows, read and submitted through this context.
		/// </summary>
		public System.Data.Linq.Table<EntityContact> EntityContacts
		{
			get
			{
				return this.GetTable<EntityContact>();
			}
		}

		/// <summary>
		/// EntityCurrentAccount rows; UserAccountCurrentAccounts further down maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<EntityCurrentAccount> EntityCurrentAccounts
		{
			get
			{
				return this.GetTable<EntityCurrentAccount>();
			}
		}

		/// <summary>
		/// EntityDigitalArchive rows; viewDigitalArchiveEntities near the end maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<EntityDigitalArchive> EntityDigitalArchives
		{
			get
			{
				return this.GetTable<EntityDigitalArchive>();
			}
		}

		/// <summary>
		/// EntityRemarkHistory rows, same pattern as ArticleRemarkHistories above.
		/// </summary>
		public System.Data.Linq.Table<EntityRemarkHistory> EntityRemarkHistories
		{
			get
			{
				return this.GetTable<EntityRemarkHistory>();
			}
		}

		/// <summary>
		/// EntityTaxFeeExemption rows; DocumentHeaderTaxFeeExemptions above maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<EntityTaxFeeExemption> EntityTaxFeeExemptions
		{
			get
			{
				return this.GetTable<EntityTaxFeeExemption>();
			}
		}

		/// <summary>
		/// EntityTaxFeeReversion rows; DocumentHeaderTaxFeeReversions above maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<EntityTaxFeeReversion> EntityTaxFeeReversions
		{
			get
			{
				return this.GetTable<EntityTaxFeeReversion>();
			}
		}

		/// <summary>
		/// EventLog rows; projecting only needed members into a new shape keeps large result sets
		/// untracked and out of the identity cache.
		/// </summary>
		public System.Data.Linq.Table<EventLog> EventLogs
		{
			get
			{
				return this.GetTable<EventLog>();
			}
		}

		/// <summary>
		/// Family rows; procGetFamilyIDByCode takes an integer family code, and procGetArticle
		/// returns FamilyID through SubSubSubFamilyID outputs.
		/// </summary>
		public System.Data.Linq.Table<Family> Families
		{
			get
			{
				return this.GetTable<Family>();
			}
		}

		/// <summary>
		/// FamilyDescriptive rows; Descriptives above maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<FamilyDescriptive> FamilyDescriptives
		{
			get
			{
				return this.GetTable<FamilyDescriptive>();
			}
		}

		/// <summary>
		/// FamilyGroup rows; DocumentTypeFamilyGroupAccounts above maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<FamilyGroup> FamilyGroups
		{
			get
			{
				return this.GetTable<FamilyGroup>();
			}
		}

		/// <summary>
		/// FamilyTaxFee rows, tracked like the other Family tables.
		/// </summary>
		public System.Data.Linq.Table<FamilyTaxFee> FamilyTaxFees
		{
			get
			{
				return this.GetTable<FamilyTaxFee>();
			}
		}

		/// <summary>
		/// FireReason rows; FireReasonPreparationCenters next maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<FireReason> FireReasons
		{
			get
			{
				return this.GetTable<FireReason>();
			}
		}

		/// <summary>
		/// FireReasonPreparationCenter rows; PreparationCenters further down maps its own type.
		/// </summary>
		public System.Data.Linq.Table<FireReasonPreparationCenter> FireReasonPreparationCenters
		{
			get
			{
				return this.GetTable<FireReasonPreparationCenter>();
			}
		}

		/// <summary>
		/// GeneralConfiguration rows; MWIGeneralConfigurations further down maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<GeneralConfiguration> GeneralConfigurations
		{
			get
			{
				return this.GetTable<GeneralConfiguration>();
			}
		}

		/// <summary>
		/// Idiom rows; ArticleIdioms, MenuIdioms and MenuArticleGroupIdioms are separate
		/// properties.
		/// </summary>
		public System.Data.Linq.Table<Idiom> Idioms
		{
			get
			{
				return this.GetTable<Idiom>();
			}
		}

		/// <summary>
		/// InventoryDetail rows; InventoryHeaders below maps a separate type, and one submit orders
		/// its inserts by whatever associations the mapped types declare.
		/// </summary>
		public System.Data.Linq.Table<InventoryDetail> InventoryDetails
		{
			get
			{
				return this.GetTable<InventoryDetail>();
			}
		}

		/// <summary>
		/// InventoryExportLog rows; viewInventoryExportLogs near the end maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<InventoryExportLog> InventoryExportLogs
		{
			get
			{
				return this.GetTable<InventoryExportLog>();
			}
		}

		/// <summary>
		/// InventoryHeader rows; ViewInventoryLists and ViewReportInventoryDetails near the end map
		/// their own types.
		/// </summary>
		public System.Data.Linq.Table<InventoryHeader> InventoryHeaders
		{
			get
			{
				return this.GetTable<InventoryHeader>();
			}
		}

		/// <summary>
		/// IPFilter rows, read and tracked through this context.
		/// </summary>
		public System.Data.Linq.Table<IPFilter> IPFilters
		{
			get
			{
				return this.GetTable<IPFilter>();
			}
		}

		/// <summary>
		/// LabelTemplate rows; MenuTemplates, ReportTemplates and RequestTemplates further down map
		/// their own types.
		/// </summary>
		public System.Data.Linq.Table<LabelTemplate> LabelTemplates
		{
			get
			{
				return this.GetTable<LabelTemplate>();
			}
		}

		/// <summary>
		/// Menu rows; each Menu property that follows maps its own type.
		/// </summary>
		public System.Data.Linq.Table<Menu> Menus
		{
			get
			{
				return this.GetTable<Menu>();
			}
		}

		/// <summary>
		/// MenuArticle rows, tracked like the other Menu tables.
		/// </summary>
		public System.Data.Linq.Table<MenuArticle> MenuArticles
		{
			get
			{
				return this.GetTable<MenuArticle>();
			}
		}

		/// <summary>
		/// MenuArticleGroup rows; MenuArticleGroupIdioms next maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<MenuArticleGroup> MenuArticleGroups
		{
			get
			{
				return this.GetTable<MenuArticleGroup>();
			}
		}

		/// <summary>
		/// MenuArticleGroupIdiom rows, read and submitted through this context.
		/// </summary>
		public System.Data.Linq.Table<MenuArticleGroupIdiom> MenuArticleGroupIdioms
		{
			get
			{
				return this.GetTable<MenuArticleGroupIdiom>();
			}
		}

		/// <summary>
		/// MenuIdiom rows; Idioms above maps the Idiom type separately.
		/// </summary>
		public System.Data.Linq.Table<MenuIdiom> MenuIdioms
		{
			get
			{
				return this.GetTable<MenuIdiom>();
			}
		}

		/// <summary>
		/// MenuTemplate rows, the last of the Menu tables.
		/// </summary>
		public System.Data.Linq.Table<MenuTemplate> MenuTemplates
		{
			get
			{
				return this.GetTable<MenuTemplate>();
			}
		}

		/// <summary>
		/// MWIGeneralConfiguration rows; GeneralConfigurations above maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<MWIGeneralConfiguration> MWIGeneralConfigurations
		{
			get
			{
				return this.GetTable<MWIGeneralConfiguration>();
			}
		}

		/// <summary>
		/// MWISale rows; MWISaleRelations next maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<MWISale> MWISales
		{
			get
			{
				return this.GetTable<MWISale>();
			}
		}

		/// <summary>
		/// MWISaleRelation rows, tracked like the neighbouring MWI tables.
		/// </summary>
		public System.Data.Linq.Table<MWISaleRelation> MWISaleRelations
		{
			get
			{
				return this.GetTable<MWISaleRelation>();
			}
		}

		/// <summary>
		/// Rows of the document relation type named here, tracked like the MWI tables around it.
		/// </summary>
		public System.Data.Linq.Table<MWIPeltetorDocumentRelation> MWIPeltetorDocumentRelations
		{
			get
			{
				return this.GetTable<MWIPeltetorDocumentRelation>();
			}
		}

		/// <summary>
		/// Notification rows; NotificationUserAccounts next maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<Notification> Notifications
		{
			get
			{
				return this.GetTable<Notification>();
			}
		}

		/// <summary>
		/// NotificationUserAccount rows; UserAccounts further down maps the UserAccount type.
		/// </summary>
		public System.Data.Linq.Table<NotificationUserAccount> NotificationUserAccounts
		{
			get
			{
				return this.GetTable<NotificationUserAccount>();
			}
		}

		/// <summary>
		/// PaymentCondition rows; procGetPaymentConditionIDByCode takes a two-character code.
		/// </summary>
		public System.Data.Linq.Table<PaymentCondition> PaymentConditions
		{
			get
			{
				return this.GetTable<PaymentCondition>();
			}
		}

		/// <summary>
		/// PaymentType rows; procGetPaymentType reads nineteen values for one ID straight from the
		/// database.
		/// </summary>
		public System.Data.Linq.Table<PaymentType> PaymentTypes
		{
			get
			{
				return this.GetTable<PaymentType>();
			}
		}

		/// <summary>
		/// Periodicity rows, read and tracked through this context.
		/// </summary>
		public System.Data.Linq.Table<Periodicity> Periodicities
		{
			get
			{
				return this.GetTable<Periodicity>();
			}
		}

		/// <summary>
		/// PMSInterface rows; procGetPaymentType returns a PMSInterfaceID output.
		/// </summary>
		public System.Data.Linq.Table<PMSInterface> PMSInterfaces
		{
			get
			{
				return this.GetTable<PMSInterface>();
			}
		}

		/// <summary>
		/// PMSInterfaceCacheSubDepartment rows, tracked like the other PMSInterface tables.
		/// </summary>
		public System.Data.Linq.Table<PMSInterfaceCacheSubDepartment> PMSInterfaceCacheSubDepartments
		{
			get
			{
				return this.GetTable<PMSInterfaceCacheSubDepartment>();
			}
		}

		/// <summary>
		/// PMSInterfaceSubDepartmentRelation rows, read and submitted through this context.
		/// </summary>
		public System.Data.Linq.Table<PMSInterfaceSubDepartmentRelation> PMSInterfaceSubDepartmentRelations
		{
			get
			{
				return this.GetTable<PMSInterfaceSubDepartmentRelation>();
			}
		}

		/// <summary>
		/// PoleDisplay rows, tracked like any other Table property here.
		/// </summary>
		public System.Data.Linq.Table<PoleDisplay> PoleDisplays
		{
			get
			{
				return this.GetTable<PoleDisplay>();
			}
		}

		/// <summary>
		/// POSSystemButtonsSortOrder rows; OrderBy in the query sorts in SQL, while the table
		/// itself has no guaranteed order.
		/// </summary>
		public System.Data.Linq.Table<POSSystemButtonsSortOrder> POSSystemButtonsSortOrders
		{
			get
			{
				return this.GetTable<POSSystemButtonsSortOrder>();
			}
		}

		/// <summary>
		/// PreparationCenter rows; PreparationCenterCounts and FireReasonPreparationCenters map
		/// their own types.
		/// </summary>
		public System.Data.Linq.Table<PreparationCenter> PreparationCenters
		{
			get
			{
				return this.GetTable<PreparationCenter>();
			}
		}

		/// <summary>
		/// PreparationCenterCount rows, read and tracked through this context.
		/// </summary>
		public System.Data.Linq.Table<PreparationCenterCount> PreparationCenterCounts
		{
			get
			{
				return this.GetTable<PreparationCenterCount>();
			}
		}

		/// <summary>
		/// PrinterDriver rows, tracked like any other Table property here.
		/// </summary>
		public System.Data.Linq.Table<PrinterDriver> PrinterDrivers
		{
			get
			{
				return this.GetTable<PrinterDriver>();
			}
		}

		/// <summary>
		/// Promotion rows; procGetArticlePromotion reads one promotion's values for an article,
		/// moment, terminal and table number without this table's tracking.
		/// </summary>
		public System.Data.Linq.Table<Promotion> Promotions
		{
			get
			{
				return this.GetTable<Promotion>();
			}
		}

		/// <summary>
		/// PromotionArticle rows, tracked like Promotions above.
		/// </summary>
		public System.Data.Linq.Table<PromotionArticle> PromotionArticles
		{
			get
			{
				return this.GetTable<PromotionArticle>();
			}
		}

		/// <summary>
		/// Publisher rows; procGetPublisherIDByDesignation takes a designation declared
		/// NVarChar(40).
		/// </summary>
		public System.Data.Linq.Table<Publisher> Publishers
		{
			get
			{
				return this.GetTable<Publisher>();
			}
		}

		/// <summary>
		/// Question rows; ArticleQuestions above maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<Question> Questions
		{
			get
			{
				return this.GetTable<Question>();
			}
		}

		/// <summary>
		/// ReportHistory rows; viewReportHistories near the end maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<ReportHistory> ReportHistories
		{
			get
			{
				return this.GetTable<ReportHistory>();
			}
		}

		/// <summary>
		/// ReportTemplate rows, read and tracked through this context.
		/// </summary>
		public System.Data.Linq.Table<ReportTemplate> ReportTemplates
		{
			get
			{
				return this.GetTable<ReportTemplate>();
			}
		}

		/// <summary>
		/// RequestCancelReason rows; RequestTemplates next maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<RequestCancelReason> RequestCancelReasons
		{
			get
			{
				return this.GetTable<RequestCancelReason>();
			}
		}

		/// <summary>
		/// RequestTemplate rows, tracked like any other Table property here.
		/// </summary>
		public System.Data.Linq.Table<RequestTemplate> RequestTemplates
		{
			get
			{
				return this.GetTable<RequestTemplate>();
			}
		}

		/// <summary>
		/// SAFTExportLog rows; viewSAFTExportLogs and procHasDocumentsToExportToSAFT are separate
		/// members.
		/// </summary>
		public System.Data.Linq.Table<SAFTExportLog> SAFTExportLogs
		{
			get
			{
				return this.GetTable<SAFTExportLog>();
			}
		}

		/// <summary>
		/// SalesPerson rows; procGetSalesPersonIDByCode takes a three-character code.
		/// </summary>
		public System.Data.Linq.Table<SalesPerson> SalesPersons
		{
			get
			{
				return this.GetTable<SalesPerson>();
			}
		}

		/// <summary>
		/// SalesPersonComission rows; ArticleComissions above maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<SalesPersonComission> SalesPersonComissions
		{
			get
			{
				return this.GetTable<SalesPersonComission>();
			}
		}

		/// <summary>
		/// SalesPersonRemarkHistory rows, same pattern as the other RemarkHistory tables.
		/// </summary>
		public System.Data.Linq.Table<SalesPersonRemarkHistory> SalesPersonRemarkHistories
		{
			get
			{
				return this.GetTable<SalesPersonRemarkHistory>();
			}
		}

		/// <summary>
		/// Scale rows; ArticleScaleInfos above maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<Scale> Scales
		{
			get
			{
				return this.GetTable<Scale>();
			}
		}

		/// <summary>
		/// School rows; ArticleSchools above maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<School> Schools
		{
			get
			{
				return this.GetTable<School>();
			}
		}

		/// <summary>
		/// SEPAExportLog rows; viewSEPAExportLogs near the end maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<SEPAExportLog> SEPAExportLogs
		{
			get
			{
				return this.GetTable<SEPAExportLog>();
			}
		}

		/// <summary>
		/// ServiceZone rows; procGetServiceZone reads twenty-eight values for one ID straight from
		/// the database.
		/// </summary>
		public System.Data.Linq.Table<ServiceZone> ServiceZones
		{
			get
			{
				return this.GetTable<ServiceZone>();
			}
		}

		/// <summary>
		/// ServiceZoneArticle rows; each ServiceZone property that follows maps its own type.
		/// </summary>
		public System.Data.Linq.Table<ServiceZoneArticle> ServiceZoneArticles
		{
			get
			{
				return this.GetTable<ServiceZoneArticle>();
			}
		}

		/// <summary>
		/// ServiceZoneHandlingShippingTaxRate rows; DocumentHeaderHandlingShippingTaxFees above
		/// maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<ServiceZoneHandlingShippingTaxRate> ServiceZoneHandlingShippingTaxRates
		{
			get
			{
				return this.GetTable<ServiceZoneHandlingShippingTaxRate>();
			}
		}

		/// <summary>
		/// ServiceZoneMealSchedule rows, tracked like the other ServiceZone tables.
		/// </summary>
		public System.Data.Linq.Table<ServiceZoneMealSchedule> ServiceZoneMealSchedules
		{
			get
			{
				return this.GetTable<ServiceZoneMealSchedule>();
			}
		}

		/// <summary>
		/// ServiceZoneTable rows; TableRelations further down maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<ServiceZoneTable> ServiceZoneTables
		{
			get
			{
				return this.GetTable<ServiceZoneTable>();
			}
		}

		/// <summary>
		/// Settlement rows; SettlementEntities and SettlementPostPones next map their own types.
		/// </summary>
		public System.Data.Linq.Table<Settlement> Settlements
		{
			get
			{
				return this.GetTable<Settlement>();
			}
		}

		/// <summary>
		/// SettlementEntity rows, read and tracked through this context.
		/// </summary>
		public System.Data.Linq.Table<SettlementEntity> SettlementEntities
		{
			get
			{
				return this.GetTable<SettlementEntity>();
			}
		}

		/// <summary>
		/// SettlementPostPone rows, tracked like Settlements above.
		/// </summary>
		public System.Data.Linq.Table<SettlementPostPone> SettlementPostPones
		{
			get
			{
				return this.GetTable<SettlementPostPone>();
			}
		}

		/// <summary>
		/// ShippingType rows; procGetShippingTypeIDByCode takes a three-character code.
		/// </summary>
		public System.Data.Linq.Table<ShippingType> ShippingTypes
		{
			get
			{
				return this.GetTable<ShippingType>();
			}
		}

		/// <summary>
		/// State rows; DocumentTypeStates and DocumentHeaderStateHistories above map their own
		/// types.
		/// </summary>
		public System.Data.Linq.Table<State> States
		{
			get
			{
				return this.GetTable<State>();
			}
		}

		/// <summary>
		/// Store rows; UserAccountStores and StoreTerminalConfigurations map separate types.
		/// </summary>
		public System.Data.Linq.Table<Store> Stores
		{
			get
			{
				return this.GetTable<Store>();
			}
		}

		/// <summary>
		/// StoreTerminalConfiguration rows; TerminalConfigurations further down maps a separate
		/// type.
		/// </summary>
		public System.Data.Linq.Table<StoreTerminalConfiguration> StoreTerminalConfigurations
		{
			get
			{
				return this.GetTable<StoreTerminalConfiguration>();
			}
		}

		/// <summary>
		/// SubCategory rows; Categories above maps the Category type.
		/// </summary>
		public System.Data.Linq.Table<SubCategory> SubCategories
		{
			get
			{
				return this.GetTable<SubCategory>();
			}
		}

		/// <summary>
		/// SubFamily rows; procGetArticle returns a SubFamilyID output.
		/// </summary>
		public System.Data.Linq.Table<SubFamily> SubFamilies
		{
			get
			{
				return this.GetTable<SubFamily>();
			}
		}

		/// <summary>
		/// SubSubFamily rows; procGetArticle returns a SubSubFamilyID output.
		/// </summary>
		public System.Data.Linq.Table<SubSubFamily> SubSubFamilies
		{
			get
			{
				return this.GetTable<SubSubFamily>();
			}
		}

		/// <summary>
		/// SubSubSubFamily rows; procGetArticle returns a SubSubSubFamilyID output.
		/// </summary>
		public System.Data.Linq.Table<SubSubSubFamily> SubSubSubFamilies
		{
			get
			{
				return this.GetTable<SubSubSubFamily>();
			}
		}

		/// <summary>
		/// TableRelation rows, read and tracked through this context.
		/// </summary>
		public System.Data.Linq.Table<TableRelation> TableRelations
		{
			get
			{
				return this.GetTable<TableRelation>();
			}
		}

		/// <summary>
		/// TaxesOnFee rows, tracked like the other tax tables.
		/// </summary>
		public System.Data.Linq.Table<TaxesOnFee> TaxesOnFees
		{
			get
			{
				return this.GetTable<TaxesOnFee>();
			}
		}

		/// <summary>
		/// TaxExemptionReason rows; procGetTaxExemptionReasonIDByDesignation takes a designation
		/// declared NVarChar(60), and procGetEntity returns a TaxExemptionReasonID.
		/// </summary>
		public System.Data.Linq.Table<TaxExemptionReason> TaxExemptionReasons
		{
			get
			{
				return this.GetTable<TaxExemptionReason>();
			}
		}

		/// <summary>
		/// TaxFee rows; procGetTaxFeeRate returns TaxFee-prefixed outputs alongside the rate's own
		/// values.
		/// </summary>
		public System.Data.Linq.Table<TaxFee> TaxFees
		{
			get
			{
				return this.GetTable<TaxFee>();
			}
		}

		/// <summary>
		/// TaxFeeRate rows; procGetTaxFeeRate reads twenty-two values for one ID.
		/// </summary>
		public System.Data.Linq.Table<TaxFeeRate> TaxFeeRates
		{
			get
			{
				return this.GetTable<TaxFeeRate>();
			}
		}

		/// <summary>
		/// TerminalCashFlow rows, read and tracked through this context.
		/// </summary>
		public System.Data.Linq.Table<TerminalCashFlow> TerminalCashFlows
		{
			get
			{
				return this.GetTable<TerminalCashFlow>();
			}
		}

		/// <summary>
		/// TerminalConfiguration rows; procGetTerminalConfiguration reads four values by ID and
		/// procGetTerminalConfigurationIDByCode takes an integer code.
		/// </summary>
		public System.Data.Linq.Table<TerminalConfiguration> TerminalConfigurations
		{
			get
			{
				return this.GetTable<TerminalConfiguration>();
			}
		}

		/// <summary>
		/// TerminalConfigurationDocumentType rows; DocumentTypes above maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<TerminalConfigurationDocumentType> TerminalConfigurationDocumentTypes
		{
			get
			{
				return this.GetTable<TerminalConfigurationDocumentType>();
			}
		}

		/// <summary>
		/// Theme rows, tracked like any other Table property here.
		/// </summary>
		public System.Data.Linq.Table<Theme> Themes
		{
			get
			{
				return this.GetTable<Theme>();
			}
		}

		/// <summary>
		/// ToolboxShortcut rows, read and submitted through this context.
		/// </summary>
		public System.Data.Linq.Table<ToolboxShortcut> ToolboxShortcuts
		{
			get
			{
				return this.GetTable<ToolboxShortcut>();
			}
		}

		/// <summary>
		/// Unit rows; procGetUnit reads nine values for one ID.
		/// </summary>
		public System.Data.Linq.Table<Unit> Units
		{
			get
			{
				return this.GetTable<Unit>();
			}
		}

		/// <summary>
		/// UserAccount rows; procGetUserAccount reads a name and login by ID, and
		/// procGetUserAccountIDByUserLogin takes a login declared NVarChar(10).
		/// </summary>
		public System.Data.Linq.Table<UserAccount> UserAccounts
		{
			get
			{
				return this.GetTable<UserAccount>();
			}
		}

		/// <summary>
		/// UserAccountAccessLog rows; viewUserAccountAccessLogs near the end maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<UserAccountAccessLog> UserAccountAccessLogs
		{
			get
			{
				return this.GetTable<UserAccountAccessLog>();
			}
		}

		/// <summary>
		/// UserAccountCurrentAccount rows; EntityCurrentAccounts above maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<UserAccountCurrentAccount> UserAccountCurrentAccounts
		{
			get
			{
				return this.GetTable<UserAccountCurrentAccount>();
			}
		}

		/// <summary>
		/// UserAccountPaymentType rows; PaymentTypes above maps the PaymentType type.
		/// </summary>
		public System.Data.Linq.Table<UserAccountPaymentType> UserAccountPaymentTypes
		{
			get
			{
				return this.GetTable<UserAccountPaymentType>();
			}
		}

		/// <summary>
		/// UserAccountStore rows; Stores above maps the Store type.
		/// </summary>
		public System.Data.Linq.Table<UserAccountStore> UserAccountStores
		{
			get
			{
				return this.GetTable<UserAccountStore>();
			}
		}

		/// <summary>
		/// UserGroup rows; procGetUserGroupAccess takes a UserGroupID as its second input.
		/// </summary>
		public System.Data.Linq.Table<UserGroup> UserGroups
		{
			get
			{
				return this.GetTable<UserGroup>();
			}
		}

		/// <summary>
		/// UserGroupAccess rows; procGetUserGroupAccess reads access flags from the database rather
		/// than from objects cached here.
		/// </summary>
		public System.Data.Linq.Table<UserGroupAccess> UserGroupAccesses
		{
			get
			{
				return this.GetTable<UserGroupAccess>();
			}
		}

		/// <summary>
		/// UserUsedOption rows, tracked like any other Table property here.
		/// </summary>
		public System.Data.Linq.Table<UserUsedOption> UserUsedOptions
		{
			get
			{
				return this.GetTable<UserUsedOption>();
			}
		}

		/// <summary>
		/// VisualInterface rows, read and submitted through this context.
		/// </summary>
		public System.Data.Linq.Table<VisualInterface> VisualInterfaces
		{
			get
			{
				return this.GetTable<VisualInterface>();
			}
		}

		/// <summary>
		/// Warehouse rows; procGetWarehouse reads four values by ID, and procGetWarehouseIDByCode
		/// takes a SmallInt code.
		/// </summary>
		public System.Data.Linq.Table<Warehouse> Warehouses
		{
			get
			{
				return this.GetTable<Warehouse>();
			}
		}

		/// <summary>
		/// From here to the end the properties expose View-named types; GetTable treats them like
		/// any other, and a type whose mapping declares no primary key can be read but not
		/// inserted, updated or deleted through a submit.
		/// </summary>
		public System.Data.Linq.Table<ViewAccountingInterfaceExportLog> ViewAccountingInterfaceExportLogs
		{
			get
			{
				return this.GetTable<ViewAccountingInterfaceExportLog>();
			}
		}

		/// <summary>
		/// The lower-case type and property names are kept as declared, and C# binds them
		/// case-sensitively.
		/// </summary>
		public System.Data.Linq.Table<viewUserAccountAccessLog> viewUserAccountAccessLogs
		{
			get
			{
				return this.GetTable<viewUserAccountAccessLog>();
			}
		}

		/// <summary>
		/// ViewActiveLogin rows; ActiveLogins near the top maps a separate type with its own cache.
		/// </summary>
		public System.Data.Linq.Table<ViewActiveLogin> ViewActiveLogins
		{
			get
			{
				return this.GetTable<ViewActiveLogin>();
			}
		}

		/// <summary>
		/// ViewArticleReturnList rows, read through the same connection as the tables above.
		/// </summary>
		public System.Data.Linq.Table<ViewArticleReturnList> ViewArticleReturnLists
		{
			get
			{
				return this.GetTable<ViewArticleReturnList>();
			}
		}

		/// <summary>
		/// ViewArticleStockList rows; values here come from the database at query time, not from
		/// ArticleStock objects edited but not yet submitted.
		/// </summary>
		public System.Data.Linq.Table<ViewArticleStockList> ViewArticleStockLists
		{
			get
			{
				return this.GetTable<ViewArticleStockList>();
			}
		}

		/// <summary>
		/// ViewAuthorizationWaitingOrder rows, read like the other View-named types.
		/// </summary>
		public System.Data.Linq.Table<ViewAuthorizationWaitingOrder> ViewAuthorizationWaitingOrders
		{
			get
			{
				return this.GetTable<ViewAuthorizationWaitingOrder>();
			}
		}

		/// <summary>
		/// ViewCVDocumentsCommunication rows; DocumentHeaderCVQueues above maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<ViewCVDocumentsCommunication> ViewCVDocumentsCommunications
		{
			get
			{
				return this.GetTable<ViewCVDocumentsCommunication>();
			}
		}

		/// <summary>
		/// ViewDocumentIssueList rows, read like the other View-named types.
		/// </summary>
		public System.Data.Linq.Table<ViewDocumentIssueList> ViewDocumentIssueLists
		{
			get
			{
				return this.GetTable<ViewDocumentIssueList>();
			}
		}

		/// <summary>
		/// ViewElectronicTransaction rows; ElectronicDocumentsTransactions above maps a separate
		/// type.
		/// </summary>
		public System.Data.Linq.Table<ViewElectronicTransaction> ViewElectronicTransactions
		{
			get
			{
				return this.GetTable<ViewElectronicTransaction>();
			}
		}

		/// <summary>
		/// ViewEntityAccountWithDocumentReferenceList rows, read like the other View-named types.
		/// </summary>
		public System.Data.Linq.Table<ViewEntityAccountWithDocumentReferenceList> ViewEntityAccountWithDocumentReferenceLists
		{
			get
			{
				return this.GetTable<ViewEntityAccountWithDocumentReferenceList>();
			}
		}

		/// <summary>
		/// viewDigitalArchiveAccountingExport rows; each viewDigitalArchive property that follows
		/// maps its own type.
		/// </summary>
		public System.Data.Linq.Table<viewDigitalArchiveAccountingExport> viewDigitalArchiveAccountingExports
		{
			get
			{
				return this.GetTable<viewDigitalArchiveAccountingExport>();
			}
		}

		/// <summary>
		/// viewDigitalArchiveCustomTemplate rows, read like the other viewDigitalArchive types.
		/// </summary>
		public System.Data.Linq.Table<viewDigitalArchiveCustomTemplate> viewDigitalArchiveCustomTemplates
		{
			get
			{
				return this.GetTable<viewDigitalArchiveCustomTemplate>();
			}
		}

		/// <summary>
		/// viewDigitalArchiveDocument rows; DocumentHeaderDigitalArchives above maps a separate
		/// type.
		/// </summary>
		public System.Data.Linq.Table<viewDigitalArchiveDocument> viewDigitalArchiveDocuments
		{
			get
			{
				return this.GetTable<viewDigitalArchiveDocument>();
			}
		}

		/// <summary>
		/// viewDigitalArchiveElectronicDocument rows; ElectronicDocumentsDigitalArchives above maps
		/// a separate type.
		/// </summary>
		public System.Data.Linq.Table<viewDigitalArchiveElectronicDocument> viewDigitalArchiveElectronicDocuments
		{
			get
			{
				return this.GetTable<viewDigitalArchiveElectronicDocument>();
			}
		}

		/// <summary>
		/// viewDigitalArchiveEntity rows; EntityDigitalArchives above maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<viewDigitalArchiveEntity> viewDigitalArchiveEntities
		{
			get
			{
				return this.GetTable<viewDigitalArchiveEntity>();
			}
		}

		/// <summary>
		/// viewDigitalArchiveInventoryExport rows, read like the other viewDigitalArchive types.
		/// </summary>
		public System.Data.Linq.Table<viewDigitalArchiveInventoryExport> viewDigitalArchiveInventoryExports
		{
			get
			{
				return this.GetTable<viewDigitalArchiveInventoryExport>();
			}
		}

		/// <summary>
		/// viewDigitalArchiveSAFTExport rows, the last of the viewDigitalArchive types.
		/// </summary>
		public System.Data.Linq.Table<viewDigitalArchiveSAFTExport> viewDigitalArchiveSAFTExports
		{
			get
			{
				return this.GetTable<viewDigitalArchiveSAFTExport>();
			}
		}

		/// <summary>
		/// viewEntityList rows; Entities above maps the Entity type with its own cache.
		/// </summary>
		public System.Data.Linq.Table<viewEntityList> viewEntityLists
		{
			get
			{
				return this.GetTable<viewEntityList>();
			}
		}

		/// <summary>
		/// ViewGlobalReportDocumentHeader rows; ViewReportDocumentHeaders below maps a separate
		/// type.
		/// </summary>
		public System.Data.Linq.Table<ViewGlobalReportDocumentHeader> ViewGlobalReportDocumentHeaders
		{
			get
			{
				return this.GetTable<ViewGlobalReportDocumentHeader>();
			}
		}

		/// <summary>
		/// viewInventoryExportLog rows; InventoryExportLogs above maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<viewInventoryExportLog> viewInventoryExportLogs
		{
			get
			{
				return this.GetTable<viewInventoryExportLog>();
			}
		}

		/// <summary>
		/// ViewInventoryList rows, read like the other View-named types.
		/// </summary>
		public System.Data.Linq.Table<ViewInventoryList> ViewInventoryLists
		{
			get
			{
				return this.GetTable<ViewInventoryList>();
			}
		}

		/// <summary>
		/// ViewReportDocumentDetail rows; ViewReportDocumentDetailCompositions next maps a separate
		/// type.
		/// </summary>
		public System.Data.Linq.Table<ViewReportDocumentDetail> ViewReportDocumentDetails
		{
			get
			{
				return this.GetTable<ViewReportDocumentDetail>();
			}
		}

		/// <summary>
		/// ViewReportDocumentDetailComposition rows, read like the other report types.
		/// </summary>
		public System.Data.Linq.Table<ViewReportDocumentDetailComposition> ViewReportDocumentDetailCompositions
		{
			get
			{
				return this.GetTable<ViewReportDocumentDetailComposition>();
			}
		}

		/// <summary>
		/// ViewReportDocumentHeader rows, read like the other report types.
		/// </summary>
		public System.Data.Linq.Table<ViewReportDocumentHeader> ViewReportDocumentHeaders
		{
			get
			{
				return this.GetTable<ViewReportDocumentHeader>();
			}
		}

		/// <summary>
		/// viewReportHistory rows; ReportHistories above maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<viewReportHistory> viewReportHistories
		{
			get
			{
				return this.GetTable<viewReportHistory>();
			}
		}

		/// <summary>
		/// ViewReportInventoryDetail rows; InventoryDetails above maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<ViewReportInventoryDetail> ViewReportInventoryDetails
		{
			get
			{
				return this.GetTable<ViewReportInventoryDetail>();
			}
		}

		/// <summary>
		/// viewSAFTExportLog rows; SAFTExportLogs above maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<viewSAFTExportLog> viewSAFTExportLogs
		{
			get
			{
				return this.GetTable<viewSAFTExportLog>();
			}
		}

		/// <summary>
		/// viewSEPAExportLog rows; SEPAExportLogs above maps a separate type.
		/// </summary>
		public System.Data.Linq.Table<viewSEPAExportLog> viewSEPAExportLogs
		{
			get
			{
				return this.GetTable<viewSEPAExportLog>();
			}
		}

		/// <summary>
		/// ViewTADocumentsCommunicationQueue rows; DocumentHeaderTAQueues above maps a separate
		/// type.
		/// </summary>
		public System.Data.Linq.Table<ViewTADocumentsCommunicationQueue> ViewTADocumentsCommunicationQueues
		{
			get
			{
				return this.GetTable<ViewTADocumentsCommunicationQueue>();
			}
		}

		/// <summary>
		/// Submits the pending changes; rows that another writer changed meanwhile keep this
		/// context's values (RefreshMode.KeepChanges) and are submitted again.
		/// </summary>
		public void SubmitChangesResolveConflict()
		{
			// attempt counts failed submits. The loop exits only by the return after a successful
			// submit or by the rethrow below, so SubmitChanges runs at most four times: failures
			// at attempts 0, 1 and 2 are resolved and retried, and a failure at attempt 3 is
			// rethrown.
			for (int attempt = 0; ; attempt++)
			{
				try
				{
					// ContinueOnConflict makes LINQ to SQL try every pending update and collect
					// all conflicts in ChangeConflicts before throwing, so one pass of the loop
					// below resolves them all instead of one per round. When no transaction is set
					// on the context, SubmitChanges opens its own and rolls it back on the
					// exception.
					this.SubmitChanges(ConflictMode.ContinueOnConflict);
					// Reached only when every pending change was written; the change set is then
					// empty.
					return;
				}
				catch (ChangeConflictException)
				{
					// Checked only after a conflict, so the count includes the attempt that just
					// failed.
					if (attempt >= 3)
					{
						// throw; keeps the original exception and stack, and ChangeConflicts still
						// lists this last attempt's unresolved conflicts for the caller.
						throw;
					}
					// Only ChangeConflictException reaches this loop; any other exception from
					// SubmitChanges, such as a lost connection, leaves the method on its first
					// attempt.
					foreach (ObjectChangeConflict conflict in this.ChangeConflicts)
					{
						// KeepChanges reloads each conflicting row's database values as its new
						// originals, keeps the members this context changed and takes database
						// values for the rest, so the next submit checks against fresh originals.
						// Example: this context set one member and another writer changed a
						// second; after resolving, the row holds the writer's second member and
						// this context's first.
						conflict.Resolve(RefreshMode.KeepChanges);
					}
				}
			}
		}

		/// <summary>
		/// Calls the stored procedure named in the attribute with a detail ID and a composition ID,
		/// and reads HasBatches back through the ref parameter.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procDetailHasBatches")]
		public int procDetailHasBatches([global::System.Data.Linq.Mapping.ParameterAttribute(Name="DocumentDetailID", DbType="Int")] System.Nullable<int> documentDetailID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DocumentDetailCompositionID", DbType="Int")] System.Nullable<int> documentDetailCompositionID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="HasBatches", DbType="Bit")] ref System.Nullable<bool> hasBatches)
		{
			// GetCurrentMethod hands ExecuteMethodCall this method's own metadata, from which it
			// reads the procedure and parameter attributes; the values after it are matched to
			// those parameters by position, so they must follow the declared order. A ref
			// parameter is sent with the caller's current value and comes back as the server's
			// output, and a null goes as database NULL.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), documentDetailID, documentDetailCompositionID, hasBatches);
			// GetParameterValue counts every parameter from 0, inputs included: DocumentDetailID
			// 0, DocumentDetailCompositionID 1, HasBatches 2. Without this write-back the caller
			// would keep the value it passed in.
			hasBatches = ((System.Nullable<bool>)(result.GetParameterValue(2)));
			// ReturnValue is the procedure's integer return status, unboxed to int; it is not a
			// result set or an output parameter.
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Sends seven inputs, ID through DocumentSerialID, and gets only the return status back;
		/// it runs at once on this context's connection, apart from any changes still waiting for a
		/// submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procSetDocumentNumbering")]
		public int procSetDocumentNumbering([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID", DbType="Int")] System.Nullable<int> iD, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DocumentTypeID", DbType="Int")] System.Nullable<int> documentTypeID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NextNumber", DbType="Int")] System.Nullable<int> nextNumber, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Year", DbType="Int")] System.Nullable<int> year, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TerminalID", DbType="Int")] System.Nullable<int> terminalID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="WarehouseID", DbType="Int")] System.Nullable<int> warehouseID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DocumentSerialID", DbType="Int")] System.Nullable<int> documentSerialID)
		{
			// No GetParameterValue call follows because none of the parameters is ref.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iD, documentTypeID, nextNumber, year, terminalID, warehouseID, documentSerialID);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Same shape as procDetailHasBatches above, with HasSerialNumbers as the output.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procDetailHasSerialNumbers")]
		public int procDetailHasSerialNumbers([global::System.Data.Linq.Mapping.ParameterAttribute(Name="DocumentDetailID", DbType="Int")] System.Nullable<int> documentDetailID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DocumentDetailCompositionID", DbType="Int")] System.Nullable<int> documentDetailCompositionID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="HasSerialNumbers", DbType="Bit")] ref System.Nullable<bool> hasSerialNumbers)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), documentDetailID, documentDetailCompositionID, hasSerialNumbers);
			// HasSerialNumbers is the third parameter, so its index is 2.
			hasSerialNumbers = ((System.Nullable<bool>)(result.GetParameterValue(2)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Sends one header ID and reads HasDetails back.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procDocumentHasDetails")]
		public int procDocumentHasDetails([global::System.Data.Linq.Mapping.ParameterAttribute(Name="DocumentHeaderID", DbType="Int")] System.Nullable<int> documentHeaderID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="HasDetails", DbType="Bit")] ref System.Nullable<bool> hasDetails)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), documentHeaderID, hasDetails);
			// Only two parameters, so the output sits at index 1.
			hasDetails = ((System.Nullable<bool>)(result.GetParameterValue(1)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Sends an article ID and reads twelve values back through ref parameters; whatever the
		/// caller holds in those variables is sent as input as well.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetArticle")]
		public int procGetArticle([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID", DbType="Int")] System.Nullable<int> iD, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArticleCode", DbType="NVarChar(21)")] ref string articleCode, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Designation", DbType="NVarChar(50)")] ref string designation, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArticleType", DbType="TinyInt")] ref System.Nullable<byte> articleType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductionType", DbType="TinyInt")] ref System.Nullable<byte> productionType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FamilyID", DbType="Int")] ref System.Nullable<int> familyID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SubFamilyID", DbType="Int")] ref System.Nullable<int> subFamilyID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SubSubFamilyID", DbType="Int")] ref System.Nullable<int> subSubFamilyID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SubSubSubFamilyID", DbType="Int")] ref System.Nullable<int> subSubSubFamilyID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ShouldDoStockControl", DbType="TinyInt")] ref System.Nullable<byte> shouldDoStockControl, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TransactionatelWithNegativeStock", DbType="Bit")] ref System.Nullable<bool> transactionatelWithNegativeStock, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IssueNumberOfDigits", DbType="TinyInt")] ref System.Nullable<byte> issueNumberOfDigits, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CanAffectTaxReversion", DbType="Bit")] ref System.Nullable<bool> canAffectTaxReversion)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iD, articleCode, designation, articleType, productionType, familyID, subFamilyID, subSubFamilyID, subSubSubFamilyID, shouldDoStockControl, transactionatelWithNegativeStock, issueNumberOfDigits, canAffectTaxReversion);
			// The ID input takes index 0, so outputs start at 1 and run in declared order up to
			// canAffectTaxReversion at 12.
			articleCode = ((string)(result.GetParameterValue(1)));
			designation = ((string)(result.GetParameterValue(2)));
			articleType = ((System.Nullable<byte>)(result.GetParameterValue(3)));
			productionType = ((System.Nullable<byte>)(result.GetParameterValue(4)));
			familyID = ((System.Nullable<int>)(result.GetParameterValue(5)));
			subFamilyID = ((System.Nullable<int>)(result.GetParameterValue(6)));
			subSubFamilyID = ((System.Nullable<int>)(result.GetParameterValue(7)));
			subSubSubFamilyID = ((System.Nullable<int>)(result.GetParameterValue(8)));
			shouldDoStockControl = ((System.Nullable<byte>)(result.GetParameterValue(9)));
			transactionatelWithNegativeStock = ((System.Nullable<bool>)(result.GetParameterValue(10)));
			issueNumberOfDigits = ((System.Nullable<byte>)(result.GetParameterValue(11)));
			canAffectTaxReversion = ((System.Nullable<bool>)(result.GetParameterValue(12)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// One input, ArticleCode declared NVarChar(21); only the return status comes back.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetArticleIDByArticleCode")]
		public int procGetArticleIDByArticleCode([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArticleCode", DbType="NVarChar(21)")] string articleCode)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), articleCode);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Three inputs, the code declared NVarChar(50), an entity ID and a matrix type, then three
		/// ref outputs.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetArticleIDFromArticleCode")]
		public int procGetArticleIDFromArticleCode([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArticleCode", DbType="NVarChar(50)")] string articleCode, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="EntityID", DbType="Int")] System.Nullable<int> entityID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArticleTypeMatrix", DbType="TinyInt")] System.Nullable<byte> articleTypeMatrix, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArticleIssueNumberID", DbType="Int")] ref System.Nullable<int> articleIssueNumberID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArticleIssueNumber", DbType="NVarChar(15)")] ref string articleIssueNumber, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArticleMatrixSelectedAttributes", DbType="NVarChar(50)")] ref string articleMatrixSelectedAttributes)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), articleCode, entityID, articleTypeMatrix, articleIssueNumberID, articleIssueNumber, articleMatrixSelectedAttributes);
			// The three inputs take indexes 0 to 2, so the outputs are read at 3, 4 and 5.
			articleIssueNumberID = ((System.Nullable<int>)(result.GetParameterValue(3)));
			articleIssueNumber = ((string)(result.GetParameterValue(4)));
			articleMatrixSelectedAttributes = ((string)(result.GetParameterValue(5)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Sends an issue number ID and reads the article ID, issue text and return week and year
		/// back.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetArticleIssueNumber")]
		public int procGetArticleIssueNumber([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID", DbType="Int")] System.Nullable<int> iD, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArticleID", DbType="Int")] ref System.Nullable<int> articleID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IssueNumber", DbType="NVarChar(15)")] ref string issueNumber, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ReturnWeek", DbType="TinyInt")] ref System.Nullable<byte> returnWeek, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ReturnYear", DbType="Int")] ref System.Nullable<int> returnYear)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iD, articleID, issueNumber, returnWeek, returnYear);
			// Outputs start at index 1 because ID is index 0; returnYear is the last at 4.
			articleID = ((System.Nullable<int>)(result.GetParameterValue(1)));
			issueNumber = ((string)(result.GetParameterValue(2)));
			returnWeek = ((System.Nullable<byte>)(result.GetParameterValue(3)));
			returnYear = ((System.Nullable<int>)(result.GetParameterValue(4)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Two inputs, an article ID and issue text declared NVarChar(15); only the return status
		/// comes back.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetArticleIssueNumberIDByIssueNumber")]
		public int procGetArticleIssueNumberIDByIssueNumber([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArticleID", DbType="Int")] System.Nullable<int> articleID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IssueNumber", DbType="NVarChar(15)")] string issueNumber)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), articleID, issueNumber);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Sends a matrix ID and reads eleven values back; PriceGroup sits between the fifth and
		/// sixth dimension attributes in the declared order, and the indexes follow that order.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetArticleMatrix")]
		public int procGetArticleMatrix([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID", DbType="Int")] System.Nullable<int> iD, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArticleID", DbType="Int")] ref System.Nullable<int> articleID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DimensionAttribute1ID", DbType="Int")] ref System.Nullable<int> dimensionAttribute1ID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DimensionAttribute2ID", DbType="Int")] ref System.Nullable<int> dimensionAttribute2ID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DimensionAttribute3ID", DbType="Int")] ref System.Nullable<int> dimensionAttribute3ID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DimensionAttribute4ID", DbType="Int")] ref System.Nullable<int> dimensionAttribute4ID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DimensionAttribute5ID", DbType="Int")] ref System.Nullable<int> dimensionAttribute5ID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PriceGroup", DbType="VarChar(1)")] ref string priceGroup, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DimensionAttribute6ID", DbType="Int")] ref System.Nullable<int> dimensionAttribute6ID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DimensionAttribute7ID", DbType="Int")] ref System.Nullable<int> dimensionAttribute7ID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DimensionAttribute8ID", DbType="Int")] ref System.Nullable<int> dimensionAttribute8ID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DimensionAttribute9ID", DbType="Int")] ref System.Nullable<int> dimensionAttribute9ID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iD, articleID, dimensionAttribute1ID, dimensionAttribute2ID, dimensionAttribute3ID, dimensionAttribute4ID, dimensionAttribute5ID, priceGroup, dimensionAttribute6ID, dimensionAttribute7ID, dimensionAttribute8ID, dimensionAttribute9ID);
			articleID = ((System.Nullable<int>)(result.GetParameterValue(1)));
			dimensionAttribute1ID = ((System.Nullable<int>)(result.GetParameterValue(2)));
			dimensionAttribute2ID = ((System.Nullable<int>)(result.GetParameterValue(3)));
			dimensionAttribute3ID = ((System.Nullable<int>)(result.GetParameterValue(4)));
			dimensionAttribute4ID = ((System.Nullable<int>)(result.GetParameterValue(5)));
			dimensionAttribute5ID = ((System.Nullable<int>)(result.GetParameterValue(6)));
			// Worked indexes: ID 0, ArticleID 1, attributes 1 to 5 at 2 to 6, PriceGroup 7, then
			// attributes 6 to 9 at 8 to 11.
			priceGroup = ((string)(result.GetParameterValue(7)));
			dimensionAttribute6ID = ((System.Nullable<int>)(result.GetParameterValue(8)));
			dimensionAttribute7ID = ((System.Nullable<int>)(result.GetParameterValue(9)));
			dimensionAttribute8ID = ((System.Nullable<int>)(result.GetParameterValue(10)));
			dimensionAttribute9ID = ((System.Nullable<int>)(result.GetParameterValue(11)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Sends a matrix ID and reads back attribute codes declared NVarChar(30) and a designation
		/// declared NVarChar(100).
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetArticleMatrixAttributesDesignation")]
		public int procGetArticleMatrixAttributesDesignation([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArticleMatrixID", DbType="Int")] System.Nullable<int> articleMatrixID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="MatrixAttributesCodes", DbType="NVarChar(30)")] ref string matrixAttributesCodes, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="MatrixAttributesDesignation", DbType="NVarChar(100)")] ref string matrixAttributesDesignation)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), articleMatrixID, matrixAttributesCodes, matrixAttributesDesignation);
			matrixAttributesCodes = ((string)(result.GetParameterValue(1)));
			matrixAttributesDesignation = ((string)(result.GetParameterValue(2)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Three inputs, article, warehouse and matrix IDs; Minimum comes back as a Float, mapped
		/// to a nullable double.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetArticleMinimumStock")]
		public int procGetArticleMinimumStock([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArticleID", DbType="Int")] System.Nullable<int> articleID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="WarehouseID", DbType="Int")] System.Nullable<int> warehouseID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArticleMatrixID", DbType="Int")] System.Nullable<int> articleMatrixID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Minimum", DbType="Float")] ref System.Nullable<double> minimum)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), articleID, warehouseID, articleMatrixID, minimum);
			// Minimum is the fourth parameter, index 3.
			minimum = ((System.Nullable<double>)(result.GetParameterValue(3)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Three inputs, article, currency and a one-character group price, then thirty ref outputs
		/// of prices, totals and averages read back in declared order.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetArticlePrice")]
		public int procGetArticlePrice([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArticleID", DbType="Int")] System.Nullable<int> articleID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CurrencyID", DbType="Int")] System.Nullable<int> currencyID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="GroupPrice", DbType="NVarChar(1)")] string groupPrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="GrossCostPrice", DbType="Decimal(18,6)")] ref System.Nullable<decimal> grossCostPrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NetCostPrice", DbType="Decimal(18,6)")] ref System.Nullable<decimal> netCostPrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SalesPrice1WithoutTaxesFees", DbType="Decimal(18,6)")] ref System.Nullable<decimal> salesPrice1WithoutTaxesFees, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SalesPrice2WithoutTaxesFees", DbType="Decimal(18,6)")] ref System.Nullable<decimal> salesPrice2WithoutTaxesFees, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SalesPrice3WithoutTaxesFees", DbType="Decimal(18,6)")] ref System.Nullable<decimal> salesPrice3WithoutTaxesFees, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SalesPrice4WithoutTaxesFees", DbType="Decimal(18,6)")] ref System.Nullable<decimal> salesPrice4WithoutTaxesFees, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SalesPrice5WithoutTaxesFees", DbType="Decimal(18,6)")] ref System.Nullable<decimal> salesPrice5WithoutTaxesFees, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SalesPrice6WithoutTaxesFees", DbType="Decimal(18,6)")] ref System.Nullable<decimal> salesPrice6WithoutTaxesFees, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SalesPrice7WithoutTaxesFees", DbType="Decimal(18,6)")] ref System.Nullable<decimal> salesPrice7WithoutTaxesFees, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SalesPrice8WithoutTaxesFees", DbType="Decimal(18,6)")] ref System.Nullable<decimal> salesPrice8WithoutTaxesFees, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SalesPrice9WithoutTaxesFees", DbType="Decimal(18,6)")] ref System.Nullable<decimal> salesPrice9WithoutTaxesFees, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SalesPrice1WithTaxesFees", DbType="Decimal(18,6)")] ref System.Nullable<decimal> salesPrice1WithTaxesFees, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SalesPrice2WithTaxesFees", DbType="Decimal(18,6)")] ref System.Nullable<decimal> salesPrice2WithTaxesFees, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SalesPrice3WithTaxesFees", DbType="Decimal(18,6)")] ref System.Nullable<decimal> salesPrice3WithTaxesFees, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SalesPrice4WithTaxesFees", DbType="Decimal(18,6)")] ref System.Nullable<decimal> salesPrice4WithTaxesFees, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SalesPrice5WithTaxesFees", DbType="Decimal(18,6)")] ref System.Nullable<decimal> salesPrice5WithTaxesFees, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SalesPrice6WithTaxesFees", DbType="Decimal(18,6)")] ref System.Nullable<decimal> salesPrice6WithTaxesFees, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SalesPrice7WithTaxesFees", DbType="Decimal(18,6)")] ref System.Nullable<decimal> salesPrice7WithTaxesFees, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SalesPrice8WithTaxesFees", DbType="Decimal(18,6)")] ref System.Nullable<decimal> salesPrice8WithTaxesFees, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SalesPrice9WithTaxesFees", DbType="Decimal(18,6)")] ref System.Nullable<decimal> salesPrice9WithTaxesFees, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TotalPurchasedQuantity", DbType="Float")] ref System.Nullable<double> totalPurchasedQuantity, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TotalSoldQuantity", DbType="Float")] ref System.Nullable<double> totalSoldQuantity, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TotalPurchasedValue", DbType="Decimal(18,6)")] ref System.Nullable<decimal> totalPurchasedValue, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TotalSoldValue", DbType="Decimal(18,6)")] ref System.Nullable<decimal> totalSoldValue, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AverageCostPrice", DbType="Decimal(18,6)")] ref System.Nullable<decimal> averageCostPrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AverageSalePrice", DbType="Decimal(18,6)")] ref System.Nullable<decimal> averageSalePrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SalesPriceExtraWithoutTaxesFees", DbType="Decimal(18,6)")] ref System.Nullable<decimal> salesPriceExtraWithoutTaxesFees, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SalesPriceHoldWithoutTaxesFees", DbType="Decimal(18,6)")] ref System.Nullable<decimal> salesPriceHoldWithoutTaxesFees, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SalesPriceExtraWithTaxesFees", DbType="Decimal(18,6)")] ref System.Nullable<decimal> salesPriceExtraWithTaxesFees, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SalesPriceHoldWithTaxesFees", DbType="Decimal(18,6)")] ref System.Nullable<decimal> salesPriceHoldWithTaxesFees)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), articleID, currencyID, groupPrice, grossCostPrice, netCostPrice, salesPrice1WithoutTaxesFees, salesPrice2WithoutTaxesFees, salesPrice3WithoutTaxesFees, salesPrice4WithoutTaxesFees, salesPrice5WithoutTaxesFees, salesPrice6WithoutTaxesFees, salesPrice7WithoutTaxesFees, salesPrice8WithoutTaxesFees, salesPrice9WithoutTaxesFees, salesPrice1WithTaxesFees, salesPrice2WithTaxesFees, salesPrice3WithTaxesFees, salesPrice4WithTaxesFees, salesPrice5WithTaxesFees, salesPrice6WithTaxesFees, salesPrice7WithTaxesFees, salesPrice8WithTaxesFees, salesPrice9WithTaxesFees, totalPurchasedQuantity, totalSoldQuantity, totalPurchasedValue, totalSoldValue, averageCostPrice, averageSalePrice, salesPriceExtraWithoutTaxesFees, salesPriceHoldWithoutTaxesFees, salesPriceExtraWithTaxesFees, salesPriceHoldWithTaxesFees);
			// Outputs run from index 3 to 32. Worked example: salesPrice1WithTaxesFees is 3 inputs
			// + 2 cost prices + 9 prices without taxes = index 14, as read below.
			grossCostPrice = ((System.Nullable<decimal>)(result.GetParameterValue(3)));
			netCostPrice = ((System.Nullable<decimal>)(result.GetParameterValue(4)));
			salesPrice1WithoutTaxesFees = ((System.Nullable<decimal>)(result.GetParameterValue(5)));
			salesPrice2WithoutTaxesFees = ((System.Nullable<decimal>)(result.GetParameterValue(6)));
			salesPrice3WithoutTaxesFees = ((System.Nullable<decimal>)(result.GetParameterValue(7)));
			salesPrice4WithoutTaxesFees = ((System.Nullable<decimal>)(result.GetParameterValue(8)));
			salesPrice5WithoutTaxesFees = ((System.Nullable<decimal>)(result.GetParameterValue(9)));
			salesPrice6WithoutTaxesFees = ((System.Nullable<decimal>)(result.GetParameterValue(10)));
			salesPrice7WithoutTaxesFees = ((System.Nullable<decimal>)(result.GetParameterValue(11)));
			salesPrice8WithoutTaxesFees = ((System.Nullable<decimal>)(result.GetParameterValue(12)));
			salesPrice9WithoutTaxesFees = ((System.Nullable<decimal>)(result.GetParameterValue(13)));
			salesPrice1WithTaxesFees = ((System.Nullable<decimal>)(result.GetParameterValue(14)));
			salesPrice2WithTaxesFees = ((System.Nullable<decimal>)(result.GetParameterValue(15)));
			salesPrice3WithTaxesFees = ((System.Nullable<decimal>)(result.GetParameterValue(16)));
			salesPrice4WithTaxesFees = ((System.Nullable<decimal>)(result.GetParameterValue(17)));
			salesPrice5WithTaxesFees = ((System.Nullable<decimal>)(result.GetParameterValue(18)));
			salesPrice6WithTaxesFees = ((System.Nullable<decimal>)(result.GetParameterValue(19)));
			salesPrice7WithTaxesFees = ((System.Nullable<decimal>)(result.GetParameterValue(20)));
			salesPrice8WithTaxesFees = ((System.Nullable<decimal>)(result.GetParameterValue(21)));
			salesPrice9WithTaxesFees = ((System.Nullable<decimal>)(result.GetParameterValue(22)));
			// The quantity totals are Float and come back as nullable double; the value totals and
			// averages are Decimal(18,6) and come back as nullable decimal.
			totalPurchasedQuantity = ((System.Nullable<double>)(result.GetParameterValue(23)));
			totalSoldQuantity = ((System.Nullable<double>)(result.GetParameterValue(24)));
			totalPurchasedValue = ((System.Nullable<decimal>)(result.GetParameterValue(25)));
			totalSoldValue = ((System.Nullable<decimal>)(result.GetParameterValue(26)));
			averageCostPrice = ((System.Nullable<decimal>)(result.GetParameterValue(27)));
			averageSalePrice = ((System.Nullable<decimal>)(result.GetParameterValue(28)));
			salesPriceExtraWithoutTaxesFees = ((System.Nullable<decimal>)(result.GetParameterValue(29)));
			salesPriceHoldWithoutTaxesFees = ((System.Nullable<decimal>)(result.GetParameterValue(30)));
			salesPriceExtraWithTaxesFees = ((System.Nullable<decimal>)(result.GetParameterValue(31)));
			salesPriceHoldWithTaxesFees = ((System.Nullable<decimal>)(result.GetParameterValue(32)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Four inputs, article, moment, terminal configuration and table number, then twenty-four
		/// ref outputs; here ID is one of the outputs, not the key sent in.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetArticlePromotion")]
		public int procGetArticlePromotion([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArticleID", DbType="Int")] System.Nullable<int> articleID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PromotionDateTime", DbType="DateTime")] System.Nullable<System.DateTime> promotionDateTime, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TerminalConfigurationID", DbType="Int")] System.Nullable<int> terminalConfigurationID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TableNumber", DbType="Int")] System.Nullable<int> tableNumber, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID", DbType="Int")] ref System.Nullable<int> iD, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Designation", DbType="NVarChar(20)")] ref string designation, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IsActive", DbType="Bit")] ref System.Nullable<bool> isActive, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DateBegin", DbType="DateTime")] ref System.Nullable<System.DateTime> dateBegin, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DateEnd", DbType="DateTime")] ref System.Nullable<System.DateTime> dateEnd, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DayOfMonthBegin", DbType="TinyInt")] ref System.Nullable<byte> dayOfMonthBegin, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DayOfMonthEnd", DbType="TinyInt")] ref System.Nullable<byte> dayOfMonthEnd, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="HourBegin", DbType="VarChar(5)")] ref string hourBegin, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="HourEnd", DbType="VarChar(5)")] ref string hourEnd, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Type", DbType="TinyInt")] ref System.Nullable<byte> type, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PriceType", DbType="TinyInt")] ref System.Nullable<byte> priceType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DiscountPercentage", DbType="Real")] ref System.Nullable<float> discountPercentage, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TakeX", DbType="TinyInt")] ref System.Nullable<byte> takeX, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PayY", DbType="TinyInt")] ref System.Nullable<byte> payY, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="WeekDayMonday", DbType="Bit")] ref System.Nullable<bool> weekDayMonday, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="WeekDayTuesday", DbType="Bit")] ref System.Nullable<bool> weekDayTuesday, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="WeekDayWednesday", DbType="Bit")] ref System.Nullable<bool> weekDayWednesday, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="WeekDayThursday", DbType="Bit")] ref System.Nullable<bool> weekDayThursday, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="WeekDayFriday", DbType="Bit")] ref System.Nullable<bool> weekDayFriday, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="WeekDaySaturday", DbType="Bit")] ref System.Nullable<bool> weekDaySaturday, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="WeekDaySunday", DbType="Bit")] ref System.Nullable<bool> weekDaySunday, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DiscountFixedAmount", DbType="Decimal(18,6)")] ref System.Nullable<decimal> discountFixedAmount, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Price", DbType="Decimal(18,6)")] ref System.Nullable<decimal> price, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PriceIncludeTax", DbType="Bit")] ref System.Nullable<bool> priceIncludeTax)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), articleID, promotionDateTime, terminalConfigurationID, tableNumber, iD, designation, isActive, dateBegin, dateEnd, dayOfMonthBegin, dayOfMonthEnd, hourBegin, hourEnd, type, priceType, discountPercentage, takeX, payY, weekDayMonday, weekDayTuesday, weekDayWednesday, weekDayThursday, weekDayFriday, weekDaySaturday, weekDaySunday, discountFixedAmount, price, priceIncludeTax);
			// The four inputs take indexes 0 to 3, so ID is read at 4 and priceIncludeTax, the
			// last, at 27.
			iD = ((System.Nullable<int>)(result.GetParameterValue(4)));
			designation = ((string)(result.GetParameterValue(5)));
			isActive = ((System.Nullable<bool>)(result.GetParameterValue(6)));
			dateBegin = ((System.Nullable<System.DateTime>)(result.GetParameterValue(7)));
			dateEnd = ((System.Nullable<System.DateTime>)(result.GetParameterValue(8)));
			dayOfMonthBegin = ((System.Nullable<byte>)(result.GetParameterValue(9)));
			dayOfMonthEnd = ((System.Nullable<byte>)(result.GetParameterValue(10)));
			// HourBegin and HourEnd are strings declared VarChar(5), not times.
			hourBegin = ((string)(result.GetParameterValue(11)));
			hourEnd = ((string)(result.GetParameterValue(12)));
			type = ((System.Nullable<byte>)(result.GetParameterValue(13)));
			priceType = ((System.Nullable<byte>)(result.GetParameterValue(14)));
			discountPercentage = ((System.Nullable<float>)(result.GetParameterValue(15)));
			takeX = ((System.Nullable<byte>)(result.GetParameterValue(16)));
			payY = ((System.Nullable<byte>)(result.GetParameterValue(17)));
			weekDayMonday = ((System.Nullable<bool>)(result.GetParameterValue(18)));
			weekDayTuesday = ((System.Nullable<bool>)(result.GetParameterValue(19)));
			weekDayWednesday = ((System.Nullable<bool>)(result.GetParameterValue(20)));
			weekDayThursday = ((System.Nullable<bool>)(result.GetParameterValue(21)));
			weekDayFriday = ((System.Nullable<bool>)(result.GetParameterValue(22)));
			weekDaySaturday = ((System.Nullable<bool>)(result.GetParameterValue(23)));
			weekDaySunday = ((System.Nullable<bool>)(result.GetParameterValue(24)));
			discountFixedAmount = ((System.Nullable<decimal>)(result.GetParameterValue(25)));
			price = ((System.Nullable<decimal>)(result.GetParameterValue(26)));
			priceIncludeTax = ((System.Nullable<bool>)(result.GetParameterValue(27)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Six inputs, article, warehouse, matrix, batch, issue number and serial number IDs, and a
		/// Current quantity read back; procSetArticleStock below takes the same IDs in a different
		/// order, and as all are nullable ints a swap still compiles.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetArticleStock")]
		public int procGetArticleStock([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArticleID", DbType="Int")] System.Nullable<int> articleID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="WarehouseID", DbType="Int")] System.Nullable<int> warehouseID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArticleMatrixID", DbType="Int")] System.Nullable<int> articleMatrixID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArticleBatchID", DbType="Int")] System.Nullable<int> articleBatchID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArticleIssueNumberID", DbType="Int")] System.Nullable<int> articleIssueNumberID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArticleSerialNumberID", DbType="Int")] System.Nullable<int> articleSerialNumberID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Current", DbType="Float")] ref System.Nullable<double> current)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), articleID, warehouseID, articleMatrixID, articleBatchID, articleIssueNumberID, articleSerialNumberID, current);
			// Current is the seventh parameter, index 6.
			current = ((System.Nullable<double>)(result.GetParameterValue(6)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// One input, a Code declared NVarChar(2); only the return status comes back.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetCountryIDByCode")]
		public int procGetCountryIDByCode([global::System.Data.Linq.Mapping.ParameterAttribute(Name="Code", DbType="NVarChar(2)")] string code)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), code);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Sends a currency ID and reads eighteen values back; the four price rates are
		/// Decimal(19,9) while the two roundings are Decimal(18,6).
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetCurrency")]
		public int procGetCurrency([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID", DbType="Int")] System.Nullable<int> iD, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CurrencyCode", DbType="NVarChar(3)")] ref string currencyCode, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Designation", DbType="NVarChar(25)")] ref string designation, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SalePrice", DbType="Decimal(19,9)")] ref System.Nullable<decimal> salePrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PurchasePrice", DbType="Decimal(19,9)")] ref System.Nullable<decimal> purchasePrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TriangulationSalePrice", DbType="Decimal(19,9)")] ref System.Nullable<decimal> triangulationSalePrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TriangulationPurchasePrice", DbType="Decimal(19,9)")] ref System.Nullable<decimal> triangulationPurchasePrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IntegerSingular", DbType="NVarChar(20)")] ref string integerSingular, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IntegerPlural", DbType="NVarChar(20)")] ref string integerPlural, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DecimalSingular", DbType="NVarChar(20)")] ref string decimalSingular, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DecimalPlural", DbType="NVarChar(20)")] ref string decimalPlural, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArticleRounding", DbType="Decimal(18,6)")] ref System.Nullable<decimal> articleRounding, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DocumentRounding", DbType="Decimal(18,6)")] ref System.Nullable<decimal> documentRounding, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArticleDecimals", DbType="TinyInt")] ref System.Nullable<byte> articleDecimals, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DocumentDecimals", DbType="TinyInt")] ref System.Nullable<byte> documentDecimals, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IsActive", DbType="Bit")] ref System.Nullable<bool> isActive, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NumberFormatType", DbType="TinyInt")] ref System.Nullable<byte> numberFormatType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NumberFormatDecimalSeparator", DbType="NVarChar(1)")] ref string numberFormatDecimalSeparator, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NumberFormatGroupSeparator", DbType="NVarChar(1)")] ref string numberFormatGroupSeparator)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iD, currencyCode, designation, salePrice, purchasePrice, triangulationSalePrice, triangulationPurchasePrice, integerSingular, integerPlural, decimalSingular, decimalPlural, articleRounding, documentRounding, articleDecimals, documentDecimals, isActive, numberFormatType, numberFormatDecimalSeparator, numberFormatGroupSeparator);
			// Outputs start at index 1 and run to numberFormatGroupSeparator at 18.
			currencyCode = ((string)(result.GetParameterValue(1)));
			designation = ((string)(result.GetParameterValue(2)));
			salePrice = ((System.Nullable<decimal>)(result.GetParameterValue(3)));
			purchasePrice = ((System.Nullable<decimal>)(result.GetParameterValue(4)));
			triangulationSalePrice = ((System.Nullable<decimal>)(result.GetParameterValue(5)));
			triangulationPurchasePrice = ((System.Nullable<decimal>)(result.GetParameterValue(6)));
			integerSingular = ((string)(result.GetParameterValue(7)));
			integerPlural = ((string)(result.GetParameterValue(8)));
			decimalSingular = ((string)(result.GetParameterValue(9)));
			decimalPlural = ((string)(result.GetParameterValue(10)));
			articleRounding = ((System.Nullable<decimal>)(result.GetParameterValue(11)));
			documentRounding = ((System.Nullable<decimal>)(result.GetParameterValue(12)));
			articleDecimals = ((System.Nullable<byte>)(result.GetParameterValue(13)));
			documentDecimals = ((System.Nullable<byte>)(result.GetParameterValue(14)));
			isActive = ((System.Nullable<bool>)(result.GetParameterValue(15)));
			numberFormatType = ((System.Nullable<byte>)(result.GetParameterValue(16)));
			numberFormatDecimalSeparator = ((string)(result.GetParameterValue(17)));
			numberFormatGroupSeparator = ((string)(result.GetParameterValue(18)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// One input, a currency code declared NVarChar(3); only the return status comes back.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetCurrencyIDByCode")]
		public int procGetCurrencyIDByCode([global::System.Data.Linq.Mapping.ParameterAttribute(Name="CurrencyCode", DbType="NVarChar(3)")] string currencyCode)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), currencyCode);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Three inputs; DimensionAttributeCode is an Int here, not text as in the other code
		/// lookups.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetDimensionAttributeIDFromCode")]
		public int procGetDimensionAttributeIDFromCode([global::System.Data.Linq.Mapping.ParameterAttribute(Name="DimensionID", DbType="Int")] System.Nullable<int> dimensionID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DimensionAttributeCode", DbType="Int")] System.Nullable<int> dimensionAttributeCode, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArticleID", DbType="Int")] System.Nullable<int> articleID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), dimensionID, dimensionAttributeCode, articleID);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// One input, a header ID; only the return status comes back.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetDocumentHeaderEntityType")]
		public int procGetDocumentHeaderEntityType([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID", DbType="Int")] System.Nullable<int> iD)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iD);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Four inputs, a document number declared NVarChar(30), a year, a type code declared
		/// NVarChar(2) and an entity ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetDocumentHeaderID")]
		public int procGetDocumentHeaderID([global::System.Data.Linq.Mapping.ParameterAttribute(Name="DocumentNumber", DbType="NVarChar(30)")] string documentNumber, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DocumentYear", DbType="Int")] System.Nullable<int> documentYear, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DocumentTypeCode", DbType="NVarChar(2)")] string documentTypeCode, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="EntityID", DbType="Int")] System.Nullable<int> entityID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), documentNumber, documentYear, documentTypeCode, entityID);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// One input, a header ID; only the return status comes back.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetDocumentLastDocumentDetailSortOrder")]
		public int procGetDocumentLastDocumentDetailSortOrder([global::System.Data.Linq.Mapping.ParameterAttribute(Name="DocumentHeaderID", DbType="Int")] System.Nullable<int> documentHeaderID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), documentHeaderID);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Sends a header ID and reads TaxPointDate back; its DbType is Date, so it carries no time
		/// of day.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetDocumentTaxPointDate")]
		public int procGetDocumentTaxPointDate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="DocumentHeaderID", DbType="Int")] System.Nullable<int> documentHeaderID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TaxPointDate", DbType="Date")] ref System.Nullable<System.DateTime> taxPointDate)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), documentHeaderID, taxPointDate);
			// TaxPointDate is the second parameter, index 1; a NULL output comes back as null.
			taxPointDate = ((System.Nullable<System.DateTime>)(result.GetParameterValue(1)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Sends a document type ID and reads thirty-seven values back through ref parameters in
		/// declared order.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetDocumentType")]
		public int procGetDocumentType([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID", DbType="Int")] System.Nullable<int> iD, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Code", DbType="NVarChar(3)")] ref string code, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Designation", DbType="NVarChar(30)")] ref string designation, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="EntityType", DbType="TinyInt")] ref System.Nullable<byte> entityType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CurrentAccountTransactionType", DbType="VarChar(1)")] ref string currentAccountTransactionType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="StockTransactionType", DbType="VarChar(1)")] ref string stockTransactionType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ReportOperationType", DbType="VarChar(1)")] ref string reportOperationType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AffectsArticleAveragePrices", DbType="Bit")] ref System.Nullable<bool> affectsArticleAveragePrices, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AffectsArticleTransactionTotals", DbType="Bit")] ref System.Nullable<bool> affectsArticleTransactionTotals, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="GeneratesReceipt", DbType="Bit")] ref System.Nullable<bool> generatesReceipt, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PrinterCopies", DbType="TinyInt")] ref System.Nullable<byte> printerCopies, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AffectsSalesPersonSales", DbType="Bit")] ref System.Nullable<bool> affectsSalesPersonSales, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ReportName", DbType="NVarChar(90)")] ref string reportName, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TransactionType", DbType="TinyInt")] ref System.Nullable<byte> transactionType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PrintPreview", DbType="Bit")] ref System.Nullable<bool> printPreview, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SourceWarehouseID", DbType="Int")] ref System.Nullable<int> sourceWarehouseID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TargetWarehouseID", DbType="Int")] ref System.Nullable<int> targetWarehouseID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PricesIncludeTax", DbType="Bit")] ref System.Nullable<bool> pricesIncludeTax, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SalePriceCalculationType", DbType="TinyInt")] ref System.Nullable<byte> salePriceCalculationType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PriceType", DbType="TinyInt")] ref System.Nullable<byte> priceType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ApplicationType", DbType="TinyInt")] ref System.Nullable<byte> applicationType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PrintLogo_POS", DbType="Bit")] ref System.Nullable<bool> printLogo_POS, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PrintLogo_Retail", DbType="Bit")] ref System.Nullable<bool> printLogo_Retail, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PrinterCopiesForeignCurrency", DbType="TinyInt")] ref System.Nullable<byte> printerCopiesForeignCurrency, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IsActive", DbType="Bit")] ref System.Nullable<bool> isActive, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SAFTCode", DbType="VarChar(2)")] ref string sAFTCode, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArchivePrintedDocument", DbType="Bit")] ref System.Nullable<bool> archivePrintedDocument, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UseTemporaryNumbering", DbType="Bit")] ref System.Nullable<bool> useTemporaryNumbering, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AccountingGroupUp", DbType="Bit")] ref System.Nullable<bool> accountingGroupUp, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AlternativeDocumentTypeID", DbType="Int")] ref System.Nullable<int> alternativeDocumentTypeID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SendDocumentsByEmail", DbType="Bit")] ref System.Nullable<bool> sendDocumentsByEmail, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SAFTUtilizationType", DbType="TinyInt")] ref System.Nullable<byte> sAFTUtilizationType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UseCashAccountingScheme", DbType="Bit")] ref System.Nullable<bool> useCashAccountingScheme, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Hash", DbType="VarChar(200)")] ref string hash, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CalculateArticleTotals", DbType="TinyInt")] ref System.Nullable<byte> calculateArticleTotals, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="EDICode", DbType="VarChar(3)")] ref string eDICode, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CVCode", DbType="TinyInt")] ref System.Nullable<byte> cVCode, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CVReceiptTypeCode", DbType="TinyInt")] ref System.Nullable<byte> cVReceiptTypeCode)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iD, code, designation, entityType, currentAccountTransactionType, stockTransactionType, reportOperationType, affectsArticleAveragePrices, affectsArticleTransactionTotals, generatesReceipt, printerCopies, affectsSalesPersonSales, reportName, transactionType, printPreview, sourceWarehouseID, targetWarehouseID, pricesIncludeTax, salePriceCalculationType, priceType, applicationType, printLogo_POS, printLogo_Retail, printerCopiesForeignCurrency, isActive, sAFTCode, archivePrintedDocument, useTemporaryNumbering, accountingGroupUp, alternativeDocumentTypeID, sendDocumentsByEmail, sAFTUtilizationType, useCashAccountingScheme, hash, calculateArticleTotals, eDICode, cVCode, cVReceiptTypeCode);
			// Outputs start at index 1 and end with cVReceiptTypeCode at 37.
			code = ((string)(result.GetParameterValue(1)));
			designation = ((string)(result.GetParameterValue(2)));
			entityType = ((System.Nullable<byte>)(result.GetParameterValue(3)));
			currentAccountTransactionType = ((string)(result.GetParameterValue(4)));
			stockTransactionType = ((string)(result.GetParameterValue(5)));
			reportOperationType = ((string)(result.GetParameterValue(6)));
			affectsArticleAveragePrices = ((System.Nullable<bool>)(result.GetParameterValue(7)));
			affectsArticleTransactionTotals = ((System.Nullable<bool>)(result.GetParameterValue(8)));
			generatesReceipt = ((System.Nullable<bool>)(result.GetParameterValue(9)));
			printerCopies = ((System.Nullable<byte>)(result.GetParameterValue(10)));
			affectsSalesPersonSales = ((System.Nullable<bool>)(result.GetParameterValue(11)));
			reportName = ((string)(result.GetParameterValue(12)));
			transactionType = ((System.Nullable<byte>)(result.GetParameterValue(13)));
			printPreview = ((System.Nullable<bool>)(result.GetParameterValue(14)));
			sourceWarehouseID = ((System.Nullable<int>)(result.GetParameterValue(15)));
			targetWarehouseID = ((System.Nullable<int>)(result.GetParameterValue(16)));
			pricesIncludeTax = ((System.Nullable<bool>)(result.GetParameterValue(17)));
			salePriceCalculationType = ((System.Nullable<byte>)(result.GetParameterValue(18)));
			priceType = ((System.Nullable<byte>)(result.GetParameterValue(19)));
			applicationType = ((System.Nullable<byte>)(result.GetParameterValue(20)));
			printLogo_POS = ((System.Nullable<bool>)(result.GetParameterValue(21)));
			printLogo_Retail = ((System.Nullable<bool>)(result.GetParameterValue(22)));
			printerCopiesForeignCurrency = ((System.Nullable<byte>)(result.GetParameterValue(23)));
			isActive = ((System.Nullable<bool>)(result.GetParameterValue(24)));
			sAFTCode = ((string)(result.GetParameterValue(25)));
			archivePrintedDocument = ((System.Nullable<bool>)(result.GetParameterValue(26)));
			useTemporaryNumbering = ((System.Nullable<bool>)(result.GetParameterValue(27)));
			accountingGroupUp = ((System.Nullable<bool>)(result.GetParameterValue(28)));
			alternativeDocumentTypeID = ((System.Nullable<int>)(result.GetParameterValue(29)));
			sendDocumentsByEmail = ((System.Nullable<bool>)(result.GetParameterValue(30)));
			sAFTUtilizationType = ((System.Nullable<byte>)(result.GetParameterValue(31)));
			useCashAccountingScheme = ((System.Nullable<bool>)(result.GetParameterValue(32)));
			hash = ((string)(result.GetParameterValue(33)));
			calculateArticleTotals = ((System.Nullable<byte>)(result.GetParameterValue(34)));
			eDICode = ((string)(result.GetParameterValue(35)));
			cVCode = ((System.Nullable<byte>)(result.GetParameterValue(36)));
			cVReceiptTypeCode = ((System.Nullable<byte>)(result.GetParameterValue(37)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// One input, a type code declared NVarChar(2); only the return status comes back.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetDocumentTypeIDByCode")]
		public int procGetDocumentTypeIDByCode([global::System.Data.Linq.Mapping.ParameterAttribute(Name="DocumentTypeCode", DbType="NVarChar(2)")] string documentTypeCode)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), documentTypeCode);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Sends an entity ID and reads seventeen values back; Code is an output int here.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetEntity")]
		public int procGetEntity([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID", DbType="Int")] System.Nullable<int> iD, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Code", DbType="Int")] ref System.Nullable<int> code, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Name", DbType="NVarChar(100)")] ref string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IsActive", DbType="Bit")] ref System.Nullable<bool> isActive, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="EntityType", DbType="TinyInt")] ref System.Nullable<byte> entityType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TaxPayerID", DbType="NVarChar(20)")] ref string taxPayerID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Address", DbType="NVarChar(150)")] ref string address, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ZipCode", DbType="NVarChar(80)")] ref string zipCode, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Location", DbType="NVarChar(90)")] ref string location, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CountryID", DbType="Int")] ref System.Nullable<int> countryID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DiscountPercentage1", DbType="Real")] ref System.Nullable<float> discountPercentage1, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DiscountPercentage2", DbType="Real")] ref System.Nullable<float> discountPercentage2, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DiscountLevel", DbType="TinyInt")] ref System.Nullable<byte> discountLevel, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TaxExemptionReasonID", DbType="Int")] ref System.Nullable<int> taxExemptionReasonID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CanAffectRetemptionAtSource", DbType="Bit")] ref System.Nullable<bool> canAffectRetemptionAtSource, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SendDocumentsByEmail", DbType="Bit")] ref System.Nullable<bool> sendDocumentsByEmail, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ElectronicDocumentsType", DbType="TinyInt")] ref System.Nullable<byte> electronicDocumentsType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AreaID", DbType="Int")] ref System.Nullable<int> areaID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iD, code, name, isActive, entityType, taxPayerID, address, zipCode, location, countryID, discountPercentage1, discountPercentage2, discountLevel, taxExemptionReasonID, canAffectRetemptionAtSource, sendDocumentsByEmail, electronicDocumentsType, areaID);
			// Outputs run from index 1, code, to 17, areaID.
			code = ((System.Nullable<int>)(result.GetParameterValue(1)));
			name = ((string)(result.GetParameterValue(2)));
			isActive = ((System.Nullable<bool>)(result.GetParameterValue(3)));
			entityType = ((System.Nullable<byte>)(result.GetParameterValue(4)));
			taxPayerID = ((string)(result.GetParameterValue(5)));
			address = ((string)(result.GetParameterValue(6)));
			zipCode = ((string)(result.GetParameterValue(7)));
			location = ((string)(result.GetParameterValue(8)));
			countryID = ((System.Nullable<int>)(result.GetParameterValue(9)));
			discountPercentage1 = ((System.Nullable<float>)(result.GetParameterValue(10)));
			discountPercentage2 = ((System.Nullable<float>)(result.GetParameterValue(11)));
			discountLevel = ((System.Nullable<byte>)(result.GetParameterValue(12)));
			taxExemptionReasonID = ((System.Nullable<int>)(result.GetParameterValue(13)));
			canAffectRetemptionAtSource = ((System.Nullable<bool>)(result.GetParameterValue(14)));
			sendDocumentsByEmail = ((System.Nullable<bool>)(result.GetParameterValue(15)));
			electronicDocumentsType = ((System.Nullable<byte>)(result.GetParameterValue(16)));
			areaID = ((System.Nullable<int>)(result.GetParameterValue(17)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// One input, an integer entity code; only the return status comes back.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetEntityIDByCode")]
		public int procGetEntityIDByCode([global::System.Data.Linq.Mapping.ParameterAttribute(Name="EntityCode", DbType="Int")] System.Nullable<int> entityCode)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), entityCode);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// One input, an integer family code; only the return status comes back.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetFamilyIDByCode")]
		public int procGetFamilyIDByCode([global::System.Data.Linq.Mapping.ParameterAttribute(Name="FamilyCode", DbType="Int")] System.Nullable<int> familyCode)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), familyCode);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// No inputs; the one ref parameter is both sent and read back.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetLastBackupDate")]
		public int procGetLastBackupDate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="LastBackupDate", DbType="DateTime")] ref System.Nullable<System.DateTime> lastBackupDate)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), lastBackupDate);
			// The only parameter, so its index is 0.
			lastBackupDate = ((System.Nullable<System.DateTime>)(result.GetParameterValue(0)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Same shape as procGetLastBackupDate, with LastRestoreDate at index 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetLastRestoreDate")]
		public int procGetLastRestoreDate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="LastRestoreDate", DbType="DateTime")] ref System.Nullable<System.DateTime> lastRestoreDate)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), lastRestoreDate);
			lastRestoreDate = ((System.Nullable<System.DateTime>)(result.GetParameterValue(0)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// One input, a code declared NVarChar(2); only the return status comes back.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetPaymentConditionIDByCode")]
		public int procGetPaymentConditionIDByCode([global::System.Data.Linq.Mapping.ParameterAttribute(Name="PaymentConditionCode", DbType="NVarChar(2)")] string paymentConditionCode)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), paymentConditionCode);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Sends a payment type ID and reads nineteen values back in declared order.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetPaymentType")]
		public int procGetPaymentType([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID", DbType="Int")] System.Nullable<int> iD, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Designation", DbType="NVarChar(20)")] ref string designation, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AfectTurnover", DbType="Bit")] ref System.Nullable<bool> afectTurnover, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AllowExchange", DbType="Bit")] ref System.Nullable<bool> allowExchange, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Limit", DbType="Decimal(18,6)")] ref System.Nullable<decimal> limit, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CommissionPercentage", DbType="Real")] ref System.Nullable<float> commissionPercentage, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PrintCheque", DbType="Bit")] ref System.Nullable<bool> printCheque, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AskRemarks", DbType="Bit")] ref System.Nullable<bool> askRemarks, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CashOut", DbType="Bit")] ref System.Nullable<bool> cashOut, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ForceDocumentTypeID", DbType="Int")] ref System.Nullable<int> forceDocumentTypeID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CurrentAccountTransferType", DbType="TinyInt")] ref System.Nullable<byte> currentAccountTransferType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CurrentAccountTransactionType", DbType="VarChar(1)")] ref string currentAccountTransactionType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IsActive", DbType="Bit")] ref System.Nullable<bool> isActive, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SAFTCode", DbType="VarChar(2)")] ref string sAFTCode, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PMSInterfaceID", DbType="Int")] ref System.Nullable<int> pMSInterfaceID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="RecalculateDetailsPriceWithForceDocumentTypePriceType", DbType="Bit")] ref System.Nullable<bool> recalculateDetailsPriceWithForceDocumentTypePriceType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PaymentPeripheralType", DbType="TinyInt")] ref System.Nullable<byte> paymentPeripheralType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AskForCreditDocument", DbType="Bit")] ref System.Nullable<bool> askForCreditDocument, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CreditDocumentUse", DbType="TinyInt")] ref System.Nullable<byte> creditDocumentUse, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ElectronicPaymentType", DbType="TinyInt")] ref System.Nullable<byte> electronicPaymentType)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iD, designation, afectTurnover, allowExchange, limit, commissionPercentage, printCheque, askRemarks, cashOut, forceDocumentTypeID, currentAccountTransferType, currentAccountTransactionType, isActive, sAFTCode, pMSInterfaceID, recalculateDetailsPriceWithForceDocumentTypePriceType, paymentPeripheralType, askForCreditDocument, creditDocumentUse, electronicPaymentType);
			// Outputs run from index 1, designation, to 19, electronicPaymentType.
			designation = ((string)(result.GetParameterValue(1)));
			afectTurnover = ((System.Nullable<bool>)(result.GetParameterValue(2)));
			allowExchange = ((System.Nullable<bool>)(result.GetParameterValue(3)));
			limit = ((System.Nullable<decimal>)(result.GetParameterValue(4)));
			commissionPercentage = ((System.Nullable<float>)(result.GetParameterValue(5)));
			printCheque = ((System.Nullable<bool>)(result.GetParameterValue(6)));
			askRemarks = ((System.Nullable<bool>)(result.GetParameterValue(7)));
			cashOut = ((System.Nullable<bool>)(result.GetParameterValue(8)));
			forceDocumentTypeID = ((System.Nullable<int>)(result.GetParameterValue(9)));
			currentAccountTransferType = ((System.Nullable<byte>)(result.GetParameterValue(10)));
			currentAccountTransactionType = ((string)(result.GetParameterValue(11)));
			isActive = ((System.Nullable<bool>)(result.GetParameterValue(12)));
			sAFTCode = ((string)(result.GetParameterValue(13)));
			pMSInterfaceID = ((System.Nullable<int>)(result.GetParameterValue(14)));
			recalculateDetailsPriceWithForceDocumentTypePriceType = ((System.Nullable<bool>)(result.GetParameterValue(15)));
			paymentPeripheralType = ((System.Nullable<byte>)(result.GetParameterValue(16)));
			askForCreditDocument = ((System.Nullable<bool>)(result.GetParameterValue(17)));
			creditDocumentUse = ((System.Nullable<byte>)(result.GetParameterValue(18)));
			electronicPaymentType = ((System.Nullable<byte>)(result.GetParameterValue(19)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// One input, a designation declared NVarChar(40); only the return status comes back.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetPublisherIDByDesignation")]
		public int procGetPublisherIDByDesignation([global::System.Data.Linq.Mapping.ParameterAttribute(Name="Designation", DbType="NVarChar(40)")] string designation)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), designation);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// One input, a code declared NVarChar(3); only the return status comes back.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetSalesPersonIDByCode")]
		public int procGetSalesPersonIDByCode([global::System.Data.Linq.Mapping.ParameterAttribute(Name="SalesPersonCode", DbType="NVarChar(3)")] string salesPersonCode)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), salesPersonCode);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Sends a service zone ID and reads twenty-eight values back. Most ParameterAttributes
		/// here give no Name, so the SQL parameter name is taken from the C# parameter name;
		/// renaming one of those parameters changes what is sent. ID and the three POS parameters
		/// carry explicit names.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetServiceZone")]
		public int procGetServiceZone([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID", DbType="Int")] System.Nullable<int> iD, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> code, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(25)")] ref string designation, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] ref System.Nullable<bool> isactive, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> warehouseID, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retailSaleDocumentTypeID, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retailReceiptDocumentTypeID, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retailOrderDocumentTypeID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="POSSaleDocumentTypeID", DbType="Int")] ref System.Nullable<int> pOSSaleDocumentTypeID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="POSReceiptDocumentTypeID", DbType="Int")] ref System.Nullable<int> pOSReceiptDocumentTypeID, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> supplierPurchaseDocumentTypeID, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> supplierReceiptDocumentTypeID, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> supplierOrderDocumentTypeID, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> fabricationDocumentTypeID, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> billDocumentTypeID, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> internalConsumptionDocumentTypeID, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> stockBreakDocumentTypeID, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] ref System.Nullable<bool> printRequestCancelTicket, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] ref System.Nullable<bool> printRequestTransferTicket, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] ref System.Nullable<byte> afterRequestPrinting, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] ref System.Nullable<byte> requestPrintType, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] ref System.Nullable<byte> billAndDocumentsPrintType, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> canceledDocumentTypeID, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> budgetingDocumentTypeID, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] ref System.Nullable<byte> articleListType, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> creditDocumentTypeID, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> pmsCreditDocumentTypeID, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retailElectronicDocumentTypeID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="POSElectronicDocumentTypeID", DbType="Int")] ref System.Nullable<int> pOSElectronicDocumentTypeID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iD, code, designation, isactive, warehouseID, retailSaleDocumentTypeID, retailReceiptDocumentTypeID, retailOrderDocumentTypeID, pOSSaleDocumentTypeID, pOSReceiptDocumentTypeID, supplierPurchaseDocumentTypeID, supplierReceiptDocumentTypeID, supplierOrderDocumentTypeID, fabricationDocumentTypeID, billDocumentTypeID, internalConsumptionDocumentTypeID, stockBreakDocumentTypeID, printRequestCancelTicket, printRequestTransferTicket, afterRequestPrinting, requestPrintType, billAndDocumentsPrintType, canceledDocumentTypeID, budgetingDocumentTypeID, articleListType, creditDocumentTypeID, pmsCreditDocumentTypeID, retailElectronicDocumentTypeID, pOSElectronicDocumentTypeID);
			// Outputs run from index 1, code, to 28, pOSElectronicDocumentTypeID.
			code = ((System.Nullable<int>)(result.GetParameterValue(1)));
			designation = ((string)(result.GetParameterValue(2)));
			isactive = ((System.Nullable<bool>)(result.GetParameterValue(3)));
			warehouseID = ((System.Nullable<int>)(result.GetParameterValue(4)));
			retailSaleDocumentTypeID = ((System.Nullable<int>)(result.GetParameterValue(5)));
			retailReceiptDocumentTypeID = ((System.Nullable<int>)(result.GetParameterValue(6)));
			retailOrderDocumentTypeID = ((System.Nullable<int>)(result.GetParameterValue(7)));
			pOSSaleDocumentTypeID = ((System.Nullable<int>)(result.GetParameterValue(8)));
			pOSReceiptDocumentTypeID = ((System.Nullable<int>)(result.GetParameterValue(9)));
			supplierPurchaseDocumentTypeID = ((System.Nullable<int>)(result.GetParameterValue(10)));
			supplierReceiptDocumentTypeID = ((System.Nullable<int>)(result.GetParameterValue(11)));
			supplierOrderDocumentTypeID = ((System.Nullable<int>)(result.GetParameterValue(12)));
			fabricationDocumentTypeID = ((System.Nullable<int>)(result.GetParameterValue(13)));
			billDocumentTypeID = ((System.Nullable<int>)(result.GetParameterValue(14)));
			internalConsumptionDocumentTypeID = ((System.Nullable<int>)(result.GetParameterValue(15)));
			stockBreakDocumentTypeID = ((System.Nullable<int>)(result.GetParameterValue(16)));
			printRequestCancelTicket = ((System.Nullable<bool>)(result.GetParameterValue(17)));
			printRequestTransferTicket = ((System.Nullable<bool>)(result.GetParameterValue(18)));
			afterRequestPrinting = ((System.Nullable<byte>)(result.GetParameterValue(19)));
			requestPrintType = ((System.Nullable<byte>)(result.GetParameterValue(20)));
			billAndDocumentsPrintType = ((System.Nullable<byte>)(result.GetParameterValue(21)));
			canceledDocumentTypeID = ((System.Nullable<int>)(result.GetParameterValue(22)));
			budgetingDocumentTypeID = ((System.Nullable<int>)(result.GetParameterValue(23)));
			articleListType = ((System.Nullable<byte>)(result.GetParameterValue(24)));
			creditDocumentTypeID = ((System.Nullable<int>)(result.GetParameterValue(25)));
			pmsCreditDocumentTypeID = ((System.Nullable<int>)(result.GetParameterValue(26)));
			retailElectronicDocumentTypeID = ((System.Nullable<int>)(result.GetParameterValue(27)));
			pOSElectronicDocumentTypeID = ((System.Nullable<int>)(result.GetParameterValue(28)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// One input, a code declared NVarChar(3); only the return status comes back.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetShippingTypeIDByCode")]
		public int procGetShippingTypeIDByCode([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ShippingTypeCode", DbType="NVarChar(3)")] string shippingTypeCode)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), shippingTypeCode);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// One input, a designation declared NVarChar(60); only the return status comes back.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetTaxExemptionReasonIDByDesignation")]
		public int procGetTaxExemptionReasonIDByDesignation([global::System.Data.Linq.Mapping.ParameterAttribute(Name="Designation", DbType="NVarChar(60)")] string designation)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), designation);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Sends a rate ID and reads twenty-two values back, the rate's own first, then
		/// TaxFee-prefixed ones, then more TaxFeeRate-prefixed ones.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetTaxFeeRate")]
		public int procGetTaxFeeRate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID", DbType="Int")] System.Nullable<int> iD, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TaxFeeID", DbType="Int")] ref System.Nullable<int> taxFeeID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Percentage", DbType="Real")] ref System.Nullable<float> percentage, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FixedAmount", DbType="Decimal(18,6)")] ref System.Nullable<decimal> fixedAmount, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SAFTDesignationID", DbType="TinyInt")] ref System.Nullable<byte> sAFTDesignationID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SAFTLocation", DbType="TinyInt")] ref System.Nullable<byte> sAFTLocation, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DateBegin", DbType="DateTime")] ref System.Nullable<System.DateTime> dateBegin, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DateEnd", DbType="DateTime")] ref System.Nullable<System.DateTime> dateEnd, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TaxFeeCode", DbType="NVarChar(3)")] ref string taxFeeCode, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TaxFeeDesignation", DbType="NVarChar(20)")] ref string taxFeeDesignation, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TaxFeeType", DbType="TinyInt")] ref System.Nullable<byte> taxFeeType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TaxFeeTaxablePercentageOfPrice", DbType="Real")] ref System.Nullable<float> taxFeeTaxablePercentageOfPrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TaxFeeApplyOrder", DbType="TinyInt")] ref System.Nullable<byte> taxFeeApplyOrder, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TaxFeeIncludePreviousTaxesFees", DbType="Bit")] ref System.Nullable<bool> taxFeeIncludePreviousTaxesFees, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TaxFeeIsActive", DbType="Bit")] ref System.Nullable<bool> taxFeeIsActive, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TaxFeeTextWhenRevertToEntities", DbType="NVarChar(255)")] ref string taxFeeTextWhenRevertToEntities, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TaxFeeIsDemandedAndDeductibleOnPayment", DbType="Bit")] ref System.Nullable<bool> taxFeeIsDemandedAndDeductibleOnPayment, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TaxFeeTextWhenDemandedAndDeductibleOnPayment", DbType="NVarChar(255)")] ref string taxFeeTextWhenDemandedAndDeductibleOnPayment, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TaxFeeRateDesignation", DbType="NVarChar(30)")] ref string taxFeeRateDesignation, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TaxFeeRateUnitDesignation", DbType="NVarChar(10)")] ref string taxFeeRateUnitDesignation, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TaxFeeRateCalculationType", DbType="TinyInt")] ref System.Nullable<byte> taxFeeRateCalculationType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TaxFeeRateEDICodeType", DbType="TinyInt")] ref System.Nullable<byte> taxFeeRateEDICodeType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TaxFeeEDICode", DbType="VarChar(3)")] ref string taxFeeEDICode)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iD, taxFeeID, percentage, fixedAmount, sAFTDesignationID, sAFTLocation, dateBegin, dateEnd, taxFeeCode, taxFeeDesignation, taxFeeType, taxFeeTaxablePercentageOfPrice, taxFeeApplyOrder, taxFeeIncludePreviousTaxesFees, taxFeeIsActive, taxFeeTextWhenRevertToEntities, taxFeeIsDemandedAndDeductibleOnPayment, taxFeeTextWhenDemandedAndDeductibleOnPayment, taxFeeRateDesignation, taxFeeRateUnitDesignation, taxFeeRateCalculationType, taxFeeRateEDICodeType, taxFeeEDICode);
			// Outputs run from index 1, taxFeeID, to 22, taxFeeEDICode.
			taxFeeID = ((System.Nullable<int>)(result.GetParameterValue(1)));
			percentage = ((System.Nullable<float>)(result.GetParameterValue(2)));
			fixedAmount = ((System.Nullable<decimal>)(result.GetParameterValue(3)));
			sAFTDesignationID = ((System.Nullable<byte>)(result.GetParameterValue(4)));
			sAFTLocation = ((System.Nullable<byte>)(result.GetParameterValue(5)));
			dateBegin = ((System.Nullable<System.DateTime>)(result.GetParameterValue(6)));
			dateEnd = ((System.Nullable<System.DateTime>)(result.GetParameterValue(7)));
			taxFeeCode = ((string)(result.GetParameterValue(8)));
			taxFeeDesignation = ((string)(result.GetParameterValue(9)));
			taxFeeType = ((System.Nullable<byte>)(result.GetParameterValue(10)));
			taxFeeTaxablePercentageOfPrice = ((System.Nullable<float>)(result.GetParameterValue(11)));
			taxFeeApplyOrder = ((System.Nullable<byte>)(result.GetParameterValue(12)));
			taxFeeIncludePreviousTaxesFees = ((System.Nullable<bool>)(result.GetParameterValue(13)));
			taxFeeIsActive = ((System.Nullable<bool>)(result.GetParameterValue(14)));
			taxFeeTextWhenRevertToEntities = ((string)(result.GetParameterValue(15)));
			taxFeeIsDemandedAndDeductibleOnPayment = ((System.Nullable<bool>)(result.GetParameterValue(16)));
			taxFeeTextWhenDemandedAndDeductibleOnPayment = ((string)(result.GetParameterValue(17)));
			taxFeeRateDesignation = ((string)(result.GetParameterValue(18)));
			taxFeeRateUnitDesignation = ((string)(result.GetParameterValue(19)));
			taxFeeRateCalculationType = ((System.Nullable<byte>)(result.GetParameterValue(20)));
			taxFeeRateEDICodeType = ((System.Nullable<byte>)(result.GetParameterValue(21)));
			taxFeeEDICode = ((string)(result.GetParameterValue(22)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Sends a terminal configuration ID and reads four values back; those four take their SQL
		/// names from the C# parameter names, since their attributes give none.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetTerminalConfiguration")]
		public int procGetTerminalConfiguration([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID", DbType="Int")] System.Nullable<int> iD, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> code, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(35)")] ref string designation, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] ref System.Nullable<bool> isactive, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> serviceZoneID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iD, code, designation, isactive, serviceZoneID);
			code = ((System.Nullable<int>)(result.GetParameterValue(1)));
			designation = ((string)(result.GetParameterValue(2)));
			isactive = ((System.Nullable<bool>)(result.GetParameterValue(3)));
			serviceZoneID = ((System.Nullable<int>)(result.GetParameterValue(4)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// One input, an integer code; only the return status comes back.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetTerminalConfigurationIDByCode")]
		public int procGetTerminalConfigurationIDByCode([global::System.Data.Linq.Mapping.ParameterAttribute(Name="TerminalConfigurationCode", DbType="Int")] System.Nullable<int> terminalConfigurationCode)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), terminalConfigurationCode);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Sends a unit ID and reads nine values back; ConversionFactor and AbsoluteValue are
		/// Float, mapped to nullable double.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetUnit")]
		public int procGetUnit([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID", DbType="Int")] System.Nullable<int> iD, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UnitCode", DbType="NVarChar(5)")] ref string unitCode, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Designation", DbType="NVarChar(30)")] ref string designation, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UnitType", DbType="TinyInt")] ref System.Nullable<byte> unitType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="BaseUnitID", DbType="Int")] ref System.Nullable<int> baseUnitID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ConversionFactor", DbType="Float")] ref System.Nullable<double> conversionFactor, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AbsoluteValue", DbType="Float")] ref System.Nullable<double> absoluteValue, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UseXYZQuantity", DbType="Bit")] ref System.Nullable<bool> useXYZQuantity, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IsActive", DbType="Bit")] ref System.Nullable<bool> isActive, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="EDICode", DbType="VarChar(3)")] ref string eDICode)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iD, unitCode, designation, unitType, baseUnitID, conversionFactor, absoluteValue, useXYZQuantity, isActive, eDICode);
			// Outputs run from index 1, unitCode, to 9, eDICode.
			unitCode = ((string)(result.GetParameterValue(1)));
			designation = ((string)(result.GetParameterValue(2)));
			unitType = ((System.Nullable<byte>)(result.GetParameterValue(3)));
			baseUnitID = ((System.Nullable<int>)(result.GetParameterValue(4)));
			conversionFactor = ((System.Nullable<double>)(result.GetParameterValue(5)));
			absoluteValue = ((System.Nullable<double>)(result.GetParameterValue(6)));
			useXYZQuantity = ((System.Nullable<bool>)(result.GetParameterValue(7)));
			isActive = ((System.Nullable<bool>)(result.GetParameterValue(8)));
			eDICode = ((string)(result.GetParameterValue(9)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Sends a user account ID and reads a name and login back; both outputs take their SQL
		/// names from the C# parameter names.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetUserAccount")]
		public int procGetUserAccount([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID", DbType="Int")] System.Nullable<int> iD, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(40)")] ref string userName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(10)")] ref string userLogin)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iD, userName, userLogin);
			userName = ((string)(result.GetParameterValue(1)));
			userLogin = ((string)(result.GetParameterValue(2)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// One input, a login declared NVarChar(10), the same size as procGetUserAccount's login
		/// output.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetUserAccountIDByUserLogin")]
		public int procGetUserAccountIDByUserLogin([global::System.Data.Linq.Mapping.ParameterAttribute(Name="UserLogin", DbType="NVarChar(10)")] string userLogin)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), userLogin);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Five inputs, option type, group, option, document type and service zone, then a module
		/// ID and four permission flags read back.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetUserGroupAccess")]
		public int procGetUserGroupAccess([global::System.Data.Linq.Mapping.ParameterAttribute(Name="OptionType", DbType="TinyInt")] System.Nullable<byte> optionType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UserGroupID", DbType="Int")] System.Nullable<int> userGroupID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OptionID", DbType="VarChar(100)")] string optionID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DocumentTypeID", DbType="Int")] System.Nullable<int> documentTypeID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ServiceZoneID", DbType="Int")] System.Nullable<int> serviceZoneID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ModuleID", DbType="NVarChar(100)")] ref string moduleID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CanRead", DbType="Bit")] ref System.Nullable<bool> canRead, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CanEdit", DbType="Bit")] ref System.Nullable<bool> canEdit, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CanInsert", DbType="Bit")] ref System.Nullable<bool> canInsert, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CanDelete", DbType="Bit")] ref System.Nullable<bool> canDelete)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), optionType, userGroupID, optionID, documentTypeID, serviceZoneID, moduleID, canRead, canEdit, canInsert, canDelete);
			// The five inputs take indexes 0 to 4, so moduleID is 5 and canDelete 9.
			moduleID = ((string)(result.GetParameterValue(5)));
			canRead = ((System.Nullable<bool>)(result.GetParameterValue(6)));
			canEdit = ((System.Nullable<bool>)(result.GetParameterValue(7)));
			canInsert = ((System.Nullable<bool>)(result.GetParameterValue(8)));
			canDelete = ((System.Nullable<bool>)(result.GetParameterValue(9)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Sends a warehouse ID and reads a SmallInt code, suffix, designation and flag back, all
		/// four named from the C# parameters.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetWarehouse")]
		public int procGetWarehouse([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID", DbType="Int")] System.Nullable<int> iD, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="SmallInt")] ref System.Nullable<short> warehouseCode, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4)")] ref string suffix, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(30)")] ref string designation, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] ref System.Nullable<bool> isactive)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iD, warehouseCode, suffix, designation, isactive);
			warehouseCode = ((System.Nullable<short>)(result.GetParameterValue(1)));
			suffix = ((string)(result.GetParameterValue(2)));
			designation = ((string)(result.GetParameterValue(3)));
			isactive = ((System.Nullable<bool>)(result.GetParameterValue(4)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// One input, a SmallInt code mapped to a nullable short; procResetArticleStock below takes
		/// its warehouse codes as Int instead.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procGetWarehouseIDByCode")]
		public int procGetWarehouseIDByCode([global::System.Data.Linq.Mapping.ParameterAttribute(Name="WarehouseCode", DbType="SmallInt")] System.Nullable<short> warehouseCode)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), warehouseCode);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Two date inputs and HasDocuments read back.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procHasDocumentsToExportToSAFT")]
		public int procHasDocumentsToExportToSAFT([global::System.Data.Linq.Mapping.ParameterAttribute(Name="StartDate", DbType="DateTime")] System.Nullable<System.DateTime> startDate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="EndDate", DbType="DateTime")] System.Nullable<System.DateTime> endDate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="HasDocuments", DbType="Bit")] ref System.Nullable<bool> hasDocuments)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), startDate, endDate, hasDocuments);
			// HasDocuments is the third parameter, index 2.
			hasDocuments = ((System.Nullable<bool>)(result.GetParameterValue(2)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Takes no parameters; only the return status comes back.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procRefreshDigitalArchiveUsedSpace")]
		public int procRefreshDigitalArchiveUsedSpace()
		{
			// With no parameters, the method metadata is the only value passed.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Four inputs and no outputs; affectOrdersContent has no Name in its attribute, so its SQL
		/// name comes from the C# parameter name.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procResetArticleStock")]
		public int procResetArticleStock([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArticleID", DbType="Int")] System.Nullable<int> articleID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FromWarehouseCode", DbType="Int")] System.Nullable<int> fromWarehouseCode, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ToWarehouseCode", DbType="Int")] System.Nullable<int> toWarehouseCode, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> affectOrdersContent)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), articleID, fromWarehouseCode, toWarehouseCode, affectOrdersContent);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Two inputs, an article ID and a flag; only the return status comes back.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procResetArticleTotals")]
		public int procResetArticleTotals([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArticleID", DbType="Int")] System.Nullable<int> articleID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ResetAveragePrices", DbType="Bit")] System.Nullable<bool> resetAveragePrices)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), articleID, resetAveragePrices);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Thirteen inputs and no outputs; the order is article, warehouse, quantity, matrix, issue
		/// number, batch, serial number, which differs from procGetArticleStock above, so arguments
		/// must follow this signature.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procSetArticleStock")]
		public int procSetArticleStock([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArticleID", DbType="Int")] System.Nullable<int> articleID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="WarehouseID", DbType="Int")] System.Nullable<int> warehouseID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Quantity", DbType="Float")] System.Nullable<double> quantity, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArticleMatrixID", DbType="Int")] System.Nullable<int> articleMatrixID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArticleIssueNumberID", DbType="Int")] System.Nullable<int> articleIssueNumberID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArticleBatchID", DbType="Int")] System.Nullable<int> articleBatchID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArticleSerialNumberID", DbType="Int")] System.Nullable<int> articleSerialNumberID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="StockTransactionType", DbType="VarChar(1)")] string stockTransactionType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IsCustomer", DbType="Bit")] System.Nullable<bool> isCustomer, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IsSupplier", DbType="Bit")] System.Nullable<bool> isSupplier, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IsStandardDocument", DbType="Bit")] System.Nullable<bool> isStandardDocument, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IsOrderDocument", DbType="Bit")] System.Nullable<bool> isOrderDocument, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="QuantityNumberOfDecimals", DbType="TinyInt")] System.Nullable<byte> quantityNumberOfDecimals)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), articleID, warehouseID, quantity, articleMatrixID, articleIssueNumberID, articleBatchID, articleSerialNumberID, stockTransactionType, isCustomer, isSupplier, isStandardDocument, isOrderDocument, quantityNumberOfDecimals);
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Fifteen inputs and no outputs, sent in declared order with nulls as database NULL; only
		/// the return status comes back.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.procSetArticleTotals")]
		public int procSetArticleTotals([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArticleID", DbType="Int")] System.Nullable<int> articleID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArticleType", DbType="TinyInt")] System.Nullable<byte> articleType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArticleProductionType", DbType="TinyInt")] System.Nullable<byte> articleProductionType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CurrencyID", DbType="Int")] System.Nullable<int> currencyID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="GroupPrice", DbType="VarChar(1)")] string groupPrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Quantity", DbType="Float")] System.Nullable<double> quantity, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Value", DbType="Decimal(18,6)")] System.Nullable<decimal> value, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="StockTransactionType", DbType="VarChar(1)")] string stockTransactionType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IsCustomer", DbType="Bit")] System.Nullable<bool> isCustomer, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IsSupplier", DbType="Bit")] System.Nullable<bool> isSupplier, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AffectsArticleTransactionTotals", DbType="Bit")] System.Nullable<bool> affectsArticleTransactionTotals, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AffectsArticleAveragePrices", DbType="Bit")] System.Nullable<bool> affectsArticleAveragePrices, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AverageCostPriceCalculationRule", DbType="TinyInt")] System.Nullable<byte> averageCostPriceCalculationRule, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="WorkingDate", DbType="DateTime")] System.Nullable<System.DateTime> workingDate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ArticleValueFromComponents", DbType="Decimal(18,6)")] System.Nullable<decimal> articleValueFromComponents)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), articleID, articleType, articleProductionType, currencyID, groupPrice, quantity, value, stockTransactionType, isCustomer, isSupplier, affectsArticleTransactionTotals, affectsArticleAveragePrices, averageCostPriceCalculationRule, workingDate, articleValueFromComponents);
			return ((int)(result.ReturnValue));
		}
	}
}
#pragma warning restore 1591
