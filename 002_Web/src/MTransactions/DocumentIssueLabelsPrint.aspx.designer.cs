namespace Web.MTransactions
{
    public partial class DocumentIssueLabelsPrint
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.WebControls.Panel panelFormFields;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblLabelTemplate;
        protected global::System.Web.UI.WebControls.DropDownList ddlLabelTemplate;
        protected global::System.Web.UI.WebControls.Label lblInitialRow;
        protected global::System.Web.UI.WebControls.TextBox txtInitialRow;
        protected global::Web.WebUserControls.wucNumericUpDown wucNumericUpDown1;
        protected global::System.Web.UI.WebControls.RangeValidator RangeValidator1;
        protected global::System.Web.UI.WebControls.Label lblInitialColumn;
        protected global::System.Web.UI.WebControls.TextBox txtInitialColumn;
        protected global::Web.WebUserControls.wucNumericUpDown wucNumericUpDown2;
        protected global::System.Web.UI.WebControls.RangeValidator RangeValidator2;
        protected global::System.Web.UI.WebControls.Label lblPriceType;
        protected global::System.Web.UI.WebControls.DropDownList ddlPriceType;
        protected global::System.Web.UI.WebControls.Label lblBarCodeType;
        protected global::System.Web.UI.WebControls.DropDownList ddlBarCodeType;
        protected global::System.Web.UI.WebControls.Label lblOrderBy;
        protected global::System.Web.UI.WebControls.DropDownList ddlOrder;
        protected global::System.Web.UI.WebControls.Label lblSendTo;
        protected global::System.Web.UI.WebControls.DropDownList ddlSendTo;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow exportRow;
        protected global::System.Web.UI.WebControls.Label lblDocType;
        protected global::System.Web.UI.WebControls.DropDownList ddlDocType;
        protected global::System.Web.UI.WebControls.Label cbSelectArticle;
        protected global::System.Web.UI.WebControls.Label lblArticleCode;
        protected global::System.Web.UI.WebControls.Label lblArticleDesignation;
        protected global::System.Web.UI.WebControls.Label lblArticleLabelsQuantity;
        protected global::System.Web.UI.WebControls.Panel panelArticles;
        protected global::System.Web.UI.HtmlControls.HtmlTable TABLEArticles;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
