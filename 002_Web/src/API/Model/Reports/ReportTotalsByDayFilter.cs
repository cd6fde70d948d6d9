using System;
using Web.API.Docs;

namespace Web.API.Model.Reports
{
    [Newtonsoft.Json.JsonObject(ItemNullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public class ReportTotalsByDayFilter : BaseFilter
    {
        /// <summary>
        /// Mandatory; parsed through DateFormatConverter.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(DateFormatConverter))]
        public DateTime Date { get; set; }				// The invoice report date  mandatory field

        /// <summary>
        /// Per the existing comments, FromHour is inclusive and ToHour is exclusive.
        /// </summary>
        public string FromHour { get; set; }            // Start time -> inclusive

        public string ToHour { get; set; }              // End time (exclusive)

        /// <summary>
        /// Null leaves the SAFT filter off.
        /// </summary>
        public bool? OnlySAFTDocuments { get; set; }     // Apply filter from r.SAFTCode case no to summarise SAFT Documents in the report

        /// <summary>
        /// From where to calculate values to print. SALES/CASHFLOW
        /// </summary>
        public ValuesFrom? ValuesFrom { get; set; }

        public ReportFormat Format { get; set; }
    }

}
