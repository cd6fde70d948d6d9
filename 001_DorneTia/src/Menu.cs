/*
 * Maps one row of dbo.Menu together with three kinds of child rows, each joined on the child's
 * MenuID. Scalar setters ignore equal values; otherwise they run the Changing hook, raise
 * PropertyChanging, store the field, raise PropertyChanged and run the Changed hook. The
 * constructor wires each EntitySet to an attach and detach pair. Adding a child to a collection
 * sets that child's Menu to this object, and removing it sets the Menu to null.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Menu")]
	public partial class Menu : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single shared argument with an empty name for every PropertyChanging call, so
		/// listeners are not told which member is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Designation;
		
		private byte _Type;
		
		private byte _PriceType;
		
		private string _ReportName;
		
		private string _Text1;
		
		private string _Text2;
		
		private bool _IsActive;
		
		/// <summary>
		/// Holds the rows whose MenuID matches this ID. The constructor creates it with callbacks
		/// that set the child's Menu.
		/// </summary>
		private EntitySet<MenuIdiom> _MenuIdioms;
		
		private EntitySet<MenuArticle> _MenuArticles;
		
		private EntitySet<MenuArticleGroup> _MenuArticleGroups;
		
	#region Extensibility Method Definitions
	/// <summary>
	/// These hooks compile away, together with their calls, unless another part of this partial
	/// class implements them.
	/// </summary>
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnDesignationChanging(string value);
	partial void OnDesignationChanged();
	partial void OnTypeChanging(byte value);
	partial void OnTypeChanged();
	partial void OnPriceTypeChanging(byte value);
	partial void OnPriceTypeChanged();
	partial void OnReportNameChanging(string value);
	partial void OnReportNameChanged();
	partial void OnText1Changing(string value);
	partial void OnText1Changed();
	partial void OnText2Changing(string value);
	partial void OnText2Changed();
	partial void OnIsActiveChanging(bool value);
	partial void OnIsActiveChanged();
	#endregion
		
		/// <summary>
		/// Creates all three child collections with their callbacks before OnCreated, so an
		/// implemented hook finds them ready.
		/// </summary>
		public Menu()
		{
			this._MenuIdioms = new EntitySet<MenuIdiom>(new Action<MenuIdiom>(this.attach_MenuIdioms), new Action<MenuIdiom>(this.detach_MenuIdioms));
			this._MenuArticles = new EntitySet<MenuArticle>(new Action<MenuArticle>(this.attach_MenuArticles), new Action<MenuArticle>(this.detach_MenuArticles));
			this._MenuArticleGroups = new EntitySet<MenuArticleGroup>(new Action<MenuArticleGroup>(this.attach_MenuArticleGroups), new Action<MenuArticleGroup>(this.detach_MenuArticleGroups));
			OnCreated();
		}
		
		/// <summary>
		/// Identity key filled by the database on insert and copied back into _ID through
		/// AutoSync.OnInsert.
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
				// The equality test stops repeated assignments of the same value from raising
				// events.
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
		/// The setter accepts null even though the column is mapped with CanBeNull=false and a
		/// 50-character limit.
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
		/// Stored as TinyInt, so any byte value from 0 to 255 fits. The setter applies no further
		/// restriction.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="TinyInt NOT NULL")]
		public byte Type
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
		
		/// <summary>
		/// Like Type, this is a single byte with no range check beyond what byte allows.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriceType", DbType="TinyInt NOT NULL")]
		public byte PriceType
		{
			get
			{
				return this._PriceType;
			}
			set
			{
				if ((this._PriceType != value))
				{
					this.OnPriceTypeChanging(value);
					this.SendPropertyChanging();
					this._PriceType = value;
					this.SendPropertyChanged("PriceType");
					this.OnPriceTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable column, unlike Designation, so null is a valid stored value here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReportName", DbType="NVarChar(300)")]
		public string ReportName
		{
			get
			{
				return this._ReportName;
			}
			set
			{
				if ((this._ReportName != value))
				{
					this.OnReportNameChanging(value);
					this.SendPropertyChanging();
					this._ReportName = value;
					this.SendPropertyChanged("ReportName");
					this.OnReportNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Text1", DbType="NVarChar(255)")]
		public string Text1
		{
			get
			{
				return this._Text1;
			}
			set
			{
				if ((this._Text1 != value))
				{
					this.OnText1Changing(value);
					this.SendPropertyChanging();
					this._Text1 = value;
					this.SendPropertyChanged("Text1");
					this.OnText1Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Text2", DbType="NVarChar(255)")]
		public string Text2
		{
			get
			{
				return this._Text2;
			}
			set
			{
				if ((this._Text2 != value))
				{
					this.OnText2Changing(value);
					this.SendPropertyChanging();
					this._Text2 = value;
					this.SendPropertyChanged("Text2");
					this.OnText2Changed();
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Menu_MenuIdiom", Storage="_MenuIdioms", ThisKey="ID", OtherKey="MenuID")]
		public EntitySet<MenuIdiom> MenuIdioms
		{
			get
			{
				return this._MenuIdioms;
			}
			set
			{
				// Assign replaces the set's contents in place. Added and removed items then pass
				// through attach_MenuIdioms and detach_MenuIdioms.
				this._MenuIdioms.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Menu_MenuArticle", Storage="_MenuArticles", ThisKey="ID", OtherKey="MenuID")]
		public EntitySet<MenuArticle> MenuArticles
		{
			get
			{
				return this._MenuArticles;
			}
			set
			{
				// Replaces the contents in place, so each change still runs the attach and detach
				// callbacks.
				this._MenuArticles.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Menu_MenuArticleGroup", Storage="_MenuArticleGroups", ThisKey="ID", OtherKey="MenuID")]
		public EntitySet<MenuArticleGroup> MenuArticleGroups
		{
			get
			{
				return this._MenuArticleGroups;
			}
			set
			{
				// Assigning a new sequence keeps the same EntitySet instance and its wiring.
				this._MenuArticleGroups.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Skipped when nobody subscribes. A subclass may override it because it is protected and
		/// virtual.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Each call builds new arguments holding the changed property's name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when an idiom is added. It raises this menu's changing notice first, then links the
		/// child back to this menu.
		/// </summary>
		private void attach_MenuIdioms(MenuIdiom entity)
		{
			this.SendPropertyChanging();
			entity.Menu = this;
		}
		
		/// <summary>
		/// Runs when an idiom is removed and clears the child's Menu.
		/// </summary>
		private void detach_MenuIdioms(MenuIdiom entity)
		{
			this.SendPropertyChanging();
			entity.Menu = null;
		}
		
		/// <summary>
		/// Same pairing for articles: the added child's Menu is set to this menu.
		/// </summary>
		private void attach_MenuArticles(MenuArticle entity)
		{
			this.SendPropertyChanging();
			entity.Menu = this;
		}
		
		/// <summary>
		/// A removed article has its Menu set to null.
		/// </summary>
		private void detach_MenuArticles(MenuArticle entity)
		{
			this.SendPropertyChanging();
			entity.Menu = null;
		}
		
		/// <summary>
		/// Links an added article group to this menu after the changing notice.
		/// </summary>
		private void attach_MenuArticleGroups(MenuArticleGroup entity)
		{
			this.SendPropertyChanging();
			entity.Menu = this;
		}
		
		/// <summary>
		/// Clears the Menu of an article group that leaves the collection.
		/// </summary>
		private void detach_MenuArticleGroups(MenuArticleGroup entity)
		{
			this.SendPropertyChanging();
			entity.Menu = null;
		}
	}
}
