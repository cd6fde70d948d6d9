/*
 * Fills a report for one printed copy of a sales or stock document: it writes the header fields,
 * entity data, dates, transport, table and POS data, totals, tax summaries, payments,
 * certification and tax authority codes, and the related documents into named report controls. It
 * then builds the detail rows and sets them as the report's data source. Tax letters are numbered
 * once across all four tax summaries because one counter is shared by reference. The summary
 * lists, the payment list and the legal-information builder are instance fields that the helpers
 * fill. GetQRCodeImage renders the QR code text into the PNG image the report shows.
 */
namespace Web.BusinessFunctions
{
    using DorneTia;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using static InternalReports;

    public partial class BFPrint
    {
        /// <summary>
        /// Fills a document's report: identification, copy, entity, dates, transport, totals and
        /// their tax summaries, payments and tip, table, certification and tax authority texts,
        /// then the detail rows as the report's data source. Request prints take only the details
        /// given in the options.
        /// </summary>
        private void SetReportContentFromDocumentHeader(cGenerateAndPrintReportOptions options, cBaseReport report, int copyNumber)
        {
            // Every later section reads from this header. The order of sections matters only where
            // one value feeds another, such as the shared tax letter counter, code128 feeding the
            // QR code, and the detail rows feeding the legal texts.
            DocumentHeader documentHeader = options.DocumentHeader;
            BFDocument bfDoc = new BFDocument(CompanyDatabase, generalConfiguration);
            BFArticle bfArticle = new BFArticle(CompanyDatabase, generalConfiguration);
            // Document currency drives both the currency text boxes and the money formatting
            // below. formatCurrency is a separate variable holding the same currency, and the
            // value closure captures that variable.
            Currency documentCurrency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(documentHeader.DocumentCurrencyID);
            Currency formatCurrency = documentCurrency;
            // Single throws when the document type ID matches no row or more than one, so a header
            // with a missing type stops the print here.
            DocumentType documentType = CompanyDatabase.DocumentTypes.Single(dt => dt.ID == documentHeader.DocumentTypeID);
            // A service zone set on the document wins, and the general service zone from the
            // options is the fallback. When both are null, the logo, header and footer text boxes
            // are left untouched.
            ServiceZone serviceZone = options.DocumentServiceZone ?? options.ServiceZone;
            CertificationTools.eCertificationCountry certificationCountry = options.CompanyCertificationCountry;
            byte decimals = documentCurrency.DocumentDecimals;
            // Every money amount on the report goes through this closure, so each amount uses the
            // document currency and its DocumentDecimals. A change here changes every total, tax
            // and payment field at once.
            Func<decimal, string> value = v => Global.GetFormatedValue(formatCurrency, v, decimals, true);

            #region Identification and copy

            string documentNumber = bfDoc.GetDocumentNumberInVisualFormat(certificationCountry, documentHeader);
            report.SetTextBoxContent(ReportFormulas.txtDocumentTypeCode, documentType.Code);
            report.SetTextBoxContent(ReportFormulas.txtDocumentTypeDesignation, documentType.Designation);
            report.SetTextBoxContent(ReportFormulas.txtDocumentNumber, documentNumber);
            report.SetTextBoxContent(ReportFormulas.txtDocumentNumberSerial, documentHeader.DocumentNumberPartSerial ?? "");
            report.SetTextBoxContent(ReportFormulas.txtSAFTCode, documentHeader.DocumentTypeSAFTCode ?? "");
            // The trim drops the separating space when the SAF-T code is null. For example, code
            // null and number "A/1" give " A/1", which becomes "A/1".
            report.SetTextBoxContent(ReportFormulas.txtSAFTPTInvoiceNo, string.Format("{0} {1}", documentHeader.DocumentTypeSAFTCode, documentNumber).Trim());
            report.SetTextBoxContent(ReportFormulas.txtDocumentCurrencyCode, documentCurrency.CurrencyCode);
            report.SetTextBoxContent(ReportFormulas.txtDocumentCurrencyDesignation, documentCurrency.Designation);
            report.SetTextBoxContent(ReportFormulas.txtManualDocumentType, documentHeader.ManualDocumentIdentification ?? "");
            report.SetTextBoxContent(ReportFormulas.txtExternalIdentification, documentHeader.ExternalIdentification ?? "");

            // Copies 1 to 9 read the resource key "PrintDocumentCopy" followed by the number, such
            // as "PrintDocumentCopy2" for copy 2. Any copy from 10 upward shares the key
            // "PrintDocumentCopy10AndMore".
            string copyInformation = options.Resource.GetString(copyNumber >= 10 ? "PrintDocumentCopy10AndMore" : string.Format("PrintDocumentCopy{0}", copyNumber));
            report.SetTextBoxContent(ReportFormulas.txtCopyNumber, copyNumber.ToString());
            report.SetTextBoxContent(ReportFormulas.txtPrintCopyInformation, copyInformation);
            report.SetTextBoxContent(ReportFormulas.txtPOSPrintCopyInformation, copyInformation);
            report.SetTextBoxContent(ReportFormulas.txtIsGift, options.IsGift.ToString());
            // Both deleted labels follow IsDeleted, so they are shown or hidden together. The
            // deletion details below are only filled when the document is deleted.
            report.SetLabelVisibility(ReportFormulas.lblDocumentIsDeleted, documentHeader.IsDeleted);
            report.SetLabelVisibility(ReportFormulas.lblDeletedDocument, documentHeader.IsDeleted);
            if (documentHeader.IsDeleted)
            {
                report.SetTextBoxContent(ReportFormulas.txtDeletedDate, documentHeader.DeletedDate.HasValue ? documentHeader.DeletedDate.Value.ToString() : "");
                // User and cancel-reason lookups use FirstOrDefault with a fallback to "", so a
                // missing or unmatched ID prints an empty field instead of failing.
                report.SetTextBoxContent(ReportFormulas.txtDeletedByUserAccountLogin, CompanyDatabase.UserAccounts.Where(ua => ua.ID == documentHeader.DeletedByUserAccountID).Select(ua => ua.UserLogin).FirstOrDefault() ?? "");
                report.SetTextBoxContent(ReportFormulas.txtCancelReasonDescription, CompanyDatabase.RequestCancelReasons.Where(r => r.ID == documentHeader.RequestCancelReasonID).Select(r => r.Description).FirstOrDefault() ?? "");
            }

            if (serviceZone != null)
            {
                // POS documents take the POS logo and all others take the retail logo. A null logo
                // leaves the report's image control as it is.
                System.Data.Linq.Binary logo = documentHeader.IsPOS ? serviceZone.POSCompanyLogo : serviceZone.RetailCompanyLogo;
                if (logo != null)
                {
                    report.SetImageContent(ReportFormulas.imgCompanyLogo, logo);
                }
                report.SetTextBoxContent(ReportFormulas.txtServiceZoneDocumentHeader, serviceZone.DocumentsHeader ?? "");
                report.SetTextBoxContent(ReportFormulas.txtServiceZoneDocumentFooter, serviceZone.DocumentsFooter ?? "");
            }

            // SingleOrDefault returns null when no warehouse matches, which skips the text box. It
            // throws if more than one warehouse shares the ID.
            Warehouse sourceWarehouse = CompanyDatabase.Warehouses.SingleOrDefault(w => w.ID == documentHeader.SourceWarehouseID);
            if (sourceWarehouse != null)
            {
                // Printed as "code - designation", for example "01 - Main".
                report.SetTextBoxContent(ReportFormulas.txtSourceWarehouseCodeAndDesignation, string.Format("{0} - {1}", sourceWarehouse.WarehouseCode, sourceWarehouse.Designation));
            }
            // The target warehouse is optional. A null TargetWarehouseID skips the query entirely.
            Warehouse targetWarehouse = documentHeader.TargetWarehouseID.HasValue ? CompanyDatabase.Warehouses.SingleOrDefault(w => w.ID == documentHeader.TargetWarehouseID.Value) : null;
            if (targetWarehouse != null)
            {
                report.SetTextBoxContent(ReportFormulas.txtTargetWarehouseCodeAndDesignation, string.Format("{0} - {1}", targetWarehouse.WarehouseCode, targetWarehouse.Designation));
            }

            #endregion

            #region Entity

            // The name, tax ID and address come from copies stored on the header rather than the
            // live entity row. Only the country, the entity fields and the area are looked up.
            Country entityCountry = CompanyDatabase.Countries.SingleOrDefault(c => c.ID == documentHeader.EntityCountryID);
            Entity entity = documentHeader.EntityID.HasValue ? CompanyDatabase.Entities.SingleOrDefault(e => e.ID == documentHeader.EntityID.Value) : null;
            // string.Format turns a null part into an empty string, and Trim removes the leftover
            // space. A null zip code and location "Town" give "Town".
            string zipCodeAndLocation = string.Format("{0} {1}", documentHeader.EntityZipCode, documentHeader.EntityLocation).Trim();
            report.SetTextBoxContent(ReportFormulas.txtEntityName, documentHeader.EntityName ?? "");
            report.SetTextBoxContent(ReportFormulas.txtEntityTaxPayerID, documentHeader.EntityTaxPayerID ?? "");
            report.SetTextBoxContent(ReportFormulas.txtEntityAddress, documentHeader.EntityAddress ?? "");
            report.SetTextBoxContent(ReportFormulas.txtEntityZipCode, documentHeader.EntityZipCode ?? "");
            report.SetTextBoxContent(ReportFormulas.txtEntityLocation, documentHeader.EntityLocation ?? "");
            report.SetTextBoxContent(ReportFormulas.txtEntityCountry, entityCountry != null ? entityCountry.Designation : "");
            // Trim only removes whitespace at the ends, so a missing last part drops the trailing
            // line break. Empty parts in the middle still leave a blank line.
            report.SetTextBoxContent(ReportFormulas.txtEntityAddresswithZipCode, string.Format("{0}{1}{2}", documentHeader.EntityAddress, Environment.NewLine, documentHeader.EntityZipCode).Trim());
            report.SetTextBoxContent(ReportFormulas.txtEntityAddresswithZipCodeAndLocation, string.Format("{0}{1}{2}", documentHeader.EntityAddress, Environment.NewLine, zipCodeAndLocation).Trim());
            // Index 1 is used twice, so the address, zip and location line, and country sit on
            // three lines. With no country the trailing NewLine is trimmed away, leaving two
            // lines.
            report.SetTextBoxContent(ReportFormulas.txtEntityAddresswithZipCodeLocationAndCountry, string.Format("{0}{1}{2}{1}{3}", documentHeader.EntityAddress, Environment.NewLine, zipCodeAndLocation, entityCountry != null ? entityCountry.Designation : "").Trim());
            report.SetTextBoxContent(ReportFormulas.txtEntityPhone, documentHeader.EntityPhone ?? "");
            report.SetTextBoxContent(ReportFormulas.txtEntityMobilePhone, documentHeader.EntityMobilePhone ?? "");
            report.SetTextBoxContent(ReportFormulas.txtEntityFax, documentHeader.EntityFax ?? "");
            report.SetTextBoxContent(ReportFormulas.txtEntityEmail, documentHeader.EntityEmail ?? "");
            report.SetTextBoxContent(ReportFormulas.txtEntityWebPage, documentHeader.EntityWebPage ?? "");
            // The entity number, accounts and remarks need a real entity row. Documents without
            // EntityID, or whose entity no longer exists, leave these fields unset.
            if (entity != null)
            {
                report.SetTextBoxContent(ReportFormulas.txtEntityNumber, entity.Code.ToString());
                report.SetTextBoxContent(ReportFormulas.txtDocumentEntityNumber, entity.Code.ToString());
                report.SetTextBoxContent(ReportFormulas.txtEntityAccount, entity.Account ?? "");
                report.SetTextBoxContent(ReportFormulas.txtEntityAccountAdvance, entity.AccountAdvance ?? "");
                report.SetTextBoxContent(ReportFormulas.txtEntityRemarks, entity.Remarks ?? "");
            }
            Area area = documentHeader.EntityAreaID.HasValue ? CompanyDatabase.Areas.SingleOrDefault(a => a.ID == documentHeader.EntityAreaID.Value) : null;
            if (area != null)
            {
                report.SetTextBoxContent(ReportFormulas.txtEntityAreaCode, area.AreaCode);
                report.SetTextBoxContent(ReportFormulas.txtEntityAreaDesignation, area.Designation);
            }

            #endregion

            #region Dates, conditions and transport

            // Dates and hours use the current culture's short formats, so the printed layout
            // depends on the thread culture at print time.
            report.SetTextBoxContent(ReportFormulas.txtDocumentDate, documentHeader.DocumentDate.ToShortDateString());
            report.SetTextBoxContent(ReportFormulas.txtHour, documentHeader.DocumentDate.ToShortTimeString());
            report.SetTextBoxContent(ReportFormulas.txtDocumentValueDate, documentHeader.ValueDate.ToShortDateString());
            report.SetTextBoxContent(ReportFormulas.txtDocumentDueDate, documentHeader.DueDate.HasValue ? documentHeader.DueDate.Value.ToShortDateString() : "");
            report.SetTextBoxContent(ReportFormulas.txtDocumentDeliveryDate, documentHeader.DeliveryDate.HasValue ? documentHeader.DeliveryDate.Value.ToShortDateString() : "");
            // The due date is preferred. The delivery date is printed only when there is no due
            // date, and the field is empty when neither is set.
            DateTime? dueOrDelivery = documentHeader.DueDate ?? documentHeader.DeliveryDate;
            report.SetTextBoxContent(ReportFormulas.txtDocumentDueDateOrDelivery, dueOrDelivery.HasValue ? dueOrDelivery.Value.ToShortDateString() : "");
            report.SetTextBoxContent(ReportFormulas.txtDocumentExpectedPaymentDate, documentHeader.ExpectedPaymentDate.HasValue ? documentHeader.ExpectedPaymentDate.Value.ToShortDateString() : "");
            report.SetTextBoxContent(ReportFormulas.txtTaxPointDate, documentHeader.TaxPointDate.HasValue ? documentHeader.TaxPointDate.Value.ToShortDateString() : "");
            report.SetTextBoxContent(ReportFormulas.txtDocumentPaymentCondition, CompanyDatabase.PaymentConditions.Where(pc => pc.ID == documentHeader.PaymentConditionID).Select(pc => pc.Designation).FirstOrDefault() ?? "");
            report.SetTextBoxContent(ReportFormulas.txtDocumentShippingType, CompanyDatabase.ShippingTypes.Where(st => st.ID == documentHeader.ShippingTypeID).Select(st => st.Designation).FirstOrDefault() ?? "");

            SalesPerson salesPerson = documentHeader.SalesPersonID.HasValue ? CompanyDatabase.SalesPersons.SingleOrDefault(sp => sp.ID == documentHeader.SalesPersonID.Value) : null;
            if (salesPerson != null)
            {
                report.SetTextBoxContent(ReportFormulas.txtSalesPerson, salesPerson.SalesPersonCode);
                report.SetTextBoxContent(ReportFormulas.txtSalesPersonName, salesPerson.Name);
                report.SetTextBoxContent(ReportFormulas.txtSalesPersonPhone, salesPerson.Phone ?? "");
                report.SetTextBoxContent(ReportFormulas.txtSalesPersonMobile, salesPerson.Mobile ?? "");
            }

            // This helper returns "" for a null ID and for an ID with no matching country. Load
            // and unload countries therefore never print null.
            Func<int?, string> countryName = id => id.HasValue ? CompanyDatabase.Countries.Where(c => c.ID == id.Value).Select(c => c.Designation).FirstOrDefault() ?? "" : "";
            report.SetTextBoxContent(ReportFormulas.txtDocumentLoadAddress, documentHeader.LoadAddress ?? "");
            report.SetTextBoxContent(ReportFormulas.txtDocumentLoadZipCode, documentHeader.LoadZipCode ?? "");
            report.SetTextBoxContent(ReportFormulas.txtDocumentLoadLocation, documentHeader.LoadLocation ?? "");
            report.SetTextBoxContent(ReportFormulas.txtDocumentLoadZipCodeAndLocation, string.Format("{0} {1}", documentHeader.LoadZipCode, documentHeader.LoadLocation).Trim());
            report.SetTextBoxContent(ReportFormulas.txtDocumentLoadCountry, countryName(documentHeader.LoadCountryID));
            // The "g" format is the culture's general short date plus short time.
            report.SetTextBoxContent(ReportFormulas.txtDocumentLoadDateTime, documentHeader.LoadDateTime.HasValue ? documentHeader.LoadDateTime.Value.ToString("g") : "");
            report.SetTextBoxContent(ReportFormulas.txtDocumentLoadVehicleLicensePlate, documentHeader.LoadVehicleLicensePlate ?? "");
            report.SetTextBoxContent(ReportFormulas.txtDocumentUnloadAddressDesignation, documentHeader.UnloadAddressDesignation ?? "");
            report.SetTextBoxContent(ReportFormulas.txtDocumentUnloadAddress, documentHeader.UnloadAddress ?? "");
            report.SetTextBoxContent(ReportFormulas.txtDocumentUnloadZipCode, documentHeader.UnloadZipCode ?? "");
            report.SetTextBoxContent(ReportFormulas.txtDocumentUnloadLocation, documentHeader.UnloadLocation ?? "");
            report.SetTextBoxContent(ReportFormulas.txtDocumentUnloadZipCodeAndLocation, string.Format("{0} {1}", documentHeader.UnloadZipCode, documentHeader.UnloadLocation).Trim());
            report.SetTextBoxContent(ReportFormulas.txtDocumentUnloadCountry, countryName(documentHeader.UnloadCountryID));
            report.SetTextBoxContent(ReportFormulas.txtDocumentUnloadDateTime, documentHeader.UnloadDateTime.HasValue ? documentHeader.UnloadDateTime.Value.ToString("g") : "");

            #endregion

            #region Table and POS

            // Table fields are only written for table documents. Pax, beeper and the PMS fields
            // below are written either way, empty when unset.
            if (documentHeader.TableNumber.HasValue)
            {
                report.SetTextBoxContent(ReportFormulas.txtTableNumber, documentHeader.TableNumber.Value.ToString());
                report.SetTextBoxContent(ReportFormulas.txtTableSplitNumber, documentHeader.TableSplitNumber.HasValue ? documentHeader.TableSplitNumber.Value.ToString() : "");
                // With a split the full number is "table.split", for example table 12 split 2
                // gives "12.2". Without a split it is just "12".
                report.SetTextBoxContent(ReportFormulas.txtTableFullNumber, documentHeader.TableSplitNumber.HasValue ? string.Format("{0}.{1}", documentHeader.TableNumber, documentHeader.TableSplitNumber) : documentHeader.TableNumber.Value.ToString());
                report.SetTextBoxContent(ReportFormulas.txtTableAlias, documentHeader.TableAlias ?? "");
            }
            report.SetTextBoxContent(ReportFormulas.txtPax, documentHeader.Pax.HasValue ? documentHeader.Pax.Value.ToString() : "");
            report.SetTextBoxContent(ReportFormulas.txtBeeperNumber, documentHeader.BeeperNumber.HasValue ? documentHeader.BeeperNumber.Value.ToString() : "");
            report.SetTextBoxContent(ReportFormulas.txtPrintDocumentFolioNumber, documentHeader.FolioNumber ?? "");
            report.SetTextBoxContent(ReportFormulas.txtPrintDocumentRoomID, documentHeader.RoomID ?? "");
            report.SetTextBoxContent(ReportFormulas.txtPrintDocumentReservationName, documentHeader.ReservationName ?? "");
            report.SetTextBoxContent(ReportFormulas.txtPrintDocumentPMSUsedCardNumber, documentHeader.PMSUsedCardNumber ?? "");
            if (options.PreparationCenter != null)
            {
                report.SetTextBoxContent(ReportFormulas.txtPreparationCenterDesignation, options.PreparationCenter.Designation);
                // The request count is only filled for Request reports. It is counted for this
                // preparation center on the document's date.
                if (options.ReportType == ReportTools.eReportType.Request)
                {
                    report.SetTextBoxContent(ReportFormulas.txtPreparationCenterRequestCount, GetPreparationCenterCount(documentHeader.DocumentDate, options.PreparationCenter.ID));
                }
            }
            if (options.FireReason != null)
            {
                report.SetTextBoxContent(ReportFormulas.txtFireReasonDesignation, options.FireReason.Designation);
            }

            #endregion

            #region Totals and taxes

            report.SetTextBoxContent(ReportFormulas.txtDocumentTotalWithoutTaxesBeforeDiscounts, value(documentHeader.TotalWithoutTaxesBeforeDiscounts));
            report.SetTextBoxContent(ReportFormulas.txtDocumentTotalWithTaxesBeforeDiscounts, value(documentHeader.TotalWithTaxesBeforeDiscounts));
            report.SetTextBoxContent(ReportFormulas.txtDocumentTotalDiscountsWithoutTaxes, value(documentHeader.TotalDiscountsWithoutTaxes));
            report.SetTextBoxContent(ReportFormulas.txtDocumentTotalDiscountsWithTaxes, value(documentHeader.TotalDiscountsWithTaxes));
            // This one field shows the sum of the document discount and the retention at source,
            // both without taxes. For example, 10 + 2.5 prints as 12.50 with two decimals.
            report.SetTextBoxContent(ReportFormulas.txtDocumentTotalDocumentDiscountValueWithoutTaxesOrRetemption, value(documentHeader.TotalDocumentDiscountValueWithoutTaxes + documentHeader.TotalRetemptionAtSourceWithoutTaxes));
            report.SetTextBoxContent(ReportFormulas.txtDocumentTotalWithoutTaxesAfterDiscounts, value(documentHeader.TotalWithoutTaxesAfterDiscounts));
            report.SetTextBoxContent(ReportFormulas.txtDocumentTotalHandlingShippingWithoutTaxes, value(documentHeader.TotalHandlingShippingWithoutTaxes));
            report.SetTextBoxContent(ReportFormulas.txtDocumentTotalTaxesApplied, value(documentHeader.TotalTaxesApplied));
            report.SetTextBoxContent(ReportFormulas.txtDocumentTotalTaxesReverted, value(documentHeader.TotalTaxesReverted));
            report.SetTextBoxContent(ReportFormulas.txtDocumentTotalTaxesExempted, value(documentHeader.TotalTaxesExempted));
            report.SetTextBoxContent(ReportFormulas.txtDocumentDirectDiscountAmount, value(documentHeader.DirectDiscountAmount));
            report.SetTextBoxContent(ReportFormulas.txtDocumentDiscountPercentage, Global.GetFormatedPercentage(documentHeader.DocumentDiscountPercentage));
            report.SetTextBoxContent(ReportFormulas.txtRetemptionAtSourcePercentage, Global.GetFormatedPercentage(documentHeader.RetemptionAtSourcePercentage));
            report.SetTextBoxContent(ReportFormulas.txtRetemptionAtSourceTaxDescription, documentHeader.RetemptionAtSourceTaxDescription ?? "");

            // A null tip counts as zero. In that case every total field below prints the same
            // Total.
            decimal tip = documentHeader.POSTipValue ?? 0;
            // The "without tip" fields subtract the tip from Total, and the final and with-tip
            // fields print Total itself. For example, Total 55 and tip 5 print 50 here and 55 in
            // txtDocumentFinalTotal.
            report.SetTextBoxContent(ReportFormulas.txtDocumentTotal, value(documentHeader.Total - tip));
            report.SetTextBoxContent(ReportFormulas.txtDocumentTotalHeader, value(documentHeader.Total - tip));
            report.SetTextBoxContent(ReportFormulas.txtDocumentFinalTotal, value(documentHeader.Total));
            report.SetTextBoxContent(ReportFormulas.txtPOSDocumentTotal, value(documentHeader.Total - tip));
            report.SetTextBoxContent(ReportFormulas.txtDocumentTip, value(tip));
            report.SetTextBoxContent(ReportFormulas.txtDocumentTipPercentage, Global.GetFormatedPercentage(documentHeader.POSTipPercentage ?? 0));
            report.SetTextBoxContent(ReportFormulas.txtDocumentTotalWithoutTip, value(documentHeader.Total - tip));
            report.SetTextBoxContent(ReportFormulas.txtPOSDocumentTotalWithTip, value(documentHeader.Total));
            // The amount in words uses the full Total, including any tip.
            report.SetLabelContent(ReportFormulas.lblExtendedReceivedValue, GetValueInExtendedFormat(options.Resource, documentHeader.Total, documentCurrency, decimals));

            // One counter passed by reference through all four tax calls keeps letters unique
            // across the summaries. Applied taxes take the first letters, then reverted, exempted
            // and informative. Reordering these calls changes which letter each tax prints with.
            char? lastUsedTaxLetter = null;
            SetDocumentTaxDetails(documentHeader, documentCurrency, formatCurrency, report, eTaxBehavior.Applied, ref ListAppliedTaxesSummary, ref lastUsedTaxLetter,
                ReportFormulas.txtDocumentTotalDetailsWithoutTaxesAffected, ReportFormulas.txtDocumentTotalDetailsTaxes, ReportFormulas.txtDocumentTotalDetailsWithTaxes, ReportFormulas.txtDocumentTotalDetailsTaxesLetters);
            SetDocumentTaxDetails(documentHeader, documentCurrency, formatCurrency, report, eTaxBehavior.Reverted, ref ListRevertedTaxesSummary, ref lastUsedTaxLetter,
                ReportFormulas.txtDocumentTotalDetailsWithoutRevertedTaxesAffected, ReportFormulas.txtDocumentTotalDetailsRevertedTaxes, ReportFormulas.txtDocumentTotalDetailsWithRevertedTaxes, ReportFormulas.txtDocumentTotalDetailsRevertedTaxesLetters);
            SetDocumentTaxDetails(documentHeader, documentCurrency, formatCurrency, report, eTaxBehavior.Exempted, ref ListExemptedTaxesSummary, ref lastUsedTaxLetter,
                ReportFormulas.txtDocumentTotalDetailsWithoutExemptedTaxesAffected, ReportFormulas.txtDocumentTotalDetailsExemptedTaxes, ReportFormulas.txtDocumentTotalDetailsWithExemptedTaxes, ReportFormulas.txtDocumentTotalDetailsExemptedTaxesLetters);
            SetDocumentInformativeTaxDetails(documentHeader, documentCurrency, formatCurrency, report, ref ListInformativeTaxesSummary, ref lastUsedTaxLetter);

            #endregion

            #region Payments

            // ToList runs the payment query before Select. The payment-type and currency lookups
            // then run once per payment in memory, and the result is kept in the
            // listDocumentPayments field.
            listDocumentPayments = CompanyDatabase.DocumentHeaderPayments.Where(p => p.DocumentHeaderID == documentHeader.ID).OrderBy(p => p.SortOrder).ToList()
                .Select(p => new cDocumentPayment()
                {
                    PaymentTypeDesignation = CompanyDatabase.PaymentTypes.Where(pt => pt.ID == p.PaymentTypeID).Select(pt => pt.Designation).FirstOrDefault() ?? "",
                    PaymentValueInDocumentCurrency = value(p.PaymentValueInDocumentCurrency + p.ExchangeValueInLocalCurrency),
                    ExchangeValueInLocalCurrency = value(p.ExchangeValueInLocalCurrency),
                    PaymentCurrencyCode = CompanyDatabase.Currencies.Where(c => c.ID == p.CurrencyID).Select(c => c.CurrencyCode).FirstOrDefault() ?? "",
                    FolioNumber = p.FolioNumber ?? ""
                }).ToList();
            // The three joined fields come from the same ordered list, so line n of each column
            // belongs to the same payment.
            report.SetTextBoxContent(ReportFormulas.txtDocumentPaymentDesignation, string.Join(Environment.NewLine, listDocumentPayments.Select(p => p.PaymentTypeDesignation)));
            report.SetTextBoxContent(ReportFormulas.txtDocumentPaymentValueInDocumentCurrency, string.Join(Environment.NewLine, listDocumentPayments.Select(p => p.PaymentValueInDocumentCurrency)));
            report.SetTextBoxContent(ReportFormulas.txtDocumentPaymentExchangeValueInLocalCurrency, string.Join(Environment.NewLine, listDocumentPayments.Select(p => p.ExchangeValueInLocalCurrency)));
            // Numbered fields are 1-based. The first payment fills the control names built from
            // each format with 1. Payments beyond the number of controls in the layout get names
            // the report may not contain.
            for (int i = 0; i < listDocumentPayments.Count; i++)
            {
                report.SetTextBoxContent(string.Format(ReportFormulas.txtDocumentPaymentDesignationFormat, i + 1), listDocumentPayments[i].PaymentTypeDesignation);
                report.SetTextBoxContent(string.Format(ReportFormulas.txtDocumentPaymentValueInDocumentCurrencyFormat, i + 1), listDocumentPayments[i].PaymentValueInDocumentCurrency);
                report.SetTextBoxContent(string.Format(ReportFormulas.txtDocumentPaymentExchangeValueInLocalCurrencyFormat, i + 1), listDocumentPayments[i].ExchangeValueInLocalCurrency);
            }
            ElectronicPayments(report, options, decimals);

            #endregion

            #region Certification, tax authority and related documents

            // The certification footer needs a stored hash. Documents without one leave all three
            // footer labels as they are, and documents with one get the same text in page, group
            // and POS footers.
            if (!string.IsNullOrEmpty(documentHeader.Hash))
            {
                string footer = CertificationTools.GetDocumentFooter(certificationCountry, CertificationTools.GetFormattedHash(documentHeader.Hash));
                report.SetLabelContent(ReportFormulas.lblPageFooterCertificationInfo, footer);
                report.SetLabelContent(ReportFormulas.lblGroupFooterCertificationInfo, footer);
                report.SetLabelContent(ReportFormulas.lblPOSPageFooterCertificationInfo, footer);
            }
            SetTaxAuthorityInformation(report, documentHeader, ReportFormulas.txtTADocCodeID, ReportFormulas.txtATCUD);

            // The Code128 text is computed first because it is also passed into the QR code
            // builder below.
            string code128 = bfDoc.GetCode128ForDocument(documentHeader, ApplicationInfo);
            report.SetTextBoxContent(ReportFormulas.txtDocumentBarCode, code128);
            string cvIUD;
            Web.CV.Middleware.IssueMode cvIssueMode;
            // The IUD read here is both printed and passed to the QR code builder, so it must be
            // read before QRCodeForDocument.
            ReadDocumentCVInformation(documentHeader.ID, out cvIUD, out cvIssueMode);
            report.SetTextBoxContent(ReportFormulas.txtCVIUD, cvIUD);
            string qrCodeContent, atcud;
            bfDoc.QRCodeForDocument(certificationCountry, options.Resource, options.Company, documentHeader, code128, cvIUD, out qrCodeContent, out atcud);
            report.SetTextBoxContent(ReportFormulas.txtDocumentQRcode, qrCodeContent ?? "");
            // The QR image is only rendered when the builder returned content. Otherwise the text
            // box is empty and the image control is untouched.
            if (!string.IsNullOrEmpty(qrCodeContent))
            {
                report.SetImageContent(ReportFormulas.imgDocumentQRcode, new System.Data.Linq.Binary(GetQRCodeImage(qrCodeContent)));
            }

            // Lists the source documents of relations that target this document, oldest first.
            // ToList materializes the rows before formatting because ToShortDateString runs in
            // memory. Distinct collapses duplicate lines when one source is related more than
            // once, for example "FT 12 (01/02/2024)" printed once.
            List<string> relatedDocuments = (from dr in CompanyDatabase.DocumentRelations
                                             join dh in CompanyDatabase.DocumentHeaders on dr.SourceDocumentHeaderID equals dh.ID
                                             join dt in CompanyDatabase.DocumentTypes on dh.DocumentTypeID equals dt.ID
                                             where dr.TargetDocumentHeaderID == documentHeader.ID
                                             orderby dh.DocumentDate
                                             select new { dt.Code, dh.DocumentNumber, dh.DocumentDate }).ToList()
                                            .Select(r => string.Format("{0} {1} ({2})", r.Code, r.DocumentNumber, r.DocumentDate.ToShortDateString())).Distinct().ToList();
            // Related documents print on one line separated by ", ", and the field is empty when
            // there are none.
            report.SetTextBoxContent(ReportFormulas.txtRelatedDocumentsInformation, string.Join(", ", relatedDocuments));

            #endregion

            #region Details

            // Without ApplicationInfo both license flags are false. That disables food and
            // beverage ordering and the stock-dependent handling passed to the detail rows.
            bool hasFBLicensed = ApplicationInfo != null && ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage);
            bool hasStock = ApplicationInfo != null && ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);
            int maxCharacters;
            // The layout carries its own character limit in a text box. Missing or non-numeric
            // content makes TryParse leave maxCharacters at 0.
            int.TryParse(report.GetTextBoxContent(ReportFormulas.txtReportArticleDesignationMaxCharacters), out maxCharacters);

