/*
 * Lets a user find one customer or supplier document by entity, document type, serial, optional
 * year and number, and then change its delivery date. The "IssueType" query string value sets the
 * permission option in OnInit, and in Page_Load it sets the transaction type, the entity type and
 * the dynamic LINQ filters for the two help lists. The first Confirm runs every validation,
 * searches DocumentHeaders, locks the search fields and keeps the found header ID in ViewState.
 * The second Confirm checks the new date and opens a Yes/No box. Its Yes button raises
 * lbConfirmDocumentChangeOrderDeliveryDate_Click, which reloads the header, sets DeliveryDate and
 * ChangeDate, and submits. Whether txtEntityCode is enabled tells the two stages apart.
 */
using System;
using System.Linq;
using DorneTia;
using System.Collections.Generic;
using Web.ReportTools;
using System.Linq.Dynamic.Core;

namespace Web.LanriVik
{
    public partial class DocumentsChangeOrderDeliveryDate : WebUIBasePage
    {
        /// <summary>
        /// Stays empty unless OnInit matches an issue type; only CustomerOrder and SupplierOrder
        /// set it, and IsMenuOptionAvailable then checks it.
        /// </summary>
        private string pageOptionID = "";
        public override string PageOptionID { get { return pageOptionID; } }

        #region Page Members

        /// <summary>
        /// Parsed from the query string on every request; it keeps the enum default when the value
        /// is missing or cannot be converted.
        /// </summary>
        private eDocumentIssueType DocumentIssueType;
        /// <summary>
        /// Set in Page_Load from the issue type and used by ConfirmDocumentInformation to filter
        /// DocumentHeaders.
        /// </summary>
        private eTransactionType transactionType;
        private eEntityType entityType;
        /// <summary>
        /// DocumentType, DocumentSerial and DocumentYear hold the results of the latest validation
        /// calls, and these fields are not kept between requests, so ConfirmDocumentInformation
        /// runs ValidateFields to rebuild them before it searches.
        /// </summary>
        private DocumentType DocumentType;
        private DocumentSerial DocumentSerial;
        private int? DocumentYear;
        /// <summary>
        /// -1 means no entity code was typed, so any entity matches; 0 means the code "0", which
        /// matches documents with a null EntityID; a value above 0 is the ID of the matched entity.
        /// </summary>
        private int EntityID = -1;
        #endregion
        #region Base Class Event Handlers

        protected override void OnInit(EventArgs e)
        {
            // set button handlers
            wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonCancel.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            // base initialization
            base.OnInit(e);

            if (Request.QueryString["IssueType"] != null)
            {
                try
                {
                    // Convert.ToByte throws on text that is not numeric or is above 255, for
                    // example "IssueType=300"; the empty catch then leaves the enum default.
                    DocumentIssueType = (eDocumentIssueType)Convert.ToByte(Request.QueryString["IssueType"]);
                }
                catch { }
            }

            // check login and permissions
            switch (DocumentIssueType)
            {
                case eDocumentIssueType.CustomerOrder:
                    pageOptionID = "utilsOrdersCustomersChangeOrderDeliveryDate";
                    break;
                case eDocumentIssueType.SupplierOrder:
                    pageOptionID = "utilsOrdersSuppliersChangeOrderDeliveryDate";
                    break;
            }

            // Without permission for the chosen option, the popup window is closed and
            // initialisation stops.
            if (!IsMenuOptionAvailable(PageOptionID))
            {
                this.Window.Close();
                return;
            }
        }


        /// <summary>
        /// Runs on postbacks as well, so the transaction type, entity type and help-list filters
        /// are rebuilt on each request before any event handler reads them.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            // Initialize information based on current page mode

