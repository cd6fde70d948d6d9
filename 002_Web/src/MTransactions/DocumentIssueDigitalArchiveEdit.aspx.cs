/*
 * Lets the user upload a new file for a document, or view an existing entry and change its
 * designation, in a popup window. LoadContent runs in OnInit and reads the document header from
 * the "Document" session entry and, on Edit, the archive entry from a session dictionary keyed by
 * PageOperationID. Page_Load closes the window when either is missing or the DigitalArchive
 * license option is unavailable, and BindForm fills the controls. The Confirm button reaches
 * ConfirmForm, which validates the input, saves any upload to disk, and inserts or updates the
 * DocumentHeaderDigitalArchive row. After a save it sets HasDigitalArchive on the header, drops
 * the session dictionary and reloads the parent list.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq.SqlClient;
using System.IO;
using System.Linq;
using System.Web.UI;
using Web.WebUserControls;
using DorneTia;

namespace Web.MTransactions
{
    public class DocumentIssueDigitalArchiveEdit : WebUIBasePage
    {
        #region Private Members

        /// <summary>
        /// Set only on Edit; ConfirmForm treats a null value as an insert.
        /// </summary>
        private DocumentIssueDigitalArchiveFileList.cDigitalArchive digitalArchive;
        private DocumentHeader documentHeader;

        #endregion

        #region Controls

        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DIVAjaxPanel;
        protected System.Web.UI.HtmlControls.HtmlImage AjaxProgress;
        protected System.Web.UI.WebControls.Label lblDesignation;
        protected System.Web.UI.WebControls.TextBox txtDesignation;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvDesignation;
        protected System.Web.UI.HtmlControls.HtmlTableRow TRNewFile;
        protected System.Web.UI.WebControls.Label lblNewFile;
        protected System.Web.UI.WebControls.FileUpload fuNewFile;
        protected System.Web.UI.HtmlControls.HtmlTableRow TRCurrentFilename;
        protected System.Web.UI.WebControls.Label lblFilename;
        protected System.Web.UI.HtmlControls.HtmlAnchor FilenameAnchor;
        protected System.Web.UI.HtmlControls.HtmlImage hlFilenameImage;
        protected System.Web.UI.WebControls.HyperLink hlFilename;
        protected System.Web.UI.HtmlControls.HtmlTableRow TRFileLastWriteTime;
        protected System.Web.UI.WebControls.Label lblFileLastWriteTime;
        protected System.Web.UI.WebControls.Label lblFileLastWriteTimeInfo;
        protected System.Web.UI.HtmlControls.HtmlTableRow TRFileExtension;
        protected System.Web.UI.WebControls.Label lblFileExtension;
        protected System.Web.UI.WebControls.Label lblFileExtensionInfo;
        protected System.Web.UI.HtmlControls.HtmlTableRow TRFileSize;
        protected System.Web.UI.WebControls.Label lblFileSize;
        protected System.Web.UI.WebControls.Label lblFileSizeInfo;
        protected wucButton wucButtonConfirm;
        protected wucButton wucButtonCancel;
        protected wucMessagePanel wucMessagePanel1;

        #endregion

        #region Base Code

        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            base.OnInit(e);

            // Runs on every request, including postbacks, so the fields are filled before
            // Page_Load checks them and before ConfirmForm uses them.
            LoadContent();
        }

        private void LoadContent()
        {
            if (Session["Document"] != null)
            {
                this.documentHeader = (DocumentHeader)Session["Document"];
                if (Session[DocumentIssueDigitalArchiveFileList.SESSION_NAME_DOCUMENT_DIGITAL_ARCHIVE] != null && PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
                {
                    // The indexer throws if PageOperationID is not a key in the dictionary, and
                    // .Value throws if PageOperationID is null.
                    this.digitalArchive = ((Dictionary<int, DocumentIssueDigitalArchiveFileList.cDigitalArchive>)Session[DocumentIssueDigitalArchiveFileList.SESSION_NAME_DOCUMENT_DIGITAL_ARCHIVE])[this.PageOperationID.Value];
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            // An Edit page whose entry could not be loaded closes, as does any page without a
            // document in session.
            if (this.documentHeader == null || (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit && digitalArchive == null))
            {
                Window.Close();
                return;
            }

            if (!IsPostBack)
            {
                // The license is checked only on first load; postbacks skip this check.
                if (!CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.DigitalArchive))
                {
                    Window.Close();
                    return;
                }

                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Shows the progress panel on the client before the postback runs.
                wucButtonConfirm.OnClick = "document.getElementById('" + DIVAjaxPanel.ClientID + "').style.display='block';";
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Users without edit rights can only view the form, so the Cancel button becomes
                // Exit.
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                AjaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);

                BindForm();

                // On Insert the designation may be left blank, because ConfirmForm derives it from
                // the uploaded file name.
                rfvDesignation.Enabled = PageOperation == WebUIBaseDefinitions.ePageOperation.Edit;

                TRNewFile.Visible = PageOperation == WebUIBaseDefinitions.ePageOperation.Insert;
                TRCurrentFilename.Visible = PageOperation == WebUIBaseDefinitions.ePageOperation.Edit;
                TRFileLastWriteTime.Visible = PageOperation == WebUIBaseDefinitions.ePageOperation.Edit && digitalArchive != null;
                TRFileExtension.Visible = PageOperation == WebUIBaseDefinitions.ePageOperation.Edit;
                TRFileSize.Visible = PageOperation == WebUIBaseDefinitions.ePageOperation.Edit;
                // The designation is editable on Insert and for entries with a positive
                // DocumentHeaderDigitalArchiveID; entries with zero or less are read-only.
                txtDesignation.Enabled = digitalArchive == null || digitalArchive.DocumentHeaderDigitalArchiveID > 0;
            }

            // Set on every request, outside the first-load block, before UpdateTooltip rewrites
            // it.
            lblNewFile.ToolTip = "DigitalArchiveNewFilename|" + Global.GetValidExtensionsExtended(eDownloadType.DocumentsArchive);
            ResourceTools.UpdateTooltip(lblNewFile);
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void BindForm()
        {
            txtDesignation.Focus();

            if (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
            {
                txtDesignation.Text = digitalArchive.Designation;

                hlFilename.Text = digitalArchive.Filename;
                hlFilename.NavigateUrl = digitalArchive.URL;
                FilenameAnchor.HRef = hlFilename.NavigateUrl;
                hlFilenameImage.Src = string.Format("{0}download.png", CurrentSession.Style.ImagesPath);
                
                lblFileLastWriteTimeInfo.Text = string.Format("{0} {1}", digitalArchive.FileDate.ToShortDateString(), digitalArchive.FileDate.ToShortTimeString());
                
                // The extension is lowercased, so "Scan.PDF" shows ".pdf"; entries with a positive
                // ElectronicDocumentsDigitalArchiveID also get an HTML icon appended to the label
                // text.
                string fileExntesion = Path.GetExtension(digitalArchive.Filename).ToLower();
                if (digitalArchive.ElectronicDocumentsDigitalArchiveID > 0)
                {
                    fileExntesion = fileExntesion + " <img src='" + CurrentSession.Style.ImagesPath + "electronicDocument.png' border='0' title='" + Resource.GetString("FileSignedWithDigitalQualifiedSignature") + "' />";  
                }
                lblFileExtensionInfo.Text = fileExntesion;
                
                lblFileSizeInfo.Text = Global.GetFormatedMemorySize(Resource, digitalArchive.FileSizeInBytes, eMemorySizeUnit.Default);
            }
        }

        /// <summary>
        /// Evento responsável por despoletar uma acção que tomará forma de execução no wucButton respectivo, de acordo com o comando indicado pelo último.
        /// </summary>
        /// <param name="command">Indica o comando que despoletou a acção e que deve ser tomada</param>
        /// <param name="argument">Indica o argumento que foi lançado por parte do wucButton</param>
        private void wucButton_OnCommand(String command, String argument)
        {
            switch (command)
            {
                // Only "Confirm" is handled; any other command is ignored.
                case "Confirm":
                    ConfirmForm();
                    break;
            }
        }

        private void ConfirmForm()
        {
            try
            {
                // Stays null on Edit when the entry's ID is not positive; in that case the save
                // block below is skipped.
                DocumentHeaderDigitalArchive entityHeaderDigitalArchive = null;

                if (PageOperation == WebUIBaseDefinitions.ePageOperation.Insert)
                {
                    // Filename stays empty until the upload is saved, and CreationDate takes the
                    // document's date, not the current time.
                    entityHeaderDigitalArchive = new DocumentHeaderDigitalArchive()
                    {
                        DocumentHeaderID = this.documentHeader.ID,
                        Designation = this.txtDesignation.Text,
                        Filename = "",
                        CreationDate = this.documentHeader.DocumentDate
                    };

                    // All Insert checks run before anything is written to disk, so a rejected
                    // upload leaves no file behind.
                    if (!this.fuNewFile.HasFile)
                    {
                        this.wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DigitalArchiveRequiresUploadFile"), false);
                        return;
                    }

                    if (!Global.FileHasValidExtension(eDownloadType.DocumentsArchive, this.fuNewFile.FileName.ToLower()))
                    {
                        this.wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("DigitalArchiveInvalidFileExtension", Global.GetValidExtensionsExtended(eDownloadType.DocumentsArchive)), false);
                        return;
                    }

                    // The comparison is case-insensitive and limited to this document, so
                    // "Scan.PDF" clashes with an existing "scan.pdf".
                    if (this.CompanyDatabase.DocumentHeaderDigitalArchives.Any(da => da.DocumentHeaderID == this.documentHeader.ID && da.Filename.ToLower() == this.fuNewFile.FileName.ToLower()))
                    {
                        this.wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("DigitalArchiveFileAlreadyExists", Global.GetValidExtensionsExtended(eDownloadType.DocumentsArchive)), false);
                        return;
                    }

                    string newDesignation;

                    // A blank designation takes the file name without extension, cut to 100
                    // characters (a 120-character name keeps its first 100), and is written back
                    // to the textbox.
                    if (string.IsNullOrEmpty(this.txtDesignation.Text))
                    {
                        newDesignation = Path.GetFileNameWithoutExtension(this.fuNewFile.FileName);
                        if (newDesignation.Length > 100)
                        {
                            newDesignation = newDesignation.Substring(0,100);
                        }
                        this.txtDesignation.Text = newDesignation;
                    }

                    // Runs after the designation is derived, so a name taken from the file is also
                    // checked for duplicates within this document.
                    if (this.CompanyDatabase.DocumentHeaderDigitalArchives.Any(da => da.DocumentHeaderID == this.documentHeader.ID && da.Designation.ToLower() == this.txtDesignation.Text.ToLower()))
                    {
                        this.wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("DigitalArchiveUpdateErrorDesignationInUse", Global.GetValidExtensionsExtended(eDownloadType.DocumentsArchive)), false);
                        return;
                    }

                    // The folder path is built from the company number, then the document's year,
                    // then the document ID, and the file keeps its uploaded name.
                    string filePath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.DocumentsDigitalArchive, CurrentSession.Company.Number, new string[] { string.Format("{0}", this.documentHeader.DocumentDate.Year), string.Format("{0}", this.documentHeader.ID) }, this.fuNewFile.FileName, true);
                    this.fuNewFile.SaveAs(filePath);

                    entityHeaderDigitalArchive.Filename = this.fuNewFile.FileName;
                    entityHeaderDigitalArchive.FileSizeInBytes = this.fuNewFile.PostedFile.ContentLength;

                    var _digitalArchive = new BusinessFunctions.BFDigitalArchive(this.CompanyDatabase);
                    // Passes the size of the new file; this call happens before the archive row is
                    // submitted.
                    _digitalArchive.UpdateEntityDigitalArchive(entityHeaderDigitalArchive.FileSizeInBytes.GetValueOrDefault());
                }
                else
                {
                    // Zero when there is no stored row; editing row 7 excludes row 7 from the
                    // duplicate check, so keeping its own designation is not an error.
                    var currentID = digitalArchive?.DocumentHeaderDigitalArchiveID ?? 0;

                    if (currentID > 0)
                    {
                        entityHeaderDigitalArchive = CompanyDatabase.DocumentHeaderDigitalArchives.Single(dhda => dhda.ID == digitalArchive.DocumentHeaderDigitalArchiveID);
                    }

                    if (this.CompanyDatabase.DocumentHeaderDigitalArchives.Any(da => da.DocumentHeaderID == this.documentHeader.ID && da.Designation.ToLower() == this.txtDesignation.Text.ToLower() && da.ID != currentID))
                    {
                        this.wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("DigitalArchiveUpdateErrorDesignationInUse", Global.GetValidExtensionsExtended(eDownloadType.DocumentsArchive)), false);
                        return;
                    }
                }

                //O registo será actualizado apenas quando:
                //1) for uma inserção
                //2) for um ficheiro já confirmado (DocumentHeaderDigitalArchiveID > 0)
                if (digitalArchive == null || digitalArchive.DocumentHeaderDigitalArchiveID > 0)
                {
                    // Actualizar Designação
                    entityHeaderDigitalArchive.Designation = this.txtDesignation.Text;

                    // A new entity has no ID yet and must be queued for insert, while a loaded
                    // entity is already tracked, so SubmitChanges saves its new designation.
                    if (entityHeaderDigitalArchive.ID <= 0)
                    {
                        CompanyDatabase.DocumentHeaderDigitalArchives.InsertOnSubmit(entityHeaderDigitalArchive);
                    }

                    CompanyDatabase.SubmitChanges();

                    // Actualizar DocumentHeader
                    if (PageOperation == WebUIBaseDefinitions.ePageOperation.Insert)
                    {
                        // The flag is set on the header loaded through CompanyDatabase and
                        // submitted there; the header copy held in session is not changed.
                        DocumentHeader documentHeader_ = CompanyDatabase.DocumentHeaders.SingleOrDefault(dh => dh.ID == this.documentHeader.ID);
                        if (documentHeader_ != null)
                        {
                            documentHeader_.HasDigitalArchive = true;
                            CompanyDatabase.SubmitChanges();
                        }
                    }
                }

                // The whole dictionary is removed, not just this entry; validation failures return
                // earlier and keep it.
                Session.Remove(DocumentIssueDigitalArchiveFileList.SESSION_NAME_DOCUMENT_DIGITAL_ARCHIVE);

                Window.ReloadParentListAndCloseCurrentWindow();
            }
            catch (Exception ex)
            {
                // Any failure, including one after the file was saved, is logged as a fatal error
                // and shown as a generic message, and the window stays open.
                this.LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DigitalArchiveUpdateError"), false);
            }
        }

        #endregion
    }
}
