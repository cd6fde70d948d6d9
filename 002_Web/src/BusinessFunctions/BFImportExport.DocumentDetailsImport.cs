/*
 * Imports document details from an XML document into an existing document header, alongside two
 * lookup helpers. One helper turns a free-text transaction type into a one-letter code. The other
 * turns a header-creation result value into a localized message through resource keys. The import
 * entry point parses nothing itself: it packs its arguments and the instance's
 * CertificationCountry into a settings object kept in an instance field, runs a parameterless
 * processing routine that works from that field, and returns the Result that routine leaves on it.
 * Each call therefore replaces the settings left by the previous call on the same instance.
 */
using Newtonsoft.Json;
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.SqlClient;
using System.Drawing.Printing;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Http;
using System.Web.UI;
using System.Web.Util;
using System.Xml;
using System.Xml.Xsl;
using DorneTia;

namespace Web.BusinessFunctions
{
    public partial class BFImportExport
    {
        #region "ImportDocumentDetailsFromXMLDocument"

        #region "GetCurrentAccountTransactionTypeFromText"

        /// <summary>
        /// Static, so it needs no instance state. It maps the four recognised words to
        /// single-letter codes and falls back to the caller's Default for anything else. Default is
        /// returned exactly as passed, so a caller can pass null or an empty string to detect
        /// unrecognised text.
        /// </summary>
        public static string GetCurrentAccountTransactionTypeFromText(string Text, string Default)
        {
            // Lower-casing first makes the match case-insensitive, so "Credit", "CREDIT" and
            // "credit" all give "C". Text must not be null, because ToLower is called on it
            // directly and a null would raise a NullReferenceException before any case is tested.
            switch (Text.ToLower())
            {
                case "debit":
                    return "D";
                case "credit":
                    return "C";
                case "both":
                    return "B";
                case "none":
                    return "N";
                // Any other text, including an empty string, padded text such as " debit" or a
                // word like "deposit", ends here. Surrounding spaces are not trimmed, so they
                // prevent a match.
                default:
                    return Default;
            }
        }

        #endregion

        #region "GetCreateDocumentHeaderFromXMLDocumentResultString"

