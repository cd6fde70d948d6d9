/*
 * Edits one PMS interface record in a popup window. OnInit loads the record, or defaults for a new
 * one, plus its sub-department list; Page_Load fills the controls on the first request. The
 * sub-department list is kept in session between postbacks, so a list fetched by
 * ibCheckWebservice_Click is still there when Confirm calls ConfirmForm. A successful test also
 * stores the encrypted tested password in session, and ConfirmForm prefers it over the textbox.
 * ConfirmForm saves the record; for the InovGuest type it then rewrites the cached sub-departments
 * and applies the relation entries found in session, or copies the source relations on Clone.
 */
namespace Web.MFiles
{
	#region Using Directives

	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;

	using DorneTia;
	using Web.BusinessFunctions;
	using Web.WebUserControls;

	#endregion

	/// <summary>
	/// Summary description for PMSInterfaceEdit.
	/// </summary>
	public class PMSInterfaceEdit : WebUIBasePage
	{
		#region Local Fields

		/// <summary>
		/// Session key for the List&lt;PMSInterfaceCacheSubDepartment&gt; behind both
		/// sub-department dropdowns. LoadPMSInterface, ibCheckWebservice_Click and, through the
		/// field, ConfirmForm all share it.
		/// </summary>
		public const String SESSION_NAME_PMS_INTERFACE_CACHE_SUB_DEPARTMENTS = "PMSInterfaceCacheSubDepartments";
		/// <summary>
		/// Session key for the password that last passed an InovGuest test, already encrypted with
		/// GenericEncryptWithKey. It is cleared on the first request and at the start of each test.
		/// </summary>
		public const String SESSION_NAME_PMS_INTERFACE_TESTEDPASS = "PMSInterfaceTestedPass";

		protected HtmlHead			Head1;
		protected HtmlForm			form1;

		protected ScriptManager				ScriptManager1;
		protected HtmlGenericControl		DIVAjaxPanel;
		protected HtmlImage					AjaxProgress;

		protected Label						lblIsActive;
		protected CheckBox					cbIsActive;
		
		protected Label						lblDesignation;
		protected TextBox					txtDesignation;
		protected RequiredFieldValidator	rfvDesignation;

		protected Label						lblType;
		protected DropDownList				ddlType;

		protected Label						lblWebserviceURL;
		protected TextBox					txtWebserviceURL;
		protected RequiredFieldValidator	rfvWebserviceURL;
		protected ImageButton				ibCheckWebservice;

		protected HtmlTable					TABLEInovguest;
		protected Label						lblWebserviceLogin;
		protected TextBox					txtWebserviceLogin;
		protected RequiredFieldValidator	rfvWebserviceLogin;

		protected Label						lblWebservicePassword;
		protected TextBox					txtWebservicePassword;
		protected RequiredFieldValidator	rfvWebservicePassword;
		protected CheckBox					cbRemovePassword;
		protected Label						lblRemovePassword;

		protected Label						lblUserLogin;
		protected TextBox					txtUserLogin;
		protected RequiredFieldValidator	rfvUserLogin;

		protected Label						lblTerminalNumber;
		protected TextBox					txtTerminalNumber;
		protected wucNumericUpDown			wucNUDTerminalNumber;
		protected RangeValidator			rvTerminalNumber;
		protected RequiredFieldValidator	rfvTerminalNumber;

		protected Label						lblRegisterWalkByTransactions;
		protected CheckBox					cbRegisterWalkByTransactions;

		protected Label						lblRegisterConsumptionClassification;
		protected CheckBox					cbRegisterConsumptionClassification;

		protected Label						lblShowGuestList;
		protected CheckBox					cbShowGuestList;

		protected Label						lblRevenuesSubDepartmentCode;
		protected DropDownList				ddlRevenuesSubDepartmentCode;

		protected Label						lblPaymentsSubDepartmentCode;
		protected DropDownList				ddlPaymentsSubDepartmentCode;


		protected HtmlTable					TABLEMicrosoftDynamicsBeLive;
		protected Label						lblHotelName;
		protected TextBox					txtHotelName;
		protected RequiredFieldValidator	rfvHotelName;
		protected Label						lblFolioSelectType;
		protected DropDownList				ddlFolioSelectType;


		protected wucButton					wucButtonAssignFamilies;
		protected wucButton					wucButtonAssignPaymentTypes;
		protected wucButton					wucButtonConfirm;
		protected wucButton					wucButtonCancel;

