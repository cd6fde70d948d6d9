/*
 * Asks the user to confirm removal of the document in Session["Document"] and passes the answer to
 * the parent window. Page_Load builds a cancel reason list for closed customer documents. It also
 * picks the confirmation text from the document's SAFT export and TA communication state.
 * ConfirmForm checks whether a cancel reason is mandatory, then calls the parent's
 * CheckInventoriesBeforeRemovingDocument with the chosen reason ID, leaving the removal to that
 * script.
 */
using DorneTia;
using System;
using System.Linq;
using static Web.CertificationTools;

namespace Web.MTransactions
{
    public partial class DocumentIssueDocumentRemove : WebUIBasePage
    {
        #region Private Variables

        DocumentHeader documentHeader;

        #endregion

        #region Base

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            // No document in Session means nothing to remove, so the dialog closes.
            if (!LoadDocument())
            {
                Window.Close();
                return;
            }
        }
        private bool LoadDocument()
        {
            if (Session["Document"] != null)
                documentHeader = (DocumentHeader)Session["Document"];

            return documentHeader != null;
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Hidden on every request; only a rejected ConfirmForm shows it again.
            lblRequiredCancelReason.Visible = false;
            if (!IsPostBack && documentHeader != null)
            {
                wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                imgMessageQuestion.ImageUrl = string.Format("{0}warning.png", CurrentSession.Style.ImagesPath);

                // Cancel reasons are offered only for closed customer documents. The
                // list holds a blank "0" entry plus the active reasons of type All or Document.
                if (documentHeader.IsClosed && documentHeader.EntityType == (int)eEntityType.Customer)
                {
                    var reasons = CompanyDatabase.RequestCancelReasons.Where(cr => cr.IsActive && (cr.Type == (int)eCancelReasonType.All || cr.Type == (int)eCancelReasonType.Document)).OrderBy(cr => cr.Description);

                    ddlCancelReason.Items.Add(new System.Web.UI.WebControls.ListItem("", "0"));
                    foreach (RequestCancelReason reason in reasons)
                        ddlCancelReason.Items.Add(new System.Web.UI.WebControls.ListItem(reason.Description, reason.ID.ToString()));
                }

                // The reason block is shown only when at least one real reason follows the blank
                // entry.
                TABLECancelReason.Visible = ddlCancelReason.Items.Count > 1;

                string message = Resource.GetString("DocumentIssueAskConfirmationToRemoveCurrentDocument");
                // The default text is replaced by the already-exported text when LastExportToSAFT
                // is set. Both apply only when the country has SAFT and the document type has a
                // SAFT code.
                if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && !string.IsNullOrEmpty(documentHeader.DocumentTypeSAFTCode))
                {
                    if (documentHeader.LastExportToSAFT != null)
                        message = Resource.GetString("DocumentIssueAskConfirmationToRemoveCurrentDocumentAlreadyExportedToSAFT");

                    // SingleOrDefault expects at most one TA information row per document header.
                    var TAInformation = CompanyDatabase.DocumentHeaderTAInformations.Where(dhtai => dhtai.DocumentHeaderID == documentHeader.ID).SingleOrDefault();
                    // A TA row with return code 0 overrides the earlier text. Sending is enabled
                    // per SAFT group: transport and commercial documents each have their own
                    // setting, and other groups are off. With a TADocCodeID, sending on and
                    // LoadDateTime still after the current working date and time, the text
                    // announces that the deleted status will be communicated. Otherwise it says
                    // the document was already communicated.
                    if (TAInformation != null)
                        if (TAInformation.TADocCodeReturnCode != null && TAInformation.TADocCodeReturnCode == 0)
                        {
                            CertificationTools.cSAFTDocument saft = CertificationTools.GetSAFTDocumentFromCode(CurrentSession.CompanyCertificationCountry, documentHeader.DocumentTypeSAFTCode);
                            bool sendDocument = false;
                            if (saft.Group == eDocumentTypeSAFTGroup.TransportDocument)
                                sendDocument = generalConfiguration.TATransportSendDocuments;
                            else if (saft.Group == eDocumentTypeSAFTGroup.ComercialDocument)
                                sendDocument = generalConfiguration.TAComercialSendDocuments;

                            if (!string.IsNullOrEmpty(TAInformation.TADocCodeID) && sendDocument && documentHeader.LoadDateTime != null && documentHeader.LoadDateTime > Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company))
                                message = Resource.GetString("DocumentIssueAskConfirmationToRemoveCurrentDocumentAndCommunicateDeletedStatusToTA");
                            else
                                message = Resource.GetString("DocumentIssueAskConfirmationToRemoveCurrentDocumentAlreadyCommunicatedToTA");
                        }

                }

                lblMessage.Text = message;
            }

            OverrideFormKeyEscape(Window.GetCloseScript());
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

        #endregion

        #region User Inputs Events / Methods
        private void ConfirmForm()
        {
            // A blank "0" choice while reasons are offered is refused only if RequiresCancelReason
            // says so. Its last argument reads RequiresPOSDocumentCancelReason for POS documents
            // and RequiresRetailDocumentCancelReason for the rest, since && binds tighter than ||.
            if (ddlCancelReason.Items.Count > 1 && ddlCancelReason.SelectedValue == "0")
            {
                if (CertificationTools.RequiresCancelReason(CurrentSession.CompanyCertificationCountry, (eEntityType)documentHeader.EntityType, (eTransactionType)documentHeader.TransactionType, documentHeader.DocumentTypeSAFTCode, documentHeader.IsPOS && generalConfiguration.RequiresPOSDocumentCancelReason || !documentHeader.IsPOS && generalConfiguration.RequiresRetailDocumentCancelReason))
                {
                    lblRequiredCancelReason.Visible = true;
                    return;
                }
            }

            // With no list items SelectedIndex is -1, so "0" is sent as the reason ID; this page
            // itself removes nothing.
            Window.ExecuteJavascript(Window.ParentID, string.Format("CheckInventoriesBeforeRemovingDocument({0})", ddlCancelReason.SelectedIndex >= 0 ? ddlCancelReason.SelectedValue : "0"), Window.ID);
        }
        #endregion
    }
}