            // Callers may supply the detail rows, which request prints do. Otherwise all
            // non-canceled details of the document are loaded here.
            cDetailsContent detailsContent = options.DetailsContent;
            if (detailsContent == null)
            {
                detailsContent = new cDetailsContent();
                // The ordered IDs may include canceled details. The dictionary holds only
                // non-canceled ones, so TryGetValue drops any ID it cannot find. Food and beverage
                // ordering applies only to POS documents under that license.
                List<int> documentDetailIDs = bfDoc.GetOrderedDocumentDetails(documentHeader.ID, documentHeader.IsPOS && hasFBLicensed);
                Dictionary<int, DocumentDetail> details = CompanyDatabase.DocumentDetails.Where(dd => dd.DocumentHeaderID == documentHeader.ID && !dd.IsCanceled).ToDictionary(dd => dd.ID);
                foreach (int documentDetailID in documentDetailIDs)
                {
                    DocumentDetail detail;
                    if (details.TryGetValue(documentDetailID, out detail))
                    {
                        detailsContent.Add(new cDetailContent(detail, detail.Article, detail.Unit));
                    }
                }
            }
            // Both flags are computed over the whole list before the loop. Every row is then built
            // knowing whether any extra or hold line, or any separator or group start, exists in
            // the document.
            bool hasExtrasAndHolds = detailsContent.List.Any(dc => dc.DocumentDetail.InternalType == (byte)eDocumentDetailInternalType.Extra || dc.DocumentDetail.InternalType == (byte)eDocumentDetailInternalType.Hold);
            bool useSeparators = detailsContent.List.Any(dc => dc.AddSeparator || dc.DocumentDetail.StartGroup);

