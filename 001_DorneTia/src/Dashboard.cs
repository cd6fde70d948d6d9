/*
 * Maps rows of dbo.Dashboard to a LINQ to SQL entity that has no associations to other tables.
 * Each row holds a chart type byte, a width, a height, a refresh interval in minutes, a sort
 * position and an active flag. Every setter ignores a value equal to the current one and otherwise
 * brackets the store between PropertyChanging and PropertyChanged, with partial hooks before and
 * after.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Dashboard")]
	public partial class Dashboard : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single empty-name argument is reused for all PropertyChanging raises, so no allocation
		/// happens per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private byte _ChartType;
		
		private int _Width;
		
		private int _Height;
		
		private int _RefreshIntervalInMinutes;
		
		private byte _SortOrder;
		
		private bool _IsActive;
		
	#region Extensibility Method Definitions
	/// <summary>
	/// Optional hooks: OnLoaded follows materialization from a query and OnValidate precedes each
	/// submitted change, while calls to hooks left unimplemented do nothing.
	/// </summary>
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnChartTypeChanging(byte value);
	partial void OnChartTypeChanged();
	partial void OnWidthChanging(int value);
	partial void OnWidthChanged();
	partial void OnHeightChanging(int value);
	partial void OnHeightChanged();
	partial void OnRefreshIntervalInMinutesChanging(int value);
	partial void OnRefreshIntervalInMinutesChanged();
	partial void OnSortOrderChanging(byte value);
	partial void OnSortOrderChanged();
	partial void OnIsActiveChanging(bool value);
	partial void OnIsActiveChanged();
	#endregion
		
		/// <summary>
		/// Only the creation hook runs here, since the class owns no child collections to set up.
		/// </summary>
		public Dashboard()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Identity key filled in by the database on insert and read back through
		/// AutoSync.OnInsert; a new instance reads 0 before that.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChartType", DbType="TinyInt NOT NULL")]
		public byte ChartType
		{
			get
			{
				return this._ChartType;
			}
			set
			{
				if ((this._ChartType != value))
				{
					this.OnChartTypeChanging(value);
					this.SendPropertyChanging();
					this._ChartType = value;
					this.SendPropertyChanged("ChartType");
					this.OnChartTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Plain Int columns: these setters accept any int, including zero or negatives, and apply
		/// no bounds.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Width", DbType="Int NOT NULL")]
		public int Width
		{
			get
			{
				return this._Width;
			}
			set
			{
				if ((this._Width != value))
				{
					this.OnWidthChanging(value);
					this.SendPropertyChanging();
					this._Width = value;
					this.SendPropertyChanged("Width");
					this.OnWidthChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Height", DbType="Int NOT NULL")]
		public int Height
		{
			get
			{
				return this._Height;
			}
			set
			{
				if ((this._Height != value))
				{
					this.OnHeightChanging(value);
					this.SendPropertyChanging();
					this._Height = value;
					this.SendPropertyChanged("Height");
					this.OnHeightChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored as a whole number of minutes; a value of 0 passes through unchecked, and nothing
		/// in this class acts on the interval.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RefreshIntervalInMinutes", DbType="Int NOT NULL")]
		public int RefreshIntervalInMinutes
		{
			get
			{
				return this._RefreshIntervalInMinutes;
			}
			set
			{
				if ((this._RefreshIntervalInMinutes != value))
				{
					this.OnRefreshIntervalInMinutesChanging(value);
					this.SendPropertyChanging();
					this._RefreshIntervalInMinutes = value;
					this.SendPropertyChanged("RefreshIntervalInMinutes");
					this.OnRefreshIntervalInMinutesChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt column, so sort positions range from 0 to 255.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsActive", DbType="Bit NOT NULL")]
		public bool IsActive
		{
			get
			{
				return this._IsActive;
			}
			set
			{
				// Setting true on an already active dashboard skips this block, with no events and
				// no hook calls.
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
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before each field store; skipped when no handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds a fresh argument on each call, carrying the changed property's name.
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
