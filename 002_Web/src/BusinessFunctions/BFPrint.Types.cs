/*
 * Holds the helper types that the BFPrint printing code passes between its steps, plus four
 * private helpers that write to reports, the database and disk. The types hold data: keys for
 * grouping lines by preparation center, line and batch content, report row fields,
 * related-document and totals records, report templates, report change lists, e-mail and queue
 * settings, and a print exception. The helpers fill informative tax text boxes on a report, issue
 * a daily per-center request number, split multi-line text into column-sized rows, and archive an
 * exported PDF. The counter and archive helpers save through the instance's CompanyDatabase
 * context. ArchiveFile also adds to the instance's disk and HTTP archive path lists.
 */
using System;
using DorneTia;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Text;
using System.Data.Linq.SqlClient;
using System.Threading;
using System.Text.RegularExpressions;
using System.IO;



namespace Web.BusinessFunctions
{
    public partial class BFPrint
    {
        #region Auxiliary Classes

        /// <summary>
        /// Key that pairs a preparation center with an integer. Because it overrides Equals and
        /// GetHashCode, two separate instances with the same center and the same DicKey count as
        /// one entry in hash-based collections.
        /// </summary>
        public class cDocumentDetailPreparationCenterRequestPrintType
        {
            public PreparationCenter PreparationCenter;

            //Para os conjuntos temos de distinguir o documentos conjunto dos documentos compostos
            public int DicKey;

            /// <summary>
            /// Value equality: a null or a different type gives false; otherwise both fields must
            /// match.
            /// </summary>
            public override bool Equals(object obj)
            {
                var other = obj as cDocumentDetailPreparationCenterRequestPrintType;
                if (other == null)
                {
                    return false;
                }
                // Object.Equals handles a null on either side and otherwise defers to
                // PreparationCenter's own Equals, so center equality is whatever that type
                // defines.
                return Object.Equals(PreparationCenter, other.PreparationCenter) && Object.Equals(DicKey, other.DicKey);
            }

            /// <summary>
            /// XOR of the two hashes, so instances that are equal by Equals get the same hash as
            /// long as PreparationCenter's hash agrees with its Equals.
            /// </summary>
            public override int GetHashCode()
            {
                return PreparationCenter.GetHashCode() ^ DicKey.GetHashCode();
            }
        }

        /// <summary>
        /// One document line gathered with its article and unit. The constructor sets only those
        /// three, and the other fields keep their defaults until a caller sets them.
        /// </summary>
        public class cDetailContent
        {
            public DocumentDetail DocumentDetail;
            public Article Article;
            public Unit Unit;
            /// <summary>
            /// Starts as an empty string rather than null, so it can be read without a null check.
            /// </summary>
            public String ArticleLocation = "";
            public bool AddSeparator;
            public int? RequestUserAccountID;

            public cDetailContent(DocumentDetail documentDetail, Article article, Unit unit)
            {
                this.DocumentDetail = documentDetail;
                this.Article = article;
                this.Unit = unit;
            }
        }

        /// <summary>
        /// Ordered set of line contents. Add appends to the end, so the list keeps the order in
        /// which lines were added.
        /// </summary>
        public class cDetailsContent
        {
            public List<cDetailContent> List = new List<cDetailContent>();

            public cDetailsContent()
            {

            }

            /// <summary>
            /// Takes the caller's list object itself, not its items, so later Add calls also change
            /// the caller's list, and a null argument makes Add fail.
            /// </summary>
            public cDetailsContent(List<cDetailContent> listDetailsContent)
            {
                this.List = listDetailsContent;
            }

            public void Add(cDetailContent detailContent)
            {
                this.List.Add(detailContent);
            }
        }

        /// <summary>
        /// Holds the batch texts for one line. Each field is one accumulated string, and the
        /// constructor runs Clear so that every field starts as "" instead of null.
        /// </summary>
        private class cDetailBatchesInformation
        {
            /// <summary>
            /// Junção do que estava em #Batches#+Separator, #BatchesDesignations#+Separator, #BatchesPackingDates#+Separator, #BatchesProductionDates#+Separator, #BatchesStockReturnDates#+Separator
            /// </summary>
            public String Batches;

            public String BatchesDesignations;
            public String BatchesQuantities;

            public String BatchesPackingDates;
            public String BatchesProductionDates;
            public String BatchesStockReturnDates;

            public String BatchesRemarks;

            public String Separator;

            /// <summary>
            /// Clearing in the constructor means appending to any field never meets a null.
            /// </summary>
            public cDetailBatchesInformation()
            {
                Clear();
            }

            public void Clear()
            {
                Batches = "";
                BatchesDesignations = "";
                BatchesQuantities = "";

                BatchesPackingDates = "";
                BatchesProductionDates = "";
                BatchesStockReturnDates = "";

                BatchesRemarks = "";
                Separator = "";
            }
        }

