/*
 * Maps one row of dbo.SEPAExportLog for LINQ to SQL. The row holds two timestamps, a user account,
 * a terminal configuration, an export result, a file name, a file-available flag and an optional
 * event log link. When a value really changes, each scalar setter runs the partial Changing hook,
 * then PropertyChanging, then the field write, then PropertyChanged, then the partial Changed
 * hook. Each of the three foreign keys pairs an ID column with an EntityRef. Once the referenced
 * entity is loaded or assigned, the ID can change only through the reference property, which keeps
 * the ID and the parent's SEPAExportLogs collection in step.
 */
namespace DorneTia {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SEPAExportLog")]
	public partial class SEPAExportLog : INotifyPropertyChanging, INotifyPropertyChanged {
		
		/// <summary>
		/// Created once and shared by every instance, so raising PropertyChanging allocates
		/// nothing. Subscribers get String.Empty instead of a property name and must re-read
		/// whatever they track.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _ID;

		private System.DateTime _OSDateTime;

		private System.DateTime _ApplicationDate;

		private int _UserAccountID;

		private int _TerminalConfigurationID;
		
		/// <summary>
		/// Stored as TinyInt, so the result ranges 0–255; this class gives the values no meaning
		/// and checks none.
		/// </summary>
		private byte _ExportResult;
		
		private string _Filename;
		
		private bool _IsFileAvailable;

		/// <summary>
		/// The only nullable foreign key; null means the row has no event log, matching the
		/// nullable Int column.
		/// </summary>
		private System.Nullable<int> _EventLogID;
		
		/// <summary>
		/// Lazy holders for the referenced rows. HasLoadedOrAssignedValue turns true once an entity
		/// is loaded or any value, null included, is assigned, and from then on the matching ID
		/// setter refuses changes.
		/// </summary>
		private EntityRef<EventLog> _EventLog;
		
		private EntityRef<TerminalConfiguration> _TerminalConfiguration;
		
		private EntityRef<UserAccount> _UserAccount;
		
		#region Extensibility Method Definitions
		/// <summary>
		/// Partial hooks that another part of the class may implement; one with no implementation
		/// does nothing when called. Each Changing hook sees the new value before the field is
		/// written.
		/// </summary>
		partial void OnCreated();
		partial void OnIDChanged();
		partial void OnIDChanging(int value);
		partial void OnOSDateTimeChanged();
		partial void OnOSDateTimeChanging(System.DateTime value);
		partial void OnApplicationDateChanged();
		partial void OnApplicationDateChanging(System.DateTime value);
		partial void OnUserAccountIDChanged();
		partial void OnUserAccountIDChanging(int value);
		partial void OnTerminalConfigurationIDChanged();
		partial void OnTerminalConfigurationIDChanging(int value);
		partial void OnExportResultChanged();
		partial void OnExportResultChanging(byte value);
		partial void OnFilenameChanged();
		partial void OnFilenameChanging(string value);
		partial void OnIsFileAvailableChanged();
		partial void OnIsFileAvailableChanging(bool value);
		partial void OnEventLogIDChanged();
		partial void OnEventLogIDChanging(System.Nullable<int> value);
		#endregion
		
		/// <summary>
		/// Starts with empty, unloaded references, then gives the OnCreated hook a chance to set
		/// defaults.
		/// </summary>
		public SEPAExportLog() {
			this._EventLog = default(EntityRef<EventLog>);
			this._TerminalConfiguration = default(EntityRef<TerminalConfiguration>);
			this._UserAccount = default(EntityRef<UserAccount>);
			OnCreated();
		}

