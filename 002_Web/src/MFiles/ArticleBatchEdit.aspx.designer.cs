namespace Web.MFiles
{
    public partial class ArticleBatchEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lblIsActive;
        protected global::System.Web.UI.WebControls.CheckBox cbIsActive;
        protected global::System.Web.UI.WebControls.Label lblDesignation;
        protected global::System.Web.UI.WebControls.TextBox txtDesignation;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.Label lblValidity;
        protected global::System.Web.UI.WebControls.TextBox txtValidity;
        protected global::Web.WebUserControls.wucCalendar wucCalendar1;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected global::System.Web.UI.WebControls.Label lblStockReturnDate;
        protected global::System.Web.UI.WebControls.TextBox txtStockReturnDate;
        protected global::Web.WebUserControls.wucCalendar wucCalendar2;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator2;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRArticleBatchProductionDate;
        protected global::System.Web.UI.WebControls.Label lblProductionDate;
        protected global::System.Web.UI.WebControls.TextBox txtProductionDate;
        protected global::Web.WebUserControls.wucCalendar wucCalendar3;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator3;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRArticleBatchPackingDate;
        protected global::System.Web.UI.WebControls.Label lblPackingDate;
        protected global::System.Web.UI.WebControls.TextBox txtPackingDate;
        protected global::Web.WebUserControls.wucCalendar wucCalendar4;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator4;
        protected global::System.Web.UI.WebControls.Label lblRemarks;
        protected global::System.Web.UI.WebControls.TextBox txtRemarks;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
