/*
 * Maps dbo.CashDrawer rows and owns a one-to-many set of TerminalConfiguration rows whose
 * CashDrawerID matches this ID. OpenType is stored as a raw byte. The nested enum names the values
 * 0 and 1, but the property neither uses nor checks it. Scalar setters follow the usual sequence
 * of hook, PropertyChanging, write, PropertyChanged and hook. Adding a configuration to the set or
 * removing one runs a callback that points that configuration's CashDrawer at this drawer or
 * clears it.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CashDrawer")]
	public partial class CashDrawer : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// The byte base type matches the TinyInt column, so (byte)OpenTypeEnum.ExternalFile gives
		/// 1 and (OpenTypeEnum)OpenType converts back. A stored value such as 2 casts without error
		/// to an unnamed enum value.
		/// </summary>
		public enum OpenTypeEnum : byte
		{
			StringInASCII = 0,
			ExternalFile = 1
		}
		
		/// <summary>
		/// Shared by every PropertyChanging raise; the empty name means listeners cannot tell which
		/// property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Designation;
		
		private byte _OpenType;
		
		private string _ASCIIStringToOpen;
		
		private string _FileToOpen;
		
		private bool _IsActive;
		
		/// <summary>
		/// Created in the constructor and replaced only through Assign, so the reference itself
		/// never changes or becomes null.
		/// </summary>
		private EntitySet<TerminalConfiguration> _TerminalConfigurations;
		
	#region Extensibility Method Definitions
	/// <summary>
	/// These hooks compile to nothing unless implemented; each Changing hook receives the new value
	/// before it is written.
	/// </summary>
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnDesignationChanging(string value);
	partial void OnDesignationChanged();
	partial void OnOpenTypeChanging(byte value);
	partial void OnOpenTypeChanged();
	partial void OnASCIIStringToOpenChanging(string value);
	partial void OnASCIIStringToOpenChanged();
	partial void OnFileToOpenChanging(string value);
	partial void OnFileToOpenChanged();
	partial void OnIsActiveChanging(bool value);
	partial void OnIsActiveChanged();
	#endregion
		
		public CashDrawer()
		{
			// The set is wired before OnCreated, so an implemented OnCreated can already use
			// TerminalConfigurations.
			this._TerminalConfigurations = new EntitySet<TerminalConfiguration>(new Action<TerminalConfiguration>(this.attach_TerminalConfigurations), new Action<TerminalConfiguration>(this.detach_TerminalConfigurations));
			OnCreated();
		}
		
		/// <summary>
		/// This is the key that TerminalConfiguration rows join on. The database generates it and
		/// it is synced back after insert.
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
		/// The column is NOT NULL and limited to 50 characters, but the setter checks neither; a
		/// null or longer value fails only when changes are submitted.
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
		/// Any byte from 0 to 255 is accepted here. The setter does not check the value against
		/// OpenTypeEnum.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OpenType", DbType="TinyInt NOT NULL")]
		public byte OpenType
		{
			get
			{
				return this._OpenType;
			}
			set
			{
				if ((this._OpenType != value))
				{
					this.OnOpenTypeChanging(value);
					this.SendPropertyChanging();
					this._OpenType = value;
					this.SendPropertyChanged("OpenType");
					this.OnOpenTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable, with up to 200 characters. No rule in this class ties this value to OpenType.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ASCIIStringToOpen", DbType="NVarChar(200)")]
		public string ASCIIStringToOpen
		{
			get
			{
				return this._ASCIIStringToOpen;
			}
			set
			{
				if ((this._ASCIIStringToOpen != value))
				{
					this.OnASCIIStringToOpenChanging(value);
					this.SendPropertyChanging();
					this._ASCIIStringToOpen = value;
					this.SendPropertyChanged("ASCIIStringToOpen");
					this.OnASCIIStringToOpenChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable, with up to 300 characters. The string is stored as given, and nothing here
		/// checks it as a path.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FileToOpen", DbType="NVarChar(300)")]
		public string FileToOpen
		{
			get
			{
				return this._FileToOpen;
			}
			set
			{
				if ((this._FileToOpen != value))
				{
					this.OnFileToOpenChanging(value);
					this.SendPropertyChanging();
					this._FileToOpen = value;
					this.SendPropertyChanged("FileToOpen");
					this.OnFileToOpenChanged();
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CashDrawer_TerminalConfiguration", Storage="_TerminalConfigurations", ThisKey="ID", OtherKey="CashDrawerID")]
		public EntitySet<TerminalConfiguration> TerminalConfigurations
		{
			get
			{
				return this._TerminalConfigurations;
			}
			set
			{
				// Assign replaces the set's contents, which fires detach for removed
				// configurations and attach for added ones.
				this._TerminalConfigurations.Assign(value);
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
		/// Setting the configuration's CashDrawer to this keeps its reference in step with this
		/// set; detach below clears it to null.
		/// </summary>
		private void attach_TerminalConfigurations(TerminalConfiguration entity)
		{
			this.SendPropertyChanging();
			entity.CashDrawer = this;
		}
		
		private void detach_TerminalConfigurations(TerminalConfiguration entity)
		{
			this.SendPropertyChanging();
			entity.CashDrawer = null;
		}
	}
}
