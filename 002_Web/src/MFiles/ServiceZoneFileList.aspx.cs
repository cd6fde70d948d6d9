/*
 * Lists service zones and sends the list control's commands to edit, clone, insert, delete or
 * close actions. OnInit checks the terminal's configured row count against the list's default page
 * size. Page_Load then uses that result for the page size and for a client-side table height.
 * Edit, clone and insert each open the edit page. Delete removes the zone's linked rows and then
 * the zone inside one transaction, and reports a zone still in use without logging it.
 */
using Microsoft.Win32;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Web;
using System.Web.Script.Serialization;
using Web.WebUserControls;
using DorneTia;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MFiles
{
    public class ServiceZoneFileList : Web.WebUIBasePage
    {
        public override string PageOptionID { get { return "fileServiceZones"; } }

        /// <summary>
        /// Pixel height per list row; 10 configured rows give RowsHeight 220.
        /// </summary>
        const int ListLineHeight = 22;
        const int WindowWidth = 531;
        const int WindowHeight = 190;

        /// <summary>
        /// These fields are recomputed in OnInit on every request and read in Page_Load, so OnInit
        /// must run first.
        /// </summary>
        int RowsHeight;
        int FileListPageSize;
        bool UseVisualInterfaceFileListNumberOfRows;

        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected wucFileList wucFileList1;
        protected wucMessagePanel wucMessagePanel1;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            wucFileList1.OnCommand += wucFileList1_ControlCommand;

            //made all the necessary calculations during OnInit for a smoother browser UX (OnLoad is too late)
            UseVisualInterfaceFileListNumberOfRows = false;
            // The configured count is used only when it is set, nonzero, and differs from the
            // list's own page size.
            if (CurrentSession.TerminalConfiguration.VisualInterface != null &&
                CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0 &&
                CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize)
            {
                UseVisualInterfaceFileListNumberOfRows = true;
                // With 10 rows, RowsHeight is 220 and the first request resizes the window to 531
                // by 410.
                RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;

                if (!IsPostBack)
                    Window.Resize(WindowWidth, WindowHeight + RowsHeight, true);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                // The hidden ID column supplies the ItemID that later reaches the command handler.
                wucFileList1.AddField(new cListField() { DataField = "ID", Visible = false, FieldType = typeof(Int32) });
                wucFileList1.AddField("Code", Resource.GetString("ServiceZoneCode"), true, new Unit(70, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(string), true);
                wucFileList1.AddField("Designation", Resource.GetString("ServiceZoneDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);
                wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveServiceZones"), "FileListOnlyActiveServiceZones", "IsActive=true", true);

                // Defaults to the list's own page size and is replaced by the configured count
                // when that count applies.
                FileListPageSize = wucFileList1.iPageSize;
                if (UseVisualInterfaceFileListNumberOfRows)
                    FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;

                // Insert and delete rights come from the current user's access to this page
                // option.
                wucFileList1.InitList("ServiceZones", "Designation", "ID", PageOptionAccess.CanInsert, PageOptionAccess.CanDelete, true, null, FileListPageSize, new Unit(100, UnitType.Percentage), PageOptionAccess.CanInsert, true);
            }

            if (UseVisualInterfaceFileListNumberOfRows)
            {
                // The table height is set 10 pixels above RowsHeight, so 220 becomes 230; this
                // runs on postbacks too, not only on the first request.
                string strScript = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
                ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", strScript, true);
            }
        }

        /// <summary>
        /// Returns true for every command, including ones the switch does not handle.
        /// </summary>
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Select:
                    // The edit page is opened with an id for edit, a cloneid for clone, and no
                    // query for insert, all at the same size.
                    Window.Open("ServiceZoneEdit", "|ServiceZoneEditTitle", "MFiles/ServiceZoneEdit.aspx?id=" + ItemID.ToString(), 700, 495);
                    break;
                case wucFileList.eCommandType.Clone:
                    Window.Open("ServiceZoneEdit", "|ServiceZoneCloneTitle", "MFiles/ServiceZoneEdit.aspx?cloneid=" + ItemID.ToString(), 700, 495);
                    break;
                case wucFileList.eCommandType.Insert:
                    Window.Open("ServiceZoneEdit", "|ServiceZoneInsertTitle", "MFiles/ServiceZoneEdit.aspx", 700, 495);
                    break;
                case wucFileList.eCommandType.Delete:
                    // The ID is converted here, before RemoveServiceZone's try block.
                    RemoveServiceZone(Convert.ToInt32(ItemID));
                    break;
                case wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;
                default:
                    wucMessagePanel1.ClearMessage();
                    break;
            }

            return true;
        }

        /// <summary>
        /// Deletes the zone and its rows in three linked tables, and reports failures in the
        /// message panel.
        /// </summary>
        private void RemoveServiceZone(int ID)
        {
            try
            {
                // The query is deferred: Any runs it once, and First runs it again inside the
                // transaction.
                var serviceZones = from servicezone in CompanyDatabase.ServiceZones
                                   where servicezone.ID == ID
                                   select servicezone;
                // When no zone has this ID, nothing is deleted, the list is not refreshed and no
                // message is shown.
                if (serviceZones.Any())
                {
                    CompanyDatabase.ServiceZoneArticles.DeleteAllOnSubmit(
                        from szpc in CompanyDatabase.ServiceZoneArticles
                        where szpc.ServiceZoneID == ID
                        select szpc);

                    CompanyDatabase.ServiceZoneHandlingShippingTaxRates.DeleteAllOnSubmit(
                        from szhstr in CompanyDatabase.ServiceZoneHandlingShippingTaxRates
                        where szhstr.ServiceZoneID == ID
                        select szhstr);

                    CompanyDatabase.PMSInterfaceSubDepartmentRelations.DeleteAllOnSubmit(
                        from sdr in CompanyDatabase.PMSInterfaceSubDepartmentRelations
                        where sdr.ServiceZoneID == ID
                        select sdr);

                    // The linked rows are submitted first, so the zone delete that follows does
                    // not run into them. If the zone delete then fails, the transaction is
                    // rolled back and the linked rows are kept.
                    DatabaseTools.SubmitInOneTransaction(CompanyDatabase, () =>
                    {
                        CompanyDatabase.SubmitChanges();

                        CompanyDatabase.ServiceZones.DeleteOnSubmit(serviceZones.First());
                        CompanyDatabase.SubmitChanges();
                    });

                    // The list is refreshed only after the transaction completes without an
                    // exception.
                    wucFileList1.UpdateFileList(false);
                }
            }
            catch (Exception ex)
            {
                bool bLog = true;
                 string strResource = Resource.GetString("ServiceZoneErrorRemoving");

                if (ex is SqlException)
                {
                    // SQL Server error 547 is a constraint conflict, meaning other data still
                    // references the zone, so it gets the in-use message instead of a log entry.
                    if (((SqlException)ex).Number.Equals(547))
                    {
                        strResource = Resource.GetString("ServiceZoneErrorRemovingInUse");
                        bLog = false;
                    }
                }

                // Every other failure is logged as a fatal error together with the request
                // details.
                if (bLog)
                {
                    LogTools.Add(LogTools.eType.FatalError, ex.Message,
                        Global.GetFormatedException(ex, Request), null);
                }

                // Both failure cases end here, each with its own message text.
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), strResource, false);
            }
        }
    }
}
