/*
 * Sets one part of the issued document's header and then updates the parts that depend on it.
 * Choosing an entity copies its address, tax, currency, warehouse, sales person and payment
 * defaults, then picks a document type. The document type in turn sets the serial, the number, the
 * type-driven header fields, the warehouses and the price type. Each setter writes into
 * DocumentHeader, and found records into DocumentForeign, then calls the matching Refresh method
 * so the form shows the new state. SetEntity must come before SetDocumentType, because type
 * selection and the serial lookup read the entity's electronic-documents type.
 */
using DevExpress.Web;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DorneTia;
using Web.BusinessFunctions;

namespace Web.MTransactions
{
    public partial class DocumentIssue : WebUIBasePage
    {
        #region Methods

        #region Set

        /// <summary>
        /// Resets every entity-derived header field to empty, null or a company default before
        /// loading anything. Switching to another entity, or to none, therefore never keeps values
        /// from the previous entity.
        /// </summary>
        private void SetEntity(Int32? entityID)
        {
            DocumentHeader.Entity = null;
            DocumentHeader.EntityName = "";
            DocumentHeader.EntityAddress = "";
            DocumentHeader.EntityZipCode = "";
            DocumentHeader.EntityLocation = "";
            // Country defaults to the company's own country rather than empty, so a document
            // without an entity still has a country.
            DocumentHeader.EntityCountryID = CurrentSession.Company.CountryID;
            DocumentHeader.EntityTaxPayerID = "";
            DocumentHeader.EntityAreaID = null;
            DocumentHeader.EntityPhone = null;
            DocumentHeader.EntityFax = null;
            DocumentHeader.EntityMobilePhone = null;
            DocumentHeader.EntityEmail = null;
            DocumentHeader.EntityWebPage = null;
            // Exemptions and reversions are rebuilt from the entity further down; without this
            // clearing, each entity change would append a second copy of every row.
            DocumentHeader.DocumentHeaderTaxFeeExemptions.Clear();
            DocumentHeader.DocumentHeaderTaxFeeReversions.Clear();

            if (DocumentHeader.DocumentType != null)
            {
                // Restores the document type's own prices-include-tax flag with no entity
                // override, so an override from the previous entity does not persist.
                SetPricesIncludeTaxes(DocumentHeader.DocumentType.PricesIncludeTax, null);
            }

            // Captured before the reset so that details are redrawn at the end only if
            // RefreshInternalType ends on a different internal type than the one the document had.
            Byte previousInternalType = DocumentHeader.InternalType;
            DocumentHeader.InternalType = (byte)eDocumentInternalType.Standard;

            // The withholding row stays hidden unless the entity branch below shows it again.
            TRRetemptionAtSourcePercentage.Visible = false;

            // The document type in use before the entity change is handed to
            // BFDocument.GetDocumentType, which picks the type for the new entity.
            Int32 previousDocumentTypeID = DocumentHeader.DocumentTypeID;

            if (entityID.HasValue)
            {
                // SingleOrDefault yields null for an unknown ID and throws if two entities share
                // the ID.
                Entity getEntity = CompanyDatabase.Entities.Where(e => e.ID == entityID).SingleOrDefault();
                if (getEntity != null)
                {
                    DocumentHeader.Entity = getEntity;
                }

                // Tested separately because an ID that was not found leaves Entity null after the
                // reset, and then every entity-based default in this block is skipped.
                if (DocumentHeader.Entity != null)
                {
                    // SetDocumentCurrency falls back to the local currency when the entity's
                    // currency is inactive or missing.
                    SetDocumentCurrency(DocumentHeader.Entity.CurrencyID);

                    // Warehouses change only when the entity has them; otherwise the current
                    // warehouses stay. Each call also runs LoadExtraInformation.
                    if (DocumentHeader.Entity.SourceWarehouseID.HasValue)
                    {
                        SetSourceWarehouse(DocumentHeader.Entity.SourceWarehouseID.Value);
                    }
                    if (DocumentHeader.Entity.TargetWarehouseID.HasValue)
                    {
                        SetTargetWarehouse(DocumentHeader.Entity.TargetWarehouseID.Value);
                    }

                    // When the entity has no sales person or payment condition, the logged-in
                    // user's sales person and the service zone's payment condition are used
                    // instead.
                    if (DocumentHeader.Entity.SalesPersonID.HasValue)
                    {
                        SetSalesPerson(DocumentHeader.Entity.SalesPersonID);
                    }
                    else
                    {
                        SetSalesPerson(CurrentSession.UserAccount.SalesPersonID);
                    }

                    if (DocumentHeader.Entity.PaymentConditionID.HasValue)
                    {
                        SetPaymentCondition(DocumentHeader.Entity.PaymentConditionID);
                    }
                    else
                    {
                        SetPaymentCondition(ServiceZone.PaymentConditionID);
                    }

                    // Called even without an entity shipping type, which leaves the shipping type
                    // null.
                    SetShippingType(DocumentHeader.Entity.ShippingTypeID);
                    // Recomputed because the entity's own price type is one of the inputs of
                    // GetPriceType.
                    SetPriceType();

                    if (DocumentHeader.DocumentType != null)
                    {
                        // Now applies the entity's Yes/No override on top of the type's flag.
                        SetPricesIncludeTaxes(DocumentHeader.DocumentType.PricesIncludeTax, DocumentHeader.Entity);
                    }

                    DocumentHeader.EntityName = DocumentHeader.Entity.Name;
                    // Address, zip code and location are stored encrypted on the entity and
                    // decrypted into the header; the other contact fields are copied as stored.
                    DocumentHeader.EntityAddress = Encryption.GenericDecryptWithKey(DocumentHeader.Entity.Address);
                    DocumentHeader.EntityZipCode = Encryption.GenericDecryptWithKey(DocumentHeader.Entity.ZipCode);
                    DocumentHeader.EntityLocation = Encryption.GenericDecryptWithKey(DocumentHeader.Entity.Location);
                    DocumentHeader.EntityCountryID = DocumentHeader.Entity.CountryID;
                    DocumentHeader.EntityTaxPayerID = DocumentHeader.Entity.TaxPayerID;
                    DocumentHeader.EntityAreaID = DocumentHeader.Entity.AreaID;
                    DocumentHeader.EntityPhone = DocumentHeader.Entity.Phone;
                    DocumentHeader.EntityFax = DocumentHeader.Entity.Fax;
                    DocumentHeader.EntityMobilePhone = DocumentHeader.Entity.MobilePhone;
                    DocumentHeader.EntityEmail = DocumentHeader.Entity.Email;
                    DocumentHeader.EntityWebPage = DocumentHeader.Entity.WebPage;

                    // Withholding at source is applied only when the company works with it, the
                    // entity can be affected, and the entity does not use EDI. In every other case
                    // the percentage is forced to 0 and the tax type is cleared.
                    if (generalConfiguration.WorksWithRetemptionAtSource && DocumentHeader.Entity.CanAffectRetemptionAtSource && DocumentHeader.Entity.ElectronicDocumentsType != (byte)eEntityElectronicDocumentsType.EDI)
                    {
                        DocumentHeader.RetemptionAtSourcePercentage = DocumentHeader.Entity.RetemptionAtSourcePercentage;
                        SetRetemptionAtSourceType(CertificationTools.GetDefaultRetemptionAtSourceTaxType(CurrentSession.CompanyCertificationCountry));
                    }
                    else
                    {
                        DocumentHeader.RetemptionAtSourcePercentage = 0;
                        SetRetemptionAtSourceType(null);
                    }
                    // Written from the header so the box shows the percentage actually applied,
                    // including the forced 0.
                    txtRetemptionAtSourcePercentage.Text = DocumentHeader.RetemptionAtSourcePercentage.ToString(Global.GetPercentageStringFormat());

                    // Each entity row becomes a new header row object that points to the same
                    // TaxFee.
                    foreach (EntityTaxFeeExemption EntityTaxFeeExemption in DocumentHeader.Entity.EntityTaxFeeExemptions)
                    {
                        DocumentHeader.DocumentHeaderTaxFeeExemptions.Add(new DocumentHeaderTaxFeeExemption()
                        {
                            TaxFee = EntityTaxFeeExemption.TaxFee
                        });
                    }

                    foreach (EntityTaxFeeReversion EntityTaxFeeReversion in DocumentHeader.Entity.EntityTaxFeeReversions)
                    {
                        DocumentHeader.DocumentHeaderTaxFeeReversions.Add(new DocumentHeaderTaxFeeReversion()
                        {
                            TaxFee = EntityTaxFeeReversion.TaxFee
                        });
                    }

                    // Visibility does not check EDI, so for an EDI entity that otherwise qualifies
                    // the row is shown holding 0.
                    TRRetemptionAtSourcePercentage.Visible = generalConfiguration.WorksWithRetemptionAtSource && DocumentHeader.Entity.CanAffectRetemptionAtSource;
                }
            }
            else
            {
                // With no entity, certification rules decide whether a placeholder name and a
                // default taxpayer ID are needed. Entity type and transaction type still come from
                // the current document type.
                if (CertificationTools.RequiresEntityName(DocumentHeader.DocumentDate, (eEntityType)DocumentHeader.EntityType, (eTransactionType)DocumentHeader.TransactionType))
                {
                    DocumentHeader.EntityName = Resource.GetString("DocumentIssueEntityDefaultName");
                }

                if (CertificationTools.RequiresEntityTaxPayerID(CurrentSession.CompanyCertificationCountry, (eEntityType)DocumentHeader.EntityType, (eTransactionType)DocumentHeader.TransactionType))
                {
                    DocumentHeader.EntityTaxPayerID = CertificationTools.GetDefaultTaxPayerID(CurrentSession.CompanyCertificationCountry);
                }

                // Documents without an entity use the local currency.
                SetDocumentCurrency(generalConfiguration.LocalCurrencyID);
            }

            // Repor valores iniciais do Boletim de Aquisição de Bens dos campos com a mesma informação que existe noutros campos da página
            // que podem ser alterados posteriormente pelo utilizador aquando da interacção com a página.
            RefreshInternalType();

            // When IsDocumentSaved is true, the header changes made above are saved before the
            // document type is chosen again.
            if (IsDocumentSaved())
            {
                SaveDocument();
            }

            RefreshEntityFormFields();

            BFDocument BFDocument = new BFDocument(CompanyDatabase, generalConfiguration);
            // The null-conditional passes a null electronic-documents type when no entity is set.
            Int32 documentTypeID = BFDocument.GetDocumentType(CurrentSession.ApplicationInfo, previousDocumentTypeID, DocumentHeader, CurrentSession.TerminalConfiguration.ServiceZone, (eEntityElectronicDocumentsType?)DocumentHeader.Entity?.ElectronicDocumentsType);
            SetDocumentType(documentTypeID);

            // Example: a document whose internal type was not Standard goes to Standard above; if
            // RefreshInternalType leaves it there, the details are shown again.
            if (DocumentHeader.InternalType != previousInternalType)
            {
                ShowDocumentDetails();
            }

            // Supplier documents focus the currency list, or the date when the currency row is
            // hidden. Other documents focus the article code only if no earlier step already chose
            // a field.
            if (DocumentHeader.EntityType == (byte)eEntityType.Supplier)
            {
                if (TRCurrency.Visible)
                {
                    FocusFieldClientID = ddlCurrency.ClientID;
                }
                else
                {
                    FocusFieldClientID = txtDocumentDate.ClientID;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(FocusFieldClientID) && txtArticleCode.Enabled)
                {
                    FocusFieldClientID = txtArticleCode.ClientID;
                }
            }
        }

