/*
 * Exposes localized text as static read-only string properties on the partial class PT_pt. Their
 * keys fall under the prefixes Peripherals, PeripheralTools, PMSInterface, PoleDisplay and POS.
 * Each getter passes its own key literal, spelled exactly as the property name, with the
 * class-wide resourceCulture to ResourceManager.GetString and returns the result unchanged.
 * Nothing is cached or stored in this part of the class, so every read is a fresh lookup that uses
 * whatever culture object resourceCulture holds at that moment. The properties share only
 * ResourceManager and resourceCulture, none reads another, and no call order is needed between
 * them.
 */
namespace Web.Resources {
    internal partial class PT_pt {

        /// <summary>
        /// Reads the entry keyed PeripheralsPoleDisplaysColumns. ResourceManager.GetString returns
        /// null, rather than throwing, when no resource set in the fallback chain holds this key,
        /// so a caller that formats or measures the result must allow for null. It throws
        /// MissingManifestResourceException only when no usable resource set can be found at all,
        /// neutral one included. It throws InvalidOperationException when the entry exists but
        /// holds a value that is not a string.
        /// </summary>
        internal static string PeripheralsPoleDisplaysColumns {
            get {
                // When resourceCulture is null, GetString looks up with the current thread's
                // CurrentUICulture instead. For a culture such as pt-PT the search runs pt-PT,
                // then pt, then the neutral resources, and the first set holding the key supplies
                // the text. So if pt-PT lacks this key but the neutral set has it, the neutral
                // text comes back with no error.
                return ResourceManager.GetString("PeripheralsPoleDisplaysColumns", resourceCulture);
            }
        }
        
        /// <summary>
        /// Keys are compared case-sensitively unless IgnoreCase is set on the ResourceManager, so
        /// the literal must match the stored entry character for character. Renaming only the
        /// property leaves the lookup unchanged, while editing only the literal makes this getter
        /// return null.
        /// </summary>
        internal static string PeripheralsPoleDisplaysDesignation {
            get {
                return ResourceManager.GetString("PeripheralsPoleDisplaysDesignation", resourceCulture);
            }
        }
        
        /// <summary>
        /// The clear and write getters for Row1 and Row2 differ only in one digit of their key
        /// literals. A digit slip while copying one of them would silently return the other row's
        /// entry, since both keys exist and neither lookup fails.
        /// </summary>
        internal static string PeripheralsPoleDisplaysEndClearRow1EscapeSequence {
            get {
                return ResourceManager.GetString("PeripheralsPoleDisplaysEndClearRow1EscapeSequence", resourceCulture);
            }
        }
        
        internal static string PeripheralsPoleDisplaysEndClearRow2EscapeSequence {
            get {
                return ResourceManager.GetString("PeripheralsPoleDisplaysEndClearRow2EscapeSequence", resourceCulture);
            }
        }
        
        /// <summary>
        /// The value is returned exactly as stored: the getter does no unescaping, byte conversion
        /// or trimming. Any control characters the text should carry must already be present in the
        /// stored entry, and a missing entry reaches the caller as null, not as an empty string.
        /// </summary>
        internal static string PeripheralsPoleDisplaysEndEscapeSequence {
            get {
                return ResourceManager.GetString("PeripheralsPoleDisplaysEndEscapeSequence", resourceCulture);
            }
        }
        
        internal static string PeripheralsPoleDisplaysEndWriteRow1EscapeSequence {
            get {
                return ResourceManager.GetString("PeripheralsPoleDisplaysEndWriteRow1EscapeSequence", resourceCulture);
            }
        }
        
