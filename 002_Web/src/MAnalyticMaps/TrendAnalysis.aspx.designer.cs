namespace Web.MAnalyticMaps
{
    public partial class TrendAnalysis
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lblFromDateFilter;
        protected global::System.Web.UI.WebControls.DropDownList ddlFromMonthFilter;
        protected global::System.Web.UI.WebControls.DropDownList ddlFromYearFilter;
        protected global::System.Web.UI.WebControls.Label lblTypeFilter;
        protected global::System.Web.UI.WebControls.DropDownList ddlTypeFilter;
        protected global::System.Web.UI.WebControls.Label lblFamilyFilter;
        protected global::System.Web.UI.WebControls.DropDownList ddlFamilyFilter;
        protected global::System.Web.UI.WebControls.Label lblEntityFilter;
        protected global::System.Web.UI.WebControls.DropDownList ddlEntityFilter;
        protected global::System.Web.UI.WebControls.Label lblToDateFilter;
        protected global::System.Web.UI.WebControls.DropDownList ddlToMonthFilter;
        protected global::System.Web.UI.WebControls.DropDownList ddlToYearFilter;
        protected global::System.Web.UI.WebControls.Label lblIndicatorFilter;
        protected global::System.Web.UI.WebControls.DropDownList ddlIndicatorFilter;
        protected global::System.Web.UI.WebControls.Label lblArticleFilter;
        protected global::System.Web.UI.WebControls.DropDownList ddlArticleFilter;
        protected global::Web.WebUserControls.wucButton wucUpdateChart;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ULTrendAnalysisChart;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DIVInitialMessage;
        protected global::System.Web.UI.WebControls.Label lblInitialMessage;
        protected global::Web.WebUserControls.wucButton wucButtonClose;
        protected global::System.Web.UI.WebControls.Button lbButtonForPostBack;
    }
}
