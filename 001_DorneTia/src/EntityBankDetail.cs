/*
 * Maps rows of dbo.EntityBankDetail to objects for LINQ to SQL, with one property per column and
 * one Entity reference that owns the EntityID key. Each column setter returns early on an equal
 * value. Otherwise it runs its Changing hook, PropertyChanging, the field write, PropertyChanged
 * and its Changed hook, in that order. The Entity setter moves this record between the parents'
 * EntityBankDetails collections and copies the parent's ID into EntityID. After that, EntityID can
 * no longer be changed on its own.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.EntityBankDetail")]
	public partial class EntityBankDetail : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single args instance is reused for every PropertyChanging raise, so no allocation
		/// happens per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _EntityID;
		
		private string _Code;
		
		private string _Designation;
		
		private string _BIN;
		
		private string _Balcony;
		
		private string _AccountNumber;
		
		private string _IBAN;
		
		private string _SWIFT;
		
		/// <summary>
		/// Stays empty until it is loaded or assigned, and until then EntityID may be set directly.
		/// </summary>
		private EntityRef<Entity> _Entity;
		
	#region Extensibility Method Definitions
	/// <summary>
	/// Optional hooks for another part of this partial class. Calls to hooks without a body are
	/// removed by the language. LINQ to SQL calls OnLoaded after materialising a row and OnValidate
	/// before submitting changes.
	/// </summary>
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnEntityIDChanging(int value);
	partial void OnEntityIDChanged();
	partial void OnCodeChanging(string value);
	partial void OnCodeChanged();
	partial void OnDesignationChanging(string value);
	partial void OnDesignationChanged();
	partial void OnBINChanging(string value);
	partial void OnBINChanged();
	partial void OnBalconyChanging(string value);
	partial void OnBalconyChanged();
	partial void OnAccountNumberChanging(string value);
	partial void OnAccountNumberChanged();
	partial void OnIBANChanging(string value);
	partial void OnIBANChanged();
	partial void OnSWIFTChanging(string value);
	partial void OnSWIFTChanged();
	#endregion
		
		public EntityBankDetail()
		{
			// Starting with an empty reference is what lets EntityID be set before any parent is
			// attached.
			this._Entity = default(EntityRef<Entity>);
			OnCreated();
		}
		
		/// <summary>
		/// The database generates this identity on insert, and AutoSync writes it back into _ID
		/// once the insert completes.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityID", DbType="Int NOT NULL")]
		public int EntityID
		{
			get
			{
				return this._EntityID;
			}
			set
			{
				if ((this._EntityID != value))
				{
					// Once a parent is loaded or assigned, the key belongs to the reference. For
					// example, after Entity is set to a parent with ID 5, setting EntityID to 9
					// throws, while setting it to 5 does nothing.
					if (this._Entity.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnEntityIDChanging(value);
					this.SendPropertyChanging();
					this._EntityID = value;
					this.SendPropertyChanged("EntityID");
					this.OnEntityIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Code and Designation are the only required text columns here. CanBeNull=false lets LINQ
		/// to SQL treat them as NOT NULL, although the setters accept null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(10) NOT NULL", CanBeNull=false)]
		public string Code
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
		/// The remaining bank columns are optional strings of up to 50 characters and use the same
		/// setter sequence.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BIN", DbType="NVarChar(50)")]
		public string BIN
		{
			get
			{
				return this._BIN;
			}
			set
			{
				if ((this._BIN != value))
				{
					this.OnBINChanging(value);
					this.SendPropertyChanging();
					this._BIN = value;
					this.SendPropertyChanged("BIN");
					this.OnBINChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Balcony", DbType="NVarChar(50)")]
		public string Balcony
		{
			get
			{
				return this._Balcony;
			}
			set
			{
				if ((this._Balcony != value))
				{
					this.OnBalconyChanging(value);
					this.SendPropertyChanging();
					this._Balcony = value;
					this.SendPropertyChanged("Balcony");
					this.OnBalconyChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccountNumber", DbType="NVarChar(50)")]
		public string AccountNumber
		{
			get
			{
				return this._AccountNumber;
			}
			set
			{
				if ((this._AccountNumber != value))
				{
					this.OnAccountNumberChanging(value);
					this.SendPropertyChanging();
					this._AccountNumber = value;
					this.SendPropertyChanged("AccountNumber");
					this.OnAccountNumberChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IBAN", DbType="NVarChar(50)")]
		public string IBAN
		{
			get
			{
				return this._IBAN;
			}
			set
			{
				if ((this._IBAN != value))
				{
					this.OnIBANChanging(value);
					this.SendPropertyChanging();
					this._IBAN = value;
					this.SendPropertyChanged("IBAN");
					this.OnIBANChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SWIFT", DbType="NVarChar(50)")]
		public string SWIFT
		{
			get
			{
				return this._SWIFT;
			}
			set
			{
				if ((this._SWIFT != value))
				{
					this.OnSWIFTChanging(value);
					this.SendPropertyChanging();
					this._SWIFT = value;
					this.SendPropertyChanged("SWIFT");
					this.OnSWIFTChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Entity_EntityBankDetail", Storage="_Entity", ThisKey="EntityID", OtherKey="ID", IsForeignKey=true)]
		public Entity Entity
		{
			get
			{
				return this._Entity.Entity;
			}
			set
			{
				Entity previousValue = this._Entity.Entity;
				// Passes on a real change, or on any assignment while the reference was never
				// loaded or assigned. That makes even a first null assignment mark the reference
				// as assigned.
				if (((previousValue != value) 
							|| (this._Entity.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before removing this record from the old parent
						// means that a callback from that collection, setting null, finds nothing
						// to change and stops.
						this._Entity.Entity = null;
						previousValue.EntityBankDetails.Remove(this);
					}
					this._Entity.Entity = value;
					if ((value != null))
					{
						value.EntityBankDetails.Add(this);
						// Bypasses the EntityID setter, which would throw here, and keeps the key
						// equal to the new parent's ID.
						this._EntityID = value.ID;
					}
					else
					{
						// With no parent, the key falls back to 0.
						this._EntityID = default(int);
					}
					this.SendPropertyChanged("Entity");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Used by every setter, including the Entity setter. When there are no subscribers,
		/// nothing is raised.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike PropertyChanging, each raise builds new args carrying the changed property's
		/// name.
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