        internal static string PeripheralsPoleDisplaysEndWriteRow2EscapeSequence {
            get {
                return ResourceManager.GetString("PeripheralsPoleDisplaysEndWriteRow2EscapeSequence", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like the End and Row entries above, this is a separate key with its own fallback. The
        /// lookups are independent, so the Init entry can resolve from the neutral resources while
        /// the End entries resolve from a culture-specific set, or the other way round.
        /// </summary>
        internal static string PeripheralsPoleDisplaysInitEscapeSequence {
            get {
                return ResourceManager.GetString("PeripheralsPoleDisplaysInitEscapeSequence", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each read triggers a new GetString call. ResourceManager keeps loaded resource sets
        /// cached, so repeated reads do not reload resources, but the string itself is not held in
        /// any field here.
        /// </summary>
        internal static string PeripheralsPoleDisplaysIsActive {
            get {
                return ResourceManager.GetString("PeripheralsPoleDisplaysIsActive", resourceCulture);
            }
        }
        
        /// <summary>
        /// To the lookup, UpdateError and UpdateErrorDesignationInUse are two unrelated keys.
        /// GetString never falls back from the longer key to the shorter one, so if only the longer
        /// entry is missing the result is null, not the general update text.
        /// </summary>
        internal static string PeripheralsPoleDisplaysUpdateError {
            get {
                return ResourceManager.GetString("PeripheralsPoleDisplaysUpdateError", resourceCulture);
            }
        }
        
        internal static string PeripheralsPoleDisplaysUpdateErrorDesignationInUse {
            get {
                return ResourceManager.GetString("PeripheralsPoleDisplaysUpdateErrorDesignationInUse", resourceCulture);
            }
        }
        
        /// <summary>
        /// The next five keys use the singular prefix PeripheralsPrinterDriver, while the entries
        /// after them use PeripheralsPrinterDrivers. The two spellings are distinct keys, and a
        /// literal that gains or loses the s finds nothing, so the getter returns null.
        /// </summary>
        internal static string PeripheralsPrinterDriverCloneTitle {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriverCloneTitle", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriverEditTitle {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriverEditTitle", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriverErrorRemoving {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriverErrorRemoving", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriverErrorRemovingInUse {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriverErrorRemovingInUse", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriverInsertTitle {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriverInsertTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Bold, custom format, double height, double width, italic and underline each come as an
        /// Off and an On entry, and each pair is two independent lookups. Nothing here keeps a pair
        /// consistent: one half can resolve while the other returns null if its resource entry is
        /// absent.
        /// </summary>
        internal static string PeripheralsPrinterDriversBoldOff {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversBoldOff", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriversBoldOn {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversBoldOn", resourceCulture);
            }
        }
        
        /// <summary>
        /// Only the stored text is returned. The getter applies no character conversion of its own,
        /// whatever the entry's key suggests.
        /// </summary>
        internal static string PeripheralsPrinterDriversCharacterMapping {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversCharacterMapping", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriversCustomFormatOff {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversCustomFormatOff", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriversCustomFormatOn {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversCustomFormatOn", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriversDesignation {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversDesignation", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriversDoubleHeightOff {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversDoubleHeightOff", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriversDoubleHeightOn {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversDoubleHeightOn", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriversDoubleWidthOff {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversDoubleWidthOff", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriversDoubleWidthOn {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversDoubleWidthOn", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriversIsActive {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversIsActive", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriversItalicOff {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversItalicOff", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriversItalicOn {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversItalicOn", resourceCulture);
            }
        }
        
        /// <summary>
        /// The paper-cut sequence also comes back untouched as text. The getter checks neither its
        /// content nor its length.
        /// </summary>
        internal static string PeripheralsPrinterDriversPaperCutSequence {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversPaperCutSequence", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriversPrintInRawMode {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversPrintInRawMode", resourceCulture);
            }
        }
        
        /// <summary>
        /// The 35 and 40 are fixed parts of the key literals, not parameters. The getter applies no
        /// formatting, so choosing a width means reading a different property, and a width with no
        /// matching property has no entry to read.
        /// </summary>
        internal static string PeripheralsPrinterDriversReportTemplate35Columns {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversReportTemplate35Columns", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriversReportTemplate40Columns {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversReportTemplate40Columns", resourceCulture);
            }
        }
        
        /// <summary>
        /// ReportTemplateWidth is a key of its own, and this code never combines it with the
        /// 35-column or 40-column entries.
        /// </summary>
        internal static string PeripheralsPrinterDriversReportTemplateWidth {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversReportTemplateWidth", resourceCulture);
            }
        }
        
        /// <summary>
        /// Even if the stored value reads as a count, it arrives as a string. A reader that needs a
        /// number must parse it, and int.TryParse is the call that copes with a null or non-numeric
        /// value without throwing.
        /// </summary>
        internal static string PeripheralsPrinterDriversSkipLines {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversSkipLines", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriversUnderlineOff {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversUnderlineOff", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriversUnderlineOn {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversUnderlineOn", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriversUpdateError {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversUpdateError", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriversUpdateErrorDesignationInUse {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversUpdateErrorDesignationInUse", resourceCulture);
            }
        }
        
        /// <summary>
        /// Scale entries repeat the singular and plural split seen for printer drivers.
        /// PeripheralsScale covers the clone, edit, insert and removal keys and PeripheralsScales
        /// covers the rest; the two prefixes never resolve to each other.
        /// </summary>
        internal static string PeripheralsScaleCloneTitle {
            get {
                return ResourceManager.GetString("PeripheralsScaleCloneTitle", resourceCulture);
            }
        }
        
        internal static string PeripheralsScaleEditTitle {
            get {
                return ResourceManager.GetString("PeripheralsScaleEditTitle", resourceCulture);
            }
        }
        
        internal static string PeripheralsScaleErrorRemoving {
            get {
                return ResourceManager.GetString("PeripheralsScaleErrorRemoving", resourceCulture);
            }
        }
        
        internal static string PeripheralsScaleErrorRemovingInUse {
            get {
                return ResourceManager.GetString("PeripheralsScaleErrorRemovingInUse", resourceCulture);
            }
        }
        
        internal static string PeripheralsScaleInsertTitle {
            get {
                return ResourceManager.GetString("PeripheralsScaleInsertTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Scale escape sequences, like the pole display ones, come back unchanged from the
        /// resource entry. GetString interprets no escapes, so a backslash followed by a letter
        /// stays two characters.
        /// </summary>
        internal static string PeripheralsScalesAskWeightEscapeSequence {
            get {
                return ResourceManager.GetString("PeripheralsScalesAskWeightEscapeSequence", resourceCulture);
            }
        }
        
        internal static string PeripheralsScalesDesignation {
            get {
                return ResourceManager.GetString("PeripheralsScalesDesignation", resourceCulture);
            }
        }
        
        internal static string PeripheralsScalesInitEscapeSequence {
            get {
                return ResourceManager.GetString("PeripheralsScalesInitEscapeSequence", resourceCulture);
            }
        }
        
        internal static string PeripheralsScalesIsActive {
            get {
                return ResourceManager.GetString("PeripheralsScalesIsActive", resourceCulture);
            }
        }
        
        internal static string PeripheralsScalesUpdateError {
            get {
                return ResourceManager.GetString("PeripheralsScalesUpdateError", resourceCulture);
            }
        }
        
        internal static string PeripheralsScalesUpdateErrorDesignationInUse {
            get {
                return ResourceManager.GetString("PeripheralsScalesUpdateErrorDesignationInUse", resourceCulture);
            }
        }
        
        internal static string PeripheralsScalesWaitForStartEscapeSequence {
            get {
                return ResourceManager.GetString("PeripheralsScalesWaitForStartEscapeSequence", resourceCulture);
            }
        }
        
        /// <summary>
        /// WaitResponseTimeout, WeightDecimalsCount, WeightLength and WeightStartPosition are
        /// returned as strings too, with no numeric parsing in the getter. If a key were missing,
        /// int.Parse on the null result would throw ArgumentNullException, whereas int.TryParse
        /// would return false.
        /// </summary>
        internal static string PeripheralsScalesWaitResponseTimeout {
            get {
                return ResourceManager.GetString("PeripheralsScalesWaitResponseTimeout", resourceCulture);
            }
        }
        
        internal static string PeripheralsScalesWeightDecimalsCount {
            get {
                return ResourceManager.GetString("PeripheralsScalesWeightDecimalsCount", resourceCulture);
            }
        }
        
        internal static string PeripheralsScalesWeightEndEscapeSequence {
            get {
                return ResourceManager.GetString("PeripheralsScalesWeightEndEscapeSequence", resourceCulture);
            }
        }
        
        internal static string PeripheralsScalesWeightLength {
            get {
                return ResourceManager.GetString("PeripheralsScalesWeightLength", resourceCulture);
            }
        }
        
        internal static string PeripheralsScalesWeightStartEscapeSequence {
            get {
                return ResourceManager.GetString("PeripheralsScalesWeightStartEscapeSequence", resourceCulture);
            }
        }
        
        internal static string PeripheralsScalesWeightStartPosition {
            get {
                return ResourceManager.GetString("PeripheralsScalesWeightStartPosition", resourceCulture);
            }
        }
        
        /// <summary>
        /// These keys begin with the singular PeripheralTools, not Peripherals. They sit after the
        /// Peripherals entries because the members follow key order ignoring case: comparing
        /// peripherals with peripheralt, s comes before t. A case-sensitive ordinal order would put
        /// the uppercase T first.
        /// </summary>
        internal static string PeripheralToolsCouldntPingCardPaymentTerminal {
            get {
                return ResourceManager.GetString("PeripheralToolsCouldntPingCardPaymentTerminal", resourceCulture);
            }
        }
        
        internal static string PeripheralToolsCouldntPingCashPaymentManagementSystem {
            get {
                return ResourceManager.GetString("PeripheralToolsCouldntPingCashPaymentManagementSystem", resourceCulture);
            }
        }
        
        internal static string PeripheralToolsCouldntPingRemote {
            get {
                return ResourceManager.GetString("PeripheralToolsCouldntPingRemote", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Successful and Couldnt entries for the same target are separate keys, and reading
        /// one never touches the other.
        /// </summary>
        internal static string PeripheralToolsPingCardPaymentTerminalSuccessful {
            get {
                return ResourceManager.GetString("PeripheralToolsPingCardPaymentTerminalSuccessful", resourceCulture);
            }
        }
        
        internal static string PeripheralToolsPingCashPaymentManagementSystemSuccessful {
            get {
                return ResourceManager.GetString("PeripheralToolsPingCashPaymentManagementSystemSuccessful", resourceCulture);
            }
        }
        
        internal static string PeripheralToolsPingRemoteSuccessful {
            get {
                return ResourceManager.GetString("PeripheralToolsPingRemoteSuccessful", resourceCulture);
            }
        }
        
        /// <summary>
        /// The PMSInterface block is the largest group in this part of the class and follows the
        /// same pattern: one key literal per property, identical to its name. Nothing is shared
        /// beyond ResourceManager and resourceCulture.
        /// </summary>
        internal static string PMSInterfaceAssignFamiliesToSubDepartments {
            get {
                return ResourceManager.GetString("PMSInterfaceAssignFamiliesToSubDepartments", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceAssignPaymentTypesToSubDepartments {
            get {
                return ResourceManager.GetString("PMSInterfaceAssignPaymentTypesToSubDepartments", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceButtonAssignFamilies {
            get {
                return ResourceManager.GetString("PMSInterfaceButtonAssignFamilies", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceButtonAssignPaymentTypes {
            get {
                return ResourceManager.GetString("PMSInterfaceButtonAssignPaymentTypes", resourceCulture);
            }
        }
        
        /// <summary>
        /// Error, Success and Unsuccessful for the webservice check are three keys, and the getters
        /// do not choose among them.
        /// </summary>
        internal static string PMSInterfaceCheckWebserviceError {
            get {
                return ResourceManager.GetString("PMSInterfaceCheckWebserviceError", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceCheckWebserviceSuccess {
            get {
                return ResourceManager.GetString("PMSInterfaceCheckWebserviceSuccess", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceCheckWebserviceUnsuccessful {
            get {
                return ResourceManager.GetString("PMSInterfaceCheckWebserviceUnsuccessful", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceCloneTitle {
            get {
                return ResourceManager.GetString("PMSInterfaceCloneTitle", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceDesignation {
            get {
                return ResourceManager.GetString("PMSInterfaceDesignation", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceDoesntHaveAValidVersion {
            get {
                return ResourceManager.GetString("PMSInterfaceDoesntHaveAValidVersion", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceEditTitle {
            get {
                return ResourceManager.GetString("PMSInterfaceEditTitle", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceErrorAccessDenied {
            get {
                return ResourceManager.GetString("PMSInterfaceErrorAccessDenied", resourceCulture);
            }
        }
        
        /// <summary>
        /// Long keys are looked up the same way as short ones, and only exact spelling matters. The
        /// DocumentRemove variants differ from their plain counterparts only by inserted words, so
        /// text copied between them must keep every word in place.
        /// </summary>
        internal static string PMSInterfaceErrorDocumentRemoveDoneOKButTheNewBalanceExceedsTheCreditLimit {
            get {
                return ResourceManager.GetString("PMSInterfaceErrorDocumentRemoveDoneOKButTheNewBalanceExceedsTheCreditLimit", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceErrorDocumentRemoveInsertingTransactionOnReservationBalanceExceedsTheCreditLimit {
            get {
                return ResourceManager.GetString("PMSInterfaceErrorDocumentRemoveInsertingTransactionOnReservationBalanceExceedsTheCreditLimit", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceErrorDoneOKButTheNewBalanceExceedsTheCreditLimit {
            get {
                return ResourceManager.GetString("PMSInterfaceErrorDoneOKButTheNewBalanceExceedsTheCreditLimit", resourceCulture);
            }
        }
        
        /// <summary>
        /// If the stored text holds composite-format placeholders, they come back unfilled, because
        /// the getter never calls string.Format. Any substitution is up to the reader.
        /// </summary>
        internal static string PMSInterfaceErrorExceptionError {
            get {
                return ResourceManager.GetString("PMSInterfaceErrorExceptionError", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceErrorFolioNumberDoesntExist {
            get {
                return ResourceManager.GetString("PMSInterfaceErrorFolioNumberDoesntExist", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceErrorInsertingCurrentAccountRecord {
            get {
                return ResourceManager.GetString("PMSInterfaceErrorInsertingCurrentAccountRecord", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceErrorInsertingTransaction {
            get {
                return ResourceManager.GetString("PMSInterfaceErrorInsertingTransaction", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceErrorInsertingTransactionOnReservation {
            get {
                return ResourceManager.GetString("PMSInterfaceErrorInsertingTransactionOnReservation", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceErrorInsertingTransactionOnReservationBalanceExceedsTheCreditLimit {
            get {
                return ResourceManager.GetString("PMSInterfaceErrorInsertingTransactionOnReservationBalanceExceedsTheCreditLimit", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceErrorInsertingTransactionOnTheTransferToReservation {
            get {
                return ResourceManager.GetString("PMSInterfaceErrorInsertingTransactionOnTheTransferToReservation", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceErrorInvalidLoginOrPassword {
            get {
                return ResourceManager.GetString("PMSInterfaceErrorInvalidLoginOrPassword", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceErrorInvalidXMLStructure {
            get {
                return ResourceManager.GetString("PMSInterfaceErrorInvalidXMLStructure", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceErrorModuleNotAvailable {
            get {
                return ResourceManager.GetString("PMSInterfaceErrorModuleNotAvailable", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceErrorNoContentAssigned {
            get {
                return ResourceManager.GetString("PMSInterfaceErrorNoContentAssigned", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceErrorNotActive {
            get {
                return ResourceManager.GetString("PMSInterfaceErrorNotActive", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceErrorNotConfigured {
            get {
                return ResourceManager.GetString("PMSInterfaceErrorNotConfigured", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceErrorRemoving {
            get {
                return ResourceManager.GetString("PMSInterfaceErrorRemoving", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceErrorRemovingInUse {
            get {
                return ResourceManager.GetString("PMSInterfaceErrorRemovingInUse", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceErrorReservationRequestError {
            get {
                return ResourceManager.GetString("PMSInterfaceErrorReservationRequestError", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceErrorSubDepartmentDoesntExist {
            get {
                return ResourceManager.GetString("PMSInterfaceErrorSubDepartmentDoesntExist", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceErrorTheReservationTransactionOrTheDailyTransactionDoesNotExist {
            get {
                return ResourceManager.GetString("PMSInterfaceErrorTheReservationTransactionOrTheDailyTransactionDoesNotExist", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceErrorTransferToFolioNumberIsIncorrectOrNotRegistered {
            get {
                return ResourceManager.GetString("PMSInterfaceErrorTransferToFolioNumberIsIncorrectOrNotRegistered", resourceCulture);
            }
        }
        
        /// <summary>
        /// This code never substitutes ErrorUndefined for a missing entry. A key absent from every
        /// resource set still yields null, not this text.
        /// </summary>
        internal static string PMSInterfaceErrorUndefined {
            get {
                return ResourceManager.GetString("PMSInterfaceErrorUndefined", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceErrorUpdatingTheBalanceOnTheReservation {
            get {
                return ResourceManager.GetString("PMSInterfaceErrorUpdatingTheBalanceOnTheReservation", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceErrorUpdatingTheBalanceOnTheTransferToReservation {
            get {
                return ResourceManager.GetString("PMSInterfaceErrorUpdatingTheBalanceOnTheTransferToReservation", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceErrorUpdatingTheDailyTransactionsToBeDeleted {
            get {
                return ResourceManager.GetString("PMSInterfaceErrorUpdatingTheDailyTransactionsToBeDeleted", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceErrorUpdatingTheReservationValues {
            get {
                return ResourceManager.GetString("PMSInterfaceErrorUpdatingTheReservationValues", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceErrorUpdatingTheTransactionToBeDeleted {
            get {
                return ResourceManager.GetString("PMSInterfaceErrorUpdatingTheTransactionToBeDeleted", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceErrorWebserviceConnectedButNoReservationsFound {
            get {
                return ResourceManager.GetString("PMSInterfaceErrorWebserviceConnectedButNoReservationsFound", resourceCulture);
            }
        }
        
        /// <summary>
        /// Every word inside a key literal, product names included, must stay exactly as stored,
        /// because the lookup compares the whole key.
        /// </summary>
        internal static string PMSInterfaceErrorWinmaxDateAndPMSDateDoNotMatch {
            get {
                return ResourceManager.GetString("PMSInterfaceErrorWinmaxDateAndPMSDateDoNotMatch", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceErrorWrongAgencyID {
            get {
                return ResourceManager.GetString("PMSInterfaceErrorWrongAgencyID", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceFamiliesServiceZones {
            get {
                return ResourceManager.GetString("PMSInterfaceFamiliesServiceZones", resourceCulture);
            }
        }
        
        /// <summary>
        /// FolioSelectType and its Both, ByCard and ByRoom variants are four separate entries with
        /// no link in this code to any enum or setting. Adding a fifth option means adding both a
        /// resource entry and a property whose literal matches it.
        /// </summary>
        internal static string PMSInterfaceFolioSelectType {
            get {
                return ResourceManager.GetString("PMSInterfaceFolioSelectType", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceFolioSelectTypeBoth {
            get {
                return ResourceManager.GetString("PMSInterfaceFolioSelectTypeBoth", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceFolioSelectTypeByCard {
            get {
                return ResourceManager.GetString("PMSInterfaceFolioSelectTypeByCard", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceFolioSelectTypeByRoom {
            get {
                return ResourceManager.GetString("PMSInterfaceFolioSelectTypeByRoom", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceHotelName {
            get {
                return ResourceManager.GetString("PMSInterfaceHotelName", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceInsertTitle {
            get {
                return ResourceManager.GetString("PMSInterfaceInsertTitle", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceIsActive {
            get {
                return ResourceManager.GetString("PMSInterfaceIsActive", resourceCulture);
            }
        }
        
        internal static string PMSInterfacePaymentsSubDepartmentCode {
            get {
                return ResourceManager.GetString("PMSInterfacePaymentsSubDepartmentCode", resourceCulture);
            }
        }
        
        internal static string PMSInterfacePaymentTypesServiceZones {
            get {
                return ResourceManager.GetString("PMSInterfacePaymentTypesServiceZones", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceRegisterConsumptionClassification {
            get {
                return ResourceManager.GetString("PMSInterfaceRegisterConsumptionClassification", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceRegisterWalkByTransactions {
            get {
                return ResourceManager.GetString("PMSInterfaceRegisterWalkByTransactions", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceRemovePassword {
            get {
                return ResourceManager.GetString("PMSInterfaceRemovePassword", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceRevenuesSubDepartmentCode {
            get {
                return ResourceManager.GetString("PMSInterfaceRevenuesSubDepartmentCode", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceShowGuestList {
            get {
                return ResourceManager.GetString("PMSInterfaceShowGuestList", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceSubDepartmentRelationCode {
            get {
                return ResourceManager.GetString("PMSInterfaceSubDepartmentRelationCode", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceSubDepartmentRelationDesignation {
            get {
                return ResourceManager.GetString("PMSInterfaceSubDepartmentRelationDesignation", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceSubDepartmentRelationSubDepartment {
            get {
                return ResourceManager.GetString("PMSInterfaceSubDepartmentRelationSubDepartment", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceTabConfiguration {
            get {
                return ResourceManager.GetString("PMSInterfaceTabConfiguration", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceTabSubDepartments {
            get {
                return ResourceManager.GetString("PMSInterfaceTabSubDepartments", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceTerminalNumber {
            get {
                return ResourceManager.GetString("PMSInterfaceTerminalNumber", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceType {
            get {
                return ResourceManager.GetString("PMSInterfaceType", resourceCulture);
            }
        }
        
        /// <summary>
        /// InovGuest and MicrosoftDynamicsBeLive are the two keys that extend PMSInterfaceType, and
        /// each getter returns only its own entry.
        /// </summary>
        internal static string PMSInterfaceTypeInovGuest {
            get {
                return ResourceManager.GetString("PMSInterfaceTypeInovGuest", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceTypeMicrosoftDynamicsBeLive {
            get {
                return ResourceManager.GetString("PMSInterfaceTypeMicrosoftDynamicsBeLive", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceUpdateError {
            get {
                return ResourceManager.GetString("PMSInterfaceUpdateError", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceUpdateErrorDesignationInUse {
            get {
                return ResourceManager.GetString("PMSInterfaceUpdateErrorDesignationInUse", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceUseCard {
            get {
                return ResourceManager.GetString("PMSInterfaceUseCard", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceUserLogin {
            get {
                return ResourceManager.GetString("PMSInterfaceUserLogin", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceWarningSubject {
            get {
                return ResourceManager.GetString("PMSInterfaceWarningSubject", resourceCulture);
            }
        }
        
        /// <summary>
        /// The webservice login, password and URL getters read only the resource entries under
        /// their keys. They fetch no connection setting, and the strings they return are whatever
        /// the resource sets hold for the culture in use.
        /// </summary>
        internal static string PMSInterfaceWebserviceLogin {
            get {
                return ResourceManager.GetString("PMSInterfaceWebserviceLogin", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceWebservicePassword {
            get {
                return ResourceManager.GetString("PMSInterfaceWebservicePassword", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceWebserviceURL {
            get {
                return ResourceManager.GetString("PMSInterfaceWebserviceURL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three PoleDisplayCharacterMapping keys, European, None and PC858, are independent
        /// lookups. The getter does no encoding work and returns only the stored text.
        /// </summary>
        internal static string PoleDisplayCharacterMappingEuropean {
            get {
                return ResourceManager.GetString("PoleDisplayCharacterMappingEuropean", resourceCulture);
            }
        }
        
        internal static string PoleDisplayCharacterMappingNone {
            get {
                return ResourceManager.GetString("PoleDisplayCharacterMappingNone", resourceCulture);
            }
        }
        
        internal static string PoleDisplayCharacterMappingPC858 {
            get {
                return ResourceManager.GetString("PoleDisplayCharacterMappingPC858", resourceCulture);
            }
        }
        
        internal static string PoleDisplayMessageArticleValueTypeArticleTotal {
            get {
                return ResourceManager.GetString("PoleDisplayMessageArticleValueTypeArticleTotal", resourceCulture);
            }
        }
        
        internal static string PoleDisplayMessageArticleValueTypeQtdUnitary {
            get {
                return ResourceManager.GetString("PoleDisplayMessageArticleValueTypeQtdUnitary", resourceCulture);
            }
        }
        
        /// <summary>
        /// The five parity keys carry the same suffixes as the System.IO.Ports.Parity members Even,
        /// Mark, None, Odd and Space. No code here refers to that enum, so the match holds only by
        /// spelling, and nothing in this class maps between them.
        /// </summary>
        internal static string PoleDisplaySerialPortParityEven {
            get {
                return ResourceManager.GetString("PoleDisplaySerialPortParityEven", resourceCulture);
            }
        }
        
        internal static string PoleDisplaySerialPortParityMark {
            get {
                return ResourceManager.GetString("PoleDisplaySerialPortParityMark", resourceCulture);
            }
        }
        
        internal static string PoleDisplaySerialPortParityNone {
            get {
                return ResourceManager.GetString("PoleDisplaySerialPortParityNone", resourceCulture);
            }
        }
        
        internal static string PoleDisplaySerialPortParityOdd {
            get {
                return ResourceManager.GetString("PoleDisplaySerialPortParityOdd", resourceCulture);
            }
        }
        
        internal static string PoleDisplaySerialPortParitySpace {
            get {
                return ResourceManager.GetString("PoleDisplaySerialPortParitySpace", resourceCulture);
            }
        }
        
        /// <summary>
        /// The four stop-bit keys likewise share suffixes with the System.IO.Ports.StopBits members
        /// None, One, OnePointFive and Two. Again, no code links the enum to these properties.
        /// </summary>
        internal static string PoleDisplaySerialPortStopBitsNone {
            get {
                return ResourceManager.GetString("PoleDisplaySerialPortStopBitsNone", resourceCulture);
            }
        }
        
        internal static string PoleDisplaySerialPortStopBitsOne {
            get {
                return ResourceManager.GetString("PoleDisplaySerialPortStopBitsOne", resourceCulture);
            }
        }
        
        internal static string PoleDisplaySerialPortStopBitsOnePointFive {
            get {
                return ResourceManager.GetString("PoleDisplaySerialPortStopBitsOnePointFive", resourceCulture);
            }
        }
        
        internal static string PoleDisplaySerialPortStopBitsTwo {
            get {
                return ResourceManager.GetString("PoleDisplaySerialPortStopBitsTwo", resourceCulture);
            }
        }
        
        /// <summary>
        /// POS is the shortest key in this part of the class and behaves like every other one: a
        /// single case-sensitive lookup that returns null if the entry is absent.
        /// </summary>
        internal static string POS {
            get {
                return ResourceManager.GetString("POS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The plain and WithSplits discount warnings are distinct keys, and nothing here falls
        /// back from one to the other.
        /// </summary>
        internal static string POSAddDiscountWarning {
            get {
                return ResourceManager.GetString("POSAddDiscountWarning", resourceCulture);
            }
        }
        
        internal static string POSAddDiscountWarningWithSplits {
            get {
                return ResourceManager.GetString("POSAddDiscountWarningWithSplits", resourceCulture);
            }
        }
        
        internal static string POSApplicationIdiom {
            get {
                return ResourceManager.GetString("POSApplicationIdiom", resourceCulture);
            }
        }
        
        /// <summary>
        /// The literal POSArticleBatchs must stay spelled exactly as its resource entry. Changing
        /// it in only one place breaks the lookup, and the getter then returns null.
        /// </summary>
        internal static string POSArticleBatchs {
            get {
                return ResourceManager.GetString("POSArticleBatchs", resourceCulture);
            }
        }
        
        internal static string POSArticleCodeToViewStock {
            get {
                return ResourceManager.GetString("POSArticleCodeToViewStock", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sort order by Code and by Designation appears for both descriptives and extras, and each
        /// of the four is its own entry.
        /// </summary>
        internal static string POSArticleDescriptivesSortOrderCode {
            get {
                return ResourceManager.GetString("POSArticleDescriptivesSortOrderCode", resourceCulture);
            }
        }
        
        internal static string POSArticleDescriptivesSortOrderDesignation {
            get {
                return ResourceManager.GetString("POSArticleDescriptivesSortOrderDesignation", resourceCulture);
            }
        }
        
        internal static string POSArticleDoesNotExist {
            get {
                return ResourceManager.GetString("POSArticleDoesNotExist", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three POSArticleDont keys for descriptives, extras and holds differ only in their
        /// last word, so a copy that keeps the wrong ending reads a neighbouring entry without any
        /// error.
        /// </summary>
        internal static string POSArticleDontHaveDescriptives {
            get {
                return ResourceManager.GetString("POSArticleDontHaveDescriptives", resourceCulture);
            }
        }
        
        internal static string POSArticleDontHaveExtras {
            get {
                return ResourceManager.GetString("POSArticleDontHaveExtras", resourceCulture);
            }
        }
        
        internal static string POSArticleDontHaveHolds {
            get {
                return ResourceManager.GetString("POSArticleDontHaveHolds", resourceCulture);
            }
        }
        
        internal static string POSArticleExemptionReason {
            get {
                return ResourceManager.GetString("POSArticleExemptionReason", resourceCulture);
            }
        }
        
        internal static string POSArticleExtrasSortOrderCode {
            get {
                return ResourceManager.GetString("POSArticleExtrasSortOrderCode", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last entry in this part of the class. A new key starting with POSArticle
        /// that sorts after Extras would follow here if the key order ignoring case is kept.
        /// </summary>
        internal static string POSArticleExtrasSortOrderDesignation {
            get {
                // Lookup and fallback work as in every getter above, and a change to
                // resourceCulture takes effect here on the next read.
                return ResourceManager.GetString("POSArticleExtrasSortOrderDesignation", resourceCulture);
            }
        }
    }
}
