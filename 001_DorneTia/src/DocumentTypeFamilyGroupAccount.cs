/*
 * Maps one row of dbo.DocumentTypeFamilyGroupAccount for LINQ to SQL as a flat set of columns with
 * no associations. DocumentTypeID, FamilyGroupID and TaxFeeRateID are plain numbers here, so no
 * setter throws and no parent collection is updated. Every setter skips unchanged values, then
 * runs the Changing hook, raises PropertyChanging, stores the value, raises PropertyChanged and
 * runs the Changed hook. Keeping these keys consistent with any rows they refer to is left to the
 * code that sets them.
 */
#pragma warning disable 1591

namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DocumentTypeFamilyGroupAccount")]
	public partial class DocumentTypeFamilyGroupAccount : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging notice, so
		/// listeners learn which property changed only from PropertyChanged.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _DocumentTypeID;
		
		private System.Nullable<int> _FamilyGroupID;
		
		private byte _AccountType;
		
		private string _Account;
		
		private string _TransactionInformation;
		
		private string _CurrentAccountTransactionType;
		
		private byte _ValueType;
		
		private System.Nullable<int> _TaxFeeRateID;
		
		private string _AccountReflected;
		
		private string _TaxClass;
		
		private string _TaxClassReverted;
		
		private byte _DepartmentCode;
		
		private System.Nullable<bool> _ExportEntity;
		
		private System.Nullable<bool> _ExportEntityType;
		
		private byte _FamilyGroupType;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// These hooks are for another part of this partial class, and where no part supplies a body
    /// the calls are dropped. Changing hooks see the new value before it is stored, and Changed
    /// hooks run after PropertyChanged.
    /// </summary>
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnDocumentTypeIDChanging(int value);
    partial void OnDocumentTypeIDChanged();
    partial void OnFamilyGroupIDChanging(System.Nullable<int> value);
    partial void OnFamilyGroupIDChanged();
    partial void OnAccountTypeChanging(byte value);
    partial void OnAccountTypeChanged();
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
    partial void OnAccountReflectedChanging(string value);
    partial void OnAccountReflectedChanged();
    partial void OnTaxClassChanging(string value);
    partial void OnTaxClassChanged();
    partial void OnTaxClassRevertedChanging(string value);
    partial void OnTaxClassRevertedChanged();
    partial void OnDepartmentCodeChanging(byte value);
    partial void OnDepartmentCodeChanged();
    partial void OnExportEntityChanging(System.Nullable<bool> value);
    partial void OnExportEntityChanged();
    partial void OnExportEntityTypeChanging(System.Nullable<bool> value);
    partial void OnExportEntityTypeChanged();
    partial void OnFamilyGroupTypeChanging(byte value);
    partial void OnFamilyGroupTypeChanged();
    #endregion
		
		/// <summary>
		/// There are no EntityRef fields to set up, so construction only runs the OnCreated hook.
		/// </summary>
		public DocumentTypeFamilyGroupAccount()
		{
			OnCreated();
		}
		
		/// <summary>
		/// The database produces this identity, and AutoSync.OnInsert copies it back into _ID after
		/// the insert; until then it reads 0.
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
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		/// <summary>
		/// This is a plain column with no reference behind it, so unlike the same key on
		/// DocumentTypeAccount, this setter never throws. Nothing here checks that the number names
		/// an existing document type.
		/// </summary>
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
					this.OnDocumentTypeIDChanging(value);
					this.SendPropertyChanging();
					this._DocumentTypeID = value;
					this.SendPropertyChanged("DocumentTypeID");
					this.OnDocumentTypeIDChanged();
				}
			}
		}
		
		/// <summary>
		/// For this nullable key, null to null is no change, while null to 4 or 4 to null is a
		/// change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FamilyGroupID", DbType="Int")]
		public System.Nullable<int> FamilyGroupID
		{
			get
			{
				return this._FamilyGroupID;
			}
			set
			{
				if ((this._FamilyGroupID != value))
				{
					this.OnFamilyGroupIDChanging(value);
					this.SendPropertyChanging();
					this._FamilyGroupID = value;
					this.SendPropertyChanged("FamilyGroupID");
					this.OnFamilyGroupIDChanged();
				}
			}
		}
		
		/// <summary>
		/// AccountType and FamilyGroupType are TinyInt bytes with a range of 0 to 255. What each
		/// number stands for is not defined in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccountType", DbType="TinyInt NOT NULL")]
		public byte AccountType
		{
			get
			{
				return this._AccountType;
			}
			set
			{
				if ((this._AccountType != value))
				{
					this.OnAccountTypeChanging(value);
					this.SendPropertyChanging();
					this._AccountType = value;
					this.SendPropertyChanged("AccountType");
					this.OnAccountTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// The column allows at most 20 characters and no null, but the setter checks neither rule.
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
				// String inequality compares contents, so an equal string in a different instance
				// raises no events.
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
		/// This non-Unicode column holds at most one character.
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
		
		/// <summary>
		/// This key is not linked to an association, so null or any number is stored without
		/// throwing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxFeeRateID", DbType="Int")]
		public System.Nullable<int> TaxFeeRateID
		{
			get
			{
				return this._TaxFeeRateID;
			}
			set
			{
				if ((this._TaxFeeRateID != value))
				{
					this.OnTaxFeeRateIDChanging(value);
					this.SendPropertyChanging();
					this._TaxFeeRateID = value;
					this.SendPropertyChanged("TaxFeeRateID");
					this.OnTaxFeeRateIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Unlike AccountReflected on DocumentTypeAccount, this column is NOT NULL. A null assigned
		/// here is still stored in memory, and the failure comes only when the row is written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccountReflected", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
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
		/// Bit with null allowed gives three states: true, false and null.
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
		
		/// <summary>
		/// The change check compares the byte values directly, so assigning the same number raises
		/// nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FamilyGroupType", DbType="TinyInt NOT NULL")]
		public byte FamilyGroupType
		{
			get
			{
				return this._FamilyGroupType;
			}
			set
			{
				if ((this._FamilyGroupType != value))
				{
					this.OnFamilyGroupTypeChanging(value);
					this.SendPropertyChanging();
					this._FamilyGroupType = value;
					this.SendPropertyChanged("FamilyGroupType");
					this.OnFamilyGroupTypeChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises the change notice with the shared empty-named arguments, and does nothing when no
		/// one listens.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates new arguments per call that carry the property name, for example
		/// "FamilyGroupType".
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
