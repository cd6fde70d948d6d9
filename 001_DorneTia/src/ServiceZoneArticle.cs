/*
 * Maps three database tables to LINQ to SQL entity classes. ServiceZoneArticle links a service
 * zone to an article, with optional preparation center, category, subcategory and POS button
 * placement. The other two classes link a service zone to a tax fee rate and to named hour/minute
 * ranges. Each column setter skips equal values; otherwise it raises PropertyChanging, stores the
 * field, then raises PropertyChanged with the property name, so a listener sees only real changes.
 * Each foreign-key ID shares state with an EntityRef: once the reference is loaded or assigned,
 * the ID can only change through the reference setter, which also moves this object between the
 * old and new parent's child collection.
 */
#pragma warning disable 1591

namespace DorneTia
{
	using System.Data.Linq.Mapping;
	using System.Data.Linq;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ServiceZoneArticle")]
	public partial class ServiceZoneArticle : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is used for every PropertyChanging
		/// event, so listeners to that event cannot tell which property is about to change, only
		/// that the object is.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _ServiceZoneID;
		
		private int _ArticleID;
		
		/// <summary>
		/// Backing field for the rowversion column; the database writes it and the client only
		/// reads it back.
		/// </summary>
		private System.Data.Linq.Binary _DBTimeStampt;
		
		private System.Nullable<int> _PreparationCenterID;
		
		private System.Nullable<int> _CategoryID;
		
		private System.Nullable<byte> _Type;
		
		private System.Nullable<byte> _POSCustomButtonTemplate;
		
		private System.Nullable<int> _POSCustomButtonGridCoordX;
		
		private System.Nullable<int> _POSCustomButtonGridCoordY;
		
		private System.Nullable<int> _POSCustomButtonGridWidth;
		
		private System.Nullable<int> _POSCustomButtonGridHeigth;
		
		private System.Nullable<int> _SubCategoryID;
		
		/// <summary>
		/// Each EntityRef holds the loaded or assigned parent object for one foreign-key ID field
		/// below; its HasLoadedOrAssignedValue flag decides whether that ID may still be set
		/// directly.
		/// </summary>
		private EntityRef<Article> _Article;
		
		private EntityRef<Category> _Category;
		
		private EntityRef<PreparationCenter> _PreparationCenter;
		
		private EntityRef<ServiceZone> _ServiceZone;
		
		private EntityRef<SubCategory> _SubCategory;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Partial method hooks: if no other part of this partial class implements one, the C# compiler
    /// removes both the declaration and every call to it, so the setters below cost nothing extra.
    /// </summary>
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnServiceZoneIDChanging(int value);
    partial void OnServiceZoneIDChanged();
    partial void OnArticleIDChanging(int value);
    partial void OnArticleIDChanged();
    partial void OnDBTimeStamptChanging(System.Data.Linq.Binary value);
    partial void OnDBTimeStamptChanged();
    partial void OnPreparationCenterIDChanging(int? value);
    partial void OnPreparationCenterIDChanged();
    partial void OnCategoryIDChanging(int? value);
    partial void OnCategoryIDChanged();
    partial void OnTypeChanging(byte? value);
    partial void OnTypeChanged();
    partial void OnPOSCustomButtonTemplateChanging(byte? value);
    partial void OnPOSCustomButtonTemplateChanged();
    partial void OnPOSCustomButtonGridCoordXChanging(int? value);
    partial void OnPOSCustomButtonGridCoordXChanged();
    partial void OnPOSCustomButtonGridCoordYChanging(int? value);
    partial void OnPOSCustomButtonGridCoordYChanged();
    partial void OnPOSCustomButtonGridWidthChanging(int? value);
    partial void OnPOSCustomButtonGridWidthChanged();
    partial void OnPOSCustomButtonGridHeigthChanging(int? value);
    partial void OnPOSCustomButtonGridHeigthChanged();
    partial void OnSubCategoryIDChanging(int? value);
    partial void OnSubCategoryIDChanged();
    #endregion
		
