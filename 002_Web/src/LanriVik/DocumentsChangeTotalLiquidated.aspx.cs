/*
 * Lets a user find one closed, non-deleted document header and overwrite its TotalLiquidated
 * amount, working in two phases that are told apart by whether txtEntityCode is enabled. In the
 * search phase, Confirm runs the Validate methods, which fill the per-request fields EntityID,
 * DocumentType, DocumentSerial and DocumentYear, then queries DocumentHeaders. A match locks the
 * search fields, shows the totals and keeps the header ID in ViewState. In the edit phase, Confirm
 * range-checks the new amount and shows a Yes/No box whose Yes raises
 * lbConfirmDocumentChangeTotalLiquidated; its click handler reloads the header, checks the amount
 * again against the stored Total and submits. The IssueType query-string value picks the menu
 * option in OnInit and the entity and transaction filters in Page_Load.
 */
using Web.BusinessFunctions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.WebUserControls;
using Web.ReportTools;
using System.Threading;
using System.Linq.Dynamic.Core;

namespace Web.LanriVik
{
    public partial class DocumentsChangeTotalLiquidated : WebUIBasePage
    {
        /// <summary>
        /// Stays empty unless OnInit matches one of the two standard issue types.
        /// </summary>
        private string pageOptionID = "";
        public override string PageOptionID { get { return pageOptionID; } }

        #region Declarations

        /// <summary>
        /// -1 means no entity filter, 0 means only documents without an entity, and a positive
        /// value is the entity ID the document must have; set by ValidateEntity and read by the
        /// header query.
        /// </summary>
        private int EntityID = -1;
        /// <summary>
        /// Keeps the enum's default value when IssueType is missing or cannot be converted.
        /// </summary>
        private eDocumentIssueType DocumentIssueType;

        private eTransactionType transactionType;
        private eEntityType entityType;
        private DorneTia.DocumentType DocumentType;
        private DorneTia.DocumentSerial DocumentSerial;
        /// <summary>
        /// Null when the year row is hidden, which lets the header query match any year.
        /// </summary>
        private int? DocumentYear;

        #endregion

        #region Events

        #region Overrides

        protected override void OnInit(EventArgs e)
        {
            // Both buttons share one handler, which branches on the command name that InitButton
            // assigns in Page_Load.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonCancel.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);

            if (this.Page.Request.QueryString["IssueType"] != null)
            {
                try
                {
                    // Convert.ToByte throws on non-numeric or out-of-range text such as "300"; the
                    // empty catch then leaves DocumentIssueType at its default.
                    DocumentIssueType = (eDocumentIssueType)Convert.ToByte(this.Page.Request.QueryString["IssueType"]);
                }
                catch { }
            }

            switch (DocumentIssueType)
            {
                case eDocumentIssueType.CustomerStandard:
                    pageOptionID = "utilsDocumentsSaleChangeTotalLiquidated";
                    break;
                case eDocumentIssueType.SupplierStandard:
                    pageOptionID = "utilsDocumentsPurchaseChangeTotalLiquidated";
                    break;
            }

            // Without read permission for the chosen option the popup window is closed.
            if (!IsMenuOptionAvailable(PageOptionID, null, eOptionCheck.CanRead))
            {
                Window.Close();
                return;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            // Sets the entity and transaction types used by the header query, plus Dynamic LINQ
            // filter strings that both the help lists and the Where calls in ValidateEntity and
            // ValidateDocumentType use; an entity counts when it is of the matching kind or
            // CustomerAndSupplier.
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
            // Runs after CustomQuery is set so that the help lists pick up this request's filter.
            wucHLEntityCode.Update();
            wucHLDocumentType.Update();

            // Looks up the entity name through a web service call when the code changes, using the
            // same entity filter.
            WebServiceCall.UpdateOnChange(this.ScriptManager1, this.txtEntityCode, this.lblEntityName, "GetEntityNameFromCode", rvEntity, false, wucHLEntityCode.CustomQuery);
            RegisterTextboxHelp(txtEntityCode, wucHLEntityCode);
            RegisterTextboxHelp(txtDocumentTypeCode, wucHLDocumentType);

            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);

                BindForm();

                Window.Resize(450, 220);
            }

            // Makes the Escape key run the window close script.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #endregion

        #region Controls

        #region Interface

        protected void txtDocumentTypeCode_TextChanged(object sender, EventArgs e)
        {
            // Order matters here: serial refresh needs DocumentType, and year validation reads the
            // TRYear visibility that the serial refresh sets.
            ValidateDocumentType();

            if (DocumentType == null)
            {
                txtDocumentTypeCode.Focus();
                return;
            }

            RefreshActiveDocumentSerials();

            // When the year is invalid the designation label is not updated and focus stays put.
            if (!ValidateDocumentYear())
            {
                return;
            }

            lblDocumentTypeDesignation.Text = DocumentType.Designation;

            // Moves focus to the year only when the selected serial needs one.
            if (TRYear.Visible)
            {
                txtDocumentYear.Focus();
            }
            else
            {
                txtDocumentNumber.Focus();
            }
        }

