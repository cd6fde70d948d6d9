/*
 * Lists payment conditions in a file-list grid and turns the grid's commands into edit windows,
 * deletions or closing the window. OnInit decides whether the terminal's visual-interface row
 * count overrides the grid's own page size, and on the first request it resizes the window to fit.
 * Page_Load sets up the columns, filter and page size only on the first request. The grid-height
 * script is registered on every request while the override is on. Failed deletions are reported in
 * the message panel.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.WebUserControls;
using DorneTia;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MFiles
{
    public partial class PaymentConditionFileList : WebUIBasePage
    { 
        /// <summary>
        /// Pixel height of one grid row; for example, 10 configured rows give RowsHeight = 10 * 22
        /// = 220.
        /// </summary>
        private const int ListLineHeight = 22;
        private const int WindowWidth = 531;
        private const int WindowHeight = 190;
        /// <summary>
        /// Set only when the row override is on; otherwise it stays 0.
        /// </summary>
        private int RowsHeight;
        private int FileListPageSize;
        private bool UseVisualInterfaceFileListNumberOfRows;

        public override string PageOptionID { get { return "filePaymentConditions"; } }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            //wucFileList
            wucFileList1.OnCommand += wucFileList1_ControlCommand;

            //Visual Interface: Change number of rows in file list grid
            UseVisualInterfaceFileListNumberOfRows = false;
            // Standard sizing is kept when there is no visual interface, when its row count is 0,
            // or when it equals the grid's default page size.
            if (CurrentSession.TerminalConfiguration.VisualInterface == null)
            {
                //Keep standard behaviour
            }
            else if (CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows == 0)
            {
                //Keep standard behaviour
            }
            else if (CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows == wucFileList1.iPageSize)
            {
                //Keep standard behaviour
            }
            else
            {
                UseVisualInterfaceFileListNumberOfRows = true;
                RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;
                if (!IsPostBack)
                {
                    // Resizes only on the first request, so postbacks don't resize again; with 10
                    // rows the window becomes 531 by 410.
                    Window.Resize(WindowWidth, WindowHeight + RowsHeight);
                }
            }
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared on every request, so an error message stays only for the request that raised
            // it.
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                //wucFileList
                wucFileList1.AddField(new cListField { DataField = "ID", Visible = false, FieldType = typeof(int) }); //hidden field
                wucFileList1.AddField("PaymentConditionCode", Resource.GetString("PaymentConditionCode"), true, new Unit(70, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(string));
                wucFileList1.AddField("Designation", Resource.GetString("PaymentConditionDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string));

                // Adds an optional filter whose expression is IsActive=true.
                wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActivePaymentConditions"), "FileListOnlyActivePaymentConditions", "IsActive=true");

                FileListPageSize = wucFileList1.iPageSize;
                if (UseVisualInterfaceFileListNumberOfRows)
                {
                    FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                }

                // Insert and delete buttons follow the page's access rights, and the last argument
                // also takes the insert right.
                wucFileList1.InitList("PaymentConditions", "Designation", "ID", PageOptionAccess.CanInsert, PageOptionAccess.CanDelete, true, null, FileListPageSize, new Unit(100, UnitType.Percentage),PageOptionAccess.CanInsert);
            }

            if (UseVisualInterfaceFileListNumberOfRows)
            {
                // The grid is set 10 pixels taller than its rows; for example, 220 becomes 230.
                string js = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
                ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", js, true);
            }

        }

        bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Select:
                    // Select opens the editor with id; Clone passes the same ID as cloneid
                    // instead.
                    Window.Open(typeof(PaymentConditionEdit).Name, "|PaymentConditionEditTitle", "MFiles/" + typeof(PaymentConditionEdit).Name + ".aspx?id=" + ItemID.ToString(), 460, 200);
                    break;
                case wucFileList.eCommandType.Clone:
                    Window.Open(typeof(PaymentConditionEdit).Name, "|PaymentConditionCloneTitle", "MFiles/" + typeof(PaymentConditionEdit).Name + ".aspx?cloneid=" + ItemID.ToString(), 460, 200);
                    break;
                case wucFileList.eCommandType.Insert:
                    // The result is appended right after ".aspx", so whatever comes back must
                    // carry its own leading "?" built from the selected code.
                    var querystring = wucFileList1.GetContentIfSelectedField("PaymentConditionCode", "?defaultCode={0}");
                    Window.Open(typeof(PaymentConditionEdit).Name, "|PaymentConditionInsertTitle", "MFiles/" + typeof(PaymentConditionEdit).Name + ".aspx" + querystring, 460, 200);
                    break;
                case wucFileList.eCommandType.Delete:
                    // Convert.ToInt32 runs before RemovePaymentCondition's try block, so a
                    // non-numeric ItemID throws here.
                    RemovePaymentCondition(Convert.ToInt32(ItemID));
                    break;
                case wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;
                default:
                    wucMessagePanel1.ClearMessage();
                    break;
            }
            // Every command, handled or not, reports true.
            return true;
        }

        void RemovePaymentCondition(int ID)
        {
            try
            {
                var query = from paymentcondition in CompanyDatabase.PaymentConditions where paymentcondition.ID == ID select paymentcondition;

                // An ID that is no longer in the table is skipped without any message.
                if (query.Any())
                {
                    CompanyDatabase.PaymentConditions.DeleteOnSubmit(query.First());
                    CompanyDatabase.SubmitChanges();
                    // The list is refreshed only after a successful delete.
                    wucFileList1.UpdateFileList(false);
                }
            }
            catch (Exception ex)
            {
                bool LogError = true;
                string ErrorMessage = Resource.GetString("PaymentConditionErrorRemoving");
                if (ex is System.Data.SqlClient.SqlException)
                {
                    // SQL Server error 547 is a constraint violation, such as the row still being
                    // referenced, so the user sees an in-use message and nothing is logged.
                    if (((System.Data.SqlClient.SqlException)ex).Number == 547)
                    {
                        //Check Constraint violation
                        ErrorMessage = Resource.GetString("PaymentConditionErrorRemovingInUse");
                        LogError = false;
                    }
                }
                if (LogError)
                {
                    // Any other failure is logged as a fatal error together with request details.
                    LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                }
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), ErrorMessage, false);
            }
        }
    }
}
