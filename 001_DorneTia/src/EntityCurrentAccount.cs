/*
 * Maps one row of dbo.EntityCurrentAccount to a LINQ to SQL object holding an entity ID, optional
 * document header and user account IDs, two dates, a description, debit and credit amounts and
 * remarks. Each column setter acts only when the value really changes. It then runs its partial
 * Changing hook, raises PropertyChanging, writes the field, raises PropertyChanged and runs its
 * Changed hook, in that order. The three foreign-key IDs are tied to EntityRef references, whose
 * setters also update the parent's EntityCurrentAccounts collection. The DocumentRelations set
 * points each child back here through the attach and detach handlers.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.EntityCurrentAccount")]
	public partial class EntityCurrentAccount : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args object with an empty property name is passed with every PropertyChanging
		/// this class raises. Listeners learn that the object is about to change, but not which
		/// property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _EntityID;
		
		private System.Nullable<int> _DocumentHeaderID;
		
		private System.Nullable<int> _UserAccountID;
		
		private System.DateTime _CreatedDate;
		
		private System.DateTime _ValueDate;
		
		private string _Description;
		
		private decimal _Debit;
		
		private decimal _Credit;
		
		private string _Remarks;
		
		/// <summary>
		/// Holds child rows whose EntityCurrentAccountID matches this ID. The constructor creates
		/// the set with handlers that keep each child's back reference in step.
		/// </summary>
		private EntitySet<DocumentRelation> _DocumentRelations;
		
		/// <summary>
		/// Parent references start empty with HasLoadedOrAssignedValue false; both the raw ID
		/// setters and the association setters check that flag.
		/// </summary>
		private EntityRef<DocumentHeader> _DocumentHeader;
		
		private EntityRef<Entity> _Entity;
		
		private EntityRef<UserAccount> _UserAccount;
		
	#region Extensibility Method Definitions
	/// <summary>
	/// Calls to a partial hook with no implementation elsewhere are removed by the language, so
	/// unused hooks cost nothing. LINQ to SQL calls OnLoaded after reading a row and OnValidate
	/// when changes are submitted.
	/// </summary>
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnEntityIDChanging(int value);
	partial void OnEntityIDChanged();
	partial void OnDocumentHeaderIDChanging(System.Nullable<int> value);
	partial void OnDocumentHeaderIDChanged();
	partial void OnUserAccountIDChanging(System.Nullable<int> value);
	partial void OnUserAccountIDChanged();
	partial void OnCreatedDateChanging(System.DateTime value);
	partial void OnCreatedDateChanged();
	partial void OnValueDateChanging(System.DateTime value);
	partial void OnValueDateChanged();
	partial void OnDescriptionChanging(string value);
	partial void OnDescriptionChanged();
	partial void OnDebitChanging(decimal value);
	partial void OnDebitChanged();
	partial void OnCreditChanging(decimal value);
	partial void OnCreditChanged();
	partial void OnRemarksChanging(string value);
	partial void OnRemarksChanged();
	#endregion
		
		/// <summary>
		/// The attach and detach handlers are wired before OnCreated runs, so code in that hook can
		/// already add relations and have their back references set.
		/// </summary>
		public EntityCurrentAccount()
		{
			this._DocumentRelations = new EntitySet<DocumentRelation>(new Action<DocumentRelation>(this.attach_DocumentRelations), new Action<DocumentRelation>(this.detach_DocumentRelations));
			this._DocumentHeader = default(EntityRef<DocumentHeader>);
			this._Entity = default(EntityRef<Entity>);
			this._UserAccount = default(EntityRef<UserAccount>);
			OnCreated();
		}
		
		/// <summary>
		/// The database assigns this identity value. AutoSync.OnInsert makes LINQ to SQL read it
		/// back into _ID after the insert, so a new object reads 0 until then.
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
				// Writing an equal value returns at once, with no hooks and no events.
				if ((this._ID != value))
				{
					this.OnIDChanging(value);
					// PropertyChanging is raised before the write, so a tracking DataContext can
					// capture the original values before they are lost.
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
					// Once the Entity reference is loaded or assigned, the key must change through
					// the Entity property. Changing only the raw ID would leave it disagreeing
					// with the referenced object, so the setter throws instead.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentHeaderID", DbType="Int")]
		public System.Nullable<int> DocumentHeaderID
		{
			get
			{
				return this._DocumentHeaderID;
			}
			set
			{
				// This uses the lifted comparison on nullable ints. Null against null counts as
				// equal and skips the update, while null against 5 counts as a change.
				if ((this._DocumentHeaderID != value))
				{
					if (this._DocumentHeader.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnDocumentHeaderIDChanging(value);
					this.SendPropertyChanging();
					this._DocumentHeaderID = value;
					this.SendPropertyChanged("DocumentHeaderID");
					this.OnDocumentHeaderIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserAccountID", DbType="Int")]
		public System.Nullable<int> UserAccountID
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedDate", DbType="DateTime NOT NULL")]
		public System.DateTime CreatedDate
		{
			get
			{
				return this._CreatedDate;
			}
			set
			{
				if ((this._CreatedDate != value))
				{
					this.OnCreatedDateChanging(value);
					this.SendPropertyChanging();
					this._CreatedDate = value;
					this.SendPropertyChanged("CreatedDate");
					this.OnCreatedDateChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(100)")]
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
		/// Decimal(18,6) keeps six digits after the point, so 12.5 is stored as 12.500000, and at
		/// most 12 digits fit before it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Debit", DbType="Decimal(18,6) NOT NULL")]
		public decimal Debit
		{
			get
			{
				return this._Debit;
			}
			set
			{
				if ((this._Debit != value))
				{
					this.OnDebitChanging(value);
					this.SendPropertyChanging();
					this._Debit = value;
					this.SendPropertyChanged("Debit");
					this.OnDebitChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Credit", DbType="Decimal(18,6) NOT NULL")]
		public decimal Credit
		{
			get
			{
				return this._Credit;
			}
			set
			{
				if ((this._Credit != value))
				{
					this.OnCreditChanging(value);
					this.SendPropertyChanging();
					this._Credit = value;
					this.SendPropertyChanged("Credit");
					this.OnCreditChanged();
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves this NVarChar(MAX) column out of the optimistic concurrency
		/// check that LINQ to SQL builds for updates.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="EntityCurrentAccount_DocumentRelation", Storage="_DocumentRelations", ThisKey="ID", OtherKey="EntityCurrentAccountID")]
		public EntitySet<DocumentRelation> DocumentRelations
		{
			get
			{
				return this._DocumentRelations;
			}
			set
			{
				// Assign replaces the set's contents with the given items but keeps the same
				// EntitySet instance. The attach and detach handlers from the constructor
				// therefore stay in force.
				this._DocumentRelations.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentHeader_EntityCurrentAccount", Storage="_DocumentHeader", ThisKey="DocumentHeaderID", OtherKey="ID", IsForeignKey=true)]
		public DocumentHeader DocumentHeader
		{
			get
			{
				return this._DocumentHeader.Entity;
			}
			set
			{
				DocumentHeader previousValue = this._DocumentHeader.Entity;
				// The second condition lets the first assignment run even when it equals the
				// current value, such as null, so the reference counts as assigned afterwards.
				if (((previousValue != value) 
							|| (this._DocumentHeader.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this row is removed from the old
						// header's collection. If that removal calls back into this setter with
						// null, the guard finds nothing to change and the call stops there.
						this._DocumentHeader.Entity = null;
						previousValue.EntityCurrentAccounts.Remove(this);
					}
					// The new reference is stored before Add for the same reason: a callback from
					// the header's collection with this same value is stopped by the guard.
					this._DocumentHeader.Entity = value;
					if ((value != null))
					{
						value.EntityCurrentAccounts.Add(this);
						// The key is written straight to the field, bypassing the DocumentHeaderID
						// setter's exception check and hooks, so no DocumentHeaderID change event
						// is raised.
						this._DocumentHeaderID = value.ID;
					}
					else
					{
						// Clearing the header also clears the key, so DocumentHeaderID reads null
						// afterwards.
						this._DocumentHeaderID = default(Nullable<int>);
					}
					this.SendPropertyChanged("DocumentHeader");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Entity_EntityCurrentAccount", Storage="_Entity", ThisKey="EntityID", OtherKey="ID", IsForeignKey=true)]
		public Entity Entity
		{
			get
			{
				return this._Entity.Entity;
			}
			set
			{
				Entity previousValue = this._Entity.Entity;
				if (((previousValue != value) 
							|| (this._Entity.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Entity.Entity = null;
						previousValue.EntityCurrentAccounts.Remove(this);
					}
					this._Entity.Entity = value;
					if ((value != null))
					{
						value.EntityCurrentAccounts.Add(this);
						this._EntityID = value.ID;
					}
					else
					{
						// EntityID is a plain int rather than a nullable one, so removing the
						// entity leaves 0 in it instead of null.
						this._EntityID = default(int);
					}
					this.SendPropertyChanged("Entity");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_EntityCurrentAccount", Storage="_UserAccount", ThisKey="UserAccountID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.EntityCurrentAccounts.Remove(this);
					}
					this._UserAccount.Entity = value;
					if ((value != null))
					{
						value.EntityCurrentAccounts.Add(this);
						this._UserAccountID = value.ID;
					}
					else
					{
						// Detaching the user account sets UserAccountID back to null.
						this._UserAccountID = default(Nullable<int>);
					}
					this.SendPropertyChanged("UserAccount");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Does nothing when there are no subscribers. Otherwise it passes the shared empty-name
		/// args.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Each call builds a new args object carrying the property name. Association setters pass
		/// the reference name, such as "DocumentHeader", not the key name, even though they rewrite
		/// the key too.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// The EntitySet calls this when a relation is added. PropertyChanging first flags this
		/// object as changing, then the child's EntityCurrentAccount is pointed back at this row.
		/// </summary>
		private void attach_DocumentRelations(DocumentRelation entity)
		{
			this.SendPropertyChanging();
			entity.EntityCurrentAccount = this;
		}
		
		/// <summary>
		/// The EntitySet calls this when a relation is removed; it clears the child's back
		/// reference to this row.
		/// </summary>
		private void detach_DocumentRelations(DocumentRelation entity)
		{
			this.SendPropertyChanging();
			entity.EntityCurrentAccount = null;
		}
	}
}
