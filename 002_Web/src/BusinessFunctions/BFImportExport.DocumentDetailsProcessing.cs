/*
 * Imports the detail lines of an XML document into a document header that already exists, then
 * recalculates the header's totals. The method walks each Details/Detail node and resolves its
 * article, unit, taxes, batches, serial numbers, composition, entity and MWI links against the
 * database. It then fills a cEditingDocumentDetail through BFDocument and runs a chain of checks
 * before it either inserts the detail or merges it into an existing one. Any detail that fails a
 * check is skipped, and the reason is recorded in
 * ImportDocumentDetailsSettings.ReasonsNotProcessed. The settings object carries the whole run:
 * the XML and header go in, and progress counters plus the final Result come out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using Web.MTransactions;

namespace Web.BusinessFunctions
{
    public partial class BFImportExport
    {
        /// <summary>
        /// Processes the import of document details from an import document which is on the 
        /// "ImportDocumentDetailsSettings.XMLWinmax4Document" variable.
        /// On return, the variable "ReasonsNotProcessed" holds the list of details not imported.
        /// </summary>
        public void ProcessImportDocumentDetailsFromXMLDocument()
        {
            // Every path below, header and details alike, is read relative to this root element.
            // So the XML is expected to have a Header element and a Details element with Detail
            // children.
            XmlElement rootElement = ImportDocumentDetailsSettings.XMLWinmax4Document.DocumentElement;
            // Each business helper is built over the same CompanyDatabase context. Records
            // inserted or submitted by one helper during the loop are therefore part of the same
            // unit of work the others use.
            BFCalculation calcDb = new BFCalculation(this.CompanyDatabase, this.generalConfiguration);
            BFDocument docDb = new BFDocument(this.CompanyDatabase, this.generalConfiguration);
            BFDocumentCalculation docCalc = new BFDocumentCalculation(this.CompanyDatabase, this.generalConfiguration);
            BFArticle artDb = new BFArticle(this.CompanyDatabase, this.generalConfiguration);
            BFCurrency currDb = new BFCurrency(this.CompanyDatabase);
            BFUnit unitDb = new BFUnit(this.CompanyDatabase);
            BFTax taxDb = new BFTax(this.CompanyDatabase, this.generalConfiguration);
            BFEntity entityDb = new BFEntity(this.CompanyDatabase, this.generalConfiguration);

            // Remembers the MWI transaction IDs already linked to this document header during this
            // run, so each transaction's relation row is inserted only once even when several
            // details reference it.
            System.Collections.Generic.List<int> relatedMWITransactions = new List<int>();

            // Resolved once before the loop. It is passed to both InsertDocumentDetail and
            // JoinDetailsIntoExistingDocumentDetail, so every detail in the run uses the same
            // stock permission.
            bool userCanAffectStock = ImportDocumentDetailsSettings.ApplicationInfo.Registration
                .IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);

            // currencyInfo is the document's own currency and is the target of every price
            // conversion. documentCurrency is the currency the XML prices are written in. It comes
            // from Header/CurrencyCode when that element exists and otherwise falls back to the
            // document's currency, in which case conversions are between the same currency.
            DorneTia.Currency currencyInfo = currDb.GetCurrencyInfo(ImportDocumentDetailsSettings.DocumentHeader.DocumentCurrencyID);
            DorneTia.Currency documentCurrency = null;
            if (xmlTools.ExistsElement(rootElement, "Header/CurrencyCode"))
            {
                documentCurrency = new BFCurrency(this.CompanyDatabase).GetCurrencyFromCode(xmlTools.GetString(rootElement, "Header/CurrencyCode"));
            }
            else
            {
                documentCurrency = currencyInfo;
            }
            // An unknown currency code stops the whole import before ReasonsNotProcessed is
            // created. The caller then sees only Result set to InvalidCurrency, and no detail is
            // processed.
            if (documentCurrency == null)
            {
                ImportDocumentDetailsSettings.Result = eImportExportResult.InvalidCurrency;
                return;
            }

            ImportDocumentDetailsSettings.ReasonsNotProcessed = new BFImportExport.ReasonsNotProcessed();

            // The SAF-T document type is looked up only for certification countries that have
            // SAF-T. It stays null otherwise, which later disables the zero-quantity check for
            // transport documents.
            CertificationTools.cSAFTDocument DocTypeSaft = null;
            if (CertificationTools.HasSAFT(ImportDocumentDetailsSettings.CompanyCertificationCountry))
            {
                DocTypeSaft = CertificationTools.GetSAFTDocumentFromCode(ImportDocumentDetailsSettings.CompanyCertificationCountry, ImportDocumentDetailsSettings.DocumentHeader.DocumentTypeSAFTCode);
            }

            // New details are numbered after the highest sort order already on the document. For
            // example, if the last existing detail has sort order 7, the first imported detail
            // gets 8.
            int sortOrder = docDb.GetDocumentLastDocumentDetailSortOrder(ImportDocumentDetailsSettings.DocumentHeader.ID) + 1;
            // The header discount is taken from the XML only when all of these hold: the value is
            // present, it is non-zero, the document's current discount is 0, and the document has
            // no details yet. A document that already has lines or its own discount keeps it.
            float? overwriteGeralDiscountPercentage = xmlTools.GetFloat(rootElement, "Header/DocumentDiscountPercentage");
            if ((overwriteGeralDiscountPercentage != null) && (overwriteGeralDiscountPercentage != 0f) && (ImportDocumentDetailsSettings.DocumentHeader.DocumentDiscountPercentage == 0))
            {
                // The general discount percentage is to be imported.
                // Only apply if there are no existing documents details, to avoid overwriting the general discount percentage of an existing document.
                if (!this.CompanyDatabase.DocumentDetails.Where(dd => dd.DocumentHeaderID == ImportDocumentDetailsSettings.DocumentHeader.ID).Any())
                {
                    // Update the DocumentDiscountPercentage on the header.
                    DorneTia.DocumentHeader documentHeader = CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == ImportDocumentDetailsSettings.DocumentHeader.ID).SingleOrDefault();
                    // The header row is written to the database immediately. The in-memory header
                    // is also updated, because SetDocumentDetailWithArticleInformation and the
                    // later calculations read the discount from the in-memory copy, not from the
                    // database.
                    if (documentHeader != null)
                    {
                        documentHeader.DocumentDiscountPercentage = (float)overwriteGeralDiscountPercentage;
                        CompanyDatabase.SubmitChanges();
                        // Update the in memory version so that documents details are correctly processed
                        ImportDocumentDetailsSettings.DocumentHeader.DocumentDiscountPercentage = (float)overwriteGeralDiscountPercentage;
                    }
                }
            }

            // ProgressMaximum is the number of Detail nodes. Every way out of one loop iteration
            // (rejected, joined or inserted) increments ProgressCurrent exactly once, so after the
            // loop the two values are equal.
            ImportDocumentDetailsSettings.ProgressCurrent = 0;
            ImportDocumentDetailsSettings.ProgressMaximum = rootElement.SelectNodes("Details/Detail").Count;
            foreach (XmlNode detailNode in rootElement.SelectNodes("Details/Detail"))
            {
                /**** General variables of XML Node ****/
                System.Nullable<bool> nullableIsTare = xmlTools.GetBoolean(detailNode, "IsTare");
                // The four quantities are kept nullable so that absent elements stay null and can
                // be told apart from an explicit zero. The tare normalisation and the
                // transport-document zero-quantity check below depend on this.
                System.Nullable<double> nullableQuantity = xmlTools.GetDouble(detailNode, "Quantity");
                System.Nullable<double> nullableQuantityX = xmlTools.GetDouble(detailNode, "QuantityX");
                System.Nullable<double> nullableQuantityY = xmlTools.GetDouble(detailNode, "QuantityY");
                System.Nullable<double> nullableQuantityZ = xmlTools.GetDouble(detailNode, "QuantityZ");

                /******* First get article information *******/
                int? entityID = default;
                int? MWITransactionID;
                int? MWISaleID;
                eMWIDocumentSource MWIDocumentSource;

                // On purchase documents, when the configuration enables supplier article codes,
                // the supplier's entity ID is passed to the lookup. The article code can then be
                // resolved through that supplier's own codes. For any other document the lookup
                // gets null.
                int? entityCodeOfSupplierDocument = this.ImportDocumentDetailsSettings.DocumentHeader.EntityType == (int)eEntityType.Supplier 
                    && this.generalConfiguration.UseSupplierArticleCodes 
                    ? this.ImportDocumentDetailsSettings.DocumentHeader.EntityID 
                    : default;

                // get article code can also get the possible correct article and depending on the findArticleIn the others can be set to null
                if (!artDb.GetArticleFromCode(
                    xmlTools.GetString(detailNode, "ArticleCode"), 
                    entityCodeOfSupplierDocument,
                    out DorneTia.Article articleInfo,
                    out DorneTia.ArticleMatrix articleMatrixInfo,
                    out DorneTia.ArticleIssueNumber articleIssueNumberInfo))
                {
                    // The lookup also returns the matching matrix (size/colour) and issue-number
                    // records when the code points at one of those. They are passed on later as
                    // overwrite information and to the invoice-receipt duplicate check.
                    ImportDocumentDetailsSettings.ReasonsNotProcessed.Add(eNotImportedReason.InvalidArticleCode, xmlTools.GetString(detailNode, "ArticleCode"));
                    ImportDocumentDetailsSettings.ProgressCurrent++;
                    continue;
                }
                else
                {
                    // Inactive articles are rejected even though their code resolved. The reason
                    // records the code as written in the XML.
                    if (!articleInfo.IsActive)
                    {
                        ImportDocumentDetailsSettings.ReasonsNotProcessed.Add(eNotImportedReason.ArticleIsNotActive, xmlTools.GetString(detailNode, "ArticleCode"));
                        ImportDocumentDetailsSettings.ProgressCurrent++;
                        continue;
                    }
                }

                // The declared type defaults to the article's stored type. If ArticleType is
                // missing or cannot be parsed, Enum.Parse throws, the empty catch swallows it, and
                // the default remains, so the comparison in finally passes. Only a parsed type
                // that differs from the stored one marks the article as wrongly declared.
                eArticleType articleType = (eArticleType)articleInfo.ArticleType;

                // Article type
                bool articleDelcaredCorrect = true;
                try // Check if article type is right
                {
                    // Enum.Parse also accepts a numeric string, so "3" and the matching member
                    // name are treated alike.
                    articleType = (eArticleType)System.Enum.Parse(typeof(eArticleType), xmlTools.GetString(detailNode, "ArticleType"));
                }
                catch { }
                finally
                {
                    // Declare invalid if article types don't match.
                    if ((int)articleType != articleInfo.ArticleType)
                    {
                        articleDelcaredCorrect = false;
                    }
                }

                // Purchase documents (supplier entity type) may not carry composition articles,
                // whatever type the XML declared.
                if (articleDelcaredCorrect && ImportDocumentDetailsSettings.DocumentHeader.EntityType == (byte)eEntityType.Supplier)
                {
                    // Article is at Purchases document
                    // Declare invalid if is composition article.
                    articleDelcaredCorrect = (articleInfo.ArticleType != (byte)eArticleType.Composition);
                }
                // Fabrication documents accept only composition articles whose production type is
                // Fabrication. Every other article type is rejected with InvalidArticleType.
                if (articleDelcaredCorrect && ImportDocumentDetailsSettings.DocumentHeader.TransactionType == (byte)eTransactionType.Fabrication)
                {
                    // Article is at Fabrication document
                    // Declare valid only if is composition article (and de fabrication kind).
                    articleDelcaredCorrect = (articleInfo.ArticleType == (byte)eArticleType.Composition)
                        && (articleInfo.ProductionType == (byte)eArticleProductionType.Fabrication);
                }

                if (!articleDelcaredCorrect)
                {
                    ImportDocumentDetailsSettings.ReasonsNotProcessed.Add(eNotImportedReason.InvalidArticleType, xmlTools.GetString(detailNode, "ArticleCode"));
                    ImportDocumentDetailsSettings.ProgressCurrent++;
                    continue;
                }

                // used to see if the last entities prices should be used or not
                System.Nullable<ePriceType> priceType = null;

                // A missing or unparseable PriceType leaves priceType null. It is passed as the
                // PriceType overwrite, which decides whether the last entity prices are used.
                try
                {
                    priceType = (ePriceType)System.Enum.Parse(typeof(ePriceType), xmlTools.GetString(detailNode, "PriceType"));
                }
                catch { /* if there isn't a price type in the xml, it is as that price type doesn't exist. */ }

                // unit
                System.Nullable<int> unitID = null;
                // When UnitCode is absent, unitID stays null and the unit is left to
                // SetDocumentDetailWithArticleInformation. A code that is present but unknown
                // rejects the detail.
                if (xmlTools.ExistsElement(detailNode, "UnitCode"))
                {
                    // Unit information was sent
                    DorneTia.Unit unitInfo = unitDb.GetUnitFromCode(xmlTools.GetString(detailNode, "UnitCode"));
                    if (unitInfo == null)
                    {
                        ImportDocumentDetailsSettings.ReasonsNotProcessed.Add(eNotImportedReason.InvalidUnit, xmlTools.GetString(detailNode, "UnitCode"));
                        ImportDocumentDetailsSettings.ProgressCurrent++;
                        continue;
                    }
                    unitID = unitInfo.ID;
                }

                // taxes
                List<Web.MTransactions.cEditingDocumentDetailTax> taxes = null;
                // The list is created as soon as a Taxes element exists, even an empty one. So an
                // empty Taxes element passes an empty list, while a missing element passes null.
                if (detailNode.SelectNodes("Taxes").Count > 0)
                {
                    bool TaxOK = true;
                    taxes = new List<Web.MTransactions.cEditingDocumentDetailTax>();
                    foreach (XmlNode taxXmlNode in detailNode.SelectNodes("Taxes/Tax"))
                    {
                        // AddTax appends to the shared list through ref and converts amounts
                        // between the XML currency and the document currency. The first tax that
                        // fails stops the inner loop. The detail is then rejected as a whole, and
                        // progress is counted once before the break.
                        TaxOK = AddTax(this.ImportDocumentDetailsSettings.DocumentHeader, ref taxes, taxXmlNode, documentCurrency, currencyInfo);
                        if (!TaxOK)
                        {
                            ImportDocumentDetailsSettings.ReasonsNotProcessed.Add(eNotImportedReason.InvalidTaxes, null);
                            ImportDocumentDetailsSettings.ProgressCurrent++;
                            break;
                        }
                    }
                    if (!TaxOK) { continue; }
                }

                // Batches
                List<Web.MTransactions.cEditingDocumentDetailBatch> batches = null;
                // Batches are read only when the document type controls stock by batch, the detail
                // has a Batches element and the batch licence option is available. Otherwise any
                // Batches element is ignored and batches stays null.
                if (ImportDocumentDetailsSettings.DocumentHeader.DocumentType.StockControlByBatch
                    && detailNode.SelectNodes("Batches").Count > 0
                    && ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches))
                {
                    bool batchOK = true;
                    batches = new List<Web.MTransactions.cEditingDocumentDetailBatch>();
                    foreach (XmlNode batchNode in detailNode.SelectNodes("Batches/Batch"))
                    {
                        // by design a null designation is for non-batch control articles, so it should never exist here.
                        DorneTia.ArticleBatch batchInfo = artDb.GetArticleBatchFromDesignation(articleInfo.ID, xmlTools.GetString(batchNode, "Designation"));
                        // A batch whose designation is unknown, or that belongs to another
                        // article, invalidates the whole detail. It also stops reading the
                        // remaining batches.
                        if (batchInfo != null && batchInfo.ArticleID == articleInfo.ID)
                        {
                            bool batchIsOutdated = false;
                            // Only warning level 2 drops outdated batches. A batch counts as
                            // outdated when it has a validity date earlier than the working date.
                            // At any other level such batches are kept.
                            if (this.generalConfiguration.OutdatedBatchWarningLevel == 2)
                            {
                                if (batchInfo.Validity != null && batchInfo.Validity < this.ImportDocumentDetailsSettings.WorkingDateTime.Date) { batchIsOutdated = true; }
                            }
                            // Missing batch quantities default to 0.0, not null.
                            if (!batchIsOutdated)
                            {
                                batches.Add(new Web.MTransactions.cEditingDocumentDetailBatch()
                                {
                                    ArticleBatch = batchInfo,
                                    ArticleBatchID = batchInfo.ID,
                                    Quantity = xmlTools.GetDouble(batchNode, "Quantity") ?? 0.0,
                                    QuantityX = xmlTools.GetDouble(batchNode, "QuantityX") ?? 0.0,
                                    QuantityY = xmlTools.GetDouble(batchNode, "QuantityY") ?? 0.0,
                                    QuantityZ = xmlTools.GetDouble(batchNode, "QuantityZ") ?? 0.0
                                });
                            }
                            else
                            {
                                // A dropped outdated batch records a reason but does not reject
                                // the detail. The detail continues with its other batches, and
                                // because a reason was recorded, the final Result becomes
                                // ImportedPartially.
                                ImportDocumentDetailsSettings.ReasonsNotProcessed.Add(eNotImportedReason.OutdatedBatch, null);
                            }
                        }
                        else
                        {
                            batchOK = false;
                            break;
                        }
                    }
                    // batchOK is false only for an unknown or foreign batch. Outdated batches
                    // never set it.
                    if (!batchOK)
                    {
                        ImportDocumentDetailsSettings.ReasonsNotProcessed.Add(eNotImportedReason.InvalidBatch, null);
                        ImportDocumentDetailsSettings.ProgressCurrent++;
                        continue;
                    }
                }

                // negative quantities means document detail is a tare
                if (nullableQuantity != null)
                {
                    // A negative quantity in any of the four dimensions is stored as its absolute
                    // value and marks the detail as a tare, unless the XML gave IsTare explicitly.
                    // For example, Quantity -3 with no IsTare becomes 3 with IsTare true, while
                    // Quantity -3 with IsTare false stays a non-tare of 3.
                    if (nullableQuantity < 0.0)
                    {
                        nullableQuantity = Math.Abs((double)nullableQuantity);
                        if (nullableIsTare == null)
                        {
                            nullableIsTare = true;
                        }
                    }
                }
                if (nullableQuantityX != null)
                {
                    if (nullableQuantityX < 0.0)
                    {
                        nullableQuantityX = Math.Abs((double)nullableQuantityX);
                        if (nullableIsTare == null)
                        {
                            nullableIsTare = true;
                        }
                    }
                }
                if (nullableQuantityY != null)
                {
                    if (nullableQuantityY < 0.0)
                    {
                        nullableQuantityY = Math.Abs((double)nullableQuantityY);
                        if (nullableIsTare == null)
                        {
                            nullableIsTare = true;
                        }
                    }
                }
                if (nullableQuantityZ != null)
                {
                    if (nullableQuantityZ < 0.0)
                    {
                        nullableQuantityZ = Math.Abs((double)nullableQuantityZ);
                        if (nullableIsTare == null)
                        {
                            nullableIsTare = true;
                        }
                    }
                }

                // serial numbers (includes automatically generated serial numbers)
                List<DorneTia.DocumentDetailSerialNumber> documentDetailSerialNumbers = null;
                // Serial numbers come from one of two forms. Prefix plus FirstNumber asks
                // GenerateSerialNumbers for a run of numbers whose length is the detail quantity.
                // Otherwise each SerialNumbers/SerialNumber element is taken as written.
                if (detailNode.SelectNodes("SerialNumbers").Count > 0)
                {
                    documentDetailSerialNumbers = new List<DorneTia.DocumentDetailSerialNumber>();
                    if (xmlTools.ExistsElement(detailNode, "SerialNumbers/Prefix") 
                        && xmlTools.ExistsElement(detailNode, "SerialNumbers/FirstNumber"))
                    {
                        // generate batches without using the serial number
                        string prefix = xmlTools.GetString(detailNode, "SerialNumbers/Prefix");
                        // The count of generated numbers is the quantity after the tare
                        // normalisation above, cast to long. For example, Quantity 2.7 yields 2
                        // serial numbers.
                        long firstAvailableSerialNumber = xmlTools.GetLong(detailNode, "SerialNumbers/FirstNumber", 0, 0).Value;
                        foreach (string SerialNumberID in artDb.GenerateSerialNumbers(prefix, firstAvailableSerialNumber, (long)nullableQuantity, articleInfo.SerialNumberDigits))
                        {
                            System.Nullable<int> finalSerialNumberID = null;
                            // Only articles whose stock is controlled by serial number get an
                            // ArticleSerialNumber record. The true argument lets
                            // GetArticleSerialNumber reuse an existing record or create a new one.
                            // For other articles the detail serial number keeps a null
                            // ArticleSerialNumberID and only the text.
                            if (articleInfo.ShouldDoStockControl == (byte)eShouldDoStockControl.YesBySerialNumber)
                            {
                                // use an existing or a new Article Serial Number
                                DorneTia.ArticleSerialNumber articleSerialNumberInfo = 
                                    artDb.GetArticleSerialNumber(articleInfo.ID, SerialNumberID, true);
                                finalSerialNumberID = articleSerialNumberInfo.ID;
                            }
                            documentDetailSerialNumbers.Add(new DorneTia.DocumentDetailSerialNumber()
                            {
                                ArticleSerialNumberID = finalSerialNumberID,
                                SerialNumber = SerialNumberID,
                            });
                        }
                    }
                    else
                    {
                        // generate batches based on the serial numbers sent
                        foreach (XmlNode serialNumberNode in detailNode.SelectNodes("SerialNumbers/SerialNumber"))
                        {
                            System.Nullable<int> finalSerialNumberID = null;
                            if (articleInfo.ShouldDoStockControl == (byte)eShouldDoStockControl.YesBySerialNumber)
                            {
                                // use an existing or a new Article Serial Number
                                DorneTia.ArticleSerialNumber articleSerialNumberInfo = artDb.GetArticleSerialNumber(articleInfo.ID, serialNumberNode.InnerText, true);
                                finalSerialNumberID = articleSerialNumberInfo.ID;
                            }
                            documentDetailSerialNumbers.Add(new DorneTia.DocumentDetailSerialNumber()
                            {
                                ArticleSerialNumberID = finalSerialNumberID,
                                SerialNumber = serialNumberNode.InnerText,
                            });
                        }
                    }

                    // In case of a stockable article avoid having the same serial number in the same document
                    if (articleInfo.ShouldDoStockControl != (byte)eShouldDoStockControl.No)
                    {
                        // For any stock-controlled article, the serial numbers are upper-cased and
                        // checked against the document. If any of them is reported invalid for
                        // this document and article, the whole detail is rejected.
                        if (docDb.GetInvalidSerialNumbersForDocument(ImportDocumentDetailsSettings.DocumentHeader.ID,
                            articleInfo.ID, documentDetailSerialNumbers.Select(s => s.SerialNumber.ToUpper()).ToArray()).Any())
                        {
                            ImportDocumentDetailsSettings.ReasonsNotProcessed.Add(eNotImportedReason.ArticleWithSameSerialNumberInDocument, null);
                            ImportDocumentDetailsSettings.ProgressCurrent++;
                            continue;
                        }
                    }
                }

                /** Compositions **/
                List<Web.MTransactions.cEditingDocumentDetailComponent> documentDetailCompositions = null;
                // Component lines are loaded only for composition articles that have a Composition
                // element. The parent quantity passed in is Quantity times UnitAbsoluteValue, each
                // defaulting to 1.0. These values are reread from the XML, so this product uses
                // the original sign of Quantity, not the absolute value set above.
                if (articleInfo.ArticleType == (byte)eArticleType.Composition && detailNode.SelectNodes("Composition").Count > 0)
                {
                    documentDetailCompositions = new List<cEditingDocumentDetailComponent>();
                    if (!this.LoadDetailComposition(
                        ImportDocumentDetailsSettings.DocumentHeader, 
                        ref documentDetailCompositions, 
                        (xmlTools.GetDouble(detailNode, "Quantity") ?? 1.0) * (xmlTools.GetDouble(detailNode, "UnitAbsoluteValue") ?? 1.0), 
                        articleInfo.ID, 
                        detailNode))
                    {
                        ImportDocumentDetailsSettings.ReasonsNotProcessed.Add(eNotImportedReason.InvalidComposition, null);
                        ImportDocumentDetailsSettings.ProgressCurrent++;
                        continue;
                    }
                }

                /** Tax exemption reason **/
                DorneTia.TaxExemptionReason taxExemptionReasonInfo = taxDb.GetTaxExemptionReasonFromDesignation(xmlTools.GetString(detailNode, "TaxExemptionReason"), true);

                /*** Entity for global orders ***/
                if (ImportDocumentDetailsSettings.DocumentHeader.InternalType == (short)eDocumentInternalType.GlobalOrder)
                {
                    DorneTia.Entity entity = null;
                    if (xmlTools.ExistsElement(detailNode, "EntityCode"))
                    {
                        entity = entityDb.GetEntityFromCode(xmlTools.GetInt(detailNode, "EntityCode", 0, 0).Value);
                        if (entity != null)
                        {
                            entityID = entity.ID;
                        }
                    }

                    // On global orders each detail needs its own entity. It starts from the
                    // detail's EntityCode. When a selection order is configured, the header
                    // EntityCode is the fallback and GetArticleEntity makes the final choice.
                    // Without a selection order, only the detail's own code counts.
                    if (ImportDocumentDetailsSettings.GlobalOrdersEntitySelectionOrder != null)
                    {
                        if (entityID == null)
                        {
                            // An entity code of 0 is treated as "no header entity", so no lookup
                            // is done.
                            int entityCode = xmlTools.GetInt(rootElement, "Header/EntityCode", 0, 0).Value;
                            if (entityCode != 0)
                            {
                                entity = entityDb.GetEntityFromCode(entityCode);
                                if (entity != null) { entityID = entity.ID; }
                            }
                        }

                        // GetArticleEntity may return a different entity than the one found from
                        // the codes, or none. Its result replaces entityID, and the entity object
                        // is then reloaded to match it.
                        entityID = docDb.GetArticleEntity(articleInfo.ID, entityID, (eEntityType)ImportDocumentDetailsSettings.DocumentHeader.EntityType, ImportDocumentDetailsSettings.GlobalOrdersEntitySelectionOrder);

                        if (entityID.HasValue)
                        {
                            entity = CompanyDatabase.Entities.Single(e => e.ID == entityID);
                        }
                        else
                        {
                            entity = null;
                        }

                    }

                    // The detail is rejected when no entity was found, or when that entity's type
                    // is not valid for this document's header.
                    if (entity == null || !entityDb.IsEntityTypeValidForDocument((eEntityType)entity.EntityType, ImportDocumentDetailsSettings.DocumentHeader))
                    {
                        ImportDocumentDetailsSettings.ReasonsNotProcessed.Add(eNotImportedReason.InvalidEntityCode, null);
                        ImportDocumentDetailsSettings.ProgressCurrent++;
                        continue;
                    }
                }

                List<cEditingMWISaleRelation> documentDetailMWISaleRelations = null;
                // An MWI link is made only when the detail has both MWITransactionID and
                // MWISaleID. MWIDocumentSource defaults to 0 when absent, and that source value is
                // part of the key used to find the sale.
                MWITransactionID = xmlTools.GetInt(detailNode, "MWITransactionID");
                MWISaleID = xmlTools.GetInt(detailNode, "MWISaleID");
                MWIDocumentSource = (eMWIDocumentSource)(xmlTools.GetInt(detailNode, "MWIDocumentSource") ?? 0);

                if (MWITransactionID != null && MWISaleID != null)
                {
                    // The header-to-transaction relation row is saved right away. It stays saved
                    // even if this detail is rejected by a later check, because the list above
                    // only prevents a second insert for the same transaction.
                    if (!relatedMWITransactions.Contains(MWITransactionID.Value))
                    {
                        CompanyDatabase.MWIPeltetorDocumentRelations.InsertOnSubmit(new DorneTia.MWIPeltetorDocumentRelation()
                        {
                            DocumentHeaderID = ImportDocumentDetailsSettings.DocumentHeader.ID,
                            TransactionID = MWITransactionID.Value,
                            Source = (byte)MWIDocumentSource
                        });
                        CompanyDatabase.SubmitChanges();
                        relatedMWITransactions.Add(MWITransactionID.Value);
                    }

                    // The sale is identified by transaction, sale and source together. If no sale
                    // exists it is created with a zero quantity balance and saved immediately, so
                    // its ID can be used in the relation below.
                    DorneTia.MWISale mwiSale = CompanyDatabase.MWISales.Where(ms => ms.TransactionID == MWITransactionID
                        && ms.SaleID == MWISaleID
                        && ms.Source == (byte)MWIDocumentSource).SingleOrDefault();

                    if (mwiSale == null)
                    {
                        mwiSale = new DorneTia.MWISale()
                        {
                            TransactionID = MWITransactionID.Value,
                            SaleID = MWISaleID.Value,
                            QuantityBalance = 0,
                            Source = (byte)MWIDocumentSource
                        };
                        CompanyDatabase.MWISales.InsertOnSubmit(mwiSale);
                        CompanyDatabase.SubmitChanges();
                    }

                    documentDetailMWISaleRelations = new List<cEditingMWISaleRelation>();
                    // The balance direction follows the issue type: invoices subtract, credits
                    // add, and transport documents leave the balance unchanged. Any other issue
                    // type keeps the "-" default.
                    string balanceTransactionType = "-";
                    switch (ImportDocumentDetailsSettings.MWIDocumentIssueType)
                    {
                        case eMWIDocumentIssueType.Invoice:
                            balanceTransactionType = "-";
                            break;
                        case eMWIDocumentIssueType.Credit:
                            balanceTransactionType = "+";
                            break;
                        case eMWIDocumentIssueType.Transport:
                            balanceTransactionType = "=";
                            break;
                        default:
                            break;
                    }
                    // The relation quantity is the normalised, non-negative Quantity, or 1.0 when
                    // the detail has no quantity.
                    documentDetailMWISaleRelations.Add(new cEditingMWISaleRelation()
                    {
                        MWISaleID = mwiSale.ID,
                        Quantity = nullableQuantity ?? 1.0,
                        BalanceTransactionType = balanceTransactionType
                    });
                    
                }

                /***** Compare with the database, and load necessary Infos *****/
                if (ImportDocumentDetailsSettings.ServiceZone != null && !artDb.IsAvailableForServiceZone(ImportDocumentDetailsSettings.ServiceZone, articleInfo.ID))
                {
                    ImportDocumentDetailsSettings.ReasonsNotProcessed.Add(eNotImportedReason.ArticleNotAvailableForCurrentServiceZone, xmlTools.GetString(detailNode, "ArticleCode"));
                    ImportDocumentDetailsSettings.ProgressCurrent++;
                    continue;
                }

                /* Values */
                decimal? unitaryPriceBeforeDiscountsWithoutTax = null;
                // UnitaryPriceBeforeDiscounts is a price given without saying whether tax is
                // included. It is converted from the XML currency to the document currency with
                // article rounding, using purchase rates for supplier documents and sale rates
                // otherwise. It is then used as whichever price, with or without tax, matches the
                // header's PricesIncludeTax.
                if (xmlTools.GetDecimal(detailNode, "UnitaryPriceBeforeDiscounts") != null)
                {
                    unitaryPriceBeforeDiscountsWithoutTax = calcDb.ConvertCurrency(
                        SourceCurrency: documentCurrency,
                        xmlTools.GetDecimal(detailNode, "UnitaryPriceBeforeDiscounts").Value,
                        TargetCurrency: currencyInfo,
                        eCurrencyRoundType.Article,
                        ImportDocumentDetailsSettings.DocumentHeader.EntityType == (int)eEntityType.Supplier ? eCurrencyPriceType.Purchase : eCurrencyPriceType.Sale);
                }

                decimal? unitaryPriceWithoutTaxesBeforeDiscounts = null;
                // When the generic price was given and the header excludes tax, it becomes the
                // tax-exclusive price. Otherwise an explicit
                // UnitaryPriceWithoutTaxesBeforeDiscounts element is converted instead. This means
                // an explicit tax-exclusive element is used only when the generic price is absent
                // or the header includes tax.
                if (unitaryPriceBeforeDiscountsWithoutTax != null && (bool)!ImportDocumentDetailsSettings.DocumentHeader.PricesIncludeTax)
                {
                    unitaryPriceWithoutTaxesBeforeDiscounts = unitaryPriceBeforeDiscountsWithoutTax;
                }
                else if (xmlTools.GetDecimal(detailNode, "UnitaryPriceWithoutTaxesBeforeDiscounts") != null)
                {
                    unitaryPriceWithoutTaxesBeforeDiscounts = calcDb.ConvertCurrency(
                        SourceCurrency: documentCurrency,
                        xmlTools.GetDecimal(detailNode, "UnitaryPriceWithoutTaxesBeforeDiscounts").Value,
                        TargetCurrency: currencyInfo,
                        eCurrencyRoundType.Article,
                        ImportDocumentDetailsSettings.DocumentHeader.EntityType == (int)eEntityType.Supplier ? eCurrencyPriceType.Purchase : eCurrencyPriceType.Sale);
                }

                decimal? unitaryPriceWithTaxesBeforeDiscounts = null;
                // This mirrors the branch above for headers whose prices include tax. In the end
                // at most one of the two prices comes from the generic element, and the other can
                // still come from its own explicit element.
                if (unitaryPriceBeforeDiscountsWithoutTax != null && (bool)ImportDocumentDetailsSettings.DocumentHeader.PricesIncludeTax)
                {
                    unitaryPriceWithTaxesBeforeDiscounts = unitaryPriceBeforeDiscountsWithoutTax;
                }
                else if (xmlTools.GetDecimal(detailNode, "UnitaryPriceWithTaxesBeforeDiscounts") != null)
                {
                    unitaryPriceWithTaxesBeforeDiscounts = calcDb.ConvertCurrency(
                        SourceCurrency: documentCurrency,
                        xmlTools.GetDecimal(detailNode, "UnitaryPriceWithTaxesBeforeDiscounts").Value,
                        TargetCurrency: currencyInfo,
                        eCurrencyRoundType.Article,
                        ImportDocumentDetailsSettings.DocumentHeader.EntityType == (int)eEntityType.Supplier ? eCurrencyPriceType.Purchase : eCurrencyPriceType.Sale);
                }

                // Remarks from the XML take priority, with the article's external remarks as the
                // fallback. ExtraRemarks is always appended, on a new line when there is already
                // text. For example, article remarks "Fragile" plus ExtraRemarks "Box 2" give
                // "Fragile", a newline, then "Box 2".
                string finalRemarks = xmlTools.GetString(detailNode, "Remarks");
                if (finalRemarks == null) { finalRemarks = articleInfo.ExternalRemarks; }
                if (xmlTools.GetString(detailNode, "ExtraRemarks") != null)
                {
                    if (!string.IsNullOrEmpty(finalRemarks)) { finalRemarks += Environment.NewLine; }
                    finalRemarks += xmlTools.GetString(detailNode, "ExtraRemarks");
                }

                // Create the detail!
                cEditingDocumentDetail documentDetail = new cEditingDocumentDetail();
                // The sort order is taken here, before the final checks. A detail rejected after
                // this point still uses up its number, so imported sort orders can have gaps.
                documentDetail.SortOrder = sortOrder++;

                // Only the upper bound is enforced: a discount of 120 becomes 100, and values
                // below 0 are not changed.
                System.Nullable<double> finalDiscount1, finalDiscount2;
                finalDiscount1 = xmlTools.GetDouble(detailNode, "DiscountPercentage1");
                if (finalDiscount1 != null) { if (finalDiscount1 > 100) { finalDiscount1 = 100; } }

                finalDiscount2 = xmlTools.GetDouble(detailNode, "DiscountPercentage2");
                if (finalDiscount2 != null) { if (finalDiscount2 > 100) { finalDiscount2 = 100; } }

                // Transport issue types carry no value. Both unit prices and both discounts are
                // forced to zero, whatever the XML sent.
                if (this.ImportDocumentDetailsSettings.MWIDocumentIssueType == eMWIDocumentIssueType.Transport)
                {
                    unitaryPriceWithoutTaxesBeforeDiscounts = 0.00M;
                    unitaryPriceWithTaxesBeforeDiscounts = 0.00M;
                    finalDiscount1 = 0.0;
                    finalDiscount2 = 0.0;
                }

                // This call fills the detail from the article record, applying every non-null
                // overwrite from the XML. It also works out the detail's prices and totals, which
                // the checks below read. The tax-exclusive price is divided by UnitAbsoluteValue,
                // read with 1.0 supplied for the extra arguments. For example, 12 per box with
                // UnitAbsoluteValue 6 gives 2, while the tax-inclusive price is passed undivided.
                // When the run cannot affect stock, the stock transaction type is forced to "=".
                docDb.SetDocumentDetailWithArticleInformation(this.ImportDocumentDetailsSettings.CompanyCertificationCountry,
                    ref this.ImportDocumentDetailsSettings.DocumentHeader,
                    currencyInfo,
                    ref documentDetail,
                    articleInfo,
                    new BFDocument.cSetDocumentDetailOverwriteInformation()
                    {
                        Designation = xmlTools.GetString(detailNode, "ArticleDesignation"),
                        ShortDesignation = xmlTools.GetString(detailNode, "ArticleShortDesignation"),
                        StockTransactionType = this.ImportDocumentDetailsSettings.CanAffectStock ? null : "=",
                        ArticleMatrix = articleMatrixInfo,
                        ArticleIssueNumber = articleIssueNumberInfo,
                        DocumentDetailBatches = batches,
                        DocumentDetailSerialNumbers = documentDetailSerialNumbers,
                        UnitID = unitID,
                        UnitAbsoluteValue = xmlTools.GetDouble(detailNode, "UnitAbsoluteValue"),
                        DocumentDetailCompositions = documentDetailCompositions,
                        PriceType = priceType,
                        UnitaryPriceWithoutTaxesBeforeDiscounts = unitaryPriceWithoutTaxesBeforeDiscounts / (decimal)(xmlTools.GetDouble(detailNode, "UnitAbsoluteValue", (double)1.0, (double)1.0).Value),
                        Taxes = taxes,
                        UnitaryPriceWithTaxesBeforeDiscounts = unitaryPriceWithTaxesBeforeDiscounts,
                        Quantity = nullableQuantity,
                        QuantityX = nullableQuantityX,
                        QuantityY = nullableQuantityY,
                        QuantityZ = nullableQuantityZ,
                        Remarks = finalRemarks,
                        IsTare = nullableIsTare,
                        DiscountPercentage1 = finalDiscount1,
                        DiscountPercentage2 = finalDiscount2,
                        TaxExemptionReasonID = taxExemptionReasonInfo?.ID,
                        EntityID = entityID,
                        MWISaleRelations = documentDetailMWISaleRelations,
                    });

                // A custom reference from the settings overrides the detail's own Reference
                // element. The resulting relation has no source detail ID and unit quantities, and
                // it only records the reference text.
                if (detailNode.HasChildElement("Reference") || this.ImportDocumentDetailsSettings.CustomReference.HasContent())
                {
                    string referenceUsed = "";
                    if (this.ImportDocumentDetailsSettings.CustomReference.HasContent())
                    {
                        referenceUsed = this.ImportDocumentDetailsSettings.CustomReference;
                    }
                    else if (detailNode.HasChildElement("Reference"))
                    {
                        referenceUsed = detailNode.GetInnerText("Reference");
                    }
                    // An empty custom reference and an empty Reference element both leave the
                    // detail without any relation.
                    if (referenceUsed.HasContent())
                    {
                        documentDetail.DocumentDetailRelations = new List<cEditingDocumentDetailRelation>()
                        {
                            new cEditingDocumentDetailRelation()
                            {
                                SourceDocumentDetailID = null,
                                Quantity = 1,
                                QuantityX = 1,
                                QuantityY = 1,
                                QuantityZ = 1,
                                SourceIsFromOrder = false,
                                SourceDocumentReference = referenceUsed
                            }
                        };
                    }
                }

                /*** Check if Everythings OK ***/
                if (documentDetail.TotalWithoutTaxes < 0 || documentDetail.TotalAppliedTaxes < 0 || documentDetail.TotalWithTaxes < 0)
                {
                    ImportDocumentDetailsSettings.ReasonsNotProcessed.Add(eNotImportedReason.TotalIsNegative, null);
                    ImportDocumentDetailsSettings.ProgressCurrent++;
                    continue;
                }

                // The EDI checks run only when the header has an entity, the document serial signs
                // documents, and EDI communication is available. The entity's requirements then
                // decide whether the detail's unit and each of its taxes have the codes EDI needs.
                if (ImportDocumentDetailsSettings.DocumentHeader.EntityID != null
                    && ImportDocumentDetailsSettings.DocumentHeader.DocumentSerial.SignDocumentsType != (byte)eSignDocumentsType.None
                    && Web.EDI.Communication.IsAvailable(this.ImportDocumentDetailsSettings.ApplicationInfo, this.CompanyDatabase, eEntityElectronicDocumentsType.EDI))
                {
                    BFEntity ediEntityDb = new BFEntity(this.CompanyDatabase, this.generalConfiguration);
                    DorneTia.Entity entityInfo = ediEntityDb.GetEntityInfo(this.ImportDocumentDetailsSettings.DocumentHeader.EntityID.Value);
                    if (!docDb.HasCorrectUnitForEDIDocuments(entityInfo, documentDetail.UnitID))
                    {
                        this.ImportDocumentDetailsSettings.ReasonsNotProcessed.Add(eNotImportedReason.UnitRequiresEDICode, documentDetail.Article.ArticleCode);
                        this.ImportDocumentDetailsSettings.ProgressCurrent++;
                        continue;
                    }
                    if (!docDb.HasCorrectTaxForEDIDocuments(entityInfo, documentDetail.DocumentDetailTaxFees))
                    {
                        this.ImportDocumentDetailsSettings.ReasonsNotProcessed.Add(eNotImportedReason.TaxRequiresEDICode, documentDetail.Article.ArticleCode);
                        this.ImportDocumentDetailsSettings.ProgressCurrent++;
                        continue;
                    }
                }

                // If invoice-receipt document, check that the same article of exactly the same size/color/batch for example, is not already in the document
                if (ImportDocumentDetailsSettings.DocumentHeader.TransactionType == (byte)eTransactionType.InvoiceReceipt)
                {
                    // On invoice-receipt documents the same article with the same matrix and issue
                    // number may appear only once. A second line for it is rejected rather than
                    // merged.
                    if (docDb.ExistsInDocument(ImportDocumentDetailsSettings.DocumentHeader.ID, articleInfo.ID,
                        articleMatrixInfo?.ID, articleIssueNumberInfo?.ID))
                    {
                        ImportDocumentDetailsSettings.ReasonsNotProcessed.Add(eNotImportedReason.AlreadyInDocument, xmlTools.GetString(detailNode, "ArticleCode"));
                        ImportDocumentDetailsSettings.ProgressCurrent++;
                        continue;
                    }
                }

                /******* Taxes OK? *******/
                if (taxDb.DocumentDetailHasCorrectTaxes(this.ImportDocumentDetailsSettings.CompanyCertificationCountry
                    , this.ImportDocumentDetailsSettings.DocumentHeader, documentDetail) != eHasCorrectTaxesForDocumentResult.AllOk)
                {
                    ImportDocumentDetailsSettings.ReasonsNotProcessed.Add(eNotImportedReason.InvalidTaxes, null);
                    ImportDocumentDetailsSettings.ProgressCurrent++;
                    continue;
                }

                /******* Enought Stock? *******/
                if (ImportDocumentDetailsSettings.DocumentHeader.TransactionType != (byte)eTransactionType.Order)
                {
                    // Order documents skip the stock check, as do articles whose
                    // ShouldDoStockControl is 0. Negative stock is allowed only when both the
                    // article and the general configuration permit it. In every other case the
                    // document must have enough stock for this detail.
                    if (documentDetail.Article.ShouldDoStockControl != 0) // NO control stock
                    {
                        if (!(documentDetail.Article.TransactionatelWithNegativeStock && this.generalConfiguration.TransactionatedWithNegativeStock))
                        {
                            if (!docDb.HasEnoughStockForInsertingDocumentDetail(ImportDocumentDetailsSettings.DocumentHeader, documentDetail))
                            {
                                ImportDocumentDetailsSettings.ReasonsNotProcessed.Add(eNotImportedReason.NotEnoughStock, documentDetail.Article.ArticleCode);
                                ImportDocumentDetailsSettings.ProgressCurrent++;
                                continue;
                            }
                        }
                    }
                }

                // Only non-descriptive details on documents in the SAF-T transport group are
                // refused for a quantity of exactly zero. A missing quantity (null) does not match
                // this comparison.
                if (nullableQuantity == 0.0 && !documentDetail.IsDescriptive && DocTypeSaft != null && DocTypeSaft.Group == eDocumentTypeSAFTGroup.TransportDocument)
                {
                    ImportDocumentDetailsSettings.ReasonsNotProcessed.Add(eNotImportedReason.QuantityZero, null);
                    ImportDocumentDetailsSettings.ProgressCurrent++;
                    continue;
                }

                // When internal serial numbers apply to this document and serial-number type, they
                // replace any serial numbers from the XML. One is generated per unit of quantity,
                // with the quantity truncated to int.
                if (ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches)
                    && artDb.ShouldGenerateInternalSerialNumbers(ImportDocumentDetailsSettings.DocumentHeader, (eTypeOfControlOfSerialNumber)documentDetail.Article.TypeOfSerialNumber))
                {
                    documentDetail.DocumentDetailSerialNumbers.Clear();
                    artDb.GenerateUniqueSerialNumbers(ApplicationInfo, documentDetail.ArticleID, ref documentDetail.DocumentDetailSerialNumbers, (int)documentDetail.Quantity);
                }

                // Check if required to join the same article already being imported or existing in the document
                if (ImportDocumentDetailsSettings.AddQuantities)
                {
                    // With AddQuantities on, a detail with the same structure already in the
                    // document takes this detail's quantities. The new detail is then not
                    // inserted. Progress is still counted, and no reason is recorded, so a join
                    // counts as success.
                    System.Nullable<int> documentDetailToJoinID = docDb.GetDocumentDetailWithSameStructure(ImportDocumentDetailsSettings.DocumentHeader, documentDetail);
                    if (documentDetailToJoinID != null)
                    {
                        //  Join the quantities!
                        docDb.JoinDetailsIntoExistingDocumentDetail(userCanAffectStock, ImportDocumentDetailsSettings.DocumentHeader,
                            currencyInfo, (int)documentDetailToJoinID, ref documentDetail, ImportDocumentDetailsSettings.DocumentHeader.DocumentDate);
                        ImportDocumentDetailsSettings.ProgressCurrent++;
                        continue;
                    }
                }

                // Normal purchase documents that bring stock in update the article's cost prices
                // before insertion. Both prices are divided by UnitAbsoluteValue and rounded to
                // the currency's article rounding. For example, 24 per pack of 12 gives a cost of
                // 2, and a UnitAbsoluteValue of 0 leaves the price as is.
                if (ImportDocumentDetailsSettings.DocumentHeader.EntityType == (int)eEntityType.Supplier
                    && ImportDocumentDetailsSettings.DocumentHeader.TransactionType == (int)eTransactionType.Normal
                    && ImportDocumentDetailsSettings.DocumentHeader.StockTransactionType == "+")
                {
                    decimal unitaryPriceWithoutTaxesBeforeDiscountsPerCOngestionUnit = documentDetail.UnitaryPriceWithoutTaxesBeforeDiscounts;
                    if (documentDetail.UnitAbsoluteValue != 0)
                    {
                        unitaryPriceWithoutTaxesBeforeDiscountsPerCOngestionUnit = calcDb.Round(unitaryPriceWithoutTaxesBeforeDiscountsPerCOngestionUnit / (decimal)documentDetail.UnitAbsoluteValue, currencyInfo.ArticleRounding);
                    }
                    decimal unitaryPriceWithoutTaxesAfterDiscounts = documentDetail.UnitaryPriceWithoutTaxesAfterDiscounts;
                    if (documentDetail.UnitAbsoluteValue != 0.0)
                    {
                        unitaryPriceWithoutTaxesAfterDiscounts = calcDb.Round(unitaryPriceWithoutTaxesAfterDiscounts / (decimal)documentDetail.UnitAbsoluteValue, currencyInfo.ArticleRounding);
                    }
                    // Without a matrix, price group "A" is used. With a matrix, its own price
                    // group is used. The boolean argument is true only when the document type's
                    // SalePriceCalculationType is 1.
                    artDb.UpdateCostPrices(ImportDocumentDetailsSettings.WorkingDateTime,
                        documentDetail.ArticleID,
                        ImportDocumentDetailsSettings.DocumentHeader.UserAccountID,
                        ImportDocumentDetailsSettings.DocumentHeader.DocumentCurrencyID,
                        documentDetail.ArticleMatrixID != null ? documentDetail.ArticleMatrix.PriceGroup : "A",
                        unitaryPriceWithoutTaxesBeforeDiscountsPerCOngestionUnit,
                        unitaryPriceWithoutTaxesAfterDiscounts,
                        ImportDocumentDetailsSettings.DocumentHeader.DocumentType.SalePriceCalculationType == 1,
                        BFArticle.eArticlePriceChangeLocation.DocumentIssue);
                }
                //! - Insert Document Detail
                docDb.InsertDocumentDetail(userCanAffectStock, ImportDocumentDetailsSettings.DocumentHeader, ref documentDetail, ImportDocumentDetailsSettings.DocumentHeader.DocumentDate, out DorneTia.DocumentDetail documentDetailNewInfo);
                // Stock transfers also refresh the stored available stock on the inserted detail,
                // using the header's source warehouse.
                if(ImportDocumentDetailsSettings.DocumentHeader.TransactionType == (int)eTransactionType.StockTransfer)
                {
                    docDb.UpdateCurrentAvailableStockInDocumentDetail(ImportDocumentDetailsSettings.DocumentHeader.SourceWarehouseID, documentDetailNewInfo, false);
                }
                // This is the only increment for a detail that was actually inserted.
                ImportDocumentDetailsSettings.ProgressCurrent++;
            }

            //! - Calculate the document per its details (this calculates the taxes and totals of the document)
            docCalc.RecalculateDocumentValues(ImportDocumentDetailsSettings.DocumentHeader.ID, new DorneTia.DocumentDetail[0]);

            //!----- Finish this function and return -----!//
            if (ImportDocumentDetailsSettings.ReasonsNotProcessed.GetList().Any())
            {
                // Any recorded reason makes the result ImportedPartially. This includes a dropped
                // outdated batch whose detail was still inserted, and a run in which every detail
                // was rejected.
                ImportDocumentDetailsSettings.Result = eImportExportResult.ImportedPartially;
            }
            else
            {
                ImportDocumentDetailsSettings.Result = eImportExportResult.AllOk;
            }
        }
    }
}
