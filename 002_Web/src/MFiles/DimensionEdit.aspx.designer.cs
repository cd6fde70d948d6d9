namespace Web.MFiles {
    
    
    public partial class DimensionEdit {
        
        /// <summary>
        /// Head1 control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        
        /// <summary>
        /// form1 control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        /// <summary>
        /// ScriptManager1 control.
        /// </summary>
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        
        /// <summary>
        /// lblIsActive control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblIsActive;
        
        /// <summary>
        /// cbIsActive control.
        /// </summary>
        protected global::System.Web.UI.WebControls.CheckBox cbIsActive;
        
        /// <summary>
        /// lblCode control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblCode;
        
        /// <summary>
        /// txtCode control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtCode;
        
        /// <summary>
        /// rfvCode control.
        /// </summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvCode;
        
        /// <summary>
        /// rvCode control.
        /// </summary>
        protected global::System.Web.UI.WebControls.RangeValidator rvCode;
        
        /// <summary>
        /// lblDesignation control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblDesignation;
        
        /// <summary>
        /// txtDesignation control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtDesignation;
        
        /// <summary>
        /// RequiredFieldValidator2 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        
        /// <summary>
        /// UpdatePanel3 control.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
        
        /// <summary>
        /// wucButtonAttributes control.
        /// </summary>
        protected global::Web.WebUserControls.wucButton wucButtonAttributes;
        
        /// <summary>
        /// wucButtonConfirm control.
        /// </summary>
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        
        /// <summary>
        /// wucButtonCancel control.
        /// </summary>
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        
        /// <summary>
        /// wucMessagePanel1 control.
        /// </summary>
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
