namespace Web.MFiles
{
    public partial class IdiomEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lblIsActive;
        protected global::System.Web.UI.WebControls.CheckBox cbIsActive;
        protected global::System.Web.UI.WebControls.Label lblCode;
        protected global::System.Web.UI.WebControls.TextBox txtCode;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.Label lblDesignation;
        protected global::System.Web.UI.WebControls.TextBox txtDesignation;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.Label lblPicture;
        protected global::System.Web.UI.WebControls.FileUpload fuPicture;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPictureRemove;
        protected global::System.Web.UI.WebControls.Label lblPictureRemove;
        protected global::System.Web.UI.WebControls.CheckBox cbPictureRemove;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPicturePreview;
        protected global::System.Web.UI.WebControls.Label lblPicturePreview;
        protected global::System.Web.UI.WebControls.ImageButton ibImagePreview;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRWeekDayMonday;
        protected global::System.Web.UI.WebControls.Label lblMonday;
        protected global::System.Web.UI.WebControls.TextBox txtWeekDayMonday;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRWeekDayTuesday;
        protected global::System.Web.UI.WebControls.Label lblTuesday;
        protected global::System.Web.UI.WebControls.TextBox txtWeekDayTuesday;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRWeekDayWednesday;
        protected global::System.Web.UI.WebControls.Label lblWednesday;
        protected global::System.Web.UI.WebControls.TextBox txtWeekDayWednesday;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRWeekDayThursday;
        protected global::System.Web.UI.WebControls.Label lblThursday;
        protected global::System.Web.UI.WebControls.TextBox txtWeekDayThursday;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRWeekDayFriday;
        protected global::System.Web.UI.WebControls.Label lblFriday;
        protected global::System.Web.UI.WebControls.TextBox txtWeekDayFriday;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRWeekDaySaturday;
        protected global::System.Web.UI.WebControls.Label lblSaturday;
        protected global::System.Web.UI.WebControls.TextBox txtWeekDaySaturday;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRWeekDaySunday;
        protected global::System.Web.UI.WebControls.Label lblSunday;
        protected global::System.Web.UI.WebControls.TextBox txtWeekDaySunday;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
