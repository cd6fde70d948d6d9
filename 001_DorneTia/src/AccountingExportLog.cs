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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AccountingExportLog")]
	public partial class AccountingExportLog : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private System.DateTime _OSDateTime;
		
		private System.DateTime _ApplicationDate;
		
		private System.Nullable<int> _UserAccountID;
		
		private System.Nullable<int> _TerminalConfigurationID;
		
		private System.DateTime _StartDate;
		
		private System.DateTime _EndDate;
		
		private byte _ExportContent;
		
		private byte _ExportResult;
		
		private string _Filename;
		
		private System.Data.Linq.Binary _FileContent;
		
		private System.Nullable<int> _EventLogID;
		
		private System.Nullable<int> _EmailLogID;
		
		private string _DocumentTypeFromCode;
		
		private string _DocumentTypeToCode;

		private EntityRef<EmailLog> _EmailLog;
		
		private EntityRef<EventLog> _EventLog;
		
		private EntityRef<TerminalConfiguration> _TerminalConfiguration;
		
		private EntityRef<UserAccount> _UserAccount;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnOSDateTimeChanging(System.DateTime value);
    partial void OnOSDateTimeChanged();
    partial void OnApplicationDateChanging(System.DateTime value);
    partial void OnApplicationDateChanged();
    partial void OnUserAccountIDChanging(System.Nullable<int> value);
    partial void OnUserAccountIDChanged();
    partial void OnTerminalConfigurationIDChanging(System.Nullable<int> value);
    partial void OnTerminalConfigurationIDChanged();
    partial void OnStartDateChanging(System.DateTime value);
    partial void OnStartDateChanged();
    partial void OnEndDateChanging(System.DateTime value);
    partial void OnEndDateChanged();
    partial void OnExportContentChanging(byte value);
    partial void OnExportContentChanged();
    partial void OnExportResultChanging(byte value);
    partial void OnExportResultChanged();
    partial void OnFilenameChanging(string value);
    partial void OnFilenameChanged();
    partial void OnFileContentChanging(System.Data.Linq.Binary value);
    partial void OnFileContentChanged();
    partial void OnEventLogIDChanging(System.Nullable<int> value);
    partial void OnEventLogIDChanged();
    partial void OnEmailLogIDChanging(System.Nullable<int> value);
    partial void OnEmailLogIDChanged();
    partial void OnDocumentTypeFromCodeChanging(string value);
    partial void OnDocumentTypeFromCodeChanged();
    partial void OnDocumentTypeToCodeChanging(string value);
    partial void OnDocumentTypeToCodeChanged();
    #endregion
		
		public AccountingExportLog()
		{
			this._EmailLog = default(EntityRef<EmailLog>);
			this._EventLog = default(EntityRef<EventLog>);
			this._TerminalConfiguration = default(EntityRef<TerminalConfiguration>);
			this._UserAccount = default(EntityRef<UserAccount>);
			OnCreated();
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
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserAccountID", DbType="Int")]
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
					this.OnUserAccountIDChanging(value);
					this.SendPropertyChanging();
					this._UserAccountID = value;
					this.SendPropertyChanged("UserAccountID");
					this.OnUserAccountIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TerminalConfigurationID", DbType="Int")]
		public System.Nullable<int> TerminalConfigurationID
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
					this.OnTerminalConfigurationIDChanging(value);
					this.SendPropertyChanging();
					this._TerminalConfigurationID = value;
					this.SendPropertyChanged("TerminalConfigurationID");
					this.OnTerminalConfigurationIDChanged();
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
					this.OnStartDateChanging(value);
					this.SendPropertyChanging();
					this._StartDate = value;
					this.SendPropertyChanged("StartDate");
					this.OnStartDateChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExportContent", DbType="TinyInt NOT NULL")]
		public byte ExportContent
		{
			get
			{
				return this._ExportContent;
			}
			set
			{
				if ((this._ExportContent != value))
				{
					this.OnExportContentChanging(value);
					this.SendPropertyChanging();
					this._ExportContent = value;
					this.SendPropertyChanged("ExportContent");
					this.OnExportContentChanged();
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
					this.OnExportResultChanging(value);
					this.SendPropertyChanging();
					this._ExportResult = value;
					this.SendPropertyChanged("ExportResult");
					this.OnExportResultChanged();
				}
			}
		}
		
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
					this.OnFilenameChanging(value);
					this.SendPropertyChanging();
					this._Filename = value;
					this.SendPropertyChanged("Filename");
					this.OnFilenameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FileContent", DbType="VarBinary(MAX)", UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary FileContent
		{
			get
			{
				return this._FileContent;
			}
			set
			{
				if ((this._FileContent != value))
				{
					this.OnFileContentChanging(value);
					this.SendPropertyChanging();
					this._FileContent = value;
					this.SendPropertyChanged("FileContent");
					this.OnFileContentChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailLogID", DbType="Int")]
		public System.Nullable<int> EmailLogID
		{
			get
			{
				return this._EmailLogID;
			}
			set
			{
				if ((this._EmailLogID != value))
				{
					if (this._EmailLog.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnEmailLogIDChanging(value);
					this.SendPropertyChanging();
					this._EmailLogID = value;
					this.SendPropertyChanged("EmailLogID");
					this.OnEmailLogIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentTypeFromCode", DbType="NVarChar(3)")]
		public string DocumentTypeFromCode
		{
			get
			{
				return this._DocumentTypeFromCode;
			}
			set
			{
				if ((this._DocumentTypeFromCode != value))
				{
					this.OnDocumentTypeFromCodeChanging(value);
					this.SendPropertyChanging();
					this._DocumentTypeFromCode = value;
					this.SendPropertyChanged("DocumentTypeFromCode");
					this.OnDocumentTypeFromCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentTypeToCode", DbType="NVarChar(3)")]
		public string DocumentTypeToCode
		{
			get
			{
				return this._DocumentTypeToCode;
			}
			set
			{
				if ((this._DocumentTypeToCode != value))
				{
					this.OnDocumentTypeToCodeChanging(value);
					this.SendPropertyChanging();
					this._DocumentTypeToCode = value;
					this.SendPropertyChanged("DocumentTypeToCode");
					this.OnDocumentTypeToCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="EmailLog_AccountingExportLog", Storage="_EmailLog", ThisKey="EmailLogID", OtherKey="ID", IsForeignKey=true)]
		public EmailLog EmailLog
		{
			get
			{
				return this._EmailLog.Entity;
			}
			set
			{
				EmailLog previousValue = this._EmailLog.Entity;
				if (((previousValue != value) 
							|| (this._EmailLog.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._EmailLog.Entity = null;
						previousValue.AccountingExportLogs.Remove(this);
					}
					this._EmailLog.Entity = value;
					if ((value != null))
					{
						value.AccountingExportLogs.Add(this);
						this._EmailLogID = value.ID;
					}
					else
					{
						this._EmailLogID = default(Nullable<int>);
					}
					this.SendPropertyChanged("EmailLog");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="EventLog_AccountingExportLog", Storage="_EventLog", ThisKey="EventLogID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.AccountingExportLogs.Remove(this);
					}
					this._EventLog.Entity = value;
					if ((value != null))
					{
						value.AccountingExportLogs.Add(this);
						this._EventLogID = value.ID;
					}
					else
					{
						this._EventLogID = default(Nullable<int>);
					}
					this.SendPropertyChanged("EventLog");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TerminalConfiguration_AccountingExportLog", Storage="_TerminalConfiguration", ThisKey="TerminalConfigurationID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.AccountingExportLogs.Remove(this);
					}
					this._TerminalConfiguration.Entity = value;
					if ((value != null))
					{
						value.AccountingExportLogs.Add(this);
						this._TerminalConfigurationID = value.ID;
					}
					else
					{
						this._TerminalConfigurationID = default(Nullable<int>);
					}
					this.SendPropertyChanged("TerminalConfiguration");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_AccountingExportLog", Storage="_UserAccount", ThisKey="UserAccountID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.AccountingExportLogs.Remove(this);
					}
					this._UserAccount.Entity = value;
					if ((value != null))
					{
						value.AccountingExportLogs.Add(this);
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
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WarehouseVehicle")]
	public partial class WarehouseVehicle : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _WarehouseID;
		
		private string _VehicleLicensePlate;
		
		private string _LoadLocation;
		
		private System.Data.Linq.Binary _DBTimeStamp;
		
		private bool _IsPreferedVehicle;

		private string _LoadAddress;
		
		private string _LoadZipCode;
		
		private Nullable<int> _LoadCountryID;
		
		private int _LoadAddHour;

		private EntityRef<Warehouse> _Warehouse;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnWarehouseIDChanging(int value);
    partial void OnWarehouseIDChanged();
    partial void OnVehicleLicensePlateChanging(string value);
    partial void OnVehicleLicensePlateChanged();
    partial void OnLoadLocationChanging(string value);
    partial void OnLoadLocationChanged();
    partial void OnDBTimeStampChanging(System.Data.Linq.Binary value);
    partial void OnDBTimeStampChanged();
    partial void OnIsPreferedVehicleChanging(bool value);
    partial void OnIsPreferedVehicleChanged();
    partial void OnLoadAddressChanging(string value);
    partial void OnLoadAddressChanged();
    partial void OnLoadZipCodeChanging(string value);
    partial void OnLoadZipCodeChanged();
    partial void OnLoadCountryIDChanging(Nullable<int> value);
    partial void OnLoadCountryIDChanged();
    partial void OnLoadAddHourChanging(int value);
    partial void OnLoadAddHourChanged();
    #endregion

		public WarehouseVehicle()
		{
			this._Warehouse = default(EntityRef<Warehouse>);
			OnCreated();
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
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarehouseID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int WarehouseID
		{
			get
			{
				return this._WarehouseID;
			}
			set
			{
				if ((this._WarehouseID != value))
				{
					if (this._Warehouse.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnWarehouseIDChanging(value);
					this.SendPropertyChanging();
					this._WarehouseID = value;
					this.SendPropertyChanged("WarehouseID");
					this.OnWarehouseIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VehicleLicensePlate", DbType="NVarChar(15) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string VehicleLicensePlate
		{
			get
			{
				return this._VehicleLicensePlate;
			}
			set
			{
				if ((this._VehicleLicensePlate != value))
				{
					this.OnVehicleLicensePlateChanging(value);
					this.SendPropertyChanging();
					this._VehicleLicensePlate = value;
					this.SendPropertyChanged("VehicleLicensePlate");
					this.OnVehicleLicensePlateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LoadLocation", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string LoadLocation
		{
			get
			{
				return this._LoadLocation;
			}
			set
			{
				if ((this._LoadLocation != value))
				{
					this.OnLoadLocationChanging(value);
					this.SendPropertyChanging();
					this._LoadLocation = value;
					this.SendPropertyChanged("LoadLocation");
					this.OnLoadLocationChanged();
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
					this.OnDBTimeStampChanging(value);
					this.SendPropertyChanging();
					this._DBTimeStamp = value;
					this.SendPropertyChanged("DBTimeStamp");
					this.OnDBTimeStampChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsPreferedVehicle", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool IsPreferedVehicle
		{
			get
			{
				return this._IsPreferedVehicle;
			}
			set
			{
				if ((this._IsPreferedVehicle != value))
				{
					this.OnIsPreferedVehicleChanging(value);
					this.SendPropertyChanging();
					this._IsPreferedVehicle = value;
					this.SendPropertyChanged("IsPreferedVehicle");
					this.OnIsPreferedVehicleChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LoadAddress", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string LoadAddress
		{
			get
			{
				return this._LoadAddress;
			}
			set
			{
				if ((this._LoadAddress != value))
				{
					this.OnLoadAddressChanging(value);
					this.SendPropertyChanging();
					this._LoadAddress = value;
					this.SendPropertyChanged("LoadAddress");
					this.OnLoadAddressChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LoadZipCode", DbType="NVarChar(40)", UpdateCheck=UpdateCheck.Never)]
		public string LoadZipCode
		{
			get
			{
				return this._LoadZipCode;
			}
			set
			{
				if ((this._LoadZipCode != value))
				{
					this.OnLoadZipCodeChanging(value);
					this.SendPropertyChanging();
					this._LoadZipCode = value;
					this.SendPropertyChanged("LoadZipCode");
					this.OnLoadZipCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LoadCountryID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public Nullable<int> LoadCountryID
		{
			get
			{
				return this._LoadCountryID;
			}
			set
			{
				if ((this._LoadCountryID != value))
				{
					this.OnLoadCountryIDChanging(value);
					this.SendPropertyChanging();
					this._LoadCountryID = value;
					this.SendPropertyChanged("LoadCountryID");
					this.OnLoadCountryIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LoadAddHour", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int LoadAddHour
		{
			get
			{
				return this._LoadAddHour;
			}
			set
			{
				if ((this._LoadAddHour != value))
				{
					this.OnLoadAddHourChanging(value);
					this.SendPropertyChanging();
					this._LoadAddHour = value;
					this.SendPropertyChanged("LoadAddHour");
					this.OnLoadAddHourChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Warehouse_WarehouseVehicle", Storage="_Warehouse", ThisKey="WarehouseID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Warehouse Warehouse
		{
			get
			{
				return this._Warehouse.Entity;
			}
			set
			{
				Warehouse previousValue = this._Warehouse.Entity;
				if (((previousValue != value) 
							|| (this._Warehouse.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Warehouse.Entity = null;
						previousValue.WarehouseVehicles.Remove(this);
					}
					this._Warehouse.Entity = value;
					if ((value != null))
					{
						value.WarehouseVehicles.Add(this);
						this._WarehouseID = value.ID;
					}
					else
					{
						this._WarehouseID = default(int);
					}
					this.SendPropertyChanged("Warehouse");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AccountingInterface")]
	public partial class AccountingInterface : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private byte _ApplicationType;
		
		private byte _DecimalCount;
		
		private string _LocalCurrencyCode;
		
		private bool _FilenameIncludesDate;
		
		private string _DailyCode;
		
		private string _InternalDocument;
		
		private bool _AffectsTaxClass;
		
		private string _DailyCodeSales;
		
		private string _DailyCodePurchases;
		
		private byte _DateToUse;
		
		private bool _ReflectCostCenter;
		
		private byte _DocumentNumberingType;
		
		private bool _ReflectAnalytic;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnApplicationTypeChanging(byte value);
    partial void OnApplicationTypeChanged();
    partial void OnDecimalCountChanging(byte value);
    partial void OnDecimalCountChanged();
    partial void OnLocalCurrencyCodeChanging(string value);
    partial void OnLocalCurrencyCodeChanged();
    partial void OnFilenameIncludesDateChanging(bool value);
    partial void OnFilenameIncludesDateChanged();
    partial void OnDailyCodeChanging(string value);
    partial void OnDailyCodeChanged();
    partial void OnInternalDocumentChanging(string value);
    partial void OnInternalDocumentChanged();
    partial void OnAffectsTaxClassChanging(bool value);
    partial void OnAffectsTaxClassChanged();
    partial void OnDailyCodeSalesChanging(string value);
    partial void OnDailyCodeSalesChanged();
    partial void OnDailyCodePurchasesChanging(string value);
    partial void OnDailyCodePurchasesChanged();
    partial void OnDateToUseChanging(byte value);
    partial void OnDateToUseChanged();
    partial void OnReflectCostCenterChanging(bool value);
    partial void OnReflectCostCenterChanged();
    partial void OnDocumentNumberingTypeChanging(byte value);
    partial void OnDocumentNumberingTypeChanged();
    partial void OnReflectAnalyticChanging(bool value);
    partial void OnReflectAnalyticChanged();
    #endregion

		public AccountingInterface()
		{
			OnCreated();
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
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApplicationType", DbType="TinyInt NOT NULL")]
		public byte ApplicationType
		{
			get
			{
				return this._ApplicationType;
			}
			set
			{
				if ((this._ApplicationType != value))
				{
					this.OnApplicationTypeChanging(value);
					this.SendPropertyChanging();
					this._ApplicationType = value;
					this.SendPropertyChanged("ApplicationType");
					this.OnApplicationTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DecimalCount", DbType="TinyInt NOT NULL")]
		public byte DecimalCount
		{
			get
			{
				return this._DecimalCount;
			}
			set
			{
				if ((this._DecimalCount != value))
				{
					this.OnDecimalCountChanging(value);
					this.SendPropertyChanging();
					this._DecimalCount = value;
					this.SendPropertyChanged("DecimalCount");
					this.OnDecimalCountChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LocalCurrencyCode", DbType="NVarChar(3) NOT NULL", CanBeNull=false)]
		public string LocalCurrencyCode
		{
			get
			{
				return this._LocalCurrencyCode;
			}
			set
			{
				if ((this._LocalCurrencyCode != value))
				{
					this.OnLocalCurrencyCodeChanging(value);
					this.SendPropertyChanging();
					this._LocalCurrencyCode = value;
					this.SendPropertyChanged("LocalCurrencyCode");
					this.OnLocalCurrencyCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FilenameIncludesDate", DbType="Bit NOT NULL")]
		public bool FilenameIncludesDate
		{
			get
			{
				return this._FilenameIncludesDate;
			}
			set
			{
				if ((this._FilenameIncludesDate != value))
				{
					this.OnFilenameIncludesDateChanging(value);
					this.SendPropertyChanging();
					this._FilenameIncludesDate = value;
					this.SendPropertyChanged("FilenameIncludesDate");
					this.OnFilenameIncludesDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DailyCode", DbType="NVarChar(3) NOT NULL", CanBeNull=false)]
		public string DailyCode
		{
			get
			{
				return this._DailyCode;
			}
			set
			{
				if ((this._DailyCode != value))
				{
					this.OnDailyCodeChanging(value);
					this.SendPropertyChanging();
					this._DailyCode = value;
					this.SendPropertyChanged("DailyCode");
					this.OnDailyCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InternalDocument", DbType="NVarChar(10) NOT NULL", CanBeNull=false)]
		public string InternalDocument
		{
			get
			{
				return this._InternalDocument;
			}
			set
			{
				if ((this._InternalDocument != value))
				{
					this.OnInternalDocumentChanging(value);
					this.SendPropertyChanging();
					this._InternalDocument = value;
					this.SendPropertyChanged("InternalDocument");
					this.OnInternalDocumentChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AffectsTaxClass", DbType="Bit NOT NULL")]
		public bool AffectsTaxClass
		{
			get
			{
				return this._AffectsTaxClass;
			}
			set
			{
				if ((this._AffectsTaxClass != value))
				{
					this.OnAffectsTaxClassChanging(value);
					this.SendPropertyChanging();
					this._AffectsTaxClass = value;
					this.SendPropertyChanged("AffectsTaxClass");
					this.OnAffectsTaxClassChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DailyCodeSales", DbType="NVarChar(3) NOT NULL", CanBeNull=false)]
		public string DailyCodeSales
		{
			get
			{
				return this._DailyCodeSales;
			}
			set
			{
				if ((this._DailyCodeSales != value))
				{
					this.OnDailyCodeSalesChanging(value);
					this.SendPropertyChanging();
					this._DailyCodeSales = value;
					this.SendPropertyChanged("DailyCodeSales");
					this.OnDailyCodeSalesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DailyCodePurchases", DbType="NVarChar(3) NOT NULL", CanBeNull=false)]
		public string DailyCodePurchases
		{
			get
			{
				return this._DailyCodePurchases;
			}
			set
			{
				if ((this._DailyCodePurchases != value))
				{
					this.OnDailyCodePurchasesChanging(value);
					this.SendPropertyChanging();
					this._DailyCodePurchases = value;
					this.SendPropertyChanged("DailyCodePurchases");
					this.OnDailyCodePurchasesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateToUse", DbType="TinyInt NOT NULL")]
		public byte DateToUse
		{
			get
			{
				return this._DateToUse;
			}
			set
			{
				if ((this._DateToUse != value))
				{
					this.OnDateToUseChanging(value);
					this.SendPropertyChanging();
					this._DateToUse = value;
					this.SendPropertyChanged("DateToUse");
					this.OnDateToUseChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReflectCostCenter", DbType="Bit NOT NULL")]
		public bool ReflectCostCenter
		{
			get
			{
				return this._ReflectCostCenter;
			}
			set
			{
				if ((this._ReflectCostCenter != value))
				{
					this.OnReflectCostCenterChanging(value);
					this.SendPropertyChanging();
					this._ReflectCostCenter = value;
					this.SendPropertyChanged("ReflectCostCenter");
					this.OnReflectCostCenterChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentNumberingType", DbType="TinyInt NOT NULL")]
		public byte DocumentNumberingType
		{
			get
			{
				return this._DocumentNumberingType;
			}
			set
			{
				if ((this._DocumentNumberingType != value))
				{
					this.OnDocumentNumberingTypeChanging(value);
					this.SendPropertyChanging();
					this._DocumentNumberingType = value;
					this.SendPropertyChanged("DocumentNumberingType");
					this.OnDocumentNumberingTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReflectAnalytic", DbType="Bit NOT NULL")]
		public bool ReflectAnalytic
		{
			get
			{
				return this._ReflectAnalytic;
			}
			set
			{
				if ((this._ReflectAnalytic != value))
				{
					this.OnReflectAnalyticChanging(value);
					this.SendPropertyChanging();
					this._ReflectAnalytic = value;
					this.SendPropertyChanged("ReflectAnalytic");
					this.OnReflectAnalyticChanged();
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
