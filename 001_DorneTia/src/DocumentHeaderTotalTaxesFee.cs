/*
 * Maps rows of dbo.DocumentHeaderTotalTaxesFee to objects that LINQ to SQL tracks through the
 * INotifyPropertyChanging and INotifyPropertyChanged events. Every scalar setter does nothing when
 * the value is unchanged. Otherwise it runs a partial Changing hook, raises PropertyChanging,
 * stores the value, raises PropertyChanged and runs a partial Changed hook. Each raw foreign-key
 * setter refuses a new value once its matching EntityRef has been loaded or assigned. The
 * association setters keep both ends of a relation in step and copy the related ID into the key
 * field. Child DocumentRelationTotalTaxesFee rows live in an EntitySet whose attach and detach
 * callbacks point each child back at this row.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.ComponentModel;

namespace DorneTia
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DocumentHeaderTotalTaxesFee")]
	public partial class DocumentHeaderTotalTaxesFee : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance, with an empty property name, serves every PropertyChanging raise,
		/// so listeners learn only that some value is about to change. The DataContext uses this
		/// event to snapshot original values before the first edit.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Identity primary key, filled in by the database on insert (see the ID mapping below).
		/// </summary>
		private int _ID;
		
		/// <summary>
		/// Foreign key to DocumentHeader. Once a DocumentHeader is loaded or assigned, only the
		/// DocumentHeader setter may change it.
		/// </summary>
		private int _DocumentHeaderID;
		
		private byte _TaxBehavior;
		
		private int _TaxFeeID;
		
		private byte _Type;
		
		/// <summary>
		/// Mapped to SQL Real, so it has single precision, unlike the decimal amounts beside it.
		/// </summary>
		private float _Percentage;
		
		/// <summary>
		/// Decimal(18,6) allows six digits after the point and at most twelve before it. The same
		/// limit applies to every decimal column here.
		/// </summary>
		private decimal _FixedAmount;
		
		private decimal _TotalAffected;
		
		private decimal _Total;
		
		private byte _SAFTDesignationID;
		
		/// <summary>
		/// The nullable columns use null for "no value". The lifted != in their setters treats null
		/// and null as equal, and null and any value as a change.
		/// </summary>
		private System.Nullable<byte> _SAFTLocation;
		
		private System.Nullable<decimal> _TotalAffectedLiquidated;
		
		private System.Nullable<decimal> _TotalLiquidated;
		
		private System.Nullable<decimal> _TotalRetemptionAtSourceWithoutTaxes;
		
		private System.Nullable<int> _TaxExemptionReasonID;
		
		private System.Nullable<decimal> _TotalRetemptionAtSourceWithoutTaxesLiquidated;
		
		private bool _AccountTotalAffected;
		
		/// <summary>
		/// The column holds 30 characters and UnitDesignation holds 10. The setters do no length
		/// check.
		/// </summary>
		private string _Designation;
		
		private string _UnitDesignation;
		
		private byte _CalculationType;
		
		private System.Nullable<double> _TotalQuantityInBaseUnit;
		
		private System.Nullable<byte> _EDICodeType;
		
		/// <summary>
		/// Child rows whose TargetDocumentHeaderTotalTaxesFeeID points at this row's ID. The set is
		/// created once in the constructor and never replaced.
		/// </summary>
		private EntitySet<DocumentRelationTotalTaxesFee> _DocumentRelationTotalTaxesFees;
		
		/// <summary>
		/// The EntityRef fields start at their default, which means nothing is loaded or assigned
		/// yet. HasLoadedOrAssignedValue stays false until a related entity is loaded or set.
		/// </summary>
		private EntityRef<DocumentHeader> _DocumentHeader;
		
		private EntityRef<TaxExemptionReason> _TaxExemptionReason;
		
		private EntityRef<TaxFee> _TaxFee;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Partial hooks that another part of the class may implement. A hook with no implementation
    /// does nothing at its call site. Each Changing hook runs before the field is written, so it
    /// sees both the old field and the new value; each Changed hook runs afterwards.
    /// </summary>
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnDocumentHeaderIDChanging(int value);
    partial void OnDocumentHeaderIDChanged();
    partial void OnTaxBehaviorChanging(byte value);
    partial void OnTaxBehaviorChanged();
    partial void OnTaxFeeIDChanging(int value);
    partial void OnTaxFeeIDChanged();
    partial void OnTypeChanging(byte value);
    partial void OnTypeChanged();
    partial void OnPercentageChanging(float value);
    partial void OnPercentageChanged();
    partial void OnFixedAmountChanging(decimal value);
    partial void OnFixedAmountChanged();
    partial void OnTotalAffectedChanging(decimal value);
    partial void OnTotalAffectedChanged();
    partial void OnTotalChanging(decimal value);
    partial void OnTotalChanged();
    partial void OnSAFTDesignationIDChanging(byte value);
    partial void OnSAFTDesignationIDChanged();
    partial void OnSAFTLocationChanging(System.Nullable<byte> value);
    partial void OnSAFTLocationChanged();
    partial void OnTotalAffectedLiquidatedChanging(System.Nullable<decimal> value);
    partial void OnTotalAffectedLiquidatedChanged();
    partial void OnTotalLiquidatedChanging(System.Nullable<decimal> value);
    partial void OnTotalLiquidatedChanged();
    partial void OnTotalRetemptionAtSourceWithoutTaxesChanging(System.Nullable<decimal> value);
    partial void OnTotalRetemptionAtSourceWithoutTaxesChanged();
    partial void OnTaxExemptionReasonIDChanging(System.Nullable<int> value);
    partial void OnTaxExemptionReasonIDChanged();
    partial void OnTotalRetemptionAtSourceWithoutTaxesLiquidatedChanging(System.Nullable<decimal> value);
    partial void OnTotalRetemptionAtSourceWithoutTaxesLiquidatedChanged();
    partial void OnAccountTotalAffectedChanging(bool value);
    partial void OnAccountTotalAffectedChanged();
    partial void OnDesignationChanging(string value);
    partial void OnDesignationChanged();
    partial void OnUnitDesignationChanging(string value);
    partial void OnUnitDesignationChanged();
    partial void OnCalculationTypeChanging(byte value);
    partial void OnCalculationTypeChanged();
    partial void OnTotalQuantityInBaseUnitChanging(System.Nullable<double> value);
    partial void OnTotalQuantityInBaseUnitChanged();
    partial void OnEDICodeTypeChanging(System.Nullable<byte> value);
    partial void OnEDICodeTypeChanged();
    #endregion
		
		/// <summary>
		/// Builds the child EntitySet with the attach and detach callbacks, so adding or removing a
		/// child updates that child's back reference. OnCreated runs last, so the hook sees fully
		/// built association fields.
		/// </summary>
		public DocumentHeaderTotalTaxesFee()
		{
			this._DocumentRelationTotalTaxesFees = new EntitySet<DocumentRelationTotalTaxesFee>(new Action<DocumentRelationTotalTaxesFee>(this.attach_DocumentRelationTotalTaxesFees), new Action<DocumentRelationTotalTaxesFee>(this.detach_DocumentRelationTotalTaxesFees));
			this._DocumentHeader = default(EntityRef<DocumentHeader>);
			this._TaxExemptionReason = default(EntityRef<TaxExemptionReason>);
			this._TaxFee = default(EntityRef<TaxFee>);
			OnCreated();
		}
		
		/// <summary>
		/// IsDbGenerated together with AutoSync.OnInsert means the identity value assigned by the
		/// database is read back into _ID after an insert.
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
				// When the value is equal, no events fire, so the change tracker is not told about
				// a change.
				if ((this._ID != value))
				{
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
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
					// Once the DocumentHeader reference has been loaded or set, changing the raw
					// key here would leave the two out of step, so it throws
					// ForeignKeyReferenceAlreadyHasValueException. To move the row, set
					// DocumentHeader instead.
					if (this._DocumentHeader.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnDocumentHeaderIDChanging(value);
					this.SendPropertyChanging();
					this._DocumentHeaderID = value;
					this.SendPropertyChanged("DocumentHeaderID");
					this.OnDocumentHeaderIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxBehavior", DbType="TinyInt NOT NULL")]
		public byte TaxBehavior
		{
			get
			{
				return this._TaxBehavior;
			}
			set
			{
				if ((this._TaxBehavior != value))
				{
					this.OnTaxBehaviorChanging(value);
					this.SendPropertyChanging();
					this._TaxBehavior = value;
					this.SendPropertyChanged("TaxBehavior");
					this.OnTaxBehaviorChanged();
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
					// Same guard as DocumentHeaderID: after TaxFee is loaded or assigned, change
					// the fee through the TaxFee property.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Percentage", DbType="Real NOT NULL")]
		public float Percentage
		{
			get
			{
				return this._Percentage;
			}
			set
			{
				// Float comparison is exact. A stored NaN never equals itself, so assigning NaN
				// again still counts as a change and raises the events.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalAffected", DbType="Decimal(18,6) NOT NULL")]
		public decimal TotalAffected
		{
			get
			{
				return this._TotalAffected;
			}
			set
			{
				if ((this._TotalAffected != value))
				{
					this.OnTotalAffectedChanging(value);
					this.SendPropertyChanging();
					this._TotalAffected = value;
					this.SendPropertyChanged("TotalAffected");
					this.OnTotalAffectedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Total", DbType="Decimal(18,6) NOT NULL")]
		public decimal Total
		{
			get
			{
				return this._Total;
			}
			set
			{
				if ((this._Total != value))
				{
					this.OnTotalChanging(value);
					this.SendPropertyChanging();
					this._Total = value;
					this.SendPropertyChanged("Total");
					this.OnTotalChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalAffectedLiquidated", DbType="Decimal(18,6)")]
		public System.Nullable<decimal> TotalAffectedLiquidated
		{
			get
			{
				return this._TotalAffectedLiquidated;
			}
			set
			{
				if ((this._TotalAffectedLiquidated != value))
				{
					this.OnTotalAffectedLiquidatedChanging(value);
					this.SendPropertyChanging();
					this._TotalAffectedLiquidated = value;
					this.SendPropertyChanged("TotalAffectedLiquidated");
					this.OnTotalAffectedLiquidatedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalLiquidated", DbType="Decimal(18,6)")]
		public System.Nullable<decimal> TotalLiquidated
		{
			get
			{
				return this._TotalLiquidated;
			}
			set
			{
				if ((this._TotalLiquidated != value))
				{
					this.OnTotalLiquidatedChanging(value);
					this.SendPropertyChanging();
					this._TotalLiquidated = value;
					this.SendPropertyChanged("TotalLiquidated");
					this.OnTotalLiquidatedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalRetemptionAtSourceWithoutTaxes", DbType="Decimal(18,6)")]
		public System.Nullable<decimal> TotalRetemptionAtSourceWithoutTaxes
		{
			get
			{
				return this._TotalRetemptionAtSourceWithoutTaxes;
			}
			set
			{
				if ((this._TotalRetemptionAtSourceWithoutTaxes != value))
				{
					this.OnTotalRetemptionAtSourceWithoutTaxesChanging(value);
					this.SendPropertyChanging();
					this._TotalRetemptionAtSourceWithoutTaxes = value;
					this.SendPropertyChanged("TotalRetemptionAtSourceWithoutTaxes");
					this.OnTotalRetemptionAtSourceWithoutTaxesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxExemptionReasonID", DbType="Int")]
		public System.Nullable<int> TaxExemptionReasonID
		{
			get
			{
				return this._TaxExemptionReasonID;
			}
			set
			{
				if ((this._TaxExemptionReasonID != value))
				{
					// Same guard for the nullable key: once TaxExemptionReason is loaded or
					// assigned, including when it is assigned null, this setter throws on any
					// different value.
					if (this._TaxExemptionReason.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnTaxExemptionReasonIDChanging(value);
					this.SendPropertyChanging();
					this._TaxExemptionReasonID = value;
					this.SendPropertyChanged("TaxExemptionReasonID");
					this.OnTaxExemptionReasonIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalRetemptionAtSourceWithoutTaxesLiquidated", DbType="Decimal(18,6)")]
		public System.Nullable<decimal> TotalRetemptionAtSourceWithoutTaxesLiquidated
		{
			get
			{
				return this._TotalRetemptionAtSourceWithoutTaxesLiquidated;
			}
			set
			{
				if ((this._TotalRetemptionAtSourceWithoutTaxesLiquidated != value))
				{
					this.OnTotalRetemptionAtSourceWithoutTaxesLiquidatedChanging(value);
					this.SendPropertyChanging();
					this._TotalRetemptionAtSourceWithoutTaxesLiquidated = value;
					this.SendPropertyChanged("TotalRetemptionAtSourceWithoutTaxesLiquidated");
					this.OnTotalRetemptionAtSourceWithoutTaxesLiquidatedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccountTotalAffected", DbType="Bit NOT NULL")]
		public bool AccountTotalAffected
		{
			get
			{
				return this._AccountTotalAffected;
			}
			set
			{
				if ((this._AccountTotalAffected != value))
				{
					this.OnAccountTotalAffectedChanging(value);
					this.SendPropertyChanging();
					this._AccountTotalAffected = value;
					this.SendPropertyChanged("AccountTotalAffected");
					this.OnAccountTotalAffectedChanged();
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
				// String != compares contents, not references, so an equal string in a new
				// instance raises nothing. A change between null and "" does count as a change.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalQuantityInBaseUnit", DbType="Float")]
		public System.Nullable<double> TotalQuantityInBaseUnit
		{
			get
			{
				return this._TotalQuantityInBaseUnit;
			}
			set
			{
				if ((this._TotalQuantityInBaseUnit != value))
				{
					this.OnTotalQuantityInBaseUnitChanging(value);
					this.SendPropertyChanging();
					this._TotalQuantityInBaseUnit = value;
					this.SendPropertyChanged("TotalQuantityInBaseUnit");
					this.OnTotalQuantityInBaseUnitChanged();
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
		
		/// <summary>
		/// One-to-many link matching this row's ID to the child's
		/// TargetDocumentHeaderTotalTaxesFeeID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentHeaderTotalTaxesFee_DocumentRelationTotalTaxesFee", Storage="_DocumentRelationTotalTaxesFees", ThisKey="ID", OtherKey="TargetDocumentHeaderTotalTaxesFeeID")]
		public EntitySet<DocumentRelationTotalTaxesFee> DocumentRelationTotalTaxesFees
		{
			get
			{
				return this._DocumentRelationTotalTaxesFees;
			}
			set
			{
				// Assign loads the given items into the existing set rather than replacing the
				// field, so code that already holds the set keeps a live reference.
				this._DocumentRelationTotalTaxesFees.Assign(value);
			}
		}
		
		/// <summary>
		/// DeleteOnNull=true means that setting DocumentHeader to null marks this row for deletion
		/// on SubmitChanges. DeleteRule records the database's cascade rule for the mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentHeader_DocumentHeaderTotalTaxesFee", Storage="_DocumentHeader", ThisKey="DocumentHeaderID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public DocumentHeader DocumentHeader
		{
			get
			{
				return this._DocumentHeader.Entity;
			}
			set
			{
				DocumentHeader previousValue = this._DocumentHeader.Entity;
				// The second test lets a first assignment go through even when the value matches,
				// null included, so the reference becomes "assigned" and the key is set.
				if (((previousValue != value) 
							|| (this._DocumentHeader.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The old reference is cleared before the row is removed from the old
						// parent's collection. If that removal leads back into this setter with
						// null, the guard above sees null on both sides, with an assigned
						// reference, and stops.
						this._DocumentHeader.Entity = null;
						previousValue.DocumentHeaderTotalTaxesFees.Remove(this);
					}
					this._DocumentHeader.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaderTotalTaxesFees.Add(this);
						// Writes the key field directly, bypassing the DocumentHeaderID setter,
						// which would throw now that the reference is assigned. No
						// DocumentHeaderID change event is raised.
						this._DocumentHeaderID = value.ID;
					}
					else
					{
						// With no header, the key drops to 0. Together with DeleteOnNull, this row
						// is deleted at the next submit.
						this._DocumentHeaderID = default(int);
					}
					this.SendPropertyChanged("DocumentHeader");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxExemptionReason_DocumentHeaderTotalTaxesFee", Storage="_TaxExemptionReason", ThisKey="TaxExemptionReasonID", OtherKey="ID", IsForeignKey=true)]
		public TaxExemptionReason TaxExemptionReason
		{
			get
			{
				return this._TaxExemptionReason.Entity;
			}
			set
			{
				TaxExemptionReason previousValue = this._TaxExemptionReason.Entity;
				if (((previousValue != value) 
							|| (this._TaxExemptionReason.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TaxExemptionReason.Entity = null;
						// Removes this row from the old reason's collection. The new reason, if
						// there is one, adds it back below.
						previousValue.DocumentHeaderTotalTaxesFees.Remove(this);
					}
					this._TaxExemptionReason.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaderTotalTaxesFees.Add(this);
						this._TaxExemptionReasonID = value.ID;
					}
					else
					{
						// The nullable key goes back to null, so the row can exist with no
						// exemption reason.
						this._TaxExemptionReasonID = default(Nullable<int>);
					}
					this.SendPropertyChanged("TaxExemptionReason");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxFee_DocumentHeaderTotalTaxesFee", Storage="_TaxFee", ThisKey="TaxFeeID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.DocumentHeaderTotalTaxesFees.Remove(this);
					}
					this._TaxFee.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaderTotalTaxesFees.Add(this);
						// Copies TaxFee's ID directly into the field, for the same reason as the
						// DocumentHeader setter.
						this._TaxFeeID = value.ID;
					}
					else
					{
						// A null TaxFee resets the key to 0. This association has no DeleteOnNull,
						// so the row itself is not marked for deletion.
						this._TaxFeeID = default(int);
					}
					this.SendPropertyChanged("TaxFee");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises PropertyChanging only when a handler is subscribed. The method is virtual, so a
		/// subclass can change how the event is raised.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the Changing event, this allocates new event args for each call so that each
		/// carries the changed property's name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// The EntitySet calls this when a child is added. It signals the change on this row, then
		/// points the child's back reference at this row so both sides agree.
		/// </summary>
		private void attach_DocumentRelationTotalTaxesFees(DocumentRelationTotalTaxesFee entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeaderTotalTaxesFee = this;
		}
		
		/// <summary>
		/// The EntitySet calls this when a child is removed. It clears the child's back reference,
		/// so the child no longer points at this row.
		/// </summary>
		private void detach_DocumentRelationTotalTaxesFees(DocumentRelationTotalTaxesFee entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeaderTotalTaxesFee = null;
		}
	}
}
