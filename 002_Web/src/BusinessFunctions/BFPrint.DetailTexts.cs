/*
 * Turns a document's lines and header into printable text and report settings: entity article
 * codes, per-line tax letters or descriptions, the extra text under a line's designation,
 * informative tax footer text, CV identification data, electronic payment text boxes and queued
 * report changes. For one line, GetDocumentDetailDesignationExtraContent calls
 * GetDocumentDetailLegalInformation, GetDocumentDetailBatches and GetDocumentDetailRemarks in turn
 * and joins their text. GetDocumentDetailLegalInformation keeps state across calls in the class
 * fields dicTaxFeesLegalInformationReferenceNumber and sbTaxFeesLegalInformation. Reference
 * numbers are therefore handed out in the order lines are processed, and a tax text or exemption
 * reason keeps its number on later lines. Several methods read CompanyDatabase directly and either
 * return strings or write straight into a report's text boxes.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Text;
using static Web.CV.Middleware;
using DorneTia;
using static Web.BusinessFunctions.BFTax;

namespace Web.BusinessFunctions
{
    public partial class BFPrint
    {
        /// <summary>
        /// Fetches the EntityArticleCode for the specified internal article.
        /// </summary>
        private string GetEntityArticleCode(int entityID, int articleID, string defaultArticleCode)
        {
            // Entity codes of the cost (supplier) side, the price (customer) side or both count.
            // When several rows match, FirstOrDefault takes whichever comes first, because the
            // query has no ordering.
            string entityArticleCode = (from ae in CompanyDatabase.ArticleEntities
                                        where ae.ArticleID == articleID
                                            && ae.EntityID == entityID
                                            && (ae.Type == (byte)eArticleEntityType.Supplier || ae.Type == (byte)eArticleEntityType.Customer || ae.Type == (byte)eArticleEntityType.CustomerAndSupplier)
                                        select ae.EntityArticleCode)
                                        .FirstOrDefault();

            // A null or empty entity code counts as missing, so the caller's default code is
            // printed instead; a row with a blank code does not hide the default.
            if (!String.IsNullOrEmpty(entityArticleCode))
            {
                return entityArticleCode;
            }
            else
            {
                return defaultArticleCode;
            }
        }

        /// <summary>
        /// Appends a text with a new line if it does have content.
        /// </summary>
        private void AppendLineIfHasContent(StringBuilder sb, string Content)
        {
            // Null or empty content adds nothing at all, not even an empty line, so optional parts
            // leave no blank lines in the printed text.
            if (!String.IsNullOrEmpty(Content))
            {
                sb.AppendLine(Content);
            }
        }

        /// <summary>
        /// Builds the tax text for one line from its stored total tax fees that have the requested
        /// behavior, matching each fee to an entry of listTaxesSummary. IdentificationLetters gives
        /// a comma list such as "A, B". DetailedInformation gives one designation per line, and
        /// fixed-amount taxes get their formatted amount added. Any other content value still
        /// records the letter but adds no text. With no matching fees the result is an empty
        /// string.
        /// </summary>
        private string GetPrintDocumentDetailTaxes(DocumentDetail documentDetail, List<BFTax.cDocumentTaxSummary> listTaxesSummary, eTaxBehavior taxBehavior, eDetailTaxContent taxContent)
        {
            string taxes = "";
            // Letters are compared as strings, so two summary entries with the same letter count
            // as one printed letter.
            List<string> printedLetters = new List<string>();

            foreach (DocumentDetailTotalTaxesFee documentDetailTotalTaxesFee in CompanyDatabase.DocumentDetailTotalTaxesFees.Where(ddttf => ddttf.DocumentDetailID == documentDetail.ID && ddttf.TaxBehavior == (byte)taxBehavior))
            {
                BFTax.cDocumentTaxSummary taxSummary;
                string detailTaxKey;

                // The key is built from the fee's ID, type, percentage, fixed amount, behavior,
                // designations, calculation type and EDI code type. A fee matches a summary entry
                // only when that entry's TaxUniqueKey equals this key exactly, so fees that differ
                // in any of these values fall to different entries.
                detailTaxKey = BFTax.GetUniqueTaxCodeKey(documentDetailTotalTaxesFee.TaxFeeID,
                    (eTaxFeeType)documentDetailTotalTaxesFee.Type,
                    documentDetailTotalTaxesFee.Percentage,
                    documentDetailTotalTaxesFee.FixedAmount,
                    (eTaxBehavior)documentDetailTotalTaxesFee.TaxBehavior,
                    documentDetailTotalTaxesFee.Designation,
                    documentDetailTotalTaxesFee.UnitDesignation,
                    (eTaxFeeRateCalculationType)documentDetailTotalTaxesFee.CalculationType,
                    (eTaxFeeRateEDICodeType?)documentDetailTotalTaxesFee.EDICodeType
                );

                // SingleOrDefault returns null when no entry has the key and throws when two or
                // more entries share it, so the summary list must hold each key at most once.
                taxSummary = listTaxesSummary.Where(ts => ts.TaxUniqueKey == detailTaxKey).SingleOrDefault();

                // This skips taxes with no summary entry. It also skips any tax whose letter
                // was already handled by an earlier fee, so a letter prints once even
                // when several fees share it.
                if (taxSummary != null && !(printedLetters.Contains(taxSummary.TaxIdentificationLetter.ToString())))
                {
                    // The letter is recorded before the content mode is checked, so it counts as
                    // printed even in a mode that appends nothing.
                    printedLetters.Add(taxSummary.TaxIdentificationLetter.ToString());

                    if (taxContent == eDetailTaxContent.IdentificationLetters)
                    {
                        // The separator goes in only between items, so the text never starts with
                        // ", ".
                        if (taxes != "")
                        {
                            taxes += ", ";
                        }

                        taxes += taxSummary.TaxIdentificationLetter.ToString();
                    }
                    else if (taxContent == eDetailTaxContent.DetailedInformation)
                    {
                        if (taxes != "")
                        {
                            // Each detailed entry after the first starts on a new line, so there
                            // is no leading or trailing line break.
                            taxes += Environment.NewLine;
                        }

                        taxes += taxSummary.DesignationWithTaxInformation;

                        if (taxSummary.Type == eTaxFeeType.FixedAmount)
                        {
                            // Only fixed-amount taxes show their amount here; for other types the
                            // designation with tax information is the whole entry.
                            taxes += " " + taxSummary.FormattedFixedAmount;
                        }
                    }
                }
            }

            return taxes;
        }

        /// <summary>
        /// Builds the text printed under a line's designation in a fixed order: article designation
        /// with its type, legal reference markers, batches, serial numbers, food and beverage
        /// descriptives, then remarks. A null ReportTemplate prints every optional part. The legal
        /// call always runs and updates the shared reference numbers and footer text, even though
        /// its exemption out values are not used here.
        /// </summary>
        private string GetDocumentDetailDesignationExtraContent(ResourceTools.cResource Resource,
                DocumentHeader documentHeader,
                DocumentDetail documentDetail,
                string documentDetailDesignation,
                Article article,
                int? articleMatrixID,
                ReportTemplate ReportTemplate,
                ReportTools.eReportType ReportType,
                BFDocument bfDocument,
                BFArticle bfArticle)
        {
            StringBuilder sbDocumentDetailDesignationExtraContent = new StringBuilder();

            // The four nulls leave those optional arguments unset, and the line's own designation
            // is handed over for the article method to combine with the type.
            sbDocumentDetailDesignationExtraContent.Append(
                bfArticle.GetDesignationForArticleIncludingType(
                    article,
                    articleMatrixID,
                    null,
                    null,
                    null,
                    null,
                    documentDetailDesignation
                )
            );


            //Legal Information - ArticleIDDiscountReference
            sbDocumentDetailDesignationExtraContent.Append(GetDocumentDetailLegalInformation(
                documentHeader,
                documentDetail,
                out string taxExemptionReasonDesignation,
                out string taxExemptionReasonExtraInformation));

            //Batches
            if (ReportTemplate == null || ReportTemplate.PrintDocumentDetailBatches)
            {
                // The prefix starts with a line break, so the batch list begins on a new line
                // below the designation. Only the Batches text is used here; the other lists the
                // helper fills are ignored.
                cDetailBatchesInformation detailBatchesInformation;
                GetDocumentDetailBatches((eShouldDoStockControl)article.ShouldDoStockControl,
                    documentDetail.DocumentDetailBatches,
                    Environment.NewLine + Resource.GetString("DocumentPrintBatchPrefixText") + " ",
                    "; ",
                    out detailBatchesInformation);
                // Because the helper puts the separator after every batch, two batches print as
                // the prefix followed by "B1 x 2; B2 x 5; ", keeping the final "; ". For articles
                // not controlled by batch, the helper adds no batch entries.
                sbDocumentDetailDesignationExtraContent.Append(detailBatchesInformation.Batches);
            }

            //Serial Numbers
            if (ReportTemplate == null || ReportTemplate.PrintDocumentDetailSerialNumbers)
            {
                // Serial numbers are ordered by their row ID, so they print in the same order on
                // every run, each set starting on a new line after the resource prefix.
                sbDocumentDetailDesignationExtraContent.Append(
                    bfArticle.GetFormatedSerialNumbers(
                        article.TypeOfSerialNumber,
                        (from dsn in documentDetail.DocumentDetailSerialNumbers
                         orderby dsn.ID
                         select dsn.SerialNumber).ToList(),
                        Environment.NewLine + Resource.GetString("DocumentPrintSerialNumberPrefixText") + " ",
                        ", ",
                        ";")
                );
            }

            //Food & Beverage
            if (ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage))
            {
                // Descriptives print only when the food and beverage license option is active and
                // the report is a request or a request cancelation; other report types skip them.
                if (ReportType == ReportTools.eReportType.Request || ReportType == ReportTools.eReportType.RequestCancelation)
                {
                    StringBuilder sbDescriptives = new StringBuilder();

                    foreach (Descriptive descriptive in bfDocument.GetDocumentDetailDescriptivesQuery(documentDetail.ID, documentDetail.ArticleID))
                    {
                        // Each descriptive becomes its own line marked with "** ".
                        sbDescriptives.AppendLine("** " + descriptive.Designation);
                    }

                    // The trim drops the line break AppendLine left after the last descriptive;
                    // with no descriptives the result is empty and nothing is added.
                    string strDescriptives = sbDescriptives.ToString().TrimEnd('\n', '\r');

                    if (strDescriptives.Length > 0)
                    {
                        // A line break goes in before the block, and AppendLine adds one after it,
                        // so the descriptives sit on their own lines.
                        sbDocumentDetailDesignationExtraContent.AppendLine(Environment.NewLine + strDescriptives);
                    }
                }
            }

            //Remarks
            if (ReportTemplate == null || ReportTemplate.PrintDocumentDetailRemarks)
            {
                // Remarks go after everything else, preceded by a line break; the helper returns
                // an empty string when the article does not use external remarks or the line has
                // none.
                sbDocumentDetailDesignationExtraContent.Append(GetDocumentDetailRemarks(article
                    , documentDetail
                    , Environment.NewLine
                    ));
            }

            return sbDocumentDetailDesignationExtraContent.ToString();
        }

        /// <returns>Returns the value to present on the content of ArticleIDDiscountReference</returns>
        private string GetDocumentDetailLegalInformation(DocumentHeader documentHeader,
            DocumentDetail documentDetail,
            out string taxExemptionReasonDesignation,
            out string taxExemptionReasonExtraInformation)
        {
            // Returns the reference markers for one line, such as " 1) 3)", and adds each newly
            // numbered footer line to sbTaxFeesLegalInformation. Numbers come from the size of the
            // shared dictionary, so tax texts and exemption reasons share one sequence. The
            // dictionary must persist across all lines of a document for the markers to match the
            // footer.
            BFTax bfTax = new BFTax(CompanyDatabase, generalConfiguration);
            StringBuilder sbArticleIDDiscountReferenceText = new StringBuilder();
            StringBuilder sbTaxExemptionReasonDesignation = new StringBuilder();
            StringBuilder sbTaxExemptionReasonExtraInformation = new StringBuilder();
            // This number is assigned in both branches before it is used, so it has no starting
            // value.
            int _taxFeeLegalInformationRefereceNumber;

            //No fiscal statement set for FS type documents
            if (documentHeader.DocumentTypeSAFTCode != "FS")
            {
                //Are there applied taxes that required an aditional notification of its value, based on their "TextWhenDemandedAndDeductibleOnPayment" attribute
                foreach (TaxFee taxFee in (from ddttf in documentDetail.DocumentDetailTotalTaxesFees
                                          join tf in CompanyDatabase.TaxFees on ddttf.TaxFeeID equals tf.ID
                                          where ddttf.TaxBehavior == (byte)eTaxBehavior.Informative
                                            && (ddttf.Type == (byte)eTaxFeeType.Percentage || ddttf.Type == (byte)eTaxFeeType.PercentageByLineUnit)
                                          select tf).Distinct())
                {
                    // A tax fee gets a marker only when it is flagged as demanded and deductible
                    // on payment and has a text for that case; other informative percentage fees
                    // are passed over.
                    if (taxFee.IsDemandedAndDeductibleOnPayment && !String.IsNullOrEmpty(taxFee.TextWhenDemandedAndDeductibleOnPayment))
                    {
                        //Do we have already a reference number
                        if (!dicTaxFeesLegalInformationReferenceNumber.ContainsKey(GetTaxFeeLegalInformationKey(eTaxFeesLegalInformationType.TaxFeeText, taxFee.ID)))
                        {
                            // The next number is one more than the entries already numbered: with
                            // two entries, this fee gets 3.
                            _taxFeeLegalInformationRefereceNumber = dicTaxFeesLegalInformationReferenceNumber.Count + 1;
                            dicTaxFeesLegalInformationReferenceNumber.Add(GetTaxFeeLegalInformationKey(eTaxFeesLegalInformationType.TaxFeeText, taxFee.ID), _taxFeeLegalInformationRefereceNumber);
                            // The footer gets a line such as "3) text" only the first time the fee
                            // is numbered, so it appears once however many lines use it.
                            sbTaxFeesLegalInformation.AppendLine(String.Format("{0}) {1}", _taxFeeLegalInformationRefereceNumber, taxFee.TextWhenDemandedAndDeductibleOnPayment));
                        }
                        else
                        {
                            // A fee numbered on an earlier line reuses that number, so every line
                            // points to the same footer entry.
                            _taxFeeLegalInformationRefereceNumber = dicTaxFeesLegalInformationReferenceNumber[GetTaxFeeLegalInformationKey(eTaxFeesLegalInformationType.TaxFeeText, taxFee.ID)];
                        }

                        // Markers have a leading space, so several join as " 1) 3)" after the
                        // legal text.
                        sbArticleIDDiscountReferenceText.AppendFormat(" {0})", _taxFeeLegalInformationRefereceNumber);
                    }
                }
            }

            //Tax Exemption Reason
            if (bfTax.RequiresTaxExemptionReason(documentHeader, documentDetail, documentDetail.Article.CanAffectTaxReversion))
            {
                // A reason set on the line itself takes precedence. The reverted tax's reason is
                // only looked up when the line has none.
                int? _taxExemptionReasonID = documentDetail.TaxExemptionReasonID;

                if (_taxExemptionReasonID == null)
                {
                    TaxFee taxFeeReverted = bfTax.GetTaxReverted(documentHeader,
                        documentDetail,
                        documentDetail.Article.CanAffectTaxReversion);

                    if (taxFeeReverted != null)
                    {
                        _taxExemptionReasonID = taxFeeReverted.TaxExemptionReasonIDWhenRevertToEntities;
                    }
                }

                if (_taxExemptionReasonID != null)
                {
                    // Zero means no number was assigned, and it stops a marker from being printed
                    // when the reason row cannot be found.
                    int _taxExemptionReasonLegalInformationRefereceNumber = 0;

                    //Do we have already a reference number
                    if (!dicTaxFeesLegalInformationReferenceNumber.ContainsKey(GetTaxFeeLegalInformationKey(eTaxFeesLegalInformationType.TaxExemptReason, _taxExemptionReasonID.Value)))
                    {
                        // When no reason row has this ID, nothing is numbered or printed. A later
                        // line with the same ID tries again because the key was never added.
                        TaxExemptionReason taxExemptionReason = CompanyDatabase.TaxExemptionReasons.Where(ter => ter.ID == _taxExemptionReasonID).SingleOrDefault();

                        if (taxExemptionReason != null)
                        {
                            _taxExemptionReasonLegalInformationRefereceNumber = dicTaxFeesLegalInformationReferenceNumber.Count + 1;
                            dicTaxFeesLegalInformationReferenceNumber.Add(GetTaxFeeLegalInformationKey(eTaxFeesLegalInformationType.TaxExemptReason, _taxExemptionReasonID.Value), _taxExemptionReasonLegalInformationRefereceNumber);

                            string taxExemptionReasonWithReferenceNumber;

                            if (!String.IsNullOrEmpty(taxExemptionReason.SAFTCode))
                            {
                                // With a code the entry reads like "2) (CODE) Designation";
                                // without one it reads "2) Designation".
                                taxExemptionReasonWithReferenceNumber = String.Format("{0}) ({1}) {2}", _taxExemptionReasonLegalInformationRefereceNumber, taxExemptionReason.SAFTCode, taxExemptionReason.Designation);
                            }
                            else
                            {
                                taxExemptionReasonWithReferenceNumber = String.Format("{0}) {1}", _taxExemptionReasonLegalInformationRefereceNumber, taxExemptionReason.Designation);
                            }

                            // The designation and extra information are collected only when the
                            // reason is first numbered. A later line that reuses the number
                            // returns empty out values.
                            AppendLineIfHasContent(sbTaxExemptionReasonDesignation, taxExemptionReasonWithReferenceNumber);
                            AppendLineIfHasContent(sbTaxExemptionReasonExtraInformation, taxExemptionReason.ExtraInformation);

                            // The same numbered text goes to the shared footer, so it lines up
                            // with the marker written on the line.
                            sbTaxFeesLegalInformation.AppendLine(taxExemptionReasonWithReferenceNumber);
                        }
                    }
                    else
                    {
                        _taxExemptionReasonLegalInformationRefereceNumber = dicTaxFeesLegalInformationReferenceNumber[GetTaxFeeLegalInformationKey(eTaxFeesLegalInformationType.TaxExemptReason, _taxExemptionReasonID.Value)];
                    }

                    // Example: a reason already numbered 2 adds " 2)" here; a reason whose row was
                    // not found leaves the marker text unchanged.
                    if (_taxExemptionReasonLegalInformationRefereceNumber > 0)
                    {
                        sbArticleIDDiscountReferenceText.AppendFormat(" {0})", _taxExemptionReasonLegalInformationRefereceNumber);
                    }
                }

            }

            // The out values are always assigned, and are empty when no reason was newly numbered
            // in this call.
            taxExemptionReasonDesignation = sbTaxExemptionReasonDesignation.ToString();
            taxExemptionReasonExtraInformation = sbTaxExemptionReasonExtraInformation.ToString();

            return sbArticleIDDiscountReferenceText.ToString();
        }

        /// <summary>
        /// The key joins the type's byte value and the ID with "|". For a type whose byte value is
        /// 1 and ID 42 it gives "1|42", so a tax fee and an exemption reason with the same ID get
        /// different keys.
        /// </summary>
        private string GetTaxFeeLegalInformationKey(eTaxFeesLegalInformationType Type, int ID)
        {
            return String.Format("{0}{1}{2}", (byte)Type, '|', ID);
        }

        /// <summary>
        /// Collects footer notices from the header's informative percentage-ratio taxes, one notice
        /// per line. Distinct works on the text, so two taxes with the same notice print it once.
        /// Empty notices are skipped, and with none the result is empty.
        /// </summary>
        private string GetDocumentInformativeTaxesFooterText(DocumentHeader documentHeader)
        {
            StringBuilder notifications = new StringBuilder();

            foreach (string notification in (from dhttf in documentHeader.DocumentHeaderTotalTaxesFees
                                             join tf in CompanyDatabase.TaxFees on dhttf.TaxFeeID equals tf.ID
                                             where dhttf.TaxBehavior == (byte)eTaxBehavior.Informative
                                                && dhttf.Type == (byte)eTaxFeeType.PercentageRatio
                                             select tf.UniqueTextForDocumentFooter).Distinct())
            {
                if (!String.IsNullOrEmpty(notification))
                {
                    notifications.AppendLine(notification);
                }
            }

            return notifications.ToString();
        }

        /// <summary>
        /// Fills batch text only for articles stocked by batch that have batch rows; otherwise only
        /// Separator is set. Each list gets one entry per batch followed by the separator, so the
        /// lists line up by position. A missing date gives an empty entry, which keeps later
        /// entries in place: two batches with only the second dated give "; 01/02/2024; " in the
        /// date shape of the current culture.
        /// </summary>
        private void GetDocumentDetailBatches(eShouldDoStockControl shouldDoStockControl, EntitySet<DocumentDetailBatch> documentDetailBatches, string prefix, string separator, out cDetailBatchesInformation batchesInformation)
        {
            batchesInformation = new cDetailBatchesInformation();
            batchesInformation.Separator = separator;

            if (shouldDoStockControl == eShouldDoStockControl.YesByBatch
                && documentDetailBatches.Any())
            {
                // The prefix goes only into Batches; the other lists carry no prefix.
                batchesInformation.Batches += prefix;

                foreach (DocumentDetailBatch documentDetailBatch in documentDetailBatches)
                {
                    // Each entry reads "designation x quantity", with the quantity formatted to
                    // the configured number of quantity decimals.
                    batchesInformation.Batches += string.Format("{0} x {1}{2}", documentDetailBatch.ArticleBatch.Designation
                                                                                , documentDetailBatch.Quantity.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals))
                                                                                , separator
                    );

                    batchesInformation.BatchesDesignations += string.Format("{0}{1}", documentDetailBatch.ArticleBatch.Designation
                                                                                          , separator
                    );

                    batchesInformation.BatchesQuantities += string.Format("{0}{1}", documentDetailBatch.Quantity.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals))
                                                                                        , separator
                    );

                    batchesInformation.BatchesPackingDates += string.Format("{0}{1}", documentDetailBatch.ArticleBatch.PackingDate.HasValue ? documentDetailBatch.ArticleBatch.PackingDate.Value.ToShortDateString() : ""
                                                                                          , separator
                    );

                    batchesInformation.BatchesProductionDates += string.Format("{0}{1}", documentDetailBatch.ArticleBatch.ProductionDate.HasValue ? documentDetailBatch.ArticleBatch.ProductionDate.Value.ToShortDateString() : ""
                                                                                             , separator
                    );

                    batchesInformation.BatchesStockReturnDates += string.Format("{0}{1}", documentDetailBatch.ArticleBatch.StockReturnDate.HasValue ? documentDetailBatch.ArticleBatch.StockReturnDate.Value.ToShortDateString() : ""
                                                                                               , separator
                    );
                    // Remarks are added as they stand, so a null remark gives an empty entry
                    // before its separator.
                    batchesInformation.BatchesRemarks += string.Format("{0}{1}", documentDetailBatch.ArticleBatch.Remarks
                                                                                     , separator
                    );
                }
            }
        }

        /// <summary>
        /// Remarks print only when the article uses external remarks and the line has a non-empty
        /// remark; the prefix goes in front so the remark starts where the caller chose.
        /// </summary>
        private string GetDocumentDetailRemarks(Article Article
            , DocumentDetail DocumentDetail
            , string Prefix
            )
        {
            StringBuilder sbDetailRemarksAndBatches = new StringBuilder();

            if (Article.UseExternalRemarks
                && !String.IsNullOrEmpty(DocumentDetail.Remarks))
            {
                sbDetailRemarksAndBatches.Append(Prefix);
                sbDetailRemarksAndBatches.Append(DocumentDetail.Remarks);
            }

            return sbDetailRemarksAndBatches.ToString();
        }

        /// <summary>
        /// Looks for the document's CV data first in the stored information, then in the queue.
        /// With neither row it returns an empty IUD and Online mode. The Offline default set first
        /// is always replaced, either by a row's values or by Online. SingleOrDefault throws if
        /// either table holds more than one row for the header.
        /// </summary>
        private void ReadDocumentCVInformation(int documentHeaderID,
            out string IUD,
            out IssueMode issueMode)
        {
            IUD = "";
            issueMode = IssueMode.Offline;

            DocumentHeaderCVInformation documentHeaderCVInformation = CompanyDatabase.DocumentHeaderCVInformations.Where(dhcvi => dhcvi.DocumentHeaderID == documentHeaderID).SingleOrDefault();

            if (documentHeaderCVInformation != null)
            {
                IUD = documentHeaderCVInformation.IUD;
                issueMode = (IssueMode)documentHeaderCVInformation.IssueMode;
            }
            else
            {
                DocumentHeaderCVQueue documentHeaderCVQueue = CompanyDatabase.DocumentHeaderCVQueues.Where(dhcvq => dhcvq.DocumentHeaderID == documentHeaderID).SingleOrDefault();

                if (documentHeaderCVQueue != null)
                {
                    IUD = documentHeaderCVQueue.IUD;
                    issueMode = (IssueMode)documentHeaderCVQueue.IssueMode;
                }
                else
                {
                    // Only this branch sets Online; any found row supplies its own mode instead.
                    issueMode = IssueMode.Online;
                }
            }
        }

        /// <summary>
        /// Writes electronic payment references into the report's text boxes, but only when the
        /// license option is active. A queued request takes precedence over completed payments.
        /// Otherwise completed payments fill numbered boxes starting at 1, newest first. With
        /// neither, the base boxes are cleared.
        /// </summary>
        private void ElectronicPayments(InternalReports.cBaseReport report, cGenerateAndPrintReportOptions options, byte documentDecimals)
        {
            if (ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ElectronicPayments))
            {
                DocumentHeaderElectronicPaymentQueue documentHeaderElectronicPaymentQueue = null;
                List<DocumentHeaderElectronicPayment> lstDocumentHeaderElectronicPayment = new List<DocumentHeaderElectronicPayment>();

                //There could be SIBS which are pending payment to be confirmed so to avoid printing other (non active) SIBS we look only for the first one (pending), in case there is already a payment the payment processing was completed and the flow will be normal getting consulting the payment
                documentHeaderElectronicPaymentQueue = CompanyDatabase.DocumentHeaderElectronicPaymentQueues
                    .OrderByDescending(dhep => dhep.FirstRequestDateTime)
                    .FirstOrDefault(dhep => dhep.DocumentHeaderID == options.DocumentHeader.ID);

                // Completed payments are read only when nothing is queued, so a queued request
                // hides every completed payment.
                if (documentHeaderElectronicPaymentQueue == null)
                {
                    lstDocumentHeaderElectronicPayment = CompanyDatabase.DocumentHeaderElectronicPayments.Where(dhep => dhep.DocumentHeaderID == options.DocumentHeader.ID).OrderByDescending(dhep => dhep.ResultStatusDateTime).ToList();
                }

                if (documentHeaderElectronicPaymentQueue != null)
                {
                    (string formatedReference, string formatedCompleteInformation) = BFElectronicPayment.GetFormatedReference(documentHeaderElectronicPaymentQueue.Reference,
                        documentHeaderElectronicPaymentQueue.Value,
                        documentDecimals);

                    // The queued entry fills the base boxes, including the plain value formatted
                    // to the document's decimals.
                    report.SetTextBoxContent("txtElectronicPaymentEntity", documentHeaderElectronicPaymentQueue.Entity);
                    report.SetTextBoxContent("txtElectronicPaymentReference", documentHeaderElectronicPaymentQueue.Reference);
                    report.SetTextBoxContent("txtElectronicPaymentFormatedReference", formatedReference);
                    report.SetTextBoxContent("txtElectronicPaymentValue", Global.GetFormatedValue(documentHeaderElectronicPaymentQueue.Value, documentDecimals, true));
                    report.SetTextBoxContent("txtElectronicPaymentFormatedValue", formatedCompleteInformation);
                    // When there is no expiring date, the expiring date box is left as the report
                    // had it.
                    if (documentHeaderElectronicPaymentQueue.ExpiringDate != null)
                        report.SetTextBoxContent("txtElectronicPaymentExpiringDate", documentHeaderElectronicPaymentQueue.ExpiringDate.Value.ToShortDateString());
                }

                if (lstDocumentHeaderElectronicPayment.Any())
                {
                    // Numbering starts at 1, so box names run txtElectronicPaymentEntity1,
                    // txtElectronicPaymentEntity2 and so on, in newest-first order.
                    int Count = 1;

                    foreach (DocumentHeaderElectronicPayment documentHeaderElectronicPayment in lstDocumentHeaderElectronicPayment)
                    {
                        (string formatedReference, string formatedCompleteInformation) = BFElectronicPayment.GetFormatedReference(documentHeaderElectronicPayment.Reference,
                            documentHeaderElectronicPayment.Value,
                            documentDecimals);

                        report.SetTextBoxContent("txtElectronicPaymentEntity" + Count, documentHeaderElectronicPayment.Entity);
                        report.SetTextBoxContent("txtElectronicPaymentReference" + Count, documentHeaderElectronicPayment.Reference);
                        report.SetTextBoxContent("txtElectronicPaymentFormatedReference" + Count, formatedReference);
                        report.SetTextBoxContent("txtElectronicPaymentFormatedValue" + Count, formatedCompleteInformation);
                        if (documentHeaderElectronicPayment.ExpiringDate != null)
                            report.SetTextBoxContent("txtElectronicPaymentExpiringDate" + Count, documentHeaderElectronicPayment.ExpiringDate.Value.ToShortDateString());

                        // The newest payment also fills the base boxes, so templates with only the
                        // unnumbered fields still show it.
                        if (Count == 1)
                        {
                            report.SetTextBoxContent("txtElectronicPaymentEntity", documentHeaderElectronicPayment.Entity);
                            report.SetTextBoxContent("txtElectronicPaymentReference", documentHeaderElectronicPayment.Reference);
                            report.SetTextBoxContent("txtElectronicPaymentFormatedReference", formatedReference);
                            report.SetTextBoxContent("txtElectronicPaymentFormatedValue", formatedCompleteInformation);
                            if (documentHeaderElectronicPayment.ExpiringDate != null)
                                report.SetTextBoxContent("txtElectronicPaymentExpiringDate", documentHeaderElectronicPayment.ExpiringDate.Value.ToShortDateString());
                        }

                        Count++;
                    }
                }

                // The base boxes are cleared only when nothing was found, so fields from the
                // template do not print stale content.
                if (documentHeaderElectronicPaymentQueue == null && !lstDocumentHeaderElectronicPayment.Any())
                {
                    report.SetTextBoxContent("txtElectronicPaymentEntity", "");
                    report.SetTextBoxContent("txtElectronicPaymentReference", "");
                    report.SetTextBoxContent("txtElectronicPaymentFormatedReference", "");
                    report.SetTextBoxContent("txtElectronicPaymentValue", "");
                    report.SetTextBoxContent("txtElectronicPaymentFormatedValue", "");
                    report.SetTextBoxContent("txtElectronicPaymentExpiringDate", "");

                }
            }
        }

        /// <summary>
        /// Applies queued changes to a report: the data source first, then each change in list
        /// order. A later change to the same name overrides an earlier one, such as a show after a
        /// hide. Change types not handled here are ignored.
        /// </summary>
        private void ApplyReportChanges(InternalReports.cBaseReport Report, cPrintReportChanges PrintReportChanges)
        {
            // A null data source keeps the report's current one.
            if (PrintReportChanges.DataSource != null)
            {
                Report.SetDataSource(PrintReportChanges.DataSource);
            }

            foreach (cPrintReportChange PrintReportChange in PrintReportChanges.listChanges)
            {
                switch (PrintReportChange.Type)
                {
                    case ePrintReportChangeType.AssignContent:
                        Report.SetTextBoxContent(PrintReportChange.Name, PrintReportChange.Content);
                        break;

                    case ePrintReportChangeType.HideSection:
                        Report.SetSectionVisibility(PrintReportChange.Name, false);
                        break;

                    case ePrintReportChangeType.ShowSection:
                        Report.SetSectionVisibility(PrintReportChange.Name, true);
                        break;

                    case ePrintReportChangeType.HideTextBox:
                        Report.SetTextBoxVisibility(PrintReportChange.Name, false);
                        break;

                    case ePrintReportChangeType.ShowTextBox:
                        Report.SetTextBoxVisibility(PrintReportChange.Name, true);
                        break;

                    // Unknown change types fall through here and leave the report unchanged.
                    default:
                        break;
                }
            }
        }

    }
}
