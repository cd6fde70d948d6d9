/*
 * Edits one entry of the store's terminal list, which StoreTerminalsList keeps in session. OnInit
 * fetches that list and picks the entry whose ID is the page's operation ID; if there is no such
 * entry, it uses a blank one. On the first load, Page_Load sets up the buttons and the electronic
 * document rows, and BindForm fills the five document type lists with the entry's choices. Typing
 * a code looks up the terminal configuration and shows its designation. Confirm checks the code
 * again and rejects a terminal already on the list. It then writes the terminal and document types
 * into the entry, or adds a new entry, refreshes the parent window and closes.
 */
using System;
using System.Linq;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DorneTia;
using Web.BusinessFunctions;
using Web.WebUserControls;

namespace Web.SYVIRIO
{
    /// <summary>
    /// Edit window of one terminal of a store (opened by the store's terminals list): the terminal
    /// and the document types that it uses for the store. It edits the list kept in session by the
    /// terminals list, which the store saves when it is confirmed.
    /// </summary>
    public class StoreTerminalEdit : WebUIBasePage
    {
        #region Controls

        protected HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected Label lblTerminalConfigurationCode;
        protected TextBox txtTerminalConfigurationCode;
        protected wucHelpList wucHLTerminalConfigurationCode;
        protected CustomValidator cvTerminalConfigurationCode;
        protected Label lblTerminalConfigurationDesignation;
        protected Label lblInvoiceDocumentType;
        protected DropDownList ddlInvoiceDocumentType;
        protected Label lblCreditNoteDocumentType;
        protected DropDownList ddlCreditNoteDocumentType;
        protected Label lblTransportDocumentType;
        protected DropDownList ddlTransportDocumentType;
        /// <summary>
        /// The two electronic rows are shown or hidden together in Page_Load, depending on whether
        /// EDI communication is valid.
        /// </summary>
        protected HtmlTableRow TRInvoiceElectronicDocumentType;
        protected Label lblInvoiceElectronicDocumentType;
        protected DropDownList ddlInvoiceElectronicDocumentType;
        protected HtmlTableRow TRCreditNoteElectronicDocumentType;
        protected Label lblCreditNoteElectronicDocumentType;
        protected DropDownList ddlCreditNoteElectronicDocumentType;
        protected wucButton wucButtonConfirm;
        protected wucButton wucButtonCancel;
        protected wucMessagePanel wucMessagePanel1;

        #endregion

        /// <summary>
        /// The session list shared with the terminal list window. It stays null when the session
        /// holds none; OnInit then closes the window and Page_Load skips the setup.
        /// </summary>
        private StoreTerminalsList.cStoreTerminals storeTerminals;
        /// <summary>
        /// The entry the form reads from. It starts blank and stays blank on insert or when the ID
        /// is not on the list, so BindForm shows no terminal (TerminalConfigurationID 0) and null
        /// document types.
        /// </summary>
        private StoreTerminalsList.cStoreTerminal storeTerminal = new StoreTerminalsList.cStoreTerminal();

        /// <summary>
        /// The page uses the stores' menu option, not one of its own.
        /// </summary>
        public override string PageOptionID { get { return "mwiStores"; } }

