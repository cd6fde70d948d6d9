using System;
using System.Collections.Generic;
using Web.API.Docs;

namespace Web.API.Model.Transactions
{
    [Newtonsoft.Json.JsonObject(ItemNullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public class Table
    {
        /// <summary>
        /// Table number.
        /// </summary>
        public int Number;          // The table number

        /// <summary>
        /// Nullable so it is left out of the JSON when unknown.
        /// </summary>
        public eTableType? Type;     //   I = Interior, E = Exterior, O = Outros

        public eTableStatus? Status;

        /// <summary>
        /// Null when no state is configured.
        /// </summary>
        public int? StateID;        // drops available and services available (if state configured)

        public string Alias;

        public int? Pax;             // passenger number of clients sitted at table

        /// <summary>
        /// Null when the table has no document.
        /// </summary>
        public decimal? TotalWithTaxes; // if there is any document totalWithTaxes for that table

        public DateTime? LastChangeDate; // datetime of last request done

        /// <summary>
        /// Kept server-side; never serialized.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public int? DocumentHeaderID;

        /// <summary>
        /// Split numbers of the table.
        /// </summary>
        public List<int> Splits;    // List of table splits
    }
}
