namespace Web.LanriVik
{
    public partial class EntityCurrentAccountConversion
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.Image imgMessageWarning;

        protected global::System.Web.UI.WebControls.Label lblConversionInformation;

        protected global::Web.WebUserControls.wucButton wucButtonConfirm;

        protected global::Web.WebUserControls.wucButton wucButtonSkip;
    }
}
