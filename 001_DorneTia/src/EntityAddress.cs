/*
 * Maps rows of the dbo.EntityAddress table to objects for LINQ to SQL. Each column lives in a
 * private field behind a property. A setter does nothing when the value is equal; otherwise it
 * runs the partial Changing hook, raises PropertyChanging, writes the field, raises
 * PropertyChanged and runs the Changed hook, in that order. EntityID and CountryID are also
 * carried by the Entity and Country references. The reference setters keep both sides in step by
 * moving this address between the parents' EntityAddresses collections and copying the parent's ID
 * into the key field. The SettlementEntities set uses attach and detach callbacks that point each
 * added child back here and each removed child at null.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.EntityAddress")]
	public partial class EntityAddress : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One args object is shared by every instance and every property, so raising
		/// PropertyChanging allocates nothing per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _EntityID;
		
		private string _Designation;
		
		private string _Address;
		
		private string _ZipCode;
		
		private string _Location;
		
		private int _CountryID;
		
		private string _Phone;
		
		private string _PhoneSearch;
		
		private string _Fax;
		
		/// <summary>
		/// Children whose EntityAddressID matches this ID. The set is built in the constructor
		/// together with its attach and detach callbacks.
		/// </summary>
		private EntitySet<SettlementEntity> _SettlementEntities;
		
		/// <summary>
		/// Holds the parent Entity. While it has no loaded or assigned value, EntityID can still be
		/// set on its own.
		/// </summary>
		private EntityRef<Entity> _Entity;
		
		private EntityRef<Country> _Country;
		
	#region Extensibility Method Definitions
	/// <summary>
	/// Hooks that another part of this partial class may implement. The language drops calls to any
	/// hook without a body, so every setter behaves the same without them. LINQ to SQL calls
	/// OnLoaded when it materialises a row and OnValidate before it submits changes.
	/// </summary>
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnEntityIDChanging(int value);
	partial void OnEntityIDChanged();
	partial void OnDesignationChanging(string value);
	partial void OnDesignationChanged();
	partial void OnAddressChanging(string value);
	partial void OnAddressChanged();
	partial void OnZipCodeChanging(string value);
	partial void OnZipCodeChanged();
	partial void OnLocationChanging(string value);
	partial void OnLocationChanged();
	partial void OnCountryIDChanging(int value);
	partial void OnCountryIDChanged();
	partial void OnPhoneChanging(string value);
	partial void OnPhoneChanged();
	partial void OnPhoneSearchChanging(string value);
	partial void OnPhoneSearchChanged();
	partial void OnFaxChanging(string value);
	partial void OnFaxChanged();
	#endregion
		
		public EntityAddress()
		{
			// The callbacks make Add and Remove on this set rewrite the child's EntityAddress, so
			// the child's link and this collection agree whichever side is changed.
			this._SettlementEntities = new EntitySet<SettlementEntity>(new Action<SettlementEntity>(this.attach_SettlementEntities), new Action<SettlementEntity>(this.detach_SettlementEntities));
			this._Entity = default(EntityRef<Entity>);
			this._Country = default(EntityRef<Country>);
			// Runs last, so an implemented hook sees the collection and both references already
			// set up.
			OnCreated();
		}
		
		/// <summary>
		/// The database assigns the identity value, and AutoSync copies it back into _ID after the
		/// insert. Until then a new object keeps whatever _ID holds, 0 by default.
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
				// Returning on an equal value keeps the change tracker and bound listeners from
				// seeing a change that never happened.
				if ((this._ID != value))
				{
					this.OnIDChanging(value);
					// PropertyChanging is raised before the field is overwritten, so a listener
					// can still read the old value.
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityID", DbType="Int NOT NULL")]
		public int EntityID
		{
			get
			{
				return this._EntityID;
			}
			set
			{
				if ((this._EntityID != value))
				{
					// Once the Entity reference is loaded or assigned, it owns the key, and
					// changing the number alone would let the two disagree. So this throws, and
					// callers must assign Entity instead. Setting the current value does not throw
					// because of the outer check.
					if (this._Entity.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnEntityIDChanging(value);
					this.SendPropertyChanging();
					this._EntityID = value;
					this.SendPropertyChanged("EntityID");
					this.OnEntityIDChanged();
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false makes LINQ to SQL treat the column as required, although the setter
		/// itself accepts null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Address", DbType="NVarChar(200)")]
		public string Address
		{
			get
			{
				return this._Address;
			}
			set
			{
				if ((this._Address != value))
				{
					this.OnAddressChanging(value);
					this.SendPropertyChanging();
					this._Address = value;
					this.SendPropertyChanged("Address");
					this.OnAddressChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZipCode", DbType="NVarChar(80)")]
		public string ZipCode
		{
			get
			{
				return this._ZipCode;
			}
			set
			{
				if ((this._ZipCode != value))
				{
					this.OnZipCodeChanging(value);
					this.SendPropertyChanging();
					this._ZipCode = value;
					this.SendPropertyChanged("ZipCode");
					this.OnZipCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Location", DbType="NVarChar(100)")]
		public string Location
		{
			get
			{
				return this._Location;
			}
			set
			{
				if ((this._Location != value))
				{
					this.OnLocationChanging(value);
					this.SendPropertyChanging();
					this._Location = value;
					this.SendPropertyChanged("Location");
					this.OnLocationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CountryID", DbType="Int NOT NULL")]
		public int CountryID
		{
			get
			{
				return this._CountryID;
			}
			set
			{
				if ((this._CountryID != value))
				{
					if (this._Country.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnCountryIDChanging(value);
					this.SendPropertyChanging();
					this._CountryID = value;
					this.SendPropertyChanged("CountryID");
					this.OnCountryIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Phone", DbType="NVarChar(200)")]
		public string Phone
		{
			get
			{
				return this._Phone;
			}
			set
			{
				if ((this._Phone != value))
				{
					this.OnPhoneChanging(value);
					this.SendPropertyChanging();
					this._Phone = value;
					this.SendPropertyChanged("Phone");
					this.OnPhoneChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PhoneSearch", DbType="NVarChar(200)")]
		public string PhoneSearch
		{
			get
			{
				return this._PhoneSearch;
			}
			set
			{
				if ((this._PhoneSearch != value))
				{
					this.OnPhoneSearchChanging(value);
					this.SendPropertyChanging();
					this._PhoneSearch = value;
					this.SendPropertyChanged("PhoneSearch");
					this.OnPhoneSearchChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Fax", DbType="NVarChar(200)")]
		public string Fax
		{
			get
			{
				return this._Fax;
			}
			set
			{
				if ((this._Fax != value))
				{
					this.OnFaxChanging(value);
					this.SendPropertyChanging();
					this._Fax = value;
					this.SendPropertyChanged("Fax");
					this.OnFaxChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="EntityAddress_SettlementEntity", Storage="_SettlementEntities", ThisKey="ID", OtherKey="EntityAddressID")]
		public EntitySet<SettlementEntity> SettlementEntities
		{
			get
			{
				return this._SettlementEntities;
			}
			set
			{
				// Copies value's items into the existing set through Assign instead of replacing
				// the field. This keeps the set and the callbacks built in the constructor.
				this._SettlementEntities.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Entity_EntityAddress", Storage="_Entity", ThisKey="EntityID", OtherKey="ID", IsForeignKey=true)]
		public Entity Entity
		{
			get
			{
				return this._Entity.Entity;
			}
			set
			{
				Entity previousValue = this._Entity.Entity;
				// The guard also passes when the reference was never loaded or assigned, so a
				// first assignment, even of null, marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._Entity.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this object is removed from the old
						// parent's collection. If that removal calls back into this setter with
						// null, the old and new values already match, and the guard ends the call
						// instead of recursing.
						this._Entity.Entity = null;
						previousValue.EntityAddresses.Remove(this);
					}
					this._Entity.Entity = value;
					if ((value != null))
					{
						// If adding to the new parent's collection calls back with the same
						// parent, the guard stops it as well, because the reference is already
						// set.
						value.EntityAddresses.Add(this);
						// Writes the key field directly, bypassing the EntityID setter, which
						// would throw now that the reference has a value. For example, a parent
						// with ID 7 leaves EntityID at 7.
						this._EntityID = value.ID;
					}
					else
					{
						// Detaching the parent resets the key to 0 rather than leaving the old
						// parent's ID in place.
						this._EntityID = default(int);
					}
					this.SendPropertyChanged("Entity");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Country_EntityAddress", Storage="_Country", ThisKey="CountryID", OtherKey="ID", IsForeignKey=true)]
		public Country Country
		{
			get
			{
				return this._Country.Entity;
			}
			set
			{
				// Follows the same steps as Entity: clear the reference, leave the old country's
				// EntityAddresses, join the new one, then copy its ID into CountryID, or 0 when
				// null.
				Country previousValue = this._Country.Entity;
				if (((previousValue != value) 
							|| (this._Country.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Country.Entity = null;
						previousValue.EntityAddresses.Remove(this);
					}
					this._Country.Entity = value;
					if ((value != null))
					{
						value.EntityAddresses.Add(this);
						this._CountryID = value.ID;
					}
					else
					{
						this._CountryID = default(int);
					}
					this.SendPropertyChanged("Country");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called from every setter and from both collection callbacks. Nothing is raised when no
		/// handler is subscribed.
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
		
		/// <summary>
		/// The SettlementEntities set runs this when an item is added. PropertyChanging comes first
		/// because this object's collection is about to change.
		/// </summary>
		private void attach_SettlementEntities(SettlementEntity entity)
		{
			this.SendPropertyChanging();
			entity.EntityAddress = this;
		}
		
		/// <summary>
		/// Runs when an item leaves the set and clears the child's EntityAddress reference, so the
		/// child no longer points here.
		/// </summary>
		private void detach_SettlementEntities(SettlementEntity entity)
		{
			this.SendPropertyChanging();
			entity.EntityAddress = null;
		}
	}
}
