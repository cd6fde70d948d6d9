/*
 * Seeds base tables of the company database with default rows, and back-fills document type links
 * on service zones that already exist. Most of the Defaults methods insert one default row, and
 * log it, only when their table is empty. ServiceZoneDefaults instead patches existing zones, and
 * only for Portugal. Document types are looked up by codes read from Resource and are kept only
 * while they still match their expected designation, entity type and other markers, so types that
 * have been edited are not linked. Order matters: each step looks up its dependency with First(),
 * so the default warehouse, the general configuration, the document types and then the default
 * service zone must exist before the steps that need them. SetServiceZoneDefault only fills an
 * entity and leaves inserting and saving to its caller.
 */
using System.Linq;
using System.Text;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using Web.BusinessFunctions;
using DorneTia;

namespace Web
{
    /// <summary>
    /// Rotinas para definir os valores por omissão em tabelas base
    /// </summary>
    public partial class DatabaseTools
    {
        /// <summary>
        /// Default document types for the company's certification country; they must exist before
        /// the service zone and terminal defaults, which look them up by code.
        /// </summary>
        private void DocumentTypeDefaults()
        {
            new BFDocument(CompanyDatabase).CheckDocumentTypeDefaults(CompanyCertificationCountry);
        }

        /// <summary>
        /// Insere os valores defeito na tabela ServiceZone
        /// </summary>
        private void ServiceZoneDefaults()
        {
            // An empty table gets exactly one zone built by SetServiceZoneDefault. A table with
            // rows is never given new rows; its zones are only updated, and only when the company
            // is certified for Portugal. For any other country, existing zones are left as they
            // are.
            if (!CompanyDatabase.ServiceZones.Any())
            {
                // LogTools may be null, so logging is optional and skipping it does not change
                // what is written.
                if (LogTools != null)
                {
                    LogTools.Add(LogTools.eType.DefaultsInformation, Resource.GetFormatedString("DefaultSetInTable", new object[] { "ServiceZone" }));
                }

                ServiceZone ServiceZone = new ServiceZone();
                // SetServiceZoneDefault only assigns fields on the new entity, so the
                // InsertOnSubmit and SubmitChanges below are what actually store it.
                SetServiceZoneDefault(ServiceZone, CompanyCertificationCountry);
                CompanyDatabase.ServiceZones.InsertOnSubmit(ServiceZone);
                CompanyDatabase.SubmitChanges();
            }
            else
            {
                if (CompanyCertificationCountry == CertificationTools.eCertificationCountry.Portugal)
                {
                    // This helper is built on the same CompanyDatabase context as the zone
                    // queries. Each lookup result is checked for null before use, so a missing
                    // document type simply leaves the matching zone column unchanged.
                    BFDocumentType BFDocumentType = new BFDocumentType(CompanyDatabase);

                    // Acerta a designação da impressão legal de documentos a cliente no caso de documentos de crédito
                    if (CompanyDatabase.ServiceZones.Where(sz => sz.LegalInformationOnCreditDocuments == Resource.GetString("PrintDocumentLegalInformationCreditCustomerDocumentsOLD")).Any())
                    {
                        // The Any() guard runs the filter once to decide, and the foreach runs it
                        // again to fetch the rows. Only zones whose credit document text still
                        // equals the old resource text are rewritten; zones with custom text keep
                        // it.
                        foreach (ServiceZone ServiceZone in CompanyDatabase.ServiceZones.Where(sz => sz.LegalInformationOnCreditDocuments == Resource.GetString("PrintDocumentLegalInformationCreditCustomerDocumentsOLD")))
                        {
                            ServiceZone.LegalInformationOnCreditDocuments = Resource.GetString("PrintDocumentLegalInformationCreditCustomerDocuments");
                        }
                        CompanyDatabase.SubmitChanges();
                    }

                    // Valores por defeito para o tipo de documento de venda no regime de caixa
                    DocumentType CashAccountingSchemeDefaultReceiptDocumentType = BFDocumentType.GetDocumentTypeFromCode(Resource.GetString("DefaultDocumentType22DocumentTypeCode"));
                    // The receipt type for the cash accounting scheme is linked only when it
                    // exists and has UseCashAccountingScheme set. Only zones whose column is still
                    // null receive it, so a zone that already points at another type keeps its
                    // choice.
                    if (CashAccountingSchemeDefaultReceiptDocumentType != null)
                    {
                        if (CashAccountingSchemeDefaultReceiptDocumentType.UseCashAccountingScheme)
                        {
                            if (CompanyDatabase.ServiceZones.Where(sz => sz.CashAccountingSchemeDefaultReceiptDocumentTypeID == null).Any())
                            {
                                foreach (ServiceZone ServiceZone in CompanyDatabase.ServiceZones.Where(sz => sz.CashAccountingSchemeDefaultReceiptDocumentTypeID == null))
                                {
                                    ServiceZone.CashAccountingSchemeDefaultReceiptDocumentTypeID = CashAccountingSchemeDefaultReceiptDocumentType.ID;
                                }
                                CompanyDatabase.SubmitChanges();
                            }
                        }
                    }

                    // Nota de Débito
                    DocumentType BillDocumentType = BFDocumentType.GetDocumentTypeFromCode(Resource.GetString("DefaultDocumentType24DocumentTypeCode"));
                    if (BillDocumentType != null)
                    {
                        // The debit note type is accepted only when its designation equals the
                        // resource text and it belongs to suppliers. When the country has SAF-T,
                        // its SAFTCode must also equal the bill code for that country. For
                        // example, a type whose designation was renamed by a user fails the first
                        // test, becomes null, and no zone is given it.
                        if (BillDocumentType.Designation != Resource.GetString("DefaultDocumentType24Designation") ||
                            BillDocumentType.EntityType != (byte)eEntityType.Supplier ||
                            (CertificationTools.HasSAFT(CompanyCertificationCountry) && BillDocumentType.SAFTCode != CertificationTools.GetBillSAFTDocumentCode(CompanyCertificationCountry)))
                        {
                            BillDocumentType = null;
                        }
                    }

                    // Nota de Consumo Interno
                    DocumentType InternalConsumptionDocumentType = BFDocumentType.GetDocumentTypeFromCode(Resource.GetString("DefaultDocumentType15DocumentTypeCode"));
                    if (InternalConsumptionDocumentType != null)
                    {
                        // The internal consumption type must keep its default designation, have
                        // InternalConsumption set and belong to suppliers; otherwise it is
                        // discarded so that no zone links to it.
                        if (InternalConsumptionDocumentType.Designation != Resource.GetString("DefaultDocumentType15Designation") ||
                            InternalConsumptionDocumentType.InternalConsumption == false ||
                            InternalConsumptionDocumentType.EntityType != (byte)eEntityType.Supplier)
                        {
                            InternalConsumptionDocumentType = null;
                        }
                    }

                    // The canceled document type is validated like the others, but it must also
                    // have no SAFTCode at all. A type that has been given any SAF-T code is
                    // rejected.
                    DocumentType CanceledDocumentType = BFDocumentType.GetDocumentTypeFromCode(Resource.GetString("DefaultDocumentType25DocumentTypeCode"));
                    if (CanceledDocumentType != null)
                    {
                        if (CanceledDocumentType.Designation != Resource.GetString("DefaultDocumentType25Designation") ||
                            CanceledDocumentType.EntityType != (byte)eEntityType.Supplier ||
                            !string.IsNullOrEmpty(CanceledDocumentType.SAFTCode))
                        {
                            CanceledDocumentType = null;
                        }
                    }

                    // One pass fills all three columns. The guard only decides whether the pass
                    // runs; inside it every zone is visited, and each column is set only when it
                    // is null and its candidate type survived validation. For example, a zone with
                    // BillDocumentTypeID already set but CanceledDocumentTypeID null gets only the
                    // canceled type.
                    if (CompanyDatabase.ServiceZones.Where(sz => sz.BillDocumentTypeID == null || sz.InternalConsumptionDocumentTypeID == null || sz.CanceledDocumentTypeID == null).Any())
                    {
                        foreach (ServiceZone ServiceZone in CompanyDatabase.ServiceZones)
                        {
                            if (ServiceZone.BillDocumentTypeID == null && BillDocumentType != null)
                            {
                                ServiceZone.BillDocumentTypeID = BillDocumentType.ID;
                            }

                            if (ServiceZone.InternalConsumptionDocumentTypeID == null && InternalConsumptionDocumentType != null) 
                            {
                                ServiceZone.InternalConsumptionDocumentTypeID = InternalConsumptionDocumentType.ID;
                            }

                            if (ServiceZone.CanceledDocumentTypeID == null && CanceledDocumentType != null)
                            {
                                ServiceZone.CanceledDocumentTypeID = CanceledDocumentType.ID;
                            }
                        }

                        // A single SubmitChanges commits the changes to all three columns for
                        // every zone at once.
                        CompanyDatabase.SubmitChanges();
                    }

                    DocumentType SupplierPaymentOrderDocumentType = BFDocumentType.GetDocumentTypeFromCode(Resource.GetString("DefaultDocumentType26DocumentTypeCode"));
                    if (SupplierPaymentOrderDocumentType != null)
                    {
                        // The supplier payment order type must keep its default designation, and
                        // it is accepted for either the supplier or the customer entity type. Only
                        // zones whose column is still null are filled.
                        if (SupplierPaymentOrderDocumentType.Designation == Resource.GetString("DefaultDocumentType26Designation"))
                        {
                            if (SupplierPaymentOrderDocumentType.EntityType == (byte)eEntityType.Supplier ||
                                SupplierPaymentOrderDocumentType.EntityType == (byte)eEntityType.Customer)
                            {
                                foreach (ServiceZone ServiceZone in CompanyDatabase.ServiceZones.Where(sz => sz.SupplierPaymentOrderDocumentTypeID == null))
                                {
                                    ServiceZone.SupplierPaymentOrderDocumentTypeID = SupplierPaymentOrderDocumentType.ID;
                                }
                            }
                        }

                        // This runs whenever the type exists, even if the designation or entity
                        // type checks rejected it and nothing was changed.
                        CompanyDatabase.SubmitChanges();
                    }

                    DocumentType BudgetingDocumentType = BFDocumentType.GetDocumentTypeFromCode(Resource.GetString("DefaultDocumentType27DocumentTypeCode"));
                    if (BudgetingDocumentType != null)
                    {
                        // Budgeting requires all three of designation, Other entity type and
                        // Budget transaction type. If any one differs, no zone is changed, but
                        // SubmitChanges still runs.
                        if (BudgetingDocumentType.Designation == Resource.GetString("DefaultDocumentType27Designation") &&
                            BudgetingDocumentType.EntityType == (byte)eEntityType.Other &&
                            BudgetingDocumentType.TransactionType == (byte)eTransactionType.Budgeting)
                        {
                            foreach (ServiceZone ServiceZone in CompanyDatabase.ServiceZones.Where(sz => sz.BudgetingDocumentTypeID == null))
                            {
                                ServiceZone.BudgetingDocumentTypeID = BudgetingDocumentType.ID;
                            }
                        }
                        
                        CompanyDatabase.SubmitChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Define os valores por defeito de uma série
        /// </summary>
        /// <param name="ServiceZone">Série</param>
        /// <param name="certificationCountry">Paí­s do certificado</param>
        public void SetServiceZoneDefault(ServiceZone ServiceZone, CertificationTools.eCertificationCountry certificationCountry)
        {
            // Passing a null designation makes the full overload use the default designation from
            // Resource.
            SetServiceZoneDefault(ServiceZone, null, certificationCountry);
        }

        /// <summary>
        /// Define os valores por defeito de uma série
        /// </summary>
        /// <param name="ServiceZone">Série</param>
        /// <param name="Designation">Designação</param>
        /// <param name="certificationCountry">Paí­s do certificado</param>
        public void SetServiceZoneDefault(ServiceZone ServiceZone, string Designation, CertificationTools.eCertificationCountry certificationCountry)
        {
            // Every document type used for the zone is resolved first, and the zone's fields are
            // assigned afterwards. A lookup that returns null, or a type rejected by validation,
            // leaves its zone column unassigned.
            BFDocumentType BFDocumentType = new BFDocumentType(CompanyDatabase);

            // First() throws InvalidOperationException when no warehouse has the default warehouse
            // code, so the warehouse defaults must be in place before this method is called.
            Warehouse Warehouse = CompanyDatabase.Warehouses.Where(warehouse => warehouse.WarehouseCode == Resource.GetByte("DefaultWarehouseWarehouseCode")).First();
            DocumentType RetailSaleDocumentType = BFDocumentType.GetDocumentTypeFromCode(Resource.GetString("DefaultDocumentType2DocumentTypeCode"));
            DocumentType RetailReceiptDocumentType = BFDocumentType.GetDocumentTypeFromCode(Resource.GetString("DefaultDocumentType6DocumentTypeCode"));
            DocumentType RetailOrderDocumentType = BFDocumentType.GetDocumentTypeFromCode(Resource.GetString("DefaultDocumentType9DocumentTypeCode"));
            DocumentType POSSaleReceiptDocumentType = BFDocumentType.GetDocumentTypeFromCode(Resource.GetString("DefaultDocumentType5DocumentTypeCode"));
            DocumentType POSReceiptDocumentType = BFDocumentType.GetDocumentTypeFromCode(Resource.GetString("DefaultDocumentType18DocumentTypeCode"));
            DocumentType POSSaleDocumentType = null;
            // The POS sale type depends on the country: Cape Verde takes the type under the
            // DefaultDocumentType29 code, and every other country takes the one under the
            // DefaultDocumentType1 code.
            if (certificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
            {
                POSSaleDocumentType = BFDocumentType.GetDocumentTypeFromCode(Resource.GetString("DefaultDocumentType29DocumentTypeCode"));
            }
            else
            {
                POSSaleDocumentType = BFDocumentType.GetDocumentTypeFromCode(Resource.GetString("DefaultDocumentType1DocumentTypeCode"));
            }

            DocumentType SupplierPurchaseDocumentType = BFDocumentType.GetDocumentTypeFromCode(Resource.GetString("DefaultDocumentType7DocumentTypeCode"));
            DocumentType SupplierReceiptReturnDocumentType = BFDocumentType.GetDocumentTypeFromCode(Resource.GetString("DefaultDocumentType8DocumentTypeCode"));
            DocumentType SupplierOrderDocumentType = BFDocumentType.GetDocumentTypeFromCode(Resource.GetString("DefaultDocumentType10DocumentTypeCode"));
            DocumentType SupplierReceiptDocumentType = BFDocumentType.GetDocumentTypeFromCode(Resource.GetString("DefaultDocumentType16DocumentTypeCode"));
            DocumentType FabricationDocumentType = BFDocumentType.GetDocumentTypeFromCode(Resource.GetString("DefaultDocumentType13DocumentTypeCode"));
            DocumentType CashAccountingSchemeDefaultReceiptDocumentType = BFDocumentType.GetDocumentTypeFromCode(Resource.GetString("DefaultDocumentType22DocumentTypeCode"));
            DocumentType BillDocumentType = BFDocumentType.GetDocumentTypeFromCode(Resource.GetString("DefaultDocumentType24DocumentTypeCode"));
            // Nota de Débito
            if (BillDocumentType != null)
            {
                // The debit note check here differs from the one in ServiceZoneDefaults. After the
                // designation and supplier tests pass, a SAF-T country resolves the type's
                // SAFTCode to a SAF-T document and requires that document to belong to the
                // CheckDocument group. An unknown code, or a document in any other group, discards
                // the type.
                if (BillDocumentType.Designation != Resource.GetString("DefaultDocumentType24Designation") || 
                    BillDocumentType.EntityType != (byte)eEntityType.Supplier)
                {
                    BillDocumentType = null;
                }
                else if (CertificationTools.HasSAFT(certificationCountry))
                {
                    CertificationTools.cSAFTDocument SAFTDocument = CertificationTools.GetSAFTDocumentFromCode(certificationCountry, BillDocumentType.SAFTCode);
                    if (SAFTDocument == null || SAFTDocument.Group != eDocumentTypeSAFTGroup.CheckDocument)
                    {
                        BillDocumentType = null;
                    }
                }
            }

            // Nota de Consumo Interno
            DocumentType InternalConsumptionDocumentType = BFDocumentType.GetDocumentTypeFromCode(Resource.GetString("DefaultDocumentType15DocumentTypeCode"));
            if (InternalConsumptionDocumentType != null)
            {
                if (InternalConsumptionDocumentType.Designation != Resource.GetString("DefaultDocumentType15Designation") ||
                    InternalConsumptionDocumentType.InternalConsumption == false ||
                    InternalConsumptionDocumentType.EntityType != (byte)eEntityType.Supplier)
                {
                    InternalConsumptionDocumentType = null;
                }
            }

            DocumentType CanceledDocumentType = BFDocumentType.GetDocumentTypeFromCode(Resource.GetString("DefaultDocumentType25DocumentTypeCode"));
            if (CanceledDocumentType != null)
            {
                // The canceled type must keep its default designation, belong to suppliers and
                // carry no SAFTCode; failing any one of these leaves CanceledDocumentTypeID
                // unassigned.
                if (CanceledDocumentType.Designation != Resource.GetString("DefaultDocumentType25Designation") ||
                    CanceledDocumentType.EntityType != (byte)eEntityType.Supplier ||
                    !string.IsNullOrEmpty(CanceledDocumentType.SAFTCode))
                {
                    CanceledDocumentType = null;
                }
            }

            // The supplier payment order type is used as found, with no designation or entity type
            // checks. This is unlike ServiceZoneDefaults, which requires the default designation
            // and a supplier or customer entity type.
            DocumentType SupplierPaymentOrderDocumentType = BFDocumentType.GetDocumentTypeFromCode(Resource.GetString("DefaultDocumentType26DocumentTypeCode"));
            
            DocumentType BudgetingDocumentType = BFDocumentType.GetDocumentTypeFromCode(Resource.GetString("DefaultDocumentType27DocumentTypeCode"));
            if (BudgetingDocumentType != null)
            {
                // Budgeting requires the default designation, the Other entity type and the
                // Budgeting transaction type; if any one of them differs, the zone gets no
                // budgeting link.
                if (BudgetingDocumentType.Designation != Resource.GetString("DefaultDocumentType27Designation") ||
                    BudgetingDocumentType.EntityType != (byte)eEntityType.Other ||
                    BudgetingDocumentType.TransactionType != (byte)eTransactionType.Budgeting)
                {
                    BudgetingDocumentType = null;
                }
            }

            // Every zone filled by this method receives the same default code.
            // AddDefaultTerminalConfiguration later finds the service zone for a new terminal by
            // this code.
            ServiceZone.Code = Resource.GetInt32("DefaultServiceZoneCode");

            // When the caller passes a designation it is used as given; only null falls back to
            // the resource text, so an empty string is stored as an empty designation.
            if (Designation != null)
            {
                ServiceZone.Designation = Designation.ToString();
            }
            else
            {
                ServiceZone.Designation = Resource.GetString("DefaultServiceZoneDesignation");
            }

            // Warehouse cannot be null here, because First() above throws instead of returning
            // null.
            ServiceZone.WarehouseID = Warehouse.ID; // Depósito Principal por defeito
            if (RetailSaleDocumentType != null) { ServiceZone.RetailSaleDocumentTypeID = RetailSaleDocumentType.ID; } // Venda a Dinheiro (Retalho) por defeito - Tipo Documento do tipo Faturação de Venda
            if (RetailReceiptDocumentType != null) { ServiceZone.RetailReceiptDocumentTypeID = RetailReceiptDocumentType.ID; } // Recibo 16 Polegadas por defeito - Tipo Documento do tipo Recebimento de Dívida
            if (RetailOrderDocumentType != null) { ServiceZone.RetailOrderDocumentTypeID = RetailOrderDocumentType.ID; } // Encomenda a Cliente (Retalho) por defeito - Tipo Documento do tipo Encomenda a Cliente
            if (POSSaleDocumentType != null) { ServiceZone.POSSaleDocumentTypeID = POSSaleDocumentType.ID; } // Venda a Dinheiro (PCP) por defeito - Tipo Documento do tipo Faturação de Venda
            if (RetailReceiptDocumentType != null) { ServiceZone.POSReceiptDocumentTypeID = RetailReceiptDocumentType.ID; } // Recibo 16 Polegadas por defeito - Tipo Documento do tipo Recebimento de Dívida
            if (SupplierPurchaseDocumentType != null) { ServiceZone.SupplierPurchaseDocumentTypeID = SupplierPurchaseDocumentType.ID; } // Compra a Dinheiro (Retalho) por defeito - Tipo Documento do tipo  Faturação de Compra
            if (SupplierReceiptDocumentType != null) { ServiceZone.SupplierReceiptDocumentTypeID = SupplierReceiptDocumentType.ID; } // Recibo 16 Polegadas por defeito - Tipo Documento do tipo Pagamento de Dívida
            if (SupplierOrderDocumentType != null) { ServiceZone.SupplierOrderDocumentTypeID = SupplierOrderDocumentType.ID; } // Encomenda a Fornecedor (Retalho) por defeito - Tipo Documento do tipo Encomenda a Fornecedor
            if (FabricationDocumentType != null) { ServiceZone.FabricationDocumentTypeID = FabricationDocumentType.ID; } // Requisição de Fabrico (Retalho) por defeito - Tipo Documento do tipo Requisição de Fabrico
            if (CashAccountingSchemeDefaultReceiptDocumentType != null) { ServiceZone.CashAccountingSchemeDefaultReceiptDocumentTypeID = CashAccountingSchemeDefaultReceiptDocumentType.ID; } // Recibo V/Numerário por defeito - Tipo Documento do tipo Venda no regime de caixa
            if (BillDocumentType != null) { ServiceZone.BillDocumentTypeID = BillDocumentType.ID; }
            if (InternalConsumptionDocumentType != null) { ServiceZone.InternalConsumptionDocumentTypeID = InternalConsumptionDocumentType.ID; }
            if (CanceledDocumentType != null) { ServiceZone.CanceledDocumentTypeID = CanceledDocumentType.ID; }
            if (SupplierPaymentOrderDocumentType != null) { ServiceZone.SupplierPaymentOrderDocumentTypeID = SupplierPaymentOrderDocumentType.ID; } // Ordem de Pagamento a Fornecedor por defeito - Tipo Documento do tipo Ordem de Pagamento
            if (BudgetingDocumentType != null) { ServiceZone.BudgetingDocumentTypeID = BudgetingDocumentType.ID; }
            ServiceZone.RetailReturnToDefaultDocumentType = true;
            ServiceZone.POSResturnToDefaultDocumentType = true; // "Retorno aos Valores Por Defeito" Inicia com o Sistema
            ServiceZone.SupplierReturnToDefaultDocumentType = true;
            ServiceZone.IsActive = true; // Ativo
            // The document header comes from CertificationTools for the given country, while the
            // footers and report header and footer start out empty.
            ServiceZone.DocumentsHeader = CertificationTools.GetDocumentHeader(certificationCountry);
            ServiceZone.DocumentsFooter = "";
            ServiceZone.ReportsHeader = "";
            ServiceZone.ReportsFooter = "";
            ServiceZone.ForceEntityIntroductionOnDocuments = false;
            // Only Portugal fills both legal texts. Angola leaves the credit text empty and sets
            // only the standard one. Cape Verde sets the offline documents footer instead and
            // assigns neither legal field. Any other country gets none of these fields set here.
            if (certificationCountry == CertificationTools.eCertificationCountry.Portugal)
            {
                ServiceZone.LegalInformationOnCreditDocuments = Resource.GetString("PrintDocumentLegalInformationCreditCustomerDocuments");
                ServiceZone.LegalInformationOnStandardDocuments = Resource.GetString("PrintDocumentLegalInformationOtherStandardDocuments");
            }
            else if (certificationCountry == CertificationTools.eCertificationCountry.Angola)
            {
                ServiceZone.LegalInformationOnCreditDocuments = "";
                ServiceZone.LegalInformationOnStandardDocuments = Resource.GetString("PrintDocumentAOLegalInformationOtherStandardDocuments");
            }
            else if (certificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
            {
                ServiceZone.CVOfflineDocumentsFooter = Resource.GetString("ServiceZoneCVOfflineDocumentsFooterText");
            }
            ServiceZone.POSArticlesSortOrder = 1; // Nome de Artigo
            ServiceZone.POSFamiliesSortOrder = 1; // Nome de Família
            // The transfers report file name is fixed and does not depend on the country.
            ServiceZone.TransfersReportName = "Transfers40columns.w4r";
            ServiceZone.EndOfDayWithOpenTables = false;
            // The three tip texts are read from Resource, so their wording follows the resource
            // file rather than the country.
            ServiceZone.POSTipTotalWithSugestionText = Resource.GetString("POSPrintDocumentTotalWithSuggestedTipFormat");
            ServiceZone.POSTipText = Resource.GetString("PrintDocumentTip");
            ServiceZone.POSTipSuggestionText = Resource.GetString("PrintDocumentSuggestedTip");
        }

        /// <summary>
        /// Insere os valores defeito na tabela TerminalConfiguration
        /// </summary>
        private void TerminalConfigurationDefaults()
        {
            // A default terminal is added only when no terminal configuration exists at all;
            // existing terminals are never altered here.
            if (!CompanyDatabase.TerminalConfigurations.Any())
            {
                if (LogTools != null) LogTools.Add(LogTools.eType.DefaultsInformation, Resource.GetFormatedString("DefaultSetInTable", new object[] { "TerminalConfiguration" }));

                // The default terminal code comes from Resource; the same method can also be
                // called directly with other codes.
                AddDefaultTerminalConfiguration(Resource.GetInt32("DefaultTerminalConfigurationCode"));
            }
        }

        /// <summary>
        /// Builds a terminal configuration with the given code and fixed default settings, then
        /// inserts and saves it at once and returns the saved entity. It needs a service zone with
        /// the default service zone code and at least one general configuration row; otherwise one
        /// of the First() calls throws InvalidOperationException before anything is inserted.
        /// </summary>
        public TerminalConfiguration AddDefaultTerminalConfiguration(int Code)
        {
            // The new terminal is always linked to the zone carrying the default service zone
            // code, whatever code the terminal itself receives.
            var SaleReceiptServiceZone = CompanyDatabase.ServiceZones.Where(serviceZone =>serviceZone.Code == Resource.GetInt32("DefaultServiceZoneCode")).First();
            // Code is not checked for duplicates here, so calling this twice with the same value
            // tries to insert two terminals with the same code. The designation passes Code into
            // the {0} placeholder of the resource format; for example, Code 3 produces the format
            // text with 3 substituted.
            TerminalConfiguration TerminalConfiguration = new TerminalConfiguration()
            {
                Code = Code,
                Designation = string.Format(Resource.GetString("DefaultTerminalConfigurationDesignationFormat"), Code),
                IsActive = true,
                POSAskForLoginAfterTransaction = false, // Sec. Ao Terminar uma Transação PCP
                WorkingDate = CompanyDatabase.GeneralConfigurations.First().WorkingDate,
                ServiceZoneID = SaleReceiptServiceZone.ID,
                PriceType = 0, // Preço Por Defeito
                RetailAskForQuantity = true, // Solicitar quantidade nos documentos de retalho
                RetailAskForUnitPrice = false, // Solicitar preço unitário nos documentos de retalho
                RetailAskForDiscounts = false, // Solicitar descontos nos documentos de retalho
                RetailAskForTaxesFees = false, // Solicitar taxas/impostos nos documentos de retalho
                RetailAskForTotalPrice = false, // Solicitar preço total nos documentos de retalho
                PoleDisplayConnectionType = 0, // Tipo de ligação: Nenhuma
                PoleDisplayMessageClosedLine1 = Resource.GetString("DefaultTerminalConfigurationPoleDisplayMessageClosedLine1"),
                PoleDisplayMessageClosedLine2 = Resource.GetString("DefaultTerminalConfigurationPoleDisplayMessageClosedLine2"),
                PoleDisplayMessageNextCustomerLine1 = Resource.GetString("DefaultTerminalConfigurationPoleDisplayMessageNextCustomerLine1"),
                PoleDisplayMessageNextCustomerLine2 = Resource.GetString("DefaultTerminalConfigurationPoleDisplayMessageNextCustomerLine2"),
                PoleDisplayMessageItems = Resource.GetString("DefaultTerminalConfigurationPoleDisplayMessageItems"),
                PoleDisplayMessageTotal = Resource.GetString("DefaultTerminalConfigurationPoleDisplayMessageTotal"),
                AskEntity0Data = false, // Perguntar por dados do cliente quando é o consumidor final
                POSTimeToDisplayExchange = 3, // (Sec.)Tempo Entrada De Talão Pós Pagamento PCP 
                POSPrinterSkipLines = 7,
                POSCashdrawerFundType = 0, // Valor Por Defeito para o Fundo de Maneio no PCP
                POSCashDrawerFundValue = 0, // 0,00 Valor do Fundo de Maneio no PCP
                POSCursonOn = true, // Com Cursor Visível PCP
                POSTurnOverLimit = 0m, // 0,00 Limite de Faturação PCP
                DefaultZoomReports = 0, // (%)Zoom Impressão Por Defeito
                DefaultZoomRetailDocuments = 0, // (%)Zoom Documentos de Retalho Por Defeito
                DefaultZoomPOSDocuments = 0, // (%)Zoom Documentos PCP Por Defeito
                CashDrawerConnectionType = 2,
                ScaleConnectionType = 0,
                PrinterPOSConnectionType = 0,
                DefaultOptionAfterLogin = 0, //Sec. Ao Entrar no Terminal
                OpenReportsMaximized = false, //Impressão Minimizada Por Defeito
                TurnoverTotal = 0m, // Faturação total PCP
                POSPrintInRawMode = true, // Despacho para Impressora Modo RAW
                CashPaymentManagementSystemAddress = Global.CashPaymentManagementSystemDefaultAddress
            };

            CompanyDatabase.TerminalConfigurations.InsertOnSubmit(TerminalConfiguration);
            // The insert is committed right away instead of being left for a later SubmitChanges,
            // so the returned terminal is already stored when the caller receives it.
            CompanyDatabase.SubmitChanges();

            return TerminalConfiguration;
        }

        /// <summary>
        /// Insere os valores defeito na tabela VisualInterface
        /// </summary>
        private void VisualInterfaceDefaults()
        {
            // As with terminals, one visual interface row is inserted only when the table is
            // empty, and existing rows are left untouched.
            if (!CompanyDatabase.VisualInterfaces.Any())
            {
                if (LogTools != null)
                {
                    LogTools.Add(LogTools.eType.DefaultsInformation, Resource.GetFormatedString("DefaultSetInTable", new object[] { "VisualInterface" }));
                }

                // The single default row is active and takes its designation from Resource, with
                // fixed layout values: one visible sale price, three visible issue and payment
                // lines, a report query window height of 430, reports opened externally, a POS
                // scrollbar width of 10 and opacity of 25, and zero file list rows.
                CompanyDatabase.VisualInterfaces.InsertOnSubmit(new VisualInterface { IsActive = true, Designation = Resource.GetString("DefaultVisualInterfaceASUSTransformerDesignation"), ArticleVisibleSalePrices = 1, DocumentIssueVisibleLines = 3, DocumentPaymentVisibleLines = 3, MaximumReportQueryWindowHeight = 430, OpenReportWindowExternally = true, POSScrollbarWidth = 10, POSScrollbarOpacity = 25, FileListNumberOfRows=0 });

                CompanyDatabase.SubmitChanges();
            }
        }
    }
}
