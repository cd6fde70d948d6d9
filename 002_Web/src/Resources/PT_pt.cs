/*
 * Serves text from a resource store by key. Each static property passes one fixed string key,
 * together with the shared resourceCulture, to ResourceManager.GetString and returns the result
 * unchanged. No getter caches, formats or validates anything, so each read does a fresh lookup and
 * reflects whatever culture and resources are in effect at that moment. Because every property
 * uses the same two members, the choice of culture and resource source is made once and applies to
 * all keys alike. Culture fallback, missing keys and wrongly typed entries are all handled by
 * ResourceManager, the same way for each property below.
 */
namespace Web.Resources {
    internal partial class PT_pt {

        /// <summary>
        /// The getter keeps no backing field. Every read calls GetString again, so the text always
        /// matches the culture the lookup resolves to at call time rather than being frozen at
        /// first use.
        /// </summary>
        internal static string ElectronicDocumentsAvailable {
            get {
                // The string literal drives the lookup, not the property name. ResourceManager
                // compares keys case-sensitively by default, so renaming the property is harmless.
                // Editing the literal needs a resource entry with exactly the new name, or the
                // getter returns null.
                return ResourceManager.GetString("ElectronicDocumentsAvailable", resourceCulture);
            }
        }

        /// <summary>
        /// Being static, this can be read without an instance from any code in the assembly. Being
        /// internal, other assemblies cannot reach it unless the assembly grants them access with
        /// InternalsVisibleTo.
        /// </summary>
        internal static string ElectronicDocumentsBalanceDetails {
            get {
                return ResourceManager.GetString("ElectronicDocumentsBalanceDetails", resourceCulture);
            }
        }

        /// <summary>
        /// This key and its Extended, ExtendedEDI and ExtendedPDF siblings are four independent
        /// entries. Fallback runs per key, so one of them can resolve in a specific culture while
        /// another falls back to the neutral resources.
        /// </summary>
        internal static string ElectronicDocumentsBalanceInconsistency {
            get {
                return ResourceManager.GetString("ElectronicDocumentsBalanceInconsistency", resourceCulture);
            }
        }

        /// <summary>
        /// When resourceCulture is null, GetString uses the calling thread's CurrentUICulture. The
        /// same property can then return different text on two threads that run under different UI
        /// cultures.
        /// </summary>
        internal static string ElectronicDocumentsBalanceInconsistencyExtended {
            get {
                return ResourceManager.GetString("ElectronicDocumentsBalanceInconsistencyExtended", resourceCulture);
            }
        }

        /// <summary>
        /// Fallback traced for this key: with resourceCulture set to fr-CA, GetString searches the
        /// fr-CA set, then fr, then the neutral set. The first set that holds
        /// ElectronicDocumentsBalanceInconsistencyExtendedEDI supplies the text, and if none holds
        /// it the result is null.
        /// </summary>
        internal static string ElectronicDocumentsBalanceInconsistencyExtendedEDI {
            get {
                return ResourceManager.GetString("ElectronicDocumentsBalanceInconsistencyExtendedEDI", resourceCulture);
            }
        }

        /// <summary>
        /// Nothing here switches on a document kind; a caller that needs the PDF rather than the
        /// EDI text picks this getter itself. A further variant would need both a new resource
        /// entry and a new getter following the same pattern.
        /// </summary>
        internal static string ElectronicDocumentsBalanceInconsistencyExtendedPDF {
            get {
                return ResourceManager.GetString("ElectronicDocumentsBalanceInconsistencyExtendedPDF", resourceCulture);
            }
        }

        /// <summary>
        /// If ResourceManager finds no usable resource set at all, not even the neutral one,
        /// GetString throws MissingManifestResourceException instead of returning null. A packaging
        /// problem therefore shows up at the first property read, not when the application starts.
        /// </summary>
        internal static string ElectronicDocumentsBalanceInformationEmail {
            get {
                return ResourceManager.GetString("ElectronicDocumentsBalanceInformationEmail", resourceCulture);
            }
        }

        /// <summary>
        /// If the entry stored under this key is not a string, for example a byte array or image
        /// resource, GetString throws InvalidOperationException. Every getter in this class relies
        /// on string-typed entries.
        /// </summary>
        internal static string ElectronicDocumentsBalanceInformationEmailBody {
            get {
                return ResourceManager.GetString("ElectronicDocumentsBalanceInformationEmailBody", resourceCulture);
            }
        }