        /// <summary>
        /// The text values for one report detail row. Nearly every field is a string that the
        /// constructor sets to "", so a report that binds these fields gets empty text instead of
        /// null. The batch properties have no setters: they read through to BatchesInformation, so
        /// batch data is written by changing that object.
        /// </summary>
        private class cReportDocumentDetail
        {
            //workaround
            //podem ser independentes do número de reports a imprimir e não têm supressão
            public int ArticleID;
            public decimal FamilyTotal;
            public int FamilyID;

            public eDocumentDetailInternalType InternalType { get; set; }

            public String ArticleCode { get; set; }
            public String ArticleDesignation { get; set; }
            public String ArticleShortDesignation { get; set; }

            public String ArticleDesignationWithExtraContent { get; set; }
            public String ArticleShortDesignationWithExtraContent { get; set; }
            public String ArticleLongDesignationWithExtraContent { get; set; }

            public String LegalInformation { get; set; }

            public String TaxExemptionReasonDesignation { get; set; }
            public String TaxExemptionReasonExtraInformation { get; set; }

            /// <summary>
            /// Each batch property reads the matching field of BatchesInformation at the moment it
            /// is called, so it reflects whatever that object holds now.
            /// </summary>
            public String Batches { get { return BatchesInformation.Batches; } }
            ///<summary>
            /// eg: "Designation-Lote01"
            /// </summary>
            public String BatchesDesignations { get { return BatchesInformation.BatchesDesignations; } }
            public String BatchesQuantities { get { return BatchesInformation.BatchesQuantities; } }

            public String BatchesPackingDates { get { return BatchesInformation.BatchesPackingDates; } }
            public String BatchesProductionDates { get { return BatchesInformation.BatchesProductionDates; } }
            public String BatchesStockReturnDates { get { return BatchesInformation.BatchesStockReturnDates; } }

            public String BatchesRemarks { get { return BatchesInformation.BatchesRemarks; } }
            public String BatchesSeparator { get { return BatchesInformation.Separator; } }

            public String SerialNumbers { get; set; }
            public String Allergenics { get; set; }
            public String Remarks { get; set; }


            public String Unit { get; set; }
            ///<summary>
            ///Se for inferior a 1 mostra valor de forma diferente.
            ///Ex:
            ///- De 1230 mostra "1,23"
            ///- De 0.1230 mostra "0,123"
            ///- De 0.01230 mostra "0,0123"
            /// </summary>
            public String UnitAbsoluteValue { get; set; }
            public String BaseUnit { get; set; }

            public String Taxes { get; set; }
            public String TaxesDetailed { get; set; }
            public String RevertedTaxes { get; set; }
            public String RevertedTaxesDetailed { get; set; }
            public String ExemptedTaxes { get; set; }
            public String ExemptedTaxesDetailed { get; set; }

            public String UnitaryPrice { get; set; }

            public String UnitaryPriceWithTaxesBeforeDiscounts { get; set; }
            public String UnitaryPriceWithoutTaxesBeforeDiscounts { get; set; }
            public String DiscountPercentage1 { get; set; }
            public String DiscountPercentage2 { get; set; }

            public String Quantity { get; set; }
            public String QuantityX { get; set; }
            public String QuantityY { get; set; }
            public String QuantityZ { get; set; }
            public String UseXYZQuantity { get; set; }

            public String Total { get; set; }

            public String IsDescriptive { get; set; }
            public String IsTare { get; set; }

            public String ArticleBarCodes { get; set; }
            //Os códigos de barras que vao ser utilizados na impressão de etiquetas
            public String LabelsArticleBarCode { get; set; }

            public String ArticleMatrixDesignations { get; set; }
            public String ArticleMatrixCodes { get; set; }

            public String FamilyCode { get; set; }
            public String FamilyDesignation { get; set; }
            public Boolean IsFamily { get; set; }

            public String TotalWithoutTaxes { get; set; }
            public String TotalWithTaxes { get; set; }

            public String QuantityInStock { get; set; }
            public String QuantityRequiredToPurchase { get; set; }

            public String ArticleDescriptives { get; set; }

            //New tags
            public String TotalBeforeDiscounts { get; set; }
            public String TotalWithTaxesBeforeDiscounts { get; set; }
            public String TotalWithoutTaxesBeforeDiscounts { get; set; }

            public String ArticleIssueNumber { get; set; }

            public String EntityArticleCode { get; set; }
            public String ArticleLocation { get; set; }


            public String UserAccountLogin { get; set; }
            public String UserAccountName { get; set; }

