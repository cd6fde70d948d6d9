/*
 * Builds a new document header from the Header element of an XML document and inserts it into the
 * company database. It returns a result code that names the first check that failed. Codes in the
 * XML are resolved to document type, terminal configuration, entity, currency, warehouses, dates
 * and serial, with entity, terminal or company values used where an element is absent. It then
 * fills transport addresses, handling and shipping totals and taxes, exemptions, reversions, POS
 * payments and custom fields. Under a named mutex per database and document type, it numbers the
 * header and submits it.
 */
using System.Xml;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IdentityModel.Tokens.Jwt;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Transactions;
using System.Web;
using System.Web.Http;
using System.Web.Security;
using Web.MTransactions;
using DorneTia;
using ZXing.Datamatrix;
using ZXing.Datamatrix.Encoder;
using ZXing.QrCode.Internal;
using static Web.BusinessFunctions.BFImportExport;

namespace Web.BusinessFunctions
{
    public partial class BFImportExport
    {
        /// <summary>
        /// Returns AllOk only after the header is inserted. Failures before construction leave
        /// documentHeader null. Failures found later return an error while documentHeader still
        /// holds the built but unsaved header.
        /// </summary>
        public eCreateDocumentHeaderFromXMLDocumentResult CreateDocumentHeaderFromXMLDocument(cCreateDocumentHeaderFromXMLDocumentProperties props, out DorneTia.DocumentHeader documentHeader)
        {
            // These helpers all share CompanyDatabase, so entities read here belong to the same
            // context that later inserts the header.
            var businessFunctionDocument = new BFDocument(CompanyDatabase, generalConfiguration);
            var businessFunctionTax = new BFTax(CompanyDatabase, generalConfiguration);
            var businessFunctionCalculation = new BFCalculation(CompanyDatabase, generalConfiguration);
            BFCurrency businessFunctionCurrency = new BFCurrency(CompanyDatabase);
            BFPaymentType businessFunctionPaymentType = new BFPaymentType(CompanyDatabase);
            // The company's country, not the entity's, chooses the certification rules used
            // throughout: custom dates, tax payer ID validation, SAF-T grouping and numbering. A
            // null country passes a null code to CertificationTools.
            var country = bfCountry.GetCountryFromID(props.Company.CountryID);
            var eCertificationCountry = CertificationTools.GetCertificationCountry(country?.Code);
            var usesCertification = CertificationTools.CountryUsesCertification(country?.Code);

            // Set first so that every return before construction hands back null.
            documentHeader = null;

            // A null result is only rejected later, after the warehouse lookups, so code between
            // here and that check must not depend on documentType being non-null.
            var documentType = new BFDocumentType(CompanyDatabase).GetDocumentTypeFromCode(xmlTools.GetString(props.XMLDocDocument.DocumentElement, "Header/DocumentTypeCode"));

            // Each lookup yields null when its element is absent or holds an unknown code. Load
            // and unload countries stay optional, and the entity country is resolved further down.
            var entityCountry = bfCountry.GetCountryFromCode(xmlTools.GetString(props.XMLDocDocument.DocumentElement, "Header/EntityCountryCode"));
            var loadCountry = bfCountry.GetCountryFromCode(xmlTools.GetString(props.XMLDocDocument.DocumentElement, "Header/LoadCountryCode"));
            var unloadCountry = bfCountry.GetCountryFromCode(xmlTools.GetString(props.XMLDocDocument.DocumentElement, "Header/UnloadCountryCode"));
            // The local and triangulation currencies supply the IDs stored on the header and are
            // the conversion target for fixed tax amounts.
            var localCurrency = businessFunctionCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            var triangulationCurrency = businessFunctionCurrency.GetCurrencyInfo(generalConfiguration.TriangulationCurrencyID);

            var businessFunctionTerminalConfiguration = new BFTerminalConfiguration(CompanyDatabase);
            // The terminal configuration is the only lookup rejected immediately. It supplies the
            // service zone used for the default warehouse, table price ranges, handling tax rates
            // and payment access.
            var terminalConfiguration = businessFunctionTerminalConfiguration.GetTerminalConfigurationFromCode(xmlTools.GetInt(props.XMLDocDocument.DocumentElement, "Header/TerminalConfigurationCode", 0, 1).Value);
            if (terminalConfiguration == null)
            {
                return eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentTerminalConfigurationNotFound;
            }

            // Set only on the ExternalIdentification path. It later allows an invalid Portuguese
            // tax payer ID to be replaced by the default one instead of rejected.
            DorneTia.Entity entity = null;
            var externalIdentificationMainInformation = false;

            // An EntityCode element takes precedence over ExternalIdentification. A code of zero
            // or less leaves the document without an entity, and any positive code must match an
            // existing entity.
            if (xmlTools.ExistsElement(props.XMLDocDocument.DocumentElement, "Header/EntityCode"))
            {
                var entityCode = xmlTools.GetInt(props.XMLDocDocument.DocumentElement, "Header/EntityCode", 0);
                if (entityCode > 0)
                {
                    entity = new BFEntity(CompanyDatabase, generalConfiguration).GetEntityFromCode(xmlTools.GetInt(props.XMLDocDocument.DocumentElement, "Header/EntityCode", 0, 0).Value);
                    if (entity == null)
                    {
                        return eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentEntityNotFound;
                    }
                }
            }
            else if (xmlTools.ExistsElement(props.XMLDocDocument.DocumentElement, "Header/ExternalIdentification"))
            {
                externalIdentificationMainInformation = true;

                var tmpDocumentHeader = businessFunctionDocument.GetDocument(xmlTools.GetString(props.XMLDocDocument.DocumentElement, "Header/ExternalIdentification"));
                if (tmpDocumentHeader?.EntityID != null)
                {
                    // Single throws if the stored entity ID has no row, rather than returning
                    // null.
                    entity = CompanyDatabase.Entities.Single(e => e.ID == tmpDocumentHeader.EntityID);
                }
                else if (Global.IsNORVANIX() 
                    && CertificationTools.GetSAFTGroup(eCertificationCountry, documentType.SAFTCode) == eDocumentTypeSAFTGroup.TransportDocument
                    && Global.GetConfigAppSettings("WSReplaceInvalidNIFWithDefault", "0") != "1")
                {
                    return eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentExternalIdentificationDocumentNotFound;
                }
            }

            // This is the entity's own area. It may be replaced below when an area code is
            // resolved from the XML or from this area.
            var area = entity != null && entity.AreaID != null ? CompanyDatabase.Areas.Single(a => a.ID == entity.AreaID) : null;

            // An explicit CurrencyCode must match a currency. Without one, the configured local
            // currency is used. Either way, a null result rejects the document.
            DorneTia.Currency currency = null;
            if (xmlTools.ExistsElement(props.XMLDocDocument.DocumentElement, "Header/CurrencyCode"))
            {
                currency = businessFunctionCurrency.GetCurrencyFromCode(xmlTools.GetString(props.XMLDocDocument.DocumentElement, "Header/CurrencyCode"));
            }
            else
            {
                currency = localCurrency;
            }
            if (currency == null)
            {
                return eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentDocumentCurrencyNotFound;
            }

            // An explicit code must exist, otherwise the entity's payment condition applies. With
            // neither, the condition stays null, so DueDate equals the document date and no
            // discount is inherited.
            PaymentCondition paymentCondition = null;
            if (xmlTools.ExistsElement(props.XMLDocDocument.DocumentElement, "Header/PaymentConditionCode"))
            {
                paymentCondition = new BFPaymentCondition(CompanyDatabase).GetPaymentConditionFromCode(xmlTools.GetString(props.XMLDocDocument.DocumentElement, "Header/PaymentConditionCode"));
                if (paymentCondition == null)
                {
                    return eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentPaymentConditionNotFound;
                }
            }
            else if (entity != null && entity.PaymentConditionID != null)
            {
                paymentCondition = CompanyDatabase.PaymentConditions.Where(pc => pc.ID == entity.PaymentConditionID).First();
            }

            // An explicit percentage, even 0, always wins. Without one, the payment condition's
            // discount is used only when positive. Example: no XML element and a condition with 5
            // gives 5, while an XML value of 0 gives 0 regardless of the condition.
            var commercialDiscountPercentage = 0.0f;
            if (xmlTools.ExistsElement(props.XMLDocDocument.DocumentElement, "Header/DocumentDiscountPercentage"))
            {
                commercialDiscountPercentage = xmlTools.GetFloat(props.XMLDocDocument.DocumentElement, "Header/DocumentDiscountPercentage", 0.0f, 0.0f).Value;
            }
            else if (paymentCondition != null && paymentCondition.CommercialDiscountPercentage > 0)
            {
                commercialDiscountPercentage = paymentCondition.CommercialDiscountPercentage;
            }

            // An unknown ShippingTypeCode is not rejected. It leaves the shipping type null and
            // does not fall back to the entity's.
            DorneTia.ShippingType shippingType = null;
            if (xmlTools.ExistsElement(props.XMLDocDocument.DocumentElement, "Header/ShippingTypeCode"))
            {
                shippingType = new BFShippingType(CompanyDatabase).GetShippingTypeFromCode(xmlTools.GetString(props.XMLDocDocument.DocumentElement, "Header/ShippingTypeCode"));
            }
            else if (entity != null && entity.ShippingTypeID != null)
            {
                shippingType = CompanyDatabase.ShippingTypes.Where(st => st.ID == entity.ShippingTypeID).First();
            }

            // Like the shipping type, an unknown SalesPersonCode leaves the sales person null
            // rather than failing, and the entity default is used only when the element is absent.
            DorneTia.SalesPerson salesPerson = null;
            if (xmlTools.ExistsElement(props.XMLDocDocument.DocumentElement, "Header/SalesPersonCode"))
            {
                salesPerson = new BFSalesPerson(CompanyDatabase).GetSalesPersonFromCode(xmlTools.GetString(props.XMLDocDocument.DocumentElement, "Header/SalesPersonCode"));
            }
            else if (entity != null && entity.SalesPersonID != null)
            {
                salesPerson = CompanyDatabase.SalesPersons.Where(sp => sp.ID == entity.SalesPersonID).First();
            }

            // An explicit code is looked up and a miss is rejected below. Without one, the
            // warehouse of the terminal's service zone is used, and First throws if that warehouse
            // row is missing.
            DorneTia.Warehouse sourceWarehouse = null;
            if (xmlTools.ExistsElement(props.XMLDocDocument.DocumentElement, "Header/SourceWarehouseCode"))
            {
                var businessFunctionWarehouse = new BFWarehouse(CompanyDatabase);
                var sourceWarehouseCode = xmlTools.GetInt(props.XMLDocDocument.DocumentElement, "Header/SourceWarehouseCode", 0, 0).Value;

                sourceWarehouse = businessFunctionWarehouse.GetWarehouseFromCode(sourceWarehouseCode);
            }
            else
            {
                sourceWarehouse = CompanyDatabase.Warehouses.Where(w => w.ID == terminalConfiguration.ServiceZone.WarehouseID).First();
            }

            // The target warehouse is looked up whether or not the element exists. It is only
            // required for transaction type 2, and otherwise may stay null.
            var businessFunctionWarehouse2 = new BFWarehouse(CompanyDatabase);
            var targetWarehouseCode = xmlTools.GetInt(props.XMLDocDocument.DocumentElement, "Header/TargetWarehouseCode", 0, 0).Value;
            var targetWarehouse = businessFunctionWarehouse2.GetWarehouseFromCode(targetWarehouseCode);


            // The document type check sits after the lookups above, which do not use it. Every
            // step from here on relies on documentType being set.
            if (documentType == null)
            {
                return eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentDocumentTypeNotFound;
            }

            // An absent EntityCountryCode falls back to the entity's country, or to the company's
            // country when there is no entity. An element present but with an unknown code is an
            // error. After this block entityCountry is treated as set.
            if (entityCountry == null)
            {
                if (!xmlTools.ExistsElement(props.XMLDocDocument.DocumentElement, "Header/EntityCountryCode"))
                {
                    if (entity != null)
                    {
                        entityCountry = entity.Country;
                    }
                    else
                    {
                        entityCountry = CompanyDatabase.Countries.Where(c => c.ID == props.Company.CountryID).First();
                    }
                }
                else
                {
                    return eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentEntityCountryNotFound;
                }
            }

            if (sourceWarehouse == null)
            {
                return eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentSourceWarehouseNotFound;
            }
            if (targetWarehouse == null && documentType.TransactionType == 2)
            {
                return eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentTargetWarehouseNotFound;
            }

            // The current working date, taking terminal and company into account, is the default
            // document date. It is also the date used to pick the serial and to derive due, load
            // and unload times.
            var date = Global.GetCurrentWorkingDateTime(generalConfiguration, terminalConfiguration, props.Company);
            if (xmlTools.ExistsElement(props.XMLDocDocument.DocumentElement, "Header/DocumentDate"))
            {
                // A custom DocumentDate is accepted when the company's country uses no
                // certification, or the document type is for suppliers or has Manual or Recovery
                // SAF-T utilization. Otherwise supplying the element is itself an error. An
                // unparsable date is rejected rather than ignored.
                if (!usesCertification || (documentType.EntityType == (byte)eEntityType.Supplier || documentType.SAFTUtilizationType == (byte)eSAFTDocumentUtilizationType.Manual || documentType.SAFTUtilizationType == (byte)eSAFTDocumentUtilizationType.Recovery))
                {
                    var documentDate = xmlTools.GetDateTime(props.XMLDocDocument.DocumentElement, "Header/DocumentDate");
                    if (!documentDate.HasValue)
                    {
                        return eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentInvalidDocumentDate;
                    }
                    date = documentDate.Value;
                }
                else
                {
                    return eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentDocumentTypeDoesntSupportCustomDocumentDate;
                }
            }

            // TaxPointDate is optional. An unparsable value simply leaves it null.
            DateTime? taxpointDate = null;
            if (xmlTools.ExistsElement(props.XMLDocDocument.DocumentElement, "Header/TaxPointDate"))
            {
                taxpointDate = xmlTools.GetDateTime(props.XMLDocDocument.DocumentElement, "Header/TaxPointDate");
            }

            // Without an entity the enum's default value is used. This value both filters the
            // serial lookup and drives the EDI unload-address rule further down.
            eEntityElectronicDocumentsType electronicDocumentsType = (eEntityElectronicDocumentsType?)entity?.ElectronicDocumentsType ?? default;

            // Exactly one active serial must match the document type, date, electronic documents
            // type and user. Zero or several active serials are each reported with their own
            // result code.
            var documentTypeRetVal = new BFDocumentType(CompanyDatabase).GetUniqueDocumentSerial(ApplicationInfo, documentType.ID, date, electronicDocumentsType, props.UserAccountID, out var documentSerial);

            if (documentTypeRetVal == eUniqueDocumentSerialResult.NoDocumentSerialActive)
            {
                return eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentNoDocumentSerialActive;
            }
            if (documentTypeRetVal == eUniqueDocumentSerialResult.MultipleDocumentSerialsActive)
            {
                return eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentMultipleDocumentSerialsActive;
            }

            var tableNumber = xmlTools.GetInt(props.XMLDocDocument.DocumentElement, "Header/TableNumber");
            var tableSplitNumber = xmlTools.GetInt(props.XMLDocDocument.DocumentElement, "Header/TableSplitNumber");
            var pax = xmlTools.GetInt(props.XMLDocDocument.DocumentElement, "Header/Pax");

            // An unknown idiom code is ignored and leaves IdiomID null. Two idioms sharing a code
            // make SingleOrDefault throw.
            int? idiomId = null;
            if (xmlTools.ExistsElement(props.XMLDocDocument.DocumentElement, "Header/IdiomCode"))
            {
                var idiomCode = xmlTools.GetString(props.XMLDocDocument.DocumentElement, "Header/IdiomCode");
                if (!string.IsNullOrEmpty(idiomCode))
                {
                    var idiom = CompanyDatabase.Idioms
                        .Where(i => i.Code == idiomCode)
                        .SingleOrDefault();

                    if (idiom != null)
                    {
                        idiomId = idiom.ID;
                    }
                }
            }

            // The document type supplies the default status. When the element exists,
            // Enum.TryParse overwrites it, and a value that fails to parse leaves the enum's
            // default value, not the document type's.
            eDocumentAuthorizationStatus authorizationStatus = (eDocumentAuthorizationStatus)documentType.DefaultAuthorizationStatus;
            if (xmlTools.ExistsElement(props.XMLDocDocument.DocumentElement, "Header/AuthorizationStatus"))
            {
                Enum.TryParse(xmlTools.GetString(props.XMLDocDocument.DocumentElement, "Header/AuthorizationStatus"), out authorizationStatus);
            }
            
            ePriceType? priceType = null;

            // Enum.Parse throws on a missing, empty or unknown value. The empty catch turns any of
            // these into "no explicit price type", so the derivation below runs.
            try
            {
                priceType = (ePriceType)Enum.Parse(typeof(ePriceType), xmlTools.GetString(props.XMLDocDocument.DocumentElement, "Header/PriceType"));
            }
            catch
            {
                ;
            }

            // When a table number is given, the table ranges of the terminal's service zone that
            // contain it are ordered by lower and then upper bound, and the first range's price
            // type wins. Example: ranges 1–50 and 10–20 both contain table 15, and 1–50 is chosen.
            if (priceType == null)
            {
                ePriceType? fixedTablePriceType = null;
                if (tableNumber != null)
                {
                    fixedTablePriceType = (ePriceType)businessFunctionDocument.GetTablesConfiguration(terminalConfiguration.ServiceZoneID)
                        .Where(szt => tableNumber >= szt.LowerBound && tableNumber <= szt.UpperBound)
                        .OrderBy(szt => szt.LowerBound)
                        .ThenBy(szt => szt.UpperBound)
                        .Select(szt => szt.PriceType)
                        .FirstOrDefault();
                }

                // GetPriceType combines the document type, entity, terminal and general
                // configuration price types with the table price type. The entity's value is
                // passed only when an entity exists.
                priceType = businessFunctionDocument.GetPriceType(
                    (eEntityType)documentType.EntityType,
                    (ePriceType)documentType.PriceType,
                    entity != null ? (ePriceType)entity.PriceType : default(ePriceType?),
                    (ePriceType)terminalConfiguration.PriceType,
                    (eDefaultPriceType)generalConfiguration.PriceType,
                    default(ePriceType?),
                    fixedTablePriceType);
            }

            // Only budgeting documents carry a field-to-add percentage. PercentageToAdd is read
            // only when FieldToAddPercentage parses, so a percentage without a valid field is
            // dropped.
            eBudgetingAddPercentageToField? fieldToAddPercentage = null;
            float? percentageToAdd = null;
            if (documentType.TransactionType == (byte)eTransactionType.Budgeting)
            {
                if (Enum.TryParse(xmlTools.GetString(props.XMLDocDocument.DocumentElement, "Header/FieldToAddPercentage"), out eBudgetingAddPercentageToField fieldToAddPercentageToParse))
                {
                    fieldToAddPercentage = fieldToAddPercentageToParse;
                    percentageToAdd = xmlTools.GetFloat(props.XMLDocDocument.DocumentElement, "Header/PercentageToAdd");
                }
            }

            // A state is set only if its designation exists and is linked to this document type.
            // An unknown or unlinked designation leaves StateID null without an error.
            int? stateId = default;
            if (xmlTools.ExistsElement(props.XMLDocDocument.DocumentElement, "Header/State"))
            {
                var stateDesignation = xmlTools.GetString(props.XMLDocDocument.DocumentElement, "Header/State");
                if (!string.IsNullOrEmpty(stateDesignation))
                {
                    var state = CompanyDatabase.States.Where(s => s.Designation == stateDesignation).SingleOrDefault();
                    if (state != null)
                    {
                        if (CompanyDatabase.DocumentTypeStates.Any(dts => dts.StateID == state.ID && dts.DocumentTypeID == documentType.ID))
                        {
                            stateId = state.ID;
                        }
                    }
                }
            }

            if (entity != null)
            {
                var entityTypes = false;

                if (documentType.TransactionType != (byte)eTransactionType.SupplierDocument)
                {
                    // A customer document type accepts customer or customer-and-supplier entities.
                    // A supplier type accepts supplier or customer-and-supplier. Other accepts
                    // other, customer or customer-and-supplier. Any document entity type not
                    // listed leaves the flag false, and the request is rejected.
                    switch ((eEntityType)documentType.EntityType)
                    {
                        case eEntityType.Customer:
                            entityTypes = (entity.EntityType == (byte)eEntityType.Customer) || (entity.EntityType == (byte)eEntityType.CustomerAndSupplier);
                            break;
                        case eEntityType.Supplier:
                            entityTypes = (entity.EntityType == (byte)eEntityType.Supplier) || (entity.EntityType == (byte)eEntityType.CustomerAndSupplier);
                            break;
                        case eEntityType.Other:
                            entityTypes = (entity.EntityType == (byte)eEntityType.Other) || (entity.EntityType == (byte)eEntityType.Customer) || (entity.EntityType == (byte)eEntityType.CustomerAndSupplier);
                            break;
                    }
                }

                if (!entityTypes)
                {
                    return eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentDocumentTypeIsInvalidForSelectedEntityType;
                }

                // A blocked entity is rejected outright unless the configuration allows blocked
                // entities. In that case BFDocument still decides, from entity type and current
                // account transaction type, whether this document type may be issued to it.
                if (entity.IsBlocked)
                {
                    if (generalConfiguration.AllowUsingBlockedEntities)
                    {
                        if (!businessFunctionDocument.AllowedDocumentTypeForBlockedEntity((eEntityType)documentType.EntityType, documentType.CurrentAccountTransactionType))
                        {
                            return eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentEntityIsBlockedForSelectedDocumentType;
                        }
                    }
                    else
                    {
                        return eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentEntityIsBlocked;
                    }
                }
            }

            // The XML value wins even when empty. Only an absent element falls back to the
            // entity's tax payer ID, or to an empty string without an entity.
            var entityTaxPayerID = xmlTools.GetString(props.XMLDocDocument.DocumentElement, "Header/EntityTaxPayerID");
            entityTaxPayerID = entityTaxPayerID ??
                                (entity != null
                                    ? entity.TaxPayerID
                                    : "");

            // On the ExternalIdentification path, an invalid ID for an entity in a
            // Portugal-certified country is swapped for that country's default ID instead of
            // failing the validation below.
            if (externalIdentificationMainInformation && CertificationTools.GetCertificationCountry(entityCountry.Code) == CertificationTools.eCertificationCountry.Portugal && !CertificationTools.IsValidTaxPayerID(eCertificationCountry, entityCountry.Code, entityTaxPayerID))
            {
                entityTaxPayerID = CertificationTools.GetDefaultTaxPayerID(CertificationTools.GetCertificationCountry(entityCountry.Code));
            }

            if (!string.IsNullOrEmpty(entityTaxPayerID) && generalConfiguration.ValidateTaxPayerID && !CertificationTools.IsValidTaxPayerID(eCertificationCountry, entityCountry.Code, entityTaxPayerID)) // se tiver NIF tem de o validar caso esteja ativada a opção de validar NIF 
            {
                return eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentEntityTaxPayerIDNotValid;
            }

            // These transport fields are optional. A null load or unload group may be filled with
            // defaults for documents whose SAF-T code is not FS.
            DateTime? loadDateTime = xmlTools.GetDateTime(props.XMLDocDocument.DocumentElement, "Header/LoadDateTime");
            string loadVehicleLicensePlate = xmlTools.GetString(props.XMLDocDocument.DocumentElement, "Header/LoadVehicleLicensePlate");
            string loadAddress = xmlTools.GetString(props.XMLDocDocument.DocumentElement, "Header/LoadAddress");
            string loadZipCode = xmlTools.GetString(props.XMLDocDocument.DocumentElement, "Header/LoadZipCode");
            string loadLocation = xmlTools.GetString(props.XMLDocDocument.DocumentElement, "Header/LoadLocation");
            int? loadCountryID = loadCountry?.ID;
            DateTime? unloadDateTime = xmlTools.GetDateTime(props.XMLDocDocument.DocumentElement, "Header/UnloadDateTime");
            string unloadAddress = xmlTools.GetString(props.XMLDocDocument.DocumentElement, "Header/UnloadAddress");
            string unloadZipCode = xmlTools.GetString(props.XMLDocDocument.DocumentElement, "Header/UnloadZipCode");
            string unloadLocation = xmlTools.GetString(props.XMLDocDocument.DocumentElement, "Header/UnloadLocation");
            int? unloadCountryID = unloadCountry?.ID;

            // Address, zip code and location come from the XML when present. Otherwise they come
            // from the entity, where they are stored encrypted and are decrypted here, or are
            // empty without an entity.
            string entityAddress = xmlTools.GetString(props.XMLDocDocument.DocumentElement, "Header/EntityAddress") ?? (entity != null ? Encryption.GenericDecryptWithKey(entity.Address) : "");
            string entityZipCode = xmlTools.GetString(props.XMLDocDocument.DocumentElement, "Header/EntityZipCode") ?? (entity != null ? Encryption.GenericDecryptWithKey(entity.ZipCode) : "");
            string entityLocation = xmlTools.GetString(props.XMLDocDocument.DocumentElement, "Header/EntityLocation") ?? (entity != null ? Encryption.GenericDecryptWithKey(entity.Location) : "");
            // The area code comes from the XML, else from the entity's area. Any non-empty code is
            // resolved again by code, and an unknown code leaves the area, and so EntityAreaID,
            // null.
            string entityAreaCode = xmlTools.GetString(props.XMLDocDocument.DocumentElement, "Header/EntityAreaCode") ?? (area?.AreaCode ?? "");
            if (!string.IsNullOrEmpty(entityAreaCode))
            {
                area = new BFArea(CompanyDatabase).GetAreaFromCode(entityAreaCode);
            }

            // The external identification is cut to at most 30 characters. Example: a 45-character
            // value keeps only its first 30.
            var externalIdentification = xmlTools.GetString(props.XMLDocDocument.DocumentElement, "Header/ExternalIdentification");
            if (!string.IsNullOrEmpty(externalIdentification))
            {
                if (externalIdentification.Length > 30) {
                    externalIdentification = externalIdentification.Substring(0, 30);
                }
            }

            // For every document type whose SAF-T code is not FS, missing transport data is
            // filled. Example: a date of 09:00 gives a load time of 09:10 and, when no unload time
            // is given, an unload time of 10:10.
            if (documentType.SAFTCode != "FS")
            {
                if (loadDateTime == null)
                {
                    loadDateTime = date.AddMinutes(10);
                }

                // Load defaults apply only when all four load location fields are absent. A
                // partial load address from the XML is kept as given.
                if (loadLocation == null && loadAddress == null && loadZipCode == null && loadCountryID == null)
                {
                    WarehouseVehicle warehouseVehicle = null;

                    // With a plate, the source warehouse's preferred vehicle with that plate is
                    // tried first, then any of its vehicles with that plate. Without a plate, the
                    // warehouse's preferred vehicle is used and its plate is copied.
                    if (loadVehicleLicensePlate != null)
                    {
                        warehouseVehicle = CompanyDatabase.WarehouseVehicles.Where(wv => wv.IsPreferedVehicle == true && wv.WarehouseID == sourceWarehouse.ID && wv.VehicleLicensePlate == loadVehicleLicensePlate).FirstOrDefault();
                        if (warehouseVehicle == null)
                        {
                            warehouseVehicle = CompanyDatabase.WarehouseVehicles.Where(wv => wv.WarehouseID == sourceWarehouse.ID && wv.VehicleLicensePlate == loadVehicleLicensePlate).FirstOrDefault();
                        }
                    }
                    else
                    {
                        warehouseVehicle = CompanyDatabase.WarehouseVehicles.Where(wv => wv.IsPreferedVehicle == true && wv.WarehouseID == sourceWarehouse.ID).FirstOrDefault();
                    }


                    if (warehouseVehicle != null)
                    {
                        if (loadVehicleLicensePlate == null)
                            loadVehicleLicensePlate = warehouseVehicle.VehicleLicensePlate;
                        loadAddress = warehouseVehicle.LoadAddress;
                        loadLocation = warehouseVehicle.LoadLocation;
                        loadZipCode = warehouseVehicle.LoadZipCode;
                        loadCountryID = warehouseVehicle.LoadCountryID;
                    }

                    // If neither XML nor vehicle gave a load location, the whole load group is
                    // replaced by the company's address. This discards a vehicle's address, zip
                    // code and country when only its location was empty.
                    if (string.IsNullOrEmpty(loadLocation))
                    {
                        loadAddress = props.Company.Address;
                        loadLocation = props.Company.Location;
                        loadZipCode = props.Company.ZipCode;
                        loadCountryID = props.Company.CountryID;
                    }

                    // loadCountry is refreshed to match the chosen load country ID. Single throws
                    // if that ID has no country row.
                    if (loadCountryID.HasValue)
                    {
                        loadCountry = CompanyDatabase.Countries.Where(c => c.ID == loadCountryID).Single();
                    }
                }

                // An unload time is derived only when there is a load time. For non-FS types one
                // has always been set just above.
                if (unloadDateTime == null && loadDateTime != null)
                {
                    unloadDateTime = loadDateTime.Value.AddHours(1);
                }

                // When all four unload fields are absent, the goods are sent to the entity address
                // and entity country resolved earlier.
                if (unloadAddress == null && unloadCountryID == null && unloadLocation == null && unloadZipCode == null)
                {
                    unloadAddress = entityAddress;
                    unloadCountryID = entityCountry.ID;
                    unloadLocation = entityLocation;
                    unloadZipCode = entityZipCode;
                }
            }

            // The text fields are stored as empty strings rather than null. Country IDs and date
            // times stay nullable.
            loadLocation = loadLocation ?? "";
            loadVehicleLicensePlate = loadVehicleLicensePlate ?? "";
            loadAddress = loadAddress ?? "";
            loadZipCode = loadZipCode ?? "";
            unloadAddress = unloadAddress ?? "";
            unloadZipCode = unloadZipCode ?? "";
            unloadLocation = unloadLocation ?? "";

            // When EDI is available, the serial signs documents, and the entity receives
            // electronic documents by EDI, an unload address is required. The check runs after
            // defaults were applied, so it only fails when none could be found.
            if (Web.EDI.Communication.IsAvailable(ApplicationInfo, CompanyDatabase, eEntityElectronicDocumentsType.EDI) && documentSerial.SignDocumentsType != (((eSignDocumentsType)eSignDocumentsType.None).AsByte()) && electronicDocumentsType == eEntityElectronicDocumentsType.EDI && string.IsNullOrEmpty(unloadAddress))
            {
                return eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentEletronicDocumentsRequiresUnloadAddress;
            }

            // The document type's setting applies unless the entity overrides it with Yes or No.
            bool pricesIncludeTax = documentType.PricesIncludeTax;
            if (entity != null && entity.PricesWithTaxesFeesIncluded != (byte)eEntityPricesWithTaxesFeesIncluded.UseDocumentDefault)
            {
                switch ((eEntityPricesWithTaxesFeesIncluded)entity.PricesWithTaxesFeesIncluded)
                {
                    case eEntityPricesWithTaxesFeesIncluded.Yes:
                        pricesIncludeTax = true;
                        break;
                    case eEntityPricesWithTaxesFeesIncluded.No:
                        pricesIncludeTax = false;
                        break;
                }
            }

            // IsPOS defaults to false. The app setting holds a comma-separated list of logins,
            // compared in upper case. Example: a setting of "ws1,Ws2" and the login "WS2" force
            // IsPOS to true, which later enables payment import.
            var isPOS = xmlTools.GetBoolean(props.XMLDocDocument.DocumentElement, "Header/IsPOS", false).Value;

            if (Global.GetConfigAppSettings("UserAccountLoginForElectronicDocuments", null) != null)
            {
                var userAccount = CompanyDatabase.UserAccounts.Where(ua => ua.ID == props.UserAccountID).Single();
                if (Global.GetConfigAppSettings("UserAccountLoginForElectronicDocuments", null).ToUpper().Split(',').Contains(userAccount.UserLogin.ToUpper()))
                {
                    isPOS = true;
                }
            }

            var stockType = documentType.StockTransactionType;

            // Only for supplier documents that move stock and are not orders: when the XML sets
            // AllowDocumentBeforeInventory and an inventory exists after the document date for
            // these warehouses, the stock transaction type becomes "=".
            if (documentType.EntityType == ((byte)eEntityType.Supplier) && stockType != "=" && documentType.TransactionType != eTransactionType.Order.AsByte())
            {
                var isError = xmlTools.GetBoolean(props.XMLDocDocument.DocumentElement, "Header/AllowDocumentBeforeInventory", false).Value;
                if (isError)
                {
                    var businessFunctionInventory = new BFInventory(CompanyDatabase, generalConfiguration);
                    if (businessFunctionInventory.IsThereAnInventoryAfter(date, sourceWarehouse.ID, targetWarehouse?.ID))
                    {
                        stockType = "=";
                    }
                }
            }

            // A single TotalHandlingShipping value is read as including or excluding taxes
            // according to the general configuration. Without it, the two explicit totals are
            // read, each defaulting to 0. The missing side is computed once tax rates are known.
            var totalHandlingShipping = xmlTools.GetDecimal(props.XMLDocDocument.DocumentElement, "Header/TotalHandlingShipping");
            decimal totalHandlingShippingWithoutTaxes = 0;
            decimal totalHandlingShippingWithTaxes = 0;
            if (totalHandlingShipping != null)
            {
                if (generalConfiguration.UseTaxIncludedHandlingShipCosts)
                {
                    totalHandlingShippingWithTaxes = totalHandlingShipping.Value;
                }
                else
                {
                    totalHandlingShippingWithoutTaxes = totalHandlingShipping.Value;
                }
            }
            else
            {
                totalHandlingShippingWithoutTaxes = xmlTools.GetDecimal(props.XMLDocDocument.DocumentElement, "Header/TotalHandlingShippingWithoutTaxes") ?? 0;
                totalHandlingShippingWithTaxes = xmlTools.GetDecimal(props.XMLDocDocument.DocumentElement, "Header/TotalHandlingShippingWithTaxes") ?? 0;
            }

            // The header is built but not yet attached to the database. DueDate adds the
            // condition's credit days, so a date of 1 March with 30 credit days is due on 31
            // March. Exchange prices use purchase rates for supplier documents and sale rates
            // otherwise.
            documentHeader = new DorneTia.DocumentHeader
            {
                DocumentTypeID = documentType.ID,
                DocumentDate = date,
                ValueDate = date,
                DueDate = date.AddDays(paymentCondition != null ? paymentCondition.CreditDays : 0),
                TaxPointDate = taxpointDate,
                DocumentYear = date.Year,
                TerminalConfigurationID = terminalConfiguration.ID,
                DocumentCurrencyID = currency.ID,
                PaymentConditionID = paymentCondition?.ID,
                TransactionType = documentType.TransactionType,
                StockTransactionType = stockType,
                CurrentAccountTransactionType = documentType.CurrentAccountTransactionType,
                DocumentTypeSAFTCode = documentType.SAFTCode,
                PricesIncludeTax = pricesIncludeTax,
                UserAccountID = props.UserAccountID,
                EntityType = documentType.EntityType,
                EntityID = entity?.ID,
                EntityName = xmlTools.GetString(props.XMLDocDocument.DocumentElement, "Header/EntityName") ?? (entity != null ? entity.Name : ""),
                EntityTaxPayerID = entityTaxPayerID,
                EntityAddress = entityAddress,
                EntityZipCode = entityZipCode,
                EntityLocation = entityLocation,
                EntityAreaID = area?.ID,
                EntityCountryID = entityCountry.ID,
                SourceWarehouseID = sourceWarehouse.ID,
                TargetWarehouseID = targetWarehouse?.ID,
                ShippingTypeID = shippingType?.ID,
                SalesPersonID = salesPerson?.ID,
                LoadDateTime = loadDateTime,
                LoadVehicleLicensePlate = loadVehicleLicensePlate,
                LoadAddress = loadAddress,
                LoadLocation = loadLocation,
                LoadZipCode = loadZipCode,
                LoadCountryID = loadCountryID,
                UnloadAddress = unloadAddress,
                UnloadCountryID = unloadCountryID,
                UnloadZipCode = unloadZipCode,
                UnloadLocation = unloadLocation,
                UnloadDateTime = unloadDateTime,
                DeliveryDate = xmlTools.GetDateTime(props.XMLDocDocument.DocumentElement, "Header/DeliveryDate"),
                Remarks = xmlTools.GetString(props.XMLDocDocument.DocumentElement, "Header/Remarks", "", ""),
                DocumentDiscountPercentage = commercialDiscountPercentage,
                RetemptionAtSourcePercentage = xmlTools.GetFloat(props.XMLDocDocument.DocumentElement, "Header/RetemptionAtSourcePercentage") ?? 0.0f,
                TotalHandlingShippingWithoutTaxes = totalHandlingShippingWithoutTaxes,
                TotalHandlingShippingWithTaxes = totalHandlingShippingWithTaxes,
                LocalCurrencyID = localCurrency.ID,
                LocalCurrencyPrice = documentType.EntityType == (byte)eEntityType.Supplier ? currency.PurchasePrice : currency.SalePrice,
                TriangulationCurrencyID = triangulationCurrency.ID,
                TriangulationCurrencyPrice = documentType.EntityType == (byte)eEntityType.Supplier ? currency.TriangulationPurchasePrice : currency.TriangulationSalePrice,
                IsReceipt = false,
                InternalType = props.InternalType.AsByte(),
                IsPOS = isPOS,
                IsClosed = false,
                IsDeleted = false,
                IsImportedInAnotherDocument = false,
                IsOrderLiquidated = false,
                SystemDate = DateTime.Now,
                ChangeDate = DateTime.Now,
                ApplicationSerialNumber = xmlTools.GetBoolean(props.XMLDocDocument.DocumentElement, "Header/IsExternal", false).Value ? "999999XXX-999999-9999" : "",
                ExternalDocumentsRelation = xmlTools.GetString(props.XMLDocDocument.DocumentElement, "Header/ExternalDocumentsRelation"),
                UseCashAccountingScheme = documentType.UseCashAccountingScheme,
                DocumentSerialID = documentSerial.ID,
                TableNumber = tableNumber,
                TableSplitNumber = tableSplitNumber,
                Pax = pax,
                PriceType = (byte)priceType,
                FieldToAddPercentage = (byte?)fieldToAddPercentage,
                PercentageToAdd = percentageToAdd,
                ExternalIdentification = externalIdentification,
                IdiomID = idiomId,
                AuthorizationStatus = (byte)authorizationStatus,
                StateID = stateId
            };

            // Providing an authorization description also stamps the change time and the importing
            // user.
            if (xmlTools.ExistsElement(props.XMLDocDocument.DocumentElement, "Header/AuthorizationDescription"))
            {
                documentHeader.AuthorizationDescription = xmlTools.GetString(props.XMLDocDocument.DocumentElement, "Header/AuthorizationDescription");
                documentHeader.AuthorizationChangeDate = DateTime.Now;
                documentHeader.AuthorizationChangeUserAccountID = props.UserAccountID;
            }

            var businessFunctionDocumentCalculation = new BFDocumentCalculation(CompanyDatabase, generalConfiguration);

            List<Web.MTransactions.cEditingDocumentDetailTax> handlingShippingTaxesTaxRates = new List<Web.MTransactions.cEditingDocumentDetailTax>();
            // With explicit Tax nodes, each needs a known tax code. The SAF-T designation is
            // parsed from the XML or, when not defined, found by matching the fixed amount
            // converted to local currency plus the percentage to an existing rate.
            if (xmlTools.ExistsElement(props.XMLDocDocument.DocumentElement, "Header/HandlingShippingTaxes/Tax"))
            {
                foreach (XmlNode documentLineTaxNode in props.XMLDocDocument.DocumentElement.SelectNodes("Header/HandlingShippingTaxes/Tax"))
                {
                    var taxFee = businessFunctionTax.GetTaxFeeFromCode(xmlTools.GetString(documentLineTaxNode, "TaxFeeCode"));
                    if (taxFee == null)
                    {
                        return eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentHandlingShippingTaxFeeNotFound;
                    }

                    var saftDesignationID = eTaxFeeRateSAFTDesignation.NotDefined;
                    var saftDesignationIDStr = xmlTools.GetString(documentLineTaxNode, "SAFTDesignationID");
                    if (!string.IsNullOrEmpty(saftDesignationIDStr))
                    {
                        Enum.TryParse(saftDesignationIDStr, out saftDesignationID);
                    }

                    if (saftDesignationID == eTaxFeeRateSAFTDesignation.NotDefined)
                    {
                        // The fixed amount is converted from the document currency to the local
                        // currency before the rate lookup, using purchase or sale rates by entity
                        // type.
                        var taxFeeRate = businessFunctionTax.GetTaxFeeRateFromValue(taxFee,
                            businessFunctionCalculation.ConvertCurrency(currency, xmlTools.GetDecimal(documentLineTaxNode, "TaxFeeRateFixedAmount").Value,
                                localCurrency, eCurrencyRoundType.Article, documentHeader.EntityType == (byte)eEntityType.Supplier ? eCurrencyPriceType.Purchase : eCurrencyPriceType.Sale),
                            (float)xmlTools.GetDouble(documentLineTaxNode, "TaxFeeRatePercentage").Value);

                        if (taxFeeRate == null)
                        {
                            return eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentHandlingShippingTaxFeeRateNotFound;
                        }

                        saftDesignationID = (eTaxFeeRateSAFTDesignation)taxFeeRate.SAFTDesignationID;
                    }

                    var saftLocationID = eSAFTLocation.NotDefined;
                    var saftLocationIDStr = xmlTools.GetString(documentLineTaxNode, "SAFTLocation");
                    if (!string.IsNullOrEmpty(saftLocationIDStr))
                    {
                        Enum.TryParse(saftLocationIDStr, out saftLocationID);
                    }

                    // The tax fee's type, order and inclusion rules are copied onto the header
                    // row, along with the XML amount and percentage.
                    documentHeader.DocumentHeaderHandlingShippingTaxFees.Add(new DocumentHeaderHandlingShippingTaxFee
                    {
                        TaxFeeID = taxFee.ID,
                        Type = taxFee.Type,
                        TaxablePercentageOfPrice = taxFee.TaxablePercentageOfPrice,
                        ApplyOrder = taxFee.ApplyOrder,
                        IncludePreviousTaxesFees = taxFee.IncludePreviousTaxesFees,
                        FixedAmount = xmlTools.GetDecimal(documentLineTaxNode, "TaxFeeRateFixedAmount").Value,
                        Percentage = (float)xmlTools.GetFloat(documentLineTaxNode, "TaxFeeRatePercentage").Value,
                        SAFTDesignationID = (byte)saftDesignationID,
                        SAFTLocation = (byte)saftLocationID
                    });
                }

                // The rate list used for the totals is built from the rows just added. Without
                // explicit taxes, the service zone's handling and shipping tax rates are used
                // instead.
                handlingShippingTaxesTaxRates = businessFunctionDocumentCalculation.GetTaxFeeRateList(documentHeader.DocumentHeaderHandlingShippingTaxFees.ToList(), documentHeader);
            }
            else
            {
                var taxFeeRates = CompanyDatabase.ServiceZoneHandlingShippingTaxRates.Where(szhstr => szhstr.ServiceZoneID == terminalConfiguration.ServiceZoneID).Select(szhstr => szhstr.TaxFeeRateID).ToList();
                handlingShippingTaxesTaxRates = businessFunctionDocumentCalculation.GetTaxFeeRateList(taxFeeRates, documentHeader);
            }

            // The total without taxes takes priority: when non-zero it computes the total with
            // taxes and overwrites any value given for it. Only when it is zero is the with-tax
            // total used to compute the without-tax total. Both zero leaves both at zero.
            if (documentHeader.TotalHandlingShippingWithoutTaxes != 0)
            {
                var retVal = businessFunctionCalculation.GenericCalculation(documentHeader.TotalHandlingShippingWithoutTaxes, handlingShippingTaxesTaxRates, null, businessFunctionDocumentCalculation.GetTaxFeeListFromExemptions(documentHeader), null, null, null, null);

                documentHeader.TotalHandlingShippingWithTaxes = retVal.Value;
            }
            else if (documentHeader.TotalHandlingShippingWithTaxes != 0)
            {
                var retVal = businessFunctionCalculation.GenericCalculation(documentHeader.TotalHandlingShippingWithTaxes, null, handlingShippingTaxesTaxRates, businessFunctionDocumentCalculation.GetTaxFeeListFromExemptions(documentHeader), null, null, null, null);

                documentHeader.TotalHandlingShippingWithoutTaxes = retVal.Value;
            }
            
            // Any TaxFeeExemptions element, even an empty one, replaces the entity's exemptions,
            // so an empty element yields none. Each listed tax code must exist.
            if (xmlTools.ExistsElement(props.XMLDocDocument.DocumentElement, "Header/TaxFeeExemptions"))
            {
                foreach (XmlNode documentTaxFeeExemptionNode in props.XMLDocDocument.DocumentElement.SelectNodes("Header/TaxFeeExemptions/TaxFeeExemption"))
                {
                    var taxFee = businessFunctionTax.GetTaxFeeFromCode(xmlTools.GetString(documentTaxFeeExemptionNode, "TaxFeeCode"));
                    if (taxFee == null)
                    {
                        return eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentTaxFeeExemptionTaxFeeNotFound;
                    }

                    documentHeader.DocumentHeaderTaxFeeExemptions.Add(new DocumentHeaderTaxFeeExemption
                        {
                            TaxFeeID = taxFee.ID
                        });
                }
            }
            else if (entity != null)
            {
                foreach (var entityTaxFeeExemption in entity.EntityTaxFeeExemptions)
                {
                    documentHeader.DocumentHeaderTaxFeeExemptions.Add(new DocumentHeaderTaxFeeExemption
                    {
                        TaxFeeID = entityTaxFeeExemption.TaxFeeID
                    });
                }
            }

            // Reversions follow the same rule as exemptions: an XML list, possibly empty, replaces
            // the entity's reversions, and an unknown tax code fails the import.
            if (xmlTools.ExistsElement(props.XMLDocDocument.DocumentElement, "Header/TaxFeeReversions"))
            {
                foreach (XmlNode documentTaxFeeReversionNode in props.XMLDocDocument.DocumentElement.SelectNodes("Header/TaxFeeReversions/TaxFeeReversion"))
                {
                    var taxFee = businessFunctionTax.GetTaxFeeFromCode(xmlTools.GetString(documentTaxFeeReversionNode, "TaxFeeCode"));
                    if (taxFee == null)
                    {
                        return eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentTaxFeeReversionTaxFeeNotFound;
                    }

                    documentHeader.DocumentHeaderTaxFeeReversions.Add(new DocumentHeaderTaxFeeReversion
                    {
                        TaxFeeID = taxFee.ID
                    });
                }
            }
            else if (entity != null)
            {
                foreach (var entityTaxFeeReversion in entity.EntityTaxFeeReversions)
                {
                    documentHeader.DocumentHeaderTaxFeeReversions.Add(new DocumentHeaderTaxFeeReversion
                    {
                        TaxFeeID = entityTaxFeeReversion.TaxFeeID
                    });
                }
            }

            // Payments are imported only for POS documents. The user's group and the terminal's
            // service zone give the list of payment type IDs checked below.
            if (documentHeader.IsPOS)
            {
                var userGroupId = CompanyDatabase.UserAccounts.Where(ua => ua.ID == props.UserAccountID).Single().UserGroupID;
                var paymentTypeIDs = businessFunctionPaymentType.GetListPaymentTypeIDsAccess(userGroupId, terminalConfiguration.ServiceZoneID, eAccessType.Normal, false, null, null, null);

                byte sortOrder = 0;

                foreach (XmlNode documentPaymentType in props.XMLDocDocument.DocumentElement.SelectNodes("Header/PaymentTypes/PaymentType"))
                {
                    int? paymentTypeId = null;

                    // A payment is identified by ID or by designation. An ID that is not an
                    // integer or names no payment type, and a designation that matches nothing,
                    // each fail with their own result.
                    if (xmlTools.ExistsElement(documentPaymentType, "ID"))
                    {
                        paymentTypeId = xmlTools.GetInt(documentPaymentType, "ID");
                        if (paymentTypeId == null)
                        {
                            return eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentPaymentTypeNotFound;
                        }

                        if (businessFunctionPaymentType.GetPaymentTypeInfo(paymentTypeId.Value) == null)
                        {
                            return eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentPaymentTypeNotFound;
                        }
                    }
                    else
                    {
                        paymentTypeId = businessFunctionPaymentType.GetPaymentTypeIDFromDesignation(xmlTools.GetString(documentPaymentType, "Designation"));
                        if (paymentTypeId == null)
                        {
                            return eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentPaymentTypeDesignationNotFound;
                        }
                    }

                    if (paymentTypeIDs.Contains(paymentTypeId.Value))
                    {
                        return eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentPaymentTypeNotAvailable;
                    }

                    // Each payment may have its own currency and otherwise uses the document
                    // currency. An unknown code fails.
                    DorneTia.Currency paymentCurrency = null;
                    if (xmlTools.ExistsElement(documentPaymentType, "CurrencyCode"))
                    {
                        paymentCurrency = businessFunctionCurrency.GetCurrencyFromCode(xmlTools.GetString(documentPaymentType, "CurrencyCode", "", ""));
                    }
                    else
                    {
                        paymentCurrency = currency;
                    }
                    if (paymentCurrency == null)
                    {
                        return eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentPaymentTypeCurrencyNotFound;
                    }

                    var currentAccountTransferType = (ePaymentTypeCurrentAccountTransferType)(xmlTools.GetInt(documentPaymentType, "CurrentAccountTransferType", 0, 0).Value);
                    // The text is converted by GetCurrentAccountTransactionTypeFromText, with "C"
                    // passed alongside it.
                    var currentAccountTransactionType = GetCurrentAccountTransactionTypeFromText(xmlTools.GetString(documentPaymentType, "CurrentAccountTransactionType", "", ""), "C");

                    // PaymentValue stays in the payment currency, while this value is converted
                    // into the document currency when the currencies differ. Example: the same
                    // currency leaves 20 as 20 in both fields.
                    var paymentValue = xmlTools.GetDecimal(documentPaymentType, "PaymentValue", 0M, 0M).Value;
                    if (paymentCurrency.ID != currency.ID)
                    {
                        paymentValue = businessFunctionCalculation.ConvertCurrency(paymentCurrency, xmlTools.GetDecimal(documentPaymentType, "PaymentValue", 0M, 0M).Value, currency, eCurrencyRoundType.Document, documentHeader.EntityType == (byte)eEntityType.Supplier ? eCurrencyPriceType.Purchase : eCurrencyPriceType.Sale);
                    }

                    // Exchange prices default to the payment currency's purchase or sale rates by
                    // entity type, and SortOrder keeps the XML order of the payments starting at
                    // 0.
                    documentHeader.DocumentHeaderPayments.Add(new DocumentHeaderPayment
                    {
                        SortOrder = sortOrder,
                        PaymentTypeID = paymentTypeId.Value,
                        CurrencyID = paymentCurrency.ID,
                        LocalCurrencyPrice = xmlTools.GetDecimal(documentPaymentType, "LocalCurrencyPrice", 0M, documentHeader.EntityType == (byte)eEntityType.Supplier ? paymentCurrency.PurchasePrice : paymentCurrency.SalePrice).Value,
                        TriangulationCurrencyPrice = xmlTools.GetDecimal(documentPaymentType, "TriangulationCurrencyPrice", 0M, documentHeader.EntityType == (byte)eEntityType.Supplier ? paymentCurrency.TriangulationPurchasePrice : paymentCurrency.TriangulationSalePrice).Value,
                        PaymentValue = xmlTools.GetDecimal(documentPaymentType, "PaymentValue", 0M, 0M).Value,
                        PaymentValueInDocumentCurrency = paymentValue,
                        ExchangeValueInLocalCurrency = xmlTools.GetDecimal(documentPaymentType, "ExchangeValueInLocalCurrency", 0M, 0M).Value,
                        Remarks = xmlTools.GetString(documentPaymentType, "Remarks", "", ""),
                        CurrentAccountTransferType = (byte)currentAccountTransferType,
                        CurrentAccountTransactionType = currentAccountTransactionType
                    });

                    ++sortOrder;
                }
            }

            // Custom fields are read only when this entity type and transaction type combination
            // has a custom content area and the XML has a CustomContent element.
            var customContentUsedIn = CustomContentTools.GetUsedIn((eEntityType)documentType.EntityType, (eTransactionType)documentType.TransactionType);
            if (customContentUsedIn != null && xmlTools.ExistsElement(props.XMLDocDocument.DocumentElement, "Header/CustomContent"))
            {
                foreach (XmlElement customContentNode in props.XMLDocDocument.DocumentElement.SelectNodes("Header/CustomContent/Field"))
                {
                    DorneTia.CustomContent customContent = null;
                    // Codes are upper-cased before matching active custom contents of that area.
                    // An empty or unknown code fails the import.
                    var code = xmlTools.GetAttributeValue(customContentNode, "Code").ToUpper();
                    if (!string.IsNullOrEmpty(code))
                    {
                        customContent = CompanyDatabase.CustomContents.Where(cc => cc.UsedIn == (byte)customContentUsedIn && cc.IsActive == true && cc.Code == code).FirstOrDefault();
                    }
                    if (customContent != null)
                    {
                        DorneTia.DocumentHeaderCustomContent documentHeaderCustomContent = new DocumentHeaderCustomContent()
                        {
                            CustomContentID = customContent.ID
                        };
                        // Decimal, date and boolean values must parse, or the import fails. Text
                        // is taken as given.
                        switch ((eCustomContentValueType)customContent.ValueType)
                        {
                            case eCustomContentValueType.Text:
                                documentHeaderCustomContent.ValueText = xmlTools.GetStringValue(customContentNode);
                                break;
                            case eCustomContentValueType.Decimal:
                                documentHeaderCustomContent.ValueDecimal = xmlTools.GetDecimalValue(customContentNode);
                                if (documentHeaderCustomContent.ValueDecimal == null)
                                {
                                    return eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentCustomContentInvalidValue;
                                }
                                break;
                            case eCustomContentValueType.Date:
                                documentHeaderCustomContent.ValueDate = xmlTools.GetDateTimeValue(customContentNode);
                                if (documentHeaderCustomContent.ValueDate == null)
                                {
                                    return eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentCustomContentInvalidValue;
                                }
                                break;
                            case eCustomContentValueType.Boolean:
                                documentHeaderCustomContent.ValueBit = xmlTools.GetBooleanValue(customContentNode);
                                if (documentHeaderCustomContent.ValueBit == null)
                                {
                                    return eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentCustomContentInvalidValue;
                                }
                                break;
                        }
                        documentHeader.DocumentHeaderCustomContents.Add(documentHeaderCustomContent);
                    }
                    else
                    {
                        return eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentCustomContentInvalidCode;
                    }
                }
            }

            // The mutex name is built from the database name, the operation and the document type.
            // Imports of the same type into the same database are therefore serialized from number
            // allocation through insert.
            using (Mutex mutex = new Mutex(false, Global.GetMutexName(CompanyDatabase.Connection.Database, "ImportDocumentFromXMLDocument", documentHeader.DocumentTypeID)))
            {
                mutex.WaitOne();

                // Returning from inside the try still runs the finally block, so the mutex is
                // released on every path.
                try
                {
                    string documentNumber;
                    long documentNumberPartNumber = 0;
                    string documentNumberPartSerial = "";

                    if (xmlTools.ExistsElement(props.XMLDocDocument.DocumentElement, "Header/DocumentNumber"))
                    {
                        // Only supplier document types accept an explicit number. It is trimmed,
                        // must not be empty, and must not already exist for this type, entity and
                        // year, where the year is used only for yearly serials.
                        if (documentType.EntityType == (byte)eEntityType.Supplier)
                        {
                            documentNumber = xmlTools.GetString(props.XMLDocDocument.DocumentElement, "Header/DocumentNumber").Trim();
                            if (string.IsNullOrEmpty(documentNumber))
                            {
                                return eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentInvalidCustomDocumentNumber;
                            }

                            if (businessFunctionDocument.DocumentExists(documentType.ID, documentSerial.Yearly ? date.Year : default(int?), documentNumber, documentHeader.EntityID))
                            {
                                return eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentDocumentNumberAlreadyExists;
                            }
                        }
                        else
                        {
                            return eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentDocumentTypeDoesntSupportCustomDocumentNumber;
                        }
                    }
                    else
                    {
                        // Without an explicit number, the next number comes from the serial for
                        // the document year, source warehouse and terminal. It is requested as
                        // temporary and in database format, and also returns its numeric and
                        // serial parts.
                        documentNumber = businessFunctionDocument.GetNextDocumentNumber(documentSerial, documentType, eCertificationCountry, documentHeader.DocumentYear, sourceWarehouse, terminalConfiguration, eDocumentNumberingProcessingType.Temporary, eDocumentSerialFormatType.Database, out documentNumberPartNumber, out documentNumberPartSerial, out _);
                    }

                    documentHeader.DocumentNumber = documentNumber;
                    // Explicit numbers leave the part number at 0, so the parts are stored only
                    // for generated numbers.
                    if (documentNumberPartNumber != 0)
                    {
                        documentHeader.DocumentNumberPartNumber = documentNumberPartNumber;
                        documentHeader.DocumentNumberPartSerial = documentNumberPartSerial;
                    }

                    // The header and every child row added to its collections are inserted in the
                    // same SubmitChanges, while the mutex is still held.
                    CompanyDatabase.DocumentHeaders.InsertOnSubmit(documentHeader);
                    CompanyDatabase.SubmitChanges();
                }
                finally
                {
                    mutex.ReleaseMutex();
                }
            }

            return eCreateDocumentHeaderFromXMLDocumentResult.AllOk;
        }
    }
}
