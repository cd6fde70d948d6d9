/*
 * Defines a flat, all-public-field record for a document detail row used in reports, and a set of
 * string constants giving the default lower and upper bounds for report filter ranges. The
 * record's constructor sets every string field to an empty string and the document date to
 * DateTime.MinValue. The constants class holds no state and has no methods. The two types do not
 * reference each other.
 */
using System;
using DorneTia;
using System.Data.Linq;
using System.Drawing.Imaging;
using Web.BusinessFunctions;
using System.Net.Http;


namespace Web.MReports
{
    /// <summary>
    /// Carries document header, entity, article, family hierarchy, unit and amount data side by
    /// side in one object, with public fields rather than properties, so callers fill and read it
    /// directly.
    /// </summary>
    public class cReportDocumentDetail
    {
        public int DocumentID;
        public int DocumentDetailID;
        public string DocumentCode;
        public string DocumentNumber;
        public DateTime DocumentDate;
        public int DocumentYear;
        public string UserCode;
        public bool IsClosed;
        public bool IsDeleted;
        public short WarehouseSourceCode;
        public int TerminalCode;
        public int EntityCode;
        public string EntityName;
        public byte EntityType;
        public string EntityTaxPayerID;
        public string ReportOperationType;
        public bool DocumentIsTare;
        public string CurrencyCode;
        public int DocumentCurrencyID;
        public string ShippingTypeCode;
        /// <summary>
        /// Both the Article reference and ArticleID are kept; the constructor sets neither, so
        /// Article stays null and ArticleID stays 0 until a caller assigns them.
        /// </summary>
        public Article Article;
        public int ArticleID;
        public string ArticleCode;
        public string ArticleDesignation;
        public eArticleType ArticleType;
        /// <summary>
        /// ArticleIssueNumberID and ArticleMatrixID are nullable and default to null, and the
        /// ArticleIssueNumber reference also defaults to null, so readers must test for absence.
        /// </summary>
        public int? ArticleIssueNumberID;
        public ArticleIssueNumber ArticleIssueNumber;
        public int? ArticleMatrixID;
        public bool IsActive;
        public int FamilyCode;
        public string FamilyDesignation;
        public int SubFamilyCode;
        public string SubFamilyDesignation;
        public int SubSubFamilyCode;
        public string SubSubFamilyDesignation;
        public int SubSubSubFamilyCode;
        public string SubSubSubFamilyDesignation;
        public string UnitCode;
        public string UnitDesignation;
        /// <summary>
        /// The discounts are float, the quantities double, and the prices and totals decimal; C#
        /// has no implicit conversion between decimal and double or float, so any arithmetic mixing
        /// them needs an explicit cast.
        /// </summary>
        public float Discount1;
        public float Discount2;
        public string DocumentTypeCode;
        public double Quantity;
        public double BaseQuantity;
        public decimal TriangulationCurrencyPrice;
        public decimal UnitaryPriceWithoutTaxesAfterDiscounts;
        public decimal Total;
        public string SalesPersonCode;
        public byte TransactionType;
        public string DocumentTypeSAFTCode;
        public string BaseUnitCode;
        public string BaseUnitDesignation;
        public decimal TotalWithoutTaxes;
        public decimal TotalWithTaxes;
        /// <summary>
        /// DocumentNumberPartNumber is a nullable long and stays null by default, while its
        /// companion DocumentNumberPartSerial is initialised to an empty string.
        /// </summary>
        public long? DocumentNumberPartNumber;
        public string DocumentNumberPartSerial;
        public int DocumentSerialID;
        public int TerminalConfigurationID;
        public int DocumentTypeID;
        public int SourceWarehouseID;
        public byte ArticleTypeOfSerialNumber;
        public string RequestCancelReasonDescription;
        public string DeletedByUserLogin;
        /// <summary>
        /// DeletedDocumentDate stays null unless set, unlike DocumentDate, which the constructor
        /// sets to DateTime.MinValue.
        /// </summary>
        public DateTime? DeletedDocumentDate;
        public eDocumentDetailInternalType InternalType;

