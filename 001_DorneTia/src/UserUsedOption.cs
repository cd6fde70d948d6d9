/*
 * Maps rows of dbo.UserUsedOption onto tracked objects, each linking one UserAccount to an
 * OptionID with a last-used DateTime and an int Count. Setters use the same sequence as the other
 * entities: return if the value is equal, run the hook, raise PropertyChanging, store, raise
 * PropertyChanged, then run the hook. The UserAccount reference keeps UserAccountID in step with
 * it.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.UserUsedOption")]
	public partial class UserUsedOption : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _UserAccountID;
		
		private string _OptionID;
		
		private System.DateTime _LastUsedDateTime;
		
		private int _Count;
		
		private EntityRef<UserAccount> _UserAccount;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnUserAccountIDChanging(int value);
    partial void OnUserAccountIDChanged();
    partial void OnOptionIDChanging(string value);
    partial void OnOptionIDChanged();
    partial void OnLastUsedDateTimeChanging(System.DateTime value);
    partial void OnLastUsedDateTimeChanged();
    partial void OnCountChanging(int value);
    partial void OnCountChanged();
    #endregion
		
		public UserUsedOption()
		{
			this._UserAccount = default(EntityRef<UserAccount>);
			OnCreated();
		}
		
		/// <summary>
		/// No column here sets UpdateCheck and none is IsVersion, so the default UpdateCheck.Always
		/// applies: updates and deletes compare every mapped column's original value, and a row
		/// changed elsewhere since it was read causes a ChangeConflictException.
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
					// Once UserAccount has been loaded or assigned, changing this key directly
					// throws ForeignKeyReferenceAlreadyHasValueException; change the reference
					// instead.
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
		
		/// <summary>
		/// OptionID is required: VarChar(50) NOT NULL with CanBeNull=false; the setter checks
		/// neither null nor length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OptionID", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string OptionID
		{
			get
			{
				return this._OptionID;
			}
			set
			{
				if ((this._OptionID != value))
				{
					this.OnOptionIDChanging(value);
					this.SendPropertyChanging();
					this._OptionID = value;
					this.SendPropertyChanged("OptionID");
					this.OnOptionIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastUsedDateTime", DbType="DateTime NOT NULL")]
		public System.DateTime LastUsedDateTime
		{
			get
			{
				return this._LastUsedDateTime;
			}
			set
			{
				// DateTime != compares ticks only, so two values that differ only in Kind count as
				// equal and raise no change.
				if ((this._LastUsedDateTime != value))
				{
					this.OnLastUsedDateTimeChanging(value);
					this.SendPropertyChanging();
					this._LastUsedDateTime = value;
					this.SendPropertyChanged("LastUsedDateTime");
					this.OnLastUsedDateTimeChanged();
				}
			}
		}
		
		/// <summary>
		/// Count is stored exactly as given; the setter does no incrementing or range check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Count", DbType="Int NOT NULL")]
		public int Count
		{
			get
			{
				return this._Count;
			}
			set
			{
				if ((this._Count != value))
				{
					this.OnCountChanging(value);
					this.SendPropertyChanging();
					this._Count = value;
					this.SendPropertyChanged("Count");
					this.OnCountChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_UserUsedOption", Storage="_UserAccount", ThisKey="UserAccountID", OtherKey="ID", IsForeignKey=true)]
		public UserAccount UserAccount
		{
			get
			{
				return this._UserAccount.Entity;
			}
			set
			{
				UserAccount previousValue = this._UserAccount.Entity;
				// Runs when the account differs or the reference has never been loaded or
				// assigned; it detaches from the old account's UserUsedOptions before attaching to
				// the new one.
				if (((previousValue != value) 
							|| (this._UserAccount.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UserAccount.Entity = null;
						previousValue.UserUsedOptions.Remove(this);
					}
					this._UserAccount.Entity = value;
					if ((value != null))
					{
						value.UserUsedOptions.Add(this);
						this._UserAccountID = value.ID;
					}
					else
					{
						// UserAccountID is a non-nullable int, so clearing the reference writes 0
						// rather than null; assigning an account with ID 5 would write 5.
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
#pragma warning restore 1591
