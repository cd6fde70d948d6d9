/*
 * Maps one row of dbo.ArticleIdiom to an object for LINQ to SQL, linking an article to an idiom
 * with a designation of up to 50 characters and a short designation of up to 20. Scalar setters
 * run the Changing hook, PropertyChanging, the field write, PropertyChanged and the Changed hook,
 * and skip all of it when the value is unchanged. The Article and Idiom properties keep the key
 * fields, their EntityRef holders and the related ArticleIdioms collections in step. Once either
 * holder has a value, its raw ID setter throws.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ArticleIdiom")]
	public partial class ArticleIdiom : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _ArticleID;
		
		private int _IdiomID;
		
		private string _Designation;
		
		private string _ShortDesignation;
		
		private EntityRef<Article> _Article;
		
		private EntityRef<Idiom> _Idiom;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnArticleIDChanging(int value);
    partial void OnArticleIDChanged();
    partial void OnIdiomIDChanging(int value);
    partial void OnIdiomIDChanged();
    partial void OnDesignationChanging(string value);
    partial void OnDesignationChanged();
    partial void OnShortDesignationChanging(string value);
    partial void OnShortDesignationChanged();
    #endregion
		
		public ArticleIdiom()
		{
			this._Article = default(EntityRef<Article>);
			this._Idiom = default(EntityRef<Idiom>);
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
					// A loaded or assigned Article makes a different ArticleID throw
					// ForeignKeyReferenceAlreadyHasValueException; set the Article property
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdiomID", DbType="Int NOT NULL")]
		public int IdiomID
		{
			get
			{
				return this._IdiomID;
			}
			set
			{
				if ((this._IdiomID != value))
				{
					if (this._Idiom.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdiomIDChanging(value);
					this.SendPropertyChanging();
					this._IdiomID = value;
					this.SendPropertyChanged("IdiomID");
					this.OnIdiomIDChanged();
				}
			}
		}
		
		/// <summary>
		/// The 50-character limit comes from the column; the setter neither shortens nor checks the
		/// string.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Designation
		{
			get
			{
				return this._Designation;
			}
			set
			{
				if ((this._Designation != value))
				{
					this.OnDesignationChanging(value);
					this.SendPropertyChanging();
					this._Designation = value;
					this.SendPropertyChanged("Designation");
					this.OnDesignationChanged();
				}
			}
		}
		
		/// <summary>
		/// The column allows 20 characters, and this setter also does no length check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShortDesignation", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string ShortDesignation
		{
			get
			{
				return this._ShortDesignation;
			}
			set
			{
				if ((this._ShortDesignation != value))
				{
					this.OnShortDesignationChanging(value);
					this.SendPropertyChanging();
					this._ShortDesignation = value;
					this.SendPropertyChanged("ShortDesignation");
					this.OnShortDesignationChanged();
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull is not set on this association, so assigning null only resets ArticleID to
		/// 0 and removes this row from the old article's ArticleIdioms, without asking for the row
		/// to be deleted.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleIdiom", Storage="_Article", ThisKey="ArticleID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.ArticleIdioms.Remove(this);
					}
					this._Article.Entity = value;
					if ((value != null))
					{
						// The key is written to the field directly because the ArticleID setter
						// would now throw.
						value.ArticleIdioms.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Idiom_ArticleIdiom", Storage="_Idiom", ThisKey="IdiomID", OtherKey="ID", IsForeignKey=true)]
		public Idiom Idiom
		{
			get
			{
				return this._Idiom.Entity;
			}
			set
			{
				Idiom previousValue = this._Idiom.Entity;
				// A first assignment on a new object runs even when it equals the current null
				// value, so it still marks the holder assigned and blocks the IdiomID setter from
				// then on.
				if (((previousValue != value) 
							|| (this._Idiom.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Idiom.Entity = null;
						previousValue.ArticleIdioms.Remove(this);
					}
					this._Idiom.Entity = value;
					if ((value != null))
					{
						value.ArticleIdioms.Add(this);
						this._IdiomID = value.ID;
					}
					else
					{
						this._IdiomID = default(int);
					}
					this.SendPropertyChanged("Idiom");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Every changing notification shares the static empty-named arguments, so listeners learn
		/// only that this object is about to change.
		/// </summary>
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