        /// <summary>
        /// Every string field starts as an empty string, so string members can be called without
        /// null checks. Numeric and bool fields keep their defaults of 0 and false, and the
        /// reference fields stay null.
        /// </summary>
        public cReportDocumentDetail()
        {
            // DocumentYear is taken from DateTime.MinValue.Year, which is 1, so it stays
            // consistent with the DocumentDate default.
            DocumentCode = ""; DocumentNumber = ""; DocumentDate = DateTime.MinValue; DocumentYear = DateTime.MinValue.Year; UserCode = ""; EntityName = ""; EntityTaxPayerID = ""; ReportOperationType = ""; CurrencyCode = ""; ShippingTypeCode = ""; ArticleCode = ""; ArticleDesignation = ""; FamilyDesignation = ""; SubFamilyDesignation = ""; SubSubFamilyDesignation = ""; SubSubSubFamilyDesignation = ""; UnitCode = ""; UnitDesignation = ""; DocumentTypeCode = ""; SalesPersonCode = ""; DocumentTypeSAFTCode = ""; BaseUnitCode = ""; BaseUnitDesignation = ""; DocumentNumberPartSerial = ""; RequestCancelReasonDescription = ""; DeletedByUserLogin = "";
        }
    }

    /// <summary>
    /// Each From/To pair spans the widest filter range. Numeric codes run from "0" to a run of
    /// nines, such as "0" to "999999" for families. Alphanumeric codes run from an empty string to
    /// a run of 'Z' characters, such as "" to "ZZZ" for currencies. All values are strings, so
    /// consumers must parse or compare them themselves.
    /// </summary>
    public class FilterDefaults
    {
        public const string FamilyFromCode = "0";
        public const string FamilyToCode = "999999";
        public const string SubFamilyFromCode = "0";
        public const string SubFamilyToCode = "999999";
        public const string SubSubFamilyFromCode = "0";
        public const string SubSubFamilyToCode = "999999";
        public const string SubSubSubFamilyFromCode = "0";
        public const string SubSubSubFamilyToCode = "999999";
        public const string ArticleFromCode = "";
        public const string ArticleToCode = "ZZZZZZZZZZZZZZZZZZZZZ";
        public const string WarehouseFromCode = "0";
        public const string WarehouseToCode = "9999";
        public const string EntityFromCode = "0";
        public const string EntityToCode = "9999999";
        public const string DocumentTypeFromCode = "";
        public const string DocumentTypeToCode = "ZZZ";
        public const string TerminalFromCode = "0";
        public const string TerminalToCode = "9999";
        public const string UserFromCode = "";
        public const string UserToCode = "ZZZZZZZZZZ";
        public const string SalesPersonFromCode = "";
        public const string SalesPersonToCode = "ZZZ";
        public const string ShippingTypeFromCode = "";
        public const string ShippingTypeToCode = "ZZZ";
        public const string CurrencyFromCode = "";
        public const string CurrencyToCode = "ZZZ";
        public const string PaymentConditionFromCode = "";
        public const string PaymentConditionToCode = "ZZ";
        public const string AreaFromCode = "";
        public const string AreaToCode = "ZZZ";
        public const string IssueNumberFromCode = "";
        public const string IssueNumberToCode = "ZZZZZZZZZZZZZZZ";
        public const string IssueNumberFromYear = "0";
        public const string IssueNumberToYear = "9999";
        public const string IssueNumberFromWeek = "0";
        public const string IssueNumberToWeek = "99";
        public const string DiscountLevelFromCode = "0";
        public const string DiscountLevelToCode = "99";
        public const string ArticleComponentFromCode = "";
        public const string ArticleComponentToCode = "ZZZZZZZZZZZZZZZZZZZZZ";
        public const string FamilyComponentFromCode = "0";
        public const string FamilyComponentToCode = "999999";
        public const string SubFamilyComponentFromCode = "0";
        public const string SubFamilyComponentToCode = "999999";
        public const string SubSubFamilyComponentFromCode = "0";
        public const string SubSubFamilyComponentToCode = "999999";
        public const string SubSubSubFamilyComponentToCode = "999999";
        public const string DimensionFromCode = "0";
        public const string DimensionToCode = "999999";
        public const string IdiomFromCode = "";
        public const string IdiomToCode = "ZZZ";
        public const string ProductionCenterFromCode = "0";
        public const string ProductionCenterToCode = "999";
        public const string ServiceZoneFromCode = "0";
        public const string ServiceZoneToCode = "9999";
        public const string TaxFromCode = "";
        public const string TaxToCode = "ZZZ";
        public const string UnitFromCode = "";
        public const string UnitToCode = "ZZZ";
        /// <summary>
        /// Together, FromHour and ToHour cover a whole day to the minute in "HH:mm" form.
        /// </summary>
        public const string FromHour = "00:00";
        public const string ToHour = "23:59";
        public const string TableFromNumber = "0";
        public const string TableToNumber = "99999";
    }
}