            public cReportDocumentDetail()
            {
                ArticleCode = "";
                ArticleDesignation = "";

                ArticleDesignationWithExtraContent = "";
                ArticleLongDesignationWithExtraContent = "";
                ArticleShortDesignationWithExtraContent = "";

                ArticleShortDesignation = "";
                LegalInformation = "";

                TaxExemptionReasonDesignation = "";
                TaxExemptionReasonExtraInformation = "";

                // BatchesInformation can be used here because field initializers run before the
                // constructor body, so the object already exists.
                BatchesInformation.Clear();

                SerialNumbers = "";
                Allergenics = "";
                Remarks = "";

                Unit = "";
                UnitAbsoluteValue = "";
                BaseUnit = "";

                Taxes = "";

                RevertedTaxes = "";

                ExemptedTaxes = "";

                UnitaryPrice = "";

                UnitaryPriceWithTaxesBeforeDiscounts = "";
                UnitaryPriceWithoutTaxesBeforeDiscounts = "";
                DiscountPercentage1 = "";
                DiscountPercentage2 = "";

                Quantity = "";
                QuantityX = "";
                QuantityY = "";
                QuantityZ = "";

                UseXYZQuantity = "";

                Total = "";

                // bool.ToString() gives "False", so these two flags hold the text form of a
                // boolean, not an empty string.
                IsDescriptive = false.ToString();
                IsTare = false.ToString();

                ArticleBarCodes = "";
                LabelsArticleBarCode = "";

                ArticleMatrixDesignations = "";
                ArticleMatrixCodes = "";

                FamilyCode = "";
                FamilyDesignation = "";
                IsFamily = false;

                TotalWithoutTaxes = "";
                TotalWithTaxes = "";

                QuantityInStock = "";
                QuantityRequiredToPurchase = "";

                ArticleDescriptives = "";

                TotalBeforeDiscounts = "";
                TotalWithTaxesBeforeDiscounts = "";
                TotalWithoutTaxesBeforeDiscounts = "";

                ArticleIssueNumber = "";

                EntityArticleCode = "";
                ArticleLocation = "";

                UserAccountLogin = "";
                UserAccountName = "";
            }

            /// <summary>
            /// Starts true, so a row can be grouped unless code clears this flag.
            /// </summary>
            public Boolean CanBeGrouped = true;
            public cDetailBatchesInformation BatchesInformation = new cDetailBatchesInformation();
        }

        /// <summary>
        /// Links this document to a target document. Most decimal amounts have a matching Formated
        /// string for display, and nothing here keeps the two in step, so each must be set on its
        /// own.
        /// </summary>
        private class cDocumentRelated
        {
            public String TargetDocumentTypeCode { get; set; }
            public String TargetDocumentTypeDesignation { get; set; }
            public String TargetDocumentNumber { get; set; }
            public int TargetDocumentYear { get; set; }
            public String TargetDocumentDate { get; set; }
            public String TargetDocumentDueDate { get; set; }

            public Currency TargetDocumentCurrency { get; set; }
            public eEntityType TargetDocumentEntityType { get; set; }
            public String TargetDocumenteCurrentAccountTransactionType { get; set; }

            /// <summary>
            /// The not-liquidated values before the relation, the relation value and after it are
            /// each kept both in the target document's currency and in the source document's
            /// currency.
            /// </summary>
            public decimal DocumentTotalInTargetDocumentCurrency { get; set; }
            public decimal DocumentTotalWithoutTaxesOfDocumentDiscountOrRetemptionInTargetDocumentCurrency { get; set; }
            public decimal DocumentTotalWithoutTaxesOfDocumentDiscountOrRetemptionInSourceDocumentCurrency { get; set; }

            public decimal ValueNotLiquidatedBeforeRelationInTargetDocumentCurrency { get; set; }
            public decimal RelationValueInTargetDocumentCurrency { get; set; }
            public decimal ValueNotLiquidatedAfterRelationInTargetDocumentCurrency { get; set; }
            public decimal ValueNotLiquidatedBeforeRelationInSourceDocumentCurrency { get; set; }
            public decimal RelationValueInSourceDocumentCurrency { get; set; }
            public decimal ValueNotLiquidatedAfterRelationInSourceDocumentCurrency { get; set; }

            public String FormatedDocumentTotalInTargetDocumentCurrency { get; set; }
            public String FormatedDocumentTotalWithoutTaxesOfDocumentDiscountOrRetemptionInTargetDocumentCurrency { get; set; }
            public String FormatedDocumentTotalWithoutTaxesOfDocumentDiscountOrRetemptionInSourceDocumentCurrency { get; set; }

            public String FormatedValueNotLiquidatedBeforeRelationInTargetDocumentCurrency { get; set; }
            public String FormatedRelationValueInTargetDocumentCurrency { get; set; }
            public String FormatedValueNotLiquidatedAfterRelationInTargetDocumentCurrency { get; set; }
            public String FormatedValueNotLiquidatedBeforeRelationInSourceDocumentCurrency { get; set; }
            public String FormatedRelationValueInSourceDocumentCurrency { get; set; }
            public String FormatedValueNotLiquidatedAfterRelationInSourceDocumentCurrency { get; set; }
        }

