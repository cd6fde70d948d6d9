namespace Web.MFiles
{
    public partial class ServiceZoneTableList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DIVAjaxPanel;
        protected global::System.Web.UI.HtmlControls.HtmlImage AjaxProgress;
        protected global::System.Web.UI.WebControls.Label lblLowerBound;
        protected global::System.Web.UI.WebControls.Label lblUpperBound;
        protected global::System.Web.UI.WebControls.Label lblPriceType;
        protected global::System.Web.UI.WebControls.Label lblTableType;
        protected global::System.Web.UI.WebControls.Label lblAffectedByPromotions;
        protected global::System.Web.UI.WebControls.Label lblPrintOnPreparationCenter;
        protected global::System.Web.UI.WebControls.Label lblUseTipSuggestion;
        protected global::System.Web.UI.WebControls.Label lblTaxUse;
        protected global::System.Web.UI.WebControls.Panel panelServiceZoneTableList;
        protected global::System.Web.UI.HtmlControls.HtmlTable TABLEServiceZoneTableList;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DIVWarningGlobalConfiguration;
        protected global::System.Web.UI.WebControls.Image imgWarning;
        protected global::System.Web.UI.WebControls.Label lblWarningGlobalConfiguration;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucButton wucButtonClose;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
