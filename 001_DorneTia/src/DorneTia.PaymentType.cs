/*
 * Maps two database tables, dbo.PaymentType and dbo.Periodicity, onto LINQ to SQL entity classes
 * whose objects a DataContext can track and save. Each scalar setter compares the new value with
 * the stored one. Only on a real change does it raise PropertyChanging, write the field, then
 * raise PropertyChanged with the property name, so the tracker can capture the original first.
 * Child tables are held in EntitySet collections whose attach and detach callbacks set or clear
 * the child's PaymentType or Periodicity back-reference. The two parent references, DocumentType
 * and PMSInterface, write their foreign-key fields directly, and the matching ID setters throw
 * once a reference has been loaded or assigned.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PaymentType")]
	public partial class PaymentType : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is raised for every PropertyChanging
		/// event, which reports that the object as a whole is about to change; reusing it avoids an
		/// allocation per setter call.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Identity primary key; it stays 0 on a new object until insert, when AutoSync.OnInsert
		/// reads back the value the database assigned.
		/// </summary>
		private int _ID;
		
		private string _Designation;
		
		private System.Data.Linq.Binary _Picture;
		
		private bool _AfectTurnover;
		
		private bool _AllowExchange;
		
		private decimal _Limit;
		
		private float _CommissionPercentage;
		
		private bool _PrintCheque;
		
		private bool _AskRemarks;
		
		private bool _CashOut;
		
		/// <summary>
		/// Foreign key paired with _DocumentType below; the DocumentType setter writes this field
		/// directly, and null means no document type is referenced.
		/// </summary>
		private System.Nullable<int> _ForceDocumentTypeID;
		
		private byte _CurrentAccountTransferType;
		
		private string _CurrentAccountTransactionType;
		
		private bool _IsActive;
		
		/// <summary>
		/// Row version value refreshed from the database; it is the only column used for
		/// concurrency checks, since every column here has UpdateCheck.Never.
		/// </summary>
		private System.Data.Linq.Binary _DBTimeStamp;
		
		private string _SAFTCode;
		
		/// <summary>
		/// Foreign key paired with _PMSInterface; the PMSInterface setter keeps it in step, and
		/// null means no linked row.
		/// </summary>
		private System.Nullable<int> _PMSInterfaceID;
		
		private System.DateTime _LastChangeDate;
		
		private bool _RecalculateDetailsPriceWithForceDocumentTypePriceType;
		
		private bool _UseCashPaymentManagementSystem;
		
		private bool _AskForCreditDocument;
		
		private byte _CreditDocumentUse;
		
		private string _CVCode;
		
		private bool _OpenDrawer;
		
		private byte _PaymentPeripheralType;
		
		private System.Nullable<byte> _ElectronicPaymentType;
		
		/// <summary>
		/// One-to-many child collections; each is created in the constructor with callbacks that
		/// keep the child's back-reference pointing at this object.
		/// </summary>
		private EntitySet<DocumentHeaderPayment> _DocumentHeaderPayments;
		
		private EntitySet<DocumentTypeAccount> _DocumentTypeAccounts;
		
		private EntitySet<ElectronicPaymentsConfiguration> _ElectronicPaymentsConfigurations;
		
		private EntitySet<GeneralConfiguration> _GeneralConfigurations;
		
		private EntitySet<PMSInterfaceSubDepartmentRelation> _PMSInterfaceSubDepartmentRelations;
		
		private EntitySet<UserAccountPaymentType> _UserAccountPaymentTypes;
		
		private EntitySet<UserGroupAccess> _UserGroupAccesses;
		
		/// <summary>
		/// Single-parent references; default(EntityRef) is empty and reports
		/// HasLoadedOrAssignedValue as false until it is loaded or assigned, which the foreign-key
		/// setters depend on.
		/// </summary>
		private EntityRef<DocumentType> _DocumentType;
		
		private EntityRef<PMSInterface> _PMSInterface;
		
		/// <summary>
		/// Wires every EntitySet to its attach and detach callbacks, so adding a child to a
		/// collection sets its PaymentType, and removing it clears it. The two references start
		/// empty.
		/// </summary>
		public PaymentType()
		{
			this._DocumentHeaderPayments = new EntitySet<DocumentHeaderPayment>(new Action<DocumentHeaderPayment>(this.attach_DocumentHeaderPayments), new Action<DocumentHeaderPayment>(this.detach_DocumentHeaderPayments));
			this._DocumentTypeAccounts = new EntitySet<DocumentTypeAccount>(new Action<DocumentTypeAccount>(this.attach_DocumentTypeAccounts), new Action<DocumentTypeAccount>(this.detach_DocumentTypeAccounts));
			this._ElectronicPaymentsConfigurations = new EntitySet<ElectronicPaymentsConfiguration>(new Action<ElectronicPaymentsConfiguration>(this.attach_ElectronicPaymentsConfigurations), new Action<ElectronicPaymentsConfiguration>(this.detach_ElectronicPaymentsConfigurations));
			this._GeneralConfigurations = new EntitySet<GeneralConfiguration>(new Action<GeneralConfiguration>(this.attach_GeneralConfigurations), new Action<GeneralConfiguration>(this.detach_GeneralConfigurations));
			this._PMSInterfaceSubDepartmentRelations = new EntitySet<PMSInterfaceSubDepartmentRelation>(new Action<PMSInterfaceSubDepartmentRelation>(this.attach_PMSInterfaceSubDepartmentRelations), new Action<PMSInterfaceSubDepartmentRelation>(this.detach_PMSInterfaceSubDepartmentRelations));
			this._UserAccountPaymentTypes = new EntitySet<UserAccountPaymentType>(new Action<UserAccountPaymentType>(this.attach_UserAccountPaymentTypes), new Action<UserAccountPaymentType>(this.detach_UserAccountPaymentTypes));
			this._UserGroupAccesses = new EntitySet<UserGroupAccess>(new Action<UserGroupAccess>(this.attach_UserGroupAccesses), new Action<UserGroupAccess>(this.detach_UserGroupAccesses));
			this._DocumentType = default(EntityRef<DocumentType>);
			this._PMSInterface = default(EntityRef<PMSInterface>);
		}
		
		/// <summary>
		/// UpdateCheck.Never here and on every other column leaves DBTimeStamp, marked IsVersion,
		/// as the sole optimistic-concurrency check when updates and deletes are sent.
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
				// Skipping equal values means that assigning the current value raises no events
				// and does not mark the entity as changed; for example, setting ID 5 on an object
				// that already holds 5 does nothing.
				if ((this._ID != value))
				{
					// PropertyChanging must fire before the field is overwritten so that a
					// listening change tracker can still copy the old value.
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false matches the NOT NULL column; a null Designation is accepted here but
		/// fails when the row is written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(20) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Designation
		{
			get
			{
				return this._Designation;
			}
			set
			{
				if ((this._Designation != value))
				{
					this.SendPropertyChanging();
					this._Designation = value;
					this.SendPropertyChanged("Designation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Picture", DbType="Image", UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Picture
		{
			get
			{
				return this._Picture;
			}
			set
			{
				if ((this._Picture != value))
				{
					this.SendPropertyChanging();
					this._Picture = value;
					this.SendPropertyChanged("Picture");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AfectTurnover", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool AfectTurnover
		{
			get
			{
				return this._AfectTurnover;
			}
			set
			{
				if ((this._AfectTurnover != value))
				{
					this.SendPropertyChanging();
					this._AfectTurnover = value;
					this.SendPropertyChanged("AfectTurnover");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AllowExchange", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool AllowExchange
		{
			get
			{
				return this._AllowExchange;
			}
			set
			{
				if ((this._AllowExchange != value))
				{
					this.SendPropertyChanging();
					this._AllowExchange = value;
					this.SendPropertyChanged("AllowExchange");
				}
			}
		}
		
		/// <summary>
		/// Stored as Decimal(18,6), so the column holds at most six digits after the decimal point.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Limit", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal Limit
		{
			get
			{
				return this._Limit;
			}
			set
			{
				if ((this._Limit != value))
				{
					this.SendPropertyChanging();
					this._Limit = value;
					this.SendPropertyChanged("Limit");
				}
			}
		}
		
		/// <summary>
		/// Real maps to a single-precision float, so values such as 2.5 are exact but many decimal
		/// fractions are held approximately.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CommissionPercentage", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float CommissionPercentage
		{
			get
			{
				return this._CommissionPercentage;
			}
			set
			{
				if ((this._CommissionPercentage != value))
				{
					this.SendPropertyChanging();
					this._CommissionPercentage = value;
					this.SendPropertyChanged("CommissionPercentage");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrintCheque", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool PrintCheque
		{
			get
			{
				return this._PrintCheque;
			}
			set
			{
				if ((this._PrintCheque != value))
				{
					this.SendPropertyChanging();
					this._PrintCheque = value;
					this.SendPropertyChanged("PrintCheque");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AskRemarks", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool AskRemarks
		{
			get
			{
				return this._AskRemarks;
			}
			set
			{
				if ((this._AskRemarks != value))
				{
					this.SendPropertyChanging();
					this._AskRemarks = value;
					this.SendPropertyChanged("AskRemarks");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashOut", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool CashOut
		{
			get
			{
				return this._CashOut;
			}
			set
			{
				if ((this._CashOut != value))
				{
					this.SendPropertyChanging();
					this._CashOut = value;
					this.SendPropertyChanged("CashOut");
				}
			}
		}
		
		/// <summary>
		/// Raw foreign key for the DocumentType association; assigning it works only while that
		/// reference is neither loaded nor assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ForceDocumentTypeID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ForceDocumentTypeID
		{
			get
			{
				return this._ForceDocumentTypeID;
			}
			set
			{
				// Nullable comparison: null versus 3 counts as a change, while null versus null
				// does not.
				if ((this._ForceDocumentTypeID != value))
				{
					// Once the DocumentType reference holds a loaded or assigned value, changing
					// the raw key would let the two disagree, so the setter throws
					// ForeignKeyReferenceAlreadyHasValueException. In that state, change the
					// DocumentType property instead.
					if (this._DocumentType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ForceDocumentTypeID = value;
					this.SendPropertyChanged("ForceDocumentTypeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentAccountTransferType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte CurrentAccountTransferType
		{
			get
			{
				return this._CurrentAccountTransferType;
			}
			set
			{
				if ((this._CurrentAccountTransferType != value))
				{
					this.SendPropertyChanging();
					this._CurrentAccountTransferType = value;
					this.SendPropertyChanged("CurrentAccountTransferType");
				}
			}
		}
		
		/// <summary>
		/// VarChar(1) without NOT NULL, so the value may be null or a string of one character.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentAccountTransactionType", DbType="VarChar(1)", UpdateCheck=UpdateCheck.Never)]
		public string CurrentAccountTransactionType
		{
			get
			{
				return this._CurrentAccountTransactionType;
			}
			set
			{
				if ((this._CurrentAccountTransactionType != value))
				{
					this.SendPropertyChanging();
					this._CurrentAccountTransactionType = value;
					this.SendPropertyChanged("CurrentAccountTransactionType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsActive", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool IsActive
		{
			get
			{
				return this._IsActive;
			}
			set
			{
				if ((this._IsActive != value))
				{
					this.SendPropertyChanging();
					this._IsActive = value;
					this.SendPropertyChanged("IsActive");
				}
			}
		}
		
		/// <summary>
		/// IsVersion makes this rowversion the value compared in update and delete statements;
		/// AutoSync.Always reloads it after each insert and update so the next save compares
		/// against the current row.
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
					this.SendPropertyChanging();
					this._DBTimeStamp = value;
					this.SendPropertyChanged("DBTimeStamp");
				}
			}
		}
		
		/// <summary>
		/// Nullable VarChar(2) column; strings longer than two characters fail when the row is
		/// written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFTCode", DbType="VarChar(2)", UpdateCheck=UpdateCheck.Never)]
		public string SAFTCode
		{
			get
			{
				return this._SAFTCode;
			}
			set
			{
				if ((this._SAFTCode != value))
				{
					this.SendPropertyChanging();
					this._SAFTCode = value;
					this.SendPropertyChanged("SAFTCode");
				}
			}
		}
		
		/// <summary>
		/// Same rule as ForceDocumentTypeID: once the PMSInterface reference is loaded or assigned,
		/// this setter throws instead of changing the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PMSInterfaceID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PMSInterfaceID
		{
			get
			{
				return this._PMSInterfaceID;
			}
			set
			{
				if ((this._PMSInterfaceID != value))
				{
					// Guards the key against drifting from the loaded or assigned PMSInterface
					// object; change the reference property instead.
					if (this._PMSInterface.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PMSInterfaceID = value;
					this.SendPropertyChanged("PMSInterfaceID");
				}
			}
		}
		
		/// <summary>
		/// NOT NULL and never set by this class itself, so a new object holds DateTime.MinValue
		/// until a caller assigns a date that the SQL datetime type can store.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastChangeDate", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime LastChangeDate
		{
			get
			{
				return this._LastChangeDate;
			}
			set
			{
				if ((this._LastChangeDate != value))
				{
					this.SendPropertyChanging();
					this._LastChangeDate = value;
					this.SendPropertyChanged("LastChangeDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RecalculateDetailsPriceWithForceDocumentTypePriceType", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool RecalculateDetailsPriceWithForceDocumentTypePriceType
		{
			get
			{
				return this._RecalculateDetailsPriceWithForceDocumentTypePriceType;
			}
			set
			{
				if ((this._RecalculateDetailsPriceWithForceDocumentTypePriceType != value))
				{
					this.SendPropertyChanging();
					this._RecalculateDetailsPriceWithForceDocumentTypePriceType = value;
					this.SendPropertyChanged("RecalculateDetailsPriceWithForceDocumentTypePriceType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UseCashPaymentManagementSystem", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool UseCashPaymentManagementSystem
		{
			get
			{
				return this._UseCashPaymentManagementSystem;
			}
			set
			{
				if ((this._UseCashPaymentManagementSystem != value))
				{
					this.SendPropertyChanging();
					this._UseCashPaymentManagementSystem = value;
					this.SendPropertyChanged("UseCashPaymentManagementSystem");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AskForCreditDocument", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool AskForCreditDocument
		{
			get
			{
				return this._AskForCreditDocument;
			}
			set
			{
				if ((this._AskForCreditDocument != value))
				{
					this.SendPropertyChanging();
					this._AskForCreditDocument = value;
					this.SendPropertyChanged("AskForCreditDocument");
				}
			}
		}
		
		/// <summary>
		/// TinyInt NOT NULL maps to byte, giving a range of 0 to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreditDocumentUse", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte CreditDocumentUse
		{
			get
			{
				return this._CreditDocumentUse;
			}
			set
			{
				if ((this._CreditDocumentUse != value))
				{
					this.SendPropertyChanging();
					this._CreditDocumentUse = value;
					this.SendPropertyChanged("CreditDocumentUse");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CVCode", DbType="NVarChar(3)", UpdateCheck=UpdateCheck.Never)]
		public string CVCode
		{
			get
			{
				return this._CVCode;
			}
			set
			{
				if ((this._CVCode != value))
				{
					this.SendPropertyChanging();
					this._CVCode = value;
					this.SendPropertyChanged("CVCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OpenDrawer", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool OpenDrawer
		{
			get
			{
				return this._OpenDrawer;
			}
			set
			{
				if ((this._OpenDrawer != value))
				{
					this.SendPropertyChanging();
					this._OpenDrawer = value;
					this.SendPropertyChanged("OpenDrawer");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaymentPeripheralType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte PaymentPeripheralType
		{
			get
			{
				return this._PaymentPeripheralType;
			}
			set
			{
				if ((this._PaymentPeripheralType != value))
				{
					this.SendPropertyChanging();
					this._PaymentPeripheralType = value;
					this.SendPropertyChanged("PaymentPeripheralType");
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt; null is a separate state from 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ElectronicPaymentType", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> ElectronicPaymentType
		{
			get
			{
				return this._ElectronicPaymentType;
			}
			set
			{
				if ((this._ElectronicPaymentType != value))
				{
					this.SendPropertyChanging();
					this._ElectronicPaymentType = value;
					this.SendPropertyChanged("ElectronicPaymentType");
				}
			}
		}
		
		/// <summary>
		/// Children are matched where their PaymentTypeID equals this ID. The setter calls Assign,
		/// which replaces the contents of the existing set rather than swapping the instance, so
		/// the constructor's callbacks stay wired.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PaymentType_DocumentHeaderPayment", Storage="_DocumentHeaderPayments", ThisKey="ID", OtherKey="PaymentTypeID")]
		public EntitySet<DocumentHeaderPayment> DocumentHeaderPayments
		{
			get
			{
				return this._DocumentHeaderPayments;
			}
			set
			{
				this._DocumentHeaderPayments.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PaymentType_DocumentTypeAccount", Storage="_DocumentTypeAccounts", ThisKey="ID", OtherKey="PaymentTypeID")]
		public EntitySet<DocumentTypeAccount> DocumentTypeAccounts
		{
			get
			{
				return this._DocumentTypeAccounts;
			}
			set
			{
				this._DocumentTypeAccounts.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PaymentType_ElectronicPaymentsConfiguration", Storage="_ElectronicPaymentsConfigurations", ThisKey="ID", OtherKey="PaymentTypeID")]
		public EntitySet<ElectronicPaymentsConfiguration> ElectronicPaymentsConfigurations
		{
			get
			{
				return this._ElectronicPaymentsConfigurations;
			}
			set
			{
				this._ElectronicPaymentsConfigurations.Assign(value);
			}
		}
		
		/// <summary>
		/// Unlike the other collections, this association matches GeneralConfiguration rows on
		/// DefaultPaymentTypeID, not PaymentTypeID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PaymentType_GeneralConfiguration", Storage="_GeneralConfigurations", ThisKey="ID", OtherKey="DefaultPaymentTypeID")]
		public EntitySet<GeneralConfiguration> GeneralConfigurations
		{
			get
			{
				return this._GeneralConfigurations;
			}
			set
			{
				this._GeneralConfigurations.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PaymentType_PMSInterfaceSubDepartmentRelation", Storage="_PMSInterfaceSubDepartmentRelations", ThisKey="ID", OtherKey="PaymentTypeID")]
		public EntitySet<PMSInterfaceSubDepartmentRelation> PMSInterfaceSubDepartmentRelations
		{
			get
			{
				return this._PMSInterfaceSubDepartmentRelations;
			}
			set
			{
				this._PMSInterfaceSubDepartmentRelations.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PaymentType_UserAccountPaymentType", Storage="_UserAccountPaymentTypes", ThisKey="ID", OtherKey="PaymentTypeID")]
		public EntitySet<UserAccountPaymentType> UserAccountPaymentTypes
		{
			get
			{
				return this._UserAccountPaymentTypes;
			}
			set
			{
				this._UserAccountPaymentTypes.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PaymentType_UserGroupAccess", Storage="_UserGroupAccesses", ThisKey="ID", OtherKey="PaymentTypeID")]
		public EntitySet<UserGroupAccess> UserGroupAccesses
		{
			get
			{
				return this._UserGroupAccesses;
			}
			set
			{
				this._UserGroupAccesses.Assign(value);
			}
		}
		
		/// <summary>
		/// Parent reference keyed by ForceDocumentTypeID; IsForeignKey marks this side as the one
		/// holding the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_PaymentType", Storage="_DocumentType", ThisKey="ForceDocumentTypeID", OtherKey="ID", IsForeignKey=true)]
		public DocumentType DocumentType
		{
			get
			{
				return this._DocumentType.Entity;
			}
			set
			{
				DocumentType previousValue = this._DocumentType.Entity;
				// Proceeds either on a different object or when the reference was never loaded or
				// assigned. For example, setting null on a fresh object passes the second test,
				// stores null and marks the reference as assigned, after which ForceDocumentTypeID
				// assignments throw.
				if (((previousValue != value) 
							|| (this._DocumentType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is emptied before this object is removed from the old
						// parent's PaymentTypes, so any call back into this setter from that
						// removal finds nothing left to change.
						this._DocumentType.Entity = null;
						previousValue.PaymentTypes.Remove(this);
					}
					this._DocumentType.Entity = value;
					if ((value != null))
					{
						// Adding to the new parent's PaymentTypes keeps both sides of the relation
						// in step. The key is then copied directly into the field: for a parent
						// with ID 7, _ForceDocumentTypeID becomes 7. A parent not yet inserted
						// still has ID 0 at this point.
						value.PaymentTypes.Add(this);
						this._ForceDocumentTypeID = value.ID;
					}
					else
					{
						// Clearing the reference also clears the key, so the row is saved with a
						// NULL ForceDocumentTypeID.
						this._ForceDocumentTypeID = default(Nullable<int>);
					}
					// Only a DocumentType change is announced; no separate PropertyChanged is
					// raised for ForceDocumentTypeID even though its field changed.
					this.SendPropertyChanged("DocumentType");
				}
			}
		}
		
		/// <summary>
		/// Parent reference keyed by PMSInterfaceID, following the same rules as DocumentType.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PMSInterface_PaymentType", Storage="_PMSInterface", ThisKey="PMSInterfaceID", OtherKey="ID", IsForeignKey=true)]
		public PMSInterface PMSInterface
		{
			get
			{
				return this._PMSInterface.Entity;
			}
			set
			{
				// Same sequence as DocumentType: the old value is detached first, the new one is
				// attached, then PMSInterfaceID is set from value.ID, or to null when the value is
				// null.
				PMSInterface previousValue = this._PMSInterface.Entity;
				if (((previousValue != value) 
							|| (this._PMSInterface.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PMSInterface.Entity = null;
						previousValue.PaymentTypes.Remove(this);
					}
					this._PMSInterface.Entity = value;
					if ((value != null))
					{
						value.PaymentTypes.Add(this);
						this._PMSInterfaceID = value.ID;
					}
					else
					{
						this._PMSInterfaceID = default(Nullable<int>);
					}
					this.SendPropertyChanged("PMSInterface");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a subclass can add behaviour; it does nothing when no handler is subscribed,
		/// and every setter and callback routes through it before changing state.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, this allocates new arguments on each call because they carry
		/// the specific property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when an entity is added to DocumentHeaderPayments, including through Assign. It
		/// signals a pending change on this object and points the child's PaymentType at this
		/// object.
		/// </summary>
		private void attach_DocumentHeaderPayments(DocumentHeaderPayment entity)
		{
			this.SendPropertyChanging();
			entity.PaymentType = this;
		}
		
		/// <summary>
		/// Runs when an entity is removed from the set; it clears the child's PaymentType so the
		/// child no longer references this object.
		/// </summary>
		private void detach_DocumentHeaderPayments(DocumentHeaderPayment entity)
		{
			this.SendPropertyChanging();
			entity.PaymentType = null;
		}
		
		/// <summary>
		/// Same attach pattern for DocumentTypeAccounts: the child's PaymentType is set to this
		/// object.
		/// </summary>
		private void attach_DocumentTypeAccounts(DocumentTypeAccount entity)
		{
			this.SendPropertyChanging();
			entity.PaymentType = this;
		}
		
		/// <summary>
		/// Detach for DocumentTypeAccounts clears the child's PaymentType.
		/// </summary>
		private void detach_DocumentTypeAccounts(DocumentTypeAccount entity)
		{
			this.SendPropertyChanging();
			entity.PaymentType = null;
		}
		
		/// <summary>
		/// Attach for ElectronicPaymentsConfigurations sets the child's PaymentType to this object.
		/// </summary>
		private void attach_ElectronicPaymentsConfigurations(ElectronicPaymentsConfiguration entity)
		{
			this.SendPropertyChanging();
			entity.PaymentType = this;
		}
		
		/// <summary>
		/// Detach for ElectronicPaymentsConfigurations clears the child's PaymentType.
		/// </summary>
		private void detach_ElectronicPaymentsConfigurations(ElectronicPaymentsConfiguration entity)
		{
			this.SendPropertyChanging();
			entity.PaymentType = null;
		}
		
		/// <summary>
		/// The child's PaymentType property is the side of the association keyed on
		/// DefaultPaymentTypeID.
		/// </summary>
		private void attach_GeneralConfigurations(GeneralConfiguration entity)
		{
			this.SendPropertyChanging();
			entity.PaymentType = this;
		}
		
		/// <summary>
		/// Clearing the back-reference here is the counterpart of the attach above for
		/// GeneralConfigurations.
		/// </summary>
		private void detach_GeneralConfigurations(GeneralConfiguration entity)
		{
			this.SendPropertyChanging();
			entity.PaymentType = null;
		}
		
		/// <summary>
		/// Attach for PMSInterfaceSubDepartmentRelations sets the child's PaymentType to this
		/// object.
		/// </summary>
		private void attach_PMSInterfaceSubDepartmentRelations(PMSInterfaceSubDepartmentRelation entity)
		{
			this.SendPropertyChanging();
			entity.PaymentType = this;
		}
		
		/// <summary>
		/// Detach for PMSInterfaceSubDepartmentRelations clears the child's PaymentType.
		/// </summary>
		private void detach_PMSInterfaceSubDepartmentRelations(PMSInterfaceSubDepartmentRelation entity)
		{
			this.SendPropertyChanging();
			entity.PaymentType = null;
		}
		
		/// <summary>
		/// Attach for UserAccountPaymentTypes sets the child's PaymentType to this object.
		/// </summary>
		private void attach_UserAccountPaymentTypes(UserAccountPaymentType entity)
		{
			this.SendPropertyChanging();
			entity.PaymentType = this;
		}
		
		/// <summary>
		/// Detach for UserAccountPaymentTypes clears the child's PaymentType.
		/// </summary>
		private void detach_UserAccountPaymentTypes(UserAccountPaymentType entity)
		{
			this.SendPropertyChanging();
			entity.PaymentType = null;
		}
		
		/// <summary>
		/// Attach for UserGroupAccesses sets the child's PaymentType to this object.
		/// </summary>
		private void attach_UserGroupAccesses(UserGroupAccess entity)
		{
			this.SendPropertyChanging();
			entity.PaymentType = this;
		}
		
		/// <summary>
		/// Detach for UserGroupAccesses clears the child's PaymentType.
		/// </summary>
		private void detach_UserGroupAccesses(UserGroupAccess entity)
		{
			this.SendPropertyChanging();
			entity.PaymentType = null;
		}
	}
	/// <summary>
	/// Entity for dbo.Periodicity with the same change-notification pattern; it owns a collection
	/// of Article rows and is declared non-partial.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Periodicity")]
	public class Periodicity : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared empty-name arguments, reused for every PropertyChanging raise on this type.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Designation;
		
		private System.Data.Linq.Binary _DBTimeStamp;
		
		private EntitySet<Article> _Articles;
		
		/// <summary>
		/// Wires the Articles set so that adding or removing an Article sets or clears its
		/// Periodicity back-reference.
		/// </summary>
		public Periodicity()
		{
			this._Articles = new EntitySet<Article>(new Action<Article>(this.attach_Articles), new Action<Article>(this.detach_Articles));
		}
		
		/// <summary>
		/// Identity key read back on insert; like PaymentType, every column relies on DBTimeStamp
		/// for concurrency.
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
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		/// <summary>
		/// NOT NULL NVarChar(35); null or longer values fail only when the row is written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(35) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Designation
		{
			get
			{
				return this._Designation;
			}
			set
			{
				if ((this._Designation != value))
				{
					this.SendPropertyChanging();
					this._Designation = value;
					this.SendPropertyChanged("Designation");
				}
			}
		}
		
		/// <summary>
		/// Row version reloaded after every insert and update and compared when saving changes.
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
					this.SendPropertyChanging();
					this._DBTimeStamp = value;
					this.SendPropertyChanged("DBTimeStamp");
				}
			}
		}
		
		/// <summary>
		/// Articles are matched on the child key spelled PeridiocityID; Assign replaces the set's
		/// contents and keeps the same instance.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Periodicity_Article", Storage="_Articles", ThisKey="ID", OtherKey="PeridiocityID")]
		public EntitySet<Article> Articles
		{
			get
			{
				return this._Articles;
			}
			set
			{
				this._Articles.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before any field write so a tracker can record the original values; it is a no-op
		/// without subscribers.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Carries the name of the property that changed, with new arguments allocated on each
		/// raise.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called when an Article is added to Articles; it points that Article's Periodicity at
		/// this object.
		/// </summary>
		private void attach_Articles(Article entity)
		{
			this.SendPropertyChanging();
			entity.Periodicity = this;
		}
		
		/// <summary>
		/// Called when an Article is removed; it clears that Article's Periodicity.
		/// </summary>
		private void detach_Articles(Article entity)
		{
			this.SendPropertyChanging();
			entity.Periodicity = null;
		}
	}
}
