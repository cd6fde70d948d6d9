/*
 * Runs three data upgrades against CompanyDatabase, each selected by an UpgradeMethod attribute
 * and given the upgrade descriptor and a resource set. The first splits stored document numbers
 * into separate number and serial columns, then rebuilds header-level withholding totals from
 * detail lines. The second links tax fees to exemption reason records, creating a record when
 * needed. The third swaps an old legal text in service zones for a new one. The first two report
 * progress through UpgradeProgression and return without changes when no general configuration
 * exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorneTia;

namespace Web
{
    public partial class DatabaseTools
    {
        [UpgradeMethod(1, 9, 5122)]
        public void Upgrade_1_9_5122(cUpgradeMethod UpgradeMethod, ResourceTools.cResource Resource)
        {
            // se não estiver configurado, não faz nada
            if (!CompanyDatabase.GeneralConfigurations.Any())
                return;

            // numeração de documentos
            DocumentSerialDefaults();

            // These ID lookups serve every header in the loop below, so each serial, type,
            // warehouse and terminal ID a header references must exist here or the indexer throws;
            // a duplicate ID in a table makes Add throw.
            Dictionary<int, DocumentSerial> DocumentSerials = new Dictionary<int, DocumentSerial>();
            foreach (DocumentSerial ds in CompanyDatabase.DocumentSerials)
                DocumentSerials.Add(ds.ID, ds);

            Dictionary<int, DocumentType> DocumentTypes = new Dictionary<int, DocumentType>();
            foreach (DocumentType dt in CompanyDatabase.DocumentTypes)
                DocumentTypes.Add(dt.ID, dt);

            Dictionary<int, Warehouse> Warehouses = new Dictionary<int, Warehouse>();
            foreach (Warehouse w in CompanyDatabase.Warehouses)
                Warehouses.Add(w.ID, w);

            Dictionary<int, TerminalConfiguration> TerminalConfigurations = new Dictionary<int, TerminalConfiguration>();
            foreach (TerminalConfiguration tc in CompanyDatabase.TerminalConfigurations)
                TerminalConfigurations.Add(tc.ID, tc);

            // The placeholders are filled in order from each object[] added below: number part,
            // serial part, header ID.
            const string UpdateDocumentNumberCommand = "UPDATE DocumentHeader SET DocumentNumberPartNumber={0}, DocumentNumberPartSerial={1} WHERE ID={2}";
            List<object[]> CommandsParameters = new List<object[]>();
            BusinessFunctions.BFDocument BFDocument = new BusinessFunctions.BFDocument(CompanyDatabase, null);

            int BatchCount = 0;
            // Only headers whose number part is still null are picked, so headers already split
            // are not touched again; the projection fetches just the columns needed for
            // extraction.
            var DocumentHeaders = from dh in CompanyDatabase.DocumentHeaders
                                  where dh.DocumentNumberPartNumber == null
                                  select new
                                  {
                                      dh.ID,
                                      dh.DocumentNumber,
                                      dh.DocumentTypeID,
                                      dh.DocumentSerialID,
                                      dh.DocumentTypeSAFTCode,
                                      Year = dh.DocumentDate.Year,
                                      dh.SourceWarehouseID,
                                      dh.TerminalConfigurationID
                                  };
            int DocumentCount = 0;
            // Count runs the query once for the progress total, and the foreach below runs it
            // again.
            int DocumentTotal = DocumentHeaders.Count();
            foreach (var dh in DocumentHeaders)
            {
                // If extraction fails, no update is queued and the header keeps a null number
                // part, but it still counts toward progress.
                if (BFDocument.ExtractDocumentNumberAndSerial(CompanyCertificationCountry, DocumentSerials[dh.DocumentSerialID], eDocumentSerialFormatType.Database, (eDocumentSerialFormatNumberPosition)DocumentSerials[dh.DocumentSerialID].FormatNumberPosition, dh.DocumentNumber, DocumentTypes[dh.DocumentTypeID], dh.DocumentTypeSAFTCode, dh.Year, Warehouses[dh.SourceWarehouseID], TerminalConfigurations[dh.TerminalConfigurationID], out long DocumentNumberPartNumber, out string DocumentNumberPartSerial))
                {
                    CommandsParameters.Add(new object[] { DocumentNumberPartNumber, DocumentNumberPartSerial, dh.ID });
                    BatchCount++;
                    // The flush happens once 501 parameter sets are queued, still one command per
                    // row; with 1200 successful headers, flushes run at 501 and 1002, and the last
                    // 198 run after the loop.
                    if (BatchCount > 500)
                    {
                        foreach (object[] p in CommandsParameters)
                            CompanyDatabase.ExecuteCommand(UpdateDocumentNumberCommand, p);
                        BatchCount = 0;
                        CommandsParameters.Clear();
                    }
                }
                // The post-increment reports 0 for the first document, so the last call reports
                // total minus one.
                UpgradeProgression?.Invoke(DocumentCount++, DocumentTotal, Resource.GetFormatedString("DatabaseUpgradeUpdatingDocumentNumbering", UpgradeMethod.Version));
            }

            // Runs whatever is left over from the last partial batch.
            if (CommandsParameters.Any())
                foreach (object[] p in CommandsParameters)
                    CompanyDatabase.ExecuteCommand(UpdateDocumentNumberCommand, p);

            // Retenções na fonte
            var dhs = (from dhttf in CompanyDatabase.DocumentHeaderTotalTaxesFees
                       join dh in CompanyDatabase.DocumentHeaders on dhttf.DocumentHeaderID equals dh.ID
                       where dhttf.TotalRetemptionAtSourceWithoutTaxes == null && dh.TotalRetemptionAtSourceWithoutTaxes != 0
                       select dh).Distinct();

            // The join yields one row per header tax line with no withholding total whose header
            // has a non-zero withholding total; Distinct collapses these to one row per header.
            int ProgressionCount = 0;
            int ProgressionTotal = dhs.Count();
            foreach (var dh in dhs)
            {
                // Headers where any tax line already has a withholding total are skipped, so
                // totals are not added twice.
                if (!dh.DocumentHeaderTotalTaxesFees.Where(dhttf => dhttf.TotalRetemptionAtSourceWithoutTaxes.HasValue).Any())
                {
                    foreach (DocumentDetail dd in dh.DocumentDetails.Where(dd => dd.TotaRetemptionAtSourceWithoutTaxes != 0))
                    {
                        // Only the detail's first tax line with Type 0 is used, matched to the
                        // header line that has the same tax, type, rate, fixed amount, behaviour
                        // and SAF-T designation.
                        DocumentDetailTotalTaxesFee ddttf = dd.DocumentDetailTotalTaxesFees.Where(t => t.Type == 0).FirstOrDefault();
                        if (ddttf != null)
                        {
                            DocumentHeaderTotalTaxesFee dhttf = dh.DocumentHeaderTotalTaxesFees.Where(t => t.TaxFeeID == ddttf.TaxFeeID && t.Type == ddttf.Type && t.Percentage == ddttf.Percentage && t.FixedAmount == ddttf.FixedAmount && t.TaxBehavior == ddttf.TaxBehavior && t.SAFTDesignationID == ddttf.SAFTDesignationID).FirstOrDefault();
                            if (dhttf != null)
                            {
                                // Tare lines subtract: a normal line of 10 and a tare line of 3
                                // turn a null header total into 7.
                                if (!dd.IsTare)
                                    dhttf.TotalRetemptionAtSourceWithoutTaxes = (dhttf.TotalRetemptionAtSourceWithoutTaxes ?? 0) + dd.TotaRetemptionAtSourceWithoutTaxes;
                                else
                                    dhttf.TotalRetemptionAtSourceWithoutTaxes = (dhttf.TotalRetemptionAtSourceWithoutTaxes ?? 0) - dd.TotaRetemptionAtSourceWithoutTaxes;
                            }
                        }
                    }
                    // Changes are saved once per header, after all its details are summed.
                    CompanyDatabase.SubmitChanges();
                }
                UpgradeProgression?.Invoke(ProgressionCount++, ProgressionTotal, Resource.GetFormatedString("DatabaseUpgradeUpdatingDocumentRetemptionAtSource", UpgradeMethod.Version));
            }
        }


        /// <summary>
        /// Turns each tax fee's free text into a link to an exemption reason, reusing a reason
        /// whose designation matches the text exactly.
        /// </summary>
        [UpgradeMethod(1, 10, 5200)]
        public void Upgrade_1_10_5200(cUpgradeMethod UpgradeMethod, ResourceTools.cResource Resource)
        {
            // se não estiver configurado, não faz nada
            if (!CompanyDatabase.GeneralConfigurations.Any())
                return;

            // Convertendo as opções em preenchido para os novos motivos de exeção
            foreach (TaxFee tx in CompanyDatabase.TaxFees)
            {
                if (string.IsNullOrEmpty(tx.TextWhenRevertToEntities))
                    continue;
                TaxExemptionReason ter = CompanyDatabase.TaxExemptionReasons.Where(r => r.Designation == tx.TextWhenRevertToEntities).FirstOrDefault();
                if (ter == null)
                {
                    ter = new TaxExemptionReason()
                    {
                        IsActive = true,
                        SAFTCode = (tx.TextWhenRevertToEntities == Resource.GetString("DefaultTaxExemptionReason24") ? Resource.GetString("DefaultTaxExemptionReasonSAFTCode24") : ""),
                        Designation = tx.TextWhenRevertToEntities
                    };
                    // A designation longer than 60 characters is cut to its first 60.
                    if (ter.Designation.Length > 60)
                        ter.Designation = ter.Designation.Substring(0, 60);
                    CompanyDatabase.TaxExemptionReasons.InsertOnSubmit(ter);
                    // Saving here assigns the new reason its ID before the tax fee is linked to
                    // it.
                    CompanyDatabase.SubmitChanges();
                }
                tx.TaxExemptionReasonIDWhenRevertToEntities = ter.ID;
                CompanyDatabase.SubmitChanges();
            }
        }


        /// <summary>
        /// Replaces the legal text on standard documents only where it exactly equals the old
        /// resource text, so edited texts are kept; it runs without a configuration check and saves
        /// once at the end.
        /// </summary>
        [UpgradeMethod(1, 11, 5365)]
        public void Upgrade_1_11_5365(cUpgradeMethod UpgradeMethod, ResourceTools.cResource Resource)
        {
            foreach (ServiceZone sz in CompanyDatabase.ServiceZones)
                if (sz.LegalInformationOnStandardDocuments == Resource.GetString("PrintDocumentLegalInformationOtherStandardDocumentsOLD"))
                    sz.LegalInformationOnStandardDocuments = Resource.GetString("PrintDocumentLegalInformationOtherStandardDocuments");
            CompanyDatabase.SubmitChanges();
        }
    }
}
