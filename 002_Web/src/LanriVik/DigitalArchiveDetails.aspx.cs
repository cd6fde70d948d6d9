/*
 * Lists one kind of digital-archive record in a file grid and lets the user open, delete or
 * bulk-delete entries. OnInit reads the record kind from the "type" query value into detailsType,
 * and every later step depends on it: Page_Load picks the grid view and builds the columns on the
 * first load, RowDataBound reformats each row, and the grid's commands come back through
 * wucFileList1_ControlCommand. That handler splits the row key into a kind and an ID, which
 * ShowFile turns into a download link and DeleteFile into a delete call. The grid is refreshed
 * after each delete.
 */
using System;
using System.Text;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web;
using Web.BusinessFunctions;
using Web.WebUserControls;


namespace Web.LanriVik
{
    public partial class DigitalArchiveDetails : WebUIBasePage
    {
        /// <summary>
        /// The numeric values travel as bytes in the delete-page URL, as the Type values listed for
        /// custom template rows (6 to 9), and as the prefix of row keys, so renumbering them would
        /// break all three.
        /// </summary>
        public enum eDetailsType : int
        {
            Entity = 0,
            Documents = 1,
            ElectronicDocuments = 2,
            SAFTExport = 3,
            InventoryExport = 4,
            CustomTemplates = 5,
            ReportTemplates = 6,
            LabelTemplates = 7,
            MenuTemplates = 8,
            RequestsTemplates = 9,
            AccountingExport = 10
        };

        public override string PageOptionID { get { return "utilsDigitalArchive"; } }

        /// <summary>
        /// Filled again on every request in OnInit from the query string. It is not kept in view
        /// state, so postback handlers see whatever the current URL carries.
        /// </summary>
        private DigitalArchiveDetails.eDetailsType detailsType;

