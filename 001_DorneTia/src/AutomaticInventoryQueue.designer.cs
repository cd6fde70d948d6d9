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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AutomaticInventoryQueue")]
	public partial class AutomaticInventoryQueue : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _WarehouseID;
		
		private byte _Status;
		
		private System.DateTime _ScheduledStartDate;
		
		private System.Nullable<int> _InventoryHeaderID;
		
		private System.Nullable<System.DateTime> _RealStartDate;
		
		private System.Nullable<System.DateTime> _LastActivityDate;
		
		private decimal _Completed;
		
		private EntityRef<InventoryHeader> _InventoryHeader;
		
		private EntityRef<Warehouse> _Warehouse;
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		partial void OnWarehouseIDChanging(int value);
		partial void OnWarehouseIDChanged();
		partial void OnStatusChanging(byte value);
		partial void OnStatusChanged();
		partial void OnScheduledStartDateChanging(System.DateTime value);
		partial void OnScheduledStartDateChanged();
		partial void OnInventoryHeaderIDChanging(System.Nullable<int> value);
		partial void OnInventoryHeaderIDChanged();
		partial void OnRealStartDateChanging(System.Nullable<System.DateTime> value);
		partial void OnRealStartDateChanged();
		partial void OnLastActivityDateChanging(System.Nullable<System.DateTime> value);
		partial void OnLastActivityDateChanged();
		partial void OnCompletedChanging(decimal value);
		partial void OnCompletedChanged();
		#endregion
		
		public AutomaticInventoryQueue()
		{
			this._InventoryHeader = default(EntityRef<InventoryHeader>);
			this._Warehouse = default(EntityRef<Warehouse>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarehouseID", DbType="Int NOT NULL")]
		public int WarehouseID
		{
			get
			{
				return this._WarehouseID;
			}
			set
			{
				if ((this._WarehouseID != value))
				{
					if (this._Warehouse.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnWarehouseIDChanging(value);
					this.SendPropertyChanging();
					this._WarehouseID = value;
					this.SendPropertyChanged("WarehouseID");
					this.OnWarehouseIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Status", DbType="TinyInt NOT NULL")]
		public byte Status
		{
			get
			{
				return this._Status;
			}
			set
			{
				if ((this._Status != value))
				{
					this.OnStatusChanging(value);
					this.SendPropertyChanging();
					this._Status = value;
					this.SendPropertyChanged("Status");
					this.OnStatusChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScheduledStartDate", DbType="DateTime NOT NULL")]
		public System.DateTime ScheduledStartDate
		{
			get
			{
				return this._ScheduledStartDate;
			}
			set
			{
				if ((this._ScheduledStartDate != value))
				{
					this.OnScheduledStartDateChanging(value);
					this.SendPropertyChanging();
					this._ScheduledStartDate = value;
					this.SendPropertyChanged("ScheduledStartDate");
					this.OnScheduledStartDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InventoryHeaderID", DbType="Int")]
		public System.Nullable<int> InventoryHeaderID
		{
			get
			{
				return this._InventoryHeaderID;
			}
			set
			{
				if ((this._InventoryHeaderID != value))
				{
					if (this._InventoryHeader.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnInventoryHeaderIDChanging(value);
					this.SendPropertyChanging();
					this._InventoryHeaderID = value;
					this.SendPropertyChanged("InventoryHeaderID");
					this.OnInventoryHeaderIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RealStartDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> RealStartDate
		{
			get
			{
				return this._RealStartDate;
			}
			set
			{
				if ((this._RealStartDate != value))
				{
					this.OnRealStartDateChanging(value);
					this.SendPropertyChanging();
					this._RealStartDate = value;
					this.SendPropertyChanged("RealStartDate");
					this.OnRealStartDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastActivityDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> LastActivityDate
		{
			get
			{
				return this._LastActivityDate;
			}
			set
			{
				if ((this._LastActivityDate != value))
				{
					this.OnLastActivityDateChanging(value);
					this.SendPropertyChanging();
					this._LastActivityDate = value;
					this.SendPropertyChanged("LastActivityDate");
					this.OnLastActivityDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Completed", DbType="Decimal(5,2) NOT NULL")]
		public decimal Completed
		{
			get
			{
				return this._Completed;
			}
			set
			{
				if ((this._Completed != value))
				{
					this.OnCompletedChanging(value);
					this.SendPropertyChanging();
					this._Completed = value;
					this.SendPropertyChanged("Completed");
					this.OnCompletedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="InventoryHeader_AutomaticInventoryQueue", Storage="_InventoryHeader", ThisKey="InventoryHeaderID", OtherKey="ID", IsForeignKey=true)]
		public InventoryHeader InventoryHeader
		{
			get
			{
				return this._InventoryHeader.Entity;
			}
			set
			{
				InventoryHeader previousValue = this._InventoryHeader.Entity;
				if (((previousValue != value) 
							|| (this._InventoryHeader.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._InventoryHeader.Entity = null;
						previousValue.AutomaticInventoryQueues.Remove(this);
					}
					this._InventoryHeader.Entity = value;
					if ((value != null))
					{
						value.AutomaticInventoryQueues.Add(this);
						this._InventoryHeaderID = value.ID;
					}
					else
					{
						this._InventoryHeaderID = default(Nullable<int>);
					}
					this.SendPropertyChanged("InventoryHeader");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Warehouse_AutomaticInventoryQueue", Storage="_Warehouse", ThisKey="WarehouseID", OtherKey="ID", IsForeignKey=true)]
		public Warehouse Warehouse
		{
			get
			{
				return this._Warehouse.Entity;
			}
			set
			{
				Warehouse previousValue = this._Warehouse.Entity;
				if (((previousValue != value) 
							|| (this._Warehouse.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Warehouse.Entity = null;
						previousValue.AutomaticInventoryQueues.Remove(this);
					}
					this._Warehouse.Entity = value;
					if ((value != null))
					{
						value.AutomaticInventoryQueues.Add(this);
						this._WarehouseID = value.ID;
					}
					else
					{
						this._WarehouseID = default(int);
					}
					this.SendPropertyChanged("Warehouse");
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
