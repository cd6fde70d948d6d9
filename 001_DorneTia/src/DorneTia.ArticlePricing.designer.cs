#pragma warning disable 1591

namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ArticlePrice")]
	public partial class ArticlePrice : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _ArticleID;
		
		private int _CurrencyID;
		
		private string _GroupPrice;
		
		private decimal _GrossCostPrice;
		
		private decimal _NetCostPrice;
		
		private decimal _SalesPrice1WithoutTaxesFees;
		
		private decimal _SalesPrice2WithoutTaxesFees;
		
		private decimal _SalesPrice3WithoutTaxesFees;
		
		private decimal _SalesPrice4WithoutTaxesFees;
		
		private decimal _SalesPrice5WithoutTaxesFees;
		
		private decimal _SalesPrice1WithTaxesFees;
		
		private decimal _SalesPrice2WithTaxesFees;
		
		private decimal _SalesPrice3WithTaxesFees;
		
		private decimal _SalesPrice4WithTaxesFees;
		
		private decimal _SalesPrice5WithTaxesFees;
		
		private double _TotalPurchasedQuantity;
		
		private double _TotalSoldQuantity;
		
		private decimal _TotalPurchasedValue;
		
		private decimal _TotalSoldValue;
		
		private decimal _AverageCostPrice;
		
		private decimal _AverageSalePrice;
		
		private decimal _SalesPriceExtraWithoutTaxesFees;
		
		private decimal _SalesPriceHoldWithoutTaxesFees;
		
		private decimal _SalesPriceExtraWithTaxesFees;
		
		private decimal _SalesPriceHoldWithTaxesFees;
		
		private decimal _SalesPrice6WithoutTaxesFees;
		
		private decimal _SalesPrice7WithoutTaxesFees;
		
		private decimal _SalesPrice8WithoutTaxesFees;
		
		private decimal _SalesPrice9WithoutTaxesFees;
		
		private decimal _SalesPrice6WithTaxesFees;
		
		private decimal _SalesPrice7WithTaxesFees;
		
		private decimal _SalesPrice8WithTaxesFees;
		
		private decimal _SalesPrice9WithTaxesFees;
		
		private EntityRef<Article> _Article;
		
		private EntityRef<Currency> _Currency;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnArticleIDChanging(int value);
    partial void OnArticleIDChanged();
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
    partial void OnTotalPurchasedQuantityChanging(double value);
    partial void OnTotalPurchasedQuantityChanged();
    partial void OnTotalSoldQuantityChanging(double value);
    partial void OnTotalSoldQuantityChanged();
    partial void OnTotalPurchasedValueChanging(decimal value);
    partial void OnTotalPurchasedValueChanged();
    partial void OnTotalSoldValueChanging(decimal value);
    partial void OnTotalSoldValueChanged();
    partial void OnAverageCostPriceChanging(decimal value);
    partial void OnAverageCostPriceChanged();
    partial void OnAverageSalePriceChanging(decimal value);
    partial void OnAverageSalePriceChanged();
    partial void OnSalesPriceExtraWithoutTaxesFeesChanging(decimal value);
    partial void OnSalesPriceExtraWithoutTaxesFeesChanged();
    partial void OnSalesPriceHoldWithoutTaxesFeesChanging(decimal value);
    partial void OnSalesPriceHoldWithoutTaxesFeesChanged();
    partial void OnSalesPriceExtraWithTaxesFeesChanging(decimal value);
    partial void OnSalesPriceExtraWithTaxesFeesChanged();
    partial void OnSalesPriceHoldWithTaxesFeesChanging(decimal value);
    partial void OnSalesPriceHoldWithTaxesFeesChanged();
    partial void OnSalesPrice6WithoutTaxesFeesChanging(decimal value);
    partial void OnSalesPrice6WithoutTaxesFeesChanged();
    partial void OnSalesPrice7WithoutTaxesFeesChanging(decimal value);
    partial void OnSalesPrice7WithoutTaxesFeesChanged();
    partial void OnSalesPrice8WithoutTaxesFeesChanging(decimal value);
    partial void OnSalesPrice8WithoutTaxesFeesChanged();
    partial void OnSalesPrice9WithoutTaxesFeesChanging(decimal value);
    partial void OnSalesPrice9WithoutTaxesFeesChanged();
    partial void OnSalesPrice6WithTaxesFeesChanging(decimal value);
    partial void OnSalesPrice6WithTaxesFeesChanged();
    partial void OnSalesPrice7WithTaxesFeesChanging(decimal value);
    partial void OnSalesPrice7WithTaxesFeesChanged();
    partial void OnSalesPrice8WithTaxesFeesChanging(decimal value);
    partial void OnSalesPrice8WithTaxesFeesChanged();
    partial void OnSalesPrice9WithTaxesFeesChanging(decimal value);
    partial void OnSalesPrice9WithTaxesFeesChanged();
    #endregion

		public ArticlePrice()
		{
			this._Article = default(EntityRef<Article>);
			this._Currency = default(EntityRef<Currency>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalPurchasedQuantity", DbType="Float NOT NULL")]
		public double TotalPurchasedQuantity
		{
			get
			{
				return this._TotalPurchasedQuantity;
			}
			set
			{
				if ((this._TotalPurchasedQuantity != value))
				{
					this.OnTotalPurchasedQuantityChanging(value);
					this.SendPropertyChanging();
					this._TotalPurchasedQuantity = value;
					this.SendPropertyChanged("TotalPurchasedQuantity");
					this.OnTotalPurchasedQuantityChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalSoldQuantity", DbType="Float NOT NULL")]
		public double TotalSoldQuantity
		{
			get
			{
				return this._TotalSoldQuantity;
			}
			set
			{
				if ((this._TotalSoldQuantity != value))
				{
					this.OnTotalSoldQuantityChanging(value);
					this.SendPropertyChanging();
					this._TotalSoldQuantity = value;
					this.SendPropertyChanged("TotalSoldQuantity");
					this.OnTotalSoldQuantityChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalPurchasedValue", DbType="Decimal(18,6) NOT NULL")]
		public decimal TotalPurchasedValue
		{
			get
			{
				return this._TotalPurchasedValue;
			}
			set
			{
				if ((this._TotalPurchasedValue != value))
				{
					this.OnTotalPurchasedValueChanging(value);
					this.SendPropertyChanging();
					this._TotalPurchasedValue = value;
					this.SendPropertyChanged("TotalPurchasedValue");
					this.OnTotalPurchasedValueChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalSoldValue", DbType="Decimal(18,6) NOT NULL")]
		public decimal TotalSoldValue
		{
			get
			{
				return this._TotalSoldValue;
			}
			set
			{
				if ((this._TotalSoldValue != value))
				{
					this.OnTotalSoldValueChanging(value);
					this.SendPropertyChanging();
					this._TotalSoldValue = value;
					this.SendPropertyChanged("TotalSoldValue");
					this.OnTotalSoldValueChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AverageCostPrice", DbType="Decimal(18,6) NOT NULL")]
		public decimal AverageCostPrice
		{
			get
			{
				return this._AverageCostPrice;
			}
			set
			{
				if ((this._AverageCostPrice != value))
				{
					this.OnAverageCostPriceChanging(value);
					this.SendPropertyChanging();
					this._AverageCostPrice = value;
					this.SendPropertyChanged("AverageCostPrice");
					this.OnAverageCostPriceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AverageSalePrice", DbType="Decimal(18,6) NOT NULL")]
		public decimal AverageSalePrice
		{
			get
			{
				return this._AverageSalePrice;
			}
			set
			{
				if ((this._AverageSalePrice != value))
				{
					this.OnAverageSalePriceChanging(value);
					this.SendPropertyChanging();
					this._AverageSalePrice = value;
					this.SendPropertyChanged("AverageSalePrice");
					this.OnAverageSalePriceChanged();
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticlePrice", Storage="_Article", ThisKey="ArticleID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Article Article
		{
			get
			{
				return this._Article.Entity;
			}
			set
			{
				Article previousValue = this._Article.Entity;
				if (((previousValue != value) 
							|| (this._Article.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Article.Entity = null;
						previousValue.ArticlePrices.Remove(this);
					}
					this._Article.Entity = value;
					if ((value != null))
					{
						value.ArticlePrices.Add(this);
						this._ArticleID = value.ID;
					}
					else
					{
						this._ArticleID = default(int);
					}
					this.SendPropertyChanged("Article");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Currency_ArticlePrice", Storage="_Currency", ThisKey="CurrencyID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.ArticlePrices.Remove(this);
					}
					this._Currency.Entity = value;
					if ((value != null))
					{
						value.ArticlePrices.Add(this);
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
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ArticlePurchaseTaxFee")]
	public partial class ArticlePurchaseTaxFee : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _ArticleID;
		
		private int _TaxFeeRateID;
		
		private EntityRef<Article> _Article;
		
		private EntityRef<TaxFeeRate> _TaxFeeRate;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnArticleIDChanging(int value);
    partial void OnArticleIDChanged();
    partial void OnTaxFeeRateIDChanging(int value);
    partial void OnTaxFeeRateIDChanged();
    #endregion

		public ArticlePurchaseTaxFee()
		{
			this._Article = default(EntityRef<Article>);
			this._TaxFeeRate = default(EntityRef<TaxFeeRate>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxFeeRateID", DbType="Int NOT NULL")]
		public int TaxFeeRateID
		{
			get
			{
				return this._TaxFeeRateID;
			}
			set
			{
				if ((this._TaxFeeRateID != value))
				{
					if (this._TaxFeeRate.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnTaxFeeRateIDChanging(value);
					this.SendPropertyChanging();
					this._TaxFeeRateID = value;
					this.SendPropertyChanged("TaxFeeRateID");
					this.OnTaxFeeRateIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticlePurchaseTaxFee", Storage="_Article", ThisKey="ArticleID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Article Article
		{
			get
			{
				return this._Article.Entity;
			}
			set
			{
				Article previousValue = this._Article.Entity;
				if (((previousValue != value) 
							|| (this._Article.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Article.Entity = null;
						previousValue.ArticlePurchaseTaxFees.Remove(this);
					}
					this._Article.Entity = value;
					if ((value != null))
					{
						value.ArticlePurchaseTaxFees.Add(this);
						this._ArticleID = value.ID;
					}
					else
					{
						this._ArticleID = default(int);
					}
					this.SendPropertyChanged("Article");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxFeeRate_ArticlePurchaseTaxFee", Storage="_TaxFeeRate", ThisKey="TaxFeeRateID", OtherKey="ID", IsForeignKey=true)]
		public TaxFeeRate TaxFeeRate
		{
			get
			{
				return this._TaxFeeRate.Entity;
			}
			set
			{
				TaxFeeRate previousValue = this._TaxFeeRate.Entity;
				if (((previousValue != value) 
							|| (this._TaxFeeRate.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TaxFeeRate.Entity = null;
						previousValue.ArticlePurchaseTaxFees.Remove(this);
					}
					this._TaxFeeRate.Entity = value;
					if ((value != null))
					{
						value.ArticlePurchaseTaxFees.Add(this);
						this._TaxFeeRateID = value.ID;
					}
					else
					{
						this._TaxFeeRateID = default(int);
					}
					this.SendPropertyChanged("TaxFeeRate");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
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
