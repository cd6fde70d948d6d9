/*
 * Shows, read-only, the source document line that a document line was created from. OnInit loads
 * the current line by PageOperationID and its first DocumentDetailRelation, then the source line
 * and its header, and closes the popup when any of these is missing. Page_Load then fills in the
 * source document's type, number and date and the quantity held on the relation.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using DorneTia;

namespace Web.MTransactions
{
    public partial class DocumentIssueDocumentDetailOrder : WebUIBasePage
    {
        private DocumentHeader DocumentHeader;
        private DocumentDetail DocumentDetail;

        private DocumentHeader OrderDocumentHeader;
        private DocumentDetail OrderDocumentDetail;
        private DocumentDetailRelation DocumentDetailRelation;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // The || stops at the first true operand. LoadOrder, which reads DocumentDetail.ID,
            // therefore runs only after LoadDocument has found the line.
            if (LoadDocument() == false || LoadOrder() == false)
            {
                Window.Close();
                return;
            }
        }

        private bool LoadDocument()
        {
            //Carregar cabecalho
            if (Session["Document"] != null)
                this.DocumentHeader = (DocumentHeader)Session["Document"];
            // Both a document in session and a PageOperationID are required. The line is then
            // looked up by that ID in the database.
            if (this.DocumentHeader != null && this.PageOperationID.HasValue)
            {
                //Carregar linha do documento
                IQueryable<DocumentDetail> temp = this.CompanyDatabase.DocumentDetails.Where(dd => dd.ID == PageOperationID);
                if (temp.Any())
                    this.DocumentDetail = temp.First();
            }

            return this.DocumentDetail != null;
        }

        private bool LoadOrder()
        {
            IQueryable<DocumentDetailRelation> LinkID = this.CompanyDatabase.DocumentDetailRelations.Where(ddor => ddor.DocumentDetailID == DocumentDetail.ID);
            // Only the first relation is used when a line has several. Its SourceDocumentDetailID
            // leads to the source line, whose DocumentHeaderID leads to the source header.
            if (LinkID.Any())
            {
                this.DocumentDetailRelation = LinkID.First();

                this.OrderDocumentDetail = this.CompanyDatabase.DocumentDetails.Where(dd => dd.ID == DocumentDetailRelation.SourceDocumentDetailID).First();
                this.OrderDocumentHeader = this.CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == OrderDocumentDetail.DocumentHeaderID).First();
            }

            return this.DocumentDetailRelation != null;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack == false)
            {
                wucButtonClose.InitButton("Close", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonClose.OnClick = Window.GetCloseScript();

                BindForm();
                // Focus goes to Close, the only button on the popup.
                this.wucButtonClose.Linkbutton.Focus();
            }
            // Runs on every request, so Escape closes the popup after postbacks too.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void BindForm()
        {
            BusinessFunctions.BFDocument bfDocument = new Web.BusinessFunctions.BFDocument(CompanyDatabase, generalConfiguration);

            lblDocumentTypeValue.Text = OrderDocumentHeader.DocumentType.Designation;
            lblDocumentNumberValue.Text = bfDocument.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, OrderDocumentHeader);
            lblDocumentDateValue.Text = OrderDocumentHeader.DocumentDate.ToShortDateString();
            // The unit decides the layout: either one quantity, or X, Y and Z placed into a
            // resource format string. Every value uses the configured number of quantity decimals.
            // The quantities come from the relation, not from either document line.
            if (this.DocumentDetail.Unit.UseXYZQuantity == false)
            {
                lblQuantity.Text = Resource.GetString("DocumentIssueDocumentDetailOrderQuantity");
                lblQuantityValue.Text = DocumentDetailRelation.Quantity.ToString(Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals));
            }
            else
            {
                lblQuantity.Text = Resource.GetString("DocumentIssueDocumentDetailOrderQuantityXYZ");
                lblQuantityValue.Text = Resource.GetFormatedString("DocumentIssueDocumentDetailOrderQuantityXYZValue", DocumentDetailRelation.QuantityX.ToString(Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals)), DocumentDetailRelation.QuantityY.ToString(Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals)), DocumentDetailRelation.QuantityZ.ToString(Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals)));
            }
        }
    }
}
