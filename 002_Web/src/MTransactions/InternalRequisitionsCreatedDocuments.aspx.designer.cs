namespace Web.MTransactions
{
    public partial class InternalRequisitionsCreatedDocuments
    {
        protected global::Web.WebUserControls.wucFileList wucFileList1;
        protected global::System.Web.UI.WebControls.LinkButton lbRefreshDocuments;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
