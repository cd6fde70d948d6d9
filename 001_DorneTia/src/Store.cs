/*
 * Maps one row of the dbo.Store table to an object for LINQ to SQL and keeps each foreign-key
 * column in step with its related object. Column values sit in private fields and the property
 * setters raise PropertyChanging before and PropertyChanged after every real change, so the data
 * context can track edits. Each nullable key column has a paired EntityRef, and the two can't be
 * set independently once the reference has been loaded or assigned. The two EntitySet collections
 * call back into attach and detach methods, which point each child row at this store or clear it.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Properties carrying ColumnAttribute are read and written through the private field named in
	/// Storage, so the setters below run only when other code sets the property directly.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Store")]
	public class Store : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// event, so a listener learns that the object is about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Code;
		
		private string _Designation;
		
		private bool _IsActive;
		
		/// <summary>
		/// Each nullable int column below holds the raw key of a related row, and null means no
		/// related row; its matching EntityRef field further down holds the loaded object itself.
		/// </summary>
		private System.Nullable<int> _InvoiceDocumentTypeID;
		
		private System.Nullable<int> _CreditNoteDocumentTypeID;
		
		private System.Nullable<int> _TransportDocumentTypeID;
		
		private System.Nullable<int> _FamilyID;
		
		private bool _IsBlocked;

	    private System.Nullable<int> _ServiceZoneID;
	
		private System.Nullable<int> _InvoiceElectronicDocumentTypeID;
		
		private System.Nullable<int> _CreditNoteElectronicDocumentTypeID;
		
		/// <summary>
		/// These are the child sides of one-to-many links, with rows matched on ID equal to their
		/// StoreID.
		/// </summary>
		private EntitySet<StoreTerminalConfiguration> _StoreTerminalConfigurations;
		
		private EntitySet<UserAccountStore> _UserAccountStores;
		
		/// <summary>
		/// The numbered references map to key columns as follows: _DocumentType to
		/// CreditNoteDocumentTypeID, _DocumentType1 to CreditNoteElectronicDocumentTypeID,
		/// _DocumentType2 to InvoiceDocumentTypeID, _DocumentType3 to
		/// InvoiceElectronicDocumentTypeID, and _DocumentType4 to TransportDocumentTypeID.
		/// </summary>
		private EntityRef<DocumentType> _DocumentType;

		private EntityRef<DocumentType> _DocumentType1;

		private EntityRef<Family> _Family;

		private EntityRef<DocumentType> _DocumentType2;

		private EntityRef<DocumentType> _DocumentType3;

		private EntityRef<ServiceZone> _ServiceZone;

		private EntityRef<DocumentType> _DocumentType4;
		public Store()
		{
			// The callbacks passed here make adding an item to the collection run
			// attach_StoreTerminalConfigurations and removing one run
			// detach_StoreTerminalConfigurations, so the child's back reference follows the
			// collection.
			this._StoreTerminalConfigurations = new EntitySet<StoreTerminalConfiguration>(new Action<StoreTerminalConfiguration>(this.attach_StoreTerminalConfigurations), new Action<StoreTerminalConfiguration>(this.detach_StoreTerminalConfigurations));
			this._UserAccountStores = new EntitySet<UserAccountStore>(new Action<UserAccountStore>(this.attach_UserAccountStores), new Action<UserAccountStore>(this.detach_UserAccountStores));
			// A default EntityRef holds no loaded or assigned value, which is the state the
			// key-column setters check before they let the raw key change.
			this._DocumentType = default(EntityRef<DocumentType>);
			this._DocumentType1 = default(EntityRef<DocumentType>);
			this._Family = default(EntityRef<Family>);
			this._DocumentType2 = default(EntityRef<DocumentType>);
			this._DocumentType3 = default(EntityRef<DocumentType>);
			this._ServiceZone = default(EntityRef<ServiceZone>);
			this._DocumentType4 = default(EntityRef<DocumentType>);
		}
		
		/// <summary>
		/// The database generates the identity value, and AutoSync.OnInsert copies it back into _ID
		/// after an insert, so ID is not meaningful on a new object before it is submitted.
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
				// Setting the value it already holds does nothing and raises no events, which
				// keeps an unchanged entity from being marked as edited.
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false and the length in DbType describe the column only; the setter does not
		/// check for null or length, so a null or a value longer than 10 characters fails only when
		/// the database rejects it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(10) NOT NULL", CanBeNull=false)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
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
					this.SendPropertyChanging();
					this._Designation = value;
					this.SendPropertyChanged("Designation");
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
					this.SendPropertyChanging();
					this._IsActive = value;
					this.SendPropertyChanged("IsActive");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvoiceDocumentTypeID", DbType="Int")]
		public System.Nullable<int> InvoiceDocumentTypeID
		{
			get
			{
				return this._InvoiceDocumentTypeID;
			}
			set
			{
				if ((this._InvoiceDocumentTypeID != value))
				{
					// Once DocumentType2 has been loaded or assigned, changing the raw key would
					// leave the key and the object disagreeing, so this throws; change the key
					// through DocumentType2 instead.
					if (this._DocumentType2.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._InvoiceDocumentTypeID = value;
					this.SendPropertyChanged("InvoiceDocumentTypeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreditNoteDocumentTypeID", DbType="Int")]
		public System.Nullable<int> CreditNoteDocumentTypeID
		{
			get
			{
				return this._CreditNoteDocumentTypeID;
			}
			set
			{
				if ((this._CreditNoteDocumentTypeID != value))
				{
					// The guard uses _DocumentType because that reference is the one keyed on
					// CreditNoteDocumentTypeID.
					if (this._DocumentType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CreditNoteDocumentTypeID = value;
					this.SendPropertyChanged("CreditNoteDocumentTypeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TransportDocumentTypeID", DbType="Int")]
		public System.Nullable<int> TransportDocumentTypeID
		{
			get
			{
				return this._TransportDocumentTypeID;
			}
			set
			{
				if ((this._TransportDocumentTypeID != value))
				{
					// Transport is guarded by _DocumentType4, the reference mapped to
					// TransportDocumentTypeID.
					if (this._DocumentType4.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TransportDocumentTypeID = value;
					this.SendPropertyChanged("TransportDocumentTypeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FamilyID", DbType="Int")]
		public System.Nullable<int> FamilyID
		{
			get
			{
				return this._FamilyID;
			}
			set
			{
				if ((this._FamilyID != value))
				{
					// As with the document-type keys, FamilyID is locked once the Family reference
					// holds a value, so assign Family to move the store.
					if (this._Family.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._FamilyID = value;
					this.SendPropertyChanged("FamilyID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsBlocked", DbType="Bit NOT NULL")]
		public bool IsBlocked
		{
			get
			{
				return this._IsBlocked;
			}
			set
			{
				if ((this._IsBlocked != value))
				{
					this.SendPropertyChanging();
					this._IsBlocked = value;
					this.SendPropertyChanged("IsBlocked");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ServiceZoneID", DbType="Int")]
		public System.Nullable<int> ServiceZoneID
		{
			get
			{
				return this._ServiceZoneID;
			}
			set
			{
				if ((this._ServiceZoneID != value))
				{
					if (this._ServiceZone.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ServiceZoneID = value;
					this.SendPropertyChanged("ServiceZoneID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvoiceElectronicDocumentTypeID", DbType="Int")]
		public System.Nullable<int> InvoiceElectronicDocumentTypeID
		{
			get
			{
				return this._InvoiceElectronicDocumentTypeID;
			}
			set
			{
				if ((this._InvoiceElectronicDocumentTypeID != value))
				{
					// The electronic invoice key is guarded by _DocumentType3, not by
					// _DocumentType2.
					if (this._DocumentType3.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._InvoiceElectronicDocumentTypeID = value;
					this.SendPropertyChanged("InvoiceElectronicDocumentTypeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreditNoteElectronicDocumentTypeID", DbType="Int")]
		public System.Nullable<int> CreditNoteElectronicDocumentTypeID
		{
			get
			{
				return this._CreditNoteElectronicDocumentTypeID;
			}
			set
			{
				if ((this._CreditNoteElectronicDocumentTypeID != value))
				{
					// The electronic credit-note key is guarded by _DocumentType1.
					if (this._DocumentType1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CreditNoteElectronicDocumentTypeID = value;
					this.SendPropertyChanged("CreditNoteElectronicDocumentTypeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Store_StoreTerminalConfiguration", Storage="_StoreTerminalConfigurations", ThisKey="ID", OtherKey="StoreID")]
		public EntitySet<StoreTerminalConfiguration> StoreTerminalConfigurations
		{
			get
			{
				return this._StoreTerminalConfigurations;
			}
			set
			{
				// Assign replaces the collection's contents with the given items, and each item
				// added or removed goes through the attach or detach callback set up in the
				// constructor.
				this._StoreTerminalConfigurations.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Store_UserAccountStore", Storage="_UserAccountStores", ThisKey="ID", OtherKey="StoreID")]
		public EntitySet<UserAccountStore> UserAccountStores
		{
			get
			{
				return this._UserAccountStores;
			}
			set
			{
				this._UserAccountStores.Assign(value);
			}
		}
		
		/// <summary>
		/// The property name does not say so, but this reference is the credit-note document type,
		/// joined on CreditNoteDocumentTypeID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_Store", Storage="_DocumentType", ThisKey="CreditNoteDocumentTypeID", OtherKey="ID", IsForeignKey=true)]
		public DocumentType DocumentType
		{
			get
			{
				return this._DocumentType.Entity;
			}
			set
			{
				DocumentType previousValue = this._DocumentType.Entity;
				// The second test makes the first assignment always go through, even when
				// assigning null to a reference that has never been loaded, because that is what
				// marks the reference as assigned and clears the key column. For example, with
				// CreditNoteDocumentTypeID at 5 and nothing loaded, setting null leaves the key
				// null.
				if (((previousValue != value) 
							|| (this._DocumentType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before removing this store from the old owner's
						// collection, so if that removal comes back into this setter it sees no
						// previous value and does not remove twice.
						this._DocumentType.Entity = null;
						previousValue.Stores.Remove(this);
					}
					this._DocumentType.Entity = value;
					if ((value != null))
					{
						value.Stores.Add(this);
						// The key field is written directly, not through CreditNoteDocumentTypeID,
						// because that property would throw now that the reference holds a value.
						this._CreditNoteDocumentTypeID = value.ID;
					}
					else
					{
						// Clearing the reference also clears the key, so saving writes NULL to the
						// column.
						this._CreditNoteDocumentTypeID = default(Nullable<int>);
					}
					this.SendPropertyChanged("DocumentType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_Store1", Storage="_DocumentType1", ThisKey="CreditNoteElectronicDocumentTypeID", OtherKey="ID", IsForeignKey=true)]
		public DocumentType DocumentType1
		{
			get
			{
				return this._DocumentType1.Entity;
			}
			set
			{
				DocumentType previousValue = this._DocumentType1.Entity;
				if (((previousValue != value) 
							|| (this._DocumentType1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentType1.Entity = null;
						// Each numbered DocumentType reference keeps its own collection on the
						// other side, Stores1 here, so one document type can be linked to a store
						// in several roles at once.
						previousValue.Stores1.Remove(this);
					}
					this._DocumentType1.Entity = value;
					if ((value != null))
					{
						value.Stores1.Add(this);
						this._CreditNoteElectronicDocumentTypeID = value.ID;
					}
					else
					{
						this._CreditNoteElectronicDocumentTypeID = default(Nullable<int>);
					}
					this.SendPropertyChanged("DocumentType1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Family_Store", Storage="_Family", ThisKey="FamilyID", OtherKey="ID", IsForeignKey=true)]
		public Family Family
		{
			get
			{
				return this._Family.Entity;
			}
			set
			{
				Family previousValue = this._Family.Entity;
				if (((previousValue != value) 
							|| (this._Family.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Family.Entity = null;
						// The same detach, assign and reattach order as for the document types
						// applies here, using Family's Stores collection.
						previousValue.Stores.Remove(this);
					}
					this._Family.Entity = value;
					if ((value != null))
					{
						value.Stores.Add(this);
						this._FamilyID = value.ID;
					}
					else
					{
						this._FamilyID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Family");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_Store2", Storage="_DocumentType2", ThisKey="InvoiceDocumentTypeID", OtherKey="ID", IsForeignKey=true)]
		public DocumentType DocumentType2
		{
			get
			{
				return this._DocumentType2.Entity;
			}
			set
			{
				DocumentType previousValue = this._DocumentType2.Entity;
				if (((previousValue != value) 
							|| (this._DocumentType2.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentType2.Entity = null;
						// Stores2 is the collection for the invoice role, matching the
						// InvoiceDocumentTypeID key written below.
						previousValue.Stores2.Remove(this);
					}
					this._DocumentType2.Entity = value;
					if ((value != null))
					{
						value.Stores2.Add(this);
						this._InvoiceDocumentTypeID = value.ID;
					}
					else
					{
						this._InvoiceDocumentTypeID = default(Nullable<int>);
					}
					this.SendPropertyChanged("DocumentType2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_Store3", Storage="_DocumentType3", ThisKey="InvoiceElectronicDocumentTypeID", OtherKey="ID", IsForeignKey=true)]
		public DocumentType DocumentType3
		{
			get
			{
				return this._DocumentType3.Entity;
			}
			set
			{
				DocumentType previousValue = this._DocumentType3.Entity;
				if (((previousValue != value) 
							|| (this._DocumentType3.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentType3.Entity = null;
						// Stores3 matches the electronic invoice role and its key
						// InvoiceElectronicDocumentTypeID.
						previousValue.Stores3.Remove(this);
					}
					this._DocumentType3.Entity = value;
					if ((value != null))
					{
						value.Stores3.Add(this);
						this._InvoiceElectronicDocumentTypeID = value.ID;
					}
					else
					{
						this._InvoiceElectronicDocumentTypeID = default(Nullable<int>);
					}
					this.SendPropertyChanged("DocumentType3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ServiceZone_Store", Storage="_ServiceZone", ThisKey="ServiceZoneID", OtherKey="ID", IsForeignKey=true)]
		public ServiceZone ServiceZone
		{
			get
			{
				return this._ServiceZone.Entity;
			}
			set
			{
				ServiceZone previousValue = this._ServiceZone.Entity;
				if (((previousValue != value) 
							|| (this._ServiceZone.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ServiceZone.Entity = null;
						// ServiceZone follows the same pattern: leave the old zone's Stores, join
						// the new one, and copy its ID or null into ServiceZoneID.
						previousValue.Stores.Remove(this);
					}
					this._ServiceZone.Entity = value;
					if ((value != null))
					{
						value.Stores.Add(this);
						this._ServiceZoneID = value.ID;
					}
					else
					{
						this._ServiceZoneID = default(Nullable<int>);
					}
					this.SendPropertyChanged("ServiceZone");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_Store4", Storage="_DocumentType4", ThisKey="TransportDocumentTypeID", OtherKey="ID", IsForeignKey=true)]
		public DocumentType DocumentType4
		{
			get
			{
				return this._DocumentType4.Entity;
			}
			set
			{
				DocumentType previousValue = this._DocumentType4.Entity;
				if (((previousValue != value) 
							|| (this._DocumentType4.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentType4.Entity = null;
						// Stores4 matches the transport role and its key TransportDocumentTypeID.
						previousValue.Stores4.Remove(this);
					}
					this._DocumentType4.Entity = value;
					if ((value != null))
					{
						value.Stores4.Add(this);
						this._TransportDocumentTypeID = value.ID;
					}
					else
					{
						this._TransportDocumentTypeID = default(Nullable<int>);
					}
					this.SendPropertyChanged("DocumentType4");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before a field changes so a listener can record the old state; it sends the
		/// shared empty-named arguments rather than a property name.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raised after the field has changed, and unlike the changing event it allocates new
		/// arguments each time that carry the property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when an item is added to StoreTerminalConfigurations and sets the item's Store to
		/// this store, so the link is also held on the child's side.
		/// </summary>
		private void attach_StoreTerminalConfigurations(StoreTerminalConfiguration entity)
		{
			this.SendPropertyChanging();
			entity.Store = this;
		}
		
		/// <summary>
		/// Runs when an item is removed from the collection and clears the item's Store reference.
		/// </summary>
		private void detach_StoreTerminalConfigurations(StoreTerminalConfiguration entity)
		{
			this.SendPropertyChanging();
			entity.Store = null;
		}
		
		/// <summary>
		/// Does the same for UserAccountStores: an added row gets its Store set to this store.
		/// </summary>
		private void attach_UserAccountStores(UserAccountStore entity)
		{
			this.SendPropertyChanging();
			entity.Store = this;
		}
		
		/// <summary>
		/// A row removed from UserAccountStores gets its Store cleared; before that, this store
		/// raises PropertyChanging, as it does in every callback here.
		/// </summary>
		private void detach_UserAccountStores(UserAccountStore entity)
		{
			this.SendPropertyChanging();
			entity.Store = null;
		}
	}
}
