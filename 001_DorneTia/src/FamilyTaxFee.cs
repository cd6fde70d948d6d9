/*
 * Maps one row of dbo.FamilyTaxFee, which links a Family and a TaxFeeRate through required
 * foreign-key IDs and also holds two byte values and a rowversion stamp. Each foreign key is kept
 * in step with an EntityRef. Assigning the Family or TaxFeeRate reference rewrites the matching ID
 * and moves this object between the parents' FamilyTaxFees collections. Setting an ID directly is
 * refused once its reference has been loaded or assigned.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.FamilyTaxFee")]
	public partial class FamilyTaxFee : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _FamilyID;
		
		private int _TaxFeeRateID;
		
		private byte _AppliesTo;
		
		private System.Data.Linq.Binary _DBTimeStamp;
		
		private byte _TaxUse;
		
		private EntityRef<Family> _Family;
		
		private EntityRef<TaxFeeRate> _TaxFeeRate;
		
		public FamilyTaxFee()
		{
			// Default EntityRef structs start with no loaded or assigned value, so the ID setters
			// accept writes until a reference is touched.
			this._Family = default(EntityRef<Family>);
			this._TaxFeeRate = default(EntityRef<TaxFeeRate>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FamilyID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int FamilyID
		{
			get
			{
				return this._FamilyID;
			}
			set
			{
				if ((this._FamilyID != value))
				{
					// Once the Family reference is loaded or assigned, changing only the ID would
					// leave the two disagreeing, so the setter throws and the change has to go
					// through the Family property.
					if (this._Family.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._FamilyID = value;
					this.SendPropertyChanged("FamilyID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxFeeRateID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int TaxFeeRateID
		{
			get
			{
				return this._TaxFeeRateID;
			}
			set
			{
				if ((this._TaxFeeRateID != value))
				{
					if (this._TaxFeeRate.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TaxFeeRateID = value;
					this.SendPropertyChanged("TaxFeeRateID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AppliesTo", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte AppliesTo
		{
			get
			{
				return this._AppliesTo;
			}
			set
			{
				if ((this._AppliesTo != value))
				{
					this.SendPropertyChanging();
					this._AppliesTo = value;
					this.SendPropertyChanged("AppliesTo");
				}
			}
		}
		
		/// <summary>
		/// The database generates this rowversion, and AutoSync.Always reads it back after every
		/// insert and update. IsVersion makes LINQ to SQL use it as the row's optimistic
		/// concurrency token.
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
					this.SendPropertyChanging();
					this._DBTimeStamp = value;
					this.SendPropertyChanged("DBTimeStamp");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxUse", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte TaxUse
		{
			get
			{
				return this._TaxUse;
			}
			set
			{
				if ((this._TaxUse != value))
				{
					this.SendPropertyChanging();
					this._TaxUse = value;
					this.SendPropertyChanged("TaxUse");
				}
			}
		}
		
		/// <summary>
		/// Because of DeleteOnNull, setting Family to null and submitting deletes this row instead
		/// of leaving it without a parent.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Family_FamilyTaxFee", Storage="_Family", ThisKey="FamilyID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Family Family
		{
			get
			{
				return this._Family.Entity;
			}
			set
			{
				Family previousValue = this._Family.Entity;
				// The second test lets the first assignment through even when both sides are null,
				// so the reference becomes marked as assigned.
				if (((previousValue != value) 
							|| (this._Family.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old parent's collection is told, so
						// a call back into this setter from that collection finds no change to
						// make and does not recurse.
						this._Family.Entity = null;
						previousValue.FamilyTaxFees.Remove(this);
					}
					this._Family.Entity = value;
					if ((value != null))
					{
						value.FamilyTaxFees.Add(this);
						// The field is written, not the property, because the FamilyID setter's
						// guard would throw now that the reference is assigned.
						this._FamilyID = value.ID;
					}
					else
					{
						// With no parent, the key falls back to 0.
						this._FamilyID = default(int);
					}
					this.SendPropertyChanged("Family");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxFeeRate_FamilyTaxFee", Storage="_TaxFeeRate", ThisKey="TaxFeeRateID", OtherKey="ID", IsForeignKey=true)]
		public TaxFeeRate TaxFeeRate
		{
			get
			{
				return this._TaxFeeRate.Entity;
			}
			set
			{
				TaxFeeRate previousValue = this._TaxFeeRate.Entity;
				if (((previousValue != value) 
							|| (this._TaxFeeRate.HasLoadedOrAssignedValue == false)))
				{
					// Example: moving from rate A to rate B removes this object from
					// A.FamilyTaxFees, adds it to B.FamilyTaxFees and sets TaxFeeRateID to B.ID.
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TaxFeeRate.Entity = null;
						previousValue.FamilyTaxFees.Remove(this);
					}
					this._TaxFeeRate.Entity = value;
					if ((value != null))
					{
						value.FamilyTaxFees.Add(this);
						this._TaxFeeRateID = value.ID;
					}
					else
					{
						// With no rate assigned, the key falls back to 0.
						this._TaxFeeRateID = default(int);
					}
					this.SendPropertyChanged("TaxFeeRate");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
