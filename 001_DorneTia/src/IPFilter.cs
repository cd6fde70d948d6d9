/*
 * Maps rows of dbo.IPFilter to objects for LINQ to SQL, one field per column, with properties that
 * raise change notifications around each write. When the value differs, each setter runs the same
 * order: the partial Changing hook, SendPropertyChanging, the field write, SendPropertyChanged,
 * then the partial Changed hook. The partial hooks do nothing unless another part of the class
 * implements them.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.IPFilter")]
	public partial class IPFilter : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single shared instance with an empty property name, so every PropertyChanging event
		/// here carries no name; listeners learn only that some property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _IPAddress;
		
		private byte _FilterType;
		
		private int _SortOrder;
		
		private int _BlockCount;
		
		private bool _IsActive;
		
	#region Extensibility Method Definitions
	/// <summary>
	/// When implemented, LINQ to SQL calls OnLoaded after it fills an entity from a row and
	/// OnValidate during SubmitChanges.
	/// </summary>
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnIPAddressChanging(string value);
	partial void OnIPAddressChanged();
	partial void OnFilterTypeChanging(byte value);
	partial void OnFilterTypeChanged();
	partial void OnSortOrderChanging(int value);
	partial void OnSortOrderChanged();
	partial void OnBlockCountChanging(int value);
	partial void OnBlockCountChanged();
	partial void OnIsActiveChanging(bool value);
	partial void OnIsActiveChanged();
	#endregion
		
		/// <summary>
		/// OnCreated runs for instances built by callers and also for those the runtime builds when
		/// it loads rows.
		/// </summary>
		public IPFilter()
		{
			OnCreated();
		}
		
		/// <summary>
		/// The database assigns the identity on insert, and AutoSync.OnInsert reads it back into
		/// _ID, so a new instance reports 0 until SubmitChanges.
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
		/// CanBeNull=false marks null as invalid for this column; at most 200 characters fit, and
		/// the setter checks neither rule.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IPAddress", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string IPAddress
		{
			get
			{
				return this._IPAddress;
			}
			set
			{
				if ((this._IPAddress != value))
				{
					this.OnIPAddressChanging(value);
					this.SendPropertyChanging();
					this._IPAddress = value;
					this.SendPropertyChanged("IPAddress");
					this.OnIPAddressChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored as a raw TinyInt byte; the setter accepts any value from 0 to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FilterType", DbType="TinyInt NOT NULL")]
		public byte FilterType
		{
			get
			{
				return this._FilterType;
			}
			set
			{
				if ((this._FilterType != value))
				{
					this.OnFilterTypeChanging(value);
					this.SendPropertyChanging();
					this._FilterType = value;
					this.SendPropertyChanged("FilterType");
					this.OnFilterTypeChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BlockCount", DbType="Int NOT NULL")]
		public int BlockCount
		{
			get
			{
				return this._BlockCount;
			}
			set
			{
				if ((this._BlockCount != value))
				{
					this.OnBlockCountChanging(value);
					this.SendPropertyChanging();
					this._BlockCount = value;
					this.SendPropertyChanged("BlockCount");
					this.OnBlockCountChanged();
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
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			// With no subscribers nothing is raised, but the setter still writes the field.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds new event arguments on each call, carrying the property name that the changing
		/// notification leaves out.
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