        /// <summary>
        /// Setting a type resets the description to an empty string, while clearing the type sets
        /// both to null. RefreshRetemptionAtSource then redraws the withholding fields.
        /// </summary>
        private void SetRetemptionAtSourceType(eRetemptionAtSourceTaxType? RetemptionAtSourceTaxType)
        {
            if (RetemptionAtSourceTaxType != null)
            {
                DocumentHeader.RetemptionAtSourceTaxType = (byte)RetemptionAtSourceTaxType;
                DocumentHeader.RetemptionAtSourceTaxDescription = "";
            }
            else
            {
                DocumentHeader.RetemptionAtSourceTaxType = null;
                DocumentHeader.RetemptionAtSourceTaxDescription = null;
            }
            RefreshRetemptionAtSource();
        }

        /// <summary>
        /// An ID of 0 counts as no type. A type the user may not read is handled like no type: the
        /// type and serial stay null and only the number is recomputed.
        /// </summary>
        private void SetDocumentType(Int32? documentTypeID)
        {
            if (documentTypeID == 0)
            {
                documentTypeID = null;
            }

            if (DocumentIssueType != eDocumentIssueType.SupplierStandard && DocumentIssueType != eDocumentIssueType.SupplierOrder)
            {
                // Preencher a data atual só em documentos que não sejam de compra,
                // nos documentos de compra tem que ficar a data do documento de origem
                SetDocumentDate(Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company), true);
            }

