/*
 * Maps each row of dbo.ElectronicDocumentsQueue to a tracked object with three parent links: an
 * optional DocumentHeader, an optional EventLog and a required UserAccount. Each column setter
 * ignores an unchanged value. Otherwise it runs, in order, the Changing hook, PropertyChanging,
 * the field write, PropertyChanged and the Changed hook. Each foreign key field is shared by a raw
 * ID property and a reference property. The ID may be written directly only while its reference is
 * neither loaded nor assigned. The reference setter keeps the key and the parent's
 * ElectronicDocumentsQueues collection in step. Dates, counters and status bytes get only change
 * notification here, with no range or order checks.
 */
namespace DorneTia
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ElectronicDocumentsQueue")]
    public partial class ElectronicDocumentsQueue : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One args object with an empty name serves every PropertyChanging event, so listeners
        /// cannot tell which property is changing; the per-property name arrives only with
        /// PropertyChanged.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        /// <summary>
        /// Identity key filled by the database; 0 on an object that has not yet been inserted.
        /// </summary>
        private int _ID;
        
        /// <summary>
        /// Backs a NOT NULL DateTime column. The SQL DateTime type cannot hold default(DateTime),
        /// so this must be set before the row is inserted.
        /// </summary>
        private System.DateTime _NextCommunicationDate;
        
        /// <summary>
        /// Stored as TinyInt, so any value from 0 to 255 fits; nothing here restricts it further.
        /// </summary>
        private byte _ElectronicDocumentsType;
        
        /// <summary>
        /// Shared by DocumentHeaderID and DocumentHeader; null means no header is linked.
        /// </summary>
        private System.Nullable<int> _DocumentHeaderID;
        
        private string _RequestID;
        
        /// <summary>
        /// Nullable like its column, so null is written as NULL rather than as a placeholder date;
        /// the same holds for _LastIntegrationDate.
        /// </summary>
        private System.Nullable<System.DateTime> _LastRequestDate;
        
        private byte _LastRequestStatus;
        
        private string _OutboundFinancialDocumentID;
        
        private System.Nullable<System.DateTime> _LastIntegrationDate;
        
        private byte _LastIntegrationStatus;
        
        /// <summary>
        /// Starts at 0 on a new object and changes only when a caller assigns NumberOfRetries.
        /// </summary>
        private int _NumberOfRetries;
        
        /// <summary>
        /// Shared by EventLogID and the EventLog reference; null means no event log is linked.
        /// </summary>
        private System.Nullable<int> _EventLogID;
        
        /// <summary>
        /// Backs a VarChar(30) column, so it holds at most 30 non-Unicode characters.
        /// </summary>
        private string _ExternalIdentification;
        
        /// <summary>
        /// Not nullable, so with no account linked it holds 0.
        /// </summary>
        private int _UserAccountID;
        
        /// <summary>
        /// The three references start neither loaded nor assigned. While one stays that way, its
        /// raw ID property may be written directly.
        /// </summary>
        private EntityRef<DocumentHeader> _DocumentHeader;
        
        private EntityRef<EventLog> _EventLog;
        
        private EntityRef<UserAccount> _UserAccount;
        
        #region Extensibility Method Definitions
        /// <summary>
        /// Partial hooks that are no-ops unless given a body elsewhere in the class. Changing hooks
        /// see the new value before the field changes; Changed hooks run after PropertyChanged.
        /// </summary>
        partial void OnCreated();
        partial void OnIDChanging(int value);
        partial void OnIDChanged();
        partial void OnNextCommunicationDateChanging(System.DateTime value);
        partial void OnNextCommunicationDateChanged();
        partial void OnElectronicDocumentsTypeChanging(byte value);
        partial void OnElectronicDocumentsTypeChanged();
        partial void OnDocumentHeaderIDChanging(System.Nullable<int> value);
        partial void OnDocumentHeaderIDChanged();
        partial void OnRequestIDChanging(string value);
        partial void OnRequestIDChanged();
        partial void OnLastRequestDateChanging(System.Nullable<System.DateTime> value);
        partial void OnLastRequestDateChanged();
        partial void OnLastRequestStatusChanging(byte value);
        partial void OnLastRequestStatusChanged();
        partial void OnOutboundFinancialDocumentIDChanging(string value);
        partial void OnOutboundFinancialDocumentIDChanged();
        partial void OnLastIntegrationDateChanging(System.Nullable<System.DateTime> value);
        partial void OnLastIntegrationDateChanged();
        partial void OnLastIntegrationStatusChanging(byte value);
        partial void OnLastIntegrationStatusChanged();
        partial void OnNumberOfRetriesChanging(int value);
        partial void OnNumberOfRetriesChanged();
        partial void OnEventLogIDChanging(System.Nullable<int> value);
        partial void OnEventLogIDChanged();
        partial void OnExternalIdentificationChanging(string value);
        partial void OnExternalIdentificationChanged();
        partial void OnUserAccountIDChanging(int value);
        partial void OnUserAccountIDChanged();
        #endregion
        
        /// <summary>
        /// All three references are reset before OnCreated, so any hook body sees every parent link
        /// unassigned.
        /// </summary>
        public ElectronicDocumentsQueue()
        {
            this._DocumentHeader = default(EntityRef<DocumentHeader>);
            this._EventLog = default(EntityRef<EventLog>);
            this._UserAccount = default(EntityRef<UserAccount>);
            OnCreated();
        }
        
        /// <summary>
        /// AutoSync.OnInsert copies the database-generated identity back into _ID once the insert
        /// is submitted.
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
                // An equal value returns without any event, so re-assigning the current ID does
                // not flag the row.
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
        /// No ordering against LastRequestDate or LastIntegrationDate is enforced; any DateTime is
        /// accepted.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NextCommunicationDate", DbType="DateTime NOT NULL")]
        public System.DateTime NextCommunicationDate
        {
            get
            {
                return this._NextCommunicationDate;
            }
            set
            {
                if ((this._NextCommunicationDate != value))
                {
                    this.OnNextCommunicationDateChanging(value);
                    this.SendPropertyChanging();
                    this._NextCommunicationDate = value;
                    this.SendPropertyChanged("NextCommunicationDate");
                    this.OnNextCommunicationDateChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ElectronicDocumentsType", DbType="TinyInt NOT NULL")]
        public byte ElectronicDocumentsType
        {
            get
            {
                return this._ElectronicDocumentsType;
            }
            set
            {
                if ((this._ElectronicDocumentsType != value))
                {
                    this.OnElectronicDocumentsTypeChanging(value);
                    this.SendPropertyChanging();
                    this._ElectronicDocumentsType = value;
                    this.SendPropertyChanged("ElectronicDocumentsType");
                    this.OnElectronicDocumentsTypeChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentHeaderID", DbType="Int")]
        public System.Nullable<int> DocumentHeaderID
        {
            get
            {
                return this._DocumentHeaderID;
            }
            set
            {
                if ((this._DocumentHeaderID != value))
                {
                    // Throws ForeignKeyReferenceAlreadyHasValueException once the DocumentHeader
                    // reference is loaded or assigned. After that, change the link by assigning
                    // DocumentHeader, which updates this key itself.
                    if (this._DocumentHeader.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.OnDocumentHeaderIDChanging(value);
                    this.SendPropertyChanging();
                    this._DocumentHeaderID = value;
                    this.SendPropertyChanged("DocumentHeaderID");
                    this.OnDocumentHeaderIDChanged();
                }
            }
        }
        
        /// <summary>
        /// VarChar(50) and nullable; the != check is an ordinal string comparison, so a value
        /// differing only in case counts as a change.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequestID", DbType="VarChar(50)")]
        public string RequestID
        {
            get
            {
                return this._RequestID;
            }
            set
            {
                if ((this._RequestID != value))
                {
                    this.OnRequestIDChanging(value);
                    this.SendPropertyChanging();
                    this._RequestID = value;
                    this.SendPropertyChanged("RequestID");
                    this.OnRequestIDChanged();
                }
            }
        }
        
        /// <summary>
        /// The lifted != treats null and null as equal. Going from null to a date, or from a date
        /// to null, counts as a change and raises both events.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastRequestDate", DbType="DateTime")]
        public System.Nullable<System.DateTime> LastRequestDate
        {
            get
            {
                return this._LastRequestDate;
            }
            set
            {
                if ((this._LastRequestDate != value))
                {
                    this.OnLastRequestDateChanging(value);
                    this.SendPropertyChanging();
                    this._LastRequestDate = value;
                    this.SendPropertyChanged("LastRequestDate");
                    this.OnLastRequestDateChanged();
                }
            }
        }
        
        /// <summary>
        /// A TinyInt column, so the byte covers its full 0 to 255 range.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastRequestStatus", DbType="TinyInt NOT NULL")]
        public byte LastRequestStatus
        {
            get
            {
                return this._LastRequestStatus;
            }
            set
            {
                if ((this._LastRequestStatus != value))
                {
                    this.OnLastRequestStatusChanging(value);
                    this.SendPropertyChanging();
                    this._LastRequestStatus = value;
                    this.SendPropertyChanged("LastRequestStatus");
                    this.OnLastRequestStatusChanged();
                }
            }
        }
        
        /// <summary>
        /// Maps a nullable VarChar(50) column. Assigning null stores NULL, while an empty string is
        /// a different, non-null value.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OutboundFinancialDocumentID", DbType="VarChar(50)")]
        public string OutboundFinancialDocumentID
        {
            get
            {
                return this._OutboundFinancialDocumentID;
            }
            set
            {
                if ((this._OutboundFinancialDocumentID != value))
                {
                    this.OnOutboundFinancialDocumentIDChanging(value);
                    this.SendPropertyChanging();
                    this._OutboundFinancialDocumentID = value;
                    this.SendPropertyChanged("OutboundFinancialDocumentID");
                    this.OnOutboundFinancialDocumentIDChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastIntegrationDate", DbType="DateTime")]
        public System.Nullable<System.DateTime> LastIntegrationDate
        {
            get
            {
                return this._LastIntegrationDate;
            }
            set
            {
                if ((this._LastIntegrationDate != value))
                {
                    this.OnLastIntegrationDateChanging(value);
                    this.SendPropertyChanging();
                    this._LastIntegrationDate = value;
                    this.SendPropertyChanged("LastIntegrationDate");
                    this.OnLastIntegrationDateChanged();
                }
            }
        }
        
        /// <summary>
        /// Changed independently of LastIntegrationDate; setting one does not touch the other.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastIntegrationStatus", DbType="TinyInt NOT NULL")]
        public byte LastIntegrationStatus
        {
            get
            {
                return this._LastIntegrationStatus;
            }
            set
            {
                if ((this._LastIntegrationStatus != value))
                {
                    this.OnLastIntegrationStatusChanging(value);
                    this.SendPropertyChanging();
                    this._LastIntegrationStatus = value;
                    this.SendPropertyChanged("LastIntegrationStatus");
                    this.OnLastIntegrationStatusChanged();
                }
            }
        }
        
        /// <summary>
        /// Only notifies and stores. A caller's NumberOfRetries++ reads then writes through this
        /// setter, so 2 becomes 3 and the events fire once.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumberOfRetries", DbType="Int NOT NULL")]
        public int NumberOfRetries
        {
            get
            {
                return this._NumberOfRetries;
            }
            set
            {
                if ((this._NumberOfRetries != value))
                {
                    this.OnNumberOfRetriesChanging(value);
                    this.SendPropertyChanging();
                    this._NumberOfRetries = value;
                    this.SendPropertyChanged("NumberOfRetries");
                    this.OnNumberOfRetriesChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EventLogID", DbType="Int")]
        public System.Nullable<int> EventLogID
        {
            get
            {
                return this._EventLogID;
            }
            set
            {
                if ((this._EventLogID != value))
                {
                    // The same guard as DocumentHeaderID, tied to the EventLog reference. It
                    // throws once EventLog has been loaded or assigned.
                    if (this._EventLog.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.OnEventLogIDChanging(value);
                    this.SendPropertyChanging();
                    this._EventLogID = value;
                    this.SendPropertyChanged("EventLogID");
                    this.OnEventLogIDChanged();
                }
            }
        }
        
        /// <summary>
        /// A value longer than 30 characters does not fit the VarChar(30) column; no length check
        /// happens here.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExternalIdentification", DbType="VarChar(30)")]
        public string ExternalIdentification
        {
            get
            {
                return this._ExternalIdentification;
            }
            set
            {
                if ((this._ExternalIdentification != value))
                {
                    this.OnExternalIdentificationChanging(value);
                    this.SendPropertyChanging();
                    this._ExternalIdentification = value;
                    this.SendPropertyChanged("ExternalIdentification");
                    this.OnExternalIdentificationChanged();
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
                    // UserAccountID is writable directly only before UserAccount is loaded or
                    // assigned. After that this throws, and the link changes only through
                    // UserAccount.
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
        /// Moves this row between headers' ElectronicDocumentsQueues collections and sets
        /// _DocumentHeaderID to the header's ID, or to null for none. The declared delete rule is
        /// CASCADE.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentHeader_ElectronicDocumentsQueue", Storage="_DocumentHeader", ThisKey="DocumentHeaderID", OtherKey="ID", IsForeignKey=true, DeleteRule="CASCADE")]
        public DocumentHeader DocumentHeader
        {
            get
            {
                return this._DocumentHeader.Entity;
            }
            set
            {
                DocumentHeader previousValue = this._DocumentHeader.Entity;
                // The body also runs when the same object, null included, is assigned to a
                // reference never loaded, so that assignment still counts as assigned.
                if (((previousValue != value) 
                            || (this._DocumentHeader.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before Remove, so this row no longer points at
                        // the old header while that header's collection is updated.
                        this._DocumentHeader.Entity = null;
                        previousValue.ElectronicDocumentsQueues.Remove(this);
                    }
                    this._DocumentHeader.Entity = value;
                    if ((value != null))
                    {
                        value.ElectronicDocumentsQueues.Add(this);
                        // Written to the field, bypassing the DocumentHeaderID setter, which would
                        // throw now; only the DocumentHeader event is raised.
                        this._DocumentHeaderID = value.ID;
                    }
                    else
                    {
                        this._DocumentHeaderID = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("DocumentHeader");
                }
            }
        }
        
        /// <summary>
        /// Keeps _EventLogID and the event log's ElectronicDocumentsQueues in step with the
        /// assigned event log. The declared delete rule is SET NULL, so deleting the event log row
        /// leaves this row with a NULL EventLogID instead of removing it.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="EventLog_ElectronicDocumentsQueue", Storage="_EventLog", ThisKey="EventLogID", OtherKey="ID", IsForeignKey=true, DeleteRule="SET NULL")]
        public EventLog EventLog
        {
            get
            {
                return this._EventLog.Entity;
            }
            set
            {
                EventLog previousValue = this._EventLog.Entity;
                if (((previousValue != value) 
                            || (this._EventLog.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared first, so the old event log's collection update
                        // sees this row already detached.
                        this._EventLog.Entity = null;
                        previousValue.ElectronicDocumentsQueues.Remove(this);
                    }
                    this._EventLog.Entity = value;
                    if ((value != null))
                    {
                        value.ElectronicDocumentsQueues.Add(this);
                        // Copies the event log's ID at assignment time. For example, an event log
                        // with ID 7 leaves _EventLogID at 7; the EventLogID hooks and events do
                        // not run.
                        this._EventLogID = value.ID;
                    }
                    else
                    {
                        this._EventLogID = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("EventLog");
                }
            }
        }
        
        /// <summary>
        /// The key column is NOT NULL, and no delete rule is declared for this link.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_ElectronicDocumentsQueue", Storage="_UserAccount", ThisKey="UserAccountID", OtherKey="ID", IsForeignKey=true)]
        public UserAccount UserAccount
        {
            get
            {
                return this._UserAccount.Entity;
            }
            set
            {
                UserAccount previousValue = this._UserAccount.Entity;
                // As with the other references, the body also runs for an unchanged value if the
                // reference was never loaded.
                if (((previousValue != value) 
                            || (this._UserAccount.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._UserAccount.Entity = null;
                        previousValue.ElectronicDocumentsQueues.Remove(this);
                    }
                    this._UserAccount.Entity = value;
                    if ((value != null))
                    {
                        value.ElectronicDocumentsQueues.Add(this);
                        // A field write that skips the UserAccountID guard and hooks. An account
                        // with ID 5 leaves _UserAccountID at 5.
                        this._UserAccountID = value.ID;
                    }
                    else
                    {
                        // The key cannot be null, so clearing the account sets it to 0; the row
                        // keeps 0 until another account is assigned.
                        this._UserAccountID = default(int);
                    }
                    this.SendPropertyChanged("UserAccount");
                }
            }
        }
        
        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Invoked by every setter before its field changes. It always passes the shared empty-name
        /// args.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Builds new args for each call, carrying the name of the property that has just changed.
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
