namespace Web.LanriVik
{
    public partial class ElectronicDocuments
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DIVAjaxPanel;
        protected global::System.Web.UI.HtmlControls.HtmlImage AjaxProgress;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell TDHeaderEDI;
        protected global::System.Web.UI.WebControls.Label lblElectronicDocumentsEDI;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell TDHeaderPDF;
        protected global::System.Web.UI.WebControls.Label lblElectronicDocumentsPDF;
        protected global::System.Web.UI.WebControls.Label lblAcquired;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell TDAcquiredEDI;
        protected global::System.Web.UI.WebControls.Label lblAcquiredEDI;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell TDAcquiredPDF;
        protected global::System.Web.UI.WebControls.Label lblAcquiredPDF;
        protected global::System.Web.UI.WebControls.Label lblTotal;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell TDTotalEDI;
        protected global::System.Web.UI.WebControls.Label lblTotalEDI;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell TDTotalPDF;
        protected global::System.Web.UI.WebControls.Label lblTotalPDF;
        protected global::System.Web.UI.WebControls.Label lblAvailable;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell TDAvailableEDI;
        protected global::System.Web.UI.WebControls.Label lblAvailableEDI;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell TDAvailablePDF;
        protected global::System.Web.UI.WebControls.Label lblAvailablePDF;
        protected global::Web.WebUserControls.wucButton wucButtonClose;
        protected global::Web.WebUserControls.wucButton wucButtonDetails;
        protected global::Web.WebUserControls.wucButton wucButtonBuyPacks;
        protected global::Web.WebUserControls.wucButton wucButtonReload;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        protected global::System.Web.UI.WebControls.LinkButton lbConfirmReload;
    }
}
