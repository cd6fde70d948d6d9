/*
 * Serves two modes, chosen by the filename query value. When it is present, the page shows a
 * download link for an exported file. Otherwise it shows an upload form. Confirming the form saves
 * the file to a temporary path, validates it against an XSD, and on success writes the file name
 * into a control of the parent window. OnInit reads the filename before Page_Load, so button
 * visibility and BindForm both see it.
 */
using System;

using System.Web.UI.WebControls;

namespace Web.MFiles
{
    public partial class DocumentTypeImportExport : Web.WebUIBasePage
    {
        /// <summary>
        /// Stays null when no filename is in the query, which selects import mode.
        /// </summary>
        private string ExportFilename;

        public override string PageOptionID
        {
            get { return "fileDocumentsType"; }
        }

        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);

            // Read on every request because the field is not kept between postbacks.
            if (Request.QueryString["filename"] != null)
            {
                ExportFilename = Request.QueryString["filename"];
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // The confirm button is hidden in export mode or without edit permission, and the
                // cancel button is relabelled Exit.
                if (!PageOptionAccess.CanEdit || !string.IsNullOrEmpty(ExportFilename))
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                BindForm();
            }

            // Escape closes the window on every load.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void BindForm()
        {
            if (!string.IsNullOrEmpty(ExportFilename))
            {
                TABLEImport.Visible = false;
                TABLEExport.Visible = true;

                imgExportedFilename.ImageUrl = string.Format("{0}download.png", CurrentSession.Style.ImagesPath);
                // The download link passes the DocumentType download type as a byte and the
                // filename URL-encoded in the query string.
                linkExportedFile.HRef = string.Format("{0}?type={1}&filename={2}", CurrentSession.Path.HTTP.DownloadPage, (byte)eDownloadType.DocumentType, Server.UrlEncode(ExportFilename));
                lblExportedFileName.Text = Server.HtmlEncode(ExportFilename);
            }
            else
            {
                TABLEImport.Visible = true;
                TABLEExport.Visible = false;

                fuImportFile.Focus();
            }
        }

        #region Controller

        /// <summary>
        /// Only the "Confirm" command does anything.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                ConfirmForm();
            }
        }

        private void ConfirmForm()
        {
            // Fails when no file was posted or its extension is not accepted; the name is
            // lowercased before the extension check.
            if (!fuImportFile.HasFile || !Global.FileHasValidExtension(eDownloadType.DocumentType, fuImportFile.FileName.ToLower()))
            {
                cvImportFile.IsValid = false;
                wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);
            }
            else
            {
                // The file is saved under the company's temporary content path using the file name
                // from the upload.
                string tempFileName = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.Temporary, CurrentSession.Company.Number, fuImportFile.FileName);
                fuImportFile.SaveAs(tempFileName);

                XMLTools tools = new XMLTools();
                // The saved file is validated against the document-type XSD; on failure the
                // formatted validation error is shown.
                if (!tools.Validate(eXMLValidationContentType.XMLFilename, tempFileName, Global.Path.Disk.XSD.DocumentTypeSignature, false, null))
                {
                    MessageBox.Show(this,
                                    "DocumentTypeImportErrorValidatingXML",
                                    "",
                                    Resource.GetString("DocumentTypeImportErrorValidatingXML"),
                                    tools.GetFormattedError(),
                                    MessageBox.eButtons.OK, MessageBox.eIcon.Error);
                }
                else
                {
                    // Sends only the file name, not the temporary path, to the parent control
                    // named by the decoded ControlToUpdate query value.
                    Window.ExecuteJavascriptSetValue(Window.ParentID, Server.UrlDecode(Request.QueryString["ControlToUpdate"]), fuImportFile.FileName, true, Window.ID);
                }
            }
        }

        #endregion
    }
}
