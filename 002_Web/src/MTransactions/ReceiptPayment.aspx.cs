/*
 * Lets an operator pick an issued receipt by document type code, serial, optional year and number,
 * check it and the document it is related to, and then pay it. The flow has two stages.
 * ConfirmReceiptInformation validates the receipt, shows the related document's figures and swaps
 * the button pair. ConfirmReceiptPayment looks the receipt up again, may set its total to the
 * related document's outstanding amount, pays it and shows a message box. The box's answers post
 * back through lbConfirmPrintingReceipt or lbResetForm. DocumentType, DocumentSerial and
 * DocumentYear are plain fields rebuilt on each request by the Validate methods from the form
 * controls, so every handler runs that chain before using them. Starting over is done by
 * redirecting the page to itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using MessageBox = Web.MessageBox;
using Web.BusinessFunctions;
using DorneTia;
using Global = Web.Global;
using Web.WebUserControls;

namespace Web.MTransactions
{
    public partial class ReceiptPayment : WebUIBasePage
    {
        #region Properties & Fields

        public override string PageOptionID
        {
            get { return "transactionReceiptPayment"; }
        }

        /// <summary>
        /// Shared by the last-number lookup and the number formatting calls. ConfirmReceiptPayment
        /// uses its own separate instance.
        /// </summary>
        private BFDocument bfDoc;
        /// <summary>
        /// These three fields live only for one request, because the page object is new on each
        /// postback. They start null and are filled by ValidateDocumentType, ValidateDocumentSerial
        /// and ValidateDocumentYear, in that order.
        /// </summary>
        private DocumentType DocumentType;
        private DocumentSerial DocumentSerial;
        /// <summary>
        /// Stays null when the serial is not yearly, so lookups skip the year filter. It is also
        /// null when a yearly serial's year text did not convert.
        /// </summary>
        private int? DocumentYear;
        #endregion

        #region Initialization and Reset Form
        /// <summary>
        /// Handlers are attached on every request, before postback events are raised.
        /// CancelReceiptInformation gets no server handler because its click closes the window on
        /// the client (see Page_Load).
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirmReceiptInformation.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonConfirmReceiptPayment.OnButtonClick     += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonCancelReceiptPayment.OnButtonClick      += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);

            bfDoc = new BFDocument(CompanyDatabase, generalConfiguration);

            AddCSS(CurrentSession.Style.DocumentIssue);
        }

        /// <summary>
        /// The message panel is cleared first so that only messages raised during this request are
        /// shown.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            if (IsPostBack == false)
            {
                wucButtonConfirmReceiptInformation.InitButton("ConfirmReceiptInformation", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonCancelReceiptInformation.InitButton("CancelReceiptInformation", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonCancelReceiptInformation.OnClick    = Window.GetCloseScript();
                wucButtonConfirmReceiptPayment.InitButton("ConfirmReceiptPayment", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonCancelReceiptPayment.InitButton("CancelReceiptPayment", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);

                // The blank entry with value "0" means no payment type, and ConfirmReceiptPayment
                // turns it into a null PaymentTypeID.
                ddlPaymentType.Items.Add(new ListItem("", "0"));
                // Without this licence option the list holds only the blank entry, and
                // ConfirmReceiptInformation then keeps TRPaymentType hidden.
                if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS))
                {
                    foreach (PaymentType pt in new BFPaymentType(CompanyDatabase).GetAvailablePaymentTypes(CurrentSession.UserAccount.UserGroupID, CurrentSession.TerminalConfiguration.ServiceZoneID).OrderBy(pt => pt.Designation))
                    {
                        // Only payment types with no forced document type and no current-account
                        // transfer are offered.
                        if (pt.ForceDocumentTypeID == null  &&  pt.CurrentAccountTransferType == (byte)DorneTia.PaymentType.eCurrentAccountTransferType.None)
                            ddlPaymentType.Items.Add(new ListItem(pt.Designation, pt.ID.ToString()));
                    }
                }
                ddlPaymentType.SelectedIndex = 0;

                FormDefaults();

                HtmlImage AjaxProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (AjaxProgress != null)
                    AjaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
            }

            // Registered on every request, not only the first, so the client-side ResetForm
            // function always exists. It posts back lbResetForm, which redirects to a fresh form.
            // The paid-receipt message box and the print dialog both call it.
            Page.ClientScript.RegisterClientScriptBlock(GetType(), "ResetForm", string.Format("ResetForm=function tmpResetForm() {{ {0}; }};\n", Page.ClientScript.GetPostBackEventReference(lbResetForm, "")), true);

            RegisterTextboxHelp(txtDocumentType, wucHLDocumentType);
        }

        /// <summary>
        /// Escape is bound to whichever cancel button belongs to the current stage. Stage one shows
        /// CancelReceiptInformation, and stage two hides it and shows CancelReceiptPayment.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            if (wucButtonCancelReceiptInformation.Visible == true)
                OverrideFormKeyEscape(wucButtonCancelReceiptInformation);
            else
                OverrideFormKeyEscape(wucButtonCancelReceiptPayment);
        }

        /// <summary>
        /// Preloads the service zone's retail receipt document type and the working year. It then
        /// calls txtDocumentType_TextChanged directly to run the same chain a user edit would run:
        /// type, then serials, then year, then last number. First() requires that document type to
        /// exist. The stage-two rows and buttons are hidden and the window is sized for stage one.
        /// </summary>
        private void FormDefaults()
        {
            var ReceiptDocumentType = CompanyDatabase.DocumentTypes.Where(dt => dt.ID == CurrentSession.TerminalConfiguration.ServiceZone.RetailReceiptDocumentTypeID).First();
            txtDocumentType.Text = ReceiptDocumentType.Code;

            txtDocumentYear.Text = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).Year.ToString();

            txtDocumentType_TextChanged(null, null);

            TRReceiptTotal.Visible           = false;
            TRDocumentInformation.Visible    = false;
            TREntityName.Visible             = false;
            TRDocumentDate.Visible           = false;
            TRDocumentCurrency.Visible       = false;
            TRDocumentTotal.Visible          = false;
            TRDocumentTotalNotLiquidated.Visible = false;
            TRPaymentType.Visible            = false;
            wucButtonConfirmReceiptPayment.Visible = false;
            wucButtonCancelReceiptPayment.Visible  = false;
            Window.Resize(400, 200);

            txtDocumentType.Focus();
        }
        #endregion

        #region Last Document Number retrieval and validation
        /// <summary>
        /// Clears the serial list and refills it with the type's serials active on the working
        /// date, then resolves the selected entry. It returns false only when no document type is
        /// resolved, leaving the list empty and DocumentSerial null.
        /// </summary>
        private bool RefreshActiveDocumentSerials()
        {
            DocumentSerial = null;
            ddlDocumentSerial.Items.Clear();
            if (DocumentType == null)
                return false;

            new BFDocumentType(CompanyDatabase).FillWithActiveSerials(CurrentSession.ApplicationInfo, ref ddlDocumentSerial, DocumentType.ID, Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company));

            ValidateDocumentSerial();
            return true;
        }

        /// <summary>
        /// Order matters here: serials are refreshed before ValidateDocumentYear, because the year
        /// check depends on DocumentSerial.Yearly. A type that is not found stops the chain and
        /// keeps focus on the type box.
        /// </summary>
        protected void txtDocumentType_TextChanged(object sender, EventArgs e)
        {
            ValidateDocumentType();
            if (DocumentType == null)
            {
                txtDocumentType.Focus();
                return;
            }

            RefreshActiveDocumentSerials();

            if (ValidateDocumentYear() == false)
                return;

            // A type that is not set as the retail, POS or supplier receipt type of any service
            // zone only raises a warning. Processing continues.
            if (CompanyDatabase.ServiceZones.Where(sz =>
                    sz.RetailReceiptDocumentTypeID == DocumentType.ID
                ||  sz.POSReceiptDocumentTypeID == DocumentType.ID
                ||  sz.SupplierReceiptDocumentTypeID == DocumentType.ID
            ).Any() == false)
                wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ReceiptPaymentDocumentTypeNotReceiptInAnyServiceZone"), false);

            lblDocumentTypeDesignation.Text = DocumentType.Designation;

            RefreshLastDocumentNumber();
            txtDocumentYear.Focus();
        }

        /// <summary>
        /// SingleOrDefault gives null when no document type has the typed code, and throws if more
        /// than one shares it. The required-field validator is marked from the result.
        /// </summary>
        private bool ValidateDocumentType()
        {
            DocumentType = CompanyDatabase.DocumentTypes.Where(dt => dt.Code == txtDocumentType.Text).SingleOrDefault();
            rfvDocumentType.IsValid = DocumentType != null;
            return (DocumentType != null);
        }

        /// <summary>
        /// With an empty list SelectedIndex is -1 and DocumentSerial stays null. The year row shows
        /// for yearly serials, or when the company's certification country uses SAF-T and the
        /// type's SAF-T utilization is not Regular. Single() throws if the selected ID has no
        /// serial.
        /// </summary>
        private bool ValidateDocumentSerial()
        {
            TRYear.Visible = false;
            DocumentSerial = null;
            if (ddlDocumentSerial.SelectedIndex >= 0)
            {
                int DocumentSerialID;
                if (int.TryParse(ddlDocumentSerial.SelectedValue, out DocumentSerialID))
                {
                    DocumentSerial = CompanyDatabase.DocumentSerials.Where(ds => ds.ID == DocumentSerialID).Single();
                    TRYear.Visible = (DocumentSerial.Yearly || (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && DocumentType != null && DocumentType.SAFTUtilizationType != (byte)eSAFTDocumentUtilizationType.Regular));
                }
            }

            return (DocumentSerial != null);
        }

        /// <summary>
        /// A year is required only for yearly serials. Otherwise DocumentYear is cleared and true
        /// is returned, even with no serial, because ValidateFields already fails on the serial.
        /// </summary>
        private bool ValidateDocumentYear()
        {
            if ((DocumentSerial != null)  &&  (DocumentSerial.Yearly == true))
            {
                DocumentYear = WebUIBaseDefinitions.ConvertToIntNull(txtDocumentYear.Text);
                cvDocumentYear.IsValid = (DocumentYear != null);
                return (DocumentYear != null);
            }
            else
            {
                DocumentYear = null;
                return true;
            }
        }

        protected void ddlDocumentSerial_SelectedIndexChanged(object sender, EventArgs e)
        {
            ValidateDocumentSerial();
            RefreshLastDocumentNumber();
        }

        /// <summary>
        /// All three checks run without short-circuiting so that every validator gets its state.
        /// Their order matters because serial validation reads DocumentType and year validation
        /// reads DocumentSerial. Any failure shows a single general warning.
        /// </summary>
        private bool ValidateFields()
        {
            bool Success = true;
            if (ValidateDocumentType() == false)
                Success = false;
            if (ValidateDocumentSerial() == false)
                Success = false;
            if (ValidateDocumentYear() == false)
                Success = false;

            if (Success == false)
                wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);

            return Success;
        }

        /// <summary>
        /// The number box is emptied first. It is refilled, in visual format, from the last
        /// document issued on the serial, and stays empty when there is none or its number part is
        /// null. Because ValidateFields runs here, incomplete fields also raise the general
        /// warning.
        /// </summary>
        private void RefreshLastDocumentNumber()
        {
            txtDocumentNumber.Text = "";
            if (ValidateFields() == false)
                return;

            DocumentHeader LastDocumentHeader = bfDoc.GetLastDocumentHeaderOnSerial(
                DocumentSerial, 
                CurrentSession.CompanyCertificationCountry, 
                DocumentType.ID, 
                DocumentYear, 
                CurrentSession.TerminalConfiguration.ServiceZone.WarehouseID, 
                CurrentSession.TerminalConfiguration.ID
            );

            if (LastDocumentHeader != null)
            {
                if (LastDocumentHeader.DocumentNumberPartNumber != null)
                    txtDocumentNumber.Text = bfDoc.FormatDocumentNumber(DocumentSerial, (int)LastDocumentHeader.DocumentNumberPartNumber, LastDocumentHeader.DocumentNumberPartSerial, eDocumentSerialFormatType.Visual);
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// A year that fails validation keeps focus on the year box and leaves the number
        /// untouched.
        /// </summary>
        protected void txtDocumentYear_TextChanged(object sender, EventArgs e)
        {
            if (ValidateDocumentYear() == false)
            {
                txtDocumentYear.Focus();
                return;
            }

            RefreshLastDocumentNumber();
            txtDocumentNumber.Focus();
        }

        /// <summary>
        /// The command strings match the names given to InitButton in Page_Load. Cancelling the
        /// payment stage restarts the page.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "ConfirmReceiptInformation")
                ConfirmReceiptInformation();
            else if (command == "ConfirmReceiptPayment")
                ConfirmReceiptPayment();
            else if (command == "CancelReceiptPayment")
                ResetForm();
        }
        #endregion

        #region Receipt Payment Process
        /// <summary>
        /// The typed number is first normalised by GetCorrectDocumentNumberForDatabaseQuery and
        /// then matched together with serial, type and, when DocumentYear is set, year. The first
        /// match is returned. The result is null when validation fails or nothing matches.
        /// </summary>
        private DocumentHeader GetSelectedReceiptDocumentHeader()
        {
            if (ValidateFields() == false)
                return null;

            string DocumentNumber           =   bfDoc.GetCorrectDocumentNumberForDatabaseQuery(CurrentSession.CompanyCertificationCountry, DocumentSerial, txtDocumentNumber.Text);
            IQueryable<DocumentHeader> DHs  =   CompanyDatabase.DocumentHeaders.Where(dh =>   
                    dh.DocumentSerialID == DocumentSerial.ID 
                &&  dh.DocumentTypeID == DocumentType.ID 
                &&  (DocumentYear == null  ||  dh.DocumentYear == DocumentYear) 
                &&  dh.DocumentNumber == DocumentNumber
            );
            
            if (DHs.Any())
                return DHs.First();
            
            return null;
        }

        /// <summary>
        /// The receipt is the source of a DocumentRelation. The target header of the first relation
        /// found is returned, and null comes back when there is no relation or no such header.
        /// </summary>
        private DocumentHeader GetSelectedReceiptRelatedDocument(DocumentHeader receiptDocumentHeader)
        {
            IQueryable<DocumentRelation> RelatedDocuments = CompanyDatabase.DocumentRelations.Where(dr => dr.SourceDocumentHeaderID == receiptDocumentHeader.ID);

            if (RelatedDocuments.Any())
            {
                IQueryable<DocumentHeader> DHs = CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == RelatedDocuments.First().TargetDocumentHeaderID);
                if (DHs.Any())
                    return DHs.First();
            }
            
            return null;
        }

        /// <summary>
        /// Checks run in order and each failure shows its own warning and stops. They require the
        /// receipt to exist, to be of internal type Receipt, not deleted and not fully liquidated,
        /// and to have a related document that is not fully liquidated.
        /// </summary>
        private void ConfirmReceiptInformation()
        {
            DocumentHeader ReceiptDocumentHeader = GetSelectedReceiptDocumentHeader();
            if (ReceiptDocumentHeader == null)
            {
                wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ReceiptPaymentReceiptNotFound"), false);
                return;
            }

            if (ReceiptDocumentHeader.InternalType != (byte)eDocumentInternalType.Receipt)
            {
                wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ReceiptPaymentDocumentWasntIssuedAsReceipt"), false);
                return;
            }

            if (ReceiptDocumentHeader.IsDeleted)
            {
                wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ReceiptPaymentReceiptIsDeleted"), false);
                return;
            }

            if (ReceiptDocumentHeader.TotalLiquidated >= ReceiptDocumentHeader.Total)
            {
                wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ReceiptPaymentReceiptAlreadyLiquidated"), false);
                return;
            }

            DocumentHeader ReceiptRelatedDocument = GetSelectedReceiptRelatedDocument(ReceiptDocumentHeader);
            if (ReceiptRelatedDocument == null)
            {
                wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ReceiptPaymentReceiptRelatedDocumentNotFound"), false);
                return;
            }

            if (ReceiptRelatedDocument.TotalLiquidated >= ReceiptRelatedDocument.Total)
            {
                wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ReceiptPaymentReceiptRelatedDocumentAlreadyLiquidated"), false);
                return;
            }

            // All amounts on this stage, including the receipt total, are formatted with the
            // related document currency's decimals.
            Currency ReceiptRelatedDocumentCurrency = CompanyDatabase.Currencies.Where(c => c.ID == ReceiptRelatedDocument.DocumentCurrencyID).First();

            // A mismatch only warns here. For example, with a receipt total of 100 and a related
            // document of Total 150 and TotalLiquidated 80, the outstanding amount is 70. The
            // warning shows 70, and the payment stage will change the receipt total to 70.
            if (ReceiptDocumentHeader.Total != (ReceiptRelatedDocument.Total - ReceiptRelatedDocument.TotalLiquidated))
                wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("ReceiptPaymentReceiptValueDifferentFromDocument", new object[] { (ReceiptRelatedDocument.Total - ReceiptRelatedDocument.TotalLiquidated).ToString(Global.GetValueStringFormat(ReceiptRelatedDocumentCurrency.DocumentDecimals)) }), false);

            lblReceiptTotalInfo.Text = ReceiptDocumentHeader.Total.ToString(Global.GetValueStringFormat(ReceiptRelatedDocumentCurrency.DocumentDecimals));
            lblDocumentInformationInfo.Text = Resource.GetFormatedString("ReceiptPaymentDocumentInformationFormat", new string[3] { ReceiptRelatedDocument.DocumentType.Code, ReceiptRelatedDocument.DocumentType.Designation, bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, ReceiptRelatedDocument) });
            if (ReceiptRelatedDocument.Entity != null)
                lblEntityNameInfo.Text = string.Format("{0} - {1}", ReceiptRelatedDocument.Entity.Code, ReceiptRelatedDocument.EntityName);
            else
                lblEntityNameInfo.Text = ReceiptRelatedDocument.EntityName;
            lblDocumentDateInfo.Text = ReceiptRelatedDocument.DocumentDate.ToShortDateString();
            lblDocumentCurrencyInfo.Text = string.Format("{0} - {1}", ReceiptRelatedDocumentCurrency.CurrencyCode, ReceiptRelatedDocumentCurrency.Designation);
            lblDocumentTotalInfo.Text = ReceiptRelatedDocument.Total.ToString(Global.GetValueStringFormat(ReceiptRelatedDocumentCurrency.DocumentDecimals));
            lblDocumentTotalNotLiquidatedInfo.Text = (ReceiptRelatedDocument.Total - ReceiptRelatedDocument.TotalLiquidated).ToString(Global.GetValueStringFormat(ReceiptRelatedDocumentCurrency.DocumentDecimals));

            // The lookup fields are locked so that the payment stage and the print handler find
            // the same receipt again from them.
            txtDocumentType.Enabled    = false;
            wucHLDocumentType.Visible  = false;
            ddlDocumentSerial.Enabled  = false;
            txtDocumentNumber.Enabled  = false;
            txtDocumentYear.Enabled    = false;
            TRReceiptTotal.Visible            = true;
            TRDocumentInformation.Visible     = true;
            TREntityName.Visible              = true;
            TRDocumentDate.Visible            = true;
            TRDocumentCurrency.Visible        = true;
            TRDocumentTotal.Visible           = true;
            TRDocumentTotalNotLiquidated.Visible = true;
            TRPaymentType.Visible             = (ddlPaymentType.Items.Count > 1);
            wucButtonConfirmReceiptInformation.Visible = false;
            wucButtonCancelReceiptInformation.Visible  = false;
            wucButtonConfirmReceiptPayment.Visible = true;
            wucButtonCancelReceiptPayment.Visible  = true;
            // Height grows by 20 only when the payment-type row is shown. For example, three list
            // items give 400 x 340, and the blank entry alone gives 400 x 320.
            Window.Resize(400, 320 + ((ddlPaymentType.Items.Count > 1) ? 20 : 0));
        }

        /// <summary>
        /// The receipt and related document are looked up again from the locked fields instead of
        /// being carried over from stage one. If either is missing the method returns without a
        /// message.
        /// </summary>
        private void ConfirmReceiptPayment()
        {
            DocumentHeader ReceiptDocumentHeader = GetSelectedReceiptDocumentHeader();
            if (ReceiptDocumentHeader == null)
                return;

            DocumentHeader ReceiptRelatedDocument = GetSelectedReceiptRelatedDocument(ReceiptDocumentHeader);
            if (ReceiptRelatedDocument == null)
                return;

            // A separate instance is created here, and its LastException is what gets logged on
            // failure.
            BFDocument BFDoc = new BFDocument(CompanyDatabase, generalConfiguration);
            bool UpdatedReceiptValue = false;
            DateTime CurrentDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            // When the receipt total differs from the related document's outstanding amount, the
            // receipt is first changed to that amount. For example, it goes from 100 to 150 - 80 =
            // 70. Any result other than Success, including an unlisted one, stops before payment.
            if (ReceiptDocumentHeader.Total !=  (ReceiptRelatedDocument.Total - ReceiptRelatedDocument.TotalLiquidated))
            {
                switch (BFDoc.ChangeReceiptTotal(ReceiptDocumentHeader.ID, CurrentDateTime, CurrentSession.UserAccount.ID, (ReceiptRelatedDocument.Total - ReceiptRelatedDocument.TotalLiquidated)))
                {
                    case eReceiptChangeValueResult.AlreadyInCurrentAccount:
                        wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ReceiptPaymentCantUpdateReceiptValueAlreadyInCurrentAccount"), false);
                        return;
                    case eReceiptChangeValueResult.ReceiptNotFound:
                        wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ReceiptPaymentCantUpdateReceiptValueReceiptNotFound"), false);
                        return;
                    case eReceiptChangeValueResult.Exception:
                        this.LogTools.Add(Web.LogTools.eType.Warning, BFDoc.LastException.Message, Global.GetFormatedException(BFDoc.LastException, Request));
                        wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ReceiptPaymentCantUpdateReceiptValueException"), false);
                        return;
                    case eReceiptChangeValueResult.Success:
                        break;
                    default:
                        return;
                }
                // This flag decides below whether printing is offered, since only a changed
                // receipt prompts for a reprint.
                UpdatedReceiptValue = true;
            }

            // The blank "0" entry means no payment type.
            int? PaymentTypeID = null;
            if (ddlPaymentType.SelectedValue != "0")
                PaymentTypeID = Convert.ToInt32(ddlPaymentType.SelectedValue);

            BFDoc.PayReceipt(Resource, CurrentSession.CompanyCertificationCountry, ReceiptDocumentHeader.ID, CurrentDateTime, CurrentSession.UserAccount.ID, Resource.GetString("EntityCurrentAccountDocumentDescriptionFormat"), PaymentTypeID, CurrentDateTime);

            // After a total change, the Yes answer posts back lbConfirmPrintingReceipt and No
            // posts back lbResetForm. Otherwise an information box is shown whose OK runs the
            // client ResetForm().
            if (UpdatedReceiptValue == true)
                MessageBox.Show(this, "ReceiptPaymentPrintReceiptConfirmationMessage", "", Resource.GetString("ReceiptPaymentPrintReceiptConfirmationMessage"), "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Question, false, new List<MessageBox.cResponseAction>() { new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbConfirmPrintingReceipt), new MessageBox.cResponseAction(MessageBox.eButton.No, lbResetForm) }, false);
            else
                MessageBox.Show(this, "ReceiptPaymentReceiptPayed", "", Resource.GetFormatedString("ReceiptPaymentReceiptPayedMessage", new string[] { ReceiptDocumentHeader.DocumentType.Code, bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, ReceiptDocumentHeader), ReceiptDocumentHeader.DocumentDate.ToShortDateString() }), "", MessageBox.eButtons.OK, MessageBox.eIcon.Information, false, "ResetForm();", false);
        }

        /// <summary>
        /// The receipt is found again from the locked fields. The print dialog calls ResetForm on
        /// both confirm and cancel. If the receipt is not found, the form resets at once.
        /// </summary>
        protected void lbConfirmPrintingReceipt_Command(object sender, CommandEventArgs e)
        {
            DocumentHeader ReceiptDocumentHeader = GetSelectedReceiptDocumentHeader();
            if (ReceiptDocumentHeader != null)
                Window.Open("DocumentIssuePrint", "|DocumentIssuePrint", string.Format("{0}DocumentIssuePrint.aspx?id={1}&OnConfirmFunction=ResetForm&OnCancelFunction=ResetForm", CurrentSession.Path.HTTP.MTransactions, ReceiptDocumentHeader.ID), 550, 160, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
            else
                ResetForm();
        }

        protected void lbResetForm_Command(object sender, CommandEventArgs e)
        {
            ResetForm();
        }

        /// <summary>
        /// Redirecting drops all posted state, so the new request runs the first-load path and
        /// FormDefaults. URL parameters come from GetPageURLParameters.
        /// </summary>
        private void ResetForm()
        {
            Response.Redirect(string.Format("ReceiptPayment.aspx{0}", GetPageURLParameters(null)));
        }
#endregion
    }
}
