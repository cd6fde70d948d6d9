namespace Web.LanriVik
{
    public partial class ArticlesUpdatePricesManual
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblFromArticleCode;
        protected global::System.Web.UI.WebControls.TextBox txtFromArticleCode;
        protected global::Web.WebUserControls.wucHelpList wucArticleHelpListFromCode;
        protected global::System.Web.UI.WebControls.Label lblToArticle;
        protected global::System.Web.UI.WebControls.TextBox txtToArticleCode;
        protected global::Web.WebUserControls.wucHelpList wucArticleHelpListToCode;
        protected global::System.Web.UI.WebControls.Label lblFromFamilyCode;
        protected global::System.Web.UI.WebControls.TextBox txtFromFamilyCode;
        protected global::Web.WebUserControls.wucHelpList wucHLFromFamilyCode;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.Label lblToFamilyCode;
        protected global::System.Web.UI.WebControls.TextBox txtToFamilyCode;
        protected global::Web.WebUserControls.wucHelpList wucHLToFamilyCode;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSubFamily;
        protected global::System.Web.UI.WebControls.Label lblFromSubFamilyCode;
        protected global::System.Web.UI.WebControls.TextBox txtFromSubFamilyCode;
        protected global::Web.WebUserControls.wucHelpList wucHelpListFromSubFamilyCode;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
        protected global::System.Web.UI.WebControls.Label lblToSubFamilyCode;
        protected global::System.Web.UI.WebControls.TextBox txtToSubFamilyCode;
        protected global::Web.WebUserControls.wucHelpList wucHelpListToSubFamilyCode;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSubSubFamily;
        protected global::System.Web.UI.WebControls.Label lblFromSubSubFamilyCode;
        protected global::System.Web.UI.WebControls.TextBox txtFromSubSubFamilyCode;
        protected global::Web.WebUserControls.wucHelpList wucHelpListFromSubSubFamilyCode;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator5;
        protected global::System.Web.UI.WebControls.Label lblToSubSubFamilyCode;
        protected global::System.Web.UI.WebControls.TextBox txtToSubSubFamilyCode;
        protected global::Web.WebUserControls.wucHelpList wucHelpListToSubSubFamilyCode;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator6;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSubSubSubFamily;
        protected global::System.Web.UI.WebControls.Label lblFromSubSubSubFamilyCode;
        protected global::System.Web.UI.WebControls.TextBox txtFromSubSubSubFamilyCode;
        protected global::Web.WebUserControls.wucHelpList wucHelpListFromSubSubSubFamilyCode;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator7;
        protected global::System.Web.UI.WebControls.Label lblToSubSubSubFamilyCode;
        protected global::System.Web.UI.WebControls.TextBox txtToSubSubSubFamilyCode;
        protected global::Web.WebUserControls.wucHelpList wucHelpListToSubSubSubFamilyCode;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator8;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRCurrency;
        protected global::System.Web.UI.WebControls.Label lblCurrency;
        protected global::System.Web.UI.WebControls.DropDownList ddlCurrency;
        protected global::System.Web.UI.WebControls.Label lblPrices;
        protected global::System.Web.UI.WebControls.DropDownList ddlPrices;
        protected global::System.Web.UI.WebControls.Label lblRecalculateProfit;
        protected global::System.Web.UI.WebControls.CheckBox cbRecalculateProfit;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
