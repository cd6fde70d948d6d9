/*
 * Nested types for BFImportExport that carry the inputs, progress and outcome of import and export
 * runs and describe the rows being imported. The settings classes share one base, except the
 * inventory settings, which stand alone with their own progress and result fields. Two static
 * index tables give zero-based column positions for article and entity CSV rows. cDocument pairs a
 * document with the check box and validator label that represent it on a page. The
 * tax-communication types read return codes and merge summary lines that share the same tax key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Web.UI.WebControls;
using DorneTia;
using ValleBex;

namespace Web.BusinessFunctions
{
	public partial class BFImportExport
	{
		/// <summary>
		/// Base for the five settings classes below it, so a field added here appears in every one
		/// of them; cImportInventorySettings does not derive from it.
		/// </summary>
		public class cImportExportSettings
		{
                 public cApplicationInfo ApplicationInfo;
               public DateTime WorkingDateTime;
               public CertificationTools.eCertificationCountry CompanyCertificationCountry;
              public string CSVFullFilename;
              /// <summary>
              /// On .NET Framework, Encoding.Default is the machine's active ANSI code page, so the
              /// bytes it reads or writes depend on server settings unless a caller sets another
              /// encoding.
              /// </summary>
              public Encoding Encoding = Encoding.Default;
              public int TotalProcessedSuccessfully;
              /// <summary>
              /// Created with the object, so code can record reasons without a null check unless
              /// the field is reassigned.
              /// </summary>
              public ReasonsNotProcessed ReasonsNotProcessed = new ReasonsNotProcessed();
              public int ProgressCurrent;
              public int ProgressMaximum;
              public eImportExportResult Result;
              public Exception LastException;
          }

          public class cImportDocumentDetailsSettings : cImportExportSettings
          {
              public DocumentHeader DocumentHeader;
              public XmlDocument XMLWinmax4Document;
              public bool CanAffectStock;
              public bool AddQuantities;
              public ServiceZone ServiceZone;
              /// <summary>
              /// Starts as Invoice, so callers that never set it work with the invoice issue type.
              /// </summary>
              public eMWIDocumentIssueType MWIDocumentIssueType = eMWIDocumentIssueType.Invoice;
              public eEntitySelectionOrder[] GlobalOrdersEntitySelectionOrder;
              public string CustomReference;
          }

		public class cImportArticlesSettings : cImportExportSettings
		{
			public bool Update;
			public int UserAccountID;
			public ResourceTools.cResource Resource;
		}

		public class cExportArticlesSettings : cImportExportSettings
		{
			public bool Compress;
			public int UserAccountID;

			public string ResultFullFilename;
		}

		public class cImportEntitiesSettings : cImportExportSettings
		{
			public bool Update;
			public Company Company;
		}

		public class cExportEntitiesSettings : cImportExportSettings
		{
			public bool Compress;
			public string ResultFullFilename;
			public int UserAccountID;
		}

		/// <summary>
		/// Zero-based column positions for one article CSV row, 38 columns from 0 to 37; a row
		/// shorter than the highest index read would be out of range for that column.
		/// </summary>
		private static class eImportArticleField
		{
			public static int Code = 0;
			public static int Designation = 1;
			public static int Type = 2;
			public static int Family = 3;
			public static int SubFamily = 4;
			public static int SubSubFamily = 5;
			public static int SubSubSubFamily = 6;
			public static int BarCode = 7;
			public static int StockUnit = 8;
			public static int SellUnit = 9;
			public static int PurchaseUnit = 10;
			public static int GrossCostPrice = 11;
			public static int NetCostPrice = 12;
			public static int InternalTaxFee = 13;
			public static int InternalTaxFeeRate = 14;
			public static int TaxExemptionReason = 15;
			/// <summary>
			/// Each of the nine price levels takes two adjacent columns, the price without taxes
			/// first, so level n without taxes is at 14 + 2n, e.g. level 3 at 20 and 21.
			/// </summary>
			public static int SalesPrice1WithoutTaxes = 16;
			public static int SalesPrice1WithTaxes = 17;
			public static int SalesPrice2WithoutTaxes = 18;
			public static int SalesPrice2WithTaxes = 19;
			public static int SalesPrice3WithoutTaxes = 20;
			public static int SalesPrice3WithTaxes = 21;
			public static int SalesPrice4WithoutTaxes = 22;
			public static int SalesPrice4WithTaxes = 23;
			public static int SalesPrice5WithoutTaxes = 24;
			public static int SalesPrice5WithTaxes = 25;
			public static int SalesPrice6WithoutTaxes = 26;
			public static int SalesPrice6WithTaxes = 27;
			public static int SalesPrice7WithoutTaxes = 28;
			public static int SalesPrice7WithTaxes = 29;
			public static int SalesPrice8WithoutTaxes = 30;
			public static int SalesPrice8WithTaxes = 31;
			public static int SalesPrice9WithoutTaxes = 32;
			public static int SalesPrice9WithTaxes = 33;
			public static int Remarks = 34;
			public static int Entities = 35;
			/// <summary>
			/// The external tax fee columns come after Remarks and Entities, not beside the
			/// internal tax fee columns at 13 and 14.
			/// </summary>
			public static int ExternalTaxFee = 36;
			public static int ExternalTaxFeeRate = 37;
		}

        /// <summary>
        /// One candidate document in an import list, holding its header data together with the web
        /// controls that show and select it.
        /// </summary>
        public class cDocument
        {
            public CheckBox cbImport;
            public int DocumentHeaderID;
            public int DocumentSerialID;
            public DocumentHeader DocumentHeader;
            public string DocumentTypeCode;
            public string DocumentTypeDesignation;
            public string DocumentNumber;
            public int DocumentYear;
            public int? EntityID;
            public int? EntityCode;
            public string EntityName;
            public Currency DocumentCurrency;
            public DateTime DocumentDate;
            public bool Imported;
            public decimal DocumentTotal;
            public List<Web.MTransactions.cEditingDocumentDetail> EditingDocumentDetails;
            public Label lblDetailsValidator;
            public string DocumentTypeSAFTCode;
            public bool WarnQuantitiesChanged;

            /// <summary>
            /// UniqueID makes the control IDs distinct on the page; for example, 3 gives
            /// "cbImport3" and "lblDetailsValidator3". Two documents with the same UniqueID would
            /// give duplicate control IDs.
            /// </summary>
            public cDocument(int UniqueID)
            {
                cbImport = new CheckBox();
                cbImport.ID = String.Format("cbImport{0}", UniqueID);
                cbImport.CssClass = "cFormGenericCheckBox";
                cbImport.Checked = false;
                // Checking or clearing the box posts the page back straight away, so selection
                // changes reach the server at once.
                cbImport.AutoPostBack = true;

                lblDetailsValidator = new Label();
                lblDetailsValidator.ID = String.Format("lblDetailsValidator{0}", UniqueID);
                lblDetailsValidator.CssClass = "cValidators";
                lblDetailsValidator.Text = "*";
                // The validator starts hidden and shows only a "*" when a caller makes it visible.
                lblDetailsValidator.Visible = false;
            }

            /// <summary>
            /// DocumentHeader must be set first, because its ID and IsPOS are read at once. Each
            /// call discards earlier details and builds a new list.
            /// </summary>
            public void LoadDocumentDetails(BFDocument bfDoc, bool hasFoodAndBeverage)
            {
                this.EditingDocumentDetails = new List<Web.MTransactions.cEditingDocumentDetail>();

                // The food-and-beverage ordering is asked for only when the header is POS and the
                // flag is true; otherwise hasFoodAndBeverage has no effect.
                var documentDetailIDs = bfDoc.GetOrderedDocumentDetails(DocumentHeader.ID, DocumentHeader.IsPOS && hasFoodAndBeverage);

                foreach (var documentDetailID in documentDetailIDs)
                {
                    Web.MTransactions.cEditingDocumentDetail editingDocumentDetail;

                    // One load per detail ID, added in the order GetOrderedDocumentDetails
                    // returned, so the list keeps that ordering.
                    bfDoc.LoadFromDocumentDetailID(documentDetailID, out editingDocumentDetail);

                    EditingDocumentDetails.Add(editingDocumentDetail);
                }
            }
        }

        /// <summary>
        /// Options for a batch of documents being imported, with the documents themselves in
        /// Documents.
        /// </summary>
        public class cImportDocuments
        {
             public List<cDocument> Documents = new List<cDocument>();
              public bool ShowDocument;
              public bool AffectStock;
              public bool KeepDetailsRelation;
              public eDocumentImportingPromotionsProcedure ImportPromotions;
              public eDocumentImportingTaxFeesProcedure ImportingTaxFees;
              public eDocumentImportType DocumentImportType;
              
              public eEntitySelectionOrder[] GlobalOrdersEntitySelectionOrder;
              
              /// <summary>
              /// Not initialised, so it stays null until a caller assigns a dictionary.
              /// </summary>
              public Dictionary<int, double> DicOriginalQuantities;
        }

		/// <summary>
		/// Tax totals for one tax fee and rate, with an optional exemption reason.
		/// </summary>
		private class cDocumentTax
		{
			public int TaxFeeID;
			public eTaxFeeRateEDICodeType EDICodeType;
			public float Percentage;
			public int? TaxExemptionReasonID;
			public decimal TotalAffected;
			public decimal Total;
		}

		public class cCreateDocumentHeaderFromXMLDocumentProperties
		{
			public ResourceTools.cResource Resource;
			public XmlDocument XMLDocDocument;
			public Company Company;
			public int UserAccountID;
			public eDocumentInternalType InternalType;
		}

		/// <summary>
		/// Zero-based column positions for one entity CSV row, 21 columns from 0 to 20.
		/// </summary>
		private static class eImportEntityField
		{
			public static int Code = 0;
			public static int Name = 1;
			public static int Type = 2;
			public static int TaxPayerID = 3;
			public static int Address = 4;
			public static int ZipCode = 5;
			public static int Location = 6;
			public static int Country = 7;
			public static int Phone = 8;
			public static int Fax = 9;
			public static int MobilePhone = 10;
			public static int Email = 11;
			public static int WebPage = 12;
			public static int AllowAccessToPersonalInformation = 13;
			public static int ExpirationDate = 14;
			public static int SalesPerson = 15;
			public static int PaymentCondition = 16;
			public static int CanAffectRetemptionAtSource = 17;
			public static int InMailingList = 18;
			public static int Account = 19;
			public static int Remarks = 20;
		}

        /// <summary>
        /// Stands apart from cImportExportSettings and so repeats its own progress, exception and
        /// result fields; the string fields start empty, not null.
        /// </summary>
        public class cImportInventorySettings
	    {
              public string FileName = "";
              public eFileType FileType;
              public DateTime WorkingDateTime;
              public XmlDocument XMLWinmax4Inventory;
              public List<String> XMLValidationErrors = new List<string>();
              public ResourceTools.cResource Resource;
              public int InventoryHeaderID;
              public InventoryHeader InventoryHeader;
              public int UserAccountID;
              public string Log = "";
              public Exception Exception;
              public String ErrorSubject = "";
              public String ErrorBody = "";
              public bool Canceled;
              public int ProgressCurrent;
              public int ProgressMaximum;
              public eImportInventoryResult Result;
          }

		private class cImportArticle
		{
			public string Code;
			public double Quantity;
		}

		/// <summary>
		/// Outcome of one tax-authority communication, read through AlreadyCommunicated, Success
		/// and CanTryAgain.
		/// </summary>
		public class cTACommunicationResult
		{
              public string TADocCodeID;
              public int? ReturnCode;
              public string ErrorMessage = "";
              public string ErrorMessageExtended = "";
              public List<int?> ListReturnCodes = new List<int?>();

              public bool AlreadyCommunicated
              {
                    get
                    {
                        // True only for -10, -22 or -25; a null ReturnCode gives false.
                        return (ReturnCode != null &&
                                (ReturnCode.Value == eTACommunicationReturnCode.AlreadyCommunicatedCommercialDocument.AsInt() ||
                                 ReturnCode.Value == eTACommunicationReturnCode.AlreadyCommunicatedWorkingDocument.AsInt() ||
                                 ReturnCode.Value == eTACommunicationReturnCode.AlreadyCommunicatedReceipt.AsInt()));
                    }
              }

            public bool Success
            {
                // A null code is never a success, while 0 and every already-communicated code are;
                // for example -22 gives true.
                get { return ReturnCode != null && ((ReturnCode.Value == eTACommunicationReturnCode.Success.AsInt()) || AlreadyCommunicated); }
            }

            /// <summary>
            /// Null and every code except -3 and -2 give true, including 0 and the
            /// already-communicated codes, so callers that also check Success must decide which
            /// test comes first.
            /// </summary>
            public bool CanTryAgain()
            {
                if (ReturnCode == null) return true;

                switch (ReturnCode.Value)
                {
                    case -3:
                    case -2:
                        return false;
                    default:
                        return true;
                }
            }
        }

        private class cTASourceDocument
        {
            public DateTime DocumentDate;
            public string OriginatingON = "";
        }

        private class cTADocumentv2Line
        {
            public float TaxPercentage;
            public decimal Amount;
            public string TaxType = "";
            public string TaxCountryRegion = "";
            public string TaxCode = "";
            public string TaxExemptionCode = "";
            public string DebitCreditIndicator = "";
            public List<cTASourceDocument> SourceDocuments = new List<cTASourceDocument>();
        }

        /// <summary>
        /// Summary of tax lines in which lines sharing one tax key are kept as a single entry.
        /// </summary>
        private class cTADocumentv2Lines
        {
            /// <summary>
            /// Lines match only when all six key fields are equal, TaxPercentage compared exactly
            /// as a float. For example, adding two lines at 23 with amounts 10 and 5 and the same
            /// other fields leaves one line with Amount 15.
            /// </summary>
            public void Add(cTADocumentv2Line line)
            {
                var sameTypeLine = List.Where(l => l.TaxType == line.TaxType
                                        && l.TaxCountryRegion == line.TaxCountryRegion
                                        && l.TaxCode == line.TaxCode
                                        && l.TaxPercentage == line.TaxPercentage
                                        && l.TaxExemptionCode == line.TaxExemptionCode
                                        && l.DebitCreditIndicator == line.DebitCreditIndicator).SingleOrDefault();

                if (sameTypeLine != null)
                {
                    sameTypeLine.Amount += line.Amount;

                    foreach (var del in line.SourceDocuments)
                    {
                        // Source documents are kept unique by OriginatingON, so the first date
                        // stored for a number stays even if a later line carries another.
                        if (sameTypeLine.SourceDocuments.Any(sd => sd.OriginatingON == del.OriginatingON)) continue;

                        // A new cTASourceDocument is built rather than storing the incoming one.
                        sameTypeLine.SourceDocuments.Add(new cTASourceDocument { OriginatingON = del.OriginatingON, DocumentDate = del.DocumentDate });
                    }
                }
                else
                {
                    // With no match, the caller's own object is stored, so later merges change
                    // that object's Amount and SourceDocuments.
                    List.Add(line);
                }
            }

            /// <summary>
            /// Returns the stored list itself; adding to it directly skips the merge done in Add.
            /// </summary>
            public List<cTADocumentv2Line> GetList() { return List; }
            private List<cTADocumentv2Line> List = new List<cTADocumentv2Line>();
        }

        private class TADocumentInfo
        {
            public ResourceTools.cResource Resource;
            public Company Company;
            public DocumentHeader DocumentHeader;
            public eDocumentTypeSAFTGroup SAFTGroup;
            public Currency DocumentCurrency;
            public CertificationTools.eCertificationCountry CompanyCertificationCountry;
            public DocumentHeaderElectronicInformation DocumentHeaderElectronicInformation;
            public ElectronicDocumentsQueue ElectronicDocumentsQueue;
            public bool PaperLessIndicator;
            public DocumentHeaderTAInformation DocumentHeaderTAInformation;
            public DocumentHeaderTAQueue DocumentHeaderTAQueue;
            public TerminalConfiguration TerminalConfiguration;
            public ServiceZone ServiceZone;
            public cTADocumentv2Lines LinesSummary;
            public decimal DocumentTotalWithoutTaxes;
            public decimal DocumentTotal;
            public decimal DocumentTotalTaxes;
            public decimal TotalRetemptionAtSourceWithoutTaxes;
            public decimal DocumentTotalForHash;
            public string CompanyCountryCode = "";
            public string EntityCountryCode = "";
            public string ATCUD = "";
            public string CancelReason = "";
            public string DocumentNumber = "";
            /// <summary>
            /// True only when there is no queue entry, TA information exists and its return code is
            /// 0.
            /// </summary>
            public bool AlreadyCommuncated { get { return DocumentHeaderTAQueue == null && DocumentHeaderTAInformation != null && DocumentHeaderTAInformation.TADocCodeReturnCode == 0; } }
        }

        private class cOption
        {
            public string UniqueID;
            public string OptionID;
            public int? DocumentTypeID;
            public int? ServiceZoneID;
            public int? PaymentTypeID;
            public eUserGroupAccessOptionType OptionType;
            public bool HasChilds;
            public int LeafCount;
            public List<cOption> ParentOptions = new List<cOption>();
            public string Designation = "";
            public bool HasRead = true;
            public bool HasEdit = true;
            public bool HasInsert = true;
            public bool HasDelete = true;

            /// <summary>
            /// Any occurrence of "read", "edit", "insert" or "delete" in the text, in any letter
            /// case, turns off that right; for example "Read,Delete" clears HasRead and HasDelete
            /// and keeps HasEdit and HasInsert. Null or blank text leaves all four true.
            /// </summary>
            public cOption(string hideaccessoperations)
            {
                if (!String.IsNullOrWhiteSpace(hideaccessoperations))
                {
                    hideaccessoperations = hideaccessoperations.ToLower();
                    HasRead = !hideaccessoperations.Contains("read");
                    HasEdit = !hideaccessoperations.Contains("edit");
                    HasInsert = !hideaccessoperations.Contains("insert");
                    HasDelete = !hideaccessoperations.Contains("delete");
                }
            }
        }

        public class cWebserviceMethod
        {
            public eWebserviceMethod Type;
            public string Designation;
            public bool Available;
        }

        /// <summary>
        /// Whether an imported article is created or applied to an article that already exists.
        /// </summary>
        private enum eArticleOperation
        {
            CreateNew = 0,
            UpdateExisting = 1,
            ReplaceExisting = 2
        }

        /// <summary>
        /// Return codes checked by cTACommunicationResult; Success is 0 and the negative values
        /// mean the document was already communicated.
        /// </summary>
        public enum eTACommunicationReturnCode
        {
            Success = 0,
            AlreadyCommunicatedCommercialDocument = -10,
            AlreadyCommunicatedWorkingDocument = -22,
            AlreadyCommunicatedReceipt = -25
        }
    }
}
