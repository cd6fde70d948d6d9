/*
 * Finds what an entity still has to settle, turns those documents into payment lines, spreads a
 * value over the lines, and issues receipts or payment orders that relate to the paid documents
 * and, when paid at once, liquidate them. GetDocumentsToPayFromFilter yields header IDs in due
 * order, and GetDocumentsToPayFromList turns such IDs into unselected lines that
 * SelectDocumentsToPay can fill. PayDocuments consumes those lines through cPayDocuments and
 * reports through cCreateReceiptOrPaymentOrderInfo, whose Result the two resource helpers turn
 * into text. PayDocument runs that path for one document paid in full, PayReceipt later liquidates
 * through the relations of a receipt issued unpaid, and ChangeReceiptTotal edits a receipt not yet
 * in the current account. All methods share the class's CompanyDatabase context, so changes left
 * pending by one step are written by the next SubmitChanges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorneTia;
using Web.MTransactions;

namespace Web.BusinessFunctions
{
    /// <summary>
    /// Paying documents: the documents an entity owes or is owed, the receipts and payment
    /// orders that liquidate them, and the payment of a receipt.
    /// </summary>
    public partial class BFDocument
    {
        /// <summary>
        /// Input and output of PayDocuments, passed by ref: the caller fills the fields below, and
        /// PayDocuments appends each receipt or payment order it creates, so the list keeps the
        /// ones created before a later group failed.
        /// </summary>
        public class cPayDocuments
        {
            public CertificationTools.eCertificationCountry CertificationCountry;
            public ValleBex.Company Company;
            public ResourceTools.cResource Resource;
            public cApplicationInfo ApplicationInfo;
            public WebUIBaseDefinitions.cCurrentSession.cPath Path;
            public WebUIBaseDefinitions Page;
            public Entity Entity;
            public eEntityType EntityType;
            public int TerminalConfigurationID;
            public int UserAccountID;
            /// <summary>
            /// When null, PayDocuments uses the SupplierPaymentOrderDocumentTypeID of the terminal
            /// configuration's service zone; a type that still can't be found ends with
            /// DocumentTypeNotFound.
            /// </summary>
            public int? DocumentTypeID;
            public int CurrencyID;
            public int WarehouseID;
            public DateTime WorkingDateTime;
            public DateTime ValueDate;
            public DateTime? ExpectedPaymentDate;
            /// <summary>
            /// Lines to pay; PayDocuments ignores every line whose ValueToLiquidate is zero, so
            /// only lines given a value are paid.
            /// </summary>
            public List<DocumentPayment.cDocumentToPay> ListDocuments = new List<DocumentPayment.cDocumentToPay>();
            /// <summary>
            /// Several gives one receipt per document; any other value puts all paid documents on a
            /// single receipt.
            /// </summary>
            public eDocumentPaymentType DocumentPaymentType;
            public eDocumentInternalType InternalType;
            public string Remarks;
            /// <summary>
            /// True when the receipt is paid as it is issued: the paid documents are liquidated at
            /// once and the receipt is marked liquidated after closing; false leaves both for
            /// PayReceipt.
            /// </summary>
            public bool PayReceipt;
            /// <summary>
            /// Recorded as the receipt's payment line only when PayReceipt is true.
            /// </summary>
            public int? PaymentTypeID;
            public string EntityCurrentAccountDocumentDescriptionFormat;
            public string CompanyDatabaseConnectionString;
            /// <summary>
            /// DontPrintDontPreview skips printing, though a type that archives printed documents
            /// still gets its report generated and archived.
            /// </summary>
            public eDocumentPrintOptions DocumentPrintOptions;
            /// <summary>
            /// When empty, the template path is built from the company number and the document
            /// type's report name.
            /// </summary>
            public string FullPathReportName;
            public string ReportName;
            public bool CanSendDocumentsByEmail;

            /// <summary>
            /// The receipts or payment orders created, in order.
            /// </summary>
            public List<DocumentHeader> ListReceiptOrPaymentOrderDocumentHeaders = new List<DocumentHeader>();
        }

        /// <summary>
        /// Outcome of PayDocuments. Result stays NotDefined when an unexpected exception is caught;
        /// ReceiptOrPaymentOrderDocumentHeaderID holds the ID of the last receipt created, so with
        /// several receipts the earlier ones are found in
        /// cPayDocuments.ListReceiptOrPaymentOrderDocumentHeaders.
        /// </summary>
        public class cCreateReceiptOrPaymentOrderInfo
        {
            public eReceiptOrPaymentOrderCreationResult Result = eReceiptOrPaymentOrderCreationResult.NotDefined;
            public int? ReceiptOrPaymentOrderDocumentHeaderID;

            /// <summary>
            /// The address of the archived copy of each receipt that was archived, by document ID.
            /// </summary>
            public Dictionary<int, string> dicArchivedDocumentHTTPPath = new Dictionary<int, string>();
        }

        /// <summary>
        /// Builds the resource key for a creation result. The four cash-accounting and negative-tax
        /// results have ReceiptOrPaymentOrder in their enum name replaced by the short name: Prefix
        /// PaymentOrderCreationResult with ShortName PaymentOrder turns
        /// PreviousReceiptOrPaymentOrderUsedCashAccountingScheme into
        /// PaymentOrderCreationResultPreviousPaymentOrderUsedCashAccountingScheme. Other results
        /// append the enum name unchanged, as in ReceiptCreationResultDocumentTypeNotFound.
        /// </summary>
        private static string GetCreationResultResourceID(string Prefix, string ShortName, eReceiptOrPaymentOrderCreationResult Result)
        {
            switch (Result)
            {
                case eReceiptOrPaymentOrderCreationResult.PreviousReceiptOrPaymentOrderUsedCashAccountingScheme:
                case eReceiptOrPaymentOrderCreationResult.PreviousReceiptOrPaymentOrderDidntUsedCashAccountingScheme:
                case eReceiptOrPaymentOrderCreationResult.CantCreateReceiptOrPaymentOrderFromDocumentsWithDifferentCashAccountingSchemeConfigurations:
                case eReceiptOrPaymentOrderCreationResult.CantCreateReceiptOrPaymentOrderHavingNegativeTaxTotal:
                    return Prefix + Result.ToString().Replace("ReceiptOrPaymentOrder", ShortName);
                case eReceiptOrPaymentOrderCreationResult.NotDefined:
                case eReceiptOrPaymentOrderCreationResult.AllOk:
                    // NotDefined and AllOk share one general key with the Receipt prefix whichever
                    // prefix was asked, so AllOk yields the same text as an unexpected failure.
                    return "ReceiptCreationResultGeneralException";
                default:
                    return Prefix + Result.ToString();
            }
        }

        public static string GetReceiptCreationResult(ResourceTools.cResource Resource, eReceiptOrPaymentOrderCreationResult Result)
        {
            // Looks up a receipt outcome in the ReceiptCreationResult key family.
            return Resource.GetString(GetCreationResultResourceID("ReceiptCreationResult", "Receipt", Result));
        }

        public static string GetPaymentOrderCreationResult(ResourceTools.cResource Resource, eReceiptOrPaymentOrderCreationResult Result)
        {
            // Same lookup for payment orders; only the key prefix and short name differ from
            // GetReceiptCreationResult.
            return Resource.GetString(GetCreationResultResourceID("PaymentOrderCreationResult", "PaymentOrder", Result));
        }

        /// <summary>
        /// Closed, not deleted documents of an entity that move its current account and still
        /// have a part to liquidate, in the date range and due state asked for.
        /// </summary>
        public List<int> GetDocumentsToPayFromFilter(Entity Entity, eEntityType EntityType, DateTime? FromDate, DateTime? ToDate, eDocumentPaymentDueType DueType, DateTime WorkingDateTime)
        {
            // Copied to a local so the query expression refers to a plain int rather than the
            // Entity object.
            int entityID = Entity.ID;
            // Only current account transaction types D and C are kept; documents with Total equal
            // to TotalLiquidated are left out, while any difference other than zero, negative
            // included, keeps a document in.
            var documents = CompanyDatabase.DocumentHeaders.Where(dh => dh.EntityID == entityID && dh.IsClosed && !dh.IsDeleted && !dh.IsReceipt
                                                                    && (dh.CurrentAccountTransactionType == "D" || dh.CurrentAccountTransactionType == "C")
                                                                    && dh.Total - dh.TotalLiquidated != 0);
            // All and CustomerAndSupplier match documents of every entity type; any other value
            // must equal the stored byte.
            if (EntityType != eEntityType.All && EntityType != eEntityType.CustomerAndSupplier)
                documents = documents.Where(dh => dh.EntityType == (byte)EntityType);
            if (FromDate.HasValue)
                documents = documents.Where(dh => dh.DocumentDate >= FromDate.Value.Date);
            if (ToDate.HasValue)
            {
                // The end bound is exclusive at midnight after ToDate, so a ToDate given with any
                // time of day still takes in the whole day.
                DateTime toDate = ToDate.Value.Date.AddDays(1);
                documents = documents.Where(dh => dh.DocumentDate < toDate);
            }
            // Due state is judged against the working date; a document with no due date is treated
            // as due on its document date.
            DateTime today = WorkingDateTime.Date;
            // Due includes documents falling due today, NotDue is strictly later, and any other
            // DueType keeps both.
            if (DueType == eDocumentPaymentDueType.Due)
                documents = documents.Where(dh => (dh.DueDate ?? dh.DocumentDate) <= today);
            else if (DueType == eDocumentPaymentDueType.NotDue)
                documents = documents.Where(dh => (dh.DueDate ?? dh.DocumentDate) > today);
            // Oldest effective due date first, ties broken by ID; lines built from these IDs in
            // this order put the most overdue first, which is the order in which
            // SelectDocumentsToPay spends a value.
            return documents.OrderBy(dh => dh.DueDate ?? dh.DocumentDate).ThenBy(dh => dh.ID).Select(dh => dh.ID).ToList();
        }

        /// <summary>
        /// The payment lines of the documents: what each still has to liquidate, its signs and
        /// whether it was issued while the entity used the cash accounting scheme.
        /// </summary>
        public List<DocumentPayment.cDocumentToPay> GetDocumentsToPayFromList(CertificationTools.eCertificationCountry certificationCountry, Entity Entity, List<int> DocumentHeaderIDs)
        {
            List<DocumentPayment.cDocumentToPay> result = new List<DocumentPayment.cDocumentToPay>();
            BFCurrency bfCurrency = new BFCurrency(CompanyDatabase);
            // One query loads every requested header keyed by ID; the loop then walks the given
            // IDs, so the lines keep the caller's order and IDs without a header are skipped.
            Dictionary<int, DocumentHeader> documents = CompanyDatabase.DocumentHeaders.Where(dh => DocumentHeaderIDs.Contains(dh.ID)).ToDictionary(dh => dh.ID);
            // Line IDs are numbered from 0 in output order and count only found headers, so they
            // stay dense when some IDs are skipped.
            int uniqueID = 0;
            foreach (int documentHeaderID in DocumentHeaderIDs)
            {
                DocumentHeader documentHeader;
                if (!documents.TryGetValue(documentHeaderID, out documentHeader))
                    continue;
                DocumentType documentType = GetDocumentTypeFromID(documentHeader.DocumentTypeID);
                // What is left to liquidate: a header with Total 150 and TotalLiquidated 50 gives
                // a line showing 100.
                decimal notLiquidated = documentHeader.Total - documentHeader.TotalLiquidated;
                // IssuedOnEntityCashAccountingSchemePeriod is true when the entity uses the cash
                // accounting scheme and the document date lies within its from and to dates, a
                // missing bound leaving that side open; with no entity it is false. PayDocuments
                // uses it to accept, under a scheme document type, documents not flagged for the
                // scheme themselves.
                DocumentPayment.cDocumentToPay documentToPay = new DocumentPayment.cDocumentToPay(uniqueID++, 0, bfCurrency.GetCurrencyInfo(documentHeader.DocumentCurrencyID))
                {
                    Visible = true,
                    DocumentHeader = documentHeader,
                    DocumentHeaderID = documentHeader.ID,
                    DocumentTypeCode = documentType.Code,
                    DocumentTypeDesignation = documentType.Designation,
                    DocumentNumber = GetDocumentNumberInVisualFormat(certificationCountry, documentHeader),
                    DocumentCurrentAccountTransactionType = documentHeader.CurrentAccountTransactionType,
                    CurrentAccountTransactionType = documentHeader.CurrentAccountTransactionType,
                    DocumentYear = documentHeader.DocumentYear,
                    EntityType = (eEntityType)documentHeader.EntityType,
                    DocumentDate = documentHeader.DocumentDate,
                    DueDate = documentHeader.DueDate,
                    DocumentTotal = documentHeader.Total,
                    DocumentTotalNotLiquidated = notLiquidated,
                    IssuedOnEntityCashAccountingSchemePeriod = Entity != null && Entity.UseCashAccountingScheme
                                                               && (Entity.CashAccountingSchemeFromDate == null || documentHeader.DocumentDate >= Entity.CashAccountingSchemeFromDate)
                                                               && (Entity.CashAccountingSchemeToDate == null || documentHeader.DocumentDate <= Entity.CashAccountingSchemeToDate),
                    DocumentNumberPartNumber = documentHeader.DocumentNumberPartNumber,
                    DocumentNumberPartSerial = documentHeader.DocumentNumberPartSerial,
                    HasRemarks = !string.IsNullOrEmpty(documentHeader.Remarks)
                };
                // Lines start unselected; selection is left to SelectDocumentsToPay or the caller.
                documentToPay.Select(false);
                result.Add(documentToPay);
            }
            return result;
        }

        /// <summary>
        /// Spreads a value over the documents in their order: each takes what it still owes
        /// (debits add, credits subtract) until the value runs out; the last one may be paid in
        /// part, except documents with withholding tax, which are paid in full or not at all.
        /// </summary>
        public eSelectDocumentsToPayResult SelectDocumentsToPay(ref List<DocumentPayment.cDocumentToPay> DocumentsToPay, decimal Value, Currency Currency, bool OnlyVisible, bool UseCashAccountingScheme)
        {
            // Stays at its default unless a document with withholding tax had to be passed over.
            eSelectDocumentsToPayResult result = default(eSelectDocumentsToPayResult);
            decimal remaining = Value;

            // Clears any previous selection, so each call starts over from Value.
            foreach (DocumentPayment.cDocumentToPay documentToPay in DocumentsToPay)
                documentToPay.Select(false);

            // Credits first reduce what is owed, so they are always taken.
            foreach (DocumentPayment.cDocumentToPay documentToPay in DocumentsToPay.Where(d => (d.Visible || !OnlyVisible) && IsCreditForEntity(d)))
            {
                // Each credit is selected and its DocumentTotalNotLiquidated is added to the value
                // left for the debits below.
                documentToPay.Select(true);
                remaining += documentToPay.DocumentTotalNotLiquidated;
            }
            // Debits are taken in list order; a hidden line is skipped only when OnlyVisible is
            // set.
            foreach (DocumentPayment.cDocumentToPay documentToPay in DocumentsToPay.Where(d => (d.Visible || !OnlyVisible) && !IsCreditForEntity(d)))
            {
                // Once the value is spent, later debits stay unselected.
                if (remaining <= 0)
                    break;
                // Example: Value 250 over debits of 100, 200 and 50 selects the first (250 - 100
                // leaves 150); the second needs 200, more than 150, so unless it carries
                // withholding tax it gets 150 and remaining becomes 0, leaving the third
                // untouched.
                if (documentToPay.DocumentTotalNotLiquidated <= remaining)
                {
                    documentToPay.Select(true);
                    remaining -= documentToPay.DocumentTotalNotLiquidated;
                }
                else if (documentToPay.DocumentHeader != null && documentToPay.DocumentHeader.TotalRetemptionAtSourceWithoutTaxes != 0)
                {
                    // A withholding-tax document too large for what is left is not split; the loop
                    // goes on with the same remaining value, so a later, smaller debit can still
                    // be selected.
                    result = eSelectDocumentsToPayResult.SomeNotSelectedHaveRetemptionAtSource;
                }
                else
                {
                    // Partial payment: this document takes exactly what is left, and nothing after
                    // it is paid.
                    documentToPay.SetValueToLiquidate(remaining);
                    remaining = 0;
                }
            }
            return result;
        }

        private static bool IsCreditForEntity(DocumentPayment.cDocumentToPay DocumentToPay)
        {
            // Whether a line counts as a credit for the entity: for suppliers debit lines (D) do,
            // for every other entity type credit lines (C) do.
            return DocumentToPay.EntityType == eEntityType.Supplier ? DocumentToPay.CurrentAccountTransactionType == "D" : DocumentToPay.CurrentAccountTransactionType == "C";
        }

        /// <summary>
        /// Creates the receipts (customers) or payment orders (suppliers) for the selected
        /// documents, one for all or one per document, relates it to each paid document (the
        /// receipt is the relation's source), closes it and, when it is paid now, records the
        /// payment and liquidates the documents.
        /// </summary>
        public cCreateReceiptOrPaymentOrderInfo PayDocuments(ref cPayDocuments Parameters)
        {
            cCreateReceiptOrPaymentOrderInfo info = new cCreateReceiptOrPaymentOrderInfo();
            try
            {
                // An empty result still passes the checks below; with one receipt for all it
                // produces a receipt with total 0, while with Several no receipt is made and the
                // result is AllOk.
                List<DocumentPayment.cDocumentToPay> documents = Parameters.ListDocuments.Where(d => d.ValueToLiquidate != 0).ToList();
                // A payment order (no type given) is issued with the service zone's payment order type.
                int? documentTypeID = Parameters.DocumentTypeID ?? GetTerminalConfiguration(Parameters.TerminalConfigurationID)?.ServiceZone.SupplierPaymentOrderDocumentTypeID;
                // When the terminal configuration is missing the type ID stays null, and the check
                // below returns DocumentTypeNotFound.
                DocumentType documentType = documentTypeID.HasValue ? GetDocumentTypeFromID(documentTypeID.Value) : null;
                if (documentType == null) { info.Result = eReceiptOrPaymentOrderCreationResult.DocumentTypeNotFound; return info; }
                // The checks run in this order and return the first failure, before anything is
                // written.
                if (Parameters.Entity == null) { info.Result = eReceiptOrPaymentOrderCreationResult.RequiresEntityInformation; return info; }
                // All paid documents must share one cash accounting flag and one withholding
                // percentage, even when each gets its own receipt.
                if (documents.Select(d => d.DocumentHeader.UseCashAccountingScheme).Distinct().Count() > 1)
                { info.Result = eReceiptOrPaymentOrderCreationResult.CantCreateReceiptOrPaymentOrderFromDocumentsWithDifferentCashAccountingSchemeConfigurations; return info; }
                if (documents.Select(d => d.DocumentHeader.RetemptionAtSourcePercentage).Distinct().Count() > 1)
                { info.Result = eReceiptOrPaymentOrderCreationResult.CantCreateReceiptOrPaymentOrderFromDocumentsWithDifferentRetemptionAtSourcePercentages; return info; }
                // A scheme document type accepts a document not flagged for the scheme only if it
                // was issued inside the entity's scheme period; a non-scheme type refuses any
                // flagged document.
                if (documentType.UseCashAccountingScheme && documents.Any(d => !d.DocumentHeader.UseCashAccountingScheme && !d.IssuedOnEntityCashAccountingSchemePeriod))
                { info.Result = eReceiptOrPaymentOrderCreationResult.DocumentTypeRequiresDocumentsUsingCashAccountingSchema; return info; }
                if (!documentType.UseCashAccountingScheme && documents.Any(d => d.DocumentHeader.UseCashAccountingScheme))
                { info.Result = eReceiptOrPaymentOrderCreationResult.DocumentTypeCantBeUsedOnDocumentsUsingCashAccountingSchema; return info; }
                // Checked before the loop so a missing serial for the working date is reported
                // before any receipt is created.
                if (GetActiveDocumentSerialForDocumentType(documentType.ID, Parameters.WorkingDateTime) == null)
                { info.Result = eReceiptOrPaymentOrderCreationResult.NoDocumentSerialActive; return info; }

                // Several makes one single-line group per document; otherwise every line goes into
                // one group and one receipt.
                List<List<DocumentPayment.cDocumentToPay>> groups = Parameters.DocumentPaymentType == eDocumentPaymentType.Several
                                                                    ? documents.Select(d => new List<DocumentPayment.cDocumentToPay>() { d }).ToList()
                                                                    : new List<List<DocumentPayment.cDocumentToPay>>() { documents };
                foreach (List<DocumentPayment.cDocumentToPay> group in groups)
                {
                    // Credit lines count negatively whatever the sign of their value: debits of
                    // 120 and 30 with a credit of 50 total 100. A negative total stops the run,
                    // leaving receipts of earlier groups in place.
                    decimal total = group.Sum(d => IsCreditForEntity(d) ? -Math.Abs(d.ValueToLiquidate) : d.ValueToLiquidate);
                    if (total < 0) { info.Result = eReceiptOrPaymentOrderCreationResult.CantHaveNegativeTotal; return info; }

                    // Read again for each group; the same configuration is passed to creation,
                    // closing and printing.
                    TerminalConfiguration terminalConfiguration = GetTerminalConfiguration(Parameters.TerminalConfigurationID);
                    DocumentHeader receipt = CreateNewEmptyDocumentHeader(new NewEmptyDocument()
                    {
                        ApplicationInfo = Parameters.ApplicationInfo,
                        CertificationCountry = Parameters.CertificationCountry,
                        Company = Parameters.Company,
                        Resource = Parameters.Resource,
                        TerminalConfiguration = terminalConfiguration,
                        UserAccountID = Parameters.UserAccountID,
                        NewDocumentTypeID = documentType.ID,
                        EntityID = Parameters.Entity.ID,
                        SourceWarehouseID = Parameters.WarehouseID,
                        InternalType = (byte)Parameters.InternalType
                    });
                    // A null header from creation is reported as a missing active serial.
                    if (receipt == null) { info.Result = eReceiptOrPaymentOrderCreationResult.NoDocumentSerialActive; return info; }

                    // Marked as a receipt so GetDocumentsToPayFromFilter never offers it as a
                    // document to pay.
                    receipt.IsReceipt = true;
                    receipt.DocumentCurrencyID = Parameters.CurrencyID;
                    receipt.ValueDate = Parameters.ValueDate;
                    receipt.ExpectedPaymentDate = Parameters.ExpectedPaymentDate;
                    receipt.Remarks = Parameters.Remarks ?? "";
                    receipt.UseCashAccountingScheme = documentType.UseCashAccountingScheme;
                    // Every total field gets the group total, with no tax or discount part.
                    receipt.TotalWithoutTaxesBeforeDiscounts = total;
                    receipt.TotalWithoutTaxesAfterDiscounts = total;
                    receipt.TotalWithTaxesBeforeDiscounts = total;
                    receipt.TotalWithTaxesAfterDiscounts = total;
                    receipt.Total = total;

                    foreach (DocumentPayment.cDocumentToPay documentToPay in group)
                    {
                        DocumentHeader paid = CompanyDatabase.DocumentHeaders.Single(dh => dh.ID == documentToPay.DocumentHeaderID);
                        // The line's value is capped by what the header still owes: a line value
                        // of 80 against a header with 50 left records 50. Both are taken as
                        // absolute values, so relations always carry a non-negative amount.
                        decimal value = Math.Min(Math.Abs(documentToPay.ValueToLiquidate), Math.Abs(paid.Total - paid.TotalLiquidated));
                        // The receipt is the source and the paid document the target, with the
                        // same value in both currencies; PayReceipt later liquidates through these
                        // relations.
                        CompanyDatabase.DocumentRelations.InsertOnSubmit(new DocumentRelation()
                        {
                            SourceDocumentHeaderID = receipt.ID,
                            TargetDocumentHeaderID = paid.ID,
                            TotalInSourceDocumentCurrency = value,
                            TotalInTargetDocumentCurrency = value
                        });
                        // A receipt issued unpaid liquidates its documents when it is paid (PayReceipt).
                        if (Parameters.PayReceipt)
                            Liquidate(paid, value, Parameters.WorkingDateTime);
                    }
                    // Writes the relations and any liquidations before the payment line is added
                    // and the receipt closed.
                    CompanyDatabase.SubmitChanges();

                    // Without a payment type the receipt can still be marked liquidated below, but
                    // no payment line is recorded.
                    if (Parameters.PayReceipt && Parameters.PaymentTypeID.HasValue)
                        AddDocumentPayment(receipt, Parameters.PaymentTypeID.Value, total);

                    cCloseDocumentProperties closeProperties = new cCloseDocumentProperties()
                    {
                        ApplicationInfo = Parameters.ApplicationInfo,
                        Path = Parameters.Path,
                        Company = Parameters.Company,
                        Resource = Parameters.Resource,
                        CompanyCertificationCountry = Parameters.CertificationCountry,
                        TerminalConfiguration = terminalConfiguration,
                        DocumentHeaderID = receipt.ID,
                        Date = Parameters.WorkingDateTime,
                        CanUpdateDocumentDate = true,
                        CanUpdateEntityBalance = true
                    };
                    CloseDocument(closeProperties);
                    // A receipt that fails to close is reported as a missing active serial; the
                    // relations and liquidations already submitted for it remain.
                    if (!closeProperties.Closed)
                    {
                        info.Result = eReceiptOrPaymentOrderCreationResult.NoDocumentSerialActive;
                        return info;
                    }
                    // A receipt paid now is marked fully liquidated on the working date; one
                    // issued unpaid waits for PayReceipt.
                    if (Parameters.PayReceipt)
                    {
                        receipt.TotalLiquidated = receipt.Total;
                        receipt.LiquidatedDate = Parameters.WorkingDateTime;
                        CompanyDatabase.SubmitChanges();
                    }

                    Parameters.ListReceiptOrPaymentOrderDocumentHeaders.Add(receipt);
                    // Overwritten for each group, so it ends with the last receipt's ID.
                    info.ReceiptOrPaymentOrderDocumentHeaderID = receipt.ID;

                    // Printing runs after the receipt is closed and stored; only a non-empty
                    // archive address is kept.
                    string archivedHTTPPath = PrintReceiptOrPaymentOrder(Parameters, documentType, receipt, terminalConfiguration);
                    if (!string.IsNullOrEmpty(archivedHTTPPath))
                        info.dicArchivedDocumentHTTPPath[receipt.ID] = archivedHTTPPath;
                }
                info.Result = eReceiptOrPaymentOrderCreationResult.AllOk;
            }
            catch (System.Data.SqlClient.SqlException ex) when (ex.Number == 2601 || ex.Number == 2627)
            {
                LastException = ex;
                info.Result = eReceiptOrPaymentOrderCreationResult.SameDocumentKeyException;
            }
            catch (Exception ex)
            {
                LastException = ex;
                // Any other failure keeps the exception and leaves Result NotDefined, which maps
                // to the general resource text.
                info.Result = eReceiptOrPaymentOrderCreationResult.NotDefined;
            }
            return info;
        }

        /// <summary>
        /// Prints, previews or archives a created receipt as asked (and always archives it when
        /// its type archives printed documents); gives the address of the archived copy.
        /// </summary>
        private string PrintReceiptOrPaymentOrder(cPayDocuments Parameters, DocumentType DocumentType, DocumentHeader Receipt, TerminalConfiguration TerminalConfiguration)
        {
            // Printing is off only for DontPrintDontPreview; the report still runs when the type
            // archives printed documents.
            bool print = Parameters.DocumentPrintOptions != eDocumentPrintOptions.DontPrintDontPreview;
            if (!print && !DocumentType.ArchivePrintedDocument)
                return null;
            string fullPathReportName = Parameters.FullPathReportName;
            // An explicit template path wins; otherwise it comes from the company's document
            // templates and the type's report name.
            if (string.IsNullOrEmpty(fullPathReportName))
                fullPathReportName = PathTools.GetFullReportName(PathTools.eContentType.DocumentTemplates, Parameters.Company.Number, DocumentType.ReportName, false);

            BFPrint bfPrint = new BFPrint(CompanyDatabase, Parameters.ApplicationInfo);
            bfPrint.GenerateAndPrintReport(new BFPrint.cGenerateAndPrintReportOptions()
            {
                Page = Parameters.Page as WebUIBasePage,
                Company = Parameters.Company,
                CompanyCertificationCountry = Parameters.CertificationCountry,
                Template = new BFPrint.cReportTemplate(fullPathReportName),
                TerminalConfiguration = TerminalConfiguration,
                Path = Parameters.Path,
                Resource = Parameters.Resource,
                DocumentHeader = Receipt,
                Archive = DocumentType.ArchivePrintedDocument,
                DocumentPrintOptions = print ? Parameters.DocumentPrintOptions : eDocumentPrintOptions.DontPrintDontPreview,
                UniqueID = Receipt.ID
            });
            // Only the first archived address is returned, or null when nothing was archived.
            return bfPrint.listFullHTTPArchivedFilename.FirstOrDefault();
        }

        private static void Liquidate(DocumentHeader DocumentHeader, decimal Value, DateTime Date)
        {
            // Adds to what is liquidated and stamps the date only once the total is reached: with
            // Total 100 and 60 liquidated, Value 40 sets the date and Value 30 does not; a date
            // set earlier is never cleared.
            DocumentHeader.TotalLiquidated += Value;
            if (DocumentHeader.TotalLiquidated >= DocumentHeader.Total)
                DocumentHeader.LiquidatedDate = Date;
        }

        private void AddDocumentPayment(DocumentHeader DocumentHeader, int PaymentTypeID, decimal Value)
        {
            // Throws when the payment type doesn't exist.
            PaymentType paymentType = CompanyDatabase.PaymentTypes.Single(pt => pt.ID == PaymentTypeID);
            // Payment lines are numbered after those already stored for the header, starting at 1.
            byte sortOrder = (byte)(CompanyDatabase.DocumentHeaderPayments.Count(p => p.DocumentHeaderID == DocumentHeader.ID) + 1);
            // The value is recorded in the document's currency at the header's rates, with no
            // exchange part; the transfer and transaction types come from the payment type, a
            // missing transaction type being stored as empty.
            CompanyDatabase.DocumentHeaderPayments.InsertOnSubmit(new DocumentHeaderPayment()
            {
                DocumentHeaderID = DocumentHeader.ID,
                SortOrder = sortOrder,
                PaymentTypeID = PaymentTypeID,
                CurrencyID = DocumentHeader.DocumentCurrencyID,
                LocalCurrencyPrice = DocumentHeader.LocalCurrencyPrice,
                TriangulationCurrencyPrice = DocumentHeader.TriangulationCurrencyPrice,
                PaymentValue = Value,
                PaymentValueInDocumentCurrency = Value,
                ExchangeValueInLocalCurrency = 0,
                Remarks = "",
                CurrentAccountTransferType = paymentType.CurrentAccountTransferType,
                CurrentAccountTransactionType = paymentType.CurrentAccountTransactionType ?? ""
            });
            CompanyDatabase.SubmitChanges();
        }

        /// <summary>
        /// Pays one document in full with a payment type (electronic payments): a receipt of the
        /// service zone's receipt type, paid and closed.
        /// </summary>
        public cCreateReceiptOrPaymentOrderInfo PayDocument(cApplicationInfo ApplicationInfo, WebUIBaseDefinitions.cCurrentSession.cPath Path, ResourceTools.cResource Resource, ValleBex.Company Company, int DocumentHeaderID, int? PaymentTypeID)
        {
            // Throws when the document doesn't exist; the terminal configuration and service zone
            // come from the document itself.
            DocumentHeader documentHeader = CompanyDatabase.DocumentHeaders.Single(dh => dh.ID == DocumentHeaderID);
            TerminalConfiguration terminalConfiguration = GetTerminalConfiguration(documentHeader.TerminalConfigurationID);
            ServiceZone serviceZone = CompanyDatabase.ServiceZones.Single(sz => sz.ID == terminalConfiguration.ServiceZoneID);
            // A document without an entity is passed on with no entity, which PayDocuments refuses
            // with RequiresEntityInformation.
            Entity entity = documentHeader.EntityID.HasValue ? CompanyDatabase.Entities.SingleOrDefault(e => e.ID == documentHeader.EntityID.Value) : null;
            // The certification country comes from the code of the company's country, an empty
            // code when the country is missing.
            CertificationTools.eCertificationCountry certificationCountry = CertificationTools.GetCertificationCountry(CompanyDatabase.Countries.Where(c => c.ID == Company.CountryID).Select(c => c.Code).FirstOrDefault() ?? "");

            // The single line is built exactly as for a list and then selected; First can't fail
            // since the header was just read.
            DocumentPayment.cDocumentToPay documentToPay = GetDocumentsToPayFromList(certificationCountry, entity, new List<int>() { DocumentHeaderID }).First();
            documentToPay.Select(true);
            // The same working time serves as document time and value date.
            DateTime now = Global.GetCurrentWorkingDateTime(generalConfiguration, terminalConfiguration, Company);
            // Suppliers get the zone's supplier receipt type, POS documents its POS receipt type
            // and others its retail receipt type; the receipt is paid now, is the only one, and is
            // issued under the document's own user.
            cPayDocuments parameters = new cPayDocuments()
            {
                CertificationCountry = certificationCountry,
                Company = Company,
                Resource = Resource,
                ApplicationInfo = ApplicationInfo,
                Path = Path,
                Entity = entity,
                EntityType = (eEntityType)documentHeader.EntityType,
                TerminalConfigurationID = terminalConfiguration.ID,
                UserAccountID = documentHeader.UserAccountID,
                DocumentTypeID = (eEntityType)documentHeader.EntityType == eEntityType.Supplier ? serviceZone.SupplierReceiptDocumentTypeID : (documentHeader.IsPOS ? serviceZone.POSReceiptDocumentTypeID : serviceZone.RetailReceiptDocumentTypeID),
                CurrencyID = documentHeader.DocumentCurrencyID,
                WarehouseID = documentHeader.SourceWarehouseID,
                WorkingDateTime = now,
                ValueDate = now,
                ListDocuments = new List<DocumentPayment.cDocumentToPay>() { documentToPay },
                DocumentPaymentType = eDocumentPaymentType.Unique,
                InternalType = eDocumentInternalType.Receipt,
                Remarks = "",
                PayReceipt = true,
                PaymentTypeID = PaymentTypeID
            };
            return PayDocuments(ref parameters);
        }

        /// <summary>
        /// Records the payment of an issued receipt: the documents it relates to are liquidated by
        /// their part of it, and it is marked liquidated.
        /// </summary>
        public void PayReceipt(ResourceTools.cResource Resource, CertificationTools.eCertificationCountry certificationCountry, int ReceiptDocumentHeaderID, DateTime CurrentDateTime, int UserAccountID, string EntityCurrentAccountDocumentDescriptionFormat, int? PaymentTypeID, DateTime ValueDate)
        {
            // Throws when the receipt doesn't exist. The payment line covers what the receipt
            // still owes, taken before the receipt is marked liquidated below.
            DocumentHeader receipt = CompanyDatabase.DocumentHeaders.Single(dh => dh.ID == ReceiptDocumentHeaderID);
            if (PaymentTypeID.HasValue)
                AddDocumentPayment(receipt, PaymentTypeID.Value, receipt.Total - receipt.TotalLiquidated);
            // Each related document is liquidated by the relation's amount in the target currency;
            // the relations are read into a list before the loop queries the headers.
            foreach (DocumentRelation relation in CompanyDatabase.DocumentRelations.Where(dr => dr.SourceDocumentHeaderID == ReceiptDocumentHeaderID).ToList())
                Liquidate(CompanyDatabase.DocumentHeaders.Single(dh => dh.ID == relation.TargetDocumentHeaderID), relation.TotalInTargetDocumentCurrency, CurrentDateTime);
            // The receipt becomes fully liquidated whatever was liquidated before; its value and
            // change dates are updated in the same submit.
            receipt.TotalLiquidated = receipt.Total;
            receipt.LiquidatedDate = CurrentDateTime;
            receipt.ValueDate = ValueDate;
            receipt.ChangeDate = CurrentDateTime;
            CompanyDatabase.SubmitChanges();
        }

        /// <summary>
        /// Changes the value of an open receipt (one not yet in the current account) and of its
        /// relation to the document it pays.
        /// </summary>
        public eReceiptChangeValueResult ChangeReceiptTotal(int ReceiptDocumentHeaderID, DateTime CurrentDateTime, int UserAccountID, decimal NewTotal)
        {
            try
            {
                // A missing receipt is a result rather than an exception; other failures are
                // caught below and kept in LastException.
                DocumentHeader receipt = CompanyDatabase.DocumentHeaders.SingleOrDefault(dh => dh.ID == ReceiptDocumentHeaderID);
                if (receipt == null)
                    return eReceiptChangeValueResult.ReceiptNotFound;
                // Once the receipt has an entry in the entity's current account its value can't
                // change.
                if (CompanyDatabase.EntityCurrentAccounts.Any(eca => eca.DocumentHeaderID == ReceiptDocumentHeaderID))
                    return eReceiptChangeValueResult.AlreadyInCurrentAccount;

                // Only one relation follows the change: moving a receipt of 100 to 80 gives
                // difference -20, so that relation goes from 100 to 80 in both currencies while
                // any other relation keeps its values.
                decimal difference = NewTotal - receipt.Total;
                foreach (DocumentRelation relation in CompanyDatabase.DocumentRelations.Where(dr => dr.SourceDocumentHeaderID == ReceiptDocumentHeaderID).Take(1))
                {
                    relation.TotalInSourceDocumentCurrency += difference;
                    relation.TotalInTargetDocumentCurrency += difference;
                }
                // All total fields get the new value, as when PayDocuments created the receipt.
                receipt.TotalWithoutTaxesBeforeDiscounts = NewTotal;
                receipt.TotalWithoutTaxesAfterDiscounts = NewTotal;
                receipt.TotalWithTaxesBeforeDiscounts = NewTotal;
                receipt.TotalWithTaxesAfterDiscounts = NewTotal;
                receipt.Total = NewTotal;
                receipt.ChangeDate = CurrentDateTime;
                CompanyDatabase.SubmitChanges();
                return eReceiptChangeValueResult.Success;
            }
            catch (Exception ex)
            {
                LastException = ex;
                return eReceiptChangeValueResult.Exception;
            }
        }

        /// <summary>
        /// What the caller should do about a customer's overdue documents before going on.
        /// </summary>
        public enum eValidateEntityDueDocumentsResult
        {
            NoAction,
            ShowWarningMessage,
            ShowWarningMessageAndBlock
        }

        /// <summary>
        /// Closed documents of a customer that are overdue for payment, as "code number (date)"
        /// lines, and what the configuration says to do about them: nothing, warn, or warn and
        /// stop.
        /// </summary>
        public eValidateEntityDueDocumentsResult ValidateEntityDueDocuments(eTransactionType TransactionType, eEntityType EntityType, int EntityID, DateTime WorkingDateTime, out List<string> ListOfDueDocuments)
        {
            // Always assigned, and left empty whenever the result is NoAction.
            ListOfDueDocuments = new List<string>();
            eEntityWarnDueDocuments warn = (eEntityWarnDueDocuments)generalConfiguration.EntityWarnDueDocuments;
            // Only customers are checked, and only when the configuration asks for a warning.
            if (warn == eEntityWarnDueDocuments.None || EntityType != eEntityType.Customer)
                return eValidateEntityDueDocumentsResult.NoAction;
            Entity entity = CompanyDatabase.Entities.SingleOrDefault(e => e.ID == EntityID);
            // An unknown entity gives no action rather than an error.
            if (entity == null)
                return eValidateEntityDueDocumentsResult.NoAction;
            DateTime today = WorkingDateTime.Date;
            // Only unliquidated debits with a due date strictly before the working date count: a
            // document due today is not listed, unlike the Due filter of
            // GetDocumentsToPayFromFilter, and a document without a due date never is.
            var dueDocuments = CompanyDatabase.DocumentHeaders.Where(dh => dh.EntityID == EntityID && dh.IsClosed && !dh.IsDeleted && dh.CurrentAccountTransactionType == "D" && dh.Total > dh.TotalLiquidated && dh.DueDate != null && dh.DueDate < today)
                                                            .OrderBy(dh => dh.DueDate).ToList();
            // The visual number doesn't depend on the certification country.
            foreach (DocumentHeader documentHeader in dueDocuments)
                ListOfDueDocuments.Add(string.Format("{0} {1} ({2:d})", GetDocumentTypeFromID(documentHeader.DocumentTypeID).Code, GetDocumentNumberInVisualFormat(CertificationTools.eCertificationCountry.None, documentHeader), documentHeader.DueDate));
            if (!dueDocuments.Any())
                return eValidateEntityDueDocumentsResult.NoAction;
            // Any warning setting other than None and ShowWarningAndDontAllowToContinue only
            // warns.
            return warn == eEntityWarnDueDocuments.ShowWarningAndDontAllowToContinue ? eValidateEntityDueDocumentsResult.ShowWarningMessageAndBlock : eValidateEntityDueDocumentsResult.ShowWarningMessage;
        }
    }
}
