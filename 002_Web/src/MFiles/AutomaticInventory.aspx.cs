/*
 * Edits the company's single automatic inventory schedule: monthly or yearly type, a process and a
 * create day rule, each with an optional day of month, an hour and a minute, plus the user account
 * tied to the schedule. OnInit loads the first stored record, or builds an unsaved one with
 * defaults, before Page_Load fills the dropdowns on the first request and BindForm copies the
 * record into them. Confirm checks the login and password, copies the controls back and inserts or
 * updates the record. It then applies any warehouse list stored in session under the
 * AutomaticInventoryWarehouses key, updates background work and empties the inventory queue when
 * the schedule is inactive.
 */
using System;
using System.Web.UI;
using Web.WebUserControls;
using WebPeltetorBusiness = Web.BusinessFunctions;
using Data = DorneTia;
using System.Linq;

namespace Web.MFiles
{
    public partial class AutomaticInventory : WebUIBasePage
    {
        #region · Attributes ·

        public override string PageOptionID { get { return "fileAutomaticInventory"; } }
        /// <summary>
        /// Starts as a new entity with ID 0, and LoadAutomaticInventory replaces it when a stored
        /// record exists; ConfirmForm later treats ID 0 as the signal to insert rather than update.
        /// </summary>
        private Data.AutomaticInventory automaticInventory = new Data.AutomaticInventory();

        #endregion
        #region · Event Handlers ·

        protected override void OnInit(EventArgs e)
        {
            // Both buttons share one handler that switches on the command string; Cancel gets no
            // server handler because it closes the window through client script.
            this.wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            this.wucButtonWarehouses.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            // The record is reloaded on every request, postbacks included, because the field is
            // not kept between requests and ConfirmForm must write into the entity the data
            // context tracks.
            base.OnInit(e);
            // Automatic inventory data
            LoadAutomaticInventory();
        }

        private void LoadAutomaticInventory()
        {
            // Only the first stored record is ever used, and the Any and First calls each query
            // the table.
            if (CompanyDatabase.AutomaticInventories.Any()) this.automaticInventory = CompanyDatabase.AutomaticInventories.First();
            else
            {
                // The defaults are inactive, process on the first day of the month at 23:00 and
                // create on the last day of the month at 23:50; fields not set here keep the
                // entity's own defaults.
                this.automaticInventory.IsActive = false;
                this.automaticInventory.ProcessDayType = (byte)eAutomaticInventoryDayType.FirstDayOfMonth;
                this.automaticInventory.ProcessHour = 23;
                this.automaticInventory.ProcessMinutes = 0;
                this.automaticInventory.CreateDayType = (byte)eAutomaticInventoryDayType.LastDayOfMonth;
                this.automaticInventory.CreateHour = 23;
                this.automaticInventory.CreateMinutes = 50;
                // Setting the current user makes BindForm show that user's login in the account
                // box for a new schedule.
                this.automaticInventory.UserAccountID = CurrentSession.UserAccount.ID;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.wucMessagePanel1.ClearMessage();
            // Items are built only on the first request; on postbacks they are not rebuilt, and
            // ConfirmForm reads the values that were posted back.
            if (!IsPostBack)
            {
                #region · Clear Session ·

                // Warehouse list
                Session.Remove(AutomaticInventoryWarehouses.SESSION_NAME_AUTOMATIC_INVENTORY_WAREHOUSES);

                #endregion
                #region · Controls ·

                this.wucButtonWarehouses.InitButton("Warehouses", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Cancel closes the window on the client without posting back.
                this.wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable); this.wucButtonCancel.OnClick = Window.GetCloseScript();
                // Users without edit rights cannot save: Confirm is hidden and Cancel is
                // relabelled Exit.
                if (!this.PageOptionAccess.CanEdit)
                {
                    this.wucButtonConfirm.Visible = false; this.wucButtonCancel.Text = Resource.GetString("Exit");
                }

                // Each item's value is the numeric enum as text, so Convert.ToByte on
                // SelectedValue turns it back into the stored byte.
                this.ddlProcessType.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("AutomaticInventoryTypeMonthly"), ((byte)eAutomaticInventoryType.Monthly).ToString()));
                this.ddlProcessType.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("AutomaticInventoryTypeYearly"), ((byte)eAutomaticInventoryType.Yearly).ToString()));

