/*
 * Maps one row of the dbo.MWIGeneralConfiguration table to an object for LINQ to SQL. The row
 * holds server, database and login settings for three connection groups named Datawarehouse,
 * SGFTickets and OriginalMWI, plus a report name and an optional company ID. LINQ to SQL fills the
 * private fields directly through each column's Storage setting, so loading a row runs no setter
 * logic. Every public setter follows one sequence: return if the value is equal, call the partial
 * Changing hook, raise PropertyChanging, store, raise PropertyChanged with the property name, then
 * call the partial Changed hook. The PropertyChanging raise lets a DataContext record the row as
 * modified before the first field is overwritten.
 */
namespace DorneTia
{
	using System.Data.Linq.Mapping;
	using System.Data.Linq;
	using System.ComponentModel;
	using System;


	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MWIGeneralConfiguration")]
	public partial class MWIGeneralConfiguration : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance serves every PropertyChanging raise from every object of this class.
		/// Its property name is empty, so a listener learns only that some column on the sender is
		/// about to change, not which one.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Primary key. The database assigns it as an identity, and after an insert LINQ to SQL
		/// copies the new value back into this field (AutoSync.OnInsert). A new, unsaved object
		/// holds 0 here.
		/// </summary>
		private int _ID;
		
		/// <summary>
		/// Datawarehouse connection settings. Server and database names map to NVarChar(100), and
		/// user name and password map to NVarChar(50). The setters do not check lengths against
		/// these sizes.
		/// </summary>
		private string _DatawarehouseServerName;
		
		private string _DatawarehouseDatabaseName;
		
		private string _DatawarehouseUserName;
		
		private string _DatawarehousePassword;
		
		/// <summary>
		/// SGFTickets connection settings, with the same column sizes as the Datawarehouse group.
		/// </summary>
		private string _SGFTicketsServerName;
		
		private string _SGFTicketsDatabaseName;
		
		private string _SGFTicketsUserName;
		
		private string _SGFTicketsPassword;
		
		/// <summary>
		/// Nullable because its column is a plain Int that allows NULL. Null means the row stores
		/// no value, which is different from 0.
		/// </summary>
		private System.Nullable<int> _Peltetor4CompanyID;
		
		/// <summary>
		/// Bit NOT NULL flags and TinyInt NOT NULL codes. A byte holds 0 to 255, the same range as
		/// TinyInt, and new objects start at false and 0. This class does not define what any
		/// authentication code means.
		/// </summary>
		private bool _DatawarehouseUseDefaultServerConnection;
		
		private byte _DatawarehouseServerAuthenticationType;
		
		private bool _SGFTicketsUseDefaultServerConnection;
		
		private byte _SGFTicketsServerAuthenticationType;
		
		/// <summary>
		/// Maps to NVarChar(90), the only column in this class with that size.
		/// </summary>
		private string _ReportName;
		
		/// <summary>
		/// OriginalMWI settings. Where the other two groups store a database name, this group
		/// stores OriginalMWIDatabaseNameFormat, and it spells its login field Username.
		/// </summary>
		private bool _OriginalMWIUseDefaultServerConnection;
		
		private string _OriginalMWIServerName;
		
		private string _OriginalMWIDatabaseNameFormat;
		
		private byte _OriginalMWIServerAuthenticationType;
		
		private string _OriginalMWIUsername;
		
