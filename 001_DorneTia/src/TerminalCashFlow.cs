/*
 * Maps each row of the dbo.TerminalCashFlow table, a dated amount with a required description, to
 * an object LINQ to SQL can track and save. Column setters follow the compare, hook, notify,
 * store, notify, hook sequence so a DataContext sees each edit. Two required foreign keys, to a
 * terminal configuration and to a user account, are each kept in step with a lazily loaded
 * reference and with that parent's TerminalCashFlows collection. No column sets UpdateCheck, so
 * LINQ to SQL's default applies and the original values of the columns are checked for conflicts
 * when an update is saved.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TerminalCashFlow")]
	public partial class TerminalCashFlow : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared args with an empty property name, reused for every PropertyChanging event.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _TerminalConfigurationID;
		
		private System.DateTime _Date;
		
		private int _UserAccountID;
		
		private decimal _Value;
		
		private string _Description;
		
		/// <summary>
		/// Both keys are NOT NULL, so a new row needs both references, or both ID values, set
		/// before it is saved.
		/// </summary>
		private EntityRef<TerminalConfiguration> _TerminalConfiguration;
		
		private EntityRef<UserAccount> _UserAccount;

		#region Extensibility Method Declarations
		partial void OnCreated();
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		partial void OnTerminalConfigurationIDChanging(int value);
		partial void OnTerminalConfigurationIDChanged();
		partial void OnDateChanging(System.DateTime value);
		partial void OnDateChanged();
		partial void OnUserAccountIDChanging(int value);
		partial void OnUserAccountIDChanged();
		partial void OnValueChanging(decimal value);
		partial void OnValueChanged();
		partial void OnDescriptionChanging(string value);
		partial void OnDescriptionChanged();
		#endregion

		/// <summary>
		/// Only the two references need setting up; this entity owns no child collections.
		/// OnCreated runs after them.
		/// </summary>
		public TerminalCashFlow()
		{
			this._TerminalConfiguration = default(EntityRef<TerminalConfiguration>);
			this._UserAccount = default(EntityRef<UserAccount>);
			OnCreated();
		}
		
		/// <summary>
		/// Identity column; AutoSync.OnInsert copies the database-assigned value back after insert.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TerminalConfigurationID", DbType="Int NOT NULL")]
		public int TerminalConfigurationID
		{
			get
			{
				return this._TerminalConfigurationID;
			}
			set
			{
				if ((this._TerminalConfigurationID != value))
				{
					// Once the reference is loaded or assigned the key may only change through the
					// TerminalConfiguration property; otherwise this throws.
					if (this._TerminalConfiguration.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnTerminalConfigurationIDChanging(value);
					this.SendPropertyChanging();
					this._TerminalConfigurationID = value;
					this.SendPropertyChanged("TerminalConfigurationID");
					this.OnTerminalConfigurationIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date", DbType="DateTime NOT NULL")]
		public System.DateTime Date
		{
			get
			{
				return this._Date;
			}
			set
			{
				if ((this._Date != value))
				{
					this.OnDateChanging(value);
					this.SendPropertyChanging();
					this._Date = value;
					this.SendPropertyChanged("Date");
					this.OnDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserAccountID", DbType="Int NOT NULL")]
		public int UserAccountID
		{
			get
			{
				return this._UserAccountID;
			}
			set
			{
				if ((this._UserAccountID != value))
				{
					// Same guard as TerminalConfigurationID, here against the loaded or assigned
					// UserAccount.
					if (this._UserAccount.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnUserAccountIDChanging(value);
					this.SendPropertyChanging();
					this._UserAccountID = value;
					this.SendPropertyChanged("UserAccountID");
					this.OnUserAccountIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,6): six fractional digits are stored, so 10.1234567 is rounded by the
		/// database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Value", DbType="Decimal(18,6) NOT NULL")]
		public decimal Value
		{
			get
			{
				return this._Value;
			}
			set
			{
				if ((this._Value != value))
				{
					this.OnValueChanging(value);
					this.SendPropertyChanging();
					this._Value = value;
					this.SendPropertyChanged("Value");
					this.OnValueChanged();
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false marks the column as required; the setter still accepts null, which then
		/// fails at the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.OnDescriptionChanging(value);
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
					this.OnDescriptionChanged();
				}
			}
		}
		
		/// <summary>
		/// Unlike the TaxFee reference on tax rates, there is no DeleteOnNull here, so setting null
		/// only resets the key to 0 and leaves the row in place.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TerminalConfiguration_TerminalCashFlow", Storage="_TerminalConfiguration", ThisKey="TerminalConfigurationID", OtherKey="ID", IsForeignKey=true)]
		public TerminalConfiguration TerminalConfiguration
		{
			get
			{
				return this._TerminalConfiguration.Entity;
			}
			set
			{
				TerminalConfiguration previousValue = this._TerminalConfiguration.Entity;
				if (((previousValue != value) 
							|| (this._TerminalConfiguration.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the row is removed from the old
						// configuration's TerminalCashFlows, so a re-entry into this setter during
						// that update finds no previous parent.
						this._TerminalConfiguration.Entity = null;
						previousValue.TerminalCashFlows.Remove(this);
					}
					this._TerminalConfiguration.Entity = value;
					if ((value != null))
					{
						value.TerminalCashFlows.Add(this);
						// The key field is written directly because the TerminalConfigurationID
						// setter would throw now that the reference is assigned.
						this._TerminalConfigurationID = value.ID;
					}
					else
					{
						this._TerminalConfigurationID = default(int);
					}
					this.SendPropertyChanged("TerminalConfiguration");
				}
			}
		}
		
		/// <summary>
		/// Same synchronisation as TerminalConfiguration, between UserAccountID and the account's
		/// TerminalCashFlows collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_TerminalCashFlow", Storage="_UserAccount", ThisKey="UserAccountID", OtherKey="ID", IsForeignKey=true)]
		public UserAccount UserAccount
		{
			get
			{
				return this._UserAccount.Entity;
			}
			set
			{
				UserAccount previousValue = this._UserAccount.Entity;
				if (((previousValue != value) 
							|| (this._UserAccount.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UserAccount.Entity = null;
						previousValue.TerminalCashFlows.Remove(this);
					}
					this._UserAccount.Entity = value;
					if ((value != null))
					{
						value.TerminalCashFlows.Add(this);
						// Written to the field, not the UserAccountID property, for the same
						// reason; assigning an account with ID 3 sets the key to 3.
						this._UserAccountID = value.ID;
					}
					else
					{
						this._UserAccountID = default(int);
					}
					this.SendPropertyChanged("UserAccount");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// With no subscribers attached nothing is raised.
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
