/*
 * Looks up the documents an entity still has to pay and hands them to a separate list window. The
 * user types an entity code, which is checked on text change, then picks a date range and a due
 * type. Confirm checks the entity and the dates, then checks the receipt document type. It asks
 * BFDocument first for the matching header IDs and then for the full documents. It stores them in
 * Session and opens DocumentPaymentList.aspx. The Entity field, filled by ValidateEntity, is
 * shared by the validation steps and ConfirmForm.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DorneTia;
using Web.WebUserControls;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MTransactions
{
    public class DocumentPayment : WebUIBasePage
    {
        /// <summary>
        /// Session key under which ConfirmForm stores the found documents, as a List, just before
        /// it opens the DocumentPaymentList window.
        /// </summary>
        public const string SESSION_NAME_DOCUMENT_DOCUMENTS_TO_PAY = "DocumentPaymentDocumentsToPay";

        /// <summary>
        /// One payable document together with its own checkbox, amount text box and validator
        /// label, so each row keeps its data and controls in sync.
        /// </summary>
        public class cDocumentToPay
        {
            public bool Visible;

            public CheckBox cbPay;

            public DocumentHeader DocumentHeader;

            public int DocumentHeaderID;

            public string DocumentTypeCode;
            public string DocumentTypeDesignation;
            public string DocumentNumber;
            public string DocumentCurrentAccountTransactionType;
            public int DocumentYear;

            public eEntityType EntityType;

            public Currency DocumentCurrency;

            public DateTime DocumentDate;
            public DateTime? DueDate;

            public string CurrentAccountTransactionType;
            public decimal DocumentTotal;
            public decimal DocumentTotalNotLiquidated;

            public decimal ValueToLiquidate;

            public TextBox txtValueToLiquidate;

            public Label lblValueToLiquidateValidator;

            public bool IssuedOnEntityCashAccountingSchemePeriod;

            public long? DocumentNumberPartNumber;
            public string DocumentNumberPartSerial;

            public bool HasRemarks;

            /// <summary>
            /// UniqueID is added to each control ID, so every row on a page needs a different value
            /// or the IDs clash. Currency must not be null, because SetValueToLiquidate reads its
            /// DocumentDecimals.
            /// </summary>
            public cDocumentToPay(int UniqueID, decimal ValueToLiquidate, Currency Currency)
            {
                DocumentCurrency = Currency;

                cbPay = new CheckBox();
                cbPay.ID = string.Format("cbPay{0}", UniqueID);
                cbPay.CssClass = "cFormGenericCheckBox";
                cbPay.AutoPostBack = true;

                txtValueToLiquidate = new TextBox();
                txtValueToLiquidate.ID = string.Format("txtValueToLiquidate{0}", UniqueID);
                txtValueToLiquidate.CssClass = "cFormNumericTextBox";
                txtValueToLiquidate.AutoPostBack = true;
                txtValueToLiquidate.Width = new Unit(70, UnitType.Pixel);

                lblValueToLiquidateValidator = new Label();
                lblValueToLiquidateValidator.ID = string.Format("lblValueToLiquidateValidator{0}", UniqueID);
                lblValueToLiquidateValidator.CssClass = "cValidators";
                lblValueToLiquidateValidator.Text = "*";
                lblValueToLiquidateValidator.Visible = false;
            }

            /// <summary>
            /// Stores the amount and writes it into the text box, formatted to the currency's
            /// document decimals. Any positive amount ticks the checkbox. The asterisk shows only
            /// for a ticked row that asks for more than is outstanding. Example with 100
            /// outstanding: 120 ticks it and shows the asterisk, 100 ticks it with no asterisk, and
            /// 0 or a negative value unticks it.
            /// </summary>
            public void SetValueToLiquidate(decimal Value)
            {
                ValueToLiquidate = Value;

                txtValueToLiquidate.Text = Global.GetFormatedValue(ValueToLiquidate, DocumentCurrency.DocumentDecimals, true);

                cbPay.Checked = Value > 0;

                lblValueToLiquidateValidator.Visible = cbPay.Checked && ValueToLiquidate > DocumentTotalNotLiquidated;
            }

            /// <summary>
            /// Selecting fills in the whole outstanding amount, and deselecting sets it to zero.
            /// The asterisk is hidden first and then worked out again by SetValueToLiquidate.
            /// </summary>
            public void Select(bool Check)
            {
                lblValueToLiquidateValidator.Visible = false;

                if (Check) SetValueToLiquidate(DocumentTotalNotLiquidated);
                else SetValueToLiquidate(0);
            }
        }

        #region Global variables

        BusinessFunctions.BFDocument bfDoc;

        /// <summary>
        /// Set by ValidateEntity, and null whenever the last lookup failed.
        /// </summary>
        Entity Entity;
        /// <summary>
        /// FromDate and ToDate are filled by ValidateDates.
        /// </summary>
        DateTime FromDate;
        DateTime ToDate;

        /// <summary>
        /// Working date for this terminal and company, computed in OnInit. It is used for the
        /// default To-date, the date fallbacks and the payment filter.
        /// </summary>
        DateTime currentWorkingDateTime;

        #endregion

        #region Controls

        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected UpdateProgress UpdateProgress1;
        protected UpdatePanel UpdatePanel1;
        protected Label lblEntityCode;
        protected TextBox txtEntityCode;
        protected WebUserControls.wucHelpList wucHLEntityCode;
        protected CustomValidator cvEntityCode;
        protected Label lblEntityName;
        protected HtmlTableRow TREntityType;
        protected Label lblEntityType;
        protected DropDownList ddlEntityType;
        protected Label lblDocumentDateFrom;
        protected TextBox txtDocumentDateFrom;
        protected WebUserControls.wucCalendar wucCDocumentDateFrom;
        protected CompareValidator cvDocumentDateFrom;
        protected Label lblDocumentDateTo;
        protected TextBox txtDocumentDateTo;
        protected WebUserControls.wucCalendar wucCDocumentDateTo;
        protected CompareValidator cvDocumentDateTo;
        protected Label lblDueType;
        protected DropDownList ddlDueType;
        protected WebUserControls.wucButton wucButtonConfirm;
        protected WebUserControls.wucButton wucButtonCancel;
        protected WebUserControls.wucMessagePanel wucMessagePanel1;

        #endregion

        public override string PageOptionID
        {
            get { return "transactionDocumentPayment"; }
        }

        #region Page events

        /// <summary>
        /// The Confirm handler is wired and the working date is read before base.OnInit. The
        /// BFDocument instance is built afterwards, from CompanyDatabase and generalConfiguration.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            // Set The Default Working Date
            currentWorkingDateTime = Global.GetCurrentWorkingDateTime(base.generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

            base.OnInit(e);

            // Apply The Style
            base.AddCSS(CurrentSession.Style.DocumentIssue);

            // Business Function
            this.bfDoc = new BusinessFunctions.BFDocument(CompanyDatabase, generalConfiguration);
        }

        /// <summary>
        /// The message panel is cleared on every request, so a message only shows for the postback
        /// that raised it. Buttons, the progress image and the form defaults are set up only on the
        /// first request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            RegisterTextboxHelp(txtEntityCode, wucHLEntityCode);

            if (!IsPostBack)
            {
                // Init Buttons
                wucButtonConfirm.InitButton("Confirm", string.Empty, WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", string.Empty, WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);

                wucButtonCancel.OnClick = Window.GetCloseScript();

                // The image is looked up inside the UpdateProgress template. The null check skips
                // it if the template has no control with that ID.
                HtmlImage ajaxProgressImage = (HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxProgressImage != null) ajaxProgressImage.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);

                FormDefaults();
            }

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Only the To-date is filled in. An empty From-date is handled later by ValidateDates.
        /// </summary>
        private void FormDefaults()
        {
            txtDocumentDateTo.Text = currentWorkingDateTime.ToShortDateString();

            txtEntityCode.Focus();
        }

        /// <summary>
        /// Puts the cursor back in the code box when the entered code matches no entity.
        /// </summary>
        protected void txtEntityCode_TextChanged(object sender, EventArgs e)
        {
            if (!this.ValidateEntity()) txtEntityCode.Focus();
        }

        #endregion

        #region Data handling

        /// <summary>
        /// Clears every entity detail first, so a failed lookup never leaves the earlier entity in
        /// place. Text that is not a number leaves Entity null and fails. The entity-type row is
        /// shown only for entities that are both customer and supplier. SingleOrDefault throws if
        /// two entities share the same code.
        /// </summary>
        private bool ValidateEntity()
        {
            // Cleanup entity details
            TREntityType.Visible = false;
            Entity = null;
            lblEntityName.Text = string.Empty;
            cvEntityCode.IsValid = true;

            int EntityCode = 0;

            if (int.TryParse(txtEntityCode.Text, out EntityCode))
            {
                Entity = CompanyDatabase.Entities.Where(ent => ent.Code == EntityCode).SingleOrDefault();
            }

            if (Entity == null)
            {
                cvEntityCode.IsValid = false;

                wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);

                return false;
            }

            lblEntityName.Text = Entity.Name;

            TREntityType.Visible = (Entity.EntityType == (int)eEntityType.CustomerAndSupplier);

            return true;
        }

        /// <summary>
        /// DateTime.TryParse sets the out value to DateTime.MinValue when parsing fails. Empty or
        /// bad text therefore reaches the IsValidSQLDate check rather than the working-date
        /// default. A rejected From-date becomes 1 Jan 1990, and a rejected To-date becomes the
        /// working date. The method always returns true.
        /// </summary>
        private bool ValidateDates()
        {
            FromDate = currentWorkingDateTime.Date;

            DateTime.TryParse(txtDocumentDateFrom.Text, out FromDate);

            if (!Global.IsValidSQLDate(FromDate))
                FromDate = new DateTime(1990, 1, 1);

            ToDate = currentWorkingDateTime.Date;

            DateTime.TryParse(txtDocumentDateTo.Text, out ToDate);

            if (!Global.IsValidSQLDate(ToDate))
                ToDate = currentWorkingDateTime.Date;

            return true;
        }

        /// <summary>
        /// Applies only when the company's certification country uses SAF-T and receipts need a
        /// SAF-T code on the working date. For an entity that is both customer and supplier, the
        /// type picked in the drop-down decides. For anything other than a supplier, it fails if
        /// the retail receipt type or the cash-accounting receipt type of the service zone exists
        /// but has an empty SAF-T code. A type that is not configured passes.
        /// </summary>
        private bool ValidateCurrentReceiptDocumentType()
        {
            if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && CertificationTools.ReceiptMustHaveSAFTCode(Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company)))
            {
                var EntityTypeFilter = (eEntityType)Entity.EntityType;

                if (Entity.EntityType == (int)eEntityType.CustomerAndSupplier) EntityTypeFilter = (eEntityType)Convert.ToByte(ddlEntityType.SelectedValue);

                if (EntityTypeFilter != eEntityType.Supplier)
                {
                    // Validar fatura-recibo de venda a dinheiro
                    var retailReceipDocumentType = CompanyDatabase.DocumentTypes.Where(dt => dt.ID == CurrentSession.TerminalConfiguration.ServiceZone.RetailReceiptDocumentTypeID).FirstOrDefault();
                    var cashAccountignSchemeReceipDocumentType = CompanyDatabase.DocumentTypes.Where(dt => dt.ID == CurrentSession.TerminalConfiguration.ServiceZone.CashAccountingSchemeDefaultReceiptDocumentTypeID).FirstOrDefault();

                    // && binds tighter than ||, so each document type is null-checked before its
                    // own SAFTCode is read.
                    if (retailReceipDocumentType != null && string.IsNullOrEmpty(retailReceipDocumentType.SAFTCode) || cashAccountignSchemeReceipDocumentType != null && string.IsNullOrEmpty(cashAccountignSchemeReceipDocumentType.SAFTCode))
                    {
                        MessageBox.Show(this, "DocumentPaymentAskConfirmation", string.Empty, Resource.GetString("DocumentPaymentDocumentTypeMustHaveSAFTCode"), string.Empty, MessageBox.eButtons.OK, MessageBox.eIcon.Error, false, string.Empty, false, true, 0, 0);

                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Both checks always run, so the entity and the dates are each checked, even when the
        /// other fails.
        /// </summary>
        private bool ValidateFields()
        {
            var hasError = false;

            if (!this.ValidateEntity()) hasError = true;
            if (!this.ValidateDates()) hasError = true;

            if (hasError) wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);

            return !hasError;
        }

        #endregion

        #region Buttons events

        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm") ConfirmForm();
        }

        /// <summary>
        /// ValidateFields must run before the receipt check, because that check reads
        /// Entity.EntityType. The filter takes its dates from the text boxes through
        /// ConvertToDateTime, not from FromDate and ToDate. It always converts
        /// ddlEntityType.SelectedValue, even when the entity-type row is hidden.
        /// </summary>
        private void ConfirmForm()
        {
            if (!this.ValidateFields()) return;
            if (!this.ValidateCurrentReceiptDocumentType()) return;

            var DocumentHeadersID = bfDoc.GetDocumentsToPayFromFilter(Entity, (eEntityType)Convert.ToByte(ddlEntityType.SelectedValue), WebUIBaseDefinitions.ConvertToDateTime(txtDocumentDateFrom.Text), WebUIBaseDefinitions.ConvertToDateTime(txtDocumentDateTo.Text), (eDocumentPaymentDueType)Convert.ToByte(ddlDueType.SelectedValue), currentWorkingDateTime);

            var DocumentsToPay = bfDoc.GetDocumentsToPayFromList(this.CurrentSession.CompanyCertificationCountry, this.Entity, DocumentHeadersID.ToList());

            if (DocumentsToPay.Any())
            {
                Session[SESSION_NAME_DOCUMENT_DOCUMENTS_TO_PAY] = DocumentsToPay.ToList();

                var extraQueryStringToEntityType = string.Empty;
                var entityTypeDesignation = string.Empty;

                // Only entities that are both customer and supplier pass the chosen type on, both
                // in the query string and in the window title.
                if (Entity.EntityType == (int)eEntityType.CustomerAndSupplier)
                {
                    extraQueryStringToEntityType = string.Format("&entityType={0}", ddlEntityType.SelectedValue);
                    entityTypeDesignation = string.Format(" ({0})", ddlEntityType.SelectedItem.Text);
                }

                Window.Open("DocumentPaymentList", Resource.GetFormatedString("DocumentPaymentListTitle", new object[] { Entity.Name, entityTypeDesignation }), string.Format("{0}DocumentPaymentList.aspx?entityID={1}{2}", CurrentSession.Path.HTTP.MTransactions, Entity.ID, extraQueryStringToEntityType), 965, DocumentPaymentList.GetWindowHeight(this.CurrentSession.TerminalConfiguration.VisualInterface), cWindow.DefaultProperties);
            }
            else wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentPaymentDocumentsNotFound"), false);
        }

        #endregion
    }
}
