/*
 * Lets the user tick which active document types belong to one state, in a popup opened from the
 * state edit page. LoadStateDocumentTypes builds one row per active document type, each with its
 * own CheckBox. It keeps that list in session under SESSION_NAME_STATE_DOCUMENT_TYPES, so the same
 * CheckBox objects are reused on every postback. The file list reads the rows through
 * GetListStateDocumentTypes, RowDataBound puts each row's CheckBox into the Mark cell, and list
 * commands flip the Checked values. Nothing is written to the database here; StateEdit reads the
 * session list when its form is confirmed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.WebUserControls;

namespace Web.MFiles
{
    public partial class StateDocumentTypesEdit : WebUIBasePage
    {
        /// <summary>
        /// Session key shared with StateEdit, which removes it on its own first load and reads the
        /// list from it when confirming.
        /// </summary>
        public static string SESSION_NAME_STATE_DOCUMENT_TYPES = "StateDocumentTypes";
        /// <summary>
        /// Rows for the current request. After the first load this refers to the list held in
        /// session, so Checked changes made to its CheckBoxes persist across postbacks.
        /// </summary>
        public List<cStateDocumentType> ListStateDocumentTypes = new List<cStateDocumentType>();

        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected wucFileList wucFileList1;
        protected wucMessagePanel wucMessagePanel1;

        public override string PageOptionID
        {
            get
            {
                return "fileStates";
            }
        }

        /// <summary>
        /// Cell positions in a grid row. Only Mark is used, as the cell index into which
        /// RowDataBound adds each CheckBox.
        /// </summary>
        private enum eColumn
        {
            ID = 1,
            Mark = 2
        }

        /// <summary>
        /// One list row: a document type, whether it is ticked now, and the link row ID it had when
        /// the list was first built.
        /// </summary>
        public class cStateDocumentType
        {
            public int ID;
            public int? OriginalID; // When a document type is originally checked for the current State, this property stores the related original DocumentTypeState ID. If the document type check is removed, this is the related ID to be deleted
            public CheckBox cbMark;
            public int DocumentTypeID;
            public string DocumentTypeCode;
            public string DocumentTypeDesignation;
            public byte DocumentTypeEntityType;

            /// <summary>
            /// ID is also the CheckBox ID suffix, so each row's control gets a distinct ID; for
            /// example, ID 7 gives cbMark_7. The loader passes the document type ID here.
            /// </summary>
            public cStateDocumentType(int ID, bool Marked)
            {
                this.ID = ID;
                cbMark = new CheckBox();
                cbMark.ID = string.Format("cbMark_{0}", ID);
                cbMark.Checked = Marked;
            }
        }

        /// <summary>
        /// Filled from PageOperationID the first time the list is loaded in a request; stays null
        /// when there is no operation ID or no matching row.
        /// </summary>
        private DorneTia.State State;

        /// <summary>
        /// Data source named by string in InitList. It runs the loader first, which just returns
        /// the session list once one exists.
        /// </summary>
        public List<cStateDocumentType> GetListStateDocumentTypes
        {
            get
            {
                LoadStateDocumentTypes();
                return ListStateDocumentTypes;
            }
        }

        /// <summary>
        /// Loads the state and its document type list. While the window is open the list lives in
        /// session, so the checkbox states survive postbacks and the state's edit page saves them.
        /// The first load lists the active document types, each marked when it is linked to the
        /// state; for a clone the links of the source state are marked but have no original ID.
        /// </summary>
        private void LoadStateDocumentTypes()
        {
            if (State == null && PageOperationID.HasValue)
            {
                State = CompanyDatabase.States.SingleOrDefault(s => s.ID == PageOperationID.Value);
            }

            // Once a list is in session it is reused as is, so later database changes don't show
            // until StateEdit removes the key on a fresh load.
            if (Session[SESSION_NAME_STATE_DOCUMENT_TYPES] != null)
            {
                ListStateDocumentTypes = (List<cStateDocumentType>)Session[SESSION_NAME_STATE_DOCUMENT_TYPES];
                return;
            }

            // Maps DocumentTypeID to this state's link row ID; for example, link 31 tying type 7
            // gives {7: 31}. ToDictionary throws if the state has two links to the same type.
            // Without an operation ID (a new state), nothing is linked.
            Dictionary<int, int> links = PageOperationID.HasValue
                ? CompanyDatabase.DocumentTypeStates.Where(dts => dts.StateID == PageOperationID.Value).ToDictionary(dts => dts.DocumentTypeID, dts => dts.ID)
                : new Dictionary<int, int>();

            ListStateDocumentTypes = new List<cStateDocumentType>();
            // Only active types get rows, so links to inactive types are neither shown nor changed
            // when StateEdit saves the list.
            foreach (DorneTia.DocumentType documentType in CompanyDatabase.DocumentTypes.Where(dt => dt.IsActive).OrderBy(dt => dt.Designation))
            {
                bool linked = links.ContainsKey(documentType.ID);
                // With {7: 31}, type 7 starts ticked with OriginalID 31 on edit, but null on
                // clone. Saving a clone therefore inserts a new link instead of treating 31 as its
                // own.
                ListStateDocumentTypes.Add(new cStateDocumentType(documentType.ID, linked)
                {
                    OriginalID = (linked && PageOperation != ePageOperation.Clone) ? links[documentType.ID] : (int?)null,
                    DocumentTypeID = documentType.ID,
                    DocumentTypeCode = documentType.Code,
                    DocumentTypeDesignation = documentType.Designation,
                    DocumentTypeEntityType = documentType.EntityType
                });
            }

            // Stored before returning, so every later load in this window reuses these same row
            // objects.
            Session[SESSION_NAME_STATE_DOCUMENT_TYPES] = ListStateDocumentTypes;
        }

        /// <summary>
        /// Handlers are attached and the list loaded during init, so the row binding and commands
        /// raised later in the request find the list filled.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            wucFileList1.OnCommand += wucFileList1_ControlCommand;
            wucFileList1.OnRowDataBound += RowDataBound;

            base.OnInit(e);
            LoadStateDocumentTypes();

            if (!IsPostBack)
            {
                // Added only on the first request. The ItemID these buttons send back is CheckAll
                // or UncheckAll, which the command handler matches.
                wucFileList1.AddExtraButton(Resource.GetString("StateDocumentTypesCheckAll"), "CheckAll", new Unit(120, UnitType.Pixel), 1, wucFileList.eExtraButtonAlign.Left);
                wucFileList1.AddExtraButton(Resource.GetString("StateDocumentTypesUncheckAll"), "UncheckAll", new Unit(120, UnitType.Pixel), 1, wucFileList.eExtraButtonAlign.Left);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                // The Mark column binds no data; its cell content comes from RowDataBound.
                cListField MarkListField = new cListField() { HeaderText = "", DataField = "Mark", Sortable = false, Visible = true, CellDrawEvent = false, FieldType = typeof(int), Bounded = false, InFilter = false, HAlign = HorizontalAlign.Center, Width = new Unit(20, UnitType.Pixel), HasCustomContent = true };
                cListField DocumentTypeEntityTypeListField = new cListField() { DataField = "DocumentTypeEntityType", HeaderText = Resource.GetString("DocumentTypeEntityType"), Sortable = false, FieldType = typeof(int), InFilter = true, HAlign = HorizontalAlign.Center, Width = new Unit(100, UnitType.Pixel), Visible = true };
                // Maps each eEntityType byte value to its resource text, so the stored number
                // shows as a name.
                DocumentTypeEntityTypeListField.EnumItems = new ListItemCollection();
                DocumentTypeEntityTypeListField.EnumItems.Add(new ListItem(Resource.GetString("EntityTypeCustomer"), ((byte)eEntityType.Customer).ToString()));
                DocumentTypeEntityTypeListField.EnumItems.Add(new ListItem(Resource.GetString("EntityTypeSupplier"), ((byte)eEntityType.Supplier).ToString()));
                DocumentTypeEntityTypeListField.EnumItems.Add(new ListItem(Resource.GetString("EntityTypeOther"), ((byte)eEntityType.Other).ToString()));

                wucFileList1.AddField(new cListField() { DataField = "ID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField(MarkListField);
                wucFileList1.AddField("DocumentTypeCode", Resource.GetString("DocumentTypeCode"), true, new Unit(70, UnitType.Pixel), HorizontalAlign.Center);
                wucFileList1.AddField("DocumentTypeDesignation", Resource.GetString("DocumentTypeDesignation"), true, Unit.Empty, HorizontalAlign.Left);
                wucFileList1.AddField(DocumentTypeEntityTypeListField);

                // The runtime page type derives from this code-behind class, so BaseType names the
                // class that holds GetListStateDocumentTypes.
                wucFileList1.strContextTypeName = this.GetType().BaseType.FullName;
                wucFileList1.InitList("GetListStateDocumentTypes", "DocumentTypeDesignation", "ID", false, false, true, null, 10, new Unit(100, UnitType.Percentage), false, true, "");
            }
        }

        protected void RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Matches the bound item's ID to a row; when none matches, the cell is left empty.
                cStateDocumentType DocumentTypeStateRow = ListStateDocumentTypes.Where(dts => dts.ID == Convert.ToUInt32(DataBinder.Eval(e.Row.DataItem, "ID"))).SingleOrDefault();
                if (DocumentTypeStateRow != null)
                {
                    // The stored CheckBox instance itself is added, so the grid shows the Checked
                    // value that commands set and StateEdit later reads.
                    e.Row.Cells[(int)eColumn.Mark].Controls.Add(DocumentTypeStateRow.cbMark);
                }
            }
        }

        /// <summary>
        /// Every command ends by redrawing the list, and the handler always returns true.
        /// </summary>
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Select:
                    {
                        // Selecting a row toggles its mark; an ID with no row does nothing.
                        cStateDocumentType DocumentTypeState = ListStateDocumentTypes.Where(dsdt => dsdt.ID == Convert.ToInt32(ItemID)).SingleOrDefault();
                        if (DocumentTypeState != null)
                        {
                            DocumentTypeState.cbMark.Checked = !DocumentTypeState.cbMark.Checked;
                        }
                        break;
                    }
                case wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;
                case wucFileList.eCommandType.ExtraButton:
                    switch (ItemID)
                    {
                        case "CheckAll":
                            // Sets every row in the list, not only those on the visible page.
                            foreach (cStateDocumentType DocumentTypeState in ListStateDocumentTypes)
                            {
                                DocumentTypeState.cbMark.Checked = true;
                            }
                            break;
                        case "UncheckAll":
                            foreach (cStateDocumentType DocumentTypeState in ListStateDocumentTypes)
                            {
                                DocumentTypeState.cbMark.Checked = false;
                            }
                            break;
                    }
                    break;
                default:
                    wucMessagePanel1.ClearMessage();
                    break;
            }

            // Redraws the list so the changed marks show.
            wucFileList1.UpdateFileList(false);
            return true;
        }
    }
}