                this.ddlProcessDayType.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("AutomaticInventoryDayTypeLastDayOfMonth"), ((byte)eAutomaticInventoryDayType.LastDayOfMonth).ToString()));
                this.ddlProcessDayType.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("AutomaticInventoryDayTypeFirstDayOfMonth"), ((byte)eAutomaticInventoryDayType.FirstDayOfMonth).ToString()));
                this.ddlProcessDayType.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("AutomaticInventoryDayTypeSpecificDay"), ((byte)eAutomaticInventoryDayType.SpecificDay).ToString()));

                this.ddlCreateDayType.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("AutomaticInventoryDayTypeLastDayOfMonth"), ((byte)eAutomaticInventoryDayType.LastDayOfMonth).ToString()));
                this.ddlCreateDayType.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("AutomaticInventoryDayTypeFirstDayOfMonth"), ((byte)eAutomaticInventoryDayType.FirstDayOfMonth).ToString()));
                this.ddlCreateDayType.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("AutomaticInventoryDayTypeSpecificDay"), ((byte)eAutomaticInventoryDayType.SpecificDay).ToString()));

                // Days 1 to 31 are offered whatever the month; the text is zero-padded and the
                // value is not, so day 7 shows "07" with value "7".
                for (int i = 1; i <= 31; i++)
                {
                    this.ddlProcessDayOfMonth.Items.Add(new System.Web.UI.WebControls.ListItem(String.Format("{0:00}", i), i.ToString()));
                    this.ddlCreateDayOfMonth.Items.Add(new System.Web.UI.WebControls.ListItem(String.Format("{0:00}", i), i.ToString()));
                }

                for (int i = 0; i <= 23; i++)
                {
                    this.ddlProcessHour.Items.Add(new System.Web.UI.WebControls.ListItem(String.Format("{0:00}", i), i.ToString()));
                    this.ddlCreateHour.Items.Add(new System.Web.UI.WebControls.ListItem(String.Format("{0:00}", i), i.ToString()));
                }

                // Minutes go in steps of five (0, 5, ... 55, twelve items), which includes the
                // default create minute of 50.
                for (int i = 0; i <= 59; i += 5)
                {
                    this.ddlProcessMinutes.Items.Add(new System.Web.UI.WebControls.ListItem(String.Format("{0:00}", i), i.ToString()));
                    this.ddlCreateMinutes.Items.Add(new System.Web.UI.WebControls.ListItem(String.Format("{0:00}", i), i.ToString()));
                }

                // Must run after the lists are filled so that the stored values have items to
                // select.
                BindForm();

                BindDayLabelsText();
                #endregion
            }
            // Runs on every request so that Escape always closes the window.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Copies the loaded record into the controls and then sets row visibility and labels to
        /// match it.
        /// </summary>
        private void BindForm()
        {
            this.cbIsActive.Checked = this.automaticInventory.IsActive;

            Global.SetSafeDropdownValue(ref this.ddlProcessDayType, this.automaticInventory.ProcessDayType);
            Global.SetSafeDropdownValue(ref this.ddlProcessDayOfMonth, this.automaticInventory.ProcessDayOfMonth);
            Global.SetSafeDropdownValue(ref this.ddlProcessHour, this.automaticInventory.ProcessHour);
            Global.SetSafeDropdownValue(ref this.ddlProcessMinutes, this.automaticInventory.ProcessMinutes);

            Global.SetSafeDropdownValue(ref this.ddlCreateDayType, this.automaticInventory.CreateDayType);
            Global.SetSafeDropdownValue(ref this.ddlCreateDayOfMonth, this.automaticInventory.CreateDayOfMonth);
            Global.SetSafeDropdownValue(ref this.ddlCreateHour, this.automaticInventory.CreateHour);
            Global.SetSafeDropdownValue(ref this.ddlCreateMinutes, this.automaticInventory.CreateMinutes);

            Global.SetSafeDropdownValue(ref this.ddlProcessType, this.automaticInventory.AutomaticInventoryType);
            Global.SetSafeDropdownValue(ref this.ddlCreateYearlyMonth, this.automaticInventory.CreateMonth);
            Global.SetSafeDropdownValue(ref this.ddlProcessYearlyMonth, this.automaticInventory.ProcessMonth);

            // A UserAccountID of 0 means no user is stored, so the login box stays empty.
            if (this.automaticInventory.UserAccountID != 0)
            {
                WebPeltetorBusiness.BFUser businessFunctionsUser = new WebPeltetorBusiness.BFUser(this.CompanyDatabase);
                Data.UserAccount userAccount = businessFunctionsUser.GetUserAccountInfo(this.automaticInventory.UserAccountID);
                if (userAccount != null)
                {
                    this.txtUserAccount.Text = userAccount.UserLogin;
                }
            }

            // The change handlers ignore their arguments, so calling them with nulls applies the
            // month rows, day-of-month rows and labels for the values just bound.
            this.ddlProcessType_SelectedIndexChanged(null, null);
            this.ddlProcessDayType_SelectedIndexChanged(null, null);
            this.ddlCreateDayType_SelectedIndexChanged(null, null);
            this.ddlProcessDayType.Focus();
        }

        private void BindDayLabelsText()
        {
            // Monthly schedules get the day-type labels; yearly schedules get the day-of-month
            // label on both rows.
            if (Convert.ToByte(this.ddlProcessType.SelectedValue) == (byte)eAutomaticInventoryType.Monthly)
            {
                this.lblCreateDayType.Text = Resource.GetString("AutomaticInventoryCreateDayType");
                this.lblProcessDayType.Text = Resource.GetString("AutomaticInventoryProcessDayType");
            }
            else
            {
                this.lblCreateDayType.Text = Resource.GetString("AutomaticInventoryDayOfMonth");
                this.lblProcessDayType.Text = Resource.GetString("AutomaticInventoryDayOfMonth");
            }
        }

        protected void ddlProcessType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The month rows only show for yearly schedules; hidden rows still post their values,
            // which ConfirmForm saves anyway.
            if (Convert.ToByte(this.ddlProcessType.SelectedValue) == (byte)eAutomaticInventoryType.Monthly)
            {
                this.TRProcessYearlyMonth.Visible = false;
                this.TRCreateYearlyMonth.Visible = false;
            }
            else
            {
                this.TRProcessYearlyMonth.Visible = true;
                this.TRCreateYearlyMonth.Visible = true;
            }
            this.BindDayLabelsText();
        }

        protected void ddlProcessDayType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The day-of-month row only shows when the day type is SpecificDay.
            this.TRProcessDayOfMonth.Visible = Convert.ToByte(this.ddlProcessDayType.SelectedValue) == (byte)eAutomaticInventoryDayType.SpecificDay;
        }

        protected void ddlCreateDayType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.TRCreateDayOfMonth.Visible = Convert.ToByte(this.ddlCreateDayType.SelectedValue) == (byte)eAutomaticInventoryDayType.SpecificDay;
        }

        /// <summary>
        /// Returns true only when the login exists and either the password's hash matches the
        /// stored hash, or the password is left empty while editing a saved schedule that already
        /// belongs to that same account. Example: saved record with user 12, login of user 12,
        /// empty password gives true; the same input on a new record (ID 0) gives false.
        /// </summary>
        private bool ValidateForm()
        {
            // Reset first so that a result from an earlier postback does not linger.
            this.cvUserAccountPassword.IsValid = true;
            if (!String.IsNullOrEmpty(this.txtUserAccount.Text))
            {
                // SingleOrDefault throws rather than choosing one when two accounts share a login.
                Data.UserAccount userAccount = this.CompanyDatabase.UserAccounts.SingleOrDefault(ua => ua.UserLogin == this.txtUserAccount.Text);
                if (userAccount != null)
                {
                    if (!String.IsNullOrEmpty(this.txtUserAccountPassword.Text))
                    {
                        if (Encryption.AlfabeticHash(this.txtUserAccountPassword.Text) == userAccount.UserPassword)
                            return true;
                    }
                    else
                    {
                        if ((this.automaticInventory.ID != 0) && (userAccount.ID == this.automaticInventory.UserAccountID))
                            return true;
                    }
                }
                // Any failure with a login entered moves focus to the password box.
                SetFocus(this.txtUserAccountPassword);
            }
            // An empty login also ends here, so the custom validator reports it as well as the
            // required-field validator.
            this.cvUserAccountPassword.IsValid = false;
            return false;
        }

        private void wucButton_OnCommand(string strCommand, string strArgument)
        {
            switch (strCommand)
            {
                case "Confirm":
                    // On failure the page stays open with the validator message; ConfirmForm
                    // relies on this check having found the account.
                    if (!this.ValidateForm()) return;
                    ConfirmForm();
                    Window.Close();
                    break;
                case "Warehouses":
                    // Automatic inventory warehous data
                    Window.Open("AutomaticInventoryWarehouses", Resource.GetString("AutomaticInventoryWarehousesEditTitle"),
                        String.Format("{0}{1}?canedit={2}", CurrentSession.Path.HTTP.MFiles, "AutomaticInventoryWarehouses.aspx", this.PageOptionAccess.CanEdit ? "1" : "0" ), 600, 430);
                    break;
            }
        }

        private void ConfirmForm()
        {
            // The account is looked up again by login; ValidateForm has already proved it exists,
            // so ID can be read without a null check.
            Data.UserAccount userAccount = this.CompanyDatabase.UserAccounts.SingleOrDefault(ua => ua.UserLogin == this.txtUserAccount.Text);
            this.automaticInventory.IsActive = this.cbIsActive.Checked;
            this.automaticInventory.ProcessDayType = Convert.ToByte(this.ddlProcessDayType.SelectedValue);
            this.automaticInventory.ProcessDayOfMonth = Convert.ToByte(this.ddlProcessDayOfMonth.SelectedValue);
            this.automaticInventory.ProcessHour = Convert.ToByte(this.ddlProcessHour.SelectedValue);
            this.automaticInventory.ProcessMinutes = Convert.ToByte(this.ddlProcessMinutes.SelectedValue);
            this.automaticInventory.CreateDayType = Convert.ToByte(this.ddlCreateDayType.SelectedValue);
            this.automaticInventory.CreateDayOfMonth = Convert.ToByte(this.ddlCreateDayOfMonth.SelectedValue);
            this.automaticInventory.CreateHour = Convert.ToByte(this.ddlCreateHour.SelectedValue);
            this.automaticInventory.CreateMinutes = Convert.ToByte(this.ddlCreateMinutes.SelectedValue);
            this.automaticInventory.UserAccountID = userAccount.ID;
            this.automaticInventory.AutomaticInventoryType = Convert.ToByte(this.ddlProcessType.SelectedValue);
            this.automaticInventory.CreateMonth = Convert.ToByte(this.ddlCreateYearlyMonth.SelectedValue);
            this.automaticInventory.ProcessMonth = Convert.ToByte(this.ddlProcessYearlyMonth.SelectedValue);

            // A new default record is inserted here; a loaded record is already tracked, so
            // SubmitChanges alone updates it.
            if (this.automaticInventory.ID == 0)
                this.CompanyDatabase.AutomaticInventories.InsertOnSubmit(this.automaticInventory);
            // The schedule is saved before the warehouse flags, so a failure in the warehouse loop
            // leaves the schedule changes already stored.
            this.CompanyDatabase.SubmitChanges();

            // Warehose list
            if (Session[AutomaticInventoryWarehouses.SESSION_NAME_AUTOMATIC_INVENTORY_WAREHOUSES] != null)
            {
                // Each entry's checkbox states are written to the matching warehouse; Single
                // throws if a listed warehouse ID no longer exists.
                foreach (AutomaticInventoryWarehouses.cAutomaticInventoryWarehouse t_AutomaticInventoryWarehouse
                        in (System.Collections.Generic.List<AutomaticInventoryWarehouses.cAutomaticInventoryWarehouse>)Session[AutomaticInventoryWarehouses.SESSION_NAME_AUTOMATIC_INVENTORY_WAREHOUSES])
                {
                    Data.Warehouse warehouse = this.CompanyDatabase.Warehouses.Single(w => w.ID == t_AutomaticInventoryWarehouse.OriginalID);
                    warehouse.AutomaticInventory = t_AutomaticInventoryWarehouse.cbMark.Checked;
                    warehouse.AutomaticInventorySetStockToZero = t_AutomaticInventoryWarehouse.cbSetStockToZero.Checked;
                    warehouse.AutomaticInventoryIncludeWarehouseArticlesOnly = t_AutomaticInventoryWarehouse.cbIncludeWarehouseArticlesOnly.Checked;
                    warehouse.AutomaticInventoryIncludeInactiveArticles = t_AutomaticInventoryWarehouse.cbIncludeInactiveArticles.Checked;
                }
                this.CompanyDatabase.SubmitChanges();
                // Removing the list after saving means the same flags are not applied again on a
                // later confirm.
                Session.Remove(AutomaticInventoryWarehouses.SESSION_NAME_AUTOMATIC_INVENTORY_WAREHOUSES);
            }

            // Runs after all data is saved.
            new WebPeltetorBusiness.BFCompany(this, Database).UpdateBackgroundWork(CurrentSession.Company.ID, CompanyDatabase);

            // Turning the schedule off deletes every queued inventory row for the company
            // database.
            if (!this.automaticInventory.IsActive)
            {
                // Errors while clearing the queue are ignored, so the saved schedule and the
                // window close still go ahead.
                try
                {
                    this.CompanyDatabase.AutomaticInventoryQueues.DeleteAllOnSubmit(this.CompanyDatabase.AutomaticInventoryQueues);
                    this.CompanyDatabase.SubmitChanges();
                }
                catch { /* NOTHING */ }
            }
        }

        #endregion
    }
}