		protected wucMessagePanel			wucMessagePanel1;

		/// <summary>
		/// Replaced by the database row in LoadPMSInterface when PageOperationID is set, otherwise
		/// keeps the defaults set there. ConfirmForm replaces it again with a blank entity on
		/// Clone.
		/// </summary>
		private PMSInterface				PMSInterface = new PMSInterface();
		/// <summary>
		/// Source for both sub-department dropdowns. LoadPMSInterface fills it from the database or
		/// session, and a test overwrites it through the out argument of GetTransactionInfo.
		/// </summary>
		private List<PMSInterfaceCacheSubDepartment>	ListCacheSubDepartments = new List<PMSInterfaceCacheSubDepartment>();

		#endregion

		#region Pages related information

		public override String PageOptionID { get { return "filePMSInterface"; } } 

		#endregion

		#region Page life cycle functions

		/// <summary>
		/// LoadPMSInterface runs on every request, first or postback, after the handlers are wired.
		/// So the record and list are in place before Page_Load and any button handler uses them.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			// Register to WebUserControl OnCommand event
			this.wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
			// All three buttons share one handler that switches on the command name given in
			// InitButton. Cancel is not wired because it only runs client-side close script.
			this.wucButtonAssignFamilies.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
			this.wucButtonAssignPaymentTypes.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
			base.OnInit(e);

			LoadPMSInterface();
		}

		protected void Page_Load(System.Object sender, System.EventArgs e)
		{
			// Cleared on every request so an error from an earlier Confirm doesn't stay on screen.
			wucMessagePanel1.ClearMessage();

			// First request only: drop relation entries and a tested password left in session by
			// an earlier edit, so they are not applied to this record.
			if (!IsPostBack)
			{
				Session.Remove(PMSInterfaceRelations.SESSION_NAME_PMS_INTERFACE_RELATIONS);
				Session.Remove(SESSION_NAME_PMS_INTERFACE_TESTEDPASS);

				wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
				// Shows the progress panel in the browser while the postback runs.
				wucButtonConfirm.OnClick = "document.getElementById('" + DIVAjaxPanel.ClientID + "').style.display='block';";
				wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
				wucButtonCancel.OnClick = Window.GetCloseScript();
				ibCheckWebservice.OnClientClick = "document.getElementById('" + DIVAjaxPanel.ClientID + "').style.display='block';";

				wucButtonAssignFamilies.InitButton("AssignFamilies", "", wucButton.eType.Normal, wucButton.eState.Enable);
				wucButtonAssignPaymentTypes.InitButton("AssignPaymentTypes", "", wucButton.eType.Normal, wucButton.eState.Enable);

				// Item values are the enum byte as text, which the handlers read back with
				// Convert.ToByte.
				ddlType.Items.Add(new ListItem(Resource.GetString("PMSInterfaceTypeInovGuest"), ((byte)ePMSInterfaceType.InovGuest).ToString()));
				ddlType.Items.Add(new ListItem(Resource.GetString("PMSInterfaceTypeMicrosoftDynamicsBeLive"), ((byte)ePMSInterfaceType.MicrosoftDynamicsBeLive).ToString()));

				ddlFolioSelectType.Items.Add(new ListItem(Resource.GetString("PMSInterfaceFolioSelectTypeBoth"), ((byte)eFolioSelectType.Both).ToString()));
				ddlFolioSelectType.Items.Add(new ListItem(Resource.GetString("PMSInterfaceFolioSelectTypeByCard"), ((byte)eFolioSelectType.ByCard).ToString()));
				ddlFolioSelectType.Items.Add(new ListItem(Resource.GetString("PMSInterfaceFolioSelectTypeByRoom"), ((byte)eFolioSelectType.ByRoom).ToString()));

				AjaxProgress.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
				ibCheckWebservice.ImageUrl = String.Format("{0}testWebservice.png", CurrentSession.Style.ImagesPath);

				BindForm();
				// Called directly to set panel visibility, URL and window height for the bound
				// type. The handler ignores sender and e, so nulls are fine.
				ddlType_SelectedIndexChanged(null, null);

				// The password is required only when creating. On Edit an empty box means the
				// stored password is kept, both for a test and for Confirm.
				this.rfvWebservicePassword.Enabled = (this.PageOperation == ePageOperation.Insert || this.PageOperation == ePageOperation.Clone);
			}

			// Escape runs the same close script as Cancel.
			OverrideFormKeyEscape(Window.GetCloseScript());
		}

