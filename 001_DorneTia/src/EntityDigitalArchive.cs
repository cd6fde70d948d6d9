/*
 * Maps one row of dbo.EntityDigitalArchive to a LINQ to SQL object with an entity ID, a type code,
 * designation, category, file name and size, URL, remarks, creation date and active flag. A column
 * setter acts only when the value really changes. It wraps the field write in its partial Changing
 * and Changed hooks and in PropertyChanging and PropertyChanged events. The single association,
 * Entity, keeps EntityID and the parent's EntityDigitalArchives collection in step. Once that
 * reference is loaded or assigned, EntityID can no longer be written directly.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.EntityDigitalArchive")]
	public partial class EntityDigitalArchive : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args object with an empty property name is passed with every PropertyChanging
		/// raised here, so listeners cannot tell which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _EntityID;
		
		private byte _Type;
		
		private string _Designation;
		
		private string _Category;
		
		private string _Filename;
		
		private System.Nullable<long> _FileSizeInBytes;
		
		private string _URL;
		
		private string _Remarks;
		
		private System.DateTime _CreationDate;
		
		private bool _IsActive;
		
		/// <summary>
		/// Whether EntityID may still be written directly depends on this reference's
		/// HasLoadedOrAssignedValue flag.
		/// </summary>
		private EntityRef<Entity> _Entity;
		
	#region Extensibility Method Definitions
	/// <summary>
	/// Partial hooks left without an implementation are dropped together with their calls. LINQ to
	/// SQL calls OnLoaded after reading a row and OnValidate when changes are submitted.
	/// </summary>
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnEntityIDChanging(int value);
	partial void OnEntityIDChanged();
	partial void OnTypeChanging(byte value);
	partial void OnTypeChanged();
	partial void OnDesignationChanging(string value);
	partial void OnDesignationChanged();
	partial void OnCategoryChanging(string value);
	partial void OnCategoryChanged();
	partial void OnFilenameChanging(string value);
	partial void OnFilenameChanged();
	partial void OnFileSizeInBytesChanging(System.Nullable<long> value);
	partial void OnFileSizeInBytesChanged();
	partial void OnURLChanging(string value);
	partial void OnURLChanged();
	partial void OnRemarksChanging(string value);
	partial void OnRemarksChanged();
	partial void OnCreationDateChanging(System.DateTime value);
	partial void OnCreationDateChanged();
	partial void OnIsActiveChanging(bool value);
	partial void OnIsActiveChanged();
	#endregion
		
		/// <summary>
		/// Only the parent reference is reset here, because this class holds no child collections.
		/// </summary>
		public EntityDigitalArchive()
		{
			this._Entity = default(EntityRef<Entity>);
			OnCreated();
		}
		
		/// <summary>
		/// This identity value comes from the database and is copied back into _ID after insert, so
		/// a new object reads 0 until then.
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
					// Changing the raw key while the Entity reference is set would leave the two
					// disagreeing, so the setter throws. Such a change must go through the Entity
					// property.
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
		/// TinyInt maps to byte, so Type can hold 0 to 255. What each value means is not defined
		/// here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="TinyInt NOT NULL")]
		public byte Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this.OnTypeChanging(value);
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
					this.OnTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false tells LINQ to SQL that this column holds no nulls, matching the NOT NULL
		/// in its DbType.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Category", DbType="NVarChar(50)")]
		public string Category
		{
			get
			{
				return this._Category;
			}
			set
			{
				if ((this._Category != value))
				{
					this.OnCategoryChanging(value);
					this.SendPropertyChanging();
					this._Category = value;
					this.SendPropertyChanged("Category");
					this.OnCategoryChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Filename", DbType="NVarChar(300)")]
		public string Filename
		{
			get
			{
				return this._Filename;
			}
			set
			{
				if ((this._Filename != value))
				{
					this.OnFilenameChanging(value);
					this.SendPropertyChanging();
					this._Filename = value;
					this.SendPropertyChanged("Filename");
					this.OnFilenameChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable long with the lifted comparison: going from null to 0 counts as a change, while
		/// null to null does not.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FileSizeInBytes", DbType="BigInt")]
		public System.Nullable<long> FileSizeInBytes
		{
			get
			{
				return this._FileSizeInBytes;
			}
			set
			{
				if ((this._FileSizeInBytes != value))
				{
					this.OnFileSizeInBytesChanging(value);
					this.SendPropertyChanging();
					this._FileSizeInBytes = value;
					this.SendPropertyChanged("FileSizeInBytes");
					this.OnFileSizeInBytesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_URL", DbType="NVarChar(500)")]
		public string URL
		{
			get
			{
				return this._URL;
			}
			set
			{
				if ((this._URL != value))
				{
					this.OnURLChanging(value);
					this.SendPropertyChanging();
					this._URL = value;
					this.SendPropertyChanged("URL");
					this.OnURLChanged();
				}
			}
		}
		
		/// <summary>
		/// With UpdateCheck.Never, this NVarChar(MAX) column is left out of the optimistic
		/// concurrency check on update.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreationDate", DbType="DateTime NOT NULL")]
		public System.DateTime CreationDate
		{
			get
			{
				return this._CreationDate;
			}
			set
			{
				if ((this._CreationDate != value))
				{
					this.OnCreationDateChanging(value);
					this.SendPropertyChanging();
					this._CreationDate = value;
					this.SendPropertyChanged("CreationDate");
					this.OnCreationDateChanged();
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Entity_EntityDigitalArchive", Storage="_Entity", ThisKey="EntityID", OtherKey="ID", IsForeignKey=true)]
		public Entity Entity
		{
			get
			{
				return this._Entity.Entity;
			}
			set
			{
				Entity previousValue = this._Entity.Entity;
				// The second condition lets the first assignment run even when it matches the
				// current value, such as null, so the reference counts as assigned afterwards.
				if (((previousValue != value) 
							|| (this._Entity.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old parent's collection drops this
						// row. A callback from that removal that sets null then meets the guard
						// and changes nothing.
						this._Entity.Entity = null;
						previousValue.EntityDigitalArchives.Remove(this);
					}
					this._Entity.Entity = value;
					if ((value != null))
					{
						value.EntityDigitalArchives.Add(this);
						// The key is copied straight into the field, skipping the EntityID
						// setter's exception check, hooks and events.
						this._EntityID = value.ID;
					}
					else
					{
						// The key is a non-nullable int, so detaching the entity leaves EntityID
						// at 0.
						this._EntityID = default(int);
					}
					this.SendPropertyChanged("Entity");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Does nothing without subscribers; otherwise it passes the shared empty-name args.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Each call builds a new args object with the given name. The Entity setter passes
		/// "Entity" even though it also rewrites EntityID.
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
