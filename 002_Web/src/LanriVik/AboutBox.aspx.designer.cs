namespace Web.LanriVik {
    
    
    public partial class AboutBox {
        
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl AboutBody;
        
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl panelInfo;
        
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl panelApplicationVersion;
        
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl panelApplicationCopyright;
        
        protected global::Web.WebUserControls.wucButton wucButtonSendToitBase;
        
        protected global::Web.WebUserControls.wucButton wucButtonOk;
    }
}
