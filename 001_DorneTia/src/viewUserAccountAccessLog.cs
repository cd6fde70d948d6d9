/*
 * Maps rows of the dbo.viewUserAccountAccessLog view for LINQ to SQL. Each row holds an access
 * time, the user's login, name and group, a terminal configuration code, an IP address and a
 * supervisor flag. The DataContext fills the private fields through the Storage names, and with no
 * primary key column the objects serve as read-only query results.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;

namespace DorneTia
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewUserAccountAccessLog")]
	public class viewUserAccountAccessLog
	{
		
		/// <summary>
		/// ID is Int NOT NULL but not flagged IsPrimaryKey, so it does not act as an identity key
		/// for the DataContext.
		/// </summary>
		private int _ID;
		
		private System.DateTime _AccessDateTime;
		
		/// <summary>
		/// UserLogin, UserName and UserGroupDesignation are declared non-null, with lengths of 10,
		/// 40 and 40 in the database. The setters do not check length.
		/// </summary>
		private string _UserLogin;
		
		private string _UserName;
		
		private string _UserGroupDesignation;
		
		private int _TerminalConfigurationCode;
		
		private string _IPAddress;
		
		/// <summary>
		/// Bit NOT NULL maps to bool, so the flag is always true or false and never null.
		/// </summary>
		private bool _IsSupervisor;
		/// <summary>
		/// Used by LINQ to SQL to create each row object before its fields are filled.
		/// </summary>
		public viewUserAccountAccessLog()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccessDateTime", DbType="DateTime NOT NULL")]
		public System.DateTime AccessDateTime
		{
			get
			{
				return this._AccessDateTime;
			}
			set
			{
				if ((this._AccessDateTime != value))
				{
					this._AccessDateTime = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserGroupDesignation", DbType="NVarChar(40) NOT NULL", CanBeNull=false)]
		public string UserGroupDesignation
		{
			get
			{
				return this._UserGroupDesignation;
			}
			set
			{
				if ((this._UserGroupDesignation != value))
				{
					this._UserGroupDesignation = value;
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
		/// IPAddress is the only column here that may be null. It is limited to 100 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IPAddress", DbType="NVarChar(100)")]
		public string IPAddress
		{
			get
			{
				return this._IPAddress;
			}
			set
			{
				if ((this._IPAddress != value))
				{
					this._IPAddress = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsSupervisor", DbType="Bit NOT NULL")]
		public bool IsSupervisor
		{
			get
			{
				return this._IsSupervisor;
			}
			set
			{
				if ((this._IsSupervisor != value))
				{
					this._IsSupervisor = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
