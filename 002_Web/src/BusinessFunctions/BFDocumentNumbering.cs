using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using DorneTia;

namespace Web.BusinessFunctions {

    public class BFDocumentNumbering {

        private DorneTiaDataContext CompanyDatabase;

        public BFDocumentNumbering(DorneTiaDataContext Database) {
            CompanyDatabase = Database;
        }

        /// <summary>
        /// Returns the desired format of the serial when given the serial and the desired format type identifier.
        /// </summary>
        /// <param name="DocumentSerial"></param>
        /// <param name="FormatType"></param>
        /// <returns></returns>
        public static string GetFormatFromDocumentSerial(DocumentSerial DocumentSerial, eDocumentSerialFormatType FormatType) {
            // Any type other than Visual or SAFT, including Database, falls back to the database
            // format.
            switch (FormatType) {
                case eDocumentSerialFormatType.Visual:
                    return DocumentSerial.VisualFormat;
                case eDocumentSerialFormatType.SAFT:
                    return DocumentSerial.SAFTFormat;
                default:
                    return DocumentSerial.Format;
            }
        }

        /// <summary>
        /// Returns an indication if the document serial does or does not have a given macro, in its database format.
        /// </summary>
        /// <param name="DocumentSerial"></param>
        /// <param name="TextMacro"></param>
        /// <returns></returns>
        public static bool DocumentSerialHasMacro(DocumentSerial DocumentSerial, eTextMacro TextMacro) {

            return DocumentSerialHasMacro(DocumentSerial, TextMacro, eDocumentSerialFormatType.Database);
        }

        /// <summary>
        /// Returns an indication if the document serial does or does not have a given macro, in the given format.
        /// </summary>
        /// <param name="DocumentSerial"></param>
        /// <param name="TextMacro"></param>
        /// <returns></returns>
        public static bool DocumentSerialHasMacro(DocumentSerial DocumentSerial, eTextMacro TextMacro, eDocumentSerialFormatType FormatType) {

            // The macro is looked up in the document serial macro set before the format is
            // searched.
            return Macros.HasMacro(GetFormatFromDocumentSerial(DocumentSerial, FormatType), Macros.GetMacro(TextMacro, Macros.GetDocumentSerialFormatMacros(true)));
        }


        /// <summary>
        /// Gets the Document Serial of a given document electronic type
        /// </summary>
        /// <param name="electronicDocumentsType"></param>
        /// <returns></returns>
        public DocumentSerial GetOriginalDocumentSerial(eEntityElectronicDocumentsType? electronicDocumentsType) {
            // Only series with a visual format are candidates for the original series.
            var serials = CompanyDatabase.DocumentSerials.Where(ds => ds.VisualFormat.Length > 0);

            // A null type and the None type both select the unsigned series; any other value
            // selects a series whose sign type is not None.
            if (electronicDocumentsType != null && electronicDocumentsType != eEntityElectronicDocumentsType.None)
                serials = serials.Where(ds => ds.SignDocumentsType != eSignDocumentsType.None.AsByte());
            else serials = serials.Where(ds => ds.SignDocumentsType == eSignDocumentsType.None.AsByte());

            // SingleOrDefault throws when more than one series matches, so at most one signed and
            // at most one unsigned series may have a non-empty visual format; no match returns
            // null.
            return serials.SingleOrDefault();
        }

        /// <summary>
        /// Gets the eligible Document Types that the given Document Serial can assume.
        /// </summary>
        /// <param name="DocumentSerialID"></param>
        /// <returns></returns>
        public List<DocumentType> GetDocumentSerialRelatedDocumentTypes(int DocumentSerialID) {

            // Inactive document types are dropped, and the list is sorted by designation; an
            // unknown serial ID gives an empty list.
            return CompanyDatabase.DocumentTypes.Join(CompanyDatabase.DocumentTypeSerials, dt => dt.ID, dts => dts.DocumentTypeID, (dt, dts) => new { dt, dts })
                                                .Where(h => h.dt.IsActive && h.dts.DocumentSerialID == DocumentSerialID)
                                                .OrderBy(h => h.dt.Designation).Select(h => h.dt).ToList();
        }


        public DocumentSerial GetActiveDocumentSerial(DateTime date) {

            // Dates are compared by day, so a series whose end date is the given day still
            // qualifies; a null begin or end date leaves that side open.
            return CompanyDatabase.DocumentSerials.Where(ds => ds.IsActive && !ds.IsBlocked &&
                                                        (ds.DateBegin == null || ds.DateBegin <= date.Date) && (ds.DateEnd == null || ds.DateEnd >= date.Date))
                                                .OrderBy(ds => ds.ID).FirstOrDefault();
        }
    }
}
