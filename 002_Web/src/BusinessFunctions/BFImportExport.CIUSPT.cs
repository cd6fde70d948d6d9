/*
 * Builds a UBL 2.1 invoice or credit note that follows the CIUS-PT customization from one stored
 * document, then returns it as an XmlDocument. The main method first loads lookup tables into
 * dictionaries and reads the document type, entity and currency. It then prepares the line query
 * and the grouped tax summaries, and adds any POS tip as a 0% exempt subtotal. After that it
 * appends the header, notes, references, parties, delivery, payment terms, tax totals, monetary
 * totals and lines to one StringBuilder, in the element order of the output document.
 * AddCreditNoteReferences supplies the BillingReference blocks that only credit notes carry.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Security;
using System.Text;
using System.Xml;
using ValleBex;
using DorneTia;
using static Web.CertificationTools;
using static Web.ResourceTools;
using Web.EDI;

namespace Web.BusinessFunctions
{
	public partial class BFImportExport
	{
		/// <summary>
		/// The whole document is built as text and parsed only at the end. serializedFileContent is
		/// written into the representation attachment exactly as given, while the QR content is
		/// converted to base64 here. The method returns AllOk when it completes. A Single with no
		/// match, a dictionary lookup with an unknown ID, or a failed parse throws instead, and
		/// errorMessage stays empty.
		/// </summary>
		public eExportDocumentToXMLDocumentResult ExportDocumentToXML_CIUS_PT(cResource Resource, Company company, DocumentHeader documentHeader, string serializedFileContent, out XmlDocument xmlDoc, out string errorMessage)
		{
			StringBuilder lStrXMLBuilder = new StringBuilder();

			errorMessage = "";

			// lBFTax supplies the fixed-amount tax lines, and lBFDocument supplies the Code128
			// string and QR content for the Portuguese certification block.
			BFTax lBFTax = new BFTax(CompanyDatabase, generalConfiguration);
			BFDocument lBFDocument = new BFDocument(CompanyDatabase, generalConfiguration);

			// Each lookup table is loaded whole and keyed by ID, so lines and subtotals resolve
			// codes without further queries. Add throws if two rows share an ID, and the indexers
			// used later throw KeyNotFoundException for an ID that isn't loaded.
			Dictionary<int, TaxFee> lDictionaryTaxFee = new Dictionary<int, TaxFee>();

			foreach (TaxFee lTaxFee in CompanyDatabase.TaxFees)
			{
				lDictionaryTaxFee.Add(lTaxFee.ID, lTaxFee);
			}

			Dictionary<int, Unit> lDictionaryUnit = new Dictionary<int, Unit>();

			foreach (Unit lUnit in CompanyDatabase.Units)
			{
				lDictionaryUnit.Add(lUnit.ID, lUnit);
			}

			Dictionary<int, Country> lDictionaryCountry = new Dictionary<int, Country>();

			foreach (Country lCountry in CompanyDatabase.Countries)
			{
				lDictionaryCountry.Add(lCountry.ID, lCountry);
			}

			Dictionary<int, TaxExemptionReason> lDictionaryTaxExemptionReason = new Dictionary<int, TaxExemptionReason>();

			foreach (TaxExemptionReason lTaxExemptionReason in CompanyDatabase.TaxExemptionReasons)
			{
				lDictionaryTaxExemptionReason.Add(lTaxExemptionReason.ID, lTaxExemptionReason);
			}

			// The company's country code decides both the certification country and whether
			// certification notes apply. With no country, the ?. passes null to both helpers.
			Country lCompanyCountry = bfCountry.GetCountryFromID(company.CountryID);

			CertificationTools.eCertificationCountry lCertificationCountry = CertificationTools.GetCertificationCountry(lCompanyCountry?.Code);

			bool lBLUsesCertification = CertificationTools.CountryUsesCertification(lCompanyCountry?.Code);

			// Single throws if the document's type doesn't exist, so a header always needs a valid
			// DocumentTypeID.
			DocumentType lDocumentType = CompanyDatabase.DocumentTypes.Single(dt => dt.ID == documentHeader.DocumentTypeID);

			BFTaxAuthority lBFTaxAuthority = new BFTaxAuthority(CompanyDatabase, company, lCertificationCountry, generalConfiguration);

			// lEntity stays null for documents without an entity and is used only for the email
			// endpoint. The customer block reads the copies of entity data stored on the header.
			Entity lEntity = null;
			if (documentHeader.EntityID != null)
			{
				lEntity = CompanyDatabase.Entities.Single(e => e.ID == documentHeader.EntityID);
			}

			Currency lDocumentCurrency = CompanyDatabase.Currencies.Single(c => c.ID == documentHeader.DocumentCurrencyID);

			// This query is deferred and runs when the line loop enumerates it. The inner match on
			// Units drops any detail whose UnitID has no unit. Descriptive lines and menu
			// components are excluded, and SortOrder fixes the order in which line IDs are
			// assigned.
			var lNormalLinesQuery = from dd in CompanyDatabase.DocumentDetails
									from u in CompanyDatabase.Units
									where dd.UnitID == u.ID && ! dd.IsDescriptive && dd.InternalType != (byte)eDocumentDetailInternalType.MenuComponent && dd.DocumentHeaderID == documentHeader.ID
									orderby dd.SortOrder
									select new
									{
										ID = dd.ID,
										Designation = dd.Designation,
										UnitCode = u.UnitCode,
										UnitEDICode = u.EDICode,
										UnitaryPriceWithoutTaxesAfterDiscounts = dd.UnitaryPriceWithoutTaxesAfterDiscounts,
										Quantity = dd.Quantity,
										TotalWithoutTaxes = dd.TotalWithoutTaxes,
										TaxExemptionReasonID = dd.TaxExemptionReasonID
									};

			// Produces one summary per distinct tax fee, EDI rate category, percentage and
			// exemption reason, counting only applied percentage taxes. A null EDICodeType becomes
			// the default rate code before grouping, so it merges with rows already using that
			// default. Example: rows with taxable amounts 100 and 50 and taxes 23 and 11.5 under
			// the same key become one entry with TotalAffected 150 and Total 34.5.
			List<cDocumentTax> lDocumentTaxes = (from dttf in CompanyDatabase.DocumentHeaderTotalTaxesFees
							  where dttf.DocumentHeaderID == documentHeader.ID && dttf.TaxBehavior == (byte)eTaxBehavior.Applied && dttf.Type == (byte)eTaxFeeType.Percentage
							  group dttf by new
							  {
								  dttf.TaxFeeID,
								  EDICodeType = (eTaxFeeRateEDICodeType?)dttf.EDICodeType ?? Codes.GetDefaultTaxRateCode(),
								  dttf.Percentage,
								  dttf.TaxExemptionReasonID
							  } into g
							  select new cDocumentTax
							  {
								  TaxFeeID = g.Key.TaxFeeID,
								  EDICodeType = g.Key.EDICodeType,
								  Percentage = g.Key.Percentage,
								  TaxExemptionReasonID = g.Key.TaxExemptionReasonID,
								  TotalAffected = g.Sum(c => c.TotalAffected),
								  Total = g.Sum(c => c.Total)
							  }).ToList();

			// Active custom contents attached to the document, ordered by their SortOrder, with a
			// null EDIType mapped to enum value 0. Each FirstOrDefault below runs this query again
			// and takes the first match in that order.
			var lCustomContentsQuery = from dhcc in CompanyDatabase.DocumentHeaderCustomContents
				join cc in CompanyDatabase.CustomContents on
					dhcc.CustomContentID equals cc.ID
				where cc.IsActive && dhcc.DocumentHeaderID == documentHeader.ID
				orderby cc.SortOrder
				select new
				{
					Code = cc.Code,
					Designation = cc.Designation,
					ValueText = dhcc.ValueText,
					ValueDecimal = dhcc.ValueDecimal,
					ValueDate = dhcc.ValueDate,
					ValueBit = dhcc.ValueBit,
					EDIType = (eCustomContentEDIType)(cc.EDIType ?? 0)
				};

			// Filled through ref with details that carry fixed-amount taxes. These are emitted as
			// extra lines after the normal ones, and their TotalWithoutTaxes is moved from the tax
			// amount into the net amounts.
			List<DocumentDetail> lFixedAmountTaxDocumentDetails = new List<DocumentDetail>();

			lBFTax.GetSAFTPTFixedAmountTaxRatesFromDocument(documentHeader, ref lFixedAmountTaxDocumentDetails);

			decimal lFixedAmountTotal = lFixedAmountTaxDocumentDetails.Sum(t => t.TotalWithoutTaxes);

			// The tip amount added to the net totals; it stays 0 when there is no tip.
			decimal lDocumentHeaderPOSTipValueOverIVA = 0;

			// This flag picks the root element and the type-code element. It also decides whether
			// DueDate is written, whether PaymentTerms is required, whether BillingReferences are
			// added, and which representation description is used.
			bool lIsCreditNote = Codes.GetDocumentCommunicationTypeFromEDICode(lDocumentType.EDICode) == "Credit_Note";

			cDocumentTax lTipTax = null;

			Article lPOSTipArticle = null;

			// The lifted comparison is false when POSTipValue is null. A positive tip becomes a
			// subtotal only if an active tax fee with SAFTCode "IVA" exists. That subtotal has
			// category ISE, 0%, the tip as taxable amount and a tax of 0.
			if (documentHeader.POSTipValue > 0)
			{
				lDocumentHeaderPOSTipValueOverIVA += documentHeader.POSTipValue.Value;

				TaxFee lTipTaxFee = CompanyDatabase.TaxFees.FirstOrDefault(tf => tf.IsActive && tf.SAFTCode == "IVA");

				if (lTipTaxFee is not null)
				{
					// If no exemption reason carries the SAFT code read from this resource key,
					// the tip subtotal gets a null reason.
					TaxExemptionReason lTipTaxExemptionReason = CompanyDatabase.TaxExemptionReasons.FirstOrDefault(ter => ter.SAFTCode == Resource.GetString("DefaultTaxExemptionReasonSAFTCode27"));

					lTipTax = new cDocumentTax
					          {
						          TaxFeeID = lTipTaxFee.ID,
						          EDICodeType = eTaxFeeRateEDICodeType.ISE,
						          Percentage = 0,
						          TaxExemptionReasonID = lTipTaxExemptionReason?.ID,
						          TotalAffected = documentHeader.POSTipValue.Value,
						          Total = 0
					          };

					// When a tip article is configured and has its own exemption reason, that
					// reason replaces the default. This happens before the merge lookup, so the
					// match uses the final reason. Single throws if the configured article ID
					// doesn't exist.
					if (generalConfiguration.POSTipExportArticleID is not null)
					{
						lPOSTipArticle = CompanyDatabase.Articles.Single(a => a.ID == generalConfiguration.POSTipExportArticleID);

						if (lPOSTipArticle.TaxExemptionReasonID is not null)
						{
							lTipTax.TaxExemptionReasonID = lPOSTipArticle.TaxExemptionReasonID;
						}
					}

					// Grouping leaves at most one summary per key, so SingleOrDefault finds zero
					// or one entry, and merging keeps the keys unique. Example: an existing ISE 0%
					// entry with TotalAffected 40 and a tip of 5 ends at 45, and its Total is
					// unchanged.
					cDocumentTax lExistingTipDocumentTax = lDocumentTaxes.SingleOrDefault(dt =>  dt.TaxFeeID == lTipTax.TaxFeeID && dt.EDICodeType == lTipTax.EDICodeType && dt.Percentage == lTipTax.Percentage && dt.TaxExemptionReasonID == lTipTax.TaxExemptionReasonID);

					if (lExistingTipDocumentTax !=null)
					{
						lExistingTipDocumentTax.TotalAffected += lTipTax.TotalAffected;
						lExistingTipDocumentTax.Total += lTipTax.Total;
					}
					else
					{
						lDocumentTaxes.Add(lTipTax);
					}
				}
			}

			// The invoice root uses the ubl prefix, while the credit note root declares a default
			// namespace. Both declare cbc and cac, so every child element below resolves under
			// either root.
			lStrXMLBuilder.AppendLine("<?xml version=\"1.0\" encoding=\"utf-8\"?>");

			if (!lIsCreditNote)
			{
				lStrXMLBuilder.AppendLine("<ubl:Invoice xmlns:cac=\"urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2\" xmlns:cbc=\"urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2\" xmlns:ubl=\"urn:oasis:names:specification:ubl:schema:xsd:Invoice-2\">");
			}
			else
			{
				lStrXMLBuilder.AppendLine("<CreditNote xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:noNamespaceSchemaLocation=\".. /oasis/maindoc/UBL-CreditNote-2.1.xsd\" xmlns =\"urn:oasis:names:specification:ubl:schema:xsd:CreditNote-2\" xmlns:cbc=\"urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2\" xmlns:cac=\"urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2\" > ");
			}

			lStrXMLBuilder.AppendLine(" <cbc:CustomizationID>urn:cen.eu:en16931:2017#compliant#urn:feap.gov.pt:CIUS-PT:2.0.0</cbc:CustomizationID>");
			lStrXMLBuilder.AppendLine(" <cbc:ID>" + documentHeader.DocumentNumber + "</cbc:ID>");
			// Dates pass through the GetDate helper, so all dates in the output share one format.
			lStrXMLBuilder.AppendLine(" <cbc:IssueDate>" + Saphety.GetDate(documentHeader.DocumentDate) + "</cbc:IssueDate>");

			if (!lIsCreditNote)
			{
				// A missing DueDate falls back to the document date. Credit notes get no DueDate
				// at all.
				lStrXMLBuilder.AppendLine(" <cbc:DueDate>" + Saphety.GetDate(documentHeader.DueDate ?? documentHeader.DocumentDate) + "</cbc:DueDate>");
			}

			if (! lIsCreditNote)
			{
				lStrXMLBuilder.AppendLine(" <cbc:InvoiceTypeCode>" + lDocumentType.EDICode + "</cbc:InvoiceTypeCode>");
			}
			else
			{
				lStrXMLBuilder.AppendLine(" <cbc:CreditNoteTypeCode>" + lDocumentType.EDICode + "</cbc:CreditNoteTypeCode>");
			}

			// The three certification notes need a country that uses certification and a stored
			// hash. The formatted hash appears in the hash note and is also passed into the footer
			// text.
			if (lBLUsesCertification && !string.IsNullOrEmpty(documentHeader.Hash))
			{
				lStrXMLBuilder.AppendLine(" <cbc:Note>#NUMBER@ATCERTIFIEDPROGRAM#"+ CertificationTools.GetApplicationCertification(lCertificationCountry) + "#</cbc:Note>");
				lStrXMLBuilder.AppendLine(" <cbc:Note>#HASHCODE@ATCERTIFIEDPROGRAM#" + CertificationTools.GetFormattedHash(documentHeader.Hash) + "#</cbc:Note>");
				lStrXMLBuilder.AppendLine(" <cbc:Note>#DESCRIPTION@ATCERTIFIEDPROGRAM#" + CertificationTools.GetDocumentFooter(lCertificationCountry, CertificationTools.GetFormattedHash(documentHeader.Hash)) + "#</cbc:Note>");
			}

			// Withholding notes need both a tax type and a non-zero percentage. The description is
			// the enum member name, a space, and the formatted percentage, followed by the
			// withheld amount from the header.
			if (documentHeader.RetemptionAtSourceTaxType != null && documentHeader.RetemptionAtSourcePercentage != 0)
			{
				string lStrRetemptionAtSourceTaxDescription = ((eRetemptionAtSourceTaxType)documentHeader.RetemptionAtSourceTaxType.Value).ToString();
				string lStrRetemptionAtSourceTaxPercentage = Global.GetFormatedPercentage(documentHeader.RetemptionAtSourcePercentage);

				lStrXMLBuilder.AppendLine(" <cbc:Note>#WITHHOLDINGTAXDESCRIPTION@WITHHOLDINGTAX-001#" + lStrRetemptionAtSourceTaxDescription + " " + lStrRetemptionAtSourceTaxPercentage + "#</cbc:Note>");
				lStrXMLBuilder.AppendLine(" <cbc:Note>#WITHHOLDINGTAXAMOUNT@WITHHOLDINGTAX-001#" + Saphety.GetValue(documentHeader.TotalRetemptionAtSourceWithoutTaxes) + "#</cbc:Note>");
				lStrXMLBuilder.AppendLine(" <cbc:Note>#WITHHOLDINGTAXTYPE@WITHHOLDINGTAX-001#IRF#</cbc:Note>");
			}

			// A custom content marked FittingNumber becomes a note when its text is non-empty.
			// SecurityElement.Escape turns <, >, &, quotes and apostrophes into entities so the
			// text can't break the markup.
			var lAdditionalPropertyCabimentoQuery = lCustomContentsQuery.FirstOrDefault(cc => cc.EDIType == eCustomContentEDIType.FittingNumber);

			if (lAdditionalPropertyCabimentoQuery != null && lAdditionalPropertyCabimentoQuery.ValueText.HasContent())
			{
				lStrXMLBuilder.AppendLine(" <cbc:Note>#ADDITIONALPROPERTY#CABIMENTO#" + SecurityElement.Escape(lAdditionalPropertyCabimentoQuery.ValueText) + "#</cbc:Note>");
			}

			lStrXMLBuilder.AppendLine(" <cbc:DocumentCurrencyCode>" + lDocumentCurrency.CurrencyCode + "</cbc:DocumentCurrencyCode>");

			// The accounting cost is taken from the first active custom content of that EDI type
			// with text.
			var lAccountingCostQuery = lCustomContentsQuery.FirstOrDefault(cc => cc.EDIType == eCustomContentEDIType.AccountingCost);

			if (lAccountingCostQuery != null && lAccountingCostQuery.ValueText.HasContent())
			{
				lStrXMLBuilder.AppendLine(" <cbc:AccountingCost>" + SecurityElement.Escape(lAccountingCostQuery.ValueText) + "</cbc:AccountingCost>");
			}

			// An order reference is written only when a matching custom content has text, and it
			// is escaped like the other free text.
			var lOrderReferenceQuery = lCustomContentsQuery.FirstOrDefault(cc => cc.EDIType == eCustomContentEDIType.OrderReference);

			if (lOrderReferenceQuery != null && lOrderReferenceQuery.ValueText.HasContent())
			{
				lStrXMLBuilder.AppendLine(" <cac:OrderReference>");
				lStrXMLBuilder.AppendLine("     <cbc:ID>" + SecurityElement.Escape(lOrderReferenceQuery.ValueText) + "</cbc:ID>");
				lStrXMLBuilder.AppendLine(" </cac:OrderReference>");
			}

			// For credit notes, the referenced invoices follow the order reference; the helper
			// returns an empty string when there are none.
			if (lIsCreditNote)
			{
				lStrXMLBuilder.Append(AddCreditNoteReferences(documentHeader.ID, documentHeader.ExternalDocumentsRelation));
			}

			// The ATCUD and QR block applies only to Portuguese certification with a hash.
			// GetDocumentInformation returns both values through out parameters. Only the ATCUD is
			// written as the ID; the QR content is rebuilt from the Code128 string and embedded as
			// base64 of its UTF-8 bytes when UsesQRCode allows it.
			if (lCertificationCountry == CertificationTools.eCertificationCountry.Portugal && documentHeader.Hash.HasContent())
			{
				string lStrDocumentAtcud;
				string lStrDocumentQRCode;

				lBFTaxAuthority.GetDocumentInformation(documentHeader.ID, documentHeader.DocumentNumberPartNumber, out lStrDocumentQRCode, out lStrDocumentAtcud);

				lStrXMLBuilder.AppendLine(" <cac:AdditionalDocumentReference>");
				lStrXMLBuilder.AppendLine("     <cbc:ID schemeID=\"ANG\">" + lStrDocumentAtcud + "</cbc:ID>");
				lStrXMLBuilder.AppendLine("     <cbc:DocumentDescription>QR_CODE</cbc:DocumentDescription>");

				if (CertificationTools.UsesQRCode(lCertificationCountry, documentHeader.Hash, ""))
				{
					string lStrCode128 = lBFDocument.GetCode128ForDocument(documentHeader, ApplicationInfo);

					lBFDocument.QRCodeForDocument(lCertificationCountry, Resource, company, documentHeader, lStrCode128, "", out var lStrContent, out _);

					lStrXMLBuilder.AppendLine("     <cac:Attachment>");
					lStrXMLBuilder.AppendLine("         <cbc:EmbeddedDocumentBinaryObject mimeCode=\"text/plain\" filename=\"QRCode.xml\">" + Convert.ToBase64String(Encoding.UTF8.GetBytes(lStrContent)) + "</cbc:EmbeddedDocumentBinaryObject>");
					lStrXMLBuilder.AppendLine("     </cac:Attachment>");
				}

				lStrXMLBuilder.AppendLine(" </cac:AdditionalDocumentReference>");
			}

			// The representation attachment is added only when the caller passed non-empty
			// content. Its ID is the type EDI code, a space, and the document number.
			if (serializedFileContent.HasContent())
			{
				lStrXMLBuilder.AppendLine(" <cac:AdditionalDocumentReference>");
				lStrXMLBuilder.AppendLine("     <cbc:ID>" + lDocumentType.EDICode + " " + documentHeader.DocumentNumber + "</cbc:ID>");

				if (lIsCreditNote)
				{
					lStrXMLBuilder.AppendLine("     <cbc:DocumentDescription>CREDITNOTE_REPRESENTATION</cbc:DocumentDescription>");
				}
				else
				{
					lStrXMLBuilder.AppendLine("     <cbc:DocumentDescription>INVOICE_REPRESENTATION</cbc:DocumentDescription>");
				}

				lStrXMLBuilder.AppendLine("     <cac:Attachment>");
				lStrXMLBuilder.AppendLine("         <cbc:EmbeddedDocumentBinaryObject mimeCode=\"application/pdf\" filename=\"DocRepresentation.txt\">" + serializedFileContent + "</cbc:EmbeddedDocumentBinaryObject>");
				lStrXMLBuilder.AppendLine("     </cac:Attachment>");
				lStrXMLBuilder.AppendLine(" </cac:AdditionalDocumentReference>");
			}

			// The supplier comes from the company record. The country indexer throws if
			// company.CountryID isn't in Countries. The tax ID is the country code followed by the
			// tax payer ID; for example, "PT" and "123456789" give "PT123456789".
			lStrXMLBuilder.AppendLine(" <cac:AccountingSupplierParty>");
			lStrXMLBuilder.AppendLine("     <cac:Party>");
			lStrXMLBuilder.AppendLine("         <cac:PartyName>");
			lStrXMLBuilder.AppendLine("             <cbc:Name>" + Saphety.GetText(company.ComercialDesignation) + "</cbc:Name>");
			lStrXMLBuilder.AppendLine("         </cac:PartyName>");
			lStrXMLBuilder.AppendLine("         <cac:PostalAddress>");
			lStrXMLBuilder.AppendLine("             <cbc:StreetName>" + Saphety.GetText(company.Address) + "</cbc:StreetName>");
			lStrXMLBuilder.AppendLine("             <cbc:CityName>" + Saphety.GetText(company.Location) + "</cbc:CityName>");
			lStrXMLBuilder.AppendLine("             <cbc:PostalZone>" + Saphety.GetText(company.ZipCode) + "</cbc:PostalZone>");
			lStrXMLBuilder.AppendLine("             <cac:Country>");
			lStrXMLBuilder.AppendLine("                 <cbc:IdentificationCode listID=\"ISO3166-1\">" + lDictionaryCountry[company.CountryID].Code + "</cbc:IdentificationCode>");
			lStrXMLBuilder.AppendLine("             </cac:Country>");
			lStrXMLBuilder.AppendLine("         </cac:PostalAddress>");
			lStrXMLBuilder.AppendLine("         <cac:PartyTaxScheme>");
			lStrXMLBuilder.AppendLine("             <cbc:CompanyID>" + lDictionaryCountry[company.CountryID].Code + company.TaxPayerID + "</cbc:CompanyID>");
			lStrXMLBuilder.AppendLine("             <cac:TaxScheme>");
			lStrXMLBuilder.AppendLine("                 <cbc:ID>" + Codes.GetDefaultTaxCode() + "</cbc:ID>");
			lStrXMLBuilder.AppendLine("             </cac:TaxScheme>");
			lStrXMLBuilder.AppendLine("         </cac:PartyTaxScheme>");
			lStrXMLBuilder.AppendLine("         <cac:PartyLegalEntity>");
			lStrXMLBuilder.AppendLine("             <cbc:RegistrationName>" + Saphety.GetText(company.RegisterDesignation) + "</cbc:RegistrationName>");
			lStrXMLBuilder.AppendLine("             <cbc:CompanyID schemeID=\"0001\">" + Saphety.GetText(company.ComercialRegistration) + "</cbc:CompanyID>");
			lStrXMLBuilder.AppendLine("         </cac:PartyLegalEntity>");
			lStrXMLBuilder.AppendLine("     </cac:Party>");
			lStrXMLBuilder.AppendLine(" </cac:AccountingSupplierParty>");
			lStrXMLBuilder.AppendLine(" <cac:AccountingCustomerParty>");
			lStrXMLBuilder.AppendLine("    <cac:Party>");

			// An email endpoint is written only when the document has an entity with a stored
			// email. The stored value is decrypted with GenericDecryptWithKey and then escaped.
			if (lEntity != null && lEntity.Email.HasContent())
			{
				lStrXMLBuilder.AppendLine("      <cbc:EndpointID schemeID=\"EMAIL\">" + SecurityElement.Escape(Encryption.GenericDecryptWithKey(lEntity.Email)) + "</cbc:EndpointID>");
			}

			lStrXMLBuilder.AppendLine("      <cac:PartyIdentification>");
			// Customer identification uses the country and tax payer ID stored on the header, not
			// the Entity row. The same combination is repeated in PartyTaxScheme below.
			lStrXMLBuilder.AppendLine("        <cbc:ID schemeID=\"0001\">" + lDictionaryCountry[documentHeader.EntityCountryID].Code + documentHeader.EntityTaxPayerID + "</cbc:ID>");
			lStrXMLBuilder.AppendLine("      </cac:PartyIdentification>");

			// PartyName is left out when the header has no entity name. RegistrationName is always
			// written and falls back to the "ExportSAFTUnknown" resource text.
			if (!string.IsNullOrEmpty(documentHeader.EntityName))
			{
				lStrXMLBuilder.AppendLine("      <cac:PartyName>");
				lStrXMLBuilder.AppendLine("        <cbc:Name>" + Saphety.GetText(documentHeader.EntityName) + "</cbc:Name>");
				lStrXMLBuilder.AppendLine("      </cac:PartyName>");
			}

			lStrXMLBuilder.AppendLine("      <cac:PostalAddress>");

			if (!string.IsNullOrEmpty(documentHeader.EntityAddress))
			{
				lStrXMLBuilder.AppendLine("        <cbc:StreetName>" + Saphety.GetText(documentHeader.EntityAddress) + "</cbc:StreetName>");
			}

			if (! string.IsNullOrEmpty(documentHeader.EntityZipCode))
			{
				lStrXMLBuilder.AppendLine("        <cbc:PostalZone>" + Saphety.GetText(documentHeader.EntityZipCode) + "</cbc:PostalZone>");
			}

			lStrXMLBuilder.AppendLine("        <cac:Country>");
			lStrXMLBuilder.AppendLine("          <cbc:IdentificationCode listID=\"ISO3166-1\">" + lDictionaryCountry[documentHeader.EntityCountryID].Code + "</cbc:IdentificationCode>");
			lStrXMLBuilder.AppendLine("        </cac:Country>");
			lStrXMLBuilder.AppendLine("     </cac:PostalAddress>");
			lStrXMLBuilder.AppendLine("     <cac:PartyTaxScheme>");
			lStrXMLBuilder.AppendLine("         <cbc:CompanyID>" + lDictionaryCountry[documentHeader.EntityCountryID].Code + documentHeader.EntityTaxPayerID + "</cbc:CompanyID>");
			lStrXMLBuilder.AppendLine("         <cac:TaxScheme>");
			lStrXMLBuilder.AppendLine("             <cbc:ID>" + Codes.GetDefaultTaxCode() + "</cbc:ID>");
			lStrXMLBuilder.AppendLine("         </cac:TaxScheme>");
			lStrXMLBuilder.AppendLine("     </cac:PartyTaxScheme>");
			lStrXMLBuilder.AppendLine("     <cac:PartyLegalEntity>");

			if (!string.IsNullOrEmpty(documentHeader.EntityName))
			{
				lStrXMLBuilder.AppendLine("        <cbc:RegistrationName>" + Saphety.GetText(documentHeader.EntityName) + "</cbc:RegistrationName>");
			}
			else
			{
				lStrXMLBuilder.AppendLine("        <cbc:RegistrationName>" + Resource.GetString("ExportSAFTUnknown") + "</cbc:RegistrationName>");
			}

			lStrXMLBuilder.AppendLine("      </cac:PartyLegalEntity>");
			lStrXMLBuilder.AppendLine("    </cac:Party>");
			lStrXMLBuilder.AppendLine(" </cac:AccountingCustomerParty>");
			// Delivery is always written, but it stays empty unless both the unload country and
			// the unload date are set. DeliveryLocation pairs the unload country code with the
			// customer's tax payer ID.
			lStrXMLBuilder.AppendLine("<cac:Delivery>");

			if (documentHeader.UnloadCountryID != null && documentHeader.UnloadDateTime != null)
			{
				lStrXMLBuilder.AppendLine("    <cbc:ActualDeliveryDate>" + Saphety.GetDate(documentHeader.UnloadDateTime.Value) + "</cbc:ActualDeliveryDate>");
				lStrXMLBuilder.AppendLine("    <cac:DeliveryLocation>");
				lStrXMLBuilder.AppendLine("      <cbc:ID schemeID=\"0001\">" + lDictionaryCountry[documentHeader.UnloadCountryID.Value].Code + documentHeader.EntityTaxPayerID + "</cbc:ID>");

				// The delivery address is written only when address, location and zip code are all
				// filled; a partial address is omitted entirely.
				if (! string.IsNullOrEmpty(documentHeader.UnloadAddress) && ! string.IsNullOrEmpty(documentHeader.UnloadLocation) && ! string.IsNullOrEmpty(documentHeader.UnloadZipCode))
				{
					lStrXMLBuilder.AppendLine("      <cac:Address>");
					lStrXMLBuilder.AppendLine("        <cbc:StreetName>" + Saphety.GetText(documentHeader.UnloadAddress) + "</cbc:StreetName>");
					lStrXMLBuilder.AppendLine("        <cbc:CityName>" + Saphety.GetText(documentHeader.UnloadLocation) + "</cbc:CityName>");
					lStrXMLBuilder.AppendLine("        <cbc:PostalZone>" + Saphety.GetText(documentHeader.UnloadZipCode) + "</cbc:PostalZone>");
					lStrXMLBuilder.AppendLine("        <cac:Country>");
					lStrXMLBuilder.AppendLine("          <cbc:IdentificationCode listID=\"ISO3166-1\">" + lDictionaryCountry[documentHeader.UnloadCountryID.Value].Code + "</cbc:IdentificationCode>");
					lStrXMLBuilder.AppendLine("        </cac:Country>");
					lStrXMLBuilder.AppendLine("      </cac:Address>");
				}

				lStrXMLBuilder.AppendLine("    </cac:DeliveryLocation>");
			}

			lStrXMLBuilder.AppendLine(" </cac:Delivery>");

			// Credit notes always get PaymentTerms, and invoices get it only with a payment
			// condition. A credit note without a condition gets the literal "(not defined)".
			// Single throws if the referenced condition doesn't exist.
			if (lIsCreditNote || documentHeader.PaymentConditionID is not null)
			{
				lStrXMLBuilder.AppendLine(" <cac:PaymentTerms>");

				if (documentHeader.PaymentConditionID is not null)
				{
					PaymentCondition lPaymentCondition = CompanyDatabase.PaymentConditions.Single(pc => pc.ID == documentHeader.PaymentConditionID);

					lStrXMLBuilder.AppendLine("     <cbc:Note>" + SecurityElement.Escape(lPaymentCondition.Designation) + "</cbc:Note>");
				}
				else
				{
					lStrXMLBuilder.AppendLine("     <cbc:Note>(not defined)</cbc:Note>");
				}

				lStrXMLBuilder.AppendLine(" </cac:PaymentTerms>");
			}

			lStrXMLBuilder.AppendLine(" <cac:TaxTotal>");
			// Fixed-amount taxes are reported as lines, so they are subtracted from the header
			// tax. Example: applied taxes of 30, including 2 fixed, give 28.
			lStrXMLBuilder.AppendLine("     <cbc:TaxAmount currencyID=\"" + lDocumentCurrency.CurrencyCode + "\">" + Saphety.GetValue(documentHeader.TotalTaxesApplied - lFixedAmountTotal) + "</cbc:TaxAmount>");

			// Subtotals are ordered by percentage, so a 0% tip subtotal comes first. The category
			// ID is the enum member name written by string.Format.
			foreach (cDocumentTax lDocumentTax in lDocumentTaxes.OrderBy(t => t.Percentage))
			{
				lStrXMLBuilder.AppendLine("     <cac:TaxSubtotal>");
				lStrXMLBuilder.AppendLine("       <cbc:TaxableAmount currencyID=\"" + lDocumentCurrency.CurrencyCode + "\">" + Saphety.GetValue(lDocumentTax.TotalAffected) + "</cbc:TaxableAmount>");
				lStrXMLBuilder.AppendLine("       <cbc:TaxAmount currencyID=\"" + lDocumentCurrency.CurrencyCode + "\">" + Saphety.GetValue(lDocumentTax.Total) + "</cbc:TaxAmount>");
				lStrXMLBuilder.AppendLine("       <cac:TaxCategory>");
				lStrXMLBuilder.AppendLine(string.Format("         <cbc:ID>{0}</cbc:ID>", lDocumentTax.EDICodeType));
				lStrXMLBuilder.AppendLine("         <cbc:Percent>" + Saphety.GetValue(lDocumentTax.Percentage) + "</cbc:Percent>");

				// When a subtotal has an exemption reason, it writes the reason's SAFT code, or
				// the resource default if that code is empty, plus the escaped designation. The
				// indexer throws for an unknown reason ID.
				if (lDocumentTax.TaxExemptionReasonID != null)
				{
					TaxExemptionReason lTaxExemptionReason = lDictionaryTaxExemptionReason[lDocumentTax.TaxExemptionReasonID.Value];
					string lStrTaxExemptionReasonSAFTCode = lTaxExemptionReason.SAFTCode;

					if (!lStrTaxExemptionReasonSAFTCode.HasContent())
					{
						lStrTaxExemptionReasonSAFTCode = Resource.GetString("DefaultTaxExemptionReasonSAFTCode27");
					}

					lStrXMLBuilder.AppendLine("         <cbc:TaxExemptionReasonCode>" + lStrTaxExemptionReasonSAFTCode + "</cbc:TaxExemptionReasonCode>");
					lStrXMLBuilder.AppendLine("         <cbc:TaxExemptionReason>" + SecurityElement.Escape(lTaxExemptionReason.Designation) + "</cbc:TaxExemptionReason>");
				}

				lStrXMLBuilder.AppendLine("         <cac:TaxScheme>");
				// The TaxScheme ID is the tax fee's EDICode. This lookup relies on every
				// summarized TaxFeeID being loaded.
				lStrXMLBuilder.AppendLine("           <cbc:ID>" + lDictionaryTaxFee[lDocumentTax.TaxFeeID].EDICode + "</cbc:ID>");
				lStrXMLBuilder.AppendLine("         </cac:TaxScheme>");
				lStrXMLBuilder.AppendLine("       </cac:TaxCategory>");
				lStrXMLBuilder.AppendLine("     </cac:TaxSubtotal>");
			}

			lStrXMLBuilder.AppendLine(" </cac:TaxTotal>");
			lStrXMLBuilder.AppendLine(" <cac:LegalMonetaryTotal>");
			// Net amounts add fixed-amount lines and the tip to the header net total; for example,
			// 100 + 2 + 5 gives 107. Both the tax-inclusive and payable amounts use the header
			// Total unchanged.
			lStrXMLBuilder.AppendLine("    <cbc:LineExtensionAmount currencyID=\"" + lDocumentCurrency.CurrencyCode + "\">" + Saphety.GetValue(documentHeader.TotalWithoutTaxesAfterDiscounts + lFixedAmountTotal + lDocumentHeaderPOSTipValueOverIVA) + "</cbc:LineExtensionAmount>");
			lStrXMLBuilder.AppendLine("    <cbc:TaxExclusiveAmount currencyID=\"" + lDocumentCurrency.CurrencyCode + "\">" + Saphety.GetValue(documentHeader.TotalWithoutTaxesAfterDiscounts + lFixedAmountTotal + lDocumentHeaderPOSTipValueOverIVA) + "</cbc:TaxExclusiveAmount>");
			lStrXMLBuilder.AppendLine("    <cbc:TaxInclusiveAmount currencyID=\"" + lDocumentCurrency.CurrencyCode + "\">" + Saphety.GetValue(documentHeader.Total) + "</cbc:TaxInclusiveAmount>");
			lStrXMLBuilder.AppendLine("    <cbc:PayableAmount currencyID=\"" + lDocumentCurrency.CurrencyCode + "\">" + Saphety.GetValue(documentHeader.Total) + "</cbc:PayableAmount>");
			lStrXMLBuilder.AppendLine(" </cac:LegalMonetaryTotal>");

			// Line IDs start at 1 and run across normal, fixed-amount and tip lines. Example:
			// three normal lines, one fixed line and a tip get IDs 1–3, 4 and 5.
			int lID = 1;

			foreach (var lINormalLine in lNormalLinesQuery)
			{
				// GetTaxInfoCIUSPT returns the tax code, rate category and percentage for each
				// detail ID. Enumerating the loop is what executes the line query.
				GetTaxInfoCIUSPT(lINormalLine.ID, out string lStrTaxFeeCode, out eTaxFeeRateEDICodeType lTaxFeeRateEDICodeType, out float lFloatTaxFeeRatePercentage);

				lStrXMLBuilder.Append(AddLineCIUSPT(Resource, lID++, lIsCreditNote, lINormalLine.UnitCode, lINormalLine.UnitEDICode, lINormalLine.Quantity, lDocumentCurrency, lINormalLine.TotalWithoutTaxes, lINormalLine.Designation, lStrTaxFeeCode, lFloatTaxFeeRatePercentage, lTaxFeeRateEDICodeType, lINormalLine.UnitaryPriceWithoutTaxesAfterDiscounts, lDictionaryUnit, lINormalLine.TaxExemptionReasonID, lDictionaryTaxExemptionReason));
			}

			// Each fixed-amount detail takes its tax from its first DocumentDetailTaxFee. Without
			// one, it uses the default tax code, the default rate category and 0%.
			foreach (DocumentDetail lFixedAmountTaxDocumentDetail in lFixedAmountTaxDocumentDetails)
			{
				string lStrTaxFeeCode = Codes.GetDefaultTaxCode();
				eTaxFeeRateEDICodeType lTaxFeeRateEDICodeType = Codes.GetDefaultTaxRateCode();
				float lFloatTaxFeeRatePercentage = 0;
				DocumentDetailTaxFee lDocumentDetailTaxFee = lFixedAmountTaxDocumentDetail.DocumentDetailTaxFees.FirstOrDefault();

				if (lDocumentDetailTaxFee != null)
				{
					lStrTaxFeeCode = lDictionaryTaxFee[lDocumentDetailTaxFee.TaxFeeID].EDICode;
					lTaxFeeRateEDICodeType = (eTaxFeeRateEDICodeType?)lDocumentDetailTaxFee.EDICodeType ?? Codes.GetDefaultTaxRateCode();
					lFloatTaxFeeRatePercentage = lDocumentDetailTaxFee.Percentage;
				}

				lStrXMLBuilder.Append(AddLineCIUSPT(Resource, lID++, lIsCreditNote, lDictionaryUnit[lFixedAmountTaxDocumentDetail.UnitID].UnitCode, lDictionaryUnit[lFixedAmountTaxDocumentDetail.UnitID].EDICode, lFixedAmountTaxDocumentDetail.Quantity, lDocumentCurrency, lFixedAmountTaxDocumentDetail.TotalWithoutTaxes, lFixedAmountTaxDocumentDetail.Designation, lStrTaxFeeCode, lFloatTaxFeeRatePercentage, lTaxFeeRateEDICodeType, lFixedAmountTaxDocumentDetail.UnitaryPriceWithoutTaxesAfterDiscounts, lDictionaryUnit, lFixedAmountTaxDocumentDetail.TaxExemptionReasonID, lDictionaryTaxExemptionReason));
			}

			// The tip line has quantity 1, with unit price and total both equal to the tip.
			// Designation and unit come from resources unless a tip article is configured. Its
			// category falls back to ISE when no IVA fee produced lTipTax.
			if (documentHeader.POSTipValue > 0)
			{
				string lStrDesignation = Resource.GetString("DefaultArticleDesignation");
				string lStrUnitCode = Resource.GetString("DefaultUnit1UnitCode");
				eUnitType lUnitType = eUnitType.Amount;

				if (lPOSTipArticle is not null)
				{
					lStrDesignation = lPOSTipArticle.Designation;
					lStrUnitCode = lDictionaryUnit[lPOSTipArticle.SellUnitID].UnitCode;
					lUnitType = (eUnitType)lDictionaryUnit[lPOSTipArticle.SellUnitID].UnitType;
				}

				// The unit EDI code is derived from the chosen unit code and unit type, and the
				// tax code is the default one with a 0% rate.
				lStrXMLBuilder.Append(AddLineCIUSPT(Resource, lID++, lIsCreditNote, lStrUnitCode, Codes.GetUnitCode(Resource, lStrUnitCode, "", lUnitType), 1, lDocumentCurrency, documentHeader.POSTipValue.Value, lStrDesignation, Codes.GetDefaultTaxCode(), 0, lTipTax?.EDICodeType ?? eTaxFeeRateEDICodeType.ISE, documentHeader.POSTipValue.Value, lDictionaryUnit, lTipTax?.TaxExemptionReasonID, lDictionaryTaxExemptionReason));
			}

			// The closing tag must match the root opened earlier for the same credit-note flag, or
			// the parse below fails.
			if (!lIsCreditNote)
			{
				lStrXMLBuilder.AppendLine("</ubl:Invoice>");
			}
			else
			{
				lStrXMLBuilder.AppendLine("</CreditNote>");
			}

			// LoadXml throws XmlException when the assembled text isn't well-formed, and this
			// method doesn't catch it.
			xmlDoc = new XmlDocument();
			xmlDoc.LoadXml(lStrXMLBuilder.ToString());

			return eExportDocumentToXMLDocumentResult.AllOk;
		}

		/// <summary>
		/// The invoices a credit note refers to (UBL BillingReference): the documents it was made
		/// from, with their dates, then each external reference given on the document (separated
		/// by ";" or ",").
		/// </summary>
		private string AddCreditNoteReferences(int documentHeaderID, string externalDocumentsRelation)
		{
			// Source documents are those whose relation targets this document. The query sorts
			// them by date and ID, and Distinct collapses relation rows that point to the same
			// number and date.
			StringBuilder lStrXMLBuilder = new StringBuilder();

			var lSourceDocuments = (from dr in CompanyDatabase.DocumentRelations
									join dh in CompanyDatabase.DocumentHeaders on dr.SourceDocumentHeaderID equals dh.ID
									where dr.TargetDocumentHeaderID == documentHeaderID
									orderby dh.DocumentDate, dh.ID
									select new { dh.DocumentNumber, dh.DocumentDate }).Distinct().ToList();

			foreach (var lSourceDocument in lSourceDocuments)
			{
				lStrXMLBuilder.AppendLine(" <cac:BillingReference>");
				lStrXMLBuilder.AppendLine("     <cac:InvoiceDocumentReference>");
				lStrXMLBuilder.AppendLine("         <cbc:ID>" + SecurityElement.Escape(lSourceDocument.DocumentNumber) + "</cbc:ID>");
				lStrXMLBuilder.AppendLine("         <cbc:IssueDate>" + Saphety.GetDate(lSourceDocument.DocumentDate) + "</cbc:IssueDate>");
				lStrXMLBuilder.AppendLine("     </cac:InvoiceDocumentReference>");
				lStrXMLBuilder.AppendLine(" </cac:BillingReference>");
			}

			// External references are split on ";" or ",", trimmed, and blanks are dropped. For
			// example, "FT A/1; FT A/2,, " gives two references. These references carry no
			// IssueDate, and with no sources or references the result is an empty string.
			if (externalDocumentsRelation.HasContent())
			{
				foreach (string lStrReference in externalDocumentsRelation.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(r => r.Trim()).Where(r => r.Length > 0))
				{
					lStrXMLBuilder.AppendLine(" <cac:BillingReference>");
					lStrXMLBuilder.AppendLine("     <cac:InvoiceDocumentReference>");
					lStrXMLBuilder.AppendLine("         <cbc:ID>" + SecurityElement.Escape(lStrReference) + "</cbc:ID>");
					lStrXMLBuilder.AppendLine("     </cac:InvoiceDocumentReference>");
					lStrXMLBuilder.AppendLine(" </cac:BillingReference>");
				}
			}

			return lStrXMLBuilder.ToString();
		}
	}
}
