/*
 * Supplies the EDI codes used when exporting documents: tax type codes, tax rate categories,
 * unit-of-measure codes and document type codes. Small holder classes pair a code with a
 * designation, while static methods either return fixed lists or translate a SAF-T or internal
 * value into its EDI counterpart. Translations that find no match return an empty string or
 * NotDefined instead of throwing. Unit lookup compares against resource strings, so its result
 * depends on the resource set passed in.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
namespace Web.EDI
{
	public class Codes
	{
		public class Tax
		{
			public string Code;
			public string Designation;
			public Tax(string code, string designation)
			{
				Code = code;
				Designation = designation;
			}

			/// <summary>
			/// A blank Code gives an empty string, so the blank first entry of GetTaxes shows as
			/// nothing; "VAT" shows as "VAT - Value added tax".
			/// </summary>
			public override string ToString()
			{
				if (!string.IsNullOrEmpty(Code))
					return Code + " - " + Designation;
				else
					return "";
			}
		}

		/// <summary>
		/// ResourceDesignation holds a resource key, not display text; GetTaxRates builds it from
		/// the enum name.
		/// </summary>
		public class TaxRate
		{
			public string Code;
			public string ResourceDesignation;
			public eTaxFeeRateEDICodeType CodeType;
			public TaxRate(string code, string resourceDesignation, eTaxFeeRateEDICodeType codeType)
			{
				Code = code;
				ResourceDesignation = resourceDesignation;
				CodeType = codeType;
			}
		}

		public class DocumentTypeEDICode
		{
			/// <summary>
			/// These constants are what GetDocumentCommunicationTypeFromEDICode matches on; a
			/// switch case needs them to stay const.
			/// </summary>
			public const string Invoice = "FT";
			public const string CreditNote = "NC";
			public const string DebitNote = "ND";
			public const string InvoiceReceipt = "FR";
			public const string SimplifiedInvoice = "FS";
		}

		public class DocumentCommunicationType
		{
			public const string INVOICE = "Invoice";
			public const string CREDIT_NOTE = "Credit_Note";
			public const string DEBIT_NOTE = "Debit_Note";
			public const string INVOICE_RECEIPT = "Invoice_Receipt";
			public const string SIMPLIFIED_INVOICE = "Simplified_Invoice";
		}

		public class Document
		{
			public string Code;
			public string Type;
			public Document(string code, string type)
			{
				Code = code;
				Type = type;
			}
		}

		public static List<Tax> GetTaxes()
		{
			// The first entry is blank, so index 0 is an empty choice whose ToString is "". A new
			// list is built on every call, so callers can change it without affecting other
			// callers.
			return new List<Tax>() {
				new Tax("", ""),
				new Tax("AAA", "Petroleum tax"),
				new Tax("AAB", "Provisional countervailing duty cash"),
				new Tax("AAC", "Provisional countervailing duty bond"),
				new Tax("AAD", "Tobacco tax"),
				new Tax("AAE", "Energy fee"),
				new Tax("AAF", "Coffee tax"),
				new Tax("ADD", "Anti-dumping duty"),
				new Tax("BOL", "Stamp duty (Imposta di Bollo)"),
				new Tax("CAP", "Agricultural levy"),
				new Tax("CAR", "Car tax"),
				new Tax("COC", "Paper consortium tax (Italy)"),
				new Tax("CST", "Commodity specific tax"),
				new Tax("CUD", "Customs duty"),
				new Tax("CVD", "Countervailing duty"),
				new Tax("ENV", "Environmental tax"),
				new Tax("EXC", "Excise duty"),
				new Tax("EXP", "Agricultural export rebate"),
				new Tax("FET", "Federal excise tax"),
				new Tax("FRE", "Free"),
				new Tax("GCN", "General construction tax"),
				new Tax("GST", "Goods and services tax"),
				new Tax("ILL", "Illuminants tax"),
				new Tax("IMP", "Import tax"),
				new Tax("IND", "Individual tax"),
				new Tax("LAC", "Business license fee"),
				new Tax("LCN", "Local construction tax"),
				new Tax("LDP", "Light dues payable"),
				new Tax("LOC", "Local sales tax"),
				new Tax("LST", "Lust tax"),
				new Tax("MCA", "Monetary compensatory amount"),
				new Tax("MCD", "Miscellaneous cash deposit"),
				new Tax("OTH", "Other taxes"),
				new Tax("PDB", "Provisional duty bond"),
				new Tax("PDC", "Provisional duty cash"),
				new Tax("PRF", "Preference duty"),
				new Tax("SCN", "Special construction tax"),
				new Tax("SSS", "Shifted social securities"),
				new Tax("STT", "State/provincial sales tax"),
				new Tax("SUP", "Suspended duty"),
				new Tax("SUR", "Surtax"),
				new Tax("SWT", "Shifted wage tax"),
				new Tax("TAC", "Alcohol mark tax"),
				new Tax("TOT", "Total"),
				new Tax("TOX", "Turnover tax"),
				new Tax("TTA", "Tonnage taxes"),
				new Tax("VAD", "Valuation deposit"),
				new Tax("VAT", "Value added tax")
			};
		}
		/// <summary>
		/// "VAT" is also the only non-empty value GetTaxCodeFromSAFTCode returns.
		/// </summary>
		public static string GetDefaultTaxCode()
		{
			return "VAT";
		}

		public static string GetTaxCodeFromSAFTCode(string SAFTCode)
		{
			// Only "IVA" maps, in any letter case: "iva" gives "VAT", while "IS" gives "".
			if (SAFTCode.HasContent() && SAFTCode.ToUpper() == "IVA")
				return "VAT";
			else
				return "";
		}

		public static List<TaxRate> GetTaxRates()
		{
			List<TaxRate> list = new List<TaxRate>();
			// Enum.GetValues orders values by their underlying number, and one TaxRate is made per
			// value; for NOR the key becomes "EDICodeTypeNOR".
			foreach (eTaxFeeRateEDICodeType taxType in Enum.GetValues(typeof(eTaxFeeRateEDICodeType)))
			{
				list.Add(new TaxRate(taxType.ToString(), string.Format("EDICodeType{0}", taxType), taxType));
			}
			return list;
		}

		public static List<eTaxFeeRateEDICodeType> GetNotObsoleteTaxFeeRate()
		{
			// These four are the codes that GetTaxRateCodeFromSAFTDesignation gives for Exempt,
			// Reduced, Middle and Normal; OUT, NA and S are not in this list.
			return new List<eTaxFeeRateEDICodeType>() {eTaxFeeRateEDICodeType.ISE, eTaxFeeRateEDICodeType.RED, eTaxFeeRateEDICodeType.INT, eTaxFeeRateEDICodeType.NOR};
		}

		public static eTaxFeeRateEDICodeType GetDefaultTaxRateCode()
		{
			return eTaxFeeRateEDICodeType.S;
		}

		public static eTaxFeeRateEDICodeType GetTaxRateCodeFromSAFTDesignation(eTaxFeeRateSAFTDesignation SAFTDesignation)
		{
			// Any designation not listed, including values cast from other integers, falls to
			// NotDefined.
			switch (SAFTDesignation)
			{
				case eTaxFeeRateSAFTDesignation.Exempt:
					return eTaxFeeRateEDICodeType.ISE;
				case eTaxFeeRateSAFTDesignation.Reduced:
					return eTaxFeeRateEDICodeType.RED;
				case eTaxFeeRateSAFTDesignation.Middle:
					return eTaxFeeRateEDICodeType.INT;
				case eTaxFeeRateSAFTDesignation.Normal:
					return eTaxFeeRateEDICodeType.NOR;
				case eTaxFeeRateSAFTDesignation.Other:
					return eTaxFeeRateEDICodeType.OUT;
				case eTaxFeeRateSAFTDesignation.NotAffected:
					return eTaxFeeRateEDICodeType.NA;
				default:
					return eTaxFeeRateEDICodeType.NotDefined;
			}
		}

		public static string GetUnitCode(ResourceTools.cResource Resource, string unitCode, string baseUnitCode, eUnitType unitType)
		{
			string Result = "";
			// A unit with a base unit always yields "". Otherwise a code comes only when unitCode
			// equals one of six resource-defined defaults and unitType matches that default.
			if (string.IsNullOrEmpty(baseUnitCode))
			{
				// The else-if chain stops at the first resource string equal to unitCode. If that
				// test matches but the type does not, later branches are skipped: unitCode equal
				// to DefaultUnit2UnitCode with Volume gives "LTR", but with Weight gives "".
				if (unitCode == Resource.GetString("DefaultUnit1UnitCode"))
				{
					if (unitType == eUnitType.Amount)
						Result = "C62";
				}
				else if (unitCode == Resource.GetString("DefaultUnit2UnitCode"))
				{
					if (unitType == eUnitType.Volume)
						Result = "LTR";
				}
				else if (unitCode == Resource.GetString("DefaultUnit3UnitCode"))
				{
					if (unitType == eUnitType.Weight)
						Result = "KGM";
				}
				else if (unitCode == Resource.GetString("DefaultUnit4UnitCode"))
				{
					if (unitType == eUnitType.Time)
						Result = "SEC";
				}
				else if (unitCode == Resource.GetString("DefaultUnit5UnitCode"))
				{
					if (unitType == eUnitType.Length)
						Result = "MTR";
				}
				else if (unitCode == Resource.GetString("DefaultUnit6UnitCode"))
				{
					if (unitType == eUnitType.Space)
						Result = "MTK";
				}
			}
			return Result;
		}

		public static string GetDocumentCommunicationTypeFromEDICode(string EDICode)
		{
			// Matching is exact and case-sensitive: "NC" gives "Credit_Note", while "nc" gives "".
			switch (EDICode)
			{
				case DocumentTypeEDICode.Invoice:
					return DocumentCommunicationType.INVOICE;
				case DocumentTypeEDICode.SimplifiedInvoice:
					return DocumentCommunicationType.SIMPLIFIED_INVOICE;
				case DocumentTypeEDICode.InvoiceReceipt:
					return DocumentCommunicationType.INVOICE_RECEIPT;
				case DocumentTypeEDICode.DebitNote:
					return DocumentCommunicationType.DEBIT_NOTE;
				case DocumentTypeEDICode.CreditNote:
					return DocumentCommunicationType.CREDIT_NOTE;
				default:
					return "";
			}
		}

		public static string GetDocumentTypeEDICodeFromSAFTCode(string SAFTCode)
		{
			// The SAF-T and EDI strings are identical here, so the switch passes through the five
			// known codes and turns any other code into "".
			switch (SAFTCode)
			{
				case "FT":
					return DocumentTypeEDICode.Invoice;
				case "NC":
					return DocumentTypeEDICode.CreditNote;
				case "ND":
					return DocumentTypeEDICode.DebitNote;
				// Every listed code maps to the same text.
				case "FR":
					return DocumentTypeEDICode.InvoiceReceipt;
				case "FS":
					return DocumentTypeEDICode.SimplifiedInvoice;
				default:
					return "";
			}
		}
	}
}
