/*
 * Maps each row of the dbo.ElectronicDocumentsLog table to an object that LINQ to SQL can load,
 * track and save, with an optional link to a DocumentHeader. Each column setter ignores a value
 * equal to the current one. Otherwise it runs its partial Changing hook, raises PropertyChanging,
 * writes the field, raises PropertyChanged and runs its Changed hook, so the change tracker sees
 * the change before the write. The DocumentHeaderID key and the DocumentHeader reference share
 * _DocumentHeaderID, and once the reference is loaded or assigned the key changes only through the
 * reference.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
    
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ElectronicDocumentsLog")]
	public partial class ElectronicDocumentsLog : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One args object with an empty property name is shared by every PropertyChanging event of
		/// every instance, so listeners learn only that this row is about to change, not which
		/// property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private System.DateTime _RequestDate;
		
		private byte _Type;
		
		private string _RequestID;
		
		private System.Nullable<int> _DocumentHeaderID;
		
		private System.DateTime _ResultDate;
		
		private bool _ResultIsValid;
		
		private byte _ResultRequestStatus;
		
		private byte _ResultIntegrationStatus;
		
		/// <summary>
		/// Starts neither loaded nor assigned. While it stays that way, DocumentHeaderID may be
		/// written directly.
		/// </summary>
		private EntityRef<DocumentHeader> _DocumentHeader;
		
		#region Extensibility Method Definitions
		/// <summary>
		/// Partial hooks; one with no body elsewhere in the class is a no-op. Each Changing hook
		/// receives the incoming value while the old one is still stored.
		/// </summary>
		partial void OnCreated();
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		partial void OnRequestDateChanging(System.DateTime value);
		partial void OnRequestDateChanged();
		partial void OnTypeChanging(byte value);
		partial void OnTypeChanged();
		partial void OnRequestIDChanging(string value);
		partial void OnRequestIDChanged();
		partial void OnDocumentHeaderIDChanging(System.Nullable<int> value);
		partial void OnDocumentHeaderIDChanged();
		partial void OnResultDateChanging(System.DateTime value);
		partial void OnResultDateChanged();
		partial void OnResultIsValidChanging(bool value);
		partial void OnResultIsValidChanged();
		partial void OnResultRequestStatusChanging(byte value);
		partial void OnResultRequestStatusChanged();
		partial void OnResultIntegrationStatusChanging(byte value);
		partial void OnResultIntegrationStatusChanged();
		#endregion
		
		/// <summary>
		/// The reference is reset before OnCreated, so any OnCreated body sees an unassigned header
		/// link.
		/// </summary>
		public ElectronicDocumentsLog()
		{
			this._DocumentHeader = default(EntityRef<DocumentHeader>);
			OnCreated();
		}
		
		/// <summary>
		/// The database assigns this identity value on insert, and AutoSync.OnInsert copies it back
		/// into _ID after submission, so a new object holds 0 until then.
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
				// Re-assigning the current value returns here without events, so it does not mark
				// the row as changed.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequestDate", DbType="DateTime NOT NULL")]
		public System.DateTime RequestDate
		{
			get
			{
				return this._RequestDate;
			}
			set
			{
				if ((this._RequestDate != value))
				{
					this.OnRequestDateChanging(value);
					this.SendPropertyChanging();
					this._RequestDate = value;
					this.SendPropertyChanged("RequestDate");
					this.OnRequestDateChanged();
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
					this.OnTypeChanging(value);
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
					this.OnTypeChanged();
				}
			}
		}
		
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
					// Once the reference is loaded or assigned, a direct key write could disagree
					// with it, so this throws ForeignKeyReferenceAlreadyHasValueException; assign
					// DocumentHeader instead.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ResultDate", DbType="DateTime NOT NULL")]
		public System.DateTime ResultDate
		{
			get
			{
				return this._ResultDate;
			}
			set
			{
				if ((this._ResultDate != value))
				{
					this.OnResultDateChanging(value);
					this.SendPropertyChanging();
					this._ResultDate = value;
					this.SendPropertyChanged("ResultDate");
					this.OnResultDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ResultIsValid", DbType="Bit NOT NULL")]
		public bool ResultIsValid
		{
			get
			{
				return this._ResultIsValid;
			}
			set
			{
				if ((this._ResultIsValid != value))
				{
					this.OnResultIsValidChanging(value);
					this.SendPropertyChanging();
					this._ResultIsValid = value;
					this.SendPropertyChanged("ResultIsValid");
					this.OnResultIsValidChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ResultRequestStatus", DbType="TinyInt NOT NULL")]
		public byte ResultRequestStatus
		{
			get
			{
				return this._ResultRequestStatus;
			}
			set
			{
				if ((this._ResultRequestStatus != value))
				{
					this.OnResultRequestStatusChanging(value);
					this.SendPropertyChanging();
					this._ResultRequestStatus = value;
					this.SendPropertyChanged("ResultRequestStatus");
					this.OnResultRequestStatusChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ResultIntegrationStatus", DbType="TinyInt NOT NULL")]
		public byte ResultIntegrationStatus
		{
			get
			{
				return this._ResultIntegrationStatus;
			}
			set
			{
				if ((this._ResultIntegrationStatus != value))
				{
					this.OnResultIntegrationStatusChanging(value);
					this.SendPropertyChanging();
					this._ResultIntegrationStatus = value;
					this.SendPropertyChanged("ResultIntegrationStatus");
					this.OnResultIntegrationStatusChanged();
				}
			}
		}
		
		/// <summary>
		/// Moves this row between headers' ElectronicDocumentsLogs collections and keeps
		/// _DocumentHeaderID equal to the assigned header's ID, or null for no header. The declared
		/// delete rule is CASCADE.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentHeader_ElectronicDocumentsLog", Storage="_DocumentHeader", ThisKey="DocumentHeaderID", OtherKey="ID", IsForeignKey=true, DeleteRule="CASCADE")]
		public DocumentHeader DocumentHeader
		{
			get
			{
				return this._DocumentHeader.Entity;
			}
			set
			{
				DocumentHeader previousValue = this._DocumentHeader.Entity;
				// The body also runs for the same object, null included, when the reference was
				// never loaded, so such an assignment still marks it as assigned.
				if (((previousValue != value) 
							|| (this._DocumentHeader.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so this row already points at no
						// header while the old header's collection is updated.
						this._DocumentHeader.Entity = null;
						previousValue.ElectronicDocumentsLogs.Remove(this);
					}
					this._DocumentHeader.Entity = value;
					if ((value != null))
					{
						value.ElectronicDocumentsLogs.Add(this);
						// Written to the field, not through DocumentHeaderID, whose setter would
						// now throw; no DocumentHeaderID event or hook fires. A header with ID 42
						// leaves the key at 42.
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
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike PropertyChanging, each call builds new args that carry the property name.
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
