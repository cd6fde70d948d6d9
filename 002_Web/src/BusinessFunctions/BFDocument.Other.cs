/*
 * Works out budgeting stock coverage, copies document details, issues settlement documents,
 * settles orders, and checks electronic delivery, printing and SAF-T content rules for documents.
 * CalculateBudgetingQuantities fills one shared dictionaries object, and the four budgeting
 * getters read from it, so the getters only have values after a calculation or a
 * SetBudgetingCalculationDictionaries call. CreateDocumentFromSettlement creates a header, copies
 * the base document's details into it through CopyDocumentDetails, then recalculates, closes and
 * e-mails the document. Failures in the copy and settlement paths are caught and kept in
 * LastException. The whole-order ResolveOrder runs the partial one for each pending detail.
 * DocumentContentIsValid runs the private content check once for the document's type and, if asked
 * and it fails, once more for an alternative type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorneTia;
using Web.MTransactions;

namespace Web.BusinessFunctions
{
    /// <summary>
    /// Copies of documents, settlements, orders, budgeting quantities and the electronic and
    /// legal content checks of documents.
    /// </summary>
    public partial class BFDocument
    {
        /// <summary>
        /// Per detail (and per component) of a budgeting document: the quantity the stock covers
        /// and the quantity that must still be bought.
        /// </summary>
        [Serializable]
        public class cBudgetingCalculationDictionaries
        {
            /// <summary>
            /// Keyed by DocumentDetail ID. Values are in the detail's own unit, because the
            /// calculation divides base quantities by UnitAbsoluteValue.
            /// </summary>
            public Dictionary<int, double> DocumentDetailQuantityInStock = new Dictionary<int, double>();
            public Dictionary<int, double> DocumentDetailQuantityRequiredToPurchase = new Dictionary<int, double>();
            /// <summary>
            /// Keyed by DocumentDetailComposition ID, in the component's unit. Component IDs and
            /// detail IDs are kept in separate dictionaries, so equal numbers don't clash.
            /// </summary>
            public Dictionary<int, double> DocumentDetailCompositionQuantityInStock = new Dictionary<int, double>();
            public Dictionary<int, double> DocumentDetailCompositionQuantityRequiredToPurchase = new Dictionary<int, double>();
        }

        /// <summary>
        /// Replaced as a whole by each calculation. IDs that are not present read as 0 through
        /// GetValue.
        /// </summary>
        private cBudgetingCalculationDictionaries budgetingCalculationDictionaries = new cBudgetingCalculationDictionaries();

        /// <summary>
        /// Returns the same instance the getters read, so changes made through the returned object
        /// show in their results.
        /// </summary>
        public cBudgetingCalculationDictionaries GetBudgetingCalculationDictionaries()
        {
            return budgetingCalculationDictionaries;
        }

        public void SetBudgetingCalculationDictionaries(cBudgetingCalculationDictionaries Dictionaries)
        {
            // A null argument resets to empty dictionaries, so the getters return 0 afterwards
            // instead of failing on a null reference.
            budgetingCalculationDictionaries = Dictionaries ?? new cBudgetingCalculationDictionaries();
        }

        /// <summary>
        /// Shares the stock of each warehouse among the budget's details in their order: each
        /// takes what it needs (its quantity, raised by the budget's percentage when that is set
        /// on quantities and the updated values are shown) from what earlier details left; what
        /// the stock doesn't cover must be bought. Components of composed articles are counted
        /// the same way.
        /// </summary>
        public void CalculateBudgetingQuantities(int DocumentHeaderID, eBudgetingAddPercentageToField FieldToAddPercentage, float? PercentageToAdd, eDocumentIssuePresentedValues PresentedValues)
        {
            // Starts from fresh dictionaries, so IDs left over from an earlier document or call
            // don't survive.
            budgetingCalculationDictionaries = new cBudgetingCalculationDictionaries();
            // The percentage is applied only when all three conditions hold, for example Quantity,
            // 10 and Updated give 1 + 10 / 100.0 = 1.1. Any other combination leaves the factor at
            // 1, and a null percentage also gives 1.
            double factor = FieldToAddPercentage == eBudgetingAddPercentageToField.Quantity && PercentageToAdd.HasValue && PresentedValues == eDocumentIssuePresentedValues.Updated ? 1 + PercentageToAdd.Value / 100.0 : 1;
            BFArticle bfArticle = new BFArticle(CompanyDatabase, generalConfiguration);
            // Stock still unallocated, keyed by "warehouse|article|matrix". It is shared by all
            // details and components, so each one only sees what earlier ones left.
            Dictionary<string, double> available = new Dictionary<string, double>();
            // Returns the remaining stock for a key that was already used, otherwise the current
            // stock read from BFArticle, clamped at 0 so negative stock counts as none. The lambda
            // never writes to the dictionary; the caller stores what is left.
            Func<int, int, int?, double> takeStock = (warehouseID, articleID, matrixID) =>
            {
                // A null matrixID formats as an empty string, giving keys such as "3|7|". These
                // match the component keys built below, so a detail without a matrix and a
                // component of the same article in the same warehouse draw on the same stock.
                string key = string.Format("{0}|{1}|{2}", warehouseID, articleID, matrixID);
                double stock;
                if (!available.TryGetValue(key, out stock))
                    stock = Math.Max(0, bfArticle.GetStock(warehouseID, articleID, matrixID, null, null, null, null));
                return stock;
            };

            // Descriptive lines are left out. SortOrder decides who gets stock first: earlier
            // details are covered before later ones.
            foreach (DocumentDetail detail in CompanyDatabase.DocumentDetails.Where(dd => dd.DocumentHeaderID == DocumentHeaderID && !dd.IsDescriptive).OrderBy(dd => dd.SortOrder).ToList())
            {
                // A warehouse set on the detail wins over the header's source warehouse.
                int warehouseID = detail.SourceWarehouseID ?? detail.DocumentHeader.SourceWarehouseID;
                // Required quantity in base units. For example, quantity 4 with a unit value of 12
                // and a factor of 1.1 gives 52.8.
                double required = detail.Quantity * detail.UnitAbsoluteValue * factor;
                string key = string.Format("{0}|{1}|{2}", warehouseID, detail.ArticleID, detail.ArticleMatrixID);
                double stock = takeStock(warehouseID, detail.ArticleID, detail.ArticleMatrixID);
                // With stock 30 and 52.8 required, covered is 30 and nothing is left for later
                // details. That gives 30 / 12 = 2.5 in stock and 22.8 / 12 = 1.9 to purchase.
                double covered = Math.Min(stock, required);
                available[key] = stock - covered;
                // Guards the division only. With a unit value of 0 the required quantity is
                // already 0, so both results are 0.
                double unit = detail.UnitAbsoluteValue == 0 ? 1 : detail.UnitAbsoluteValue;
                budgetingCalculationDictionaries.DocumentDetailQuantityInStock[detail.ID] = covered / unit;
                budgetingCalculationDictionaries.DocumentDetailQuantityRequiredToPurchase[detail.ID] = (required - covered) / unit;

                foreach (DocumentDetailComposition component in detail.DocumentDetailCompositions.OrderBy(c => c.SortOrder))
                {
                    // The component's per-parent quantity times the parent's total quantity, in
                    // base units. For example, 2 per parent with a parent total of 5, a unit value
                    // of 1 and a factor of 1 gives 10.
                    double componentRequired = component.Quantity * component.ParentTotalQuantity * component.UnitAbsoluteValue * factor;
                    // The matrix part is always empty, matching takeStock called with a null
                    // matrix, so components never draw on matrix-specific stock.
                    string componentKey = string.Format("{0}|{1}|", component.SourceWarehouseID, component.ArticleComponentID);
                    double componentStock = takeStock(component.SourceWarehouseID, component.ArticleComponentID, null);
                    double componentCovered = Math.Min(componentStock, componentRequired);
                    available[componentKey] = componentStock - componentCovered;
                    double componentUnit = component.UnitAbsoluteValue == 0 ? 1 : component.UnitAbsoluteValue;
                    budgetingCalculationDictionaries.DocumentDetailCompositionQuantityInStock[component.ID] = componentCovered / componentUnit;
                    budgetingCalculationDictionaries.DocumentDetailCompositionQuantityRequiredToPurchase[component.ID] = (componentRequired - componentCovered) / componentUnit;
                }
            }
        }

        /// <summary>
        /// Missing IDs give 0, so a detail that was not calculated, or was descriptive, reads as
        /// nothing in stock and nothing to buy.
        /// </summary>
        private static double GetValue(Dictionary<int, double> Dictionary, int ID)
        {
            double value;
            return Dictionary.TryGetValue(ID, out value) ? value : 0;
        }

        /// <summary>
        /// Meaningful only after CalculateBudgetingQuantities or
        /// SetBudgetingCalculationDictionaries for the document that owns the detail.
        /// </summary>
        public double GetBudgetingDocumentDetailQuantityInStock(int DocumentDetailID)
        {
            return GetValue(budgetingCalculationDictionaries.DocumentDetailQuantityInStock, DocumentDetailID);
        }

        public double GetBudgetingDocumentDetailQuantityRequiredToPurchase(int DocumentDetailID)
        {
            return GetValue(budgetingCalculationDictionaries.DocumentDetailQuantityRequiredToPurchase, DocumentDetailID);
        }

        /// <summary>
        /// Same lookup as for details, but over the component dictionaries and keyed by
        /// DocumentDetailComposition ID.
        /// </summary>
        public double GetBudgetingDocumentDetailCompositionQuantityInStock(int DocumentDetailCompositionID)
        {
            return GetValue(budgetingCalculationDictionaries.DocumentDetailCompositionQuantityInStock, DocumentDetailCompositionID);
        }

        public double GetBudgetingDocumentDetailCompositionQuantityRequiredToPurchase(int DocumentDetailCompositionID)
        {
            return GetValue(budgetingCalculationDictionaries.DocumentDetailCompositionQuantityRequiredToPurchase, DocumentDetailCompositionID);
        }

        #region Copies

        /// <summary>
        /// Copies the details of a document into another. Details whose article is not sold in
        /// the target's service zone, or has not enough stock (when checked), are skipped and
        /// reported by reason. Prices are kept or taken again for the target's price type.
        /// </summary>
        public eCopyDocumentDetails CopyDocumentDetails(cApplicationInfo ApplicationInfo, int SourceDocumentHeaderID, int TargetDocumentHeaderID, bool UpdateStock, bool CheckStock, bool CheckAvailableInServiceZone, bool KeepPrices, out Dictionary<eCopyDocumentDetailResult, List<string>> SkippedDocumentDetails)
        {
            // Created before the try block, so the out value is never null. After an exception it
            // holds whatever was skipped before the failure.
            SkippedDocumentDetails = new Dictionary<eCopyDocumentDetailResult, List<string>>();
            try
            {
                // Single throws when the target is missing. The catch block turns that into the
                // Exception result.
                DocumentHeader target = CompanyDatabase.DocumentHeaders.Single(dh => dh.ID == TargetDocumentHeaderID);
                TerminalConfiguration terminalConfiguration = GetTerminalConfiguration(target.TerminalConfigurationID);
                // The service zone comes from the target document's terminal configuration, not
                // from the user's session.
                ServiceZone serviceZone = CompanyDatabase.ServiceZones.Single(sz => sz.ID == terminalConfiguration.ServiceZoneID);
                Currency currency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(target.DocumentCurrencyID);
                BFArticle bfArticle = new BFArticle(CompanyDatabase, generalConfiguration);
                BFDocumentCalculation bfCalc = new BFDocumentCalculation(CompanyDatabase, generalConfiguration);
                // One timestamp is shared by every inserted detail of this copy.
                DateTime now = DateTime.Now;

                foreach (int documentDetailID in GetOrderedDocumentDetails(SourceDocumentHeaderID, false))
                {
                    cEditingDocumentDetail detail;
                    // Details that fail to load are skipped without being reported in
                    // SkippedDocumentDetails.
                    if (!LoadFromDocumentDetailID(documentDetailID, out detail))
                        continue;
                    string articleCode = detail.Article?.ArticleCode ?? detail.TypedArticleCode;
                    // Descriptive lines skip the service zone check.
                    if (CheckAvailableInServiceZone && !detail.IsDescriptive && !bfArticle.IsAvailableForServiceZone(serviceZone, detail.ArticleID))
                    {
                        AddSkipped(SkippedDocumentDetails, eCopyDocumentDetailResult.NotAvailableInServiceZone, articleCode);
                        continue;
                    }
                    // The ID, position and relations of the source detail are cleared, so the copy
                    // carries none of them into the target.
                    detail.ID = 0;
                    detail.SortOrder = 0;
                    detail.DocumentDetailRelations = new List<cEditingDocumentDetailRelation>();
                    // "=" is kept for descriptive lines and for lines that don't move stock. Any
                    // other line takes the target header's stock transaction type, so a "-" line
                    // copied into a "+" document becomes "+".
                    detail.StockTransactionType = detail.IsDescriptive || detail.StockTransactionType == "=" ? "=" : target.StockTransactionType;
                    // Only the quantities and the overwrite values (matrix, issue number,
                    // designation, batches, serial numbers, compositions) come from the source.
                    // Prices and everything else are filled in by
                    // SetDocumentDetailWithArticleInformation for the target header and currency.
                    // The header is passed by ref through a separate local, so a reassignment
                    // inside cannot replace target.
                    if (!KeepPrices && !detail.IsDescriptive)
                    {
                        DocumentHeader targetHeader = target;
                        cEditingDocumentDetail fresh = new cEditingDocumentDetail() { Quantity = detail.Quantity, QuantityX = detail.QuantityX, QuantityY = detail.QuantityY, QuantityZ = detail.QuantityZ };
                        SetDocumentDetailWithArticleInformation(CertificationTools.eCertificationCountry.None, ref targetHeader, currency, ref fresh, detail.Article, new cSetDocumentDetailOverwriteInformation() { ArticleMatrix = detail.ArticleMatrix, ArticleIssueNumber = detail.ArticleIssueNumber, Designation = detail.Designation, DocumentDetailBatches = detail.DocumentDetailBatches, DocumentDetailSerialNumbers = detail.DocumentDetailSerialNumbers, DocumentDetailCompositions = detail.DocumentDetailCompositions });
                        detail = fresh;
                    }
                    else if (!detail.IsDescriptive)
                    {
                        // Prices are kept, but values such as totals are recalculated for the
                        // target header and currency.
                        bfCalc.RecalculateDocumentDetailValues(target, currency, ref detail);
                    }
                    // The stock check runs after prices are set and before the insert. A failure
                    // skips the line, reports it as NoStock and continues with the next.
                    if (CheckStock && !HasEnoughStockForInsertingDocumentDetail(target, detail))
                    {
                        AddSkipped(SkippedDocumentDetails, eCopyDocumentDetailResult.NoStock, articleCode);
                        continue;
                    }
                    InsertDocumentDetail(UpdateStock, target, ref detail, now);
                }
                // AllOk is returned even when lines were skipped; callers must inspect
                // SkippedDocumentDetails.
                return eCopyDocumentDetails.AllOk;
            }
            catch (Exception ex)
            {
                // The loop stops at the failing detail. Nothing here undoes details already
                // inserted.
                LastException = ex;
                return eCopyDocumentDetails.Exception;
            }
        }

        /// <summary>
        /// Groups article codes by reason and creates each list on first use. Repeated codes are
        /// kept as separate entries.
        /// </summary>
        private static void AddSkipped(Dictionary<eCopyDocumentDetailResult, List<string>> Skipped, eCopyDocumentDetailResult Reason, string Value)
        {
            List<string> values;
            if (!Skipped.TryGetValue(Reason, out values))
            {
                values = new List<string>();
                Skipped.Add(Reason, values);
            }
            values.Add(Value);
        }

        /// <summary>
        /// Issues the document of a settlement period for an entity: a copy of the settlement's
        /// base document, of the settlement's type, for the entity (and addresses), closed and
        /// sent by e-mail when asked and the entity wants it.
        /// </summary>
        public DocumentHeader CreateDocumentFromSettlement(WebUIBaseDefinitions Page, DateTime ProcessDate, Settlement Settlement, Entity Entity, EntityAddress EntityAddress, EntityAddress EntityUnloadAddress, bool CloseDocument, out eEmailSendResult EmailSendResult, out string ErrorMessage)
        {
            // Both outputs are set before anything can fail, so callers always get defined values.
            EmailSendResult = eEmailSendResult.NotDefined;
            ErrorMessage = "";
            try
            {
                DocumentHeader baseDocument = CompanyDatabase.DocumentHeaders.Single(dh => dh.ID == Settlement.BaseDocumentHeaderID);
                DocumentHeader documentHeader = CreateNewEmptyDocumentHeader(new NewEmptyDocument()
                {
                    ApplicationInfo = Page.CurrentSession.ApplicationInfo,
                    CertificationCountry = Page.CurrentSession.CompanyCertificationCountry,
                    Company = Page.CurrentSession.Company,
                    Resource = Page.Resource,
                    TerminalConfiguration = Page.CurrentSession.TerminalConfiguration,
                    UserAccountID = Page.CurrentSession.UserAccount.ID,
                    BaseDocumentHeader = baseDocument,
                    NewDocumentTypeID = Settlement.DocumentTypeID,
                    EntityID = Entity.ID
                });
                // A null header is reported as no active document serial, with the message read
                // from the page resources.
                if (documentHeader == null)
                {
                    ErrorMessage = Page.Resource.GetString("DocumentIssueErrorNoDocumentSerialActive");
                    return null;
                }

                documentHeader.SettlementID = Settlement.ID;
                documentHeader.SettlementProcessDate = ProcessDate;
                documentHeader.Remarks = baseDocument.Remarks;
                // The base document's payment condition is copied only when the settlement doesn't
                // update it. Otherwise the value set by CreateNewEmptyDocumentHeader stays.
                if (!Settlement.UpdateDocumentHeaderPaymentCondition)
                    documentHeader.PaymentConditionID = baseDocument.PaymentConditionID;
                // Addresses replace the header's values only when given; a null address leaves the
                // values from header creation untouched.
                if (EntityAddress != null)
                {
                    documentHeader.EntityAddress = EntityAddress.Address;
                    documentHeader.EntityZipCode = EntityAddress.ZipCode;
                    documentHeader.EntityLocation = EntityAddress.Location;
                    documentHeader.EntityCountryID = EntityAddress.CountryID;
                }
                if (EntityUnloadAddress != null)
                {
                    documentHeader.UnloadAddressDesignation = EntityUnloadAddress.Designation;
                    documentHeader.UnloadAddress = EntityUnloadAddress.Address;
                    documentHeader.UnloadZipCode = EntityUnloadAddress.ZipCode;
                    documentHeader.UnloadLocation = EntityUnloadAddress.Location;
                    documentHeader.UnloadCountryID = EntityUnloadAddress.CountryID;
                }
                // Stores the header changes before CopyDocumentDetails loads the target header by
                // its ID.
                CompanyDatabase.SubmitChanges();

                // Stock moves with the copied lines only when the license includes stock control.
                bool stock = Page.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);
                Dictionary<eCopyDocumentDetailResult, List<string>> skipped;
                // The copy runs without stock or service zone checks and keeps the base document's
                // prices. On failure the header created so far is still returned, together with
                // the error message.
                if (CopyDocumentDetails(Page.CurrentSession.ApplicationInfo, baseDocument.ID, documentHeader.ID, stock, false, false, true, out skipped) != eCopyDocumentDetails.AllOk)
                {
                    ErrorMessage = LastException?.Message ?? "";
                    return documentHeader;
                }
                // The period's dates go into the detail remarks as "from - to".
                if (Settlement.UpdateDocumentDetailsRemarks)
                {
                    // The period ends one day before the date AddPeriodicity returns for the
                    // process date. A null Days is passed as 0.
                    DateTime periodEnd = new BFSettlement(CompanyDatabase).AddPeriodicity(ProcessDate, (eSettlementPeriodicity)Settlement.Periodicity, Settlement.Days ?? 0).AddDays(-1);
                    // Every non-descriptive line gets the same remark, replacing what was there.
                    // The dates use the current culture's short date format.
                    foreach (DocumentDetail detail in CompanyDatabase.DocumentDetails.Where(dd => dd.DocumentHeaderID == documentHeader.ID && !dd.IsDescriptive))
                        detail.Remarks = string.Format("{0:d} - {1:d}", ProcessDate, periodEnd);
                    CompanyDatabase.SubmitChanges();
                }
                // Totals are recalculated after the copy and the remark changes, before the
                // settlement records the document date.
                new BFDocumentCalculation(CompanyDatabase, generalConfiguration).RecalculateDocumentValues(documentHeader);
                Settlement.LastDocumentDate = documentHeader.DocumentDate;
                CompanyDatabase.SubmitChanges();

                if (CloseDocument)
                {
                    // Closing may not change the document date but may update the entity's
                    // balance.
                    cCloseDocumentProperties closeProperties = new cCloseDocumentProperties()
                    {
                        ApplicationInfo = Page.CurrentSession.ApplicationInfo,
                        Path = Page.CurrentSession.Path,
                        Company = Page.CurrentSession.Company,
                        Resource = Page.Resource,
                        ApplicationSerialNumber = Page.CurrentSession.ApplicationInfo.Registration.SerialNumber,
                        CompanyCertificationCountry = Page.CurrentSession.CompanyCertificationCountry,
                        UserAccount = Page.CurrentSession.UserAccount,
                        TerminalConfiguration = Page.CurrentSession.TerminalConfiguration,
                        DocumentHeaderID = documentHeader.ID,
                        Date = documentHeader.DocumentDate,
                        CanUpdateDocumentDate = false,
                        CanUpdateEntityBalance = true
                    };
                    this.CloseDocument(closeProperties);
                    // The error message from closing replaces ErrorMessage, even when it is empty.
                    ErrorMessage = closeProperties.ErrorMessage;

                    // E-mail is tried only when the document really closed and the entity accepts
                    // documents by e-mail.
                    if (closeProperties.Closed && Entity.SendDocumentsByEmail)
                    {
                        string emails = new BFEntity(CompanyDatabase, generalConfiguration).GetEntityEmailAddressesForReceivingIssuedDocuments(Entity);
                        // Without addresses nothing is sent, and EmailSendResult stays NotDefined.
                        if (!string.IsNullOrEmpty(emails))
                        {
                            DocumentType documentType = GetDocumentTypeFromID(documentHeader.DocumentTypeID);
                            BFPrint bfPrint = new BFPrint(CompanyDatabase, Page.CurrentSession.ApplicationInfo);
                            // The report is generated without printing and sent to the entity's
                            // addresses. Archiving follows the document type, and the send result
                            // is read back from the print object afterwards.
                            bfPrint.GenerateAndPrintReport(new BFPrint.cGenerateAndPrintReportOptions()
                            {
                                Page = Page as WebUIBasePage,
                                Company = Page.CurrentSession.Company,
                                CompanyCertificationCountry = Page.CurrentSession.CompanyCertificationCountry,
                                Template = new BFPrint.cReportTemplate(PathTools.GetFullReportName(PathTools.eContentType.DocumentTemplates, Page.CurrentSession.Company.Number, documentType.ReportName, false)),
                                TerminalConfiguration = Page.CurrentSession.TerminalConfiguration,
                                Path = Page.CurrentSession.Path,
                                Resource = Page.Resource,
                                DocumentHeader = documentHeader,
                                Archive = documentType.ArchivePrintedDocument,
                                DocumentPrintOptions = eDocumentPrintOptions.GenerateOnly,
                                EmailToSendPrintDocument = new BFPrint.cEmailToSendPrintDocument(emails),
                                UniqueID = documentHeader.ID
                            });
                            EmailSendResult = bfPrint.LastPrintReportEmailSendResult;
                        }
                    }
                }
                return documentHeader;
            }
            catch (Exception ex)
            {
                // Returns null even when the header was already created and saved before the
                // failure.
                LastException = ex;
                ErrorMessage = ex.Message;
                return null;
            }
        }

        #endregion

        #region Orders

        /// <summary>
        /// Settles a whole order: every detail counts as delivered, what was still pending no
        /// longer counts as ordered stock, and the order is marked liquidated.
        /// </summary>
        public void ResolveOrder(bool UpdateStock, DocumentHeader OrderDocumentHeader)
        {
            // The list is materialized first because each per-detail resolve submits changes while
            // the loop runs. Lines already fully delivered are passed over.
            foreach (DocumentDetail detail in CompanyDatabase.DocumentDetails.Where(dd => dd.DocumentHeaderID == OrderDocumentHeader.ID && !dd.IsDescriptive).ToList())
            {
                double pending = detail.Quantity - detail.DeliveredQuantity;
                if (pending > 0)
                    ResolveOrder(UpdateStock, OrderDocumentHeader, detail, pending, detail.QuantityX, detail.QuantityY, detail.QuantityZ);
            }
            // The header is reloaded and marked liquidated unconditionally. An order with no
            // pending lines, or only descriptive ones, is marked too.
            DocumentHeader stored = CompanyDatabase.DocumentHeaders.Single(dh => dh.ID == OrderDocumentHeader.ID);
            stored.IsOrderLiquidated = true;
            CompanyDatabase.SubmitChanges();
        }

        /// <summary>
        /// Settles part of an order detail: the quantity counts as delivered and stops counting as
        /// ordered stock; the order is liquidated once all its details are delivered.
        /// </summary>
        public void ResolveOrder(bool mustLockPendingOrderArticlesTable, DocumentHeader orderDocumentHeader, DocumentDetail orderDocumentDetail, double resolveDetailsQuantity, double settleOrderQuantity, double QuantityY, double QuantityZ)
        {
            DocumentDetail detail = CompanyDatabase.DocumentDetails.Single(dd => dd.ID == orderDocumentDetail.ID);
            // The requested quantity is capped by what is still pending. For example, quantity 10
            // with 7 delivered and 5 requested settles 3; an over-delivered line settles 0.
            double quantity = Math.Min(resolveDetailsQuantity, Math.Max(0, detail.Quantity - detail.DeliveredQuantity));
            if (quantity <= 0)
                return;
            detail.DeliveredQuantity += quantity;

            // Lines marked "=" or with no stock transaction type don't touch stock. Other lines
            // reverse their order stock sign in base units, for example 3 × 12 = 36. The first
            // argument is passed straight through as SetStock's first argument.
            if (detail.StockTransactionType != "=" && !string.IsNullOrEmpty(detail.StockTransactionType))
            {
                new BFArticle(CompanyDatabase, generalConfiguration).SetStock(mustLockPendingOrderArticlesTable, detail.ArticleID, detail.SourceWarehouseID ?? orderDocumentHeader.SourceWarehouseID, null, quantity * detail.UnitAbsoluteValue,
                                                                             detail.ArticleMatrixID, detail.ArticleIssueNumberID, null, null, detail.StockTransactionType == "+" ? "-" : "+", eTransactionType.Order, (eEntityType)orderDocumentHeader.EntityType);
            }
            // Saved before the check below, because that query reads delivered quantities from the
            // database.
            CompanyDatabase.SubmitChanges();

            DocumentHeader header = CompanyDatabase.DocumentHeaders.Single(dh => dh.ID == orderDocumentHeader.ID);
            // The order counts as liquidated once no non-descriptive line has a delivered quantity
            // below its quantity.
            if (!CompanyDatabase.DocumentDetails.Any(dd => dd.DocumentHeaderID == header.ID && !dd.IsDescriptive && dd.DeliveredQuantity < dd.Quantity))
            {
                header.IsOrderLiquidated = true;
                CompanyDatabase.SubmitChanges();
            }
        }

        #endregion

        #region Electronic documents and content

        /// <summary>
        /// How a document of the entity and serial is delivered electronically: the entity's
        /// electronic type when the serial signs documents and that type is available, else none.
        /// </summary>
        public eEntityElectronicDocumentsType DocumentElectronicCommunicationType(cApplicationInfo ApplicationInfo, int? EntityID, int DocumentSerialID)
        {
            // Documents without an entity are never delivered electronically.
            if (!EntityID.HasValue)
                return eEntityElectronicDocumentsType.None;
            Entity entity = CompanyDatabase.Entities.SingleOrDefault(e => e.ID == EntityID.Value);
            DocumentSerial documentSerial = GetDocumentSerial(DocumentSerialID);
            // Any missing piece gives None: an unknown entity, an entity without an electronic
            // type, an unknown serial, or a serial that doesn't sign documents.
            if (entity == null || entity.ElectronicDocumentsType == null || documentSerial == null || documentSerial.SignDocumentsType == (byte)eSignDocumentsType.None)
                return eEntityElectronicDocumentsType.None;
            eEntityElectronicDocumentsType type = (eEntityElectronicDocumentsType)entity.ElectronicDocumentsType.Value;
            // The entity's type is returned only when EDI reports it available for this
            // application and database.
            return EDI.Communication.IsAvailable(ApplicationInfo, CompanyDatabase, type) ? type : eEntityElectronicDocumentsType.None;
        }

        /// <summary>
        /// Whether the document should be e-mailed when it is closed: its type sends documents by
        /// e-mail and the entity wants them and has an address for them.
        /// </summary>
        public bool RequiresSendingEmail(DocumentHeader DocumentHeader)
        {
            DocumentType documentType = GetDocumentTypeFromID(DocumentHeader.DocumentTypeID);
            // The type must send by e-mail and the document must have an entity; then the entity
            // must want e-mails and yield a non-empty address list.
            if (documentType == null || !documentType.SendDocumentsByEmail || !DocumentHeader.EntityID.HasValue)
                return false;
            Entity entity = CompanyDatabase.Entities.SingleOrDefault(e => e.ID == DocumentHeader.EntityID.Value);
            return entity != null && entity.SendDocumentsByEmail && !string.IsNullOrEmpty(new BFEntity(CompanyDatabase, generalConfiguration).GetEntityEmailAddressesForReceivingIssuedDocuments(entity));
        }

        /// <summary>
        /// Whether and how a document delivered electronically can be printed: from its signed
        /// content once received (ViewerPath gives its address), not while it is still waiting to
        /// be communicated; documents not delivered electronically print normally. The error is a
        /// resource ID.
        /// </summary>
        public eCanPrintDocumentResult ValidatePrintingElectronicDocuments(cApplicationInfo ApplicationInfo, ResourceTools.cResource Resource, ValleBex.Company Company, int DocumentHeaderID, int UserAccountID, int? EntityID, int DocumentSerialID, string DownloadPage,
                                                                          bool UseSignedContent, bool RequiresLocalCopy, out string ErrorResourceID, out string ViewerPath)
        {
            ErrorResourceID = "";
            ViewerPath = "";
            eEntityElectronicDocumentsType type = DocumentElectronicCommunicationType(ApplicationInfo, EntityID, DocumentSerialID);
            // Normal printing applies when the delivery type is not external or the caller doesn't
            // ask for signed content.
            if (!EDI.Communication.IsExternal(type) || !UseSignedContent)
                return eCanPrintDocumentResult.Yes;

            // Takes the newest archived signed content by CreationDate.
            ElectronicDocumentsDigitalArchive signed = CompanyDatabase.ElectronicDocumentsDigitalArchives.Where(a => a.DocumentHeaderID == DocumentHeaderID).OrderByDescending(a => a.CreationDate).FirstOrDefault();
            if (signed != null)
            {
                // The viewer address is the download page with the download type, company number
                // and archive entry ID as query parameters.
                ViewerPath = string.Format("{0}?type={1}&companyNumber={2}&id={3}", DownloadPage, (byte)eDownloadType.ElectronicDocumentsContent, Company.Number, signed.ID);
                return eCanPrintDocumentResult.YesUsingSignedContent;
            }
            // A queued document has no signed content yet. RequiresLocalCopy picks between the two
            // waiting results, which share one error resource.
            if (CompanyDatabase.ElectronicDocumentsQueues.Any(q => q.DocumentHeaderID == DocumentHeaderID))
            {
                ErrorResourceID = "DocumentIssueCanPrintDocumentResultYesUsingSignedContentButNotYetAvailable";
                return RequiresLocalCopy ? eCanPrintDocumentResult.YesUsingSignedContentButNotAvailableLocally : eCanPrintDocumentResult.YesUsingSignedContentButWaitingForDownload;
            }
            // Neither archived nor queued: the document was never communicated, so it can't be
            // printed from signed content.
            ErrorResourceID = "DocumentIssueCanPrintDocumentResultNoCommunicatedElectronically";
            return eCanPrintDocumentResult.NoCommunicatedElectronically;
        }

        private List<eDocumentContentForSAFTDocumentValidationResult> ValidateDocumentContent(CertificationTools.eCertificationCountry certificationCountry, int DocumentHeaderID, DocumentType DocumentType, decimal TotalWithoutTaxesAfterDiscounts, string EntityName,
                                                                                             bool HasTransportInformation, eEntityElectronicDocumentsType? ElectronicDocumentsType, DateTime CurrentDateTime)
        {
            List<eDocumentContentForSAFTDocumentValidationResult> result = new List<eDocumentContentForSAFTDocumentValidationResult>();
            // Active, unblocked serials of the type are joined in the database. The date window is
            // then applied in memory on whole days, and a null begin or end leaves that side open.
            var serials = (from ds in CompanyDatabase.DocumentSerials
                           join dts in CompanyDatabase.DocumentTypeSerials on ds.ID equals dts.DocumentSerialID
                           where dts.DocumentTypeID == DocumentType.ID && ds.IsActive && !ds.IsBlocked
                           select ds).ToList().Where(ds => (ds.DateBegin == null || ds.DateBegin <= CurrentDateTime.Date) && (ds.DateEnd == null || ds.DateEnd >= CurrentDateTime.Date)).ToList();
            // Exactly one serial adds no result; zero and several are both reported.
            if (!serials.Any())
                result.Add(eDocumentContentForSAFTDocumentValidationResult.NoDocumentSerialActive);
            else if (serials.Count > 1)
                result.Add(eDocumentContentForSAFTDocumentValidationResult.MultipleDocumentSerialsActive);

            // A null SAF-T code is treated as empty for the group lookup and the checks below.
            string saftCode = DocumentType.SAFTCode ?? "";
            eDocumentTypeSAFTGroup group = CertificationTools.GetSAFTGroup(certificationCountry, saftCode);
            bool hasEntity = !string.IsNullOrWhiteSpace(EntityName);
            // Whether a name is needed depends on the date, entity type and transaction type. A
            // blank or whitespace-only name counts as missing.
            if (CertificationTools.RequiresEntityName(CurrentDateTime, (eEntityType)DocumentType.EntityType, (eTransactionType)DocumentType.TransactionType) && !hasEntity)
                result.Add(eDocumentContentForSAFTDocumentValidationResult.RequiresEntityInformation);
            // Transport data is refused only on non-transport types without a SAF-T code, and only
            // when the date rule forbids it.
            if (group != eDocumentTypeSAFTGroup.TransportDocument && HasTransportInformation && !CertificationTools.NonSAFTDocumentsCanUseTransportDetails(CurrentDateTime) && string.IsNullOrEmpty(saftCode))
                result.Add(eDocumentContentForSAFTDocumentValidationResult.CantHaveTransportInformation);

            // A simplified invoice only goes up to the legal total (lower when it sells services).
            if (saftCode == "FS")
            {
                // The document has services when any line's article has the SAF-T service type.
                bool hasServices = (from dd in CompanyDatabase.DocumentDetails
                                    join a in CompanyDatabase.Articles on dd.ArticleID equals a.ID
                                    where dd.DocumentHeaderID == DocumentHeaderID && a.SAFTType == (byte)eSAFTType.Service
                                    select dd).Any();
                // Uses the stored header total, not the TotalWithoutTaxesAfterDiscounts argument.
                // A missing header reads as 0.
                decimal total = CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == DocumentHeaderID).Select(dh => dh.Total).FirstOrDefault();
                if (!CertificationTools.DocumentTotalIsValidForSimplifiedInvoice(total, hasServices))
                    result.Add(hasServices ? eDocumentContentForSAFTDocumentValidationResult.InvalidTotalForDocumentWithServices : eDocumentContentForSAFTDocumentValidationResult.InvalidTotal);
            }
            if (group == eDocumentTypeSAFTGroup.ComercialDocument && TotalWithoutTaxesAfterDiscounts < 0)
                result.Add(eDocumentContentForSAFTDocumentValidationResult.InvalidTotal);

            // Valid is added only to an empty list, so it always stands alone. Callers can
            // therefore test the first entry.
            if (!result.Any())
                result.Add(eDocumentContentForSAFTDocumentValidationResult.Valid);
            return result;
        }

        /// <summary>
        /// Checks a document's content against the rules of its SAF-T document type (entity,
        /// transport information, simplified invoice totals, active serial). When it fails, an
        /// invoice type of the service zone is proposed as alternative with its own check.
        /// </summary>
        public void DocumentContentIsValid(cApplicationInfo ApplicationInfo, CertificationTools.eCertificationCountry certificationCountry, int DocumentHeaderID, int DocumentTypeID, int DocumentCurrencyID, int UserAccountID, decimal TotalWithoutTaxesAfterDiscounts,
                                           string EntityName, string EntityAddress, string LoadAddress, string LoadLocation, string LoadZipCode, string LoadVehicleLicensePlate, string UnloadAddress, string UnloadZipCode, string UnloadLocation,
                                           eEntityElectronicDocumentsType? ElectronicDocumentsType, string DocumentTypeSAFTCode, DateTime CurrentDateTime, bool SearchAlternative,
                                           out List<eDocumentContentForSAFTDocumentValidationResult> BaseContentValidationResult, out List<eDocumentContentForSAFTDocumentValidationResult> AlternativeContentValidationResult,
                                           out int? AlternativeDocumentTypeID, out string AlternativeDocumentTypeSAFTCode, out DocumentSerial AlternativeDocumentSerial)
        {
            // The document has transport information when any of the seven load or unload values
            // is non-blank.
            bool hasTransport = new[] { LoadAddress, LoadLocation, LoadZipCode, LoadVehicleLicensePlate, UnloadAddress, UnloadZipCode, UnloadLocation }.Any(s => !string.IsNullOrWhiteSpace(s));
            DocumentType documentType = GetDocumentTypeFromID(DocumentTypeID);
            BaseContentValidationResult = ValidateDocumentContent(certificationCountry, DocumentHeaderID, documentType, TotalWithoutTaxesAfterDiscounts, EntityName, hasTransport, ElectronicDocumentsType, CurrentDateTime);
            AlternativeContentValidationResult = new List<eDocumentContentForSAFTDocumentValidationResult>();
            AlternativeDocumentTypeID = null;
            AlternativeDocumentTypeSAFTCode = null;
            AlternativeDocumentSerial = null;

            // First() cannot fail because ValidateDocumentContent never returns an empty list. The
            // outputs keep their empty defaults when no alternative is searched.
            if (!SearchAlternative || BaseContentValidationResult.First() == eDocumentContentForSAFTDocumentValidationResult.Valid)
                return;

            // A simplified invoice that can't stay one becomes an invoice of the same entity type.
            DocumentType alternative = CompanyDatabase.DocumentTypes.Where(dt => dt.IsActive && dt.ID != DocumentTypeID && dt.SAFTCode == "FT" && dt.EntityType == documentType.EntityType && dt.TransactionType == documentType.TransactionType)
                                                                    .OrderBy(dt => dt.ID).FirstOrDefault();
            // The query ignores the base type's SAF-T code and picks the lowest-ID active other
            // "FT" type with the same entity and transaction types. With none found, the
            // alternative outputs stay null and empty.
            if (alternative == null)
                return;
            AlternativeDocumentTypeID = alternative.ID;
            AlternativeDocumentTypeSAFTCode = alternative.SAFTCode;
            AlternativeDocumentSerial = GetActiveDocumentSerialForDocumentType(alternative.ID, CurrentDateTime);
            // The alternative is checked with the same inputs as the base type, so only
            // type-dependent rules can change the outcome.
            AlternativeContentValidationResult = ValidateDocumentContent(certificationCountry, DocumentHeaderID, alternative, TotalWithoutTaxesAfterDiscounts, EntityName, hasTransport, ElectronicDocumentsType, CurrentDateTime);
        }

        #endregion
    }
}
