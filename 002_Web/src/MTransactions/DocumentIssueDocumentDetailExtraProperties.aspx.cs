/*
 * Shows the extra properties a document line can take and passes the chosen one to the parent
 * page. OnInit reads the document header from session and fetches the line by PageOperationID;
 * when no line is found a script hides the parent's panel. Page_Load rebuilds the property buttons
 * on every request, and each click calls the parent's HideExtraProperties with that button's
 * command name and argument.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DorneTia;

namespace Web.MTransactions
{
    /// <summary>
    /// Classe de edição de propriedades extra da linha do documento
    /// Monta dinamicamente a tela dependendo do tipo de documento
    /// </summary>
    public class DocumentIssueDocumentDetailExtraProperties : WebUIBasePage
    {
        private DocumentHeader DocumentHeader;
        private DocumentDetail DocumentDetail;
        /// <summary>
        /// Derived from the header's transaction type and entity type; it decides which properties
        /// GetCellProperties returns.
        /// </summary>
        private eDocumentIssueType DocumentIssueType;

        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DIVExtraProperties;
        protected global::Web.WebUserControls.wucButton wucButtonClose;

        #region OnInit
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            AddCSS(CurrentSession.Style.DocumentIssue);
            LoadDocument();

            if (DocumentDetail == null)
            {
                Close();
            }
        }

        // Carregar todos os dados do documento da socket
        private void LoadDocument()
        {
            if (Session["Document"] != null)
            {
                DocumentHeader = (DocumentHeader)Session["Document"];
                DocumentIssueType = DocumentIssue.GetDocumentIssueType((eTransactionType)DocumentHeader.TransactionType, (eEntityType)DocumentHeader.EntityType);

                // Loaded from the database, not from session, so DocumentDetail stays null when no
                // line has this ID.
                var detail = CompanyDatabase.DocumentDetails.Where(dd => dd.ID == PageOperationID);

                if (detail.Any())
                {
                    DocumentDetail = detail.First();
                }
            }
        }
        #endregion

        #region Events
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                wucButtonClose.InitButton("Close", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonClose.OnClick = "parent.HideExtraProperties();";
            }

            // Controls added in code are not kept between requests, so the buttons are recreated
            // on postbacks too.
            DrawProperties();
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void DrawProperties()
        {
            var ListOfLinks = DocumentIssue.GetCellProperties(this, DocumentIssueType, DocumentHeader, DocumentDetail, CurrentSession.ApplicationInfo);

            foreach (ImageButton link in ListOfLinks)
            {
                // The click only runs script in the parent page, which receives the chosen command
                // name and argument.
                link.OnClientClick = string.Format("parent.HideExtraProperties('{0}','{1}');", link.CommandName, link.CommandArgument);
                DIVExtraProperties.Controls.Add(link);
            }
        }

        private void Close()
        {
            // Writes the script into the response, so the parent hides the panel when the page
            // loads.
            Response.Write("<script>parent.HideExtraProperties();</script>");
        }
        #endregion
    }
}