        /// <summary>
        /// Turns a header-creation outcome into a user-facing message from the given resource set.
        /// Each resource key is "WS" followed by the enum member's name. For example,
        /// CreateDocumentEntityNotFound looks up "WSCreateDocumentEntityNotFound". A new enum
        /// member needs both a case here and a matching resource entry, or its message will be
        /// empty.
        /// </summary>
        public string GetCreateDocumentHeaderFromXMLDocumentResultString(ResourceTools.cResource Resource, eCreateDocumentHeaderFromXMLDocumentResult createDocumentHeaderFromXMLDocumentResult)
        {
            switch(createDocumentHeaderFromXMLDocumentResult)
            {
                case eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentTerminalConfigurationNotFound:
                    return Resource.GetString("WSCreateDocumentTerminalConfigurationNotFound");
                case eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentDocumentTypeNotFound:
                    return Resource.GetString("WSCreateDocumentDocumentTypeNotFound");
                case eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentDocumentCurrencyNotFound:
                    return Resource.GetString("WSCreateDocumentDocumentCurrencyNotFound");
                case eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentPaymentConditionNotFound:
                    return Resource.GetString("WSCreateDocumentPaymentConditionNotFound");
                case eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentEntityCountryNotFound:
                    return Resource.GetString("WSCreateDocumentEntityCountryNotFound");
                case eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentSourceWarehouseNotFound:
                    return Resource.GetString("WSCreateDocumentSourceWarehouseNotFound");
                case eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentTargetWarehouseNotFound:
                    return Resource.GetString("WSCreateDocumentTargetWarehouseNotFound");
                case eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentDocumentTypeIsInvalidForSelectedEntityType:
                    return Resource.GetString("WSCreateDocumentDocumentTypeIsInvalidForSelectedEntityType");
                case eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentHandlingShippingTaxFeeNotFound:
                    return Resource.GetString("WSCreateDocumentHandlingShippingTaxFeeNotFound");
                case eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentHandlingShippingTaxFeeRateNotFound:
                    return Resource.GetString("WSCreateDocumentHandlingShippingTaxFeeRateNotFound");
                case eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentTaxFeeExemptionTaxFeeNotFound:
                    return Resource.GetString("WSCreateDocumentTaxFeeExemptionTaxFeeNotFound");
                case eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentTaxFeeReversionTaxFeeNotFound:
                    return Resource.GetString("WSCreateDocumentTaxFeeReversionTaxFeeNotFound");
                case eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentEntityNotFound:
                    return Resource.GetString("WSCreateDocumentEntityNotFound");
                case eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentPaymentTypeDesignationNotFound:
                    return Resource.GetString("WSCreateDocumentPaymentTypeDesignationNotFound");
                case eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentPaymentTypeCurrencyNotFound:
                    return Resource.GetString("WSCreateDocumentPaymentTypeCurrencyNotFound");
                case eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentEntityTaxPayerIDNotValid:
                    return Resource.GetString("WSCreateDocumentEntityTaxPayerIDNotValid");
                case eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentNoDocumentSerialActive:
                    return Resource.GetString("WSCreateDocumentNoDocumentSerialActive");
                case eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentMultipleDocumentSerialsActive:
                    return Resource.GetString("WSCreateDocumentMultipleDocumentSerialsActive");
                case eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentInvalidDocumentDate:
                    return Resource.GetString("WSCreateDocumentInvalidDocumentDate");
                case eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentDocumentTypeDoesntSupportCustomDocumentDate:
                    return Resource.GetString("WSCreateDocumentDocumentTypeDoesntSupportCustomDocumentDate");
                case eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentDocumentTypeDoesntSupportCustomDocumentNumber:
                    return Resource.GetString("WSCreateDocumentDocumentTypeDoesntSupportCustomDocumentNumber");
                case eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentInvalidCustomDocumentNumber:
                    return Resource.GetString("WSCreateDocumentInvalidCustomDocumentNumber");
                case eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentDocumentNumberAlreadyExists:
                    return Resource.GetString("WSCreateDocumentDocumentNumberAlreadyExists");
                case eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentEntityIsBlocked:
                    return Resource.GetString("WSCreateDocumentEntityIsBlocked");
                case eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentEntityIsBlockedForSelectedDocumentType:
                    return Resource.GetString("WSCreateDocumentEntityIsBlockedForSelectedDocumentType");
                case eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentPaymentTypeNotAvailable:
                    return Resource.GetString("WSCreateDocumentPaymentTypeNotAvailable");
                case eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentPaymentTypeNotFound:
                    return Resource.GetString("WSCreateDocumentPaymentTypeNotFound");
                case eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentCustomContentInvalidCode:
                    return Resource.GetString("WSCreateDocumentCustomContentInvalidCode");
                case eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentCustomContentInvalidValue:
                    return Resource.GetString("WSCreateDocumentCustomContentInvalidValue");
                case eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentCustomContentRequiredFieldNotDefined:
                    return Resource.GetString("WSCreateDocumentCustomContentRequiredFieldNotDefined");
                case eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentEletronicDocumentsRequiresUnloadAddress:
                    return Resource.GetString("WSCreateDocumentEletronicDocumentsRequiresUnloadAddress");

                case eCreateDocumentHeaderFromXMLDocumentResult.CreateDocumentExternalIdentificationDocumentNotFound:
                    return Resource.GetString("WSCreateDocumentExternalIdentificationDocumentNotFound");

                // Enum values not listed above, including any added later without a case, give an
                // empty string rather than a lookup. Callers therefore cannot tell an unmapped
                // value from a mapped one whose resource text is empty.
                default:
                    return "";
            }
        }

        #endregion

        #region "ImportDocumentDetailsFromXMLDocument"

        /// <summary>
        /// Entry point for importing detail lines into documentHeader from the supplied
        /// XmlDocument. The flags and the service zone and working date are not used here. They are
        /// only carried in the settings object for the processing routine to read.
        /// </summary>
        public eImportExportResult ImportDocumentDetailsFromXMLDocument(cApplicationInfo ApplicationInfo, DorneTia.DocumentHeader documentHeader, System.Xml.XmlDocument XMLWinmax4Document, bool CanAffectStock, bool AddQuantities, DorneTia.ServiceZone ServiceZone, DateTime WorkingDateTime)
        {
            // The settings must be assigned before processing runs, because
            // ProcessImportDocumentDetailsFromXMLDocument takes no arguments and reads everything
            // from this field. CompanyCertificationCountry is copied from the instance's
            // CertificationCountry at this moment, so that property has to be set on the instance
            // before this method is called.
            ImportDocumentDetailsSettings = new cImportDocumentDetailsSettings()
            {
                ApplicationInfo = ApplicationInfo,
                CompanyCertificationCountry = CertificationCountry,
                DocumentHeader = documentHeader,
                XMLWinmax4Document = XMLWinmax4Document,
                CanAffectStock = CanAffectStock,
                AddQuantities = AddQuantities,
                ServiceZone = ServiceZone,
                WorkingDateTime = WorkingDateTime,
            };

            // Does the actual import and reports its outcome by setting Result on the same
            // settings object, not through a return value.
            ProcessImportDocumentDetailsFromXMLDocument();

            // Reads the outcome from the field after processing. If another call on this instance
            // replaced ImportDocumentDetailsSettings in between, this would return that call's
            // result instead.
            return ImportDocumentDetailsSettings.Result;
        }

        #endregion

        #endregion
    }
}
