namespace Web.Resources {
    /// <summary>
    ///   Classe de recurso fortemente tipado, para pesquisar cadeias de caracteres localizadas etc.
    /// </summary>
    // Esta classe foi gerada automaticamente pela classe StronglyTypedResourceBuilder
    // através de uma ferramenta como ResGen ou Visual Studio.
    // Para adicionar ou remover um associado, edite o arquivo .ResX e execute ResGen novamente com a opção /str.
    // Ou: Para adicionar ou remover um nome member, exclua o arquivo .resx, depois reconstrua o projeto VisualStudio.
    internal partial class PT_pt {

        internal static string DefaultTaxFeeTextWhenDemandedAndDeductibleOnPayment {
            get {
                return ResourceManager.GetString("DefaultTaxFeeTextWhenDemandedAndDeductibleOnPayment", resourceCulture);
            }
        }

        internal static string DefaultTaxFeeTextWhenDemandedAndDeductibleOnPaymentOLD {
            get {
                return ResourceManager.GetString("DefaultTaxFeeTextWhenDemandedAndDeductibleOnPaymentOLD", resourceCulture);
            }
        }

        internal static string DefaultTaxFeeTextWhenExemptInEntities {
            get {
                return ResourceManager.GetString("DefaultTaxFeeTextWhenExemptInEntities", resourceCulture);
            }
        }

        internal static string DefaultTaxFeeTextWhenRevertToEntities {
            get {
                return ResourceManager.GetString("DefaultTaxFeeTextWhenRevertToEntities", resourceCulture);
            }
        }
        internal static string DefaultTaxFeeTextWhenRevertToEntitiesOLD {
            get {
                return ResourceManager.GetString("DefaultTaxFeeTextWhenRevertToEntitiesOLD", resourceCulture);
            }
        }
        internal static string DefaultTerminalConfigurationCode {
            get {
                return ResourceManager.GetString("DefaultTerminalConfigurationCode", resourceCulture);
            }
        }

        internal static string DefaultTerminalConfigurationDesignationFormat {
            get {
                return ResourceManager.GetString("DefaultTerminalConfigurationDesignationFormat", resourceCulture);
            }
        }

        internal static string DefaultTerminalConfigurationPoleDisplayMessageClosedLine1 {
            get {
                return ResourceManager.GetString("DefaultTerminalConfigurationPoleDisplayMessageClosedLine1", resourceCulture);
            }
        }

        internal static string DefaultTerminalConfigurationPoleDisplayMessageClosedLine2 {
            get {
                return ResourceManager.GetString("DefaultTerminalConfigurationPoleDisplayMessageClosedLine2", resourceCulture);
            }
        }

        internal static string DefaultTerminalConfigurationPoleDisplayMessageItems {
            get {
                return ResourceManager.GetString("DefaultTerminalConfigurationPoleDisplayMessageItems", resourceCulture);
            }
        }

        internal static string DefaultTerminalConfigurationPoleDisplayMessageNextCustomerLine1 {
            get {
                return ResourceManager.GetString("DefaultTerminalConfigurationPoleDisplayMessageNextCustomerLine1", resourceCulture);
            }
        }

        internal static string DefaultTerminalConfigurationPoleDisplayMessageNextCustomerLine2 {
            get {
                return ResourceManager.GetString("DefaultTerminalConfigurationPoleDisplayMessageNextCustomerLine2", resourceCulture);
            }
        }

        internal static string DefaultTerminalConfigurationPoleDisplayMessageTotal {
            get {
                return ResourceManager.GetString("DefaultTerminalConfigurationPoleDisplayMessageTotal", resourceCulture);
            }
        }

        internal static string DefaultUnit1Designation {
            get {
                return ResourceManager.GetString("DefaultUnit1Designation", resourceCulture);
            }
        }
        
        internal static string DefaultUnit1UnitCode {
            get {
                return ResourceManager.GetString("DefaultUnit1UnitCode", resourceCulture);
            }
        }
        
