/*
 * Maps rows of the dbo.ViewActiveLogin database view onto plain objects that LINQ to SQL queries
 * can return. The ColumnAttribute Storage names let the DataContext write each private field
 * directly while loading a row, so the setters run only when application code assigns values. No
 * column is marked IsPrimaryKey, so LINQ to SQL rejects inserts, updates and deletes on this type,
 * and instances serve as read-only query results.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;

namespace DorneTia
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ViewActiveLogin")]
	public class ViewActiveLogin
	{
		
		/// <summary>
		/// Declared Int NOT NULL but not flagged as a key, so the DataContext uses no identity key
		/// for these objects.
		/// </summary>
		private int _ID;
		
		private System.DateTime _LoginDate;

        /// <summary>
        /// DateTime NOT NULL maps to a non-nullable DateTime, so a loaded row carries both a login
        /// and a last activity timestamp. A NULL from the view would make materialization throw.
        /// </summary>
        private System.DateTime _LastActivityDate;
		
		private string _UserLogin;
		
		private string _UserName;
		
		private string _UserGroupDesignation;
		
		private int _TerminalConfigurationCode;
		
		private string _IPAddress;
		/// <summary>
		/// LINQ to SQL calls this parameterless constructor for each row before filling the fields.
		/// </summary>
		public ViewActiveLogin()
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
				// Writes only when the value differs. No change notification exists, so skipping
				// an equal value just avoids a redundant store.
				if ((this._ID != value))
				{
					this._ID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LoginDate", DbType="DateTime NOT NULL")]
        public System.DateTime LoginDate
		{
			get
			{
                return this._LoginDate;
			}
			set
			{
                if ((this._LoginDate != value))
				{
                    this._LoginDate = value;
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastActivityDate", DbType="DateTime NOT NULL")]
        public System.DateTime LastActivityDate
        {
            get
            {
                return this._LastActivityDate;
            }
            set
            {
                if ((this._LastActivityDate != value))
                {
                    this._LastActivityDate = value;
                }
            }
        }

        /// <summary>
        /// NVarChar(10) is the column's limit. The setter does not check length, so a longer string
        /// assigned in code is kept in memory unchanged.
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
		/// IPAddress is the only string column here without NOT NULL or CanBeNull=false, so it can
		/// come back null and callers must allow for that.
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
	}
}
#pragma warning restore 1591
