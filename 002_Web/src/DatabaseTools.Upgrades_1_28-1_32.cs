/*
 * Applies the company database upgrade steps for versions 1.28 to 1.32, each tagged with an
 * UpgradeMethod attribute carrying a version triple, plus a final step without a tag. Every step
 * returns early when CompanyDatabase is null, then reads and edits rows through that shared
 * context and saves them with SubmitChanges. Country-specific steps first recompute the shared
 * CompanyCertificationCountry field from the company's country code, then branch on Angola or Cape
 * Verde. The 1.29 step passes that field to CheckDocumentTypeDefaults before recomputing it, so it
 * uses the value already stored there, which the 1.28 step sets when the company's country row is
 * found.
 */
using System;
using System.Linq;
using System.Web;

namespace Web
{
    /// <summary>
    /// Classe com métodos para upgrade das bases de dados, e outras funcionalidades relacionadas com estas.
    /// </summary>
    public partial class DatabaseTools
    {
        //—————————————————————————————————————————————————————————
        /// <summary>
        /// Metodo executado para efectuar os upgrades de base de dados
        /// e actualizações relativas a um dia em concreto.
        /// </summary>
        /// <param name="UpgradeMethod"></param>
        /// <param name="Resource"></param>
        [UpgradeMethod(1, 28, 8019)]
        public void Upgrade_1_28_8019(cUpgradeMethod UpgradeMethod, ResourceTools.cResource Resource)
        {
            // With no company database there is nothing to update, so the step ends without
            // touching any data.
            if (CompanyDatabase == null)
                return;
            if (Company != null)
            {
                // SingleOrDefault yields null when no country has Company.CountryID, which skips
                // the step, and throws if more than one row shares that ID.
                DorneTia.Country c = CompanyDatabase.Countries.SingleOrDefault(c2 => c2.ID == Company.CountryID);
                if (c != null)
                {
                    // Stored in the shared field so that later upgrade methods, such as the 1.29
                    // CheckDocumentTypeDefaults call, can read it.
                    CompanyCertificationCountry = CertificationTools.GetCertificationCountry(c.Code);
                    // Angola: Associar a versão da aplicação ao documento
                    if (CompanyCertificationCountry == CertificationTools.eCertificationCountry.Angola)
                    {
                        // The earliest upgrade-information entry that names the 1.28 (7681) script
                        // marks when that version was installed; ordering by ID picks the lowest
                        // ID when several entries match.
                        DorneTia.EventLog el = CompanyDatabase.EventLogs.Where(el2 => el2.LogType == LogTools.eType.UpgradeInformation.AsByte() && el2.Body.Contains("«CompanyDatabase 1.28 (7681).sql»")).OrderBy(el2 => el2.ID).FirstOrDefault(); // -- procura apenas o primeiro registo
                        // ApplicationDate is preferred and OSDateTime is the fallback; the result
                        // is null when no entry matched or both dates are null, and then no
                        // document is changed.
                        DateTime? upgradeDateTime = el?.ApplicationDate ?? el?.OSDateTime;
                        if (upgradeDateTime.HasValue)
                        {
                            // Only closed documents dated at or after the recorded install moment
                            // are stamped, so documents from before that version keep a null
                            // version.
                            foreach (DorneTia.DocumentHeader dh in CompanyDatabase.DocumentHeaders.Where(dh2 => dh2.IsClosed && dh2.DocumentDate >= upgradeDateTime.Value))
                            {
                                // Documents that already carry a version keep it; only missing
                                // values are filled with the formatted 1.28 (7681) version.
                                if (dh.ApplicationVersion == null)
                                    dh.ApplicationVersion = Global.GetFormattedVersion(1, 28, 7681);
                            }
                            // One SubmitChanges saves all the version stamps set in the loop.
                            CompanyDatabase.SubmitChanges();
                        }
                    }
                }
            }
        }
        //—————————————————————————————————————————————————————————
        /// <summary>
        /// Metodo executado para efectuar os upgrades de base de dados
        /// e actualizações relativas a um dia em concreto.
        /// </summary>
        /// <param name="UpgradeMethod"></param>
        /// <param name="Resource"></param>
        [UpgradeMethod(1, 29, 7996)]
        public void Upgrade_1_29_7996(cUpgradeMethod UpgradeMethod, ResourceTools.cResource Resource)
        {
            if (CompanyDatabase == null)
                return;
            // Runs with the certification country already held in the field, before this method
            // recomputes it further down.
            BusinessFunctions.BFDocument BFDocument = new BusinessFunctions.BFDocument(CompanyDatabase);
            BFDocument.CheckDocumentTypeDefaults(CompanyCertificationCountry);

            foreach (DorneTia.TaxFee tf in CompanyDatabase.TaxFees)
            {
                // Only tax fees without a CVCode are filled; a null or empty lookup result from
                // the SAFT code leaves the field unchanged.
                if (tf.CVCode == null)
                {
                    string CVCode = CertificationTools.GetTaxFeeCVCodeFromSAFTCode(tf.SAFTCode);
                    if (!string.IsNullOrEmpty(CVCode))
                    {
                        tf.CVCode = CVCode;
                        // Saves right after each filled record, so each successful update is
                        // stored on its own.
                        CompanyDatabase.SubmitChanges();
                    }
                }
            }

            // Left self-join of Units on BaseUnitID: a unit whose base unit is missing, or which
            // has none, gets an empty BaseUnitCode, so GetUnitCVCode always receives a string.
            foreach (var r in CompanyDatabase.Units.GroupJoin(CompanyDatabase.Units, u => u.BaseUnitID, ub => ub.ID, (u, ubEmpty) => new { u, ubEmpty }).SelectMany(h => h.ubEmpty.DefaultIfEmpty(), (h, ub) => new { h.u, BaseUnitCode = (ub != null ? ub.UnitCode : "") }))
            {
                if (r.u.CVCode == null)
                {
                    // The code is derived from the unit's own code, its base unit's code and its
                    // UnitType cast to eUnitType.
                    string CVCode = CertificationTools.GetUnitCVCode(Resource, r.u.UnitCode, r.BaseUnitCode, (eUnitType)r.u.UnitType);
                    if (!string.IsNullOrEmpty(CVCode))
                    {
                        r.u.CVCode = CVCode;
                        CompanyDatabase.SubmitChanges();
                    }
                }
            }

            foreach (DorneTia.PaymentType pt in CompanyDatabase.PaymentTypes)
            {
                if (pt.CVCode == null)
                {
                    // Payment types are mapped by their designation text through the resource set,
                    // not by a stored code.
                    string CVCode = CertificationTools.GetPaymentTypeCVCodeFromDesignation(Resource, pt.Designation);
                    if (!string.IsNullOrEmpty(CVCode))
                    {
                        pt.CVCode = CVCode;
                        CompanyDatabase.SubmitChanges();
                    }
                }
            }

            // Cabo Verde: Rodapé obrigatorio (Ativado por defeito)
            foreach (DorneTia.ServiceZone z in CompanyDatabase.ServiceZones)
            {
                // The default footer text is applied to every service zone without content,
                // whatever the company's country.
                if (!z.CVOfflineDocumentsFooter.HasContent())
                    z.CVOfflineDocumentsFooter = Resource.GetString("ServiceZoneCVOfflineDocumentsFooterText");
            }

            if (Company != null)
            {
                DorneTia.Country c = CompanyDatabase.Countries.SingleOrDefault(c2 => c2.ID == Company.CountryID);
                if (c != null)
                {
                    // Recomputed from the company's country code so the Cape Verde branch below
                    // tests the current country.
                    CompanyCertificationCountry = CertificationTools.GetCertificationCountry(c.Code);
                    // Cabo Verde: Motivos de isenção pré definidos
                    if (CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
                    {
                        new BusinessFunctions.BFTax(CompanyDatabase).UpdateTaxExemptionReasons(CompanyCertificationCountry, Resource, true);

                        // Remover espaços a mais do nome e morada das entidades e problemas com os telefones, telemoveis e fax.
                        bool HasChanges;
                        foreach (DorneTia.Entity e in CompanyDatabase.Entities)
                        {
                            // Reset for each entity so that only entities that were edited trigger
                            // a save.
                            HasChanges = false;
                            // IndexOf greater than zero means a space appears after the first
                            // character; only then is the text passed to RemoveExtraSpaces.
                            if (e.Name.IndexOf(" ") > 0)
                            {
                                e.Name = e.Name.RemoveExtraSpaces();
                                HasChanges = true;
                            }
                            if (e.Address.IndexOf(" ") > 0)
                            {
                                e.Address = e.Address.RemoveExtraSpaces();
                                HasChanges = true;
                            }
                            // Phone numbers are stored encrypted, so each one is decrypted,
                            // reduced to digits and encrypted again.
                            string Phone = Encryption.GenericDecryptWithKey(e.Phone);
                            if (Phone.HasContent())
                            {
                                Phone = Phone.KeepOnlyNumbers();
                                e.Phone = Encryption.GenericEncryptWithKey(Phone);
                                // Only the phone gets a one-way search value, built from the
                                // digits-only number so searches match the cleaned form; mobile
                                // and fax have no such field here.
                                e.PhoneSearch = Encryption.SimpleEncryptOneWay(Phone);
                                // Marked as changed whenever the phone has content, even when it
                                // already held only digits.
                                HasChanges = true;
                            }
                            string MobilePhone = Encryption.GenericDecryptWithKey(e.MobilePhone);
                            if (MobilePhone.HasContent())
                            {
                                e.MobilePhone = Encryption.GenericEncryptWithKey(MobilePhone.KeepOnlyNumbers());
                                HasChanges = true;
                            }
                            string Fax = Encryption.GenericDecryptWithKey(e.Fax);
                            if (Fax.HasContent())
                            {
                                e.Fax = Encryption.GenericEncryptWithKey(Fax.KeepOnlyNumbers());
                                HasChanges = true;
                            }
                            // Saves per entity, so each entity's clean-up is stored on its own.
                            if (HasChanges)
                                CompanyDatabase.SubmitChanges();
                        }
                        // The document type is looked up by the resource code and inserted only
                        // when absent, so running this again does not add a duplicate.
                        DorneTia.DocumentType dt = CompanyDatabase.DocumentTypes.FirstOrDefault(dt2 => dt2.Code == Resource.GetString("DefaultDocumentType29DocumentTypeCode"));
                        if (dt == null)
                        {
                            // The new type is a sales receipt (CVCode SalesReceipt, SAFT code FS)
                            // with prices including tax and three printed copies; printed
                            // documents are archived except in the SaaS working model.
                            CompanyDatabase.DocumentTypes.InsertOnSubmit(new DorneTia.DocumentType
                            {
                                Code = Resource.GetString("DefaultDocumentType29DocumentTypeCode"),
                                Designation = Resource.GetString("DefaultDocumentType29Designation"),
                                EntityType = 0,
                                CurrentAccountTransactionType = "B",
                                StockTransactionType = "-",
                                ReportOperationType = "+",
                                HasDueDate = false,
                                AffectsArticleAveragePrices = true,
                                AffectsArticleTransactionTotals = true,
                                GeneratesReceipt = false,
                                PrinterCopies = 3,
                                AffectsSalesPersonSales = true,
                                ReportName = "POSGenericDocument40columns.w4r",
                                TransactionType = 0,
                                PrintPreview = false,
                                PricesIncludeTax = true,
                                SalePriceCalculationType = 0,
                                PriceType = 0,
                                InternalConsumption = false,
                                PrintGiftTicket_POS = false,
                                PrintLogo_POS = true,
                                PrintLogo_Retail = true,
                                PrinterCopiesForeignCurrency = 0,
                                IsActive = true,
                                SAFTCode = "FS",
                                ArchivePrintedDocument = (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS), // Se é SaaS não guarda
                                UseTemporaryNumbering = true,
                                SendDocumentsByEmail = true,
                                SAFTUtilizationType = 0,
                                StockControlByBatch = true,
                                CanUsePMS = true,
                                CVCode = eDocumentTypeCVCode.SalesReceipt.AsByte()
                            });
                            CompanyDatabase.SubmitChanges();
                        }
                    }
                }
            }
        }
        //—————————————————————————————————————————————————————————
        /// <summary>
        /// Metodo executado para efectuar os upgrades de base de dados
        /// e actualizações relativas a um dia em concreto.
        /// </summary>
        /// <param name="UpgradeMethod"></param>
        /// <param name="Resource"></param>
        [UpgradeMethod(1, 30, 8174)]
        public void Upgrade_1_30_8174(cUpgradeMethod UpgradeMethod, ResourceTools.cResource Resource)
        {
            if (CompanyDatabase == null)
                return;

            // Tipo de documentos de assinatura (PDF ou EDI)
            bool CheckEDISignDocuments = CompanyDatabase.ElectronicDocumentsTransactions.Any(edt => edt.PackType == eElectronicDocumentsPackType.EDI.AsByte());
            // Both flags come from the pack types of existing electronic document transactions.
            bool CheckTASignDocuments = CompanyDatabase.ElectronicDocumentsTransactions.Any(edt => edt.PackType == eElectronicDocumentsPackType.PDF.AsByte());
            // Both is the default: an EDI-only history gives EDI, a PDF-only history gives PDF,
            // and a history with both types or with none keeps Both.
            eSignDocumentsType SignDocumentsType = eSignDocumentsType.Both;
            if (CheckEDISignDocuments && CheckTASignDocuments == false)
                SignDocumentsType = eSignDocumentsType.EDI;
            else if (CheckEDISignDocuments == false && CheckTASignDocuments)
                SignDocumentsType = eSignDocumentsType.PDF;
            // Only serials that sign documents but still have type None receive the derived type;
            // serials with a type already set keep it.
            foreach (DorneTia.DocumentSerial ds in CompanyDatabase.DocumentSerials.Where(ds => ds.SignDocuments && ds.SignDocumentsType == eSignDocumentsType.None.AsByte()))
            {
                ds.SignDocumentsType = SignDocumentsType.AsByte();
            }
            CompanyDatabase.SubmitChanges();

            // Pagamentos  com Gerencia de dinheiro
            foreach (DorneTia.PaymentType pt in CompanyDatabase.PaymentTypes.Select(p => p))
            {
                // Payment types without the cash management flag keep their current peripheral
                // type.
                if (pt.UseCashPaymentManagementSystem)
                    pt.PaymentPeripheralType = 1;   // CPM
            }
            CompanyDatabase.SubmitChanges();

            // Configuraçao Geral
            DorneTia.GeneralConfiguration gc = CompanyDatabase.GeneralConfigurations.Select(g => g).FirstOrDefault();
            if (gc != null)
            {
                // The tip designation text is overwritten with the resource default whether or not
                // a value was already set.
                gc.POSTipDesignationText = Resource.GetString("GeneralConfigurationPOSTipTextDefault");
                CompanyDatabase.SubmitChanges();
            }

            // Textos de sugestão de gorjeta nas zonas de serviço
            foreach (DorneTia.ServiceZone sz in CompanyDatabase.ServiceZones.Select(p => p))
            {
                // Each of the three zone texts is filled on its own, and only when it equals the
                // empty string.
                if (sz.POSTipTotalWithSugestionText == "")
                    sz.POSTipTotalWithSugestionText = Resource.GetString("POSPrintDocumentTotalWithSuggestedTipFormat");
                if (sz.POSTipText == "")
                    sz.POSTipText = Resource.GetString("PrintDocumentTip");
                if (sz.POSTipSuggestionText == "")
                    sz.POSTipSuggestionText = Resource.GetString("PrintDocumentSuggestedTip");
            }
            CompanyDatabase.SubmitChanges();
        }
        //—————————————————————————————————————————————————————————
        /// <summary>
        /// Metodo executado para efectuar os upgrades de base de dados
        /// e actualizações relativas a um dia em concreto.
        /// </summary>
        /// <param name="UpgradeMethod"></param>
        /// <param name="Resource"></param>
        [UpgradeMethod(1, 31, 8285)]
        public void Upgrade_1_31_8285(cUpgradeMethod UpgradeMethod, ResourceTools.cResource Resource)
        {
            if (CompanyDatabase == null)
                return;
            // Configuraçao Geral
            DorneTia.GeneralConfiguration gc = CompanyDatabase.GeneralConfigurations.FirstOrDefault();
            // An existing serials URL is kept; only a null or empty one gets the default.
            if (gc != null && string.IsNullOrEmpty(gc.TASerialsURL))
            {
                gc.TASerialsURL = CertificationTools.SerialsDefaultURL;
                CompanyDatabase.SubmitChanges();
            }
        }
        //—————————————————————————————————————————————————————————
        /// <summary>
        /// Metodo executado para efectuar os upgrades de base de dados
        /// e actualizações relativas a um dia em concreto.
        /// </summary>
        /// <param name="UpgradeMethod"></param>
        /// <param name="Resource"></param>
        [UpgradeMethod(1, 32, 8374)]
        public void Upgrade_1_32_8374(cUpgradeMethod UpgradeMethod, ResourceTools.cResource Resource)
        {
            if (CompanyDatabase == null)
                return;
            // Configuraçao Geral
            DorneTia.GeneralConfiguration gc = CompanyDatabase.GeneralConfigurations.FirstOrDefault();
            // Because the guard checks for an empty v2 URL, the move from the old service to v2
            // happens once per database.
            if (gc != null && string.IsNullOrEmpty(gc.TAComercialv2URL))
            {
                gc.TAComercialv2URL = CertificationTools.ComercialDocumentsv2DefaultURL;
                // The old send setting carries over to v2 and the old sending is turned off, so
                // documents go through one service only.
                gc.TAComercialv2SendDocuments = gc.TAComercialSendDocuments;
                gc.TAComercialSendDocuments = false;
                // If the old URL pointed at the test server, the v2 URL is switched to its test
                // counterpart, so test installations stay on test.
                if(CertificationTools.IsTATestServer(gc.TAComercialURL))
                    gc.TAComercialv2URL = CertificationTools.GetTestServer(gc.TAComercialv2URL);
                CompanyDatabase.SubmitChanges();
            }
        }
        //--------------------------------------------------------------------------------------
        /// <summary>
        /// Método é corrido sempre que a aplicação detecta que está desatulizada
        /// </summary>
        /// <param name="Resource"></param>
        public void Upgrade_RunAlwaysInLast(ResourceTools.cResource Resource)
        {
            // Company is required as well because its Number selects the templates to update.
            if (CompanyDatabase == null || Company == null)
                return;
            // -Actualizar o conteúdo do modelos que ainda tenham conteudo antigo e não tenham asseração (ATENÇÃO: tem de ficar sempre na ultima versão para nao correr varias vezes)
            BusinessFunctions.BFTemplate BFTemplate = new BusinessFunctions.BFTemplate(CompanyDatabase);
            // Rewrites the content of the company's existing templates through BFTemplate.
            BFTemplate.UpdateExistingTemplatesContent(Company.Number);
        }
        //—————————————————————————————————————————————————————————
    }
}