        internal static string DefaultUnit2Designation {
            get {
                return ResourceManager.GetString("DefaultUnit2Designation", resourceCulture);
            }
        }
        
        internal static string DefaultUnit2UnitCode {
            get {
                return ResourceManager.GetString("DefaultUnit2UnitCode", resourceCulture);
            }
        }
        
        internal static string DefaultUnit3Designation {
            get {
                return ResourceManager.GetString("DefaultUnit3Designation", resourceCulture);
            }
        }
        
        internal static string DefaultUnit3UnitCode {
            get {
                return ResourceManager.GetString("DefaultUnit3UnitCode", resourceCulture);
            }
        }
        
        internal static string DefaultUnit4Designation {
            get {
                return ResourceManager.GetString("DefaultUnit4Designation", resourceCulture);
            }
        }
        
        internal static string DefaultUnit4UnitCode {
            get {
                return ResourceManager.GetString("DefaultUnit4UnitCode", resourceCulture);
            }
        }
        
        internal static string DefaultUnit5Designation {
            get {
                return ResourceManager.GetString("DefaultUnit5Designation", resourceCulture);
            }
        }
        
        internal static string DefaultUnit5UnitCode {
            get {
                return ResourceManager.GetString("DefaultUnit5UnitCode", resourceCulture);
            }
        }
        
        internal static string DefaultUnit6Designation {
            get {
                return ResourceManager.GetString("DefaultUnit6Designation", resourceCulture);
            }
        }
        
        internal static string DefaultUnit6UnitCode {
            get {
                return ResourceManager.GetString("DefaultUnit6UnitCode", resourceCulture);
            }
        }

        internal static string DefaultUserAccountUserLogin {
            get {
                return ResourceManager.GetString("DefaultUserAccountUserLogin", resourceCulture);
            }
        }
       
        internal static string DefaultUserAccountUserName {
            get {
                return ResourceManager.GetString("DefaultUserAccountUserName", resourceCulture);
            }
        }
        
        internal static string DefaultUserAccountUserPassword {
            get {
                return ResourceManager.GetString("DefaultUserAccountUserPassword", resourceCulture);
            }
        }
        
        internal static string DefaultUserGroupDesignation {
            get {
                return ResourceManager.GetString("DefaultUserGroupDesignation", resourceCulture);
            }
        }
        
        internal static string DefaultVisualInterfaceASUSTransformerDesignation {
            get {
                return ResourceManager.GetString("DefaultVisualInterfaceASUSTransformerDesignation", resourceCulture);
            }
        }
        
        internal static string DefaultWarehouseDesignation {
            get {
                return ResourceManager.GetString("DefaultWarehouseDesignation", resourceCulture);
            }
        }
        
        internal static string DefaultWarehouseSuffix {
            get {
                return ResourceManager.GetString("DefaultWarehouseSuffix", resourceCulture);
            }
        }

        internal static string DefaultWarehouseWarehouseCode {
            get {
                return ResourceManager.GetString("DefaultWarehouseWarehouseCode", resourceCulture);
            }
        }

        internal static string DemoCompanyNotLicensed {
            get {
                return ResourceManager.GetString("DemoCompanyNotLicensed", resourceCulture);
            }
        }
        
        internal static string DemoMessageContactInfo {
            get {
                return ResourceManager.GetString("DemoMessageContactInfo", resourceCulture);
            }
        }
        
        internal static string DemoMessageLimitations {
            get {
                return ResourceManager.GetString("DemoMessageLimitations", resourceCulture);
            }
        }
        
        internal static string DemoMessageWindowTitle {
            get {
                return ResourceManager.GetString("DemoMessageWindowTitle", resourceCulture);
            }
        }
        
        internal static string DescriptiveArticles {
            get {
                return ResourceManager.GetString("DescriptiveArticles", resourceCulture);
            }
        }
        
        internal static string DescriptiveButtonArticles {
            get {
                return ResourceManager.GetString("DescriptiveButtonArticles", resourceCulture);
            }
        }
        
