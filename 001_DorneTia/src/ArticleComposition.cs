/*
 * Maps one row of dbo.ArticleComposition to an object LINQ to SQL can track. The row links an
 * Article to a component Article with quantities, a sort position, a print flag and an optional
 * Warehouse and Unit. Two references point at Article: Article through ArticleID and Article1
 * through ArticleComponentID, each mirrored in its own Article-side collection,
 * ArticleCompositions and ArticleCompositions1. Every reference setter keeps its key field in
 * step, and every key setter refuses a new number once its reference is loaded or assigned.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ArticleComposition")]
	public partial class ArticleComposition : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared args with an empty property name, used for every PropertyChanging raised here.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _ArticleID;
		
		private int _ArticleComponentID;
		
		private System.Nullable<int> _WarehouseID;
		
		private System.Nullable<int> _UnitID;
		
		private double _Quantity;
		
		private double _QuantityX;
		
		private double _QuantityY;
		
		private double _QuantityZ;
		
		private int _SortOrder;
		
		private bool _Print;
		
		/// <summary>
		/// _Article follows ArticleID and _Article1 follows ArticleComponentID. Each guard and
		/// setter pairs one specific key with one specific reference, so the two must not be
		/// swapped.
		/// </summary>
		private EntityRef<Article> _Article;
		
		private EntityRef<Article> _Article1;
		
		private EntityRef<Warehouse> _Warehouse;
		
		private EntityRef<Unit> _Unit;
		
	#region Extensibility Method Definitions
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnArticleIDChanging(int value);
	partial void OnArticleIDChanged();
	partial void OnArticleComponentIDChanging(int value);
	partial void OnArticleComponentIDChanged();
	partial void OnWarehouseIDChanging(System.Nullable<int> value);
	partial void OnWarehouseIDChanged();
	partial void OnUnitIDChanging(System.Nullable<int> value);
	partial void OnUnitIDChanged();
	partial void OnQuantityChanging(double value);
	partial void OnQuantityChanged();
	partial void OnQuantityXChanging(double value);
	partial void OnQuantityXChanged();
	partial void OnQuantityYChanging(double value);
	partial void OnQuantityYChanged();
	partial void OnQuantityZChanging(double value);
	partial void OnQuantityZChanged();
	partial void OnSortOrderChanging(int value);
	partial void OnSortOrderChanged();
	partial void OnPrintChanging(bool value);
	partial void OnPrintChanged();
	#endregion
		
		/// <summary>
		/// All four references start neither loaded nor assigned, which is what lets the key
		/// setters accept plain numbers on a new object.
		/// </summary>
		public ArticleComposition()
		{
			this._Article = default(EntityRef<Article>);
			this._Article1 = default(EntityRef<Article>);
			this._Warehouse = default(EntityRef<Warehouse>);
			this._Unit = default(EntityRef<Unit>);
			OnCreated();
		}
		
		/// <summary>
		/// Identity key; AutoSync.OnInsert copies the value the database generates back after an
		/// insert.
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
					// Checks _Article, not _Article1, because ArticleID is tied to the Article
					// reference only.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleComponentID", DbType="Int NOT NULL")]
		public int ArticleComponentID
		{
			get
			{
				return this._ArticleComponentID;
			}
			set
			{
				if ((this._ArticleComponentID != value))
				{
					// ArticleComponentID is guarded by _Article1; once Article1 is loaded or
					// assigned, change the key through Article1.
					if (this._Article1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnArticleComponentIDChanging(value);
					this.SendPropertyChanging();
					this._ArticleComponentID = value;
					this.SendPropertyChanged("ArticleComponentID");
					this.OnArticleComponentIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable key: null means no warehouse, and the lifted != treats null against null as no
		/// change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarehouseID", DbType="Int")]
		public System.Nullable<int> WarehouseID
		{
			get
			{
				return this._WarehouseID;
			}
			set
			{
				if ((this._WarehouseID != value))
				{
					if (this._Warehouse.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnWarehouseIDChanging(value);
					this.SendPropertyChanging();
					this._WarehouseID = value;
					this.SendPropertyChanged("WarehouseID");
					this.OnWarehouseIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Guarded by _Unit in the same way; unlike ArticleID, null is a valid value here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitID", DbType="Int")]
		public System.Nullable<int> UnitID
		{
			get
			{
				return this._UnitID;
			}
			set
			{
				if ((this._UnitID != value))
				{
					if (this._Unit.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnUnitIDChanging(value);
					this.SendPropertyChanging();
					this._UnitID = value;
					this.SendPropertyChanged("UnitID");
					this.OnUnitIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Double comparison is exact. Changing 1.0 to 1.0000000001 counts as a change and raises
		/// events, and NaN counts as a change every time it is assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity", DbType="Float NOT NULL")]
		public double Quantity
		{
			get
			{
				return this._Quantity;
			}
			set
			{
				if ((this._Quantity != value))
				{
					this.OnQuantityChanging(value);
					this.SendPropertyChanging();
					this._Quantity = value;
					this.SendPropertyChanged("Quantity");
					this.OnQuantityChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityX", DbType="Float NOT NULL")]
		public double QuantityX
		{
			get
			{
				return this._QuantityX;
			}
			set
			{
				if ((this._QuantityX != value))
				{
					this.OnQuantityXChanging(value);
					this.SendPropertyChanging();
					this._QuantityX = value;
					this.SendPropertyChanged("QuantityX");
					this.OnQuantityXChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityY", DbType="Float NOT NULL")]
		public double QuantityY
		{
			get
			{
				return this._QuantityY;
			}
			set
			{
				if ((this._QuantityY != value))
				{
					this.OnQuantityYChanging(value);
					this.SendPropertyChanging();
					this._QuantityY = value;
					this.SendPropertyChanged("QuantityY");
					this.OnQuantityYChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityZ", DbType="Float NOT NULL")]
		public double QuantityZ
		{
			get
			{
				return this._QuantityZ;
			}
			set
			{
				if ((this._QuantityZ != value))
				{
					this.OnQuantityZChanging(value);
					this.SendPropertyChanging();
					this._QuantityZ = value;
					this.SendPropertyChanged("QuantityZ");
					this.OnQuantityZChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SortOrder", DbType="Int NOT NULL")]
		public int SortOrder
		{
			get
			{
				return this._SortOrder;
			}
			set
			{
				if ((this._SortOrder != value))
				{
					this.OnSortOrderChanging(value);
					this.SendPropertyChanging();
					this._SortOrder = value;
					this.SendPropertyChanged("SortOrder");
					this.OnSortOrderChanged();
				}
			}
		}
		
		/// <summary>
		/// Name="[Print]" brackets the column name because PRINT is a reserved word in T-SQL; the
		/// property name stays Print.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Print]", Storage="_Print", DbType="Bit NOT NULL")]
		public bool Print
		{
			get
			{
				return this._Print;
			}
			set
			{
				if ((this._Print != value))
				{
					this.OnPrintChanging(value);
					this.SendPropertyChanging();
					this._Print = value;
					this.SendPropertyChanged("Print");
					this.OnPrintChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleComposition", Storage="_Article", ThisKey="ArticleID", OtherKey="ID", IsForeignKey=true)]
		public Article Article
		{
			get
			{
				return this._Article.Entity;
			}
			set
			{
				Article previousValue = this._Article.Entity;
				// Proceeds on a real change or on the first assignment, so even assigning null
				// marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._Article.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing Entity before Remove means a callback that sets this Article
						// back to null during the removal finds nothing left to change.
						this._Article.Entity = null;
						previousValue.ArticleCompositions.Remove(this);
					}
					this._Article.Entity = value;
					if ((value != null))
					{
						value.ArticleCompositions.Add(this);
						// Writing the field bypasses the ArticleID guard, which would now throw.
						// The key takes the new Article's ID, e.g. 15 for an Article whose ID is
						// 15.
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
		
		/// <summary>
		/// Second link to the Article table, over ArticleComponentID. It mirrors into
		/// ArticleCompositions1, so an Article's two lists of composition rows stay apart.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleComposition1", Storage="_Article1", ThisKey="ArticleComponentID", OtherKey="ID", IsForeignKey=true)]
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
						// Removes from ArticleCompositions1, the collection paired with this
						// reference, not from ArticleCompositions.
						previousValue.ArticleCompositions1.Remove(this);
					}
					this._Article1.Entity = value;
					if ((value != null))
					{
						value.ArticleCompositions1.Add(this);
						this._ArticleComponentID = value.ID;
					}
					else
					{
						// Clearing the component reference sets ArticleComponentID to 0, not null,
						// because the key is a plain int.
						this._ArticleComponentID = default(int);
					}
					this.SendPropertyChanged("Article1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Warehouse_ArticleComposition", Storage="_Warehouse", ThisKey="WarehouseID", OtherKey="ID", IsForeignKey=true)]
		public Warehouse Warehouse
		{
			get
			{
				return this._Warehouse.Entity;
			}
			set
			{
				Warehouse previousValue = this._Warehouse.Entity;
				if (((previousValue != value) 
							|| (this._Warehouse.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Warehouse.Entity = null;
						previousValue.ArticleCompositions.Remove(this);
					}
					this._Warehouse.Entity = value;
					if ((value != null))
					{
						value.ArticleCompositions.Add(this);
						this._WarehouseID = value.ID;
					}
					else
					{
						// For this nullable key, clearing Warehouse sets WarehouseID to null
						// rather than 0.
						this._WarehouseID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Warehouse");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Unit_ArticleComposition", Storage="_Unit", ThisKey="UnitID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.ArticleCompositions.Remove(this);
					}
					this._Unit.Entity = value;
					if ((value != null))
					{
						value.ArticleCompositions.Add(this);
						// The Nullable<int> key takes value.ID directly, e.g. a Unit with ID 3
						// gives UnitID 3; clearing Unit below leaves UnitID null.
						this._UnitID = value.ID;
					}
					else
					{
						this._UnitID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Unit");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Skips raising when nobody listens; listeners always receive the empty-name args.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Each PropertyChanged gets its own args with the property name, e.g. "Article1" after the
		/// component reference changes.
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
