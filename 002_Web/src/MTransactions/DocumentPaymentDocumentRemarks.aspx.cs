/*
 * Shows the remarks of one document in a small window. OnInit loads the document header named by
 * PageOperationID and closes the window when there is none. On the first request the remarks are
 * written into the panel and the Close button gets focus.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DorneTia;

namespace Web.MTransactions
{
    public class DocumentPaymentDocumentRemarks : WebUIBasePage
    {
        #region Global variables

        DocumentHeader DocumentHeader;

        #endregion

        #region Controls

        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected Panel panelRemarks;
        protected WebUserControls.wucButton wucButtonClose;

        #endregion

        #region Page events

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Apply The Style
            base.AddCSS(CurrentSession.Style.DocumentIssue);

            LoadDocument();
        }

        private void LoadDocument()
        {
            if (PageOperationID != null)
            {
                // SingleOrDefault returns null when no header has this ID, and that leads to the
                // close below.
                DocumentHeader = CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == PageOperationID).SingleOrDefault();
            }

            if (DocumentHeader == null) Window.Close();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                wucButtonClose.InitButton("Close", string.Empty, WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);

                wucButtonClose.OnClick = Window.GetCloseScript();

                BindForm();
            }

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void BindForm()
        {
            // The text is HTML-encoded before each newline is turned into a break, so the inserted
            // breaks are the only markup. Null remarks show as empty.
            panelRemarks.Controls.Add(new LiteralControl(HttpUtility.HtmlEncode(DocumentHeader.Remarks ?? string.Empty).Replace("\n", "<br />")));

            wucButtonClose.Linkbutton.Focus();
        }

        #endregion
    }
}
