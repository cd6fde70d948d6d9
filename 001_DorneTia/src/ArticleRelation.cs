/*
 * Maps one row of the dbo.ArticleRelation table, which links an article to a related article and
 * carries two flags about how the related article may be used. Each scalar setter skips equal
 * values, then calls its partial Changing hook, raises PropertyChanging, stores the value, raises
 * PropertyChanged and calls its Changed hook. The two association properties keep each key field,
 * the cached Article and that Article's matching collection in step. Once a reference has been
 * loaded or assigned, its raw key setter refuses further changes.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ArticleRelation")]
	public partial class ArticleRelation : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance is passed with every PropertyChanging notification, so listeners get
		/// an empty property name and cannot tell which member is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _ArticleID;
		
		private int _RelatedArticleID;
		
		private bool _CanBeUsedAsExtra;
		
		private bool _CanBeUsedAsHold;
		
		/// <summary>
		/// Holds the Article named by ArticleID. Its HasLoadedOrAssignedValue flag decides whether
		/// ArticleID may still be set directly.
		/// </summary>
		private EntityRef<Article> _Article;
		
		/// <summary>
		/// A second reference to an Article, keyed by RelatedArticleID and paired with the
		/// ArticleRelations1 collection rather than ArticleRelations.
		/// </summary>
		private EntityRef<Article> _Article1;
		
	#region Extensibility Method Definitions
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnArticleIDChanging(int value);
	partial void OnArticleIDChanged();
	partial void OnRelatedArticleIDChanging(int value);
	partial void OnRelatedArticleIDChanged();
	partial void OnCanBeUsedAsExtraChanging(bool value);
	partial void OnCanBeUsedAsExtraChanged();
	partial void OnCanBeUsedAsHoldChanging(bool value);
	partial void OnCanBeUsedAsHoldChanged();
	#endregion
		
		public ArticleRelation()
		{
			this._Article = default(EntityRef<Article>);
			this._Article1 = default(EntityRef<Article>);
			OnCreated();
		}
		
		/// <summary>
		/// The database assigns this identity on insert and the value is synced back afterwards, so
		/// a new object holds 0 until it is submitted.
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
					// Once the Article reference is loaded or assigned, the key has to change
					// through the Article property. Changing it here would let ArticleID and
					// Article disagree.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RelatedArticleID", DbType="Int NOT NULL")]
		public int RelatedArticleID
		{
			get
			{
				return this._RelatedArticleID;
			}
			set
			{
				if ((this._RelatedArticleID != value))
				{
					if (this._Article1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnRelatedArticleIDChanging(value);
					this.SendPropertyChanging();
					this._RelatedArticleID = value;
					this.SendPropertyChanged("RelatedArticleID");
					this.OnRelatedArticleIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CanBeUsedAsExtra", DbType="Bit NOT NULL")]
		public bool CanBeUsedAsExtra
		{
			get
			{
				return this._CanBeUsedAsExtra;
			}
			set
			{
				if ((this._CanBeUsedAsExtra != value))
				{
					this.OnCanBeUsedAsExtraChanging(value);
					this.SendPropertyChanging();
					this._CanBeUsedAsExtra = value;
					this.SendPropertyChanged("CanBeUsedAsExtra");
					this.OnCanBeUsedAsExtraChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CanBeUsedAsHold", DbType="Bit NOT NULL")]
		public bool CanBeUsedAsHold
		{
			get
			{
				return this._CanBeUsedAsHold;
			}
			set
			{
				if ((this._CanBeUsedAsHold != value))
				{
					this.OnCanBeUsedAsHoldChanging(value);
					this.SendPropertyChanging();
					this._CanBeUsedAsHold = value;
					this.SendPropertyChanged("CanBeUsedAsHold");
					this.OnCanBeUsedAsHoldChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleRelation", Storage="_Article", ThisKey="ArticleID", OtherKey="ID", IsForeignKey=true)]
		public Article Article
		{
			get
			{
				return this._Article.Entity;
			}
			set
			{
				Article previousValue = this._Article.Entity;
				// The second test lets the first assignment through even when the value is
				// unchanged. For a new object, setting Article to null still marks the reference
				// as assigned and sets ArticleID to 0, and after that the ArticleID setter throws.
				if (((previousValue != value) 
							|| (this._Article.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The entity is cleared before the old collection removes this row. If
						// that removal calls back into this setter with null, previousValue is
						// already null and the call does nothing.
						this._Article.Entity = null;
						previousValue.ArticleRelations.Remove(this);
					}
					this._Article.Entity = value;
					if ((value != null))
					{
						value.ArticleRelations.Add(this);
						// The key field is written directly, so no PropertyChanged is raised for
						// ArticleID, only for Article below.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleRelation1", Storage="_Article1", ThisKey="RelatedArticleID", OtherKey="ID", IsForeignKey=true)]
		public Article Article1
		{
			get
			{
				return this._Article1.Entity;
			}
			set
			{
				Article previousValue = this._Article1.Entity;
				if (((previousValue != value) 
							|| (this._Article1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Article1.Entity = null;
						previousValue.ArticleRelations1.Remove(this);
					}
					this._Article1.Entity = value;
					if ((value != null))
					{
						value.ArticleRelations1.Add(this);
						this._RelatedArticleID = value.ID;
					}
					else
					{
						this._RelatedArticleID = default(int);
					}
					this.SendPropertyChanged("Article1");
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
