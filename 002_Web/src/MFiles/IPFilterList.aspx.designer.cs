namespace Web.MFiles
{
    public partial class IPFilterList
    {
        protected global::System.Web.UI.WebControls.HiddenField hfAction;
        protected global::System.Web.UI.WebControls.LinkButton lbAction;
        protected global::Web.WebUserControls.wucFileList wucFileList1;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
