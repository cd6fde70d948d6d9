/*
 * Maps rows of dbo.EntityContact to objects for LINQ to SQL: contact details, mailing flags,
 * remarks and personal-information consent fields, plus Entity and Country references. Each column
 * setter returns early on an equal value. Otherwise it runs its Changing hook, PropertyChanging,
 * the field write, PropertyChanged and its Changed hook, in that order. The two reference setters
 * move this contact between the parents' EntityContacts collections and copy the parent's ID into
 * EntityID or CountryID. Once a reference is loaded or assigned, its key setter throws on any
 * different value.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.EntityContact")]
	public partial class EntityContact : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args object serves every PropertyChanging raise of every instance, avoiding
		/// an allocation per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _EntityID;
		
		private string _Name;
		
		private string _JobFunction;
		
		private string _Address;
		
		private string _ZipCode;
		
		private string _Location;
		
		private int _CountryID;
		
		private string _Phone;
		
		private string _PhoneSearch;
		
		private string _Fax;
		
		private string _MobilePhone;
		
		private string _Email;
		
		/// <summary>
		/// The bool flags start as false on a new object, and the matching Bit NOT NULL columns
		/// always receive a value.
		/// </summary>
		private bool _ReceiveDocumentsByEmail;
		
		private bool _ReceiveReportsDocumentsDue;
		
		private string _Remarks;
		
		private bool _GDPRAllowAccessToPersonalInformation;
		
		/// <summary>
		/// Nullable because the DateTime column allows null. Null stands for an empty column.
		/// </summary>
		private System.Nullable<System.DateTime> _GDPRPersonalInformationAccessExpirationDate;
		
		private bool _IsAnonymised;
		
		/// <summary>
		/// Both references start empty, so EntityID and CountryID can be set directly until a
		/// parent is loaded or assigned.
		/// </summary>
		private EntityRef<Entity> _Entity;
		
		private EntityRef<Country> _Country;
		
	#region Extensibility Method Definitions
	/// <summary>
	/// Hooks that another part of this partial class may implement. The language drops calls to any
	/// without a body. LINQ to SQL calls OnLoaded on materialising a row and OnValidate before
	/// submitting changes.
	/// </summary>
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnEntityIDChanging(int value);
	partial void OnEntityIDChanged();
	partial void OnNameChanging(string value);
	partial void OnNameChanged();
	partial void OnJobFunctionChanging(string value);
	partial void OnJobFunctionChanged();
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
	partial void OnMobilePhoneChanging(string value);
	partial void OnMobilePhoneChanged();
	partial void OnEmailChanging(string value);
	partial void OnEmailChanged();
	partial void OnReceiveDocumentsByEmailChanging(bool value);
	partial void OnReceiveDocumentsByEmailChanged();
	partial void OnReceiveReportsDocumentsDueChanging(bool value);
	partial void OnReceiveReportsDocumentsDueChanged();
	partial void OnRemarksChanging(string value);
	partial void OnRemarksChanged();
	partial void OnGDPRAllowAccessToPersonalInformationChanging(bool value);
	partial void OnGDPRAllowAccessToPersonalInformationChanged();
	partial void OnGDPRPersonalInformationAccessExpirationDateChanging(System.Nullable<System.DateTime> value);
	partial void OnGDPRPersonalInformationAccessExpirationDateChanged();
	partial void OnIsAnonymisedChanging(bool value);
	partial void OnIsAnonymisedChanged();
	#endregion
		
		public EntityContact()
		{
			// Empty references are what allow the two key properties to be written before any
			// parent object is attached.
			this._Entity = default(EntityRef<Entity>);
			this._Country = default(EntityRef<Country>);
			// Runs after both references are initialised, so an implemented hook sees them in
			// their empty state.
			OnCreated();
		}
		
		/// <summary>
		/// The identity value comes from the database on insert, and AutoSync copies it into _ID
		/// afterwards.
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
				// An equal value raises nothing, so listeners and the change tracker only see real
				// changes.
				if ((this._ID != value))
				{
					this.OnIDChanging(value);
					// PropertyChanging is raised before the write, which lets a listener still
					// read the old value.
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
					// The reference owns the key once it is loaded or assigned. For example, with
					// Entity set to a parent whose ID is 3, setting EntityID to 4 throws, and
					// setting it to 3 returns early without throwing.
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
		/// Name is the one required text column. CanBeNull=false makes LINQ to SQL treat it as NOT
		/// NULL, though the setter accepts null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(150) NOT NULL", CanBeNull=false)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.OnNameChanging(value);
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
					this.OnNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JobFunction", DbType="NVarChar(100)")]
		public string JobFunction
		{
			get
			{
				return this._JobFunction;
			}
			set
			{
				if ((this._JobFunction != value))
				{
					this.OnJobFunctionChanging(value);
					this.SendPropertyChanging();
					this._JobFunction = value;
					this.SendPropertyChanged("JobFunction");
					this.OnJobFunctionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Address", DbType="NVarChar(400)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZipCode", DbType="NVarChar(200)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Location", DbType="NVarChar(200)")]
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
					// Same rule as EntityID: once Country has a loaded or assigned value, only
					// assigning Country can change this key.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MobilePhone", DbType="NVarChar(200)")]
		public string MobilePhone
		{
			get
			{
				return this._MobilePhone;
			}
			set
			{
				if ((this._MobilePhone != value))
				{
					this.OnMobilePhoneChanging(value);
					this.SendPropertyChanging();
					this._MobilePhone = value;
					this.SendPropertyChanged("MobilePhone");
					this.OnMobilePhoneChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Email", DbType="NVarChar(400)")]
		public string Email
		{
			get
			{
				return this._Email;
			}
			set
			{
				if ((this._Email != value))
				{
					this.OnEmailChanging(value);
					this.SendPropertyChanging();
					this._Email = value;
					this.SendPropertyChanged("Email");
					this.OnEmailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReceiveDocumentsByEmail", DbType="Bit NOT NULL")]
		public bool ReceiveDocumentsByEmail
		{
			get
			{
				return this._ReceiveDocumentsByEmail;
			}
			set
			{
				// Bool setters compare values the same way, so setting a flag to its current value
				// raises no events.
				if ((this._ReceiveDocumentsByEmail != value))
				{
					this.OnReceiveDocumentsByEmailChanging(value);
					this.SendPropertyChanging();
					this._ReceiveDocumentsByEmail = value;
					this.SendPropertyChanged("ReceiveDocumentsByEmail");
					this.OnReceiveDocumentsByEmailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReceiveReportsDocumentsDue", DbType="Bit NOT NULL")]
		public bool ReceiveReportsDocumentsDue
		{
			get
			{
				return this._ReceiveReportsDocumentsDue;
			}
			set
			{
				if ((this._ReceiveReportsDocumentsDue != value))
				{
					this.OnReceiveReportsDocumentsDueChanging(value);
					this.SendPropertyChanging();
					this._ReceiveReportsDocumentsDue = value;
					this.SendPropertyChanged("ReceiveReportsDocumentsDue");
					this.OnReceiveReportsDocumentsDueChanged();
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves Remarks out of LINQ to SQL's optimistic concurrency check. A
		/// conflicting edit to this column alone therefore does not make an update fail.
		/// NVarChar(MAX) has no fixed length limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Remarks", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Remarks
		{
			get
			{
				return this._Remarks;
			}
			set
			{
				if ((this._Remarks != value))
				{
					this.OnRemarksChanging(value);
					this.SendPropertyChanging();
					this._Remarks = value;
					this.SendPropertyChanged("Remarks");
					this.OnRemarksChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GDPRAllowAccessToPersonalInformation", DbType="Bit NOT NULL")]
		public bool GDPRAllowAccessToPersonalInformation
		{
			get
			{
				return this._GDPRAllowAccessToPersonalInformation;
			}
			set
			{
				// The consent flag and the expiration date below are separate columns, and neither
				// setter changes the other.
				if ((this._GDPRAllowAccessToPersonalInformation != value))
				{
					this.OnGDPRAllowAccessToPersonalInformationChanging(value);
					this.SendPropertyChanging();
					this._GDPRAllowAccessToPersonalInformation = value;
					this.SendPropertyChanged("GDPRAllowAccessToPersonalInformation");
					this.OnGDPRAllowAccessToPersonalInformationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GDPRPersonalInformationAccessExpirationDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> GDPRPersonalInformationAccessExpirationDate
		{
			get
			{
				return this._GDPRPersonalInformationAccessExpirationDate;
			}
			set
			{
				// The lifted != operator treats two nulls as equal and null against a date as
				// different. So clearing a set date raises the events, while clearing an already
				// empty one does nothing.
				if ((this._GDPRPersonalInformationAccessExpirationDate != value))
				{
					this.OnGDPRPersonalInformationAccessExpirationDateChanging(value);
					this.SendPropertyChanging();
					this._GDPRPersonalInformationAccessExpirationDate = value;
					this.SendPropertyChanged("GDPRPersonalInformationAccessExpirationDate");
					this.OnGDPRPersonalInformationAccessExpirationDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsAnonymised", DbType="Bit NOT NULL")]
		public bool IsAnonymised
		{
			get
			{
				return this._IsAnonymised;
			}
			set
			{
				// This setter only stores the flag; no other field of the contact is touched here.
				if ((this._IsAnonymised != value))
				{
					this.OnIsAnonymisedChanging(value);
					this.SendPropertyChanging();
					this._IsAnonymised = value;
					this.SendPropertyChanged("IsAnonymised");
					this.OnIsAnonymisedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Entity_EntityContact", Storage="_Entity", ThisKey="EntityID", OtherKey="ID", IsForeignKey=true)]
		public Entity Entity
		{
			get
			{
				return this._Entity.Entity;
			}
			set
			{
				Entity previousValue = this._Entity.Entity;
				// Passes on a real change, or on any assignment while the reference was never
				// loaded or assigned, so even a first assignment of null marks the reference as
				// assigned.
				if (((previousValue != value) 
							|| (this._Entity.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before removal from the old parent's
						// EntityContacts. A callback into this setter with null then meets
						// matching values and ends, instead of recursing.
						this._Entity.Entity = null;
						previousValue.EntityContacts.Remove(this);
					}
					this._Entity.Entity = value;
					if ((value != null))
					{
						// If the new parent's collection calls back with the same parent, the
						// reference is already set and the guard stops the call.
						value.EntityContacts.Add(this);
						// Writes the key field directly, because the EntityID setter would throw
						// now that the reference is set. A parent with ID 12 leaves EntityID at
						// 12.
						this._EntityID = value.ID;
					}
					else
					{
						// No parent resets the key to 0 instead of keeping the previous parent's
						// ID.
						this._EntityID = default(int);
					}
					this.SendPropertyChanged("Entity");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Country_EntityContact", Storage="_Country", ThisKey="CountryID", OtherKey="ID", IsForeignKey=true)]
		public Country Country
		{
			get
			{
				return this._Country.Entity;
			}
			set
			{
				// Same steps as Entity, applied to Country: clear the reference, leave the old
				// country's EntityContacts, join the new one, then copy its ID into CountryID.
				Country previousValue = this._Country.Entity;
				if (((previousValue != value) 
							|| (this._Country.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Country.Entity = null;
						previousValue.EntityContacts.Remove(this);
					}
					this._Country.Entity = value;
					if ((value != null))
					{
						value.EntityContacts.Add(this);
						this._CountryID = value.ID;
					}
					else
					{
						// Assigning a null country sets CountryID to 0.
						this._CountryID = default(int);
					}
					this.SendPropertyChanged("Country");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called from every setter. It does nothing when no handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds new args with the property name on each raise, so a handler can tell which
		/// property changed.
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
