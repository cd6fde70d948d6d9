namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.RequestTemplate")]
	public class RequestTemplate : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Mapped to dbo.RequestTemplate. It has no partial hooks and no associations, so each
		/// setter goes straight from the equality check to the notifications.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Designation;
		
		private string _Filename;
		
		private bool _IsActive;
		
		private bool _UsableOnRequests;
		
		private bool _UsableOnCancelations;
		
		private bool _UsableOnTransfers;
		
		private System.Nullable<long> _FileSizeInBytes;
		
		private System.Nullable<System.DateTime> _LastChangeDate;
		
		private System.Data.Linq.Binary _Content;
		
		private bool _IsCustom;
		
		public RequestTemplate()
		{
		}
		
        /// <summary>
        /// Filled from the identity column after insert. A number set before insert is not written.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(AutoSync=AutoSync.OnInsert, Storage="_ID", DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                // An equal value raises nothing and leaves the entity unchanged for the tracker.
                // The same holds for every setter below.
                if ((this._ID != value))
                {
                    this.SendPropertyChanging();
                    this._ID = value;
                    this.SendPropertyChanged("ID");
                }
            }
        }
		
		/// <summary>
		/// Designation and Filename are both required, at most 200 characters each.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Filename", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string Filename
		{
			get
			{
				return this._Filename;
			}
			set
			{
				if ((this._Filename != value))
				{
					this.SendPropertyChanging();
					this._Filename = value;
					this.SendPropertyChanged("Filename");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UsableOnRequests", DbType="Bit NOT NULL")]
		public bool UsableOnRequests
		{
			get
			{
				return this._UsableOnRequests;
			}
			set
			{
				if ((this._UsableOnRequests != value))
				{
					this.SendPropertyChanging();
					this._UsableOnRequests = value;
					this.SendPropertyChanged("UsableOnRequests");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UsableOnCancelations", DbType="Bit NOT NULL")]
		public bool UsableOnCancelations
		{
			get
			{
				return this._UsableOnCancelations;
			}
			set
			{
				if ((this._UsableOnCancelations != value))
				{
					this.SendPropertyChanging();
					this._UsableOnCancelations = value;
					this.SendPropertyChanged("UsableOnCancelations");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UsableOnTransfers", DbType="Bit NOT NULL")]
		public bool UsableOnTransfers
		{
			get
			{
				return this._UsableOnTransfers;
			}
			set
			{
				if ((this._UsableOnTransfers != value))
				{
					this.SendPropertyChanging();
					this._UsableOnTransfers = value;
					this.SendPropertyChanged("UsableOnTransfers");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FileSizeInBytes", DbType="BigInt")]
		public System.Nullable<long> FileSizeInBytes
		{
			get
			{
				return this._FileSizeInBytes;
			}
			set
			{
				if ((this._FileSizeInBytes != value))
				{
					this.SendPropertyChanging();
					this._FileSizeInBytes = value;
					this.SendPropertyChanged("FileSizeInBytes");
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastChangeDate", DbType="DateTime")]
        public System.Nullable<System.DateTime> LastChangeDate
        {
            get
            {
                return this._LastChangeDate;
            }
            set
            {
                if ((this._LastChangeDate != value))
                {
                    this.SendPropertyChanging();
                    this._LastChangeDate = value;
                    this.SendPropertyChanged("LastChangeDate");
                }
            }
        }
		
		/// <summary>
		/// Left out of the original-value comparison on update. A change to Content alone made
		/// elsewhere never causes a concurrency conflict, and the binary is not sent back as a
		/// condition.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Content", DbType="VarBinary(MAX)", UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Content
		{
			get
			{
				return this._Content;
			}
			set
			{
				if ((this._Content != value))
				{
					this.SendPropertyChanging();
					this._Content = value;
					this.SendPropertyChanged("Content");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsCustom", DbType="Bit NOT NULL")]
		public bool IsCustom
		{
			get
			{
				return this._IsCustom;
			}
			set
			{
				if ((this._IsCustom != value))
				{
					this.SendPropertyChanging();
					this._IsCustom = value;
					this.SendPropertyChanged("IsCustom");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SAFTExportLog")]
	public partial class SAFTExportLog : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Mapped to dbo.SAFTExportLog. CreationDate, FileSizeInBytes and the value lists for
		/// ExportPeriod and ExportResult are declared in another part of this partial class.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private System.DateTime _OSDateTime;
		
		private System.DateTime _ApplicationDate;
		
		private int _UserAccountID;
		
		private int _TerminalConfigurationID;
		
		private byte _ExportPeriod;
		
		private System.DateTime _StartDate;
		
		private System.DateTime _EndDate;
		
		private byte _ExportResult;
		
		private string _Filename;
		
		private bool _IsFileAvailable;
		
		private System.Nullable<int> _EventLogID;
		
		private EntityRef<EventLog> _EventLog;
		
		private EntityRef<TerminalConfiguration> _TerminalConfiguration;
		
		private EntityRef<UserAccount> _UserAccount;
		
		/// <summary>
		/// The three references start empty and unloaded. Until a reference is read or assigned,
		/// its key column can be set directly.
		/// </summary>
		public SAFTExportLog()
		{
			this._EventLog = default(EntityRef<EventLog>);
			this._TerminalConfiguration = default(EntityRef<TerminalConfiguration>);
			this._UserAccount = default(EntityRef<UserAccount>);
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(AutoSync=AutoSync.OnInsert, Storage="_ID", DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OSDateTime", DbType="DateTime NOT NULL")]
		public System.DateTime OSDateTime
		{
			get
			{
				return this._OSDateTime;
			}
			set
			{
				if ((this._OSDateTime != value))
				{
					this.SendPropertyChanging();
					this._OSDateTime = value;
					this.SendPropertyChanged("OSDateTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApplicationDate", DbType="DateTime NOT NULL")]
		public System.DateTime ApplicationDate
		{
			get
			{
				return this._ApplicationDate;
			}
			set
			{
				if ((this._ApplicationDate != value))
				{
					this.SendPropertyChanging();
					this._ApplicationDate = value;
					this.SendPropertyChanged("ApplicationDate");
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
					// Once the UserAccount reference is loaded or assigned, the key may change
					// only through that reference. Setting the number directly then throws, so key
					// and object cannot disagree.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TerminalConfigurationID", DbType="Int NOT NULL")]
		public int TerminalConfigurationID
		{
			get
			{
				return this._TerminalConfigurationID;
			}
			set
			{
				if ((this._TerminalConfigurationID != value))
				{
					if (this._TerminalConfiguration.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TerminalConfigurationID = value;
					this.SendPropertyChanged("TerminalConfigurationID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExportPeriod", DbType="TinyInt NOT NULL")]
		public byte ExportPeriod
		{
			get
			{
				return this._ExportPeriod;
			}
			set
			{
				if ((this._ExportPeriod != value))
				{
					this.SendPropertyChanging();
					this._ExportPeriod = value;
					this.SendPropertyChanged("ExportPeriod");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StartDate", DbType="DateTime NOT NULL")]
		public System.DateTime StartDate
		{
			get
			{
				return this._StartDate;
			}
			set
			{
				if ((this._StartDate != value))
				{
					this.SendPropertyChanging();
					this._StartDate = value;
					this.SendPropertyChanged("StartDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndDate", DbType="DateTime NOT NULL")]
		public System.DateTime EndDate
		{
			get
			{
				return this._EndDate;
			}
			set
			{
				if ((this._EndDate != value))
				{
					this.SendPropertyChanging();
					this._EndDate = value;
					this.SendPropertyChanged("EndDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExportResult", DbType="TinyInt NOT NULL")]
		public byte ExportResult
		{
			get
			{
				return this._ExportResult;
			}
			set
			{
				if ((this._ExportResult != value))
				{
					this.SendPropertyChanging();
					this._ExportResult = value;
					this.SendPropertyChanged("ExportResult");
				}
			}
		}
		
		/// <summary>
		/// Required, at most 300 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Filename", DbType="NVarChar(300) NOT NULL", CanBeNull=false)]
		public string Filename
		{
			get
			{
				return this._Filename;
			}
			set
			{
				if ((this._Filename != value))
				{
					this.SendPropertyChanging();
					this._Filename = value;
					this.SendPropertyChanged("Filename");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsFileAvailable", DbType="Bit NOT NULL")]
		public bool IsFileAvailable
		{
			get
			{
				return this._IsFileAvailable;
			}
			set
			{
				if ((this._IsFileAvailable != value))
				{
					this.SendPropertyChanging();
					this._IsFileAvailable = value;
					this.SendPropertyChanged("IsFileAvailable");
				}
			}
		}
		
		/// <summary>
		/// The only optional association. Null means this log is linked to no event log.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EventLogID", DbType="Int")]
		public System.Nullable<int> EventLogID
		{
			get
			{
				return this._EventLogID;
			}
			set
			{
				if ((this._EventLogID != value))
				{
					// Same guard as UserAccountID: after the EventLog reference holds a value,
					// change the link through EventLog.
					if (this._EventLog.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._EventLogID = value;
					this.SendPropertyChanged("EventLogID");
				}
			}
		}
		
		/// <summary>
		/// DeleteRule records the database's cascade. LINQ to SQL uses it only when creating the
		/// database and does not delete these rows itself.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="EventLog_SAFTExportLog", Storage="_EventLog", ThisKey="EventLogID", OtherKey="ID", IsForeignKey=true, DeleteRule="CASCADE")]
		public EventLog EventLog
		{
			get
			{
				return this._EventLog.Entity;
			}
			set
			{
				EventLog previousValue = this._EventLog.Entity;
				// The second test lets an assignment through even when the value looks unchanged,
				// as long as the reference was never loaded or assigned. The reference then
				// becomes assigned and the key is written.
				if (((previousValue != value) 
							|| (this._EventLog.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The reference is cleared before this log leaves the old set. A detach
					// callback that sets this property to null then finds nothing to change and
					// does not recurse.
					if ((previousValue != null))
					{
						this._EventLog.Entity = null;
						previousValue.SAFTExportLogs.Remove(this);
					}
					// Likewise the new value is stored before this log joins its set, so an attach
					// callback that assigns it again returns at once. The key is then copied from
					// value.ID.
					this._EventLog.Entity = value;
					if ((value != null))
					{
						value.SAFTExportLogs.Add(this);
						this._EventLogID = value.ID;
					}
					else
					{
						// Clearing the reference nulls the key, leaving the log unlinked.
						this._EventLogID = default(Nullable<int>);
					}
					this.SendPropertyChanged("EventLog");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TerminalConfiguration_SAFTExportLog", Storage="_TerminalConfiguration", ThisKey="TerminalConfigurationID", OtherKey="ID", IsForeignKey=true)]
		public TerminalConfiguration TerminalConfiguration
		{
			get
			{
				return this._TerminalConfiguration.Entity;
			}
			set
			{
				TerminalConfiguration previousValue = this._TerminalConfiguration.Entity;
				if (((previousValue != value) 
							|| (this._TerminalConfiguration.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TerminalConfiguration.Entity = null;
						previousValue.SAFTExportLogs.Remove(this);
					}
					this._TerminalConfiguration.Entity = value;
					if ((value != null))
					{
						value.SAFTExportLogs.Add(this);
						this._TerminalConfigurationID = value.ID;
					}
					else
					{
						// TerminalConfigurationID is not nullable, so clearing the reference
						// leaves the key at 0 rather than null.
						this._TerminalConfigurationID = default(int);
					}
					this.SendPropertyChanged("TerminalConfiguration");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_SAFTExportLog", Storage="_UserAccount", ThisKey="UserAccountID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.SAFTExportLogs.Remove(this);
					}
					this._UserAccount.Entity = value;
					if ((value != null))
					{
						value.SAFTExportLogs.Add(this);
						this._UserAccountID = value.ID;
					}
					else
					{
						// As with the terminal, clearing leaves UserAccountID at 0.
						this._UserAccountID = default(int);
					}
					this.SendPropertyChanged("UserAccount");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Every property shares one args instance with an empty name. Handlers learn only that
		/// this entity is about to change.
		/// </summary>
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