        /// <summary>
        /// Totals summed per currency. CurrencyPrice is nullable, so a missing exchange price stays
        /// distinct from zero.
        /// </summary>
        private class cDocumentTotals
        {
            public Currency Currency;
            public decimal Total;
            public decimal TotalDocumentTotalWithoutTaxesOfDocumentDiscountOrRetemptionInSourceDocumentCurrency;
            public decimal TotalValueNotLiquidatedBeforeRelationInCurrency;
            public decimal TotalValueNotLiquidatedAfterRelationInCurrency;
            public decimal? CurrencyPrice;
        }

        private class cCashAccountingSchemeReceiptTaxTotals
        {
            public String detailTaxes;
            public decimal totalDetailsWithoutTaxesAffected;
            public decimal totalDetailsWithTaxes;
        }

        /// <summary>
        /// A report or request template with its file name and raw bytes. Filename always keeps
        /// only the name part of a path. Content stays null when no bytes come from the record and
        /// the file does not exist on disk.
        /// </summary>
        public class cReportTemplate
        {
            public String Filename = "";
            public DorneTia.ReportTemplate ReportTemplate;
            public DorneTia.RequestTemplate RequestTemplate;
            public Byte[] Content;

            public cReportTemplate()
            {

            }

            /// <summary>
            /// Reads the bytes from disk. If no file is at that path, Content stays null.
            /// </summary>
            public cReportTemplate(string fullPathReportName)
            {
                this.Filename = Path.GetFileName(fullPathReportName);
                LoadContent(fullPathReportName);
            }

            /// <summary>
            /// When no path is given, falls back to the record's Filename. The record's Content is
            /// preferred, and disk is read only when the record or its Content is null.
            /// </summary>
            public cReportTemplate(DorneTia.ReportTemplate reportTemplate, string fullPathReportName)
            {
                // The fallback runs only when a record exists, so a null record with no path
                // leaves the path as it was given.
                if (!fullPathReportName.HasContent() && reportTemplate != null)
                {
                    fullPathReportName = reportTemplate.Filename;
                }

                this.Filename = Path.GetFileName(fullPathReportName);

                ReportTemplate = reportTemplate;
                // The same rule applies in the request-template constructor below: stored content
                // wins over the file on disk.
                if (reportTemplate != null && reportTemplate.Content != null)
                {
                    this.Content = reportTemplate.Content.ToArray();
                }
                else
                {
                    LoadContent(fullPathReportName);
                }
            }

            public cReportTemplate(DorneTia.RequestTemplate requestTemplate, string fullPathReportName)
            {
                if (!fullPathReportName.HasContent() && requestTemplate != null)
                {
                    fullPathReportName = requestTemplate.Filename;
                }

                this.Filename = Path.GetFileName(fullPathReportName);

                RequestTemplate = requestTemplate;
                if (requestTemplate != null && requestTemplate.Content != null)
                {
                    this.Content = requestTemplate.Content.ToArray();
                }
                else
                {
                    LoadContent(fullPathReportName);
                }
            }

            /// <summary>
            /// Copies the field values, so both instances share the same Content byte array, and a
            /// change to its bytes shows in both.
            /// </summary>
            public cReportTemplate(BFPrint.cReportTemplate template)
            {
                this.Filename = template.Filename;
                this.ReportTemplate = template.ReportTemplate;
                this.RequestTemplate = template.RequestTemplate;
                this.Content = template.Content;
            }

            /// <summary>
            /// Sizes the array from FileInfo.Length and reads into it. If the file does not exist,
            /// nothing is assigned.
            /// </summary>
            private void LoadContent(string fullPathReportName)
            {
                if (File.Exists(fullPathReportName))
                {
                    FileInfo fileInfo = new FileInfo(fullPathReportName);

                    using (FileStream fileStream = new FileStream(fullPathReportName, FileMode.Open, FileAccess.Read))
                    {
                        // The array is exactly the file's length at the moment it is read.
                        this.Content = new Byte[fileInfo.Length];
                        fileStream.Read(this.Content, 0, this.Content.Length);
                    }
                }
            }


        }

        public class cPrintReportChange
        {
            public ePrintReportChangeType Type;
            public String Name = "";
            public String Content = "";
        }

        /// <summary>
        /// Ordered list of changes to apply to a report, plus an untyped DataSource object.
        /// </summary>
        public class cPrintReportChanges
        {
            public List<cPrintReportChange> listChanges = new List<cPrintReportChange>();

            public object DataSource;

