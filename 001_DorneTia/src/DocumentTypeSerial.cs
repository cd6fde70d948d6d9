/*
 * Maps a row of dbo.DocumentTypeSerial that links one DocumentType to one DocumentSerial, with
 * each link held both as an int key and as an EntityRef. A key setter throws once its matching
 * reference has been loaded or assigned. The reference setters then keep the key and both parents'
 * DocumentTypeSerials collections consistent. Neither link uses DeleteOnNull, so clearing one does
 * not delete the row.
 */
#pragma warning disable 1591

namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DocumentTypeSerial")]
	public partial class DocumentTypeSerial : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _DocumentTypeID;
		
		private int _DocumentSerialID;
		
		private EntityRef<DocumentSerial> _DocumentSerial;
		
		private EntityRef<DocumentType> _DocumentType;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnDocumentTypeIDChanging(int value);
    partial void OnDocumentTypeIDChanged();
    partial void OnDocumentSerialIDChanging(int value);
    partial void OnDocumentSerialIDChanged();
    #endregion
		
		public DocumentTypeSerial()
		{
			// Default EntityRefs hold no loaded or assigned value, so both key setters accept
			// changes until a reference is set or loaded.
			this._DocumentSerial = default(EntityRef<DocumentSerial>);
			this._DocumentType = default(EntityRef<DocumentType>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentTypeID", DbType="Int NOT NULL")]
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
					// Once DocumentType is loaded or assigned, changing only the key would leave
					// it out of step with the reference, so the setter throws; change the key
					// through the DocumentType property.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentSerialID", DbType="Int NOT NULL")]
		public int DocumentSerialID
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentSerial_DocumentTypeSerial", Storage="_DocumentSerial", ThisKey="DocumentSerialID", OtherKey="ID", IsForeignKey=true)]
		public DocumentSerial DocumentSerial
		{
			get
			{
				return this._DocumentSerial.Entity;
			}
			set
			{
				DocumentSerial previousValue = this._DocumentSerial.Entity;
				// The second test lets even a null assignment through the first time, which marks
				// the reference as assigned and locks DocumentSerialID.
				if (((previousValue != value) 
							|| (this._DocumentSerial.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this row is removed from the old
						// serial's collection, so any call back into this setter sees null, finds
						// no change and stops.
						this._DocumentSerial.Entity = null;
						previousValue.DocumentTypeSerials.Remove(this);
					}
					this._DocumentSerial.Entity = value;
					if ((value != null))
					{
						value.DocumentTypeSerials.Add(this);
						// The key field is written directly, bypassing the throwing setter and its
						// hooks; for example, a serial with ID 12 leaves DocumentSerialID reading
						// 12.
						this._DocumentSerialID = value.ID;
					}
					else
					{
						// Without DeleteOnNull, clearing the serial keeps the row and leaves
						// DocumentSerialID at 0 in memory.
						this._DocumentSerialID = default(int);
					}
					this.SendPropertyChanged("DocumentSerial");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_DocumentTypeSerial", Storage="_DocumentType", ThisKey="DocumentTypeID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.DocumentTypeSerials.Remove(this);
					}
					this._DocumentType.Entity = value;
					if ((value != null))
					{
						value.DocumentTypeSerials.Add(this);
						this._DocumentTypeID = value.ID;
					}
					else
					{
						// The same applies to the document type: clearing it sets DocumentTypeID
						// to 0 and the row stays.
						this._DocumentTypeID = default(int);
					}
					this.SendPropertyChanged("DocumentType");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Every changing notice reuses the one empty-named argument object.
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
