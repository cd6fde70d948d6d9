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
	/// TableAttribute binds the class to dbo.UserAccount. Each ColumnAttribute below names its
	/// private field in Storage, so LINQ to SQL writes loaded values straight into the fields and
	/// bypasses the setters and their events while materializing a row.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.UserAccount")]
	public class UserAccount : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared args object with an empty property name serves every PropertyChanging event.
		/// Handlers therefore learn that something on this account is about to change, but not
		/// which property; only PropertyChanged carries the name. Sharing it also avoids an
		/// allocation per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Database identity value. On a new object it stays 0 until the row is inserted and the
		/// generated value is read back.
		/// </summary>
		private int _ID;
		
		private string _UserName;
		
		private string _UserLogin;
		
		private string _UserPassword;
		
		/// <summary>
		/// Raw key of the owning user group, where null means no group. It must agree with
		/// _UserGroup; the UserGroup setter keeps them matched by writing this field directly.
		/// </summary>
		private System.Nullable<int> _UserGroupID;
		
		private string _Email;
		
		private string _Phone;
		
		private bool _IsActive;
		
		private string _LastLoginIP;
		
		private System.Nullable<System.DateTime> _LastLoginDate;
		
		/// <summary>
		/// Held as a byte to match the TinyInt column, so the value runs from 0 to 255.
		/// </summary>
		private byte _FailedLoginAttempts;
		
		/// <summary>
		/// Raw key behind the SalesPerson reference, kept in step by the SalesPerson setter in the
		/// same way _UserGroupID is.
		/// </summary>
		private System.Nullable<int> _SalesPersonID;
		
		private string _Culture;
		
		/// <summary>
		/// Row version bytes that the database rewrites on every insert and update. They act as the
		/// concurrency token in place of comparing column values.
		/// </summary>
		private System.Data.Linq.Binary _DBTimeStamp;
		
		private System.Nullable<byte> _ToolboxShortcutGroupType;
		
		private bool _OpenToolbox;
		
		private System.Nullable<bool> _ChangePasswordInNextLogin;
		
		private string _Style;
		
		private System.Nullable<bool> _HasDocuments;
		
		private string _PhoneSearch;
		
		private System.Nullable<System.DateTime> _PasswordExpirationDate;
		
		private System.Nullable<System.DateTime> _AccessBlockingDate;
		
		/// <summary>
		/// Single-precision float, matching the SQL Real column type.
		/// </summary>
		private float _MaximumDiscountPercentage;
		
		/// <summary>
		/// From here down, each set holds the rows of one child table whose foreign key column
		/// equals this account's ID. Some child tables appear two or three times because they point
		/// at an account through different columns.
		/// </summary>
		private EntitySet<AccountingExportLog> _AccountingExportLogs;
		
		private EntitySet<ActiveLogin> _ActiveLogins;
		
		private EntitySet<Article> _Articles;
		
		/// <summary>
		/// A second set of Article rows, linked through a different child column than _Articles.
		/// The association attributes further down show which column each set uses.
		/// </summary>
		private EntitySet<Article> _Articles1;
		
		private EntitySet<ArticleHistory> _ArticleHistories;
		
		private EntitySet<ArticleRemarkHistory> _ArticleRemarkHistories;
		
		private EntitySet<AutomaticInventory> _AutomaticInventories;
		
		private EntitySet<DocumentDetailHistory> _DocumentDetailHistories;
		
		private EntitySet<DocumentHeader> _DocumentHeaders;
		
		/// <summary>
		/// DocumentHeader is referenced three ways, giving _DocumentHeaders, _DocumentHeaders1 and
		/// _DocumentHeaders2, each tied to its own child column.
		/// </summary>
		private EntitySet<DocumentHeader> _DocumentHeaders1;
		
		private EntitySet<DocumentHeader> _DocumentHeaders2;
		
		private EntitySet<DocumentHeaderStateHistory> _DocumentHeaderStateHistories;
		
		private EntitySet<ElectronicDocumentsDigitalArchive> _ElectronicDocumentsDigitalArchives;
		
		private EntitySet<ElectronicDocumentsQueue> _ElectronicDocumentsQueues;
		
		private EntitySet<ElectronicDocumentsTransaction> _ElectronicDocumentsTransactions;
		
		private EntitySet<EmailLog> _EmailLogs;
		
		private EntitySet<Entity> _Entities;
		
		private EntitySet<EntityCurrentAccount> _EntityCurrentAccounts;
		
		private EntitySet<EntityRemarkHistory> _EntityRemarkHistories;
		
		private EntitySet<EventLog> _EventLogs;
		
		private EntitySet<InventoryExportLog> _InventoryExportLogs;
		
		private EntitySet<InventoryHeader> _InventoryHeaders;
		
		private EntitySet<InventoryHeader> _InventoryHeaders1;
		
		private EntitySet<Notification> _Notifications;
		
		private EntitySet<NotificationUserAccount> _NotificationUserAccounts;
		
		private EntitySet<ReportHistory> _ReportHistories;
		
		private EntitySet<SAFTExportLog> _SAFTExportLogs;
		
		private EntitySet<SalesPerson> _SalesPersons;
		
		private EntitySet<SalesPersonRemarkHistory> _SalesPersonRemarkHistories;
		
		private EntitySet<SEPAExportLog> _SEPAExportLogs;
		
		private EntitySet<TableRelation> _TableRelations;
		
		private EntitySet<TableRelation> _TableRelations1;
		
		private EntitySet<TerminalCashFlow> _TerminalCashFlows;
		
		private EntitySet<ToolboxShortcut> _ToolboxShortcuts;
		
		private EntitySet<UserAccountAccessLog> _UserAccountAccessLogs;
		
		private EntitySet<UserAccountCurrentAccount> _UserAccountCurrentAccounts;
		
		private EntitySet<UserAccountCurrentAccount> _UserAccountCurrentAccounts1;
		
		private EntitySet<UserAccountPaymentType> _UserAccountPaymentTypes;
		
		private EntitySet<UserAccountStore> _UserAccountStores;
		
		private EntitySet<UserUsedOption> _UserUsedOptions;
		
		/// <summary>
		/// Outgoing single references, resolved through SalesPersonID and UserGroupID. Each stays
		/// empty until LINQ to SQL loads it or code assigns it.
		/// </summary>
		private EntityRef<SalesPerson> _SalesPerson;
		
		private EntityRef<UserGroup> _UserGroup;
		
    /// <summary>
    /// EntitySet calls the first callback when an item is added and the second when one is removed.
    /// That is why every collection is built here with its matching attach and detach pair. A set
    /// built without them would hold children without ever updating their back-reference to this
    /// account.
    /// </summary>
    public UserAccount()
		{
			this._AccountingExportLogs = new EntitySet<AccountingExportLog>(new Action<AccountingExportLog>(this.attach_AccountingExportLogs), new Action<AccountingExportLog>(this.detach_AccountingExportLogs));
			this._ActiveLogins = new EntitySet<ActiveLogin>(new Action<ActiveLogin>(this.attach_ActiveLogins), new Action<ActiveLogin>(this.detach_ActiveLogins));
			this._Articles = new EntitySet<Article>(new Action<Article>(this.attach_Articles), new Action<Article>(this.detach_Articles));
			this._Articles1 = new EntitySet<Article>(new Action<Article>(this.attach_Articles1), new Action<Article>(this.detach_Articles1));
			this._ArticleHistories = new EntitySet<ArticleHistory>(new Action<ArticleHistory>(this.attach_ArticleHistories), new Action<ArticleHistory>(this.detach_ArticleHistories));
			this._ArticleRemarkHistories = new EntitySet<ArticleRemarkHistory>(new Action<ArticleRemarkHistory>(this.attach_ArticleRemarkHistories), new Action<ArticleRemarkHistory>(this.detach_ArticleRemarkHistories));
			this._AutomaticInventories = new EntitySet<AutomaticInventory>(new Action<AutomaticInventory>(this.attach_AutomaticInventories), new Action<AutomaticInventory>(this.detach_AutomaticInventories));
			this._DocumentDetailHistories = new EntitySet<DocumentDetailHistory>(new Action<DocumentDetailHistory>(this.attach_DocumentDetailHistories), new Action<DocumentDetailHistory>(this.detach_DocumentDetailHistories));
			this._DocumentHeaders = new EntitySet<DocumentHeader>(new Action<DocumentHeader>(this.attach_DocumentHeaders), new Action<DocumentHeader>(this.detach_DocumentHeaders));
			this._DocumentHeaders1 = new EntitySet<DocumentHeader>(new Action<DocumentHeader>(this.attach_DocumentHeaders1), new Action<DocumentHeader>(this.detach_DocumentHeaders1));
			this._DocumentHeaders2 = new EntitySet<DocumentHeader>(new Action<DocumentHeader>(this.attach_DocumentHeaders2), new Action<DocumentHeader>(this.detach_DocumentHeaders2));
			this._DocumentHeaderStateHistories = new EntitySet<DocumentHeaderStateHistory>(new Action<DocumentHeaderStateHistory>(this.attach_DocumentHeaderStateHistories), new Action<DocumentHeaderStateHistory>(this.detach_DocumentHeaderStateHistories));
			this._ElectronicDocumentsDigitalArchives = new EntitySet<ElectronicDocumentsDigitalArchive>(new Action<ElectronicDocumentsDigitalArchive>(this.attach_ElectronicDocumentsDigitalArchives), new Action<ElectronicDocumentsDigitalArchive>(this.detach_ElectronicDocumentsDigitalArchives));
			this._ElectronicDocumentsQueues = new EntitySet<ElectronicDocumentsQueue>(new Action<ElectronicDocumentsQueue>(this.attach_ElectronicDocumentsQueues), new Action<ElectronicDocumentsQueue>(this.detach_ElectronicDocumentsQueues));
			this._ElectronicDocumentsTransactions = new EntitySet<ElectronicDocumentsTransaction>(new Action<ElectronicDocumentsTransaction>(this.attach_ElectronicDocumentsTransactions), new Action<ElectronicDocumentsTransaction>(this.detach_ElectronicDocumentsTransactions));
			this._EmailLogs = new EntitySet<EmailLog>(new Action<EmailLog>(this.attach_EmailLogs), new Action<EmailLog>(this.detach_EmailLogs));
			this._Entities = new EntitySet<Entity>(new Action<Entity>(this.attach_Entities), new Action<Entity>(this.detach_Entities));
			this._EntityCurrentAccounts = new EntitySet<EntityCurrentAccount>(new Action<EntityCurrentAccount>(this.attach_EntityCurrentAccounts), new Action<EntityCurrentAccount>(this.detach_EntityCurrentAccounts));
			this._EntityRemarkHistories = new EntitySet<EntityRemarkHistory>(new Action<EntityRemarkHistory>(this.attach_EntityRemarkHistories), new Action<EntityRemarkHistory>(this.detach_EntityRemarkHistories));
			this._EventLogs = new EntitySet<EventLog>(new Action<EventLog>(this.attach_EventLogs), new Action<EventLog>(this.detach_EventLogs));
			this._InventoryExportLogs = new EntitySet<InventoryExportLog>(new Action<InventoryExportLog>(this.attach_InventoryExportLogs), new Action<InventoryExportLog>(this.detach_InventoryExportLogs));
			this._InventoryHeaders = new EntitySet<InventoryHeader>(new Action<InventoryHeader>(this.attach_InventoryHeaders), new Action<InventoryHeader>(this.detach_InventoryHeaders));
			this._InventoryHeaders1 = new EntitySet<InventoryHeader>(new Action<InventoryHeader>(this.attach_InventoryHeaders1), new Action<InventoryHeader>(this.detach_InventoryHeaders1));
			this._Notifications = new EntitySet<Notification>(new Action<Notification>(this.attach_Notifications), new Action<Notification>(this.detach_Notifications));
			this._NotificationUserAccounts = new EntitySet<NotificationUserAccount>(new Action<NotificationUserAccount>(this.attach_NotificationUserAccounts), new Action<NotificationUserAccount>(this.detach_NotificationUserAccounts));
			this._ReportHistories = new EntitySet<ReportHistory>(new Action<ReportHistory>(this.attach_ReportHistories), new Action<ReportHistory>(this.detach_ReportHistories));
			this._SAFTExportLogs = new EntitySet<SAFTExportLog>(new Action<SAFTExportLog>(this.attach_SAFTExportLogs), new Action<SAFTExportLog>(this.detach_SAFTExportLogs));
			this._SalesPersons = new EntitySet<SalesPerson>(new Action<SalesPerson>(this.attach_SalesPersons), new Action<SalesPerson>(this.detach_SalesPersons));
			this._SalesPersonRemarkHistories = new EntitySet<SalesPersonRemarkHistory>(new Action<SalesPersonRemarkHistory>(this.attach_SalesPersonRemarkHistories), new Action<SalesPersonRemarkHistory>(this.detach_SalesPersonRemarkHistories));
			this._SEPAExportLogs = new EntitySet<SEPAExportLog>(new Action<SEPAExportLog>(this.attach_SEPAExportLogs), new Action<SEPAExportLog>(this.detach_SEPAExportLogs));
			this._TableRelations = new EntitySet<TableRelation>(new Action<TableRelation>(this.attach_TableRelations), new Action<TableRelation>(this.detach_TableRelations));
			this._TableRelations1 = new EntitySet<TableRelation>(new Action<TableRelation>(this.attach_TableRelations1), new Action<TableRelation>(this.detach_TableRelations1));
			this._TerminalCashFlows = new EntitySet<TerminalCashFlow>(new Action<TerminalCashFlow>(this.attach_TerminalCashFlows), new Action<TerminalCashFlow>(this.detach_TerminalCashFlows));
			this._ToolboxShortcuts = new EntitySet<ToolboxShortcut>(new Action<ToolboxShortcut>(this.attach_ToolboxShortcuts), new Action<ToolboxShortcut>(this.detach_ToolboxShortcuts));
			this._UserAccountAccessLogs = new EntitySet<UserAccountAccessLog>(new Action<UserAccountAccessLog>(this.attach_UserAccountAccessLogs), new Action<UserAccountAccessLog>(this.detach_UserAccountAccessLogs));
			this._UserAccountCurrentAccounts = new EntitySet<UserAccountCurrentAccount>(new Action<UserAccountCurrentAccount>(this.attach_UserAccountCurrentAccounts), new Action<UserAccountCurrentAccount>(this.detach_UserAccountCurrentAccounts));
			this._UserAccountCurrentAccounts1 = new EntitySet<UserAccountCurrentAccount>(new Action<UserAccountCurrentAccount>(this.attach_UserAccountCurrentAccounts1), new Action<UserAccountCurrentAccount>(this.detach_UserAccountCurrentAccounts1));
			this._UserAccountPaymentTypes = new EntitySet<UserAccountPaymentType>(new Action<UserAccountPaymentType>(this.attach_UserAccountPaymentTypes), new Action<UserAccountPaymentType>(this.detach_UserAccountPaymentTypes));
			this._UserAccountStores = new EntitySet<UserAccountStore>(new Action<UserAccountStore>(this.attach_UserAccountStores), new Action<UserAccountStore>(this.detach_UserAccountStores));
			this._UserUsedOptions = new EntitySet<UserUsedOption>(new Action<UserUsedOption>(this.attach_UserUsedOptions), new Action<UserUsedOption>(this.detach_UserUsedOptions));
			// An empty EntityRef reports HasLoadedOrAssignedValue as false. That is the only state
			// in which the SalesPersonID and UserGroupID setters still accept a raw key.
			this._SalesPerson = default(EntityRef<SalesPerson>);
			this._UserGroup = default(EntityRef<UserGroup>);
		}
		
		/// <summary>
		/// The primary key is filled by the database identity on insert. AutoSync.OnInsert makes
		/// LINQ to SQL copy the generated value back into _ID after SubmitChanges inserts the row.
		/// UpdateCheck.Never here and on every other column leaves conflict detection entirely to
		/// DBTimeStamp.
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
				// The equality guard stops a same-value assignment from raising either event.
				// Without it, the tracker would treat an unchanged property as modified.
				if ((this._ID != value))
				{
					// The changing event must fire before the write. A tracking DataContext uses
					// it to capture original values, so raising it afterwards would record the new
					// value as the original one.
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		/// <summary>
		/// The column is declared NOT NULL with at most 40 characters, but the setter checks
		/// neither. A null or longer value is only met when the row is written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserName", DbType="NVarChar(40) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string UserName
		{
			get
			{
				return this._UserName;
			}
			set
			{
				// String != compares contents ordinally and case-sensitively. For example,
				// assigning "abc" over "abc" does nothing, while assigning "Abc" over "abc" raises
				// both events.
				if ((this._UserName != value))
				{
					this.SendPropertyChanging();
					this._UserName = value;
					this.SendPropertyChanged("UserName");
				}
			}
		}
		
		/// <summary>
		/// The column type limits the login to 10 characters and forbids null; the setter itself
		/// accepts any string.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserLogin", DbType="NVarChar(10) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string UserLogin
		{
			get
			{
				return this._UserLogin;
			}
			set
			{
				if ((this._UserLogin != value))
				{
					this.SendPropertyChanging();
					this._UserLogin = value;
					this.SendPropertyChanged("UserLogin");
				}
			}
		}
		
		/// <summary>
		/// Same change pattern as the other strings. The column allows at most 20 characters and no
		/// null, and neither limit is checked here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserPassword", DbType="NVarChar(20) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string UserPassword
		{
			get
			{
				return this._UserPassword;
			}
			set
			{
				if ((this._UserPassword != value))
				{
					this.SendPropertyChanging();
					this._UserPassword = value;
					this.SendPropertyChanged("UserPassword");
				}
			}
		}
		
		/// <summary>
		/// A nullable key with no value means the account belongs to no user group.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserGroupID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> UserGroupID
		{
			get
			{
				return this._UserGroupID;
			}
			set
			{
				// Nullable != is lifted. Going from null to 3, or from 3 to null, counts as a
				// change; null to null and 3 to 3 do not.
				if ((this._UserGroupID != value))
				{
					// Once the UserGroup reference has been loaded or assigned, the key and the
					// object have to move together. A direct key change then throws
					// ForeignKeyReferenceAlreadyHasValueException, and UserGroup must be assigned
					// instead, since that setter rewrites this key itself. On a freshly
					// constructed account the reference is empty, so the key can be set freely.
					if (this._UserGroup.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._UserGroupID = value;
					this.SendPropertyChanged("UserGroupID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Email", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
		public string Email
		{
			get
			{
				return this._Email;
			}
			set
			{
				if ((this._Email != value))
				{
					this.SendPropertyChanging();
					this._Email = value;
					this.SendPropertyChanged("Email");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Phone", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
		public string Phone
		{
			get
			{
				return this._Phone;
			}
			set
			{
				if ((this._Phone != value))
				{
					this.SendPropertyChanging();
					this._Phone = value;
					this.SendPropertyChanged("Phone");
				}
			}
		}
		
		/// <summary>
		/// A new object starts with false here, and an insert writes false unless the caller sets
		/// this property.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastLoginIP", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string LastLoginIP
		{
			get
			{
				return this._LastLoginIP;
			}
			set
			{
				if ((this._LastLoginIP != value))
				{
					this.SendPropertyChanging();
					this._LastLoginIP = value;
					this.SendPropertyChanged("LastLoginIP");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastLoginDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> LastLoginDate
		{
			get
			{
				return this._LastLoginDate;
			}
			set
			{
				if ((this._LastLoginDate != value))
				{
					this.SendPropertyChanging();
					this._LastLoginDate = value;
					this.SendPropertyChanged("LastLoginDate");
				}
			}
		}
		
		/// <summary>
		/// TinyInt and byte share the range 0 to 255. The setter only compares and stores, so any
		/// counting of attempts happens in the caller.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FailedLoginAttempts", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte FailedLoginAttempts
		{
			get
			{
				return this._FailedLoginAttempts;
			}
			set
			{
				if ((this._FailedLoginAttempts != value))
				{
					this.SendPropertyChanging();
					this._FailedLoginAttempts = value;
					this.SendPropertyChanged("FailedLoginAttempts");
				}
			}
		}
		
		/// <summary>
		/// Nullable key of the linked sales person, where null means none. It follows the same
		/// rules as UserGroupID.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesPersonID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SalesPersonID
		{
			get
			{
				return this._SalesPersonID;
			}
			set
			{
				if ((this._SalesPersonID != value))
				{
					// After the SalesPerson reference is loaded or assigned, changing this key
					// directly throws. The SalesPerson setter then becomes the only way to move
					// the link, and it updates _SalesPersonID itself.
					if (this._SalesPerson.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SalesPersonID = value;
					this.SendPropertyChanged("SalesPersonID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Culture", DbType="NVarChar(15)", UpdateCheck=UpdateCheck.Never)]
		public string Culture
		{
			get
			{
				return this._Culture;
			}
			set
			{
				if ((this._Culture != value))
				{
					this.SendPropertyChanging();
					this._Culture = value;
					this.SendPropertyChanged("Culture");
				}
			}
		}
		
		/// <summary>
		/// IsVersion marks this rowversion as the concurrency token, so updates and deletes include
		/// it in their WHERE clause. AutoSync.Always reloads it after each insert and update. If
		/// another writer changed the row since it was loaded, the stored version no longer matches
		/// and SubmitChanges reports a change conflict.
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
				// Binary defines value equality, so a new instance holding the same bytes counts
				// as equal and raises no events.
				if ((this._DBTimeStamp != value))
				{
					this.SendPropertyChanging();
					this._DBTimeStamp = value;
					this.SendPropertyChanged("DBTimeStamp");
				}
			}
		}
		
		/// <summary>
		/// A nullable byte matching a nullable TinyInt column, so null is kept apart from 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ToolboxShortcutGroupType", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> ToolboxShortcutGroupType
		{
			get
			{
				return this._ToolboxShortcutGroupType;
			}
			set
			{
				if ((this._ToolboxShortcutGroupType != value))
				{
					this.SendPropertyChanging();
					this._ToolboxShortcutGroupType = value;
					this.SendPropertyChanged("ToolboxShortcutGroupType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OpenToolbox", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool OpenToolbox
		{
			get
			{
				return this._OpenToolbox;
			}
			set
			{
				if ((this._OpenToolbox != value))
				{
					this.SendPropertyChanging();
					this._OpenToolbox = value;
					this.SendPropertyChanged("OpenToolbox");
				}
			}
		}

		/// <summary>
		/// A nullable Bit column, so the property tells an unset value (null) apart from false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChangePasswordInNextLogin", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
    public System.Nullable<bool> ChangePasswordInNextLogin
    {
      get
      {
        return this._ChangePasswordInNextLogin;
      }
      set
      {
        if ((this._ChangePasswordInNextLogin != value))
        {
          this.SendPropertyChanging();
          this._ChangePasswordInNextLogin = value;
          this.SendPropertyChanged("ChangePasswordInNextLogin");
        }
      }
    }
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Style", DbType="NVarChar(30)", UpdateCheck=UpdateCheck.Never)]
		public string Style
		{
			get
			{
				return this._Style;
			}
			set
			{
				if ((this._Style != value))
				{
					this.SendPropertyChanging();
					this._Style = value;
					this.SendPropertyChanged("Style");
				}
			}
		}
		
		/// <summary>
		/// Also a nullable Bit. Reading code sees three states here: true, false and null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HasDocuments", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> HasDocuments
		{
			get
			{
				return this._HasDocuments;
			}
			set
			{
				if ((this._HasDocuments != value))
				{
					this.SendPropertyChanging();
					this._HasDocuments = value;
					this.SendPropertyChanged("HasDocuments");
				}
			}
		}
		
		/// <summary>
		/// Unlike the nullable Phone column, this one is NOT NULL. A new account therefore needs a
		/// non-null value here before insert, even when Phone is null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PhoneSearch", DbType="NVarChar(150) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string PhoneSearch
		{
			get
			{
				return this._PhoneSearch;
			}
			set
			{
				if ((this._PhoneSearch != value))
				{
					this.SendPropertyChanging();
					this._PhoneSearch = value;
					this.SendPropertyChanged("PhoneSearch");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PasswordExpirationDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> PasswordExpirationDate
		{
			get
			{
				return this._PasswordExpirationDate;
			}
			set
			{
				if ((this._PasswordExpirationDate != value))
				{
					this.SendPropertyChanging();
					this._PasswordExpirationDate = value;
					this.SendPropertyChanged("PasswordExpirationDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccessBlockingDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> AccessBlockingDate
		{
			get
			{
				return this._AccessBlockingDate;
			}
			set
			{
				if ((this._AccessBlockingDate != value))
				{
					this.SendPropertyChanging();
					this._AccessBlockingDate = value;
					this.SendPropertyChanged("AccessBlockingDate");
				}
			}
		}
		
		/// <summary>
		/// Float comparison treats NaN as unequal to itself. Assigning NaN while NaN is already
		/// stored therefore still raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaximumDiscountPercentage", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float MaximumDiscountPercentage
		{
			get
			{
				return this._MaximumDiscountPercentage;
			}
			set
			{
				if ((this._MaximumDiscountPercentage != value))
				{
					this.SendPropertyChanging();
					this._MaximumDiscountPercentage = value;
					this.SendPropertyChanged("MaximumDiscountPercentage");
				}
			}
		}
		
		/// <summary>
		/// ThisKey ID and OtherKey UserAccountID mean the set holds AccountingExportLog rows whose
		/// UserAccountID equals this account's ID. The setter keeps the existing set object and
		/// calls Assign to replace its contents, so the detach callback runs for removed items and
		/// the attach callback for added ones.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_AccountingExportLog", Storage="_AccountingExportLogs", ThisKey="ID", OtherKey="UserAccountID")]
		public EntitySet<AccountingExportLog> AccountingExportLogs
		{
			get
			{
				return this._AccountingExportLogs;
			}
			set
			{
				this._AccountingExportLogs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_ActiveLogin", Storage="_ActiveLogins", ThisKey="ID", OtherKey="UserAccountID")]
		public EntitySet<ActiveLogin> ActiveLogins
		{
			get
			{
				return this._ActiveLogins;
			}
			set
			{
				this._ActiveLogins.Assign(value);
			}
		}
		
		/// <summary>
		/// Articles and Articles1 both hold Article rows, but they are matched on different child
		/// columns: LastChangeUserAccountID here and RemarksChangedUserAccountID in Articles1.
		/// Their callbacks set different child properties, UserAccount and UserAccount1, so
		/// swapping them would link a row through the wrong column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_Article", Storage="_Articles", ThisKey="ID", OtherKey="LastChangeUserAccountID")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_Article1", Storage="_Articles1", ThisKey="ID", OtherKey="RemarksChangedUserAccountID")]
		public EntitySet<Article> Articles1
		{
			get
			{
				return this._Articles1;
			}
			set
			{
				this._Articles1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_ArticleHistory", Storage="_ArticleHistories", ThisKey="ID", OtherKey="UserAccountID")]
		public EntitySet<ArticleHistory> ArticleHistories
		{
			get
			{
				return this._ArticleHistories;
			}
			set
			{
				this._ArticleHistories.Assign(value);
			}
		}
		
		/// <summary>
		/// Matched on the child's ChangedUserAccountID rather than UserAccountID, the same column
		/// name used by EntityRemarkHistories and SalesPersonRemarkHistories.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_ArticleRemarkHistory", Storage="_ArticleRemarkHistories", ThisKey="ID", OtherKey="ChangedUserAccountID")]
		public EntitySet<ArticleRemarkHistory> ArticleRemarkHistories
		{
			get
			{
				return this._ArticleRemarkHistories;
			}
			set
			{
				this._ArticleRemarkHistories.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_AutomaticInventory", Storage="_AutomaticInventories", ThisKey="ID", OtherKey="UserAccountID")]
		public EntitySet<AutomaticInventory> AutomaticInventories
		{
			get
			{
				return this._AutomaticInventories;
			}
			set
			{
				this._AutomaticInventories.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_DocumentDetailHistory", Storage="_DocumentDetailHistories", ThisKey="ID", OtherKey="UserAccountID")]
		public EntitySet<DocumentDetailHistory> DocumentDetailHistories
		{
			get
			{
				return this._DocumentDetailHistories;
			}
			set
			{
				this._DocumentDetailHistories.Assign(value);
			}
		}
		
		/// <summary>
		/// Three sets hold DocumentHeader rows. This one matches on StateUserAccountID,
		/// DocumentHeaders1 on UserAccountID and DocumentHeaders2 on DeletedByUserAccountID, and
		/// their callbacks write UserAccount, UserAccount1 and UserAccount2 respectively.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_DocumentHeader", Storage="_DocumentHeaders", ThisKey="ID", OtherKey="StateUserAccountID")]
		public EntitySet<DocumentHeader> DocumentHeaders
		{
			get
			{
				return this._DocumentHeaders;
			}
			set
			{
				this._DocumentHeaders.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_DocumentHeader1", Storage="_DocumentHeaders1", ThisKey="ID", OtherKey="UserAccountID")]
		public EntitySet<DocumentHeader> DocumentHeaders1
		{
			get
			{
				return this._DocumentHeaders1;
			}
			set
			{
				this._DocumentHeaders1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_DocumentHeader2", Storage="_DocumentHeaders2", ThisKey="ID", OtherKey="DeletedByUserAccountID")]
		public EntitySet<DocumentHeader> DocumentHeaders2
		{
			get
			{
				return this._DocumentHeaders2;
			}
			set
			{
				this._DocumentHeaders2.Assign(value);
			}
		}
		
		/// <summary>
		/// Also keyed on StateUserAccountID, like DocumentHeaders, but on the
		/// DocumentHeaderStateHistory table.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_DocumentHeaderStateHistory", Storage="_DocumentHeaderStateHistories", ThisKey="ID", OtherKey="StateUserAccountID")]
		public EntitySet<DocumentHeaderStateHistory> DocumentHeaderStateHistories
		{
			get
			{
				return this._DocumentHeaderStateHistories;
			}
			set
			{
				this._DocumentHeaderStateHistories.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_ElectronicDocumentsDigitalArchive", Storage="_ElectronicDocumentsDigitalArchives", ThisKey="ID", OtherKey="UserAccountID")]
		public EntitySet<ElectronicDocumentsDigitalArchive> ElectronicDocumentsDigitalArchives
		{
			get
			{
				return this._ElectronicDocumentsDigitalArchives;
			}
			set
			{
				this._ElectronicDocumentsDigitalArchives.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_ElectronicDocumentsQueue", Storage="_ElectronicDocumentsQueues", ThisKey="ID", OtherKey="UserAccountID")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_ElectronicDocumentsTransaction", Storage="_ElectronicDocumentsTransactions", ThisKey="ID", OtherKey="UserAccountID")]
		public EntitySet<ElectronicDocumentsTransaction> ElectronicDocumentsTransactions
		{
			get
			{
				return this._ElectronicDocumentsTransactions;
			}
			set
			{
				this._ElectronicDocumentsTransactions.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_EmailLog", Storage="_EmailLogs", ThisKey="ID", OtherKey="UserAccountID")]
		public EntitySet<EmailLog> EmailLogs
		{
			get
			{
				return this._EmailLogs;
			}
			set
			{
				this._EmailLogs.Assign(value);
			}
		}
		
		/// <summary>
		/// Entity rows are linked through RemarksChangedUserAccountID, not through a plain
		/// UserAccountID column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_Entity", Storage="_Entities", ThisKey="ID", OtherKey="RemarksChangedUserAccountID")]
		public EntitySet<Entity> Entities
		{
			get
			{
				return this._Entities;
			}
			set
			{
				this._Entities.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_EntityCurrentAccount", Storage="_EntityCurrentAccounts", ThisKey="ID", OtherKey="UserAccountID")]
		public EntitySet<EntityCurrentAccount> EntityCurrentAccounts
		{
			get
			{
				return this._EntityCurrentAccounts;
			}
			set
			{
				this._EntityCurrentAccounts.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_EntityRemarkHistory", Storage="_EntityRemarkHistories", ThisKey="ID", OtherKey="ChangedUserAccountID")]
		public EntitySet<EntityRemarkHistory> EntityRemarkHistories
		{
			get
			{
				return this._EntityRemarkHistories;
			}
			set
			{
				this._EntityRemarkHistories.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_EventLog", Storage="_EventLogs", ThisKey="ID", OtherKey="UserAccountID")]
		public EntitySet<EventLog> EventLogs
		{
			get
			{
				return this._EventLogs;
			}
			set
			{
				this._EventLogs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_InventoryExportLog", Storage="_InventoryExportLogs", ThisKey="ID", OtherKey="UserAccountID")]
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
		
		/// <summary>
		/// InventoryHeader appears twice. This set matches on CreationUserAccountID, and
		/// InventoryHeaders1 matches on LastChangeUserAccountID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_InventoryHeader", Storage="_InventoryHeaders", ThisKey="ID", OtherKey="CreationUserAccountID")]
		public EntitySet<InventoryHeader> InventoryHeaders
		{
			get
			{
				return this._InventoryHeaders;
			}
			set
			{
				this._InventoryHeaders.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_InventoryHeader1", Storage="_InventoryHeaders1", ThisKey="ID", OtherKey="LastChangeUserAccountID")]
		public EntitySet<InventoryHeader> InventoryHeaders1
		{
			get
			{
				return this._InventoryHeaders1;
			}
			set
			{
				this._InventoryHeaders1.Assign(value);
			}
		}
		
		/// <summary>
		/// Notifications match on the child's VisibleToUserAccountID, while
		/// NotificationUserAccounts below uses a separate table keyed on UserAccountID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_Notification", Storage="_Notifications", ThisKey="ID", OtherKey="VisibleToUserAccountID")]
		public EntitySet<Notification> Notifications
		{
			get
			{
				return this._Notifications;
			}
			set
			{
				this._Notifications.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_NotificationUserAccount", Storage="_NotificationUserAccounts", ThisKey="ID", OtherKey="UserAccountID")]
		public EntitySet<NotificationUserAccount> NotificationUserAccounts
		{
			get
			{
				return this._NotificationUserAccounts;
			}
			set
			{
				this._NotificationUserAccounts.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_ReportHistory", Storage="_ReportHistories", ThisKey="ID", OtherKey="UserAccountID")]
		public EntitySet<ReportHistory> ReportHistories
		{
			get
			{
				return this._ReportHistories;
			}
			set
			{
				this._ReportHistories.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_SAFTExportLog", Storage="_SAFTExportLogs", ThisKey="ID", OtherKey="UserAccountID")]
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
		
		/// <summary>
		/// This set is a different relationship from the SalesPerson property below. It holds
		/// SalesPerson rows whose RemarksChangedUserAccountID is this account, whereas SalesPerson
		/// follows this account's own SalesPersonID to a single row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_SalesPerson", Storage="_SalesPersons", ThisKey="ID", OtherKey="RemarksChangedUserAccountID")]
		public EntitySet<SalesPerson> SalesPersons
		{
			get
			{
				return this._SalesPersons;
			}
			set
			{
				this._SalesPersons.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_SalesPersonRemarkHistory", Storage="_SalesPersonRemarkHistories", ThisKey="ID", OtherKey="ChangedUserAccountID")]
		public EntitySet<SalesPersonRemarkHistory> SalesPersonRemarkHistories
		{
			get
			{
				return this._SalesPersonRemarkHistories;
			}
			set
			{
				this._SalesPersonRemarkHistories.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_SEPAExportLog", Storage="_SEPAExportLogs", ThisKey="ID", OtherKey="UserAccountID")]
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
		
		/// <summary>
		/// TableRelation appears twice. This set matches on CreateUserAccountID, and
		/// TableRelations1 matches on StatusUserAccountID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_TableRelation", Storage="_TableRelations", ThisKey="ID", OtherKey="CreateUserAccountID")]
		public EntitySet<TableRelation> TableRelations
		{
			get
			{
				return this._TableRelations;
			}
			set
			{
				this._TableRelations.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_TableRelation1", Storage="_TableRelations1", ThisKey="ID", OtherKey="StatusUserAccountID")]
		public EntitySet<TableRelation> TableRelations1
		{
			get
			{
				return this._TableRelations1;
			}
			set
			{
				this._TableRelations1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_TerminalCashFlow", Storage="_TerminalCashFlows", ThisKey="ID", OtherKey="UserAccountID")]
		public EntitySet<TerminalCashFlow> TerminalCashFlows
		{
			get
			{
				return this._TerminalCashFlows;
			}
			set
			{
				this._TerminalCashFlows.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_ToolboxShortcut", Storage="_ToolboxShortcuts", ThisKey="ID", OtherKey="UserAccountID")]
		public EntitySet<ToolboxShortcut> ToolboxShortcuts
		{
			get
			{
				return this._ToolboxShortcuts;
			}
			set
			{
				this._ToolboxShortcuts.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_UserAccountAccessLog", Storage="_UserAccountAccessLogs", ThisKey="ID", OtherKey="UserAccountID")]
		public EntitySet<UserAccountAccessLog> UserAccountAccessLogs
		{
			get
			{
				return this._UserAccountAccessLogs;
			}
			set
			{
				this._UserAccountAccessLogs.Assign(value);
			}
		}
		
		/// <summary>
		/// UserAccountCurrentAccount rows link back on UserAccountID here.
		/// UserAccountCurrentAccounts1 links back on CreatedUserAccountID, so a row can appear in
		/// both sets of different accounts.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_UserAccountCurrentAccount", Storage="_UserAccountCurrentAccounts", ThisKey="ID", OtherKey="UserAccountID")]
		public EntitySet<UserAccountCurrentAccount> UserAccountCurrentAccounts
		{
			get
			{
				return this._UserAccountCurrentAccounts;
			}
			set
			{
				this._UserAccountCurrentAccounts.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_UserAccountCurrentAccount1", Storage="_UserAccountCurrentAccounts1", ThisKey="ID", OtherKey="CreatedUserAccountID")]
		public EntitySet<UserAccountCurrentAccount> UserAccountCurrentAccounts1
		{
			get
			{
				return this._UserAccountCurrentAccounts1;
			}
			set
			{
				this._UserAccountCurrentAccounts1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_UserAccountPaymentType", Storage="_UserAccountPaymentTypes", ThisKey="ID", OtherKey="UserAccountID")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_UserAccountStore", Storage="_UserAccountStores", ThisKey="ID", OtherKey="UserAccountID")]
		public EntitySet<UserAccountStore> UserAccountStores
		{
			get
			{
				return this._UserAccountStores;
			}
			set
			{
				this._UserAccountStores.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_UserUsedOption", Storage="_UserUsedOptions", ThisKey="ID", OtherKey="UserAccountID")]
		public EntitySet<UserUsedOption> UserUsedOptions
		{
			get
			{
				return this._UserUsedOptions;
			}
			set
			{
				this._UserUsedOptions.Assign(value);
			}
		}
		
		/// <summary>
		/// IsForeignKey marks this side as holding the key: SalesPersonID on this row points at ID
		/// on SalesPerson. The setter below keeps the object, the key and the other side's
		/// UserAccounts collection consistent.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesPerson_UserAccount", Storage="_SalesPerson", ThisKey="SalesPersonID", OtherKey="ID", IsForeignKey=true)]
		public SalesPerson SalesPerson
		{
			get
			{
				return this._SalesPerson.Entity;
			}
			set
			{
				SalesPerson previousValue = this._SalesPerson.Entity;
				// The setter runs when the object differs, or when the reference has never been
				// loaded or assigned. Because of the second case, assigning null to an untouched
				// reference still runs: it stores null in the key and marks the reference as
				// assigned.
				if (((previousValue != value) 
							|| (this._SalesPerson.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before Remove means that any call back into this
						// setter with null during the removal finds previousValue equal to value
						// on a loaded reference, and returns at once instead of repeating the
						// work.
						this._SalesPerson.Entity = null;
						previousValue.UserAccounts.Remove(this);
					}
					this._SalesPerson.Entity = value;
					if ((value != null))
					{
						// Adding this account to the new owner's collection keeps the other side
						// in step. The key is then copied from the object, for example
						// _SalesPersonID becomes 9 when value.ID is 9.
						value.UserAccounts.Add(this);
						// The field is written directly because the SalesPersonID setter would
						// throw now that the reference holds a value. As a result, no
						// PropertyChanged event is raised for SalesPersonID, only for SalesPerson.
						this._SalesPersonID = value.ID;
					}
					else
					{
						// A null assignment clears the key, so an account moved from sales person
						// 5 to null ends with SalesPersonID null and no entry in the old owner's
						// UserAccounts.
						this._SalesPersonID = default(Nullable<int>);
					}
					this.SendPropertyChanged("SalesPerson");
				}
			}
		}
		
		/// <summary>
		/// Same pattern as SalesPerson, for the group that UserGroupID points to.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserGroup_UserAccount", Storage="_UserGroup", ThisKey="UserGroupID", OtherKey="ID", IsForeignKey=true)]
		public UserGroup UserGroup
		{
			get
			{
				return this._UserGroup.Entity;
			}
			set
			{
				UserGroup previousValue = this._UserGroup.Entity;
				// Trace of a reassignment: if the group is currently 2 and a group with ID 7 is
				// assigned, changing fires first. The reference is cleared, and this account
				// leaves group 2's UserAccounts. The reference then points at group 7, the account
				// joins its UserAccounts, _UserGroupID becomes 7, and PropertyChanged fires with
				// "UserGroup".
				if (((previousValue != value) 
							|| (this._UserGroup.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Emptying the reference before Remove stops a re-entrant null assignment
						// from running the body a second time.
						this._UserGroup.Entity = null;
						previousValue.UserAccounts.Remove(this);
					}
					this._UserGroup.Entity = value;
					if ((value != null))
					{
						value.UserAccounts.Add(this);
						// Written directly for the same reason as _SalesPersonID: the public
						// UserGroupID setter rejects changes once the reference is set.
						this._UserGroupID = value.ID;
					}
					else
					{
						this._UserGroupID = default(Nullable<int>);
					}
					this.SendPropertyChanged("UserGroup");
				}
			}
		}

		/// <summary>
		/// A tracking DataContext subscribes here to learn that the object is about to be modified.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Virtual, so a derived class can intercept every changing notification. This includes the
		/// ones raised when children are attached or detached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Raised only when at least one handler is subscribed, always with the shared
				// empty-named args.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Unlike the changing event, this one builds new args each time with the property name,
		/// for example "UserGroup" after a group assignment.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the EntitySet when a log is added to AccountingExportLogs. It flags this
		/// account as changing, then points the child's UserAccount property at this account, so
		/// adding to the collection also sets the link from the child's side.
		/// </summary>
		private void attach_AccountingExportLogs(AccountingExportLog entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = this;
		}
		
		/// <summary>
		/// Called when an item leaves the set, for example during Assign. It clears the child's
		/// UserAccount property, which unlinks the child from this account.
		/// </summary>
		private void detach_AccountingExportLogs(AccountingExportLog entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = null;
		}
		
		private void attach_ActiveLogins(ActiveLogin entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = this;
		}
		
		private void detach_ActiveLogins(ActiveLogin entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = null;
		}
		
		private void attach_Articles(Article entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = this;
		}
		
		private void detach_Articles(Article entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = null;
		}
		
		/// <summary>
		/// Articles1 writes UserAccount1, not UserAccount, so the child is linked through its
		/// remarks-changed column rather than its last-change column.
		/// </summary>
		private void attach_Articles1(Article entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount1 = this;
		}
		
		private void detach_Articles1(Article entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount1 = null;
		}
		
		private void attach_ArticleHistories(ArticleHistory entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = this;
		}
		
		private void detach_ArticleHistories(ArticleHistory entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = null;
		}
		
		private void attach_ArticleRemarkHistories(ArticleRemarkHistory entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = this;
		}
		
		private void detach_ArticleRemarkHistories(ArticleRemarkHistory entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = null;
		}
		
		private void attach_AutomaticInventories(AutomaticInventory entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = this;
		}
		
		private void detach_AutomaticInventories(AutomaticInventory entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = null;
		}
		
		private void attach_DocumentDetailHistories(DocumentDetailHistory entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = this;
		}
		
		private void detach_DocumentDetailHistories(DocumentDetailHistory entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = null;
		}
		
		private void attach_DocumentHeaders(DocumentHeader entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = this;
		}
		
		private void detach_DocumentHeaders(DocumentHeader entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = null;
		}
		
		/// <summary>
		/// DocumentHeaders1 maps to the child's UserAccount1 property, matching the UserAccountID
		/// association above.
		/// </summary>
		private void attach_DocumentHeaders1(DocumentHeader entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount1 = this;
		}
		
		private void detach_DocumentHeaders1(DocumentHeader entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount1 = null;
		}
		
		/// <summary>
		/// DocumentHeaders2 maps to UserAccount2, the association keyed on DeletedByUserAccountID.
		/// </summary>
		private void attach_DocumentHeaders2(DocumentHeader entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount2 = this;
		}
		
		private void detach_DocumentHeaders2(DocumentHeader entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount2 = null;
		}
		
		private void attach_DocumentHeaderStateHistories(DocumentHeaderStateHistory entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = this;
		}
		
		private void detach_DocumentHeaderStateHistories(DocumentHeaderStateHistory entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = null;
		}
		
		private void attach_ElectronicDocumentsDigitalArchives(ElectronicDocumentsDigitalArchive entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = this;
		}
		
		private void detach_ElectronicDocumentsDigitalArchives(ElectronicDocumentsDigitalArchive entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = null;
		}
		
		private void attach_ElectronicDocumentsQueues(ElectronicDocumentsQueue entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = this;
		}
		
		private void detach_ElectronicDocumentsQueues(ElectronicDocumentsQueue entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = null;
		}
		
		private void attach_ElectronicDocumentsTransactions(ElectronicDocumentsTransaction entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = this;
		}
		
		private void detach_ElectronicDocumentsTransactions(ElectronicDocumentsTransaction entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = null;
		}
		
		private void attach_EmailLogs(EmailLog entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = this;
		}
		
		private void detach_EmailLogs(EmailLog entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = null;
		}
		
		private void attach_Entities(Entity entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = this;
		}
		
		private void detach_Entities(Entity entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = null;
		}
		
		private void attach_EntityCurrentAccounts(EntityCurrentAccount entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = this;
		}
		
		private void detach_EntityCurrentAccounts(EntityCurrentAccount entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = null;
		}
		
		private void attach_EntityRemarkHistories(EntityRemarkHistory entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = this;
		}
		
		private void detach_EntityRemarkHistories(EntityRemarkHistory entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = null;
		}
		
		private void attach_EventLogs(EventLog entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = this;
		}
		
		private void detach_EventLogs(EventLog entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = null;
		}
		
		private void attach_InventoryExportLogs(InventoryExportLog entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = this;
		}
		
		private void detach_InventoryExportLogs(InventoryExportLog entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = null;
		}
		
		private void attach_InventoryHeaders(InventoryHeader entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = this;
		}
		
		private void detach_InventoryHeaders(InventoryHeader entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = null;
		}
		
		/// <summary>
		/// InventoryHeaders1 pairs with the child's UserAccount1, the last-change link, while
		/// InventoryHeaders pairs with UserAccount, the creation link.
		/// </summary>
		private void attach_InventoryHeaders1(InventoryHeader entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount1 = this;
		}
		
		private void detach_InventoryHeaders1(InventoryHeader entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount1 = null;
		}
		
		private void attach_Notifications(Notification entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = this;
		}
		
		private void detach_Notifications(Notification entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = null;
		}
		
		private void attach_NotificationUserAccounts(NotificationUserAccount entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = this;
		}
		
		private void detach_NotificationUserAccounts(NotificationUserAccount entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = null;
		}
		
		private void attach_ReportHistories(ReportHistory entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = this;
		}
		
		private void detach_ReportHistories(ReportHistory entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = null;
		}
		
		private void attach_SAFTExportLogs(SAFTExportLog entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = this;
		}
		
		private void detach_SAFTExportLogs(SAFTExportLog entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = null;
		}
		
		/// <summary>
		/// The child here is a SalesPerson, and this writes its UserAccount property, the
		/// remarks-changed link. That is separate from this account's own SalesPerson reference.
		/// </summary>
		private void attach_SalesPersons(SalesPerson entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = this;
		}
		
		private void detach_SalesPersons(SalesPerson entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = null;
		}
		
		private void attach_SalesPersonRemarkHistories(SalesPersonRemarkHistory entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = this;
		}
		
		private void detach_SalesPersonRemarkHistories(SalesPersonRemarkHistory entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = null;
		}
		
		private void attach_SEPAExportLogs(SEPAExportLog entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = this;
		}
		
		private void detach_SEPAExportLogs(SEPAExportLog entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = null;
		}
		
		private void attach_TableRelations(TableRelation entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = this;
		}
		
		private void detach_TableRelations(TableRelation entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = null;
		}
		
		/// <summary>
		/// TableRelations1 writes UserAccount1, which corresponds to StatusUserAccountID.
		/// </summary>
		private void attach_TableRelations1(TableRelation entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount1 = this;
		}
		
		private void detach_TableRelations1(TableRelation entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount1 = null;
		}
		
		private void attach_TerminalCashFlows(TerminalCashFlow entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = this;
		}
		
		private void detach_TerminalCashFlows(TerminalCashFlow entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = null;
		}
		
		private void attach_ToolboxShortcuts(ToolboxShortcut entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = this;
		}
		
		private void detach_ToolboxShortcuts(ToolboxShortcut entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = null;
		}
		
		private void attach_UserAccountAccessLogs(UserAccountAccessLog entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = this;
		}
		
		private void detach_UserAccountAccessLogs(UserAccountAccessLog entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = null;
		}
		
		private void attach_UserAccountCurrentAccounts(UserAccountCurrentAccount entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = this;
		}
		
		private void detach_UserAccountCurrentAccounts(UserAccountCurrentAccount entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = null;
		}
		
		/// <summary>
		/// UserAccountCurrentAccounts1 writes UserAccount1, the link behind CreatedUserAccountID.
		/// </summary>
		private void attach_UserAccountCurrentAccounts1(UserAccountCurrentAccount entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount1 = this;
		}
		
		private void detach_UserAccountCurrentAccounts1(UserAccountCurrentAccount entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount1 = null;
		}
		
		private void attach_UserAccountPaymentTypes(UserAccountPaymentType entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = this;
		}
		
		private void detach_UserAccountPaymentTypes(UserAccountPaymentType entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = null;
		}
		
		private void attach_UserAccountStores(UserAccountStore entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = this;
		}
		
		private void detach_UserAccountStores(UserAccountStore entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = null;
		}
		
		private void attach_UserUsedOptions(UserUsedOption entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = this;
		}
		
		/// <summary>
		/// As in every detach callback, the account raises its changing event first, then the
		/// child's reference is cleared, leaving the child with no account on that association.
		/// </summary>
		private void detach_UserUsedOptions(UserUsedOption entity)
		{
			this.SendPropertyChanging();
			entity.UserAccount = null;
		}
	}
}
#pragma warning restore 1591
