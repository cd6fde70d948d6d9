using System;
using System.ComponentModel;
using Web.API.Docs;

namespace Web.API.Model.Reports
{
    [Newtonsoft.Json.JsonObject(ItemNullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public class ReportCashFlowFilter : BaseFilter
    {
        [VisibilityAttr(eVisibility.Hidden)]
        public int? ID { get; set; }               //ID do posto de trabalho

        /// <summary>
        /// Read and written through DateFormatConverter rather than the default date format.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(DateFormatConverter))]
        public DateTime Date { get; set; }             //The report date

        /// <summary>
        /// From where to calculate values to print
        /// </summary>
        public ValuesFrom? ValuesFrom { get; set; }

        /// <summary>
        /// The type of report format to print
        /// </summary>
        public ReportFormat Format { get; set; }

    }

    /// <summary>
    /// The Description texts are string forms of these members; renaming a member does not change
    /// them.
    /// </summary>
    public enum ValuesFrom
    {
        [Description("CASHFLOW")]
        CashFlow,

        [Description("CASHFLOWTYPE")]
        CashFlowType,

        [Description("CASHFLOWTYPE_VATNUMBER")]
        CashFlowType_VatNumber,

        /// <summary>
        /// The values of the token's terminal (the default)
        /// </summary>
        Terminal,

        /// <summary>
        /// The values of all terminals of the token's terminal service zone
        /// </summary>
        ServiceZone
    }
}
