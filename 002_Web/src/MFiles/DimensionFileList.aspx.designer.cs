namespace Web.MFiles {
    
    
    public partial class DimensionFileList {
        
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
        /// wucFileList1 control.
        /// </summary>
        protected global::Web.WebUserControls.wucFileList wucFileList1;
        
        /// <summary>
        /// wucMessagePanel1 control.
        /// </summary>
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
