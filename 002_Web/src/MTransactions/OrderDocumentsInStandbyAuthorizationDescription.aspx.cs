/*
 * Shows or edits the authorization description of one document header in a popup window. OnInit
 * loads the header by PageOperationID from the database, or from Session["Document"] when no ID is
 * given, and closes the window if neither yields a header. On the first request Page_Load shows
 * either Confirm and Cancel or a single Close button, and BindForm fills an editable text box or
 * an HTML-encoded read-only view, plus who last changed the description and when. Confirm writes
 * the text, the current user and the working date-time to the header and then closes the window or
 * notifies the parent.
 */
#region Using directives

using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Web;
using WMBusinessFunctions = Web.BusinessFunctions;
using DorneTia;
using Web.WebUserControls;

#endregion
namespace Web.MTransactions
{
    public partial class OrderDocumentsInStandbyAuthorizationDescription : WebUIBasePage
    {
        private DocumentHeader DocumentHeader;

        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            base.OnInit(e);
            AddCSS(CurrentSession.Style.DocumentIssue);
            
            // Loaded in OnInit so the header is available both to Page_Load and to the Confirm
            // handler on postback.
            LoadDocument();
        }
        private void LoadDocument()
        {
            if (this.PageOperationID != null)
            {
                // When no header has this ID, the field stays null and the window is closed below.
                IQueryable<DocumentHeader> dhList = CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == PageOperationID);
                if (dhList.Any())
                {
                    DocumentHeader = dhList.First();
                }
            }
            else
            {
                if (this.Session["Document"] != null)
                {
                    DocumentHeader = (DocumentHeader)this.Session["Document"];
                }
            }
            if (DocumentHeader == null)
            {
                Window.Close();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                // Editing is offered when the document is not closed and the user has the menu
                // option, or whenever ChangeStatus is in the query string, even for a closed
                // document.
                if ((!DocumentHeader.IsClosed && IsMenuOptionAvailable("transactionDocumentIssueOrderInStandby")) || Request.QueryString["ChangeStatus"] != null)
                {   //Has Permition and document is not closed
                    wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                    wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                    wucButtonCancel.OnClick = Window.GetCloseScript();
                    wucButtonConfirm.Visible = true;
                    wucButtonCancel.Visible = true;
                    wucButtonClose.Visible = false;
                }
                else
                {   //doesn't have permissions or is closed, only read
                    wucButtonClose.InitButton("Close", "", wucButton.eType.Normal, wucButton.eState.Enable);
                    wucButtonClose.OnClick = Window.GetCloseScript();
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Visible = false;
                    wucButtonClose.Visible = true;
                }
                BindForm();
            }
            OverrideFormKeyEscape(Window.GetCloseScript());
        }
        private void BindForm()
        {
            // The edit row is shown for users with the menu option or when ChangeStatus is
            // present. Otherwise the description is shown read-only.
            if (IsMenuOptionAvailable("transactionDocumentIssueOrderInStandby") || Request.QueryString["ChangeStatus"] != null)
            {   //Has permission -> edit
                TREdit.Visible = true;
                TRView.Visible = false;
                if (!string.IsNullOrEmpty(DocumentHeader.AuthorizationDescription))
                {
                    txtAuthorizationDescription.Text = DocumentHeader.AuthorizationDescription;
                }
                txtAuthorizationDescription.Focus();
            }
            else
            {
                TREdit.Visible = false;
                TRView.Visible = true;
                if (!string.IsNullOrEmpty(DocumentHeader.AuthorizationDescription))
                {
                    // The text is HTML-encoded before line breaks become <br /> tags, so only
                    // those tags are emitted as markup.
                    panelAuthorizationDescription.Controls.Add(new LiteralControl(HttpUtility.HtmlEncode(DocumentHeader.AuthorizationDescription).Replace(Environment.NewLine, "<br />")));
                }
                wucButtonClose.Linkbutton.Focus();
            }
            // The "changed by" line is shown only when both the change user and the change date
            // are set.
            if (DocumentHeader.AuthorizationChangeUserAccountID != null)
            {
                if (DocumentHeader.AuthorizationChangeDate != null)
                {
                    UserAccount tmpUserAcc = CompanyDatabase.UserAccounts.Where(ua => ua.ID == DocumentHeader.AuthorizationChangeUserAccountID).First();
                    lblChangeInfo.Text = Resource.GetFormatedString("OrderDocumentsInStandbyAuthorizationDescriptionChangeInfo",
                                                                tmpUserAcc.UserName,
                                                                DocumentHeader.AuthorizationChangeDate);
                }
            }
        }

        /// <summary>
        /// WucButton Command event
        /// </summary>
        /// <param name="command"></param>
        /// <param name="argument"></param>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                ConfirmForm();
            }
        }
        private void ConfirmForm()
        {
            DocumentHeader.AuthorizationDescription = txtAuthorizationDescription.Text;
            DocumentHeader.AuthorizationChangeUserAccountID = CurrentSession.UserAccount.ID;
            // The change date comes from the working date-time helper for this terminal and
            // company.
            DocumentHeader.AuthorizationChangeDate = Global.GetCurrentWorkingDateTime(this.generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

            // Save the changes
            if (this.PageOperationID != null)
            {
                // Changes are saved only when the header came from the database. A header taken
                // from Session["Document"] is updated in memory only.
                CompanyDatabase.SubmitChanges();
            }

            if (Request.QueryString["ChangeStatus"] != null)
            {
                // When opened with ChangeStatus, the window calls ChangeAuthorizationStatus() in
                // its parent window instead of closing itself.
                Window.ExecuteJavascript(Window.ParentID, "ChangeAuthorizationStatus();", Window.ID);
            }
            else
            {
                Window.Close();
            }
        }
    }
}
