/*
 * Maps rows of the dbo.Country table to objects that LINQ to SQL can load, track and write back.
 * Each scalar setter compares the new value with the stored one. Only when they differ does it run
 * a partial Changing hook, raise PropertyChanging, store the value, raise PropertyChanged and run
 * a partial Changed hook. Six EntitySet collections hold the rows of other tables whose foreign
 * key matches this ID. Their attach and detach callbacks, wired in the constructor, keep each
 * child's reference to its country in step as items are added or removed.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Country")]
	public partial class Country : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared argument with an empty property name serves every PropertyChanging raise, so
		/// raising it allocates nothing; listeners learn that the object is about to change, not
		/// which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Code;
		
		private string _Designation;
		
		private bool _IsActive;
		
		private EntitySet<DocumentHeader> _DocumentHeaders;
		
		/// <summary>
		/// A second collection of document headers, matched on UnloadCountryID rather than
		/// EntityCountryID, so one header can refer to two countries through separate associations.
		/// </summary>
		private EntitySet<DocumentHeader> _DocumentHeaders1;
		
		private EntitySet<Entity> _Entities;
		
		private EntitySet<EntityAddress> _EntityAddresses;
		
		private EntitySet<EntityContact> _EntityContacts;
		
		private EntitySet<SalesPerson> _SalesPersons;
		
	#region Extensibility Method Definitions
	/// <summary>
	/// LINQ to SQL calls OnLoaded after building an object from a query row and OnValidate before
	/// submitting its insert, update or delete; where no other part of this partial class
	/// implements a hook, calls to it do nothing.
	/// </summary>
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnCodeChanging(string value);
	partial void OnCodeChanged();
	partial void OnDesignationChanging(string value);
	partial void OnDesignationChanged();
	partial void OnIsActiveChanging(bool value);
	partial void OnIsActiveChanged();
	#endregion
		
		public Country()
		{
			// All six collections exist before OnCreated runs, so an implementation of that hook
			// can already add children; each pair of callbacks fires when an item enters or leaves
			// its set.
			this._DocumentHeaders = new EntitySet<DocumentHeader>(new Action<DocumentHeader>(this.attach_DocumentHeaders), new Action<DocumentHeader>(this.detach_DocumentHeaders));
			this._DocumentHeaders1 = new EntitySet<DocumentHeader>(new Action<DocumentHeader>(this.attach_DocumentHeaders1), new Action<DocumentHeader>(this.detach_DocumentHeaders1));
			this._Entities = new EntitySet<Entity>(new Action<Entity>(this.attach_Entities), new Action<Entity>(this.detach_Entities));
			this._EntityAddresses = new EntitySet<EntityAddress>(new Action<EntityAddress>(this.attach_EntityAddresses), new Action<EntityAddress>(this.detach_EntityAddresses));
			this._EntityContacts = new EntitySet<EntityContact>(new Action<EntityContact>(this.attach_EntityContacts), new Action<EntityContact>(this.detach_EntityContacts));
			this._SalesPersons = new EntitySet<SalesPerson>(new Action<SalesPerson>(this.attach_SalesPersons), new Action<SalesPerson>(this.detach_SalesPersons));
			OnCreated();
		}
		
		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert means the database, not this setter, supplies the
		/// identity on insert, and the value is read back into this property afterwards; a new
		/// instance reads 0 until then.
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
				// Equal values skip the whole block, so reassigning the current ID raises no
				// events. The Changing hook runs before any state moves, so an exception thrown
				// there leaves the old value in place.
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
		
		/// <summary>
		/// The column holds at most two characters and cannot be null; the setter itself checks
		/// neither limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(2) NOT NULL", CanBeNull=false)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				// String inequality compares contents, so assigning a different string instance
				// with the same characters, such as a fresh "PT" over a stored "PT", raises no
				// events.
				if ((this._Code != value))
				{
					this.OnCodeChanging(value);
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
					this.OnCodeChanged();
				}
			}
		}
		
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
		
		/// <summary>
		/// Holds the document headers whose EntityCountryID equals this country's ID; adding one
		/// runs attach_DocumentHeaders.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Country_DocumentHeader", Storage="_DocumentHeaders", ThisKey="ID", OtherKey="EntityCountryID")]
		public EntitySet<DocumentHeader> DocumentHeaders
		{
			get
			{
				return this._DocumentHeaders;
			}
			set
			{
				// Assign replaces the contents of the existing set instead of swapping the field,
				// so the callbacks wired in the constructor stay attached to the collection.
				this._DocumentHeaders.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Country_DocumentHeader1", Storage="_DocumentHeaders1", ThisKey="ID", OtherKey="UnloadCountryID")]
		public EntitySet<DocumentHeader> DocumentHeaders1
		{
			get
			{
				return this._DocumentHeaders1;
			}
			set
			{
				this._DocumentHeaders1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Country_Entity", Storage="_Entities", ThisKey="ID", OtherKey="CountryID")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Country_EntityAddress", Storage="_EntityAddresses", ThisKey="ID", OtherKey="CountryID")]
		public EntitySet<EntityAddress> EntityAddresses
		{
			get
			{
				return this._EntityAddresses;
			}
			set
			{
				this._EntityAddresses.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Country_EntityContact", Storage="_EntityContacts", ThisKey="ID", OtherKey="CountryID")]
		public EntitySet<EntityContact> EntityContacts
		{
			get
			{
				return this._EntityContacts;
			}
			set
			{
				this._EntityContacts.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Country_SalesPerson", Storage="_SalesPersons", ThisKey="ID", OtherKey="CountryID")]
		public EntitySet<SalesPerson> SalesPersons
		{
			get
			{
				return this._SalesPersons;
			}
			set
			{
				this._SalesPersons.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised by every scalar setter just before the field changes and by every attach or
		/// detach callback, which lets a change tracker record the original state first.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new argument object carries the property name on each call; nothing is raised when no
		/// handler is subscribed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Announces that this country is changing, then points the added header's Country
		/// reference at it, so the association is visible from both sides.
		/// </summary>
		private void attach_DocumentHeaders(DocumentHeader entity)
		{
			this.SendPropertyChanging();
			entity.Country = this;
		}
		
		/// <summary>
		/// Clears the removed header's Country reference, after the same changing notification as
		/// on attach.
		/// </summary>
		private void detach_DocumentHeaders(DocumentHeader entity)
		{
			this.SendPropertyChanging();
			entity.Country = null;
		}
		
		/// <summary>
		/// Same pattern as attach_DocumentHeaders but for the unload association, so it sets
		/// Country1, not Country.
		/// </summary>
		private void attach_DocumentHeaders1(DocumentHeader entity)
		{
			this.SendPropertyChanging();
			entity.Country1 = this;
		}
		
		private void detach_DocumentHeaders1(DocumentHeader entity)
		{
			this.SendPropertyChanging();
			entity.Country1 = null;
		}
		
		private void attach_Entities(Entity entity)
		{
			this.SendPropertyChanging();
			entity.Country = this;
		}
		
		private void detach_Entities(Entity entity)
		{
			this.SendPropertyChanging();
			entity.Country = null;
		}
		
		private void attach_EntityAddresses(EntityAddress entity)
		{
			this.SendPropertyChanging();
			entity.Country = this;
		}
		
		private void detach_EntityAddresses(EntityAddress entity)
		{
			this.SendPropertyChanging();
			entity.Country = null;
		}
		
		private void attach_EntityContacts(EntityContact entity)
		{
			this.SendPropertyChanging();
			entity.Country = this;
		}
		
		private void detach_EntityContacts(EntityContact entity)
		{
			this.SendPropertyChanging();
			entity.Country = null;
		}
		
		private void attach_SalesPersons(SalesPerson entity)
		{
			this.SendPropertyChanging();
			entity.Country = this;
		}
		
		private void detach_SalesPersons(SalesPerson entity)
		{
			this.SendPropertyChanging();
			entity.Country = null;
		}
	}
}
