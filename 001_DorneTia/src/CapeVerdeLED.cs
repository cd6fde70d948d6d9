/*
 * Maps dbo.CapeVerdeLED rows to an object with eight scalar columns and no relations. Every setter
 * ignores an unchanged value. Otherwise it calls the Changing hook, raises PropertyChanging with
 * shared empty-named args, writes the field, raises PropertyChanged with the property name, and
 * then calls the Changed hook. This pairing of events lets a DataContext track edits to a loaded
 * row and update only the changed columns on submit.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CapeVerdeLED")]
	public partial class CapeVerdeLED : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single static instance serves every raise on every object; it can be shared because
		/// the args carry no property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _Code;
		
		private string _Serial;
		
		private string _Description;
		
		private byte _Type;
		
		private string _CVAddressCode;
		
		private string _CVAddressDetail;
		
		private bool _IsActive;
		
	#region Extensibility Method Definitions
	/// <summary>
	/// Each call to one of these hooks is dropped unless the partial method is implemented;
	/// Changing hooks get the incoming value before it is stored.
	/// </summary>
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnCodeChanging(int value);
	partial void OnCodeChanged();
	partial void OnSerialChanging(string value);
	partial void OnSerialChanged();
	partial void OnDescriptionChanging(string value);
	partial void OnDescriptionChanged();
	partial void OnTypeChanging(byte value);
	partial void OnTypeChanged();
	partial void OnCVAddressCodeChanging(string value);
	partial void OnCVAddressCodeChanged();
	partial void OnCVAddressDetailChanging(string value);
	partial void OnCVAddressDetailChanged();
	partial void OnIsActiveChanging(bool value);
	partial void OnIsActiveChanged();
	#endregion
		
		/// <summary>
		/// Only OnCreated runs here. Fields keep their defaults (0, null, false) until they are set
		/// or loaded.
		/// </summary>
		public CapeVerdeLED()
		{
			OnCreated();
		}
		
		/// <summary>
		/// The database generates this identity, and the value is read back after insert because of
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
		/// Code is a NOT NULL int that is separate from the identity ID; nothing in this class
		/// keeps it unique.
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
		/// Serial is nullable. The string != treats null and "" as different, so switching between
		/// them raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Serial", DbType="NVarChar(35)")]
		public string Serial
		{
			get
			{
				return this._Serial;
			}
			set
			{
				if ((this._Serial != value))
				{
					this.OnSerialChanging(value);
					this.SendPropertyChanging();
					this._Serial = value;
					this.SendPropertyChanged("Serial");
					this.OnSerialChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(200)")]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.OnDescriptionChanging(value);
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
					this.OnDescriptionChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt maps to byte, so Type holds 0 to 255; the setter accepts any of these without
		/// checking.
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
		/// Nullable, with up to 50 characters; the length is enforced by the database on submit and
		/// not by this setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CVAddressCode", DbType="NVarChar(50)")]
		public string CVAddressCode
		{
			get
			{
				return this._CVAddressCode;
			}
			set
			{
				if ((this._CVAddressCode != value))
				{
					this.OnCVAddressCodeChanging(value);
					this.SendPropertyChanging();
					this._CVAddressCode = value;
					this.SendPropertyChanged("CVAddressCode");
					this.OnCVAddressCodeChanged();
				}
			}
		}
		
		/// <summary>
		/// Same pattern as CVAddressCode, with a 200-character limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CVAddressDetail", DbType="NVarChar(200)")]
		public string CVAddressDetail
		{
			get
			{
				return this._CVAddressDetail;
			}
			set
			{
				if ((this._CVAddressDetail != value))
				{
					this.OnCVAddressDetailChanging(value);
					this.SendPropertyChanging();
					this._CVAddressDetail = value;
					this.SendPropertyChanged("CVAddressDetail");
					this.OnCVAddressDetailChanged();
				}
			}
		}
		
		/// <summary>
		/// The bool default is false, so a newly constructed instance reads as inactive until
		/// IsActive is set.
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
		/// Protected and virtual, so a subclass can change how the change notification is raised;
		/// the property setters call it only after their Changing hook.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new PropertyChangedEventArgs is built per call, and nothing is allocated when there
		/// are no subscribers.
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
