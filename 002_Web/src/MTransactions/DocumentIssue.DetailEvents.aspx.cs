using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using Web.BusinessFunctions;
using Web.WebUserControls;
using DorneTia;

namespace Web.MTransactions
{
    public partial class DocumentIssue : WebUIBasePage
    {
        /// <summary>
        /// Evento chamado sempre que altera o código do artigo
        /// </summary>
        /// <param name="sender">Controlo que originou o evento.</param>
        /// <param name="e">Parâmetros do evento.</param>
        protected void txtArticleCode_TextChanged(object sender, EventArgs e)
        {
            // Nothing is changed unless the document is open and may be edited.
            if (DocumentIsOpenedAndCanProceed() == false)
                return;

            Article articleInfo = null;
            ArticleMatrix matrix = null;
            ArticleIssueNumber magazine = null;

            // An empty code clears the line being edited instead of looking up an article.
            if (string.IsNullOrEmpty(txtArticleCode.Text) == false)
            {
                BFArticle bfArticle = new BFArticle(CompanyDatabase, generalConfiguration);
                BFDocument bfDocument = new BFDocument(CompanyDatabase, generalConfiguration);

                //Get article from input code
                // Check for a supplier article code when the document is a provider and UseSupplierArticleCodes is enabled
                bfArticle.GetArticleFromCode(txtArticleCode.Text, DocumentHeader.EntityType == (byte)eEntityType.Supplier && generalConfiguration.UseSupplierArticleCodes ? DocumentHeader.EntityID : null, out articleInfo, out matrix, out magazine);
                // Inactive articles are refused the same way as codes that are not found.
                if (articleInfo == null || articleInfo.IsActive == false)
                {
                    txtArticleCode.Focus();
                    cvArticleCode.IsValid = false;
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueErrorArticleNotFound"), false);
                    return;
                }

                //Check if article type is valid for this document type
                bool isValid = true;
                string message = Resource.GetString("DocumentIssueErrorInvalidArticleType");
                // Sale, order and budgeting documents allow any article type. Fabrication allows only
                // composition articles with fabrication production type, and only once per document.
                switch (DocumentIssueType)
                {
                    case eDocumentIssueType.CustomerStandard:
                    case eDocumentIssueType.CustomerOrder:
                    case eDocumentIssueType.SupplierStandard:
                    case eDocumentIssueType.SupplierOrder:
                    case eDocumentIssueType.Budgeting:
                        //Normally fabrication articles will not be shown in new documents, but might stay in the documents if the type changes
                        //so we must allow articles to be issued.
                        isValid = true;
                        break;
                    case eDocumentIssueType.Fabrication:
                        isValid = articleInfo.ArticleType == (byte)eArticleType.Composition && articleInfo.ProductionType == (byte)eArticleProductionType.Fabrication;
                        message = Resource.GetString("DocumentIssueErrorInvalidArticleTypeForFabrication");

                        //If it's a fabrication document it shouldn't have more than one row for the same article.
                        //So we must check if the article is already in this document.
                        if (isValid && IsDocumentSaved())
                        {
                            if (bfDocument.ExistsInDocument(DocumentHeader.ID, articleInfo.ID, null, null, null))
                            {
                                isValid = false;
                                message = Resource.GetString("DocumentIssueErrorFabricationArticleAlreadyInDocument");
                            }
                        }

                        break;
                }

                if (isValid == false)
                {
                    txtArticleCode.Focus();
                    cvArticleCode.IsValid = false;
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), message, false);
                    return;
                }

                // The article must also be available in the service zone of the current terminal.
                if (bfArticle.IsAvailableForServiceZone(CurrentSession.TerminalConfiguration.ServiceZone, articleInfo.ID) == false)
                {
                    txtArticleCode.Focus();
                    cvArticleCode.IsValid = false;
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueErrorInvalidArticleForCurrentServiceZone"), false);
                    return;
                }

                // The previous line is reset only after all checks pass, so a rejected code leaves
                // the line being edited as it was.
                ResetEditingDocumentDetail(false, false, false);

