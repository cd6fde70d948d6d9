/*
 * Maps one row of dbo.MenuTemplate for LINQ to SQL. The row holds a designation and file name,
 * flags for active, daily, weekly and custom use, an optional size and last change date, and the
 * file content as binary. Each setter returns on equal values, then calls the Changing hook,
 * raises PropertyChanging, stores the value, raises PropertyChanged and calls the Changed hook.
 * The setters are independent of each other, so assigning Content leaves FileSizeInBytes and
 * LastChangeDate as they were.
 */
namespace DorneTia
{
	using System.Data.Linq.Mapping;
	using System.Data.Linq;
	using System.ComponentModel;
	using System;


	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MenuTemplate")]
	public partial class MenuTemplate : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Designation;
		
		private string _Filename;
		
		private bool _IsActive;
		
		private bool _UsableOnDaily;
		
		private bool _UsableOnWeekly;
		
		/// <summary>
		/// Nullable because their columns allow NULL. A null size or date means the row stores no
		/// value, which is not the same as zero or a minimum date.
		/// </summary>
		private System.Nullable<long> _FileSizeInBytes;
		
		private System.Nullable<System.DateTime> _LastChangeDate;
		
		/// <summary>
		/// Holds the whole file body as a System.Data.Linq.Binary, mapped to VarBinary(MAX).
		/// </summary>
		private System.Data.Linq.Binary _Content;

		/// <summary>
		/// Bit NOT NULL flag, mapped with the same pattern as the other booleans.
		/// </summary>
		private bool _IsCustom;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnDesignationChanging(string value);
    partial void OnDesignationChanged();
    partial void OnFilenameChanging(string value);
    partial void OnFilenameChanged();
    partial void OnIsActiveChanging(bool value);
    partial void OnIsActiveChanged();
    partial void OnUsableOnDailyChanging(bool value);
    partial void OnUsableOnDailyChanged();
    partial void OnUsableOnWeeklyChanging(bool value);
    partial void OnUsableOnWeeklyChanged();
    partial void OnFileSizeInBytesChanging(System.Nullable<long> value);
    partial void OnFileSizeInBytesChanged();
    partial void OnLastChangeDateChanging(System.Nullable<System.DateTime> value);
    partial void OnLastChangeDateChanged();
    partial void OnContentChanging(System.Data.Linq.Binary value);
    partial void OnContentChanged();
    partial void OnIsCustomChanging(bool value);
    partial void OnIsCustomChanged();
    #endregion

		public MenuTemplate()
		{
			// Only runs the OnCreated hook. Every flag starts false, and both nullable fields and
			// Content start null.
			OnCreated();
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
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Designation and Filename map to NVarChar(200) NOT NULL columns, but the setters accept
		/// null and any length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Filename", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string Filename
		{
			get
			{
				return this._Filename;
			}
			set
			{
				if ((this._Filename != value))
				{
					this.OnFilenameChanging(value);
					this.SendPropertyChanging();
					this._Filename = value;
					this.SendPropertyChanged("Filename");
					this.OnFilenameChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UsableOnDaily", DbType="Bit NOT NULL")]
		public bool UsableOnDaily
		{
			get
			{
				return this._UsableOnDaily;
			}
			set
			{
				if ((this._UsableOnDaily != value))
				{
					this.OnUsableOnDailyChanging(value);
					this.SendPropertyChanging();
					this._UsableOnDaily = value;
					this.SendPropertyChanged("UsableOnDaily");
					this.OnUsableOnDailyChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UsableOnWeekly", DbType="Bit NOT NULL")]
		public bool UsableOnWeekly
		{
			get
			{
				return this._UsableOnWeekly;
			}
			set
			{
				if ((this._UsableOnWeekly != value))
				{
					this.OnUsableOnWeeklyChanging(value);
					this.SendPropertyChanging();
					this._UsableOnWeekly = value;
					this.SendPropertyChanged("UsableOnWeekly");
					this.OnUsableOnWeeklyChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FileSizeInBytes", DbType="BigInt")]
		public System.Nullable<long> FileSizeInBytes
		{
			get
			{
				return this._FileSizeInBytes;
			}
			set
			{
				// This is a lifted comparison. Null to null is no change, but null to 0 is a
				// change, so a zero size and a missing size are stored differently.
				if ((this._FileSizeInBytes != value))
				{
					this.OnFileSizeInBytesChanging(value);
					this.SendPropertyChanging();
					this._FileSizeInBytes = value;
					this.SendPropertyChanged("FileSizeInBytes");
					this.OnFileSizeInBytesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastChangeDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> LastChangeDate
		{
			get
			{
				return this._LastChangeDate;
			}
			set
			{
				// DateTime equality compares ticks and ignores Kind. A Local value and a Utc value
				// with the same ticks count as equal and raise nothing, while a difference of a
				// single tick is a change.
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
		
		/// <summary>
		/// UpdateCheck.Never leaves this column out of the optimistic concurrency check on update,
		/// so the large value is not compared against the stored copy to detect conflicting edits.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Content", DbType="VarBinary(MAX)", UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Content
		{
			get
			{
				return this._Content;
			}
			set
			{
				// Binary compares contents, so assigning a new Binary with the same bytes raises
				// nothing. Swapping null for an empty Binary is still a change.
				if ((this._Content != value))
				{
					this.OnContentChanging(value);
					this.SendPropertyChanging();
					this._Content = value;
					this.SendPropertyChanged("Content");
					this.OnContentChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IsCustom", DbType = "Bit NOT NULL")]
		public bool IsCustom
		{
			get
			{
				return this._IsCustom;
			}
			set
			{
				if ((this._IsCustom != value))
				{
					this.OnIsCustomChanging(value);
					this.SendPropertyChanging();
					this._IsCustom = value;
					this.SendPropertyChanged("IsCustom");
					this.OnIsCustomChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// With no subscribers, as for an object not attached to a DataContext, nothing is raised.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new PropertyChangedEventArgs is made on each call because it carries the name of the
		/// property that changed.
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