		private string _OriginalMWIPassword;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Partial hook declarations that another part of this partial class may implement to validate
    /// or react to a change. A hook left without an implementation is dropped together with every
    /// call to it. Changing hooks receive the new value while the field still holds the old one.
    /// </summary>
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnDatawarehouseServerNameChanging(string value);
    partial void OnDatawarehouseServerNameChanged();
    partial void OnDatawarehouseDatabaseNameChanging(string value);
    partial void OnDatawarehouseDatabaseNameChanged();
    partial void OnDatawarehouseUserNameChanging(string value);
    partial void OnDatawarehouseUserNameChanged();
    partial void OnDatawarehousePasswordChanging(string value);
    partial void OnDatawarehousePasswordChanged();
    partial void OnSGFTicketsServerNameChanging(string value);
    partial void OnSGFTicketsServerNameChanged();
    partial void OnSGFTicketsDatabaseNameChanging(string value);
    partial void OnSGFTicketsDatabaseNameChanged();
    partial void OnSGFTicketsUserNameChanging(string value);
    partial void OnSGFTicketsUserNameChanged();
    partial void OnSGFTicketsPasswordChanging(string value);
    partial void OnSGFTicketsPasswordChanged();
    partial void OnPeltetor4CompanyIDChanging(System.Nullable<int> value);
    partial void OnPeltetor4CompanyIDChanged();
    partial void OnDatawarehouseUseDefaultServerConnectionChanging(bool value);
    partial void OnDatawarehouseUseDefaultServerConnectionChanged();
    partial void OnDatawarehouseServerAuthenticationTypeChanging(byte value);
    partial void OnDatawarehouseServerAuthenticationTypeChanged();
    partial void OnSGFTicketsUseDefaultServerConnectionChanging(bool value);
    partial void OnSGFTicketsUseDefaultServerConnectionChanged();
    partial void OnSGFTicketsServerAuthenticationTypeChanging(byte value);
    partial void OnSGFTicketsServerAuthenticationTypeChanged();
    partial void OnReportNameChanging(string value);
    partial void OnReportNameChanged();
    partial void OnOriginalMWIUseDefaultServerConnectionChanging(bool value);
    partial void OnOriginalMWIUseDefaultServerConnectionChanged();
    partial void OnOriginalMWIServerNameChanging(string value);
    partial void OnOriginalMWIServerNameChanged();
    partial void OnOriginalMWIDatabaseNameFormatChanging(string value);
    partial void OnOriginalMWIDatabaseNameFormatChanged();
    partial void OnOriginalMWIServerAuthenticationTypeChanging(byte value);
    partial void OnOriginalMWIServerAuthenticationTypeChanged();
    partial void OnOriginalMWIUsernameChanging(string value);
    partial void OnOriginalMWIUsernameChanged();
    partial void OnOriginalMWIPasswordChanging(string value);
    partial void OnOriginalMWIPasswordChanged();
    #endregion
		
