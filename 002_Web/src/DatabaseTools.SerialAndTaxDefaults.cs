/*
 * Seeds default document-numbering and tax data in the company database, mostly from what is
 * already stored there. DocumentSerialDefaults builds a single DocumentSerial from the first
 * GeneralConfiguration row, using CreateDocumentSerialFromOldConfiguration and its three enum
 * classifiers to turn the old numbering and format types into serial format strings. It then
 * attaches existing documents, numbering counters and every document type to that serial.
 * TaxFeeDefaults branches on CompanyCertificationCountry: Angola and Cape Verde get an IVA fee and
 * fixed rates that are checked one by one, while Portugal gets a full default fee set only when no
 * fees exist, followed by text and SAF-T code corrections on every run.
 */
using System.Web.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using DorneTia;
using System.Data.Linq;

namespace Web
{
    public partial class DatabaseTools
    {
        /// <summary>
        /// Runs only while the DocumentSerials table is empty, so once a serial has been stored
        /// every later call does nothing. A GeneralConfiguration row must also exist, because the
        /// old numbering and format types are read from it.
        /// </summary>
        private void DocumentSerialDefaults()
        {
            if (!CompanyDatabase.DocumentSerials.Any() && CompanyDatabase.GeneralConfigurations.Any())
            {
                // Only the first configuration row is read, even if there are several.
                GeneralConfiguration GeneralConfiguration = CompanyDatabase.GeneralConfigurations.First();
                // The serial is inserted and submitted inside the helper, so its database ID is
                // already set when the UPDATE, the numbering loop and the type links below use it.
                DocumentSerial DocumentSerial = CreateDocumentSerialFromOldConfiguration(CompanyDatabase.DocumentHeaders.Any(), (eDocumentNumberingType)GeneralConfiguration.DocumentNumberingType, (eDocumentNumberFormatType)GeneralConfiguration.DocumentNumberFormatType);

                // Headers, the column change and the numbering counters are touched only when
                // documents exist. Without documents, the serial is still created and linked to
                // the document types.
                if (CompanyDatabase.DocumentHeaders.Any())
                {
                    // Existing headers are pointed at the new serial before the column is made NOT
                    // NULL. In the other order, the ALTER would fail on the rows that are still
                    // null.
                    CompanyDatabase.ExecuteCommand("UPDATE DocumentHeader SET DocumentSerialID={0} WHERE DocumentSerialID IS NULL", DocumentSerial.ID);
                    CompanyDatabase.ExecuteCommand("ALTER TABLE DocumentHeader ALTER COLUMN DocumentSerialID INT NOT NULL");
                    // These three flags are read once from the new serial. The loop below uses
                    // them to clear the numbering fields that the serial's format no longer splits
                    // counters by.
                    bool Yearly = DocumentSerial.Yearly;
                    bool WarehouseSuffix = Web.BusinessFunctions.BFDocumentNumbering.DocumentSerialHasMacro(DocumentSerial, eTextMacro.SerialFormatWarehouseSuffix);
                    bool TerminalSuffix = Web.BusinessFunctions.BFDocumentNumbering.DocumentSerialHasMacro(DocumentSerial, eTextMacro.SerialFormatTerminalNumber);
                    // Newest years are handled first. When clearing Year, WarehouseID or
                    // TerminalID makes several rows end on the same key, the most recent year's
                    // row is the one converted first.
                    foreach (DocumentNumbering DocumentNumbering in CompanyDatabase.DocumentNumberings.Where(dn => dn.DocumentSerialID == null).OrderByDescending(dn => dn.Year))
                    {
                        // The serial ID is submitted before the try block, so each counter keeps
                        // its link to the serial even if the field clearing below fails.
                        DocumentNumbering.DocumentSerialID = DocumentSerial.ID;
                        CompanyDatabase.SubmitChanges();
                        try
                        {
                            // For a serial that is not yearly, the year is set to null, so
                            // counters from different years collapse onto one key.
                            if (!Yearly)
                                DocumentNumbering.Year = null;
                            if (!WarehouseSuffix)
                                DocumentNumbering.WarehouseID = null;
                            if (!TerminalSuffix)
                                DocumentNumbering.TerminalID = null;
                            // Pode haver mais que um documento noutro ano que acabe da mesma forma.
                            CompanyDatabase.SubmitChanges();
                        }
                        catch
                        { }
                    }
                }

                // Every document type, including ones with no documents, is linked to the single
                // serial. The links are submitted together in one batch.
                foreach (DocumentType DocumentType in CompanyDatabase.DocumentTypes)
                {
                    CompanyDatabase.DocumentTypeSerials.InsertOnSubmit(new DocumentTypeSerial() { DocumentTypeID = DocumentType.ID, DocumentSerialID = DocumentSerial.ID });
                }
                CompanyDatabase.SubmitChanges();
            }
        }

