/*
 * Edits one store record and its terminal configurations. The store is loaded during OnInit on
 * every request, shown in the form on the first request, and written back when Confirm is pressed.
 * Insert, Clone and any other operation share one path, split by PageOperation. Insert and clone
 * add a new row under a typed, upper-cased code that must not already exist, while other
 * operations keep the stored code and update the loaded row. Family and service zone codes are
 * checked against the company database as the user types and again on save, and both are required.
 * Terminal assignments come from a list held in Session or, on clone, are copied from the source
 * store, and they are saved after the store row so that the row's ID can be used.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DorneTia;
using Web.WebUserControls;

namespace Web.SYVIRIO
{
    public class StoreEdit : WebUIBasePage
    {
        #region Controls

        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.WebControls.Label lblIsActive;
        protected System.Web.UI.WebControls.CheckBox cbIsActive;
        protected System.Web.UI.WebControls.Label lblCode;
        protected System.Web.UI.WebControls.TextBox txtCode;
        protected System.Web.UI.WebControls.Label lblDesignation;
        protected System.Web.UI.WebControls.TextBox txtDesignation;
        protected System.Web.UI.WebControls.Label lblInvoiceDocumentTypeCode;
        protected System.Web.UI.WebControls.DropDownList ddlInvoiceDocumentType;
        protected System.Web.UI.WebControls.Label lblCreditNoteDocumentTypeCode;
        protected System.Web.UI.WebControls.DropDownList ddlCreditNoteDocumentType;
        protected System.Web.UI.WebControls.Label lblTransportDocumentTypeCode;
        protected System.Web.UI.WebControls.DropDownList ddlTransportDocumentType;
        protected System.Web.UI.HtmlControls.HtmlTableRow TRInvoiceElectronicDocumentType;
        protected System.Web.UI.WebControls.Label lblInvoiceElectronicDocumentType;
        protected System.Web.UI.WebControls.DropDownList ddlInvoiceElectronicDocumentType;
        protected System.Web.UI.HtmlControls.HtmlTableRow TRCreditNoteElectronicDocumentType;
        protected System.Web.UI.WebControls.Label lblCreditNoteElectronicDocumentType;
        protected System.Web.UI.WebControls.DropDownList ddlCreditNoteElectronicDocumentType;
        protected System.Web.UI.WebControls.Label lblFamilyCode;
        protected System.Web.UI.WebControls.TextBox txtFamilyCode;
        protected Web.WebUserControls.wucHelpList wucHLFamilyCode;
        protected System.Web.UI.WebControls.CustomValidator rfvFamilyCode;
        protected System.Web.UI.WebControls.Label lblFamilyDesignation;
        protected System.Web.UI.WebControls.Label lblServiceZoneCode;
        protected System.Web.UI.WebControls.TextBox txtServiceZoneCode;
        protected Web.WebUserControls.wucHelpList wucHLServiceZoneCode;
        protected System.Web.UI.WebControls.CustomValidator rfvServiceZoneCode;
        protected System.Web.UI.WebControls.Label lblServiceZoneDesignation;
        protected System.Web.UI.UpdatePanel UpdatePanel3;
        protected Web.WebUserControls.wucButton wucButtonTerminals;
        protected Web.WebUserControls.wucButton wucButtonConfirm;
        protected Web.WebUserControls.wucButton wucButtonCancel;
        protected Web.WebUserControls.wucMessagePanel wucMessagePanel1;

        #endregion

        /// <summary>
        /// LoadStore replaces this with the tracked database row when PageOperationID finds one;
        /// otherwise this new instance is the one that gets filled and inserted.
        /// </summary>
        private DorneTia.Store store = new DorneTia.Store();

        #region Properties

        /// <summary>
        /// Both store pages return the same option ID.
        /// </summary>
        public override string PageOptionID
        {
            get { return "mwiStores"; }
        }

        #endregion

        #region Web Form Designer generated code
        /// <summary>
        /// The button handlers are attached and the store is loaded here, before Page_Load and
        /// before postback events run, so BindForm and ConfirmForm both work on the store of the
        /// current request. Only Terminals and Confirm are wired to the handler; Cancel runs a
        /// client-side close script set in Page_Load.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            this.wucButtonTerminals.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            this.wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);

            base.OnInit(e);

            LoadStore();

            AddCSS(CurrentSession.Style.FileList);
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // The panel is cleared on every request so that a message from an earlier postback is
            // not shown again.
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                // Clears any terminal list left in Session by an earlier visit, so that
                // ConfirmForm does not apply terminal entries belonging to another store.
                RemoveAllStoreSessions();

                // The command names passed to InitButton here are the ones wucButton_OnCommand
                // switches on.
                wucButtonTerminals.InitButton("Terminals", "", WebUserControls.wucButton.eType.Orange, WebUserControls.wucButton.eState.Enable);
                wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Without edit rights there is no Confirm button, so ConfirmForm cannot run, and
                // Cancel is relabelled as Exit.
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                // Both electronic document type rows appear only when the EDI communication check
                // passes for this application and company database.
                TRInvoiceElectronicDocumentType.Visible = Web.EDI.Communication.IsValid(CurrentSession.ApplicationInfo, CompanyDatabase);
                TRCreditNoteElectronicDocumentType.Visible = Web.EDI.Communication.IsValid(CurrentSession.ApplicationInfo, CompanyDatabase);


                BindForm();
            }

            // Help lists are registered on every request, postbacks included, not only on the
            // first load.
            RegisterTextboxHelp(txtFamilyCode, wucHLFamilyCode);
            RegisterTextboxHelp(txtServiceZoneCode, wucHLServiceZoneCode);

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #region Methods

        /// <summary>
        /// With an operation ID the store is looked up by ID, and if no row matches, the field
        /// keeps its default-constructed instance. Without an ID (an insert), the new store starts
        /// with an empty code and designation and is active.
        /// </summary>
        private void LoadStore()
        {
            if (PageOperationID != null)
            {
                IQueryable<DorneTia.Store> stores = CompanyDatabase.Stores.Where(Store => Store.ID == PageOperationID);

                if (stores.Any())
                {
                    store = stores.First();
                }
            }
            else
            {
                store.Code = string.Empty;
                store.Designation = string.Empty;
                store.IsActive = true;
            }
        }

        /// <summary>
        /// Insert and Clone leave the code editable. Any other operation shows the stored code
        /// read-only, because ConfirmForm writes the code only on insert and clone.
        /// </summary>
        private void BindForm()
        {
            BusinessFunctions.BFDocumentType bfDocumentType = new BusinessFunctions.BFDocumentType(CompanyDatabase);

            switch (PageOperation)
            {
                case WebUIBaseDefinitions.ePageOperation.Insert:
                case WebUIBaseDefinitions.ePageOperation.Clone:
                    txtCode.Focus();
                    break;
                default:
                    txtCode.Text = store.Code;
                    txtCode.Enabled = false;
                    ddlInvoiceDocumentType.Focus();
                    break;
            }

            // A blocked store's active flag cannot be changed here, and ConfirmForm also skips
            // writing IsActive for blocked stores.
            cbIsActive.Enabled = !store.IsBlocked;

            txtDesignation.Text = store.Designation;

            cbIsActive.Checked = store.IsActive;

            // Document Types (Self Billing and others cannot be used at WinMax5/Mobile)
            bfDocumentType.FillListWithAvailableDocumentTypes(ref ddlInvoiceDocumentType, store.InvoiceDocumentTypeID, true, new eEntityType[] { eEntityType.Customer, eEntityType.CustomerAndSupplier }, new eTransactionType[] { eTransactionType.Standard, eTransactionType.StockTransfer }, null, null, null, null, null, null, null);
            // The credit note and transport lists are filled like the invoice list: customer
            // entity types, standard and stock transfer transactions, with the store's current ID
            // preselected.
            bfDocumentType.FillListWithAvailableDocumentTypes(ref ddlCreditNoteDocumentType, store.CreditNoteDocumentTypeID, true, new eEntityType[] { eEntityType.Customer, eEntityType.CustomerAndSupplier }, new eTransactionType[] { eTransactionType.Standard, eTransactionType.StockTransfer }, null, null, null, null, null, null, null);
            bfDocumentType.FillListWithAvailableDocumentTypes(ref ddlTransportDocumentType, store.TransportDocumentTypeID, true, new eEntityType[] { eEntityType.Customer, eEntityType.CustomerAndSupplier }, new eTransactionType[] { eTransactionType.Standard, eTransactionType.StockTransfer }, null, null, null, null, null, null, null);
            bfDocumentType.FillListWithAvailableDocumentTypes(ref ddlInvoiceElectronicDocumentType, store.InvoiceElectronicDocumentTypeID, true, new eEntityType[1], new eTransactionType[1], null, null, new string[] { "D", "B" }, null, null, null, true);    // Adicionado new string[] { "D", "B" } para corrigir um problema no preenchimento do tipo de documento electrónico de fatura que estava a admitir "letras" e devido a isso, referidas no código do tipo de documento como electronic_document_type, impedia o registo, uma vez que é do tipo INT32. Portanto, adicionou-se na chamada "new string[] { "D", "B" }" que diz que excepto os tipos de documentos que têm letra na referida coluna, podem ser aceites.
            // The credit note electronic list uses the same call shape as the invoice electronic
            // list, with its own string filter.
            bfDocumentType.FillListWithAvailableDocumentTypes(ref ddlCreditNoteElectronicDocumentType, store.CreditNoteElectronicDocumentTypeID, true, new eEntityType[1], new eTransactionType[1], null, null, new string[] { "C" }, null, null, null, true);

            // A stored family and service zone are shown with their designations and validated at
            // once, so the validators reflect the saved values on first display.
            if (store.Family != null)
            {
                txtFamilyCode.Text = store.Family.FamilyCode.ToString();
                lblFamilyDesignation.Text = store.Family.Designation;
                ValidateFamilyCode();
            }

            if (store.ServiceZone != null)
            {
                txtServiceZoneCode.Text = store.ServiceZone.Code.ToString();
                lblServiceZoneDesignation.Text = store.ServiceZone.Designation;
                ValidateServiceZoneCode();
            }
        }
        #endregion

        #region Events

        #region ControlManagement
        /// <summary>
        /// Command names other than Terminals and Confirm fall through the switch and do nothing.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Terminals":
                    string winTitle = string.Format(Resource.GetString("StoreTerminalsList"), txtDesignation.Text);
                    // The designation is URL-encoded before it goes into the query string, and the
                    // current operation parameters are appended after an ampersand.
                    Window.Open("StoreTerminals", winTitle, string.Format("{0}StoreTerminalsList.aspx?StoreDesignation={1}{2}",
                                                                          CurrentSession.Path.HTTP.SYVIRIO,
                                                                          Global.GetSafeURLEncode(Page, txtDesignation.Text),
                                                                          GetPageOperationURLParameters("&")),
                                650, 430, cWindow.DefaultProperties);
                    break;

                case "Confirm":
                    ConfirmForm();
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Runs on postback when the family code text changes, refreshing the designation label and
        /// the validator.
        /// </summary>
        protected void txtFamilyCode_TextChanged(object sender, EventArgs e)
        {
            ValidateFamilyCode();
        }

        private void ValidateFamilyCode()
        {
            DorneTia.Family family = null;

            if (txtFamilyCode.Text.Length > 0)
            {
                // The match is on the code's text form, so "7" matches family code 7 but "07" does
                // not; ConfirmForm instead converts the text to an integer.
                IQueryable<DorneTia.Family> families = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFamilyCode.Text);

                if (families.Any())
                {
                    family = families.First();
                }
            }

            // Empty text and an unknown code both clear the designation and mark the validator
            // invalid.
            if (family != null)
            {
                lblFamilyDesignation.Text = family.Designation;
                rfvFamilyCode.IsValid = true;
            }
            else
            {
                lblFamilyDesignation.Text = "";
                rfvFamilyCode.IsValid = false;
            }
        }

        protected void txtServiceZoneCode_TextChanged(object sender, EventArgs e)
        {
            ValidateServiceZoneCode();
        }

        private void ValidateServiceZoneCode()
        {
            if (txtServiceZoneCode.Text.Length > 0)
            {
                // SingleOrDefault returns null when nothing matches and throws if more than one
                // service zone has the same code, and this method has no try block of its own.
                ServiceZone serviceZone = CompanyDatabase.ServiceZones.SingleOrDefault(sz => sz.Code.ToString() == txtServiceZoneCode.Text);

                if (serviceZone != null)
                {
                    lblServiceZoneDesignation.Text = serviceZone.Designation;
                    rfvServiceZoneCode.IsValid = true;
                    return;
                }
            }

            // Reached both for empty text and for a code with no matching zone.
            lblServiceZoneDesignation.Text = "";
            rfvServiceZoneCode.IsValid = false;
        }

        /// <summary>
        /// The steps run in a fixed order: collect the selected document type IDs, require a valid
        /// family and service zone, check the code on insert and clone, copy the form values into
        /// the store, submit, save the terminals, and close the window. Any exception along the way
        /// is caught below and shown as a message, and the window stays open.
        /// </summary>
        private void ConfirmForm()
        {
            try
            {
                // A clone saves into a fresh store, so the loaded source store is left unchanged
                // and a new row is inserted.
                if (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                {
                    store = new DorneTia.Store();
                }

                // For example, " ab1 " becomes "AB1". This value is written only on insert and
                // clone.
                string code = txtCode.Text.Trim().ToUpper();
                Nullable<int> invoiceDocumentTypeID = null, creditNoteDocumentTypeID = null, transportDocumentType = null;
                Nullable<int> invoiceElectronicDocumentTypeID = null, creditNoteElectronicDocumentTypeID = null;
                Nullable<int> familyID = null;
                Nullable<int> serviceZoneID = null;

                // An entry counts only when one is selected and its value is above zero. A
                // selected value of "0" leaves the ID null, which clears that document type on the
                // store.
                if (ddlInvoiceDocumentType.SelectedIndex >= 0 && Convert.ToInt32(ddlInvoiceDocumentType.SelectedValue) > 0)
                {
                    invoiceDocumentTypeID = Convert.ToInt32(ddlInvoiceDocumentType.SelectedValue);
                }

                if (ddlCreditNoteDocumentType.SelectedIndex >= 0 && Convert.ToInt32(ddlCreditNoteDocumentType.SelectedValue) > 0)
                {
                    creditNoteDocumentTypeID = Convert.ToInt32(ddlCreditNoteDocumentType.SelectedValue);
                }

                if (ddlTransportDocumentType.SelectedIndex >= 0 && Convert.ToInt32(ddlTransportDocumentType.SelectedValue) > 0)
                {
                    transportDocumentType = Convert.ToInt32(ddlTransportDocumentType.SelectedValue);
                }

                if (ddlInvoiceElectronicDocumentType.SelectedIndex >= 0 && Convert.ToInt32(this.ddlInvoiceElectronicDocumentType.SelectedValue) > 0)
                {
                    invoiceElectronicDocumentTypeID = Convert.ToInt32(ddlInvoiceElectronicDocumentType.SelectedValue);
                }

                if (ddlCreditNoteElectronicDocumentType.SelectedIndex >= 0 && Convert.ToInt32(this.ddlCreditNoteElectronicDocumentType.SelectedValue) > 0)
                {
                    creditNoteElectronicDocumentTypeID = Convert.ToInt32(ddlCreditNoteElectronicDocumentType.SelectedValue);
                }

                // The family code is compared as an integer here, so text such as "07" finds
                // family code 7.
                if (!string.IsNullOrEmpty(txtFamilyCode.Text))
                {
                    IQueryable<DorneTia.Family> families = CompanyDatabase.Families.Where(f => f.FamilyCode == Convert.ToInt32(txtFamilyCode.Text));

                    if (families.Any())
                    {
                        familyID = families.First().ID;
                    }
                }

                // A family is required: empty text and an unknown code both stop the save with a
                // warning before anything is written.
                if (familyID == null)
                {
                    rfvFamilyCode.IsValid = false;
                    wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("StoreInvalidFamilyCode"), false);
                    lblFamilyDesignation.Text = "";
                    return;
                }

                if (!string.IsNullOrEmpty(txtServiceZoneCode.Text))
                {
                    ServiceZone dbServiceZone = CompanyDatabase.ServiceZones.SingleOrDefault(sz => sz.Code == Convert.ToInt32(txtServiceZoneCode.Text));

                    if (dbServiceZone != null)
                    {
                        serviceZoneID = dbServiceZone.ID;
                    }
                }

                // The service zone is required in the same way as the family, with its own
                // validator and message.
                if (serviceZoneID == null)
                {
                    rfvServiceZoneCode.IsValid = false;
                    wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("StoreInvalidServiceZoneCode"), false);
                    lblServiceZoneDesignation.Text = "";
                    return;
                }

                // Avoid duplicates when managing stores online; a new store takes the typed code and is
                // queued for insert
                switch (PageOperation)
                {
                    case WebUIBaseDefinitions.ePageOperation.Insert:
                    case WebUIBaseDefinitions.ePageOperation.Clone:
                        // This check runs only for new rows. If the same code is saved between
                        // this check and SubmitChanges, the resulting duplicate-key SqlException
                        // is handled in the catch block.
                        if (CompanyDatabase.Stores.Where(s => s.Code == code).Any())
                        {
                            wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("StoreUpdateErrorCodeInUse"), false);
                            return;
                        }
                        store.Code = code;
                        // For other operations the loaded store is already tracked, so the
                        // property assignments below are enough for SubmitChanges to update it.
                        CompanyDatabase.Stores.InsertOnSubmit(store);
                        break;
                }

                // Keeps a blocked store's IsActive unchanged even if the posted checkbox state
                // differs.
                if (!store.IsBlocked)
                {
                    store.IsActive = cbIsActive.Checked;
                }

                store.Designation = txtDesignation.Text;
                store.InvoiceDocumentTypeID = invoiceDocumentTypeID;
                store.CreditNoteDocumentTypeID = creditNoteDocumentTypeID;
                store.TransportDocumentTypeID = transportDocumentType;
                store.InvoiceElectronicDocumentTypeID = invoiceElectronicDocumentTypeID;
                store.CreditNoteElectronicDocumentTypeID = creditNoteElectronicDocumentTypeID;
                store.FamilyID = familyID;
                store.ServiceZoneID = serviceZoneID;

                // The store is submitted on its own first, so that for a new store store.ID holds
                // the saved row's key before any terminal row references it.
                CompanyDatabase.SubmitChanges();

                // Terminal rows come from one of two sources: the Session list when one exists or,
                // for a clone without that list, a copy of every terminal configuration of the
                // source store.
                if (Session[StoreTerminalsList.SESSION_NAME_STORETERMINALS] != null)
                {
                    foreach (StoreTerminalsList.cStoreTerminal terminal in ((StoreTerminalsList.cStoreTerminals)Session[StoreTerminalsList.SESSION_NAME_STORETERMINALS]).List.Values)
                    {
                        // Entries with StoreID 0 are not yet in the database, and those also
                        // marked Deleted are skipped because there is nothing to add or remove.
                        if (terminal.StoreID != 0 || terminal.Status != eObjectStatus.Deleted)
                        {
                            DorneTia.StoreTerminalConfiguration storeterminal;

                            if (terminal.StoreID == 0)
                            {
                                storeterminal = new StoreTerminalConfiguration();
                            }
                            else
                            {
                                // Existing entries are loaded by their ID. First throws if the row
                                // is missing, which ends in the catch block after the store itself
                                // has already been submitted.
                                storeterminal = CompanyDatabase.StoreTerminalConfigurations.Where(existingstoreterminal => existingstoreterminal.ID == terminal.ID).First();
                            }

                            if (terminal.Status == eObjectStatus.Deleted)
                            {
                                if (terminal.Status != eObjectStatus.Inserted)
                                {
                                    CompanyDatabase.StoreTerminalConfigurations.DeleteOnSubmit(storeterminal);
                                }
                            }
                            else
                            {
                                // Existing rows that are not deleted are updated through change
                                // tracking by these assignments; only new rows need
                                // InsertOnSubmit.
                                storeterminal.StoreID = store.ID;
                                storeterminal.TerminalConfigurationID = terminal.TerminalConfigurationID;
                                storeterminal.InvoiceDocumentTypeID = terminal.InvoiceDocumentTypeID;
                                storeterminal.CreditNoteDocumentTypeID = terminal.CreditNoteDocumentTypeID;
                                storeterminal.TransportDocumentTypeID = terminal.TransportDocumentTypeID;
                                storeterminal.InvoiceElectronicDocumentTypeID = terminal.InvoiceElectronicDocumentTypeID;
                                storeterminal.CreditNoteElectronicDocumentTypeID = terminal.CreditNoteElectronicDocumentTypeID;

                                if (terminal.Status == eObjectStatus.Inserted)
                                {
                                    CompanyDatabase.StoreTerminalConfigurations.InsertOnSubmit(storeterminal);
                                }
                            }
                        }
                    }

                    CompanyDatabase.SubmitChanges();
                }
                else if (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone && PageOperationID != null)
                {
                    // PageOperationID still identifies the source store here, because LoadStore
                    // loaded that store and only the store field was replaced.
                    foreach (DorneTia.StoreTerminalConfiguration storeterminal in CompanyDatabase.StoreTerminalConfigurations.Where(stc => stc.StoreID == PageOperationID))
                    {
                        DorneTia.StoreTerminalConfiguration newStoreTerminal = new DorneTia.StoreTerminalConfiguration()
                        {
                            StoreID = store.ID,
                            TerminalConfigurationID = storeterminal.TerminalConfigurationID,
                            InvoiceDocumentTypeID = storeterminal.InvoiceDocumentTypeID,
                            CreditNoteDocumentTypeID = storeterminal.CreditNoteDocumentTypeID,
                            TransportDocumentTypeID = storeterminal.TransportDocumentTypeID,
                            InvoiceElectronicDocumentTypeID = storeterminal.InvoiceElectronicDocumentTypeID,
                            CreditNoteElectronicDocumentTypeID = storeterminal.CreditNoteElectronicDocumentTypeID
                        };

                        CompanyDatabase.StoreTerminalConfigurations.InsertOnSubmit(newStoreTerminal);
                    }

                    CompanyDatabase.SubmitChanges();
                }

                // The Session list is cleared only after a successful save; after an error it
                // stays for the next Confirm.
                RemoveAllStoreSessions();
                // Passes true only when the operation is an edit.
                Window.RefreshParentListAndCloseCurrentWindow(PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
            }
            catch (Exception ex)
            {
                bool addLog = true;
                string errorText = Resource.GetString("StoreUpdateError");

                if (ex is SqlException)
                {
                    // Check for 2601 due to the unique index for Code and 2627 for IDX_Stores_Code_UniqueIndex_Code to be sure. Neither of these situations should log an error. Button stays enable for second confirm
                    int SQLExceptionNumber = ((SqlException)ex).Number;
                    if (SQLExceptionNumber == 2601 || SQLExceptionNumber == 2627)
                    {
                        errorText = Resource.GetString("StoreUpdateErrorCodeInUse");
                        addLog = false;
                    }
                }

                // Every other exception, SQL or not, is logged as a fatal error with the formatted
                // request details and shows the generic StoreUpdateError text.
                if (addLog)
                {
                    LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request), null);
                }

                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), errorText, false);
            }
        }
        #endregion

        // When managing stores online, there are always remaining sessions
        public void RemoveAllStoreSessions()
        {
            // Called on the first load and after a successful save. Removing a key that is not
            // present leaves Session unchanged.
            Session.Remove(StoreTerminalsList.SESSION_NAME_STORETERMINALS);
        }
    }
}
