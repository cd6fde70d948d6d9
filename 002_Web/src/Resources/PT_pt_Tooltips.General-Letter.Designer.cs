namespace Web.Resources {
    internal partial class PT_pt_Tooltips {
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Ativar ou desativar a mensagem (warning) ao dar entrada da Faturação numa entidade cujo email do Gestor comercial não permite emitir mensagens (popup ou emails).
        /// </summary>
        internal static string GeneralConfigurationWarningTypeForTAComercialEmailToReportWarningsNotWorking {
            get {
                return ResourceManager.GetString("GeneralConfigurationWarningTypeForTAComercialEmailToReportWarningsNotWorking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Aviso quando por exemplo a data de trabalho selecionada num dado terminal é diferente da data atual do sistema..
        /// </summary>
        internal static string GeneralConfigurationWarningTypeForWorkingDateDifferentFromSystemDate {
            get {
                return ResourceManager.GetString("GeneralConfigurationWarningTypeForWorkingDateDifferentFromSystemDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Se quer efetuar a verificação do Stock de segurança nos artigos aquando da venda.
        /// </summary>
        internal static string GeneralConfigurationWarnOnMinimumStock {
            get {
                return ResourceManager.GetString("GeneralConfigurationWarnOnMinimumStock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Se pretende que o utilizador seja informado com uma mensagem (warning) na pesquisa por Entidades comerciais e antes de criar documentos sobre a existência de documentos para liquidar.
        /// </summary>
        internal static string GeneralConfigurationWarnUserAboutSettlementsToProcess {
            get {
                return ResourceManager.GetString("GeneralConfigurationWarnUserAboutSettlementsToProcess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Data de trabalho da aplicação..
        /// </summary>
        internal static string GeneralConfigurationWorkingDate {
            get {
                return ResourceManager.GetString("GeneralConfigurationWorkingDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Se quer associar as ganhos obtidos em Alienação de ativos a atividades com retenção na origem..
        /// </summary>
        internal static string GeneralConfigurationWorksWithRetemptionAtSource {
            get {
                return ResourceManager.GetString("GeneralConfigurationWorksWithRetemptionAtSource", resourceCulture);
            }
        }
        
        internal static string GeneralConfiguratioPOSDaysToReturnOfGoods {
            get {
                return ResourceManager.GetString("GeneralConfiguratioPOSDaysToReturnOfGoods", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Código associado ao idioma..
        /// </summary>
        internal static string IdiomCode {
            get {
                return ResourceManager.GetString("IdiomCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a É a designação associada ao idioma..
        /// </summary>
        internal static string IdiomDesignation {
            get {
                return ResourceManager.GetString("IdiomDesignation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Indicação se o idioma está ativo..
        /// </summary>
        internal static string IdiomIsActive {
            get {
                return ResourceManager.GetString("IdiomIsActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Ícone associado à bandeira ao idioma..
        /// </summary>
        internal static string IdiomPicture {
            get {
                return ResourceManager.GetString("IdiomPicture", resourceCulture);
            }
        }
        
        internal static string IdiomPictureRemove {
            get {
                return ResourceManager.GetString("IdiomPictureRemove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Pré-visualização do ícone que identifica o idioma..
        /// </summary>
        internal static string IdiomPreviewPicture {
            get {
                return ResourceManager.GetString("IdiomPreviewPicture", resourceCulture);
            }
        }
        
        internal static string IndicatorsByArticleCurrencyToUse {
            get {
                return ResourceManager.GetString("IndicatorsByArticleCurrencyToUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Moeda a incluir no relatório..
        /// </summary>
        internal static string IndicatorsByArticleCurrencyToUseCurrency {
            get {
                return ResourceManager.GetString("IndicatorsByArticleCurrencyToUseCurrency", resourceCulture);
            }
        }
        
        internal static string IndicatorsByArticleCustomReport {
            get {
                return ResourceManager.GetString("IndicatorsByArticleCustomReport", resourceCulture);
            }
        }
        
        internal static string IndicatorsByArticleDocumentFormat {
            get {
                return ResourceManager.GetString("IndicatorsByArticleDocumentFormat", resourceCulture);
            }
        }
        
        internal static string IndicatorsByArticleFromArticleCode {
            get {
                return ResourceManager.GetString("IndicatorsByArticleFromArticleCode", resourceCulture);
            }
        }
        
        internal static string IndicatorsByArticleFromCurrencyCode {
            get {
                return ResourceManager.GetString("IndicatorsByArticleFromCurrencyCode", resourceCulture);
            }
        }
        
        internal static string IndicatorsByArticleFromDate {
            get {
                return ResourceManager.GetString("IndicatorsByArticleFromDate", resourceCulture);
            }
        }
        
        internal static string IndicatorsByArticleFromFamilyCode {
            get {
                return ResourceManager.GetString("IndicatorsByArticleFromFamilyCode", resourceCulture);
            }
        }
        
        internal static string IndicatorsByArticleFromSubFamilyCode {
            get {
                return ResourceManager.GetString("IndicatorsByArticleFromSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string IndicatorsByArticleFromSubSubFamilyCode {
            get {
                return ResourceManager.GetString("IndicatorsByArticleFromSubSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string IndicatorsByArticleFromSubSubSubFamilyCode {
            get {
                return ResourceManager.GetString("IndicatorsByArticleFromSubSubSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string IndicatorsByArticleFromWarehouseCode {
            get {
                return ResourceManager.GetString("IndicatorsByArticleFromWarehouseCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante ao final o resultado será apresentado agrupado por...
        /// </summary>
        internal static string IndicatorsByArticleGroupedByFamily {
            get {
                return ResourceManager.GetString("IndicatorsByArticleGroupedByFamily", resourceCulture);
            }
        }
        
        internal static string IndicatorsByArticleIncludeArticlesThatNotDoStockControl {
            get {
                return ResourceManager.GetString("IndicatorsByArticleIncludeArticlesThatNotDoStockControl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Seleção do critério como a lista de apresentação é ordenada..
        /// </summary>
        internal static string IndicatorsByArticleOrderBy {
            get {
                return ResourceManager.GetString("IndicatorsByArticleOrderBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Selecione o destino que pretende para a lista ou relatório..
        /// </summary>
        internal static string IndicatorsByArticleSendTo {
            get {
                return ResourceManager.GetString("IndicatorsByArticleSendTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Indique o que pretende que seja mostrado nesta consulta..
        /// </summary>
        internal static string IndicatorsByArticleShow {
            get {
                return ResourceManager.GetString("IndicatorsByArticleShow", resourceCulture);
            }
        }
        
        internal static string IndicatorsByArticleSupplierFromCode {
            get {
                return ResourceManager.GetString("IndicatorsByArticleSupplierFromCode", resourceCulture);
            }
        }
        
        internal static string IndicatorsByArticleToArticleCode {
            get {
                return ResourceManager.GetString("IndicatorsByArticleToArticleCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Selecione a moeda pretendida para a realização da pesquisa da taxa de conversão, por defeito é a Euro..
        /// </summary>
        internal static string IndicatorsByArticleToCurrencyCode {
            get {
                return ResourceManager.GetString("IndicatorsByArticleToCurrencyCode", resourceCulture);
            }
        }
        
        internal static string IndicatorsByArticleToDate {
            get {
                return ResourceManager.GetString("IndicatorsByArticleToDate", resourceCulture);
            }
        }
        
        internal static string IndicatorsByArticleToFamilyCode {
            get {
                return ResourceManager.GetString("IndicatorsByArticleToFamilyCode", resourceCulture);
            }
        }
        
        internal static string IndicatorsByArticleToSubFamilyCode {
            get {
                return ResourceManager.GetString("IndicatorsByArticleToSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string IndicatorsByArticleToSubSubFamilyCode {
            get {
                return ResourceManager.GetString("IndicatorsByArticleToSubSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string IndicatorsByArticleToSubSubSubFamilyCode {
            get {
                return ResourceManager.GetString("IndicatorsByArticleToSubSubSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string IndicatorsByArticleToSupplierCode {
            get {
                return ResourceManager.GetString("IndicatorsByArticleToSupplierCode", resourceCulture);
            }
        }
        
        internal static string IndicatorsByArticleToWarehouseCode {
            get {
                return ResourceManager.GetString("IndicatorsByArticleToWarehouseCode", resourceCulture);
            }
        }
        
        internal static string InternalRequisitionsToProcessDocumentType {
            get {
                return ResourceManager.GetString("InternalRequisitionsToProcessDocumentType", resourceCulture);
            }
        }
        
        internal static string InternalRequisitionsToProcessWarehouse {
            get {
                return ResourceManager.GetString("InternalRequisitionsToProcessWarehouse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Em caso de artigos com gestão de número de série, indique o número de série. Caso contrário o campo é ignorado..
        /// </summary>
        internal static string InventoryArticleSerialNumber {
            get {
                return ResourceManager.GetString("InventoryArticleSerialNumber", resourceCulture);
            }
        }
        
        internal static string InventoryDetailsNewQuantityUseScaleInformation {
            get {
                return ResourceManager.GetString("InventoryDetailsNewQuantityUseScaleInformation", resourceCulture);
            }
        }
        
        internal static string InventoryEditDetailEditArticleCode {
            get {
                return ResourceManager.GetString("InventoryEditDetailEditArticleCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Edite o código do artigo. Este formato deverá ser validado quando for associado a um parâmetro em que um código de atributo é obrigatório..
        /// </summary>
        internal static string InventoryEditDetailEditAttributes {
            get {
                return ResourceManager.GetString("InventoryEditDetailEditAttributes", resourceCulture);
            }
        }
        
        internal static string InventoryEditDetailEditAverageCostPrice {
            get {
                return ResourceManager.GetString("InventoryEditDetailEditAverageCostPrice", resourceCulture);
            }
        }
        
        internal static string InventoryEditDetailEditBatch {
            get {
                return ResourceManager.GetString("InventoryEditDetailEditBatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Edite o valor das dimensões do artigo que pretende editar..
        /// </summary>
        internal static string InventoryEditDetailEditDimensions {
            get {
                return ResourceManager.GetString("InventoryEditDetailEditDimensions", resourceCulture);
            }
        }
        
        internal static string InventoryEditDetailEditHeaderDiference {
            get {
                return ResourceManager.GetString("InventoryEditDetailEditHeaderDiference", resourceCulture);
            }
        }
        
        internal static string InventoryEditDetailEditHeaderDimension {
            get {
                return ResourceManager.GetString("InventoryEditDetailEditHeaderDimension", resourceCulture);
            }
        }
        
        internal static string InventoryEditDetailEditHeaderDimension2 {
            get {
                return ResourceManager.GetString("InventoryEditDetailEditHeaderDimension2", resourceCulture);
            }
        }
        
        internal static string InventoryEditDetailEditHeaderDimension3 {
            get {
                return ResourceManager.GetString("InventoryEditDetailEditHeaderDimension3", resourceCulture);
            }
        }
        
        internal static string InventoryEditDetailEditHeaderDimension4 {
            get {
                return ResourceManager.GetString("InventoryEditDetailEditHeaderDimension4", resourceCulture);
            }
        }
        
        internal static string InventoryEditDetailEditHeaderDimension5 {
            get {
                return ResourceManager.GetString("InventoryEditDetailEditHeaderDimension5", resourceCulture);
            }
        }
        
        internal static string InventoryEditDetailEditHeaderNewQuantity {
            get {
                return ResourceManager.GetString("InventoryEditDetailEditHeaderNewQuantity", resourceCulture);
            }
        }
        
        internal static string InventoryEditDetailEditHeaderPriceCostAverage {
            get {
                return ResourceManager.GetString("InventoryEditDetailEditHeaderPriceCostAverage", resourceCulture);
            }
        }
        
        internal static string InventoryEditDetailEditHeaderPriceGroup {
            get {
                return ResourceManager.GetString("InventoryEditDetailEditHeaderPriceGroup", resourceCulture);
            }
        }
        
        internal static string InventoryEditDetailEditHeaderStockQuantity {
            get {
                return ResourceManager.GetString("InventoryEditDetailEditHeaderStockQuantity", resourceCulture);
            }
        }
        
        internal static string InventoryEditDetailEditIssueNumber {
            get {
                return ResourceManager.GetString("InventoryEditDetailEditIssueNumber", resourceCulture);
            }
        }
        
        internal static string InventoryEditDetailEditPreviousQuantity {
            get {
                return ResourceManager.GetString("InventoryEditDetailEditPreviousQuantity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Edite a quantidade real do artigo, para o dimensões selecionada..
        /// </summary>
        internal static string InventoryEditDetailEditQuantity {
            get {
                return ResourceManager.GetString("InventoryEditDetailEditQuantity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Indique a unidade na qual foi realizado o inventário físico..
        /// </summary>
        internal static string InventoryEditDetailEditUnit {
            get {
                return ResourceManager.GetString("InventoryEditDetailEditUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a O caminho e nome do ficheiro com os dados a importar para este documento..
        /// </summary>
        internal static string InventoryEditImportFilename {
            get {
                return ResourceManager.GetString("InventoryEditImportFilename", resourceCulture);
            }
        }
        
        internal static string InventoryEditInsertArticlesFromArticle {
            get {
                return ResourceManager.GetString("InventoryEditInsertArticlesFromArticle", resourceCulture);
            }
        }
        
        internal static string InventoryEditInsertArticlesFromFamily {
            get {
                return ResourceManager.GetString("InventoryEditInsertArticlesFromFamily", resourceCulture);
            }
        }
        
        internal static string InventoryEditInsertArticlesFromSubFamily {
            get {
                return ResourceManager.GetString("InventoryEditInsertArticlesFromSubFamily", resourceCulture);
            }
        }
        
        internal static string InventoryEditInsertArticlesFromSubSubFamily {
            get {
                return ResourceManager.GetString("InventoryEditInsertArticlesFromSubSubFamily", resourceCulture);
            }
        }
        
        internal static string InventoryEditInsertArticlesFromSubSubSubFamily {
            get {
                return ResourceManager.GetString("InventoryEditInsertArticlesFromSubSubSubFamily", resourceCulture);
            }
        }
        
        internal static string InventoryEditInsertArticlesToArticle {
            get {
                return ResourceManager.GetString("InventoryEditInsertArticlesToArticle", resourceCulture);
            }
        }
        
        internal static string InventoryEditInsertArticlesToFamily {
            get {
                return ResourceManager.GetString("InventoryEditInsertArticlesToFamily", resourceCulture);
            }
        }
        
        internal static string InventoryEditInsertArticlesToSubFamily {
            get {
                return ResourceManager.GetString("InventoryEditInsertArticlesToSubFamily", resourceCulture);
            }
        }
        
        internal static string InventoryEditInsertArticlesToSubSubFamily {
            get {
                return ResourceManager.GetString("InventoryEditInsertArticlesToSubSubFamily", resourceCulture);
            }
        }
        
        internal static string InventoryEditInsertArticlesToSubSubSubFamily {
            get {
                return ResourceManager.GetString("InventoryEditInsertArticlesToSubSubSubFamily", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Inclui apenas os artigos em que exista stock no respetivo armazém. Devido à parametrização do armazém por artigo, condiciona a inserção de artigos já inativos. De outra forma o documento teria dezenas de páginas com artigos sem qualquer valor na quantidade real..
        /// </summary>
        internal static string InventoryEditInsertIncludeWarehouseArticlesOnly {
            get {
                return ResourceManager.GetString("InventoryEditInsertIncludeWarehouseArticlesOnly", resourceCulture);
            }
        }
        
        internal static string InventoryEditInsertNotActiveArticleWithStock {
            get {
                return ResourceManager.GetString("InventoryEditInsertNotActiveArticleWithStock", resourceCulture);
            }
        }
        
        internal static string InventoryEditQuantityConversion {
            get {
                return ResourceManager.GetString("InventoryEditQuantityConversion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Formato a considerar em &quot;Apagar tudo&quot;..
        /// </summary>
        internal static string InventoryExportDeleteFormat {
            get {
                return ResourceManager.GetString("InventoryExportDeleteFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Selecione a data final do ano fiscal retornado pelo INE..
        /// </summary>
        internal static string InventoryExportEndDate {
            get {
                return ResourceManager.GetString("InventoryExportEndDate", resourceCulture);
            }
        }
        
        internal static string InventoryExportFiscalYear {
            get {
                return ResourceManager.GetString("InventoryExportFiscalYear", resourceCulture);
            }
        }
        
        internal static string InventoryExportFormat {
            get {
                return ResourceManager.GetString("InventoryExportFormat", resourceCulture);
            }
        }
        
        internal static string InventoryExportLogRemoveExportResult {
            get {
                return ResourceManager.GetString("InventoryExportLogRemoveExportResult", resourceCulture);
            }
        }
        
        internal static string InventoryExportLogRemoveFromApplicationDate {
            get {
                return ResourceManager.GetString("InventoryExportLogRemoveFromApplicationDate", resourceCulture);
            }
        }
        
        internal static string InventoryExportLogRemoveToApplicationDate {
            get {
                return ResourceManager.GetString("InventoryExportLogRemoveToApplicationDate", resourceCulture);
            }
        }
        
        internal static string InventoryExportPriceType {
            get {
                return ResourceManager.GetString("InventoryExportPriceType", resourceCulture);
            }
        }
        
        internal static string InventoryExportSource {
            get {
                return ResourceManager.GetString("InventoryExportSource", resourceCulture);
            }
        }
        
        internal static string InventoryExportWarehouseFromCode {
            get {
                return ResourceManager.GetString("InventoryExportWarehouseFromCode", resourceCulture);
            }
        }
        
        internal static string InventoryExportWarehouseToCode {
            get {
                return ResourceManager.GetString("InventoryExportWarehouseToCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Selecione a data do documento..
        /// </summary>
        internal static string InventoryInsertDate {
            get {
                return ResourceManager.GetString("InventoryInsertDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Na inserção de um novo documento de Inventário Físico inicial, apenas a partir de uma folha de exportação para a tabela de importação (com o botão inserir em folha). Neste caso o Inventário incluirá os artigos neste armazém..
        /// </summary>
        internal static string InventoryInsertWarehouseCode {
            get {
                return ResourceManager.GetString("InventoryInsertWarehouseCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationArticlesShowOnly {
            get {
                return ResourceManager.GetString("InventoryReconciliationArticlesShowOnly", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationCurrencyToUse {
            get {
                return ResourceManager.GetString("InventoryReconciliationCurrencyToUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Moeda a incluir no relatório..
        /// </summary>
        internal static string InventoryReconciliationCurrencyToUseCurrency {
            get {
                return ResourceManager.GetString("InventoryReconciliationCurrencyToUseCurrency", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationCustomReport {
            get {
                return ResourceManager.GetString("InventoryReconciliationCustomReport", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationDocumentFormat {
            get {
                return ResourceManager.GetString("InventoryReconciliationDocumentFormat", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationFamilyFromCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationFamilyFromCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationFamilyToCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationFamilyToCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationFinalInventory {
            get {
                return ResourceManager.GetString("InventoryReconciliationFinalInventory", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationFromArticleCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationFromArticleCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationFromCurrencyCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationFromCurrencyCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Filtrar por código de cliente, é obrigatório no caso de movimentos tipo ENCOMENDAS..
        /// </summary>
        internal static string InventoryReconciliationFromCustomerCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationFromCustomerCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationFromDocumentTypeCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationFromDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationFromSalesPersonCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationFromSalesPersonCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationFromSubFamilyCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationFromSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationFromSubSubFamilyCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationFromSubSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationFromSubSubSubFamilyCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationFromSubSubSubFamilyCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Filtrar por código de fornecedor, é obrigatório no caso de movimentos tipo ENCOMENDAS - COMPRAS..
        /// </summary>
        internal static string InventoryReconciliationFromSupplierCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationFromSupplierCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationFromTerminalCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationFromTerminalCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationFromUser {
            get {
                return ResourceManager.GetString("InventoryReconciliationFromUser", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationFromWarehouseCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationFromWarehouseCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Indique o critério de agrupamento da lista..
        /// </summary>
        internal static string InventoryReconciliationGroupedByFamily {
            get {
                return ResourceManager.GetString("InventoryReconciliationGroupedByFamily", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationInitialInventory {
            get {
                return ResourceManager.GetString("InventoryReconciliationInitialInventory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Critério para ordenação da lista de artigos..
        /// </summary>
        internal static string InventoryReconciliationOrderBy {
            get {
                return ResourceManager.GetString("InventoryReconciliationOrderBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Selecione o destino que pretende para a lista ou relatório..
        /// </summary>
        internal static string InventoryReconciliationSendTo {
            get {
                return ResourceManager.GetString("InventoryReconciliationSendTo", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationShow {
            get {
                return ResourceManager.GetString("InventoryReconciliationShow", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationShowOnlyArticlesWithValues {
            get {
                return ResourceManager.GetString("InventoryReconciliationShowOnlyArticlesWithValues", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationShowValorization {
            get {
                return ResourceManager.GetString("InventoryReconciliationShowValorization", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationToArticleCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationToArticleCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationToCurrencyCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationToCurrencyCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Filtrar por código de cliente, é obrigatório no caso de movimentos tipo ENCOMENDAS..
        /// </summary>
        internal static string InventoryReconciliationToCustomerCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationToCustomerCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationToDocumentTypeCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationToDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationToSalesPersonCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationToSalesPersonCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationToSubFamilyCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationToSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationToSubSubFamilyCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationToSubSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationToSubSubSubFamilyCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationToSubSubSubFamilyCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Filtrar por código de fornecedor, é obrigatório no caso de movimentos tipo ENCOMENDAS..
        /// </summary>
        internal static string InventoryReconciliationToSupplierCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationToSupplierCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationToTerminalCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationToTerminalCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationToUser {
            get {
                return ResourceManager.GetString("InventoryReconciliationToUser", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationToWarehouseCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationToWarehouseCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationUseCurrentPrices {
            get {
                return ResourceManager.GetString("InventoryReconciliationUseCurrentPrices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Indicação se o tipo de regra está ativo para poder ser usado..
        /// </summary>
        internal static string IPFilterFilterType {
            get {
                return ResourceManager.GetString("IPFilterFilterType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Endereço IP no formato IP V4..
        /// </summary>
        internal static string IPFilterIPAddress {
            get {
                return ResourceManager.GetString("IPFilterIPAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Indicação se o endereço IP está ativo..
        /// </summary>
        internal static string IPFilterIsActive {
            get {
                return ResourceManager.GetString("IPFilterIsActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Informe uma Designação que identifique o formato da Etiqueta..
        /// </summary>
        internal static string LabelTemplateDesignation {
            get {
                return ResourceManager.GetString("LabelTemplateDesignation", resourceCulture);
            }
        }
        
        internal static string LabelTemplateEditOrCloneNewReport {
            get {
                return ResourceManager.GetString("LabelTemplateEditOrCloneNewReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Informe o nome do ficheiro do relatório que pretende associar ao formato a imprimir..
        /// </summary>
        internal static string LabelTemplateFilename {
            get {
                return ResourceManager.GetString("LabelTemplateFilename", resourceCulture);
            }
        }
        
        internal static string LabelTemplateInsertNewReport {
            get {
                return ResourceManager.GetString("LabelTemplateInsertNewReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Indicação se o formato está ativo ou não..
        /// </summary>
        internal static string LabelTemplateIsActive {
            get {
                return ResourceManager.GetString("LabelTemplateIsActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Selecione o Tipo do Formato da Etiqueta..
        /// </summary>
        internal static string LabelTemplateType {
            get {
                return ResourceManager.GetString("LabelTemplateType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Selecione o Ficheiro de Relatório Origem para envio para o SaaS..
        /// </summary>
        internal static string LabelTemplateTypeSaaS {
            get {
                return ResourceManager.GetString("LabelTemplateTypeSaaS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Data de Cálculo.
        /// </summary>
        internal static string LettersDocumentsToLiquidateCalculationDate {
            get {
                return ResourceManager.GetString("LettersDocumentsToLiquidateCalculationDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Filtrar por % do plafond - Utilizado na pesquisa da Data do último aumento de risco comercial..
        /// </summary>
        internal static string LettersDocumentsToLiquidateCreditLimitPercentage {
            get {
                return ResourceManager.GetString("LettersDocumentsToLiquidateCreditLimitPercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Filtrar por código de moeda, no plafond da entidade comercial..
        /// </summary>
        internal static string LettersDocumentsToLiquidateCurrency {
            get {
                return ResourceManager.GetString("LettersDocumentsToLiquidateCurrency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Filtrar a partir de uma data (entrada)..
        /// </summary>
        internal static string LettersDocumentsToLiquidateDateFrom {
            get {
                return ResourceManager.GetString("LettersDocumentsToLiquidateDateFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Filtrar com data limite (entrada)..
        /// </summary>
        internal static string LettersDocumentsToLiquidateDateTo {
            get {
                return ResourceManager.GetString("LettersDocumentsToLiquidateDateTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Data com que pretende saber os documentos por liquidar..
        /// </summary>
        internal static string LettersDocumentsToLiquidateDueType {
            get {
                return ResourceManager.GetString("LettersDocumentsToLiquidateDueType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Filtrar por código de cliente..
        /// </summary>
        internal static string LettersDocumentsToLiquidateFromEntityCode {
            get {
                return ResourceManager.GetString("LettersDocumentsToLiquidateFromEntityCode", resourceCulture);
            }
        }
        
        internal static string LettersDocumentsToLiquidatePrintPreview {
            get {
                return ResourceManager.GetString("LettersDocumentsToLiquidatePrintPreview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Selecione o destino que pretende para a lista ou relatório..
        /// </summary>
        internal static string LettersDocumentsToLiquidateSendTo {
            get {
                return ResourceManager.GetString("LettersDocumentsToLiquidateSendTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Filtrar até código de cliente..
        /// </summary>
        internal static string LettersDocumentsToLiquidateToEntityCode {
            get {
                return ResourceManager.GetString("LettersDocumentsToLiquidateToEntityCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Filtrar por % do plafond - Utilizado na pesquisa da Data do último aumento de risco comercial..
        /// </summary>
        internal static string LettersGenericCreditLimitPercentage {
            get {
                return ResourceManager.GetString("LettersGenericCreditLimitPercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Filtrar por código de cliente..
        /// </summary>
        internal static string LettersGenericFromEntityCode {
            get {
                return ResourceManager.GetString("LettersGenericFromEntityCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a O texto será apresentado em Print Preview antes da sua impressão, permitindo assim ainda alterá-lo.
        /// </summary>
        internal static string LettersGenericPrintPreview {
            get {
                return ResourceManager.GetString("LettersGenericPrintPreview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Filtrar até código de cliente..
        /// </summary>
        internal static string LettersGenericToEntityCode {
            get {
                return ResourceManager.GetString("LettersGenericToEntityCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Se opta por escolher um modelo de carta pode editá-lo.
        /// </summary>
        internal static string LettersLetterTemplate {
            get {
                return ResourceManager.GetString("LettersLetterTemplate", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckDocumentCurrency {
            get {
                return ResourceManager.GetString("LettersSendCheckDocumentCurrency", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckDocumentDate {
            get {
                return ResourceManager.GetString("LettersSendCheckDocumentDate", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckDocumentNumber {
            get {
                return ResourceManager.GetString("LettersSendCheckDocumentNumber", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckDocumentSerial {
            get {
                return ResourceManager.GetString("LettersSendCheckDocumentSerial", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckDocumentTotal {
            get {
                return ResourceManager.GetString("LettersSendCheckDocumentTotal", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckDocumentType {
            get {
                return ResourceManager.GetString("LettersSendCheckDocumentType", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckDocumentYear {
            get {
                return ResourceManager.GetString("LettersSendCheckDocumentYear", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckEntityBankDetailAccount {
            get {
                return ResourceManager.GetString("LettersSendCheckEntityBankDetailAccount", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckEntityBankDetailAccountNumber {
            get {
                return ResourceManager.GetString("LettersSendCheckEntityBankDetailAccountNumber", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckEntityBankDetailBalcony {
            get {
                return ResourceManager.GetString("LettersSendCheckEntityBankDetailBalcony", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckEntityBankDetailCheckNumber {
            get {
                return ResourceManager.GetString("LettersSendCheckEntityBankDetailCheckNumber", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckEntityBankDetailCode {
            get {
                return ResourceManager.GetString("LettersSendCheckEntityBankDetailCode", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckEntityBankDetailDesignation {
            get {
                return ResourceManager.GetString("LettersSendCheckEntityBankDetailDesignation", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckEntityBankDetailIBAN {
            get {
                return ResourceManager.GetString("LettersSendCheckEntityBankDetailIBAN", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckEntityBankDetailInsertNewAccount {
            get {
                return ResourceManager.GetString("LettersSendCheckEntityBankDetailInsertNewAccount", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckEntityBankDetailNIB {
            get {
                return ResourceManager.GetString("LettersSendCheckEntityBankDetailNIB", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckEntityBankDetailSWIFT {
            get {
                return ResourceManager.GetString("LettersSendCheckEntityBankDetailSWIFT", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckEntityCode {
            get {
                return ResourceManager.GetString("LettersSendCheckEntityCode", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckPrintPreview {
            get {
                return ResourceManager.GetString("LettersSendCheckPrintPreview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Informe uma Designação que identifique o modelo de carta..
        /// </summary>
        internal static string LetterTemplateDesignation {
            get {
                return ResourceManager.GetString("LetterTemplateDesignation", resourceCulture);
            }
        }
        
        internal static string LetterTemplateEditOrCloneNewReport {
            get {
                return ResourceManager.GetString("LetterTemplateEditOrCloneNewReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Informe o nome do ficheiro do relatório..
        /// </summary>
        internal static string LetterTemplateFilename {
            get {
                return ResourceManager.GetString("LetterTemplateFilename", resourceCulture);
            }
        }
        
        internal static string LetterTemplateInsertNewReport {
            get {
                return ResourceManager.GetString("LetterTemplateInsertNewReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Indicação se o modelo da carta está ativo ou não..
        /// </summary>
        internal static string LetterTemplateIsActive {
            get {
                return ResourceManager.GetString("LetterTemplateIsActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Selecione o Tipo do Formato da Carta..
        /// </summary>
        internal static string LetterTemplateType {
            get {
                return ResourceManager.GetString("LetterTemplateType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Selecione o Ficheiro de Relatório Origem para envio para o SaaS..
        /// </summary>
        internal static string LetterTemplateTypeSaaS {
            get {
                return ResourceManager.GetString("LetterTemplateTypeSaaS", resourceCulture);
            }
        }
    }
}
