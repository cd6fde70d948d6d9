namespace Web.MFiles
{
  public partial class TaxFeeFileList
  {
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.ScriptManager ScriptManager1;
    protected Web.WebUserControls.wucFileList wucFileList1;
    protected Web.WebUserControls.wucMessagePanel wucMessagePanel1;
  }
}
