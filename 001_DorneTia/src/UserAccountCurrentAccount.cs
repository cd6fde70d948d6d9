/*
 * Maps dbo.UserAccountCurrentAccount, a row owned by one user account that may point at a document
 * header and at the user account that created it, and that is the parent of a set of document
 * relations. Scalar setters store only on a real change between the partial hooks and change
 * events. Each of the three foreign keys pairs with an EntityRef whose setter writes the key and
 * moves this row between the matching collections on the old and new parent, and the key setters
 * throw once their reference holds a value; DocumentRelations changes flow through EntitySet
 * callbacks instead.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.UserAccountCurrentAccount")]
	public partial class UserAccountCurrentAccount : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _UserAccountID;
		
		private System.Nullable<int> _DocumentID;
		
		/// <summary>
		/// Nullable, so a row can exist with no creating account; it is the key behind
		/// UserAccount1, not UserAccount.
		/// </summary>
		private System.Nullable<int> _CreatedUserAccountID;
		
		private EntitySet<DocumentRelation> _DocumentRelations;
		
		private EntityRef<DocumentHeader> _DocumentHeader;
		
		private EntityRef<UserAccount> _UserAccount;
		
		/// <summary>
		/// Second reference to UserAccount, tied to CreatedUserAccountID and to the
		/// UserAccountCurrentAccounts1 collection, so the two links to UserAccount stay apart.
		/// </summary>
		private EntityRef<UserAccount> _UserAccount1;
		
	#region Extensibility Method Definitions
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnUserAccountIDChanging(int value);
	partial void OnUserAccountIDChanged();
	partial void OnDocumentIDChanging(System.Nullable<int> value);
	partial void OnDocumentIDChanged();
	partial void OnCreatedUserAccountIDChanging(System.Nullable<int> value);
	partial void OnCreatedUserAccountIDChanged();
	#endregion
		
		public UserAccountCurrentAccount()
		{
			// DocumentRelations is created with callbacks so that adding or removing a relation
			// also sets or clears its UserAccountCurrentAccount; the three EntityRefs start
			// neither loaded nor assigned.
			this._DocumentRelations = new EntitySet<DocumentRelation>(new Action<DocumentRelation>(this.attach_DocumentRelations), new Action<DocumentRelation>(this.detach_DocumentRelations));
			this._DocumentHeader = default(EntityRef<DocumentHeader>);
			this._UserAccount = default(EntityRef<UserAccount>);
			this._UserAccount1 = default(EntityRef<UserAccount>);
			OnCreated();
		}
		
		/// <summary>
		/// Database-generated; AutoSync.OnInsert refreshes it after insert, and ID is 0 until then.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentID", DbType="Int")]
		public System.Nullable<int> DocumentID
		{
			get
			{
				return this._DocumentID;
			}
			set
			{
				if ((this._DocumentID != value))
				{
					// Guards against DocumentID disagreeing with a loaded or assigned
					// DocumentHeader; with DocumentHeader held, change the document through that
					// property. Nullable comparison means null to null is no change.
					if (this._DocumentHeader.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnDocumentIDChanging(value);
					this.SendPropertyChanging();
					this._DocumentID = value;
					this.SendPropertyChanged("DocumentID");
					this.OnDocumentIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedUserAccountID", DbType="Int")]
		public System.Nullable<int> CreatedUserAccountID
		{
			get
			{
				return this._CreatedUserAccountID;
			}
			set
			{
				if ((this._CreatedUserAccountID != value))
				{
					// The guard here checks _UserAccount1, the reference behind
					// CreatedUserAccountID, not _UserAccount.
					if (this._UserAccount1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnCreatedUserAccountIDChanging(value);
					this.SendPropertyChanging();
					this._CreatedUserAccountID = value;
					this.SendPropertyChanged("CreatedUserAccountID");
					this.OnCreatedUserAccountIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccountCurrentAccount_DocumentRelation", Storage="_DocumentRelations", ThisKey="ID", OtherKey="UserCurrentAccountID")]
		public EntitySet<DocumentRelation> DocumentRelations
		{
			get
			{
				return this._DocumentRelations;
			}
			set
			{
				// Assign swaps in the given items through the same set, so the attach and detach
				// callbacks run for each.
				this._DocumentRelations.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentHeader_UserAccountCurrentAccount", Storage="_DocumentHeader", ThisKey="DocumentID", OtherKey="ID", IsForeignKey=true)]
		public DocumentHeader DocumentHeader
		{
			get
			{
				return this._DocumentHeader.Entity;
			}
			set
			{
				DocumentHeader previousValue = this._DocumentHeader.Entity;
				// Runs on a different header or on a reference never loaded or assigned, so a
				// first assignment of null still marks it assigned.
				if (((previousValue != value) 
							|| (this._DocumentHeader.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentHeader.Entity = null;
						previousValue.UserAccountCurrentAccounts.Remove(this);
					}
					this._DocumentHeader.Entity = value;
					if ((value != null))
					{
						value.UserAccountCurrentAccounts.Add(this);
						this._DocumentID = value.ID;
					}
					else
					{
						// Setting the header to null clears DocumentID to null, not 0, since the
						// key is nullable; a header with ID 40 instead gives DocumentID 40.
						this._DocumentID = default(Nullable<int>);
					}
					this.SendPropertyChanged("DocumentHeader");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_UserAccountCurrentAccount", Storage="_UserAccount", ThisKey="UserAccountID", OtherKey="ID", IsForeignKey=true)]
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
						// Cleared before Remove so that a removal callback setting UserAccount to
						// null finds nothing left to change.
						this._UserAccount.Entity = null;
						previousValue.UserAccountCurrentAccounts.Remove(this);
					}
					this._UserAccount.Entity = value;
					if ((value != null))
					{
						value.UserAccountCurrentAccounts.Add(this);
						// UserAccountID is NOT NULL, so a null account leaves it 0 below rather
						// than null.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_UserAccountCurrentAccount1", Storage="_UserAccount1", ThisKey="CreatedUserAccountID", OtherKey="ID", IsForeignKey=true)]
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
						// Moves the row out of the old account's UserAccountCurrentAccounts1, the
						// collection for created rows, not UserAccountCurrentAccounts.
						previousValue.UserAccountCurrentAccounts1.Remove(this);
					}
					this._UserAccount1.Entity = value;
					if ((value != null))
					{
						value.UserAccountCurrentAccounts1.Add(this);
						this._CreatedUserAccountID = value.ID;
					}
					else
					{
						// Unlike UserAccountID, CreatedUserAccountID returns to null when the
						// creator is cleared.
						this._CreatedUserAccountID = default(Nullable<int>);
					}
					this.SendPropertyChanged("UserAccount1");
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
		
		/// <summary>
		/// Runs for each relation added to DocumentRelations: raises PropertyChanging on this row,
		/// then points the relation back at it.
		/// </summary>
		private void attach_DocumentRelations(DocumentRelation entity)
		{
			this.SendPropertyChanging();
			entity.UserAccountCurrentAccount = this;
		}
		
		/// <summary>
		/// Runs for each relation removed from the set and clears its UserAccountCurrentAccount.
		/// </summary>
		private void detach_DocumentRelations(DocumentRelation entity)
		{
			this.SendPropertyChanging();
			entity.UserAccountCurrentAccount = null;
		}
	}
}
