namespace Web.Resources {
    internal partial class PT_pt_Tooltips {
        
        /// <summary>
        ///   Looks up a localized string similar to Total liquidado do novo documento: Indicar o valor a considerar para o Total liquidado do documento ou o código da expressão contendo a definição desse mesmo valor..
        /// </summary>
        internal static string UtilsDocumentsChangeTotalLiquidatedNewDocumentTotalLiquidated {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeTotalLiquidatedNewDocumentTotalLiquidated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Número do documento: Número do documento a abrir..
        /// </summary>
        internal static string UtilsDocumentsOpenDocumentNumber {
            get {
                return ResourceManager.GetString("UtilsDocumentsOpenDocumentNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Serie do documento: Serie do documento a abrir..
        /// </summary>
        internal static string UtilsDocumentsOpenDocumentSerial {
            get {
                return ResourceManager.GetString("UtilsDocumentsOpenDocumentSerial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tipo de documento: Tipo do documento a abrir..
        /// </summary>
        internal static string UtilsDocumentsOpenDocumentType {
            get {
                return ResourceManager.GetString("UtilsDocumentsOpenDocumentType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ano do documento: Ano do documento a abrir..
        /// </summary>
        internal static string UtilsDocumentsOpenDocumentYear {
            get {
                return ResourceManager.GetString("UtilsDocumentsOpenDocumentYear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Código da entidade comercial: Código da entidade comercial associada ao documento a abrir. O número da entidade será calculado usando a expressão associada à configuração no parâmetro &apos;Calcular código interno&apos; e considerando os dados da entidade comercial associados ao documento e da entidade comercial associada ao utillizador..
        /// </summary>
        internal static string UtilsDocumentsOpenEntityCode {
            get {
                return ResourceManager.GetString("UtilsDocumentsOpenEntityCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Razão para o cancelamento do documento: Apagar o campo ou deixar em branco..
        /// </summary>
        internal static string UtilsDocumentsRemoveCancelReason {
            get {
                return ResourceManager.GetString("UtilsDocumentsRemoveCancelReason", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Número do documento (de): Apagar este campo.
        /// </summary>
        internal static string UtilsDocumentsRemoveDocumentFromNumber {
            get {
                return ResourceManager.GetString("UtilsDocumentsRemoveDocumentFromNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Serie do documento: Apagar este campo..
        /// </summary>
        internal static string UtilsDocumentsRemoveDocumentSerial {
            get {
                return ResourceManager.GetString("UtilsDocumentsRemoveDocumentSerial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Número do documento (até): Apagar este campo..
        /// </summary>
        internal static string UtilsDocumentsRemoveDocumentToNumber {
            get {
                return ResourceManager.GetString("UtilsDocumentsRemoveDocumentToNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tipo de documento: Tipo do documento a apagar..
        /// </summary>
        internal static string UtilsDocumentsRemoveDocumentType {
            get {
                return ResourceManager.GetString("UtilsDocumentsRemoveDocumentType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ano do documento: Apagar este campo..
        /// </summary>
        internal static string UtilsDocumentsRemoveDocumentYear {
            get {
                return ResourceManager.GetString("UtilsDocumentsRemoveDocumentYear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Código da entidade comercial: Apagar o campo ou deixar em branco des de que o parâmetro &apos;Apagar sempre os documentos&apos; esteja activo. Caso contrário, o identificador do utilizador a executar a operação será usado o filtrar apenas os documentos que lhe estão associados. O código da entidade comercial será obtido usando a mesma configuração associada ao parâmetro &apos;Calcular código interno&apos;..
        /// </summary>
        internal static string UtilsDocumentsRemoveEntityCode {
            get {
                return ResourceManager.GetString("UtilsDocumentsRemoveEntityCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Código do posto de venda: Código do posto de venda a considerar. Caso este campo esteja em branco, o posto de venda será ignorado. Não se aplica a Encomendas de Compra ou Requisições de Armazém, logo o valor não é considerado. Não é indispensável.
        /// </summary>
        internal static string UtilsDocumentsRemoveTerminalConfigurationCode {
            get {
                return ResourceManager.GetString("UtilsDocumentsRemoveTerminalConfigurationCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Código do armazém: Código do armazém a considerar. Caso este campo esteja em branco, o armazém será ignorado..
        /// </summary>
        internal static string UtilsDocumentsRemoveWarehouseCode {
            get {
                return ResourceManager.GetString("UtilsDocumentsRemoveWarehouseCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Número do documento (de): Indicar o número a partir do qual se irão resolver os documentos..
        /// </summary>
        internal static string UtilsDocumentsResolveOrderDocumentFromNumber {
            get {
                return ResourceManager.GetString("UtilsDocumentsResolveOrderDocumentFromNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Série do documento: Série do documento a resolver..
        /// </summary>
        internal static string UtilsDocumentsResolveOrderDocumentSerial {
            get {
                return ResourceManager.GetString("UtilsDocumentsResolveOrderDocumentSerial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Número do documento (até): Indicar o número até ao qual se irão resolver os documentos..
        /// </summary>
        internal static string UtilsDocumentsResolveOrderDocumentToNumber {
            get {
                return ResourceManager.GetString("UtilsDocumentsResolveOrderDocumentToNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tipo de documento: Tipo do documento a resolver..
        /// </summary>
        internal static string UtilsDocumentsResolveOrderDocumentType {
            get {
                return ResourceManager.GetString("UtilsDocumentsResolveOrderDocumentType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ano do documento: Ano do documento a resolver..
        /// </summary>
        internal static string UtilsDocumentsResolveOrderDocumentYear {
            get {
                return ResourceManager.GetString("UtilsDocumentsResolveOrderDocumentYear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Código da entidade comercial: Código da entidade comercial associada aos documentos a resolver. O número da entidade será calculado usando a expressão associada à configuração no parâmetro &apos;Calcular código interno&apos; e considerando os dados da entidade comercial até decidir se os documentos serão efectivamente objecto de resolução..
        /// </summary>
        internal static string UtilsDocumentsResolveOrderEntityCode {
            get {
                return ResourceManager.GetString("UtilsDocumentsResolveOrderEntityCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Código do posto de venda: Código do posto de venda a considerar. Caso este campo esteja em branco, o posto de venda será ignorado. Não se aplica a Encomendas de Compra ou Requisições de Armazém, logo o valor não é considerado. Não é indispensável. .
        /// </summary>
        internal static string UtilsDocumentsResolveOrderTerminalConfigurationCode {
            get {
                return ResourceManager.GetString("UtilsDocumentsResolveOrderTerminalConfigurationCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Código do armazém: Código do armazém a considerar. Caso este campo esteja em branco, o armazém será ignorado..
        /// </summary>
        internal static string UtilsDocumentsResolveOrderWarehouseCode {
            get {
                return ResourceManager.GetString("UtilsDocumentsResolveOrderWarehouseCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Comprimir: Comprimir o ficheiro de saída..
        /// </summary>
        internal static string UtilsExportCompress {
            get {
                return ResourceManager.GetString("UtilsExportCompress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Codificação: Codificação a usar (caracteres em Branco usa o valor existente na configuração).
        /// </summary>
        internal static string UtilsExportEncoding {
            get {
                return ResourceManager.GetString("UtilsExportEncoding", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Formato: Formato de exportação (caracteres em Branco usa o valor existente na configuração).
        /// </summary>
        internal static string UtilsExportFormat {
            get {
                return ResourceManager.GetString("UtilsExportFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data de: Filtrar movimentos das contas bancárias a partir desta data..
        /// </summary>
        internal static string UtilsGenerateSEPAFileFromDate {
            get {
                return ResourceManager.GetString("UtilsGenerateSEPAFileFromDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data até: Filtrar movimentos das contas bancárias até esta data..
        /// </summary>
        internal static string UtilsGenerateSEPAFileToDate {
            get {
                return ResourceManager.GetString("UtilsGenerateSEPAFileToDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Codificação: Codificação a usar para o processamento da informação (caracteres em Branco usa o valor existente na configuração)..
        /// </summary>
        internal static string UtilsImportEncoding {
            get {
                return ResourceManager.GetString("UtilsImportEncoding", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data: Data a partir da qual irão ser considerados os movimentos..
        /// </summary>
        internal static string UtilsPrintMenuDate {
            get {
                return ResourceManager.GetString("UtilsPrintMenuDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Designação: Identificação da tarefa no menu de impressão..
        /// </summary>
        internal static string UtilsPrintMenuDesignation {
            get {
                return ResourceManager.GetString("UtilsPrintMenuDesignation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data da de: Data a partir da qual se iram imprimir as faturas..
        /// </summary>
        internal static string UtilsPrintMenuFromDate {
            get {
                return ResourceManager.GetString("UtilsPrintMenuFromDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Idiomas: Idiomas a considerar na impressão..
        /// </summary>
        internal static string UtilsPrintMenuIdioms {
            get {
                return ResourceManager.GetString("UtilsPrintMenuIdioms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enviar para: Tipo de impressão que se irá considerar (Email, Ficheiro, Fila de impressão) em alternativa a aplicar a definição das configurações do parâmetro &apos;Definição dos retratos pessoais&apos;..
        /// </summary>
        internal static string UtilsPrintMenuSendTo {
            get {
                return ResourceManager.GetString("UtilsPrintMenuSendTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Até: Data a partir da qual não vão ser considerados os movimentos..
        /// </summary>
        internal static string UtilsPrintMenuToDate {
            get {
                return ResourceManager.GetString("UtilsPrintMenuToDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lote: Lote do documento a restrutar..
        /// </summary>
        internal static string UtilsSearchBatch {
            get {
                return ResourceManager.GetString("UtilsSearchBatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Campo: Coluna/campo onde a procura será aplicada..
        /// </summary>
        internal static string UtilsSearchCustomContentField {
            get {
                return ResourceManager.GetString("UtilsSearchCustomContentField", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tipo de entidade: Tipo da entidade associada ao movimento de stock..
        /// </summary>
        internal static string UtilsSearchEntityType {
            get {
                return ResourceManager.GetString("UtilsSearchEntityType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to De: Indicar o valor minimo do campo de procura..
        /// </summary>
        internal static string UtilsSearchFromDate {
            get {
                return ResourceManager.GetString("UtilsSearchFromDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Número de série: Número de série a procurar..
        /// </summary>
        internal static string UtilsSearchSerialNumber {
            get {
                return ResourceManager.GetString("UtilsSearchSerialNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Texto: Texto a procurar..
        /// </summary>
        internal static string UtilsSearchText {
            get {
                return ResourceManager.GetString("UtilsSearchText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tipo de transação: Tipo de transação associada ao movimento de stock..
        /// </summary>
        internal static string UtilsSearchTransactionType {
            get {
                return ResourceManager.GetString("UtilsSearchTransactionType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tipo: Tipo da entidade..
        /// </summary>
        internal static string UtilsSearchType {
            get {
                return ResourceManager.GetString("UtilsSearchType", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Login: Indica o login do utilizador que vai efectuar a troca da senha..
        /// </summary>
        internal static string UtilsUserChangePasswordLogin {
            get {
                return ResourceManager.GetString("UtilsUserChangePasswordLogin", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Nova senha (autenticação): Nova senha de autenticação do utilizador. Se estiver preenchido, a nova senha será a passada como parâmetro..
        /// </summary>
        internal static string UtilsUserChangePasswordNewPasswordAuthentication {
            get {
                return ResourceManager.GetString("UtilsUserChangePasswordNewPasswordAuthentication", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Nova senha: Nova senha do utilizador..
        /// </summary>
        internal static string UtilsUserChangeUserNewPassword {
            get {
                return ResourceManager.GetString("UtilsUserChangeUserNewPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Senha: Senha do utilizador..
        /// </summary>
        internal static string UtilsUserChangeUserPassword {
            get {
                return ResourceManager.GetString("UtilsUserChangeUserPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ficheiro: Ficheiro que será gerado pela operação..
        /// </summary>
        internal static string UtilsUserGroupAccessMapExportedFile {
            get {
                return ResourceManager.GetString("UtilsUserGroupAccessMapExportedFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tamanho do ficheiro: Tamanho do ficheiro que será gerado pela operação..
        /// </summary>
        internal static string UtilsUserGroupAccessMapExportedFileSize {
            get {
                return ResourceManager.GetString("UtilsUserGroupAccessMapExportedFileSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Visualizar preços de venda: Preços de venda visíveis..
        /// </summary>
        internal static string VisualInterfaceArticleVisibleSalePrices {
            get {
                return ResourceManager.GetString("VisualInterfaceArticleVisibleSalePrices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Visualizar taxas: Visualizar taxas na ficha de artigo..
        /// </summary>
        internal static string VisualInterfaceArticleVisibleTaxes {
            get {
                return ResourceManager.GetString("VisualInterfaceArticleVisibleTaxes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Designação: Designação do Armazém..
        /// </summary>
        internal static string VisualInterfaceDesignation {
            get {
                return ResourceManager.GetString("VisualInterfaceDesignation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Linhas visíveis: Número de linhas a visualizar no editor de edição de Documentos de Emissão. Se este parâmetro tiver valor 0 irão visualizar-se todas as linhas..
        /// </summary>
        internal static string VisualInterfaceDocumentIssueVisibleLines {
            get {
                return ResourceManager.GetString("VisualInterfaceDocumentIssueVisibleLines", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Linhas visíveis: Número de linhas a visualizar no editor de edição de Planos Friscais. Se este parâmetro tiver valor 0 irão visualizar-se todas as linhas..
        /// </summary>
        internal static string VisualInterfaceDocumentPaymentVisibleLines {
            get {
                return ResourceManager.GetString("VisualInterfaceDocumentPaymentVisibleLines", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Linhas por página: Número de linhas por página na visualização de ficheiros. Se este parâmetro.
        /// </summary>
        internal static string VisualInterfaceFileListNumberOfRows {
            get {
                return ResourceManager.GetString("VisualInterfaceFileListNumberOfRows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Linhas visíveis: Número de linhas a visualizar no editor de edição de Documentos de Existências. Se este parâmetro tiver valor 0 irão visualizar-se todas as linhas. O valor vai afectar documentos em edição, visualização ou consulta..
        /// </summary>
        internal static string VisualInterfaceInventoryVisibleLines {
            get {
                return ResourceManager.GetString("VisualInterfaceInventoryVisibleLines", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activo: Caso esteja incluído, o artigo está ativo e pode ser utilizado na aplicação..
        /// </summary>
        internal static string VisualInterfaceIsActive {
            get {
                return ResourceManager.GetString("VisualInterfaceIsActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Altural máxima da página: Altura máxima em pixeis para a janela da cosulta dos relatórios..
        /// </summary>
        internal static string VisualInterfaceMaximumReportQueryWindowHeight {
            get {
                return ResourceManager.GetString("VisualInterfaceMaximumReportQueryWindowHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bloqueado para móvel: Restringe o acesso a partir de dispositivos móveis..
        /// </summary>
        internal static string VisualInterfaceMobileUse {
            get {
                return ResourceManager.GetString("VisualInterfaceMobileUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Abrir a janela da consulta externamente: Abrir a consulta externa à página em que está inserida..
        /// </summary>
        internal static string VisualInterfaceOpenReportWindowExternally {
            get {
                return ResourceManager.GetString("VisualInterfaceOpenReportWindowExternally", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Altura painel das famílias: Altura em pixeis do painel que contém os botões que identificam as famílias..
        /// </summary>
        internal static string VisualInterfacePOSFamilyPanelHeight {
            get {
                return ResourceManager.GetString("VisualInterfacePOSFamilyPanelHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tamanho letra artigos: Tamanho (em pixeis) do letra da grelha dos artigos..
        /// </summary>
        internal static string VisualInterfacePOSFontSizeForArticlesButtons {
            get {
                return ResourceManager.GetString("VisualInterfacePOSFontSizeForArticlesButtons", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tamanho letra familias: Tamanho (em pixeis) do letra da grelha das famílias..
        /// </summary>
        internal static string VisualInterfacePOSFontSizeForFamiliesButtons {
            get {
                return ResourceManager.GetString("VisualInterfacePOSFontSizeForFamiliesButtons", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tamanho da letra para os botões dos tipos de pagamento: Tamanho (em pixels) da letra dos botões que representam os tipos de pagamento..
        /// </summary>
        internal static string VisualInterfacePOSFontSizeForPaymentTypesButtons {
            get {
                return ResourceManager.GetString("VisualInterfacePOSFontSizeForPaymentTypesButtons", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tamanho da letra para os botões dos valores a pagar: Tamanho (em pixels) da letra dos botões que representam os valores a pagar..
        /// </summary>
        internal static string VisualInterfacePOSFontSizeForPaymentValuesButtons {
            get {
                return ResourceManager.GetString("VisualInterfacePOSFontSizeForPaymentValuesButtons", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tamanho paine mesas: Tamanho (em pixeis) do letra da grelha das mesas.
        /// </summary>
        internal static string VisualInterfacePOSFontSizeForTablesButtons {
            get {
                return ResourceManager.GetString("VisualInterfacePOSFontSizeForTablesButtons", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Número de colunas artigos: Número de colunas visíveis em simultâneo da grelha dos artigos ..
        /// </summary>
        internal static string VisualInterfacePOSNumberOfVisibleArticleColumns {
            get {
                return ResourceManager.GetString("VisualInterfacePOSNumberOfVisibleArticleColumns", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Número de linhas artigos: Número de linhas visíveis em simultâneo da grelha dos artigos..
        /// </summary>
        internal static string VisualInterfacePOSNumberOfVisibleArticleRows {
            get {
                return ResourceManager.GetString("VisualInterfacePOSNumberOfVisibleArticleRows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Número de colunas familias: Número de colunas visíveis em simultâneo da grelha das famílias..
        /// </summary>
        internal static string VisualInterfacePOSNumberOfVisibleFamilyColumns {
            get {
                return ResourceManager.GetString("VisualInterfacePOSNumberOfVisibleFamilyColumns", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Número de linhas familias: Número de linhas visíveis em simultâneo da grelha das famílias..
        /// </summary>
        internal static string VisualInterfacePOSNumberOfVisibleFamilyRows {
            get {
                return ResourceManager.GetString("VisualInterfacePOSNumberOfVisibleFamilyRows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Número de colunas visíveis para os botões dos tipos de pagamenro: Número de colunas visíveis dos botões que identificam os tipos de pagamento..
        /// </summary>
        internal static string VisualInterfacePOSNumberOfVisiblePaymentTypesColumns {
            get {
                return ResourceManager.GetString("VisualInterfacePOSNumberOfVisiblePaymentTypesColumns", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Número de linhas visíveis para os botões dos tipos de pagamenro: Número de linhas visíveis dos botões que identificam os tipos de pagamento..
        /// </summary>
        internal static string VisualInterfacePOSNumberOfVisiblePaymentTypesRows {
            get {
                return ResourceManager.GetString("VisualInterfacePOSNumberOfVisiblePaymentTypesRows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Número de colunas visíveis para os botões dos valores a pagar: Número de colunas visíveis dos botões que identificam os valores a pagar..
        /// </summary>
        internal static string VisualInterfacePOSNumberOfVisiblePaymentValuesColumns {
            get {
                return ResourceManager.GetString("VisualInterfacePOSNumberOfVisiblePaymentValuesColumns", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Número de linhas visíveis para os botões dos valores a pagar: Número de linhas visíveis dos botões que identificam os valores a pagar..
        /// </summary>
        internal static string VisualInterfacePOSNumberOfVisiblePaymentValuesRows {
            get {
                return ResourceManager.GetString("VisualInterfacePOSNumberOfVisiblePaymentValuesRows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Número de colunas visíveis da grelha de mesas: Número de colunas visíveis da grelha de mesas..
        /// </summary>
        internal static string VisualInterfacePOSNumberOfVisibleTablesColumns {
            get {
                return ResourceManager.GetString("VisualInterfacePOSNumberOfVisibleTablesColumns", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Opacidade da barra de deslocamento: Opacidade da barra de deslocamento na iniciais da aplicação.
        /// </summary>
        internal static string VisualInterfacePOSScrollbarOpacity {
            get {
                return ResourceManager.GetString("VisualInterfacePOSScrollbarOpacity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Largura da barra de deslocamento: Largura da barra de deslocamento na iniciais da aplicação quando esta apenas muda de opacidade.
        /// </summary>
        internal static string VisualInterfacePOSScrollbarWidth {
            get {
                return ResourceManager.GetString("VisualInterfacePOSScrollbarWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Código: O código do armazém é exclusivo e vai identificar o armazém..
        /// </summary>
        internal static string WarehouseCode {
            get {
                return ResourceManager.GetString("WarehouseCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Código para Contablidade: Usado para o envio da informação para a contabilidade segure-se a integração for indispensável..
        /// </summary>
        internal static string WarehouseCodeForAccountingExport {
            get {
                return ResourceManager.GetString("WarehouseCodeForAccountingExport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Designação: Designação do Armazém..
        /// </summary>
        internal static string WarehouseDesignation {
            get {
                return ResourceManager.GetString("WarehouseDesignation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activo: Caso esteja incluído, o Armazém está activo e pode ser utilizado na aplicação..
        /// </summary>
        internal static string WarehouseIsActive {
            get {
                return ResourceManager.GetString("WarehouseIsActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to É o preferido?: Caso esteja incluído, indica que a Viatura está activa e pode ser utilizado na aplicação ..
        /// </summary>
        internal static string WarehouseIsPreferedVehicle {
            get {
                return ResourceManager.GetString("WarehouseIsPreferedVehicle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Matrícula: Matrícula do Veículo..
        /// </summary>
        internal static string WarehouseLicensePlate {
            get {
                return ResourceManager.GetString("WarehouseLicensePlate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Series do Documento: Número da série do documento..
        /// </summary>
        internal static string WarehouseSuffix {
            get {
                return ResourceManager.GetString("WarehouseSuffix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Número de horas por omissão para o carregamento: Número de horas por omissão para o carregamento: o valor usado no caso dos documentos de carregamento não terem o este campo preenchido, nem o campo associado na geração automática não estiver preenchido..
        /// </summary>
        internal static string WarehouseVehicleLoadAddHour {
            get {
                return ResourceManager.GetString("WarehouseVehicleLoadAddHour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Endereço de carregamento: Endereço da entidade que faz o carregamento: o valor usado no caso dos documentos de carregamento não terem o este campo preenchido, nem o campo associado na geração automática não estiver preenchido..
        /// </summary>
        internal static string WarehouseVehicleLoadAddress {
            get {
                return ResourceManager.GetString("WarehouseVehicleLoadAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to País de carregamento: Código do país da entidade que faz o carregamento: o valor usado no caso dos documentos de carregamento não terem o este campo preenchido, nem o campo associado na geração automática não estiver preenchido..
        /// </summary>
        internal static string WarehouseVehicleLoadCountry {
            get {
                return ResourceManager.GetString("WarehouseVehicleLoadCountry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Local de carregamento: Local do país da entidade que faz o carregamento: o valor usado no caso dos documentos de carregamento não terem o este campo preenchido, nem o campo associado na geração automática não estiver preenchido..
        /// </summary>
        internal static string WarehouseVehicleLoadLocation {
            get {
                return ResourceManager.GetString("WarehouseVehicleLoadLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Código postal de carregamento: Código postal da entidade que faz o carregamento: o valor usado no caso dos documentos de carregamento não terem o este campo preenchido, nem o campo associado na geração automática não estiver preenchido..
        /// </summary>
        internal static string WarehouseVehicleLoadZipCode {
            get {
                return ResourceManager.GetString("WarehouseVehicleLoadZipCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Viaturas: Os valores para viaturas a serem usados no documento de Guia de Transporte. Esses valores podem depois ser alterados..
        /// </summary>
        internal static string WarehouseVehicles {
            get {
                return ResourceManager.GetString("WarehouseVehicles", resourceCulture);
            }
        }
    }
}
