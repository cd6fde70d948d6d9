namespace Web
{
    public partial class MainPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlTitle TITLE;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuExtraStyle;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DesktopBody;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.HtmlControls.HtmlTable maintable;

        protected global::DevExpress.Web.ASPxMenu ASPxMenu1;

        protected global::System.Web.UI.HtmlControls.HtmlTableCell TDNotification;

        protected global::System.Web.UI.HtmlControls.HtmlAnchor anchorMainPageNotification;

        protected global::System.Web.UI.HtmlControls.HtmlImage imgMainPageNotification;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMainPageNotificationsCount;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DIVDesktopSessionInformation;

        protected global::System.Web.UI.WebControls.LinkButton lbOptionExportSAFTOption;
    }
}
