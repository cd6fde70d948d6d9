/*
 * Edits, inserts or clones a label template, which holds a designation, an active flag, a stored
 * filename and the uploaded file content. OnInit loads the template named by the page's operation
 * ID for edit or clone, or starts a new active one for insert. BindForm fills the fields on the
 * first request and proposes an unused designation and filename when cloning. On confirm,
 * ConfirmForm checks the upload and filename extensions and prefixes the filename with the
 * company's four-digit number where needed. It then saves the record, reports the change in file
 * size to the digital archive and refreshes the parent list while closing the window.
 */
using System;
using System.Linq;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using DorneTia;

namespace Web.MFiles
{
    public partial class LabelTemplateEdit : WebUIBasePage
    {
        #region Base Page Definitions

        public override string PageOptionID
        {
            get { return "fileLabelTemplate"; }
        }

        #endregion

        #region Page Parameters

        /// <summary>
        /// Holds the template being worked on: a new instance until LoadLabelTemplate finds a
        /// stored one, and replaced by a fresh instance in ConfirmForm when cloning.
        /// </summary>
        private LabelTemplate LabelTemplate = new LabelTemplate();

        #endregion

        #region Page Events

        protected override void OnInit(EventArgs e)
        {
            // Attached on every request so the Confirm click raised during a postback reaches
            // wucButton_OnCommand.
            wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            base.OnInit(e);

            // Loaded in OnInit so the template is ready both for BindForm on the first request and
            // for ConfirmForm on postback.
            LoadLabelTemplate();
        }

