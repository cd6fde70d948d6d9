/*
 * Maps one row of dbo.MenuArticle through LINQ to SQL: it places an article on a menu, optionally
 * inside a menu article group, with an optional day-of-week byte and a sort position. Scalar
 * setters follow one sequence: skip equal values, call the partial OnXChanging hook, raise
 * PropertyChanging, write the field, raise PropertyChanged, then call OnXChanged. Each foreign key
 * exists twice, as an int field and as an EntityRef. Once a reference is loaded or assigned, the
 * key can only change through the reference setter, which copies the related entity's ID into the
 * key field. The Menu and MenuArticleGroup setters also keep the related side's MenuArticles set
 * up to date.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MenuArticle")]
	public partial class MenuArticle : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance is reused for every PropertyChanging notification, so no arguments
		/// object is allocated per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		/// <summary>
		/// Holds the foreign key to the menu. It stays in step with _Menu: the Menu setter
		/// overwrites it, and the MenuID setter refuses to change it once _Menu holds a value.
		/// </summary>
		private int _MenuID;
		
		/// <summary>
		/// Nullable to match the nullable Int column, so an article need not belong to any group.
		/// </summary>
		private System.Nullable<int> _MenuArticleGroupID;
		
		private int _ArticleID;
		
		/// <summary>
		/// Lifted nullable comparison in the setter treats null and 0 as different values, so both
		/// can be stored and told apart.
		/// </summary>
		private System.Nullable<byte> _DayOfWeek;
		
		private byte _SortOrder;
		
		/// <summary>
		/// EntityRef holds the related Menu. LINQ to SQL can fill it on first access, and
		/// HasLoadedOrAssignedValue tells whether it has been loaded or set.
		/// </summary>
		private EntityRef<Menu> _Menu;
		
		private EntityRef<MenuArticleGroup> _MenuArticleGroup;
		
		private EntityRef<Article> _Article;
		
	#region Extensibility Method Definitions
	/// <summary>
	/// These are partial methods. If no other part of the class implements one, the language
	/// removes both its declaration and every call to it, so the hooks cost nothing when unused.
	/// </summary>
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnMenuIDChanging(int value);
	partial void OnMenuIDChanged();
	partial void OnMenuArticleGroupIDChanging(System.Nullable<int> value);
	partial void OnMenuArticleGroupIDChanged();
	partial void OnArticleIDChanging(int value);
	partial void OnArticleIDChanged();
	partial void OnDayOfWeekChanging(System.Nullable<byte> value);
	partial void OnDayOfWeekChanged();
	partial void OnSortOrderChanging(byte value);
	partial void OnSortOrderChanged();
	#endregion
		
		/// <summary>
		/// The EntityRef fields start empty and unloaded. OnCreated runs last, so an implementation
		/// of it sees initialised references.
		/// </summary>
		public MenuArticle()
		{
			this._Menu = default(EntityRef<Menu>);
			this._MenuArticleGroup = default(EntityRef<MenuArticleGroup>);
			this._Article = default(EntityRef<Article>);
			OnCreated();
		}
		
		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert means the database assigns the identity value and
		/// LINQ to SQL copies it back into _ID after the row is inserted.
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
				// Assigning the current value returns here, so no hook runs and no event is
				// raised.
				if ((this._ID != value))
				{
					// The hook receives the new value while _ID still holds the old one. An
					// exception thrown there stops the change before any event fires.
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MenuID", DbType="Int NOT NULL")]
		public int MenuID
		{
			get
			{
				return this._MenuID;
			}
			set
			{
				if ((this._MenuID != value))
				{
					// Once the Menu reference is loaded or assigned, changing the raw key would
					// contradict it, so this throws ForeignKeyReferenceAlreadyHasValueException.
					// Change Menu instead. Re-setting the same key never reaches this check.
					if (this._Menu.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnMenuIDChanging(value);
					this.SendPropertyChanging();
					this._MenuID = value;
					this.SendPropertyChanged("MenuID");
					this.OnMenuIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MenuArticleGroupID", DbType="Int")]
		public System.Nullable<int> MenuArticleGroupID
		{
			get
			{
				return this._MenuArticleGroupID;
			}
			set
			{
				if ((this._MenuArticleGroupID != value))
				{
					if (this._MenuArticleGroup.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnMenuArticleGroupIDChanging(value);
					this.SendPropertyChanging();
					this._MenuArticleGroupID = value;
					this.SendPropertyChanged("MenuArticleGroupID");
					this.OnMenuArticleGroupIDChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DayOfWeek", DbType="TinyInt")]
		public System.Nullable<byte> DayOfWeek
		{
			get
			{
				return this._DayOfWeek;
			}
			set
			{
				// Example: going from null to 0 counts as a change here, because a null nullable
				// compared with 0 is unequal, so the hooks and both events run.
				if ((this._DayOfWeek != value))
				{
					this.OnDayOfWeekChanging(value);
					this.SendPropertyChanging();
					this._DayOfWeek = value;
					this.SendPropertyChanged("DayOfWeek");
					this.OnDayOfWeekChanged();
				}
			}
		}
		
		/// <summary>
		/// A TinyInt column maps to byte, so positions range from 0 to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SortOrder", DbType="TinyInt NOT NULL")]
		public byte SortOrder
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Menu_MenuArticle", Storage="_Menu", ThisKey="MenuID", OtherKey="ID", IsForeignKey=true)]
		public Menu Menu
		{
			get
			{
				return this._Menu.Entity;
			}
			set
			{
				Menu previousValue = this._Menu.Entity;
				// The second test lets a first assignment through even when the value is
				// unchanged. Setting Menu = null on a new object still enters, marks the reference
				// as assigned and sets MenuID to 0.
				if (((previousValue != value) 
							|| (this._Menu.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old menu's set is told to remove
						// this object, so anything that reads back Menu during that removal
						// already sees null.
						this._Menu.Entity = null;
						previousValue.MenuArticles.Remove(this);
					}
					// The new entity is stored before it is added to value.MenuArticles, so any
					// reassignment made during that Add finds this same menu already assigned.
					this._Menu.Entity = value;
					if ((value != null))
					{
						value.MenuArticles.Add(this);
						this._MenuID = value.ID;
					}
					else
					{
						// With no menu, the key falls back to 0 because MenuID is a non-nullable
						// int on a NOT NULL column.
						this._MenuID = default(int);
					}
					this.SendPropertyChanged("Menu");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MenuArticleGroup_MenuArticle", Storage="_MenuArticleGroup", ThisKey="MenuArticleGroupID", OtherKey="ID", IsForeignKey=true)]
		public MenuArticleGroup MenuArticleGroup
		{
			get
			{
				return this._MenuArticleGroup.Entity;
			}
			set
			{
				MenuArticleGroup previousValue = this._MenuArticleGroup.Entity;
				if (((previousValue != value) 
							|| (this._MenuArticleGroup.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MenuArticleGroup.Entity = null;
						previousValue.MenuArticles.Remove(this);
					}
					this._MenuArticleGroup.Entity = value;
					if ((value != null))
					{
						value.MenuArticles.Add(this);
						this._MenuArticleGroupID = value.ID;
					}
					else
					{
						// Clearing the group makes MenuArticleGroupID null rather than 0, since
						// its column is nullable.
						this._MenuArticleGroupID = default(Nullable<int>);
					}
					this.SendPropertyChanged("MenuArticleGroup");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_MenuArticle", Storage="_Article", ThisKey="ArticleID", OtherKey="ID", IsForeignKey=true)]
		public Article Article
		{
			get
			{
				return this._Article.Entity;
			}
			set
			{
				Article previousValue = this._Article.Entity;
				// This setter only sets the reference and ArticleID. It does not touch any
				// collection on the Article side.
				if (((previousValue != value) 
							|| (this._Article.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					this._Article.Entity = value;
					if ((value != null))
					{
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
		
		/// <summary>
		/// A new arguments object carrying the property name is created on each call, and only when
		/// a handler is subscribed.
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
