/*
 * Maps rows of dbo.InventoryExportLog for LINQ to SQL, with foreign-key links to
 * TerminalConfiguration, UserAccount and EventLog and nested byte enums. Scalar setters follow the
 * order of partial hook, Changing, write, Changed, hook. The three key setters refuse a change
 * once their EntityRef holds a loaded or assigned entity. The association setters keep both sides
 * in step: they detach this log from the old parent's InventoryExportLogs, attach it to the new
 * parent's, and copy the parent's ID into the key field, so the key follows the reference.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.InventoryExportLog")]
	public partial class InventoryExportLog : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// The columns hold plain bytes, so matching them against these enums goes by number;
		/// renumbering a member would make it match different stored rows.
		/// </summary>
		public enum eExportFormat : byte
		{
			XML = 0,
			CSV = 1
		}
		
		/// <summary>
		/// The numbers are not contiguous: 2 to 5 have no member, so a stored 3 converts to an
		/// eExportResult that Enum.IsDefined rejects. Undefined is 0, the value the byte field
		/// holds before any assignment.
		/// </summary>
		public enum eExportResult : byte
		{
			Undefined = 0,
			Succeeded = 1,
			ExportException = 6,
			NoContent = 7,
			Running = 8,
			ProcessingError = 9,
			ContentError = 10,
			ValidationError = 11,
			Canceled = 12
		}
		
		/// <summary>
		/// IntegratesInventory is 0, the value the Source field holds before any assignment.
		/// </summary>
		public enum eSource : byte
		{
			IntegratesInventory = 0,
			IntegratesLastTransactions = 1
		}
		
		/// <summary>
		/// Shared instance with an empty name, so PropertyChanging never says which property is
		/// changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private System.DateTime _OSDateTime;
		
		private System.DateTime _ApplicationDate;
		
		private int _UserAccountID;
		
		private int _TerminalConfigurationID;
		
		private int _FiscalYear;
		
		private System.DateTime _EndDate;
		
		/// <summary>
		/// Nullable, so a NULL in the Int column stays distinct from warehouse code 0; the same
		/// holds for WarehouseToCode.
		/// </summary>
		private System.Nullable<int> _WarehouseFromCode;
		
		private System.Nullable<int> _WarehouseToCode;
		
		private byte _Source;
		
		private byte _ExportFormat;
		
		private byte _ExportResult;
		
		private bool _IsFileAvailable;
		
		private string _Filename;
		
		/// <summary>
		/// Nullable long, matching the nullable BigInt column.
		/// </summary>
		private System.Nullable<long> _FileSizeInBytes;
		
		private System.Nullable<System.DateTime> _CreationDate;
		
		/// <summary>
		/// Nullable key: a log may exist without an EventLog row.
		/// </summary>
		private System.Nullable<int> _EventLogID;
		
		/// <summary>
		/// Each EntityRef holds the related entity and records whether it has been loaded or
		/// assigned; the ID fields above hold the same key as a plain column value.
		/// </summary>
		private EntityRef<TerminalConfiguration> _TerminalConfiguration;
		
		private EntityRef<UserAccount> _UserAccount;
		
		private EntityRef<EventLog> _EventLog;
		
	#region Extensibility Method Definitions
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnOSDateTimeChanging(System.DateTime value);
	partial void OnOSDateTimeChanged();
	partial void OnApplicationDateChanging(System.DateTime value);
	partial void OnApplicationDateChanged();
	partial void OnUserAccountIDChanging(int value);
	partial void OnUserAccountIDChanged();
	partial void OnTerminalConfigurationIDChanging(int value);
	partial void OnTerminalConfigurationIDChanged();
	partial void OnFiscalYearChanging(int value);
	partial void OnFiscalYearChanged();
	partial void OnEndDateChanging(System.DateTime value);
	partial void OnEndDateChanged();
	partial void OnWarehouseFromCodeChanging(System.Nullable<int> value);
	partial void OnWarehouseFromCodeChanged();
	partial void OnWarehouseToCodeChanging(System.Nullable<int> value);
	partial void OnWarehouseToCodeChanged();
	partial void OnSourceChanging(byte value);
	partial void OnSourceChanged();
	partial void OnExportFormatChanging(byte value);
	partial void OnExportFormatChanged();
	partial void OnExportResultChanging(byte value);
	partial void OnExportResultChanged();
	partial void OnIsFileAvailableChanging(bool value);
	partial void OnIsFileAvailableChanged();
	partial void OnFilenameChanging(string value);
	partial void OnFilenameChanged();
	partial void OnFileSizeInBytesChanging(System.Nullable<long> value);
	partial void OnFileSizeInBytesChanged();
	partial void OnCreationDateChanging(System.Nullable<System.DateTime> value);
	partial void OnCreationDateChanged();
	partial void OnEventLogIDChanging(System.Nullable<int> value);
	partial void OnEventLogIDChanged();
	#endregion
		
		public InventoryExportLog()
		{
			// Resets each reference to an empty EntityRef, so HasLoadedOrAssignedValue starts
			// false and the ID setters work on a fresh instance.
			this._TerminalConfiguration = default(EntityRef<TerminalConfiguration>);
			this._UserAccount = default(EntityRef<UserAccount>);
			this._EventLog = default(EntityRef<EventLog>);
			// Called last, so a hook implementation sees the references already reset.
			OnCreated();
		}
		
		/// <summary>
		/// Identity column: the database assigns the ID on insert and AutoSync.OnInsert copies it
		/// back, so a new instance reads 0 until submitted.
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
		
		/// <summary>
		/// Non-nullable DateTime: a value left at DateTime.MinValue lies outside SQL Server's
		/// datetime range, so submitting such a row fails; ApplicationDate and EndDate behave the
		/// same.
		/// </summary>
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
					this.OnOSDateTimeChanging(value);
					this.SendPropertyChanging();
					this._OSDateTime = value;
					this.SendPropertyChanged("OSDateTime");
					this.OnOSDateTimeChanged();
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
					this.OnApplicationDateChanging(value);
					this.SendPropertyChanging();
					this._ApplicationDate = value;
					this.SendPropertyChanged("ApplicationDate");
					this.OnApplicationDateChanged();
				}
			}
		}
		
		/// <summary>
		/// Non-nullable key matching the UserAccount association below.
		/// </summary>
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
					// Once a UserAccount entity is loaded or assigned, the key can only change
					// through the UserAccount property. Example: after assigning an account whose
					// ID is 5, setting 6 throws, while setting 5 returns early at the equality
					// check.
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
		
		/// <summary>
		/// Non-nullable key for the TerminalConfiguration association.
		/// </summary>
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
					// Same guard as UserAccountID: with a loaded or assigned
					// TerminalConfiguration, the key must change through that property.
					if (this._TerminalConfiguration.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnTerminalConfigurationIDChanging(value);
					this.SendPropertyChanging();
					this._TerminalConfigurationID = value;
					this.SendPropertyChanged("TerminalConfigurationID");
					this.OnTerminalConfigurationIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Plain int column; the setter checks no range.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FiscalYear", DbType="Int NOT NULL")]
		public int FiscalYear
		{
			get
			{
				return this._FiscalYear;
			}
			set
			{
				if ((this._FiscalYear != value))
				{
					this.OnFiscalYearChanging(value);
					this.SendPropertyChanging();
					this._FiscalYear = value;
					this.SendPropertyChanged("FiscalYear");
					this.OnFiscalYearChanged();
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
					this.OnEndDateChanging(value);
					this.SendPropertyChanging();
					this._EndDate = value;
					this.SendPropertyChanged("EndDate");
					this.OnEndDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarehouseFromCode", DbType="Int")]
		public System.Nullable<int> WarehouseFromCode
		{
			get
			{
				return this._WarehouseFromCode;
			}
			set
			{
				if ((this._WarehouseFromCode != value))
				{
					this.OnWarehouseFromCodeChanging(value);
					this.SendPropertyChanging();
					this._WarehouseFromCode = value;
					this.SendPropertyChanged("WarehouseFromCode");
					this.OnWarehouseFromCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarehouseToCode", DbType="Int")]
		public System.Nullable<int> WarehouseToCode
		{
			get
			{
				return this._WarehouseToCode;
			}
			set
			{
				if ((this._WarehouseToCode != value))
				{
					this.OnWarehouseToCodeChanging(value);
					this.SendPropertyChanging();
					this._WarehouseToCode = value;
					this.SendPropertyChanged("WarehouseToCode");
					this.OnWarehouseToCodeChanged();
				}
			}
		}
		
		/// <summary>
		/// Raw byte column; eSource gives names to 0 and 1, but any byte is accepted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Source", DbType="TinyInt NOT NULL")]
		public byte Source
		{
			get
			{
				return this._Source;
			}
			set
			{
				if ((this._Source != value))
				{
					this.OnSourceChanging(value);
					this.SendPropertyChanging();
					this._Source = value;
					this.SendPropertyChanged("Source");
					this.OnSourceChanged();
				}
			}
		}
		
		/// <summary>
		/// Raw byte column; eExportFormat names 0 and 1, but any byte is accepted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExportFormat", DbType="TinyInt NOT NULL")]
		public byte ExportFormat
		{
			get
			{
				return this._ExportFormat;
			}
			set
			{
				if ((this._ExportFormat != value))
				{
					this.OnExportFormatChanging(value);
					this.SendPropertyChanging();
					this._ExportFormat = value;
					this.SendPropertyChanged("ExportFormat");
					this.OnExportFormatChanged();
				}
			}
		}
		
		/// <summary>
		/// Raw byte column, compared by number with eExportResult; values without a member are
		/// accepted.
		/// </summary>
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
					this.OnExportResultChanging(value);
					this.SendPropertyChanging();
					this._ExportResult = value;
					this.SendPropertyChanged("ExportResult");
					this.OnExportResultChanged();
				}
			}
		}
		
		/// <summary>
		/// Not tied to Filename or FileSizeInBytes by any code here; each is set separately.
		/// </summary>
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
					this.OnIsFileAvailableChanging(value);
					this.SendPropertyChanging();
					this._IsFileAvailable = value;
					this.SendPropertyChanged("IsFileAvailable");
					this.OnIsFileAvailableChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable, with up to 300 characters; the length is not checked before submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Filename", DbType="NVarChar(300)")]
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
					this.OnFilenameChanging(value);
					this.SendPropertyChanging();
					this._Filename = value;
					this.SendPropertyChanged("Filename");
					this.OnFilenameChanged();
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
					this.OnFileSizeInBytesChanging(value);
					this.SendPropertyChanging();
					this._FileSizeInBytes = value;
					this.SendPropertyChanged("FileSizeInBytes");
					this.OnFileSizeInBytesChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable DateTime, so unlike the non-nullable dates, an unset value is stored as NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreationDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> CreationDate
		{
			get
			{
				return this._CreationDate;
			}
			set
			{
				if ((this._CreationDate != value))
				{
					this.OnCreationDateChanging(value);
					this.SendPropertyChanging();
					this._CreationDate = value;
					this.SendPropertyChanged("CreationDate");
					this.OnCreationDateChanged();
				}
			}
		}
		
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
					// Same guard: with a loaded or assigned EventLog, the key must change through
					// the EventLog property.
					if (this._EventLog.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnEventLogIDChanging(value);
					this.SendPropertyChanging();
					this._EventLogID = value;
					this.SendPropertyChanged("EventLogID");
					this.OnEventLogIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Links TerminalConfigurationID on this row to ID on the parent; IsForeignKey marks this
		/// side as the one holding the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TerminalConfiguration_InventoryExportLog", Storage="_TerminalConfiguration", ThisKey="TerminalConfigurationID", OtherKey="ID", IsForeignKey=true)]
		public TerminalConfiguration TerminalConfiguration
		{
			get
			{
				return this._TerminalConfiguration.Entity;
			}
			set
			{
				TerminalConfiguration previousValue = this._TerminalConfiguration.Entity;
				// Also runs when the entity is unchanged but was never loaded or assigned.
				// Example: a fresh log with TerminalConfigurationID 7 and no entity; assigning
				// null enters here, marks the reference assigned and sets the key to 0.
				if (((previousValue != value) 
							|| (this._TerminalConfiguration.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clears the reference before removing from the old parent's collection.
						// If that removal calls back into this setter, it finds no previous parent
						// to detach.
						this._TerminalConfiguration.Entity = null;
						previousValue.InventoryExportLogs.Remove(this);
					}
					this._TerminalConfiguration.Entity = value;
					if ((value != null))
					{
						value.InventoryExportLogs.Add(this);
						// Writes the field directly, past the key setter and its guard, so only
						// TerminalConfiguration is reported changed. A parent with ID 4 sets the
						// key to 4; a parent not yet inserted still gives 0 here.
						this._TerminalConfigurationID = value.ID;
					}
					else
					{
						// With no parent, the non-nullable key falls back to 0.
						this._TerminalConfigurationID = default(int);
					}
					this.SendPropertyChanged("TerminalConfiguration");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_InventoryExportLog", Storage="_UserAccount", ThisKey="UserAccountID", OtherKey="ID", IsForeignKey=true)]
		public UserAccount UserAccount
		{
			get
			{
				return this._UserAccount.Entity;
			}
			set
			{
				UserAccount previousValue = this._UserAccount.Entity;
				// Same entry rule as TerminalConfiguration: it also runs for an unchanged value
				// while the reference was never loaded or assigned.
				if (((previousValue != value) 
							|| (this._UserAccount.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UserAccount.Entity = null;
						previousValue.InventoryExportLogs.Remove(this);
					}
					this._UserAccount.Entity = value;
					if ((value != null))
					{
						value.InventoryExportLogs.Add(this);
						// Copies the account's current ID straight into the field, so no
						// UserAccountID notification is raised.
						this._UserAccountID = value.ID;
					}
					else
					{
						// Detaching resets the non-nullable key to 0.
						this._UserAccountID = default(int);
					}
					this.SendPropertyChanged("UserAccount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="EventLog_InventoryExportLog", Storage="_EventLog", ThisKey="EventLogID", OtherKey="ID", IsForeignKey=true)]
		public EventLog EventLog
		{
			get
			{
				return this._EventLog.Entity;
			}
			set
			{
				EventLog previousValue = this._EventLog.Entity;
				if (((previousValue != value) 
							|| (this._EventLog.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._EventLog.Entity = null;
						// Detaches this log from the old EventLog's collection after the reference
						// is cleared.
						previousValue.InventoryExportLogs.Remove(this);
					}
					this._EventLog.Entity = value;
					if ((value != null))
					{
						value.InventoryExportLogs.Add(this);
						this._EventLogID = value.ID;
					}
					else
					{
						// Nullable key, so detaching sets null instead of 0, matching the nullable
						// Int column.
						this._EventLogID = default(Nullable<int>);
					}
					this.SendPropertyChanged("EventLog");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before every write with the shared empty-name arguments; nothing happens without
		/// subscribers.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raised after the write with the changed property's name, or the association's name for
		/// reference changes.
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