        /// <summary>
        /// These are the cell indices that RowDataBound writes to. They must track the order of the
        /// AddField calls in Page_Load, with SizeInBytes and Filename as the cells rewritten.
        /// </summary>
        private enum eColumn : int
        {
            ExtraID = 1,
            Date = 2,
            Type = 3,
            Information = 4,
            Filename = 5,
            SizeInBytes = 6
        };

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Subscribed on every request, because event handlers are not kept between requests
            // and grid commands arrive on postbacks.
            wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);
            // When parsing fails, or the value is missing, TryParse sets detailsType to its
            // default, Entity (0). A numeric string such as "3" parses to SAFTExport.
            Enum.TryParse<DigitalArchiveDetails.eDetailsType>(Request.QueryString["type"], out detailsType);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Clears any message left from the previous request, so a delete warning shows only on
            // the postback that caused it.
            wucMessagePanel1.ClearMessage();
            if (!IsPostBack)
            {
                // The delete button is added only for users who may delete. The same check is made
                // again when the button command arrives.
                if (PageOptionAccess.CanDelete)
                    wucFileList1.AddExtraButton(Resource.GetString("MenuUtilsDigitalArchiveDelete"), "DigitalArchiveDelete", 110, 1, wucFileList.eExtraButtonAlign.Left);
                wucFileList1.AddExtraButton(Resource.GetString("Exit"), "Exit", 110, 0, wucFileList.eExtraButtonAlign.Right);

                string gridView = "";
                // A kind with no case here leaves gridView empty. CustomTemplates uses one view
                // for all four template kinds and tells them apart by the Type column.
                switch (detailsType)
                {
                    case eDetailsType.Entity:
                        gridView = "viewDigitalArchiveEntities";
                        break;

                    case eDetailsType.Documents:
                        gridView = "viewDigitalArchiveDocuments";
                        break;

                    case eDetailsType.ElectronicDocuments:
                        gridView = "viewDigitalArchiveElectronicDocuments";
                        break;

                    case eDetailsType.SAFTExport:
                        gridView = "viewDigitalArchiveSAFTExports";
                        break;

                    case eDetailsType.InventoryExport:
                        gridView = "viewDigitalArchiveInventoryExports";
                        break;

                    case eDetailsType.AccountingExport:
                        gridView = "viewDigitalArchiveAccountingExports";
                        break;

                    case eDetailsType.CustomTemplates:
                        gridView = "viewDigitalArchiveCustomTemplates";
                        break;
                }

                cListField listField = new cListField();
                listField.DataField = "Type";
                listField.HeaderText = Resource.GetString("DigitalArchiveType");
                listField.Sortable = false;
                listField.FieldType = typeof(byte);
                // The Type column is shown and filterable only for CustomTemplates, where one grid
                // mixes report, label, menu and request templates. EnumItems maps each stored
                // value to a label; a row with Type 7 shows the label-templates text.
                listField.InFilter = (detailsType == eDetailsType.CustomTemplates);
                listField.Width = Unit.Pixel(80);
                listField.Visible = (detailsType == eDetailsType.CustomTemplates);
                listField.HAlign = HorizontalAlign.Left;
                listField.EnumItems = new ListItemCollection();
                listField.EnumItems.Add(new ListItem(
                        Resource.GetString("DigitalArchiveCustomTemplateReports"), eDetailsType.ReportTemplates.AsValuedString()));
                listField.EnumItems.Add(new ListItem(
                        Resource.GetString("DigitalArchiveCustomTemplateLabels"), eDetailsType.LabelTemplates.AsValuedString()));
                listField.EnumItems.Add(new ListItem(
                        Resource.GetString("DigitalArchiveCustomTemplateMenus"), eDetailsType.MenuTemplates.AsValuedString()));
                listField.EnumItems.Add(new ListItem(
                        Resource.GetString("DigitalArchiveCustomTemplateRequests"), eDetailsType.RequestsTemplates.AsValuedString()));

                // A hidden key column. It is passed to InitList below, next to "Date".
                wucFileList1.AddField(new cListField { DataField = "ExtraID", Visible = false, FieldType = typeof(string) });
                wucFileList1.AddField("Date", Resource.GetString("DigitalArchiveDate"),
                    true, Unit.Pixel(130), HorizontalAlign.Center, "", "", true, typeof(DateTime), true);
                wucFileList1.AddField(listField);
                wucFileList1.AddField("Information", Resource.GetString("DigitalArchiveInformation"),
                    true, Unit.Pixel(275), HorizontalAlign.Left, "", "", true, typeof(string), true);
                wucFileList1.AddField("Filename", Resource.GetString("DigitalArchiveFilename"), true,
                    Unit.Pixel(255), HorizontalAlign.Left, "", "", true, typeof(string), true);
                wucFileList1.AddField("SizeInBytes", Resource.GetString("DigitalArchiveSizeInBytes"),
                    true, Unit.Empty, HorizontalAlign.Right, "", "", true, typeof(int), true);

                // Runs only on the first load. The grid is expected to keep its fields and
                // settings across postbacks itself.
                wucFileList1.InitList(gridView, "Date", "ExtraID", false, PageOptionAccess.CanDelete, false,
                    null, 10, Unit.Percentage(100), false, false);
            }
            // Hooked on every request, outside the IsPostBack block, so rows rebound on postbacks
            // are formatted as well.
            wucFileList1.OnRowDataBound += new Action<object, GridViewRowEventArgs>(RowDataBound);
        }

        private void RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // A missing or DBNull size leaves the cell as the grid rendered it. Otherwise the byte
            // count goes through GetFormatedMemorySize with the default unit.
            if (DataBinder.Eval(e.Row.DataItem, "SizeInBytes") != null && !Convert.IsDBNull(DataBinder.Eval(e.Row.DataItem, "SizeInBytes")))
            {
                Int64 size = Convert.ToInt64(DataBinder.Eval(e.Row.DataItem, "SizeInBytes"));
                e.Row.Cells[(int)eColumn.SizeInBytes].Text = Global.GetFormatedMemorySize(Resource, size, eMemorySizeUnit.Default);
            }
            if (DataBinder.Eval(e.Row.DataItem, "Filename") != null)
            {
                string filename = DataBinder.Eval(e.Row.DataItem, "Filename").ToString();
                // Keeps only the text after the last backslash and then removes a literal "{0:00}"
                // placeholder. For example, "D:\arch\SAFT_{0:00}.xml" displays as "SAFT_.xml".
                if (filename.IndexOf("\\") >= 0)
                    filename = filename.Substring(filename.LastIndexOf("\\") + 1);
                filename = filename.Replace("{0:00}", "");
                e.Row.Cells[(int)eColumn.Filename].Text = filename;
            }
        }

        /// <summary>
        /// Handles every grid command and always returns true. For row commands ItemID is the row
        /// key, while for extra buttons it is the button's command name.
        /// </summary>
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            // Parse ItemID
            DigitalArchiveDetails.eDetailsType type = eDetailsType.Entity;
            int ID = 0;
            // A row key such as "7_42" gives LabelTemplates and ID 42. Any other shape, such as a
            // button name like "Exit", leaves Entity and 0. A first part that is not a number from
            // 0 to 255 makes Convert.ToByte throw.
            string[] items = ItemID.Split('_');
            if (items.Length == 2)
            {
                type = (DigitalArchiveDetails.eDetailsType)Convert.ToByte(items[0]);
                ID = Convert.ToInt32(items[1]);
            }

            // Process command
            switch (command)
            {
                case wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;

                case wucFileList.eCommandType.Select:
                    ShowFile(type, ID);
                    break;

                case wucFileList.eCommandType.ExtraButton:
                    // Opens a modal window for deleting records of the current kind, passing
                    // detailsType as a byte. The list is refreshed afterwards by the call below
                    // the if.
                    if (ItemID == "DigitalArchiveDelete" && PageOptionAccess.CanDelete)
                        Window.Open("DigitalArchiveDetailsDelete", "|MenuUtilsDigitalArchiveDeleteTitle",
                            $"{CurrentSession.Path.HTTP.LanriVik}DigitalArchiveDetailsDelete.aspx?detailsType={detailsType.AsByte()}",
                            350, 160, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
                    else if (ItemID == "Exit")
                    {
                        // Refresh parent
                        ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "RefreshParent",
                            Window.GetCleanRefreshScript(Window.ParentID) + Window.GetCleanCloseScript(), true);
                        // Returns early on purpose: the registered script reloads the parent
                        // window and closes this one, so refreshing the grid here would serve no
                        // purpose.
                        return (true);
                    }
                    // Runs after the delete button and after any unrecognised button name. The
                    // Exit button returns before reaching it.
                    wucFileList1.UpdateFileList(false);
                    break;

                case wucFileList.eCommandType.Delete:
                    DeleteFile(type, ID);
                    break;

                case wucFileList.eCommandType.Insert:
                case wucFileList.eCommandType.Clone:
                default:
                    // Insert, Clone and any unknown command have no action here beyond clearing
                    // the message panel.
                    wucMessagePanel1.ClearMessage();
                    break;
            }

            return (true);
        }

        /// <summary>
        /// Maps each row type to its eDownloadType on the shared download page; a type with no case,
        /// including CustomTemplates itself, yields an empty link and nothing opens.
        /// </summary>
        private void ShowFile(DigitalArchiveDetails.eDetailsType type, int ID)
        {
            // Each case builds "DownloadPage?type=<download kind as byte>&id=<ID>". For example, a
            // LabelTemplates row with ID 42 sends eDownloadType.LabelTemplates and 42. The
            // eDetailsType value itself is never sent.
            string downloadPageLink = "";

            switch (type)
            {
                case DigitalArchiveDetails.eDetailsType.Entity:
                    downloadPageLink = string.Format("{0}?type={1}&id={2}", CurrentSession.Path.HTTP.DownloadPage, (byte)eDownloadType.EntityDigitalArchive, ID);
                    break;

                case DigitalArchiveDetails.eDetailsType.Documents:
                    downloadPageLink = string.Format("{0}?type={1}&id={2}", CurrentSession.Path.HTTP.DownloadPage, (byte)eDownloadType.DocumentsArchive, ID);
                    break;

                case DigitalArchiveDetails.eDetailsType.ElectronicDocuments:
                    downloadPageLink = string.Format("{0}?type={1}&id={2}", CurrentSession.Path.HTTP.DownloadPage, (byte)eDownloadType.ElectronicDocumentsContent, ID);
                    break;

                case DigitalArchiveDetails.eDetailsType.SAFTExport:
                    downloadPageLink = string.Format("{0}?type={1}&id={2}", CurrentSession.Path.HTTP.DownloadPage, (byte)eDownloadType.SAFT, ID);
                    break;

                case DigitalArchiveDetails.eDetailsType.InventoryExport:
                    downloadPageLink = string.Format("{0}?type={1}&id={2}", CurrentSession.Path.HTTP.DownloadPage, (byte)eDownloadType.Inventory, ID);
                    break;

                case DigitalArchiveDetails.eDetailsType.AccountingExport:
                    downloadPageLink = string.Format("{0}?type={1}&id={2}", CurrentSession.Path.HTTP.DownloadPage, (byte)eDownloadType.Accounting, ID);
                    break;

                case DigitalArchiveDetails.eDetailsType.ReportTemplates:
                    downloadPageLink = string.Format("{0}?type={1}&id={2}", CurrentSession.Path.HTTP.DownloadPage, (byte)eDownloadType.ReportTemplates, ID);
                    break;

                case DigitalArchiveDetails.eDetailsType.LabelTemplates:
                    downloadPageLink = string.Format("{0}?type={1}&id={2}", CurrentSession.Path.HTTP.DownloadPage, (byte)eDownloadType.LabelTemplates, ID);
                    break;

                case DigitalArchiveDetails.eDetailsType.MenuTemplates:
                    downloadPageLink = string.Format("{0}?type={1}&id={2}", CurrentSession.Path.HTTP.DownloadPage, (byte)eDownloadType.MenuTemplates, ID);
                    break;

                case DigitalArchiveDetails.eDetailsType.RequestsTemplates:
                    downloadPageLink = string.Format("{0}?type={1}&id={2}", CurrentSession.Path.HTTP.DownloadPage, (byte)eDownloadType.RequestTemplates, ID);
                    break;
            }

            // Stays empty for kinds with no case, and then no window opens.
            if (!string.IsNullOrEmpty(downloadPageLink))
                Window.OpenExternal("DigitalArchiveShowFile", downloadPageLink, "");
        }

        /// <summary>
        /// Calls the delete routine for the row's kind. Most routines are scoped by the session's
        /// company number; ElectronicDocuments and AccountingExport take only the ID. The grid is
        /// refreshed afterwards whatever the kind.
        /// </summary>
        private void DeleteFile(DigitalArchiveDetails.eDetailsType type, int ID)
        {
            BFDigitalArchive BFDigitalArchive = new BFDigitalArchive(CompanyDatabase);
            // The template delete calls report usage through these out values. save is used for
            // report, label and menu templates; m and r are used for request templates.
            int save, m, r;
            bool skip;
            switch (type)
            {
                case eDetailsType.Entity:
                    BFDigitalArchive.DeleteEntityDigitalArchive(CurrentSession.Company.Number, ID);
                    break;

                case eDetailsType.Documents:
                    BFDigitalArchive.DeleteDocumentDigitalArchive(CurrentSession.Company.Number, ID, true);
                    break;

                case eDetailsType.ElectronicDocuments:
                    BFDigitalArchive.DeleteElectronicDocumentDigitalArchive(ID, true);
                    break;

                case eDetailsType.SAFTExport:
                    BFDigitalArchive.DeleteSAFTExport(CurrentSession.Company.Number, ID, false);
                    break;

                case eDetailsType.InventoryExport:
                    BFDigitalArchive.DeleteInventoryExport(CurrentSession.Company.Number, ID, false);
                    break;

                case eDetailsType.AccountingExport:
                    BFDigitalArchive.DeleteAccountingExport(ID, false);
                    break;

                case DigitalArchiveDetails.eDetailsType.ReportTemplates:
                    // A warning shows only when the delete returns false and save is above zero.
                    // Any other failure leaves no message.
                    if (!BFDigitalArchive.DeleteReportTemplate(CurrentSession.Company.Number, ID, out save, out skip) && save > 0)
                        wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"),
                            Resource.GetString("ReportTemplateErrorRemovingInUse"), false);
                    break;

                case DigitalArchiveDetails.eDetailsType.LabelTemplates:
                    if (!BFDigitalArchive.DeleteLabelTemplate(CurrentSession.Company.Number, ID, out save, out skip) && save > 0)
                        wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"),
                            Resource.GetString("LabelTemplateErrorRemovingInUse"), false);
                    break;

                case DigitalArchiveDetails.eDetailsType.MenuTemplates:
                    if (!BFDigitalArchive.DeleteMenuTemplate(CurrentSession.Company.Number, ID, out save, out skip) && save > 0)
                        wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"),
                            Resource.GetString("MenuTemplateErrorRemovingInUse"), false);
                    break;

                case DigitalArchiveDetails.eDetailsType.RequestsTemplates:
                    // Request templates report two counts, and either one being above zero after a
                    // failed delete shows the in-use warning.
                    if (!BFDigitalArchive.DeleteRequestTemplate(CurrentSession.Company.Number, ID, out m, out r, out skip))
                        if (m > 0 || r > 0)
                            wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"),
                                Resource.GetString("RequestTemplateErrorRemovingInUse"), false);
                    break;
            }

            // Refreshes the grid after every call, including kinds with no case above, so a
            // removed row disappears without a separate reload.
            wucFileList1.UpdateFileList(false);
        }
    }
}
