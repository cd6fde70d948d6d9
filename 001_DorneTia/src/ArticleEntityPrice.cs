/*
 * Maps one row of the dbo.ArticleEntityPrice table for LINQ to SQL. The row holds cost prices,
 * trade-agreement price bounds, purchase and update dates, a row version and three foreign-key
 * links. Each scalar property raises PropertyChanging before a real change and PropertyChanged
 * after it, which lets a DataContext see which rows to update. The association properties keep
 * three things in step: the related object, the raw key field, and the other side's child
 * collection. Once an association has been loaded or assigned, setting its key column directly
 * throws, so a key must be changed through the association or before that association is touched.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using System.Linq.Expressions;
using DorneTia;
namespace DorneTia
{
	/// <summary>
	/// The class name and the table name are bound only by this attribute, so renaming the table in
	/// the database means changing this Name.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ArticleEntityPrice")]
	public class ArticleEntityPrice : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance with an empty property name is reused for every changing notification.
		/// PropertyChanging listeners therefore learn only that this row is about to change, not
		/// which property will change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _ArticleEntityID;

		private int _CurrencyID;
		
		private string _GroupPrice;

		private decimal _GrossCostPrice;
		
		private decimal _NetCostPrice;
		
		private System.Nullable<System.DateTime> _DateLastPurchase;
		
		private System.Nullable<System.DateTime> _DateLastPriceUpdate;
		
		private System.Data.Linq.Binary _DBTimeStamp;
		
		private decimal _TradeAgreementFromGrossCostPrice;
		
		private decimal _TradeAgreementToGrossCostPrice;
		
		private System.Nullable<int> _SellCurrencyID;
		
		private System.Nullable<decimal> _TradeAgreementFromSalesPriceWithoutTaxesFees;
		
		private System.Nullable<decimal> _TradeAgreementToSalesPriceWithoutTaxesFees;
		
		private System.Nullable<decimal> _TradeAgreementFromSalesPriceWithTaxesFees;
		
		private System.Nullable<decimal> _TradeAgreementToSalesPriceWithTaxesFees;
		
		/// <summary>
		/// Each EntityRef holds the lazily loaded or assigned related object for one association.
		/// Its HasLoadedOrAssignedValue flag decides whether the matching key setter may still run.
		/// </summary>
		private EntityRef<ArticleEntity> _ArticleEntity;
		
		/// <summary>
		/// _Currency is tied to SellCurrencyID, not to CurrencyID, as its association attribute
		/// shows below.
		/// </summary>
		private EntityRef<Currency> _Currency;

		/// <summary>
		/// _Currency1 is the link tied to CurrencyID.
		/// </summary>
		private EntityRef<Currency> _Currency1;

		public ArticleEntityPrice()
		{
			// A default EntityRef has no loaded or assigned value. Until an association is read or
			// assigned, the key properties can be set freely.
			this._ArticleEntity = default(EntityRef<ArticleEntity>);
			this._Currency = default(EntityRef<Currency>);
			this._Currency1 = default(EntityRef<Currency>);
		}
		
		/// <summary>
		/// The database generates the identity value, and AutoSync.OnInsert copies it back into _ID
		/// after the row is inserted. Any value set before insert is replaced.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				// Assigning the current value again raises no events, so the row is not marked as
				// changed.
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleEntityID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int ArticleEntityID
		{
			get
			{
				return this._ArticleEntityID;
			}
			set
			{
				if ((this._ArticleEntityID != value))
				{
					// If the related ArticleEntity is already loaded or assigned, changing only
					// the key would make it disagree with that object, so the change is refused.
					// Change the key through the ArticleEntity property instead.
					if (this._ArticleEntity.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ArticleEntityID = value;
					this.SendPropertyChanged("ArticleEntityID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrencyID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					// This key is guarded by _Currency1, the association built on CurrencyID.
					if (this._Currency1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CurrencyID = value;
					this.SendPropertyChanged("CurrencyID");
				}
			}
		}
		
		/// <summary>
		/// The column holds at most one character and allows NULL. The setter itself does not check
		/// length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GroupPrice", DbType="NVarChar(1)", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._GroupPrice = value;
					this.SendPropertyChanged("GroupPrice");
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,6) stores 18 digits in total, six of them after the decimal point.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GrossCostPrice", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._GrossCostPrice = value;
					this.SendPropertyChanged("GrossCostPrice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NetCostPrice", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._NetCostPrice = value;
					this.SendPropertyChanged("NetCostPrice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateLastPurchase", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DateLastPurchase
		{
			get
			{
				return this._DateLastPurchase;
			}
			set
			{
				if ((this._DateLastPurchase != value))
				{
					this.SendPropertyChanging();
					this._DateLastPurchase = value;
					this.SendPropertyChanged("DateLastPurchase");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateLastPriceUpdate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DateLastPriceUpdate
		{
			get
			{
				return this._DateLastPriceUpdate;
			}
			set
			{
				if ((this._DateLastPriceUpdate != value))
				{
					this.SendPropertyChanging();
					this._DateLastPriceUpdate = value;
					this.SendPropertyChanged("DateLastPriceUpdate");
				}
			}
		}
		
		/// <summary>
		/// The rowversion column is written by the database. AutoSync.Always refreshes it after
		/// every insert and update. Because it is the version member and every other column uses
		/// UpdateCheck.Never, this value alone is what LINQ to SQL compares to detect a concurrent
		/// edit when submitting.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DBTimeStamp", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary DBTimeStamp
		{
			get
			{
				return this._DBTimeStamp;
			}
			set
			{
				if ((this._DBTimeStamp != value))
				{
					this.SendPropertyChanging();
					this._DBTimeStamp = value;
					this.SendPropertyChanged("DBTimeStamp");
				}
			}
		}
		
		/// <summary>
		/// The From and To pair is stored as two independent NOT NULL columns. Both default to 0 on
		/// a new object.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TradeAgreementFromGrossCostPrice", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal TradeAgreementFromGrossCostPrice
		{
			get
			{
				return this._TradeAgreementFromGrossCostPrice;
			}
			set
			{
				if ((this._TradeAgreementFromGrossCostPrice != value))
				{
					this.SendPropertyChanging();
					this._TradeAgreementFromGrossCostPrice = value;
					this.SendPropertyChanged("TradeAgreementFromGrossCostPrice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TradeAgreementToGrossCostPrice", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal TradeAgreementToGrossCostPrice
		{
			get
			{
				return this._TradeAgreementToGrossCostPrice;
			}
			set
			{
				if ((this._TradeAgreementToGrossCostPrice != value))
				{
					this.SendPropertyChanging();
					this._TradeAgreementToGrossCostPrice = value;
					this.SendPropertyChanged("TradeAgreementToGrossCostPrice");
				}
			}
		}
		
		/// <summary>
		/// A nullable key where null means no sell currency is linked. It is guarded by _Currency,
		/// the association built on SellCurrencyID.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SellCurrencyID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SellCurrencyID
		{
			get
			{
				return this._SellCurrencyID;
			}
			set
			{
				if ((this._SellCurrencyID != value))
				{
					if (this._Currency.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SellCurrencyID = value;
					this.SendPropertyChanged("SellCurrencyID");
				}
			}
		}
		
		/// <summary>
		/// These four sales-price bounds are nullable. Null is written as a database NULL, not as
		/// 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TradeAgreementFromSalesPriceWithoutTaxesFees", DbType="Decimal(18,6)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> TradeAgreementFromSalesPriceWithoutTaxesFees
		{
			get
			{
				return this._TradeAgreementFromSalesPriceWithoutTaxesFees;
			}
			set
			{
				if ((this._TradeAgreementFromSalesPriceWithoutTaxesFees != value))
				{
					this.SendPropertyChanging();
					this._TradeAgreementFromSalesPriceWithoutTaxesFees = value;
					this.SendPropertyChanged("TradeAgreementFromSalesPriceWithoutTaxesFees");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TradeAgreementToSalesPriceWithoutTaxesFees", DbType="Decimal(18,6)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> TradeAgreementToSalesPriceWithoutTaxesFees
		{
			get
			{
				return this._TradeAgreementToSalesPriceWithoutTaxesFees;
			}
			set
			{
				if ((this._TradeAgreementToSalesPriceWithoutTaxesFees != value))
				{
					this.SendPropertyChanging();
					this._TradeAgreementToSalesPriceWithoutTaxesFees = value;
					this.SendPropertyChanged("TradeAgreementToSalesPriceWithoutTaxesFees");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TradeAgreementFromSalesPriceWithTaxesFees", DbType="Decimal(18,6)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> TradeAgreementFromSalesPriceWithTaxesFees
		{
			get
			{
				return this._TradeAgreementFromSalesPriceWithTaxesFees;
			}
			set
			{
				if ((this._TradeAgreementFromSalesPriceWithTaxesFees != value))
				{
					this.SendPropertyChanging();
					this._TradeAgreementFromSalesPriceWithTaxesFees = value;
					this.SendPropertyChanged("TradeAgreementFromSalesPriceWithTaxesFees");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TradeAgreementToSalesPriceWithTaxesFees", DbType="Decimal(18,6)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> TradeAgreementToSalesPriceWithTaxesFees
		{
			get
			{
				return this._TradeAgreementToSalesPriceWithTaxesFees;
			}
			set
			{
				if ((this._TradeAgreementToSalesPriceWithTaxesFees != value))
				{
					this.SendPropertyChanging();
					this._TradeAgreementToSalesPriceWithTaxesFees = value;
					this.SendPropertyChanged("TradeAgreementToSalesPriceWithTaxesFees");
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull=true means that setting this property to null marks the row for deletion
		/// when changes are submitted, rather than leaving it without a parent.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ArticleEntity_ArticleEntityPrice", Storage="_ArticleEntity", ThisKey="ArticleEntityID", OtherKey="ID", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
		public ArticleEntity ArticleEntity
		{
			get
			{
				return this._ArticleEntity.Entity;
			}
			set
			{
				ArticleEntity previousValue = this._ArticleEntity.Entity;
				// The second condition lets an assignment run even when it equals the current
				// value, as long as the ref was never loaded. Assigning null to an untouched ref
				// still marks it as assigned.
				if (((previousValue != value) 
							|| (this._ArticleEntity.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Entity is cleared before Remove. If removing from the old collection
						// leads back into this setter, the comparison above then sees null equal
						// to null and stops instead of looping.
						this._ArticleEntity.Entity = null;
						previousValue.ArticleEntityPrices.Remove(this);
					}
					this._ArticleEntity.Entity = value;
					if ((value != null))
					{
						value.ArticleEntityPrices.Add(this);
						// The key field is written directly. This bypasses the ArticleEntityID
						// setter, which would now throw, and raises no separate event for the key.
						// For example, assigning an ArticleEntity whose ID is 42 sets
						// _ArticleEntityID to 42; assigning null sets it to 0.
						this._ArticleEntityID = value.ID;
					}
					else
					{
						this._ArticleEntityID = default(int);
					}
					this.SendPropertyChanged("ArticleEntity");
				}
			}
		}
		
		/// <summary>
		/// This association uses SellCurrencyID and, unlike ArticleEntity, has no DeleteOnNull, so
		/// clearing it only clears the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Currency_ArticleEntityPrice", Storage="_Currency", ThisKey="SellCurrencyID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.ArticleEntityPrices.Remove(this);
					}
					this._Currency.Entity = value;
					if ((value != null))
					{
						value.ArticleEntityPrices.Add(this);
						// An int ID is widened to int?, so SellCurrencyID becomes, for example, 7
						// when a Currency with ID 7 is assigned.
						this._SellCurrencyID = value.ID;
					}
					else
					{
						// Clearing this association leaves SellCurrencyID null, whereas the
						// int-keyed associations fall back to 0.
						this._SellCurrencyID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Currency");
				}
			}
		}

		/// <summary>
		/// A price can point at one Currency row twice, through CurrencyID and SellCurrencyID. Each
		/// link is kept in its own collection on Currency, ArticleEntityPrices1 for this one and
		/// ArticleEntityPrices for the other, so the two never mix.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Currency_ArticleEntityPrice1", Storage="_Currency1", ThisKey="CurrencyID", OtherKey="ID", IsForeignKey=true)]
		public Currency Currency1
		{
			get
			{
				return this._Currency1.Entity;
			}
			set
			{
				Currency previousValue = this._Currency1.Entity;
				if (((previousValue != value) 
							|| (this._Currency1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Currency1.Entity = null;
						previousValue.ArticleEntityPrices1.Remove(this);
					}
					this._Currency1.Entity = value;
					if ((value != null))
					{
						value.ArticleEntityPrices1.Add(this);
						// Writes CurrencyID without its setter, for the same reason as the
						// ArticleEntity key above.
						this._CurrencyID = value.ID;
					}
					else
					{
						this._CurrencyID = default(int);
					}
					this.SendPropertyChanged("Currency1");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Every setter calls this before it changes a field, so listeners can capture the old
		/// state. It does nothing when no handler is attached. It is virtual, so a subclass can
		/// change how changes are announced.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, this event carries the property name. A new args object is
		/// created for each call, and nothing is sent when no handler is attached.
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
