/*
 * Maps dbo.Certificate rows to an object that holds binary Content together with Filename,
 * Password, subject and issuer names, a ValidFrom to ValidTo window, a byte UsableOn value and an
 * active flag. It has no relations to other entities. Setters skip unchanged values and otherwise
 * run the Changing hook, PropertyChanging, the write, PropertyChanged and the Changed hook. For
 * Content, the unchanged test compares bytes through Binary's equality operators. Nothing in the
 * class ties ValidFrom, ValidTo and Content to one another.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Certificate")]
	public partial class Certificate : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single empty-named args instance is shared by all PropertyChanging raises.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Designation;
		
		private string _Filename;
		
		/// <summary>
		/// Binary wraps a byte array, and its == and != compare contents. Assigning a new Binary
		/// with the same bytes therefore raises no events.
		/// </summary>
		private System.Data.Linq.Binary _Content;
		
		private string _Password;
		
		private string _SubjectCommonName;
		
		private string _IssuerCommonName;
		
		private System.DateTime _ValidFrom;
		
		private System.DateTime _ValidTo;
		
		private byte _UsableOn;
		
		private bool _IsActive;
		
	#region Extensibility Method Definitions
	/// <summary>
	/// These hooks are dropped at each call site unless implemented; Changing hooks see the
	/// incoming value before it is stored.
	/// </summary>
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnDesignationChanging(string value);
	partial void OnDesignationChanged();
	partial void OnFilenameChanging(string value);
	partial void OnFilenameChanged();
	partial void OnContentChanging(System.Data.Linq.Binary value);
	partial void OnContentChanged();
	partial void OnPasswordChanging(string value);
	partial void OnPasswordChanged();
	partial void OnSubjectCommonNameChanging(string value);
	partial void OnSubjectCommonNameChanged();
	partial void OnIssuerCommonNameChanging(string value);
	partial void OnIssuerCommonNameChanged();
	partial void OnValidFromChanging(System.DateTime value);
	partial void OnValidFromChanged();
	partial void OnValidToChanging(System.DateTime value);
	partial void OnValidToChanged();
	partial void OnUsableOnChanging(byte value);
	partial void OnUsableOnChanged();
	partial void OnIsActiveChanging(bool value);
	partial void OnIsActiveChanged();
	#endregion
		
		public Certificate()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Identity generated by the database and read back after insert; a value set beforehand is
		/// not inserted.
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
		/// Both Designation and Filename below are non-nullable, and neither setter checks null or
		/// length; the database enforces this on submit.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Filename", DbType="NVarChar(300) NOT NULL", CanBeNull=false)]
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
		
		/// <summary>
		/// UpdateCheck.Never leaves Content out of the optimistic concurrency WHERE clause on
		/// update and delete, so a VarBinary(MAX) value never has to be compared in SQL. A
		/// concurrent change to Content alone is therefore not detected.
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
		
		/// <summary>
		/// Nullable, with up to 200 characters, and stored exactly as assigned; this class does
		/// nothing with it beyond change notification.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Password", DbType="NVarChar(200)")]
		public string Password
		{
			get
			{
				return this._Password;
			}
			set
			{
				if ((this._Password != value))
				{
					this.OnPasswordChanging(value);
					this.SendPropertyChanging();
					this._Password = value;
					this.SendPropertyChanged("Password");
					this.OnPasswordChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubjectCommonName", DbType="NVarChar(200)")]
		public string SubjectCommonName
		{
			get
			{
				return this._SubjectCommonName;
			}
			set
			{
				if ((this._SubjectCommonName != value))
				{
					this.OnSubjectCommonNameChanging(value);
					this.SendPropertyChanging();
					this._SubjectCommonName = value;
					this.SendPropertyChanged("SubjectCommonName");
					this.OnSubjectCommonNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IssuerCommonName", DbType="NVarChar(200)")]
		public string IssuerCommonName
		{
			get
			{
				return this._IssuerCommonName;
			}
			set
			{
				if ((this._IssuerCommonName != value))
				{
					this.OnIssuerCommonNameChanging(value);
					this.SendPropertyChanging();
					this._IssuerCommonName = value;
					this.SendPropertyChanged("IssuerCommonName");
					this.OnIssuerCommonNameChanged();
				}
			}
		}
		
		/// <summary>
		/// Both ValidFrom and ValidTo are NOT NULL DateTime columns. Their 0001-01-01 default is
		/// below the SQL Server DateTime minimum of 1753-01-01, so both must be set before an
		/// insert is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ValidFrom", DbType="DateTime NOT NULL")]
		public System.DateTime ValidFrom
		{
			get
			{
				return this._ValidFrom;
			}
			set
			{
				if ((this._ValidFrom != value))
				{
					this.OnValidFromChanging(value);
					this.SendPropertyChanging();
					this._ValidFrom = value;
					this.SendPropertyChanged("ValidFrom");
					this.OnValidFromChanged();
				}
			}
		}
		
		/// <summary>
		/// Nothing here requires ValidTo to be on or after ValidFrom, so the two can be set in
		/// either order, and to any values, without error.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ValidTo", DbType="DateTime NOT NULL")]
		public System.DateTime ValidTo
		{
			get
			{
				return this._ValidTo;
			}
			set
			{
				if ((this._ValidTo != value))
				{
					this.OnValidToChanging(value);
					this.SendPropertyChanging();
					this._ValidTo = value;
					this.SendPropertyChanged("ValidTo");
					this.OnValidToChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt maps to byte, so UsableOn holds 0 to 255. The setter stores any of these
		/// unchecked.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UsableOn", DbType="TinyInt NOT NULL")]
		public byte UsableOn
		{
			get
			{
				return this._UsableOn;
			}
			set
			{
				if ((this._UsableOn != value))
				{
					this.OnUsableOnChanging(value);
					this.SendPropertyChanging();
					this._UsableOn = value;
					this.SendPropertyChanged("UsableOn");
					this.OnUsableOnChanged();
				}
			}
		}
		
		/// <summary>
		/// A new instance starts with false, the bool default, until IsActive is set.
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
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called before every field write. When no DataContext or other listener has subscribed,
		/// it does nothing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds fresh args naming the property on each call; this runs only after the field
		/// already holds the new value.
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