		public MWIGeneralConfiguration()
		{
			// Runs for objects built in code and also for objects LINQ to SQL creates when reading
			// rows, before the row's fields are filled in.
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
				// Equal values return without any hook or event, so assigning the current value
				// does not mark the row as changed. For example, assigning 7 over 7 does nothing,
				// while 7 over 0 runs the full sequence.
				if ((this._ID != value))
				{
					this.OnIDChanging(value);
					// Raised before the field is written so a change tracker can snapshot the old
					// values first. If it were raised after the assignment, the tracker would copy
					// the new value as the original.
					this.SendPropertyChanging();
					this._ID = value;
					// The property name is passed as a string literal, so renaming the property
					// without updating this literal would send the old name to listeners.
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DatawarehouseServerName", DbType="NVarChar(100)")]
		public string DatawarehouseServerName
		{
			get
			{
				return this._DatawarehouseServerName;
			}
			set
			{
				// Strings compare by content here, so assigning an equal but separate string
				// instance raises nothing. Null and the empty string count as different, so
				// replacing null with an empty string raises both events.
				if ((this._DatawarehouseServerName != value))
				{
					this.OnDatawarehouseServerNameChanging(value);
					this.SendPropertyChanging();
					this._DatawarehouseServerName = value;
					this.SendPropertyChanged("DatawarehouseServerName");
					this.OnDatawarehouseServerNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DatawarehouseDatabaseName", DbType="NVarChar(100)")]
		public string DatawarehouseDatabaseName
		{
			get
			{
				return this._DatawarehouseDatabaseName;
			}
			set
			{
				if ((this._DatawarehouseDatabaseName != value))
				{
					this.OnDatawarehouseDatabaseNameChanging(value);
					this.SendPropertyChanging();
					this._DatawarehouseDatabaseName = value;
					this.SendPropertyChanged("DatawarehouseDatabaseName");
					this.OnDatawarehouseDatabaseNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DatawarehouseUserName", DbType="NVarChar(50)")]
		public string DatawarehouseUserName
		{
			get
			{
				return this._DatawarehouseUserName;
			}
			set
			{
				if ((this._DatawarehouseUserName != value))
				{
					this.OnDatawarehouseUserNameChanging(value);
					this.SendPropertyChanging();
					this._DatawarehouseUserName = value;
					this.SendPropertyChanged("DatawarehouseUserName");
					this.OnDatawarehouseUserNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DatawarehousePassword", DbType="NVarChar(50)")]
		public string DatawarehousePassword
		{
			get
			{
				return this._DatawarehousePassword;
			}
			set
			{
				if ((this._DatawarehousePassword != value))
				{
					this.OnDatawarehousePasswordChanging(value);
					this.SendPropertyChanging();
					this._DatawarehousePassword = value;
					this.SendPropertyChanged("DatawarehousePassword");
					this.OnDatawarehousePasswordChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SGFTicketsServerName", DbType="NVarChar(100)")]
		public string SGFTicketsServerName
		{
			get
			{
				return this._SGFTicketsServerName;
			}
			set
			{
				if ((this._SGFTicketsServerName != value))
				{
					this.OnSGFTicketsServerNameChanging(value);
					this.SendPropertyChanging();
					this._SGFTicketsServerName = value;
					this.SendPropertyChanged("SGFTicketsServerName");
					this.OnSGFTicketsServerNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SGFTicketsDatabaseName", DbType="NVarChar(100)")]
		public string SGFTicketsDatabaseName
		{
			get
			{
				return this._SGFTicketsDatabaseName;
			}
			set
			{
				if ((this._SGFTicketsDatabaseName != value))
				{
					this.OnSGFTicketsDatabaseNameChanging(value);
					this.SendPropertyChanging();
					this._SGFTicketsDatabaseName = value;
					this.SendPropertyChanged("SGFTicketsDatabaseName");
					this.OnSGFTicketsDatabaseNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SGFTicketsUserName", DbType="NVarChar(50)")]
		public string SGFTicketsUserName
		{
			get
			{
				return this._SGFTicketsUserName;
			}
			set
			{
				if ((this._SGFTicketsUserName != value))
				{
					this.OnSGFTicketsUserNameChanging(value);
					this.SendPropertyChanging();
					this._SGFTicketsUserName = value;
					this.SendPropertyChanged("SGFTicketsUserName");
					this.OnSGFTicketsUserNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SGFTicketsPassword", DbType="NVarChar(50)")]
		public string SGFTicketsPassword
		{
			get
			{
				return this._SGFTicketsPassword;
			}
			set
			{
				if ((this._SGFTicketsPassword != value))
				{
					this.OnSGFTicketsPasswordChanging(value);
					this.SendPropertyChanging();
					this._SGFTicketsPassword = value;
					this.SendPropertyChanged("SGFTicketsPassword");
					this.OnSGFTicketsPasswordChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Peltetor4CompanyID", DbType="Int")]
		public System.Nullable<int> Peltetor4CompanyID
		{
			get
			{
				return this._Peltetor4CompanyID;
			}
			set
			{
				// This is a lifted comparison on the nullable int. Null to null is equal and does
				// nothing, while null to 5 or 5 to null is a change and raises both events.
				if ((this._Peltetor4CompanyID != value))
				{
					this.OnPeltetor4CompanyIDChanging(value);
					this.SendPropertyChanging();
					this._Peltetor4CompanyID = value;
					this.SendPropertyChanged("Peltetor4CompanyID");
					this.OnPeltetor4CompanyIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DatawarehouseUseDefaultServerConnection", DbType="Bit NOT NULL")]
		public bool DatawarehouseUseDefaultServerConnection
		{
			get
			{
				return this._DatawarehouseUseDefaultServerConnection;
			}
			set
			{
				// Setting false on a new object does nothing, because the field already defaults
				// to false.
				if ((this._DatawarehouseUseDefaultServerConnection != value))
				{
					this.OnDatawarehouseUseDefaultServerConnectionChanging(value);
					this.SendPropertyChanging();
					this._DatawarehouseUseDefaultServerConnection = value;
					this.SendPropertyChanged("DatawarehouseUseDefaultServerConnection");
					this.OnDatawarehouseUseDefaultServerConnectionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DatawarehouseServerAuthenticationType", DbType="TinyInt NOT NULL")]
		public byte DatawarehouseServerAuthenticationType
		{
			get
			{
				return this._DatawarehouseServerAuthenticationType;
			}
			set
			{
				// The setter accepts any byte value from 0 to 255 and enforces no narrower range.
				if ((this._DatawarehouseServerAuthenticationType != value))
				{
					this.OnDatawarehouseServerAuthenticationTypeChanging(value);
					this.SendPropertyChanging();
					this._DatawarehouseServerAuthenticationType = value;
					this.SendPropertyChanged("DatawarehouseServerAuthenticationType");
					this.OnDatawarehouseServerAuthenticationTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SGFTicketsUseDefaultServerConnection", DbType="Bit NOT NULL")]
		public bool SGFTicketsUseDefaultServerConnection
		{
			get
			{
				return this._SGFTicketsUseDefaultServerConnection;
			}
			set
			{
				if ((this._SGFTicketsUseDefaultServerConnection != value))
				{
					this.OnSGFTicketsUseDefaultServerConnectionChanging(value);
					this.SendPropertyChanging();
					this._SGFTicketsUseDefaultServerConnection = value;
					this.SendPropertyChanged("SGFTicketsUseDefaultServerConnection");
					this.OnSGFTicketsUseDefaultServerConnectionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SGFTicketsServerAuthenticationType", DbType="TinyInt NOT NULL")]
		public byte SGFTicketsServerAuthenticationType
		{
			get
			{
				return this._SGFTicketsServerAuthenticationType;
			}
			set
			{
				if ((this._SGFTicketsServerAuthenticationType != value))
				{
					this.OnSGFTicketsServerAuthenticationTypeChanging(value);
					this.SendPropertyChanging();
					this._SGFTicketsServerAuthenticationType = value;
					this.SendPropertyChanged("SGFTicketsServerAuthenticationType");
					this.OnSGFTicketsServerAuthenticationTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReportName", DbType="NVarChar(90)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OriginalMWIUseDefaultServerConnection", DbType="Bit NOT NULL")]
		public bool OriginalMWIUseDefaultServerConnection
		{
			get
			{
				return this._OriginalMWIUseDefaultServerConnection;
			}
			set
			{
				if ((this._OriginalMWIUseDefaultServerConnection != value))
				{
					this.OnOriginalMWIUseDefaultServerConnectionChanging(value);
					this.SendPropertyChanging();
					this._OriginalMWIUseDefaultServerConnection = value;
					this.SendPropertyChanged("OriginalMWIUseDefaultServerConnection");
					this.OnOriginalMWIUseDefaultServerConnectionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OriginalMWIServerName", DbType="NVarChar(100)")]
		public string OriginalMWIServerName
		{
			get
			{
				return this._OriginalMWIServerName;
			}
			set
			{
				if ((this._OriginalMWIServerName != value))
				{
					this.OnOriginalMWIServerNameChanging(value);
					this.SendPropertyChanging();
					this._OriginalMWIServerName = value;
					this.SendPropertyChanged("OriginalMWIServerName");
					this.OnOriginalMWIServerNameChanged();
				}
			}
		}
		
		/// <summary>
		/// The format string is stored as given; nothing in this class fills values into it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OriginalMWIDatabaseNameFormat", DbType="NVarChar(100)")]
		public string OriginalMWIDatabaseNameFormat
		{
			get
			{
				return this._OriginalMWIDatabaseNameFormat;
			}
			set
			{
				if ((this._OriginalMWIDatabaseNameFormat != value))
				{
					this.OnOriginalMWIDatabaseNameFormatChanging(value);
					this.SendPropertyChanging();
					this._OriginalMWIDatabaseNameFormat = value;
					this.SendPropertyChanged("OriginalMWIDatabaseNameFormat");
					this.OnOriginalMWIDatabaseNameFormatChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OriginalMWIServerAuthenticationType", DbType="TinyInt NOT NULL")]
		public byte OriginalMWIServerAuthenticationType
		{
			get
			{
				return this._OriginalMWIServerAuthenticationType;
			}
			set
			{
				if ((this._OriginalMWIServerAuthenticationType != value))
				{
					this.OnOriginalMWIServerAuthenticationTypeChanging(value);
					this.SendPropertyChanging();
					this._OriginalMWIServerAuthenticationType = value;
					this.SendPropertyChanged("OriginalMWIServerAuthenticationType");
					this.OnOriginalMWIServerAuthenticationTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OriginalMWIUsername", DbType="NVarChar(50)")]
		public string OriginalMWIUsername
		{
			get
			{
				return this._OriginalMWIUsername;
			}
			set
			{
				if ((this._OriginalMWIUsername != value))
				{
					this.OnOriginalMWIUsernameChanging(value);
					this.SendPropertyChanging();
					this._OriginalMWIUsername = value;
					this.SendPropertyChanged("OriginalMWIUsername");
					this.OnOriginalMWIUsernameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OriginalMWIPassword", DbType="NVarChar(50)")]
		public string OriginalMWIPassword
		{
			get
			{
				return this._OriginalMWIPassword;
			}
			set
			{
				if ((this._OriginalMWIPassword != value))
				{
					this.OnOriginalMWIPasswordChanging(value);
					this.SendPropertyChanging();
					this._OriginalMWIPassword = value;
					this.SendPropertyChanged("OriginalMWIPassword");
					this.OnOriginalMWIPasswordChanged();
				}
			}
		}
		
		/// <summary>
		/// A DataContext that tracks this object subscribes here to learn which objects are about
		/// to be modified.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Every setter calls this before it writes. With no subscribers, as for an object never
		/// attached to a DataContext, nothing is raised. Because it is protected and virtual, a
		/// derived class can change how the notice is sent.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing notice, this builds new event args on each call because it carries
		/// the specific property name.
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