        protected void ddlDocumentSerial_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A different serial can switch the year row on or off.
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
            // Validation also trims and upper-cases the number in the box.
            if (!ValidateDocumentNumber())
            {
                txtDocumentNumber.Focus();
                return;
            }
        }

        #endregion Interface

        #region Actions

        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm":
                    {
                        ConfirmForm();
                        break;
                    }
                case "Cancel":
                    {
                        // An enabled entity box means the search phase, so Cancel closes the
                        // window; otherwise the page reloads with the same parameters, which
                        // resets it to the search phase.
                        if (txtEntityCode.Enabled)
                        {
                            Window.Close();
                        }
                        else
                        {
                            Response.Redirect("DocumentsChangeTotalLiquidated.aspx" + GetPageURLParameters());
                        }
                        break;
                    }
            }
        }

        private void ConfirmForm()
        {
            if (txtEntityCode.Enabled)
            {
                // Search phase: look up the document and switch to the edit phase if it is found.
                ConfirmDocumentInformation();
            }
            else
            {
                decimal newDocumentTotalLiquidated;
                // Edit phase: the new amount must parse before the range check.
                if (!ConvertToDecimal(this.txtNewDocumentTotalLiquidated.Text, out newDocumentTotalLiquidated))
                {
                    this.revNewDocumentTotalLiquidated.IsValid = false;
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);
                    return;
                }
                else
                {
                    decimal oldDocumentTotal;
                    // The old total is read back from the formatted text shown in the edit phase.
                    ConvertToDecimal(this.txtDocumentTotal.Text, out oldDocumentTotal);
                    // Allowed range is 0 to the document total; with a total of 100.00, 0 and 100
                    // pass but -1 and 120 are rejected.
                    if (newDocumentTotalLiquidated < 0 || newDocumentTotalLiquidated > oldDocumentTotal)
                    {
                        this.revNewDocumentTotalLiquidated.IsValid = false;
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("UtilsDocumentsChangeTotalLiquidatedInvalidValue"));
                        return;
                    }
                }

                // Nothing is saved here; the Yes answer raises the hidden link button, whose click
                // handler does the update.
                MessageBox.Show(this, "UtilsDocumentsChangeTotalLiquidatedConfirmation", "", Resource.GetString("UtilsDocumentsChangeTotalLiquidatedConfirmation"), "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Question, false, new List<MessageBox.cResponseAction> { new MessageBox.cResponseAction(MessageBox.eButton.Yes, this.lbConfirmDocumentChangeTotalLiquidated) });
            }
        }

        #endregion Actions

        #endregion

        #endregion

        #region Form Management

        /// <summary>
        /// Defaults the year to the current working date's year, then runs the type handler with
        /// null arguments so that the serial list and year row start out matching whatever type
        /// code the box holds.
        /// </summary>
        private void BindForm()
        {
            txtDocumentYear.Text = Global.GetCurrentWorkingDateTime(this.generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).Year.ToString();
            txtDocumentTypeCode_TextChanged(null, null);
            txtEntityCode.Focus();
        }

        private void RefreshActiveDocumentSerials()
        {
            // Cleared first so a serial from an earlier type never outlives a type change or a
            // type lookup failure.
            DocumentSerial = null;
            ddlDocumentSerial.Items.Clear();
            if (DocumentType == null)
            {
                return;
            }

            // Fills the dropdown with this type's serials that are active on the current working
            // date.
            new BFDocumentType(this.CompanyDatabase).FillWithActiveSerials(CurrentSession.ApplicationInfo, ref this.ddlDocumentSerial, DocumentType.ID, Global.GetCurrentWorkingDate(this.generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company));

            // Reads whichever item the dropdown now has selected, which sets DocumentSerial and
            // the year row visibility.
            ValidateDocumentSerial();
        }

        /// <summary>
        /// An empty box gives -1 (any entity) and "0" gives 0 (no entity); other text is taken as
        /// an entity code, so "15" looks up code 15 within the entity filter and stores its ID, or
        /// fails.
        /// </summary>
        private bool ValidateEntity()
        {
            EntityID = -1;
            if (txtEntityCode.Text.Length > 0)
            {
                EntityID = 0;
                if (txtEntityCode.Text != "0")
                {
                    int EntityCode = 0;
                    // Text that does not parse leaves the code at 0 and is then looked up as code
                    // 0.
                    int.TryParse(txtEntityCode.Text, out EntityCode);
                    var Entities = from ent in CompanyDatabase.Entities where ent.Code == EntityCode select ent;
                    if (!string.IsNullOrEmpty(wucHLDocumentType.CustomQuery))
                    {
                        Entities = Entities.Where(wucHLEntityCode.CustomQuery);
                    }

                    if (Entities.Any())
                    {
                        EntityID = Entities.First().ID;
                    }
                    else
                    {
                        rvEntity.IsValid = false;
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"));
                        this.lblEntityName.Text = "";
                        return false;
                    }
                }
            }
            return true;
        }

        private bool ValidateDocumentType()
        {
            // Looks up the type by exact code within the help list filter.
            var DocumentTypes = from dt in CompanyDatabase.DocumentTypes where dt.Code == txtDocumentTypeCode.Text select dt;
            if (!string.IsNullOrEmpty(wucHLDocumentType.CustomQuery))
            {
                DocumentTypes = DocumentTypes.Where(wucHLDocumentType.CustomQuery);
            }
            // SingleOrDefault gives null when no type matches and throws when more than one does.
            DocumentType = DocumentTypes.SingleOrDefault();
            cvDocumentTypeCode.IsValid = (DocumentType != null);

            return (DocumentType != null);
        }

        private bool ValidateDocumentSerial()
        {
            // Resets to hidden and null first, so an empty or non-numeric selection leaves no
            // serial and no year row.
            TRYear.Visible = false;
            DocumentSerial = null;
            if (this.ddlDocumentSerial.SelectedIndex >= 0)
            {
                int DocumentSerialID;

                if (int.TryParse(this.ddlDocumentSerial.SelectedValue, out DocumentSerialID))
                {
                    DocumentSerial =
                        (from ds in CompanyDatabase.DocumentSerials where ds.ID == DocumentSerialID select ds).Single();

                    // The year is asked for when the serial numbers per year, or when the
                    // company's certification country uses SAF-T and the document type's SAF-T
                    // utilization is not Regular.
                    TRYear.Visible = DocumentSerial.Yearly || (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && DocumentType != null && DocumentType.SAFTUtilizationType != (byte)eSAFTDocumentUtilizationType.Regular);
                }
            }
            return (DocumentSerial != null);
        }

        private bool ValidateDocumentYear()
        {
            // A hidden year row always passes and clears the year; a visible one passes only when
            // the text converts to a number.
            DocumentYear = TRYear.Visible ? ConvertToIntNull(txtDocumentYear.Text) : null;
            cvDocumentYear.IsValid = !TRYear.Visible || DocumentYear.HasValue;
            return cvDocumentYear.IsValid;
        }

        private bool ValidateDocumentNumber()
        {
            cvDocumentNumber.IsValid = true;

            // The trimmed, upper-cased value is written back so later steps and the user see the
            // normalized number.
            txtDocumentNumber.Text = txtDocumentNumber.Text.Trim().ToUpper();
            if (txtDocumentNumber.Text.Length == 0)
            {
                cvDocumentNumber.IsValid = false;
            }

            return cvDocumentNumber.IsValid;
        }

        /// <summary>
        /// Runs every check without short-circuiting, so each failing field gets its validator
        /// marked; the order feeds DocumentType into the serial check and the serial's year
        /// visibility into the year check.
        /// </summary>
        private bool ValidateFields()
        {
            bool Valid = true;
            if (!ValidateEntity())
            {
                Valid = false;
            }

            if (!ValidateDocumentType())
            {
                Valid = false;
            }

            if (!ValidateDocumentSerial())
            {
                Valid = false;
            }

            if (!ValidateDocumentYear())
            {
                Valid = false;
            }

            if (!ValidateDocumentNumber())
            {
                Valid = false;
            }

            if (!Valid)
            {
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"));
            }

            return Valid;
        }

        private void ConfirmDocumentInformation()
        {
            if (!ValidateFields())
            {
                return;
            }
            BFDocument BFDocument = new BFDocument(this.CompanyDatabase, this.generalConfiguration);
            string documentNumber = txtDocumentNumber.Text.ToUpper();
            // Only non-supplier numbers are adjusted for the database query; supplier numbers are
            // matched as typed.
            if (entityType != eEntityType.Supplier)
            {
                documentNumber = BFDocument.GetCorrectDocumentNumberForDatabaseQuery(CurrentSession.CompanyCertificationCountry, this.DocumentSerial, documentNumber);
            }

            var documentHeaders = CompanyDatabase.DocumentHeaders;
            // Matches serial, type, entity kind and transaction type, then applies the EntityID
            // rule (any, none, or that ID), the optional year and the exact number;
            // SingleOrDefault throws if more than one header matches.
            var documentHeader = documentHeaders.Where(dh => (dh.DocumentSerialID == DocumentSerial.ID && dh.DocumentTypeID == DocumentType.ID && dh.EntityType == (int)entityType && dh.TransactionType == (int)transactionType) && (EntityID < 0 || (EntityID == 0 && dh.EntityID == null) || (EntityID > 0 && dh.EntityID == EntityID)) && ((this.DocumentYear == null || (int)dh.DocumentYear == this.DocumentYear) && (documentNumber == dh.DocumentNumber))).SingleOrDefault();

            if (documentHeader != null)
            {
                // Only closed documents that are not deleted may have their liquidated total
                // changed.
                if (!documentHeader.IsClosed)
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("UtilsDocumentsChangeTotalLiquidatedDocumentNotClosed"));
                    return;
                }
                if (documentHeader.IsDeleted)
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("UtilsDocumentsChangeTotalLiquidatedDocumentDeleted"));
                    return;
                }
                BFCurrency bfCurrency = new BFCurrency(CompanyDatabase);
                DorneTia.Currency docCurrencyInfo = bfCurrency.GetCurrencyInfo(documentHeader.DocumentCurrencyID);

                if (documentHeader.EntityID != null)
                {
                    txtEntityCode.Text = documentHeader.Entity.Code.ToString();
                }

                lblEntityName.Text = documentHeader.EntityName;

                lblDocumentCurrencyInfo.Text = string.Format("{0} - {1}", docCurrencyInfo.CurrencyCode, docCurrencyInfo.Designation);
                // All three amounts are formatted with the document currency's decimal places.
                txtDocumentTotal.Text = Global.GetFormatedValue(documentHeader.Total, docCurrencyInfo.DocumentDecimals);
                txtDocumentTotalLiquidated.Text = Global.GetFormatedValue(documentHeader.TotalLiquidated, docCurrencyInfo.DocumentDecimals);
                // The new amount is prefilled with the current liquidated total.
                txtNewDocumentTotalLiquidated.Text = Global.GetFormatedValue(documentHeader.TotalLiquidated, docCurrencyInfo.DocumentDecimals);

                // The format check for the new amount allows as many decimal places as the
                // currency has.
                revNewDocumentTotalLiquidated.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, docCurrencyInfo.DocumentDecimals, true);

                // Disabling txtEntityCode also works as the phase flag that Cancel and ConfirmForm
                // check.
                txtEntityCode.Enabled = false;
                wucHLEntityCode.Visible = false;
                txtDocumentTypeCode.Enabled = false;
                wucHLDocumentType.Visible = false;
                ddlDocumentSerial.Enabled = false;
                txtDocumentYear.Enabled = false;
                txtDocumentNumber.Enabled = false;

                TRDocumentCurrency.Visible = true;
                TRDocumentTotal.Visible = true;
                TRDocumentTotalLiquidated.Visible = true;
                TRNewDocumentTotalLiquidated.Visible = true;

                Window.Resize(450, 300);

                // Kept in ViewState so the save handler, which runs on a later postback, knows
                // which header to update.
                this.ViewState["DocumentHeaderID"] = documentHeader.ID;

                txtNewDocumentTotalLiquidated.Focus();
            }
            else
            {
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("UtilsDocumentsChangeTotalLiquidatedDocumentNotFound"));
            }
        }

        protected void lbConfirmDocumentChangeTotalLiquidated_Click(object sender, EventArgs e)
        {
            // No stored ID means the search phase never found a document, so nothing is changed.
            if (this.ViewState["DocumentHeaderID"] == null)
            {
                return;
            }

            // The header is read again from the database instead of relying on the values shown on
            // the page.
            var documentHeaders = CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == Convert.ToInt32(this.ViewState["DocumentHeaderID"]));
            if (!documentHeaders.Any())
            {
                return;
            }

            DorneTia.DocumentHeader documentHeader = documentHeaders.First();

            decimal newDocumentTotalLiquidated;
            if (!ConvertToDecimal(this.txtNewDocumentTotalLiquidated.Text, out newDocumentTotalLiquidated))
            {
                // Parse failure returns without a message; ConfirmForm has already checked the
                // value before showing the confirmation.
                return;
            }

            // Rechecked against the stored Total, not the displayed text, with the same 0 to Total
            // range.
            if (newDocumentTotalLiquidated < 0 || newDocumentTotalLiquidated > documentHeader.Total)
            {
                this.revNewDocumentTotalLiquidated.IsValid = false;
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("UtilsDocumentsChangeTotalLiquidatedInvalidValue"));
                return;
            }

            documentHeader.TotalLiquidated = newDocumentTotalLiquidated;
            // Writes the changed TotalLiquidated to the database.
            CompanyDatabase.SubmitChanges();

            // The OK button on the final message closes the window.
            MessageBox.Show(this, "UtilsDocumentsChangeTotalLiquidatedFinished", "", Resource.GetString("UtilsDocumentsChangeTotalLiquidatedFinished"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Information, false, Window.GetCleanCloseScript());
        }

        #endregion	
    }
}
