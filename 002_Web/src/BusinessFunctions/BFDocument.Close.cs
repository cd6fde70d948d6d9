/*
 * Manages a document's life in the shared CompanyDatabase context: building and storing an empty
 * open document, checking whether one may be issued, choosing document and price types, seeding
 * default document types, and closing, reopening and removing documents.
 * CreateNewEmptyDocumentHeader and CloseDocument both take numbers from GetNextDocumentNumber.
 * Creation may give a temporary number, and closing replaces it with a final one. CloseDocument
 * runs CanCreateDocument first and chains each signature on the document GetPreviousClosedDocument
 * finds, so documents of one type and serial must be closed in order. Reopening and removing both
 * undo the current account entry that closing added. The methods that write submit their own
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorneTia;
using Web.MTransactions;

namespace Web.BusinessFunctions
{
    /// <summary>
    /// Life of a document: creating it, choosing its type, closing (numbering, signature,
    /// current account), reopening and removing it.
    /// </summary>
    public partial class BFDocument
    {
        /// <summary>
        /// Carries the input and the output of CloseDocument. The caller fills in the context, the
        /// document ID and the date, and CloseDocument sets Closed and ErrorMessage. Closed is
        /// reset to false at the start of every call, but ErrorMessage is not, so a reused instance
        /// can still hold an earlier message.
        /// </summary>
        public class cCloseDocumentProperties
        {
            public cApplicationInfo ApplicationInfo;
            public WebUIBaseDefinitions.cCurrentSession.cPath Path;
            public ValleBex.Company Company;
            public ResourceTools.cResource Resource;
            /// <summary>
            /// Replaces the serial number stored on the header only when it is non-empty. An empty
            /// value keeps the one written at creation.
            /// </summary>
            public string ApplicationSerialNumber;
            /// <summary>
            /// Selects the country rules that CloseDocument passes on to the validation, numbering,
            /// signature and tax authority steps.
            /// </summary>
            public CertificationTools.eCertificationCountry CompanyCertificationCountry;
            /// <summary>
            /// Its ID is recorded on the current account entry. When it is null, the document's own
            /// user is recorded instead.
            /// </summary>
            public UserAccount UserAccount;
            public TerminalConfiguration TerminalConfiguration;
            /// <summary>
            /// The header to close, looked up by ID. When no header has this ID, the call ends with
            /// a not-found message.
            /// </summary>
            public int DocumentHeaderID;
            /// <summary>
            /// Always becomes ClosedDate and ChangeDate. It becomes DocumentDate and DocumentYear
            /// only when CanUpdateDocumentDate is true. Otherwise the validation uses the
            /// document's existing date.
            /// </summary>
            public DateTime Date;
            public bool CanUpdateDocumentDate;
            /// <summary>
            /// When false, no current account entry is made, even for debit or credit documents
            /// with an entity.
            /// </summary>
            public bool CanUpdateEntityBalance;
            public bool IsFromWebServices;
            public string IssueReasonCode;
            public string IssueReasonDescription;
            public byte? CVReceiverTypeCode;
            /// <summary>
            /// Called with (maximum tries, current try) while the tax authority is asked for the
            /// identification of a transport document.
            /// </summary>
            public Action<int, int> TaxAuthorityCommunicationCallback;

            /// <summary>
            /// True after a successful close and also when the document was already closed. False
            /// whenever the call returns early with an error.
            /// </summary>
            public bool Closed = false;
            /// <summary>
            /// Holds either the resource text for a refusal or the tax authority's error after a
            /// failed immediate communication. In the second case it is set while Closed is still
            /// true.
            /// </summary>
            public string ErrorMessage = "";
        }

        /// <summary>
        /// The result of RemoveDocument. TACommunicationResult is filled only when a deleted closed
        /// document is communicated to the tax authority again.
        /// </summary>
        public class cRemoveDocumentInfo
        {
            /// <summary>
            /// Starts as Exception, so a path that returns without setting Result reads as a
            /// failure to Success().
            /// </summary>
            public eDocumentRemoveResult Result = eDocumentRemoveResult.Exception;
            public BFImportExport.cTACommunicationResult TACommunicationResult = null;
            /// <summary>
            /// Both ways of succeeding count: the document kept but marked deleted (Success) and
            /// the document removed from the database (SuccessFromDatabase).
            /// </summary>
            public bool Success()
            {
                return Result == eDocumentRemoveResult.Success || Result == eDocumentRemoveResult.SuccessFromDatabase;
            }
        }

        /// <summary>
        /// What a new document is made of; the unset fields come from the base document, the
        /// entity and the terminal.
        /// </summary>
        public class NewEmptyDocument
        {
            /// <summary>
            /// Only its registration serial number is used; it goes to the header, or "" when it is
            /// missing.
            /// </summary>
            public cApplicationInfo ApplicationInfo;
            /// <summary>
            /// Decides the numbering rules passed to GetNextDocumentNumber when the header is
            /// created.
            /// </summary>
            public CertificationTools.eCertificationCountry CertificationCountry;
            /// <summary>
            /// Supplies the working time zone hours, the fallback country and the application
            /// version. It may be null; each of its values then falls back to 0 or "".
            /// </summary>
            public ValleBex.Company Company;
            public ResourceTools.cResource Resource;
            /// <summary>
            /// Required. Its ID and service zone are read without a null check, and that zone gives
            /// the last fallback warehouse and payment condition.
            /// </summary>
            public TerminalConfiguration TerminalConfiguration;
            public int UserAccountID;
            /// <summary>
            /// Optional. It fills the type, entity, warehouses, currency, country and internal type
            /// wherever the parameters leave them null.
            /// </summary>
            public DocumentHeader BaseDocumentHeader;
            public bool IsPOS;
            /// <summary>
            /// Takes precedence over the base document's type. When both are null, nothing is
            /// created.
            /// </summary>
            public int? NewDocumentTypeID;
            /// <summary>
            /// When set, or taken from the base document, the entity is loaded by ID and Entity is
            /// ignored.
            /// </summary>
            public int? EntityID;
            /// <summary>
            /// Used only when no entity ID is known. It is looked up first, and otherwise its
            /// fields are copied onto the header.
            /// </summary>
            public EntityForNewDocument Entity;
            public int? SourceWarehouseID;
            public int? TargetWarehouseID;
            /// <summary>
            /// Copied to the header unchanged, with no check against the tables.
            /// </summary>
            public int? TableNumber;
            public int? TableSplitNumber;
            /// <summary>
            /// Falls back to the base document's internal type, and then to 0.
            /// </summary>
            public byte? InternalType;

            /// <summary>
            /// The service zone of the table; the terminal's own zone when not given.
            /// </summary>
            public int? ServiceZoneID;

            /// <summary>
            /// Set by GetDocumentFromTableNumberOrCreateNew: true when the document was created,
            /// false when the table's open document was found.
            /// </summary>
            public bool CreatedNew;
        }

        /// <summary>
        /// An entity given by its data (web services, POS) instead of an ID: found by code or tax
        /// payer ID, or used as the document's entity data as given.
        /// </summary>
        public class EntityForNewDocument
        {
            /// <summary>
            /// Searched first, among active entities only.
            /// </summary>
            public int? Code;
            public string Name;
            /// <summary>
            /// Searched when the code is missing or matches no active entity; an empty value skips
            /// this search.
            /// </summary>
            public string TaxPayerID;
            public string Address;
            public string ZipCode;
            public string Location;
            /// <summary>
            /// Resolved to a country ID only when no entity was found. An unknown code falls
            /// through to the base document's country and then the company's.
            /// </summary>
            public string CountryCode;
            public string AreaCode;
        }

        #region Creating

        /// <summary>
        /// Creates and stores an open document with no details: the type's rules (entity type,
        /// stock and current account signs, prices with taxes), the entity's data, currency,
        /// warehouses, the active serial and its number.
        /// </summary>
        public DocumentHeader CreateNewEmptyDocumentHeader(NewEmptyDocument Parameters)
        {
            // The base document is optional. Every fallback chain below checks it before the
            // entity, the document type and the terminal.
            DocumentHeader baseDocument = Parameters.BaseDocumentHeader;
            // The explicit type wins. For example, NewDocumentTypeID null with a base document of
            // type 7 gives 7. With neither, the method returns null and stores nothing.
            int? documentTypeID = Parameters.NewDocumentTypeID ?? baseDocument?.DocumentTypeID;
            if (documentTypeID == null)
                return null;
            // An unknown type ID gives null, and the method returns before anything is written.
            DocumentType documentType = GetDocumentTypeFromID(documentTypeID.Value);
            if (documentType == null)
                return null;

            TerminalConfiguration terminalConfiguration = Parameters.TerminalConfiguration;
            // Single throws when no service zone, or more than one, matches the terminal's zone.
            // The zone found gives the last-resort warehouse and payment condition.
            ServiceZone serviceZone = CompanyDatabase.ServiceZones.Single(sz => sz.ID == terminalConfiguration.ServiceZoneID);
            // The working date-time, not the server clock, decides the document date, the year,
            // the serial chosen and the numbering year.
            DateTime now = Global.GetCurrentWorkingDateTime(generalConfiguration, terminalConfiguration, Parameters.Company);

            Entity entity = null;
            int? entityID = Parameters.EntityID ?? baseDocument?.EntityID;
            // Entity data counts only when no ID is known. Both lookups skip inactive entities,
            // and when neither matches, entity stays null and the given data is copied as it is.
            if (entityID == null && Parameters.Entity != null)
            {
                EntityForNewDocument e = Parameters.Entity;
                if (e.Code.HasValue)
                    entity = CompanyDatabase.Entities.FirstOrDefault(en => en.Code == e.Code.Value && en.IsActive);
                // The tax payer ID is tried only when the code lookup found nothing, so a code
                // match wins even if the tax payer IDs differ.
                if (entity == null && !string.IsNullOrEmpty(e.TaxPayerID))
                    entity = CompanyDatabase.Entities.FirstOrDefault(en => en.TaxPayerID == e.TaxPayerID && en.IsActive);
            }
            else if (entityID.HasValue)
                entity = CompanyDatabase.Entities.SingleOrDefault(en => en.ID == entityID.Value);

            // Without a serial active on the working date, the method returns null before any
            // insert, so no number is used up.
            DocumentSerial documentSerial = GetActiveDocumentSerialForDocumentType(documentType.ID, now);
            if (documentSerial == null)
                return null;

            // Each link is used only when all earlier ones are null. For example, with no
            // parameter, no base document and no entity warehouse but a type warehouse of 3, the
            // result is 3. The service zone's warehouse ends the chain.
            int sourceWarehouseID = Parameters.SourceWarehouseID ?? baseDocument?.SourceWarehouseID ?? entity?.SourceWarehouseID ?? documentType.SourceWarehouseID ?? serviceZone.WarehouseID;
            // The target warehouse has no service zone fallback, so it stays null when every
            // source leaves it unset.
            int? targetWarehouseID = Parameters.TargetWarehouseID ?? baseDocument?.TargetWarehouseID ?? entity?.TargetWarehouseID ?? documentType.TargetWarehouseID;
            // The parameters carry no currency. It comes from the base document, then the entity,
            // then the local currency.
            int currencyID = baseDocument?.DocumentCurrencyID ?? entity?.CurrencyID ?? generalConfiguration.LocalCurrencyID;
            // The currency's sale price becomes LocalCurrencyPrice below. A null currency gives a
            // price of 1.
            Currency currency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(currencyID);
            // The given country code is resolved only when no entity was found. For a found
            // entity, the entity's own country is used and this stays null.
            Country country = entity != null ? null : (Parameters.Entity != null && !string.IsNullOrEmpty(Parameters.Entity.CountryCode) ? CompanyDatabase.Countries.FirstOrDefault(c => c.Code == Parameters.Entity.CountryCode) : null);

            // Text fields get "" instead of null. PricesIncludeTax follows the entity when its
            // setting is non-zero (1 gives true, any other non-zero value gives false) and
            // otherwise the type's. For example, an entity value of 2 gives false even when the
            // type includes taxes. Entity text falls back from the found entity to the given data
            // to "". The retention percentage is taken only from entities allowed to have one.
            // SystemDate is the server clock shifted by the company's hours, while the other dates
            // use the working date-time.
            DocumentHeader documentHeader = new DocumentHeader()
            {
                DocumentTypeID = documentType.ID,
                DocumentSerialID = documentSerial.ID,
                DocumentYear = now.Year,
                DocumentDate = now,
                ValueDate = now,
                ChangeDate = now,
                SystemDate = DateTime.Now.AddHours(Parameters.Company?.WorkingDateTimeZoneAddHour ?? 0),
                UserAccountID = Parameters.UserAccountID,
                TerminalConfigurationID = terminalConfiguration.ID,
                CurrentAccountTransactionType = documentType.CurrentAccountTransactionType,
                StockTransactionType = documentType.StockTransactionType,
                TransactionType = documentType.TransactionType,
                EntityType = documentType.EntityType,
                PricesIncludeTax = entity != null && entity.PricesWithTaxesFeesIncluded != 0 ? entity.PricesWithTaxesFeesIncluded == 1 : documentType.PricesIncludeTax,
                PriceType = documentType.PriceType,
                DocumentTypeSAFTCode = documentType.SAFTCode ?? "",
                DocumentCurrencyID = currencyID,
                LocalCurrencyID = generalConfiguration.LocalCurrencyID,
                TriangulationCurrencyID = generalConfiguration.LocalCurrencyID,
                LocalCurrencyPrice = currency?.SalePrice ?? 1,
                TriangulationCurrencyPrice = 1,
                SourceWarehouseID = sourceWarehouseID,
                TargetWarehouseID = targetWarehouseID,
                EntityID = entity?.ID,
                EntityName = entity?.Name ?? Parameters.Entity?.Name ?? "",
                EntityTaxPayerID = entity?.TaxPayerID ?? Parameters.Entity?.TaxPayerID ?? "",
                EntityAddress = entity?.Address ?? Parameters.Entity?.Address ?? "",
                EntityZipCode = entity?.ZipCode ?? Parameters.Entity?.ZipCode ?? "",
                EntityLocation = entity?.Location ?? Parameters.Entity?.Location ?? "",
                EntityCountryID = entity?.CountryID ?? country?.ID ?? baseDocument?.EntityCountryID ?? Parameters.Company?.CountryID ?? 0,
                EntityAreaID = entity?.AreaID,
                EntityPhone = entity?.Phone ?? "",
                EntityMobilePhone = entity?.MobilePhone ?? "",
                EntityFax = entity?.Fax ?? "",
                EntityEmail = entity?.Email ?? "",
                EntityWebPage = entity?.WebPage ?? "",
                PaymentConditionID = entity?.PaymentConditionID ?? serviceZone.PaymentConditionID,
                SalesPersonID = entity?.SalesPersonID,
                ShippingTypeID = entity?.ShippingTypeID,
                DocumentDiscountPercentage = 0,
                RetemptionAtSourcePercentage = entity != null && entity.CanAffectRetemptionAtSource ? entity.RetemptionAtSourcePercentage : 0,
                UseCashAccountingScheme = documentType.UseCashAccountingScheme,
                IsPOS = Parameters.IsPOS,
                TableNumber = Parameters.TableNumber,
                TableSplitNumber = Parameters.TableSplitNumber,
                InternalType = Parameters.InternalType ?? baseDocument?.InternalType ?? 0,
                AuthorizationStatus = documentType.DefaultAuthorizationStatus,
                Remarks = "",
                DocumentNumber = "",
                DocumentNumberPartSerial = "",
                ApplicationSerialNumber = Parameters.ApplicationInfo?.Registration?.SerialNumber ?? "",
                ApplicationVersion = Parameters.Company?.ApplicationVersion ?? ""
            };

            // Receive the number part and the serial part that GetNextDocumentNumber puts into the
            // formatted number.
            long number;
            string serial;
            int year;
            // Types with temporary numbering get a temporary number now, which CloseDocument
            // replaces. Other types receive their final number at creation. The numbering year is
            // the working date's year.
            documentHeader.DocumentNumber = GetNextDocumentNumber(documentSerial, documentType, Parameters.CertificationCountry, now.Year, GetWarehouse(sourceWarehouseID), terminalConfiguration,
                                                                  documentType.UseTemporaryNumbering ? eDocumentNumberingProcessingType.Temporary : eDocumentNumberingProcessingType.Final,
                                                                  eDocumentSerialFormatType.Database, out number, out serial, out year);
            documentHeader.DocumentNumberPartNumber = number;
            documentHeader.DocumentNumberPartSerial = serial;

            // Inserted and submitted at once, so the returned header already has its database ID
            // for the details the caller adds.
            CompanyDatabase.DocumentHeaders.InsertOnSubmit(documentHeader);
            CompanyDatabase.SubmitChanges();
            return documentHeader;
        }

        /// <summary>
        /// The active, unblocked serial of a document type on a date (the only one, or the first
        /// by ID).
        /// </summary>
        private DocumentSerial GetActiveDocumentSerialForDocumentType(int DocumentTypeID, DateTime Date)
        {
            // Only the date part is compared, so the time of day does not matter. Both bounds are
            // inclusive and a null bound is open. For example, a serial whose DateEnd is today is
            // still chosen late in the day.
            DateTime date = Date.Date;
            // Ordered by ID, so when several serials are active the lowest ID is always picked.
            return (from ds in CompanyDatabase.DocumentSerials
                    join dts in CompanyDatabase.DocumentTypeSerials on ds.ID equals dts.DocumentSerialID
                    where dts.DocumentTypeID == DocumentTypeID && ds.IsActive && !ds.IsBlocked && (ds.DateBegin == null || ds.DateBegin <= date) && (ds.DateEnd == null || ds.DateEnd >= date)
                    orderby ds.ID
                    select ds).FirstOrDefault();
        }

        /// <summary>
        /// Whether a document can be created now with its type: an active serial, an unblocked
        /// entity, no inventory of the warehouse after the date, and for signed documents a
        /// signed previous document that is not dated after it.
        /// </summary>
        public eCantCreateDocumentReason CanCreateDocument(cApplicationInfo ApplicationInfo, CertificationTools.eCertificationCountry certificationCountry, int WorkingDateTimeZoneAddHour, DocumentHeader DocumentHeader, DateTime WorkingDateTime, out string ErrorDetails)
        {
            // Always assigned. It holds the entity's block reason or the previous document's date,
            // and "" otherwise.
            ErrorDetails = "";
            // The header's type must exist: the result is used without a null check.
            DocumentType documentType = GetDocumentTypeFromID(DocumentHeader.DocumentTypeID);

            // Same filter as GetActiveDocumentSerialForDocumentType, but the date bounds are
            // applied in memory after loading, against the working date only.
            var serials = (from ds in CompanyDatabase.DocumentSerials
                           join dts in CompanyDatabase.DocumentTypeSerials on ds.ID equals dts.DocumentSerialID
                           where dts.DocumentTypeID == documentType.ID && ds.IsActive && !ds.IsBlocked
                           select ds).ToList().Where(ds => (ds.DateBegin == null || ds.DateBegin <= WorkingDateTime.Date) && (ds.DateEnd == null || ds.DateEnd >= WorkingDateTime.Date)).ToList();
            // Checked first, so a document with no usable serial is refused before any entity or
            // inventory check.
            if (!serials.Any())
                return eCantCreateDocumentReason.NoDocumentSerialActive;

            // The blocked-entity check needs an entity ID. Documents carrying only entity data
            // skip it.
            if (DocumentHeader.EntityID.HasValue)
            {
                int entityID = DocumentHeader.EntityID.Value;
                Entity entity = CompanyDatabase.Entities.SingleOrDefault(e => e.ID == entityID);
                // For example, a blocked customer with a type whose current account code is "D" is
                // refused, and the block reason is returned in ErrorDetails. The same customer
                // with a "C" type passes.
                if (entity != null && entity.IsBlocked && !AllowedDocumentTypeForBlockedEntity((eEntityType)documentType.EntityType, documentType.CurrentAccountTransactionType))
                {
                    ErrorDetails = entity.BlockReason;
                    return eCantCreateDocumentReason.EntityIsBlockedForSelectedDocumentType;
                }
            }

            // Types whose stock code is "=" skip this check. Others are refused when the source
            // warehouse has an inventory dated strictly after the working date-time.
            if (DocumentHeader.StockTransactionType != "=" && CompanyDatabase.InventoryHeaders.Any(ih => ih.WarehouseID == DocumentHeader.SourceWarehouseID && ih.InventoryDate > WorkingDateTime))
                return eCantCreateDocumentReason.InventoryForTheSameWarehouseAfter;

            // The SAF-T and chaining checks run only for documents that will be signed on that
            // date.
            if (ShouldGenerateHash(certificationCountry, documentType.ID, WorkingDateTime))
            {
                // An empty SAF-T code skips this check. A set code must be one the country accepts
                // on that date.
                if (!string.IsNullOrEmpty(documentType.SAFTCode) && !CertificationTools.IsSAFTDocumentAvailable(certificationCountry, WorkingDateTime, documentType.SAFTCode))
                    return eCantCreateDocumentReason.InvalidSAFTCode;
                // Looks for the previous closed document in the same type and serial, using the
                // working year, and leaves this header out so it is not compared with itself.
                DocumentHeader previous = GetPreviousClosedDocument(DocumentHeader.DocumentTypeID, DocumentHeader.DocumentSerialID, WorkingDateTime.Year, DocumentHeader.ID);
                if (previous != null)
                {
                    // A signature chains on the previous one, so the chain cannot continue after
                    // an unsigned predecessor.
                    if (string.IsNullOrEmpty(previous.Hash))
                        return eCantCreateDocumentReason.PreviousDocumentWithoutHash;
                    // A signed document may not be dated before its predecessor. The predecessor's
                    // date is returned as text in ErrorDetails.
                    if (previous.DocumentDate > WorkingDateTime)
                    {
                        ErrorDetails = previous.DocumentDate.ToString();
                        return eCantCreateDocumentReason.PreviousDocumentWithFutureDate;
                    }
                }
            }
            return eCantCreateDocumentReason.AllOK;
        }

        /// <summary>
        /// Translates the result of an EDI call into a reason. Every result not listed, including
        /// any added later, maps to inconsistent content.
        /// </summary>
        public eCantCreateDocumentReason GetCantCreateDocumentReason(EDI.Communication.eTransactionResult TransactionResult)
        {
            switch (TransactionResult)
            {
                case EDI.Communication.eTransactionResult.Success: return eCantCreateDocumentReason.AllOK;
                case EDI.Communication.eTransactionResult.NotEnoughBalance: return eCantCreateDocumentReason.NotEnoughCreditsforElectronicDocuments;
                case EDI.Communication.eTransactionResult.InvalidEntityType: return eCantCreateDocumentReason.ElectronicDocumentsArentAvailableForSelectedEntityType;
                case EDI.Communication.eTransactionResult.CredentialsExpired: return eCantCreateDocumentReason.ElectronicDocumentsCredentialsExpired;
                default: return eCantCreateDocumentReason.ElectronicDocumentsInconsistentContent;
            }
        }

        /// <summary>
        /// The resource key is built from the enum member's name, so renaming a member changes the
        /// key. For example, NoDocumentSerialActive gives
        /// "DocumentIssueErrorNoDocumentSerialActive".
        /// </summary>
        public string GetCantCreateDocumentReasonResourceID(eCantCreateDocumentReason Reason)
        {
            return "DocumentIssueError" + Reason.ToString();
        }

        /// <summary>
        /// A blocked entity can still get documents that don't add to its debt: credit and
        /// non-current-account documents for customers, debit ones for suppliers.
        /// </summary>
        public bool AllowedDocumentTypeForBlockedEntity(eEntityType EntityType, string CurrentAccountTransactionType)
        {
            // Suppliers are refused only "C" types and all other entity types only "D" types. For
            // example, a supplier with a "D" type is allowed, and so is a customer with an "N"
            // type.
            if (EntityType == eEntityType.Supplier)
                return CurrentAccountTransactionType != "C";
            return CurrentAccountTransactionType != "D";
        }

        #endregion

        #region Document types

        /// <summary>
        /// Maps an issue type to the service zone's configured type. The POS flag matters only for
        /// customer standard documents. A null zone or an unmapped issue type gives null.
        /// </summary>
        private int? GetServiceZoneDocumentTypeID(ServiceZone ServiceZone, eDocumentIssueType IssueType, bool IsPOS)
        {
            if (ServiceZone == null)
                return null;
            switch (IssueType)
            {
                case eDocumentIssueType.CustomerStandard: return IsPOS ? ServiceZone.POSSaleDocumentTypeID : ServiceZone.RetailSaleDocumentTypeID;
                case eDocumentIssueType.CustomerOrder: return ServiceZone.RetailOrderDocumentTypeID;
                case eDocumentIssueType.SupplierStandard: return ServiceZone.SupplierPurchaseDocumentTypeID;
                case eDocumentIssueType.SupplierOrder: return ServiceZone.SupplierOrderDocumentTypeID;
                case eDocumentIssueType.Fabrication: return ServiceZone.FabricationDocumentTypeID;
                case eDocumentIssueType.Budgeting: return ServiceZone.BudgetingDocumentTypeID;
                default: return null;
            }
        }

        /// <summary>
        /// Keeps the caller's POS choice, whereas GetDefaultDocumentType always asks for the
        /// non-POS type.
        /// </summary>
        public int? GetDocumentTypeForIssueType(ServiceZone ServiceZone, eDocumentIssueType IssueType, bool IsPOS)
        {
            return GetServiceZoneDocumentTypeID(ServiceZone, IssueType, IsPOS);
        }

        public int? GetDefaultDocumentType(eDocumentIssueType IssueType, ServiceZone ServiceZone)
        {
            // Always asks for the non-POS type, so for CustomerStandard this returns the retail
            // sale type.
            return GetServiceZoneDocumentTypeID(ServiceZone, IssueType, false);
        }

        /// <summary>
        /// The type a document should take when its entity changes: entities that receive
        /// electronic documents get the service zone's electronic document type, the others go
        /// back to the ordinary type; any other type stays.
        /// </summary>
        public int GetDocumentType(cApplicationInfo ApplicationInfo, int PreviousDocumentTypeID, DocumentHeader DocumentHeader, ServiceZone ServiceZone, eEntityElectronicDocumentsType? ElectronicDocumentsType)
        {
            // Without a service zone, there is nothing to switch to, so the current type is kept.
            if (ServiceZone == null)
                return PreviousDocumentTypeID;
            // A null setting counts as not electronic, the same as None.
            bool electronic = ElectronicDocumentsType.HasValue && ElectronicDocumentsType.Value != eEntityElectronicDocumentsType.None;
            int? standard = DocumentHeader.IsPOS ? ServiceZone.POSSaleDocumentTypeID : ServiceZone.RetailSaleDocumentTypeID;
            int? electronicType = DocumentHeader.IsPOS ? ServiceZone.POSElectronicDocumentTypeID : ServiceZone.RetailElectronicDocumentTypeID;
            // The type switches only between the zone's own pair. For example, with standard 5 and
            // electronic 9, an electronic entity on type 5 gets 9, but on type 12 it keeps 12.
            if (electronic && electronicType.HasValue && PreviousDocumentTypeID == standard)
                return electronicType.Value;
            // The reverse switch, which needs the zone's standard type to be set. A null
            // electronic type never equals the previous ID.
            if (!electronic && standard.HasValue && PreviousDocumentTypeID == electronicType)
                return standard.Value;
            return PreviousDocumentTypeID;
        }

        /// <summary>
        /// Active document types of an issue type (the transaction and entity types that the
        /// issue type's list shows) that the user's group is not denied to create.
        /// </summary>
        public List<DocumentType> GetAvailableDocumentTypesForIssueType(CertificationTools.eCertificationCountry certificationCountry, eDocumentIssueType IssueType, int? UserGroupID, eAccessType AccessType)
        {
            // Supplier issue types filter on supplier types and every other issue type on customer
            // types. Fabrication and budgeting match on transaction type alone.
            byte entityType = (byte)(IssueType == eDocumentIssueType.SupplierStandard || IssueType == eDocumentIssueType.SupplierOrder ? eEntityType.Supplier : eEntityType.Customer);
            // Standard issue types take document transactions, and customer standard also takes
            // adjustments. Order issue types take order transactions. Inactive types are always
            // left out.
            var types = CompanyDatabase.DocumentTypes.Where(dt => dt.IsActive &&
                (IssueType == eDocumentIssueType.Fabrication && dt.TransactionType == (byte)eTransactionType.Fabrication ||
                 IssueType == eDocumentIssueType.Budgeting && dt.TransactionType == (byte)eTransactionType.Budgeting ||
                 dt.EntityType == entityType &&
                 ((IssueType == eDocumentIssueType.SupplierStandard || IssueType == eDocumentIssueType.CustomerStandard) && dt.TransactionType == (byte)eTransactionType.DocumentTransaction ||
                  (IssueType == eDocumentIssueType.SupplierOrder || IssueType == eDocumentIssueType.CustomerOrder) && dt.TransactionType == (byte)eTransactionType.OrderTransaction ||
                  IssueType == eDocumentIssueType.CustomerStandard && dt.TransactionType == (byte)eTransactionType.AdjustmentTransaction)));
            // IDs the user's group may not use for this access type. They are removed after
            // loading, because the list exists in memory only.
            List<int> denied = new BFDocumentType(CompanyDatabase).GetListDocumentTypeIDsAccess(UserGroupID, AccessType, null, null, false, null);
            // Sorted by code in the query, then filtered in memory, which keeps that order.
            return types.OrderBy(dt => dt.Code).ToList().Where(dt => !denied.Contains(dt.ID)).ToList();
        }

        /// <summary>
        /// The price type of a new document: the table's, the entity's, the document type's, the
        /// terminal's or the configuration's, the first that is set.
        /// </summary>
        public ePriceType GetPriceType(eEntityType EntityType, ePriceType DocumentTypePriceType, ePriceType? EntityPriceType, ePriceType TerminalPriceType, eDefaultPriceType DefaultPriceType, ePriceType? UserPriceType, ePriceType? TablePriceType)
        {
            // Suppliers ignore the table, user, entity and terminal settings. They get the type's
            // own price type, or gross cost when it is Default.
            if (EntityType == eEntityType.Supplier)
                return DocumentTypePriceType != ePriceType.Default ? DocumentTypePriceType : ePriceType.GrossCost;
            // For customers, the first setting that is not Default wins, in the order table, user,
            // entity, document type, terminal, configuration. For example, a table set to Default
            // with a user price type set gives the user's.
            if (TablePriceType.HasValue && TablePriceType.Value != ePriceType.Default) return TablePriceType.Value;
            if (UserPriceType.HasValue && UserPriceType.Value != ePriceType.Default) return UserPriceType.Value;
            if (EntityPriceType.HasValue && EntityPriceType.Value != ePriceType.Default) return EntityPriceType.Value;
            if (DocumentTypePriceType != ePriceType.Default) return DocumentTypePriceType;
            if (TerminalPriceType != ePriceType.Default) return TerminalPriceType;
            // The configuration value's name with "Sales" in front must name an ePriceType member,
            // or Enum.Parse throws.
            if (DefaultPriceType != eDefaultPriceType.UseLast) return (ePriceType)Enum.Parse(typeof(ePriceType), "Sales" + DefaultPriceType);
            // A configuration of UseLast falls back to the first sales price.
            return ePriceType.SalesPrice1;
        }

        /// <summary>
        /// Builds the resource key for a price type. The three cost types use keys ending in
        /// "Price"; every other type uses its enum name after "PriceType".
        /// </summary>
        public string GetPriceTypeResourceID(ePriceType PriceType)
        {
            switch (PriceType)
            {
                case ePriceType.AverageCost: return "PriceTypeAverageCostPrice";
                case ePriceType.NetCost: return "PriceTypeNetCostPrice";
                case ePriceType.GrossCost: return "PriceTypeGrossCostPrice";
                default: return "PriceType" + PriceType.ToString();
            }
        }

        /// <summary>
        /// What a default document type is made of. Its code, designation and report come from the
        /// resources DefaultDocumentType{Number}...; the fields left unset are those of a new type
        /// in the document type screen.
        /// </summary>
        private class cDefaultDocumentType
        {
            /// <summary>
            /// Picks the resource keys: "DefaultDocumentType" followed by this number.
            /// </summary>
            public int Number;
            public eEntityType EntityType = eEntityType.Customer;
            public eTransactionType TransactionType = eTransactionType.Standard;
            /// <summary>
            /// With the default "N", closing never makes a current account entry, because
            /// CloseDocument only posts "D" and "C" types.
            /// </summary>
            public string CurrentAccountTransactionType = "N";
            /// <summary>
            /// "=" makes the type move no stock: it leaves the average-price and totals flags false
            /// and skips the later-inventory check.
            /// </summary>
            public string StockTransactionType = "=";
            /// <summary>
            /// "=" keeps the type out of salesperson sales even when it is a customer standard
            /// type.
            /// </summary>
            public string ReportOperationType = "=";
            /// <summary>
            /// The first of these the country's SAF-T knows is taken; none leaves the type without.
            /// </summary>
            public string[] SAFTCodes = new string[0];
            public bool PricesIncludeTax = false;
            public eDocumentTypeApplicationType ApplicationType = eDocumentTypeApplicationType.Standard;
            public bool IsPOS = false;
            /// <summary>
            /// Copied to the new type. Only the Cape Verde POS sale sets 3.
            /// </summary>
            public byte PrinterCopies = 1;
            /// <summary>
            /// Choose the "AO" resource variants in Angola. Elsewhere these flags have no effect.
            /// </summary>
            public bool HasAngolaDesignation = false;
            public bool HasAngolaCode = false;
            /// <summary>
            /// The report when the resources hold none for the type.
            /// </summary>
            public string ReportName = null;
            /// <summary>
            /// Only the Cape Verde POS sale sets it. The later Cape Verde pass fills it for the
            /// other types.
            /// </summary>
            public eDocumentTypeCVCode? CVCode = null;
        }

        /// <summary>
        /// Inserts the company's default document types, each only when no type has its code, so
        /// running it again adds nothing. Angola takes the designations and codes it has of its
        /// own; the POS sale of Cape Verde (29) exists there only. In Cape Verde every type without
        /// a CV code gets the one its SAF-T code stands for.
        /// </summary>
        public void CheckDocumentTypeDefaults(CertificationTools.eCertificationCountry certificationCountry)
        {
            // The resources of the culture the caller runs under (the company's, in the defaults).
            ResourceTools.cResource resource = new ResourceTools.cResource(System.Threading.Thread.CurrentThread.CurrentUICulture.Name);
            // Used for both the code and the designation keys, together with the per-type Angola
            // flags.
            bool angola = certificationCountry == CertificationTools.eCertificationCountry.Angola;

            // All of them share the one default serial, so no two take the same SAF-T code (the main
            // page warns of serials that repeat).
            List<cDefaultDocumentType> defaults = new List<cDefaultDocumentType>
            {
                new cDefaultDocumentType { Number = 1, CurrentAccountTransactionType = "B", StockTransactionType = "-", ReportOperationType = "+", SAFTCodes = new[] { "FS", "VD" }, PricesIncludeTax = true, IsPOS = true, HasAngolaDesignation = true },
                new cDefaultDocumentType { Number = 2, CurrentAccountTransactionType = "B", StockTransactionType = "-", ReportOperationType = "+", SAFTCodes = new[] { "VD", "FT" }, PricesIncludeTax = true, HasAngolaDesignation = true, HasAngolaCode = true },
                new cDefaultDocumentType { Number = 3, CurrentAccountTransactionType = "D", StockTransactionType = "-", ReportOperationType = "+" },
                new cDefaultDocumentType { Number = 4, CurrentAccountTransactionType = "C", StockTransactionType = "+", ReportOperationType = "-", SAFTCodes = new[] { "NC" } },
                new cDefaultDocumentType { Number = 5, CurrentAccountTransactionType = "B", StockTransactionType = "-", ReportOperationType = "+", SAFTCodes = new[] { "FR" }, PricesIncludeTax = true, IsPOS = true },
                new cDefaultDocumentType { Number = 6, CurrentAccountTransactionType = "C", SAFTCodes = new[] { "RG" } },
                new cDefaultDocumentType { Number = 7, EntityType = eEntityType.Supplier, CurrentAccountTransactionType = "C", StockTransactionType = "+", ReportOperationType = "+", HasAngolaDesignation = true },
                new cDefaultDocumentType { Number = 8, EntityType = eEntityType.Supplier, CurrentAccountTransactionType = "D", StockTransactionType = "-", ReportOperationType = "-" },
                new cDefaultDocumentType { Number = 9, TransactionType = eTransactionType.Order, StockTransactionType = "+", ReportOperationType = "+", SAFTCodes = new[] { "NE" } },
                new cDefaultDocumentType { Number = 10, EntityType = eEntityType.Supplier, TransactionType = eTransactionType.Order, StockTransactionType = "+", ReportOperationType = "+" },
                new cDefaultDocumentType { Number = 11, TransactionType = eTransactionType.StockTransfer, StockTransactionType = "-" },
                new cDefaultDocumentType { Number = 12, TransactionType = eTransactionType.StockTransfer, StockTransactionType = "+" },
                new cDefaultDocumentType { Number = 13, EntityType = eEntityType.Other, TransactionType = eTransactionType.Fabrication, StockTransactionType = "+" },
                new cDefaultDocumentType { Number = 14, EntityType = eEntityType.Other, TransactionType = eTransactionType.Fabrication, StockTransactionType = "-" },
                new cDefaultDocumentType { Number = 15, StockTransactionType = "-", ApplicationType = eDocumentTypeApplicationType.InternalConsumption },
                new cDefaultDocumentType { Number = 16, EntityType = eEntityType.Supplier, CurrentAccountTransactionType = "D" },
                new cDefaultDocumentType { Number = 17, CurrentAccountTransactionType = "D", ReportOperationType = "+", SAFTCodes = new[] { "ND" } },
                new cDefaultDocumentType { Number = 18, CurrentAccountTransactionType = "C", IsPOS = true, HasAngolaCode = true, ReportName = "A4GenericReceiptForBlankPaper.rpx" },
                new cDefaultDocumentType { Number = 19, StockTransactionType = "-", ApplicationType = eDocumentTypeApplicationType.Waste, ReportName = "A4GenericDocumentForBlankPaper.rpx" },
                new cDefaultDocumentType { Number = 20, SAFTCodes = new[] { "PF", "PP" }, HasAngolaDesignation = true, HasAngolaCode = true, ReportName = "A4GenericDocumentForBlankPaper.rpx" },
                new cDefaultDocumentType { Number = 21, StockTransactionType = "-", SAFTCodes = new[] { "GT" }, ReportName = "A4TransportDocumentForBlankPaper.rpx" },
                new cDefaultDocumentType { Number = 22, CurrentAccountTransactionType = "C", SAFTCodes = new[] { "RC" }, ReportName = "A4CashAccountingSchemeReceiptForBlankPaper.rpx" },
                new cDefaultDocumentType { Number = 23, StockTransactionType = "-", SAFTCodes = new[] { "GR" } },
                new cDefaultDocumentType { Number = 24, SAFTCodes = new[] { CertificationTools.GetBillSAFTDocumentCode(certificationCountry) }, PricesIncludeTax = true, IsPOS = true },
                new cDefaultDocumentType { Number = 25, PricesIncludeTax = true, IsPOS = true, ReportName = "POSGenericDocument40columns.w4r" },
                new cDefaultDocumentType { Number = 26, EntityType = eEntityType.Supplier, CurrentAccountTransactionType = "D", ReportName = "A4GenericPaymentOrder.rpx" },
                new cDefaultDocumentType { Number = 27, EntityType = eEntityType.Other, TransactionType = eTransactionType.Budgeting, SAFTCodes = new[] { "OR" }, ReportName = "A4GenericDocumentForBlankPaperBudgeting.rpx" },
                new cDefaultDocumentType { Number = 28, StockTransactionType = "+", SAFTCodes = new[] { "GD" } }
            };
            // Number 29 is added only in Cape Verde. Its SAF-T code FS appears in list position 1
            // too, but entries take the first code the country knows, and its code comes from its
            // own resource key.
            if (certificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
                defaults.Add(new cDefaultDocumentType { Number = 29, CurrentAccountTransactionType = "B", StockTransactionType = "-", ReportOperationType = "+", SAFTCodes = new[] { "FS" }, PricesIncludeTax = true, IsPOS = true, PrinterCopies = 3, ReportName = "POSGenericDocument40columns.w4r", CVCode = eDocumentTypeCVCode.SalesReceipt });

            foreach (cDefaultDocumentType defaultType in defaults)
            {
                // For example, Number 4 reads "DefaultDocumentType4DocumentTypeCode". In Angola
                // with HasAngolaCode, the key ends in "AO".
                string key = "DefaultDocumentType" + defaultType.Number;
                string code = resource.GetString(key + "DocumentTypeCode" + (angola && defaultType.HasAngolaCode ? "AO" : ""));
                // An existing type with the same code is skipped, and existing types are never
                // updated.
                if (CompanyDatabase.DocumentTypes.Any(dt => dt.Code == code))
                    continue;

                // For example, {"FS", "VD"} in a country that does not know FS gives "VD". Null
                // entries, such as a bill code the country lacks, are skipped. With no match the
                // code is "".
                string SAFTCode = defaultType.SAFTCodes.FirstOrDefault(c => c != null && CertificationTools.GetSAFTDocumentFromCode(certificationCountry, c) != null) ?? "";
                // Orders and budgets never move stock, even with "+" or "-". For example, type 9
                // (an order with "+") gives false.
                bool movesStock = defaultType.StockTransactionType != "=" && defaultType.TransactionType != eTransactionType.Order && defaultType.TransactionType != eTransactionType.Budgeting;
                // Only customer standard types may affect salesperson sales and use PMS.
                bool customerStandard = defaultType.EntityType == eEntityType.Customer && defaultType.TransactionType == eTransactionType.Standard;
                // Budgeting types price at net cost and all other types at Default. The cash
                // accounting scheme is set only for RC in countries with SAF-T. Values are not
                // printed for GT. The EDI code is derived from the chosen SAF-T code, and "" is
                // passed when there is none. Temporary numbering is switched on for every default
                // type.
                DocumentType documentType = new DocumentType
                {
                    Code = code,
                    Designation = resource.GetString(key + "Designation" + (angola && defaultType.HasAngolaDesignation ? "AO" : "")),
                    EntityType = (byte)defaultType.EntityType,
                    TransactionType = (byte)defaultType.TransactionType,
                    CurrentAccountTransactionType = defaultType.CurrentAccountTransactionType,
                    StockTransactionType = defaultType.StockTransactionType,
                    ReportOperationType = defaultType.ReportOperationType,
                    // Documents that leave an amount to settle: the customer's debit, the supplier's credit.
                    HasDueDate = (defaultType.EntityType == eEntityType.Customer && defaultType.CurrentAccountTransactionType == "D") || (defaultType.EntityType == eEntityType.Supplier && defaultType.CurrentAccountTransactionType == "C"),
                    AffectsArticleAveragePrices = movesStock,
                    AffectsArticleTransactionTotals = movesStock,
                    GeneratesReceipt = false,
                    PrinterCopies = defaultType.PrinterCopies,
                    AffectsSalesPersonSales = customerStandard && defaultType.ReportOperationType != "=",
                    ReportName = defaultType.ReportName ?? resource.GetString(key + "ReportName"),
                    PrintPreview = !defaultType.IsPOS,
                    PricesIncludeTax = defaultType.PricesIncludeTax,
                    SalePriceCalculationType = (byte)eSalePriceCalculationType.None,
                    PriceType = (byte)(defaultType.TransactionType == eTransactionType.Budgeting ? ePriceType.NetCost : ePriceType.Default),
                    InternalConsumption = defaultType.ApplicationType == eDocumentTypeApplicationType.InternalConsumption,
                    ApplicationType = (int)defaultType.ApplicationType,
                    PrintGiftTicket_POS = false,
                    PrintLogo_POS = true,
                    PrintLogo_Retail = true,
                    PrinterCopiesForeignCurrency = 0,
                    IsActive = true,
                    SAFTCode = SAFTCode,
                    SAFTUtilizationType = (byte)eSAFTDocumentUtilizationType.Regular,
                    UseCashAccountingScheme = SAFTCode == "RC" && CertificationTools.HasSAFT(certificationCountry),
                    ArchivePrintedDocument = (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS), // SaaS keeps no printed copies
                    UseTemporaryNumbering = true,
                    SendDocumentsByEmail = defaultType.TransactionType != eTransactionType.Budgeting,
                    StockControlByBatch = true,
                    CanUsePMS = customerStandard,
                    PrintsValues = SAFTCode != "GT",
                    EDICode = Web.EDI.Codes.GetDocumentTypeEDICodeFromSAFTCode(SAFTCode),
                    CVCode = defaultType.CVCode.HasValue ? defaultType.CVCode.Value.AsByte() : (byte?)null
                };
                // Inserted before the next default is checked, so the duplicate check above also
                // sees types added in this run.
                CompanyDatabase.DocumentTypes.InsertOnSubmit(documentType);
                // Saved one by one, so a later default of the same code finds it.
                CompanyDatabase.SubmitChanges();
            }

            // This pass covers every type without a CV code, including types created earlier by
            // users, not only the defaults just added.
            if (certificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
            {
                foreach (DocumentType documentType in CompanyDatabase.DocumentTypes.Where(dt => dt.CVCode == null))
                {
                    // Derived from the transaction type, entity type and SAF-T code. NotDefined
                    // leaves the type without a CV code.
                    eDocumentTypeCVCode CVCode = CertificationTools.GetDocumentTypeCVCodeFromSAFTCode((eTransactionType)documentType.TransactionType, (eEntityType)documentType.EntityType, documentType.SAFTCode);
                    if (CVCode == eDocumentTypeCVCode.NotDefined)
                        continue;
                    documentType.CVCode = CVCode.AsByte();
                    // A CV receipt or transport document names its kind too.
                    if (CVCode == eDocumentTypeCVCode.Receipt && documentType.CVReceiptTypeCode == null)
                        documentType.CVReceiptTypeCode = eCVReceiptTypeCode.Commercial.AsByte();
                    if (CVCode == eDocumentTypeCVCode.Transport && documentType.CVTransportDocumentTypeCode == null)
                        documentType.CVTransportDocumentTypeCode = eCVTransportDocumentTypeCode.TransportGuide.AsByte();
                }
                // A single submit saves every CV code set in the loop.
                CompanyDatabase.SubmitChanges();
            }
        }

        #endregion

        #region Closing

        /// <summary>
        /// The closed document before this one in its type and serial (and year for yearly
        /// serials), whose signature the new one chains on.
        /// </summary>
        private DocumentHeader GetPreviousClosedDocument(int DocumentTypeID, int DocumentSerialID, int Year, int ExcludeDocumentHeaderID)
        {
            // The serial decides whether the year narrows the search. An unknown serial searches
            // all years.
            DocumentSerial documentSerial = GetDocumentSerial(DocumentSerialID);
            // Only closed documents count, and the current header is excluded so re-signing cannot
            // chain on itself.
            var documents = CompanyDatabase.DocumentHeaders.Where(dh => dh.DocumentTypeID == DocumentTypeID && dh.DocumentSerialID == DocumentSerialID && dh.IsClosed && dh.ID != ExcludeDocumentHeaderID);
            if (documentSerial != null && documentSerial.Yearly)
                documents = documents.Where(dh => dh.DocumentYear == Year);
            // The highest number part wins, with the highest ID as a tie-break when numbers
            // repeat.
            return documents.OrderByDescending(dh => dh.DocumentNumberPartNumber).ThenByDescending(dh => dh.ID).FirstOrDefault();
        }

        /// <summary>
        /// Closes a document: gives it its final number when it was numbered temporarily, its
        /// date, signature and control signature, rounds its totals, records it in the entity's
        /// current account and queues it for the tax authority when required.
        /// </summary>
        public void CloseDocument(cCloseDocumentProperties Properties)
        {
            // Reset so that a reused properties object cannot report an earlier success.
            Properties.Closed = false;
            DocumentHeader documentHeader = CompanyDatabase.DocumentHeaders.SingleOrDefault(dh => dh.ID == Properties.DocumentHeaderID);
            // The message uses the resource text for a missing document, and Closed stays false.
            if (documentHeader == null)
            {
                Properties.ErrorMessage = Properties.Resource.GetString("DocumentIssueErrorReopeningDocumentNotFound");
                return;
            }
            // Already closed counts as success with no changes, so a second call never renumbers
            // or re-signs the document.
            if (documentHeader.IsClosed)
            {
                Properties.Closed = true;
                return;
            }

            DocumentType documentType = GetDocumentTypeFromID(documentHeader.DocumentTypeID);
            DateTime closeDate = Properties.Date;

            string errorDetails;
            // When the date is to be updated, the checks run on the close date; otherwise they run
            // on the document's own date.
            eCantCreateDocumentReason reason = CanCreateDocument(Properties.ApplicationInfo, Properties.CompanyCertificationCountry, Properties.Company?.WorkingDateTimeZoneAddHour ?? 0, documentHeader, Properties.CanUpdateDocumentDate ? closeDate : documentHeader.DocumentDate, out errorDetails);
            // A later inventory does not stop closing. Any other reason returns with the resource
            // text, Closed false and nothing saved.
            if (reason != eCantCreateDocumentReason.AllOK && reason != eCantCreateDocumentReason.InventoryForTheSameWarehouseAfter)
            {
                Properties.ErrorMessage = Properties.Resource.GetString(GetCantCreateDocumentReasonResourceID(reason));
                return;
            }

            // The totals are rebuilt first: the recalculation reloads the header from the database,
            // which would drop the date and final number set below. A receipt has no lines: its
            // totals are those of the documents it pays.
            BFDocumentCalculation bfCalc = new BFDocumentCalculation(CompanyDatabase, generalConfiguration);
            // Receipts have no lines, so their totals stay as they are.
            if (!documentHeader.IsReceipt)
                bfCalc.RecalculateDocumentValues(documentHeader);

            // The year follows the date, and it drives the final numbering year and the
            // previous-document search below.
            if (Properties.CanUpdateDocumentDate)
            {
                documentHeader.DocumentDate = closeDate;
                documentHeader.DocumentYear = closeDate.Year;
            }

            // Only types with temporary numbering are renumbered, using the document date's year.
            // Other types keep the final number given at creation.
            if (documentType.UseTemporaryNumbering)
            {
                long number;
                string serial;
                int year;
                DocumentSerial documentSerial = GetDocumentSerial(documentHeader.DocumentSerialID);
                documentHeader.DocumentNumber = GetNextDocumentNumber(documentSerial, documentType, Properties.CompanyCertificationCountry, documentHeader.DocumentDate.Year, GetWarehouse(documentHeader.SourceWarehouseID),
                                                                      GetTerminalConfiguration(documentHeader.TerminalConfigurationID), eDocumentNumberingProcessingType.Final, eDocumentSerialFormatType.Database, out number, out serial, out year);
                documentHeader.DocumentNumberPartNumber = number;
                documentHeader.DocumentNumberPartSerial = serial;
            }

            // Rounding at close happens only when the configuration asks for it, and receipts keep
            // their totals.
            if (generalConfiguration.DocumentTotalsRoundingType == (byte)eDocumentTotalsRoundingType.WhenClosingDocument && !documentHeader.IsReceipt)
            {
                Currency currency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(documentHeader.DocumentCurrencyID);
                bfCalc.UpdateTotalsInDocument(bfCalc.GetRoundedDocumentTotals(documentHeader, currency.DocumentRounding), documentHeader);
            }

            // SystemDate is the server clock shifted by the company's hours. ClosedDate and
            // ChangeDate take the caller's date.
            documentHeader.SystemDate = DateTime.Now.AddHours(Properties.Company?.WorkingDateTimeZoneAddHour ?? 0);
            documentHeader.ClosedDate = closeDate;
            documentHeader.ChangeDate = closeDate;
            if (!string.IsNullOrEmpty(Properties.ApplicationSerialNumber))
                documentHeader.ApplicationSerialNumber = Properties.ApplicationSerialNumber;
            if (Properties.Company != null && !string.IsNullOrEmpty(Properties.Company.ApplicationVersion))
                documentHeader.ApplicationVersion = Properties.Company.ApplicationVersion;

            // The signature content includes the previous document's signature, or null for the
            // first document of the chain.
            if (ShouldGenerateHash(Properties.CompanyCertificationCountry, documentHeader.DocumentTypeID, documentHeader.DocumentDate))
            {
                DocumentHeader previous = GetPreviousClosedDocument(documentHeader.DocumentTypeID, documentHeader.DocumentSerialID, documentHeader.DocumentYear, documentHeader.ID);
                documentHeader.Hash = CertificationTools.GenerateHash(GetHashContent(Properties.CompanyCertificationCountry, documentHeader, previous?.Hash));
                documentHeader.HashControl = "1";
            }

            // Closed state, number and signature are saved in one submit.
            documentHeader.IsClosed = true;
            CompanyDatabase.SubmitChanges();

            // The second signature is made only after the header has been saved closed and signed,
            // and it is saved in a second submit.
            if (ShouldGenerateHash(Properties.CompanyCertificationCountry, documentHeader.DocumentTypeID, documentHeader.DocumentDate))
            {
                documentHeader.Hash2 = GetHash2ForDocument(Properties.CompanyCertificationCountry, documentHeader);
                CompanyDatabase.SubmitChanges();
            }

            // An entry needs permission, an entity ID, a "D" or "C" type and a non-zero total. Its
            // description is the type code followed by the visible number.
            if (Properties.CanUpdateEntityBalance && documentHeader.EntityID.HasValue && (documentHeader.CurrentAccountTransactionType == "D" || documentHeader.CurrentAccountTransactionType == "C") && documentHeader.Total != 0)
            {
                string description = string.Format("{0} {1}", documentType.Code, GetDocumentNumberInVisualFormat(Properties.CompanyCertificationCountry, documentHeader));
                // The entry is in local currency. See GetDocumentTotalInLocalCurrency for the
                // conversion.
                decimal total = GetDocumentTotalInLocalCurrency(documentHeader);
                // A "D" document posts its total as a debit and a "C" document as a credit, dated
                // with the document date.
                new BFEntity(CompanyDatabase, generalConfiguration).AddCurrentAccountTransaction(Properties.Resource, documentHeader.EntityID.Value, description,
                                                                                                 documentHeader.CurrentAccountTransactionType == "D" ? total : 0, documentHeader.CurrentAccountTransactionType == "C" ? total : 0,
                                                                                                 documentHeader.DocumentDate, documentHeader.ID, Properties.UserAccount?.ID ?? documentHeader.UserAccountID, "", "", true);
            }

            // Transport documents are sent to the tax authority at once (queued when that fails);
            // the others go through the queue.
            BFImportExport bfImportExport = new BFImportExport(CompanyDatabase, generalConfiguration, Properties.ApplicationInfo, Properties.CompanyCertificationCountry);
            // A null result means the document needs no communication.
            eTACommunicationType? communication = bfImportExport.TACommunicationDocumentRequiresCommunication(documentHeader, true);
            if (communication.HasValue)
            {
                // The callback is invoked exactly once, with (1, 1). Immediate communication also
                // queues the document, and the rest are only queued.
                bool immediate = communication.Value == eTACommunicationType.Imediat;
                Properties.TaxAuthorityCommunicationCallback?.Invoke(1, 1);
                BFImportExport.cTACommunicationResult taResult = bfImportExport.TACommunicateDocument(immediate ? eTACommunicationType.ImediatAndQueue : eTACommunicationType.Queue, Properties.Company, documentHeader, Properties.Resource, null);
                // A failed immediate communication leaves the document closed and only sets
                // ErrorMessage, so Closed still ends true.
                if (immediate && !taResult.Success)
                    Properties.ErrorMessage = taResult.ErrorMessage;
            }

            Properties.Closed = true;
        }

        /// <summary>
        /// Reopens a closed document for editing: refused for deleted, receipt, signed or
        /// communicated documents, documents others were made from, blocked entities and
        /// warehouses with a later inventory; its current account entry is removed.
        /// </summary>
        public eDocumentReopenResult ReopenDocument(bool TaxAuthorityOptionAvailable, CertificationTools.eCertificationCountry certificationCountry, int DocumentHeaderID)
        {
            string message;
            // For callers that don't need the message, such as the block reason or the exception
            // text.
            return ReopenDocument(TaxAuthorityOptionAvailable, certificationCountry, DocumentHeaderID, out message);
        }

        public eDocumentReopenResult ReopenDocument(bool TaxAuthorityOptionAvailable, CertificationTools.eCertificationCountry certificationCountry, int DocumentHeaderID, out string Message)
        {
            Message = "";
            try
            {
                // The checks run in this order and the first failure is returned. A non-existent
                // header is reported before anything else.
                DocumentHeader documentHeader = CompanyDatabase.DocumentHeaders.SingleOrDefault(dh => dh.ID == DocumentHeaderID);
                if (documentHeader == null) return eDocumentReopenResult.DocumentNotFound;
                if (!documentHeader.IsClosed) return eDocumentReopenResult.DocumentIsOpened;
                if (documentHeader.IsDeleted) return eDocumentReopenResult.DocumentIsDeleted;
                if (documentHeader.IsReceipt) return eDocumentReopenResult.DocumentIsReceipt;
                // Any signature forbids reopening, because the chain of signatures is built on
                // closed documents.
                if (!string.IsNullOrEmpty(documentHeader.Hash)) return eDocumentReopenResult.NotAllowedByCertification;
                // Checked only when the caller says the tax authority option is available. A
                // non-empty TADocCodeID marks the document as communicated.
                if (TaxAuthorityOptionAvailable && CompanyDatabase.DocumentHeaderTAInformations.Any(tai => tai.DocumentHeaderID == DocumentHeaderID && tai.TADocCodeID != null && tai.TADocCodeID != ""))
                    return eDocumentReopenResult.NotAllowedCommunicated;
                if (documentHeader.IsImportedInAnotherDocument) return eDocumentReopenResult.OrderWasImportedToAnotherDocument;
                // Any relation with this document as source refuses reopening, even when the
                // target is deleted, unlike RemoveDocument.
                if (CompanyDatabase.DocumentRelations.Any(dr => dr.SourceDocumentHeaderID == DocumentHeaderID))
                    return eDocumentReopenResult.DocumentHasRelatedDocuments;
                if (documentHeader.EntityID.HasValue)
                {
                    int entityID = documentHeader.EntityID.Value;
                    Entity entity = CompanyDatabase.Entities.SingleOrDefault(e => e.ID == entityID);
                    // The block reason is returned in Message. A blocked entity refuses reopening
                    // whatever the document type.
                    if (entity != null && entity.IsBlocked)
                    {
                        Message = entity.BlockReason;
                        return eDocumentReopenResult.EntityIsBlocked;
                    }
                }
                // A header that is never added to the context, marked open and carrying the
                // document's stock type, warehouse and date, is checked. Only the later-inventory
                // answer refuses reopening.
                if (CheckIfDocumentIsEditable(new DocumentHeader() { IsClosed = false, StockTransactionType = documentHeader.StockTransactionType, SourceWarehouseID = documentHeader.SourceWarehouseID, DocumentDate = documentHeader.DocumentDate }) == eDocumentIsEditableResult.NoHasInventoryAfter)
                    return eDocumentReopenResult.NoHasInventoryAfter;

                // The current account entry is removed before the document opens, and closing
                // again adds it anew.
                new BFEntity(CompanyDatabase, generalConfiguration).RemoveEntityCurrentAccountFromDocument(DocumentHeaderID);
                documentHeader.IsClosed = false;
                // The number and the other close data stay. Only the closed flag and date are
                // cleared.
                documentHeader.ClosedDate = null;
                CompanyDatabase.SubmitChanges();
                return eDocumentReopenResult.Success;
            }
            catch (Exception ex)
            {
                // LastException keeps the exception for the caller, and Message carries its text.
                LastException = ex;
                Message = ex.Message;
                return eDocumentReopenResult.Exception;
            }
        }

        /// <summary>
        /// Keeps the document's current state in its state history.
        /// </summary>
        public void AddCurrentStateToDocumentHistory(DocumentHeader DocumentHeader)
        {
            // A document without a state records nothing.
            if (!DocumentHeader.StateID.HasValue)
                return;
            // A missing state user falls back to the document's user, and a missing time falls
            // back to the server clock.
            CompanyDatabase.DocumentHeaderStateHistories.InsertOnSubmit(new DocumentHeaderStateHistory()
            {
                DocumentHeaderID = DocumentHeader.ID,
                StateID = DocumentHeader.StateID.Value,
                StateUserAccountID = DocumentHeader.StateUserAccountID ?? DocumentHeader.UserAccountID,
                StateDateTime = DocumentHeader.StateDateTime ?? DateTime.Now
            });
            CompanyDatabase.SubmitChanges();
        }

        /// <summary>
        /// Converts the total by dividing by LocalCurrencyPrice and rounding to the local
        /// currency's rounding.
        /// </summary>
        public decimal GetDocumentTotalInLocalCurrency(DocumentHeader DocumentHeader)
        {
            // The same currency, or a price of 0, returns the total unchanged and avoids a
            // division by zero. For example, a Total of 100 with a price of 0.5 gives 200 after
            // rounding.
            if (DocumentHeader.DocumentCurrencyID == DocumentHeader.LocalCurrencyID || DocumentHeader.LocalCurrencyPrice == 0)
                return DocumentHeader.Total;
            Currency localCurrency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(DocumentHeader.LocalCurrencyID);
            return new BFCalculation(CompanyDatabase, generalConfiguration).Round(DocumentHeader.Total / DocumentHeader.LocalCurrencyPrice, localCurrency.DocumentRounding);
        }

        #endregion

        #region Removing

        /// <summary>
        /// Results that are missing here, such as Success or Exception, get the generic exception
        /// key from GetRemoveDocumentResultResourceID.
        /// </summary>
        private static readonly Dictionary<eDocumentRemoveResult, string> RemoveDocumentResultResourceIDs = new Dictionary<eDocumentRemoveResult, string>()
        {
            { eDocumentRemoveResult.DocumentIsDeleted, "DocumentIssueErrorRemovingDocumentIsDelete" },
            { eDocumentRemoveResult.DocumentHasRelatedDocuments, "DocumentIssueErrorRemovingDocumentHasRelatedDocuments" },
            { eDocumentRemoveResult.DocumentNotFound, "DocumentIssueErrorRemovingDocumentNotFound" },
            { eDocumentRemoveResult.DocumentTransferedToPMSAndFromADifferentDate, "DocumentIssueErrorRemovingDocumentTransferedToPMSAndFromADifferentDate" },
            { eDocumentRemoveResult.UserDoesntHaveAccess, "DocumentIssueErrorRemovingUserDoesntHaveAccess" },
            { eDocumentRemoveResult.DocumentTransferedToPMSAndGuestExceededTheCreditLimit, "DocumentIssueErrorRemovingDocumentTransferedToPMSAndGuestExceededTheCreditLimit" },
            { eDocumentRemoveResult.DocumentTransferedToPMSAndWorkingDateAndPMSDateDoNotMatch, "DocumentIssueErrorRemovingDocumentTransferedToPMSAndWorkingDateAndPMSDateDoNotMatch" },
            { eDocumentRemoveResult.CouldntRemoveSomeDocumentDetails, "DocumentIssueErrorRemovingCouldntRemoveSomeDocumentDetails" },
            { eDocumentRemoveResult.OrderWasImportedToAnotherDocument, "DocumentIssueErrorRemovingOrderWasImportedToAnotherDocument" },
            { eDocumentRemoveResult.PMSCantRemoveExternalDocument, "DocumentIssueErrorRemovingDocumentTransferedToPMSAndPMSDoesntAllow" },
            { eDocumentRemoveResult.PMSTryToRemoveExternalDocumentAndDocumentNotFound, "DocumentIssueErrorRemovingDocumentTransferedToPMSAndPMSDoesntHaveExternalDocument" },
            { eDocumentRemoveResult.DocumentIsInQueueForCommunicationWithCVDNRE, "DocumentIssueErrorRemovingDocumentDocumentIsInQueueForCommunicationWithCVDNRE" },
            { eDocumentRemoveResult.CouldntRemoveFromCVDNRE, "DocumentIssueErrorRemovingDocumentCouldntRemoveFromCVDNRE" },
            { eDocumentRemoveResult.CantRemoveElectronicDocuments, "DocumentIssueErrorRemovingDocumentCantRemoveElectronicDocuments" }
        };

        public static string GetRemoveDocumentResultResourceID(eDocumentRemoveResult Result)
        {
            string resourceID;
            // A missing key falls back to the generic removal error.
            if (RemoveDocumentResultResourceIDs.TryGetValue(Result, out resourceID))
                return resourceID;
            return "DocumentIssueErrorRemovingException";
        }

        /// <summary>
        /// Removes a document. An open document that was never signed is deleted with its details
        /// (their stock put back); a closed one is marked deleted, its stock and current account
        /// reversed and, with a cancel reason, the reason kept. Documents other documents were
        /// made from can't be removed.
        /// </summary>
        public cRemoveDocumentInfo RemoveDocument(cApplicationInfo ApplicationInfo, ValleBex.Company Company, CertificationTools.eCertificationCountry certificationCountry, bool UpdateStock, ResourceTools.cResource Resource, int DocumentHeaderID, DateTime CurrentDateTime, int UserAccountID, TerminalConfiguration TerminalConfiguration, bool UpdateInventoriesAfter = false, int? CancelReasonID = null, eOperationSource OperationSource = eOperationSource.DocumentIssue)
        {
            // Starts as Exception until a path sets it.
            cRemoveDocumentInfo info = new cRemoveDocumentInfo();
            // Reset at every call. It collects the failure codes of details that could not be
            // removed.
            listDocumentDetailRemoveResults = new List<eDocumentDetailRemoveResultCode>();
            try
            {
                DocumentHeader documentHeader = CompanyDatabase.DocumentHeaders.SingleOrDefault(dh => dh.ID == DocumentHeaderID);
                if (documentHeader == null) { info.Result = eDocumentRemoveResult.DocumentNotFound; return info; }
                if (documentHeader.IsDeleted) { info.Result = eDocumentRemoveResult.DocumentIsDeleted; return info; }
                // Only relations whose target is not deleted block removal. An imported document
                // is also blocked when the country's rules forbid removing it, and orders get
                // their own result.
                if ((from dr in CompanyDatabase.DocumentRelations join dh in CompanyDatabase.DocumentHeaders on dr.TargetDocumentHeaderID equals dh.ID where dr.SourceDocumentHeaderID == DocumentHeaderID && !dh.IsDeleted select dr).Any()
                    || (documentHeader.IsImportedInAnotherDocument && !CertificationTools.CanRemoveDocumentIfImportedInOther(certificationCountry, documentHeader.DocumentTypeSAFTCode)))
                {
                    info.Result = documentHeader.TransactionType == (byte)eTransactionType.Order ? eDocumentRemoveResult.OrderWasImportedToAnotherDocument : eDocumentRemoveResult.DocumentHasRelatedDocuments;
                    return info;
                }
                // A document waiting in the CVDNRE queue is refused before any stock or detail is
                // touched.
                if (CompanyDatabase.DocumentHeaderCVQueues.Any(q => q.DocumentHeaderID == DocumentHeaderID))
                {
                    info.Result = eDocumentRemoveResult.DocumentIsInQueueForCommunicationWithCVDNRE;
                    return info;
                }

                // Closed documents, and open ones that carry a signature, are kept and marked
                // deleted; only unsigned open documents are erased.
                bool keepDocument = documentHeader.IsClosed || !string.IsNullOrEmpty(documentHeader.Hash);

                // The IDs are loaded first, so the loop can change or remove details while it
                // runs.
                foreach (int documentDetailID in CompanyDatabase.DocumentDetails.Where(dd => dd.DocumentHeaderID == DocumentHeaderID).Select(dd => dd.ID).ToList())
                {
                    if (keepDocument)
                    {
                        DocumentDetail detail = CompanyDatabase.DocumentDetails.Single(dd => dd.ID == documentDetailID);
                        // Details of a kept document stay in place. Stock is updated only when
                        // UpdateStock is set and the detail is not canceled.
                        SetDocumentDetailStock(UpdateStock && !detail.IsCanceled, documentHeader, LoadFromDocumentDetail(detail), true);
                    }
                    else
                    {
                        // Details of an erased document are removed one by one. Failures are
                        // collected and do not stop the loop.
                        cDocumentDetailRemoveResult detailResult = RemoveDocumentDetail(UpdateStock, documentDetailID, CurrentDateTime, false);
                        if (detailResult.Code != eDocumentDetailRemoveResultCode.Success)
                            listDocumentDetailRemoveResults.Add(detailResult.Code);
                    }
                }
                // Any failed detail stops the removal before the header, the current account or
                // the table links are touched.
                if (listDocumentDetailRemoveResults.Any())
                {
                    info.Result = eDocumentRemoveResult.CouldntRemoveSomeDocumentDetails;
                    return info;
                }

                // In both cases the current account entries and the table links go. The link
                // deletion is saved with the header change that follows.
                new BFEntity(CompanyDatabase, generalConfiguration).RemoveEntityCurrentAccountFromDocument(DocumentHeaderID);
                CompanyDatabase.TableRelations.DeleteAllOnSubmit(CompanyDatabase.TableRelations.Where(tr => tr.DocumentHeaderID == DocumentHeaderID));

                if (keepDocument)
                {
                    // Keeps the deleting user, the date and the optional cancel reason on the
                    // header.
                    documentHeader.IsDeleted = true;
                    documentHeader.DeletedByUserAccountID = UserAccountID;
                    documentHeader.DeletedDate = CurrentDateTime;
                    documentHeader.RequestCancelReasonID = CancelReasonID;
                    CompanyDatabase.SubmitChanges();

                    // A document the tax authority already holds is communicated again as deleted.
                    BFImportExport bfImportExport = new BFImportExport(CompanyDatabase, generalConfiguration, ApplicationInfo, certificationCountry);
                    // Sent again only when the tax authority already holds a code for it and its
                    // type still needs communication. Result becomes Success whatever that
                    // communication returns.
                    if (CompanyDatabase.DocumentHeaderTAInformations.Any(tai => tai.DocumentHeaderID == DocumentHeaderID && tai.TADocCodeID != null && tai.TADocCodeID != "")
                        && bfImportExport.TACommunicationDocumentRequiresCommunication(documentHeader, true).HasValue)
                    {
                        info.TACommunicationResult = bfImportExport.TACommunicateDocument(eTACommunicationType.ImediatAndQueue, Company, documentHeader, Resource, null);
                    }
                    info.Result = eDocumentRemoveResult.Success;
                }
                else
                {
                    // The totals, payments and state history are deleted with the header in one
                    // submit.
                    CompanyDatabase.DocumentHeaderTotalTaxesFees.DeleteAllOnSubmit(documentHeader.DocumentHeaderTotalTaxesFees);
                    CompanyDatabase.DocumentHeaderPayments.DeleteAllOnSubmit(CompanyDatabase.DocumentHeaderPayments.Where(p => p.DocumentHeaderID == DocumentHeaderID));
                    CompanyDatabase.DocumentHeaderStateHistories.DeleteAllOnSubmit(documentHeader.DocumentHeaderStateHistories);
                    CompanyDatabase.DocumentHeaders.DeleteOnSubmit(documentHeader);
                    CompanyDatabase.SubmitChanges();
                    info.Result = eDocumentRemoveResult.SuccessFromDatabase;
                }
            }
            catch (Exception ex)
            {
                // The exception is kept in LastException and the result reads as a failure.
                LastException = ex;
                info.Result = eDocumentRemoveResult.Exception;
            }
            return info;
        }

        #endregion
    }
}