            /// <summary>
            /// Records a change that carries only a type and a name. Content is set to "" so that
            /// it is never null.
            /// </summary>
            public void Add(ePrintReportChangeType type, string name)
            {
                listChanges.Add(new cPrintReportChange
                {
                    Type = type,
                    Name = name,
                    Content = ""
                });
            }

            /// <summary>
            /// This overload always records an AssignContent change that carries the given text.
            /// </summary>
            public void Add(string name, string content)
            {
                listChanges.Add(new cPrintReportChange
                {
                    Type = ePrintReportChangeType.AssignContent,
                    Name = name,
                    Content = content
                });
            }
        }

        /// <summary>
        /// E-mail settings for sending a printed document. CanBePreviewed defaults to true and
        /// GeneratePreviewScript to false, and any constructor that does not take a value leaves
        /// that default in place.
        /// </summary>
        public class cEmailToSendPrintDocument
        {
            public String To = "";
            public String Subject = "";
            public String Body = "";
            public bool CanBePreviewed = true;
            public bool GeneratePreviewScript = false;

            public cEmailToSendPrintDocument()
            {
            }

            public cEmailToSendPrintDocument(String To)
            {
                this.To = To;
            }

            public cEmailToSendPrintDocument(String To, bool CanBePreviewed)
            {
                this.To = To;
                this.CanBePreviewed = CanBePreviewed;
            }

            public cEmailToSendPrintDocument(String To, String Subject, String Body, bool CanBePreviewed)
            {
                this.To = To;
                this.Subject = Subject;
                this.Body = Body;
                this.CanBePreviewed = CanBePreviewed;
            }
        }

        /// <summary>
        /// One queued print job: the document, its template, the archive flag, print options,
        /// optional e-mail settings and report changes. IsLetter is false unless it is set.
        /// </summary>
        public class cQueue
        {
            public DocumentHeader DocumentHeader;
            public cReportTemplate Template;
            public bool Archive;
            public eDocumentPrintOptions DocumentPrintOptions;
            public cEmailToSendPrintDocument EmailToSendPrintDocument;
            public cPrintReportChanges PrintReportChanges;
            public bool IsLetter = false;
        }

        /// <summary>
        /// Exception that carries a short message and an extended one. Message is overridden to
        /// return the first text, and the base constructor gets no arguments, so InnerException is
        /// null.
        /// </summary>
        public class PrintException : Exception
        {
            String _message = "";
            String _extendedMessage = "";

            public PrintException(String message, String extendedMessage)
            {
                _message = message;
                _extendedMessage = extendedMessage;
            }

            /// <summary>
            /// Returns the stored text in place of the base Exception message.
            /// </summary>
            public override String Message { get { return _message; } }
            public String ExtendedMessage { get { return _extendedMessage; } }
        }

        /// <summary>
        /// Disk path and HTTP path of a generated PDF. The parameterless constructor sets both
        /// paths to "", and Signed starts false.
        /// </summary>
        private class cGeneratedPDFPath
        {
            public String Disk = "";
            public String HTTP = "";
            public Boolean Signed;

            public cGeneratedPDFPath()
            {
                Clear();
            }

            /// <summary>
            /// Sets only the two paths, so Signed keeps its default of false.
            /// </summary>
            public cGeneratedPDFPath(String disk, String HTTP)
            {
                this.Disk = disk;
                this.HTTP = HTTP;
            }

            /// <summary>
            /// Copies Disk and HTTP from the given instance.
            /// </summary>
            public cGeneratedPDFPath(cGeneratedPDFPath generatedPDFPath)
            {
                this.Disk = generatedPDFPath.Disk;
                this.HTTP = generatedPDFPath.HTTP;
            }

            public void Clear()
            {
                Disk = "";
                HTTP = "";
            }
        }

        private class cDocumentPayment
        {
            public String PaymentTypeDesignation;
            public String PaymentValueInDocumentCurrency;
            public String ExchangeValueInLocalCurrency;
            public String PaymentCurrencyCode;
            public String FolioNumber;
        }

        #endregion Auxiliary Classes

        #region Aux Functions

