/*
 * Edits, inserts or clones a request template record and its uploaded document. On every request
 * OnInit puts into the RequestTemplate field either the record chosen by PageOperation and
 * PageOperationID or a new one with the usage flags set. Page_Load then fills the form once
 * through BindForm and sets the tooltips each time. For clones, BindForm proposes a designation
 * and file name with a numbered suffix that no stored template uses yet. Confirm runs ConfirmForm,
 * which validates the input, saves the entity, logs the change in file size to the digital archive
 * and closes the window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Linq;
using DorneTia;
using Web.BusinessFunctions;
using Web.WebUserControls;

namespace Web.MFiles
{
    public partial class RequestTemplateEdit: WebUIBasePage
    {
        #region Fields

        /// <summary>
        /// Holds the template being worked on; it is reloaded on each request, so ConfirmForm works
        /// on the record read again from the database rather than on state kept from the first
        /// load.
        /// </summary>
        private RequestTemplate RequestTemplate = new RequestTemplate();

        #endregion Fields

        #region Properties

        public override string PageOptionID
        {
            get
            {
                return "fileRequestTemplate";
            }
        }

        #endregion Properties

        #region Methods

        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(this.wucButton_OnCommand);

            base.OnInit(e);

            // Loading runs after the base initialization and before Page_Load, so BindForm and
            // ConfirmForm both see the loaded record.
            LoadRequestTemplate();
        }

        private void LoadRequestTemplate()
        {
            IQueryable<RequestTemplate> qrequestTemplate;

            // Edit and Clone read the stored row by PageOperationID; if no row matches, the field
            // stays an empty new template. Any other operation gets a new template that is active
            // and usable on requests, cancelations and transfers.
            if (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit || PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
            {
                qrequestTemplate = from RequestTemplate in CompanyDatabase.RequestTemplates
                                   where RequestTemplate.ID == PageOperationID
                                   select RequestTemplate;

                if (qrequestTemplate.Any())
                {
                    RequestTemplate = qrequestTemplate.First();
                }
            }
            else
            {
                RequestTemplate.IsActive = true;
                RequestTemplate.UsableOnRequests = true;
                RequestTemplate.UsableOnCancelations = true;
                RequestTemplate.UsableOnTransfers = true;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.wucTabView1.multiview = MultiView1;
            this.wucTabView1.AddTabs(new String[] { "|RequestTemplateTabUsableOn" });

            // Buttons and form values are set only on the first load so that a postback keeps what
            // the user typed. Without edit rights the Confirm button is hidden and Cancel is
            // relabelled Exit.
            if (!IsPostBack)
            {
                this.wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = Window.GetCloseScript();

                if (!PageOptionAccess.CanEdit)
                {
                    this.wucButtonConfirm.Visible = false;
                    this.wucButtonCancel.Text = Resource.GetString("Exit");
                }

                this.BindForm();
            }

            // Tooltips are resource keys, with the valid request template extensions appended
            // after a pipe where the text needs them, and each one is passed to
            // ResourceTools.UpdateTooltip after it is assigned.
            if (Global.ApplicationWorkingModel == eApplicationWorkingModel.SaaS)
            {
                this.lblType.ToolTip = "RequestTemplateTypeSaaS";                
            }
            else
            {
                this.lblType.ToolTip = "RequestTemplateType";
            }
            ResourceTools.UpdateTooltip(this.lblType);

            if (PageOperation == WebUIBaseDefinitions.ePageOperation.Insert)
            {
                this.lblNewReport.ToolTip = String.Format("RequestTemplateInsertNewReport|{0}", Global.GetValidExtensionsExtended(eDownloadType.RequestTemplates));
            } 
            else if (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit || PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
            {
                this.lblNewReport.ToolTip = String.Format("RequestTemplateEditOrCloneNewReport|{0}",Global.GetValidExtensionsExtended(eDownloadType.RequestTemplates));
            }
            ResourceTools.UpdateTooltip(this.lblNewReport);

            lblFilename.ToolTip = String.Format("RequestTemplateFilename|{0}", Global.GetValidExtensionsExtended(eDownloadType.RequestTemplates));
            ResourceTools.UpdateTooltip(this.lblFilename);

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void BindForm()
        {
            String strFilename;
            bool bIsCustom;

            strFilename = "";
            bIsCustom = false; 

            this.txtDesignation.Focus();

            // Only the part after the last backslash is shown, so "0012\Report.docx" appears as
            // "Report.docx"; with no backslash LastIndexOf gives -1 and the whole name is kept.
            if (RequestTemplate.Filename.HasContent()) 
            {
                strFilename = RequestTemplate.Filename.Substring(RequestTemplate.Filename.LastIndexOf("\\") + 1);
            }

            //Preenche informações gerais
            this.TRNewReport.Visible = !bIsCustom;
            // bIsCustom starts false and is not changed here, so the upload row is shown, the file
            // name box is editable and the custom-type label text is used.
            this.lblTypeInfo.Text = Resource.GetString(bIsCustom ? "RequestTemplateTypeInternal" : "RequestTemplateTypeCustom");
            this.txtFilename.Text = strFilename;
            this.txtFilename.Enabled = !bIsCustom;
            this.txtDesignation.Text = RequestTemplate.Designation;
            this.cbIsActive.Checked = RequestTemplate.IsActive;
            this.cbUsableOnRequests.Checked = RequestTemplate.UsableOnRequests;
            this.cbUsableOnCancelations.Checked = RequestTemplate.UsableOnCancelations;
            this.cbUsableOnTransfers.Checked = RequestTemplate.UsableOnTransfers;

            // A clone gets a numbered suffix on both designation and file name before the user
            // sees them, so it does not reuse the source's values.
            if (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
            {
                SuggestUniqueDesignationAndFilename();
            }
            
            // On insert the file name may be left empty because ConfirmForm takes it from the
            // uploaded file, so its required validator is turned off.
            if (PageOperation == WebUIBaseDefinitions.ePageOperation.Insert)
            {
                this.rfvFilename.Enabled = false;
            }
        }

        /// <summary>
        /// Each loop raises the suffix and queries the database until no template has the
        /// candidate. File names are compared with the company folder prefix, which is the company
        /// number in four digits and a backslash. For example, company 7 and "Report.docx" give
        /// "0007\Report (1).docx". The prefix is stripped before the next suffix is computed and
        /// again for display.
        /// </summary>
        private void SuggestUniqueDesignationAndFilename()
        {
            String newFilename;
            String newDesignation;

            newDesignation = txtDesignation.Text;
            do
            {
                newDesignation = SuggestUniqueSimilarContent(newDesignation);
            }
            while ((from rt in CompanyDatabase.RequestTemplates
                    where rt.Designation == newDesignation
                    select rt).Any());
            txtDesignation.Text = newDesignation;

            newFilename = txtFilename.Text;
            do
            {
                newFilename = String.Format("{0:0000}\\{1}", CurrentSession.Company.Number, SuggestUniqueSimilarContent(newFilename.Substring(newFilename.IndexOf("\\") + 1)));
            }
            while ((from rt in CompanyDatabase.RequestTemplates
                    where rt.Filename == newFilename
                    select rt).Any());
            txtFilename.Text = newFilename.Substring(newFilename.IndexOf("\\") + 1);
        }

        /// <summary>
        /// Splits off the extension at the last dot and any trailing "(n)" counter, then returns
        /// the base with the counter plus one. Example: "Report (2).docx" gives base "Report ",
        /// counter 2 and the result "Report (3).docx", while "Report.docx" gives "Report (1).docx".
        /// If the text after the last "(" is not a number, that part is still dropped and TryParse
        /// leaves 0, so the suffix becomes (1).
        /// </summary>
        private String SuggestUniqueSimilarContent(String content)
        {
            String cleanContent;
            String contentExtension;
            int contentVariation, contentVariationStart;

            cleanContent = content;
            contentExtension = "";
            int indexOfFirstDot = content.LastIndexOf(".");

            if (indexOfFirstDot >= 0)
            {
                cleanContent = content.Substring(0, indexOfFirstDot);
                contentExtension = content.Substring(indexOfFirstDot);
            }

            contentVariation = 0;
            contentVariationStart = cleanContent.LastIndexOf("(");
            if (contentVariationStart >= 0)
            {
                int.TryParse(cleanContent.Substring(contentVariationStart + 1).Replace(")", "").Trim(), out contentVariation);
                cleanContent = content.Substring(0, contentVariationStart);
            }
            contentVariation = contentVariation + 1;

            return String.Format("{0} ({1}){2}", cleanContent.Trim(), contentVariation, contentExtension);
        }

        /// <summary>
        /// Only the Confirm command is handled; any other command is ignored.
        /// </summary>
        private void wucButton_OnCommand(String command, String argument)
        {
            if (command == "Confirm")
            {
                this.ConfirmForm();
            }
        }

        private void ConfirmForm()
        {
            String strNewFilename, strExistingFilename;
            System.Int64 iOldSize;

            // An exception during validation, saving or archive logging is logged as a fatal error
            // and shown as a generic update error, and the window stays open.
            try
            {
                // An uploaded file must have a valid request template extension, and an empty file
                // name box takes the uploaded file's name. Without an upload only Insert is
                // rejected, because edits and clones keep the stored content.
                if (fuNewReport.HasFile) 
                {
                    if (!Global.FileHasValidExtension(eDownloadType.RequestTemplates, fuNewReport.FileName.ToLower()))
                    {
                        this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("RequestTemplateInvalidFileExtension", Global.GetValidExtensionsExtended(eDownloadType.RequestTemplates)), false);
                        return;
                    }

                    if (string.IsNullOrEmpty(txtFilename.Text))
                    {
                        this.txtFilename.Text = fuNewReport.FileName;
                    }
                }
                else
                {
                    if (PageOperation == WebUIBaseDefinitions.ePageOperation.Insert)
                    {
                        this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("RequestTemplateRequiresUploadFile"), false);
                        return;
                    }
                }

                // The typed name is checked on its own because it can differ from the uploaded
                // file's name, and it is then rewritten by GetSafeFilename before use.
                if (!Global.FileHasValidExtension(eDownloadType.RequestTemplates, txtFilename.Text.ToLower()))
                {
                    this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("RequestTemplateInvalidFileNameExtension", Global.GetValidExtensionsExtended(eDownloadType.RequestTemplates)), false);
                    this.rfvFilename.IsValid = false;
                    return;
                }

                this.txtFilename.Text = Global.GetSafeFilename(this.txtFilename.Text);

                // The stored name, or the typed one for a new record, decides the folder rule. If
                // it contains a backslash, or the operation is not Edit, the new name gets the
                // company prefix. Example: inserting "Report.docx" for company 12 stores
                // "0012\Report.docx", while editing a record stored as "Report.docx" keeps it
                // without a prefix.
                strExistingFilename = this.RequestTemplate.Filename;

                if (String.IsNullOrEmpty(strExistingFilename))
                {
                    strExistingFilename = this.txtFilename.Text;
                }
                
                bool isExistingFileInSubfolder = strExistingFilename.IndexOf("\\") >= 0;
                if (isExistingFileInSubfolder)
                {
                    strExistingFilename = strExistingFilename.Substring(strExistingFilename.IndexOf("\\") + 1);
                }

                if (isExistingFileInSubfolder || PageOperation != WebUIBaseDefinitions.ePageOperation.Edit)
                {
                    strNewFilename = String.Format("{0:0000}\\{1}", CurrentSession.Company.Number, this.txtFilename.Text);
                }
                else
                {
                    strNewFilename = this.txtFilename.Text;
                }

                // A clone writes to a new entity so the source row stays unchanged; its ID is not
                // positive, so it is inserted below.
                if (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                {
                    RequestTemplate = new RequestTemplate();
                }
                RequestTemplate.Designation = this.txtDesignation.Text;
                RequestTemplate.IsActive = this.cbIsActive.Checked;
                RequestTemplate.Filename = strNewFilename;
                RequestTemplate.UsableOnRequests = this.cbUsableOnRequests.Checked;
                RequestTemplate.UsableOnCancelations = this.cbUsableOnCancelations.Checked;
                RequestTemplate.UsableOnTransfers = this.cbUsableOnTransfers.Checked;

                // The size before any change is kept so the archive log receives only the
                // difference. A cloned entity starts with no size, so its whole size counts.
                // Example: 1000 bytes replaced by 1500 logs +500.
                iOldSize = RequestTemplate.FileSizeInBytes.GetValueOrDefault();
                if (fuNewReport.HasFile)
                {
                    RequestTemplate.FileSizeInBytes = fuNewReport.PostedFile.ContentLength;
                    RequestTemplate.Content = (Binary)fuNewReport.FileBytes;
                    RequestTemplate.LastChangeDate = DateTime.Now;
                    RequestTemplate.IsCustom = true;
                }
                else if (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                {
                    // A clone without an upload copies size and content from the source row;
                    // Single throws if that row is gone, which ends in the catch block.
                    RequestTemplate requestTemplateClone;
                    requestTemplateClone = CompanyDatabase.RequestTemplates.Single(rt => rt.ID == PageOperationID);
                    RequestTemplate.FileSizeInBytes = requestTemplateClone.FileSizeInBytes;
                    RequestTemplate.Content = requestTemplateClone.Content;
                    RequestTemplate.LastChangeDate = DateTime.Now;
                    RequestTemplate.IsCustom = true;
                }

                // Only records without a positive ID are queued for insertion; loaded records are
                // already tracked, so SubmitChanges saves their edits.
                if (RequestTemplate.ID <= 0)
                {
                    CompanyDatabase.RequestTemplates.InsertOnSubmit(RequestTemplate);
                }
                CompanyDatabase.SubmitChanges();

                // The archive log changes only when content may have changed, that is with an
                // upload or on a clone.
                if (fuNewReport.HasFile || PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                {
                    var bfDigitalArchive = new BFDigitalArchive(CompanyDatabase);
                    bfDigitalArchive.UpdateRequestTemplateLogDigitalArchive(RequestTemplate.FileSizeInBytes.GetValueOrDefault() - iOldSize);
                }

                // The flag passed when refreshing the parent list is true only for Edit.
                Window.RefreshParentListAndCloseCurrentWindow(PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
            }
            catch (Exception ex)
            {
                this.LogTools.Add(Web.LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("RequestTemplateUpdateError"), false);
            }            
        }
        #endregion Methods
    }
}
