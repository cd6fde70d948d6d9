/*
 * Adds to ElectronicDocumentsConfiguration the column mappings for an account prefixed SAFE. These
 * cover middleware credentials, the account number, ID, email and status, creation and expiration
 * times, signature limit and usage counts, terms acceptance, a logo with its filename and sent
 * time, and warning settings. Every property follows one pattern: the setter compares against the
 * stored field, and only on a difference raises PropertyChanging, writes the field and raises
 * PropertyChanged with the property's name. Every column carries UpdateCheck.Never, so none of
 * them takes part in the concurrency check when a changed row is submitted. The setters call no
 * partial hooks and validate nothing.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	
	/// <summary>
	/// Further columns and value lists of ElectronicDocumentsConfiguration.
	/// </summary>
	public partial class ElectronicDocumentsConfiguration
	{
		/// <summary>
		/// Nullable strings map to nullable NVarChar columns, where null is stored as NULL. These
		/// setters do not check the length given in each DbType.
		/// </summary>
		private string _SAFEMiddlewareUsername;
		
		/// <summary>
		/// Kept and written exactly as assigned; nothing in this class alters the value.
		/// </summary>
		private string _SAFEMiddlewarePassword;
		
		/// <summary>
		/// Nullable value types map to nullable columns, so null means that no value is stored,
		/// which is not the same as 0.
		/// </summary>
		private System.Nullable<int> _SAFEAccountNumber;
		
		private string _SAFEAccountID;
		
		private string _SAFEAccountEmail;
		
		private string _SAFEAccountStatus;
		
		private System.Nullable<System.DateTime> _SAFEAccountCreationDate;
		
		private System.Nullable<System.DateTime> _SAFEAccountExpirationDate;
		
		private System.Nullable<int> _SAFEAccountSignatureLimit;
		
		private System.Nullable<int> _SAFEAccountUsedSignatures;
		
		/// <summary>
		/// A plain bool backs a Bit NOT NULL column, so a new instance starts as false and the
		/// column never holds NULL.
		/// </summary>
		private bool _SAFEAccountAcceptedTermsAndConditions;
		
		private System.Nullable<System.DateTime> _SAFEAccountAcceptedTermsAndConditionsDate;
		
		private System.Nullable<int> _SAFEAccountAcceptedTermsAndConditionsUserAccountID;
		
		private System.Data.Linq.Binary _SAFEAccountLogo;
		
		private string _SAFEAccountLogoFilename;
		
		private System.Nullable<System.DateTime> _SAFEAccountLogoSentDate;
		
		private bool _SAFEAccountWarnWhenExpiring;
		
		private string _SAFEAccountWarnEmail;
		
		private System.Nullable<int> _SAFEAccountWarningDaysToExpire;
		
		private System.Nullable<System.DateTime> _SAFEAccountWarningDaysToExpireDate;
		
		private System.Nullable<int> _SAFEAccountWarningSignaturesToLimit;
		
		private System.Nullable<System.DateTime> _SAFEAccountWarningSignaturesToLimitDate;
		
		/// <summary>
		/// UpdateCheck.Never leaves this column out of the UPDATE's WHERE clause, so a value
		/// changed elsewhere since loading does not make submission fail with a conflict.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFEMiddlewareUsername", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
		public string SAFEMiddlewareUsername
		{
			get
			{
				return this._SAFEMiddlewareUsername;
			}
			set
			{
				// String inequality compares contents, so assigning an equal string from another
				// source raises no events.
				if ((this._SAFEMiddlewareUsername != value))
				{
					this.SendPropertyChanging();
					this._SAFEMiddlewareUsername = value;
					this.SendPropertyChanged("SAFEMiddlewareUsername");
				}
			}
		}
		
		/// <summary>
		/// Same pattern as the username; only the database enforces the 200-character limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFEMiddlewarePassword", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
		public string SAFEMiddlewarePassword
		{
			get
			{
				return this._SAFEMiddlewarePassword;
			}
			set
			{
				if ((this._SAFEMiddlewarePassword != value))
				{
					this.SendPropertyChanging();
					this._SAFEMiddlewarePassword = value;
					this.SendPropertyChanged("SAFEMiddlewarePassword");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFEAccountNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SAFEAccountNumber
		{
			get
			{
				return this._SAFEAccountNumber;
			}
			set
			{
				// The comparison on Nullable<int> is lifted: null against 5 counts as a change and
				// fires both events, while null against null is equal and fires none.
				if ((this._SAFEAccountNumber != value))
				{
					this.SendPropertyChanging();
					this._SAFEAccountNumber = value;
					this.SendPropertyChanged("SAFEAccountNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFEAccountID", DbType="NVarChar(500)", UpdateCheck=UpdateCheck.Never)]
		public string SAFEAccountID
		{
			get
			{
				return this._SAFEAccountID;
			}
			set
			{
				// A 500-character string column, separate from the int SAFEAccountNumber; the two
				// are set independently.
				if ((this._SAFEAccountID != value))
				{
					this.SendPropertyChanging();
					this._SAFEAccountID = value;
					this.SendPropertyChanged("SAFEAccountID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFEAccountEmail", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
		public string SAFEAccountEmail
		{
			get
			{
				return this._SAFEAccountEmail;
			}
			set
			{
				if ((this._SAFEAccountEmail != value))
				{
					this.SendPropertyChanging();
					this._SAFEAccountEmail = value;
					this.SendPropertyChanged("SAFEAccountEmail");
				}
			}
		}
		
		/// <summary>
		/// Only ten characters fit in this column, the shortest string column here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFEAccountStatus", DbType="NVarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string SAFEAccountStatus
		{
			get
			{
				return this._SAFEAccountStatus;
			}
			set
			{
				if ((this._SAFEAccountStatus != value))
				{
					this.SendPropertyChanging();
					this._SAFEAccountStatus = value;
					this.SendPropertyChanged("SAFEAccountStatus");
				}
			}
		}
		
		/// <summary>
		/// A SQL Server DateTime cannot hold DateTime.MinValue, so an unset time is kept as null
		/// rather than default(DateTime).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFEAccountCreationDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> SAFEAccountCreationDate
		{
			get
			{
				return this._SAFEAccountCreationDate;
			}
			set
			{
				// Nullable<DateTime> compares by value, so setting the same moment again is a
				// no-op.
				if ((this._SAFEAccountCreationDate != value))
				{
					this.SendPropertyChanging();
					this._SAFEAccountCreationDate = value;
					this.SendPropertyChanged("SAFEAccountCreationDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFEAccountExpirationDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> SAFEAccountExpirationDate
		{
			get
			{
				return this._SAFEAccountExpirationDate;
			}
			set
			{
				if ((this._SAFEAccountExpirationDate != value))
				{
					this.SendPropertyChanging();
					this._SAFEAccountExpirationDate = value;
					this.SendPropertyChanged("SAFEAccountExpirationDate");
				}
			}
		}
		
		/// <summary>
		/// The limit and the used count are written independently. For example, a limit of 100 with
		/// 120 used is accepted by both setters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFEAccountSignatureLimit", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SAFEAccountSignatureLimit
		{
			get
			{
				return this._SAFEAccountSignatureLimit;
			}
			set
			{
				if ((this._SAFEAccountSignatureLimit != value))
				{
					this.SendPropertyChanging();
					this._SAFEAccountSignatureLimit = value;
					this.SendPropertyChanged("SAFEAccountSignatureLimit");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFEAccountUsedSignatures", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SAFEAccountUsedSignatures
		{
			get
			{
				return this._SAFEAccountUsedSignatures;
			}
			set
			{
				if ((this._SAFEAccountUsedSignatures != value))
				{
					this.SendPropertyChanging();
					this._SAFEAccountUsedSignatures = value;
					this.SendPropertyChanged("SAFEAccountUsedSignatures");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFEAccountAcceptedTermsAndConditions", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool SAFEAccountAcceptedTermsAndConditions
		{
			get
			{
				return this._SAFEAccountAcceptedTermsAndConditions;
			}
			set
			{
				if ((this._SAFEAccountAcceptedTermsAndConditions != value))
				{
					this.SendPropertyChanging();
					this._SAFEAccountAcceptedTermsAndConditions = value;
					this.SendPropertyChanged("SAFEAccountAcceptedTermsAndConditions");
				}
			}
		}
		
		/// <summary>
		/// A nullable time beside the flag above; the two setters are independent, so setting one
		/// leaves the other unchanged.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFEAccountAcceptedTermsAndConditionsDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> SAFEAccountAcceptedTermsAndConditionsDate
		{
			get
			{
				return this._SAFEAccountAcceptedTermsAndConditionsDate;
			}
			set
			{
				if ((this._SAFEAccountAcceptedTermsAndConditionsDate != value))
				{
					this.SendPropertyChanging();
					this._SAFEAccountAcceptedTermsAndConditionsDate = value;
					this.SendPropertyChanged("SAFEAccountAcceptedTermsAndConditionsDate");
				}
			}
		}
		
		/// <summary>
		/// A plain nullable Int column with no association declared, so no reference object is
		/// loaded for this ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFEAccountAcceptedTermsAndConditionsUserAccountID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SAFEAccountAcceptedTermsAndConditionsUserAccountID
		{
			get
			{
				return this._SAFEAccountAcceptedTermsAndConditionsUserAccountID;
			}
			set
			{
				if ((this._SAFEAccountAcceptedTermsAndConditionsUserAccountID != value))
				{
					this.SendPropertyChanging();
					this._SAFEAccountAcceptedTermsAndConditionsUserAccountID = value;
					this.SendPropertyChanged("SAFEAccountAcceptedTermsAndConditionsUserAccountID");
				}
			}
		}
		
		/// <summary>
		/// The inequality operator on Binary compares the wrapped bytes, so a new Binary with the
		/// same content raises no events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFEAccountLogo", DbType="VarBinary(MAX)", UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary SAFEAccountLogo
		{
			get
			{
				return this._SAFEAccountLogo;
			}
			set
			{
				if ((this._SAFEAccountLogo != value))
				{
					this.SendPropertyChanging();
					this._SAFEAccountLogo = value;
					this.SendPropertyChanged("SAFEAccountLogo");
				}
			}
		}
		
		/// <summary>
		/// Up to 300 characters. The filename is stored apart from the logo bytes, and setting one
		/// does not change the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFEAccountLogoFilename", DbType="NVarChar(300)", UpdateCheck=UpdateCheck.Never)]
		public string SAFEAccountLogoFilename
		{
			get
			{
				return this._SAFEAccountLogoFilename;
			}
			set
			{
				if ((this._SAFEAccountLogoFilename != value))
				{
					this.SendPropertyChanging();
					this._SAFEAccountLogoFilename = value;
					this.SendPropertyChanged("SAFEAccountLogoFilename");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFEAccountLogoSentDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> SAFEAccountLogoSentDate
		{
			get
			{
				return this._SAFEAccountLogoSentDate;
			}
			set
			{
				if ((this._SAFEAccountLogoSentDate != value))
				{
					this.SendPropertyChanging();
					this._SAFEAccountLogoSentDate = value;
					this.SendPropertyChanged("SAFEAccountLogoSentDate");
				}
			}
		}
		
		/// <summary>
		/// A Bit NOT NULL flag; assigning the same bool again raises nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFEAccountWarnWhenExpiring", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool SAFEAccountWarnWhenExpiring
		{
			get
			{
				return this._SAFEAccountWarnWhenExpiring;
			}
			set
			{
				if ((this._SAFEAccountWarnWhenExpiring != value))
				{
					this.SendPropertyChanging();
					this._SAFEAccountWarnWhenExpiring = value;
					this.SendPropertyChanged("SAFEAccountWarnWhenExpiring");
				}
			}
		}
		
		/// <summary>
		/// A column separate from SAFEAccountEmail; neither setter copies its value to the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFEAccountWarnEmail", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
		public string SAFEAccountWarnEmail
		{
			get
			{
				return this._SAFEAccountWarnEmail;
			}
			set
			{
				if ((this._SAFEAccountWarnEmail != value))
				{
					this.SendPropertyChanging();
					this._SAFEAccountWarnEmail = value;
					this.SendPropertyChanged("SAFEAccountWarnEmail");
				}
			}
		}
		
		/// <summary>
		/// A nullable day count; the setter accepts any int, including 0 and negative values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFEAccountWarningDaysToExpire", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SAFEAccountWarningDaysToExpire
		{
			get
			{
				return this._SAFEAccountWarningDaysToExpire;
			}
			set
			{
				if ((this._SAFEAccountWarningDaysToExpire != value))
				{
					this.SendPropertyChanging();
					this._SAFEAccountWarningDaysToExpire = value;
					this.SendPropertyChanged("SAFEAccountWarningDaysToExpire");
				}
			}
		}
		
		/// <summary>
		/// A nullable time stored beside the day count; neither setter derives one value from the
		/// other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFEAccountWarningDaysToExpireDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> SAFEAccountWarningDaysToExpireDate
		{
			get
			{
				return this._SAFEAccountWarningDaysToExpireDate;
			}
			set
			{
				if ((this._SAFEAccountWarningDaysToExpireDate != value))
				{
					this.SendPropertyChanging();
					this._SAFEAccountWarningDaysToExpireDate = value;
					this.SendPropertyChanged("SAFEAccountWarningDaysToExpireDate");
				}
			}
		}
		
		/// <summary>
		/// A nullable signature count; any int is accepted, with no comparison against
		/// SAFEAccountSignatureLimit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFEAccountWarningSignaturesToLimit", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SAFEAccountWarningSignaturesToLimit
		{
			get
			{
				return this._SAFEAccountWarningSignaturesToLimit;
			}
			set
			{
				if ((this._SAFEAccountWarningSignaturesToLimit != value))
				{
					this.SendPropertyChanging();
					this._SAFEAccountWarningSignaturesToLimit = value;
					this.SendPropertyChanged("SAFEAccountWarningSignaturesToLimit");
				}
			}
		}
		
		/// <summary>
		/// A nullable DateTime written independently of the signature count above.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFEAccountWarningSignaturesToLimitDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> SAFEAccountWarningSignaturesToLimitDate
		{
			get
			{
				return this._SAFEAccountWarningSignaturesToLimitDate;
			}
			set
			{
				if ((this._SAFEAccountWarningSignaturesToLimitDate != value))
				{
					this.SendPropertyChanging();
					this._SAFEAccountWarningSignaturesToLimitDate = value;
					this.SendPropertyChanged("SAFEAccountWarningSignaturesToLimitDate");
				}
			}
		}
	}
}
