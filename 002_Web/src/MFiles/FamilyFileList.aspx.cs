/*
 * Shows the families in a wucFileList, opens FamilyEdit windows for select, clone and insert, and
 * deletes a family with its dependent rows. OnInit wires the list's command handler and decides
 * from the terminal's visual interface settings whether to replace the list's default page size.
 * That decision and the computed row height live in instance fields, so Page_Load uses them on
 * every request to size the list table by script. Page_PreRender runs the demo check after
 * postback events, so a delete made in the same request is already counted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.WebUserControls;

namespace Web.MFiles
{
    /// <summary>
    /// Lists the families and handles its list commands; its rows are edited in FamilyEdit, which
    /// shares its page option id. A demonstration company may keep up to 10 families.
    /// </summary>
    public partial class FamilyFileList : WebUIBasePage
    {
        /// <summary>
        /// Pixel sizes: each list row adds ListLineHeight to the base window height, e.g. 15 rows
        /// gives RowsHeight 330 and a window of 531 by 520.
        /// </summary>
        private const int ListLineHeight = 22;
        private const int WindowWidth = 531;
        private const int WindowHeight = 190;
        private const int DemoFamiliesLimit = 10;

        /// <summary>
        /// These fields are not kept across postbacks. OnInit recomputes the flag and RowsHeight on
        /// each request, while FileListPageSize is set only on first load.
        /// </summary>
        private int RowsHeight;
        private int FileListPageSize;
        private bool UseVisualInterfaceFileListNumberOfRows;

        public override string PageOptionID
        {
            get { return "fileFamilies"; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // With a lost session nothing is wired, and Page_Load and Page_PreRender return early
            // as well.
            if (SessionLost) return;

            wucFileList1.OnCommand += wucFileList1_ControlCommand;

            UseVisualInterfaceFileListNumberOfRows = false;
            // The override applies only when a row count is configured, is not zero, and differs
            // from the control's own iPageSize. Zero means keep the default.
            if (CurrentSession.TerminalConfiguration.VisualInterface != null && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0 && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize)
            {
                UseVisualInterfaceFileListNumberOfRows = true;
                RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;
                // The window is resized only on first load, so postbacks keep its size.
                if (!IsPostBack) Window.Resize(WindowWidth, WindowHeight + RowsHeight, true);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (SessionLost) return;

            wucMessagePanel1.ClearMessage();
            if (!IsPostBack)
            {
                // Any DemoLimitReached value in the query string disables insertion, whatever the
                // user's rights.
                bool canInsert = PageOptionAccess.CanInsert && Request.QueryString["DemoLimitReached"] == null;

                // A hidden ID column is named as the key in InitList, so commands receive the
                // family ID as ItemID.
                wucFileList1.AddField(new cListField { DataField = "ID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField("FamilyCode", Resource.GetString("FamilyCode"), true, new Unit(70, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(int), true);
                wucFileList1.AddField("Designation", Resource.GetString("FamilyDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);
                // This filter starts switched on, showing only families with IsActive true.
                wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveFamilies"), "FileListOnlyActiveFamilies", "IsActive=true", true);

                FileListPageSize = wucFileList1.iPageSize;
                if (UseVisualInterfaceFileListNumberOfRows) FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                wucFileList1.InitList("Families", "Designation", "ID", canInsert, PageOptionAccess.CanDelete, true, null, FileListPageSize, new Unit(100, UnitType.Percentage), canInsert, true);
            }

            if (UseVisualInterfaceFileListNumberOfRows)
            {
                // The list table gets 10 pixels more than the rows, e.g. 15 rows gives 340.
                string script = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
                ScriptManager.RegisterClientScriptBlock(Page, GetType(), "ResizePanel", script, true);
            }
        }

        protected void Page_PreRender(object sender, EventArgs e)
        {
            SetDemoLimitations();
        }

        /// <summary>
        /// Always returns true, for every command.
        /// </summary>
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Select:
                    // Select passes id and Clone passes cloneid; Insert passes neither. All three
                    // open the same named window at 640 by 450.
                    Window.Open("FamilyEdit", "|FamilyEditTitle", "MFiles/FamilyEdit.aspx?id=" + ItemID, 640, 450);
                    break;
                case wucFileList.eCommandType.Clone:
                    Window.Open("FamilyEdit", "|FamilyCloneTitle", "MFiles/FamilyEdit.aspx?cloneid=" + ItemID, 640, 450);
                    break;
                case wucFileList.eCommandType.Insert:
                    Window.Open("FamilyEdit", "|FamilyInsertTitle", "MFiles/FamilyEdit.aspx", 640, 450);
                    break;
                case wucFileList.eCommandType.Delete:
                    RemoveFamily(Convert.ToInt32(ItemID));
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
        /// Removes the family with what FamilyEdit keeps with it (descriptives, taxes and the
        /// sub-family levels); a family still used by an article is refused as in use.
        /// </summary>
        private void RemoveFamily(int ID)
        {
            try
            {
                // The query is deferred, so Any and First each run against the database. An
                // unknown ID does nothing and shows no message.
                var family = CompanyDatabase.Families.Where(f => f.ID == ID);
                if (family.Any())
                {
                    // The ID queries are composed into the delete queries below. Deletes are
                    // queued from the deepest level up, and nothing is written until
                    // SubmitChanges.
                    var subFamilyIDs = CompanyDatabase.SubFamilies.Where(sf => sf.FamilyID == ID).Select(sf => sf.ID);
                    var subSubFamilyIDs = CompanyDatabase.SubSubFamilies.Where(ssf => subFamilyIDs.Contains(ssf.SubFamilyID)).Select(ssf => ssf.ID);
                    CompanyDatabase.SubSubSubFamilies.DeleteAllOnSubmit(CompanyDatabase.SubSubSubFamilies.Where(sssf => subSubFamilyIDs.Contains(sssf.SubSubFamilyID)));
                    CompanyDatabase.SubSubFamilies.DeleteAllOnSubmit(CompanyDatabase.SubSubFamilies.Where(ssf => subFamilyIDs.Contains(ssf.SubFamilyID)));
                    CompanyDatabase.SubFamilies.DeleteAllOnSubmit(CompanyDatabase.SubFamilies.Where(sf => sf.FamilyID == ID));
                    CompanyDatabase.FamilyDescriptives.DeleteAllOnSubmit(CompanyDatabase.FamilyDescriptives.Where(fd => fd.FamilyID == ID));
                    CompanyDatabase.FamilyTaxFees.DeleteAllOnSubmit(CompanyDatabase.FamilyTaxFees.Where(ftf => ftf.FamilyID == ID));
                    CompanyDatabase.Families.DeleteOnSubmit(family.First());
                    CompanyDatabase.SubmitChanges();

                    // The list is refreshed only after a successful delete.
                    wucFileList1.UpdateFileList(false);
                }
            }
            catch (Exception ex)
            {
                bool logError = true;
                string message = Resource.GetString("FamilyErrorRemoving");
                // SQL Server error 547: the family is still referenced (by an article, a document).
                if (ex is System.Data.SqlClient.SqlException && ((System.Data.SqlClient.SqlException)ex).Number == 547)
                {
                    message = Resource.GetString("FamilyErrorRemovingInUse");
                    logError = false;
                }
                // A family in use is reported without logging. Any other error is logged as
                // FatalError, and both cases show a message.
                if (logError) LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), message, false);
            }
        }

        /// <summary>
        /// A demonstration company may keep up to DemoFamiliesLimit families: at the limit the list
        /// reloads itself with DemoLimitReached, which takes away the insert and clone commands,
        /// and says why.
        /// </summary>
        private void SetDemoLimitations()
        {
            // The limit applies only when CheckDemoLicense returns true.
            if (SessionLost || !CheckDemoLicense()) return;

            bool underLimit = CompanyDatabase.Families.Count() < DemoFamiliesLimit;
            // A redirect happens only when the query string disagrees with the count, so a page
            // already in the right state does not loop. E.g. 10 families with no flag redirects
            // with the flag set to 1. Later, 9 families with the flag redirects with an empty
            // value.
            if ((!underLimit && Request.QueryString["DemoLimitReached"] == null) || (underLimit && Request.QueryString["DemoLimitReached"] != null))
            {
                Dictionary<string, string> pageArgs = new Dictionary<string, string>();
                // ASP.NET query string lookup ignores case, so this key is read back as
                // DemoLimitReached.
                pageArgs.Add("demolimitreached", !underLimit ? "1" : "");
                // Response.Redirect without a second argument ends the response, so the message
                // below is not reached on a redirect.
                Response.Redirect(string.Format("FamilyFileList.aspx{0}", GetPageURLParameters(pageArgs)));
            }
            if (!underLimit)
            {
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("FamilyFileListLimitNumberOfFamiliesReachedInDemoMode"), false);
            }
        }
    }
}
