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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DocumentSerial")]
	public class DocumentSerial : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private bool _IsActive;
		
		private bool _IsBlocked;
		
		private string _Designation;
		
		private bool _Yearly;
		
		private string _Format;
		
		private string _FormatNumberSeparator;
		
		private byte _FormatNumberPosition;
		
		private string _VisualFormat;
		
		private string _VisualFormatNumberSeparator;
		
		private byte _VisualFormatNumberPosition;
		
		private string _SAFTFormat;
		
		private string _SAFTFormatNumberSeparator;
		
		private byte _SAFTFormatNumberPosition;
		
		private System.Nullable<System.DateTime> _DateBegin;
		
		private System.Nullable<System.DateTime> _DateEnd;
		
		private bool _SignDocuments;
		
		private byte _SignDocumentsType;
		
		private EntitySet<DocumentHeader> _DocumentHeaders;
		
		private EntitySet<DocumentNumbering> _DocumentNumberings;
		
		private EntitySet<DocumentSerialRegistration> _DocumentSerialRegistrations;
		
		private EntitySet<DocumentTypeSerial> _DocumentTypeSerials;

		public DocumentSerial()
		{
			this._DocumentHeaders = new EntitySet<DocumentHeader>(new Action<DocumentHeader>(this.attach_DocumentHeaders), new Action<DocumentHeader>(this.detach_DocumentHeaders));
			this._DocumentNumberings = new EntitySet<DocumentNumbering>(new Action<DocumentNumbering>(this.attach_DocumentNumberings), new Action<DocumentNumbering>(this.detach_DocumentNumberings));
			this._DocumentSerialRegistrations = new EntitySet<DocumentSerialRegistration>(new Action<DocumentSerialRegistration>(this.attach_DocumentSerialRegistrations), new Action<DocumentSerialRegistration>(this.detach_DocumentSerialRegistrations));
			this._DocumentTypeSerials = new EntitySet<DocumentTypeSerial>(new Action<DocumentTypeSerial>(this.attach_DocumentTypeSerials), new Action<DocumentTypeSerial>(this.detach_DocumentTypeSerials));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsBlocked", DbType="Bit NOT NULL")]
		public bool IsBlocked
		{
			get
			{
				return this._IsBlocked;
			}
			set
			{
				if ((this._IsBlocked != value))
				{
					this.SendPropertyChanging();
					this._IsBlocked = value;
					this.SendPropertyChanged("IsBlocked");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Yearly", DbType="Bit NOT NULL")]
		public bool Yearly
		{
			get
			{
				return this._Yearly;
			}
			set
			{
				if ((this._Yearly != value))
				{
					this.SendPropertyChanging();
					this._Yearly = value;
					this.SendPropertyChanged("Yearly");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Format", DbType="NVarChar(100)")]
		public string Format
		{
			get
			{
				return this._Format;
			}
			set
			{
				if ((this._Format != value))
				{
					this.SendPropertyChanging();
					this._Format = value;
					this.SendPropertyChanged("Format");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FormatNumberSeparator", DbType="NVarChar(1)")]
		public string FormatNumberSeparator
		{
			get
			{
				return this._FormatNumberSeparator;
			}
			set
			{
				if ((this._FormatNumberSeparator != value))
				{
					this.SendPropertyChanging();
					this._FormatNumberSeparator = value;
					this.SendPropertyChanged("FormatNumberSeparator");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FormatNumberPosition", DbType="TinyInt NOT NULL")]
		public byte FormatNumberPosition
		{
			get
			{
				return this._FormatNumberPosition;
			}
			set
			{
				if ((this._FormatNumberPosition != value))
				{
					this.SendPropertyChanging();
					this._FormatNumberPosition = value;
					this.SendPropertyChanged("FormatNumberPosition");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VisualFormat", DbType="NVarChar(100)")]
		public string VisualFormat
		{
			get
			{
				return this._VisualFormat;
			}
			set
			{
				if ((this._VisualFormat != value))
				{
					this.SendPropertyChanging();
					this._VisualFormat = value;
					this.SendPropertyChanged("VisualFormat");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VisualFormatNumberSeparator", DbType="NVarChar(1)")]
		public string VisualFormatNumberSeparator
		{
			get
			{
				return this._VisualFormatNumberSeparator;
			}
			set
			{
				if ((this._VisualFormatNumberSeparator != value))
				{
					this.SendPropertyChanging();
					this._VisualFormatNumberSeparator = value;
					this.SendPropertyChanged("VisualFormatNumberSeparator");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VisualFormatNumberPosition", DbType="TinyInt NOT NULL")]
		public byte VisualFormatNumberPosition
		{
			get
			{
				return this._VisualFormatNumberPosition;
			}
			set
			{
				if ((this._VisualFormatNumberPosition != value))
				{
					this.SendPropertyChanging();
					this._VisualFormatNumberPosition = value;
					this.SendPropertyChanged("VisualFormatNumberPosition");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFTFormat", DbType="NVarChar(100)")]
		public string SAFTFormat
		{
			get
			{
				return this._SAFTFormat;
			}
			set
			{
				if ((this._SAFTFormat != value))
				{
					this.SendPropertyChanging();
					this._SAFTFormat = value;
					this.SendPropertyChanged("SAFTFormat");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFTFormatNumberSeparator", DbType="NVarChar(1)")]
		public string SAFTFormatNumberSeparator
		{
			get
			{
				return this._SAFTFormatNumberSeparator;
			}
			set
			{
				if ((this._SAFTFormatNumberSeparator != value))
				{
					this.SendPropertyChanging();
					this._SAFTFormatNumberSeparator = value;
					this.SendPropertyChanged("SAFTFormatNumberSeparator");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFTFormatNumberPosition", DbType="TinyInt NOT NULL")]
		public byte SAFTFormatNumberPosition
		{
			get
			{
				return this._SAFTFormatNumberPosition;
			}
			set
			{
				if ((this._SAFTFormatNumberPosition != value))
				{
					this.SendPropertyChanging();
					this._SAFTFormatNumberPosition = value;
					this.SendPropertyChanged("SAFTFormatNumberPosition");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateBegin", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateBegin
		{
			get
			{
				return this._DateBegin;
			}
			set
			{
				if ((this._DateBegin != value))
				{
					this.SendPropertyChanging();
					this._DateBegin = value;
					this.SendPropertyChanged("DateBegin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateEnd", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateEnd
		{
			get
			{
				return this._DateEnd;
			}
			set
			{
				if ((this._DateEnd != value))
				{
					this.SendPropertyChanging();
					this._DateEnd = value;
					this.SendPropertyChanged("DateEnd");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SignDocuments", DbType="Bit NOT NULL")]
		public bool SignDocuments
		{
			get
			{
				return this._SignDocuments;
			}
			set
			{
				if ((this._SignDocuments != value))
				{
					this.SendPropertyChanging();
					this._SignDocuments = value;
					this.SendPropertyChanged("SignDocuments");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SignDocumentsType", DbType="TinyInt NOT NULL")]
		public byte SignDocumentsType
		{
			get
			{
				return this._SignDocumentsType;
			}
			set
			{
				if ((this._SignDocumentsType != value))
				{
					this.SendPropertyChanging();
					this._SignDocumentsType = value;
					this.SendPropertyChanged("SignDocumentsType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentSerial_DocumentHeader", Storage="_DocumentHeaders", ThisKey="ID", OtherKey="DocumentSerialID")]
		public EntitySet<DocumentHeader> DocumentHeaders
		{
			get
			{
				return this._DocumentHeaders;
			}
			set
			{
				this._DocumentHeaders.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentSerial_DocumentNumbering", Storage="_DocumentNumberings", ThisKey="ID", OtherKey="DocumentSerialID")]
		public EntitySet<DocumentNumbering> DocumentNumberings
		{
			get
			{
				return this._DocumentNumberings;
			}
			set
			{
				this._DocumentNumberings.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentSerial_DocumentSerialRegistration", Storage="_DocumentSerialRegistrations", ThisKey="ID", OtherKey="DocumentSerialID")]
		public EntitySet<DocumentSerialRegistration> DocumentSerialRegistrations
		{
			get
			{
				return this._DocumentSerialRegistrations;
			}
			set
			{
				this._DocumentSerialRegistrations.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentSerial_DocumentTypeSerial", Storage="_DocumentTypeSerials", ThisKey="ID", OtherKey="DocumentSerialID")]
		public EntitySet<DocumentTypeSerial> DocumentTypeSerials
		{
			get
			{
				return this._DocumentTypeSerials;
			}
			set
			{
				this._DocumentTypeSerials.Assign(value);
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

		private void attach_DocumentHeaders(DocumentHeader entity)
		{
			this.SendPropertyChanging();
			entity.DocumentSerial = this;
		}
		
		private void detach_DocumentHeaders(DocumentHeader entity)
		{
			this.SendPropertyChanging();
			entity.DocumentSerial = null;
		}
		
		private void attach_DocumentNumberings(DocumentNumbering entity)
		{
			this.SendPropertyChanging();
			entity.DocumentSerial = this;
		}
		
		private void detach_DocumentNumberings(DocumentNumbering entity)
		{
			this.SendPropertyChanging();
			entity.DocumentSerial = null;
		}
		
		private void attach_DocumentSerialRegistrations(DocumentSerialRegistration entity)
		{
			this.SendPropertyChanging();
			entity.DocumentSerial = this;
		}
		
		private void detach_DocumentSerialRegistrations(DocumentSerialRegistration entity)
		{
			this.SendPropertyChanging();
			entity.DocumentSerial = null;
		}
		
		private void attach_DocumentTypeSerials(DocumentTypeSerial entity)
		{
			this.SendPropertyChanging();
			entity.DocumentSerial = this;
		}
		
		private void detach_DocumentTypeSerials(DocumentTypeSerial entity)
		{
			this.SendPropertyChanging();
			entity.DocumentSerial = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DocumentSerialRegistration")]
	public class DocumentSerialRegistration : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Serial;
		
		private string _SerialType;
		
		private string _DocumentClass;
		
		private string _SAFTCode;
		
		private int _InitialSequence;
		
		private System.DateTime _InitialDate;
		
		private string _ProcessingMedium;
		
		private int _SoftwareCertificationNumber;
		
		private string _ValidationCode;
		
		private System.DateTime _RegisterDate;
		
		private string _Status;
		
		private string _StatusReason;
		
		private System.DateTime _StatusDate;
		
		private long _LastIssuedNumber;
		
		private System.Nullable<int> _DocumentSerialID;
		
		private EntitySet<DocumentHeaderTAInformation> _DocumentHeaderTAInformations;
		
		private EntityRef<DocumentSerial> _DocumentSerial;

		public DocumentSerialRegistration()
		{
			this._DocumentHeaderTAInformations = new EntitySet<DocumentHeaderTAInformation>(new Action<DocumentHeaderTAInformation>(this.attach_DocumentHeaderTAInformations), new Action<DocumentHeaderTAInformation>(this.detach_DocumentHeaderTAInformations));
			this._DocumentSerial = default(EntityRef<DocumentSerial>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Serial", DbType="NVarChar(35) NOT NULL", CanBeNull=false)]
		public string Serial
		{
			get
			{
				return this._Serial;
			}
			set
			{
				if ((this._Serial != value))
				{
					this.SendPropertyChanging();
					this._Serial = value;
					this.SendPropertyChanged("Serial");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SerialType", DbType="NVarChar(1) NOT NULL", CanBeNull=false)]
		public string SerialType
		{
			get
			{
				return this._SerialType;
			}
			set
			{
				if ((this._SerialType != value))
				{
					this.SendPropertyChanging();
					this._SerialType = value;
					this.SendPropertyChanged("SerialType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentClass", DbType="NVarChar(2) NOT NULL", CanBeNull=false)]
		public string DocumentClass
		{
			get
			{
				return this._DocumentClass;
			}
			set
			{
				if ((this._DocumentClass != value))
				{
					this.SendPropertyChanging();
					this._DocumentClass = value;
					this.SendPropertyChanged("DocumentClass");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFTCode", DbType="NVarChar(2) NOT NULL", CanBeNull=false)]
		public string SAFTCode
		{
			get
			{
				return this._SAFTCode;
			}
			set
			{
				if ((this._SAFTCode != value))
				{
					this.SendPropertyChanging();
					this._SAFTCode = value;
					this.SendPropertyChanged("SAFTCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InitialSequence", DbType="Int NOT NULL")]
		public int InitialSequence
		{
			get
			{
				return this._InitialSequence;
			}
			set
			{
				if ((this._InitialSequence != value))
				{
					this.SendPropertyChanging();
					this._InitialSequence = value;
					this.SendPropertyChanged("InitialSequence");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InitialDate", DbType="DateTime NOT NULL")]
		public System.DateTime InitialDate
		{
			get
			{
				return this._InitialDate;
			}
			set
			{
				if ((this._InitialDate != value))
				{
					this.SendPropertyChanging();
					this._InitialDate = value;
					this.SendPropertyChanged("InitialDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProcessingMedium", DbType="NVarChar(2) NOT NULL", CanBeNull=false)]
		public string ProcessingMedium
		{
			get
			{
				return this._ProcessingMedium;
			}
			set
			{
				if ((this._ProcessingMedium != value))
				{
					this.SendPropertyChanging();
					this._ProcessingMedium = value;
					this.SendPropertyChanged("ProcessingMedium");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SoftwareCertificationNumber", DbType="Int NOT NULL")]
		public int SoftwareCertificationNumber
		{
			get
			{
				return this._SoftwareCertificationNumber;
			}
			set
			{
				if ((this._SoftwareCertificationNumber != value))
				{
					this.SendPropertyChanging();
					this._SoftwareCertificationNumber = value;
					this.SendPropertyChanged("SoftwareCertificationNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ValidationCode", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string ValidationCode
		{
			get
			{
				return this._ValidationCode;
			}
			set
			{
				if ((this._ValidationCode != value))
				{
					this.SendPropertyChanging();
					this._ValidationCode = value;
					this.SendPropertyChanged("ValidationCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RegisterDate", DbType="DateTime NOT NULL")]
		public System.DateTime RegisterDate
		{
			get
			{
				return this._RegisterDate;
			}
			set
			{
				if ((this._RegisterDate != value))
				{
					this.SendPropertyChanging();
					this._RegisterDate = value;
					this.SendPropertyChanged("RegisterDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Status", DbType="NVarChar(1) NOT NULL", CanBeNull=false)]
		public string Status
		{
			get
			{
				return this._Status;
			}
			set
			{
				if ((this._Status != value))
				{
					this.SendPropertyChanging();
					this._Status = value;
					this.SendPropertyChanged("Status");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StatusReason", DbType="NVarChar(4000) NOT NULL", CanBeNull=false)]
		public string StatusReason
		{
			get
			{
				return this._StatusReason;
			}
			set
			{
				if ((this._StatusReason != value))
				{
					this.SendPropertyChanging();
					this._StatusReason = value;
					this.SendPropertyChanged("StatusReason");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StatusDate", DbType="DateTime NOT NULL")]
		public System.DateTime StatusDate
		{
			get
			{
				return this._StatusDate;
			}
			set
			{
				if ((this._StatusDate != value))
				{
					this.SendPropertyChanging();
					this._StatusDate = value;
					this.SendPropertyChanged("StatusDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastIssuedNumber", DbType="BigInt NOT NULL")]
		public long LastIssuedNumber
		{
			get
			{
				return this._LastIssuedNumber;
			}
			set
			{
				if ((this._LastIssuedNumber != value))
				{
					this.SendPropertyChanging();
					this._LastIssuedNumber = value;
					this.SendPropertyChanged("LastIssuedNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentSerialID", DbType="Int")]
		public System.Nullable<int> DocumentSerialID
		{
			get
			{
				return this._DocumentSerialID;
			}
			set
			{
				if ((this._DocumentSerialID != value))
				{
					if (this._DocumentSerial.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DocumentSerialID = value;
					this.SendPropertyChanged("DocumentSerialID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentSerialRegistration_DocumentHeaderTAInformation", Storage="_DocumentHeaderTAInformations", ThisKey="ID", OtherKey="DocumentSerialRegistrationID")]
		public EntitySet<DocumentHeaderTAInformation> DocumentHeaderTAInformations
		{
			get
			{
				return this._DocumentHeaderTAInformations;
			}
			set
			{
				this._DocumentHeaderTAInformations.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentSerial_DocumentSerialRegistration", Storage="_DocumentSerial", ThisKey="DocumentSerialID", OtherKey="ID", IsForeignKey=true)]
		public DocumentSerial DocumentSerial
		{
			get
			{
				return this._DocumentSerial.Entity;
			}
			set
			{
				DocumentSerial previousValue = this._DocumentSerial.Entity;
				if (((previousValue != value) 
							|| (this._DocumentSerial.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentSerial.Entity = null;
						previousValue.DocumentSerialRegistrations.Remove(this);
					}
					this._DocumentSerial.Entity = value;
					if ((value != null))
					{
						value.DocumentSerialRegistrations.Add(this);
						this._DocumentSerialID = value.ID;
					}
					else
					{
						this._DocumentSerialID = default(Nullable<int>);
					}
					this.SendPropertyChanged("DocumentSerial");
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

		private void attach_DocumentHeaderTAInformations(DocumentHeaderTAInformation entity)
		{
			this.SendPropertyChanging();
			entity.DocumentSerialRegistration = this;
		}
		
		private void detach_DocumentHeaderTAInformations(DocumentHeaderTAInformation entity)
		{
			this.SendPropertyChanging();
			entity.DocumentSerialRegistration = null;
		}
	}
}
#pragma warning restore 1591