        private void LoadLabelTemplate()
        {
            // For edit and clone, the stored template with PageOperationID is loaded, and if none
            // matches the new instance stays; any other operation starts a new template marked
            // active.
            if (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit || PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
            {
                var queryDocuments = CompanyDatabase.LabelTemplates.Where(LabelTemplate => LabelTemplate.ID == PageOperationID);

                if (queryDocuments.Any())
                {
                    LabelTemplate = queryDocuments.First();
                }
            }
            else
            {
                LabelTemplate.IsActive = true;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                // Cancel only runs the client-side close script.
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Page Options
                if (!PageOptionAccess.CanEdit)
                {
                    // Without edit rights the form is view-only: Confirm is hidden and Cancel
                    // reads Exit.
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                BindForm();
            }

            // Tooltips are set as a resource key, optionally followed by '|' and a format
            // argument, and handed to ResourceTools.UpdateTooltip; the type tooltip's key depends
            // on whether the application runs as SaaS.
            if (Global.ApplicationWorkingModel == eApplicationWorkingModel.SaaS)
            {
                lblType.ToolTip = "LabelTemplateTypeSaaS";
            }
            else
            {
                lblType.ToolTip = "LabelTemplateType";
            }
            ResourceTools.UpdateTooltip(lblType);

            // The new-file tooltip differs for insert versus edit or clone, and both it and the
            // filename tooltip list the valid label-template extensions.
            if (PageOperation == WebUIBaseDefinitions.ePageOperation.Insert)
            {
                lblNewReport.ToolTip = string.Format("LabelTemplateInsertNewReport|{0}", Global.GetValidExtensionsExtended(eDownloadType.LabelTemplates));
            }
            else if (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit || 
                     PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
            {
                lblNewReport.ToolTip = string.Format("LabelTemplateEditOrCloneNewReport|{0}", Global.GetValidExtensionsExtended(eDownloadType.LabelTemplates));
            }
            ResourceTools.UpdateTooltip(lblNewReport);

            lblFilename.ToolTip = string.Format("LabelTemplateFilename|{0}", Global.GetValidExtensionsExtended(eDownloadType.LabelTemplates));
            ResourceTools.UpdateTooltip(lblFilename);

            // Escape runs the same close script as Cancel.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void BindForm()
        {
            txtDesignation.Focus();

            string filename = "";
            // An edited template that is not custom counts as internal: its file cannot be
            // replaced and its filename is read-only. Clones and inserts are never internal.
            bool isInternal = (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit && !LabelTemplate.IsCustom);

            // Only the part after the last backslash is shown, e.g. "0007\Label.lbl" shows
            // "Label.lbl"; a name with no backslash is shown whole.
            if (LabelTemplate.Filename.HasContent())
                filename = LabelTemplate.Filename.Substring(LabelTemplate.Filename.LastIndexOf("\\") + 1);

            TRNewReport.Visible = !isInternal;
            lblTypeInfo.Text = Resource.GetString(isInternal ? "LabelTemplateTypeInternal" : "LabelTemplateTypeCustom");
            txtFilename.Text = filename;
            txtFilename.Enabled = !isInternal;
            txtDesignation.Text = LabelTemplate.Designation;
            cbIsActive.Checked = LabelTemplate.IsActive;

            //Rename the Designation and Filename if the operation is cloning the label template
            if (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
            {
                SuggestUniqueDesignationAndFilename();
            }

            if (PageOperation == WebUIBaseDefinitions.ePageOperation.Insert)
            {
                // On insert the filename may stay blank because ConfirmForm takes the uploaded
                // file's name, so its required-field validator is turned off.
                rfvFilename.Enabled = false;
            }
        }

        /// <summary>
        /// Repeats SuggestUniqueSimilarContent until no template has the designation, then does the
        /// same for the filename, checking it with the company prefix as it would be stored. For
        /// example, "Label" becomes "Label (1)", or "Label (2)" if that already exists.
        /// </summary>
        private void SuggestUniqueDesignationAndFilename()
        {
            string newDesignation = txtDesignation.Text;
            do
            {
                newDesignation = SuggestUniqueSimilarContent(newDesignation);
            } while (CompanyDatabase.LabelTemplates.Where(rt => rt.Designation == newDesignation).Any());
            txtDesignation.Text = newDesignation;

            string shownFilename = txtFilename.Text;
            string newFilename;
            do
            {
                shownFilename = SuggestUniqueSimilarContent(shownFilename);
                // For example, company 7 and "Label (1).lbl" give "0007\Label (1).lbl", the same
                // form ConfirmForm stores for clones.
                newFilename = string.Format(@"{0}\{1}", CurrentSession.Company.Number.ToString("0000"), shownFilename);
            } while (CompanyDatabase.LabelTemplates.Where(rt => rt.Filename == newFilename).Any());
            txtFilename.Text = shownFilename;
        }

        /// <summary>
        /// Returns the content with the next number in parentheses before its extension.
        /// A content that doesn't have an int number at the end, will always return a content with 1
        /// as last number.
        /// </summary>
        /// <param name="content">The content to derive the similar content from.</param>
        /// <returns>A similar content with the next number.</returns>
        /// <example>
        /// SuggestUniqueSimilarContent("Label") => "Label (1)"
        /// SuggestUniqueSimilarContent("Label (1)") => "Label (2)"
        /// </example>
        private string SuggestUniqueSimilarContent(string content)
        {
            string suggestedContent = content;
            string extension = "";

            // Text from the last dot onward is kept as the extension, so "Label (1).lbl" splits
            // into "Label (1)" and ".lbl".
            int lastContentDotPosistion = content.LastIndexOf(".");
            if (lastContentDotPosistion >= 0)
            {
                suggestedContent = content.Substring(0, lastContentDotPosistion);
                extension = content.Substring(lastContentDotPosistion);
            }

            int lastNumber = 0;
            int lastNumberParenthesesPosition = suggestedContent.LastIndexOf("(");
            if (lastNumberParenthesesPosition >= 0)
            {
                // The text after the last '(' with ')' removed is parsed as the number, so "Label
                // (1)" gives 1 and the result is "Label (2).lbl". Text that is not a number leaves
                // lastNumber at 0 and is still dropped, so "A (b)" becomes "A (1)".
                int.TryParse(suggestedContent.Substring(lastNumberParenthesesPosition+1).Replace(")","").Trim(), out lastNumber);
                // suggestedContent is a prefix of content, so cutting content at this position
                // gives the same text before the parenthesis.
                suggestedContent = content.Substring(0, lastNumberParenthesesPosition);
            }

            //Suggest unique for templates and report filenames
            return string.Format("{0} ({1}){2}", suggestedContent.Trim(), ++lastNumber, extension);
        }

        #endregion

        #region WebUserControls

        #region wucButton

        private void wucButton_OnCommand(string command, string argument)
        {
            // Only Confirm is handled here; Cancel closes on the client.
            if (command == "Confirm")
            {
                ConfirmForm();
            }
        }

        #endregion //wucButton

        #endregion //WebUserControls

        #region Form and Data

        private void ConfirmForm()
        {
            try
            {
                //Verifies if a file was chose and was a valid file to be uploaded
                if (fuNewReport.HasFile)
                {
                    // An uploaded file must have a valid label-template extension, and its name
                    // fills an empty filename box.
                    if (!Global.FileHasValidExtension(eDownloadType.LabelTemplates, fuNewReport.FileName.ToLower()))
                    {
                        wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("LabelTemplateInvalidReportFileExtension", Global.GetValidExtensionsExtended(eDownloadType.LabelTemplates)), false);
                        return;
                    }

                    if (string.IsNullOrEmpty(txtFilename.Text))
                    {
                        txtFilename.Text = fuNewReport.FileName;
                    }
                }
                else if (PageOperation == WebUIBaseDefinitions.ePageOperation.Insert)
                {
                    // Insert cannot proceed without an upload, since a new template would
                    // otherwise have no content.
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("LabelTemplateRequiresUploadReportFile"), false);
                    return;
                }

                //Verifies if the Filename has valid extension
                if (!Global.FileHasValidExtension(eDownloadType.LabelTemplates, txtFilename.Text.ToLower()))
                {
                    // The filename box is checked separately because it can be typed independently
                    // of the upload; a bad extension also marks rfvFilename invalid.
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("LabelTemplateInvalidReportFileNameExtension", Global.GetValidExtensionsExtended(eDownloadType.LabelTemplates)), false);
                    rfvFilename.IsValid = false;
                    return;
                }

                // The name passes through Global.GetSafeFilename before it is prefixed and stored.
                txtFilename.Text = Global.GetSafeFilename(txtFilename.Text);

                // The stored filename, or the typed one when nothing is stored, decides whether a
                // folder prefix is used: a backslash in it means it already had one.
                string auxiliaryStringToVerifyIfHasPath = LabelTemplate.Filename;
                
                if (string.IsNullOrEmpty(auxiliaryStringToVerifyIfHasPath))
                {
                    auxiliaryStringToVerifyIfHasPath = txtFilename.Text;
                }

                bool alreadyHasPath = (auxiliaryStringToVerifyIfHasPath.IndexOf(@"\") >= 0);
                if (alreadyHasPath)
                {
                    auxiliaryStringToVerifyIfHasPath = auxiliaryStringToVerifyIfHasPath.Substring(auxiliaryStringToVerifyIfHasPath.IndexOf(@"\") + 1);
                }

                string filenameNewValue = "";
                // Inserts, clones and edits of a prefixed template get "NNNN\name" with the
                // company number padded to four digits, e.g. company 7 gives "0007\Label.lbl"; an
                // edit of a template stored without a backslash keeps the bare name.
                if (alreadyHasPath || PageOperation != WebUIBaseDefinitions.ePageOperation.Edit)
                {
                    filenameNewValue = string.Format(@"{0}\{1}", CurrentSession.Company.Number.ToString("0000"), txtFilename.Text);
                }
                else
                {
                    filenameNewValue = txtFilename.Text;
                }


                if (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                {
                    // A clone is saved as a new record, leaving the loaded original unchanged.
                    LabelTemplate = new LabelTemplate();
                }

                LabelTemplate.Designation = txtDesignation.Text;
                LabelTemplate.IsActive = cbIsActive.Checked;
                LabelTemplate.Filename = filenameNewValue;

                // Captured after the clone swap, so for a clone it comes from the fresh entity
                // rather than the original; for an edit it is the size before the new upload.
                long oldFileSize = LabelTemplate.FileSizeInBytes.GetValueOrDefault();

                // A new upload replaces the content and size and marks the template custom. A
                // clone without an upload copies the original's content and size, and Single
                // throws if the original is gone, which ends in the catch.
                if (fuNewReport.HasFile)
                {
                    LabelTemplate.FileSizeInBytes = fuNewReport.PostedFile.ContentLength;
                    LabelTemplate.Content = fuNewReport.FileBytes;
                    LabelTemplate.LastChangeDate = DateTime.Now;
                    LabelTemplate.IsCustom = true;
                }
                else if (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                {
                    LabelTemplate originalLabelTemplate = CompanyDatabase.LabelTemplates.Single(rt => rt.ID == PageOperationID);
                    LabelTemplate.FileSizeInBytes = originalLabelTemplate.FileSizeInBytes;
                    LabelTemplate.Content = originalLabelTemplate.Content;
                    LabelTemplate.LastChangeDate = DateTime.Now;
                    LabelTemplate.IsCustom = true;
                }

                //If new LabelTemplate => InsertOnSubmit
                if (LabelTemplate.ID <= 0)
                {
                    CompanyDatabase.LabelTemplates.InsertOnSubmit(LabelTemplate);
                }
                
                CompanyDatabase.SubmitChanges();
                
                if (fuNewReport.HasFile || PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                {
                    // The archive receives the size difference: e.g. 2000 bytes replaced by 3500
                    // reports 1500, and a smaller file gives a negative value. Only uploads and
                    // clones change the size.
                    new BFDigitalArchive(CompanyDatabase).UpdateLabelTemplateLogDigitalArchive(LabelTemplate.FileSizeInBytes.GetValueOrDefault() - oldFileSize);
                }

                // The argument is true only for edits.
                Window.RefreshParentListAndCloseCurrentWindow((PageOperation == WebUIBaseDefinitions.ePageOperation.Edit));
            }
            catch (Exception e)
            {
                // Any failure, including the save, is logged as a fatal error and shown as a
                // generic update-error message.
                LogTools.Add(LogTools.eType.FatalError, e.Message, Global.GetFormatedException(e, Request));
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("LabelTemplateUpdateError"), false);
            }
        }

        #endregion
    }
}
