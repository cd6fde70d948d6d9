/*
 * Collects the print option, report template and expected payment date for a payment order in a
 * popup window, then asks the user to confirm the amount. OnInit loads an info object from
 * session, with the amount and currency already filled in, and closes the window if it is missing.
 * Page_Load builds the form on the first request and on every request registers a
 * ConfirmPaymentOrder script that runs the same-named function in the parent window and then
 * closes this one. On Confirm, the user's choices are written into the same session object, and a
 * Yes/No box shows the amount; Yes calls that script.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DorneTia;
using MessageBox = Web.MessageBox;
using System.Collections.Generic;
using System.Data.Linq;

namespace Web.MTransactions
{
    public partial class DocumentPaymentPaymentOrderPrint : WebUIBasePage
    {
        #region Session

        /// <summary>
        /// Session key shared with the opener: the info object is read under it in OnInit and
        /// stored back under it in ConfirmForm.
        /// </summary>
        public const String SESSION_NAME_DOCUMENTPAYMENT_PAYMENTORDER_PRINT_INFO = "cDocumentPaymentPaymentOrderPrint";

        /// <summary>
        /// Carries values both ways: the amount and currency arrive already set and are only read
        /// here, while the three Selected fields are filled by ConfirmForm.
        /// </summary>
        public class cDocumentPaymentPaymentOrderPrintInfo
        {
            /// <summary>
            /// Amount shown in the confirmation, formatted with the selected currency's
            /// DocumentDecimals.
            /// </summary>
            public Decimal ValueFromSelectedDocuments;
            public DorneTia.Currency SelectedCurrency;
            public eDocumentPrintOptions SelectedPaymentOrderPrintOptions;
            public string SelectedPaymentOrderReportName;
            public DateTime SelectedPaymentOrderExpectedPaymentDate;
        }

        #endregion

        /// <summary>
        /// Set again on every request in Page_Load, because page fields do not survive a postback;
        /// it is the default for the expected payment date.
        /// </summary>
        private DateTime currentWorkingDateTime;

        private cDocumentPaymentPaymentOrderPrintInfo documentPaymentPaymentOrderPrintInfo;

        /// <summary>
        /// Event handlers must be attached on every request, postbacks included, so the Confirm
        /// click reaches wucButton_OnCommand; the info object must exist because ConfirmForm reads
        /// and writes it.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            base.OnInit(e);

            // retrieve data from session
            if (this.Session[SESSION_NAME_DOCUMENTPAYMENT_PAYMENTORDER_PRINT_INFO] != null)
                this.documentPaymentPaymentOrderPrintInfo = (cDocumentPaymentPaymentOrderPrintInfo)this.Session[SESSION_NAME_DOCUMENTPAYMENT_PAYMENTORDER_PRINT_INFO];

            // check for mandatory session data
            if (this.documentPaymentPaymentOrderPrintInfo == null)
                this.Window.Close();
        }

        protected void Page_Load(Object sender, EventArgs e)
        {
            this.currentWorkingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

            if (!this.IsPostBack)
            {
                this.wucButtonConfirm.InitButton("Confirm", "");
                this.wucButtonCancel.InitButton("Cancel", "");
                // Cancel only runs the client-side close script; no server handler is attached to
                // it, so wucButton_OnCommand never sees it.
                this.wucButtonCancel.OnClick = Window.GetCloseScript();

                // Lists are filled once; on postbacks their items and selections come back from
                // view state.
                this.BindForm();
            }
            // The confirmation's Yes runs this: the payment list that opened this window issues the order.
            ClientScript.RegisterClientScriptBlock(GetType(), "ConfirmPaymentOrder", "function ConfirmPaymentOrder() { " + Window.GetExecuteJavascript(Window.ParentID, "ConfirmPaymentOrder();", Window.ID) + Window.GetCloseScript() + " }\n", true);
            // Escape closes the window the same way Cancel does.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void BindForm()
        {
            new BusinessFunctions.BFPrint(this.CompanyDatabase, CurrentSession.ApplicationInfo).FillAvailableDocumentReportTemplates(CurrentSession.Company.Number, ref this.ddlPrintReportName, true);

            // Under the SaaS model no Print entry is offered, only not printing and Preview, and
            // the not-printing entry uses a different label.
            if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
            {
                this.ddlPrintOptions.Items.Add(new ListItem(Resource.GetString("DocumentPrintOptionsDontPrintDontPreview"), ((Byte)eDocumentPrintOptions.DontPrintDontPreview).ToString()));
                this.ddlPrintOptions.Items.Add(new ListItem(Resource.GetString("DocumentPrintOptionsPreview"), ((Byte)eDocumentPrintOptions.Preview).ToString()));
                this.ddlPrintOptions.Items.Add(new ListItem(Resource.GetString("DocumentPrintOptionsPrint"), ((Byte)eDocumentPrintOptions.Print).ToString()));
            }
            else
            {
                this.ddlPrintOptions.Items.Add(new ListItem(Resource.GetString("DocumentPrintOptionsDontPreview"), ((Byte)eDocumentPrintOptions.DontPrintDontPreview).ToString()));
                this.ddlPrintOptions.Items.Add(new ListItem(Resource.GetString("DocumentPrintOptionsPreview"), ((Byte)eDocumentPrintOptions.Preview).ToString()));
            }

            // Written in the current culture's short date format, which Convert.ToDateTime in
            // ConfirmForm parses back.
            this.txtExpectedPaymentDate.Text = this.currentWorkingDateTime.ToShortDateString();

            // Runs after both dropdowns are filled so the defaults can select among their items.
            this.UpdateDefaultsFromPaymentOrderDocumentType();

            SetFocusAndSelect(ddlPrintOptions);
        }

        private void wucButton_OnCommand(String command, String argument)
        {
            // Only Confirm is handled here, since Cancel closes on the client.
            switch (command)
            {
                case "Confirm":
                    this.ConfirmForm();
                    break;
            }
        }

        private void ConfirmForm()
        {
            // A report template is required unless the choice is to neither print nor preview; for
            // example, Preview with no template shows an error, and nothing is stored in session.
            if (String.IsNullOrEmpty(ddlPrintReportName.SelectedValue) && Convert.ToByte(ddlPrintOptions.SelectedValue) != (Byte)eDocumentPrintOptions.DontPrintDontPreview)
            {
                this.wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentPaymentNoReportNameSelected"), false);
                return;
            }

            // An emptied date field falls back to the working date instead of failing the
            // conversion below.
            if (String.IsNullOrEmpty(this.txtExpectedPaymentDate.Text))
            {
                this.txtExpectedPaymentDate.Text = this.currentWorkingDateTime.ToShortDateString();
            }
           
            this.documentPaymentPaymentOrderPrintInfo.SelectedPaymentOrderReportName = this.ddlPrintReportName.SelectedValue;
            this.documentPaymentPaymentOrderPrintInfo.SelectedPaymentOrderPrintOptions = (eDocumentPrintOptions)Convert.ToByte(this.ddlPrintOptions.SelectedValue);
            this.documentPaymentPaymentOrderPrintInfo.SelectedPaymentOrderExpectedPaymentDate = Convert.ToDateTime(txtExpectedPaymentDate.Text);

            // Stores the updated object under the shared key before asking for confirmation.
            this.Session[DocumentPaymentPaymentOrderPrint.SESSION_NAME_DOCUMENTPAYMENT_PAYMENTORDER_PRINT_INFO] = this.documentPaymentPaymentOrderPrintInfo;

            // The message shows the amount, for example 1234.5 with two DocumentDecimals,
            // formatted by Global.GetFormatedValue, followed by the currency code; only the Yes
            // button carries an action, the ConfirmPaymentOrder script registered in Page_Load.
            MessageBox.Show(this, "DocumentPaymentAskConfirmationForPaymentOrder", "", Resource.GetFormatedString("DocumentPaymentPaymentOrderConfirmationMessage", new object[] { Global.GetFormatedValue(this.documentPaymentPaymentOrderPrintInfo.ValueFromSelectedDocuments, this.documentPaymentPaymentOrderPrintInfo.SelectedCurrency.DocumentDecimals, true), this.documentPaymentPaymentOrderPrintInfo.SelectedCurrency.CurrencyCode }), "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Question, false, new List<MessageBox.cResponseAction>(new MessageBox.cResponseAction[] { new MessageBox.cResponseAction(MessageBox.eButton.Yes, "ConfirmPaymentOrder();") }), false);
        }

        /// <summary>
        /// Presets the print option and template from the supplier payment order document type set
        /// on the terminal's service zone; if none is set or it is inactive, both dropdowns keep
        /// their initial selection.
        /// </summary>
        private void UpdateDefaultsFromPaymentOrderDocumentType()
        {
            DocumentType paymentOrderDocumentType = null;

            if (CurrentSession.TerminalConfiguration.ServiceZone.SupplierPaymentOrderDocumentTypeID != null)
            {
                IQueryable<DorneTia.DocumentType> paymentOrderDocumentTypes = from dt in CompanyDatabase.DocumentTypes where dt.ID == CurrentSession.TerminalConfiguration.ServiceZone.SupplierPaymentOrderDocumentTypeID && dt.IsActive select dt;
                if (paymentOrderDocumentTypes.Any())
                {
                    paymentOrderDocumentType = paymentOrderDocumentTypes.First();
                }
            }

            if (paymentOrderDocumentType != null)
            {
                // With no report name the default is not to print; with one it is Preview when the
                // type asks for preview or under SaaS, where Print is not offered, and Print
                // otherwise.
                eDocumentPrintOptions printOption = eDocumentPrintOptions.DontPrintDontPreview;

                if (!String.IsNullOrEmpty(paymentOrderDocumentType.ReportName))
                {
                    printOption = paymentOrderDocumentType.PrintPreview || Global.ApplicationWorkingModel == eApplicationWorkingModel.SaaS ? eDocumentPrintOptions.Preview : eDocumentPrintOptions.Print;
                }

                Global.SetSafeDropdownValue(ref this.ddlPrintOptions, ((Byte)printOption));
                Global.SetSafeDropdownValue(ref this.ddlPrintReportName, paymentOrderDocumentType.ReportName);
            }

        }
    }
}
