namespace Web.MFiles
{
  public partial class CertificateEdit
  {
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::System.Web.UI.ScriptManager ScriptManager1;

    protected global::System.Web.UI.HtmlControls.HtmlTable TABLEIsActive;

    protected global::System.Web.UI.WebControls.Label lblIsActive;

    protected global::System.Web.UI.WebControls.CheckBox cbIsActive;

    protected global::System.Web.UI.HtmlControls.HtmlTable TABLEInsertCertificate;

    protected global::System.Web.UI.WebControls.Label lblNewFilename;

    protected global::System.Web.UI.WebControls.FileUpload fuCertificate;

    protected global::System.Web.UI.WebControls.Label lblPassword;

    protected global::System.Web.UI.WebControls.TextBox txtPassword;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvPassword;

    protected global::System.Web.UI.HtmlControls.HtmlTable TABLEEditCertificate;

    protected global::System.Web.UI.WebControls.Label lblDesignation;

    protected global::System.Web.UI.WebControls.TextBox txtDesignation;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvDesignation;

    protected global::System.Web.UI.WebControls.Label lblFilename;

    protected global::System.Web.UI.WebControls.Label lblFilenameInfo;

    protected global::System.Web.UI.WebControls.Label lblSubjectCommonName;

    protected global::System.Web.UI.WebControls.Label lblSubjectCommonNameInfo;

    protected global::System.Web.UI.WebControls.Label lblIssuerCommonName;

    protected global::System.Web.UI.WebControls.Label lblIssuerCommonNameInfo;

    protected global::System.Web.UI.WebControls.Label lblValidFrom;

    protected global::System.Web.UI.WebControls.Label lblValidFromInfo;

    protected global::System.Web.UI.WebControls.Label lblValidTo;

    protected global::System.Web.UI.WebControls.Label lblValidToInfo;

    protected global::Web.WebUserControls.wucButton wucButtonConfirm;

    protected global::Web.WebUserControls.wucButton wucButtonCancel;

    protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
  }
}
