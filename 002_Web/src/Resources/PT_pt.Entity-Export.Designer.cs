namespace Web.Resources {
    internal partial class PT_pt {
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Não pode apagar o registo porque tem artigos associados.
        /// </summary>
        internal static string EntitySettlementAlreadyAssigned {
            get {
                return ResourceManager.GetString("EntitySettlementAlreadyAssigned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Liquidação a partir de {0}.
        /// </summary>
        internal static string EntitySettlementCloneTitle {
            get {
                return ResourceManager.GetString("EntitySettlementCloneTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Liquidação de {0}.
        /// </summary>
        internal static string EntitySettlementEditTitle {
            get {
                return ResourceManager.GetString("EntitySettlementEditTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Nova Liquidação.
        /// </summary>
        internal static string EntitySettlementInsertTitle {
            get {
                return ResourceManager.GetString("EntitySettlementInsertTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Liquidação {0} inexistente.
        /// </summary>
        internal static string EntitySettlementNotFound {
            get {
                return ResourceManager.GetString("EntitySettlementNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Lista de Liquidações.
        /// </summary>
        internal static string EntitySettlementsList {
            get {
                return ResourceManager.GetString("EntitySettlementsList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Modalidade.
        /// </summary>
        internal static string EntityShippingTypeCode {
            get {
                return ResourceManager.GetString("EntityShippingTypeCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Armazém de origem.
        /// </summary>
        internal static string EntitySourceWarehouseCode {
            get {
                return ResourceManager.GetString("EntitySourceWarehouseCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Moeda.
        /// </summary>
        internal static string EntityStatisticsCurrency {
            get {
                return ResourceManager.GetString("EntityStatisticsCurrency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Volume de Vendas Acumulado no Ano {0}.
        /// </summary>
        internal static string EntityStatisticsCurrentYear {
            get {
                return ResourceManager.GetString("EntityStatisticsCurrentYear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Média.
        /// </summary>
        internal static string EntityStatisticsDocumentAverage {
            get {
                return ResourceManager.GetString("EntityStatisticsDocumentAverage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a (%).
        /// </summary>
        internal static string EntityStatisticsDocumentAverageVariation {
            get {
                return ResourceManager.GetString("EntityStatisticsDocumentAverageVariation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Nr. Doc..
        /// </summary>
        internal static string EntityStatisticsDocumentCount {
            get {
                return ResourceManager.GetString("EntityStatisticsDocumentCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Tipo.
        /// </summary>
        internal static string EntityStatisticsDocumentFormat {
            get {
                return ResourceManager.GetString("EntityStatisticsDocumentFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Valor Itilizado.
        /// </summary>
        internal static string EntityStatisticsDocumentTotalYearPeriod {
            get {
                return ResourceManager.GetString("EntityStatisticsDocumentTotalYearPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Primeiro Doc..
        /// </summary>
        internal static string EntityStatisticsFirstDocument {
            get {
                return ResourceManager.GetString("EntityStatisticsFirstDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Último Doc..
        /// </summary>
        internal static string EntityStatisticsLastDocument {
            get {
                return ResourceManager.GetString("EntityStatisticsLastDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Volume de Vendas Acumulado no Ano {0}-1.
        /// </summary>
        internal static string EntityStatisticsPreviousYear {
            get {
                return ResourceManager.GetString("EntityStatisticsPreviousYear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Total.
        /// </summary>
        internal static string EntityStatisticsTotal {
            get {
                return ResourceManager.GetString("EntityStatisticsTotal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Estatísticas.
        /// </summary>
        internal static string EntityStatisticsWindowTitle {
            get {
                return ResourceManager.GetString("EntityStatisticsWindowTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Contabilidade.
        /// </summary>
        internal static string EntityTabAccounting {
            get {
                return ResourceManager.GetString("EntityTabAccounting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Automatismos.
        /// </summary>
        internal static string EntityTabAutomatism {
            get {
                return ResourceManager.GetString("EntityTabAutomatism", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Informações Comerciais.
        /// </summary>
        internal static string EntityTabComercialInformation {
            get {
                return ResourceManager.GetString("EntityTabComercialInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Informações Financeiras.
        /// </summary>
        internal static string EntityTabFinancialInformation {
            get {
                return ResourceManager.GetString("EntityTabFinancialInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Geral.
        /// </summary>
        internal static string EntityTabGeneral {
            get {
                return ResourceManager.GetString("EntityTabGeneral", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Observações.
        /// </summary>
        internal static string EntityTabRemarks {
            get {
                return ResourceManager.GetString("EntityTabRemarks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Impostos.
        /// </summary>
        internal static string EntityTabTaxes {
            get {
                return ResourceManager.GetString("EntityTabTaxes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Armazém de destino.
        /// </summary>
        internal static string EntityTargetWarehouseCode {
            get {
                return ResourceManager.GetString("EntityTargetWarehouseCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Imposto.
        /// </summary>
        internal static string EntityTax {
            get {
                return ResourceManager.GetString("EntityTax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Impostos.
        /// </summary>
        internal static string EntityTaxes {
            get {
                return ResourceManager.GetString("EntityTaxes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Motivo da Isenção do IVA.
        /// </summary>
        internal static string EntityTaxExemptionReason {
            get {
                return ResourceManager.GetString("EntityTaxExemptionReason", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Isenção.
        /// </summary>
        internal static string EntityTaxFeeExemption {
            get {
                return ResourceManager.GetString("EntityTaxFeeExemption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Retenção na Fonte.
        /// </summary>
        internal static string EntityTaxFeeRetemptionAtSource {
            get {
                return ResourceManager.GetString("EntityTaxFeeRetemptionAtSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Reversão.
        /// </summary>
        internal static string EntityTaxFeeReversion {
            get {
                return ResourceManager.GetString("EntityTaxFeeReversion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Sujeito Passivo.
        /// </summary>
        internal static string EntityTaxPayer {
            get {
                return ResourceManager.GetString("EntityTaxPayer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a NIF Tributário.
        /// </summary>
        internal static string EntityTaxPayerID {
            get {
                return ResourceManager.GetString("EntityTaxPayerID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Não definido.
        /// </summary>
        internal static string EntityTaxPayerIDNotDefined {
            get {
                return ResourceManager.GetString("EntityTaxPayerIDNotDefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Total Crédito.
        /// </summary>
        internal static string EntityTotalCredit {
            get {
                return ResourceManager.GetString("EntityTotalCredit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Total Débito.
        /// </summary>
        internal static string EntityTotalDebit {
            get {
                return ResourceManager.GetString("EntityTotalDebit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Tipo.
        /// </summary>
        internal static string EntityType {
            get {
                return ResourceManager.GetString("EntityType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Todas.
        /// </summary>
        internal static string EntityTypeAll {
            get {
                return ResourceManager.GetString("EntityTypeAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Cliente.
        /// </summary>
        internal static string EntityTypeCustomer {
            get {
                return ResourceManager.GetString("EntityTypeCustomer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Cliente e Fornecedor.
        /// </summary>
        internal static string EntityTypeCustomerAndSupplier {
            get {
                return ResourceManager.GetString("EntityTypeCustomerAndSupplier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Outra.
        /// </summary>
        internal static string EntityTypeOther {
            get {
                return ResourceManager.GetString("EntityTypeOther", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Fornecedor.
        /// </summary>
        internal static string EntityTypeSupplier {
            get {
                return ResourceManager.GetString("EntityTypeSupplier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a A entidade {0} foi desbloqueada automaticamente porque todos os documentos foram pagos. Foram pagos {1} dias após o vencimento..
        /// </summary>
        internal static string EntityUnblockedAutomaticallyBody {
            get {
                return ResourceManager.GetString("EntityUnblockedAutomaticallyBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Entidade Desbloqueada Automaticamente.
        /// </summary>
        internal static string EntityUnblockedAutomaticallySubject {
            get {
                return ResourceManager.GetString("EntityUnblockedAutomaticallySubject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro ao criar o Cliente/Fornecedor. Contacte Suporte..
        /// </summary>
        internal static string EntityUpdateError {
            get {
                return ResourceManager.GetString("EntityUpdateError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro ao criar o Cliente/Fornecedor. Utilize outro valor para o campo Código..
        /// </summary>
        internal static string EntityUpdateErrorCodeInUse {
            get {
                return ResourceManager.GetString("EntityUpdateErrorCodeInUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Regime de Caixa.
        /// </summary>
        internal static string EntityUseCashAccountingScheme {
            get {
                return ResourceManager.GetString("EntityUseCashAccountingScheme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Não Avisar.
        /// </summary>
        internal static string EntityWarnDueDocumentsNone {
            get {
                return ResourceManager.GetString("EntityWarnDueDocumentsNone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Apenas Avisar.
        /// </summary>
        internal static string EntityWarnDueDocumentsShowWarning {
            get {
                return ResourceManager.GetString("EntityWarnDueDocumentsShowWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Avisar e não Anular/Finalizar.
        /// </summary>
        internal static string EntityWarnDueDocumentsShowWarningAndDontAllowToContinue {
            get {
                return ResourceManager.GetString("EntityWarnDueDocumentsShowWarningAndDontAllowToContinue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a O utilizador/Cliente {0} já esta em uso por {1} e será substituído por Consumidor Final..
        /// </summary>
        internal static string EntityWarningUsingTaxPayerIDFromOtherEntities {
            get {
                return ResourceManager.GetString("EntityWarningUsingTaxPayerIDFromOtherEntities", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a O utilizador/Cliente {0} já esta em uso por {1} e será substituído por Consumidor Final.
        ///Deseja continuar?.
        /// </summary>
        internal static string EntityWarningUsingTaxPayerIDFromOtherEntity {
            get {
                return ResourceManager.GetString("EntityWarningUsingTaxPayerIDFromOtherEntity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Site.
        /// </summary>
        internal static string EntityWebPage {
            get {
                return ResourceManager.GetString("EntityWebPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Documento.
        /// </summary>
        internal static string EntityWithoutFileDefaultName {
            get {
                return ResourceManager.GetString("EntityWithoutFileDefaultName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Código Postal.
        /// </summary>
        internal static string EntityZipCode {
            get {
                return ResourceManager.GetString("EntityZipCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante ao acessar base readonly.
        /// </summary>
        internal static string ErrorAccessingReadonlyDatabase {
            get {
                return ResourceManager.GetString("ErrorAccessingReadonlyDatabase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro ao conectar à Base de Dados readonly.
        /// </summary>
        internal static string ErrorConnectingToReadonlyDatabaseSubject {
            get {
                return ResourceManager.GetString("ErrorConnectingToReadonlyDatabaseSubject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro ao criar diretórios do Projeto.
        /// </summary>
        internal static string ErrorCreatingProjectDirectories {
            get {
                return ResourceManager.GetString("ErrorCreatingProjectDirectories", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro ao descomprimir o ficheiro.
        /// </summary>
        internal static string ErrorDecompressingFile {
            get {
                return ResourceManager.GetString("ErrorDecompressingFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro ao exportar mapa grupos de acesso {0}.
        /// </summary>
        internal static string ErrorExportingGroupAccessMap {
            get {
                return ResourceManager.GetString("ErrorExportingGroupAccessMap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro ao exportar mapa grupos de acesso.
        /// </summary>
        internal static string ErrorExportingGroupAccessMapSubject {
            get {
                return ResourceManager.GetString("ErrorExportingGroupAccessMapSubject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro ao exportar para csv.
        /// </summary>
        internal static string ErrorExportingToCSV {
            get {
                return ResourceManager.GetString("ErrorExportingToCSV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro ao exportar para excel.
        /// </summary>
        internal static string ErrorExportingToExcel {
            get {
                return ResourceManager.GetString("ErrorExportingToExcel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Formato de ficheiro inválido. Apenas são permitidos ficheiros com formato (*.gfb).
        /// </summary>
        internal static string ErrorImportingInvalidFileFormat {
            get {
                return ResourceManager.GetString("ErrorImportingInvalidFileFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro ao ler o ficheiro.
        /// </summary>
        internal static string ErrorOpeningTextFile {
            get {
                return ResourceManager.GetString("ErrorOpeningTextFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro ao abrir a peça.
        /// </summary>
        internal static string ErrorOpeningXML {
            get {
                return ResourceManager.GetString("ErrorOpeningXML", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro ao guardar a peça no ficheiro temporário.
        /// </summary>
        internal static string ErrorSavingXMLToTemporaryFile {
            get {
                return ResourceManager.GetString("ErrorSavingXMLToTemporaryFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro ao enviar correio electrónico.
        /// </summary>
        internal static string ErrorSendEmail {
            get {
                return ResourceManager.GetString("ErrorSendEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro ao validar.
        /// </summary>
        internal static string ErrorValidatingXML {
            get {
                return ResourceManager.GetString("ErrorValidatingXML", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Corpo.
        /// </summary>
        internal static string EventLogBody {
            get {
                return ResourceManager.GetString("EventLogBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Eliminar um log.
        /// </summary>
        internal static string EventLogDelete {
            get {
                return ResourceManager.GetString("EventLogDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Eliminar Logs.
        /// </summary>
        internal static string EventLogEditTitle {
            get {
                return ResourceManager.GetString("EventLogEditTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro ao avisar email por {0}.
        /// </summary>
        internal static string EventLogEmailSentErrorMessageBody {
            get {
                return ResourceManager.GetString("EventLogEmailSentErrorMessageBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Correio Electrónico enviado com sucesso.
        /// </summary>
        internal static string EventLogEmailSentMessageTitle {
            get {
                return ResourceManager.GetString("EventLogEmailSentMessageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Email enviado com sucesso por {0}.
        /// </summary>
        internal static string EventLogEmailSentSuccessMessageBody {
            get {
                return ResourceManager.GetString("EventLogEmailSentSuccessMessageBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro ao remover logs.
        /// </summary>
        internal static string EventLogErrorRemoving {
            get {
                return ResourceManager.GetString("EventLogErrorRemoving", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Lista de Logs.
        /// </summary>
        internal static string EventLogList {
            get {
                return ResourceManager.GetString("EventLogList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Data/Hora do Sistema.
        /// </summary>
        internal static string EventLogOSDateTime {
            get {
                return ResourceManager.GetString("EventLogOSDateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a A partir do Dia.
        /// </summary>
        internal static string EventLogRemoveFromOSDate {
            get {
                return ResourceManager.GetString("EventLogRemoveFromOSDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Até ao Dia.
        /// </summary>
        internal static string EventLogRemoveToOSDate {
            get {
                return ResourceManager.GetString("EventLogRemoveToOSDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a A remover todos os logs.
        /// </summary>
        internal static string EventLogRemovingAll {
            get {
                return ResourceManager.GetString("EventLogRemovingAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a A remover o tipo de log {0}.
        /// </summary>
        internal static string EventLogRemovingSpecificType {
            get {
                return ResourceManager.GetString("EventLogRemovingSpecificType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Assunto.
        /// </summary>
        internal static string EventLogSubject {
            get {
                return ResourceManager.GetString("EventLogSubject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Tipo.
        /// </summary>
        internal static string EventLogType {
            get {
                return ResourceManager.GetString("EventLogType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro no Conversor de Dados.
        /// </summary>
        internal static string EventLogTypeDataConverterError {
            get {
                return ResourceManager.GetString("EventLogTypeDataConverterError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Informação do Conversor de Dados.
        /// </summary>
        internal static string EventLogTypeDataConverterInformation {
            get {
                return ResourceManager.GetString("EventLogTypeDataConverterInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro.
        /// </summary>
        internal static string EventLogTypeDefaultsError {
            get {
                return ResourceManager.GetString("EventLogTypeDefaultsError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Informação Geral.
        /// </summary>
        internal static string EventLogTypeDefaultsInformation {
            get {
                return ResourceManager.GetString("EventLogTypeDefaultsInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Aviso.
        /// </summary>
        internal static string EventLogTypeDefaultsWarning {
            get {
                return ResourceManager.GetString("EventLogTypeDefaultsWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Todos.
        /// </summary>
        internal static string EventLogTypeDesignationAll {
            get {
                return ResourceManager.GetString("EventLogTypeDesignationAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro ao enviar correio electrónico.
        /// </summary>
        internal static string EventLogTypeEmailSendingError {
            get {
                return ResourceManager.GetString("EventLogTypeEmailSendingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro Crítico.
        /// </summary>
        internal static string EventLogTypeFatalError {
            get {
                return ResourceManager.GetString("EventLogTypeFatalError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Informação.
        /// </summary>
        internal static string EventLogTypeInformation {
            get {
                return ResourceManager.GetString("EventLogTypeInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro na Impressão.
        /// </summary>
        internal static string EventLogTypePrintError {
            get {
                return ResourceManager.GetString("EventLogTypePrintError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro no Interface Restus.
        /// </summary>
        internal static string EventLogTypeRestusInterfaceError {
            get {
                return ResourceManager.GetString("EventLogTypeRestusInterfaceError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Informação  Interface Restus.
        /// </summary>
        internal static string EventLogTypeRestusInterfaceInformation {
            get {
                return ResourceManager.GetString("EventLogTypeRestusInterfaceInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro Actualização.
        /// </summary>
        internal static string EventLogTypeUpgradeError {
            get {
                return ResourceManager.GetString("EventLogTypeUpgradeError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Informação da Actualização.
        /// </summary>
        internal static string EventLogTypeUpgradeInformation {
            get {
                return ResourceManager.GetString("EventLogTypeUpgradeInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Aviso Actualização.
        /// </summary>
        internal static string EventLogTypeUpgradeWarning {
            get {
                return ResourceManager.GetString("EventLogTypeUpgradeWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Aviso.
        /// </summary>
        internal static string EventLogTypeWarning {
            get {
                return ResourceManager.GetString("EventLogTypeWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro nas Chamadas aos WebServices.
        /// </summary>
        internal static string EventLogTypeWebserviceCallError {
            get {
                return ResourceManager.GetString("EventLogTypeWebserviceCallError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Informação das Chamadas aos WebServices.
        /// </summary>
        internal static string EventLogTypeWebserviceCallInformation {
            get {
                return ResourceManager.GetString("EventLogTypeWebserviceCallInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Utilizador.
        /// </summary>
        internal static string EventLogUser {
            get {
                return ResourceManager.GetString("EventLogUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Sair.
        /// </summary>
        internal static string Exit {
            get {
                return ResourceManager.GetString("Exit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Sai da aplicação.
        /// </summary>
        internal static string ExitApplicationTitle {
            get {
                return ResourceManager.GetString("ExitApplicationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Vai para os parametrizados do PDF.
        /// </summary>
        internal static string ExitPrinterRedirect {
            get {
                return ResourceManager.GetString("ExitPrinterRedirect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro ao criar os diretórios para a crição do ficheiro GL de stocks.
        /// </summary>
        internal static string ExportInventoryErrorCreatingDirectories {
            get {
                return ResourceManager.GetString("ExportInventoryErrorCreatingDirectories", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro ao exportar ficheiro GL de stocks: {0}.
        /// </summary>
        internal static string ExportInventoryErrorException {
            get {
                return ResourceManager.GetString("ExportInventoryErrorException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro ao exportar ficheiro GL de stocks.
        /// </summary>
        internal static string ExportInventoryErrorSubject {
            get {
                return ResourceManager.GetString("ExportInventoryErrorSubject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro ao validar o ficheiro GL de stocks.
        ///Ficheiro do GL de stocks gerado com sucesso, na pasta {0}..
        /// </summary>
        internal static string ExportInventoryErrorValidatingXML {
            get {
                return ResourceManager.GetString("ExportInventoryErrorValidatingXML", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Ficheiro com os stocks exportado com sucesso: {0}.
        /// </summary>
        internal static string ExportInventoryFileExportedSucessfully {
            get {
                return ResourceManager.GetString("ExportInventoryFileExportedSucessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Inventory.
        /// </summary>
        internal static string ExportInventoryFilenameWithoutExtension {
            get {
                return ResourceManager.GetString("ExportInventoryFilenameWithoutExtension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a A verificar se directorias existem...
        ///.
        /// </summary>
        internal static string ExportInventoryProgressBoxCheckDirectories {
            get {
                return ResourceManager.GetString("ExportInventoryProgressBoxCheckDirectories", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Exportando ficheiro GL...
        /// </summary>
        internal static string ExportInventoryProgressBoxExporting {
            get {
                return ResourceManager.GetString("ExportInventoryProgressBoxExporting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Exportando ficheiro GL de stocks....
        /// </summary>
        internal static string ExportInventoryProgressBoxExportingHeader {
            get {
                return ResourceManager.GetString("ExportInventoryProgressBoxExportingHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a A exportar stocks....
        /// </summary>
        internal static string ExportInventoryProgressBoxExportingStockExportingStock {
            get {
                return ResourceManager.GetString("ExportInventoryProgressBoxExportingStockExportingStock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a A ler dados dos artigos....
        /// </summary>
        internal static string ExportInventoryProgressBoxExportingStockReadingArticles {
            get {
                return ResourceManager.GetString("ExportInventoryProgressBoxExportingStockReadingArticles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a A ler dados dos inventários....
        /// </summary>
        internal static string ExportInventoryProgressBoxExportingStockReadingInventory {
            get {
                return ResourceManager.GetString("ExportInventoryProgressBoxExportingStockReadingInventory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a A ler Stocks....
        /// </summary>
        internal static string ExportInventoryProgressBoxExportingStockReadingStock {
            get {
                return ResourceManager.GetString("ExportInventoryProgressBoxExportingStockReadingStock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a A validar ficheiro com o esquema....
        /// </summary>
        internal static string ExportInventoryProgressBoxValidatingAgainstSchema {
            get {
                return ResourceManager.GetString("ExportInventoryProgressBoxValidatingAgainstSchema", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Isenção de IVA nos termos da alínea b) do nº1 artigo 14 do código do IVA.
        /// </summary>
        internal static string ExportSAFTDefaultTaxExemptionReason {
            get {
                return ResourceManager.GetString("ExportSAFTDefaultTaxExemptionReason", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Unidade.
        /// </summary>
        internal static string ExportSAFTDefaultUnitOfMeasure {
            get {
                return ResourceManager.GetString("ExportSAFTDefaultUnitOfMeasure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro ao criar os diretórios para a crição do ficheiro SAF.
        /// </summary>
        internal static string ExportSAFTErrorCreatingDirectories {
            get {
                return ResourceManager.GetString("ExportSAFTErrorCreatingDirectories", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro ao exportar ficheiro SAF: {0}.
        /// </summary>
        internal static string ExportSAFTErrorException {
            get {
                return ResourceManager.GetString("ExportSAFTErrorException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro ao exportar ficheiro SAF: Faltam dados da empresa (NIF, nome, morada).
        /// </summary>
        internal static string ExportSAFTErrorInvalidCompanyInfo {
            get {
                return ResourceManager.GetString("ExportSAFTErrorInvalidCompanyInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro ao exportar ficheiro SAF.
        /// </summary>
        internal static string ExportSAFTErrorSubject {
            get {
                return ResourceManager.GetString("ExportSAFTErrorSubject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro ao validar o ficheiro de exportação SAF.
        ///Ficheiro SAF exportado com sucesso, na pasta {0}..
        /// </summary>
        internal static string ExportSAFTErrorValidatingXML {
            get {
                return ResourceManager.GetString("ExportSAFTErrorValidatingXML", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a {0} {1} a {2} até {3}, constituido em Lisboa.
        /// </summary>
        internal static string ExportSAFTExportContent {
            get {
                return ResourceManager.GetString("ExportSAFTExportContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Ficheiro SAF exportado com sucesso: {0}.
        /// </summary>
        internal static string ExportSAFTFileExportedSucessfully {
            get {
                return ResourceManager.GetString("ExportSAFTFileExportedSucessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a {0} ficheiros SAF exportados com sucesso: {1}.
        /// </summary>
        internal static string ExportSAFTFilesExportedSucessfully {
            get {
                return ResourceManager.GetString("ExportSAFTFilesExportedSucessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Desde {0}.
        /// </summary>
        internal static string ExportSAFTFromDate {
            get {
                return ResourceManager.GetString("ExportSAFTFromDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Informação Geral no Último Período.
        /// </summary>
        internal static string ExportSAFTIncludeGlobalInformationOnLastPeriod {
            get {
                return ResourceManager.GetString("ExportSAFTIncludeGlobalInformationOnLastPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Faturação.
        /// </summary>
        internal static string ExportSAFTInvoiceSourceBillingApplication {
            get {
                return ResourceManager.GetString("ExportSAFTInvoiceSourceBillingApplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Manual.
        /// </summary>
        internal static string ExportSAFTInvoiceSourceBillingManual {
            get {
                return ResourceManager.GetString("ExportSAFTInvoiceSourceBillingManual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Manual/Recuperar.
        /// </summary>
        internal static string ExportSAFTInvoiceSourceBillingManualOrRecovery {
            get {
                return ResourceManager.GetString("ExportSAFTInvoiceSourceBillingManualOrRecovery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a True.
        /// </summary>
        internal static string ExportSAFTInvoiceStatusDeleted {
            get {
                return ResourceManager.GetString("ExportSAFTInvoiceStatusDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a N.
        /// </summary>
        internal static string ExportSAFTInvoiceStatusInvoiced {
            get {
                return ResourceManager.GetString("ExportSAFTInvoiceStatusInvoiced", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a False.
        /// </summary>
        internal static string ExportSAFTInvoiceStatusNotDeleted {
            get {
                return ResourceManager.GetString("ExportSAFTInvoiceStatusNotDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Mensal.
        /// </summary>
        internal static string ExportSAFTMonthly {
            get {
                return ResourceManager.GetString("ExportSAFTMonthly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a SAF-T {0} de {1} até {2}.
        /// </summary>
        internal static string ExportSAFTMonthlyFilename {
            get {
                return ResourceManager.GetString("ExportSAFTMonthlyFilename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Apenas Artigos com Documentos Associados.
        /// </summary>
        internal static string ExportSAFTOnlyArticlesFromDocuments {
            get {
                return ResourceManager.GetString("ExportSAFTOnlyArticlesFromDocuments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Apenas Entidades com Documentos Associados.
        /// </summary>
        internal static string ExportSAFTOnlyEntitiesFromDocuments {
            get {
                return ResourceManager.GetString("ExportSAFTOnlyEntitiesFromDocuments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Faturação.
        /// </summary>
        internal static string ExportSAFTPaymentSourceBillingApplication {
            get {
                return ResourceManager.GetString("ExportSAFTPaymentSourceBillingApplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Manual/Recuperar.
        /// </summary>
        internal static string ExportSAFTPaymentSourceBillingManualOrRecovery {
            get {
                return ResourceManager.GetString("ExportSAFTPaymentSourceBillingManualOrRecovery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a True.
        /// </summary>
        internal static string ExportSAFTPaymentStatusDeleted {
            get {
                return ResourceManager.GetString("ExportSAFTPaymentStatusDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a False.
        /// </summary>
        internal static string ExportSAFTPaymentStatusNotDeleted {
            get {
                return ResourceManager.GetString("ExportSAFTPaymentStatusNotDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Período.
        /// </summary>
        internal static string ExportSAFTPeriod {
            get {
                return ResourceManager.GetString("ExportSAFTPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a SAF-T {0} {1}.
        /// </summary>
        internal static string ExportSAFTPeriodDefinedFilename {
            get {
                return ResourceManager.GetString("ExportSAFTPeriodDefinedFilename", resourceCulture);
            }
        }
        
        internal static string ExportSAFTProductIDFormat {
            get {
                return ResourceManager.GetString("ExportSAFTProductIDFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a {0}.
        /// </summary>
        internal static string ExportSAFTProductVersionFormat {
            get {
                return ResourceManager.GetString("ExportSAFTProductVersionFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a A verificar se directorias existem....
        /// </summary>
        internal static string ExportSAFTProgressBoxCheckDirectories {
            get {
                return ResourceManager.GetString("ExportSAFTProgressBoxCheckDirectories", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Exportar Período Definido....
        /// </summary>
        internal static string ExportSAFTProgressBoxExportDefinedPeriod {
            get {
                return ResourceManager.GetString("ExportSAFTProgressBoxExportDefinedPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a A Exportar Ficheiro SAF....
        /// </summary>
        internal static string ExportSAFTProgressBoxExportingHeader {
            get {
                return ResourceManager.GetString("ExportSAFTProgressBoxExportingHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Exportar Ficheiros Mestre....
        /// </summary>
        internal static string ExportSAFTProgressBoxExportingMasterFiles {
            get {
                return ResourceManager.GetString("ExportSAFTProgressBoxExportingMasterFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a A exportar Artigos do período....
        /// </summary>
        internal static string ExportSAFTProgressBoxExportingMasterFilesExportingArticlesFromPeriod {
            get {
                return ResourceManager.GetString("ExportSAFTProgressBoxExportingMasterFilesExportingArticlesFromPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a A Ler Clientes....
        /// </summary>
        internal static string ExportSAFTProgressBoxExportingMasterFilesExportingCustomers {
            get {
                return ResourceManager.GetString("ExportSAFTProgressBoxExportingMasterFilesExportingCustomers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a A exportar Artigos Existentes....
        /// </summary>
        internal static string ExportSAFTProgressBoxExportingMasterFilesExportingExistingArticles {
            get {
                return ResourceManager.GetString("ExportSAFTProgressBoxExportingMasterFilesExportingExistingArticles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a A exportar Fornecedores....
        /// </summary>
        internal static string ExportSAFTProgressBoxExportingMasterFilesExportingSuppliers {
            get {
                return ResourceManager.GetString("ExportSAFTProgressBoxExportingMasterFilesExportingSuppliers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a A exportar Tabela de Taxas....
        /// </summary>
        internal static string ExportSAFTProgressBoxExportingMasterFilesExportingTaxTable {
            get {
                return ResourceManager.GetString("ExportSAFTProgressBoxExportingMasterFilesExportingTaxTable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a A ler Artigos do período....
        /// </summary>
        internal static string ExportSAFTProgressBoxExportingMasterFilesReadingArticlesFromPeriod {
            get {
                return ResourceManager.GetString("ExportSAFTProgressBoxExportingMasterFilesReadingArticlesFromPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a A exportar Clientes....
        /// </summary>
        internal static string ExportSAFTProgressBoxExportingMasterFilesReadingCustomers {
            get {
                return ResourceManager.GetString("ExportSAFTProgressBoxExportingMasterFilesReadingCustomers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a A ler Artigos Existentes....
        /// </summary>
        internal static string ExportSAFTProgressBoxExportingMasterFilesReadingExistingArticles {
            get {
                return ResourceManager.GetString("ExportSAFTProgressBoxExportingMasterFilesReadingExistingArticles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a A ler Fornecedores....
        /// </summary>
        internal static string ExportSAFTProgressBoxExportingMasterFilesReadingSuppliers {
            get {
                return ResourceManager.GetString("ExportSAFTProgressBoxExportingMasterFilesReadingSuppliers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a A ler Tabela de Taxas....
        /// </summary>
        internal static string ExportSAFTProgressBoxExportingMasterFilesReadingTaxTable {
            get {
                return ResourceManager.GetString("ExportSAFTProgressBoxExportingMasterFilesReadingTaxTable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Exportar Movimentação de Existências....
        /// </summary>
        internal static string ExportSAFTProgressBoxExportingMovementOfGoods {
            get {
                return ResourceManager.GetString("ExportSAFTProgressBoxExportingMovementOfGoods", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a A verificar...
        /// </summary>
        internal static string ExportSAFTProgressBoxExportingMovementOfGoodsChecking {
            get {
                return ResourceManager.GetString("ExportSAFTProgressBoxExportingMovementOfGoodsChecking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a A ler dados...
        /// </summary>
        internal static string ExportSAFTProgressBoxExportingMovementOfGoodsExporting {
            get {
                return ResourceManager.GetString("ExportSAFTProgressBoxExportingMovementOfGoodsExporting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Exportar Recibos....
        /// </summary>
        internal static string ExportSAFTProgressBoxExportingPayments {
            get {
                return ResourceManager.GetString("ExportSAFTProgressBoxExportingPayments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a A verificar...
        /// </summary>
        internal static string ExportSAFTProgressBoxExportingPaymentsChecking {
            get {
                return ResourceManager.GetString("ExportSAFTProgressBoxExportingPaymentsChecking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a A ler Recibos...
        /// </summary>
        internal static string ExportSAFTProgressBoxExportingPaymentsExporting {
            get {
                return ResourceManager.GetString("ExportSAFTProgressBoxExportingPaymentsExporting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a A verificar Faturas de Compra....
        /// </summary>
        internal static string ExportSAFTProgressBoxExportingPurchaseInvoicesChecking {
            get {
                return ResourceManager.GetString("ExportSAFTProgressBoxExportingPurchaseInvoicesChecking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a A ler Faturas de Compra....
        /// </summary>
        internal static string ExportSAFTProgressBoxExportingPurchaseInvoicesExporting {
            get {
                return ResourceManager.GetString("ExportSAFTProgressBoxExportingPurchaseInvoicesExporting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a A verificar vendas....
        /// </summary>
        internal static string ExportSAFTProgressBoxExportingSalesInvoicesChecking {
            get {
                return ResourceManager.GetString("ExportSAFTProgressBoxExportingSalesInvoicesChecking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a A ler dados Vendas....
        /// </summary>
        internal static string ExportSAFTProgressBoxExportingSalesInvoicesExporting {
            get {
                return ResourceManager.GetString("ExportSAFTProgressBoxExportingSalesInvoicesExporting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Exportar Faturas-Recibo....
        /// </summary>
        internal static string ExportSAFTProgressBoxExportingWorkingDocuments {
            get {
                return ResourceManager.GetString("ExportSAFTProgressBoxExportingWorkingDocuments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a A verificar...
        /// </summary>
        internal static string ExportSAFTProgressBoxExportingWorkingDocumentsChecking {
            get {
                return ResourceManager.GetString("ExportSAFTProgressBoxExportingWorkingDocumentsChecking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a A ler dados...
        /// </summary>
        internal static string ExportSAFTProgressBoxExportingWorkingDocumentsExporting {
            get {
                return ResourceManager.GetString("ExportSAFTProgressBoxExportingWorkingDocumentsExporting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a A Exportar Ficheiro Mensais....
        /// </summary>
        internal static string ExportSAFTProgressBoxExportMonthly {
            get {
                return ResourceManager.GetString("ExportSAFTProgressBoxExportMonthly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Iniciar Exportação do Ficheiro Anual....
        /// </summary>
        internal static string ExportSAFTProgressBoxExportYearly {
            get {
                return ResourceManager.GetString("ExportSAFTProgressBoxExportYearly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a A validar ficheiro com o esquema....
        /// </summary>
        internal static string ExportSAFTProgressBoxValidatingAgainstSchema {
            get {
                return ResourceManager.GetString("ExportSAFTProgressBoxValidatingAgainstSchema", resourceCulture);
            }
        }
    }
}
