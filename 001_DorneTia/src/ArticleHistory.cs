/*
 * Maps one row of the dbo.ArticleHistory table to an object for LINQ to SQL. A row holds a primary
 * key, three foreign keys, a change date, a one-character price group, two cost prices, twenty-two
 * sales prices in without-taxes and with-taxes sets, and a change-location byte. Every scalar
 * setter does the same steps in order: a partial Changing hook, the PropertyChanging event, the
 * field write, the PropertyChanged event, then a partial Changed hook. It does none of this when
 * the new value equals the old one. Three association properties keep the key fields, their
 * EntityRef holders and the related entities' ArticleHistories collections in step. Once an
 * association holds a value, its matching raw ID setter throws instead of changing the key.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ArticleHistory")]
	public partial class ArticleHistory : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared argument object is passed with every PropertyChanging event of every
		/// instance, so no allocation happens per change. Its property name is empty, so a listener
		/// learns only that some property of the sender is about to change, not which one.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Primary key filled in by the database identity column; on a new object it stays 0 until
		/// the row is inserted and read back.
		/// </summary>
		private int _ID;
		
		/// <summary>
		/// Raw foreign key to the article row; the Article setter writes this field directly to
		/// keep it matched to _Article.
		/// </summary>
		private int _ArticleID;
		
		private System.DateTime _ChangeDate;
		
		private int _UserAccountID;
		
		private int _CurrencyID;
		
		/// <summary>
		/// The column holds at most one character (VarChar(1)); the setter itself does not shorten
		/// longer strings.
		/// </summary>
		private string _GroupPrice;
		
		/// <summary>
		/// Every decimal price field maps to a Decimal(18,6) column, so the database keeps six
		/// digits after the point and twelve before it.
		/// </summary>
		private decimal _GrossCostPrice;
		
		private decimal _NetCostPrice;
		
		/// <summary>
		/// Eleven price slots (1 through 9, Extra, Hold) form the without-taxes set starting here,
		/// and the with-taxes set starts at _SalesPrice1WithTaxesFees. The setters store each value
		/// on its own, so changing one price does not update its pair in the other set.
		/// </summary>
		private decimal _SalesPrice1WithoutTaxesFees;
		
		private decimal _SalesPrice2WithoutTaxesFees;
		
		private decimal _SalesPrice3WithoutTaxesFees;
		
		private decimal _SalesPrice4WithoutTaxesFees;
		
		private decimal _SalesPrice5WithoutTaxesFees;
		
		private decimal _SalesPrice6WithoutTaxesFees;
		
		private decimal _SalesPrice7WithoutTaxesFees;
		
		private decimal _SalesPrice8WithoutTaxesFees;
		
		private decimal _SalesPrice9WithoutTaxesFees;
		
		private decimal _SalesPriceExtraWithoutTaxesFees;
		
		private decimal _SalesPriceHoldWithoutTaxesFees;
		
		private decimal _SalesPrice1WithTaxesFees;
		
		private decimal _SalesPrice2WithTaxesFees;
		
		private decimal _SalesPrice3WithTaxesFees;
		
		private decimal _SalesPrice4WithTaxesFees;
		
		private decimal _SalesPrice5WithTaxesFees;
		
		private decimal _SalesPrice6WithTaxesFees;
		
		private decimal _SalesPrice7WithTaxesFees;
		
		private decimal _SalesPrice8WithTaxesFees;
		
		private decimal _SalesPrice9WithTaxesFees;
		
		private decimal _SalesPriceExtraWithTaxesFees;
		
		private decimal _SalesPriceHoldWithTaxesFees;
		
		/// <summary>
		/// Stored as TinyInt, so only 0 through 255 fit, which is exactly the byte range.
		/// </summary>
		private byte _ChangeLocation;
		
		/// <summary>
		/// Holders for the three related rows. Each one reports HasLoadedOrAssignedValue once it is
		/// loaded from the database or assigned through its association property, and from then on
		/// it blocks the matching ID setter.
		/// </summary>
		private EntityRef<Article> _Article;
		
		private EntityRef<Currency> _Currency;
		
		private EntityRef<UserAccount> _UserAccount;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// By C# rules, a partial method with no implementing part is dropped together with every call
    /// to it, so these hooks add no cost to the setters when unused.
    /// </summary>
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnArticleIDChanging(int value);
    partial void OnArticleIDChanged();
    partial void OnChangeDateChanging(System.DateTime value);
    partial void OnChangeDateChanged();
    partial void OnUserAccountIDChanging(int value);
    partial void OnUserAccountIDChanged();
    partial void OnCurrencyIDChanging(int value);
    partial void OnCurrencyIDChanged();
    partial void OnGroupPriceChanging(string value);
    partial void OnGroupPriceChanged();
    partial void OnGrossCostPriceChanging(decimal value);
    partial void OnGrossCostPriceChanged();
    partial void OnNetCostPriceChanging(decimal value);
    partial void OnNetCostPriceChanged();
    partial void OnSalesPrice1WithoutTaxesFeesChanging(decimal value);
    partial void OnSalesPrice1WithoutTaxesFeesChanged();
    partial void OnSalesPrice2WithoutTaxesFeesChanging(decimal value);
    partial void OnSalesPrice2WithoutTaxesFeesChanged();
    partial void OnSalesPrice3WithoutTaxesFeesChanging(decimal value);
    partial void OnSalesPrice3WithoutTaxesFeesChanged();
    partial void OnSalesPrice4WithoutTaxesFeesChanging(decimal value);
    partial void OnSalesPrice4WithoutTaxesFeesChanged();
    partial void OnSalesPrice5WithoutTaxesFeesChanging(decimal value);
    partial void OnSalesPrice5WithoutTaxesFeesChanged();
    partial void OnSalesPrice6WithoutTaxesFeesChanging(decimal value);
    partial void OnSalesPrice6WithoutTaxesFeesChanged();
    partial void OnSalesPrice7WithoutTaxesFeesChanging(decimal value);
    partial void OnSalesPrice7WithoutTaxesFeesChanged();
    partial void OnSalesPrice8WithoutTaxesFeesChanging(decimal value);
    partial void OnSalesPrice8WithoutTaxesFeesChanged();
    partial void OnSalesPrice9WithoutTaxesFeesChanging(decimal value);
    partial void OnSalesPrice9WithoutTaxesFeesChanged();
    partial void OnSalesPriceExtraWithoutTaxesFeesChanging(decimal value);
    partial void OnSalesPriceExtraWithoutTaxesFeesChanged();
    partial void OnSalesPriceHoldWithoutTaxesFeesChanging(decimal value);
    partial void OnSalesPriceHoldWithoutTaxesFeesChanged();
    partial void OnSalesPrice1WithTaxesFeesChanging(decimal value);
    partial void OnSalesPrice1WithTaxesFeesChanged();
    partial void OnSalesPrice2WithTaxesFeesChanging(decimal value);
    partial void OnSalesPrice2WithTaxesFeesChanged();
    partial void OnSalesPrice3WithTaxesFeesChanging(decimal value);
    partial void OnSalesPrice3WithTaxesFeesChanged();
    partial void OnSalesPrice4WithTaxesFeesChanging(decimal value);
    partial void OnSalesPrice4WithTaxesFeesChanged();
    partial void OnSalesPrice5WithTaxesFeesChanging(decimal value);
    partial void OnSalesPrice5WithTaxesFeesChanged();
    partial void OnSalesPrice6WithTaxesFeesChanging(decimal value);
    partial void OnSalesPrice6WithTaxesFeesChanged();
    partial void OnSalesPrice7WithTaxesFeesChanging(decimal value);
    partial void OnSalesPrice7WithTaxesFeesChanged();
    partial void OnSalesPrice8WithTaxesFeesChanging(decimal value);
    partial void OnSalesPrice8WithTaxesFeesChanged();
    partial void OnSalesPrice9WithTaxesFeesChanging(decimal value);
    partial void OnSalesPrice9WithTaxesFeesChanged();
    partial void OnSalesPriceExtraWithTaxesFeesChanging(decimal value);
    partial void OnSalesPriceExtraWithTaxesFeesChanged();
    partial void OnSalesPriceHoldWithTaxesFeesChanging(decimal value);
    partial void OnSalesPriceHoldWithTaxesFeesChanged();
    partial void OnChangeLocationChanging(byte value);
    partial void OnChangeLocationChanged();
    #endregion
		
		/// <summary>
		/// Starts all three EntityRef holders empty, so none reports a loaded or assigned value and
		/// ArticleID, UserAccountID and CurrencyID can be set freely until an association is set.
		/// OnCreated runs last, so a hook sees the holders already initialised.
		/// </summary>
		public ArticleHistory()
		{
			this._Article = default(EntityRef<Article>);
			this._Currency = default(EntityRef<Currency>);
			this._UserAccount = default(EntityRef<UserAccount>);
			OnCreated();
		}
		
		/// <summary>
		/// The column is IsDbGenerated with AutoSync.OnInsert, so LINQ to SQL leaves it out of the
		/// insert and fills this property from the database afterwards. An ID set before insertion
		/// is therefore not the key the row receives.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				// Equal values return here without raising events or calling hooks, so assigning
				// the current value marks nothing as changed.
				if ((this._ID != value))
				{
					// The Changing hook runs before the event, and the event before the write, so
					// a change tracker listening to PropertyChanging can still read the old value.
					// If the hook throws, the field stays as it was.
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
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
					// Once the Article association is loaded or assigned, the raw key can no
					// longer move on its own. With an article of ID 7 attached, setting ArticleID
					// to 9 throws ForeignKeyReferenceAlreadyHasValueException, while setting it to
					// 7 already returned at the equality check. Change the Article property
					// instead.
					if (this._Article.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnArticleIDChanging(value);
					this.SendPropertyChanging();
					this._ArticleID = value;
					this.SendPropertyChanged("ArticleID");
					this.OnArticleIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChangeDate", DbType="DateTime NOT NULL")]
		public System.DateTime ChangeDate
		{
			get
			{
				return this._ChangeDate;
			}
			set
			{
				if ((this._ChangeDate != value))
				{
					this.OnChangeDateChanging(value);
					this.SendPropertyChanging();
					this._ChangeDate = value;
					this.SendPropertyChanged("ChangeDate");
					this.OnChangeDateChanged();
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
					// Same lock as ArticleID: once UserAccount is loaded or assigned, a different
					// UserAccountID throws, so switch accounts through the UserAccount property.
					if (this._UserAccount.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnUserAccountIDChanging(value);
					this.SendPropertyChanging();
					this._UserAccountID = value;
					this.SendPropertyChanged("UserAccountID");
					this.OnUserAccountIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrencyID", DbType="Int NOT NULL")]
		public int CurrencyID
		{
			get
			{
				return this._CurrencyID;
			}
			set
			{
				if ((this._CurrencyID != value))
				{
					// Same lock for currency: a different CurrencyID throws once the Currency
					// holder has a value.
					if (this._Currency.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnCurrencyIDChanging(value);
					this.SendPropertyChanging();
					this._CurrencyID = value;
					this.SendPropertyChanged("CurrencyID");
					this.OnCurrencyIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GroupPrice", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string GroupPrice
		{
			get
			{
				return this._GroupPrice;
			}
			set
			{
				// String != compares contents, so assigning an equal string held in a different
				// object raises nothing. The setter itself places no limit on length or null.
				if ((this._GroupPrice != value))
				{
					this.OnGroupPriceChanging(value);
					this.SendPropertyChanging();
					this._GroupPrice = value;
					this.SendPropertyChanged("GroupPrice");
					this.OnGroupPriceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GrossCostPrice", DbType="Decimal(18,6) NOT NULL")]
		public decimal GrossCostPrice
		{
			get
			{
				return this._GrossCostPrice;
			}
			set
			{
				// Decimal comparison is by value, so 1.5m and 1.50m count as equal, and assigning
				// one over the other raises no events even though their scales differ.
				if ((this._GrossCostPrice != value))
				{
					this.OnGrossCostPriceChanging(value);
					this.SendPropertyChanging();
					this._GrossCostPrice = value;
					this.SendPropertyChanged("GrossCostPrice");
					this.OnGrossCostPriceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NetCostPrice", DbType="Decimal(18,6) NOT NULL")]
		public decimal NetCostPrice
		{
			get
			{
				return this._NetCostPrice;
			}
			set
			{
				if ((this._NetCostPrice != value))
				{
					this.OnNetCostPriceChanging(value);
					this.SendPropertyChanging();
					this._NetCostPrice = value;
					this.SendPropertyChanged("NetCostPrice");
					this.OnNetCostPriceChanged();
				}
			}
		}
		
		/// <summary>
		/// This property and the twenty-one price properties after it differ only in field, column
		/// and hook names. Each stores the value as given, with no rounding and no sign check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesPrice1WithoutTaxesFees", DbType="Decimal(18,6) NOT NULL")]
		public decimal SalesPrice1WithoutTaxesFees
		{
			get
			{
				return this._SalesPrice1WithoutTaxesFees;
			}
			set
			{
				if ((this._SalesPrice1WithoutTaxesFees != value))
				{
					this.OnSalesPrice1WithoutTaxesFeesChanging(value);
					this.SendPropertyChanging();
					this._SalesPrice1WithoutTaxesFees = value;
					this.SendPropertyChanged("SalesPrice1WithoutTaxesFees");
					this.OnSalesPrice1WithoutTaxesFeesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesPrice2WithoutTaxesFees", DbType="Decimal(18,6) NOT NULL")]
		public decimal SalesPrice2WithoutTaxesFees
		{
			get
			{
				return this._SalesPrice2WithoutTaxesFees;
			}
			set
			{
				if ((this._SalesPrice2WithoutTaxesFees != value))
				{
					this.OnSalesPrice2WithoutTaxesFeesChanging(value);
					this.SendPropertyChanging();
					this._SalesPrice2WithoutTaxesFees = value;
					this.SendPropertyChanged("SalesPrice2WithoutTaxesFees");
					this.OnSalesPrice2WithoutTaxesFeesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesPrice3WithoutTaxesFees", DbType="Decimal(18,6) NOT NULL")]
		public decimal SalesPrice3WithoutTaxesFees
		{
			get
			{
				return this._SalesPrice3WithoutTaxesFees;
			}
			set
			{
				if ((this._SalesPrice3WithoutTaxesFees != value))
				{
					this.OnSalesPrice3WithoutTaxesFeesChanging(value);
					this.SendPropertyChanging();
					this._SalesPrice3WithoutTaxesFees = value;
					this.SendPropertyChanged("SalesPrice3WithoutTaxesFees");
					this.OnSalesPrice3WithoutTaxesFeesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesPrice4WithoutTaxesFees", DbType="Decimal(18,6) NOT NULL")]
		public decimal SalesPrice4WithoutTaxesFees
		{
			get
			{
				return this._SalesPrice4WithoutTaxesFees;
			}
			set
			{
				if ((this._SalesPrice4WithoutTaxesFees != value))
				{
					this.OnSalesPrice4WithoutTaxesFeesChanging(value);
					this.SendPropertyChanging();
					this._SalesPrice4WithoutTaxesFees = value;
					this.SendPropertyChanged("SalesPrice4WithoutTaxesFees");
					this.OnSalesPrice4WithoutTaxesFeesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesPrice5WithoutTaxesFees", DbType="Decimal(18,6) NOT NULL")]
		public decimal SalesPrice5WithoutTaxesFees
		{
			get
			{
				return this._SalesPrice5WithoutTaxesFees;
			}
			set
			{
				if ((this._SalesPrice5WithoutTaxesFees != value))
				{
					this.OnSalesPrice5WithoutTaxesFeesChanging(value);
					this.SendPropertyChanging();
					this._SalesPrice5WithoutTaxesFees = value;
					this.SendPropertyChanged("SalesPrice5WithoutTaxesFees");
					this.OnSalesPrice5WithoutTaxesFeesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesPrice6WithoutTaxesFees", DbType="Decimal(18,6) NOT NULL")]
		public decimal SalesPrice6WithoutTaxesFees
		{
			get
			{
				return this._SalesPrice6WithoutTaxesFees;
			}
			set
			{
				if ((this._SalesPrice6WithoutTaxesFees != value))
				{
					this.OnSalesPrice6WithoutTaxesFeesChanging(value);
					this.SendPropertyChanging();
					this._SalesPrice6WithoutTaxesFees = value;
					this.SendPropertyChanged("SalesPrice6WithoutTaxesFees");
					this.OnSalesPrice6WithoutTaxesFeesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesPrice7WithoutTaxesFees", DbType="Decimal(18,6) NOT NULL")]
		public decimal SalesPrice7WithoutTaxesFees
		{
			get
			{
				return this._SalesPrice7WithoutTaxesFees;
			}
			set
			{
				if ((this._SalesPrice7WithoutTaxesFees != value))
				{
					this.OnSalesPrice7WithoutTaxesFeesChanging(value);
					this.SendPropertyChanging();
					this._SalesPrice7WithoutTaxesFees = value;
					this.SendPropertyChanged("SalesPrice7WithoutTaxesFees");
					this.OnSalesPrice7WithoutTaxesFeesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesPrice8WithoutTaxesFees", DbType="Decimal(18,6) NOT NULL")]
		public decimal SalesPrice8WithoutTaxesFees
		{
			get
			{
				return this._SalesPrice8WithoutTaxesFees;
			}
			set
			{
				if ((this._SalesPrice8WithoutTaxesFees != value))
				{
					this.OnSalesPrice8WithoutTaxesFeesChanging(value);
					this.SendPropertyChanging();
					this._SalesPrice8WithoutTaxesFees = value;
					this.SendPropertyChanged("SalesPrice8WithoutTaxesFees");
					this.OnSalesPrice8WithoutTaxesFeesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesPrice9WithoutTaxesFees", DbType="Decimal(18,6) NOT NULL")]
		public decimal SalesPrice9WithoutTaxesFees
		{
			get
			{
				return this._SalesPrice9WithoutTaxesFees;
			}
			set
			{
				if ((this._SalesPrice9WithoutTaxesFees != value))
				{
					this.OnSalesPrice9WithoutTaxesFeesChanging(value);
					this.SendPropertyChanging();
					this._SalesPrice9WithoutTaxesFees = value;
					this.SendPropertyChanged("SalesPrice9WithoutTaxesFees");
					this.OnSalesPrice9WithoutTaxesFeesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesPriceExtraWithoutTaxesFees", DbType="Decimal(18,6) NOT NULL")]
		public decimal SalesPriceExtraWithoutTaxesFees
		{
			get
			{
				return this._SalesPriceExtraWithoutTaxesFees;
			}
			set
			{
				if ((this._SalesPriceExtraWithoutTaxesFees != value))
				{
					this.OnSalesPriceExtraWithoutTaxesFeesChanging(value);
					this.SendPropertyChanging();
					this._SalesPriceExtraWithoutTaxesFees = value;
					this.SendPropertyChanged("SalesPriceExtraWithoutTaxesFees");
					this.OnSalesPriceExtraWithoutTaxesFeesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesPriceHoldWithoutTaxesFees", DbType="Decimal(18,6) NOT NULL")]
		public decimal SalesPriceHoldWithoutTaxesFees
		{
			get
			{
				return this._SalesPriceHoldWithoutTaxesFees;
			}
			set
			{
				if ((this._SalesPriceHoldWithoutTaxesFees != value))
				{
					this.OnSalesPriceHoldWithoutTaxesFeesChanging(value);
					this.SendPropertyChanging();
					this._SalesPriceHoldWithoutTaxesFees = value;
					this.SendPropertyChanged("SalesPriceHoldWithoutTaxesFees");
					this.OnSalesPriceHoldWithoutTaxesFeesChanged();
				}
			}
		}
		
		/// <summary>
		/// First of the with-taxes set; its setter works exactly like the without-taxes ones and
		/// reads none of them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesPrice1WithTaxesFees", DbType="Decimal(18,6) NOT NULL")]
		public decimal SalesPrice1WithTaxesFees
		{
			get
			{
				return this._SalesPrice1WithTaxesFees;
			}
			set
			{
				if ((this._SalesPrice1WithTaxesFees != value))
				{
					this.OnSalesPrice1WithTaxesFeesChanging(value);
					this.SendPropertyChanging();
					this._SalesPrice1WithTaxesFees = value;
					this.SendPropertyChanged("SalesPrice1WithTaxesFees");
					this.OnSalesPrice1WithTaxesFeesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesPrice2WithTaxesFees", DbType="Decimal(18,6) NOT NULL")]
		public decimal SalesPrice2WithTaxesFees
		{
			get
			{
				return this._SalesPrice2WithTaxesFees;
			}
			set
			{
				if ((this._SalesPrice2WithTaxesFees != value))
				{
					this.OnSalesPrice2WithTaxesFeesChanging(value);
					this.SendPropertyChanging();
					this._SalesPrice2WithTaxesFees = value;
					this.SendPropertyChanged("SalesPrice2WithTaxesFees");
					this.OnSalesPrice2WithTaxesFeesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesPrice3WithTaxesFees", DbType="Decimal(18,6) NOT NULL")]
		public decimal SalesPrice3WithTaxesFees
		{
			get
			{
				return this._SalesPrice3WithTaxesFees;
			}
			set
			{
				if ((this._SalesPrice3WithTaxesFees != value))
				{
					this.OnSalesPrice3WithTaxesFeesChanging(value);
					this.SendPropertyChanging();
					this._SalesPrice3WithTaxesFees = value;
					this.SendPropertyChanged("SalesPrice3WithTaxesFees");
					this.OnSalesPrice3WithTaxesFeesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesPrice4WithTaxesFees", DbType="Decimal(18,6) NOT NULL")]
		public decimal SalesPrice4WithTaxesFees
		{
			get
			{
				return this._SalesPrice4WithTaxesFees;
			}
			set
			{
				if ((this._SalesPrice4WithTaxesFees != value))
				{
					this.OnSalesPrice4WithTaxesFeesChanging(value);
					this.SendPropertyChanging();
					this._SalesPrice4WithTaxesFees = value;
					this.SendPropertyChanged("SalesPrice4WithTaxesFees");
					this.OnSalesPrice4WithTaxesFeesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesPrice5WithTaxesFees", DbType="Decimal(18,6) NOT NULL")]
		public decimal SalesPrice5WithTaxesFees
		{
			get
			{
				return this._SalesPrice5WithTaxesFees;
			}
			set
			{
				if ((this._SalesPrice5WithTaxesFees != value))
				{
					this.OnSalesPrice5WithTaxesFeesChanging(value);
					this.SendPropertyChanging();
					this._SalesPrice5WithTaxesFees = value;
					this.SendPropertyChanged("SalesPrice5WithTaxesFees");
					this.OnSalesPrice5WithTaxesFeesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesPrice6WithTaxesFees", DbType="Decimal(18,6) NOT NULL")]
		public decimal SalesPrice6WithTaxesFees
		{
			get
			{
				return this._SalesPrice6WithTaxesFees;
			}
			set
			{
				if ((this._SalesPrice6WithTaxesFees != value))
				{
					this.OnSalesPrice6WithTaxesFeesChanging(value);
					this.SendPropertyChanging();
					this._SalesPrice6WithTaxesFees = value;
					this.SendPropertyChanged("SalesPrice6WithTaxesFees");
					this.OnSalesPrice6WithTaxesFeesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesPrice7WithTaxesFees", DbType="Decimal(18,6) NOT NULL")]
		public decimal SalesPrice7WithTaxesFees
		{
			get
			{
				return this._SalesPrice7WithTaxesFees;
			}
			set
			{
				if ((this._SalesPrice7WithTaxesFees != value))
				{
					this.OnSalesPrice7WithTaxesFeesChanging(value);
					this.SendPropertyChanging();
					this._SalesPrice7WithTaxesFees = value;
					this.SendPropertyChanged("SalesPrice7WithTaxesFees");
					this.OnSalesPrice7WithTaxesFeesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesPrice8WithTaxesFees", DbType="Decimal(18,6) NOT NULL")]
		public decimal SalesPrice8WithTaxesFees
		{
			get
			{
				return this._SalesPrice8WithTaxesFees;
			}
			set
			{
				if ((this._SalesPrice8WithTaxesFees != value))
				{
					this.OnSalesPrice8WithTaxesFeesChanging(value);
					this.SendPropertyChanging();
					this._SalesPrice8WithTaxesFees = value;
					this.SendPropertyChanged("SalesPrice8WithTaxesFees");
					this.OnSalesPrice8WithTaxesFeesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesPrice9WithTaxesFees", DbType="Decimal(18,6) NOT NULL")]
		public decimal SalesPrice9WithTaxesFees
		{
			get
			{
				return this._SalesPrice9WithTaxesFees;
			}
			set
			{
				if ((this._SalesPrice9WithTaxesFees != value))
				{
					this.OnSalesPrice9WithTaxesFeesChanging(value);
					this.SendPropertyChanging();
					this._SalesPrice9WithTaxesFees = value;
					this.SendPropertyChanged("SalesPrice9WithTaxesFees");
					this.OnSalesPrice9WithTaxesFeesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesPriceExtraWithTaxesFees", DbType="Decimal(18,6) NOT NULL")]
		public decimal SalesPriceExtraWithTaxesFees
		{
			get
			{
				return this._SalesPriceExtraWithTaxesFees;
			}
			set
			{
				if ((this._SalesPriceExtraWithTaxesFees != value))
				{
					this.OnSalesPriceExtraWithTaxesFeesChanging(value);
					this.SendPropertyChanging();
					this._SalesPriceExtraWithTaxesFees = value;
					this.SendPropertyChanged("SalesPriceExtraWithTaxesFees");
					this.OnSalesPriceExtraWithTaxesFeesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesPriceHoldWithTaxesFees", DbType="Decimal(18,6) NOT NULL")]
		public decimal SalesPriceHoldWithTaxesFees
		{
			get
			{
				return this._SalesPriceHoldWithTaxesFees;
			}
			set
			{
				if ((this._SalesPriceHoldWithTaxesFees != value))
				{
					this.OnSalesPriceHoldWithTaxesFeesChanging(value);
					this.SendPropertyChanging();
					this._SalesPriceHoldWithTaxesFees = value;
					this.SendPropertyChanged("SalesPriceHoldWithTaxesFees");
					this.OnSalesPriceHoldWithTaxesFeesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChangeLocation", DbType="TinyInt NOT NULL")]
		public byte ChangeLocation
		{
			get
			{
				return this._ChangeLocation;
			}
			set
			{
				if ((this._ChangeLocation != value))
				{
					this.OnChangeLocationChanging(value);
					this.SendPropertyChanging();
					this._ChangeLocation = value;
					this.SendPropertyChanged("ChangeLocation");
					this.OnChangeLocationChanged();
				}
			}
		}
		
		/// <summary>
		/// ThisKey ArticleID is matched against Article.ID. DeleteOnNull=true means that setting
		/// this property to null and then submitting deletes this history row rather than leaving
		/// it without an article. DeleteRule describes the cascade for a database created from this
		/// mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleHistory", Storage="_Article", ThisKey="ArticleID", OtherKey="ID", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
		public Article Article
		{
			get
			{
				return this._Article.Entity;
			}
			set
			{
				// The old article is read first so this row can be detached from it before being
				// attached to the new one.
				Article previousValue = this._Article.Entity;
				// The second test lets a first assignment run even when it equals the current
				// value. On a new object Article is null, so assigning null still enters the
				// block, sets the key to 0 and marks the holder assigned, which from then on
				// blocks the ArticleID setter.
				if (((previousValue != value) 
							|| (this._Article.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// This side is cleared before Remove, so any call back into this setter
						// during the removal sees no previous article and does not remove again.
						this._Article.Entity = null;
						previousValue.ArticleHistories.Remove(this);
					}
					this._Article.Entity = value;
					if ((value != null))
					{
						// Adding this row to the new article's collection keeps both sides in
						// step. The key is then copied straight into the field rather than through
						// ArticleID, whose setter would throw now that the holder is assigned. It
						// is copied at this moment, so an article whose ID is still 0 gives 0.
						value.ArticleHistories.Add(this);
						this._ArticleID = value.ID;
					}
					else
					{
						// Detaching sets the key to 0. No PropertyChanged is raised for ArticleID
						// itself; only the Article notification below is raised.
						this._ArticleID = default(int);
					}
					this.SendPropertyChanged("Article");
				}
			}
		}
		
		/// <summary>
		/// Works like Article. Switching currency removes this row from the old currency's
		/// ArticleHistories and adds it to the new one, and with DeleteOnNull set, assigning null
		/// deletes the row on submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Currency_ArticleHistory", Storage="_Currency", ThisKey="CurrencyID", OtherKey="ID", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
		public Currency Currency
		{
			get
			{
				return this._Currency.Entity;
			}
			set
			{
				Currency previousValue = this._Currency.Entity;
				if (((previousValue != value) 
							|| (this._Currency.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Currency.Entity = null;
						previousValue.ArticleHistories.Remove(this);
					}
					this._Currency.Entity = value;
					if ((value != null))
					{
						value.ArticleHistories.Add(this);
						this._CurrencyID = value.ID;
					}
					else
					{
						this._CurrencyID = default(int);
					}
					this.SendPropertyChanged("Currency");
				}
			}
		}
		
		/// <summary>
		/// Same pattern again for the user account: the old account's ArticleHistories loses this
		/// row, the new one gains it, and UserAccountID is copied from it or reset to 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_ArticleHistory", Storage="_UserAccount", ThisKey="UserAccountID", OtherKey="ID", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
		public UserAccount UserAccount
		{
			get
			{
				return this._UserAccount.Entity;
			}
			set
			{
				UserAccount previousValue = this._UserAccount.Entity;
				if (((previousValue != value) 
							|| (this._UserAccount.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UserAccount.Entity = null;
						previousValue.ArticleHistories.Remove(this);
					}
					this._UserAccount.Entity = value;
					if ((value != null))
					{
						value.ArticleHistories.Add(this);
						this._UserAccountID = value.ID;
					}
					else
					{
						this._UserAccountID = default(int);
					}
					this.SendPropertyChanged("UserAccount");
				}
			}
		}
		
		/// <summary>
		/// Raised before a field changes; it always carries the shared empty-named arguments.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after a change with the changed property's name. Association setters report the
		/// association name, such as Article, and not the key field they also change.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual, so a subclass can intercept notifications. The null check skips the call when
		/// nothing is subscribed, because invoking a null delegate would throw.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds a new argument object on each call because, unlike the changing case, it carries
		/// the property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
