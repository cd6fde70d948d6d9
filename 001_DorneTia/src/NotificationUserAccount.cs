/*
 * Maps a LINQ to SQL row joining one Notification to one UserAccount, with a read flag and a read
 * time. Both joins are kept as a NOT NULL int key plus an entity reference. Setting a reference
 * writes the key and moves this row between the related objects' NotificationUserAccounts
 * collections. The key setters throw once their reference is loaded or assigned. On the
 * Notification side, that collection's attach and detach callbacks call back into the Notification
 * setter here, so both ends stay in step whichever side is changed.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.NotificationUserAccount")]
	public class NotificationUserAccount : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _NotificationID;
		
		private int _UserAccountID;
		
		private bool _Read;
		
		/// <summary>
		/// Declared NOT NULL, so even an unread row carries a value; a new object holds
		/// DateTime.MinValue until it is assigned.
		/// </summary>
		private System.DateTime _ReadDateTime;

		private EntityRef<Notification> _Notification;

		private EntityRef<UserAccount> _UserAccount;
		
		public NotificationUserAccount()
		{
			this._Notification = default(EntityRef<Notification>);
			this._UserAccount = default(EntityRef<UserAccount>);
		}
		
		/// <summary>
		/// The database generates this identity and AutoSync.OnInsert copies it back after insert.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NotificationID", DbType="Int NOT NULL")]
		public int NotificationID
		{
			get
			{
				return this._NotificationID;
			}
			set
			{
				if ((this._NotificationID != value))
				{
					// Once the Notification reference holds a value, the key can only change
					// through that property.
					if (this._Notification.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._NotificationID = value;
					this.SendPropertyChanged("NotificationID");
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
					// Throws while the UserAccount reference holds a value, keeping the key and
					// the reference from disagreeing.
					if (this._UserAccount.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._UserAccountID = value;
					this.SendPropertyChanged("UserAccountID");
				}
			}
		}
		
		/// <summary>
		/// The name is given in brackets, so generated SQL quotes the column as [Read].
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Read]", Storage="_Read", DbType="Bit NOT NULL")]
		public bool Read
		{
			get
			{
				return this._Read;
			}
			set
			{
				// Read and ReadDateTime change independently; neither setter updates the other.
				if ((this._Read != value))
				{
					this.SendPropertyChanging();
					this._Read = value;
					this.SendPropertyChanged("Read");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReadDateTime", DbType="DateTime NOT NULL")]
		public System.DateTime ReadDateTime
		{
			get
			{
				return this._ReadDateTime;
			}
			set
			{
				if ((this._ReadDateTime != value))
				{
					this.SendPropertyChanging();
					this._ReadDateTime = value;
					this.SendPropertyChanged("ReadDateTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Notification_NotificationUserAccount", Storage="_Notification", ThisKey="NotificationID", OtherKey="ID", IsForeignKey=true)]
		public Notification Notification
		{
			get
			{
				return this._Notification.Entity;
			}
			set
			{
				Notification previousValue = this._Notification.Entity;
				// Also proceeds on first assignment, even with null, because nothing was loaded or
				// assigned yet.
				if (((previousValue != value) 
							|| (this._Notification.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Removing from the old notification's set runs its detach callback, which
						// sets this property to null. Because the entity is already null here,
						// that nested call finds no change and returns.
						this._Notification.Entity = null;
						previousValue.NotificationUserAccounts.Remove(this);
					}
					this._Notification.Entity = value;
					if ((value != null))
					{
						// Adding runs the notification's attach callback, which assigns this same
						// value again. With Entity already set and the flag true, the nested call
						// sees no change, so no loop occurs.
						value.NotificationUserAccounts.Add(this);
						// For example, notification ID 12 gives NotificationID 12; a notification
						// that has not been inserted still reports 0.
						this._NotificationID = value.ID;
					}
					else
					{
						// NotificationID is NOT NULL, so detaching stores 0.
						this._NotificationID = default(int);
					}
					this.SendPropertyChanged("Notification");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_NotificationUserAccount", Storage="_UserAccount", ThisKey="UserAccountID", OtherKey="ID", IsForeignKey=true)]
		public UserAccount UserAccount
		{
			get
			{
				return this._UserAccount.Entity;
			}
			set
			{
				UserAccount previousValue = this._UserAccount.Entity;
				// Uses the same test as Notification: it acts on a change or on the first
				// assignment.
				if (((previousValue != value) 
							|| (this._UserAccount.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UserAccount.Entity = null;
						previousValue.NotificationUserAccounts.Remove(this);
					}
					this._UserAccount.Entity = value;
					if ((value != null))
					{
						value.NotificationUserAccounts.Add(this);
						// For example, an account with ID 3 sets UserAccountID to 3.
						this._UserAccountID = value.ID;
					}
					else
					{
						// Clearing the account stores 0 in the NOT NULL key.
						this._UserAccountID = default(int);
					}
					this.SendPropertyChanged("UserAccount");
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
	}
}
#pragma warning restore 1591
