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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ArticleIssueNumber")]
	public partial class ArticleIssueNumber : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _ArticleID;
		
		private string _IssueNumber;
		
		private byte _ReturnWeek;
		
		private int _ReturnYear;
		
		private System.Data.Linq.Binary _DBTimeStamp;
		
		private EntitySet<ArticleStockByIssueNumber> _ArticleStockByIssueNumbers;
		
		private EntitySet<DocumentDetail> _DocumentDetails;
		
		private EntitySet<InventoryDetail> _InventoryDetails;
		
		private EntityRef<Article> _Article;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnArticleIDChanging(int value);
    partial void OnArticleIDChanged();
    partial void OnIssueNumberChanging(string value);
    partial void OnIssueNumberChanged();
    partial void OnReturnWeekChanging(byte value);
    partial void OnReturnWeekChanged();
    partial void OnReturnYearChanging(int value);
    partial void OnReturnYearChanged();
    partial void OnDBTimeStampChanging(System.Data.Linq.Binary value);
    partial void OnDBTimeStampChanged();
    #endregion
		
    public ArticleIssueNumber()
    {
      this._ArticleStockByIssueNumbers = new EntitySet<ArticleStockByIssueNumber>(new Action<ArticleStockByIssueNumber>(this.attach_ArticleStockByIssueNumbers), new Action<ArticleStockByIssueNumber>(this.detach_ArticleStockByIssueNumbers));
      this._DocumentDetails = new EntitySet<DocumentDetail>(new Action<DocumentDetail>(this.attach_DocumentDetails), new Action<DocumentDetail>(this.detach_DocumentDetails));
      this._InventoryDetails = new EntitySet<InventoryDetail>(new Action<InventoryDetail>(this.attach_InventoryDetails), new Action<InventoryDetail>(this.detach_InventoryDetails));
      this._Article = default(EntityRef<Article>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IssueNumber", DbType="NVarChar(15) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string IssueNumber
		{
			get
			{
				return this._IssueNumber;
			}
			set
			{
				if ((this._IssueNumber != value))
				{
					this.OnIssueNumberChanging(value);
					this.SendPropertyChanging();
					this._IssueNumber = value;
					this.SendPropertyChanged("IssueNumber");
					this.OnIssueNumberChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReturnWeek", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte ReturnWeek
		{
			get
			{
				return this._ReturnWeek;
			}
			set
			{
				if ((this._ReturnWeek != value))
				{
					this.OnReturnWeekChanging(value);
					this.SendPropertyChanging();
					this._ReturnWeek = value;
					this.SendPropertyChanged("ReturnWeek");
					this.OnReturnWeekChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReturnYear", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.OnReturnYearChanging(value);
					this.SendPropertyChanging();
					this._ReturnYear = value;
					this.SendPropertyChanged("ReturnYear");
					this.OnReturnYearChanged();
				}
			}
		}
		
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
					this.OnDBTimeStampChanging(value);
					this.SendPropertyChanging();
					this._DBTimeStamp = value;
					this.SendPropertyChanged("DBTimeStamp");
					this.OnDBTimeStampChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ArticleIssueNumber_ArticleStockByIssueNumber", Storage="_ArticleStockByIssueNumbers", ThisKey="ID", OtherKey="ArticleIssueNumberID")]
		public EntitySet<ArticleStockByIssueNumber> ArticleStockByIssueNumbers
		{
			get
			{
				return this._ArticleStockByIssueNumbers;
			}
			set
			{
				this._ArticleStockByIssueNumbers.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ArticleIssueNumber_DocumentDetail", Storage="_DocumentDetails", ThisKey="ID", OtherKey="ArticleIssueNumberID")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ArticleIssueNumber_InventoryDetail", Storage="_InventoryDetails", ThisKey="ID", OtherKey="ArticleIssueNumberID")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleIssueNumber", Storage="_Article", ThisKey="ArticleID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.ArticleIssueNumbers.Remove(this);
					}
					this._Article.Entity = value;
					if ((value != null))
					{
						value.ArticleIssueNumbers.Add(this);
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
		
		private void attach_ArticleStockByIssueNumbers(ArticleStockByIssueNumber entity)
		{
			this.SendPropertyChanging();
			entity.ArticleIssueNumber = this;
		}
		
		private void detach_ArticleStockByIssueNumbers(ArticleStockByIssueNumber entity)
		{
			this.SendPropertyChanging();
			entity.ArticleIssueNumber = null;
		}
		
		private void attach_DocumentDetails(DocumentDetail entity)
		{
			this.SendPropertyChanging();
			entity.ArticleIssueNumber = this;
		}
		
		private void detach_DocumentDetails(DocumentDetail entity)
		{
			this.SendPropertyChanging();
			entity.ArticleIssueNumber = null;
		}
		
		private void attach_InventoryDetails(InventoryDetail entity)
		{
			this.SendPropertyChanging();
			entity.ArticleIssueNumber = this;
		}
		
		private void detach_InventoryDetails(InventoryDetail entity)
		{
			this.SendPropertyChanging();
			entity.ArticleIssueNumber = null;
		}
	}
}
#pragma warning restore 1591
