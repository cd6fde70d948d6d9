/*
 * Maps the dbo.TaxesOnFee table, whose rows link one TaxFee to one TaxFeeRate through two integer
 * foreign keys. Each key has a matching EntityRef. Assigning a reference moves this row between
 * the parents' TaxesOnFees collections and copies the parent's ID into the key. Writing a key
 * directly is refused once its reference has been loaded or assigned. Every setter raises
 * PropertyChanging before it changes anything and PropertyChanged after.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TaxesOnFee")]
	public partial class TaxesOnFee : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _TaxFeeID;
		
		private int _TaxFeeRateID;

		private EntityRef<TaxFee> _TaxFee;

		private EntityRef<TaxFeeRate> _TaxFeeRate;

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		partial void OnTaxFeeIDChanging(int value);
		partial void OnTaxFeeIDChanged();
		partial void OnTaxFeeRateIDChanging(int value);
		partial void OnTaxFeeRateIDChanged();
		#endregion

		public TaxesOnFee()
		{
			// A default EntityRef is empty and unloaded, so HasLoadedOrAssignedValue stays false
			// until a reference is assigned or loaded.
			this._TaxFee = default(EntityRef<TaxFee>);
			this._TaxFeeRate = default(EntityRef<TaxFeeRate>);
			OnCreated();
		}
		
		/// <summary>
		/// No UpdateCheck is given and the table has no version column, so this class's columns are
		/// compared with their original values when an update is checked for conflicts.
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
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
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
					// Once the TaxFee reference is loaded or assigned, changing the raw key would
					// disagree with it, so the setter throws; change the TaxFee property instead.
					if (this._TaxFee.HasLoadedOrAssignedValue)
					{
						throw new global::System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnTaxFeeIDChanging(value);
					this.SendPropertyChanging();
					this._TaxFeeID = value;
					this.SendPropertyChanged("TaxFeeID");
					this.OnTaxFeeIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxFeeRateID", DbType="Int NOT NULL")]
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
						throw new global::System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnTaxFeeRateIDChanging(value);
					this.SendPropertyChanging();
					this._TaxFeeRateID = value;
					this.SendPropertyChanged("TaxFeeRateID");
					this.OnTaxFeeRateIDChanged();
				}
			}
		}

		/// <summary>
		/// DeleteOnNull means that setting TaxFee to null schedules this row for deletion on submit
		/// instead of saving it with a key of 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxFee_TaxesOnFee", Storage="_TaxFee", ThisKey="TaxFeeID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public TaxFee TaxFee
		{
			get
			{
				return this._TaxFee.Entity;
			}
			set
			{
				TaxFee previousValue = this._TaxFee.Entity;
				// The second test lets the first assignment go ahead even when both the old and
				// the new value are null, which marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._TaxFee.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so if removal from the old
						// parent's collection assigns null back to this property, the setter finds
						// nothing to change and does not recurse.
						this._TaxFee.Entity = null;
						previousValue.TaxesOnFees.Remove(this);
					}
					this._TaxFee.Entity = value;
					if ((value != null))
					{
						value.TaxesOnFees.Add(this);
						// Copies the parent's key; for example, a TaxFee with ID 7 sets _TaxFeeID
						// to 7.
						this._TaxFeeID = value.ID;
					}
					else
					{
						// Writes the field directly, because the TaxFeeID setter would throw now
						// that the reference counts as assigned.
						this._TaxFeeID = default(int);
					}
					this.SendPropertyChanged("TaxFee");
				}
			}
		}
		
		/// <summary>
		/// Has no DeleteOnNull, so clearing this reference only resets TaxFeeRateID to 0 and does
		/// not schedule this row for deletion.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxFeeRate_TaxesOnFee", Storage="_TaxFeeRate", ThisKey="TaxFeeRateID", OtherKey="ID", IsForeignKey=true)]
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
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TaxFeeRate.Entity = null;
						previousValue.TaxesOnFees.Remove(this);
					}
					this._TaxFeeRate.Entity = value;
					if ((value != null))
					{
						value.TaxesOnFees.Add(this);
						this._TaxFeeRateID = value.ID;
					}
					else
					{
						this._TaxFeeRateID = default(int);
					}
					this.SendPropertyChanged("TaxFeeRate");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Same notification pattern as TaxExemptionReason: one shared argument object with an
		/// empty name.
		/// </summary>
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
