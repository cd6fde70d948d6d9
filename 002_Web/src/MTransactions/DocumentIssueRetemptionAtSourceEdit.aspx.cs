/*
 * Edits the RetemptionAtSource tax type and description of a document header, then calls
 * RefreshDocumentContent() in the parent window. The header comes from the database when
 * PageOperationID is set, and confirming then saves it with SubmitChanges. Otherwise it is taken
 * from Session["Document"] and only changed on that object.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DorneTia;
using Web.ReportTools;
using Web.BusinessFunctions;

namespace Web.MTransactions
{
    public partial class DocumentIssueRetemptionAtSourceEdit : WebUIBasePage
    {
        private DocumentHeader DocumentHeader;

        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);

            AddCSS(CurrentSession.Style.DocumentIssue);

            LoadDocument();
        }

        private void LoadDocument()
        {
            if (this.PageOperationID.HasValue)
            {
                var documentQuery = from dh in CompanyDatabase.DocumentHeaders where dh.ID == this.PageOperationID select dh;
                if (documentQuery.Any()) DocumentHeader = documentQuery.First();
            }
            else if(Session["Document"] != null)
            {
                DocumentHeader = (DocumentHeader)Session["Document"];
            }

            // This close is not followed by a return, so Page_Load checks DocumentHeader for null
            // again before calling BindForm.
            if (DocumentHeader == null) this.Window.Close();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                // Cancel has no server handler; only Confirm is wired in OnInit.
                wucButtonCancel.OnClick = this.Window.GetCloseScript();

                // "-1" marks no tax type; ConfirmForm turns it back into null.
                ddlRetemptionAtSourceTaxType.Items.Add(new ListItem("", "-1"));
                var retemptionAtSourceTaxTypesList = CertificationTools.GetRetemptionAtSourceTaxTypes(CurrentSession.CompanyCertificationCountry);
                foreach(var item in retemptionAtSourceTaxTypesList)
                {
                    // Each tax type tuple gives a resource key for the text (Item1) and the list
                    // value (Item2).
                    ddlRetemptionAtSourceTaxType.Items.Add(new ListItem(Resource.GetString(item.Item1), item.Item2));
                }

                if (DocumentHeader != null) BindForm();

                ddlRetemptionAtSourceTaxType.Focus();
            }

            OverrideFormKeyEscape(this.Window.GetCloseScript());
        }

        private void BindForm()
        {
            // The stored value is cast to int? to select the matching list item.
            if (DocumentHeader.RetemptionAtSourceTaxType != null) Global.SetSafeDropdownValue(ref ddlRetemptionAtSourceTaxType, (int?)DocumentHeader.RetemptionAtSourceTaxType);

            if (!string.IsNullOrEmpty(DocumentHeader.RetemptionAtSourceTaxDescription)) txtRetemptionAtSourceTaxDescription.Text = DocumentHeader.RetemptionAtSourceTaxDescription;

            ddlRetemptionAtSourceTaxType.Focus();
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
            // Convert.ToByte throws for a value that is not numeric or lies outside 0 to 255, so
            // every tax type value in the list must fit in a byte.
            if (this.ddlRetemptionAtSourceTaxType.SelectedValue != "-1")
            {
                DocumentHeader.RetemptionAtSourceTaxType = Convert.ToByte(this.ddlRetemptionAtSourceTaxType.SelectedValue);
            }
            else
            {
                DocumentHeader.RetemptionAtSourceTaxType = null;
            }

            // The description is always overwritten, so clearing the box stores an empty string.
            DocumentHeader.RetemptionAtSourceTaxDescription = this.txtRetemptionAtSourceTaxDescription.Text;

            // Only a header loaded from the database is submitted here; a header taken from the
            // session is not.
            if (this.PageOperationID.HasValue)
            {
                CompanyDatabase.SubmitChanges();
            }

            Window.ExecuteJavascript(Window.ParentID, String.Format("RefreshDocumentContent();"), Window.ID);
        }
    }
}
