namespace Web.WebUserControls {
    
    
    /// <summary>
    /// Control desginer class.
    /// </summary>
    /// <remarks>
    /// Auto-generated. This class provides properties and room for a code-behind class to be
    /// partial so that it can be connected to a designer file.
    /// </remarks>
    public partial class wucButton {
        
        /// <summary>
        /// linkButton1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.LinkButton linkButton1;
        
        /// <summary>
        /// buttonText control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl buttonText;
    }
}
