/*
 * Maps one row of dbo.ArticleSaleTaxFee, which ties an article to a tax or fee rate together with
 * a one-byte TaxUse value. Scalar setters skip equal values and otherwise call the Changing hook,
 * raise PropertyChanging, store, raise PropertyChanged and call the Changed hook. The Article and
 * TaxFeeRate setters keep ArticleID and TaxFeeRateID aligned with the cached entities and with
 * each parent's ArticleSaleTaxFees collection. The raw key setters throw once the matching
 * reference is loaded or assigned.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Reflection;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ArticleSaleTaxFee")]
	public partial class ArticleSaleTaxFee : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _ArticleID;
		
		private int _TaxFeeRateID;
		
		/// <summary>
		/// Mapped to TinyInt, so it holds 0 to 255.
		/// </summary>
		private byte _TaxUse;
		
		private EntityRef<Article> _Article;
		
		private EntityRef<TaxFeeRate> _TaxFeeRate;
		
	#region Extensibility Method Definitions
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnArticleIDChanging(int value);
	partial void OnArticleIDChanged();
	partial void OnTaxFeeRateIDChanging(int value);
	partial void OnTaxFeeRateIDChanged();
	partial void OnTaxUseChanging(byte value);
	partial void OnTaxUseChanged();
	#endregion
		
		public ArticleSaleTaxFee()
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
					// After TaxFeeRate is loaded or assigned, set the rate through the TaxFeeRate
					// property. That property updates this key itself.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxUse", DbType="TinyInt NOT NULL")]
		public byte TaxUse
		{
			get
			{
				return this._TaxUse;
			}
			set
			{
				if ((this._TaxUse != value))
				{
					// The Changing hook runs before any event or store, so an exception there
					// leaves the value and listeners untouched.
					this.OnTaxUseChanging(value);
					this.SendPropertyChanging();
					this._TaxUse = value;
					this.SendPropertyChanged("TaxUse");
					this.OnTaxUseChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleSaleTaxFee", Storage="_Article", ThisKey="ArticleID", OtherKey="ID", IsForeignKey=true)]
		public Article Article
		{
			get
			{
				return this._Article.Entity;
			}
			set
			{
				Article previousValue = this._Article.Entity;
				// The change goes ahead when the entity differs, or when the reference has never
				// been loaded or assigned, even if both sides are null.
				if (((previousValue != value) 
							|| (this._Article.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Article.Entity = null;
						// The row is removed from the old Article's collection so it is not listed
						// under two articles.
						previousValue.ArticleSaleTaxFees.Remove(this);
					}
					this._Article.Entity = value;
					if ((value != null))
					{
						value.ArticleSaleTaxFees.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxFeeRate_ArticleSaleTaxFee", Storage="_TaxFeeRate", ThisKey="TaxFeeRateID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.ArticleSaleTaxFees.Remove(this);
					}
					this._TaxFeeRate.Entity = value;
					if ((value != null))
					{
						// The article and the rate both expose an ArticleSaleTaxFees collection,
						// and this setter adds only to the rate's.
						value.ArticleSaleTaxFees.Add(this);
						this._TaxFeeRateID = value.ID;
					}
					else
					{
						// With no rate, the key falls back to 0 even though the column is NOT
						// NULL. It stays 0 until a rate or key is set again.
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