        internal static string DescriptiveButtonFamilies {
            get {
                return ResourceManager.GetString("DescriptiveButtonFamilies", resourceCulture);
            }
        }
        
        internal static string DescriptiveCloneTitle {
            get {
                return ResourceManager.GetString("DescriptiveCloneTitle", resourceCulture);
            }
        }
        
        internal static string DescriptiveCode {
            get {
                return ResourceManager.GetString("DescriptiveCode", resourceCulture);
            }
        }
        
        internal static string DescriptiveDesignation {
            get {
                return ResourceManager.GetString("DescriptiveDesignation", resourceCulture);
            }
        }
        
        internal static string DescriptiveEditTitle {
            get {
                return ResourceManager.GetString("DescriptiveEditTitle", resourceCulture);
            }
        }
        
        internal static string DescriptiveErrorRemoving {
            get {
                return ResourceManager.GetString("DescriptiveErrorRemoving", resourceCulture);
            }
        }
        
        internal static string DescriptiveErrorRemovingInUse {
            get {
                return ResourceManager.GetString("DescriptiveErrorRemovingInUse", resourceCulture);
            }
        }
        
        internal static string DescriptiveFamilies {
            get {
                return ResourceManager.GetString("DescriptiveFamilies", resourceCulture);
            }
        }
        
        internal static string DescriptiveInsertTitle {
            get {
                return ResourceManager.GetString("DescriptiveInsertTitle", resourceCulture);
            }
        }
        
        internal static string DescriptiveIsActive {
            get {
                return ResourceManager.GetString("DescriptiveIsActive", resourceCulture);
            }
        }
        
        internal static string DescriptiveSelectionButtonPrintAll {
            get {
                return ResourceManager.GetString("DescriptiveSelectionButtonPrintAll", resourceCulture);
            }
        }
        
        internal static string DescriptiveSelectionButtonUnPrintAll {
            get {
                return ResourceManager.GetString("DescriptiveSelectionButtonUnPrintAll", resourceCulture);
            }
        }
        
        internal static string DescriptiveSelectionCheckAll {
            get {
                return ResourceManager.GetString("DescriptiveSelectionCheckAll", resourceCulture);
            }
        }
        
        internal static string DescriptiveSelectionFilterFromDescriptiveCode {
            get {
                return ResourceManager.GetString("DescriptiveSelectionFilterFromDescriptiveCode", resourceCulture);
            }
        }
        
        internal static string DescriptiveSelectionFilterToDescriptiveCode {
            get {
                return ResourceManager.GetString("DescriptiveSelectionFilterToDescriptiveCode", resourceCulture);
            }
        }
        
        internal static string DescriptiveSelectionFilterWithDescriptiveDesignation {
            get {
                return ResourceManager.GetString("DescriptiveSelectionFilterWithDescriptiveDesignation", resourceCulture);
            }
        }
        
        internal static string DescriptiveSelectionPrint {
            get {
                return ResourceManager.GetString("DescriptiveSelectionPrint", resourceCulture);
            }
        }
        
        internal static string DescriptiveSelectionUncheckAll {
            get {
                return ResourceManager.GetString("DescriptiveSelectionUncheckAll", resourceCulture);
            }
        }
        
        internal static string DescriptivesUpdateArticlesWithFamilyChanges {
            get {
                return ResourceManager.GetString("DescriptivesUpdateArticlesWithFamilyChanges", resourceCulture);
            }
        }
        
        internal static string DescriptiveUpdateError {
            get {
                return ResourceManager.GetString("DescriptiveUpdateError", resourceCulture);
            }
        }
        
        internal static string DescriptiveUpdateErrorCodeInUse {
            get {
                return ResourceManager.GetString("DescriptiveUpdateErrorCodeInUse", resourceCulture);
            }
        }
        
        internal static string DescriptiveUpdateErrorCodeInUseByAnArticle {
            get {
                return ResourceManager.GetString("DescriptiveUpdateErrorCodeInUseByAnArticle", resourceCulture);
            }
        }
        
