/*
 * Carries one row of the entity list view: an internal ID, a numeric Code, a name, an entity type
 * byte, an optional tax payer ID, phone search text, a mobile phone, an active flag and an
 * optional Winmax3Code. LINQ to SQL fills instances from query results through the Storage fields.
 * The setters only store a value that differs from the current one and raise no notification.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System;
	
	/// <summary>
	/// Maps the view dbo.viewEntityList; with no primary key member, rows are read-only results.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewEntityList")]
	public partial class viewEntityList
	{
		
		private int _ID;
		
		/// <summary>
		/// Code is a separate Int NOT NULL column from ID; nothing in this class links the two
		/// values.
		/// </summary>
		private int _Code;
		
		private string _Name;
		
		/// <summary>
		/// TinyInt maps to byte, so the type lies between 0 and 255.
		/// </summary>
		private byte _EntityType;
		
		/// <summary>
		/// NVarChar(20) without NOT NULL, so rows may have a null tax payer ID.
		/// </summary>
		private string _TaxPayerID;
		
		/// <summary>
		/// Required text of up to 50 characters; CanBeNull=false states that results never carry
		/// null here, though the text may still be empty.
		/// </summary>
		private string _PhoneSearch;
		
		private string _MobilePhone;
		
		/// <summary>
		/// Bit NOT NULL maps to bool; this class filters nothing, so inactive rows appear unless
		/// the query excludes them.
		/// </summary>
		private bool _IsActive;
		
		/// <summary>
		/// Nullable because the Int column allows NULL; null marks a row with no such code,
		/// distinct from 0.
		/// </summary>
		private System.Nullable<int> _Winmax3Code;
		
		public viewEntityList()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="Int NOT NULL")]
		public int Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this._Code = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(150) NOT NULL", CanBeNull=false)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this._Name = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityType", DbType="TinyInt NOT NULL")]
		public byte EntityType
		{
			get
			{
				return this._EntityType;
			}
			set
			{
				if ((this._EntityType != value))
				{
					this._EntityType = value;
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
					this._TaxPayerID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PhoneSearch", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string PhoneSearch
		{
			get
			{
				return this._PhoneSearch;
			}
			set
			{
				if ((this._PhoneSearch != value))
				{
					this._PhoneSearch = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MobilePhone", DbType="NVarChar(70) NOT NULL", CanBeNull=false)]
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
					this._MobilePhone = value;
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
					this._IsActive = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Winmax3Code", DbType="Int")]
		public System.Nullable<int> Winmax3Code
		{
			get
			{
				return this._Winmax3Code;
			}
			set
			{
				if ((this._Winmax3Code != value))
				{
					this._Winmax3Code = value;
				}
			}
		}
	}
}
