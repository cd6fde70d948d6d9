namespace DorneTia {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ArticleEntity")]
	public partial class ArticleEntity : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _ID;

		private int _ArticleID;

		private int _EntityID;

		private bool _IsPreferedEntity;

		private string _EntityArticleCode;

		private System.Nullable<int> _CurrencyID;

		private string _GroupPrice;

		private System.Nullable<int> _PurchaseUnitID;

		private Binary _DBTimeStamp;

		private System.Nullable<System.DateTime> _TradeAgreementStartDate;

		private System.Nullable<System.DateTime> _TradeAgreementEndDate;

		private System.Nullable<double> _TradeAgreement1LowerBound;

		private System.Nullable<double> _TradeAgreement1UpperBound;

		private System.Nullable<float> _TradeAgreement1Discount1;

		private System.Nullable<float> _TradeAgreement1Discount2;

		private System.Nullable<double> _TradeAgreement2LowerBound;

		private System.Nullable<double> _TradeAgreement2UpperBound;

		private System.Nullable<float> _TradeAgreement2Discount1;

		private System.Nullable<float> _TradeAgreement2Discount2;

		private System.Nullable<double> _TradeAgreement3LowerBound;

		private System.Nullable<double> _TradeAgreement3UpperBound;

		private System.Nullable<float> _TradeAgreement3Discount1;

		private System.Nullable<float> _TradeAgreement3Discount2;

		private System.Nullable<double> _TradeAgreement4LowerBound;

		private System.Nullable<double> _TradeAgreement4UpperBound;

		private System.Nullable<float> _TradeAgreement4Discount1;

		private System.Nullable<float> _TradeAgreement4Discount2;

		private System.Nullable<double> _TradeAgreement5LowerBound;

		private System.Nullable<double> _TradeAgreement5UpperBound;

		private System.Nullable<float> _TradeAgreement5Discount1;

		private System.Nullable<float> _TradeAgreement5Discount2;

		private byte _Type;

		private System.Nullable<int> _SellTradeAgreementUnitID;

		private System.Nullable<System.DateTime> _SellTradeAgreementStartDate;

		private System.Nullable<System.DateTime> _SellTradeAgreementEndDate;

		private System.Nullable<double> _SellTradeAgreement1LowerBound;

		private System.Nullable<double> _SellTradeAgreement1UpperBound;

		private System.Nullable<float> _SellTradeAgreement1Discount1;

		private System.Nullable<float> _SellTradeAgreement1Discount2;

		private System.Nullable<double> _SellTradeAgreement2LowerBound;

		private System.Nullable<double> _SellTradeAgreement2UpperBound;

		private System.Nullable<float> _SellTradeAgreement2Discount1;

		private System.Nullable<float> _SellTradeAgreement2Discount2;

		private System.Nullable<double> _SellTradeAgreement3LowerBound;

		private System.Nullable<double> _SellTradeAgreement3UpperBound;

		private System.Nullable<float> _SellTradeAgreement3Discount1;

		private System.Nullable<float> _SellTradeAgreement3Discount2;

		private System.Nullable<double> _SellTradeAgreement4LowerBound;

		private System.Nullable<double> _SellTradeAgreement4UpperBound;

		private System.Nullable<float> _SellTradeAgreement4Discount1;

		private System.Nullable<float> _SellTradeAgreement4Discount2;

		private System.Nullable<double> _SellTradeAgreement5LowerBound;

		private System.Nullable<double> _SellTradeAgreement5UpperBound;

		private System.Nullable<float> _SellTradeAgreement5Discount1;

		private System.Nullable<float> _SellTradeAgreement5Discount2;

		private EntitySet<ArticleEntityPrice> _ArticleEntityPrices;

		private EntityRef<Article> _Article;

		private EntityRef<Currency> _Currency;

		private EntityRef<Entity> _Entity;

		private EntityRef<Unit> _Unit;

		private EntityRef<Unit> _Unit1;

    #region Extensibility Method Definitions
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnArticleIDChanging(int value);
    partial void OnArticleIDChanged();
    partial void OnEntityIDChanging(int value);
    partial void OnEntityIDChanged();
    partial void OnIsPreferedEntityChanging(bool value);
    partial void OnIsPreferedEntityChanged();
    partial void OnEntityArticleCodeChanging(string value);
    partial void OnEntityArticleCodeChanged();
    partial void OnCurrencyIDChanging(int? value);
    partial void OnCurrencyIDChanged();
    partial void OnGroupPriceChanging(string value);
    partial void OnGroupPriceChanged();
    partial void OnPurchaseUnitIDChanging(int? value);
    partial void OnPurchaseUnitIDChanged();
    partial void OnDBTimeStampChanging(Binary value);
    partial void OnDBTimeStampChanged();
    partial void OnTradeAgreementStartDateChanging(System.Nullable<System.DateTime> value);
    partial void OnTradeAgreementStartDateChanged();
    partial void OnTradeAgreementEndDateChanging(System.Nullable<System.DateTime> value);
    partial void OnTradeAgreementEndDateChanged();
    partial void OnTradeAgreement1LowerBoundChanging(System.Nullable<double> value);
    partial void OnTradeAgreement1LowerBoundChanged();
    partial void OnTradeAgreement1UpperBoundChanging(System.Nullable<double> value);
    partial void OnTradeAgreement1UpperBoundChanged();
    partial void OnTradeAgreement1Discount1Changing(System.Nullable<float> value);
    partial void OnTradeAgreement1Discount1Changed();
    partial void OnTradeAgreement1Discount2Changing(System.Nullable<float> value);
    partial void OnTradeAgreement1Discount2Changed();
    partial void OnTradeAgreement2LowerBoundChanging(System.Nullable<double> value);
    partial void OnTradeAgreement2LowerBoundChanged();
    partial void OnTradeAgreement2UpperBoundChanging(System.Nullable<double> value);
    partial void OnTradeAgreement2UpperBoundChanged();
    partial void OnTradeAgreement2Discount1Changing(System.Nullable<float> value);
    partial void OnTradeAgreement2Discount1Changed();
    partial void OnTradeAgreement2Discount2Changing(System.Nullable<float> value);
    partial void OnTradeAgreement2Discount2Changed();
    partial void OnTradeAgreement3LowerBoundChanging(System.Nullable<double> value);
    partial void OnTradeAgreement3LowerBoundChanged();
    partial void OnTradeAgreement3UpperBoundChanging(System.Nullable<double> value);
    partial void OnTradeAgreement3UpperBoundChanged();
    partial void OnTradeAgreement3Discount1Changing(System.Nullable<float> value);
    partial void OnTradeAgreement3Discount1Changed();
    partial void OnTradeAgreement3Discount2Changing(System.Nullable<float> value);
    partial void OnTradeAgreement3Discount2Changed();
    partial void OnTradeAgreement4LowerBoundChanging(System.Nullable<double> value);
    partial void OnTradeAgreement4LowerBoundChanged();
    partial void OnTradeAgreement4UpperBoundChanging(System.Nullable<double> value);
    partial void OnTradeAgreement4UpperBoundChanged();
    partial void OnTradeAgreement4Discount1Changing(System.Nullable<float> value);
    partial void OnTradeAgreement4Discount1Changed();
    partial void OnTradeAgreement4Discount2Changing(System.Nullable<float> value);
    partial void OnTradeAgreement4Discount2Changed();
    partial void OnTradeAgreement5LowerBoundChanging(System.Nullable<double> value);
    partial void OnTradeAgreement5LowerBoundChanged();
    partial void OnTradeAgreement5UpperBoundChanging(System.Nullable<double> value);
    partial void OnTradeAgreement5UpperBoundChanged();
    partial void OnTradeAgreement5Discount1Changing(System.Nullable<float> value);
    partial void OnTradeAgreement5Discount1Changed();
    partial void OnTradeAgreement5Discount2Changing(System.Nullable<float> value);
    partial void OnTradeAgreement5Discount2Changed();
    partial void OnTypeChanging(byte value);
    partial void OnTypeChanged();
    partial void OnSellTradeAgreementUnitIDChanging(System.Nullable<int> value);
    partial void OnSellTradeAgreementUnitIDChanged();
    partial void OnSellTradeAgreementStartDateChanging(System.Nullable<System.DateTime> value);
    partial void OnSellTradeAgreementStartDateChanged();
    partial void OnSellTradeAgreementEndDateChanging(System.Nullable<System.DateTime> value);
    partial void OnSellTradeAgreementEndDateChanged();
    partial void OnSellTradeAgreement1LowerBoundChanging(System.Nullable<double> value);
    partial void OnSellTradeAgreement1LowerBoundChanged();
    partial void OnSellTradeAgreement1UpperBoundChanging(System.Nullable<double> value);
    partial void OnSellTradeAgreement1UpperBoundChanged();
    partial void OnSellTradeAgreement1Discount1Changing(System.Nullable<float> value);
    partial void OnSellTradeAgreement1Discount1Changed();
    partial void OnSellTradeAgreement1Discount2Changing(System.Nullable<float> value);
    partial void OnSellTradeAgreement1Discount2Changed();
    partial void OnSellTradeAgreement2LowerBoundChanging(System.Nullable<double> value);
    partial void OnSellTradeAgreement2LowerBoundChanged();
    partial void OnSellTradeAgreement2UpperBoundChanging(System.Nullable<double> value);
    partial void OnSellTradeAgreement2UpperBoundChanged();
    partial void OnSellTradeAgreement2Discount1Changing(System.Nullable<float> value);
    partial void OnSellTradeAgreement2Discount1Changed();
    partial void OnSellTradeAgreement2Discount2Changing(System.Nullable<float> value);
    partial void OnSellTradeAgreement2Discount2Changed();
    partial void OnSellTradeAgreement3LowerBoundChanging(System.Nullable<double> value);
    partial void OnSellTradeAgreement3LowerBoundChanged();
    partial void OnSellTradeAgreement3UpperBoundChanging(System.Nullable<double> value);
    partial void OnSellTradeAgreement3UpperBoundChanged();
    partial void OnSellTradeAgreement3Discount1Changing(System.Nullable<float> value);
    partial void OnSellTradeAgreement3Discount1Changed();
    partial void OnSellTradeAgreement3Discount2Changing(System.Nullable<float> value);
    partial void OnSellTradeAgreement3Discount2Changed();
    partial void OnSellTradeAgreement4LowerBoundChanging(System.Nullable<double> value);
    partial void OnSellTradeAgreement4LowerBoundChanged();
    partial void OnSellTradeAgreement4UpperBoundChanging(System.Nullable<double> value);
    partial void OnSellTradeAgreement4UpperBoundChanged();
    partial void OnSellTradeAgreement4Discount1Changing(System.Nullable<float> value);
    partial void OnSellTradeAgreement4Discount1Changed();
    partial void OnSellTradeAgreement4Discount2Changing(System.Nullable<float> value);
    partial void OnSellTradeAgreement4Discount2Changed();
    partial void OnSellTradeAgreement5LowerBoundChanging(System.Nullable<double> value);
    partial void OnSellTradeAgreement5LowerBoundChanged();
    partial void OnSellTradeAgreement5UpperBoundChanging(System.Nullable<double> value);
    partial void OnSellTradeAgreement5UpperBoundChanged();
    partial void OnSellTradeAgreement5Discount1Changing(System.Nullable<float> value);
    partial void OnSellTradeAgreement5Discount1Changed();
    partial void OnSellTradeAgreement5Discount2Changing(System.Nullable<float> value);
    partial void OnSellTradeAgreement5Discount2Changed();
    #endregion

		public ArticleEntity()
		{
			this._ArticleEntityPrices = new EntitySet<ArticleEntityPrice>(new Action<ArticleEntityPrice>(this.attach_ArticleEntityPrices), new Action<ArticleEntityPrice>(this.detach_ArticleEntityPrices));
			this._Article = default(EntityRef<Article>);
			this._Currency = default(EntityRef<Currency>);
			this._Entity = default(EntityRef<Entity>);
			this._Unit = default(EntityRef<Unit>);
			this._Unit1 = default(EntityRef<Unit>);
			OnCreated();
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					if (this._Entity.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnEntityIDChanging(value);
					this.SendPropertyChanging();
					this._EntityID = value;
					this.SendPropertyChanged("EntityID");
					this.OnEntityIDChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsPreferedEntity", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool IsPreferedEntity
		{
			get
			{
				return this._IsPreferedEntity;
			}
			set
			{
				if ((this._IsPreferedEntity != value))
				{
					this.OnIsPreferedEntityChanging(value);
					this.SendPropertyChanging();
					this._IsPreferedEntity = value;
					this.SendPropertyChanged("IsPreferedEntity");
					this.OnIsPreferedEntityChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityArticleCode", DbType="NVarChar(21)", UpdateCheck=UpdateCheck.Never)]
		public string EntityArticleCode
		{
			get
			{
				return this._EntityArticleCode;
			}
			set
			{
				if ((this._EntityArticleCode != value))
				{
					this.OnEntityArticleCodeChanging(value);
					this.SendPropertyChanging();
					this._EntityArticleCode = value;
					this.SendPropertyChanged("EntityArticleCode");
					this.OnEntityArticleCodeChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrencyID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CurrencyID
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
					this.OnGroupPriceChanging(value);
					this.SendPropertyChanging();
					this._GroupPrice = value;
					this.SendPropertyChanged("GroupPrice");
					this.OnGroupPriceChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseUnitID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PurchaseUnitID
		{
			get
			{
				return this._PurchaseUnitID;
			}
			set
			{
				if ((this._PurchaseUnitID != value))
				{
					if (this._Unit1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnPurchaseUnitIDChanging(value);
					this.SendPropertyChanging();
					this._PurchaseUnitID = value;
					this.SendPropertyChanged("PurchaseUnitID");
					this.OnPurchaseUnitIDChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DBTimeStamp", AutoSync=AutoSync.Always, CanBeNull=false, DbType="rowversion NOT NULL", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public Binary DBTimeStamp
		{
			get
			{
				return this._DBTimeStamp;
			}
			set
			{
				if ((this._DBTimeStamp != value))
				{
					this.OnDBTimeStampChanging(value);
					this.SendPropertyChanging();
					this._DBTimeStamp = value;
					this.SendPropertyChanged("DBTimeStamp");
					this.OnDBTimeStampChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TradeAgreementStartDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> TradeAgreementStartDate
		{
			get
			{
				return this._TradeAgreementStartDate;
			}
			set
			{
				if ((this._TradeAgreementStartDate != value))
				{
					this.OnTradeAgreementStartDateChanging(value);
					this.SendPropertyChanging();
					this._TradeAgreementStartDate = value;
					this.SendPropertyChanged("TradeAgreementStartDate");
					this.OnTradeAgreementStartDateChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TradeAgreementEndDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> TradeAgreementEndDate
		{
			get
			{
				return this._TradeAgreementEndDate;
			}
			set
			{
				if ((this._TradeAgreementEndDate != value))
				{
					this.OnTradeAgreementEndDateChanging(value);
					this.SendPropertyChanging();
					this._TradeAgreementEndDate = value;
					this.SendPropertyChanged("TradeAgreementEndDate");
					this.OnTradeAgreementEndDateChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TradeAgreement1LowerBound", DbType="Float", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<double> TradeAgreement1LowerBound
		{
			get
			{
				return this._TradeAgreement1LowerBound;
			}
			set
			{
				if ((this._TradeAgreement1LowerBound != value))
				{
					this.OnTradeAgreement1LowerBoundChanging(value);
					this.SendPropertyChanging();
					this._TradeAgreement1LowerBound = value;
					this.SendPropertyChanged("TradeAgreement1LowerBound");
					this.OnTradeAgreement1LowerBoundChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TradeAgreement1UpperBound", DbType="Float", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<double> TradeAgreement1UpperBound
		{
			get
			{
				return this._TradeAgreement1UpperBound;
			}
			set
			{
				if ((this._TradeAgreement1UpperBound != value))
				{
					this.OnTradeAgreement1UpperBoundChanging(value);
					this.SendPropertyChanging();
					this._TradeAgreement1UpperBound = value;
					this.SendPropertyChanged("TradeAgreement1UpperBound");
					this.OnTradeAgreement1UpperBoundChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TradeAgreement1Discount1", DbType="Real", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<float> TradeAgreement1Discount1
		{
			get
			{
				return this._TradeAgreement1Discount1;
			}
			set
			{
				if ((this._TradeAgreement1Discount1 != value))
				{
					this.OnTradeAgreement1Discount1Changing(value);
					this.SendPropertyChanging();
					this._TradeAgreement1Discount1 = value;
					this.SendPropertyChanged("TradeAgreement1Discount1");
					this.OnTradeAgreement1Discount1Changed();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TradeAgreement1Discount2", DbType="Real", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<float> TradeAgreement1Discount2
		{
			get
			{
				return this._TradeAgreement1Discount2;
			}
			set
			{
				if ((this._TradeAgreement1Discount2 != value))
				{
					this.OnTradeAgreement1Discount2Changing(value);
					this.SendPropertyChanging();
					this._TradeAgreement1Discount2 = value;
					this.SendPropertyChanged("TradeAgreement1Discount2");
					this.OnTradeAgreement1Discount2Changed();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TradeAgreement2LowerBound", DbType="Float", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<double> TradeAgreement2LowerBound
		{
			get
			{
				return this._TradeAgreement2LowerBound;
			}
			set
			{
				if ((this._TradeAgreement2LowerBound != value))
				{
					this.OnTradeAgreement2LowerBoundChanging(value);
					this.SendPropertyChanging();
					this._TradeAgreement2LowerBound = value;
					this.SendPropertyChanged("TradeAgreement2LowerBound");
					this.OnTradeAgreement2LowerBoundChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TradeAgreement2UpperBound", DbType="Float", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<double> TradeAgreement2UpperBound
		{
			get
			{
				return this._TradeAgreement2UpperBound;
			}
			set
			{
				if ((this._TradeAgreement2UpperBound != value))
				{
					this.OnTradeAgreement2UpperBoundChanging(value);
					this.SendPropertyChanging();
					this._TradeAgreement2UpperBound = value;
					this.SendPropertyChanged("TradeAgreement2UpperBound");
					this.OnTradeAgreement2UpperBoundChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TradeAgreement2Discount1", DbType="Real", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<float> TradeAgreement2Discount1
		{
			get
			{
				return this._TradeAgreement2Discount1;
			}
			set
			{
				if ((this._TradeAgreement2Discount1 != value))
				{
					this.OnTradeAgreement2Discount1Changing(value);
					this.SendPropertyChanging();
					this._TradeAgreement2Discount1 = value;
					this.SendPropertyChanged("TradeAgreement2Discount1");
					this.OnTradeAgreement2Discount1Changed();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TradeAgreement2Discount2", DbType="Real", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<float> TradeAgreement2Discount2
		{
			get
			{
				return this._TradeAgreement2Discount2;
			}
			set
			{
				if ((this._TradeAgreement2Discount2 != value))
				{
					this.OnTradeAgreement2Discount2Changing(value);
					this.SendPropertyChanging();
					this._TradeAgreement2Discount2 = value;
					this.SendPropertyChanged("TradeAgreement2Discount2");
					this.OnTradeAgreement2Discount2Changed();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TradeAgreement3LowerBound", DbType="Float", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<double> TradeAgreement3LowerBound
		{
			get
			{
				return this._TradeAgreement3LowerBound;
			}
			set
			{
				if ((this._TradeAgreement3LowerBound != value))
				{
					this.OnTradeAgreement3LowerBoundChanging(value);
					this.SendPropertyChanging();
					this._TradeAgreement3LowerBound = value;
					this.SendPropertyChanged("TradeAgreement3LowerBound");
					this.OnTradeAgreement3LowerBoundChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TradeAgreement3UpperBound", DbType="Float", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<double> TradeAgreement3UpperBound
		{
			get
			{
				return this._TradeAgreement3UpperBound;
			}
			set
			{
				if ((this._TradeAgreement3UpperBound != value))
				{
					this.OnTradeAgreement3UpperBoundChanging(value);
					this.SendPropertyChanging();
					this._TradeAgreement3UpperBound = value;
					this.SendPropertyChanged("TradeAgreement3UpperBound");
					this.OnTradeAgreement3UpperBoundChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TradeAgreement3Discount1", DbType="Real", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<float> TradeAgreement3Discount1
		{
			get
			{
				return this._TradeAgreement3Discount1;
			}
			set
			{
				if ((this._TradeAgreement3Discount1 != value))
				{
					this.OnTradeAgreement3Discount1Changing(value);
					this.SendPropertyChanging();
					this._TradeAgreement3Discount1 = value;
					this.SendPropertyChanged("TradeAgreement3Discount1");
					this.OnTradeAgreement3Discount1Changed();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TradeAgreement3Discount2", DbType="Real", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<float> TradeAgreement3Discount2
		{
			get
			{
				return this._TradeAgreement3Discount2;
			}
			set
			{
				if ((this._TradeAgreement3Discount2 != value))
				{
					this.OnTradeAgreement3Discount2Changing(value);
					this.SendPropertyChanging();
					this._TradeAgreement3Discount2 = value;
					this.SendPropertyChanged("TradeAgreement3Discount2");
					this.OnTradeAgreement3Discount2Changed();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TradeAgreement4LowerBound", DbType="Float", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<double> TradeAgreement4LowerBound
		{
			get
			{
				return this._TradeAgreement4LowerBound;
			}
			set
			{
				if ((this._TradeAgreement4LowerBound != value))
				{
					this.OnTradeAgreement4LowerBoundChanging(value);
					this.SendPropertyChanging();
					this._TradeAgreement4LowerBound = value;
					this.SendPropertyChanged("TradeAgreement4LowerBound");
					this.OnTradeAgreement4LowerBoundChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TradeAgreement4UpperBound", DbType="Float", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<double> TradeAgreement4UpperBound
		{
			get
			{
				return this._TradeAgreement4UpperBound;
			}
			set
			{
				if ((this._TradeAgreement4UpperBound != value))
				{
					this.OnTradeAgreement4UpperBoundChanging(value);
					this.SendPropertyChanging();
					this._TradeAgreement4UpperBound = value;
					this.SendPropertyChanged("TradeAgreement4UpperBound");
					this.OnTradeAgreement4UpperBoundChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TradeAgreement4Discount1", DbType="Real", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<float> TradeAgreement4Discount1
		{
			get
			{
				return this._TradeAgreement4Discount1;
			}
			set
			{
				if ((this._TradeAgreement4Discount1 != value))
				{
					this.OnTradeAgreement4Discount1Changing(value);
					this.SendPropertyChanging();
					this._TradeAgreement4Discount1 = value;
					this.SendPropertyChanged("TradeAgreement4Discount1");
					this.OnTradeAgreement4Discount1Changed();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TradeAgreement4Discount2", DbType="Real", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<float> TradeAgreement4Discount2
		{
			get
			{
				return this._TradeAgreement4Discount2;
			}
			set
			{
				if ((this._TradeAgreement4Discount2 != value))
				{
					this.OnTradeAgreement4Discount2Changing(value);
					this.SendPropertyChanging();
					this._TradeAgreement4Discount2 = value;
					this.SendPropertyChanged("TradeAgreement4Discount2");
					this.OnTradeAgreement4Discount2Changed();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TradeAgreement5LowerBound", DbType="Float", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<double> TradeAgreement5LowerBound
		{
			get
			{
				return this._TradeAgreement5LowerBound;
			}
			set
			{
				if ((this._TradeAgreement5LowerBound != value))
				{
					this.OnTradeAgreement5LowerBoundChanging(value);
					this.SendPropertyChanging();
					this._TradeAgreement5LowerBound = value;
					this.SendPropertyChanged("TradeAgreement5LowerBound");
					this.OnTradeAgreement5LowerBoundChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TradeAgreement5UpperBound", DbType="Float", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<double> TradeAgreement5UpperBound
		{
			get
			{
				return this._TradeAgreement5UpperBound;
			}
			set
			{
				if ((this._TradeAgreement5UpperBound != value))
				{
					this.OnTradeAgreement5UpperBoundChanging(value);
					this.SendPropertyChanging();
					this._TradeAgreement5UpperBound = value;
					this.SendPropertyChanged("TradeAgreement5UpperBound");
					this.OnTradeAgreement5UpperBoundChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TradeAgreement5Discount1", DbType="Real", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<float> TradeAgreement5Discount1
		{
			get
			{
				return this._TradeAgreement5Discount1;
			}
			set
			{
				if ((this._TradeAgreement5Discount1 != value))
				{
					this.OnTradeAgreement5Discount1Changing(value);
					this.SendPropertyChanging();
					this._TradeAgreement5Discount1 = value;
					this.SendPropertyChanged("TradeAgreement5Discount1");
					this.OnTradeAgreement5Discount1Changed();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TradeAgreement5Discount2", DbType="Real", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<float> TradeAgreement5Discount2
		{
			get
			{
				return this._TradeAgreement5Discount2;
			}
			set
			{
				if ((this._TradeAgreement5Discount2 != value))
				{
					this.OnTradeAgreement5Discount2Changing(value);
					this.SendPropertyChanging();
					this._TradeAgreement5Discount2 = value;
					this.SendPropertyChanged("TradeAgreement5Discount2");
					this.OnTradeAgreement5Discount2Changed();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.OnTypeChanging(value);
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
					this.OnTypeChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SellTradeAgreementUnitID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SellTradeAgreementUnitID
		{
			get
			{
				return this._SellTradeAgreementUnitID;
			}
			set
			{
				if ((this._SellTradeAgreementUnitID != value))
				{
					if (this._Unit.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnSellTradeAgreementUnitIDChanging(value);
					this.SendPropertyChanging();
					this._SellTradeAgreementUnitID = value;
					this.SendPropertyChanged("SellTradeAgreementUnitID");
					this.OnSellTradeAgreementUnitIDChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SellTradeAgreementStartDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> SellTradeAgreementStartDate
		{
			get
			{
				return this._SellTradeAgreementStartDate;
			}
			set
			{
				if ((this._SellTradeAgreementStartDate != value))
				{
					this.OnSellTradeAgreementStartDateChanging(value);
					this.SendPropertyChanging();
					this._SellTradeAgreementStartDate = value;
					this.SendPropertyChanged("SellTradeAgreementStartDate");
					this.OnSellTradeAgreementStartDateChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SellTradeAgreementEndDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> SellTradeAgreementEndDate
		{
			get
			{
				return this._SellTradeAgreementEndDate;
			}
			set
			{
				if ((this._SellTradeAgreementEndDate != value))
				{
					this.OnSellTradeAgreementEndDateChanging(value);
					this.SendPropertyChanging();
					this._SellTradeAgreementEndDate = value;
					this.SendPropertyChanged("SellTradeAgreementEndDate");
					this.OnSellTradeAgreementEndDateChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SellTradeAgreement1LowerBound", DbType="Float", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<double> SellTradeAgreement1LowerBound
		{
			get
			{
				return this._SellTradeAgreement1LowerBound;
			}
			set
			{
				if ((this._SellTradeAgreement1LowerBound != value))
				{
					this.OnSellTradeAgreement1LowerBoundChanging(value);
					this.SendPropertyChanging();
					this._SellTradeAgreement1LowerBound = value;
					this.SendPropertyChanged("SellTradeAgreement1LowerBound");
					this.OnSellTradeAgreement1LowerBoundChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SellTradeAgreement1UpperBound", DbType="Float", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<double> SellTradeAgreement1UpperBound
		{
			get
			{
				return this._SellTradeAgreement1UpperBound;
			}
			set
			{
				if ((this._SellTradeAgreement1UpperBound != value))
				{
					this.OnSellTradeAgreement1UpperBoundChanging(value);
					this.SendPropertyChanging();
					this._SellTradeAgreement1UpperBound = value;
					this.SendPropertyChanged("SellTradeAgreement1UpperBound");
					this.OnSellTradeAgreement1UpperBoundChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SellTradeAgreement1Discount1", DbType="Real", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<float> SellTradeAgreement1Discount1
		{
			get
			{
				return this._SellTradeAgreement1Discount1;
			}
			set
			{
				if ((this._SellTradeAgreement1Discount1 != value))
				{
					this.OnSellTradeAgreement1Discount1Changing(value);
					this.SendPropertyChanging();
					this._SellTradeAgreement1Discount1 = value;
					this.SendPropertyChanged("SellTradeAgreement1Discount1");
					this.OnSellTradeAgreement1Discount1Changed();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SellTradeAgreement1Discount2", DbType="Real", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<float> SellTradeAgreement1Discount2
		{
			get
			{
				return this._SellTradeAgreement1Discount2;
			}
			set
			{
				if ((this._SellTradeAgreement1Discount2 != value))
				{
					this.OnSellTradeAgreement1Discount2Changing(value);
					this.SendPropertyChanging();
					this._SellTradeAgreement1Discount2 = value;
					this.SendPropertyChanged("SellTradeAgreement1Discount2");
					this.OnSellTradeAgreement1Discount2Changed();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SellTradeAgreement2LowerBound", DbType="Float", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<double> SellTradeAgreement2LowerBound
		{
			get
			{
				return this._SellTradeAgreement2LowerBound;
			}
			set
			{
				if ((this._SellTradeAgreement2LowerBound != value))
				{
					this.OnSellTradeAgreement2LowerBoundChanging(value);
					this.SendPropertyChanging();
					this._SellTradeAgreement2LowerBound = value;
					this.SendPropertyChanged("SellTradeAgreement2LowerBound");
					this.OnSellTradeAgreement2LowerBoundChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SellTradeAgreement2UpperBound", DbType="Float", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<double> SellTradeAgreement2UpperBound
		{
			get
			{
				return this._SellTradeAgreement2UpperBound;
			}
			set
			{
				if ((this._SellTradeAgreement2UpperBound != value))
				{
					this.OnSellTradeAgreement2UpperBoundChanging(value);
					this.SendPropertyChanging();
					this._SellTradeAgreement2UpperBound = value;
					this.SendPropertyChanged("SellTradeAgreement2UpperBound");
					this.OnSellTradeAgreement2UpperBoundChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SellTradeAgreement2Discount1", DbType="Real", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<float> SellTradeAgreement2Discount1
		{
			get
			{
				return this._SellTradeAgreement2Discount1;
			}
			set
			{
				if ((this._SellTradeAgreement2Discount1 != value))
				{
					this.OnSellTradeAgreement2Discount1Changing(value);
					this.SendPropertyChanging();
					this._SellTradeAgreement2Discount1 = value;
					this.SendPropertyChanged("SellTradeAgreement2Discount1");
					this.OnSellTradeAgreement2Discount1Changed();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SellTradeAgreement2Discount2", DbType="Real", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<float> SellTradeAgreement2Discount2
		{
			get
			{
				return this._SellTradeAgreement2Discount2;
			}
			set
			{
				if ((this._SellTradeAgreement2Discount2 != value))
				{
					this.OnSellTradeAgreement2Discount2Changing(value);
					this.SendPropertyChanging();
					this._SellTradeAgreement2Discount2 = value;
					this.SendPropertyChanged("SellTradeAgreement2Discount2");
					this.OnSellTradeAgreement2Discount2Changed();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SellTradeAgreement3LowerBound", DbType="Float", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<double> SellTradeAgreement3LowerBound
		{
			get
			{
				return this._SellTradeAgreement3LowerBound;
			}
			set
			{
				if ((this._SellTradeAgreement3LowerBound != value))
				{
					this.OnSellTradeAgreement3LowerBoundChanging(value);
					this.SendPropertyChanging();
					this._SellTradeAgreement3LowerBound = value;
					this.SendPropertyChanged("SellTradeAgreement3LowerBound");
					this.OnSellTradeAgreement3LowerBoundChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SellTradeAgreement3UpperBound", DbType="Float", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<double> SellTradeAgreement3UpperBound
		{
			get
			{
				return this._SellTradeAgreement3UpperBound;
			}
			set
			{
				if ((this._SellTradeAgreement3UpperBound != value))
				{
					this.OnSellTradeAgreement3UpperBoundChanging(value);
					this.SendPropertyChanging();
					this._SellTradeAgreement3UpperBound = value;
					this.SendPropertyChanged("SellTradeAgreement3UpperBound");
					this.OnSellTradeAgreement3UpperBoundChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SellTradeAgreement3Discount1", DbType="Real", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<float> SellTradeAgreement3Discount1
		{
			get
			{
				return this._SellTradeAgreement3Discount1;
			}
			set
			{
				if ((this._SellTradeAgreement3Discount1 != value))
				{
					this.OnSellTradeAgreement3Discount1Changing(value);
					this.SendPropertyChanging();
					this._SellTradeAgreement3Discount1 = value;
					this.SendPropertyChanged("SellTradeAgreement3Discount1");
					this.OnSellTradeAgreement3Discount1Changed();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SellTradeAgreement3Discount2", DbType="Real", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<float> SellTradeAgreement3Discount2
		{
			get
			{
				return this._SellTradeAgreement3Discount2;
			}
			set
			{
				if ((this._SellTradeAgreement3Discount2 != value))
				{
					this.OnSellTradeAgreement3Discount2Changing(value);
					this.SendPropertyChanging();
					this._SellTradeAgreement3Discount2 = value;
					this.SendPropertyChanged("SellTradeAgreement3Discount2");
					this.OnSellTradeAgreement3Discount2Changed();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SellTradeAgreement4LowerBound", DbType="Float", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<double> SellTradeAgreement4LowerBound
		{
			get
			{
				return this._SellTradeAgreement4LowerBound;
			}
			set
			{
				if ((this._SellTradeAgreement4LowerBound != value))
				{
					this.OnSellTradeAgreement4LowerBoundChanging(value);
					this.SendPropertyChanging();
					this._SellTradeAgreement4LowerBound = value;
					this.SendPropertyChanged("SellTradeAgreement4LowerBound");
					this.OnSellTradeAgreement4LowerBoundChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SellTradeAgreement4UpperBound", DbType="Float", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<double> SellTradeAgreement4UpperBound
		{
			get
			{
				return this._SellTradeAgreement4UpperBound;
			}
			set
			{
				if ((this._SellTradeAgreement4UpperBound != value))
				{
					this.OnSellTradeAgreement4UpperBoundChanging(value);
					this.SendPropertyChanging();
					this._SellTradeAgreement4UpperBound = value;
					this.SendPropertyChanged("SellTradeAgreement4UpperBound");
					this.OnSellTradeAgreement4UpperBoundChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SellTradeAgreement4Discount1", DbType="Real", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<float> SellTradeAgreement4Discount1
		{
			get
			{
				return this._SellTradeAgreement4Discount1;
			}
			set
			{
				if ((this._SellTradeAgreement4Discount1 != value))
				{
					this.OnSellTradeAgreement4Discount1Changing(value);
					this.SendPropertyChanging();
					this._SellTradeAgreement4Discount1 = value;
					this.SendPropertyChanged("SellTradeAgreement4Discount1");
					this.OnSellTradeAgreement4Discount1Changed();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SellTradeAgreement4Discount2", DbType="Real", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<float> SellTradeAgreement4Discount2
		{
			get
			{
				return this._SellTradeAgreement4Discount2;
			}
			set
			{
				if ((this._SellTradeAgreement4Discount2 != value))
				{
					this.OnSellTradeAgreement4Discount2Changing(value);
					this.SendPropertyChanging();
					this._SellTradeAgreement4Discount2 = value;
					this.SendPropertyChanged("SellTradeAgreement4Discount2");
					this.OnSellTradeAgreement4Discount2Changed();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SellTradeAgreement5LowerBound", DbType="Float", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<double> SellTradeAgreement5LowerBound
		{
			get
			{
				return this._SellTradeAgreement5LowerBound;
			}
			set
			{
				if ((this._SellTradeAgreement5LowerBound != value))
				{
					this.OnSellTradeAgreement5LowerBoundChanging(value);
					this.SendPropertyChanging();
					this._SellTradeAgreement5LowerBound = value;
					this.SendPropertyChanged("SellTradeAgreement5LowerBound");
					this.OnSellTradeAgreement5LowerBoundChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SellTradeAgreement5UpperBound", DbType="Float", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<double> SellTradeAgreement5UpperBound
		{
			get
			{
				return this._SellTradeAgreement5UpperBound;
			}
			set
			{
				if ((this._SellTradeAgreement5UpperBound != value))
				{
					this.OnSellTradeAgreement5UpperBoundChanging(value);
					this.SendPropertyChanging();
					this._SellTradeAgreement5UpperBound = value;
					this.SendPropertyChanged("SellTradeAgreement5UpperBound");
					this.OnSellTradeAgreement5UpperBoundChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SellTradeAgreement5Discount1", DbType="Real", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<float> SellTradeAgreement5Discount1
		{
			get
			{
				return this._SellTradeAgreement5Discount1;
			}
			set
			{
				if ((this._SellTradeAgreement5Discount1 != value))
				{
					this.OnSellTradeAgreement5Discount1Changing(value);
					this.SendPropertyChanging();
					this._SellTradeAgreement5Discount1 = value;
					this.SendPropertyChanged("SellTradeAgreement5Discount1");
					this.OnSellTradeAgreement5Discount1Changed();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SellTradeAgreement5Discount2", DbType="Real", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<float> SellTradeAgreement5Discount2
		{
			get
			{
				return this._SellTradeAgreement5Discount2;
			}
			set
			{
				if ((this._SellTradeAgreement5Discount2 != value))
				{
					this.OnSellTradeAgreement5Discount2Changing(value);
					this.SendPropertyChanging();
					this._SellTradeAgreement5Discount2 = value;
					this.SendPropertyChanged("SellTradeAgreement5Discount2");
					this.OnSellTradeAgreement5Discount2Changed();
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ArticleEntity_ArticleEntityPrice", Storage="_ArticleEntityPrices", ThisKey="ID", OtherKey="ArticleEntityID")]
		public EntitySet<ArticleEntityPrice> ArticleEntityPrices
		{
			get
			{
				return this._ArticleEntityPrices;
			}
			set
			{
				this._ArticleEntityPrices.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleEntity", Storage="_Article", ThisKey="ArticleID", OtherKey="ID", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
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
						previousValue.ArticleEntities.Remove(this);
					}
					this._Article.Entity = value;
					if ((value != null))
					{
						value.ArticleEntities.Add(this);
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Currency_ArticleEntity", Storage="_Currency", ThisKey="CurrencyID", OtherKey="ID", IsForeignKey=true, DeleteRule="CASCADE")]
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
						previousValue.ArticleEntities.Remove(this);
					}
					this._Currency.Entity = value;
					if ((value != null))
					{
						value.ArticleEntities.Add(this);
						this._CurrencyID = value.ID;
					}
					else
					{
						this._CurrencyID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Currency");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Entity_ArticleEntity", Storage="_Entity", ThisKey="EntityID", OtherKey="ID", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
		public Entity Entity
		{
			get
			{
				return this._Entity.Entity;
			}
			set
			{
				Entity previousValue = this._Entity.Entity;
				if (((previousValue != value) 
							|| (this._Entity.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Entity.Entity = null;
						previousValue.ArticleEntities.Remove(this);
					}
					this._Entity.Entity = value;
					if ((value != null))
					{
						value.ArticleEntities.Add(this);
						this._EntityID = value.ID;
					}
					else
					{
						this._EntityID = default(int);
					}
					this.SendPropertyChanged("Entity");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Unit_ArticleEntity", Storage="_Unit", ThisKey="SellTradeAgreementUnitID", OtherKey="ID", IsForeignKey=true)]
		public Unit Unit
		{
			get
			{
				return this._Unit.Entity;
			}
			set
			{
				Unit previousValue = this._Unit.Entity;
				if (((previousValue != value) 
							|| (this._Unit.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Unit.Entity = null;
						previousValue.ArticleEntities.Remove(this);
					}
					this._Unit.Entity = value;
					if ((value != null))
					{
						value.ArticleEntities.Add(this);
						this._SellTradeAgreementUnitID = value.ID;
					}
					else
					{
						this._SellTradeAgreementUnitID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Unit");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Unit_ArticleEntity1", Storage="_Unit1", ThisKey="PurchaseUnitID", OtherKey="ID", IsForeignKey=true, DeleteRule="SET NULL")]
		public Unit Unit1
		{
			get
			{
				return this._Unit1.Entity;
			}
			set
			{
				Unit previousValue = this._Unit1.Entity;
				if (((previousValue != value) 
							|| (this._Unit1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Unit1.Entity = null;
						previousValue.ArticleEntities1.Remove(this);
					}
					this._Unit1.Entity = value;
					if ((value != null))
					{
						value.ArticleEntities1.Add(this);
						this._PurchaseUnitID = value.ID;
					}
					else
					{
						this._PurchaseUnitID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Unit1");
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

		private void attach_ArticleEntityPrices(ArticleEntityPrice entity)
		{
			this.SendPropertyChanging();
			entity.ArticleEntity = this;
		}

		private void detach_ArticleEntityPrices(ArticleEntityPrice entity)
		{
			this.SendPropertyChanging();
			entity.ArticleEntity = null;
		}
	}
}
#pragma warning restore 1591
