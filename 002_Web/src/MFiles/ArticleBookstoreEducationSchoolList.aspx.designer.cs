namespace Web.MFiles
{
    public partial class ArticleBookstoreEducationSchoolList
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lblSchoolListDesignation;
        protected global::System.Web.UI.WebControls.Label lblSchoolListTeachingYear;
        protected global::System.Web.UI.WebControls.Label lblSchoolListEducationalArea;
        protected global::System.Web.UI.WebControls.Label lbleSchoolListRemarks;
        protected global::System.Web.UI.WebControls.Panel panelSchoolList;
        protected global::System.Web.UI.HtmlControls.HtmlTable TABLESchoolList;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
