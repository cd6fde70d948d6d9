/*
 * Maps one row of dbo.StoreTerminalConfiguration for LINQ to SQL, linking a store to a terminal
 * configuration and to up to five optional document types. Each foreign-key column has a plain ID
 * property and a matching association property backed by an EntityRef, and the code keeps the two
 * in step. Once an association has been loaded or assigned, its ID setter refuses changes, and the
 * association setter writes the ID field itself. Every setter raises PropertyChanging before it
 * writes and PropertyChanged after, which is how a DataContext's change tracker learns of edits,
 * and association setters also move this row from the old parent's collection to the new one's.
 */
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace DorneTia
{
    /// <summary>
    /// The Table attribute binds the class to dbo.StoreTerminalConfiguration. Each Column attribute
    /// below names the backing field that LINQ to SQL reads and writes directly, so rows loaded
    /// from the database fill the fields without going through the property setters and their
    /// checks.
    /// </summary>
    [Table(Name = "dbo.StoreTerminalConfiguration")]
    public class StoreTerminalConfiguration : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Shared by every PropertyChanging event. The event carries no property name, so one
        /// static instance serves all instances and all setters without allocating.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        private int _ID;
        private int _StoreID;
        private int _TerminalConfigurationID;
        private int? _InvoiceDocumentTypeID;
        private int? _CreditNoteDocumentTypeID;
        private int? _TransportDocumentTypeID;
        private int? _InvoiceElectronicDocumentTypeID;
        private int? _CreditNoteElectronicDocumentTypeID;
        /// <summary>
        /// Each DocumentType reference pairs with one nullable key, as the Association attributes
        /// below declare: _DocumentType with CreditNoteDocumentTypeID, _DocumentType1 with
        /// CreditNoteElectronicDocumentTypeID, _DocumentType2 with InvoiceDocumentTypeID,
        /// _DocumentType3 with InvoiceElectronicDocumentTypeID and _DocumentType4 with
        /// TransportDocumentTypeID.
        /// </summary>
        private EntityRef<DocumentType> _DocumentType;
        private EntityRef<DocumentType> _DocumentType1;
        private EntityRef<DocumentType> _DocumentType2;
        private EntityRef<DocumentType> _DocumentType3;
        private EntityRef<Store> _Store;
        private EntityRef<DocumentType> _DocumentType4;
        private EntityRef<TerminalConfiguration> _TerminalConfiguration;

        /// <summary>
        /// Puts every EntityRef in its default, unloaded state, so HasLoadedOrAssignedValue starts
        /// false and the ID setters accept values until an association is loaded or assigned.
        /// </summary>
        public StoreTerminalConfiguration()
        {
            _DocumentType = default(EntityRef<DocumentType>);
            _DocumentType1 = default(EntityRef<DocumentType>);
            _DocumentType2 = default(EntityRef<DocumentType>);
            _DocumentType3 = default(EntityRef<DocumentType>);
            _Store = default(EntityRef<Store>);
            _DocumentType4 = default(EntityRef<DocumentType>);
            _TerminalConfiguration = default(EntityRef<TerminalConfiguration>);
        }

        /// <summary>
        /// Identity key generated by the database; AutoSync.OnInsert makes the DataContext copy the
        /// new value back into _ID after an insert, so a new instance reads 0 until then unless set
        /// by hand.
        /// </summary>
        [Column(Storage = "_ID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID
        {
            get { return _ID; }
            set
            {
                // An equal value returns here, so no events fire and the tracker records no
                // change.
                if (_ID != value)
                {
                    SendPropertyChanging();
                    _ID = value;
                    SendPropertyChanged("ID");
                }
            }
        }

        [Column(Storage = "_StoreID", DbType = "Int NOT NULL")]
        public int StoreID
        {
            get { return _StoreID; }
            set
            {
                if (_StoreID != value)
                {
                    // Once the Store reference has been loaded or assigned, the key may only
                    // change through the Store property; changing it here would leave _StoreID and
                    // _Store naming different rows, so the setter throws instead. Assigning the
                    // value already held passes, because the equality check above skips this
                    // block.
                    if (_Store.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    SendPropertyChanging();
                    _StoreID = value;
                    SendPropertyChanged("StoreID");
                }
            }
        }

        [Column(Storage = "_TerminalConfigurationID", DbType = "Int NOT NULL")]
        public int TerminalConfigurationID
        {
            get { return _TerminalConfigurationID; }
            set
            {
                if (_TerminalConfigurationID != value)
                {
                    // Same rule as StoreID: after TerminalConfiguration is loaded or assigned,
                    // this key can only change through that property.
                    if (_TerminalConfiguration.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    SendPropertyChanging();
                    _TerminalConfigurationID = value;
                    SendPropertyChanged("TerminalConfigurationID");
                }
            }
        }

        /// <summary>
        /// Nullable key, where null means no invoice document type. It is guarded by
        /// _DocumentType2, the reference that the DocumentType2 association maps onto this column.
        /// </summary>
        [Column(Storage = "_InvoiceDocumentTypeID", DbType = "Int")]
        public int? InvoiceDocumentTypeID
        {
            get { return _InvoiceDocumentTypeID; }
            set
            {
                if (_InvoiceDocumentTypeID != value)
                {
                    if (_DocumentType2.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    SendPropertyChanging();
                    _InvoiceDocumentTypeID = value;
                    SendPropertyChanged("InvoiceDocumentTypeID");
                }
            }
        }

        /// <summary>
        /// Guarded by _DocumentType, whose association maps onto this column.
        /// </summary>
        [Column(Storage = "_CreditNoteDocumentTypeID", DbType = "Int")]
        public int? CreditNoteDocumentTypeID
        {
            get { return _CreditNoteDocumentTypeID; }
            set
            {
                if (_CreditNoteDocumentTypeID != value)
                {
                    if (_DocumentType.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    SendPropertyChanging();
                    _CreditNoteDocumentTypeID = value;
                    SendPropertyChanged("CreditNoteDocumentTypeID");
                }
            }
        }

        /// <summary>
        /// Guarded by _DocumentType4.
        /// </summary>
        [Column(Storage = "_TransportDocumentTypeID", DbType = "Int")]
        public int? TransportDocumentTypeID
        {
            get { return _TransportDocumentTypeID; }
            set
            {
                if (_TransportDocumentTypeID != value)
                {
                    if (_DocumentType4.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    SendPropertyChanging();
                    _TransportDocumentTypeID = value;
                    SendPropertyChanged("TransportDocumentTypeID");
                }
            }
        }

        /// <summary>
        /// Guarded by _DocumentType3.
        /// </summary>
        [Column(Storage = "_InvoiceElectronicDocumentTypeID", DbType = "Int")]
        public int? InvoiceElectronicDocumentTypeID
        {
            get { return _InvoiceElectronicDocumentTypeID; }
            set
            {
                if (_InvoiceElectronicDocumentTypeID != value)
                {
                    if (_DocumentType3.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    SendPropertyChanging();
                    _InvoiceElectronicDocumentTypeID = value;
                    SendPropertyChanged("InvoiceElectronicDocumentTypeID");
                }
            }
        }

        /// <summary>
        /// Guarded by _DocumentType1.
        /// </summary>
        [Column(Storage = "_CreditNoteElectronicDocumentTypeID", DbType = "Int")]
        public int? CreditNoteElectronicDocumentTypeID
        {
            get { return _CreditNoteElectronicDocumentTypeID; }
            set
            {
                if (_CreditNoteElectronicDocumentTypeID != value)
                {
                    if (_DocumentType1.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    SendPropertyChanging();
                    _CreditNoteElectronicDocumentTypeID = value;
                    SendPropertyChanged("CreditNoteElectronicDocumentTypeID");
                }
            }
        }

        /// <summary>
        /// Navigation to the DocumentType whose ID is held in CreditNoteDocumentTypeID; on the
        /// DocumentType side this row sits in StoreTerminalConfigurations. The other DocumentTypeN
        /// setters take the same steps for their own key and collection.
        /// </summary>
        [Association(Name = "DocumentType_StoreTerminalConfiguration", Storage = "_DocumentType", ThisKey = "CreditNoteDocumentTypeID", OtherKey = "ID", IsForeignKey = true)]
        public DocumentType DocumentType
        {
            get { return _DocumentType.Entity; }
            set
            {
                DocumentType previousValue = _DocumentType.Entity;
                // The body also runs when the value is unchanged but the reference was never
                // loaded or assigned. For example, assigning null to a fresh instance marks
                // _DocumentType as assigned, after which CreditNoteDocumentTypeID can no longer be
                // set directly.
                if (previousValue != value || !_DocumentType.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        // The reference is cleared before the old parent's collection is told. If
                        // that collection's detach handler sets this property to null, as the
                        // detach handlers in this document do for their children, the nested call
                        // finds previousValue already null and the reference assigned, so it does
                        // nothing instead of recursing.
                        _DocumentType.Entity = null;
                        previousValue.StoreTerminalConfigurations.Remove(this);
                    }
                    // Likewise the new parent is stored before Add, so an attach handler that sets
                    // this property to the same parent stops at the equality check.
                    _DocumentType.Entity = value;
                    if (value != null)
                    {
                        value.StoreTerminalConfigurations.Add(this);
                        // The key field is written directly, skipping the CreditNoteDocumentTypeID
                        // setter, whose guard would throw now that the reference is assigned.
                        // Assigning a DocumentType whose ID is 7 therefore makes
                        // CreditNoteDocumentTypeID read 7, with only a "DocumentType" change
                        // notification.
                        _CreditNoteDocumentTypeID = value.ID;
                    }
                    else
                    {
                        // Clearing the reference clears the nullable key, so the row stores no
                        // credit note document type.
                        _CreditNoteDocumentTypeID = null;
                    }
                    SendPropertyChanged("DocumentType");
                }
            }
        }

        /// <summary>
        /// Maps CreditNoteElectronicDocumentTypeID and uses the StoreTerminalConfigurations1
        /// collection on DocumentType.
        /// </summary>
        [Association(Name = "DocumentType_StoreTerminalConfiguration1", Storage = "_DocumentType1", ThisKey = "CreditNoteElectronicDocumentTypeID", OtherKey = "ID", IsForeignKey = true)]
        public DocumentType DocumentType1
        {
            get { return _DocumentType1.Entity; }
            set
            {
                DocumentType previousValue = _DocumentType1.Entity;
                if (previousValue != value || !_DocumentType1.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        _DocumentType1.Entity = null;
                        previousValue.StoreTerminalConfigurations1.Remove(this);
                    }
                    _DocumentType1.Entity = value;
                    if (value != null)
                    {
                        value.StoreTerminalConfigurations1.Add(this);
                        _CreditNoteElectronicDocumentTypeID = value.ID;
                    }
                    else
                    {
                        _CreditNoteElectronicDocumentTypeID = null;
                    }
                    SendPropertyChanged("DocumentType1");
                }
            }
        }

        /// <summary>
        /// Maps InvoiceDocumentTypeID and uses StoreTerminalConfigurations2.
        /// </summary>
        [Association(Name = "DocumentType_StoreTerminalConfiguration2", Storage = "_DocumentType2", ThisKey = "InvoiceDocumentTypeID", OtherKey = "ID", IsForeignKey = true)]
        public DocumentType DocumentType2
        {
            get { return _DocumentType2.Entity; }
            set
            {
                DocumentType previousValue = _DocumentType2.Entity;
                if (previousValue != value || !_DocumentType2.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        _DocumentType2.Entity = null;
                        previousValue.StoreTerminalConfigurations2.Remove(this);
                    }
                    _DocumentType2.Entity = value;
                    if (value != null)
                    {
                        value.StoreTerminalConfigurations2.Add(this);
                        _InvoiceDocumentTypeID = value.ID;
                    }
                    else
                    {
                        _InvoiceDocumentTypeID = null;
                    }
                    SendPropertyChanged("DocumentType2");
                }
            }
        }

        /// <summary>
        /// Maps InvoiceElectronicDocumentTypeID and uses StoreTerminalConfigurations3.
        /// </summary>
        [Association(Name = "DocumentType_StoreTerminalConfiguration3", Storage = "_DocumentType3", ThisKey = "InvoiceElectronicDocumentTypeID", OtherKey = "ID", IsForeignKey = true)]
        public DocumentType DocumentType3
        {
            get { return _DocumentType3.Entity; }
            set
            {
                DocumentType previousValue = _DocumentType3.Entity;
                if (previousValue != value || !_DocumentType3.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        _DocumentType3.Entity = null;
                        previousValue.StoreTerminalConfigurations3.Remove(this);
                    }
                    _DocumentType3.Entity = value;
                    if (value != null)
                    {
                        value.StoreTerminalConfigurations3.Add(this);
                        _InvoiceElectronicDocumentTypeID = value.ID;
                    }
                    else
                    {
                        _InvoiceElectronicDocumentTypeID = null;
                    }
                    SendPropertyChanged("DocumentType3");
                }
            }
        }

        /// <summary>
        /// Association for the required StoreID key. The old and new stores'
        /// StoreTerminalConfigurations collections are updated in the same order as in the
        /// DocumentType setters.
        /// </summary>
        [Association(Name = "Store_StoreTerminalConfiguration", Storage = "_Store", ThisKey = "StoreID", OtherKey = "ID", IsForeignKey = true)]
        public Store Store
        {
            get { return _Store.Entity; }
            set
            {
                Store previousValue = _Store.Entity;
                if (previousValue != value || !_Store.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        _Store.Entity = null;
                        previousValue.StoreTerminalConfigurations.Remove(this);
                    }
                    _Store.Entity = value;
                    if (value != null)
                    {
                        value.StoreTerminalConfigurations.Add(this);
                        _StoreID = value.ID;
                    }
                    else
                    {
                        // StoreID is not nullable, so clearing the store sets it to 0 rather than
                        // null, and 0 stays in the key until another store is assigned.
                        _StoreID = 0;
                    }
                    SendPropertyChanged("Store");
                }
            }
        }

        /// <summary>
        /// Maps TransportDocumentTypeID and uses StoreTerminalConfigurations4.
        /// </summary>
        [Association(Name = "DocumentType_StoreTerminalConfiguration4", Storage = "_DocumentType4", ThisKey = "TransportDocumentTypeID", OtherKey = "ID", IsForeignKey = true)]
        public DocumentType DocumentType4
        {
            get { return _DocumentType4.Entity; }
            set
            {
                DocumentType previousValue = _DocumentType4.Entity;
                if (previousValue != value || !_DocumentType4.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        _DocumentType4.Entity = null;
                        previousValue.StoreTerminalConfigurations4.Remove(this);
                    }
                    _DocumentType4.Entity = value;
                    if (value != null)
                    {
                        value.StoreTerminalConfigurations4.Add(this);
                        _TransportDocumentTypeID = value.ID;
                    }
                    else
                    {
                        _TransportDocumentTypeID = null;
                    }
                    SendPropertyChanged("DocumentType4");
                }
            }
        }

        /// <summary>
        /// Required association to TerminalConfiguration, kept in step with TerminalConfigurationID
        /// the same way Store is kept with StoreID.
        /// </summary>
        [Association(Name = "TerminalConfiguration_StoreTerminalConfiguration", Storage = "_TerminalConfiguration", ThisKey = "TerminalConfigurationID", OtherKey = "ID", IsForeignKey = true)]
        public TerminalConfiguration TerminalConfiguration
        {
            get { return _TerminalConfiguration.Entity; }
            set
            {
                TerminalConfiguration previousValue = _TerminalConfiguration.Entity;
                if (previousValue != value || !_TerminalConfiguration.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        _TerminalConfiguration.Entity = null;
                        previousValue.StoreTerminalConfigurations.Remove(this);
                    }
                    _TerminalConfiguration.Entity = value;
                    if (value != null)
                    {
                        value.StoreTerminalConfigurations.Add(this);
                        _TerminalConfigurationID = value.ID;
                    }
                    else
                    {
                        // Same 0 fallback as Store, since TerminalConfigurationID is NOT NULL.
                        _TerminalConfigurationID = 0;
                    }
                    SendPropertyChanged("TerminalConfiguration");
                }
            }
        }

        /// <summary>
        /// A DataContext tracking this entity can subscribe here to copy the original values before
        /// the first change.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every setter calls this ahead of its write, so a listener still sees the old state. It
        /// passes no property name, so a listener cannot tell which property is about to change.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if (PropertyChanging != null)
            {
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Raised after the write, with the property's name. Association setters pass the
        /// navigation property's name, not the key's, even though both change.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
