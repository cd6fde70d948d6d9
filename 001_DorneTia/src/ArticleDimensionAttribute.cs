/*
 * Maps a dbo.ArticleDimensionAttribute row for LINQ to SQL, linking an Article to a
 * DimensionAttribute with no other data. Scalar setters skip equal values and wrap each real write
 * in PropertyChanging and PropertyChanged, with partial hooks on either side. Each link exists
 * both as an int key column and as an EntityRef. Assigning a reference writes its key and updates
 * the ArticleDimensionAttributes collection on both the old and the new parent. Writing a key
 * directly throws once that reference is loaded or assigned.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ArticleDimensionAttribute")]
	public partial class ArticleDimensionAttribute : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Empty-named args reused for every changing notification.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _ArticleID;
		
		private int _DimensionAttributeID;
		
		private EntityRef<Article> _Article;
		
		private EntityRef<DimensionAttribute> _DimensionAttribute;
		
	#region Extensibility Method Definitions
	/// <summary>
	/// Optional hooks; any left without an implementing part compile to nothing.
	/// </summary>
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnArticleIDChanging(int value);
	partial void OnArticleIDChanged();
	partial void OnDimensionAttributeIDChanging(int value);
	partial void OnDimensionAttributeIDChanged();
	#endregion
		
		public ArticleDimensionAttribute()
		{
			this._Article = default(EntityRef<Article>);
			this._DimensionAttribute = default(EntityRef<DimensionAttribute>);
			OnCreated();
		}
		
		/// <summary>
		/// Primary key generated by the database and refreshed on insert; 0 before that.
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
					// The int key may change only while no Article is loaded or assigned; after
					// that it follows the Article reference.
					if (this._Article.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnArticleIDChanging(value);
					// Raising Changing before the write lets a tracker note the object before it
					// alters.
					this.SendPropertyChanging();
					this._ArticleID = value;
					this.SendPropertyChanged("ArticleID");
					this.OnArticleIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DimensionAttributeID", DbType="Int NOT NULL")]
		public int DimensionAttributeID
		{
			get
			{
				return this._DimensionAttributeID;
			}
			set
			{
				if ((this._DimensionAttributeID != value))
				{
					if (this._DimensionAttribute.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnDimensionAttributeIDChanging(value);
					this.SendPropertyChanging();
					this._DimensionAttributeID = value;
					this.SendPropertyChanged("DimensionAttributeID");
					this.OnDimensionAttributeIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleDimensionAttribute", Storage="_Article", ThisKey="ArticleID", OtherKey="ID", IsForeignKey=true)]
		public Article Article
		{
			get
			{
				return this._Article.Entity;
			}
			set
			{
				Article previousValue = this._Article.Entity;
				// Skips work only when the same entity is assigned again to an already set
				// reference.
				if (((previousValue != value) 
							|| (this._Article.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Nulling the reference before Remove means a callback that sets this
						// property to null finds nothing left to detach.
						this._Article.Entity = null;
						previousValue.ArticleDimensionAttributes.Remove(this);
					}
					this._Article.Entity = value;
					if ((value != null))
					{
						// This row joins the new parent's ArticleDimensionAttributes and copies
						// its ID; an Article still unsaved contributes 0.
						value.ArticleDimensionAttributes.Add(this);
						this._ArticleID = value.ID;
					}
					else
					{
						// With null the key falls back to 0.
						this._ArticleID = default(int);
					}
					this.SendPropertyChanged("Article");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DimensionAttribute_ArticleDimensionAttribute", Storage="_DimensionAttribute", ThisKey="DimensionAttributeID", OtherKey="ID", IsForeignKey=true)]
		public DimensionAttribute DimensionAttribute
		{
			get
			{
				return this._DimensionAttribute.Entity;
			}
			set
			{
				DimensionAttribute previousValue = this._DimensionAttribute.Entity;
				// Same logic for DimensionAttribute, keeping DimensionAttributeID and the parent's
				// ArticleDimensionAttributes in step.
				if (((previousValue != value) 
							|| (this._DimensionAttribute.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DimensionAttribute.Entity = null;
						previousValue.ArticleDimensionAttributes.Remove(this);
					}
					this._DimensionAttribute.Entity = value;
					if ((value != null))
					{
						value.ArticleDimensionAttributes.Add(this);
						this._DimensionAttributeID = value.ID;
					}
					else
					{
						this._DimensionAttributeID = default(int);
					}
					this.SendPropertyChanged("DimensionAttribute");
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
			// The event is raised only when a handler is attached.
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
