namespace Web.MFiles
{
    public partial class SettlementEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lblIsActive;
        protected global::System.Web.UI.WebControls.CheckBox cbIsActive;
        protected global::System.Web.UI.WebControls.Label lblCode;
        protected global::System.Web.UI.WebControls.TextBox txtCode;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvCode;
        protected global::System.Web.UI.WebControls.Label lblDesignation;
        protected global::System.Web.UI.WebControls.TextBox txtDesignation;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvDesignation;
        protected global::System.Web.UI.WebControls.Label lblDocumentTypeCode;
        protected global::System.Web.UI.WebControls.TextBox txtDocumentTypeCode;
        protected global::Web.WebUserControls.wucHelpList wucHLDocumentTypeCode;
        protected global::System.Web.UI.WebControls.CustomValidator cvDocumentTypeCode;
        protected global::System.Web.UI.WebControls.Label lblDocumentTypeDesignation;
        protected global::System.Web.UI.WebControls.Label lblPeriodicity;
        protected global::System.Web.UI.WebControls.DropDownList ddlPeriodicity;
        protected global::System.Web.UI.WebControls.Label lblDays;
        protected global::System.Web.UI.WebControls.TextBox txtDays;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDDays;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvDays;
        protected global::System.Web.UI.WebControls.RangeValidator rvDays;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRCloneEntities;
        protected global::System.Web.UI.WebControls.Label lblCloneEntities;
        protected global::System.Web.UI.WebControls.CheckBox cbCloneEntities;
        protected global::System.Web.UI.WebControls.Label lblUpdateDocumentDetailsRemarks;
        protected global::System.Web.UI.WebControls.CheckBox cbUpdateDocumentDetailsRemarks;
        protected global::System.Web.UI.WebControls.Label lblUpdateDocumentHeaderPaymentCondition;
        protected global::System.Web.UI.WebControls.CheckBox cbUpdateDocumentHeaderPaymentCondition;
        protected global::System.Web.UI.WebControls.Label lblBaseDocument;
        protected global::System.Web.UI.WebControls.Label lblBaseDocumentType;
        protected global::System.Web.UI.WebControls.TextBox txtBaseDocumentType;
        protected global::Web.WebUserControls.wucHelpList wucHLBaseDocumentType;
        protected global::System.Web.UI.WebControls.CustomValidator cvBaseDocumentType;
        protected global::System.Web.UI.WebControls.Label lblBaseDocumentDesignation;
        protected global::System.Web.UI.WebControls.Label lblBaseDocumentSerial;
        protected global::System.Web.UI.WebControls.DropDownList ddlBaseDocumentSerial;
        protected global::System.Web.UI.WebControls.CustomValidator cvBaseDocumentSerial;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRBaseDocumentYear;
        protected global::System.Web.UI.WebControls.Label lblBaseDocumentYear;
        protected global::System.Web.UI.WebControls.TextBox txtBaseDocumentYear;
        protected global::System.Web.UI.WebControls.CustomValidator cvBaseDocumentYear;
        protected global::System.Web.UI.WebControls.Label lblBaseDocumentNumber;
        protected global::System.Web.UI.WebControls.TextBox txtBaseDocumentNumber;
        protected global::System.Web.UI.WebControls.CustomValidator cvBaseDocumentNumber;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRBaseDocumentEntityName;
        protected global::System.Web.UI.WebControls.Label lblBaseDocumentEntityName;
        protected global::System.Web.UI.WebControls.Label lblBaseDocumentEntityNameInfo;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRBaseDocumentDate;
        protected global::System.Web.UI.WebControls.Label lblBaseDocumentDate;
        protected global::System.Web.UI.WebControls.Label lblBaseDocumentDateInfo;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRBaseDocumentTotal;
        protected global::System.Web.UI.WebControls.Label lblBaseDocumentTotal;
        protected global::System.Web.UI.WebControls.Label lblBaseDocumentTotalInfo;
        protected global::Web.WebUserControls.wucButton wucButtonEntities;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
