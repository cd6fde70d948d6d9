/*
 * Reads and presents document type records and their document serials through one shared data
 * context. Types are looked up by code or by ID (the ID lookup goes through a stored procedure),
 * shown in web labels and drop-down lists, and matched to the active serials they may use on a
 * date, with electronic-signature rules and a fallback to regular serials. The class also rebuilds
 * a certification hash from a type's key fields to check the stored one, and writes those fields
 * plus the stored hash as XML signature text, with static converters between the stored codes and
 * the XML words. Further queries tell whether a type is referenced by service zones or issued
 * documents, collect receipt and payment-order type IDs, filter type IDs by user group rights, and
 * pick the electronic document type of a terminal's service zone. Every method queries the context
 * passed to the constructor, so no call order is needed beyond construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Text;
using System.Data.Linq;
using DorneTia;
using System.Web.UI.WebControls;
using System.Web.UI;
using Web.ReportTools;
using Global = Web.Global;

namespace Web.BusinessFunctions
{
    public partial class BFDocumentType
    {

        /// <summary>
        /// Data context behind every query in this class. Only the constructor sets it, and
        /// GetUniqueDocumentSerial hands this same instance to a second BFDocumentType that it
        /// creates.
        /// </summary>
        private DorneTiaDataContext CompanyDatabase;

        // ----------------------------------------------------------------------------
        // Constructor
        // ----------------------------------------------------------------------------
        public BFDocumentType(DorneTiaDataContext Database)
        {

            // The context is stored as given, with no null check, so a null context only shows up
            // when a method first queries it.
            CompanyDatabase = Database;
        }


        // ----------------------------------------------------------------------------
        // Method:      GetDocumentTypeFromCode
        // Description: Returns document type filtered by code
        // Args:        DocumentTypeCode
        // PreCond.:    -
        // PostCond.:   -
        // ----------------------------------------------------------------------------
        public DocumentType GetDocumentTypeFromCode(string DocumentTypeCode)
        {

            // Returns null when no row has this code. If several rows share the code,
            // FirstOrDefault takes whichever row the database returns first, because no order is
            // applied.
            return CompanyDatabase.DocumentTypes.Where(dt => dt.Code == DocumentTypeCode).FirstOrDefault();
        }


        // ----------------------------------------------------------------------------
        // Method:      GetDocumentTypeInfo
        // Description: Returns DocumentType
        // Args:        DocumentTypeID
        // PreCond.:    -
        // PostCond.:   -
        // ----------------------------------------------------------------------------
        public DocumentType GetDocumentTypeInfo(int DocumentTypeID)
        {

            // Stays null, and is returned as null, when the stored procedure reports no row.
            DocumentType DocumentType = null;


            // Each local starts null and is passed by ref, so the stored procedure writes the
            // column values into them. Any value it does not set keeps its null.
            string Code = null;
            string Designation = null;
            byte? EntityType = null;
            string CurrentAccountTransactionType = null;
            string StockTransactionType = null;
            string ReportOperationType = null;
            bool? AffectsArticleAveragePrices = null;
            bool? AffectsArticleTransactionTotals = null;
            bool? GeneratesReceipt = null;
            byte? PrinterCopies = null;
            bool? AffectsSalesPersonSales = null;
            string ReportName = null;
            byte? TransactionType = null;
            bool? PrintPreview = null;
            int? SourceWarehouseID = null;
            int? TargetWarehouseID = null;
            bool? PricesIncludeTax = null;
            byte? SalePriceCalculationType = null;
            byte? PriceType = null;
            byte? ApplicationType = null;
            bool? PrintLogo_POS = null;
            bool? PrintLogo_Retail = null;

            byte? PrinterCopiesForeignCurrency = null;


            bool? IsActive = null;
            string SAFTCode = null;
            bool? ArchivePrintedDocument = null;

            bool? UseTemporaryNumbering = null;
            bool? AccountingGroupUp = null;
            int? AlternativeDocumentTypeID = null;
            bool? SendDocumentsByEmail = null;
            byte? SAFTUtilizationType = null;
            bool? UseCashAccountingScheme = null;
            string Hash = null;
            byte? CalculateArticleTotals = null;
            string EDICode = null;
            byte? CVCode = null;
            byte? CVReceiptTypeCode = null;

            // A result greater than zero is taken as "row found"; zero or a negative result skips
            // building the object. The ref arguments are matched by position, so they must stay in
            // the exact order of the procedure's parameters.
            if (CompanyDatabase.procGetDocumentType(DocumentTypeID, ref Code, ref Designation, ref EntityType,
                                                    ref CurrentAccountTransactionType, ref StockTransactionType, ref ReportOperationType,
                                                    ref AffectsArticleAveragePrices, ref AffectsArticleTransactionTotals, ref GeneratesReceipt, ref PrinterCopies,
                                                    ref AffectsSalesPersonSales, ref ReportName, ref TransactionType, ref PrintPreview,
                                                    ref SourceWarehouseID, ref TargetWarehouseID, ref PricesIncludeTax, ref SalePriceCalculationType,
                                                    ref PriceType, ref ApplicationType, ref PrintLogo_POS, ref PrintLogo_Retail, ref PrinterCopiesForeignCurrency, ref IsActive, ref SAFTCode, ref ArchivePrintedDocument, ref UseTemporaryNumbering, ref AccountingGroupUp, ref AlternativeDocumentTypeID, ref SendDocumentsByEmail, ref SAFTUtilizationType, ref UseCashAccountingScheme, ref Hash, ref CalculateArticleTotals, ref EDICode, ref CVCode, ref CVReceiptTypeCode) > 0)
            {
                // The procedure must fill every field read with .Value whenever it reports
                // success, because .Value on a null nullable throws InvalidOperationException. The
                // two warehouse IDs, the alternative type ID and both CV codes are copied as
                // nullables and may stay null.
                DocumentType = new DocumentType()
                {
                    ID = DocumentTypeID,
                    Code = Code,
                    Designation = Designation,
                    EntityType = EntityType.Value,
                    CurrentAccountTransactionType = CurrentAccountTransactionType,
                    StockTransactionType = StockTransactionType,
                    ReportOperationType = ReportOperationType,
                    AffectsArticleAveragePrices = AffectsArticleAveragePrices.Value,
                    AffectsArticleTransactionTotals = AffectsArticleTransactionTotals.Value,
                    GeneratesReceipt = GeneratesReceipt.Value,
                    PrinterCopies = PrinterCopies.Value,
                    AffectsSalesPersonSales = AffectsSalesPersonSales.Value,
                    ReportName = ReportName,
                    TransactionType = TransactionType.Value,
                    PrintPreview = PrintPreview.Value,
                    SourceWarehouseID = SourceWarehouseID,
                    TargetWarehouseID = TargetWarehouseID,
                    PricesIncludeTax = PricesIncludeTax.Value,
                    SalePriceCalculationType = SalePriceCalculationType.Value,
                    PriceType = PriceType.Value,
                    ApplicationType = ApplicationType.Value,
                    PrintLogo_POS = PrintLogo_POS.Value,
                    PrintLogo_Retail = PrintLogo_Retail.Value,
                    PrinterCopiesForeignCurrency = PrinterCopiesForeignCurrency.Value,
                    IsActive = IsActive.Value,
                    SAFTCode = SAFTCode,
                    ArchivePrintedDocument = ArchivePrintedDocument.Value,
                    UseTemporaryNumbering = UseTemporaryNumbering.Value,
                    AccountingGroupUp = AccountingGroupUp.Value,
                    AlternativeDocumentTypeID = AlternativeDocumentTypeID,
                    SendDocumentsByEmail = SendDocumentsByEmail.Value,
                    SAFTUtilizationType = SAFTUtilizationType.Value,
                    UseCashAccountingScheme = UseCashAccountingScheme.Value,
                    Hash = Hash,
                    CalculateArticleTotals = CalculateArticleTotals.Value,
                    EDICode = EDICode,
                    CVCode = CVCode,
                    CVReceiptTypeCode = CVReceiptTypeCode
                };
            }
            // Null means the procedure found no document type with this ID.
            // ValidateHashOnDocumentType and GenerateXMLForDocumentType both test for this case.
            return DocumentType;
        }


        // ----------------------------------------------------------------------------
        // Method:      SetDocumentTypeDesignationFromCode
        // Description: Returns document type designation
        // Args:        Code, TextBox, CustomQuery
        // PreCond.:    Code diferent from ""
        // PostCond.:   -
        // ----------------------------------------------------------------------------
        public bool SetDocumentTypeDesignationFromCode(string Code, ref Label lblDesignation, string CustomQuery)
        {

            // The label is cleared first, so a failed lookup never leaves an earlier code's
            // designation on screen.
            lblDesignation.Text = "";

            // A null or empty code counts as valid: the label stays blank and the method returns
            // true without querying.
            if (!string.IsNullOrEmpty(Code))
            {
                // The query is only composed here. Nothing reaches the database until Any is
                // called below.
                IQueryable<DocumentType> DocumentTypes = from dt in CompanyDatabase.DocumentTypes
                                                         where dt.Code == Code
                                                         select dt;

                if (!string.IsNullOrEmpty(CustomQuery))
                {
                    // CustomQuery is a System.Linq.Dynamic.Core predicate string parsed against
                    // DocumentType's members, and it narrows the code match further. For instance,
                    // the string "IsActive" keeps only rows whose IsActive is true.
                    DocumentTypes = DocumentTypes.Where(CustomQuery);
                }

                // Any and First each send their own query, so the code match is evaluated twice
                // when a row exists.
                if (DocumentTypes.Any())
                {
                    lblDesignation.Text = DocumentTypes.First().Designation;
                    return true;
                }
                else
                {
                    // False tells the caller that the code is non-empty but matches no row, or no
                    // row that passes CustomQuery. The label stays empty.
                    return false;
                }
            }
            else
            {
                return true;
            }
        }


        // ----------------------------------------------------------------------------
        // Method:      FillListWithAvailableDocumentTypes
        // Description: Fills a dropdown list with the available document types to be used in a given zone
        // Args:        ref DropDownList
        // PreCond.:    -
        // PostCond.:   Dropdown list filled
        // ----------------------------------------------------------------------------
        public void FillListWithAvailableDocumentTypes(ref DropDownList dropDownList, int? defaultID, bool addEmpty,
            eEntityType[] entityTypes, eTransactionType[] transactionTypes, string[] SAFTCodes = null,
            eDocumentTypeApplicationType[] applicationTypes = null, string[] currentAccountTransactionTypes = null,
            string[] stockTransactionTypes = null, string[] reportOperationTypes = null, List<int> IDsToIgnore = null,
            bool? DocumentSerialSignDocuments = null)
        {

            // The blank item carries the value "0", which is what the page reads back when nothing
            // is chosen.
            if (addEmpty)
            {
                dropDownList.Items.Add(new ListItem("", "0"));
            }

            // The starting set holds the active types, plus the row whose ID is defaultID even
            // when that row is inactive, so a record pointing at a deactivated type can still show
            // its current value. Every later filter except IDsToIgnore and the serial filter
            // repeats this defaultID exemption. When defaultID is null, the exemption clause is
            // false for every row.
            var DocumentTypes = CompanyDatabase.DocumentTypes.Where(dt => (defaultID != null && dt.ID == defaultID) || dt.IsActive).OrderBy(dt => dt.Designation);
            // Tipos de entidade
            if (entityTypes != null)
            {
                // Each filter argument is optional, and null skips it. An empty array is
                // different: Contains is false for every row, so only the defaultID row survives.
                DocumentTypes = DocumentTypes.Where(dt => (defaultID != null && dt.ID == defaultID) || entityTypes.Contains((eEntityType)dt.EntityType)).OrderBy(dt => dt.Designation);
            }
            // Tipos de transação
            if (transactionTypes != null)
            {
                // Casting the stored byte to eTransactionType lets the enum array be used inside
                // the query. Entity and application types use the same pattern.
                DocumentTypes = DocumentTypes.Where(dt => (defaultID != null && dt.ID == defaultID) || transactionTypes.Contains((eTransactionType)dt.TransactionType)).OrderBy(dt => dt.Designation);
            }
            if (SAFTCodes != null)
            {
                // OrderBy is reapplied after each Where so the final sequence is sorted by
                // Designation whichever filters ran. Only the last ordering takes effect.
                DocumentTypes = DocumentTypes.Where(dt => (defaultID != null && dt.ID == defaultID) || SAFTCodes.Contains(dt.SAFTCode)).OrderBy(dt => dt.Designation);
            }
            if (applicationTypes != null)
            {
                DocumentTypes = DocumentTypes.Where(dt => (defaultID != null && dt.ID == defaultID) || applicationTypes.Contains((eDocumentTypeApplicationType)dt.ApplicationType)).OrderBy(dt => dt.Designation);
            }
            if (currentAccountTransactionTypes != null)
            {
                DocumentTypes = DocumentTypes.Where(dt => (defaultID != null && dt.ID == defaultID) || currentAccountTransactionTypes.Contains(dt.CurrentAccountTransactionType)).OrderBy(dt => dt.Designation);
            }
            if (stockTransactionTypes != null)
            {
                DocumentTypes = DocumentTypes.Where(dt => (defaultID != null && dt.ID == defaultID) || stockTransactionTypes.Contains(dt.StockTransactionType)).OrderBy(dt => dt.Designation);
            }
            if (reportOperationTypes != null)
            {
                DocumentTypes = DocumentTypes.Where(dt => (defaultID != null && dt.ID == defaultID) || reportOperationTypes.Contains(dt.ReportOperationType)).OrderBy(dt => dt.Designation);
            }
            if (IDsToIgnore != null)
            {
                // IDsToIgnore has no defaultID exemption. A default type listed here is left out
                // of the items, yet its ID is still passed to SetSafeDropdownValue below.
                DocumentTypes = DocumentTypes.Where(dt => !IDsToIgnore.Contains(dt.ID)).OrderBy(dt => dt.Designation);
            }

            //This logic is used to know if the documents types are associated with a serie flagged as electronic SignDocuments,
            //and, in that case, only show those document types, or, in the case of non electronic documents, only show those not associated with the referenced series.
            if (DocumentSerialSignDocuments != null)
            {
                // Both tables are only referenced here. The join below becomes a single SQL query
                // when ToList runs.
                var documentSerials = CompanyDatabase.DocumentSerials;
                var documentTypeSerials = CompanyDatabase.DocumentTypeSerials;

                var data = from ds in documentSerials
                           join dts in documentTypeSerials on ds.ID equals dts.DocumentSerialID
                           select new { ds, dts };

                // Collects the IDs of types linked to at least one serial whose SignDocumentsType
                // is not None and that is either active or belongs to the defaultID type. ToList
                // brings the IDs into memory so both branches below can use them in Contains.
                // Example: type 5, linked only to an inactive signing serial, is counted only when
                // defaultID is 5.
                List<int> eletronicDocumentTypeIDs = data.Where(d => d.ds.SignDocumentsType != (int)ExtensionsExtensionMethods.AsByte(eSignDocumentsType.None)
                                                                     && (d.ds.IsActive || d.dts.DocumentTypeID == defaultID))
                                                          .Select(d => d.dts.DocumentTypeID).Distinct().ToList();

                // True keeps only types that have a signing serial; false keeps only types that
                // have none. This filter has no defaultID exemption, so the default row is shown
                // only when it falls on the requested side.
                if (DocumentSerialSignDocuments.Value)
                {
                    DocumentTypes = DocumentTypes.Where(dt => eletronicDocumentTypeIDs.Contains(dt.ID)).OrderBy(dt => dt.Designation);
                }
                else
                {
                    DocumentTypes = DocumentTypes.Where(dt => !eletronicDocumentTypeIDs.Contains(dt.ID)).OrderBy(dt => dt.Designation);
                }
            }

            // Enumerating the composed query runs it once. Each item shows "Code - Designation"
            // with the ID as its value; for example, code FT and designation Invoice on ID 12 give
            // the text "FT - Invoice" and the value "12".
            foreach (var DocumentType in DocumentTypes)
            {
                dropDownList.Items.Add(new ListItem(string.Format("{0} - {1}", DocumentType.Code, DocumentType.Designation), DocumentType.ID.ToString()));
            }

            // Define o valor por defeito (em todos os casos posso defini-lo, sendo que se for 0 fica em branco)
            if (defaultID != null)
            {
                // The selection is made only after all items exist, so the default can match one
                // of the items added above.
                Global.SetSafeDropdownValue(ref dropDownList, defaultID);
            }

            return;
        }

        // ----------------------------------------------------------------------------
        // Method:      GetActiveSerials
        // Description: Returns list of active document type serials that are eletronic documents, or not, depending on the argument
        // Args:        applicationInfo, DocumentTypeID, electronicDocumentsType
        // PreCond.:    applicationInfo not null
        // PostCond.:   List of document serials returned
        // ----------------------------------------------------------------------------
        public List<DocumentSerial> GetActiveSerials(cApplicationInfo applicationInfo, int DocumentTypeID, DateTime? Date, eEntityElectronicDocumentsType? electronicDocumentsType)
        {
            // The first pass uses the caller's electronic type as given.
            var serials = InternalGetActiveSerials(applicationInfo, DocumentTypeID, Date, electronicDocumentsType);

            // Caso tenha electronicDocumentsType definido, mas não retorna nenhuma série não eletrónica, 
            // e assim aceitava-se séries eletrónicas para documentos regulares
            if (electronicDocumentsType != null && electronicDocumentsType != eEntityElectronicDocumentsType.None
                && !serials.Any() && CompanyDatabase.GeneralConfigurations.Single().AllowRegularDocumentsForEntitiesWithElectronicAgreement)
            {
                // Because && short-circuits, the configuration row is read only after the other
                // three conditions hold, and Single there throws unless GeneralConfigurations has
                // exactly one row. The fallback result is returned even when it is empty too.
                serials = InternalGetActiveSerials(applicationInfo, DocumentTypeID, Date, eEntityElectronicDocumentsType.None);
            }

            return serials;
        }

        /// <summary>
        /// The active, unblocked serials of a document type valid on the date (today when none):
        /// for an electronic type, those signing its kind of document (EDI, or PDF for the
        /// others) when the licence and provider allow it; otherwise those that sign nothing.
        /// </summary>
        private List<DocumentSerial> InternalGetActiveSerials(cApplicationInfo applicationInfo, int DocumentTypeID, DateTime? Date, eEntityElectronicDocumentsType? electronicDocumentsType)
        {
            // Only the calendar day is compared, so a serial whose DateEnd is today qualifies for
            // the whole day. A null Date means today.
            DateTime date = (Date ?? DateTime.Today).Date;
            // A null DateBegin or DateEnd leaves that side of the validity range open, and both
            // bounds are inclusive. Example: a serial whose DateBegin and DateEnd are the same day
            // qualifies on that day only.
            var serials = from dts in CompanyDatabase.DocumentTypeSerials
                          join ds in CompanyDatabase.DocumentSerials on dts.DocumentSerialID equals ds.ID
                          where dts.DocumentTypeID == DocumentTypeID && ds.IsActive && !ds.IsBlocked &&
                                (ds.DateBegin == null || ds.DateBegin <= date) && (ds.DateEnd == null || ds.DateEnd >= date)
                          select ds;

            // Null and None are handled alike: both take the else branch, which keeps only serials
            // that sign nothing.
            if (electronicDocumentsType != null && electronicDocumentsType != eEntityElectronicDocumentsType.None)
            {
                // When electronic issuing is not available here, no serial is returned at all, and
                // GetActiveSerials may then fall back to regular serials.
                if (!Web.EDI.Communication.IsAvailable(applicationInfo, CompanyDatabase, electronicDocumentsType))
                    return new List<DocumentSerial>();
                byte signType = electronicDocumentsType == eEntityElectronicDocumentsType.EDI ? (byte)eSignDocumentsType.EDI : (byte)eSignDocumentsType.PDF;
                // A serial marked Both serves EDI and PDF requests alike.
                serials = serials.Where(ds => ds.SignDocumentsType == signType || ds.SignDocumentsType == (byte)eSignDocumentsType.Both);
            }
            else
            {
                serials = serials.Where(ds => ds.SignDocumentsType == (byte)eSignDocumentsType.None);
            }
            // This designation order decides which serial FillWithActiveSerials selects when
            // several are valid on its date.
            return serials.OrderBy(ds => ds.Designation).ToList();
        }

        // ----------------------------------------------------------------------------
        // Method:      GetUniqueDocumentSerial
        // Description: Returns a unique document serial, or a feedback of why this wasn't possible
        // Args:        applicationInfo, DocumentTypeID, Date, electronicDocumentsType, userAccountID
        // PreCond.:    applicationInfo not null
        // PostCond.:   eUniqueDocumentSerialResult returned
        // ----------------------------------------------------------------------------
        public eUniqueDocumentSerialResult GetUniqueDocumentSerial(cApplicationInfo applicationInfo, int DocumentTypeID, DateTime Date, eEntityElectronicDocumentsType? electronicDocumentsType, int userAccountID, out DocumentSerial DocumentSerial)
        {
            // AllOk is the default result. It is replaced only when zero serials, or several,
            // qualify.
            eUniqueDocumentSerialResult uniqueDocumentSerialResult = eUniqueDocumentSerialResult.AllOk;
            // The out value stays null unless exactly one serial qualifies.
            DocumentSerial = null;

            // The setting is optional. When it is absent, the caller's electronic type is used
            // unchanged.
            if (Global.GetConfigAppSettings("UserAccountLoginForElectronicDocuments") != null)
            {
                // Single throws when no user account has this ID, so the caller must pass an
                // existing user.
                UserAccount UserAccount = CompanyDatabase.UserAccounts.Where(ua => ua.ID == userAccountID).Single();
                // The setting is a comma-separated list of logins, compared case-insensitively by
                // upper-casing both sides. Entries are not trimmed, so they must be written
                // without spaces around the commas to match.
                if (Global.GetConfigAppSettings("UserAccountLoginForElectronicDocuments").ToUpper().Split(',').Contains(UserAccount.UserLogin.ToUpper()))
                {
                    // Especifico novamente que é o portal

                    ElectronicDocumentsConfiguration edc = CompanyDatabase.ElectronicDocumentsConfigurations.SingleOrDefault();

                    // The caller's electronic type is replaced only when the configured provider
                    // is the Saphety portal. A missing configuration row leaves the caller's value as it is.
                    if (edc != null && edc.Provider == (byte)eElectronicDocumentsProvider.Saphety)
                    {
                        electronicDocumentsType = eEntityElectronicDocumentsType.EmailPDFsWithoutAttachment;
                    }
                }
            }


            // A new BFDocumentType over the same context behaves exactly like calling
            // GetActiveSerials on this instance. The electronic type, possibly overridden above,
            // decides the list, including any fallback to regular serials.
            List<DocumentSerial> DocumentSerials = new BFDocumentType(CompanyDatabase).GetActiveSerials(applicationInfo, DocumentTypeID, Date, electronicDocumentsType);

            if (!DocumentSerials.Any())
            {
                uniqueDocumentSerialResult = eUniqueDocumentSerialResult.NoDocumentSerialActive;
            }
            else if (DocumentSerials.Count() > 1)
            {
                // When several serials are valid, none is picked: DocumentSerial stays null and
                // the caller must choose.
                uniqueDocumentSerialResult = eUniqueDocumentSerialResult.MultipleDocumentSerialsActive;
            }
            else
            {
                DocumentSerial = DocumentSerials.Single();
            }

            return uniqueDocumentSerialResult;
        }


        // ----------------------------------------------------------------------------
        // Method:      FillWithActiveSerials
        // Description: Fills DropDownList with active serials for a document type and date
        // Args:        applicationInfo, ref DropDownList, DocumentTypeID, Date, electronicDocumentsType
        // PreCond.:    applicationInfo not null
        // PostCond.:   DropDownList filled
        // ----------------------------------------------------------------------------
        public void FillWithActiveSerials(cApplicationInfo applicationInfo, ref DropDownList ddlDocumentSerials, int DocumenTypeID, DateTime Date, eEntityElectronicDocumentsType? electronicDocumentsType = null)
        {
            // The items come from the serials valid today, because a null date is passed.
            List<DocumentSerial> DocumentSerials = GetActiveSerials(applicationInfo, DocumenTypeID, null, electronicDocumentsType);

            // The selected serial is the first, by designation, of those valid on Date. It can be
            // selected below only if it is also among the items valid today.
            DocumentSerial ActiveSerial = GetActiveSerials(applicationInfo, DocumenTypeID, Date, electronicDocumentsType).FirstOrDefault();

            // Preenche o ddl com as séries existentes
            foreach (var DocumentSerial in DocumentSerials)
            {
                // The drop-down is not cleared, so items are appended to whatever it already
                // holds.
                ddlDocumentSerials.Items.Add(new ListItem(DocumentSerial.Designation, DocumentSerial.ID.ToString()));
            }

            // Seleciona a série ativa
            if (ActiveSerial != null)
            {
                Global.SetSafeDropdownValue(ref ddlDocumentSerials, ActiveSerial.ID);
            }
        }


        // ----------------------------------------------------------------------------
        // Method:      ValidateHashOnDocumentType
        // Description: Valida o hash de um document type
        // Args:        DocumentTypeID
        // PreCond.:    -
        // PostCond.:   Retorna TRUE se validado e FALSE se não
        // ----------------------------------------------------------------------------
        public bool ValidateHashOnDocumentType(int DocumentTypeID)
        {
            // Loads the type through the stored procedure. An unknown ID gives null, and the
            // method then returns false.
            DocumentType DocumentType = GetDocumentTypeInfo(DocumentTypeID);

            if (DocumentType != null && ValidateHashOnDocumentType(DocumentType))
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        // ----------------------------------------------------------------------------
        // Method:      ValidateHashOnDocumentType
        // Description: Valida o hash de um document type
        // Args:        DocumentType
        // PreCond.:    -
        // PostCond.:   Retorna TRUE se validado e FALSE se não
        // ----------------------------------------------------------------------------
        public bool ValidateHashOnDocumentType(DocumentType DocumentType)
        {
            // Any SAFTCode other than the empty string, null included, is accepted without
            // computing a hash. Only types with an empty SAFTCode are checked.
            if (DocumentType.SAFTCode != "")
                return true;

            // The enum casts turn the stored bytes back into the parameter types that the
            // hash-building overload expects.
            return ValidateHashOnDocumentType(DocumentType.Designation, (eEntityType)DocumentType.EntityType, DocumentType.CurrentAccountTransactionType, DocumentType.StockTransactionType, (eTransactionType)DocumentType.TransactionType, DocumentType.PricesIncludeTax, (eDocumentTypeApplicationType)DocumentType.ApplicationType, DocumentType.UseTemporaryNumbering, DocumentType.Hash);
        }


        // ----------------------------------------------------------------------------
        // Method:      ValidateHashOnDocumentType
        // Description: Valida o hash de um document type segundo parâmetros passados
        // Args:        Vários
        // PreCond.:    -
        // PostCond.:   Retorna TRUE se validado e FALSE se não
        // ----------------------------------------------------------------------------
        public bool ValidateHashOnDocumentType(string Designation, eEntityType EntityType, string CurrentAccountTransactionType, string StockTransactionType, eTransactionType TransactionType, bool PricesIncludeTax, eDocumentTypeApplicationType ApplicationType, bool UseTemporaryNumbering, string Hash)
        {
            // The hashed text joins the fields with ';', adds a trailing ';', writes enums as
            // their numeric byte value and booleans as 1 or 0. TransactionType comes before
            // StockTransactionType here, unlike the parameter list, and this order must hold for
            // stored hashes to match. Example: Sale, entity 1, account D, transaction 2, stock -,
            // prices with tax, application 0, no temporary numbering gives "Sale;1;D;2;-;1;0;0;".
            string CalculatedHash = CertificationTools.GenerateHash(
                                                            Designation + ";" +
                                                            (byte)EntityType + ";" +
                                                            CurrentAccountTransactionType + ";" +
                                                            (byte)TransactionType + ";" +
                                                            StockTransactionType + ";" +
                                                            (PricesIncludeTax ? "1" : "0") + ";" +
                                                            (byte)ApplicationType + ";" +
                                                            (UseTemporaryNumbering ? "1" : "0") + ";");

            // The comparison is ordinal string equality, so the stored hash must match the
            // generated one exactly, including case.
            if (Hash == CalculatedHash)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        // ----------------------------------------------------------------------------
        // Method:      GenerateXMLForDocumentType
        // Description: Generate XML file with document type info and hash
        // Args:        DocumentTypeID
        // PreCond.:    Document type hash valid
        // PostCond.:   XML generated or empty string if document type not found
        // ----------------------------------------------------------------------------
        public string GenerateXMLForDocumentType(int DocumentTypeID)
        {
            // An unknown ID yields an empty string instead of XML.
            DocumentType DocumentType = GetDocumentTypeInfo(DocumentTypeID);

            if (DocumentType != null)
            {
                return GenerateXMLForDocumentType(DocumentType);
            }
            else
            {
                return "";
            }
        }


        // ----------------------------------------------------------------------------
        // Method:      GenerateXMLForDocumentType
        // Description: Generate XML file with document type info and hash
        // Args:        DocumentType
        // PreCond.:    Document type hash valid
        // PostCond.:   XML generated
        // ----------------------------------------------------------------------------
        public string GenerateXMLForDocumentType(DocumentType DocumentType)
        {
            // Passes the stored fields and the stored Hash unchanged; the hash is neither
            // recomputed nor checked here.
            return GenerateXMLForDocumentType(
                        DocumentType.Designation,
                        (eEntityType)DocumentType.EntityType,
                        DocumentType.CurrentAccountTransactionType,
                        DocumentType.StockTransactionType,
                        (eTransactionType)DocumentType.TransactionType,
                        DocumentType.PricesIncludeTax,
                        (eDocumentTypeApplicationType)DocumentType.ApplicationType,
                        DocumentType.UseTemporaryNumbering,
                        DocumentType.Hash);
        }


        // ----------------------------------------------------------------------------
        // Method:      GenerateXMLForDocumentType
        // Description: Generate XML file with document type info and hash
        // Args:        Varios
        // PreCond.:    Document type hash valid
        // PostCond.:   XML generated
        // ----------------------------------------------------------------------------
        public string GenerateXMLForDocumentType(string Designation,
             eEntityType EntityType,
             string CurrentAccountTransactionType,
             string StockTransactionType,
             eTransactionType TransactionType,
             bool PricesIncludeTax,
             eDocumentTypeApplicationType ApplicationType,
             bool UseTemporaryNumbering,
             string Hash)
        {
            StringBuilder XMLText = new StringBuilder();

            // The declaration names utf-8, but the text is returned as a .NET string, so whoever
            // writes it out decides the actual byte encoding.
            XMLText.Append(@"<?xml version='1.0' encoding='utf-8'?>" + Environment.NewLine);
            XMLText.Append(@"<x:Winmax4DocumentTypeSignature xmlns:x='urn:Winmax4DocumentTypeSignature'>" + Environment.NewLine);
            XMLText.AppendFormat(@"    <Designation>{0}</Designation>" + Environment.NewLine, Designation);
            // AppendFormat writes enums by member name, not by the numeric value used in the hash.
            // A reader must map the names back, as ConvertXMLToApplicationType does for
            // ApplicationType.
            XMLText.AppendFormat(@"    <TransactionType>{0}</TransactionType>" + Environment.NewLine, TransactionType);
            XMLText.AppendFormat(@"    <EntityType>{0}</EntityType>" + Environment.NewLine, EntityType);
            // The stored account and stock codes are written as words. An unrecognised code
            // produces an empty element.
            XMLText.AppendFormat(@"    <CurrentAccountTransactionType>{0}</CurrentAccountTransactionType>" + Environment.NewLine, ConvertCurrentAccountTransactionTypeToXML(CurrentAccountTransactionType));
            XMLText.AppendFormat(@"    <StockTransactionType>{0}</StockTransactionType>" + Environment.NewLine, ConvertStockTransactionTypeToXML(StockTransactionType));
            // Booleans are written as 1 or 0, the same form they take in the hashed text.
            XMLText.AppendFormat(@"    <PricesIncludeTax>{0}</PricesIncludeTax>" + Environment.NewLine, (PricesIncludeTax ? "1" : "0"));
            XMLText.AppendFormat(@"    <ApplicationType>{0}</ApplicationType>" + Environment.NewLine, ApplicationType);
            XMLText.AppendFormat(@"    <UseTemporaryNumbering>{0}</UseTemporaryNumbering>" + Environment.NewLine, (UseTemporaryNumbering ? "1" : "0"));
            // This is the stored hash copied as is, so the XML carries whatever value the type
            // holds, valid or not.
            XMLText.AppendFormat(@"    <Hash>{0}</Hash>" + Environment.NewLine, Hash);
            XMLText.Append(@"</x:Winmax4DocumentTypeSignature>" + Environment.NewLine);

            return XMLText.ToString();
        }


        // ----------------------------------------------------------------------------
        // Method:      ConvertCurrentAccountTransactionTypeToXML
        // Description: Get text from code
        // Args:        -
        // PreCond.:    -
        // PostCond.:   -
        // ----------------------------------------------------------------------------
        public static string ConvertCurrentAccountTransactionTypeToXML(string CurrentAccountTransactionType)
        {
            // Maps the stored account code to its XML word.
            // ConvertXMLToCurrentAccountTransactionType reverses these four cases, for example "C"
            // to "Credit" and back.
            switch (CurrentAccountTransactionType)
            {
                case "D":
                    return "Debit";
                case "C":
                    return "Credit";
                case "B":
                    return "Both";
                case "N":
                    return "None";
                default:
                    // Null or any other code gives an empty string, and the inverse maps the empty
                    // string back to an empty string.
                    return "";
            }
        }


        // ----------------------------------------------------------------------------
        // Method:      ConvertXMLToCurrentAccountTransactionType
        // Description: Get code from text
        // Args:        -
        // PreCond.:    -
        // PostCond.:   -
        // ----------------------------------------------------------------------------
        public static string ConvertXMLToCurrentAccountTransactionType(string XMLCurrentAccountTransactionType)
        {
            switch (XMLCurrentAccountTransactionType)
            {
                case "Debit":
                    return "D";
                case "Credit":
                    return "C";
                case "Both":
                    return "B";
                case "None":
                    return "N";
                default:
                    // Unknown words, and words in another case such as "debit", give an empty
                    // code.
                    return "";
            }
        }


        // ----------------------------------------------------------------------------
        // Method:      ConvertStockTransactionTypeToXML
        // Description: Get text from code
        // Args:        -
        // PreCond.:    -
        // PostCond.:   -
        // ----------------------------------------------------------------------------
        public static string ConvertStockTransactionTypeToXML(string StockTransactionType)
        {
            // The code "=" means no stock movement and maps to "None", the same word the account
            // mapping uses for N.
            switch (StockTransactionType)
            {
                case "+":
                    return "Add";
                case "-":
                    return "Subtract";
                case "=":
                    return "None";
                default:
                    return "";
            }
        }


        // ----------------------------------------------------------------------------
        // Method:      ConvertXMLToStockTransactionType
        // Description: Get code from text
        // Args:        -
        // PreCond.:    -
        // PostCond.:   -
        // ----------------------------------------------------------------------------
        public static string ConvertXMLToStockTransactionType(string XMLStockTransactionType)
        {
            switch (XMLStockTransactionType)
            {
                case "Add":
                    return "+";
                case "Subtract":
                    return "-";
                case "None":
                    return "=";
                default:
                    // Any other word, null included, returns an empty string instead of throwing.
                    return "";
            }
        }


        // ----------------------------------------------------------------------------
        // Method:      ConvertXMLToApplicationType
        // Description: Converter de XML para o enum eDocumentTypeApplicationType
        // Args:        XMLApplicationType
        // PreCond.:    -
        // PostCond.:   -
        // ----------------------------------------------------------------------------
        public static eDocumentTypeApplicationType ConvertXMLToApplicationType(string XMLApplicationType)
        {
            // Matching is exact and case-sensitive. Member names other than these three fall to
            // the default.
            switch (XMLApplicationType)
            {
                case "Standard":
                    return eDocumentTypeApplicationType.Standard;
                case "InternalConsumption":
                    return eDocumentTypeApplicationType.InternalConsumption;
                case "Waste":
                    return eDocumentTypeApplicationType.Waste;
                default:
                    // Unknown or missing names map to Standard, so the result is always a defined
                    // member, even for a misspelt value.
                    return eDocumentTypeApplicationType.Standard;
            }
        }


        // ----------------------------------------------------------------------------
        // Method:      IsInUse
        // Description: Verifies if document type is in use (condition: no document was
        //              issued or service zone linked with this document type)
        // Args:        documentTypeID
        // PreCond.:    Document type found
        // PostCond.:   Returns TRUE if in use, FALSE if not.
        // ----------------------------------------------------------------------------
        public bool IsInUse(int documentTypeID, bool countryUsesCertification, bool isLicensedTransactionDocumentIssuePOS,
            bool isLicensedFoodAndBeverage, bool isLicensedEntitiesSuppliers, bool isLicensedTransactionCustomerOrders,
            bool isLicensedTransactionSupplierOrders, bool isLicensedArticlesComposition, bool isLicensedStockControlExistencesAndInventory)
        {
            // Service zones are checked first. The document header query runs only when no zone
            // references the type.
            bool isInUse = (UsedInServiceZones(documentTypeID, countryUsesCertification, isLicensedTransactionDocumentIssuePOS,
                isLicensedFoodAndBeverage, isLicensedEntitiesSuppliers, isLicensedTransactionCustomerOrders,
                isLicensedTransactionSupplierOrders, isLicensedArticlesComposition, isLicensedStockControlExistencesAndInventory) != null);

            if (!isInUse)
            {
                // Any issued document of this type counts, whatever that document's state.
                isInUse = CompanyDatabase.DocumentHeaders.Where(dh => dh.DocumentTypeID == documentTypeID).Any();
            }

            return isInUse;
        }

        public ServiceZone UsedInServiceZones(int documentTypeID, bool countryUsesCertification, bool isLicensedTransactionDocumentIssuePOS,
            bool isLicensedFoodAndBeverage, bool isLicensedEntitiesSuppliers, bool isLicensedTransactionCustomerOrders,
            bool isLicensedTransactionSupplierOrders, bool isLicensedArticlesComposition, bool isLicensedStockControlExistencesAndInventory)
        {
            ServiceZone serviceZone = null;
            // The retail sale and receipt slots are checked regardless of licences or
            // certification.
            serviceZone = CompanyDatabase.ServiceZones.Where(sz => sz.RetailSaleDocumentTypeID == documentTypeID || sz.RetailReceiptDocumentTypeID == documentTypeID).FirstOrDefault();
            if (serviceZone != null)
            {
                return serviceZone;
            }

            // Each enabled block queries the zones again for its own slots. Slots of a disabled
            // feature are ignored even when they hold this ID, and the first matching zone is
            // returned in this order.
            if (countryUsesCertification)
            {
                serviceZone = CompanyDatabase.ServiceZones.Where(sz => sz.CashAccountingSchemeDefaultReceiptDocumentTypeID == documentTypeID).FirstOrDefault();
                if (serviceZone != null)
                {
                    return serviceZone;
                }
            }

            if (isLicensedTransactionDocumentIssuePOS)
            {
                serviceZone = CompanyDatabase.ServiceZones.Where(sz => sz.POSSaleDocumentTypeID == documentTypeID || sz.POSReceiptDocumentTypeID == documentTypeID).FirstOrDefault();
                if (serviceZone != null)
                {
                    return serviceZone;
                }

                // Food and beverage slots are checked only when the POS licence is also present.
                if (isLicensedFoodAndBeverage)
                {
                    serviceZone = CompanyDatabase.ServiceZones.Where(sz => sz.BillDocumentTypeID == documentTypeID || sz.InternalConsumptionDocumentTypeID == documentTypeID || sz.StockBreakDocumentTypeID == documentTypeID || sz.CanceledDocumentTypeID == documentTypeID).FirstOrDefault();
                    if (serviceZone != null)
                    {
                        return serviceZone;
                    }
                }
            }

            if (isLicensedEntitiesSuppliers)
            {
                serviceZone = CompanyDatabase.ServiceZones.Where(
                    sz => sz.SupplierPurchaseDocumentTypeID == documentTypeID ||
                    sz.SupplierReceiptDocumentTypeID == documentTypeID ||
                    sz.SupplierPaymentOrderDocumentTypeID == documentTypeID).FirstOrDefault();
                if (serviceZone != null)
                {
                    return serviceZone;
                }
            }

            if (isLicensedTransactionCustomerOrders)
            {
                serviceZone = CompanyDatabase.ServiceZones.Where(sz => sz.RetailOrderDocumentTypeID == documentTypeID).FirstOrDefault();
                if (serviceZone != null)
                {
                    return serviceZone;
                }
            }

            if (isLicensedTransactionSupplierOrders)
            {
                serviceZone = CompanyDatabase.ServiceZones.Where(sz => sz.SupplierOrderDocumentTypeID == documentTypeID).FirstOrDefault();
                if (serviceZone != null)
                {
                    return serviceZone;
                }
            }

            // Fabrication slots need both the composition licence and the stock control licence.
            if (isLicensedArticlesComposition && isLicensedStockControlExistencesAndInventory)
            {
                serviceZone = CompanyDatabase.ServiceZones.Where(sz => sz.FabricationDocumentTypeID == documentTypeID).FirstOrDefault();
                if (serviceZone != null)
                {
                    return serviceZone;
                }
            }

            // Budgeting is checked last, with no licence condition.
            serviceZone = CompanyDatabase.ServiceZones.Where(sz => sz.BudgetingDocumentTypeID == documentTypeID).FirstOrDefault();
            if (serviceZone != null)
            {
                return serviceZone;
            }

            // Null means no zone references the type through any slot enabled by the flags.
            return null;
        }

        public List<int> GetReceiptDocumentTypeIDs()
        {
            // Union over all zones gathers the receipt slots, and an ID used by several zones
            // appears once. The cash accounting slot is nullable, so rows where it is null are
            // dropped before the cast to int.
            var receiptDocumentTypeIDs = CompanyDatabase.ServiceZones.Select(sz => sz.RetailReceiptDocumentTypeID)
                .Union(CompanyDatabase.ServiceZones.Select(sz => sz.POSReceiptDocumentTypeID))
                .Union(CompanyDatabase.ServiceZones.Select(sz => sz.SupplierReceiptDocumentTypeID))
                .Union(CompanyDatabase.ServiceZones.Where(sz => sz.CashAccountingSchemeDefaultReceiptDocumentTypeID != null).Select(sz => (int)sz.CashAccountingSchemeDefaultReceiptDocumentTypeID))
                .Distinct().ToList();

            return receiptDocumentTypeIDs;
        }

        public List<int> GetPaymentOrderDocumentTypeIDs()
        {
            // Only zones that have a payment order type contribute, and Distinct keeps each ID
            // once.
            var paymentOrderDocumentTypeIDs = CompanyDatabase.ServiceZones.Where(sz => sz.SupplierPaymentOrderDocumentTypeID != null).Select(sz => (int)sz.SupplierPaymentOrderDocumentTypeID).Distinct().ToList();
            return paymentOrderDocumentTypeIDs;
        }

        public List<int> GetListDocumentTypeIDsAccess(int? userGroupID, eAccessType accessType, bool? canRead, bool? canEdit, bool? canInsert, bool? canDelete)
        {
            // These two access types get an empty list without any query.
            if (accessType == eAccessType.Support || accessType == eAccessType.Supervisor)
            {
                return new List<int>();
            }

            // A null right flag leaves that right unfiltered, while true or false requires an
            // exact match. Example: canRead true with the other flags null returns every document
            // type the group can read, whatever its other rights.
            var documentTypeIDs = CompanyDatabase.UserGroupAccesses.Where(uga =>
                uga.OptionType == (int)eUserGroupAccessOptionType.DocumentType && uga.UserGroupID == userGroupID
                && (canRead == null || uga.CanRead == canRead)
                && (canEdit == null || uga.CanEdit == canEdit)
                && (canInsert == null || uga.CanInsert == canInsert)
                && (canDelete == null || uga.CanDelete == canDelete)).Select(uga => (int)uga.DocumentTypeID).ToList();

            return documentTypeIDs;
        }

        public int? GetDocumentTypeIDForEletronicDocuments(bool isPOS, int terminalConfigurationID,
            eEntityType entityType)
        {
            BFTerminalConfiguration bfTerminalConfiguration = new BFTerminalConfiguration(CompanyDatabase);
            BFServiceZone bfServiceZone = new BFServiceZone(CompanyDatabase);

            // The terminal configuration result is used without a null check, so
            // terminalConfigurationID must refer to an existing configuration. Its service zone
            // then supplies the electronic types below.
            int serviceZoneID = bfTerminalConfiguration.GetTerminalConfigurationInfo(terminalConfigurationID).ServiceZoneID;
            ServiceZone serviceZone = bfServiceZone.GetServiceZoneInfo(serviceZoneID);

            if (isPOS)
            {
                // POS issuing always uses the zone's POS electronic type, whatever the entity
                // type.
                return serviceZone.POSElectronicDocumentTypeID;
            }
            else if (entityType == eEntityType.Supplier && CompanyDatabase.GeneralConfigurations.Single().AllowRegularDocumentsForEntitiesWithElectronicAgreement)
            {
                // For suppliers, when regular documents are allowed for entities with an
                // electronic agreement, no electronic type is proposed.
                // GeneralConfigurations.Single there needs exactly one row.
                return null;
            }
            else
            {
                // Every remaining case uses the zone's retail electronic type.
                return serviceZone.RetailElectronicDocumentTypeID;
            }
        }
    }
}
