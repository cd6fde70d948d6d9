/*
 * Maps a dbo.ActiveLogin row to an object for LINQ to SQL: a user account ID, a terminal ID, login
 * and last activity times, and an address text. Plain columns follow the pattern of comparing,
 * calling a hook, notifying, storing, notifying and calling a hook. The user account link is kept
 * twice: as the UserAccountID column and as the UserAccount reference held in an EntityRef. The
 * reference setter keeps the two in step and updates the account's ActiveLogins collection. Once
 * the reference is loaded or assigned, the ID column can no longer be changed directly.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ActiveLogin")]
	public partial class ActiveLogin : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _UserAccountID;
		
		private int _TerminalID;
		
		private System.DateTime _LoginDate;
		
		private System.DateTime _LastActivityDate;
		
		private string _IPAddress;
		
		/// <summary>
		/// Holds the related account. It is empty until loaded or assigned, which
		/// HasLoadedOrAssignedValue reports.
		/// </summary>
		private EntityRef<UserAccount> _UserAccount;
		
	#region Extensibility Method Definitions
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnUserAccountIDChanging(int value);
	partial void OnUserAccountIDChanged();
	partial void OnTerminalIDChanging(int value);
	partial void OnTerminalIDChanged();
	partial void OnLoginDateChanging(System.DateTime value);
	partial void OnLoginDateChanged();
	partial void OnLastActivityDateChanging(System.DateTime value);
	partial void OnLastActivityDateChanged();
	partial void OnIPAddressChanging(string value);
	partial void OnIPAddressChanged();
	#endregion
		
		public ActiveLogin()
		{
			this._UserAccount = default(EntityRef<UserAccount>);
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
					// Once the UserAccount reference is loaded or set, a different ID here throws
					// ForeignKeyReferenceAlreadyHasValueException. Assigning the same ID still
					// passes, because the equality check runs first.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TerminalID", DbType="Int NOT NULL")]
		public int TerminalID
		{
			get
			{
				return this._TerminalID;
			}
			set
			{
				if ((this._TerminalID != value))
				{
					// TerminalID has no reference object in this class, so it can be set at any
					// time.
					this.OnTerminalIDChanging(value);
					this.SendPropertyChanging();
					this._TerminalID = value;
					this.SendPropertyChanged("TerminalID");
					this.OnTerminalIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LoginDate", DbType="DateTime NOT NULL")]
		public System.DateTime LoginDate
		{
			get
			{
				return this._LoginDate;
			}
			set
			{
				if ((this._LoginDate != value))
				{
					this.OnLoginDateChanging(value);
					this.SendPropertyChanging();
					this._LoginDate = value;
					this.SendPropertyChanged("LoginDate");
					this.OnLoginDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastActivityDate", DbType="DateTime NOT NULL")]
		public System.DateTime LastActivityDate
		{
			get
			{
				return this._LastActivityDate;
			}
			set
			{
				if ((this._LastActivityDate != value))
				{
					this.OnLastActivityDateChanging(value);
					this.SendPropertyChanging();
					this._LastActivityDate = value;
					this.SendPropertyChanged("LastActivityDate");
					this.OnLastActivityDateChanged();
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_ActiveLogin", Storage="_UserAccount", ThisKey="UserAccountID", OtherKey="ID", IsForeignKey=true)]
		public UserAccount UserAccount
		{
			get
			{
				return this._UserAccount.Entity;
			}
			set
			{
				UserAccount previousValue = this._UserAccount.Entity;
				// Also runs when the reference was never loaded or assigned. Assigning null at
				// that point still marks it as assigned and sets the ID to 0.
				if (((previousValue != value) 
							|| (this._UserAccount.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the login leaves the old account's
						// collection. Should that removal set UserAccount back to null, the nested
						// call finds previous and new both null and stops at the check above.
						this._UserAccount.Entity = null;
						previousValue.ActiveLogins.Remove(this);
					}
					this._UserAccount.Entity = value;
					if ((value != null))
					{
						value.ActiveLogins.Add(this);
						// The key is copied from the account at this moment, so an account not yet
						// inserted, whose ID is still 0, gives 0. The field is written directly,
						// skipping the throwing setter, and no UserAccountID event or hook runs.
						this._UserAccountID = value.ID;
					}
					else
					{
						// With no account, the non-nullable key falls back to 0.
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
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