        /// <summary>
        /// Returns a new serial that has already been inserted and submitted. With existing
        /// documents it reproduces the old numbering scheme. Without documents it uses a fresh
        /// yearly scheme with the warehouse and year in the serial. The five format codes come from
        /// the serial-format macro list and are only combined here, never parsed.
        /// </summary>
        private DocumentSerial CreateDocumentSerialFromOldConfiguration(bool HasDocuments, eDocumentNumberingType DocumentNumberingType, eDocumentNumberFormatType DocumentNumberFormatType)
        {
            DocumentSerial DocumentSerial = new DocumentSerial();
            List<Macros.cMacro> FormatMacros = Macros.GetDocumentSerialFormatMacros(true);
            string WarehouseCode = Macros.GetMacro(eTextMacro.SerialFormatWarehouseSuffix, FormatMacros).GetFormattedCode();
            string TerminalCode = Macros.GetMacro(eTextMacro.SerialFormatTerminalNumber, FormatMacros).GetFormattedCode();
            string DocumentTypeCode = Macros.GetMacro(eTextMacro.SerialFormatDocumentTypeCode, FormatMacros).GetFormattedCode();
            string YearCode = Macros.GetMacro(eTextMacro.SerialFormatYear, FormatMacros).GetFormattedCode();
            string SAFTCode = Macros.GetMacro(eTextMacro.SerialFormatDocumentTypeSAFTCode, FormatMacros).GetFormattedCode();
            // The old scheme is kept only when documents exist, so that numbers already issued
            // still fit the serial's format.
            if (HasDocuments)
            {
                string Format = "";
                string FormatNumberSeparator = "";
                // The warehouse check comes before the terminal check. A type such as
                // YearlyByWarehouseTerminal, which HasWarehouseSuffix accepts, therefore gets the
                // warehouse code and no separator. The terminal code and "/" are used only for the
                // two TerminalNumberAsSuffix types. Any other type leaves Format and its separator
                // empty.
                if (HasWarehouseSuffix(DocumentNumberingType))
                {
                    Format = WarehouseCode;
                }
                else if (HasTerminalSuffix(DocumentNumberingType))
                {
                    Format = TerminalCode;
                    FormatNumberSeparator = "/";
                }
                DocumentSerial.IsActive = true;
                DocumentSerial.IsBlocked = false;
                // For example, YearlyWarehouseAsSuffix gives Yearly = true with Format =
                // WarehouseCode. ContinuousTerminalNumberAsSuffix gives Yearly = false with Format
                // = TerminalCode and separator "/".
                DocumentSerial.Yearly = IsYearly(DocumentNumberingType);
                DocumentSerial.Designation = Resource.GetString("DocumentSerialDesignationDefault");
                DocumentSerial.Format = Format;
                DocumentSerial.FormatNumberSeparator = FormatNumberSeparator;
                // The internal format always places the number before the serial in this branch,
                // whatever the old format type was.
                DocumentSerial.FormatNumberPosition = (byte)eDocumentSerialFormatNumberPosition.BeforeSerial;
                // Only the SerialSlashNumber format type gets a visual format. All other format
                // types fall to the else branch with an empty visual format.
                if (DocumentNumberFormatType == eDocumentNumberFormatType.SerialSlashNumber)
                {
                    DocumentSerial.VisualFormat = Format;
                    // Inside this branch the type is SerialSlashNumber, so both comparisons with
                    // SerialNumber are false. The visual separator is therefore "/" and the number
                    // goes after the serial.
                    DocumentSerial.VisualFormatNumberSeparator = (DocumentNumberFormatType == eDocumentNumberFormatType.SerialNumber) ? FormatNumberSeparator : "/";
                    DocumentSerial.VisualFormatNumberPosition = (byte)((DocumentNumberFormatType == eDocumentNumberFormatType.SerialNumber) ? eDocumentSerialFormatNumberPosition.BeforeSerial : eDocumentSerialFormatNumberPosition.AfterSerial);
                }
                else
                {
                    DocumentSerial.VisualFormat = "";
                    DocumentSerial.VisualFormatNumberSeparator = "";
                    DocumentSerial.VisualFormatNumberPosition = (byte)eDocumentSerialFormatNumberPosition.AfterSerial;
                }
                // The SAF-T serial is the SAF-T code, a space, the document type code and then
                // Format, with the number after a "/". With a warehouse type this gives the SAF-T
                // code, a space, then the type code followed directly by the warehouse code.
                DocumentSerial.SAFTFormat = string.Format("{0} {1}{2}", SAFTCode, DocumentTypeCode, Format);
                DocumentSerial.SAFTFormatNumberSeparator = "/";
                DocumentSerial.SAFTFormatNumberPosition = (byte)eDocumentSerialFormatNumberPosition.AfterSerial;
            }
            else
            {
                DocumentSerial.IsActive = true;
                DocumentSerial.IsBlocked = false;
                // A database with no documents always gets a yearly serial, whatever the old
                // configuration said.
                DocumentSerial.Yearly = true;
                DocumentSerial.Designation = Resource.GetString("DocumentSerialDesignationDefault");
                // The warehouse code is followed by the year code, and the number comes after a
                // "/". The visual and SAF-T formats stay empty here.
                DocumentSerial.Format = string.Format("{0}{1}", WarehouseCode, YearCode);
                DocumentSerial.FormatNumberSeparator = "/";
                DocumentSerial.FormatNumberPosition = (byte)eDocumentSerialFormatNumberPosition.AfterSerial;
                DocumentSerial.VisualFormat = "";
                DocumentSerial.VisualFormatNumberSeparator = "";
                DocumentSerial.VisualFormatNumberPosition = (byte)eDocumentSerialFormatNumberPosition.AfterSerial;
                DocumentSerial.SAFTFormat = "";
                DocumentSerial.SAFTFormatNumberSeparator = "";
                DocumentSerial.SAFTFormatNumberPosition = (byte)eDocumentSerialFormatNumberPosition.AfterSerial;
            }

            // Submitting here is what assigns the generated ID that DocumentSerialDefaults relies
            // on right after the call returns.
            CompanyDatabase.DocumentSerials.InsertOnSubmit(DocumentSerial);
            CompanyDatabase.SubmitChanges();
            return DocumentSerial;
        }