            // SetDocumentDate above already renumbered using the old type; the number is computed
            // again below after the new type and serial are set.
            DocumentHeader.DocumentType = null;
            DocumentHeader.DocumentSerial = null;

            Boolean hasAccess = true;

            if (documentTypeID.HasValue)
            {
                // Access is checked for the user's group, the session access type and read
                // permission.
                hasAccess = (new BFUser(CompanyDatabase)).HasAccessToDocumentType(CurrentSession.UserAccount.UserGroupID, documentTypeID.Value, CurrentSession.AccessType, eOptionCheck.CanRead);
            }

            if (documentTypeID.HasValue && hasAccess)
            {
                // Single throws if the ID is not among DocumentTypes.
                DocumentHeader.DocumentType = CompanyDatabase.DocumentTypes.Single(dt => dt.ID == documentTypeID);

                // Takes the first active serial for the type on the document date, or else
                // GetOriginalDocumentSerial. Both lookups use the entity's electronic-documents
                // type, and GetValueOrDefault turns a missing entity into the enum's zero value.
                DocumentHeader.DocumentSerial = (new BFDocumentType(CompanyDatabase)).GetActiveSerials(CurrentSession.ApplicationInfo, documentTypeID.Value, DocumentHeader.DocumentDate, ((eEntityElectronicDocumentsType?)DocumentHeader.Entity?.ElectronicDocumentsType).GetValueOrDefault()).FirstOrDefault();

                if (DocumentHeader.DocumentSerial == null)
                {
                    DocumentHeader.DocumentSerial = (new BFDocumentNumbering(CompanyDatabase)).GetOriginalDocumentSerial(((eEntityElectronicDocumentsType?)DocumentHeader.Entity?.ElectronicDocumentsType).GetValueOrDefault());
                }

                // EntityType set here is read later by SetDocumentCurrency, to choose purchase or
                // sale rates, and by the certification checks in SetEntity.
                DocumentHeader.EntityType = DocumentHeader.DocumentType.EntityType;
                DocumentHeader.TransactionType = DocumentHeader.DocumentType.TransactionType;
                DocumentHeader.CurrentAccountTransactionType = DocumentHeader.DocumentType.CurrentAccountTransactionType;
                DocumentHeader.StockTransactionType = DocumentHeader.DocumentType.StockTransactionType;
                // Reapplied because the new type may carry a different flag; the entity's Yes/No
                // setting still overrides it.
                SetPricesIncludeTaxes(DocumentHeader.DocumentType.PricesIncludeTax, DocumentHeader.Entity);
                DocumentHeader.DocumentTypeSAFTCode = DocumentHeader.DocumentType.SAFTCode;
                DocumentHeader.UseCashAccountingScheme = DocumentHeader.DocumentType.UseCashAccountingScheme;
                DocumentHeader.AuthorizationStatus = DocumentHeader.DocumentType.DefaultAuthorizationStatus;
                SetPriceType();

                SetDocumentNumber();

                // The entity's source warehouse takes priority over the type's; with neither, the
                // current source stays.
                if (DocumentHeader.Entity != null && DocumentHeader.Entity.SourceWarehouseID != null)
                {
                    SetSourceWarehouse(DocumentHeader.Entity.SourceWarehouseID.Value);
                }
                else if (DocumentHeader.DocumentType.SourceWarehouseID.HasValue)
                {
                    SetSourceWarehouse(DocumentHeader.DocumentType.SourceWarehouseID.Value);
                }

                // Only sales set a target warehouse; every other transaction type clears it.
                if (DocumentHeader.DocumentType.TransactionType == (byte)eTransactionType.Sale)
                {
                    if (DocumentHeader.Entity != null &&
                        DocumentHeader.Entity.TargetWarehouseID != null)
                    {
                        // An entity target equal to the entity's own source is skipped and the
                        // existing target stays. The type's target is used only when the entity
                        // has none and it differs from the type's source.
                        if (DocumentHeader.Entity.TargetWarehouseID != DocumentHeader.Entity.SourceWarehouseID)
                        {
                            SetTargetWarehouse(DocumentHeader.Entity.TargetWarehouseID.Value);
                        }
                    }
                    else if (DocumentHeader.DocumentType.TargetWarehouseID.HasValue &&
                        DocumentHeader.DocumentType.TargetWarehouseID != DocumentHeader.DocumentType.SourceWarehouseID)
                    {
                        SetTargetWarehouse(DocumentHeader.DocumentType.TargetWarehouseID);
                    }
                }
                else
                {
                    SetTargetWarehouse(null);
                }
            }
            else
            {
                // Recomputed even without a type so the number field matches the cleared serial.
                SetDocumentNumber();
            }

