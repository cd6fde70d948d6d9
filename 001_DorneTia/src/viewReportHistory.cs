/*
 * Maps rows of the view dbo.viewReportHistory onto objects returned by LINQ to SQL queries. Each
 * row holds a report entry's ID, date, designation, temporary file name and in-progress flag, with
 * user and terminal columns alongside. The DataContext creates each object with the empty
 * constructor and writes the Storage fields directly. Without a primary key column, the objects
 * cannot be sent back through SubmitChanges. Each setter stores a value only when it differs from
 * the current one.
 */
#pragma warning disable 1591

namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewReportHistory")]
	public partial class viewReportHistory
	{
		
		/// <summary>
		/// Declared Int NOT NULL but not IsPrimaryKey, so LINQ to SQL does not use it for identity:
		/// two queries returning the same ID give two separate objects.
		/// </summary>
		private int _ID;
		
		private System.DateTime _ReportDate;
		
		private string _Designation;
		
		/// <summary>
		/// Only the name is held (NVarChar(200) NOT NULL); this class never opens, checks or
		/// deletes any file.
		/// </summary>
		private string _TemporaryFilename;
		
		/// <summary>
		/// Read when the query runs; a later change to the row in the database shows only after the
		/// view is queried again.
		/// </summary>
		private bool _InProgress;
		
		/// <summary>
		/// The account ID is kept alongside UserLogin (NVarChar(10)) and UserName (NVarChar(40));
		/// the class treats them as independent values and never checks that they agree.
		/// </summary>
		private int _UserAccountID;
		
		/// <summary>
		/// TerminalConfigurationID and TerminalConfigurationCode are separate Int columns; nothing
		/// here relates one to the other.
		/// </summary>
		private int _TerminalConfigurationID;
		
		private int _TerminalConfigurationCode;
		
		private string _TerminalConfigurationDesignation;
		
		private string _UserLogin;
		
		private string _UserName;

		public viewReportHistory()
		{
		}
		
		/// <summary>
		/// Getter returns the field; setter stores only a changed value. Materialization bypasses
		/// the setter through Storage.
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
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReportDate", DbType="DateTime NOT NULL")]
		public System.DateTime ReportDate
		{
			get
			{
				return this._ReportDate;
			}
			set
			{
				if ((this._ReportDate != value))
				{
					this._ReportDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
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
					this._Designation = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TemporaryFilename", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string TemporaryFilename
		{
			get
			{
				return this._TemporaryFilename;
			}
			set
			{
				if ((this._TemporaryFilename != value))
				{
					this._TemporaryFilename = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InProgress", DbType="Bit NOT NULL")]
		public bool InProgress
		{
			get
			{
				return this._InProgress;
			}
			set
			{
				if ((this._InProgress != value))
				{
					this._InProgress = value;
				}
			}
		}
		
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
					this._UserAccountID = value;
				}
			}
		}
		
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
					this._TerminalConfigurationID = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TerminalConfigurationDesignation", DbType="NVarChar(35) NOT NULL", CanBeNull=false)]
		public string TerminalConfigurationDesignation
		{
			get
			{
				return this._TerminalConfigurationDesignation;
			}
			set
			{
				if ((this._TerminalConfigurationDesignation != value))
				{
					this._TerminalConfigurationDesignation = value;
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
	}
}
#pragma warning restore 1591
