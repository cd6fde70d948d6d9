/*
 * Validates, loads, shows and saves the one document line being edited on the document issue page.
 * The line lives in the EditingDocumentDetail field, and every method that replaces it also writes
 * it to Session[SESSION_NAME_DOCUMENT_DETAIL] so later requests see the same object.
 * EditDocumentDetail and StartEditingDetail load a line and fill the form through
 * ShowEditingDocumentDetail, which in turn calls the value and extra-information painters.
 * ConfirmDocumentDetail runs IsValidDocumentDetail, saves through BFDocument.ReplaceDocumentDetail
 * and ends with ResetEditingDocumentDetail, which starts a fresh empty line.
 * HasAllInformationToUpdate is the separate completeness check, which either shows an error or
 * opens the matching detail properties dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using Web.EDI;
using Web.WebUserControls;
using DorneTia;

namespace Web.MTransactions
{
    public partial class DocumentIssue : WebUIBasePage
    {
        #region GENERAL

        /// <summary>
        /// Returns true only when the editing line passes every check in turn: article present,
        /// matrix, global-order entity, magazine issue, serial numbers, batches, components, taxes,
        /// exemption reason, negative totals, zero quantity and, if TestCostPriceChange is true,
        /// the cost price warning. Each later check is guarded by RetVal, so the first failure
        /// stops the rest and the user sees only one message or dialog at a time.
        /// </summary>
        private bool HasAllInformationToUpdate(bool TestCostPriceChange)
        {
            // Starts true and is only ever lowered, so the RetVal && prefix on each block makes
            // the checks short-circuit in the order written.
            bool RetVal = true;

            // Must come first, since every following block reads EditingDocumentDetail.Article and
            // relies on RetVal being false when it is null.
            if (RetVal && EditingDocumentDetail.Article == null)
            {
                RetVal = false;
                cvArticleCode.IsValid = false;
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueDocumentDetailErrorNoArticleDefined"));
            }

            // A matrix article needs a chosen matrix combination; if none is set, the matrix
            // dialog opens in Insert mode instead of showing an error text.
            if (RetVal && EditingDocumentDetail.Article.ArticleType == (byte)eArticleType.Matrix && !EditingDocumentDetail.ArticleMatrixID.HasValue)
            {
                RetVal = false;
                DocumentDetailsEvents(null, new CommandEventArgs("DetailPropertyMatrix", (int)eDetailPropertiesDialogAction.Insert), eDetailEventOnExternalWindowConfirmation.CallDetailConfirmation);
            }

            // Global orders check the editing detail's entity here, before the serial,
            // batch and component checks.
            if (RetVal && DocumentHeader.InternalType == (byte)eDocumentInternalType.GlobalOrder)
            {
                // ValidateEditingDetailEntity decides the result here on its own; a false return
                // skips every later check.
                RetVal = ValidateEditingDetailEntity(false);
            }

            // Magazine articles need an issue number, asked for through the magazine dialog, in
            // the same way as the matrix case above.
            if (RetVal && EditingDocumentDetail.Article.ArticleType == (byte)eArticleType.Magazine && !EditingDocumentDetail.ArticleIssueNumberID.HasValue)
            {
                RetVal = false;
                DocumentDetailsEvents(null, new CommandEventArgs("DetailPropertyMagazine", (int)eDetailPropertiesDialogAction.Insert), eDetailEventOnExternalWindowConfirmation.CallDetailConfirmation);
            }

            // Serial numbers are only checked outside orders and inventories, for articles whose
            // serial control is not Ignore, when the license option is present and the serial
            // count differs from the quantity truncated to int (a quantity of 2.7 is compared as
            // 2).
            if (RetVal && DocumentHeader.TransactionType != (byte)eTransactionType.Order && DocumentHeader.TransactionType != (byte)eTransactionType.Inventory && EditingDocumentDetail.Article.TypeOfSerialNumber != ((byte)eTypeOfControlOfSerialNumber.Ignore) && CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches) && EditingDocumentDetail.DocumentDetailSerialNumbers.Count() != (int)EditingDocumentDetail.Quantity)
            {
                BFArticle bf = new BFArticle(CompanyDatabaseExtraReference, generalConfiguration);

                // When serials are generated internally, the list is made to fit the quantity here
                // and RetVal stays true; otherwise the user must supply them.
                if (bf.ShouldGenerateInternalSerialNumbers(DocumentHeader, (eTypeOfControlOfSerialNumber)EditingDocumentDetail.Article.TypeOfSerialNumber))
                {
                    if (EditingDocumentDetail.DocumentDetailSerialNumbers.Count() > (int)EditingDocumentDetail.Quantity)
                    {
                        // Need to remove some
                        EditingDocumentDetail.DocumentDetailSerialNumbers.RemoveRange((int)(EditingDocumentDetail.Quantity), EditingDocumentDetail.DocumentDetailSerialNumbers.Count() - (int)EditingDocumentDetail.Quantity);
                    }
                    else
                    {
                        // Adds only the shortfall: with quantity 5 and 3 serials, 2 unique serials
                        // are generated into the same list through the ref argument.
                        bf.GenerateUniqueSerialNumbers(CurrentSession.ApplicationInfo, EditingDocumentDetail.ArticleID, ref EditingDocumentDetail.DocumentDetailSerialNumbers, (int)EditingDocumentDetail.Quantity - EditingDocumentDetail.DocumentDetailSerialNumbers.Count());
                    }
                }
                else if (!new BFArticle(CompanyDatabase, generalConfiguration).HasCorrectSerialNumbersForQuantity((eTypeOfControlOfSerialNumber)EditingDocumentDetail.Article.TypeOfSerialNumber, EditingDocumentDetail.DocumentDetailSerialNumbers, (int)EditingDocumentDetail.Quantity))
                {
                    // Serial numbers entered by hand that don't fit the quantity open the serial
                    // number dialog, and the line is not accepted.
                    DocumentDetailsEvents(null, new CommandEventArgs("DetailPropertySerialNumber", (int)eDetailPropertiesDialogAction.Insert), eDetailEventOnExternalWindowConfirmation.CallDetailConfirmation);

                    RetVal = false;
                }
            }

            // The batch check needs all of these: a transaction that is not an order or inventory,
            // batch stock control on the document type, an article controlled by batch, and the
            // license option.
            if (RetVal && DocumentHeader.TransactionType != (byte)eTransactionType.Order && DocumentHeader.TransactionType != (byte)eTransactionType.Inventory && DocumentHeader.DocumentType.StockControlByBatch && EditingDocumentDetail.Article.ShouldDoStockControl == (byte)eShouldDoStockControl.YesByBatch && CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches))
            {
                double CalculatedBatchesTotalQuantity = 0;

                if (EditingDocumentDetail.DocumentDetailBatches.Any())
                {
                    // Sums the quantities of all batches; with no batches the total stays 0, so
                    // any non-zero quantity fails.
                    CalculatedBatchesTotalQuantity = EditingDocumentDetail.DocumentDetailBatches.Select(db => db.Quantity).Sum();
                }


                // Exact double comparison: batches of 3 and 2 pass for a quantity of 5, and any
                // other total opens the batch dialog.
                if (CalculatedBatchesTotalQuantity != EditingDocumentDetail.Quantity)
                {
                    RetVal = false;
                    DocumentDetailsEvents(null, new CommandEventArgs("DetailPropertyBatches", (int)eDetailPropertiesDialogAction.Insert), eDetailEventOnExternalWindowConfirmation.CallDetailConfirmation);
                }

            }

            // Components of a composition are checked outside orders and budgets, and only for
            // industrial transformations or for lines whose production type is not Fabrication.
            if (RetVal && DocumentHeader.TransactionType != eTransactionType.Order.AsByte() && DocumentHeader.TransactionType != eTransactionType.Budgeting.AsByte() && EditingDocumentDetail.Article.ArticleType == (byte)eArticleType.Composition)
            {
                if (DocumentHeader.TransactionType == (byte)eTransactionType.IndustrialTransformation || EditingDocumentDetail.ProductionType != eArticleProductionType.Fabrication)
                {
                    BFArticle bfArticle = new BFArticle(CompanyDatabase, generalConfiguration);

                    // One working date is taken before the loop, so every component is validated
                    // against the same date.
                    DateTime WorkingDate = Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

                    foreach (cEditingDocumentDetailComponent DetailComponent in EditingDocumentDetail.DocumentDetailCompositions)
                    {
                        // Stops at the first invalid component; the component list is not
                        // validated any further.
                        if (!bfArticle.IsValidComponent(DocumentHeader, EditingDocumentDetail.ID, DetailComponent, CurrentSession.ApplicationInfo, WorkingDate))
                        {
                            RetVal = false;
                            break;
                        }
                    }

                    if (!RetVal)
                    {
                        // Opens the composition dialog with the extra query text
                        // "&DoValidation=1", unlike the other dialogs, which get no extra
                        // argument.
                        DocumentDetailsEvents(null, new CommandEventArgs("DetailPropertyComposition", (int)eDetailPropertiesDialogAction.Insert), eDetailEventOnExternalWindowConfirmation.CallDetailConfirmation, "&DoValidation=1");
                    }
                }
            }

            if (RetVal)
            {
                // Tax rules depend on the certification country of the company as well as on the
                // document header and the line.
                eHasCorrectTaxesForDocumentResult ht = new BFTax(CompanyDatabase, generalConfiguration).DocumentDetailHasCorrectTaxes(CurrentSession.CompanyCertificationCountry, DocumentHeader, EditingDocumentDetail);
                if (ht != eHasCorrectTaxesForDocumentResult.AllOk)
                {
                    RetVal = false;
                    // Only four error results have a message; any other result that is not AllOk
                    // still rejects the line, but with no text shown.
                    switch (ht)
                    {
                        case eHasCorrectTaxesForDocumentResult.ErrorNoTaxesDefined:
                            wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueDocumentDetailErrorNoTaxesDefined"));
                            break;

                        case eHasCorrectTaxesForDocumentResult.ErrorOnlyOnePercentageTaxAllowed:
                            wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueDocumentDetailErrorOnlyOnePercentageTaxAllowed"));
                            break;

                        case eHasCorrectTaxesForDocumentResult.ErrorNotAllowedOtherTaxesOverPercentageTax:
                            wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueDocumentDetailErrorNotAllowedOtherTaxesOverPercentageTax"));
                            break;

                        case eHasCorrectTaxesForDocumentResult.ErrorTaxRateDoesntHaveSAFTDesignation:
                            wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueDocumentDetailErrorTaxRateDoesntHaveSAFTDesignation"));
                            break;
                    }
                }
            }

            // For customer documents without an exemption reason, the reason is asked for only
            // when the country or the general configuration requires one and BFTax finds that this
            // line needs it.
            if (RetVal && DocumentHeader.EntityType == (byte)eEntityType.Customer && !EditingDocumentDetail.TaxExemptionReasonID.HasValue)
            {
                if (CertificationTools.RequiresTaxExemptionReason(CurrentSession.CompanyCertificationCountry) || generalConfiguration.RequiresTaxExemptionReason)
                {
                    if (new BFTax(CompanyDatabase, generalConfiguration).RequiresTaxExemptionReason(DocumentHeader, EditingDocumentDetail))
                    {
                        RetVal = false;
                        DocumentDetailsEvents(null, new CommandEventArgs("DetailPropertyTaxExemptionReason", (int)eDetailPropertiesDialogAction.Insert), eDetailEventOnExternalWindowConfirmation.CallDetailConfirmation);
                    }
                }
            }

            // Negative prices
            if (RetVal)
            {
                // Stays empty when all totals are non-negative; the nested ifs keep only the first
                // negative total found, in the order with taxes, without taxes, applied taxes.
                string ErrorMsg = "";
                if (EditingDocumentDetail.TotalWithTaxes < 0)
                {
                    // The negative value is formatted with the article decimals of the document
                    // currency and inserted into the message.
                    ErrorMsg = Resource.GetFormatedString("DocumentIssueDocumentDetailErrorNegativeTotalWithTaxes", Global.GetFormatedValue(EditingDocumentDetail.TotalWithTaxes, DocumentForeign.DocumentCurrency.ArticleDecimals));
                }
                else
                {
                    if (EditingDocumentDetail.TotalWithoutTaxes < 0)
                    {
                        ErrorMsg = Resource.GetFormatedString("DocumentIssueDocumentDetailErrorNegativeTotalWithoutTaxes", Global.GetFormatedValue(EditingDocumentDetail.TotalWithoutTaxes, DocumentForeign.DocumentCurrency.ArticleDecimals));
                    }
                    else
                    {

                        if (EditingDocumentDetail.TotalAppliedTaxes < 0)
                        {
                            ErrorMsg = Resource.GetFormatedString("DocumentIssueDocumentDetailErrorNegativeTotalAppliedTaxes", Global.GetFormatedValue(EditingDocumentDetail.TotalAppliedTaxes, DocumentForeign.DocumentCurrency.ArticleDecimals));
                        }
                    }
                }

                if (!string.IsNullOrEmpty(ErrorMsg))
                {
                    RetVal = false;
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), ErrorMsg);
                }
            }

            // A zero quantity is rejected for non-descriptive lines unless the country rules allow
            // it for this document type's CV code and SAFT code.
            if (RetVal && EditingDocumentDetail.Quantity == 0 && !EditingDocumentDetail.IsDescriptive && !CertificationTools.CanHaveZeroQuantities(CurrentSession.CompanyCertificationCountry, (eDocumentTypeCVCode?)DocumentHeader.DocumentType.CVCode, DocumentHeader.DocumentTypeSAFTCode))
            {
                RetVal = false;
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueDocumentDetailErrorCantHaveQuantityZero"));
            }

            // Only runs when the caller asks for it, so a second pass can skip this test once the
            // user has confirmed.
            if (RetVal && TestCostPriceChange)
            {
                // Let's check if this changes net costs and stock control is account. If so, must warn user and ask for confirmation.
                if (WarnUserAboutNetCostPriceChanged(EditingDocumentDetail))
                {
                    RetVal = false;

                    // The method still returns false here; choosing Yes runs the client script
                    // ConfirmEditingDocumentDetailSkipCostPriceTest(), and No leaves the line
                    // unsaved.
                    MessageBox.Show(this, "DocumentDetailCostPriceChanged", "", Resource.GetString("DocumentIssueAskUserConfirmationForDetailThatChangeNetCostPrice"), "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning,
                        false, new List<MessageBox.cResponseAction>
                        {
                             new MessageBox.cResponseAction (MessageBox.eButton.Yes, "ConfirmEditingDocumentDetailSkipCostPriceTest();"),
                        },
                        false, true);

                }
            }

            return RetVal;
        }

        /// <summary>
        /// Replaces the editing line with an empty one and clears the form. The three flags let
        /// callers skip the grid refresh, skip the menu and access redraw, or skip the test that
        /// the document is still open.
        /// </summary>
        private void ResetEditingDocumentDetail(bool RefreshDocumentDetails = true, bool ApplyAccessToFormField = true, bool SkipDocumentOpenedTest = false)
        {
            if (!SkipDocumentOpenedTest)
            {
                // If the document can't proceed, nothing is reset and the current editing line
                // stays as it is.
                if (!DocumentIsOpenedAndCanProceed())
                {
                    return;
                }
            }

            EditingDocumentDetail = new cEditingDocumentDetail();
            // The new empty line is written to session at once, so a later request does not pick
            // up the line that was just saved or abandoned.
            Session[SESSION_NAME_DOCUMENT_DETAIL] = EditingDocumentDetail;

            ClearEditingFields();

            if (RefreshDocumentDetails)
            {
                ShowDocumentDetails();
            }

            if (ApplyAccessToFormField)
            {
                ApplyAccessToFormFieldsAndRedrawMenu();
            }

            // Focus goes back to the article code so the next line can be typed right away.
            FocusFieldClientID = txtArticleCode.ClientID;
        }

        /// <summary>
        /// Loads a saved line by its ID and shows it. On an open document the line must pass
        /// CanEditDetail and the form is filled for editing. On a closed document only the extra
        /// information is refreshed.
        /// </summary>
        private void EditDocumentDetail(int DocumentDetailID)
        {
            BFDocument bf = new BFDocument(CompanyDatabase, generalConfiguration);

            // If loading fails, the method leaves the form, the grid and the session as they were.
            if (!bf.LoadFromDocumentDetailID(DocumentDetailID, out EditingDocumentDetail))
            {
                return;
            }

            if (!DocumentHeader.IsClosed)
            {
                // The edit rights check applies only to open documents; a closed document can
                // still be viewed.
                if (!CanEditDetail(EditingDocumentDetail))
                {
                    return;
                }
            }

            // The maximum discount is recomputed on each load from the entity type, the line and
            // the user's own maximum, and is later shown by
            // ShowEditingDocumentDetailExtraInformation.
            EditingDocumentDetail.MaximumDiscountPercentage = bf.GetMaximumDiscount((eEntityType)DocumentHeader.EntityType, EditingDocumentDetail, CurrentSession.UserAccount.MaximumDiscountPercentage);

            // Stored in session only after the checks and the discount, so a rejected line never
            // reaches session.
            Session[SESSION_NAME_DOCUMENT_DETAIL] = EditingDocumentDetail;

            if (!DocumentHeader.IsClosed)
            {
                ClearEditingFields();
                ShowEditingDocumentDetail();
            }
            else
            {
                // Only update these fields since no editing is possible
                ShowEditingDocumentDetailExtraInformation();
            }

            ShowDocumentDetails();
            ApplyAccessToFormFieldsAndRedrawMenu();

            if (!DocumentHeader.IsClosed)
            {
                SetFocusOnFirstValidField();
            }
        }

        /// <summary>
        /// Empties the article, designation and entity fields, empties the unit and tax lists, and
        /// writes zero into the numeric boxes. Each zero uses the same format as real values:
        /// currency article decimals for prices and totals, the configured quantity decimals, and
        /// the percentage format for discounts.
        /// </summary>
        private void ClearEditingFields()
        {
            // Editing fields
            txtArticleCode.Text = "";
            txtDesignation.Text = "";
            txtDesignation.ToolTip = "";
            txtEditingDetailsEntityCode.Text = "";
            txtEditingDetailsEntityName.Text = "";
            lblEditingDetailsEntityCodeValidator.Visible = false;
            // The unit and tax lists are rebuilt by ShowEditingDocumentDetail, so emptying them
            // here leaves no choices from the previous line.
            ddlUnit.Items.Clear();
            ddlTaxFee.Items.Clear();
            ddlTaxFeeRates.Items.Clear();
            txtUnitaryPrice.Text = 0.ToString(Global.GetValueStringFormat(DocumentForeign.DocumentCurrency.ArticleDecimals));
            txtQuantity.Text = 0.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            txtDiscount1.Text = 0.ToString(Global.GetPercentageStringFormat());
            txtDiscount2.Text = 0.ToString(Global.GetPercentageStringFormat());
            txtTotal.Text = 0.ToString(Global.GetValueStringFormat(DocumentForeign.DocumentCurrency.ArticleDecimals));
        }

        /// <summary>
        /// Makes DetailToEdit the editing line and shows it. When SetFocusOnQuantity is true, focus
        /// goes to the single quantity box, or to the X box for units that use X, Y and Z
        /// quantities.
        /// </summary>
        private void StartEditingDetail(cEditingDocumentDetail DetailToEdit, bool SetFocusOnQuantity)
        {
            EditingDocumentDetail = DetailToEdit;
            Session[SESSION_NAME_DOCUMENT_DETAIL] = EditingDocumentDetail;

            ShowEditingDocumentDetail();

            ApplyAccessToFormFieldsAndRedrawMenu();

            if (SetFocusOnQuantity)
            {
                // Reads Unit from the new line, so DetailToEdit must already have its unit set.
                if (!EditingDocumentDetail.Unit.UseXYZQuantity)
                {
                    FocusFieldClientID = txtQuantity.ClientID;
                }
                else
                {
                    FocusFieldClientID = txtQuantityX.ClientID;
                }
            }
            else
            {
                SetFocusOnFirstValidField();
            }
        }

        /// <summary>
        /// Fills every editing control from EditingDocumentDetail. Only the first tax fee of the
        /// line is shown and used to select the tax and its rate.
        /// </summary>
        private void ShowEditingDocumentDetail()
        {
            cEditingDocumentDetailTax det = null;

            if (EditingDocumentDetail.DocumentDetailTaxFees.Any())
            {
                det = EditingDocumentDetail.DocumentDetailTaxFees.Select(ddtf => ddtf).First();
            }

            // Show editing detail
            ddlUnit.Items.Clear();
            // Lists units of the same unit type as the article, active ones plus the line's own
            // unit even when it is inactive, sorted by unit code, so an old line still shows its
            // unit.
            foreach (DorneTia.Unit myUnit in CompanyDatabase.Units.Where(u => u.UnitType == EditingDocumentDetail.Article.UnitType && (u.IsActive || u.ID == EditingDocumentDetail.UnitID)).OrderBy(u => u.UnitCode))
            {
                ddlUnit.Items.Add(new ListItem(string.Format("{0} - {1}", myUnit.UnitCode, myUnit.Designation), myUnit.ID.ToString()));
            }

            ddlTaxFee.Items.Clear();
            // The empty item with value "0" comes first, so a line with no tax selects nothing.
            ddlTaxFee.Items.Add(new ListItem("", "0"));
            // Only Tax and Fee types are offered, ordered by ApplyOrder and then by ID.
            foreach (TaxFee myTaxFee in dicCachedTaxFees.Values.Where(tf => tf.Type == (byte)eTaxFeeType.Tax || tf.Type == (byte)eTaxFeeType.Fee).OrderBy(tf => tf.ApplyOrder).ThenBy(tf => tf.ID))
            {
                if (myTaxFee.IsActive || (det != null && det.TaxFeeID == myTaxFee.ID))
                {
                    // An inactive tax is listed only when it is the line's current tax, and its
                    // name gets a leading "*".
                    ddlTaxFee.Items.Add(new ListItem(string.Format("{0}{1}", myTaxFee.IsActive ? "" : "*", myTaxFee.Designation), myTaxFee.ID.ToString()));
                }
            }

            txtArticleCode.Text = EditingDocumentDetail.Article.ArticleCode;
            txtDesignation.Text = EditingDocumentDetail.Designation;
            txtDesignation.ToolTip = EditingDocumentDetail.Designation;

            if (EditingDocumentDetail.EntityID.HasValue)
            {
                // The entity fields are filled only when the line has its own entity; otherwise
                // they keep what ClearEditingFields or an earlier fill left.
                DorneTia.Entity e = new BFEntity(CompanyDatabase, null).GetEntityInfo(EditingDocumentDetail.EntityID.Value);
                txtEditingDetailsEntityCode.Text = e.Code.ToString();
                txtEditingDetailsEntityName.Text = e.Name;
                txtEditingDetailsEntityName.ToolTip = e.Name;
            }


            // SetSafeDropdownValue is given the unit ID stored on the line after the list has been
            // rebuilt, so the value must be among the units listed above.
            Global.SetSafeDropdownValue(ref ddlUnit, EditingDocumentDetail.UnitID);

            if (det != null)
            {
                Global.SetSafeDropdownValue(ref ddlTaxFee, det.TaxFeeID);

                // Select right tax rate
                new BFTax(CompanyDatabase, generalConfiguration).FillTaxFeeRatesForTaxFee(ref ddlTaxFeeRates, det.TaxFeeID, det.Type, DocumentHeader.DocumentDate, (eEntityType)DocumentHeader.EntityType, localCurrency, DocumentForeign.DocumentCurrency, null, det.Percentage, det.FixedAmount, det.SAFTDesignationID, det.SAFTLocation, det.TaxFeeRateEDICodeType);
            }

            txtQuantity.Text = EditingDocumentDetail.Quantity.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            txtQuantityX.Text = EditingDocumentDetail.QuantityX.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            txtQuantityY.Text = EditingDocumentDetail.QuantityY.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            txtQuantityZ.Text = EditingDocumentDetail.QuantityZ.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));

            ShowEditingDocumentDetailValues();
            ShowEditingDocumentDetailExtraInformation();
        }

        /// <summary>
        /// Shows price, discounts and total on the same basis as the document. When
        /// PricesIncludeTax is set, the unit price and total include taxes; otherwise both exclude
        /// them. Prices are taken before discounts so the two discount boxes apply to them.
        /// </summary>
        private void ShowEditingDocumentDetailValues()
        {
            // Show values
            if (DocumentHeader.PricesIncludeTax)
            {
                txtUnitaryPrice.Text = EditingDocumentDetail.UnitaryPriceWithTaxesBeforeDiscounts.ToString(Global.GetValueStringFormat(DocumentForeign.DocumentCurrency.ArticleDecimals));
            }
            else
            {
                txtUnitaryPrice.Text = EditingDocumentDetail.UnitaryPriceWithoutTaxesBeforeDiscounts.ToString(Global.GetValueStringFormat(DocumentForeign.DocumentCurrency.ArticleDecimals));
            }

            txtDiscount1.Text = EditingDocumentDetail.DiscountPercentage1.ToString(Global.GetPercentageStringFormat());
            txtDiscount2.Text = EditingDocumentDetail.DiscountPercentage2.ToString(Global.GetPercentageStringFormat());

            if (DocumentHeader.PricesIncludeTax)
            {
                txtTotal.Text = EditingDocumentDetail.TotalWithTaxes.ToString(Global.GetValueStringFormat(DocumentForeign.DocumentCurrency.ArticleDecimals));
            }
            else
            {
                txtTotal.Text = EditingDocumentDetail.TotalWithoutTaxes.ToString(Global.GetValueStringFormat(DocumentForeign.DocumentCurrency.ArticleDecimals));
            }
        }

        /// <summary>
        /// On open documents, shows the matrix attributes, the stock and the maximum discount. On
        /// closed documents only the stock label in the separate extra area is updated.
        /// </summary>
        private void ShowEditingDocumentDetailExtraInformation()
        {
            if (!DocumentHeader.IsClosed)
            {
                if (!EditingDocumentDetail.ArticleMatrixID.HasValue)
                {
                    TDArticleExtraInformationArticleMatrix.Visible = false;
                }
                else
                {
                    TDArticleExtraInformationArticleMatrix.Visible = true;

                    string MatrixAttributesDesignation = new BFArticle(CompanyDatabase, generalConfiguration).GetMatrixAttributesDesignation(EditingDocumentDetail.ArticleMatrixID.Value);
                    // Long matrix attribute texts are cut to their first 80 characters before
                    // display.
                    if (MatrixAttributesDesignation.Length > 80)
                    {
                        MatrixAttributesDesignation = MatrixAttributesDesignation.Substring(0, 80);
                    }

                    lblArticleMatrixAttributesValue.Text = MatrixAttributesDesignation;
                }

                // Article stock (only available in case of document not being closed)
                lblArticleStockValue.Text = GetStock(EditingDocumentDetail).ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
                lblArticleMaximumDiscountPercentageValue.Text = string.Format("{0}%", EditingDocumentDetail.MaximumDiscountPercentage.ToString(Global.GetPercentageStringFormat()));
            }
            else
            {
                lblExtraArticleStockValue.Text = GetStock(EditingDocumentDetail).ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            }
        }

        /// <summary>
        /// Gets the article's stock in the document's source warehouse, filtered by matrix and
        /// magazine issue, and converts it to the editing unit by dividing by Unit.AbsoluteValue:
        /// 24 base units with an AbsoluteValue of 12 show as 2.
        /// </summary>
        private double GetStock(cEditingDocumentDetail documentDetail)
        {
            BFArticle bf = new BFArticle(CompanyDatabase, generalConfiguration);
            return (double)(bf.GetStock(DocumentForeign.SourceWarehouse.ID, documentDetail.ArticleID, documentDetail.ArticleMatrixID, documentDetail.ArticleIssueNumberID, null, null, null) / EditingDocumentDetail.Unit.AbsoluteValue);
        }

        /// <summary>
        /// Saves the editing line. Steps in order: open-document check, stock and EDI checks, save,
        /// inventory stock refresh, minimum stock warning, document recalculation, trade agreement
        /// and cost price processing, and finally a reset to a new empty line.
        /// </summary>
        private void ConfirmDocumentDetail()
        {
            if (!DocumentIsOpenedAndCanProceed())
            {
                return;
            }

            BFDocument bf = new BFDocument(CompanyDatabase, generalConfiguration);
            // Stops before any change when stock or EDI rules fail; IsValidDocumentDetail has
            // already shown the message.
            if (!IsValidDocumentDetail(bf))
            {
                return;
            }

            if (DocumentHeader.TransactionType == (byte)eTransactionType.Order)
            {
                // On orders, this must start with 0
                EditingDocumentDetail.DeliveredQuantity = 0;
            }

            // Stored before the save so the average cost price from before the change is still
            // available afterwards.
            KeepCurrentAverageCostPriceInSession();

            DocumentDetail ModifiedDocumentDetail;

            // Do we have stock control?
            bool HasAccessToStockControl = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);

            // Replaces the line that has EditingDocumentDetail.ID, passing the detail by ref and
            // the current working date and time, and returns the saved row in
            // ModifiedDocumentDetail.
            if (!bf.ReplaceDocumentDetail(HasAccessToStockControl, DocumentHeader, EditingDocumentDetail.ID, ref EditingDocumentDetail, Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company), out ModifiedDocumentDetail))
            {
                // The exception, if any, is logged as a fatal error with request details, and the
                // user gets a generic update error.
                if (bf.LastException != null)
                {
                    this.LogTools.Add(LogTools.eType.FatalError, bf.LastException.Message, Global.GetFormatedException(bf.LastException, Request));
                }

                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueErrorUpdatingDocumentDetail"));
                return;
            }

            if (DocumentHeader.TransactionType == (byte)eTransactionType.Inventory)
            {
                // Inventory lines record the available stock of the source warehouse on the saved
                // row.
                bf.UpdateCurrentAvailableStockInDocumentDetail(DocumentHeader.SourceWarehouseID, ModifiedDocumentDetail);
            }

            // Only a warning: the line is already saved when this message appears.
            if (CurrentArticleHasStockIsBelowMinimum())
            {
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString(SESSION_NAME_SHOW_MESSAGE_OF_STOCK_BELOW_MINIMUM));
            }

            RecalculateDocumentValues();

            RemoveDetailTableRowsSession();

            CheckAndWarnTradeAgreement(false);

            // Must run before ResetEditingDocumentDetail, which replaces EditingDocumentDetail
            // with an empty line.
            ProcessCostPriceChanging(false, EditingDocumentDetail);

            // Resets with the grid refresh and the access redraw, and repeats the open-document
            // test.
            ResetEditingDocumentDetail(true, true, false);
        }

        /// <summary>
        /// Returns true when the article is below its minimum stock in the source warehouse, for
        /// its matrix and issue number. It can only be true outside orders, when stock is
        /// accounted, minimum-stock warnings are on and the article is under stock control; in
        /// every other case it returns false.
        /// </summary>
        public bool CurrentArticleHasStockIsBelowMinimum()
        {
            // Let's check if article stock on document warehouse if below defined minimum on article
            if (DocumentHeader.TransactionType != (byte)eTransactionType.Order && generalConfiguration.AccountStock && generalConfiguration.WarnOnMinimumStock && EditingDocumentDetail.Article.ShouldDoStockControl != (byte)eShouldDoStockControl.No)
            {
                BFArticle bf = new BFArticle(CompanyDatabase, generalConfiguration);
                if (bf.IsStockBelowMinimum(EditingDocumentDetail.ArticleID, DocumentHeader.SourceWarehouseID, EditingDocumentDetail.ArticleMatrixID, EditingDocumentDetail.ArticleIssueNumberID))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks stock and EDI rules and shows the first failure. Returns false after showing it,
        /// or true when there is no error.
        /// </summary>
        private bool IsValidDocumentDetail(BFDocument bfDocument)
        {
            string ErrorMessage = "";

            if (string.IsNullOrEmpty(ErrorMessage) && DocumentHeader.TransactionType != (byte)eTransactionType.Order && generalConfiguration.AccountStock && EditingDocumentDetail.Article.ShouldDoStockControl != (byte)eShouldDoStockControl.No)
            {
                // The stock check is skipped only when both the article and the general
                // configuration allow negative stock; compositions are always checked, whatever
                // those flags say.
                if (!EditingDocumentDetail.Article.TransactionatelWithNegativeStock || !generalConfiguration.TransactionatedWithNegativeStock || EditingDocumentDetail.Article.ArticleType == (byte)eArticleType.Composition)
                {
                    // ID 0 marks a line not yet saved, so it gets the insert check; a saved line
                    // gets the replace check, which is given its ID.
                    if (EditingDocumentDetail.ID == 0)
                    {
                        if (!bfDocument.HasEnoughStockForInsertingDocumentDetail(DocumentHeader, EditingDocumentDetail))
                        {
                            // The message names the first article without enough stock from the
                            // list BFDocument filled during the check.
                            ErrorMessage = Resource.GetFormatedString("DocumentIssueCantInsertArticleStockWillBeNegative", bfDocument.listArticleWithoutEnoughStockForOperation.First().ArticleCode);
                        }
                    }
                    else
                    {
                        if (!bfDocument.HasEnoughStockForReplacingDocumentDetail(DocumentHeader, EditingDocumentDetail.ID, EditingDocumentDetail))
                        {
                            ErrorMessage = Resource.GetFormatedString("DocumentIssueCantUpdateArticleStockWillBeNegative", bfDocument.listArticleWithoutEnoughStockForOperation.First().ArticleCode);
                        }
                    }
                }
            }

            if (string.IsNullOrEmpty(ErrorMessage))
            {
                if (DocumentHeader.EntityID.HasValue)
                {
                    // EDI rules apply only when the document has an entity, its serial signs
                    // documents, and EDI communication is available for the company.
                    if (DocumentHeader.DocumentSerial.SignDocumentsType != eSignDocumentsType.None.AsByte() && Communication.IsAvailable(CurrentSession.ApplicationInfo, CompanyDatabase, eEntityElectronicDocumentsType.EDI))
                    {
                        Entity UsedEntity = new BFEntity(CompanyDatabase, generalConfiguration).GetEntityInfo(DocumentHeader.EntityID.Value);
                        // The unit must be usable for EDI with this entity; the tax check runs
                        // only if the unit check passed.
                        if (!bfDocument.HasCorrectUnitForEDIDocuments(UsedEntity, EditingDocumentDetail.UnitID))
                        {
                            ErrorMessage = Resource.GetFormatedString("DocumentIssueCantInsertArticleUnitRequiresEDICode");
                        }

                        if (string.IsNullOrEmpty(ErrorMessage))
                        {
                            // Checks all tax fees of the line, not only the first one shown in the
                            // form.
                            if (!bfDocument.HasCorrectTaxForEDIDocuments(UsedEntity, EditingDocumentDetail.DocumentDetailTaxFees))
                            {
                                ErrorMessage = Resource.GetFormatedString("DocumentIssueCantInsertArticleTaxRequiresEDICode");
                            }
                        }
                    }
                }
            }


            if (!string.IsNullOrEmpty(ErrorMessage))
            {
                // Shown without an icon argument, unlike the error messages in
                // HasAllInformationToUpdate.
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), ErrorMessage);
                return false;
            }

            return true;
        }
        #endregion
    }
}
