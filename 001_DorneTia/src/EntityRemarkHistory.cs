/*
 * Maps one row of dbo.EntityRemarkHistory to a LINQ to SQL object holding an entity ID, an
 * optional user account ID, a change time and remarks text. A column setter acts only on a real
 * change and runs its Changing hook, PropertyChanging, the write, PropertyChanged and its Changed
 * hook, in that order. Two associations, Entity and UserAccount, keep their key fields and the
 * parents' EntityRemarkHistories collections in step. Their raw keys throw if written while the
 * matching reference is loaded or assigned.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.EntityRemarkHistory")]
	public partial class EntityRemarkHistory : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args object with an empty property name is passed with every PropertyChanging
		/// raised by this class.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _EntityID;
		
		private System.Nullable<int> _ChangedUserAccountID;
		
		private System.DateTime _ChangedDateTime;
		
		private string _Remarks;
		
		private EntityRef<Entity> _Entity;
		
		private EntityRef<UserAccount> _UserAccount;
		
	#region Extensibility Method Definitions
	/// <summary>
	/// Partial hooks without an implementation are removed along with their calls. LINQ to SQL
	/// calls OnLoaded after reading a row and OnValidate when changes are submitted.
	/// </summary>
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnEntityIDChanging(int value);
	partial void OnEntityIDChanged();
	partial void OnChangedUserAccountIDChanging(System.Nullable<int> value);
	partial void OnChangedUserAccountIDChanged();
	partial void OnChangedDateTimeChanging(System.DateTime value);
	partial void OnChangedDateTimeChanged();
	partial void OnRemarksChanging(string value);
	partial void OnRemarksChanged();
	#endregion
		
		public EntityRemarkHistory()
		{
			this._Entity = default(EntityRef<Entity>);
			this._UserAccount = default(EntityRef<UserAccount>);
			OnCreated();
		}
		
		/// <summary>
		/// The database generates this identity value, and it is read back into _ID after insert.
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
					// While the Entity reference is loaded or assigned, EntityID must change
					// through that reference, so a direct write throws.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChangedUserAccountID", DbType="Int")]
		public System.Nullable<int> ChangedUserAccountID
		{
			get
			{
				return this._ChangedUserAccountID;
			}
			set
			{
				// The key is guarded by the UserAccount reference, not by a property named after
				// the key. Once that reference is set, this setter throws.
				if ((this._ChangedUserAccountID != value))
				{
					if (this._UserAccount.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnChangedUserAccountIDChanging(value);
					this.SendPropertyChanging();
					this._ChangedUserAccountID = value;
					this.SendPropertyChanged("ChangedUserAccountID");
					this.OnChangedUserAccountIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChangedDateTime", DbType="DateTime NOT NULL")]
		public System.DateTime ChangedDateTime
		{
			get
			{
				return this._ChangedDateTime;
			}
			set
			{
				if ((this._ChangedDateTime != value))
				{
					this.OnChangedDateTimeChanging(value);
					this.SendPropertyChanging();
					this._ChangedDateTime = value;
					this.SendPropertyChanged("ChangedDateTime");
					this.OnChangedDateTimeChanged();
				}
			}
		}
		
		/// <summary>
		/// With UpdateCheck.Never, the NVarChar(MAX) remarks are not compared during the optimistic
		/// concurrency check on update.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Entity_EntityRemarkHistory", Storage="_Entity", ThisKey="EntityID", OtherKey="ID", IsForeignKey=true)]
		public Entity Entity
		{
			get
			{
				return this._Entity.Entity;
			}
			set
			{
				Entity previousValue = this._Entity.Entity;
				// The second condition lets a first assignment of null run, so the reference
				// counts as assigned afterwards.
				if (((previousValue != value) 
							|| (this._Entity.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this row is removed from the old
						// parent's collection, so a callback from that removal setting null finds
						// nothing to change.
						this._Entity.Entity = null;
						previousValue.EntityRemarkHistories.Remove(this);
					}
					this._Entity.Entity = value;
					if ((value != null))
					{
						value.EntityRemarkHistories.Add(this);
						this._EntityID = value.ID;
					}
					else
					{
						this._EntityID = default(int);
					}
					this.SendPropertyChanged("Entity");
				}
			}
		}
		
		/// <summary>
		/// ThisKey is ChangedUserAccountID, so assigning UserAccount writes that column.
		/// PropertyChanged reports "UserAccount", not the key name.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_EntityRemarkHistory", Storage="_UserAccount", ThisKey="ChangedUserAccountID", OtherKey="ID", IsForeignKey=true)]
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
						// The same clear-then-remove order applies here, against the user
						// account's collection.
						this._UserAccount.Entity = null;
						previousValue.EntityRemarkHistories.Remove(this);
					}
					this._UserAccount.Entity = value;
					if ((value != null))
					{
						value.EntityRemarkHistories.Add(this);
						// The key is written directly to the field, bypassing the
						// ChangedUserAccountID setter's check, hooks and events.
						this._ChangedUserAccountID = value.ID;
					}
					else
					{
						// Detaching the user account resets ChangedUserAccountID to null.
						this._ChangedUserAccountID = default(Nullable<int>);
					}
					this.SendPropertyChanged("UserAccount");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Does nothing without subscribers; otherwise it passes the shared empty-name args.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Each call builds a new args object carrying the given property name.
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
