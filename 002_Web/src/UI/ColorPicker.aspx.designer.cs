namespace Web.UI
{
    public partial class ColorPicker
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell TDColorPalette;
        protected global::Web.WebUserControls.wucButton wucButtonClose;
        protected global::System.Web.UI.WebControls.TextBox txtSelectedColorCode;
        protected global::System.Web.UI.WebControls.LinkButton lbSelectColorCode;
    }
}