            // Repor valores iniciais do Boletim de Aquisição de Bens dos campos com a mesma informação que existe noutros campos da página
            // que podem ser alterados posteriormente pelo utilizador aquando da interacção com a página.
            RefreshInternalType();

            // The header is stored in session before the form fields are refreshed and access
            // rules are applied to fields and menu.
            SaveDocumentToSession();
            RefreshDocumentTypeFormFields();
            RefreshDocumentNumberFormFields();
            RefreshAuthorizationStatus();
            ApplyAccessToFormFieldsAndRedrawMenu();
        }

        /// <summary>
        /// Starts from the document type's flag. An entity set to Yes or No overrides it, for
        /// example type false with entity Yes gives true. The price type is then recomputed,
        /// because SetPriceType depends on this flag.
        /// </summary>
        private void SetPricesIncludeTaxes(Boolean PricesIncludeTax, Entity Entity)
        {
            DocumentHeader.PricesIncludeTax = PricesIncludeTax;
            if (Entity != null && Entity.PricesWithTaxesFeesIncluded != (byte)eEntityPricesWithTaxesFeesIncluded.UseDocumentDefault)
            {
                // Values other than Yes and No leave the type's flag, but SetPriceType still runs.
                switch ((eEntityPricesWithTaxesFeesIncluded)Entity.PricesWithTaxesFeesIncluded)
                {
                    case eEntityPricesWithTaxesFeesIncluded.Yes:
                        DocumentHeader.PricesIncludeTax = true;
                        break;
                    case eEntityPricesWithTaxesFeesIncluded.No:
                        DocumentHeader.PricesIncludeTax = false;
                        break;
                }
                SetPriceType();
            }
        }

