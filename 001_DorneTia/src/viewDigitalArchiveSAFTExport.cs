/*
 * Carries one row of the SAFTExports view of the digital archive: a required ID, date, type byte
 * and external ID text, plus optional information, file name and size. LINQ to SQL fills the
 * instances when the view is queried, writing the fields named in each Storage. Each setter stores
 * a value only when it differs and raises no notification.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System;
	
	/// <summary>
	/// Maps the view dbo.viewDigitalArchiveSAFTExports; with no primary key member, rows are read-only results.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.viewDigitalArchiveSAFTExports")]
	public partial class viewDigitalArchiveSAFTExport
	{
		
		private int _ID;
		
		/// <summary>
		/// DateTime NOT NULL maps to a non-nullable DateTime; a new instance holds
		/// DateTime.MinValue until it is filled.
		/// </summary>
		private System.DateTime _Date;
		
		private byte _Type;
		
		private string _ExtraID;
		
		private string _Information;
		
		private string _Filename;
		
		private System.Nullable<long> _SizeInBytes;
		
		public viewDigitalArchiveSAFTExport()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date", DbType="DateTime NOT NULL")]
		public System.DateTime Date
		{
			get
			{
				return this._Date;
			}
			set
			{
				if ((this._Date != value))
				{
					this._Date = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="TinyInt NOT NULL")]
		public byte Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this._Type = value;
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false matches the NOT NULL column, so results never carry null here; length is
		/// limited to 50 characters by the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExtraID", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string ExtraID
		{
			get
			{
				return this._ExtraID;
			}
			set
			{
				if ((this._ExtraID != value))
				{
					this._ExtraID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Information", DbType="NVarChar(500)")]
		public string Information
		{
			get
			{
				return this._Information;
			}
			set
			{
				if ((this._Information != value))
				{
					this._Information = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar(300) without NOT NULL, so rows may carry a null file name, just as Information
		/// may be null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Filename", DbType="NVarChar(300)")]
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
		/// A nullable long mirrors the BigInt column that allows NULL; null means no size, not 0
		/// bytes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SizeInBytes", DbType="BigInt")]
		public System.Nullable<long> SizeInBytes
		{
			get
			{
				return this._SizeInBytes;
			}
			set
			{
				if ((this._SizeInBytes != value))
				{
					this._SizeInBytes = value;
				}
			}
		}
	}
}
