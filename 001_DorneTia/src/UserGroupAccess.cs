/*
 * Maps rows of dbo.UserGroupAccess onto tracked objects. Each row holds a UserGroupID, module and
 * option strings, four CanRead, CanEdit, CanInsert and CanDelete flags, and three optional
 * references to DocumentType, PaymentType and ServiceZone. Scalar setters use the same sequence as
 * elsewhere: return if the value is equal, run the hook, raise PropertyChanging, store the field,
 * raise PropertyChanged, then run the hook. Each optional reference is kept in step with a
 * nullable key field. Setting the reference writes the key. Once a reference has been loaded or
 * assigned, that key's own setter throws instead of changing it.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.UserGroupAccess")]
	public partial class UserGroupAccess : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every PropertyChanging event of every UserGroupAccess, so raising the event
		/// allocates nothing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		/// <summary>
		/// UserGroupID is a plain int with no EntityRef in this class, so its setter never throws,
		/// and nothing here checks that a matching group exists.
		/// </summary>
		private int _UserGroupID;
		
		private string _ModuleID;
		
		private string _OptionID;
		
		private bool _CanRead;
		
		private bool _CanEdit;
		
		private bool _CanInsert;
		
		private bool _CanDelete;
		
		private System.Data.Linq.Binary _DBTimeStamp;
		
		/// <summary>
		/// DocumentTypeID, ServiceZoneID and PaymentTypeID are nullable keys; null means the row
		/// has no such reference.
		/// </summary>
		private System.Nullable<int> _DocumentTypeID;
		
		private byte _OptionType;
		
		private System.Nullable<int> _ServiceZoneID;

        private System.Nullable<int> _PaymentTypeID;

        /// <summary>
        /// Each EntityRef holds one optional parent. A default instance has no entity and reports
        /// HasLoadedOrAssignedValue as false, which is what lets the matching key setter change the
        /// key freely.
        /// </summary>
        private EntityRef<DocumentType> _DocumentType;

        private EntityRef<PaymentType> _PaymentType;

        private EntityRef<ServiceZone> _ServiceZone;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnUserGroupIDChanging(int value);
    partial void OnUserGroupIDChanged();
    partial void OnModuleIDChanging(string value);
    partial void OnModuleIDChanged();
    partial void OnOptionIDChanging(string value);
    partial void OnOptionIDChanged();
    partial void OnCanReadChanging(bool value);
    partial void OnCanReadChanged();
    partial void OnCanEditChanging(bool value);
    partial void OnCanEditChanged();
    partial void OnCanInsertChanging(bool value);
    partial void OnCanInsertChanged();
    partial void OnCanDeleteChanging(bool value);
    partial void OnCanDeleteChanged();
    partial void OnDBTimeStampChanging(System.Data.Linq.Binary value);
    partial void OnDBTimeStampChanged();
    partial void OnDocumentTypeIDChanging(System.Nullable<int> value);
    partial void OnDocumentTypeIDChanged();
    partial void OnOptionTypeChanging(byte value);
    partial void OnOptionTypeChanged();
    partial void OnServiceZoneIDChanging(System.Nullable<int> value);
    partial void OnServiceZoneIDChanged();
    partial void OnPaymentTypeIDChanging(System.Nullable<int> value);
    partial void OnPaymentTypeIDChanged();
    #endregion

        /// <summary>
        /// Puts the three references in their empty default state, then calls OnCreated last, so
        /// any implementation of that hook sees them already initialized.
        /// </summary>
        public UserGroupAccess()
		{
			this._DocumentType = default(EntityRef<DocumentType>);
            this._PaymentType = default(EntityRef<PaymentType>);
            this._ServiceZone = default(EntityRef<ServiceZone>);
			OnCreated();
		}
		
		/// <summary>
		/// IDENTITY primary key: left out of the INSERT and copied back by AutoSync.OnInsert after
		/// SubmitChanges, so it reads 0 on a new object until then.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserGroupID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int UserGroupID
		{
			get
			{
				return this._UserGroupID;
			}
			set
			{
				if ((this._UserGroupID != value))
				{
					this.OnUserGroupIDChanging(value);
					this.SendPropertyChanging();
					this._UserGroupID = value;
					this.SendPropertyChanged("UserGroupID");
					this.OnUserGroupIDChanged();
				}
			}
		}
		
		/// <summary>
		/// ModuleID is a nullable NVarChar(100) and OptionID a nullable non-Unicode VarChar(100);
		/// the setters check neither length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModuleID", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string ModuleID
		{
			get
			{
				return this._ModuleID;
			}
			set
			{
				if ((this._ModuleID != value))
				{
					this.OnModuleIDChanging(value);
					this.SendPropertyChanging();
					this._ModuleID = value;
					this.SendPropertyChanged("ModuleID");
					this.OnModuleIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OptionID", DbType="VarChar(100)", UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CanRead", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool CanRead
		{
			get
			{
				return this._CanRead;
			}
			set
			{
				if ((this._CanRead != value))
				{
					this.OnCanReadChanging(value);
					this.SendPropertyChanging();
					this._CanRead = value;
					this.SendPropertyChanged("CanRead");
					this.OnCanReadChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CanEdit", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool CanEdit
		{
			get
			{
				return this._CanEdit;
			}
			set
			{
				if ((this._CanEdit != value))
				{
					this.OnCanEditChanging(value);
					this.SendPropertyChanging();
					this._CanEdit = value;
					this.SendPropertyChanged("CanEdit");
					this.OnCanEditChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CanInsert", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool CanInsert
		{
			get
			{
				return this._CanInsert;
			}
			set
			{
				if ((this._CanInsert != value))
				{
					this.OnCanInsertChanging(value);
					this.SendPropertyChanging();
					this._CanInsert = value;
					this.SendPropertyChanged("CanInsert");
					this.OnCanInsertChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CanDelete", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool CanDelete
		{
			get
			{
				return this._CanDelete;
			}
			set
			{
				if ((this._CanDelete != value))
				{
					this.OnCanDeleteChanging(value);
					this.SendPropertyChanging();
					this._CanDelete = value;
					this.SendPropertyChanged("CanDelete");
					this.OnCanDeleteChanged();
				}
			}
		}
		
		/// <summary>
		/// Row version supplied by the server and reloaded after each insert and update. As the
		/// only IsVersion column, it is what updates and deletes compare, while UpdateCheck.Never
		/// keeps every other column out of that check.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentTypeID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> DocumentTypeID
		{
			get
			{
				return this._DocumentTypeID;
			}
			set
			{
				if ((this._DocumentTypeID != value))
				{
					// Once DocumentType has been loaded or assigned, a raw key change would let
					// the key and the reference disagree, so the setter throws
					// ForeignKeyReferenceAlreadyHasValueException; change the DocumentType
					// property instead. The check runs only when the value differs, so assigning
					// the current key still succeeds.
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
		
		/// <summary>
		/// OptionType is held as a byte, so any value from 0 through 255 is accepted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OptionType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte OptionType
		{
			get
			{
				return this._OptionType;
			}
			set
			{
				if ((this._OptionType != value))
				{
					this.OnOptionTypeChanging(value);
					this.SendPropertyChanging();
					this._OptionType = value;
					this.SendPropertyChanged("OptionType");
					this.OnOptionTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ServiceZoneID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ServiceZoneID
		{
			get
			{
				return this._ServiceZoneID;
			}
			set
			{
				if ((this._ServiceZoneID != value))
				{
					// Same rule as DocumentTypeID: once ServiceZone has been loaded or assigned,
					// changing the key directly throws.
					if (this._ServiceZone.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnServiceZoneIDChanging(value);
					this.SendPropertyChanging();
					this._ServiceZoneID = value;
					this.SendPropertyChanged("ServiceZoneID");
					this.OnServiceZoneIDChanged();
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_PaymentTypeID", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<int> PaymentTypeID
        {
            get
            {
                return this._PaymentTypeID;
            }
            set
            {
                if ((this._PaymentTypeID != value))
                {
                    // Same rule for PaymentType: after it has been loaded or assigned, only the
                    // PaymentType property may change this key.
                    if (this._PaymentType.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.OnPaymentTypeIDChanging(value);
                    this.SendPropertyChanging();
                    this._PaymentTypeID = value;
                    this.SendPropertyChanged("PaymentTypeID");
                    this.OnPaymentTypeIDChanged();
                }
            }
        }

        /// <summary>
        /// Links DocumentTypeID to a DocumentType's ID. DeleteRule reaches the database only when
        /// DataContext.CreateDatabase builds the schema; LINQ to SQL does not itself delete these
        /// rows when a DocumentType is deleted.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_UserGroupAccess", Storage="_DocumentType", ThisKey="DocumentTypeID", OtherKey="ID", IsForeignKey=true, DeleteRule="CASCADE")]
		public DocumentType DocumentType
		{
			get
			{
				return this._DocumentType.Entity;
			}
			set
			{
				DocumentType previousValue = this._DocumentType.Entity;
				// Proceeds when the new entity differs, or when the reference has never been
				// loaded or assigned, so even a first assignment of null on a fresh object goes
				// through.
				if (((previousValue != value) 
							|| (this._DocumentType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// This side is cleared before the old DocumentType's collection is
						// updated, so during that Remove this entity already reports no
						// DocumentType.
						this._DocumentType.Entity = null;
						previousValue.UserGroupAccesses.Remove(this);
					}
					this._DocumentType.Entity = value;
					if ((value != null))
					{
						// For example, assigning a DocumentType whose ID is 12 adds this access to
						// its UserGroupAccesses and writes 12 into _DocumentTypeID, while
						// assigning null writes null. The field is written directly, skipping the
						// key setter's exception check, and no separate DocumentTypeID event is
						// raised.
						value.UserGroupAccesses.Add(this);
						this._DocumentTypeID = value.ID;
					}
					else
					{
						this._DocumentTypeID = default(Nullable<int>);
					}
					this.SendPropertyChanged("DocumentType");
				}
			}
		}

        /// <summary>
        /// PaymentType works like DocumentType: the same cascade delete rule for schema creation
        /// and the same ordering of clearing, removing, adding and copying PaymentTypeID from the
        /// new parent's ID.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "PaymentType_UserGroupAccess", Storage = "_PaymentType", ThisKey = "PaymentTypeID", OtherKey = "ID", IsForeignKey = true, DeleteRule = "CASCADE")]
        public PaymentType PaymentType
        {
            get
            {
                return this._PaymentType.Entity;
            }
            set
            {
                PaymentType previousValue = this._PaymentType.Entity;
                if (((previousValue != value)
                            || (this._PaymentType.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._PaymentType.Entity = null;
                        previousValue.UserGroupAccesses.Remove(this);
                    }
                    this._PaymentType.Entity = value;
                    if ((value != null))
                    {
                        value.UserGroupAccesses.Add(this);
                        this._PaymentTypeID = value.ID;
                    }
                    else
                    {
                        this._PaymentTypeID = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("PaymentType");
                }
            }
        }

        /// <summary>
        /// ServiceZone follows the same pattern but declares no DeleteRule; assigning it copies the
        /// zone's ID into _ServiceZoneID, or null when cleared.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="ServiceZone_UserGroupAccess", Storage="_ServiceZone", ThisKey="ServiceZoneID", OtherKey="ID", IsForeignKey=true)]
		public ServiceZone ServiceZone
		{
			get
			{
				return this._ServiceZone.Entity;
			}
			set
			{
				ServiceZone previousValue = this._ServiceZone.Entity;
				if (((previousValue != value) 
							|| (this._ServiceZone.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ServiceZone.Entity = null;
						previousValue.UserGroupAccesses.Remove(this);
					}
					this._ServiceZone.Entity = value;
					if ((value != null))
					{
						value.UserGroupAccesses.Add(this);
						this._ServiceZoneID = value.ID;
					}
					else
					{
						this._ServiceZoneID = default(Nullable<int>);
					}
					this.SendPropertyChanged("ServiceZone");
				}
			}
		}
		
		/// <summary>
		/// Raised once per effective change, before the field is written, including when a
		/// reference property changes.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises PropertyChanging only when a handler is attached; it is virtual so a subclass can
		/// override it.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates new event arguments per call, naming the changed property; reference setters
		/// pass the navigation property's name, not the key's.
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
#pragma warning restore 1591
