namespace Web.MFiles
{
    public partial class PeripheralsCashDrawerFileList
    {
        protected global::Web.WebUserControls.wucFileList wucFileList1;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
