/*
 * Holds the country-specific certification rules of an invoicing program for Portugal, Angola and
 * Cape Verde. These cover SAF-T document catalogues with validity windows, tax-payer ID checks,
 * serial, filename, footer and date formats, and tax, payment and licence lists. Most methods are
 * stateless lookups that branch on eCertificationCountry and rebuild their lists on every call.
 * Document hashes are RSA/SHA-1 signatures from GenerateHash, using the key that GetPrivateKEY
 * supplies. Web-service calls run TACommunicate, TACommunicationEncrypt,
 * TACommunicationGenerateFullXMLContent and TASendContent in that order, then parse the SOAP reply
 * into a TACommunicationResult. The mutable shared state is the static certificate dictionary
 * (filled by Reload, lazily on the first GetCertificateContent call) and the cached signing key
 * guarded by PrivateKeyLock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.Net;
using System.Text.RegularExpressions;

namespace Web
{
	/// <summary>
	/// Every method of this class is static, so callers use it without an instance; the nested
	/// classes carry the data its methods return, and the two mutable statics, Certificates and
	/// KeptPrivateKey, are shared by every caller in the process.
	/// </summary>
	public class CertificationTools
	{
        /// <summary>
        /// These are production endpoints. Outside production, TASendContent passes every URL
        /// through GetTestServer, which rewrites the port in each of these addresses so that its
        /// leading 4 becomes a 7.
        /// </summary>
        public static readonly string ComercialDocumentsDefaultURL = "https://servicos.portaldasfinancas.gov.pt:400/fews/faturas";
        public static readonly string TransportDocumentsDefaultURL = "https://servicos.portaldasfinancas.gov.pt:401/sgdtws/documentosTransporte";
        /// <summary>
        /// Base SOAPAction value; TASendContent adds the SOAPAction header only when the settings
        /// carry a non-empty value.
        /// </summary>
        public static readonly string TransportDocumentsSOAPAction = "https://servicos.portaldasfinancas.gov.pt/sgdtws/documentosTransporte/";
        public static readonly string SerialsDefaultURL = "https://servicos.portaldasfinancas.gov.pt:422/SeriesWSService";
        public static readonly string ComercialDocumentsv2DefaultURL = "https://servicos.portaldasfinancas.gov.pt:423/fatcorews/ws/";

        public const int DocumentCommunicationRetryIntervalInMinutes = 10;
        public const string PRIVATE_KEY_VERSION = "1";
        /// <summary>
        /// Read only by GetPrivateKEY, which reorders it when it has at least 240 characters and
        /// otherwise ignores it in favour of the per-installation key file.
        /// </summary>
        private const string PRIVATE_KEY = "<RSA_PRIVATE_KEY_XML_PLACEHOLDER>";

        /// <summary>
        /// One entry per certificate that Reload loads. Reload walks every value, so a new entry
        /// also needs a case in GetCertificate, or it is created with no built-in content to
        /// import.
        /// </summary>
        public enum eCertificationType
        {
            TACommunicationPublicKeyCertificate,
            TestTACommunicationPFXCertificate,
            ProductionTACommunicationPFXCertificate
        }

		/// <summary>
		/// Filled by Reload with one cCertificate per eCertificationType and read through
		/// GetCertificateContent and GetCertificates; it stays empty until the first Reload, which
		/// GetCertificateContent triggers on demand.
		/// </summary>
		private static Dictionary<eCertificationType, cCertificate> Certificates = new Dictionary<eCertificationType, cCertificate>();
        /// <summary>
        /// Describes one certificate: its built-in bytes, an optional file override found by
        /// Reload, the password used to import it and the expiry date read at load time.
        /// </summary>
        public class cCertificate
        {
            public eCertificationType Type;
            /// <summary>
            /// Defaults to the enum name plus ".w4c", e.g.
            /// "ProductionTACommunicationPFXCertificate.w4c", and is looked up under
            /// &lt;root&gt;/Certificates by Reload.
            /// </summary>
            public string Filename = "";
            /// <summary>
            /// Only the test PFX type sets this; Reload checks it before Filename, so when both
            /// files exist the alternative one wins.
            /// </summary>
            public string AlternativeFilename = "";
            /// <summary>
            /// Stays true until Reload has read a file; from then on Content switches from
            /// HardCodedContent to FileContent.
            /// </summary>
            public bool IsInternal = true;
            public bool UsingAlternativeFilename = false;
            public byte[] HardCodedContent;
            public byte[] FileContent;
            public bool WarnWhenExpiring = true;
            public string Password = "";
            /// <summary>
            /// Copied by Reload from the imported X509Certificate2.NotAfter.
            /// </summary>
            public DateTime NotAfter;

            public cCertificate(eCertificationType type)
            {
                this.Type = type;
                this.Filename = string.Format("{0}.w4c", type);

                if (type == CertificationTools.eCertificationType.TestTACommunicationPFXCertificate)
                    AlternativeFilename = "TesteWebservices.pfx";
            }

            /// <summary>
            /// Picks the bytes by IsInternal, so setting FileContent alone changes nothing until
            /// IsInternal is cleared, as Reload does after a successful read.
            /// </summary>
            public byte[] Content
            {
                get
                {
                    if (IsInternal)
                        return HardCodedContent;
                    else
                        return FileContent;
                }
            }
        }

        /// <summary>
        /// Result of ValidateEntity: every country except Cape Verde gets AllOk, and Cape Verde
        /// gets the first check that failed.
        /// </summary>
        public enum eEntityValidationResult
        {
            AllOk,
            RequiresTaxPayerID,
            RequiresName,
            RequiresAddress,
            RequiresContact,
            NameMustHaveAtLeast3Characters
        }

        /// <summary>
        /// Classe usada para uma validacao individual por Documento/Serie
        /// </summary>
        public class cSAFTDocument
        {
            /// <summary>
            /// SAF-T document type code such as "FT"; every lookup compares it with ==, so matching
            /// is case-sensitive.
            /// </summary>
            public string Code;
            /// <summary>
            /// The three-argument constructor builds this as "DocumentTypeSAFTDesignation" plus the
            /// code, e.g. "DocumentTypeSAFTDesignationFT"; the parameterless constructor leaves it
            /// empty.
            /// </summary>
            public string DesignationResourceID = "";
            public eDocumentTypeSAFTGroup Group = eDocumentTypeSAFTGroup.ComercialDocument;
            /// <summary>
            /// Credit unless set; GetSAFTTransactionType returns it, and RequiresReferences treats
            /// Debit as the case that needs references.
            /// </summary>
            public eSAFTTransactionType TransactionType = eSAFTTransactionType.Credit;
            /// <summary>
            /// A null bound leaves that side open; IsAvailableOnDate treats both bounds as
            /// inclusive.
            /// </summary>
            public DateTime? AvailableFrom = null;
            public DateTime? AvailableTo = null;
            public string AlternativeSAFTDocumentCode = null;
            public bool CanBeUsedAsTransport = false;
            /// <summary>
            /// Replacement entry whose Code GetSAFTDocumentExportCode returns instead of this Code,
            /// while the replacement is available on the requested date.
            /// </summary>
            public cSAFTDocument ExportSAFTDocument = null;

            public cSAFTDocument() { }
            public cSAFTDocument(string code, eDocumentTypeSAFTGroup group, bool canBeUsedAsTransport)
            {
                Code = code;
                Group = group;
                DesignationResourceID = "DocumentTypeSAFTDesignation" + code;
                CanBeUsedAsTransport = canBeUsedAsTransport;
            }

            /// <summary>
            /// Maps Group through GetDocumentClass, e.g. TransportDocument gives "MG".
            /// </summary>
            public string DocumentClass
            {
                get { return CertificationTools.GetDocumentClass(Group); }
            }

            /// <summary>
            /// Availability test: an app setting overrides everything, a null date always passes,
            /// and otherwise the date must lie within both bounds. Example: with only AvailableFrom
            /// set, a date one second before it returns false and the same instant returns true.
            /// </summary>
            public bool IsAvailableOnDate(DateTime? Date)
            {
                // When the setting "SAFTDocuments" equals "Enabled", every entry is available on
                // every date, including past its AvailableTo, for the whole process.
                if (Global.GetConfigAppSettings("SAFTDocuments") != null
                    && Global.GetConfigAppSettings("SAFTDocuments") == "Enabled")
                    return true;

                // No date means no restriction; the filtering overload of GetSAFTDocuments relies
                // on this to list everything for a null AvailabilityDate.
                if (Date.HasValue)
                {
                    // Only a strictly later AvailableFrom rejects; an equal instant passes.
                    if (AvailableFrom.HasValue && AvailableFrom.Value > Date.Value)
                        return false;

                    if (AvailableTo.HasValue)
                    {
                        // The comparison includes the time of day. Entries ending at 23:59:59
                        // cover their whole last day, but DC's AvailableTo has no time part, so a
                        // DC date later on that same day is already outside.
                        return AvailableTo.Value >= Date.Value;
                    }
                    else
                        return true;
                }
                else
                    return true;
            }
        }

        /// <summary>
        /// Builds a new list on every call, so callers may change the entries without affecting
        /// later lookups. Angola gets its own catalogue, and every other country value, None
        /// included, gets the dated one.
        /// </summary>
        public static List<cSAFTDocument> GetSAFTDocuments(eCertificationCountry certificationCountry)
        {
            List<cSAFTDocument> SAFTDocuments = new List<cSAFTDocument>();

			if (certificationCountry == eCertificationCountry.Angola)
            {
                // No Angola entry has date bounds, so every code here is available on every date
                // unless other fields say otherwise.
                SAFTDocuments.Add(new cSAFTDocument("FT", eDocumentTypeSAFTGroup.ComercialDocument, true));
                SAFTDocuments.Add(new cSAFTDocument("FR", eDocumentTypeSAFTGroup.ComercialDocument, true));
                SAFTDocuments.Add(new cSAFTDocument("VD", eDocumentTypeSAFTGroup.ComercialDocument, true));
                SAFTDocuments.Add(new cSAFTDocument("GF", eDocumentTypeSAFTGroup.ComercialDocument, true));
				SAFTDocuments.Add(new cSAFTDocument("FG", eDocumentTypeSAFTGroup.ComercialDocument, true));
				SAFTDocuments.Add(new cSAFTDocument("AC", eDocumentTypeSAFTGroup.ComercialDocument, true));
				SAFTDocuments.Add(new cSAFTDocument("AR", eDocumentTypeSAFTGroup.ComercialDocument, true));
				SAFTDocuments.Add(new cSAFTDocument("ND", eDocumentTypeSAFTGroup.ComercialDocument, true));
				// NC is the only Debit entry in the Angola list, so in Angola RequiresReferences
				// asks for references only for NC.
				SAFTDocuments.Add(new cSAFTDocument("NC", eDocumentTypeSAFTGroup.ComercialDocument, true) { TransactionType = eSAFTTransactionType.Debit });
				SAFTDocuments.Add(new cSAFTDocument("AF", eDocumentTypeSAFTGroup.ComercialDocument, true));
				SAFTDocuments.Add(new cSAFTDocument("TV", eDocumentTypeSAFTGroup.ComercialDocument, true));
				SAFTDocuments.Add(new cSAFTDocument("RP", eDocumentTypeSAFTGroup.ComercialDocument, true));
				SAFTDocuments.Add(new cSAFTDocument("RE", eDocumentTypeSAFTGroup.ComercialDocument, true));
				SAFTDocuments.Add(new cSAFTDocument("CS", eDocumentTypeSAFTGroup.ComercialDocument, true));
				SAFTDocuments.Add(new cSAFTDocument("LD", eDocumentTypeSAFTGroup.ComercialDocument, true));
				SAFTDocuments.Add(new cSAFTDocument("RA", eDocumentTypeSAFTGroup.ComercialDocument, true));
				SAFTDocuments.Add(new cSAFTDocument("TS", eDocumentTypeSAFTGroup.ComercialDocument, true));
				SAFTDocuments.Add(new cSAFTDocument("TD", eDocumentTypeSAFTGroup.ComercialDocument, true));
				SAFTDocuments.Add(new cSAFTDocument("AA", eDocumentTypeSAFTGroup.ComercialDocument, true));
				SAFTDocuments.Add(new cSAFTDocument("DA", eDocumentTypeSAFTGroup.ComercialDocument, true));

                SAFTDocuments.Add(new cSAFTDocument("GR", eDocumentTypeSAFTGroup.TransportDocument, true));
                SAFTDocuments.Add(new cSAFTDocument("GT", eDocumentTypeSAFTGroup.TransportDocument, true));
                SAFTDocuments.Add(new cSAFTDocument("GA", eDocumentTypeSAFTGroup.TransportDocument, true));
                SAFTDocuments.Add(new cSAFTDocument("GD", eDocumentTypeSAFTGroup.TransportDocument, true));

                // The check-group entries in this block are not usable as transport, except GC
                // below.
                SAFTDocuments.Add(new cSAFTDocument("CM", eDocumentTypeSAFTGroup.CheckDocument, false));
				SAFTDocuments.Add(new cSAFTDocument("CC", eDocumentTypeSAFTGroup.CheckDocument, false));
				SAFTDocuments.Add(new cSAFTDocument("NR", eDocumentTypeSAFTGroup.CheckDocument, false));
				SAFTDocuments.Add(new cSAFTDocument("FO", eDocumentTypeSAFTGroup.CheckDocument, false));
				SAFTDocuments.Add(new cSAFTDocument("NE", eDocumentTypeSAFTGroup.CheckDocument, false));
				SAFTDocuments.Add(new cSAFTDocument("OU", eDocumentTypeSAFTGroup.CheckDocument, false));
				SAFTDocuments.Add(new cSAFTDocument("OR", eDocumentTypeSAFTGroup.CheckDocument, false));
				SAFTDocuments.Add(new cSAFTDocument("PP", eDocumentTypeSAFTGroup.CheckDocument, false));
				SAFTDocuments.Add(new cSAFTDocument("DC", eDocumentTypeSAFTGroup.CheckDocument, false));
                SAFTDocuments.Add(new cSAFTDocument("GC", eDocumentTypeSAFTGroup.CheckDocument, true));

                SAFTDocuments.Add(new cSAFTDocument("RC", eDocumentTypeSAFTGroup.ReceiptDocument, false));
                // AR now appears twice, first as ComercialDocument and here as ReceiptDocument.
                // FirstOrDefault lookups such as GetSAFTGroup always see the commercial entry,
                // while group filters and the filtering GetSAFTDocuments overload return one AR
                // per matching entry.
                SAFTDocuments.Add(new cSAFTDocument("AR", eDocumentTypeSAFTGroup.ReceiptDocument, false));
				SAFTDocuments.Add(new cSAFTDocument("RG", eDocumentTypeSAFTGroup.ReceiptDocument, false));
			}
			else
            {
				// Dated catalogue: entries without bounds stay available on every date, VD, TV,
				// TD, DA and AA end with the last second of their year, and the later entries
				// start on their own AvailableFrom.
				SAFTDocuments.Add(new cSAFTDocument("FT", eDocumentTypeSAFTGroup.ComercialDocument, true));
                SAFTDocuments.Add(new cSAFTDocument("ND", eDocumentTypeSAFTGroup.ComercialDocument, true));
                SAFTDocuments.Add(new cSAFTDocument("NC", eDocumentTypeSAFTGroup.ComercialDocument, true) { TransactionType = eSAFTTransactionType.Debit });
                SAFTDocuments.Add(new cSAFTDocument("VD", eDocumentTypeSAFTGroup.ComercialDocument, true) { AvailableTo = new DateTime(2012, 12, 31, 23, 59, 59) });
                SAFTDocuments.Add(new cSAFTDocument("TV", eDocumentTypeSAFTGroup.ComercialDocument, true) { AvailableTo = new DateTime(2012, 12, 31, 23, 59, 59) });
                SAFTDocuments.Add(new cSAFTDocument("TD", eDocumentTypeSAFTGroup.ComercialDocument, true) { AvailableTo = new DateTime(2012, 12, 31, 23, 59, 59), TransactionType = eSAFTTransactionType.Debit });
                SAFTDocuments.Add(new cSAFTDocument("DA", eDocumentTypeSAFTGroup.ComercialDocument, true) { AvailableTo = new DateTime(2012, 12, 31, 23, 59, 59), TransactionType = eSAFTTransactionType.Debit });
				SAFTDocuments.Add(new cSAFTDocument("AA", eDocumentTypeSAFTGroup.ComercialDocument, true) { AvailableTo = new DateTime(2012, 12, 31, 23, 59, 59) });

				// FS is not usable as transport; GetSAFTDocumentExportCode turns it into FT while
				// that inner FT entry's AvailableTo has not passed, and returns FS itself
				// afterwards.
				SAFTDocuments.Add(new cSAFTDocument("FS", eDocumentTypeSAFTGroup.ComercialDocument, false) { AvailableFrom = new DateTime(2013, 1, 1), AvailableTo = null, AlternativeSAFTDocumentCode = "FT", ExportSAFTDocument = new cSAFTDocument("FT", eDocumentTypeSAFTGroup.ComercialDocument, true) { AvailableTo = new DateTime(2013, 4, 30, 23, 59, 59) } });
				SAFTDocuments.Add(new cSAFTDocument("GR", eDocumentTypeSAFTGroup.TransportDocument, true) { AvailableFrom = new DateTime(2013, 7, 1) });
                SAFTDocuments.Add(new cSAFTDocument("GT", eDocumentTypeSAFTGroup.TransportDocument, true) { AvailableFrom = new DateTime(2013, 7, 1) });
                SAFTDocuments.Add(new cSAFTDocument("GA", eDocumentTypeSAFTGroup.TransportDocument, true) { AvailableFrom = new DateTime(2013, 7, 1) });
                // Here GC is a TransportDocument, unlike the Angola list where it is a
                // CheckDocument.
                SAFTDocuments.Add(new cSAFTDocument("GC", eDocumentTypeSAFTGroup.TransportDocument, true) { AvailableFrom = new DateTime(2013, 7, 1) });
                SAFTDocuments.Add(new cSAFTDocument("GD", eDocumentTypeSAFTGroup.TransportDocument, true) { AvailableFrom = new DateTime(2013, 7, 1), TransactionType = eSAFTTransactionType.Debit });

                // DC is available between its own bounds and exports as OU once the inner OU
                // entry's AvailableFrom is reached, which is the day after DC's AvailableTo.
                SAFTDocuments.Add(new cSAFTDocument("DC", eDocumentTypeSAFTGroup.CheckDocument, false) { AvailableFrom = new DateTime(2013, 7, 1), AvailableTo = new DateTime(2017, 6, 30), AlternativeSAFTDocumentCode = null, CanBeUsedAsTransport = false, ExportSAFTDocument = new cSAFTDocument("OU", eDocumentTypeSAFTGroup.CheckDocument, false) { AvailableFrom = new DateTime(2017, 7, 1, 0, 0, 0) } });
                SAFTDocuments.Add(new cSAFTDocument("FR", eDocumentTypeSAFTGroup.ComercialDocument, true) { AvailableFrom = new DateTime(2013, 1, 1) });
                SAFTDocuments.Add(new cSAFTDocument("FC", eDocumentTypeSAFTGroup.CheckDocument, false) { AvailableFrom = new DateTime(2013, 7, 1) });
                SAFTDocuments.Add(new cSAFTDocument("RC", eDocumentTypeSAFTGroup.ReceiptDocument, false) { AvailableFrom = new DateTime(2013, 7, 1) });
                SAFTDocuments.Add(new cSAFTDocument("RG", eDocumentTypeSAFTGroup.ReceiptDocument, false) { AvailableFrom = new DateTime(2013, 7, 1) });
                // The check documents from CM to PF share one AvailableFrom; CC is the Debit one
                // among them.
                SAFTDocuments.Add(new cSAFTDocument("CM", eDocumentTypeSAFTGroup.CheckDocument, false) { AvailableFrom = new DateTime(2017, 1, 1) });
                SAFTDocuments.Add(new cSAFTDocument("CC", eDocumentTypeSAFTGroup.CheckDocument, false) { AvailableFrom = new DateTime(2017, 1, 1), TransactionType = eSAFTTransactionType.Debit });
                SAFTDocuments.Add(new cSAFTDocument("FO", eDocumentTypeSAFTGroup.CheckDocument, false) { AvailableFrom = new DateTime(2017, 1, 1) });
                SAFTDocuments.Add(new cSAFTDocument("NE", eDocumentTypeSAFTGroup.CheckDocument, false) { AvailableFrom = new DateTime(2017, 1, 1) });
                SAFTDocuments.Add(new cSAFTDocument("OU", eDocumentTypeSAFTGroup.CheckDocument, false) { AvailableFrom = new DateTime(2017, 1, 1) });
                SAFTDocuments.Add(new cSAFTDocument("OR", eDocumentTypeSAFTGroup.CheckDocument, false) { AvailableFrom = new DateTime(2017, 1, 1) });
                SAFTDocuments.Add(new cSAFTDocument("PF", eDocumentTypeSAFTGroup.CheckDocument, false) { AvailableFrom = new DateTime(2017, 1, 1) });
            }

            return SAFTDocuments;
		}

        /// <summary>
        /// Means GetSAFTDocuments that are available or CodeToIncludeEvenIfNotAvailable
        /// </summary>
        public static List<cSAFTDocument> GetSAFTDocuments(eCertificationCountry certificationCountry, DateTime? AvailabilityDate, string CodeToIncludeEvenIfNotAvailable)
        {
            // Keeps entries available on AvailabilityDate, plus the entry whose Code equals
            // CodeToIncludeEvenIfNotAvailable whatever its window, and sorts the result by Code.
            // Example: a date after VD's AvailableTo with code "VD" keeps VD but drops TV. A null
            // date keeps every entry.
            return (from availableSAFT in GetSAFTDocuments(certificationCountry) where availableSAFT.Code == CodeToIncludeEvenIfNotAvailable || availableSAFT.IsAvailableOnDate(AvailabilityDate) orderby availableSAFT.Code select availableSAFT).ToList();
        }

        /// <summary>
        /// Unknown codes count as unavailable, unlike IsAvailableOnDate, where a missing date
        /// counts as available.
        /// </summary>
        public static bool IsSAFTDocumentAvailable(eCertificationCountry certificationCountry, DateTime AvailabilityDate, string Code)
        {
            cSAFTDocument SAFTDocument = GetSAFTDocumentFromCode(certificationCountry, Code);
            if (SAFTDocument != null)
                return SAFTDocument.IsAvailableOnDate(AvailabilityDate);
            else
                return false;
        }

        /// <summary>
        /// Returns the first entry with an exactly equal Code, or null. Each call rebuilds the
        /// whole catalogue, so calling it in a loop repeats that work.
        /// </summary>
        public static cSAFTDocument GetSAFTDocumentFromCode(eCertificationCountry certificationCountry, string Code)
        {
            return GetSAFTDocuments(certificationCountry).FirstOrDefault(SAFTDocument => SAFTDocument.Code == Code);
        }

        /// <summary>
        /// The bill of a service zone is the table consultation document; null where the country
        /// has no such document.
        /// </summary>
        public static string GetBillSAFTDocumentCode(eCertificationCountry certificationCountry)
        {
            // Goes through the catalogue instead of returning the constant directly, so a code
            // comes back only when the given country lists it.
            cSAFTDocument SAFTDocument = GetSAFTDocumentFromCode(certificationCountry, eDocumentTypeSAFTCode.ConsultaMesa);

            return SAFTDocument != null ? SAFTDocument.Code : null;
        }

        /// <summary>
        /// Returns the replacement code only when the entry has an ExportSAFTDocument available on
        /// Date; unknown codes and codes without a replacement come back unchanged. Example: "DC"
        /// on a date from OU's AvailableFrom onwards gives "OU", and an earlier date gives "DC".
        /// </summary>
        public static string GetSAFTDocumentExportCode(eCertificationCountry certificationCountry, DateTime Date, string Code)
        {
            cSAFTDocument SAFTDocument = GetSAFTDocumentFromCode(certificationCountry, Code);
            if (SAFTDocument != null && SAFTDocument.ExportSAFTDocument != null && SAFTDocument.ExportSAFTDocument.IsAvailableOnDate(Date))
                return SAFTDocument.ExportSAFTDocument.Code;
            else
                return Code;
        }

        /// <summary>
        /// Collects the codes of entries whose Group is among SAFTgroups, in catalogue order with
        /// duplicates kept; no groups or no match give an empty array, never null.
        /// </summary>
        public static string[] GetSAFTDocumentsCodeFromGroup(eCertificationCountry certificationCountry, params eDocumentTypeSAFTGroup[] SAFTgroups)
        {
            var filteredCodes = GetSAFTDocuments(certificationCountry).Where(SAFTDocument => SAFTgroups.Contains(SAFTDocument.Group)).Select(SAFTDocument => SAFTDocument.Code);

            if (filteredCodes.Any())
                return filteredCodes.ToArray();
            else
                return new string[] { };
        }

        /// <summary>
        /// Unknown codes default to Credit, the same default a new cSAFTDocument starts with.
        /// </summary>
        public static eSAFTTransactionType GetSAFTTransactionType(eCertificationCountry certificationCountry, string Code)
        {
            cSAFTDocument documentTypeSAFT = GetSAFTDocumentFromCode(certificationCountry, Code);
            if (documentTypeSAFT != null)
                return documentTypeSAFT.TransactionType;
            else
                return eSAFTTransactionType.Credit;
        }

        /// <summary>
        /// Unknown codes give None.
        /// </summary>
        public static eDocumentTypeSAFTGroup GetSAFTGroup(eCertificationCountry certificationCountry, string Code)
        {
            cSAFTDocument documentTypeSAFT = GetSAFTDocumentFromCode(certificationCountry, Code);
            if (documentTypeSAFT != null)
                return documentTypeSAFT.Group;
            else
                return eDocumentTypeSAFTGroup.None;
        }

        /// <summary>
        /// Translates a group into the document-class letters held in SerialDocumentClass, the same
        /// letters TACommunicate reads back from "classeDoc"; None and any other value give an
        /// empty string.
        /// </summary>
        public static string GetDocumentClass(eDocumentTypeSAFTGroup SAFTGroup)
        {
            switch (SAFTGroup)
            {
                case eDocumentTypeSAFTGroup.ComercialDocument:
                    return SerialDocumentClass.Comercial;

                case eDocumentTypeSAFTGroup.TransportDocument:
                    return SerialDocumentClass.Transport;

                case eDocumentTypeSAFTGroup.CheckDocument:
                    return SerialDocumentClass.Check;

                case eDocumentTypeSAFTGroup.ReceiptDocument:
                    return SerialDocumentClass.Payment;
            }

            return "";
        }

        /// <summary>
        /// Builds a fresh list on each call; the first entry is NotDefined with an empty resource
        /// ID, and every other entry pairs a code with its designation resource key.
        /// </summary>
        public static List<cCVDocument> GetCVDocumentCodes()
        {
            return new List<cCVDocument> {
                new cCVDocument(eDocumentTypeCVCode.NotDefined, ""),
                new cCVDocument(eDocumentTypeCVCode.Invoice, "CVDocumentDesignationInvoice"),
                new cCVDocument(eDocumentTypeCVCode.InvoiceReceipt, "CVDocumentDesignationInvoiceReceipt"),
                new cCVDocument(eDocumentTypeCVCode.SalesReceipt, "CVDocumentDesignationSalesReceipt"),
                new cCVDocument(eDocumentTypeCVCode.Receipt, "CVDocumentDesignationReceipt"),
                new cCVDocument(eDocumentTypeCVCode.CreditNote, "CVDocumentDesignationCreditNote"),
                new cCVDocument(eDocumentTypeCVCode.DebitNote, "CVDocumentDesignationDebitNote"),
                new cCVDocument(eDocumentTypeCVCode.Transport, "CVDocumentDesignationTransport"),
                new cCVDocument(eDocumentTypeCVCode.ReturnNote, "CVDocumentDesignationReturnNote")
            };
        }

        /// <summary>
        /// Linear search over a fresh list; codes outside it, such as RegistrationNote, give null.
        /// </summary>
        public static cCVDocument GetCVDocumentFromCode(eDocumentTypeCVCode code)
        {
            return GetCVDocumentCodes().FirstOrDefault(CVDocument => CVDocument.Code == code);
        }

        public class cCVDocument
        {
            public eDocumentTypeCVCode Code;
            public string DesignationResourceID = "";

            public cCVDocument(eDocumentTypeCVCode code, string designationResourceID)
            {
                Code = code;
                DesignationResourceID = designationResourceID;
            }
        }

        /// <summary>
        /// Same layout as GetCVDocumentCodes for receipt types, with NotDefined first.
        /// </summary>
        public static List<cCVReceipt> GetCVReceiptTypeCodes()
        {
            return new List<cCVReceipt> {
                new cCVReceipt(eCVReceiptTypeCode.NotDefined, ""),
                new cCVReceipt(eCVReceiptTypeCode.Commercial, "CVReceiptDesignationCommercial"),
                new cCVReceipt(eCVReceiptTypeCode.Service, "CVReceiptDesignationService"),
                new cCVReceipt(eCVReceiptTypeCode.CommercialAndService, "CVReceiptDesignationCommercialAndService")
            };
        }

        /// <summary>
        /// Codes not in the list give null.
        /// </summary>
        public static cCVReceipt GetCVReceiptFromCode(eCVReceiptTypeCode code)
        {
            return GetCVReceiptTypeCodes().FirstOrDefault(CVReceipt => CVReceipt.Code == code);
        }

        public class cCVReceipt
        {
            public eCVReceiptTypeCode Code;
            public string DesignationResourceID = "";

            public cCVReceipt(eCVReceiptTypeCode code, string designationResourceID)
            {
                Code = code;
                DesignationResourceID = designationResourceID;
            }
        }

        /// <summary>
        /// Same layout for transport document types, with NotDefined first.
        /// </summary>
        public static List<cCVTransport> GetCVTransporteTypeCodes()
        {
            return new List<cCVTransport> {
                new cCVTransport(eCVTransportDocumentTypeCode.NotDefined, ""),
                new cCVTransport(eCVTransportDocumentTypeCode.ShippingGuide, "CVTransportDocumentTypeCodeShippingGuide"),
                new cCVTransport(eCVTransportDocumentTypeCode.TransportGuide, "CVTransportDocumentTypeCodeTransportGuide"),
                new cCVTransport(eCVTransportDocumentTypeCode.OwnAssetsMovementGuide, "CVTransportDocumentTypeCodeOwnAssetsMovementGuide"),
                new cCVTransport(eCVTransportDocumentTypeCode.ConsignmentGuide, "CVTransportDocumentTypeCodeConsignmentGuide"),
                new cCVTransport(eCVTransportDocumentTypeCode.CustomerReturnGuideOrNote, "CVTransportDocumentTypeCodeCustomerReturnGuideOrNote")
            };
        }

        /// <summary>
        /// Codes not in the list give null.
        /// </summary>
        public static cCVTransport GetCVTransportFromCode(eCVTransportDocumentTypeCode code)
        {
            return GetCVTransporteTypeCodes().FirstOrDefault(CVTransport => CVTransport.Code == code);
        }

        public class cCVTransport
        {
            public eCVTransportDocumentTypeCode Code;
            public string DesignationResourceID = "";

            public cCVTransport(eCVTransportDocumentTypeCode code, string designationResourceID)
            {
                Code = code;
                DesignationResourceID = designationResourceID;
            }
        }

        #region New stuff

        public static readonly eDocumentHashContentType DocumentHashContentType = eDocumentHashContentType.DocumentTotalPlusRetemptionAtSource;

        /// <summary>
        /// A vers‹o 1.4 dos requisitos da certificaÁ"o de programas informaticos aprovada pela DGCI, obriga ao calculo do hash a partir de 2011
        /// </summary>
        public static bool HashShouldBeGenerateInDate(eCertificationCountry certificationCountry, DateTime date)
        {
            // Angola requires a hash on any date; other countries, None included, fall through to
            // the calendar-year check.
            if (certificationCountry == eCertificationCountry.Angola)
                return true;

            return date.Year >= 2011;
        }

        /// <summary>
        /// A partir de 2013 (inclusive), a vers‹o 1.5 dos requisitos da certificaÁ"o de programas informaticos aprovada pela DGCI, obriga ao teste de hash e æ coerencia do documento
        /// </summary>
        public static bool DocumentContentMustBeTested(DateTime date)
        {
            // Compares only the year, so every moment of a year at or past the cutoff counts,
            // whatever the country.
            return date.Year >= 2013;
        }

        /// <summary>
        /// Nas Faturas Recibo (do Serial FS) o SAF-T (PT) Ç obrigatÛrio a partir de 1 de Janeiro de 2014
        /// </summary>
        public static bool ReceiptMustHaveSAFTCode(DateTime date)
        {
            // Year-only comparison; the country plays no part.
            return date.Year >= 2014;
        }

        public static bool MonthlyExportIsAvailableOnDate(DateTime date)
        {
            // Unlike the year checks above, this compares full DateTime values, so the cutoff
            // instant itself is included.
            return date >= new DateTime(2013, 2, 1);
        }

        /// <summary>
        ///  (período de liquidação do IVA até ao dia 20 do mês seguinte) a ser enviado mensalmente. Este ficheiro tem um conteúdo diferente da mensal, pois apenas é utilizada para os valores de referência da DIM, que é uma das obrigações de reporte à AGT que passará a ser mensal. O ficheiro pode ser enviado para a AGT, mas serão ignorados os documentos que não tenham que ser reportados na DIM, passando a ser obrigatorios os documentos reportados a partir de 01/01/2016.
        /// </summary>
        public static bool IsDayToWarnUserToExportSAFT(eCertificationCountry certificationCountry, DateTime date)
        {
            // Compares the day of the month only. In Angola warnings start on the 20th, elsewhere
            // on the 5th, and each stays on until the month ends. Example: the 19th gives false
            // for Angola and true for Portugal.
            if (certificationCountry == eCertificationCountry.Angola)
                return date.Day >= 20;
            else
                return date.Day >= 5;
        }

        public static bool DocumentTotalIsValidForSimplifiedInvoice(decimal Total, bool DocumentHasServices)
        {
            /*
            Para faturas com prestações de serviço, no valor de EUR 100,00 (CEL 6) ou inferior, podem ser identificados no quadro "Cliente", em alternativa, os seguintes caracteres: "-------------"
            Para faturas com venda de bens, no valor de EUR 1000,00 (CEL 6) ou inferior (inclui faturas-recibo), podem ser identificados no quadro "Cliente", em alternativa, os seguintes caracteres: "Consumidor final" 
            */

            if (DocumentHasServices && (Total > 100) || 
                (!DocumentHasServices && (Total > 1000)))
            {
                // && binds tighter than ||, so this is reached for a service document above 100 or
                // a goods document above 1000. Example: 100.00 with services passes and 100.01
                // fails; 1000.00 without services passes.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Deve ser possivel colocar os dados de transporte em qualquer documento na AT 
        /// </summary>
        public static bool NonSAFTDocumentsCanUseTransportDetails(DateTime date)
        {
            // True only for dates strictly before the cutoff, which matches the AvailableFrom of
            // the transport entries in the dated catalogue.
            return date < new DateTime(2013, 7, 1);
        }

        public static bool RequiresEntityName(DateTime Date, eEntityType EntityType, eTransactionType TransactionType)
        {
            // Only dates before the cutoff year, for a Customer in a Normal transaction, require a
            // name; every other case, including all later dates, returns false.
            if (Date.Year < 2013)
            {
                if (EntityType == eEntityType.Customer && TransactionType == eTransactionType.Normal)
                    return true; 
            }

            return false;
        }

        public static bool RequiresEntityTaxPayerID(eCertificationCountry companyCertificationCountry, eEntityType EntityType, eTransactionType TransactionType)
        {
            // Cape Verde never requires the ID (the empty branch falls to false). For other
            // countries, None included, only a Customer in a Normal transaction does.
            if (companyCertificationCountry == eCertificationCountry.CapeVerde)
            {
            }
            else
            {
                if (EntityType == eEntityType.Customer && TransactionType == eTransactionType.Normal)
                    return true;
            }

            return false;
        }

		/// <summary>
		/// O hash eh gerado a partir do conteudo
		/// Cada texto deve ser UTF-16, e deve ser juntado, com um caracter especial para separacao
		/// </summary>
		/// <param name="Content">Conteudo a asssinar</param>
		/// <returns>Assinatura</returns>
		public static string GenerateHash(string Content)
		{
			// Loads the signing key as RSA XML from GetPrivateKEY, which returns either the
			// reordered built-in key or the per-installation key file.
			RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
			rsa.FromXmlString(GetPrivateKEY()); // @@DGCI@@ 3.3 a - para fins de testes a chave privada considera-se serializada em XML mas pode ser em qualquer outro formato (ver documentação sobre certificação de programas).
			
			// UnicodeEncoding gives UTF-16 little-endian, two bytes per character with the low
			// byte first, and the loop keeps only the even-index bytes. Example: "é" (U+00E9)
			// encodes as E9 00 and keeps E9. So characters up to U+00FF are signed as their single
			// Latin-1 byte, and higher characters keep only their low byte.
			var data = new UnicodeEncoding().GetBytes(Content);
            List<byte> tempbytes = new List<byte>();
			for (int i = 0; i < data.Length; i += 2)
			{
                tempbytes.Add(data[i]);
			}
            
            // SignData hashes the bytes and applies PKCS#1 v1.5 padding, which is deterministic,
            // so the same content and key always give the same signature.
            byte[] signature = rsa.SignData(tempbytes.ToArray(), "SHA1"); // @@DGCI@@ 3.3 b - O processo de assinatura deve ser feito utilizando o algoritmo RSA com os critérios SHA1.
			// With the 1024-bit key made by GetKeptPrivateKEY, the signature is 128 bytes, which
			// encodes to 172 Base64 characters.
			return Convert.ToBase64String(signature); // @@DGCI@@ 3.3 c para fins de armazenamento pode ser utilizada uma codificação Base64 do dado assinado (sem quebras de linha).
		}

        private static string GetPrivateKEY()
        {
            // When the constant has at least 240 characters, its second and third 80-character
            // blocks are swapped before use: characters 0–79, then 160–239, then 80–159, then the
            // rest from 240. Shorter values are not used at all, and the per-installation key is
            // returned instead.
            if (PRIVATE_KEY.Length >= 240)
                return PRIVATE_KEY.Substring(0, 80) + PRIVATE_KEY.Substring(160, 80) + PRIVATE_KEY.Substring(80, 80) + PRIVATE_KEY.Substring(240);

            return GetKeptPrivateKEY();
        }

        /// <summary>
        /// Guards the lazy load in GetKeptPrivateKEY so that concurrent first calls in one process
        /// generate and write the file at most once.
        /// </summary>
        private static readonly object PrivateKeyLock = new object();
        /// <summary>
        /// Cached XML of the key file. It is null until the first GetKeptPrivateKEY call and is
        /// reused for the life of the process, so replacing the file takes effect only after a
        /// restart.
        /// </summary>
        private static string KeptPrivateKey;

        /// <summary>
        /// Without a stored key, the RSA-1024 key pair of this installation is used: generated on
        /// first use and kept in App_Data, so every later hash is signed with the same key.
        /// </summary>
        private static string GetKeptPrivateKEY()
        {
            lock (PrivateKeyLock)
            {
                if (KeptPrivateKey == null)
                {
                    // Fixed path under the application base directory, i.e.
                    // <base>\App_Data\SigningKey.xml; CreateDirectory below does nothing if the
                    // folder already exists.
                    string keyFilename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "SigningKey.xml");

                    if (!File.Exists(keyFilename))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(keyFilename));

                        // ToXmlString(true) includes the private parameters, which FromXmlString
                        // in GenerateHash needs in order to sign.
                        using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(1024))
                        {
                            File.WriteAllText(keyFilename, rsa.ToXmlString(true));
                        }
                    }

                    // Reads the file back even right after writing it, so the cached value is
                    // always exactly what a later restart will load.
                    KeptPrivateKey = File.ReadAllText(keyFilename);
                }

                return KeptPrivateKey;
            }
        }

		#region ValidaÁıes dos Interlocutores (Cliente, Fornecedor, Transportador, Colaborador)

		/// <summary>
		/// ValidaÁ"o do Nif
        /// Se o NIF nao pode ser obrigatorio (como na nota de credito) pode enviar string vazia
		/// </summary>
		public static bool IsValidTaxPayerID(eCertificationCountry companyCertificationCountry, string countryCode, string taxPayerID)
		{
            // Maps the ISO country code through GetCertificationCountry, so unknown or empty codes
            // become None and follow the rules of the overload below.
            return IsValidTaxPayerID(companyCertificationCountry, CertificationTools.GetCertificationCountry(countryCode), taxPayerID);
		}


		/// <summary>
		/// ValidaÁ"o do Nif
        /// Se o NIF nao pode ser obrigatorio (como na nota de credito) pode enviar string vazia
		/// </summary>
        public static bool IsValidTaxPayerID(eCertificationCountry companyCertificationCountry, eCertificationCountry taxPayerIDCertificationCountry, string taxPayerID)
        {
            // Country-specific checks apply only when the ID's country matches the company's; None
            // for both matches no case in the switch and is accepted.
            if (taxPayerIDCertificationCountry == companyCertificationCountry)
            {
                switch (taxPayerIDCertificationCountry)
                {
                    case eCertificationCountry.Angola:
                       return IsValidTaxPayerIDAO(taxPayerID);

                    case eCertificationCountry.Portugal:
                        return IsValidTaxPayerIDPT(taxPayerID);

                    case eCertificationCountry.CapeVerde:
                        return IsValidTaxPayerIDCV(taxPayerID);
                }
            }
            else if (companyCertificationCountry == eCertificationCountry.CapeVerde)
            {
                // A Cape Verde company checking a foreign ID gets only a length check of 5 to 20
                // characters. For Portugal or Angola companies, a foreign or unknown-country ID is
                // accepted as is.
                return IsValidTaxPayerIDCVForeign(taxPayerID);
            }

            //OK... Nothing to Validate... Lets keep going
            return true;
        }

		private static bool IsValidTaxPayerIDPT(string taxPayerID)
		{
			bool ok = false;

			#region Validar o NIF
			try
			{
				// A null ID throws here and a non-digit throws in Convert.ToInt32 below; the empty
				// catch turns both into false.
				taxPayerID = taxPayerID.Trim();

				if (taxPayerID.Length == 9)
				{
					// Nine characters starting with "7" are accepted with no further check, not
					// even that the rest are digits.
					if (taxPayerID.StartsWith("7"))
					{
						#region Validar a Parte do Angola
						ok = true;
						#endregion
					}
					else
					{
						#region Validar a Parte Portuguesa
						// "123456789" needs this explicit rejection because it would otherwise
						// pass the checksum: weights 9 to 2 on the digits 1 to 8 sum to 156, 156 %
						// 11 = 2, and 11 − 2 = 9 equals its last digit. Any ID starting with "0"
						// is rejected too.
						if (taxPayerID != "123456789" && !taxPayerID.StartsWith("0"))
						{
                            // Each character is kept as a one-character string and converted to a
                            // number only where it is used.
                            String[] digitos_nif = new String[9];
							int i = 0;
							long num_aux = 0L;

							digitos_nif[0] = Convert.ToString(taxPayerID[0]);
							digitos_nif[1] = Convert.ToString(taxPayerID[1]);
							digitos_nif[2] = Convert.ToString(taxPayerID[2]);
							digitos_nif[3] = Convert.ToString(taxPayerID[3]);
							digitos_nif[4] = Convert.ToString(taxPayerID[4]);
							digitos_nif[5] = Convert.ToString(taxPayerID[5]);
							digitos_nif[6] = Convert.ToString(taxPayerID[6]);
							digitos_nif[7] = Convert.ToString(taxPayerID[7]);
							digitos_nif[8] = Convert.ToString(taxPayerID[8]);

							//
							//       NIF do consumidor - digitos de validação
							//
							// O dígito de controlo do NIF é o 9º dígito; os 8 primeiros dígitos são somados com os seguintes pesos:
							//	     peso:	9,  8,	 7,	  6,	5,	 4,	  3,	2
							// 
							// O dígito de controlo é 11 menos o resto da divisão da soma por 11 (0 se o resultado for 10 ou 11).

							num_aux = (Convert.ToInt32(digitos_nif[0])) * 9;

							// i runs from 2 to 8, pairing digit i−1 with weight 10−i, so digits 2
							// to 8 get weights 8 down to 2 after digit 1's weight 9 above.
							for (i = 2;
					 i <= 8;
					 i++)
							{
								num_aux = num_aux + ((Convert.ToInt32(digitos_nif[i - 1])) * (10 - i));
							}

							// num_aux holds the weighted sum here. A remainder of 0 gives 11 and a
							// remainder of 1 gives 10, and the next test maps both to check digit
							// 0.
							num_aux = 11 - (num_aux % 11);

							if (num_aux >= 10)
								num_aux = 0;

							// Compares with the ninth digit; only a match sets ok, and every other
							// path leaves the initial false.
							if (num_aux == (Convert.ToInt32(digitos_nif[8])))
							{
								ok = true;
							}
						}
						#endregion
					}
				}
			}
			catch
			{}
			#endregion

			return ok;
		}

        private static bool IsValidTaxPayerIDAO(string taxPayerID) 
        {
            // Checks only the length, 9 to 15 characters inclusive, with any characters allowed;
            // it expects a non-null string because there is no catch here.
            return taxPayerID.Length >= 9 && taxPayerID.Length <= 15;
        }

        private static bool IsValidTaxPayerIDCV(string taxPayerID) 
        {
            // Exactly nine digits with a non-zero first digit; nothing is trimmed, so " 123456789"
            // fails.
            return new Regex(@"^([1-9][0-9]{8})$").IsMatch(taxPayerID);
        }

        private static bool IsValidTaxPayerIDCVForeign(string taxPayerID) 
        {
            // Length-only check, 5 to 20 characters inclusive; it expects a non-null string.
            return taxPayerID.Length >= 5 && taxPayerID.Length <= 20;
        }

        #endregion

        public static TACommunicationResult TACommunicate(TACommunicationSettings settings)
        {
            // Every outcome, including exceptions, comes back inside this result instead of being
            // thrown to the caller.
            TACommunicationResult result = new TACommunicationResult();

            try
            {
                string TACommunicationEncryptedPassword;
                string EncryptedNonce;
                string EncryptedCreated;
                // Encrypts the password and timestamp with a fresh random key. If that fails, all
                // three outputs are empty strings and the request is still built and sent.
                TACommunicationEncrypt(settings.TimeZoneAddHour, settings.Password, out TACommunicationEncryptedPassword, out EncryptedNonce, out EncryptedCreated);

                // Wraps the caller's body in a SOAP envelope whose header carries the username
                // token.
                string XMLContent = TACommunicationGenerateFullXMLContent(settings.User, TACommunicationEncryptedPassword, EncryptedNonce, EncryptedCreated, settings.EnvelopeNamespaces, settings.HeaderNamespace, settings.BodyXMLContent);

                // True only when the HTTP exchange completed. On an HTTP error status
                // TASendContent returns false but still fills ResultXML with the error body, which
                // the else branch parses as a SOAP fault.
                if (TASendContent(settings.URL, settings.SOAPAction, XMLContent, out result.ResultXML, out result.ResultException, settings.LogOperationCallback))
                {
                    // With XmlResolver set to null, LoadXml does not fetch external DTDs or
                    // entities referenced by the reply.
                    XmlDocument responseDocument = new XmlDocument() { XmlResolver = null };
                    responseDocument.LoadXml(result.ResultXML);

                    XmlNamespaceManager namespaceManager = new XmlNamespaceManager(responseDocument.NameTable);
                    // Each entry is a [prefix, uri] pair; ResponseStatusElements and the
                    // ReturnCode paths must use these prefixes.
                    foreach (string[] responseNamespace in settings.ResponseNamespaces)
                    {
                        namespaceManager.AddNamespace(responseNamespace[0], responseNamespace[1]);
                    }

                    // ResponseStatusElements is an XPath evaluated from the root element. An
                    // invalid expression throws and ends in the catch below with ResultException
                    // set.
                    XmlNodeList statusNodes = responseDocument.DocumentElement.SelectNodes(settings.ResponseStatusElements, namespaceManager);
                    if (statusNodes != null)
                    {
                        foreach (XmlNode statusNode in statusNodes)
                        {
                            string statusPath = "";
                            // ReturnCode may sit directly under the status node or one level down
                            // in ResponseStatus; this first lookup decides which path the
                            // ReturnCode and ReturnMessage queries use.
                            if (statusNode.SelectSingleNode(statusPath + "ReturnCode", namespaceManager) == null)
                                statusPath = "ResponseStatus/";

                            XmlNode returnCodeNode = statusNode.SelectSingleNode(statusPath + "ReturnCode", namespaceManager);
                            int returnCode;
                            // A missing or non-numeric code adds no entry for this node.
                            if (returnCodeNode != null && int.TryParse(returnCodeNode.InnerText, out returnCode))
                            {
                                string returnMessage = "";
                                XmlNode returnMessageNode = statusNode.SelectSingleNode(statusPath + "ReturnMessage", namespaceManager);
                                if (returnMessageNode != null)
                                    returnMessage = returnMessageNode.InnerText;

                                result.ResultCodes.Add(new cTACommunicationReturnCode() { ReturnCode = returnCode, ReturnMessage = returnMessage });
                            }

                            // If several status nodes carry ATDocCodeID, the last one read wins.
                            XmlNode docCodeIDNode = statusNode.SelectSingleNode("ATDocCodeID", namespaceManager);
                            if (docCodeIDNode != null)
                                result.TADocCodeID = docCodeIDNode.InnerText;

                            // The infoSerie and infoResultOper queries use unprefixed names
                            // without the namespace manager, so they only match elements in no
                            // namespace.
                            XmlNodeList serialNodes = statusNode.SelectNodes("infoSerie");
                            if (serialNodes != null)
                            {
                                foreach (XmlNode serialNode in serialNodes)
                                {
                                    SerialInfo serialInfo = new SerialInfo();
                                    serialInfo.Serial = serialNode.GetInnerText("serie");
                                    serialInfo.SerialType = serialNode.GetInnerText("tipoSerie");
                                    serialInfo.DocumentClass = serialNode.GetInnerText("classeDoc");
                                    serialInfo.DocumentTypeSAFTCode = serialNode.GetInnerText("tipoDoc");
                                    serialInfo.InitialSequence = serialNode.GetInt32("numInicialSeq");
                                    // Any exception while reading a serial ends in the outer
                                    // catch; the result keeps whatever was gathered before it, and
                                    // ResultException is set.
                                    serialInfo.InitialDate = serialNode.GetDateTime("dataInicioPrevUtiliz").Value;
                                    serialInfo.ProcessingMedium = serialNode.GetInnerText("meioProcessamento");
                                    serialInfo.SoftwareCertificationNumber = serialNode.GetInt32("numCertSWFatur");
                                    serialInfo.ValidationCode = serialNode.GetInnerText("codValidacaoSerie");
                                    serialInfo.RegisterDate = serialNode.GetDateTime("dataRegisto").Value;
                                    serialInfo.Status = serialNode.GetInnerText("estado");

                                    // StatusReason comes from "motivoEstado" if present, else from
                                    // "justificacao", else it keeps its empty default.
                                    if (serialNode.GetInnerText("motivoEstado") != null)
                                        serialInfo.StatusReason = serialNode.GetInnerText("motivoEstado");
                                    else if (serialNode.GetInnerText("justificacao") != null)
                                        serialInfo.StatusReason = serialNode.GetInnerText("justificacao");

                                    serialInfo.StatusDate = serialNode.GetDateTime("dataEstado").Value;
                                    serialInfo.TaxpayerID = serialNode.GetInnerText("nifComunicou");

                                    result.SerialInfos.Add(serialInfo);
                                }
                            }

                            // Each operation result with a numeric code adds a ResultCodes entry;
                            // a missing message leaves ReturnMessage null.
                            XmlNodeList operationResultNodes = statusNode.SelectNodes("infoResultOper");
                            if (operationResultNodes != null)
                            {
                                foreach (XmlNode operationResultNode in operationResultNodes)
                                {
                                    XmlNode operationCodeNode = operationResultNode.SelectSingleNode("codResultOper");
                                    int operationCode;
                                    if (operationCodeNode != null && int.TryParse(operationCodeNode.InnerText, out operationCode))
                                    {
                                        cTACommunicationReturnCode operationReturnCode = new cTACommunicationReturnCode();
                                        operationReturnCode.ReturnCode = operationCode;

                                        XmlNode operationMessageNode = operationResultNode.SelectSingleNode("msgResultOper");
                                        if (operationMessageNode != null)
                                            operationReturnCode.ReturnMessage = operationMessageNode.InnerText;

                                        result.ResultCodes.Add(operationReturnCode);
                                    }
                                }
                            }

                            // The invoice, work and payment responses use their own namespace,
                            // bound here to prefix x for the lookups below.
                            string documentsNamespace = "http://factemi.at.min_financas.pt/documents";
                            XmlNamespaceManager documentsNamespaceManager = new XmlNamespaceManager(responseDocument.NameTable);
                            documentsNamespaceManager.AddNamespace("x", documentsNamespace);

                            XmlNode responseNode = null;
                            // Tries each known response element in turn and stops at the first one
                            // found, so a status node yields at most one entry from this block.
                            foreach (string responseElement in new string[] { "RegisterInvoiceResponse", "ChangeInvoiceStatusResponse", "DeleteInvoiceResponse", "RegisterWorkResponse", "ChangeWorkStatusResponse", "DeleteWorkResponse", "RegisterPaymentResponse", "ChangePaymentStatusResponse", "DeletePaymentResponse" })
                            {
                                responseNode = statusNode.SelectSingleNode("x:" + responseElement + "/x:Response", documentsNamespaceManager);
                                if (responseNode != null)
                                    break;
                            }

                            if (responseNode != null)
                            {
                                // The code, message and operation time come from the x-prefixed
                                // children of the matched Response element.
                                result.ResultCodes.Add(new cTACommunicationReturnCode()
                                {
                                    ReturnCode = responseNode.GetInt32("x:CodigoResposta", documentsNamespaceManager),
                                    ReturnMessage = responseNode.GetInnerText("x:Mensagem", documentsNamespaceManager),
                                    OperationDateTime = responseNode.GetDateTime("x:DataOperacao", documentsNamespaceManager)
                                });
                            }
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(result.ResultXML))
                {
                    // Reached only when sending failed but a body came back. A body that is not
                    // XML throws in LoadXml, and that exception replaces the send exception in
                    // ResultException.
                    XmlDocument faultDocument = new XmlDocument() { XmlResolver = null };
                    faultDocument.LoadXml(result.ResultXML);

                    XmlNamespaceManager faultNamespaceManager = new XmlNamespaceManager(faultDocument.NameTable);
                    faultNamespaceManager.AddNamespace("SOAP-ENV", "http://schemas.xmlsoap.org/soap/envelope/");

                    string faultMessage = "";

                    // faultcode, faultstring and detail are unqualified children of the SOAP 1.1
                    // Fault element, so the paths give them no prefix.
                    XmlNode faultCodeNode = faultDocument.DocumentElement.SelectSingleNode("SOAP-ENV:Body/SOAP-ENV:Fault/faultcode", faultNamespaceManager);
                    // The parts are joined with bold labels and <br /> separators, so the message
                    // contains HTML markup.
                    if (faultCodeNode != null)
                        faultMessage += string.Format("<b>faultcode:</b> {0}<br />", faultCodeNode.InnerText);

                    XmlNode faultStringNode = faultDocument.DocumentElement.SelectSingleNode("SOAP-ENV:Body/SOAP-ENV:Fault/faultstring", faultNamespaceManager);
                    if (faultStringNode != null)
                        faultMessage += string.Format("<b>faultstring:</b> {0}<br />", faultStringNode.InnerText);

                    XmlNode faultDetailNode = faultDocument.DocumentElement.SelectSingleNode("SOAP-ENV:Body/SOAP-ENV:Fault/detail", faultNamespaceManager);
                    if (faultDetailNode != null)
                        faultMessage += string.Format("<b>faultdetail:</b> {0}<br />", faultDetailNode.InnerText);

                    // A fault entry has a null ReturnCode, which sets it apart from coded replies;
                    // if none of the three parts exists, no entry is added.
                    if (!string.IsNullOrEmpty(faultMessage))
                        result.ResultCodes.Add(new cTACommunicationReturnCode() { ReturnCode = null, ReturnMessage = faultMessage });
                }
            }
            catch (Exception Ex)
            {
                result.ResultException = Ex;
            }

            return result;
        }

        private static void TACommunicationEncrypt(int TimeZoneAddHour, string TACommunicationPassword, out string TACommunicationEncryptedPassword, out string EncryptedNonce, out string EncryptedCreated)
        {
            try
            {
                //gera a parte "aleatoria" do conteudo encriptado
                byte[] customkey = new byte[16];
                // Sixteen random bytes make a 128-bit key that is new for every request.
                new RNGCryptoServiceProvider().GetBytes(customkey);                

                // Create a symmetric algorithm.
                SymmetricAlgorithm key = SymmetricAlgorithm.Create();
                // SymmetricAlgorithm.Create() returns the platform's default symmetric algorithm.
                // Key and IV are the same bytes here, and ECB mode does not use the IV.
                key.Key = customkey;
                key.IV = customkey;
                key.Mode = CipherMode.ECB;
                // PKCS7 padding makes the ciphertext a whole number of blocks; e.g. a 10-character
                // password encrypts to one 16-byte block.
                key.Padding = PaddingMode.PKCS7;

                //Dados comunicacao com TA
                MemoryStream msPassword = new MemoryStream();
                // Disposing the StreamWriter flushes it (UTF-8, no BOM) and closes the
                // CryptoStream, which writes the final padded block. ToArray must come after the
                // using block, or that last block would be absent.
                using (StreamWriter swEncryptPassword = new StreamWriter(new CryptoStream(msPassword, key.CreateEncryptor(key.Key, key.IV), CryptoStreamMode.Write)))
                {
                    swEncryptPassword.Write(TACommunicationPassword);
                }
                TACommunicationEncryptedPassword = Convert.ToBase64String(msPassword.ToArray());

                MemoryStream msCreated = new MemoryStream();
                using (StreamWriter swEncryptCreated = new StreamWriter(new CryptoStream(msCreated, key.CreateEncryptor(key.Key, key.IV), CryptoStreamMode.Write)))
                {
                    // The timestamp is UTC plus TimeZoneAddHour hours, written in the sortable "s"
                    // pattern with "Z" appended; e.g. 10:00:00 UTC with an offset of 1 is written
                    // as …T11:00:00Z.
                    DateTime d = DateTime.UtcNow;
                    d = d.AddHours(TimeZoneAddHour);
                    swEncryptCreated.Write(d.ToString("s") + "Z");
                }
                EncryptedCreated = Convert.ToBase64String(msCreated.ToArray());

                // The public key comes from the TACommunicationPublicKeyCertificate content, and
                // on first use this call triggers Reload.
                X509Certificate2 xc = new X509Certificate2(GetCertificateContent(eCertificationType.TACommunicationPublicKeyCertificate));

                RSACryptoServiceProvider RSA = new RSACryptoServiceProvider();
                RSA.FromXmlString(xc.PublicKey.Key.ToXmlString(false));
                // Passing false to Encrypt selects PKCS#1 v1.5 padding; the encrypted symmetric
                // key is what goes into the Nonce field.
                EncryptedNonce = Convert.ToBase64String(RSA.Encrypt(key.Key, false));

            }
            catch
            {
                // Any failure, such as an unreadable certificate, blanks all three values instead
                // of throwing.
                TACommunicationEncryptedPassword = "";
                EncryptedNonce = "";
                EncryptedCreated = "";
            }
            
        }

        private static string TACommunicationGenerateFullXMLContent(string TACommunicationUser, string TACommunicationEncryptedPassword, string EncryptedNonce, string EncryptedCreated,  List<string[]> envelopeNamespaces, string headerNamespace, string BodyXMLContent)
        {
            StringBuilder XMLContent = new StringBuilder();
            XMLContent.Append("<?xml version='1.0' encoding='UTF-8'  standalone='no'?>");
            XMLContent.Append("<S:Envelope");
            foreach (var envelopeNamespace in envelopeNamespaces)
            {
                // Each namespace pair is written as an attribute without escaping. The root is
                // always S:Envelope, so the list must declare prefix S, as the default in
                // TACommunicationSettings does.
                XMLContent.Append(" xmlns:" + envelopeNamespace[0] + "='" + envelopeNamespace[1] + "'");
            }            
            XMLContent.Append(">");
            // The Header element takes headerNamespace as its prefix, which must be one of the
            // declared envelope prefixes.
            XMLContent.Append("<" + headerNamespace + ":Header>");
            XMLContent.Append("<wss:Security xmlns:wss='http://schemas.xmlsoap.org/ws/2002/12/secext'>");
            XMLContent.Append("<wss:UsernameToken>");
            // The user and the encoded values are inserted as is, so they must not contain XML
            // markup characters; Base64 values never do.
            XMLContent.Append("<wss:Username>" + TACommunicationUser + "</wss:Username>");
            XMLContent.Append("<wss:Password>" + TACommunicationEncryptedPassword + "</wss:Password>");
            XMLContent.Append("<wss:Nonce>" + EncryptedNonce + "</wss:Nonce>");
            XMLContent.Append("<wss:Created>" + EncryptedCreated + "</wss:Created>");
            XMLContent.Append("</wss:UsernameToken>");
            XMLContent.Append("</wss:Security>");
            XMLContent.Append("</" + headerNamespace + ":Header>");
            // BodyXMLContent must be the complete Body element with its own prefix, because it is
            // inserted verbatim between the header and the closing tag.
            XMLContent.Append(BodyXMLContent);
            XMLContent.Append("</S:Envelope>");
            return XMLContent.ToString();
        }

        public static bool TACheckCertificatesExpirationDate(out DateTime ProductionExpirationDate, out DateTime TestExpirationDate, out DateTime TAPublicKeyExpirationDate, out Exception TACheckException)
        {
            ProductionExpirationDate = DateTime.MinValue;
            TestExpirationDate = DateTime.MinValue;
            TAPublicKeyExpirationDate = DateTime.MinValue;
            TACheckException = null;

            try
            {
                X509Certificate2 xc = new X509Certificate2();
                // The production password is stored encrypted and decrypted here, while the test
                // password is used directly.
                ImportCertificate(ref xc, GetCertificateContent(eCertificationType.ProductionTACommunicationPFXCertificate), Encryption.GenericDecryptWithKey(CertificationToolsCertificates.ProductionTACommunicationEncryptedPFXPassword));
                // GetExpirationDateString gives a local-time string in the current culture, and
                // Convert.ToDateTime parses it back in that culture. If the import failed, xc is
                // still the empty certificate created above, reading its date throws, and the
                // method returns false with TACheckException set.
                ProductionExpirationDate = Convert.ToDateTime(xc.GetExpirationDateString());
                xc = null;

                xc = new X509Certificate2();
                ImportCertificate(ref xc, GetCertificateContent(eCertificationType.TestTACommunicationPFXCertificate), CertificationToolsCertificates.TestTACommunicationPFXPassword);
                TestExpirationDate = Convert.ToDateTime(xc.GetExpirationDateString());
                xc = null;

                xc = new X509Certificate2();
                // The public-key certificate is imported with the test PFX password, the same
                // pairing GetCertificate uses.
                ImportCertificate(ref xc, GetCertificateContent(eCertificationType.TACommunicationPublicKeyCertificate), CertificationToolsCertificates.TestTACommunicationPFXPassword);
                TAPublicKeyExpirationDate = Convert.ToDateTime(xc.GetExpirationDateString());

                // True only when all three dates were read. On false, dates read before the
                // failure keep their values and the rest stay DateTime.MinValue.
                return true;
            }
            catch (Exception Ex)
            {
                TACheckException = Ex;
            }


            return false;
        }

        public static bool IsTATestServer(string URL)
        {
            // A URL counts as a test server when it contains ":7" anywhere; null is treated as
            // empty and gives false.
            return ((URL ?? "").IndexOf(":7") >= 0); 
        }

        public static string GetTestServer(string URL)
        {
            // Replaces every ":4" in the string, not just the one before the port; e.g. port 401
            // becomes 701. Null gives an empty string.
            return (URL ?? "").Replace(":4", ":7");
        }

	    private static bool TASendContent(string URL, string SOAPAction, string XMLContent, out string resultXML, out Exception resultException, Action<string> logOperationCallback = null)
        {
            bool result = false;
            resultXML = "";
            resultException = null;

            // Outside production, every URL is rewritten to the test server first, so
            // IsTATestServer below then picks the test certificate.
            if (!Global.IsProduction())
                URL = CertificationTools.GetTestServer(URL);

            // The request is created before the try, so a malformed URL throws straight to the
            // caller instead of going into resultException.
            HttpWebRequest hwrRequest = (HttpWebRequest)WebRequest.Create(URL);

            try
            {
                byte[] certificateContent;
                string Password;

                // select the certificate content and password depending on the target http server
                if (CertificationTools.IsTATestServer(URL))
                {
                    // Certificate and password are chosen from the final URL: the test PFX for
                    // ":7" addresses, and the production PFX with its decrypted password
                    // otherwise.
                    certificateContent = GetCertificateContent(eCertificationType.TestTACommunicationPFXCertificate);
                    Password = CertificationToolsCertificates.TestTACommunicationPFXPassword;
                }
                else
                {
                    certificateContent = CertificationTools.GetCertificateContent(eCertificationType.ProductionTACommunicationPFXCertificate);
                    Password = Encryption.GenericDecryptWithKey(CertificationToolsCertificates.ProductionTACommunicationEncryptedPFXPassword);
                }
                
                if (!string.IsNullOrEmpty(SOAPAction))
                    hwrRequest.Headers.Add("SOAPAction", SOAPAction);

                X509Certificate2 xc = new X509Certificate2();
                // ImportCertificate does not throw on failure; xc then stays the empty instance
                // and is attached as is.
                ImportCertificate(ref xc, certificateContent, Password);

                hwrRequest.ClientCertificates.Add(xc);
                hwrRequest.Method = "POST";
                hwrRequest.ContentType = "text/xml; charset=utf-8";
                hwrRequest.Accept = "text/xml";

                // The body is UTF-8, matching the charset in ContentType and the prolog written by
                // the envelope builder. ContentLength is set to the byte count before the request
                // stream is opened.
                byte[] Packagebytes = UTF8Encoding.UTF8.GetBytes(XMLContent);
                hwrRequest.ContentLength = Packagebytes.Length;
                System.IO.Stream requestStream = hwrRequest.GetRequestStream();
                requestStream.Write(Packagebytes, 0, Packagebytes.Length);
                requestStream.Close();

                // GetResponse throws WebException for HTTP error statuses, which lands in the
                // catch below instead of returning.
                HttpWebResponse hwrResposta = (HttpWebResponse)hwrRequest.GetResponse();
                System.IO.Stream dataStream = hwrResposta.GetResponseStream();
                StreamReader reader = new StreamReader(dataStream);
                // A StreamReader with no encoding given reads UTF-8 unless the body starts with a
                // byte-order mark.
                string transmissionReturn = reader.ReadToEnd();
                reader.Close();
                dataStream.Close();
                hwrResposta.Close();
                
                resultXML = transmissionReturn;
                result = true;
            }

            catch (WebException webex) 
            { 
                // For protocol errors, the server's error body is kept in resultXML while the
                // method still returns false; other statuses, such as timeouts, leave resultXML
                // empty. Exceptions that are not WebException skip the logging below and reach the
                // caller's catch.
                resultException = webex;
                if (webex.Status == WebExceptionStatus.ProtocolError) 
                { 
                    using (StreamReader sr = new StreamReader(webex.Response.GetResponseStream())) 
                        resultXML = sr.ReadToEnd(); 
                } 
            } 

            // The log text combines URL, method, content type, the full request XML and the
            // response or exception text; it is produced both on success and after a WebException.
            if (logOperationCallback != null)
            {
                string content = resultXML;
                if (resultException != null)
                {
                    if (content.HasContent())
                        content += Environment.NewLine;

                    content += "   Exception:" + Environment.NewLine;
                    Exception ex = resultException;

                    // Walks the InnerException chain so that every nested message appears indented
                    // on its own line.
                    while (ex != null)
                    {
                        content += "      " + ex.Message + Environment.NewLine;
                        ex = ex.InnerException;
                    }
                }

                logOperationCallback.Invoke("*** TA request ***" + Environment.NewLine +
                                            "URL: " + URL + Environment.NewLine +
                                            "Method: " + hwrRequest.Method + Environment.NewLine +
                                            "ContentType: " + hwrRequest.ContentType + Environment.NewLine +
                                            "Content:" + Environment.NewLine +
                                            XMLContent + Environment.NewLine +
                                            "Response:" + Environment.NewLine +
                                            content + Environment.NewLine);
            }

            return result;
        }

        public static Exception LoadCertificate(string filename, Stream fileStream, string password, out cRawCertificate certificate)
        {
            // Reads fileStream.Length bytes from the current position with one Read call; Length
            // requires a seekable stream.
            byte[] fileContent = new byte[fileStream.Length];
            fileStream.Read(fileContent, 0, fileContent.Length);

            return LoadCertificate(filename, fileContent, password, out certificate);
        }

        public static Exception LoadCertificate(string filename, string password, out cRawCertificate certificate)
        {
            // Reads the whole file; the result keeps only the file name, without its directory.
            return LoadCertificate(filename, File.ReadAllBytes(filename), password, out certificate);
        }

        public static Exception LoadCertificate(string filename, byte[] fileContent, string password, out cRawCertificate certificate)
        {
            // certificate is set to null first, so the out parameter has a value even when
            // building the object throws.
            certificate = null;

            try
            {
                // The plain password is not kept; only its GenericEncryptWithKey form is stored
                // next to the raw bytes.
                certificate = new cRawCertificate()
                {
                    Filename = Path.GetFileName(filename),
                    Content = fileContent,
                    EncryptedPassword = Encryption.GenericEncryptWithKey(password),
                    X509Certificate2 = new X509Certificate2()
                };

                // ImportCertificate catches its own failures, so a wrong password raises no
                // exception here: the method returns null and X509Certificate2 stays the empty
                // instance created above.
                ImportCertificate(ref certificate.X509Certificate2, certificate.Content, password);
            }
            catch (Exception Ex)
            {
                return Ex;
            }

            return null;
        }

        private static void ImportCertificate(ref X509Certificate2 certificate, byte[] rawdata, string password)
        {
            try
            {
                // Tries the machine key store first and falls back to the user key store; the flag
                // decides where the private key of a PFX is kept.
                certificate = new X509Certificate2(rawdata, password, X509KeyStorageFlags.MachineKeySet);
            }
            catch
            {
                try
                {
                    // If both attempts fail, the ref argument keeps whatever the caller passed in.
                    certificate = new X509Certificate2(rawdata, password, X509KeyStorageFlags.UserKeySet);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Everything TACommunicate gathered: parsed codes and serials, the raw reply and any
        /// exception. An empty ResultCodes list with a null ResultException can still come from a
        /// reply whose status nodes matched nothing.
        /// </summary>
        public class TACommunicationResult
        {
            /// <summary>
            /// Holds coded replies, operation results, namespaced Response entries and SOAP faults,
            /// in the order they were read.
            /// </summary>
            public List<cTACommunicationReturnCode> ResultCodes = new List<cTACommunicationReturnCode>();

            /// <summary>
            /// The last ATDocCodeID found across all status nodes, or empty if none was found.
            /// </summary>
            public string TADocCodeID = "";
            /// <summary>
            /// Raw reply body, also set for HTTP error replies; empty when nothing came back.
            /// </summary>
            public string ResultXML = "";
            public Exception ResultException;
            public List<SerialInfo> SerialInfos = new List<SerialInfo>();
        }

        /// <summary>
        /// ReturnCode is null only for SOAP-fault entries; OperationDateTime is filled only from
        /// the namespaced Response elements.
        /// </summary>
        public class cTACommunicationReturnCode
        {
            public int? ReturnCode;
            public string ReturnMessage;
            public DateTime? OperationDateTime;
        }

        /// <summary>
        /// Input for TACommunicate; URL, BodyXMLContent and ResponseStatusElements come from the
        /// caller, while the envelope namespace and header prefix have defaults.
        /// </summary>
        public class TACommunicationSettings
        {
            /// <summary>
            /// Hours added to UTC before the Created timestamp is encrypted.
            /// </summary>
            public int TimeZoneAddHour;
            public string URL;
            public string SOAPAction = "";
            public string User = "";
            public string Password = "";
            /// <summary>
            /// [prefix, uri] pairs. The default declares the SOAP 1.1 envelope namespace under
            /// prefix S, which the envelope builder needs for its root element.
            /// </summary>
            public List<string[]> EnvelopeNamespaces = new List<string[]> { new string[] { "S", "http://schemas.xmlsoap.org/soap/envelope/" } };
            /// <summary>
            /// [prefix, uri] pairs registered for the ResponseStatusElements query and the
            /// ReturnCode lookups.
            /// </summary>
            public List<string[]> ResponseNamespaces = new List<string[]>();
            /// <summary>
            /// When set, it receives one formatted log text per request.
            /// </summary>
            public Action<string> LogOperationCallback;
            /// <summary>
            /// Prefix written on the Header element; it must be declared in EnvelopeNamespaces.
            /// </summary>
            public string HeaderNamespace = "S";
            /// <summary>
            /// XPath evaluated from the reply's root element that selects the status nodes parsed
            /// by TACommunicate.
            /// </summary>
            public string ResponseStatusElements = "";
            /// <summary>
            /// The complete SOAP Body element, inserted verbatim.
            /// </summary>
            public string BodyXMLContent = "";
            public string ErrorMessage = "";
        }

        /// <summary>
        /// Filled from one "infoSerie" element of a reply; TACommunicate never sets
        /// DocumentSerialID, so it stays null there.
        /// </summary>
        public class SerialInfo
        {
            public int? DocumentSerialID;
            public string Serial;
            public string SerialType; // eSerialType <-> N: Normal , F: Formação, R: Recuperar

            public string DocumentClass; // SI: Documentos Comerciais (Faturas ... etc), MG: Documentos de Transporte, WD: Motas de Crédito/Débito, PY: Recibo
            public string DocumentTypeSAFTCode;

            public int InitialSequence;
            public DateTime InitialDate;

            public string ProcessingMedium;
            public int SoftwareCertificationNumber;
            public string ValidationCode; // O campo „V33‟ do certificado da série contém o código de validação.  O código de validação deve ser preservado em todas as operações/comunicações. 
            public DateTime RegisterDate;

            public string Status; // A - Ativo, N - Anulado, F - Finalizado
            public DateTime StatusDate;
            /// <summary>
            /// Stays empty unless the reply has "motivoEstado" or "justificacao".
            /// </summary>
            public string StatusReason = "";

            public string TaxpayerID;
        }

		/// <summary>
		/// Returned by CheckATCUDSettings, one value per stage in time order.
		/// </summary>
		public enum ATCUDSettingsResult
		{
			NotRequired,
			WarnIfNotCorrect,
            Mandatory
		}

        /// <summary>
        /// Letter values compared against SerialInfo.Status.
        /// </summary>
        public static class SerialStatus
        {
            public readonly static string Ative = "A";
            public readonly static string Deleted = "N";
            public readonly static string Finalized = "F";
        }

        /// <summary>
        /// Letter values compared against SerialInfo.SerialType.
        /// </summary>
        public static class SerialType
        {
            public readonly static string Normal = "N";
            public readonly static string Formation = "F";
            public readonly static string Recover = "R";
        }

        public static class SerialProcessingMedium
        {
            public readonly static string InvoiceSoftware = "PI"; // Programa de Facturação
            public readonly static string FinantialPortal = "PF"; // Portal das finanças
            public readonly static string OtherElectronicMedium = "OM"; // Outros
        }



        public static class SerialDeleteReason
        {
            public readonly static string RegisteringError = "ER";
        }

        /// <summary>
        /// Values GetDocumentClass returns for each SAF-T group.
        /// </summary>
        public static class SerialDocumentClass
        {
            public readonly static string Comercial = "SI";
            public readonly static string Transport = "MG";
            public readonly static string Check = "WD";
            public readonly static string Payment = "PY";
        }

        public static bool RequiresCancelReason(eCertificationCountry certificationCountry, eEntityType entityType, eTransactionType transactionType, string SAFTCode, bool requiresRetailDocumentCancelReasonFromConfig)
        {
            bool RequiresCancelReason = false;

            // Customers in Normal or StockTransfer transactions follow the configuration flag;
            // every other entity or transaction type starts from false.
            if (entityType == eEntityType.Customer)
            {
                if (transactionType == eTransactionType.Normal || transactionType == eTransactionType.StockTransfer) 
                    RequiresCancelReason = requiresRetailDocumentCancelReasonFromConfig;
            }
            // Applied last, so for Portugal it overrides the configuration-based value with true
            // whenever a SAF-T code is present. Example: a Portuguese supplier document with code
            // "FT" gives true, and an Angolan customer document with the flag off gives false.
            if (certificationCountry == eCertificationCountry.Portugal && SAFTCode.HasContent())
                RequiresCancelReason = true;

            return RequiresCancelReason;
        }
        #endregion







        /// <summary>
        /// Rebuilds the certificate dictionary: each type starts with its built-in bytes and
        /// password, and with a non-empty root a file under &lt;root&gt;/Certificates replaces the
        /// bytes. A read error keeps the built-in bytes. Each certificate is then imported once to
        /// record NotAfter.
        /// </summary>
        public static void Reload(string root = "")
        {
            // Clearing first lets the Add below work without duplicate-key errors when Reload runs
            // again.
            Certificates.Clear();

            foreach (eCertificationType certificationType in Enum.GetValues(typeof(eCertificationType)).Cast<eCertificationType>())
            {
                cCertificate certificate = GetCertificate(certificationType);
                // An empty root skips the file lookup, which is how the lazy load in
                // GetCertificateContent keeps the built-in certificates.
                if (!string.IsNullOrEmpty(root))
                {
                    // The alternative file takes priority, and the ".w4c" file is tried only when
                    // it is absent or the type has none. A failed read of the alternative file
                    // does not fall back to the ".w4c" file.
                    if (!string.IsNullOrEmpty(certificate.AlternativeFilename) && File.Exists(Path.Combine(root, "Certificates", certificate.AlternativeFilename)))
                    {
                        try
                        {
                            certificate.FileContent = File.ReadAllBytes(Path.Combine(root, "Certificates", certificate.AlternativeFilename));
                            certificate.IsInternal = false;
                            certificate.UsingAlternativeFilename = true;
                        }
                        catch
                        {
                        }
                    }
                    else if (File.Exists(Path.Combine(root, "Certificates", certificate.Filename)))
                    {
                        try
                        {
                            certificate.FileContent = File.ReadAllBytes(Path.Combine(root, "Certificates", certificate.Filename));
                            certificate.IsInternal = false;
                        }
                        catch
                        {
                        }
                    }
                }

                X509Certificate2 xc = new X509Certificate2();
                // Imported with the type's password from GetCertificate, so a replacement file
                // must use that same password.
                ImportCertificate(ref xc, certificate.Content, certificate.Password);
                certificate.NotAfter = xc.NotAfter;

                Certificates.Add(certificationType, certificate);
            }
        }

        /// <summary>
        /// Array copy of what Reload loaded; empty until the first Reload or GetCertificateContent
        /// call.
        /// </summary>
        public static cCertificate[] GetCertificates()
        {
            return Certificates.Values.ToArray();
        }

        /// <summary>
        /// Creates the record with built-in bytes and the password from
        /// CertificationToolsCertificates; the public-key certificate shares the test PFX password,
        /// and the production password is decrypted here.
        /// </summary>
        private static cCertificate GetCertificate(eCertificationType certificationType)
        {
            cCertificate certificate = new cCertificate(certificationType);
            switch (certificationType)
            {
                case eCertificationType.TACommunicationPublicKeyCertificate:
                    certificate.HardCodedContent = CertificationToolsCertificates.TACommunicationPublicKeyCertificate;
                    certificate.Password = CertificationToolsCertificates.TestTACommunicationPFXPassword;
                    break;

                case eCertificationType.TestTACommunicationPFXCertificate:
                    certificate.HardCodedContent = CertificationToolsCertificates.TestTACommunicationPFXCertificate;
                    certificate.Password = CertificationToolsCertificates.TestTACommunicationPFXPassword;
                    certificate.WarnWhenExpiring = false;
                    break;

                case eCertificationType.ProductionTACommunicationPFXCertificate:
                    certificate.HardCodedContent = CertificationToolsCertificates.ProductionTACommunicationPFXCertificate;
                    certificate.Password = Encryption.GenericDecryptWithKey(CertificationToolsCertificates.ProductionTACommunicationEncryptedPFXPassword);
                    break;
            }

            return certificate;
        }

        private static byte[] GetCertificateContent(eCertificationType certificationType)
        {
            // Lazy initialisation: the first caller loads the built-in certificates with no file
            // overrides.
            if (!Certificates.Any())
                Reload("");

            // A missing type is logged, and the indexer below then throws KeyNotFoundException.
            if (!Certificates.ContainsKey(certificationType))
                BackgroundWork.DiskLog(true, "Certificate not found: " + certificationType.ToString());

            // Returns the stored array itself through cCertificate.Content, so callers must not
            // change the bytes.
            return Certificates[certificationType].Content;
        }

        /// <summary>
        /// Certificate loaded by LoadCertificate, with its raw bytes and encrypted password; its
        /// accessors read the imported X509Certificate2, which is the empty instance when the
        /// import failed.
        /// </summary>
        public class cRawCertificate
        {
            public string Filename;
            public byte[] Content;
            public string EncryptedPassword;
            public X509Certificate2 X509Certificate2;

            public string GetSubjectCN()
            {
                // Subject and Issuer are distinguished-name strings such as "CN=Name, O=Org";
                // ExtractContent picks the CN part.
                return ExtractContent(X509Certificate2.Subject, "CN");
            }

            public string GetIssuerCN()
            {
                return ExtractContent(X509Certificate2.Issuer, "CN");
            }

            public DateTime GetValidFrom()
            {
                return X509Certificate2.NotBefore;
            }

            public DateTime GetValidTo()
            {
                return X509Certificate2.NotAfter;
            }

            /// <summary>
            /// Splits the name at every comma, then each part at '=', and returns the trimmed value
            /// of the first part whose key matches case-insensitively. Example: "CN=Demo, O=Org,
            /// C=PT" with "cn" gives "Demo". Parts with no '=' or more than one are skipped, and a
            /// value containing a comma is cut at that comma.
            /// </summary>
            private string ExtractContent(string text, string fieldName)
            {
                fieldName = fieldName.Trim().ToUpper();

                foreach (var part in text.Split(new char[] { ',' }))
                {
                    var item = part.Split(new char[] { '=' });
                    if (item.Length == 2)
                    {
                        if (item[0].Trim().ToUpper() == fieldName)
                            return item[1].Trim();
                    }
                }

                // No matching field gives an empty string, not null.
                return "";
            }
        }

        /// <summary>
        /// None is what GetCertificationCountry returns for unrecognised codes; methods with a
        /// default branch give it the same result as Portugal, e.g. GetDefaultTaxPayerID and
        /// GetLocalCurrencyCode.
        /// </summary>
        public enum eCertificationCountry
        {
            None,
            Portugal,
            Angola,
            CapeVerde
        }

        /// <summary>
        /// Stamp tax code of a tax in Cape Verde; the number is the code shown beside its name.
        /// </summary>
        public enum eTaxFeeCVStampTaxCode
        {
            NotDefined = 0,
            CreditOperations = 1,
            InterestPremiumsCommissionsConsideration = 2,
            Warranties = 3,
            Insurance = 4,
            LettersPromissoryNotesBondsMoneyOrders = 5,
            CorporateTransactions = 6,
            NotaryRegistrationProceduralActs = 7,
            AdministrativeActs = 8,
            ContractWritings = 9
        }

        /// <summary>
        /// Case-insensitive through ToUpper; null, empty and any other code give None.
        /// </summary>
        public static eCertificationCountry GetCertificationCountry(string countryCode)
        {
            if (!string.IsNullOrEmpty(countryCode))
            {
                switch (countryCode.ToUpper())
                {
                    case "PT": return eCertificationCountry.Portugal;
                    case "AO": return eCertificationCountry.Angola;
                    case "CV": return eCertificationCountry.CapeVerde;
                }
            }

            return eCertificationCountry.None;
        }

        /// <summary>
        /// Inverse of GetCertificationCountry; None gives an empty string.
        /// </summary>
        public static string GetCountryCode(eCertificationCountry certificationCountry)
        {
            switch (certificationCountry)
            {
                case eCertificationCountry.Portugal: return "PT";
                case eCertificationCountry.Angola: return "AO";
                case eCertificationCountry.CapeVerde: return "CV";
            }

            return "";
        }

        public static bool CountryUsesCertification(string countryCode)
        {
            // The app setting "UsesCertification" set to "0" switches certification off for every
            // country; any other value, or no setting, leaves the decision to the country code.
            if (Global.GetConfigAppSettings("UsesCertification") != null)
            {
                if (Global.GetConfigAppSettings("UsesCertification") == "0")
                    return false;
            }

            return (GetCertificationCountry(countryCode) != eCertificationCountry.None);
        }

		public static string GetApplicationCertification(eCertificationCountry certificationCountry)
		{
			// The number-only value feeds only the non-Angola result, which appends "/AT" to it;
			// Angola returns a fixed full string.
			string applicationCertification = GetApplicationCertificationNumberOnly(certificationCountry);

			if (certificationCountry == eCertificationCountry.Angola)
				return "131/AGT/2019";
			else
				return applicationCertification + "/AT";
		}

		public static string GetApplicationCertificationNumberOnly(eCertificationCountry certificationCountry)
		{
			if (certificationCountry == eCertificationCountry.Angola)
				return "131";
			else
				return "58";
		}

		public static short GetMinimumMonthsToKeepDocuments(eCertificationCountry certificationCountry)
		{
			// 120 months, i.e. ten years, for every country; the parameter does not change the
			// result.
			return 120;
		}

		public static string GetDefaultTaxPayerID(eCertificationCountry certificationCountry)
		{
			// Default ID for customers who have none; Cape Verde has no default, and Portugal and
			// None share the default branch.
			switch (certificationCountry)
			{
				case eCertificationCountry.Angola:
					return "999999999";

				case eCertificationCountry.CapeVerde:
					return "";

				default:
					return "999999990";
			}
		}

		public static string GetLocalCurrencyCode(eCertificationCountry certificationCountry)
		{
			switch (certificationCountry)
			{
				case eCertificationCountry.Angola:
					return "AOA";

				case eCertificationCountry.CapeVerde:
                    return "CVE";

                default:
					return "EUR";
			}
		}

		public static byte GetMaximumArticlePriceDecimalDigits(string currencyCode)
		{
			// Trim and ToUpper make " aoa " match too; every other currency, EUR and CVE included,
			// allows 6 price decimals.
			if (currencyCode.Trim().ToUpper() == "AOA")
				return 2;
			else
				return 6;
		}

		public static byte GetMaximumDocumentTotalsDecimalDigits(string currencyCode)
		{
			// Same currency test; totals allow 2 decimals for AOA and 4 for everything else.
			if (currencyCode.Trim().ToUpper() == "AOA")
				return 2;
			else
				return 4;
		}

        public static bool AllowContinuousNumbering(eCertificationCountry certificationCountry)
        {
            // Only Angola disallows continuous numbering.
            if (certificationCountry == eCertificationCountry.Angola)
                return false;
            else
                return true;
        }

		public static List<Tuple<string, string>> GetTaxFeeSAFTCodes(eCertificationCountry certificationCountry)
		{
			List<Tuple<string, string>> taxFeeSAFTCodes = new List<Tuple<string, string>>();

			// Angola's list starts with a not-defined entry with an empty code, while other
			// countries start with IVA. Each tuple is (resource ID, SAF-T code).
			if (certificationCountry == eCertificationCountry.Angola)
            {
                taxFeeSAFTCodes.Add(new Tuple<string, string>("TaxFeeSAFTCodeNotDefined", ""));
            }

			taxFeeSAFTCodes.AddRange(new List<Tuple<string, string>> {
				new Tuple<string, string>("TaxFeeSAFTCodeIVA", "IVA"),
				new Tuple<string, string>("TaxFeeSAFTCodeIS", "IS"),
				new Tuple<string, string>("TaxFeeSAFTCodeNS", "NS")
			});

            return taxFeeSAFTCodes;
		}

		public static List<eTaxFeeRateSAFTDesignation> GetTaxFeeRatesSAFTCodes(eCertificationCountry certificationCountry)
		{
			List<eTaxFeeRateSAFTDesignation> taxFeeRatesSAFTCodes = new List<eTaxFeeRateSAFTDesignation>();

			// Each list starts with NotDefined; Angola adds Other, Portugal and None add Middle,
			// and Cape Verde has neither. The switch always replaces the initial empty list.
			switch (certificationCountry)
			{
				case eCertificationCountry.Angola:
					taxFeeRatesSAFTCodes = new List<eTaxFeeRateSAFTDesignation> { 
						eTaxFeeRateSAFTDesignation.NotDefined, 
						eTaxFeeRateSAFTDesignation.Exempt,
						eTaxFeeRateSAFTDesignation.Reduced,
						eTaxFeeRateSAFTDesignation.Normal,
						eTaxFeeRateSAFTDesignation.NotAffected,
						eTaxFeeRateSAFTDesignation.Other };
					break;

				case eCertificationCountry.CapeVerde:
					taxFeeRatesSAFTCodes = new List<eTaxFeeRateSAFTDesignation> { 
						eTaxFeeRateSAFTDesignation.NotDefined, 
						eTaxFeeRateSAFTDesignation.Exempt,
						eTaxFeeRateSAFTDesignation.Reduced,
						eTaxFeeRateSAFTDesignation.Normal,
						eTaxFeeRateSAFTDesignation.NotAffected };
					break;

                default:
					taxFeeRatesSAFTCodes = new List<eTaxFeeRateSAFTDesignation> { 
						eTaxFeeRateSAFTDesignation.NotDefined, 
						eTaxFeeRateSAFTDesignation.Exempt,
						eTaxFeeRateSAFTDesignation.Reduced,
						eTaxFeeRateSAFTDesignation.Middle,
						eTaxFeeRateSAFTDesignation.Normal,
						eTaxFeeRateSAFTDesignation.NotAffected };
					break;
			}

			return taxFeeRatesSAFTCodes;
		}

		public static List<Tuple<string, string>> GetRetemptionAtSourceTaxTypes(eCertificationCountry certificationCountry)
        {
			List<eRetemptionAtSourceTaxType> taxTypes = new List<eRetemptionAtSourceTaxType>();
			if (certificationCountry == eCertificationCountry.Angola)
			{
				taxTypes = new List<eRetemptionAtSourceTaxType> {
					eRetemptionAtSourceTaxType.IRT,
					eRetemptionAtSourceTaxType.II,
					eRetemptionAtSourceTaxType.IS,
					eRetemptionAtSourceTaxType.IVA,
					eRetemptionAtSourceTaxType.IPU,
					eRetemptionAtSourceTaxType.IAC,
					eRetemptionAtSourceTaxType.OU
				};
			}
            else
            {
				taxTypes = new List<eRetemptionAtSourceTaxType> {
					eRetemptionAtSourceTaxType.IRC,
					eRetemptionAtSourceTaxType.IRS,
					eRetemptionAtSourceTaxType.IS
				};
			}

			List<Tuple<string, string>> result = new List<Tuple<string, string>>();
			foreach (eRetemptionAtSourceTaxType tax in taxTypes)
			{
				// Each tuple is (resource ID built from the enum name, numeric enum value as
				// text); e.g. IRT gives ("RetemptionAtSourceTaxTypeIRT", its byte value as a
				// string).
				result.Add(new Tuple<string, string>(string.Format("RetemptionAtSourceTaxType{0}", tax.ToString()), ((byte)tax).ToString()));
			}

			return result;
		}

		public static eRetemptionAtSourceTaxType? GetDefaultRetemptionAtSourceTaxType(eCertificationCountry certificationCountry)
		{
			// Angola defaults to IRT and every other country, None included, to IRC; each default
			// is a member of that country's list above.
			if (certificationCountry == eCertificationCountry.Angola)
				return eRetemptionAtSourceTaxType.IRT;
			else
				return eRetemptionAtSourceTaxType.IRC;
		}

		public static List<Tuple<string, string>> GetPaymentTypeSAFTCodes(eCertificationCountry certificationCountry)
        {
			List<string> paymentTypes = new List<string>();

			if (certificationCountry == eCertificationCountry.Angola)
			{
				// Angola's list lacks LC and TR compared with the other list. Tuples are
				// ("PaymentSAFTCode" + code, code), e.g. ("PaymentSAFTCodeMB", "MB").
				paymentTypes = new List<string> { "CC", "CD", "CH", "CI", "CO", "CS", "DE", "MB", "NU", "OU", "PR", "TB" };
			}
			else
            {
                paymentTypes = new List<string> { "CC", "CD", "CH", "CI", "CO", "CS", "DE", "LC", "MB", "NU", "OU", "PR", "TB", "TR" };
            }

			List<Tuple<string, string>> result = new List<Tuple<string, string>>();
			foreach (string paymentType in paymentTypes)
			{
				result.Add(new Tuple<string, string>("PaymentSAFTCode" + paymentType, paymentType));
			}

			return result;
		}

		public static string GetSAFTFilenameForYear(eCertificationCountry certificationCountry, eEntityType? contentType, int year)
		{
			string result = "";

			if (certificationCountry == eCertificationCountry.Angola)
			{
				// Angola example: year 2020 with a Customer content type gives
				// "SAF-T-AO2020Integral_C.XML"; Supplier adds "_S", and null or any other type
				// adds nothing.
				result = string.Format("SAF-T-AO{0}Integral", year);
				if (contentType != null && contentType == eEntityType.Customer)
					result += "_C";
				else if (contentType != null && contentType == eEntityType.Supplier)
					result += "_S";
			}
			else
				result = string.Format("SAF-T-PT{0}Integral", year);

			// Non-Angola names ignore contentType, e.g. "SAF-T-PT2020Integral.XML".
			return result + ".XML";
		}

		public static string GetSAFTFilenameForPeriod(eCertificationCountry certificationCountry, eEntityType? contentType, DateTime from, DateTime to)
		{
			string result = "";

			if (certificationCountry == eCertificationCountry.Angola)
			{
				// Dates are written as yyyyMMdd, e.g. "SAF-T-AO_20200101_20200131_C.XML" for a
				// Customer export; non-Angola names have no suffix.
				result = string.Format("SAF-T-AO_{0:yyyyMMdd}_{1:yyyyMMdd}", from, to);
				if (contentType != null && contentType == eEntityType.Customer)
					result += "_C";
				else if (contentType != null && contentType == eEntityType.Supplier)
					result += "_S";
			}
			else
				result = string.Format("SAF-T-PT_{0:yyyyMMdd}_{1:yyyyMMdd}", from, to);

			return result + ".XML";
		}

		public static string GetSAFTFilenameMonthlyFormat(eCertificationCountry certificationCountry, eEntityType? contentType, int year)
		{
			string result = "";

			if (certificationCountry == eCertificationCountry.Angola)
			{
				// The doubled braces survive this Format as "{0:00}", leaving a placeholder that
				// GetSAFTFilenameForMonth fills with the month; e.g. year 2020 gives
				// "SAF-T-AO2020{0:00}_C.XML".
				result = string.Format("SAF-T-AO{0}{{0:00}}", year);
				if (contentType != null && contentType == eEntityType.Customer)
					result += "_C";
				else if (contentType != null && contentType == eEntityType.Supplier)
					result += "_S";
			}
			else
				result = string.Format("SAF-T-PT{0}{{0:00}}", year);

			return result + ".XML";
		}

		public static string GetSAFTFilenameForMonth(eCertificationCountry certificationCountry, eEntityType? contentType, int year, int month)
		{
			// Fills the placeholder with a two-digit month; e.g. month 3 of 2020 gives
			// "SAF-T-PT202003.XML" outside Angola.
			return string.Format(GetSAFTFilenameMonthlyFormat(certificationCountry, contentType, year), month);
		}

		public static string GetExportSAFTCustomerTaxPayerID(eCertificationCountry certificationCountry, string taxPayerID)
		{
			// Only Angola replaces a missing ID with the default; other countries return the input
			// as is, null included.
			if (string.IsNullOrEmpty(taxPayerID) && certificationCountry == eCertificationCountry.Angola)
				return GetDefaultTaxPayerID(certificationCountry);
			else
				return taxPayerID;
		}

		public static string GetPrintTaxPayerIDForFinalConsumer(eCertificationCountry certificationCountry)
		{
			if (certificationCountry == eCertificationCountry.Angola)
				return "XXXXXXXXXXX";
			else
				return "----------------";
		}

		public static bool IsValidComercialRegistration(eCertificationCountry certificationCountry, string comercialRegistration)
		{
			if (certificationCountry == eCertificationCountry.Angola)
			{
				// Angola accepts any 1 to 50 characters.
				return (comercialRegistration.Length >= 1 && comercialRegistration.Length <= 50);
			}
			else // Portugal e Cabo Verde
			{
				// Accepts digits only, e.g. "12345", or one token of letters, digits, '-' or '/'
				// followed by a single space and digits, e.g. "ABC/1 123". "ABC 12 34" fails
				// because only one space is allowed, and an empty string fails too.
				return new System.Text.RegularExpressions.Regex(@"^([0-9])+$|^([a-zA-Z0-9-/]+ [0-9]+)$").IsMatch(comercialRegistration);
			}
		}

		public static bool IsValidZipCode(eCertificationCountry certificationCountry, string zipCode)
		{
			if (certificationCountry == eCertificationCountry.Portugal)
			{
				// Portugal needs four digits, a hyphen and three digits, e.g. "1234-567";
				// "1234567" fails. Other countries accept anything, even an empty string.
				return (new System.Text.RegularExpressions.Regex(@"^([0-9]{4}-[0-9]{3})$").IsMatch(zipCode));
			}
			else
			{
				return true;
			}
		}

		public static SoftwareCompany GetSoftwareCompany(eCertificationCountry certificationCountry)
		{
			// Returns one of two SoftwareCompany implementations, chosen only by whether the
			// country is Angola; GetDocumentHeader reads its fields.
			if (certificationCountry == eCertificationCountry.Angola)
				return new ZaltaRio();
			else
				return new belriTo();
		}

		public static string GetDocumentFooter(eCertificationCountry certificationCountry, string signatureCharacters)
		{
			string applicationCertification = GetApplicationCertification(certificationCountry);

			if (certificationCountry == eCertificationCountry.Angola)
            {
                // Angola without signature characters uses a different wording with no leading
                // hyphen; with them, the characters are followed by "-" and the text.
                if (string.IsNullOrEmpty(signatureCharacters))
                    return "Emitido por programa validado n." + applicationCertification;
                else
                    return signatureCharacters + "-Processado por programa validado n." + applicationCertification;
			}
			else
			{
				// Other countries always prefix the signature characters, so an empty value leaves
				// the footer starting with "-".
				return signatureCharacters + "-Processado por programa certificado n.º " + applicationCertification;
			}
        }

        public static string GetReducedDocumentFooter(eCertificationCountry certificationCountry, string signatureCharacters)
        {
            string applicationCertification = GetApplicationCertification(certificationCountry);

			if (certificationCountry == eCertificationCountry.Angola)
			{
				if (string.IsNullOrEmpty(signatureCharacters))
					return "Emitido por programa validado n." + applicationCertification;
				else
					return signatureCharacters + "-Processado por programa validado n." + applicationCertification;
			}
			else
			{
				// The only difference from GetDocumentFooter is "n." instead of "n.º" in the
				// non-Angola text; the Angola texts are identical.
				return signatureCharacters + "-Processado por programa certificado n." + applicationCertification;
			}
        }

        public static string GetFormattedHash(string Hash)
        {
            // Takes the characters at positions 0, 10, 20 and 30. Example:
            // "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdef" (32 characters) gives "AKUe". The test is > 31,
            // so a 31-character hash gives an empty string even though it has an index 30.
            if (Hash.Length > 31)
            {
                return Hash.Substring(0, 1) + Hash.Substring(10, 1) + Hash.Substring(20, 1) + Hash.Substring(30, 1);
            }

            return "";
        }

        public static string GetDocumentHeader(eCertificationCountry certificationCountry)
		{
			SoftwareCompany softwareCompany = GetSoftwareCompany(certificationCountry);

			StringBuilder DocumentHeader = new StringBuilder();
			// The lines are designation, address, zip and location together, tax-payer ID, phone,
			// and a fixed training-purpose notice. The space after the zip is added only when a
			// zip exists, so an empty zip leaves the location at the start of its line.
			DocumentHeader.AppendLine(softwareCompany.SimpleDesignation);
			DocumentHeader.AppendLine(softwareCompany.Address);
			DocumentHeader.Append(softwareCompany.ZipCode);
			if (!string.IsNullOrEmpty(softwareCompany.ZipCode))
				DocumentHeader.Append(" ");
			DocumentHeader.AppendLine(softwareCompany.Location);
			DocumentHeader.AppendLine(softwareCompany.TaxPayerID);
			DocumentHeader.AppendLine(softwareCompany.Phone);
			DocumentHeader.AppendLine("Documento emitido para fins de formação");
            return DocumentHeader.ToString();
		}

        public static bool CanChangeEntityTaxPayerID(eCertificationCountry certificationCountry, string taxPayerID, bool hasDocuments)
		{
			// Angola allows the change only while the ID is empty or still the country default, or
			// while the entity has no documents.
			if (certificationCountry == eCertificationCountry.Angola)
				return (taxPayerID.Length == 0 || (taxPayerID == GetDefaultTaxPayerID(certificationCountry)) || !hasDocuments);

			// Cape Verde always allows it.
			if (certificationCountry == eCertificationCountry.CapeVerde)
				return true;

			// Portugal follows the Angola rule with its own default ID, and None always allows the
			// change.
			return (certificationCountry == eCertificationCountry.None || taxPayerID.Length == 0 || (taxPayerID == GetDefaultTaxPayerID(certificationCountry)) || !hasDocuments);
        }

		public static bool CanChangeEntityName(eCertificationCountry certificationCountry, string taxPayerID, bool hasDocuments)
		{
			// Only Angola restricts name changes, with the same conditions as
			// CanChangeEntityTaxPayerID; the test looks at the tax-payer ID, not the name.
			if (certificationCountry == eCertificationCountry.Angola)
				return (taxPayerID.Length == 0 || (taxPayerID == GetDefaultTaxPayerID(certificationCountry)) || !hasDocuments);
			else
				return true;
		}

		public static string GetProductID(eCertificationCountry certificationCountry)
		{
			// Fixed product identifier string, with one value for Angola and another for every
			// other country.
			if (certificationCountry == eCertificationCountry.Angola)
				return "Winmax4/Zaltario";
			else
				return "Winmax4/BELRITO";
		}

		/// <summary>
		/// Número -> Casas decimais
		/// </summary>
		public static byte GetMaxCurrencyPriceDecimals(eCertificationCountry certificationCountry)
		{
			if (certificationCountry == eCertificationCountry.Angola)
				return 8;
			else
				return 5;
		}

		public static decimal RoundCurrencyPrices(eCertificationCountry certificationCountry, decimal value)
		{
			// Only Angola rounds, to 8 decimals with Math.Round's default midpoint-to-even rule:
			// 1.000000015 gives 1.00000002, and 1.000000005 gives 1.00000000. Other countries get
			// the value unrounded, even beyond their 5-decimal maximum.
			if (certificationCountry == eCertificationCountry.Angola)
				return Math.Round(value, GetMaxCurrencyPriceDecimals(certificationCountry));
			else
				return value;
		}

		public static string GetTaxAccountingBasis(eCertificationCountry certificationCountry, eSAFTExportPeriod SAFTExportPeriod, eEntityType entityType)
		{
			// Angola: Yearly gives F for customers and Monthly or Defined gives P; suppliers get A
			// and other entity types Q in both. Any other Angolan export period falls through to
			// the general rules below.
			if (certificationCountry == eCertificationCountry.Angola)
			{
				if (SAFTExportPeriod == eSAFTExportPeriod.Yearly)
				{
					if (entityType == eEntityType.Customer)
						return "F";
					else if (entityType == eEntityType.Supplier)
						return "A";
					else
						return "Q";
				}
				else if (SAFTExportPeriod == eSAFTExportPeriod.Monthly ||
					SAFTExportPeriod == eSAFTExportPeriod.Defined)
				{
					if (entityType == eEntityType.Customer)
						return "P";
					else if (entityType == eEntityType.Supplier)
						return "A";
					else
						return "Q";
				}
			}

			// Other countries get F for yearly exports and P for every other period, whatever the
			// entity type.
			if (SAFTExportPeriod == eSAFTExportPeriod.Yearly)
			{
				return "F";
			}
			else
			{
				return "P";
			}
		}

		public static void SetDefaultPOSPaymentValues(eCertificationCountry certificationCountry, out decimal POSPaymentValue1, out decimal POSPaymentValue2, out decimal POSPaymentValue3, out decimal POSPaymentValue4, out decimal POSPaymentValue5, out decimal POSPaymentValue6, out decimal POSPaymentValue7)
		{
			// Angola's quick-payment amounts are the other countries' values times ten: 50 to 5000
			// against 5 to 500.
			if (certificationCountry == eCertificationCountry.Angola)
			{
				POSPaymentValue1 = 50;
				POSPaymentValue2 = 100;
				POSPaymentValue3 = 200;
				POSPaymentValue4 = 500;
				POSPaymentValue5 = 1000;
				POSPaymentValue6 = 2000;
				POSPaymentValue7 = 5000;
			}
			else
			{
				POSPaymentValue1 = 5;
				POSPaymentValue2 = 10;
				POSPaymentValue3 = 20;
				POSPaymentValue4 = 50;
				POSPaymentValue5 = 100;
				POSPaymentValue6 = 200;
				POSPaymentValue7 = 500;
			}
		}

		public static bool CanRemoveDocumentIfImportedInOther(eCertificationCountry certificationCountry, string documentTypeSAFTCode)
		{
			// Only Angolan documents with a SAF-T code are blocked from removal once imported into
			// another document.
			if (certificationCountry == eCertificationCountry.Angola && !string.IsNullOrEmpty(documentTypeSAFTCode))
				return false;
			else
				return true;
		}

		public static string[] GetOldTaxFeeCode(eCertificationCountry certificationCountry)
		{
			// Angola lists two old tax codes, and every other country none; GetNewTaxFeeCode gives
			// "IVA" for every country.
			if (certificationCountry == eCertificationCountry.Angola)
				return new string[] { "IPC", "IC" };
			else
				return new string[] { };
        }

        public static string GetNewTaxFeeCode(eCertificationCountry certificationCountry)
        {
            return "IVA";
        }

		public static List<cApplicationInfo.eLicensePack> GetAvailableLicencePacks(eCertificationCountry certificationCountry)
		{
			List<cApplicationInfo.eLicensePack> result = new List<cApplicationInfo.eLicensePack>();

			// Both lists start with Custom; Angola has its own pack set, and every other country
			// value, None included, has the other one.
			if (certificationCountry == eCertificationCountry.Angola)
				result = new List<cApplicationInfo.eLicensePack> { cApplicationInfo.eLicensePack.Custom, cApplicationInfo.eLicensePack.Luena, cApplicationInfo.eLicensePack.Cunene, cApplicationInfo.eLicensePack.Cubango, cApplicationInfo.eLicensePack.Zambeze, cApplicationInfo.eLicensePack.Cuanza, cApplicationInfo.eLicensePack.Cassai };
			else
				result = new List<cApplicationInfo.eLicensePack> { cApplicationInfo.eLicensePack.Custom, cApplicationInfo.eLicensePack.Invoicing, cApplicationInfo.eLicensePack.InvoicingPlus, cApplicationInfo.eLicensePack.CommercialManagement, cApplicationInfo.eLicensePack.CommercialManagementPlus, cApplicationInfo.eLicensePack.CommercialManagementPremium, cApplicationInfo.eLicensePack.CommercialManagementXYZ, cApplicationInfo.eLicensePack.CommercialManagementXYZPlus, cApplicationInfo.eLicensePack.BookStore, cApplicationInfo.eLicensePack.BookStorePlus, cApplicationInfo.eLicensePack.CommercialManagementExtreme, cApplicationInfo.eLicensePack.PointOfSale, cApplicationInfo.eLicensePack.PointOfSaleManagementAndFBControl, cApplicationInfo.eLicensePack.PointOfSaleFBControl, cApplicationInfo.eLicensePack.PointOfSaleManagement, cApplicationInfo.eLicensePack.PointOfSaleManagementXYZ };

			return result;
		}

        public static string GetLicenceOptionResourceID(eCertificationCountry certificationCountry, cApplicationInfo.eLicenseOptionType type)
        {
            // Resource IDs get "AO" inserted for Angola, e.g. "LicenseOptionAO" plus the option
            // name.
            if (certificationCountry == eCertificationCountry.Angola)
                return string.Format("LicenseOptionAO{0}", type);
            else
                return string.Format("LicenseOption{0}", type);
        }

		public static string GetFormatedDateTime(eCertificationCountry certificationCountry, DateTime date)
		{
			// In .NET custom formats, '/' and ':' are replaced by the current culture's date and
			// time separators, while '-' is literal. So the non-Angola date shows slashes only
			// where the culture's separator is '/'.
			if (certificationCountry == eCertificationCountry.Angola)
				return date.ToString("yyyy-MM-dd HH:mm:ss");
			else
				return date.ToString("yyyy/MM/dd HH:mm:ss");
		}

		public static string GetFormatedDate(eCertificationCountry certificationCountry, DateTime date)
		{
			if (certificationCountry == eCertificationCountry.Angola)
				return date.ToString("yyyy-MM-dd");
			else
				return date.ToString("yyyy/MM/dd");
		}

		public static string GetFormatedTime(eCertificationCountry certificationCountry, DateTime date)
		{
			// Same pattern for every country; ':' follows the current culture's time separator.
			return date.ToString("HH:mm:ss");
		}

		public static string GetPrintCopyOriginal(eCertificationCountry certificationCountry)
		{
			if (certificationCountry == eCertificationCountry.Angola)
				return "PrintDocumentCopyAO1";
			else
				return "PrintDocumentCopy1";
		}

		public static string GetSAFTLocation(eSAFTLocation SAFTLocation)
		{
			// Madeira and the Azores get their own codes; every other value gives "PT".
			switch (SAFTLocation)
			{
				case eSAFTLocation.PTMadeira:
					return "PT-MA";

				case eSAFTLocation.PTAcores:
					return "PT-AC";

				default:
					return "PT";
			}
		}

        /// <summary>
        /// Tem que retornar true se usar o QR code 
        /// </summary>
        public static bool UsesQRCode(eCertificationCountry certificationCountry, string hash, string CVIUD)
        {
            // Portugal prints a QR code when a hash exists and Cape Verde when a CVIUD exists;
            // Angola and None never do.
            if (certificationCountry == eCertificationCountry.Portugal)
            {
                return hash.HasContent();
            }
            else if (certificationCountry == eCertificationCountry.CapeVerde)
            {
                return CVIUD.HasContent();
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Required by Requeriment 2.2.4-9
        /// </summary>
        public static bool MustPrintValues(string SAFTCode)
        {
            // Codes outside this list, transport and check documents among them, return false; the
            // match is case-sensitive.
            switch (SAFTCode)
            {
                case "FT":
                case "GF":
                case "AF":
                case "FG":
                case "RG":
                case "FR":
                case "FS":
                case "NC":
                case "RC": 
                case "ND":
				    return true;

                default:
					return false;
            }
        }

		public static bool IsInventoryValueAvailable(eCertificationCountry certificationCountry, DateTime date)
		{
            // Only Portugal, from the year checked onwards; the comparison uses the calendar year
            // only.
            if(certificationCountry == eCertificationCountry.Portugal)
            {
                if (date.Year >= 2024)
                    return true;
            }

            return false;
		}
        

        /// <summary>
        /// Documentos comerciais e divida a clientes podem ter ATCUD e um QR Code, - obrigatorio assinar documentos p.ex faturas/recibo
        /// Restantes: NA, ATCUD Opcional, QR Code idem , a cada documento pode ser associado 1 ATCUD. (Fatura, Nota de crédito, etc..)
        /// </summary>
        public static string GetSerial(eCertificationCountry certificationCountry, string applicationVersion, bool yearly, eDocumentSerialFormatType formatType, string documentTypeCode, string SAFTCode, int? year, string serial)
        {
            // Only the SAFT and ATCUD format types change the serial; every other format returns
            // it untouched, as does every country besides Portugal and Angola.
            if (formatType == eDocumentSerialFormatType.SAFT || formatType == eDocumentSerialFormatType.ATCUD)
            {
                switch (certificationCountry)
                {
                    case eCertificationCountry.Portugal:
                        StringBuilder ATCUD = new StringBuilder();

                        // An empty application version, or one that CompareVersions places below
                        // the threshold string, keeps the plain serial as the ATCUD body.
                        if (!applicationVersion.HasContent() || Global.CompareVersions(applicationVersion, "1.33 (8549)") < 0)
                        {
                            ATCUD.Append(serial);
                        }
                        else
                        {
                            // Newer versions join the certification number, optional year,
                            // document type and serial with dots. Example: non-yearly with type
                            // "FT" and serial "A" gives "58.FT.A", and yearly with year 2020 gives
                            // "58.2020.FT.A".
                            ATCUD.Append(CertificationTools.GetApplicationCertificationNumberOnly(certificationCountry));

                            // The year part needs both the yearly flag and a non-null year.
                            if (yearly && year != null)
                                ATCUD.Append(string.Format(".{0}", year));

                            ATCUD.Append("." + documentTypeCode);
                            ATCUD.Append("." + serial);
                        }

                        // ATCUD format returns the dotted value alone. SAFT format prefixes the
                        // document type and a space, e.g. "FT 58.FT.A", unless the value already
                        // contains a space, in which case it is returned as is.
                        if (formatType == eDocumentSerialFormatType.ATCUD)
                        {
                            return ATCUD.ToString();
                        }
                        else
                        {
                            // O atcud nao pode ter espacos mas se houver renderiza-se endente que nao eh atcud
                            if (ATCUD.ToString().Contains(" "))
                                return ATCUD.ToString();
                            else
                                return string.Format("{0} {1}", documentTypeCode, ATCUD);
                        }

                    case eCertificationCountry.Angola:
                        // Angola: older or empty versions give type, space and serial, e.g. "FA
                        // 2". Newer ones give SAF-T code, space, then type and serial with no
                        // separator, e.g. "FT", "FA" and "2" give "FT FA2".
                        if (!applicationVersion.HasContent() || Global.CompareVersions(applicationVersion, "1.28 (7681)") < 0)
                            return string.Format("{0} {1}", documentTypeCode, serial);
                        else {                            
                            return string.Format("{0} {1}{2}", SAFTCode, documentTypeCode, serial);
                        }

                    default:
                        return serial;
                }
            }

            return serial;
        }

        /// <summary>
        /// SAF-T applies to Portugal and Angola only; Cape Verde is certified (HasCertification)
        /// without SAF-T, which lets several methods pick Cape Verde's own rules.
        /// </summary>
        public static bool HasSAFT(eCertificationCountry certificationCountry)
        {
            switch (certificationCountry)
            {
                case eCertificationCountry.Portugal:
                case eCertificationCountry.Angola:
                    return true;

                default:
                    return false;
            }
        }

        public static bool HasCertification(eCertificationCountry certificationCountry)
        {
            switch (certificationCountry)
            {
                case eCertificationCountry.Portugal:
                case eCertificationCountry.Angola:
                case eCertificationCountry.CapeVerde:
                    return true;

                default:
                    return false;
            }
        }

        public static bool IsValidSAFTSerial(eCertificationCountry certificationCountry, string content)
        {
            string re = "";
            switch (certificationCountry)
            {
                case eCertificationCountry.Portugal:
                    // Portugal: letters, digits, '_', '-' and '.', at least one character, with no
                    // separator at the start or end and no two separators in a row. "A-1.B"
                    // passes, while "-A", "A.", "A--1" and "A_.1" fail.
                    re = "^(?!\\.|-|_)((?!.*[_\\-\\.][_\\-\\.])[A-Za-z0-9_\\-\\.](?!.*(\\.|-|_)$))+$"; // De acordo com o requisito 2.2.5-1
                    break;

                case eCertificationCountry.Angola:
                    // Angola: at least one character, with no '/', '^' or space.
                    re = "^[^/^ ]+$";
                    break;
            }

            // Countries without a pattern accept any content, even an empty string.
            if (re.HasContent() && !new Regex(re).Match(content).Success)
                return false;

            return true;
        }

        public static bool IsValidEAC(eCertificationCountry certificationCountry, string EACCode)
        {
            // SAF-T countries need a non-empty EAC code; Cape Verde and None accept anything.
            if (HasSAFT(certificationCountry) && string.IsNullOrEmpty(EACCode))
                return false;

			return true;
        }

        /// <summary>
        /// Obtem o código do documento para o SAFT a partir do seu codigo no cabo verde
        /// </summary>
        public static eDocumentTypeCVCode GetDocumentTypeCVCodeFromSAFTCode(eTransactionType transactionType, eEntityType entityType, string SAFTCode)
        {
            // Maps a SAF-T code to a Cape Verde document code only for Normal transactions of
            // Customer or Other entities; every other combination gives NotDefined. FT and FS both
            // map to Invoice, and RC and RG both map to Receipt.
            if (transactionType == eTransactionType.Normal && (entityType == eEntityType.Customer || entityType == eEntityType.Other))
            {
                switch (SAFTCode)
                {
                    case "FT":
                    case "FS":
                        return eDocumentTypeCVCode.Invoice;                     // Fatura
                    case "FR":
                        return eDocumentTypeCVCode.InvoiceReceipt;              // Fatura-Recibo
                    case "RC":
                        return eDocumentTypeCVCode.Receipt;                     // Recibo
                    case "NC":
                        return eDocumentTypeCVCode.CreditNote;                  // Nota de Crédito

                    case "ND":
                        return eDocumentTypeCVCode.DebitNote;                   // Nota de Débito
                    case "RG":
                        return eDocumentTypeCVCode.Receipt;                     // Documento de Recebimento   ==  Recibo

                    case "GT":
                        return eDocumentTypeCVCode.Transport;                   // Guia de Transporte
                    case "GD":
                        return eDocumentTypeCVCode.ReturnNote;                  // Guia de Devolução ==  Nota de Devolução
                    default:
                        break;
                }
            }

            return eDocumentTypeCVCode.NotDefined;
        }

        public static string GetCVAddressURL(string pathToRoot)
        {
            // The missing "/" is added only to a non-empty root, so an empty or null root gives
            // the relative path starting with "CV/".
            if (!string.IsNullOrEmpty(pathToRoot) && !pathToRoot.EndsWith("/"))
                pathToRoot += "/";

            return pathToRoot + "CV/codigo-paises-lugares-cv.xlsx";
        }

        public static string GetCVUnitURL(string pathToRoot)
        {
            // Same root handling as GetCVAddressURL.
            if (!string.IsNullOrEmpty(pathToRoot) && !pathToRoot.EndsWith("/"))
                pathToRoot += "/";

            return pathToRoot + "CV/codigos-de-unidades-de-medidas.xls";
        }

        public static bool HasValidAddressCode(eCertificationCountry certificationCountry, string addressCode, string addressDetail)
        {
            if (certificationCountry == eCertificationCountry.CapeVerde)
            {
                // Cape Verde needs an address code and at least 10 characters of address detail;
                // other countries always pass.
                return (addressCode.HasContent() && addressDetail.Length >= 10);
            }

            return true;
        }

        public static List<Tuple<string, string>> GetTaxFeeCVCodes()
        {
            List<Tuple<string, string>> taxFeeCVCodes = new List<Tuple<string, string>>();

            // Tuples are (resource ID, code), with NA first; GetTaxFeeCVCodeFromSAFTCode falls
            // back to NA.
            taxFeeCVCodes.AddRange(new List<Tuple<string, string>> {
				new Tuple<string, string>("TaxFeeCVCodeNA", "NA"),
				new Tuple<string, string>("TaxFeeCVCodeIVA", "IVA"),
				new Tuple<string, string>("TaxFeeCVCodeIS", "IS"),
				new Tuple<string, string>("TaxFeeCVCodeTEU", "TEU"),
				new Tuple<string, string>("TaxFeeCVCodeIR", "IR")
			});

            return taxFeeCVCodes;
        }

        public static List<Tuple<string, eTaxFeeCVStampTaxCode>> GetTaxFeeCVStampTaxCode()
        {
            List<Tuple<string, eTaxFeeCVStampTaxCode>> res = new List<Tuple<string, eTaxFeeCVStampTaxCode>>();
            // Pairs each stamp-tax code with its resource ID, NotDefined first and the rest in
            // enum order.
            res.AddRange(new List<Tuple<string, eTaxFeeCVStampTaxCode>> {
				new Tuple<string, eTaxFeeCVStampTaxCode>("TaxFeeCVStampTaxCodeNotDefined", eTaxFeeCVStampTaxCode.NotDefined),
                new Tuple<string, eTaxFeeCVStampTaxCode>("TaxFeeCVStampTaxCodeCreditOperations", eTaxFeeCVStampTaxCode.CreditOperations),
                new Tuple<string, eTaxFeeCVStampTaxCode>("TaxFeeCVStampTaxCodeInterestPremiumsCommissionsConsideration", eTaxFeeCVStampTaxCode.InterestPremiumsCommissionsConsideration),
                new Tuple<string, eTaxFeeCVStampTaxCode>("TaxFeeCVStampTaxCodeWarranties", eTaxFeeCVStampTaxCode.Warranties),
                new Tuple<string, eTaxFeeCVStampTaxCode>("TaxFeeCVStampTaxCodeInsurance", eTaxFeeCVStampTaxCode.Insurance),
                new Tuple<string, eTaxFeeCVStampTaxCode>("TaxFeeCVStampTaxCodeLettersPromissoryNotesBondsMoneyOrders", eTaxFeeCVStampTaxCode.LettersPromissoryNotesBondsMoneyOrders),
                new Tuple<string, eTaxFeeCVStampTaxCode>("TaxFeeCVStampTaxCodeCorporateTransactions", eTaxFeeCVStampTaxCode.CorporateTransactions),
                new Tuple<string, eTaxFeeCVStampTaxCode>("TaxFeeCVStampTaxCodeNotaryRegistrationProceduralActs", eTaxFeeCVStampTaxCode.NotaryRegistrationProceduralActs),
                new Tuple<string, eTaxFeeCVStampTaxCode>("TaxFeeCVStampTaxCodeAdministrativeActs", eTaxFeeCVStampTaxCode.AdministrativeActs),
                new Tuple<string, eTaxFeeCVStampTaxCode>("TaxFeeCVStampTaxCodeContractWritings", eTaxFeeCVStampTaxCode.ContractWritings)
            });

            return res;
        }

		public static string GetTaxFeeCVCodeFromSAFTCode(string SAFTCode)
		{
			// Only IVA and IS carry over unchanged; any other SAF-T code, NS included, becomes
			// "NA".
			switch (SAFTCode)
			{
				case "IVA":
					return "IVA";

				case "IS":
					return "IS";

                default:
                    return "NA";
            }
		}

        public static string GetUnitCVCode(ResourceTools.cResource Resource, string unitCode, string baseUnitCode, eUnitType unitType)
        {
            string CVCode = "";
            // Only base units are mapped; a unit with a base unit code always gives an empty
            // string.
            if (string.IsNullOrEmpty(baseUnitCode))
            {
                // The unit code is compared with the six default unit codes from resources in
                // order; the first one that matches decides, and a code is returned only if the
                // unit type also fits. Example: the third default code with type Weight gives
                // "KGM", but with type Volume gives "".
                if (unitCode == Resource.GetString("DefaultUnit1UnitCode"))
                {
                    if (unitType == eUnitType.Amount)
                        CVCode = "EA";
                }
                else if (unitCode == Resource.GetString("DefaultUnit2UnitCode"))
                {
                    if (unitType == eUnitType.Volume)
                        CVCode = "LTR";
                }
                else if (unitCode == Resource.GetString("DefaultUnit3UnitCode"))
                {
                    if (unitType == eUnitType.Weight)
                        CVCode = "KGM";
                }
                else if (unitCode == Resource.GetString("DefaultUnit4UnitCode"))
                {
                    if (unitType == eUnitType.Time)
                        CVCode = "SEC";
                }
                else if (unitCode == Resource.GetString("DefaultUnit5UnitCode"))
                {
                    if (unitType == eUnitType.Length)
                        CVCode = "MTR";
                }
                else if (unitCode == Resource.GetString("DefaultUnit6UnitCode"))
                {
                    if (unitType == eUnitType.Space)
                        CVCode = "MTK";
                }
            }

            return CVCode;
        }

		public static string GetCVRootElementName(eDocumentTypeCVCode documentTypeCVCode)
		{
			// Root element names for the Cape Verde XML; NotDefined and unknown codes give an
			// empty string. RegistrationNote has a name here but no entry in GetCVDocumentCodes.
			switch (documentTypeCVCode)
			{
				case eDocumentTypeCVCode.Invoice: return "Invoice";
				case eDocumentTypeCVCode.InvoiceReceipt: return "InvoiceReceipt";
				case eDocumentTypeCVCode.SalesReceipt: return "SalesReceipt";
				case eDocumentTypeCVCode.Receipt: return "Receipt";
				case eDocumentTypeCVCode.CreditNote: return "CreditNote";
				case eDocumentTypeCVCode.DebitNote: return "DebitNote";
				case eDocumentTypeCVCode.Transport: return "Transport";
				case eDocumentTypeCVCode.ReturnNote: return "ReturnNote";
                case eDocumentTypeCVCode.RegistrationNote: return "RegistrationNote";
                default: return "";
			}
		}

        public static string GetCVPaymentTypeURL()
        {
            // Returns a fixed reference address for the payment-type code list; nothing is fetched
            // here.
            return "https://service.unece.org/trade/untdid/d19b/tred/tred4461.htm";
        }

        public static string GetPaymentTypeCVCodeFromDesignation(ResourceTools.cResource Resource, string designation)
        {
            // Only the first default payment type is matched, by exact designation text from
            // resources; any other designation gives an empty string.
            if (designation == Resource.GetString("DefaultPaymentType1Designation"))
                return "10"; // Numerário

            return "";
        }

        public static bool RequiresIssueReasonCode(eCertificationCountry certificationCountry, eDocumentTypeCVCode documentTypeCVCode)
        {
            // In Cape Verde, credit notes, debit notes and return notes need an issue reason;
            // nothing else does, in any country.
            if (certificationCountry == eCertificationCountry.CapeVerde)
            {
                switch (documentTypeCVCode)
                {
                    case eDocumentTypeCVCode.CreditNote:
                    case eDocumentTypeCVCode.DebitNote:
                    case eDocumentTypeCVCode.ReturnNote:
                        return true;
                }
            }

            return false;
        }

		public static bool CanUseIssueReasonCodeOthers(eCertificationCountry certificationCountry, eDocumentTypeCVCode documentTypeCVCode)
        {
			// Only Cape Verde return notes may use the "others" reason.
			if (certificationCountry == eCertificationCountry.CapeVerde && documentTypeCVCode == eDocumentTypeCVCode.ReturnNote)
				return true;
			else
				return false;
		}

		public static bool RequiresReferences(eCertificationCountry certificationCountry, string documentTypeSAFTCode, eDocumentTypeCVCode documentTypeCVCode)
        {
            // SAF-T countries need references exactly for the Debit entries of their catalogue: NC
            // in Angola, and NC, TD, DA, GD and CC in the other list. Unknown codes count as
            // Credit and need none.
            if (HasSAFT(certificationCountry))
                return (GetSAFTTransactionType(certificationCountry, documentTypeSAFTCode) == eSAFTTransactionType.Debit);
            else
            {
				if (certificationCountry == eCertificationCountry.CapeVerde)
				{
					// Cape Verde needs references for receipts, credit notes and return notes;
					// None needs none.
					switch (documentTypeCVCode)
					{
						case eDocumentTypeCVCode.Receipt:
						case eDocumentTypeCVCode.CreditNote:
						case eDocumentTypeCVCode.ReturnNote:
							return true;
					}
				}
			}

            return false;
        }

		public static bool ReceiverInformationIsMandatory(eCertificationCountry certificationCountry, eDocumentTypeCVCode CVCode, bool usingLocalCurrency, decimal total)
		{
			if (certificationCountry == eCertificationCountry.CapeVerde)
			{
				// Cape Verde needs receiver data for every defined code except SalesReceipt; every
				// other country returns false.
				if (CVCode == eDocumentTypeCVCode.NotDefined || CVCode == eDocumentTypeCVCode.SalesReceipt)
					return false;
				else
					return true;
            }

			return false;
		}

		public static eEntityValidationResult ValidateEntity(eCertificationCountry certificationCountry, eDocumentTypeCVCode CVCode, bool usingLocalCurrency, decimal total, string name, string taxPayerID, string address, string phone, string mobilePhone, string fax, string email, string webPage, string countrycode)
		{
			eEntityValidationResult result = eEntityValidationResult.AllOk;

			// Only Cape Verde is validated; every other country returns AllOk.
			if (certificationCountry == eCertificationCountry.CapeVerde)
			{
                // O NIF é Obrigatório para transações a clientes sediados em Cabo-Verde.
                if (CVCode == eDocumentTypeCVCode.SalesReceipt)
                {
                    // Outras entidades podem ter NIF mas não é obrigatório
                    if (taxPayerID.HasContent() && countrycode == "CV" && !taxPayerID.StartsWith("1"))
                    {
                        // Sales receipts need no ID, but an ID given for country code "CV" must
                        // start with "1", or RequiresTaxPayerID is returned.
                        result = eEntityValidationResult.RequiresTaxPayerID;
                    }
                }
                else if (ReceiverInformationIsMandatory(certificationCountry, CVCode, usingLocalCurrency, total))
                {
                    // Checks run in this order and stop at the first failure: ID, name, name
                    // length of at least 3, address, then at least one of phone, mobile, fax,
                    // email or web page. Example: an ID with the name "Al" gives
                    // NameMustHaveAtLeast3Characters even when the address is also missing.
                    if (!taxPayerID.HasContent())
                        result = eEntityValidationResult.RequiresTaxPayerID;
                    else if (!name.HasContent())
                        result = eEntityValidationResult.RequiresName;
                    else if (name.Length < 3)
                        result = eEntityValidationResult.NameMustHaveAtLeast3Characters;
                    else if (!address.HasContent())
                        result = eEntityValidationResult.RequiresAddress;
                    else if (!phone.HasContent() && !mobilePhone.HasContent() && !fax.HasContent() && !email.HasContent() && !webPage.HasContent())
                        result = eEntityValidationResult.RequiresContact;
                }
			}

			return result;
		}

		public static bool RequiresTaxExemptionReason(eCertificationCountry certificationCountry)
		{
			// True for Portugal, Angola and Cape Verde, false for None.
			return (HasSAFT(certificationCountry) || certificationCountry == eCertificationCountry.CapeVerde);
		}

        public static bool CanHavePayments(eCertificationCountry certificationCountry, eDocumentTypeCVCode documentTypeCVCode)
        {
			if (certificationCountry == eCertificationCountry.CapeVerde)
			{
                // In Cape Verde only invoices, invoice-receipts, sales receipts, receipts and
                // registration notes take payments; other countries always can.
                switch (documentTypeCVCode)
                {
                    case eDocumentTypeCVCode.Invoice:
                    case eDocumentTypeCVCode.InvoiceReceipt:
                    case eDocumentTypeCVCode.SalesReceipt:
                    case eDocumentTypeCVCode.Receipt:
				    case eDocumentTypeCVCode.RegistrationNote:
						return true;

				    default:
					    return false;
                }
			}
			else
				return true;
		}

        public static bool CanHaveZeroQuantities(eCertificationCountry certificationCountry, eDocumentTypeCVCode? documentTypeCVCode, string documentTypeSAFTCode)
        {
			if (certificationCountry == eCertificationCountry.Portugal || certificationCountry == eCertificationCountry.Angola)
			{
                // Portugal and Angola forbid zero quantities only on transport documents; an
                // unknown SAF-T code allows them.
                cSAFTDocument SAFTDocument = GetSAFTDocumentFromCode(certificationCountry, documentTypeSAFTCode);
				if (SAFTDocument != null && SAFTDocument.Group == eDocumentTypeSAFTGroup.TransportDocument)
                    return false;
            }
			else if (certificationCountry == eCertificationCountry.CapeVerde)
			{
                // Cape Verde forbids them on any defined document code, while null or NotDefined
                // allows them; None always allows them.
                if (documentTypeCVCode != null && documentTypeCVCode != eDocumentTypeCVCode.NotDefined)
                    return false;
            }

            return true;
        }
        #region ATCUD
        /// <summary>
        /// Necess‡rio a partir de 1 de Janeiro de 2023
        /// </summary>
        public static ATCUDSettingsResult CheckATCUDSettings(DorneTia.GeneralConfiguration generalConfiguration, DateTime currentDateTime)
		{
			// Three stages: the exemption flag or a time before the first cutoff gives
			// NotRequired, the rest of that year gives WarnIfNotCorrect, and the next year onwards
			// gives Mandatory. The exemption flag wins on any date.
			if (generalConfiguration.TASerialsExemptedFromCommunication || currentDateTime < new DateTime(2022, 12, 15))
				return ATCUDSettingsResult.NotRequired;
			else if (currentDateTime.Year < 2023)
				return ATCUDSettingsResult.WarnIfNotCorrect;
			else
				return ATCUDSettingsResult.Mandatory;
		}
        #endregion

    }
}
