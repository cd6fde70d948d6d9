namespace Web.MFiles
{
  public partial class MenuIdiomsEdit
  {
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::System.Web.UI.ScriptManager ScriptManager1;

    protected global::System.Web.UI.UpdatePanel UpdatePanel1;

    protected global::System.Web.UI.WebControls.Label lblIdiomDesignation;

    protected global::System.Web.UI.WebControls.Label lblDesignation;

    protected global::System.Web.UI.WebControls.Label lblText1;

    protected global::System.Web.UI.WebControls.Label lblText2;

    protected global::System.Web.UI.WebControls.Label lblSortOrder;

    protected global::System.Web.UI.WebControls.Panel panel3;

    protected global::System.Web.UI.UpdatePanel UpdatePanel6;

    protected global::System.Web.UI.HtmlControls.HtmlTable TABLEMenuIdioms;

    protected global::Web.WebUserControls.wucButton wucButtonConfirm;

    protected global::Web.WebUserControls.wucButton wucButtonCancel;

    protected global::System.Web.UI.WebControls.LinkButton lbChangeOrder;

    protected global::System.Web.UI.WebControls.HiddenField hfContent;

    protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
  }
}