        /// <summary>
        /// The body text has separate EDI and PDF entries next to the generic one above. The three
        /// are looked up independently, and none of them falls back to another; fallback works
        /// across cultures, not across keys.
        /// </summary>
        internal static string ElectronicDocumentsBalanceInformationEmailBodyEDI {
            get {
                return ResourceManager.GetString("ElectronicDocumentsBalanceInformationEmailBodyEDI", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsBalanceInformationEmailBodyPDF {
            get {
                return ResourceManager.GetString("ElectronicDocumentsBalanceInformationEmailBodyPDF", resourceCulture);
            }
        }

        /// <summary>
        /// A caller building a message reads the subject and body getters as separate calls. If one
        /// key is missing in the specific culture and the other is not, the two parts can come from
        /// different cultures.
        /// </summary>
        internal static string ElectronicDocumentsBalanceInformationEmailSubject {
            get {
                return ResourceManager.GetString("ElectronicDocumentsBalanceInformationEmailSubject", resourceCulture);
            }
        }

        /// <summary>
        /// Despite the IsActive suffix, nothing here reads or stores a flag. The value is simply
        /// the string held under this key, and a null result means the entry is missing.
        /// </summary>
        internal static string ElectronicDocumentsBalanceInformationIsActive {
            get {
                return ResourceManager.GetString("ElectronicDocumentsBalanceInformationIsActive", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsBalanceInformationType {
            get {
                return ResourceManager.GetString("ElectronicDocumentsBalanceInformationType", resourceCulture);
            }
        }

        /// <summary>
        /// Daily, Monthly and Weekly appear in alphabetical order rather than by period length.
        /// Placement in the class has no runtime effect, since each getter resolves only its own
        /// key.
        /// </summary>
        internal static string ElectronicDocumentsBalanceInformationTypeDaily {
            get {
                return ResourceManager.GetString("ElectronicDocumentsBalanceInformationTypeDaily", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsBalanceInformationTypeMonthly {
            get {
                return ResourceManager.GetString("ElectronicDocumentsBalanceInformationTypeMonthly", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsBalanceInformationTypeWeekly {
            get {
                return ResourceManager.GetString("ElectronicDocumentsBalanceInformationTypeWeekly", resourceCulture);
            }
        }

        /// <summary>
        /// The Warning family mirrors the Information family above but has no generic EmailBody
        /// key. Only the EDI and PDF body variants exist, so a caller cannot read a shared warning
        /// body from this class.
        /// </summary>
        internal static string ElectronicDocumentsBalanceWarningEmail {
            get {
                return ResourceManager.GetString("ElectronicDocumentsBalanceWarningEmail", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsBalanceWarningEmailBodyEDI {
            get {
                return ResourceManager.GetString("ElectronicDocumentsBalanceWarningEmailBodyEDI", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsBalanceWarningEmailBodyPDF {
            get {
                return ResourceManager.GetString("ElectronicDocumentsBalanceWarningEmailBodyPDF", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsBalanceWarningEmailSubject {
            get {
                return ResourceManager.GetString("ElectronicDocumentsBalanceWarningEmailSubject", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsBalanceWarningIsActive {
            get {
                return ResourceManager.GetString("ElectronicDocumentsBalanceWarningIsActive", resourceCulture);
            }
        }

        /// <summary>
        /// Yields text only. Even if a caller shows it beside a numeric minimum, this getter does
        /// no parsing, conversion or range check, and the same holds for the PDF counterpart below.
        /// </summary>
        internal static string ElectronicDocumentsBalanceWarningMinimumEDI {
            get {
                return ResourceManager.GetString("ElectronicDocumentsBalanceWarningMinimumEDI", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsBalanceWarningMinimumPDF {
            get {
                return ResourceManager.GetString("ElectronicDocumentsBalanceWarningMinimumPDF", resourceCulture);
            }
        }

        /// <summary>
        /// The key literal matches the property name letter for letter, so the resource entry must
        /// use exactly this spelling for the lookup to find it.
        /// </summary>
        internal static string ElectronicDocumentsBoughPackEmailBody {
            get {
                return ResourceManager.GetString("ElectronicDocumentsBoughPackEmailBody", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsBoughPackEmailSubject {
            get {
                return ResourceManager.GetString("ElectronicDocumentsBoughPackEmailSubject", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsBuyingPack {
            get {
                return ResourceManager.GetString("ElectronicDocumentsBuyingPack", resourceCulture);
            }
        }

        /// <summary>
        /// The confirmation message and its extended form are distinct entries. A culture may
        /// supply one and not the other, in which case only the missing one falls back.
        /// </summary>
        internal static string ElectronicDocumentsBuyPackConfirmationExtendedMessage {
            get {
                return ResourceManager.GetString("ElectronicDocumentsBuyPackConfirmationExtendedMessage", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsBuyPackConfirmationMessage {
            get {
                return ResourceManager.GetString("ElectronicDocumentsBuyPackConfirmationMessage", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsBuyPacks {
            get {
                return ResourceManager.GetString("ElectronicDocumentsBuyPacks", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsCapitalValue {
            get {
                return ResourceManager.GetString("ElectronicDocumentsCapitalValue", resourceCulture);
            }
        }

        /// <summary>
        /// Each call goes through the shared ResourceManager member, so if that member fails to
        /// initialize, every getter in the class fails the same way, not just this one.
        /// </summary>
        internal static string ElectronicDocumentsCommercialRecordWebCode {
            get {
                return ResourceManager.GetString("ElectronicDocumentsCommercialRecordWebCode", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsCommunicationWarningEmail {
            get {
                return ResourceManager.GetString("ElectronicDocumentsCommunicationWarningEmail", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsConfigurationEditTitle {
            get {
                return ResourceManager.GetString("ElectronicDocumentsConfigurationEditTitle", resourceCulture);
            }
        }

        /// <summary>
        /// The result is passed back as-is, with no trimming or null substitution. A caller that
        /// concatenates it must allow for null when the key is absent from every culture.
        /// </summary>
        internal static string ElectronicDocumentsCouldntChangeProvider {
            get {
                return ResourceManager.GetString("ElectronicDocumentsCouldntChangeProvider", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsDetails {
            get {
                return ResourceManager.GetString("ElectronicDocumentsDetails", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsEDI {
            get {
                return ResourceManager.GetString("ElectronicDocumentsEDI", resourceCulture);
            }
        }

        /// <summary>
        /// The plain error text and the Exception variant below are separate keys. Choosing between
        /// them is up to the caller; neither getter looks at an exception or adds its message.
        /// </summary>
        internal static string ElectronicDocumentsErrorBuyingPack {
            get {
                return ResourceManager.GetString("ElectronicDocumentsErrorBuyingPack", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsErrorBuyingPackException {
            get {
                return ResourceManager.GetString("ElectronicDocumentsErrorBuyingPackException", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsErrorCreatingClient {
            get {
                return ResourceManager.GetString("ElectronicDocumentsErrorCreatingClient", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsErrorGettingBalance {
            get {
                return ResourceManager.GetString("ElectronicDocumentsErrorGettingBalance", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsErrorLoadingPacks {
            get {
                return ResourceManager.GetString("ElectronicDocumentsErrorLoadingPacks", resourceCulture);
            }
        }

        /// <summary>
        /// Returns the same text on every read for a given culture and set of resources, because
        /// the getter has no inputs besides the fixed key and resourceCulture.
        /// </summary>
        internal static string ElectronicDocumentsFooterMessage {
            get {
                return ResourceManager.GetString("ElectronicDocumentsFooterMessage", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsGetCredentials {
            get {
                return ResourceManager.GetString("ElectronicDocumentsGetCredentials", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsIdentification {
            get {
                return ResourceManager.GetString("ElectronicDocumentsIdentification", resourceCulture);
            }
        }

        /// <summary>
        /// This key starts with ElectronicDocument rather than ElectronicDocuments. Code or tooling
        /// that searches entries by the plural prefix will not find it, even though it is listed
        /// among them.
        /// </summary>
        internal static string ElectronicDocumentSignedPDF {
            get {
                return ResourceManager.GetString("ElectronicDocumentSignedPDF", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsInformationConsistencyResult {
            get {
                return ResourceManager.GetString("ElectronicDocumentsInformationConsistencyResult", resourceCulture);
            }
        }

        /// <summary>
        /// Looked up under this exact spelling. An entry written any other way would not match,
        /// because the whole key is compared.
        /// </summary>
        internal static string ElectronicDocumentsInformationInconcistency {
            get {
                return ResourceManager.GetString("ElectronicDocumentsInformationInconcistency", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsPackBuyingSuccessfully {
            get {
                return ResourceManager.GetString("ElectronicDocumentsPackBuyingSuccessfully", resourceCulture);
            }
        }

        /// <summary>
        /// The Pack getters from here down to PackValue each return one label per key. Their order
        /// follows the alphabetical listing of the keys, not any order a caller lays them out in.
        /// </summary>
        internal static string ElectronicDocumentsPackCode {
            get {
                return ResourceManager.GetString("ElectronicDocumentsPackCode", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsPackCurrencyCode {
            get {
                return ResourceManager.GetString("ElectronicDocumentsPackCurrencyCode", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsPackDesignation {
            get {
                return ResourceManager.GetString("ElectronicDocumentsPackDesignation", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsPackQuantity {
            get {
                return ResourceManager.GetString("ElectronicDocumentsPackQuantity", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsPacks {
            get {
                return ResourceManager.GetString("ElectronicDocumentsPacks", resourceCulture);
            }
        }

        /// <summary>
        /// PackType is the general label, and the EDI, PDF and PDF_SAFE getters below are separate
        /// keys. Nothing links them, so a culture can translate the group partly, with the gaps
        /// falling back individually.
        /// </summary>
        internal static string ElectronicDocumentsPackType {
            get {
                return ResourceManager.GetString("ElectronicDocumentsPackType", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsPackTypeEDI {
            get {
                return ResourceManager.GetString("ElectronicDocumentsPackTypeEDI", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsPackTypePDF {
            get {
                return ResourceManager.GetString("ElectronicDocumentsPackTypePDF", resourceCulture);
            }
        }

        /// <summary>
        /// The underscore is part of the key literal, and resource keys allow it. The entry must
        /// carry the underscore in the same place for the lookup to succeed.
        /// </summary>
        internal static string ElectronicDocumentsPackTypePDF_SAFE {
            get {
                return ResourceManager.GetString("ElectronicDocumentsPackTypePDF_SAFE", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsPackValue {
            get {
                return ResourceManager.GetString("ElectronicDocumentsPackValue", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsPaymentNotificationEmail {
            get {
                return ResourceManager.GetString("ElectronicDocumentsPaymentNotificationEmail", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsPDF {
            get {
                return ResourceManager.GetString("ElectronicDocumentsPDF", resourceCulture);
            }
        }

        /// <summary>
        /// Provider labels follow the same pattern: the general Provider key, then BaseAddress,
        /// None and one key per provider name. Each resolves on its own, and the getter adds
        /// nothing to the returned text.
        /// </summary>
        internal static string ElectronicDocumentsProvider {
            get {
                return ResourceManager.GetString("ElectronicDocumentsProvider", resourceCulture);
            }
        }

        /// <summary>
        /// Despite its name, this returns the resource text stored under the key. It does not read
        /// or build any network address, and nothing here touches configuration.
        /// </summary>
        internal static string ElectronicDocumentsProviderBaseAddress {
            get {
                return ResourceManager.GetString("ElectronicDocumentsProviderBaseAddress", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsProviderNone {
            get {
                return ResourceManager.GetString("ElectronicDocumentsProviderNone", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsProviderSAFE {
            get {
                return ResourceManager.GetString("ElectronicDocumentsProviderSAFE", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsProviderSaphety {
            get {
                return ResourceManager.GetString("ElectronicDocumentsProviderSaphety", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsReload {
            get {
                return ResourceManager.GetString("ElectronicDocumentsReload", resourceCulture);
            }
        }

        /// <summary>
        /// The confirmation message and its Extended variant are looked up separately. A caller
        /// that shows both makes two independent GetString calls, each with its own fallback.
        /// </summary>
        internal static string ElectronicDocumentsReloadConfirmationMessage {
            get {
                return ResourceManager.GetString("ElectronicDocumentsReloadConfirmationMessage", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsReloadConfirmationMessageExtended {
            get {
                return ResourceManager.GetString("ElectronicDocumentsReloadConfirmationMessageExtended", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsReloading {
            get {
                return ResourceManager.GetString("ElectronicDocumentsReloading", resourceCulture);
            }
        }

        /// <summary>
        /// The three ReloadResult getters (Exception, NotSuccess, Success) are plain lookups.
        /// Deciding which outcome occurred, and so which getter to read, happens outside this
        /// class.
        /// </summary>
        internal static string ElectronicDocumentsReloadResultMessageException {
            get {
                return ResourceManager.GetString("ElectronicDocumentsReloadResultMessageException", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsReloadResultMessageNotSuccess {
            get {
                return ResourceManager.GetString("ElectronicDocumentsReloadResultMessageNotSuccess", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsReloadResultMessageSuccess {
            get {
                return ResourceManager.GetString("ElectronicDocumentsReloadResultMessageSuccess", resourceCulture);
            }
        }

        /// <summary>
        /// The SAFEAccount group runs from here to WarnWhenExpiring. Each member is a distinct key
        /// with no shared prefix handling, so renaming the group means editing every literal, not
        /// one setting.
        /// </summary>
        internal static string ElectronicDocumentsSAFEAccountCancel {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEAccountCancel", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsSAFEAccountCancelError {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEAccountCancelError", resourceCulture);
            }
        }

        /// <summary>
        /// The error body and the error subject below are separate entries. If only one is
        /// translated for a culture, the pair comes back in mixed cultures through normal per-key
        /// fallback.
        /// </summary>
        internal static string ElectronicDocumentsSAFEAccountCancelErrorBody {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEAccountCancelErrorBody", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsSAFEAccountCancelErrorSubject {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEAccountCancelErrorSubject", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsSAFEAccountCancelProcessing {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEAccountCancelProcessing", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsSAFEAccountCreate {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEAccountCreate", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsSAFEAccountCreatedSuccessfully {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEAccountCreatedSuccessfully", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsSAFEAccountCreationDate {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEAccountCreationDate", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsSAFEAccountEmail {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEAccountEmail", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsSAFEAccountExpirationDate {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEAccountExpirationDate", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsSAFEAccountLogo {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEAccountLogo", resourceCulture);
            }
        }

        /// <summary>
        /// Supplies only the message text. No file extension check runs here, and the getter takes
        /// no file or name to examine.
        /// </summary>
        internal static string ElectronicDocumentsSAFEAccountLogoInvalidFileExtension {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEAccountLogoInvalidFileExtension", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsSAFEAccountLogoPreview {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEAccountLogoPreview", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsSAFEAccountNotActivated {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEAccountNotActivated", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsSAFEAccountReplace {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEAccountReplace", resourceCulture);
            }
        }

        /// <summary>
        /// Returns a label, not a count. Any numeric signature limit a caller displays beside it
        /// comes from elsewhere, and this getter performs no arithmetic.
        /// </summary>
        internal static string ElectronicDocumentsSAFEAccountSignatureLimit {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEAccountSignatureLimit", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsSAFEAccountStatus {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEAccountStatus", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsSAFEAccountUsedSignatures {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEAccountUsedSignatures", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsSAFEAccountWarnEmail {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEAccountWarnEmail", resourceCulture);
            }
        }

        /// <summary>
        /// The two Warning getters (DaysToExpire, SignaturesToLimit) and WarnWhenExpiring resolve
        /// independently. A missing entry affects only the one getter whose literal names it.
        /// </summary>
        internal static string ElectronicDocumentsSAFEAccountWarningDaysToExpire {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEAccountWarningDaysToExpire", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsSAFEAccountWarningSignaturesToLimit {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEAccountWarningSignaturesToLimit", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsSAFEAccountWarnWhenExpiring {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEAccountWarnWhenExpiring", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsSAFECancelAccountConfirmationMessage {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFECancelAccountConfirmationMessage", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsSAFECommunicationErrorSubject {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFECommunicationErrorSubject", resourceCulture);
            }
        }

        /// <summary>
        /// The expiry subject and body are separate keys read by separate calls. Consistent wording
        /// in both depends entirely on how the resource entries are kept, since nothing here joins
        /// them.
        /// </summary>
        internal static string ElectronicDocumentsSAFEExpiredWarningEmailBody {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEExpiredWarningEmailBody", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsSAFEExpiredWarningEmailSubject {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEExpiredWarningEmailSubject", resourceCulture);
            }
        }

        /// <summary>
        /// Returns the text stored under this key, nothing more. The getter reads no credential,
        /// configuration value or user input; its only inputs are the literal and resourceCulture.
        /// </summary>
        internal static string ElectronicDocumentsSAFEMiddlewarePassword {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEMiddlewarePassword", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsSAFEMiddlewareTest {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEMiddlewareTest", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsSAFEMiddlewareUsername {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEMiddlewareUsername", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsSAFESignaturesWarningEmailBody {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFESignaturesWarningEmailBody", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsSAFESignaturesWarningEmailSubject {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFESignaturesWarningEmailSubject", resourceCulture);
            }
        }

        /// <summary>
        /// Like every getter here it can return null. That happens only when no culture in the
        /// fallback chain, neutral resources included, holds this key.
        /// </summary>
        internal static string ElectronicDocumentsSendingEmailsIsNotConfigured {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSendingEmailsIsNotConfigured", resourceCulture);
            }
        }

        /// <summary>
        /// StorePDF is the general label, and the four getters below are one key per option. They
        /// are independent lookups, so the set of options seen by a user depends on which entries
        /// exist, not on code here.
        /// </summary>
        internal static string ElectronicDocumentsStorePDF {
            get {
                return ResourceManager.GetString("ElectronicDocumentsStorePDF", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsStorePDFDefault {
            get {
                return ResourceManager.GetString("ElectronicDocumentsStorePDFDefault", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsStorePDFDontEmailStoreLocalCopy {
            get {
                return ResourceManager.GetString("ElectronicDocumentsStorePDFDontEmailStoreLocalCopy", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsStorePDFDontEmailStoreRemotely {
            get {
                return ResourceManager.GetString("ElectronicDocumentsStorePDFDontEmailStoreRemotely", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsStorePDFStoreLocalCopyAndEmail {
            get {
                return ResourceManager.GetString("ElectronicDocumentsStorePDFStoreLocalCopyAndEmail", resourceCulture);
            }
        }

        /// <summary>
        /// Tab labels run from here to TabWarningsSAFEAccount. Each is a separate key, and a tab's
        /// text changes only when its own resource entry changes.
        /// </summary>
        internal static string ElectronicDocumentsTabGeneric {
            get {
                return ResourceManager.GetString("ElectronicDocumentsTabGeneric", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsTabSAFEAccount {
            get {
                return ResourceManager.GetString("ElectronicDocumentsTabSAFEAccount", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsTabSAFEAccountLogo {
            get {
                return ResourceManager.GetString("ElectronicDocumentsTabSAFEAccountLogo", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsTabSAFEMiddleware {
            get {
                return ResourceManager.GetString("ElectronicDocumentsTabSAFEMiddleware", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsTabWarnings {
            get {
                return ResourceManager.GetString("ElectronicDocumentsTabWarnings", resourceCulture);
            }
        }

        /// <summary>
        /// The Warnings group has three sub-tab keys (Balance, Generic, SAFEAccount) beside the
        /// TabWarnings key above. Each lookup stands alone, with no nesting in the keys.
        /// </summary>
        internal static string ElectronicDocumentsTabWarningsBalance {
            get {
                return ResourceManager.GetString("ElectronicDocumentsTabWarningsBalance", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsTabWarningsGeneric {
            get {
                return ResourceManager.GetString("ElectronicDocumentsTabWarningsGeneric", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsTabWarningsSAFEAccount {
            get {
                return ResourceManager.GetString("ElectronicDocumentsTabWarningsSAFEAccount", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsTotal {
            get {
                return ResourceManager.GetString("ElectronicDocumentsTotal", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsTransactionDate {
            get {
                return ResourceManager.GetString("ElectronicDocumentsTransactionDate", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsTransactionType {
            get {
                return ResourceManager.GetString("ElectronicDocumentsTransactionType", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsUserAccount {
            get {
                return ResourceManager.GetString("ElectronicDocumentsUserAccount", resourceCulture);
            }
        }

        internal static string ElectronicDocumentsUserEmail {
            get {
                return ResourceManager.GetString("ElectronicDocumentsUserEmail", resourceCulture);
            }
        }

        /// <summary>
        /// The result is a label only. Nothing here counts retries or compares them with a maximum;
        /// the getter holds no state between calls.
        /// </summary>
        internal static string ElectronicDocumentsWarnWhenReachingMaximumNumberOfRetries {
            get {
                return ResourceManager.GetString("ElectronicDocumentsWarnWhenReachingMaximumNumberOfRetries", resourceCulture);
            }
        }

        /// <summary>
        /// The four TransactionType keys use the singular ElectronicDocument prefix, like
        /// ElectronicDocumentSignedPDF. They sort after all ElectronicDocuments keys because the
        /// listing compares letters without regard to case.
        /// </summary>
        internal static string ElectronicDocumentTransactionTypeExternalDocument {
            get {
                return ResourceManager.GetString("ElectronicDocumentTransactionTypeExternalDocument", resourceCulture);
            }
        }

        internal static string ElectronicDocumentTransactionTypeInternalDocumentEDI {
            get {
                return ResourceManager.GetString("ElectronicDocumentTransactionTypeInternalDocumentEDI", resourceCulture);
            }
        }

        internal static string ElectronicDocumentTransactionTypeInternalDocumentPDF {
            get {
                return ResourceManager.GetString("ElectronicDocumentTransactionTypeInternalDocumentPDF", resourceCulture);
            }
        }

        internal static string ElectronicDocumentTransactionTypePackAcquired {
            get {
                return ResourceManager.GetString("ElectronicDocumentTransactionTypePackAcquired", resourceCulture);
            }
        }

        /// <summary>
        /// The GenerateReferenceType getters return one option label per key:
        /// DefinedByDocumentType, DefinedByEntity, No and Yes. Picking the option is the caller's
        /// job, and the getter returns only the text for it.
        /// </summary>
        internal static string ElectronicPaymentGenerateReferenceTypeDefinedByDocumentType {
            get {
                return ResourceManager.GetString("ElectronicPaymentGenerateReferenceTypeDefinedByDocumentType", resourceCulture);
            }
        }

        internal static string ElectronicPaymentGenerateReferenceTypeDefinedByEntity {
            get {
                return ResourceManager.GetString("ElectronicPaymentGenerateReferenceTypeDefinedByEntity", resourceCulture);
            }
        }

        internal static string ElectronicPaymentGenerateReferenceTypeNo {
            get {
                return ResourceManager.GetString("ElectronicPaymentGenerateReferenceTypeNo", resourceCulture);
            }
        }

        internal static string ElectronicPaymentGenerateReferenceTypeYes {
            get {
                return ResourceManager.GetString("ElectronicPaymentGenerateReferenceTypeYes", resourceCulture);
            }
        }

        internal static string ElectronicPaymentNextCommunicationDate {
            get {
                return ResourceManager.GetString("ElectronicPaymentNextCommunicationDate", resourceCulture);
            }
        }

        /// <summary>
        /// The notification subject, the plain body and the WithReceipt body are three separate
        /// entries. Each read is a fresh lookup, so changing one entry affects only its own getter.
        /// </summary>
        internal static string ElectronicPaymentNotificationEmailBody {
            get {
                return ResourceManager.GetString("ElectronicPaymentNotificationEmailBody", resourceCulture);
            }
        }

        internal static string ElectronicPaymentNotificationEmailSubject {
            get {
                return ResourceManager.GetString("ElectronicPaymentNotificationEmailSubject", resourceCulture);
            }
        }

        internal static string ElectronicPaymentNotificationEmailWithReceiptBody {
            get {
                return ResourceManager.GetString("ElectronicPaymentNotificationEmailWithReceiptBody", resourceCulture);
            }
        }

        /// <summary>
        /// The ProcessingResult getters return one display string per key, from All through
        /// Waiting. They hold no mapping from a result value to text; that choice is made where
        /// these getters are called.
        /// </summary>
        internal static string ElectronicPaymentProcessingResultAll {
            get {
                return ResourceManager.GetString("ElectronicPaymentProcessingResultAll", resourceCulture);
            }
        }

        internal static string ElectronicPaymentProcessingResultCanceledByApplication {
            get {
                return ResourceManager.GetString("ElectronicPaymentProcessingResultCanceledByApplication", resourceCulture);
            }
        }

        internal static string ElectronicPaymentProcessingResultCanceledByUser {
            get {
                return ResourceManager.GetString("ElectronicPaymentProcessingResultCanceledByUser", resourceCulture);
            }
        }

        internal static string ElectronicPaymentProcessingResultError {
            get {
                return ResourceManager.GetString("ElectronicPaymentProcessingResultError", resourceCulture);
            }
        }

        internal static string ElectronicPaymentProcessingResultFinancialOperationNotFound {
            get {
                return ResourceManager.GetString("ElectronicPaymentProcessingResultFinancialOperationNotFound", resourceCulture);
            }
        }

        internal static string ElectronicPaymentProcessingResultInvalidPhoneNumber {
            get {
                return ResourceManager.GetString("ElectronicPaymentProcessingResultInvalidPhoneNumber", resourceCulture);
            }
        }

        /// <summary>
        /// InvalidPhoneNumber and InvalidPhoneNumberFormat are separate entries. Neither getter
        /// validates anything; each only returns the text stored under its key.
        /// </summary>
        internal static string ElectronicPaymentProcessingResultInvalidPhoneNumberFormat {
            get {
                return ResourceManager.GetString("ElectronicPaymentProcessingResultInvalidPhoneNumberFormat", resourceCulture);
            }
        }

        internal static string ElectronicPaymentProcessingResultNotDefined {
            get {
                return ResourceManager.GetString("ElectronicPaymentProcessingResultNotDefined", resourceCulture);
            }
        }

        internal static string ElectronicPaymentProcessingResultPaid {
            get {
                return ResourceManager.GetString("ElectronicPaymentProcessingResultPaid", resourceCulture);
            }
        }

        internal static string ElectronicPaymentProcessingResultWaiting {
            get {
                return ResourceManager.GetString("ElectronicPaymentProcessingResultWaiting", resourceCulture);
            }
        }

        internal static string ElectronicPaymentResultStatus {
            get {
                return ResourceManager.GetString("ElectronicPaymentResultStatus", resourceCulture);
            }
        }

        /// <summary>
        /// Returns label text for this key, not a stored key value. The same holds for the MBKey
        /// and MBWayKey getters below, which read no configuration.
        /// </summary>
        internal static string ElectronicPaymentsBackOfficeKey {
            get {
                return ResourceManager.GetString("ElectronicPaymentsBackOfficeKey", resourceCulture);
            }
        }

        internal static string ElectronicPaymentsEntity {
            get {
                return ResourceManager.GetString("ElectronicPaymentsEntity", resourceCulture);
            }
        }

        internal static string ElectronicPaymentsExpiringDays {
            get {
                return ResourceManager.GetString("ElectronicPaymentsExpiringDays", resourceCulture);
            }
        }

        internal static string ElectronicPaymentsMBKey {
            get {
                return ResourceManager.GetString("ElectronicPaymentsMBKey", resourceCulture);
            }
        }

        internal static string ElectronicPaymentsMBWayKey {
            get {
                return ResourceManager.GetString("ElectronicPaymentsMBWayKey", resourceCulture);
            }
        }

        internal static string ElectronicPaymentsPaymentType {
            get {
                return ResourceManager.GetString("ElectronicPaymentsPaymentType", resourceCulture);
            }
        }

        internal static string ElectronicPaymentsProcedureAfterReferencePayment {
            get {
                return ResourceManager.GetString("ElectronicPaymentsProcedureAfterReferencePayment", resourceCulture);
            }
        }

        internal static string ElectronicPaymentsProcedureAfterReferencePaymentIssueReceipt {
            get {
                return ResourceManager.GetString("ElectronicPaymentsProcedureAfterReferencePaymentIssueReceipt", resourceCulture);
            }
        }

        internal static string ElectronicPaymentsProcedureAfterReferencePaymentNone {
            get {
                return ResourceManager.GetString("ElectronicPaymentsProcedureAfterReferencePaymentNone", resourceCulture);
            }
        }

        /// <summary>
        /// The Provider label, the per-provider labels and ProviderNone below resolve
        /// independently, with the same per-key fallback as the document provider labels.
        /// </summary>
        internal static string ElectronicPaymentsProvider {
            get {
                return ResourceManager.GetString("ElectronicPaymentsProvider", resourceCulture);
            }
        }

        internal static string ElectronicPaymentsProviderIfThenPay {
            get {
                return ResourceManager.GetString("ElectronicPaymentsProviderIfThenPay", resourceCulture);
            }
        }

        internal static string ElectronicPaymentsProviderNone {
            get {
                return ResourceManager.GetString("ElectronicPaymentsProviderNone", resourceCulture);
            }
        }

        internal static string ElectronicPaymentsReferenceType {
            get {
                return ResourceManager.GetString("ElectronicPaymentsReferenceType", resourceCulture);
            }
        }

        /// <summary>
        /// Offline and Online are separate keys under the ReferenceType label above. A missing
        /// translation for one falls back on its own without affecting the other.
        /// </summary>
        internal static string ElectronicPaymentsReferenceTypeOffline {
            get {
                return ResourceManager.GetString("ElectronicPaymentsReferenceTypeOffline", resourceCulture);
            }
        }

        internal static string ElectronicPaymentsReferenceTypeOnline {
            get {
                return ResourceManager.GetString("ElectronicPaymentsReferenceTypeOnline", resourceCulture);
            }
        }

        internal static string ElectronicPaymentsReport {
            get {
                return ResourceManager.GetString("ElectronicPaymentsReport", resourceCulture);
            }
        }

        internal static string ElectronicPaymentsSubEntity {
            get {
                return ResourceManager.GetString("ElectronicPaymentsSubEntity", resourceCulture);
            }
        }

        /// <summary>
        /// The last getter follows the same pattern as every other: one fixed literal, the shared
        /// resourceCulture, and the GetString result returned unchanged, null included when no
        /// culture in the chain holds the key.
        /// </summary>
        internal static string ElectronicPaymentsTabMBWay {
            get {
                return ResourceManager.GetString("ElectronicPaymentsTabMBWay", resourceCulture);
            }
        }
    }
}
