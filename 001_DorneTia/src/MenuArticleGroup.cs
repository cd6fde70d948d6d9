/*
 * Maps dbo.MenuArticleGroup, a named, sortable, switchable group within one menu, through LINQ to
 * SQL. It owns two child sets, MenuArticles and MenuArticleGroupIdioms, and holds an EntityRef to
 * its Menu. The sets are built with attach and detach callbacks. When a child is added to a set or
 * removed from it, the callback sets that child's MenuArticleGroup reference, and the child's
 * setter then updates its foreign key. The Menu setter follows the same pattern in the other
 * direction, moving this group between menus' MenuArticleGroups sets and copying the menu's ID
 * into MenuID.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MenuArticleGroup")]
	public partial class MenuArticleGroup : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _MenuID;
		
		private string _Designation;
		
		private byte _SortOrder;
		
		private bool _IsActive;
		
		/// <summary>
		/// This set holds the articles whose nullable MenuArticleGroupID points at this group's ID.
		/// </summary>
		private EntitySet<MenuArticle> _MenuArticles;
		
		private EntitySet<MenuArticleGroupIdiom> _MenuArticleGroupIdioms;
		
		private EntityRef<Menu> _Menu;
		
	#region Extensibility Method Definitions
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnMenuIDChanging(int value);
	partial void OnMenuIDChanged();
	partial void OnDesignationChanging(string value);
	partial void OnDesignationChanged();
	partial void OnSortOrderChanging(byte value);
	partial void OnSortOrderChanged();
	partial void OnIsActiveChanging(bool value);
	partial void OnIsActiveChanged();
	#endregion
		
		public MenuArticleGroup()
		{
			// The callbacks are bound to this instance, so adding or removing a child updates the
			// child's back-reference without extra calling code.
			this._MenuArticles = new EntitySet<MenuArticle>(new Action<MenuArticle>(this.attach_MenuArticles), new Action<MenuArticle>(this.detach_MenuArticles));
			this._MenuArticleGroupIdioms = new EntitySet<MenuArticleGroupIdiom>(new Action<MenuArticleGroupIdiom>(this.attach_MenuArticleGroupIdioms), new Action<MenuArticleGroupIdiom>(this.detach_MenuArticleGroupIdioms));
			this._Menu = default(EntityRef<Menu>);
			OnCreated();
		}
		
		/// <summary>
		/// The ID is an identity column: the database generates it, and it is read back after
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
					// Once Menu is loaded or assigned, MenuID can only change through the Menu
					// setter. A direct change throws ForeignKeyReferenceAlreadyHasValueException.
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
		
		/// <summary>
		/// The column is NOT NULL with a limit of 50 characters. The setter checks neither, so an
		/// oversized or null value only fails when the database receives it. The != test compares
		/// string contents, not references.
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
		
		/// <summary>
		/// The flag is stored as Bit NOT NULL. A new object starts false until it is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsActive", DbType="Bit NOT NULL")]
		public bool IsActive
		{
			get
			{
				return this._IsActive;
			}
			set
			{
				if ((this._IsActive != value))
				{
					this.OnIsActiveChanging(value);
					this.SendPropertyChanging();
					this._IsActive = value;
					this.SendPropertyChanged("IsActive");
					this.OnIsActiveChanged();
				}
			}
		}
		
		/// <summary>
		/// OtherKey points at the nullable MenuArticleGroupID on MenuArticle, so removing an
		/// article from this set leaves the article without a group rather than with key 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MenuArticleGroup_MenuArticle", Storage="_MenuArticles", ThisKey="ID", OtherKey="MenuArticleGroupID")]
		public EntitySet<MenuArticle> MenuArticles
		{
			get
			{
				return this._MenuArticles;
			}
			set
			{
				// Assign replaces the set's contents with the given sequence rather than swapping
				// in a different set object, so the callbacks wired in the constructor stay in
				// force.
				this._MenuArticles.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MenuArticleGroup_MenuArticleGroupIdiom", Storage="_MenuArticleGroupIdioms", ThisKey="ID", OtherKey="MenuArticleGroupID")]
		public EntitySet<MenuArticleGroupIdiom> MenuArticleGroupIdioms
		{
			get
			{
				return this._MenuArticleGroupIdioms;
			}
			set
			{
				this._MenuArticleGroupIdioms.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Menu_MenuArticleGroup", Storage="_Menu", ThisKey="MenuID", OtherKey="ID", IsForeignKey=true)]
		public Menu Menu
		{
			get
			{
				return this._Menu.Entity;
			}
			set
			{
				Menu previousValue = this._Menu.Entity;
				// Example: moving a group from menu A to menu B removes it from
				// A.MenuArticleGroups, adds it to B.MenuArticleGroups and sets MenuID to B.ID.
				// Passing null leaves MenuID at 0.
				if (((previousValue != value) 
							|| (this._Menu.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the removal on the next line, so a
						// re-entrant assignment from the menu's side finds the reference already
						// null.
						this._Menu.Entity = null;
						previousValue.MenuArticleGroups.Remove(this);
					}
					// The new menu is stored before this group is added to its set, so a
					// reassignment made during that Add sees the same menu and skips the work.
					this._Menu.Entity = value;
					if ((value != null))
					{
						value.MenuArticleGroups.Add(this);
						this._MenuID = value.ID;
					}
					else
					{
						this._MenuID = default(int);
					}
					this.SendPropertyChanged("Menu");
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
		
		/// <summary>
		/// Runs when an article is added to MenuArticles. The group raises its own changing
		/// notification, then hands the link to the article's setter, which sets MenuArticleGroupID
		/// to this group's ID.
		/// </summary>
		private void attach_MenuArticles(MenuArticle entity)
		{
			this.SendPropertyChanging();
			entity.MenuArticleGroup = this;
		}
		
		/// <summary>
		/// Runs when an article is removed from MenuArticles. The article's setter then makes its
		/// MenuArticleGroupID null.
		/// </summary>
		private void detach_MenuArticles(MenuArticle entity)
		{
			this.SendPropertyChanging();
			entity.MenuArticleGroup = null;
		}
		
		/// <summary>
		/// Same as attach_MenuArticles, but for a translation row, whose MenuArticleGroupID then
		/// takes this group's ID.
		/// </summary>
		private void attach_MenuArticleGroupIdioms(MenuArticleGroupIdiom entity)
		{
			this.SendPropertyChanging();
			entity.MenuArticleGroup = this;
		}
		
		/// <summary>
		/// Detaching a translation row sets its non-nullable MenuArticleGroupID to 0, because its
		/// setter falls back to the int default.
		/// </summary>
		private void detach_MenuArticleGroupIdioms(MenuArticleGroupIdiom entity)
		{
			this.SendPropertyChanging();
			entity.MenuArticleGroup = null;
		}
	}
}
