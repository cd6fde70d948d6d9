/*
 * Lets the user pick the tax exemption reason of one document detail and saves that choice. OnInit
 * loads the header from Session. It loads the detail either from the database through
 * PageOperationID or from Session, and closes the window when either one is missing. Page_Load
 * fills the dropdown and sets the buttons by the header's closed state. Confirm reaches
 * ConfirmForm through wucButton_OnCommand; ConfirmForm validates the choice, stores it, and then
 * tells the parent window what to do next.
 */
using DorneTia;
using System;
using System.Linq;
using System.Data.Linq;
using System.Text.RegularExpressions;

namespace Web.MTransactions
{
    public partial class DocumentIssueDocumentDetailTaxExemptionReason : WebUIBasePage
    {
        private DocumentHeader DocumentHeader;
        private cEditingDocumentDetail EditingDocumentDetail;
        /// <summary>
        /// Starts as the detail's current reason. It preselects the dropdown and keeps that reason
        /// listed even when inactive. ConfirmForm replaces it with the chosen ID, or with null for
        /// none.
        /// </summary>
        private int? taxExemptionReasonID;

        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);

            // Without both a header and a detail there is nothing to edit, so the dialog closes.
            if (!LoadDocument())
            {
                Window.Close();
                return;
            }
        }
        private bool LoadDocument()
        {
            if (Session["Document"] != null)
            {
                DocumentHeader = (DocumentHeader)Session["Document"];
            }

            if (DocumentHeader == null)
                return false;

            // A non-zero PageOperationID names a stored detail, loaded through BFDocument; a
            // failed load clears the field. Otherwise the detail being edited comes from
            // Session["DocumentDetail"].
            if (PageOperationID != null && PageOperationID != 0)
            {
                if (!new BusinessFunctions.BFDocument(CompanyDatabase, generalConfiguration).LoadFromDocumentDetailID((int)PageOperationID, out EditingDocumentDetail))
                    EditingDocumentDetail = null;
            }
            else
                EditingDocumentDetail = (cEditingDocumentDetail)Session["DocumentDetail"];

            if (EditingDocumentDetail != null)
            {
                taxExemptionReasonID = EditingDocumentDetail.TaxExemptionReasonID;
                return true;
            }
            else
                return false;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                // Blank entry with value "0"; ConfirmForm turns any value below 1 into a null
                // reason.
                ddlTaxExemptionReason.Items.Add(new System.Web.UI.WebControls.ListItem("", "0"));
                string designation;
                foreach (TaxExemptionReason taxExemptionReason in CompanyDatabase.TaxExemptionReasons.OrderBy(ter => ter.SAFTCode).ThenBy(ter => ter.Designation))
                {
                    // Inactive reasons are skipped unless one is the reason already on the detail,
                    // so an existing assignment still shows and can stay selected.
                    if (taxExemptionReason.IsActive || taxExemptionReason.ID == taxExemptionReasonID)
                    {
                        // The label is "(SAFTCode) Designation" when SAFTCode is non-empty.
                        // Otherwise it is "(CVCode) Designation" under Cape Verde certification
                        // when a CVCode exists, and the bare designation in all other cases.
                        if (!string.IsNullOrEmpty(taxExemptionReason.SAFTCode))
                            designation = string.Format("({0}) {1}", taxExemptionReason.SAFTCode, taxExemptionReason.Designation);
                        else
                        {
                            if (this.CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde && taxExemptionReason.CVCode != null)
                                designation = string.Format("({0}) {1}", taxExemptionReason.CVCode, taxExemptionReason.Designation);
                            else
                                designation = taxExemptionReason.Designation;
                        }

                        ddlTaxExemptionReason.Items.Add(new System.Web.UI.WebControls.ListItem(designation, taxExemptionReason.ID.ToString()));
                    }
                }

                wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel");
                wucButtonCancel.OnClick = Window.GetCloseScript();
                wucButtonClose.InitButton("Close");
                wucButtonClose.OnClick = Window.GetCloseScript();
                // A closed document is read-only here: only Close is shown, while an open one gets
                // Confirm and Cancel.
                wucButtonConfirm.Visible = !DocumentHeader.IsClosed;
                wucButtonCancel.Visible = !DocumentHeader.IsClosed;
                wucButtonClose.Visible = DocumentHeader.IsClosed;
                BindForm();
            }

            if (!DocumentHeader.IsClosed)
                OverrideFormKeyEscape(Window.GetCloseScript());
            else
                OverrideFormKeyEscape(Window.GetCloseScript());
        }
        private void BindForm()
        {
            Global.SetSafeDropdownValue(ref ddlTaxExemptionReason, taxExemptionReasonID);

            // Closed documents also get the dropdown disabled and focus moved to Close.
            if (DocumentHeader.IsClosed)
            {
                ddlTaxExemptionReason.Enabled = false;
                wucButtonClose.Linkbutton.Focus();
            }
            else
                ddlTaxExemptionReason.Focus();
        }
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm":
                    ConfirmForm();
                    break;
            }
        }
        private void ConfirmForm()
        {
            // The selected value is a reason ID or "0" for the blank entry; anything below 1
            // becomes null, meaning no reason.
            taxExemptionReasonID = Convert.ToInt32(ddlTaxExemptionReason.SelectedValue);
            if ((int)taxExemptionReasonID < 1)
                taxExemptionReasonID = null;

            // An empty choice is refused only when the certification country or the general
            // configuration requires a reason. In that case the validator is flagged and nothing
            // is stored.
            if (taxExemptionReasonID == null)
                if (CertificationTools.RequiresTaxExemptionReason(CurrentSession.CompanyCertificationCountry) || generalConfiguration.RequiresTaxExemptionReason)
                {
                    wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);
                    cvTaxExemptionReason.IsValid = false;
                    return;
                }

            // With a PageOperationID the stored DocumentDetail row is updated and submitted at
            // once; without one only the in-session detail object gets the reason.
            if (PageOperationID != null && PageOperationID != 0)
            {
                IQueryable<DocumentDetail> documentDetails = CompanyDatabase.DocumentDetails.Where(dd => dd.ID == PageOperationID);
                if (documentDetails.Any())
                {
                    documentDetails.First().TaxExemptionReasonID = taxExemptionReasonID;
                    CompanyDatabase.SubmitChanges();
                }
            }
            else
                EditingDocumentDetail.TaxExemptionReasonID = taxExemptionReasonID;

            // CallDetailConfirmation=1 makes the parent run ConfirmDetails(). Otherwise an
            // OnConfirmFunction value is called in the parent only if it matches the name pattern:
            // a letter, underscore or $ first, then word characters, $ or dots. With neither, the
            // dialog just closes.
            if (Request.QueryString["CallDetailConfirmation"] == "1")
            {
                Window.ExecuteJavascript(Window.ParentID, "ConfirmDetails()", Window.ID);
            }
            else if(Request.QueryString["OnConfirmFunction"] != null && Regex.IsMatch(Request.QueryString["OnConfirmFunction"], @"^[A-Za-z_$][\w$.]*$"))
            {
                Window.ExecuteJavascript(Window.ParentID, string.Format("{0}();", Request.QueryString["OnConfirmFunction"]), Window.ID);
            }
            else
                Window.Close();
        }
    }
}
