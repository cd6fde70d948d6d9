/*
 * Maps one row of the dbo.TerminalConfiguration table to a LINQ to SQL entity that holds
 * per-terminal settings for printers, the pole display, the cash drawer, the scale and payment
 * devices, plus links to related rows. Each scalar column sits in a private field behind a
 * property. The property's setter ignores equal values; otherwise it calls the partial OnXChanging
 * hook, raises PropertyChanging, stores the value, raises PropertyChanged and calls OnXChanged.
 * Child tables are EntitySet collections, wired in the constructor to attach and detach callbacks
 * that set each child's back-reference. Parent rows are EntityRef references whose setters keep
 * the foreign-key field and the parent's collection in step, and the raw foreign-key setters
 * refuse to change once their reference is loaded or assigned.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TerminalConfiguration")]
	public partial class TerminalConfiguration : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance is passed with every PropertyChanging event. Its property name is
		/// String.Empty, so a listener learns only that something on this object is about to
		/// change, not which property. Sharing it avoids a new allocation on each call, and the
		/// event is raised often: by every scalar setter, every reference setter and every attach
		/// or detach callback.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing field of the identity primary key. It holds 0 on a newly constructed object
		/// until an insert succeeds and the database-generated value is read back into it.
		/// </summary>
		private int _ID;
		
		/// <summary>
		/// A plain NOT NULL integer column that the database does not generate, so callers set it
		/// themselves. Nothing in this class checks it against other rows.
		/// </summary>
		private int _Code;
		
		/// <summary>
		/// Starts as null on a new object, although its column is NOT NULL, so a null here cannot
		/// be stored when the row is submitted.
		/// </summary>
		private string _Designation;
		
		private bool _IsActive;
		
		private bool _POSAskForLoginAfterTransaction;
		
		/// <summary>
		/// Nullable because the DateTime column allows NULL. A value without HasValue becomes NULL
		/// in the row.
		/// </summary>
		private System.Nullable<System.DateTime> _WorkingDate;
		
		/// <summary>
		/// Foreign key behind the ServiceZone reference. Unlike the device keys it is a
		/// non-nullable int, so clearing the ServiceZone reference sets it to 0 rather than to
		/// null.
		/// </summary>
		private int _ServiceZoneID;
		
		/// <summary>
		/// Holds the rowversion the database produces for this row. LINQ to SQL compares it against
		/// the stored row to detect a conflicting write, and refreshes it after each insert and
		/// update.
		/// </summary>
		private System.Data.Linq.Binary _DBTimeStamp;
		
		/// <summary>
		/// A byte, matching the TinyInt column, so only 0 to 255 can be held. This class attaches
		/// no meaning to the numbers.
		/// </summary>
		private byte _PriceType;
		
		/// <summary>
		/// The first of five Bit NOT NULL retail flags declared together. All of them default to
		/// false on a new object.
		/// </summary>
		private bool _RetailAskForQuantity;
		
		private bool _RetailAskForUnitPrice;
		
		private bool _RetailAskForDiscounts;
		
		private bool _RetailAskForTaxesFees;
		
		private bool _RetailAskForTotalPrice;
		
		/// <summary>
		/// The pole display, cash drawer and scale keys are nullable ints, where null means no
		/// device row is linked. Each key is written both by its own property and, directly, by the
		/// matching reference setter.
		/// </summary>
		private System.Nullable<int> _PoleDisplayID;
		
		private System.Nullable<int> _CashDrawerID;
		
		private System.Nullable<int> _ScaleID;
		
		private bool _AskEntity0Data;
		
		/// <summary>
		/// SmallInt column, so values range from -32768 to 32767. No unit is applied anywhere in
		/// this class.
		/// </summary>
		private short _POSTimeToDisplayExchange;
		
		/// <summary>
		/// The printer name fields are nullable NVarChar(100) columns, so each holds at most 100
		/// characters or null.
		/// </summary>
		private string _PrinterRetailDocuments;
		
		private string _PrinterReports;
		
		private string _PrinterPOS;
		
		private string _PrinterSupplierDocuments;
		
		/// <summary>
		/// Byte column. A value cast down from a wider integer type wraps in an unchecked context:
		/// (byte)300 becomes 44.
		/// </summary>
		private byte _POSPrinterSkipLines;
		
		private byte _POSCashdrawerFundType;
		
		/// <summary>
		/// Decimal(18,6) allows 12 digits before the point and 6 after. For example, 150.25 is held
		/// in the column as 150.250000.
		/// </summary>
		private decimal _POSCashDrawerFundValue;
		
		private bool _POSCursonOn;
		
		/// <summary>
		/// Same Decimal(18,6) shape, so 999999999999.999999 is the largest positive value the
		/// column accepts.
		/// </summary>
		private decimal _POSTurnOverLimit;
		
		private short _DefaultZoomReports;
		
		private short _DefaultZoomRetailDocuments;
		
		private short _DefaultZoomPOSDocuments;
		
		private bool _OpenReportsMaximized;
		
		private byte _DefaultOptionAfterLogin;
		
		/// <summary>
		/// Nullable foreign key behind the VisualInterface reference.
		/// </summary>
		private System.Nullable<int> _VisualInterfaceID;
		
		/// <summary>
		/// Another Decimal(18,6) amount. The class never adds to it itself; it changes only through
		/// its property or when a row is loaded.
		/// </summary>
		private decimal _TurnoverTotal;
		
		/// <summary>
		/// Pole display connection settings follow: a NOT NULL connection type byte, an address,
		/// and serial port parameters that are all nullable. Nothing here checks that these values
		/// agree with each other.
		/// </summary>
		private byte _PoleDisplayConnectionType;
		
		private string _PoleDisplayAddress;
		
		private string _PoleDisplaySerialPortName;
		
		private System.Nullable<int> _PoleDisplaySerialPortBaudRate;
		
		private System.Nullable<byte> _PoleDisplaySerialPortParity;
		
		private System.Nullable<int> _PoleDisplaySerialPortDataBits;
		
		private System.Nullable<byte> _PoleDisplaySerialPortStopBits;
		
		/// <summary>
		/// The pole display message texts are NVarChar(20) columns, so each holds at most 20
		/// characters.
		/// </summary>
		private string _PoleDisplayMessageClosedLine1;
		
		private string _PoleDisplayMessageClosedLine2;
		
		private string _PoleDisplayMessageNextCustomerLine1;
		
		private string _PoleDisplayMessageNextCustomerLine2;
		
		private string _PoleDisplayMessageItems;
		
		private string _PoleDisplayMessageTotal;
		
		/// <summary>
		/// Cash drawer connection settings follow, in the same shape as the pole display block: a
		/// NOT NULL type byte, then nullable address and serial fields.
		/// </summary>
		private byte _CashDrawerConnectionType;
		
		private string _CashDrawerAddress;
		
		private string _CashDrawerSerialPortName;
		
		private System.Nullable<int> _CashDrawerSerialPortBaudRate;
		
		private System.Nullable<byte> _CashDrawerSerialPortParity;
		
		private System.Nullable<int> _CashDrawerSerialPortDataBits;
		
		private System.Nullable<byte> _CashDrawerSerialPortStopBits;
		
		/// <summary>
		/// Scale connection settings follow, in the same shape again.
		/// </summary>
		private byte _ScaleConnectionType;
		
		private string _ScaleAddress;
		
		private string _ScaleSerialPortName;
		
		private System.Nullable<int> _ScaleSerialPortBaudRate;
		
		private System.Nullable<byte> _ScaleSerialPortParity;
		
		private System.Nullable<int> _ScaleSerialPortDataBits;
		
		private System.Nullable<byte> _ScaleSerialPortStopBits;
		
		/// <summary>
		/// POS printer connection type. Its counterpart in the redirected group is nullable while
		/// this one is NOT NULL.
		/// </summary>
		private byte _PrinterPOSConnectionType;
		
		private string _PrinterPOSAddress;
		
		/// <summary>
		/// The report count fields are Int NOT NULL columns that start at 0 on a new object and are
		/// only stored, never incremented, here.
		/// </summary>
		private int _ReportCountPOSArticles;
		
		private int _ReportCountPOSFamilies;
		
		private int _ReportCountPOSTotalsByDay;
		
		private int _ReportCountPOSTerminalCashFlow;
		
		private byte _EndOfDayType;
		
		private bool _POSPrintInRawMode;
		
		private string _POSPrinterPaperCutSequence;
		
		private int _POSReportTemplateWidth;
		
		/// <summary>
		/// Label printer settings follow. Its bar code type and connection type bytes are NOT NULL,
		/// while the text fields are nullable.
		/// </summary>
		private string _PrinterLabels;
		
		private string _PrinterLabelsAddress;
		
		private byte _PrinterLabelsBarCodeType;
		
		private byte _PrinterLabelsConnectionType;
		
		private string _PrinterLabelsDefaultTemplate;
		
		private byte _PrinterPOSProcessedBy;
		
		private int _ReportCountPOSTotalsByHours;
		
		private int _ReportCountPOSTotalsByPaymentTypes;
		
		/// <summary>
		/// Nullable foreign key behind the PrinterDriver reference, which is tracked by
		/// _PrinterDriver.
		/// </summary>
		private System.Nullable<int> _PrinterDriverID;
		
		private int _ReportCountPOSUserAccounts;
		
		private byte _PoleDisplayMessageArticleValueType;
		
		/// <summary>
		/// Cash payment device settings follow: model, connection and end-of-day type bytes, an
		/// address, a Decimal(18,6) fund value and a flag.
		/// </summary>
		private byte _CashPaymentManagementSystemModelType;
		
		private byte _CashPaymentManagementSystemConnectionType;
		
		private string _CashPaymentManagementSystemAddress;
		
		private byte _CashPaymentManagementSystemEndOfDayType;
		
		private decimal _CashPaymentManagementSystemFundValue;
		
		private bool _CashPaymentManagementSystemCashlogyConnectorScreens;
		
		/// <summary>
		/// Card payment terminal settings: two NOT NULL type bytes and a nullable address.
		/// </summary>
		private byte _CardPaymentTerminalModelType;
		
		private byte _CardPaymentTerminalConnectionType;
		
		private string _CardPaymentTerminalAddress;

		/// <summary>
		/// Starts the redirected POS printer group, where every field is nullable. This driver key
		/// is a second foreign key to PrinterDriver, tracked by _PrinterDriver1 and not by
		/// _PrinterDriver.
		/// </summary>
		private System.Nullable<int> _RedirectedPrinterDriverID;
		
		private System.Nullable<byte> _RedirectedPrinterPOSConnectionType;
		
		private System.Nullable<byte> _RedirectedPrinterPOSProcessedBy;
		
		private string _RedirectedPrinterPOSAddress;
		
		private string _RedirectedPrinterPOS;
		
		/// <summary>
		/// Nullable&lt;bool&gt; gives three states, null, false and true, matching a Bit column
		/// that allows NULL.
		/// </summary>
		private System.Nullable<bool> _RedirectedPOSPrintInRawMode;
		
		private System.Nullable<byte> _RedirectedPOSPrinterSkipLines;
		
		private string _RedirectedPOSPrinterPaperCutSequence;
		
		/// <summary>
		/// One child collection per table whose rows point back at this terminal. Each collection
		/// is created in the constructor together with its attach and detach callbacks.
		/// </summary>
		private EntitySet<AccountingExportLog> _AccountingExportLogs;
		
		private EntitySet<DocumentDetailHistory> _DocumentDetailHistories;
		
		private EntitySet<DocumentHeader> _DocumentHeaders;
		
		private EntitySet<DocumentNumbering> _DocumentNumberings;
		
		private EntitySet<EmailLog> _EmailLogs;
		
		private EntitySet<InventoryExportLog> _InventoryExportLogs;
		
		private EntitySet<Notification> _Notifications;
		
		private EntitySet<ReportHistory> _ReportHistories;
		
		private EntitySet<SAFTExportLog> _SAFTExportLogs;
		
		private EntitySet<SEPAExportLog> _SEPAExportLogs;
		
		private EntitySet<StoreTerminalConfiguration> _StoreTerminalConfigurations;
		
		/// <summary>
		/// _TableRelations and _TableRelations1 both hold TableRelation rows, but they match
		/// different columns on the child: CreateTerminalConfigurationID for the first and
		/// StatusTerminalConfigurationID for the second.
		/// </summary>
		private EntitySet<TableRelation> _TableRelations;
		
		private EntitySet<TableRelation> _TableRelations1;
		
		private EntitySet<TerminalCashFlow> _TerminalCashFlows;
		
		private EntitySet<TerminalConfigurationDocumentType> _TerminalConfigurationDocumentTypes;
		
		private EntitySet<UserAccountAccessLog> _UserAccountAccessLogs;
		
		/// <summary>
		/// References to parent rows. The ID setters and the reference setters both test
		/// HasLoadedOrAssignedValue on these fields.
		/// </summary>
		private EntityRef<CashDrawer> _CashDrawer;
		
		private EntityRef<PoleDisplay> _PoleDisplay;
		
		private EntityRef<Scale> _Scale;
		
		private EntityRef<ServiceZone> _ServiceZone;
		
		/// <summary>
		/// Two references to the same parent type. _PrinterDriver follows PrinterDriverID and
		/// _PrinterDriver1 follows RedirectedPrinterDriverID, so mixing them up would tie one key
		/// to the other's reference.
		/// </summary>
		private EntityRef<PrinterDriver> _PrinterDriver;
		
		private EntityRef<PrinterDriver> _PrinterDriver1;
		
		private EntityRef<VisualInterface> _VisualInterface;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Called as the last step of the constructor, after every collection and reference is set up,
    /// so an implementation can already use them. A partial method with no implementing declaration
    /// is treated as absent, and its calls are not evaluated.
    /// </summary>
    partial void OnCreated();
    /// <summary>
    /// Each column mapping names a Storage field, so LINQ to SQL writes the private fields directly
    /// when it loads rows or syncs generated values. These hooks and the change events therefore
    /// fire only for assignments made through the properties.
    /// </summary>
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnCodeChanging(int value);
    partial void OnCodeChanged();
    partial void OnDesignationChanging(string value);
    partial void OnDesignationChanged();
    partial void OnIsActiveChanging(bool value);
    partial void OnIsActiveChanged();
    partial void OnPOSAskForLoginAfterTransactionChanging(bool value);
    partial void OnPOSAskForLoginAfterTransactionChanged();
    /// <summary>
    /// Receives the incoming nullable date, which may be null, while _WorkingDate still holds the
    /// old value.
    /// </summary>
    partial void OnWorkingDateChanging(System.Nullable<System.DateTime> value);
    partial void OnWorkingDateChanged();
    /// <summary>
    /// Runs only after the setter has confirmed that ServiceZone is neither loaded nor assigned.
    /// When the ServiceZone reference setter writes the key directly, this hook is skipped.
    /// </summary>
    partial void OnServiceZoneIDChanging(int value);
    partial void OnServiceZoneIDChanged();
    /// <summary>
    /// Because the rowversion is refreshed through its storage field, these hooks run only when
    /// code assigns DBTimeStamp through the property.
    /// </summary>
    partial void OnDBTimeStampChanging(System.Data.Linq.Binary value);
    partial void OnDBTimeStampChanged();
    partial void OnPriceTypeChanging(byte value);
    partial void OnPriceTypeChanged();
    partial void OnRetailAskForQuantityChanging(bool value);
    partial void OnRetailAskForQuantityChanged();
    partial void OnRetailAskForUnitPriceChanging(bool value);
    partial void OnRetailAskForUnitPriceChanged();
    partial void OnRetailAskForDiscountsChanging(bool value);
    partial void OnRetailAskForDiscountsChanged();
    partial void OnRetailAskForTaxesFeesChanging(bool value);
    partial void OnRetailAskForTaxesFeesChanged();
    partial void OnRetailAskForTotalPriceChanging(bool value);
    partial void OnRetailAskForTotalPriceChanged();
    /// <summary>
    /// The three device key hooks are skipped when a key changes through its reference setter,
    /// which writes the field directly.
    /// </summary>
    partial void OnPoleDisplayIDChanging(System.Nullable<int> value);
    partial void OnPoleDisplayIDChanged();
    partial void OnCashDrawerIDChanging(System.Nullable<int> value);
    partial void OnCashDrawerIDChanged();
    partial void OnScaleIDChanging(System.Nullable<int> value);
    partial void OnScaleIDChanged();
    partial void OnAskEntity0DataChanging(bool value);
    partial void OnAskEntity0DataChanged();
    partial void OnPOSTimeToDisplayExchangeChanging(short value);
    partial void OnPOSTimeToDisplayExchangeChanged();
    partial void OnPrinterRetailDocumentsChanging(string value);
    partial void OnPrinterRetailDocumentsChanged();
    partial void OnPrinterReportsChanging(string value);
    partial void OnPrinterReportsChanged();
    partial void OnPrinterPOSChanging(string value);
    partial void OnPrinterPOSChanged();
    partial void OnPrinterSupplierDocumentsChanging(string value);
    partial void OnPrinterSupplierDocumentsChanged();
    partial void OnPOSPrinterSkipLinesChanging(byte value);
    partial void OnPOSPrinterSkipLinesChanged();
    partial void OnPOSCashdrawerFundTypeChanging(byte value);
    partial void OnPOSCashdrawerFundTypeChanged();
    partial void OnPOSCashDrawerFundValueChanging(decimal value);
    partial void OnPOSCashDrawerFundValueChanged();
    partial void OnPOSCursonOnChanging(bool value);
    partial void OnPOSCursonOnChanged();
    partial void OnPOSTurnOverLimitChanging(decimal value);
    partial void OnPOSTurnOverLimitChanged();
    partial void OnDefaultZoomReportsChanging(short value);
    partial void OnDefaultZoomReportsChanged();
    partial void OnDefaultZoomRetailDocumentsChanging(short value);
    partial void OnDefaultZoomRetailDocumentsChanged();
    partial void OnDefaultZoomPOSDocumentsChanging(short value);
    partial void OnDefaultZoomPOSDocumentsChanged();
    partial void OnOpenReportsMaximizedChanging(bool value);
    partial void OnOpenReportsMaximizedChanged();
    partial void OnDefaultOptionAfterLoginChanging(byte value);
    partial void OnDefaultOptionAfterLoginChanged();
    /// <summary>
    /// Like the other key hooks, this one runs only when VisualInterfaceID is set directly and no
    /// VisualInterface is loaded or assigned.
    /// </summary>
    partial void OnVisualInterfaceIDChanging(System.Nullable<int> value);
    partial void OnVisualInterfaceIDChanged();
    partial void OnTurnoverTotalChanging(decimal value);
    partial void OnTurnoverTotalChanged();
    partial void OnPoleDisplayConnectionTypeChanging(byte value);
    partial void OnPoleDisplayConnectionTypeChanged();
    partial void OnPoleDisplayAddressChanging(string value);
    partial void OnPoleDisplayAddressChanged();
    partial void OnPoleDisplaySerialPortNameChanging(string value);
    partial void OnPoleDisplaySerialPortNameChanged();
    partial void OnPoleDisplaySerialPortBaudRateChanging(System.Nullable<int> value);
    partial void OnPoleDisplaySerialPortBaudRateChanged();
    partial void OnPoleDisplaySerialPortParityChanging(System.Nullable<byte> value);
    partial void OnPoleDisplaySerialPortParityChanged();
    partial void OnPoleDisplaySerialPortDataBitsChanging(System.Nullable<int> value);
    partial void OnPoleDisplaySerialPortDataBitsChanged();
    partial void OnPoleDisplaySerialPortStopBitsChanging(System.Nullable<byte> value);
    partial void OnPoleDisplaySerialPortStopBitsChanged();
    partial void OnPoleDisplayMessageClosedLine1Changing(string value);
    partial void OnPoleDisplayMessageClosedLine1Changed();
    partial void OnPoleDisplayMessageClosedLine2Changing(string value);
    partial void OnPoleDisplayMessageClosedLine2Changed();
    partial void OnPoleDisplayMessageNextCustomerLine1Changing(string value);
    partial void OnPoleDisplayMessageNextCustomerLine1Changed();
    partial void OnPoleDisplayMessageNextCustomerLine2Changing(string value);
    partial void OnPoleDisplayMessageNextCustomerLine2Changed();
    partial void OnPoleDisplayMessageItemsChanging(string value);
    partial void OnPoleDisplayMessageItemsChanged();
    partial void OnPoleDisplayMessageTotalChanging(string value);
    partial void OnPoleDisplayMessageTotalChanged();
    partial void OnCashDrawerConnectionTypeChanging(byte value);
    partial void OnCashDrawerConnectionTypeChanged();
    partial void OnCashDrawerAddressChanging(string value);
    partial void OnCashDrawerAddressChanged();
    partial void OnCashDrawerSerialPortNameChanging(string value);
    partial void OnCashDrawerSerialPortNameChanged();
    partial void OnCashDrawerSerialPortBaudRateChanging(System.Nullable<int> value);
    partial void OnCashDrawerSerialPortBaudRateChanged();
    partial void OnCashDrawerSerialPortParityChanging(System.Nullable<byte> value);
    partial void OnCashDrawerSerialPortParityChanged();
    partial void OnCashDrawerSerialPortDataBitsChanging(System.Nullable<int> value);
    partial void OnCashDrawerSerialPortDataBitsChanged();
    partial void OnCashDrawerSerialPortStopBitsChanging(System.Nullable<byte> value);
    partial void OnCashDrawerSerialPortStopBitsChanged();
    partial void OnScaleConnectionTypeChanging(byte value);
    partial void OnScaleConnectionTypeChanged();
    partial void OnScaleAddressChanging(string value);
    partial void OnScaleAddressChanged();
    partial void OnScaleSerialPortNameChanging(string value);
    partial void OnScaleSerialPortNameChanged();
    partial void OnScaleSerialPortBaudRateChanging(System.Nullable<int> value);
    partial void OnScaleSerialPortBaudRateChanged();
    partial void OnScaleSerialPortParityChanging(System.Nullable<byte> value);
    partial void OnScaleSerialPortParityChanged();
    partial void OnScaleSerialPortDataBitsChanging(System.Nullable<int> value);
    partial void OnScaleSerialPortDataBitsChanged();
    partial void OnScaleSerialPortStopBitsChanging(System.Nullable<byte> value);
    partial void OnScaleSerialPortStopBitsChanged();
    partial void OnPrinterPOSConnectionTypeChanging(byte value);
    partial void OnPrinterPOSConnectionTypeChanged();
    partial void OnPrinterPOSAddressChanging(string value);
    partial void OnPrinterPOSAddressChanged();
    partial void OnReportCountPOSArticlesChanging(int value);
    partial void OnReportCountPOSArticlesChanged();
    partial void OnReportCountPOSFamiliesChanging(int value);
    partial void OnReportCountPOSFamiliesChanged();
    partial void OnReportCountPOSTotalsByDayChanging(int value);
    partial void OnReportCountPOSTotalsByDayChanged();
    partial void OnReportCountPOSTerminalCashFlowChanging(int value);
    partial void OnReportCountPOSTerminalCashFlowChanged();
    partial void OnEndOfDayTypeChanging(byte value);
    partial void OnEndOfDayTypeChanged();
    partial void OnPOSPrintInRawModeChanging(bool value);
    partial void OnPOSPrintInRawModeChanged();
    partial void OnPOSPrinterPaperCutSequenceChanging(string value);
    partial void OnPOSPrinterPaperCutSequenceChanged();
    partial void OnPOSReportTemplateWidthChanging(int value);
    partial void OnPOSReportTemplateWidthChanged();
    partial void OnPrinterLabelsChanging(string value);
    partial void OnPrinterLabelsChanged();
    partial void OnPrinterLabelsAddressChanging(string value);
    partial void OnPrinterLabelsAddressChanged();
    partial void OnPrinterLabelsBarCodeTypeChanging(byte value);
    partial void OnPrinterLabelsBarCodeTypeChanged();
    partial void OnPrinterLabelsConnectionTypeChanging(byte value);
    partial void OnPrinterLabelsConnectionTypeChanged();
    partial void OnPrinterLabelsDefaultTemplateChanging(string value);
    partial void OnPrinterLabelsDefaultTemplateChanged();
    partial void OnPrinterPOSProcessedByChanging(byte value);
    partial void OnPrinterPOSProcessedByChanged();
    partial void OnReportCountPOSTotalsByHoursChanging(int value);
    partial void OnReportCountPOSTotalsByHoursChanged();
    partial void OnReportCountPOSTotalsByPaymentTypesChanging(int value);
    partial void OnReportCountPOSTotalsByPaymentTypesChanged();
    /// <summary>
    /// Runs only when PrinterDriverID is set directly. Assigning the PrinterDriver reference
    /// updates the key without calling it.
    /// </summary>
    partial void OnPrinterDriverIDChanging(System.Nullable<int> value);
    partial void OnPrinterDriverIDChanged();
    partial void OnReportCountPOSUserAccountsChanging(int value);
    partial void OnReportCountPOSUserAccountsChanged();
    partial void OnPoleDisplayMessageArticleValueTypeChanging(byte value);
    partial void OnPoleDisplayMessageArticleValueTypeChanged();
    partial void OnCashPaymentManagementSystemModelTypeChanging(byte value);
    partial void OnCashPaymentManagementSystemModelTypeChanged();
    partial void OnCashPaymentManagementSystemConnectionTypeChanging(byte value);
    partial void OnCashPaymentManagementSystemConnectionTypeChanged();
    partial void OnCashPaymentManagementSystemAddressChanging(string value);
    partial void OnCashPaymentManagementSystemAddressChanged();
    partial void OnCashPaymentManagementSystemEndOfDayTypeChanging(byte value);
    partial void OnCashPaymentManagementSystemEndOfDayTypeChanged();
    partial void OnCashPaymentManagementSystemFundValueChanging(decimal value);
    partial void OnCashPaymentManagementSystemFundValueChanged();
    partial void OnCashPaymentManagementSystemCashlogyConnectorScreensChanging(bool value);
    partial void OnCashPaymentManagementSystemCashlogyConnectorScreensChanged();
    partial void OnCardPaymentTerminalModelTypeChanging(byte value);
    partial void OnCardPaymentTerminalModelTypeChanged();
    partial void OnCardPaymentTerminalConnectionTypeChanging(byte value);
    partial void OnCardPaymentTerminalConnectionTypeChanged();
    partial void OnCardPaymentTerminalAddressChanging(string value);
    partial void OnCardPaymentTerminalAddressChanged();
    /// <summary>
    /// Runs only when RedirectedPrinterDriverID is set directly. Assigning PrinterDriver1 updates
    /// the key without calling it.
    /// </summary>
    partial void OnRedirectedPrinterDriverIDChanging(System.Nullable<int> value);
    partial void OnRedirectedPrinterDriverIDChanged();
    partial void OnRedirectedPrinterPOSConnectionTypeChanging(System.Nullable<byte> value);
    partial void OnRedirectedPrinterPOSConnectionTypeChanged();
    partial void OnRedirectedPrinterPOSProcessedByChanging(System.Nullable<byte> value);
    partial void OnRedirectedPrinterPOSProcessedByChanged();
    partial void OnRedirectedPrinterPOSAddressChanging(string value);
    partial void OnRedirectedPrinterPOSAddressChanged();
    partial void OnRedirectedPrinterPOSChanging(string value);
    partial void OnRedirectedPrinterPOSChanged();
    partial void OnRedirectedPOSPrintInRawModeChanging(System.Nullable<bool> value);
    partial void OnRedirectedPOSPrintInRawModeChanged();
    partial void OnRedirectedPOSPrinterSkipLinesChanging(System.Nullable<byte> value);
    partial void OnRedirectedPOSPrinterSkipLinesChanged();
    partial void OnRedirectedPOSPrinterPaperCutSequenceChanging(string value);
    partial void OnRedirectedPOSPrinterPaperCutSequenceChanged();
    #endregion
		
		/// <summary>
		/// Creates a detached entity. Every collection is empty and wired to its callbacks, every
		/// reference is unassigned, and every scalar field is at its type default: 0, false or
		/// null.
		/// </summary>
		public TerminalConfiguration()
		{
			// Passing the two callbacks is what makes adding a log to AccountingExportLogs also
			// set that log's TerminalConfiguration to this object. Without them only the
			// collection itself would change.
			this._AccountingExportLogs = new EntitySet<AccountingExportLog>(new Action<AccountingExportLog>(this.attach_AccountingExportLogs), new Action<AccountingExportLog>(this.detach_AccountingExportLogs));
			this._DocumentDetailHistories = new EntitySet<DocumentDetailHistory>(new Action<DocumentDetailHistory>(this.attach_DocumentDetailHistories), new Action<DocumentDetailHistory>(this.detach_DocumentDetailHistories));
			this._DocumentHeaders = new EntitySet<DocumentHeader>(new Action<DocumentHeader>(this.attach_DocumentHeaders), new Action<DocumentHeader>(this.detach_DocumentHeaders));
			this._DocumentNumberings = new EntitySet<DocumentNumbering>(new Action<DocumentNumbering>(this.attach_DocumentNumberings), new Action<DocumentNumbering>(this.detach_DocumentNumberings));
			this._EmailLogs = new EntitySet<EmailLog>(new Action<EmailLog>(this.attach_EmailLogs), new Action<EmailLog>(this.detach_EmailLogs));
			this._InventoryExportLogs = new EntitySet<InventoryExportLog>(new Action<InventoryExportLog>(this.attach_InventoryExportLogs), new Action<InventoryExportLog>(this.detach_InventoryExportLogs));
			this._Notifications = new EntitySet<Notification>(new Action<Notification>(this.attach_Notifications), new Action<Notification>(this.detach_Notifications));
			this._ReportHistories = new EntitySet<ReportHistory>(new Action<ReportHistory>(this.attach_ReportHistories), new Action<ReportHistory>(this.detach_ReportHistories));
			this._SAFTExportLogs = new EntitySet<SAFTExportLog>(new Action<SAFTExportLog>(this.attach_SAFTExportLogs), new Action<SAFTExportLog>(this.detach_SAFTExportLogs));
			this._SEPAExportLogs = new EntitySet<SEPAExportLog>(new Action<SEPAExportLog>(this.attach_SEPAExportLogs), new Action<SEPAExportLog>(this.detach_SEPAExportLogs));
			this._StoreTerminalConfigurations = new EntitySet<StoreTerminalConfiguration>(new Action<StoreTerminalConfiguration>(this.attach_StoreTerminalConfigurations), new Action<StoreTerminalConfiguration>(this.detach_StoreTerminalConfigurations));
			// Both TableRelation sets get their own callback pair. The second pair sets the
			// child's TerminalConfiguration1 rather than TerminalConfiguration, so the two links
			// stay separate.
			this._TableRelations = new EntitySet<TableRelation>(new Action<TableRelation>(this.attach_TableRelations), new Action<TableRelation>(this.detach_TableRelations));
			this._TableRelations1 = new EntitySet<TableRelation>(new Action<TableRelation>(this.attach_TableRelations1), new Action<TableRelation>(this.detach_TableRelations1));
			this._TerminalCashFlows = new EntitySet<TerminalCashFlow>(new Action<TerminalCashFlow>(this.attach_TerminalCashFlows), new Action<TerminalCashFlow>(this.detach_TerminalCashFlows));
			this._TerminalConfigurationDocumentTypes = new EntitySet<TerminalConfigurationDocumentType>(new Action<TerminalConfigurationDocumentType>(this.attach_TerminalConfigurationDocumentTypes), new Action<TerminalConfigurationDocumentType>(this.detach_TerminalConfigurationDocumentTypes));
			this._UserAccountAccessLogs = new EntitySet<UserAccountAccessLog>(new Action<UserAccountAccessLog>(this.attach_UserAccountAccessLogs), new Action<UserAccountAccessLog>(this.detach_UserAccountAccessLogs));
			// These default values give each EntityRef no source and no value, so
			// HasLoadedOrAssignedValue starts false. The matching ID properties can be set freely
			// until a reference is assigned or loaded.
			this._CashDrawer = default(EntityRef<CashDrawer>);
			this._PoleDisplay = default(EntityRef<PoleDisplay>);
			this._Scale = default(EntityRef<Scale>);
			this._ServiceZone = default(EntityRef<ServiceZone>);
			// Two separate reference fields for the same parent type, one for the regular printer
			// driver key and one for the redirected key.
			this._PrinterDriver = default(EntityRef<PrinterDriver>);
			this._PrinterDriver1 = default(EntityRef<PrinterDriver>);
			this._VisualInterface = default(EntityRef<VisualInterface>);
			// Called last, so the OnCreated hook sees a fully wired object.
			OnCreated();
		}
		
		/// <summary>
		/// IsDbGenerated means the value is not sent on insert, and AutoSync.OnInsert copies the
		/// new identity back into _ID afterwards. UpdateCheck.Never keeps the column out of
		/// conflict checks.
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
				// This guard makes repeat assignments of the same value silent: no hooks run, no
				// events fire and no change is recorded.
				if ((this._ID != value))
				{
					// The changing hook runs while the old value is still in the field. If it
					// throws, nothing after it runs, so the field, the events and the change
					// tracker are left untouched.
					this.OnIDChanging(value);
					// Raised before the write so that a DataContext tracking this object can copy
					// the original values while they are still the old ones.
					this.SendPropertyChanging();
					this._ID = value;
					// Raised after the write and carrying the property name, unlike
					// PropertyChanging, so listeners that read the property get the new value.
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never, present on every column here, leaves the column out of the update's
		/// WHERE clause, so conflict detection relies on the DBTimeStamp version column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.OnCodeChanging(value);
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
					this.OnCodeChanged();
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false records that the column rejects NULL, and NVarChar(35) allows at most 35
		/// characters.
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
				// String != compares contents ordinally. Assigning an equal but separate string
				// instance counts as no change, while null and the empty string count as
				// different.
				if ((this._Designation != value))
				{
					this.OnDesignationChanging(value);
					this.SendPropertyChanging();
					this._Designation = value;
					this.SendPropertyChanged("Designation");
					this.OnDesignationChanged();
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
				// Bit NOT NULL flag. Only a real flip from false to true, or back, runs the body.
				if ((this._IsActive != value))
				{
					this.OnIsActiveChanging(value);
					this.SendPropertyChanging();
					this._IsActive = value;
					this.SendPropertyChanged("IsActive");
					this.OnIsActiveChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSAskForLoginAfterTransaction", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool POSAskForLoginAfterTransaction
		{
			get
			{
				return this._POSAskForLoginAfterTransaction;
			}
			set
			{
				if ((this._POSAskForLoginAfterTransaction != value))
				{
					this.OnPOSAskForLoginAfterTransactionChanging(value);
					this.SendPropertyChanging();
					this._POSAskForLoginAfterTransaction = value;
					this.SendPropertyChanged("POSAskForLoginAfterTransaction");
					this.OnPOSAskForLoginAfterTransactionChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable DateTime column. No value is checked against any range here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkingDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> WorkingDate
		{
			get
			{
				return this._WorkingDate;
			}
			set
			{
				// The lifted != on Nullable<DateTime> treats null to null as no change and null to
				// any date as a change. Two dates compare by ticks only, so the same clock value
				// with a different Kind counts as equal.
				if ((this._WorkingDate != value))
				{
					this.OnWorkingDateChanging(value);
					this.SendPropertyChanging();
					this._WorkingDate = value;
					this.SendPropertyChanged("WorkingDate");
					this.OnWorkingDateChanged();
				}
			}
		}
		
		/// <summary>
		/// Non-nullable foreign key to ServiceZone, checked against the loaded or assigned
		/// reference before it can change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ServiceZoneID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int ServiceZoneID
		{
			get
			{
				return this._ServiceZoneID;
			}
			set
			{
				if ((this._ServiceZoneID != value))
				{
					// Once ServiceZone is loaded or assigned, changing the raw key would make the
					// key and the reference disagree, so the setter throws before any hook or
					// event runs. Example: with ServiceZone loaded and the key at 3, setting 3
					// does nothing because the equality check comes first, while setting 4 throws.
					// Change the ServiceZone property instead.
					if (this._ServiceZone.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnServiceZoneIDChanging(value);
					this.SendPropertyChanging();
					this._ServiceZoneID = value;
					this.SendPropertyChanged("ServiceZoneID");
					this.OnServiceZoneIDChanged();
				}
			}
		}
		
		/// <summary>
		/// A rowversion column flagged as both the version and database-generated. It is not sent
		/// on insert, it is compared during updates and deletes to detect a concurrent write, and
		/// AutoSync.Always copies the new value back after each insert or update.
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
				// Compares through the Binary type's equality operator, so a byte-for-byte equal
				// rowversion counts as no change.
				if ((this._DBTimeStamp != value))
				{
					this.OnDBTimeStampChanging(value);
					this.SendPropertyChanging();
					this._DBTimeStamp = value;
					this.SendPropertyChanged("DBTimeStamp");
					this.OnDBTimeStampChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt NOT NULL column held as a byte, so 0 to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriceType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte PriceType
		{
			get
			{
				return this._PriceType;
			}
			set
			{
				if ((this._PriceType != value))
				{
					this.OnPriceTypeChanging(value);
					this.SendPropertyChanging();
					this._PriceType = value;
					this.SendPropertyChanged("PriceType");
					this.OnPriceTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL column, false on a new object.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RetailAskForQuantity", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool RetailAskForQuantity
		{
			get
			{
				return this._RetailAskForQuantity;
			}
			set
			{
				if ((this._RetailAskForQuantity != value))
				{
					this.OnRetailAskForQuantityChanging(value);
					this.SendPropertyChanging();
					this._RetailAskForQuantity = value;
					this.SendPropertyChanged("RetailAskForQuantity");
					this.OnRetailAskForQuantityChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL, same pattern as the flag before it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RetailAskForUnitPrice", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool RetailAskForUnitPrice
		{
			get
			{
				return this._RetailAskForUnitPrice;
			}
			set
			{
				if ((this._RetailAskForUnitPrice != value))
				{
					this.OnRetailAskForUnitPriceChanging(value);
					this.SendPropertyChanging();
					this._RetailAskForUnitPrice = value;
					this.SendPropertyChanged("RetailAskForUnitPrice");
					this.OnRetailAskForUnitPriceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RetailAskForDiscounts", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool RetailAskForDiscounts
		{
			get
			{
				return this._RetailAskForDiscounts;
			}
			set
			{
				if ((this._RetailAskForDiscounts != value))
				{
					this.OnRetailAskForDiscountsChanging(value);
					this.SendPropertyChanging();
					this._RetailAskForDiscounts = value;
					this.SendPropertyChanged("RetailAskForDiscounts");
					this.OnRetailAskForDiscountsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RetailAskForTaxesFees", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool RetailAskForTaxesFees
		{
			get
			{
				return this._RetailAskForTaxesFees;
			}
			set
			{
				if ((this._RetailAskForTaxesFees != value))
				{
					this.OnRetailAskForTaxesFeesChanging(value);
					this.SendPropertyChanging();
					this._RetailAskForTaxesFees = value;
					this.SendPropertyChanged("RetailAskForTaxesFees");
					this.OnRetailAskForTaxesFeesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RetailAskForTotalPrice", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool RetailAskForTotalPrice
		{
			get
			{
				return this._RetailAskForTotalPrice;
			}
			set
			{
				if ((this._RetailAskForTotalPrice != value))
				{
					this.OnRetailAskForTotalPriceChanging(value);
					this.SendPropertyChanging();
					this._RetailAskForTotalPrice = value;
					this.SendPropertyChanged("RetailAskForTotalPrice");
					this.OnRetailAskForTotalPriceChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable key to PoleDisplay. Example: on a row loaded with key 2 whose PoleDisplay has
		/// never been read, setting 5 works. Once PoleDisplay has been read, which loads it, or
		/// assigned, the same assignment throws.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PoleDisplayID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PoleDisplayID
		{
			get
			{
				return this._PoleDisplayID;
			}
			set
			{
				if ((this._PoleDisplayID != value))
				{
					// The check applies even when the new value is null. To unlink the device once
					// the reference holds a value, assign null to PoleDisplay instead.
					if (this._PoleDisplay.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnPoleDisplayIDChanging(value);
					this.SendPropertyChanging();
					this._PoleDisplayID = value;
					this.SendPropertyChanged("PoleDisplayID");
					this.OnPoleDisplayIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable key to CashDrawer. The lifted != treats null against 7 as a change and null
		/// against null as none.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashDrawerID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CashDrawerID
		{
			get
			{
				return this._CashDrawerID;
			}
			set
			{
				if ((this._CashDrawerID != value))
				{
					// Throws ForeignKeyReferenceAlreadyHasValueException once CashDrawer is loaded
					// or assigned. The CashDrawer setter then becomes the only way to move the
					// key.
					if (this._CashDrawer.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnCashDrawerIDChanging(value);
					this.SendPropertyChanging();
					this._CashDrawerID = value;
					this.SendPropertyChanged("CashDrawerID");
					this.OnCashDrawerIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable key to Scale, guarded the same way by the _Scale reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScaleID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ScaleID
		{
			get
			{
				return this._ScaleID;
			}
			set
			{
				if ((this._ScaleID != value))
				{
					if (this._Scale.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnScaleIDChanging(value);
					this.SendPropertyChanging();
					this._ScaleID = value;
					this.SendPropertyChanged("ScaleID");
					this.OnScaleIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag, false on a new object.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AskEntity0Data", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool AskEntity0Data
		{
			get
			{
				return this._AskEntity0Data;
			}
			set
			{
				if ((this._AskEntity0Data != value))
				{
					this.OnAskEntity0DataChanging(value);
					this.SendPropertyChanging();
					this._AskEntity0Data = value;
					this.SendPropertyChanged("AskEntity0Data");
					this.OnAskEntity0DataChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt NOT NULL, stored as a short.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSTimeToDisplayExchange", DbType="SmallInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public short POSTimeToDisplayExchange
		{
			get
			{
				return this._POSTimeToDisplayExchange;
			}
			set
			{
				if ((this._POSTimeToDisplayExchange != value))
				{
					this.OnPOSTimeToDisplayExchangeChanging(value);
					this.SendPropertyChanging();
					this._POSTimeToDisplayExchange = value;
					this.SendPropertyChanged("POSTimeToDisplayExchange");
					this.OnPOSTimeToDisplayExchangeChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(100) column. A null here is stored as NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrinterRetailDocuments", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string PrinterRetailDocuments
		{
			get
			{
				return this._PrinterRetailDocuments;
			}
			set
			{
				if ((this._PrinterRetailDocuments != value))
				{
					this.OnPrinterRetailDocumentsChanging(value);
					this.SendPropertyChanging();
					this._PrinterRetailDocuments = value;
					this.SendPropertyChanged("PrinterRetailDocuments");
					this.OnPrinterRetailDocumentsChanged();
				}
			}
		}
		
		/// <summary>
		/// Same nullable NVarChar(100) shape as the retail documents printer.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrinterReports", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string PrinterReports
		{
			get
			{
				return this._PrinterReports;
			}
			set
			{
				if ((this._PrinterReports != value))
				{
					this.OnPrinterReportsChanging(value);
					this.SendPropertyChanging();
					this._PrinterReports = value;
					this.SendPropertyChanged("PrinterReports");
					this.OnPrinterReportsChanged();
				}
			}
		}
		
		/// <summary>
		/// Printer name used alongside the POS printer connection settings. Its redirected
		/// counterpart is RedirectedPrinterPOS.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrinterPOS", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string PrinterPOS
		{
			get
			{
				return this._PrinterPOS;
			}
			set
			{
				if ((this._PrinterPOS != value))
				{
					this.OnPrinterPOSChanging(value);
					this.SendPropertyChanging();
					this._PrinterPOS = value;
					this.SendPropertyChanged("PrinterPOS");
					this.OnPrinterPOSChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(100) column for the supplier documents printer name.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrinterSupplierDocuments", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string PrinterSupplierDocuments
		{
			get
			{
				return this._PrinterSupplierDocuments;
			}
			set
			{
				if ((this._PrinterSupplierDocuments != value))
				{
					this.OnPrinterSupplierDocumentsChanging(value);
					this.SendPropertyChanging();
					this._PrinterSupplierDocuments = value;
					this.SendPropertyChanged("PrinterSupplierDocuments");
					this.OnPrinterSupplierDocumentsChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt NOT NULL. The redirected counterpart, RedirectedPOSPrinterSkipLines, is
		/// nullable.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSPrinterSkipLines", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte POSPrinterSkipLines
		{
			get
			{
				return this._POSPrinterSkipLines;
			}
			set
			{
				if ((this._POSPrinterSkipLines != value))
				{
					this.OnPOSPrinterSkipLinesChanging(value);
					this.SendPropertyChanging();
					this._POSPrinterSkipLines = value;
					this.SendPropertyChanged("POSPrinterSkipLines");
					this.OnPOSPrinterSkipLinesChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt NOT NULL type code paired with POSCashDrawerFundValue. The two are stored
		/// independently and not checked against each other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSCashdrawerFundType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte POSCashdrawerFundType
		{
			get
			{
				return this._POSCashdrawerFundType;
			}
			set
			{
				if ((this._POSCashdrawerFundType != value))
				{
					this.OnPOSCashdrawerFundTypeChanging(value);
					this.SendPropertyChanging();
					this._POSCashdrawerFundType = value;
					this.SendPropertyChanged("POSCashdrawerFundType");
					this.OnPOSCashdrawerFundTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,6) amount.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSCashDrawerFundValue", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal POSCashDrawerFundValue
		{
			get
			{
				return this._POSCashDrawerFundValue;
			}
			set
			{
				// The decimal != ignores scale, so changing 10.0 to 10.00 is no change: no events
				// fire and the field keeps its old scale.
				if ((this._POSCashDrawerFundValue != value))
				{
					this.OnPOSCashDrawerFundValueChanging(value);
					this.SendPropertyChanging();
					this._POSCashDrawerFundValue = value;
					this.SendPropertyChanged("POSCashDrawerFundValue");
					this.OnPOSCashDrawerFundValueChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag, used by its name as it stands.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSCursonOn", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool POSCursonOn
		{
			get
			{
				return this._POSCursonOn;
			}
			set
			{
				if ((this._POSCursonOn != value))
				{
					this.OnPOSCursonOnChanging(value);
					this.SendPropertyChanging();
					this._POSCursonOn = value;
					this.SendPropertyChanged("POSCursonOn");
					this.OnPOSCursonOnChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,6), so up to 12 integer digits: 123456789012.5 fits, while 1234567890123 does
		/// not.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSTurnOverLimit", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal POSTurnOverLimit
		{
			get
			{
				return this._POSTurnOverLimit;
			}
			set
			{
				if ((this._POSTurnOverLimit != value))
				{
					this.OnPOSTurnOverLimitChanging(value);
					this.SendPropertyChanging();
					this._POSTurnOverLimit = value;
					this.SendPropertyChanged("POSTurnOverLimit");
					this.OnPOSTurnOverLimitChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt NOT NULL zoom value for reports, stored as a short.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefaultZoomReports", DbType="SmallInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public short DefaultZoomReports
		{
			get
			{
				return this._DefaultZoomReports;
			}
			set
			{
				if ((this._DefaultZoomReports != value))
				{
					this.OnDefaultZoomReportsChanging(value);
					this.SendPropertyChanging();
					this._DefaultZoomReports = value;
					this.SendPropertyChanged("DefaultZoomReports");
					this.OnDefaultZoomReportsChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt NOT NULL zoom value for retail documents.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefaultZoomRetailDocuments", DbType="SmallInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public short DefaultZoomRetailDocuments
		{
			get
			{
				return this._DefaultZoomRetailDocuments;
			}
			set
			{
				if ((this._DefaultZoomRetailDocuments != value))
				{
					this.OnDefaultZoomRetailDocumentsChanging(value);
					this.SendPropertyChanging();
					this._DefaultZoomRetailDocuments = value;
					this.SendPropertyChanged("DefaultZoomRetailDocuments");
					this.OnDefaultZoomRetailDocumentsChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt NOT NULL zoom value for POS documents.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefaultZoomPOSDocuments", DbType="SmallInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public short DefaultZoomPOSDocuments
		{
			get
			{
				return this._DefaultZoomPOSDocuments;
			}
			set
			{
				if ((this._DefaultZoomPOSDocuments != value))
				{
					this.OnDefaultZoomPOSDocumentsChanging(value);
					this.SendPropertyChanging();
					this._DefaultZoomPOSDocuments = value;
					this.SendPropertyChanged("DefaultZoomPOSDocuments");
					this.OnDefaultZoomPOSDocumentsChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag, false on a new object.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OpenReportsMaximized", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool OpenReportsMaximized
		{
			get
			{
				return this._OpenReportsMaximized;
			}
			set
			{
				if ((this._OpenReportsMaximized != value))
				{
					this.OnOpenReportsMaximizedChanging(value);
					this.SendPropertyChanging();
					this._OpenReportsMaximized = value;
					this.SendPropertyChanged("OpenReportsMaximized");
					this.OnOpenReportsMaximizedChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt NOT NULL option code, with no meaning attached here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefaultOptionAfterLogin", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte DefaultOptionAfterLogin
		{
			get
			{
				return this._DefaultOptionAfterLogin;
			}
			set
			{
				if ((this._DefaultOptionAfterLogin != value))
				{
					this.OnDefaultOptionAfterLoginChanging(value);
					this.SendPropertyChanging();
					this._DefaultOptionAfterLogin = value;
					this.SendPropertyChanged("DefaultOptionAfterLogin");
					this.OnDefaultOptionAfterLoginChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable key to VisualInterface.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VisualInterfaceID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> VisualInterfaceID
		{
			get
			{
				return this._VisualInterfaceID;
			}
			set
			{
				if ((this._VisualInterfaceID != value))
				{
					// Throws once VisualInterface is loaded or assigned. Assigning the
					// VisualInterface property moves this key without tripping the check.
					if (this._VisualInterface.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnVisualInterfaceIDChanging(value);
					this.SendPropertyChanging();
					this._VisualInterfaceID = value;
					this.SendPropertyChanged("VisualInterfaceID");
					this.OnVisualInterfaceIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,6) total, subject to the same scale-blind decimal comparison in its setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TurnoverTotal", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal TurnoverTotal
		{
			get
			{
				return this._TurnoverTotal;
			}
			set
			{
				if ((this._TurnoverTotal != value))
				{
					this.OnTurnoverTotalChanging(value);
					this.SendPropertyChanging();
					this._TurnoverTotal = value;
					this.SendPropertyChanged("TurnoverTotal");
					this.OnTurnoverTotalChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL connection type byte for the pole display.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PoleDisplayConnectionType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte PoleDisplayConnectionType
		{
			get
			{
				return this._PoleDisplayConnectionType;
			}
			set
			{
				if ((this._PoleDisplayConnectionType != value))
				{
					this.OnPoleDisplayConnectionTypeChanging(value);
					this.SendPropertyChanging();
					this._PoleDisplayConnectionType = value;
					this.SendPropertyChanged("PoleDisplayConnectionType");
					this.OnPoleDisplayConnectionTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(100) address text for the pole display.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PoleDisplayAddress", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string PoleDisplayAddress
		{
			get
			{
				return this._PoleDisplayAddress;
			}
			set
			{
				if ((this._PoleDisplayAddress != value))
				{
					this.OnPoleDisplayAddressChanging(value);
					this.SendPropertyChanging();
					this._PoleDisplayAddress = value;
					this.SendPropertyChanged("PoleDisplayAddress");
					this.OnPoleDisplayAddressChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(10), so a serial port name longer than 10 characters does not fit the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PoleDisplaySerialPortName", DbType="NVarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string PoleDisplaySerialPortName
		{
			get
			{
				return this._PoleDisplaySerialPortName;
			}
			set
			{
				if ((this._PoleDisplaySerialPortName != value))
				{
					this.OnPoleDisplaySerialPortNameChanging(value);
					this.SendPropertyChanging();
					this._PoleDisplaySerialPortName = value;
					this.SendPropertyChanged("PoleDisplaySerialPortName");
					this.OnPoleDisplaySerialPortNameChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable int column. Null stands for an unset baud rate in the row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PoleDisplaySerialPortBaudRate", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PoleDisplaySerialPortBaudRate
		{
			get
			{
				return this._PoleDisplaySerialPortBaudRate;
			}
			set
			{
				if ((this._PoleDisplaySerialPortBaudRate != value))
				{
					this.OnPoleDisplaySerialPortBaudRateChanging(value);
					this.SendPropertyChanging();
					this._PoleDisplaySerialPortBaudRate = value;
					this.SendPropertyChanged("PoleDisplaySerialPortBaudRate");
					this.OnPoleDisplaySerialPortBaudRateChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable byte. The class does not convert it to any serial port type.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PoleDisplaySerialPortParity", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> PoleDisplaySerialPortParity
		{
			get
			{
				return this._PoleDisplaySerialPortParity;
			}
			set
			{
				if ((this._PoleDisplaySerialPortParity != value))
				{
					this.OnPoleDisplaySerialPortParityChanging(value);
					this.SendPropertyChanging();
					this._PoleDisplaySerialPortParity = value;
					this.SendPropertyChanged("PoleDisplaySerialPortParity");
					this.OnPoleDisplaySerialPortParityChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable int column for the data bits value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PoleDisplaySerialPortDataBits", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PoleDisplaySerialPortDataBits
		{
			get
			{
				return this._PoleDisplaySerialPortDataBits;
			}
			set
			{
				if ((this._PoleDisplaySerialPortDataBits != value))
				{
					this.OnPoleDisplaySerialPortDataBitsChanging(value);
					this.SendPropertyChanging();
					this._PoleDisplaySerialPortDataBits = value;
					this.SendPropertyChanged("PoleDisplaySerialPortDataBits");
					this.OnPoleDisplaySerialPortDataBitsChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable byte column for the stop bits value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PoleDisplaySerialPortStopBits", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> PoleDisplaySerialPortStopBits
		{
			get
			{
				return this._PoleDisplaySerialPortStopBits;
			}
			set
			{
				if ((this._PoleDisplaySerialPortStopBits != value))
				{
					this.OnPoleDisplaySerialPortStopBitsChanging(value);
					this.SendPropertyChanging();
					this._PoleDisplaySerialPortStopBits = value;
					this.SendPropertyChanged("PoleDisplaySerialPortStopBits");
					this.OnPoleDisplaySerialPortStopBitsChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(20) message text, the first of the six pole display message columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PoleDisplayMessageClosedLine1", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string PoleDisplayMessageClosedLine1
		{
			get
			{
				return this._PoleDisplayMessageClosedLine1;
			}
			set
			{
				if ((this._PoleDisplayMessageClosedLine1 != value))
				{
					this.OnPoleDisplayMessageClosedLine1Changing(value);
					this.SendPropertyChanging();
					this._PoleDisplayMessageClosedLine1 = value;
					this.SendPropertyChanged("PoleDisplayMessageClosedLine1");
					this.OnPoleDisplayMessageClosedLine1Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PoleDisplayMessageClosedLine2", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string PoleDisplayMessageClosedLine2
		{
			get
			{
				return this._PoleDisplayMessageClosedLine2;
			}
			set
			{
				if ((this._PoleDisplayMessageClosedLine2 != value))
				{
					this.OnPoleDisplayMessageClosedLine2Changing(value);
					this.SendPropertyChanging();
					this._PoleDisplayMessageClosedLine2 = value;
					this.SendPropertyChanged("PoleDisplayMessageClosedLine2");
					this.OnPoleDisplayMessageClosedLine2Changed();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(20), like the closed-state lines above it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PoleDisplayMessageNextCustomerLine1", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string PoleDisplayMessageNextCustomerLine1
		{
			get
			{
				return this._PoleDisplayMessageNextCustomerLine1;
			}
			set
			{
				if ((this._PoleDisplayMessageNextCustomerLine1 != value))
				{
					this.OnPoleDisplayMessageNextCustomerLine1Changing(value);
					this.SendPropertyChanging();
					this._PoleDisplayMessageNextCustomerLine1 = value;
					this.SendPropertyChanged("PoleDisplayMessageNextCustomerLine1");
					this.OnPoleDisplayMessageNextCustomerLine1Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PoleDisplayMessageNextCustomerLine2", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string PoleDisplayMessageNextCustomerLine2
		{
			get
			{
				return this._PoleDisplayMessageNextCustomerLine2;
			}
			set
			{
				if ((this._PoleDisplayMessageNextCustomerLine2 != value))
				{
					this.OnPoleDisplayMessageNextCustomerLine2Changing(value);
					this.SendPropertyChanging();
					this._PoleDisplayMessageNextCustomerLine2 = value;
					this.SendPropertyChanged("PoleDisplayMessageNextCustomerLine2");
					this.OnPoleDisplayMessageNextCustomerLine2Changed();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(20) text.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PoleDisplayMessageItems", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string PoleDisplayMessageItems
		{
			get
			{
				return this._PoleDisplayMessageItems;
			}
			set
			{
				if ((this._PoleDisplayMessageItems != value))
				{
					this.OnPoleDisplayMessageItemsChanging(value);
					this.SendPropertyChanging();
					this._PoleDisplayMessageItems = value;
					this.SendPropertyChanged("PoleDisplayMessageItems");
					this.OnPoleDisplayMessageItemsChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(20) text.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PoleDisplayMessageTotal", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string PoleDisplayMessageTotal
		{
			get
			{
				return this._PoleDisplayMessageTotal;
			}
			set
			{
				if ((this._PoleDisplayMessageTotal != value))
				{
					this.OnPoleDisplayMessageTotalChanging(value);
					this.SendPropertyChanging();
					this._PoleDisplayMessageTotal = value;
					this.SendPropertyChanged("PoleDisplayMessageTotal");
					this.OnPoleDisplayMessageTotalChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL connection type byte for the cash drawer.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashDrawerConnectionType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte CashDrawerConnectionType
		{
			get
			{
				return this._CashDrawerConnectionType;
			}
			set
			{
				if ((this._CashDrawerConnectionType != value))
				{
					this.OnCashDrawerConnectionTypeChanging(value);
					this.SendPropertyChanging();
					this._CashDrawerConnectionType = value;
					this.SendPropertyChanged("CashDrawerConnectionType");
					this.OnCashDrawerConnectionTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(100) address for the cash drawer.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashDrawerAddress", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string CashDrawerAddress
		{
			get
			{
				return this._CashDrawerAddress;
			}
			set
			{
				if ((this._CashDrawerAddress != value))
				{
					this.OnCashDrawerAddressChanging(value);
					this.SendPropertyChanging();
					this._CashDrawerAddress = value;
					this.SendPropertyChanged("CashDrawerAddress");
					this.OnCashDrawerAddressChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(10) port name, as in the pole display block.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashDrawerSerialPortName", DbType="NVarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string CashDrawerSerialPortName
		{
			get
			{
				return this._CashDrawerSerialPortName;
			}
			set
			{
				if ((this._CashDrawerSerialPortName != value))
				{
					this.OnCashDrawerSerialPortNameChanging(value);
					this.SendPropertyChanging();
					this._CashDrawerSerialPortName = value;
					this.SendPropertyChanged("CashDrawerSerialPortName");
					this.OnCashDrawerSerialPortNameChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable int baud rate for the cash drawer port.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashDrawerSerialPortBaudRate", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CashDrawerSerialPortBaudRate
		{
			get
			{
				return this._CashDrawerSerialPortBaudRate;
			}
			set
			{
				if ((this._CashDrawerSerialPortBaudRate != value))
				{
					this.OnCashDrawerSerialPortBaudRateChanging(value);
					this.SendPropertyChanging();
					this._CashDrawerSerialPortBaudRate = value;
					this.SendPropertyChanged("CashDrawerSerialPortBaudRate");
					this.OnCashDrawerSerialPortBaudRateChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable byte parity for the cash drawer port.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashDrawerSerialPortParity", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> CashDrawerSerialPortParity
		{
			get
			{
				return this._CashDrawerSerialPortParity;
			}
			set
			{
				if ((this._CashDrawerSerialPortParity != value))
				{
					this.OnCashDrawerSerialPortParityChanging(value);
					this.SendPropertyChanging();
					this._CashDrawerSerialPortParity = value;
					this.SendPropertyChanged("CashDrawerSerialPortParity");
					this.OnCashDrawerSerialPortParityChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable int data bits for the cash drawer port.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashDrawerSerialPortDataBits", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CashDrawerSerialPortDataBits
		{
			get
			{
				return this._CashDrawerSerialPortDataBits;
			}
			set
			{
				if ((this._CashDrawerSerialPortDataBits != value))
				{
					this.OnCashDrawerSerialPortDataBitsChanging(value);
					this.SendPropertyChanging();
					this._CashDrawerSerialPortDataBits = value;
					this.SendPropertyChanged("CashDrawerSerialPortDataBits");
					this.OnCashDrawerSerialPortDataBitsChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable byte stop bits for the cash drawer port.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashDrawerSerialPortStopBits", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> CashDrawerSerialPortStopBits
		{
			get
			{
				return this._CashDrawerSerialPortStopBits;
			}
			set
			{
				if ((this._CashDrawerSerialPortStopBits != value))
				{
					this.OnCashDrawerSerialPortStopBitsChanging(value);
					this.SendPropertyChanging();
					this._CashDrawerSerialPortStopBits = value;
					this.SendPropertyChanged("CashDrawerSerialPortStopBits");
					this.OnCashDrawerSerialPortStopBitsChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL connection type byte for the scale.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScaleConnectionType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte ScaleConnectionType
		{
			get
			{
				return this._ScaleConnectionType;
			}
			set
			{
				if ((this._ScaleConnectionType != value))
				{
					this.OnScaleConnectionTypeChanging(value);
					this.SendPropertyChanging();
					this._ScaleConnectionType = value;
					this.SendPropertyChanged("ScaleConnectionType");
					this.OnScaleConnectionTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(100) address for the scale.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScaleAddress", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string ScaleAddress
		{
			get
			{
				return this._ScaleAddress;
			}
			set
			{
				if ((this._ScaleAddress != value))
				{
					this.OnScaleAddressChanging(value);
					this.SendPropertyChanging();
					this._ScaleAddress = value;
					this.SendPropertyChanged("ScaleAddress");
					this.OnScaleAddressChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(10) port name for the scale.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScaleSerialPortName", DbType="NVarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string ScaleSerialPortName
		{
			get
			{
				return this._ScaleSerialPortName;
			}
			set
			{
				if ((this._ScaleSerialPortName != value))
				{
					this.OnScaleSerialPortNameChanging(value);
					this.SendPropertyChanging();
					this._ScaleSerialPortName = value;
					this.SendPropertyChanged("ScaleSerialPortName");
					this.OnScaleSerialPortNameChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable int baud rate for the scale port.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScaleSerialPortBaudRate", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ScaleSerialPortBaudRate
		{
			get
			{
				return this._ScaleSerialPortBaudRate;
			}
			set
			{
				if ((this._ScaleSerialPortBaudRate != value))
				{
					this.OnScaleSerialPortBaudRateChanging(value);
					this.SendPropertyChanging();
					this._ScaleSerialPortBaudRate = value;
					this.SendPropertyChanged("ScaleSerialPortBaudRate");
					this.OnScaleSerialPortBaudRateChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable byte parity for the scale port.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScaleSerialPortParity", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> ScaleSerialPortParity
		{
			get
			{
				return this._ScaleSerialPortParity;
			}
			set
			{
				if ((this._ScaleSerialPortParity != value))
				{
					this.OnScaleSerialPortParityChanging(value);
					this.SendPropertyChanging();
					this._ScaleSerialPortParity = value;
					this.SendPropertyChanged("ScaleSerialPortParity");
					this.OnScaleSerialPortParityChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable int data bits for the scale port.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScaleSerialPortDataBits", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ScaleSerialPortDataBits
		{
			get
			{
				return this._ScaleSerialPortDataBits;
			}
			set
			{
				if ((this._ScaleSerialPortDataBits != value))
				{
					this.OnScaleSerialPortDataBitsChanging(value);
					this.SendPropertyChanging();
					this._ScaleSerialPortDataBits = value;
					this.SendPropertyChanged("ScaleSerialPortDataBits");
					this.OnScaleSerialPortDataBitsChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable byte stop bits for the scale port.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScaleSerialPortStopBits", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> ScaleSerialPortStopBits
		{
			get
			{
				return this._ScaleSerialPortStopBits;
			}
			set
			{
				if ((this._ScaleSerialPortStopBits != value))
				{
					this.OnScaleSerialPortStopBitsChanging(value);
					this.SendPropertyChanging();
					this._ScaleSerialPortStopBits = value;
					this.SendPropertyChanged("ScaleSerialPortStopBits");
					this.OnScaleSerialPortStopBitsChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL byte, while RedirectedPrinterPOSConnectionType is its nullable counterpart.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrinterPOSConnectionType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte PrinterPOSConnectionType
		{
			get
			{
				return this._PrinterPOSConnectionType;
			}
			set
			{
				if ((this._PrinterPOSConnectionType != value))
				{
					this.OnPrinterPOSConnectionTypeChanging(value);
					this.SendPropertyChanging();
					this._PrinterPOSConnectionType = value;
					this.SendPropertyChanged("PrinterPOSConnectionType");
					this.OnPrinterPOSConnectionTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(100) address for the POS printer.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrinterPOSAddress", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string PrinterPOSAddress
		{
			get
			{
				return this._PrinterPOSAddress;
			}
			set
			{
				if ((this._PrinterPOSAddress != value))
				{
					this.OnPrinterPOSAddressChanging(value);
					this.SendPropertyChanging();
					this._PrinterPOSAddress = value;
					this.SendPropertyChanged("PrinterPOSAddress");
					this.OnPrinterPOSAddressChanged();
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL count, 0 on a new object.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReportCountPOSArticles", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int ReportCountPOSArticles
		{
			get
			{
				return this._ReportCountPOSArticles;
			}
			set
			{
				if ((this._ReportCountPOSArticles != value))
				{
					this.OnReportCountPOSArticlesChanging(value);
					this.SendPropertyChanging();
					this._ReportCountPOSArticles = value;
					this.SendPropertyChanged("ReportCountPOSArticles");
					this.OnReportCountPOSArticlesChanged();
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL count.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReportCountPOSFamilies", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int ReportCountPOSFamilies
		{
			get
			{
				return this._ReportCountPOSFamilies;
			}
			set
			{
				if ((this._ReportCountPOSFamilies != value))
				{
					this.OnReportCountPOSFamiliesChanging(value);
					this.SendPropertyChanging();
					this._ReportCountPOSFamilies = value;
					this.SendPropertyChanged("ReportCountPOSFamilies");
					this.OnReportCountPOSFamiliesChanged();
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL count.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReportCountPOSTotalsByDay", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int ReportCountPOSTotalsByDay
		{
			get
			{
				return this._ReportCountPOSTotalsByDay;
			}
			set
			{
				if ((this._ReportCountPOSTotalsByDay != value))
				{
					this.OnReportCountPOSTotalsByDayChanging(value);
					this.SendPropertyChanging();
					this._ReportCountPOSTotalsByDay = value;
					this.SendPropertyChanged("ReportCountPOSTotalsByDay");
					this.OnReportCountPOSTotalsByDayChanged();
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL count.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReportCountPOSTerminalCashFlow", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int ReportCountPOSTerminalCashFlow
		{
			get
			{
				return this._ReportCountPOSTerminalCashFlow;
			}
			set
			{
				if ((this._ReportCountPOSTerminalCashFlow != value))
				{
					this.OnReportCountPOSTerminalCashFlowChanging(value);
					this.SendPropertyChanging();
					this._ReportCountPOSTerminalCashFlow = value;
					this.SendPropertyChanged("ReportCountPOSTerminalCashFlow");
					this.OnReportCountPOSTerminalCashFlowChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt NOT NULL end-of-day type code. The cash payment device has its own separate
		/// end-of-day byte.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndOfDayType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte EndOfDayType
		{
			get
			{
				return this._EndOfDayType;
			}
			set
			{
				if ((this._EndOfDayType != value))
				{
					this.OnEndOfDayTypeChanging(value);
					this.SendPropertyChanging();
					this._EndOfDayType = value;
					this.SendPropertyChanged("EndOfDayType");
					this.OnEndOfDayTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL. RedirectedPOSPrintInRawMode is the nullable counterpart.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSPrintInRawMode", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool POSPrintInRawMode
		{
			get
			{
				return this._POSPrintInRawMode;
			}
			set
			{
				if ((this._POSPrintInRawMode != value))
				{
					this.OnPOSPrintInRawModeChanging(value);
					this.SendPropertyChanging();
					this._POSPrintInRawMode = value;
					this.SendPropertyChanged("POSPrintInRawMode");
					this.OnPOSPrintInRawModeChanged();
				}
			}
		}
		
		/// <summary>
		/// A VarChar, not NVarChar, column, so characters outside the column's code page are not
		/// kept. The redirected counterpart is NVarChar(100).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSPrinterPaperCutSequence", DbType="VarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string POSPrinterPaperCutSequence
		{
			get
			{
				return this._POSPrinterPaperCutSequence;
			}
			set
			{
				if ((this._POSPrinterPaperCutSequence != value))
				{
					this.OnPOSPrinterPaperCutSequenceChanging(value);
					this.SendPropertyChanging();
					this._POSPrinterPaperCutSequence = value;
					this.SendPropertyChanged("POSPrinterPaperCutSequence");
					this.OnPOSPrinterPaperCutSequenceChanged();
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL width value for the POS report template.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSReportTemplateWidth", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int POSReportTemplateWidth
		{
			get
			{
				return this._POSReportTemplateWidth;
			}
			set
			{
				if ((this._POSReportTemplateWidth != value))
				{
					this.OnPOSReportTemplateWidthChanging(value);
					this.SendPropertyChanging();
					this._POSReportTemplateWidth = value;
					this.SendPropertyChanged("POSReportTemplateWidth");
					this.OnPOSReportTemplateWidthChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(100) label printer name.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrinterLabels", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string PrinterLabels
		{
			get
			{
				return this._PrinterLabels;
			}
			set
			{
				if ((this._PrinterLabels != value))
				{
					this.OnPrinterLabelsChanging(value);
					this.SendPropertyChanging();
					this._PrinterLabels = value;
					this.SendPropertyChanged("PrinterLabels");
					this.OnPrinterLabelsChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(100) label printer address.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrinterLabelsAddress", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string PrinterLabelsAddress
		{
			get
			{
				return this._PrinterLabelsAddress;
			}
			set
			{
				if ((this._PrinterLabelsAddress != value))
				{
					this.OnPrinterLabelsAddressChanging(value);
					this.SendPropertyChanging();
					this._PrinterLabelsAddress = value;
					this.SendPropertyChanged("PrinterLabelsAddress");
					this.OnPrinterLabelsAddressChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt NOT NULL bar code type code.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrinterLabelsBarCodeType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte PrinterLabelsBarCodeType
		{
			get
			{
				return this._PrinterLabelsBarCodeType;
			}
			set
			{
				if ((this._PrinterLabelsBarCodeType != value))
				{
					this.OnPrinterLabelsBarCodeTypeChanging(value);
					this.SendPropertyChanging();
					this._PrinterLabelsBarCodeType = value;
					this.SendPropertyChanged("PrinterLabelsBarCodeType");
					this.OnPrinterLabelsBarCodeTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt NOT NULL connection type for the label printer.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrinterLabelsConnectionType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte PrinterLabelsConnectionType
		{
			get
			{
				return this._PrinterLabelsConnectionType;
			}
			set
			{
				if ((this._PrinterLabelsConnectionType != value))
				{
					this.OnPrinterLabelsConnectionTypeChanging(value);
					this.SendPropertyChanging();
					this._PrinterLabelsConnectionType = value;
					this.SendPropertyChanged("PrinterLabelsConnectionType");
					this.OnPrinterLabelsConnectionTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(100) template name.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrinterLabelsDefaultTemplate", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string PrinterLabelsDefaultTemplate
		{
			get
			{
				return this._PrinterLabelsDefaultTemplate;
			}
			set
			{
				if ((this._PrinterLabelsDefaultTemplate != value))
				{
					this.OnPrinterLabelsDefaultTemplateChanging(value);
					this.SendPropertyChanging();
					this._PrinterLabelsDefaultTemplate = value;
					this.SendPropertyChanged("PrinterLabelsDefaultTemplate");
					this.OnPrinterLabelsDefaultTemplateChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt NOT NULL. Its redirected counterpart is nullable.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrinterPOSProcessedBy", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte PrinterPOSProcessedBy
		{
			get
			{
				return this._PrinterPOSProcessedBy;
			}
			set
			{
				if ((this._PrinterPOSProcessedBy != value))
				{
					this.OnPrinterPOSProcessedByChanging(value);
					this.SendPropertyChanging();
					this._PrinterPOSProcessedBy = value;
					this.SendPropertyChanged("PrinterPOSProcessedBy");
					this.OnPrinterPOSProcessedByChanged();
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL count.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReportCountPOSTotalsByHours", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int ReportCountPOSTotalsByHours
		{
			get
			{
				return this._ReportCountPOSTotalsByHours;
			}
			set
			{
				if ((this._ReportCountPOSTotalsByHours != value))
				{
					this.OnReportCountPOSTotalsByHoursChanging(value);
					this.SendPropertyChanging();
					this._ReportCountPOSTotalsByHours = value;
					this.SendPropertyChanged("ReportCountPOSTotalsByHours");
					this.OnReportCountPOSTotalsByHoursChanged();
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL count.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReportCountPOSTotalsByPaymentTypes", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int ReportCountPOSTotalsByPaymentTypes
		{
			get
			{
				return this._ReportCountPOSTotalsByPaymentTypes;
			}
			set
			{
				if ((this._ReportCountPOSTotalsByPaymentTypes != value))
				{
					this.OnReportCountPOSTotalsByPaymentTypesChanging(value);
					this.SendPropertyChanging();
					this._ReportCountPOSTotalsByPaymentTypes = value;
					this.SendPropertyChanged("ReportCountPOSTotalsByPaymentTypes");
					this.OnReportCountPOSTotalsByPaymentTypesChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable key to PrinterDriver. It is checked against _PrinterDriver only, never against
		/// the redirected reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrinterDriverID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PrinterDriverID
		{
			get
			{
				return this._PrinterDriverID;
			}
			set
			{
				if ((this._PrinterDriverID != value))
				{
					// Throws once PrinterDriver is loaded or assigned. Assigning
					// RedirectedPrinterDriverID is governed by _PrinterDriver1 instead.
					if (this._PrinterDriver.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnPrinterDriverIDChanging(value);
					this.SendPropertyChanging();
					this._PrinterDriverID = value;
					this.SendPropertyChanged("PrinterDriverID");
					this.OnPrinterDriverIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL count.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReportCountPOSUserAccounts", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int ReportCountPOSUserAccounts
		{
			get
			{
				return this._ReportCountPOSUserAccounts;
			}
			set
			{
				if ((this._ReportCountPOSUserAccounts != value))
				{
					this.OnReportCountPOSUserAccountsChanging(value);
					this.SendPropertyChanging();
					this._ReportCountPOSUserAccounts = value;
					this.SendPropertyChanged("ReportCountPOSUserAccounts");
					this.OnReportCountPOSUserAccountsChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt NOT NULL code that selects nothing within this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PoleDisplayMessageArticleValueType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte PoleDisplayMessageArticleValueType
		{
			get
			{
				return this._PoleDisplayMessageArticleValueType;
			}
			set
			{
				if ((this._PoleDisplayMessageArticleValueType != value))
				{
					this.OnPoleDisplayMessageArticleValueTypeChanging(value);
					this.SendPropertyChanging();
					this._PoleDisplayMessageArticleValueType = value;
					this.SendPropertyChanged("PoleDisplayMessageArticleValueType");
					this.OnPoleDisplayMessageArticleValueTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt NOT NULL model type for the cash payment device.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashPaymentManagementSystemModelType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte CashPaymentManagementSystemModelType
		{
			get
			{
				return this._CashPaymentManagementSystemModelType;
			}
			set
			{
				if ((this._CashPaymentManagementSystemModelType != value))
				{
					this.OnCashPaymentManagementSystemModelTypeChanging(value);
					this.SendPropertyChanging();
					this._CashPaymentManagementSystemModelType = value;
					this.SendPropertyChanged("CashPaymentManagementSystemModelType");
					this.OnCashPaymentManagementSystemModelTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt NOT NULL connection type for the cash payment device.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashPaymentManagementSystemConnectionType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte CashPaymentManagementSystemConnectionType
		{
			get
			{
				return this._CashPaymentManagementSystemConnectionType;
			}
			set
			{
				if ((this._CashPaymentManagementSystemConnectionType != value))
				{
					this.OnCashPaymentManagementSystemConnectionTypeChanging(value);
					this.SendPropertyChanging();
					this._CashPaymentManagementSystemConnectionType = value;
					this.SendPropertyChanged("CashPaymentManagementSystemConnectionType");
					this.OnCashPaymentManagementSystemConnectionTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(100) address for the cash payment device.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashPaymentManagementSystemAddress", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string CashPaymentManagementSystemAddress
		{
			get
			{
				return this._CashPaymentManagementSystemAddress;
			}
			set
			{
				if ((this._CashPaymentManagementSystemAddress != value))
				{
					this.OnCashPaymentManagementSystemAddressChanging(value);
					this.SendPropertyChanging();
					this._CashPaymentManagementSystemAddress = value;
					this.SendPropertyChanged("CashPaymentManagementSystemAddress");
					this.OnCashPaymentManagementSystemAddressChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt NOT NULL, kept apart from EndOfDayType.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashPaymentManagementSystemEndOfDayType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte CashPaymentManagementSystemEndOfDayType
		{
			get
			{
				return this._CashPaymentManagementSystemEndOfDayType;
			}
			set
			{
				if ((this._CashPaymentManagementSystemEndOfDayType != value))
				{
					this.OnCashPaymentManagementSystemEndOfDayTypeChanging(value);
					this.SendPropertyChanging();
					this._CashPaymentManagementSystemEndOfDayType = value;
					this.SendPropertyChanged("CashPaymentManagementSystemEndOfDayType");
					this.OnCashPaymentManagementSystemEndOfDayTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,6) fund amount for the cash payment device, kept apart from
		/// POSCashDrawerFundValue.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashPaymentManagementSystemFundValue", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal CashPaymentManagementSystemFundValue
		{
			get
			{
				return this._CashPaymentManagementSystemFundValue;
			}
			set
			{
				if ((this._CashPaymentManagementSystemFundValue != value))
				{
					this.OnCashPaymentManagementSystemFundValueChanging(value);
					this.SendPropertyChanging();
					this._CashPaymentManagementSystemFundValue = value;
					this.SendPropertyChanged("CashPaymentManagementSystemFundValue");
					this.OnCashPaymentManagementSystemFundValueChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag for the cash payment device, false on a new object.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashPaymentManagementSystemCashlogyConnectorScreens", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool CashPaymentManagementSystemCashlogyConnectorScreens
		{
			get
			{
				return this._CashPaymentManagementSystemCashlogyConnectorScreens;
			}
			set
			{
				if ((this._CashPaymentManagementSystemCashlogyConnectorScreens != value))
				{
					this.OnCashPaymentManagementSystemCashlogyConnectorScreensChanging(value);
					this.SendPropertyChanging();
					this._CashPaymentManagementSystemCashlogyConnectorScreens = value;
					this.SendPropertyChanged("CashPaymentManagementSystemCashlogyConnectorScreens");
					this.OnCashPaymentManagementSystemCashlogyConnectorScreensChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt NOT NULL model type for the card terminal.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CardPaymentTerminalModelType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte CardPaymentTerminalModelType
		{
			get
			{
				return this._CardPaymentTerminalModelType;
			}
			set
			{
				if ((this._CardPaymentTerminalModelType != value))
				{
					this.OnCardPaymentTerminalModelTypeChanging(value);
					this.SendPropertyChanging();
					this._CardPaymentTerminalModelType = value;
					this.SendPropertyChanged("CardPaymentTerminalModelType");
					this.OnCardPaymentTerminalModelTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt NOT NULL connection type for the card terminal.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CardPaymentTerminalConnectionType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte CardPaymentTerminalConnectionType
		{
			get
			{
				return this._CardPaymentTerminalConnectionType;
			}
			set
			{
				if ((this._CardPaymentTerminalConnectionType != value))
				{
					this.OnCardPaymentTerminalConnectionTypeChanging(value);
					this.SendPropertyChanging();
					this._CardPaymentTerminalConnectionType = value;
					this.SendPropertyChanged("CardPaymentTerminalConnectionType");
					this.OnCardPaymentTerminalConnectionTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(100) address for the card terminal.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CardPaymentTerminalAddress", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string CardPaymentTerminalAddress
		{
			get
			{
				return this._CardPaymentTerminalAddress;
			}
			set
			{
				if ((this._CardPaymentTerminalAddress != value))
				{
					this.OnCardPaymentTerminalAddressChanging(value);
					this.SendPropertyChanging();
					this._CardPaymentTerminalAddress = value;
					this.SendPropertyChanged("CardPaymentTerminalAddress");
					this.OnCardPaymentTerminalAddressChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable second key to PrinterDriver, kept consistent with the PrinterDriver1 reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RedirectedPrinterDriverID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> RedirectedPrinterDriverID
		{
			get
			{
				return this._RedirectedPrinterDriverID;
			}
			set
			{
				if ((this._RedirectedPrinterDriverID != value))
				{
					// Tests _PrinterDriver1, not _PrinterDriver. Loading the regular printer
					// driver does not block changes to this key.
					if (this._PrinterDriver1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnRedirectedPrinterDriverIDChanging(value);
					this.SendPropertyChanging();
					this._RedirectedPrinterDriverID = value;
					this.SendPropertyChanged("RedirectedPrinterDriverID");
					this.OnRedirectedPrinterDriverIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable byte. Setting 0 over null counts as a change because lifted != sees null and 0
		/// as unequal.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RedirectedPrinterPOSConnectionType", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> RedirectedPrinterPOSConnectionType
		{
			get
			{
				return this._RedirectedPrinterPOSConnectionType;
			}
			set
			{
				if ((this._RedirectedPrinterPOSConnectionType != value))
				{
					this.OnRedirectedPrinterPOSConnectionTypeChanging(value);
					this.SendPropertyChanging();
					this._RedirectedPrinterPOSConnectionType = value;
					this.SendPropertyChanged("RedirectedPrinterPOSConnectionType");
					this.OnRedirectedPrinterPOSConnectionTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable byte for the redirected printer, where null is distinct from 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RedirectedPrinterPOSProcessedBy", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> RedirectedPrinterPOSProcessedBy
		{
			get
			{
				return this._RedirectedPrinterPOSProcessedBy;
			}
			set
			{
				if ((this._RedirectedPrinterPOSProcessedBy != value))
				{
					this.OnRedirectedPrinterPOSProcessedByChanging(value);
					this.SendPropertyChanging();
					this._RedirectedPrinterPOSProcessedBy = value;
					this.SendPropertyChanged("RedirectedPrinterPOSProcessedBy");
					this.OnRedirectedPrinterPOSProcessedByChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(100) address for the redirected printer.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RedirectedPrinterPOSAddress", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string RedirectedPrinterPOSAddress
		{
			get
			{
				return this._RedirectedPrinterPOSAddress;
			}
			set
			{
				if ((this._RedirectedPrinterPOSAddress != value))
				{
					this.OnRedirectedPrinterPOSAddressChanging(value);
					this.SendPropertyChanging();
					this._RedirectedPrinterPOSAddress = value;
					this.SendPropertyChanged("RedirectedPrinterPOSAddress");
					this.OnRedirectedPrinterPOSAddressChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(100) name for the redirected printer.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RedirectedPrinterPOS", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string RedirectedPrinterPOS
		{
			get
			{
				return this._RedirectedPrinterPOS;
			}
			set
			{
				if ((this._RedirectedPrinterPOS != value))
				{
					this.OnRedirectedPrinterPOSChanging(value);
					this.SendPropertyChanging();
					this._RedirectedPrinterPOS = value;
					this.SendPropertyChanged("RedirectedPrinterPOS");
					this.OnRedirectedPrinterPOSChanged();
				}
			}
		}
		
		/// <summary>
		/// Three-state flag. Setting false over null runs the body and raises both events, because
		/// null and false are unequal under lifted !=.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RedirectedPOSPrintInRawMode", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> RedirectedPOSPrintInRawMode
		{
			get
			{
				return this._RedirectedPOSPrintInRawMode;
			}
			set
			{
				if ((this._RedirectedPOSPrintInRawMode != value))
				{
					this.OnRedirectedPOSPrintInRawModeChanging(value);
					this.SendPropertyChanging();
					this._RedirectedPOSPrintInRawMode = value;
					this.SendPropertyChanged("RedirectedPOSPrintInRawMode");
					this.OnRedirectedPOSPrintInRawModeChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt, whereas POSPrinterSkipLines is NOT NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RedirectedPOSPrinterSkipLines", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> RedirectedPOSPrinterSkipLines
		{
			get
			{
				return this._RedirectedPOSPrinterSkipLines;
			}
			set
			{
				if ((this._RedirectedPOSPrinterSkipLines != value))
				{
					this.OnRedirectedPOSPrinterSkipLinesChanging(value);
					this.SendPropertyChanging();
					this._RedirectedPOSPrinterSkipLines = value;
					this.SendPropertyChanged("RedirectedPOSPrinterSkipLines");
					this.OnRedirectedPOSPrinterSkipLinesChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(100), so unlike the VarChar POSPrinterPaperCutSequence it keeps any Unicode
		/// character.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RedirectedPOSPrinterPaperCutSequence", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string RedirectedPOSPrinterPaperCutSequence
		{
			get
			{
				return this._RedirectedPOSPrinterPaperCutSequence;
			}
			set
			{
				if ((this._RedirectedPOSPrinterPaperCutSequence != value))
				{
					this.OnRedirectedPOSPrinterPaperCutSequenceChanging(value);
					this.SendPropertyChanging();
					this._RedirectedPOSPrinterPaperCutSequence = value;
					this.SendPropertyChanged("RedirectedPOSPrinterPaperCutSequence");
					this.OnRedirectedPOSPrinterPaperCutSequenceChanged();
				}
			}
		}
		
		/// <summary>
		/// Links this terminal's ID to the child's TerminalConfigurationID. The setter never swaps
		/// the collection object: Assign puts the given items into the existing EntitySet, so the
		/// field always keeps the collection built in the constructor with its callbacks.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TerminalConfiguration_AccountingExportLog", Storage="_AccountingExportLogs", ThisKey="ID", OtherKey="TerminalConfigurationID")]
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
		
		/// <summary>
		/// Same ID-to-TerminalConfigurationID link as AccountingExportLogs.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TerminalConfiguration_DocumentDetailHistory", Storage="_DocumentDetailHistories", ThisKey="ID", OtherKey="TerminalConfigurationID")]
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
		/// Same ID-to-TerminalConfigurationID link.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TerminalConfiguration_DocumentHeader", Storage="_DocumentHeaders", ThisKey="ID", OtherKey="TerminalConfigurationID")]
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
		
		/// <summary>
		/// The child side is TerminalID, not TerminalConfigurationID, so renaming either column
		/// breaks this mapping alone.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TerminalConfiguration_DocumentNumbering", Storage="_DocumentNumberings", ThisKey="ID", OtherKey="TerminalID")]
		public EntitySet<DocumentNumbering> DocumentNumberings
		{
			get
			{
				return this._DocumentNumberings;
			}
			set
			{
				this._DocumentNumberings.Assign(value);
			}
		}
		
		/// <summary>
		/// Also matches the child's TerminalID column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TerminalConfiguration_EmailLog", Storage="_EmailLogs", ThisKey="ID", OtherKey="TerminalID")]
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
		/// Matches the child's TerminalConfigurationID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TerminalConfiguration_InventoryExportLog", Storage="_InventoryExportLogs", ThisKey="ID", OtherKey="TerminalConfigurationID")]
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
		/// Matches the child's VisibleToTerminalConfigurationID column, while the attach callback
		/// still sets the child's TerminalConfiguration reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TerminalConfiguration_Notification", Storage="_Notifications", ThisKey="ID", OtherKey="VisibleToTerminalConfigurationID")]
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
		
		/// <summary>
		/// Matches the child's TerminalConfigurationID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TerminalConfiguration_ReportHistory", Storage="_ReportHistories", ThisKey="ID", OtherKey="TerminalConfigurationID")]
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
		
		/// <summary>
		/// Matches the child's TerminalConfigurationID, with the export log name used as it stands.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TerminalConfiguration_SAFTExportLog", Storage="_SAFTExportLogs", ThisKey="ID", OtherKey="TerminalConfigurationID")]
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
		/// Matches the child's TerminalConfigurationID, with the name used as it stands.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TerminalConfiguration_SEPAExportLog", Storage="_SEPAExportLogs", ThisKey="ID", OtherKey="TerminalConfigurationID")]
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
		/// Matches the child's TerminalConfigurationID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TerminalConfiguration_StoreTerminalConfiguration", Storage="_StoreTerminalConfigurations", ThisKey="ID", OtherKey="TerminalConfigurationID")]
		public EntitySet<StoreTerminalConfiguration> StoreTerminalConfigurations
		{
			get
			{
				return this._StoreTerminalConfigurations;
			}
			set
			{
				this._StoreTerminalConfigurations.Assign(value);
			}
		}
		
		/// <summary>
		/// TableRelation rows whose CreateTerminalConfigurationID equals this ID. Adding one sets
		/// the child's TerminalConfiguration.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TerminalConfiguration_TableRelation", Storage="_TableRelations", ThisKey="ID", OtherKey="CreateTerminalConfigurationID")]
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
		
		/// <summary>
		/// TableRelation rows whose StatusTerminalConfigurationID equals this ID. Adding one sets
		/// the child's TerminalConfiguration1, so a row can sit in both sets at once.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TerminalConfiguration_TableRelation1", Storage="_TableRelations1", ThisKey="ID", OtherKey="StatusTerminalConfigurationID")]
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
		
		/// <summary>
		/// Matches the child's TerminalConfigurationID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TerminalConfiguration_TerminalCashFlow", Storage="_TerminalCashFlows", ThisKey="ID", OtherKey="TerminalConfigurationID")]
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
		
		/// <summary>
		/// Matches the child's TerminalConfigurationID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TerminalConfiguration_TerminalConfigurationDocumentType", Storage="_TerminalConfigurationDocumentTypes", ThisKey="ID", OtherKey="TerminalConfigurationID")]
		public EntitySet<TerminalConfigurationDocumentType> TerminalConfigurationDocumentTypes
		{
			get
			{
				return this._TerminalConfigurationDocumentTypes;
			}
			set
			{
				this._TerminalConfigurationDocumentTypes.Assign(value);
			}
		}
		
		/// <summary>
		/// The last child collection, matching the child's TerminalConfigurationID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TerminalConfiguration_UserAccountAccessLog", Storage="_UserAccountAccessLogs", ThisKey="ID", OtherKey="TerminalConfigurationID")]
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
		/// IsForeignKey=true means this side holds the key: CashDrawerID here matches ID on
		/// CashDrawer.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CashDrawer_TerminalConfiguration", Storage="_CashDrawer", ThisKey="CashDrawerID", OtherKey="ID", IsForeignKey=true)]
		public CashDrawer CashDrawer
		{
			get
			{
				// Reading Entity loads a deferred parent that has not been loaded yet, after which
				// CashDrawerID can no longer be set directly.
				return this._CashDrawer.Entity;
			}
			set
			{
				// Reading Entity here also loads a deferred parent, so previousValue is the real
				// current parent.
				CashDrawer previousValue = this._CashDrawer.Entity;
				// The second test lets the first assignment through even when it assigns null to
				// an unloaded reference. Example: previousValue null equals value null, but
				// HasLoadedOrAssignedValue is false, so the body runs, CashDrawerID becomes null,
				// and the reference counts as assigned from then on.
				if (((previousValue != value) 
							|| (this._CashDrawer.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before Remove. If removing this from the old parent's collection
						// calls back into this setter with null, previousValue is then already
						// null and the reference is assigned, so the call does nothing and does
						// not recurse.
						this._CashDrawer.Entity = null;
						previousValue.TerminalConfigurations.Remove(this);
					}
					// Set before Add for the same reason: a call back assigning value finds
					// previousValue equal to value and stops.
					this._CashDrawer.Entity = value;
					if ((value != null))
					{
						value.TerminalConfigurations.Add(this);
						// Writes the field, not the CashDrawerID property, which would throw now
						// that the reference holds a value. This path raises no CashDrawerID event
						// and no CashDrawerID hook. Example: assigning a drawer whose ID is 12
						// leaves CashDrawerID at 12.
						this._CashDrawerID = value.ID;
					}
					else
					{
						// Clearing the reference also clears the nullable key to null.
						this._CashDrawerID = default(Nullable<int>);
					}
					// Only the reference's name is announced, although CashDrawerID may have
					// changed too.
					this.SendPropertyChanged("CashDrawer");
				}
			}
		}
		
		/// <summary>
		/// PoleDisplayID here matches ID on PoleDisplay.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PoleDisplay_TerminalConfiguration", Storage="_PoleDisplay", ThisKey="PoleDisplayID", OtherKey="ID", IsForeignKey=true)]
		public PoleDisplay PoleDisplay
		{
			get
			{
				return this._PoleDisplay.Entity;
			}
			set
			{
				PoleDisplay previousValue = this._PoleDisplay.Entity;
				if (((previousValue != value) 
							|| (this._PoleDisplay.HasLoadedOrAssignedValue == false)))
				{
					// The change notice goes out before either side of the link is touched.
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PoleDisplay.Entity = null;
						previousValue.TerminalConfigurations.Remove(this);
					}
					this._PoleDisplay.Entity = value;
					if ((value != null))
					{
						value.TerminalConfigurations.Add(this);
						// Direct write that bypasses the PoleDisplayID guard and its hooks.
						this._PoleDisplayID = value.ID;
					}
					else
					{
						this._PoleDisplayID = default(Nullable<int>);
					}
					this.SendPropertyChanged("PoleDisplay");
				}
			}
		}
		
		/// <summary>
		/// ScaleID here matches ID on Scale.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Scale_TerminalConfiguration", Storage="_Scale", ThisKey="ScaleID", OtherKey="ID", IsForeignKey=true)]
		public Scale Scale
		{
			get
			{
				return this._Scale.Entity;
			}
			set
			{
				Scale previousValue = this._Scale.Entity;
				if (((previousValue != value) 
							|| (this._Scale.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before the old scale's collection is updated, so a call back
						// finds nothing left to do.
						this._Scale.Entity = null;
						previousValue.TerminalConfigurations.Remove(this);
					}
					this._Scale.Entity = value;
					if ((value != null))
					{
						value.TerminalConfigurations.Add(this);
						// Direct write that bypasses the ScaleID guard.
						this._ScaleID = value.ID;
					}
					else
					{
						this._ScaleID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Scale");
				}
			}
		}
		
		/// <summary>
		/// ServiceZoneID here matches ID on ServiceZone, with a non-nullable key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ServiceZone_TerminalConfiguration", Storage="_ServiceZone", ThisKey="ServiceZoneID", OtherKey="ID", IsForeignKey=true)]
		public ServiceZone ServiceZone
		{
			get
			{
				return this._ServiceZone.Entity;
			}
			set
			{
				ServiceZone previousValue = this._ServiceZone.Entity;
				if (((previousValue != value) 
							|| (this._ServiceZone.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ServiceZone.Entity = null;
						previousValue.TerminalConfigurations.Remove(this);
					}
					this._ServiceZone.Entity = value;
					if ((value != null))
					{
						value.TerminalConfigurations.Add(this);
						// Direct write that bypasses the ServiceZoneID guard and its hooks.
						this._ServiceZoneID = value.ID;
					}
					else
					{
						// The key cannot be null, so clearing the reference stores 0, and 0 is
						// what would be saved for ServiceZoneID.
						this._ServiceZoneID = default(int);
					}
					this.SendPropertyChanged("ServiceZone");
				}
			}
		}
		
		/// <summary>
		/// PrinterDriverID here matches ID on PrinterDriver, and the parent keeps this object in
		/// its TerminalConfigurations set.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PrinterDriver_TerminalConfiguration", Storage="_PrinterDriver", ThisKey="PrinterDriverID", OtherKey="ID", IsForeignKey=true)]
		public PrinterDriver PrinterDriver
		{
			get
			{
				return this._PrinterDriver.Entity;
			}
			set
			{
				PrinterDriver previousValue = this._PrinterDriver.Entity;
				if (((previousValue != value) 
							|| (this._PrinterDriver.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PrinterDriver.Entity = null;
						previousValue.TerminalConfigurations.Remove(this);
					}
					this._PrinterDriver.Entity = value;
					if ((value != null))
					{
						value.TerminalConfigurations.Add(this);
						// Direct write that bypasses the PrinterDriverID guard.
						this._PrinterDriverID = value.ID;
					}
					else
					{
						this._PrinterDriverID = default(Nullable<int>);
					}
					this.SendPropertyChanged("PrinterDriver");
				}
			}
		}
		
		/// <summary>
		/// RedirectedPrinterDriverID here matches ID on PrinterDriver. The parent keeps this object
		/// in TerminalConfigurations1, not TerminalConfigurations.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PrinterDriver_TerminalConfiguration1", Storage="_PrinterDriver1", ThisKey="RedirectedPrinterDriverID", OtherKey="ID", IsForeignKey=true)]
		public PrinterDriver PrinterDriver1
		{
			get
			{
				return this._PrinterDriver1.Entity;
			}
			set
			{
				PrinterDriver previousValue = this._PrinterDriver1.Entity;
				if (((previousValue != value) 
							|| (this._PrinterDriver1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PrinterDriver1.Entity = null;
						// Uses TerminalConfigurations1 so the redirected link is taken out of the
						// parent's second collection, leaving the regular one alone.
						previousValue.TerminalConfigurations1.Remove(this);
					}
					this._PrinterDriver1.Entity = value;
					if ((value != null))
					{
						value.TerminalConfigurations1.Add(this);
						// Writes the redirected key directly, bypassing its guard against
						// _PrinterDriver1.
						this._RedirectedPrinterDriverID = value.ID;
					}
					else
					{
						this._RedirectedPrinterDriverID = default(Nullable<int>);
					}
					this.SendPropertyChanged("PrinterDriver1");
				}
			}
		}
		
		/// <summary>
		/// VisualInterfaceID here matches ID on VisualInterface.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="VisualInterface_TerminalConfiguration", Storage="_VisualInterface", ThisKey="VisualInterfaceID", OtherKey="ID", IsForeignKey=true)]
		public VisualInterface VisualInterface
		{
			get
			{
				return this._VisualInterface.Entity;
			}
			set
			{
				VisualInterface previousValue = this._VisualInterface.Entity;
				if (((previousValue != value) 
							|| (this._VisualInterface.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._VisualInterface.Entity = null;
						previousValue.TerminalConfigurations.Remove(this);
					}
					this._VisualInterface.Entity = value;
					if ((value != null))
					{
						value.TerminalConfigurations.Add(this);
						// Direct write that bypasses the VisualInterfaceID guard and its hooks.
						this._VisualInterfaceID = value.ID;
					}
					else
					{
						this._VisualInterfaceID = default(Nullable<int>);
					}
					this.SendPropertyChanged("VisualInterface");
				}
			}
		}
		
		/// <summary>
		/// Every raise passes the shared empty-name arguments, so handlers cannot tell which
		/// property is changing.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised with the specific property name after each stored change.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual, so a derived class can add to or replace the notice. The null test skips the
		/// raise when no handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates new arguments on each call because the name varies, unlike the shared changing
		/// arguments.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Invoked by the AccountingExportLogs set when a log is added. It raises PropertyChanging
		/// so a tracking DataContext snapshots this object first, then points the log's
		/// TerminalConfiguration at this object.
		/// </summary>
		private void attach_AccountingExportLogs(AccountingExportLog entity)
		{
			this.SendPropertyChanging();
			entity.TerminalConfiguration = this;
		}
		
		/// <summary>
		/// Invoked when a log is removed from the set. It clears the log's reference to this
		/// terminal.
		/// </summary>
		private void detach_AccountingExportLogs(AccountingExportLog entity)
		{
			this.SendPropertyChanging();
			entity.TerminalConfiguration = null;
		}
		
		/// <summary>
		/// Same attach pattern for DocumentDetailHistories.
		/// </summary>
		private void attach_DocumentDetailHistories(DocumentDetailHistory entity)
		{
			this.SendPropertyChanging();
			entity.TerminalConfiguration = this;
		}
		
		/// <summary>
		/// Same detach pattern, clearing the history row's reference.
		/// </summary>
		private void detach_DocumentDetailHistories(DocumentDetailHistory entity)
		{
			this.SendPropertyChanging();
			entity.TerminalConfiguration = null;
		}
		
		/// <summary>
		/// Attach callback for DocumentHeaders.
		/// </summary>
		private void attach_DocumentHeaders(DocumentHeader entity)
		{
			this.SendPropertyChanging();
			entity.TerminalConfiguration = this;
		}
		
		/// <summary>
		/// Detach callback for DocumentHeaders.
		/// </summary>
		private void detach_DocumentHeaders(DocumentHeader entity)
		{
			this.SendPropertyChanging();
			entity.TerminalConfiguration = null;
		}
		
		/// <summary>
		/// Attach callback whose child links by TerminalID, yet the reference set is still
		/// TerminalConfiguration.
		/// </summary>
		private void attach_DocumentNumberings(DocumentNumbering entity)
		{
			this.SendPropertyChanging();
			entity.TerminalConfiguration = this;
		}
		
		/// <summary>
		/// Detach callback for DocumentNumberings.
		/// </summary>
		private void detach_DocumentNumberings(DocumentNumbering entity)
		{
			this.SendPropertyChanging();
			entity.TerminalConfiguration = null;
		}
		
		/// <summary>
		/// Attach callback for EmailLogs.
		/// </summary>
		private void attach_EmailLogs(EmailLog entity)
		{
			this.SendPropertyChanging();
			entity.TerminalConfiguration = this;
		}
		
		/// <summary>
		/// Detach callback for EmailLogs.
		/// </summary>
		private void detach_EmailLogs(EmailLog entity)
		{
			this.SendPropertyChanging();
			entity.TerminalConfiguration = null;
		}
		
		/// <summary>
		/// Attach callback for InventoryExportLogs.
		/// </summary>
		private void attach_InventoryExportLogs(InventoryExportLog entity)
		{
			this.SendPropertyChanging();
			entity.TerminalConfiguration = this;
		}
		
		/// <summary>
		/// Detach callback for InventoryExportLogs.
		/// </summary>
		private void detach_InventoryExportLogs(InventoryExportLog entity)
		{
			this.SendPropertyChanging();
			entity.TerminalConfiguration = null;
		}
		
		/// <summary>
		/// Attach callback for Notifications, setting the child's TerminalConfiguration reference.
		/// </summary>
		private void attach_Notifications(Notification entity)
		{
			this.SendPropertyChanging();
			entity.TerminalConfiguration = this;
		}
		
		/// <summary>
		/// Detach callback for Notifications.
		/// </summary>
		private void detach_Notifications(Notification entity)
		{
			this.SendPropertyChanging();
			entity.TerminalConfiguration = null;
		}
		
		/// <summary>
		/// Attach callback for ReportHistories.
		/// </summary>
		private void attach_ReportHistories(ReportHistory entity)
		{
			this.SendPropertyChanging();
			entity.TerminalConfiguration = this;
		}
		
		/// <summary>
		/// Detach callback for ReportHistories.
		/// </summary>
		private void detach_ReportHistories(ReportHistory entity)
		{
			this.SendPropertyChanging();
			entity.TerminalConfiguration = null;
		}
		
		/// <summary>
		/// Attach callback for SAFTExportLogs.
		/// </summary>
		private void attach_SAFTExportLogs(SAFTExportLog entity)
		{
			this.SendPropertyChanging();
			entity.TerminalConfiguration = this;
		}
		
		/// <summary>
		/// Detach callback for SAFTExportLogs.
		/// </summary>
		private void detach_SAFTExportLogs(SAFTExportLog entity)
		{
			this.SendPropertyChanging();
			entity.TerminalConfiguration = null;
		}
		
		/// <summary>
		/// Attach callback for SEPAExportLogs.
		/// </summary>
		private void attach_SEPAExportLogs(SEPAExportLog entity)
		{
			this.SendPropertyChanging();
			entity.TerminalConfiguration = this;
		}
		
		/// <summary>
		/// Detach callback for SEPAExportLogs.
		/// </summary>
		private void detach_SEPAExportLogs(SEPAExportLog entity)
		{
			this.SendPropertyChanging();
			entity.TerminalConfiguration = null;
		}
		
		/// <summary>
		/// Attach callback for StoreTerminalConfigurations.
		/// </summary>
		private void attach_StoreTerminalConfigurations(StoreTerminalConfiguration entity)
		{
			this.SendPropertyChanging();
			entity.TerminalConfiguration = this;
		}
		
		/// <summary>
		/// Detach callback for StoreTerminalConfigurations.
		/// </summary>
		private void detach_StoreTerminalConfigurations(StoreTerminalConfiguration entity)
		{
			this.SendPropertyChanging();
			entity.TerminalConfiguration = null;
		}
		
		/// <summary>
		/// Sets the creator-side reference, TerminalConfiguration, on the TableRelation child.
		/// </summary>
		private void attach_TableRelations(TableRelation entity)
		{
			this.SendPropertyChanging();
			entity.TerminalConfiguration = this;
		}
		
		/// <summary>
		/// Clears only the creator-side reference, leaving TerminalConfiguration1 as it was.
		/// </summary>
		private void detach_TableRelations(TableRelation entity)
		{
			this.SendPropertyChanging();
			entity.TerminalConfiguration = null;
		}
		
		/// <summary>
		/// Sets TerminalConfiguration1, the status-side reference, so this set and TableRelations
		/// never overwrite each other's link.
		/// </summary>
		private void attach_TableRelations1(TableRelation entity)
		{
			this.SendPropertyChanging();
			entity.TerminalConfiguration1 = this;
		}
		
		/// <summary>
		/// Clears only TerminalConfiguration1 on the child.
		/// </summary>
		private void detach_TableRelations1(TableRelation entity)
		{
			this.SendPropertyChanging();
			entity.TerminalConfiguration1 = null;
		}
		
		/// <summary>
		/// Attach callback for TerminalCashFlows.
		/// </summary>
		private void attach_TerminalCashFlows(TerminalCashFlow entity)
		{
			this.SendPropertyChanging();
			entity.TerminalConfiguration = this;
		}
		
		/// <summary>
		/// Detach callback for TerminalCashFlows.
		/// </summary>
		private void detach_TerminalCashFlows(TerminalCashFlow entity)
		{
			this.SendPropertyChanging();
			entity.TerminalConfiguration = null;
		}
		
		/// <summary>
		/// Attach callback for TerminalConfigurationDocumentTypes.
		/// </summary>
		private void attach_TerminalConfigurationDocumentTypes(TerminalConfigurationDocumentType entity)
		{
			this.SendPropertyChanging();
			entity.TerminalConfiguration = this;
		}
		
		/// <summary>
		/// Detach callback for TerminalConfigurationDocumentTypes.
		/// </summary>
		private void detach_TerminalConfigurationDocumentTypes(TerminalConfigurationDocumentType entity)
		{
			this.SendPropertyChanging();
			entity.TerminalConfiguration = null;
		}
		
		/// <summary>
		/// Attach callback for UserAccountAccessLogs, the last collection wired in the constructor.
		/// </summary>
		private void attach_UserAccountAccessLogs(UserAccountAccessLog entity)
		{
			this.SendPropertyChanging();
			entity.TerminalConfiguration = this;
		}
		
		/// <summary>
		/// Detach callback for UserAccountAccessLogs. It raises PropertyChanging on this terminal
		/// before clearing the child's reference.
		/// </summary>
		private void detach_UserAccountAccessLogs(UserAccountAccessLog entity)
		{
			this.SendPropertyChanging();
			entity.TerminalConfiguration = null;
		}
	}
}
#pragma warning restore 1591
