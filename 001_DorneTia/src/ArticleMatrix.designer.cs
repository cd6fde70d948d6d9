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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ArticleMatrix")]
	public partial class ArticleMatrix : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _ArticleID;
		
		private System.Nullable<int> _DimensionAttribute1ID;
		
		private System.Nullable<int> _DimensionAttribute2ID;
		
		private System.Nullable<int> _DimensionAttribute3ID;
		
		private System.Nullable<int> _DimensionAttribute4ID;
		
		private System.Nullable<int> _DimensionAttribute5ID;
		
		private string _PriceGroup;
		
		private System.Nullable<int> _DimensionAttribute6ID;
		
		private System.Nullable<int> _DimensionAttribute7ID;
		
		private System.Nullable<int> _DimensionAttribute8ID;
		
		private System.Nullable<int> _DimensionAttribute9ID;
		
		private EntitySet<ArticleStock> _ArticleStocks;
		
		private EntitySet<DocumentDetail> _DocumentDetails;
		
		private EntitySet<InventoryDetail> _InventoryDetails;
		
		private EntityRef<Article> _Article;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnArticleIDChanging(int value);
    partial void OnArticleIDChanged();
    partial void OnDimensionAttribute1IDChanging(System.Nullable<int> value);
    partial void OnDimensionAttribute1IDChanged();
    partial void OnDimensionAttribute2IDChanging(System.Nullable<int> value);
    partial void OnDimensionAttribute2IDChanged();
    partial void OnDimensionAttribute3IDChanging(System.Nullable<int> value);
    partial void OnDimensionAttribute3IDChanged();
    partial void OnDimensionAttribute4IDChanging(System.Nullable<int> value);
    partial void OnDimensionAttribute4IDChanged();
    partial void OnDimensionAttribute5IDChanging(System.Nullable<int> value);
    partial void OnDimensionAttribute5IDChanged();
    partial void OnPriceGroupChanging(string value);
    partial void OnPriceGroupChanged();
    partial void OnDimensionAttribute6IDChanging(System.Nullable<int> value);
    partial void OnDimensionAttribute6IDChanged();
    partial void OnDimensionAttribute7IDChanging(System.Nullable<int> value);
    partial void OnDimensionAttribute7IDChanged();
    partial void OnDimensionAttribute8IDChanging(System.Nullable<int> value);
    partial void OnDimensionAttribute8IDChanged();
    partial void OnDimensionAttribute9IDChanging(System.Nullable<int> value);
    partial void OnDimensionAttribute9IDChanged();
    #endregion
		
    public ArticleMatrix()
    {
      this._ArticleStocks = new EntitySet<ArticleStock>(new Action<ArticleStock>(this.attach_ArticleStocks), new Action<ArticleStock>(this.detach_ArticleStocks));
      this._DocumentDetails = new EntitySet<DocumentDetail>(new Action<DocumentDetail>(this.attach_DocumentDetails), new Action<DocumentDetail>(this.detach_DocumentDetails));
      this._InventoryDetails = new EntitySet<InventoryDetail>(new Action<InventoryDetail>(this.attach_InventoryDetails), new Action<InventoryDetail>(this.detach_InventoryDetails));
      this._Article = default(EntityRef<Article>);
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
					this.OnDimensionAttribute1IDChanging(value);
					this.SendPropertyChanging();
					this._DimensionAttribute1ID = value;
					this.SendPropertyChanged("DimensionAttribute1ID");
					this.OnDimensionAttribute1IDChanged();
				}
			}
		}
		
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
					this.OnDimensionAttribute2IDChanging(value);
					this.SendPropertyChanging();
					this._DimensionAttribute2ID = value;
					this.SendPropertyChanged("DimensionAttribute2ID");
					this.OnDimensionAttribute2IDChanged();
				}
			}
		}
		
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
					this.OnDimensionAttribute3IDChanging(value);
					this.SendPropertyChanging();
					this._DimensionAttribute3ID = value;
					this.SendPropertyChanged("DimensionAttribute3ID");
					this.OnDimensionAttribute3IDChanged();
				}
			}
		}
		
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
					this.OnDimensionAttribute4IDChanging(value);
					this.SendPropertyChanging();
					this._DimensionAttribute4ID = value;
					this.SendPropertyChanged("DimensionAttribute4ID");
					this.OnDimensionAttribute4IDChanged();
				}
			}
		}
		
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
					this.OnDimensionAttribute5IDChanging(value);
					this.SendPropertyChanging();
					this._DimensionAttribute5ID = value;
					this.SendPropertyChanged("DimensionAttribute5ID");
					this.OnDimensionAttribute5IDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriceGroup", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string PriceGroup
		{
			get
			{
				return this._PriceGroup;
			}
			set
			{
				if ((this._PriceGroup != value))
				{
					this.OnPriceGroupChanging(value);
					this.SendPropertyChanging();
					this._PriceGroup = value;
					this.SendPropertyChanged("PriceGroup");
					this.OnPriceGroupChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DimensionAttribute6ID", DbType="Int")]
		public System.Nullable<int> DimensionAttribute6ID
		{
			get
			{
				return this._DimensionAttribute6ID;
			}
			set
			{
				if ((this._DimensionAttribute6ID != value))
				{
					this.OnDimensionAttribute6IDChanging(value);
					this.SendPropertyChanging();
					this._DimensionAttribute6ID = value;
					this.SendPropertyChanged("DimensionAttribute6ID");
					this.OnDimensionAttribute6IDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DimensionAttribute7ID", DbType="Int")]
		public System.Nullable<int> DimensionAttribute7ID
		{
			get
			{
				return this._DimensionAttribute7ID;
			}
			set
			{
				if ((this._DimensionAttribute7ID != value))
				{
					this.OnDimensionAttribute7IDChanging(value);
					this.SendPropertyChanging();
					this._DimensionAttribute7ID = value;
					this.SendPropertyChanged("DimensionAttribute7ID");
					this.OnDimensionAttribute7IDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DimensionAttribute8ID", DbType="Int")]
		public System.Nullable<int> DimensionAttribute8ID
		{
			get
			{
				return this._DimensionAttribute8ID;
			}
			set
			{
				if ((this._DimensionAttribute8ID != value))
				{
					this.OnDimensionAttribute8IDChanging(value);
					this.SendPropertyChanging();
					this._DimensionAttribute8ID = value;
					this.SendPropertyChanged("DimensionAttribute8ID");
					this.OnDimensionAttribute8IDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DimensionAttribute9ID", DbType="Int")]
		public System.Nullable<int> DimensionAttribute9ID
		{
			get
			{
				return this._DimensionAttribute9ID;
			}
			set
			{
				if ((this._DimensionAttribute9ID != value))
				{
					this.OnDimensionAttribute9IDChanging(value);
					this.SendPropertyChanging();
					this._DimensionAttribute9ID = value;
					this.SendPropertyChanged("DimensionAttribute9ID");
					this.OnDimensionAttribute9IDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ArticleMatrix_ArticleStock", Storage="_ArticleStocks", ThisKey="ID", OtherKey="ArticleMatrixID")]
		public EntitySet<ArticleStock> ArticleStocks
		{
			get
			{
				return this._ArticleStocks;
			}
			set
			{
				this._ArticleStocks.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ArticleMatrix_DocumentDetail", Storage="_DocumentDetails", ThisKey="ID", OtherKey="ArticleMatrixID")]
		public EntitySet<DocumentDetail> DocumentDetails
		{
			get
			{
				return this._DocumentDetails;
			}
			set
			{
				this._DocumentDetails.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ArticleMatrix_InventoryDetail", Storage="_InventoryDetails", ThisKey="ID", OtherKey="ArticleMatrixID")]
		public EntitySet<InventoryDetail> InventoryDetails
		{
			get
			{
				return this._InventoryDetails;
			}
			set
			{
				this._InventoryDetails.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleMatrix", Storage="_Article", ThisKey="ArticleID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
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
						previousValue.ArticleMatrixes.Remove(this);
					}
					this._Article.Entity = value;
					if ((value != null))
					{
						value.ArticleMatrixes.Add(this);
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
		
		private void attach_ArticleStocks(ArticleStock entity)
		{
			this.SendPropertyChanging();
			entity.ArticleMatrix = this;
		}
		
		private void detach_ArticleStocks(ArticleStock entity)
		{
			this.SendPropertyChanging();
			entity.ArticleMatrix = null;
		}
		
		private void attach_DocumentDetails(DocumentDetail entity)
		{
			this.SendPropertyChanging();
			entity.ArticleMatrix = this;
		}
		
		private void detach_DocumentDetails(DocumentDetail entity)
		{
			this.SendPropertyChanging();
			entity.ArticleMatrix = null;
		}
		
		private void attach_InventoryDetails(InventoryDetail entity)
		{
			this.SendPropertyChanging();
			entity.ArticleMatrix = this;
		}
		
		private void detach_InventoryDetails(InventoryDetail entity)
		{
			this.SendPropertyChanging();
			entity.ArticleMatrix = null;
		}
	}
}
#pragma warning restore 1591
