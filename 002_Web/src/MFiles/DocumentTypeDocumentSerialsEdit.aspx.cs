/*
 * Lets the user mark which document serials belong to a document type, with a checkbox per serial.
 * OnInit wires the list control events and loads the serial list from session, or builds it from
 * the database. On the first request, Page_Load defines the columns and points the list control at
 * the GetListDocumentTypeDocumentSerials property by name. RowDataBound puts each item's own
 * checkbox into the Mark column. The command handler toggles, checks or unchecks the enabled
 * checkboxes and then refreshes the list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.WebUserControls;

namespace Web.MFiles
{
    public partial class DocumentTypeDocumentSerialsEdit : WebUIBasePage
    {
        #region PageOptionID

        public override string PageOptionID
        {
            get { return "fileDocumentsType"; }
        }

        #endregion

        /// <summary>
        /// Session key of the serial list while this window is open; the document type's edit page
        /// reads it on confirm.
        /// </summary>
        public static string SESSION_NAME_DOCUMENT_TYPE_DOCUMENT_SERIALS = "DocumentTypeDocumentSerials";           

        #region cDocumentTypeSerial

        /// <summary>
        /// One row of the list, holding its own checkbox so that the checked state lives with the
        /// item rather than the grid.
        /// </summary>
        public class cDocumentTypeSerial
        {
            public int ID;
            /// <summary>
            /// Holds the ID of the existing link row; it stays null for serials not yet linked and
            /// for clones.
            /// </summary>
            public int? OriginalID;

            /// <summary>
            /// Its Enabled state is false for blocked serials, and the command handler never
            /// changes a disabled box.
            /// </summary>
            public CheckBox cbMark;

            public int DocumentSerialID;
            public string DocumentSerialDesignation;
            public DateTime? DocumentSerialDateBegin;
            public DateTime? DocumentSerialDateEnd;

            public cDocumentTypeSerial(int ID, bool Marked, bool Enabled = true)
            {
                this.ID = ID;

                this.cbMark = new CheckBox();
                // The checkbox ID is derived from the item ID, so ID 7 gives "cbMark_7".
                this.cbMark.ID = String.Format("cbMark_{0}", ID);
                this.cbMark.Checked = Marked;
                this.cbMark.Enabled = Enabled;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// The list control calls this by name as its data source; the load it triggers returns the
        /// session list when one exists.
        /// </summary>
        public List<cDocumentTypeSerial> GetListDocumentTypeDocumentSerials
        {
            get
            {
                this.LoadDocumentTypeDocumentSerials();

                return this.ListDocumentTypeDocumentSerials;
            }
        }

        /// <summary>
        /// Filled by LoadDocumentTypeDocumentSerials on every request before any row is bound or
        /// any command runs.
        /// </summary>
        public List<cDocumentTypeSerial> ListDocumentTypeDocumentSerials = new List<cDocumentTypeSerial>();

        /// <summary>
        /// Loads the serial list of the document type. While the window is open the list lives in
        /// session, so the checkbox states survive postbacks and the document type's edit page
        /// saves them. The first load lists the active serials and those already linked, each
        /// marked when it is linked to the document type; for a clone the links of the source type
        /// are marked but have no original ID. A blocked serial's checkbox is disabled.
        /// </summary>
        private void LoadDocumentTypeDocumentSerials()
        {
            // Reusing the session list keeps checkbox states between postbacks instead of
            // re-reading links from the database.
            if (this.Session[SESSION_NAME_DOCUMENT_TYPE_DOCUMENT_SERIALS] != null)
            {
                this.ListDocumentTypeDocumentSerials = (List<cDocumentTypeSerial>)this.Session[SESSION_NAME_DOCUMENT_TYPE_DOCUMENT_SERIALS];
                return;
            }

            // Maps DocumentSerialID to the link row ID; without a PageOperationID the map is
            // empty, so no serial starts marked.
            Dictionary<int, int> links = this.PageOperationID.HasValue
                ? this.CompanyDatabase.DocumentTypeSerials.Where(dts => dts.DocumentTypeID == this.PageOperationID.Value).ToDictionary(dts => dts.DocumentSerialID, dts => dts.ID)
                : new Dictionary<int, int>();

            this.ListDocumentTypeDocumentSerials = new List<cDocumentTypeSerial>();
            // Serials are sorted by designation.
            foreach (DorneTia.DocumentSerial documentSerial in this.CompanyDatabase.DocumentSerials.OrderBy(ds => ds.Designation))
            {
                bool linked = links.ContainsKey(documentSerial.ID);
                // An inactive serial is still listed when it is already linked, so an existing
                // link stays visible.
                if (!documentSerial.IsActive && !linked)
                {
                    continue;
                }

                // For example, serial 5 linked by row 12 is checked with OriginalID 12 when
                // editing, and checked with OriginalID null when cloning; a blocked serial gets a
                // disabled box.
                this.ListDocumentTypeDocumentSerials.Add(new cDocumentTypeSerial(documentSerial.ID, linked, !documentSerial.IsBlocked)
                {
                    OriginalID = (linked && this.PageOperation != ePageOperation.Clone) ? links[documentSerial.ID] : (int?)null,
                    DocumentSerialID = documentSerial.ID,
                    DocumentSerialDesignation = documentSerial.Designation,
                    DocumentSerialDateBegin = documentSerial.DateBegin,
                    DocumentSerialDateEnd = documentSerial.DateEnd
                });
            }

            // Storing the list makes the next request take the early return above.
            this.Session[SESSION_NAME_DOCUMENT_TYPE_DOCUMENT_SERIALS] = this.ListDocumentTypeDocumentSerials;
        }

        #endregion

        #region Enums

        /// <summary>
        /// The values are cell indexes in a grid row; Mark must match the position of the Mark
        /// field added in Page_Load.
        /// </summary>
        private enum eColumn
        {
            ID = 1,
            Mark = 2
        }

        #endregion        



        protected override void OnInit(EventArgs e)
        {
            this.wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);
            this.wucFileList1.OnRowDataBound += new Action<object, GridViewRowEventArgs>(RowDataBound);

            base.OnInit(e);

            // The extra buttons are added only once; their names come back as ItemID with the
            // ExtraButton command.
            if (!IsPostBack)
            {
                this.wucFileList1.AddExtraButton(Resource.GetString("DocumentTypeDocumentSerialsCheckAll"), "CheckAll", new Unit(120, UnitType.Pixel), wucButton.eType.Normal, wucFileList.eExtraButtonAlign.Left);
                this.wucFileList1.AddExtraButton(Resource.GetString("DocumentTypeDocumentSerialsUncheckAll"), "UncheckAll", new Unit(120, UnitType.Pixel), wucButton.eType.Normal, wucFileList.eExtraButtonAlign.Left);
            }

            // Loading here on every request ensures the items and their checkboxes exist before
            // row binding and command handling.
            this.LoadDocumentTypeDocumentSerials();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                // The Mark column is unbound and marked as custom content, so it stays empty until
                // RowDataBound adds the checkbox.
                cListField colMark = new cListField { HeaderText = "", DataField = "Mark", Sortable = false, Visible = true, CellDrawEvent = false, FieldType = typeof(int), Bounded = false, InFilter = false, HAlign = HorizontalAlign.Center, Width = new Unit(20, UnitType.Pixel), HasCustomContent = true };

                this.wucFileList1.AddField(new cListField { DataField = "ID", Visible = false, FieldType = typeof(int) });
                this.wucFileList1.AddField(colMark);
                this.wucFileList1.AddField("DocumentSerialDesignation", Resource.GetString("DocumentSerialDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);
                this.wucFileList1.AddField("DocumentSerialDateBegin", Resource.GetString("DocumentSerialDateBegin"), true, new Unit(80, UnitType.Pixel), HorizontalAlign.Center, "{0:" + System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern + "}", "", true, typeof(DateTime), true);
                this.wucFileList1.AddField("DocumentSerialDateEnd", Resource.GetString("DocumentSerialDateEnd"), true, new Unit(80, UnitType.Pixel), HorizontalAlign.Center, "{0:" + System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern + "}", "", true, typeof(DateTime), true);

                // Gives the control the type on which it looks up the
                // GetListDocumentTypeDocumentSerials data source.
                this.wucFileList1.strContextTypeName = this.GetType().BaseType.FullName;
                // The list shows 10 rows per page and is sorted by designation.
                this.wucFileList1.InitList("GetListDocumentTypeDocumentSerials", "DocumentSerialDesignation", "ID", false, false, true, null, 10, new Unit(100, UnitType.Percentage), false, true, "");
            }
        }

        #region RowDataBound

        /// <summary>
        /// Places the matching item's checkbox in the Mark cell of each data row; header and footer
        /// rows are skipped.
        /// </summary>
        protected void RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Matches the row's ID value to an item ID; when no item matches, the cell is left
                // empty.
                var DocumentTypeSerial = this.ListDocumentTypeDocumentSerials.Where((dts) => { return dts.ID == Convert.ToUInt32(System.Web.UI.DataBinder.Eval(e.Row.DataItem, "ID")); }).SingleOrDefault();
                
                if (DocumentTypeSerial != null)
                {
                    e.Row.Cells[(int)eColumn.Mark].Controls.Add(DocumentTypeSerial.cbMark);
                }
            }
        }

        #endregion


        #region wucFileList events

        /// <summary>
        /// Select flips one enabled checkbox, CheckAll and UncheckAll set all enabled boxes, and
        /// Exit closes the window. Every path then refreshes the list, and the handler returns
        /// true.
        /// </summary>
        bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Select:
                    // Clicking a row toggles its mark; a blocked serial or an unknown ID leaves
                    // everything unchanged.
                    var documentTypeSerial = this.ListDocumentTypeDocumentSerials.Where((dsdt) => dsdt.ID == Convert.ToInt32(ItemID)).SingleOrDefault();
                    if (documentTypeSerial != null && documentTypeSerial.cbMark.Enabled)
                    {
                        documentTypeSerial.cbMark.Checked = !documentTypeSerial.cbMark.Checked;
                    }
                    break;

                case wucFileList.eCommandType.Exit:                    
                    this.Window.Close();
                    break;

                // ItemID carries the extra button's name here rather than a row ID.
                case wucFileList.eCommandType.ExtraButton:
                    if (ItemID == "CheckAll")
                    {
                        // Only enabled boxes are checked, so blocked serials keep their state.
                        foreach (var serialType in ListDocumentTypeDocumentSerials.Where(s=>s.cbMark.Enabled))
                        {
                            serialType.cbMark.Checked = true;
                        }
                    }
                    else if (ItemID == "UncheckAll")
                    {
                        // Unchecking likewise skips blocked serials.
                        foreach (var serialType in ListDocumentTypeDocumentSerials.Where(s => s.cbMark.Enabled))
                        {
                            serialType.cbMark.Checked = false;
                        }
                    }
                    break;

                // Any other command only clears the message panel.
                default:
                    this.wucMessagePanel1.ClearMessage();
                    break;
            }


            // Rebinds the list after every command so that RowDataBound attaches the updated
            // checkboxes.
            this.wucFileList1.UpdateFileList(false);

            return true;
        }

        #endregion
    }
}