        internal static string DescriptiveUpdateErrorCodeInUseByAnArticleBarCode {
            get {
                return ResourceManager.GetString("DescriptiveUpdateErrorCodeInUseByAnArticleBarCode", resourceCulture);
            }
        }
        
        internal static string DesktopSessionInformation {
            get {
                return ResourceManager.GetString("DesktopSessionInformation", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveBlockedMessage {
            get {
                return ResourceManager.GetString("DigitalArchiveBlockedMessage", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveBlockedMessageNotLicensed {
            get {
                return ResourceManager.GetString("DigitalArchiveBlockedMessageNotLicensed", resourceCulture);
            }
        }

        internal static string DigitalArchiveCustomTemplateLabels {
            get {
                return ResourceManager.GetString("DigitalArchiveCustomTemplateLabels", resourceCulture);
            }
        }

        internal static string DigitalArchiveCustomTemplateMenus {
            get {
                return ResourceManager.GetString("DigitalArchiveCustomTemplateMenus", resourceCulture);
            }
        }

        internal static string DigitalArchiveCustomTemplateReports {
            get {
                return ResourceManager.GetString("DigitalArchiveCustomTemplateReports", resourceCulture);
            }
        }

        internal static string DigitalArchiveCustomTemplateRequests {
            get {
                return ResourceManager.GetString("DigitalArchiveCustomTemplateRequests", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveDate {
            get {
                return ResourceManager.GetString("DigitalArchiveDate", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveDeleteFromDate {
            get {
                return ResourceManager.GetString("DigitalArchiveDeleteFromDate", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveDeleteToDate {
            get {
                return ResourceManager.GetString("DigitalArchiveDeleteToDate", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveDesignation {
            get {
                return ResourceManager.GetString("DigitalArchiveDesignation", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveEditTitle {
            get {
                return ResourceManager.GetString("DigitalArchiveEditTitle", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveErrorRemoving {
            get {
                return ResourceManager.GetString("DigitalArchiveErrorRemoving", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveFileAlreadyExists {
            get {
                return ResourceManager.GetString("DigitalArchiveFileAlreadyExists", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveFileExtension {
            get {
                return ResourceManager.GetString("DigitalArchiveFileExtension", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveFileLastWriteTime {
            get {
                return ResourceManager.GetString("DigitalArchiveFileLastWriteTime", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveFilename {
            get {
                return ResourceManager.GetString("DigitalArchiveFilename", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveFileSize {
            get {
                return ResourceManager.GetString("DigitalArchiveFileSize", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveInformation {
            get {
                return ResourceManager.GetString("DigitalArchiveInformation", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveInsertTitle {
            get {
                return ResourceManager.GetString("DigitalArchiveInsertTitle", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveInvalidFileExtension {
            get {
                return ResourceManager.GetString("DigitalArchiveInvalidFileExtension", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveList {
            get {
                return ResourceManager.GetString("DigitalArchiveList", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveMessageManageSpace {
            get {
                return ResourceManager.GetString("DigitalArchiveMessageManageSpace", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveMoreInformationLicensed {
            get {
                return ResourceManager.GetString("DigitalArchiveMoreInformationLicensed", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveMoreInformationNotLicensed {
            get {
                return ResourceManager.GetString("DigitalArchiveMoreInformationNotLicensed", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveNewFilename {
            get {
                return ResourceManager.GetString("DigitalArchiveNewFilename", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveNoMoreSpaceAvailable {
            get {
                return ResourceManager.GetString("DigitalArchiveNoMoreSpaceAvailable", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveRequiresUploadFile {
            get {
                return ResourceManager.GetString("DigitalArchiveRequiresUploadFile", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveSizeInBytes {
            get {
                return ResourceManager.GetString("DigitalArchiveSizeInBytes", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveType {
            get {
                return ResourceManager.GetString("DigitalArchiveType", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveUpdateError {
            get {
                return ResourceManager.GetString("DigitalArchiveUpdateError", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveUpdateErrorDesignationInUse {
            get {
                return ResourceManager.GetString("DigitalArchiveUpdateErrorDesignationInUse", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveWarningEmailAddress {
            get {
                return ResourceManager.GetString("DigitalArchiveWarningEmailAddress", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveWarningPercentage {
            get {
                return ResourceManager.GetString("DigitalArchiveWarningPercentage", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveWarningType {
            get {
                return ResourceManager.GetString("DigitalArchiveWarningType", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveWarningTypeAfterLogin {
            get {
                return ResourceManager.GetString("DigitalArchiveWarningTypeAfterLogin", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveWarningTypeAfterLoginAndEmail {
            get {
                return ResourceManager.GetString("DigitalArchiveWarningTypeAfterLoginAndEmail", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveWarningTypeEmail {
            get {
                return ResourceManager.GetString("DigitalArchiveWarningTypeEmail", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveWarningTypeNone {
            get {
                return ResourceManager.GetString("DigitalArchiveWarningTypeNone", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveWarningUsedAbovePercentage {
            get {
                return ResourceManager.GetString("DigitalArchiveWarningUsedAbovePercentage", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveWarningUsedAbovePercentageEmailBody {
            get {
                return ResourceManager.GetString("DigitalArchiveWarningUsedAbovePercentageEmailBody", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveWarningUsedAbovePercentageEmailSubject {
            get {
                return ResourceManager.GetString("DigitalArchiveWarningUsedAbovePercentageEmailSubject", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveWarningUsedAbovePercentageNotLicensed {
            get {
                return ResourceManager.GetString("DigitalArchiveWarningUsedAbovePercentageNotLicensed", resourceCulture);
            }
        }
        
        internal static string DimensionAttributeCloneTitle {
            get {
                return ResourceManager.GetString("DimensionAttributeCloneTitle", resourceCulture);
            }
        }
        
        internal static string DimensionAttributeCode {
            get {
                return ResourceManager.GetString("DimensionAttributeCode", resourceCulture);
            }
        }
        
        internal static string DimensionAttributeDesignation {
            get {
                return ResourceManager.GetString("DimensionAttributeDesignation", resourceCulture);
            }
        }
        
        internal static string DimensionAttributeEditTitle {
            get {
                return ResourceManager.GetString("DimensionAttributeEditTitle", resourceCulture);
            }
        }
        
        internal static string DimensionAttributeErrorRemovingInUse {
            get {
                return ResourceManager.GetString("DimensionAttributeErrorRemovingInUse", resourceCulture);
            }
        }
        
        internal static string DimensionAttributeInsertTitle {
            get {
                return ResourceManager.GetString("DimensionAttributeInsertTitle", resourceCulture);
            }
        }
        
        internal static string DimensionAttributeIsActive {
            get {
                return ResourceManager.GetString("DimensionAttributeIsActive", resourceCulture);
            }
        }
        
        internal static string DimensionAttributes {
            get {
                return ResourceManager.GetString("DimensionAttributes", resourceCulture);
            }
        }
        
        internal static string DimensionAttributesList {
            get {
                return ResourceManager.GetString("DimensionAttributesList", resourceCulture);
            }
        }
        
        internal static string DimensionAttributeUpdateErrorCodeInUse {
            get {
                return ResourceManager.GetString("DimensionAttributeUpdateErrorCodeInUse", resourceCulture);
            }
        }
        
        internal static string DimensionButtonAttributes {
            get {
                return ResourceManager.GetString("DimensionButtonAttributes", resourceCulture);
            }
        }
        
        internal static string DimensionCloneTitle {
            get {
                return ResourceManager.GetString("DimensionCloneTitle", resourceCulture);
            }
        }
        
        internal static string DimensionCode {
            get {
                return ResourceManager.GetString("DimensionCode", resourceCulture);
            }
        }
        
        internal static string DimensionDesignation {
            get {
                return ResourceManager.GetString("DimensionDesignation", resourceCulture);
            }
        }
        
        internal static string DimensionEditTitle {
            get {
                return ResourceManager.GetString("DimensionEditTitle", resourceCulture);
            }
        }
        
        internal static string DimensionErrorRemoving {
            get {
                return ResourceManager.GetString("DimensionErrorRemoving", resourceCulture);
            }
        }
        
        internal static string DimensionErrorRemovingInUse {
            get {
                return ResourceManager.GetString("DimensionErrorRemovingInUse", resourceCulture);
            }
        }
        
        internal static string DimensionInsertTitle {
            get {
                return ResourceManager.GetString("DimensionInsertTitle", resourceCulture);
            }
        }
        
        internal static string DimensionIsActive {
            get {
                return ResourceManager.GetString("DimensionIsActive", resourceCulture);
            }
        }
        
        internal static string DimensionReport {
            get {
                return ResourceManager.GetString("DimensionReport", resourceCulture);
            }
        }
        
        internal static string DimensionUpdateError {
            get {
                return ResourceManager.GetString("DimensionUpdateError", resourceCulture);
            }
        }
        
        internal static string DimensionUpdateErrorCodeInUse {
            get {
                return ResourceManager.GetString("DimensionUpdateErrorCodeInUse", resourceCulture);
            }
        }
        
        internal static string DiscountPolicyArticleDiscountLevel {
            get {
                return ResourceManager.GetString("DiscountPolicyArticleDiscountLevel", resourceCulture);
            }
        }
        
        internal static string DiscountPolicyDiscountPercentage {
            get {
                return ResourceManager.GetString("DiscountPolicyDiscountPercentage", resourceCulture);
            }
        }
        
        internal static string DiscountPolicyEntityDiscountLevel {
            get {
                return ResourceManager.GetString("DiscountPolicyEntityDiscountLevel", resourceCulture);
            }
        }
        
        internal static string DiscountPolicyErrorCantSelectZeroForBothLevels {
            get {
                return ResourceManager.GetString("DiscountPolicyErrorCantSelectZeroForBothLevels", resourceCulture);
            }
        }
        
        internal static string DiscountPolicyFixedDiscountPercentage {
            get {
                return ResourceManager.GetString("DiscountPolicyFixedDiscountPercentage", resourceCulture);
            }
        }
        
        internal static string DiscountPolicyIsActive {
            get {
                return ResourceManager.GetString("DiscountPolicyIsActive", resourceCulture);
            }
        }
        
        internal static string DiscountPolicyLowerBound {
            get {
                return ResourceManager.GetString("DiscountPolicyLowerBound", resourceCulture);
            }
        }
        
        internal static string DiscountPolicyMatrixArticle {
            get {
                return ResourceManager.GetString("DiscountPolicyMatrixArticle", resourceCulture);
            }
        }
        
        internal static string DiscountPolicyMatrixEntity {
            get {
                return ResourceManager.GetString("DiscountPolicyMatrixEntity", resourceCulture);
            }
        }
        
        internal static string DiscountPolicyMatrixRappelQuantity {
            get {
                return ResourceManager.GetString("DiscountPolicyMatrixRappelQuantity", resourceCulture);
            }
        }
        
        internal static string DiscountPolicyMatrixRappelValue {
            get {
                return ResourceManager.GetString("DiscountPolicyMatrixRappelValue", resourceCulture);
            }
        }
        
        internal static string DiscountPolicyMatrixWindowTitle {
            get {
                return ResourceManager.GetString("DiscountPolicyMatrixWindowTitle", resourceCulture);
            }
        }
        
        internal static string DiscountPolicyReport {
            get {
                return ResourceManager.GetString("DiscountPolicyReport", resourceCulture);
            }
        }
        
        internal static string DiscountPolicyShowMatrix {
            get {
                return ResourceManager.GetString("DiscountPolicyShowMatrix", resourceCulture);
            }
        }
        
        internal static string DiscountPolicyType {
            get {
                return ResourceManager.GetString("DiscountPolicyType", resourceCulture);
            }
        }
        
        internal static string DiscountPolicyTypeFixed {
            get {
                return ResourceManager.GetString("DiscountPolicyTypeFixed", resourceCulture);
            }
        }
        
        internal static string DiscountPolicyTypeQuantityRappel {
            get {
                return ResourceManager.GetString("DiscountPolicyTypeQuantityRappel", resourceCulture);
            }
        }
        
        internal static string DiscountPolicyTypeValueRappel {
            get {
                return ResourceManager.GetString("DiscountPolicyTypeValueRappel", resourceCulture);
            }
        }
        
        internal static string DiscountPolicyUpperBound {
            get {
                return ResourceManager.GetString("DiscountPolicyUpperBound", resourceCulture);
            }
        }
        
        internal static string DocumentAuthorizationChangeStatusToAuthorized {
            get {
                return ResourceManager.GetString("DocumentAuthorizationChangeStatusToAuthorized", resourceCulture);
            }
        }
        
        internal static string DocumentAuthorizationChangeStatusToAuthorizedAndReopen {
            get {
                return ResourceManager.GetString("DocumentAuthorizationChangeStatusToAuthorizedAndReopen", resourceCulture);
            }
        }
        
        internal static string DocumentAuthorizationChangeStatusToNotAuthorized {
            get {
                return ResourceManager.GetString("DocumentAuthorizationChangeStatusToNotAuthorized", resourceCulture);
            }
        }
        
        internal static string DocumentAuthorizationChangeStatusToReopenAndShow {
            get {
                return ResourceManager.GetString("DocumentAuthorizationChangeStatusToReopenAndShow", resourceCulture);
            }
        }
        
        internal static string DocumentAuthorizationDescription {
            get {
                return ResourceManager.GetString("DocumentAuthorizationDescription", resourceCulture);
            }
        }
        
        internal static string DocumentAuthorizationStatus {
            get {
                return ResourceManager.GetString("DocumentAuthorizationStatus", resourceCulture);
            }
        }
        
        internal static string DocumentAuthorizationStatusAuthorize {
            get {
                return ResourceManager.GetString("DocumentAuthorizationStatusAuthorize", resourceCulture);
            }
        }
        
        internal static string DocumentAuthorizationStatusAuthorizeAndReopen {
            get {
                return ResourceManager.GetString("DocumentAuthorizationStatusAuthorizeAndReopen", resourceCulture);
            }
        }
        
        internal static string DocumentAuthorizationStatusAuthorized {
            get {
                return ResourceManager.GetString("DocumentAuthorizationStatusAuthorized", resourceCulture);
            }
        }
        
        internal static string DocumentAuthorizationStatusNotAuthorize {
            get {
                return ResourceManager.GetString("DocumentAuthorizationStatusNotAuthorize", resourceCulture);
            }
        }
        
        internal static string DocumentAuthorizationStatusNotAuthorized {
            get {
                return ResourceManager.GetString("DocumentAuthorizationStatusNotAuthorized", resourceCulture);
            }
        }
        
        internal static string DocumentAuthorizationStatusStandby {
            get {
                return ResourceManager.GetString("DocumentAuthorizationStatusStandby", resourceCulture);
            }
        }
        
        internal static string DocumentBalanceAntiquityDocumentDate {
            get {
                return ResourceManager.GetString("DocumentBalanceAntiquityDocumentDate", resourceCulture);
            }
        }
        
        internal static string DocumentBalanceAntiquityDueDate {
            get {
                return ResourceManager.GetString("DocumentBalanceAntiquityDueDate", resourceCulture);
            }
        }
        
        internal static string DocumentChangeNumberingCertificationCantUpdate {
            get {
                return ResourceManager.GetString("DocumentChangeNumberingCertificationCantUpdate", resourceCulture);
            }
        }
        
        internal static string DocumentChangeNumberingCertificationWarning {
            get {
                return ResourceManager.GetString("DocumentChangeNumberingCertificationWarning", resourceCulture);
            }
        }
        
        internal static string DocumentChangeNumberingDocumentSerial {
            get {
                return ResourceManager.GetString("DocumentChangeNumberingDocumentSerial", resourceCulture);
            }
        }
        
        internal static string DocumentChangeNumberingDocumentTypeCode {
            get {
                return ResourceManager.GetString("DocumentChangeNumberingDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string DocumentChangeNumberingDocumentYear {
            get {
                return ResourceManager.GetString("DocumentChangeNumberingDocumentYear", resourceCulture);
            }
        }
        
        internal static string DocumentChangeNumberingLastDocumentNumber {
            get {
                return ResourceManager.GetString("DocumentChangeNumberingLastDocumentNumber", resourceCulture);
            }
        }
        
        internal static string DocumentChangeNumberingNextDocumentNumber {
            get {
                return ResourceManager.GetString("DocumentChangeNumberingNextDocumentNumber", resourceCulture);
            }
        }
        
        internal static string DocumentChangeNumberingTerminalConfigurationCode {
            get {
                return ResourceManager.GetString("DocumentChangeNumberingTerminalConfigurationCode", resourceCulture);
            }
        }
        
        internal static string DocumentChangeNumberingUpdated {
            get {
                return ResourceManager.GetString("DocumentChangeNumberingUpdated", resourceCulture);
            }
        }
        
        internal static string DocumentChangeNumberingWarehouseCode {
            get {
                return ResourceManager.GetString("DocumentChangeNumberingWarehouseCode", resourceCulture);
            }
        }
        
        internal static string DocumentChangeNumberingYear {
            get {
                return ResourceManager.GetString("DocumentChangeNumberingYear", resourceCulture);
            }
        }
        
        internal static string DocumentCloseErrorInvalidContentForAlternative {
            get {
                return ResourceManager.GetString("DocumentCloseErrorInvalidContentForAlternative", resourceCulture);
            }
        }
        
        internal static string DocumentCloseErrorInvalidDocumentContentForSAFTDocument {
            get {
                return ResourceManager.GetString("DocumentCloseErrorInvalidDocumentContentForSAFTDocument", resourceCulture);
            }
        }
        
        internal static string DocumentCloseErrorInvalidDocumentContentForSAFTDocument2 {
            get {
                return ResourceManager.GetString("DocumentCloseErrorInvalidDocumentContentForSAFTDocument2", resourceCulture);
            }
        }
        
        internal static string DocumentCloseErrorValidationCustomContent {
            get {
                return ResourceManager.GetString("DocumentCloseErrorValidationCustomContent", resourceCulture);
            }
        }
        
        internal static string DocumentCloseGlobalOrderStillHasDetails {
            get {
                return ResourceManager.GetString("DocumentCloseGlobalOrderStillHasDetails", resourceCulture);
            }
        }
        
        internal static string DocumentCloseUserWarnedEntityExceedLimitBody {
            get {
                return ResourceManager.GetString("DocumentCloseUserWarnedEntityExceedLimitBody", resourceCulture);
            }
        }
        
        internal static string DocumentCloseUserWarnedEntityExceedLimitSubject {
            get {
                return ResourceManager.GetString("DocumentCloseUserWarnedEntityExceedLimitSubject", resourceCulture);
            }
        }
        
        internal static string DocumentCloseWarnAboutEntityExceedingCreditLimit {
            get {
                return ResourceManager.GetString("DocumentCloseWarnAboutEntityExceedingCreditLimit", resourceCulture);
            }
        }
        
        internal static string DocumentCloseWarningInvalidDocumentContentButCanUseAlternative {
            get {
                return ResourceManager.GetString("DocumentCloseWarningInvalidDocumentContentButCanUseAlternative", resourceCulture);
            }
        }
        
        internal static string DocumentContentForSAFTDocumentValidationResultCantHaveDetailsWithTaxExemption {
            get {
                return ResourceManager.GetString("DocumentContentForSAFTDocumentValidationResultCantHaveDetailsWithTaxExemption" +
                        "", resourceCulture);
            }
        }
    }
}
