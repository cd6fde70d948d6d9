/*
 * Maps each row of dbo.DocumentHeaderCVInformation to a change-tracked LINQ to SQL object, holding
 * an identity key, a link to one DocumentHeader and the columns from IssueMode through
 * CVReceiverTypeCode. Column setters do nothing when the new value equals the current one.
 * Otherwise they call a partial Changing hook, raise PropertyChanging, store the value, raise
 * PropertyChanged and call a partial Changed hook. The DocumentHeader property is the only member
 * that touches another object: it moves this row between headers' DocumentHeaderCVInformations
 * collections and rewrites the foreign key field to match. Apart from the foreign key check, no
 * setter checks values against the declared column types.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DocumentHeaderCVInformation")]
	public partial class DocumentHeaderCVInformation : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _DocumentHeaderID;
		
		private byte _IssueMode;
		
		private System.DateTime _CommunicationDate;
		
		private int _LedCode;
		
		private string _IUD;
		
		private int _NumberOfRetries;
		
		private System.Nullable<int> _EventLogID;
		
		private string _IssueReasonCode;
		
		private string _IssueReasonDescription;
		
		private System.Nullable<byte> _ReasonTypeCode;
		
		private string _ReasonTypeDescription;
		
		private System.Nullable<byte> _CVReceiverTypeCode;
		
		private EntityRef<DocumentHeader> _DocumentHeader;
		
		/// <summary>
		/// The header reference starts empty and unloaded, and OnCreated runs last, so any
		/// implementation of it in another part of the class runs after that initialization.
		/// </summary>
		public DocumentHeaderCVInformation()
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
				if ((this._ID != value))
				{
					// The Changing hook runs before PropertyChanging and before the field is
					// written, so it still sees the old value next to the proposed one; if it
					// throws, no event fires and the field keeps its old value.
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
		/// Stored as a byte to match TinyInt, so only 0 to 255 can be represented; which numbers
		/// are meaningful is not decided here.
		/// </summary>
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
		
		/// <summary>
		/// DateTime inequality compares ticks only, so assigning the same clock time with a
		/// different DateTimeKind counts as no change: no events fire and the stored Kind stays as
		/// before.
		/// </summary>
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
		/// CanBeNull=false declares the column non-nullable to LINQ to SQL, yet the setter itself
		/// accepts null and strings over 100 characters; string != compares contents, so an equal
		/// string built elsewhere raises no events.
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
				// Nullable comparison treats null as distinct from every number: going from null
				// to 0 counts as a change and fires both events, while null to null does not.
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
		
		/// <summary>
		/// Mapped to NVarChar(2), a column of at most two characters; the property neither trims
		/// nor checks the length it is given.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentHeader_DocumentHeaderCVInformation", Storage="_DocumentHeader", ThisKey="DocumentHeaderID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public DocumentHeader DocumentHeader
		{
			get
			{
				return this._DocumentHeader.Entity;
			}
			set
			{
				// The second condition lets an assignment proceed even when it repeats the current
				// value while nothing is loaded or assigned yet. On a new object, assigning null
				// finds previousValue null equal to value, yet it still runs, marks the reference
				// assigned and sets the key to 0. After that, the DocumentHeaderID setter throws
				// on any different number.
				DocumentHeader previousValue = this._DocumentHeader.Entity;
				if (((previousValue != value) 
							|| (this._DocumentHeader.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the row leaves the old collection, so if
						// that removal calls back into this setter with null, the call finds
						// previousValue and value both null and does nothing.
						this._DocumentHeader.Entity = null;
						previousValue.DocumentHeaderCVInformations.Remove(this);
					}
					this._DocumentHeader.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaderCVInformations.Add(this);
						// The key is copied from the header at this moment, not kept linked: a
						// header whose identity has not yet been generated yields 0 here, and no
						// DocumentHeaderID change event is raised for this write.
						this._DocumentHeaderID = value.ID;
					}
					else
					{
						// Detaching stores 0 in the non-null key field; because the association
						// sets DeleteOnNull, LINQ to SQL removes this row on submit rather than
						// saving it with no header.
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
            if ((this.PropertyChanging != null))
            {
                // Every changing notification passes the one shared args object; the null check
                // skips the call when nothing has subscribed.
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
		
		/// <summary>
		/// These hooks have no body in this part of the class; when no other part implements one,
		/// calls to it have no effect and their arguments are not evaluated.
		/// </summary>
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
