/*
 * Maps one row of dbo.ArticleDimension for LINQ to SQL, linking an Article to a Dimension and
 * giving the pair a one-byte ExibitionOrder. Setters ignore assignments of the current value. For
 * other values they call the Changing hook, raise PropertyChanging, write the field, then raise
 * PropertyChanged and call the Changed hook. The ArticleID and DimensionID columns mirror the
 * Article and Dimension references. Setting a reference updates its key and the ArticleDimensions
 * collection of both the old and the new parent. Setting a key directly is allowed only while its
 * reference is still unloaded and unassigned.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ArticleDimension")]
	public partial class ArticleDimension : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Static and shared by all instances, so raising PropertyChanging allocates nothing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _ArticleID;
		
		private int _DimensionID;
		
		private byte _ExibitionOrder;
		
		/// <summary>
		/// default(EntityRef) holds no entity and reports HasLoadedOrAssignedValue as false until
		/// the association is loaded or the Article setter runs.
		/// </summary>
		private EntityRef<Article> _Article;
		
		private EntityRef<Dimension> _Dimension;
		
	#region Extensibility Method Definitions
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnArticleIDChanging(int value);
	partial void OnArticleIDChanged();
	partial void OnDimensionIDChanging(int value);
	partial void OnDimensionIDChanged();
	partial void OnExibitionOrderChanging(byte value);
	partial void OnExibitionOrderChanged();
	#endregion
		
		public ArticleDimension()
		{
			// The EntityRefs are reset before OnCreated, so the hook sees both references
			// unloaded.
			this._Article = default(EntityRef<Article>);
			this._Dimension = default(EntityRef<Dimension>);
			OnCreated();
		}
		
		/// <summary>
		/// Database-generated primary key; the value is synced back only on insert.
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
					// Throws ForeignKeyReferenceAlreadyHasValueException rather than let the key
					// drift from a known Article; only the reference setter may change it then.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DimensionID", DbType="Int NOT NULL")]
		public int DimensionID
		{
			get
			{
				return this._DimensionID;
			}
			set
			{
				if ((this._DimensionID != value))
				{
					if (this._Dimension.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnDimensionIDChanging(value);
					this.SendPropertyChanging();
					this._DimensionID = value;
					this.SendPropertyChanged("DimensionID");
					this.OnDimensionIDChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt maps to byte, so the order ranges from 0 to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExibitionOrder", DbType="TinyInt NOT NULL")]
		public byte ExibitionOrder
		{
			get
			{
				return this._ExibitionOrder;
			}
			set
			{
				if ((this._ExibitionOrder != value))
				{
					this.OnExibitionOrderChanging(value);
					this.SendPropertyChanging();
					this._ExibitionOrder = value;
					this.SendPropertyChanged("ExibitionOrder");
					this.OnExibitionOrderChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleDimension", Storage="_Article", ThisKey="ArticleID", OtherKey="ID", IsForeignKey=true)]
		public Article Article
		{
			get
			{
				return this._Article.Entity;
			}
			set
			{
				Article previousValue = this._Article.Entity;
				// Runs when the entity differs, or when the reference has never been loaded or
				// assigned, so even null can be recorded as an explicit assignment.
				if (((previousValue != value) 
							|| (this._Article.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The old parent's reference is nulled first, then this row is taken out
						// of that parent's ArticleDimensions.
						this._Article.Entity = null;
						previousValue.ArticleDimensions.Remove(this);
					}
					this._Article.Entity = value;
					if ((value != null))
					{
						value.ArticleDimensions.Add(this);
						// The key is written to the field, not through ArticleID, whose setter
						// would throw now that the reference is assigned; e.g. a Dimension or
						// Article with ID 3 yields 3 here.
						this._ArticleID = value.ID;
					}
					else
					{
						// Detaching leaves the key at 0.
						this._ArticleID = default(int);
					}
					this.SendPropertyChanged("Article");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Dimension_ArticleDimension", Storage="_Dimension", ThisKey="DimensionID", OtherKey="ID", IsForeignKey=true)]
		public Dimension Dimension
		{
			get
			{
				return this._Dimension.Entity;
			}
			set
			{
				Dimension previousValue = this._Dimension.Entity;
				// Mirrors the Article setter for the Dimension side, keeping DimensionID and
				// Dimension.ArticleDimensions consistent.
				if (((previousValue != value) 
							|| (this._Dimension.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Dimension.Entity = null;
						previousValue.ArticleDimensions.Remove(this);
					}
					this._Dimension.Entity = value;
					if ((value != null))
					{
						value.ArticleDimensions.Add(this);
						this._DimensionID = value.ID;
					}
					else
					{
						this._DimensionID = default(int);
					}
					this.SendPropertyChanged("Dimension");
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
			// Unlike PropertyChanging, each PropertyChanged raise names the property that changed.
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
