/*
 * Maps one row of dbo.DocumentDetailTotalTaxesFee to an object for LINQ to SQL, holding a tax or
 * fee's settings together with two decimal amounts for one DocumentDetail. Each column setter
 * skips equal values, then calls the Changing hook, raises PropertyChanging, stores, raises
 * PropertyChanged and calls the Changed hook. The only association is DocumentDetail, whose setter
 * keeps DocumentDetailID and the detail's DocumentDetailTotalTaxesFees collection in step and
 * locks the raw key once the reference is in use. TaxFeeID is a plain column with no reference
 * behind it, so it can be changed at any time.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DocumentDetailTotalTaxesFee")]
	public partial class DocumentDetailTotalTaxesFee : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args object with an empty property name, reused by every SendPropertyChanging
		/// call on every instance.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Primary key. It stays 0 until the database assigns an identity on insert, and AutoSync
		/// then copies the value back.
		/// </summary>
		private int _ID;
		
		/// <summary>
		/// Foreign key to DocumentDetail. The association setter writes this field directly.
		/// </summary>
		private int _DocumentDetailID;
		
		private byte _TaxBehavior;
		
		/// <summary>
		/// A plain int column. No EntityRef guards it, so its setter never throws.
		/// </summary>
		private int _TaxFeeID;
		
		private byte _Type;
		
		private float _Percentage;
		
		private decimal _FixedAmount;
		
		/// <summary>
		/// Both amounts are Decimal(18,6): up to 12 digits before the decimal point and 6 after it.
		/// </summary>
		private decimal _TotalAffected;
		
		private decimal _Total;
		
		private byte _SAFTDesignationID;
		
		private System.Nullable<byte> _SAFTLocation;
		
		/// <summary>
		/// Stored as a Bit column; the column does not allow null.
		/// </summary>
		private bool _AccountTotalAffected;
		
		private string _Designation;
		
		private string _UnitDesignation;
		
		private byte _CalculationType;
		
		/// <summary>
		/// A Float column has double precision, matching double. The column allows null.
		/// </summary>
		private System.Nullable<double> _QuantityInBaseUnit;
		
		private System.Nullable<byte> _EDICodeType;
		
		/// <summary>
		/// A default EntityRef has nothing loaded or assigned, so DocumentDetailID stays settable
		/// until the reference is used.
		/// </summary>
		private EntityRef<DocumentDetail> _DocumentDetail;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// These partial hooks may be implemented elsewhere in this partial class; a hook without a
    /// body is removed from its call sites. Each Changing hook sees the new value before the field
    /// is updated.
    /// </summary>
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnDocumentDetailIDChanging(int value);
    partial void OnDocumentDetailIDChanged();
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
    partial void OnAccountTotalAffectedChanging(bool value);
    partial void OnAccountTotalAffectedChanged();
    partial void OnDesignationChanging(string value);
    partial void OnDesignationChanged();
    partial void OnUnitDesignationChanging(string value);
    partial void OnUnitDesignationChanged();
    partial void OnCalculationTypeChanging(byte value);
    partial void OnCalculationTypeChanged();
    partial void OnQuantityInBaseUnitChanging(System.Nullable<double> value);
    partial void OnQuantityInBaseUnitChanged();
    partial void OnEDICodeTypeChanging(System.Nullable<byte> value);
    partial void OnEDICodeTypeChanged();
    #endregion
		
		/// <summary>
		/// With no child collection to set up, the constructor only resets the reference, then lets
		/// OnCreated run with every field initialised.
		/// </summary>
		public DocumentDetailTotalTaxesFee()
		{
			this._DocumentDetail = default(EntityRef<DocumentDetail>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				// The equality check keeps an unchanged assignment from raising events or flagging
				// the row as modified.
				if ((this._ID != value))
				{
					this.OnIDChanging(value);
					// Raised before the store so a listening change tracker can capture the old
					// value.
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
					// Once the DocumentDetail reference has been loaded or assigned, changing the
					// raw key throws. The DocumentDetail property must be used instead, since it
					// updates the key and the reference together.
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
				// This is a float inequality test, so assigning NaN over NaN still counts as a
				// change and raises the events.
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
				// Nullable comparison: going from null to 0 counts as a change, while going from
				// null to null returns early.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityInBaseUnit", DbType="Float")]
		public System.Nullable<double> QuantityInBaseUnit
		{
			get
			{
				return this._QuantityInBaseUnit;
			}
			set
			{
				// When both sides have values, the comparison is by value. A null against any
				// number counts as a change.
				if ((this._QuantityInBaseUnit != value))
				{
					this.OnQuantityInBaseUnitChanging(value);
					this.SendPropertyChanging();
					this._QuantityInBaseUnit = value;
					this.SendPropertyChanged("QuantityInBaseUnit");
					this.OnQuantityInBaseUnitChanged();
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
		/// DeleteOnNull means setting this to null marks the row for deletion at the next
		/// SubmitChanges. DeleteRule records the cascade rule for the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentDetail_DocumentDetailTotalTaxesFee", Storage="_DocumentDetail", ThisKey="DocumentDetailID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public DocumentDetail DocumentDetail
		{
			get
			{
				return this._DocumentDetail.Entity;
			}
			set
			{
				DocumentDetail previousValue = this._DocumentDetail.Entity;
				// The second test lets a first assignment of null through, which marks the
				// reference as assigned and locks DocumentDetailID from then on.
				if (((previousValue != value) 
							|| (this._DocumentDetail.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before removal, so any callback assigning null
						// back here finds old and new values both null and stops.
						this._DocumentDetail.Entity = null;
						previousValue.DocumentDetailTotalTaxesFees.Remove(this);
					}
					// The new entity is stored before Add, so a callback that reassigns this
					// property with the same entity does nothing.
					this._DocumentDetail.Entity = value;
					if ((value != null))
					{
						value.DocumentDetailTotalTaxesFees.Add(this);
						// The key is written to the field, bypassing the lock in DocumentDetailID
						// and its separate notification.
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
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1009:DeclareEventHandlersCorrectly")]
		public event PropertyChangingEventHandler PropertyChanging;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1009:DeclareEventHandlersCorrectly")]
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called before every field change. It does nothing when no listener is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates new args carrying the changed property's name on each call.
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
