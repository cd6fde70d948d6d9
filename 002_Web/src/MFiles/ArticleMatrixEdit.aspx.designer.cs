namespace Web.MFiles
{
    public partial class ArticleMatrixEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::Web.WebUserControls.wucTabView wucTabView1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::System.Web.UI.WebControls.Label lblArticleMatrixDimensionNotSelected;
        protected global::System.Web.UI.WebControls.ListBox ListBoxArticleMatrixDimensionsNotSelected;
        protected global::Web.WebUserControls.wucButton wucButtonAddMatrixDimensions;
        protected global::Web.WebUserControls.wucButton wucButtonRemoveMatrixDimensions;
        protected global::System.Web.UI.WebControls.Label lblArticleMatrixDimensionSelected;
        protected global::System.Web.UI.WebControls.ListBox ListBoxArticleMatrixDimensionsSelected;
        protected global::Web.WebUserControls.wucButton wucButtonMatrixDimensionsUp;
        protected global::Web.WebUserControls.wucButton wucButtonMatrixDimensionsDown;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::System.Web.UI.WebControls.Label lblArticleMatrixAttributesSize;
        protected global::System.Web.UI.WebControls.DropDownList ddlArticleMatrixAtributesSize;
        protected global::System.Web.UI.WebControls.Label lblArticleMatrixAttributesNotSelected;
        protected global::System.Web.UI.WebControls.ListBox ListBoxArticleMatrixAttributesNotSelected;
        protected global::Web.WebUserControls.wucButton wucButtonAddMatrixAttributes;
        protected global::Web.WebUserControls.wucButton wucButtonRemoveMatrixAttributes;
        protected global::System.Web.UI.WebControls.Label lblArticleMatrixAttributesSelected;
        protected global::System.Web.UI.WebControls.ListBox ListBoxArticleMatrixAttributesSelected;
        protected global::System.Web.UI.UpdatePanel UpdatePanel4;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