        /// <summary>
        /// True for the six Yearly* numbering types. Every other value, including ones not listed,
        /// counts as continuous.
        /// </summary>
        private bool IsYearly(eDocumentNumberingType DocumentNumberingType)
        {
            switch (DocumentNumberingType)
            {
                case eDocumentNumberingType.YearlyByWarehouse:
                case eDocumentNumberingType.YearlyByWarehouseTerminal:
                case eDocumentNumberingType.YearlyGeneral:
                case eDocumentNumberingType.YearlyWarehouse:
                case eDocumentNumberingType.YearlyTerminalNumberAsSuffix:
                case eDocumentNumberingType.YearlyWarehouseAsSuffix:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True for the eight types that split numbering by warehouse or append it, in both
        /// continuous and yearly forms. The terminal check is consulted only when this returns
        /// false.
        /// </summary>
        private bool HasWarehouseSuffix(eDocumentNumberingType DocumentNumberingType)
        {
            switch (DocumentNumberingType)
            {
                case eDocumentNumberingType.ContinuousByWarehouse:
                case eDocumentNumberingType.ContinuousByWarehouseTerminal:
                case eDocumentNumberingType.YearlyByWarehouse:
                case eDocumentNumberingType.YearlyByWarehouseTerminal:
                case eDocumentNumberingType.ContinuousWarehouse:
                case eDocumentNumberingType.YearlyWarehouse:
                case eDocumentNumberingType.ContinuousWarehouseAsSuffix:
                case eDocumentNumberingType.YearlyWarehouseAsSuffix:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True only for the two TerminalNumberAsSuffix types. Combined warehouse-and-terminal
        /// types are handled as warehouse types by the caller, because that check runs first.
        /// </summary>
        private bool HasTerminalSuffix(eDocumentNumberingType DocumentNumberingType)
        {
            switch (DocumentNumberingType)
            {
                case eDocumentNumberingType.YearlyTerminalNumberAsSuffix:
                case eDocumentNumberingType.ContinuousTerminalNumberAsSuffix:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Angola and Cape Verde repair or add their IVA fee and its rates on every call. The
        /// Portugal branch seeds fees only into an empty table, but it runs its text and SAF-T code
        /// corrections every time.
        /// </summary>
        private void TaxFeeDefaults()
        {
            if (CompanyCertificationCountry == CertificationTools.eCertificationCountry.Angola)
            {
                // The Angolan IVA fee is found by its SAF-T code. If several fees share that code,
                // the first one returned is used.
                TaxFee TaxFeeIVA = CompanyDatabase.TaxFees.FirstOrDefault(tf => tf.SAFTCode == "IVA");
                if (TaxFeeIVA == null)
                {
                    if (LogTools != null)
                        LogTools.Add(LogTools.eType.DefaultsInformation, Resource.GetFormatedString("DefaultSetInTable", "TaxFee"));
                    TaxFeeIVA = new TaxFee()
                    {
                        Code = Resource.GetString("DefaultTaxFeeCode"),
                        Designation = Resource.GetString("DefaultTaxFeeDesignation"),
                        Type = (byte)eTaxFeeType.Tax,
                        TaxablePercentageOfPrice = 100,
                        ApplyOrder = (byte)0,
                        IncludePreviousTaxesFees = true,
                        IsActive = true,
                        TextWhenRevertToEntities = "",
                        TextWhenDemandedAndDeductibleOnPayment = Resource.GetString("DefaultTaxFeeTextWhenDemandedAndDeductibleOnPayment"),
                        SAFTCode = "IVA",
                        TextWhenCashAccountingScheme = Resource.GetString("DefaultTaxFeeTextWhenCashAccountingScheme"),
                        TaxExemptionReasonIDWhenRevertToEntities = null
                    };
                    CompanyDatabase.TaxFees.InsertOnSubmit(TaxFeeIVA);
                    // The insert is submitted right away, because the rate checks below need the
                    // fee's generated ID.
                    CompanyDatabase.SubmitChanges();
                }
                else
                {
                    // An IVA fee that already exists is reactivated but otherwise left as stored.
                    // Its texts and codes are not overwritten.
                    if (!TaxFeeIVA.IsActive)
                    {
                        TaxFeeIVA.IsActive = true;
                        CompanyDatabase.SubmitChanges();
                    }
                }
                // Each rate is checked and inserted on its own, so missing rates are added and
                // existing ones are never duplicated. For Angola the rates are 0 (exempt), 5
                // (reduced) and 14 (normal).
                if (!CompanyDatabase.TaxFeeRates.Any(tfr => tfr.TaxFeeID == TaxFeeIVA.ID && tfr.Percentage == 0))
                {
                    CompanyDatabase.TaxFeeRates.InsertOnSubmit(new TaxFeeRate()
                    {
                        TaxFeeID = TaxFeeIVA.ID,
                        Percentage = 0,
                        SAFTDesignationID = (byte)eTaxFeeRateSAFTDesignation.Exempt
                    });
                    CompanyDatabase.SubmitChanges();
                }
                if (!CompanyDatabase.TaxFeeRates.Any(tfr => tfr.TaxFeeID == TaxFeeIVA.ID && tfr.Percentage == 5))
                {
                    CompanyDatabase.TaxFeeRates.InsertOnSubmit(new TaxFeeRate()
                    {
                        TaxFeeID = TaxFeeIVA.ID,
                        Percentage = 5,
                        SAFTDesignationID = (byte)eTaxFeeRateSAFTDesignation.Reduced
                    });
                    CompanyDatabase.SubmitChanges();
                }
                if (!CompanyDatabase.TaxFeeRates.Any(tfr => tfr.TaxFeeID == TaxFeeIVA.ID && tfr.Percentage == 14))
                {
                    CompanyDatabase.TaxFeeRates.InsertOnSubmit(new TaxFeeRate()
                    {
                        TaxFeeID = TaxFeeIVA.ID,
                        Percentage = 14,
                        SAFTDesignationID = (byte)eTaxFeeRateSAFTDesignation.Normal
                    });
                    CompanyDatabase.SubmitChanges();
                }
            }
            else if (CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
            {
                // Cape Verde matches the fee on CVCode rather than SAFTCode. A fee with SAFTCode
                // "IVA" but a different or empty CVCode is not found, and a new fee is created.
                TaxFee TaxFeeIVA = CompanyDatabase.TaxFees.FirstOrDefault(tf => tf.CVCode == "IVA");
                if (TaxFeeIVA == null)
                {
                    if (LogTools != null)
                        LogTools.Add(LogTools.eType.DefaultsInformation, Resource.GetFormatedString("DefaultSetInTable", "TaxFee"));
                    // The new fee sets both SAFTCode and CVCode to "IVA", so the lookup above
                    // finds it on the next run.
                    TaxFeeIVA = new TaxFee()
                    {
                        Code = Resource.GetString("DefaultTaxFeeCode"),
                        Designation = Resource.GetString("DefaultTaxFeeDesignation"),
                        Type = (byte)eTaxFeeType.Tax,
                        TaxablePercentageOfPrice = 100,
                        ApplyOrder = (byte)0,
                        IncludePreviousTaxesFees = true,
                        IsActive = true,
                        TextWhenRevertToEntities = "",
                        TextWhenDemandedAndDeductibleOnPayment = Resource.GetString("DefaultTaxFeeTextWhenDemandedAndDeductibleOnPayment"),
                        SAFTCode = "IVA",
                        CVCode = "IVA",
                        TextWhenCashAccountingScheme = Resource.GetString("DefaultTaxFeeTextWhenCashAccountingScheme"),
                        TaxExemptionReasonIDWhenRevertToEntities = null
                    };
                    CompanyDatabase.TaxFees.InsertOnSubmit(TaxFeeIVA);
                    CompanyDatabase.SubmitChanges();
                }
                else
                {
                    if (!TaxFeeIVA.IsActive)
                    {
                        TaxFeeIVA.IsActive = true;
                        CompanyDatabase.SubmitChanges();
                    }
                }
                // The Cape Verde rates are 0 (exempt), 6 (reduced) and 15 (normal), each added
                // only if missing for this fee.
                if (!CompanyDatabase.TaxFeeRates.Any(tfr => tfr.TaxFeeID == TaxFeeIVA.ID && tfr.Percentage == 0))
                {
                    CompanyDatabase.TaxFeeRates.InsertOnSubmit(new TaxFeeRate()
                    {
                        TaxFeeID = TaxFeeIVA.ID,
                        Percentage = 0,
                        SAFTDesignationID = (byte)eTaxFeeRateSAFTDesignation.Exempt
                    });
                    CompanyDatabase.SubmitChanges();
                }
                if (!CompanyDatabase.TaxFeeRates.Any(tfr => tfr.TaxFeeID == TaxFeeIVA.ID && tfr.Percentage == 6))
                {
                    CompanyDatabase.TaxFeeRates.InsertOnSubmit(new TaxFeeRate()
                    {
                        TaxFeeID = TaxFeeIVA.ID,
                        Percentage = 6,
                        SAFTDesignationID = (byte)eTaxFeeRateSAFTDesignation.Reduced
                    });
                    CompanyDatabase.SubmitChanges();
                }
                if (!CompanyDatabase.TaxFeeRates.Any(tfr => tfr.TaxFeeID == TaxFeeIVA.ID && tfr.Percentage == 15))
                {
                    CompanyDatabase.TaxFeeRates.InsertOnSubmit(new TaxFeeRate()
                    {
                        TaxFeeID = TaxFeeIVA.ID,
                        Percentage = 15,
                        SAFTDesignationID = (byte)eTaxFeeRateSAFTDesignation.Normal
                    });
                    CompanyDatabase.SubmitChanges();
                }
            }
            else // Portugal
            {
                // Defaults are seeded only when there is no tax fee at all. A single existing fee
                // of any kind skips the whole seeding, including the eco fees.
                if (!CompanyDatabase.TaxFees.Any())
                {
                    if (LogTools != null)
                        LogTools.Add(LogTools.eType.DefaultsInformation, Resource.GetFormatedString("DefaultSetInTable", "TaxFee"));
                    // The exemption reason is matched by its resource SAF-T code or by its
                    // resource designation. If neither matches, the reversion link on the IVA fee
                    // stays null.
                    TaxExemptionReason TaxExemptionReasonM99 = CompanyDatabase.TaxExemptionReasons
                        .Where(ter => ter.SAFTCode == Resource.GetString("DefaultTaxExemptionReasonSAFTCode24")
                            || ter.Designation ==  Resource.GetString("DefaultTaxExemptionReason24"))
                        .FirstOrDefault();
                    TaxFee TaxFeeIVA = new TaxFee()
                    {
                        Code = Resource.GetString("DefaultTaxFeeCode"),
                        Designation = Resource.GetString("DefaultTaxFeeDesignation"),
                        Type = (byte)eTaxFeeType.Tax,
                        TaxablePercentageOfPrice = 100,
                        ApplyOrder = (byte)0,
                        IncludePreviousTaxesFees = true,
                        IsActive = true,
                        TextWhenRevertToEntities = "",
                        TextWhenDemandedAndDeductibleOnPayment = Resource.GetString("DefaultTaxFeeTextWhenDemandedAndDeductibleOnPayment"),
                        SAFTCode = "IVA",
                        TextWhenCashAccountingScheme = Resource.GetString("DefaultTaxFeeTextWhenCashAccountingScheme"),
                        TaxExemptionReasonIDWhenRevertToEntities = (TaxExemptionReasonM99 == null) ? (int?)null : TaxExemptionReasonM99.ID
                    };
                    CompanyDatabase.TaxFees.InsertOnSubmit(TaxFeeIVA);
                    // Submitting the fee first gives it an ID before the four rates reference it.
                    CompanyDatabase.SubmitChanges();
                    CompanyDatabase.TaxFeeRates.InsertOnSubmit(new TaxFeeRate()
                    {
                        TaxFeeID = TaxFeeIVA.ID,
                        Percentage = Resource.GetFloat("DefaultTaxFeeRatePercentageExempt"),
                        SAFTDesignationID = (byte)eTaxFeeRateSAFTDesignation.Exempt
                    });
                    CompanyDatabase.TaxFeeRates.InsertOnSubmit(new TaxFeeRate()
                    {
                        TaxFeeID = TaxFeeIVA.ID,
                        Percentage = Resource.GetFloat("DefaultTaxFeeRatePercentageReduced"),
                        SAFTDesignationID = (byte)eTaxFeeRateSAFTDesignation.Reduced
                    });
                    CompanyDatabase.TaxFeeRates.InsertOnSubmit(new TaxFeeRate()
                    {
                        TaxFeeID = TaxFeeIVA.ID,
                        Percentage = Resource.GetFloat("DefaultTaxFeeRatePercentageMiddle"),
                        SAFTDesignationID = (byte)eTaxFeeRateSAFTDesignation.Middle
                    });
                    // The normal rate is kept in a variable so its ID, set by the following
                    // submit, can be used for the eco fees.
                    TaxFeeRate TaxFeeRateNormal = new TaxFeeRate()
                    {
                        TaxFeeID = TaxFeeIVA.ID,
                        Percentage = Resource.GetFloat("DefaultTaxFeeRatePercentageNormal"),
                        SAFTDesignationID = (byte)eTaxFeeRateSAFTDesignation.Normal
                    };
                    CompanyDatabase.TaxFeeRates.InsertOnSubmit(TaxFeeRateNormal);
                    CompanyDatabase.SubmitChanges();
                    // Both eco fees are created as inactive Fee types with apply orders 1 and 2,
                    // after IVA's 0. Each one is linked to the normal IVA rate through a
                    // TaxesOnFee row.
                    TaxFee TaxFeeEcoREEE = new TaxFee()
                    {
                        Code = Resource.GetString("DefaultTaxFeeEcoREEECode"),
                        Designation = Resource.GetString("DefaultTaxFeeEcoREEEDesignation"),
                        Type = (byte)eTaxFeeType.Fee,
                        TaxablePercentageOfPrice = 100,
                        ApplyOrder = (byte)1,
                        IncludePreviousTaxesFees = true,
                        IsActive = false,
                        TextWhenRevertToEntities = Resource.GetString("DefaultTaxFeeEcoREEETextWhenRevertToEntities"),
                        TextWhenDemandedAndDeductibleOnPayment = Resource.GetString("DefaultTaxFeeEcoREEETextWhenDemandedAndDeductibleOnPayment"),
                        TextWhenCashAccountingScheme = ""
                    };
                    CompanyDatabase.TaxFees.InsertOnSubmit(TaxFeeEcoREEE);
                    // The fee must be submitted before the link row, so that TaxFeeEcoREEE.ID is
                    // set when it is assigned.
                    CompanyDatabase.SubmitChanges();
                    CompanyDatabase.TaxesOnFees.InsertOnSubmit(new TaxesOnFee()
                    {
                        TaxFeeID = TaxFeeEcoREEE.ID,
                        TaxFeeRateID = TaxFeeRateNormal.ID,
                    });
                    CompanyDatabase.SubmitChanges();
                    TaxFee TaxFeeEcoValor = new TaxFee()
                    {
                        Code = Resource.GetString("DefaultTaxFeeEcoValorCode"),
                        Designation = Resource.GetString("DefaultTaxFeeEcoValorDesignation"),
                        Type = (byte)eTaxFeeType.Fee,
                        TaxablePercentageOfPrice = 100,
                        ApplyOrder = (byte)2,
                        IncludePreviousTaxesFees = true,
                        IsActive = false,
                        TextWhenRevertToEntities = Resource.GetString("DefaultTaxFeeEcoValorTextWhenRevertToEntities"),
                        TextWhenDemandedAndDeductibleOnPayment = Resource.GetString("DefaultTaxFeeEcoValorTextWhenDemandedAndDeductibleOnPayment"),
                        TextWhenCashAccountingScheme = ""
                    };
                    CompanyDatabase.TaxFees.InsertOnSubmit(TaxFeeEcoValor);
                    // As with the first eco fee, the submit sets the ID used by the link row that
                    // follows.
                    CompanyDatabase.SubmitChanges();
                    CompanyDatabase.TaxesOnFees.InsertOnSubmit(new TaxesOnFee()
                    {
                        TaxFeeID = TaxFeeEcoValor.ID,
                        TaxFeeRateID = TaxFeeRateNormal.ID,
                    });
                    CompanyDatabase.SubmitChanges();
                }
                // The corrections below run on every call, whether or not fees were just seeded.
                // This one replaces the old default reversion text with the current one.
                IQueryable<TaxFee> TaxFees1 = CompanyDatabase.TaxFees.Where(tf => tf.TextWhenRevertToEntities == Resource.GetString("DefaultTaxFeeTextWhenRevertToEntitiesOLD"));
                if (TaxFees1.Any())
                {
                    foreach (var TaxFee in TaxFees1)
                    {
                        TaxFee.TextWhenRevertToEntities = Resource.GetString("DefaultTaxFeeTextWhenRevertToEntities");
                    }
                    CompanyDatabase.SubmitChanges();
                }
                // Replaces the old default text for demanded-and-deductible-on-payment with the
                // current default.
                IQueryable<TaxFee> TaxFees2 = CompanyDatabase.TaxFees.Where(tf => tf.TextWhenDemandedAndDeductibleOnPayment == Resource.GetString("DefaultTaxFeeTextWhenDemandedAndDeductibleOnPaymentOLD"));
                if (TaxFees2.Any())
                {
                    foreach (var TaxFee in TaxFees2)
                    {
                        TaxFee.TextWhenDemandedAndDeductibleOnPayment = Resource.GetString("DefaultTaxFeeTextWhenDemandedAndDeductibleOnPayment");
                    }
                    CompanyDatabase.SubmitChanges();
                }
                // Fills in the cash-accounting text only for IVA fees whose text is empty. Fees
                // with any other SAF-T code are not touched.
                IQueryable<TaxFee> TaxFees3 = CompanyDatabase.TaxFees.Where(tf => tf.SAFTCode == "IVA" && tf.TextWhenCashAccountingScheme.Length == 0);
                if (TaxFees3.Any())
                {
                    foreach (var TaxFee in TaxFees3)
                    {
                        TaxFee.TextWhenCashAccountingScheme = Resource.GetString("DefaultTaxFeeTextWhenCashAccountingScheme");
                    }
                    CompanyDatabase.SubmitChanges();
                }
                // This and the next query handle fees whose two texts are swapped. A reversion
                // field that holds the demanded-and-deductible text gets the reversion text back.
                IQueryable<TaxFee> TaxFees4 = CompanyDatabase.TaxFees.Where(tf => tf.TextWhenRevertToEntities == Resource.GetString("DefaultTaxFeeTextWhenDemandedAndDeductibleOnPayment"));
                if (TaxFees4.Any())
                {
                    foreach (var TaxFee in TaxFees4)
                    {
                        TaxFee.TextWhenRevertToEntities = Resource.GetString("DefaultTaxFeeTextWhenRevertToEntities");
                    }
                    CompanyDatabase.SubmitChanges();
                }
                // The reverse case: a demanded-and-deductible field that holds the reversion text
                // gets its own default text.
                IQueryable<TaxFee> TaxFees5 = CompanyDatabase.TaxFees.Where(tf => tf.TextWhenDemandedAndDeductibleOnPayment == Resource.GetString("DefaultTaxFeeTextWhenRevertToEntities"));
                if (TaxFees5.Any())
                {
                    foreach (var TaxFee in TaxFees5)
                    {
                        TaxFee.TextWhenDemandedAndDeductibleOnPayment = Resource.GetString("DefaultTaxFeeTextWhenDemandedAndDeductibleOnPayment");
                    }
                    CompanyDatabase.SubmitChanges();
                }
                // Fees without a SAF-T code get one derived from their designation.
                IQueryable<TaxFee> TaxFees6 = CompanyDatabase.TaxFees.Where(tf => tf.SAFTCode == null);
                if (TaxFees6.Any())
                {
                    foreach (var TaxFee in TaxFees6)
                    {
                        // Only an exact designation of "IVA" or "IS" is carried over as the code.
                        // Every other designation, including a null one, becomes "NS".
                        if (TaxFee.Designation == "IVA") { TaxFee.SAFTCode = "IVA"; }
                        else if (TaxFee.Designation == "IS") { TaxFee.SAFTCode = "IS"; }
                        else { TaxFee.SAFTCode = "NS"; }
                    }
                    CompanyDatabase.SubmitChanges();
                }
            }
        }
    }
}
