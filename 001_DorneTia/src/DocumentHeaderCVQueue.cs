/*
 * Maps each row of dbo.DocumentHeaderCVQueue to a change-tracked LINQ to SQL object. It has the
 * same columns as DocumentHeaderCVInformation plus a non-null LastResultStatus byte, and links to
 * one DocumentHeader through DocumentHeaderID. Each column property checks for equality, then runs
 * its Changing hook, PropertyChanging, the write, PropertyChanged and its Changed hook, in that
 * order. Assigning DocumentHeader keeps three things consistent: this row's reference, its
 * membership in the header's DocumentHeaderCVQueues collection, and the foreign key value. After
 * the reference is loaded or assigned, the DocumentHeaderID setter throws on any change.
 */
namespace DorneTia
{
	using Microsoft.SqlServer.Server;
	using System.Data;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data.SqlTypes;
	using System.Collections.Generic;
	using System;
	using System.ComponentModel;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DocumentHeaderCVQueue")]
	public partial class DocumentHeaderCVQueue : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _DocumentHeaderID;
		
		private byte _IssueMode;
		
		private System.DateTime _CommunicationDate;
		
		private int _LedCode;
		
		private string _IUD;
		
		private int _NumberOfRetries;
		
		/// <summary>
		/// Backing field of the non-nullable TinyInt LastResultStatus column; a new object starts
		/// at 0 until a value is assigned or loaded.
		/// </summary>
		private byte _LastResultStatus;
		
		private System.Nullable<int> _EventLogID;
		
		private string _IssueReasonCode;
		
		private string _IssueReasonDescription;
		
		private System.Nullable<byte> _ReasonTypeCode;
		
		private string _ReasonTypeDescription;
		
		private System.Nullable<byte> _CVReceiverTypeCode;
		
		private EntityRef<DocumentHeader> _DocumentHeader;
		