            // AddDetailContentToReport appends to this list by reference, and one detail may add
            // more than one row. The list becomes the data source only after all details are
            // processed.
            List<cReportDocumentDetail> listReportDocumentDetails = new List<cReportDocumentDetail>();
            foreach (cDetailContent detailContent in detailsContent.List)
            {
                AddDetailContentToReport(bfDoc, bfArticle, options, hasFBLicensed, hasStock, documentCurrency, formatCurrency, maxCharacters, detailContent, hasExtrasAndHolds, ref listReportDocumentDetails, useSeparators);
            }
            report.SetDataSource(listReportDocumentDetails);

            // The item count includes descriptive lines, while the "without descriptive" count and
            // the quantity total exclude them. Tare lines subtract their quantity: 3 and a tare of
            // 1 total 2.
            List<DocumentDetail> countedDetails = detailsContent.List.Select(dc => dc.DocumentDetail).ToList();
            report.SetTextBoxContent(ReportFormulas.txtDocumentTotalItems, countedDetails.Count.ToString());
            report.SetTextBoxContent(ReportFormulas.txtDocumentTotalItemsWithoutDescriptive, countedDetails.Count(dd => !dd.IsDescriptive).ToString());
            // Quantities use the configured quantity decimals instead of the currency's document
            // decimals. Only the currency argument is shared with the money fields.
            report.SetTextBoxContent(ReportFormulas.txtDocumentTotalQuantities, Global.GetFormatedValue(formatCurrency, countedDetails.Where(dd => !dd.IsDescriptive).Sum(dd => dd.IsTare ? -dd.Quantity : dd.Quantity), generalConfiguration.QuantityNumberOfDecimals));

            // The legal texts are gathered while the detail rows are built.
            report.SetTextBoxContent(ReportFormulas.txtLegalInformation, (sbTaxFeesLegalInformation.ToString() + GetDocumentInformativeTaxesFooterText(documentHeader)).Trim());

            #endregion
        }

        /// <summary>
        /// The PNG image of a QR code holding the given text.
        /// </summary>
        private byte[] GetQRCodeImage(string content)
        {
            // The QR code is 300 by 300 pixels with no quiet-zone margin. The text is encoded as
            // UTF-8, so non-ASCII characters survive scanning.
            ZXing.BarcodeWriter writer = new ZXing.BarcodeWriter()
            {
                Format = ZXing.BarcodeFormat.QR_CODE,
                Options = new ZXing.QrCode.QrCodeEncodingOptions() { Width = 300, Height = 300, Margin = 0, CharacterSet = "UTF-8" }
            };
            // The bitmap and the stream are both disposed on exit. ToArray copies the PNG bytes
            // out before disposal, so the returned array stays valid.
            using (System.Drawing.Bitmap bitmap = writer.Write(content))
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                return stream.ToArray();
            }
        }
    }
}