        protected override void OnInit(EventArgs e)
        {
            // The handler is wired on every request, postbacks included, so the click event raised
            // after Page_Load finds it.
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            base.OnInit(e);

            // Without the terminals list of the store being edited there is nothing to edit.
            storeTerminals = Session[StoreTerminalsList.SESSION_NAME_STORETERMINALS] as StoreTerminalsList.cStoreTerminals;
            if (storeTerminals == null)
            {
                // Closing here leaves storeTerminals null, and the null test in Page_Load keeps
                // BindForm from running without a list.
                Window.Close();
                return;
            }

            // The entry is looked up before it is used, so a missing or unknown ID keeps the blank
            // entry. For Clone, the found entry only supplies the starting values; Confirm builds
            // a new entry from the form.
            if (PageOperationID.HasValue && storeTerminals.GetFromID(PageOperationID.Value) != null)
            {
                storeTerminal = storeTerminals.GetFromID(PageOperationID.Value);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared on every request, so a warning from an earlier Confirm doesn't stay on
            // screen.
            wucMessagePanel1.ClearMessage();
            RegisterTextboxHelp(txtTerminalConfigurationCode, wucHLTerminalConfigurationCode);

            // The form is bound once, on the first request, and only when the session list exists.
            if (!IsPostBack && storeTerminals != null)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Cancel closes the window on the client without posting back, so the session list
                // stays as it was.
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Without the edit right, the window only shows the entry: there is no Confirm,
                // and Cancel reads Exit.
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                // The electronic invoice row is visible only when EDI communication is valid for
                // this application and company database; the credit note row copies it.
                TRInvoiceElectronicDocumentType.Visible = Web.EDI.Communication.IsValid(CurrentSession.ApplicationInfo, CompanyDatabase);
                TRCreditNoteElectronicDocumentType.Visible = TRInvoiceElectronicDocumentType.Visible;

                BindForm();
            }

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// The document type lists offer what the store's own lists offer (StoreEdit).
        /// </summary>
        private void BindForm()
        {
            // The invoice, credit note and transport lists use the customer entity types and the
            // standard and stock transfer transaction types.
            var bfDocumentType = new BFDocumentType(CompanyDatabase);
            var entityTypes = new eEntityType[] { eEntityType.Customer, eEntityType.CustomerAndSupplier };
            var transactionTypes = new eTransactionType[] { eTransactionType.Standard, eTransactionType.StockTransfer };

            // Each list starts on the entry's stored ID; a blank entry passes null.
            bfDocumentType.FillListWithAvailableDocumentTypes(ref ddlInvoiceDocumentType, storeTerminal.InvoiceDocumentTypeID, true, entityTypes, transactionTypes);
            bfDocumentType.FillListWithAvailableDocumentTypes(ref ddlCreditNoteDocumentType, storeTerminal.CreditNoteDocumentTypeID, true, entityTypes, transactionTypes);
            bfDocumentType.FillListWithAvailableDocumentTypes(ref ddlTransportDocumentType, storeTerminal.TransportDocumentTypeID, true, entityTypes, transactionTypes);
            // The electronic lists pass one-element arrays of the enums' default value plus code
            // filters ("D" and "B" for invoices, "C" for credit notes), instead of the types used
            // above.
            bfDocumentType.FillListWithAvailableDocumentTypes(ref ddlInvoiceElectronicDocumentType, storeTerminal.InvoiceElectronicDocumentTypeID, true, new eEntityType[1], new eTransactionType[1], null, null, new string[] { "D", "B" }, null, null, null, true);
            bfDocumentType.FillListWithAvailableDocumentTypes(ref ddlCreditNoteElectronicDocumentType, storeTerminal.CreditNoteElectronicDocumentTypeID, true, new eEntityType[1], new eTransactionType[1], null, null, new string[] { "C" }, null, null, null, true);

            // An ID of 0 means no terminal has been chosen yet, so the code box stays empty.
            if (storeTerminal.TerminalConfigurationID != 0)
            {
                // The code and designation shown are the ones stored on the entry; they are not
                // read again from the database.
                txtTerminalConfigurationCode.Text = storeTerminal.TerminalConfigurationCode.ToString();
                lblTerminalConfigurationDesignation.Text = storeTerminal.TerminalConfigurationDesignation;
            }
            txtTerminalConfigurationCode.Focus();
        }

        /// <summary>
        /// Runs when the code text changes on a postback. A code that is not a number, or that
        /// finds no configuration, clears the designation and sets the validator to invalid.
        /// </summary>
        protected void txtTerminalConfigurationCode_TextChanged(object sender, EventArgs e)
        {
            TerminalConfiguration terminal = GetTerminalConfiguration();
            lblTerminalConfigurationDesignation.Text = terminal != null ? terminal.Designation : "";
            cvTerminalConfigurationCode.IsValid = terminal != null;
        }

        private TerminalConfiguration GetTerminalConfiguration()
        {
            int code;
            // Text that is empty or not a whole number gives null without a lookup. For example,
            // "abc" gives null, while "12" gives whatever GetTerminalConfigurationFromCode returns
            // for 12.
            return int.TryParse(txtTerminalConfigurationCode.Text, out code) ? new BFTerminalConfiguration(CompanyDatabase).GetTerminalConfigurationFromCode(code) : null;
        }

        /// <summary>
        /// The list's selected document type: its ID (null for none) and its text as the list
        /// shows it (empty for none).
        /// </summary>
        private static int? GetDocumentTypeID(DropDownList list)
        {
            int id;
            // Only a positive number counts as a document type. For example, "5" gives 5, while
            // "0", "" or "x" give null, as a list's empty entry would.
            return int.TryParse(list.SelectedValue, out id) && id > 0 ? (int?)id : null;
        }

        private static string GetDocumentTypeCodeAndDesignation(DropDownList list)
        {
            // Uses the same test as GetDocumentTypeID, so a null ID always pairs with an empty
            // text and a stored ID with the list's shown text.
            return GetDocumentTypeID(list).HasValue ? list.SelectedItem.Text : "";
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            // Only Confirm is handled; Cancel closes on the client and never reaches here.
            if (command != "Confirm")
            {
                return;
            }

            // The code is looked up again, because the result from TextChanged is not kept and the
            // box may have changed since.
            TerminalConfiguration terminal = GetTerminalConfiguration();
            if (terminal == null)
            {
                // An invalid code leaves the entry untouched and keeps the window open with a
                // warning.
                cvTerminalConfigurationCode.IsValid = false;
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("StoreTerminalInvalidTerminalConfigurationCode"), false);
                return;
            }

            // A clone and a new terminal are new entries (of no store yet, so that the store inserts
            // them); the one edited keeps its ID.
            int id = PageOperation == ePageOperation.Edit ? storeTerminal.ID : 0;
            // Checks the session list for the chosen terminal, passing this entry's ID, which is 0
            // for a new entry. On a hit, nothing changes and a warning is shown.
            if (storeTerminals.IsTerminalOnList(id, terminal.ID))
            {
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("StoreTerminalErrorTerminalAlreadyExists"), false);
                return;
            }

