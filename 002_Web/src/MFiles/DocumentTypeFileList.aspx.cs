/*
 * Shows a paged list of document types and turns the list's commands into actions: opening the
 * edit window to select, clone or insert, deleting a row, or closing the window. OnInit attaches
 * the command handler and decides whether the terminal's configured row count should replace the
 * list control's own page size. It stores that choice and the matching pixel height in fields that
 * Page_Load reuses. On first load Page_Load defines the columns, an active-only filter and the
 * page size before InitList. Deleting refuses types used by document headers, detaches or deletes
 * dependent rows and the type in one transaction, then refreshes the list.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;

using System.Web.UI;
using System.Web.UI.WebControls;

using DorneTia;

using Web.WebUserControls;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MFiles
{
    public partial class DocumentTypeFileList : Web.WebUIBasePage
    {
        /// <summary>
        /// Each list row is taken as 22 pixels tall, so 10 configured rows give RowsHeight 10 * 22
        /// = 220.
        /// </summary>
        private const int ListLineHeight = 22;
        /// <summary>
        /// Base window size before any rows are added; with 10 configured rows the window is
        /// resized to 540 by 190 + 220 = 410 pixels.
        /// </summary>
        private const int WindowWidth = 540;
        private const int WindowHeight = 190;
        /// <summary>
        /// Set only when the row-count override applies. OnInit runs on every request, so the value
        /// is recomputed on postbacks and is available to Page_Load each time.
        /// </summary>
        private int RowsHeight;
        /// <summary>
        /// Filled only on first load and used only as the page-size argument of InitList.
        /// </summary>
        private int FileListPageSize;
        /// <summary>
        /// Reset to false on each request and set to true in OnInit only when the configured row
        /// count should replace the control's page size.
        /// </summary>
        private bool UseVisualInterfaceFileListNumberOfRows;

        /// <summary>
        /// The import/export page returns the same option ID.
        /// </summary>
        public override string PageOptionID
        {
            get { return "fileDocumentsType"; }
        }

        /// <summary>
        /// Runs on every request, postbacks included, so the override flag and RowsHeight are
        /// always ready before Page_Load reads them.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //Switch the method that handles the commands of the file list
            wucFileList1.OnCommand += wucFileList1_ControlCommand;

            base.OnInit(e);

            UseVisualInterfaceFileListNumberOfRows = false;
            // The override applies only when a visual-interface configuration exists, its row
            // count is nonzero, and that count differs from the control's iPageSize. For example,
            // with iPageSize 15, a configured 10 turns it on, while 0 or 15 keeps the defaults.
            if ((CurrentSession.TerminalConfiguration.VisualInterface != null) && (CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0)
                && (CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize))
            {
                UseVisualInterfaceFileListNumberOfRows = true;

                RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;
                // The window is resized only on first load, so postbacks leave its size as it is.
                if (!IsPostBack)
                {
                    // Resize and position window
                    Window.Resize(WindowWidth, WindowHeight + RowsHeight, true);
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every load, postbacks included, so a message from an earlier request is
            // removed.
            wucMessagePanel1.ClearMessage();

            //Will only happen on the first time it loads
            if (!IsPostBack)
            {
                //Create a special enum list
                var fieldType = new cListField
                {
                    DataField = "EntityType",
                    HeaderText = Resource.GetString("DocumentTypeEntityType"),
                    Sortable = false,
                    FieldType = typeof(int),
                    InFilter = true,
                    HAlign = HorizontalAlign.Center,
                    Width = new Unit(100, UnitType.Pixel),
                    Visible = true,
                    EnumItems = new ListItemCollection()
                    {
                        { new ListItem(Resource.GetString("EntityTypeCustomer"), ((byte) DocumentType.eEntityType.Customer).ToString()) },
                        { new ListItem(Resource.GetString("EntityTypeSupplier"), ((byte) DocumentType.eEntityType.Supplier).ToString()) },
                        { new ListItem(Resource.GetString("EntityTypeOther"), ((byte) DocumentType.eEntityType.Other).ToString()) },
                    }
                };

                //PK should be the first column
                wucFileList1.AddField(new cListField { DataField = "ID", Visible = false, FieldType = typeof(int) });
                //Responsible for setting the list fields
                wucFileList1.AddField("Code", Resource.GetString("DocumentTypeCode"), true, new Unit(70), HorizontalAlign.Center, "", "", true, typeof(string), true);
                wucFileList1.AddField("Designation", Resource.GetString("DocumentTypeDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);
                // The entity-type column shows a localized name for each stored byte value of the
                // enum. It can be filtered but not sorted.
                wucFileList1.AddField(fieldType);
                // Registers an extra filter with the condition IsActive=true, labelled by the
                // FileListOnlyActiveDocumentTypes resource.
                wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveDocumentTypes"), "FileListOnlyActiveDocumentTypes", "IsActive=true", true);

                // The control's own page size is the default. It is replaced by the configured row
                // count only when OnInit set the override flag.
                FileListPageSize = wucFileList1.iPageSize;
                if (UseVisualInterfaceFileListNumberOfRows)
                {
                    FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                }

                //Responsible for initializing the list
                wucFileList1.InitList("DocumentTypes", "Designation", "ID", PageOptionAccess.CanInsert, PageOptionAccess.CanDelete, true, null, FileListPageSize,
                    new Unit(100, UnitType.Percentage), PageOptionAccess.CanInsert, true, Request.QueryString["CustomQuery"] != null ? Server.UrlDecode(Request.QueryString["CustomQuery"]) : "");
            }

            // Not limited to first load, so the resize script is registered again for each
            // response, postbacks included.
            if (UseVisualInterfaceFileListNumberOfRows)
            {
                // The table gets 10 pixels more than the rows need; for 10 rows that is 220 + 10 =
                // 230.
                string script = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
                ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", script, true);
            }
        }


        #region File-list handlers

        /// <summary>
        /// Maps each list command to its action; the Select and Clone branches pass the item ID to
        /// the edit page as id or cloneid.
        /// </summary>
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Select:
                    Window.Open("DocumentTypeEdit", "|DocumentTypeEditTitle", "MFiles/DocumentTypeEdit.aspx?id=" + ItemID.ToString(), 620, 470);
                    break;
                case wucFileList.eCommandType.Clone:
                    Window.Open("DocumentTypeEdit", "|DocumentTypeCloneTitle", "MFiles/DocumentTypeEdit.aspx?cloneid=" + ItemID.ToString(), 620, 470);
                    break;
                case wucFileList.eCommandType.Insert:
                    // The returned text is appended straight after the page path, so the format
                    // string supplies the leading "?" of the query.
                    string content = wucFileList1.GetContentIfSelectedField("Code", "?defaultCode={0}");
                    Window.Open("DocumentTypeEdit", "|DocumentTypeInsertTitle", "MFiles/DocumentTypeEdit.aspx" + content, 620, 470);
                    break;
                case wucFileList.eCommandType.Delete:
                    // Convert.ToInt32 runs before RemoveDocumentType's try block, so a non-numeric
                    // ItemID is not caught there.
                    RemoveDocumentType(Convert.ToInt32(ItemID));
                    break;
                case wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;
                default:
                    wucMessagePanel1.ClearMessage();
                    break;
            }

            // Every branch returns true.
            return true;
        }

        /// <summary>
        /// Deletes a document type only when no document header uses it. Every outcome, whether in
        /// use, missing, failed or deleted, ends with a list refresh.
        /// </summary>
        private void RemoveDocumentType(int ID)
        {
            // A type still used by document headers gets the same in-use message as a constraint
            // failure, and nothing is changed in the database.
            if (CompanyDatabase.DocumentHeaders.Where(documentheader => documentheader.DocumentTypeID == ID).Any())
            {
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentTypeErrorRemovingInUse"), false);
            }
            else
            {
                try
                {
                    // The query is deferred, so Any and First each run it against the database.
                    var getDocumentType = CompanyDatabase.DocumentTypes.Where(documentype => documentype.ID == ID);

                    // An ID that no longer exists does nothing, apart from the list refresh at the
                    // end.
                    if (getDocumentType.Any())
                    {
                        // Both SubmitChanges calls commit together or not at all. If an exception
                        // skips Complete, disposing the scope rolls everything back.
                        using (var transaction = new TransactionScope())
                        {
                            //remove FK restraint from StoreTerminalConfigurations
                            foreach (var stc in CompanyDatabase.StoreTerminalConfigurations.Where(
                                    stc => stc.InvoiceDocumentTypeID == ID || stc.CreditNoteDocumentTypeID == ID || stc.TransportDocumentTypeID == ID).ToList())
                            {
                                // One configuration can point at the same type in several columns,
                                // so each column is checked and cleared on its own.
                                if (stc.InvoiceDocumentTypeID == ID) stc.InvoiceDocumentTypeID = null;
                                if (stc.CreditNoteDocumentTypeID == ID) stc.CreditNoteDocumentTypeID = null;
                                if (stc.TransportDocumentTypeID == ID) stc.TransportDocumentTypeID = null;
                            }

                            //remove FK restraint from DocumentTypeStates
                            CompanyDatabase.DocumentTypeStates.DeleteAllOnSubmit(CompanyDatabase.DocumentTypeStates.Where(dts => dts.DocumentTypeID == ID));

                            //remove FK restraint from DocumentTypeSerials
                            CompanyDatabase.DocumentTypeSerials.DeleteAllOnSubmit(CompanyDatabase.DocumentTypeSerials.Where(dts => dts.DocumentTypeID == ID));

                            // Dependent updates and deletes are sent first, so no row still
                            // references the type when its own delete is sent.
                            CompanyDatabase.SubmitChanges();

                            //remove the DocumentType
                            CompanyDatabase.DocumentTypes.DeleteOnSubmit(getDocumentType.First());
                            CompanyDatabase.SubmitChanges();

                            // Reached only after both submits succeed, which makes the changes
                            // permanent.
                            transaction.Complete();
                        }
                    }
                }
                catch (Exception ex)
                {
                    bool addErrorFromLogging = true;
                    string errorMessage = Resource.GetString("DocumentTypeErrorRemoving");

                    // Other SQL errors and non-SQL exceptions keep the generic removal message and
                    // are logged.
                    if (ex is SqlException)
                    {
                        if (((SqlException)ex).Number.Equals(547)) // Cannot DELETE or UPDATE a parent row: a FOREIGN KEY constraint fails
                        {
                            // A reference that the pre-check did not cover still counts as in use;
                            // it is shown to the user but not logged.
                            errorMessage = Resource.GetString("DocumentTypeErrorRemovingInUse");
                            addErrorFromLogging = false;
                        }
                    }

                    if (addErrorFromLogging)
                    {
                        // Unexpected failures are logged as FatalError with the formatted
                        // exception and request details.
                        LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                    }
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), errorMessage, false);
                }
            }

            //Update file-list to avoid having to reload the page
            wucFileList1.UpdateFileList(false);
        }

        #endregion
    }
}
