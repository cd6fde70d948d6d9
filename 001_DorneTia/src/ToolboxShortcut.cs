/*
 * Maps dbo.ToolboxShortcut, tying one OptionID string to a user account. Scalar setters act only
 * on a real change and raise PropertyChanging, then PropertyChanged, around the store, with
 * partial hooks before and after. UserAccountID and the UserAccount reference share state: the
 * reference setter writes the key and moves the row between accounts' ToolboxShortcuts
 * collections, and the key setter throws once the reference holds a value.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ToolboxShortcut")]
	public partial class ToolboxShortcut : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _UserAccountID;
		
		private string _OptionID;
		
		private EntityRef<UserAccount> _UserAccount;
		
	#region Extensibility Method Definitions
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnUserAccountIDChanging(int value);
	partial void OnUserAccountIDChanged();
    partial void OnOptionIDChanging(string value);
    partial void OnOptionIDChanged();
	#endregion
		
		public ToolboxShortcut()
		{
			// A default EntityRef is neither loaded nor assigned, so UserAccountID can be set
			// directly on a new object until UserAccount is set.
			this._UserAccount = default(EntityRef<UserAccount>);
			OnCreated();
		}
		
		/// <summary>
		/// Generated by the database; AutoSync.OnInsert writes it back after insert, and it reads 0
		/// before.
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
					// Throws ForeignKeyReferenceAlreadyHasValueException when UserAccount is
					// already loaded or assigned, because the key and the reference would then
					// disagree; set UserAccount instead.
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
		/// Stored as VarChar(50) NOT NULL; string comparison is by value, so reassigning an equal
		/// OptionID raises nothing.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_ToolboxShortcut", Storage="_UserAccount", ThisKey="UserAccountID", OtherKey="ID", IsForeignKey=true)]
		public UserAccount UserAccount
		{
			get
			{
				return this._UserAccount.Entity;
			}
			set
			{
				UserAccount previousValue = this._UserAccount.Entity;
				// Runs when the account differs or the reference was never loaded or assigned, so
				// even a first assignment of null marks it as assigned and blocks later direct
				// UserAccountID writes.
				if (((previousValue != value) 
							|| (this._UserAccount.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before Remove means a removal callback that sets
						// UserAccount back to null finds nothing to change.
						this._UserAccount.Entity = null;
						previousValue.ToolboxShortcuts.Remove(this);
					}
					this._UserAccount.Entity = value;
					if ((value != null))
					{
						value.ToolboxShortcuts.Add(this);
						// For example, an account with ID 12 yields UserAccountID 12; assigning
						// null below leaves 0.
						this._UserAccountID = value.ID;
					}
					else
					{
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
