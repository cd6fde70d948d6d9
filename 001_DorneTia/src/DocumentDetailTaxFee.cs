/*
 * Maps one row of dbo.DocumentDetailTaxFee to an object for LINQ to SQL, with each column held in
 * a private field behind a property that raises change notifications. Every column setter follows
 * the same sequence: return if the value is equal, call the partial Changing hook, raise
 * PropertyChanging, store, raise PropertyChanged, then call the partial Changed hook. Three
 * foreign keys link the row to a DocumentDetail, to a TaxFee and, optionally, to a parent row of
 * this same table. Each key field is kept in step with its EntityRef, and once a reference is
 * loaded or assigned, the raw key can only change through that reference. Child rows sit in an
 * EntitySet whose attach and detach callbacks point each child's parent reference back at this
 * row.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DocumentDetailTaxFee")]
	public partial class DocumentDetailTaxFee : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every instance and every SendPropertyChanging call. Its empty property name
		/// tells listeners only that some property is about to change, so no new event-args object
		/// is allocated per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Primary key. It stays 0 until the database assigns an identity on insert.
		/// </summary>
		private int _ID;
		
		/// <summary>
		/// Foreign key to DocumentDetail. The DocumentDetail setter writes this field directly; the
		/// DocumentDetailID property refuses changes once that reference is in use.
		/// </summary>
		private int _DocumentDetailID;
		
		/// <summary>
		/// Null means this entry has no parent entry. Otherwise it holds the ID of another row in
		/// this same table.
		/// </summary>
		private System.Nullable<int> _ParentDocumentDetailTaxFeeID;
		
		private int _TaxFeeID;
		
		private byte _Type;
		
		/// <summary>
		/// A Real column has the same single precision as float, so values round-trip without loss.
		/// </summary>
		private float _TaxablePercentageOfPrice;
		
		private byte _ApplyOrder;
		
		private bool _IncludePreviousTaxesFees;
		
		private float _Percentage;
		
		/// <summary>
		/// Decimal(18,6) holds up to 12 digits before the decimal point and 6 after it.
		/// </summary>
		private decimal _FixedAmount;
		
		private byte _SAFTDesignationID;
		
		private System.Nullable<byte> _SAFTLocation;
		
		/// <summary>
		/// The column accepts null and holds at most 30 characters; UnitDesignation below holds at
		/// most 10.
		/// </summary>
		private string _Designation;
		
		private string _UnitDesignation;
		
		private byte _CalculationType;
		
		private System.Nullable<byte> _EDICodeType;
		
		/// <summary>
		/// Child entries whose ParentDocumentDetailTaxFeeID equals this row's ID. It is created in
		/// the constructor with callbacks that keep each child's parent reference pointing here.
		/// </summary>
		private EntitySet<DocumentDetailTaxFee> _DocumentDetailTaxFees;
		
		/// <summary>
		/// Holds the loaded or assigned DocumentDetail. A default EntityRef has nothing loaded or
		/// assigned, so HasLoadedOrAssignedValue starts false and the raw key can still be set.
		/// </summary>
		private EntityRef<DocumentDetail> _DocumentDetail;
		
		/// <summary>
		/// Reference to the parent entry of this same table, the other end of the
		/// DocumentDetailTaxFees collection.
		/// </summary>
		private EntityRef<DocumentDetailTaxFee> _DocumentDetailTaxFee1;
		
		private EntityRef<TaxFee> _TaxFee;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// These partial hooks may be implemented in another part of this class; a hook with no body is
    /// removed from its call sites by the language. Each Changing hook receives the new value while
    /// the field still holds the old one.
    /// </summary>
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnDocumentDetailIDChanging(int value);
    partial void OnDocumentDetailIDChanged();
    partial void OnParentDocumentDetailTaxFeeIDChanging(System.Nullable<int> value);
    partial void OnParentDocumentDetailTaxFeeIDChanged();
    partial void OnTaxFeeIDChanging(int value);
    partial void OnTaxFeeIDChanged();
    partial void OnTypeChanging(byte value);
    partial void OnTypeChanged();
    partial void OnTaxablePercentageOfPriceChanging(float value);
    partial void OnTaxablePercentageOfPriceChanged();
    partial void OnApplyOrderChanging(byte value);
    partial void OnApplyOrderChanged();
    partial void OnIncludePreviousTaxesFeesChanging(bool value);
    partial void OnIncludePreviousTaxesFeesChanged();
    partial void OnPercentageChanging(float value);
    partial void OnPercentageChanged();
    partial void OnFixedAmountChanging(decimal value);
    partial void OnFixedAmountChanged();
    partial void OnSAFTDesignationIDChanging(byte value);
    partial void OnSAFTDesignationIDChanged();
    partial void OnSAFTLocationChanging(System.Nullable<byte> value);
    partial void OnSAFTLocationChanged();
    partial void OnDesignationChanging(string value);
    partial void OnDesignationChanged();
    partial void OnUnitDesignationChanging(string value);
    partial void OnUnitDesignationChanged();
    partial void OnCalculationTypeChanging(byte value);
    partial void OnCalculationTypeChanged();
    partial void OnEDICodeTypeChanging(System.Nullable<byte> value);
    partial void OnEDICodeTypeChanged();
    #endregion
		
		/// <summary>
		/// Only the child collection needs setup, because its callbacks must exist before any child
		/// is added. OnCreated runs last, so a hook body sees every field initialised.
		/// </summary>
		public DocumentDetailTaxFee()
		{
			this._DocumentDetailTaxFees = new EntitySet<DocumentDetailTaxFee>(new Action<DocumentDetailTaxFee>(this.attach_DocumentDetailTaxFees), new Action<DocumentDetailTaxFee>(this.detach_DocumentDetailTaxFees));
			this._DocumentDetail = default(EntityRef<DocumentDetail>);
			this._DocumentDetailTaxFee1 = default(EntityRef<DocumentDetailTaxFee>);
			this._TaxFee = default(EntityRef<TaxFee>);
			OnCreated();
		}
		
		/// <summary>
		/// The database fills this identity column, and AutoSync.OnInsert copies the new value back
		/// into _ID after the insert.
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
				// The equality test keeps a repeated assignment of the same value from raising
				// events or marking the row as changed.
				if ((this._ID != value))
				{
					this.OnIDChanging(value);
					// PropertyChanging is raised before the store, so a change tracker listening
					// to it can record the original values first.
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentDetailID", DbType="Int NOT NULL")]
		public int DocumentDetailID
		{
			get
			{
				return this._DocumentDetailID;
			}
			set
			{
				if ((this._DocumentDetailID != value))
				{
					// Once the DocumentDetail reference has been loaded or assigned, the key must
					// not drift from it. Changing the key then throws, and the change has to go
					// through the DocumentDetail property, which updates both.
					if (this._DocumentDetail.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnDocumentDetailIDChanging(value);
					this.SendPropertyChanging();
					this._DocumentDetailID = value;
					this.SendPropertyChanged("DocumentDetailID");
					this.OnDocumentDetailIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentDocumentDetailTaxFeeID", DbType="Int")]
		public System.Nullable<int> ParentDocumentDetailTaxFeeID
		{
			get
			{
				return this._ParentDocumentDetailTaxFeeID;
			}
			set
			{
				// Nullable comparison: null against null counts as equal and returns early, while
				// null against 5 counts as a change.
				if ((this._ParentDocumentDetailTaxFeeID != value))
				{
					// Locks the key once the parent reference is in use, as for DocumentDetailID.
					if (this._DocumentDetailTaxFee1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnParentDocumentDetailTaxFeeIDChanging(value);
					this.SendPropertyChanging();
					this._ParentDocumentDetailTaxFeeID = value;
					this.SendPropertyChanged("ParentDocumentDetailTaxFeeID");
					this.OnParentDocumentDetailTaxFeeIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxFeeID", DbType="Int NOT NULL")]
		public int TaxFeeID
		{
			get
			{
				return this._TaxFeeID;
			}
			set
			{
				if ((this._TaxFeeID != value))
				{
					// Locks the key once the TaxFee reference is in use.
					if (this._TaxFee.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnTaxFeeIDChanging(value);
					this.SendPropertyChanging();
					this._TaxFeeID = value;
					this.SendPropertyChanged("TaxFeeID");
					this.OnTaxFeeIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="TinyInt NOT NULL")]
		public byte Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this.OnTypeChanging(value);
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
					this.OnTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxablePercentageOfPrice", DbType="Real NOT NULL")]
		public float TaxablePercentageOfPrice
		{
			get
			{
				return this._TaxablePercentageOfPrice;
			}
			set
			{
				// This is a plain float inequality test. NaN never equals itself, so assigning NaN
				// over NaN raises the events every time.
				if ((this._TaxablePercentageOfPrice != value))
				{
					this.OnTaxablePercentageOfPriceChanging(value);
					this.SendPropertyChanging();
					this._TaxablePercentageOfPrice = value;
					this.SendPropertyChanged("TaxablePercentageOfPrice");
					this.OnTaxablePercentageOfPriceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApplyOrder", DbType="TinyInt NOT NULL")]
		public byte ApplyOrder
		{
			get
			{
				return this._ApplyOrder;
			}
			set
			{
				if ((this._ApplyOrder != value))
				{
					this.OnApplyOrderChanging(value);
					this.SendPropertyChanging();
					this._ApplyOrder = value;
					this.SendPropertyChanged("ApplyOrder");
					this.OnApplyOrderChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IncludePreviousTaxesFees", DbType="Bit NOT NULL")]
		public bool IncludePreviousTaxesFees
		{
			get
			{
				return this._IncludePreviousTaxesFees;
			}
			set
			{
				if ((this._IncludePreviousTaxesFees != value))
				{
					this.OnIncludePreviousTaxesFeesChanging(value);
					this.SendPropertyChanging();
					this._IncludePreviousTaxesFees = value;
					this.SendPropertyChanged("IncludePreviousTaxesFees");
					this.OnIncludePreviousTaxesFeesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Percentage", DbType="Real NOT NULL")]
		public float Percentage
		{
			get
			{
				return this._Percentage;
			}
			set
			{
				if ((this._Percentage != value))
				{
					this.OnPercentageChanging(value);
					this.SendPropertyChanging();
					this._Percentage = value;
					this.SendPropertyChanged("Percentage");
					this.OnPercentageChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FixedAmount", DbType="Decimal(18,6) NOT NULL")]
		public decimal FixedAmount
		{
			get
			{
				return this._FixedAmount;
			}
			set
			{
				if ((this._FixedAmount != value))
				{
					this.OnFixedAmountChanging(value);
					this.SendPropertyChanging();
					this._FixedAmount = value;
					this.SendPropertyChanged("FixedAmount");
					this.OnFixedAmountChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFTDesignationID", DbType="TinyInt NOT NULL")]
		public byte SAFTDesignationID
		{
			get
			{
				return this._SAFTDesignationID;
			}
			set
			{
				if ((this._SAFTDesignationID != value))
				{
					this.OnSAFTDesignationIDChanging(value);
					this.SendPropertyChanging();
					this._SAFTDesignationID = value;
					this.SendPropertyChanged("SAFTDesignationID");
					this.OnSAFTDesignationIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFTLocation", DbType="TinyInt")]
		public System.Nullable<byte> SAFTLocation
		{
			get
			{
				return this._SAFTLocation;
			}
			set
			{
				// A null SAFTLocation is not equal to 0: going from null to 0 raises the events,
				// while going from null to null does not.
				if ((this._SAFTLocation != value))
				{
					this.OnSAFTLocationChanging(value);
					this.SendPropertyChanging();
					this._SAFTLocation = value;
					this.SendPropertyChanged("SAFTLocation");
					this.OnSAFTLocationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(30)")]
		public string Designation
		{
			get
			{
				return this._Designation;
			}
			set
			{
				if ((this._Designation != value))
				{
					this.OnDesignationChanging(value);
					this.SendPropertyChanging();
					this._Designation = value;
					this.SendPropertyChanged("Designation");
					this.OnDesignationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitDesignation", DbType="NVarChar(10)")]
		public string UnitDesignation
		{
			get
			{
				return this._UnitDesignation;
			}
			set
			{
				if ((this._UnitDesignation != value))
				{
					this.OnUnitDesignationChanging(value);
					this.SendPropertyChanging();
					this._UnitDesignation = value;
					this.SendPropertyChanged("UnitDesignation");
					this.OnUnitDesignationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CalculationType", DbType="TinyInt NOT NULL")]
		public byte CalculationType
		{
			get
			{
				return this._CalculationType;
			}
			set
			{
				if ((this._CalculationType != value))
				{
					this.OnCalculationTypeChanging(value);
					this.SendPropertyChanging();
					this._CalculationType = value;
					this.SendPropertyChanged("CalculationType");
					this.OnCalculationTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EDICodeType", DbType="TinyInt")]
		public System.Nullable<byte> EDICodeType
		{
			get
			{
				return this._EDICodeType;
			}
			set
			{
				if ((this._EDICodeType != value))
				{
					this.OnEDICodeTypeChanging(value);
					this.SendPropertyChanging();
					this._EDICodeType = value;
					this.SendPropertyChanged("EDICodeType");
					this.OnEDICodeTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentDetailTaxFee_DocumentDetailTaxFee", Storage="_DocumentDetailTaxFees", ThisKey="ID", OtherKey="ParentDocumentDetailTaxFeeID")]
		public EntitySet<DocumentDetailTaxFee> DocumentDetailTaxFees
		{
			get
			{
				return this._DocumentDetailTaxFees;
			}
			set
			{
				// Assign replaces the contents of the existing EntitySet instead of replacing the
				// instance, so the collection keeps its attach and detach callbacks.
				this._DocumentDetailTaxFees.Assign(value);
			}
		}
		
		/// <summary>
		/// DeleteOnNull makes setting this to null mark the row for deletion at the next
		/// SubmitChanges. DeleteRule records the cascade rule for the foreign key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentDetail_DocumentDetailTaxFee", Storage="_DocumentDetail", ThisKey="DocumentDetailID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public DocumentDetail DocumentDetail
		{
			get
			{
				return this._DocumentDetail.Entity;
			}
			set
			{
				DocumentDetail previousValue = this._DocumentDetail.Entity;
				// The second test lets the first assignment through even when it is null. That
				// marks the reference as assigned, so HasLoadedOrAssignedValue becomes true and
				// later edits to the raw key are locked.
				if (((previousValue != value) 
							|| (this._DocumentDetail.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove so that any callback assigning
						// null back into this setter finds both previousValue and value null and
						// returns instead of looping.
						this._DocumentDetail.Entity = null;
						previousValue.DocumentDetailTaxFees.Remove(this);
					}
					// The new entity is stored before Add, so a callback that assigns this
					// property again sees the same entity and does nothing.
					this._DocumentDetail.Entity = value;
					if ((value != null))
					{
						value.DocumentDetailTaxFees.Add(this);
						// The key is written to the field rather than the property, so the lock in
						// DocumentDetailID does not throw. Only the "DocumentDetail" change
						// notification is raised.
						this._DocumentDetailID = value.ID;
					}
					else
					{
						// Clearing the reference resets the key to 0.
						this._DocumentDetailID = default(int);
					}
					this.SendPropertyChanged("DocumentDetail");
				}
			}
		}
		
		/// <summary>
		/// Parent side of the self-association. ParentDocumentDetailTaxFeeID holds the parent's ID,
		/// and the parent's DocumentDetailTaxFees collection lists this row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentDetailTaxFee_DocumentDetailTaxFee", Storage="_DocumentDetailTaxFee1", ThisKey="ParentDocumentDetailTaxFeeID", OtherKey="ID", IsForeignKey=true)]
		public DocumentDetailTaxFee DocumentDetailTaxFee1
		{
			get
			{
				return this._DocumentDetailTaxFee1.Entity;
			}
			set
			{
				DocumentDetailTaxFee previousValue = this._DocumentDetailTaxFee1.Entity;
				if (((previousValue != value) 
							|| (this._DocumentDetailTaxFee1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentDetailTaxFee1.Entity = null;
						previousValue.DocumentDetailTaxFees.Remove(this);
					}
					this._DocumentDetailTaxFee1.Entity = value;
					if ((value != null))
					{
						value.DocumentDetailTaxFees.Add(this);
						this._ParentDocumentDetailTaxFeeID = value.ID;
					}
					else
					{
						// With no parent, the key becomes null rather than 0, so the row no longer
						// points at any entry.
						this._ParentDocumentDetailTaxFeeID = default(Nullable<int>);
					}
					this.SendPropertyChanged("DocumentDetailTaxFee1");
				}
			}
		}
		
		/// <summary>
		/// Unlike DocumentDetail, this association has no DeleteOnNull. Setting TaxFee to null only
		/// resets TaxFeeID to 0 and leaves the row in place.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxFee_DocumentDetailTaxFee", Storage="_TaxFee", ThisKey="TaxFeeID", OtherKey="ID", IsForeignKey=true)]
		public TaxFee TaxFee
		{
			get
			{
				return this._TaxFee.Entity;
			}
			set
			{
				TaxFee previousValue = this._TaxFee.Entity;
				if (((previousValue != value) 
							|| (this._TaxFee.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TaxFee.Entity = null;
						previousValue.DocumentDetailTaxFees.Remove(this);
					}
					this._TaxFee.Entity = value;
					if ((value != null))
					{
						value.DocumentDetailTaxFees.Add(this);
						this._TaxFeeID = value.ID;
					}
					else
					{
						this._TaxFeeID = default(int);
					}
					this.SendPropertyChanged("TaxFee");
				}
			}
		}
		
		/// <summary>
		/// The standard handler types are used; the attribute only silences a code-analysis rule.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1009:DeclareEventHandlersCorrectly")]
		public event PropertyChangingEventHandler PropertyChanging;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1009:DeclareEventHandlersCorrectly")]
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called by every setter. It does nothing when no listener is subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing notification, this allocates new args on each call so listeners
		/// learn which property changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when child C is added to this collection. Setting C.DocumentDetailTaxFee1 to this
		/// removes C from its old parent's list, stores this, copies this row's ID into
		/// C.ParentDocumentDetailTaxFeeID and adds C to this list. This row first raises its own
		/// changing notification, because its collection is changing.
		/// </summary>
		private void attach_DocumentDetailTaxFees(DocumentDetailTaxFee entity)
		{
			this.SendPropertyChanging();
			entity.DocumentDetailTaxFee1 = this;
		}
		
		/// <summary>
		/// Runs when child C is removed. Clearing C's parent reference sets
		/// C.ParentDocumentDetailTaxFeeID to null.
		/// </summary>
		private void detach_DocumentDetailTaxFees(DocumentDetailTaxFee entity)
		{
			this.SendPropertyChanging();
			entity.DocumentDetailTaxFee1 = null;
		}
	}
}
