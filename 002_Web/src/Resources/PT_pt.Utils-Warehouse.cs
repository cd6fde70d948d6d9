/*
 * Exposes localized texts as static, read-only properties on the partial resource class `PT_pt`.
 * Each getter passes a fixed key string to `ResourceManager.GetString` along with the class's
 * `resourceCulture` value and returns the result. The keys cover utilities such as document order
 * resolution, end-of-day and end-of-month processing, export, SEPA file generation, search and
 * password change, plus visual-interface settings and warehouse fields. No getter keeps state of
 * its own, so every read performs a fresh lookup and follows whatever culture and resource data
 * are current at that moment. The members appear in case-insensitive alphabetical order of their
 * keys, and in every one the key literal is identical to the property name.
 */
namespace Web.Resources {
    internal partial class PT_pt {
        
        /// <summary>
        /// First of six accessors whose keys start with UtilsDocumentsResolveOrder. Like every
        /// getter in this block, it passes a key equal to its own property name. The key is a plain
        /// string literal, so renaming the property does not rename the key, and the resource entry
        /// must keep the literal exactly as written here.
        /// </summary>
        internal static string UtilsDocumentsResolveOrderDocumentType {
            get {
                // The culture argument is `resourceCulture`. With a null culture,
                // `ResourceManager.GetString` uses the current thread's UI culture. A key absent
                // from the chosen culture falls back through its parent cultures, for example
                // pt-PT to pt, and then to the neutral resources.
                return ResourceManager.GetString("UtilsDocumentsResolveOrderDocumentType", resourceCulture);
            }
        }
        
        /// <summary>
        /// The result is null, not an exception, when no resource set along the fallback chain
        /// contains this key. Code that formats, concatenates or measures the returned text must
        /// therefore allow for a null value.
        /// </summary>
        internal static string UtilsDocumentsResolveOrderDocumentYear {
            get {
                // The key match in `ResourceManager` is case-sensitive unless the manager's
                // `IgnoreCase` flag is set. The literal must therefore match the stored entry
                // letter for letter, including the capital Y in Year.
                return ResourceManager.GetString("UtilsDocumentsResolveOrderDocumentYear", resourceCulture);
            }
        }
        
        /// <summary>
        /// This getter caches nothing. Each read repeats the lookup, so if `resourceCulture`
        /// changes between two reads, the second read returns the text for the new culture.
        /// </summary>
        internal static string UtilsDocumentsResolveOrderEntityCode {
            get {
                return ResourceManager.GetString("UtilsDocumentsResolveOrderEntityCode", resourceCulture);
            }
        }
        
        /// <summary>
        /// The property has only a getter, so assigning to it does not compile. The text can only
        /// be changed through the resource data that the lookup reads.
        /// </summary>
        internal static string UtilsDocumentsResolveOrderFinished {
            get {
                return ResourceManager.GetString("UtilsDocumentsResolveOrderFinished", resourceCulture);
            }
        }
        
        /// <summary>
        /// Being `internal`, the property is reachable only from within the same assembly. Being
        /// `static`, it needs no `PT_pt` instance, so any code in the assembly can read it at any
        /// time after the resource manager can be created.
        /// </summary>
        internal static string UtilsDocumentsResolveOrderTerminalConfigurationCode {
            get {
                return ResourceManager.GetString("UtilsDocumentsResolveOrderTerminalConfigurationCode", resourceCulture);
            }
        }
        
