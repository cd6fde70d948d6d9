/*
 * Shows units of measure in a paged, filterable list. Select, Clone and Insert open UnitEdit in a
 * popup window, while Delete removes the row directly. OnInit decides whether the terminal's
 * visual-interface row count replaces the list's default page size and, if so, enlarges the
 * window. Page_Load defines the columns, the type filter and the active-only filter on the first
 * request. It also reapplies the list height script on every request.
 */
using System;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.WebUserControls;
using DorneTia;
using Unit = DorneTia.Unit;

namespace Web.MFiles
{
    public class UnitFileList : WebUIBasePage
    {
        /// <summary>
        /// Pixel height per list row, used to size the window and the list table for the configured
        /// row count.
        /// </summary>
        private const int ListLineHeight = 22;
        private const int WindowWidth = 531;
        private const int WindowHeight = 190;
        private int RowsHeight;
        private int FileListPageSize;
        private bool UseVisualInterfaceFileListNumberOfRows;

        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected wucFileList wucFileList1;
        protected wucMessagePanel wucMessagePanel1;

        public override string PageOptionID { get { return "fileUnits"; } }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.wucFileList1.OnCommand += wucFileList1_ControlCommand;

            this.UseVisualInterfaceFileListNumberOfRows = false;
            // The override applies only when a row count is configured, non-zero and different
            // from the list's own page size. E.g. with 10 rows RowsHeight is 220, and on first
            // load the window becomes 531 by 410.
            if ((this.CurrentSession.TerminalConfiguration.VisualInterface != null) &&
                (this.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0) &&
                (this.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != this.wucFileList1.iPageSize))
            {
                this.UseVisualInterfaceFileListNumberOfRows = true;

                this.RowsHeight = this.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;

                if (!IsPostBack)
                {
                    this.Window.Resize(WindowWidth, WindowHeight + this.RowsHeight, true);
                }                
            }

        }