            // On Edit, the list's own object is changed in place, so it needs no Add. Insert and
            // Clone build a new object, which leaves a cloned entry as it was.
            var edited = PageOperation == ePageOperation.Edit ? storeTerminal : new StoreTerminalsList.cStoreTerminal();
            // The code and designation are copied alongside the ID, so the list can show them
            // without querying.
            edited.TerminalConfigurationID = terminal.ID;
            edited.TerminalConfigurationCode = terminal.Code;
            edited.TerminalConfigurationDesignation = terminal.Designation;
            // Each document type ID is stored with the text its list shows; a null ID pairs with
            // an empty text.
            edited.InvoiceDocumentTypeID = GetDocumentTypeID(ddlInvoiceDocumentType);
            edited.InvoiceDocumentTypeCodeAndDesignation = GetDocumentTypeCodeAndDesignation(ddlInvoiceDocumentType);
            edited.CreditNoteDocumentTypeID = GetDocumentTypeID(ddlCreditNoteDocumentType);
            edited.CreditNoteDocumentTypeCodeAndDesignation = GetDocumentTypeCodeAndDesignation(ddlCreditNoteDocumentType);
            edited.TransportDocumentTypeID = GetDocumentTypeID(ddlTransportDocumentType);
            edited.TransportDocumentTypeCodeAndDesignation = GetDocumentTypeCodeAndDesignation(ddlTransportDocumentType);
            edited.InvoiceElectronicDocumentTypeID = GetDocumentTypeID(ddlInvoiceElectronicDocumentType);
            edited.InvoiceElectronicDocumentTypeCodeAndDesignation = GetDocumentTypeCodeAndDesignation(ddlInvoiceElectronicDocumentType);
            edited.CreditNoteElectronicDocumentTypeID = GetDocumentTypeID(ddlCreditNoteElectronicDocumentType);
            edited.CreditNoteElectronicDocumentTypeCodeAndDesignation = GetDocumentTypeCodeAndDesignation(ddlCreditNoteElectronicDocumentType);

            if (PageOperation == ePageOperation.Edit)
            {
                // Only an Unchanged entry becomes Updated; an entry with any other status keeps
                // it.
                if (edited.Status == eObjectStatus.Unchanged)
                {
                    edited.Status = eObjectStatus.Updated;
                }
            }
            else
            {
                // The new entry is appended to the session list, and only reaches the database
                // when the store is saved.
                storeTerminals.Add(edited);
            }

            // Makes the terminal list show the session list again, then closes this window; the
            // flag says whether an existing entry was edited.
            Window.RefreshParentListAndCloseCurrentWindow(PageOperation == ePageOperation.Edit);
        }
    }
}
