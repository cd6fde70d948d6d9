namespace Web.MAnalyticMaps
{
    public partial class MenuEngineering
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblFromDate;
        protected global::System.Web.UI.WebControls.DropDownList ddlFromMonth;
        protected global::System.Web.UI.WebControls.DropDownList ddlFromYear;
        protected global::System.Web.UI.WebControls.Label lblServiceZoneFilter;
        protected global::System.Web.UI.WebControls.DropDownList ddlServiceZone;
        protected global::System.Web.UI.WebControls.Label lblArticleFilter;
        protected global::System.Web.UI.WebControls.DropDownList ddlArticle;
        protected global::System.Web.UI.WebControls.Label lblFoodCostMaximumPercentage;
        protected global::System.Web.UI.WebControls.DropDownList ddlFoodCostMaximumPercentage;
        protected global::System.Web.UI.WebControls.Label lblToDate;
        protected global::System.Web.UI.WebControls.DropDownList ddlToMonth;
        protected global::System.Web.UI.WebControls.DropDownList ddlToYear;
        protected global::System.Web.UI.WebControls.Label lblFamilyFilter;
        protected global::System.Web.UI.WebControls.DropDownList ddlFamily;
        protected global::System.Web.UI.WebControls.Label lblAverageSalePrice;
        protected global::System.Web.UI.WebControls.DropDownList ddlAverageSalePrice;
        protected global::System.Web.UI.WebControls.Label lblPopularityReferencePercentage;
        protected global::System.Web.UI.WebControls.DropDownList ddlPopularityReferencePercentage;
        protected global::Web.WebUserControls.wucButton wucButtonFilter;
        protected global::System.Web.UI.HtmlControls.HtmlTable TABLEContent;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DIVNoContent;
        protected global::System.Web.UI.WebControls.Label lblNoContent;
        protected global::System.Web.UI.WebControls.ImageButton btnFirst;
        protected global::System.Web.UI.WebControls.ImageButton btnPrev;
        protected global::System.Web.UI.WebControls.Image imgActual;
        protected global::System.Web.UI.WebControls.Label lblPageCount;
        protected global::System.Web.UI.WebControls.ImageButton btnNext;
        protected global::System.Web.UI.WebControls.ImageButton btnLast;
        protected global::Web.WebUserControls.wucButton wucButtonClassification;
        protected global::Web.WebUserControls.wucButton wucButtonOmnesLaws;
        protected global::Web.WebUserControls.wucButton wucButtonChangeMode;
        protected global::Web.WebUserControls.wucButton wucButtonPrint;
        protected global::Web.WebUserControls.wucButton wucButtonClose;
        protected global::System.Web.UI.WebControls.LinkButton lbChangeOrder;
        protected global::System.Web.UI.WebControls.HiddenField hfContent;
    }
}
