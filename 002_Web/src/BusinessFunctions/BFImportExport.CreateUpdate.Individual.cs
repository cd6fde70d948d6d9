/*
 * Imports one entity from an XML element into the company database. It either creates the entity
 * or, when one with the same code (or, on request, the same tax payer ID) exists, stops, skips,
 * replaces or updates it as the IfExists setting says. After early checks on name and tax payer
 * ID, a named system mutex serializes imports sharing the same database, tax payer ID and code.
 * Referenced records are resolved from codes, and the entity is filled and saved first so it has
 * an ID. Addresses, bank details, contacts, tax fee exemptions and reversions are then written
 * against that ID. In update mode, values missing from the XML fall back to what the stored entity
 * holds; in replace mode they fall back to new-entity defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using ValleBex;
using DorneTia;
using System.Threading;

namespace Web.BusinessFunctions
{
    public partial class BFImportExport
    {
        /// <summary>
        /// Creates or updates an Entity.
        /// </summary>
        /// <param name="xmlElementEntity">Configurations to apply.</param>
        /// <param name="company">Company that contains the Entities</param>
        /// <returns>Result of the import.</returns>
        public eImportEntityFromXMLDocumentResult ImportEntityFromXMLDocument(XmlElement xmlElementEntity, Company company
            , eImportIfExists? defaultIfExists
            , out Entity entity)
        {
            // Set from entity.ID only after the first SubmitChanges; every child row written below
            // is linked through it.
            int EntityID = 0;
            string TaxPayerID = ""; // Foi necessário definição do CIF como "" para o ciclo de atualizações de Código com novo NIF
            // Replace and Update are set only when an existing entity was found, and at most one
            // of them is set; with neither set a new Entity is built. Replace reuses the existing
            // row but fills its fields from defaults rather than stored values, and wipes the
            // child collections first.
            bool bImportIfExists_Replace = false;
            bool bImportIfExists_Update = false;
            bool bMustBeValidated = false;

            CertificationTools.eCertificationCountry certificationCountryEnum = CertificationTools.GetCertificationCountry(CompanyDatabase.Countries.FirstOrDefault(c => c.ID == company.CountryID)?.Code); // Definição é chamada várias vezes e apenas uma vez; útil para melhorar performance
            entity = null;
            // Holds the negation of EntityMustHaveTaxPayerID, so it is true when the configuration
            // does not require a tax payer ID.
            bMustBeValidated = !generalConfiguration.EntityMustHaveTaxPayerID;

            // Shared by the tax exemption reason lookup and by both tax fee loops near the end.
            BFTax bfTax = new BFTax(this.CompanyDatabase, generalConfiguration);

            // Validate if the name of the entity has been sent.
            if (string.IsNullOrEmpty(xmlTools.GetString(xmlElementEntity, "Name")))
                return eImportEntityFromXMLDocumentResult.CreateEntityNameNotDefined;

            // Validate if the tax payer id of the entity has been sent.
            if (string.IsNullOrEmpty(xmlTools.GetString(xmlElementEntity, "TaxPayerID")))
            {
                // A missing tax payer ID is rejected only when the configuration requires one.
                // Otherwise the import continues with an empty ID, which also skips the unique tax
                // payer ID lookup and the format validation further down.
                if (!bMustBeValidated) return eImportEntityFromXMLDocumentResult.CreateEntityTaxPayerIDNotDefined;
                else TaxPayerID = "";
            }
            else
            {
                TaxPayerID = xmlTools.GetString(xmlElementEntity, "TaxPayerID");
            }

            // A missing Code yields 0, which means no lookup by code is done and, for a new
            // entity, a code is generated at save time.
            int EntityCode = xmlTools.GetInt(xmlElementEntity, "Code", 0, 0).Value;

            Mutex mutex = null;
            // Só é utilizado o mutex caso seja recebido o identificador, que pode não ser único quando execute em paralelo com outros pontos de venda.
            if (!string.IsNullOrEmpty(TaxPayerID) || EntityCode != 0)
            {
				// The mutex name is built from the database, this method's name, the tax payer ID
				// and the code, so two concurrent imports of the same identity in the same
				// database wait for each other. Imports carrying neither value run without any
				// lock.
				mutex = new Mutex(false, Global.GetMutexName(CompanyDatabase.Connection.Database, "ImportEntityFromXMLDocument", TaxPayerID, EntityCode));
                // The lock is taken before the try block, and every return or exception inside the
                // try releases it in finally. No statement that can return or throw may sit
                // between this wait and the try.
                mutex.WaitOne();
            }

            #region Check for existing entities

            try
            {
                // Validate if an entity with that tax payer id already exist.
				eImportIfExists importIfExists = defaultIfExists.GetValueOrDefault();
                // The IfExists element overrides the caller's default; with a null default the
                // enum's zero value is used. An unknown name makes Enum.Parse throw, and the mutex
                // is still released.
                importIfExists = (eImportIfExists)Enum.Parse(typeof(eImportIfExists), xmlTools.GetString(xmlElementEntity, "IfExists", importIfExists.ToString(), importIfExists.ToString()));
                // A match on code takes precedence; the tax payer ID lookup below runs only when
                // no entity was found by code.
                if (EntityCode > 0)
                {
                    IQueryable<Entity> entitiesWithSameCode = CompanyDatabase.Entities.Where(e => e.Code == EntityCode);
                    if (entitiesWithSameCode.Any())
                    {
                        // The out parameter is set before deciding, so Stop and Skip also hand the
                        // existing entity back to the caller.
                        entity = entitiesWithSameCode.First();

                        switch (importIfExists)
                        {
                            case eImportIfExists.Stop:
                                return eImportEntityFromXMLDocumentResult.CreateEntityCodeInUse;

                            case eImportIfExists.Skip:
                                return eImportEntityFromXMLDocumentResult.EntitySkipped;

                            case eImportIfExists.Replace:
                                bImportIfExists_Replace = true;
                                break;

                            case eImportIfExists.Update:
                                bImportIfExists_Update = true;
                                break;
                        }
                    }
                }

                // Reached only with a non-empty tax payer ID and no match on code.
                if (!string.IsNullOrEmpty(TaxPayerID) && entity == null)
                {
                    // Verifica caso seja em modo "UniqueTaxPayerID" para entidades que tenham a mesma referencia fiscal
                    bool? UniqueTaxPayerID = xmlTools.GetBoolean(xmlElementEntity, "UniqueTaxPayerID");
                    // Matching on tax payer ID is opt-in. Without UniqueTaxPayerID set to true, an
                    // existing entity with the same ID does not stop another from being created.
                    if (UniqueTaxPayerID != null && UniqueTaxPayerID == true)
                    {
                        IQueryable<Entity> entitiesWithSameTaxPayerIDAndCode = CompanyDatabase.Entities.Where(e => e.TaxPayerID == TaxPayerID);

                        if (entitiesWithSameTaxPayerIDAndCode.Any())
                        {
                            // When several entities share the tax payer ID the first match is
                            // used. The decision then follows the same four IfExists cases as the
                            // code match, with its own Stop result.
                            entity = entitiesWithSameTaxPayerIDAndCode.First();

                            switch (importIfExists)
                            {
                                case eImportIfExists.Stop:
                                    return eImportEntityFromXMLDocumentResult.CreateEntityTaxPayerIDInUse;

                                case eImportIfExists.Skip:
                                    return eImportEntityFromXMLDocumentResult.EntitySkipped;

                                case eImportIfExists.Replace:
                                    bImportIfExists_Replace = true;
                                    break;

                                case eImportIfExists.Update:
                                    bImportIfExists_Update = true;
                                    break;
                            }
                        }
                    }
                }
                #endregion


                #region Retrieve entity references

                // EntityType is required in every mode; a missing or unknown value makes
                // Enum.Parse throw. On replace or update it only drives the payment condition
                // default, because the stored type is not changed.
                eEntityType entityType = (eEntityType)Enum.Parse(typeof(eEntityType), xmlTools.GetString(xmlElementEntity, "EntityType"));

                // Each reference is looked up by code. When none is found and the import is an
                // update, the entity's current reference is kept; create and replace leave it
                // null, so the assignment below clears it or uses a configured default.
                Area area = new BFArea(this.CompanyDatabase).GetAreaFromCode(xmlTools.GetString(xmlElementEntity, "AreaCode"));
                if (area == null && bImportIfExists_Update)
                    area = entity.Area;

                ShippingType shippingType = new BFShippingType(this.CompanyDatabase).GetShippingTypeFromCode(xmlTools.GetString(xmlElementEntity, "ShippingTypeCode"));
                if (shippingType == null && bImportIfExists_Update)
                    shippingType = entity.ShippingType;

                SalesPerson salesPerson = new BFSalesPerson(this.CompanyDatabase).GetSalesPersonFromCode(xmlTools.GetString(xmlElementEntity, "SalesPersonCode"));
                if (salesPerson == null && bImportIfExists_Update)
                    salesPerson = entity.SalesPerson;

                TaxExemptionReason taxExemptionReason = bfTax.GetTaxExemptionReasonFromDesignation(xmlTools.GetString(xmlElementEntity, "TaxExemptionReasonDesignation"), true);
                if (taxExemptionReason == null && bImportIfExists_Update)
                    taxExemptionReason = entity.TaxExemptionReason;

                Currency currency = new BFCurrency(this.CompanyDatabase).GetCurrencyFromCode(xmlTools.GetString(xmlElementEntity, "CurrencyCode"));
                if (currency == null && bImportIfExists_Update) // Se não foi encontrado nenhuma moeda utilizando o código e estiver atualizar o cliente, apresenta a atual para ser reutilizada. Esta alteração tornou-se nessessária uma vez que deixou de ser obrigatório utilizar os campos código e validar se existem.
                    currency = entity.Currency;

                PaymentCondition paymentCondition = new BFPaymentCondition(this.CompanyDatabase).GetPaymentConditionFromCode(xmlTools.GetString(xmlElementEntity, "PaymentConditionCode"));
                // The current condition is kept only when the entity already has one; otherwise
                // the supplier or customer default is applied below.
                if (paymentCondition == null && bImportIfExists_Update) // Se não foi encontrado nenhuma condição de pagamento utilizando o código e estiver atualizar o cliente, apresenta a atual para ser reutilizada. Esta alteração tornou-se nessessária uma vez que deixou de ser obrigatório utilizar os campos código e validar se existem.
                    if (entity.PaymentConditionID != null) paymentCondition = entity.PaymentCondition;

                Country country = bfCountry.GetCountryFromCode(xmlTools.GetString(xmlElementEntity, "CountryCode"));
                if (country == null && bImportIfExists_Update) // Se não foi encontrado nenhum país utilizando o código e estiver atualizar o cliente, apresenta a atual para ser reutilizada. Esta alteração tornou-se nessessária uma vez que deixou de ser obrigatório utilizar os campos código e validar se existem.
                    country = entity.Country;

                // Create and replace, and an update of an entity without a country, fall back to
                // the company's own country; First throws if that country row is missing.
                if (country == null)
                    country = CompanyDatabase.Countries.Where(c => c.ID == company.CountryID).First();

				// The format check needs the resolved country code, so it runs only after the
				// country is settled. It is skipped for an empty tax payer ID or when
				// ValidateTaxPayerID is off.
				if (!string.IsNullOrEmpty(TaxPayerID) && generalConfiguration.ValidateTaxPayerID && !CertificationTools.IsValidTaxPayerID(certificationCountryEnum, country.Code, TaxPayerID))
					return eImportEntityFromXMLDocumentResult.CreateEntityTaxPayerIDNotValid;

                #endregion

                // Only a genuinely new import allocates an entity; replace and update modify the
                // existing one in place.
                if (!bImportIfExists_Replace && !bImportIfExists_Update)
                    entity = new Entity();

                // Each field reads the XML element and passes a fallback as the last argument.
                // That fallback is the stored value only in update mode, and otherwise the same
                // default a new entity gets. Example: Name omitted on update keeps the current
                // name, while on replace it becomes an empty string.
                entity.Name = xmlTools.GetString(xmlElementEntity, "Name", "", (bImportIfExists_Update && !string.IsNullOrEmpty(entity.Name) ? entity.Name : ""));
                entity.IsActive = xmlTools.GetBoolean(xmlElementEntity, "IsActive", (bImportIfExists_Update ? entity.IsActive : true)).Value;
                bool bSendDocumentsByEmail = xmlTools.GetBoolean(xmlElementEntity, "SendDocumentsByEmail", (bImportIfExists_Update ? entity.SendDocumentsByEmail : false)).Value;
                // Starts from the stored type on update and from None otherwise. An explicit
                // ElectronicDocumentsType element wins, and the legacy boolean maps true to
                // EmailPDFsWithoutAttachment and false to None.
                byte? bElectronicDocumentsType = (bImportIfExists_Update ? entity.ElectronicDocumentsType : (byte?)eEntityElectronicDocumentsType.None);
                if (xmlTools.ExistsElement(xmlElementEntity, "ElectronicDocumentsType"))
                    bElectronicDocumentsType = (byte)(eEntityElectronicDocumentsType)Enum.Parse(typeof(eEntityElectronicDocumentsType), xmlTools.GetString(xmlElementEntity, "ElectronicDocumentsType"));
                else if (xmlTools.ExistsElement(xmlElementEntity, "HasAgreementToUseElectronicDocuments")) // Compatibilidade para documentação anterior que não continha 'ElectronicDocumentsType' mas 'HasAgreementToUseElectronicDocuments'
                {
                    var hasAgreementToUseElectronicDocuments = xmlTools.GetBoolean(xmlElementEntity, "HasAgreementToUseElectronicDocuments");

                    if (hasAgreementToUseElectronicDocuments.Value)
                        bElectronicDocumentsType = (byte?)eEntityElectronicDocumentsType.EmailPDFsWithoutAttachment;
                    else
                        bElectronicDocumentsType = (byte?)eEntityElectronicDocumentsType.None;
                }
                // Read here but assigned further down, encrypted like the other contact fields.
                string tmpEmail = xmlTools.GetString(xmlElementEntity, "Email", "",(bImportIfExists_Update && !string.IsNullOrEmpty(entity.Email) ? Encryption.GenericDecryptWithKey(entity.Email) : ""));

                // The incoming tax payer ID is written unless all of these hold: the company's
                // country uses HasSAFT, the entity already has a non-empty ID other than the
                // country default, and it has documents. Example: an entity with documents and a
                // real ID keeps it even when the XML sends another one, while an entity with no ID
                // yet takes the XML value.
                if (!(CertificationTools.HasSAFT(certificationCountryEnum) && !string.IsNullOrEmpty(entity.TaxPayerID) && entity.TaxPayerID != CertificationTools.GetDefaultTaxPayerID(certificationCountryEnum) && entity.HasDocuments == true))
                    entity.TaxPayerID = TaxPayerID;

                entity.AreaID = area == null ? (int?)null : area.ID;
                // Personal fields are stored encrypted. On update the stored value is decrypted to
                // serve as the fallback, and the result is encrypted again.
                entity.WebPage = Encryption.GenericEncryptWithKey(xmlTools.GetString(xmlElementEntity, "WebPage", "", (bImportIfExists_Update && !string.IsNullOrEmpty(entity.WebPage) ? Encryption.GenericDecryptWithKey(entity.WebPage) : "")));
                entity.DiscountPercentage1 = xmlTools.GetFloat(xmlElementEntity, "DiscountPercentage1", 0, (bImportIfExists_Update ? entity.DiscountPercentage1 : 0)).Value;
                entity.DiscountPercentage2 = xmlTools.GetFloat(xmlElementEntity, "DiscountPercentage2", 0, (bImportIfExists_Update ? entity.DiscountPercentage2 : 0)).Value;
                entity.CreditLimit = xmlTools.GetDecimal(xmlElementEntity, "CreditLimit", 0, (bImportIfExists_Update ? entity.CreditLimit : 0)).Value;
                entity.SendDocumentsByEmail = bSendDocumentsByEmail;
                entity.ElectronicDocumentsType = bElectronicDocumentsType;
                entity.InMailingList = xmlTools.GetBoolean(xmlElementEntity, "InMailingList", (bImportIfExists_Update ? entity.InMailingList : true)).Value;
                entity.ShippingTypeID = shippingType == null ? (int?)null : shippingType.ID;
                // Without a resolved currency, the local currency from the configuration is used.
                entity.CurrencyID = currency == null ? generalConfiguration.LocalCurrencyID : currency.ID;
                // Without a resolved payment condition, the default depends on the entity type:
                // the supplier default for suppliers and the customer default for every other
                // type.
                entity.PaymentConditionID = paymentCondition == null ? (entityType == eEntityType.Supplier ? generalConfiguration.SupplierPaymentConditionID : generalConfiguration.CustomerPaymentConditionID) : (int?)paymentCondition.ID;
                // Enum.Parse accepts a numeric string, so the fallback is written as the byte
                // value. It is 0, or the stored value on update.
                entity.PricesWithTaxesFeesIncluded = (byte)(eEntityPricesWithTaxesFeesIncluded)Enum.Parse(typeof(eEntityPricesWithTaxesFeesIncluded), xmlTools.GetString(xmlElementEntity, "PricesWithTaxesFeesIncluded", ((byte)0).ToString(), ((bImportIfExists_Update ? entity.PricesWithTaxesFeesIncluded : (byte)0)).ToString()));
                // Unlike the neighbouring fields, the fallback here is the entity's current
                // PriceType in every mode, not only on update.
                entity.PriceType = Convert.ToByte((ePriceType)Enum.Parse(typeof(ePriceType), xmlTools.GetString(xmlElementEntity, "PriceType", ((byte)9).ToString(), ((ePriceType)entity.PriceType).ToString())));
                entity.SalesPersonID = salesPerson == null ? (int?)null : salesPerson.ID;
                // The integer read from the XML is narrowed to a byte when stored.
                entity.DiscountLevel = (byte)xmlTools.GetInt(xmlElementEntity, "DiscountLevel", 0, (bImportIfExists_Update ? entity.DiscountLevel : 0)).Value;
                entity.Address = Encryption.GenericEncryptWithKey(xmlTools.GetString(xmlElementEntity, "Address", "", (bImportIfExists_Update && !string.IsNullOrEmpty(entity.Address) ? Encryption.GenericDecryptWithKey(entity.Address) : "")));
                entity.ZipCode = Encryption.GenericEncryptWithKey(xmlTools.GetString(xmlElementEntity, "ZipCode", "", (bImportIfExists_Update && !string.IsNullOrEmpty(entity.ZipCode) ? Encryption.GenericDecryptWithKey(entity.ZipCode) : "")));
                entity.Location = Encryption.GenericEncryptWithKey(xmlTools.GetString(xmlElementEntity, "Location", "", (bImportIfExists_Update && !string.IsNullOrEmpty(entity.Location) ? Encryption.GenericDecryptWithKey(entity.Location) : "")));
                entity.CountryID = country.ID;
				string tmpPhone = xmlTools.GetString(xmlElementEntity, "Phone", "", (bImportIfExists_Update && !string.IsNullOrEmpty(entity.Phone) ? Encryption.GenericDecryptWithKey(entity.Phone) : ""));
                entity.Phone = Encryption.GenericEncryptWithKey(tmpPhone);
                // PhoneSearch keeps a one-way form next to the reversible Phone. Both are derived
                // from the same plain number, so they stay in step.
                entity.PhoneSearch = Encryption.SimpleEncryptOneWay(tmpPhone);
                entity.Fax = Encryption.GenericEncryptWithKey(xmlTools.GetString(xmlElementEntity, "Fax", "", (bImportIfExists_Update && !string.IsNullOrEmpty(entity.Fax) ? Encryption.GenericDecryptWithKey(entity.Fax) : "")));
                entity.MobilePhone = Encryption.GenericEncryptWithKey(xmlTools.GetString(xmlElementEntity, "MobilePhone", "", (bImportIfExists_Update && !string.IsNullOrEmpty(entity.MobilePhone) ? Encryption.GenericDecryptWithKey(entity.MobilePhone) : "")));
				entity.Email = Encryption.GenericEncryptWithKey(tmpEmail);
                entity.Remarks = xmlTools.GetString(xmlElementEntity, "Remarks", "", (bImportIfExists_Update && !string.IsNullOrEmpty(entity.Remarks) ? entity.Remarks : ""));
                entity.PrintLetterOnDocumentPayment = xmlTools.GetBoolean(xmlElementEntity, "PrintLetterOnDocumentPayment", (bImportIfExists_Update ? entity.PrintLetterOnDocumentPayment : false)).Value;
                entity.CanAffectRetemptionAtSource = xmlTools.GetBoolean(xmlElementEntity, "CanAffectRetemptionAtSource", (bImportIfExists_Update ? entity.CanAffectRetemptionAtSource : false)).Value;
                entity.TaxExemptionReasonID = taxExemptionReason == null ? (int?)null : taxExemptionReason.ID;
                entity.ReceiveReportsDocumentsDue = xmlTools.GetBoolean(xmlElementEntity, "ReceiveReportsDocumentsDue", (bImportIfExists_Update ? entity.ReceiveReportsDocumentsDue : true)).Value;
                entity.Account = xmlTools.GetString(xmlElementEntity, "Account", "", (bImportIfExists_Update && !string.IsNullOrEmpty(entity.Account) ? entity.Account : ""));
                entity.AccountAdvance = xmlTools.GetString(xmlElementEntity, "AccountAdvance", "", (bImportIfExists_Update && !string.IsNullOrEmpty(entity.AccountAdvance) ? entity.AccountAdvance : ""));
                // The nullable int from the XML is cast to a nullable byte, so a missing value on
                // create or replace stays null.
                entity.AccountingTaxType = (byte?)xmlTools.GetInt(xmlElementEntity, "AccountingTaxType", 0, (bImportIfExists_Update ? entity.AccountingTaxType : (byte?)null));
                entity.AccountingTaxClass = xmlTools.GetString(xmlElementEntity, "AccountingTaxClass", "", (bImportIfExists_Update && !string.IsNullOrEmpty(entity.AccountingTaxClass) ? entity.AccountingTaxClass : ""));
                entity.AccountingTaxClassReverted = xmlTools.GetString(xmlElementEntity, "AccountingTaxClassReverted", "", (bImportIfExists_Update && !string.IsNullOrEmpty(entity.AccountingTaxClassReverted) ? entity.AccountingTaxClassReverted : ""));
                entity.UseCashAccountingScheme = xmlTools.GetBoolean(xmlElementEntity, "UseCashAccountingScheme", (bImportIfExists_Update ? entity.UseCashAccountingScheme : false)).Value;
                entity.CashAccountingSchemeFromDate = xmlTools.GetDateTime(xmlElementEntity, "CashAccountingSchemeFromDate", (bImportIfExists_Update ? entity.CashAccountingSchemeFromDate : (DateTime?)null));
                entity.CashAccountingSchemeToDate = xmlTools.GetDateTime(xmlElementEntity, "CashAccountingSchemeToDate", (bImportIfExists_Update ? entity.CashAccountingSchemeToDate : (DateTime?)null));

                #region Gestão Ficheiros de Dados Pessoais

                // The GDPR consent fields are set only when GDPR.TaxPayerIDFromCollectivePerson
                // returns false for this country and tax payer ID. Otherwise they are left as the
                // entity already has them.
                if (!GDPR.TaxPayerIDFromCollectivePerson(country.Code, entity.TaxPayerID))
                {
                    entity.GDPRAllowAccessToPersonalInformation = xmlTools.GetBoolean(xmlElementEntity, "GDPRAllowAccessToPersonalInformation", (bImportIfExists_Update ? entity.GDPRAllowAccessToPersonalInformation : false)).Value;
                    entity.GDPRPersonalInformationAccessExpirationDate = xmlTools.GetDateTime(xmlElementEntity, "GDPRPersonalInformationAccessExpirationDate", (bImportIfExists_Update ? entity.GDPRPersonalInformationAccessExpirationDate : (DateTime?)null));
                }

                #endregion

                #region UpdateDates

                // Stamped on every import, including replace and update.
                entity.LastChangeDate = DateTime.Now;

                #endregion

                // Type, block state and credit and debit totals are set only on creation. Replace
                // and update never change them, even if EntityType in the XML differs.
                if (!bImportIfExists_Replace && !bImportIfExists_Update)
                {
                    entity.EntityType = (byte)entityType;
                    entity.IsBlocked = false;
                    entity.BlockReason = "";
                    entity.TotalCredit = 0;
                    entity.TotalDebit = 0;
                }

                #region Validations

                // These checks run after the fields are filled but before this method submits
                // anything, so a failing check returns without saving the entity or any child row.
                if (entity.UseCashAccountingScheme && entity.CashAccountingSchemeFromDate == null && entity.CashAccountingSchemeToDate == null)
                    return eImportEntityFromXMLDocumentResult.MustDefineAtLeastOneCashAccountingSchemeDate;

                // Tax reversions conflict with the cash accounting scheme whether they already
                // exist on the entity or arrive in this XML.
                if (entity.UseCashAccountingScheme && (entity.EntityTaxFeeReversions.Any() || xmlElementEntity.SelectNodes("TaxFeeReversions/TaxFeeReversion").Count > 0))
                    return eImportEntityFromXMLDocumentResult.CantHaveTaxReversionWhenUsingCashAccountingScheme;

                if (entity.SendDocumentsByEmail && string.IsNullOrEmpty(entity.Email))
                    return eImportEntityFromXMLDocumentResult.MustDefineAnEmailToSendDocuments;

                // Without email sending, the electronic documents type is forced to None,
                // overriding any value set above.
                if (!entity.SendDocumentsByEmail)
                    entity.ElectronicDocumentsType = (byte)eEntityElectronicDocumentsType.None;

                #endregion

                #region Create and save

                if (!bImportIfExists_Replace && !bImportIfExists_Update)
                {
                    // A code is generated only for a new entity whose XML gives none; an explicit
                    // code is used as is.
                    if (EntityCode == 0)
                    {
                        int? CreateCodeFrom = xmlTools.GetInt(xmlElementEntity, "CreateCodeFrom");
                        if (CreateCodeFrom == null)
                            CreateCodeFrom = 1;

                        // The gap search walks the existing codes from CreateCodeFrom upward and
                        // takes the first number not present. Example: start 1 with codes 1, 2 and
                        // 4 gives 3. With no gap, such as codes 1, 2 and 3, nothing is assigned
                        // here and the fallback below gives 4.
                        if (xmlTools.GetBoolean(xmlElementEntity, "FindAvailableCode") == true)
                        {
                            List<int> codes = CompanyDatabase.Entities.Where(e => e.Code >= CreateCodeFrom).OrderBy(e => e.Code
                            ).Select(e => e.Code).ToList();
                            int codeToCheck = CreateCodeFrom.Value;
                            foreach (int code in codes)
                            {
                                if (code != codeToCheck)
                                {
                                    entity.Code = codeToCheck;
                                    break;
                                }

                                codeToCheck++;
                            }
                        }

                        // A code still at 0 means no gap search was requested or it found no gap.
                        if (entity.Code == 0)
                        {
                            // Takes the highest code at or above CreateCodeFrom and adds one.
                            // Example: start 100 with codes 100, 101 and 150 gives 151; with no
                            // code at or above 100 it gives 100.
                            IQueryable<int> codes = CompanyDatabase.Entities.Where(e => e.Code >= CreateCodeFrom).OrderByDescending(e => e.Code).Select(e => e.Code);

                            if (codes.Any())
                                entity.Code = codes.First() + 1; // Último código + 1
                            else
                                entity.Code = CreateCodeFrom.Value; // Número de entidade que não existia
                        }
                    }
                    else
                        entity.Code = EntityCode;
                    CompanyDatabase.Entities.InsertOnSubmit(entity);
                }
                // Saves the entity before any child row, because the children below need its
                // database ID.
                CompanyDatabase.SubmitChanges();
                EntityID = entity.ID;

                #endregion


                #region Addresses

                // Replace deletes all existing addresses so the XML list becomes the full set;
                // update keeps addresses not mentioned in the XML.
                if (bImportIfExists_Replace)
                {
                    CompanyDatabase.EntityAddresses.DeleteAllOnSubmit(CompanyDatabase.EntityAddresses.Where(ea => (ea.EntityID == EntityID)));
                    CompanyDatabase.SubmitChanges();
                }

                foreach (XmlNode nodeAddress in xmlElementEntity.SelectNodes("Addresses/Address"))
                {
                    Country entityAddressCountry = bfCountry.GetCountryFromCode(xmlTools.GetString(nodeAddress, "CountryCode"));
                    EntityAddress entityAddress = new EntityAddress();
                    // On update, an address is matched by Designation. A match is edited in place,
                    // otherwise a new row is inserted; if several share the designation, only the
                    // first is edited.
                    if (bImportIfExists_Update)
                    {
                        IQueryable<EntityAddress> existingEntityAddresses = CompanyDatabase.EntityAddresses.Where(ea => (ea.EntityID == EntityID && ea.Designation == xmlTools.GetString(nodeAddress, "Designation")));
                        if (existingEntityAddresses.Any())
                            entityAddress = existingEntityAddresses.First();
                    }

                    // The country falls back from the XML code to the matched address's country on
                    // update, and then to the entity's country.
                    if (entityAddressCountry == null)
                    {
                        if (bImportIfExists_Update)
                            entityAddressCountry = entityAddress.Country;
                    }
                    if (entityAddressCountry == null)
                        entityAddressCountry = entity.Country;

                    entityAddress.Designation = xmlTools.GetString(nodeAddress, "Designation", "", (bImportIfExists_Update && !string.IsNullOrEmpty(entityAddress.Designation) ? entityAddress.Designation : ""));
                    entityAddress.Address = Encryption.GenericEncryptWithKey(xmlTools.GetString(nodeAddress, "Address", "", (bImportIfExists_Update && !string.IsNullOrEmpty(entityAddress.Address) ? Encryption.GenericDecryptWithKey(entityAddress.Address) : "")));
                    entityAddress.ZipCode = Encryption.GenericEncryptWithKey(xmlTools.GetString(nodeAddress, "ZipCode", "", (bImportIfExists_Update && !string.IsNullOrEmpty(entityAddress.ZipCode) ? Encryption.GenericDecryptWithKey(entityAddress.ZipCode) : "")));
                    entityAddress.Location = Encryption.GenericEncryptWithKey(xmlTools.GetString(nodeAddress, "Location", "", (bImportIfExists_Update && !string.IsNullOrEmpty(entityAddress.Location) ? Encryption.GenericDecryptWithKey(entityAddress.Location) : "")));
                    entityAddress.CountryID = entityAddressCountry.ID;
					string tmpAddressPhone = xmlTools.GetString(nodeAddress, "Phone", "", (bImportIfExists_Update && !string.IsNullOrEmpty(entityAddress.Phone) ? Encryption.GenericDecryptWithKey(entityAddress.Phone) : ""));
                    entityAddress.Phone = Encryption.GenericEncryptWithKey(tmpAddressPhone);
                    entityAddress.PhoneSearch = Encryption.SimpleEncryptOneWay(tmpAddressPhone);
                    entityAddress.Fax = Encryption.GenericEncryptWithKey(xmlTools.GetString(nodeAddress, "Fax", "", (bImportIfExists_Update && !string.IsNullOrEmpty(entityAddress.Fax) ? Encryption.GenericDecryptWithKey(entityAddress.Fax) : "")));

                    // An ID of 0 or less means the row has not been saved yet, so it is linked to
                    // the entity and inserted.
                    if (entityAddress.ID <= 0)
                    {
                        entityAddress.EntityID = EntityID;
                        CompanyDatabase.EntityAddresses.InsertOnSubmit(entityAddress);
                    }
                    // Each address, bank detail and contact row is submitted on its own inside its
                    // loop.
                    CompanyDatabase.SubmitChanges();
                }

                #endregion


                #region Bank details

                // Same pattern as addresses, with bank details matched on their Code.
                if (bImportIfExists_Replace)
                {
                    CompanyDatabase.EntityBankDetails.DeleteAllOnSubmit(CompanyDatabase.EntityBankDetails.Where(ebd => (ebd.EntityID == EntityID)));
                    CompanyDatabase.SubmitChanges();
                }
                foreach (XmlNode nodeBankDetail in xmlElementEntity.SelectNodes("BankDetails/BankDetail"))
                {
                    EntityBankDetail entityBankDetail = new EntityBankDetail();
                    if (bImportIfExists_Update)
                    {
                        IQueryable<EntityBankDetail> existingEntityBankDetail = CompanyDatabase.EntityBankDetails.Where(ebd => (ebd.EntityID == EntityID && ebd.Code == xmlTools.GetString(nodeBankDetail, "Code")));
                        if (existingEntityBankDetail.Any())
                            entityBankDetail = existingEntityBankDetail.First();
                    }

                    entityBankDetail.Code = xmlTools.GetString(nodeBankDetail, "Code", "", (bImportIfExists_Update && !string.IsNullOrEmpty(entityBankDetail.Code) ? entityBankDetail.Code : ""));
                    entityBankDetail.Designation = xmlTools.GetString(nodeBankDetail, "Designation", "", (bImportIfExists_Update && !string.IsNullOrEmpty(entityBankDetail.Designation) ? entityBankDetail.Designation : ""));
                    entityBankDetail.AccountNumber = xmlTools.GetString(nodeBankDetail, "AccountNumber", "", (bImportIfExists_Update && !string.IsNullOrEmpty(entityBankDetail.AccountNumber) ? entityBankDetail.AccountNumber : ""));
                    entityBankDetail.Balcony = xmlTools.GetString(nodeBankDetail, "Balcony", "", (bImportIfExists_Update && !string.IsNullOrEmpty(entityBankDetail.Balcony) ? entityBankDetail.Balcony : ""));
                    entityBankDetail.BIN = xmlTools.GetString(nodeBankDetail, "BIN", "", (bImportIfExists_Update && !string.IsNullOrEmpty(entityBankDetail.BIN) ? entityBankDetail.BIN : ""));
                    entityBankDetail.IBAN = xmlTools.GetString(nodeBankDetail, "IBAN", "", (bImportIfExists_Update && !string.IsNullOrEmpty(entityBankDetail.IBAN) ? entityBankDetail.IBAN : ""));
                    entityBankDetail.SWIFT = xmlTools.GetString(nodeBankDetail, "SWIFT", "", (bImportIfExists_Update && !string.IsNullOrEmpty(entityBankDetail.SWIFT) ? entityBankDetail.SWIFT : ""));

                    if (entityBankDetail.ID <= 0)
                    {
                        entityBankDetail.EntityID = EntityID;
                        CompanyDatabase.EntityBankDetails.InsertOnSubmit(entityBankDetail);
                    }
                    CompanyDatabase.SubmitChanges();
                }

                #endregion


                #region Contacts

                if (bImportIfExists_Replace)
                {
                    CompanyDatabase.EntityContacts.DeleteAllOnSubmit(CompanyDatabase.EntityContacts.Where(ec => (ec.EntityID == EntityID)));
                    CompanyDatabase.SubmitChanges();
                }
                foreach (XmlNode nodeContact in xmlElementEntity.SelectNodes("Contacts/Contact"))
                {
                    Country contactCountry = bfCountry.GetCountryFromCode(xmlTools.GetString(nodeContact, "CountryCode"));
                    // The contact country starts as the entity's country. On update, a matched
                    // contact keeps its own nonzero country, and a country code in the XML
                    // overrides both.
                    int contactCountryID = entity.CountryID;
                    EntityContact contact = new EntityContact();
                    if (bImportIfExists_Update)
                    {
                        // Contacts are matched by Name on update, with the same edit-or-insert
                        // rule as addresses.
                        IQueryable<EntityContact> existingContacts = CompanyDatabase.EntityContacts.Where(ec => (ec.EntityID == EntityID && ec.Name == xmlTools.GetString(nodeContact, "Name")));
                        if (existingContacts.Any())
                            contact = existingContacts.First();
                    }

                    if (contactCountry == null)
                    {
                        if (bImportIfExists_Update && contact.CountryID != 0)
                            contactCountryID = contact.CountryID;
                    }
                    else
                        contactCountryID = contactCountry.ID;

                    contact.Name = xmlTools.GetString(nodeContact, "Name", "", (bImportIfExists_Update && !string.IsNullOrEmpty(contact.Name) ? contact.Name : ""));
                    contact.JobFunction = xmlTools.GetString(nodeContact, "JobFunction", "", (bImportIfExists_Update && !string.IsNullOrEmpty(contact.JobFunction) ? contact.JobFunction : ""));
                    contact.ReceiveDocumentsByEmail = xmlTools.GetBoolean(nodeContact, "ReceiveDocumentsByEmail", (bImportIfExists_Update ? contact.ReceiveDocumentsByEmail : false)).Value;
                    contact.ReceiveReportsDocumentsDue = xmlTools.GetBoolean(nodeContact, "ReceiveReportsDocumentsDue", (bImportIfExists_Update ? contact.ReceiveReportsDocumentsDue : false)).Value;
                    contact.Remarks = xmlTools.GetString(nodeContact, "Remarks", "", (bImportIfExists_Update && !string.IsNullOrEmpty(contact.Remarks) ? contact.Remarks : ""));
                    contact.Address = Encryption.GenericEncryptWithKey(xmlTools.GetString(nodeContact, "Address", "", (bImportIfExists_Update && !string.IsNullOrEmpty(contact.Address) ? Encryption.GenericDecryptWithKey(contact.Address) : "")));
                    contact.ZipCode = Encryption.GenericEncryptWithKey(xmlTools.GetString(nodeContact, "ZipCode", "", (bImportIfExists_Update && !string.IsNullOrEmpty(contact.ZipCode) ? Encryption.GenericDecryptWithKey(contact.ZipCode) : "")));
                    contact.Location = Encryption.GenericEncryptWithKey(xmlTools.GetString(nodeContact, "Location", "", (bImportIfExists_Update && !string.IsNullOrEmpty(contact.Location) ? Encryption.GenericDecryptWithKey(contact.Location) : "")));
                    contact.CountryID = contactCountryID;
                    string tmpContactPhone = xmlTools.GetString(nodeContact, "Phone", "", (bImportIfExists_Update && !string.IsNullOrEmpty(contact.Phone) ? Encryption.GenericDecryptWithKey(contact.Phone) : ""));
                    contact.Phone = Encryption.GenericEncryptWithKey(tmpContactPhone);
                    contact.PhoneSearch = Encryption.SimpleEncryptOneWay(tmpContactPhone);
                    contact.Fax = Encryption.GenericEncryptWithKey(xmlTools.GetString(nodeContact, "Fax", "", (bImportIfExists_Update && !string.IsNullOrEmpty(contact.Fax) ? Encryption.GenericDecryptWithKey(contact.Fax) : "")));
                    contact.MobilePhone = Encryption.GenericEncryptWithKey(xmlTools.GetString(nodeContact, "MobilePhone", "", (bImportIfExists_Update && !string.IsNullOrEmpty(contact.MobilePhone) ? Encryption.GenericDecryptWithKey(contact.MobilePhone) : "")));
                    contact.Email = Encryption.GenericEncryptWithKey(xmlTools.GetString(nodeContact, "Email", "", (bImportIfExists_Update && !string.IsNullOrEmpty(contact.Email) ? Encryption.GenericDecryptWithKey(contact.Email) : "")));

                    if (contact.ID <= 0)
                    {
                        contact.EntityID = EntityID;
                        CompanyDatabase.EntityContacts.InsertOnSubmit(contact);
                    }
                    CompanyDatabase.SubmitChanges();
                }

                #endregion


                #region Tax fee reductions

                // Unlike addresses, bank details and contacts, exemptions are cleared on update as
                // well. The XML list always becomes the complete set, so an update without
                // TaxFeeExemptions removes them all.
                if (bImportIfExists_Replace || bImportIfExists_Update)
                {
                    CompanyDatabase.EntityTaxFeeExemptions.DeleteAllOnSubmit(CompanyDatabase.EntityTaxFeeExemptions.Where(tfe => (tfe.EntityID == EntityID)));
                    CompanyDatabase.SubmitChanges();
                }
                foreach (XmlNode nodeEntityTaxFee in xmlElementEntity.SelectNodes("TaxFeeExemptions/TaxFeeExemption"))
                {
                    // Unknown tax fee codes are ignored without any error.
                    TaxFee taxFee = bfTax.GetTaxFeeFromCode(xmlTools.GetString(nodeEntityTaxFee, "TaxFeeCode"));
                    if (taxFee != null)
                        CompanyDatabase.EntityTaxFeeExemptions.InsertOnSubmit(new EntityTaxFeeExemption() { EntityID = EntityID, TaxFeeID = taxFee.ID });
                }
                // One submit covers every exemption inserted by the loop.
                CompanyDatabase.SubmitChanges();

                #endregion


                #region Tax fee reversions

                // Reversions follow the same clear-and-rebuild rule as exemptions, in replace and
                // update alike.
                if (bImportIfExists_Replace || bImportIfExists_Update)
                {
                    CompanyDatabase.EntityTaxFeeReversions.DeleteAllOnSubmit(CompanyDatabase.EntityTaxFeeReversions.Where(tfr => (tfr.EntityID == EntityID)));
                    CompanyDatabase.SubmitChanges();
                }
                foreach (XmlNode nodeEntityTaxFee in xmlElementEntity.SelectNodes("TaxFeeReversions/TaxFeeReversion"))
                {
                    // As with exemptions, a code that resolves to no tax fee is skipped.
                    TaxFee taxFee = bfTax.GetTaxFeeFromCode(xmlTools.GetString(nodeEntityTaxFee, "TaxFeeCode"));
                    if (taxFee != null)
                        CompanyDatabase.EntityTaxFeeReversions.InsertOnSubmit(new EntityTaxFeeReversion() { EntityID = EntityID, TaxFeeID = taxFee.ID });
                }
                CompanyDatabase.SubmitChanges();

                #endregion

            }
            catch
            {
                // Any exception reaches the caller unchanged, after the finally block has released
                // the mutex.
                throw;
            }
            finally
            {
                // The mutex exists only when a tax payer ID or code was given. This thread owns it
                // from WaitOne, so it is released and then closed.
                if (mutex != null)
                {
                    mutex.ReleaseMutex();
                    mutex.Close();
                }

            }

            // Reached only when no check returned early; an existing entity that was replaced or
            // updated reports EntityUpdated, and a new one reports EntityCreated.
            return (bImportIfExists_Replace || bImportIfExists_Update) ? eImportEntityFromXMLDocumentResult.EntityUpdated : eImportEntityFromXMLDocumentResult.EntityCreated;
        }
    }
}
