/*
 * Maps rows of the dbo.ViewArticleStockList view for LINQ to SQL. Each row carries an article and
 * warehouse with the warehouse stock, customer and supplier order quantities, and minimum and
 * maximum levels. It can also carry optional issue number, batch and matrix dimension details.
 * Columns without NOT NULL map to Nullable<T> or to nullable strings, so one row can hold
 * warehouse figures while issue, batch or dimension values are absent. The DataContext fills the
 * private fields through the Storage names, skipping the setters. With no primary key column, the
 * objects serve as read-only query results.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;

namespace DorneTia
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ViewArticleStockList")]
	public class ViewArticleStockList
	{
		
		/// <summary>
		/// ArticleID and WarehouseID are the only ID columns declared NOT NULL. Every other ID in
		/// this view is Nullable&lt;int&gt;.
		/// </summary>
		private int _ArticleID;
		
		private int _WarehouseID;
		
		/// <summary>
		/// SmallInt maps to short, so warehouse codes range from -32768 to 32767.
		/// </summary>
		private short _WarehouseCode;
		
		private string _WarehouseDesignation;
		
		private double _WarehouseCurrentStock;
		
		/// <summary>
		/// Null when the row has no issue number. ReturnWeek, ReturnYear and
		/// IssueNumberCurrentStock are separately nullable, and nothing here forces them to be null
		/// together.
		/// </summary>
		private System.Nullable<int> _ArticleIssueNumberID;
		
		private string _IssueNumber;
		
		private System.Nullable<byte> _ReturnWeek;
		
		private System.Nullable<int> _ReturnYear;
		
		private System.Nullable<double> _IssueNumberCurrentStock;
		
		/// <summary>
		/// The batch ID, designation and stock are each nullable on their own. BatchDesignation is
		/// limited to 15 characters in the database.
		/// </summary>
		private System.Nullable<int> _ArticleBatchID;
		
		private string _BatchDesignation;
		
		private System.Nullable<double> _BatchCurrentStock;
		
		private System.Nullable<int> _ArticleMatrixID;
		
		/// <summary>
		/// Five independent nullable dimension slots. A row may fill some and leave the others
		/// null.
		/// </summary>
		private System.Nullable<int> _DimensionAttribute1ID;
		
		private System.Nullable<int> _DimensionAttribute2ID;
		
		private System.Nullable<int> _DimensionAttribute3ID;
		
		private System.Nullable<int> _DimensionAttribute4ID;
		
		private System.Nullable<int> _DimensionAttribute5ID;
		
		/// <summary>
		/// The order quantities and the Minimum and Maximum levels are Float NOT NULL, so they are
		/// plain doubles, unlike the nullable issue and batch stock.
		/// </summary>
		private double _OrderedFromCustomers;
		
		private double _OrderedToSuppliers;
		
		/// <summary>
		/// Nothing in this class requires Minimum to be at most Maximum. Both values are taken as
		/// the view supplies them.
		/// </summary>
		private double _Minimum;
		
		private double _Maximum;

        #region ViewArticleStockList()
        /// <summary>
        /// The DataContext creates each row through this constructor. Nullable fields start as null
        /// and numeric ones as 0 until loaded.
        /// </summary>
        public ViewArticleStockList()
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
        #region WarehouseCode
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
        }//WarehouseCode
        #endregion
        #region WarehouseDesignation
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
        }//WarehouseDesignation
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
        #region ArticleIssueNumberID
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleIssueNumberID", DbType="Int")]
		public System.Nullable<int> ArticleIssueNumberID
		{
			get
			{
				return this._ArticleIssueNumberID;
			}
			set
			{
				// The lifted != on Nullable<int> counts null against null as equal and skips the
				// write. Null against 5, or 5 against null, counts as different and assigns.
				if ((this._ArticleIssueNumberID != value))
				{
					this._ArticleIssueNumberID = value;
				}
			}
        }//ArticleIssueNumberID
        #endregion
        #region IssueNumber
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IssueNumber", DbType="NVarChar(15)")]
		public string IssueNumber
		{
			get
			{
				return this._IssueNumber;
			}
			set
			{
				// String != compares contents, not references, so assigning an equal string built
				// elsewhere leaves the field as it was.
				if ((this._IssueNumber != value))
				{
					this._IssueNumber = value;
				}
			}
        }//IssueNumber
        #endregion
        #region ReturnWeek
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReturnWeek", DbType="TinyInt")]
		public System.Nullable<byte> ReturnWeek
		{
			get
			{
				return this._ReturnWeek;
			}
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
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReturnYear", DbType="Int")]
		public System.Nullable<int> ReturnYear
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
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IssueNumberCurrentStock", DbType="Float")]
		public System.Nullable<double> IssueNumberCurrentStock
		{
			get
			{
				return this._IssueNumberCurrentStock;
			}
			set
			{
				// With Nullable<double>, null compared to 0.0 counts as different. Setting 0
				// therefore replaces null, and zero stock stays distinct from having no
				// issue-number stock.
				if ((this._IssueNumberCurrentStock != value))
				{
					this._IssueNumberCurrentStock = value;
				}
			}
        }//IssueNumberCurrentStock
        #endregion
        #region ArticleBatchID
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleBatchID", DbType="Int")]
		public System.Nullable<int> ArticleBatchID
		{
			get
			{
				return this._ArticleBatchID;
			}
			set
			{
				if ((this._ArticleBatchID != value))
				{
					this._ArticleBatchID = value;
				}
			}
        }//ArticleBatchID
        #endregion
        #region BatchDesignation
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BatchDesignation", DbType="NVarChar(15)")]
		public string BatchDesignation
		{
			get
			{
				return this._BatchDesignation;
			}
			set
			{
				if ((this._BatchDesignation != value))
				{
					this._BatchDesignation = value;
				}
			}
        }//BatchDesignation
        #endregion
        #region BatchCurrentStock
        /// <summary>
        /// Null means the view gave no batch stock. Adding a null Nullable&lt;double&gt; to a
        /// number yields null, so totals need GetValueOrDefault or a null check.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BatchCurrentStock", DbType="Float")]
		public System.Nullable<double> BatchCurrentStock
		{
			get
			{
				return this._BatchCurrentStock;
			}
			set
			{
				if ((this._BatchCurrentStock != value))
				{
					this._BatchCurrentStock = value;
				}
			}
        }//BatchCurrentStock
        #endregion
        #region ArticleMatrixID
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleMatrixID", DbType="Int")]
		public System.Nullable<int> ArticleMatrixID
		{
			get
			{
				return this._ArticleMatrixID;
			}
			set
			{
				if ((this._ArticleMatrixID != value))
				{
					this._ArticleMatrixID = value;
				}
			}
        }//ArticleMatrixID
        #endregion
        #region DimensionAttribute1ID
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DimensionAttribute1ID", DbType="Int")]
		public System.Nullable<int> DimensionAttribute1ID
		{
			get
			{
				return this._DimensionAttribute1ID;
			}
			set
			{
				if ((this._DimensionAttribute1ID != value))
				{
					this._DimensionAttribute1ID = value;
				}
			}
        }//DimensionAttribute1ID
        #endregion
        #region DimensionAttribute2ID
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DimensionAttribute2ID", DbType="Int")]
		public System.Nullable<int> DimensionAttribute2ID
		{
			get
			{
				return this._DimensionAttribute2ID;
			}
			set
			{
				if ((this._DimensionAttribute2ID != value))
				{
					this._DimensionAttribute2ID = value;
				}
			}
        }//DimensionAttribute2ID
        #endregion
        #region DimensionAttribute3ID
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DimensionAttribute3ID", DbType="Int")]
		public System.Nullable<int> DimensionAttribute3ID
		{
			get
			{
				return this._DimensionAttribute3ID;
			}
			set
			{
				if ((this._DimensionAttribute3ID != value))
				{
					this._DimensionAttribute3ID = value;
				}
			}
        }//DimensionAttribute3ID
        #endregion
        #region DimensionAttribute4ID
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DimensionAttribute4ID", DbType="Int")]
		public System.Nullable<int> DimensionAttribute4ID
		{
			get
			{
				return this._DimensionAttribute4ID;
			}
			set
			{
				if ((this._DimensionAttribute4ID != value))
				{
					this._DimensionAttribute4ID = value;
				}
			}
        }//DimensionAttribute4ID
        #endregion
        #region DimensionAttribute5ID
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DimensionAttribute5ID", DbType="Int")]
		public System.Nullable<int> DimensionAttribute5ID
		{
			get
			{
				return this._DimensionAttribute5ID;
			}
			set
			{
				if ((this._DimensionAttribute5ID != value))
				{
					this._DimensionAttribute5ID = value;
				}
			}
        }//DimensionAttribute5ID
        #endregion
        #region OrderedFromCustomers
        /// <summary>
        /// Non-nullable double: if the view returned NULL here, LINQ to SQL would throw while
        /// materializing the row.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrderedFromCustomers", DbType="Float NOT NULL")]
		public double OrderedFromCustomers
		{
			get
			{
				return this._OrderedFromCustomers;
			}
			set
			{
				if ((this._OrderedFromCustomers != value))
				{
					this._OrderedFromCustomers = value;
				}
			}
        }//OrderedFromCustomers
        #endregion
        #region OrderedToSuppliers
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrderedToSuppliers", DbType="Float NOT NULL")]
		public double OrderedToSuppliers
		{
			get
			{
				return this._OrderedToSuppliers;
			}
			set
			{
				if ((this._OrderedToSuppliers != value))
				{
					this._OrderedToSuppliers = value;
				}
			}
        }//OrderedToSuppliers
        #endregion
        #region Minimum
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Minimum", DbType="Float NOT NULL")]
		public double Minimum
		{
			get
			{
				return this._Minimum;
			}
			set
			{
				if ((this._Minimum != value))
				{
					this._Minimum = value;
				}
			}
        }//Minimum
        #endregion
        #region Maximum
        /// <summary>
        /// Maximum follows the same guarded-assignment pattern as every other property in the
        /// class.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Maximum", DbType="Float NOT NULL")]
		public double Maximum
		{
			get
			{
				return this._Maximum;
			}
			set
			{
				if ((this._Maximum != value))
				{
					this._Maximum = value;
				}
			}
        #endregion
        }//Maximum
    }//ViewArticleStockList
} //namespace DorneTia
#pragma warning restore 1591