                //Set values for document
                bfDocument.SetDocumentDetailWithArticleInformation(CurrentSession.CompanyCertificationCountry, ref DocumentHeader, DocumentForeign.DocumentCurrency, ref EditingDocumentDetail, articleInfo, new BFDocument.cSetDocumentDetailOverwriteInformation() { TypedArticleCode = txtArticleCode.Text, ArticleMatrix = matrix, ArticleIssueNumber = magazine, PriceType = (ePriceType)Convert.ToByte(ddlPriceType.SelectedValue), DiscountPercentage1 = DocumentIssueType == eDocumentIssueType.Fabrication ? (double?)0 : null, DiscountPercentage2 = DocumentIssueType == eDocumentIssueType.Fabrication ? (double?)0 : null, PromotionType = DocumentIssueType == eDocumentIssueType.Fabrication ? ePromotionType.None : (ePromotionType?)null, UserAccountID = CurrentSession.UserAccount.ID });

                ShowEditingDocumentDetail();
                ApplyAccessToFormFieldsForCurrentDocument();

                //Trigger the appropriate event to force the user to insert the article extra information, if applicable
                switch ((eArticleType)EditingDocumentDetail.Article.ArticleType)
                {
                    case eArticleType.Matrix:
                        if (matrix == null)
                            DocumentDetailsEvents(sender, new CommandEventArgs("DetailPropertyMatrix", EditingDocumentDetail.ID), eDetailEventOnExternalWindowConfirmation.CallRefreshEditingDetail);
                        break;
                    case eArticleType.Magazine:
                        if (magazine == null || magazine.ID == 0)
                            DocumentDetailsEvents(sender, new CommandEventArgs("DetailPropertyMagazine", EditingDocumentDetail.ID), eDetailEventOnExternalWindowConfirmation.CallDetailRefreshStock);
                        break;
                }

