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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ElectronicPaymentsConfiguration")]
	public class ElectronicPaymentsConfiguration : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private byte _Provider;
		
		private string _Entity;
		
		private byte _ReferenceType;
		
		private string _SubEntity;
		
		private string _BackOfficeKey;

		private string _MBWayKey;

		private string _MBKey;

		private int _ExpiringDays;
		
		private System.Nullable<int> _LastOfflineDocumentID;
		
		private byte _ProcedureAfterReferencePayment;
		
		private System.Nullable<int> _PaymentTypeID;

		private string _PaymentNotificationEmail;

		private EntityRef<PaymentType> _PaymentType;

		public ElectronicPaymentsConfiguration()
		{
			this._PaymentType = default(EntityRef<PaymentType>);
		}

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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Provider", DbType="TinyInt NOT NULL")]
		public byte Provider
		{
			get
			{
				return this._Provider;
			}
			set
			{
				if ((this._Provider != value))
				{
					this.SendPropertyChanging();
					this._Provider = value;
					this.SendPropertyChanged("Provider");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Entity", DbType="NVarChar(10) NOT NULL", CanBeNull=false)]
		public string Entity
		{
			get
			{
				return this._Entity;
			}
			set
			{
				if ((this._Entity != value))
				{
					this.SendPropertyChanging();
					this._Entity = value;
					this.SendPropertyChanged("Entity");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReferenceType", DbType="TinyInt NOT NULL")]
		public byte ReferenceType
		{
			get
			{
				return this._ReferenceType;
			}
			set
			{
				if ((this._ReferenceType != value))
				{
					this.SendPropertyChanging();
					this._ReferenceType = value;
					this.SendPropertyChanged("ReferenceType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubEntity", DbType="NVarChar(10) NOT NULL", CanBeNull=false)]
		public string SubEntity
		{
			get
			{
				return this._SubEntity;
			}
			set
			{
				if ((this._SubEntity != value))
				{
					this.SendPropertyChanging();
					this._SubEntity = value;
					this.SendPropertyChanged("SubEntity");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BackOfficeKey", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string BackOfficeKey
		{
			get
			{
				return this._BackOfficeKey;
			}
			set
			{
				if ((this._BackOfficeKey != value))
				{
					this.SendPropertyChanging();
					this._BackOfficeKey = value;
					this.SendPropertyChanged("BackOfficeKey");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MBWayKey", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string MBWayKey
		{
			get
			{
				return this._MBWayKey;
			}
			set
			{
				if ((this._MBWayKey != value))
				{
					this.SendPropertyChanging();
					this._MBWayKey = value;
					this.SendPropertyChanged("MBWayKey");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MBKey", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string MBKey
		{
			get
			{
				return this._MBKey;
			}
			set
			{
				if ((this._MBKey != value))
				{
					this.SendPropertyChanging();
					this._MBKey = value;
					this.SendPropertyChanged("MBKey");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExpiringDays", DbType="Int NOT NULL")]
		public int ExpiringDays
		{
			get
			{
				return this._ExpiringDays;
			}
			set
			{
				if ((this._ExpiringDays != value))
				{
					this.SendPropertyChanging();
					this._ExpiringDays = value;
					this.SendPropertyChanged("ExpiringDays");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastOfflineDocumentID", DbType="Int")]
		public System.Nullable<int> LastOfflineDocumentID
		{
			get
			{
				return this._LastOfflineDocumentID;
			}
			set
			{
				if ((this._LastOfflineDocumentID != value))
				{
					this.SendPropertyChanging();
					this._LastOfflineDocumentID = value;
					this.SendPropertyChanged("LastOfflineDocumentID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProcedureAfterReferencePayment", DbType="TinyInt NOT NULL")]
		public byte ProcedureAfterReferencePayment
		{
			get
			{
				return this._ProcedureAfterReferencePayment;
			}
			set
			{
				if ((this._ProcedureAfterReferencePayment != value))
				{
					this.SendPropertyChanging();
					this._ProcedureAfterReferencePayment = value;
					this.SendPropertyChanged("ProcedureAfterReferencePayment");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaymentTypeID", DbType="Int")]
		public System.Nullable<int> PaymentTypeID
		{
			get
			{
				return this._PaymentTypeID;
			}
			set
			{
				if ((this._PaymentTypeID != value))
				{
					if (this._PaymentType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PaymentTypeID = value;
					this.SendPropertyChanged("PaymentTypeID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaymentNotificationEmail", DbType="NVarChar(150)")]
		public string PaymentNotificationEmail
		{
			get
			{
				return this._PaymentNotificationEmail;
			}
			set
			{
				if ((this._PaymentNotificationEmail != value))
				{
					this.SendPropertyChanging();
					this._PaymentNotificationEmail = value;
					this.SendPropertyChanged("PaymentNotificationEmail");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PaymentType_ElectronicPaymentsConfiguration", Storage="_PaymentType", ThisKey="PaymentTypeID", OtherKey="ID", IsForeignKey=true)]
		public PaymentType PaymentType
		{
			get
			{
				return this._PaymentType.Entity;
			}
			set
			{
				PaymentType previousValue = this._PaymentType.Entity;
				if (((previousValue != value) 
							|| (this._PaymentType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PaymentType.Entity = null;
						previousValue.ElectronicPaymentsConfigurations.Remove(this);
					}
					this._PaymentType.Entity = value;
					if ((value != null))
					{
						value.ElectronicPaymentsConfigurations.Add(this);
						this._PaymentTypeID = value.ID;
					}
					else
					{
						this._PaymentTypeID = default(Nullable<int>);
					}
					this.SendPropertyChanged("PaymentType");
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.EmailLog")]
	public class EmailLog : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private System.Nullable<System.DateTime> _WorkingDate;
		
		private System.DateTime _OSDateTime;
		
		private System.Nullable<int> _UserAccountID;
		
		private System.Nullable<int> _TerminalID;
		
		private byte _MessageType;
		
		private string _From;
		
		private string _To;
		
		private string _CC;
		
		private string _Subject;
		
		private string _Body;
		
		private string _PathAttachedFile;
		
		private System.Data.Linq.Binary _DBTimeStamp;
		
		private string _BCC;
		
		private byte _SendResult;

		private System.Nullable<int> _ElectronicDocumentsDigitalArchiveID;

		private EntitySet<AccountingExportLog> _AccountingExportLogs;
		
		private EntitySet<EventLog> _EventLogs;
		
		private EntityRef<ElectronicDocumentsDigitalArchive> _ElectronicDocumentsDigitalArchive;
		
		private EntityRef<TerminalConfiguration> _TerminalConfiguration;
		
		private EntityRef<UserAccount> _UserAccount;
		
		public EmailLog()
		{
			this._AccountingExportLogs = new EntitySet<AccountingExportLog>(new Action<AccountingExportLog>(this.attach_AccountingExportLogs), new Action<AccountingExportLog>(this.detach_AccountingExportLogs));
			this._EventLogs = new EntitySet<EventLog>(new Action<EventLog>(this.attach_EventLogs), new Action<EventLog>(this.detach_EventLogs));
			this._ElectronicDocumentsDigitalArchive = default(EntityRef<ElectronicDocumentsDigitalArchive>);
			this._TerminalConfiguration = default(EntityRef<TerminalConfiguration>);
			this._UserAccount = default(EntityRef<UserAccount>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkingDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> WorkingDate
		{
			get
			{
				return this._WorkingDate;
			}
			set
			{
				if ((this._WorkingDate != value))
				{
					this.SendPropertyChanging();
					this._WorkingDate = value;
					this.SendPropertyChanged("WorkingDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OSDateTime", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserAccountID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._UserAccountID = value;
					this.SendPropertyChanged("UserAccountID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TerminalID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> TerminalID
		{
			get
			{
				return this._TerminalID;
			}
			set
			{
				if ((this._TerminalID != value))
				{
					if (this._TerminalConfiguration.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TerminalID = value;
					this.SendPropertyChanged("TerminalID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MessageType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte MessageType
		{
			get
			{
				return this._MessageType;
			}
			set
			{
				if ((this._MessageType != value))
				{
					this.SendPropertyChanging();
					this._MessageType = value;
					this.SendPropertyChanged("MessageType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[From]", Storage="_From", DbType="NVarChar(255) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string From
		{
			get
			{
				return this._From;
			}
			set
			{
				if ((this._From != value))
				{
					this.SendPropertyChanging();
					this._From = value;
					this.SendPropertyChanged("From");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[To]", Storage="_To", DbType="NVarChar(255) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string To
		{
			get
			{
				return this._To;
			}
			set
			{
				if ((this._To != value))
				{
					this.SendPropertyChanging();
					this._To = value;
					this.SendPropertyChanged("To");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CC", DbType="NVarChar(255)", UpdateCheck=UpdateCheck.Never)]
		public string CC
		{
			get
			{
				return this._CC;
			}
			set
			{
				if ((this._CC != value))
				{
					this.SendPropertyChanging();
					this._CC = value;
					this.SendPropertyChanged("CC");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Subject", DbType="NVarChar(255) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Subject
		{
			get
			{
				return this._Subject;
			}
			set
			{
				if ((this._Subject != value))
				{
					this.SendPropertyChanging();
					this._Subject = value;
					this.SendPropertyChanged("Subject");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Body", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Body
		{
			get
			{
				return this._Body;
			}
			set
			{
				if ((this._Body != value))
				{
					this.SendPropertyChanging();
					this._Body = value;
					this.SendPropertyChanged("Body");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PathAttachedFile", DbType="NVarChar(500)", UpdateCheck=UpdateCheck.Never)]
		public string PathAttachedFile
		{
			get
			{
				return this._PathAttachedFile;
			}
			set
			{
				if ((this._PathAttachedFile != value))
				{
					this.SendPropertyChanging();
					this._PathAttachedFile = value;
					this.SendPropertyChanged("PathAttachedFile");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._DBTimeStamp = value;
					this.SendPropertyChanged("DBTimeStamp");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BCC", DbType="NVarChar(255)", UpdateCheck=UpdateCheck.Never)]
		public string BCC
		{
			get
			{
				return this._BCC;
			}
			set
			{
				if ((this._BCC != value))
				{
					this.SendPropertyChanging();
					this._BCC = value;
					this.SendPropertyChanged("BCC");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SendResult", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte SendResult
		{
			get
			{
				return this._SendResult;
			}
			set
			{
				if ((this._SendResult != value))
				{
					this.SendPropertyChanging();
					this._SendResult = value;
					this.SendPropertyChanged("SendResult");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ElectronicDocumentsDigitalArchiveID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ElectronicDocumentsDigitalArchiveID
		{
			get
			{
				return this._ElectronicDocumentsDigitalArchiveID;
			}
			set
			{
				if ((this._ElectronicDocumentsDigitalArchiveID != value))
				{
					if (this._ElectronicDocumentsDigitalArchive.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ElectronicDocumentsDigitalArchiveID = value;
					this.SendPropertyChanged("ElectronicDocumentsDigitalArchiveID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="EmailLog_AccountingExportLog", Storage="_AccountingExportLogs", ThisKey="ID", OtherKey="EmailLogID")]
		public EntitySet<AccountingExportLog> AccountingExportLogs
		{
			get
			{
				return this._AccountingExportLogs;
			}
			set
			{
				this._AccountingExportLogs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="EmailLog_EventLog", Storage="_EventLogs", ThisKey="ID", OtherKey="EmailLogID")]
		public EntitySet<EventLog> EventLogs
		{
			get
			{
				return this._EventLogs;
			}
			set
			{
				this._EventLogs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ElectronicDocumentsDigitalArchive_EmailLog", Storage="_ElectronicDocumentsDigitalArchive", ThisKey="ElectronicDocumentsDigitalArchiveID", OtherKey="ID", IsForeignKey=true, DeleteRule="CASCADE")]
		public ElectronicDocumentsDigitalArchive ElectronicDocumentsDigitalArchive
		{
			get
			{
				return this._ElectronicDocumentsDigitalArchive.Entity;
			}
			set
			{
				ElectronicDocumentsDigitalArchive previousValue = this._ElectronicDocumentsDigitalArchive.Entity;
				if (((previousValue != value) 
							|| (this._ElectronicDocumentsDigitalArchive.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ElectronicDocumentsDigitalArchive.Entity = null;
						previousValue.EmailLogs.Remove(this);
					}
					this._ElectronicDocumentsDigitalArchive.Entity = value;
					if ((value != null))
					{
						value.EmailLogs.Add(this);
						this._ElectronicDocumentsDigitalArchiveID = value.ID;
					}
					else
					{
						this._ElectronicDocumentsDigitalArchiveID = default(Nullable<int>);
					}
					this.SendPropertyChanged("ElectronicDocumentsDigitalArchive");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TerminalConfiguration_EmailLog", Storage="_TerminalConfiguration", ThisKey="TerminalID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.EmailLogs.Remove(this);
					}
					this._TerminalConfiguration.Entity = value;
					if ((value != null))
					{
						value.EmailLogs.Add(this);
						this._TerminalID = value.ID;
					}
					else
					{
						this._TerminalID = default(Nullable<int>);
					}
					this.SendPropertyChanged("TerminalConfiguration");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_EmailLog", Storage="_UserAccount", ThisKey="UserAccountID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.EmailLogs.Remove(this);
					}
					this._UserAccount.Entity = value;
					if ((value != null))
					{
						value.EmailLogs.Add(this);
						this._UserAccountID = value.ID;
					}
					else
					{
						this._UserAccountID = default(Nullable<int>);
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
		
		private void attach_AccountingExportLogs(AccountingExportLog entity)
		{
			this.SendPropertyChanging();
			entity.EmailLog = this;
		}
		
		private void detach_AccountingExportLogs(AccountingExportLog entity)
		{
			this.SendPropertyChanging();
			entity.EmailLog = null;
		}
		
		private void attach_EventLogs(EventLog entity)
		{
			this.SendPropertyChanging();
			entity.EmailLog = this;
		}
		
		private void detach_EventLogs(EventLog entity)
		{
			this.SendPropertyChanging();
			entity.EmailLog = null;
		}
	}
}
#pragma warning restore 1591
