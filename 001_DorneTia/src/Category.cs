/*
 * Maps dbo.Category rows and owns two child sets, ServiceZoneArticles and SubCategories, both
 * joined on their CategoryID to this ID. Scalar setters skip equal values. Otherwise they run the
 * Changing hook, PropertyChanging, the write, PropertyChanged and the Changed hook in that order.
 * Each set is built in the constructor with attach and detach callbacks, so adding a child points
 * its Category at this object and removing one clears it. Replacing a whole set through its setter
 * runs the same callbacks. LastChangeDate is a plain column; no setter here updates it when other
 * properties change.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Category")]
	public partial class Category : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One static args object with an empty name serves every PropertyChanging raise of every
		/// Category.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _Code;
		
		private string _Designation;
		
		/// <summary>
		/// Both colour columns are nullable strings of up to 20 characters; the setters do not
		/// check their format.
		/// </summary>
		private string _ButtonBackgroundColor;
		
		private string _ButtonTextColor;
		
		private bool _IsActive;
		
		/// <summary>
		/// The DateTime default, 0001-01-01, is below the 1753-01-01 minimum of a SQL Server
		/// DateTime column. A new Category therefore needs LastChangeDate set before its insert is
		/// submitted.
		/// </summary>
		private System.DateTime _LastChangeDate;
		
		private EntitySet<ServiceZoneArticle> _ServiceZoneArticles;
		
		private EntitySet<SubCategory> _SubCategories;
		
	#region Extensibility Method Definitions
	/// <summary>
	/// Calls to these hooks disappear unless the partial methods are implemented. A Changing hook
	/// that throws stops the setter before any event or write.
	/// </summary>
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnCodeChanging(int value);
	partial void OnCodeChanged();
	partial void OnDesignationChanging(string value);
	partial void OnDesignationChanged();
	partial void OnButtonBackgroundColorChanging(string value);
	partial void OnButtonBackgroundColorChanged();
	partial void OnButtonTextColorChanging(string value);
	partial void OnButtonTextColorChanged();
	partial void OnIsActiveChanging(bool value);
	partial void OnIsActiveChanged();
	partial void OnLastChangeDateChanging(System.DateTime value);
	partial void OnLastChangeDateChanged();
	#endregion
		
		public Category()
		{
			// Both sets are wired before OnCreated runs, so a hook implementation can already use
			// them.
			this._ServiceZoneArticles = new EntitySet<ServiceZoneArticle>(new Action<ServiceZoneArticle>(this.attach_ServiceZoneArticles), new Action<ServiceZoneArticle>(this.detach_ServiceZoneArticles));
			this._SubCategories = new EntitySet<SubCategory>(new Action<SubCategory>(this.attach_SubCategories), new Action<SubCategory>(this.detach_SubCategories));
			OnCreated();
		}
		
		/// <summary>
		/// The database assigns the identity on insert and LINQ to SQL reads it back. Children link
		/// to this value through CategoryID.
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
		
		/// <summary>
		/// Code is a separate NOT NULL int; nothing in this class relates it to ID or keeps it
		/// unique.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="Int NOT NULL")]
		public int Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.OnCodeChanging(value);
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
					this.OnCodeChanged();
				}
			}
		}
		
		/// <summary>
		/// The setter does not check null or the 50-character limit; the database rejects such
		/// values on submit.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ButtonBackgroundColor", DbType="NVarChar(20)")]
		public string ButtonBackgroundColor
		{
			get
			{
				return this._ButtonBackgroundColor;
			}
			set
			{
				if ((this._ButtonBackgroundColor != value))
				{
					this.OnButtonBackgroundColorChanging(value);
					this.SendPropertyChanging();
					this._ButtonBackgroundColor = value;
					this.SendPropertyChanged("ButtonBackgroundColor");
					this.OnButtonBackgroundColorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ButtonTextColor", DbType="NVarChar(20)")]
		public string ButtonTextColor
		{
			get
			{
				return this._ButtonTextColor;
			}
			set
			{
				if ((this._ButtonTextColor != value))
				{
					this.OnButtonTextColorChanging(value);
					this.SendPropertyChanging();
					this._ButtonTextColor = value;
					this.SendPropertyChanged("ButtonTextColor");
					this.OnButtonTextColorChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastChangeDate", DbType="DateTime NOT NULL")]
		public System.DateTime LastChangeDate
		{
			get
			{
				return this._LastChangeDate;
			}
			set
			{
				// DateTime equality compares ticks only and ignores Kind. A value with the same
				// ticks but a different Kind therefore counts as unchanged and raises no events.
				if ((this._LastChangeDate != value))
				{
					this.OnLastChangeDateChanging(value);
					this.SendPropertyChanging();
					this._LastChangeDate = value;
					this.SendPropertyChanged("LastChangeDate");
					this.OnLastChangeDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Category_ServiceZoneArticle", Storage="_ServiceZoneArticles", ThisKey="ID", OtherKey="CategoryID")]
		public EntitySet<ServiceZoneArticle> ServiceZoneArticles
		{
			get
			{
				return this._ServiceZoneArticles;
			}
			set
			{
				// Assign swaps in the given children, running detach for each one removed and
				// attach for each one added.
				this._ServiceZoneArticles.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Category_SubCategory", Storage="_SubCategories", ThisKey="ID", OtherKey="CategoryID")]
		public EntitySet<SubCategory> SubCategories
		{
			get
			{
				return this._SubCategories;
			}
			set
			{
				this._SubCategories.Assign(value);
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
		/// Points the added ServiceZoneArticle's Category at this object; the detach below clears
		/// it to null when the child leaves the set.
		/// </summary>
		private void attach_ServiceZoneArticles(ServiceZoneArticle entity)
		{
			this.SendPropertyChanging();
			entity.Category = this;
		}
		
		private void detach_ServiceZoneArticles(ServiceZoneArticle entity)
		{
			this.SendPropertyChanging();
			entity.Category = null;
		}
		
		/// <summary>
		/// The same pattern for SubCategories: attach sets the child's Category to this, and detach
		/// clears it.
		/// </summary>
		private void attach_SubCategories(SubCategory entity)
		{
			this.SendPropertyChanging();
			entity.Category = this;
		}
		
		private void detach_SubCategories(SubCategory entity)
		{
			this.SendPropertyChanging();
			entity.Category = null;
		}
	}
}
