/*
 * Fills the service zone edit form from the page's `serviceZone` entity and `CompanyDatabase`,
 * then handles the lookups and tax-rate lists that the form needs on later postbacks. `BindForm`
 * runs in a fixed order. It shows or hides the logo preview rows, proposes or locks the code, and
 * fills every document-type dropdown through `BFDocumentType` with entity and transaction filters.
 * It then copies the scalar settings into controls and finally syncs the table-related controls.
 * `SetDocumentTypeDesignationFromCode` and `UpdateDesignationsFromCode` turn typed codes into
 * designation labels and report whether the code exists. `ddlTaxFee_SelectedIndexChanged` finds
 * the rate dropdown paired with a tax dropdown in `dicServiceZoneTaxesReferences` and refills it
 * through `FillWithTaxRates`. `serviceZone` and `PageOperation` must be set before `BindForm` is
 * called.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web;
using Web.ReportTools;
using DorneTia;

namespace Web.MFiles
{
    public partial class ServiceZoneEdit : WebUIBasePage
    {
        #region Page functions

        /// <summary>
        /// Writes every editable setting of `serviceZone` into the form controls; it reads the
        /// entity and the database but changes neither.
        /// </summary>
        private void BindForm()
        {
            // One helper, sharing the page's `CompanyDatabase`, serves every document-type
            // dropdown filled below.
            Web.BusinessFunctions.BFDocumentType bfDocumentType = new Web.BusinessFunctions.BFDocumentType(CompanyDatabase);
            Warehouse warehouse = null;
            // A `WarehouseID` of zero or less means no warehouse, so no query runs. Otherwise
            // `First()` throws if no warehouse row has that ID.
            if (serviceZone.WarehouseID > 0)
            {
                warehouse = CompanyDatabase.Warehouses.Where(w => w.ID == serviceZone.WarehouseID).First();
            }

            // The remove and preview rows appear only when editing an existing zone that has a
            // stored logo. On Insert or Clone they stay hidden even when the source entity carries
            // a logo. The preview title is the "ServiceZonePicturePreview" resource formatted with
            // the zone designation.
            if (serviceZone.RetailCompanyLogo != null && PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
            {
                TRRetailCompanyLogoRemove.Visible = true;
                TRRetailCompanyLogoPreview.Visible = true;
                Global.SetImageButtonToPreviewImage(ibRetailCompanyLogoPreview, Resource.GetFormatedString("ServiceZonePicturePreview", new string[] { serviceZone.Designation }), "ServiceZoneRetailCompanyLogo", serviceZone.ID);
            }
            else
            {
                TRRetailCompanyLogoRemove.Visible = false;
                TRRetailCompanyLogoPreview.Visible = false;
            }
            // Same rule as the retail logo above, applied to the POS logo with its own rows, image
            // button and preview key.
            if (serviceZone.POSCompanyLogo != null && PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
            {
                TRPOSCompanyLogoRemove.Visible = true;
                TRPOSCompanyLogoPreview.Visible = true;
                Global.SetImageButtonToPreviewImage(ibPOSCompanyLogoImagePreview, Resource.GetFormatedString("ServiceZonePicturePreview", new string[] { serviceZone.Designation }), "ServiceZonePOSCompanyLogo", serviceZone.ID);
            }
            else
            {
                TRPOSCompanyLogoRemove.Visible = false;
                TRPOSCompanyLogoPreview.Visible = false;
            }

            // New and cloned zones get a proposed code equal to the highest existing code plus
            // one. For example, with existing codes 3, 7 and 12 the box shows 13, and with no
            // zones at all it keeps the "1" set first.
            if (PageOperation == WebUIBaseDefinitions.ePageOperation.Insert || PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
            {
                txtCode.Text = "1";
                IQueryable<ServiceZone> lastServiceZone = CompanyDatabase.ServiceZones.OrderByDescending(sz => sz.Code).Take(1);
                if (lastServiceZone.Any())
                {
                    txtCode.Text = (lastServiceZone.First().Code + 1).ToString();
                }
                // Focus goes to the code only when it is editable, that is on Insert or Clone.
                txtCode.Focus();
            }
            else
            {
                // In Edit mode the existing code is shown read-only, so the identifying code
                // cannot be changed here, and the cursor starts at the designation instead.
                txtCode.Text = serviceZone.Code.ToString();
                txtCode.Enabled = false;
                txtDesignation.Focus();
            }

           
            txtDesignation.Text = serviceZone.Designation;
            cbIsActive.Checked = serviceZone.IsActive;
            // With no warehouse the code box is not written, so it keeps whatever text it already
            // had.
            if (warehouse != null)
            {
                txtWarehouseCode.Text = warehouse.WarehouseCode.ToString();
            }
            // Each call passes the dropdown by `ref` with the stored ID to preselect, then the
            // allowed entity types and transaction types. Retail sale documents are limited to
            // customer or customer-and-supplier types with standard or stock-transfer
            // transactions.
            bfDocumentType.FillListWithAvailableDocumentTypes(ref ddlRetailSaleDocumentType, serviceZone.RetailSaleDocumentTypeID, true,
               new eEntityType[] { eEntityType.Customer, eEntityType.CustomerAndSupplier },
               new eTransactionType[] { eTransactionType.Standard, eTransactionType.StockTransfer }
           );
            // The receipt lists pass `default(eTransactionType)`, the enum's zero value, as their
            // only transaction type rather than a named member.
            bfDocumentType.FillListWithAvailableDocumentTypes(ref ddlRetailReceiptDocumentType, serviceZone.RetailReceiptDocumentTypeID, false,
                new eEntityType[] { eEntityType.Customer, eEntityType.CustomerAndSupplier },
                new eTransactionType[] { default(eTransactionType) }
            );
            // Same filters as the retail receipt list, plus a fourth argument holding the literal
            // "RC"; how that argument narrows the list is decided inside `BFDocumentType`.
            bfDocumentType.FillListWithAvailableDocumentTypes(ref ddlRetailCashAccountingSchemeDefaultReceiptDocumentType, serviceZone.CashAccountingSchemeDefaultReceiptDocumentTypeID, false,
                new eEntityType[] { eEntityType.Customer, eEntityType.CustomerAndSupplier },
                new eTransactionType[] { default(eTransactionType) },
                new string[] { "RC" }
            );
            // Electronic document lists use the long overload, with "D" and "B" in the sixth
            // position and a final `true`. The electronic credit list further down passes "C" and
            // "B" in that position instead.
            bfDocumentType.FillListWithAvailableDocumentTypes(ref ddlRetailElectronicDocumentType, serviceZone.RetailElectronicDocumentTypeID, true,
                new eEntityType[] { eEntityType.Customer },
                new eTransactionType[] { default(eTransactionType) },
                null,
                null,
                new string[] { "D", "B" },
                null,
                null,
                null,
                true
            );
            bfDocumentType.FillListWithAvailableDocumentTypes(ref ddlPOSSaleDocumentType, serviceZone.POSSaleDocumentTypeID, false,
                new eEntityType[] { eEntityType.Customer, eEntityType.CustomerAndSupplier },
                new eTransactionType[] { eTransactionType.Standard, eTransactionType.StockTransfer }
            );
            bfDocumentType.FillListWithAvailableDocumentTypes(ref ddlPOSReceiptDocumentType, serviceZone.POSReceiptDocumentTypeID, false,
                new eEntityType[] { eEntityType.Customer, eEntityType.CustomerAndSupplier },
                new eTransactionType[] { default(eTransactionType) }
            );
            // When `HasSAFT` is true for the company's certification country, "CM" is passed as
            // the fourth argument; otherwise `null` goes in that position. The credit lists below
            // follow the same pattern with "NC" and "OU".
            bfDocumentType.FillListWithAvailableDocumentTypes(ref ddlBillDocumentType, serviceZone.BillDocumentTypeID, true,
                new eEntityType[] { eEntityType.Customer },
                new eTransactionType[] { default(eTransactionType) },
                CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) ? new string[] { "CM" } : null
            );
            // Internal consumption adds a fifth argument limiting application type to
            // `eDocumentTypeApplicationType.InternalConsumption`.
            bfDocumentType.FillListWithAvailableDocumentTypes(ref ddlInternalConsumptionDocumentType, serviceZone.InternalConsumptionDocumentTypeID, true,
                new eEntityType[] { eEntityType.Customer },
                new eTransactionType[] { default(eTransactionType) },
                null,
                new eDocumentTypeApplicationType[] { eDocumentTypeApplicationType.InternalConsumption }
            );
            bfDocumentType.FillListWithAvailableDocumentTypes(ref ddlStockBreakDocumentType, serviceZone.StockBreakDocumentTypeID, true,
                new eEntityType[] { eEntityType.Customer },
                new eTransactionType[] { default(eTransactionType) }
            );
            // The cancelled-document list passes a one-element array holding `String.Empty` in the
            // fourth position, "N" in the sixth, and "=" in the seventh and eighth.
            bfDocumentType.FillListWithAvailableDocumentTypes(ref ddlCanceledDocumentType, serviceZone.CanceledDocumentTypeID, true,
                new eEntityType[] { eEntityType.Customer },
                new eTransactionType[] { default(eTransactionType) },
                new string[] { String.Empty },
                null,
                new string[] { "N" },
                new string[] { "=" },
                new string[] { "=" }
            );
            bfDocumentType.FillListWithAvailableDocumentTypes(ref ddlCreditDocumentType, serviceZone.CreditDocumentTypeID, true,
                new eEntityType[] { eEntityType.Customer },
                new eTransactionType[] { default(eTransactionType) },
                CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) ? new string[] { "NC" } : null
            );
            bfDocumentType.FillListWithAvailableDocumentTypes(ref ddlPMSCreditDocumentType, serviceZone.PMSCreditDocumentTypeID, true,
               new eEntityType[] { eEntityType.Customer },
               new eTransactionType[] { default(eTransactionType) },
                CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) ? new string[] { "OU" } : null
            );
            bfDocumentType.FillListWithAvailableDocumentTypes(ref ddlPOSElectronicDocumentType, serviceZone.POSElectronicDocumentTypeID, true,
               new eEntityType[] { eEntityType.Customer },
               new eTransactionType[] { default(eTransactionType) },
               null,
               null,
               new string[] { "D", "B" },
               null,
               null,
               null,
               true
            );
            bfDocumentType.FillListWithAvailableDocumentTypes(ref ddlPOSElectronicCreditDocumentType, serviceZone.POSElectronicCreditDocumentTypeID, true,
               new eEntityType[] { eEntityType.Customer },
               new eTransactionType[] { default(eTransactionType) },
               null,
               null,
               new string[] { "C", "B" },
               null,
               null,
               null,
               true
            );
            // The supplier lists mirror the retail ones, with `Supplier` in place of `Customer`
            // among the entity types.
            bfDocumentType.FillListWithAvailableDocumentTypes(ref ddlSupplierPurchaseDocumentType, serviceZone.SupplierPurchaseDocumentTypeID, true,
                new eEntityType[] { eEntityType.Supplier, eEntityType.CustomerAndSupplier },
                new eTransactionType[] { eTransactionType.Standard, eTransactionType.StockTransfer }
            );
            bfDocumentType.FillListWithAvailableDocumentTypes(ref ddlSupplierReceiptDocumentType, serviceZone.SupplierReceiptDocumentTypeID, false,
                new eEntityType[] { eEntityType.Supplier, eEntityType.CustomerAndSupplier },
                new eTransactionType[] { default(eTransactionType) }
            );
            bfDocumentType.FillListWithAvailableDocumentTypes(ref ddlSupplierPaymentOrderDocumentTypeCode, serviceZone.SupplierPaymentOrderDocumentTypeID, false,
               new eEntityType[] { eEntityType.Supplier, eEntityType.CustomerAndSupplier },
               new eTransactionType[] { default(eTransactionType) }
            );
            // Order lists accept only the `Order` transaction type, on the customer side here and
            // on the supplier side in the next call.
            bfDocumentType.FillListWithAvailableDocumentTypes(ref ddlRetailOrderDocumentType, serviceZone.RetailOrderDocumentTypeID, true,
                new eEntityType[] { eEntityType.Customer, eEntityType.CustomerAndSupplier },
                new eTransactionType[] { eTransactionType.Order }
            );
            bfDocumentType.FillListWithAvailableDocumentTypes(ref ddlSupplierOrderDocumentType, serviceZone.SupplierOrderDocumentTypeID, true,
                new eEntityType[] { eEntityType.Supplier, eEntityType.CustomerAndSupplier },
                new eTransactionType[] { eTransactionType.Order }
            );
            // The requisition, fabrication and budgeting lists pass `null` for entity types and
            // are narrowed only by their single transaction type.
            bfDocumentType.FillListWithAvailableDocumentTypes(ref ddlInternalRequisitionConvertionDocumentTypeCode, serviceZone.InternalRequisitionConvertionDocumentTypeID, true,
                null,
                new eTransactionType[] { eTransactionType.StockTransfer }
            );
            bfDocumentType.FillListWithAvailableDocumentTypes(ref ddlFabricationDocumentType, serviceZone.FabricationDocumentTypeID, true,
                null,
                new eTransactionType[] { eTransactionType.Fabrication }
            );
            bfDocumentType.FillListWithAvailableDocumentTypes(ref ddlBudgetingDocumentType, serviceZone.BudgetingDocumentTypeID, true,
               null,
               new eTransactionType[] { eTransactionType.Budgeting }
           );
            // Gift receipt report choices come from the document report templates for the current
            // company number; the trailing `""` argument is passed as is.
            Web.BusinessFunctions.BFPrint bfPrint = new Web.BusinessFunctions.BFPrint(CompanyDatabase, CurrentSession.ApplicationInfo);
            bfPrint.FillAvailableDocumentReportTemplates(CurrentSession.Company.Number, ref ddlGiftReport, true, "");
            // A null GiftReportName is mapped to an empty string so that the dropdown is never
            // given null.
            Global.SetSafeDropdownValue(ref ddlGiftReport, serviceZone.GiftReportName != null ? serviceZone.GiftReportName : "");
            // The text fields below are copied straight from the entity, and the checkboxes take
            // its boolean flags.
            txtEACCode.Text = serviceZone.EACCode;
            txtDocumentsHeader.Text = serviceZone.DocumentsHeader;
            txtDocumentsFooter.Text = serviceZone.DocumentsFooter;
            txtReportsHeader.Text = serviceZone.ReportsHeader;
            txtReportsFooter.Text = serviceZone.ReportsFooter;
            txtLegalInformationOnCreditDocuments.Text = serviceZone.LegalInformationOnCreditDocuments;
            txtLegalInformationOnStandardDocuments.Text = serviceZone.LegalInformationOnStandardDocuments;
            txtCVOfflineDocumentsFooter.Text = serviceZone.CVOfflineDocumentsFooter;
            txtCVAddressDetail.Text = serviceZone.CVAddressDetail;
            txtCVAddressCode.Text = serviceZone.CVAddressCode;
            cbRetailReturnToDefaultDocumentType.Checked = serviceZone.RetailReturnToDefaultDocumentType;
            cbPOSResturnToDefaultDocumentType.Checked = serviceZone.POSResturnToDefaultDocumentType;
            cbSupplierReturnToDefaultDocumentType.Checked = serviceZone.SupplierReturnToDefaultDocumentType;
            cbForceEntityIntroductionOnDocuments.Checked = serviceZone.ForceEntityIntroductionOnDocuments;
            // Enum-typed settings are cast to `int` before being handed to `SetSafeDropdownValue`,
            // while ID and report-name settings are passed as stored.
            Global.SetSafeDropdownValue(ref ddlPaymentCondition, serviceZone.PaymentConditionID);
            Global.SetSafeDropdownValue(ref ddlArticleListType, (int)serviceZone.ArticleListType);
            Global.SetSafeDropdownValue(ref ddlPOSArticlesSortOrder, (int)serviceZone.POSArticlesSortOrder);
            Global.SetSafeDropdownValue(ref ddlPOSFamiliesSortOrder, (int)serviceZone.POSFamiliesSortOrder);
            Global.SetSafeDropdownValue(ref ddlPOSArticleExtrasSortOrder, (int)serviceZone.POSArticleExtrasSortOrder);
            Global.SetSafeDropdownValue(ref ddlPOSArticleHoldsSortOrder, (int)serviceZone.POSArticleHoldsSortOrder);
            Global.SetSafeDropdownValue(ref ddlPOSArticleDescriptivesSortOrder, (int)serviceZone.POSArticleDescriptivesSortOrder);
            cbPOSAllowArticlesWithoutCategory.Checked = serviceZone.POSAllowArticlesWithoutCategory;
            cbPOSUseCustomButtons.Checked = serviceZone.POSUseCustomButtons;
            Global.SetSafeDropdownValue(ref ddlEndOfDayType, (int)serviceZone.EndOfDayType);
            cbIgnorePMSCreditLimit.Checked = serviceZone.IgnorePMSCreditLimit;
            cbGroupArticlesBeforePayment.Checked = serviceZone.GroupArticlesBeforePayment;
            cbPOSShowIngredientsWindowAfterArticleClickInArticlesList.Checked = serviceZone.POSShowIngredientsWindowAfterArticleClickInArticlesList;
            cbPOSShowDetailsQuantityTotal.Checked = serviceZone.POSShowDetailsQuantityTotal;
            cbPOSUseSubFamiliesOrSubCategories.Checked = serviceZone.POSUseSubFamiliesOrSubCategories;            
            cbPOSTipSuggestion.Checked = serviceZone.POSUseTipSuggestion;
            // The tip percentage uses the shared percentage format. The minimum total uses a value
            // format built from `LocalCurrencyDocumentDecimals`, so it shows as many decimals as
            // local-currency document amounts.
            txtTipSuggestionPercentage.Text = serviceZone.POSTipSuggestionPercentage.ToString(Global.GetPercentageStringFormat());
            txtTipSuggestionMinimumTotalValueToApply.Text = serviceZone.POSTipSuggestionMinimumTotalValueToApply.ToString(Global.GetValueStringFormat(LocalCurrencyDocumentDecimals));
            txtPOSTipText.Text = serviceZone.POSTipText;
            txtPOSTipSuggestionText.Text = serviceZone.POSTipSuggestionText;
            txtPOSTipTotalWithSugestionText.Text = serviceZone.POSTipTotalWithSugestionText;
            txtEndOfDayReportArticlePrinterCopies.Text = serviceZone.EndOfDayReportArticlePrinterCopies.ToString();
            txtEndOfDayReportFamilyPrinterCopies.Text = serviceZone.EndOfDayReportFamilyPrinterCopies.ToString();
            txtEndOfDayReportTerminalCashFlowPrinterCopies.Text = serviceZone.EndOfDayReportTerminalCashFlowPrinterCopies.ToString();
            txtEndOfDayReportTotalsByDayPrinterCopies.Text = serviceZone.EndOfDayReportTotalsByDayPrinterCopies.ToString();
            txtEndOfDayReportTotalsByPaymentTypesPrinterCopies.Text = serviceZone.EndOfDayReportTotalsByPaymentTypesPrinterCopies.ToString();
            txtEndOfDayReportTotalsByHoursPrinterCopies.Text = serviceZone.EndOfDayReportTotalsByHoursPrinterCopies.ToString();
            // This box is filled from `EndOfDayReportSalesPersonPrinterCopies`.
            txtEndOfDayReportTotalsBySalesPersonsPrinterCopies.Text = serviceZone.EndOfDayReportSalesPersonPrinterCopies.ToString();
            cbWorkWithTables.Checked = serviceZone.WorkWithTables;
            Global.SetSafeDropdownValue(ref ddlPMSInterface, serviceZone.PMSInterfaceID);
            cbCanUseTableSplits.Checked = serviceZone.CanUseTableSplits;
            cbLockTablesToUsersThatOpened.Checked = serviceZone.LockTablesToUsersThatOpened;
            cbAlwaysAskForGuestCard.Checked = serviceZone.AlwaysAskForGuestCard;
            Global.SetSafeDropdownValue(ref ddlRequestPax, (int)serviceZone.RequestPax);
            txtNumberOfSeats.Text = serviceZone.NumberOfSeats.ToString();
            cbPrintRequestCancelTicket.Checked = serviceZone.PrintRequestCancelTicket;
            cbPrintRequestTransferTicket.Checked = serviceZone.PrintRequestTransferTicket;
            Global.SetSafeDropdownValue(ref ddlAfterRequestPrinting, (int)serviceZone.AfterRequestPrinting);
            cbEndOfDayWithOpenTables.Checked = serviceZone.EndOfDayWithOpenTables;
            Global.SetSafeDropdownValue(ref ddlRequestPrintType, (int)serviceZone.RequestPrintType);
            Global.SetSafeDropdownValue(ref ddlBillAndDocumentsPrintType, (int)serviceZone.BillAndDocumentsPrintType);
            Global.SetSafeDropdownValue(ref ddlTransfersReportName, serviceZone.TransfersReportName);
            Global.SetSafeDropdownValue(ref ddlRequestBeeperNumber, (int)serviceZone.RequestBeeperNumber);
            cbShowLastEntityDeliveryOrder.Checked = serviceZone.POSShowLastEntityDeliveryOrder;
            // The change handler is called directly with null sender and args, so it must not
            // depend on them. It runs last so that controls depending on the work-with-tables
            // setting react to the value just loaded.
            cbWorkWithTables_CheckedChanged(null, null);
        }

        /// <summary>
        /// Convenience overload that adds no extra filter beyond the code match.
        /// </summary>
        private bool SetDocumentTypeDesignationFromCode(String Code, ref Label lblDesignation)
        {
            return SetDocumentTypeDesignationFromCode(Code, ref lblDesignation, "");
        }

        /// <summary>
        /// Empty or null code: clears the label and returns true, with no query. Code found: shows
        /// the first match's designation and returns true. Code not found: leaves the label blank
        /// and returns false.
        /// </summary>
        private bool SetDocumentTypeDesignationFromCode(String Code, ref Label lblDesignation, String CustomQuery)
        {
            lblDesignation.Text = "";
            if (!String.IsNullOrEmpty(Code))
            {
                var resultSet = CompanyDatabase.DocumentTypes.Where(dt => dt.Code == Code);
                // `CustomQuery` is a System.Linq.Dynamic.Core string predicate applied on top of
                // the code match, so a code that exists but fails this predicate is treated as not
                // found.
                if (!String.IsNullOrEmpty(CustomQuery))
                    resultSet = resultSet.Where(CustomQuery);
                if (resultSet.Any())
                {
                    lblDesignation.Text = resultSet.First().Designation;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Resolves the typed warehouse code into its designation label and sets the warehouse
        /// validator from the result. An empty box leaves both the label and the validator as they
        /// were.
        /// </summary>
        private void UpdateDesignationsFromCode()
        {
            if (!String.IsNullOrEmpty(txtWarehouseCode.Text))
            {
                lblWarehouseDesignation.Text = "";
                // Clearing the label and marking the validator valid first stops a previous failed
                // lookup from lingering when the new code matches.
                rfvWarehouseCode.IsValid = true;
                var resultSet = CompanyDatabase.Warehouses.Where(w => w.WarehouseCode == Convert.ToInt32(txtWarehouseCode.Text));
                if (resultSet.Any())
                {
                    lblWarehouseDesignation.Text = resultSet.First().Designation;
                }
                else
                {
                    // Only this branch marks the code invalid; an unknown warehouse code ends with
                    // a blank label and a failed validator.
                    rfvWarehouseCode.IsValid = false;
                }
            }
        }

        #endregion

        #region Specific events

        /// <summary>
        /// The sender's control ID is the key into `dicServiceZoneTaxesReferences`, which pairs
        /// each tax dropdown with its own rate dropdown. Its selected value must parse as an
        /// integer tax ID. No default rate is passed, so the refilled list selects its first rate.
        /// </summary>
        protected void ddlTaxFee_SelectedIndexChanged(object sender, EventArgs e)
        {
            var ddlTaxFee = (DropDownList)sender;
            var ddlTaxFeeRate = dicServiceZoneTaxesReferences[ddlTaxFee.ID].ddlTaxFeeRate;
            FillWithTaxRates(Convert.ToInt32(ddlTaxFee.SelectedValue), ref ddlTaxFeeRate);
        }

        /// <summary>
        /// Overload with no preferred rate, so the first loaded rate becomes the selection.
        /// </summary>
        private void FillWithTaxRates(int TaxFeeID, ref DropDownList ddlTaxRate)
        {
            FillWithTaxRates(TaxFeeID, ref ddlTaxRate, null);
        }
        /// <summary>
        /// Rebuilds the rate list for one tax. The item text is the rate formatted as a percentage
        /// or as an amount, and the item value is the rate ID. A preferred rate ID, when given, is
        /// selected through `SetSafeDropdownValue`; otherwise index 0 is selected.
        /// </summary>
        private void FillWithTaxRates(int TaxFeeID, ref DropDownList ddlTaxRate, int? DefaultTaxRateID)
        {
            // The list is cleared before anything else, so a tax with no rates ends with an empty
            // list rather than the previous tax's rates.
            ddlTaxRate.Items.Clear();
            var resultSet = CompanyDatabase.TaxFeeRates.Where(tr => tr.TaxFeeID == TaxFeeID);
            if (resultSet.Any())
            {
                // The tax itself is loaded only when it has rates; `First()` throws if no `TaxFee`
                // row has this ID.
                TaxFee taxFee = CompanyDatabase.TaxFees.Where(tf => tf.ID == TaxFeeID).First();
                string format;
                // `Type` 0 selects the percentage format; any other type uses a value format with
                // `LocalCurrencyArticleDecimals` decimals.
                if (taxFee.Type == 0) //Percentage
                {
                    format = Global.GetPercentageStringFormat();
                }
                else
                {
                    format = Global.GetValueStringFormat(LocalCurrencyArticleDecimals);
                }
                foreach (TaxFeeRate tr in resultSet)
                {
                    // `FixedAmount` is cast to `float` so both arms of the conditional share one
                    // type before formatting. For example, a percentage tax with two rates adds
                    // two items whose texts are their `Percentage` values in percentage format,
                    // with the rate IDs as item values.
                    ddlTaxRate.Items.Add(new ListItem(((taxFee.Type == 0) ? tr.Percentage : (float)tr.FixedAmount).ToString(format), tr.ID.ToString()));
                }
                if (ddlTaxRate.Items.Count > 0)
                {
                    if (DefaultTaxRateID == null)
                    {
                        ddlTaxRate.SelectedIndex = 0;
                    }
                    else
                    {
                        Global.SetSafeDropdownValue(ref ddlTaxRate, DefaultTaxRateID);
                    }
                }
            }
            // The rate dropdown is enabled only when it holds at least one rate; a tax without
            // rates leaves it empty and disabled.
            ddlTaxRate.Enabled = ddlTaxRate.Items.Count > 0;
        }
        #endregion
    }
}
