namespace Web.MFiles
{
	public partial class WarehouseVehicleEdit
	{
		protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::System.Web.UI.ScriptManager ScriptManager1;
		protected global::System.Web.UI.WebControls.Label lblIsPreferedVehicle;
		protected global::System.Web.UI.WebControls.CheckBox cbIsPreferedVehicle;
		protected global::System.Web.UI.WebControls.Label lblVehicleLicensePlate;
		protected global::System.Web.UI.WebControls.TextBox txtVehicleLicensePlate;
		protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvVehicleLicensePlate;
		protected global::System.Web.UI.WebControls.Label lblLoadAddress;
		protected global::System.Web.UI.WebControls.TextBox txtLoadAddress;
		protected global::System.Web.UI.WebControls.Label lblLoadZipCode;
		protected global::System.Web.UI.WebControls.TextBox txtLoadZipCode;
		protected global::System.Web.UI.WebControls.Label lblLoadLocation;
		protected global::System.Web.UI.WebControls.TextBox txtLoadLocation;
		protected global::System.Web.UI.WebControls.Label lblLoadCountry;
		protected global::System.Web.UI.WebControls.TextBox txtLoadCountryCode;
		protected global::Web.WebUserControls.wucHelpList wucHLLoadCountryCode;
		protected global::System.Web.UI.WebControls.CustomValidator cvLoadCountryCode;
		protected global::System.Web.UI.WebControls.Label lblLoadCountryDesignation;
		protected global::System.Web.UI.WebControls.Label lblLoadAddHour;
		protected global::System.Web.UI.WebControls.TextBox txtLoadAddHour;
		protected global::Web.WebUserControls.wucNumericUpDown wucNUDLoadAddHour;
		protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvLoadAddHour;
		protected global::System.Web.UI.WebControls.RangeValidator rvLoadAddHour;
		protected global::Web.WebUserControls.wucButton wucButtonConfirm;
		protected global::Web.WebUserControls.wucButton wucButtonCancel;
		protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
	}
}
