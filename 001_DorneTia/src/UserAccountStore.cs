/*
 * Maps a row of dbo.UserAccountStore that links one user account to one store by two integer keys,
 * each backed by an EntityRef. Scalar setters raise PropertyChanging before the store and
 * PropertyChanged after it, with partial hooks on either side. The Store and UserAccount setters
 * write the matching key themselves and move this row between the old and new parents'
 * UserAccountStores collections. The raw key setters throw once the association holds an object,
 * so a maintainer changing a link on a loaded row must go through the object property.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.UserAccountStore")]
	public partial class UserAccountStore : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// This shared args object has an empty name and is reused for every PropertyChanging raise
		/// on every instance.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _UserAccountID;
		
		private int _StoreID;
		
		/// <summary>
		/// Starts as default(EntityRef), neither loaded nor assigned, and until it becomes one of
		/// those, StoreID may be written freely.
		/// </summary>
		private EntityRef<Store> _Store;
		
		private EntityRef<UserAccount> _UserAccount;
		
	#region Extensibility Method Definitions
	/// <summary>
	/// These are bodiless partial methods, so a call costs nothing unless another declaration of
	/// this class supplies a body. An exception from a Changing hook stops the update before the
	/// field changes.
	/// </summary>
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnUserAccountIDChanging(int value);
	partial void OnUserAccountIDChanged();
	partial void OnStoreIDChanging(int value);
	partial void OnStoreIDChanged();
	#endregion
		
		public UserAccountStore()
		{
			this._Store = default(EntityRef<Store>);
			this._UserAccount = default(EntityRef<UserAccount>);
			OnCreated();
		}
		
		/// <summary>
		/// IsDbGenerated leaves the value to the database, and AutoSync.OnInsert copies the
		/// generated number into _ID after an insert is submitted.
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
					// Refusing the change keeps StoreID and UserAccountID consistent with their
					// objects. Once either object has been loaded or assigned, a differing key
					// throws ForeignKeyReferenceAlreadyHasValueException rather than silently
					// desynchronising.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreID", DbType="Int NOT NULL")]
		public int StoreID
		{
			get
			{
				return this._StoreID;
			}
			set
			{
				if ((this._StoreID != value))
				{
					if (this._Store.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnStoreIDChanging(value);
					this.SendPropertyChanging();
					this._StoreID = value;
					this.SendPropertyChanged("StoreID");
					this.OnStoreIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Store_UserAccountStore", Storage="_Store", ThisKey="StoreID", OtherKey="ID", IsForeignKey=true)]
		public Store Store
		{
			get
			{
				return this._Store.Entity;
			}
			set
			{
				Store previousValue = this._Store.Entity;
				// The HasLoadedOrAssignedValue test makes the first assignment run even when the
				// value matches, for example assigning null to a never-touched reference, so that
				// it becomes assigned and StoreID is set to 0.
				if (((previousValue != value) 
							|| (this._Store.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The old link is cleared before the old store's collection removes this
						// row, so that removal sees the row already detached.
						this._Store.Entity = null;
						previousValue.UserAccountStores.Remove(this);
					}
					this._Store.Entity = value;
					if ((value != null))
					{
						value.UserAccountStores.Add(this);
						// StoreID takes the new store's current ID; a store with ID 12 gives
						// StoreID 12. The field is written directly, so StoreID hooks and events
						// are skipped and only the Store change is announced.
						this._StoreID = value.ID;
					}
					else
					{
						this._StoreID = default(int);
					}
					this.SendPropertyChanged("Store");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_UserAccountStore", Storage="_UserAccount", ThisKey="UserAccountID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.UserAccountStores.Remove(this);
					}
					this._UserAccount.Entity = value;
					if ((value != null))
					{
						// Adding to the account's UserAccountStores keeps the collection side of
						// the link in step with the reference set just above.
						value.UserAccountStores.Add(this);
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
		/// Nothing is raised when no handler is attached.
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
