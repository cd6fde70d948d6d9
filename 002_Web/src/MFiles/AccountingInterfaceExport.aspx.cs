/*
 * Edits the accounting interface export settings of a company in a popup window: the general
 * options, the account lines of each document type, the family groups and the account lines of
 * each document type and family group. On the first request LoadSessionCopies reads everything
 * into three session objects, and every later postback works on those objects through the fields
 * set in OnInit. Grid row commands and buttons mark lines as Changed or Deleted, or open child
 * windows that edit the same session objects and then post back through Refresh(). Nothing reaches
 * the database until ConfirmForm, which writes the changed rows in two SubmitChanges calls and
 * then drops the session copies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using DorneTia;
using Web.WebUserControls;

namespace Web.MFiles
{
    /// <summary>
    /// Accounting interface export page. The accounts of the document types, the family groups
    /// and the accounts of each document type and family group are edited in session copies
    /// ("AccountingInterfaceExportDocumentTypes", "AccountingInterfaceExportFamilyGroup" and
    /// "AccountingInterfaceExportDocumentTypesFamilyGroup"), shared with the account, family group
    /// and import windows; each window calls this page's Refresh() when it changed them. The
    /// general settings (the accounting interface row) and the copies are saved on confirm.
    /// </summary>
    public partial class AccountingInterfaceExport : WebUIBasePage
    {
        /// <summary>
        /// Session keys of the three copies; OnInit reads all three on every request, and
        /// ConfirmForm removes all three after a successful save.
        /// </summary>
        private const string SESSION_NAME_DOCUMENT_TYPES = "AccountingInterfaceExportDocumentTypes";
        private const string SESSION_NAME_FAMILY_GROUPS = "AccountingInterfaceExportFamilyGroup";
        private const string SESSION_NAME_DOCUMENT_TYPES_FAMILY_GROUP = "AccountingInterfaceExportDocumentTypesFamilyGroup";

        /// <summary>
        /// The family group list's value for the handling and shipping group, which has no stored
        /// family group.
        /// </summary>
        private const int HandlingShippingFamilyGroupID = 0;

        /// <summary>
        /// Tab identifiers handed to wucTabView1 as the int value of each tab.
        /// </summary>
        private enum eTab { General, DocumentTypes, FamilyGroups, DocumentTypeFamilyGroups }

        /// <summary>
        /// Set from the session in OnInit on every request; every edit on this page changes these
        /// objects, and none of them is ever assigned back to Session.
        /// </summary>
        private cDocumentTypes DocumentTypes;
        private cFamilyGroups FamilyGroups;
        private cDocumentTypeFamilyGroups DocumentTypeFamilyGroups;

        public override string PageOptionID
        {
            get { return "fileAccountingInterfaceExport"; }
        }

        /// <summary>
        /// The button handlers are attached before base.OnInit, and the session copies are read
        /// here, so that the fields are already set when Page_Load and the control events run.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            wucButtonDocumentTypeAccountInsert.OnButtonClick += wucButton_OnCommand;
            wucButtonDocumentTypeImport.OnButtonClick += wucButton_OnCommand;
            wucButtonFamilyGroupInsert.OnButtonClick += wucButton_OnCommand;
            wucButtonDocumentTypeFamilyGroupAccountInsert.OnButtonClick += wucButton_OnCommand;
            wucButtonDocumentTypeFamilyGroupImport.OnButtonClick += wucButton_OnCommand;

            base.OnInit(e);

            // Only the first request builds fresh copies from the database, replacing any copies
            // left over from an earlier visit; a postback must keep the edits already made.
            if (!IsPostBack)
            {
                LoadSessionCopies();
            }
            // The as-casts yield null when a key is missing, and Page_Load then closes the window.
            DocumentTypes = Session[SESSION_NAME_DOCUMENT_TYPES] as cDocumentTypes;
            FamilyGroups = Session[SESSION_NAME_FAMILY_GROUPS] as cFamilyGroups;
            DocumentTypeFamilyGroups = Session[SESSION_NAME_DOCUMENT_TYPES_FAMILY_GROUP] as cDocumentTypeFamilyGroups;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Clears any message left on the panel from an earlier postback, so an error from
            // ConfirmForm shows only on the request that raised it.
            wucMessagePanel1.ClearMessage();

            // Without the session copies (the session was renewed) there is nothing to edit.
            if (DocumentTypes == null || FamilyGroups == null || DocumentTypeFamilyGroups == null)
            {
                Window.Close();
                return;
            }

            // The tabs are added on every request, postbacks included, with the eTab value of each
            // one as its identifier.
            wucTabView1.multiview = MultiView1;
            wucTabView1.AddTabs(new wucTabView.cTab("|AccountingInterfaceExportTabGeneral", (int)eTab.General),
                new wucTabView.cTab("|AccountingInterfaceExportTabDocumentTypes", (int)eTab.DocumentTypes),
                new wucTabView.cTab("|AccountingInterfaceExportTabFamilyGroups", (int)eTab.FamilyGroups),
                new wucTabView.cTab("|AccountingInterfaceExportTabDocumentTypeAndFamilyGroups", (int)eTab.DocumentTypeFamilyGroups));

            // The account, family group and import windows call Refresh() here when they changed
            // the session copies.
            ClientScript.RegisterClientScriptBlock(GetType(), "Refresh", "function Refresh() { " + ClientScript.GetPostBackEventReference(lbRefresh, "") + "; }", true);

            // Everything below fills controls whose state survives postbacks, so it runs only on
            // the first request.
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Cancel closes the window on the client without a postback, so the session copies
                // are left as they are until the next first request overwrites them.
                wucButtonCancel.OnClick = Window.GetCloseScript();
                wucButtonDocumentTypeAccountInsert.InitButton("DocumentTypeAccountInsert", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonDocumentTypeImport.InitButton("DocumentTypeImport", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonFamilyGroupInsert.InitButton("FamilyGroupInsert", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonDocumentTypeFamilyGroupAccountInsert.InitButton("DocumentTypeFamilyGroupAccountInsert", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonDocumentTypeFamilyGroupImport.InitButton("DocumentTypeFamilyGroupImport", "", wucButton.eType.Normal, wucButton.eState.Enable);

                // A user who may only view gets no Confirm button, and Cancel is relabelled Exit.
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                // Each option's value is the enum member as a byte in text, such as "0" or "1";
                // ConfirmForm turns it back with Convert.ToByte, and the caption key is the prefix
                // plus the member name.
                foreach (eAccountingInterfaceApplicationType applicationType in Enum.GetValues(typeof(eAccountingInterfaceApplicationType)))
                {
                    ddlApplicationType.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceApplicationType" + applicationType), ((byte)applicationType).ToString()));
                }
                foreach (eAccountingInterfaceDateToUse dateToUse in Enum.GetValues(typeof(eAccountingInterfaceDateToUse)))
                {
                    ddlDateToUse.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceDateToUse" + dateToUse), ((byte)dateToUse).ToString()));
                }
                foreach (eAccountingInterfaceDocumentNumberingType numberingType in Enum.GetValues(typeof(eAccountingInterfaceDocumentNumberingType)))
                {
                    ddlDocumentNumberingType.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceDocumentNumberingType" + numberingType), ((byte)numberingType).ToString()));
                }
                // Both document type lists get the same items, "Code - Designation" with the ID as
                // value, in the copy's order, which is by code.
                foreach (cDocumentType documentType in DocumentTypes.List)
                {
                    ddlDocumentType.Items.Add(new ListItem(string.Format("{0} - {1}", documentType.Code, documentType.Designation), documentType.ID.ToString()));
                    ddlDocumentTypeFamilyGroupDocumentType.Items.Add(new ListItem(string.Format("{0} - {1}", documentType.Code, documentType.Designation), documentType.ID.ToString()));
                }

                // The header indexes must follow the column order of the grid markup; a missing
                // column would throw here.
                gvDocumentTypeAccounts.Columns[0].HeaderText = Resource.GetString("AccountingInterfaceDocumentTypeAccount");
                gvDocumentTypeAccounts.Columns[1].HeaderText = Resource.GetString("AccountingInterfaceDocumentTypeCurrentAccountTransactionTypeAbbreviated");
                gvDocumentTypeAccounts.Columns[2].HeaderText = Resource.GetString("AccountingInterfaceDocumentTypeValueType");
                gvDocumentTypeAccounts.Columns[3].HeaderText = Resource.GetString("AccountingInterfaceDocumentTypeTransactionInformationAbbreviated");
                gvDocumentTypeAccounts.Columns[4].HeaderText = Resource.GetString("AccountingInterfaceDocumentTypeFamilyGroupAccountReflected");
                gvDocumentTypeAccounts.Columns[5].HeaderText = Resource.GetString("AccountingInterfaceDocumentTypeTaxClass");
                gvDocumentTypeAccounts.Columns[6].HeaderText = Resource.GetString("AccountingInterfaceDocumentTypeTaxClassRevertedAbbreviated");
                gvFamilyGroups.Columns[0].HeaderText = Resource.GetString("AccountingInterfaceFamilyGroupDesignation");
                gvFamilyGroups.Columns[1].HeaderText = Resource.GetString("AccountingInterfaceFamilyGroupFromFamilyCode");
                gvFamilyGroups.Columns[2].HeaderText = Resource.GetString("AccountingInterfaceFamilyGroupToFamilyCode");
                gvFamilyGroups.Columns[3].HeaderText = Resource.GetString("AccountingInterfaceFamilyGroupFromSubFamilyCode");
                gvFamilyGroups.Columns[4].HeaderText = Resource.GetString("AccountingInterfaceFamilyGroupToSubFamilyCode");
                gvDocumentTypeFamilyGroupAccounts.Columns[0].HeaderText = Resource.GetString("AccountingInterfaceDocumentTypeFamilyGroupAccount");
                gvDocumentTypeFamilyGroupAccounts.Columns[1].HeaderText = Resource.GetString("AccountingInterfaceDocumentTypeFamilyGroupAccountType");
                gvDocumentTypeFamilyGroupAccounts.Columns[2].HeaderText = Resource.GetString("AccountingInterfaceDocumentTypeFamilyGroupCurrentAccountTransactionTypeAbbreviated");
                gvDocumentTypeFamilyGroupAccounts.Columns[3].HeaderText = Resource.GetString("AccountingInterfaceDocumentTypeFamilyGroupValueType");
                gvDocumentTypeFamilyGroupAccounts.Columns[4].HeaderText = Resource.GetString("AccountingInterfaceDocumentTypeFamilyGroupTransactionInformationAbbreviated");
                gvDocumentTypeFamilyGroupAccounts.Columns[5].HeaderText = Resource.GetString("AccountingInterfaceDocumentTypeFamilyGroupAccountReflected");
                gvDocumentTypeFamilyGroupAccounts.Columns[6].HeaderText = Resource.GetString("AccountingInterfaceDocumentTypeFamilyGroupTaxClass");
                gvDocumentTypeFamilyGroupAccounts.Columns[7].HeaderText = Resource.GetString("AccountingInterfaceDocumentTypeFamilyGroupTaxClassRevertedAbbreviated");

                // Only a user who may edit changes the session copies.
                foreach (GridView grid in new[] { gvDocumentTypeAccounts, gvFamilyGroups, gvDocumentTypeFamilyGroupAccounts })
                {
                    // The delete column is taken to be the last column of each grid, and the cast
                    // to ButtonField fails if it is not.
                    ButtonField deleteField = (ButtonField)grid.Columns[grid.Columns.Count - 1];
                    deleteField.ImageUrl = CurrentSession.Style.ImagesPath + "ListDelete.gif";
                    deleteField.Visible = PageOptionAccess.CanEdit;
                }
                // The family-group-account buttons are not set here;
                // BindDocumentTypeFamilyGroupAccounts sets their visibility on each bind.
                wucButtonDocumentTypeAccountInsert.Visible = wucButtonDocumentTypeImport.Visible = wucButtonFamilyGroupInsert.Visible = PageOptionAccess.CanEdit;

                // The order matters: BindFamilyGroups fills ddlFamilyGroup, and
                // BindDocumentTypeFamilyGroupAccounts then reads its selection; if the order were
                // swapped, the last tab would find no family group selected and show an empty
                // grid.
                BindGeneral();
                BindDocumentTypeAccounts();
                BindFamilyGroups();
                BindDocumentTypeFamilyGroupAccounts();
            }

            // The Escape key closes the window the same way Cancel does.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Reads the document types with their accounts, the family groups, and the accounts of
        /// each document type and family group (or handling and shipping) into the session copies.
        /// </summary>
        private void LoadSessionCopies()
        {
            cDocumentTypes documentTypes = new cDocumentTypes();
            // All account rows are read in one query and grouped in memory by document type; a
            // lookup gives an empty sequence for a type that has no rows, so the inner loop simply
            // does nothing.
            ILookup<int, DocumentTypeAccount> documentTypeAccounts = CompanyDatabase.DocumentTypeAccounts.ToList().ToLookup(dta => dta.DocumentTypeID);
            foreach (DocumentType storedDocumentType in CompanyDatabase.DocumentTypes.OrderBy(dt => dt.Code))
            {
                // Only the fields this page shows or saves are copied; AccountingGroupUp is
                // written back in ConfirmForm when the type is marked Changed.
                cDocumentType documentType = new cDocumentType { ID = storedDocumentType.ID, Code = storedDocumentType.Code, Designation = storedDocumentType.Designation, AccountingGroupUp = storedDocumentType.AccountingGroupUp };
                foreach (DocumentTypeAccount stored in documentTypeAccounts[storedDocumentType.ID])
                {
                    // A loaded line keeps its stored row's ID, which is how ConfirmForm finds the
                    // row again, and it starts with Changed and Deleted false.
                    documentType.Accounts.Add(new cDocumentTypeAccount
                    {
                        ID = stored.ID,
                        Account = stored.Account,
                        AccountReflected = stored.AccountReflected,
                        TransactionInformation = stored.TransactionInformation,
                        CurrentAccountTransactionType = stored.CurrentAccountTransactionType,
                        ValueType = (eAccountingInterfaceValueType)stored.ValueType,
                        TaxFeeRateID = stored.TaxFeeRateID,
                        PaymentTypeID = stored.PaymentTypeID,
                        TaxClass = stored.TaxClass,
                        TaxClassReverted = stored.TaxClassReverted,
                        DepartmentCode = stored.DepartmentCode,
                        ExportEntity = stored.ExportEntity,
                        ExportEntityType = stored.ExportEntityType
                    });
                }
                documentTypes.List.Add(documentType);
            }

            // Family groups are listed by designation, which is the order of the family group grid
            // and of ddlFamilyGroup.
            cFamilyGroups familyGroups = new cFamilyGroups();
            foreach (FamilyGroup stored in CompanyDatabase.FamilyGroups.OrderBy(fg => fg.Designation))
            {
                familyGroups.List.Add(new cFamilyGroup { ID = stored.ID, Designation = stored.Designation, FromFamilyCode = stored.FromFamilyCode, ToFamilyCode = stored.ToFamilyCode, FromSubFamilyCode = stored.FromSubFamilyCode, ToSubFamilyCode = stored.ToSubFamilyCode });
            }

            cDocumentTypeFamilyGroups documentTypeFamilyGroups = new cDocumentTypeFamilyGroups();
            // The stored rows are grouped by document type, group type and family group, so each
            // document type and family group pair, and each document type's handling and shipping
            // rows, becomes one entry.
            foreach (var group in CompanyDatabase.DocumentTypeFamilyGroupAccounts.ToList().GroupBy(a => new { a.DocumentTypeID, a.FamilyGroupType, a.FamilyGroupID }))
            {
                // A handling and shipping group is keyed by HandlingShippingFamilyGroupID whatever
                // its stored FamilyGroupID; a family row with no FamilyGroupID turns into 0
                // through GetValueOrDefault.
                cDocumentTypeFamilyGroup documentTypeFamilyGroup = NewDocumentTypeFamilyGroup(documentTypes, familyGroups, group.Key.DocumentTypeID, group.Key.FamilyGroupType == (byte)eAccountingFamilyGroupType.HandlingShipping ? HandlingShippingFamilyGroupID : group.Key.FamilyGroupID.GetValueOrDefault());
                // Rows whose document type or family group is not among the copies are left out of
                // the session copy, and ConfirmForm never touches them.
                if (documentTypeFamilyGroup == null)
                {
                    continue;
                }
                foreach (DocumentTypeFamilyGroupAccount stored in group)
                {
                    documentTypeFamilyGroup.Accounts.Add(new cDocumentTypeFamilyGroupAccount
                    {
                        ID = stored.ID,
                        AccountType = (eAccountingInterfaceAccountType)stored.AccountType,
                        Account = stored.Account,
                        AccountReflected = stored.AccountReflected,
                        TransactionInformation = stored.TransactionInformation,
                        CurrentAccountTransactionType = stored.CurrentAccountTransactionType,
                        ValueType = (eAccountingInterfaceValueType)stored.ValueType,
                        TaxFeeRateID = stored.TaxFeeRateID,
                        TaxClass = stored.TaxClass,
                        TaxClassReverted = stored.TaxClassReverted,
                        DepartmentCode = stored.DepartmentCode,
                        ExportEntity = stored.ExportEntity,
                        ExportEntityType = stored.ExportEntityType
                    });
                }
                // Entries built here have Changed false, so ConfirmForm saves them only after an
                // edit marks them.
                documentTypeFamilyGroups.List.Add(documentTypeFamilyGroup);
            }

            // The three keys are written last, after all three copies are complete.
            Session[SESSION_NAME_DOCUMENT_TYPES] = documentTypes;
            Session[SESSION_NAME_FAMILY_GROUPS] = familyGroups;
            Session[SESSION_NAME_DOCUMENT_TYPES_FAMILY_GROUP] = documentTypeFamilyGroups;
        }

        /// <summary>
        /// An empty entry for the document type and family group (HandlingShippingFamilyGroupID for
        /// handling and shipping), or null when either is unknown.
        /// </summary>
        private cDocumentTypeFamilyGroup NewDocumentTypeFamilyGroup(cDocumentTypes documentTypes, cFamilyGroups familyGroups, int documentTypeID, int familyGroupID)
        {
            // Both lookups go through the copies passed in, so deleted family groups, which
            // GetAvailable leaves out, count as unknown.
            cDocumentType documentType = documentTypes.List.FirstOrDefault(dt => dt.ID == documentTypeID);
            cFamilyGroup familyGroup = familyGroups.GetAvailable().FirstOrDefault(fg => fg.ID == familyGroupID);
            // Example: document type 4 with family group 0 gives a handling and shipping entry
            // even though no group 0 exists; with family group 7 it gives null when no available
            // group has ID 7.
            if (documentType == null || (familyGroup == null && familyGroupID != HandlingShippingFamilyGroupID))
            {
                return null;
            }
            // The group type is set only through the constructor, from the family group ID, and
            // cannot change afterwards.
            return new cDocumentTypeFamilyGroup(familyGroupID == HandlingShippingFamilyGroupID ? eAccountingFamilyGroupType.HandlingShipping : eAccountingFamilyGroupType.Family)
            {
                DocumentTypeID = documentType.ID,
                DocumentTypeCode = documentType.Code,
                DocumentTypeDesignation = documentType.Designation,
                FamilyGroupID = familyGroupID,
                FamilyGroupDesignation = familyGroup != null ? familyGroup.Designation : Resource.GetString("AccountingFamilyGroupTypeHandlingShipping")
            };
        }

        /// <summary>
        /// The entry of the selected document type and family group, added to the session copy
        /// when it has none yet, as the account and import windows look it up there.
        /// </summary>
        private cDocumentTypeFamilyGroup GetSelectedDocumentTypeFamilyGroup()
        {
            // A negative index means the list is empty, which for ddlFamilyGroup cannot happen
            // after BindFamilyGroups, since the handling and shipping item is always added.
            if (ddlDocumentTypeFamilyGroupDocumentType.SelectedIndex < 0 || ddlFamilyGroup.SelectedIndex < 0)
            {
                return null;
            }
            int documentTypeID = Convert.ToInt32(ddlDocumentTypeFamilyGroupDocumentType.SelectedValue);
            int familyGroupID = Convert.ToInt32(ddlFamilyGroup.SelectedValue);
            // An entry is found by document type and family group ID alone; the handling and
            // shipping entry is the one with ID 0.
            cDocumentTypeFamilyGroup documentTypeFamilyGroup = DocumentTypeFamilyGroups.List.FirstOrDefault(dtfg => dtfg.DocumentTypeID == documentTypeID && dtfg.FamilyGroupID == familyGroupID);
            if (documentTypeFamilyGroup == null)
            {
                // A pair with no stored accounts gets an empty entry the first time it is
                // selected; it is added with Changed false, so an untouched empty entry writes
                // nothing on confirm.
                documentTypeFamilyGroup = NewDocumentTypeFamilyGroup(DocumentTypes, FamilyGroups, documentTypeID, familyGroupID);
                if (documentTypeFamilyGroup != null)
                {
                    // The new entry is added to the session copy at once, so the account and
                    // import windows opened next can find it there.
                    DocumentTypeFamilyGroups.List.Add(documentTypeFamilyGroup);
                }
            }
            return documentTypeFamilyGroup;
        }

        private cDocumentType GetSelectedDocumentType()
        {
            // Null when the list is empty or the selected ID is no longer in the copy.
            return ddlDocumentType.SelectedIndex < 0 ? null : DocumentTypes.List.FirstOrDefault(dt => dt.ID == Convert.ToInt32(ddlDocumentType.SelectedValue));
        }

        private void BindGeneral()
        {
            // The settings come from the first accounting interface row; First throws if the table
            // is empty.
            AccountingInterface accountingInterface = CompanyDatabase.AccountingInterfaces.First();

            // The stored byte values pick the drop-down items whose values were built from the
            // same enum bytes in Page_Load.
            Global.SetSafeDropdownValue(ref ddlApplicationType, accountingInterface.ApplicationType);
            txtDecimalCount.Text = accountingInterface.DecimalCount.ToString();
            txtLocalCurrencyCode.Text = accountingInterface.LocalCurrencyCode;
            cbFilenameIncludesDate.Checked = accountingInterface.FilenameIncludesDate;
            txtDailyCode.Text = accountingInterface.DailyCode;
            txtDailyCodeSales.Text = accountingInterface.DailyCodeSales;
            txtDailyCodePurchases.Text = accountingInterface.DailyCodePurchases;
            txtInternalDocument.Text = accountingInterface.InternalDocument;
            cbAffectsTaxClass.Checked = accountingInterface.AffectsTaxClass;
            Global.SetSafeDropdownValue(ref ddlDateToUse, accountingInterface.DateToUse);
            cbReflectCostCenter.Checked = accountingInterface.ReflectCostCenter;
            cbReflectAnalytic.Checked = accountingInterface.ReflectAnalytic;
            Global.SetSafeDropdownValue(ref ddlDocumentNumberingType, accountingInterface.DocumentNumberingType);
        }

        private void BindDocumentTypeAccounts()
        {
            cDocumentType documentType = GetSelectedDocumentType();
            // With no document type selected, the checkbox shows unchecked and is disabled.
            cbAccountingGroupUp.Checked = documentType != null && documentType.AccountingGroupUp;
            // Editing also needs the user's edit right, as with the delete column.
            cbAccountingGroupUp.Enabled = documentType != null && PageOptionAccess.CanEdit;
            // Deleted lines are hidden; the grid gets flattened rows with the value type already
            // turned into its caption, and an empty array when there is no document type, which
            // gives an empty grid.
            gvDocumentTypeAccounts.DataSource = documentType == null ? new object[0] : documentType.GetVisible().Select(a => new
            {
                a.ID,
                a.Account,
                a.CurrentAccountTransactionType,
                ValueType = GetValueTypeText(a.ValueType),
                a.TransactionInformation,
                a.AccountReflected,
                a.TaxClass,
                a.TaxClassReverted
            }).ToList();
            gvDocumentTypeAccounts.DataBind();
        }

        private void BindFamilyGroups()
        {
            // Deleted groups are hidden; their rows stay in the copy until ConfirmForm removes the
            // stored group.
            gvFamilyGroups.DataSource = FamilyGroups.GetAvailable().Select(fg => new { fg.ID, fg.Designation, fg.FromFamilyCode, fg.ToFamilyCode, fg.FromSubFamilyCode, fg.ToSubFamilyCode }).ToList();
            gvFamilyGroups.DataBind();

            // The family groups of the last tab, with handling and shipping last, keeping the one
            // chosen while it is still there.
            string selected = ddlFamilyGroup.SelectedValue;
            ddlFamilyGroup.Items.Clear();
            foreach (cFamilyGroup familyGroup in FamilyGroups.GetAvailable())
            {
                ddlFamilyGroup.Items.Add(new ListItem(familyGroup.Designation, familyGroup.ID.ToString()));
            }
            // The handling and shipping item always goes last, with value "0", after the available
            // groups.
            ddlFamilyGroup.Items.Add(new ListItem(Resource.GetString("AccountingFamilyGroupTypeHandlingShipping"), HandlingShippingFamilyGroupID.ToString()));
            // If the kept value was a group that has just been deleted, it is no longer among the
            // items.
            Global.SetSafeDropdownValue(ref ddlFamilyGroup, selected);
        }

        private void BindDocumentTypeFamilyGroupAccounts()
        {
            cDocumentTypeFamilyGroup documentTypeFamilyGroup = GetSelectedDocumentTypeFamilyGroup();
            // Rows are built as in BindDocumentTypeAccounts, and also show the account type
            // caption, looked up by the enum member name.
            gvDocumentTypeFamilyGroupAccounts.DataSource = documentTypeFamilyGroup == null ? new object[0] : documentTypeFamilyGroup.GetVisible().Select(a => new
            {
                a.ID,
                a.Account,
                AccountType = Resource.GetString("AccountingInterfaceAccountType" + a.AccountType),
                a.CurrentAccountTransactionType,
                ValueType = GetValueTypeText(a.ValueType),
                a.TransactionInformation,
                a.AccountReflected,
                a.TaxClass,
                a.TaxClassReverted
            }).ToList();
            gvDocumentTypeFamilyGroupAccounts.DataBind();

            // Handling and shipping has no family group to import from or into.
            wucButtonDocumentTypeFamilyGroupAccountInsert.Visible = documentTypeFamilyGroup != null && PageOptionAccess.CanEdit;
            // Import is offered only for a real family group, and insert for any entry; both need
            // the edit right.
            wucButtonDocumentTypeFamilyGroupImport.Visible = documentTypeFamilyGroup != null && documentTypeFamilyGroup.FamilyGroupType == eAccountingFamilyGroupType.Family && PageOptionAccess.CanEdit;
        }

        private string GetValueTypeText(eAccountingInterfaceValueType valueType)
        {
            // The caption key is the prefix plus the enum member name.
            string text = Resource.GetString("AccountingInterfaceValueType" + valueType);
            // For the two tip value types the caption is a format string, and the configured tip
            // designation is put in its placeholder; any other caption is returned as it is.
            return valueType == eAccountingInterfaceValueType.TotalWithTip || valueType == eAccountingInterfaceValueType.TotalTipValue ? string.Format(text, generalConfiguration.POSTipDesignationText) : text;
        }

        protected void ddlDocumentType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid and the AccountingGroupUp checkbox both follow the newly selected document
            // type.
            BindDocumentTypeAccounts();
        }

        /// <summary>
        /// Only the session copy changes; marking the type Changed makes ConfirmForm write
        /// AccountingGroupUp to the stored row.
        /// </summary>
        protected void cbAccountingGroupUp_CheckedChanged(object sender, EventArgs e)
        {
            cDocumentType documentType = GetSelectedDocumentType();
            if (documentType != null)
            {
                documentType.AccountingGroupUp = cbAccountingGroupUp.Checked;
                documentType.Changed = true;
            }
        }

        protected void ddlDocumentTypeFamilyGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The same handler serves both drop-downs of the last tab; a newly selected pair may
            // get its entry added to the session copy here.
            BindDocumentTypeFamilyGroupAccounts();
        }

        /// <summary>
        /// Called by the windows through Refresh(): closes them and shows the session copies again.
        /// </summary>
        protected void lbRefresh_Click(object sender, EventArgs e)
        {
            // Each window is closed by the name it was opened with in the handlers below.
            Window.Close("AccountingInterfaceDocumentTypeAccountEdit");
            Window.Close("AccountingInterfaceFamilyGroupEdit");
            Window.Close("AccountingInterfaceDocumentTypeFamilyGroupAccountEdit");
            Window.Close("AccountingInterfaceImport");

            // All three grids are bound again, since an import or a family group edit can change
            // more than one tab.
            BindDocumentTypeAccounts();
            BindFamilyGroups();
            BindDocumentTypeFamilyGroupAccounts();
        }

        protected void gvDocumentTypeAccounts_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            cDocumentType documentType = GetSelectedDocumentType();
            // CommandArgument is the row index in the grid, and the DataKeys value at that index
            // is the line's session ID.
            int id = (int)gvDocumentTypeAccounts.DataKeys[Convert.ToInt32(e.CommandArgument)].Value;
            // The row command does nothing while no document type is selected.
            if (documentType == null)
            {
                return;
            }
            if (e.CommandName == "EditRow")
            {
                // The window gets the session IDs of the document type and the line, and finds the
                // line in the session copy through them.
                Window.Open("AccountingInterfaceDocumentTypeAccountEdit", "|AccountingInterfaceDocumentTypeAccount", string.Format("{0}AccountingInterfaceDocumentTypeAccountEdit.aspx?documentTypeID={1}&id={2}", CurrentSession.Path.HTTP.MFiles, documentType.ID, id), 500, 380);
            }
            else if (e.CommandName == "DeleteRow")
            {
                // The matching lines are only marked, not removed, so the save can still find and
                // delete their stored rows; the document type is marked too, because ConfirmForm
                // looks only at changed types.
                foreach (cDocumentTypeAccount account in documentType.GetVisible().Where(a => a.ID == id).ToList())
                {
                    account.Deleted = true;
                    account.Changed = true;
                    documentType.Changed = true;
                }
                BindDocumentTypeAccounts();
            }
        }

        protected void gvFamilyGroups_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // The key is the session ID of the family group, which is the stored ID for a loaded
            // group and a made-up ID for a group added since.
            int id = (int)gvFamilyGroups.DataKeys[Convert.ToInt32(e.CommandArgument)].Value;
            if (e.CommandName == "EditRow")
            {
                Window.Open("AccountingInterfaceFamilyGroupEdit", "|FamilyGroupEditTitle", string.Format("{0}AccountingInterfaceFamilyGroupEdit.aspx?id={1}", CurrentSession.Path.HTTP.MFiles, id), 450, 220);
            }
            else if (e.CommandName == "DeleteRow")
            {
                // Only available groups match, so a second delete of the same row does nothing.
                foreach (cFamilyGroup familyGroup in FamilyGroups.GetAvailable().Where(fg => fg.ID == id).ToList())
                {
                    familyGroup.Deleted = true;
                    familyGroup.Changed = true;
                }
                // Its accounts by document type go with it.
                DocumentTypeFamilyGroups.List.RemoveAll(dtfg => dtfg.FamilyGroupType == eAccountingFamilyGroupType.Family && dtfg.FamilyGroupID == id);
                BindFamilyGroups();
                // The account grid is bound again, since the selected family group may have been
                // the one deleted.
                BindDocumentTypeFamilyGroupAccounts();
            }
        }

        protected void gvDocumentTypeFamilyGroupAccounts_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Selecting may add an empty entry to the session copy, as in
            // GetSelectedDocumentTypeFamilyGroup.
            cDocumentTypeFamilyGroup documentTypeFamilyGroup = GetSelectedDocumentTypeFamilyGroup();
            int id = (int)gvDocumentTypeFamilyGroupAccounts.DataKeys[Convert.ToInt32(e.CommandArgument)].Value;
            if (documentTypeFamilyGroup == null)
            {
                return;
            }
            if (e.CommandName == "EditRow")
            {
                // The window gets the document type, the family group (0 for handling and
                // shipping) and the line's session ID.
                Window.Open("AccountingInterfaceDocumentTypeFamilyGroupAccountEdit", "|AccountingInterfaceDocumentTypeFamilyGroupAccount", string.Format("{0}AccountingInterfaceDocumentTypeFamilyGroupAccountEdit.aspx?documentTypeID={1}&familyGroupID={2}&id={3}", CurrentSession.Path.HTTP.MFiles, documentTypeFamilyGroup.DocumentTypeID, documentTypeFamilyGroup.FamilyGroupID, id), 500, 400);
            }
            else if (e.CommandName == "DeleteRow")
            {
                // As for document types, lines are marked rather than removed, and the entry is
                // marked so ConfirmForm saves it.
                foreach (cDocumentTypeFamilyGroupAccount account in documentTypeFamilyGroup.GetVisible().Where(a => a.ID == id).ToList())
                {
                    account.Deleted = true;
                    account.Changed = true;
                    documentTypeFamilyGroup.Changed = true;
                }
                BindDocumentTypeFamilyGroupAccounts();
            }
        }

        /// <summary>
        /// The command is the first argument each button got in InitButton; the argument is not
        /// used.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            cDocumentType documentType = GetSelectedDocumentType();
            cDocumentTypeFamilyGroup documentTypeFamilyGroup;

            // Every case except Confirm only opens a window, and that window calls Refresh() after
            // it has changed the session copies.
            switch (command)
            {
                case "DocumentTypeAccountInsert":
                    if (documentType != null)
                    {
                        // Without an id, the account window is opened to insert a new line.
                        Window.Open("AccountingInterfaceDocumentTypeAccountEdit", "|AccountingInterfaceDocumentTypeAccount", string.Format("{0}AccountingInterfaceDocumentTypeAccountEdit.aspx?documentTypeID={1}", CurrentSession.Path.HTTP.MFiles, documentType.ID), 500, 380);
                    }
                    break;
                case "DocumentTypeImport":
                    if (documentType != null)
                    {
                        // The import type goes into the query string as its byte value.
                        Window.Open("AccountingInterfaceImport", "|AccountingInterfaceImportDocumentTypeTitle", string.Format("{0}AccountingInterfaceImport.aspx?type={1}&documentTypeID={2}", CurrentSession.Path.HTTP.MFiles, (byte)eImportType.DocumentType, documentType.ID), 450, 200);
                    }
                    break;
                case "FamilyGroupInsert":
                    // A new family group window gets no ID.
                    Window.Open("AccountingInterfaceFamilyGroupEdit", "|FamilyGroupInsertTitle", CurrentSession.Path.HTTP.MFiles + "AccountingInterfaceFamilyGroupEdit.aspx", 450, 220);
                    break;
                case "DocumentTypeFamilyGroupAccountInsert":
                    // The entry is looked up here only, since it may be added to the session copy
                    // as a side effect.
                    documentTypeFamilyGroup = GetSelectedDocumentTypeFamilyGroup();
                    if (documentTypeFamilyGroup != null)
                    {
                        Window.Open("AccountingInterfaceDocumentTypeFamilyGroupAccountEdit", "|AccountingInterfaceDocumentTypeFamilyGroupAccount", string.Format("{0}AccountingInterfaceDocumentTypeFamilyGroupAccountEdit.aspx?documentTypeID={1}&familyGroupID={2}", CurrentSession.Path.HTTP.MFiles, documentTypeFamilyGroup.DocumentTypeID, documentTypeFamilyGroup.FamilyGroupID), 500, 400);
                    }
                    break;
                case "DocumentTypeFamilyGroupImport":
                    documentTypeFamilyGroup = GetSelectedDocumentTypeFamilyGroup();
                    // Import is refused for handling and shipping, matching the button's
                    // visibility set in BindDocumentTypeFamilyGroupAccounts.
                    if (documentTypeFamilyGroup != null && documentTypeFamilyGroup.FamilyGroupType == eAccountingFamilyGroupType.Family)
                    {
                        Window.Open("AccountingInterfaceImport", "|AccountingInterfaceImportDocumentTypeFamilyGroupTitle", string.Format("{0}AccountingInterfaceImport.aspx?type={1}&documentTypeID={2}&familyGroupID={3}", CurrentSession.Path.HTTP.MFiles, (byte)eImportType.DocumentTypeFamilyGroup, documentTypeFamilyGroup.DocumentTypeID, documentTypeFamilyGroup.FamilyGroupID), 450, 230);
                    }
                    break;
                case "Confirm":
                    ConfirmForm();
                    break;
            }
        }

        /// <summary>
        /// Saves the general settings, then the changed accounts of the document types, the family
        /// groups (a new one gets its stored ID before its accounts point at it) and the changed
        /// accounts of each document type and family group, and closes the window.
        /// </summary>
        private void ConfirmForm()
        {
            try
            {
                AccountingInterface accountingInterface = CompanyDatabase.AccountingInterfaces.First();
                // Any conversion failure here, such as a decimal count that is empty, not a number
                // or above 255, throws before anything is submitted and ends in the error message
                // below.
                accountingInterface.ApplicationType = Convert.ToByte(ddlApplicationType.SelectedValue);
                accountingInterface.DecimalCount = Convert.ToByte(txtDecimalCount.Text);
                // The currency code is always stored in upper case.
                accountingInterface.LocalCurrencyCode = txtLocalCurrencyCode.Text.ToUpper();
                accountingInterface.FilenameIncludesDate = cbFilenameIncludesDate.Checked;
                accountingInterface.DailyCode = txtDailyCode.Text;
                accountingInterface.DailyCodeSales = txtDailyCodeSales.Text;
                accountingInterface.DailyCodePurchases = txtDailyCodePurchases.Text;
                accountingInterface.InternalDocument = txtInternalDocument.Text;
                accountingInterface.AffectsTaxClass = cbAffectsTaxClass.Checked;
                accountingInterface.DateToUse = Convert.ToByte(ddlDateToUse.SelectedValue);
                accountingInterface.ReflectCostCenter = cbReflectCostCenter.Checked;
                accountingInterface.ReflectAnalytic = cbReflectAnalytic.Checked;
                accountingInterface.DocumentNumberingType = Convert.ToByte(ddlDocumentNumberingType.SelectedValue);

                // Only document types marked Changed are visited, so unchanged types cost no
                // queries.
                foreach (cDocumentType documentType in DocumentTypes.List.Where(dt => dt.Changed))
                {
                    // A document type no longer stored is skipped together with all its lines.
                    DocumentType storedDocumentType = CompanyDatabase.DocumentTypes.SingleOrDefault(dt => dt.ID == documentType.ID);
                    if (storedDocumentType == null)
                    {
                        continue;
                    }
                    storedDocumentType.AccountingGroupUp = documentType.AccountingGroupUp;

                    // A line's ID is its stored row's among this document type's rows; a new
                    // line's ID is above all of them.
                    Dictionary<int, DocumentTypeAccount> storedAccounts = CompanyDatabase.DocumentTypeAccounts.Where(dta => dta.DocumentTypeID == documentType.ID).ToDictionary(dta => dta.ID);
                    // Unchanged lines are left as stored.
                    foreach (cDocumentTypeAccount account in documentType.Accounts.Where(a => a.Changed))
                    {
                        DocumentTypeAccount stored;
                        // TryGetValue leaves stored null when the ID has no row, which marks a
                        // line added during this session.
                        storedAccounts.TryGetValue(account.ID, out stored);
                        if (account.Deleted)
                        {
                            // A line that was added and then deleted in the same session has no
                            // row, so nothing is done for it.
                            if (stored != null) CompanyDatabase.DocumentTypeAccounts.DeleteOnSubmit(stored);
                            continue;
                        }
                        // A new row gets its document type here; its own ID is left to the insert.
                        if (stored == null)
                        {
                            stored = new DocumentTypeAccount { DocumentTypeID = documentType.ID };
                            CompanyDatabase.DocumentTypeAccounts.InsertOnSubmit(stored);
                        }
                        // Null texts are stored as empty strings, for all four text columns.
                        stored.Account = account.Account ?? "";
                        stored.AccountReflected = account.AccountReflected;
                        stored.TransactionInformation = account.TransactionInformation ?? "";
                        stored.CurrentAccountTransactionType = account.CurrentAccountTransactionType;
                        stored.ValueType = (byte)account.ValueType;
                        stored.TaxFeeRateID = account.TaxFeeRateID;
                        stored.PaymentTypeID = account.PaymentTypeID;
                        stored.TaxClass = account.TaxClass ?? "";
                        stored.TaxClassReverted = account.TaxClassReverted ?? "";
                        stored.DepartmentCode = account.DepartmentCode;
                        stored.ExportEntity = account.ExportEntity;
                        stored.ExportEntityType = account.ExportEntityType;
                    }
                }

                // Family groups, by their ID in the session copy; a new one's ID is above every
                // stored group's.
                Dictionary<int, FamilyGroup> storedFamilyGroups = CompanyDatabase.FamilyGroups.ToDictionary(fg => fg.ID);
                Dictionary<int, FamilyGroup> familyGroupRows = new Dictionary<int, FamilyGroup>();
                // Every group is visited, not only changed ones, because familyGroupRows must hold
                // a row for every kept group before the account entries are saved below.
                foreach (cFamilyGroup familyGroup in FamilyGroups.List)
                {
                    FamilyGroup stored;
                    storedFamilyGroups.TryGetValue(familyGroup.ID, out stored);
                    if (familyGroup.Deleted)
                    {
                        if (stored != null)
                        {
                            // The accounts of the group under every document type and group type
                            // are deleted together with the group row.
                            CompanyDatabase.DocumentTypeFamilyGroupAccounts.DeleteAllOnSubmit(CompanyDatabase.DocumentTypeFamilyGroupAccounts.Where(dtfga => dtfga.FamilyGroupID == stored.ID));
                            CompanyDatabase.FamilyGroups.DeleteOnSubmit(stored);
                        }
                        continue;
                    }
                    // No row for the ID means the group was added in this session, so a row is
                    // inserted.
                    if (stored == null)
                    {
                        stored = new FamilyGroup();
                        CompanyDatabase.FamilyGroups.InsertOnSubmit(stored);
                    }
                    // A group that was loaded and not edited keeps its stored values; a row just
                    // created still has ID 0 and always gets the values.
                    if (familyGroup.Changed || stored.ID == 0)
                    {
                        stored.Designation = familyGroup.Designation;
                        stored.FromFamilyCode = familyGroup.FromFamilyCode;
                        stored.ToFamilyCode = familyGroup.ToFamilyCode;
                        stored.FromSubFamilyCode = familyGroup.FromSubFamilyCode;
                        stored.ToSubFamilyCode = familyGroup.ToSubFamilyCode;
                    }
                    // The map is keyed by session ID; session IDs must be unique, since Add throws
                    // on a duplicate and the save ends in the error message.
                    familyGroupRows.Add(familyGroup.ID, stored);
                }
                // Submitting here writes the general settings, the document type accounts and the
                // family groups, so any new group row exists before the entries below read its ID
                // through familyGroupRows.
                CompanyDatabase.SubmitChanges();

                // Only entries marked Changed are saved; an entry whose group is no longer in
                // familyGroupRows, because it was deleted, is skipped.
                foreach (cDocumentTypeFamilyGroup documentTypeFamilyGroup in DocumentTypeFamilyGroups.List.Where(dtfg => dtfg.Changed))
                {
                    // Stays null for handling and shipping, whose rows store no family group.
                    int? familyGroupID = null;
                    if (documentTypeFamilyGroup.FamilyGroupType == eAccountingFamilyGroupType.Family)
                    {
                        FamilyGroup familyGroupRow;
                        if (!familyGroupRows.TryGetValue(documentTypeFamilyGroup.FamilyGroupID, out familyGroupRow))
                        {
                            continue;
                        }
                        // The row's ID, read after the first submit, not the session ID, is what
                        // the account rows store; for a group added in this session the two
                        // differ.
                        familyGroupID = familyGroupRow.ID;
                    }

                    byte familyGroupType = (byte)documentTypeFamilyGroup.FamilyGroupType;
                    // The first filter runs in the database; the nullable family group ID is then
                    // compared in memory after ToList, where null equals null under C# rules, so
                    // the handling and shipping rows are matched too.
                    Dictionary<int, DocumentTypeFamilyGroupAccount> storedAccounts = CompanyDatabase.DocumentTypeFamilyGroupAccounts.Where(dtfga => dtfga.DocumentTypeID == documentTypeFamilyGroup.DocumentTypeID && dtfga.FamilyGroupType == familyGroupType).ToList()
                        .Where(dtfga => dtfga.FamilyGroupID == familyGroupID).ToDictionary(dtfga => dtfga.ID);
                    foreach (cDocumentTypeFamilyGroupAccount account in documentTypeFamilyGroup.Accounts.Where(a => a.Changed))
                    {
                        DocumentTypeFamilyGroupAccount stored;
                        storedAccounts.TryGetValue(account.ID, out stored);
                        if (account.Deleted)
                        {
                            if (stored != null) CompanyDatabase.DocumentTypeFamilyGroupAccounts.DeleteOnSubmit(stored);
                            continue;
                        }
                        if (stored == null)
                        {
                            // A new row takes the entry's document type, group type and stored
                            // family group ID, or null for handling and shipping.
                            stored = new DocumentTypeFamilyGroupAccount { DocumentTypeID = documentTypeFamilyGroup.DocumentTypeID, FamilyGroupID = familyGroupID, FamilyGroupType = familyGroupType };
                            CompanyDatabase.DocumentTypeFamilyGroupAccounts.InsertOnSubmit(stored);
                        }
                        stored.AccountType = (byte)account.AccountType;
                        // As with document type accounts, null texts are stored as empty strings.
                        stored.Account = account.Account ?? "";
                        stored.AccountReflected = account.AccountReflected;
                        stored.TransactionInformation = account.TransactionInformation ?? "";
                        stored.CurrentAccountTransactionType = account.CurrentAccountTransactionType;
                        stored.ValueType = (byte)account.ValueType;
                        stored.TaxFeeRateID = account.TaxFeeRateID;
                        stored.TaxClass = account.TaxClass ?? "";
                        stored.TaxClassReverted = account.TaxClassReverted ?? "";
                        stored.DepartmentCode = account.DepartmentCode;
                        stored.ExportEntity = account.ExportEntity;
                        stored.ExportEntityType = account.ExportEntityType;
                    }
                }
                // The second submit writes the accounts of the document types and family groups.
                CompanyDatabase.SubmitChanges();

                // The copies are dropped only after both submits succeeded; if an exception is
                // raised, they stay, and the user can confirm again.
                Session.Remove(SESSION_NAME_DOCUMENT_TYPES);
                Session.Remove(SESSION_NAME_FAMILY_GROUPS);
                Session.Remove(SESSION_NAME_DOCUMENT_TYPES_FAMILY_GROUP);
                // The window closes only after a successful save; on failure it stays open with
                // the message shown.
                Window.Close();
            }
            catch (Exception ex)
            {
                // The full exception is logged, and the user sees only a general update error.
                LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("AccountingInterfaceExportUpdateError"), false);
            }
        }
        /// <summary>
        /// What the import window copies: the accounts of a document type, or those of its family
        /// groups.
        /// </summary>
        public enum eImportType : byte
        {
            /// <summary>
            /// These byte values are what the import window receives as type in its query string.
            /// </summary>
            DocumentType = 0,
            DocumentTypeFamilyGroup = 1
        }

        /// <summary>
        /// True for the value types computed from one tax rate, which need the tax and rate of the
        /// account.
        /// </summary>
        public static bool IsTaxVisibleForValueType(eAccountingInterfaceValueType valueType)
        {
            // Each value type that works from one specified tax rate returns true, and every other
            // value type returns false.
            switch (valueType)
            {
                case eAccountingInterfaceValueType.TotalWithoutTaxesFromSpecifiedTaxRate:
                case eAccountingInterfaceValueType.TotalTaxesFromSpecifiedTaxRate:
                case eAccountingInterfaceValueType.AverageCostPriceFromSpecifiedTaxRateIncluded:
                case eAccountingInterfaceValueType.AverageCostPriceFromSpecifiedTaxRateExcluded:
                case eAccountingInterfaceValueType.DifferenceBetweenDocumentTotalAppliedTaxesAndDetailsAppliedTaxesFromSpecifiedTaxRate:
                case eAccountingInterfaceValueType.DifferenceBetweenDocumentTotalWithoutTaxesAndDetailsWithoutTaxesFromSpecifiedTaxRate:
                case eAccountingInterfaceValueType.TotalCalculatedTaxesFromSpecifiedTaxRate:
                    return true;
                default:
                    return false;
            }
        }

        #region Document types

        /// <summary>
        /// One account line of a document type. A deleted account stays in the list, marked, so
        /// the save can remove its stored row.
        /// </summary>
        public class cDocumentTypeAccount
        {
            /// <summary>
            /// The stored row's ID for a loaded line, or one above the highest line ID for a line
            /// added through AddAccount.
            /// </summary>
            public int ID;
            public string Account;
            public string AccountReflected;
            public string TransactionInformation;
            public string CurrentAccountTransactionType;
            public eAccountingInterfaceValueType ValueType;
            public int? TaxFeeRateID;
            public int? PaymentTypeID;
            public string TaxClass;
            public string TaxClassReverted;
            public byte DepartmentCode;
            public bool? ExportEntity;
            public bool? ExportEntityType;
            /// <summary>
            /// Changed makes ConfirmForm write the line, and Deleted, together with Changed, makes
            /// it delete the stored row.
            /// </summary>
            public bool Changed;
            public bool Deleted;

            /// <summary>
            /// True when both lines hold the same account definition.
            /// </summary>
            public bool SameAs(cDocumentTypeAccount other)
            {
                // ID, Changed and Deleted are not compared, so a deleted or new line can match a
                // stored one; nullable fields compare equal when both are null.
                return Account == other.Account && AccountReflected == other.AccountReflected && TransactionInformation == other.TransactionInformation
                    && CurrentAccountTransactionType == other.CurrentAccountTransactionType && ValueType == other.ValueType && TaxFeeRateID == other.TaxFeeRateID
                    && PaymentTypeID == other.PaymentTypeID && TaxClass == other.TaxClass && TaxClassReverted == other.TaxClassReverted
                    && DepartmentCode == other.DepartmentCode && ExportEntity == other.ExportEntity && ExportEntityType == other.ExportEntityType;
            }
        }

        /// <summary>
        /// A document type and its account lines.
        /// </summary>
        public class cDocumentType
        {
            public int ID;
            public string Code;
            public string Designation;
            public bool AccountingGroupUp;
            public bool Changed;
            public List<cDocumentTypeAccount> Accounts = new List<cDocumentTypeAccount>();

            /// <summary>
            /// The lines that are not marked deleted; the list itself still holds deleted lines
            /// until the save.
            /// </summary>
            public IEnumerable<cDocumentTypeAccount> GetVisible()
            {
                return Accounts.Where(a => !a.Deleted);
            }

            /// <summary>
            /// True when a line that is not deleted has the same definition; the line passed in may
            /// come from another document type.
            /// </summary>
            public bool ExistsAccount(cDocumentTypeAccount account)
            {
                return GetVisible().Any(a => a.SameAs(account));
            }

            /// <summary>
            /// Adds a copy of the account as a new line, with an ID above every line's ID.
            /// </summary>
            public void AddAccount(cDocumentTypeAccount account)
            {
                // The maximum also counts deleted lines, so a deleted line's ID, which may still
                // name a stored row, is never reused; for example IDs 3, 5 and 8 give 9, and an
                // empty list gives 1.
                Accounts.Add(new cDocumentTypeAccount
                {
                    ID = Accounts.Select(a => a.ID).DefaultIfEmpty(0).Max() + 1,
                    Account = account.Account,
                    AccountReflected = account.AccountReflected,
                    TransactionInformation = account.TransactionInformation,
                    CurrentAccountTransactionType = account.CurrentAccountTransactionType,
                    ValueType = account.ValueType,
                    TaxFeeRateID = account.TaxFeeRateID,
                    PaymentTypeID = account.PaymentTypeID,
                    TaxClass = account.TaxClass,
                    TaxClassReverted = account.TaxClassReverted,
                    DepartmentCode = account.DepartmentCode,
                    ExportEntity = account.ExportEntity,
                    ExportEntityType = account.ExportEntityType,
                    Changed = true
                });
                // Marking the document type makes ConfirmForm visit it.
                Changed = true;
            }

            /// <summary>
            /// Every line is marked, lines already deleted included, so the save deletes all the
            /// stored rows of the type.
            /// </summary>
            public void DeleteAll()
            {
                foreach (cDocumentTypeAccount account in Accounts)
                {
                    account.Deleted = true;
                    account.Changed = true;
                }
                Changed = true;
            }
        }

        /// <summary>
        /// Wrapper for the session copy of the document types, in code order as loaded.
        /// </summary>
        public class cDocumentTypes
        {
            /// <summary>
            /// Holds every document type read at load; none are added or removed afterwards.
            /// </summary>
            public List<cDocumentType> List = new List<cDocumentType>();
        }

        #endregion

        #region Family groups

        /// <summary>
        /// A family group: a range of family codes, optionally narrowed by a range of sub-family
        /// codes.
        /// </summary>
        public class cFamilyGroup
        {
            public int ID;
            public string Designation;
            /// <summary>
            /// The family code range runs from FromFamilyCode to ToFamilyCode; the sub-family
            /// limits may be null.
            /// </summary>
            public int FromFamilyCode;
            public int ToFamilyCode;
            public int? FromSubFamilyCode;
            public int? ToSubFamilyCode;
            /// <summary>
            /// Changed and Deleted work as on the account lines; a group added through Add is
            /// marked Changed.
            /// </summary>
            public bool Changed;
            public bool Deleted;
        }

        public class cFamilyGroups
        {
            public List<cFamilyGroup> List = new List<cFamilyGroup>();

            /// <summary>
            /// Every list and lookup on the page goes through this method, so deleted groups are
            /// out of sight while they wait for the save.
            /// </summary>
            public IEnumerable<cFamilyGroup> GetAvailable()
            {
                return List.Where(fg => !fg.Deleted);
            }

            /// <summary>
            /// Adds the group as a new one, with an ID above every group's ID.
            /// </summary>
            public void Add(cFamilyGroup familyGroup)
            {
                // Deleted groups also count, so an ID is never reused; for example IDs 2 and 6
                // give 7, and an empty list gives 1; such an ID is then above every stored group's
                // ID that was loaded.
                familyGroup.ID = List.Select(fg => fg.ID).DefaultIfEmpty(0).Max() + 1;
                familyGroup.Changed = true;
                List.Add(familyGroup);
            }
        }

        #endregion

        #region Document types by family group

        /// <summary>
        /// One account line of a document type and family group.
        /// </summary>
        public class cDocumentTypeFamilyGroupAccount
        {
            public int ID;
            public eAccountingInterfaceAccountType AccountType;
            public string Account;
            public string AccountReflected;
            public string TransactionInformation;
            public string CurrentAccountTransactionType;
            public eAccountingInterfaceValueType ValueType;
            public int? TaxFeeRateID;
            public string TaxClass;
            public string TaxClassReverted;
            public byte DepartmentCode;
            public bool? ExportEntity;
            public bool? ExportEntityType;
            public bool Changed;
            public bool Deleted;

            /// <summary>
            /// True when both lines hold the same account definition.
            /// </summary>
            public bool SameAs(cDocumentTypeFamilyGroupAccount other)
            {
                return AccountType == other.AccountType && Account == other.Account && AccountReflected == other.AccountReflected
                    && TransactionInformation == other.TransactionInformation && CurrentAccountTransactionType == other.CurrentAccountTransactionType
                    && ValueType == other.ValueType && TaxFeeRateID == other.TaxFeeRateID && TaxClass == other.TaxClass && TaxClassReverted == other.TaxClassReverted
                    && DepartmentCode == other.DepartmentCode && ExportEntity == other.ExportEntity && ExportEntityType == other.ExportEntityType;
            }
        }

        /// <summary>
        /// The account lines of one document type for one family group (or for the handling and
        /// shipping group, by FamilyGroupType).
        /// </summary>
        public class cDocumentTypeFamilyGroup
        {
            /// <summary>
            /// The stored ID of the document type, copied with its code and designation so the
            /// grids and windows can show them.
            /// </summary>
            public int DocumentTypeID;
            public string DocumentTypeCode;
            public string DocumentTypeDesignation;
            /// <summary>
            /// The family group's session ID, or HandlingShippingFamilyGroupID for handling and
            /// shipping.
            /// </summary>
            public int FamilyGroupID;
            public string FamilyGroupDesignation;
            public bool Changed;
            public List<cDocumentTypeFamilyGroupAccount> Accounts = new List<cDocumentTypeFamilyGroupAccount>();

            /// <summary>
            /// Fixed by the constructor; ConfirmForm takes it to choose between a stored family
            /// group ID and null.
            /// </summary>
            private eAccountingFamilyGroupType familyGroupType;

            public eAccountingFamilyGroupType FamilyGroupType
            {
                get { return familyGroupType; }
            }

            public cDocumentTypeFamilyGroup(eAccountingFamilyGroupType familyGroupType)
            {
                this.familyGroupType = familyGroupType;
            }

            /// <summary>
            /// As on cDocumentType, only lines not marked deleted are shown.
            /// </summary>
            public IEnumerable<cDocumentTypeFamilyGroupAccount> GetVisible()
            {
                return Accounts.Where(a => !a.Deleted);
            }

            /// <summary>
            /// True when a visible line has the same definition, account type included; the ID is
            /// ignored.
            /// </summary>
            public bool ExistsAccount(cDocumentTypeFamilyGroupAccount account)
            {
                return GetVisible().Any(a => a.SameAs(account));
            }

            /// <summary>
            /// Adds a copy of the account as a new line, with an ID above every line's ID.
            /// </summary>
            public void AddAccount(cDocumentTypeFamilyGroupAccount account)
            {
                // As on cDocumentType, the maximum counts deleted lines, so a new ID never reuses
                // one that may still name a stored row.
                Accounts.Add(new cDocumentTypeFamilyGroupAccount
                {
                    ID = Accounts.Select(a => a.ID).DefaultIfEmpty(0).Max() + 1,
                    AccountType = account.AccountType,
                    Account = account.Account,
                    AccountReflected = account.AccountReflected,
                    TransactionInformation = account.TransactionInformation,
                    CurrentAccountTransactionType = account.CurrentAccountTransactionType,
                    ValueType = account.ValueType,
                    TaxFeeRateID = account.TaxFeeRateID,
                    TaxClass = account.TaxClass,
                    TaxClassReverted = account.TaxClassReverted,
                    DepartmentCode = account.DepartmentCode,
                    ExportEntity = account.ExportEntity,
                    ExportEntityType = account.ExportEntityType,
                    Changed = true
                });
                // Marking the entry makes ConfirmForm save it, including an entry that was added
                // empty in GetSelectedDocumentTypeFamilyGroup.
                Changed = true;
            }

            /// <summary>
            /// Every line is marked deleted and changed, so the save removes all stored rows of
            /// this entry.
            /// </summary>
            public void DeleteAll()
            {
                foreach (cDocumentTypeFamilyGroupAccount account in Accounts)
                {
                    account.Deleted = true;
                    account.Changed = true;
                }
                Changed = true;
            }
        }

        /// <summary>
        /// Wrapper for the session copy of the entries; entries are added as pairs are selected and
        /// removed when their family group is deleted.
        /// </summary>
        public class cDocumentTypeFamilyGroups
        {
            public List<cDocumentTypeFamilyGroup> List = new List<cDocumentTypeFamilyGroup>();
        }

        #endregion
    }
}
