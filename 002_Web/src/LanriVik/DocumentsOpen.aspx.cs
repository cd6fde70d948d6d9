/*
 * Finds one existing document from an entity code, document type, serial, optional year and
 * number, and asks the business layer to reopen it after the user confirms. OnInit reads the
 * IssueType query value to choose the menu option and checks read permission. Page_Load maps the
 * same issue type to a transaction type, an entity type and filter expressions for the two help
 * lists. Change handlers run single validators as the user types. ValidateFields runs all of them
 * before the confirmation prompt and again before the reopen, because the fields they set are read
 * by the final query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Web.BusinessFunctions;
using Web.ReportTools;
using Web.WebUserControls;
using System.Linq.Dynamic.Core;

namespace Web.LanriVik
{
    public partial class DocumentsOpen : WebUIBasePage
    {
        /// <summary>
        /// Stays empty when the issue type matches none of the four cases in OnInit.
        /// </summary>
        private string pageOptionID = "";
        public override string PageOptionID { get { return pageOptionID; } }

        /// <summary>
        /// Three meanings used by the document query: -1 means no entity code was typed and any
        /// entity matches, 0 means code "0" and only documents without an entity match, and a
        /// positive value is the ID of the matched entity.
        /// </summary>
        private int EntityID = -1;

        private eDocumentIssueType DocumentIssueType;
        private eTransactionType transactionType;
        private eEntityType entityType;

        private DorneTia.DocumentType DocumentType;
        private DorneTia.DocumentSerial DocumentSerial;
        /// <summary>
        /// Null when the year row is hidden, and the document query then does not filter by year.
        /// </summary>
        private int? DocumentYear;

        protected override void OnInit(EventArgs e)
        {
            // Attached in OnInit so the handler is in place before the button's postback event is
            // raised later in the page cycle.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);

            if (Page.Request.QueryString["IssueType"] != null)
            {
                try
                {
                    // A value that is not a number or does not fit in a byte is swallowed, so
                    // DocumentIssueType keeps its default enum value.
                    DocumentIssueType = (eDocumentIssueType)Convert.ToByte(Page.Request.QueryString["IssueType"]);
                }
                catch
                {
                }
            }

            switch (DocumentIssueType)
            {
                case eDocumentIssueType.SupplierStandard:
                    pageOptionID = "utilsDocumentsPurchaseOpen";
                    break;
                case eDocumentIssueType.CustomerStandard:
                    pageOptionID = "utilsDocumentsSaleOpen";
                    break;
                case eDocumentIssueType.SupplierOrder:
                    pageOptionID = "utilsOrdersSuppliersOpen";
                    break;
                case eDocumentIssueType.CustomerOrder:
                    pageOptionID = "utilsOrdersCustomersOpen";
                    break;
            }

            // Without read rights the window is closed and the rest of OnInit is skipped.
            if (!IsMenuOptionAvailable(PageOptionID, null, eOptionCheck.CanRead))
            {
                Window.Close();
                return;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            switch (DocumentIssueType)
            {
                case eDocumentIssueType.CustomerStandard:
                    transactionType = eTransactionType.Standard;
                    entityType = eEntityType.Customer;
                    // These strings are Dynamic LINQ expressions. ValidateEntity and
                    // ValidateDocumentType apply them with Where(string), and the entity-name
                    // lookup uses them too. For a customer the entity filter accepts Customer or
                    // CustomerAndSupplier, and the type filter also requires the Standard
                    // transaction type.
                    wucHLEntityCode.CustomQuery = String.Format("(EntityType={0} || EntityType={1})", (Byte)eEntityType.Customer, (Byte)eEntityType.CustomerAndSupplier);
                    wucHLDocumentType.CustomQuery = String.Format("(EntityType={0} || EntityType={1}) && TransactionType={2}", (Byte)eEntityType.Customer, (Byte)eEntityType.CustomerAndSupplier, (Byte)eTransactionType.Standard);
                    break;
                case eDocumentIssueType.SupplierStandard:
                    transactionType = eTransactionType.Standard;
                    entityType = eEntityType.Supplier;
                    wucHLEntityCode.CustomQuery = String.Format("(EntityType={0} || EntityType={1})", (Byte)eEntityType.Supplier, (Byte)eEntityType.CustomerAndSupplier);
                    wucHLDocumentType.CustomQuery = String.Format("(EntityType={0} || EntityType={1}) && TransactionType={2}", (Byte)eEntityType.Supplier, (Byte)eEntityType.CustomerAndSupplier, (Byte)eTransactionType.Standard);
                    break;
                case eDocumentIssueType.CustomerOrder:
                    transactionType = eTransactionType.Order;
                    entityType = eEntityType.Customer;
                    wucHLEntityCode.CustomQuery = String.Format("(EntityType={0} || EntityType={1})", (Byte)eEntityType.Customer, (Byte)eEntityType.CustomerAndSupplier);
                    wucHLDocumentType.CustomQuery = String.Format("(EntityType={0} || EntityType={1}) && TransactionType={2}", (Byte)eEntityType.Customer, (Byte)eEntityType.CustomerAndSupplier, (Byte)eTransactionType.Order);
                    break;
                case eDocumentIssueType.SupplierOrder:
                    transactionType = eTransactionType.Order;
                    entityType = eEntityType.Supplier;
                    wucHLEntityCode.CustomQuery = String.Format("(EntityType={0} || EntityType={1})", (Byte)eEntityType.Supplier, (Byte)eEntityType.CustomerAndSupplier);
                    wucHLDocumentType.CustomQuery = String.Format("(EntityType={0} || EntityType={1}) && TransactionType={2}", (Byte)eEntityType.Supplier, (Byte)eEntityType.CustomerAndSupplier, (Byte)eTransactionType.Order);
                    break;
            }
            // Runs after both CustomQuery values are set, so each help list picks up the filter
            // for the current issue type.
            wucHLEntityCode.Update();
            wucHLDocumentType.Update();

            // Passes the same filter as ValidateEntity, so the name label and the server-side
            // check agree on which entities exist.
            WebServiceCall.UpdateOnChange(ScriptManager1, txtEntityCode, lblEntityName, "GetEntityNameFromCode", rvEntity, false, wucHLEntityCode.CustomQuery);
            RegisterTextboxHelp(txtEntityCode, wucHLEntityCode);
            RegisterTextboxHelp(txtDocumentTypeCode, wucHLDocumentType);

            // Button set-up and default values happen only on the first request. Postbacks keep
            // what the user typed.
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                BindForm();
            }

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void BindForm()
        {
            // The year defaults to the year of the current working date.
            txtDocumentYear.Text = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).Year.ToString();
            // Called with nulls to run the document-type logic once for any code already present.
            // This validates it and loads its serials.
            txtDocumentTypeCode_TextChanged(null, null);

            txtEntityCode.Focus();
        }

        private void RefreshActiveDocumentSerials()
        {
            // Cleared first, so a missing or invalid type leaves no serial from an earlier type.
            DocumentSerial = null;
            ddlDocumentSerial.Items.Clear();
            if (DocumentType == null)
                return;

            // Loads only the serials of this type that are active on the current working date.
            // ValidateDocumentSerial then reads the selected item and decides whether the year row
            // is shown.
            new BFDocumentType(CompanyDatabase).FillWithActiveSerials(CurrentSession.ApplicationInfo, ref ddlDocumentSerial, DocumentType.ID, Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company));
            ValidateDocumentSerial();
        }

        protected void txtDocumentTypeCode_TextChanged(object sender, EventArgs e)
        {
            ValidateDocumentType();
            if (DocumentType == null)
            {
                txtDocumentTypeCode.Focus();
                return;
            }

            // Order matters: serials are refreshed first because they set TRYear.Visible, and
            // ValidateDocumentYear depends on that.
            RefreshActiveDocumentSerials();
            if (!ValidateDocumentYear())
                return;

            lblDocumentTypeDesignation.Text = DocumentType.Designation;
            // Focus moves to the year only when the chosen serial needs one.
            if (TRYear.Visible)
                txtDocumentYear.Focus();
            else
                txtDocumentNumber.Focus();
        }

        protected void ddlDocumentSerial_SelectedIndexChanged(object sender, EventArgs e)
        {
            ValidateDocumentSerial();
        }

        protected void txtDocumentYear_TextChanged(Object sender, EventArgs e)
        {
            if (!ValidateDocumentYear())
            {
                txtDocumentYear.Focus();
                return;
            }

            txtDocumentNumber.Focus();
        }

        protected void txtDocumentNumber_TextChanged(Object sender, EventArgs e)
        {
            if (!ValidateDocumentNumber())
            {
                txtDocumentNumber.Focus();
                return;
            }
        }

        private bool ValidateEntity()
        {
            EntityID = -1;
            lblEntityName.Text = "";

            // An empty code leaves EntityID at -1 and counts as valid, so no entity filter is
            // applied.
            if (txtEntityCode.Text.Length > 0)
            {
                EntityID = 0;

                // Code "0" keeps EntityID at 0, which the document query matches to documents
                // whose EntityID is null.
                if (txtEntityCode.Text != "0")
                {
                    int EntityCode = 0;
                    int.TryParse(txtEntityCode.Text, out EntityCode);
                    var _Entity = CompanyDatabase.Entities.Where(ent => ent.Code == EntityCode);

                    if (!String.IsNullOrEmpty(wucHLEntityCode.CustomQuery))
                        _Entity = _Entity.Where(wucHLEntityCode.CustomQuery);

                    // The code and the issue-type filter are combined. An entity with the right
                    // code but the wrong entity type counts as not found.
                    if (_Entity.Any())
                    {
                        EntityID = _Entity.First().ID;
                    }
                    else
                    {
                        rvEntity.IsValid = false;
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"));
                        return false;
                    }
                }
            }
            return true;
        }

        private bool ValidateDocumentType()
        {
            var _DocumentTypes = CompanyDatabase.DocumentTypes.Where(dt => dt.Code == txtDocumentTypeCode.Text);

            if (!String.IsNullOrEmpty(wucHLDocumentType.CustomQuery))
                _DocumentTypes = _DocumentTypes.Where(wucHLDocumentType.CustomQuery);

            // SingleOrDefault returns null when no type matches. It throws when more than one type
            // shares the code after filtering.
            DocumentType = _DocumentTypes.SingleOrDefault();
            cvDocumentTypeCode.IsValid = DocumentType != null;
            return DocumentType != null;
        }

        private bool ValidateDocumentSerial()
        {
            // The year row is hidden by default and shown only when a serial is resolved.
            TRYear.Visible = false;
            DocumentSerial = null;
            if (ddlDocumentSerial.SelectedIndex >= 0)
            {
                int DocumentSerialID;
                if (int.TryParse(ddlDocumentSerial.SelectedValue, out DocumentSerialID))
                {
                    DocumentSerial = CompanyDatabase.DocumentSerials.Where(ds => ds.ID == DocumentSerialID).Single();
                    // The year is needed when the serial is yearly. It is also needed when the
                    // company's certification country uses SAF-T and the document type's SAF-T
                    // utilization type is not Regular.
                    TRYear.Visible = DocumentSerial.Yearly || (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && (DocumentType != null) && (DocumentType.SAFTUtilizationType != (byte)eSAFTDocumentUtilizationType.Regular));
                }
            }
            return DocumentSerial != null;
        }

        private bool ValidateDocumentYear()
        {
            // Depends on TRYear.Visible set by ValidateDocumentSerial. When the row is hidden, the
            // year is forced to null and counts as valid. When it is shown, it is valid only if
            // the text converts to a value.
            DocumentYear = TRYear.Visible ? ConvertToIntNull(txtDocumentYear.Text) : (int?)null;
            cvDocumentYear.IsValid = !TRYear.Visible || DocumentYear.HasValue;
            return cvDocumentYear.IsValid;
        }

        private bool ValidateDocumentNumber()
        {
            cvDocumentNumber.IsValid = true;
            // The normalized value is written back to the text box, so the user sees what will be
            // searched. For example, " ab12 " becomes "AB12".
            txtDocumentNumber.Text = txtDocumentNumber.Text.Trim().ToUpper();
            if (txtDocumentNumber.Text.Length == 0)
                cvDocumentNumber.IsValid = false;
            return cvDocumentNumber.IsValid;
        }

        private bool ValidateFields()
        {
            // Every validator runs even after a failure, so each validator control shows its state
            // at once. The order matters: the serial check reads DocumentType, and the year check
            // reads the visibility the serial check set.
            bool valid = true;

            if (!ValidateEntity()) valid = false;

            if (!ValidateDocumentType()) valid = false;
            if (!ValidateDocumentSerial()) valid = false;
            if (!ValidateDocumentYear()) valid = false;
            if (!ValidateDocumentNumber()) valid = false;

            if (!valid)
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"));
            return valid;
        }

        /// <summary>
        /// Only the "Confirm" command is handled. After validation a Yes/No box is shown, and Yes
        /// triggers the lbConfirmDocumentOpen postback.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                if (!ValidateFields())
                    return;

                // Abrir Documento
                MessageBox.Show(this, "UtilsDocumentsOpenConfirmation", "", Resource.GetString("UtilsDocumentsOpenConfirmation"), "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Question, false, new List<MessageBox.cResponseAction>()
                {
                    new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbConfirmDocumentOpen)
                });
            }
        }

        protected void lbConfirmDocumentOpen_Click(object sender, EventArgs e)
        {
            // Validated again because the page's fields are rebuilt on each request. This restores
            // DocumentType, DocumentSerial, DocumentYear and EntityID for the query below.
            if (!ValidateFields())
                return;

            BFDocument bfDocument = new BFDocument(CompanyDatabase, generalConfiguration);

            string documentNumber = txtDocumentNumber.Text.ToUpper();
            // Supplier document numbers are searched as typed, upper-cased. For other entity types
            // the business layer reshapes the number from the certification country and the
            // serial.
            if (entityType != eEntityType.Supplier)
                documentNumber = bfDocument.GetCorrectDocumentNumberForDatabaseQuery(CurrentSession.CompanyCertificationCountry, DocumentSerial, documentNumber);

            // Matches serial, type, entity type, transaction type, the three-way EntityID rule,
            // the optional year and the number. SingleOrDefault throws when more than one header
            // matches.
            DorneTia.DocumentHeader _DocumentHeader = CompanyDatabase.DocumentHeaders
                                                                                      .Where(dh => dh.DocumentSerialID == DocumentSerial.ID
                                                                                                && dh.DocumentTypeID == DocumentType.ID
                                                                                                && dh.EntityType == (Byte)entityType
                                                                                                && dh.TransactionType == (Byte)transactionType
                                                                                                && (EntityID < 0 || (EntityID == 0 && dh.EntityID == null) || (EntityID > 0 && dh.EntityID == EntityID))
                                                                                                && (DocumentYear == null || dh.DocumentYear == DocumentYear)
                                                                                                && dh.DocumentNumber == documentNumber)
                                                                               .SingleOrDefault();

            if (_DocumentHeader != null)
            {
                // Abrir o documento
                bool isDocumentStockControl = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);
                string message;
                // The stock-control license option is passed so the reopen can take stock into
                // account. On failure, message holds a resource key.
                eDocumentReopenResult reopenResult = bfDocument.ReopenDocument(isDocumentStockControl, CurrentSession.CompanyCertificationCountry, _DocumentHeader.ID, out message);
                // On success an information box is shown, and its OK runs the clean close script.
                if (reopenResult == eDocumentReopenResult.Success)
                {
                    // Sucesso
                    MessageBox.Show(this, "UtilsDocumentsOpenFinished", "", Resource.GetString("UtilsDocumentsOpenFinished"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Information, false, Window.GetCleanCloseScript());
                    return;
                }
                else
                {
                    // Insucesso
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString(message));
                    // Only the Exception result is logged, using the exception kept in
                    // LastException and the current request.
                    if (reopenResult == eDocumentReopenResult.Exception)
                        LogTools.Add(LogTools.eType.Warning, bfDocument.LastException.Message, Body: Global.GetFormatedException(bfDocument.LastException, Request));
                }
            }
            else
            {
                // Documento não encontrado
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("UtilsDocumentsOpenDocumentNotFound"));
            }
        }
    }
}
