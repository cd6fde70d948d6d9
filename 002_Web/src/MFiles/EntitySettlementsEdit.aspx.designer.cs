namespace Web.MFiles
{
    public partial class EntitySettlementsEdit
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.TextBox txtSettlementCode;
        protected global::Web.WebUserControls.wucHelpList wucHLSettlementCode;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSettlementCode;
        protected global::System.Web.UI.WebControls.Label lblSettlementDesignation;
        protected global::System.Web.UI.WebControls.DropDownList ddlEntityAddress;
        protected global::System.Web.UI.WebControls.DropDownList ddlEntityUnloadAddress;
        protected global::System.Web.UI.WebControls.TextBox txtDateBegin;
        protected global::System.Web.UI.WebControls.TextBox txtDateEnd;
        protected global::System.Web.UI.WebControls.TextBox txtDateNext;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
