/*
 * Maps the dbo.SalesPerson table for LINQ to SQL and keeps the objects around a sales person
 * consistent in memory. Every scalar setter follows the same steps: skip if unchanged, call the
 * partial On…Changing hook, raise PropertyChanging, store, raise PropertyChanged, then call
 * On…Changed. The two foreign keys, CountryID and RemarksChangedUserAccountID, are paired with the
 * Country and UserAccount references. Assigning a reference rewrites its key and moves this object
 * between the other side's SalesPersons sets, and setting a key directly is refused once its
 * reference is loaded or assigned. Five child sets point back through their own SalesPerson
 * property, and the attach and detach callbacks keep both sides in step.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SalesPerson")]
	public partial class SalesPerson : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One PropertyChangingEventArgs with an empty property name is shared by every changing
		/// notification of every instance, so PropertyChanging listeners learn that the object is
		/// about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _SalesPersonCode;
		
		private string _Name;
		
		private string _TaxPayerID;
		
		private string _Address;
		
		private string _ZipCode;
		
		private System.Nullable<int> _CountryID;
		
		private string _Phone;
		
		private string _PhoneSearch;
		
		private string _Fax;
		
		private string _Mobile;
		
		private string _Email;
		
		private string _Remarks;
		
		private System.Nullable<int> _RemarksChangedUserAccountID;
		
		private System.Nullable<System.DateTime> _RemarksChangedDateTime;
		
		private bool _IsActive;
		
		private System.Data.Linq.Binary _DBTimeStamp;
		
		/// <summary>
		/// Child collections, created in the constructor with attach and detach callbacks; the set
		/// properties assign into these instances rather than replacing them.
		/// </summary>
		private EntitySet<DocumentHeader> _DocumentHeaders;
		
		private EntitySet<Entity> _Entities;
		
		private EntitySet<UserAccount> _UserAccounts;
		
		private EntitySet<SalesPersonComission> _SalesPersonComissions;
		
		private EntitySet<SalesPersonRemarkHistory> _SalesPersonRemarkHistories;
		
		/// <summary>
		/// Reference to the account held in RemarksChangedUserAccountID. It is a different
		/// association from the UserAccounts set, which holds accounts whose own SalesPersonID
		/// points here.
		/// </summary>
		private EntityRef<UserAccount> _UserAccount;
		
		private EntityRef<Country> _Country;
		
	#region Extensibility Method Definitions
	/// <summary>
	/// LINQ to SQL calls OnLoaded after materializing a row and OnValidate during SubmitChanges
	/// with the pending insert, update or delete. A partial method with no implementation is
	/// removed by the compiler, along with every call to it.
	/// </summary>
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	/// <summary>
	/// The Changing hooks receive the incoming value while the field still holds the old one; the
	/// Changed hooks run after the store and after the PropertyChanged event.
	/// </summary>
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnSalesPersonCodeChanging(string value);
	partial void OnSalesPersonCodeChanged();
	partial void OnNameChanging(string value);
	partial void OnNameChanged();
	partial void OnTaxPayerIDChanging(string value);
	partial void OnTaxPayerIDChanged();
	partial void OnAddressChanging(string value);
	partial void OnAddressChanged();
	partial void OnZipCodeChanging(string value);
	partial void OnZipCodeChanged();
	partial void OnCountryIDChanging(System.Nullable<int> value);
	partial void OnCountryIDChanged();
	partial void OnPhoneChanging(string value);
	partial void OnPhoneChanged();
	partial void OnPhoneSearchChanging(string value);
	partial void OnPhoneSearchChanged();
	partial void OnFaxChanging(string value);
	partial void OnFaxChanged();
	partial void OnMobileChanging(string value);
	partial void OnMobileChanged();
	partial void OnEmailChanging(string value);
	partial void OnEmailChanged();
	partial void OnRemarksChanging(string value);
	partial void OnRemarksChanged();
	partial void OnRemarksChangedUserAccountIDChanging(System.Nullable<int> value);
	partial void OnRemarksChangedUserAccountIDChanged();
	partial void OnRemarksChangedDateTimeChanging(System.Nullable<System.DateTime> value);
	partial void OnRemarksChangedDateTimeChanged();
	partial void OnIsActiveChanging(bool value);
	partial void OnIsActiveChanged();
	partial void OnDBTimeStampChanging(System.Data.Linq.Binary value);
	partial void OnDBTimeStampChanged();
	#endregion
		
		/// <summary>
		/// Wires each child set to this object's attach and detach callbacks, so adding or removing
		/// a child also rewrites the child's SalesPerson reference. Both references start empty,
		/// with nothing loaded or assigned, and OnCreated runs last so its hook sees the sets
		/// already built.
		/// </summary>
		public SalesPerson()
		{
			this._DocumentHeaders = new EntitySet<DocumentHeader>(new Action<DocumentHeader>(this.attach_DocumentHeaders), new Action<DocumentHeader>(this.detach_DocumentHeaders));
			this._Entities = new EntitySet<Entity>(new Action<Entity>(this.attach_Entities), new Action<Entity>(this.detach_Entities));
			this._UserAccounts = new EntitySet<UserAccount>(new Action<UserAccount>(this.attach_UserAccounts), new Action<UserAccount>(this.detach_UserAccounts));
			this._SalesPersonComissions = new EntitySet<SalesPersonComission>(new Action<SalesPersonComission>(this.attach_SalesPersonComissions), new Action<SalesPersonComission>(this.detach_SalesPersonComissions));
			this._SalesPersonRemarkHistories = new EntitySet<SalesPersonRemarkHistory>(new Action<SalesPersonRemarkHistory>(this.attach_SalesPersonRemarkHistories), new Action<SalesPersonRemarkHistory>(this.detach_SalesPersonRemarkHistories));
			this._UserAccount = default(EntityRef<UserAccount>);
			this._Country = default(EntityRef<Country>);
			OnCreated();
		}
		
		/// <summary>
		/// Identity primary key generated by the database. AutoSync.OnInsert reads the new value
		/// back after insert, so a new SalesPerson reports 0 until then, and each child association
		/// matches its SalesPersonID against this value.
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
				// Comparing first means that reassigning the current value raises no events and
				// runs no hooks; for strings, != compares contents, not references.
				if ((this._ID != value))
				{
					// The hook sees the new value before PropertyChanging fires, and the field is
					// written only between the two events.
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		/// <summary>
		/// The column allows at most three characters and no null, and CanBeNull=false tells LINQ
		/// to SQL the same, but the setter itself checks neither length nor null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesPersonCode", DbType="NVarChar(3) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string SalesPersonCode
		{
			get
			{
				return this._SalesPersonCode;
			}
			set
			{
				if ((this._SalesPersonCode != value))
				{
					this.OnSalesPersonCodeChanging(value);
					this.SendPropertyChanging();
					this._SalesPersonCode = value;
					this.SendPropertyChanged("SalesPersonCode");
					this.OnSalesPersonCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(150) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxPayerID", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string TaxPayerID
		{
			get
			{
				return this._TaxPayerID;
			}
			set
			{
				if ((this._TaxPayerID != value))
				{
					this.OnTaxPayerIDChanging(value);
					this.SendPropertyChanging();
					this._TaxPayerID = value;
					this.SendPropertyChanged("TaxPayerID");
					this.OnTaxPayerIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Address", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZipCode", DbType="NVarChar(80)", UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CountryID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CountryID
		{
			get
			{
				return this._CountryID;
			}
			set
			{
				if ((this._CountryID != value))
				{
					// Once the Country reference has been loaded or assigned, the key may only
					// change through Country, which writes this field itself. The check comes
					// after the equality test, so setting the same key again does not throw.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Phone", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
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
		
		/// <summary>
		/// Stored separately from Phone and set independently; nothing in this class derives one
		/// from the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PhoneSearch", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Fax", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Mobile", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
		public string Mobile
		{
			get
			{
				return this._Mobile;
			}
			set
			{
				if ((this._Mobile != value))
				{
					this.OnMobileChanging(value);
					this.SendPropertyChanging();
					this._Mobile = value;
					this.SendPropertyChanged("Mobile");
					this.OnMobileChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Email", DbType="NVarChar(400)", UpdateCheck=UpdateCheck.Never)]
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
		
		/// <summary>
		/// Changing Remarks here does not touch RemarksChangedUserAccountID, RemarksChangedDateTime
		/// or the remark history set; any such bookkeeping is left to the caller.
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
		
		/// <summary>
		/// Key behind the UserAccount reference, under the same rule as CountryID: once UserAccount
		/// is loaded or assigned, the key changes only through that property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RemarksChangedUserAccountID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> RemarksChangedUserAccountID
		{
			get
			{
				return this._RemarksChangedUserAccountID;
			}
			set
			{
				if ((this._RemarksChangedUserAccountID != value))
				{
					if (this._UserAccount.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnRemarksChangedUserAccountIDChanging(value);
					this.SendPropertyChanging();
					this._RemarksChangedUserAccountID = value;
					this.SendPropertyChanged("RemarksChangedUserAccountID");
					this.OnRemarksChangedUserAccountIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RemarksChangedDateTime", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> RemarksChangedDateTime
		{
			get
			{
				return this._RemarksChangedDateTime;
			}
			set
			{
				if ((this._RemarksChangedDateTime != value))
				{
					this.OnRemarksChangedDateTimeChanging(value);
					this.SendPropertyChanging();
					this._RemarksChangedDateTime = value;
					this.SendPropertyChanged("RemarksChangedDateTime");
					this.OnRemarksChangedDateTimeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsActive", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
		
		/// <summary>
		/// Database rowversion marked IsVersion, so LINQ to SQL compares it on update and delete to
		/// detect concurrent edits. Every other column in this class is set to UpdateCheck.Never,
		/// leaving this value as the only concurrency check. AutoSync.Always reloads it after each
		/// insert and update.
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
		
		/// <summary>
		/// Documents whose SalesPersonID equals this ID. The setter copies value's items into the
		/// existing set with Assign instead of swapping the instance, so the constructor's
		/// callbacks stay wired.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesPerson_DocumentHeader", Storage="_DocumentHeaders", ThisKey="ID", OtherKey="SalesPersonID")]
		public EntitySet<DocumentHeader> DocumentHeaders
		{
			get
			{
				return this._DocumentHeaders;
			}
			set
			{
				this._DocumentHeaders.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesPerson_Entity", Storage="_Entities", ThisKey="ID", OtherKey="SalesPersonID")]
		public EntitySet<Entity> Entities
		{
			get
			{
				return this._Entities;
			}
			set
			{
				this._Entities.Assign(value);
			}
		}
		
		/// <summary>
		/// Accounts whose SalesPersonID points at this person; this association is separate from
		/// the single UserAccount reference below.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesPerson_UserAccount", Storage="_UserAccounts", ThisKey="ID", OtherKey="SalesPersonID")]
		public EntitySet<UserAccount> UserAccounts
		{
			get
			{
				return this._UserAccounts;
			}
			set
			{
				this._UserAccounts.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesPerson_SalesPersonComission", Storage="_SalesPersonComissions", ThisKey="ID", OtherKey="SalesPersonID")]
		public EntitySet<SalesPersonComission> SalesPersonComissions
		{
			get
			{
				return this._SalesPersonComissions;
			}
			set
			{
				this._SalesPersonComissions.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesPerson_SalesPersonRemarkHistory", Storage="_SalesPersonRemarkHistories", ThisKey="ID", OtherKey="SalesPersonID")]
		public EntitySet<SalesPersonRemarkHistory> SalesPersonRemarkHistories
		{
			get
			{
				return this._SalesPersonRemarkHistories;
			}
			set
			{
				this._SalesPersonRemarkHistories.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_SalesPerson", Storage="_UserAccount", ThisKey="RemarksChangedUserAccountID", OtherKey="ID", IsForeignKey=true)]
		public UserAccount UserAccount
		{
			get
			{
				return this._UserAccount.Entity;
			}
			// Runs when the account differs or when nothing has been loaded or assigned yet. A
			// first assignment of null therefore still marks the reference as set, which then
			// blocks raw key changes.
			set
			{
				UserAccount previousValue = this._UserAccount.Entity;
				if (((previousValue != value) 
							|| (this._UserAccount.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this object leaves the old account's
						// SalesPersons. Any call back into this setter with null during the
						// removal then finds the reference already null and assigned, and does
						// nothing.
						this._UserAccount.Entity = null;
						previousValue.SalesPersons.Remove(this);
					}
					this._UserAccount.Entity = value;
					if ((value != null))
					{
						value.SalesPersons.Add(this);
						// The key follows the reference: an account with ID 7 gives
						// RemarksChangedUserAccountID 7, and null gives a null key.
						this._RemarksChangedUserAccountID = value.ID;
					}
					else
					{
						this._RemarksChangedUserAccountID = default(Nullable<int>);
					}
					this.SendPropertyChanged("UserAccount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Country_SalesPerson", Storage="_Country", ThisKey="CountryID", OtherKey="ID", IsForeignKey=true)]
		public Country Country
		{
			get
			{
				return this._Country.Entity;
			}
			set
			{
				// Same steps as UserAccount: moves this object between the Country.SalesPersons
				// sets and copies Country.ID into CountryID, or null when the country is removed.
				Country previousValue = this._Country.Entity;
				if (((previousValue != value) 
							|| (this._Country.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Country.Entity = null;
						previousValue.SalesPersons.Remove(this);
					}
					this._Country.Entity = value;
					if ((value != null))
					{
						value.SalesPersons.Add(this);
						this._CountryID = value.ID;
					}
					else
					{
						this._CountryID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Country");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises PropertyChanging with the shared empty-name arguments, or does nothing when no
		/// handler is subscribed; it is virtual, so a subclass can replace how notifications go
		/// out.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, allocates new arguments carrying the property name on each
		/// call.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a document is added to DocumentHeaders: raises PropertyChanging for this
		/// object first, then sets the document's back-reference to this object.
		/// </summary>
		private void attach_DocumentHeaders(DocumentHeader entity)
		{
			this.SendPropertyChanging();
			entity.SalesPerson = this;
		}
		
		/// <summary>
		/// Runs on removal: raises PropertyChanging, then sets the document's back-reference to
		/// null.
		/// </summary>
		private void detach_DocumentHeaders(DocumentHeader entity)
		{
			this.SendPropertyChanging();
			entity.SalesPerson = null;
		}
		
		/// <summary>
		/// The same pair of callbacks follows for Entities, UserAccounts, SalesPersonComissions and
		/// SalesPersonRemarkHistories, each setting or clearing the child's SalesPerson.
		/// </summary>
		private void attach_Entities(Entity entity)
		{
			this.SendPropertyChanging();
			entity.SalesPerson = this;
		}
		
		private void detach_Entities(Entity entity)
		{
			this.SendPropertyChanging();
			entity.SalesPerson = null;
		}
		
		private void attach_UserAccounts(UserAccount entity)
		{
			this.SendPropertyChanging();
			entity.SalesPerson = this;
		}
		
		private void detach_UserAccounts(UserAccount entity)
		{
			this.SendPropertyChanging();
			entity.SalesPerson = null;
		}
		
		/// <summary>
		/// Seen together with the SalesPersonComission setter: adding commission c to this set
		/// calls c.SalesPerson = this, which copies this.ID into c.SalesPersonID.
		/// </summary>
		private void attach_SalesPersonComissions(SalesPersonComission entity)
		{
			this.SendPropertyChanging();
			entity.SalesPerson = this;
		}
		
		/// <summary>
		/// Removing c calls c.SalesPerson = null, which sets c.SalesPersonID to 0 because that key
		/// is not nullable.
		/// </summary>
		private void detach_SalesPersonComissions(SalesPersonComission entity)
		{
			this.SendPropertyChanging();
			entity.SalesPerson = null;
		}
		
		private void attach_SalesPersonRemarkHistories(SalesPersonRemarkHistory entity)
		{
			this.SendPropertyChanging();
			entity.SalesPerson = this;
		}
		
		private void detach_SalesPersonRemarkHistories(SalesPersonRemarkHistory entity)
		{
			this.SendPropertyChanging();
			entity.SalesPerson = null;
		}
	}
}
