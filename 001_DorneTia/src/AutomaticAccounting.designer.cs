#pragma warning disable 1591

namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AutomaticAccounting")]
	public partial class AutomaticAccounting : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private bool _IsActive;
		
		private byte _ProcessHour;
		
		private byte _ProcessMinutes;
		
		private string _DocumentTypeFromCode;
		
		private string _DocumentTypeToCode;
		
		private byte _ExportContent;
		
		private System.Nullable<System.DateTime> _LastProcessingDate;
		
		private System.Nullable<System.DateTime> _ProcessDate;
		
		private System.Nullable<System.DateTime> _LastExportStartDate;
		
		private System.Nullable<System.DateTime> _LastExportEndDate;
		
		private string _Email;
		
		private bool _AttatchFileToEmail;
		
		private string _ApplicationURL;
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		partial void OnIsActiveChanging(bool value);
		partial void OnIsActiveChanged();
		partial void OnProcessHourChanging(byte value);
		partial void OnProcessHourChanged();
		partial void OnProcessMinutesChanging(byte value);
		partial void OnProcessMinutesChanged();
		partial void OnDocumentTypeFromCodeChanging(string value);
		partial void OnDocumentTypeFromCodeChanged();
		partial void OnDocumentTypeToCodeChanging(string value);
		partial void OnDocumentTypeToCodeChanged();
		partial void OnExportContentChanging(byte value);
		partial void OnExportContentChanged();
		partial void OnLastProcessingDateChanging(System.Nullable<System.DateTime> value);
		partial void OnLastProcessingDateChanged();
		partial void OnProcessDateChanging(System.Nullable<System.DateTime> value);
		partial void OnProcessDateChanged();
		partial void OnLastExportStartDateChanging(System.Nullable<System.DateTime> value);
		partial void OnLastExportStartDateChanged();
		partial void OnLastExportEndDateChanging(System.Nullable<System.DateTime> value);
		partial void OnLastExportEndDateChanged();
		partial void OnEmailChanging(string value);
		partial void OnEmailChanged();
		partial void OnAttatchFileToEmailChanging(bool value);
		partial void OnAttatchFileToEmailChanged();
		partial void OnApplicationURLChanging(string value);
		partial void OnApplicationURLChanged();
		#endregion
		
		public AutomaticAccounting()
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
					this.OnIsActiveChanging(value);
					this.SendPropertyChanging();
					this._IsActive = value;
					this.SendPropertyChanged("IsActive");
					this.OnIsActiveChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProcessHour", DbType="TinyInt NOT NULL")]
		public byte ProcessHour
		{
			get
			{
				return this._ProcessHour;
			}
			set
			{
				if ((this._ProcessHour != value))
				{
					this.OnProcessHourChanging(value);
					this.SendPropertyChanging();
					this._ProcessHour = value;
					this.SendPropertyChanged("ProcessHour");
					this.OnProcessHourChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProcessMinutes", DbType="TinyInt NOT NULL")]
		public byte ProcessMinutes
		{
			get
			{
				return this._ProcessMinutes;
			}
			set
			{
				if ((this._ProcessMinutes != value))
				{
					this.OnProcessMinutesChanging(value);
					this.SendPropertyChanging();
					this._ProcessMinutes = value;
					this.SendPropertyChanged("ProcessMinutes");
					this.OnProcessMinutesChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastProcessingDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> LastProcessingDate
		{
			get
			{
				return this._LastProcessingDate;
			}
			set
			{
				if ((this._LastProcessingDate != value))
				{
					this.OnLastProcessingDateChanging(value);
					this.SendPropertyChanging();
					this._LastProcessingDate = value;
					this.SendPropertyChanged("LastProcessingDate");
					this.OnLastProcessingDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProcessDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> ProcessDate
		{
			get
			{
				return this._ProcessDate;
			}
			set
			{
				if ((this._ProcessDate != value))
				{
					this.OnProcessDateChanging(value);
					this.SendPropertyChanging();
					this._ProcessDate = value;
					this.SendPropertyChanged("ProcessDate");
					this.OnProcessDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastExportStartDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> LastExportStartDate
		{
			get
			{
				return this._LastExportStartDate;
			}
			set
			{
				if ((this._LastExportStartDate != value))
				{
					this.OnLastExportStartDateChanging(value);
					this.SendPropertyChanging();
					this._LastExportStartDate = value;
					this.SendPropertyChanged("LastExportStartDate");
					this.OnLastExportStartDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastExportEndDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> LastExportEndDate
		{
			get
			{
				return this._LastExportEndDate;
			}
			set
			{
				if ((this._LastExportEndDate != value))
				{
					this.OnLastExportEndDateChanging(value);
					this.SendPropertyChanging();
					this._LastExportEndDate = value;
					this.SendPropertyChanged("LastExportEndDate");
					this.OnLastExportEndDateChanged();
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
					this.OnEmailChanging(value);
					this.SendPropertyChanging();
					this._Email = value;
					this.SendPropertyChanged("Email");
					this.OnEmailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AttatchFileToEmail", DbType="Bit NOT NULL")]
		public bool AttatchFileToEmail
		{
			get
			{
				return this._AttatchFileToEmail;
			}
			set
			{
				if ((this._AttatchFileToEmail != value))
				{
					this.OnAttatchFileToEmailChanging(value);
					this.SendPropertyChanging();
					this._AttatchFileToEmail = value;
					this.SendPropertyChanged("AttatchFileToEmail");
					this.OnAttatchFileToEmailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApplicationURL", DbType="NVarChar(150)")]
		public string ApplicationURL
		{
			get
			{
				return this._ApplicationURL;
			}
			set
			{
				if ((this._ApplicationURL != value))
				{
					this.OnApplicationURLChanging(value);
					this.SendPropertyChanging();
					this._ApplicationURL = value;
					this.SendPropertyChanged("ApplicationURL");
					this.OnApplicationURLChanged();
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
