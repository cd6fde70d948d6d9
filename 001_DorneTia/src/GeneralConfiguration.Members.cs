/*
 * Adds more mapped columns to the GeneralConfiguration entity for LINQ to SQL. Each private field
 * is the storage that the runtime reads and writes directly, and each public property wraps one
 * field with change notification. Every setter first compares the new value with the stored one.
 * Only when they differ does it call SendPropertyChanging, write the field, then call
 * SendPropertyChanged with the property's name, so the change tracker can copy the original value
 * before it is overwritten. Every column here carries UpdateCheck.Never, so none of them takes
 * part in the optimistic concurrency check when the row is updated.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	
	/// <summary>
	/// Further columns and value lists of GeneralConfiguration.
	/// </summary>
	public partial class GeneralConfiguration
	{
		/// <summary>
		/// Named by the Storage setting of AfterPaymentState, so LINQ to SQL fills this field
		/// directly when a row is loaded; loading therefore raises no change events.
		/// </summary>
		private byte _AfterPaymentState;
		
		private byte _NewRequestState;
		
		private bool _ArticleSyncCurrencyArticlePrices;
		
		private bool _CommunicateComercialDocumentsToTaxAuthority;
		
		/// <summary>
		/// Nullable text field; its column is limited to two characters, and nothing in this class
		/// trims or checks the length.
		/// </summary>
		private string _CustomerPaymentConditionCode;
		
		private string _SupplierPaymentConditionCode;
		
		private string _DashboardsLists;
		
		private string _DescriptiveArticleCode;
		
		private string _POSTipExportArticleCode;
		
		private bool _DocumentAdjustQuantitiesBasedOnDoses;
		
		private bool _DocumentsUseHandlingShipCosts;
		
		private bool _DocumentsUseTaxIncludedHandlingShipCosts;
		
		private bool _DocumentsHandlingShipCostsAffectCostPrices;
		
		private byte _EntityWarnDueDocuments;
		
		/// <summary>
		/// Nullable&lt;byte&gt; so that a NULL in the TinyInt column stays distinct from 0 in
		/// memory.
		/// </summary>
		private System.Nullable<byte> _ImportingTaxFeesProcedure;
		
		private bool _RetailRequiresDocumentCancelReason;
		
		private bool _TASerialsExemptedFromCommunication;
		
		private string _TextsSendDocumentEmailSubject;
		
		private string _TextsSendDocumentEmailBody;
		
		private string _TextsLetterLiquidateDocumentsSubject;
		
		private string _TextsLetterLiquidateDocumentsBody;
		
		private string _TextsLetterDocumentsNotLiquidatedSubject;
		
		private string _TextsLetterDocumentsNotLiquidatedBody;
		
		private string _TextsLetterGenericForCustomersSubject;
		
		private string _TextsLetterGenericForCustomersBody;
		
		private string _TextsLetterGenericForSuppliersSubject;
		
		private string _TextsLetterGenericForSuppliersBody;
		
		/// <summary>
		/// TinyInt NOT NULL maps onto byte, so every value from 0 to 255 round-trips unchanged; the
		/// setter checks no list of allowed states.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AfterPaymentState", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte AfterPaymentState
		{
			get
			{
				return this._AfterPaymentState;
			}
			set
			{
				// Assigning the value already held returns without raising either event.
				if ((this._AfterPaymentState != value))
				{
					// Has to come before the write, because the change tracker takes its copy of
					// the original state on this notification; writing first would lose the old
					// value.
					this.SendPropertyChanging();
					this._AfterPaymentState = value;
					// Reports the property name, not the field name, so listeners that bind by
					// property name refresh.
					this.SendPropertyChanged("AfterPaymentState");
				}
			}
		}
		
		/// <summary>
		/// Same pattern as AfterPaymentState. With UpdateCheck.Never, if another context edited
		/// this column meanwhile, submitting raises no change conflict and the value written last
		/// stands.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NewRequestState", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte NewRequestState
		{
			get
			{
				return this._NewRequestState;
			}
			set
			{
				if ((this._NewRequestState != value))
				{
					this.SendPropertyChanging();
					this._NewRequestState = value;
					this.SendPropertyChanged("NewRequestState");
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL maps onto bool, so this flag can never be null in memory or in the table.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleSyncCurrencyArticlePrices", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool ArticleSyncCurrencyArticlePrices
		{
			get
			{
				return this._ArticleSyncCurrencyArticlePrices;
			}
			set
			{
				if ((this._ArticleSyncCurrencyArticlePrices != value))
				{
					this.SendPropertyChanging();
					this._ArticleSyncCurrencyArticlePrices = value;
					this.SendPropertyChanged("ArticleSyncCurrencyArticlePrices");
				}
			}
		}
		
		/// <summary>
		/// The Storage string must name the backing field exactly, since LINQ to SQL finds the
		/// field by that text; renaming the field alone breaks the mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CommunicateComercialDocumentsToTaxAuthority", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool CommunicateComercialDocumentsToTaxAuthority
		{
			get
			{
				return this._CommunicateComercialDocumentsToTaxAuthority;
			}
			set
			{
				if ((this._CommunicateComercialDocumentsToTaxAuthority != value))
				{
					this.SendPropertyChanging();
					this._CommunicateComercialDocumentsToTaxAuthority = value;
					this.SendPropertyChanged("CommunicateComercialDocumentsToTaxAuthority");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(2) without NOT NULL: null is allowed and at most two characters fit. Because
		/// the setter does not check length, a longer string is only refused by the database when
		/// changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerPaymentConditionCode", DbType="NVarChar(2)", UpdateCheck=UpdateCheck.Never)]
		public string CustomerPaymentConditionCode
		{
			get
			{
				return this._CustomerPaymentConditionCode;
			}
			set
			{
				// String != compares contents, so an equal string held in another instance raises
				// no events, while null and an empty string count as different values.
				if ((this._CustomerPaymentConditionCode != value))
				{
					this.SendPropertyChanging();
					this._CustomerPaymentConditionCode = value;
					this.SendPropertyChanged("CustomerPaymentConditionCode");
				}
			}
		}
		
		/// <summary>
		/// Same nullable, two-character limit as CustomerPaymentConditionCode; the two codes are
		/// stored and notified independently of each other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplierPaymentConditionCode", DbType="NVarChar(2)", UpdateCheck=UpdateCheck.Never)]
		public string SupplierPaymentConditionCode
		{
			get
			{
				return this._SupplierPaymentConditionCode;
			}
			set
			{
				if ((this._SupplierPaymentConditionCode != value))
				{
					this.SendPropertyChanging();
					this._SupplierPaymentConditionCode = value;
					this.SendPropertyChanged("SupplierPaymentConditionCode");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) sets no practical length limit, and the text is stored as given without
		/// being parsed here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DashboardsLists", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string DashboardsLists
		{
			get
			{
				return this._DashboardsLists;
			}
			set
			{
				if ((this._DashboardsLists != value))
				{
					this.SendPropertyChanging();
					this._DashboardsLists = value;
					this.SendPropertyChanged("DashboardsLists");
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(21): at most 21 characters are stored, with no check in the setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DescriptiveArticleCode", DbType="NVarChar(21)", UpdateCheck=UpdateCheck.Never)]
		public string DescriptiveArticleCode
		{
			get
			{
				return this._DescriptiveArticleCode;
			}
			set
			{
				if ((this._DescriptiveArticleCode != value))
				{
					this.SendPropertyChanging();
					this._DescriptiveArticleCode = value;
					this.SendPropertyChanged("DescriptiveArticleCode");
				}
			}
		}
		
		/// <summary>
		/// Shares the 21-character limit of DescriptiveArticleCode; nothing here checks that a
		/// matching article exists.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSTipExportArticleCode", DbType="NVarChar(21)", UpdateCheck=UpdateCheck.Never)]
		public string POSTipExportArticleCode
		{
			get
			{
				return this._POSTipExportArticleCode;
			}
			set
			{
				if ((this._POSTipExportArticleCode != value))
				{
					this.SendPropertyChanging();
					this._POSTipExportArticleCode = value;
					this.SendPropertyChanged("POSTipExportArticleCode");
				}
			}
		}
		
		/// <summary>
		/// Changing the flag from false to true raises one Changing and one Changed event;
		/// assigning true a second time raises none.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentAdjustQuantitiesBasedOnDoses", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool DocumentAdjustQuantitiesBasedOnDoses
		{
			get
			{
				return this._DocumentAdjustQuantitiesBasedOnDoses;
			}
			set
			{
				if ((this._DocumentAdjustQuantitiesBasedOnDoses != value))
				{
					this.SendPropertyChanging();
					this._DocumentAdjustQuantitiesBasedOnDoses = value;
					this.SendPropertyChanged("DocumentAdjustQuantitiesBasedOnDoses");
				}
			}
		}
		
		/// <summary>
		/// No setter in this class ties this flag to the two handling and shipping flags below;
		/// each can be set on its own.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentsUseHandlingShipCosts", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool DocumentsUseHandlingShipCosts
		{
			get
			{
				return this._DocumentsUseHandlingShipCosts;
			}
			set
			{
				if ((this._DocumentsUseHandlingShipCosts != value))
				{
					this.SendPropertyChanging();
					this._DocumentsUseHandlingShipCosts = value;
					this.SendPropertyChanged("DocumentsUseHandlingShipCosts");
				}
			}
		}
		
		/// <summary>
		/// Independent Bit NOT NULL flag; changing it raises only its own notification.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentsUseTaxIncludedHandlingShipCosts", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool DocumentsUseTaxIncludedHandlingShipCosts
		{
			get
			{
				return this._DocumentsUseTaxIncludedHandlingShipCosts;
			}
			set
			{
				if ((this._DocumentsUseTaxIncludedHandlingShipCosts != value))
				{
					this.SendPropertyChanging();
					this._DocumentsUseTaxIncludedHandlingShipCosts = value;
					this.SendPropertyChanged("DocumentsUseTaxIncludedHandlingShipCosts");
				}
			}
		}
		
		/// <summary>
		/// Independent Bit NOT NULL flag, excluded from the concurrency check like the rest.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentsHandlingShipCostsAffectCostPrices", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool DocumentsHandlingShipCostsAffectCostPrices
		{
			get
			{
				return this._DocumentsHandlingShipCostsAffectCostPrices;
			}
			set
			{
				if ((this._DocumentsHandlingShipCostsAffectCostPrices != value))
				{
					this.SendPropertyChanging();
					this._DocumentsHandlingShipCostsAffectCostPrices = value;
					this.SendPropertyChanged("DocumentsHandlingShipCostsAffectCostPrices");
				}
			}
		}
		
		/// <summary>
		/// Stored as a raw byte; any value from 0 to 255 is accepted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityWarnDueDocuments", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte EntityWarnDueDocuments
		{
			get
			{
				return this._EntityWarnDueDocuments;
			}
			set
			{
				if ((this._EntityWarnDueDocuments != value))
				{
					this.SendPropertyChanging();
					this._EntityWarnDueDocuments = value;
					this.SendPropertyChanged("EntityWarnDueDocuments");
				}
			}
		}
		
		/// <summary>
		/// Nullable comparison is lifted, so null to 0 or 0 to null counts as a change and raises
		/// both events, while null to null does not.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ImportingTaxFeesProcedure", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> ImportingTaxFeesProcedure
		{
			get
			{
				return this._ImportingTaxFeesProcedure;
			}
			set
			{
				if ((this._ImportingTaxFeesProcedure != value))
				{
					this.SendPropertyChanging();
					this._ImportingTaxFeesProcedure = value;
					this.SendPropertyChanged("ImportingTaxFeesProcedure");
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag; the setter accepts either value without checks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RetailRequiresDocumentCancelReason", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool RetailRequiresDocumentCancelReason
		{
			get
			{
				return this._RetailRequiresDocumentCancelReason;
			}
			set
			{
				if ((this._RetailRequiresDocumentCancelReason != value))
				{
					this.SendPropertyChanging();
					this._RetailRequiresDocumentCancelReason = value;
					this.SendPropertyChanged("RetailRequiresDocumentCancelReason");
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag, stored and notified independently of
		/// CommunicateComercialDocumentsToTaxAuthority.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TASerialsExemptedFromCommunication", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool TASerialsExemptedFromCommunication
		{
			get
			{
				return this._TASerialsExemptedFromCommunication;
			}
			set
			{
				if ((this._TASerialsExemptedFromCommunication != value))
				{
					this.SendPropertyChanging();
					this._TASerialsExemptedFromCommunication = value;
					this.SendPropertyChanged("TASerialsExemptedFromCommunication");
				}
			}
		}
		
		/// <summary>
		/// The Texts columns come in subject and body pairs, each a nullable NVarChar(MAX); setting
		/// one side of a pair leaves the other untouched.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TextsSendDocumentEmailSubject", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string TextsSendDocumentEmailSubject
		{
			get
			{
				return this._TextsSendDocumentEmailSubject;
			}
			set
			{
				if ((this._TextsSendDocumentEmailSubject != value))
				{
					this.SendPropertyChanging();
					this._TextsSendDocumentEmailSubject = value;
					this.SendPropertyChanged("TextsSendDocumentEmailSubject");
				}
			}
		}
		
		/// <summary>
		/// Body paired with TextsSendDocumentEmailSubject; stored as given, null allowed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TextsSendDocumentEmailBody", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string TextsSendDocumentEmailBody
		{
			get
			{
				return this._TextsSendDocumentEmailBody;
			}
			set
			{
				if ((this._TextsSendDocumentEmailBody != value))
				{
					this.SendPropertyChanging();
					this._TextsSendDocumentEmailBody = value;
					this.SendPropertyChanged("TextsSendDocumentEmailBody");
				}
			}
		}
		
		/// <summary>
		/// Subject of its own subject and body pair; null allowed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TextsLetterLiquidateDocumentsSubject", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string TextsLetterLiquidateDocumentsSubject
		{
			get
			{
				return this._TextsLetterLiquidateDocumentsSubject;
			}
			set
			{
				if ((this._TextsLetterLiquidateDocumentsSubject != value))
				{
					this.SendPropertyChanging();
					this._TextsLetterLiquidateDocumentsSubject = value;
					this.SendPropertyChanged("TextsLetterLiquidateDocumentsSubject");
				}
			}
		}
		
		/// <summary>
		/// Body paired with TextsLetterLiquidateDocumentsSubject.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TextsLetterLiquidateDocumentsBody", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string TextsLetterLiquidateDocumentsBody
		{
			get
			{
				return this._TextsLetterLiquidateDocumentsBody;
			}
			set
			{
				if ((this._TextsLetterLiquidateDocumentsBody != value))
				{
					this.SendPropertyChanging();
					this._TextsLetterLiquidateDocumentsBody = value;
					this.SendPropertyChanged("TextsLetterLiquidateDocumentsBody");
				}
			}
		}
		
		/// <summary>
		/// Subject of its own pair, separate from the liquidate-documents texts.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TextsLetterDocumentsNotLiquidatedSubject", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string TextsLetterDocumentsNotLiquidatedSubject
		{
			get
			{
				return this._TextsLetterDocumentsNotLiquidatedSubject;
			}
			set
			{
				if ((this._TextsLetterDocumentsNotLiquidatedSubject != value))
				{
					this.SendPropertyChanging();
					this._TextsLetterDocumentsNotLiquidatedSubject = value;
					this.SendPropertyChanged("TextsLetterDocumentsNotLiquidatedSubject");
				}
			}
		}
		
		/// <summary>
		/// Body paired with TextsLetterDocumentsNotLiquidatedSubject.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TextsLetterDocumentsNotLiquidatedBody", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string TextsLetterDocumentsNotLiquidatedBody
		{
			get
			{
				return this._TextsLetterDocumentsNotLiquidatedBody;
			}
			set
			{
				if ((this._TextsLetterDocumentsNotLiquidatedBody != value))
				{
					this.SendPropertyChanging();
					this._TextsLetterDocumentsNotLiquidatedBody = value;
					this.SendPropertyChanged("TextsLetterDocumentsNotLiquidatedBody");
				}
			}
		}
		
		/// <summary>
		/// Customer-side subject; the supplier texts below are separate columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TextsLetterGenericForCustomersSubject", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string TextsLetterGenericForCustomersSubject
		{
			get
			{
				return this._TextsLetterGenericForCustomersSubject;
			}
			set
			{
				if ((this._TextsLetterGenericForCustomersSubject != value))
				{
					this.SendPropertyChanging();
					this._TextsLetterGenericForCustomersSubject = value;
					this.SendPropertyChanged("TextsLetterGenericForCustomersSubject");
				}
			}
		}
		
		/// <summary>
		/// Body paired with TextsLetterGenericForCustomersSubject.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TextsLetterGenericForCustomersBody", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string TextsLetterGenericForCustomersBody
		{
			get
			{
				return this._TextsLetterGenericForCustomersBody;
			}
			set
			{
				if ((this._TextsLetterGenericForCustomersBody != value))
				{
					this.SendPropertyChanging();
					this._TextsLetterGenericForCustomersBody = value;
					this.SendPropertyChanged("TextsLetterGenericForCustomersBody");
				}
			}
		}
		
		/// <summary>
		/// Supplier-side subject, independent of the customer texts.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TextsLetterGenericForSuppliersSubject", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string TextsLetterGenericForSuppliersSubject
		{
			get
			{
				return this._TextsLetterGenericForSuppliersSubject;
			}
			set
			{
				if ((this._TextsLetterGenericForSuppliersSubject != value))
				{
					this.SendPropertyChanging();
					this._TextsLetterGenericForSuppliersSubject = value;
					this.SendPropertyChanged("TextsLetterGenericForSuppliersSubject");
				}
			}
		}
		
		/// <summary>
		/// Body paired with TextsLetterGenericForSuppliersSubject; it is the last column this part
		/// of the class adds.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TextsLetterGenericForSuppliersBody", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string TextsLetterGenericForSuppliersBody
		{
			get
			{
				return this._TextsLetterGenericForSuppliersBody;
			}
			set
			{
				if ((this._TextsLetterGenericForSuppliersBody != value))
				{
					this.SendPropertyChanging();
					this._TextsLetterGenericForSuppliersBody = value;
					this.SendPropertyChanged("TextsLetterGenericForSuppliersBody");
				}
			}
		}
	}
}
