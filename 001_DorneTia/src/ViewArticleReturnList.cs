/*
 * Maps rows of the dbo.ViewArticleReturnList view to objects that LINQ to SQL can return from
 * queries. Each row carries article, stock unit, warehouse, entity and issue number IDs, a return
 * week and year, and two stock figures. The DataContext fills the private fields through the
 * Storage names, bypassing the setters. Every column is NOT NULL and maps to a non-nullable type.
 * No column is a primary key, so the objects are read-only query results.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;

namespace DorneTia
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ViewArticleReturnList")]
	public class ViewArticleReturnList
	{
		
		/// <summary>
		/// All four ID columns are NOT NULL ints here, so a row never lacks an article, stock unit,
		/// warehouse or entity.
		/// </summary>
		private int _ArticleID;
		
		private int _StockUnitID;
		
		private int _WarehouseID;
		
		/// <summary>
		/// Float maps to double. The setter's exact != check treats 0.1+0.2 as different from 0.3,
		/// so a recomputed value that looks equal is still written.
		/// </summary>
		private double _WarehouseCurrentStock;
		
		private int _EntityID;
		
		/// <summary>
		/// Unlike in ViewArticleStockList, the issue number ID, week, year and stock are
		/// non-nullable here, so every row in this view has an issue number.
		/// </summary>
		private int _ArticleIssueNumberID;
		
		/// <summary>
		/// TinyInt maps to byte, so ReturnWeek holds 0 to 255. Nothing in this class checks it
		/// against a calendar week range.
		/// </summary>
		private byte _ReturnWeek;
		
		private int _ReturnYear;
		
		private double _IssueNumberCurrentStock;

        #region ViewArticleReturnList()
        /// <summary>
        /// Used by the DataContext to create each row object. Fields hold 0 until the columns are
        /// written into them.
        /// </summary>
        public ViewArticleReturnList()
		{
		}
        #endregion
        #region ArticleID
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleID", DbType="Int NOT NULL")]
		public int ArticleID
		{
			get
			{
				return this._ArticleID;
			}
			set
			{
				if ((this._ArticleID != value))
				{
					this._ArticleID = value;
				}
			}
        }//ArticleID
        #endregion
        #region StockUnitID
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StockUnitID", DbType="Int NOT NULL")]
		public int StockUnitID
		{
			get
			{
				return this._StockUnitID;
			}
			set
			{
				if ((this._StockUnitID != value))
				{
					this._StockUnitID = value;
				}
			}
        }//StockUnitID
        #endregion
        #region WarehouseID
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
        }//WarehouseID
        #endregion
        #region WarehouseCurrentStock
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarehouseCurrentStock", DbType="Float NOT NULL")]
		public double WarehouseCurrentStock
		{
			get
			{
				return this._WarehouseCurrentStock;
			}
			set
			{
				if ((this._WarehouseCurrentStock != value))
				{
					this._WarehouseCurrentStock = value;
				}
			}
        }//WarehouseCurrentStock
        #endregion
        #region EntityID
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityID", DbType="Int NOT NULL")]
		public int EntityID
		{
			get
			{
				return this._EntityID;
			}
			set
			{
				if ((this._EntityID != value))
				{
					this._EntityID = value;
				}
			}
        }//EntityID
        #endregion
        #region ArticleIssueNumberID
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleIssueNumberID", DbType="Int NOT NULL")]
		public int ArticleIssueNumberID
		{
			get
			{
				return this._ArticleIssueNumberID;
			}
			set
			{
				if ((this._ArticleIssueNumberID != value))
				{
					this._ArticleIssueNumberID = value;
				}
			}
        }//ArticleIssueNumberID
        #endregion
        #region ReturnWeek
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReturnWeek", DbType="TinyInt NOT NULL")]
		public byte ReturnWeek
		{
			get
			{
				return this._ReturnWeek;
			}
			// Same guarded assignment as the other setters. No event is raised whether or not the
			// byte changes.
			set
			{
				if ((this._ReturnWeek != value))
				{
					this._ReturnWeek = value;
				}
			}
        }//ReturnWeek
        #endregion
        #region ReturnYear
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReturnYear", DbType="Int NOT NULL")]
		public int ReturnYear
		{
			get
			{
				return this._ReturnYear;
			}
			set
			{
				if ((this._ReturnYear != value))
				{
					this._ReturnYear = value;
				}
			}
        }//ReturnYear
        #endregion
        #region IssueNumberCurrentStock
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IssueNumberCurrentStock", DbType="Float NOT NULL")]
		public double IssueNumberCurrentStock
		{
			get
			{
				return this._IssueNumberCurrentStock;
			}
			set
			{
				if ((this._IssueNumberCurrentStock != value))
				{
					this._IssueNumberCurrentStock = value;
				}
			}
        }//IssueNumberCurrentStock
        #endregion
    }//ViewArticleReturnList
} //namespace DorneTia
#pragma warning restore 1591
