/*
 * Lets a user create, edit or clone a report template record: its name, active state, file name,
 * uploaded report file, the document kinds it can be used on and its print options. On every
 * request OnInit loads the record into the ReportTemplate field: the stored row for Edit and
 * Clone, or a new instance with defaults for Insert. On the first request only, Page_Load builds
 * the tabs, buttons, licence-dependent rows and dropdown, then BindForm copies the record into the
 * controls. Clone also gets a designation and file name that no stored template uses yet. Confirm
 * runs ConfirmForm, which checks the upload and file name, copies the controls back into the
 * record, saves it, updates the digital archive size log when file content changed, and closes the
 * window.
 */
using System;
using System.Linq;
using System.Data.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.WebUserControls;
using DorneTia;
using Web.BusinessFunctions;
using static Web.LogTools;
using static Web.WebUIBaseDefinitions;

namespace Web.MFiles
{
    /// <summary>
    /// Represents objects on WEB, that will be used to edit <see cref="ReportTemplate"/> objects (report templates).
    /// </summary>
    public class ReportTemplateEdit : WebUIBasePage
    {
        /// <summary>
        /// Server controls of the page. The HtmlTableRow fields are rows that Page_Load hides when
        /// the licence lacks an option; hidden rows are not rendered, so their controls keep the
        /// values BindForm gave them and ConfirmForm writes those values back unchanged.
        /// </summary>
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected Label lblIsActive;
        protected CheckBox cbIsActive;
        protected Label lblType;
        protected Label lblTypeInfo;
        protected Label lblDesignation;
        protected TextBox txtDesignation;
        protected RequiredFieldValidator rfvDesignation;
        protected HtmlTableRow TRNewReport;
        protected Label lblNewReport;
        protected FileUpload fuNewReport;
        protected Label lblFilename;
        protected TextBox txtFilename;
        protected RequiredFieldValidator rfvFilename;
        protected UpdatePanel UpdatePanel1;
        protected wucTabView wucTabView1;
        /// <summary>
        /// Tab view content: View1 holds the "usable on" flags and View2 the print options;
        /// wucTabView1 switches between them once Page_Load links it to this MultiView.
        /// </summary>
        protected MultiView MultiView1;
        protected View View1;
        protected Label lblUsableOnCustomerDocuments;
        protected CheckBox cbUsableOnCustomerDocuments;
        protected HtmlTableRow TRUsableOnSupplierDocuments;
        protected Label lblUsableOnSupplierDocuments;
        protected CheckBox cbUsableOnSupplierDocuments;
        protected Label lblUsableOnRetailDocuments;
        protected CheckBox cbUsableOnRetailDocuments;
        protected HtmlTableRow TRUsableOnPOSDocuments;
        protected Label lblUsableOnPOSDocuments;
        protected CheckBox cbUsableOnPOSDocuments;
        protected HtmlTableRow TRUsableOnFabricationDocuments;
        protected Label lblUsableOnFabricationDocuments;
        protected CheckBox cbUsableOnFabricationDocuments;
        protected HtmlTableRow TRUsableOnOrderDocuments;
        protected Label lblUsableOnOrderDocuments;
        protected CheckBox cbUsableOnOrderDocuments;
        protected Label lblUsableOnRetailReceiptDocuments;
        protected CheckBox cbUsableOnRetailReceiptDocuments;
        protected HtmlTableRow TRUsableOnPOSReceiptDocuments;
        protected Label lblUsableOnPOSReceiptDocuments;
        protected CheckBox cbUsableOnPOSReceiptDocuments;
        protected Label lblUsableOnBudgetingDocuments;
        protected CheckBox cbUsableOnBudgetingDocuments;
        protected HtmlTableRow TRUsableOnMWIOriginalDocuments;
        protected Label lblUsableOnMWIOriginalDocuments;
        protected CheckBox cbUsableOnMWIOriginalDocuments;
        protected View View2;
        protected HtmlTableRow TRPrintDocumentDetailBatches;
        protected Label lblPrintDocumentDetailBatches;
        protected CheckBox cbPrintDocumentDetailBatches;
        protected HtmlTableRow TRPrintDocumentDetailSerialNumbers;
        protected Label lblPrintDocumentDetailSerialNumbers;
        protected CheckBox cbPrintDocumentDetailSerialNumbers;
        protected Label lblPrintDocumentDetailRemarks;
        protected CheckBox cbPrintDocumentDetailRemarks;
        protected Label lblPrintBackgroundColor;
        protected CheckBox cbPrintBackgroundColor;
        protected Label lblPrintTransportInformation;
        protected CheckBox cbPrintTransportInformation;
        protected Label lblRelatedDocumentsShowDocumentTypeDesignation;
        protected CheckBox cbRelatedDocumentsShowDocumentTypeDesignation;
        protected HtmlTableRow TRPrintDocumentDetailFamilies;
        protected Label lblPrintDocumentDetailFamilies;
        protected CheckBox cbPrintDocumentDetailFamilies;
        protected HtmlTableRow TRPrintComponents;
        protected Label lblPrintComponents;
        /// <summary>
        /// Holds the byte values 0, 1 and 2 that Page_Load adds as items; ConfirmForm converts the
        /// selected one back to a byte for PrintComponents.
        /// </summary>
        protected DropDownList ddlPrintComponents;
        protected HtmlTableRow TRPrintComponentPrice;
        protected Label lblPrintComponentPrice;
        protected CheckBox cbPrintComponentPrice;
        protected wucButton wucButtonConfirm;
        protected wucButton wucButtonCancel;
        protected wucMessagePanel wucMessagePanel1;

