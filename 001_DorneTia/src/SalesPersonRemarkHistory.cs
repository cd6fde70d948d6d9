/*
 * Maps dbo.SalesPersonRemarkHistory for LINQ to SQL. Each row records a remark text for one
 * SalesPerson, with the time of the change and, optionally, the UserAccount that made it. The two
 * foreign keys, SalesPersonID and the nullable ChangedUserAccountID, are each paired with a
 * reference whose setter rewrites the key and moves this row between the owner's
 * SalesPersonRemarkHistories sets. Scalar setters follow the same hook-and-notify steps as the
 * other entities, and a key can no longer be set directly once its reference is loaded or
 * assigned.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SalesPersonRemarkHistory")]
	public partial class SalesPersonRemarkHistory : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _SalesPersonID;
		
		/// <summary>
		/// Nullable, so a history row may have no changing account; the reference setter writes
		/// null here when UserAccount is set to null.
		/// </summary>
		private System.Nullable<int> _ChangedUserAccountID;
		
		/// <summary>
		/// Not nullable: a new row starts at default(DateTime), which is below the smallest value
		/// the SQL DateTime type accepts, so it has to be set before insert.
		/// </summary>
		private System.DateTime _ChangedDateTime;
		
		private string _Remarks;
		
		private EntityRef<UserAccount> _UserAccount;
		
		private EntityRef<SalesPerson> _SalesPerson;
		
	#region Extensibility Method Definitions
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnSalesPersonIDChanging(int value);
	partial void OnSalesPersonIDChanged();
	partial void OnChangedUserAccountIDChanging(System.Nullable<int> value);
	partial void OnChangedUserAccountIDChanged();
	partial void OnChangedDateTimeChanging(System.DateTime value);
	partial void OnChangedDateTimeChanged();
	partial void OnRemarksChanging(string value);
	partial void OnRemarksChanged();
	#endregion
		
		public SalesPersonRemarkHistory()
		{
			this._UserAccount = default(EntityRef<UserAccount>);
			this._SalesPerson = default(EntityRef<SalesPerson>);
			OnCreated();
		}
		
		/// <summary>
		/// Only Remarks opts out with UpdateCheck.Never. With no version column, the other columns'
		/// original values are compared on update and delete.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesPersonID", DbType="Int NOT NULL")]
		public int SalesPersonID
		{
			get
			{
				return this._SalesPersonID;
			}
			set
			{
				if ((this._SalesPersonID != value))
				{
					if (this._SalesPerson.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnSalesPersonIDChanging(value);
					this.SendPropertyChanging();
					this._SalesPersonID = value;
					this.SendPropertyChanged("SalesPersonID");
					this.OnSalesPersonIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChangedUserAccountID", DbType="Int")]
		public System.Nullable<int> ChangedUserAccountID
		{
			get
			{
				return this._ChangedUserAccountID;
			}
			set
			{
				if ((this._ChangedUserAccountID != value))
				{
					// Throws once UserAccount has been loaded or assigned; the account then has to
					// be changed through that property.
					if (this._UserAccount.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnChangedUserAccountIDChanging(value);
					this.SendPropertyChanging();
					this._ChangedUserAccountID = value;
					this.SendPropertyChanged("ChangedUserAccountID");
					this.OnChangedUserAccountIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChangedDateTime", DbType="DateTime NOT NULL")]
		public System.DateTime ChangedDateTime
		{
			get
			{
				return this._ChangedDateTime;
			}
			set
			{
				if ((this._ChangedDateTime != value))
				{
					this.OnChangedDateTimeChanging(value);
					this.SendPropertyChanging();
					this._ChangedDateTime = value;
					this.SendPropertyChanged("ChangedDateTime");
					this.OnChangedDateTimeChanged();
				}
			}
		}
		
		/// <summary>
		/// Left out of the concurrency comparison, so a concurrent change to only this text is not
		/// detected as a conflict.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Remarks", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Remarks
		{
			get
			{
				return this._Remarks;
			}
			set
			{
				if ((this._Remarks != value))
				{
					this.OnRemarksChanging(value);
					this.SendPropertyChanging();
					this._Remarks = value;
					this.SendPropertyChanged("Remarks");
					this.OnRemarksChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_SalesPersonRemarkHistory", Storage="_UserAccount", ThisKey="ChangedUserAccountID", OtherKey="ID", IsForeignKey=true)]
		public UserAccount UserAccount
		{
			get
			{
				return this._UserAccount.Entity;
			}
			// Runs when the account differs or the reference was never loaded or assigned. It
			// clears the old reference before leaving the old account's
			// SalesPersonRemarkHistories, then joins the new account's set and copies its ID. For
			// example, account 12 gives ChangedUserAccountID 12, and null gives null.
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
						previousValue.SalesPersonRemarkHistories.Remove(this);
					}
					this._UserAccount.Entity = value;
					if ((value != null))
					{
						value.SalesPersonRemarkHistories.Add(this);
						this._ChangedUserAccountID = value.ID;
					}
					else
					{
						this._ChangedUserAccountID = default(Nullable<int>);
					}
					this.SendPropertyChanged("UserAccount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesPerson_SalesPersonRemarkHistory", Storage="_SalesPerson", ThisKey="SalesPersonID", OtherKey="ID", IsForeignKey=true)]
		public SalesPerson SalesPerson
		{
			get
			{
				return this._SalesPerson.Entity;
			}
			set
			{
				// With SalesPerson's callbacks, moving row r from A to B works as follows.
				// A.SalesPersonRemarkHistories.Remove(r) runs A's detach callback, whose
				// r.SalesPerson = null changes nothing because the reference is already cleared.
				// B's Add runs B's attach callback, whose r.SalesPerson = B changes nothing
				// because B is already stored. SalesPersonID then becomes B.ID.
				SalesPerson previousValue = this._SalesPerson.Entity;
				if (((previousValue != value) 
							|| (this._SalesPerson.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SalesPerson.Entity = null;
						previousValue.SalesPersonRemarkHistories.Remove(this);
					}
					this._SalesPerson.Entity = value;
					if ((value != null))
					{
						value.SalesPersonRemarkHistories.Add(this);
						this._SalesPersonID = value.ID;
					}
					else
					{
						// SalesPersonID cannot be null, so removing the owner sets it to 0.
						this._SalesPersonID = default(int);
					}
					this.SendPropertyChanged("SalesPerson");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Same notification helpers as the other entities: the changing event uses the shared
		/// empty-name arguments, and the changed event sends the property name.
		/// </summary>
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