		#endregion

		#region Load

		/// <summary>
		/// Load data of data base to page controls
		/// </summary>
		private void LoadPMSInterface()
		{
			if (PageOperationID != null)
			{
				// SingleOrDefault gives null when no row has this ID.
				PMSInterface = CompanyDatabase.PMSInterfaces.Where(pc => pc.ID == PageOperationID).SingleOrDefault();

				// The first request always reloads from the database and overwrites the session
				// copy, so a list from another edit is not reused. A postback takes the session
				// copy so a list fetched by a test survives. If the session lost it, the list is
				// reloaded from the database.
				if (!IsPostBack || Session[SESSION_NAME_PMS_INTERFACE_CACHE_SUB_DEPARTMENTS] == null)
				{
					ListCacheSubDepartments = CompanyDatabase.PMSInterfaceCacheSubDepartments.Where(pmsicsd => pmsicsd.PMSInterfaceID == PageOperationID).ToList();
	
					Session[SESSION_NAME_PMS_INTERFACE_CACHE_SUB_DEPARTMENTS] = ListCacheSubDepartments;
				}
				else
				{
					ListCacheSubDepartments = (List<PMSInterfaceCacheSubDepartment>)Session[SESSION_NAME_PMS_INTERFACE_CACHE_SUB_DEPARTMENTS];
				}
			}
			else
			{
				// Defaults for a new record only. Clone carries the source ID in PageOperationID
				// and so takes the branch above.
				PMSInterface.IsActive = true;
				PMSInterface.TerminalNumber = 1;
				PMSInterface.Type = (byte)ePMSInterfaceType.InovGuest;
				// The default URL depends on the type, and ddlType_SelectedIndexChanged uses the
				// same call when the type changes.
				PMSInterface.WebserviceURL = new BFPMS(CompanyDatabase).GetDefaultWebserviceURL((ePMSInterfaceType)PMSInterface.Type);
				PMSInterface.RegisterWalkByTransactions = true;
				PMSInterface.ShowGuestList = true;

				// A new interface starts with an empty list. On postbacks it comes from the session,
				// so a list fetched by a test survives until Confirm.
				if (!IsPostBack || Session[SESSION_NAME_PMS_INTERFACE_CACHE_SUB_DEPARTMENTS] == null)
				{
					Session[SESSION_NAME_PMS_INTERFACE_CACHE_SUB_DEPARTMENTS] = ListCacheSubDepartments;
				}
				else
				{
					ListCacheSubDepartments = (List<PMSInterfaceCacheSubDepartment>)Session[SESSION_NAME_PMS_INTERFACE_CACHE_SUB_DEPARTMENTS];
				}
			}
		}

		#endregion

		#region Bind form

		/// <summary>
		/// Bind PMSInterface to form controls
		/// </summary>
		private void BindForm()
		{
			// Runs first so the dropdowns have items before the saved sub-department codes are
			// selected below. On the first request nothing is selected yet, so the kept originals
			// are empty.
			RefreshPMSInterfaceSubDepartments();

			txtDesignation.Focus();         

			txtDesignation.Text = PMSInterface.Designation;
			cbIsActive.Checked = PMSInterface.IsActive;
			Global.SetSafeDropdownValue(ref ddlType, (int)PMSInterface.Type);
			txtWebserviceURL.Text = PMSInterface.WebserviceURL;
			txtWebserviceLogin.Text = PMSInterface.WebserviceLogin;
			txtUserLogin.Text = PMSInterface.UserLogin;
			txtTerminalNumber.Text = PMSInterface.TerminalNumber.ToString();
			cbRegisterWalkByTransactions.Checked = PMSInterface.RegisterWalkByTransactions;
			cbRegisterConsumptionClassification.Checked = PMSInterface.RegisterConsumptionClassification;
			cbShowGuestList.Checked = PMSInterface.ShowGuestList;

			Global.SetSafeDropdownValue(ref ddlRevenuesSubDepartmentCode, PMSInterface.RevenuesSubDepartmentCode);
			Global.SetSafeDropdownValue(ref ddlPaymentsSubDepartmentCode, PMSInterface.PaymentsSubDepartmentCode);

			Global.SetSafeDropdownValue(ref ddlFolioSelectType, (int)PMSInterface.FolioSelectType);
			txtHotelName.Text = PMSInterface.HotelName;

			txtDesignation.Focus();
		}

