namespace Web.MFiles
{
    public partial class PeriodicityFileList
    {
        protected global::Web.WebUserControls.wucFileList wucFileList1;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
