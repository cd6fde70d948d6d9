namespace Web
{
    public partial class ResetSettings
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Image imgMessageWarning;
        protected global::System.Web.UI.WebControls.Label lblInformation;
        protected global::System.Web.UI.WebControls.Label lblEmailConfigurations;
        protected global::System.Web.UI.WebControls.CheckBox cbEmailConfigurations;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRTACommunication;
        protected global::System.Web.UI.WebControls.Label lblTACommunication;
        protected global::System.Web.UI.WebControls.CheckBox cbTACommunication;
        protected global::System.Web.UI.WebControls.Label lblServiceZoneIdentification;
        protected global::System.Web.UI.WebControls.CheckBox cbServiceZoneIdentification;
        protected global::System.Web.UI.WebControls.Label lblTerminalsPeripherals;
        protected global::System.Web.UI.WebControls.CheckBox cbTerminalsPeripherals;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPMSInterfaces;
        protected global::System.Web.UI.WebControls.Label lblPMSInterfaces;
        protected global::System.Web.UI.WebControls.CheckBox cbPMSInterfaces;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRAutomaticAccounting;
        protected global::System.Web.UI.WebControls.Label lblAutomaticAccounting;
        protected global::System.Web.UI.WebControls.CheckBox cbAutomaticAccounting;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRAutomaticInventory;
        protected global::System.Web.UI.WebControls.Label lblAutomaticInventory;
        protected global::System.Web.UI.WebControls.CheckBox cbAutomaticInventory;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRElectronicDocuments;
        protected global::System.Web.UI.WebControls.Label lblElectronicDocuments;
        protected global::System.Web.UI.WebControls.CheckBox cbElectronicDocuments;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRCapeVerdeDNRE;
        protected global::System.Web.UI.WebControls.Label lblCapeVerdeDNRE;
        protected global::System.Web.UI.WebControls.CheckBox cbCapeVerdeDNRE;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
    }
}
