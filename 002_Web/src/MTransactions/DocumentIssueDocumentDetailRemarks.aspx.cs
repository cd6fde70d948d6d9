/*
 * Lets the user view or change the free-text remarks of a saved document line in a popup. OnInit
 * wires the confirm and cancel buttons, and LoadDocument fetches the line by PageOperationID,
 * closing the popup when none is found. Page_Load then shows either an editable text box or a
 * read-only rendering, depending on whether the document is closed or the line belongs to a
 * document import. Confirming writes the text back through CompanyDatabase, then either returns
 * focus to a control in the parent window or closes the popup.
 */
namespace Web.MTransactions
{
    using System;
    using System.Linq;
    using System.Data.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    using DorneTia;
    using Web.BusinessFunctions;

    public partial class DocumentIssueDocumentDetailRemarks : WebUIBasePage
    {
        /// <summary>
        /// DocumentDetail is 0 and the others are 2, 3 and 4, the same numbers the promotion popup
        /// uses for these cases; only DocumentImportArticle changes behaviour here.
        /// </summary>
        private enum eEditingType
        {
            DocumentDetail,
            OrderImportArticle = 2,
            StockImportArticle,
            DocumentImportArticle
        }
        private DocumentHeader DocumentHeader;
        private DocumentDetail DocumentDetail;
        private eEditingType EditingType;

        protected override void OnInit(EventArgs e)
        {
            // Both buttons share one handler, which tells them apart by command name.
            wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonCancel.OnButtonClick  += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);

            if (Request.QueryString["type"] != null)
            {
                EditingType = (eEditingType)Convert.ToByte(Request.QueryString["type"]);
            }

            AddCSS(CurrentSession.Style.DocumentIssue);

            LoadDocument();
        }

        private void LoadDocument()
        {
            if (Session["Document"] != null)
            {
                DocumentHeader = (DocumentHeader)Session["Document"];
            }

            // There is no session fallback here: the line must exist in the database, or the popup
            // closes.
            if (DocumentHeader != null && PageOperationID != null)
            {
                // Procurar na BD, caso já exista
                IQueryable<DocumentDetail> query = CompanyDatabase.DocumentDetails.Where(dd => dd.ID == PageOperationID);
                if (query.Any())
                {
                    DocumentDetail = query.First();
                }
            }

            if (DocumentDetail == null)
            {
                Window.Close();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack && DocumentDetail != null)
            {
                // Closed documents and document-import lines are read-only, so only the close
                // button is shown.
                if (DocumentHeader.IsClosed || EditingType == eEditingType.DocumentImportArticle)
                {
                    wucButtonClose.InitButton("Close", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                    wucButtonClose.OnClick = Window.GetCloseScript();
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Visible = false;
                    wucButtonClose.Visible = true;
                }
                else
                {
                    wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                    wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                    wucButtonConfirm.Visible = true;
                    wucButtonCancel.Visible = true;
                    wucButtonClose.Visible = false;
                }

                if (DocumentHeader.IsClosed || EditingType == eEditingType.DocumentImportArticle)
                {
                    // Edit mode
                    TREdit.Visible = false;
                    // Read-only mode
                    TRView.Visible = true;
                    // Remarks are HTML-encoded before newlines become <br />, so line breaks
                    // survive while any markup in the text is displayed literally.
                    panelRemarks.Controls.Add(new LiteralControl(HttpUtility.HtmlEncode(DocumentDetail.Remarks).Replace("\n", "<br />")));
                    wucButtonClose.Linkbutton.Focus();
                }
                else
                {
                    TREdit.Visible = true;
                    TRView.Visible = false;
                    txtRemarks.Text = DocumentDetail.Remarks;
                    txtRemarks.Focus();
                }
            }

            // Escape maps to Cancel in edit mode and to Close in read-only mode.
            if (wucButtonCancel.Visible)
            {
                this.OverrideFormKeyEscape(this.wucButtonCancel);
            }
            else
            {
                this.OverrideFormKeyEscape(this.wucButtonClose);
            }
            
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm":
                    ConfirmForm();
                    CloseWindow();
                    break;
                case "Cancel":
                    CloseWindow();
                    break;
            }
        }

        private void ConfirmForm()
        {
            // The new text replaces the remarks wholesale; SubmitChanges on CompanyDatabase then
            // persists it.
            DocumentDetail.Remarks = txtRemarks.Text;

            CompanyDatabase.SubmitChanges();
        }

        private void CloseWindow()
        {
            // With a focusID, the parent window's SetFocus is called with the ID escaped for a
            // JavaScript string literal, so quotes in it cannot end the literal early.
            if (Request.QueryString["focusID"].HasContent())
            {
                Window.ExecuteJavascript(
                    Window.ParentID,
                    "SetFocus('" + HttpUtility.JavaScriptStringEncode(Request.QueryString["focusID"]) + "', true);",
                    Window.ID);
            }
            else
            {
                Window.Close();
            }
        }
    }
}
