namespace Web.LanriVik {
    
    
    public partial class ApplicationLicense {
        
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        
        protected global::System.Web.UI.WebControls.Label lblApplicationVersion;
        
        protected global::System.Web.UI.WebControls.Label lblApplicationVersionInfo;
        
        protected global::System.Web.UI.WebControls.Label lblCompanyNumber;
        
        protected global::System.Web.UI.WebControls.Label lblCompanyNumberInfo;
        
        protected global::System.Web.UI.WebControls.Label lblComercialDesignation;
        
        protected global::System.Web.UI.WebControls.Label lblComercialDesignationInfo;
        
        protected global::System.Web.UI.WebControls.Label lblTaxPayerID;
        
        protected global::System.Web.UI.WebControls.Label lblTaxPayerIDInfo;
        
        protected global::System.Web.UI.WebControls.Label lblSerialNumber;
        
        protected global::System.Web.UI.WebControls.Label lblSerialNumberInfo;
        
        protected global::System.Web.UI.WebControls.Label lblTerminalCount;
        
        protected global::System.Web.UI.WebControls.Label lblTerminalCountInfo;
        
        protected global::System.Web.UI.WebControls.Label lblPMSInterfaceCount;
        
        protected global::System.Web.UI.WebControls.Label lblPMSInterfaceCountInfo;
        
        protected global::System.Web.UI.WebControls.Label lblLicenseExpirationDate;
        
        protected global::System.Web.UI.WebControls.Label lblLicenseExpirationDateInfo;
        
        protected global::System.Web.UI.WebControls.Label lblLicensePacks;
        
        protected global::System.Web.UI.WebControls.Label lblLicensePacksInfo;
        
        protected global::System.Web.UI.WebControls.Label lblHardwareKey;
        
        protected global::System.Web.UI.WebControls.Label lblHardwareKeyInfo;
        
        protected global::System.Web.UI.WebControls.Label lblSoftwareKey;
        
        protected global::System.Web.UI.WebControls.Label lblSoftwareKeyInfo;
        
        protected global::Web.WebUserControls.wucButton wucButtonOk;
    }
}
