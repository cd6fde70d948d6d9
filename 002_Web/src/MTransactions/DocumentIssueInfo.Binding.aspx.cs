/*
 * Fills the read-only document details page from the already loaded DocumentHeader and its related
 * records: dates, user, terminal, shipping, settlement, cancellation and state info, tax authority
 * communication status, totals, payments, withholding, entity and transport data, and remarks.
 * BindForm reads the header first and keeps its totals in local variables. While the document is
 * open and rounding happens on closing, those totals are swapped for the recalculated ones in
 * ExtraInformation.DocumentTotals. Several lookups go back to CompanyDatabase (users, cancel
 * reasons, payment types, countries, areas). Electronic, transport tax authority and Cape Verde
 * status binding is delegated to other methods of the same page class at the end.
 */
using System;
using DorneTia;
using System.Web.UI;
using System.Linq;
using System.Collections.Generic;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using static Web.ResourceTools;
using static Web.CertificationTools;

namespace Web.MTransactions
{
    public partial class DocumentIssueInfo : WebUIBasePage
    {
        private void BindForm()
        {
            #region Bind Document Totals Fields
            // The calculation helper is built up front but is only used near the end, to convert
            // the document total into the local currency.
            BusinessFunctions.BFCalculation bfCalculation = new BusinessFunctions.BFCalculation(CompanyDatabase, generalConfiguration);

            // Header totals are copied into locals so the open-document block further down can
            // replace them before anything is displayed; every totals label reads these locals,
            // not the header directly.
            decimal totalWithoutTaxesBeforeDiscounts = DocumentHeader.TotalWithoutTaxesBeforeDiscounts;
            decimal totalDiscountsWithoutTaxes = DocumentHeader.TotalDiscountsWithoutTaxes;
            decimal totalDocumentDiscountValueWithoutTaxes = DocumentHeader.TotalDocumentDiscountValueWithoutTaxes;
            decimal totalWithoutTaxesAfterDiscounts = DocumentHeader.TotalWithoutTaxesAfterDiscounts;
            decimal totalTaxesApplied = DocumentHeader.TotalTaxesApplied;
            decimal totalTaxesExempted = DocumentHeader.TotalTaxesExempted;
            decimal totalRetemptionAtSourceWithoutTaxes = DocumentHeader.TotalRetemptionAtSourceWithoutTaxes;
            decimal totalTaxesReverted = DocumentHeader.TotalTaxesReverted;
            decimal total = DocumentHeader.Total;

            UserAccount user = new BusinessFunctions.BFUser(CompanyDatabase).GetUserAccountInfo(DocumentHeader.UserAccountID);

            lblDocumentDateValue.Text = DocumentHeader.DocumentDate.ToShortDateString();
            // Optional dates are written only when present, so a null date leaves whatever text
            // the label already has.
            if (DocumentHeader.TaxPointDate != null) lblTaxPointDateValue.Text = DocumentHeader.TaxPointDate.Value.ToShortDateString();
            if (DocumentHeader.DueDate != null) lblDueDateValue.Text = DocumentHeader.DueDate.Value.ToShortDateString();
            if (DocumentHeader.ExpectedPaymentDate != null) txtExpectedPaymentDate.Text = DocumentHeader.ExpectedPaymentDate.Value.ToShortDateString();
            // Value and change dates show both the short date and the short time, joined by one
            // space.
            lblValueDateValue.Text = string.Format("{0} {1}", DocumentHeader.ValueDate.ToShortDateString(), DocumentHeader.ValueDate.ToShortTimeString());
            lblChangeDateValue.Text = string.Format("{0} {1}", DocumentHeader.ChangeDate.ToShortDateString(), DocumentHeader.ChangeDate.ToShortTimeString());
            lblUserAccountValue.Text = string.Format("{0} - {1}", user.UserLogin, user.UserName);
            lblTerminalValue.Text = string.Format("{0} - {1}", DocumentHeader.TerminalConfiguration.Code, DocumentHeader.TerminalConfiguration.Designation);
            // The shipping label is filled only when a shipping type is set; the dropdown below is
            // given the ID whether or not it is null.
            if (DocumentHeader.ShippingTypeID != null)
            {
                lblShippingTypeValue.Text = string.Format("{0} - {1}", DocumentHeader.ShippingType.ShippingTypeCode, DocumentHeader.ShippingType.Designation);
            }
            Global.SetSafeDropdownValue(ref ddlShippingType, DocumentHeader.ShippingTypeID);
            cbIsOrderLiquidated.Checked = DocumentHeader.IsOrderLiquidated;
            cbIsImportedInAnotherDocument.Checked = DocumentHeader.IsImportedInAnotherDocument;
            if (Settlement != null)
            {
                // When a settlement exists the label reads "code - designation", with " (process
                // date)" added only if SettlementProcessDate has a value.
                lblSettlementValue.Text = string.Format("{0} - {1}{2}", Settlement.Code, Settlement.Designation, DocumentHeader.SettlementProcessDate == null ? "" : " (" + DocumentHeader.SettlementProcessDate.Value.ToShortDateString() + ")");
            }
            if (!string.IsNullOrEmpty(DocumentHeader.ManualDocumentIdentification))
            {
                lblManualDocumentIdentificationInfo.Text = DocumentHeader.ManualDocumentIdentification;
            }
            // The cancel reason label is cleared first because the block below builds it with +=,
            // and it is only filled for deleted documents.
            lblCancelReasonInfo.Text = "";
            if (DocumentHeader.IsDeleted)
            {
                if (DocumentHeader.RequestCancelReasonID.HasValue)
                {
                    // Single throws if no cancel reason, or more than one, matches the stored ID,
                    // so the ID is expected to point to exactly one row.
                    lblCancelReasonInfo.Text += CompanyDatabase.RequestCancelReasons.Where(cr => cr.ID == DocumentHeader.RequestCancelReasonID).Single().Description + " ";
                }
                // Who and when are wrapped in parentheses only if at least one of them is known.
                // With a reason, a deleting user and a date the text becomes "Reason (login date
                // time)"; with only the user it becomes "Reason (login)".
                if (DocumentHeader.DeletedByUserAccountID != null || DocumentHeader.DeletedDate != null)
                {
                    lblCancelReasonInfo.Text += "(";
                    if (DocumentHeader.DeletedByUserAccountID != null)
                    {
                        lblCancelReasonInfo.Text += CompanyDatabase.UserAccounts.Where(ua => ua.ID == DocumentHeader.DeletedByUserAccountID).Single().UserLogin + " ";
                    }
                    if (DocumentHeader.DeletedDate != null)
                    {
                        lblCancelReasonInfo.Text += string.Format("{0} {1}",
                                DocumentHeader.DeletedDate.Value.ToShortDateString(),
                                DocumentHeader.DeletedDate.Value.ToShortTimeString()
                            );
                    }
                    // TrimEnd removes the space left after the login when no date follows, so the
                    // closing parenthesis sits right after the last word.
                    lblCancelReasonInfo.Text = lblCancelReasonInfo.Text.TrimEnd() + ")";
                }
            }
            Global.SetSafeDropdownValue(ref ddlState, DocumentHeader.StateID);
            // state2 collects the state user's name and the state date/time; either part may be
            // missing.
            string state2 = "";
            if (DocumentHeader.StateUserAccountID != null)
            {
                // Single throws if the state user ID matches no account.
                UserAccount stateUser = CompanyDatabase.UserAccounts.Single(ua => ua.ID == DocumentHeader.StateUserAccountID);
                state2 += stateUser.UserName;
            }
            if (DocumentHeader.StateDateTime != null)
            {
                state2 += " " + DocumentHeader.StateDateTime.Value.ToShortDateString() + " " + DocumentHeader.StateDateTime.Value.ToShortTimeString();
            }
            // If only the date was set, state2 starts with a space, which Trim removes, so the
            // label reads "(date time)" with no leading blank. When both parts are missing the
            // label is left untouched.
            if (!string.IsNullOrEmpty(state2))
            {
                lblStateInfo.Text = "(" + state2.Trim() + ")";
            }
            // A queue entry takes precedence over the stored tax authority information; the
            // information record then only supplies the last return code, which stays null when
            // there is no record.
            if (DocumentHeaderTAInformation != null || DocumentHeaderTAQueue != null)
            {
                if (DocumentHeaderTAQueue != null)
                {
                    int? lastTryReturnCode = null;
                    if (DocumentHeaderTAInformation != null)
                    {
                        lastTryReturnCode = DocumentHeaderTAInformation.TADocCodeReturnCode;
                    }

                    // Below the configured number of tries the normal queue message is shown,
                    // otherwise the max-tries message. With a limit of 5, 3 retries picks
                    // "DocumentIssueInfoTAQueue" and 5 retries picks
                    // "DocumentIssueInfoTAQueueMaxTries". Both receive the next communication date
                    // and time, the retry count and the last return code.
                    if (DocumentHeaderTAQueue.NumberOfRetries < generalConfiguration.TAComercialNumberOfTriesToSend)
                    {
                        lblTaxAuthorityInformationValue.Text = Resource.GetFormatedString("DocumentIssueInfoTAQueue",
                            DocumentHeaderTAQueue.NextCommunicationDate.ToShortDateString() + " " + DocumentHeaderTAQueue.NextCommunicationDate.ToShortTimeString(),
                            DocumentHeaderTAQueue.NumberOfRetries,
                            lastTryReturnCode);
                    }
                    else
                    {
                        lblTaxAuthorityInformationValue.Text = Resource.GetFormatedString("DocumentIssueInfoTAQueueMaxTries",
                            DocumentHeaderTAQueue.NextCommunicationDate.ToShortDateString() + " " + DocumentHeaderTAQueue.NextCommunicationDate.ToShortTimeString(),
                            DocumentHeaderTAQueue.NumberOfRetries,
                            lastTryReturnCode);

                    }
                }
                else if (DocumentHeaderTAInformation != null)
                {
                    #region Mostra apenas a informação da ultima tentativa do envio para a 4.1

                    // The date of the last try stays an empty string when it was never recorded,
                    // and the message is still formatted with it.
                    string dateOfTry = "";

                    if (DocumentHeaderTAInformation.TADocCodeLastTryDateTime != null)
                    {
                        dateOfTry = DocumentHeaderTAInformation.TADocCodeLastTryDateTime.Value.ToShortDateString() + " "
                                  + DocumentHeaderTAInformation.TADocCodeLastTryDateTime.Value.ToShortTimeString();
                    }

                    // The return code is compared with the Success member converted to int; any
                    // other code, including null, picks the generic information message.
                    if (DocumentHeaderTAInformation.TADocCodeReturnCode == BusinessFunctions.BFImportExport.eTACommunicationReturnCode.Success.AsInt())
                    {
                        lblTaxAuthorityInformationValue.Text = Resource.GetFormatedString("DocumentIssueInfoTAInfoSuccess", dateOfTry, DocumentHeaderTAInformation.TADocCodeNumberOfRetries, DocumentHeaderTAInformation.TADocCodeReturnCode);
                    }
                    else
                    {
                        lblTaxAuthorityInformationValue.Text = Resource.GetFormatedString("DocumentIssueInfoTAInfo", dateOfTry, DocumentHeaderTAInformation.TADocCodeNumberOfRetries, DocumentHeaderTAInformation.TADocCodeReturnCode);
                    }

                    #endregion
                }
            }
            #endregion

            #region Bind Document Totals Fields that are not Closed When they exist on DocumentTotals

            // While the document is still open and totals are rounded when closing the document, the stored header
            // totals are replaced by the ones recalculated in ExtraInformation.DocumentTotals;
            // closed documents, or other rounding types, always show the header values read above.
            if (!DocumentHeader.IsClosed && generalConfiguration.DocumentTotalsRoundingType == (byte)eDocumentTotalsRoundingType.WhenClosingDocument)
            {
                // ExtraInformation.DocumentTotals is dereferenced without a check, so it must be
                // loaded whenever this branch runs.
                totalWithoutTaxesBeforeDiscounts = ExtraInformation.DocumentTotals.TotalWithoutTaxesBeforeDiscounts;
                totalDiscountsWithoutTaxes = ExtraInformation.DocumentTotals.TotalDiscountsWithoutTaxes;
                totalDocumentDiscountValueWithoutTaxes = ExtraInformation.DocumentTotals.TotalDocumentDiscountValueWithoutTaxes;
                totalWithoutTaxesAfterDiscounts = ExtraInformation.DocumentTotals.TotalWithoutTaxesAfterDiscounts;
                totalTaxesApplied = ExtraInformation.DocumentTotals.TotalTaxesApplied;
                totalTaxesExempted = ExtraInformation.DocumentTotals.TotalTaxesExempted;
                totalRetemptionAtSourceWithoutTaxes = ExtraInformation.DocumentTotals.TotalRetemptionAtSourceWithoutTaxes;
                totalTaxesReverted = ExtraInformation.DocumentTotals.TotalTaxesReverted;
                total = ExtraInformation.DocumentTotals.Total;
            }

            #endregion

            #region Bind Document Total
            // Document amounts are formatted with the decimals of the document currency; only the
            // local-currency total and the exchange value below use the local currency's decimals.
            lblCurrencyValue.Text = string.Format("{0} - {1}", DocumentForeign.DocumentCurrency.CurrencyCode, DocumentForeign.DocumentCurrency.Designation);
            lblTotalWithoutTaxesBeforeDiscountsValue.Text = totalWithoutTaxesBeforeDiscounts.ToString(Global.GetValueStringFormat(DocumentForeign.DocumentCurrency.DocumentDecimals));
            // The discounts label shows the total discounts minus the document-level discount,
            // which has its own label. For example, total discounts 30 with a document discount of
            // 10 shows 20 here and 10 on the next label.
            lblTotalDiscountsWithoutTaxesValue.Text = (totalDiscountsWithoutTaxes - totalDocumentDiscountValueWithoutTaxes).ToString(Global.GetValueStringFormat(DocumentForeign.DocumentCurrency.DocumentDecimals));
            lblTotalDocumentDiscountValueWithoutTaxesValue.Text = totalDocumentDiscountValueWithoutTaxes.ToString(Global.GetValueStringFormat(DocumentForeign.DocumentCurrency.DocumentDecimals));
            lblTotalWithoutTaxesAfterDiscountsValue.Text = totalWithoutTaxesAfterDiscounts.ToString(Global.GetValueStringFormat(DocumentForeign.DocumentCurrency.DocumentDecimals));
            lblTotalTaxesAppliedValue.Text = totalTaxesApplied.ToString(Global.GetValueStringFormat(DocumentForeign.DocumentCurrency.DocumentDecimals));
            lblTotalTaxesExemptedValue.Text = totalTaxesExempted.ToString(Global.GetValueStringFormat(DocumentForeign.DocumentCurrency.DocumentDecimals));
            lblTotalRetemptionAtSourceWithoutTaxesValue.Text = totalRetemptionAtSourceWithoutTaxes.ToString(Global.GetValueStringFormat(DocumentForeign.DocumentCurrency.DocumentDecimals));
            // The caption is reset from the resource before the block below appends to it, so
            // binding again does not stack suffixes.
            lblTotalRetemptionAtSourceWithoutTaxes.Text = Resource.GetString("DocumentIssueInfoTotalRetemptionAtSourceWithoutTaxes");
            {
                byte? retemptionAtSourceTaxType = DocumentHeader.RetemptionAtSourceTaxType;

                // For Cape Verde certification the tax type code is hidden from the caption,
                // leaving only the percentage.
                if (CurrentSession.CompanyCertificationCountry == eCertificationCountry.CapeVerde)
                {
                    retemptionAtSourceTaxType = null;
                }

                // Outside Cape Verde, with a tax type set, the caption gets " (typecode percentage
                // symbol)", where typecode is the resource "RetemptionAtSourceTaxTypeCode" plus
                // the enum name. Without a tax type, or for Cape Verde, it gets " (percentage
                // symbol)".
                lblTotalRetemptionAtSourceWithoutTaxes.Text += string.Format(" ({0}{1}{2})", retemptionAtSourceTaxType != null ? Resource.GetString("RetemptionAtSourceTaxTypeCode" + ((eRetemptionAtSourceTaxType)retemptionAtSourceTaxType).ToString()) + " " : "",
             DocumentHeader.RetemptionAtSourcePercentage.ToString(Global.GetPercentageStringFormat()),
             Resource.GetString("DocumentIssueRetemptionAtSourcePercentageSymbol"));
            }
            lblTotalTaxesRevertedValue.Text = totalTaxesReverted.ToString(Global.GetValueStringFormat(DocumentForeign.DocumentCurrency.DocumentDecimals));
            // Handling/shipping and liquidated totals always come from the header; they are not
            // part of the recalculated totals above.
            lblTotalHandlingShippingWithoutTaxesValue.Text = DocumentHeader.TotalHandlingShippingWithoutTaxes.ToString(Global.GetValueStringFormat(DocumentForeign.DocumentCurrency.DocumentDecimals));
            lblTotalValue.Text = total.ToString(Global.GetValueStringFormat(DocumentForeign.DocumentCurrency.DocumentDecimals));
            lblTotalLiquidatedValue.Text = DocumentHeader.TotalLiquidated.ToString(Global.GetValueStringFormat(DocumentForeign.DocumentCurrency.DocumentDecimals));
            // The final total, possibly the recalculated one, is converted to the local currency
            // with document rounding. A sale price type is used for customer documents and a
            // purchase price type otherwise, and the header's triangulation price is passed for
            // both rate arguments.
            lblTotalInLocalCurrencyValue.Text = bfCalculation.ConvertCurrency(DocumentForeign.DocumentCurrency, total,
                localCurrency, eCurrencyRoundType.Document, DocumentHeader.EntityType == (byte)eEntityType.Customer ? eCurrencyPriceType.Sale : eCurrencyPriceType.Purchase,
                DocumentHeader.TriangulationCurrencyPrice, DocumentHeader.TriangulationCurrencyPrice).ToString(Global.GetValueStringFormat(localCurrency.DocumentDecimals));

            #region Bind Document Payment Types
            // Payments are only looked up for a document that has a positive ID.
            if (DocumentHeader.ID > 0)
            {
                // Six fixed rows with matching designation and value labels; index n of each array
                // belongs to the same payment line.
                HtmlTableRow[] trPaymentTypes = new HtmlTableRow[6] { TRPaymentType1, TRPaymentType2, TRPaymentType3, TRPaymentType4, TRPaymentType5, TRPaymentType6 };
                Label[] lblPaymentTypesDesignations = new Label[6] { lblPaymentType1, lblPaymentType2, lblPaymentType3, lblPaymentType4, lblPaymentType5, lblPaymentType6 };
                Label[] lblPaymentTypesValues = new Label[6] { lblPaymentType1Value, lblPaymentType2Value, lblPaymentType3Value, lblPaymentType4Value, lblPaymentType5Value, lblPaymentType6Value };

                int nPaymentTypeIndex = 0;
                decimal totalExchangeValueInLocalCurrency = 0;

                // Inner join of this document's payments with their payment types, ordered by
                // SortOrder. A payment whose type ID matches no payment type is left out.
                foreach (var payment in CompanyDatabase.DocumentHeaderPayments.Join(CompanyDatabase.PaymentTypes, dhp => dhp.PaymentTypeID, pt => pt.ID, (dhp, pt) => new { dhp, pt })
                                                                            .Where(h__TransparentIdentifier0 => h__TransparentIdentifier0.dhp.DocumentHeaderID == DocumentHeader.ID).OrderBy(h__TransparentIdentifier0 => h__TransparentIdentifier0.dhp.SortOrder)
                                                                            .Select(h__TransparentIdentifier0 => new { PaymentTypeDesignation = h__TransparentIdentifier0.pt.Designation, PaymentValueInDocumentCurrency = h__TransparentIdentifier0.dhp.PaymentValueInDocumentCurrency, ExchangeValueInLocalCurrency = h__TransparentIdentifier0.dhp.ExchangeValueInLocalCurrency }))
                {
                    // At most six payments are shown. With eight payments only the first six by
                    // SortOrder appear, and only their exchange values are added to the total
                    // below.
                    if (nPaymentTypeIndex >= trPaymentTypes.Length)
                    {
                        break;
                    }

                    trPaymentTypes[nPaymentTypeIndex].Visible = true;
                    lblPaymentTypesDesignations[nPaymentTypeIndex].Text = payment.PaymentTypeDesignation;
                    lblPaymentTypesValues[nPaymentTypeIndex].Text = payment.PaymentValueInDocumentCurrency.ToString(Global.GetValueStringFormat(DocumentForeign.DocumentCurrency.DocumentDecimals));
                    // Exchange values are summed in the local currency while each payment value is
                    // shown in the document currency.
                    totalExchangeValueInLocalCurrency += payment.ExchangeValueInLocalCurrency;
                    ++nPaymentTypeIndex;

                    if (nPaymentTypeIndex > lblPaymentTypesDesignations.Length)
                    {
                        break;
                    }
                }

                // The exchange row is shown only when the summed exchange value is non-zero.
                if (totalExchangeValueInLocalCurrency != 0)
                {
                    TRPaymentExchange.Visible = true;
                    lblPaymentExchangeValue.Text = totalExchangeValueInLocalCurrency.ToString(Global.GetValueStringFormat(localCurrency.DocumentDecimals));
                }

                // The tip row appears only when a tip value exists and is non-zero. A missing tip
                // percentage is formatted as 0.
                if (DocumentHeader.POSTipValue != null)
                {
                    if (DocumentHeader.POSTipValue.Value != 0)
                    {
                        TRPOSTip.Visible = true;
                        lblPOSTip.Text = Resource.GetFormatedString("DocumentIssueInfoPOSTip", generalConfiguration.POSTipDesignationText, Global.GetFormatedPercentage(DocumentHeader.POSTipPercentage.GetValueOrDefault(), "%"));
                        lblPOSTipValue.Text = DocumentHeader.POSTipValue.Value.ToString(Global.GetValueStringFormat(DocumentForeign.DocumentCurrency.DocumentDecimals));
                    }
                }

            }
            #endregion
            #endregion

            #region Bind Retemption At Source
            // The tax type label uses the resource "RetemptionAtSourceTaxType" plus the enum name,
            // and is cleared when no type is set.
            if (DocumentHeader.RetemptionAtSourceTaxType != null)
            {
                lblRetemptionAtSourceTaxTypeInfo.Text = Resource.GetString("RetemptionAtSourceTaxType" + ((eRetemptionAtSourceTaxType)DocumentHeader.RetemptionAtSourceTaxType.Value).ToString());
            }
            else
            {
                lblRetemptionAtSourceTaxTypeInfo.Text = "";
            }
            // The percentage is always shown, followed by the percentage symbol resource, even
            // when no tax type is set.
            lblRetemptionAtSourcePercentageInfo.Text = string.Format("{0}{1}",
                DocumentHeader.RetemptionAtSourcePercentage.ToString(Global.GetPercentageStringFormat()),
                Resource.GetString("DocumentIssueRetemptionAtSourcePercentageSymbol"));
            lblRetemptionAtSourceTaxDescriptionInfo.Text = DocumentHeader.RetemptionAtSourceTaxDescription;
            #endregion

            #region Bind Entity/Client/Supplier Information
            // Without a linked entity the number is shown as "0"; the name, address and other
            // fields still come from the values stored on the header.
            if (DocumentHeader.Entity != null)
            {
                lblEntityNumberValue.Text = DocumentHeader.Entity.Code.ToString();
            }
            else
            {
                lblEntityNumberValue.Text = "0";
            }
            txtEntityName.Text = DocumentHeader.EntityName;
            txtEntityAddress.Text = DocumentHeader.EntityAddress;
            txtEntityZipCode.Text = DocumentHeader.EntityZipCode;
            txtEntityLocation.Text = DocumentHeader.EntityLocation;
            txtEntityTaxPayerID.Text = DocumentHeader.EntityTaxPayerID;
            // Phone numbers are stored encrypted on the header and are passed through
            // GenericDecryptWithKey before display.
            txtEntityPhone.Text = Encryption.GenericDecryptWithKey(DocumentHeader.EntityPhone);
            txtEntityMobilePhone.Text = Encryption.GenericDecryptWithKey(DocumentHeader.EntityMobilePhone);

            // The country code is filled only when the country lookup returns a record.
            Country entityCountry = new BusinessFunctions.BFCountry(CompanyDatabase).GetCountryFromID(DocumentHeader.EntityCountryID);
            if (entityCountry != null)
            {
                txtEntityCountryCode.Text = entityCountry.Code;
            }

            if (DocumentHeader.EntityAreaID != null)
            {
                // SingleOrDefault gives null when the area ID matches no row, and the code box is
                // then left as it was.
                Area entityArea = CompanyDatabase.Areas.SingleOrDefault(a => a.ID == DocumentHeader.EntityAreaID);
                if (entityArea != null)
                {
                    txtEntityAreaCode.Text = entityArea.AreaCode;
                }
            }
            #endregion

            #region Bind Document Electronic State
            ShowElectronicDocumentStatusInfo();
            #endregion

            #region Bind Document Transport Load Tab
            if (DocumentHeader.LoadDateTime != null)
            {
                // The load date and time are split into two boxes; the time uses the 24-hour
                // "HH:mm" pattern.
                txtLoadDate.Text = Convert.ToDateTime(DocumentHeader.LoadDateTime).ToShortDateString();
                txtLoadTime.Text = string.Format("{0:HH:mm}", DocumentHeader.LoadDateTime);
            }
            txtLoadVehicleLicensePlate.Text = DocumentHeader.LoadVehicleLicensePlate;
            txtLoadAddress.Text = DocumentHeader.LoadAddress;
            txtLoadLocation.Text = DocumentHeader.LoadLocation;
            txtLoadZipCode.Text = DocumentHeader.LoadZipCode;
            // Country code and designation are cleared first, so a missing or unknown country
            // shows blanks instead of older text.
            txtLoadCountryCode.Text = "";
            lblLoadCountryDesignation.Text = "";
            if (DocumentHeader.LoadCountryID != null)
            {
                Country loadCountry = new BusinessFunctions.BFCountry(CompanyDatabase).GetCountryFromID(DocumentHeader.LoadCountryID);
                if (loadCountry != null)
                {
                    txtLoadCountryCode.Text = loadCountry.Code;
                    lblLoadCountryDesignation.Text = loadCountry.Designation;
                }
            }

            #endregion

            #region Bind Document Transport Unload Tab
            if (DocumentHeader.UnloadDateTime != null)
            {
                txtUnloadDate.Text = Convert.ToDateTime(DocumentHeader.UnloadDateTime).ToShortDateString();
                txtUnloadTime.Text = string.Format("{0:HH:mm}", DocumentHeader.UnloadDateTime);
            }
            txtUnloadAddress.Text = DocumentHeader.UnloadAddress;
            txtUnloadZipCode.Text = DocumentHeader.UnloadZipCode;
            txtUnloadLocation.Text = DocumentHeader.UnloadLocation;
            // Cleared for the same reason as the load country, so an unknown unload country leaves
            // both fields empty.
            txtUnloadCountryCode.Text = "";
            lblUnloadCountryDesignation.Text = "";
            if (DocumentHeader.UnloadCountryID != null)
            {
                Country unloadCountry = new BusinessFunctions.BFCountry(CompanyDatabase).GetCountryFromID(DocumentHeader.UnloadCountryID);
                if (unloadCountry != null)
                {
                    txtUnloadCountryCode.Text = unloadCountry.Code;
                    lblUnloadCountryDesignation.Text = unloadCountry.Designation;
                }
            }
            BindFormTransportTabTAInformation();
            #endregion

            #region Bind Document Remarks
            // Open documents show the editable remarks row filled from the header; closed
            // documents show only the view row, and txtRemarks is not filled.
            if (!DocumentHeader.IsClosed)
            {
                TRRemarksEdit.Visible = true;
                TRRemarksView.Visible = false;
                txtRemarks.Text = DocumentHeader.Remarks;
            }
            else
            {
                TRRemarksEdit.Visible = false;
                TRRemarksView.Visible = true;
            }
            #endregion

            #region Bind Document Status Capo Verde
            ShowCapeVerdeDocumentStatusInfo();
            #endregion

            // Focus goes to the imported-in-another-document checkbox once all fields are bound.
            cbIsImportedInAnotherDocument.Focus();
        }
    }
}
