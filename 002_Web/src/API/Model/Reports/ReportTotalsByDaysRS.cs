using Web.API.Docs;
using System;
using System.Collections.Generic;

namespace Web.API.Model.Reports
{
    [Newtonsoft.Json.JsonObject(ItemNullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public class ReportTotalsByDaysRS
    {
        /// <summary>
        /// The requested report
        /// </summary>
        public ReportTotalsByDaysRSReport Report;

        /// <summary>
        /// The filter applied
        /// </summary>
        public ReportTotalsByDayFilter Filter;
    }

    /// <summary>
    /// Description of the report
    /// </summary>
    [Newtonsoft.Json.JsonObject(ItemNullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public class ReportTotalsByDaysRSReport
    {
        /// <summary>
        /// The Local company currency code
        /// </summary>
        public string LocalCurrencyCode;

        /// <summary>
        /// The total billed
        /// </summary>
        public decimal TotalValue;

        /// <summary>
        /// The total discount from normal articles in all documents
        /// </summary>
        public Nullable<decimal> TotalDiscounts;

        /// <summary>
        /// The total tip given value
        /// </summary>
        public Nullable<decimal> TotalTipValue;

        /// <summary>
        /// The total number of documents issued
        /// </summary>
        public int TotalDocuments;

        /// <summary>
        /// The total records queried
        /// </summary>
        public int Counter;

        /// <summary>
        /// Array with Information of each document type
        /// </summary>
        public List<ReportTotalsByDaysRSDetails> Details;

        /// <summary>
        /// Array with values per each tax
        /// </summary>
        public List<ReportTotalsByDaysRSTax> Taxes;

        /// <summary>
        /// Array with the total of the documents per type
        /// </summary>
        public List<ReportTotalsByDaysRSDocument> Documents;

        /// <summary>
        /// If requested the URL for generated File 
        /// </summary>
        public string URL;
    }

    /// <summary>
    /// First and last document numbers issued for each document type.
    /// </summary>
    public class ReportTotalsByDaysRSDocument
    {
        public string DocumentTypeCode;
        public string FirstDocumentNumber;
        public string LastDocumentNumber;
    }

    [Newtonsoft.Json.JsonObject(ItemNullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public class ReportTotalsByDaysRSTax // por tax id:
    {
        /// <summary>
        /// Not serialized; it groups documents sharing the same tax ID, fixed amount and
        /// percentage.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string Key;							// TaxID and FixedAmount and Percentage to group docs

        public string Designation;					// Tax Designation

        /// <summary>
        ///  if is percentage
        /// </summary>
        public Nullable<float> Percentage;
        /// <summary>
        /// if is fixed amount
        /// </summary>
        public Nullable<decimal> FixedAmount;

        /// <summary>
        /// Taxable base of the group; TotalTax is the tax on it.
        /// </summary>
        public decimal TotalAffected;				// Total Ilíquido

        public decimal TotalTax;					// Total impostos
    }

    public class ReportTotalsByDaysRSDetails
    {
        /// <summary>
        /// Not serialized; only the designation is sent.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public int PaymentTypeID { get; set; }

        public string PaymentTypeDesignation { get; set; }

        /// <summary>
        /// Breakdown of this payment type per currency.
        /// </summary>
        public List<ReportTotalsByDaysRSDetailByCurrency> DetailsByCurrency { get; set; }

        public decimal Total { get; set; }
    }

    public class ReportTotalsByDaysRSDetailByCurrency
    {
        /// <summary>
        /// Not serialized; only the currency code is sent.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public int CurrencyID { get; set; }
        public string CurrencyCode { get; set; }

        public int TotalTransactions { get; set; }

        public decimal Total { get; set; }
    }

}
