/*
 * Maps one row of dbo.UserAccountAccessLog: which user account used which terminal configuration,
 * when, from what address, with a supervisor flag, an access type byte and an optional POS status
 * with its date. Every scalar setter stores only on a real change, wrapping the store in the
 * partial Changing and Changed hooks and the PropertyChanging and PropertyChanged events. Each
 * foreign key pairs with an EntityRef; assigning the reference writes the key and moves this row
 * between the old and new parent's UserAccountAccessLogs, and direct key writes throw once the
 * reference holds a value.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.UserAccountAccessLog")]
	public partial class UserAccountAccessLog : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by all instances; its empty property name means PropertyChanging never says which
		/// property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _UserAccountID;
		
		private int _TerminalConfigurationID;
		
		private System.DateTime _AccessDateTime;
		
		private bool _IsSupervisor;
		
		private string _IPAddress;
		
		private System.Nullable<byte> _POSStatus;
		
		private System.Nullable<System.DateTime> _POSStatusDate;
		
		private byte _AccessType;
		
		private EntityRef<TerminalConfiguration> _TerminalConfiguration;
		
		private EntityRef<UserAccount> _UserAccount;
		
	#region Extensibility Method Definitions
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnUserAccountIDChanging(int value);
	partial void OnUserAccountIDChanged();
	partial void OnTerminalConfigurationIDChanging(int value);
	partial void OnTerminalConfigurationIDChanged();
	partial void OnAccessDateTimeChanging(System.DateTime value);
	partial void OnAccessDateTimeChanged();
	partial void OnIsSupervisorChanging(bool value);
	partial void OnIsSupervisorChanged();
	partial void OnIPAddressChanging(string value);
	partial void OnIPAddressChanged();
	partial void OnPOSStatusChanging(System.Nullable<byte> value);
	partial void OnPOSStatusChanged();
	partial void OnPOSStatusDateChanging(System.Nullable<System.DateTime> value);
	partial void OnPOSStatusDateChanged();
	partial void OnAccessTypeChanging(byte value);
	partial void OnAccessTypeChanged();
	#endregion
		
		/// <summary>
		/// Both references start as default EntityRef values, so both keys stay writable directly
		/// until a reference is loaded or assigned.
		/// </summary>
		public UserAccountAccessLog()
		{
			this._TerminalConfiguration = default(EntityRef<TerminalConfiguration>);
			this._UserAccount = default(EntityRef<UserAccount>);
			OnCreated();
		}
		
		/// <summary>
		/// The database assigns the key; AutoSync.OnInsert copies it back after insert, before
		/// which ID is 0.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserAccountID", DbType="Int NOT NULL")]
		public int UserAccountID
		{
			get
			{
				return this._UserAccountID;
			}
			set
			{
				if ((this._UserAccountID != value))
				{
					// Direct key changes are refused once UserAccount is loaded or assigned, to
					// keep key and reference from disagreeing; writing the current value does not
					// throw since the outer test fails first.
					if (this._UserAccount.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnUserAccountIDChanging(value);
					this.SendPropertyChanging();
					this._UserAccountID = value;
					this.SendPropertyChanged("UserAccountID");
					this.OnUserAccountIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TerminalConfigurationID", DbType="Int NOT NULL")]
		public int TerminalConfigurationID
		{
			get
			{
				return this._TerminalConfigurationID;
			}
			set
			{
				if ((this._TerminalConfigurationID != value))
				{
					// Same guard for TerminalConfiguration: set the reference, not the key, once
					// it is loaded or assigned.
					if (this._TerminalConfiguration.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnTerminalConfigurationIDChanging(value);
					this.SendPropertyChanging();
					this._TerminalConfigurationID = value;
					this.SendPropertyChanged("TerminalConfigurationID");
					this.OnTerminalConfigurationIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccessDateTime", DbType="DateTime NOT NULL")]
		public System.DateTime AccessDateTime
		{
			get
			{
				return this._AccessDateTime;
			}
			set
			{
				// DateTime compares by ticks, so a value equal to the stored one raises no events.
				if ((this._AccessDateTime != value))
				{
					this.OnAccessDateTimeChanging(value);
					this.SendPropertyChanging();
					this._AccessDateTime = value;
					this.SendPropertyChanged("AccessDateTime");
					this.OnAccessDateTimeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsSupervisor", DbType="Bit NOT NULL")]
		public bool IsSupervisor
		{
			get
			{
				return this._IsSupervisor;
			}
			set
			{
				if ((this._IsSupervisor != value))
				{
					this.OnIsSupervisorChanging(value);
					this.SendPropertyChanging();
					this._IsSupervisor = value;
					this.SendPropertyChanged("IsSupervisor");
					this.OnIsSupervisorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IPAddress", DbType="NVarChar(200)")]
		public string IPAddress
		{
			get
			{
				return this._IPAddress;
			}
			set
			{
				// String comparison is by value; null and the empty string count as different, and
				// the nullable column accepts both.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSStatus", DbType="TinyInt")]
		public System.Nullable<byte> POSStatus
		{
			get
			{
				return this._POSStatus;
			}
			set
			{
				// Lifted comparison on byte?: null to null is no change, while null to 0 is a
				// change and raises both events.
				if ((this._POSStatus != value))
				{
					this.OnPOSStatusChanging(value);
					this.SendPropertyChanging();
					this._POSStatus = value;
					this.SendPropertyChanged("POSStatus");
					this.OnPOSStatusChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSStatusDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> POSStatusDate
		{
			get
			{
				return this._POSStatusDate;
			}
			set
			{
				if ((this._POSStatusDate != value))
				{
					this.OnPOSStatusDateChanging(value);
					this.SendPropertyChanging();
					this._POSStatusDate = value;
					this.SendPropertyChanged("POSStatusDate");
					this.OnPOSStatusDateChanged();
				}
			}
		}
		
		/// <summary>
		/// A plain byte for a TinyInt NOT NULL column, so its range is 0 to 255 and a new object
		/// starts at 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccessType", DbType="TinyInt NOT NULL")]
		public byte AccessType
		{
			get
			{
				return this._AccessType;
			}
			set
			{
				if ((this._AccessType != value))
				{
					this.OnAccessTypeChanging(value);
					this.SendPropertyChanging();
					this._AccessType = value;
					this.SendPropertyChanged("AccessType");
					this.OnAccessTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Assigning a TerminalConfiguration sets TerminalConfigurationID from its ID, for example
		/// 5, and adds this row to its UserAccountAccessLogs; assigning null removes the row from
		/// the old set and sets the key to 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TerminalConfiguration_UserAccountAccessLog", Storage="_TerminalConfiguration", ThisKey="TerminalConfigurationID", OtherKey="ID", IsForeignKey=true)]
		public TerminalConfiguration TerminalConfiguration
		{
			get
			{
				return this._TerminalConfiguration.Entity;
			}
			set
			{
				TerminalConfiguration previousValue = this._TerminalConfiguration.Entity;
				// The second test lets a first assignment proceed even when it equals the current
				// null Entity, so the reference becomes marked as assigned.
				if (((previousValue != value) 
							|| (this._TerminalConfiguration.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove so that a removal callback
						// setting TerminalConfiguration to null finds nothing to change.
						this._TerminalConfiguration.Entity = null;
						previousValue.UserAccountAccessLogs.Remove(this);
					}
					this._TerminalConfiguration.Entity = value;
					if ((value != null))
					{
						value.UserAccountAccessLogs.Add(this);
						this._TerminalConfigurationID = value.ID;
					}
					else
					{
						this._TerminalConfigurationID = default(int);
					}
					this.SendPropertyChanged("TerminalConfiguration");
				}
			}
		}
		
		/// <summary>
		/// Same sequence as TerminalConfiguration, on UserAccount's UserAccountAccessLogs set and
		/// the UserAccountID key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_UserAccountAccessLog", Storage="_UserAccount", ThisKey="UserAccountID", OtherKey="ID", IsForeignKey=true)]
		public UserAccount UserAccount
		{
			get
			{
				return this._UserAccount.Entity;
			}
			set
			{
				UserAccount previousValue = this._UserAccount.Entity;
				if (((previousValue != value) 
							|| (this._UserAccount.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UserAccount.Entity = null;
						previousValue.UserAccountAccessLogs.Remove(this);
					}
					this._UserAccount.Entity = value;
					if ((value != null))
					{
						value.UserAccountAccessLogs.Add(this);
						this._UserAccountID = value.ID;
					}
					else
					{
						// The key is written to the field directly, so the UserAccountID setter's
						// guard, hooks and events do not run for it.
						this._UserAccountID = default(int);
					}
					this.SendPropertyChanged("UserAccount");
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
		
		/// <summary>
		/// A new args object carries the name each setter passes; nothing is raised without a
		/// handler.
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
