/*
 * Looks up currency records from the company database in two ways: by code, through a LINQ query
 * on the Currencies table, and by numeric ID, through a stored procedure whose output parameters
 * are copied into a new Currency object. Both lookups go through the data context handed to the
 * constructor. Each lookup returns null when no currency is found.
 */
namespace Web.BusinessFunctions {
    using System;
    using System.Linq;
    using System.Web;
    using System.Data.Linq;
    using DorneTia;

    /* BFCurrency is a business function for dealing with Currency Informatiomn
     * 
     * It is created using the GetCurrencyInfo for an ID, and has various function for later use
     * 
     * Uses Stored Procedure procGetCurrency
     */

    public class BFCurrency {
        /// <summary>
        /// Shared by both lookups; it is set once in the constructor and never replaced.
        /// </summary>
        private DorneTiaDataContext CompanyDatabase;


        /// <summary>
        /// The context is only stored, not disposed here, so the caller keeps ownership of its
        /// lifetime.
        /// </summary>
        public BFCurrency(DorneTiaDataContext Database) {
            CompanyDatabase = Database;
        }

        //Metoder för att ta ut information
        public DorneTia.Currency GetCurrencyFromCode(string CurrencyCode) {
            DorneTia.Currency currency;

            // When several rows share the code, only the first is returned; when none match, the
            // result is null.
            currency = CompanyDatabase.Currencies.Where(c => c.CurrencyCode == CurrencyCode).FirstOrDefault();
            return currency;
        }

        public DorneTia.Currency GetCurrencyInfo(int CurrencyID) {
            // Stays null unless the procedure's return value is positive.
            DorneTia.Currency myCurrency = null;

            //korrelation med .Currency dbml!
            string CurrencyCode = null;
            // Each local starts as null and is filled through the matching ref argument below, so
            // the argument order must follow the procedure's parameter order.
            string Designation = null;
            decimal? SalePrice = null;
            decimal? PurchasePrice = null;
            decimal? TriangulationSalePrice = null;
            decimal? TriangulationPurchasePrice = null;
            string IntegerSingular = null;
            string IntegerPlural = null;
            string DecimalSingular = null;
            string DecimalPlural = null;
            decimal? ArticleRounding = null; decimal? DocumentRounding = null;
            byte? ArticleDecimals = null; byte? DocumentDecimals = null;
            bool? IsActive = null;
            byte? NumberFormatType = null;
            string NumberFormatDecimalSeparator = null;
            string NumberFormatGroupSeparator = null;

            if (CompanyDatabase.procGetCurrency(CurrencyID, ref CurrencyCode, ref Designation, ref SalePrice, ref PurchasePrice, ref TriangulationSalePrice, ref TriangulationPurchasePrice,
                                                    ref IntegerSingular, ref IntegerPlural, ref DecimalSingular, ref DecimalPlural, ref ArticleRounding, ref DocumentRounding,
                                                    ref ArticleDecimals, ref DocumentDecimals, ref IsActive, ref NumberFormatType, ref NumberFormatDecimalSeparator, ref NumberFormatGroupSeparator) > 0) {
                // The nullable values are cast to plain types, so a success result with any of
                // them still null makes the cast throw InvalidOperationException. The ID comes
                // from the argument, not from the procedure.
                myCurrency = new DorneTia.Currency() {
                    ID = CurrencyID,
                    CurrencyCode = CurrencyCode,
                    Designation = Designation,
                    SalePrice = (System.Decimal)SalePrice,
                    PurchasePrice = (System.Decimal)PurchasePrice,
                    TriangulationSalePrice = (System.Decimal)TriangulationSalePrice,
                    TriangulationPurchasePrice = (System.Decimal)TriangulationPurchasePrice,
                    IntegerSingular = IntegerSingular,
                    IntegerPlural = IntegerPlural,
                    DecimalSingular = DecimalSingular,
                    DecimalPlural = DecimalPlural,
                    ArticleRounding = (System.Decimal)ArticleRounding,
                    DocumentRounding = (System.Decimal)DocumentRounding,
                    ArticleDecimals = (System.Byte)ArticleDecimals,
                    DocumentDecimals = (System.Byte)DocumentDecimals,
                    IsActive = (System.Boolean)IsActive,
                    NumberFormatType = (System.Byte)NumberFormatType,
                    NumberFormatDecimalSeparator = NumberFormatDecimalSeparator,
                    NumberFormatGroupSeparator = NumberFormatGroupSeparator
                };
            }

            // Null here means the procedure returned zero or less for this ID.
            return myCurrency;
        }
    }
}
