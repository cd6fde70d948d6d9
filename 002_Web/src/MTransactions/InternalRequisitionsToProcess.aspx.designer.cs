namespace Web.MTransactions
{
    public partial class InternalRequisitionsToProcess
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DIVAjaxPanel;
        protected global::System.Web.UI.HtmlControls.HtmlImage AjaxProgress;
        protected global::System.Web.UI.WebControls.Label lblWarehouse;
        protected global::System.Web.UI.WebControls.DropDownList ddlWarehouse;
        protected global::System.Web.UI.WebControls.Label lblDocumentType;
        protected global::System.Web.UI.WebControls.DropDownList ddlDocumentType;
        protected global::Web.WebUserControls.wucButton wucButtonRefresh;
        protected global::Web.WebUserControls.wucFileList wucFileList1;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.LinkButton lbChangeProcessMark;
        protected global::System.Web.UI.WebControls.HiddenField hfRequisitionToProcessID;
        protected global::System.Web.UI.WebControls.LinkButton lbSetRequisitionsAsProcessed;
        protected global::System.Web.UI.WebControls.LinkButton lbConvertRequisitionsConfirmed;
    }
}