        /// <summary>
        /// Reference to the ReportTemplate being managed by this WEB page.
        /// </summary>
        private ReportTemplate ReportTemplate = new ReportTemplate();

        /// <summary>
        /// See <see cref="WebUIBasePage.PageOptionID"/>.
        /// </summary>
        public override string PageOptionID
        {
            get
            {
                return "fileReportTemplate";
            }
        }

        /// <summary>
        /// See <see cref="WebUIBasePage.OnInit(System.EventArgs)"/>.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // Only Confirm gets a server-side handler; Cancel closes the window through the client
            // script that Page_Load gives it.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            base.OnInit(e);
            //LoadReportTemplate uses CurrentSession, that is dynamically refreshed by base.OnInit.
            LoadReportTemplate();
        }

        /// <summary>
        /// Loads the <see cref="ReportTemplate"/> that will be managed by this WEB page.
        /// </summary>
        private void LoadReportTemplate()
        {
            // Runs on every request, postbacks included, so ConfirmForm always works on a record
            // freshly read from CompanyDatabase rather than one kept between requests.
            System.Linq.IQueryable<ReportTemplate> otmp;
            if ((PageOperation == ePageOperation.Edit) || (PageOperation == ePageOperation.Clone))
            {
                otmp = CompanyDatabase.ReportTemplates.Where(ReportTemplate => ReportTemplate.ID == PageOperationID);
                // When no row has PageOperationID, the field keeps the new instance created by its
                // initializer, so the form shows that instance's values.
                if (otmp.Any())
                    ReportTemplate = otmp.First();
            }
            else
            {
                // Insert defaults: these flags start checked. Budgeting, MWI, related-document,
                // family and component-price options are not set here and keep the new instance's
                // own values.
                ReportTemplate.IsActive = true;
                ReportTemplate.UsableOnCustomerDocuments = true;
                ReportTemplate.UsableOnSupplierDocuments = true;
                ReportTemplate.UsableOnRetailDocuments = true;
                ReportTemplate.UsableOnPOSDocuments = true;
                ReportTemplate.UsableOnFabricationDocuments = true;
                ReportTemplate.UsableOnOrderDocuments = true;
                ReportTemplate.UsableOnRetailReceiptDocuments = true;
                ReportTemplate.UsableOnPOSReceiptDocuments = true;
                ReportTemplate.PrintDocumentDetailBatches = true;
                ReportTemplate.PrintDocumentDetailSerialNumbers = true;
                ReportTemplate.PrintDocumentDetailRemarks = true;
                ReportTemplate.PrintBackgroundColor = true;
                ReportTemplate.PrintTransportInformation = true;
            }
        }

