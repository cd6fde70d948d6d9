namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DocumentHeaderElectronicInformation")]
	public class DocumentHeaderElectronicInformation : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _DocumentHeaderID;
		
		private byte _ElectronicDocumentsType;
		
		private string _OutboundFinancialDocumentID;
		
		private System.Nullable<System.DateTime> _IntegrationDate;
		
		private byte _IntegrationStatus;
		
		private string _RequestID;
		
		private System.Nullable<System.DateTime> _LastRequestDate;
		
		private byte _LastRequestStatus;
		
		private EntityRef<DocumentHeader> _DocumentHeader;

		public DocumentHeaderElectronicInformation()
		{
			this._DocumentHeader = default(EntityRef<DocumentHeader>);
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
					this.SendPropertyChanging();
					this._ElectronicDocumentsType = value;
					this.SendPropertyChanged("ElectronicDocumentsType");
				}
			}
		}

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
					this.SendPropertyChanging();
					this._OutboundFinancialDocumentID = value;
					this.SendPropertyChanged("OutboundFinancialDocumentID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IntegrationDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> IntegrationDate
		{
			get
			{
				return this._IntegrationDate;
			}
			set
			{
				if ((this._IntegrationDate != value))
				{
					this.SendPropertyChanging();
					this._IntegrationDate = value;
					this.SendPropertyChanged("IntegrationDate");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IntegrationStatus", DbType="TinyInt NOT NULL")]
		public byte IntegrationStatus
		{
			get
			{
				return this._IntegrationStatus;
			}
			set
			{
				if ((this._IntegrationStatus != value))
				{
					this.SendPropertyChanging();
					this._IntegrationStatus = value;
					this.SendPropertyChanged("IntegrationStatus");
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
					this.SendPropertyChanging();
					this._RequestID = value;
					this.SendPropertyChanged("RequestID");
				}
			}
		}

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
					this.SendPropertyChanging();
					this._LastRequestDate = value;
					this.SendPropertyChanged("LastRequestDate");
				}
			}
		}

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
					this.SendPropertyChanging();
					this._LastRequestStatus = value;
					this.SendPropertyChanged("LastRequestStatus");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentHeader_DocumentHeaderElectronicInformation", Storage="_DocumentHeader", ThisKey="DocumentHeaderID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public DocumentHeader DocumentHeader
		{
			get
			{
				return this._DocumentHeader.Entity;
			}
			set
			{
				DocumentHeader previousValue = this._DocumentHeader.Entity;
				if (((previousValue != value) 
							|| (this._DocumentHeader.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentHeader.Entity = null;
						previousValue.DocumentHeaderElectronicInformations.Remove(this);
					}
					this._DocumentHeader.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaderElectronicInformations.Add(this);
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

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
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
