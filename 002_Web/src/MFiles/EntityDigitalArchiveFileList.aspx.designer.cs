namespace Web.MFiles
{
    public partial class EntityDigitalArchiveFileList
    {
        protected global::Web.WebUserControls.wucFileList wucFileList1;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
