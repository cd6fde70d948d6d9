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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AutomaticInventory")]
	public partial class AutomaticInventory : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private bool _IsActive;
		
		private byte _ProcessDayType;
		
		private byte _ProcessDayOfMonth;
		
		private byte _ProcessHour;
		
		private byte _ProcessMinutes;
		
		private byte _CreateDayType;
		
		private byte _CreateDayOfMonth;
		
		private byte _CreateHour;
		
		private byte _CreateMinutes;
		
		private int _UserAccountID;
		
		private bool _SetStockToZero;
		
		private byte _AutomaticInventoryType;
		
		private byte _CreateMonth;
		
		private byte _ProcessMonth;
		
		private EntityRef<UserAccount> _UserAccount;
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		partial void OnIsActiveChanging(bool value);
		partial void OnIsActiveChanged();
		partial void OnProcessDayTypeChanging(byte value);
		partial void OnProcessDayTypeChanged();
		partial void OnProcessDayOfMonthChanging(byte value);
		partial void OnProcessDayOfMonthChanged();
		partial void OnProcessHourChanging(byte value);
		partial void OnProcessHourChanged();
		partial void OnProcessMinutesChanging(byte value);
		partial void OnProcessMinutesChanged();
		partial void OnCreateDayTypeChanging(byte value);
		partial void OnCreateDayTypeChanged();
		partial void OnCreateDayOfMonthChanging(byte value);
		partial void OnCreateDayOfMonthChanged();
		partial void OnCreateHourChanging(byte value);
		partial void OnCreateHourChanged();
		partial void OnCreateMinutesChanging(byte value);
		partial void OnCreateMinutesChanged();
		partial void OnUserAccountIDChanging(int value);
		partial void OnUserAccountIDChanged();
		partial void OnSetStockToZeroChanging(bool value);
		partial void OnSetStockToZeroChanged();
		partial void OnAutomaticInventoryTypeChanging(byte value);
		partial void OnAutomaticInventoryTypeChanged();
		partial void OnCreateMonthChanging(byte value);
		partial void OnCreateMonthChanged();
		partial void OnProcessMonthChanging(byte value);
		partial void OnProcessMonthChanged();
		#endregion
		
		public AutomaticInventory()
		{
			this._UserAccount = default(EntityRef<UserAccount>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsActive", DbType="Bit NOT NULL")]
		public bool IsActive
		{
			get
			{
				return this._IsActive;
			}
			set
			{
				if ((this._IsActive != value))
				{
					this.OnIsActiveChanging(value);
					this.SendPropertyChanging();
					this._IsActive = value;
					this.SendPropertyChanged("IsActive");
					this.OnIsActiveChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProcessDayType", DbType="TinyInt NOT NULL")]
		public byte ProcessDayType
		{
			get
			{
				return this._ProcessDayType;
			}
			set
			{
				if ((this._ProcessDayType != value))
				{
					this.OnProcessDayTypeChanging(value);
					this.SendPropertyChanging();
					this._ProcessDayType = value;
					this.SendPropertyChanged("ProcessDayType");
					this.OnProcessDayTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProcessDayOfMonth", DbType="TinyInt NOT NULL")]
		public byte ProcessDayOfMonth
		{
			get
			{
				return this._ProcessDayOfMonth;
			}
			set
			{
				if ((this._ProcessDayOfMonth != value))
				{
					this.OnProcessDayOfMonthChanging(value);
					this.SendPropertyChanging();
					this._ProcessDayOfMonth = value;
					this.SendPropertyChanged("ProcessDayOfMonth");
					this.OnProcessDayOfMonthChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProcessHour", DbType="TinyInt NOT NULL")]
		public byte ProcessHour
		{
			get
			{
				return this._ProcessHour;
			}
			set
			{
				if ((this._ProcessHour != value))
				{
					this.OnProcessHourChanging(value);
					this.SendPropertyChanging();
					this._ProcessHour = value;
					this.SendPropertyChanged("ProcessHour");
					this.OnProcessHourChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProcessMinutes", DbType="TinyInt NOT NULL")]
		public byte ProcessMinutes
		{
			get
			{
				return this._ProcessMinutes;
			}
			set
			{
				if ((this._ProcessMinutes != value))
				{
					this.OnProcessMinutesChanging(value);
					this.SendPropertyChanging();
					this._ProcessMinutes = value;
					this.SendPropertyChanged("ProcessMinutes");
					this.OnProcessMinutesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateDayType", DbType="TinyInt NOT NULL")]
		public byte CreateDayType
		{
			get
			{
				return this._CreateDayType;
			}
			set
			{
				if ((this._CreateDayType != value))
				{
					this.OnCreateDayTypeChanging(value);
					this.SendPropertyChanging();
					this._CreateDayType = value;
					this.SendPropertyChanged("CreateDayType");
					this.OnCreateDayTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateDayOfMonth", DbType="TinyInt NOT NULL")]
		public byte CreateDayOfMonth
		{
			get
			{
				return this._CreateDayOfMonth;
			}
			set
			{
				if ((this._CreateDayOfMonth != value))
				{
					this.OnCreateDayOfMonthChanging(value);
					this.SendPropertyChanging();
					this._CreateDayOfMonth = value;
					this.SendPropertyChanged("CreateDayOfMonth");
					this.OnCreateDayOfMonthChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateHour", DbType="TinyInt NOT NULL")]
		public byte CreateHour
		{
			get
			{
				return this._CreateHour;
			}
			set
			{
				if ((this._CreateHour != value))
				{
					this.OnCreateHourChanging(value);
					this.SendPropertyChanging();
					this._CreateHour = value;
					this.SendPropertyChanged("CreateHour");
					this.OnCreateHourChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateMinutes", DbType="TinyInt NOT NULL")]
		public byte CreateMinutes
		{
			get
			{
				return this._CreateMinutes;
			}
			set
			{
				if ((this._CreateMinutes != value))
				{
					this.OnCreateMinutesChanging(value);
					this.SendPropertyChanging();
					this._CreateMinutes = value;
					this.SendPropertyChanged("CreateMinutes");
					this.OnCreateMinutesChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SetStockToZero", DbType="Bit NOT NULL")]
		public bool SetStockToZero
		{
			get
			{
				return this._SetStockToZero;
			}
			set
			{
				if ((this._SetStockToZero != value))
				{
					this.OnSetStockToZeroChanging(value);
					this.SendPropertyChanging();
					this._SetStockToZero = value;
					this.SendPropertyChanged("SetStockToZero");
					this.OnSetStockToZeroChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AutomaticInventoryType", DbType="TinyInt NOT NULL")]
		public byte AutomaticInventoryType
		{
			get
			{
				return this._AutomaticInventoryType;
			}
			set
			{
				if ((this._AutomaticInventoryType != value))
				{
					this.OnAutomaticInventoryTypeChanging(value);
					this.SendPropertyChanging();
					this._AutomaticInventoryType = value;
					this.SendPropertyChanged("AutomaticInventoryType");
					this.OnAutomaticInventoryTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateMonth", DbType="TinyInt NOT NULL")]
		public byte CreateMonth
		{
			get
			{
				return this._CreateMonth;
			}
			set
			{
				if ((this._CreateMonth != value))
				{
					this.OnCreateMonthChanging(value);
					this.SendPropertyChanging();
					this._CreateMonth = value;
					this.SendPropertyChanged("CreateMonth");
					this.OnCreateMonthChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProcessMonth", DbType="TinyInt NOT NULL")]
		public byte ProcessMonth
		{
			get
			{
				return this._ProcessMonth;
			}
			set
			{
				if ((this._ProcessMonth != value))
				{
					this.OnProcessMonthChanging(value);
					this.SendPropertyChanging();
					this._ProcessMonth = value;
					this.SendPropertyChanged("ProcessMonth");
					this.OnProcessMonthChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_AutomaticInventory", Storage="_UserAccount", ThisKey="UserAccountID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.AutomaticInventories.Remove(this);
					}
					this._UserAccount.Entity = value;
					if ((value != null))
					{
						value.AutomaticInventories.Add(this);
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
#pragma warning restore 1591