		protected void ddlType_SelectedIndexChanged(System.Object sender, EventArgs e)
		{
			// Only the table for the selected type is shown. A type matching neither value hides
			// both.
			TABLEInovguest.Visible = Convert.ToByte(ddlType.SelectedValue) == (byte)ePMSInterfaceType.InovGuest;
			TABLEMicrosoftDynamicsBeLive.Visible = Convert.ToByte(ddlType.SelectedValue) == (byte)ePMSInterfaceType.MicrosoftDynamicsBeLive;

			// Returning to the saved type restores the saved URL; any other type gets its default,
			// so a typed URL is replaced on each change. Example: saved InovGuest with a custom
			// URL, switch to MicrosoftDynamicsBeLive gives that default, switch back restores the
			// custom URL.
			if (Convert.ToByte(ddlType.SelectedValue) == PMSInterface.Type) {
				txtWebserviceURL.Text = PMSInterface.WebserviceURL;
			}
			else {
				txtWebserviceURL.Text = new BFPMS(CompanyDatabase).GetDefaultWebserviceURL((ePMSInterfaceType)Convert.ToByte(ddlType.SelectedValue));
			}

			// Width stays 630 and only the height follows the type.
			this.Window.Resize(630, GetWindowHeight((ePMSInterfaceType)Convert.ToByte(ddlType.SelectedValue)));
		}

		/// <summary>
		/// Popup height per type: 410 for InovGuest, which shows more fields, and 220 for
		/// MicrosoftDynamicsBeLive. Any other value gives 0.
		/// </summary>
		public static int GetWindowHeight(ePMSInterfaceType PMSInterface)
		{
			switch (PMSInterface)
			{
				case ePMSInterfaceType.InovGuest:
					return 410;
				case ePMSInterfaceType.MicrosoftDynamicsBeLive:
					return 220;
				default:
					return 0;
			}
		}

        /// <summary>
        /// Refresh PMSInterface SubDepartments in DropDownLists
        /// </summary>
        private void RefreshPMSInterfaceSubDepartments()
		{
			// The current selections are kept so a rebuild after a test keeps the user's choice
			// when that code is still in the new list.
			String OriginalRevenueSubDepartment = "";
			if (this.ddlRevenuesSubDepartmentCode.SelectedIndex >= 0) {
				OriginalRevenueSubDepartment = this.ddlRevenuesSubDepartmentCode.SelectedValue;
			}

			String OriginalPaymentSubDepartment = "";
			if (this.ddlPaymentsSubDepartmentCode.SelectedIndex >= 0) {
				OriginalPaymentSubDepartment = this.ddlPaymentsSubDepartmentCode.SelectedValue;
			}

			// The lists are fully rebuilt each time, so entries from an earlier list never remain.
			ddlRevenuesSubDepartmentCode.Items.Clear();
			ddlPaymentsSubDepartmentCode.Items.Clear();

			// Sorted by Designation, each entry goes to payments when IsPayment is set, otherwise
			// to revenues. The text is "Code - Designation" and the value is Code; Code "10" with
			// Designation "Bar" shows "10 - Bar".
			foreach (PMSInterfaceCacheSubDepartment lsd in this.ListCacheSubDepartments.OrderBy(lsd => lsd.Designation))
			{
				if (!lsd.IsPayment) {
					this.ddlRevenuesSubDepartmentCode.Items.Add(new ListItem(String.Format("{0} - {1}", lsd.Code, lsd.Designation), lsd.Code));
				}
				else {
					this.ddlPaymentsSubDepartmentCode.Items.Add(new ListItem(String.Format("{0} - {1}", lsd.Code, lsd.Designation), lsd.Code));
				}
			}
			Global.SetSafeDropdownValue(ref this.ddlRevenuesSubDepartmentCode, OriginalRevenueSubDepartment);
			Global.SetSafeDropdownValue(ref this.ddlPaymentsSubDepartmentCode, OriginalPaymentSubDepartment);

			// Each assign button is shown only when its dropdown has something to assign.
			this.wucButtonAssignFamilies.Visible = (this.ddlRevenuesSubDepartmentCode.Items.Count > 0);
			this.wucButtonAssignPaymentTypes.Visible = (this.ddlPaymentsSubDepartmentCode.Items.Count > 0);
		}

        #endregion