        /// <summary>
        /// Fills the informative-tax parts of a report. It gets the summary of informative fees
        /// applied to the document, orders it so that each fee's rates sit together, and writes two
        /// things: numbered text boxes per fee table and row, and five combined columns of lines.
        /// listTaxesSummary is replaced with the new summary. lastUsedTaxLetter is passed by ref
        /// into the summary call, so the caller gets back whatever value that call leaves.
        /// </summary>
        private void SetDocumentInformativeTaxDetails(DocumentHeader documentHeader, Currency documentCurrency, Currency formatCurrency, InternalReports.cBaseReport report, ref List<BFTax.cDocumentTaxSummary> listTaxesSummary, ref char? lastUsedTaxLetter)
        {
            // The boolean argument is true only when the report is a cWinmax4Report, and only the
            // Informative fee type is requested.
            listTaxesSummary = new BFTax(CompanyDatabase, generalConfiguration).GetDocumentTaxesSummary(documentHeader.ID,
                                                                                                                                                                           report is InternalReports.cWinmax4Report,
                                                                                                                                                                           eTaxBehavior.Applied,
                                                                                                                                                                           new List<eTaxFeeType>() { eTaxFeeType.Informative },
                                                                                                                                                                           ref lastUsedTaxLetter);

            StringBuilder TaxFeeDegignations = new StringBuilder();
            StringBuilder FeeRateUnitDesignations = new StringBuilder();
            StringBuilder TaxValues = new StringBuilder();
            StringBuilder TotalQuantities = new StringBuilder();
            StringBuilder TaxTotals = new StringBuilder();

            int lastTaxFeeID = 0;
            int tableCount = 0;
            int count = 0;


            // The inner join drops summary rows whose TaxFeeID has no TaxFee. Ordering by
            // ApplyOrder and then by summary ID keeps rows of the same fee adjacent, which the
            // change test below depends on.
            foreach (var item in listTaxesSummary.Join(CompanyDatabase.TaxFees, ts => ts.TaxFeeID, tf => tf.ID, (ts, tf) => new { ts, tf }).OrderBy(a => a.tf.ApplyOrder).ThenBy(a => a.ts.ID).Select(a => a.ts).ToList())
            {

                // A new TaxFeeID opens a new table. Since lastTaxFeeID starts at 0, the first row
                // with a nonzero ID opens table 1. For example, fee A with two rates and then fee
                // B with one rate give boxes 1_1, 1_2 and 2_1.
                if (item.TaxFeeID != lastTaxFeeID)
                {
                    lastTaxFeeID = item.TaxFeeID;
                    tableCount++;
                    count = 1;

                    report.SetTextBoxContent(string.Format("txtInformativeTaxFeeDesignation{0}", tableCount), item.TaxFeeDesignation, false);
                    TaxFeeDegignations.AppendLine(item.TaxFeeDesignation);

                    // A fee header line goes into the designations column, so a blank line goes
                    // into each of the other four columns to keep all five aligned row for row. In
                    // the A/B example each column gets 2 + 3 = 5 lines.
                    FeeRateUnitDesignations.AppendLine("");
                    TaxValues.AppendLine("");
                    TotalQuantities.AppendLine("");
                    TaxTotals.AppendLine("");
                }

                TaxFeeDegignations.AppendLine(item.TaxFeeRateDesignation);
                FeeRateUnitDesignations.AppendLine(item.TaxFeeRateUnitDesignation);

                // For MultiplyQuantity, FixedAmount is an amount per base unit, shown with the
                // currency's ArticleDecimals. For other calculation types the value and quantity
                // columns get blank lines.
                if (item.TaxFeeRateCalculationType == eTaxFeeRateCalculationType.MultiplyQuantity)
                {
                    TaxValues.AppendLine(Global.GetFormatedValue(formatCurrency, item.FixedAmount, documentCurrency.ArticleDecimals, true));
                }
                else
                {
                    TaxValues.AppendLine("");
                }

                if (item.TaxFeeRateCalculationType == eTaxFeeRateCalculationType.MultiplyQuantity)
                {
                    TotalQuantities.AppendLine(item.FormattedTotalQuantityInBaseUnit);
                }
                else
                {
                    TotalQuantities.AppendLine("");
                }

                if (item.TaxFeeRateCalculationType == eTaxFeeRateCalculationType.MultiplyQuantity)
                {
                    // A missing quantity counts as 0. For example, FixedAmount 0.10 with quantity
                    // 25 gives 2.50, formatted with DocumentDecimals. For other types the total is
                    // FixedAmount itself.
                    TaxTotals.AppendLine(Global.GetFormatedValue(formatCurrency, item.FixedAmount * (decimal)item.TotalQuantityInBaseUnit.GetValueOrDefault(), documentCurrency.DocumentDecimals, true));
                }
                else
                {
                    TaxTotals.AppendLine(Global.GetFormatedValue(formatCurrency, item.FixedAmount, documentCurrency.DocumentDecimals, true));
                }

                // Numbered boxes use the table number and the row number within that table, such
                // as txtInformativeTaxCode2_1 for the first rate of the second fee.
                report.SetTextBoxContent(string.Format("txtInformativeTaxFeeRateCalculationType{0}_{1}", tableCount, count), item.TaxFeeRateCalculationType.ToString(), false);
                report.SetTextBoxContent(string.Format("txtInformativeTaxCode{0}_{1}", tableCount, count), item.TaxIdentificationLetter.ToString(), false);
                report.SetTextBoxContent(string.Format("txtInformativeTaxFeeRateDesignation{0}_{1}", tableCount, count), item.TaxFeeRateDesignation, false);
                report.SetTextBoxContent(string.Format("txtInformativeTaxFeeRateUnitDesignation{0}_{1}", tableCount, count), item.TaxFeeRateUnitDesignation, false);
                // The per-row value box always uses 4 decimals, while the combined values column
                // uses the currency's ArticleDecimals.
                report.SetTextBoxContent(string.Format("txtInformativeTaxValue{0}_{1}", tableCount, count), Global.GetFormatedValue(formatCurrency, item.FixedAmount, (byte)4, true), false);

                // The per-row quantity and total boxes are filled only for MultiplyQuantity. For
                // other types both are set to "", whereas the combined totals column still shows
                // FixedAmount.
                if (item.TaxFeeRateCalculationType == eTaxFeeRateCalculationType.MultiplyQuantity)
                {
                    report.SetTextBoxContent(string.Format("txtInformativeTaxQuantity{0}_{1}", tableCount, count), item.FormattedTotalQuantityInBaseUnit, false);
                    report.SetTextBoxContent(string.Format("txtInformativeTaxTotal{0}_{1}", tableCount, count), Global.GetFormatedValue(formatCurrency, item.FixedAmount * (decimal)item.TotalQuantityInBaseUnit.GetValueOrDefault(), documentCurrency.DocumentDecimals, true), false);
                }
                else
                {
                    report.SetTextBoxContent(string.Format("txtInformativeTaxQuantity{0}_{1}", tableCount, count), "", false);
                    report.SetTextBoxContent(string.Format("txtInformativeTaxTotal{0}_{1}", tableCount, count), "", false);
                }

                count++;
            }

            // The combined columns are written once after the loop. With no summary rows each gets
            // an empty string, and no numbered boxes are set.
            report.SetTextBoxContent("txtInformativeTaxDesignations", TaxFeeDegignations.ToString(), false);
            report.SetTextBoxContent("txtInformativeTaxFeeRateUnitDesignations", FeeRateUnitDesignations.ToString(), false);
            report.SetTextBoxContent("txtInformativeTaxValues", TaxValues.ToString(), false);
            report.SetTextBoxContent("txtInformativeTaxQuantities", TotalQuantities.ToString(), false);
            report.SetTextBoxContent("txtInformativeTaxTotals", TaxTotals.ToString(), false);
        }

