/*
 * Maps one row of dbo.InventoryHeader to an object for LINQ to SQL and keeps it in step with its
 * related rows. Every column setter ignores an equal value; otherwise it runs its partial Changing
 * hook, raises PropertyChanging, stores the field, raises PropertyChanged and runs the Changed
 * hook, in that order. Three foreign-key columns are paired with EntityRef references. Their
 * setters copy the parent's ID into the key and move this header between the parents' collections.
 * Two EntitySet collections of child rows call back into attach and detach methods that point each
 * child at this header, and a key column can no longer be set directly once its reference has been
 * loaded or assigned.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Reflection;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.InventoryHeader")]
	public partial class InventoryHeader : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging call.
		/// Listeners therefore learn only that this object is about to change, not which member
		/// will change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Primary key. It keeps the int default of 0 on a new object unless set, until the
		/// database assigns it on insert.
		/// </summary>
		private int _ID;
		
		/// <summary>
		/// Foreign key to Warehouse.ID. Besides the WarehouseID setter, the Warehouse setter also
		/// writes this field directly.
		/// </summary>
		private int _WarehouseID;
		
		private System.DateTime _InventoryDate;
		
		private System.DateTime _ValueDate;
		
		private System.Nullable<System.DateTime> _StartDate;
		
		private System.Nullable<System.DateTime> _EndDate;
		
		private byte _Status;
		
		private bool _IsClosed;
		
		private bool _CreatedAutomatically;
		
		/// <summary>
		/// Nullable key to UserAccount.ID for the creator. The UserAccount setter keeps it in step
		/// with _UserAccount.
		/// </summary>
		private System.Nullable<int> _CreationUserAccountID;
		
		private System.Nullable<System.DateTime> _CreationDate;
		
		/// <summary>
		/// Nullable key to UserAccount.ID. The UserAccount1 setter keeps it in step with
		/// _UserAccount1.
		/// </summary>
		private System.Nullable<int> _LastChangeUserAccountID;
		
		private System.Nullable<System.DateTime> _LastChangeDate;
		
		/// <summary>
		/// Holds the rows whose InventoryHeaderID equals this ID. The constructor creates it
		/// together with its attach and detach callbacks.
		/// </summary>
		private EntitySet<AutomaticInventoryQueue> _AutomaticInventoryQueues;
		
		private EntitySet<InventoryDetail> _InventoryDetails;
		
		/// <summary>
		/// Parent reference. Its HasLoadedOrAssignedValue flag decides whether WarehouseID may
		/// still be set directly.
		/// </summary>
		private EntityRef<Warehouse> _Warehouse;
		
		private EntityRef<UserAccount> _UserAccount;
		
		/// <summary>
		/// A second reference to UserAccount, bound to LastChangeUserAccountID instead of
		/// CreationUserAccountID.
		/// </summary>
		private EntityRef<UserAccount> _UserAccount1;
		
	#region Extensibility Method Definitions
	/// <summary>
	/// A partial method with no implementing declaration is removed together with every call to it.
	/// These hooks therefore cost nothing unless another part of the class implements them.
	/// </summary>
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnWarehouseIDChanging(int value);
	partial void OnWarehouseIDChanged();
	partial void OnInventoryDateChanging(System.DateTime value);
	partial void OnInventoryDateChanged();
	partial void OnValueDateChanging(System.DateTime value);
	partial void OnValueDateChanged();
	partial void OnStartDateChanging(System.Nullable<System.DateTime> value);
	partial void OnStartDateChanged();
	partial void OnEndDateChanging(System.Nullable<System.DateTime> value);
	partial void OnEndDateChanged();
	partial void OnStatusChanging(byte value);
	partial void OnStatusChanged();
	partial void OnIsClosedChanging(bool value);
	partial void OnIsClosedChanged();
	partial void OnCreatedAutomaticallyChanging(bool value);
	partial void OnCreatedAutomaticallyChanged();
	partial void OnCreationUserAccountIDChanging(System.Nullable<int> value);
	partial void OnCreationUserAccountIDChanged();
	partial void OnCreationDateChanging(System.Nullable<System.DateTime> value);
	partial void OnCreationDateChanged();
	partial void OnLastChangeUserAccountIDChanging(System.Nullable<int> value);
	partial void OnLastChangeUserAccountIDChanged();
	partial void OnLastChangeDateChanging(System.Nullable<System.DateTime> value);
	partial void OnLastChangeDateChanged();
	#endregion
		
		/// <summary>
		/// Builds the child collections before OnCreated runs, so an implemented hook already sees
		/// usable sets. The three references start empty, neither loaded nor assigned.
		/// </summary>
		public InventoryHeader()
		{
			this._AutomaticInventoryQueues = new EntitySet<AutomaticInventoryQueue>(new Action<AutomaticInventoryQueue>(this.attach_AutomaticInventoryQueues), new Action<AutomaticInventoryQueue>(this.detach_AutomaticInventoryQueues));
			this._InventoryDetails = new EntitySet<InventoryDetail>(new Action<InventoryDetail>(this.attach_InventoryDetails), new Action<InventoryDetail>(this.detach_InventoryDetails));
			this._Warehouse = default(EntityRef<Warehouse>);
			this._UserAccount = default(EntityRef<UserAccount>);
			this._UserAccount1 = default(EntityRef<UserAccount>);
			OnCreated();
		}
		
		/// <summary>
		/// The database fills this identity column on insert. AutoSync.OnInsert then reads the new
		/// value back into _ID.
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
				// Assigning the current value does nothing: no hooks run and no events are raised.
				if ((this._ID != value))
				{
					// The Changing hook runs before PropertyChanging. If an implementation throws,
					// the field and the listeners are left untouched.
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
					// Once the Warehouse reference is loaded or assigned, the key has to be
					// changed through the Warehouse property, which updates both together. A
					// direct change here would split them, so it throws instead.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InventoryDate", DbType="DateTime NOT NULL")]
		public System.DateTime InventoryDate
		{
			get
			{
				return this._InventoryDate;
			}
			set
			{
				if ((this._InventoryDate != value))
				{
					this.OnInventoryDateChanging(value);
					this.SendPropertyChanging();
					this._InventoryDate = value;
					this.SendPropertyChanged("InventoryDate");
					this.OnInventoryDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ValueDate", DbType="DateTime NOT NULL")]
		public System.DateTime ValueDate
		{
			get
			{
				return this._ValueDate;
			}
			set
			{
				if ((this._ValueDate != value))
				{
					this.OnValueDateChanging(value);
					this.SendPropertyChanging();
					this._ValueDate = value;
					this.SendPropertyChanged("ValueDate");
					this.OnValueDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StartDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> StartDate
		{
			get
			{
				return this._StartDate;
			}
			set
			{
				if ((this._StartDate != value))
				{
					this.OnStartDateChanging(value);
					this.SendPropertyChanging();
					this._StartDate = value;
					this.SendPropertyChanged("StartDate");
					this.OnStartDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> EndDate
		{
			get
			{
				return this._EndDate;
			}
			set
			{
				if ((this._EndDate != value))
				{
					this.OnEndDateChanging(value);
					this.SendPropertyChanging();
					this._EndDate = value;
					this.SendPropertyChanged("EndDate");
					this.OnEndDateChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsClosed", DbType="Bit NOT NULL")]
		public bool IsClosed
		{
			get
			{
				return this._IsClosed;
			}
			set
			{
				if ((this._IsClosed != value))
				{
					this.OnIsClosedChanging(value);
					this.SendPropertyChanging();
					this._IsClosed = value;
					this.SendPropertyChanged("IsClosed");
					this.OnIsClosedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedAutomatically", DbType="Bit NOT NULL")]
		public bool CreatedAutomatically
		{
			get
			{
				return this._CreatedAutomatically;
			}
			set
			{
				if ((this._CreatedAutomatically != value))
				{
					this.OnCreatedAutomaticallyChanging(value);
					this.SendPropertyChanging();
					this._CreatedAutomatically = value;
					this.SendPropertyChanged("CreatedAutomatically");
					this.OnCreatedAutomaticallyChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreationUserAccountID", DbType="Int")]
		public System.Nullable<int> CreationUserAccountID
		{
			get
			{
				return this._CreationUserAccountID;
			}
			set
			{
				if ((this._CreationUserAccountID != value))
				{
					// Same rule as WarehouseID, checked against the creation-user reference
					// _UserAccount.
					if (this._UserAccount.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnCreationUserAccountIDChanging(value);
					this.SendPropertyChanging();
					this._CreationUserAccountID = value;
					this.SendPropertyChanged("CreationUserAccountID");
					this.OnCreationUserAccountIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreationDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> CreationDate
		{
			get
			{
				return this._CreationDate;
			}
			set
			{
				if ((this._CreationDate != value))
				{
					this.OnCreationDateChanging(value);
					this.SendPropertyChanging();
					this._CreationDate = value;
					this.SendPropertyChanged("CreationDate");
					this.OnCreationDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastChangeUserAccountID", DbType="Int")]
		public System.Nullable<int> LastChangeUserAccountID
		{
			get
			{
				return this._LastChangeUserAccountID;
			}
			set
			{
				if ((this._LastChangeUserAccountID != value))
				{
					// Checked against _UserAccount1, the reference bound to this column.
					if (this._UserAccount1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnLastChangeUserAccountIDChanging(value);
					this.SendPropertyChanging();
					this._LastChangeUserAccountID = value;
					this.SendPropertyChanged("LastChangeUserAccountID");
					this.OnLastChangeUserAccountIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastChangeDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> LastChangeDate
		{
			get
			{
				return this._LastChangeDate;
			}
			set
			{
				if ((this._LastChangeDate != value))
				{
					this.OnLastChangeDateChanging(value);
					this.SendPropertyChanging();
					this._LastChangeDate = value;
					this.SendPropertyChanged("LastChangeDate");
					this.OnLastChangeDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="InventoryHeader_AutomaticInventoryQueue", Storage="_AutomaticInventoryQueues", ThisKey="ID", OtherKey="InventoryHeaderID")]
		public EntitySet<AutomaticInventoryQueue> AutomaticInventoryQueues
		{
			get
			{
				return this._AutomaticInventoryQueues;
			}
			set
			{
				// Replaces the contents through Assign instead of swapping the EntitySet itself,
				// so the attach and detach callbacks stay wired.
				this._AutomaticInventoryQueues.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="InventoryHeader_InventoryDetail", Storage="_InventoryDetails", ThisKey="ID", OtherKey="InventoryHeaderID")]
		public EntitySet<InventoryDetail> InventoryDetails
		{
			get
			{
				return this._InventoryDetails;
			}
			set
			{
				this._InventoryDetails.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Warehouse_InventoryHeader", Storage="_Warehouse", ThisKey="WarehouseID", OtherKey="ID", IsForeignKey=true)]
		public Warehouse Warehouse
		{
			get
			{
				return this._Warehouse.Entity;
			}
			set
			{
				// Reading Entity can trigger a deferred load of the parent if a load source has
				// been set.
				Warehouse previousValue = this._Warehouse.Entity;
				// Runs when the parent differs or when the reference was never loaded or assigned.
				// Assigning null to an untouched reference therefore still marks it assigned and
				// resets the key.
				if (((previousValue != value) 
							|| (this._Warehouse.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this header is removed from the old
						// parent's collection. Any re-entrant call to this setter with null then
						// finds nothing left to change.
						this._Warehouse.Entity = null;
						previousValue.InventoryHeaders.Remove(this);
					}
					this._Warehouse.Entity = value;
					if ((value != null))
					{
						// Adds this header to the new parent's collection and copies the parent's
						// key. For example, a warehouse with ID 7 leaves WarehouseID at 7.
						value.InventoryHeaders.Add(this);
						this._WarehouseID = value.ID;
					}
					else
					{
						// With no warehouse, the non-nullable key falls back to 0. The field is
						// written directly, so WarehouseID's check, hooks and change event are all
						// skipped.
						this._WarehouseID = default(int);
					}
					// Only the name Warehouse is reported here; WarehouseID is not reported even
					// though it changed.
					this.SendPropertyChanged("Warehouse");
				}
			}
		}
		
		/// <summary>
		/// Bound to CreationUserAccountID. The parent lists this header in its InventoryHeaders
		/// collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_InventoryHeader", Storage="_UserAccount", ThisKey="CreationUserAccountID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.InventoryHeaders.Remove(this);
					}
					this._UserAccount.Entity = value;
					if ((value != null))
					{
						value.InventoryHeaders.Add(this);
						this._CreationUserAccountID = value.ID;
					}
					else
					{
						// When the creation user is removed, this nullable key becomes null rather
						// than 0.
						this._CreationUserAccountID = default(Nullable<int>);
					}
					this.SendPropertyChanged("UserAccount");
				}
			}
		}
		
		/// <summary>
		/// Bound to LastChangeUserAccountID and to the parent's InventoryHeaders1 collection, kept
		/// separate from the creation-user link so one account can hold each role independently.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_InventoryHeader1", Storage="_UserAccount1", ThisKey="LastChangeUserAccountID", OtherKey="ID", IsForeignKey=true)]
		public UserAccount UserAccount1
		{
			get
			{
				return this._UserAccount1.Entity;
			}
			set
			{
				UserAccount previousValue = this._UserAccount1.Entity;
				if (((previousValue != value) 
							|| (this._UserAccount1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UserAccount1.Entity = null;
						previousValue.InventoryHeaders1.Remove(this);
					}
					this._UserAccount1.Entity = value;
					if ((value != null))
					{
						value.InventoryHeaders1.Add(this);
						this._LastChangeUserAccountID = value.ID;
					}
					else
					{
						this._LastChangeUserAccountID = default(Nullable<int>);
					}
					this.SendPropertyChanged("UserAccount1");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Does nothing when no handler is attached. Being protected and virtual, a subclass can
		/// change how the pre-change notice is raised.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates new arguments on each call, carrying the exact name that changed, unlike the
		/// shared empty-name changing argument.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by _AutomaticInventoryQueues when an item is added. It raises this header's
		/// changing notice, then sets the child's InventoryHeader so that the child's own reference
		/// and key follow this header.
		/// </summary>
		private void attach_AutomaticInventoryQueues(AutomaticInventoryQueue entity)
		{
			this.SendPropertyChanging();
			entity.InventoryHeader = this;
		}
		
		/// <summary>
		/// Called when an item leaves the collection. Setting the child's InventoryHeader to null
		/// unlinks it from this header.
		/// </summary>
		private void detach_AutomaticInventoryQueues(AutomaticInventoryQueue entity)
		{
			this.SendPropertyChanging();
			entity.InventoryHeader = null;
		}
		
		/// <summary>
		/// Same pairing for detail rows added to _InventoryDetails.
		/// </summary>
		private void attach_InventoryDetails(InventoryDetail entity)
		{
			this.SendPropertyChanging();
			entity.InventoryHeader = this;
		}
		
		/// <summary>
		/// Called when a detail row leaves _InventoryDetails. It clears that row's InventoryHeader.
		/// </summary>
		private void detach_InventoryDetails(InventoryDetail entity)
		{
			this.SendPropertyChanging();
			entity.InventoryHeader = null;
		}
	}
}
