/*
 * Copies accounting account entries from a source document type, and optionally from one of its
 * family groups, into the target document type and family group named in the query string. All of
 * this data lives in collections held in session. OnInit reads the import type, the target IDs and
 * those collections on every request. Page_Load closes the window when the document types are
 * missing, and on first load it fills the source drop-downs. Confirm checks that source and target
 * differ and shows a Yes/No message box whose Yes action is lbConfirmImport.
 * lbConfirmImport_Command then optionally clears the target, adds only the accounts the target
 * lacks, and refreshes the parent window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.WebUserControls;
using DorneTia;

namespace Web.MFiles
{
    public partial class AccountingInterfaceImport : WebUIBasePage
    {
        private AccountingInterfaceExport.cDocumentTypes DocumentTypes;
        private AccountingInterfaceExport.cFamilyGroups FamilyGroups;
        /// <summary>
        /// Import mode taken from the "type" query value. It decides whether family groups take
        /// part in both checking and copying.
        /// </summary>
        private AccountingInterfaceExport.eImportType ImportType = 0;
        private int currentDocumentTypeID = 0;
        /// <summary>
        /// Target family group ID. It stays 0 unless the mode is DocumentTypeFamilyGroup, and
        /// lbConfirmImport_Command uses 0 to skip the target pair lookup.
        /// </summary>
        private int currentFamilyGroupID = 0;
        /// <summary>
        /// Drop-down value meaning every family group of the source document type. It is safe to
        /// use because it is compared as text, never looked up as an ID.
        /// </summary>
        private const string ImportAll = "0";

        #region Properties

        public override string PageOptionID
        {
            get { return "fileAccountingInterfaceExport"; }
        }

        #endregion

        /// <summary>
        /// Inicializar os campos da página antes de preenche-los
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;

            base.OnInit(e);

            LoadInformation();
        }

        private void LoadInformation()
        {
            // Convert turns a missing (null) query value into 0, so an absent "type" or
            // "documentTypeID" gives 0 rather than an exception.
            ImportType = (AccountingInterfaceExport.eImportType)Convert.ToByte(Request.QueryString["type"]);
            currentDocumentTypeID = Convert.ToInt32(Request.QueryString["documentTypeID"]);

            if (ImportType == AccountingInterfaceExport.eImportType.DocumentTypeFamilyGroup)
            {
                currentFamilyGroupID = Convert.ToInt32(Request.QueryString["familyGroupID"]);
            }

            if (Session["AccountingInterfaceExportDocumentTypes"] != null)
            {
                DocumentTypes = (AccountingInterfaceExport.cDocumentTypes)Session["AccountingInterfaceExportDocumentTypes"];
            }

            // FamilyGroups is loaded only in family-group mode, so its being non-null later also
            // tells Page_Load and Confirm which mode is active.
            if (ImportType == AccountingInterfaceExport.eImportType.DocumentTypeFamilyGroup)
            {
                if (Session["AccountingInterfaceExportFamilyGroup"] != null)
                {
                    FamilyGroups = (AccountingInterfaceExport.cFamilyGroups)Session["AccountingInterfaceExportFamilyGroup"];
                }
            }
        }

        /// <summary>
        /// Page Load.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            if (DocumentTypes == null)
            {
                Window.Close();
                return;
            }

            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                foreach (var documentType in DocumentTypes.List)
                {
                    ddlDocumentType.Items.Add(new ListItem(string.Format("{0} - {1}", documentType.Code, documentType.Designation), documentType.ID.ToString()));
                }

                // The "all" entry is added first so it is the default choice in the family group
                // list.
                if(FamilyGroups != null)
                {
                    ddlDocumentTypeFamilyGroup.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceImportFamilyGroupAll"), ImportAll));

                    foreach (var familyGroup in FamilyGroups.GetAvailable())
                    {
                        ddlDocumentTypeFamilyGroup.Items.Add(new ListItem(familyGroup.Designation, familyGroup.ID.ToString()));
                    }
                }

                // Family groups are loaded only in family-group mode, so the row showing them
                // appears only in that mode.
                TRFamilyGroup.Visible = FamilyGroups != null;

                BindForm();
            }

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Atualiza o conteúdo da página de acordo com os dados da base de dados.
        /// </summary>
        private void BindForm()
        {
            ddlDocumentType.Focus();
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                // Single requires the target ID to appear exactly once in the session document
                // types.
                AccountingInterfaceExport.cDocumentType currentDocumentType = DocumentTypes.List.Where(dt => dt.ID == currentDocumentTypeID).Single();

                string message = "";
                string clearCurrentContent = "";

                // The same source and target document type is rejected unless a specific,
                // different family group is chosen. For example, target document 5 with group 3
                // accepts source 5 with group 4, but source 5 with group 3, or source 5 with
                // "all", shows the warning.
                if (currentDocumentType.ID == Convert.ToInt32(ddlDocumentType.SelectedValue))
                {
                    bool invalid = false;

                    if (ImportType == AccountingInterfaceExport.eImportType.DocumentTypeFamilyGroup)
                    {
                        if(ddlDocumentTypeFamilyGroup.SelectedValue != ImportAll && currentFamilyGroupID != Convert.ToInt32(ddlDocumentTypeFamilyGroup.SelectedValue))
                        {
                            invalid = true;
                        }
                    }

                    if (!invalid)
                    {
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("AccountingInterfaceImportSourceAndTargetMustBeDifferent"), false);
                        return;
                    }
                }

                if (cbClearCurrentContent.Checked)
                {
                    clearCurrentContent = Resource.GetString("AccountingInterfaceImportClearCurrentContentConfirmation");
                }

                // The family-group wording is used only when a specific group is chosen. Choosing
                // "all" or working in document-type mode uses the document-type message, which
                // receives the clear-content warning text or an empty string.
                if(FamilyGroups == null)
                {
                    message = Resource.GetFormatedString("AccountingInterfaceImportDocumentTypeConfirmation", ddlDocumentType.SelectedItem.Text, string.Format("{0} - {1}", currentDocumentType.Code, currentDocumentType.Designation), clearCurrentContent);
                }
                else
                {
                    // Single requires the target family group to be among the available groups.
                    AccountingInterfaceExport.cFamilyGroup currentFamilyGroup = FamilyGroups.GetAvailable().Where(fg => fg.ID == currentFamilyGroupID).Single();

                    if (ddlDocumentTypeFamilyGroup.SelectedValue != ImportAll)
                    {
                        message = Resource.GetFormatedString("AccountingInterfaceImportDocumentTypeFamilyGroupConfirmation", ddlDocumentType.SelectedItem.Text, ddlDocumentTypeFamilyGroup.SelectedItem.Text, string.Format("{0} - {1}", currentDocumentType.Code, currentDocumentType.Designation), currentFamilyGroup.Designation, clearCurrentContent);
                    }
                    else
                    {
                        message = Resource.GetFormatedString("AccountingInterfaceImportDocumentTypeConfirmation", ddlDocumentType.SelectedItem.Text, string.Format("{0} - {1}", currentDocumentType.Code, currentDocumentType.Designation), clearCurrentContent);
                    }
                }

                List<MessageBox.cResponseAction> actions = new List<MessageBox.cResponseAction>();
                // Ties the message box's Yes button to lbConfirmImport. Nothing is copied here, so
                // the import waits for that confirmation postback handled by
                // lbConfirmImport_Command.
                actions.Add(new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbConfirmImport));

                MessageBox.Show(this, "AccountingInterfaceImportConfirmation", "", message, "", MessageBox.eButtons.YesNo, cbClearCurrentContent.Checked ? MessageBox.eIcon.Warning : MessageBox.eIcon.Information, false, actions);
            }
        }

        protected void lbConfirmImport_Command(object sender, CommandEventArgs e)
        {
            // Re-read from session on this postback. The local names hide the fields, and the
            // document type and family group pairs come from their own session key.
            AccountingInterfaceExport.cDocumentTypes DocumentTypes = (AccountingInterfaceExport.cDocumentTypes)Session["AccountingInterfaceExportDocumentTypes"];
            AccountingInterfaceExport.cDocumentTypeFamilyGroups DocumentTypeFamilyGroups = (AccountingInterfaceExport.cDocumentTypeFamilyGroups)Session["AccountingInterfaceExportDocumentTypesFamilyGroup"];

            // The target IDs and ImportType were reloaded from the query string by OnInit on this
            // request.
            AccountingInterfaceExport.cDocumentType destinationDocumentType = DocumentTypes.List.Where(dt => dt.ID == currentDocumentTypeID).First();

            AccountingInterfaceExport.cDocumentTypeFamilyGroup destinationDocumentTypeFamilyGroup = null;
            // A target pair is looked up only when a target group ID was given. First requires
            // that the target document type already has an entry for that group.
            if (currentFamilyGroupID != 0)
            {
                destinationDocumentTypeFamilyGroup = DocumentTypeFamilyGroups.List.Where(dtfg => dtfg.DocumentTypeID == currentDocumentTypeID && dtfg.FamilyGroupID == currentFamilyGroupID).First();
            }

            AccountingInterfaceExport.cDocumentType sourceDocumentType = DocumentTypes.List.Where(dt => dt.ID == Convert.ToInt32(ddlDocumentType.SelectedValue)).First();

            AccountingInterfaceExport.cDocumentTypeFamilyGroup sourceDocumentTypeFamilyGroup = null;
            // The source pair is looked up only for a specific group. FirstOrDefault gives null
            // when the source document type has no entry for that group, and then the copy step
            // below adds nothing.
            if (ImportType == AccountingInterfaceExport.eImportType.DocumentTypeFamilyGroup && ddlDocumentTypeFamilyGroup.SelectedValue != ImportAll)
            {
                sourceDocumentTypeFamilyGroup = DocumentTypeFamilyGroups.List.Where(dtfg => dtfg.DocumentTypeID == sourceDocumentType.ID && dtfg.FamilyGroupID == Convert.ToInt32(ddlDocumentTypeFamilyGroup.SelectedValue)).FirstOrDefault();
            }

            // Clear current content
            if (cbClearCurrentContent.Checked)
            {
                // Clearing runs before copying and does not depend on it. Document-type mode
                // empties the whole target document type, "all" empties every family group pair of
                // the target document type, and a specific group empties only the target pair.
                if (ImportType == AccountingInterfaceExport.eImportType.DocumentType)
                {
                    destinationDocumentType.DeleteAll();
                }
                else if (ImportType == AccountingInterfaceExport.eImportType.DocumentTypeFamilyGroup)
                {
                    if (ddlDocumentTypeFamilyGroup.SelectedValue == ImportAll)
                    {
                        foreach (var dtfg in DocumentTypeFamilyGroups.List.Where(dtfg => dtfg.DocumentTypeID == currentDocumentTypeID))
                        {
                            dtfg.DeleteAll();
                        }
                    }
                    else
                    {
                        destinationDocumentTypeFamilyGroup.DeleteAll();
                    }
                }
            }

            if (ImportType == AccountingInterfaceExport.eImportType.DocumentType)
            {
                // Only accounts the target lacks are added, so an account present in both stays
                // once. For example, importing {A, B} into {B, C} gives {B, C, A}.
                foreach (var at in sourceDocumentType.GetVisible())
                {
                    if (!destinationDocumentType.ExistsAccount(at))
                    {
                        destinationDocumentType.AddAccount(at);
                    }
                }
            }
            else if (ImportType == AccountingInterfaceExport.eImportType.DocumentTypeFamilyGroup)
            {
                if (ddlDocumentTypeFamilyGroup.SelectedValue == ImportAll)
                {
                    // ToList takes a snapshot of the source pairs first, because the loop below
                    // adds new pairs to this same List.
                    foreach (var sourceFamilyGroup in DocumentTypeFamilyGroups.List.Where(dtfg => dtfg.DocumentTypeID == sourceDocumentType.ID).ToList())
                    {
                        // The target pair for the same family group is reused when present and
                        // otherwise created with the group's type, ID and designation and appended
                        // to the shared session list.
                        var cacheDestination = DocumentTypeFamilyGroups.List.Where(dtfg => dtfg.DocumentTypeID == destinationDocumentType.ID && dtfg.FamilyGroupID == sourceFamilyGroup.FamilyGroupID).SingleOrDefault();

                        if (cacheDestination == null)
                        {
                            cacheDestination = new AccountingInterfaceExport.cDocumentTypeFamilyGroup(sourceFamilyGroup.FamilyGroupType)
                            {
                                DocumentTypeID = destinationDocumentType.ID,
                                DocumentTypeCode = destinationDocumentType.Code,
                                DocumentTypeDesignation = destinationDocumentType.Designation,
                                FamilyGroupID = sourceFamilyGroup.FamilyGroupID,
                                FamilyGroupDesignation = sourceFamilyGroup.FamilyGroupDesignation,
                            };

                            DocumentTypeFamilyGroups.List.Add(cacheDestination);
                        }

                        // Like the other branches, this branch copies only GetVisible().
                        foreach (var at in sourceFamilyGroup.GetVisible())
                        {
                            if (!cacheDestination.ExistsAccount(at))
                            {
                                cacheDestination.AddAccount(at);
                            }
                        }
                    }
                }
                else if (sourceDocumentTypeFamilyGroup != null)
                {
                    foreach (var at in sourceDocumentTypeFamilyGroup.GetVisible())
                    {
                        if (!destinationDocumentTypeFamilyGroup.ExistsAccount(at))
                        {
                            destinationDocumentTypeFamilyGroup.AddAccount(at);
                        }
                    }
                }
            }

            // Calls the parent window's Refresh() script so it shows the changed session data.
            Window.ExecuteJavascript(Window.ParentID, "Refresh();", Window.ID);
        }
    }
}
