/*
 * Runs the table side of point-of-sale service zones. Tables are TableRelation rows linking a
 * service zone and table number to an open document, and GetTableDocuments is the shared query
 * that finds a table's documents that are neither closed nor deleted. Opening, leaving, billing
 * and partly paying a table all start from that query. Bills and credit documents are copies of
 * chosen details made by CreateDocumentWithDetails, which can close the copy. Partial payment
 * instead moves details, payments and tip to a new document that is closed and taken off the
 * table. Discount, menu-price and preparation-center helpers work on the same document details.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorneTia;
using Web.MTransactions;

namespace Web.BusinessFunctions
{
    /// <summary>
    /// Tables of the service zones (food and beverage): the document open on each table and its
    /// splits, bills, partial payments, discounts and the requests sent to preparation centers.
    /// </summary>
    public partial class BFDocument
    {
        /// <summary>
        /// The table ranges of a service zone (with their price type and kind).
        /// </summary>
        public IQueryable<ServiceZoneTable> GetTablesConfiguration(int ServiceZoneID)
        {
            // Ranges come back sorted by LowerBound, then by UpperBound, so overlapping ranges
            // keep a fixed order for callers. The query is not run here, so callers can still add
            // to it.
            return CompanyDatabase.ServiceZoneTables.Where(szt => szt.ServiceZoneID == ServiceZoneID).OrderBy(szt => szt.LowerBound).ThenBy(szt => szt.UpperBound);
        }

        /// <summary>
        /// The tables of a service zone that have an open document.
        /// </summary>
        public IQueryable<TableRelation> GetTablesInformation(int ServiceZoneID)
        {
            // A relation whose document is closed or deleted is left out, so a table with no such
            // relation counts as free. This filter matches the one in GetTableDocuments.
            return CompanyDatabase.TableRelations.Where(tr => tr.ServiceZoneID == ServiceZoneID && !tr.DocumentHeader.IsClosed && !tr.DocumentHeader.IsDeleted).OrderBy(tr => tr.TableNumber);
        }

        /// <summary>
        /// Gives the relation of the table's document with the lowest TableSplitNumber, or null
        /// when the table has no open document. ExitTable relies on that null to report status 0.
        /// </summary>
        public TableRelation GetTableInformation(int ServiceZoneID, int TableNumber)
        {
            // Ordering by the header's TableSplitNumber keeps the choice stable when several open
            // documents share one table number.
            return GetTablesInformation(ServiceZoneID).Where(tr => tr.TableNumber == TableNumber).OrderBy(tr => tr.DocumentHeader.TableSplitNumber).FirstOrDefault();
        }

        /// <summary>
        /// Joins relations to headers and keeps only open, undeleted documents. Every table
        /// operation in this class builds on this query, so a change to the filter changes them
        /// all.
        /// </summary>
        private IQueryable<DocumentHeader> GetTableDocuments(int ServiceZoneID, int TableNumber)
        {
            return from tr in CompanyDatabase.TableRelations
                   join dh in CompanyDatabase.DocumentHeaders on tr.DocumentHeaderID equals dh.ID
                   where tr.ServiceZoneID == ServiceZoneID && tr.TableNumber == TableNumber && !dh.IsClosed && !dh.IsDeleted
                   select dh;
        }

        /// <summary>
        /// The open document of a table, or a new one of the service zone's POS sale type linked
        /// to the table. Parameters.CreatedNew tells which. A table holds one open document; its
        /// splits are marked on the details (DocumentDetail.TableSplitNumber).
        /// </summary>
        public DocumentHeader GetDocumentFromTableNumberOrCreateNew(NewEmptyDocument Parameters)
        {
            // Cleared first so that both the existing-document path and a failed creation report
            // false.
            Parameters.CreatedNew = false;
            TerminalConfiguration terminalConfiguration = Parameters.TerminalConfiguration;
            // An explicit service zone takes precedence. Otherwise the terminal's own zone is
            // used.
            int serviceZoneID = Parameters.ServiceZoneID ?? terminalConfiguration.ServiceZoneID;

            if (Parameters.TableNumber.HasValue)
            {
                // When more than one open document is linked to the table, the oldest one (lowest
                // ID) is reused.
                DocumentHeader existing = GetTableDocuments(serviceZoneID, Parameters.TableNumber.Value).OrderBy(dh => dh.ID).FirstOrDefault();
                if (existing != null)
                {
                    // Marks every relation of the reused document as in use by this user and
                    // terminal before returning it.
                    SetTableStatus(existing.ID, (byte)Global.eTableStatus.TableInUse, Parameters.UserAccountID, terminalConfiguration.ID);
                    return existing;
                }
            }

            if (!Parameters.NewDocumentTypeID.HasValue)
            {
                // Single throws unless exactly one service zone has this ID. This only runs when
                // the caller gave no document type.
                ServiceZone serviceZone = CompanyDatabase.ServiceZones.Single(sz => sz.ID == serviceZoneID);
                // The zone's document type for standard customer issues becomes the new document's
                // type, so this zone setting decides what kind of document a new table gets.
                Parameters.NewDocumentTypeID = GetDocumentTypeForIssueType(serviceZone, eDocumentIssueType.CustomerStandard, true);
            }
            // Set on the caller's object, so the caller's Parameters are left flagged as a POS
            // document.
            Parameters.IsPOS = true;
            DocumentHeader documentHeader = CreateNewEmptyDocumentHeader(Parameters);
            // A failed creation returns null with CreatedNew still false, and no relation is
            // written.
            if (documentHeader == null)
                return null;

            // With no table number the document is still created and CreatedNew is true, but
            // nothing links it to a table.
            if (Parameters.TableNumber.HasValue)
            {
                // The relation's creation and status times come from the new document's date, so
                // they match the document.
                DateTime now = documentHeader.DocumentDate;
                CompanyDatabase.TableRelations.InsertOnSubmit(new TableRelation()
                {
                    TableNumber = Parameters.TableNumber.Value,
                    ServiceZoneID = serviceZoneID,
                    DocumentHeaderID = documentHeader.ID,
                    CreateDateTime = now,
                    CreateUserAccountID = Parameters.UserAccountID,
                    CreateTerminalConfigurationID = terminalConfiguration.ID,
                    Status = (byte)Global.eTableStatus.TableInUse,
                    StatusDateTime = now,
                    StatusUserAccountID = Parameters.UserAccountID,
                    StatusTerminalConfigurationID = terminalConfiguration.ID,
                    TableAlias = ""
                });
                // The relation is submitted at once, so the next GetTableDocuments call for this
                // table finds this document and does not create another.
                CompanyDatabase.SubmitChanges();
            }
            Parameters.CreatedNew = true;
            return documentHeader;
        }

        /// <summary>
        /// Updates every relation that points at the document, not only one table, and saves them
        /// together with one SubmitChanges.
        /// </summary>
        private void SetTableStatus(int DocumentHeaderID, byte Status, int UserAccountID, int TerminalConfigurationID)
        {
            foreach (TableRelation tableRelation in CompanyDatabase.TableRelations.Where(tr => tr.DocumentHeaderID == DocumentHeaderID))
            {
                tableRelation.Status = Status;
                // Stamped with the machine clock, not with the working date that ExitTable and the
                // payment methods use.
                tableRelation.StatusDateTime = DateTime.Now;
                tableRelation.StatusUserAccountID = UserAccountID;
                tableRelation.StatusTerminalConfigurationID = TerminalConfigurationID;
            }
            CompanyDatabase.SubmitChanges();
        }

        /// <summary>
        /// Leaves a table: its open documents are released for others; documents left without any
        /// detail (or with canceled requests only) are removed, so the table becomes free. Gives the table's state afterwards.
        /// </summary>
        public void ExitTable(cApplicationInfo ApplicationInfo, WebUIBaseDefinitions.cCurrentSession.cPath Path, ValleBex.Company Company, CertificationTools.eCertificationCountry certificationCountry, ResourceTools.cResource Resource, DateTime? WorkingDate,
                              TerminalConfiguration TerminalConfiguration, UserAccount UserAccount, int ServiceZoneID, int TableNumber, out eTableStatus TableStatus)
        {
            // The working date and time is taken once, so every document removed in the loop gets
            // the same time.
            DateTime now = Global.GetCurrentWorkingDateTime(generalConfiguration, TerminalConfiguration, Company);
            // ToList runs the query once, before the loop starts removing documents from the set
            // it reads.
            foreach (DocumentHeader documentHeader in GetTableDocuments(ServiceZoneID, TableNumber).ToList())
            {
                int documentHeaderID = documentHeader.ID;
                // A document counts as empty when it has no details or only canceled ones. Such
                // documents are removed, and the others stay open but are marked available.
                if (!CompanyDatabase.DocumentDetails.Any(dd => dd.DocumentHeaderID == documentHeaderID && !dd.IsCanceled))
                    RemoveDocument(ApplicationInfo, Company, certificationCountry, false, Resource, documentHeader.ID, now, UserAccount.ID, TerminalConfiguration, false, null, eOperationSource.POS);
                else
                    SetTableStatus(documentHeader.ID, (byte)Global.eTableStatus.TableAvailable, UserAccount.ID, TerminalConfiguration.ID);
            }
            // Read again after the loop, so the status reflects the removals and releases just
            // made. It becomes 0 when no open document is left on the table.
            TableRelation tableRelation = GetTableInformation(ServiceZoneID, TableNumber);
            TableStatus = (eTableStatus)(tableRelation?.Status ?? 0);
        }

        /// <summary>
        /// The details of a table's documents (one split or all), optionally only those already
        /// requested and only those not canceled.
        /// </summary>
        public List<int> GetTableDocumentDetailIDs(int ServiceZoneID, int TableNumber, int? TableSplitNumber, bool OnlyRequested, bool OnlyNotCanceled)
        {
            // With no split number, the details of every open document on the table are returned.
            var documents = GetTableDocuments(ServiceZoneID, TableNumber);
            if (TableSplitNumber.HasValue)
                documents = documents.Where(dh => dh.TableSplitNumber == TableSplitNumber.Value);
            // The join keeps the query on the database side. The two flags only add filters, and
            // the result is ordered by SortOrder.
            var details = from dd in CompanyDatabase.DocumentDetails
                          join dh in documents on dd.DocumentHeaderID equals dh.ID
                          select dd;
            if (OnlyRequested)
                details = details.Where(dd => dd.IsRequested);
            if (OnlyNotCanceled)
                details = details.Where(dd => !dd.IsCanceled);
            return details.OrderBy(dd => dd.SortOrder).Select(dd => dd.ID).ToList();
        }

        /// <summary>
        /// Makes a new document of the given type holding copies of the given details of a
        /// document, with the source's entity, and closes it when asked.
        /// </summary>
        private DocumentHeader CreateDocumentWithDetails(cApplicationInfo ApplicationInfo, WebUIBaseDefinitions.cCurrentSession.cPath Path, CertificationTools.eCertificationCountry certificationCountry, ValleBex.Company Company, ResourceTools.cResource Resource,
                                                         TerminalConfiguration TerminalConfiguration, UserAccount UserAccount, DocumentHeader SourceDocumentHeader, int DocumentTypeID, List<int> DocumentDetailIDs, Dictionary<int, double> Quantities,
                                                         bool UpdateStock, bool Close, DateTime Date, out eCreateDocumentFromSelectedDocumentDetailsResult Result, out string Message)
        {
            // Message stays empty unless closing the new document fails.
            Message = "";
            DocumentHeader documentHeader = CreateNewEmptyDocumentHeader(new NewEmptyDocument()
            {
                ApplicationInfo = ApplicationInfo,
                CertificationCountry = certificationCountry,
                Company = Company,
                Resource = Resource,
                TerminalConfiguration = TerminalConfiguration,
                UserAccountID = UserAccount.ID,
                BaseDocumentHeader = SourceDocumentHeader,
                NewDocumentTypeID = DocumentTypeID,
                IsPOS = SourceDocumentHeader.IsPOS
            });
            // Nothing exists yet to return, so the caller gets null together with
            // CouldntCreateDocument.
            if (documentHeader == null)
            {
                Result = eCreateDocumentFromSelectedDocumentDetailsResult.CouldntCreateDocument;
                return null;
            }
            // The customer data, table, split and pax are copied from the source document, so the
            // copy is billed to the same customer and table. This is submitted before any detail
            // is added.
            documentHeader.EntityName = SourceDocumentHeader.EntityName;
            documentHeader.EntityTaxPayerID = SourceDocumentHeader.EntityTaxPayerID;
            documentHeader.EntityAddress = SourceDocumentHeader.EntityAddress;
            documentHeader.EntityZipCode = SourceDocumentHeader.EntityZipCode;
            documentHeader.EntityLocation = SourceDocumentHeader.EntityLocation;
            documentHeader.EntityCountryID = SourceDocumentHeader.EntityCountryID;
            documentHeader.TableNumber = SourceDocumentHeader.TableNumber;
            documentHeader.TableSplitNumber = SourceDocumentHeader.TableSplitNumber;
            documentHeader.Pax = SourceDocumentHeader.Pax;
            CompanyDatabase.SubmitChanges();

            // The currency and the calculator are created once and shared by every detail and by
            // the final totals.
            Currency currency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(documentHeader.DocumentCurrencyID);
            BFDocumentCalculation bfCalc = new BFDocumentCalculation(CompanyDatabase, generalConfiguration);
            try
            {
                foreach (int documentDetailID in DocumentDetailIDs)
                {
                    cEditingDocumentDetail detail;
                    // A detail that cannot be loaded is skipped without any error, so the copy can
                    // hold fewer lines than asked.
                    if (!LoadFromDocumentDetailID(documentDetailID, out detail))
                        continue;
                    double quantity;
                    // A quantity from the dictionary replaces both Quantity and QuantityForTotal.
                    // Details not listed keep the quantity they were loaded with.
                    if (Quantities != null && Quantities.TryGetValue(documentDetailID, out quantity))
                    {
                        detail.Quantity = quantity;
                        detail.QuantityForTotal = quantity;
                    }
                    // ID and SortOrder are zeroed, so the copy carries neither value from the
                    // source detail.
                    detail.ID = 0;
                    detail.SortOrder = 0;
                    // Descriptive lines get "=" as their stock transaction type. Every other line
                    // takes the new document's type.
                    detail.StockTransactionType = detail.IsDescriptive ? "=" : documentHeader.StockTransactionType;
                    // Each copy records its source detail and the quantities it took from it,
                    // including the X, Y and Z dimensions.
                    detail.DocumentDetailRelations = new List<cEditingDocumentDetailRelation>() { new cEditingDocumentDetailRelation() { SourceDocumentDetailID = documentDetailID, Quantity = detail.Quantity, QuantityX = detail.QuantityX, QuantityY = detail.QuantityY, QuantityZ = detail.QuantityZ } };
                    // Descriptive lines have no values, so only priced lines are recalculated
                    // before they are inserted.
                    if (!detail.IsDescriptive)
                        bfCalc.RecalculateDocumentDetailValues(documentHeader, currency, ref detail);
                    InsertDocumentDetail(UpdateStock, documentHeader, ref detail, Date);
                }
                // Header totals are recalculated once, after every line has been inserted.
                bfCalc.RecalculateDocumentValues(documentHeader);
            }
            catch (Exception ex)
            {
                // The partly filled document is still returned, so the caller holds a non-null
                // header together with CouldntCopyDetails.
                LastException = ex;
                Result = eCreateDocumentFromSelectedDocumentDetailsResult.CouldntCopyDetails;
                return documentHeader;
            }

            // Closing is optional: bills close here, while credit documents close in their caller
            // after more data is set.
            if (Close)
            {
                cCloseDocumentProperties closeProperties = new cCloseDocumentProperties()
                {
                    ApplicationInfo = ApplicationInfo,
                    Path = Path,
                    Company = Company,
                    Resource = Resource,
                    ApplicationSerialNumber = ApplicationInfo?.Registration?.SerialNumber,
                    CompanyCertificationCountry = certificationCountry,
                    UserAccount = UserAccount,
                    TerminalConfiguration = TerminalConfiguration,
                    DocumentHeaderID = documentHeader.ID,
                    Date = Date,
                    CanUpdateDocumentDate = true,
                    CanUpdateEntityBalance = true
                };
                CloseDocument(closeProperties);
                // When closing fails, the open document is returned with the close error message
                // and CouldntCloseDocument.
                if (!closeProperties.Closed)
                {
                    Message = closeProperties.ErrorMessage;
                    Result = eCreateDocumentFromSelectedDocumentDetailsResult.CouldntCloseDocument;
                    return documentHeader;
                }
            }
            Result = eCreateDocumentFromSelectedDocumentDetailsResult.AllOk;
            return documentHeader;
        }

        /// <summary>
        /// Prints a table's bill: a closed document of the service zone's bill type with the
        /// selected (or all) details of the table, which stay on the table until it is paid.
        /// </summary>
        public eCreateDocumentFromSelectedDocumentDetailsResult CreateBillForTable(cApplicationInfo ApplicationInfo, WebUIBaseDefinitions.cCurrentSession.cPath Path, CertificationTools.eCertificationCountry certificationCountry, ValleBex.Company Company, bool HasSAFT,
                                                                                   ResourceTools.cResource Resource, TerminalConfiguration TerminalConfiguration, UserAccount UserAccount, List<int> DocumentDetailIDs, int TableNumber, int? TableSplitNumber, out DocumentHeader BillDocumentHeader)
        {
            // Null until the copy is attempted. After a failed copy or close it can hold an
            // unfinished document.
            BillDocumentHeader = null;
            try
            {
                // The zone comes from the terminal, not from a parameter, so the bill always
                // follows the terminal's service zone.
                ServiceZone serviceZone = CompanyDatabase.ServiceZones.Single(sz => sz.ID == TerminalConfiguration.ServiceZoneID);
                if (!serviceZone.BillDocumentTypeID.HasValue)
                    return eCreateDocumentFromSelectedDocumentDetailsResult.DocumentTypeForBillNotDefined;
                // An empty or null selection means every detail of the table (or split) that is
                // not canceled.
                List<int> ids = (DocumentDetailIDs != null && DocumentDetailIDs.Any()) ? DocumentDetailIDs : GetTableDocumentDetailIDs(serviceZone.ID, TableNumber, TableSplitNumber, false, true);
                if (!ids.Any())
                    return eCreateDocumentFromSelectedDocumentDetailsResult.NoDocumentDetailsSelected;
                // The document owning the first selected detail becomes the source, so the bill's
                // customer, table and pax come from it even when the other details belong to
                // another document.
                int firstID = ids.First();
                // Single throws when the first ID has no detail. The catch below turns that into
                // Exception.
                DocumentHeader tableDocument = (from dd in CompanyDatabase.DocumentDetails join dh in CompanyDatabase.DocumentHeaders on dd.DocumentHeaderID equals dh.ID where dd.ID == firstID select dh).Single();

                eCreateDocumentFromSelectedDocumentDetailsResult result;
                string message;
                DateTime now = Global.GetCurrentWorkingDateTime(generalConfiguration, TerminalConfiguration, Company);
                // Arguments: no quantity overrides, no stock update, and the copy is closed, so
                // the details stay on the table document until it is paid.
                BillDocumentHeader = CreateDocumentWithDetails(ApplicationInfo, Path, certificationCountry, Company, Resource, TerminalConfiguration, UserAccount, tableDocument, serviceZone.BillDocumentTypeID.Value, ids, null, false, true, now, out result, out message);
                if (result == eCreateDocumentFromSelectedDocumentDetailsResult.AllOk)
                {
                    // Only a fully successful bill is tagged as a bill and given the table
                    // document as its parent.
                    BillDocumentHeader.InternalType = (byte)eDocumentInternalType.Bill;
                    BillDocumentHeader.ParentDocumentHeaderID = tableDocument.ID;
                    CompanyDatabase.SubmitChanges();
                }
                return result;
            }
            catch (Exception ex)
            {
                LastException = ex;
                return eCreateDocumentFromSelectedDocumentDetailsResult.Exception;
            }
        }

        /// <summary>
        /// Pays part of a table: the selected details move to a new document, which takes the
        /// payments (and tip) already entered on the table's document and is closed as the
        /// payment document; the rest stays on the table's document. KeepDocumentHeader is the
        /// paid document.
        /// </summary>
        public eCreateDocumentFromSelectedDocumentDetailsResult CreatePayAndClosedDocumentFromDocumentDetailIDs(cApplicationInfo ApplicationInfo, WebUIBaseDefinitions.cCurrentSession.cPath Path, CertificationTools.eCertificationCountry certificationCountry, ValleBex.Company Company,
                                                                                                                 ResourceTools.cResource Resource, TerminalConfiguration TerminalConfiguration, UserAccount UserAccount, DocumentHeader DocumentHeader, int TableNumber, int? TableSplitNumber,
                                                                                                                 List<int> DocumentDetailIDs, int? Pax, out DocumentHeader KeepDocumentHeader, out string Message)
        {
            // Starts as the table document, so on any failure the caller keeps working with the
            // document it passed in.
            KeepDocumentHeader = DocumentHeader;
            Message = "";
            try
            {
                // Unlike CreateBillForTable, an empty selection is refused rather than taken to
                // mean the whole table.
                if (DocumentDetailIDs == null || !DocumentDetailIDs.Any())
                    return eCreateDocumentFromSelectedDocumentDetailsResult.NoDocumentDetailsSelected;

                // The split document copies the table document's type and entity and carries the
                // same table and split numbers.
                NewEmptyDocument parameters = new NewEmptyDocument()
                {
                    ApplicationInfo = ApplicationInfo,
                    CertificationCountry = certificationCountry,
                    Company = Company,
                    Resource = Resource,
                    TerminalConfiguration = TerminalConfiguration,
                    UserAccountID = UserAccount.ID,
                    BaseDocumentHeader = DocumentHeader,
                    NewDocumentTypeID = DocumentHeader.DocumentTypeID,
                    EntityID = DocumentHeader.EntityID,
                    IsPOS = true,
                    TableNumber = TableNumber,
                    TableSplitNumber = TableSplitNumber
                };
                DocumentHeader splitDocument = CreateNewEmptyDocumentHeader(parameters);
                if (splitDocument == null)
                    return eCreateDocumentFromSelectedDocumentDetailsResult.CouldntCreateSplit;
                splitDocument.Pax = Pax;
                // The tip moves to the split document and is cleared on the table document, so it
                // is charged only once.
                splitDocument.POSTipValue = DocumentHeader.POSTipValue;
                splitDocument.POSTipPercentage = DocumentHeader.POSTipPercentage;
                DocumentHeader.POSTipValue = null;
                DocumentHeader.POSTipPercentage = null;
                int sourceID = DocumentHeader.ID;
                // Every payment already entered on the table document is reassigned to the split
                // document, however much it covers.
                foreach (DocumentHeaderPayment payment in CompanyDatabase.DocumentHeaderPayments.Where(p => p.DocumentHeaderID == sourceID))
                    payment.DocumentHeaderID = splitDocument.ID;
                // Saved before the details move, so the split document already holds the payments
                // and tip when its lines arrive.
                CompanyDatabase.SubmitChanges();

                // The selected details move to the split document. The details left behind stay on
                // the table document.
                MoveDocumentDetails(DocumentDetailIDs, splitDocument.ID, false, true);

                DateTime now = Global.GetCurrentWorkingDateTime(generalConfiguration, TerminalConfiguration, Company);
                cCloseDocumentProperties closeProperties = new cCloseDocumentProperties()
                {
                    ApplicationInfo = ApplicationInfo,
                    Path = Path,
                    Company = Company,
                    Resource = Resource,
                    ApplicationSerialNumber = ApplicationInfo?.Registration?.SerialNumber,
                    CompanyCertificationCountry = certificationCountry,
                    UserAccount = UserAccount,
                    TerminalConfiguration = TerminalConfiguration,
                    DocumentHeaderID = splitDocument.ID,
                    Date = now,
                    CanUpdateDocumentDate = true,
                    CanUpdateEntityBalance = true
                };
                CloseDocument(closeProperties);
                // On a close failure the split document stays open, holding the moved details,
                // payments and tip, and KeepDocumentHeader still points at the table document.
                if (!closeProperties.Closed)
                {
                    Message = closeProperties.ErrorMessage;
                    return eCreateDocumentFromSelectedDocumentDetailsResult.CouldntCloseDocument;
                }
                // Any relation linking the closed split document to a table is deleted, so only
                // the remaining table document stays tied to the table.
                CompanyDatabase.TableRelations.DeleteAllOnSubmit(CompanyDatabase.TableRelations.Where(tr => tr.DocumentHeaderID == splitDocument.ID));
                CompanyDatabase.SubmitChanges();

                // Read back from the database so the caller gets the header as it stands after
                // closing.
                KeepDocumentHeader = CompanyDatabase.DocumentHeaders.Single(dh => dh.ID == splitDocument.ID);
                return eCreateDocumentFromSelectedDocumentDetailsResult.AllOk;
            }
            catch (Exception ex)
            {
                LastException = ex;
                Message = ex.Message;
                return eCreateDocumentFromSelectedDocumentDetailsResult.Exception;
            }
        }

        /// <summary>
        /// Returns goods of a closed document: a closed credit document of the given type with the
        /// given quantities of its details, related to it, for the entity given or the original one.
        /// </summary>
        public eCreateCreditDocumentFromDocumentResult CreateCreditDocumentFromDocument(cApplicationInfo ApplicationInfo, WebUIBaseDefinitions.cCurrentSession.cPath Path, CertificationTools.eCertificationCountry certificationCountry, ValleBex.Company Company, bool HasSAFT,
                                                                                       ResourceTools.cResource Resource, TerminalConfiguration TerminalConfiguration, UserAccount UserAccount, DocumentHeader SourceDocumentHeader, DateTime Date, int DocumentTypeID,
                                                                                       out DocumentHeader CreditDocumentHeader, out string Message, Dictionary<int, double> DetailsQuantities, string IssueReasonCode, string IssueReasonDescription, cPOSDocumentNewEntity NewEntity)
        {
            // Null until the copy runs. On CouldntCopyDetails it holds the unfinished credit
            // document.
            CreditDocumentHeader = null;
            Message = "";
            try
            {
                // Only details with a positive quantity are taken. A dictionary holding only zeros
                // or negatives counts as no selection.
                if (DetailsQuantities == null || !DetailsQuantities.Any(d => d.Value > 0))
                    return eCreateCreditDocumentFromDocumentResult.NoDocumentDetailsSelected;

                eCreateDocumentFromSelectedDocumentDetailsResult result;
                List<int> ids = DetailsQuantities.Where(d => d.Value > 0).Select(d => d.Key).ToList();
                // Stock is updated only when a license with stock control is present. A null
                // ApplicationInfo means no stock update.
                bool stock = ApplicationInfo != null && ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);
                // Passes false for closing, because the entity and the document relation must be
                // set before the credit document is closed below.
                CreditDocumentHeader = CreateDocumentWithDetails(ApplicationInfo, Path, certificationCountry, Company, Resource, TerminalConfiguration, UserAccount, SourceDocumentHeader, DocumentTypeID, ids, DetailsQuantities, stock, false, Date, out result, out Message);
                if (CreditDocumentHeader == null)
                    return eCreateCreditDocumentFromDocumentResult.CouldntCreateDocument;
                // Any result other than AllOk at this point comes from copying, since the helper
                // was not asked to close.
                if (result != eCreateDocumentFromSelectedDocumentDetailsResult.AllOk)
                    return eCreateCreditDocumentFromDocumentResult.CouldntCopyDetails;

                // A new entity replaces the one copied from the source. Null text fields become
                // empty strings, while the IDs are taken as they are.
                if (NewEntity != null)
                {
                    CreditDocumentHeader.EntityID = NewEntity.EntityID;
                    CreditDocumentHeader.EntityName = NewEntity.EntityName ?? "";
                    CreditDocumentHeader.EntityTaxPayerID = NewEntity.EntityTaxPayerID ?? "";
                    CreditDocumentHeader.EntityAddress = NewEntity.EntityAddress ?? "";
                    CreditDocumentHeader.EntityZipCode = NewEntity.EntityZipCode ?? "";
                    CreditDocumentHeader.EntityLocation = NewEntity.EntityLocation ?? "";
                    CreditDocumentHeader.EntityCountryID = NewEntity.EntityCountryID;
                    CreditDocumentHeader.EntityAreaID = NewEntity.EntityAreaID;
                    CreditDocumentHeader.EntityPhone = NewEntity.EntityPhone ?? "";
                    CreditDocumentHeader.EntityMobilePhone = NewEntity.EntityMobilePhone ?? "";
                }
                // Links the credit document to its source, with the credit total stored as both
                // the source-currency and target-currency amounts.
                CompanyDatabase.DocumentRelations.InsertOnSubmit(new DocumentRelation()
                {
                    SourceDocumentHeaderID = SourceDocumentHeader.ID,
                    TargetDocumentHeaderID = CreditDocumentHeader.ID,
                    TotalInSourceDocumentCurrency = CreditDocumentHeader.Total,
                    TotalInTargetDocumentCurrency = CreditDocumentHeader.Total
                });
                // Saved before closing, so the entity change and the relation are in place when
                // CloseDocument runs.
                CompanyDatabase.SubmitChanges();

                // The issue reason code and description are passed only on this close, unlike the
                // bill and split closes.
                cCloseDocumentProperties closeProperties = new cCloseDocumentProperties()
                {
                    ApplicationInfo = ApplicationInfo,
                    Path = Path,
                    Company = Company,
                    Resource = Resource,
                    ApplicationSerialNumber = ApplicationInfo?.Registration?.SerialNumber,
                    CompanyCertificationCountry = certificationCountry,
                    UserAccount = UserAccount,
                    TerminalConfiguration = TerminalConfiguration,
                    DocumentHeaderID = CreditDocumentHeader.ID,
                    Date = Date,
                    CanUpdateDocumentDate = true,
                    CanUpdateEntityBalance = true,
                    IssueReasonCode = IssueReasonCode,
                    IssueReasonDescription = IssueReasonDescription
                };
                CloseDocument(closeProperties);
                if (!closeProperties.Closed)
                {
                    Message = closeProperties.ErrorMessage;
                    return eCreateCreditDocumentFromDocumentResult.CouldntCloseDocument;
                }
                return eCreateCreditDocumentFromDocumentResult.AllOk;
            }
            catch (Exception ex)
            {
                LastException = ex;
                Message = ex.Message;
                return eCreateCreditDocumentFromDocumentResult.Exception;
            }
        }

        #region Discounts on the document

        /// <summary>
        /// Gives the selected details (all when none is selected) a discount percentage.
        /// </summary>
        public bool SetDocumentDiscount(bool UpdateStock, DateTime CurrentDateTime, DocumentHeader DocumentHeader, float DiscountPercentage, List<int> DocumentDetailIDs, out List<Tuple<int, int>> SplitResult)
        {
            // Percentage overload: the amount is passed as 0, so the percentage is used as given.
            return AssignDiscountToDocument(UpdateStock, CurrentDateTime, DocumentHeader, DiscountPercentage, 0, DocumentDetailIDs, out SplitResult);
        }

        /// <summary>
        /// Spreads a discount amount over the selected details (all when none is selected) in
        /// proportion to their totals, as a discount percentage on each.
        /// </summary>
        public bool SetDocumentDiscount(bool UpdateStock, DateTime CurrentDateTime, DocumentHeader DocumentHeader, decimal DiscountAmount, List<int> DocumentDetailIDs, out List<Tuple<int, int>> SplitResult)
        {
            // Amount overload: the percentage is passed as 0 and is replaced by the one computed
            // from the amount. An amount of 0 therefore removes the discount.
            return AssignDiscountToDocument(UpdateStock, CurrentDateTime, DocumentHeader, 0, DiscountAmount, DocumentDetailIDs, out SplitResult);
        }

        /// <summary>
        /// Sets the second discount of the details: a percentage, or the one an amount is worth
        /// over their total before it; zero for both removes the discount. Gives, for each detail,
        /// its ID before and after.
        /// </summary>
        public bool AssignDiscountToDocument(bool UpdateStock, DateTime CurrentDateTime, DocumentHeader DocumentHeader, float DiscountPercentage, decimal DiscountAmount, List<int> DocumentDetailIDs, out List<Tuple<int, int>> SplitResult)
        {
            // Each pair holds a detail's ID before and after ReplaceDocumentDetail, so callers can
            // map old IDs to new ones.
            SplitResult = new List<Tuple<int, int>>();
            int documentHeaderID = DocumentHeader.ID;
            // Descriptive and canceled details never get a discount, even when they are selected.
            var query = CompanyDatabase.DocumentDetails.Where(dd => dd.DocumentHeaderID == documentHeaderID && !dd.IsDescriptive && !dd.IsCanceled);
            if (DocumentDetailIDs != null && DocumentDetailIDs.Any())
                query = query.Where(dd => DocumentDetailIDs.Contains(dd.ID));
            List<int> ids = query.Select(dd => dd.ID).ToList();
            // A selection that matches no eligible detail returns false, and nothing changes.
            if (!ids.Any())
                return false;

            // The base is the selection's total with taxes before discounts. An empty sum becomes
            // 0.
            decimal baseTotal = query.Sum(dd => (decimal?)dd.TotalWithTaxesBeforeDiscounts) ?? 0;
            float percentage = DiscountPercentage;
            if (DiscountAmount != 0)
            {
                // An amount needs a positive base no larger than the amount allows. For example, a
                // base of 80 and an amount of 100 returns false.
                if (baseTotal <= 0 || DiscountAmount > baseTotal)
                    return false;
                // Example: a base of 80.00 and an amount of 20.00 give 20 * 100 / 80 = 25 percent
                // on each detail.
                percentage = (float)(DiscountAmount * 100 / baseTotal);
            }
            // Checked before anything is written, so a negative amount or a percentage outside 0
            // to 100 leaves the document unchanged.
            if (percentage < 0 || percentage > 100)
                return false;

            Currency currency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(DocumentHeader.DocumentCurrencyID);
            BFDocumentCalculation bfCalc = new BFDocumentCalculation(CompanyDatabase, generalConfiguration);
            foreach (int id in ids)
            {
                cEditingDocumentDetail detail;
                if (!LoadFromDocumentDetailID(id, out detail))
                    continue;
                // The second discount is overwritten, not added to. The first discount is left as
                // it was.
                detail.DiscountPercentage2 = percentage;
                bfCalc.RecalculateDocumentDetailValues(DocumentHeader, currency, ref detail);
                ReplaceDocumentDetail(UpdateStock, DocumentHeader, id, ref detail, CurrentDateTime);
                // A detail that failed to load gets no pair, so SplitResult can be shorter than
                // the selection.
                SplitResult.Add(new Tuple<int, int>(id, detail.ID));
            }
            return true;
        }

        /// <summary>
        /// Shares a menu's price among its components (in proportion to their own prices), so
        /// the components add up to the menu.
        /// </summary>
        public void CalculateMenuComponentsPrices(bool UpdateStock, DocumentHeader DocumentHeader, DocumentDetail MenuDocumentDetail, DateTime CurrentDateTime)
        {
            int menuID = MenuDocumentDetail.ID;
            // Components are the details that have the menu as their parent and the menu-component
            // type. They keep the database's order, which decides which component takes the
            // remainder.
            List<DocumentDetail> components = CompanyDatabase.DocumentDetails.Where(dd => dd.ParentDocumentDetailID == menuID && dd.InternalType == (byte)eDocumentDetailInternalType.MenuComponent).ToList();
            if (!components.Any())
                return;
            Currency currency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(DocumentHeader.DocumentCurrencyID);
            BFCalculation bfCalculation = new BFCalculation(CompanyDatabase, generalConfiguration);
            BFDocumentCalculation bfCalc = new BFDocumentCalculation(CompanyDatabase, generalConfiguration);
            // The weights are the components' own totals before discounts. The amount to share is
            // the menu's total with taxes.
            decimal componentsTotal = components.Sum(c => c.TotalWithTaxesBeforeDiscounts);
            decimal remaining = MenuDocumentDetail.TotalWithTaxes;
            for (int i = 0; i < components.Count; i++)
            {
                DocumentDetail component = components[i];
                // Example: a menu of 10.00 with components of 4.00, 6.00 and 5.00 (15.00 in all)
                // gives 2.67, then 4.00, and the last takes 10.00 - 6.67 = 3.33. When every weight
                // is 0, each share is the total divided by the component count.
                decimal share = i == components.Count - 1 ? remaining
                              : bfCalculation.Round(componentsTotal == 0 ? MenuDocumentDetail.TotalWithTaxes / components.Count : MenuDocumentDetail.TotalWithTaxes * component.TotalWithTaxesBeforeDiscounts / componentsTotal, currency.DocumentRounding);
                // The rounded shares are taken off the menu total as they go, so the last
                // component absorbs the rounding and the shares add up to the menu exactly.
                remaining -= share;
                cEditingDocumentDetail detail = LoadFromDocumentDetail(component);
                // The share becomes a unit price by dividing by the quantity. A quantity of zero
                // gives a price of 0.
                detail.UnitaryPriceWithTaxesBeforeDiscounts = detail.Quantity == 0 ? 0 : share / (decimal)detail.Quantity;
                // Both discounts are cleared, so each component's total equals its share with
                // nothing taken off.
                detail.DiscountPercentage1 = 0;
                detail.DiscountPercentage2 = 0;
                // The unit price before discounts is named as the value the other fields are
                // worked out from.
                bfCalc.RecalculateDocumentDetailValues(DocumentHeader, currency, ref detail, eDocumentDetailOriginalValueField.UnitaryPriceWithTaxesBeforeDiscounts);
                ReplaceDocumentDetail(UpdateStock, DocumentHeader, component.ID, ref detail, CurrentDateTime);
            }
        }

        #endregion

        #region Requests

        /// <summary>
        /// The selected details grouped by the preparation center that prepares each article in
        /// the service zone (limited, for a fire reason, to that reason's centers).
        /// </summary>
        public Dictionary<BFPrint.cDocumentDetailPreparationCenterRequestPrintType, BFPrint.cDetailsContent> GetSelectDocumentDetailsContentByPreparationCenter(int ServiceZoneID, List<int> DocumentDetailIDs, FireReason FireReason)
        {
            Dictionary<BFPrint.cDocumentDetailPreparationCenterRequestPrintType, BFPrint.cDetailsContent> result = new Dictionary<BFPrint.cDocumentDetailPreparationCenterRequestPrintType, BFPrint.cDetailsContent>();
            // Null means no limit by center. A fire reason with no centers gives an empty list,
            // and then no detail passes.
            List<int> allowedCenters = null;
            if (FireReason != null)
            {
                int fireReasonID = FireReason.ID;
                allowedCenters = CompanyDatabase.FireReasonPreparationCenters.Where(frpc => frpc.FireReasonID == fireReasonID).Select(frpc => frpc.PreparationCenterID).ToList();
            }

            // A detail appears once for each active preparation center its article is assigned to
            // in this zone. Details whose article has no such center are left out. The SortOrder
            // ordering keeps each group's lines in document order.
            var details = (from dd in CompanyDatabase.DocumentDetails
                           join sza in CompanyDatabase.ServiceZoneArticles on dd.ArticleID equals sza.ArticleID
                           join pc in CompanyDatabase.PreparationCenters on sza.PreparationCenterID equals pc.ID
                           where DocumentDetailIDs.Contains(dd.ID) && sza.ServiceZoneID == ServiceZoneID && sza.Type == (byte)ServiceZoneArticle.eType.PreparationCenter && pc.IsActive
                           orderby dd.SortOrder
                           select new { dd, pc }).ToList();
            foreach (var item in details)
            {
                // With a fire reason, centers outside its list are skipped.
                if (allowedCenters != null && !allowedCenters.Contains(item.pc.ID))
                    continue;
                // The key pairs the center with the detail's document. A new key is built for each
                // detail, so grouping depends on how this key type compares for equality.
                BFPrint.cDocumentDetailPreparationCenterRequestPrintType key = new BFPrint.cDocumentDetailPreparationCenterRequestPrintType() { PreparationCenter = item.pc, DicKey = item.dd.DocumentHeaderID };
                BFPrint.cDetailsContent content;
                if (!result.TryGetValue(key, out content))
                {
                    content = new BFPrint.cDetailsContent();
                    result.Add(key, content);
                }
                content.Add(new BFPrint.cDetailContent(item.dd, item.dd.Article, item.dd.Unit));
            }
            return result;
        }

        /// <summary>
        /// A cancel reason by its description, created (as active) when asked and missing.
        /// </summary>
        public RequestCancelReason GetCancelReasonFromDescription(string Description, bool CreateIfNotExists)
        {
            // A null or blank description returns null, and nothing is created.
            if (string.IsNullOrWhiteSpace(Description))
                return null;
            // The description is trimmed before it is looked up and stored, so lookups and new
            // records match on the trimmed text.
            string description = Description.Trim();
            RequestCancelReason reason = CompanyDatabase.RequestCancelReasons.FirstOrDefault(r => r.Description == description);
            // When the reason is missing and creation is not asked for, null is returned.
            if (reason == null && CreateIfNotExists)
            {
                // A new reason is active, has type 0, and is saved at once.
                reason = new RequestCancelReason() { Description = description, IsActive = true, Type = 0 };
                CompanyDatabase.RequestCancelReasons.InsertOnSubmit(reason);
                CompanyDatabase.SubmitChanges();
            }
            return reason;
        }

        /// <summary>
        /// The message telling what an article still needs before it can be requested.
        /// </summary>
        public bool GetHasAllInformationStatusMessage(ResourceTools.cResource Resource, eInventoryAddArticleResult HasAllInformationResult, out string Message)
        {
            // Returns true with a resource message for the four missing-information results
            // (matrix, batch, issue number, serial number). Any other result returns false with an
            // empty message.
            switch (HasAllInformationResult)
            {
                case eInventoryAddArticleResult.RequiresMatrix: Message = Resource.GetString("InventoryImportErrorRequiresMatrix"); return true;
                case eInventoryAddArticleResult.RequiresBatch: Message = Resource.GetString("InventoryImportErrorRequiresBatch"); return true;
                case eInventoryAddArticleResult.RequiresIssueNumber: Message = Resource.GetString("InventoryImportErrorRequiresIssueNumber"); return true;
                case eInventoryAddArticleResult.RequiresSerialNumber: Message = Resource.GetString("InventoryImportErrorRequiresSerialNumber"); return true;
                default: Message = ""; return false;
            }
        }

        #endregion
    }
}
