/*
 * Edits one account line of a document-type and family-group pair in the accounting interface
 * export setup, working on the group collection that the calling page keeps in session. During
 * init it finds the group from the query string IDs, then either picks the existing account whose
 * ID is PageOperationID or prepares a new account with defaults. On the first request Page_Load
 * fills the dropdowns and BindForm copies the account into the controls, showing or hiding rows by
 * the interface's application type. Confirm copies the controls back into the account, flags the
 * account and group as changed, appends a new account to the group and asks the parent window to
 * refresh.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using DorneTia;
using Web.WebUserControls;
using Web.BusinessFunctions;
using static Web.MFiles.AccountingInterfaceExport;

namespace Web.MFiles
{
    public partial class AccountingInterfaceDocumentTypeFamilyGroupAccountEdit : WebUIBasePage
    {
        /// <summary>
        /// These three fields are rebuilt on every request and replaced during OnInit; if loading
        /// stops early, the defaults stay in place for the rest of the request, including a Family
        /// group type.
        /// </summary>
        private cDocumentTypeFamilyGroups DocumentTypeFamilyGroups = new cDocumentTypeFamilyGroups();
        private cDocumentTypeFamilyGroup DocumentTypeFamilyGroup = new cDocumentTypeFamilyGroup(eAccountingFamilyGroupType.Family);
        private cDocumentTypeFamilyGroupAccount DocumentTypeFamilyGroupAccount = new cDocumentTypeFamilyGroupAccount();

        /// <summary>
        /// Looked up once per request in OnInit and passed as both currency arguments when the tax
        /// rate list is filled.
        /// </summary>
        private Currency localCurrency;
        /// <summary>
        /// Holds the tax that owns the stored rate when editing, and is replaced whenever the tax
        /// dropdown is handled; Page_Load uses it to keep an inactive tax selectable.
        /// </summary>
        private TaxFee SelectedTaxFee;

        public override string PageOptionID
        {
            get
            {
                return "fileAccountingInterfaceExport";
            }
        }

        /// <summary>
        /// Loading runs here rather than in Page_Load so that the account is already resolved on
        /// postbacks before the Confirm handler and the dropdown change handlers run.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            base.OnInit(e);
            BFCurrency bfc = new BFCurrency(CompanyDatabase);
            localCurrency = bfc.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);

            LoadDocumentTypeFamilyGroup();
        }

        private void LoadDocumentTypeFamilyGroup()
        {
            // The calling page must have stored the collection under this key; without it the
            // window is closed and nothing else is loaded.
            if (Session["AccountingInterfaceExportDocumentTypesFamilyGroup"] != null)
            {
                DocumentTypeFamilyGroups = (cDocumentTypeFamilyGroups)Session["AccountingInterfaceExportDocumentTypesFamilyGroup"];
            }
            else
            {
                Window.Close();
                return;
            }

            int DocumentTypeID;
            int FamilyGroupID;

            // Both IDs must parse as integers, otherwise the window is closed.
            if (!Int32.TryParse(Request.QueryString["documentTypeID"], out DocumentTypeID))
            {
                Window.Close();
                return;
            }

            if (!Int32.TryParse(Request.QueryString["familyGroupID"], out FamilyGroupID))
            {
                Window.Close();
                return;
            }

            // The pair is expected to exist in the session list; First() throws when nothing
            // matches.
            DocumentTypeFamilyGroup = DocumentTypeFamilyGroups.List.Where(dtfg => dtfg.DocumentTypeID == DocumentTypeID && dtfg.FamilyGroupID == FamilyGroupID).First();

            // A non-null PageOperationID means edit mode; the account is looked up among the
            // group's visible accounts, and if none matches, the newly constructed account is kept
            // without the defaults set below.
            if (PageOperationID != null)
            {
                var docTypeFamilyGroups = DocumentTypeFamilyGroup.GetVisible().Where(dtfg => dtfg.ID == PageOperationID);

                if (docTypeFamilyGroups.Any())
                {
                    DocumentTypeFamilyGroupAccount = docTypeFamilyGroups.First();

                    if (DocumentTypeFamilyGroupAccount.TaxFeeRateID != null)
                    {
                        // Resolves the tax that owns the stored rate so that the tax dropdown can
                        // be preselected and kept even when that tax is inactive.
                        var taxFeeRates =
                            from tfr in CompanyDatabase.TaxFeeRates
                            join tf in CompanyDatabase.TaxFees on tfr.TaxFeeID equals tf.ID
                            where tfr.ID == DocumentTypeFamilyGroupAccount.TaxFeeRateID
                            select tf;

                        if (taxFeeRates.Any())
                        {
                            SelectedTaxFee = taxFeeRates.First();
                        }
                    }
                }
            }
            else
            {
                // Defaults for a new account: financial account, debit, value taken as the total
                // with taxes.
                DocumentTypeFamilyGroupAccount.AccountType = eAccountingInterfaceAccountType.Financial;
                DocumentTypeFamilyGroupAccount.CurrentAccountTransactionType = "D"; //Debit
                DocumentTypeFamilyGroupAccount.ValueType = eAccountingInterfaceValueType.TotalWithTaxes;
                DocumentTypeFamilyGroupAccount.TaxClass = null;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The lists are built only once, and view state keeps them and their selections across
            // postbacks.
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Users who cannot edit keep only the Cancel button, which is relabelled as Exit.
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                // Item values are the enum's byte values as strings, which the handlers read back
                // with Convert.ToByte.
                ddlAccountType.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceAccountTypeFinancial"), ((byte)eAccountingInterfaceAccountType.Financial).ToString()));
                ddlAccountType.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceAccountTypeAnalitic"), ((byte)eAccountingInterfaceAccountType.Analitic).ToString()));
                ddlAccountType.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceAccountTypeCostCenter"), ((byte)eAccountingInterfaceAccountType.CostCenter).ToString()));
                ddlAccountType.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceAccountTypeFunctionalPlan"), ((byte)eAccountingInterfaceAccountType.FunctionalPlan).ToString()));
                ddlAccountType.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceAccountTypeFlux"), ((byte)eAccountingInterfaceAccountType.Flux).ToString()));

                ddlCurrentAccountTransactionType.Items.Add(new ListItem(Resource.GetString("CurrentAccountTransactionTypeDebit"), "D"));
                ddlCurrentAccountTransactionType.Items.Add(new ListItem(Resource.GetString("CurrentAccountTransactionTypeCredit"), "C"));

                ddlValueType.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceValueTypeTotalWithTaxes"), ((byte)eAccountingInterfaceValueType.TotalWithTaxes).ToString()));
                ddlValueType.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceValueTypeTotalWithoutTaxes"), ((byte)eAccountingInterfaceValueType.TotalWithoutTaxes).ToString()));
                ddlValueType.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceValueTypeTotalTaxesApplied"), ((byte)eAccountingInterfaceValueType.TotalTaxesApplied).ToString()));
                // The five rate-specific value types are offered only for Family groups.
                if (DocumentTypeFamilyGroup.FamilyGroupType == eAccountingFamilyGroupType.Family)
                {
                    ddlValueType.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceValueTypeTotalWithoutTaxesFromSpecifiedTaxRate"), ((byte)eAccountingInterfaceValueType.TotalWithoutTaxesFromSpecifiedTaxRate).ToString()));
                    ddlValueType.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceValueTypeTotalTaxesFromSpecifiedTaxRate"), ((byte)eAccountingInterfaceValueType.TotalTaxesFromSpecifiedTaxRate).ToString()));
                    ddlValueType.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceValueTypeAverageCostPriceFromSpecifiedTaxRateExcluded"), ((byte)eAccountingInterfaceValueType.AverageCostPriceFromSpecifiedTaxRateExcluded).ToString()));
                    ddlValueType.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceValueTypeAverageCostPriceFromSpecifiedTaxRateIncluded"), ((byte)eAccountingInterfaceValueType.AverageCostPriceFromSpecifiedTaxRateIncluded).ToString()));
                    ddlValueType.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceValueTypeTotalCalculatedTaxesFromSpecifiedTaxRate"), ((byte)eAccountingInterfaceValueType.TotalCalculatedTaxesFromSpecifiedTaxRate).ToString()));
                }

                // Taxes are listed in ApplyOrder; an inactive tax is added only when it is the one
                // already stored, and its name is prefixed with "*" to mark it.
                foreach (TaxFee taxFee in CompanyDatabase.TaxFees.OrderBy(tf => tf.ApplyOrder))
                {
                    if (taxFee.IsActive || SelectedTaxFee != null && taxFee.ID == SelectedTaxFee.ID)
                    {
                        ddlTaxFee.Items.Add(new ListItem((!taxFee.IsActive ? "*" : "") + taxFee.Designation, taxFee.ID.ToString()));
                    }
                }

                BindForm();
            }

            // Runs on every request so that Escape always closes the window.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void BindForm()
        {
            // Reads the first accounting interface row to decide which optional rows apply.
            AccountingInterface accountingInterface = CompanyDatabase.AccountingInterfaces.First();
            Global.SetSafeDropdownValue(ref ddlAccountType, (int)DocumentTypeFamilyGroupAccount.AccountType);
            txtAccount.Text = DocumentTypeFamilyGroupAccount.Account;
            txtTransactionInformation.Text = DocumentTypeFamilyGroupAccount.TransactionInformation;
            Global.SetSafeDropdownValue(ref ddlCurrentAccountTransactionType, DocumentTypeFamilyGroupAccount.CurrentAccountTransactionType);
            Global.SetSafeDropdownValue(ref ddlValueType, (int)DocumentTypeFamilyGroupAccount.ValueType);
            if (SelectedTaxFee != null)
            {
                Global.SetSafeDropdownValue(ref ddlTaxFee, SelectedTaxFee.ID);
            }
            txtAccountReflected.Text = DocumentTypeFamilyGroupAccount.AccountReflected;
            txtTaxClass.Text = DocumentTypeFamilyGroupAccount.TaxClass;
            txtTaxClassReverted.Text = DocumentTypeFamilyGroupAccount.TaxClassReverted;
            // DepartmentCode is written back as a byte on Confirm, so a blank code appears here as
            // "0".
            txtDepartmentCode.Text = DocumentTypeFamilyGroupAccount.DepartmentCode.ToString();

            // A null value leaves the dropdown on its initial item; the same applies to
            // ExportEntityType below.
            if (DocumentTypeFamilyGroupAccount.ExportEntity.HasValue)
                Global.SetSafeDropdownValue(ref ddlExportEntity, (DocumentTypeFamilyGroupAccount.ExportEntity.Value) ? 1 : 0);

            if (DocumentTypeFamilyGroupAccount.ExportEntityType.HasValue)
                Global.SetSafeDropdownValue(ref ddlExportEntityType, (DocumentTypeFamilyGroupAccount.ExportEntityType.Value) ? 1 : 0);

            // The change handlers are called directly so that the tax row visibility and the rate
            // list match the bound values. The tax handler must run after the tax dropdown is set,
            // because it fills the rates for whatever tax is selected at that moment.
            ddlValueType_SelectedIndexChanged(null, null);
            ddlTaxFee_SelectedIndexChanged(null, null);

            // Account type, reverted tax class and the entity export options apply only to the
            // Primavera interfaces.
            bool visibilityDocumentTypeFamilyGroupAccountsFields = (accountingInterface.ApplicationType == (byte)eAccountingInterfaceApplicationType.PrimaveraLP75 ||
                                                                    accountingInterface.ApplicationType == (byte)eAccountingInterfaceApplicationType.PrimaveraLP9);

            TRAccountType.Visible = visibilityDocumentTypeFamilyGroupAccountsFields;
            TRTaxClassReverted.Visible = visibilityDocumentTypeFamilyGroupAccountsFields;

            // The department code applies only to the Sage interface.
            TRDepartmentCode.Visible = accountingInterface.ApplicationType == (byte)eAccountingInterfaceApplicationType.Sage;

            TRExportEntity.Visible = visibilityDocumentTypeFamilyGroupAccountsFields;
            TRExportEntityType.Visible = visibilityDocumentTypeFamilyGroupAccountsFields;
            
            if (visibilityDocumentTypeFamilyGroupAccountsFields)
                ddlAccountType.Focus();
            else
                txtAccount.Focus();
        }

        /// <summary>
        /// The tax and rate row is shown only for value types that IsTaxVisibleForValueType
        /// accepts.
        /// </summary>
        protected void ddlValueType_SelectedIndexChanged(object sender, EventArgs e)
        {
            TRTax.Visible = AccountingInterfaceExport.IsTaxVisibleForValueType((eAccountingInterfaceValueType)Convert.ToByte(ddlValueType.SelectedValue));
        }

        protected void ddlTaxFee_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The rate list is cleared first, so it stays empty when there is no tax to select.
            ddlTaxFeeRate.Items.Clear();

            if (ddlTaxFee.SelectedIndex >= 0)
            {
                // The selected tax is reloaded from the database, and SelectedTaxFee is replaced
                // by it. Rates are filled for the current working date, the customer entity type
                // and the local currency, and the stored TaxFeeRateID is passed along with them.
                var taxes = CompanyDatabase.TaxFees.Where(tf => tf.ID == Convert.ToInt32(ddlTaxFee.SelectedValue));

                if (taxes.Any())
                {
                    SelectedTaxFee = taxes.First();
                    BFTax bft = new BFTax(CompanyDatabase, generalConfiguration);
                    bft.FillTaxFeeRatesForTaxFee(ref ddlTaxFeeRate, SelectedTaxFee, Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company), eEntityType.Customer, localCurrency, localCurrency, DocumentTypeFamilyGroupAccount.TaxFeeRateID, null, null, null, null);
                }
            }
        }

        private void wucButton_OnCommand(String command, String argument)
        {
            // Only the Confirm command is handled; Cancel closes the window through client script.
            if (command == "Confirm")
            {
                DocumentTypeFamilyGroupAccount.AccountType = (eAccountingInterfaceAccountType)Convert.ToByte(ddlAccountType.SelectedValue);
                DocumentTypeFamilyGroupAccount.Account = txtAccount.Text;
                // Transaction information is stored in upper case, for example "sale" becomes
                // "SALE".
                DocumentTypeFamilyGroupAccount.TransactionInformation = txtTransactionInformation.Text.ToUpper();
                DocumentTypeFamilyGroupAccount.CurrentAccountTransactionType = ddlCurrentAccountTransactionType.SelectedValue;
                DocumentTypeFamilyGroupAccount.ValueType = (eAccountingInterfaceValueType)Convert.ToByte(ddlValueType.SelectedValue);
                // The rate is cleared before being set, so an account whose value type no longer
                // uses taxes does not keep an old rate.
                DocumentTypeFamilyGroupAccount.TaxFeeRateID = null;
                if (ddlTaxFeeRate.SelectedIndex >= 0 && AccountingInterfaceExport.IsTaxVisibleForValueType((eAccountingInterfaceValueType)Convert.ToByte(ddlValueType.SelectedValue)))
                {
                    DocumentTypeFamilyGroupAccount.TaxFeeRateID = Convert.ToInt32(ddlTaxFeeRate.SelectedValue);
                }
                DocumentTypeFamilyGroupAccount.AccountReflected = txtAccountReflected.Text;
                DocumentTypeFamilyGroupAccount.TaxClass = txtTaxClass.Text;
                DocumentTypeFamilyGroupAccount.TaxClassReverted = txtTaxClassReverted.Text;
                // Both flags are set on the objects reached from the session collection, so the
                // parent page can see what was edited.
                DocumentTypeFamilyGroupAccount.Changed = true;
                DocumentTypeFamilyGroup.Changed = true;

                Byte departmentCode = 0;
                // If parsing fails, departmentCode ends as 0; for example "" or "300", which does
                // not fit in a byte, both give 0.
                Byte.TryParse(txtDepartmentCode.Text, out departmentCode);
                DocumentTypeFamilyGroupAccount.DepartmentCode = departmentCode;

                // An empty selection stores null, "1" stores true and any other value stores
                // false; the same mapping is used for ExportEntityType.
                if (ddlExportEntity.SelectedValue != "")
                    DocumentTypeFamilyGroupAccount.ExportEntity = (ddlExportEntity.SelectedValue == "1") ? true : false;
                else
                    DocumentTypeFamilyGroupAccount.ExportEntity = null;

                if (ddlExportEntityType.SelectedValue != "")
                    DocumentTypeFamilyGroupAccount.ExportEntityType = (ddlExportEntityType.SelectedValue == "1") ? true : false;
                else
                    DocumentTypeFamilyGroupAccount.ExportEntityType = null;

                // An ID of zero or less marks a new account, which is added to the group here; an
                // existing account is already in the group's list and is changed in place.
                if (DocumentTypeFamilyGroupAccount.ID <= 0)
                {
                    DocumentTypeFamilyGroup.AddAccount(DocumentTypeFamilyGroupAccount);
                }
                // Calls Refresh() in the parent window so that it shows the changed accounts.
                Window.ExecuteJavascript(Window.ParentID, "Refresh();", Window.ID);
            }
        }
    }
}
