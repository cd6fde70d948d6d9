/*
 * Edits one bank detail inside the collection that the bank details list page keeps in the
 * session. OnInit takes that collection from the session, closing the window if it is missing, and
 * picks the entry whose ID matches PageOperationID. On the first request, Page_Load sets up the
 * buttons and copies that entry into the text boxes. Confirm copies the boxes back: Insert and
 * Clone build a new object and add it to the collection, while other operations mark the loaded
 * entry as Updated. It then refreshes the parent list and closes the window.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using static Web.WebUIBaseDefinitions;
using Web.WebUserControls;

namespace Web.MFiles
{
    public partial class EntityBankDetailEdit : WebUIBasePage
    {
        #region Private Properties

        /// <summary>
        /// Starts as an empty bank detail, so BindForm shows blank fields when PageOperationID has
        /// no value or no entry in the collection matches it.
        /// </summary>
        private EntityEdit.cBankDetail bankDetail = new EntityEdit.cBankDetail();
        /// <summary>
        /// Replaced in OnInit by the collection that the list page stored under
        /// SESSION_NAME_BANK_DETAILS.
        /// </summary>
        private EntityEdit.cBankDetails bankDetails = new EntityEdit.cBankDetails();

        #endregion Private Properties

        #region Public Properties

        /// <summary>
        /// Returns the same option ID as the bank details list page.
        /// </summary>
        public override string PageOptionID
        {
            get
            {
                return "fileEntity";
            }
        }

        #endregion Public Properties

        #region Public Methods

        protected override void OnInit(EventArgs e)
        {
            // Only Confirm is routed to server code; Cancel gets a client-side close script in
            // Page_Load.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);

            // Without the session collection there is nothing to edit or add to, so the window
            // closes and LoadbankDetail is skipped.
            if (Session[EntityEdit.SESSION_NAME_BANK_DETAILS] == null)
            {
                Window.Close();
                return;
            }
            bankDetails = (EntityEdit.cBankDetails)Session[EntityEdit.SESSION_NAME_BANK_DETAILS];
            // Runs on every request, postbacks included, so bankDetail is set again before
            // ConfirmForm reads it on the Confirm postback.
            LoadbankDetail();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Button setup and field filling happen only on the first request; on postback the
            // text boxes keep the user's input, which ConfirmForm reads.
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Users without edit rights cannot confirm, and Cancel is relabelled with the
                // "Exit" resource.
                if (PageOptionAccess.CanEdit.Equals(false))
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                BindForm();
            }

            // Escape runs the close script on every request, not just the first.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #endregion Public Methods

        #region Private Methods

        private void LoadbankDetail()
        {
            // If there is no ID, or GetFromID returns null, bankDetail stays the empty instance
            // from its field initializer.
            if (PageOperationID.HasValue)
            {
                EntityEdit.cBankDetail ebd = bankDetails.GetFromID(PageOperationID.Value);
                if (ebd != null) { bankDetail = ebd; }
            }
        }

        private void BindForm()
        {
            txtCode.Focus();
            txtCode.Text = bankDetail.Code;
            txtDesignation.Text = bankDetail.Designation;
            txtAccountNumber.Text = bankDetail.AccountNumber;
            txtBalcony.Text = bankDetail.Balcony;
            txtBIN.Text = bankDetail.BIN;
            txtIBAN.Text = bankDetail.IBAN;
            txtSWIFT.Text = bankDetail.SWIFT;
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case ("Confirm"):
                    ConfirmForm();
                    break;
            }
        }

        private void ConfirmForm()
        {
            // Insert and Clone drop the loaded entry and start from a new object, so the entry
            // that was shown is not changed; other operations keep the loaded entry and mark it
            // Updated.
            if (PageOperation == ePageOperation.Insert || PageOperation == ePageOperation.Clone)
            {
                bankDetail = new EntityEdit.cBankDetail();
            }
            else { bankDetail.Status = eObjectStatus.Updated; }
            
            // The code is stored in upper case, so "bk01" is saved as "BK01"; the other fields are
            // copied as typed.
            bankDetail.Code = txtCode.Text.ToUpper();
            bankDetail.Designation = txtDesignation.Text;
            bankDetail.AccountNumber = txtAccountNumber.Text;
            bankDetail.Balcony = txtBalcony.Text;
            bankDetail.BIN = txtBIN.Text;
            bankDetail.IBAN = txtIBAN.Text;
            bankDetail.SWIFT = txtSWIFT.Text;

            // Only the new object is added; in an edit, the entry came from the collection through
            // GetFromID and is not added again.
            if (PageOperation == ePageOperation.Insert || PageOperation == ePageOperation.Clone)
            {
                bankDetails.Add(bankDetail);
            }
            // The argument is true only for Edit, and false for Insert and Clone.
            Window.RefreshParentListAndCloseCurrentWindow(PageOperation == ePageOperation.Edit);
        }


        #endregion Private Methods
    }
}
