using System.Web.UI.WebControls;

namespace Web.MFiles
{
    /// <summary>
    /// Warehouse list window of the automatic inventory page. The list is kept in session under
    /// SESSION_NAME_AUTOMATIC_INVENTORY_WAREHOUSES, and the automatic inventory page saves each
    /// warehouse's flags from its checkboxes on confirm.
    /// </summary>
    public partial class AutomaticInventoryWarehouses : WebUIBasePage
    {
        public const string SESSION_NAME_AUTOMATIC_INVENTORY_WAREHOUSES = "AutomaticInventoryWarehouses";

        /// <summary>
        /// One warehouse, OriginalID being its database ID, with a checkbox for each automatic
        /// inventory flag.
        /// </summary>
        public class cAutomaticInventoryWarehouse
        {
            public int OriginalID;
            public CheckBox cbMark;
            public CheckBox cbSetStockToZero;
            public CheckBox cbIncludeWarehouseArticlesOnly;
            public CheckBox cbIncludeInactiveArticles;
        }
    }
}
