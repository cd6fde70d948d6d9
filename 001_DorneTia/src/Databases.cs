/*
 * Maps each row of the database view dbo.ViewTADocumentsCommunicationQueue onto a plain LINQ to
 * SQL object, and supplies named database connection strings from a second namespace. The row
 * class keeps one private field per column. Its mapping attributes name those fields as storage,
 * so LINQ to SQL fills the fields directly when it reads rows, and the public properties only read
 * or assign them. The settings class exposes one shared, synchronized instance. Its indexer
 * resolves each connection string at read time from the program's configuration and falls back to
 * a built-in default only when no entry exists.
 */
namespace DorneTia {
    /// <summary>
    /// The attribute binds the class to the view by name. No property is marked as primary key, so
    /// LINQ to SQL can read and materialize rows through this class but cannot submit inserts,
    /// updates or deletes through it.
    /// </summary>
    [System.Data.Linq.Mapping.TableAttribute(Name="dbo.ViewTADocumentsCommunicationQueue")]
    public class ViewTADocumentsCommunicationQueue {
        
        /// <summary>
        /// Field types follow column nullability. Columns declared NOT NULL use value types such as
        /// int and DateTime, while nullable columns such as _EntityCode or
        /// _TADocCodeLastTryDateTime use Nullable&lt;T&gt;. A database NULL therefore arrives as
        /// null rather than as a default like 0.
        /// </summary>
        private int _ID;
        
        private int _DocumentHeaderID;
        
        private int _DocumentTypeID;
        
        private string _DocumentTypeCode;
        
        private string _DocumentTypeDesignation;
        
        private string _DocumentNumber;
        
        private System.DateTime _DocumentDate;
        
        private string _CurrencyCode;
        
        private string _CurrencyDesignation;
        
        private short _WarehouseCode;
        
        private string _WarehouseDesignation;
        
        private decimal _Total;
        
        private System.Nullable<int> _EntityCode;
        
        private string _EntityName;
        
        private byte _EntityType;
        
        private string _EntityTaxPayerID;
        
        private bool _IsClosed;

        private bool _IsDeleted;
        
        private int _DocumentStatus;
        
        private byte _TransactionType;
        
        private int _SourceWarehouseID;
        
        private int _TerminalConfigurationID;
        
        private System.Nullable<long> _DocumentNumberPartNumber;
        
        private string _DocumentNumberPartSerial;
        
        private string _TADocCodeID;
        
        private System.Nullable<System.DateTime> _TADocCodeLastTryDateTime;
        
        private System.Nullable<int> _TADocCodeNumberOfRetries;
        
        private System.Nullable<int> _TADocCodeReturnCode;
        
        private System.Nullable<bool> _TADocCodeIsManual;
        
        private System.DateTime _NextCommunicationDate;
        
        private int _NumberOfRetries;
        
        private System.Nullable<int> _EventLogID;
        
        private int _DocumentSerialID;
        
        private string _DocumentTypeSAFTCode;

        /// <summary>
        /// LINQ to SQL needs this parameterless constructor to create an instance before filling
        /// its storage fields. It sets nothing, so every field starts at its type default (0,
        /// false, null, DateTime.MinValue) until a row is loaded or code assigns it.
        /// </summary>
        public ViewTADocumentsCommunicationQueue() {
        }
        
