/*
 * Maps one row of dbo.DocumentHeaderTAQueue for LINQ to SQL: a document header, a next
 * communication date, a retry count and an optional event log entry. Scalar setters fire
 * PropertyChanging and PropertyChanged only when the value actually differs. The
 * DocumentHeaderID/DocumentHeader and EventLogID/EventLog pairs each hold one foreign key twice.
 * The association setters keep the key, the reference and the parent's DocumentHeaderTAQueues
 * collection in step, and the raw ID setters throw once the reference has been loaded or assigned.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DocumentHeaderTAQueue")]
	public class DocumentHeaderTAQueue : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Empty-named args shared by every PropertyChanging call from this class.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _DocumentHeaderID;
		
		private System.DateTime _NextCommunicationDate;
		
		private int _NumberOfRetries;
		
		private System.Nullable<int> _EventLogID;
		
		private EntityRef<DocumentHeader> _DocumentHeader;
		
		private EntityRef<EventLog> _EventLog;
		
		public DocumentHeaderTAQueue()
		{
			// Both references start empty, so the ID setters accept raw keys until an entity is
			// loaded or assigned.
			this._DocumentHeader = default(EntityRef<DocumentHeader>);
			this._EventLog = default(EntityRef<EventLog>);
		}
		
		/// <summary>
		/// Database identity key; AutoSync.OnInsert copies the generated value back into _ID after
		/// insert.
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
					// With the header reference already loaded or assigned, the key must change
					// through DocumentHeader; a direct change throws so that key and reference
					// cannot diverge.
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
		
		/// <summary>
		/// A non-nullable DateTime, so an unset value is default(DateTime), never null.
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
					this.SendPropertyChanging();
					this._NextCommunicationDate = value;
					this.SendPropertyChanged("NextCommunicationDate");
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
					// The optional EventLog link uses the same guard: no raw key change once the
					// reference is loaded or assigned.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentHeader_DocumentHeaderTAQueue", Storage="_DocumentHeader", ThisKey="DocumentHeaderID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public DocumentHeader DocumentHeader
		{
			get
			{
				return this._DocumentHeader.Entity;
			}
			set
			{
				DocumentHeader previousValue = this._DocumentHeader.Entity;
				// Runs for a different header or for a reference never loaded or assigned; the old
				// header loses this row from its DocumentHeaderTAQueues before the new one gains
				// it.
				if (((previousValue != value) 
							|| (this._DocumentHeader.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentHeader.Entity = null;
						previousValue.DocumentHeaderTAQueues.Remove(this);
					}
					this._DocumentHeader.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaderTAQueues.Add(this);
						this._DocumentHeaderID = value.ID;
					}
					else
					{
						// Null writes 0 to the key, and because of DeleteOnNull=true the queue row
						// is deleted on submit rather than left without a header.
						this._DocumentHeaderID = default(int);
					}
					this.SendPropertyChanged("DocumentHeader");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="EventLog_DocumentHeaderTAQueue", Storage="_EventLog", ThisKey="EventLogID", OtherKey="ID", IsForeignKey=true)]
		public EventLog EventLog
		{
			get
			{
				return this._EventLog.Entity;
			}
			set
			{
				EventLog previousValue = this._EventLog.Entity;
				// Same steps as DocumentHeader, but without DeleteOnNull, so detaching the event
				// log leaves the queue row in place.
				if (((previousValue != value) 
							|| (this._EventLog.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._EventLog.Entity = null;
						previousValue.DocumentHeaderTAQueues.Remove(this);
					}
					this._EventLog.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaderTAQueues.Add(this);
						this._EventLogID = value.ID;
					}
					else
					{
						// The key is nullable, so clearing the event log stores null; assigning a
						// log with ID 7 would store 7.
						this._EventLogID = default(Nullable<int>);
					}
					this.SendPropertyChanged("EventLog");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Does nothing when there are no subscribers, and passes an empty property name.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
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
