using Web.API.Docs;
using System;
using System.Collections.Generic;

namespace Web.API.Model.Reports
{
    [Newtonsoft.Json.JsonObject(ItemNullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public class ReportCashFlowRS
    {
        /// <summary>
        /// The requested report
        /// </summary>
        public ReportCashFlowRSReport Report;

        /// <summary>
        /// The filter applied
        /// </summary>
        public ReportCashFlowFilter Filter;
    }

    /// <summary>
    /// Description of the report
    /// </summary>
    [Newtonsoft.Json.JsonObject(ItemNullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public class ReportCashFlowRSReport
    {
        /// <summary>
        /// The total records queried
        /// </summary>
        public int Counter;

        /// <summary>
        /// One entry per cash movement in the report.
        /// </summary>
        public List<ReportCashFlow> CashFlow;

        /// <summary>
        /// If requested the URL for generated File 
        /// </summary>
        public string URL;
    }

    /// <summary>
    /// CashFlow description
    /// </summary>
    public class ReportCashFlow
    {
        /// <summary>
        /// Not serialized.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public int ID;                         // Workstation ID

        public DateTime Date;

        public string UserName;

        public string Description;

        public decimal Value;

        /// <summary>
        /// These two IDs are kept server-side and never serialized.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public int TerminalConfigurationID;

        [Newtonsoft.Json.JsonIgnore]
        public int ServiceZoneID;
    }
}
