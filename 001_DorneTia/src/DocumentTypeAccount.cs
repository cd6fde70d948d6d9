/*
 * Maps one row of dbo.DocumentTypeAccount for LINQ to SQL and keeps it consistent with its three
 * parent rows: DocumentType, PaymentType and TaxFeeRate. Every column setter follows the same
 * path. It returns early when the value is unchanged, runs the partial Changing hook, raises
 * PropertyChanging, stores the value, raises PropertyChanged and then runs the Changed hook, and a
 * data context uses this to track edits. Each foreign key is held twice, as a scalar ID and as an
 * EntityRef. Once the reference is loaded or assigned, the scalar can no longer be set directly,
 * and the association setters rewrite the scalar and both sides' collections themselves.
 */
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DocumentTypeAccount")]
	public partial class DocumentTypeAccount : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is passed to every PropertyChanging
		/// listener. A listener therefore learns only that some column of this object is about to
		/// change, not which one; the name arrives afterwards through PropertyChanged.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _DocumentTypeID;
		
		private string _Account;
		
		private string _TransactionInformation;
		
		private string _CurrentAccountTransactionType;
		
		private byte _ValueType;
		
		private System.Nullable<int> _TaxFeeRateID;
		
		private string _TaxClass;
		
		private string _TaxClassReverted;
		
		private byte _DepartmentCode;
		
		private string _AccountReflected;
		
		private System.Nullable<bool> _ExportEntity;
		
		private System.Nullable<bool> _ExportEntityType;
		
		private System.Nullable<int> _PaymentTypeID;
		
		/// <summary>
		/// While this reference has neither a loaded nor an assigned value, DocumentTypeID may be
		/// set directly. After that, DocumentTypeID changes only through the DocumentType property.
		/// </summary>
		private EntityRef<DocumentType> _DocumentType;
		
		/// <summary>
		/// Guards PaymentTypeID in the same way: once this holds a loaded or assigned value, the
		/// scalar setter throws.
		/// </summary>
		private EntityRef<PaymentType> _PaymentType;
		
		/// <summary>
		/// Guards TaxFeeRateID in the same way: once this holds a loaded or assigned value, the
		/// scalar setter throws.
		/// </summary>
		private EntityRef<TaxFeeRate> _TaxFeeRate;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// These are hooks for another part of this partial class, and where no part supplies a body
    /// the calls are dropped. Each Changing hook receives the new value before it is stored, so it
    /// can inspect or reject it by throwing. Each Changed hook runs after PropertyChanged has
    /// fired.
    /// </summary>
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnDocumentTypeIDChanging(int value);
    partial void OnDocumentTypeIDChanged();
    partial void OnAccountChanging(string value);
    partial void OnAccountChanged();
    partial void OnTransactionInformationChanging(string value);
    partial void OnTransactionInformationChanged();
    partial void OnCurrentAccountTransactionTypeChanging(string value);
    partial void OnCurrentAccountTransactionTypeChanged();
    partial void OnValueTypeChanging(byte value);
    partial void OnValueTypeChanged();
    partial void OnTaxFeeRateIDChanging(System.Nullable<int> value);
    partial void OnTaxFeeRateIDChanged();
    partial void OnTaxClassChanging(string value);
    partial void OnTaxClassChanged();
    partial void OnTaxClassRevertedChanging(string value);
    partial void OnTaxClassRevertedChanged();
    partial void OnDepartmentCodeChanging(byte value);
    partial void OnDepartmentCodeChanged();
    partial void OnAccountReflectedChanging(string value);
    partial void OnAccountReflectedChanged();
    partial void OnExportEntityChanging(System.Nullable<bool> value);
    partial void OnExportEntityChanged();
    partial void OnExportEntityTypeChanging(System.Nullable<bool> value);
    partial void OnExportEntityTypeChanged();
    partial void OnPaymentTypeIDChanging(System.Nullable<int> value);
    partial void OnPaymentTypeIDChanged();
    #endregion

		public DocumentTypeAccount()
		{
			// A default EntityRef has neither a loaded nor an assigned value, so the three scalar
			// key setters accept changes until an association is set or loaded.
			this._DocumentType = default(EntityRef<DocumentType>);
			this._PaymentType = default(EntityRef<PaymentType>);
			this._TaxFeeRate = default(EntityRef<TaxFeeRate>);
			OnCreated();
		}
		
		/// <summary>
		/// The database produces this identity value. AutoSync.OnInsert makes the data context copy
		/// it back into _ID after the insert, so a new object reads 0 until it is submitted.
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
				// Assigning the value already held returns here with no hooks and no events.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentTypeID", DbType="Int NOT NULL")]
		public int DocumentTypeID
		{
			get
			{
				return this._DocumentTypeID;
			}
			set
			{
				if ((this._DocumentTypeID != value))
				{
					// While the DocumentType reference is loaded or assigned, changing only the
					// key would leave the key and the reference out of step, so the setter throws;
					// change DocumentType instead, which rewrites this key. Reassigning the same
					// number never reaches this check because the equality test comes first.
					if (this._DocumentType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnDocumentTypeIDChanging(value);
					this.SendPropertyChanging();
					this._DocumentTypeID = value;
					this.SendPropertyChanged("DocumentTypeID");
					this.OnDocumentTypeIDChanged();
				}
			}
		}
		
		/// <summary>
		/// The column holds at most 20 characters and no null. The setter enforces neither rule, so
		/// a violation appears only when the row is written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Account", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string Account
		{
			get
			{
				return this._Account;
			}
			set
			{
				// String inequality compares contents, so assigning an equal string held in a
				// different instance raises nothing.
				if ((this._Account != value))
				{
					this.OnAccountChanging(value);
					this.SendPropertyChanging();
					this._Account = value;
					this.SendPropertyChanged("Account");
					this.OnAccountChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TransactionInformation", DbType="NVarChar(4) NOT NULL", CanBeNull=false)]
		public string TransactionInformation
		{
			get
			{
				return this._TransactionInformation;
			}
			set
			{
				if ((this._TransactionInformation != value))
				{
					this.OnTransactionInformationChanging(value);
					this.SendPropertyChanging();
					this._TransactionInformation = value;
					this.SendPropertyChanged("TransactionInformation");
					this.OnTransactionInformationChanged();
				}
			}
		}
		
		/// <summary>
		/// This non-Unicode column holds at most one character, and the setter does not trim a
		/// longer value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentAccountTransactionType", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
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
					this.OnCurrentAccountTransactionTypeChanging(value);
					this.SendPropertyChanging();
					this._CurrentAccountTransactionType = value;
					this.SendPropertyChanged("CurrentAccountTransactionType");
					this.OnCurrentAccountTransactionTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt maps to byte, so the range is 0 to 255 in both the object and the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ValueType", DbType="TinyInt NOT NULL")]
		public byte ValueType
		{
			get
			{
				return this._ValueType;
			}
			set
			{
				if ((this._ValueType != value))
				{
					this.OnValueTypeChanging(value);
					this.SendPropertyChanging();
					this._ValueType = value;
					this.SendPropertyChanged("ValueType");
					this.OnValueTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxFeeRateID", DbType="Int")]
		public System.Nullable<int> TaxFeeRateID
		{
			get
			{
				return this._TaxFeeRateID;
			}
			set
			{
				// For nullable comparison, null against null counts as equal and returns early,
				// while null against 5, or 5 against 6, counts as a change.
				if ((this._TaxFeeRateID != value))
				{
					// The same rule as DocumentTypeID applies: once TaxFeeRate is loaded or
					// assigned, change the rate through that property.
					if (this._TaxFeeRate.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnTaxFeeRateIDChanging(value);
					this.SendPropertyChanging();
					this._TaxFeeRateID = value;
					this.SendPropertyChanged("TaxFeeRateID");
					this.OnTaxFeeRateIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxClass", DbType="NVarChar(10) NOT NULL", CanBeNull=false)]
		public string TaxClass
		{
			get
			{
				return this._TaxClass;
			}
			set
			{
				if ((this._TaxClass != value))
				{
					this.OnTaxClassChanging(value);
					this.SendPropertyChanging();
					this._TaxClass = value;
					this.SendPropertyChanged("TaxClass");
					this.OnTaxClassChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxClassReverted", DbType="NVarChar(10) NOT NULL", CanBeNull=false)]
		public string TaxClassReverted
		{
			get
			{
				return this._TaxClassReverted;
			}
			set
			{
				if ((this._TaxClassReverted != value))
				{
					this.OnTaxClassRevertedChanging(value);
					this.SendPropertyChanging();
					this._TaxClassReverted = value;
					this.SendPropertyChanged("TaxClassReverted");
					this.OnTaxClassRevertedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepartmentCode", DbType="TinyInt NOT NULL")]
		public byte DepartmentCode
		{
			get
			{
				return this._DepartmentCode;
			}
			set
			{
				if ((this._DepartmentCode != value))
				{
					this.OnDepartmentCodeChanging(value);
					this.SendPropertyChanging();
					this._DepartmentCode = value;
					this.SendPropertyChanged("DepartmentCode");
					this.OnDepartmentCodeChanged();
				}
			}
		}
		
		/// <summary>
		/// Unlike Account and the tax class columns, this column accepts null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccountReflected", DbType="NVarChar(20)")]
		public string AccountReflected
		{
			get
			{
				return this._AccountReflected;
			}
			set
			{
				if ((this._AccountReflected != value))
				{
					this.OnAccountReflectedChanging(value);
					this.SendPropertyChanging();
					this._AccountReflected = value;
					this.SendPropertyChanged("AccountReflected");
					this.OnAccountReflectedChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit with null allowed gives three states: true, false and null. Null to null is no
		/// change, while null to false is a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExportEntity", DbType="Bit")]
		public System.Nullable<bool> ExportEntity
		{
			get
			{
				return this._ExportEntity;
			}
			set
			{
				if ((this._ExportEntity != value))
				{
					this.OnExportEntityChanging(value);
					this.SendPropertyChanging();
					this._ExportEntity = value;
					this.SendPropertyChanged("ExportEntity");
					this.OnExportEntityChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExportEntityType", DbType="Bit")]
		public System.Nullable<bool> ExportEntityType
		{
			get
			{
				return this._ExportEntityType;
			}
			set
			{
				if ((this._ExportEntityType != value))
				{
					this.OnExportEntityTypeChanging(value);
					this.SendPropertyChanging();
					this._ExportEntityType = value;
					this.SendPropertyChanged("ExportEntityType");
					this.OnExportEntityTypeChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaymentTypeID", DbType="Int")]
		public System.Nullable<int> PaymentTypeID
		{
			get
			{
				return this._PaymentTypeID;
			}
			set
			{
				if ((this._PaymentTypeID != value))
				{
					// The same rule applies: once PaymentType is loaded or assigned, change the
					// payment type through that property.
					if (this._PaymentType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnPaymentTypeIDChanging(value);
					this.SendPropertyChanging();
					this._PaymentTypeID = value;
					this.SendPropertyChanged("PaymentTypeID");
					this.OnPaymentTypeIDChanged();
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull means that setting DocumentType to null and then submitting deletes this
		/// row instead of saving it with a zero key. A row cannot be detached from its document
		/// type and kept.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_DocumentTypeAccount", Storage="_DocumentType", ThisKey="DocumentTypeID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public DocumentType DocumentType
		{
			get
			{
				return this._DocumentType.Entity;
			}
			set
			{
				DocumentType previousValue = this._DocumentType.Entity;
				// The second test lets the first assignment through even when the new value equals
				// the unloaded null. Assigning null therefore still marks the reference as
				// assigned and locks DocumentTypeID.
				if (((previousValue != value) 
							|| (this._DocumentType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this row is removed from the old
						// parent's collection. Any call back into this setter then finds null
						// already stored, sees no change and stops, which keeps the removal from
						// recursing.
						this._DocumentType.Entity = null;
						previousValue.DocumentTypeAccounts.Remove(this);
					}
					this._DocumentType.Entity = value;
					if ((value != null))
					{
						value.DocumentTypeAccounts.Add(this);
						// The key field is written directly, which skips the DocumentTypeID setter
						// (it would throw now that the reference is assigned) along with its hooks
						// and change event; only DocumentType is reported. For example, assigning
						// a DocumentType whose ID is 7 leaves DocumentTypeID reading 7.
						this._DocumentTypeID = value.ID;
					}
					else
					{
						// Clearing the parent resets the key to 0 in memory, and because of
						// DeleteOnNull the row is deleted on submit.
						this._DocumentTypeID = default(int);
					}
					this.SendPropertyChanged("DocumentType");
				}
			}
		}
		
		/// <summary>
		/// There is no DeleteOnNull here, so setting PaymentType to null keeps the row and stores a
		/// null PaymentTypeID, which the nullable column accepts.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PaymentType_DocumentTypeAccount", Storage="_PaymentType", ThisKey="PaymentTypeID", OtherKey="ID", IsForeignKey=true)]
		public PaymentType PaymentType
		{
			get
			{
				return this._PaymentType.Entity;
			}
			set
			{
				PaymentType previousValue = this._PaymentType.Entity;
				if (((previousValue != value) 
							|| (this._PaymentType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PaymentType.Entity = null;
						previousValue.DocumentTypeAccounts.Remove(this);
					}
					this._PaymentType.Entity = value;
					if ((value != null))
					{
						value.DocumentTypeAccounts.Add(this);
						this._PaymentTypeID = value.ID;
					}
					else
					{
						// default(Nullable<int>) is null, not 0, so a cleared payment type reads
						// back as having no key.
						this._PaymentTypeID = default(Nullable<int>);
					}
					this.SendPropertyChanged("PaymentType");
				}
			}
		}
		
		/// <summary>
		/// This link clears like PaymentType: assigning null stores a null TaxFeeRateID and the row
		/// stays.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxFeeRate_DocumentTypeAccount", Storage="_TaxFeeRate", ThisKey="TaxFeeRateID", OtherKey="ID", IsForeignKey=true, DeleteRule="CASCADE")]
		public TaxFeeRate TaxFeeRate
		{
			get
			{
				return this._TaxFeeRate.Entity;
			}
			set
			{
				TaxFeeRate previousValue = this._TaxFeeRate.Entity;
				if (((previousValue != value) 
							|| (this._TaxFeeRate.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TaxFeeRate.Entity = null;
						previousValue.DocumentTypeAccounts.Remove(this);
					}
					this._TaxFeeRate.Entity = value;
					if ((value != null))
					{
						value.DocumentTypeAccounts.Add(this);
						this._TaxFeeRateID = value.ID;
					}
					else
					{
						// The key is reset to null here, matching the nullable Int column.
						this._TaxFeeRateID = default(Nullable<int>);
					}
					this.SendPropertyChanged("TaxFeeRate");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises the change notice before each stored change, using the shared empty-named
		/// arguments. It does nothing when no one listens, and being virtual, a subclass may extend
		/// it.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates new arguments on each call that carry the changed name, such as "Account" from
		/// a column setter or "DocumentType" from an association setter.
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
#pragma warning restore 1591
