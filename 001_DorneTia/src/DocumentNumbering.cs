/*
 * Maps rows of dbo.DocumentNumbering, which store a NextNumber value keyed by a document type and
 * an optional year, warehouse, terminal and document serial. The setters follow the same pattern
 * as the other entities: equality guard, partial hooks, PropertyChanging and PropertyChanged
 * events, and a throw when a raw foreign key changes after its reference is set. Every column is
 * marked UpdateCheck.Never and DBTimeStamp is the rowversion IsVersion column, so update conflicts
 * are detected by comparing only the row version. The four association setters copy the related ID
 * into the key field and keep the related entity's DocumentNumberings collection in step.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.ComponentModel;

namespace DorneTia
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DocumentNumbering")]
	public partial class DocumentNumbering : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared empty-name args for every PropertyChanging raise, as in the other entity classes.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _DocumentTypeID;
		
		/// <summary>
		/// Nullable SmallInt: null means no year is set, and any value must fit in a short (-32768
		/// to 32767).
		/// </summary>
		private System.Nullable<short> _Year;
		
		private System.Nullable<int> _WarehouseID;
		
		private System.Nullable<int> _TerminalID;
		
		/// <summary>
		/// Plain int with no range check in its setter.
		/// </summary>
		private int _NextNumber;
		
		/// <summary>
		/// Row version produced by the database. It is never meant to be set by callers, and it is
		/// reloaded after every insert and update.
		/// </summary>
		private System.Data.Linq.Binary _DBTimeStamp;
		
		private System.Nullable<int> _DocumentSerialID;
		
		private EntityRef<DocumentSerial> _DocumentSerial;
		
		private EntityRef<DocumentType> _DocumentType;
		
		private EntityRef<TerminalConfiguration> _TerminalConfiguration;
		
		private EntityRef<Warehouse> _Warehouse;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnDocumentTypeIDChanging(int value);
    partial void OnDocumentTypeIDChanged();
    partial void OnYearChanging(System.Nullable<short> value);
    partial void OnYearChanged();
    partial void OnWarehouseIDChanging(System.Nullable<int> value);
    partial void OnWarehouseIDChanged();
    partial void OnTerminalIDChanging(System.Nullable<int> value);
    partial void OnTerminalIDChanged();
    partial void OnNextNumberChanging(int value);
    partial void OnNextNumberChanged();
    partial void OnDBTimeStampChanging(System.Data.Linq.Binary value);
    partial void OnDBTimeStampChanged();
    partial void OnDocumentSerialIDChanging(System.Nullable<int> value);
    partial void OnDocumentSerialIDChanged();
    #endregion

		/// <summary>
		/// This entity has no child collections, so only the four EntityRefs are set to "nothing
		/// loaded". OnCreated runs last.
		/// </summary>
		public DocumentNumbering()
		{
			this._DocumentSerial = default(EntityRef<DocumentSerial>);
			this._DocumentType = default(EntityRef<DocumentType>);
			this._TerminalConfiguration = default(EntityRef<TerminalConfiguration>);
			this._Warehouse = default(EntityRef<Warehouse>);
			OnCreated();
		}
		
		/// <summary>
		/// Besides the primary key, UpdateCheck.Never keeps the ID out of the optimistic
		/// concurrency check; the version column does that job.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentTypeID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int DocumentTypeID
		{
			get
			{
				return this._DocumentTypeID;
			}
			set
			{
				if ((this._DocumentTypeID != value))
				{
					// Once DocumentType is loaded or assigned, the key may only change through the
					// DocumentType property, or ForeignKeyReferenceAlreadyHasValueException is
					// thrown.
					if (this._DocumentType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnDocumentTypeIDChanging(value);
					this.SendPropertyChanging();
					this._DocumentTypeID = value;
					this.SendPropertyChanged("DocumentTypeID");
					this.OnDocumentTypeIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Year", DbType="SmallInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<short> Year
		{
			get
			{
				return this._Year;
			}
			set
			{
				if ((this._Year != value))
				{
					this.OnYearChanging(value);
					this.SendPropertyChanging();
					this._Year = value;
					this.SendPropertyChanged("Year");
					this.OnYearChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarehouseID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> WarehouseID
		{
			get
			{
				return this._WarehouseID;
			}
			set
			{
				if ((this._WarehouseID != value))
				{
					// Same guard, tied to the Warehouse reference.
					if (this._Warehouse.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnWarehouseIDChanging(value);
					this.SendPropertyChanging();
					this._WarehouseID = value;
					this.SendPropertyChanged("WarehouseID");
					this.OnWarehouseIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TerminalID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> TerminalID
		{
			get
			{
				return this._TerminalID;
			}
			set
			{
				if ((this._TerminalID != value))
				{
					// Note that the reference guarding TerminalID is TerminalConfiguration, not a
					// property named after the key.
					if (this._TerminalConfiguration.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnTerminalIDChanging(value);
					this.SendPropertyChanging();
					this._TerminalID = value;
					this.SendPropertyChanged("TerminalID");
					this.OnTerminalIDChanged();
				}
			}
		}
		
		/// <summary>
		/// NextNumber has no concurrency check of its own. For example, two contexts both read 5
		/// and both write 6; the second SubmitChanges finds the row version changed and throws
		/// ChangeConflictException, rather than quietly writing 6 again.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NextNumber", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int NextNumber
		{
			get
			{
				return this._NextNumber;
			}
			set
			{
				if ((this._NextNumber != value))
				{
					this.OnNextNumberChanging(value);
					this.SendPropertyChanging();
					this._NextNumber = value;
					this.SendPropertyChanged("NextNumber");
					this.OnNextNumberChanged();
				}
			}
		}
		
		/// <summary>
		/// AutoSync.Always reloads the version after each insert and update. Without that, the next
		/// update would compare against a stale version and fail.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DBTimeStamp", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary DBTimeStamp
		{
			get
			{
				return this._DBTimeStamp;
			}
			set
			{
				// Binary's equality compares byte contents, so assigning an equal version held in
				// a new Binary raises no events.
				if ((this._DBTimeStamp != value))
				{
					this.OnDBTimeStampChanging(value);
					this.SendPropertyChanging();
					this._DBTimeStamp = value;
					this.SendPropertyChanged("DBTimeStamp");
					this.OnDBTimeStampChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentSerialID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> DocumentSerialID
		{
			get
			{
				return this._DocumentSerialID;
			}
			set
			{
				if ((this._DocumentSerialID != value))
				{
					if (this._DocumentSerial.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnDocumentSerialIDChanging(value);
					this.SendPropertyChanging();
					this._DocumentSerialID = value;
					this.SendPropertyChanged("DocumentSerialID");
					this.OnDocumentSerialIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentSerial_DocumentNumbering", Storage="_DocumentSerial", ThisKey="DocumentSerialID", OtherKey="ID", IsForeignKey=true)]
		public DocumentSerial DocumentSerial
		{
			get
			{
				return this._DocumentSerial.Entity;
			}
			set
			{
				DocumentSerial previousValue = this._DocumentSerial.Entity;
				// The change goes ahead when the serial differs, or on the first assignment even
				// if it is equal, so the reference counts as assigned.
				if (((previousValue != value) 
							|| (this._DocumentSerial.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentSerial.Entity = null;
						previousValue.DocumentNumberings.Remove(this);
					}
					this._DocumentSerial.Entity = value;
					if ((value != null))
					{
						value.DocumentNumberings.Add(this);
						// Writes the key field directly, because the DocumentSerialID setter would
						// throw now that the reference is assigned.
						this._DocumentSerialID = value.ID;
					}
					else
					{
						this._DocumentSerialID = default(Nullable<int>);
					}
					this.SendPropertyChanged("DocumentSerial");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_DocumentNumbering", Storage="_DocumentType", ThisKey="DocumentTypeID", OtherKey="ID", IsForeignKey=true)]
		public DocumentType DocumentType
		{
			get
			{
				return this._DocumentType.Entity;
			}
			set
			{
				DocumentType previousValue = this._DocumentType.Entity;
				if (((previousValue != value) 
							|| (this._DocumentType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentType.Entity = null;
						previousValue.DocumentNumberings.Remove(this);
					}
					this._DocumentType.Entity = value;
					if ((value != null))
					{
						value.DocumentNumberings.Add(this);
						this._DocumentTypeID = value.ID;
					}
					else
					{
						// A null DocumentType resets the non-nullable key to 0. No DeleteOnNull is
						// set, so the row stays.
						this._DocumentTypeID = default(int);
					}
					this.SendPropertyChanged("DocumentType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TerminalConfiguration_DocumentNumbering", Storage="_TerminalConfiguration", ThisKey="TerminalID", OtherKey="ID", IsForeignKey=true)]
		public TerminalConfiguration TerminalConfiguration
		{
			get
			{
				return this._TerminalConfiguration.Entity;
			}
			set
			{
				TerminalConfiguration previousValue = this._TerminalConfiguration.Entity;
				if (((previousValue != value) 
							|| (this._TerminalConfiguration.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TerminalConfiguration.Entity = null;
						// Removes this row from the old terminal's DocumentNumberings before it is
						// linked to the new one.
						previousValue.DocumentNumberings.Remove(this);
					}
					this._TerminalConfiguration.Entity = value;
					if ((value != null))
					{
						value.DocumentNumberings.Add(this);
						this._TerminalID = value.ID;
					}
					else
					{
						this._TerminalID = default(Nullable<int>);
					}
					this.SendPropertyChanged("TerminalConfiguration");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Warehouse_DocumentNumbering", Storage="_Warehouse", ThisKey="WarehouseID", OtherKey="ID", IsForeignKey=true)]
		public Warehouse Warehouse
		{
			get
			{
				return this._Warehouse.Entity;
			}
			set
			{
				Warehouse previousValue = this._Warehouse.Entity;
				if (((previousValue != value) 
							|| (this._Warehouse.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Warehouse.Entity = null;
						previousValue.DocumentNumberings.Remove(this);
					}
					this._Warehouse.Entity = value;
					if ((value != null))
					{
						value.DocumentNumberings.Add(this);
						this._WarehouseID = value.ID;
					}
					else
					{
						// With no warehouse, the nullable key returns to null.
						this._WarehouseID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Warehouse");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises PropertyChanging only when someone is subscribed. The DataContext relies on it to
		/// capture original values before the first edit.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Reports the changed property by name. Association setters pass the association's name,
		/// not the key's.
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
