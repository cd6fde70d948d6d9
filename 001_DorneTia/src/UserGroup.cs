/*
 * Maps each row of the dbo.UserGroup table onto an object that a LINQ to SQL DataContext can
 * query, insert and update. The object holds the group's scalar settings and two child
 * collections. Every scalar setter follows one sequence: return if the value is unchanged, run the
 * optional Changing hook, raise PropertyChanging, store the field, raise PropertyChanged, then run
 * the Changed hook. A tracking DataContext relies on PropertyChanging arriving before the field is
 * overwritten. The Notifications and UserAccounts sets call back into this object whenever a child
 * is added or removed, so each child's UserGroup reference follows the collection it is in.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.UserGroup")]
	public partial class UserGroup : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared argument object is reused for every PropertyChanging event raised by any
		/// UserGroup, so raising the event allocates nothing; because the same instance serves
		/// every property, handlers cannot tell from it which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Designation;
		
		private bool _IsActive;
		
		private byte _MaximumLoginAttempts;
		
		private byte _MaximumConcurrentLogin;
		
		private int _MinutesToDeleteIdleUsers;
		
		/// <summary>
		/// Row-version value supplied by the server; it is the only column here marked IsVersion,
		/// so it is the value compared for optimistic concurrency when the row is updated or
		/// deleted.
		/// </summary>
		private System.Data.Linq.Binary _DBTimeStamp;
		
		private byte _Type;
		
		private bool _WSCanCreateDocuments;
		
		private bool _WSCanCreateEntities;
		
		private bool _WSCanCreateArticles;
		
		private bool _GDPRCanAccessPersonalInformation;
		
		private System.Nullable<int> _PasswordExpirationDays;
		
		private string _Email;
		
		private bool _WeekDayMonday;
		
		private bool _WeekDayTuesday;
		
		private bool _WeekDayWednesday;
		
		private bool _WeekDayThursday;
		
		private bool _WeekDayFriday;
		
		private bool _WeekDaySaturday;
		
		private bool _WeekDaySunday;
		
		private string _HourBegin;
		
		private string _HourEnd;
		
		private bool _DisconnectIfOutOfSchedule;
		
		/// <summary>
		/// Child Notification rows whose VisibleToUserGroupID equals this group's ID. The field is
		/// assigned only in the constructor; the property setter calls Assign on it instead, so the
		/// attach and detach callbacks wired at construction stay in place for the object's
		/// lifetime.
		/// </summary>
		private EntitySet<Notification> _Notifications;
		
		/// <summary>
		/// Child UserAccount rows whose UserGroupID equals this group's ID; like _Notifications,
		/// the same EntitySet instance is kept for the life of the object.
		/// </summary>
		private EntitySet<UserAccount> _UserAccounts;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Each property has a Changing hook, which receives the incoming value before anything is
    /// stored, and a Changed hook, which runs after PropertyChanged. Under C# partial-method rules,
    /// a hook with no implementing declaration in another part of this partial class is dropped
    /// from the build together with every call to it, so an unused hook costs nothing.
    /// </summary>
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnDesignationChanging(string value);
    partial void OnDesignationChanged();
    partial void OnIsActiveChanging(bool value);
    partial void OnIsActiveChanged();
    partial void OnMaximumLoginAttemptsChanging(byte value);
    partial void OnMaximumLoginAttemptsChanged();
    partial void OnMaximumConcurrentLoginChanging(byte value);
    partial void OnMaximumConcurrentLoginChanged();
    partial void OnMinutesToDeleteIdleUsersChanging(int value);
    partial void OnMinutesToDeleteIdleUsersChanged();
    partial void OnDBTimeStampChanging(System.Data.Linq.Binary value);
    partial void OnDBTimeStampChanged();
    partial void OnTypeChanging(byte value);
    partial void OnTypeChanged();
    partial void OnWSCanCreateDocumentsChanging(bool value);
    partial void OnWSCanCreateDocumentsChanged();
    partial void OnWSCanCreateEntitiesChanging(bool value);
    partial void OnWSCanCreateEntitiesChanged();
    partial void OnWSCanCreateArticlesChanging(bool value);
    partial void OnWSCanCreateArticlesChanged();
    partial void OnGDPRCanAccessPersonalInformationChanging(bool value);
    partial void OnGDPRCanAccessPersonalInformationChanged();
    partial void OnPasswordExpirationDaysChanging(System.Nullable<int> value);
    partial void OnPasswordExpirationDaysChanged();
    partial void OnEmailChanging(string value);
    partial void OnEmailChanged();
    partial void OnWeekDayMondayChanging(bool value);
    partial void OnWeekDayMondayChanged();
    partial void OnWeekDayTuesdayChanging(bool value);
    partial void OnWeekDayTuesdayChanged();
    partial void OnWeekDayWednesdayChanging(bool value);
    partial void OnWeekDayWednesdayChanged();
    partial void OnWeekDayThursdayChanging(bool value);
    partial void OnWeekDayThursdayChanged();
    partial void OnWeekDayFridayChanging(bool value);
    partial void OnWeekDayFridayChanged();
    partial void OnWeekDaySaturdayChanging(bool value);
    partial void OnWeekDaySaturdayChanged();
    partial void OnWeekDaySundayChanging(bool value);
    partial void OnWeekDaySundayChanged();
    partial void OnHourBeginChanging(string value);
    partial void OnHourBeginChanged();
    partial void OnHourEndChanging(string value);
    partial void OnHourEndChanged();
    partial void OnDisconnectIfOutOfScheduleChanging(bool value);
    partial void OnDisconnectIfOutOfScheduleChanged();
    #endregion
		
		/// <summary>
		/// Builds both child sets with callbacks bound to this instance, then calls OnCreated last,
		/// so any implementation of that hook sees both sets already in place.
		/// </summary>
		public UserGroup()
		{
			this._Notifications = new EntitySet<Notification>(new Action<Notification>(this.attach_Notifications), new Action<Notification>(this.detach_Notifications));
			this._UserAccounts = new EntitySet<UserAccount>(new Action<UserAccount>(this.attach_UserAccounts), new Action<UserAccount>(this.detach_UserAccounts));
			OnCreated();
		}
		
		/// <summary>
		/// ID maps to an IDENTITY primary key. IsDbGenerated keeps it out of the INSERT, and
		/// AutoSync.OnInsert copies the server's new value back after SubmitChanges, so a newly
		/// constructed group reads 0 until then. UpdateCheck.Never, set on every column of this
		/// class, keeps it out of the concurrency comparison, leaving that to DBTimeStamp.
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
				// Assigning the current value returns at once, with no hooks and no events, so the
				// change tracker is not told of a change; every scalar setter in this class has
				// the same guard.
				if ((this._ID != value))
				{
					// The Changing hook runs before anything is raised or stored, so an
					// implementation can throw to reject the value while the entity is still
					// untouched.
					this.OnIDChanging(value);
					// PropertyChanging must come before the field write: a tracking DataContext
					// takes its copy of the original values when this event fires, so writing the
					// field first would lose the old value.
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Designation is required: NVarChar(40) NOT NULL with CanBeNull=false. The database
		/// rejects null and anything over 40 characters, but the setter itself checks neither.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(40) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Designation
		{
			get
			{
				return this._Designation;
			}
			set
			{
				// The string != operator compares contents, so assigning a different string
				// instance with the same text raises nothing.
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
		/// MaximumLoginAttempts and MaximumConcurrentLogin are TinyInt columns held as byte, so
		/// each is limited to 0 through 255 by the type; no other range check is made.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaximumLoginAttempts", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte MaximumLoginAttempts
		{
			get
			{
				return this._MaximumLoginAttempts;
			}
			set
			{
				if ((this._MaximumLoginAttempts != value))
				{
					this.OnMaximumLoginAttemptsChanging(value);
					this.SendPropertyChanging();
					this._MaximumLoginAttempts = value;
					this.SendPropertyChanged("MaximumLoginAttempts");
					this.OnMaximumLoginAttemptsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaximumConcurrentLogin", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte MaximumConcurrentLogin
		{
			get
			{
				return this._MaximumConcurrentLogin;
			}
			set
			{
				if ((this._MaximumConcurrentLogin != value))
				{
					this.OnMaximumConcurrentLoginChanging(value);
					this.SendPropertyChanging();
					this._MaximumConcurrentLogin = value;
					this.SendPropertyChanged("MaximumConcurrentLogin");
					this.OnMaximumConcurrentLoginChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MinutesToDeleteIdleUsers", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int MinutesToDeleteIdleUsers
		{
			get
			{
				return this._MinutesToDeleteIdleUsers;
			}
			set
			{
				if ((this._MinutesToDeleteIdleUsers != value))
				{
					this.OnMinutesToDeleteIdleUsersChanging(value);
					this.SendPropertyChanging();
					this._MinutesToDeleteIdleUsers = value;
					this.SendPropertyChanged("MinutesToDeleteIdleUsers");
					this.OnMinutesToDeleteIdleUsersChanged();
				}
			}
		}
		
		/// <summary>
		/// DBTimeStamp is the row version. IsDbGenerated and AutoSync.Always mean the server
		/// supplies it and it is reloaded after every insert and update. IsVersion makes LINQ to
		/// SQL compare it when updating or deleting, so a row changed by another writer since it
		/// was read causes a ChangeConflictException.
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
		/// Type is held as a byte, and the setter accepts any value from 0 through 255 without
		/// checking it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this.OnTypeChanging(value);
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
					this.OnTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// The flags from here through GDPRCanAccessPersonalInformation are non-null bits; on a
		/// newly constructed group each holds false until it is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WSCanCreateDocuments", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool WSCanCreateDocuments
		{
			get
			{
				return this._WSCanCreateDocuments;
			}
			set
			{
				if ((this._WSCanCreateDocuments != value))
				{
					this.OnWSCanCreateDocumentsChanging(value);
					this.SendPropertyChanging();
					this._WSCanCreateDocuments = value;
					this.SendPropertyChanged("WSCanCreateDocuments");
					this.OnWSCanCreateDocumentsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WSCanCreateEntities", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool WSCanCreateEntities
		{
			get
			{
				return this._WSCanCreateEntities;
			}
			set
			{
				if ((this._WSCanCreateEntities != value))
				{
					this.OnWSCanCreateEntitiesChanging(value);
					this.SendPropertyChanging();
					this._WSCanCreateEntities = value;
					this.SendPropertyChanged("WSCanCreateEntities");
					this.OnWSCanCreateEntitiesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WSCanCreateArticles", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool WSCanCreateArticles
		{
			get
			{
				return this._WSCanCreateArticles;
			}
			set
			{
				if ((this._WSCanCreateArticles != value))
				{
					this.OnWSCanCreateArticlesChanging(value);
					this.SendPropertyChanging();
					this._WSCanCreateArticles = value;
					this.SendPropertyChanged("WSCanCreateArticles");
					this.OnWSCanCreateArticlesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GDPRCanAccessPersonalInformation", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool GDPRCanAccessPersonalInformation
		{
			get
			{
				return this._GDPRCanAccessPersonalInformation;
			}
			set
			{
				if ((this._GDPRCanAccessPersonalInformation != value))
				{
					this.OnGDPRCanAccessPersonalInformationChanging(value);
					this.SendPropertyChanging();
					this._GDPRCanAccessPersonalInformation = value;
					this.SendPropertyChanged("GDPRCanAccessPersonalInformation");
					this.OnGDPRCanAccessPersonalInformationChanged();
				}
			}
		}
		
		/// <summary>
		/// PasswordExpirationDays is the only nullable number in this class; a null is stored as a
		/// database NULL, which stays distinct from 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PasswordExpirationDays", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PasswordExpirationDays
		{
			get
			{
				return this._PasswordExpirationDays;
			}
			set
			{
				// The lifted != on Nullable<int> treats null and null as equal, but null against
				// 30 (either way round) as a change, so clearing the value does raise both events.
				if ((this._PasswordExpirationDays != value))
				{
					this.OnPasswordExpirationDaysChanging(value);
					this.SendPropertyChanging();
					this._PasswordExpirationDays = value;
					this.SendPropertyChanged("PasswordExpirationDays");
					this.OnPasswordExpirationDaysChanged();
				}
			}
		}
		
		/// <summary>
		/// Email is optional (the column allows NULL) and limited to 200 characters by the column;
		/// the setter does not check its content.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Email", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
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
		/// The seven WeekDay flags are independent non-null bits, one per day, each starting as
		/// false on a new object; setting one has no effect on the others.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WeekDayMonday", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool WeekDayMonday
		{
			get
			{
				return this._WeekDayMonday;
			}
			set
			{
				if ((this._WeekDayMonday != value))
				{
					this.OnWeekDayMondayChanging(value);
					this.SendPropertyChanging();
					this._WeekDayMonday = value;
					this.SendPropertyChanged("WeekDayMonday");
					this.OnWeekDayMondayChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WeekDayTuesday", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool WeekDayTuesday
		{
			get
			{
				return this._WeekDayTuesday;
			}
			set
			{
				if ((this._WeekDayTuesday != value))
				{
					this.OnWeekDayTuesdayChanging(value);
					this.SendPropertyChanging();
					this._WeekDayTuesday = value;
					this.SendPropertyChanged("WeekDayTuesday");
					this.OnWeekDayTuesdayChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WeekDayWednesday", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool WeekDayWednesday
		{
			get
			{
				return this._WeekDayWednesday;
			}
			set
			{
				if ((this._WeekDayWednesday != value))
				{
					this.OnWeekDayWednesdayChanging(value);
					this.SendPropertyChanging();
					this._WeekDayWednesday = value;
					this.SendPropertyChanged("WeekDayWednesday");
					this.OnWeekDayWednesdayChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WeekDayThursday", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool WeekDayThursday
		{
			get
			{
				return this._WeekDayThursday;
			}
			set
			{
				if ((this._WeekDayThursday != value))
				{
					this.OnWeekDayThursdayChanging(value);
					this.SendPropertyChanging();
					this._WeekDayThursday = value;
					this.SendPropertyChanged("WeekDayThursday");
					this.OnWeekDayThursdayChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WeekDayFriday", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool WeekDayFriday
		{
			get
			{
				return this._WeekDayFriday;
			}
			set
			{
				if ((this._WeekDayFriday != value))
				{
					this.OnWeekDayFridayChanging(value);
					this.SendPropertyChanging();
					this._WeekDayFriday = value;
					this.SendPropertyChanged("WeekDayFriday");
					this.OnWeekDayFridayChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WeekDaySaturday", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool WeekDaySaturday
		{
			get
			{
				return this._WeekDaySaturday;
			}
			set
			{
				if ((this._WeekDaySaturday != value))
				{
					this.OnWeekDaySaturdayChanging(value);
					this.SendPropertyChanging();
					this._WeekDaySaturday = value;
					this.SendPropertyChanged("WeekDaySaturday");
					this.OnWeekDaySaturdayChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WeekDaySunday", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool WeekDaySunday
		{
			get
			{
				return this._WeekDaySunday;
			}
			set
			{
				if ((this._WeekDaySunday != value))
				{
					this.OnWeekDaySundayChanging(value);
					this.SendPropertyChanging();
					this._WeekDaySunday = value;
					this.SendPropertyChanged("WeekDaySunday");
					this.OnWeekDaySundayChanged();
				}
			}
		}
		
		/// <summary>
		/// HourBegin and HourEnd are nullable VarChar(5) strings. The setters accept any text; only
		/// the column limits each to five characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HourBegin", DbType="VarChar(5)", UpdateCheck=UpdateCheck.Never)]
		public string HourBegin
		{
			get
			{
				return this._HourBegin;
			}
			set
			{
				if ((this._HourBegin != value))
				{
					this.OnHourBeginChanging(value);
					this.SendPropertyChanging();
					this._HourBegin = value;
					this.SendPropertyChanged("HourBegin");
					this.OnHourBeginChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HourEnd", DbType="VarChar(5)", UpdateCheck=UpdateCheck.Never)]
		public string HourEnd
		{
			get
			{
				return this._HourEnd;
			}
			set
			{
				if ((this._HourEnd != value))
				{
					this.OnHourEndChanging(value);
					this.SendPropertyChanging();
					this._HourEnd = value;
					this.SendPropertyChanged("HourEnd");
					this.OnHourEndChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DisconnectIfOutOfSchedule", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool DisconnectIfOutOfSchedule
		{
			get
			{
				return this._DisconnectIfOutOfSchedule;
			}
			set
			{
				if ((this._DisconnectIfOutOfSchedule != value))
				{
					this.OnDisconnectIfOutOfScheduleChanging(value);
					this.SendPropertyChanging();
					this._DisconnectIfOutOfSchedule = value;
					this.SendPropertyChanged("DisconnectIfOutOfSchedule");
					this.OnDisconnectIfOutOfScheduleChanged();
				}
			}
		}
		
		/// <summary>
		/// The getter returns the same EntitySet each time. Its rows are those whose
		/// VisibleToUserGroupID matches this ID, and with deferred loading they are fetched from
		/// the database on first use.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserGroup_Notification", Storage="_Notifications", ThisKey="ID", OtherKey="VisibleToUserGroupID")]
		public EntitySet<Notification> Notifications
		{
			get
			{
				return this._Notifications;
			}
			set
			{
				// Assign replaces the contents of the existing set with the given items instead of
				// swapping in the caller's collection, so the callbacks from the constructor stay
				// attached.
				this._Notifications.Assign(value);
			}
		}
		
		/// <summary>
		/// One-to-many link from this group's ID to each account's UserGroupID; like Notifications,
		/// assignment goes through Assign on the same set.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserGroup_UserAccount", Storage="_UserAccounts", ThisKey="ID", OtherKey="UserGroupID")]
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
		
		/// <summary>
		/// Raised once per effective change, before the field is written; a tracking DataContext
		/// subscribes here to learn when to snapshot original values.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises PropertyChanging only when a handler is attached; with no subscribers a change
		/// costs only the null check. It is virtual, so a subclass can override it.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the shared changing arguments, this allocates a new PropertyChangedEventArgs on
		/// each call carrying the name of the property that changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Runs when a Notification is added to Notifications. It raises PropertyChanging on this
		/// group first, so a tracker records the group before the child is linked, then points the
		/// child's UserGroup back at this group so both sides agree.
		/// </summary>
		private void attach_Notifications(Notification entity)
		{
			this.SendPropertyChanging();
			entity.UserGroup = this;
		}
		
		/// <summary>
		/// Runs when a Notification leaves Notifications; after notifying, it clears that child's
		/// UserGroup so the child no longer points at this group.
		/// </summary>
		private void detach_Notifications(Notification entity)
		{
			this.SendPropertyChanging();
			entity.UserGroup = null;
		}
		
		/// <summary>
		/// Same as attach_Notifications, applied to an account entering UserAccounts: notify this
		/// group, then set the account's UserGroup to it.
		/// </summary>
		private void attach_UserAccounts(UserAccount entity)
		{
			this.SendPropertyChanging();
			entity.UserGroup = this;
		}
		
		/// <summary>
		/// Runs when an account leaves UserAccounts; clears its UserGroup after raising
		/// PropertyChanging on this group.
		/// </summary>
		private void detach_UserAccounts(UserAccount entity)
		{
			this.SendPropertyChanging();
			entity.UserGroup = null;
		}
	}
}
#pragma warning restore 1591
