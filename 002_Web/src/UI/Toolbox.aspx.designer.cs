namespace Web.UI
{
    public partial class Toolbox
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.LinkButton lbTop;
        protected global::System.Web.UI.WebControls.LinkButton lbHistory;
        protected global::System.Web.UI.WebControls.LinkButton lbUserdefined;
        protected global::System.Web.UI.WebControls.Label lblShortcuts;
        protected global::System.Web.UI.WebControls.Repeater rptShortcuts;
        protected global::System.Web.UI.WebControls.HyperLink hlCloseAllWindows;
    }
}
