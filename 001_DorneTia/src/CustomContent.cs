/*
 * Maps rows of dbo.CustomContent to a LINQ to SQL entity: a code and designation with a value
 * type, a usage byte, a required flag, a sort position, an optional EDI type and an active flag.
 * Every setter follows one sequence. It skips unchanged values, then runs the Changing hook,
 * raises PropertyChanging, stores, raises PropertyChanged and runs the Changed hook. The
 * DocumentHeaderCustomContents set gathers rows whose CustomContentID matches this ID and keeps
 * their CustomContent reference pointing here as they are added or removed.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CustomContent")]
	public partial class CustomContent : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared, allocation-free argument for every PropertyChanging raise; its empty name tells
		/// listeners nothing about which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Code;
		
		private string _Designation;
		
		private byte _ValueType;
		
		private byte _UsedIn;
		
		private bool _Required;
		
		private byte _SortOrder;
		
		/// <summary>
		/// Nullable because the EDIType column allows NULL, unlike every other scalar column mapped
		/// in this class.
		/// </summary>
		private System.Nullable<byte> _EDIType;
		
		private bool _IsActive;
		
		private EntitySet<DocumentHeaderCustomContent> _DocumentHeaderCustomContents;
		
	#region Extensibility Method Definitions
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnCodeChanging(string value);
	partial void OnCodeChanged();
	partial void OnDesignationChanging(string value);
	partial void OnDesignationChanged();
	partial void OnValueTypeChanging(byte value);
	partial void OnValueTypeChanged();
	partial void OnUsedInChanging(byte value);
	partial void OnUsedInChanged();
	partial void OnRequiredChanging(bool value);
	partial void OnRequiredChanged();
	partial void OnSortOrderChanging(byte value);
	partial void OnSortOrderChanged();
	partial void OnEDITypeChanging(System.Nullable<byte> value);
	partial void OnEDITypeChanged();
	partial void OnIsActiveChanging(bool value);
	partial void OnIsActiveChanged();
	#endregion
		
		public CustomContent()
		{
			// The set and its callbacks are built before OnCreated, so the hook finds a usable
			// collection.
			this._DocumentHeaderCustomContents = new EntitySet<DocumentHeaderCustomContent>(new Action<DocumentHeaderCustomContent>(this.attach_DocumentHeaderCustomContents), new Action<DocumentHeaderCustomContent>(this.detach_DocumentHeaderCustomContents));
			OnCreated();
		}
		
		/// <summary>
		/// The database supplies this identity on insert and AutoSync.OnInsert copies it back, so a
		/// new instance reads 0 until its insert is submitted.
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
		/// Up to ten characters and never null in the database; the setter checks neither.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(10) NOT NULL", CanBeNull=false)]
		public string Code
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
		/// Byte properties here map TinyInt columns, so each holds only 0 to 255; narrowing a
		/// larger number to a byte is left to the caller.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ValueType", DbType="TinyInt NOT NULL")]
		public byte ValueType
		{
			get
			{
				return this._ValueType;
			}
			set
			{
				if ((this._ValueType != value))
				{
					this.OnValueTypeChanging(value);
					this.SendPropertyChanging();
					this._ValueType = value;
					this.SendPropertyChanged("ValueType");
					this.OnValueTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UsedIn", DbType="TinyInt NOT NULL")]
		public byte UsedIn
		{
			get
			{
				return this._UsedIn;
			}
			set
			{
				if ((this._UsedIn != value))
				{
					this.OnUsedInChanging(value);
					this.SendPropertyChanging();
					this._UsedIn = value;
					this.SendPropertyChanged("UsedIn");
					this.OnUsedInChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Required", DbType="Bit NOT NULL")]
		public bool Required
		{
			get
			{
				return this._Required;
			}
			set
			{
				if ((this._Required != value))
				{
					this.OnRequiredChanging(value);
					this.SendPropertyChanging();
					this._Required = value;
					this.SendPropertyChanged("Required");
					this.OnRequiredChanged();
				}
			}
		}
		
		/// <summary>
		/// The byte range allows 256 distinct sort positions, and nothing here prevents two rows
		/// sharing one.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EDIType", DbType="TinyInt")]
		public System.Nullable<byte> EDIType
		{
			get
			{
				return this._EDIType;
			}
			set
			{
				// Lifted inequality on nullable bytes: null to null counts as equal and raises
				// nothing, while null to 0 or 0 to null counts as a change.
				if ((this._EDIType != value))
				{
					this.OnEDITypeChanging(value);
					this.SendPropertyChanging();
					this._EDIType = value;
					this.SendPropertyChanged("EDIType");
					this.OnEDITypeChanged();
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
		
		/// <summary>
		/// Rows whose CustomContentID equals this ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CustomContent_DocumentHeaderCustomContent", Storage="_DocumentHeaderCustomContents", ThisKey="ID", OtherKey="CustomContentID")]
		public EntitySet<DocumentHeaderCustomContent> DocumentHeaderCustomContents
		{
			get
			{
				return this._DocumentHeaderCustomContents;
			}
			set
			{
				// Assign fills the existing set, keeping the constructor's attach and detach
				// callbacks in force for the items it adds or removes.
				this._DocumentHeaderCustomContents.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called before every scalar store and by both callbacks, giving a change tracker the
		/// chance to capture original values first.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raised after the store and carries the property name, so listeners can refresh a single
		/// field.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Announces the change on this object, then points the new child at it; the detach
		/// callback below does the same but sets the reference to null.
		/// </summary>
		private void attach_DocumentHeaderCustomContents(DocumentHeaderCustomContent entity)
		{
			this.SendPropertyChanging();
			entity.CustomContent = this;
		}
		
		private void detach_DocumentHeaderCustomContents(DocumentHeaderCustomContent entity)
		{
			this.SendPropertyChanging();
			entity.CustomContent = null;
		}
	}
}