        /// <summary>
        /// Handles the loading of the page.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, outside the IsPostBack check, so the tab view is linked and
            // its tabs are added again on each postback.
            wucTabView1.multiview = MultiView1;
            wucTabView1.AddTabs(new string[] { "|ReportTemplateTabUsableOn", "|ReportTemplateTabContent" });
            // First request only: on postbacks the controls keep what the user entered, which
            // ConfirmForm then reads.
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", string.Empty, wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", string.Empty, wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();
                // Without edit rights the page is read-only: Confirm is hidden, so ConfirmForm
                // can't run, and Cancel is relabelled Exit.
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }
                //Optionals:
                TRUsableOnSupplierDocuments.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesSuppliers);
                TRUsableOnPOSDocuments.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS);
                // The order row needs at least one of the two order options, while the fabrication
                // row below needs both composition and stock control.
                TRUsableOnOrderDocuments.Visible = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(new cApplicationInfo.eLicenseOptionType[] { cApplicationInfo.eLicenseOptionType.TransactionCustomerOrders, cApplicationInfo.eLicenseOptionType.TransactionSupplierOrders });
                TRUsableOnPOSReceiptDocuments.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS);
                TRUsableOnFabricationDocuments.Visible = CurrentSession.ApplicationInfo.Registration.AreLicenseOptionsAvailable(new cApplicationInfo.eLicenseOptionType[] { cApplicationInfo.eLicenseOptionType.ArticlesComposition, cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory });
                TRPrintDocumentDetailSerialNumbers.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches);
                TRPrintDocumentDetailBatches.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches);
                TRPrintComponents.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition);
                TRPrintComponentPrice.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition);
                TRUsableOnMWIOriginalDocuments.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.MWI);
                // The three items must exist before BindForm runs, because BindForm selects the
                // one matching the record's PrintComponents value.
                ddlPrintComponents.Items.Add(new ListItem(Resource.GetString("ReportTemplatePrintComponentsDefinedByArticle"), ((byte)0).ToString()));
                ddlPrintComponents.Items.Add(new ListItem(Resource.GetString("ReportTemplatePrintComponentsAlways"), ((byte)1).ToString()));
                ddlPrintComponents.Items.Add(new ListItem(Resource.GetString("ReportTemplatePrintComponentsNever"), ((byte)2).ToString()));
                BindForm();
            }

            // The tooltip holds a resource key until ResourceTools.UpdateTooltip is called on the
            // label; the key differs between the SaaS model and the others.
            if (Global.ApplicationWorkingModel == eApplicationWorkingModel.SaaS)
            {
                lblType.ToolTip = "ReportTemplateTypeSaaS";
            }
            else
            {
                lblType.ToolTip = "ReportTemplateType";
            }
            ResourceTools.UpdateTooltip(lblType);

            if (PageOperation == ePageOperation.Insert)
            {
                // Key and argument are joined by a "|", here the list of valid report file
                // extensions. When the operation is none of Insert, Edit or Clone, the tooltip
                // keeps its markup value.
                lblNewReport.ToolTip = string.Format("ReportTemplateInsertNewReport|{0}", Global.GetValidExtensionsExtended(eDownloadType.ReportTemplates));
            }
            else if ((PageOperation == ePageOperation.Edit) || (PageOperation == ePageOperation.Clone))
            {
                lblNewReport.ToolTip = string.Format("ReportTemplateEditOrCloneNewReport|{0}", Global.GetValidExtensionsExtended(eDownloadType.ReportTemplates));
            }
            ResourceTools.UpdateTooltip(lblNewReport);

            lblFilename.ToolTip = string.Format("ReportTemplateFilename|{0}", Global.GetValidExtensionsExtended(eDownloadType.ReportTemplates));
            ResourceTools.UpdateTooltip(lblFilename);

            // Pressing Escape runs the same close script as Cancel.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Fills form fields.
        /// </summary>
        private void BindForm()
        {
            txtDesignation.Focus();
            string filename = string.Empty;
            // Only an edited template that is not custom counts as internal: it can't get a new
            // file or a new file name. A clone of an internal template is treated as custom.
            bool isInternal = (PageOperation == ePageOperation.Edit) && !ReportTemplate.IsCustom;
            if (ReportTemplate.Filename.HasContent())
            {
                // Shows only the part after the last backslash, e.g. "0012\invoice.rpt" gives
                // "invoice.rpt". With no backslash LastIndexOf returns -1, so the whole name is
                // kept.
                filename = ReportTemplate.Filename.Substring(ReportTemplate.Filename.LastIndexOf("\\") + 1);
            }
            TRNewReport.Visible = !isInternal;
            lblTypeInfo.Text = Resource.GetString(isInternal ? "ReportTemplateTypeInternal" : "ReportTemplateTypeCustom");
            txtFilename.Text = filename;
            txtFilename.Enabled = !isInternal;
            txtDesignation.Text = ReportTemplate.Designation;
            cbIsActive.Checked = ReportTemplate.IsActive;
            cbUsableOnCustomerDocuments.Checked = ReportTemplate.UsableOnCustomerDocuments;
            cbUsableOnSupplierDocuments.Checked = ReportTemplate.UsableOnSupplierDocuments;
            cbUsableOnRetailDocuments.Checked = ReportTemplate.UsableOnRetailDocuments;
            cbUsableOnPOSDocuments.Checked = ReportTemplate.UsableOnPOSDocuments;
            cbUsableOnFabricationDocuments.Checked = ReportTemplate.UsableOnFabricationDocuments;
            cbUsableOnOrderDocuments.Checked = ReportTemplate.UsableOnOrderDocuments;
            cbUsableOnRetailReceiptDocuments.Checked = ReportTemplate.UsableOnRetailReceiptDocuments;
            cbUsableOnPOSReceiptDocuments.Checked = ReportTemplate.UsableOnPOSReceiptDocuments;
            cbUsableOnBudgetingDocuments.Checked = ReportTemplate.UsableOnBudgetingDocuments;
            cbUsableOnMWIOriginalDocuments.Checked = ReportTemplate.UsableOnMWIOriginalDocuments;
            cbPrintDocumentDetailBatches.Checked = ReportTemplate.PrintDocumentDetailBatches;
            cbPrintDocumentDetailSerialNumbers.Checked = ReportTemplate.PrintDocumentDetailSerialNumbers;
            cbPrintDocumentDetailRemarks.Checked = ReportTemplate.PrintDocumentDetailRemarks;
            cbPrintBackgroundColor.Checked = ReportTemplate.PrintBackgroundColor;
            cbPrintTransportInformation.Checked = ReportTemplate.PrintTransportInformation;
            cbRelatedDocumentsShowDocumentTypeDesignation.Checked = ReportTemplate.RelatedDocumentsShowDocumentTypeDesignation;
            cbPrintDocumentDetailFamilies.Checked = ReportTemplate.GroupedByFamilies;
            Global.SetSafeDropdownValue(ref ddlPrintComponents, ReportTemplate.PrintComponents);
            cbPrintComponentPrice.Checked = ReportTemplate.PrintComponentPrice;

            if (PageOperation == ePageOperation.Clone)
            {
                // Runs after the fields are filled, because it starts from the copied designation
                // and file name in the text boxes.
                SuggestUniqueDesignationAndFilename();
            }

            if (PageOperation == ePageOperation.Insert) //Filename required validator disabled on insert
            {
                // An empty file name is allowed on insert because ConfirmForm takes the uploaded
                // file's name when the box is empty, and Insert refuses to save without an upload.
                rfvFilename.Enabled = false;
            }
        }

        /// <summary>
        /// Suggests a non existing Designation and Filename, for this cloned ReportTemplate.
        /// </summary>
        private void SuggestUniqueDesignationAndFilename()
        {
            // Always adds or increases the number at least once, then repeats until no stored
            // designation matches. "Invoice" becomes "Invoice (1)", or "Invoice (2)" if that
            // exists.
            string newDesignation = txtDesignation.Text;
            do
            {
                newDesignation = SuggestUniqueSimilarContent(newDesignation);
            } while (CompanyDatabase.ReportTemplates.Where(rt => rt.Designation == newDesignation).Any());
            txtDesignation.Text = newDesignation;

            // The check must compare against stored names, which carry the company prefix. Company
            // 12 and "invoice.rpt" give "0012\invoice (1).rpt". The first pass has no prefix to
            // remove, later passes strip the one added before. Only the part after the prefix is
            // shown.
            string newFilename = txtFilename.Text;
            do
            {
                newFilename = String.Format("{0:0000}\\{1}", CurrentSession.Company.Number, SuggestUniqueSimilarContent(newFilename.Substring(newFilename.IndexOf("\\") + 1)));
            } while (CompanyDatabase.ReportTemplates.Where(rt => rt.Filename == newFilename).Any());
            txtFilename.Text = newFilename.Substring(newFilename.IndexOf("\\") + 1);
        }

        /// <summary>
        /// Adds " (n)" before the extension, where n is one more than the number already in the
        /// last parentheses. "Invoice (2).rpt" splits into "Invoice (2)" and ".rpt", parses 2 and
        /// gives "Invoice (3).rpt". Text after the last dot is treated as an extension for
        /// designations too.
        /// </summary>
        private string SuggestUniqueSimilarContent(string content)
        {
            string suggestion = content;
            string extension = string.Empty;
            int extensionPosition = content.LastIndexOf(".");
            if (extensionPosition >= 0)
            {
                suggestion = content.Substring(0, extensionPosition);
                extension = content.Substring(extensionPosition);
            }
            int similarDocumentsCount = 0;
            int similarDocumentsNumbering = suggestion.LastIndexOf("(");
            if (similarDocumentsNumbering >= 0)
            {
                // If the text inside the parentheses is not a number, TryParse leaves the count at
                // 0, so "Sales (EU)" becomes "Sales (1)" and the bracketed text is dropped.
                int.TryParse(suggestion.Substring(similarDocumentsNumbering + 1).Replace(")", "").Trim(), out similarDocumentsCount);
                suggestion = content.Substring(0, similarDocumentsNumbering);
            }
            return string.Format("{0} ({1}){2}", suggestion.Trim(), (++similarDocumentsCount), extension);
        }

        /// <summary>
        /// Triggers when one of the <see cref="wucButton"/> is clicked.
        /// </summary>
        /// <param name="command">Click event argument of the clicked button.</param>
        /// <param name="argument">Command event argument of the clicked button.</param>
        private void wucButton_OnCommand(string command, string argument)
        {
            // Any other command is ignored.
            if (command == "Confirm")
            {
                ConfirmForm();
            }
        }

        /// <summary>
        /// Validates the data that had been entered and some of that data is persisted.
        /// </summary>
        private void ConfirmForm()
        {
            try
            {
                // A new file must have a valid extension. When the file name box is empty it takes
                // the upload's name, so a file name can be left blank on insert.
                if (fuNewReport.HasFile)
                {
                    if (!Global.FileHasValidExtension(eDownloadType.ReportTemplates, fuNewReport.FileName.ToLower()))
                    {
                        wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("ReportTemplateInvalidReportFileExtension", Global.GetValidExtensionsExtended(eDownloadType.ReportTemplates)), false);
                        return;
                    }
                    else if (string.IsNullOrEmpty(txtFilename.Text))
                    {
                        txtFilename.Text = fuNewReport.FileName;
                    }
                }
                else if (PageOperation == ePageOperation.Insert)
                {
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ReportTemplateRequiresUploadReportFile"), false);
                    return;
                }
                // The name checked here may differ from the upload's own name, so both must pass
                // the same extension rule.
                if (!Global.FileHasValidExtension(eDownloadType.ReportTemplates, txtFilename.Text.ToLower()))
                {
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("ReportTemplateInvalidReportFileNameExtension", Global.GetValidExtensionsExtended(eDownloadType.ReportTemplates)), false);
                    // Marks the file name validator as failed so the field is flagged next to the
                    // message.
                    rfvFilename.IsValid = false;
                    return;
                }
                txtFilename.Text = Global.GetSafeFilename(txtFilename.Text);

                // Decides whether the saved name gets the company folder prefix. Stored names with
                // a backslash, and every Insert or Clone, become "{company:0000}\name", e.g.
                // company 5 and "receipt.rpt" give "0005\receipt.rpt". An edited name without a
                // backslash stays without one.
                string oldFilename = ReportTemplate.Filename;
                if (string.IsNullOrEmpty(oldFilename))
                {
                    oldFilename = txtFilename.Text;
                }
                bool hasDirectoriesInOldFilename = oldFilename.IndexOf("\\") >= 0;
                if (hasDirectoriesInOldFilename)
                {
                    oldFilename = oldFilename.Substring(oldFilename.IndexOf("\\") + 1);
                }
                string newFilename = string.Empty;
                if (hasDirectoriesInOldFilename || (PageOperation != ePageOperation.Edit))
                {
                    newFilename = string.Format("{0:0000}\\{1}", CurrentSession.Company.Number, txtFilename.Text);
                }
                else
                {
                    newFilename = txtFilename.Text;
                }

                if (PageOperation == ePageOperation.Clone)
                {
                    // A clone saves as a new record, so the loaded source row stays unchanged and
                    // the ID check below inserts this one.
                    ReportTemplate = new ReportTemplate();
                }

                ReportTemplate.Designation = txtDesignation.Text;
                ReportTemplate.IsActive = cbIsActive.Checked;
                ReportTemplate.Filename = newFilename;
                ReportTemplate.UsableOnCustomerDocuments = cbUsableOnCustomerDocuments.Checked;
                ReportTemplate.UsableOnSupplierDocuments = cbUsableOnSupplierDocuments.Checked;
                ReportTemplate.UsableOnRetailDocuments = cbUsableOnRetailDocuments.Checked;
                ReportTemplate.UsableOnPOSDocuments = cbUsableOnPOSDocuments.Checked;
                ReportTemplate.UsableOnFabricationDocuments = cbUsableOnFabricationDocuments.Checked;
                ReportTemplate.UsableOnOrderDocuments = cbUsableOnOrderDocuments.Checked;
                ReportTemplate.UsableOnRetailReceiptDocuments = cbUsableOnRetailReceiptDocuments.Checked;
                ReportTemplate.UsableOnPOSReceiptDocuments = cbUsableOnPOSReceiptDocuments.Checked;
                ReportTemplate.UsableOnBudgetingDocuments = cbUsableOnBudgetingDocuments.Checked;
                ReportTemplate.UsableOnMWIOriginalDocuments = cbUsableOnMWIOriginalDocuments.Checked;
                ReportTemplate.PrintDocumentDetailBatches = cbPrintDocumentDetailBatches.Checked;
                ReportTemplate.PrintDocumentDetailSerialNumbers = cbPrintDocumentDetailSerialNumbers.Checked;
                ReportTemplate.PrintDocumentDetailRemarks = cbPrintDocumentDetailRemarks.Checked;
                ReportTemplate.PrintBackgroundColor = cbPrintBackgroundColor.Checked;
                ReportTemplate.PrintTransportInformation = cbPrintTransportInformation.Checked;
                ReportTemplate.RelatedDocumentsShowDocumentTypeDesignation = cbRelatedDocumentsShowDocumentTypeDesignation.Checked;
                ReportTemplate.GroupedByFamilies = cbPrintDocumentDetailFamilies.Checked;
                ReportTemplate.PrintComponents = Convert.ToByte(ddlPrintComponents.SelectedValue);
                ReportTemplate.PrintComponentPrice = cbPrintComponentPrice.Checked;
                // Read before the file size changes below, so the archive log gets only the
                // difference. A new clone has no size yet, which counts as 0, so its whole size is
                // added.
                var oldFileSizeInBytes = ReportTemplate.FileSizeInBytes ?? 0;

                if (fuNewReport.HasFile)
                {
                    // A new file replaces the content and size, and makes the template custom.
                    ReportTemplate.FileSizeInBytes = fuNewReport.PostedFile.ContentLength;
                    ReportTemplate.Content = fuNewReport.FileBytes;
                    ReportTemplate.LastChangeDate = DateTime.Now;
                    ReportTemplate.IsCustom = true;
                }
                else if (PageOperation == ePageOperation.Clone)
                {
                    // A clone without an upload copies the source's content, read again by
                    // PageOperationID because the field now holds the new instance. Single throws
                    // if that row is gone, which the catch below turns into the error message.
                    var source = CompanyDatabase.ReportTemplates.Single(rt => rt.ID == PageOperationID);
                    ReportTemplate.FileSizeInBytes = source.FileSizeInBytes;
                    ReportTemplate.Content = source.Content;
                    ReportTemplate.LastChangeDate = DateTime.Now;
                    ReportTemplate.IsCustom = true;

                }
                // Records read from the database are only changed; new ones are queued for insert.
                // One SubmitChanges then writes either case.
                if (ReportTemplate.ID <= 0)
                {
                    CompanyDatabase.ReportTemplates.InsertOnSubmit(ReportTemplate);
                }
                CompanyDatabase.SubmitChanges();

                //Aproveita para actualizar os logs da arquivo digital
                if (fuNewReport.HasFile || (PageOperation == ePageOperation.Clone))
                {
                    // Passes the size change, e.g. old 20000 bytes and new 25000 bytes give +5000.
                    // Only an upload or a clone changes the content, so only those update the log.
                    new BFDigitalArchive(CompanyDatabase).UpdateReportTemplateLogDigitalArchive((ReportTemplate.FileSizeInBytes ?? 0) - oldFileSizeInBytes);
                }

                //On success, refresh the parent window and close this one.
                Window.RefreshParentListAndCloseCurrentWindow(PageOperation == ePageOperation.Edit);
            }
            catch (Exception ex)
            {
                // Any failure, including in SubmitChanges, is logged as a fatal error and shown as
                // a message; the window stays open with the values entered.
                LogTools.Add(eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ReportTemplateUpdateError"), false);
            }
        }
    }
}
