namespace Web.UI
{
    public partial class EmailPreviewMessageBody
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