                SetFocusOnFirstValidField();
            }
            else
            {
                ResetEditingDocumentDetail(true, true, false);
            }
        }

        /// <summary>
        /// Evento chamado quando a designação do artigo é alterada.
        /// </summary>
        /// <param name="sender">Controlo que despoletou o evento.</param>
        /// <param name="e">Parametros do evento.</param>
        protected void txtDesignation_TextChanged(object sender, EventArgs e)
        {
            EditingDocumentDetail.Designation = txtDesignation.Text;
        }

        /// <summary>
        /// Evento chamado quando se pressiona o botão de detalhes do tipo de artigo.
        /// </summary>
        /// <param name="sender">Controlo que despoletou o evento.</param>
        /// <param name="e">Parametros do evento.</param>
        protected void ibArticleTypeProperty_Command(object sender, CommandEventArgs e)
        {
            switch ((eArticleType)EditingDocumentDetail.Article.ArticleType)
            {
                case eArticleType.Matrix:
                    DocumentDetailsEvents(sender, new CommandEventArgs("DetailPropertyMatrix", EditingDocumentDetail.ID), eDetailEventOnExternalWindowConfirmation.CallRefreshEditingDetail);
                    break;
                case eArticleType.Magazine:
                    DocumentDetailsEvents(sender, new CommandEventArgs("DetailPropertyMagazine", EditingDocumentDetail.ID), eDetailEventOnExternalWindowConfirmation.CallDetailRefreshStock);
                    break;
                case eArticleType.Composition:
                    DocumentDetailsEvents(sender, new CommandEventArgs("DetailPropertyComposition", 0));
                    break;
            }
        }

        /// <summary>
        /// Evento chamado quando se pressiona o botão de detalhes da promoção.
        /// </summary>
        /// <param name="sender">Controlo que despoletou o evento.</param>
        /// <param name="e">Parametros do evento.</param>
        protected void ibArticlePromotionProperty_Command(object sender, CommandEventArgs e)
        {
            DocumentDetailsEvents(sender, new CommandEventArgs("DetailPropertyPromotion", EditingDocumentDetail.ID));
        }

        /// <summary>
        /// Evento chamado quando se altera o código da entidade.
        /// </summary>
        /// <param name="sender">Controlo que despoletou o evento.</param>
        /// <param name="e">Parametros do evento.</param>
        protected void txtEditingDetailsEntityCode_TextChanged(object sender, EventArgs e)
        {
            ValidateEditingDetailEntity(true);
        }

        /// <summary>
        /// Valida a entidade da nova linha do documento.
        /// </summary>
        /// <param name="canUpdatePrices">Obtém ou define um valor que indica se os preços da linha podem ser atualizados.</param>
        /// <returns>Flag que indica se a entidade é válida.</returns>
        private bool ValidateEditingDetailEntity(bool canUpdatePrices)
        {
            bool validEntity = false;

            // The entity and its name are cleared first, so any invalid input leaves the line with
            // no entity.
            EditingDocumentDetail.EntityID = null;
            txtEditingDetailsEntityName.Text = "";
            if (string.IsNullOrEmpty(txtEditingDetailsEntityCode.Text) == false)
            {
                int code;
                if (int.TryParse(txtEditingDetailsEntityCode.Text, out code))
                {
                    BFEntity bfEntity = new BFEntity(CompanyDatabase, generalConfiguration);
                    Entity entityInfo = bfEntity.GetEntityFromCode(code);
                    // The entity must exist, be active and not be blocked, and its type must match
                    // the document's entity type or be Both.
                    if (entityInfo != null && entityInfo.IsBlocked == false && entityInfo.IsActive)
                    {
                        if (entityInfo.EntityType == DocumentHeader.EntityType || entityInfo.EntityType == (byte)eEntityType.CustomerAndSupplier)
                        {
                            validEntity = true;
                            txtEditingDetailsEntityName.Text = entityInfo.Name;
                            new BFDocument(CompanyDatabase, generalConfiguration).SetEntityInDocumentDetail(DocumentHeader, ref EditingDocumentDetail, entityInfo.ID, canUpdatePrices);
                            ShowEditingDocumentDetail();
                        }
                        else
                        {
                            wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueErrorInvalidEntityType"));
                        }
                    }
                    else
                    {
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueErrorEntityNotFound"));
                    }
                }
                else
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueErrorEntityNotFound"));
                }
            }
            else
            {
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueErrorEntityNotFound"));
            }

            // On failure, focus returns to the entity code field and the validator label is shown.
            if (validEntity == false)
                FocusFieldClientID = txtEditingDetailsEntityCode.ClientID;

            lblEditingDetailsEntityCodeValidator.Visible = !validEntity;

            return validEntity;
        }

        /// <summary>
        /// Evento chamado quando se pressiona o botão de detalhes da entidade.
        /// </summary>
        /// <param name="sender">Controlo que despoletou o evento.</param>
        /// <param name="e">Parametros do evento.</param>
        protected void ibEditingDetailsEntityCode_Click(object sender, ImageClickEventArgs e)
        {
            DocumentDetailsEvents(sender, new CommandEventArgs("DetailEntity", EditingDocumentDetail.ID), eDetailEventOnExternalWindowConfirmation.CallRefreshEditingDetail);
        }

        /// <summary>
        /// Evento chamado quando se altera a unidade.
        /// </summary>
        /// <param name="sender">Controlo que despoletou o evento.</param>
        /// <param name="e">Parametros do evento.</param>
        protected void ddlUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The unit price is normalised to one base unit before the unit changes, so the price
            // scales with the new unit's absolute value. Example: 12.00 for a box with absolute
            // value 12 gives 1.00 per base unit, and switching to a unit of 6 gives 6.00. A zero
            // UnitAbsoluteValue would make this division throw on decimal.
            decimal originalPrice;
            if (DocumentHeader.PricesIncludeTax)
                originalPrice = EditingDocumentDetail.UnitaryPriceWithTaxesBeforeDiscounts / (decimal)EditingDocumentDetail.UnitAbsoluteValue;
            else
                originalPrice = EditingDocumentDetail.UnitaryPriceWithoutTaxesBeforeDiscounts / (decimal)EditingDocumentDetail.UnitAbsoluteValue;

            EditingDocumentDetail.Unit = new BFUnit(CompanyDatabase).GetUnitInfo(Convert.ToInt32(ddlUnit.SelectedValue));
            EditingDocumentDetail.UnitID = EditingDocumentDetail.Unit.ID;
            EditingDocumentDetail.UnitAbsoluteValue = EditingDocumentDetail.Unit.AbsoluteValue;
            UpdateComponentsQuantity(ref EditingDocumentDetail);
            ShowEditingDocumentDetailExtraInformation();

            //Restore the unit price
            if (DocumentHeader.PricesIncludeTax)
                EditingDocumentDetail.UnitaryPriceWithTaxesBeforeDiscounts = originalPrice * (decimal)EditingDocumentDetail.UnitAbsoluteValue;
            else
                EditingDocumentDetail.UnitaryPriceWithoutTaxesBeforeDiscounts = originalPrice * (decimal)EditingDocumentDetail.UnitAbsoluteValue;

            // A matching trade agreement already recalculates the line, so the explicit
            // recalculation only runs when no agreement applies.
            if (ApplyTradeAgreement() == false)
            {
                if (DocumentHeader.PricesIncludeTax)
                    RecalculateDetailValues(ref EditingDocumentDetail, eDocumentDetailOriginalValueField.UnitaryPriceWithTaxesBeforeDiscounts, false);
                else
                    RecalculateDetailValues(ref EditingDocumentDetail, eDocumentDetailOriginalValueField.UnitaryPriceWithoutTaxesBeforeDiscounts, false);
            }

            ApplyAccessToFormFieldsAndRedrawMenu();
        }

        /// <summary>
        /// Evento chamado quando se altera o regime de IVA.
        /// </summary>
        /// <param name="sender">Controlo que despoletou o evento.</param>
        /// <param name="e">Parametros do evento.</param>
        protected void ddlTaxFee_SelectedIndexChanged(object sender, EventArgs e)
        {
            TaxFee selectedTaxFee = null;
            cEditingDocumentDetailTax ddft = new cEditingDocumentDetailTax();

            // Only the first tax entry is replaced here; other entries in the list are kept.
            if (EditingDocumentDetail.DocumentDetailTaxFees.Any())
                EditingDocumentDetail.DocumentDetailTaxFees.Remove(EditingDocumentDetail.DocumentDetailTaxFees.First());

            // "0" is the dropdown's no-selection value, so selectedTaxFee stays null and no tax
            // entry is inserted.
            if (ddlTaxFee.SelectedValue != "0")
                dicCachedTaxFees.TryGetValue(Convert.ToInt32(ddlTaxFee.SelectedValue), out selectedTaxFee);

            BFTax bfTax = new BFTax(CompanyDatabase, generalConfiguration);
            bfTax.FillTaxFeeRatesForTaxFee(ref ddlTaxFeeRates, selectedTaxFee, DocumentHeader.DocumentDate, (eEntityType)DocumentHeader.EntityType, localCurrency, DocumentForeign.DocumentCurrency, null, null, null, null, null, null);
            if (selectedTaxFee != null)
            {
                ddft.TaxFeeID = selectedTaxFee.ID;
                ddft.Type = (eTaxFeeType)selectedTaxFee.Type;
                ddft.ApplyOrder = selectedTaxFee.ApplyOrder;
                ddft.IncludePreviousTaxesFees = selectedTaxFee.IncludePreviousTaxesFees;
                ddft.TaxablePercentageOfPrice = selectedTaxFee.TaxablePercentageOfPrice;
                bfTax.LoadTaxesOnTax(ref ddft.TaxesOnTax, selectedTaxFee.ID);
                // Inserted at index 0 so it takes the slot removed above.
                EditingDocumentDetail.DocumentDetailTaxFees.Insert(0, ddft);
                if (ddlTaxFeeRates.Items.Count > 0)
                    ddlTaxFeeRates.SelectedIndex = 0;
            }

            // Called directly so the rate fields are refreshed and the line recalculated even when
            // the rate list is empty or its selection did not change.
            ddlTaxFeeRates_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Evento chamado quando se altera o escalão do regime de IVA.
        /// </summary>
        /// <param name="sender">Controlo que despoletou o evento.</param>
        /// <param name="e">Parametros do evento.</param>
        protected void ddlTaxFeeRates_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlTaxFeeRates.Items.Count > 0)
            {
                // The rate is written to the entry with the lowest ApplyOrder, and the fields are
                // cleared first so nothing from the previous rate is left behind if no matching
                // rate is found below.
                cEditingDocumentDetailTax tax = EditingDocumentDetail.DocumentDetailTaxFees.OrderBy(ddtf => ddtf.ApplyOrder).First();
                tax.Percentage = 0f;
                tax.FixedAmount = 0;
                tax.SAFTDesignationID = 0;
                tax.SAFTLocation = 0;
                tax.TaxFeeRateEDICodeType = eTaxFeeRateEDICodeType.NotDefined;

                BFTax bfTax = new BFTax(CompanyDatabase, generalConfiguration);
                BFCalculation bfCalculation = new BFCalculation(CompanyDatabase, generalConfiguration);
                Currency localCurrency = CompanyDatabase.Currencies.Single(c => c.ID == generalConfiguration.LocalCurrencyID);
                // Unbounded rates are resolved by BFTax from the selected value instead of being
                // looked up as a TaxFeeRate row.
                if (bfTax.HasUnboundedTaxFeeRate(ddlTaxFeeRates.SelectedValue) == false)
                {
                    IQueryable<TaxFeeRate> query = CompanyDatabase.TaxFeeRates.Where(tfr => tfr.ID == Convert.ToInt32(ddlTaxFeeRates.SelectedValue));
                    if (query.Any())
                    {
                        TaxFeeRate ddlTaxFeeSelectedRate = query.First();
                        tax.Percentage = ddlTaxFeeSelectedRate.Percentage;
                        tax.SAFTDesignationID = ddlTaxFeeSelectedRate.SAFTDesignationID;
                        tax.SAFTLocation = ddlTaxFeeSelectedRate.SAFTLocation;
                        tax.TaxFeeRateEDICodeType = (eTaxFeeRateEDICodeType?)ddlTaxFeeSelectedRate.EDICodeType;

                        // The fixed amount is stored in local currency, so it is converted for
                        // foreign-currency documents, using purchase rates for suppliers and sale
                        // rates otherwise.
                        if (DocumentHeader.DocumentCurrencyID == generalConfiguration.LocalCurrencyID)
                            tax.FixedAmount = ddlTaxFeeSelectedRate.FixedAmount;
                        else if (DocumentHeader.EntityType == (byte)eEntityType.Supplier)
                            tax.FixedAmount = bfCalculation.ConvertCurrency(localCurrency, ddlTaxFeeSelectedRate.FixedAmount, DocumentForeign.DocumentCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Purchase);
                        else
                            tax.FixedAmount = bfCalculation.ConvertCurrency(localCurrency, ddlTaxFeeSelectedRate.FixedAmount, DocumentForeign.DocumentCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
                    }
                }
                else
                {
                    // An unbounded rate fills either a percentage or a fixed amount, depending on
                    // the tax type.
                    if ((eTaxFeeType)tax.Type == eTaxFeeType.Percentage)
                        tax.Percentage = bfTax.GetUnboundTaxFeeRatePercentage(ddlTaxFeeRates.SelectedValue);
                    else
                        tax.FixedAmount = bfTax.GetUnboundTaxFeeRateAmount(ddlTaxFeeRates.SelectedValue);

                    tax.SAFTDesignationID = bfTax.GetUnboundTaxFeeRateSAFTDesignationID(ddlTaxFeeRates.SelectedValue);
                    tax.SAFTLocation = bfTax.GetUnboundTaxFeeRateSAFTLocation(ddlTaxFeeRates.SelectedValue);
                    tax.TaxFeeRateEDICodeType = bfTax.GetUnboundTaxFeeRateEDICodeType(ddlTaxFeeRates.SelectedValue);
                }
            }


            // The recalculation keeps the price the user sees (with or without tax) fixed and
            // derives the other values from it.
            if (DocumentHeader.PricesIncludeTax)
                RecalculateDetailValues(ref EditingDocumentDetail, eDocumentDetailOriginalValueField.UnitaryPriceWithTaxesBeforeDiscounts, false);
            else
                RecalculateDetailValues(ref EditingDocumentDetail, eDocumentDetailOriginalValueField.UnitaryPriceWithoutTaxesBeforeDiscounts, false);
        }

        /// <summary>
        /// Evento chamado quando um dos tipos de imposto é alterado.
        /// </summary>
        /// <param name="sender">Controlo que despoletou o evento.</param>
        /// <param name="e">Parametros do evento.</param>
        protected void lbChangedTaxes_Command(object sender, CommandEventArgs e)
        {
            ShowEditingDocumentDetail();
            if (DocumentHeader.PricesIncludeTax)
                RecalculateDetailValues(ref EditingDocumentDetail, eDocumentDetailOriginalValueField.UnitaryPriceWithTaxesBeforeDiscounts, false);
            else
                RecalculateDetailValues(ref EditingDocumentDetail, eDocumentDetailOriginalValueField.UnitaryPriceWithoutTaxesBeforeDiscounts, false);
        }

        /// <summary>
        /// Evento chamado quando se altera o preço unitário.
        /// </summary>
        /// <param name="sender">Controlo que despoletou o evento.</param>
        /// <param name="e">Parametros do evento.</param>
        protected void txtUnitaryPrice_TextChanged(object sender, EventArgs e)
        {
            cvUnitaryPrice.IsValid = true;
            // The true argument to IsValidDecimal is passed through as given. On invalid input
            // only the validator is flagged and the line stays unchanged.
            if (WebUIBaseDefinitions.IsValidDecimal(txtUnitaryPrice.Text, true) == true)
            {
                //If set has fixed or new price promotion then we must remove them, by setting the promotion to none
                if (EditingDocumentDetail.PromotionType == ePromotionType.DiscountFixedAmount || EditingDocumentDetail.PromotionType == ePromotionType.FixedPrice)
                {
                    EditingDocumentDetail.PromotionID = null;
                    EditingDocumentDetail.PromotionType = ePromotionType.None;
                    EditingDocumentDetail.PromotionDiscountFixedAmount = 0;
                    ibArticlePromotionProperty.Visible = false;
                }

                // The text is rounded to the currency's article decimals before being parsed back,
                // so the stored price matches what is shown.
                txtUnitaryPrice.Text = WebUIBaseDefinitions.ConvertToDecimal(txtUnitaryPrice.Text).ToString(Global.GetValueStringFormat(DocumentForeign.DocumentCurrency.ArticleDecimals));

                //Update the price
                if (DocumentHeader.PricesIncludeTax)
                {
                    EditingDocumentDetail.UnitaryPriceWithTaxesBeforeDiscounts = WebUIBaseDefinitions.ConvertToDecimal(txtUnitaryPrice.Text);
                    RecalculateDetailValues(ref EditingDocumentDetail, eDocumentDetailOriginalValueField.UnitaryPriceWithTaxesBeforeDiscounts, false);
                }
                else
                {
                    EditingDocumentDetail.UnitaryPriceWithoutTaxesBeforeDiscounts = WebUIBaseDefinitions.ConvertToDecimal(txtUnitaryPrice.Text);
                    RecalculateDetailValues(ref EditingDocumentDetail, eDocumentDetailOriginalValueField.UnitaryPriceWithoutTaxesBeforeDiscounts, false);
                }
                // Runs after the recalculation, so an agreement's discounts override any discounts
                // already on the line.
                ApplyTradeAgreement();
            }
            else
            {
                cvUnitaryPrice.IsValid = false;
            }
        }

        /// <summary>
        /// Aplica o acordo de venda.
        /// </summary>
        private bool ApplyTradeAgreement()
        {
            // Returns true only when an agreement is active on the document date, the price is in
            // range, and it sets at least one discount. Only then has it recalculated the line.
            cEditingTradeAgreement tradeAgreement = new BFArticle(CompanyDatabase, generalConfiguration).GetArticleTradeAgreement(DocumentHeader, EditingDocumentDetail);

            if (tradeAgreement != null && tradeAgreement.IsActiveOnDocumentDate && tradeAgreement.IsPriceInRange)
            {
                if (tradeAgreement.DiscountPercentage1 != null || tradeAgreement.DiscountPercentage2 != null)
                {
                    if (tradeAgreement.DiscountPercentage1 != null)
                        EditingDocumentDetail.DiscountPercentage1 = (float)tradeAgreement.DiscountPercentage1;

                    if (tradeAgreement.DiscountPercentage2 != null)
                        EditingDocumentDetail.DiscountPercentage2 = (float)tradeAgreement.DiscountPercentage2;

                    // Discounts taken from the agreement are adjusted against the line's maximum
                    // discount.
                    new BFDocument(CompanyDatabase, generalConfiguration).FixDiscountPercentage(ref EditingDocumentDetail.DiscountPercentage1, ref EditingDocumentDetail.DiscountPercentage2, EditingDocumentDetail.MaximumDiscountPercentage);

                    if (DocumentHeader.PricesIncludeTax)
                        RecalculateDetailValues(ref EditingDocumentDetail, eDocumentDetailOriginalValueField.UnitaryPriceWithTaxesBeforeDiscounts, false);
                    else
                        RecalculateDetailValues(ref EditingDocumentDetail, eDocumentDetailOriginalValueField.UnitaryPriceWithoutTaxesBeforeDiscounts, false);

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Evento chamado quando se altera o campo da quantidade.
        /// </summary>
        /// <param name="sender">Controlo que despoletou o evento.</param>
        /// <param name="e">Parametros do evento.</param>
        protected void txtQuantity_TextChanged(object sender, EventArgs e)
        {
            cvQuantity.IsValid = true;
            if (WebUIBaseDefinitions.IsValidDouble(txtQuantity.Text))
            {
                // Rounding to the configured number of quantity decimals keeps the stored value
                // equal to the displayed text.
                EditingDocumentDetail.Quantity = Math.Round(WebUIBaseDefinitions.ConvertToDouble(txtQuantity.Text), (int)generalConfiguration.QuantityNumberOfDecimals);
                txtQuantity.Text = EditingDocumentDetail.Quantity.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
                // A quantity typed directly replaces the X*Y*Z breakdown with X = quantity and Y =
                // Z = 1.
                EditingDocumentDetail.QuantityX = EditingDocumentDetail.Quantity;
                EditingDocumentDetail.QuantityY = 1;
                EditingDocumentDetail.QuantityZ = 1;
                EditingDocumentDetail.QuantityForTotal = EditingDocumentDetail.Quantity;
                // With a take-X-pay-Y promotion, only the quantity that is paid counts toward the
                // total. For example, take 3 pay 2 on 6 units charges for 4 units, as given by
                // CalculateQuantityForTotal.
                if (EditingDocumentDetail.PromotionType == ePromotionType.TakeXPayY)
                {
                    EditingDocumentDetail.QuantityForTotal = new BFCalculation(CompanyDatabase, generalConfiguration).CalculateQuantityForTotal(EditingDocumentDetail.Quantity, EditingDocumentDetail.PromotionTakeX, EditingDocumentDetail.PromotionPayY);
                }
                UpdateComponentsQuantity(ref EditingDocumentDetail);

                // Quantity-based discount policies are applied before trade agreements, so an
                // agreement's discounts take precedence.
                new BFDocument(CompanyDatabase, generalConfiguration).SetDiscountPercentageFromFixedAndRappelQuantityDiscountPolicy(DocumentHeader, ref EditingDocumentDetail);

                if (ApplyTradeAgreement() == false)
                {
                    if (DocumentHeader.PricesIncludeTax)
                        RecalculateDetailValues(ref EditingDocumentDetail, eDocumentDetailOriginalValueField.UnitaryPriceWithTaxesBeforeDiscounts, false);
                    else
                        RecalculateDetailValues(ref EditingDocumentDetail, eDocumentDetailOriginalValueField.UnitaryPriceWithoutTaxesBeforeDiscounts, false);
                }
            }
            else
            {
                cvQuantity.IsValid = false;
            }
        }

        /// <summary>
        /// Evento chamado quando se altera o campo da quantidade X.
        /// </summary>
        /// <param name="sender">Controlo que despoletou o evento.</param>
        /// <param name="e">Parametros do evento.</param>
        protected void txtQuantityX_TextChanged(object sender, EventArgs e)
        {
            QuantityXOrYOrZChanged(ref txtQuantityX, ref cvQuantityX, ref EditingDocumentDetail.QuantityX);
        }

        /// <summary>
        /// Evento chamado quando se altera o campo da quantidade Y.
        /// </summary>
        /// <param name="sender">Controlo que despoletou o evento.</param>
        /// <param name="e">Parametros do evento.</param>
        protected void txtQuantityY_TextChanged(object sender, EventArgs e)
        {
            QuantityXOrYOrZChanged(ref txtQuantityY, ref cvQuantityY, ref EditingDocumentDetail.QuantityY);
        }

        /// <summary>
        /// Evento chamado quando se altera o campo da quantidade Z.
        /// </summary>
        /// <param name="sender">Controlo que despoletou o evento.</param>
        /// <param name="e">Parametros do evento.</param>
        protected void txtQuantityZ_TextChanged(object sender, EventArgs e)
        {
            QuantityXOrYOrZChanged(ref txtQuantityZ, ref cvQuantityZ, ref EditingDocumentDetail.QuantityZ);
        }

        /// <summary>
        /// Called when the quantity x or y or z has changed.
        /// </summary>
        /// <param name="txtQuantityXOrYOrZ">The quantity (X,Y or Z) text box.</param>
        /// <param name="cvQuantityXOrYOrZ">The quantity (X,Y or Z) custom validator.</param>
        /// <param name="quantityXOrYOrZ">The quantity x or y or z to set.</param>
        private void QuantityXOrYOrZChanged(ref TextBox txtQuantityXOrYOrZ, ref CustomValidator cvQuantityXOrYOrZ, ref double quantityXOrYOrZ)
        {
            cvQuantityXOrYOrZ.IsValid = true;
            if (WebUIBaseDefinitions.IsValidDouble(txtQuantityXOrYOrZ.Text))
            {
                quantityXOrYOrZ = Math.Round(WebUIBaseDefinitions.ConvertToDouble(txtQuantityXOrYOrZ.Text), (int)generalConfiguration.QuantityNumberOfDecimals);
                txtQuantityXOrYOrZ.Text = quantityXOrYOrZ.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));

                // The total quantity is always X*Y*Z. For example, 2 x 3 x 1.5 = 9. A zero in any
                // of them gives zero.
                EditingDocumentDetail.Quantity = EditingDocumentDetail.QuantityX * EditingDocumentDetail.QuantityY * EditingDocumentDetail.QuantityZ;
                EditingDocumentDetail.QuantityForTotal = EditingDocumentDetail.Quantity;
                if (EditingDocumentDetail.PromotionType == ePromotionType.TakeXPayY)
                {
                    EditingDocumentDetail.QuantityForTotal = new BFCalculation(CompanyDatabase, generalConfiguration).CalculateQuantityForTotal(EditingDocumentDetail.Quantity, EditingDocumentDetail.PromotionTakeX, EditingDocumentDetail.PromotionPayY);
                }
                UpdateComponentsQuantity(ref EditingDocumentDetail);

                new BFDocument(CompanyDatabase, generalConfiguration).SetDiscountPercentageFromFixedAndRappelQuantityDiscountPolicy(DocumentHeader, ref EditingDocumentDetail);

                if (ApplyTradeAgreement() == false)
                {
                    if (DocumentHeader.PricesIncludeTax)
                        RecalculateDetailValues(ref EditingDocumentDetail, eDocumentDetailOriginalValueField.UnitaryPriceWithTaxesBeforeDiscounts, false);
                    else
                        RecalculateDetailValues(ref EditingDocumentDetail, eDocumentDetailOriginalValueField.UnitaryPriceWithoutTaxesBeforeDiscounts, false);
                }
            }
            else
            {
                cvQuantityXOrYOrZ.IsValid = false;
            }
        }

        /// <summary>
        /// Evento chamado quando se altera o valor do primeiro desconto.
        /// </summary>
        /// <param name="sender">Controlo que despoletou o evento.</param>
        /// <param name="e">Parametros do evento.</param>
        protected void txtDiscount1_TextChanged(object sender, EventArgs e)
        {
            //Check if discount is a valid decimal value and reset it to the valid interval
            if (WebUIBaseDefinitions.IsValidDecimal(txtDiscount1.Text, false) == false)
            {
                revDiscount1.IsValid = false;
                return;
            }
            else
            {
                // The value is clamped to 0 to 100. For example, 150 becomes 100.
                float discountPercentage1 = WebUIBaseDefinitions.Limit(WebUIBaseDefinitions.ConvertToFloat(txtDiscount1.Text), 0, 100);
                txtDiscount1.Text = discountPercentage1.ToString(Global.GetPercentageStringFormat());

                // Check the maximum discount percentage (customer entity only)
                if (DocumentHeader.EntityType == (byte)eEntityType.Customer && new BFDocument(CompanyDatabase, generalConfiguration).AreValidDiscountPercentages(discountPercentage1, EditingDocumentDetail.DiscountPercentage2, EditingDocumentDetail.MaximumDiscountPercentage) == false)
                {
                    txtDiscount1.Text = EditingDocumentDetail.DiscountPercentage1.ToString(Global.GetPercentageStringFormat());
                    MessageBox.Show(this, "InvalidDiscountPercentage", "", Resource.GetFormatedString("DocumentIssueInformMaximumDiscountPercentage", EditingDocumentDetail.MaximumDiscountPercentage.ToString(Global.GetPercentageStringFormat())), "", MessageBox.eButtons.OK, MessageBox.eIcon.Error, false, "", false, true);
                    return;
                }

                //If set has percentage promotion then we must remove them, by resetting the promotion
                if (EditingDocumentDetail.PromotionType == ePromotionType.DiscountPercentage)
                {
                    EditingDocumentDetail.PromotionID = null;
                    EditingDocumentDetail.PromotionType = ePromotionType.None;
                    EditingDocumentDetail.PromotionDiscountPercentage = 0;
                    ibArticlePromotionProperty.Visible = false;
                }

                EditingDocumentDetail.DiscountPercentage1 = discountPercentage1;
                // The true argument is used only when recalculating after a discount change.
                if (DocumentHeader.PricesIncludeTax)
                    RecalculateDetailValues(ref EditingDocumentDetail, eDocumentDetailOriginalValueField.UnitaryPriceWithTaxesBeforeDiscounts, true);
                else
                    RecalculateDetailValues(ref EditingDocumentDetail, eDocumentDetailOriginalValueField.UnitaryPriceWithoutTaxesBeforeDiscounts, true);
            }
        }
    }
}
