/*
 * Maps one row of dbo.DocumentHeaderStateHistory for LINQ to SQL, linking a document header to a
 * state, a user account and a date and time. Three EntityRef references, to DocumentHeader, State
 * and UserAccount, each own one NOT NULL key column. Their setters move this record between the
 * old and new parent's DocumentHeaderStateHistories collection and copy the parent's ID into the
 * key. After a reference is loaded or assigned, its key property throws on change. Every setter
 * raises PropertyChanging before writing and PropertyChanged after.
 */
#pragma warning disable 1591

namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DocumentHeaderStateHistory")]
	public class DocumentHeaderStateHistory : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared argument with an empty property name, reused for every PropertyChanging raise, so
		/// those notifications never name the property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _DocumentHeaderID;
		
		private int _StateID;
		
		private int _StateUserAccountID;
		
		private System.DateTime _StateDateTime;
		
		private EntityRef<DocumentHeader> _DocumentHeader;
		
		private EntityRef<State> _State;
		
		private EntityRef<UserAccount> _UserAccount;
		
		/// <summary>
		/// Empty references leave HasLoadedOrAssignedValue false, so the key properties can be set
		/// on a new object until a reference is assigned or loaded.
		/// </summary>
		public DocumentHeaderStateHistory()
		{
			this._DocumentHeader = default(EntityRef<DocumentHeader>);
			this._State = default(EntityRef<State>);
			this._UserAccount = default(EntityRef<UserAccount>);
		}
		
		/// <summary>
		/// Identity value filled in by the database on insert and copied back into the object by
		/// AutoSync.OnInsert.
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
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentHeaderID", DbType="Int NOT NULL")]
		public int DocumentHeaderID
		{
			get
			{
				return this._DocumentHeaderID;
			}
			set
			{
				if ((this._DocumentHeaderID != value))
				{
					// Once DocumentHeader is loaded or assigned, changing this key throws
					// ForeignKeyReferenceAlreadyHasValueException, so set the reference instead.
					// The same rule ties StateID to State and StateUserAccountID to UserAccount.
					if (this._DocumentHeader.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DocumentHeaderID = value;
					this.SendPropertyChanged("DocumentHeaderID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StateID", DbType="Int NOT NULL")]
		public int StateID
		{
			get
			{
				return this._StateID;
			}
			set
			{
				if ((this._StateID != value))
				{
					if (this._State.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._StateID = value;
					this.SendPropertyChanged("StateID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StateUserAccountID", DbType="Int NOT NULL")]
		public int StateUserAccountID
		{
			get
			{
				return this._StateUserAccountID;
			}
			set
			{
				if ((this._StateUserAccountID != value))
				{
					if (this._UserAccount.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._StateUserAccountID = value;
					this.SendPropertyChanged("StateUserAccountID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StateDateTime", DbType="DateTime NOT NULL")]
		public System.DateTime StateDateTime
		{
			get
			{
				return this._StateDateTime;
			}
			set
			{
				if ((this._StateDateTime != value))
				{
					this.SendPropertyChanging();
					this._StateDateTime = value;
					this.SendPropertyChanged("StateDateTime");
				}
			}
		}
		
		/// <summary>
		/// Clearing this reference sets DocumentHeaderID to 0, and DeleteOnNull makes LINQ to SQL
		/// delete the history record on submit. The database also cascades deletes from the header.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentHeader_DocumentHeaderStateHistory", Storage="_DocumentHeader", ThisKey="DocumentHeaderID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public DocumentHeader DocumentHeader
		{
			get
			{
				return this._DocumentHeader.Entity;
			}
			set
			{

				DocumentHeader previousValue = this._DocumentHeader.Entity;
                // The second test lets a first assignment run even when the value equals the
                // current null. The reference then becomes assigned, and the key guard takes
                // effect.
                if (((previousValue != value) 
                            || (this._DocumentHeader.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The entity is cleared before the old parent's collection removal, so
                        // this side is already unlinked while that removal runs.
                        this._DocumentHeader.Entity = null;
                        previousValue.DocumentHeaderStateHistories.Remove(this);
                    }
                    this._DocumentHeader.Entity = value;
                    if ((value != null))
                    {
                        value.DocumentHeaderStateHistories.Add(this);
                        this._DocumentHeaderID = value.ID;
                    }
                    else
                    {
                        this._DocumentHeaderID = default(int);
                    }
                    this.SendPropertyChanged("DocumentHeader");
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="State_DocumentHeaderStateHistory", Storage="_State", ThisKey="StateID", OtherKey="ID", IsForeignKey=true)]
		public State State
		{
			get
			{
				return this._State.Entity;
			}
			set
			{

				State previousValue = this._State.Entity;
                // Example: assigning a State with ID 3 to a new record adds it to that State's
                // DocumentHeaderStateHistories and sets StateID to 3, raising only "State". Moving
                // the record to another State first removes it from the old collection.
                if (((previousValue != value) 
                            || (this._State.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._State.Entity = null;
                        previousValue.DocumentHeaderStateHistories.Remove(this);
                    }
                    this._State.Entity = value;
                    if ((value != null))
                    {
                        value.DocumentHeaderStateHistories.Add(this);
                        this._StateID = value.ID;
                    }
                    else
                    {
                        this._StateID = default(int);
                    }
                    this.SendPropertyChanged("State");
                }
			}
		}
		
		/// <summary>
		/// Keyed on StateUserAccountID; clearing this reference resets that key to 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_DocumentHeaderStateHistory", Storage="_UserAccount", ThisKey="StateUserAccountID", OtherKey="ID", IsForeignKey=true)]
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
                        previousValue.DocumentHeaderStateHistories.Remove(this);
                    }
                    this._UserAccount.Entity = value;
                    if ((value != null))
                    {
                        value.DocumentHeaderStateHistories.Add(this);
                        this._StateUserAccountID = value.ID;
                    }
                    else
                    {
                        this._StateUserAccountID = default(int);
                    }
                    this.SendPropertyChanged("UserAccount");
                }
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Does nothing when no handler is attached. Otherwise, handlers still see the old value,
		/// since every setter calls this before writing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Carries the changed property's name. Reference setters announce only the reference, not
		/// the key they also update.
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
#pragma warning restore 1591
