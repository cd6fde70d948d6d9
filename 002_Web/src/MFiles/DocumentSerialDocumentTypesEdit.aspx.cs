/*
 * Lets the user mark which active document types belong to a document serial, with one checkbox
 * per type in a wucFileList grid. LoadDocumentSerialDocumentTypes builds the list of
 * cDocumentTypeSerial rows once and keeps it in Session, so each postback works on the same
 * checkbox instances. The grid reads the list through the GetListDocumentSerialDocumentTypes
 * property named in InitList, and RowDataBound puts each row's checkbox into the Mark column.
 * Selecting a row toggles its checkbox and the extra buttons check or uncheck all enabled ones.
 * CanChange, computed in OnInit after the serial is loaded, blocks these changes for a blocked
 * serial opened for viewing.
 */
using static Web.ResourceTools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.WebUserControls;
using DorneTia;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MFiles
{
    public partial class DocumentSerialDocumentTypesEdit : WebUIBasePage
    {
        #region ATTRIBUTES

        /// <summary>
        /// Public key, so other pages can read or clear the list under the same session name.
        /// </summary>
        public static string SESSION_NAME_DOCUMENT_SERIAL_DOCUMENT_TYPES = "DocumentSerialDocumentTypes";

        /// <summary>
        /// These values are used as cell indexes of a grid row, so they must match the column
        /// positions produced by the fields added in Page_Load.
        /// </summary>
        private enum eColumn : int
        {
            ID = 1,
            Mark = 2,
        }

        /// <summary>
        /// Replaced by the session list on every load, so checkbox changes last as long as that
        /// session entry does.
        /// </summary>
        public List<cDocumentTypeSerial> ListDocumentSerialDocumentTypes = new List<cDocumentTypeSerial>();

        /// <summary>
        /// Loaded on demand from PageOperationID; stays null when there is no ID or no matching
        /// serial.
        /// </summary>
        private DocumentSerial DocumentSerial = null;
        private bool CanChange;

        #endregion

        #region PAGE OPTIONS

        public override string PageOptionID { get { return "fileDocumentSerials"; } }

        #endregion

        #region EVENTS

        protected override void OnInit(EventArgs e)
        {
            wucFileList1.OnCommand += wucFileList1_ControlCommand;
            wucFileList1.OnRowDataBound += RowDataBound;

            base.OnInit(e);

            // Must run before CanChange is computed, since that reads DocumentSerial.
            LoadDocumentSerialDocumentTypes();

            // False only when viewing a serial that exists and is blocked: View with IsBlocked
            // gives false, while Edit with IsBlocked gives true.
            CanChange = PageOperation != ePageOperation.View || DocumentSerial == null || !DocumentSerial.IsBlocked;

            // The extra buttons are added only on the first request, and only when changes are
            // allowed.
            if (!IsPostBack && CanChange)
            {
                wucFileList1.AddExtraButton(Resource.GetString("DocumentSerialDocumentTypesCheckAll"), "CheckAll", new Unit(120, UnitType.Pixel), 1, wucFileList.eExtraButtonAlign.Left);
                wucFileList1.AddExtraButton(Resource.GetString("DocumentSerialDocumentTypesUncheckAll"), "UncheckAll", new Unit(120, UnitType.Pixel), 1, wucFileList.eExtraButtonAlign.Left);
            }

        }

        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                // The Mark column has no bound data; HasCustomContent leaves its cell free for the
                // checkbox that RowDataBound adds.
                WebUserControls.cListField wucFLContext = new WebUserControls.cListField
                {
                    HeaderText = "",
                    DataField = eColumn.Mark.ToString(),
                    Sortable = false,
                    Visible = true,
                    CellDrawEvent = false,
                    FieldType = typeof(int),
                    Bounded = false,
                    InFilter = false,
                    HAlign = HorizontalAlign.Center,
                    Width = new Unit(20, UnitType.Pixel),
                    HasCustomContent = true
                };

                WebUserControls.cListField listEntityClient = new WebUserControls.cListField
                {
                    DataField = "DocumentTypeEntityType",
                    HeaderText = Resource.GetString("DocumentTypeEntityType"),
                    Sortable = false,
                    FieldType = typeof(int),
                    InFilter = true,
                    HAlign = HorizontalAlign.Center,
                    Width = new Unit(100, UnitType.Pixel),
                    Visible = true
                };

                // Filter choices use the enum's byte value as item value, matching the byte
                // DocumentTypeEntityType field.
                listEntityClient.EnumItems = new ListItemCollection();
                listEntityClient.EnumItems.Add(new ListItem(Resource.GetString("EntityTypeCustomer"), ((byte)eEntityType.Customer).ToString()));
                listEntityClient.EnumItems.Add(new ListItem(Resource.GetString("EntityTypeSupplier"), ((byte)eEntityType.Supplier).ToString()));
                listEntityClient.EnumItems.Add(new ListItem(Resource.GetString("EntityTypeOther"), ((byte)eEntityType.Other).ToString()));

                // The hidden ID column supplies the value that RowDataBound and the Select command
                // use to find a row's entry.
                wucFileList1.AddField(new WebUserControls.cListField { DataField = eColumn.ID.ToString(), Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField(wucFLContext);
                wucFileList1.AddField("DocumentTypeCode", Resource.GetString("DocumentTypeCode"), true, new Unit(70, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(string), true);
                wucFileList1.AddField("DocumentTypeDesignation", Resource.GetString("DocumentTypeDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);
                wucFileList1.AddField(listEntityClient);
                wucFileList1.strContextTypeName = GetType().BaseType.FullName;

                wucFileList1.InitList("GetListDocumentSerialDocumentTypes", "DocumentTypeDesignation", "ID", false, false, CanChange, null, 10, new Unit(100, UnitType.Percentage), false, true);
            }
        }

        protected void RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Matches the bound row to its list entry by ID; a row with no entry gets no
                // checkbox.
                cDocumentTypeSerial documentSerialDocumentType = ListDocumentSerialDocumentTypes.Where(dts => dts.ID == Convert.ToUInt32(DataBinder.Eval(e.Row.DataItem, "ID"))).SingleOrDefault();

                if (documentSerialDocumentType != null)
                {
                    // The same CheckBox instance from the session list is added at every binding,
                    // so it shows the state the user last set.
                    e.Row.Cells[(int)eColumn.Mark].Controls.Add(documentSerialDocumentType.cbMark);
                }
            }
        }
        #endregion

        #region PAGINATION

        public List<cDocumentTypeSerial> GetListDocumentSerialDocumentTypes
        {
            get
            {
                // The grid reads its data here; once the list is in Session the load returns it
                // unchanged.
                LoadDocumentSerialDocumentTypes();

                return ListDocumentSerialDocumentTypes;
            }
        }


        /// <summary>
        /// Loads the serial and its document type list. While the window is open the list lives in
        /// session, so the checkbox states survive postbacks and the serial's edit page saves them.
        /// The first load lists the active document types, each marked when it is linked to the
        /// serial; for a clone the links of the source serial are marked but have no original ID,
        /// so they are saved as new links of the new serial.
        /// </summary>
        private void LoadDocumentSerialDocumentTypes()
        {
            // The serial is queried at most once per request; later calls reuse the field.
            if (DocumentSerial == null && PageOperationID.HasValue)
            {
                DocumentSerial = CompanyDatabase.DocumentSerials.SingleOrDefault(ds => ds.ID == PageOperationID.Value);
            }

            // While the list is in Session it is returned as is, so document types added or
            // deactivated meanwhile do not show up.
            if (Session[SESSION_NAME_DOCUMENT_SERIAL_DOCUMENT_TYPES] != null)
            {
                ListDocumentSerialDocumentTypes = (List<cDocumentTypeSerial>)Session[SESSION_NAME_DOCUMENT_SERIAL_DOCUMENT_TYPES];
                return;
            }

            bool canChange = PageOperation != ePageOperation.View || DocumentSerial == null || !DocumentSerial.IsBlocked;
            // Maps DocumentTypeID to the link row ID for this serial. For example {7: 31} marks
            // type 7 and records 31 as its OriginalID. ToDictionary throws if the serial has two
            // links to one type.
            Dictionary<int, int> links = PageOperationID.HasValue
                ? CompanyDatabase.DocumentTypeSerials.Where(dts => dts.DocumentSerialID == PageOperationID.Value).ToDictionary(dts => dts.DocumentTypeID, dts => dts.ID)
                : new Dictionary<int, int>();

            ListDocumentSerialDocumentTypes = new List<cDocumentTypeSerial>();
            // Only active types are listed, ordered by designation; a link to an inactive type
            // gets no row.
            foreach (DocumentType documentType in CompanyDatabase.DocumentTypes.Where(dt => dt.IsActive).OrderBy(dt => dt.Designation))
            {
                bool linked = links.ContainsKey(documentType.ID);
                ListDocumentSerialDocumentTypes.Add(new cDocumentTypeSerial(documentType.ID, linked, canChange)
                {
                    OriginalID = (linked && PageOperation != ePageOperation.Clone) ? links[documentType.ID] : (int?)null,
                    DocumentTypeID = documentType.ID,
                    DocumentTypeCode = documentType.Code,
                    DocumentTypeDesignation = documentType.Designation,
                    DocumentTypeEntityType = documentType.EntityType
                });
            }

            Session[SESSION_NAME_DOCUMENT_SERIAL_DOCUMENT_TYPES] = ListDocumentSerialDocumentTypes;
        }
        #endregion

        #region COMMANDS

        /// <summary>
        /// Whatever the command, the list is refreshed with UpdateFileList and true is returned.
        /// </summary>
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Select:
                    if (CanChange)
                    {
                        // Convert.ToInt32 throws if ItemID is not numeric.
                        cDocumentTypeSerial documentSerialDocumentType = ListDocumentSerialDocumentTypes.Where(dsdt => dsdt.ID == Convert.ToInt32(ItemID)).SingleOrDefault();

                        // Row selection does not toggle a disabled checkbox.
                        if (documentSerialDocumentType != null && documentSerialDocumentType.cbMark.Enabled)
                        {
                            documentSerialDocumentType.cbMark.Checked = !documentSerialDocumentType.cbMark.Checked;
                        }
                    }
                    break;

                case wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;

                case wucFileList.eCommandType.ExtraButton:
                    if (ItemID == "CheckAll")
                    {
                        // Only enabled checkboxes change; disabled ones keep their state.
                        foreach (cDocumentTypeSerial context in ListDocumentSerialDocumentTypes.Where(dt => dt.cbMark.Enabled))
                        {
                            context.cbMark.Checked = true;
                        }
                    }
                    else if(ItemID == "UncheckAll")
                    {
                        foreach (cDocumentTypeSerial context in ListDocumentSerialDocumentTypes.Where(dt => dt.cbMark.Enabled))
                        {
                            context.cbMark.Checked = false;
                        }
                    }
                    break;

                default:
                    wucMessagePanel1.ClearMessage();
                    break;
            }

            wucFileList1.UpdateFileList();

            return true;
        }
        #endregion

        #region FILE DATA

        /// <summary>
        /// One grid row: ID equals the document type ID, OriginalID is the existing link row ID or
        /// null for a new link, and cbMark holds whether the type is marked.
        /// </summary>
        public class cDocumentTypeSerial
        {
            #region ATTRIBUTES

            public int ID;
            public int? OriginalID;
            public CheckBox cbMark;
            public int DocumentTypeID;
            public string DocumentTypeCode;
            public string DocumentTypeDesignation;
            public byte DocumentTypeEntityType;

            #endregion

            public cDocumentTypeSerial(int ID, bool Marked, bool CanChange)
            {
                #region ATTRIBUTES

                this.ID = ID;

                this.cbMark = new CheckBox();
                // Using the document type ID keeps checkbox IDs unique across rows, e.g.
                // cbMark_12.
                this.cbMark.ID = String.Format("cbMark_{0}", ID);
                this.cbMark.Checked = Marked;
                // Disabled when CanChange is false; the command handlers skip disabled checkboxes.
                this.cbMark.Enabled = CanChange;

                #endregion
            }
        }

        #endregion
    }
}