        private void SetDocumentCurrency(Int32 currencyID)
        {
            DocumentForeign.DocumentCurrency = null;

            // Only active currencies are accepted here. The local currency fallback below is taken
            // whether or not it is active, and First throws if it is absent.
            var documentCurrencies = CompanyDatabase.Currencies.Where(c => c.ID == currencyID && c.IsActive);
            if (documentCurrencies.Any())
            {
                DocumentForeign.DocumentCurrency = documentCurrencies.First();
            }

            if (DocumentForeign.DocumentCurrency == null)
            {
                DocumentForeign.DocumentCurrency = CompanyDatabase.Currencies.Where(c => c.ID == generalConfiguration.LocalCurrencyID).First();
            }

            DocumentHeader.DocumentCurrencyID = DocumentForeign.DocumentCurrency.ID;

            DocumentHeader.LocalCurrencyID = generalConfiguration.LocalCurrencyID;
            DocumentHeader.TriangulationCurrencyID = generalConfiguration.TriangulationCurrencyID;

            // Suppliers get purchase rates; customers and every other entity type get sale rates,
            // for both local and triangulation conversion.
            if (DocumentHeader.EntityType == (byte)eEntityType.Supplier)
            {
                DocumentHeader.LocalCurrencyPrice = DocumentForeign.DocumentCurrency.PurchasePrice;
                DocumentHeader.TriangulationCurrencyPrice = DocumentForeign.DocumentCurrency.TriangulationPurchasePrice;
            }
            else
            {
                DocumentHeader.LocalCurrencyPrice = DocumentForeign.DocumentCurrency.SalePrice;
                DocumentHeader.TriangulationCurrencyPrice = DocumentForeign.DocumentCurrency.TriangulationSalePrice;
            }

            RefreshCurrencyFormFields();
        }

