namespace Web.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class PT_pt {
        
        /// <summary>
        ///   Looks up a localized string similar to <br /> &lt;br /&gt;
        ///<br /> Recebeu este e-mail porque foi configurada a opção de enviar e-mails para o cliente.
        ///Este processo é automático, por favor não responda diretamente a esta mensagem, pois a sua recepção será efectuada numa conta não monitorizada diariamente.
        ///Caso tenha alguma dúvida/questão, por favor entre em contacto connosco através dos telefones indicados no documento.
        ///&lt;br /&gt;
        ///&lt;br /&gt;
        ///Com os melhores cumprimentos,
        ///&lt;br /&gt;
        ///A nossa equipa..
        /// </summary>
        internal static string AutomaticAccountingEmailBodyWithLink {
            get {
                return ResourceManager.GetString("AutomaticAccountingEmailBodyWithLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aviso &lt;terminal&gt; ao cliente.
        /// </summary>
        internal static string AutomaticAccountingEmailSubject {
            get {
                return ResourceManager.GetString("AutomaticAccountingEmailSubject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activa.
        /// </summary>
        internal static string AutomaticAccountingIsActive {
            get {
                return ResourceManager.GetString("AutomaticAccountingIsActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hora do processo.
        /// </summary>
        internal static string AutomaticAccountingProcessTime {
            get {
                return ResourceManager.GetString("AutomaticAccountingProcessTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inventário.
        /// </summary>
        internal static string AutomaticInventorType {
            get {
                return ResourceManager.GetString("AutomaticInventorType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ambos.
        /// </summary>
        internal static string AutomaticInventorTypeBoth {
            get {
                return ResourceManager.GetString("AutomaticInventorTypeBoth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dia de criação.
        /// </summary>
        internal static string AutomaticInventoryCreateDayOfMonth {
            get {
                return ResourceManager.GetString("AutomaticInventoryCreateDayOfMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tipo de dia de criação.
        /// </summary>
        internal static string AutomaticInventoryCreateDayType {
            get {
                return ResourceManager.GetString("AutomaticInventoryCreateDayType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hora de criação.
        /// </summary>
        internal static string AutomaticInventoryCreateTime {
            get {
                return ResourceManager.GetString("AutomaticInventoryCreateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dia do mês.
        /// </summary>
        internal static string AutomaticInventoryDayOfMonth {
            get {
                return ResourceManager.GetString("AutomaticInventoryDayOfMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Primeiro dia do mês.
        /// </summary>
        internal static string AutomaticInventoryDayTypeFirstDayOfMonth {
            get {
                return ResourceManager.GetString("AutomaticInventoryDayTypeFirstDayOfMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Último dia do mês.
        /// </summary>
        internal static string AutomaticInventoryDayTypeLastDayOfMonth {
            get {
                return ResourceManager.GetString("AutomaticInventoryDayTypeLastDayOfMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Determinar um dia.
        /// </summary>
        internal static string AutomaticInventoryDayTypeSpecificDay {
            get {
                return ResourceManager.GetString("AutomaticInventoryDayTypeSpecificDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;br /&gt;
        ///&lt;br /&gt;
        ///Recebeu este e-mail porque ocorreu um erro ao criar/processar o inventário automático.
        ///Este processo é automático, por favor não responda diretamente a esta mensagem, pois a sua recepção será efectuada numa conta não monitorizada diariamente.
        ///Caso tenha alguma dúvida/questão, por favor entre em contacto connosco através dos telefones indicados no documento.
        ///&lt;br /&gt;
        ///&lt;br /&gt;
        ///Com os melhores cumprimentos,
        ///&lt;br /&gt;
        ///A nossa equipa..
        /// </summary>
        internal static string AutomaticInventoryErrorBody {
            get {
                return ResourceManager.GetString("AutomaticInventoryErrorBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ocorreu um erro ao criar/processar o inventário automático.
        /// </summary>
        internal static string AutomaticInventoryErrorSubject {
            get {
                return ResourceManager.GetString("AutomaticInventoryErrorSubject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Incluir artigos inativos.
        /// </summary>
        internal static string AutomaticInventoryIncludeInactiveArticles {
            get {
                return ResourceManager.GetString("AutomaticInventoryIncludeInactiveArticles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apenas incluir os artigos definidos como armazéns.
        /// </summary>
        internal static string AutomaticInventoryIncludeWarehouseArticlesOnly {
            get {
                return ResourceManager.GetString("AutomaticInventoryIncludeWarehouseArticlesOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Estado.
        /// </summary>
        internal static string AutomaticInventoryIsActive {
            get {
                return ResourceManager.GetString("AutomaticInventoryIsActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dia do processo.
        /// </summary>
        internal static string AutomaticInventoryProcessDayOfMonth {
            get {
                return ResourceManager.GetString("AutomaticInventoryProcessDayOfMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tipo de dia do processo.
        /// </summary>
        internal static string AutomaticInventoryProcessDayType {
            get {
                return ResourceManager.GetString("AutomaticInventoryProcessDayType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hora do processo.
        /// </summary>
        internal static string AutomaticInventoryProcessTime {
            get {
                return ResourceManager.GetString("AutomaticInventoryProcessTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Colocar o stock dos artigos a zero mesmo que não tenham sido recolhidos.
        /// </summary>
        internal static string AutomaticInventorySetStockToZero {
            get {
                return ResourceManager.GetString("AutomaticInventorySetStockToZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Canceled.
        /// </summary>
        internal static string AutomaticInventoryStatusCanceled {
            get {
                return ResourceManager.GetString("AutomaticInventoryStatusCanceled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Finished Incomplete.
        /// </summary>
        internal static string AutomaticInventoryStatusFinishedIncomplete {
            get {
                return ResourceManager.GetString("AutomaticInventoryStatusFinishedIncomplete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting Articles.
        /// </summary>
        internal static string AutomaticInventoryStatusGettingArticles {
            get {
                return ResourceManager.GetString("AutomaticInventoryStatusGettingArticles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Processing.
        /// </summary>
        internal static string AutomaticInventoryStatusProcessing {
            get {
                return ResourceManager.GetString("AutomaticInventoryStatusProcessing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dia de criação.
        /// </summary>
        internal static string AutomaticInventoryTypeCreateYearlyMonth {
            get {
                return ResourceManager.GetString("AutomaticInventoryTypeCreateYearlyMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mensal.
        /// </summary>
        internal static string AutomaticInventoryTypeMonthly {
            get {
                return ResourceManager.GetString("AutomaticInventoryTypeMonthly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mês do processo.
        /// </summary>
        internal static string AutomaticInventoryTypeProcessYearlyMonth {
            get {
                return ResourceManager.GetString("AutomaticInventoryTypeProcessYearlyMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Anual.
        /// </summary>
        internal static string AutomaticInventoryTypeYearly {
            get {
                return ResourceManager.GetString("AutomaticInventoryTypeYearly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Utilizador com permissões para leitura no site.
        /// </summary>
        internal static string AutomaticInventoryUserAccount {
            get {
                return ResourceManager.GetString("AutomaticInventoryUserAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password do utilizador.
        /// </summary>
        internal static string AutomaticInventoryUserAccountPassword {
            get {
                return ResourceManager.GetString("AutomaticInventoryUserAccountPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Seleção dos armazéns.
        /// </summary>
        internal static string AutomaticInventoryWarehouses {
            get {
                return ResourceManager.GetString("AutomaticInventoryWarehouses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selecionar todos.
        /// </summary>
        internal static string AutomaticInventoryWarehousesCheckAll {
            get {
                return ResourceManager.GetString("AutomaticInventoryWarehousesCheckAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Armazéns a incluir.
        /// </summary>
        internal static string AutomaticInventoryWarehousesEditTitle {
            get {
                return ResourceManager.GetString("AutomaticInventoryWarehousesEditTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Desmarcar todos.
        /// </summary>
        internal static string AutomaticInventoryWarehousesUncheckAll {
            get {
                return ResourceManager.GetString("AutomaticInventoryWarehousesUncheckAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cálculo parcial.
        /// </summary>
        internal static string AverageCostPriceCalculationRuleParcial {
            get {
                return ResourceManager.GetString("AverageCostPriceCalculationRuleParcial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cálculo total.
        /// </summary>
        internal static string AverageCostPriceCalculationRuleTotal {
            get {
                return ResourceManager.GetString("AverageCostPriceCalculationRuleTotal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ocorreu um Problema a Comunicar Documentos.
        ///
        ///Detalhes do Problema:
        ///{0}.
        /// </summary>
        internal static string BackgroundWorkEmailBodyProblemCommunicatingDocument {
            get {
                return ResourceManager.GetString("BackgroundWorkEmailBodyProblemCommunicatingDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A sua password está prestes a expirar. É obrigado a alterá-la no próximo dia {0} ou terá de contactar o administrador para reativar a sua conta..
        /// </summary>
        internal static string BackgroundWorkEmailBodyUserAccountPasswordExpiring {
            get {
                return ResourceManager.GetString("BackgroundWorkEmailBodyUserAccountPasswordExpiring", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to O grupo {0} verificou que tem contas que nunca fizeram login e vão ser bloqueadas se continuarem assim mais {1} dias.
        /// </summary>
        internal static string BackgroundWorkEmailBodyUserGroupAccountsBeingBlocked {
            get {
                return ResourceManager.GetString("BackgroundWorkEmailBodyUserGroupAccountsBeingBlocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} last access {1}  {2} dias. Days until blocked {3}.
        /// </summary>
        internal static string BackgroundWorkEmailBodyUserGroupAccountsBeingBlockedAccount {
            get {
                return ResourceManager.GetString("BackgroundWorkEmailBodyUserGroupAccountsBeingBlockedAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ToIt V8 - Problema a Comunicar Documentos.
        /// </summary>
        internal static string BackgroundWorkEmailSubjectProblemCommunicatingDocument {
            get {
                return ResourceManager.GetString("BackgroundWorkEmailSubjectProblemCommunicatingDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ToIt - A password está prestes a expirar.
        /// </summary>
        internal static string BackgroundWorkEmailSubjectUserAccountPasswordExpiring {
            get {
                return ResourceManager.GetString("BackgroundWorkEmailSubjectUserAccountPasswordExpiring", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ToIt - Contas do grupo {0} a serem bloqueadas.
        /// </summary>
        internal static string BackgroundWorkEmailSubjectUserGroupAccountsBeingBlocked {
            get {
                return ResourceManager.GetString("BackgroundWorkEmailSubjectUserGroupAccountsBeingBlocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;- Adicionar a Conta Bancária -&gt;.
        /// </summary>
        internal static string BankAccountDetailsInsertNew {
            get {
                return ResourceManager.GetString("BankAccountDetailsInsertNew", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Adicionar Percentagem a Preço.
        /// </summary>
        internal static string BudgetingAddPercentageToFieldPrice {
            get {
                return ResourceManager.GetString("BudgetingAddPercentageToFieldPrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Adicionar Percentagem a Quantidade.
        /// </summary>
        internal static string BudgetingAddPercentageToFieldQuantity {
            get {
                return ResourceManager.GetString("BudgetingAddPercentageToFieldQuantity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Abortar.
        /// </summary>
        internal static string ButtonAbort {
            get {
                return ResourceManager.GetString("ButtonAbort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Anonimizar.
        /// </summary>
        internal static string ButtonAnonymise {
            get {
                return ResourceManager.GetString("ButtonAnonymise", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancelar.
        /// </summary>
        internal static string ButtonCancel {
            get {
                return ResourceManager.GetString("ButtonCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fechar.
        /// </summary>
        internal static string ButtonClose {
            get {
                return ResourceManager.GetString("ButtonClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirmar.
        /// </summary>
        internal static string ButtonConfirm {
            get {
                return ResourceManager.GetString("ButtonConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Terminar.
        /// </summary>
        internal static string ButtonEnd {
            get {
                return ResourceManager.GetString("ButtonEnd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Esconder Texto Erro.
        /// </summary>
        internal static string ButtonErrorHideExtendedText {
            get {
                return ResourceManager.GetString("ButtonErrorHideExtendedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mostrar Texto Erro.
        /// </summary>
        internal static string ButtonErrorShowExtendedText {
            get {
                return ResourceManager.GetString("ButtonErrorShowExtendedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ignorar.
        /// </summary>
        internal static string ButtonIgnore {
            get {
                return ResourceManager.GetString("ButtonIgnore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mais informações....
        /// </summary>
        internal static string ButtonMoreInformation {
            get {
                return ResourceManager.GetString("ButtonMoreInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Não.
        /// </summary>
        internal static string ButtonNo {
            get {
                return ResourceManager.GetString("ButtonNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ok.
        /// </summary>
        internal static string ButtonOk {
            get {
                return ResourceManager.GetString("ButtonOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Abrir Nºs de Série do Documento.
        /// </summary>
        internal static string ButtonOpenDocumentSerials {
            get {
                return ResourceManager.GetString("ButtonOpenDocumentSerials", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Abrir Área de Serviço.
        /// </summary>
        internal static string ButtonOpenServiceZone {
            get {
                return ResourceManager.GetString("ButtonOpenServiceZone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Repetir.
        /// </summary>
        internal static string ButtonRetry {
            get {
                return ResourceManager.GetString("ButtonRetry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enviar.
        /// </summary>
        internal static string ButtonSend {
            get {
                return ResourceManager.GetString("ButtonSend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enviar para toit↔base.
        /// </summary>
        internal static string ButtonSendToitBase {
            get {
                return ResourceManager.GetString("ButtonSendToitBase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Testar.
        /// </summary>
        internal static string ButtonTest {
            get {
                return ResourceManager.GetString("ButtonTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sim.
        /// </summary>
        internal static string ButtonYes {
            get {
                return ResourceManager.GetString("ButtonYes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to S.
        /// </summary>
        internal static string CalendarFridaySmall {
            get {
                return ResourceManager.GetString("CalendarFridaySmall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to S.
        /// </summary>
        internal static string CalendarMondaySmall {
            get {
                return ResourceManager.GetString("CalendarMondaySmall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to S.
        /// </summary>
        internal static string CalendarSaturdaySmall {
            get {
                return ResourceManager.GetString("CalendarSaturdaySmall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to S.
        /// </summary>
        internal static string CalendarSundaySmall {
            get {
                return ResourceManager.GetString("CalendarSundaySmall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Q.
        /// </summary>
        internal static string CalendarThursdaySmall {
            get {
                return ResourceManager.GetString("CalendarThursdaySmall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to T.
        /// </summary>
        internal static string CalendarTuesdaySmall {
            get {
                return ResourceManager.GetString("CalendarTuesdaySmall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Q.
        /// </summary>
        internal static string CalendarWednesdaySmall {
            get {
                return ResourceManager.GetString("CalendarWednesdaySmall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancelar.
        /// </summary>
        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Motivo de Cancelamento &lt;- Clonar -&gt;.
        /// </summary>
        internal static string CancelReasonCloneTitle {
            get {
                return ResourceManager.GetString("CancelReasonCloneTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Descrição.
        /// </summary>
        internal static string CancelReasonDescription {
            get {
                return ResourceManager.GetString("CancelReasonDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Motivo de Cancelamento &lt;- Editar -&gt;.
        /// </summary>
        internal static string CancelReasonEditTitle {
            get {
                return ResourceManager.GetString("CancelReasonEditTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Não é possível remover o Motivo de Cancelamento.
        ///Se existirem clientes com este Motivo de Cancelamento associado, terá de os associar a outro motivo para poder remover este..
        /// </summary>
        internal static string CancelReasonErrorRemoving {
            get {
                return ResourceManager.GetString("CancelReasonErrorRemoving", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Não é possível remover o Motivo de Cancelamento que está em uso..
        /// </summary>
        internal static string CancelReasonErrorRemovingInUse {
            get {
                return ResourceManager.GetString("CancelReasonErrorRemovingInUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Motivo de Cancelamento &lt;- Inserir -&gt;.
        /// </summary>
        internal static string CancelReasonInsertTitle {
            get {
                return ResourceManager.GetString("CancelReasonInsertTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Estado.
        /// </summary>
        internal static string CancelReasonIsActive {
            get {
                return ResourceManager.GetString("CancelReasonIsActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tipo.
        /// </summary>
        internal static string CancelReasonType {
            get {
                return ResourceManager.GetString("CancelReasonType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Todos.
        /// </summary>
        internal static string CancelReasonTypeAll {
            get {
                return ResourceManager.GetString("CancelReasonTypeAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Documento.
        /// </summary>
        internal static string CancelReasonTypeDocument {
            get {
                return ResourceManager.GetString("CancelReasonTypeDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Requisição/Pedido.
        /// </summary>
        internal static string CancelReasonTypeRequest {
            get {
                return ResourceManager.GetString("CancelReasonTypeRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Atenção.
        /// </summary>
        internal static string CancelReasonUpdateError {
            get {
                return ResourceManager.GetString("CancelReasonUpdateError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A descrição é única. Tem de indicar outra descrição..
        /// </summary>
        internal static string CancelReasonUpdateErrorDescriptionInUse {
            get {
                return ResourceManager.GetString("CancelReasonUpdateErrorDescriptionInUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exige que seja indicado um motivo de contingência nos documentos emitidos durante o mesmo.
        /// </summary>
        internal static string CapeVerdeCheckContingencyRequiringReason {
            get {
                return ResourceManager.GetString("CapeVerdeCheckContingencyRequiringReason", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configurações de Cabo Verde.
        /// </summary>
        internal static string CapeVerdeConfigurationEditTitle {
            get {
                return ResourceManager.GetString("CapeVerdeConfigurationEditTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Não foi possível obter a chave do Transmissor..
        /// </summary>
        internal static string CapeVerdeConfigurationErrorGettingTransmitterKey {
            get {
                return ResourceManager.GetString("CapeVerdeConfigurationErrorGettingTransmitterKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IAM - Client ID.
        /// </summary>
        internal static string CapeVerdeConfigurationIAMClientID {
            get {
                return ResourceManager.GetString("CapeVerdeConfigurationIAMClientID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IAM - Client Secret.
        /// </summary>
        internal static string CapeVerdeConfigurationIAMClientSecret {
            get {
                return ResourceManager.GetString("CapeVerdeConfigurationIAMClientSecret", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to URL Open Admin.
        /// </summary>
        internal static string CapeVerdeConfigurationOpenAdminURL {
            get {
                return ResourceManager.GetString("CapeVerdeConfigurationOpenAdminURL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exceção ao registar a entidade. Erro: {0}.
        /// </summary>
        internal static string CapeVerdeConfigurationRegisterCompanyException {
            get {
                return ResourceManager.GetString("CapeVerdeConfigurationRegisterCompanyException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Não foi possível registar a entidade. Erro: {0}.
        /// </summary>
        internal static string CapeVerdeConfigurationRegisterCompanyNotSucceeded {
            get {
                return ResourceManager.GetString("CapeVerdeConfigurationRegisterCompanyNotSucceeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Repositório.
        /// </summary>
        internal static string CapeVerdeConfigurationRepository {
            get {
                return ResourceManager.GetString("CapeVerdeConfigurationRepository", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to URL das API&apos;s.
        /// </summary>
        internal static string CapeVerdeConfigurationServerBaseAddress {
            get {
                return ResourceManager.GetString("CapeVerdeConfigurationServerBaseAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apenas documentos que não estejam originados por conversão..
        /// </summary>
        internal static string CapeVerdeDeleteDocumentDescription {
            get {
                return ResourceManager.GetString("CapeVerdeDeleteDocumentDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to É necessário o preenchimento da configuração dos dados do Representante Legal..
        /// </summary>
        internal static string CapeVerdeDNREConfigurationIsRequired {
            get {
                return ResourceManager.GetString("CapeVerdeDNREConfigurationIsRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sucesso.
        /// </summary>
        internal static string CapeVerdeDocumentCommunicationStateFinished {
            get {
                return ResourceManager.GetString("CapeVerdeDocumentCommunicationStateFinished", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Em fila de espera.
        /// </summary>
        internal static string CapeVerdeDocumentCommunicationStateInQueue {
            get {
                return ResourceManager.GetString("CapeVerdeDocumentCommunicationStateInQueue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Não comunicado.
        /// </summary>
        internal static string CapeVerdeDocumentCommunicationStateNotCommunicated {
            get {
                return ResourceManager.GetString("CapeVerdeDocumentCommunicationStateNotCommunicated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to É necessário seleccionar documentos..
        /// </summary>
        internal static string CapeVerdeDocumentsCommunicationMustSelectSomeDocuments {
            get {
                return ResourceManager.GetString("CapeVerdeDocumentsCommunicationMustSelectSomeDocuments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tentativa.
        /// </summary>
        internal static string CapeVerdeDocumentsQueueCommunicationDate {
            get {
                return ResourceManager.GetString("CapeVerdeDocumentsQueueCommunicationDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tem a certeza que pretende zerar a contagem das tentativas do(s) documento(s) expirado(s) que se encontram seleccionados(s)?.
        /// </summary>
        internal static string CapeVerdeDocumentsQueueConfirmResetSelectedDocumentsTries {
            get {
                return ResourceManager.GetString("CapeVerdeDocumentsQueueConfirmResetSelectedDocumentsTries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tem a certeza que pretende zerar a contagem das tentativas de comunicação de todos os documentos expirados presentes na lista?.
        /// </summary>
        internal static string CapeVerdeDocumentsQueueConfirmResetTries {
            get {
                return ResourceManager.GetString("CapeVerdeDocumentsQueueConfirmResetTries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modo de Emissão.
        /// </summary>
        internal static string CapeVerdeDocumentsQueueIssueMode {
            get {
                return ResourceManager.GetString("CapeVerdeDocumentsQueueIssueMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tentativas.
        /// </summary>
        internal static string CapeVerdeDocumentsQueueNumberOfRetries {
            get {
                return ResourceManager.GetString("CapeVerdeDocumentsQueueNumberOfRetries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zerar Tentativas.
        /// </summary>
        internal static string CapeVerdeDocumentsQueueResetTries {
            get {
                return ResourceManager.GetString("CapeVerdeDocumentsQueueResetTries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alterar Motivo.
        /// </summary>
        internal static string CapeVerdeDocumentsQueueSetReason {
            get {
                return ResourceManager.GetString("CapeVerdeDocumentsQueueSetReason", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alterar Motivo - Botão.
        /// </summary>
        internal static string CapeVerdeDocumentsQueueSetReasonTitle {
            get {
                return ResourceManager.GetString("CapeVerdeDocumentsQueueSetReasonTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to É necessário o preenchimento da configuração dos dados da Entidade..
        /// </summary>
        internal static string CapeVerdeEntityContactIsRequired {
            get {
                return ResourceManager.GetString("CapeVerdeEntityContactIsRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to É necessário o preenchimento da configuração dos dados da Entidade..
        /// </summary>
        internal static string CapeVerdeEntityInformationIsRequired {
            get {
                return ResourceManager.GetString("CapeVerdeEntityInformationIsRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erro ao criar DFE.
        /// </summary>
        internal static string CapeVerdeErrorCreatingDFEBody {
            get {
                return ResourceManager.GetString("CapeVerdeErrorCreatingDFEBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erro ao criar DFE: {0}.
        /// </summary>
        internal static string CapeVerdeErrorCreatingDFESubject {
            get {
                return ResourceManager.GetString("CapeVerdeErrorCreatingDFESubject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erro ao criar LED.
        /// </summary>
        internal static string CapeVerdeErrorCreatingLEDBody {
            get {
                return ResourceManager.GetString("CapeVerdeErrorCreatingLEDBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erro ao criar LED: {0}.
        /// </summary>
        internal static string CapeVerdeErrorCreatingLEDSubject {
            get {
                return ResourceManager.GetString("CapeVerdeErrorCreatingLEDSubject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erro ao remover DFE.
        /// </summary>
        internal static string CapeVerdeErrorDeletingDFEBody {
            get {
                return ResourceManager.GetString("CapeVerdeErrorDeletingDFEBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erro ao remover DFE: {0}.
        /// </summary>
        internal static string CapeVerdeErrorDeletingDFESubject {
            get {
                return ResourceManager.GetString("CapeVerdeErrorDeletingDFESubject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offline.
        /// </summary>
        internal static string CapeVerdeIssueModeOff {
            get {
                return ResourceManager.GetString("CapeVerdeIssueModeOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Com Backup.
        /// </summary>
        internal static string CapeVerdeIssueModeOffline {
            get {
                return ResourceManager.GetString("CapeVerdeIssueModeOffline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Online.
        /// </summary>
        internal static string CapeVerdeIssueModeOnline {
            get {
                return ResourceManager.GetString("CapeVerdeIssueModeOnline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Respondeu com Status &quot;Não Obtido E com lista de Mensagens&quot;.
        /// </summary>
        internal static string CapeVerdeNotSucceededAndNoMessages {
            get {
                return ResourceManager.GetString("CapeVerdeNotSucceededAndNoMessages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LED anterior não aceite pela SFP..
        /// </summary>
        internal static string CapeVerdeOfflineCantGetNewLED {
            get {
                return ResourceManager.GetString("CapeVerdeOfflineCantGetNewLED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tipo de Motivo.
        /// </summary>
        internal static string CapeVerdeReasonTypeCode {
            get {
                return ResourceManager.GetString("CapeVerdeReasonTypeCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0 - Sem necessidade de recolher dados pessoais .
        /// </summary>
        internal static string CapeVerdeReasonTypeDescription {
            get {
                return ResourceManager.GetString("CapeVerdeReasonTypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0 - Sem necessidade de recolher dados pessoais .
        /// </summary>
        internal static string CapeVerdeReasonTypeDescription0 {
            get {
                return ResourceManager.GetString("CapeVerdeReasonTypeDescription0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1 - Transações abrangidas por legislação específica .
        /// </summary>
        internal static string CapeVerdeReasonTypeDescription1 {
            get {
                return ResourceManager.GetString("CapeVerdeReasonTypeDescription1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 2 - Consumidor sem NC .
        /// </summary>
        internal static string CapeVerdeReasonTypeDescription2 {
            get {
                return ResourceManager.GetString("CapeVerdeReasonTypeDescription2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 3 - Fora do território nacional com blocos fiscais .
        /// </summary>
        internal static string CapeVerdeReasonTypeDescription3 {
            get {
                return ResourceManager.GetString("CapeVerdeReasonTypeDescription3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 4 - Fora do território nacional sem blocos fiscais .
        /// </summary>
        internal static string CapeVerdeReasonTypeDescription4 {
            get {
                return ResourceManager.GetString("CapeVerdeReasonTypeDescription4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 5 - Outros.
        /// </summary>
        internal static string CapeVerdeReasonTypeDescription5 {
            get {
                return ResourceManager.GetString("CapeVerdeReasonTypeDescription5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to O tipo de motivo nij tem que estar vazio.
        /// </summary>
        internal static string CapeVerdeReasonTypeMissing {
            get {
                return ResourceManager.GetString("CapeVerdeReasonTypeMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1 - Pessoa Singular.
        /// </summary>
        internal static string CapeVerdeReceiverTypeCode1 {
            get {
                return ResourceManager.GetString("CapeVerdeReceiverTypeCode1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 2 - Pessoa Camarária.
        /// </summary>
        internal static string CapeVerdeReceiverTypeCode2 {
            get {
                return ResourceManager.GetString("CapeVerdeReceiverTypeCode2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 3 - Pessoa Coletiva.
        /// </summary>
        internal static string CapeVerdeReceiverTypeCode3 {
            get {
                return ResourceManager.GetString("CapeVerdeReceiverTypeCode3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Homologação.
        /// </summary>
        internal static string CapeVerdeRepositoryHomologation {
            get {
                return ResourceManager.GetString("CapeVerdeRepositoryHomologation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Produção.
        /// </summary>
        internal static string CapeVerdeRepositoryMain {
            get {
                return ResourceManager.GetString("CapeVerdeRepositoryMain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Produção.
        /// </summary>
        internal static string CapeVerdeRepositoryTest {
            get {
                return ResourceManager.GetString("CapeVerdeRepositoryTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Não foi possível apagar o documento..
        /// </summary>
        internal static string CapeVerdeResultStatusCoudntDeleteDocument {
            get {
                return ResourceManager.GetString("CapeVerdeResultStatusCoudntDeleteDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Não foi possível exportar o documento. por favor verifique os logs..
        /// </summary>
        internal static string CapeVerdeResultStatusCouldntExportXML {
            get {
                return ResourceManager.GetString("CapeVerdeResultStatusCouldntExportXML", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Não foi possível obter LED..
        /// </summary>
        internal static string CapeVerdeResultStatusCouldntGetLED {
            get {
                return ResourceManager.GetString("CapeVerdeResultStatusCouldntGetLED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Não foi possível enviar o documento..
        /// </summary>
        internal static string CapeVerdeResultStatusCouldntPostDFE {
            get {
                return ResourceManager.GetString("CapeVerdeResultStatusCouldntPostDFE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to O documento que está a tentar comunicar não foi encontrado..
        /// </summary>
        internal static string CapeVerdeResultStatusDocumentNotFound {
            get {
                return ResourceManager.GetString("CapeVerdeResultStatusDocumentNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apenas documentos anuláveis.
        /// </summary>
        internal static string CapeVerdeResultStatusDocumentOpenOrDeleted {
            get {
                return ResourceManager.GetString("CapeVerdeResultStatusDocumentOpenOrDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to O tipo do documento deve estar preenchido..
        /// </summary>
        internal static string CapeVerdeResultStatusDocumentTypeNotDefined {
            get {
                return ResourceManager.GetString("CapeVerdeResultStatusDocumentTypeNotDefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to O tipo de documento não foi encontrado..
        /// </summary>
        internal static string CapeVerdeResultStatusDocumentTypeNotFound {
            get {
                return ResourceManager.GetString("CapeVerdeResultStatusDocumentTypeNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A entidade com quem o documento está envolvido não foi encontrada..
        /// </summary>
        internal static string CapeVerdeResultStatusEntityNotFound {
            get {
                return ResourceManager.GetString("CapeVerdeResultStatusEntityNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ocorreu uma exceção ao tentar comunicar o documento. por favor verifique os logs..
        /// </summary>
        internal static string CapeVerdeResultStatusException {
            get {
                return ResourceManager.GetString("CapeVerdeResultStatusException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Concluido sem problemas..
        /// </summary>
        internal static string CapeVerdeResultStatusFinishedAllOk {
            get {
                return ResourceManager.GetString("CapeVerdeResultStatusFinishedAllOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Não foi possível ligar à GE,Servidor indisponivel..
        /// </summary>
        internal static string CapeVerdeResultStatusMiddlewareDown {
            get {
                return ResourceManager.GetString("CapeVerdeResultStatusMiddlewareDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hardware ainda não inicializado..
        /// </summary>
        internal static string CapeVerdeResultStatusNotInitialized {
            get {
                return ResourceManager.GetString("CapeVerdeResultStatusNotInitialized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to O documento chegou ao limite de tentativas..
        /// </summary>
        internal static string CapeVerdeResultStatusReachedMaximumRetries {
            get {
                return ResourceManager.GetString("CapeVerdeResultStatusReachedMaximumRetries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to O tipo do recibo deve estar preenchido..
        /// </summary>
        internal static string CapeVerdeResultStatusReceiptTypeNotDefined {
            get {
                return ResourceManager.GetString("CapeVerdeResultStatusReceiptTypeNotDefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apenas documentos que estejam em offline..
        /// </summary>
        internal static string CapeVerdeResultStatusRequiresDocumentInformation {
            get {
                return ResourceManager.GetString("CapeVerdeResultStatusRequiresDocumentInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to O serial do Software Responsável deve estar preenchido..
        /// </summary>
        internal static string CapeVerdeResultStatusSerialNotDefined {
            get {
                return ResourceManager.GetString("CapeVerdeResultStatusSerialNotDefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Telecash 244/066.
        /// </summary>
        internal static string CardPaymentTerminalModelType1 {
            get {
                return ResourceManager.GetString("CardPaymentTerminalModelType1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PAX 60.
        /// </summary>
        internal static string CardPaymentTerminalModelType2 {
            get {
                return ResourceManager.GetString("CardPaymentTerminalModelType2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Integrado em POS.
        /// </summary>
        internal static string CardPaymentTerminalModelType3 {
            get {
                return ResourceManager.GetString("CardPaymentTerminalModelType3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sequência de Códigos ASCII.
        /// </summary>
        internal static string CashDrawerOpenTypeASCIISequence {
            get {
                return ResourceManager.GetString("CashDrawerOpenTypeASCIISequence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ficheiro.
        /// </summary>
        internal static string CashDrawerOpenTypeFile {
            get {
                return ResourceManager.GetString("CashDrawerOpenTypeFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verifica se o ToItCashlogy.ConnectorScreens está com problemas.
        ///Caso não esteja poderá enviar um erro para a Cashlogy.
        /// </summary>
        internal static string CashPaymentManagementSystemCashlogyUseConnectorScreens {
            get {
                return ResourceManager.GetString("CashPaymentManagementSystemCashlogyUseConnectorScreens", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manter Tudo.
        /// </summary>
        internal static string CashPaymentManagementSystemEndOfDayTypeKeepAll {
            get {
                return ResourceManager.GetString("CashPaymentManagementSystemEndOfDayTypeKeepAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retirar Tudo.
        /// </summary>
        internal static string CashPaymentManagementSystemEndOfDayTypeWithdrawAll {
            get {
                return ResourceManager.GetString("CashPaymentManagementSystemEndOfDayTypeWithdrawAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retirar Tudo e Manter Valor do Fundo.
        /// </summary>
        internal static string CashPaymentManagementSystemEndOfDayTypeWithdrawAllButKeepFundValue {
            get {
                return ResourceManager.GetString("CashPaymentManagementSystemEndOfDayTypeWithdrawAllButKeepFundValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BK-V.
        /// </summary>
        internal static string CashPaymentManagementSystemModelType0 {
            get {
                return ResourceManager.GetString("CashPaymentManagementSystemModelType0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BK-SCM.
        /// </summary>
        internal static string CashPaymentManagementSystemModelType1 {
            get {
                return ResourceManager.GetString("CashPaymentManagementSystemModelType1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BK-L.
        /// </summary>
        internal static string CashPaymentManagementSystemModelType2 {
            get {
                return ResourceManager.GetString("CashPaymentManagementSystemModelType2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to O sistema não retornou o dinheiro.
        ///Poderá ter ficado entre esta janela e o terminal..
        /// </summary>
        internal static string CashPaymentManagementSystemWasNotPossibleToReturnCash {
            get {
                return ResourceManager.GetString("CashPaymentManagementSystemWasNotPossibleToReturnCash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deseja importar a organização das categorias pelas famílias? Este processo poderá demorar alguns frames de processamento.
        /// </summary>
        internal static string CategoriesAskIfShouldImportFromFamilies {
            get {
                return ResourceManager.GetString("CategoriesAskIfShouldImportFromFamilies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A importação das categorias a partir das famílias terminou.
        /// </summary>
        internal static string CategoriesImportFromFamiliesFinished {
            get {
                return ResourceManager.GetString("CategoriesImportFromFamiliesFinished", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A importar a organização das categorias a partir das famílias....
        /// </summary>
        internal static string CategoriesImportFromFamiliesProcessing {
            get {
                return ResourceManager.GetString("CategoriesImportFromFamiliesProcessing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Não foi possivel efectuar a importação, por favor tente novamente..
        /// </summary>
        internal static string CategoriesImportFromFamiliesProcessingError {
            get {
                return ResourceManager.GetString("CategoriesImportFromFamiliesProcessingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Seleção dos artigos da área de serviço.
        /// </summary>
        internal static string CategoriesServiceZoneArticleSelection {
            get {
                return ResourceManager.GetString("CategoriesServiceZoneArticleSelection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Áreas de Serviço Artigos.
        /// </summary>
        internal static string CategoryArticlesServiceZones {
            get {
                return ResourceManager.GetString("CategoryArticlesServiceZones", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pretende atualizar a cor de todas os artigos da categoria com esta cor?.
        /// </summary>
        internal static string CategoryAskConfirmationForUpdatingArticleColor {
            get {
                return ResourceManager.GetString("CategoryAskConfirmationForUpdatingArticleColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Artigos.
        /// </summary>
        internal static string CategoryButtonArticles {
            get {
                return ResourceManager.GetString("CategoryButtonArticles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cores.
        /// </summary>
        internal static string CategoryButtonColors {
            get {
                return ResourceManager.GetString("CategoryButtonColors", resourceCulture);
            }
        }
    }
}
