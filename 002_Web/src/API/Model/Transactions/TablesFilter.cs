namespace Web.API.Model.Transactions
{
    [Newtonsoft.Json.JsonObject(ItemNullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public class TablesFilter : BaseFilter
    {
        public int? Number{ get; set; }   // table number

        /// <summary>
        /// Null leaves the default behaviour in place.
        /// </summary>
        public bool? IncludeAll { get; set; } // Estando de sucursal, inclui os das contas correntes..

        /// <summary>
        /// Null leaves the default behaviour in place.
        /// </summary>
        public bool? IncludeTableSplitNumbers { get; set; }
    }
}