        /// <summary>
        /// For orders, a missing delivery date or one earlier than the new date becomes the next
        /// day. Example: a document date of the 10th with delivery on the 8th moves delivery to the
        /// 11th, with the time of day of documentDate.
        /// </summary>
        private void SetDocumentDate(DateTime documentDate, Boolean updateDocumentNumber = true)
        {
            DocumentHeader.DocumentDate = documentDate;
            DocumentHeader.DocumentYear = DocumentHeader.DocumentDate.Year;

            if (DocumentIssueType == eDocumentIssueType.CustomerOrder || DocumentIssueType == eDocumentIssueType.SupplierOrder)
            {
                if (!DocumentHeader.DeliveryDate.HasValue || DocumentHeader.DeliveryDate.Value.Date < DocumentHeader.DocumentDate.Date)
                {
                    DocumentHeader.DeliveryDate = documentDate.AddDays(1);
                }
            }

            // False skips renumbering, but the number fields are still refreshed below.
            if (updateDocumentNumber)
            {
                SetDocumentNumber();
            }

            RefreshDocumentDateFormFields();
            RefreshDocumentNumberFormFields();
        }

        /// <summary>
        /// An unknown ID clears DocumentForeign.SourceWarehouse but leaves SourceWarehouseID
        /// unchanged, and then the number is not recomputed.
        /// </summary>
        private void SetSourceWarehouse(Int32 warehouseID, Boolean canLoadExtraInformation = true)
        {
            DocumentForeign.SourceWarehouse = null;

            var warehouses = CompanyDatabase.Warehouses.Where(w => w.ID == warehouseID);
            if (warehouses.Any())
            {
                DocumentHeader.SourceWarehouseID = warehouseID;
                DocumentForeign.SourceWarehouse = warehouses.First();
                SetDocumentNumber();
            }

            RefreshSourceWarehouseFormFields();
            RefreshDocumentNumberFormFields();

            // When source equals target, the target moves to the active warehouse with the lowest
            // code other than the source. It then differs from the source, so SetTargetWarehouse
            // does not call back. With no other active warehouse, both stay equal.
            if (DocumentHeader.SourceWarehouseID == DocumentHeader.TargetWarehouseID)
            {
                var warehouses2 = CompanyDatabase.Warehouses.Where(w => w.IsActive && w.ID != DocumentHeader.SourceWarehouseID).OrderBy(w => w.WarehouseCode);
                if (warehouses2.Any())
                {
                    SetTargetWarehouse(warehouses2.First().ID, false);
                }
            }

            // Nested calls pass false, so LoadExtraInformation runs only once per outer call.
            if (canLoadExtraInformation)
            {
                LoadExtraInformation(true);
            }
        }

        private void SetTargetWarehouse(Int32? warehouseID, Boolean canLoadExtraInformation = true)
        {
            // Cleared first, so a null or unknown ID leaves no target at all.
            DocumentHeader.TargetWarehouseID = null;
            DocumentForeign.TargetWarehouse = null;

            if (warehouseID != null)
            {
                var warehouses = CompanyDatabase.Warehouses.Where(w => w.ID == warehouseID);
                if (warehouses.Any())
                {
                    DocumentHeader.TargetWarehouseID = warehouseID;
                    DocumentForeign.TargetWarehouse = warehouses.First();
                }
            }

            RefreshTargetWarehouseFormFields();

            // Two null IDs also count as equal here. Clearing the target while no source is set
            // therefore picks a source warehouse.
            if (DocumentHeader.TargetWarehouseID == DocumentHeader.SourceWarehouseID)
            {
                var warehouses2 = CompanyDatabase.Warehouses.Where(w => w.IsActive && w.ID != DocumentHeader.TargetWarehouseID).OrderBy(w => w.WarehouseCode);
                if (warehouses2.Any())
                {
                    SetSourceWarehouse(warehouses2.First().ID, false);
                }
            }

            if (canLoadExtraInformation)
            {
                LoadExtraInformation(true);
            }
        }

