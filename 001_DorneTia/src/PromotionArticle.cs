/*
 * Maps a row of dbo.PromotionArticle that joins one Promotion to one Article through the
 * PromotionID and ArticleID key columns. Each key has a matching entity reference. Setting the
 * reference stores the related row's ID in the key field and adds this object to that row's
 * PromotionArticles set. Setting a key directly to a new value is refused once its reference has
 * been loaded or assigned.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PromotionArticle")]
	public partial class PromotionArticle : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _PromotionID;
		
		private int _ArticleID;
		
		/// <summary>
		/// Deferred references to the related Article and Promotion; once loaded or assigned, each
		/// one decides the value of its key.
		/// </summary>
		private EntityRef<Article> _Article;
		
		private EntityRef<Promotion> _Promotion;
		
	#region Extensibility Method Definitions
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnPromotionIDChanging(int value);
	partial void OnPromotionIDChanged();
	partial void OnArticleIDChanging(int value);
	partial void OnArticleIDChanged();
	#endregion
		
		public PromotionArticle()
		{
			// Default EntityRef values have nothing loaded or assigned, so PromotionID and
			// ArticleID can be set freely until a reference is set.
			this._Article = default(EntityRef<Article>);
			this._Promotion = default(EntityRef<Promotion>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PromotionID", DbType="Int NOT NULL")]
		public int PromotionID
		{
			get
			{
				return this._PromotionID;
			}
			set
			{
				if ((this._PromotionID != value))
				{
					// The equality test comes first, so re-setting the same PromotionID passes
					// even when Promotion is set. A different value then throws
					// ForeignKeyReferenceAlreadyHasValueException, and the Promotion property must
					// be changed instead.
					if (this._Promotion.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnPromotionIDChanging(value);
					this.SendPropertyChanging();
					this._PromotionID = value;
					this.SendPropertyChanged("PromotionID");
					this.OnPromotionIDChanged();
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
					// Applies the same rule as PromotionID, checked against the Article reference.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_PromotionArticle", Storage="_Article", ThisKey="ArticleID", OtherKey="ID", IsForeignKey=true)]
		public Article Article
		{
			get
			{
				return this._Article.Entity;
			}
			set
			{
				// Reading Entity may load the related Article when the reference is deferred.
				Article previousValue = this._Article.Entity;
				// The setter also enters when nothing has been loaded or assigned yet, so setting
				// null on a new object still marks the reference assigned and sets ArticleID to 0.
				if (((previousValue != value) 
							|| (this._Article.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so if the removal calls back
						// into this setter with null, the old value is already null and that call
						// does nothing.
						this._Article.Entity = null;
						previousValue.PromotionArticles.Remove(this);
					}
					this._Article.Entity = value;
					if ((value != null))
					{
						value.PromotionArticles.Add(this);
						// The key is written to the field, not through ArticleID, whose setter
						// would throw now that the reference is assigned; no changed event names
						// ArticleID.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Promotion_PromotionArticle", Storage="_Promotion", ThisKey="PromotionID", OtherKey="ID", IsForeignKey=true)]
		public Promotion Promotion
		{
			get
			{
				return this._Promotion.Entity;
			}
			set
			{
				Promotion previousValue = this._Promotion.Entity;
				if (((previousValue != value) 
							|| (this._Promotion.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Follows the same order as the Article setter: clear the reference, leave
						// the old Promotion's set, then join the new one.
						this._Promotion.Entity = null;
						previousValue.PromotionArticles.Remove(this);
					}
					this._Promotion.Entity = value;
					if ((value != null))
					{
						value.PromotionArticles.Add(this);
						// Copies the Promotion's ID; a Promotion created in code holds 0 until its
						// insert fills ID.
						this._PromotionID = value.ID;
					}
					else
					{
						this._PromotionID = default(int);
					}
					this.SendPropertyChanged("Promotion");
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