        protected void ibCheckWebservice_Click(System.Object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The image button posts back, so validators run here. An invalid field stops the test
			// before any call.
			this.Page.Validate();
			if (!this.Page.IsValid) { return; }

			BFPMS BFPMS = new BFPMS(this.CompanyDatabase);

			// Cleared before testing, so a failed test leaves no tested password for ConfirmForm.
			Session.Remove(SESSION_NAME_PMS_INTERFACE_TESTEDPASS);

			String Password = this.txtWebservicePassword.Text;
			// On Edit a blank box means testing with the stored password, decrypted.
			if (this.PageOperation == ePageOperation.Edit && String.IsNullOrEmpty(this.txtWebservicePassword.Text)) {
				Password = Encryption.GenericDecryptWithKey(this.PMSInterface.WebservicePassword);
			}

			// Stays Undefined when the type matches neither branch, which falls to the warning at
			// the end.
			BFPMS.eErrorNumber ErrorNumber = BFPMS.eErrorNumber.Undefined;
			if (Convert.ToByte(this.ddlType.SelectedValue) == (byte)ePMSInterfaceType.InovGuest)
			{
                Boolean VersionIsValid;
                // The version check comes first. If it connects but the version is not valid, an
                // error is shown and the test stops with the dropdowns unchanged.
                ErrorNumber = BFPMS.ValidateVersion(this.txtWebserviceURL.Text, this.txtWebserviceLogin.Text, Password, out VersionIsValid);
				if (ErrorNumber == BFPMS.eErrorNumber.OperationSuccessfully && !VersionIsValid)
                {
					MessageBox.Show(this, "PMSInterfaceCheckWebserviceVersion", "",
						Resource.GetFormatedString("PMSInterfaceDoesntHaveAValidVersion", BFPMS.GetFormatedRequiredVersion()), "",
						MessageBox.eButtons.OK, MessageBox.eIcon.Error);
					return;
				}

				if (ErrorNumber == BFPMS.eErrorNumber.OperationSuccessfully)
				{
					// As an out argument the field takes whatever the call returns, even on
					// failure. The dropdowns are rebuilt and session updated only on success.
					ErrorNumber =
						BFPMS.GetTransactionInfo(this.txtWebserviceURL.Text, this.txtWebserviceLogin.Text, Password, out this.ListCacheSubDepartments);

					if (ErrorNumber == BFPMS.eErrorNumber.OperationSuccessfully)
					{
						// Putting the list in session lets LoadPMSInterface hand it to ConfirmForm
						// on the Confirm postback.
						this.Session[SESSION_NAME_PMS_INTERFACE_CACHE_SUB_DEPARTMENTS] = this.ListCacheSubDepartments;
						RefreshPMSInterfaceSubDepartments();

						MessageBox.Show(this, "PMSInterfaceCheckWebservice", "",
							Resource.GetFormatedString("PMSInterfaceCheckWebserviceSuccess"), "",
							MessageBox.eButtons.OK, MessageBox.eIcon.Information);

						// Stored encrypted, and ConfirmForm saves it as it stands. This makes a
						// tested password win over whatever is typed later.
						this.Session[SESSION_NAME_PMS_INTERFACE_TESTEDPASS] = Encryption.GenericEncryptWithKey(Password);
						return;
					}
				}
			}
			else if (Convert.ToByte(this.ddlType.SelectedValue) == (byte)ePMSInterfaceType.MicrosoftDynamicsBeLive)
			{
				// This type is tested with URL and hotel name only. No sub-department list is
				// fetched and no tested password is stored.
				ErrorNumber =
					BFPMS.ValidateConnection((ePMSInterfaceType)Convert.ToByte(this.ddlType.SelectedValue), this.txtWebserviceURL.Text, this.txtHotelName.Text);

				// "Connected but no reservations found" counts as a working connection and is
				// shown with the information icon and its own text.
				if (ErrorNumber == BFPMS.eErrorNumber.OperationSuccessfully || ErrorNumber == BFPMS.eErrorNumber.WebserviceConnectedButNoReservationsFound)
                {
					String Message = "";
					if (ErrorNumber == BFPMS.eErrorNumber.OperationSuccessfully)
					{
						Message = Resource.GetFormatedString("PMSInterfaceCheckWebserviceSuccess");
					}
					else 
					{
						Message = Resource.GetString(BFPMS.GetErrorNumberResourceID(ErrorNumber, BFPMS.ePMSOperation.DocumentPayment));
					}

					MessageBox.Show(this, "PMSInterfaceCheckWebservice", "",
						Message, "",
						MessageBox.eButtons.OK, MessageBox.eIcon.Information);
					return;
				}
			}

			// An exception shows the formatted details of BFPMS.LastException. Any other failure
			// code shows a warning built from that code's resource text.
			if (ErrorNumber == BFPMS.eErrorNumber.Exception)
			{
				MessageBox.Show(this, "PMSInterfaceCheckWebservice", "",
					Resource.GetFormatedString("PMSInterfaceCheckWebserviceError"),
					Global.GetFormatedException(BFPMS.LastException),
					MessageBox.eButtons.OK, MessageBox.eIcon.Error);
			}
			else
			{
				MessageBox.Show(this, "PMSInterfaceCheckWebservice", "",
					Resource.GetFormatedString("PMSInterfaceCheckWebserviceUnsuccessful", Resource.GetString(BFPMS.GetErrorNumberResourceID(ErrorNumber, BFPMS.ePMSOperation.DocumentPayment))), "",
					MessageBox.eButtons.OK, MessageBox.eIcon.Warning);
			}
		}

