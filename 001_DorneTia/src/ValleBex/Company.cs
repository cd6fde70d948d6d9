/*
 * Maps a LINQ to SQL entity onto the dbo.Company table. Each mapped property keeps its value in a
 * private backing field. Its setter raises PropertyChanging before a real change and
 * PropertyChanged after it, so a DataContext can tell the row has been modified. Three child
 * EntitySets use attach and detach callbacks that set each child's back-reference when it is added
 * or removed. The Company1 parent reference keeps LicenseCompanyID and the parent's Companies set
 * in step, so companies can point at one another in a tree. Once that reference is loaded or
 * assigned, the link must be changed through Company1, because the LicenseCompanyID setter then
 * throws.
 */
#pragma warning disable 1591

namespace ValleBex
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Only members that carry a ColumnAttribute or an AssociationAttribute are mapped to the
	/// table; the private fields are reached through the Storage names those attributes give.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Company")]
	public class Company : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single static instance is shared by every Company and every property, so
		/// PropertyChanging always carries an empty property name. Listeners learn only that this
		/// entity is about to change, not which member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		#region Attributes
		/// <summary>
		/// The value is generated by the database, so it stays 0 on a new entity until the row is
		/// inserted and the generated value is synced back.
		/// </summary>
		private int _ID;

		private int _Number;

		private string _Code;

		private string _ComercialDesignation;

		private bool _IsActive;

		private string _RegisterDesignation;

		private string _ComercialRegistration;

		private string _TaxPayerID;

		private int _Year;

		private string _Address;

		private string _ZipCode;

		private int _CountryID;

		private byte _SAFTLocation;

		private bool _UseDefaultServerConnection;

		private string _ServerAddress;

		/// <summary>
		/// Nullable, unlike _ReadOnlyServerAuthenticationType below, so a row can hold no value
		/// here, while the read-only variant always has a byte that defaults to 0.
		/// </summary>
		private byte? _ServerAuthenticationType;

		private string _ServerUsername;

		private string _ServerPassword;

		private string _DatabaseName;

		private string _LicenseSerialNumber;

		private string _LicenseTerminalCount;

		private string _LicenseOptions;

		private string _LicenseDate;

		private string _LicenseSoftkey;

		private string _LicenseDemo;

		private string _LicenseLastETPH;

		private string _LicenseLastETPHSoftKey;

		private string _LicenseStatus;

		/// <summary>
		/// Foreign key to another Company's ID. It must agree with _Company1, and the Company1
		/// setter writes it directly whenever the reference changes.
		/// </summary>
		private int? _LicenseCompanyID;

		private string _Culture;

		private string _Location;

		private string _SAFTaxEntity;

		private string _SaaSSubDomain;

		/// <summary>
		/// A plain int with a NOT NULL column, so a new entity holds 0 until it is set.
		/// </summary>
		private int _WorkingDateTimeZoneAddHour;

		/// <summary>
		/// Mapped to Decimal(8,3): five integer digits and three fractional digits, so the largest
		/// storable value is 99999.999.
		/// </summary>
		private decimal _MaximumDigitalArchiveSpaceInGB;

		private string _LicensePMSInterfaceCount;

		/// <summary>
		/// Null here maps to a NULL DateTime column. A non-null value must fall within the SQL
		/// DateTime range to be written, so DateTime.MinValue is not storable.
		/// </summary>
		private System.Nullable<System.DateTime> _CreationDate;

		private System.Nullable<System.DateTime> _LastAccessDate;

		private string _IBAN;

		private string _SWIFT;

		private byte _SEPAFileFormat;

		private bool _UseReadOnlyServer;

		private string _ReadOnlyServerAddress;

		/// <summary>
		/// Non-nullable byte with a NOT NULL column; a new entity starts at 0.
		/// </summary>
		private byte _ReadOnlyServerAuthenticationType;

		private string _ReadOnlyServerUsername;

		private string _ReadOnlyServerPassword;

		private string _ReadOnlyDatabaseName;

		private string _ApplicationVersion;

		private bool _RequiresBackgroundWork;

		private byte _BackgroundWorkStatus;

		private System.Nullable<System.DateTime> _BackgroundWorkStatusDate;

		private System.Nullable<System.DateTime> _BackgroundWorkStart;

		private System.Nullable<System.DateTime> _BackgroundWorkEnd;

		private string _ExternalServerAddress;

		/// <summary>
		/// A byte, so the value is limited to 0 through 255.
		/// </summary>
		private byte _ReadOnlyServerDelayDays;

		private string _CVAddressCode;

		private string _Phone;

		private string _MobilePhone;

		private string _Fax;

		private string _Email;

		private string _WebPage;

		private bool _SkipBackgroundWork;

		/// <summary>
		/// Companies whose LicenseCompanyID equals this company's ID. This is the many side of the
		/// same Company_Company association that Company1 holds from the child's end.
		/// </summary>
		private EntitySet<Company> _Companies;

		private EntitySet<TerminalCompany> _TerminalCompanies;

		private EntitySet<CompanyLog> _CompanyLogs;

		/// <summary>
		/// Holds the parent company for LicenseCompanyID. The default struct has neither a loaded
		/// nor an assigned value until the setter runs or the reference is loaded.
		/// </summary>
		private EntityRef<Company> _Company1;
		#endregion

		#region Constructors
		/// <summary>
		/// The sets are built here with callbacks, so adding or removing a child through any of
		/// them updates that child's back-reference to this company.
		/// </summary>
		public Company()
		{
			this._Companies = new EntitySet<Company>(new Action<Company>(this.attach_Companies), new Action<Company>(this.detach_Companies));
			this._TerminalCompanies = new EntitySet<TerminalCompany>(new Action<TerminalCompany>(this.attach_TerminalCompanies), new Action<TerminalCompany>(this.detach_TerminalCompanies));
			this._CompanyLogs = new EntitySet<CompanyLog>(new Action<CompanyLog>(this.attach_CompanyLogs), new Action<CompanyLog>(this.detach_CompanyLogs));
			// Leaves the parent reference empty: HasLoadedOrAssignedValue is false, so
			// LicenseCompanyID can still be set directly on a fresh entity.
			this._Company1 = default(EntityRef<Company>);
		}
		#endregion

		#region Properties
		/// <summary>
		/// Primary key filled by the database identity. AutoSync.OnInsert copies the generated
		/// value back into _ID after the insert, which is what children's foreign keys then refer
		/// to.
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
				// Same-value assignments return early, so they raise no events and the entity is
				// not marked as changed. This guard pattern repeats in every scalar setter below.
				if ((this._ID != value))
				{
					// PropertyChanging must fire before the field is overwritten, so a listener
					// can still see the old value when it reacts.
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}

		/// <summary>
		/// Not database-generated, so a new entity keeps 0 here unless the caller sets it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Number", DbType="Int NOT NULL")]
		public int Number
		{
			get
			{
				return this._Number;
			}
			set
			{
				if ((this._Number != value))
				{
					this.SendPropertyChanging();
					this._Number = value;
					this.SendPropertyChanged("Number");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(50)")]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}

		/// <summary>
		/// CanBeNull=false is mapping metadata only; the setter itself accepts null, and the NOT
		/// NULL column applies when the row is written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ComercialDesignation", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string ComercialDesignation
		{
			get
			{
				return this._ComercialDesignation;
			}
			set
			{
				if ((this._ComercialDesignation != value))
				{
					this.SendPropertyChanging();
					this._ComercialDesignation = value;
					this.SendPropertyChanged("ComercialDesignation");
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RegisterDesignation", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string RegisterDesignation
		{
			get
			{
				return this._RegisterDesignation;
			}
			set
			{
				if ((this._RegisterDesignation != value))
				{
					this.SendPropertyChanging();
					this._RegisterDesignation = value;
					this.SendPropertyChanged("RegisterDesignation");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ComercialRegistration", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string ComercialRegistration
		{
			get
			{
				return this._ComercialRegistration;
			}
			set
			{
				if ((this._ComercialRegistration != value))
				{
					this.SendPropertyChanging();
					this._ComercialRegistration = value;
					this.SendPropertyChanged("ComercialRegistration");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxPayerID", DbType="NVarChar(20)")]
		public string TaxPayerID
		{
			get
			{
				return this._TaxPayerID;
			}
			set
			{
				if ((this._TaxPayerID != value))
				{
					this.SendPropertyChanging();
					this._TaxPayerID = value;
					this.SendPropertyChanged("TaxPayerID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Year", DbType="Int NOT NULL")]
		public int Year
		{
			get
			{
				return this._Year;
			}
			set
			{
				if ((this._Year != value))
				{
					this.SendPropertyChanging();
					this._Year = value;
					this.SendPropertyChanged("Year");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Address", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string Address
		{
			get
			{
				return this._Address;
			}
			set
			{
				if ((this._Address != value))
				{
					this.SendPropertyChanging();
					this._Address = value;
					this.SendPropertyChanged("Address");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZipCode", DbType="NVarChar(40) NOT NULL", CanBeNull=false)]
		public string ZipCode
		{
			get
			{
				return this._ZipCode;
			}
			set
			{
				if ((this._ZipCode != value))
				{
					this.SendPropertyChanging();
					this._ZipCode = value;
					this.SendPropertyChanged("ZipCode");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CountryID", DbType="Int NOT NULL")]
		public int CountryID
		{
			get
			{
				return this._CountryID;
			}
			set
			{
				if ((this._CountryID != value))
				{
					this.SendPropertyChanging();
					this._CountryID = value;
					this.SendPropertyChanged("CountryID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFTLocation", DbType="TinyInt NOT NULL")]
		public byte SAFTLocation
		{
			get
			{
				return this._SAFTLocation;
			}
			set
			{
				if ((this._SAFTLocation != value))
				{
					this.SendPropertyChanging();
					this._SAFTLocation = value;
					this.SendPropertyChanged("SAFTLocation");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UseDefaultServerConnection", DbType="Bit NOT NULL")]
		public bool UseDefaultServerConnection
		{
			get
			{
				return this._UseDefaultServerConnection;
			}
			set
			{
				if ((this._UseDefaultServerConnection != value))
				{
					this.SendPropertyChanging();
					this._UseDefaultServerConnection = value;
					this.SendPropertyChanged("UseDefaultServerConnection");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ServerAddress", DbType="NVarChar(100)")]
		public string ServerAddress
		{
			get
			{
				return this._ServerAddress;
			}
			set
			{
				if ((this._ServerAddress != value))
				{
					this.SendPropertyChanging();
					this._ServerAddress = value;
					this.SendPropertyChanged("ServerAddress");
				}
			}
		}

		/// <summary>
		/// The != between two byte? values is lifted: null against null counts as equal and raises
		/// nothing, while null against any byte counts as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ServerAuthenticationType", DbType="TinyInt")]
		public byte? ServerAuthenticationType
		{
			get
			{
				return this._ServerAuthenticationType;
			}
			set
			{
				if ((this._ServerAuthenticationType != value))
				{
					this.SendPropertyChanging();
					this._ServerAuthenticationType = value;
					this.SendPropertyChanged("ServerAuthenticationType");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ServerUsername", DbType="NVarChar(50)")]
		public string ServerUsername
		{
			get
			{
				return this._ServerUsername;
			}
			set
			{
				if ((this._ServerUsername != value))
				{
					this.SendPropertyChanging();
					this._ServerUsername = value;
					this.SendPropertyChanged("ServerUsername");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ServerPassword", DbType="NVarChar(50)")]
		public string ServerPassword
		{
			get
			{
				return this._ServerPassword;
			}
			set
			{
				if ((this._ServerPassword != value))
				{
					this.SendPropertyChanging();
					this._ServerPassword = value;
					this.SendPropertyChanged("ServerPassword");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DatabaseName", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string DatabaseName
		{
			get
			{
				return this._DatabaseName;
			}
			set
			{
				if ((this._DatabaseName != value))
				{
					this.SendPropertyChanging();
					this._DatabaseName = value;
					this.SendPropertyChanged("DatabaseName");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LicenseSerialNumber", DbType="NVarChar(50)")]
		public string LicenseSerialNumber
		{
			get
			{
				return this._LicenseSerialNumber;
			}
			set
			{
				if ((this._LicenseSerialNumber != value))
				{
					this.SendPropertyChanging();
					this._LicenseSerialNumber = value;
					this.SendPropertyChanged("LicenseSerialNumber");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LicenseTerminalCount", DbType="NVarChar(50)")]
		public string LicenseTerminalCount
		{
			get
			{
				return this._LicenseTerminalCount;
			}
			set
			{
				if ((this._LicenseTerminalCount != value))
				{
					this.SendPropertyChanging();
					this._LicenseTerminalCount = value;
					this.SendPropertyChanged("LicenseTerminalCount");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LicenseOptions", DbType="NVarChar(250)")]
		public string LicenseOptions
		{
			get
			{
				return this._LicenseOptions;
			}
			set
			{
				if ((this._LicenseOptions != value))
				{
					this.SendPropertyChanging();
					this._LicenseOptions = value;
					this.SendPropertyChanged("LicenseOptions");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LicenseDate", DbType="NVarChar(50)")]
		public string LicenseDate
		{
			get
			{
				return this._LicenseDate;
			}
			set
			{
				if ((this._LicenseDate != value))
				{
					this.SendPropertyChanging();
					this._LicenseDate = value;
					this.SendPropertyChanged("LicenseDate");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LicenseSoftkey", DbType="NVarChar(50)")]
		public string LicenseSoftkey
		{
			get
			{
				return this._LicenseSoftkey;
			}
			set
			{
				if ((this._LicenseSoftkey != value))
				{
					this.SendPropertyChanging();
					this._LicenseSoftkey = value;
					this.SendPropertyChanged("LicenseSoftkey");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LicenseDemo", DbType="NVarChar(50)")]
		public string LicenseDemo
		{
			get
			{
				return this._LicenseDemo;
			}
			set
			{
				if ((this._LicenseDemo != value))
				{
					this.SendPropertyChanging();
					this._LicenseDemo = value;
					this.SendPropertyChanged("LicenseDemo");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LicenseLastETPH", DbType="NVarChar(50)")]
		public string LicenseLastETPH
		{
			get
			{
				return this._LicenseLastETPH;
			}
			set
			{
				if ((this._LicenseLastETPH != value))
				{
					this.SendPropertyChanging();
					this._LicenseLastETPH = value;
					this.SendPropertyChanged("LicenseLastETPH");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LicenseLastETPHSoftKey", DbType="NVarChar(50)")]
		public string LicenseLastETPHSoftKey
		{
			get
			{
				return this._LicenseLastETPHSoftKey;
			}
			set
			{
				if ((this._LicenseLastETPHSoftKey != value))
				{
					this.SendPropertyChanging();
					this._LicenseLastETPHSoftKey = value;
					this.SendPropertyChanged("LicenseLastETPHSoftKey");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LicenseStatus", DbType="NVarChar(50)")]
		public string LicenseStatus
		{
			get
			{
				return this._LicenseStatus;
			}
			set
			{
				if ((this._LicenseStatus != value))
				{
					this.SendPropertyChanging();
					this._LicenseStatus = value;
					this.SendPropertyChanged("LicenseStatus");
				}
			}
		}

		/// <summary>
		/// Scalar side of the Company_Company foreign key; the Company1 property below is the
		/// object side of the same link.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LicenseCompanyID", DbType="Int")]
		public int? LicenseCompanyID
		{
			get
			{
				return this._LicenseCompanyID;
			}
			set
			{
				if ((this._LicenseCompanyID != value))
				{
					// Once the parent reference has been loaded or assigned, changing the raw key
					// here would leave the key and Company1 pointing at different rows, so the
					// setter throws instead. For example, after c.Company1 = p with p.ID 5,
					// setting c.LicenseCompanyID = 7 throws, while setting it to 5 returns at the
					// equality check without throwing.
					if (this._Company1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// Reached only while the reference has not been loaded or assigned, so the key
					// can change without the object side going stale.
					this.SendPropertyChanging();
					this._LicenseCompanyID = value;
					this.SendPropertyChanged("LicenseCompanyID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Culture", DbType="NVarChar(15)")]
		public string Culture
		{
			get
			{
				return this._Culture;
			}
			set
			{
				if ((this._Culture != value))
				{
					this.SendPropertyChanging();
					this._Culture = value;
					this.SendPropertyChanged("Culture");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Location", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string Location
		{
			get
			{
				return this._Location;
			}
			set
			{
				if ((this._Location != value))
				{
					this.SendPropertyChanging();
					this._Location = value;
					this.SendPropertyChanged("Location");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFTaxEntity", DbType="NVarChar(20)")]
		public string SAFTaxEntity
		{
			get
			{
				return this._SAFTaxEntity;
			}
			set
			{
				if ((this._SAFTaxEntity != value))
				{
					this.SendPropertyChanging();
					this._SAFTaxEntity = value;
					this.SendPropertyChanged("SAFTaxEntity");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaaSSubDomain", DbType="NVarChar(20)")]
		public string SaaSSubDomain
		{
			get
			{
				return this._SaaSSubDomain;
			}
			set
			{
				if ((this._SaaSSubDomain != value))
				{
					this.SendPropertyChanging();
					this._SaaSSubDomain = value;
					this.SendPropertyChanged("SaaSSubDomain");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkingDateTimeZoneAddHour", DbType="Int NOT NULL")]
		public int WorkingDateTimeZoneAddHour
		{
			get
			{
				return this._WorkingDateTimeZoneAddHour;
			}
			set
			{
				if ((this._WorkingDateTimeZoneAddHour != value))
				{
					this.SendPropertyChanging();
					this._WorkingDateTimeZoneAddHour = value;
					this.SendPropertyChanged("WorkingDateTimeZoneAddHour");
				}
			}
		}

		/// <summary>
		/// Precision 8, scale 3: 1.5 is stored as 1.500.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaximumDigitalArchiveSpaceInGB", DbType="Decimal(8,3) NOT NULL")]
		public decimal MaximumDigitalArchiveSpaceInGB
		{
			get
			{
				return this._MaximumDigitalArchiveSpaceInGB;
			}
			set
			{
				if ((this._MaximumDigitalArchiveSpaceInGB != value))
				{
					this.SendPropertyChanging();
					this._MaximumDigitalArchiveSpaceInGB = value;
					this.SendPropertyChanged("MaximumDigitalArchiveSpaceInGB");
				}
			}
		}

		/// <summary>
		/// VarChar, unlike most text columns here, so the database stores it as non-Unicode text.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LicensePMSInterfaceCount", DbType="VarChar(50)")]
		public string LicensePMSInterfaceCount
		{
			get
			{
				return this._LicensePMSInterfaceCount;
			}
			set
			{
				if ((this._LicensePMSInterfaceCount != value))
				{
					this.SendPropertyChanging();
					this._LicensePMSInterfaceCount = value;
					this.SendPropertyChanged("LicensePMSInterfaceCount");
				}
			}
		}

		/// <summary>
		/// Lifted comparison again: null to null is no change; null to a date, or date to null,
		/// raises both events.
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
					this.SendPropertyChanging();
					this._CreationDate = value;
					this.SendPropertyChanged("CreationDate");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccessDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> LastAccessDate
		{
			get
			{
				return this._LastAccessDate;
			}
			set
			{
				if ((this._LastAccessDate != value))
				{
					this.SendPropertyChanging();
					this._LastAccessDate = value;
					this.SendPropertyChanged("LastAccessDate");
				}
			}
		}

		/// <summary>
		/// Non-Unicode VarChar(50), like SWIFT below.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IBAN", DbType="VarChar(50)")]
		public string IBAN
		{
			get
			{
				return this._IBAN;
			}
			set
			{
				if ((this._IBAN != value))
				{
					this.SendPropertyChanging();
					this._IBAN = value;
					this.SendPropertyChanged("IBAN");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SWIFT", DbType="VarChar(50)")]
		public string SWIFT
		{
			get
			{
				return this._SWIFT;
			}
			set
			{
				if ((this._SWIFT != value))
				{
					this.SendPropertyChanging();
					this._SWIFT = value;
					this.SendPropertyChanged("SWIFT");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SEPAFileFormat", DbType="TinyInt NOT NULL")]
		public byte SEPAFileFormat
		{
			get
			{
				return this._SEPAFileFormat;
			}
			set
			{
				if ((this._SEPAFileFormat != value))
				{
					this.SendPropertyChanging();
					this._SEPAFileFormat = value;
					this.SendPropertyChanged("SEPAFileFormat");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UseReadOnlyServer", DbType="Bit NOT NULL")]
		public bool UseReadOnlyServer
		{
			get
			{
				return this._UseReadOnlyServer;
			}
			set
			{
				if ((this._UseReadOnlyServer != value))
				{
					this.SendPropertyChanging();
					this._UseReadOnlyServer = value;
					this.SendPropertyChanged("UseReadOnlyServer");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReadOnlyServerAddress", DbType="NVarChar(100)")]
		public string ReadOnlyServerAddress
		{
			get
			{
				return this._ReadOnlyServerAddress;
			}
			set
			{
				if ((this._ReadOnlyServerAddress != value))
				{
					this.SendPropertyChanging();
					this._ReadOnlyServerAddress = value;
					this.SendPropertyChanged("ReadOnlyServerAddress");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReadOnlyServerAuthenticationType", DbType="TinyInt NOT NULL")]
		public byte ReadOnlyServerAuthenticationType
		{
			get
			{
				return this._ReadOnlyServerAuthenticationType;
			}
			set
			{
				if ((this._ReadOnlyServerAuthenticationType != value))
				{
					this.SendPropertyChanging();
					this._ReadOnlyServerAuthenticationType = value;
					this.SendPropertyChanged("ReadOnlyServerAuthenticationType");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReadOnlyServerUsername", DbType="NVarChar(50)")]
		public string ReadOnlyServerUsername
		{
			get
			{
				return this._ReadOnlyServerUsername;
			}
			set
			{
				if ((this._ReadOnlyServerUsername != value))
				{
					this.SendPropertyChanging();
					this._ReadOnlyServerUsername = value;
					this.SendPropertyChanged("ReadOnlyServerUsername");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReadOnlyServerPassword", DbType="NVarChar(50)")]
		public string ReadOnlyServerPassword
		{
			get
			{
				return this._ReadOnlyServerPassword;
			}
			set
			{
				if ((this._ReadOnlyServerPassword != value))
				{
					this.SendPropertyChanging();
					this._ReadOnlyServerPassword = value;
					this.SendPropertyChanged("ReadOnlyServerPassword");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReadOnlyDatabaseName", DbType="NVarChar(100)")]
		public string ReadOnlyDatabaseName
		{
			get
			{
				return this._ReadOnlyDatabaseName;
			}
			set
			{
				if ((this._ReadOnlyDatabaseName != value))
				{
					this.SendPropertyChanging();
					this._ReadOnlyDatabaseName = value;
					this.SendPropertyChanged("ReadOnlyDatabaseName");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApplicationVersion", DbType="NVarChar(20)")]
		public string ApplicationVersion
		{
			get
			{
				return this._ApplicationVersion;
			}
			set
			{
				if ((this._ApplicationVersion != value))
				{
					this.SendPropertyChanging();
					this._ApplicationVersion = value;
					this.SendPropertyChanged("ApplicationVersion");
				}
			}
		}

		/// <summary>
		/// Mapped to a NOT NULL bit, so a new entity holds false until set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequiresBackgroundWork", DbType="Bit NOT NULL")]
		public bool RequiresBackgroundWork
		{
			get
			{
				return this._RequiresBackgroundWork;
			}
			set
			{
				if ((this._RequiresBackgroundWork != value))
				{
					this.SendPropertyChanging();
					this._RequiresBackgroundWork = value;
					this.SendPropertyChanged("RequiresBackgroundWork");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BackgroundWorkStatus", DbType="TinyInt NOT NULL")]
		public byte BackgroundWorkStatus
		{
			get
			{
				return this._BackgroundWorkStatus;
			}
			set
			{
				if ((this._BackgroundWorkStatus != value))
				{
					this.SendPropertyChanging();
					this._BackgroundWorkStatus = value;
					this.SendPropertyChanged("BackgroundWorkStatus");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BackgroundWorkStatusDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> BackgroundWorkStatusDate
		{
			get
			{
				return this._BackgroundWorkStatusDate;
			}
			set
			{
				if ((this._BackgroundWorkStatusDate != value))
				{
					this.SendPropertyChanging();
					this._BackgroundWorkStatusDate = value;
					this.SendPropertyChanged("BackgroundWorkStatusDate");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BackgroundWorkStart", DbType="DateTime")]
		public System.Nullable<System.DateTime> BackgroundWorkStart
		{
			get
			{
				return this._BackgroundWorkStart;
			}
			set
			{
				if ((this._BackgroundWorkStart != value))
				{
					this.SendPropertyChanging();
					this._BackgroundWorkStart = value;
					this.SendPropertyChanged("BackgroundWorkStart");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BackgroundWorkEnd", DbType="DateTime")]
		public System.Nullable<System.DateTime> BackgroundWorkEnd
		{
			get
			{
				return this._BackgroundWorkEnd;
			}
			set
			{
				if ((this._BackgroundWorkEnd != value))
				{
					this.SendPropertyChanging();
					this._BackgroundWorkEnd = value;
					this.SendPropertyChanged("BackgroundWorkEnd");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExternalServerAddress", DbType="NVarChar(100)")]
		public string ExternalServerAddress
		{
			get
			{
				return this._ExternalServerAddress;
			}
			set
			{
				if ((this._ExternalServerAddress != value))
				{
					this.SendPropertyChanging();
					this._ExternalServerAddress = value;
					this.SendPropertyChanged("ExternalServerAddress");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReadOnlyServerDelayDays", DbType="TinyInt NOT NULL")]
		public byte ReadOnlyServerDelayDays
		{
			get
			{
				return this._ReadOnlyServerDelayDays;
			}
			set
			{
				if ((this._ReadOnlyServerDelayDays != value))
				{
					this.SendPropertyChanging();
					this._ReadOnlyServerDelayDays = value;
					this.SendPropertyChanged("ReadOnlyServerDelayDays");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CVAddressCode", DbType="NVarChar(50)")]
		public string CVAddressCode
		{
			get
			{
				return this._CVAddressCode;
			}
			set
			{
				if ((this._CVAddressCode != value))
				{
					this.SendPropertyChanging();
					this._CVAddressCode = value;
					this.SendPropertyChanged("CVAddressCode");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Phone", DbType="NVarChar(50)")]
		public string Phone
		{
			get
			{
				return this._Phone;
			}
			set
			{
				if ((this._Phone != value))
				{
					this.SendPropertyChanging();
					this._Phone = value;
					this.SendPropertyChanged("Phone");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MobilePhone", DbType="NVarChar(70)")]
		public string MobilePhone
		{
			get
			{
				return this._MobilePhone;
			}
			set
			{
				if ((this._MobilePhone != value))
				{
					this.SendPropertyChanging();
					this._MobilePhone = value;
					this.SendPropertyChanged("MobilePhone");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Fax", DbType="NVarChar(50)")]
		public string Fax
		{
			get
			{
				return this._Fax;
			}
			set
			{
				if ((this._Fax != value))
				{
					this.SendPropertyChanging();
					this._Fax = value;
					this.SendPropertyChanged("Fax");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Email", DbType="NVarChar(150)")]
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
					this.SendPropertyChanging();
					this._Email = value;
					this.SendPropertyChanged("Email");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WebPage", DbType="NVarChar(150)")]
		public string WebPage
		{
			get
			{
				return this._WebPage;
			}
			set
			{
				if ((this._WebPage != value))
				{
					this.SendPropertyChanging();
					this._WebPage = value;
					this.SendPropertyChanged("WebPage");
				}
			}
		}

		/// <summary>
		/// Stored in its own NOT NULL bit column, separate from RequiresBackgroundWork.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SkipBackgroundWork", DbType="Bit NOT NULL")]
		public bool SkipBackgroundWork
		{
			get
			{
				return this._SkipBackgroundWork;
			}
			set
			{
				if ((this._SkipBackgroundWork != value))
				{
					this.SendPropertyChanging();
					this._SkipBackgroundWork = value;
					this.SendPropertyChanged("SkipBackgroundWork");
				}
			}
		}
		#endregion

		#region Children
		/// <summary>
		/// ThisKey ID and OtherKey LicenseCompanyID: the children are the companies whose
		/// LicenseCompanyID equals this ID. The association name matches the one on Company1,
		/// making the two properties ends of one relationship.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Company_Company", Storage="_Companies", ThisKey="ID", OtherKey="LicenseCompanyID")]
		public EntitySet<Company> Companies
		{
			get
			{
				return this._Companies;
			}
			set
			{
				// The setter keeps the same EntitySet instance and assigns the given contents into
				// it, so the attach and detach callbacks run for children added or removed by the
				// assignment.
				this._Companies.Assign(value);
			}
		}

		/// <summary>
		/// Children are matched by their CompanyID against this company's ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Company_TerminalCompany", Storage="_TerminalCompanies", ThisKey="ID", OtherKey="CompanyID")]
		public EntitySet<TerminalCompany> TerminalCompanies
		{
			get
			{
				return this._TerminalCompanies;
			}
			set
			{
				this._TerminalCompanies.Assign(value);
			}
		}

		/// <summary>
		/// Children are matched by their CompanyID against this company's ID, the same key pair as
		/// TerminalCompanies.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Company_CompanyLog", Storage="_CompanyLogs", ThisKey="ID", OtherKey="CompanyID")]
		public EntitySet<CompanyLog> CompanyLogs
		{
			get
			{
				return this._CompanyLogs;
			}
			set
			{
				this._CompanyLogs.Assign(value);
			}
		}
		#endregion

		#region Parents
		/// <summary>
		/// IsForeignKey marks this as the parent end: LicenseCompanyID on this entity holds the
		/// other company's ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Company_Company", Storage="_Company1", ThisKey="LicenseCompanyID", OtherKey="ID", IsForeignKey=true)]
		public Company Company1
		{
			get
			{
				return this._Company1.Entity;
			}
			set
			{
				Company previousValue = this._Company1.Entity;
				// Proceeds on a real change, or when nothing was ever loaded or assigned. The
				// second test makes an assignment of null to an untouched reference still count as
				// assigned, which then blocks direct LicenseCompanyID changes.
				if (((previousValue != value) 
							|| (this._Company1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before removing from the old parent's set stops
						// recursion. The removal calls the old parent's detach_Companies, which
						// sets this.Company1 = null again. That nested call sees a null previous
						// value, a null new value and an assigned reference, so it does nothing.
						this._Company1.Entity = null;
						previousValue.Companies.Remove(this);
					}
					// Must precede the Add below. The Add calls value.attach_Companies(this),
					// which sets this.Company1 = value. That nested call finds the reference
					// already equal to value and assigned, so it returns without repeating the
					// work.
					this._Company1.Entity = value;
					if ((value != null))
					{
						value.Companies.Add(this);
						// Writes the field, not the LicenseCompanyID property, whose setter would
						// throw now that the reference is assigned. It copies the parent's ID as
						// it stands at this moment, so a parent that has not been inserted yet
						// still has ID 0.
						this._LicenseCompanyID = value.ID;
					}
					else
					{
						// Removing the parent also clears the foreign key to null.
						this._LicenseCompanyID = default(Nullable<int>);
					}
					// Only a Company1 change is announced, though _LicenseCompanyID was also
					// rewritten above without a PropertyChanged of its own.
					this.SendPropertyChanged("Company1");
				}
			}
		}
		#endregion

		/// <summary>
		/// Raised by every setter before a change, always with the shared empty-name args.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;

		/// <summary>
		/// Raised after a change, with the public property name.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// With no subscribers nothing happens. Protected and virtual so a derived class can change
		/// how changes are announced.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// A fresh args object is created on each call because it carries the property name, unlike
		/// the shared changing args.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Run by _Companies when a company is added. This company announces a change first, then
		/// the child's Company1 setter sets the child's reference and copies this ID into its
		/// LicenseCompanyID.
		/// </summary>
		private void attach_Companies(Company entity)
		{
			this.SendPropertyChanging();
			entity.Company1 = this;
		}

		/// <summary>
		/// Run by _Companies on removal. Setting the child's Company1 to null also clears its
		/// LicenseCompanyID to null.
		/// </summary>
		private void detach_Companies(Company entity)
		{
			this.SendPropertyChanging();
			entity.Company1 = null;
		}

		/// <summary>
		/// Run by _TerminalCompanies when a child is added; it assigns this company to the child's
		/// Company property after announcing the change here.
		/// </summary>
		private void attach_TerminalCompanies(TerminalCompany entity)
		{
			this.SendPropertyChanging();
			entity.Company = this;
		}

		/// <summary>
		/// Run by _TerminalCompanies when a child is removed; it sets the child's Company property
		/// to null.
		/// </summary>
		private void detach_TerminalCompanies(TerminalCompany entity)
		{
			this.SendPropertyChanging();
			entity.Company = null;
		}

		/// <summary>
		/// Run by _CompanyLogs when a log is added; it assigns this company to the log's Company
		/// property.
		/// </summary>
		private void attach_CompanyLogs(CompanyLog entity)
		{
			this.SendPropertyChanging();
			entity.Company = this;
		}

		/// <summary>
		/// Run by _CompanyLogs when a log is removed; it sets the log's Company property to null.
		/// </summary>
		private void detach_CompanyLogs(CompanyLog entity)
		{
			this.SendPropertyChanging();
			entity.Company = null;
		}
	}
}
#pragma warning restore 1591
