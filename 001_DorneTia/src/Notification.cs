/*
 * Maps a LINQ to SQL notification row holding a type code, a creation time, an outdated flag and
 * three optional visibility targets: a user account, a user group and a terminal configuration.
 * Each target is stored both as a nullable ID column and as an entity reference. Setting a
 * reference writes the matching ID and moves the notification into or out of that target's
 * Notifications collection. Per-user rows live in an EntitySet whose attach and detach callbacks
 * set or clear each child's Notification reference. Adding or removing a child therefore rewrites
 * its NotificationID through the child's own setter.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Notification")]
	public class Notification : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance with an empty property name is reused for every PropertyChanging event
		/// raised by this class.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _Type;
		
		private System.DateTime _CreationDate;
		
		/// <summary>
		/// Null means no account target. The three VisibleTo IDs are stored independently, and this
		/// class sets no rule on how many may be filled at once.
		/// </summary>
		private System.Nullable<int> _VisibleToUserAccountID;
		
		private System.Nullable<int> _VisibleToUserGroupID;
		
		private System.Nullable<int> _VisibleToTerminalConfigurationID;
		
		private bool _Outdated;

		/// <summary>
		/// Created only in the constructor and never replaced afterwards, so it is not null for any
		/// instance.
		/// </summary>
		private EntitySet<NotificationUserAccount> _NotificationUserAccounts;

		private EntityRef<TerminalConfiguration> _TerminalConfiguration;

		private EntityRef<UserAccount> _UserAccount;

		private EntityRef<UserGroup> _UserGroup;
		
		public Notification()
		{
			// EntitySet runs these callbacks when an item is added or removed, and they keep each
			// child's back reference in step with the set.
			this._NotificationUserAccounts = new EntitySet<NotificationUserAccount>(new Action<NotificationUserAccount>(this.attach_NotificationUserAccounts), new Action<NotificationUserAccount>(this.detach_NotificationUserAccounts));
			this._TerminalConfiguration = default(EntityRef<TerminalConfiguration>);
			this._UserAccount = default(EntityRef<UserAccount>);
			this._UserGroup = default(EntityRef<UserGroup>);
		}
		
		/// <summary>
		/// The database assigns this identity and AutoSync.OnInsert reads it back after insert.
		/// Until then it is 0, and children attached before insert copy that 0.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="Int NOT NULL")]
		public int Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
				}
			}
		}
		
		/// <summary>
		/// Declared NOT NULL, so a new object carries default(DateTime) until a value is assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreationDate", DbType="DateTime NOT NULL")]
		public System.DateTime CreationDate
		{
			get
			{
				return this._CreationDate;
			}
			set
			{
				if ((this._CreationDate != value))
				{
					this.SendPropertyChanging();
					this._CreationDate = value;
					this.SendPropertyChanged("CreationDate");
				}
			}
		}
		
		/// <summary>
		/// The DbType lacks NOT NULL, so this column and the next two accept null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VisibleToUserAccountID", DbType="Int")]
		public System.Nullable<int> VisibleToUserAccountID
		{
			get
			{
				return this._VisibleToUserAccountID;
			}
			set
			{
				if ((this._VisibleToUserAccountID != value))
				{
					// While a user account is loaded or assigned, the key must change through
					// UserAccount instead.
					if (this._UserAccount.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._VisibleToUserAccountID = value;
					this.SendPropertyChanged("VisibleToUserAccountID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VisibleToUserGroupID", DbType="Int")]
		public System.Nullable<int> VisibleToUserGroupID
		{
			get
			{
				return this._VisibleToUserGroupID;
			}
			set
			{
				if ((this._VisibleToUserGroupID != value))
				{
					// Throws for the same reason when the UserGroup reference already holds a
					// value.
					if (this._UserGroup.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._VisibleToUserGroupID = value;
					this.SendPropertyChanged("VisibleToUserGroupID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VisibleToTerminalConfigurationID", DbType="Int")]
		public System.Nullable<int> VisibleToTerminalConfigurationID
		{
			get
			{
				return this._VisibleToTerminalConfigurationID;
			}
			set
			{
				if ((this._VisibleToTerminalConfigurationID != value))
				{
					// Throws when TerminalConfiguration is already loaded or assigned, so the key
					// and the reference cannot diverge.
					if (this._TerminalConfiguration.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._VisibleToTerminalConfigurationID = value;
					this.SendPropertyChanged("VisibleToTerminalConfigurationID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Outdated", DbType="Bit NOT NULL")]
		public bool Outdated
		{
			get
			{
				return this._Outdated;
			}
			set
			{
				if ((this._Outdated != value))
				{
					this.SendPropertyChanging();
					this._Outdated = value;
					this.SendPropertyChanged("Outdated");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Notification_NotificationUserAccount", Storage="_NotificationUserAccounts", ThisKey="ID", OtherKey="NotificationID")]
		public EntitySet<NotificationUserAccount> NotificationUserAccounts
		{
			get
			{
				return this._NotificationUserAccounts;
			}
			set
			{
				// Assign replaces the contents of the existing set instead of swapping in the
				// given collection, so the attach and detach callbacks stay wired.
				this._NotificationUserAccounts.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TerminalConfiguration_Notification", Storage="_TerminalConfiguration", ThisKey="VisibleToTerminalConfigurationID", OtherKey="ID", IsForeignKey=true)]
		public TerminalConfiguration TerminalConfiguration
		{
			get
			{
				return this._TerminalConfiguration.Entity;
			}
			set
			{
				TerminalConfiguration previousValue = this._TerminalConfiguration.Entity;
				// Acts on a real change, or on the first assignment even when null is assigned to
				// a fresh object.
				if (((previousValue != value) 
							|| (this._TerminalConfiguration.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The entity is cleared first, so if Remove sets this property back, the
						// check above finds no change and stops.
						this._TerminalConfiguration.Entity = null;
						previousValue.Notifications.Remove(this);
					}
					this._TerminalConfiguration.Entity = value;
					if ((value != null))
					{
						value.Notifications.Add(this);
						// The int ID widens to int?, so a configuration with ID 5 gives
						// VisibleToTerminalConfigurationID = 5.
						this._VisibleToTerminalConfigurationID = value.ID;
					}
					else
					{
						// Unlike the NOT NULL keys in the sibling classes, clearing here stores
						// null rather than 0, leaving no terminal target.
						this._VisibleToTerminalConfigurationID = default(Nullable<int>);
					}
					this.SendPropertyChanged("TerminalConfiguration");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_Notification", Storage="_UserAccount", ThisKey="VisibleToUserAccountID", OtherKey="ID", IsForeignKey=true)]
		public UserAccount UserAccount
		{
			get
			{
				return this._UserAccount.Entity;
			}
			set
			{
				UserAccount previousValue = this._UserAccount.Entity;
				// Uses the same change test as TerminalConfiguration, so the first assignment
				// proceeds even when it is null.
				if (((previousValue != value) 
							|| (this._UserAccount.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UserAccount.Entity = null;
						previousValue.Notifications.Remove(this);
					}
					this._UserAccount.Entity = value;
					if ((value != null))
					{
						value.Notifications.Add(this);
						this._VisibleToUserAccountID = value.ID;
					}
					else
					{
						// Clearing the account target stores null, not 0.
						this._VisibleToUserAccountID = default(Nullable<int>);
					}
					this.SendPropertyChanged("UserAccount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserGroup_Notification", Storage="_UserGroup", ThisKey="VisibleToUserGroupID", OtherKey="ID", IsForeignKey=true)]
		public UserGroup UserGroup
		{
			get
			{
				return this._UserGroup.Entity;
			}
			set
			{
				UserGroup previousValue = this._UserGroup.Entity;
				// Proceeds on a change of group or on the first assignment.
				if (((previousValue != value) 
							|| (this._UserGroup.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UserGroup.Entity = null;
						previousValue.Notifications.Remove(this);
					}
					this._UserGroup.Entity = value;
					if ((value != null))
					{
						value.Notifications.Add(this);
						this._VisibleToUserGroupID = value.ID;
					}
					else
					{
						// Removing the group target leaves VisibleToUserGroupID null.
						this._VisibleToUserGroupID = default(Nullable<int>);
					}
					this.SendPropertyChanged("UserGroup");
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
		
		private void attach_NotificationUserAccounts(NotificationUserAccount entity)
		{
			// Marks the notification as changing, then points the child here. The child's setter
			// then copies this object's ID into its NotificationID.
			this.SendPropertyChanging();
			entity.Notification = this;
		}
		
		private void detach_NotificationUserAccounts(NotificationUserAccount entity)
		{
			this.SendPropertyChanging();
			// Through the child's setter, its NotificationID becomes 0; the child object itself
			// remains but points to no notification.
			entity.Notification = null;
		}
	}
}
#pragma warning restore 1591