        /// <summary>
        /// An unknown or null ID leaves no payment condition.
        /// </summary>
        private void SetPaymentCondition(Int32? paymentConditionID)
        {
            DocumentHeader.PaymentCondition = null;

            if (paymentConditionID.HasValue)
            {
                PaymentCondition paymentCondition = CompanyDatabase.PaymentConditions.SingleOrDefault(pc => pc.ID == paymentConditionID);
                if (paymentCondition != null)
                {
                    DocumentHeader.PaymentCondition = paymentCondition;

                    // The condition's commercial discount replaces the document discount only
                    // while that field is visible and enabled; otherwise the current discount is
                    // kept.
                    if (TRDocumentDiscountPercentage.Visible && txtDocumentDiscountPercentage.Enabled)
                    {
                        DocumentHeader.DocumentDiscountPercentage = paymentCondition.CommercialDiscountPercentage;
                        RefreshDocumentDiscountPercentage();
                    }
                }
            }

            RefreshPaymentConditionFormFields();
        }

        /// <summary>
        /// Maps the issue type to supplier, customer or other. BFDocument.GetPriceType then
        /// receives the type's, entity's, terminal's and configuration's price types, plus the type
        /// last used for this issue type in session; a missing document type is passed as 0.
        /// </summary>
        private void SetPriceType()
        {
            eEntityType entityType;
            if (DocumentIssueType == eDocumentIssueType.SupplierOrder || DocumentIssueType == eDocumentIssueType.SupplierStandard)
            {
                entityType = eEntityType.Supplier;
            }
            else if (DocumentIssueType == eDocumentIssueType.CustomerOrder || DocumentIssueType == eDocumentIssueType.CustomerStandard)
            {
                entityType = eEntityType.Customer;
            }
            else
            {
                entityType = eEntityType.Other;
            }

            ePriceType priceType = new BFDocument(CompanyDatabase, generalConfiguration).GetPriceType(entityType, (ePriceType)(DocumentHeader.DocumentType?.PriceType ?? 0), (ePriceType?)DocumentHeader.Entity?.PriceType, (ePriceType)CurrentSession.TerminalConfiguration.PriceType, (eDefaultPriceType)generalConfiguration.PriceType, (ePriceType?)Session[GetSessionNameForPreviousPriceType(DocumentIssueType)], null);

            SetPriceType(priceType);
        }

        private void SetPriceType(ePriceType priceType)
        {
            ePriceType[] pricesWithTaxes = new ePriceType[] { ePriceType.SalesPrice1, ePriceType.SalesPrice2, ePriceType.SalesPrice3, ePriceType.SalesPrice4, ePriceType.SalesPrice5, ePriceType.SalesPrice6, ePriceType.SalesPrice7, ePriceType.SalesPrice8, ePriceType.SalesPrice9 };
            ePriceType[] comparativePrices = new ePriceType[] { ePriceType.NetCost, ePriceType.GrossCost, ePriceType.AverageCost };
            // When prices include tax, cost-based types are replaced by the first sales price.
            // Example: AverageCost becomes SalesPrice1, while SalesPrice3 is kept.
            if (DocumentHeader.PricesIncludeTax && comparativePrices.Contains(priceType))
            {
                priceType = pricesWithTaxes[0];
            }
            DocumentHeader.PriceType = (byte)priceType;
            // Remembered per issue type; SetPriceType() reads it back as the previous price type.
            Session[GetSessionNameForPreviousPriceType(DocumentIssueType)] = priceType;

            RefreshPriceTypeFormFields();
        }

        /// <summary>
        /// An unknown or null ID leaves no shipping type, and no form fields are refreshed here.
        /// </summary>
        private void SetShippingType(Int32? shippingTypeID)
        {
            DocumentHeader.ShippingType = null;

            if (shippingTypeID.HasValue)
            {
                var shippingTypes = CompanyDatabase.ShippingTypes.Where(st => st.ID == shippingTypeID);
                if (shippingTypes.Any())
                {
                    DocumentHeader.ShippingType = shippingTypes.First();
                }
            }
        }

        /// <summary>
        /// An unknown or null ID leaves no sales person before the form fields are refreshed.
        /// </summary>
        private void SetSalesPerson(Int32? salesPersonID)
        {
            DocumentHeader.SalesPerson = null;

            if (salesPersonID.HasValue)
            {
                var salesPersons = CompanyDatabase.SalesPersons.Where(sp => sp.ID == salesPersonID);
                if (salesPersons.Any())
                {
                    DocumentHeader.SalesPerson = salesPersons.First();
                }
            }

            RefreshSalesPersonFormFields();
        }

        #endregion

        #endregion
    }
}
