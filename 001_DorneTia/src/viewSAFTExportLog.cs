/*
 * Maps rows of the view dbo.viewSAFTExportLog onto LINQ to SQL result objects. Each row carries an
 * ID, two timestamps, a period code and a start and end date. It also has a file name with an
 * availability flag, a result code, and the user's login and name with a terminal code. The
 * DataContext fills the Storage fields directly. Because no column is a primary key, rows are
 * read-only as far as SubmitChanges is concerned.
 */
#pragma warning disable 1591

namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewSAFTExportLog")]
	public partial class viewSAFTExportLog
	{
		
		private int _ID;
		
		/// <summary>
		/// OSDateTime and ApplicationDate are separate DateTime columns; this class neither
		/// compares nor reconciles them.
		/// </summary>
		private System.DateTime _OSDateTime;
		
		private System.DateTime _ApplicationDate;
		
		/// <summary>
		/// ExportPeriod and ExportResult are TinyInt codes exposed as raw bytes (0 to 255); no
		/// value is decoded here.
		/// </summary>
		private byte _ExportPeriod;
		
		/// <summary>
		/// StartDate and EndDate are stored independently; nothing here checks that StartDate is
		/// not after EndDate.
		/// </summary>
		private System.DateTime _StartDate;
		
		private System.DateTime _EndDate;
		
		/// <summary>
		/// NVarChar(300) NOT NULL, wider than the NVarChar(200) used for file names in
		/// viewReportHistory.
		/// </summary>
		private string _Filename;
		
		/// <summary>
		/// A flag read from the view; the class never touches the file system, so it reflects the
		/// database state only as of the query.
		/// </summary>
		private bool _IsFileAvailable;
		
		private byte _ExportResult;
		
		private string _UserLogin;
		
		private string _UserName;
		
		/// <summary>
		/// Only the terminal's code is carried here, not the ID or designation that
		/// viewReportHistory also has.
		/// </summary>
		private int _TerminalConfigurationCode;

		public viewSAFTExportLog()
		{
		}
		
		/// <summary>
		/// Same pattern as the other mapped views: the getter returns the field, and the setter
		/// assigns only when the value differs. Query results are written straight to the field
		/// named by Storage.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Int NOT NULL")]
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
					this._ID = value;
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
					this._OSDateTime = value;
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
					this._ApplicationDate = value;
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
					this._ExportPeriod = value;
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
					this._StartDate = value;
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
					this._EndDate = value;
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
					this._Filename = value;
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
					this._IsFileAvailable = value;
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
					this._ExportResult = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserLogin", DbType="NVarChar(10) NOT NULL", CanBeNull=false)]
		public string UserLogin
		{
			get
			{
				return this._UserLogin;
			}
			set
			{
				if ((this._UserLogin != value))
				{
					this._UserLogin = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserName", DbType="NVarChar(40) NOT NULL", CanBeNull=false)]
		public string UserName
		{
			get
			{
				return this._UserName;
			}
			set
			{
				if ((this._UserName != value))
				{
					this._UserName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TerminalConfigurationCode", DbType="Int NOT NULL")]
		public int TerminalConfigurationCode
		{
			get
			{
				return this._TerminalConfigurationCode;
			}
			set
			{
				if ((this._TerminalConfigurationCode != value))
				{
					this._TerminalConfigurationCode = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
