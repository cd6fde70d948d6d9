namespace Web.MFiles
{
    public partial class EntityFileList
    {
        protected global::Web.WebUserControls.wucFileList wucFileList1;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