		/// <summary>
		/// Resetting each EntityRef to its default leaves it with no entity and
		/// HasLoadedOrAssignedValue false, so the ID setters are free to change the keys until a
		/// parent is loaded or assigned.
		/// </summary>
		public ServiceZoneArticle()
		{
			this._Article = default(EntityRef<Article>);
			this._Category = default(EntityRef<Category>);
			this._PreparationCenter = default(EntityRef<PreparationCenter>);
			this._ServiceZone = default(EntityRef<ServiceZone>);
			this._SubCategory = default(EntityRef<SubCategory>);
			// Runs last, after all fields are initialised, so an implementation may rely on the
			// references being empty.
			OnCreated();
		}
		
		/// <summary>
		/// The key is an identity column: AutoSync.OnInsert reads the database-generated value back
		/// into _ID after an insert, and UpdateCheck.Never keeps it out of update concurrency
		/// checks.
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
				// The equality test comes first, so assigning the current value raises no events
				// and calls no hooks.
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
		
		/// <summary>
		/// All mapped columns of this class use UpdateCheck.Never; with a version column present,
		/// concurrency is checked through DBTimeStampt rather than by comparing each old value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ServiceZoneID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int ServiceZoneID
		{
			get
			{
				return this._ServiceZoneID;
			}
			set
			{
				if ((this._ServiceZoneID != value))
				{
					// Once ServiceZone has been loaded or assigned, the ID can only change through
					// the ServiceZone setter. Example: with ServiceZoneID 3 and ServiceZone
					// loaded, setting 3 again returns quietly at the equality check, but setting 4
					// throws.
					if (this._ServiceZone.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnServiceZoneIDChanging(value);
					this.SendPropertyChanging();
					this._ServiceZoneID = value;
					this.SendPropertyChanged("ServiceZoneID");
					this.OnServiceZoneIDChanged();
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
		
		/// <summary>
		/// IsVersion marks the row version used for optimistic concurrency; AutoSync.Always
		/// refreshes it from the database after both inserts and updates, so a value set here is
		/// overwritten on the next submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DBTimeStampt", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary DBTimeStampt
		{
			get
			{
				return this._DBTimeStampt;
			}
			set
			{
				if ((this._DBTimeStampt != value))
				{
					this.OnDBTimeStamptChanging(value);
					this.SendPropertyChanging();
					this._DBTimeStampt = value;
					this.SendPropertyChanged("DBTimeStampt");
					this.OnDBTimeStamptChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable key: null means no preparation center. The lifted != treats two nulls as equal,
		/// so setting null over null raises nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PreparationCenterID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public int? PreparationCenterID
		{
			get
			{
				return this._PreparationCenterID;
			}
			set
			{
				// Same rule as ServiceZoneID: once the PreparationCenter reference is loaded or
				// assigned, a different ID throws, and it must be changed through the reference
				// instead.
				if ((this._PreparationCenterID != value))
				{
					if (this._PreparationCenter.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnPreparationCenterIDChanging(value);
					this.SendPropertyChanging();
					this._PreparationCenterID = value;
					this.SendPropertyChanged("PreparationCenterID");
					this.OnPreparationCenterIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CategoryID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public int? CategoryID
		{
			get
			{
				return this._CategoryID;
			}
			set
			{
				if ((this._CategoryID != value))
				{
					if (this._Category.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnCategoryIDChanging(value);
					this.SendPropertyChanging();
					this._CategoryID = value;
					this.SendPropertyChanged("CategoryID");
					this.OnCategoryIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Plain nullable TinyInt with no associated reference, so the setter has no foreign-key
		/// guard and accepts any byte or null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public byte? Type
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSCustomButtonTemplate", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public byte? POSCustomButtonTemplate
		{
			get
			{
				return this._POSCustomButtonTemplate;
			}
			set
			{
				if ((this._POSCustomButtonTemplate != value))
				{
					this.OnPOSCustomButtonTemplateChanging(value);
					this.SendPropertyChanging();
					this._POSCustomButtonTemplate = value;
					this.SendPropertyChanged("POSCustomButtonTemplate");
					this.OnPOSCustomButtonTemplateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSCustomButtonGridCoordX", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public int? POSCustomButtonGridCoordX
		{
			get
			{
				return this._POSCustomButtonGridCoordX;
			}
			set
			{
				if ((this._POSCustomButtonGridCoordX != value))
				{
					this.OnPOSCustomButtonGridCoordXChanging(value);
					this.SendPropertyChanging();
					this._POSCustomButtonGridCoordX = value;
					this.SendPropertyChanged("POSCustomButtonGridCoordX");
					this.OnPOSCustomButtonGridCoordXChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSCustomButtonGridCoordY", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public int? POSCustomButtonGridCoordY
		{
			get
			{
				return this._POSCustomButtonGridCoordY;
			}
			set
			{
				if ((this._POSCustomButtonGridCoordY != value))
				{
					this.OnPOSCustomButtonGridCoordYChanging(value);
					this.SendPropertyChanging();
					this._POSCustomButtonGridCoordY = value;
					this.SendPropertyChanged("POSCustomButtonGridCoordY");
					this.OnPOSCustomButtonGridCoordYChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSCustomButtonGridWidth", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public int? POSCustomButtonGridWidth
		{
			get
			{
				return this._POSCustomButtonGridWidth;
			}
			set
			{
				if ((this._POSCustomButtonGridWidth != value))
				{
					this.OnPOSCustomButtonGridWidthChanging(value);
					this.SendPropertyChanging();
					this._POSCustomButtonGridWidth = value;
					this.SendPropertyChanged("POSCustomButtonGridWidth");
					this.OnPOSCustomButtonGridWidthChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSCustomButtonGridHeigth", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public int? POSCustomButtonGridHeigth
		{
			get
			{
				return this._POSCustomButtonGridHeigth;
			}
			set
			{
				if ((this._POSCustomButtonGridHeigth != value))
				{
					this.OnPOSCustomButtonGridHeigthChanging(value);
					this.SendPropertyChanging();
					this._POSCustomButtonGridHeigth = value;
					this.SendPropertyChanged("POSCustomButtonGridHeigth");
					this.OnPOSCustomButtonGridHeigthChanged();
				}
			}
		}
		
		/// <summary>
		/// SubCategoryID follows the same guarded pattern as CategoryID and is kept in step by the
		/// SubCategory setter below.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubCategoryID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public int? SubCategoryID
		{
			get
			{
				return this._SubCategoryID;
			}
			set
			{
				if ((this._SubCategoryID != value))
				{
					if (this._SubCategory.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnSubCategoryIDChanging(value);
					this.SendPropertyChanging();
					this._SubCategoryID = value;
					this.SendPropertyChanged("SubCategoryID");
					this.OnSubCategoryIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Associates ArticleID with Article.ID. The getter returns the EntityRef's entity, so it
		/// may load the parent from the database on first access.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ServiceZoneArticle", Storage="_Article", ThisKey="ArticleID", OtherKey="ID", IsForeignKey=true)]
		public Article Article
		{
			get
			{
				return this._Article.Entity;
			}
			set
			{
				Article previousValue = this._Article.Entity;
				// The second test lets a first assignment go through even when it equals the
				// current entity, including null. It marks the reference as assigned, after which
				// the ArticleID setter refuses different values.
				if (((previousValue != value) 
							|| (this._Article.HasLoadedOrAssignedValue == false)))
				{
					// A single PropertyChanging is raised before any state moves, so a listener
					// sees the old Article and old ArticleID together.
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this object is removed from the old
						// parent's collection. Any call back into this setter during that removal
						// then finds null as the current value and does not try to remove again.
						this._Article.Entity = null;
						previousValue.ServiceZoneArticles.Remove(this);
					}
					this._Article.Entity = value;
					if ((value != null))
					{
						value.ServiceZoneArticles.Add(this);
						// The backing field is written directly because the ArticleID setter would
						// throw now that _Article has an assigned value. Example: assigning an
						// Article whose ID is 7 stores 7 here, and no ArticleID change event is
						// raised.
						this._ArticleID = value.ID;
					}
					else
					{
						// Clearing the Article sets the key to 0, the int default, because this
						// column is not nullable.
						this._ArticleID = default(int);
					}
					this.SendPropertyChanged("Article");
				}
			}
		}
		
		/// <summary>
		/// DeleteRule CASCADE is only recorded for the database schema; it takes no action in this
		/// setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Category_ServiceZoneArticle", Storage="_Category", ThisKey="CategoryID", OtherKey="ID", IsForeignKey=true, DeleteRule="CASCADE")]
		public Category Category
		{
			get
			{
				return this._Category.Entity;
			}
			set
			{
				Category previousValue = this._Category.Entity;
				if (((previousValue != value) 
							|| (this._Category.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Category.Entity = null;
						previousValue.ServiceZoneArticles.Remove(this);
					}
					this._Category.Entity = value;
					if ((value != null))
					{
						value.ServiceZoneArticles.Add(this);
						this._CategoryID = value.ID;
					}
					else
					{
						this._CategoryID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Category");
				}
			}
		}
		
		/// <summary>
		/// Same reference-setter pattern as Article, except that clearing the parent resets the
		/// nullable key to null rather than 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PreparationCenter_ServiceZoneArticle", Storage="_PreparationCenter", ThisKey="PreparationCenterID", OtherKey="ID", IsForeignKey=true, DeleteRule="CASCADE")]
		public PreparationCenter PreparationCenter
		{
			get
			{
				return this._PreparationCenter.Entity;
			}
			set
			{
				PreparationCenter previousValue = this._PreparationCenter.Entity;
				if (((previousValue != value) 
							|| (this._PreparationCenter.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PreparationCenter.Entity = null;
						previousValue.ServiceZoneArticles.Remove(this);
					}
					this._PreparationCenter.Entity = value;
					if ((value != null))
					{
						value.ServiceZoneArticles.Add(this);
						this._PreparationCenterID = value.ID;
					}
					else
					{
						this._PreparationCenterID = default(Nullable<int>);
					}
					this.SendPropertyChanged("PreparationCenter");
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull makes LINQ to SQL delete this row on submit when ServiceZone is set to
		/// null, instead of trying to save a zone-less row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ServiceZone_ServiceZoneArticle", Storage="_ServiceZone", ThisKey="ServiceZoneID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public ServiceZone ServiceZone
		{
			get
			{
				return this._ServiceZone.Entity;
			}
			set
			{
				ServiceZone previousValue = this._ServiceZone.Entity;
				if (((previousValue != value) 
							|| (this._ServiceZone.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ServiceZone.Entity = null;
						previousValue.ServiceZoneArticles.Remove(this);
					}
					this._ServiceZone.Entity = value;
					if ((value != null))
					{
						value.ServiceZoneArticles.Add(this);
						this._ServiceZoneID = value.ID;
					}
					else
					{
						// Clearing sets ServiceZoneID to 0; with DeleteOnNull this row is
						// scheduled for deletion rather than updated.
						this._ServiceZoneID = default(int);
					}
					this.SendPropertyChanged("ServiceZone");
				}
			}
		}
		
		/// <summary>
		/// SubCategory has no DeleteRule here, unlike Category and PreparationCenter; otherwise the
		/// setter keeps SubCategoryID and the parent's collection in step the same way.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SubCategory_ServiceZoneArticle", Storage="_SubCategory", ThisKey="SubCategoryID", OtherKey="ID", IsForeignKey=true)]
		public SubCategory SubCategory
		{
			get
			{
				return this._SubCategory.Entity;
			}
			set
			{
				SubCategory previousValue = this._SubCategory.Entity;
				if (((previousValue != value) 
							|| (this._SubCategory.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SubCategory.Entity = null;
						previousValue.ServiceZoneArticles.Remove(this);
					}
					this._SubCategory.Entity = value;
					if ((value != null))
					{
						value.ServiceZoneArticles.Add(this);
						this._SubCategoryID = value.ID;
					}
					else
					{
						this._SubCategoryID = default(Nullable<int>);
					}
					this.SendPropertyChanged("SubCategory");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises the event with the shared empty-name args; it does nothing when no handler is
		/// attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates new args carrying the property name, which for reference setters is the
		/// reference name and not the ID name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <summary>
	/// Maps a pairing of one service zone with one tax fee rate. Unlike ServiceZoneArticle, it has
	/// no partial hooks and no version column.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ServiceZoneHandlingShippingTaxRate")]
	public class ServiceZoneHandlingShippingTaxRate : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Same shared empty-name args as in ServiceZoneArticle; every PropertyChanging from this
		/// class carries no property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _TaxFeeRateID;
		
		private int _ServiceZoneID;

		private EntityRef<ServiceZone> _ServiceZone;

		private EntityRef<TaxFeeRate> _TaxFeeRate;

		/// <summary>
		/// No OnCreated hook is called; the references start empty, so both ID setters may change
		/// the keys until a parent is attached.
		/// </summary>
		public ServiceZoneHandlingShippingTaxRate()
		{
			this._ServiceZone = default(EntityRef<ServiceZone>);
			this._TaxFeeRate = default(EntityRef<TaxFeeRate>);
		}
		
		/// <summary>
		/// Without UpdateCheck.Never or a version column, the non-key columns of this class keep
		/// the default UpdateCheck, so an update compares their original values in the database.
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
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		/// <summary>
		/// Foreign key to TaxFeeRate.ID, guarded the same way as ServiceZoneID.
		/// </summary>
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
					// Different values throw once the TaxFeeRate reference is loaded or assigned;
					// equal values return earlier at the equality check.
					if (this._TaxFeeRate.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TaxFeeRateID = value;
					this.SendPropertyChanged("TaxFeeRateID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ServiceZoneID", DbType="Int NOT NULL")]
		public int ServiceZoneID
		{
			get
			{
				return this._ServiceZoneID;
			}
			set
			{
				if ((this._ServiceZoneID != value))
				{
					if (this._ServiceZone.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ServiceZoneID = value;
					this.SendPropertyChanged("ServiceZoneID");
				}
			}
		}
		
		/// <summary>
		/// Keeps ServiceZoneID and the zone's ServiceZoneHandlingShippingTaxRates collection
		/// consistent. Without DeleteOnNull, clearing the zone sets the key to 0 and does not mark
		/// the row for deletion.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ServiceZone_ServiceZoneHandlingShippingTaxRate", Storage="_ServiceZone", ThisKey="ServiceZoneID", OtherKey="ID", IsForeignKey=true)]
		public ServiceZone ServiceZone
		{
			get
			{
				return this._ServiceZone.Entity;
			}
			set
			{
				ServiceZone previousValue = this._ServiceZone.Entity;
				if (((previousValue != value) 
							|| (this._ServiceZone.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before removal from the old zone's collection,
						// for the same re-entry reason as in ServiceZoneArticle.
						this._ServiceZone.Entity = null;
						previousValue.ServiceZoneHandlingShippingTaxRates.Remove(this);
					}
					this._ServiceZone.Entity = value;
					if ((value != null))
					{
						value.ServiceZoneHandlingShippingTaxRates.Add(this);
						this._ServiceZoneID = value.ID;
					}
					else
					{
						this._ServiceZoneID = default(int);
					}
					this.SendPropertyChanged("ServiceZone");
				}
			}
		}
		
		/// <summary>
		/// Same pattern for the tax rate side: the row is moved between TaxFeeRate collections and
		/// TaxFeeRateID is copied from the new rate.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxFeeRate_ServiceZoneHandlingShippingTaxRate", Storage="_TaxFeeRate", ThisKey="TaxFeeRateID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.ServiceZoneHandlingShippingTaxRates.Remove(this);
					}
					this._TaxFeeRate.Entity = value;
					if ((value != null))
					{
						value.ServiceZoneHandlingShippingTaxRates.Add(this);
						this._TaxFeeRateID = value.ID;
					}
					else
					{
						// The key falls back to 0 because TaxFeeRateID is a non-null int column.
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

	/// <summary>
	/// Maps a named time window for a service zone as separate hour and minute bytes. The setters
	/// accept any byte values and do not check order between the From and To parts.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ServiceZoneMealSchedule")]
	public class ServiceZoneMealSchedule : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _ServiceZoneID;
		
		private string _Designation;
		
		/// <summary>
		/// Hours and minutes are stored as TinyInt, so each field holds 0 to 255 and no setter
		/// narrows that range. For example, FromHour 25 is stored as is.
		/// </summary>
		private byte _FromHour;
		
		private byte _ToHour;
		
		private byte _FromMinute;
		
		private byte _ToMinute;

		private EntityRef<ServiceZone> _ServiceZone;
		
		public ServiceZoneMealSchedule()
		{
			this._ServiceZone = default(EntityRef<ServiceZone>);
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
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ServiceZoneID", DbType="Int NOT NULL")]
		public int ServiceZoneID
		{
			get
			{
				return this._ServiceZoneID;
			}
			set
			{
				if ((this._ServiceZoneID != value))
				{
					if (this._ServiceZone.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ServiceZoneID = value;
					this.SendPropertyChanged("ServiceZoneID");
				}
			}
		}
		
		/// <summary>
		/// Designation may not be null in the database (CanBeNull false, NVarChar(50)), but the
		/// setter neither rejects null nor limits the length; string != compares by value, so
		/// assigning an equal string raises no events.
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
					this.SendPropertyChanging();
					this._Designation = value;
					this.SendPropertyChanged("Designation");
				}
			}
		}
		
		/// <summary>
		/// FromHour pairs with FromMinute to give the start of the window. For example, 12 and 30
		/// mean 12:30 if read as a clock time.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FromHour", DbType="TinyInt NOT NULL")]
		public byte FromHour
		{
			get
			{
				return this._FromHour;
			}
			set
			{
				if ((this._FromHour != value))
				{
					this.SendPropertyChanging();
					this._FromHour = value;
					this.SendPropertyChanged("FromHour");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ToHour", DbType="TinyInt NOT NULL")]
		public byte ToHour
		{
			get
			{
				return this._ToHour;
			}
			set
			{
				if ((this._ToHour != value))
				{
					this.SendPropertyChanging();
					this._ToHour = value;
					this.SendPropertyChanged("ToHour");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FromMinute", DbType="TinyInt NOT NULL")]
		public byte FromMinute
		{
			get
			{
				return this._FromMinute;
			}
			set
			{
				if ((this._FromMinute != value))
				{
					this.SendPropertyChanging();
					this._FromMinute = value;
					this.SendPropertyChanged("FromMinute");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ToMinute", DbType="TinyInt NOT NULL")]
		public byte ToMinute
		{
			get
			{
				return this._ToMinute;
			}
			set
			{
				if ((this._ToMinute != value))
				{
					this.SendPropertyChanging();
					this._ToMinute = value;
					this.SendPropertyChanged("ToMinute");
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull plus CASCADE: setting ServiceZone to null schedules this schedule row for
		/// deletion on submit, matching the rule that a schedule cannot outlive its zone.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ServiceZone_ServiceZoneMealSchedule", Storage="_ServiceZone", ThisKey="ServiceZoneID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public ServiceZone ServiceZone
		{
			get
			{
				return this._ServiceZone.Entity;
			}
			set
			{
				ServiceZone previousValue = this._ServiceZone.Entity;
				if (((previousValue != value) 
							|| (this._ServiceZone.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ServiceZone.Entity = null;
						previousValue.ServiceZoneMealSchedules.Remove(this);
					}
					this._ServiceZone.Entity = value;
					if ((value != null))
					{
						value.ServiceZoneMealSchedules.Add(this);
						this._ServiceZoneID = value.ID;
					}
					else
					{
						// Clearing resets the key to 0; because of DeleteOnNull, the row is
						// deleted on submit rather than saved with that key.
						this._ServiceZoneID = default(int);
					}
					this.SendPropertyChanged("ServiceZone");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Like the other classes, the changing event uses the shared empty-name args and is
		/// skipped when nothing is subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raised after the field is stored, so handlers already read the new value through the
		/// getter.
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
