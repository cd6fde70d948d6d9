namespace Web.MAnalyticMaps
{
    public partial class SelectContent
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lblCode;
        protected global::System.Web.UI.WebControls.Label lblDesignation;
        protected global::System.Web.UI.WebControls.CheckBoxList cblContent;
        protected global::Web.WebUserControls.wucButton wucButtonCheckAll;
        protected global::Web.WebUserControls.wucButton wucButtonUncheckAll;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
    }
}
