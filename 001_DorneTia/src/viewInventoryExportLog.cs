/*
 * Gives LINQ to SQL a row type for the dbo.viewInventoryExportLog database object, one object per
 * logged export entry. The DataContext creates instances with the empty constructor and writes
 * each column straight into the private field named by Storage, without going through the setters.
 * The setters matter only for code that changes an object afterwards. No column is marked
 * IsPrimaryKey, so instances are read-only to LINQ to SQL, and the setters raise no change events,
 * so any edits stay in memory.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewInventoryExportLog")]
	public class viewInventoryExportLog
	{
		
		private int _ID;
		
		private System.DateTime _OSDateTime;
		
		private System.DateTime _ApplicationDate;
		
		private System.DateTime _EndDate;
		
		/// <summary>
		/// Nullable Int column, so a row with no value gives null here. The setter's != is lifted:
		/// null to null skips the assignment, while null to 5 or 5 to null assigns.
		/// </summary>
		private System.Nullable<int> _WarehouseFromCode;
		
		private System.Nullable<int> _WarehouseToCode;
		
		/// <summary>
		/// Source, ExportFormat and ExportResult are TinyInt columns read as raw bytes in the range
		/// 0 to 255. No enum or meaning is attached to them here, so callers must interpret the
		/// numbers themselves.
		/// </summary>
		private byte _Source;
		
		private byte _ExportFormat;
		
		private string _Filename;
		
		private bool _IsFileAvailable;
		
		private byte _ExportResult;
		
		private string _UserLogin;
		
		private string _UserName;
		
		private int _TerminalConfigurationCode;
		
		private int _FiscalYear;
		
		public viewInventoryExportLog()
		{
		}
		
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
		
		/// <summary>
		/// This is a DateTime NOT NULL column. A new instance holds DateTime.MinValue, year 1,
		/// which lies below the SQL Server datetime lower bound of 1753, so that value cannot be
		/// sent as a datetime parameter.
		/// </summary>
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
					this._WarehouseFromCode = value;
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
					this._WarehouseToCode = value;
				}
			}
		}
		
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
					this._Source = value;
				}
			}
		}
		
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
					this._ExportFormat = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar(300) caps the stored name at 300 characters, but the property does not check
		/// length. CanBeNull=false only declares the column non-nullable, so a new instance still
		/// holds null until a value is set.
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
					this._Filename = value;
				}
			}
		}
		
		/// <summary>
		/// Bit maps to bool, so 1 reads as true and 0 as false.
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
		
		/// <summary>
		/// UserLogin allows 10 characters and UserName allows 40, and neither setter enforces its
		/// limit.
		/// </summary>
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
		
		/// <summary>
		/// FiscalYear is a plain Int with no range check, and nothing here ties it to
		/// ApplicationDate or EndDate.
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
					this._FiscalYear = value;
				}
			}
		}
	}
}
