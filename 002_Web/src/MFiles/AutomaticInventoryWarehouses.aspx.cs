using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.WebUserControls;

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

        private List<cAutomaticInventoryWarehouse> Warehouses = new List<cAutomaticInventoryWarehouse>();

        public override string PageOptionID
        {
            get { return "fileAutomaticInventory"; }
        }

        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            base.OnInit(e);
            AddCSS(CurrentSession.Style.FileList);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The opener says whether its user may edit (canedit=1); otherwise the flags are only
            // shown.
            bool canEdit = Request.QueryString["canedit"] == "1";

            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                if (!canEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }
            }

            DrawWarehousesTable(canEdit);

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// One row per warehouse, by code, with its four checkboxes. They are built again on every
        /// request so that a postback loads what was ticked; on the first request they start from
        /// the list kept in session by an earlier confirm, else from the warehouse's stored flags.
        /// </summary>
        private void DrawWarehousesTable(bool canEdit)
        {
            List<cAutomaticInventoryWarehouse> kept = Session[SESSION_NAME_AUTOMATIC_INVENTORY_WAREHOUSES] as List<cAutomaticInventoryWarehouse>;
            bool alternateRow = false;

            foreach (DorneTia.Warehouse warehouse in CompanyDatabase.Warehouses.OrderBy(w => w.WarehouseCode))
            {
                cAutomaticInventoryWarehouse row = new cAutomaticInventoryWarehouse
                {
                    OriginalID = warehouse.ID,
                    cbMark = NewCheckBox("cbMark", warehouse.ID, canEdit),
                    cbSetStockToZero = NewCheckBox("cbSetStockToZero", warehouse.ID, canEdit),
                    cbIncludeWarehouseArticlesOnly = NewCheckBox("cbIncludeWarehouseArticlesOnly", warehouse.ID, canEdit),
                    cbIncludeInactiveArticles = NewCheckBox("cbIncludeInactiveArticles", warehouse.ID, canEdit)
                };

                if (!IsPostBack)
                {
                    cAutomaticInventoryWarehouse keptRow = kept != null ? kept.FirstOrDefault(w => w.OriginalID == warehouse.ID) : null;
                    row.cbMark.Checked = keptRow != null ? keptRow.cbMark.Checked : warehouse.AutomaticInventory;
                    row.cbSetStockToZero.Checked = keptRow != null ? keptRow.cbSetStockToZero.Checked : warehouse.AutomaticInventorySetStockToZero;
                    row.cbIncludeWarehouseArticlesOnly.Checked = keptRow != null ? keptRow.cbIncludeWarehouseArticlesOnly.Checked : warehouse.AutomaticInventoryIncludeWarehouseArticlesOnly;
                    row.cbIncludeInactiveArticles.Checked = keptRow != null ? keptRow.cbIncludeInactiveArticles.Checked : warehouse.AutomaticInventoryIncludeInactiveArticles;
                }

                HtmlTableRow tableRow = new HtmlTableRow();
                tableRow.Attributes["class"] = alternateRow ? "FileListAlternateRow" : "FileListRow";
                alternateRow = !alternateRow;
                HTMLTools.AddCell(tableRow, "cAutomaticInventoryWarehouseMark", "center", row.cbMark);
                HTMLTools.AddCell(tableRow, "cAutomaticInventoryWarehouseCode", warehouse.WarehouseCode.ToString(), "right");
                HTMLTools.AddCell(tableRow, "cAutomaticInventoryWarehouseDesignation", Server.HtmlEncode(warehouse.Designation), "left");
                HTMLTools.AddCell(tableRow, "cAutomaticInventoryWarehouseFlag", "center", row.cbSetStockToZero);
                HTMLTools.AddCell(tableRow, "cAutomaticInventoryWarehouseFlag", "center", row.cbIncludeWarehouseArticlesOnly);
                HTMLTools.AddCell(tableRow, "cAutomaticInventoryWarehouseFlag", "center", row.cbIncludeInactiveArticles);
                TABLEWarehouses.Rows.Add(tableRow);

                Warehouses.Add(row);
            }
        }

        private static CheckBox NewCheckBox(string name, int warehouseID, bool enabled)
        {
            return new CheckBox { ID = name + "_" + warehouseID, Enabled = enabled, CssClass = "cFormGenericCheckBox" };
        }

        /// <summary>
        /// Keeps the list with what was ticked for the automatic inventory page to save, and closes
        /// the window.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                Session[SESSION_NAME_AUTOMATIC_INVENTORY_WAREHOUSES] = Warehouses;
                Window.Close();
            }
        }
    }
}