            switch (this.DocumentIssueType)
            {
                case eDocumentIssueType.CustomerStandard:
                    this.transactionType = eTransactionType.Standard;
                    this.entityType = eEntityType.Customer;
                    // The filter is a dynamic LINQ string built from the enum byte values;
                    // ValidateEntity and ValidateDocumentType apply it later with Where(string).
                    this.wucHLEntityCode.CustomQuery = string.Format("(EntityType={0} || EntityType={1})", (byte)eEntityType.Customer, (byte)eEntityType.CustomerAndSupplier);
                    this.wucHLDocumentType.CustomQuery = string.Format("(EntityType={0} || EntityType={1}) && TransactionType={2}", (byte)eEntityType.Customer, (byte)eEntityType.CustomerAndSupplier, (byte)eTransactionType.Standard);
                    break;
                case eDocumentIssueType.SupplierStandard:
                    this.transactionType = eTransactionType.Standard;
                    this.entityType = eEntityType.Supplier;
                    this.wucHLEntityCode.CustomQuery = string.Format("(EntityType={0} || EntityType={1})", (byte)eEntityType.Supplier, (byte)eEntityType.CustomerAndSupplier);
                    this.wucHLDocumentType.CustomQuery = string.Format("(EntityType={0} || EntityType={1}) && TransactionType={2}", (byte)eEntityType.Supplier, (byte)eEntityType.CustomerAndSupplier, (byte)eTransactionType.Standard);
                    break;
                case eDocumentIssueType.CustomerOrder:
                    this.transactionType = eTransactionType.Order;
                    this.entityType = eEntityType.Customer;
                    this.wucHLEntityCode.CustomQuery = string.Format("(EntityType={0} || EntityType={1})", (byte)eEntityType.Customer, (byte)eEntityType.CustomerAndSupplier);
                    this.wucHLDocumentType.CustomQuery = string.Format("(EntityType={0} || EntityType={1}) && TransactionType={2}", (byte)eEntityType.Customer, (byte)eEntityType.CustomerAndSupplier, (byte)eTransactionType.Order);
                    break;
                case eDocumentIssueType.SupplierOrder:
                    this.transactionType = eTransactionType.Order;
                    this.entityType = eEntityType.Supplier;
                    this.wucHLEntityCode.CustomQuery = string.Format("(EntityType={0} || EntityType={1})", (byte)eEntityType.Supplier, (byte)eEntityType.CustomerAndSupplier);
                    this.wucHLDocumentType.CustomQuery = string.Format("(EntityType={0} || EntityType={1}) && TransactionType={2}", (byte)eEntityType.Supplier, (byte)eEntityType.CustomerAndSupplier, (byte)eTransactionType.Order);
                    break;
            }

            // Update is called only after CustomQuery is assigned, so the help lists use the
            // filter for the current mode.
            this.wucHLEntityCode.Update();
            this.wucHLDocumentType.Update();

            // Wires the entity code box to the "GetEntityNameFromCode" web service so
            // lblEntityName fills when the box changes, using the same entity filter as the help
            // list.
            WebServiceCall.UpdateOnChange(this.ScriptManager1, this.txtEntityCode, this.lblEntityName, "GetEntityNameFromCode", this.rvEntity, false, this.wucHLEntityCode.CustomQuery);

            RegisterTextboxHelp(this.txtDocumentTypeCode, this.wucHLDocumentType);

            // On first load only: set up the buttons, fill the defaults and size the window to
            // 450x220; it grows to 450x310 once a document is found.
            if (!this.IsPostBack)
            {
                this.wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);

                this.BindForm();