        /// <summary>
        /// Storage names the backing field. When rows are read, LINQ to SQL writes _ID directly,
        /// and the setter below runs only when code assigns the property.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Int NOT NULL")]
        public int ID {
            get {
                return this._ID;
            }
            set {
                // The setter compares before it assigns and does nothing else. No change
                // notification is raised, so assigning an equal value and assigning a new one
                // differ only in whether the field is written.
                if ((this._ID != value)) {
                    this._ID = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentHeaderID", DbType="Int NOT NULL")]
        public int DocumentHeaderID {
            get {
                return this._DocumentHeaderID;
            }
            set {
                if ((this._DocumentHeaderID != value)) {
                    this._DocumentHeaderID = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentTypeID", DbType="Int NOT NULL")]
        public int DocumentTypeID {
            get {
                return this._DocumentTypeID;
            }
            set {
                if ((this._DocumentTypeID != value)) {
                    this._DocumentTypeID = value;
                }
            }
        }
        
        /// <summary>
        /// NVarChar(3) is only the column's limit. The setter accepts a string of any length, so a
        /// longer value is not stopped here. CanBeNull=false records that the column is NOT NULL,
        /// although the string type itself still allows null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentTypeCode", DbType="NVarChar(3) NOT NULL", CanBeNull=false)]
        public string DocumentTypeCode {
            get {
                return this._DocumentTypeCode;
            }
            set {
                if ((this._DocumentTypeCode != value)) {
                    this._DocumentTypeCode = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentTypeDesignation", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
        public string DocumentTypeDesignation {
            get {
                return this._DocumentTypeDesignation;
            }
            set {
                if ((this._DocumentTypeDesignation != value)) {
                    this._DocumentTypeDesignation = value;
                }
            }
        }
        
        /// <summary>
        /// Unlike most string columns in this class, this one has neither NOT NULL nor
        /// CanBeNull=false. A row may therefore carry a null DocumentNumber, and code that formats
        /// or compares it has to handle null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentNumber", DbType="NVarChar(30)")]
        public string DocumentNumber {
            get {
                return this._DocumentNumber;
            }
            set {
                if ((this._DocumentNumber != value)) {
                    this._DocumentNumber = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentDate", DbType="DateTime NOT NULL")]
        public System.DateTime DocumentDate {
            get {
                return this._DocumentDate;
            }
            set {
                // DateTime equality compares ticks only and ignores Kind. A Local value and a Utc
                // value with the same ticks count as equal, so the field keeps its old Kind.
                if ((this._DocumentDate != value)) {
                    this._DocumentDate = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrencyCode", DbType="NVarChar(3) NOT NULL", CanBeNull=false)]
        public string CurrencyCode {
            get {
                return this._CurrencyCode;
            }
            set {
                if ((this._CurrencyCode != value)) {
                    this._CurrencyCode = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrencyDesignation", DbType="NVarChar(25) NOT NULL", CanBeNull=false)]
        public string CurrencyDesignation {
            get {
                return this._CurrencyDesignation;
            }
            set {
                if ((this._CurrencyDesignation != value)) {
                    this._CurrencyDesignation = value;
                }
            }
        }
        
        /// <summary>
        /// SmallInt maps to short, so values range from -32768 to 32767.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarehouseCode", DbType="SmallInt NOT NULL")]
        public short WarehouseCode {
            get {
                return this._WarehouseCode;
            }
            set {
                if ((this._WarehouseCode != value)) {
                    this._WarehouseCode = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarehouseDesignation", DbType="NVarChar(40) NOT NULL", CanBeNull=false)]
        public string WarehouseDesignation {
            get {
                return this._WarehouseDesignation;
            }
            set {
                if ((this._WarehouseDesignation != value)) {
                    this._WarehouseDesignation = value;
                }
            }
        }
        
        /// <summary>
        /// Decimal(18,6) keeps six digits after the point and at most twelve before it. For
        /// example, 1234.5 is stored as 1234.500000. Decimal equality in the setter treats 1234.5
        /// and 1234.500000 as equal, so assigning one over the other leaves the field's scale
        /// unchanged.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Total", DbType="Decimal(18,6) NOT NULL")]
        public decimal Total {
            get {
                return this._Total;
            }
            set {
                if ((this._Total != value)) {
                    this._Total = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityCode", DbType="Int")]
        public System.Nullable<int> EntityCode {
            get {
                return this._EntityCode;
            }
            set {
                // EntityCode is nullable while EntityName is NOT NULL, so a row can carry a name
                // with no code. The lifted != treats two nulls as equal and treats null against
                // any number as different.
                if ((this._EntityCode != value)) {
                    this._EntityCode = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityName", DbType="NVarChar(150) NOT NULL", CanBeNull=false)]
        public string EntityName {
            get {
                return this._EntityName;
            }
            set {
                if ((this._EntityName != value)) {
                    this._EntityName = value;
                }
            }
        }
        
        /// <summary>
        /// TinyInt maps to byte, so values range from 0 to 255. The same mapping applies to
        /// TransactionType.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityType", DbType="TinyInt NOT NULL")]
        public byte EntityType {
            get {
                return this._EntityType;
            }
            set {
                if ((this._EntityType != value)) {
                    this._EntityType = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityTaxPayerID", DbType="NVarChar(20)")]
        public string EntityTaxPayerID {
            get {
                return this._EntityTaxPayerID;
            }
            set {
                if ((this._EntityTaxPayerID != value)) {
                    this._EntityTaxPayerID = value;
                }
            }
        }
        
        /// <summary>
        /// IsClosed and IsDeleted are both non-null bits, so every row read from the view has a
        /// definite true or false for each.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsClosed", DbType="Bit NOT NULL")]
        public bool IsClosed {
            get {
                return this._IsClosed;
            }
            set {
                if ((this._IsClosed != value)) {
                    this._IsClosed = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsDeleted", DbType="Bit NOT NULL")]
        public bool IsDeleted {
            get {
                return this._IsDeleted;
            }
            set {
                if ((this._IsDeleted != value)) {
                    this._IsDeleted = value;
                }
            }
        }
        
        /// <summary>
        /// DocumentStatus is a plain NOT NULL int. No set of allowed values is enforced by this
        /// class.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentStatus", DbType="Int NOT NULL")]
        public int DocumentStatus {
            get {
                return this._DocumentStatus;
            }
            set {
                if ((this._DocumentStatus != value)) {
                    this._DocumentStatus = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TransactionType", DbType="TinyInt NOT NULL")]
        public byte TransactionType {
            get {
                return this._TransactionType;
            }
            set {
                if ((this._TransactionType != value)) {
                    this._TransactionType = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SourceWarehouseID", DbType="Int NOT NULL")]
        public int SourceWarehouseID {
            get {
                return this._SourceWarehouseID;
            }
            set {
                if ((this._SourceWarehouseID != value)) {
                    this._SourceWarehouseID = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TerminalConfigurationID", DbType="Int NOT NULL")]
        public int TerminalConfigurationID {
            get {
                return this._TerminalConfigurationID;
            }
            set {
                if ((this._TerminalConfigurationID != value)) {
                    this._TerminalConfigurationID = value;
                }
            }
        }
        
        /// <summary>
        /// DocumentNumberPartNumber (BigInt, held as long) and DocumentNumberPartSerial are both
        /// nullable independently of DocumentNumber. Any of the three may be null on a given row.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentNumberPartNumber", DbType="BigInt")]
        public System.Nullable<long> DocumentNumberPartNumber {
            get {
                return this._DocumentNumberPartNumber;
            }
            set {
                if ((this._DocumentNumberPartNumber != value)) {
                    this._DocumentNumberPartNumber = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentNumberPartSerial", DbType="NVarChar(20)")]
        public string DocumentNumberPartSerial {
            get {
                return this._DocumentNumberPartSerial;
            }
            set {
                if ((this._DocumentNumberPartSerial != value)) {
                    this._DocumentNumberPartSerial = value;
                }
            }
        }
        
        /// <summary>
        /// VarChar rather than NVarChar holds non-Unicode text, here up to 200 characters. Every
        /// TADocCode member is nullable, so the view can return a row whose TADocCode columns are
        /// all NULL.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TADocCodeID", DbType="VarChar(200)")]
        public string TADocCodeID {
            get {
                return this._TADocCodeID;
            }
            set {
                if ((this._TADocCodeID != value)) {
                    this._TADocCodeID = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TADocCodeLastTryDateTime", DbType="DateTime")]
        public System.Nullable<System.DateTime> TADocCodeLastTryDateTime {
            get {
                return this._TADocCodeLastTryDateTime;
            }
            set {
                if ((this._TADocCodeLastTryDateTime != value)) {
                    this._TADocCodeLastTryDateTime = value;
                }
            }
        }
        
        /// <summary>
        /// This nullable count and the NOT NULL NumberOfRetries further down are separate columns.
        /// Nothing in this class keeps them in step.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TADocCodeNumberOfRetries", DbType="Int")]
        public System.Nullable<int> TADocCodeNumberOfRetries {
            get {
                return this._TADocCodeNumberOfRetries;
            }
            set {
                if ((this._TADocCodeNumberOfRetries != value)) {
                    this._TADocCodeNumberOfRetries = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TADocCodeReturnCode", DbType="Int")]
        public System.Nullable<int> TADocCodeReturnCode {
            get {
                return this._TADocCodeReturnCode;
            }
            set {
                if ((this._TADocCodeReturnCode != value)) {
                    this._TADocCodeReturnCode = value;
                }
            }
        }
        
        /// <summary>
        /// Nullable&lt;bool&gt; has three states: true, false, and null for a NULL bit. Code
        /// testing it should compare against true or false explicitly rather than reading .Value.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TADocCodeIsManual", DbType="Bit")]
        public System.Nullable<bool> TADocCodeIsManual {
            get {
                return this._TADocCodeIsManual;
            }
            set {
                if ((this._TADocCodeIsManual != value)) {
                    this._TADocCodeIsManual = value;
                }
            }
        }
        
        /// <summary>
        /// NextCommunicationDate is NOT NULL, so rows read from the view always have a value. An
        /// instance built in code keeps DateTime.MinValue until it is assigned.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NextCommunicationDate", DbType="DateTime NOT NULL")]
        public System.DateTime NextCommunicationDate {
            get {
                return this._NextCommunicationDate;
            }
            set {
                if ((this._NextCommunicationDate != value)) {
                    this._NextCommunicationDate = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumberOfRetries", DbType="Int NOT NULL")]
        public int NumberOfRetries {
            get {
                return this._NumberOfRetries;
            }
            set {
                if ((this._NumberOfRetries != value)) {
                    this._NumberOfRetries = value;
                }
            }
        }
        
        /// <summary>
        /// Nullable, so rows may have no EventLogID.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EventLogID", DbType="Int")]
        public System.Nullable<int> EventLogID {
            get {
                return this._EventLogID;
            }
            set {
                if ((this._EventLogID != value)) {
                    this._EventLogID = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentSerialID", DbType="Int NOT NULL")]
        public int DocumentSerialID {
            get {
                return this._DocumentSerialID;
            }
            set {
                if ((this._DocumentSerialID != value)) {
                    this._DocumentSerialID = value;
                }
            }
        }
        
        /// <summary>
        /// VarChar(2) allows at most two non-Unicode characters. Like DocumentTypeCode, the column
        /// is declared NOT NULL with CanBeNull=false.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentTypeSAFTCode", DbType="VarChar(2) NOT NULL", CanBeNull=false)]
        public string DocumentTypeSAFTCode {
            get {
                return this._DocumentTypeSAFTCode;
            }
            set {
                if ((this._DocumentTypeSAFTCode != value)) {
                    this._DocumentTypeSAFTCode = value;
                }
            }
        }
    }
}
namespace Databases.Properties {

    /// <summary>
    /// Application settings class whose properties are all application-scoped and getter-only. Each
    /// property reads its value through the indexer override below.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.5.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// One instance is created when the class is first used and passed through
        /// SettingsBase.Synchronized. Every caller of Default shares that single object.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.SettingsBase.Synchronized(new Settings())));
        
        /// <summary>
        /// A public constructor lets callers create further instances. Those are not passed through
        /// Synchronized and are distinct from Default.
        /// </summary>
        public Settings() {
        }
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Each connection string comes from the running program's configuration (the site's
        /// web.config, section connectionStrings) under the setting's full name, e.g.
        /// Databases.Properties.Settings.default_Peltetor4; the value above is used only when
        /// that entry is missing.
        /// </summary>
        public override object this[string propertyName] {
            // The configuration lookup runs on every read, and nothing is cached in this class.
            // The key is the fixed prefix plus the property name. For example,
            // default_Peltetor4_001 becomes Databases.Properties.Settings.default_Peltetor4_001.
            get {
                global::System.Configuration.ConnectionStringSettings connectionString = global::System.Configuration.ConfigurationManager.ConnectionStrings["Databases.Properties.Settings." + propertyName];
                if ((connectionString != null)) {
                    return connectionString.ConnectionString;
                }
                // Reached only when the configuration has no entry under that key. The base
                // indexer then returns the setting's stored value, which for these properties
                // comes from DefaultSettingValueAttribute.
                return base[propertyName];
            }
            set {
                // A value set here goes only to the base store. The getter checks the
                // configuration first, so a configured connection string with the same key hides
                // any value set here on every later read.
                base[propertyName] = value;
            }
        }
        
        /// <summary>
        /// The four connection-string properties share one pattern. Each is application-scoped,
        /// marked SpecialSetting.ConnectionString, getter-only, and reads through the indexer with
        /// its own name as the key. Renaming a property therefore changes the configuration key it
        /// looks up.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=127.0.0.1,1433;Initial Catalog=default_Peltetor4;Persist Security Info" +
            "=True;User ID=db_user;Password=\"YOUR_PASSWORD\"")]
        public string default_Peltetor4 {
            get {
                // The cast expects a string. A configured entry yields its ConnectionString text,
                // and otherwise the default attribute supplies a string.
                return ((string)(this["default_Peltetor4"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=127.0.0.1,1433;Initial Catalog=default_Peltetor4_0001;Persist Secur" +
            "ity Info=True;User ID=db_user;Password=\"YOUR_PASSWORD\"")]
        public string default_Peltetor4_001 {
            get {
                // The key string passed to the indexer has to match the property name exactly;
                // another spelling would look up a different configuration entry and a different
                // default.
                return ((string)(this["default_Peltetor4_001"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=127.0.0.1,1433;Initial Catalog=default_Peltetor4_0001;Persist Secur" +
            "ity Info=True;User ID=db_user")]
        public string default_Peltetor4_0001ConnectionString {
            get {
                // This property and the next are separate keys, so each needs its own
                // configuration entry to override its default.
                return ((string)(this["default_Peltetor4_0001ConnectionString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=127.0.0.1,1433;Initial Catalog=default_Peltetor4_0001;Persist Secur" +
            "ity Info=True;User ID=db_user;Password=\"YOUR_PASSWORD\"")]
        public string default_Peltetor4_0001ConnectionString1 {
            get {
                // Same lookup under this property's own name, with the default from its attribute
                // used when the configuration has no matching entry.
                return ((string)(this["default_Peltetor4_0001ConnectionString1"]));
            }
        }
    }
}
