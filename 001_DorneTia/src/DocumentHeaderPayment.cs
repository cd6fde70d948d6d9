/*
 * Maps one row of the dbo.DocumentHeaderPayment table for LINQ to SQL. Scalar columns sit in
 * private fields behind properties, and six EntityRef fields hold the related Currency,
 * PaymentType, two DocumentHeader rows and two PMSInterface rows. Each reference setter keeps both
 * sides in step: it moves this object from the old parent's collection to the new one and copies
 * the new parent's ID into the matching key field. Once a reference is loaded or assigned, its key
 * property refuses changes, so from then on the key changes only through the reference. Every
 * setter raises PropertyChanging before it writes and PropertyChanged after.
 */
#pragma warning disable 1591

namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DocumentHeaderPayment")]
	public class DocumentHeaderPayment : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging raise, so
		/// those notifications never say which property is about to change. PropertyChanged, by
		/// contrast, gets a fresh argument that carries the name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _DocumentHeaderID;
		
		private byte _SortOrder;
		
		private int _PaymentTypeID;
		
		private int _CurrencyID;
		
		private decimal _LocalCurrencyPrice;
		
		private decimal _TriangulationCurrencyPrice;
		
		private decimal _PaymentValue;
		
		private decimal _PaymentValueInDocumentCurrency;
		
		private decimal _ExchangeValueInLocalCurrency;
		
		private string _Remarks;
		
		private byte _CurrentAccountTransferType;
		
		private string _CurrentAccountTransactionType;

		/// <summary>
		/// Nullable key columns: null means no related row. The lifted != in their setters treats
		/// two nulls as equal, so assigning null over null raises no events.
		/// </summary>
		private System.Nullable<int> _PMSInterfaceID;

		private string _FolioNumber;

		private System.Nullable<int> _ConsumptionClassification;

		private System.Nullable<int> _CreditDocumentHeaderID;

		private System.Nullable<int> _ConsumptionClassificationPMSInterfaceID;

		/// <summary>
		/// Each EntityRef starts empty. Until a reference is loaded or assigned, its key property
		/// may be set freely; after that, the key follows the reference.
		/// </summary>
		private EntityRef<Currency> _Currency;

		private EntityRef<DocumentHeader> _DocumentHeader;

		/// <summary>
		/// Second link to DocumentHeader. It is keyed on CreditDocumentHeaderID and listed in the
		/// parent's DocumentHeaderPayments1 collection rather than DocumentHeaderPayments.
		/// </summary>
		private EntityRef<DocumentHeader> _DocumentHeader1;

		private EntityRef<PaymentType> _PaymentType;

		private EntityRef<PMSInterface> _PMSInterface;
		
		/// <summary>
		/// Second link to PMSInterface, keyed on PMSInterfaceID and listed in
		/// DocumentHeaderPayments1. The first link, _PMSInterface, is keyed on
		/// ConsumptionClassificationPMSInterfaceID.
		/// </summary>
		private EntityRef<PMSInterface> _PMSInterface1;
		
		/// <summary>
		/// Setting each reference to its default leaves HasLoadedOrAssignedValue false, which lets
		/// the key setters run without throwing on a new object.
		/// </summary>
		public DocumentHeaderPayment()
		{
			this._Currency = default(EntityRef<Currency>);
			this._DocumentHeader = default(EntityRef<DocumentHeader>);
			this._DocumentHeader1 = default(EntityRef<DocumentHeader>);
			this._PaymentType = default(EntityRef<PaymentType>);
			this._PMSInterface = default(EntityRef<PMSInterface>);
			this._PMSInterface1 = default(EntityRef<PMSInterface>);
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Currency_DocumentHeaderPayment", Storage="_Currency", ThisKey="CurrencyID", OtherKey="ID", IsForeignKey=true)]
		public Currency Currency
		{
			get
			{
				return this._Currency.Entity;
			}
			// Example: with no currency yet, assigning a Currency whose ID is 7 adds this payment
			// to its DocumentHeaderPayments and sets the key to 7. Assigning null later removes
			// the payment from that collection and resets the key to 0. The key is copied from the
			// parent's ID at the moment of assignment.
			set
			{

				Currency previousValue = this._Currency.Entity;
                // The second test makes even a first assignment run in full when the value equals
                // the current one, including null over nothing. After that the reference counts as
                // assigned, and later key writes are blocked.
                if (((previousValue != value) 
                            || (this._Currency.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    // The entity is cleared before the old parent's collection is updated, so the
                    // link from this side is already gone while that removal runs.
                    if ((previousValue != null))
                    {
                        this._Currency.Entity = null;
                        previousValue.DocumentHeaderPayments.Remove(this);
                    }
                    this._Currency.Entity = value;
                    if ((value != null))
                    {
                        value.DocumentHeaderPayments.Add(this);
                        // The key field is written directly, so only "Currency" is announced and
                        // no separate CurrencyID change is raised.
                        this._CurrencyID = value.ID;
                    }
                    else
                    {
                        this._CurrencyID = default(int);
                    }
                    this.SendPropertyChanged("Currency");
                }
			}
		}

		/// <summary>
		/// DeleteOnNull tells LINQ to SQL to delete this payment on submit when DocumentHeader is
		/// set to null, and the database cascades deletion from the header. The key then drops to
		/// 0, since DocumentHeaderID cannot be null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentHeader_DocumentHeaderPayment", Storage="_DocumentHeader", ThisKey="DocumentHeaderID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public DocumentHeader DocumentHeader
		{
			get
			{
				return this._DocumentHeader.Entity;
			}
			set
			{

				DocumentHeader previousValue = this._DocumentHeader.Entity;
                if (((previousValue != value) 
                            || (this._DocumentHeader.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._DocumentHeader.Entity = null;
                        previousValue.DocumentHeaderPayments.Remove(this);
                    }
                    this._DocumentHeader.Entity = value;
                    if ((value != null))
                    {
                        value.DocumentHeaderPayments.Add(this);
                        this._DocumentHeaderID = value.ID;
                    }
                    else
                    {
                        this._DocumentHeaderID = default(int);
                    }
                    this.SendPropertyChanged("DocumentHeader");
                }
			}
		}
		
		/// <summary>
		/// Same pattern as DocumentHeader, but this link is optional: clearing it sets
		/// CreditDocumentHeaderID to null instead of 0 and does not delete the payment.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentHeader_DocumentHeaderPayment1", Storage="_DocumentHeader1", ThisKey="CreditDocumentHeaderID", OtherKey="ID", IsForeignKey=true)]
		public DocumentHeader DocumentHeader1
		{
			get
			{
				return this._DocumentHeader1.Entity;
			}
			set
			{

				DocumentHeader previousValue = this._DocumentHeader1.Entity;
                if (((previousValue != value) 
                            || (this._DocumentHeader1.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._DocumentHeader1.Entity = null;
                        previousValue.DocumentHeaderPayments1.Remove(this);
                    }
                    this._DocumentHeader1.Entity = value;
                    if ((value != null))
                    {
                        value.DocumentHeaderPayments1.Add(this);
                        this._CreditDocumentHeaderID = value.ID;
                    }
                    else
                    {
                        this._CreditDocumentHeaderID = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("DocumentHeader1");
                }
			}
		}

		/// <summary>
		/// The key resets to 0 when cleared, because PaymentTypeID is a NOT NULL int column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PaymentType_DocumentHeaderPayment", Storage="_PaymentType", ThisKey="PaymentTypeID", OtherKey="ID", IsForeignKey=true)]
		public PaymentType PaymentType
		{
			get
			{
				return this._PaymentType.Entity;
			}
			set
			{

				PaymentType previousValue = this._PaymentType.Entity;
                if (((previousValue != value) 
                            || (this._PaymentType.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._PaymentType.Entity = null;
                        previousValue.DocumentHeaderPayments.Remove(this);
                    }
                    this._PaymentType.Entity = value;
                    if ((value != null))
                    {
                        value.DocumentHeaderPayments.Add(this);
                        this._PaymentTypeID = value.ID;
                    }
                    else
                    {
                        this._PaymentTypeID = default(int);
                    }
                    this.SendPropertyChanged("PaymentType");
                }
			}
		}

		/// <summary>
		/// This reference is stored in ConsumptionClassificationPMSInterfaceID, not PMSInterfaceID.
		/// Clearing it sets that key to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PMSInterface_DocumentHeaderPayment", Storage="_PMSInterface", ThisKey="ConsumptionClassificationPMSInterfaceID", OtherKey="ID", IsForeignKey=true)]
		public PMSInterface PMSInterface
		{
			get
			{
				return this._PMSInterface.Entity;
			}
			set
			{

				PMSInterface previousValue = this._PMSInterface.Entity;
                if (((previousValue != value) 
                            || (this._PMSInterface.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._PMSInterface.Entity = null;
                        previousValue.DocumentHeaderPayments.Remove(this);
                    }
                    this._PMSInterface.Entity = value;
                    if ((value != null))
                    {
                        value.DocumentHeaderPayments.Add(this);
                        this._ConsumptionClassificationPMSInterfaceID = value.ID;
                    }
                    else
                    {
                        this._ConsumptionClassificationPMSInterfaceID = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("PMSInterface");
                }
			}
		}
		
		/// <summary>
		/// This reference is stored in PMSInterfaceID and registers in the parent's
		/// DocumentHeaderPayments1 collection. Clearing it sets that key to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PMSInterface_DocumentHeaderPayment1", Storage="_PMSInterface1", ThisKey="PMSInterfaceID", OtherKey="ID", IsForeignKey=true)]
		public PMSInterface PMSInterface1
		{
			get
			{
				return this._PMSInterface1.Entity;
			}
			set
			{

				PMSInterface previousValue = this._PMSInterface1.Entity;
                if (((previousValue != value) 
                            || (this._PMSInterface1.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._PMSInterface1.Entity = null;
                        previousValue.DocumentHeaderPayments1.Remove(this);
                    }
                    this._PMSInterface1.Entity = value;
                    if ((value != null))
                    {
                        value.DocumentHeaderPayments1.Add(this);
                        this._PMSInterfaceID = value.ID;
                    }
                    else
                    {
                        this._PMSInterfaceID = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("PMSInterface1");
                }
			}
		}

		/// <summary>
		/// The database assigns this identity on insert, and AutoSync.OnInsert copies it back into
		/// the object afterwards. Unless set by hand, a new payment holds 0 here until it is
		/// inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentHeaderID", DbType="Int NOT NULL")]
		public int DocumentHeaderID
		{
			get
			{
				return this._DocumentHeaderID;
			}
			set
			{
				if ((this._DocumentHeaderID != value))
				{
					// Once the DocumentHeader reference is loaded or assigned, a direct key change
					// would contradict it, so the write is refused with
					// ForeignKeyReferenceAlreadyHasValueException; change DocumentHeader instead.
					// Writing the same value is still allowed, because the equality test comes
					// first.
					if (this._DocumentHeader.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DocumentHeaderID = value;
					this.SendPropertyChanged("DocumentHeaderID");
				}
			}
		}
		
		/// <summary>
		/// TinyInt column, so the byte range 0 to 255 matches what the database stores.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SortOrder", DbType="TinyInt NOT NULL")]
		public byte SortOrder
		{
			get
			{
				return this._SortOrder;
			}
			set
			{
				if ((this._SortOrder != value))
				{
					this.SendPropertyChanging();
					this._SortOrder = value;
					this.SendPropertyChanged("SortOrder");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaymentTypeID", DbType="Int NOT NULL")]
		public int PaymentTypeID
		{
			get
			{
				return this._PaymentTypeID;
			}
			set
			{
				if ((this._PaymentTypeID != value))
				{
					// Same guard as DocumentHeaderID: once PaymentType is in place, change that
					// reference instead of this key.
					if (this._PaymentType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PaymentTypeID = value;
					this.SendPropertyChanged("PaymentTypeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrencyID", DbType="Int NOT NULL")]
		public int CurrencyID
		{
			get
			{
				return this._CurrencyID;
			}
			set
			{
				if ((this._CurrencyID != value))
				{
					// Same guard for CurrencyID. For example, after Currency is assigned with ID
					// 7, setting CurrencyID to 8 throws, while setting it to 7 does nothing.
					if (this._Currency.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CurrencyID = value;
					this.SendPropertyChanged("CurrencyID");
				}
			}
		}
		
		/// <summary>
		/// Prices keep nine decimal places in the database, while the payment and exchange values
		/// below keep six.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LocalCurrencyPrice", DbType="Decimal(19,9) NOT NULL")]
		public decimal LocalCurrencyPrice
		{
			get
			{
				return this._LocalCurrencyPrice;
			}
			set
			{
				if ((this._LocalCurrencyPrice != value))
				{
					this.SendPropertyChanging();
					this._LocalCurrencyPrice = value;
					this.SendPropertyChanged("LocalCurrencyPrice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TriangulationCurrencyPrice", DbType="Decimal(19,9) NOT NULL")]
		public decimal TriangulationCurrencyPrice
		{
			get
			{
				return this._TriangulationCurrencyPrice;
			}
			set
			{
				if ((this._TriangulationCurrencyPrice != value))
				{
					this.SendPropertyChanging();
					this._TriangulationCurrencyPrice = value;
					this.SendPropertyChanged("TriangulationCurrencyPrice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaymentValue", DbType="Decimal(18,6) NOT NULL")]
		public decimal PaymentValue
		{
			get
			{
				return this._PaymentValue;
			}
			set
			{
				if ((this._PaymentValue != value))
				{
					this.SendPropertyChanging();
					this._PaymentValue = value;
					this.SendPropertyChanged("PaymentValue");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaymentValueInDocumentCurrency", DbType="Decimal(18,6) NOT NULL")]
		public decimal PaymentValueInDocumentCurrency
		{
			get
			{
				return this._PaymentValueInDocumentCurrency;
			}
			set
			{
				if ((this._PaymentValueInDocumentCurrency != value))
				{
					this.SendPropertyChanging();
					this._PaymentValueInDocumentCurrency = value;
					this.SendPropertyChanged("PaymentValueInDocumentCurrency");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExchangeValueInLocalCurrency", DbType="Decimal(18,6) NOT NULL")]
		public decimal ExchangeValueInLocalCurrency
		{
			get
			{
				return this._ExchangeValueInLocalCurrency;
			}
			set
			{
				if ((this._ExchangeValueInLocalCurrency != value))
				{
					this.SendPropertyChanging();
					this._ExchangeValueInLocalCurrency = value;
					this.SendPropertyChanged("ExchangeValueInLocalCurrency");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Remarks", DbType="NVarChar(MAX)")]
		public string Remarks
		{
			get
			{
				return this._Remarks;
			}
			set
			{
				// String != compares content, so assigning an equal but separate string raises no
				// events.
				if ((this._Remarks != value))
				{
					this.SendPropertyChanging();
					this._Remarks = value;
					this.SendPropertyChanged("Remarks");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentAccountTransferType", DbType="TinyInt NOT NULL")]
		public byte CurrentAccountTransferType
		{
			get
			{
				return this._CurrentAccountTransferType;
			}
			set
			{
				if ((this._CurrentAccountTransferType != value))
				{
					this.SendPropertyChanging();
					this._CurrentAccountTransferType = value;
					this.SendPropertyChanged("CurrentAccountTransferType");
				}
			}
		}
		
		/// <summary>
		/// This column holds a single character, or null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentAccountTransactionType", DbType="VarChar(1)")]
		public string CurrentAccountTransactionType
		{
			get
			{
				return this._CurrentAccountTransactionType;
			}
			set
			{
				if ((this._CurrentAccountTransactionType != value))
				{
					this.SendPropertyChanging();
					this._CurrentAccountTransactionType = value;
					this.SendPropertyChanged("CurrentAccountTransactionType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PMSInterfaceID", DbType="Int")]
		public System.Nullable<int> PMSInterfaceID
		{
			get
			{
				return this._PMSInterfaceID;
			}
			set
			{
				// Guarded by _PMSInterface1, the reference keyed on this column.
				if ((this._PMSInterfaceID != value))
				{
					if (this._PMSInterface1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PMSInterfaceID = value;
					this.SendPropertyChanged("PMSInterfaceID");
				}
			}
		}
		
		/// <summary>
		/// This column holds at most 30 characters, or null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FolioNumber", DbType="NVarChar(30)")]
		public string FolioNumber
		{
			get
			{
				return this._FolioNumber;
			}
			set
			{
				if ((this._FolioNumber != value))
				{
					this.SendPropertyChanging();
					this._FolioNumber = value;
					this.SendPropertyChanged("FolioNumber");
				}
			}
		}
		
		/// <summary>
		/// No reference is attached to ConsumptionClassification, so unlike the nullable keys
		/// around it, it can always be set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConsumptionClassification", DbType="Int")]
		public System.Nullable<int> ConsumptionClassification
		{
			get
			{
				return this._ConsumptionClassification;
			}
			set
			{
				if ((this._ConsumptionClassification != value))
				{
					this.SendPropertyChanging();
					this._ConsumptionClassification = value;
					this.SendPropertyChanged("ConsumptionClassification");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreditDocumentHeaderID", DbType="Int")]
		public System.Nullable<int> CreditDocumentHeaderID
		{
			get
			{
				return this._CreditDocumentHeaderID;
			}
			set
			{
				if ((this._CreditDocumentHeaderID != value))
				{
					// Guarded by _DocumentHeader1, the credit link keyed on this column.
					if (this._DocumentHeader1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CreditDocumentHeaderID = value;
					this.SendPropertyChanged("CreditDocumentHeaderID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConsumptionClassificationPMSInterfaceID", DbType="Int")]
		public System.Nullable<int> ConsumptionClassificationPMSInterfaceID
		{
			get
			{
				return this._ConsumptionClassificationPMSInterfaceID;
			}
			set
			{
				if ((this._ConsumptionClassificationPMSInterfaceID != value))
				{
					// Guarded by _PMSInterface, the reference keyed on this column.
					if (this._PMSInterface.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ConsumptionClassificationPMSInterfaceID = value;
					this.SendPropertyChanged("ConsumptionClassificationPMSInterfaceID");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before a field is written, so a listener such as the LINQ to SQL change tracker
		/// can record the value still in place. It does nothing when no handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raised after the write, with the property's name. For reference properties this is the
		/// reference's name, never the key's name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