                this.Window.Resize(450, 220);
            }
        }

        #endregion
        #region Form Methods
        private void BindForm()
        {
            // The default year is the year of the current working date; First() throws if
            // GeneralConfigurations is empty.
            this.txtDocumentYear.Text = Global.GetCurrentWorkingDateTime(this.CompanyDatabase.GeneralConfigurations.First(), CurrentSession.TerminalConfiguration, CurrentSession.Company).Year.ToString();
            this.txtEntityCode.Focus();
            // Called with nulls to run the document-type chain once; if the type box holds no
            // matching code, validation fails and focus moves to that box.
            this.txtDocumentTypeCode_TextChanged(null, null);
        }

        private void RefreshActiveDocumentSerials()
        {
            // The serial and the list are cleared before the type check, so a missing type leaves
            // no stale serials behind.
            this.DocumentSerial = null;
            this.ddlDocumentSerial.Items.Clear();
            if (DocumentType == null)
            {
                return;
            }

            BusinessFunctions.BFDocumentType documentTypeFunctions = new BusinessFunctions.BFDocumentType(this.CompanyDatabase);
            // Fills the drop-down with the serials of this type that are active on the current
            // working date, then validates the selected one, which also sets whether the year row
            // is shown.
            documentTypeFunctions.FillWithActiveSerials(CurrentSession.ApplicationInfo, ref this.ddlDocumentSerial, DocumentType.ID, Global.GetCurrentWorkingDate(this.generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company), null);

            this.ValidateDocumentSerial();
        }


        #endregion
        #region Form Event Handlers
        protected void txtDocumentTypeCode_TextChanged(object sender, EventArgs e)
        {
            // Order matters: the type must be valid before serials load, and serials must load
            // before the year check, because ValidateDocumentSerial sets TRYear.Visible.
            if (!this.ValidateDocumentType())
            {
                this.txtDocumentTypeCode.Focus();
                return;
            }

            this.RefreshActiveDocumentSerials();
            if (!this.ValidateDocumentYear())
            {
                return;
            }

            this.lblDocumentTypeDesignation.Text = DocumentType.Designation;

            // Focus goes to the year when the year row is shown, otherwise straight to the number.
            if (this.TRYear.Visible)
            {
                this.txtDocumentYear.Focus();
            }
            else
            {
                this.txtDocumentNumber.Focus();
            }
        }

        protected void ddlDocumentSerial_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ValidateDocumentSerial();
        }

        protected void txtDocumentYear_TextChanged(object sender, EventArgs e)
        {
            if (!this.ValidateDocumentYear())
            {
                this.txtDocumentYear.Focus();
                return;
            }
            else
            {
                this.txtDocumentNumber.Focus();
            }
        }

        protected void txtDocumentNumber_TextChanged(object sender, EventArgs e)
        {
            if (!this.ValidateDocumentNumber())
            {
                this.txtDocumentNumber.Focus();
                return;
            }
        }
        #endregion
        #region Form Validation
        private bool ValidateEntity()
        {
            this.EntityID = -1;
            if (this.txtEntityCode.Text.Length > 0)
            {
                this.EntityID = 0;

                // The code "0" leaves EntityID at 0 without a lookup; any other text is parsed,
                // and text that cannot be parsed leaves EntityCode at 0, so "abc" searches for an
                // entity with Code 0.
                if (this.txtEntityCode.Text != "0")
                {
                    int EntityCode = 0;
                    int.TryParse(this.txtEntityCode.Text, out EntityCode);

                    var entQ = this.CompanyDatabase.Entities.Where(ent => ent.Code == EntityCode);
                    if (!string.IsNullOrEmpty(this.wucHLDocumentType.CustomQuery))
                    {
                        entQ = entQ.Where(this.wucHLEntityCode.CustomQuery);
                    }
                    // Any() and then First() run two queries; when several entities share the
                    // code, the first one returned is used.
                    if (entQ.Any())
                    {
                        this.EntityID = entQ.First<Entity>().ID;
                    }
                    else
                    {
                        // Marks the range validator invalid and clears the entity name so no name
                        // from an earlier lookup stays on screen.
                        this.rvEntity.IsValid = false;
                        this.wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"));
                        this.lblEntityName.Text = "";
                        return false;
                    }
                }
            }

            return true;
        }

        private bool ValidateDocumentType()
        {
            var dQ = this.CompanyDatabase.DocumentTypes.Where(dt => dt.Code == txtDocumentTypeCode.Text);
            if (!string.IsNullOrEmpty(this.wucHLDocumentType.CustomQuery))
            {
                dQ = dQ.Where(this.wucHLDocumentType.CustomQuery);
            }
            // SingleOrDefault returns null when no type matches and throws when more than one type
            // matches both the code and the filter.
            this.DocumentType = dQ.SingleOrDefault();

            this.cvDocumentTypeCode.IsValid = this.DocumentType != null;
            return this.DocumentType != null;
        }

        private bool ValidateDocumentSerial()
        {
            // Hidden and null by default, so with no selected item or a value that is not numeric
            // the method returns false and the year row stays hidden.
            this.TRYear.Visible = false;
            this.DocumentSerial = null;
            if (this.ddlDocumentSerial.SelectedIndex >= 0)
            {
                int DocumentSerialID;
                if (int.TryParse(this.ddlDocumentSerial.SelectedValue, out DocumentSerialID))
                {
                    // Single throws if the selected ID has no DocumentSerial row.
                    this.DocumentSerial = this.CompanyDatabase.DocumentSerials.Where(ds => ds.ID == DocumentSerialID).Single();
                    // The year is asked for when the serial is yearly, or when the company's
                    // certification country uses SAF-T and the document type's SAF-T utilization
                    // type is not Regular.
                    this.TRYear.Visible = DocumentSerial.Yearly || (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && DocumentType != null && DocumentType.SAFTUtilizationType != (byte)eSAFTDocumentUtilizationType.Regular);
                }
            }

            return this.DocumentSerial != null;
        }

        private bool ValidateDocumentYear()
        {
            // A hidden year row always gives null, so the search ignores the year; a visible row
            // takes the converted text.
            this.DocumentYear = this.TRYear.Visible ? WebUIBaseDefinitions.ConvertToIntNull(this.txtDocumentYear.Text) : null;

            // Valid when the row is hidden or the converted year has a value; a visible row
            // without a year fails.
            this.cvDocumentYear.IsValid = !this.TRYear.Visible || this.DocumentYear.HasValue;
            return this.cvDocumentYear.IsValid;
        }

        private bool ValidateDocumentNumber()
        {
            this.cvDocumentNumber.IsValid = true;

            // Trims the number, upper-cases it and writes it back to the box, so " ab12 " becomes
            // "AB12" both on screen and in the search.
            this.txtDocumentNumber.Text = txtDocumentNumber.Text.Trim().ToUpper();
            if (this.txtDocumentNumber.Text.Length == 0)
            {
                this.cvDocumentNumber.IsValid = false;
            }

            return this.cvDocumentNumber.IsValid;
        }


        /// <summary>
        /// Each check runs even after an earlier one fails, so every validator shows its own state
        /// and one general message follows.
        /// </summary>
        private bool ValidateFields()
        {
            bool valid = true;

            if (!this.ValidateEntity())
            {
                valid = false;
            }

            if (!this.ValidateDocumentType())
            {
                valid = false;
            }

            if (!this.ValidateDocumentSerial())
            {
                valid = false;
            }

            if (!this.ValidateDocumentYear())
            {
                valid = false;
            }

            if (!ValidateDocumentNumber())
            {
                valid = false;
            }

            if (!valid)
            {
                this.wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"));
            }

            return valid;
        }

        #endregion
        #region Buttons Event Handler

        private void wucButton_OnCommand(string command, string argument)
        {

            switch (command)
            {
                case "Confirm":
                    this.ConfirmForm();
                    break;
                case "Cancel":
                    // An enabled entity box means the search stage, where Cancel closes the
                    // window; after a document is found, Cancel reloads this page to start a new
                    // search.
                    if (this.txtEntityCode.Enabled)
                    {
                        this.Window.Close();
                    }
                    else
                    {
                        Response.Redirect("DocumentsChangeOrderDeliveryDate.aspx" + GetPageURLParameters(null));
                    }
                    break;
            }
        }

        private void ConfirmForm()
        {
            // The first stage only searches; the date-change checks below run only after the
            // search fields are locked.
            if (this.txtEntityCode.Enabled)
            {
                // Initial Confirmation, searchs for document
                this.ConfirmDocumentInformation();
                return;
            }

            // Confirm delivery date change
            DateTime NewDeliveryDate;
            if (!DateTime.TryParse(txtNewDocumentDeliveryDate.Text, out NewDeliveryDate))
            {
                this.cvNewDocumentDeliveryDate.IsValid = false;
                this.wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"));
                return;
            }

            DateTime DocumentDeliveryDate;
            // The parse result is ignored: an empty original delivery date parses to
            // DateTime.MinValue, so any valid new date passes the equality check.
            DateTime.TryParse(txtDocumentDeliveryDate.Text, out DocumentDeliveryDate);
            if (NewDeliveryDate == DocumentDeliveryDate)
            {
                this.cvNewDocumentDeliveryDate.IsValid = false;
                this.wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("UtilsDocumentsChangeOrderDeliveryDateMustDefineOtherDate"));
                return;
            }

            DateTime DocumentDate;
            DateTime.TryParse(txtDocumentDate.Text, out DocumentDate);
            // A new delivery date earlier than the document date is refused with an error icon.
            if (NewDeliveryDate < DocumentDate)
            {
                this.cvNewDocumentDeliveryDate.IsValid = false;
                this.wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("UtilsDocumentsChangeOrderDeliveryDateInvalidDate"));
                return;
            }


            // Open confirmation dialog
            MessageBox.Show(this, "UtilsDocumentsChangeOrderDeliveryDateConfirmation", "", Resource.GetString("UtilsDocumentsChangeOrderDeliveryDateConfirmation"), "",
                MessageBox.eButtons.YesNo, MessageBox.eIcon.Question, false, new List<MessageBox.cResponseAction>() { new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbConfirmDocumentChangeOrderDeliveryDate) });
        }


        private void ConfirmDocumentInformation()
        {
            if (!this.ValidateFields())
            {
                return;
            }

            BusinessFunctions.BFDocument bFunctions = new BusinessFunctions.BFDocument(CompanyDatabase, generalConfiguration);
            // The query compares against the number returned by
            // GetCorrectDocumentNumberForDatabaseQuery for this country and serial, not against
            // the raw text.
            string documentNumber = bFunctions.GetCorrectDocumentNumberForDatabaseQuery(CurrentSession.CompanyCertificationCountry, DocumentSerial, this.txtDocumentNumber.Text.ToUpper());

            // Matches on entity type, serial, transaction type, the EntityID encoding, the year
            // when one was given, and the number. SingleOrDefault throws when more than one header
            // matches, for example the same number in two years when no year was asked for.
            DocumentHeader currentDocument = this.CompanyDatabase.DocumentHeaders.Where(dh => dh.EntityType == (byte)this.entityType
                                    && dh.DocumentSerialID == DocumentSerial.ID
                                    && dh.TransactionType == (byte)this.transactionType
                                    && (EntityID < 0 ||
                                         (EntityID == 0 && dh.EntityID == null) ||
                                         (EntityID > 0 && dh.EntityID == EntityID)
                                       )
                                    && (DocumentYear == null || dh.DocumentYear == DocumentYear)
                                    && dh.DocumentNumber == documentNumber).SingleOrDefault();

            if (currentDocument != null)
            {
                // Deleted documents are found but refused, with their own message.
                if (currentDocument.IsDeleted)
                {
                    this.wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("UtilsDocumentsChangeOrderDeliveryDateDocumentDeleted"));
                    return;
                }

                BusinessFunctions.BFCurrency currencyFunctions = new BusinessFunctions.BFCurrency(this.CompanyDatabase);
                Currency documentCurrency = currencyFunctions.GetCurrencyInfo(currentDocument.DocumentCurrencyID);

                this.lblDocumentCurrencyInfo.Text = string.Format("{0} - {1}", documentCurrency.CurrencyCode, documentCurrency.Designation);
                // The total is formatted with the document currency's number of decimals.
                this.txtDocumentTotal.Text = Global.GetFormatedValue(currentDocument.Total, documentCurrency.DocumentDecimals, true);
                txtDocumentDate.Text = currentDocument.DocumentDate.ToShortDateString();

                // Without a stored delivery date, the current-date box is left empty and the new
                // date is prefilled with the document date.
                if (currentDocument.DeliveryDate.HasValue)
                {
                    txtDocumentDeliveryDate.Text = currentDocument.DeliveryDate.Value.ToShortDateString();
                    txtNewDocumentDeliveryDate.Text = currentDocument.DeliveryDate.Value.ToShortDateString();
                }
                else
                {
                    txtDocumentDeliveryDate.Text = "";
                    txtNewDocumentDeliveryDate.Text = currentDocument.DocumentDate.ToShortDateString();
                }

                // Locks the search fields; txtEntityCode.Enabled being false is what sends later
                // Confirm and Cancel clicks to the second stage.
                txtEntityCode.Enabled = false;
                wucHLEntityCode.Visible = false;
                txtDocumentTypeCode.Enabled = false;
                wucHLDocumentType.Visible = false;
                ddlDocumentSerial.Enabled = false;
                txtDocumentYear.Enabled = false;
                txtDocumentNumber.Enabled = false;
                TRDocumentCurrency.Visible = true;
                TRDocumentTotal.Visible = true;
                TRDocumentDate.Visible = true;
                TRDocumentDeliveryDate.Visible = true;
                TRNewDocumentDeliveryDate.Visible = true;

                this.Window.Resize(450, 310);

                // The header ID goes into ViewState because the page fields are rebuilt on each
                // request; the confirmation postback reloads the header from it.
                this.ViewState["DocumentHeaderID"] = currentDocument.ID;

                this.txtNewDocumentDeliveryDate.Focus();
            }
            else
            {
                this.wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("UtilsDocumentsChangeOrderDeliveryDateDocumentNotFound"));
            }
        }


        protected void lbConfirmDocumentChangeOrderDeliveryDate_Click(object sender, EventArgs e)
        {
            // The handler returns silently, with no message, when there is no stored ID, the date
            // does not parse or the header no longer exists.
            if (this.ViewState["DocumentHeaderID"] == null)
            {
                return;
            }

            DateTime NewDeliveryDate;
            if (!DateTime.TryParse(txtNewDocumentDeliveryDate.Text, out NewDeliveryDate))
            {
                return;
            }

            var dhQ = this.CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == Convert.ToInt32(this.ViewState["DocumentHeaderID"]));
            if (!dhQ.Any())
            {
                return;
            }

            DocumentHeader dh = dhQ.First<DocumentHeader>();
            // Only DeliveryDate and ChangeDate are modified, and ChangeDate is the current working
            // date and time.
            dh.DeliveryDate = NewDeliveryDate;

            dh.ChangeDate = Global.GetCurrentWorkingDateTime(this.generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

            this.CompanyDatabase.SubmitChanges();

            // The OK button runs the window's clean-close script, so acknowledging the message
            // closes the popup.
            MessageBox.Show(this
                        , "UtilsDocumentsChangeOrderDeliveryDateFinished"
                        , ""
                        , Resource.GetString("UtilsDocumentsChangeOrderDeliveryDateFinished")
                        , ""
                        , MessageBox.eButtons.OK
                        , MessageBox.eIcon.Information
                        , false
                        , Window.GetCleanCloseScript()
                        );

        }
        #endregion
        
    }
}