        /// <summary>
        /// Returns the next request number for a preparation center on the calendar day of
        /// currentWorkingDateTime, as text. The first call of a day creates a row holding 1, and
        /// each later call that day adds one. If anything inside the try fails, the exception is
        /// swallowed and "" is returned.
        /// </summary>
        private String GetPreparationCenterCount(DateTime currentWorkingDateTime, int PreparationCenterID)
        {
            String result = "";
            // A named Mutex is system-wide. While it is held, other code that opens the same name,
            // including code in another process, waits, so the read, increment and save run one at
            // a time per center and two callers do not get the same number.
            using (Mutex mutex = new Mutex(false, Global.GetMutexName("GetPreparationCenterCount", PreparationCenterID)))
            {
                mutex.WaitOne();
                try
                {
                    PreparationCenterCount preparationCenterCount = null;
                    var preparationCenterCountQuery = from pcc in CompanyDatabase.PreparationCenterCounts
                                                      where pcc.PreparationCenterID == PreparationCenterID &&
                                                      pcc.CountDateTime.Date == currentWorkingDateTime.Date
                                                      select pcc;

                    // The match is on the date part only, so the counter starts again on each new
                    // day.
                    if (preparationCenterCountQuery.Any())
                    {
                        preparationCenterCount = preparationCenterCountQuery.First();
                        // Adds exactly one to the stored count, and the new value is saved by the
                        // SubmitChanges below.
                        preparationCenterCount.RequestCount = ++preparationCenterCount.RequestCount;
                    }
                    else
                    {
                        preparationCenterCount = new PreparationCenterCount();
                        preparationCenterCount.PreparationCenterID = PreparationCenterID;
                        preparationCenterCount.RequestCount = 1;
                        preparationCenterCount.CountDateTime = currentWorkingDateTime.Date;
                        CompanyDatabase.PreparationCenterCounts.InsertOnSubmit(preparationCenterCount);
                    }
                    // result is set only after the save succeeds, so a failed save leaves it as
                    // "".
                    CompanyDatabase.SubmitChanges();

                    result = preparationCenterCount.RequestCount.ToString();
                }
                catch { }
                finally
                {
                    mutex.ReleaseMutex();
                }
            }
            return (result);
        }

