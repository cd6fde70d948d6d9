/*
 * Validates the general-settings edit form and saves it to the company's configuration record. In
 * SaaS mode it also saves the company record in the main database. The method runs a chain of
 * checks; the first that fails marks its validator, shows a message, switches the MVMain/MVCompany
 * tabs to the faulty field and returns before anything is written. After that it logs GDPR
 * changes, copies every form value into the shared generalConfiguration field, submits, then saves
 * dashboards and session-held custom contents. It then reacts to an end-of-day type change, logs a
 * country change and marks notifications outdated. Last, it asks about retention at source or
 * closes or refreshes the window.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Web.BusinessFunctions;
using Web.LanriVik;
using Web.WebUserControls;

namespace Web.MFiles
{
    /// <summary>
    /// Configurações Gerais
    /// </summary>
    public partial class GeneralConfigurationEdit : WebUIBasePage
    {
        #region ConfirmForm

        /// <summary>
        /// Atualiza os dados das configurações gerais
        /// </summary>
        private void ConfirmForm(bool UpdateTaxPayerID)
        {
            // The configuration row is loaded before the try block, so if the table has no rows,
            // First throws to the caller instead of reaching the error panel at the end of this
            // method. The loaded entity is kept in the page field generalConfiguration, which
            // every later step reads and writes.
            generalConfiguration = CompanyDatabase.GeneralConfigurations.First();

            // Set to true only in SaaS mode, when the caller passes UpdateTaxPayerID and the typed
            // value differs from the stored one. At the end it decides between closing the window
            // and refreshing the main page, and it is stored in hfContent when the retention
            // question is shown.
            bool update_TaxPayerID = false;

            // Both values are copied before the form overwrites the entity. The retention
            // percentage is compared after saving to decide whether to ask the user, and the
            // end-of-day type is compared to decide whether working dates must be reset.
            float PreviousRetemptionAtSourcePercentage = generalConfiguration.RetemptionAtSourcePercentage;
            Byte PreviousEndOfDayType = generalConfiguration.EndOfDayType;

            // Validar os dados
            try
            {
                // Stays null outside SaaS mode, because only the SaaS branch resolves it. The
                // certification-country step further down then falls back to the session value,
                // and the SaaS-only company update relies on it being set.
                DorneTia.Country country = null;

                // Validar o TaxPayerID apenas para SaaS

                if (Global.ApplicationWorkingModel == eApplicationWorkingModel.SaaS)
                {
                    // Tirar os espaços em branco extra no início, fim e quando existem mais do que um seguidos

                    txtComercialDesignation.Text = txtComercialDesignation.Text.RemoveExtraSpaces();
                    // The cleaned strings are written back to the text boxes, so the same trimmed
                    // text is both validated and later copied into the company record.
                    txtRegisterDesignation.Text = txtRegisterDesignation.Text.RemoveExtraSpaces();
                    txtAddress.Text = txtAddress.Text.RemoveExtraSpaces();

                    // The address is required in SaaS mode. The check runs on the cleaned text,
                    // after extra spaces are removed.
                    if (!txtAddress.Text.HasContent())
                    {
                        // Every early return in this validation chain follows the same pattern:
                        // flag the validator, move focus or tabs to the offending field, and leave
                        // before the log entry or any database write. Tab 0 of MVMain with
                        // sub-view 0 of MVCompany holds the company identification fields.
                        rfvAddress.IsValid = false;
                        txtAddress.Focus();
                        MVMain.ActiveViewIndex = 0;
                        MVCompany.ActiveViewIndex = 0;
                        return;
                    }

                    // An empty code skips the lookup, so country stays null and the next check
                    // rejects the form. A code that GetCountryFromCode cannot resolve is treated
                    // the same way.
                    if (!String.IsNullOrEmpty(txtCountryCode.Text))
                    {
                        country = new BFCountry(CompanyDatabase).GetCountryFromCode(txtCountryCode.Text);
                    }

                    if (country == null)
                    {
                        cvCountryCode.IsValid = false;
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("CompanyInvalidCountryCode"));
                        MVMain.ActiveViewIndex = 0;
                        MVCompany.ActiveViewIndex = 0;
                        // The designation label is cleared so that the name of a previously
                        // resolved country is not left beside a code that failed.
                        lblCountryDesignation.Text = "";
                        return;
                    }

                    CertificationTools.eCertificationCountry certificationCountry;

                    // The certification country comes from the country the user just typed, not
                    // from the session. Changing the country on this form therefore changes which
                    // SAF-T rules apply in the checks below.
                    certificationCountry = CertificationTools.GetCertificationCountry(country.Code);

                    if (CertificationTools.HasSAFT(certificationCountry))
                    {
                        // Each SAF-T validator is set back to valid before its test, so a failure
                        // flagged on an earlier postback does not remain once the value is
                        // corrected. The three checks run in order (registration, zip code, tax
                        // payer ID), and only the first failure is reported.
                        rfvComercialRegistration.IsValid = true;
                        if (!CertificationTools.IsValidComercialRegistration(certificationCountry, txtComercialRegistration.Text))
                        {
                            rfvComercialRegistration.IsValid = false;
                            wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("CompanyInvalidCompanyRegistrationForSAFT"));
                            MVMain.ActiveViewIndex = 0;
                            MVCompany.ActiveViewIndex = 0;
                            return;
                        }

                        cvZipCode.IsValid = true;
                        if (!CertificationTools.IsValidZipCode(certificationCountry, txtZipCode.Text))
                        {
                            cvZipCode.IsValid = false;
                            wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("CompanyInvalidZipCodeForSAFT"));
                            MVMain.ActiveViewIndex = 0;
                            MVCompany.ActiveViewIndex = 0;
                            return;
                        }

                        cvTaxPayerID.IsValid = true;
                        // The same certification country is passed for both country arguments of
                        // IsValidTaxPayerID.
                        if (!CertificationTools.IsValidTaxPayerID(certificationCountry, certificationCountry, txtTaxPayerID.Text))
                        {
                            cvTaxPayerID.IsValid = false;
                            wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("CompanyInvalidTaxPayerIDForSAFT"));
                            MVMain.ActiveViewIndex = 0;
                            MVCompany.ActiveViewIndex = 0;
                            return;
                        }
                    }

                    // Cape Verde only: phone, mobile and fax are reduced to digits and written
                    // back, so the saved values are digits only. For example, "+238 (2) 61-00"
                    // becomes "238261" followed by the remaining digits.
                    if (certificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
                    {
                        txtPhone.Text = txtPhone.Text.KeepOnlyNumbers();
                        txtMobilePhone.Text = txtMobilePhone.Text.KeepOnlyNumbers();
                        txtFax.Text = txtFax.Text.KeepOnlyNumbers();

                        // At least one of the five contact fields must have content once the phone
                        // numbers are stripped. A phone field that held only symbols now counts as
                        // empty. On failure the user is sent to sub-view 1 of MVCompany with focus
                        // on the phone box.
                        if (!txtPhone.Text.HasContent() && !txtMobilePhone.Text.HasContent() && !txtFax.Text.HasContent() && !txtEmail.Text.HasContent() && !txtWebPage.Text.HasContent())
                        {
                            wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("CompanyMustHaveAtLeastOneContactInfo"));
                            txtPhone.Focus();
                            MVMain.ActiveViewIndex = 0;
                            MVCompany.ActiveViewIndex = 1;
                            return;
                        }

                    }

                    // IBAN and SWIFT are required only when the license includes the SEPA export
                    // option and the chosen file format is XML. Without that option, or with
                    // another format, empty bank fields are accepted.
                    if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ExportSEPA) && Convert.ToByte(ddlSEPAFileFormat.SelectedValue) == (Byte)eSEPAFileFormat.XML)
                    {
                        if (String.IsNullOrEmpty(txtIBAN.Text) || String.IsNullOrEmpty(txtSWIFT.Text))
                        {
                            wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("CompanyRequiresIBANAndSWIFTWhenFormatIsXML"));
                            MVMain.ActiveViewIndex = 0;
                            MVCompany.ActiveViewIndex = 3;
                            // Both fields share one message, so focus goes to the first empty one:
                            // IBAN if it is missing, otherwise SWIFT.
                            if (String.IsNullOrEmpty(txtIBAN.Text))
                            {
                                txtIBAN.Focus();
                            }
                            else if (String.IsNullOrEmpty(txtSWIFT.Text))
                            {
                                txtSWIFT.Focus();
                            }
                            return;
                        }
                    }
                }

                // Null means no descriptive article is configured. An empty code box leaves it
                // null, and the configuration then stores null.
                int? DescriptiveArticleID = null;

                if (txtDescriptiveArticleCode.Text.Length > 0)
                {
                    // The typed code is upper-cased before comparing, so "abc" matches an article
                    // stored as "ABC". Only articles of the Regular type qualify. Any and First
                    // each send a query to the database.
                    var article = CompanyDatabase.Articles.Where(a => a.ArticleCode == txtDescriptiveArticleCode.Text.ToUpper() && a.ArticleType == (byte)eArticleType.Regular);
                    if (article.Any())
                    {
                        DescriptiveArticleID = article.First().ID;
                    }
                    else
                    {
                        cvDescriptiveArticleCode.IsValid = false;
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("GeneralConfigurationInvalidDescriptiveArticleCode"));
                        // Tab 2 of MVMain holds the article settings. The designation label is
                        // cleared for the same reason as the country label above.
                        MVMain.ActiveViewIndex = 2;
                        lblDescriptiveArticleDesignation.Text = "";
                        return;
                    }
                }

                int? PreviousDescriptiveArticleID = generalConfiguration.DescriptiveArticleID;
                // The usage check runs only when a new or different article is chosen. If the
                // stored ID is 5 and the user keeps 5, no check is done. If they switch to 7,
                // document lines are searched for article 7 used as a non-descriptive line, and
                // any match rejects the change.
                if (DescriptiveArticleID.HasValue && (!PreviousDescriptiveArticleID.HasValue || DescriptiveArticleID != PreviousDescriptiveArticleID))
                {
                    if (CompanyDatabase.DocumentDetails.Where(dd => dd.ArticleID == DescriptiveArticleID && dd.IsDescriptive == false).Select(dd => dd.ArticleID).Any())
                    {
                        cvDescriptiveArticleCode.IsValid = false;
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("GeneralConfigurationInvalidDescriptiveArticleUsedAsNonDescriptive"));
                        MVMain.ActiveViewIndex = 2;
                        return;
                    }
                }
                // Resolved the same way as the descriptive article: the code is upper-cased and
                // only Regular articles are accepted. No document-usage check is made for this
                // article.
                int? PosTipExportDescriptiveArticleID = null;
                if (txtPOSTipExportArticleCode.Text.Length > 0)
                {
                    var article = CompanyDatabase.Articles.Where(a => a.ArticleCode == txtPOSTipExportArticleCode.Text.ToUpper() && a.ArticleType == (byte)eArticleType.Regular);
                    if (article.Any())
                    {
                        PosTipExportDescriptiveArticleID = article.First().ID;
                    }
                    else
                    {
                        cvPOSTipExportArticleCode.IsValid = false;
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("GeneralConfigurationInvalidPOSTipExportArticleCode"));
                        MVMain.ActiveViewIndex = 2;
                        lblPOSTipExportArticleDesignation.Text = "";
                        return;
                    }
                }

                // Zero stands for no customer payment condition. When saved, a value of zero or
                // less is stored as null rather than as ID 0.
                int CustomerPaymentConditionID = 0;

                if (txtCustomerPaymentConditionCode.Text.Length > 0)
                {
                    // Payment condition codes are matched in upper case, and the first matching
                    // row supplies the ID. On failure the user is sent to tab 4 of MVMain, where
                    // the payment-condition fields sit.
                    var pc = CompanyDatabase.PaymentConditions.Where(paymentCondition => paymentCondition.PaymentConditionCode == txtCustomerPaymentConditionCode.Text.ToUpper());
                    if (pc.Any())
                    {
                        CustomerPaymentConditionID = pc.First().ID;
                    }
                    else
                    {
                        cvCustomerPaymentConditionCode.IsValid = false;
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("GeneralConfigurationInvalidCustomerPaymentConditionCode"));
                        MVMain.ActiveViewIndex = 4;
                        lblCustomerPaymentConditionDesignation.Text = "";
                        return;
                    }
                }

                // Same rules as the customer condition: an empty code gives 0 (null when saved),
                // and an unknown code rejects the form on tab 4.
                int SupplierPaymentConditionID = 0;

                if (txtSupplierPaymentConditionCode.Text.Length > 0)
                {
                    var pc = CompanyDatabase.PaymentConditions.Where(paymentCondition => paymentCondition.PaymentConditionCode == txtSupplierPaymentConditionCode.Text.ToUpper());
                    if (pc.Any())
                    {
                        SupplierPaymentConditionID = pc.First().ID;
                    }
                    else
                    {
                        cvSupplierPaymentConditionCode.IsValid = false;
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("GeneralConfigurationInvalidSupplierPaymentConditionCode"));
                        MVMain.ActiveViewIndex = 4;
                        lblSupplierPaymentConditionDesignation.Text = "";
                        return;
                    }
                }

                // Convert.ToInt16 throws on empty, non-numeric or out-of-range text (above 32767).
                // That exception lands in the catch at the end of this method, which shows the
                // generic update error instead of a field message.
                Int16 MonthsToKeepDocuments = Convert.ToInt16(txtMonthsToKeepDocuments.Text);

                CertificationTools.eCertificationCountry companyCertificationCountry;

                // Outside SaaS, or when no country was resolved, the session's certification
                // country is used. In SaaS mode the country typed on this form takes precedence,
                // so the retention minimum follows a country change made in the same save.
                companyCertificationCountry = CurrentSession.CompanyCertificationCountry;

                if (country != null)
                {
                    companyCertificationCountry = CertificationTools.GetCertificationCountry(country.Code);
                }

                // Zero months skips the minimum check, so 0 is always accepted. Otherwise, if the
                // country's minimum were 60, entering 24 would be rejected on tab 5 and the box
                // cleared, while 60 or more would pass.
                if (CertificationTools.HasSAFT(companyCertificationCountry) && MonthsToKeepDocuments > 0)
                {
                    Int16 MinRequiredMonths;

                    MinRequiredMonths = CertificationTools.GetMinimumMonthsToKeepDocuments(companyCertificationCountry);

                    if (MonthsToKeepDocuments < MinRequiredMonths)
                    {
                        rfvMonthsToKeepDocuments.IsValid = false;
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("GeneralConfigurationInvalidMonthsToKeepDocuments"));
                        MVMain.ActiveViewIndex = 5;
                        txtMonthsToKeepDocuments.Text = "";
                        return;
                    };
                }

                // Validar se foram alterados os preços visíveis com artigos em uso

                string PriceTypesInUseInArticleMovements;

                // The stored visible-price setting is compared with the selected one. A non-empty
                // result lists the price types that are in use in article movements and would be
                // hidden. That text is shown in the message box, and the user is sent to sub-view
                // 1 of the articles tab.
                PriceTypesInUseInArticleMovements = ValidateChangeOnVisibleSalePrices(generalConfiguration.VisibleSalePrices, Convert.ToByte(ddlVisibleSalePrices.SelectedValue));

                if (!String.IsNullOrEmpty(PriceTypesInUseInArticleMovements))
                {
                    MessageBox.Show(this, "GeneralConfigurationPriceTypeInUse", "", Resource.GetString("GeneralConfigurationPriceTypeInUse"), PriceTypesInUseInArticleMovements, MessageBox.eButtons.OK, MessageBox.eIcon.Warning);
                    MVMain.ActiveViewIndex = 2;
                    MVArticles.ActiveViewIndex = 1;
                    ddlVisibleSalePrices.Focus();
                    return;
                }

                // Log

                StringBuilder sb = new StringBuilder();

                // Only the two GDPR settings are written to the change log. Each change adds one
                // HTML line such as "label: Yes -> No<br />", built from localized yes/no texts.
                if (cbApplyGDPR.Checked != generalConfiguration.ApplyGDPR)
                {
                    sb.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("GeneralConfigurationApplyGDPR")
                                                           , generalConfiguration.ApplyGDPR ? Resource.GetString("TextYes") : Resource.GetString("TextNo")
                                                           , cbApplyGDPR.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo"));
                }

                // The text is parsed with Convert.ToInt32 here, before the saving step parses it
                // again with ConvertToInt. A non-numeric value therefore throws here and reaches
                // the outer catch.
                if (Convert.ToInt32(txtGDPRDaysValidityConsent.Text) != generalConfiguration.GDPRDaysValidityConsent)
                {
                    sb.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("GeneralConfigurationGDPRDaysValidityConsent"), generalConfiguration.GDPRDaysValidityConsent, Convert.ToInt32(txtGDPRDaysValidityConsent.Text));
                }

                if (sb.Length > 0)
                {
                    // The log entry is written before any data is updated. If a later step throws,
                    // the entry stays even though the configuration may not have been fully saved.
                    // The header names the user by name and login.
                    LogTools.Add(LogTools.eType.Warning, Resource.GetString("GeneralConfigurationChangeLog"), Resource.GetFormatedString("GeneralConfigurationChangeUserInfo", CurrentSession.UserAccount.UserName, CurrentSession.UserAccount.UserLogin) + "<br /><br />" + sb.ToString());
                }

                // Atualizar os dados

                ValleBex.Company currentCompany = null;
                // Stays 0 outside SaaS mode, which keeps the country-change log below from
                // running.
                int PreviousCountryID = 0;

                if (Global.ApplicationWorkingModel == eApplicationWorkingModel.SaaS)
                {
                    // The company record lives in the main Database, not in CompanyDatabase. Its
                    // changes are submitted separately at the end of this block, before the
                    // configuration is submitted, and nothing here undoes that submit if a later
                    // step throws.
                    currentCompany = Database.Companies.Where(c => c.ID == CurrentSession.Company.ID).First();

                    PreviousCountryID = currentCompany.CountryID;

                    currentCompany.ComercialDesignation = txtComercialDesignation.Text;
                    currentCompany.RegisterDesignation = txtRegisterDesignation.Text;
                    currentCompany.ComercialRegistration = txtComercialRegistration.Text;
                    // The tax payer ID is written only when the caller allows it and the value
                    // really changed. Only then is update_TaxPayerID raised.
                    if (UpdateTaxPayerID)
                    {
                        if (currentCompany.TaxPayerID != txtTaxPayerID.Text)
                        {
                            currentCompany.TaxPayerID = txtTaxPayerID.Text;
                            update_TaxPayerID = true;
                        }
                    }
                    currentCompany.Year = Convert.ToInt32(txtYear.Text);
                    currentCompany.Address = txtAddress.Text;
                    currentCompany.Location = txtLocation.Text;
                    currentCompany.ZipCode = txtZipCode.Text;
                    // country is not null here, because in SaaS mode the validation above returns
                    // whenever it could not be resolved.
                    currentCompany.CountryID = country.ID;
                    currentCompany.CVAddressCode = txtCVAddressCode.Text;
                    {
                        // TryParse leaves 0 in the variable when the text is empty or not a
                        // number, so an invalid hour offset is saved as 0 instead of failing the
                        // save.
                        int workingDateTimeZoneAddHour = 0;
                        Int32.TryParse(txtWorkingDateTimeZoneAddHour.Text, out workingDateTimeZoneAddHour);
                        currentCompany.WorkingDateTimeZoneAddHour = workingDateTimeZoneAddHour;
                    }
                    currentCompany.Phone = txtPhone.Text;
                    currentCompany.MobilePhone = txtMobilePhone.Text;
                    currentCompany.Fax = txtFax.Text;
                    currentCompany.Email = txtEmail.Text;
                    currentCompany.WebPage = txtWebPage.Text;
                    currentCompany.SAFTLocation = Convert.ToByte(ddlSAFTLocation.SelectedValue);

                    // An empty box falls back to the localized default text, so the stored tax
                    // entity is never empty.
                    currentCompany.SAFTaxEntity = !String.IsNullOrEmpty(txtSAFTaxEntity.Text) ? txtSAFTaxEntity.Text : Resource.GetString("ExportSAFTTaxEntity");

                    currentCompany.IBAN = txtIBAN.Text;
                    currentCompany.SWIFT = txtSWIFT.Text;
                    currentCompany.SEPAFileFormat = Convert.ToByte(ddlSEPAFileFormat.SelectedValue);
                    Database.SubmitChanges();

                    // The delay is raised to at least the time-zone hour offset. With a delay of 2
                    // and an offset of 3, the delay becomes 3; with a delay of 5, it stays 5. The
                    // change is made on the configuration entity and is saved with it further
                    // down.
                    if (generalConfiguration.TAComercialHoursDelayToSend < currentCompany.WorkingDateTimeZoneAddHour)
                    {
                        generalConfiguration.TAComercialHoursDelayToSend = currentCompany.WorkingDateTimeZoneAddHour;
                    }

                    // Actualizar os dados da empresa na sessão corrente
                    CurrentSession.Company = currentCompany;

                    // The session's company and certification country are refreshed so that the
                    // notification checks and the end-of-day processing later in this method use
                    // the newly chosen country.
                    CurrentSession.CompanyCertificationCountry = CertificationTools.GetCertificationCountry(country.Code);

                    // Actualizar os dados de registo na sessão corrente
                    CurrentSession.ApplicationInfo.Registration.Update(currentCompany);
                }

                generalConfiguration.LocalCurrencyID = Convert.ToInt32(ddlLocalCurrency.SelectedValue);
                generalConfiguration.TriangulationCurrencyID = Convert.ToInt32(ddlTriangulationCurrency.SelectedValue);
                // An empty selection in either totals-currency list stores null instead of failing
                // on Convert.ToInt32.
                if (ddlTotals1Currency.SelectedValue != "")
                {
                    generalConfiguration.Totals1CurrencyID = Convert.ToInt32(ddlTotals1Currency.SelectedValue);
                }
                else
                {
                    generalConfiguration.Totals1CurrencyID = null;
                }
                if (ddlTotals2Currency.SelectedValue != "")
                {
                    generalConfiguration.Totals2CurrencyID = Convert.ToInt32(ddlTotals2Currency.SelectedValue);
                }
                else
                {
                    generalConfiguration.Totals2CurrencyID = null;
                }
                generalConfiguration.DecimalDigitsOnCalculations = Convert.ToByte(ddlDecimalDigitsOnCalculations.SelectedValue);
                generalConfiguration.UseEANCodes = cbUseEANCodes.Checked;
                generalConfiguration.SyncCurrencyArticlePrices = cbSyncCurrencyArticlePrices.Checked;
                generalConfiguration.InventoryListOrder = Convert.ToByte(ddlInventoryListOrder.SelectedValue);
                generalConfiguration.InventoryEditMode = Convert.ToByte(ddlInventoryEditMode.SelectedValue);
                generalConfiguration.MaximumArticleDiscountLevel = Convert.ToByte(txtMaximumArticleDiscountLevel.Text);
                generalConfiguration.DescriptiveArticleID = DescriptiveArticleID;
                generalConfiguration.DigitsOfDimensionAttributes = Convert.ToByte(ddlDigitsOfDimensionAttributes.SelectedValue);
                generalConfiguration.OutdatedBatchWarningLevel = Convert.ToByte(ddlOutdatedBatchWarningLevel.SelectedValue);
                generalConfiguration.MaximumSubFamilyLevel = Convert.ToByte(ddlMaximumSubFamilyLevel.SelectedValue);
                generalConfiguration.VisibleSalePrices = Convert.ToByte(ddlVisibleSalePrices.SelectedValue);
                generalConfiguration.SalePriceCalculationRule = Convert.ToByte(ddlSalePriceCalculationRule.SelectedValue);
                generalConfiguration.AverageCostPriceCalculationRule = Convert.ToByte(ddlAverageCostPriceCalculationRule.SelectedValue);
                generalConfiguration.CompositionPriceCostCalculationType = Convert.ToByte(ddlCompositionPriceCostCalculationType.SelectedValue);
                generalConfiguration.CompositionSalePriceType = Convert.ToByte(ddlCompositionSalePriceType.SelectedValue);
                generalConfiguration.CompositionUpdateProductPricesType = Convert.ToByte(ddlCompositionUpdateProductPricesType.SelectedValue);
                generalConfiguration.ArticleUpdateSalesPricesWhenChangingCost = cbArticleUpdateSalesPricesWhenChangingCost.Checked;
                generalConfiguration.TaxFeeRateChangeArticleUpdateType = Convert.ToByte(ddlTaxFeeRateChangeArticleUpdateType.SelectedValue);
                generalConfiguration.TransactionatedWithNegativeStock = cbTransactionatedWithNegativeStock.Checked;
                generalConfiguration.AccountStock = cbAccountStock.Checked;
                generalConfiguration.QuantityNumberOfDecimals = Convert.ToByte(ddlQuantityNumberOfDecimals.SelectedValue);
                generalConfiguration.CompositionDefaultStockType = Convert.ToByte(ddlCompositionDefaultStockType.SelectedValue);
                generalConfiguration.WorksWithRetemptionAtSource = cbWorksWithRetemptionAtSource.Checked;
                // The parsed percentage is passed through Limit with bounds 0 and 100 before
                // storing. The same bounds are used for the customer and supplier limit
                // percentages.
                generalConfiguration.RetemptionAtSourcePercentage = Limit(ConvertToFloat(txtRetemptionAtSourcePercentage.Text), 0, 100);
                generalConfiguration.ApplyDiscountOn = Convert.ToByte(ddlApplyDiscountOn.SelectedValue);
                generalConfiguration.DocumentTotalsRoundingType = Convert.ToByte(ddlDocumentTotalsRoundingType.SelectedValue);
                generalConfiguration.RoundingModeOnDocumentsWithPricesWithTaxesExcluded = Convert.ToByte(ddlRoundingModeOnDocumentsWithPricesWithTaxesExcluded.SelectedValue);
                generalConfiguration.RoundingModeOnDocumentsWithPricesWithTaxesIncluded = Convert.ToByte(ddlRoundingModeOnDocumentsWithPricesWithTaxesIncluded.SelectedValue);
                generalConfiguration.UseHandlingShipCosts = cbUseHandlingShipCosts.Checked;
                generalConfiguration.UseTaxIncludedHandlingShipCosts = cbUseTaxIncludedHandlingShipCosts.Checked;
                generalConfiguration.HandlingShipCostsAffectCostPrices = cbHandlingShipCostsAffectCostPrices.Checked;
                generalConfiguration.PriceType = Convert.ToByte(ddlPriceType.SelectedValue);
                generalConfiguration.WarnOnMinimumStock = cbWarnOnMinimumStock.Checked;
                generalConfiguration.AskTareQuantity = cbAskTareQuantity.Checked;
                generalConfiguration.ImportingPromotionsProcedure = Convert.ToByte(ddlImportingPromotionsProcedure.SelectedValue);
                generalConfiguration.ImportingTaxFees = Convert.ToByte(ddlImportingTaxFeesProcedure.SelectedValue);
                generalConfiguration.RequiresTaxExemptionReason = cbRequiresTaxExemptionReason.Checked;
                generalConfiguration.PrintInformationAboutDocumentSecondPrint = cbPrintInformationAboutDocumentSecondPrint.Checked;
                generalConfiguration.AutomaticCustomerBlocking = cbAutomaticCustomerBlocking.Checked;
                generalConfiguration.AutomaticCustomerUnblock = cbAutomaticCustomerUnblock.Checked;
                generalConfiguration.AllowUsingBlockedEntities = cbAllowUsingBlockedEntities.Checked;
                generalConfiguration.CustomerLimitPercentage = Limit(ConvertToFloat(txtCustomerLimitPercentage.Text), 0, 100);
                // A payment condition ID of 0 from the lookup step becomes null, so no condition
                // is linked.
                if (CustomerPaymentConditionID > 0)
                {
                    generalConfiguration.CustomerPaymentConditionID = CustomerPaymentConditionID;
                }
                else
                {
                    generalConfiguration.CustomerPaymentConditionID = null;
                }
                generalConfiguration.SupplierLimitPercentage = Limit(ConvertToFloat(txtSupplierLimitPercentage.Text), 0, 100);
                if (SupplierPaymentConditionID > 0)
                {
                    generalConfiguration.SupplierPaymentConditionID = SupplierPaymentConditionID;
                }
                else
                {
                    generalConfiguration.SupplierPaymentConditionID = null;
                }
                // The five ageing limits are Int16 values. Text above 32767 or non-numeric text
                // throws and ends in the outer catch.
                generalConfiguration.BalanceAntiquity0 = Convert.ToInt16(txtBalanceAntiquity0.Text);
                generalConfiguration.BalanceAntiquity1 = Convert.ToInt16(txtBalanceAntiquity1.Text);
                generalConfiguration.BalanceAntiquity2 = Convert.ToInt16(txtBalanceAntiquity2.Text);
                generalConfiguration.BalanceAntiquity3 = Convert.ToInt16(txtBalanceAntiquity3.Text);
                generalConfiguration.BalanceAntiquity4 = Convert.ToInt16(txtBalanceAntiquity4.Text);
                generalConfiguration.MaximumEntityDiscountLevel = Convert.ToByte(txtMaximumEntityDiscountLevel.Text);
                generalConfiguration.EntityMustHaveTaxPayerID = cbEntityMustHaveTaxPayerID.Checked;
                generalConfiguration.ValidateTaxPayerID = cbValidateTaxPayerID.Checked;
                generalConfiguration.EmailDocumentsToEntityContentType = Convert.ToByte(ddlEmailDocumentsToEntityContentType.SelectedValue);
                generalConfiguration.EntityIdentificationLegalLimitationsWarningLevel = Convert.ToByte(ddlEntityIdentificationLegalLimitationsWarningLevel.SelectedValue);
                generalConfiguration.AllowRegularDocumentsForEntitiesWithElectronicAgreement = cbAllowRegularDocumentsForEntitiesWithElectronicAgreement.Checked;
                generalConfiguration.EntityWarnDueDocuments = Convert.ToByte(ddlEntityWarnDueDocuments.SelectedValue);
                generalConfiguration.ApplyGDPR = cbApplyGDPR.Checked;
                // By this point the text has already passed Convert.ToInt32 in the logging step,
                // so any value that reaches here is numeric.
                generalConfiguration.GDPRDaysValidityConsent = ConvertToInt(txtGDPRDaysValidityConsent.Text);
                generalConfiguration.EndOfDayType = Convert.ToByte(ddlEndOfDayType.SelectedValue);
                generalConfiguration.EndOfDayReportType = Convert.ToByte(ddlEndOfDayReportType.SelectedValue);
                generalConfiguration.EndOfDayPrintIndividualReports = cbEndOfDayPrintIndividualReports.Checked;
                // The text is parsed again rather than reusing the local MonthsToKeepDocuments,
                // but it is the same text that passed the minimum-months check.
                generalConfiguration.MonthsToKeepDocuments = Convert.ToInt16(txtMonthsToKeepDocuments.Text);
                generalConfiguration.MonthsToKeepEmailLog = Convert.ToInt16(txtMonthsToKeepEmailLog.Text);
                generalConfiguration.EndOfDayRemoveOpenDocuments = Convert.ToByte(ddlEndOfDayRemoveOpenDocuments.SelectedValue);
                generalConfiguration.POSCanLeaveDocumentsOpen = cbPOScanLeaveDocumentsOpen.Checked;
                generalConfiguration.POSPaymentValue1 = ConvertToDecimal(txtPOSPaymentValue1.Text);
                generalConfiguration.POSPaymentValue2 = ConvertToDecimal(txtPOSPaymentValue2.Text);
                generalConfiguration.POSPaymentValue3 = ConvertToDecimal(txtPOSPaymentValue3.Text);
                generalConfiguration.POSPaymentValue4 = ConvertToDecimal(txtPOSPaymentValue4.Text);
                generalConfiguration.POSPaymentValue5 = ConvertToDecimal(txtPOSPaymentValue5.Text);
                generalConfiguration.POSPaymentValue6 = ConvertToDecimal(txtPOSPaymentValue6.Text);
                generalConfiguration.POSPaymentValue7 = ConvertToDecimal(txtPOSPaymentValue7.Text);
                // The value "0" in the list means no default payment type and is stored as null.
                if (ddlDefaultPaymentTypeID.SelectedValue != "0")
                {
                    generalConfiguration.DefaultPaymentTypeID = Convert.ToByte(ddlDefaultPaymentTypeID.SelectedValue);
                }
                else
                {
                    generalConfiguration.DefaultPaymentTypeID = null;
                }
                generalConfiguration.POSReportTotalsByDayGlobalYearSalesTotal = cbPOSReportTotalsByDayGlobalYearSalesTotal.Checked;
                generalConfiguration.POSReportsDefaultOnlySAFTDocuments = cbPOSReportsDefaultOnlySAFTDocuments.Checked;
                generalConfiguration.ReportPrintArticleMenuContent = Convert.ToByte(ddlReportPrintArticleMenuContent.SelectedValue);
                generalConfiguration.POSAskForDiscountBeforeBill = cbPOSAskForDiscountBeforeBill.Checked;
                generalConfiguration.RequiresPOSRequestCancelReason = cbRequiresPOSRequestCancelReason.Checked;
                generalConfiguration.RequiresPOSDocumentCancelReason = cbRequiresPOSDocumentCancelReason.Checked;
                generalConfiguration.POSDaysToReturnOfGoods = Convert.ToInt32(txtPOSDaysToReturnOfGoods.Text);
                generalConfiguration.RetailCanLeaveDocumentsOpen = cbRetailCanLeaveDocumentsOpen.Checked;
                generalConfiguration.CustomerOrderWarningType = Convert.ToByte(ddlCustomerOrderWarningType.SelectedValue);
                generalConfiguration.ShowOnlyAuthorizedCustomerOrdersOnDocuments = cbShowOnlyAuthorizedCustomerOrdersOnDocuments.Checked;
                generalConfiguration.RequiresRetailDocumentCancelReason = cbRequiresRetailDocumentCancelReason.Checked;
                generalConfiguration.RetailCanUseValueDiscount = cbRetailCanUseValueDiscount.Checked;
                generalConfiguration.RequiresOriginalDocumentToReturnOfGoods = cbRequiresOriginalDocumentToReturnOfGoods.Checked;
                generalConfiguration.SupplierOrderWarningType = Convert.ToByte(ddlSupplierOrderWarningType.SelectedValue);
                generalConfiguration.UseSupplierArticleCodes = cbUseSupplierArticleCodes.Checked;
                // The percentage is rounded to two decimals before being stored as float. For
                // example, 3.456 is stored as 3.46.
                generalConfiguration.WarnChangeOnCostPricePercentage = (float)Math.Round(ConvertToDouble(txtWarnChangeOnCostPricePercentage.Text), 2);
                // The warning flag is stored as true only when the box is checked and the rounded
                // percentage is not zero. Checking the box with 0 saves false.
                generalConfiguration.WarnChangeOnCostPrice = cbWarnChangeOnCostPrice.Checked && (generalConfiguration.WarnChangeOnCostPricePercentage != 0);
                generalConfiguration.ShowOnlyAuthorizedSupplierOrdersOnDocuments = cbShowOnlyAuthorizedSupplierOrdersOnDocuments.Checked;
                generalConfiguration.TradeAgreementWarnUserForCurrentAgreements = cbTradeAgreementWarnUserForCurrentAgreements.Checked;
                generalConfiguration.TradeAgreementWarnUserForPastAgreements = Convert.ToByte(ddlTradeAgreementWarnUserForPastAgreements.SelectedValue);
                generalConfiguration.TradeAgreementLogVisualizationByUser = cbTradeAgreementLogVisualizationByUser.Checked;
                generalConfiguration.SupplierDocumentsDefaultSerialNumbersEditMode = Convert.ToByte(ddlSupplierDocumentsDefaultSerialNumbersEditMode.SelectedValue);
                generalConfiguration.OnlySendCustomerOrdersByEmailIfAuthorized = cbOnlySendCustomerOrdersByEmailIfAuthorized.Checked;
                generalConfiguration.OnlySendSupplierOrdersByEmailIfAuthorized = cbOnlySendSupplierOrdersByEmailIfAuthorized.Checked;
                generalConfiguration.InternalRequisitionAutomaticContinuousEditing = cbInternalRequisitionAutomaticContinuousEditing.Checked;
                generalConfiguration.InternalRequisitionContinuousEditingOnlyPurchaseArticles = cbInternalRequisitionContinuousEditingOnlyPurchaseArticles.Checked;
                generalConfiguration.ConvertRequisitionsOnlyIfAuthorized = cbConvertRequisitionsOnlyIfAuthorized.Checked;
                generalConfiguration.AdjustQuantitiesBasedOnDoses = cbAdjustQuantitiesBasedOnDoses.Checked;
                generalConfiguration.QuantityInStockWarehouse = Convert.ToByte(ddlQuantityInStockWarehouse.SelectedValue);
                generalConfiguration.EmailPreview = cbEmailPreview.Checked;
                generalConfiguration.EmailSMTPServer = txtEmailSMTPServer.Text;
                generalConfiguration.EmailFromAddress = txtEmailFromAddress.Text;
                generalConfiguration.EmailCCAddress = txtEmailCCAddress.Text;
                generalConfiguration.EmailBCCAddress = txtEmailBCCAddress.Text;
                generalConfiguration.EmailServerTimeout = Convert.ToInt16(txtEmailServerTimeout.Text);
                generalConfiguration.EmailSMTPServerPort = Convert.ToInt16(txtEmailSMTPServerPort.Text);
                generalConfiguration.EmailMessageType = Convert.ToByte(ddlEmailMessageType.SelectedValue);
                generalConfiguration.EmailSMTPEnableSSL = cbEmailSMTPEnableSSL.Checked;
                generalConfiguration.EmailSMTPRequiresAuthentication = cbEmailSMTPRequiresAuthentication.Checked;
                generalConfiguration.EmailSMTPAuthenticationUserName = txtEmailSMTPAuthenticationUserName.Text;
                // The remove box takes precedence and blanks the stored password. Otherwise a
                // non-empty entry replaces it, and an empty box leaves the stored password
                // unchanged.
                if (cbtEmailSMTPAuthenticationRemovePassword.Checked)
                {
                    generalConfiguration.EmailSMTPAuthenticationPassword = "";
                }
                else if (!String.IsNullOrEmpty(txtEmailSMTPAuthenticationPassword.Text))
                {
                    generalConfiguration.EmailSMTPAuthenticationPassword = txtEmailSMTPAuthenticationPassword.Text;
                }
                generalConfiguration.SendDocumentEmailSubject = txtTextsSendDocumentEmailSubject.Text;
                generalConfiguration.SendDocumentEmailBody = txtTextsSendDocumentEmailBody.Text;
                generalConfiguration.LetterLiquidateDocumentsSubject = txtTextsLetterLiquidateDocumentsSubject.Text;
                generalConfiguration.LetterLiquidateDocumentsBody = txtTextsLetterLiquidateDocumentsBody.Text;
                generalConfiguration.LetterDocumentsNotLiquidatedSubject = txtTextsLetterDocumentsNotLiquidatedSubject.Text;
                generalConfiguration.LetterDocumentsNotLiquidatedBody = txtTextsLetterDocumentsNotLiquidatedBody.Text;
                generalConfiguration.LetterGenericForCustomersSubject = txtTextsLetterGenericForCustomersSubject.Text;
                generalConfiguration.LetterGenericForCustomersBody = txtTextsLetterGenericForCustomersBody.Text;
                generalConfiguration.LetterGenericForSuppliersSubject = txtTextsLetterGenericForSuppliersSubject.Text;
                generalConfiguration.LetterGenericForSuppliersBody = txtTextsLetterGenericForSuppliersBody.Text;
                generalConfiguration.TableNumbersSharedInAllServiceZones = cbTableNumbersSharedInAllServiceZones.Checked;
                // A list with no selection (index -1), or a value of 0 or less, stores null. The
                // same rule is applied to the two request-state lists below.
                if (ddlPMSInterface.SelectedIndex >= 0 && Convert.ToInt32(ddlPMSInterface.SelectedValue) > 0)
                {
                    generalConfiguration.PMSInterfaceID = Convert.ToInt32(ddlPMSInterface.SelectedValue);
                }
                else
                {
                    generalConfiguration.PMSInterfaceID = null;
                }
                if (ddlNewRequestState.SelectedIndex >= 0 && Convert.ToInt32(ddlNewRequestState.SelectedValue) > 0)
                {
                    generalConfiguration.NewRequestStateID = Convert.ToInt32(ddlNewRequestState.SelectedValue);
                }
                else
                {
                    generalConfiguration.NewRequestStateID = null;
                }
                if (ddlAfterPaymentState.SelectedIndex >= 0 && Convert.ToInt32(ddlAfterPaymentState.SelectedValue) > 0)
                {
                    generalConfiguration.AfterPaymentStateID = Convert.ToInt32(ddlAfterPaymentState.SelectedValue);
                }
                else
                {
                    generalConfiguration.AfterPaymentStateID = null;
                }

                generalConfiguration.UndefinedTerminalConfigurationAccess = Convert.ToByte(ddlUndefinedTerminalConfigurationAccess.SelectedValue);
                generalConfiguration.DaysToKeepTemporaryFiles = Convert.ToInt32(txtDaysToKeepTemporaryFiles.Text);
                generalConfiguration.WarningTypeForTAComercialEmailToReportWarningsNotWorking = Convert.ToByte(ddlWarningTypeForTAComercialEmailToReportWarningsNotWorking.SelectedValue);
                generalConfiguration.WarningTypeForTAAutomaticCommunicationStopped = Convert.ToByte(ddlWarningTypeForTAAutomaticCommunicationStopped.SelectedValue);
                generalConfiguration.WarningTypeForSettlementsToProcess = Convert.ToByte(ddlWarningTypeForSettlementsToProcess.SelectedValue);
                generalConfiguration.WarningTypeForSAFTFileToSend = Convert.ToByte(ddlWarningTypeForSAFTFileToSend.SelectedValue);
                generalConfiguration.WarningTypeForWorkingDateDifferentFromSystemDate = Convert.ToByte(ddlWarningTypeForWorkingDateDifferentFromSystemDate.SelectedValue);
                generalConfiguration.WarningTypeForLastDatabaseBackupDate = Convert.ToByte(ddlWarningTypeForLastDatabaseBackupDate.SelectedValue);
                generalConfiguration.WarningTypeForCapeVerdeCheckContingencyRequiringReason = Convert.ToByte(ddlWarningTypeForCapeVerdeCheckContingencyRequiringReason.SelectedValue);

                // Verificar se são necessárias rotinas do sistema de notificações

                bool SomeWarningTypeIsSetToStop = false;

                // Only the types that use the notification system need the notification
                // routines. WarningTypeForCertificatesExpiring is not set in this method, so its
                // stored value is used.
                SomeWarningTypeIsSetToStop = generalConfiguration.WarningTypeForSettlementsToProcess == (Byte)eWarningType.NotificationSystem
                                          || generalConfiguration.WarningTypeForSettlementsToProcess == (Byte)eWarningType.MessageBoxAndNotificationSystem
                                          || generalConfiguration.WarningTypeForWorkingDateDifferentFromSystemDate == (Byte)eWarningType.NotificationSystem
                                          || generalConfiguration.WarningTypeForWorkingDateDifferentFromSystemDate == (Byte)eWarningType.MessageBoxAndNotificationSystem
                                          || generalConfiguration.WarningTypeForLastDatabaseBackupDate == (Byte)eWarningType.NotificationSystem
                                          || generalConfiguration.WarningTypeForLastDatabaseBackupDate == (Byte)eWarningType.MessageBoxAndNotificationSystem
                                          || generalConfiguration.WarningTypeForCertificatesExpiring == (Byte)eWarningType.NotificationSystem
                                          || generalConfiguration.WarningTypeForCertificatesExpiring == (Byte)eWarningType.MessageBoxAndNotificationSystem;

                // The SAF-T related warning types count only when the company's certification
                // country uses SAF-T. For other countries these settings are saved but do not turn
                // on the notification system.
                if (!SomeWarningTypeIsSetToStop && CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry))
                {
                    SomeWarningTypeIsSetToStop = generalConfiguration.WarningTypeForTAComercialEmailToReportWarningsNotWorking == (Byte)eWarningType.NotificationSystem
                                              || generalConfiguration.WarningTypeForTAComercialEmailToReportWarningsNotWorking == (Byte)eWarningType.MessageBoxAndNotificationSystem
                                              || generalConfiguration.WarningTypeForTAAutomaticCommunicationStopped == (Byte)eWarningType.NotificationSystem
                                              || generalConfiguration.WarningTypeForTAAutomaticCommunicationStopped == (Byte)eWarningType.MessageBoxAndNotificationSystem
                                              || generalConfiguration.WarningTypeForSAFTFileToSend == (Byte)eWarningType.NotificationSystem
                                              || generalConfiguration.WarningTypeForSAFTFileToSend == (Byte)eWarningType.MessageBoxAndNotificationSystem;
                }

                // The Cape Verde contingency warning type counts only for Cape Verde companies. In
                // SaaS mode the session country was updated above, so this follows the newly
                // chosen country.
                if (!SomeWarningTypeIsSetToStop && CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
                {
                    SomeWarningTypeIsSetToStop = generalConfiguration.WarningTypeForCapeVerdeCheckContingencyRequiringReason == (Byte)eWarningType.NotificationSystem
                                              || generalConfiguration.WarningTypeForCapeVerdeCheckContingencyRequiringReason == (Byte)eWarningType.MessageBoxAndNotificationSystem;
                }

                // The flag is true when at least one warning type that counts for this company
                // uses the notification system. For example, setting only the backup-date warning
                // to message box and notification system turns it on.
                generalConfiguration.UseNotificationSystem = SomeWarningTypeIsSetToStop;

                generalConfiguration.CustomContentUsedInCustomerDocuments = txtCustomContentUsedInCustomerDocuments.Text;
                generalConfiguration.CustomContentUsedInCustomerOrders = txtCustomContentUsedInCustomerOrders.Text;
                generalConfiguration.CustomContentUsedInSupplierDocuments = txtCustomContentUsedInSupplierDocuments.Text;
                generalConfiguration.CustomContentUsedInSupplierOrders = txtCustomContentUsedInSupplierOrders.Text;
                generalConfiguration.POSTipExportArticleID = PosTipExportDescriptiveArticleID;
                generalConfiguration.POSTipDesignationText = txtPOSTipDesignationText.Text;
                // A configuration whose ID is not positive is queued for insertion. The loaded row
                // is otherwise tracked by the data context and saved by the submit that follows.
                if (generalConfiguration.ID <= 0)
                {
                    CompanyDatabase.GeneralConfigurations.InsertOnSubmit(generalConfiguration);
                }

                // This submit stores the whole configuration in one call. The dashboard and
                // custom-content saves that follow are separate submits.
                CompanyDatabase.SubmitChanges();

                // Atualizar os dados do Dashboard

                int index = 1;

                // The dashboard rows are read from numbered controls found by name; the label
                // holds the chart type as text.
                Label lblDashboardChartType;
                Label lblDashboardChartName;
                CheckBox cbDashboardIsActive;
                TextBox txtDashboardRefreshIntervalInMinutes;

                // Suffixes are tried from 1 upward, and the loop stops at the first missing
                // chart-name label. If controls 1 to 4 exist, four rows are processed and the
                // search ends at 5. A gap in the numbering therefore hides every row after it.
                while (true)
                {
                    lblDashboardChartType = (Label)FindControl("lblDashboardChartType" + index.ToString());
                    lblDashboardChartName = (Label)FindControl("lblDashboardChartName" + index.ToString());
                    cbDashboardIsActive = (CheckBox)FindControl("cbDashboardIsActive" + index);
                    txtDashboardRefreshIntervalInMinutes = (TextBox)FindControl("txtDashboardRefreshIntervalInMinutes" + index);

                    if (lblDashboardChartName == null)
                    {
                        break;
                    }

                    // SingleOrDefault returns null when no dashboard exists for the chart type,
                    // and throws if two rows share it. Such an exception goes to the outer catch.
                    DorneTia.Dashboard dashBoard = CompanyDatabase.Dashboards.Where(db => db.ChartType == Convert.ToByte(lblDashboardChartType.Text)).SingleOrDefault();

                    if (dashBoard == null)
                    {
                        // A missing dashboard is created with only its chart type set. Its ID
                        // stays at 0, which triggers the insert below.
                        dashBoard = new DorneTia.Dashboard() { ChartType = Convert.ToByte(lblDashboardChartType.Text) };
                    }

                    dashBoard.IsActive = cbDashboardIsActive.Checked;

                    // Convert.ToByte limits the refresh interval to 0–255. A larger or non-numeric
                    // value throws and stops the save, after the configuration has already been
                    // submitted.
                    dashBoard.RefreshIntervalInMinutes = Convert.ToByte(txtDashboardRefreshIntervalInMinutes.Text);

                    if (dashBoard.ID <= 0)
                    {
                        CompanyDatabase.Dashboards.InsertOnSubmit(dashBoard);
                    }

                    index++;
                }

                // Dashboards are saved in their own submit, after the configuration submit above.
                CompanyDatabase.SubmitChanges();

                // Actualizar dados do controlo dos Conteúdos Personalizados.

                if (Session[CustomContentEdit.SESSION_NAME_CUSTOM_CONTENT] != null)
                {
                    // The custom-content edit control keeps its pending changes in session state.
                    // Each entry carries a status and, if it already exists in the database, its
                    // OriginalID.
                    foreach (CustomContentEdit.cCustomContent sessionCustomContent in ((CustomContentEdit.cCustomContents)Session[CustomContentEdit.SESSION_NAME_CUSTOM_CONTENT]).List.Values)
                    {
                        DorneTia.CustomContent customContent = null;

                        // OriginalID 0 marks an entry that has not been stored yet. For a non-zero
                        // ID, Single throws if the row no longer exists.
                        if (sessionCustomContent.OriginalID != 0)
                        {
                            customContent = CompanyDatabase.CustomContents.Where(cc => cc.ID == sessionCustomContent.OriginalID).Single();
                        }

                        // A deleted entry that was never stored needs no action. Inserted and
                        // updated entries are written field by field, and entries with any other
                        // status are skipped.
                        if (sessionCustomContent.Status == eObjectStatus.Deleted)
                        {
                            if (customContent != null)
                            {
                                CompanyDatabase.CustomContents.DeleteOnSubmit(customContent);
                            }
                        }
                        else if (sessionCustomContent.Status == eObjectStatus.Inserted || sessionCustomContent.Status == eObjectStatus.Updated)
                        {
                            // An updated entry whose row was not loaded gets a new entity as well.
                            // Its ID stays 0, so it is queued for insertion below.
                            if (customContent == null)
                            {
                                customContent = new DorneTia.CustomContent();
                            }
                            customContent.UsedIn = sessionCustomContent.UsedIn;
                            customContent.IsActive = sessionCustomContent.IsActive;
                            customContent.Code = sessionCustomContent.Code;
                            customContent.Designation = sessionCustomContent.Designation;
                            customContent.ValueType = sessionCustomContent.ValueType;
                            customContent.Required = sessionCustomContent.Required;
                            customContent.SortOrder = sessionCustomContent.SortOrder;
                            customContent.EDIType = (byte)sessionCustomContent.EDIType;
                            if (customContent.ID == 0)
                            {
                                CompanyDatabase.CustomContents.InsertOnSubmit(customContent);
                            }
                        }
                    }

                    // Actualizar a base de dados associada à empresa

                    try
                    {
                        // Errors from this submit are passed on to the outer handler, which stops
                        // the save.
                        CompanyDatabase.SubmitChanges();
                    }
                    catch
                    {
                        throw;
                    }
                }

                // Changing the end-of-day type resets the working date to today on the
                // configuration, every terminal configuration and every service zone. All three
                // are saved together in the submit that follows.
                if (PreviousEndOfDayType != generalConfiguration.EndOfDayType)
                {
                    generalConfiguration.WorkingDate = DateTime.Today;
                    foreach (DorneTia.TerminalConfiguration terminalConfiguration in CompanyDatabase.TerminalConfigurations)
                    {
                        terminalConfiguration.WorkingDate = generalConfiguration.WorkingDate;
                    }
                    foreach (DorneTia.ServiceZone serviceZone in CompanyDatabase.ServiceZones)
                    {
                        serviceZone.WorkingDate = generalConfiguration.WorkingDate;
                    }
                    CompanyDatabase.SubmitChanges();

                    // The end-of-day business object gets the session context and the client IP so
                    // it can act on all terminals.
                    BFEndOfDay bfEndOfDay = new BFEndOfDay(Resource, CompanyDatabase, CurrentSession.CompanyCertificationCountry, CurrentSession.TerminalConfiguration, CurrentSession.UserAccount, CurrentSession.Company, CurrentSession.Path, CurrentSession.ApplicationInfo, Global.GetCurrentIPAddress(Request));

                    // Apenas deixar os terminais sair para dentro da aplicação/utilitário

                    bfEndOfDay.RemoveSessionInAllTerminals();

                    // The end-of-month page instance is created only to read its PageOptionID,
                    // which names the menu item relabelled below.
                    EndOfMonth endOfMonth = new EndOfMonth();

                    string EndOfDayText = "";

                    // The menu item is labelled end of day when processing is manual and end of
                    // month otherwise. The page-info block is then refreshed from the updated
                    // configuration.
                    if (bfEndOfDay.IsProcessingManual())
                    {
                        EndOfDayText = Resource.GetString("MenuUtilsEndOfDay");
                    }
                    else
                    {
                        EndOfDayText = Resource.GetString("MenuUtilsEndOfMonth");
                    }

                    Window.ExecuteJavascript("", "ASPxMenu1.GetItemByName('" + endOfMonth.PageOptionID + "').SetText('" + EndOfDayText + "');", Window.ID);
                    Window.ExecuteJavascriptSetInnerHTML("", new string[][] { new string[] { CurrentSession.MainPageDIVDesktopSessionInformation, CurrentSession.GetInformation(generalConfiguration) } });
                }

                // Runs only in SaaS mode when a previous country was recorded and the country
                // changed. The log line goes to disk with the company number padded to four digits
                // (7 becomes "0007") and both countries as "code (ID: n)". It is skipped when the
                // old country ID is not found.
                if (Global.ApplicationWorkingModel == eApplicationWorkingModel.SaaS && PreviousCountryID > 0 && currentCompany.CountryID != PreviousCountryID)
                {
                    var countries = CompanyDatabase.Countries.Where(c => c.ID == PreviousCountryID);
                    if (countries.Any())
                    {
                        LogTools.AddToDisk(this, LogTools.eType.Warning, Resource.GetFormatedString("CompanyCountryChanged", string.Format("{0:0000}", currentCompany.Number), string.Format("{0} (ID: {1})", countries.First().Code, PreviousCountryID), string.Format("{0} (ID: {1})", country.Code, country.ID)));
                    }
                }

                // Atualizar os dados de TrafficAnalysis na tabela da base de dados principal

                new BFCompany(this, Database).UpdateBackgroundWork(CurrentSession.Company.ID, CompanyDatabase);

                // Each warning type that no longer uses the notification system has its existing
                // notifications marked outdated. These checks cover seven types, regardless of the
                // SAF-T or Cape Verde conditions used for the flag above.
                BFNotification bfNotification = new BFNotification(CompanyDatabase);
                if (generalConfiguration.WarningTypeForTAComercialEmailToReportWarningsNotWorking != (Byte)eWarningType.NotificationSystem && generalConfiguration.WarningTypeForTAComercialEmailToReportWarningsNotWorking != (Byte)eWarningType.MessageBoxAndNotificationSystem)
                {
                    bfNotification.MarkAsOutdated(eNotificationType.TAComercialEmailToReportWarningsNotWorking);
                }
                if (generalConfiguration.WarningTypeForTAAutomaticCommunicationStopped != (Byte)eWarningType.NotificationSystem && generalConfiguration.WarningTypeForTAAutomaticCommunicationStopped != (Byte)eWarningType.MessageBoxAndNotificationSystem)
                {
                    bfNotification.MarkAsOutdated(eNotificationType.TAAutomaticCommunicationStopped);
                }
                if (generalConfiguration.WarningTypeForSettlementsToProcess != (Byte)eWarningType.NotificationSystem && generalConfiguration.WarningTypeForSettlementsToProcess != (Byte)eWarningType.MessageBoxAndNotificationSystem)
                {
                    bfNotification.MarkAsOutdated(eNotificationType.SettlementsToProcess);
                }
                if (generalConfiguration.WarningTypeForSAFTFileToSend != (Byte)eWarningType.NotificationSystem && generalConfiguration.WarningTypeForSAFTFileToSend != (Byte)eWarningType.MessageBoxAndNotificationSystem)
                {
                    bfNotification.MarkAsOutdated(eNotificationType.SAFTFileToSend);
                }
                if (generalConfiguration.WarningTypeForWorkingDateDifferentFromSystemDate != (Byte)eWarningType.NotificationSystem && generalConfiguration.WarningTypeForWorkingDateDifferentFromSystemDate != (Byte)eWarningType.MessageBoxAndNotificationSystem)
                {
                    bfNotification.MarkAsOutdated(eNotificationType.WorkingDateDifferentFromSystemDate);
                }
                if (generalConfiguration.WarningTypeForLastDatabaseBackupDate != (Byte)eWarningType.NotificationSystem && generalConfiguration.WarningTypeForLastDatabaseBackupDate != (Byte)eWarningType.MessageBoxAndNotificationSystem)
                {
                    bfNotification.MarkAsOutdated(eNotificationType.LastDatabaseBackupDate);
                }
                if (generalConfiguration.WarningTypeForCertificatesExpiring != (Byte)eWarningType.NotificationSystem && generalConfiguration.WarningTypeForCertificatesExpiring != (Byte)eWarningType.MessageBoxAndNotificationSystem)
                {
                    bfNotification.MarkAsOutdated(eNotificationType.CertificateExpiringSoonWithoutOtherToReplace);
                }

                // The notifications are refreshed after the outdated marks so that the display
                // matches the new settings.
                RefreshNotifications(true);

                // Questionar se quer aplicar a atualização de retenção na fonte a todas as entidades

                if (generalConfiguration.WorksWithRetemptionAtSource && generalConfiguration.RetemptionAtSourcePercentage != PreviousRetemptionAtSourcePercentage)
                {
                    // The method returns right after showing the question, so the tax-payer flag
                    // is kept in hfContent. The Yes and No link buttons handle the answer on a
                    // later postback, and the close-or-refresh step below is not reached on this
                    // request.
                    hfContent.Value = update_TaxPayerID ? "1" : "0";

                    MessageBox.Show(this, "GeneralConfigurationApplyNewRetemptionAtSourcePercentageToEntities", "", Resource.GetString("GeneralConfigurationApplyNewRetemptionAtSourcePercentageToEntities"), "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Question, false, new List<MessageBox.cResponseAction>() { new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbConfirmApplyNewRetemptionAtSourcePercentageToEntities), new MessageBox.cResponseAction(MessageBox.eButton.No, lbDontApplyNewRetemptionAtSourcePercentageToEntities) });
                    return;
                }

                // The window is closed when the tax payer ID did not change. When it changed, the
                // main page is refreshed instead.
                if (!update_TaxPayerID)
                {
                    Window.Close();
                }
                else
                {
                    Window.RefreshMain(false);
                }
            }
            catch (Exception ex)
            {
                // Any exception after the first line is logged as a fatal error and shown as a
                // generic update message while the window stays open. Submits that already
                // succeeded before the failure are not undone here.
                LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("GeneralConfigurationUpdateError"));
            }
        }

        #endregion
    }
}
