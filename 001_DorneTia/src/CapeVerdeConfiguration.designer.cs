#pragma warning disable 1591

namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CapeVerdeConfiguration")]
	public partial class CapeVerdeConfiguration : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _ServerBaseAddress;
		
		private System.Nullable<byte> _Repository;
		
		private string _TransmitterKey;
		
		private string _IAMClientID;
		
		private string _IAMClientSecret;
		
		private byte _LogType;
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		partial void OnServerBaseAddressChanging(string value);
		partial void OnServerBaseAddressChanged();
		partial void OnRepositoryChanging(System.Nullable<byte> value);
		partial void OnRepositoryChanged();
		partial void OnTransmitterKeyChanging(string value);
		partial void OnTransmitterKeyChanged();
		partial void OnIAMClientIDChanging(string value);
		partial void OnIAMClientIDChanged();
		partial void OnIAMClientSecretChanging(string value);
		partial void OnIAMClientSecretChanged();
		partial void OnLogTypeChanging(byte value);
		partial void OnLogTypeChanged();
		#endregion
		
		public CapeVerdeConfiguration()
		{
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ServerBaseAddress", DbType="NVarChar(100)")]
		public string ServerBaseAddress
		{
			get
			{
				return this._ServerBaseAddress;
			}
			set
			{
				if ((this._ServerBaseAddress != value))
				{
					this.OnServerBaseAddressChanging(value);
					this.SendPropertyChanging();
					this._ServerBaseAddress = value;
					this.SendPropertyChanged("ServerBaseAddress");
					this.OnServerBaseAddressChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Repository", DbType="TinyInt")]
		public System.Nullable<byte> Repository
		{
			get
			{
				return this._Repository;
			}
			set
			{
				if ((this._Repository != value))
				{
					this.OnRepositoryChanging(value);
					this.SendPropertyChanging();
					this._Repository = value;
					this.SendPropertyChanged("Repository");
					this.OnRepositoryChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TransmitterKey", DbType="NVarChar(100)")]
		public string TransmitterKey
		{
			get
			{
				return this._TransmitterKey;
			}
			set
			{
				if ((this._TransmitterKey != value))
				{
					this.OnTransmitterKeyChanging(value);
					this.SendPropertyChanging();
					this._TransmitterKey = value;
					this.SendPropertyChanged("TransmitterKey");
					this.OnTransmitterKeyChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IAMClientID", DbType="NVarChar(100)")]
		public string IAMClientID
		{
			get
			{
				return this._IAMClientID;
			}
			set
			{
				if ((this._IAMClientID != value))
				{
					this.OnIAMClientIDChanging(value);
					this.SendPropertyChanging();
					this._IAMClientID = value;
					this.SendPropertyChanged("IAMClientID");
					this.OnIAMClientIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IAMClientSecret", DbType="NVarChar(100)")]
		public string IAMClientSecret
		{
			get
			{
				return this._IAMClientSecret;
			}
			set
			{
				if ((this._IAMClientSecret != value))
				{
					this.OnIAMClientSecretChanging(value);
					this.SendPropertyChanging();
					this._IAMClientSecret = value;
					this.SendPropertyChanged("IAMClientSecret");
					this.OnIAMClientSecretChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LogType", DbType="TinyInt NOT NULL")]
		public byte LogType
		{
			get
			{
				return this._LogType;
			}
			set
			{
				if ((this._LogType != value))
				{
					this.OnLogTypeChanging(value);
					this.SendPropertyChanging();
					this._LogType = value;
					this.SendPropertyChanged("LogType");
					this.OnLogTypeChanged();
				}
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
	}
}
#pragma warning restore 1591