        /// <summary>
        /// Array com todas as linhas do TextToSplit divididas em colunas. 
        /// </summary>
        /// <param name="textToSplit"></param>
        /// <param name="numColumns"></param>
        /// <returns></returns>
        private String[] ProcessArticleDesignationExtraContent(String textToSplit, int numColumns)
        {
            // Passes each line of textToSplit to SplitStringContent with numColumns and joins the
            // results with new lines. textToSplit must not be null, because Regex.Split throws on
            // null input.
            StringBuilder sbRows = new StringBuilder();
            foreach (string parcialTextToSplit in Regex.Split(textToSplit, Environment.NewLine))
            {
                sbRows.AppendLine(SplitStringContent(parcialTextToSplit, numColumns));
            }
            // TrimEnd removes trailing carriage returns and line feeds, so the last AppendLine
            // does not add an empty final entry. For example, "AB\r\nC" gives two processed lines
            // rather than three entries. Blank lines at the end of the input are dropped as well.
            return (Regex.Split(sbRows.ToString().TrimEnd(Environment.NewLine.ToCharArray()), Environment.NewLine));
        }

        /// <summary>
        /// Copies an exported PDF into the company's digital archive folder, records the new
        /// archive entry in the database, and marks the document header as archived. Errors are
        /// returned instead of thrown: null means success, and otherwise the caught exception is
        /// returned.
        /// </summary>
        private Exception ArchiveFile(string exportFilename, bool isSigned, string HTTPDownloadPagePath, int companyNumber, int documentHeaderID, DateTime date, string documentTypeCode, string documentNumber, bool fromSeparatedThread)
        {
            // The name is the date as yyyyMMdd, the document type code and number, then "[signed]"
            // when signed and "_t" when the file comes from a separate thread, all passed through
            // GetSafeFilename.
            string archivedFilename = Global.GetSafeFilename(string.Format("{0:yyyyMMdd}_{1}_{2}{3}{4}.pdf", date, documentTypeCode, documentNumber, isSigned ? "[signed]" : "", fromSeparatedThread ? "_t" : ""));

            // The path parts passed in are the year padded to four digits and the header ID, so
            // each document gets its own folder under its year.
            String fullDiskArchivedFilename = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.DocumentsDigitalArchive, companyNumber, new string[] { string.Format("{0:0000}", date.Year), string.Format("{0}", documentHeaderID) }, archivedFilename, true);
            String fullHTTPArchivedFilename = "";
            // When no download page is given, the HTTP path stays "", but it is still added to its
            // list below so that the disk and HTTP lists keep matching indexes.
            if (HTTPDownloadPagePath.HasContent())
            {
                fullHTTPArchivedFilename = string.Format("{0}?type={1}&companyNumber={2}&documentHeaderID={3}&year={4}&filename={5}", HTTPDownloadPagePath, (int)PathTools.eContentType.DocumentsDigitalArchive, companyNumber, documentHeaderID, date.Year, archivedFilename);
            }

            // Errors while creating the folder are swallowed here. If the folder is still missing,
            // File.Copy below fails and that exception is returned.
            try
            {
                if (!Directory.Exists(Path.GetDirectoryName(fullDiskArchivedFilename)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(fullDiskArchivedFilename));
                }
            }
            catch { }

            try
            {
                // The last argument lets the copy overwrite an existing archive file with the same
                // name.
                File.Copy(exportFilename, fullDiskArchivedFilename, true);
                FileInfo fileInfo = new FileInfo(exportFilename);

                // One entry is added to each list per archived file, in the same order, so index i
                // in both lists refers to the same file.
                listFullDiskArchivedFilename.Add(fullDiskArchivedFilename);
                listFullHTTPArchivedFilename.Add(fullHTTPArchivedFilename);

                string designation = Path.GetFileNameWithoutExtension(archivedFilename);
                // The designation is cut to 100 characters. For example, a 120-character name
                // keeps its first 100.
                if (designation.Length > 100) designation = designation.Substring(0, 100);
                CompanyDatabase.DocumentHeaderDigitalArchives.InsertOnSubmit(new DocumentHeaderDigitalArchive()
                {
                    DocumentHeaderID = documentHeaderID,
                    Designation = designation,
                    Filename = archivedFilename,
                    FileSizeInBytes = (Int64)fileInfo.Length,
                    CreationDate = date
                });
                CompanyDatabase.SubmitChanges();

                // Single throws if no header has this ID. Like any other error in this block, it
                // is caught and returned. The archive row saved just before stays saved.
                CompanyDatabase.DocumentHeaders.Single(dh => dh.ID == documentHeaderID).HasDigitalArchive = true;
                CompanyDatabase.SubmitChanges();
            }
            catch (Exception e)
            {
                // Returning the exception lets the caller decide how to report it, and the archive
                // steps stop at the step that failed.
                return e;
            }

            return null;
        }
        #endregion Aux Functions

    }
}
