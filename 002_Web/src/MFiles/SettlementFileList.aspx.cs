/*
 * Lists the settlements in the company database, opens SettlementEdit to select, clone or insert
 * one, and deletes a settlement along with its entity rows and their postponements. OnInit decides
 * whether the terminal's configured row count replaces the list's own page size and, if so,
 * enlarges the window on the first request. Page_Load sets up the list with that page size and, on
 * every request, adds a jQuery script that sets the table height. In demo licence mode
 * Page_PreRender counts the settlements and redirects whenever the DemoLimitReached parameter does
 * not match the count; Page_Load reads that parameter, together with the insert right, to set two
 * of InitList's flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using DorneTia;
using Web.WebUserControls;
using Unit = System.Web.UI.WebControls.Unit;
using static Web.LogTools;

namespace Web.MFiles
{
    public class SettlementFileList : WebUIBasePage
    {
        /// <summary>
        /// Each list row is counted as 22 pixels tall; the window is 600 by 190 pixels before the
        /// rows are added.
        /// </summary>
        private const int ListLineHeight = 22;
        private const int WindowWidth = 600;
        private const int WindowHeight = 190;

        private int RowsHeight;
        private int FileListPageSize;
        /// <summary>
        /// True only when the terminal sets a nonzero row count that differs from the list's
        /// default page size.
        /// </summary>
        private bool UseVisualInterfaceFileListNumberOfRows;

        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected wucFileList wucFileList1;
        protected wucMessagePanel wucMessagePanel1;

        public override string PageOptionID { get { return "fileSettlement"; } }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            wucFileList1.OnCommand += wucFileList1_ControlCommand;

            UseVisualInterfaceFileListNumberOfRows = false;

            if (CurrentSession.TerminalConfiguration.VisualInterface != null &&
                CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0 &&
                CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize)
            {
                UseVisualInterfaceFileListNumberOfRows = true;
                // For example, 15 configured rows give RowsHeight 330, and the window is resized
                // to 600 by 520.
                RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;

                // Resized only on the first request, so later postbacks keep the window size.
                if (!IsPostBack)
                {
                    // Init the correct window height
                    Window.Resize(WindowWidth, WindowHeight + RowsHeight, true);
                }

                // Dynamic list height is done on page Load because the javascript works with jQuery
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                wucFileList1.AddField(new cListField { DataField = "ID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField("Code", Resource.GetString("SettlementCode"), true, Unit.Pixel(100), HorizontalAlign.Left, "", "", true, typeof(string), true);
                wucFileList1.AddField("Designation", Resource.GetString("SettlementDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true); 
                
                wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveSettlements"), "FileListOnlyActiveSettlements", "IsActive=true", true);
                // Starts from the list control's own page size and switches to the terminal's row
                // count only when OnInit chose it.
                FileListPageSize = wucFileList1.iPageSize;
                if (UseVisualInterfaceFileListNumberOfRows)
                {
                    FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;    
                }
                // Adding is allowed only with the insert right and while the demo limit parameter
                // is absent.
                wucFileList1.InitList("Settlements", "Designation", "ID", PageOptionAccess.CanInsert && Request.QueryString["DemoLimitReached"] == null, PageOptionAccess.CanDelete, true,
                    null, FileListPageSize, Unit.Percentage(100), PageOptionAccess.CanInsert && Request.QueryString["DemoLimitReached"] == null, true, "");
            }

            if (UseVisualInterfaceFileListNumberOfRows)
            {
                // Uses RowsHeight plus 10 pixels, 340 for 15 rows, and is registered on every
                // request, postbacks included.
                String script_resizeList = String.Format(@"$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
                ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", script_resizeList, true);
            }
        }

        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Select:
                    // Select opens the settlement by id, clone passes cloneid, and insert passes
                    // whatever GetContentIfSelectedField returns for the Code field.
                    this.Window.Open("SettlementEdit", "|SettlementEditTitle", "MFiles/SettlementEdit.aspx?id=" + ItemID.ToString(), 550, 420);
                    break;

                case wucFileList.eCommandType.Clone:
                    this.Window.Open("SettlementEdit", "|SettlementCloneTitle", "MFiles/SettlementEdit.aspx?cloneid=" + ItemID.ToString(), 550, 420);
                    break;

                case wucFileList.eCommandType.Insert:
                    string parameters = wucFileList1.GetContentIfSelectedField("Code", "?defaultCode={0}");
                    this.Window.Open("SettlementEdit", "|SettlementInsertTitle", "MFiles/SettlementEdit.aspx" + parameters, 550, 420);
                    break;

                case wucFileList.eCommandType.Delete:
                    this.RemoveSettlement(Convert.ToInt32(ItemID));
                    break;

                case wucFileList.eCommandType.Exit:
                    // Exit does nothing on this page.
                    break;

                default:
                    wucMessagePanel1.ClearMessage();
                    break;
            }

            return true;
        }

        /// <summary>
        /// All changes are queued and sent by one SubmitChanges call, so an error leaves the
        /// database as it was and ends in the catch block.
        /// </summary>
        private void RemoveSettlement(int ID)
        {
            try
            {
                var lstSettlements = CompanyDatabase.Settlements.Where(s => s.ID == ID);
                if (lstSettlements.Any())             
                {             
                    //Clear the settlement of document headers              
                    var lstDocumentHeaders = CompanyDatabase.DocumentHeaders.Where(dh => dh.SettlementID == ID);              
                    foreach(DocumentHeader dh in lstDocumentHeaders)              
                    {                  
                        // Document headers are kept; only their link to the settlement is cleared.
                        dh.SettlementID = null;              
                    }

                    //Delete settlement entities             
                    foreach (DorneTia.SettlementEntity settlementEntity in CompanyDatabase.SettlementEntities.Where(se=>se.SettlementID==ID))             
                    {
                        // The postponements of each entity row are deleted together with that row.
                        CompanyDatabase.SettlementPostPones.DeleteAllOnSubmit(CompanyDatabase.SettlementPostPones.Where(pp => pp.SettlementEntityID == settlementEntity.ID));
                        CompanyDatabase.SettlementEntities.DeleteOnSubmit(settlementEntity);
                    }
                    
                    //Delete Settlement
                    CompanyDatabase.Settlements.DeleteOnSubmit(lstSettlements.First());
                    CompanyDatabase.SubmitChanges();
                    wucFileList1.UpdateFileList(false);
                }
            }
            catch (Exception ex)
            {
                bool insertLogError = true;
                string messageError = Resource.GetString("SettlementErrorRemoving");

                if (ex is SqlException)
                {
                    // SQL Server error 547 is a constraint conflict, meaning the settlement is
                    // still referenced, so the user gets the "in use" message and nothing is
                    // logged.
                    if (((SqlException)ex).Number.Equals(547))
                    {
                        messageError = Resource.GetString("SettlementErrorRemovingInUse");
                        insertLogError = false;
                    }
                }

                if (insertLogError)
                {
                    // Any other failure is logged as a fatal error before the generic removal
                    // message is shown.
                    this.LogTools.Add(Web.LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                }

                this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), messageError, false);
            }
        }

        protected void Page_PreRender(object sender, EventArgs e)
        {
            SetDemoLimitations();
        }

        private void SetDemoLimitations()
        {
            // Skipped when the session is lost or CheckDemoLicense returns false.
            if (this.SessionLost || !this.CheckDemoLicense())
                return;

            // The demo limit is five settlements: with four the flag is true, with five or more it
            // is false.
            bool settlementsCreatedLowerThan5 = CompanyDatabase.Settlements.Select(s => s).Count() < 5;

            // Redirects only when the parameter and the count disagree: five settlements without
            // the parameter redirect with "1", and three settlements with the parameter redirect
            // with an empty value.
            if ((!settlementsCreatedLowerThan5 && Request.QueryString["DemoLimitReached"] == null) ||
                (settlementsCreatedLowerThan5 && Request.QueryString["DemoLimitReached"] != null))
            {
                Dictionary<string, string> urlParameters = new Dictionary<string, string>();

                urlParameters.Add("demolimitreached", settlementsCreatedLowerThan5 ? "" : "1");

                Response.Redirect(String.Format("SettlementFileList.aspx{0}", this.GetPageURLParameters(urlParameters)));
            }

            // Show a message if have reached the limit
            if (!settlementsCreatedLowerThan5)
            {
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), 
                    Resource.GetString("SettlementFileListLimitNumberOfSettlementsReachedInDemoMode"), false);
            }
        }
    }
}
