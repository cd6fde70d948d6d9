namespace Web.WebUserControls {
    
    
    /// <summary>
    /// Control desginer class.
    /// </summary>
    /// <remarks>
    /// Auto-generated. This class provides properties and room for a code-behind class to be
    /// partial so that it can be connected to a designer file.
    /// </remarks>
    public partial class wucCalendar {
        
        /// <summary>
        /// anchorCalendar control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlAnchor anchorCalendar;
        
        /// <summary>
        /// imgCalendar control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Image imgCalendar;
    }
}
