/*
 * Maps a row of dbo.CompanyLog that records a RestoreDate against one company. CompanyID is the
 * stored key, and _Company holds the Company object once it is loaded or assigned. Setting Company
 * updates CompanyID and moves this row between the companies' CompanyLogs collections. Setting
 * CompanyID directly is allowed only while _Company is untouched. Each setter changes nothing and
 * raises nothing when the new value equals the old.
 */
namespace ValleBex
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CompanyLog")]
	public partial class CompanyLog : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _CompanyID;
		
		private System.DateTime _RestoreDate;
		
		/// <summary>
		/// The default EntityRef is neither loaded nor assigned, which is the state CompanyID's
		/// setter requires before it will accept a new key.
		/// </summary>
		private EntityRef<Company> _Company;
		
	#region Extensibility Method Definitions
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnCompanyIDChanging(int value);
	partial void OnCompanyIDChanged();
	partial void OnRestoreDateChanging(System.DateTime value);
	partial void OnRestoreDateChanged();
	#endregion
		
		public CompanyLog()
		{
			this._Company = default(EntityRef<Company>);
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
		
		/// <summary>
		/// Storage names the field the mapper reads and writes directly, so rows loaded from the
		/// database fill _CompanyID without running this setter or its exception check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompanyID", DbType="Int NOT NULL")]
		public int CompanyID
		{
			get
			{
				return this._CompanyID;
			}
			set
			{
				if ((this._CompanyID != value))
				{
					// A loaded or assigned company owns the key. Changing CompanyID from 4 to 9 on
					// such a row throws, while setting 4 again is skipped by the equality test
					// first.
					if (this._Company.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnCompanyIDChanging(value);
					this.SendPropertyChanging();
					this._CompanyID = value;
					this.SendPropertyChanged("CompanyID");
					this.OnCompanyIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RestoreDate", DbType="DateTime NOT NULL")]
		public System.DateTime RestoreDate
		{
			get
			{
				return this._RestoreDate;
			}
			set
			{
				// DateTime equality compares ticks only, so a value for the same instant with a
				// different Kind counts as unchanged. The old Kind is then kept and no events
				// fire.
				if ((this._RestoreDate != value))
				{
					this.OnRestoreDateChanging(value);
					this.SendPropertyChanging();
					this._RestoreDate = value;
					this.SendPropertyChanged("RestoreDate");
					this.OnRestoreDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Company_CompanyLog", Storage="_Company", ThisKey="CompanyID", OtherKey="ID", IsForeignKey=true)]
		public Company Company
		{
			get
			{
				return this._Company.Entity;
			}
			set
			{
				Company previousValue = this._Company.Entity;
				// The HasLoadedOrAssignedValue test lets the first assignment through even when it
				// equals the current value, such as null on a new row.
				if (((previousValue != value) 
							|| (this._Company.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Company.Entity = null;
						previousValue.CompanyLogs.Remove(this);
					}
					this._Company.Entity = value;
					if ((value != null))
					{
						value.CompanyLogs.Add(this);
						// A company with ID 21 sets CompanyID to 21 without CompanyID hooks or
						// events; a null company resets it to 0.
						this._CompanyID = value.ID;
					}
					else
					{
						this._CompanyID = default(int);
					}
					this.SendPropertyChanged("Company");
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
		/// Each raise allocates a new args object carrying the property name, unlike the shared
		/// empty one used for PropertyChanging.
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