		/// <summary>
		/// Identity primary key. The database generates it and AutoSync.OnInsert reads it back into
		/// _ID after the insert, so a new instance holds 0 until changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ID {
			get {
				return this._ID;
			}
			set {
				// Assigning the current value is a no-op: no hooks run and no events fire.
				if ((this._ID != value)) {
					this.OnIDChanging(value);
					// Raised before the write so a change tracker subscribed to PropertyChanging
					// can capture the row's old values first.
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OSDateTime", DbType="DateTime NOT NULL")]
		public System.DateTime OSDateTime {
			get {
				return this._OSDateTime;
			}
			set {
				if ((this._OSDateTime != value)) {
					this.OnOSDateTimeChanging(value);
					this.SendPropertyChanging();
					this._OSDateTime = value;
					this.SendPropertyChanged("OSDateTime");
					this.OnOSDateTimeChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApplicationDate", DbType="DateTime NOT NULL")]
		public System.DateTime ApplicationDate {
			get {
				return this._ApplicationDate;
			}
			set {
				if ((this._ApplicationDate != value)) {
					this.OnApplicationDateChanging(value);
					this.SendPropertyChanging();
					this._ApplicationDate = value;
					this.SendPropertyChanged("ApplicationDate");
					this.OnApplicationDateChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserAccountID", DbType="Int NOT NULL")]
		public int UserAccountID {
			get {
				return this._UserAccountID;
			}
			set {
				if ((this._UserAccountID != value)) {
					// Changing the raw ID while the UserAccount reference is loaded or assigned
					// would leave the two out of step, so this throws
					// ForeignKeyReferenceAlreadyHasValueException; set UserAccount instead.
					if (this._UserAccount.HasLoadedOrAssignedValue) {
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TerminalConfigurationID", DbType="Int NOT NULL")]
		public int TerminalConfigurationID {
			get {
				return this._TerminalConfigurationID;
			}
			set {
				if ((this._TerminalConfigurationID != value)) {
					// Same guard as UserAccountID: once TerminalConfiguration is loaded or
					// assigned, only that property may change this ID.
					if (this._TerminalConfiguration.HasLoadedOrAssignedValue) {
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExportResult", DbType="TinyInt NOT NULL")]
		public byte ExportResult {
			get {
				return this._ExportResult;
			}
			set {
				if ((this._ExportResult != value)) {
					this.OnExportResultChanging(value);
					this.SendPropertyChanging();
					this._ExportResult = value;
					this.SendPropertyChanged("ExportResult");
					this.OnExportResultChanged();
				}
			}
		}

		/// <summary>
		/// CanBeNull=false matches the NOT NULL column, but the setter itself accepts null. String
		/// != compares by value, so an equal but distinct string causes no change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Filename", DbType="VarChar(300) NOT NULL", CanBeNull=false)]
		public string Filename {
			get {
				return this._Filename;
			}
			set {
				if ((this._Filename != value)) {
					this.OnFilenameChanging(value);
					this.SendPropertyChanging();
					this._Filename = value;
					this.SendPropertyChanged("Filename");
					this.OnFilenameChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsFileAvailable", DbType="Bit NOT NULL")]
		public bool IsFileAvailable {
			get {
				return this._IsFileAvailable;
			}
			set {
				if ((this._IsFileAvailable != value)) {
					this.OnIsFileAvailableChanging(value);
					this.SendPropertyChanging();
					this._IsFileAvailable = value;
					this.SendPropertyChanged("IsFileAvailable");
					this.OnIsFileAvailableChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EventLogID", DbType="Int")]
		public System.Nullable<int> EventLogID {
			get {
				return this._EventLogID;
			}
			set {
				if ((this._EventLogID != value)) {
					// Same guard as the other keys. Assigning null throws too when EventLog is
					// loaded or assigned and the current ID is set, because null differs from any
					// number.
					if (this._EventLog.HasLoadedOrAssignedValue) {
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
		/// Only this association declares DeleteRule SET NULL, which fits EventLogID being the one
		/// nullable key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="EventLog_SEPAExportLog", Storage="_EventLog", ThisKey="EventLogID", OtherKey="ID", IsForeignKey=true, DeleteRule="SET NULL")]
		public EventLog EventLog {
			get {
				return this._EventLog.Entity;
			}
			set {
				EventLog previousValue = this._EventLog.Entity;
				// Also proceeds when the value equals the current one but nothing is loaded or
				// assigned yet. For example, assigning null to a new log's EventLog still marks
				// the reference as assigned and sets EventLogID to null.
				if (((previousValue != value) 
							|| (this._EventLog.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					// Detaches from the old parent first. The field is cleared before Remove, so
					// if the parent's collection calls back into this setter with null, it sees no
					// change and stops instead of recursing.
					if ((previousValue != null)) {
						this._EventLog.Entity = null;
						previousValue.SEPAExportLogs.Remove(this);
					}
					this._EventLog.Entity = value;
					if ((value != null)) {
						value.SEPAExportLogs.Add(this);
						// The key field is written directly, not through EventLogID, so the
						// foreign key guard is skipped and no EventLogID notification fires.
						this._EventLogID = value.ID;
					}
					else {
						this._EventLogID = default(Nullable<int>);
					}
					this.SendPropertyChanged("EventLog");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TerminalConfiguration_SEPAExportLog", Storage="_TerminalConfiguration", ThisKey="TerminalConfigurationID", OtherKey="ID", IsForeignKey=true)]
		public TerminalConfiguration TerminalConfiguration {
			get {
				return this._TerminalConfiguration.Entity;
			}
			set {
				TerminalConfiguration previousValue = this._TerminalConfiguration.Entity;
				if (((previousValue != value) 
							|| (this._TerminalConfiguration.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._TerminalConfiguration.Entity = null;
						previousValue.SEPAExportLogs.Remove(this);
					}
					this._TerminalConfiguration.Entity = value;
					if ((value != null)) {
						// Adding to the new parent's collection keeps the inverse side consistent
						// without the caller touching it.
						value.SEPAExportLogs.Add(this);
						this._TerminalConfigurationID = value.ID;
					}
					else {
						// With no configuration, the non-nullable key falls back to 0. For
						// example, clearing TerminalConfiguration on a row keyed 7 leaves
						// TerminalConfigurationID at 0.
						this._TerminalConfigurationID = default(int);
					}
					this.SendPropertyChanged("TerminalConfiguration");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_SEPAExportLog", Storage="_UserAccount", ThisKey="UserAccountID", OtherKey="ID", IsForeignKey=true)]
		public UserAccount UserAccount {
			get {
				return this._UserAccount.Entity;
			}
			set {
				UserAccount previousValue = this._UserAccount.Entity;
				if (((previousValue != value) 
							|| (this._UserAccount.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._UserAccount.Entity = null;
						previousValue.SEPAExportLogs.Remove(this);
					}
					this._UserAccount.Entity = value;
					if ((value != null)) {
						value.SEPAExportLogs.Add(this);
						this._UserAccountID = value.ID;
					}
					else {
						// As with TerminalConfiguration, clearing the account sets the int key to
						// 0 rather than null.
						this._UserAccountID = default(int);
					}
					this.SendPropertyChanged("UserAccount");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Used by every setter and by the association properties; it fires only when a handler is
		/// subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, this allocates new args on each call because it carries the
		/// property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