		#region wucButton Command

		/// <summary>
		/// Unknown commands fall through the switch and do nothing.
		/// </summary>
		private void wucButton_OnCommand(String command, String argument)
		{
			switch (command)
			{
				case "Confirm":
					ConfirmForm();
					break;
				case "AssignFamilies":
					// Opens the service-zone selection popup with this interface's ID (0 for a
					// record not yet saved), the URL-encoded designation and the current
					// page-operation parameters.
					Window.Open("PMSInterfaceFamiliesServiceZones", Resource.GetString("PMSInterfaceFamiliesServiceZones"),
						String.Format("{0}ServiceZoneSelection.aspx?editType={1}&PMSInterfaceID={2}&PMSInterfaceDesignation={3}{4}", CurrentSession.Path.HTTP.MFiles, (byte)ServiceZoneSelection.eEditType.PMSInterfaceFamilies, PageOperationID.GetValueOrDefault(), Server.UrlEncode(txtDesignation.Text), GetPageOperationURLParameters("&")), 650, 330);
					break;
				case "AssignPaymentTypes":
					Window.Open("PMSInterfacePaymentTypesServiceZones", Resource.GetString("PMSInterfacePaymentTypesServiceZones"),
						String.Format("{0}ServiceZoneSelection.aspx?editType={1}&PMSInterfaceID={2}&PMSInterfaceDesignation={3}{4}", CurrentSession.Path.HTTP.MFiles, (byte)ServiceZoneSelection.eEditType.PMSInterfacePaymentTypes, PageOperationID.GetValueOrDefault(), Server.UrlEncode(txtDesignation.Text), GetPageOperationURLParameters("&")), 650, 330);
					break;
			}
		}

		#endregion

		#region Save to DB

