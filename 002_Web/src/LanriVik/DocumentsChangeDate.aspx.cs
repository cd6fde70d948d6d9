/*
 * Runs a two-step dialog that finds one closed document and moves it to a new date. OnInit reads
 * the IssueType query value and checks menu permission. Page_Load then sets the entity and
 * transaction kind and the lookup filters. In the first step, the entity, type, serial, year and
 * number are checked and used to look up a single DocumentHeader. In the second step, its ID is
 * stored in ViewState and the search fields are disabled; txtEntityCode.Enabled tells the two
 * steps apart. Confirming opens a Yes/No box whose Yes fires lbConfirmDocumentChangeDate_Click,
 * which saves the new dates on the header and its current-account rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using System.Linq.Expressions;
using DorneTia;
using Web;
using Web.WebUserControls;
using System.Web.UI;
using Web.BusinessFunctions;
using Web.ReportTools;
using System.Data.Linq;
using System.Linq.Dynamic.Core;

namespace Web.LanriVik
{
    public partial class DocumentsChangeDate : WebUIBasePage
    {
        /// <summary>
        /// Filled in OnInit from the issue type and stays empty when the issue type matches none of
        /// the four cases; PageOptionID exposes it for the menu permission check.
        /// </summary>
        private string pageOptionID = "";
        public override string PageOptionID { get { return pageOptionID; } }


        #region Private fields

        /// <summary>
        /// The page object is rebuilt on each request, so these fields hold nothing between
        /// postbacks; the validators refill them from the controls each time. EntityID uses -1 for
        /// a blank entity box (any entity), 0 for the text "0" (documents without an entity) and a
        /// positive database ID for one entity.
        /// </summary>
        Int32 EntityID = -1;
        eDocumentIssueType DocumentIssueType;
        eTransactionType transactionType;
        eEntityType entityType;
        DorneTia.DocumentType DocumentType;
        DorneTia.DocumentSerial DocumentSerial;
        /// <summary>
        /// Null when the year row is hidden, which makes the header lookup ignore the year.
        /// </summary>
        Int32? DocumentYear;

        #endregion

        #region Event Handlers

        protected override void OnInit(EventArgs e)
        {
            // Both buttons share one handler, which tells them apart by the command string passed
            // to InitButton.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonCancel.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);

            #region PageOptionID

            // A missing or non-numeric IssueType leaves DocumentIssueType at the enum's default
            // value, so the switch below may set no option ID.
            if (this.Page.Request.QueryString["IssueType"] != null)
            {
                try
                {
                    DocumentIssueType = (eDocumentIssueType)Convert.ToByte(this.Page.Request.QueryString["IssueType"]);
                }
                catch
                {
                }
            }

            switch (DocumentIssueType)
            {
                case eDocumentIssueType.SupplierStandard:
                    pageOptionID = "utilsDocumentsPurchaseChangeDate";
                    break;
                case eDocumentIssueType.CustomerStandard:
                    pageOptionID = "utilsDocumentsSaleChangeDate";
                    break;
                case eDocumentIssueType.SupplierOrder:
                    pageOptionID = "utilsOrdersSuppliersChangeDate";
                    break;
                case eDocumentIssueType.CustomerOrder:
                    pageOptionID = "utilsOrdersCustomersChangeDate";
                    break;
                default:
                    break;
            }

            // Permission is checked on every request, postbacks included, before Page_Load runs.
            if (!IsMenuOptionAvailable(PageOptionID))
            {
                Window.Close();
                return;
            }

            #endregion

        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Clears messages on every request, so only warnings raised by the current postback
            // are shown.
            wucMessagePanel1.ClearMessage();

            // This switch has no default case. For any other issue type, transactionType and
            // entityType keep their defaults and no lookup filters are set. Each case lets both
            // the given entity type and CustomerAndSupplier through.
            switch (DocumentIssueType)
            {
                case eDocumentIssueType.CustomerStandard:
                    transactionType = eTransactionType.Standard;
                    entityType = eEntityType.Customer;
                    wucHLEntityCode.CustomQuery = string.Format("(EntityType={0} || EntityType={1})", (byte)eEntityType.Customer, (byte)eEntityType.CustomerAndSupplier);
                    wucHLDocumentType.CustomQuery = string.Format("(EntityType={0} || EntityType={1}) && TransactionType={2}", (byte)eEntityType.Customer, (byte)eEntityType.CustomerAndSupplier, (byte)eTransactionType.Standard);
                    break;
                case eDocumentIssueType.SupplierStandard:
                    transactionType = eTransactionType.Standard;
                    entityType = eEntityType.Supplier;
                    wucHLEntityCode.CustomQuery = string.Format("(EntityType={0} || EntityType={1})", (byte)eEntityType.Supplier, (byte)eEntityType.CustomerAndSupplier);
                    wucHLDocumentType.CustomQuery = string.Format("(EntityType={0} || EntityType={1}) && TransactionType={2}", (byte)eEntityType.Supplier, (byte)eEntityType.CustomerAndSupplier, (byte)eTransactionType.Standard);
                    break;
                case eDocumentIssueType.CustomerOrder:
                    transactionType = eTransactionType.Order;
                    entityType = eEntityType.Customer;
                    wucHLEntityCode.CustomQuery = string.Format("(EntityType={0} || EntityType={1})", (byte)eEntityType.Customer, (byte)eEntityType.CustomerAndSupplier);
                    wucHLDocumentType.CustomQuery = string.Format("(EntityType={0} || EntityType={1}) && TransactionType={2}", (byte)eEntityType.Customer, (byte)eEntityType.CustomerAndSupplier, (byte)eTransactionType.Order);
                    break;
                case eDocumentIssueType.SupplierOrder:
                    transactionType = eTransactionType.Order;
                    entityType = eEntityType.Supplier;
                    wucHLEntityCode.CustomQuery = string.Format("(EntityType={0} || EntityType={1})", (byte)eEntityType.Supplier, (byte)eEntityType.CustomerAndSupplier);
                    wucHLDocumentType.CustomQuery = string.Format("(EntityType={0} || EntityType={1}) && TransactionType={2}", (byte)eEntityType.Supplier, (byte)eEntityType.CustomerAndSupplier, (byte)eTransactionType.Order);
                    break;
            }

            // The help lists are refreshed after their CustomQuery is set, so they use the current
            // filter.
            wucHLEntityCode.Update();
            wucHLDocumentType.Update();

            // Looks up the entity name as the code changes, using the same filter as the entity
            // help list.
            WebServiceCall.UpdateOnChange(ScriptManager1, txtEntityCode, lblEntityName, "GetEntityNameFromCode", rvEntity, false, wucHLEntityCode.CustomQuery);

            RegisterTextboxHelp(txtEntityCode, wucHLEntityCode);
            RegisterTextboxHelp(txtDocumentTypeCode, wucHLDocumentType);

            if (!IsPostBack)
            {
                // On first load, in a SAFT certification country, the customer-standard variant
                // closes the window at once.
                if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && DocumentIssueType == eDocumentIssueType.CustomerStandard)
                {
                    Window.Close();
                    return;
                }

                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);

                // BindForm runs only on the first load; later postbacks keep what the user typed.
                BindForm();
                Window.Resize(450, 220);
            }

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void BindForm()
        {
            // Prefills the year with the year of the current working date.
            txtDocumentYear.Text = Global.GetCurrentWorkingDateTime(CompanyDatabase.GeneralConfigurations.First(), CurrentSession.TerminalConfiguration, CurrentSession.Company).Year.ToString();

            // Calling the change handler with null arguments runs the same type check, serial fill
            // and year check as a user edit, for whatever code is already in the box.
            txtDocumentTypeCode_TextChanged(null, null);

            txtEntityCode.Focus();
        }

        /// <summary>
        /// Clears the serial list before any check, so an invalid document type leaves it empty. A
        /// valid type fills it with the serials active on the current working date, then re-derives
        /// DocumentSerial and the year row's visibility.
        /// </summary>
        private void RefreshActiveDocumentSerials()
        {
            DocumentSerial = null;
            ddlDocumentSerial.Items.Clear();

            if (DocumentType == null)
                return;

            BFDocumentType BFDocumentType = new BFDocumentType(CompanyDatabase);
            BFDocumentType.FillWithActiveSerials(CurrentSession.ApplicationInfo, ref ddlDocumentSerial, DocumentType.ID, Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company));

            ValidateDocumentSerial();
        }

        #endregion

        #region Control events

        /// <summary>
        /// Order matters here. ValidateDocumentType sets DocumentType, RefreshActiveDocumentSerials
        /// sets TRYear.Visible, and ValidateDocumentYear reads that visibility.
        /// </summary>
        protected void txtDocumentTypeCode_TextChanged(object sender, EventArgs e)
        {
            ValidateDocumentType();

            if (DocumentType == null)
            {
                txtDocumentTypeCode.Focus();
                return;
            }

            RefreshActiveDocumentSerials();

            if (!ValidateDocumentYear())
                return;

            lblDocumentTypeDesignation.Text = DocumentType.Designation;

            // Focus moves to the next visible input, skipping the year when its row is hidden.
            if (TRYear.Visible)
                txtDocumentYear.Focus();
            else
                txtDocumentNumber.Focus();
        }

        protected void ddlDocumentSerial_SelectedIndexChanged(object sender, EventArgs e)
        {
            ValidateDocumentSerial();
        }

        protected void txtDocumentYear_TextChanged(object sender, EventArgs e)
        {
            if (!ValidateDocumentYear())
            {
                txtDocumentYear.Focus();
                return;
            }

            txtDocumentNumber.Focus();
        }

        protected void txtDocumentNumber_TextChanged(object sender, EventArgs e)
        {
            if (!ValidateDocumentNumber())
            {
                txtDocumentNumber.Focus();
                return;
            }
        }

        #endregion

        #region Validations

        /// <summary>
        /// Returns false only when a non-"0" code matches no entity; a blank box or "0" is always
        /// accepted.
        /// </summary>
        private Boolean ValidateEntity()
        {
            EntityID = -1;

            if (txtEntityCode.Text.Length > 0)
            {
                EntityID = 0; //There is no entity

                if (txtEntityCode.Text != "0")
                {
                    Int32 EntityCode = 0;
                    // Text that is not a number leaves EntityCode at 0, so the lookup then
                    // searches for entities with code 0.
                    Int32.TryParse(txtEntityCode.Text, out EntityCode);

                    var qEntities = CompanyDatabase.Entities.Where(ent => ent.Code == EntityCode);
                    if (!string.IsNullOrEmpty(wucHLDocumentType.CustomQuery))
                        qEntities = qEntities.Where(wucHLEntityCode.CustomQuery);

                    // Takes the first matching entity's ID; on no match it marks rvEntity invalid,
                    // shows a warning and clears the name label.
                    if (qEntities.Any())
                        EntityID = qEntities.First().ID;
                    else
                    {
                        rvEntity.IsValid = false;
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);
                        lblEntityName.Text = "";
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Matches the exact code text, narrowed by the document-type filter set in Page_Load;
        /// SingleOrDefault gives null when nothing matches.
        /// </summary>
        private Boolean ValidateDocumentType()
        {
            var qDocumentTypes = CompanyDatabase.DocumentTypes.Where(dt => dt.Code == txtDocumentTypeCode.Text);
            if (!string.IsNullOrEmpty(wucHLDocumentType.CustomQuery))
                qDocumentTypes = qDocumentTypes.Where(wucHLDocumentType.CustomQuery);

            DocumentType = qDocumentTypes.SingleOrDefault();
            cvDocumentTypeCode.IsValid = (DocumentType != null);

            return (DocumentType != null);
        }

        /// <summary>
        /// Hides the year row and clears DocumentSerial first, so an empty list or non-numeric
        /// value leaves both that way.
        /// </summary>
        private Boolean ValidateDocumentSerial()
        {
            TRYear.Visible = false;
            DocumentSerial = null;

            if (ddlDocumentSerial.SelectedIndex >= 0)
            {
                Int32 DocumentSerialID;
                if (Int32.TryParse(ddlDocumentSerial.SelectedValue, out DocumentSerialID))
                {
                    DocumentSerial = CompanyDatabase.DocumentSerials.Where(ds => ds.ID == DocumentSerialID).Single();
                    // Because && binds tighter than ||, this reads as Yearly OR (SAFT country AND
                    // a document type exists AND its SAFT use is not Regular). A yearly serial
                    // shows the year row even outside SAFT countries.
                    TRYear.Visible = (DocumentSerial.Yearly || CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && DocumentType != null && DocumentType.SAFTUtilizationType != (byte)eSAFTDocumentUtilizationType.Regular);
                }
            }

            return (DocumentSerial != null);
        }

        private Boolean ValidateDocumentYear()
        {
            // When the row is visible, text that does not convert gives null, and cvDocumentYear
            // fails. When it is hidden, the year is null and always valid.
            DocumentYear = TRYear.Visible ? WebUIBaseDefinitions.ConvertToIntNull(txtDocumentYear.Text) : (Int32?)null;
            cvDocumentYear.IsValid = !TRYear.Visible || DocumentYear != null;

            return cvDocumentYear.IsValid;
        }

        private Boolean ValidateDocumentNumber()
        {
            cvDocumentNumber.IsValid = true;

            // Writes the trimmed, upper-cased number back to the box, so the user sees the form
            // that is searched.
            txtDocumentNumber.Text = txtDocumentNumber.Text.Trim().ToUpper();

            if (txtDocumentNumber.Text.Length == 0)
                cvDocumentNumber.IsValid = false;

            return cvDocumentNumber.IsValid;
        }

        /// <summary>
        /// Runs every check without stopping early, so each failing validator is marked before one
        /// warning is shown.
        /// </summary>
        private Boolean ValidateFields()
        {
            bool validFields = true;

            if (!ValidateEntity())
                validFields = false;

            if (!ValidateDocumentType())
                validFields = false;

            if (!ValidateDocumentSerial())
                validFields = false;

            if (!ValidateDocumentYear())
                validFields = false;

            if (!ValidateDocumentNumber())
                validFields = false;

            if (!validFields)
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);

            return validFields;
        }

        #endregion

        #region Bottom Buttons

        /// <summary>
        /// Cancel closes the window in the search step. In the date step it reloads the page with
        /// the same URL parameters, which returns to an empty search.
        /// </summary>
        void wucButton_OnCommand(String command, String argument)
        {
            if (command == "Confirm")
                ConfirmForm();
            else if (command == "Cancel")
                if (txtEntityCode.Enabled)
                    Window.Close();
                else
                    Response.Redirect("DocumentsChangeDate.aspx" + GetPageURLParameters());
        }

        private void ConfirmForm()
        {
            // An enabled entity box means no document has been loaded yet, so Confirm runs the
            // search instead of the date change.
            if (txtEntityCode.Enabled)
                ConfirmDocumentInformation();
            else
            {
                // Reloads the header by the ID kept in ViewState; if it is gone, Confirm does
                // nothing.
                DocumentHeader DH = CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == Convert.ToInt32(ViewState["DocumentHeaderID"])).SingleOrDefault();
                if (DH == null)
                    return;

                DateTime dtDocumentDate, dtNewDocumentDate;

                if (!DateTime.TryParse(txtNewDocumentDate.Text, out dtNewDocumentDate))
                {
                    cvNewDocumentDate.IsValid = false;
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);
                    return;
                }

                // If the current date text does not parse, dtDocumentDate stays DateTime.MinValue,
                // so the equality check below cannot match.
                DateTime.TryParse(txtDocumentDate.Text, out dtDocumentDate);

                // Rejects a new date that equals the current one, since that would change nothing.
                if (dtNewDocumentDate == dtDocumentDate)
                {
                    cvNewDocumentDate.IsValid = false;
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("UtilsDocumentsChangeDateMustDefineOtherDate"), false);
                    return;
                }

                // A new date later than the current working date and time is rejected.
                if (dtNewDocumentDate > Global.GetCurrentWorkingDateTime(CompanyDatabase.GeneralConfigurations.First(), CurrentSession.TerminalConfiguration, CurrentSession.Company))
                {
                    cvNewDocumentDate.IsValid = false;
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("UtilsDocumentsChangeDateInvalidDate"), false);
                    return;
                }

                // For headers whose StockTransactionType is not "=" and that are not orders, an
                // inventory after the new date in either warehouse blocks the change.
                if (DH.StockTransactionType != "=" && DH.TransactionType != (byte)eTransactionType.Order && new BFInventory(CompanyDatabase, generalConfiguration).IsThereAnInventoryAfter(dtNewDocumentDate, DH.SourceWarehouseID, DH.TargetWarehouseID))
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"),
                        Resource.GetString("UtilsDocumentsChangeDateTheresAnInventoryAfterNewDocumentDate"), false);
                    return;
                }

                // Nothing is saved here. Answering Yes raises lbConfirmDocumentChangeDate, whose
                // click handler does the update.
                MessageBox.Show(this, "UtilsDocumentsChangeDateConfirmation", "", Resource.GetString("UtilsDocumentsChangeDateConfirmation"), "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Question, false,
                    new List<MessageBox.cResponseAction>()
                    {
                        new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbConfirmDocumentChangeDate)
                    }
                );
            }
        }

        /// <summary>
        /// Search step. It validates every field, finds one header matching all the criteria, and
        /// checks that its date may be changed. It then shows the header's details and locks the
        /// search fields.
        /// </summary>
        private void ConfirmDocumentInformation()
        {
            #region Validate fields

            if (!ValidateFields())
                return;

            BFDocument BFDocument = new BFDocument(CompanyDatabase, generalConfiguration);

            String documentNumber = txtDocumentNumber.Text.ToUpper();
            // Only non-supplier numbers are reformatted for the database query; supplier numbers
            // are searched as typed, upper-cased.
            if (entityType != eEntityType.Supplier)
                documentNumber = BFDocument.GetCorrectDocumentNumberForDatabaseQuery(CurrentSession.CompanyCertificationCountry, DocumentSerial, documentNumber);


            // The EntityID clause uses the three sentinel meanings: -1 for any entity, 0 for a
            // null EntityID, and a positive value for an exact match. The year is ignored when
            // DocumentYear is null. The query expects at most one matching header.
            DocumentHeader DH = CompanyDatabase.DocumentHeaders.Where(dh => dh.DocumentTypeID == DocumentType.ID
                                                                            && dh.DocumentSerialID == DocumentSerial.ID
                                                                            && dh.EntityType == (byte)entityType
                                                                            && dh.TransactionType == (byte)transactionType
                                                                            && (EntityID < 0 || (EntityID == 0 && dh.EntityID == null) || (EntityID > 0 && dh.EntityID == EntityID))
                                                                            && (DocumentYear == null || dh.DocumentYear == DocumentYear)
                                                                            && dh.DocumentNumber == documentNumber).SingleOrDefault();

            #endregion

            if (DH != null)
            {
                #region Check Document

                // Only closed documents that are not deleted may have their date changed.
                if (!DH.IsClosed)
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("UtilsDocumentsChangeDateDocumentNotClosed"), false);
                    return;
                }
                if (DH.IsDeleted)
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("UtilsDocumentsChangeDateDocumentDeleted"), false);
                    return;
                }

                // Same inventory rule as in ConfirmForm, checked against the document's current
                // date, so a document that an inventory already counts cannot be moved.
                if (DH.StockTransactionType != "=" && DH.TransactionType != (byte)eTransactionType.Order && new BFInventory(CompanyDatabase, generalConfiguration).IsThereAnInventoryAfter(DH.DocumentDate, DH.SourceWarehouseID, DH.TargetWarehouseID))
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"),
                        Resource.GetString("UtilsDocumentsChangeDateTheresAnInventoryAfterCurrentDocumentDate"), false);
                    return;
                }

                #endregion

                Currency currency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(DH.DocumentCurrencyID);

                // Shows the entity code from the header, which matters when the search left the
                // entity blank.
                if (DH.EntityID != null)
                    txtEntityCode.Text = DH.Entity.Code.ToString();

                lblEntityName.Text = DH.EntityName;
                lblDocumentCurrencyInfo.Text = string.Format("{0} - {1}", currency.CurrencyCode, currency.Designation);
                txtDocumentTotal.Text = Global.GetFormatedValue(DH.Total, currency.DocumentDecimals, true);
                txtDocumentDate.Text = DH.DocumentDate.ToShortDateString();
                txtNewDocumentDate.Text = DH.DocumentDate.ToShortDateString();

                // Disabling txtEntityCode switches Confirm and Cancel into the date-change step on
                // later postbacks.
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
                TRNewDocumentDate.Visible = true;

                Window.Resize(450, 300);

                // The header ID in ViewState is the only link between this postback and the
                // confirmation postbacks.
                ViewState["DocumentHeaderID"] = DH.ID;
                txtNewDocumentDate.Focus();
            }
            else
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("UtilsDocumentsChangeDateDocumentNotFound"), false);
        }
        #endregion

        #region Message Box

        /// <summary>
        /// Runs after Yes is clicked. It reloads the header by its stored ID and returns quietly if
        /// the ID, the date text or the header is missing.
        /// </summary>
        protected void lbConfirmDocumentChangeDate_Click(object sender, EventArgs e)
        {
            if (ViewState["DocumentHeaderID"] == null)
                return;

            DateTime dtNewDocumentDate;
            if (!DateTime.TryParse(txtNewDocumentDate.Text, out dtNewDocumentDate))
                return;

            DocumentHeader DH = CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == Convert.ToInt32(ViewState["DocumentHeaderID"])).SingleOrDefault();
            if (DH == null)
                return;

            // Takes the day from the new date but keeps the old time of day, so a document stamped
            // at 14:30:05 keeps 14:30:05 on its new day. DocumentYear follows the new year.
            DH.DocumentDate = new DateTime(dtNewDocumentDate.Year, dtNewDocumentDate.Month, dtNewDocumentDate.Day, DH.DocumentDate.Hour, DH.DocumentDate.Minute, DH.DocumentDate.Second);
            DH.DocumentYear = DH.DocumentDate.Year;
            // For receipts, ValueDate is left as it was; for all other types it moves with the
            // document date.
            if (DH.InternalType != (byte)eDocumentInternalType.Receipt)
                DH.ValueDate = DH.DocumentDate;
            DH.ChangeDate = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

            // The due date is recalculated from the new date: with 30 credit days, it falls 30
            // days after the new document date. Without a due date or payment condition, it is
            // cleared.
            if (DH.DocumentType.HasDueDate && DH.PaymentConditionID != null)
                DH.DueDate = DH.DocumentDate.AddDays(DH.PaymentCondition.CreditDays);
            else
                DH.DueDate = null;

            // The header is saved before the current-account rows are read and changed.
            CompanyDatabase.SubmitChanges();

            // Current-account rows linked to this header get the new date as their created and
            // value dates, except for receipts; they are saved in a second SubmitChanges.
            if (DH.InternalType != (byte)eDocumentInternalType.Receipt) //No change of date for receipts
            {
                foreach (EntityCurrentAccount ECC in CompanyDatabase.EntityCurrentAccounts.Where(ecc => ecc.DocumentHeaderID == DH.ID))
                {
                    ECC.CreatedDate = DH.DocumentDate;
                    ECC.ValueDate = DH.DocumentDate;
                }
                CompanyDatabase.SubmitChanges();
            }

            // After the final message is acknowledged, the window closes with the clean-close
            // script.
            MessageBox.Show(this, "UtilsDocumentsChangeDateFinished", "", Resource.GetString("UtilsDocumentsChangeDateFinished"), "",
                MessageBox.eButtons.OK, MessageBox.eIcon.Information, false, Window.GetCleanCloseScript());
        }

        #endregion

    }
}