        protected void Page_Load(object sender, EventArgs e)
        {
            this.wucMessagePanel1.ClearMessage();
            if (!IsPostBack)
            {
                // The type column shows the localized name for each stored byte value, cannot be
                // sorted, and can be used in the filter.
                cListField lf = new cListField();
                lf.DataField = "UnitType";
                lf.HeaderText = Resource.GetString("UnitType");
                lf.Sortable = false;
                lf.FieldType = typeof(int);
                lf.InFilter = true;
                lf.HAlign = HorizontalAlign.Left;
                ListItemCollection ec = new ListItemCollection();
                ec.Add(new ListItem(Resource.GetString("UnitTypeLength"), ((byte)Unit.eType.Length).ToString()));
                ec.Add(new ListItem(Resource.GetString("UnitTypeSpace"), ((byte)Unit.eType.Space).ToString()));
                ec.Add(new ListItem(Resource.GetString("UnitTypeVolume"), ((byte)Unit.eType.Volume).ToString()));
                ec.Add(new ListItem(Resource.GetString("UnitTypeWeight"), ((byte)Unit.eType.Weight).ToString()));
                ec.Add(new ListItem(Resource.GetString("UnitTypeTime"), ((byte)Unit.eType.Time).ToString()));
                ec.Add(new ListItem(Resource.GetString("UnitTypeAmount"), ((byte)Unit.eType.Amounts).ToString()));
                lf.EnumItems = ec;

                this.wucFileList1.AddField(new cListField() { DataField = "ID", Visible = false, FieldType = typeof(int) });
                this.wucFileList1.AddField("UnitCode", Resource.GetString("UnitCode"), true, new System.Web.UI.WebControls.Unit(70, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(string), true);
                this.wucFileList1.AddField("Designation", Resource.GetString("UnitDesignation"), true, System.Web.UI.WebControls.Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);
                this.wucFileList1.AddField(lf);
                this.wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveUnits"), "FileListOnlyActiveUnits", "IsActive=true", true);


                // Page size is the list's default unless the terminal row count override is
                // active.
                this.FileListPageSize = this.wucFileList1.iPageSize;
                if (this.UseVisualInterfaceFileListNumberOfRows)
                {
                    this.FileListPageSize = this.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                }

                // A CustomQuery query-string value is URL-decoded and passed as the last argument;
                // it is empty when absent.
                this.wucFileList1.InitList(
                    "Units",
                    "Designation",
                    "ID",
                    this.PageOptionAccess.CanInsert,
                    this.PageOptionAccess.CanDelete,
                    true,
                    null,
                    this.FileListPageSize,
                    new System.Web.UI.WebControls.Unit(100, UnitType.Percentage),
                    this.PageOptionAccess.CanInsert,
                    true,
                    (Request.QueryString["CustomQuery"] != null) ? Server.UrlDecode(Request.QueryString["CustomQuery"]) : "");
            }

            // On every request the list table height is set to RowsHeight plus 10 pixels, e.g. 230
            // for 10 rows.
            if (this.UseVisualInterfaceFileListNumberOfRows)
            {
                string ResizeScript = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", this.RowsHeight + 10);
                ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", ResizeScript, true);
            }
        }


        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            // The edit popup is 275 pixels high, plus 20 for Cape Verde certification, where
            // UnitEdit shows the extra CV code row.
            int WindowsHeight = 275;
            if (this.CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
            {
                WindowsHeight = WindowsHeight + 20;
            }

            switch (command)
            {
                case wucFileList.eCommandType.Select:
                    this.Window.Open("UnitEdit", "|UnitEditTitle", "MFiles/UnitEdit.aspx?id=" + ItemID.ToString(), 450, WindowsHeight);
                    break;
                case wucFileList.eCommandType.Clone:
                    this.Window.Open("UnitEdit", "|UnitCloneTitle", "MFiles/UnitEdit.aspx?cloneid=" + ItemID.ToString(), 450, WindowsHeight);
                    break;
                case wucFileList.eCommandType.Insert:
                    // Builds the query string from the UnitCode field with the format
                    // "?defaultCode={0}". UnitEdit reads that parameter and keeps at most three
                    // characters of it.
                    string Code = this.wucFileList1.GetContentIfSelectedField("UnitCode", "?defaultCode={0}");
                    this.Window.Open("UnitEdit", "|UnitInsertTitle", "MFiles/UnitEdit.aspx" + Code, 450, WindowsHeight);
                    break;
                case wucFileList.eCommandType.Delete:
                    this.RemoveUnit(Convert.ToInt32(ItemID));
                    break;
                case wucFileList.eCommandType.Exit:
                    break;
                default:
                    this.wucMessagePanel1.ClearMessage();
                    break;
            }
            // Returns true for every command.
            return true;
        }

        /// <summary>
        /// An ID with no matching row does nothing; after a delete the list is refreshed. SQL error
        /// 547 is a constraint conflict, shown as the unit being in use without logging, while any
        /// other failure is logged as fatal.
        /// </summary>
        private void RemoveUnit(int ID)
        {
            try
            {
                var Query = from unit in CompanyDatabase.Units where (unit.ID == ID) select unit;
                if (Query.Any())
                {
                    this.CompanyDatabase.Units.DeleteOnSubmit(Query.First());
                    this.CompanyDatabase.SubmitChanges();
                    this.wucFileList1.UpdateFileList(false);
                }
            }
            catch (Exception innerException)
            {
                bool fatalError = true;
                string sMessageText = Resource.GetString("UnitErrorRemoving");
                if (innerException is SqlException)
                {
                    if (((SqlException)innerException).Number == 547)
                    {
                        sMessageText = Resource.GetString("UnitErrorRemovingInUse");
                        fatalError = false;
                    }
                }

                if (fatalError)
                {
                    // update logs
                    this.LogTools.Add(LogTools.eType.FatalError, innerException.Message, Global.GetFormatedException(innerException, this.Request));
                }

                // show message
                this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), sMessageText, false);
            }
        }
    }
}
