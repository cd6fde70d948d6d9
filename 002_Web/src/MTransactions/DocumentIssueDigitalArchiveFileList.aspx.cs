/*
 * Lists the digital archive files attached to the document held in session under "Document", and
 * lets the user open, add, edit or remove them through a file list control. LoadContent builds one
 * dictionary keyed by a sequential UniqueID from two tables, the document's own archive rows and
 * its signed electronic document rows, and caches it in session; later calls read the cached
 * dictionary instead of querying. OnInit runs LoadContent before Page_Load, so Page_Load can close
 * the window when no document was found. The file list reads its rows through GetDigitalContent,
 * RowDataBound fills the extension, size and link cells from the dictionary, and list commands are
 * routed to wucFileList1_ControlCommand.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Web.MTransactions
{
    public partial class DocumentIssueDigitalArchiveFileList : WebUIBasePage
    {
        #region Public Nested Types

        /// <summary>
        /// One list row; a row from the document archive table sets DocumentHeaderDigitalArchiveID
        /// and a row from the electronic documents table sets ElectronicDocumentsDigitalArchiveID,
        /// leaving the other at zero, which is how RemoveDigitalArchive and RowDataBound tell them
        /// apart.
        /// </summary>
        public class cDigitalArchive
        {
            public int UniqueID;
            public int DocumentHeaderDigitalArchiveID;
            public int ElectronicDocumentsDigitalArchiveID;
            public string Designation;
            public string Filename;
            public long FileSizeInBytes;
            public DateTime FileDate;
            public string URL;
            public bool Deleted;

            public cDigitalArchive()
            {
            }
        }

        #endregion Public Nested Types

        /// <summary>
        /// Once this session key holds a dictionary, LoadContent reuses it and skips both database
        /// queries and the folder check.
        /// </summary>
        public static string SESSION_NAME_DOCUMENT_DIGITAL_ARCHIVE = "DocumentDigitalArchive";

        #region Private Fields

        /// <summary>
        /// Cell indexes written by RowDataBound; they must match the cells the file list renders,
        /// so adding or reordering fields in Page_Load means updating them.
        /// </summary>
        private const byte ColumnFileExtension = 4;
        private const byte ColumnFileSize = 5;
        private const byte ColumnLink = 6;

        /// <summary>
        /// Keyed by UniqueID; after LoadContent it is the dictionary stored in or read from
        /// session.
        /// </summary>
        private Dictionary<int, cDigitalArchive> dicDigitalArchive = new Dictionary<int, cDigitalArchive>();
        private DorneTia.DocumentHeader DocumentHeader;
        /// <summary>
        /// Two path segments, the document date's year and then the document ID, under which its
        /// files are stored on disk.
        /// </summary>
        private string[] subFolders;

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// Calls LoadContent on each read, then returns the dictionary's values as a new list.
        /// </summary>
        public List<cDigitalArchive> GetDigitalContent
        {
            get
            {
                LoadContent();

                return dicDigitalArchive.Values.ToList();
            }
        }

        #endregion Public Properties

        #region Protected Methods

        /// <summary>
        /// LoadContent runs here rather than in Page_Load so DocumentHeader is already set when
        /// Page_Load checks it.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.wucFileList1.OnCommand += wucFileList1_ControlCommand;

            base.OnInit(e);

            LoadContent();
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Returns false and shows a warning when the registration allows no more archive content;
        /// callers use the result to show or hide the insert button.
        /// </summary>
        private bool CheckDigitalArchiveSpace()
        {
            var bfDigitalArchive = new BusinessFunctions.BFDigitalArchive(CompanyDatabase);

            if (!bfDigitalArchive.CanAddMoreContent(Database, CurrentSession.ApplicationInfo.Registration))
            {
                wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DigitalArchiveNoMoreSpaceAvailable"));

                return false;
            }

            return true;
        }

        /// <summary>
        /// Does nothing when no document is in session, leaving DocumentHeader null.
        /// </summary>
        private void LoadContent()
        {
            if (Session["Document"] != null)
            {
                DocumentHeader = (DorneTia.DocumentHeader)Session["Document"];

                this.subFolders = new string[] { string.Format("{0}", DocumentHeader.DocumentDate.Year),
                                                 string.Format("{0}", DocumentHeader.ID) };

                if (Session[SESSION_NAME_DOCUMENT_DIGITAL_ARCHIVE] == null)
                {
                    // The folder is built with an empty file name and created if absent; if
                    // creation fails the window closes and nothing is cached, so the next call
                    // tries again.
                    var strFolderDigitalArchive = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.DocumentsDigitalArchive, CurrentSession.Company.Number, subFolders, "");
                    if (!Directory.Exists(strFolderDigitalArchive))
                    {
                        try
                        {
                            Directory.CreateDirectory(strFolderDigitalArchive);
                        }
                        catch (Exception exc)
                        {
                            LogTools.Add(LogTools.eType.FatalError, exc.Message, Global.GetFormatedException(exc, Request));

                            Window.Close();

                            return;
                        }
                    }

                    // Shared by both loops so keys stay unique across the two tables: three kept
                    // archive rows get 1 to 3 and the first electronic row gets 4.
                    int uniqueID = 1;

                    // Carregamento do conteudo da tabela DocumentHeaderDigitalArchive
                    foreach (var item in CompanyDatabase.DocumentHeaderDigitalArchives.Where(dhda => dhda.DocumentHeaderID == DocumentHeader.ID))
                    {
                        long fileSize = 0;
                        DateTime creationDate = default(DateTime);

                        // When the row lacks a stored size or creation date, the file on disk
                        // supplies the size and the document date stands in for the creation date;
                        // if the file is absent both stay at their defaults.
                        if (!item.FileSizeInBytes.HasValue || !item.CreationDate.HasValue)
                        {
                            var strFilePath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.DocumentsDigitalArchive, CurrentSession.Company.Number, subFolders, item.Filename);
                            if (File.Exists(strFilePath))
                            {
                                var fileInfo = new FileInfo(strFilePath);

                                fileSize = fileInfo.Length;
                                creationDate = DocumentHeader.DocumentDate;
                            }
                        }
                        else
                        {
                            fileSize = item.FileSizeInBytes.Value;
                            creationDate = item.CreationDate.Value;
                        }

                        // Rows with no date from either source are skipped and use up no UniqueID.
                        if (creationDate != default(DateTime))
                        {
                            dicDigitalArchive.Add(uniqueID, new cDigitalArchive()
                            {
                                UniqueID = uniqueID,
                                Designation = item.Designation,
                                DocumentHeaderDigitalArchiveID = item.ID,
                                Filename = item.Filename,
                                FileSizeInBytes = fileSize,
                                FileDate = creationDate,
                                URL = string.Format("{0}?type={1}&id={2}", CurrentSession.Path.HTTP.DownloadPage, (byte)eDownloadType.DocumentsArchive, item.ID)
                            });

                            uniqueID++;
                        }
                    }

                    // Carregamento do conteudo da tabela ElectronicDocumentsDigitalArchive
                    foreach (var item in CompanyDatabase.ElectronicDocumentsDigitalArchives.Where(edda => edda.DocumentHeaderID == DocumentHeader.ID))
                    {
                        // Electronic rows are always added, with a fixed resource text as
                        // designation.
                        dicDigitalArchive.Add(uniqueID, new cDigitalArchive()
                        {
                            UniqueID = uniqueID,
                            ElectronicDocumentsDigitalArchiveID = item.ID,
                            Designation = Resource.GetString("ElectronicDocumentSignedPDF"),
                            Filename = item.Filename,
                            FileSizeInBytes = item.ContentSizeInBytes,
                            FileDate = item.CreationDate,
                            URL = string.Format("{0}?type={1}&id={2}", CurrentSession.Path.HTTP.DownloadPage, (byte)eDownloadType.ElectronicDocumentsContent, item.ID)
                        });

                        uniqueID++;
                    }

                    Session[SESSION_NAME_DOCUMENT_DIGITAL_ARCHIVE] = dicDigitalArchive;
                }
                else
                {
                    dicDigitalArchive = (Dictionary<int, cDigitalArchive>)Session[SESSION_NAME_DOCUMENT_DIGITAL_ARCHIVE];
                }
            }
        }

        /// <summary>
        /// Runs on every request, but the columns and list setup are built only on the first load.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (DocumentHeader == null)
            {
                Window.Close();

                return;
            }

            this.wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                // Insert is offered only when both the menu permission and the space check allow
                // it.
                var blnEnableInsertAndRemove = CheckDigitalArchiveSpace();

                var issueType = (eDocumentIssueType)Convert.ToByte(Request.QueryString["issueType"]);

                WebUIBaseDefinitions.cPageOptionAccess menuOption;
                // The permissions found here decide whether the list allows delete, edit and
                // insert.
                IsMenuOptionAvailable(DocumentIssue.GetMenuOptionIDForDocumentIssueType(issueType, "DocumentDigitalArchive"), out menuOption);

                // Hidden key column; its value is what RowDataBound looks up and what list
                // commands pass as ItemID.
                wucFileList1.AddField(new WebUserControls.cListField() { DataField = "UniqueID", Visible = false, FieldType = typeof(int) });

                wucFileList1.AddField("Designation", Resource.GetString("DigitalArchiveDesignation"), true, new System.Web.UI.WebControls.Unit(300, System.Web.UI.WebControls.UnitType.Pixel), System.Web.UI.WebControls.HorizontalAlign.Left, "", "", true, typeof(string), true);
                wucFileList1.AddField("Filename", "", false, System.Web.UI.WebControls.Unit.Empty, System.Web.UI.WebControls.HorizontalAlign.Center, "", "", false, typeof(string), false);
                wucFileList1.AddField("FileExtension", Resource.GetString("DigitalArchiveFileExtension"), false, System.Web.UI.WebControls.Unit.Empty, System.Web.UI.WebControls.HorizontalAlign.Center, "", "", true, typeof(string), false).Bounded = false;
                wucFileList1.AddField("FileSizeInBytes", Resource.GetString("DigitalArchiveFileSize"), false, System.Web.UI.WebControls.Unit.Empty, System.Web.UI.WebControls.HorizontalAlign.Center, "", "", true, typeof(string), false);

                var columnLink = wucFileList1.AddField("Link", "", false, System.Web.UI.WebControls.Unit.Empty, System.Web.UI.WebControls.HorizontalAlign.Center, "", "", true, typeof(string), false);
                columnLink.Bounded = false;
                columnLink.ClickEvent = false;

                // ASP.NET compiles the page into a class deriving from this code-behind class, so
                // the base type's name is the name of this class.
                wucFileList1.strContextTypeName = GetType().BaseType.FullName;

                // Uses the GetDigitalContent property as data source, Designation as label and
                // UniqueID as key, with ten rows per page.
                wucFileList1.InitList("GetDigitalContent", "Designation", "UniqueID", false, menuOption.CanDelete, menuOption.CanEdit, null, 10, new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage), menuOption.CanInsert && blnEnableInsertAndRemove, true, "");

                // Exit is handled in wucFileList1_ControlCommand, which asks the parent window to
                // refresh its document content.
                wucFileList1.ExitButtonCloseAutomatically = false;
            }

            // Event subscriptions do not survive between requests, so this is attached on
            // postbacks too.
            this.wucFileList1.OnRowDataBound += RowDataBound;
        }

        /// <summary>
        /// Deletes the stored row, drops it from the cached dictionary and refreshes the list; an
        /// unknown key only refreshes the list, and any exception is logged and shown as a removal
        /// error.
        /// </summary>
        private void RemoveDigitalArchive(int uniqueID)
        {
            try
            {
                cDigitalArchive digitalArchive;
                if (dicDigitalArchive.TryGetValue(uniqueID, out digitalArchive))
                {
                    var bfDigitalArchive = new BusinessFunctions.BFDigitalArchive(CompanyDatabase);

                    // The archive table ID is checked first; a row with neither ID set is only
                    // removed from the dictionary.
                    if (digitalArchive.DocumentHeaderDigitalArchiveID > 0)
                        bfDigitalArchive.DeleteDocumentDigitalArchive(CurrentSession.Company.Number, digitalArchive.DocumentHeaderDigitalArchiveID);
                    else if (digitalArchive.ElectronicDocumentsDigitalArchiveID > 0)
                        bfDigitalArchive.DeleteElectronicDocumentDigitalArchive(digitalArchive.ElectronicDocumentsDigitalArchiveID);

                    dicDigitalArchive.Remove(uniqueID);

                    // The insert button is set only on first load, so when deletion frees space
                    // while it is hidden the whole window is refreshed to build the list again.
                    if (!wucFileList1.ShowInsertButton && CheckDigitalArchiveSpace())
                    {
                        Window.Refresh();

                        return;
                    }
                }

                wucFileList1.UpdateFileList();
            }
            catch (Exception exc)
            {
                LogTools.Add(LogTools.eType.FatalError, exc.Message, Global.GetFormatedException(exc, Request));

                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DigitalArchiveErrorRemoving"), false);
            }
        }

        private void RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            // Rows whose UniqueID is not in the dictionary keep their bound values.
            int uniqueID = Convert.ToInt32(System.Web.UI.DataBinder.Eval(e.Row.DataItem, "UniqueID"));

            cDigitalArchive digitalArchive;
            if (dicDigitalArchive.TryGetValue(uniqueID, out digitalArchive))
            {
                // Cell Text is raw HTML, so the extension is lowercased and encoded first:
                // "Scan.PDF" shows as ".pdf"; signed electronic documents also get an icon.
                string extension = System.Web.HttpUtility.HtmlEncode(Path.GetExtension(digitalArchive.Filename).ToLower());
                if (digitalArchive.ElectronicDocumentsDigitalArchiveID > 0)
                    extension += " <img src='" + CurrentSession.Style.ImagesPath + "electronicDocument.png' border='0' title='" + Resource.GetString("FileSignedWithDigitalQualifiedSignature") + "' />";

                e.Row.Cells[ColumnFileExtension].Text = extension;
                e.Row.Cells[ColumnFileSize].Text = Global.GetFormatedMemorySize(Resource, digitalArchive.FileSizeInBytes);
                // The download link opens in a new window, with the encoded file name as its
                // tooltip.
                e.Row.Cells[ColumnLink].Text = string.Format("<a href='{0}' target='_blank' title='{1}'><img src='{2}download.png' border='0' /></a>", digitalArchive.URL, System.Web.HttpUtility.HtmlEncode(digitalArchive.Filename), CurrentSession.Style.ImagesPath);
            }
        }

        private bool wucFileList1_ControlCommand(WebUserControls.wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case WebUserControls.wucFileList.eCommandType.Select:
                    // ItemID here is the UniqueID key; the edit window opens only when the list is
                    // editable.
                    if (wucFileList1.Editable)
                    {
                        Window.Open("DigitalArchiveEdit",
                                    "|DigitalArchiveEditTitle",
                                    string.Format("{0}DocumentIssueDigitalArchiveEdit.aspx?id={1}", CurrentSession.Path.HTTP.MTransactions, ItemID),
                                    Width: 580, Height: 210);
                    }

                    break;

                case WebUserControls.wucFileList.eCommandType.Insert:
                    // The insert window gets no id and is shorter than the edit window.
                    if (wucFileList1.ShowInsertButton)
                    {
                        Window.Open("DigitalArchiveEdit",
                                    "|DigitalArchiveInsertTitle",
                                    string.Format("{0}DocumentIssueDigitalArchiveEdit.aspx", CurrentSession.Path.HTTP.MTransactions),
                                    Width: 580, Height: 160);
                    }
                    break;

                case WebUserControls.wucFileList.eCommandType.Delete:

                    RemoveDigitalArchive(Convert.ToInt32(ItemID));

                    break;

                case WebUserControls.wucFileList.eCommandType.Exit:

                    // Runs RefreshDocumentContent in the parent window so it can show the changed
                    // file list.
                    Window.ExecuteJavascript(Window.ParentID, "RefreshDocumentContent();", Window.ID);

                    break;

                default:
                    // Any other command only clears the message panel.
                    wucMessagePanel1.ClearMessage();
                    break;
            }

            // The handler reports every command as handled.
            return true;
        }

        #endregion Private Methods
    }
}
