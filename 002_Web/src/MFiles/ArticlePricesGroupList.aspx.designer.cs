namespace Web.MFiles
{
    public partial class ArticlePricesGroupList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblDimensions;
        protected global::System.Web.UI.WebControls.Label lblDimension1;
        protected global::System.Web.UI.WebControls.Label lblDimension2;
        protected global::System.Web.UI.WebControls.Label lblDimension3;
        protected global::System.Web.UI.WebControls.Label lblDimension4;
        protected global::System.Web.UI.WebControls.Label lblDimension5;
        protected global::System.Web.UI.WebControls.Label lblDimension6;
        protected global::System.Web.UI.WebControls.Label lblDimension7;
        protected global::System.Web.UI.WebControls.Label lblDimension8;
        protected global::System.Web.UI.WebControls.Label lblDimension9;
        protected global::System.Web.UI.WebControls.Label lblAttributes;
        protected global::System.Web.UI.WebControls.DropDownList ddlAttributes1;
        protected global::System.Web.UI.WebControls.DropDownList ddlAttributes2;
        protected global::System.Web.UI.WebControls.DropDownList ddlAttributes3;
        protected global::System.Web.UI.WebControls.DropDownList ddlAttributes4;
        protected global::System.Web.UI.WebControls.DropDownList ddlAttributes5;
        protected global::System.Web.UI.WebControls.DropDownList ddlAttributes6;
        protected global::System.Web.UI.WebControls.DropDownList ddlAttributes7;
        protected global::System.Web.UI.WebControls.DropDownList ddlAttributes8;
        protected global::System.Web.UI.WebControls.DropDownList ddlAttributes9;
        protected global::System.Web.UI.WebControls.Panel panelDetails;
        protected global::System.Web.UI.HtmlControls.HtmlTable TABLEArticlePricesGroupList;
        protected global::System.Web.UI.WebControls.ImageButton btnFirst;
        protected global::System.Web.UI.WebControls.ImageButton btnPrev;
        protected global::System.Web.UI.WebControls.Image imgActual;
        protected global::System.Web.UI.WebControls.Label lblPageCount;
        protected global::System.Web.UI.WebControls.ImageButton btnNext;
        protected global::System.Web.UI.WebControls.ImageButton btnLast;
        protected global::System.Web.UI.WebControls.Label lblSelectedCombinationPriceGroup;
        protected global::System.Web.UI.WebControls.DropDownList ddlSelectedCombinationPriceGroup;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
    }
}
