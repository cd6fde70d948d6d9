/*
 * Maps each row of the dbo.TaxFeeRate table to an object that LINQ to SQL can load, track and
 * save. Each column setter that sees a new value runs its OnXChanging hook, raises
 * PropertyChanging, stores the field, raises PropertyChanged and runs its OnXChanged hook, so a
 * tracking DataContext records the edit. Six EntitySet collections hold child rows whose
 * TaxFeeRateID equals this ID, and their attach/detach callbacks keep each child's TaxFeeRate
 * reference in step. The TaxFee reference and the TaxFeeID key are kept in step by the TaxFee
 * setter, and once that reference is loaded or assigned the key can no longer be set directly.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace DorneTia
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TaxFeeRate")]
	public partial class TaxFeeRate : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// event, so no new object is allocated per edit; listeners are not told which property is
		/// about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _TaxFeeID;
		
		private float _Percentage;
		
		private decimal _FixedAmount;
		
		/// <summary>
		/// Row version value filled in by the database; it is the column LINQ to SQL uses to detect
		/// conflicting updates, which is why the other columns are marked UpdateCheck.Never.
		/// </summary>
		private System.Data.Linq.Binary _DBTimeStamp;
		
		private byte _SAFTDesignationID;
		
		private System.Nullable<System.DateTime> _DateBegin;
		
		private System.Nullable<System.DateTime> _DateEnd;
		
		private System.Nullable<byte> _SAFTLocation;
		
		private string _Designation;
		
		private string _UnitDesignation;
		
		private byte _CalculationType;
		
		private System.Nullable<byte> _EDICodeType;
		
		/// <summary>
		/// Child collections, each wired in the constructor to the attach/detach method of the same
		/// name further down.
		/// </summary>
		private EntitySet<ArticlePurchaseTaxFee> _ArticlePurchaseTaxFees;
		
		private EntitySet<ArticleSaleTaxFee> _ArticleSaleTaxFees;
		
		private EntitySet<DocumentTypeAccount> _DocumentTypeAccounts;
		
		private EntitySet<FamilyTaxFee> _FamilyTaxFees;
		
		private EntitySet<ServiceZoneHandlingShippingTaxRate> _ServiceZoneHandlingShippingTaxRates;
		
		private EntitySet<TaxesOnFee> _TaxesOnFees;
		
		/// <summary>
		/// Lazily loaded parent; TaxFeeID holds the raw key of the same parent and must match it.
		/// </summary>
		private EntityRef<TaxFee> _TaxFee;

		#region Extensibility Method Declarations
		/// <summary>
		/// Hooks for another part of this partial class; a partial method with no implementing
		/// declaration is dropped together with every call to it.
		/// </summary>
		partial void OnCreated();
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		partial void OnTaxFeeIDChanging(int value);
		partial void OnTaxFeeIDChanged();
		partial void OnPercentageChanging(float value);
		partial void OnPercentageChanged();
		partial void OnFixedAmountChanging(decimal value);
		partial void OnFixedAmountChanged();
		partial void OnDBTimeStampChanging(System.Data.Linq.Binary value);
		partial void OnDBTimeStampChanged();
		partial void OnSAFTDesignationIDChanging(byte value);
		partial void OnSAFTDesignationIDChanged();
		partial void OnDateBeginChanging(System.Nullable<System.DateTime> value);
		partial void OnDateBeginChanged();
		partial void OnDateEndChanging(System.Nullable<System.DateTime> value);
		partial void OnDateEndChanged();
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
		/// Each EntitySet gets this object's attach and detach callbacks, so adding or removing a
		/// child also sets or clears that child's TaxFeeRate. OnCreated runs last so any hook code
		/// sees the collections already built.
		/// </summary>
		public TaxFeeRate()
		{
			this._ArticlePurchaseTaxFees = new EntitySet<ArticlePurchaseTaxFee>(new Action<ArticlePurchaseTaxFee>(this.attach_ArticlePurchaseTaxFees), new Action<ArticlePurchaseTaxFee>(this.detach_ArticlePurchaseTaxFees));
			this._ArticleSaleTaxFees = new EntitySet<ArticleSaleTaxFee>(new Action<ArticleSaleTaxFee>(this.attach_ArticleSaleTaxFees), new Action<ArticleSaleTaxFee>(this.detach_ArticleSaleTaxFees));
			this._DocumentTypeAccounts = new EntitySet<DocumentTypeAccount>(new Action<DocumentTypeAccount>(this.attach_DocumentTypeAccounts), new Action<DocumentTypeAccount>(this.detach_DocumentTypeAccounts));
			this._FamilyTaxFees = new EntitySet<FamilyTaxFee>(new Action<FamilyTaxFee>(this.attach_FamilyTaxFees), new Action<FamilyTaxFee>(this.detach_FamilyTaxFees));
			this._ServiceZoneHandlingShippingTaxRates = new EntitySet<ServiceZoneHandlingShippingTaxRate>(new Action<ServiceZoneHandlingShippingTaxRate>(this.attach_ServiceZoneHandlingShippingTaxRates), new Action<ServiceZoneHandlingShippingTaxRate>(this.detach_ServiceZoneHandlingShippingTaxRates));
			this._TaxesOnFees = new EntitySet<TaxesOnFee>(new Action<TaxesOnFee>(this.attach_TaxesOnFees), new Action<TaxesOnFee>(this.detach_TaxesOnFees));
			this._TaxFee = default(EntityRef<TaxFee>);
			OnCreated();
		}
		
		/// <summary>
		/// Identity column: the database assigns the value and AutoSync.OnInsert reads it back into
		/// _ID after the insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				// Assigning the current value is a no-op: no hooks run and no events are raised.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxFeeID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					// When the TaxFee reference has been loaded or assigned, changing only the key
					// would leave key and reference disagreeing, so this throws
					// ForeignKeyReferenceAlreadyHasValueException; change the TaxFee property
					// instead.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Percentage", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
		
		/// <summary>
		/// Decimal(18,6) keeps six digits after the point, so a value such as 12.345678 round-trips
		/// but 12.3456789 is rounded by the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FixedAmount", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
		
		/// <summary>
		/// IsVersion marks this as the concurrency token, and AutoSync.Always reloads it after
		/// every insert and update so the next update compares against the current row version.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DBTimeStamp", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary DBTimeStamp
		{
			get
			{
				return this._DBTimeStamp;
			}
			set
			{
				if ((this._DBTimeStamp != value))
				{
					this.OnDBTimeStampChanging(value);
					this.SendPropertyChanging();
					this._DBTimeStamp = value;
					this.SendPropertyChanged("DBTimeStamp");
					this.OnDBTimeStampChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFTDesignationID", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
		
		/// <summary>
		/// Nullable comparison: changing from null to a date, or from a date to null, counts as a
		/// change and raises the events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateBegin", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DateBegin
		{
			get
			{
				return this._DateBegin;
			}
			set
			{
				if ((this._DateBegin != value))
				{
					this.OnDateBeginChanging(value);
					this.SendPropertyChanging();
					this._DateBegin = value;
					this.SendPropertyChanged("DateBegin");
					this.OnDateBeginChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateEnd", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DateEnd
		{
			get
			{
				return this._DateEnd;
			}
			set
			{
				if ((this._DateEnd != value))
				{
					this.OnDateEndChanging(value);
					this.SendPropertyChanging();
					this._DateEnd = value;
					this.SendPropertyChanged("DateEnd");
					this.OnDateEndChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFTLocation", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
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
		
		/// <summary>
		/// Column allows null and up to 30 characters; the setter itself checks neither, so a
		/// longer string fails only when the database receives it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(30)", UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitDesignation", DbType="NVarChar(10)", UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CalculationType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EDICodeType", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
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
		/// Children are matched by their TaxFeeRateID against this ID. The setter calls Assign,
		/// which replaces the contents of the existing set rather than the set itself, so the
		/// attach/detach callbacks still run for each item.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxFeeRate_ArticlePurchaseTaxFee", Storage="_ArticlePurchaseTaxFees", ThisKey="ID", OtherKey="TaxFeeRateID")]
		public EntitySet<ArticlePurchaseTaxFee> ArticlePurchaseTaxFees
		{
			get
			{
				return this._ArticlePurchaseTaxFees;
			}
			set
			{
				this._ArticlePurchaseTaxFees.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxFeeRate_ArticleSaleTaxFee", Storage="_ArticleSaleTaxFees", ThisKey="ID", OtherKey="TaxFeeRateID")]
		public EntitySet<ArticleSaleTaxFee> ArticleSaleTaxFees
		{
			get
			{
				return this._ArticleSaleTaxFees;
			}
			set
			{
				this._ArticleSaleTaxFees.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxFeeRate_DocumentTypeAccount", Storage="_DocumentTypeAccounts", ThisKey="ID", OtherKey="TaxFeeRateID")]
		public EntitySet<DocumentTypeAccount> DocumentTypeAccounts
		{
			get
			{
				return this._DocumentTypeAccounts;
			}
			set
			{
				this._DocumentTypeAccounts.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxFeeRate_FamilyTaxFee", Storage="_FamilyTaxFees", ThisKey="ID", OtherKey="TaxFeeRateID")]
		public EntitySet<FamilyTaxFee> FamilyTaxFees
		{
			get
			{
				return this._FamilyTaxFees;
			}
			set
			{
				this._FamilyTaxFees.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxFeeRate_ServiceZoneHandlingShippingTaxRate", Storage="_ServiceZoneHandlingShippingTaxRates", ThisKey="ID", OtherKey="TaxFeeRateID")]
		public EntitySet<ServiceZoneHandlingShippingTaxRate> ServiceZoneHandlingShippingTaxRates
		{
			get
			{
				return this._ServiceZoneHandlingShippingTaxRates;
			}
			set
			{
				this._ServiceZoneHandlingShippingTaxRates.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxFeeRate_TaxesOnFee", Storage="_TaxesOnFees", ThisKey="ID", OtherKey="TaxFeeRateID")]
		public EntitySet<TaxesOnFee> TaxesOnFees
		{
			get
			{
				return this._TaxesOnFees;
			}
			set
			{
				this._TaxesOnFees.Assign(value);
			}
		}
		
		/// <summary>
		/// DeleteOnNull means that setting this reference to null marks the row for deletion at the
		/// next SubmitChanges instead of leaving an orphan; DeleteRule records the database's
		/// cascade rule.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxFee_TaxFeeRate", Storage="_TaxFee", ThisKey="TaxFeeID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public TaxFee TaxFee
		{
			get
			{
				return this._TaxFee.Entity;
			}
			set
			{
				TaxFee previousValue = this._TaxFee.Entity;
				// Also runs when the value is unchanged but the reference has never been loaded or
				// assigned, so even a first assignment of null marks it as assigned.
				if (((previousValue != value) 
							|| (this._TaxFee.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The reference is cleared before the row leaves the old parent's TaxFeeRates,
					// so any re-entry into this setter while that collection updates finds no
					// previous parent.
					if ((previousValue != null))
					{
						this._TaxFee.Entity = null;
						previousValue.TaxFeeRates.Remove(this);
					}
					this._TaxFee.Entity = value;
					if ((value != null))
					{
						value.TaxFeeRates.Add(this);
						// The key field is written directly because the TaxFeeID setter would now
						// throw, the reference being assigned. Assigning a TaxFee whose ID is 7
						// sets TaxFeeID to 7; assigning null sets it to 0.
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
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a subclass can change how notification is raised; with no subscribers nothing
		/// happens.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new args object is built for each call because it carries the name of the property
		/// that changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the EntitySet when a child is added: this object's change is announced first,
		/// then the child is pointed back at this rate.
		/// </summary>
		private void attach_ArticlePurchaseTaxFees(ArticlePurchaseTaxFee entity)
		{
			this.SendPropertyChanging();
			entity.TaxFeeRate = this;
		}
		
		/// <summary>
		/// Called by the EntitySet when a child is removed; the child's TaxFeeRate is set to null.
		/// </summary>
		private void detach_ArticlePurchaseTaxFees(ArticlePurchaseTaxFee entity)
		{
			this.SendPropertyChanging();
			entity.TaxFeeRate = null;
		}
		
		private void attach_ArticleSaleTaxFees(ArticleSaleTaxFee entity)
		{
			this.SendPropertyChanging();
			entity.TaxFeeRate = this;
		}
		
		private void detach_ArticleSaleTaxFees(ArticleSaleTaxFee entity)
		{
			this.SendPropertyChanging();
			entity.TaxFeeRate = null;
		}
		
		private void attach_DocumentTypeAccounts(DocumentTypeAccount entity)
		{
			this.SendPropertyChanging();
			entity.TaxFeeRate = this;
		}
		
		private void detach_DocumentTypeAccounts(DocumentTypeAccount entity)
		{
			this.SendPropertyChanging();
			entity.TaxFeeRate = null;
		}
		
		private void attach_FamilyTaxFees(FamilyTaxFee entity)
		{
			this.SendPropertyChanging();
			entity.TaxFeeRate = this;
		}
		
		private void detach_FamilyTaxFees(FamilyTaxFee entity)
		{
			this.SendPropertyChanging();
			entity.TaxFeeRate = null;
		}
		
		private void attach_ServiceZoneHandlingShippingTaxRates(ServiceZoneHandlingShippingTaxRate entity)
		{
			this.SendPropertyChanging();
			entity.TaxFeeRate = this;
		}
		
		private void detach_ServiceZoneHandlingShippingTaxRates(ServiceZoneHandlingShippingTaxRate entity)
		{
			this.SendPropertyChanging();
			entity.TaxFeeRate = null;
		}
		
		/// <summary>
		/// Same pattern as the other callbacks, for the TaxesOnFees collection.
		/// </summary>
		private void attach_TaxesOnFees(TaxesOnFee entity)
		{
			this.SendPropertyChanging();
			entity.TaxFeeRate = this;
		}
		
		private void detach_TaxesOnFees(TaxesOnFee entity)
		{
			this.SendPropertyChanging();
			entity.TaxFeeRate = null;
		}
	}
}
