/*
 * Shows a popup where the user picks the document type for a clone of the current document. On the
 * first load, the dropdown is filled with the types available for the document's issue type, and a
 * default is preselected. Confirm calls CloneDocument in the parent window with the chosen type
 * ID, while Cancel and Escape close the popup on the client.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using DorneTia;
using Web.BusinessFunctions;
namespace Web.MTransactions
{
    public partial class DocumentIssueClone : WebUIBasePage
    {
        protected override void OnInit(EventArgs e)
        {
            // Only Confirm is wired to a server handler, because Cancel just runs the client-side
            // close script set in Page_Load.
            wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            base.OnInit(e);
            AddCSS(CurrentSession.Style.DocumentIssue);
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();
                BFDocument bfDocument = new BFDocument(CompanyDatabase, generalConfiguration);
                // Single throws if no header matches PageOperationID, so the page needs a valid
                // operation ID.
                DocumentHeader documentHeader = CompanyDatabase.DocumentHeaders.Single(dh => dh.ID == PageOperationID);
                eDocumentIssueType documentIssueType = DocumentIssue.GetDocumentIssueType((eTransactionType)documentHeader.TransactionType,
                    (eEntityType)documentHeader.EntityType);
                BFDocumentType bfDocumentType = new BFDocumentType(CompanyDatabase);
                // Receipt and payment order type IDs are combined here so the loop below can leave
                // them out of the list.
                IEnumerable<int> receiptDocumentTypeIDs = bfDocumentType.GetReceiptDocumentTypeIDs().Union
                    (bfDocumentType.GetPaymentOrderDocumentTypeIDs());
                eEntityElectronicDocumentsType electronicDocumentsType = eEntityElectronicDocumentsType.None;
                // A document without an entity, or an entity with a null ElectronicDocumentsType,
                // falls back to None.
                if (documentHeader.EntityID != null)
                    electronicDocumentsType = (eEntityElectronicDocumentsType)(CompanyDatabase.Entities.Single(en => en.ID == documentHeader.EntityID).ElectronicDocumentsType
                        ?? eEntityElectronicDocumentsType.None.AsByte());
                foreach (DocumentType documentType in bfDocument.GetAvailableDocumentTypesForIssueType(CurrentSession.CompanyCertificationCountry,
                    documentIssueType, CurrentSession.UserAccount.UserGroupID, CurrentSession.AccessType))
                {
                    // Only types with the same transaction type as the source document are
                    // offered.
                    if (documentType.TransactionType == documentHeader.TransactionType && !receiptDocumentTypeIDs.Contains(documentType.ID))
                        ddlDocumentType.Items.Add(new ListItem(documentType.Code + " - " + documentType.Designation, documentType.ID.ToString()));
                }
                int? documentTypeID = bfDocument.GetDefaultDocumentType(documentIssueType, CurrentSession.TerminalConfiguration.ServiceZone);
                // The issue-type default is refined against the header, service zone and
                // electronic documents type, and is skipped when there is no default.
                if (documentTypeID != null)
                    documentTypeID = bfDocument.GetDocumentType(CurrentSession.ApplicationInfo, (int)documentTypeID, documentHeader,
                                         CurrentSession.TerminalConfiguration.ServiceZone, electronicDocumentsType);
                Global.SetSafeDropdownValue(ref ddlDocumentType, documentTypeID);
            }
            // This runs outside the IsPostBack check, so Escape closes the window after every
            // load, postbacks included.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
                Confirm();
        }
        private void Confirm()
        {
            // The selected type ID is written unquoted into the script call, so it reaches
            // CloneDocument as a number.
            Window.ExecuteJavascript(Window.ParentID, "CloneDocument(" + ddlDocumentType.SelectedValue + ");", Window.ID);
        }
    }
}
