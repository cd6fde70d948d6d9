namespace Web.MFiles
{
    public partial class ArticleTaxesInformative
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblTaxFeeInformativeDesignation;
        protected global::System.Web.UI.WebControls.Label lblTaxFeeRateInformativeDesignation;
        protected global::System.Web.UI.WebControls.Panel panelInformativeTaxes;
        protected global::System.Web.UI.HtmlControls.HtmlTable TABLEInformativeTaxes;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::System.Web.UI.WebControls.HiddenField hfContent;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
