/*
 * Maps rows of the view dbo.viewSEPAExportLog onto LINQ to SQL result objects. Each row carries an
 * ID, two timestamps, a file name with an availability flag, a result code, and the user's login
 * and name with a terminal code. Its columns match viewSAFTExportLog except that ExportPeriod,
 * StartDate and EndDate are absent. It follows the same rules: Storage fields are filled directly
 * during queries, setters store only changed values, and with no primary key the rows cannot be
 * submitted back.
 */
#pragma warning disable 1591

namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewSEPAExportLog")]
	public partial class viewSEPAExportLog
	{
		
		private int _ID;
		
		private System.DateTime _OSDateTime;
		
		private System.DateTime _ApplicationDate;
		
		/// <summary>
		/// Declared VarChar(300), not NVarChar as in the other logs, so the column itself holds
		/// only characters of its collation's code page; LINQ to SQL still exposes it as a .NET
		/// string.
		/// </summary>
		private string _Filename;
		
		private bool _IsFileAvailable;
		
		/// <summary>
		/// A raw TinyInt result code from 0 to 255; its meaning is not defined in this class.
		/// </summary>
		private byte _ExportResult;
		
		private string _UserLogin;
		
		private string _UserName;
		
		private int _TerminalConfigurationCode;

		public viewSEPAExportLog()
		{
		}
		
		/// <summary>
		/// The getter returns the field, and the setter skips equal values. Materialization writes
		/// the Storage field directly, so setters run only for assignments made in code.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Filename", DbType="VarChar(300) NOT NULL", CanBeNull=false)]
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
