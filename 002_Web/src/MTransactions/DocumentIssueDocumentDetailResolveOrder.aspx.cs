/*
 * Resolves part or all of the outstanding quantity on an order line from a popup. LoadDocument
 * needs the session document and a positive PageOperationID, and the popup closes when no line is
 * found. Page_Load shows either a single quantity field or X, Y and Z fields depending on the
 * line's unit, and BindForm pre-fills them with the quantity not yet delivered. On confirm the
 * entered quantity is checked against that remainder, passed to BFDocument.ResolveOrder with a
 * stock-control flag taken from the licence, and the parent window is told to refresh.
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

    public partial class DocumentIssueDocumentDetailResolveOrder : WebUIBasePage
    {
        private DorneTia.DocumentHeader DocumentHeader;
        private DorneTia.DocumentDetail DocumentDetail;

        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);

            if (!LoadDocument())
            {
                Window.Close();
            }
        }

        private bool LoadDocument()
        {
            if (Session["Document"] != null)
            {
                DocumentHeader = (DorneTia.DocumentHeader)Session["Document"];
            }

            // PageOperationID must be above zero, so a missing or zero ID closes the popup.
            if (DocumentHeader != null && PageOperationID != null && PageOperationID > 0)
            {
                // Procurar na BD, caso já exista
                IQueryable<DorneTia.DocumentDetail> query = CompanyDatabase.DocumentDetails.Where(dd => dd.ID == PageOperationID);
                if (query.Any())
                {
                    DocumentDetail = query.First();
                }
            }

            return (DocumentDetail != null);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared on every request so an earlier quantity error disappears after the next
            // postback.
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable); 
                wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Exactly one of the two rows is visible, chosen by the unit's UseXYZQuantity.
                TRQuantity.Visible = !DocumentDetail.Unit.UseXYZQuantity;
                TRQuantityXYZ.Visible = DocumentDetail.Unit.UseXYZQuantity;

                BindForm();
            }

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void BindForm()
        {
            // Quantity
            double DefaultQuantity = DocumentDetail.Quantity - DocumentDetail.DeliveredQuantity;
            // The default is the remaining quantity: for a line of 10 with 4 delivered, 6 is
            // shown, and in XYZ mode X gets 6 with Y and Z at 1, so X times Y times Z still gives
            // 6.
            txtQuantity.Text = DefaultQuantity.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            // Quantity XYZ
            txtQuantityX.Text = DefaultQuantity.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            txtQuantityY.Text = 1.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            txtQuantityZ.Text = 1.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));

            if (!DocumentDetail.Unit.UseXYZQuantity) 
            {
                txtQuantity.Focus();
            }
            else
            {
                txtQuantityX.Focus();
            }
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
            Double Quantity;
            Double QuantityX;
            Double QuantityY;
            Double QuantityZ;
            // Double.TryParse uses the current culture and leaves 0 in a field whose text does not
            // parse.
            Double.TryParse(txtQuantity.Text, out Quantity);
            Double.TryParse(txtQuantityX.Text, out QuantityX);
            Double.TryParse(txtQuantityY.Text, out QuantityY);
            Double.TryParse(txtQuantityZ.Text, out QuantityZ);

            // In XYZ mode the quantity is the product, e.g. 2 × 1.5 × 2 = 6; otherwise X takes the
            // single quantity and Y and Z become 1, so the four values passed on always satisfy
            // Quantity = X × Y × Z.
            if (DocumentDetail.Unit.UseXYZQuantity)
            {
                Quantity = QuantityX * QuantityY * QuantityZ;
            }
            else
            {
                QuantityX = Quantity;
                QuantityY = 1;
                QuantityZ = 1;
            }
 
            // With 6 outstanding, entering 7 shows the error and returns without resolving
            // anything, while 6 is accepted.
            if (Quantity > (DocumentDetail.Quantity - DocumentDetail.DeliveredQuantity))
            {
                wucMessagePanel1.ShowMessage(
                    WebUserControls.wucMessagePanel.eIcon.Error,
                    Resource.GetString("MessageTitleAttention"),
                    Resource.GetString("DocumentIssueDocumentDetailResolveOrderInvalidQuantity"),
                    false);

                return;
            }

            // Whether ResolveOrder applies stock control depends on the licence offering the stock
            // existences and inventory option.
            Boolean ExecuteStockControl = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);

            new BusinessFunctions.BFDocument(CompanyDatabase, generalConfiguration).ResolveOrder(ExecuteStockControl, DocumentHeader, DocumentDetail, Quantity, QuantityX, QuantityY, QuantityZ);

            // After resolving, the parent window reloads its document content; this popup is not
            // closed here.
            Window.ExecuteJavascript(Window.ParentID, "RefreshDocumentContent();", Window.ID);
        }
    }
}
