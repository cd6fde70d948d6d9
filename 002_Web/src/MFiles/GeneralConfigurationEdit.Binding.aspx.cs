/*
 * Fills the general configuration edit form from the stored settings object and, in SaaS mode,
 * also from the current company's record. BindForm first looks up every related row it needs by
 * ID: currencies, articles, payment conditions and the company's country. It then copies each
 * setting into its text box, check box or dropdown. Several change handlers are called directly
 * while binding, so that controls which depend on a setting match the value just loaded. It reads
 * the page's generalConfiguration, CompanyDatabase, Database and CurrentSession, and writes only
 * to page controls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Linq;
using System.Drawing.Design;
using System.Transactions;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using DevExpress.Web;
using Newtonsoft.Json.Bson;
using Web.BusinessFunctions;
using DorneTia;
using ValleBex;
using Page = System.Web.UI.Page;

namespace Web.MFiles
{
    public partial class GeneralConfigurationEdit : WebUIBasePage
    {
        #region Form Methods

        /// <summary>
        /// Expects generalConfiguration to be loaded and CompanyDatabase to be ready before it
        /// runs. In SaaS mode it also expects CurrentSession.Company to identify a row in
        /// Database.Companies. Related rows are resolved before any control is set, so a failed
        /// lookup stops binding before the form is partly filled.
        /// </summary>
        private void BindForm()
        {
            // In SaaS mode the company identity fields are bound below, so focus goes to the first
            // of them. Otherwise focus goes to the local currency dropdown.
            if (Global.ApplicationWorkingModel == eApplicationWorkingModel.SaaS)
            {
                this.txtComercialDesignation.Focus();
            }
            else
            {
                this.ddlLocalCurrency.Focus();
            }

            // All currency lookups go through this BFCurrency instance, which is built on the
            // company database. It is used only in this method.
            BusinessFunctions.BFCurrency bfCurrency = new BusinessFunctions.BFCurrency(this.CompanyDatabase);
            
            // Local and triangulation currencies are looked up without an ID check. localCurrency
            // is used later both to select its dropdown entry and to supply DocumentDecimals for
            // formatting the POS payment values.
            Currency localCurrency = bfCurrency.GetCurrencyInfo(this.generalConfiguration.LocalCurrencyID);
            Currency triangulationCurrency = bfCurrency.GetCurrencyInfo(this.generalConfiguration.TriangulationCurrencyID);
            // Totals currencies, the descriptive article, payment conditions and the POS tip
            // article all follow one rule: an ID of zero or less means "not set". The variable
            // then stays null, and the matching control is left as it is further down.
            Currency totals1Currency = null;
            if (this.generalConfiguration.Totals1CurrencyID > 0)
            {
                totals1Currency = bfCurrency.GetCurrencyInfo((int)this.generalConfiguration.Totals1CurrencyID);
            }
            Currency totals2Currency = null;
            if (this.generalConfiguration.Totals2CurrencyID > 0)
            {
                totals2Currency = bfCurrency.GetCurrencyInfo((int)this.generalConfiguration.Totals2CurrencyID);
            }
            Article descriptiveArticle = null;
            if (this.generalConfiguration.DescriptiveArticleID > 0)
            {
                // First throws when no row matches. A stored ID above zero must therefore point to
                // an existing article, or binding stops here.
                descriptiveArticle = this.CompanyDatabase.Articles.Where(a => a.ID == this.generalConfiguration.DescriptiveArticleID).First();
            }
            PaymentCondition customerPaymentCondition = null;
            if (this.generalConfiguration.CustomerPaymentConditionID > 0)
            {
                customerPaymentCondition = this.CompanyDatabase.PaymentConditions.Where(pc => pc.ID == this.generalConfiguration.CustomerPaymentConditionID).First();
            }
            PaymentCondition supplierPaymentCondition = null;
            if (this.generalConfiguration.SupplierPaymentConditionID > 0)
            {
                supplierPaymentCondition = this.CompanyDatabase.PaymentConditions.Where(pc => pc.ID == this.generalConfiguration.SupplierPaymentConditionID).First();
            }
            Article posTipExportArticle = null;
            if (this.generalConfiguration.POSTipExportArticleID > 0)
            {
                posTipExportArticle = this.CompanyDatabase.Articles.Where(a => a.ID == this.generalConfiguration.POSTipExportArticleID).First();
            }


            if (Global.ApplicationWorkingModel == eApplicationWorkingModel.SaaS)
            {
                // The company's identity fields come from Database, not CompanyDatabase, and are
                // matched by the session's company ID. First throws if that ID has no row.
                var currentCompany = this.Database.Companies.Where(c => c.ID == this.CurrentSession.Company.ID).First();

                this.txtComercialDesignation.Text = currentCompany.ComercialDesignation;
                this.txtRegisterDesignation.Text = currentCompany.RegisterDesignation;
                this.txtComercialRegistration.Text = currentCompany.ComercialRegistration;
                this.txtTaxPayerID.Text = currentCompany.TaxPayerID;
                this.txtYear.Text = currentCompany.Year.ToString();
                this.txtAddress.Text = currentCompany.Address;
                this.txtLocation.Text = currentCompany.Location;
                this.txtCVAddressCode.Text = currentCompany.CVAddressCode;
                this.txtZipCode.Text = currentCompany.ZipCode;
                this.txtWorkingDateTimeZoneAddHour.Text = currentCompany.WorkingDateTimeZoneAddHour.ToString();
                this.txtPhone.Text = currentCompany.Phone;
                this.txtMobilePhone.Text = currentCompany.MobilePhone;
                this.txtFax.Text = currentCompany.Fax;
                this.txtEmail.Text = currentCompany.Email;
                this.txtWebPage.Text = currentCompany.WebPage;


                // Enum-backed settings are cast to int before being passed to
                // SetSafeDropdownValue, which receives the dropdown by ref.
                Global.SetSafeDropdownValue(ref ddlSAFTLocation, ((int)currentCompany.SAFTLocation));
                // An empty or null tax entity is shown as the resource string
                // "ExportSAFTTaxEntity" rather than as a blank field.
                this.txtSAFTaxEntity.Text = (String.IsNullOrEmpty(currentCompany.SAFTaxEntity) ? Resource.GetString("ExportSAFTTaxEntity") : currentCompany.SAFTaxEntity);
                // IBAN and SWIFT are turned into an empty string when they are null or empty, so
                // the text box never receives null.
                this.txtIBAN.Text = (String.IsNullOrEmpty(currentCompany.IBAN) ? "" : currentCompany.IBAN);
                this.txtSWIFT.Text = (String.IsNullOrEmpty(currentCompany.SWIFT) ? "" : currentCompany.SWIFT);
                Global.SetSafeDropdownValue(ref ddlSEPAFileFormat, ((int)currentCompany.SEPAFileFormat));

                // The country code is filled only when the company has a CountryID above zero.
                // Otherwise txtCountryCode keeps whatever text it already had.
                Country company_country = null;
                if (currentCompany.CountryID > 0)
                {
                    company_country = this.CompanyDatabase.Countries.Where(c => c.ID == currentCompany.CountryID).First();
                }
                if (company_country != null)
                {
                    this.txtCountryCode.Text = company_country.Code;
                }
            }

            // Currency dropdowns are selected by the ID of the fetched Currency row, turned into a
            // string. The totals dropdowns are skipped when their currency was not set.
            Global.SetSafeDropdownValue(ref ddlLocalCurrency, localCurrency.ID.ToString());
            Global.SetSafeDropdownValue(ref ddlTriangulationCurrency, triangulationCurrency.ID.ToString());
            if (totals1Currency != null)
            {
                Global.SetSafeDropdownValue(ref ddlTotals1Currency, totals1Currency.ID.ToString());
            }
            if (totals2Currency != null)
            {
                Global.SetSafeDropdownValue(ref ddlTotals2Currency, totals2Currency.ID.ToString());
            }
            this.ddlDecimalDigitsOnCalculations.SelectedValue = this.generalConfiguration.DecimalDigitsOnCalculations.ToString();
            this.cbUseEANCodes.Checked = this.generalConfiguration.UseEANCodes;
            this.ddlInventoryListOrder.SelectedValue = this.generalConfiguration.InventoryListOrder.ToString();
            Global.SetSafeDropdownValue(ref ddlInventoryEditMode, ((int)this.generalConfiguration.InventoryEditMode));
            this.txtMaximumArticleDiscountLevel.Text = this.generalConfiguration.MaximumArticleDiscountLevel.ToString();
            if (descriptiveArticle != null)
            {
                this.txtDescriptiveArticleCode.Text = descriptiveArticle.ArticleCode;
                this.lblDescriptiveArticleDesignation.Text = descriptiveArticle.Designation;
            }
            this.ddlDigitsOfDimensionAttributes.SelectedValue = this.generalConfiguration.DigitsOfDimensionAttributes.ToString();
            Global.SetSafeDropdownValue(ref ddlOutdatedBatchWarningLevel, ((int)this.generalConfiguration.OutdatedBatchWarningLevel));
            // A null MaximumSubFamilyLevel falls back to 2. For example, null selects "2", while a
            // stored 3 selects "3".
            this.ddlMaximumSubFamilyLevel.SelectedValue = ((int)(this.generalConfiguration.MaximumSubFamilyLevel ?? 2)).ToString();


            Global.SetSafeDropdownValue(ref ddlVisibleSalePrices, ((int)this.generalConfiguration.VisibleSalePrices));

            // These three refresh calls run before the SelectedValue assignments for the
            // composition and price type dropdowns below. Any change they make to those lists
            // happens before the stored values are selected.
            this.RefreshCompositionPriceCostCalculationType();
            this.RefreshCompositionSalePriceType();
            this.RefreshPriceType();

            this.ddlSalePriceCalculationRule.SelectedValue = this.generalConfiguration.SalePriceCalculationRule.ToString();
            this.ddlAverageCostPriceCalculationRule.SelectedValue = this.generalConfiguration.AverageCostPriceCalculationRule.ToString();
            this.ddlCompositionPriceCostCalculationType.SelectedValue = this.generalConfiguration.CompositionPriceCostCalculationType.ToString();

            this.ddlCompositionSalePriceType.SelectedValue = this.generalConfiguration.CompositionSalePriceType.ToString();
            // When the nullable CompositionUpdateProductPricesType has a value, that value is
            // used. Otherwise the older boolean is mapped to 1 for true and 0 for false. For
            // example, null with CompositionUpdateProductPrices true selects "1".
            this.ddlCompositionUpdateProductPricesType.SelectedValue = (generalConfiguration.CompositionUpdateProductPricesType.HasValue ? generalConfiguration.CompositionUpdateProductPricesType.GetValueOrDefault() : (byte)(this.generalConfiguration.CompositionUpdateProductPrices ? 1 : 0)).ToString();


            this.cbArticleUpdateSalesPricesWhenChangingCost.Checked = this.generalConfiguration.ArticleUpdateSalesPricesWhenChangingCost;
            this.cbSyncCurrencyArticlePrices.Checked = this.generalConfiguration.SyncCurrencyArticlePrices;
            Global.SetSafeDropdownValue(ref ddlTaxFeeRateChangeArticleUpdateType, ((int)this.generalConfiguration.TaxFeeRateChangeArticleUpdateType));
            this.cbTransactionatedWithNegativeStock.Checked = this.generalConfiguration.TransactionatedWithNegativeStock;
            this.cbAccountStock.Checked = this.generalConfiguration.AccountStock;
            this.ddlQuantityNumberOfDecimals.SelectedValue = this.generalConfiguration.QuantityNumberOfDecimals.ToString();

            this.ddlCompositionDefaultStockType.SelectedValue = this.generalConfiguration.CompositionDefaultStockType.ToString();

            this.cbWorksWithRetemptionAtSource.Checked = this.generalConfiguration.WorksWithRetemptionAtSource;
            // The handler is called with null sender and args right after the check box is set, so
            // the retention-at-source controls match the loaded flag. The percentage is then
            // written with the shared percentage format.
            this.cbWorksWithRetemptionAtSource_CheckedChanged(null, null);
            this.txtRetemptionAtSourcePercentage.Text = this.generalConfiguration.RetemptionAtSourcePercentage.ToString(Global.GetPercentageStringFormat());

            Global.SetSafeDropdownValue(ref ddlApplyDiscountOn, ((int)this.generalConfiguration.ApplyDiscountOn));
            Global.SetSafeDropdownValue(ref ddlDocumentTotalsRoundingType, ((int)this.generalConfiguration.DocumentTotalsRoundingType));
            Global.SetSafeDropdownValue(ref ddlRoundingModeOnDocumentsWithPricesWithTaxesExcluded, ((int)this.generalConfiguration.RoundingModeOnDocumentsWithPricesWithTaxesExcluded));
            Global.SetSafeDropdownValue(ref ddlRoundingModeOnDocumentsWithPricesWithTaxesIncluded, ((int)this.generalConfiguration.RoundingModeOnDocumentsWithPricesWithTaxesIncluded));

            this.cbUseHandlingShipCosts.Checked = this.generalConfiguration.UseHandlingShipCosts;
            this.cbUseTaxIncludedHandlingShipCosts.Checked = this.generalConfiguration.UseTaxIncludedHandlingShipCosts;
            this.cbHandlingShipCostsAffectCostPrices.Checked = this.generalConfiguration.HandlingShipCostsAffectCostPrices;

            this.ddlPriceType.SelectedValue = this.generalConfiguration.PriceType.ToString();

            this.cbWarnOnMinimumStock.Checked = this.generalConfiguration.WarnOnMinimumStock;
            this.cbAskTareQuantity.Checked = this.generalConfiguration.AskTareQuantity;
            Global.SetSafeDropdownValue(ref ddlImportingPromotionsProcedure, (int?)this.generalConfiguration.ImportingPromotionsProcedure);
            Global.SetSafeDropdownValue(ref ddlImportingTaxFeesProcedure, ((int)this.generalConfiguration.ImportingTaxFees));
            this.cbRequiresTaxExemptionReason.Checked = this.generalConfiguration.RequiresTaxExemptionReason;
            this.cbPrintInformationAboutDocumentSecondPrint.Checked = this.generalConfiguration.PrintInformationAboutDocumentSecondPrint;
            // Runs the rounding-type handler after all rounding dropdowns and the document print
            // options are set, so the dependent controls match the loaded rounding type.
            this.ddlDocumentTotalsRoundingType_SelectedIndexChanged(null, null);

            this.cbAutomaticCustomerBlocking.Checked = this.generalConfiguration.AutomaticCustomerBlocking;
            this.cbAutomaticCustomerUnblock.Checked = this.generalConfiguration.AutomaticCustomerUnblock;
            this.cbAllowUsingBlockedEntities.Checked = this.generalConfiguration.AllowUsingBlockedEntities;

            this.txtCustomerLimitPercentage.Text = this.generalConfiguration.CustomerLimitPercentage.ToString(Global.GetPercentageStringFormat());
            if (customerPaymentCondition != null)
            {
                this.txtCustomerPaymentConditionCode.Text = customerPaymentCondition.PaymentConditionCode;
            }

            this.txtSupplierLimitPercentage.Text = this.generalConfiguration.SupplierLimitPercentage.ToString(Global.GetPercentageStringFormat());
            if (supplierPaymentCondition != null)
            {
                this.txtSupplierPaymentConditionCode.Text = supplierPaymentCondition.PaymentConditionCode;
            }

            this.txtBalanceAntiquity0.Text = this.generalConfiguration.BalanceAntiquity0.ToString();
            this.txtBalanceAntiquity1.Text = this.generalConfiguration.BalanceAntiquity1.ToString();
            this.txtBalanceAntiquity2.Text = this.generalConfiguration.BalanceAntiquity2.ToString();
            this.txtBalanceAntiquity3.Text = this.generalConfiguration.BalanceAntiquity3.ToString();
            this.txtBalanceAntiquity4.Text = this.generalConfiguration.BalanceAntiquity4.ToString();

            this.txtMaximumEntityDiscountLevel.Text = this.generalConfiguration.MaximumEntityDiscountLevel.ToString();
            this.cbEntityMustHaveTaxPayerID.Checked = this.generalConfiguration.EntityMustHaveTaxPayerID;
            this.cbValidateTaxPayerID.Checked = this.generalConfiguration.ValidateTaxPayerID;
            Global.SetSafeDropdownValue(ref ddlEmailDocumentsToEntityContentType, ((int)this.generalConfiguration.EmailDocumentsToEntityContentType));
            Global.SetSafeDropdownValue(ref ddlEntityIdentificationLegalLimitationsWarningLevel, ((int)this.generalConfiguration.EntityIdentificationLegalLimitationsWarningLevel));
            this.cbAllowRegularDocumentsForEntitiesWithElectronicAgreement.Checked = this.generalConfiguration.AllowRegularDocumentsForEntitiesWithElectronicAgreement;
            Global.SetSafeDropdownValue(ref ddlEntityWarnDueDocuments, ((int)this.generalConfiguration.EntityWarnDueDocuments));

            this.cbApplyGDPR.Checked = this.generalConfiguration.ApplyGDPR;
            this.txtGDPRDaysValidityConsent.Text = this.generalConfiguration.GDPRDaysValidityConsent.ToString();
            // The GDPR handler runs after both the flag and the consent days are bound, so its
            // logic sees the final values.
            this.cbApplyGDPR_CheckedChanged(null, null);

            Global.SetSafeDropdownValue(ref ddlEndOfDayType, ((int)this.generalConfiguration.EndOfDayType));
            // The end-of-day type handler runs before the report type is selected, and the report
            // type handler runs right after it. Each handler works on the state of its own
            // dropdown at the moment it is called.
            this.ddlEndOfDayType_SelectedIndexChanged(null, null);
            Global.SetSafeDropdownValue(ref ddlEndOfDayReportType, ((int)this.generalConfiguration.EndOfDayReportType));
            this.ddlEndOfDayReportType_SelectedIndexChanged(null, null);
            this.cbEndOfDayPrintIndividualReports.Checked = this.generalConfiguration.EndOfDayPrintIndividualReports;

            // Only for certification countries with SAF-T, a stored value that is above zero but
            // below the country minimum is raised to that minimum for display. For example, with a
            // minimum of 120, a stored 24 shows "120", a stored 150 shows "150" and a stored 0
            // shows "0". Values of zero or less are never raised.
            if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry))
            {
                short minimumMonthsToKeepDocuments = CertificationTools.GetMinimumMonthsToKeepDocuments(CurrentSession.CompanyCertificationCountry);
                if (this.generalConfiguration.MonthsToKeepDocuments > 0 && this.generalConfiguration.MonthsToKeepDocuments < minimumMonthsToKeepDocuments)
                {
                    this.txtMonthsToKeepDocuments.Text = minimumMonthsToKeepDocuments.ToString();
                }
                else
                {
                    this.txtMonthsToKeepDocuments.Text = this.generalConfiguration.MonthsToKeepDocuments.ToString();
                }
            }
            else
            {
                this.txtMonthsToKeepDocuments.Text = this.generalConfiguration.MonthsToKeepDocuments.ToString();
            }
            this.txtMonthsToKeepEmailLog.Text = this.generalConfiguration.MonthsToKeepEmailLog.ToString();
            Global.SetSafeDropdownValue(ref ddlEndOfDayRemoveOpenDocuments, ((int)this.generalConfiguration.EndOfDayRemoveOpenDocuments));

            this.cbPOScanLeaveDocumentsOpen.Checked = this.generalConfiguration.POSCanLeaveDocumentsOpen;
            // The seven POS quick-payment values are formatted with the local currency's
            // DocumentDecimals. For example, with 2 decimals the value 5 is formatted using the
            // pattern that GetValueStringFormat(2) returns.
            this.txtPOSPaymentValue1.Text = this.generalConfiguration.POSPaymentValue1.ToString(Global.GetValueStringFormat(localCurrency.DocumentDecimals));
            this.txtPOSPaymentValue2.Text = this.generalConfiguration.POSPaymentValue2.ToString(Global.GetValueStringFormat(localCurrency.DocumentDecimals));
            this.txtPOSPaymentValue3.Text = this.generalConfiguration.POSPaymentValue3.ToString(Global.GetValueStringFormat(localCurrency.DocumentDecimals));
            this.txtPOSPaymentValue4.Text = this.generalConfiguration.POSPaymentValue4.ToString(Global.GetValueStringFormat(localCurrency.DocumentDecimals));
            this.txtPOSPaymentValue5.Text = this.generalConfiguration.POSPaymentValue5.ToString(Global.GetValueStringFormat(localCurrency.DocumentDecimals));
            this.txtPOSPaymentValue6.Text = this.generalConfiguration.POSPaymentValue6.ToString(Global.GetValueStringFormat(localCurrency.DocumentDecimals));
            this.txtPOSPaymentValue7.Text = this.generalConfiguration.POSPaymentValue7.ToString(Global.GetValueStringFormat(localCurrency.DocumentDecimals));
            Global.SetSafeDropdownValue(ref ddlDefaultPaymentTypeID, this.generalConfiguration.DefaultPaymentTypeID);
            this.cbPOSReportTotalsByDayGlobalYearSalesTotal.Checked = this.generalConfiguration.POSReportTotalsByDayGlobalYearSalesTotal;
            this.cbPOSReportsDefaultOnlySAFTDocuments.Checked = this.generalConfiguration.POSReportsDefaultOnlySAFTDocuments;
            Global.SetSafeDropdownValue(ref ddlReportPrintArticleMenuContent, ((int)this.generalConfiguration.ReportPrintArticleMenuContent));
            this.cbPOSAskForDiscountBeforeBill.Checked = this.generalConfiguration.POSAskForDiscountBeforeBill;
            this.cbRequiresPOSRequestCancelReason.Checked = this.generalConfiguration.RequiresPOSRequestCancelReason;
            this.cbRequiresPOSDocumentCancelReason.Checked = this.generalConfiguration.RequiresPOSDocumentCancelReason;
            this.txtPOSDaysToReturnOfGoods.Text = this.generalConfiguration.POSDaysToReturnOfGoods.ToString();

            this.cbRetailCanLeaveDocumentsOpen.Checked = this.generalConfiguration.RetailCanLeaveDocumentsOpen;
            this.ddlCustomerOrderWarningType.SelectedValue = this.generalConfiguration.CustomerOrderWarningType.ToString();
            this.cbShowOnlyAuthorizedCustomerOrdersOnDocuments.Checked = this.generalConfiguration.ShowOnlyAuthorizedCustomerOrdersOnDocuments;
            this.cbRequiresRetailDocumentCancelReason.Checked = this.generalConfiguration.RequiresRetailDocumentCancelReason;
            this.cbRetailCanUseValueDiscount.Checked = this.generalConfiguration.RetailCanUseValueDiscount;
            this.cbRequiresOriginalDocumentToReturnOfGoods.Checked = this.generalConfiguration.RequiresOriginalDocumentToReturnOfGoods;

            this.ddlSupplierOrderWarningType.SelectedValue = this.generalConfiguration.SupplierOrderWarningType.ToString();
            this.cbUseSupplierArticleCodes.Checked = this.generalConfiguration.UseSupplierArticleCodes;
            // The warning box is checked only when the flag is on and the percentage is not zero.
            // For example, a true flag with a percentage of 0 shows as unchecked, while the
            // percentage text is still shown.
            this.cbWarnChangeOnCostPrice.Checked = this.generalConfiguration.WarnChangeOnCostPrice && this.generalConfiguration.WarnChangeOnCostPricePercentage != 0;
            this.txtWarnChangeOnCostPricePercentage.Text = this.generalConfiguration.WarnChangeOnCostPricePercentage.ToString(Global.GetPercentageStringFormat());
            this.cbShowOnlyAuthorizedSupplierOrdersOnDocuments.Checked = this.generalConfiguration.ShowOnlyAuthorizedSupplierOrdersOnDocuments;

            this.cbTradeAgreementWarnUserForCurrentAgreements.Checked = this.generalConfiguration.TradeAgreementWarnUserForCurrentAgreements;
            Global.SetSafeDropdownValue(ref ddlTradeAgreementWarnUserForPastAgreements, ((int)this.generalConfiguration.TradeAgreementWarnUserForPastAgreements));
            this.cbTradeAgreementLogVisualizationByUser.Checked = this.generalConfiguration.TradeAgreementLogVisualizationByUser;

            Global.SetSafeDropdownValue(ref ddlSupplierDocumentsDefaultSerialNumbersEditMode, ((int)this.generalConfiguration.SupplierDocumentsDefaultSerialNumbersEditMode));
            this.cbOnlySendCustomerOrdersByEmailIfAuthorized.Checked = this.generalConfiguration.OnlySendCustomerOrdersByEmailIfAuthorized;
            this.cbOnlySendSupplierOrdersByEmailIfAuthorized.Checked = this.generalConfiguration.OnlySendSupplierOrdersByEmailIfAuthorized;
            this.cbInternalRequisitionAutomaticContinuousEditing.Checked = this.generalConfiguration.InternalRequisitionAutomaticContinuousEditing;
            this.cbInternalRequisitionContinuousEditingOnlyPurchaseArticles.Checked = this.generalConfiguration.InternalRequisitionContinuousEditingOnlyPurchaseArticles;
            this.cbConvertRequisitionsOnlyIfAuthorized.Checked = this.generalConfiguration.ConvertRequisitionsOnlyIfAuthorized;

            this.cbAdjustQuantitiesBasedOnDoses.Checked = this.generalConfiguration.AdjustQuantitiesBasedOnDoses;

            Global.SetSafeDropdownValue(ref ddlQuantityInStockWarehouse, ((int)this.generalConfiguration.QuantityInStockWarehouse));

            this.cbEmailPreview.Checked = this.generalConfiguration.EmailPreview;
            this.txtEmailSMTPServer.Text = this.generalConfiguration.EmailSMTPServer;
            this.txtEmailFromAddress.Text = this.generalConfiguration.EmailFromAddress;
            this.txtEmailCCAddress.Text = this.generalConfiguration.EmailCCAddress;
            this.txtEmailBCCAddress.Text = this.generalConfiguration.EmailBCCAddress;
            this.txtEmailServerTimeout.Text = this.generalConfiguration.EmailServerTimeout.ToString();
            this.txtEmailSMTPServerPort.Text = this.generalConfiguration.EmailSMTPServerPort.ToString();
            this.ddlEmailMessageType.SelectedValue = this.generalConfiguration.EmailMessageType.ToString();
            this.cbEmailSMTPEnableSSL.Checked = this.generalConfiguration.EmailSMTPEnableSSL;
            this.cbEmailSMTPRequiresAuthentication.Checked = this.generalConfiguration.EmailSMTPRequiresAuthentication;
            this.txtEmailSMTPAuthenticationUserName.Text = this.generalConfiguration.EmailSMTPAuthenticationUserName;
            this.txtEmailSMTPAuthenticationPassword.Text = this.generalConfiguration.EmailSMTPAuthenticationPassword;
            this.txtTextsSendDocumentEmailSubject.Text = this.generalConfiguration.SendDocumentEmailSubject;
            this.txtTextsSendDocumentEmailBody.Text = this.generalConfiguration.SendDocumentEmailBody;
            this.txtTextsLetterLiquidateDocumentsSubject.Text = this.generalConfiguration.LetterLiquidateDocumentsSubject;
            this.txtTextsLetterLiquidateDocumentsBody.Text = this.generalConfiguration.LetterLiquidateDocumentsBody;
            this.txtTextsLetterDocumentsNotLiquidatedSubject.Text = this.generalConfiguration.LetterDocumentsNotLiquidatedSubject;
            this.txtTextsLetterDocumentsNotLiquidatedBody.Text = this.generalConfiguration.LetterDocumentsNotLiquidatedBody;
            this.txtTextsLetterGenericForCustomersSubject.Text = this.generalConfiguration.LetterGenericForCustomersSubject;
            this.txtTextsLetterGenericForCustomersBody.Text = this.generalConfiguration.LetterGenericForCustomersBody;
            this.txtTextsLetterGenericForSuppliersSubject.Text = this.generalConfiguration.LetterGenericForSuppliersSubject;
            this.txtTextsLetterGenericForSuppliersBody.Text = this.generalConfiguration.LetterGenericForSuppliersBody;

            this.cbTableNumbersSharedInAllServiceZones.Checked = this.generalConfiguration.TableNumbersSharedInAllServiceZones;
            Global.SetSafeDropdownValue(ref ddlPMSInterface, this.generalConfiguration.PMSInterfaceID);
            Global.SetSafeDropdownValue(ref ddlNewRequestState, this.generalConfiguration.NewRequestStateID);
            Global.SetSafeDropdownValue(ref ddlAfterPaymentState, this.generalConfiguration.AfterPaymentStateID);
            // The shared-table-numbers handler runs after the PMS interface and request state
            // dropdowns are set. Whatever it changes on those controls therefore acts on the
            // loaded selections.
            this.cbTableNumbersSharedInAllServiceZones_CheckedChanged(null, null);

            Global.SetSafeDropdownValue(ref ddlUndefinedTerminalConfigurationAccess, (int?)this.generalConfiguration.UndefinedTerminalConfigurationAccess);

            // The stored number of days is clamped to the range 1 to 99 for display. For example,
            // 0 shows "1", 150 shows "99" and 30 shows "30".
            this.txtDaysToKeepTemporaryFiles.Text = Math.Max(1, Math.Min(this.generalConfiguration.DaysToKeepTemporaryFiles, 99)).ToString();

            // Dashboards are walked in SortOrder and matched to numbered control sets by position.
            // The first dashboard fills the controls ending in 1, the second those ending in 2,
            // and so on.
            int i = 1;
            foreach (Dashboard dashboard in this.CompanyDatabase.Dashboards.OrderBy(db => db.SortOrder))
            {
                Label lblDashboardChartType = (Label)FindControl("lblDashboardChartType" + i.ToString());
                Label lblDashboardChartName = (Label)FindControl("lblDashboardChartName" + i.ToString());
                CheckBox cbDashboardIsActive = (CheckBox)FindControl("cbDashboardIsActive" + i.ToString());
                TextBox txtDashboardRefreshIntervalInMinutes = (TextBox)FindControl("txtDashboardRefreshIntervalInMinutes" + i.ToString());
                // Only the chart-type label is tested for absence. When the label for index i does
                // not exist, the loop stops, and dashboards beyond the last numbered control set
                // are not shown.
                if (lblDashboardChartType == null)
                {
                    break;
                }
                lblDashboardChartType.Text = dashboard.ChartType.ToString();
                // The visible chart name is a resource looked up by "DashboardChartType" followed
                // by the chart type's text. The label above shows that raw type text.
                lblDashboardChartName.Text = Resource.GetString("DashboardChartType" + dashboard.ChartType.ToString());
                cbDashboardIsActive.Checked = dashboard.IsActive;
                txtDashboardRefreshIntervalInMinutes.Text = dashboard.RefreshIntervalInMinutes.ToString();
                i++;
            }

            Global.SetSafeDropdownValue(ref ddlWarningTypeForTAComercialEmailToReportWarningsNotWorking, ((int)this.generalConfiguration.WarningTypeForTAComercialEmailToReportWarningsNotWorking));
            Global.SetSafeDropdownValue(ref ddlWarningTypeForTAAutomaticCommunicationStopped, ((int)this.generalConfiguration.WarningTypeForTAAutomaticCommunicationStopped));
            Global.SetSafeDropdownValue(ref ddlWarningTypeForSettlementsToProcess, ((int)this.generalConfiguration.WarningTypeForSettlementsToProcess));
            Global.SetSafeDropdownValue(ref ddlWarningTypeForSAFTFileToSend, ((int)this.generalConfiguration.WarningTypeForSAFTFileToSend));
            Global.SetSafeDropdownValue(ref ddlWarningTypeForWorkingDateDifferentFromSystemDate, ((int)this.generalConfiguration.WarningTypeForWorkingDateDifferentFromSystemDate));
            Global.SetSafeDropdownValue(ref ddlWarningTypeForLastDatabaseBackupDate, ((int)this.generalConfiguration.WarningTypeForLastDatabaseBackupDate));
            Global.SetSafeDropdownValue(ref ddlWarningTypeForCapeVerdeCheckContingencyRequiringReason, ((int)this.generalConfiguration.WarningTypeForCapeVerdeCheckContingencyRequiringReason));
            
            // Each of the four custom content fields falls back to the company resource
            // "GeneralConfigurationCustomContentDefaultTitle" when its stored text is null or
            // empty. Stored text is shown as it is.
            if (!String.IsNullOrEmpty(this.generalConfiguration.CustomContentUsedInCustomerDocuments))
            {
                this.txtCustomContentUsedInCustomerDocuments.Text = this.generalConfiguration.CustomContentUsedInCustomerDocuments;
            }
            else
            {
                this.txtCustomContentUsedInCustomerDocuments.Text = this.CompanyResource.GetString("GeneralConfigurationCustomContentDefaultTitle");
            }
            if (!String.IsNullOrEmpty(this.generalConfiguration.CustomContentUsedInCustomerOrders))
            {
                this.txtCustomContentUsedInCustomerOrders.Text = this.generalConfiguration.CustomContentUsedInCustomerOrders;
            }
            else
            {
                this.txtCustomContentUsedInCustomerOrders.Text = this.CompanyResource.GetString("GeneralConfigurationCustomContentDefaultTitle");
            }
            if (!String.IsNullOrEmpty(this.generalConfiguration.CustomContentUsedInSupplierDocuments))
            {
                this.txtCustomContentUsedInSupplierDocuments.Text = this.generalConfiguration.CustomContentUsedInSupplierDocuments;
            }
            else
            {
                this.txtCustomContentUsedInSupplierDocuments.Text = this.CompanyResource.GetString("GeneralConfigurationCustomContentDefaultTitle");
            }
            if (!String.IsNullOrEmpty(this.generalConfiguration.CustomContentUsedInSupplierOrders))
            {
                this.txtCustomContentUsedInSupplierOrders.Text = this.generalConfiguration.CustomContentUsedInSupplierOrders;
            }
            else
            {
                this.txtCustomContentUsedInSupplierOrders.Text = this.CompanyResource.GetString("GeneralConfigurationCustomContentDefaultTitle");
            }
            this.txtPOSTipDesignationText.Text = this.generalConfiguration.POSTipDesignationText.ToString();
            // The POS tip article's code and designation are shown only when a tip export article
            // ID above zero was stored and its row was found above.
            if (posTipExportArticle != null)
            {
                this.txtPOSTipExportArticleCode.Text = posTipExportArticle.ArticleCode;
                this.lblPOSTipExportArticleDesignation.Text = posTipExportArticle.Designation;
            }
        }
        #endregion
    }
}
