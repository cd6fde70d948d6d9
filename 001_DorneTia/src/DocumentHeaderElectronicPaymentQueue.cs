/*
 * Maps one row of dbo.DocumentHeaderElectronicPaymentQueue to an object that LINQ to SQL can track
 * and save. Each column lives in a private field behind a property. A setter does nothing when the
 * value is unchanged; otherwise it raises PropertyChanging, writes the field, then raises
 * PropertyChanged. The DocumentHeader and EventLog properties hold parent rows through EntityRef
 * fields. On each assignment they keep three things in step: the reference, the foreign key field,
 * and the parent's DocumentHeaderElectronicPaymentQueues collection. Once a parent reference has
 * been loaded or assigned, its foreign key setter refuses a different value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Diagnostics;
using System.Linq.Expressions;
using System.ComponentModel;
namespace DorneTia
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DocumentHeaderElectronicPaymentQueue")]
	public class DocumentHeaderElectronicPaymentQueue : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging
		/// notification, so no allocation happens per call. Listeners learn that some property is
		/// about to change, but not which one.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _DocumentHeaderID;
		
		private System.DateTime _NextCommunicationDate;
		
		private System.Nullable<int> _EventLogID;
		
		private byte _Type;
		
		private System.DateTime _FirstRequestDateTime;
		
		private string _RequestID;
		
		private byte _Status;
		
		private System.DateTime _StatusDateTime;
		
		private int _NumberOfRetries;
		
		private string _ResultStatus;
		
		private System.Nullable<System.DateTime> _ResultStatusDateTime;
		
		private string _Entity;
		
		private string _Reference;
		
		private string _MobilePhone;
		
		private decimal _Value;
		
		private System.Nullable<System.DateTime> _ExpiringDate;

		/// <summary>
		/// Parent header row; the DocumentHeader property keeps its Entity and _DocumentHeaderID in
		/// step.
		/// </summary>
		private EntityRef<DocumentHeader> _DocumentHeader;

		private EntityRef<EventLog> _EventLog;

        /// <summary>
        /// Both references start with no loaded or assigned value, so the foreign key setters
        /// accept direct values on a new instance until a reference is first set.
        /// </summary>
        public DocumentHeaderElectronicPaymentQueue()
        {
            this._DocumentHeader = default(EntityRef<DocumentHeader>);
            this._EventLog = default(EntityRef<EventLog>);
        }

        /// <summary>
        /// The database generates this key on insert, and AutoSync.OnInsert makes LINQ to SQL copy
        /// the new value back into _ID afterwards. A new instance therefore reads 0 until it is
        /// inserted.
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
                // Skipping equal values means assigning the current value fires no notifications,
                // so LINQ to SQL records no modification.
                if ((this._ID != value))
				{
                    // PropertyChanging fires before the field is written, so a change tracker
                    // listening to it can still capture the original value; writing first would
                    // lose it.
                    this.SendPropertyChanging();
                    this._ID = value;
                    this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentHeaderID", DbType="Int NOT NULL")]
		public int DocumentHeaderID
		{
			get
			{
                return this._DocumentHeaderID;
			}
			set
			{
                if ((this._DocumentHeaderID != value))
				{
					// Once the DocumentHeader reference has been loaded or assigned, even to null,
					// a different raw key could disagree with it, so the setter throws. An equal
					// value is already skipped above and never reaches this check.
					if (this._DocumentHeader.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
                    this.SendPropertyChanging();
                    this._DocumentHeaderID = value;
                    this.SendPropertyChanged("DocumentHeaderID");
				}
			}
		}
		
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
                    this.SendPropertyChanging();
                    this._NextCommunicationDate = value;
                    this.SendPropertyChanged("NextCommunicationDate");
				}
			}
		}
		
		/// <summary>
		/// Nullable because the EventLog parent is optional; null means no event log row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EventLogID", DbType="Int")]
		public System.Nullable<int> EventLogID
		{
			get
			{
                return this._EventLogID;
			}
			set
			{
                // The lifted != treats two nulls as equal and null versus a number as different.
                // Setting null to null raises nothing, while changing 5 to null raises both
                // events.
                if ((this._EventLogID != value))
				{
					if (this._EventLog.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
                    this.SendPropertyChanging();
                    this._EventLogID = value;
                    this.SendPropertyChanged("EventLogID");
				}
			}
		}
		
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
                    this.SendPropertyChanging();
                    this._Type = value;
                    this.SendPropertyChanged("Type");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FirstRequestDateTime", DbType="DateTime NOT NULL")]
		public System.DateTime FirstRequestDateTime
		{
			get
			{
                return this._FirstRequestDateTime;
			}
			set
			{
                if ((this._FirstRequestDateTime != value))
				{
                    this.SendPropertyChanging();
                    this._FirstRequestDateTime = value;
                    this.SendPropertyChanged("FirstRequestDateTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequestID", DbType="NVarChar(50)")]
		public string RequestID
		{
			get
			{
                return this._RequestID;
			}
			set
			{
                // String != compares contents, so assigning an equal but separate string raises no
                // events.
                if ((this._RequestID != value))
				{
                    this.SendPropertyChanging();
                    this._RequestID = value;
                    this.SendPropertyChanged("RequestID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Status", DbType="TinyInt NOT NULL")]
		public byte Status
		{
			get
			{
                return this._Status;
			}
			set
			{
                if ((this._Status != value))
				{
                    this.SendPropertyChanging();
                    this._Status = value;
                    this.SendPropertyChanged("Status");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StatusDateTime", DbType="DateTime NOT NULL")]
		public System.DateTime StatusDateTime
		{
			get
			{
                return this._StatusDateTime;
			}
			set
			{
                if ((this._StatusDateTime != value))
				{
                    this.SendPropertyChanging();
                    this._StatusDateTime = value;
                    this.SendPropertyChanged("StatusDateTime");
				}
			}
		}
		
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
                    this.SendPropertyChanging();
                    this._NumberOfRetries = value;
                    this.SendPropertyChanged("NumberOfRetries");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ResultStatus", DbType="NVarChar(15)")]
		public string ResultStatus
		{
			get
			{
                return this._ResultStatus;
			}
			set
			{
                if ((this._ResultStatus != value))
				{
                    this.SendPropertyChanging();
                    this._ResultStatus = value;
                    this.SendPropertyChanged("ResultStatus");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ResultStatusDateTime", DbType="DateTime")]
		public System.Nullable<System.DateTime> ResultStatusDateTime
		{
			get
			{
                return this._ResultStatusDateTime;
			}
			set
			{
                if ((this._ResultStatusDateTime != value))
				{
                    this.SendPropertyChanging();
                    this._ResultStatusDateTime = value;
                    this.SendPropertyChanged("ResultStatusDateTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Entity", DbType="NVarChar(10)")]
		public string Entity
		{
			get
			{
                return this._Entity;
			}
			set
			{
                if ((this._Entity != value))
				{
                    this.SendPropertyChanging();
                    this._Entity = value;
                    this.SendPropertyChanged("Entity");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Reference", DbType="NVarChar(10)")]
		public string Reference
		{
			get
			{
                return this._Reference;
			}
			set
			{
                if ((this._Reference != value))
				{
                    this.SendPropertyChanging();
                    this._Reference = value;
                    this.SendPropertyChanged("Reference");
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MobilePhone", DbType="NVarChar(70)")]
        public string MobilePhone
        {
            get
            {
                return this._MobilePhone;
            }
            set
            {
                if ((this._MobilePhone != value))
                {
                    this.SendPropertyChanging();
                    this._MobilePhone = value;
                    this.SendPropertyChanged("MobilePhone");
                }
            }
        }
		
		/// <summary>
		/// Decimal(18,6) gives 18 digits in all, 6 of them after the point, leaving up to 12 before
		/// it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Value", DbType="Decimal(18,6) NOT NULL")]
		public decimal Value
		{
			get
			{
                return this._Value;
			}
			set
			{
                if ((this._Value != value))
				{
                    this.SendPropertyChanging();
                    this._Value = value;
                    this.SendPropertyChanged("Value");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExpiringDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> ExpiringDate
		{
			get
			{
                return this._ExpiringDate;
			}
			set
			{
                if ((this._ExpiringDate != value))
				{
                    this.SendPropertyChanging();
                    this._ExpiringDate = value;
                    this.SendPropertyChanged("ExpiringDate");
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull=true makes LINQ to SQL delete this row on submit when DocumentHeader is set
		/// to null, instead of keeping it without a header.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentHeader_DocumentHeaderElectronicPaymentQueue", Storage="_DocumentHeader", ThisKey="DocumentHeaderID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public DocumentHeader DocumentHeader
		{
			get
			{
                return this._DocumentHeader.Entity;
			}
			set
			{
                DocumentHeader previousValue = this._DocumentHeader.Entity;
                // The second test lets a first assignment through even when it equals the current
                // value. For a new instance, DocumentHeader = null finds both values null but
                // nothing assigned yet, so it enters, marks the reference assigned and sets
                // _DocumentHeaderID to 0. After that, DocumentHeaderID can no longer be set
                // directly.
                if (((previousValue != value) 
                            || (this._DocumentHeader.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before removing from the old header's
                        // collection. If that removal calls back into this setter with null, both
                        // values are null and the reference counts as assigned, so the callback
                        // does nothing.
                        this._DocumentHeader.Entity = null;
                        previousValue.DocumentHeaderElectronicPaymentQueues.Remove(this);
                    }
                    this._DocumentHeader.Entity = value;
                    if ((value != null))
                    {
                        // Adding happens after the reference is set for the same reason: a
                        // callback that assigns this same header finds previousValue equal to
                        // value and stops.
                        value.DocumentHeaderElectronicPaymentQueues.Add(this);
                        // The field is written directly because the DocumentHeaderID setter would
                        // throw now that the reference is assigned.
                        this._DocumentHeaderID = value.ID;
                    }
                    else
                    {
                        this._DocumentHeaderID = default(int);
                    }
                    this.SendPropertyChanged("DocumentHeader");
                }
			}
		}
		
		/// <summary>
		/// This association has no DeleteOnNull, so setting EventLog to null only clears the link
		/// and keeps the row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="EventLog_DocumentHeaderElectronicPaymentQueue", Storage="_EventLog", ThisKey="EventLogID", OtherKey="ID", IsForeignKey=true, DeleteRule="CASCADE")]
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
                        this._EventLog.Entity = null;
                        previousValue.DocumentHeaderElectronicPaymentQueues.Remove(this);
                    }
                    this._EventLog.Entity = value;
                    if ((value != null))
                    {
                        value.DocumentHeaderElectronicPaymentQueues.Add(this);
                        this._EventLogID = value.ID;
                    }
                    else
                    {
                        // Clearing the event log sets the key to null rather than 0, matching the
                        // nullable column.
                        this._EventLogID = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("EventLog");
                }
			}
		}

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Runs before every change that passes its setter's equality test; does nothing when no
        /// handler is attached.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if (PropertyChanging != null)
            {
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Creates new event args for each call. The association setters pass the reference name
        /// (DocumentHeader, EventLog), not the key name, even though the key field also changes.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
