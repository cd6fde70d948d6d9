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

	/// <summary>
	/// This row pairs one Entity with one TaxFee by key, and each key is guarded against direct
	/// change once its reference is loaded or assigned. There are no partial hooks, so setters only
	/// raise the two events.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.EntityTaxFeeReversion")]
	public class EntityTaxFeeReversion : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _EntityID;
		
		private int _TaxFeeID;
		
		private EntityRef<Entity> _Entity;
		
		private EntityRef<TaxFee> _TaxFee;
		
		/// <summary>
		/// Both references start unloaded and unassigned, so EntityID and TaxFeeID can be set
		/// directly on a new row.
		/// </summary>
		public EntityTaxFeeReversion()
		{
			this._Entity = default(EntityRef<Entity>);
			this._TaxFee = default(EntityRef<TaxFee>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityID", DbType="Int NOT NULL")]
		public int EntityID
		{
			get
			{
				return this._EntityID;
			}
			set
			{
				if ((this._EntityID != value))
				{
					if (this._Entity.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._EntityID = value;
					this.SendPropertyChanged("EntityID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxFeeID", DbType="Int NOT NULL")]
		public int TaxFeeID
		{
			get
			{
				return this._TaxFeeID;
			}
			set
			{
				if ((this._TaxFeeID != value))
				{
					if (this._TaxFee.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TaxFeeID = value;
					this.SendPropertyChanged("TaxFeeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Entity_EntityTaxFeeReversion", Storage="_Entity", ThisKey="EntityID", OtherKey="ID", IsForeignKey=true)]
		public Entity Entity
		{
			get
			{
				return this._Entity.Entity;
			}
			set
			{
				Entity previousValue = this._Entity.Entity;
				if (((previousValue != value) 
							|| (this._Entity.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before the Remove stops a callback from the old
						// entity's collection from repeating this work.
						this._Entity.Entity = null;
						previousValue.EntityTaxFeeReversions.Remove(this);
					}
					this._Entity.Entity = value;
					if ((value != null))
					{
						value.EntityTaxFeeReversions.Add(this);
						this._EntityID = value.ID;
					}
					else
					{
						this._EntityID = default(int);
					}
					this.SendPropertyChanged("Entity");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxFee_EntityTaxFeeReversion", Storage="_TaxFee", ThisKey="TaxFeeID", OtherKey="ID", IsForeignKey=true)]
		public TaxFee TaxFee
		{
			get
			{
				return this._TaxFee.Entity;
			}
			set
			{
				TaxFee previousValue = this._TaxFee.Entity;
				if (((previousValue != value) 
							|| (this._TaxFee.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TaxFee.Entity = null;
						previousValue.EntityTaxFeeReversions.Remove(this);
					}
					this._TaxFee.Entity = value;
					if ((value != null))
					{
						value.EntityTaxFeeReversions.Add(this);
						// This copies into the field because the TaxFeeID setter would throw now
						// that TaxFee is assigned.
						this._TaxFeeID = value.ID;
					}
					else
					{
						// TaxFeeID is NOT NULL, so clearing TaxFee leaves 0 in the key.
						this._TaxFeeID = default(int);
					}
					this.SendPropertyChanged("TaxFee");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.EventLog")]
	public partial class EventLog : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// EventLog is the parent of seven child sets, each joined on the child's EventLogID. It is
		/// also a child of EmailLog and UserAccount through nullable keys.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private System.Nullable<int> _UserAccountID;
		
		private System.DateTime _OSDateTime;
		
		private System.Nullable<System.DateTime> _ApplicationDate;
		
		private short _LogType;
		
		private string _Subject;
		
		private string _Body;
		
		private System.Nullable<int> _EmailLogID;
		
		private EntitySet<AccountingExportLog> _AccountingExportLogs;
		
		private EntitySet<DocumentHeaderElectronicPaymentQueue> _DocumentHeaderElectronicPaymentQueues;
		
		private EntitySet<DocumentHeaderTAQueue> _DocumentHeaderTAQueues;
		
		private EntitySet<ElectronicDocumentsQueue> _ElectronicDocumentsQueues;
		
		private EntitySet<InventoryExportLog> _InventoryExportLogs;
		
		private EntitySet<SAFTExportLog> _SAFTExportLogs;
		
		private EntitySet<SEPAExportLog> _SEPAExportLogs;
		
		private EntityRef<EmailLog> _EmailLog;
		
		private EntityRef<UserAccount> _UserAccount;
		
		public EventLog()
		{
			// Each EntitySet gets attach and detach callbacks, so adding or removing a child here
			// also sets or clears that child's EventLog reference. Without them only one side of
			// the relation would change.
			this._AccountingExportLogs = new EntitySet<AccountingExportLog>(new Action<AccountingExportLog>(this.attach_AccountingExportLogs), new Action<AccountingExportLog>(this.detach_AccountingExportLogs));
			this._DocumentHeaderElectronicPaymentQueues = new EntitySet<DocumentHeaderElectronicPaymentQueue>(new Action<DocumentHeaderElectronicPaymentQueue>(this.attach_DocumentHeaderElectronicPaymentQueues), new Action<DocumentHeaderElectronicPaymentQueue>(this.detach_DocumentHeaderElectronicPaymentQueues));
			this._DocumentHeaderTAQueues = new EntitySet<DocumentHeaderTAQueue>(new Action<DocumentHeaderTAQueue>(this.attach_DocumentHeaderTAQueues), new Action<DocumentHeaderTAQueue>(this.detach_DocumentHeaderTAQueues));
			this._ElectronicDocumentsQueues = new EntitySet<ElectronicDocumentsQueue>(new Action<ElectronicDocumentsQueue>(this.attach_ElectronicDocumentsQueues), new Action<ElectronicDocumentsQueue>(this.detach_ElectronicDocumentsQueues));
			this._InventoryExportLogs = new EntitySet<InventoryExportLog>(new Action<InventoryExportLog>(this.attach_InventoryExportLogs), new Action<InventoryExportLog>(this.detach_InventoryExportLogs));
			this._SAFTExportLogs = new EntitySet<SAFTExportLog>(new Action<SAFTExportLog>(this.attach_SAFTExportLogs), new Action<SAFTExportLog>(this.detach_SAFTExportLogs));
			this._SEPAExportLogs = new EntitySet<SEPAExportLog>(new Action<SEPAExportLog>(this.attach_SEPAExportLogs), new Action<SEPAExportLog>(this.detach_SEPAExportLogs));
			// These references start unloaded and unassigned, so UserAccountID and EmailLogID can
			// be set directly until the references are touched.
			this._EmailLog = default(EntityRef<EmailLog>);
			this._UserAccount = default(EntityRef<UserAccount>);
		}
		
		/// <summary>
		/// The database assigns this identity. Before insert ID is 0, and afterwards the stored
		/// value is read back into _ID.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserAccountID", DbType="Int")]
		public System.Nullable<int> UserAccountID
		{
			get
			{
				return this._UserAccountID;
			}
			set
			{
				if ((this._UserAccountID != value))
				{
					// Once UserAccount has been loaded or assigned, the key may change only
					// through that property; the throw keeps key and reference consistent.
					if (this._UserAccount.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._UserAccountID = value;
					this.SendPropertyChanged("UserAccountID");
				}
			}
		}
		
		/// <summary>
		/// OSDateTime is NOT NULL and must be set before insert, because default(DateTime) lies
		/// below the SQL DateTime range.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OSDateTime", DbType="DateTime NOT NULL")]
		public System.DateTime OSDateTime
		{
			get
			{
				return this._OSDateTime;
			}
			set
			{
				if ((this._OSDateTime != value))
				{
					this.SendPropertyChanging();
					this._OSDateTime = value;
					this.SendPropertyChanged("OSDateTime");
				}
			}
		}
		
		/// <summary>
		/// Two nulls compare equal in this setter, so clearing an already empty ApplicationDate
		/// raises nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApplicationDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> ApplicationDate
		{
			get
			{
				return this._ApplicationDate;
			}
			set
			{
				if ((this._ApplicationDate != value))
				{
					this.SendPropertyChanging();
					this._ApplicationDate = value;
					this.SendPropertyChanged("ApplicationDate");
				}
			}
		}
		
		/// <summary>
		/// SmallInt spans -32768 to 32767, exactly the range of short, so every value fits the
		/// column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LogType", DbType="SmallInt NOT NULL")]
		public short LogType
		{
			get
			{
				return this._LogType;
			}
			set
			{
				if ((this._LogType != value))
				{
					this.SendPropertyChanging();
					this._LogType = value;
					this.SendPropertyChanged("LogType");
				}
			}
		}
		
		/// <summary>
		/// The column holds at most 150 characters, and this setter does not check length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Subject", DbType="NVarChar(150)")]
		public string Subject
		{
			get
			{
				return this._Subject;
			}
			set
			{
				if ((this._Subject != value))
				{
					this.SendPropertyChanging();
					this._Subject = value;
					this.SendPropertyChanged("Subject");
				}
			}
		}
		
		/// <summary>
		/// Unlike the Remarks columns elsewhere, Body keeps the default update check, so on update
		/// it takes part in the concurrency comparison.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Body", DbType="NVarChar(MAX)")]
		public string Body
		{
			get
			{
				return this._Body;
			}
			set
			{
				if ((this._Body != value))
				{
					this.SendPropertyChanging();
					this._Body = value;
					this.SendPropertyChanged("Body");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailLogID", DbType="Int")]
		public System.Nullable<int> EmailLogID
		{
			get
			{
				return this._EmailLogID;
			}
			set
			{
				if ((this._EmailLogID != value))
				{
					// The same rule applies to EmailLogID: after EmailLog is loaded or assigned,
					// change the reference, not the key.
					if (this._EmailLog.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._EmailLogID = value;
					this.SendPropertyChanged("EmailLogID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="EventLog_AccountingExportLog", Storage="_AccountingExportLogs", ThisKey="ID", OtherKey="EventLogID")]
		public EntitySet<AccountingExportLog> AccountingExportLogs
		{
			get
			{
				return this._AccountingExportLogs;
			}
			set
			{
				// Assign replaces the contents in place and keeps this EntitySet instance, so its
				// attach and detach callbacks stay wired.
				this._AccountingExportLogs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="EventLog_DocumentHeaderElectronicPaymentQueue", Storage="_DocumentHeaderElectronicPaymentQueues", ThisKey="ID", OtherKey="EventLogID")]
		public EntitySet<DocumentHeaderElectronicPaymentQueue> DocumentHeaderElectronicPaymentQueues
		{
			get
			{
				return this._DocumentHeaderElectronicPaymentQueues;
			}
			set
			{
				this._DocumentHeaderElectronicPaymentQueues.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="EventLog_DocumentHeaderTAQueue", Storage="_DocumentHeaderTAQueues", ThisKey="ID", OtherKey="EventLogID")]
		public EntitySet<DocumentHeaderTAQueue> DocumentHeaderTAQueues
		{
			get
			{
				return this._DocumentHeaderTAQueues;
			}
			set
			{
				this._DocumentHeaderTAQueues.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="EventLog_ElectronicDocumentsQueue", Storage="_ElectronicDocumentsQueues", ThisKey="ID", OtherKey="EventLogID")]
		public EntitySet<ElectronicDocumentsQueue> ElectronicDocumentsQueues
		{
			get
			{
				return this._ElectronicDocumentsQueues;
			}
			set
			{
				this._ElectronicDocumentsQueues.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="EventLog_InventoryExportLog", Storage="_InventoryExportLogs", ThisKey="ID", OtherKey="EventLogID")]
		public EntitySet<InventoryExportLog> InventoryExportLogs
		{
			get
			{
				return this._InventoryExportLogs;
			}
			set
			{
				this._InventoryExportLogs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="EventLog_SAFTExportLog", Storage="_SAFTExportLogs", ThisKey="ID", OtherKey="EventLogID")]
		public EntitySet<SAFTExportLog> SAFTExportLogs
		{
			get
			{
				return this._SAFTExportLogs;
			}
			set
			{
				this._SAFTExportLogs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="EventLog_SEPAExportLog", Storage="_SEPAExportLogs", ThisKey="ID", OtherKey="EventLogID")]
		public EntitySet<SEPAExportLog> SEPAExportLogs
		{
			get
			{
				return this._SEPAExportLogs;
			}
			set
			{
				this._SEPAExportLogs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="EmailLog_EventLog", Storage="_EmailLog", ThisKey="EmailLogID", OtherKey="ID", IsForeignKey=true)]
		public EmailLog EmailLog
		{
			get
			{
				return this._EmailLog.Entity;
			}
			set
			{
				EmailLog previousValue = this._EmailLog.Entity;
				// The second test lets a first assignment through even when it equals the current
				// value, such as null on an unloaded reference, so the reference still becomes
				// assigned.
				if (((previousValue != value) 
							|| (this._EmailLog.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before the Remove matters: if the old EmailLog's
						// collection calls back into this setter, the nested call sees no previous
						// value and stops.
						this._EmailLog.Entity = null;
						previousValue.EventLogs.Remove(this);
					}
					this._EmailLog.Entity = value;
					if ((value != null))
					{
						value.EventLogs.Add(this);
						// This writes the field because the EmailLogID setter throws once the
						// reference is assigned.
						this._EmailLogID = value.ID;
					}
					else
					{
						// EmailLogID is nullable, so removing the EmailLog stores NULL rather than
						// 0.
						this._EmailLogID = default(Nullable<int>);
					}
					this.SendPropertyChanged("EmailLog");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_EventLog", Storage="_UserAccount", ThisKey="UserAccountID", OtherKey="ID", IsForeignKey=true)]
		public UserAccount UserAccount
		{
			get
			{
				return this._UserAccount.Entity;
			}
			set
			{
				UserAccount previousValue = this._UserAccount.Entity;
				if (((previousValue != value) 
							|| (this._UserAccount.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UserAccount.Entity = null;
						previousValue.EventLogs.Remove(this);
					}
					this._UserAccount.Entity = value;
					if ((value != null))
					{
						value.EventLogs.Add(this);
						this._UserAccountID = value.ID;
					}
					else
					{
						// UserAccountID is nullable, so clearing UserAccount stores NULL and the
						// event is left with no user.
						this._UserAccountID = default(Nullable<int>);
					}
					this.SendPropertyChanged("UserAccount");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// The shared empty-name args mark the whole row as changing; one instance is reused since
		/// it cannot be modified.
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
		
		/// <summary>
		/// The AccountingExportLogs set calls this when a child is added. Raising Changing on this
		/// log first lets the tracker snapshot it; the child's reference is then pointed here.
		/// </summary>
		private void attach_AccountingExportLogs(AccountingExportLog entity)
		{
			this.SendPropertyChanging();
			entity.EventLog = this;
		}
		
		/// <summary>
		/// This is the counterpart for removal from the set: the removed child is left with no
		/// EventLog.
		/// </summary>
		private void detach_AccountingExportLogs(AccountingExportLog entity)
		{
			this.SendPropertyChanging();
			entity.EventLog = null;
		}
		
		private void attach_DocumentHeaderElectronicPaymentQueues(DocumentHeaderElectronicPaymentQueue entity)
		{
			this.SendPropertyChanging();
			entity.EventLog = this;
		}
		
		private void detach_DocumentHeaderElectronicPaymentQueues(DocumentHeaderElectronicPaymentQueue entity)
		{
			this.SendPropertyChanging();
			entity.EventLog = null;
		}
		
		private void attach_DocumentHeaderTAQueues(DocumentHeaderTAQueue entity)
		{
			this.SendPropertyChanging();
			entity.EventLog = this;
		}
		
		private void detach_DocumentHeaderTAQueues(DocumentHeaderTAQueue entity)
		{
			this.SendPropertyChanging();
			entity.EventLog = null;
		}
		
		private void attach_ElectronicDocumentsQueues(ElectronicDocumentsQueue entity)
		{
			this.SendPropertyChanging();
			entity.EventLog = this;
		}
		
		private void detach_ElectronicDocumentsQueues(ElectronicDocumentsQueue entity)
		{
			this.SendPropertyChanging();
			entity.EventLog = null;
		}
		
		private void attach_InventoryExportLogs(InventoryExportLog entity)
		{
			this.SendPropertyChanging();
			entity.EventLog = this;
		}
		
		private void detach_InventoryExportLogs(InventoryExportLog entity)
		{
			this.SendPropertyChanging();
			entity.EventLog = null;
		}
		
		private void attach_SAFTExportLogs(SAFTExportLog entity)
		{
			this.SendPropertyChanging();
			entity.EventLog = this;
		}
		
		private void detach_SAFTExportLogs(SAFTExportLog entity)
		{
			this.SendPropertyChanging();
			entity.EventLog = null;
		}
		
		private void attach_SEPAExportLogs(SEPAExportLog entity)
		{
			this.SendPropertyChanging();
			entity.EventLog = this;
		}
		
		private void detach_SEPAExportLogs(SEPAExportLog entity)
		{
			this.SendPropertyChanging();
			entity.EventLog = null;
		}
	}
}
#pragma warning restore 1591