		/// <summary>
		/// No column fields are set here, so numbers start at 0, strings including the non-null IUD
		/// at null, and CommunicationDate at DateTime.MinValue until loaded or assigned.
		/// </summary>
		public DocumentHeaderCVQueue()
		{
			this._DocumentHeader = default(EntityRef<DocumentHeader>);
			OnCreated();
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync= AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				// Setting ID by hand still raises both events, but the column is database
				// generated, so after an insert LINQ to SQL overwrites it with the key the
				// database produced.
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
					// Example: on a row whose DocumentHeader was assigned a header with ID 7,
					// setting DocumentHeaderID to 9 throws here before any hook or event runs; to
					// move the row, assign the header object with ID 9 instead.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IssueMode", DbType="TinyInt NOT NULL")]
		public byte IssueMode
		{
			get
			{
				return this._IssueMode;
			}
			set
			{
				if ((this._IssueMode != value))
				{
					this.OnIssueModeChanging(value);
					this.SendPropertyChanging();
					this._IssueMode = value;
					this.SendPropertyChanged("IssueMode");
					this.OnIssueModeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CommunicationDate", DbType="DateTime NOT NULL")]
		public System.DateTime CommunicationDate
		{
			get
			{
				return this._CommunicationDate;
			}
			set
			{
				if ((this._CommunicationDate != value))
				{
					this.OnCommunicationDateChanging(value);
					this.SendPropertyChanging();
					this._CommunicationDate = value;
					this.SendPropertyChanged("CommunicationDate");
					this.OnCommunicationDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LedCode", DbType="Int NOT NULL")]
		public int LedCode
		{
			get
			{
				return this._LedCode;
			}
			set
			{
				if ((this._LedCode != value))
				{
					this.OnLedCodeChanging(value);
					this.SendPropertyChanging();
					this._LedCode = value;
					this.SendPropertyChanged("LedCode");
					this.OnLedCodeChanged();
				}
			}
		}
		
		/// <summary>
		/// Because strings compare by content, changing null to an empty string counts as a change
		/// and raises both events, while reassigning the same text does not; the NOT NULL and
		/// 100-character limits are not checked here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IUD", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string IUD
		{
			get
			{
				return this._IUD;
			}
			set
			{
				if ((this._IUD != value))
				{
					this.OnIUDChanging(value);
					this.SendPropertyChanging();
					this._IUD = value;
					this.SendPropertyChanged("IUD");
					this.OnIUDChanged();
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
				// Any int is accepted, including negative values; the property only records the
				// number and never increments it itself.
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
		
		/// <summary>
		/// The one column this table has beyond DocumentHeaderCVInformation; unlike the nullable
		/// TinyInt columns below, it always holds a byte from 0 to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastResultStatus", DbType="TinyInt NOT NULL")]
		public byte LastResultStatus
		{
			get
			{
				return this._LastResultStatus;
			}
			set
			{
				if ((this._LastResultStatus != value))
				{
					this.OnLastResultStatusChanging(value);
					this.SendPropertyChanging();
					this._LastResultStatus = value;
					this.SendPropertyChanged("LastResultStatus");
					this.OnLastResultStatusChanged();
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
					this.OnEventLogIDChanging(value);
					this.SendPropertyChanging();
					this._EventLogID = value;
					this.SendPropertyChanged("EventLogID");
					this.OnEventLogIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IssueReasonCode", DbType="NVarChar(2)")]
		public string IssueReasonCode
		{
			get
			{
				return this._IssueReasonCode;
			}
			set
			{
				if ((this._IssueReasonCode != value))
				{
					this.OnIssueReasonCodeChanging(value);
					this.SendPropertyChanging();
					this._IssueReasonCode = value;
					this.SendPropertyChanged("IssueReasonCode");
					this.OnIssueReasonCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IssueReasonDescription", DbType="NVarChar(500)")]
		public string IssueReasonDescription
		{
			get
			{
				return this._IssueReasonDescription;
			}
			set
			{
				if ((this._IssueReasonDescription != value))
				{
					this.OnIssueReasonDescriptionChanging(value);
					this.SendPropertyChanging();
					this._IssueReasonDescription = value;
					this.SendPropertyChanged("IssueReasonDescription");
					this.OnIssueReasonDescriptionChanged();
				}
			}
		}
		
		/// <summary>
		/// For Nullable&lt;byte&gt;, 3 to 3 is no change, 3 to null is a change, and assigning null
		/// when already null raises nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReasonTypeCode", DbType="TinyInt")]
		public System.Nullable<byte> ReasonTypeCode
		{
			get
			{
				return this._ReasonTypeCode;
			}
			set
			{
				if ((this._ReasonTypeCode != value))
				{
					this.OnReasonTypeCodeChanging(value);
					this.SendPropertyChanging();
					this._ReasonTypeCode = value;
					this.SendPropertyChanged("ReasonTypeCode");
					this.OnReasonTypeCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReasonTypeDescription", DbType="NVarChar(500)")]
		public string ReasonTypeDescription
		{
			get
			{
				return this._ReasonTypeDescription;
			}
			set
			{
				if ((this._ReasonTypeDescription != value))
				{
					this.OnReasonTypeDescriptionChanging(value);
					this.SendPropertyChanging();
					this._ReasonTypeDescription = value;
					this.SendPropertyChanged("ReasonTypeDescription");
					this.OnReasonTypeDescriptionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CVReceiverTypeCode", DbType="TinyInt")]
		public System.Nullable<byte> CVReceiverTypeCode
		{
			get
			{
				return this._CVReceiverTypeCode;
			}
			set
			{
				if ((this._CVReceiverTypeCode != value))
				{
					this.OnCVReceiverTypeCodeChanging(value);
					this.SendPropertyChanging();
					this._CVReceiverTypeCode = value;
					this.SendPropertyChanged("CVReceiverTypeCode");
					this.OnCVReceiverTypeCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentHeader_DocumentHeaderCVQueue", Storage="_DocumentHeader", ThisKey="DocumentHeaderID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public DocumentHeader DocumentHeader
		{
			get
			{
				return this._DocumentHeader.Entity;
			}
			set
			{
				DocumentHeader previousValue = this._DocumentHeader.Entity;
				// A repeated assignment of the same header is skipped only once the reference has
				// been loaded or assigned; before that, even assigning the default null runs the
				// full update.
				if (((previousValue != value) 
							|| (this._DocumentHeader.HasLoadedOrAssignedValue == false)))
				{
					// PropertyChanging fires once before the collections and key are touched and
					// PropertyChanged once after, so listeners see a single DocumentHeader change
					// for the whole move.
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentHeader.Entity = null;
						// Removal happens after the reference is cleared and before the new one is
						// stored, so the previous header stops listing this row before any other
						// header does.
						previousValue.DocumentHeaderCVQueues.Remove(this);
					}
					this._DocumentHeader.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaderCVQueues.Add(this);
						// Moving a row from header 7 to header 9 leaves the key at 9 right after
						// the row joins header 9's collection, without a DocumentHeaderID event.
						this._DocumentHeaderID = value.ID;
					}
					else
					{
						// With no header the key falls back to 0; DeleteOnNull on the association
						// makes LINQ to SQL delete this queue row on submit instead of saving that
						// key.
						this._DocumentHeaderID = default(int);
					}
					this.SendPropertyChanged("DocumentHeader");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            // Listeners get the shared empty-name args here, so they can only treat the notice as
            // a pending change to the object as a whole.
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            // Unlike changing notifications, each changed notification allocates new args carrying
            // the property name, such as "LastResultStatus".
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
		
		partial void OnCreated();
		
		partial void OnIDChanging(int value);
		
		partial void OnIDChanged();
		
		partial void OnDocumentHeaderIDChanging(int value);
		
		partial void OnDocumentHeaderIDChanged();
		
		partial void OnIssueModeChanging(byte value);
		
		partial void OnIssueModeChanged();
		
		partial void OnCommunicationDateChanging(System.DateTime value);
		
		partial void OnCommunicationDateChanged();
		
		partial void OnLedCodeChanging(int value);
		
		partial void OnLedCodeChanged();
		
		partial void OnIUDChanging(string value);
		
		partial void OnIUDChanged();
		
		partial void OnNumberOfRetriesChanging(int value);
		
		partial void OnNumberOfRetriesChanged();
		
		/// <summary>
		/// The Changing hook receives the proposed byte before it is stored, so an implementation
		/// in another part of the class could compare it with _LastResultStatus; with no
		/// implementation these calls do nothing.
		/// </summary>
		partial void OnLastResultStatusChanging(byte value);
		
		partial void OnLastResultStatusChanged();
		
		partial void OnEventLogIDChanging(System.Nullable<int> value);
		
		partial void OnEventLogIDChanged();
		
		partial void OnIssueReasonCodeChanging(string value);
		
		partial void OnIssueReasonCodeChanged();
		
		partial void OnIssueReasonDescriptionChanging(string value);
		
		partial void OnIssueReasonDescriptionChanged();
		
		partial void OnReasonTypeCodeChanging(System.Nullable<byte> value);
		
		partial void OnReasonTypeCodeChanged();
		
		partial void OnReasonTypeDescriptionChanging(string value);
		
		partial void OnReasonTypeDescriptionChanged();
		
		partial void OnCVReceiverTypeCodeChanging(System.Nullable<byte> value);
		
		partial void OnCVReceiverTypeCodeChanged();
	}
}
