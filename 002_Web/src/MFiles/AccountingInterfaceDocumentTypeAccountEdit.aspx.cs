/*
 * Edits one account line of an accounting-interface export document type, working on objects kept
 * in session state. Each request, OnInit reloads the document-type collection from session, finds
 * the type from the query string, and either finds the account by PageOperationID or prepares a
 * new one with defaults. On the first request Page_Load fills the dropdowns and BindForm copies
 * the account into the controls. The selection handlers toggle rows and reload tax rates. Confirm
 * writes the controls back into the same session objects, adds a new account to its type, and asks
 * the parent window to refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Linq;
using DorneTia;
using Web.WebUserControls;

namespace Web.MFiles
{
    public partial class AccountingInterfaceDocumentTypeAccountEdit : WebUIBasePage
    {
        /// <summary>
        /// These start as blank instances. LoadDocumentType replaces DocumentTypes and
        /// DocumentType, and replaces DocumentTypeAccount only when an existing account is found.
        /// Otherwise the blank account is the one a confirm adds.
        /// </summary>
        AccountingInterfaceExport.cDocumentTypes DocumentTypes = new AccountingInterfaceExport.cDocumentTypes();
        AccountingInterfaceExport.cDocumentType DocumentType = new AccountingInterfaceExport.cDocumentType();
        AccountingInterfaceExport.cDocumentTypeAccount DocumentTypeAccount = new AccountingInterfaceExport.cDocumentTypeAccount();
        /// <summary>
        /// These three are set in OnInit and LoadDocumentType on every request, including
        /// postbacks, because page fields do not survive between requests.
        /// </summary>
        Currency localCurrency;
        TaxFee selectedTaxFee;
        AccountingInterface accountingInterface;

        protected override void OnInit(EventArgs e)
        {
            // The Confirm handler is wired on every request, since event subscriptions are not
            // kept across postbacks.
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;

            base.OnInit(e);

            // The local currency is later passed as both currency arguments when tax rates are
            // filled.
            localCurrency = (new BusinessFunctions.BFCurrency(CompanyDatabase)).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            // First() throws when the table has no rows, so at least one accounting interface must
            // exist.
            accountingInterface = CompanyDatabase.AccountingInterfaces.First();

            // Runs before Page_Load and the button event, so Confirm edits the very objects held
            // in session.
            LoadDocumentType();
        }

        public override string PageOptionID
        {
            get
            {
                return "fileAccountingInterfaceExport";
            }
        }

        /// <summary>
        /// Without the session collection or a numeric documentTypeID, the window is closed and the
        /// fields keep their blank instances.
        /// </summary>
        private void LoadDocumentType()
        {
            int DocumentTypeID;

            if (Session["AccountingInterfaceExportDocumentTypes"] != null)
            {
                DocumentTypes = (AccountingInterfaceExport.cDocumentTypes)Session["AccountingInterfaceExportDocumentTypes"];
            }
            else
            {
                Window.Close();
                return;
            }

            if (!int.TryParse(Request.QueryString["documentTypeID"], out DocumentTypeID))
            {
                Window.Close();
                return;
            }

            // First() throws if the collection has no type with this ID.
            DocumentType = DocumentTypes.List.Where(dt => dt.ID == DocumentTypeID).First();

            // A null PageOperationID means a new account is being created.
            if (PageOperationID != null)
            {
                // Only accounts returned by GetVisible are searched. If none matches,
                // DocumentTypeAccount stays the blank instance.
                IEnumerable<AccountingInterfaceExport.cDocumentTypeAccount> documentTypeAccounts = DocumentType.GetVisible().Where(fg => fg.ID == PageOperationID);

                if (documentTypeAccounts.Any())
                {
                    DocumentTypeAccount = documentTypeAccounts.First();

                    if (DocumentTypeAccount.TaxFeeRateID.HasValue)
                    {
                        Table<TaxFeeRate> TaxFeeRates = CompanyDatabase.TaxFeeRates;
                        Table<TaxFee> TaxFees = CompanyDatabase.TaxFees;

                        // Joins the saved rate to its tax fee to find which tax it belongs to.
                        // Page_Load can then list that tax even if it is inactive, and BindForm
                        // can preselect it.
                        IQueryable<TaxFee> _TaxFees = TaxFeeRates.Join(TaxFees, tfr => tfr.TaxFeeID, tf => tf.ID, (tfr, tf) => new { tfr, tf }).Where(h__TransparentIdentifier0 => h__TransparentIdentifier0.tfr.ID == DocumentTypeAccount.TaxFeeRateID).Select(h__TransparentIdentifier0 => h__TransparentIdentifier0.tf);

                        if (_TaxFees.Any())
                        {
                            selectedTaxFee = _TaxFees.First();

                            return;
                        }
                    }
                }
            }
            else
            {
                // A new account defaults to debit ("D") and to the total-with-taxes value type.
                DocumentTypeAccount.CurrentAccountTransactionType = "D";
                DocumentTypeAccount.ValueType = eAccountingInterfaceValueType.TotalWithTaxes;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The lists are built only once. On postbacks their items and selections come back
            // from view state.
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Cancel closes the window on the client, with no server round trip.
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Users who cannot edit get no Confirm button, and Cancel becomes Exit.
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                ddlCurrentAccountTransactionType.Items.Add(new ListItem(Resource.GetString("CurrentAccountTransactionTypeDebit"), "D"));
                ddlCurrentAccountTransactionType.Items.Add(new ListItem(Resource.GetString("CurrentAccountTransactionTypeCredit"), "C"));

                // Each item's value is the byte of an eAccountingInterfaceValueType member.
                // BindForm and Confirm convert between these strings and the enum. The order on
                // screen does not follow the numbers: 7 and 9 come before 8.
                ddlValueType.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceValueTypeTotalWithTaxes"), ((byte)0).ToString()));
                ddlValueType.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceValueTypeTotalWithoutTaxes"), ((byte)1).ToString()));
                ddlValueType.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceValueTypeTotalTaxesApplied"), ((byte)2).ToString()));
                ddlValueType.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceValueTypeTotalWithoutTaxesFromSpecifiedTaxRate"), ((byte)3).ToString()));
                ddlValueType.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceValueTypeTotalTaxesFromSpecifiedTaxRate"), ((byte)4).ToString()));
                ddlValueType.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceValueTypeDifferenceBetweenDocumentTotalWithoutTaxesAndDetailsWithoutTaxes"), ((byte)7).ToString()));
                ddlValueType.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceValueTypeDifferenceBetweenDocumentTotalWithoutTaxesAndDetailsWithoutTaxesFromSpecifiedTaxRate"), ((byte)9).ToString()));
                ddlValueType.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceValueTypeDifferenceBetweenDocumentTotalAppliedTaxesAndDetailsAppliedTaxesFromSpecifiedTaxRate"), ((byte)8).ToString()));

                // Value 12 is offered only for Sage; the other types never list it.
                if (accountingInterface.ApplicationType == ((byte)eAccountingInterfaceApplicationType.Sage))
                {
                    ddlValueType.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceValueTypeDifferenceBetweenDocumentTotalWithoutTaxesPlusTaxesDocumentTotal"), ((byte)12).ToString()));
                }

                ddlValueType.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceValueTypeTotalCalculatedTaxesFromSpecifiedTaxRate"), ((byte)10).ToString()));
                ddlValueType.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceValueTypePaymentType"), ((byte)13).ToString()));
                // The tip designation from configuration is formatted into the label text.
                ddlValueType.Items.Add(new ListItem(string.Format(Resource.GetString("AccountingInterfaceValueTypeTotalWithTip"), generalConfiguration.POSTipDesignationText), ((byte)14).ToString()));
                ddlValueType.Items.Add(new ListItem(string.Format(Resource.GetString("AccountingInterfaceValueTypeTotalTipValue"), generalConfiguration.POSTipDesignationText), ((byte)15).ToString()));
                ddlValueType.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceValueTypePaymentTypeExcludingExchange"), ((byte)16).ToString()));

                foreach (TaxFee taxFee in CompanyDatabase.TaxFees.OrderBy(tf => tf.ApplyOrder))
                {
                    // Inactive taxes are skipped unless one is the tax of the saved rate. That tax
                    // is then listed with a leading "*" so the saved choice can still be selected.
                    if (taxFee.IsActive ||
                        (selectedTaxFee != null && taxFee.ID == selectedTaxFee.ID))
                    {
                        ddlTaxFee.Items.Add(new ListItem((!taxFee.IsActive ? "*" : "") + taxFee.Designation, taxFee.ID.ToString()));
                    }
                }

                foreach (PaymentType paymentType in CompanyDatabase.PaymentTypes.OrderBy(pt => pt.Designation))
                {
                    // An inactive payment type is listed only when it is the account's saved one.
                    // Unlike taxes, it gets no marker.
                    if (!paymentType.IsActive && paymentType.ID != DocumentTypeAccount.PaymentTypeID)
                    {
                        continue;
                    }

                    ddlPaymentType.Items.Add(new ListItem(paymentType.Designation, paymentType.ID.ToString()));
                }

                // Must come after the lists are filled, so the saved values can be matched to
                // existing items.
                BindForm();
            }

            // Registered on every request so Escape always closes the window.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Copies the account into the controls. It then shows or hides rows by value type and by
        /// accounting application.
        /// </summary>
        private void BindForm()
        {
            txtAccount.Text = DocumentTypeAccount.Account;
            txtTransactionInformation.Text = DocumentTypeAccount.TransactionInformation;

            Global.SetSafeDropdownValue(ref ddlCurrentAccountTransactionType, DocumentTypeAccount.CurrentAccountTransactionType);
            // Cast to byte so it matches the numeric item values set in Page_Load.
            Global.SetSafeDropdownValue(ref ddlValueType, (byte)DocumentTypeAccount.ValueType);

            if (selectedTaxFee != null)
            {
                Global.SetSafeDropdownValue(ref ddlTaxFee, selectedTaxFee.ID);
            }

            txtAccountReflected.Text = DocumentTypeAccount.AccountReflected;
            txtTaxClass.Text = DocumentTypeAccount.TaxClass;
            txtTaxClassReverted.Text = DocumentTypeAccount.TaxClassReverted;

            // DepartmentCode is a byte, so a new account shows "0".
            txtDepartmentCode.Text = DocumentTypeAccount.DepartmentCode.ToString();

            if (DocumentTypeAccount.ExportEntity.HasValue)
            {
                // ExportEntity is a nullable bool. True selects value 1 and false selects 0. Null
                // leaves the dropdown as it is, and Confirm turns an empty selection back into
                // null.
                Global.SetSafeDropdownValue(ref ddlExportEntity, DocumentTypeAccount.ExportEntity.Value ? 1 : 0);
            }

            if (DocumentTypeAccount.ExportEntityType.HasValue)
            {
                Global.SetSafeDropdownValue(ref ddlExportEntityType, DocumentTypeAccount.ExportEntityType.Value ? 1 : 0);
            }

            if (DocumentTypeAccount.PaymentTypeID.HasValue)
            {
                Global.SetSafeDropdownValue(ref ddlPaymentType, DocumentTypeAccount.PaymentTypeID.Value);
            }

            // The handlers are called directly, with null arguments. This sets the tax and payment
            // rows for the bound value type and fills the rate list for the tax just preselected.
            ddlValueType_SelectedIndexChanged(null, null);
            ddlTaxFee_SelectedIndexChanged(null, null);

            // The reverted tax class and the export-entity rows apply only to the two PrimaveraLP
            // types. The department code row applies only to Sage.
            TRTaxClassReverted.Visible = (accountingInterface.ApplicationType == ((byte)eAccountingInterfaceApplicationType.PrimaveraLP75) ||
                                          accountingInterface.ApplicationType == ((byte)eAccountingInterfaceApplicationType.PrimaveraLP9));

            TRDepartmentCode.Visible = (accountingInterface.ApplicationType == ((byte)eAccountingInterfaceApplicationType.Sage));

            TRExportEntity.Visible = (accountingInterface.ApplicationType == ((byte)eAccountingInterfaceApplicationType.PrimaveraLP75) ||
                                     accountingInterface.ApplicationType == ((byte)eAccountingInterfaceApplicationType.PrimaveraLP9));

            TRExportEntityType.Visible = (accountingInterface.ApplicationType == ((byte)eAccountingInterfaceApplicationType.PrimaveraLP75) ||
                                         accountingInterface.ApplicationType == ((byte)eAccountingInterfaceApplicationType.PrimaveraLP9));

            txtAccount.Focus();
        }

        protected void ddlValueType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected value is the enum's byte as a string, as written in Page_Load.
            eAccountingInterfaceValueType valueType = (eAccountingInterfaceValueType)Convert.ToByte(ddlValueType.SelectedValue);

            TRTax.Visible = AccountingInterfaceExport.IsTaxVisibleForValueType(valueType);

            // The payment type row is shown only for the two payment-type value types.
            TRPaymentType.Visible = (valueType == eAccountingInterfaceValueType.PaymentType ||
                                     valueType == eAccountingInterfaceValueType.PaymentTypeExcludingExchange);
        }

        protected void ddlTaxFee_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cleared first so rates from the previously selected tax do not remain when the tax
            // changes or has no match.
            ddlTaxFeeRate.Items.Clear();

            if (ddlTaxFee.SelectedIndex >= 0)
            {
                IQueryable<TaxFee> _taxFee = CompanyDatabase.TaxFees.Where(tf => tf.ID == Convert.ToInt32(ddlTaxFee.SelectedValue));

                if (_taxFee.Any())
                {
                    // Updates selectedTaxFee to the tax now chosen in the dropdown.
                    selectedTaxFee = _taxFee.First();

                    BusinessFunctions.BFTax bfTax = new BusinessFunctions.BFTax(CompanyDatabase, generalConfiguration);

                    // Fills the rate list for that tax as of the current working date, for a
                    // customer, in local currency. It also passes the account's saved
                    // TaxFeeRateID.
                    bfTax.FillTaxFeeRatesForTaxFee(ref ddlTaxFeeRate, selectedTaxFee, Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company), eEntityType.Customer, localCurrency, localCurrency, DocumentTypeAccount.TaxFeeRateID, null, null, null, null);
                }
            }
        }

        /// <summary>
        /// Only the "Confirm" command is handled. It changes the in-memory session objects and
        /// nothing else here.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                DocumentTypeAccount.Account = txtAccount.Text;
                // Transaction information is always stored in upper case.
                DocumentTypeAccount.TransactionInformation = txtTransactionInformation.Text.ToUpper();

                DocumentTypeAccount.CurrentAccountTransactionType = ddlCurrentAccountTransactionType.SelectedValue;
                DocumentTypeAccount.ValueType = (eAccountingInterfaceValueType)Convert.ToByte(ddlValueType.SelectedValue);

                // Reset first, so a rate is kept only when one is selected and the chosen value
                // type shows the tax row. Switching to a value type that hides the row clears any
                // earlier rate.
                DocumentTypeAccount.TaxFeeRateID = null;

                if (ddlTaxFeeRate.SelectedIndex >= 0 && AccountingInterfaceExport.IsTaxVisibleForValueType((eAccountingInterfaceValueType)Convert.ToByte(ddlValueType.SelectedValue)))
                {
                    DocumentTypeAccount.TaxFeeRateID = Convert.ToInt32(ddlTaxFeeRate.SelectedValue);
                }

                DocumentTypeAccount.AccountReflected = txtAccountReflected.Text;
                DocumentTypeAccount.TaxClass = txtTaxClass.Text;
                DocumentTypeAccount.TaxClassReverted = txtTaxClassReverted.Text;

                // An empty selection stores null. "1" stores true, and any other value stores
                // false.
                if (ddlExportEntity.SelectedValue != "")
                {
                    DocumentTypeAccount.ExportEntity = (ddlExportEntity.SelectedValue == "1" ? true : false);
                }
                else
                {
                    DocumentTypeAccount.ExportEntity = null;
                }

                if (ddlExportEntityType.SelectedValue != "")
                {
                    DocumentTypeAccount.ExportEntityType = (ddlExportEntityType.SelectedValue == "1" ? true : false);
                }
                else
                {
                    DocumentTypeAccount.ExportEntityType = null;
                }

                // Like the tax rate, the payment type is kept only for the two payment-type value
                // types. Otherwise it is cleared.
                DocumentTypeAccount.PaymentTypeID = null;

                if (ddlPaymentType.SelectedIndex >= 0)
                {
                    if (Convert.ToByte(ddlValueType.SelectedValue) == ((byte)eAccountingInterfaceValueType.PaymentType) ||
                        Convert.ToByte(ddlValueType.SelectedValue) == ((byte)eAccountingInterfaceValueType.PaymentTypeExcludingExchange))
                    {
                        DocumentTypeAccount.PaymentTypeID = Convert.ToInt32(ddlPaymentType.SelectedValue);
                    }
                }

                // Session Info
                DocumentTypeAccount.Changed = true;
                // The document type is flagged too, so the change to one of its accounts is
                // visible at the type level.
                DocumentType.Changed = true;

                // The field is passed directly as the out target. Text that is not numeric or
                // exceeds 255 stores 0.
                byte.TryParse(txtDepartmentCode.Text, out DocumentTypeAccount.DepartmentCode);

                // An ID of zero or less marks an account not yet in the type, so it is added. An
                // existing account was taken from the type's own list and has already been changed
                // in place.
                if (DocumentTypeAccount.ID <= 0)
                {
                    DocumentType.AddAccount(DocumentTypeAccount);
                }

                // Runs Refresh() in the parent window so it shows the changed session data.
                Window.ExecuteJavascript(Window.ParentID, "Refresh();", Window.ID);
            }
        }
    }
}
