/*
 * Builds the general configuration edit page on each request. On the first request only, it sets
 * the buttons by edit rights and fills every dropdown from enums, resource strings and company
 * data. It hides or shows option rows by license options, certification country and working model,
 * then calls BindForm once all lists exist. On every request, first load and postbacks alike, it
 * wires the code-to-designation lookups and help controls, runs SetupTabs and
 * UpdateDesignationsFromCode, and rebuilds the tooltips that depend on the typed country and the
 * certification country. The dropdown lists for the PMS interface, request states and default
 * payment type read the generalConfiguration field, so that field must be loaded before Page_Load
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DorneTia;

namespace Web.MFiles {

    public partial class GeneralConfigurationEdit : WebUIBasePage {

        #region Load

        /// <summary>
        /// Handles the page Load event. The code before and after the IsPostBack block runs on
        /// every request, so the lookup wiring, tab setup and tooltips are rebuilt after each
        /// postback. The lists and row visibility inside the block are set once and then rely on
        /// ASP.NET view state to survive postbacks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e) {

            //
            // Prepara campos de dinamismo
            //
            WebServiceCall.UpdateOnChange(ScriptManager1, txtCountryCode, lblCountryDesignation, "GetCountryDesignationFromCode", cvCountryCode);
            // Each UpdateOnChange call links a code textbox, the label that shows the matching
            // designation, the name of a server lookup method and the validator for that field.
            // The two article lookups also pass false and the CustomQuery of their help control,
            // so the lookup can use the same query as the help list. Both article fields share
            // GetArticleDesignationFromCode and both payment condition fields share
            // GetPaymentConditionDesignationFromCode; only the controls differ.
            WebServiceCall.UpdateOnChange(ScriptManager1, txtDescriptiveArticleCode, lblDescriptiveArticleDesignation, "GetArticleDesignationFromCode", cvDescriptiveArticleCode, false, wucHLDescriptiveArticleCode.CustomQuery);
            // Same article lookup as the descriptive article line above, bound to the POS Tip
            // export article controls and its own help control query.
            WebServiceCall.UpdateOnChange(ScriptManager1, txtPOSTipExportArticleCode, lblPOSTipExportArticleDesignation, "GetArticleDesignationFromCode", cvPOSTipExportArticleCode, false, wucHLPOSTipExportArticleCode.CustomQuery);
            // The customer and supplier payment condition fields use the same lookup method and do
            // not pass the extra help query arguments.
            WebServiceCall.UpdateOnChange(ScriptManager1, txtCustomerPaymentConditionCode, lblCustomerPaymentConditionDesignation, "GetPaymentConditionDesignationFromCode", cvCustomerPaymentConditionCode);
            WebServiceCall.UpdateOnChange(ScriptManager1, txtSupplierPaymentConditionCode, lblSupplierPaymentConditionDesignation, "GetPaymentConditionDesignationFromCode", cvSupplierPaymentConditionCode);

            //
            // Associa controlo Help
            //
            RegisterTextboxHelp(txtCountryCode, wucHLCountryCode);
            // Pairs each code textbox with its help control. This runs on every request, so the
            // pairing is kept after a postback as well.
            RegisterTextboxHelp(txtDescriptiveArticleCode, wucHLDescriptiveArticleCode);
            RegisterTextboxHelp(txtCustomerPaymentConditionCode, wucHLCustomerPaymentConditionCode);
            RegisterTextboxHelp(txtSupplierPaymentConditionCode, wucHLSupplierPaymentConditionCode);

            // Everything in this block runs only on the first request. On a postback the dropdown
            // items come back from view state, so filling them again here would add every entry a
            // second time.
            if (!IsPostBack) {

                //
                // Inicializa botões
                //
                wucButtonConfirm.InitButton("Confirm");
                // Both buttons get their resource-based captions first. The Cancel click is then
                // given the window close script, so Cancel closes the window without posting back.
                wucButtonCancel.InitButton("Cancel");
                wucButtonCancel.OnClick = Window.GetCloseScript();
                // When the user has no edit right, Confirm is hidden and Cancel is relabelled
                // Exit, so the only way out is the close script set just above.
                if (!PageOptionAccess.CanEdit) {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                //
                // Inicializa expressões de validação dos campos numéricos
                //
                this.revRetemptionAtSourcePercentage.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, Global.GetPercentageDecimalCount());
                this.revCustomerLimitPercentage.ValidationExpression      = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, Global.GetPercentageDecimalCount());
                this.revSupplierLimitPercentage.ValidationExpression      = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, Global.GetPercentageDecimalCount());
                this.revWarnChangeOnCostPricePercentage.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, Global.GetPercentageDecimalCount());

                // The seven POS payment value validators use the local currency's document
                // decimals instead of the percentage decimals, plus an extra true argument. The
                // localCurrency field must already be assigned at this point, because its
                // DocumentDecimals is read here for every one of these fields.
                this.revPOSPaymentValue1.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, this.localCurrency.DocumentDecimals, true);
                this.revPOSPaymentValue2.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, this.localCurrency.DocumentDecimals, true);
                this.revPOSPaymentValue3.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, this.localCurrency.DocumentDecimals, true);
                this.revPOSPaymentValue4.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, this.localCurrency.DocumentDecimals, true);
                this.revPOSPaymentValue5.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, this.localCurrency.DocumentDecimals, true);
                this.revPOSPaymentValue6.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, this.localCurrency.DocumentDecimals, true);
                this.revPOSPaymentValue7.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, this.localCurrency.DocumentDecimals, true);

                //
                // Preenche DDL com locais do SAF-T
                //
                Global.FillSAFTLocations(this.Resource, ref this.ddlSAFTLocation);

                //
                // Preenche dropdownlist de moedas
                //
                ddlTotals1Currency.Items.Add(new ListItem("", ""));
                ddlTotals2Currency.Items.Add(new ListItem("", ""));
                // A single pass over the active currencies, sorted by designation, adds the same
                // entry to all four lists, so they stay in the same order. Each entry shows the
                // code and designation joined by " - ", for example "EUR - Euro", and uses the
                // currency ID as a string for its value. An inactive currency is never offered in
                // any of the four lists.
                foreach (Currency currency in CompanyDatabase.Currencies.Where(c => c.IsActive == true).OrderBy(c => c.Designation)) {
                    this.ddlLocalCurrency.Items.Add(new ListItem(currency.CurrencyCode + " - " + currency.Designation, "" + currency.ID));
                    this.ddlTriangulationCurrency.Items.Add(new ListItem(currency.CurrencyCode + " - " + currency.Designation, "" + currency.ID));
                    this.ddlTotals1Currency.Items.Add(new ListItem(currency.CurrencyCode + " - " + currency.Designation, "" + currency.ID));
                    this.ddlTotals2Currency.Items.Add(new ListItem(currency.CurrencyCode + " - " + currency.Designation, "" + currency.ID));
                }

                //
                // Preenche dropdownlist de regras de actualização dos preços de venda
                //
                this.ddlSalePriceCalculationRule.Items.Add(new ListItem(Resource.GetString("SalePriceCalculationRuleGrossCostPriceWeak"), "" + (byte)eSalePriceCalculationRule.GrossCostPriceWeak));
                this.ddlSalePriceCalculationRule.Items.Add(new ListItem(Resource.GetString("SalePriceCalculationRuleGrossCostPriceStrong"), "" + (byte)eSalePriceCalculationRule.GrossCostPriceStrong));
                this.ddlSalePriceCalculationRule.Items.Add(new ListItem(Resource.GetString("SalePriceCalculationRuleNetCostPriceWeak"), "" + (byte)eSalePriceCalculationRule.NetCostPriceWeak));
                this.ddlSalePriceCalculationRule.Items.Add(new ListItem(Resource.GetString("SalePriceCalculationRuleNetCostPriceStrong"), "" + (byte)eSalePriceCalculationRule.NetCostPriceStrong));
                this.ddlSalePriceCalculationRule.Items.Add(new ListItem(Resource.GetString("SalePriceCalculationRuleAverageCostPriceWeak"), "" + (byte)eSalePriceCalculationRule.AverageCostPriceWeak));
                this.ddlSalePriceCalculationRule.Items.Add(new ListItem(Resource.GetString("SalePriceCalculationRuleAverageCostPriceStrong"), "" + (byte)eSalePriceCalculationRule.AverageCostPriceStrong));

                //
                // Preenche dropdownlist de regras de actualização dos preços médios
                //
                this.ddlAverageCostPriceCalculationRule.Items.Add(new ListItem(Resource.GetString("AverageCostPriceCalculationRuleTotal"), "" + (byte)eAverageCostPriceCalculationRule.Total));
                this.ddlAverageCostPriceCalculationRule.Items.Add(new ListItem(Resource.GetString("AverageCostPriceCalculationRuleParcial"), "" + (byte)eAverageCostPriceCalculationRule.Parcial));

                //
                // Preenche dropdownlist das regras de actualização dos preços ao constituir/desconstituir artigos
                //
                this.ddlCompositionUpdateProductPricesType.Items.Add(new ListItem(Resource.GetString("CompositionUpdateProductPricesTypeNone"), "" + (byte)eCompositionUpdateProductPricesType.None));
                this.ddlCompositionUpdateProductPricesType.Items.Add(new ListItem(Resource.GetString("CompositionUpdateProductPricesTypeCostAndSalePrices"), "" + (byte)eCompositionUpdateProductPricesType.CostAndSalePrices));
                this.ddlCompositionUpdateProductPricesType.Items.Add(new ListItem(Resource.GetString("CompositionUpdateProductPricesTypeOnlyCostPrices"), "" + (byte)eCompositionUpdateProductPricesType.OnlyCostPrices));

                //
                // Preenche dropdownlist do stock por omissão dos artigos a constituir
                //
                this.ddlCompositionDefaultStockType.Items.Add(new ListItem(Resource.GetString("CompositionDefaultStockTypeOnline"), "" + (byte)eArticleProductionType.Online));
                this.ddlCompositionDefaultStockType.Items.Add(new ListItem(Resource.GetString("CompositionDefaultStockTypeFabrication"), "" + (byte)eArticleProductionType.Fabrication));

                //
                // Preenche dropdownlist da ordernação da ficha de inventário
                //
                this.ddlInventoryListOrder.Items.Add(new ListItem(Resource.GetString("InventoryListOrderArticleCode"), "" + (byte)eInventoryListOrder.ArticleCode));
                this.ddlInventoryListOrder.Items.Add(new ListItem(Resource.GetString("InventoryListOrderArticleDesignation"), "" + (byte)eInventoryListOrder.ArticleDesignation));

                //
                // Preenche dropdownlist do modo de edição da ficha de inventário
                //
                this.ddlInventoryEditMode.Items.Add(new ListItem(Resource.GetString("InventoryEditModeRegular"), "" + (byte)eInventoryEditMode.Regular));
                this.ddlInventoryEditMode.Items.Add(new ListItem(Resource.GetString("InventoryEditModeContinuous"), "" + (byte)eInventoryEditMode.Continuous));

                //
                // Preenche dropdownlist das ações a efectuar na alteração de taxas de IVA nas fichas de artigos
                //
                this.ddlTaxFeeRateChangeArticleUpdateType.Items.Add(new ListItem(Resource.GetString("TaxFeeRateChangeArticleUpdateTypeManual"), "" + (byte)eTaxFeeRateChangeArticleUpdateType.Manual));
                this.ddlTaxFeeRateChangeArticleUpdateType.Items.Add(new ListItem(Resource.GetString("TaxFeeRateChangeArticleUpdateTypeAutomaticCalculateFromPricesWithoutTaxes"), "" + (byte)eTaxFeeRateChangeArticleUpdateType.AutomaticCalculateFromPricesWithoutTaxes));
                this.ddlTaxFeeRateChangeArticleUpdateType.Items.Add(new ListItem(Resource.GetString("TaxFeeRateChangeArticleUpdateTypeAutomaticCalculateFromPricesWithTaxes"), "" + (byte)eTaxFeeRateChangeArticleUpdateType.AutomaticCalculateFromPricesWithTaxes));

                //
                // Preenche dropdownlist do tipo de aplicação de descontos
                //
                this.ddlApplyDiscountOn.Items.Add(new ListItem(Resource.GetString("ApplyDiscountOnTotal"), "" + (byte)eApplyDiscountOn.Total));
                this.ddlApplyDiscountOn.Items.Add(new ListItem(Resource.GetString("ApplyDiscountOnUnitaryPrice"), "" + (byte)eApplyDiscountOn.UnitaryPrice));

                //
                // Preenche dropdownlist do tipo de arredondamento dos totais dos documentos
                //
                this.ddlDocumentTotalsRoundingType.Items.Add(new ListItem(Resource.GetString("DocumentTotalsRoundingTypeAfterEachDetail"), "" + (byte)eDocumentTotalsRoundingType.AfterEachDetail));
                this.ddlDocumentTotalsRoundingType.Items.Add(new ListItem(Resource.GetString("DocumentTotalsRoundingTypeWhenClosingDocument"), "" + (byte)eDocumentTotalsRoundingType.WhenClosingDocument));

                //
                // Preenche dropdownlist do modo de arredondamento dos documentos em valores ilíquidos
                //
                this.ddlRoundingModeOnDocumentsWithPricesWithTaxesExcluded.Items.Add(new ListItem(Resource.GetString("DocumentRoundingModeNearest"), "" + (byte)eTaxesApplicationRoundingMode.Nearest));
                this.ddlRoundingModeOnDocumentsWithPricesWithTaxesExcluded.Items.Add(new ListItem(Resource.GetString("DocumentRoundingModeItemsByDefectAndTaxesByExcess"), "" + (byte)eTaxesApplicationRoundingMode.ItemsByDefaultAndTaxesByExcess));

                //
                // Preenche dropdownlist do modo de arredondamento dos documentos em valores liquidos
                //
                this.ddlRoundingModeOnDocumentsWithPricesWithTaxesIncluded.Items.Add(new ListItem(Resource.GetString("DocumentRoundingModeNearest"), "" + (byte)eTaxesApplicationRoundingMode.Nearest));
                this.ddlRoundingModeOnDocumentsWithPricesWithTaxesIncluded.Items.Add(new ListItem(Resource.GetString("DocumentRoundingModeItemsByDefectAndTaxesByExcess"), "" + (byte)eTaxesApplicationRoundingMode.ItemsByDefaultAndTaxesByExcess));

                //
                // Preenche dropdownlist do procedimento na importação de acções
                //
                this.ddlImportingPromotionsProcedure.Items.Add(new ListItem(Resource.GetString("ImportingPromotionsProcedureDontUsePromotions"), "" + (byte)eDocumentImportingPromotionsProcedure.DontUsePromotions));
                this.ddlImportingPromotionsProcedure.Items.Add(new ListItem(Resource.GetString("ImportingPromotionsProcedureUseSourceDocumentPromotions"), "" + (byte)eDocumentImportingPromotionsProcedure.UseSourceDocumentPromotions));
                this.ddlImportingPromotionsProcedure.Items.Add(new ListItem(Resource.GetString("ImportingPromotionsProcedureUseCurrentPromotions"), "" + (byte)eDocumentImportingPromotionsProcedure.UseCurrentPromotions));

                //
                // Preenche dropdownlist do procedimento na importação de taxas
                //
                this.ddlImportingTaxFeesProcedure.Items.Add(new ListItem(Resource.GetString("ImportingTaxFeesProcedureUseCurrent"), "" + (byte)eDocumentImportingTaxFeesProcedure.UseCurrent));
                this.ddlImportingTaxFeesProcedure.Items.Add(new ListItem(Resource.GetString("ImportingTaxFeesProcedureUseFromSourceDocument"), "" + (byte)eDocumentImportingTaxFeesProcedure.UseFromSourceDocument));

                //
                // Preenche dropdownlist do tipo de conteúdo nos emails enviados para as entidades
                //
                this.ddlEmailDocumentsToEntityContentType.Items.Add(new ListItem(Resource.GetString("EmailDocumentsToEntityContentTypeAllCopies"), "" + (byte)eEmailDocumentsToEntityContentType.AllCopies));
                this.ddlEmailDocumentsToEntityContentType.Items.Add(new ListItem(Resource.GetString("EmailDocumentsToEntityContentTypeOnlyOriginal"), "" + (byte)eEmailDocumentsToEntityContentType.OnlyOriginal));

                //
                // Preenche dropdownlist de nivel de aviso na introdução de identificação tributária contra prazo/NIF não válido
                //
                this.ddlEntityIdentificationLegalLimitationsWarningLevel.Items.Add(new ListItem(Resource.GetString("EntityIdentificationLegalLimitationsWarningLevelDisabled"), "" + (byte)eEntityIdentificationLegalLimitationsWarningLevel.Disabled));
                this.ddlEntityIdentificationLegalLimitationsWarningLevel.Items.Add(new ListItem(Resource.GetString("EntityIdentificationLegalLimitationsWarningLevelWarn"), "" + (byte)eEntityIdentificationLegalLimitationsWarningLevel.Warn));
                this.ddlEntityIdentificationLegalLimitationsWarningLevel.Items.Add(new ListItem(Resource.GetString("EntityIdentificationLegalLimitationsWarningLevelWarnAndLimit"), "" + (byte)eEntityIdentificationLegalLimitationsWarningLevel.WarnAndLimit));

                //
                // Preenche dropdownlist de tipo de fecho de dia no POS
                //
                this.ddlEndOfDayType.Items.Add(new ListItem(Resource.GetString("GeneralConfigurationEndOfDayTypeAutomatic"),                  "" + (byte)eGeneralConfigurationEndOfDayType.Automatic));
                this.ddlEndOfDayType.Items.Add(new ListItem(Resource.GetString("GeneralConfigurationEndOfDayTypeManualGeneral"),               "" + (byte)eGeneralConfigurationEndOfDayType.ManualGeneral));
                this.ddlEndOfDayType.Items.Add(new ListItem(Resource.GetString("GeneralConfigurationEndOfDayTypeManualByTerminal"),            "" + (byte)eGeneralConfigurationEndOfDayType.ManualByTerminal));
                this.ddlEndOfDayType.Items.Add(new ListItem(Resource.GetString("GeneralConfigurationEndOfDayTypeManualByServiceZone"),          "" + (byte)eGeneralConfigurationEndOfDayType.ManualByServiceZone));
                this.ddlEndOfDayType.Items.Add(new ListItem(Resource.GetString("GeneralConfigurationEndOfDayTypeDefinedByTerminal"),            "" + (byte)eGeneralConfigurationEndOfDayType.DefinedByTerminal));
                this.ddlEndOfDayType.Items.Add(new ListItem(Resource.GetString("GeneralConfigurationEndOfDayTypeDefinedByServiceZone"),          "" + (byte)eGeneralConfigurationEndOfDayType.DefinedByServiceZone));

                //
                // Preenche dropdownlist de remoção de documentos em aberto no fecho de dia POS
                //
                this.ddlEndOfDayRemoveOpenDocuments.Items.Add(new ListItem(Resource.GetString("GeneralConfigurationRemoveOpenDocumentsNo"),       "" + (byte)eGeneralConfigurationEndOfDayRemoveOpenDocumentsType.No));
                this.ddlEndOfDayRemoveOpenDocuments.Items.Add(new ListItem(Resource.GetString("GeneralConfigurationRemoveOpenDocumentsOnlyPOS"), "" + (byte)eGeneralConfigurationEndOfDayRemoveOpenDocumentsType.OnlyPOS));
                
                //
                // Preenche dropdownlist opção de definição automática de terminal desconhecido
                //
                this.ddlUndefinedTerminalConfigurationAccess.Items.Add(new ListItem(Resource.GetString("UndefinedTerminalConfigurationAccessDontAllow"), "" + (byte)eUndefinedTerminalConfigurationAccess.DontAllow));
                this.ddlUndefinedTerminalConfigurationAccess.Items.Add(new ListItem(Resource.GetString("UndefinedTerminalConfigurationAccessAllowAndCreateAutomatically"), "" + (byte)eUndefinedTerminalConfigurationAccess.AllowAndCreateAutomatically));

                //
                // Preenche dropdownlist do tipo de aviso de pedidos de Clientes
                //
                this.ddlCustomerOrderWarningType.Items.Add(new ListItem(Resource.GetString("OrderWarningTypeNoWarning"), "" + (byte)eOrderWarningType.NoWarning));
                this.ddlCustomerOrderWarningType.Items.Add(new ListItem(Resource.GetString("OrderWarningTypeShowWarningMessage"), "" + (byte)eOrderWarningType.ShowWarningMessage));
                this.ddlCustomerOrderWarningType.Items.Add(new ListItem(Resource.GetString("OrderWarningTypeShowPendentOrdersForm"), "" + (byte)eOrderWarningType.ShowPendentOrdersForm));

                //
                // Preenche dropdownlist do tipo de aviso de pedidos de Fornecedores
                //
                this.ddlSupplierOrderWarningType.Items.Add(new ListItem(Resource.GetString("OrderWarningTypeNoWarning"), "" + (byte)eOrderWarningType.NoWarning));
                this.ddlSupplierOrderWarningType.Items.Add(new ListItem(Resource.GetString("OrderWarningTypeShowWarningMessage"), "" + (byte)eOrderWarningType.ShowWarningMessage));
                this.ddlSupplierOrderWarningType.Items.Add(new ListItem(Resource.GetString("OrderWarningTypeShowPendentOrdersForm"), "" + (byte)eOrderWarningType.ShowPendentOrdersForm));

                //
                // Preenche dropdownlist de tipo de aviso ao abrir condições passadas
                //
                this.ddlTradeAgreementWarnUserForPastAgreements.Items.Add(new ListItem(Resource.GetString("TradeAgreementWarnUserForPastAgreementsNo"), "" + (byte)eTradeAgreementWarnUserForPastAgreements.Never));
                this.ddlTradeAgreementWarnUserForPastAgreements.Items.Add(new ListItem(Resource.GetString("TradeAgreementWarnUserForPastAgreementsIfLessThan1Month"), "" + (byte)eTradeAgreementWarnUserForPastAgreements.IfLessThan1Month));
                this.ddlTradeAgreementWarnUserForPastAgreements.Items.Add(new ListItem(Resource.GetString("TradeAgreementWarnUserForPastAgreementsIfLessThan2Months"), "" + (byte)eTradeAgreementWarnUserForPastAgreements.IfLessThan2Months));
                this.ddlTradeAgreementWarnUserForPastAgreements.Items.Add(new ListItem(Resource.GetString("TradeAgreementWarnUserForPastAgreementsIfLessThan3Months"), "" + (byte)eTradeAgreementWarnUserForPastAgreements.IfLessThan3Months));
                this.ddlTradeAgreementWarnUserForPastAgreements.Items.Add(new ListItem(Resource.GetString("TradeAgreementWarnUserForPastAgreementsIfLessThan4Months"), "" + (byte)eTradeAgreementWarnUserForPastAgreements.IfLessThan4Months));
                this.ddlTradeAgreementWarnUserForPastAgreements.Items.Add(new ListItem(Resource.GetString("TradeAgreementWarnUserForPastAgreementsIfLessThan5Months"), "" + (byte)eTradeAgreementWarnUserForPastAgreements.IfLessThan5Months));
                this.ddlTradeAgreementWarnUserForPastAgreements.Items.Add(new ListItem(Resource.GetString("TradeAgreementWarnUserForPastAgreementsIfLessThan6Months"), "" + (byte)eTradeAgreementWarnUserForPastAgreements.IfLessThan6Months));

                //
                // Tipo de edição dos números de série nos documentos de fornecedores
                //
                this.ddlSupplierDocumentsDefaultSerialNumbersEditMode.Items.Add(new ListItem(Resource.GetString("SerialNumbersEditModeManual"), "" + (byte)eSerialNumberEditMode.Manual));
                this.ddlSupplierDocumentsDefaultSerialNumbersEditMode.Items.Add(new ListItem(Resource.GetString("SerialNumbersEditModeSequence"), "" + (byte)eSerialNumberEditMode.Sequence));

                //
                // Preenche dropdownlist de tipo de email
                //
                this.ddlEmailMessageType.Items.Add(new ListItem(Resource.GetString("EmailMessageTypeHTML"), "" + (byte)eEmailMessageType.HTML));
                this.ddlEmailMessageType.Items.Add(new ListItem(Resource.GetString("EmailMessageTypeText"), "" + (byte)eEmailMessageType.Text));

                //
                // Preenche dropdownlist de Aviso a indicar na página para ligar o computador, caso tenha passado mais tempo que o intervalo entre backups
                //
                if (!CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry))
                {
                    // The None warning type is offered only when the company's certification
                    // country has no SAF-T. For SAF-T countries the list starts at MessageBox, so
                    // some warning must always be chosen. The tooltip at the end of Page_Load
                    // switches its resource key on the same condition.
                    this.ddlWarningTypeForLastDatabaseBackupDate.Items.Add(new ListItem(Resource.GetString("WarningTypeNone"), "" + (byte)eWarningType.None));
                }
                this.ddlWarningTypeForLastDatabaseBackupDate.Items.Add(new ListItem(Resource.GetString("WarningTypeMessageBox"), "" + (byte)eWarningType.MessageBox));
                this.ddlWarningTypeForLastDatabaseBackupDate.Items.Add(new ListItem(Resource.GetString("WarningTypeUseNotificationSystem"), "" + (byte)eWarningType.NotificationSystem));
                this.ddlWarningTypeForLastDatabaseBackupDate.Items.Add(new ListItem(Resource.GetString("WarningTypeUseMessageBoxAndNotificationSystem"), "" + (byte)eWarningType.MessageBoxAndNotificationSystem));

                //
                // Inicializa dropdownlist interface PMS
                //
                ddlPMSInterface.Items.Add(new ListItem("", "0"));
                // Interfaces are listed only when the FoodAndBeverage license option is available
                // and the registration allows at least one PMS interface. Otherwise the list keeps
                // only its blank item.
                if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage) &&
                    CurrentSession.ApplicationInfo.Registration.PMSInterfaceCount > 0) {
                    // Active interfaces are listed together with the one currently configured,
                    // even if that one is now inactive, so the stored selection still has an item
                    // to match. The list is sorted by designation.
                    foreach (PMSInterface pmsi in CompanyDatabase.PMSInterfaces.Where(pmsi => pmsi.IsActive || pmsi.ID == generalConfiguration.PMSInterfaceID).OrderBy(pmsi => pmsi.Designation)) {
                        this.ddlPMSInterface.Items.Add(new ListItem(pmsi.Designation, "" + pmsi.ID));
                    }
                }
                // The row is shown only when at least one interface was added. For example, two
                // interfaces plus the blank item give a count of 3, so the row is visible; the
                // blank item alone gives a count of 1, so it is hidden.
                TRPMSInterface.Visible = ddlPMSInterface.Items.Count > 1;

                //
                // Inicializa dropdownlist do estado a aplicar aos novos pedidos
                //
                ddlNewRequestState.Items.Add(new ListItem("", "0"));
                ddlAfterPaymentState.Items.Add(new ListItem("", "0"));
                // One pass over all states, sorted by designation, fills both lists. Each list
                // takes the active states plus the state currently stored for that specific
                // setting, so an inactive state already saved as the new-request state appears
                // only in the new-request list.
                foreach (State state in CompanyDatabase.States.OrderBy(s => s.Designation)) {
                    if (state.IsActive || generalConfiguration.NewRequestStateID == state.ID) {
                        this.ddlNewRequestState.Items.Add(new ListItem(state.Designation, "" + state.ID));
                    }
                    if (state.IsActive || generalConfiguration.AfterPaymentStateID == state.ID) {
                        this.ddlAfterPaymentState.Items.Add(new ListItem(state.Designation, "" + state.ID));
                    }
                }
                // Both state rows depend only on the Delivery license option, not on whether any
                // state was added to the lists.
                TRNewRequestState.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.Delivery);
                TRAfterPaymentState.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.Delivery);

                //
                // Inicializa dropdownlist do tipo de quantidade em stock nas fichas de Artigo
                //
                this.ddlQuantityInStockWarehouse.Items.Add(new ListItem(Resource.GetString("QuantityInStockWarehouseFromSelectedWarehouse"),"" + (byte)eQuantityInStockWarehouse.FromSelectedWarehouse));
                this.ddlQuantityInStockWarehouse.Items.Add(new ListItem(Resource.GetString("QuantityInStockWarehouseFromAllWarehouses" ),"" + (byte)eQuantityInStockWarehouse.FromAllWarehouses));

                //
                // Preenche dropdownlist do cartão de recarga por omissão
                //
                ddlDefaultPaymentTypeID.Items.Add(new ListItem("", "0"));
                // A payment type qualifies when it is active, allows exchange and is not tied to a
                // PMS interface. The type currently stored as default is also listed even when it
                // fails those tests, so the saved value can still be shown. The list is sorted by
                // designation.
                foreach (PaymentType paymentType in CompanyDatabase.PaymentTypes.Where(pt => (pt.IsActive && pt.AllowExchange == true && pt.PMSInterfaceID == null) || pt.ID == generalConfiguration.DefaultPaymentTypeID).OrderBy(pt => pt.Designation)) {
                    this.ddlDefaultPaymentTypeID.Items.Add(new ListItem(paymentType.Designation, "" + paymentType.ID));
                }


                //
                // Preenche dropdownlist de nivel de aviso na recolha de lotes fora do intervalo válido na Portugal
                //
                this.ddlOutdatedBatchWarningLevel.Items.Add(new ListItem(Resource.GetString("OutdatedBatchWarningLevelDisabled"), "" + (byte)eOutdatedBatchWarningLevel.Disabled));
                this.ddlOutdatedBatchWarningLevel.Items.Add(new ListItem(Resource.GetString("OutdatedBatchWarningLevelWarn"), "" + (byte)eOutdatedBatchWarningLevel.Warn));
                this.ddlOutdatedBatchWarningLevel.Items.Add(new ListItem(Resource.GetString("OutdatedBatchWarningLevelWarnAndLimit"), "" + (byte)eOutdatedBatchWarningLevel.WarnAndLimit));


                //
                // Preenche dropdownlist do formato dos ficheiros SEPA
                //
                this.ddlSEPAFileFormat.Items.Add(new ListItem(Resource.GetString("SEPAFileFormat0"), "0"));
                this.ddlSEPAFileFormat.Items.Add(new ListItem(Resource.GetString("SEPAFileFormat1"), "1"));


                //
                // Preenche dropdownlist do número de preços de venda visíveis nos documentos de venda/servable
                //
                for (byte i = 1; i <= 9; i++) {
                    ddlVisibleSalePrices.Items.Add(new System.Web.UI.WebControls.ListItem(i.ToString(), i.ToString()));
                }

                //
                // Preenche dropdownlist do aviso a apresentar quando há documentos vencidos na entidade
                //
                ddlEntityWarnDueDocuments.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("EntityWarnDueDocumentsNone"), (eEntityWarnDueDocuments.None).AsValuedString()));
                ddlEntityWarnDueDocuments.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("EntityWarnDueDocumentsShowWarning"), (eEntityWarnDueDocuments.ShowWarning).AsValuedString()));
                ddlEntityWarnDueDocuments.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("EntityWarnDueDocumentsShowWarningAndDontAllowToContinue"), (eEntityWarnDueDocuments.ShowWarningAndDontAllowToContinue).AsValuedString()));

                //
                // Inicializa Imagens
                //
                ibCustomContentUsedInCustomerDocuments.ImageUrl = string.Format("{0}more.png", CurrentSession.Style.ImagesPath);
                ibCustomContentUsedInCustomerOrders.ImageUrl = string.Format("{0}more.png", CurrentSession.Style.ImagesPath);
                ibCustomContentUsedInSupplierDocuments.ImageUrl = string.Format("{0}more.png", CurrentSession.Style.ImagesPath);
                ibCustomContentUsedInSupplierOrders.ImageUrl = string.Format("{0}more.png", CurrentSession.Style.ImagesPath);

                //
                // Inicializa linhas dos macros
                //
                this.TRSendDocumentEmailMacros.Visible = Macros.GetSendDocumentEmailMacros().Any();
                this.TRLetterLiquidateDocumentsMacros.Visible = Macros.GetLetterLiquidateDocumentsMacros().Any();
                this.TRLetterDocumentsNotLiquidatedMacros.Visible = Macros.GetLetterDocumentsNotLiquidatedMacros().Any();
                this.TRLetterGenericForCustomersMacros.Visible = Macros.GetLetterGenericForCustomersMacros().Any();
                this.TRLetterGenericForSuppliersMacros.Visible = Macros.GetLetterGenericForSuppliersMacros().Any();

                //
                // Particularidades das opções relativamente aos módulos
                //

                //
                // Gestão de artigos
                //
                if (!CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition)) {
                    //
                    // Artigos
                    //
                    this.TRCompositionDefaultStockType.Visible = false;
                    // Without the articles composition license option, every composition-related
                    // row is hidden, including the one whose dropdown was filled above.
                    this.TRAdjustQuantitiesBasedOnDoses.Visible = false;
                    this.TRCompositionPriceCostCalculationType.Visible = false;
                    this.TRCompositionSalePriceType.Visible = false;
                    this.TRCompositionUpdateProductPrices.Visible = false;
                }

                //
                // Entidades - Fornecedores
                //
                if (!CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesSuppliers)) {

                    //
                    // Geral
                    //
                    this.TRTransactionatedWithNegativeStock.Visible = false;
                    // Without the suppliers license option, the stock rows are hidden as well as
                    // the supplier rows. The account stock checkbox is also cleared, not just
                    // hidden.
                    this.TRAccountStock.Visible = false;
                    this.TRInventoryListOrder.Visible = false;
                    this.TRInventoryEditMode.Visible = false;
                    this.TRWarnOnMinimumStock.Visible = false;
                    //
                    // Fornecedores
                    //
                    this.TRSupplierLimitPercentage.Visible = false;
                    this.TRSupplierPaymentConditionCode.Visible = false;
                    this.cbAccountStock.Checked = false;
                }

                //
                // Entidades - Descontos
                //
                if (!CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesDiscountPolicies)) {
                    //
                    // Geral
                    //
                    this.TRMaximumArticleDiscountLevel.Visible = false;
                    // Without the discount policies license option, both maximum discount level
                    // rows are hidden.
                    this.TRMaximumEntityDiscountLevel.Visible = false;
                }

                //
                // Existências
                //
                if (!CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory)) {
                    //
                    // Geral
                    //
                    this.TRTransactionatedWithNegativeStock.Visible = false;
                    // Same stock rows and the same unchecking of cbAccountStock as the suppliers
                    // block, this time driven by the stock control license option. Either missing
                    // option alone is enough to hide them.
                    this.TRAccountStock.Visible = false;
                    this.TRInventoryListOrder.Visible = false;
                    this.TRInventoryEditMode.Visible = false;
                    this.TRWarnOnMinimumStock.Visible = false;
                    this.cbAccountStock.Checked = false;
                }

                //
                // Documentos de venda - Emissão POS
                //
                if (!CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS)) {
                    //
                    // Geral
                    //
                    this.TREndOfDayType.Visible = false;
                    this.TREndOfDayReportType.Visible = false;
                    this.TREndOfDayRemoveOpenDocuments.Visible = false;
                }

                //
                // Pedidos de cliente
                // 
                this.TRCustomerOrderWarningType.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCustomerOrders);

                //
                // Pedidos de fornecedor
                //
                this.TRSupplierOrderWarningType.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSupplierOrders);

                //
                // Opções de certificação
                //
                this.TRWarningTypeForTAComercialEmailToReportWarningsNotWorking.Visible = CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry);
                this.TRWarningTypeForTAAutomaticCommunicationStopped.Visible = CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry);
                this.TRWarningTypeForSAFTFileToSend.Visible = CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry);
                this.TRWarningTypeForCapeVerdeCheckContingencyRequiringReason.Visible = (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde);

                //
                // Outras opções que dependem de módulos
                //

                //
                // Dimensões - Quantidade de atributos a apresentar na apresentação resumida
                //
                this.TRDigitsOfDimensionAttributes.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesDimensions);

                //
                // Recolha de lotes fora do intervalo válido na Portugal
                //
                this.TROutdatedBatchWarningLevel.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches);

                //
                // Activar/desativar opções para pagamentos SEPA
                //
                this.TRIBAN.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ExportSEPA);
                this.TRSWIFT.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ExportSEPA);
                this.TRSEPAFileFormat.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ExportSEPA);

                //
                // POS
                //
                this.TRPOSAskForDiscountBeforeBill.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage);
                this.TRRequiresPOSRequestCancelReason.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage);

                //
                // Impressão de listagem com listagem de composição de artigos
                //
                this.TRReportPrintArticleMenuContent.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticleQuestions);

                //
                // Pedidos de requisições internas
                //
                bool   continuousEditingModeAvailable = false;
                // Continuous editing for internal requisitions is offered only with the POS
                // issuing license option and at least one active category. With no POS license,
                // the category query is skipped and the row stays hidden.
                if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS)) {
                    continuousEditingModeAvailable = CompanyDatabase.Categories.Where(c => c.IsActive == true).Any();
                }
                this.TRInternalRequisitionContinuousEditingOnlyPurchaseArticles.Visible = continuousEditingModeAvailable;

                // 
                // Limpa informação de Campos Específicos
                //
                Session.Remove(CustomContentEdit.SESSION_NAME_CUSTOM_CONTENT);

                //
                // Preenche página
                //    
                BindForm();

                //
                // Opções de certificação
                //
                this.TRRequiresTaxExemptionReason.Visible = !CertificationTools.RequiresTaxExemptionReason(CurrentSession.CompanyCertificationCountry);
                this.TREntityIdentificationLegalLimitationsWarningLevel.Visible = (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry));
                // The discount application row is shown only for Angola. The
                // original-document-for-returns row is shown only when the certification country
                // is None.
                this.TRApplyDiscountOn.Visible = CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.Angola;
                this.TRRequiresOriginalDocumentToReturnOfGoods.Visible = CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.None;

                //
                // Opções EDI
                //
                this.TRAllowRegularDocumentsForEntitiesWithElectronicAgreement.Visible = EDI.Communication.IsLicensed(CurrentSession.ApplicationInfo);

                //
                // Artigos/Serviços do aplicativo POS Tip
                //
                this.TRPOSTipExportArticleCode.Visible = (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.Portugal ||
                                                          CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.Angola ||
                                                          CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde);

                //
                // Endereços nas páginas oficiais
                //
                this.hlCVAddressCode.NavigateUrl = CertificationTools.GetCVAddressURL("..");
                this.imgCVAddressCode.ImageUrl = CurrentSession.Style.ImagesPath + "url.png";

                //
                // Pages - Opções de ficheiros temporários
                //
                this.TRDaysToKeepTemporaryFiles.Visible = (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS);
            }

            // Both calls run on every request, after BindForm on the first load and after the
            // posted values are restored on postbacks.
            SetupTabs();
            UpdateDesignationsFromCode();

            //
            // Inicializa tooltips dos campos específicos
            //
            this.lblCustomContentUsedInCustomerDocuments.ToolTip = string.Format("{0}{1}{2}", "GeneralConfigurationCustomContentUsedInCustomerDocuments", '|', "IMG:more.png");
            ResourceTools.UpdateTooltip(lblCustomContentUsedInCustomerDocuments);

            // Same key-and-image pattern for the customer orders label.
            this.lblCustomContentUsedInCustomerOrders.ToolTip = string.Format("{0}{1}{2}", "GeneralConfigurationCustomContentUsedInCustomerOrders", '|', "IMG:more.png");
            ResourceTools.UpdateTooltip(lblCustomContentUsedInCustomerOrders);

            // Same key-and-image pattern for the supplier documents label.
            this.lblCustomContentUsedInSupplierDocuments.ToolTip = string.Format("{0}{1}{2}", "GeneralConfigurationCustomContentUsedInSupplierDocuments", '|', "IMG:more.png");
            ResourceTools.UpdateTooltip(lblCustomContentUsedInSupplierDocuments);

            // Same key-and-image pattern for the supplier orders label.
            this.lblCustomContentUsedInSupplierOrders.ToolTip = string.Format("{0}{1}{2}", "GeneralConfigurationCustomContentUsedInSupplierOrders", '|', "IMG:more.png");
            ResourceTools.UpdateTooltip(lblCustomContentUsedInSupplierOrders);

            // 
            // Actualizar texto do campo WorkingDateTimeZone no caso de PT, pois pode não ter o comportamento esperado e utilizador deve ser informado
            //
            if (txtCountryCode.Text.ToUpper() == CertificationTools.GetCountryCode(CertificationTools.eCertificationCountry.Portugal)) {
                lblWorkingDateTimeZoneAddHour.ToolTip = "CompanyWorkingDateTimeZoneAddHourPT";
            } else {
                lblWorkingDateTimeZoneAddHour.ToolTip = "CompanyWorkingDateTimeZoneAddHour";
            }
            // The key chosen above is only a resource name. UpdateLabelResource is called after it
            // is set, with this page's resource set.
            ResourceTools.UpdateLabelResource(Resource, lblWorkingDateTimeZoneAddHour);

            //
            // Actualizar texto do campo WarningTypeForLastDatabaseBackupDate com valores usados nos Businesss Rules
            //
            this.lblWarningTypeForLastDatabaseBackupDate.ToolTip = "GeneralConfigurationWarningTypeForLastDatabaseBackupDate|" + Global.GetBackupVerificationIntervalHours();
            // Countries without SAF-T get the NonPT key instead, with the same interval. This
            // matches the None option added to this list only for those countries.
            if (!CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry))
            {
                this.lblWarningTypeForLastDatabaseBackupDate.ToolTip = "GeneralConfigurationWarningTypeForLastDatabaseBackupDateNonPT|" + Global.GetBackupVerificationIntervalHours();
            }
            // UpdateTooltip is called once, after the final key has been chosen, so only one of
            // the two strings is ever processed.
            ResourceTools.UpdateTooltip(lblWarningTypeForLastDatabaseBackupDate);

            //
            // Registar javascript para escape segundo preferencias da página
            //
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #endregion

    }
}
