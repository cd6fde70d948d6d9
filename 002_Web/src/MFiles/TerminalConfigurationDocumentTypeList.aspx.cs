/*
 * Lists the company's document types in a wucFileList grid and opens the edit popup for the one
 * the user selects, passing on the terminal configuration ID from this page's query string.
 * Page_Load defines the grid columns once, on first load. Grid commands come back through
 * wucFileList1_ControlCommand, which closes the window on Exit and opens the editor on Select.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Web.WebUserControls;

namespace Web.MFiles
{
    public partial class TerminalConfigurationDocumentTypeList : WebUIBasePage
    {

        #region Property Overrides

        public override string PageOptionID
        {
            get { return "fileTerminalConfiguration"; }
        }

        #endregion

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Grid commands such as Exit and Select are routed to wucFileList1_ControlCommand.
            wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);
        }

        protected void Page_Load(object sender, EventArgs e)
        {

            // Cleared on every request so messages from a previous round trip are not shown again.
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {

                // Entity type column: filterable but not sortable, with its integer values shown
                // through the labels added below.
                cListField entityTypeField = new cListField()
                {
                    DataField = "EntityType",
                    HeaderText = Resource.GetString("DocumentTypeEntityType"),
                    Sortable = false,
                    FieldType = typeof(int),
                    InFilter = true,
                    HAlign = HorizontalAlign.Center,
                    Width = new Unit(100, UnitType.Pixel),
                    Visible = true
                };

                entityTypeField.EnumItems = new ListItemCollection();
                // Each value is the enum member cast to byte and turned into a string, so the
                // numeric EntityType field matches a label.
                entityTypeField.EnumItems.Add(new ListItem(Resource.GetString("EntityTypeCustomer"), ((byte)eEntityType.Customer).ToString()));
                entityTypeField.EnumItems.Add(new ListItem(Resource.GetString("EntityTypeSupplier"), ((byte)eEntityType.Supplier).ToString()));
                entityTypeField.EnumItems.Add(new ListItem(Resource.GetString("EntityTypeOther"), ((byte)eEntityType.Other).ToString()));

                // ID is defined as a hidden integer column, so it is not shown to the user.
                wucFileList1.AddField(new cListField() { DataField = "ID", Visible = false, FieldType = typeof(int) });

                wucFileList1.AddField("Code", Resource.GetString("DocumentTypeCode"), true, new Unit(70, UnitType.Pixel), HorizontalAlign.Center);
                wucFileList1.AddField("Designation", Resource.GetString("DocumentTypeDesignation"), true, Unit.Empty, HorizontalAlign.Left);

                wucFileList1.AddField(entityTypeField);

                wucFileList1.InitList("DocumentTypes", "Designation", "ID", false, false, true, null, 10, new Unit(100, UnitType.Percentage), false, true, "IsActive");

            }

        }

        #region Private Functions

        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {

            switch (command)
            {

                case wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;

                case wucFileList.eCommandType.Select:
                    // The editor gets the selected document type as id, and this page's own id as
                    // terminalConfigurationID, or "0" if absent. The title is built from the
                    // URL-decoded Designation query value, and the editor opens as a 620x210
                    // dialog.
                    Window.Open("TerminalConfigurationDocumentTypeEdit", Resource.GetFormatedString("TerminalConfigurationDocumentTypeEdit", Server.UrlDecode(Request.QueryString["Designation"])), CurrentSession.Path.HTTP.MFiles + "TerminalConfigurationDocumentTypeEdit.aspx?id=" + ItemID + "&terminalConfigurationID=" + (Request.QueryString["id"] ?? "0"), 620, 210, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                    break;

                default:
                    // Any other command only clears the message panel.
                    wucMessagePanel1.ClearMessage();
                    break;

            }

            return true;

        }

        #endregion

    }
}