        /// <summary>
        /// Last of the six UtilsDocumentsResolveOrder keys. A new key in this run belongs at its
        /// case-insensitive alphabetical position so that the ordering shown throughout the block
        /// stays intact.
        /// </summary>
        internal static string UtilsDocumentsResolveOrderWarehouseCode {
            get {
                return ResourceManager.GetString("UtilsDocumentsResolveOrderWarehouseCode", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of four keys with the prefix UtilsDocumentsSale. ChangeDate sorts before
        /// ChangeTotalLiquidated because the letter D comes before T at the first position where
        /// the two keys differ.
        /// </summary>
        internal static string UtilsDocumentsSaleChangeDateWindowTitle {
            get {
                return ResourceManager.GetString("UtilsDocumentsSaleChangeDateWindowTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is long but is still a single literal. A typo here would not be caught at
        /// compile time; it would only show up as a null result when the lookup finds no matching
        /// entry.
        /// </summary>
        internal static string UtilsDocumentsSaleChangeTotalLiquidatedWindowTitle {
            get {
                return ResourceManager.GetString("UtilsDocumentsSaleChangeTotalLiquidatedWindowTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reads go through the same shared lookup as every other member of the class, so there is
        /// no per-property setup. A missing resource file affects all accessors at once rather than
        /// this one alone.
        /// </summary>
        internal static string UtilsDocumentsSaleOpenWindowTitle {
            get {
                return ResourceManager.GetString("UtilsDocumentsSaleOpenWindowTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// If the lookup finds neither a culture-specific resource set nor neutral resources, the
        /// standard `ResourceManager` throws `MissingManifestResourceException` instead of
        /// returning null. That exception propagates out of this getter unchanged.
        /// </summary>
        internal static string UtilsDocumentsSaleRemoveWindowTitle {
            get {
                return ResourceManager.GetString("UtilsDocumentsSaleRemoveWindowTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Start of the UtilsEndOfDay keys. The four plain UtilsEndOfDay entries come before the
        /// UtilsEndOfDayOrMonth entries because, at the first differing letter, Operation's p sorts
        /// before Or's r.
        /// </summary>
        internal static string UtilsEndOfDayConfirm {
            get {
                return ResourceManager.GetString("UtilsEndOfDayConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        /// The returned string is used exactly as stored. No trimming, formatting or substitution
        /// happens in this getter, so any placeholders in the resource text must be filled by the
        /// caller.
        /// </summary>
        internal static string UtilsEndOfDayListOperations {
            get {
                return ResourceManager.GetString("UtilsEndOfDayListOperations", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each property fetches exactly one key. Texts that belong together, such as a title and
        /// its content, are fetched separately and can come from different fallback levels if only
        /// one of them is translated for the current culture.
        /// </summary>
        internal static string UtilsEndOfDayLogTitle {
            get {
                return ResourceManager.GetString("UtilsEndOfDayLogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// The last plain UtilsEndOfDay key. The next accessor begins the longer
        /// UtilsEndOfDayOrMonth run, which continues through the ProcessingEmailLog entry.
        /// </summary>
        internal static string UtilsEndOfDayOperationName {
            get {
                return ResourceManager.GetString("UtilsEndOfDayOperationName", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of the UtilsEndOfDayOrMonth keys. The getter body is the same shape as all the
        /// others; only the literal differs. The literal alone decides which text comes back,
        /// whatever the property is called.
        /// </summary>
        internal static string UtilsEndOfDayOrMonthCashPaymentManagementSystemMaintenance {
            get {
                return ResourceManager.GetString("UtilsEndOfDayOrMonthCashPaymentManagementSystemMaintenance", resourceCulture);
            }
        }
        
        /// <summary>
        /// FinishedWithError, FinishedWithErrorPrintingReports and FinishedWithSuccess are separate
        /// keys. Each lookup is an exact match, so asking for the shorter key never returns the
        /// text of the longer one or the other way round.
        /// </summary>
        internal static string UtilsEndOfDayOrMonthFinishedWithError {
            get {
                return ResourceManager.GetString("UtilsEndOfDayOrMonthFinishedWithError", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key extends FinishedWithError and therefore sorts directly after it. Under the
        /// block's ordering, a shorter key that is a prefix of a longer one always comes first.
        /// </summary>
        internal static string UtilsEndOfDayOrMonthFinishedWithErrorPrintingReports {
            get {
                return ResourceManager.GetString("UtilsEndOfDayOrMonthFinishedWithErrorPrintingReports", resourceCulture);
            }
        }
        
        /// <summary>
        /// If this key is present only in the neutral resources and not in the culture named by
        /// `resourceCulture`, the lookup still succeeds by falling back to the neutral entry, so
        /// the text does not come back null.
        /// </summary>
        internal static string UtilsEndOfDayOrMonthFinishedWithSuccess {
            get {
                return ResourceManager.GetString("UtilsEndOfDayOrMonthFinishedWithSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like the other members, this reads the `ResourceManager` and `resourceCulture` members
        /// shared across the partial class. Declaring a property with the same name in another part
        /// of `PT_pt` would be a compile error.
        /// </summary>
        internal static string UtilsEndOfDayOrMonthInitializing {
            get {
                return ResourceManager.GetString("UtilsEndOfDayOrMonthInitializing", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of the PrintingReport keys. Articles sorts before Families by its first letter,
        /// and the PrintingReports and PrintingReportT entries follow further down.
        /// </summary>
        internal static string UtilsEndOfDayOrMonthPrintingReportArticles {
            get {
                return ResourceManager.GetString("UtilsEndOfDayOrMonthPrintingReportArticles", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Families key differs from its neighbours only in its last word. A misspelling would
        /// leave the lookup returning null, with no compile-time error.
        /// </summary>
        internal static string UtilsEndOfDayOrMonthPrintingReportFamilies {
            get {
                return ResourceManager.GetString("UtilsEndOfDayOrMonthPrintingReportFamilies", resourceCulture);
            }
        }
        
        /// <summary>
        /// PrintingReportsInClient sorts between Families and TerminalCashFlow because the ordering
        /// ignores case. The s after Report compares below the capital T of the next key, even
        /// though ordinal comparison would place the capital letter first.
        /// </summary>
        internal static string UtilsEndOfDayOrMonthPrintingReportsInClient {
            get {
                return ResourceManager.GetString("UtilsEndOfDayOrMonthPrintingReportsInClient", resourceCulture);
            }
        }
        
        /// <summary>
        /// The TerminalCashFlow entry begins the run of PrintingReportT keys. It is followed by the
        /// three TotalsByDay and TotalsByHours neighbours and then the payment-type and
        /// sales-person totals.
        /// </summary>
        internal static string UtilsEndOfDayOrMonthPrintingReportTerminalCashFlow {
            get {
                return ResourceManager.GetString("UtilsEndOfDayOrMonthPrintingReportTerminalCashFlow", resourceCulture);
            }
        }
        
        /// <summary>
        /// TotalsByDay and TotalsByHours are separate entries looked up independently. Nothing here
        /// derives one from the other or from a shared template.
        /// </summary>
        internal static string UtilsEndOfDayOrMonthPrintingReportTotalsByDay {
            get {
                return ResourceManager.GetString("UtilsEndOfDayOrMonthPrintingReportTotalsByDay", resourceCulture);
            }
        }
        
        /// <summary>
        /// Another single-key accessor. When the lookup fails to find the key anywhere in the
        /// fallback chain, this property reads as null, not as an empty string.
        /// </summary>
        internal static string UtilsEndOfDayOrMonthPrintingReportTotalsByHours {
            get {
                return ResourceManager.GetString("UtilsEndOfDayOrMonthPrintingReportTotalsByHours", resourceCulture);
            }
        }
        
        /// <summary>
        /// TotalsByPaymentTypes sorts after TotalsByHours and before TotalsBySalesPerson by the
        /// letter following TotalsBy: H, then P, then S.
        /// </summary>
        internal static string UtilsEndOfDayOrMonthPrintingReportTotalsByPaymentTypes {
            get {
                return ResourceManager.GetString("UtilsEndOfDayOrMonthPrintingReportTotalsByPaymentTypes", resourceCulture);
            }
        }
        
        /// <summary>
        /// Last PrintingReport key. The next accessors switch to the Processing keys of the same
        /// UtilsEndOfDayOrMonth run.
        /// </summary>
        internal static string UtilsEndOfDayOrMonthPrintingReportTotalsBySalesPerson {
            get {
                return ResourceManager.GetString("UtilsEndOfDayOrMonthPrintingReportTotalsBySalesPerson", resourceCulture);
            }
        }
        
        /// <summary>
        /// First Processing key. AdvanceDate sorts before Documents by its initial letter, and all
        /// the ProcessingDocuments variants follow it.
        /// </summary>
        internal static string UtilsEndOfDayOrMonthProcessingAdvanceDate {
            get {
                return ResourceManager.GetString("UtilsEndOfDayOrMonthProcessingAdvanceDate", resourceCulture);
            }
        }
        
        /// <summary>
        /// ProcessingDocuments is a prefix of the four Check keys and the Group key after it. Each
        /// is a distinct resource entry, fetched by exact name.
        /// </summary>
        internal static string UtilsEndOfDayOrMonthProcessingDocuments {
            get {
                return ResourceManager.GetString("UtilsEndOfDayOrMonthProcessingDocuments", resourceCulture);
            }
        }
        
        /// <summary>
        /// Start of the four ProcessingDocumentsCheckOld keys, ordered CurrentAccount, Documents,
        /// Emails, Inventories. The GroupOldCurrentAccount key comes after all of them because
        /// Check sorts before Group.
        /// </summary>
        internal static string UtilsEndOfDayOrMonthProcessingDocumentsCheckOldCurrentAccount {
            get {
                return ResourceManager.GetString("UtilsEndOfDayOrMonthProcessingDocumentsCheckOldCurrentAccount", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each of these Check keys resolves independently. Supplying a translation for one of them
        /// in a culture-specific resource set does not supply the others, which still fall back on
        /// their own.
        /// </summary>
        internal static string UtilsEndOfDayOrMonthProcessingDocumentsCheckOldDocuments {
            get {
                return ResourceManager.GetString("UtilsEndOfDayOrMonthProcessingDocumentsCheckOldDocuments", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter passes the literal straight to the lookup, so this property's value depends
        /// only on the resource data and on `resourceCulture`, not on any other member of this
        /// block.
        /// </summary>
        internal static string UtilsEndOfDayOrMonthProcessingDocumentsCheckOldEmails {
            get {
                return ResourceManager.GetString("UtilsEndOfDayOrMonthProcessingDocumentsCheckOldEmails", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Inventories key completes the CheckOld group. The text returned here is whatever the
        /// resource entry stores for the chosen culture, unaltered.
        /// </summary>
        internal static string UtilsEndOfDayOrMonthProcessingDocumentsCheckOldInventories {
            get {
                return ResourceManager.GetString("UtilsEndOfDayOrMonthProcessingDocumentsCheckOldInventories", resourceCulture);
            }
        }
        
        /// <summary>
        /// The GroupOldCurrentAccount key is the last ProcessingDocuments variant. Under the
        /// ordering rule it must stay after every CheckOld key.
        /// </summary>
        internal static string UtilsEndOfDayOrMonthProcessingDocumentsGroupOldCurrentAccount {
            get {
                return ResourceManager.GetString("UtilsEndOfDayOrMonthProcessingDocumentsGroupOldCurrentAccount", resourceCulture);
            }
        }
        
        /// <summary>
        /// Final UtilsEndOfDayOrMonth key. The UtilsEndOfMonth run that follows sorts after it
        /// because, at the first letter where the two prefixes differ, M follows D.
        /// </summary>
        internal static string UtilsEndOfDayOrMonthProcessingEmailLog {
            get {
                return ResourceManager.GetString("UtilsEndOfDayOrMonthProcessingEmailLog", resourceCulture);
            }
        }
        
        /// <summary>
        /// First UtilsEndOfMonth key. The same lookup shape applies: it returns the text for
        /// `resourceCulture`, falling back to parent and neutral cultures, or null if no entry
        /// exists.
        /// </summary>
        internal static string UtilsEndOfMonthConfirm {
            get {
                return ResourceManager.GetString("UtilsEndOfMonthConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        /// The EntityCurrentAccountDesignation key sorts before ErrorProcessing because, after the
        /// shared E, the n in Entity comes before the r in Error.
        /// </summary>
        internal static string UtilsEndOfMonthEntityCurrentAccountDesignation {
            get {
                return ResourceManager.GetString("UtilsEndOfMonthEntityCurrentAccountDesignation", resourceCulture);
            }
        }
        
        /// <summary>
        /// No error handling is done here. An exception raised by the lookup, such as a missing
        /// manifest resource, reaches the caller directly.
        /// </summary>
        internal static string UtilsEndOfMonthErrorProcessing {
            get {
                return ResourceManager.GetString("UtilsEndOfMonthErrorProcessing", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ListOperations key sits between ErrorProcessing and the Log keys by its initial
        /// letter, L after E and before Lo.
        /// </summary>
        internal static string UtilsEndOfMonthListOperations {
            get {
                return ResourceManager.GetString("UtilsEndOfMonthListOperations", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of the LogCashPaymentManagementSystem keys. CloseResult sorts before the three
        /// CreditTotal entries because l comes before r.
        /// </summary>
        internal static string UtilsEndOfMonthLogCashPaymentManagementSystemCloseResult {
            get {
                return ResourceManager.GetString("UtilsEndOfMonthLogCashPaymentManagementSystemCloseResult", resourceCulture);
            }
        }
        
        /// <summary>
        /// The CreditTotalCreditResult, GetTotalResult and Title keys share a long common prefix.
        /// Only their final part tells them apart, so the literal must be copied exactly for each.
        /// </summary>
        internal static string UtilsEndOfMonthLogCashPaymentManagementSystemCreditTotalCreditResult {
            get {
                return ResourceManager.GetString("UtilsEndOfMonthLogCashPaymentManagementSystemCreditTotalCreditResult", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each read of this property is a separate call into the resource manager. No value from
        /// an earlier read is reused.
        /// </summary>
        internal static string UtilsEndOfMonthLogCashPaymentManagementSystemCreditTotalGetTotalResult {
            get {
                return ResourceManager.GetString("UtilsEndOfMonthLogCashPaymentManagementSystemCreditTotalGetTotalResult", resourceCulture);
            }
        }
        
        /// <summary>
        /// Title is the last of the CreditTotal keys. The Log entries continue with the Documents,
        /// Emails, EntityCurrentAccount and Inventory Removed pairs.
        /// </summary>
        internal static string UtilsEndOfMonthLogCashPaymentManagementSystemCreditTotalTitle {
            get {
                return ResourceManager.GetString("UtilsEndOfMonthLogCashPaymentManagementSystemCreditTotalTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Content and Title keys of each Removed pair are fetched separately. Content sorts
        /// before Title, and the two need not come from the same culture if only one of them is
        /// translated.
        /// </summary>
        internal static string UtilsEndOfMonthLogDocumentsRemovedContent {
            get {
                return ResourceManager.GetString("UtilsEndOfMonthLogDocumentsRemovedContent", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Title half of the documents-removed pair. Like the others, it returns the stored
        /// text unchanged for the caller to display or combine.
        /// </summary>
        internal static string UtilsEndOfMonthLogDocumentsRemovedTitle {
            get {
                return ResourceManager.GetString("UtilsEndOfMonthLogDocumentsRemovedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Start of the emails-removed pair, again with Content ahead of Title in the ordering.
        /// </summary>
        internal static string UtilsEndOfMonthLogEmailsRemovedContent {
            get {
                return ResourceManager.GetString("UtilsEndOfMonthLogEmailsRemovedContent", resourceCulture);
            }
        }
        
        /// <summary>
        /// Title half of the emails-removed pair. A null result here means no entry for this exact
        /// key was found along the culture fallback chain.
        /// </summary>
        internal static string UtilsEndOfMonthLogEmailsRemovedTitle {
            get {
                return ResourceManager.GetString("UtilsEndOfMonthLogEmailsRemovedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Start of the entity-current-account-removed pair. Entity sorts after Emails because,
        /// following the common E, t comes after m.
        /// </summary>
        internal static string UtilsEndOfMonthLogEntityCurrentAccountRemovedContent {
            get {
                return ResourceManager.GetString("UtilsEndOfMonthLogEntityCurrentAccountRemovedContent", resourceCulture);
            }
        }
        
        /// <summary>
        /// Title half of that pair. It is looked up independently of its Content partner.
        /// </summary>
        internal static string UtilsEndOfMonthLogEntityCurrentAccountRemovedTitle {
            get {
                return ResourceManager.GetString("UtilsEndOfMonthLogEntityCurrentAccountRemovedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// The IncompleteBecauseException key sorts between the EntityCurrentAccount and Inventory
        /// pairs because Inc precedes Inv.
        /// </summary>
        internal static string UtilsEndOfMonthLogIncompleteBecauseException {
            get {
                return ResourceManager.GetString("UtilsEndOfMonthLogIncompleteBecauseException", resourceCulture);
            }
        }
        
        /// <summary>
        /// Start of the inventory-removed pair. The same rule applies: each half is its own key and
        /// its own lookup.
        /// </summary>
        internal static string UtilsEndOfMonthLogInventoryRemovedContent {
            get {
                return ResourceManager.GetString("UtilsEndOfMonthLogInventoryRemovedContent", resourceCulture);
            }
        }
        
        /// <summary>
        /// Title half of the inventory-removed pair, completing the Removed pairs in this run.
        /// </summary>
        internal static string UtilsEndOfMonthLogInventoryRemovedTitle {
            get {
                return ResourceManager.GetString("UtilsEndOfMonthLogInventoryRemovedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// The NothingProcessed key sorts after Inventory and before Title by its initial letter N.
        /// </summary>
        internal static string UtilsEndOfMonthLogNothingProcessed {
            get {
                return ResourceManager.GetString("UtilsEndOfMonthLogNothingProcessed", resourceCulture);
            }
        }
        
        /// <summary>
        /// The LogTitle key is the last Log entry. The Operation keys follow because O comes after
        /// L.
        /// </summary>
        internal static string UtilsEndOfMonthLogTitle {
            get {
                return ResourceManager.GetString("UtilsEndOfMonthLogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of the UtilsEndOfMonthOperation keys. The CheckOld entries mirror the four used in
        /// the UtilsEndOfDayOrMonthProcessingDocuments run, but they are separate keys with their
        /// own stored texts.
        /// </summary>
        internal static string UtilsEndOfMonthOperationCheckOldCurrentAccount {
            get {
                return ResourceManager.GetString("UtilsEndOfMonthOperationCheckOldCurrentAccount", resourceCulture);
            }
        }
        
        /// <summary>
        /// Because these keys differ from the ProcessingDocuments ones, changing one resource entry
        /// does not change the other, even where the two texts are meant to match.
        /// </summary>
        internal static string UtilsEndOfMonthOperationCheckOldDocuments {
            get {
                return ResourceManager.GetString("UtilsEndOfMonthOperationCheckOldDocuments", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same exact-match lookup. If the Emails key is missing, this property returns null even
        /// when the similarly named ProcessingDocumentsCheckOldEmails key exists.
        /// </summary>
        internal static string UtilsEndOfMonthOperationCheckOldEmails {
            get {
                return ResourceManager.GetString("UtilsEndOfMonthOperationCheckOldEmails", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Inventories key is the last CheckOld entry of this run. The Group and Name keys
        /// follow.
        /// </summary>
        internal static string UtilsEndOfMonthOperationCheckOldInventories {
            get {
                return ResourceManager.GetString("UtilsEndOfMonthOperationCheckOldInventories", resourceCulture);
            }
        }
        
        /// <summary>
        /// GroupOldCurrentAccount sorts after every CheckOld key because G follows C.
        /// </summary>
        internal static string UtilsEndOfMonthOperationGroupOldCurrentAccount {
            get {
                return ResourceManager.GetString("UtilsEndOfMonthOperationGroupOldCurrentAccount", resourceCulture);
            }
        }
        
        /// <summary>
        /// Final UtilsEndOfMonth key. Name sorts after GroupOldCurrentAccount by its initial
        /// letter.
        /// </summary>
        internal static string UtilsEndOfMonthOperationName {
            get {
                return ResourceManager.GetString("UtilsEndOfMonthOperationName", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of the five UtilsEntityCurrentAccountConversionProgressBox keys. This run sorts
        /// after UtilsEndOfMonth because Ent follows End.
        /// </summary>
        internal static string UtilsEntityCurrentAccountConversionProgressBoxCheckingDocumentTypes {
            get {
                return ResourceManager.GetString("UtilsEntityCurrentAccountConversionProgressBoxCheckingDocumentTypes", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Converting key. The five ProgressBox keys are ordered Checking, Converting, Ended,
        /// EndedWithWarning, RemovingTransactions.
        /// </summary>
        internal static string UtilsEntityCurrentAccountConversionProgressBoxConverting {
            get {
                return ResourceManager.GetString("UtilsEntityCurrentAccountConversionProgressBoxConverting", resourceCulture);
            }
        }
        
        /// <summary>
        /// Ended is a prefix of EndedWithWarning and therefore comes first. The two are looked up
        /// separately and return different entries.
        /// </summary>
        internal static string UtilsEntityCurrentAccountConversionProgressBoxEnded {
            get {
                return ResourceManager.GetString("UtilsEntityCurrentAccountConversionProgressBoxEnded", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns the EndedWithWarning entry for the chosen culture, or null if that exact key is
        /// absent from every fallback level.
        /// </summary>
        internal static string UtilsEntityCurrentAccountConversionProgressBoxEndedWithWarning {
            get {
                return ResourceManager.GetString("UtilsEntityCurrentAccountConversionProgressBoxEndedWithWarning", resourceCulture);
            }
        }
        
        /// <summary>
        /// Last ProgressBox key. The UtilsExport keys follow because x sorts after n.
        /// </summary>
        internal static string UtilsEntityCurrentAccountConversionProgressBoxRemovingTransactions {
            get {
                return ResourceManager.GetString("UtilsEntityCurrentAccountConversionProgressBoxRemovingTransactions", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of five UtilsExport keys, ordered Compress, Encoding, Format,
        /// InventoryConfirmation, SAFTConfirmation.
        /// </summary>
        internal static string UtilsExportCompress {
            get {
                return ResourceManager.GetString("UtilsExportCompress", resourceCulture);
            }
        }
        
        /// <summary>
        /// UtilsExportEncoding is a different key from the later UtilsImportEncoding. Each lookup
        /// returns only its own entry.
        /// </summary>
        internal static string UtilsExportEncoding {
            get {
                return ResourceManager.GetString("UtilsExportEncoding", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same shared lookup. The returned text carries no formatting applied by this class.
        /// </summary>
        internal static string UtilsExportFormat {
            get {
                return ResourceManager.GetString("UtilsExportFormat", resourceCulture);
            }
        }
        
        internal static string UtilsExportInventoryConfirmation {
            get {
                return ResourceManager.GetString("UtilsExportInventoryConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key keeps SAFT in capitals. With the default case-sensitive lookup, the stored entry
        /// must use the same capitals to be found.
        /// </summary>
        internal static string UtilsExportSAFTConfirmation {
            get {
                return ResourceManager.GetString("UtilsExportSAFTConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of three UtilsGenerateSEPAFile keys, ordered FromDate, SupplierPaymentList,
        /// ToDate. The capitals in SEPA are part of the literal and must match the stored name.
        /// </summary>
        internal static string UtilsGenerateSEPAFileFromDate {
            get {
                return ResourceManager.GetString("UtilsGenerateSEPAFileFromDate", resourceCulture);
            }
        }
        
        /// <summary>
        /// SupplierPaymentList sits between FromDate and ToDate by its initial letter S.
        /// </summary>
        internal static string UtilsGenerateSEPAFileSupplierPaymentList {
            get {
                return ResourceManager.GetString("UtilsGenerateSEPAFileSupplierPaymentList", resourceCulture);
            }
        }
        
        /// <summary>
        /// Last of the SEPA file keys. It is fetched independently of its FromDate partner.
        /// </summary>
        internal static string UtilsGenerateSEPAFileToDate {
            get {
                return ResourceManager.GetString("UtilsGenerateSEPAFileToDate", resourceCulture);
            }
        }
        
        /// <summary>
        /// The single UtilsImport key, placed after UtilsGenerate and before UtilsPrintMenu by the
        /// ordering rule.
        /// </summary>
        internal static string UtilsImportEncoding {
            get {
                return ResourceManager.GetString("UtilsImportEncoding", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of five UtilsPrintMenu keys. Date precedes Designation because a sorts before e.
        /// </summary>
        internal static string UtilsPrintMenuDate {
            get {
                return ResourceManager.GetString("UtilsPrintMenuDate", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Designation key, looked up by exact name in the chosen culture and then its
        /// fallbacks.
        /// </summary>
        internal static string UtilsPrintMenuDesignation {
            get {
                return ResourceManager.GetString("UtilsPrintMenuDesignation", resourceCulture);
            }
        }
        
        /// <summary>
        /// The FromDate key sorts after Designation and before Idioms by its initial letter.
        /// </summary>
        internal static string UtilsPrintMenuFromDate {
            get {
                return ResourceManager.GetString("UtilsPrintMenuFromDate", resourceCulture);
            }
        }
        
        internal static string UtilsPrintMenuIdioms {
            get {
                return ResourceManager.GetString("UtilsPrintMenuIdioms", resourceCulture);
            }
        }
        
        /// <summary>
        /// Last PrintMenu key. The UtilsSearch run follows.
        /// </summary>
        internal static string UtilsPrintMenuToDate {
            get {
                return ResourceManager.GetString("UtilsPrintMenuToDate", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of the UtilsSearch keys. Under the case-insensitive ordering, SearchFromDate
        /// precedes Searching because f precedes i, and the Results, SerialNumber, Text and Type
        /// keys come after.
        /// </summary>
        internal static string UtilsSearchBatch {
            get {
                return ResourceManager.GetString("UtilsSearchBatch", resourceCulture);
            }
        }
        
        /// <summary>
        /// CustomContentField is a separate key from the later SearchingCustomContent and
        /// SearchResultsCustomContent entries. Each lookup returns only its own text.
        /// </summary>
        internal static string UtilsSearchCustomContentField {
            get {
                return ResourceManager.GetString("UtilsSearchCustomContentField", resourceCulture);
            }
        }
        
        /// <summary>
        /// The EntityType key, placed between CustomContentField and FromDate by its initial letter
        /// E.
        /// </summary>
        internal static string UtilsSearchEntityType {
            get {
                return ResourceManager.GetString("UtilsSearchEntityType", resourceCulture);
            }
        }
        
        /// <summary>
        /// Ordinal comparison would place this key after the Searching keys, since a capital F has
        /// a lower code than i. It sits before them here because the ordering ignores case.
        /// </summary>
        internal static string UtilsSearchFromDate {
            get {
                return ResourceManager.GetString("UtilsSearchFromDate", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of four Searching keys, ordered Batch, CustomContent, SerialNumber, Text.
        /// </summary>
        internal static string UtilsSearchingBatch {
            get {
                return ResourceManager.GetString("UtilsSearchingBatch", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same lookup pattern. This property returns null when the CustomContent key is found at
        /// no fallback level.
        /// </summary>
        internal static string UtilsSearchingCustomContent {
            get {
                return ResourceManager.GetString("UtilsSearchingCustomContent", resourceCulture);
            }
        }
        
        /// <summary>
        /// The SerialNumber entry within the Searching run.
        /// </summary>
        internal static string UtilsSearchingSerialNumber {
            get {
                return ResourceManager.GetString("UtilsSearchingSerialNumber", resourceCulture);
            }
        }
        
        /// <summary>
        /// Last Searching key. The SearchResults keys follow because r comes after i.
        /// </summary>
        internal static string UtilsSearchingText {
            get {
                return ResourceManager.GetString("UtilsSearchingText", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of four SearchResults keys, mirroring the Searching ones in the same order but
        /// stored as separate entries.
        /// </summary>
        internal static string UtilsSearchResultsBatch {
            get {
                return ResourceManager.GetString("UtilsSearchResultsBatch", resourceCulture);
            }
        }
        
        /// <summary>
        /// The CustomContent entry within the SearchResults run. It does not share text with the
        /// Searching or CustomContentField keys.
        /// </summary>
        internal static string UtilsSearchResultsCustomContent {
            get {
                return ResourceManager.GetString("UtilsSearchResultsCustomContent", resourceCulture);
            }
        }
        
        /// <summary>
        /// The SerialNumber entry within the SearchResults run.
        /// </summary>
        internal static string UtilsSearchResultsSerialNumber {
            get {
                return ResourceManager.GetString("UtilsSearchResultsSerialNumber", resourceCulture);
            }
        }
        
        /// <summary>
        /// Last SearchResults key. SearchSerialNumber follows because S sorts after R.
        /// </summary>
        internal static string UtilsSearchResultsText {
            get {
                return ResourceManager.GetString("UtilsSearchResultsText", resourceCulture);
            }
        }
        
        /// <summary>
        /// SearchSerialNumber is distinct from SearchingSerialNumber and SearchResultsSerialNumber
        /// despite the shared ending.
        /// </summary>
        internal static string UtilsSearchSerialNumber {
            get {
                return ResourceManager.GetString("UtilsSearchSerialNumber", resourceCulture);
            }
        }
        
        /// <summary>
        /// SearchText sorts before SearchTransactionType because e precedes r at the first
        /// differing letter.
        /// </summary>
        internal static string UtilsSearchText {
            get {
                return ResourceManager.GetString("UtilsSearchText", resourceCulture);
            }
        }
        
        /// <summary>
        /// The TransactionType key sits between Text and Type, since Tr falls between Te and Ty.
        /// </summary>
        internal static string UtilsSearchTransactionType {
            get {
                return ResourceManager.GetString("UtilsSearchTransactionType", resourceCulture);
            }
        }
        
        /// <summary>
        /// Last UtilsSearch key. The UtilsUser run follows.
        /// </summary>
        internal static string UtilsSearchType {
            get {
                return ResourceManager.GetString("UtilsSearchType", resourceCulture);
            }
        }
        
        /// <summary>
        /// The UtilsUserAccountAccessLogDelete key sorts first in the UtilsUser run because Account
        /// precedes Change and Group.
        /// </summary>
        internal static string UtilsUserAccountAccessLogDelete {
            get {
                return ResourceManager.GetString("UtilsUserAccountAccessLogDelete", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of the UtilsUserChangePassword keys. The ErrorMessage entries are separate keys,
        /// each fetched by exact name.
        /// </summary>
        internal static string UtilsUserChangePasswordIncorrectDataErrorMessage {
            get {
                return ResourceManager.GetString("UtilsUserChangePasswordIncorrectDataErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Login key within the ChangePassword run. It sits between IncorrectData and
        /// MustHaveNewPassword by its initial letter L.
        /// </summary>
        internal static string UtilsUserChangePasswordLogin {
            get {
                return ResourceManager.GetString("UtilsUserChangePasswordLogin", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each ErrorMessage key returns only its own stored text. A missing one reads as null, not
        /// as a general message.
        /// </summary>
        internal static string UtilsUserChangePasswordMustHaveNewPasswordErrorMessage {
            get {
                return ResourceManager.GetString("UtilsUserChangePasswordMustHaveNewPasswordErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        /// The NewPasswordAuthentication key sorts before NewPasswordMustMatch because A precedes
        /// M.
        /// </summary>
        internal static string UtilsUserChangePasswordNewPasswordAuthentication {
            get {
                return ResourceManager.GetString("UtilsUserChangePasswordNewPasswordAuthentication", resourceCulture);
            }
        }
        
        /// <summary>
        /// The NewPasswordMustMatch entry, looked up by exact name like every other key here.
        /// </summary>
        internal static string UtilsUserChangePasswordNewPasswordMustMatchErrorMessage {
            get {
                return ResourceManager.GetString("UtilsUserChangePasswordNewPasswordMustMatchErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        /// The OldPasswordSameAsNew entry, placed after the NewPassword keys by its initial letter
        /// O.
        /// </summary>
        internal static string UtilsUserChangePasswordOldPasswordSameAsNewErrorMessage {
            get {
                return ResourceManager.GetString("UtilsUserChangePasswordOldPasswordSameAsNewErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        /// Last ChangePassword key. The ChangeUser keys follow because U sorts after P.
        /// </summary>
        internal static string UtilsUserChangePasswordWrongCurrentPasswordErrorMessage {
            get {
                return ResourceManager.GetString("UtilsUserChangePasswordWrongCurrentPasswordErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of two UtilsUserChangeUser keys. NewPassword precedes Password because N precedes
        /// P.
        /// </summary>
        internal static string UtilsUserChangeUserNewPassword {
            get {
                return ResourceManager.GetString("UtilsUserChangeUserNewPassword", resourceCulture);
            }
        }
        
        /// <summary>
        /// The UtilsUserChangeUserPassword key is separate from every UtilsUserChangePassword key
        /// despite the overlapping words.
        /// </summary>
        internal static string UtilsUserChangeUserPassword {
            get {
                return ResourceManager.GetString("UtilsUserChangeUserPassword", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of three UtilsUserGroupAccessMap keys, ordered Confirm, ExportedFile,
        /// ExportedFileSize.
        /// </summary>
        internal static string UtilsUserGroupAccessMapConfirm {
            get {
                return ResourceManager.GetString("UtilsUserGroupAccessMapConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        /// ExportedFile is a prefix of ExportedFileSize and so comes first. The two entries are
        /// independent lookups.
        /// </summary>
        internal static string UtilsUserGroupAccessMapExportedFile {
            get {
                return ResourceManager.GetString("UtilsUserGroupAccessMapExportedFile", resourceCulture);
            }
        }
        
        /// <summary>
        /// Last Utils key of the block. The Validation keys follow because V sorts after U.
        /// </summary>
        internal static string UtilsUserGroupAccessMapExportedFileSize {
            get {
                return ResourceManager.GetString("UtilsUserGroupAccessMapExportedFileSize", resourceCulture);
            }
        }
        
        /// <summary>
        /// The first of two Validation keys. GeneralMessage precedes GeneralTitle because M
        /// precedes T.
        /// </summary>
        internal static string ValidationGeneralMessage {
            get {
                return ResourceManager.GetString("ValidationGeneralMessage", resourceCulture);
            }
        }
        
        /// <summary>
        /// The GeneralTitle entry, fetched independently of its Message partner.
        /// </summary>
        internal static string ValidationGeneralTitle {
            get {
                return ResourceManager.GetString("ValidationGeneralTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Start of the VisualInterface keys. Articles precedes ArticleVisibleSalePrices because,
        /// ignoring case, s sorts before v.
        /// </summary>
        internal static string VisualInterfaceArticles {
            get {
                return ResourceManager.GetString("VisualInterfaceArticles", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ArticleVisibleSalePrices key is distinct from the later
        /// VisualInterfaceVisibleSalePricesDefault key. Each lookup returns only its own entry.
        /// </summary>
        internal static string VisualInterfaceArticleVisibleSalePrices {
            get {
                return ResourceManager.GetString("VisualInterfaceArticleVisibleSalePrices", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ArticleVisibleTaxes key ends the Article group, since T follows S.
        /// </summary>
        internal static string VisualInterfaceArticleVisibleTaxes {
            get {
                return ResourceManager.GetString("VisualInterfaceArticleVisibleTaxes", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same exact-match lookup. The returned text depends only on the resource data and
        /// `resourceCulture`.
        /// </summary>
        internal static string VisualInterfaceBackoffice {
            get {
                return ResourceManager.GetString("VisualInterfaceBackoffice", resourceCulture);
            }
        }
        
        /// <summary>
        /// The CloneTitle, EditTitle and InsertTitle keys are spread through the block by alphabet
        /// rather than kept together.
        /// </summary>
        internal static string VisualInterfaceCloneTitle {
            get {
                return ResourceManager.GetString("VisualInterfaceCloneTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Designation entry within the VisualInterface run, separate from the UtilsPrintMenu
        /// and Warehouse designation keys.
        /// </summary>
        internal static string VisualInterfaceDesignation {
            get {
                return ResourceManager.GetString("VisualInterfaceDesignation", resourceCulture);
            }
        }
        
        internal static string VisualInterfaceDocumentIssueVisibleLines {
            get {
                return ResourceManager.GetString("VisualInterfaceDocumentIssueVisibleLines", resourceCulture);
            }
        }
        
        /// <summary>
        /// The DocumentPaymentVisibleLines entry. The InventoryVisibleLines key is placed much
        /// later because the ordering runs over the whole key.
        /// </summary>
        internal static string VisualInterfaceDocumentPaymentVisibleLines {
            get {
                return ResourceManager.GetString("VisualInterfaceDocumentPaymentVisibleLines", resourceCulture);
            }
        }
        
        /// <summary>
        /// The EditTitle entry, placed between DocumentPayment and ErrorRemoving.
        /// </summary>
        internal static string VisualInterfaceEditTitle {
            get {
                return ResourceManager.GetString("VisualInterfaceEditTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// ErrorRemoving is a prefix of ErrorRemovingInUse and therefore comes first.
        /// </summary>
        internal static string VisualInterfaceErrorRemoving {
            get {
                return ResourceManager.GetString("VisualInterfaceErrorRemoving", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns the InUse variant only. Nothing here chooses between this key and ErrorRemoving;
        /// that choice lies with the caller.
        /// </summary>
        internal static string VisualInterfaceErrorRemovingInUse {
            get {
                return ResourceManager.GetString("VisualInterfaceErrorRemovingInUse", resourceCulture);
            }
        }
        
        /// <summary>
        /// The FileListNumberOfRows key. Like the other labels, it returns the stored text
        /// unchanged.
        /// </summary>
        internal static string VisualInterfaceFileListNumberOfRows {
            get {
                return ResourceManager.GetString("VisualInterfaceFileListNumberOfRows", resourceCulture);
            }
        }
        
        /// <summary>
        /// The General entry within the VisualInterface run.
        /// </summary>
        internal static string VisualInterfaceGeneral {
            get {
                return ResourceManager.GetString("VisualInterfaceGeneral", resourceCulture);
            }
        }
        
        /// <summary>
        /// The InsertTitle key precedes InventoryVisibleLines because s sorts before v.
        /// </summary>
        internal static string VisualInterfaceInsertTitle {
            get {
                return ResourceManager.GetString("VisualInterfaceInsertTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// The InventoryVisibleLines key sits between InsertTitle and IsActive by the same
        /// ordering.
        /// </summary>
        internal static string VisualInterfaceInventoryVisibleLines {
            get {
                return ResourceManager.GetString("VisualInterfaceInventoryVisibleLines", resourceCulture);
            }
        }
        
        /// <summary>
        /// The IsActive key, placed after the In keys because s follows n.
        /// </summary>
        internal static string VisualInterfaceIsActive {
            get {
                return ResourceManager.GetString("VisualInterfaceIsActive", resourceCulture);
            }
        }
        
        /// <summary>
        /// The MaximumReportQueryWindowHeight key precedes MobileUse because a precedes o.
        /// </summary>
        internal static string VisualInterfaceMaximumReportQueryWindowHeight {
            get {
                return ResourceManager.GetString("VisualInterfaceMaximumReportQueryWindowHeight", resourceCulture);
            }
        }
        
        /// <summary>
        /// This MobileUse key is spelled with VisualInterface, while the Automatic, No and Yes keys
        /// further down use VisualInterfac. Each spelling is looked up exactly as written.
        /// </summary>
        internal static string VisualInterfaceMobileUse {
            get {
                return ResourceManager.GetString("VisualInterfaceMobileUse", resourceCulture);
            }
        }
        
        /// <summary>
        /// The OpenReportWindowExternally entry, placed before the POS keys because p follows e.
        /// </summary>
        internal static string VisualInterfaceOpenReportWindowExternally {
            get {
                return ResourceManager.GetString("VisualInterfaceOpenReportWindowExternally", resourceCulture);
            }
        }
        
        /// <summary>
        /// POS is a prefix of every VisualInterfacePOS key below, so it sorts first among them.
        /// </summary>
        internal static string VisualInterfacePOS {
            get {
                return ResourceManager.GetString("VisualInterfacePOS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The POSFamilyPanelHeight key precedes the POSFontSize keys because a precedes o.
        /// </summary>
        internal static string VisualInterfacePOSFamilyPanelHeight {
            get {
                return ResourceManager.GetString("VisualInterfacePOSFamilyPanelHeight", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of five POSFontSizeFor keys, ordered Articles, Families, PaymentTypes,
        /// PaymentValues, Tables.
        /// </summary>
        internal static string VisualInterfacePOSFontSizeForArticlesButtons {
            get {
                return ResourceManager.GetString("VisualInterfacePOSFontSizeForArticlesButtons", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Families entry within the FontSize run.
        /// </summary>
        internal static string VisualInterfacePOSFontSizeForFamiliesButtons {
            get {
                return ResourceManager.GetString("VisualInterfacePOSFontSizeForFamiliesButtons", resourceCulture);
            }
        }
        
        /// <summary>
        /// PaymentTypes precedes PaymentValues because T precedes V.
        /// </summary>
        internal static string VisualInterfacePOSFontSizeForPaymentTypesButtons {
            get {
                return ResourceManager.GetString("VisualInterfacePOSFontSizeForPaymentTypesButtons", resourceCulture);
            }
        }
        
        /// <summary>
        /// The PaymentValues entry within the FontSize run.
        /// </summary>
        internal static string VisualInterfacePOSFontSizeForPaymentValuesButtons {
            get {
                return ResourceManager.GetString("VisualInterfacePOSFontSizeForPaymentValuesButtons", resourceCulture);
            }
        }
        
        /// <summary>
        /// The last FontSize key. The POSNumberOfVisible keys follow because N follows F.
        /// </summary>
        internal static string VisualInterfacePOSFontSizeForTablesButtons {
            get {
                return ResourceManager.GetString("VisualInterfacePOSFontSizeForTablesButtons", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of the POSNumberOfVisible keys. Columns precedes Rows for each element because C
        /// precedes R.
        /// </summary>
        internal static string VisualInterfacePOSNumberOfVisibleArticleColumns {
            get {
                return ResourceManager.GetString("VisualInterfacePOSNumberOfVisibleArticleColumns", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ArticleRows entry, paired with the ArticleColumns entry above it and fetched
        /// independently.
        /// </summary>
        internal static string VisualInterfacePOSNumberOfVisibleArticleRows {
            get {
                return ResourceManager.GetString("VisualInterfacePOSNumberOfVisibleArticleRows", resourceCulture);
            }
        }
        
        /// <summary>
        /// The FamilyColumns entry, starting the Family pair.
        /// </summary>
        internal static string VisualInterfacePOSNumberOfVisibleFamilyColumns {
            get {
                return ResourceManager.GetString("VisualInterfacePOSNumberOfVisibleFamilyColumns", resourceCulture);
            }
        }
        
        /// <summary>
        /// The FamilyRows entry, completing the Family pair.
        /// </summary>
        internal static string VisualInterfacePOSNumberOfVisibleFamilyRows {
            get {
                return ResourceManager.GetString("VisualInterfacePOSNumberOfVisibleFamilyRows", resourceCulture);
            }
        }
        
        /// <summary>
        /// The PaymentTypesColumns entry, starting the PaymentTypes pair.
        /// </summary>
        internal static string VisualInterfacePOSNumberOfVisiblePaymentTypesColumns {
            get {
                return ResourceManager.GetString("VisualInterfacePOSNumberOfVisiblePaymentTypesColumns", resourceCulture);
            }
        }
        
        /// <summary>
        /// The PaymentTypesRows entry, completing the PaymentTypes pair.
        /// </summary>
        internal static string VisualInterfacePOSNumberOfVisiblePaymentTypesRows {
            get {
                return ResourceManager.GetString("VisualInterfacePOSNumberOfVisiblePaymentTypesRows", resourceCulture);
            }
        }
        
        /// <summary>
        /// The PaymentValuesColumns entry, starting the PaymentValues pair.
        /// </summary>
        internal static string VisualInterfacePOSNumberOfVisiblePaymentValuesColumns {
            get {
                return ResourceManager.GetString("VisualInterfacePOSNumberOfVisiblePaymentValuesColumns", resourceCulture);
            }
        }
        
        /// <summary>
        /// The PaymentValuesRows entry, completing the PaymentValues pair.
        /// </summary>
        internal static string VisualInterfacePOSNumberOfVisiblePaymentValuesRows {
            get {
                return ResourceManager.GetString("VisualInterfacePOSNumberOfVisiblePaymentValuesRows", resourceCulture);
            }
        }
        
        /// <summary>
        /// The TablesColumns key has no Rows counterpart in this block. It is the last
        /// POSNumberOfVisible key.
        /// </summary>
        internal static string VisualInterfacePOSNumberOfVisibleTablesColumns {
            get {
                return ResourceManager.GetString("VisualInterfacePOSNumberOfVisibleTablesColumns", resourceCulture);
            }
        }
        
        /// <summary>
        /// The POSScrollbarOpacity key precedes POSScrollbarWidth because O precedes W.
        /// </summary>
        internal static string VisualInterfacePOSScrollbarOpacity {
            get {
                return ResourceManager.GetString("VisualInterfacePOSScrollbarOpacity", resourceCulture);
            }
        }
        
        /// <summary>
        /// The POSScrollbarWidth entry, the last key in the VisualInterfacePOS run.
        /// </summary>
        internal static string VisualInterfacePOSScrollbarWidth {
            get {
                return ResourceManager.GetString("VisualInterfacePOSScrollbarWidth", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Reports key, placed after the POS keys because R follows P.
        /// </summary>
        internal static string VisualInterfaceReports {
            get {
                return ResourceManager.GetString("VisualInterfaceReports", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Transactions entry, placed between Reports and UpdateError.
        /// </summary>
        internal static string VisualInterfaceTransactions {
            get {
                return ResourceManager.GetString("VisualInterfaceTransactions", resourceCulture);
            }
        }
        
        /// <summary>
        /// UpdateError is a prefix of UpdateErrorDesignationInUse and therefore comes first.
        /// </summary>
        internal static string VisualInterfaceUpdateError {
            get {
                return ResourceManager.GetString("VisualInterfaceUpdateError", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns only the DesignationInUse variant, looked up by exact name.
        /// </summary>
        internal static string VisualInterfaceUpdateErrorDesignationInUse {
            get {
                return ResourceManager.GetString("VisualInterfaceUpdateErrorDesignationInUse", resourceCulture);
            }
        }
        
        /// <summary>
        /// The UseDefault key precedes VisibleSalePricesDefault because U precedes V.
        /// </summary>
        internal static string VisualInterfaceUseDefault {
            get {
                return ResourceManager.GetString("VisualInterfaceUseDefault", resourceCulture);
            }
        }
        
        /// <summary>
        /// The last key spelled VisualInterface. The VisualInterfac keys that follow sort after it,
        /// because ignoring case the e compares below the M or P that comes next in those keys.
        /// </summary>
        internal static string VisualInterfaceVisibleSalePricesDefault {
            get {
                return ResourceManager.GetString("VisualInterfaceVisibleSalePricesDefault", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is spelled VisualInterfac without a final e. The lookup uses that spelling
        /// exactly, so the resource entry must carry the same spelling for this property to return
        /// text.
        /// </summary>
        internal static string VisualInterfacMobileUseAutomatic {
            get {
                return ResourceManager.GetString("VisualInterfacMobileUseAutomatic", resourceCulture);
            }
        }
        
        /// <summary>
        /// The No entry of the three MobileUse options, fetched separately from Automatic and Yes.
        /// </summary>
        internal static string VisualInterfacMobileUseNo {
            get {
                return ResourceManager.GetString("VisualInterfacMobileUseNo", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Yes entry, the last of the three MobileUse options, ordered Automatic, No, Yes.
        /// </summary>
        internal static string VisualInterfacMobileUseYes {
            get {
                return ResourceManager.GetString("VisualInterfacMobileUseYes", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of six VisualInterfacPOS keys, ordered Articles, Families, Generic, PaymentTypes,
        /// PaymentValues, Tables. They are distinct from the VisualInterfacePOS keys above because
        /// of the spelling difference.
        /// </summary>
        internal static string VisualInterfacPOSArticles {
            get {
                return ResourceManager.GetString("VisualInterfacPOSArticles", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Families entry within the VisualInterfacPOS run.
        /// </summary>
        internal static string VisualInterfacPOSFamilies {
            get {
                return ResourceManager.GetString("VisualInterfacPOSFamilies", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Generic key sits between Families and PaymentTypes, G falling between F and P.
        /// </summary>
        internal static string VisualInterfacPOSGeneric {
            get {
                return ResourceManager.GetString("VisualInterfacPOSGeneric", resourceCulture);
            }
        }
        
        /// <summary>
        /// The PaymentTypes entry, ahead of PaymentValues because T precedes V.
        /// </summary>
        internal static string VisualInterfacPOSPaymentTypes {
            get {
                return ResourceManager.GetString("VisualInterfacPOSPaymentTypes", resourceCulture);
            }
        }
        
        /// <summary>
        /// The PaymentValues entry within the VisualInterfacPOS run.
        /// </summary>
        internal static string VisualInterfacPOSPaymentValues {
            get {
                return ResourceManager.GetString("VisualInterfacPOSPaymentValues", resourceCulture);
            }
        }
        
        /// <summary>
        /// Last VisualInterfac key. The Warehouse keys follow because W sorts after V.
        /// </summary>
        internal static string VisualInterfacPOSTables {
            get {
                return ResourceManager.GetString("VisualInterfacPOSTables", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of five Warehouse keys, ordered AddVehicle, CloneTitle, Code,
        /// CodeForAccountingExport, Designation.
        /// </summary>
        internal static string WarehouseAddVehicle {
            get {
                return ResourceManager.GetString("WarehouseAddVehicle", resourceCulture);
            }
        }
        
        /// <summary>
        /// The WarehouseCloneTitle key is separate from VisualInterfaceCloneTitle. Each returns
        /// only its own stored text.
        /// </summary>
        internal static string WarehouseCloneTitle {
            get {
                return ResourceManager.GetString("WarehouseCloneTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Code is a prefix of CodeForAccountingExport and therefore sorts first.
        /// </summary>
        internal static string WarehouseCode {
            get {
                return ResourceManager.GetString("WarehouseCode", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns the CodeForAccountingExport entry, independent of the plain Code key.
        /// </summary>
        internal static string WarehouseCodeForAccountingExport {
            get {
                return ResourceManager.GetString("WarehouseCodeForAccountingExport", resourceCulture);
            }
        }
        
        /// <summary>
        /// Last accessor in this part of the class. It returns the Designation text for
        /// `resourceCulture` with the same fallback and null behaviour as every getter above.
        /// </summary>
        internal static string WarehouseDesignation {
            get {
                return ResourceManager.GetString("WarehouseDesignation", resourceCulture);
            }
        }
    }
}