		/// <summary>
		/// Validate and confirm changes in PMSInterface information
		/// </summary>
		private void ConfirmForm()
		{
			try
			{
				// A new or cloned InovGuest interface needs at least one sub-department loaded,
				// which only a successful test provides. The message embeds the test button's
				// image to show which button to use.
				if (PageOperation == ePageOperation.Insert || PageOperation == ePageOperation.Clone) 
				{
					if (Convert.ToByte(this.ddlType.SelectedValue) == (byte)ePMSInterfaceType.InovGuest) 
					{
						if (this.ddlRevenuesSubDepartmentCode.Items.Count == 0 && this.ddlPaymentsSubDepartmentCode.Items.Count == 0)
						{
							MessageBox.Show(this, "PMSInterfaceValidation", "",
								Resource.GetFormatedString("PMSInterfaceErrorNoContentAssigned", String.Format("<img src='{0}testWebservice.png' />", CurrentSession.Style.ImagesPath)), "",
								MessageBox.eButtons.OK, MessageBox.eIcon.Error);
							return;
						}
					}
				}

				// A fresh entity has ID 0, so it is inserted below as a new row instead of
				// updating the source record.
				if (PageOperation == ePageOperation.Clone) {
					PMSInterface = new PMSInterface();
				}

				PMSInterface.Designation = txtDesignation.Text;
				PMSInterface.IsActive = cbIsActive.Checked;
				PMSInterface.Type = Convert.ToByte(ddlType.SelectedValue);
				PMSInterface.WebserviceURL = txtWebserviceURL.Text;
				PMSInterface.WebserviceLogin = txtWebserviceLogin.Text;

				// Password precedence: the remove box blanks it, else the tested password from
				// session, else the textbox encrypted. The exception is Edit with an empty box,
				// where the stored value is left as is.
				if (cbRemovePassword.Checked) {
					PMSInterface.WebservicePassword = "";
				}
				else if (Session[SESSION_NAME_PMS_INTERFACE_TESTEDPASS] != null) {
					PMSInterface.WebservicePassword = Convert.ToString(Session[SESSION_NAME_PMS_INTERFACE_TESTEDPASS]);
				}
				else if (PageOperation != ePageOperation.Edit || !String.IsNullOrEmpty(txtWebservicePassword.Text)) {
					PMSInterface.WebservicePassword = Encryption.GenericEncryptWithKey(txtWebservicePassword.Text);
				}

				PMSInterface.UserLogin = txtUserLogin.Text;
				// Convert.ToByte throws on text that is not a number from 0 to 255, and the catch
				// below reports it as the generic update error.
				PMSInterface.TerminalNumber = Convert.ToByte(txtTerminalNumber.Text);
				PMSInterface.RegisterWalkByTransactions = cbRegisterWalkByTransactions.Checked;
				PMSInterface.RegisterConsumptionClassification = cbRegisterConsumptionClassification.Checked;
				PMSInterface.ShowGuestList = cbShowGuestList.Checked;

				// With no selection, which happens when the list is empty, an empty code is
				// stored.
				if (ddlRevenuesSubDepartmentCode.SelectedIndex >= 0) {
					PMSInterface.RevenuesSubDepartmentCode = ddlRevenuesSubDepartmentCode.SelectedValue;
				}
				else {
					PMSInterface.RevenuesSubDepartmentCode = "";
				}

				if (ddlPaymentsSubDepartmentCode.SelectedIndex >= 0) {
					PMSInterface.PaymentsSubDepartmentCode = ddlPaymentsSubDepartmentCode.SelectedValue;
				}
				else {
					PMSInterface.PaymentsSubDepartmentCode = "";
				}

				PMSInterface.FolioSelectType = Convert.ToByte(ddlFolioSelectType.SelectedValue);
				PMSInterface.HotelName = txtHotelName.Text;

				// A new or cloned entity is queued for insert, while an edited one is already
				// tracked from the query. The child rows below use PMSInterface.ID, so this submit
				// has to come first.
				if (PMSInterface.ID <= 0)
				{
					CompanyDatabase.PMSInterfaces.InsertOnSubmit(PMSInterface);
				}

				CompanyDatabase.SubmitChanges();

				// Save PMS Interface cache sub-departments
				if (Convert.ToByte(ddlType.SelectedValue) == (byte)ePMSInterfaceType.InovGuest)
				{
					// Insert and Clone always write the cache. On Edit it is rewritten only when
					// the list holds entries with PMSInterfaceID 0, which come from a test, since
					// database rows carry the interface ID.
					Boolean ReloadCache = (PageOperation == ePageOperation.Insert || PageOperation == ePageOperation.Clone);
					if (!ReloadCache)
					{
						ReloadCache = ListCacheSubDepartments.Where(lcsd => lcsd.PMSInterfaceID == 0).Any();
					}

					if (ReloadCache)
					{
						if (PageOperation == ePageOperation.Edit)
						{
							// On Edit the old cache rows are deleted in the same submit that
							// inserts the new ones.
							CompanyDatabase.PMSInterfaceCacheSubDepartments.DeleteAllOnSubmit(CompanyDatabase.PMSInterfaceCacheSubDepartments.Where(pmsicsd => pmsicsd.PMSInterfaceID == PMSInterface.ID));
						}

						foreach (PMSInterfaceCacheSubDepartment SubDepartment in ListCacheSubDepartments)
						{
							// New entities are built instead of inserting the list items
							// themselves, with PMSInterfaceID set to this record. This also covers
							// Clone, where the list holds the source record's rows.
							CompanyDatabase.PMSInterfaceCacheSubDepartments.InsertOnSubmit(new PMSInterfaceCacheSubDepartment { Code = SubDepartment.Code, Designation = SubDepartment.Designation, Department = SubDepartment.Department, IsPayment = SubDepartment.IsPayment, PMSInterfaceID = PMSInterface.ID });
						}
						CompanyDatabase.SubmitChanges();
					}


					// Relation entries held in session are applied one by one. Each needs
					// OriginalID and SubDepartmentCode to decide between update, insert and
					// delete.
					if (Session[PMSInterfaceRelations.SESSION_NAME_PMS_INTERFACE_RELATIONS] != null)
					{
						foreach (PMSInterfaceRelations.cContent PMSInterfaceRelation in (List<PMSInterfaceRelations.cContent>)Session[PMSInterfaceRelations.SESSION_NAME_PMS_INTERFACE_RELATIONS])
						{
							PMSInterfaceSubDepartmentRelation Relation = null;
							// OriginalID above 0 refers to an existing row, which is loaded to
							// update or delete.
							if (PMSInterfaceRelation.OriginalID > 0) {
								Relation = CompanyDatabase.PMSInterfaceSubDepartmentRelations.Where(sdr => sdr.ID == PMSInterfaceRelation.OriginalID).SingleOrDefault();
							}

							// A code means insert or update. An empty code deletes the existing
							// row if there is one; for example, OriginalID 5 with an empty code
							// removes relation 5.
							if (!String.IsNullOrEmpty(PMSInterfaceRelation.SubDepartmentCode))
							{
								if (Relation == null) {
									Relation = new PMSInterfaceSubDepartmentRelation { PMSInterfaceID = PMSInterface.ID };
								}

								Relation.ServiceZoneID	= PMSInterfaceRelation.ServiceZoneID;
								Relation.FamilyID		= PMSInterfaceRelation.FamilyID;
								Relation.SubFamilyID	= PMSInterfaceRelation.SubFamilyID;
								Relation.SubSubFamilyID	= PMSInterfaceRelation.SubSubFamilyID;
								Relation.PaymentTypeID	= PMSInterfaceRelation.PaymentTypeID;
								Relation.SubDepartmentCode = PMSInterfaceRelation.SubDepartmentCode;

								if (PMSInterfaceRelation.OriginalID == 0) {
									CompanyDatabase.PMSInterfaceSubDepartmentRelations.InsertOnSubmit(Relation);
								}
								CompanyDatabase.SubmitChanges();
							}
							else if (Relation != null) {
								CompanyDatabase.PMSInterfaceSubDepartmentRelations.DeleteOnSubmit(Relation);
								CompanyDatabase.SubmitChanges();
							}
						}
						// Removed once applied so a later Confirm doesn't apply the entries again.
						Session.Remove(PMSInterfaceRelations.SESSION_NAME_PMS_INTERFACE_RELATIONS);
					}
					else if (PageOperation == ePageOperation.Clone)
					{
						// Clone with no relation entries in session copies every relation of the
						// source interface (PageOperationID) onto the new ID.
						foreach (PMSInterfaceSubDepartmentRelation PMSInterfaceRelation in CompanyDatabase.PMSInterfaceSubDepartmentRelations.Where(sdr => sdr.PMSInterfaceID == PageOperationID))
						{
							CompanyDatabase.PMSInterfaceSubDepartmentRelations.InsertOnSubmit(
								new PMSInterfaceSubDepartmentRelation { 
									PMSInterfaceID	= PMSInterface.ID,
									SubDepartmentCode = PMSInterfaceRelation.SubDepartmentCode,
									ServiceZoneID	= PMSInterfaceRelation.ServiceZoneID,
									FamilyID		= PMSInterfaceRelation.FamilyID,
									SubFamilyID		= PMSInterfaceRelation.SubFamilyID,
									SubSubFamilyID	= PMSInterfaceRelation.SubSubFamilyID,
									PaymentTypeID	= PMSInterfaceRelation.PaymentTypeID});
						}
						CompanyDatabase.SubmitChanges();
					}
				}

				// The argument is true only on Edit.
				Window.RefreshParentListAndCloseCurrentWindow(PageOperation == ePageOperation.Edit);
			}
			catch (Exception ex)
			{
				Boolean LogIt = true;
				String Message = Resource.GetString("PMSInterfaceUpdateError");

				// SQL Server errors 2601 and 2627 are unique index and unique constraint
				// violations, reported as the designation being in use and not logged.
				if (ex is System.Data.SqlClient.SqlException)
				{
					Int32 SqlExceptionNumber = ((System.Data.SqlClient.SqlException)ex).Number;
					if ((SqlExceptionNumber == 2601 || SqlExceptionNumber == 2627)) // Duplicated index
					{
						Message = Resource.GetString("PMSInterfaceUpdateErrorDesignationInUse");
						LogIt = false;
					}
				}

				if (LogIt) {
					LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request), null);
				}

				// Errors appear in the panel and the window stays open, so the user can correct
				// the form and confirm again.
				wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Message, false);
			}
		}

		#endregion
	}
}
