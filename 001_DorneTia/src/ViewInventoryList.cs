/*
 * Maps each row of the dbo.ViewInventoryList database object onto a plain object for LINQ to SQL
 * queries: a DataContext reads rows, fills the private fields named in each ColumnAttribute
 * Storage, and callers read the values through the properties. No column is marked IsPrimaryKey,
 * so LINQ to SQL does not track these objects for changes and refuses insert, update or delete
 * through a table of this type.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ViewInventoryList")]
	public class ViewInventoryList
	{
		
		private int _ID;
		
		private System.DateTime _InventoryDate;
		
		private System.DateTime _ValueDate;
		
		private int _WarehouseID;
		
		private short _WarehouseCode;
		
		private string _WarehouseDesignation;
		
		/// <summary>
		/// LINQ to SQL uses this parameterless constructor to materialize rows. An instance built
		/// by hand starts with zeros, DateTime.MinValue in both dates and a null
		/// WarehouseDesignation.
		/// </summary>
		public ViewInventoryList()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InventoryDate", DbType="DateTime NOT NULL")]
		public System.DateTime InventoryDate
		{
			get
			{
				return this._InventoryDate;
			}
			set
			{
				if ((this._InventoryDate != value))
				{
					this._InventoryDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ValueDate", DbType="DateTime NOT NULL")]
		public System.DateTime ValueDate
		{
			get
			{
				return this._ValueDate;
			}
			set
			{
				if ((this._ValueDate != value))
				{
					this._ValueDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarehouseID", DbType="Int NOT NULL")]
		public int WarehouseID
		{
			get
			{
				return this._WarehouseID;
			}
			set
			{
				if ((this._WarehouseID != value))
				{
					this._WarehouseID = value;
				}
			}
		}
		
		/// <summary>
		/// SmallInt maps to short, so WarehouseCode holds values from -32768 to 32767, a narrower
		/// range than the Int WarehouseID.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarehouseCode", DbType="SmallInt NOT NULL")]
		public short WarehouseCode
		{
			get
			{
				return this._WarehouseCode;
			}
			set
			{
				if ((this._WarehouseCode != value))
				{
					this._WarehouseCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarehouseDesignation", DbType="NVarChar(40) NOT NULL", CanBeNull=false)]
		public string WarehouseDesignation
		{
			get
			{
				return this._WarehouseDesignation;
			}
			set
			{
				if ((this._WarehouseDesignation != value))
				{
					this._WarehouseDesignation = value;
				}
			}
		}
	}
}
