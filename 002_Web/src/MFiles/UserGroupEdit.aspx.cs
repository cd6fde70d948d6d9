/*
 * Lets a user create, change or copy one user group, which sets login limits, personal-data
 * access, web service rights and an allowed weekly schedule. LoadUserGroup runs in OnInit on every
 * request: it fetches the stored group, or gives a new one its defaults. BindForm copies the group
 * into the controls on the first request only. ConfirmForm checks that the designation is free,
 * copies every control back into the group, and saves it. On clone it then saves a second time,
 * copying the source group's access rows onto the new group.
 */
using System;
using System.Linq;
using System.Web.UI.WebControls;
using Web.WebUserControls;
using static Web.WebUIBaseDefinitions;

namespace Web.MFiles
{
    /// <summary>
    /// Edits, inserts or clones one user group: its designation, type, login limits, e-mail,
    /// personal information access, web service rights and the week days and hours of its
    /// schedule. A clone takes the source group's access options with it.
    /// </summary>
    public partial class UserGroupEdit : WebUIBasePage
    {
        /// <summary>
        /// The group the form reads and writes; it starts as a new, unsaved entity until
        /// LoadUserGroup replaces it.
        /// </summary>
        private DorneTia.UserGroup userGroup = new DorneTia.UserGroup();

        public override string PageOptionID => "fileConfigurationUserGroup";

        protected override void OnInit(EventArgs e)
        {
            // Attached before base initialisation on every request, so a confirm postback reaches
            // ConfirmForm.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);
            LoadUserGroup();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared on every request, so a warning from a previous attempt does not stay on
            // screen.
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                // Each item's value is the group type cast to byte, matching the byte that
                // ConfirmForm stores in Type.
                ddlType.Items.Add(new ListItem(Resource.GetString("UserGroupTypeStandard"), ((byte)eUserGroupType.Standard).ToString()));
                ddlType.Items.Add(new ListItem(Resource.GetString("UserGroupTypeWebServices"), ((byte)eUserGroupType.WebServices).ToString()));

                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                // Runs after the type list is filled, so the group's type can be selected in it.
                BindForm();
            }

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void LoadUserGroup()
        {
            // With an ID that matches no row, the group stays blank and none of the defaults below
            // are applied, because they are set only when there is no ID.
            if (PageOperationID.HasValue)
            {
                IQueryable<DorneTia.UserGroup> userGroups = CompanyDatabase.UserGroups.Where(ug => ug.ID == PageOperationID);

                if (userGroups.Any())
                {
                    userGroup = userGroups.First();
                }
            }
            else
            {
                // A new group is active and may log in on every day, at any hour.
                userGroup.IsActive = true;
                // New groups also start with access to personal information allowed.
                userGroup.GDPRCanAccessPersonalInformation = true;
                userGroup.HourBegin = "00:00";
                userGroup.HourEnd = "23:59";
                userGroup.WeekDayMonday = userGroup.WeekDayTuesday = userGroup.WeekDayWednesday = userGroup.WeekDayThursday = true;
                userGroup.WeekDayFriday = userGroup.WeekDaySaturday = userGroup.WeekDaySunday = true;
            }
        }

        private void BindForm()
        {
            txtDesignation.Focus();
            txtDesignation.Text = userGroup.Designation;
            cbIsActive.Checked = userGroup.IsActive;
            Global.SetSafeDropdownValue(ref ddlType, userGroup.Type);
            txtMaximumLoginAttempts.Text = userGroup.MaximumLoginAttempts.ToString();
            txtMaximumConcurrentLogin.Text = userGroup.MaximumConcurrentLogin.ToString();
            txtMinutesToDeleteIdleUsers.Text = userGroup.MinutesToDeleteIdleUsers.ToString();
            // No expiration is shown as an empty box; ConfirmForm turns an empty box back into
            // null.
            txtPasswordExpirationDays.Text = userGroup.PasswordExpirationDays.HasValue ? userGroup.PasswordExpirationDays.Value.ToString() : "";
            txtEmail.Text = userGroup.Email;
            cbGDPRCanAccessPersonalInformation.Checked = userGroup.GDPRCanAccessPersonalInformation;
            cbWSCanCreateDocuments.Checked = userGroup.WSCanCreateDocuments;
            cbWSCanCreateEntities.Checked = userGroup.WSCanCreateEntities;
            cbWSCanCreateArticles.Checked = userGroup.WSCanCreateArticles;
            cbWeekDayMonday.Checked = userGroup.WeekDayMonday;
            cbWeekDayTuesday.Checked = userGroup.WeekDayTuesday;
            cbWeekDayWednesday.Checked = userGroup.WeekDayWednesday;
            cbWeekDayThursday.Checked = userGroup.WeekDayThursday;
            cbWeekDayFriday.Checked = userGroup.WeekDayFriday;
            cbWeekDaySaturday.Checked = userGroup.WeekDaySaturday;
            cbWeekDaySunday.Checked = userGroup.WeekDaySunday;
            txtHourBegin.Text = userGroup.HourBegin;
            txtHourEnd.Text = userGroup.HourEnd;
            cbDisconnectIfOutOfSchedule.Checked = userGroup.DisconnectIfOutOfSchedule;
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                ConfirmForm();
            }
        }

        private void ConfirmForm()
        {
            try
            {
                // Designations are unique; an edited group does not collide with itself.
                if (CompanyDatabase.UserGroups.Any(ug => ug.Designation == txtDesignation.Text && (PageOperation != ePageOperation.Edit || ug.ID != PageOperationID)))
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("UserGroupUpdateErrorDesignationInUse"), false);
                    return;
                }

                // The clone is a new entity, so the loaded source group is not changed; the source
                // ID is still available through PageOperationID for copying access rows below.
                if (PageOperation == ePageOperation.Clone)
                {
                    userGroup = new DorneTia.UserGroup();
                }

                userGroup.Designation = txtDesignation.Text;
                userGroup.IsActive = cbIsActive.Checked;
                userGroup.Type = Convert.ToByte(ddlType.SelectedValue);
                // Convert.ToByte throws for text that is not a number or is above 255, which sends
                // the save to the catch block.
                userGroup.MaximumLoginAttempts = Convert.ToByte(txtMaximumLoginAttempts.Text);
                userGroup.MaximumConcurrentLogin = Convert.ToByte(txtMaximumConcurrentLogin.Text);
                userGroup.MinutesToDeleteIdleUsers = Convert.ToInt32(txtMinutesToDeleteIdleUsers.Text);
                // An empty box stores null, meaning no password expiry; any other text must
                // convert to an int.
                userGroup.PasswordExpirationDays = txtPasswordExpirationDays.Text.Length > 0 ? (int?)Convert.ToInt32(txtPasswordExpirationDays.Text) : null;
                userGroup.Email = txtEmail.Text;
                userGroup.GDPRCanAccessPersonalInformation = cbGDPRCanAccessPersonalInformation.Checked;
                userGroup.WSCanCreateDocuments = cbWSCanCreateDocuments.Checked;
                userGroup.WSCanCreateEntities = cbWSCanCreateEntities.Checked;
                userGroup.WSCanCreateArticles = cbWSCanCreateArticles.Checked;
                userGroup.WeekDayMonday = cbWeekDayMonday.Checked;
                userGroup.WeekDayTuesday = cbWeekDayTuesday.Checked;
                userGroup.WeekDayWednesday = cbWeekDayWednesday.Checked;
                userGroup.WeekDayThursday = cbWeekDayThursday.Checked;
                userGroup.WeekDayFriday = cbWeekDayFriday.Checked;
                userGroup.WeekDaySaturday = cbWeekDaySaturday.Checked;
                userGroup.WeekDaySunday = cbWeekDaySunday.Checked;
                userGroup.HourBegin = txtHourBegin.Text;
                userGroup.HourEnd = txtHourEnd.Text;
                userGroup.DisconnectIfOutOfSchedule = cbDisconnectIfOutOfSchedule.Checked;

                // Only a group that was never stored has an ID of 0 or less; for it InsertOnSubmit
                // is needed, while a loaded group is saved by SubmitChanges alone.
                if (userGroup.ID <= 0)
                {
                    CompanyDatabase.UserGroups.InsertOnSubmit(userGroup);
                }
                // Submitted first: the clone's access rows need the new group's ID.
                CompanyDatabase.SubmitChanges();

                if (PageOperation == ePageOperation.Clone)
                {
                    // The source's rows are read with ToList before new rows are queued on the
                    // same table. Each copy keeps the option, module, document type, service zone,
                    // payment type and the four rights, but points at the new group's ID.
                    foreach (DorneTia.UserGroupAccess access in CompanyDatabase.UserGroupAccesses.Where(uga => uga.UserGroupID == PageOperationID).ToList())
                    {
                        CompanyDatabase.UserGroupAccesses.InsertOnSubmit(new DorneTia.UserGroupAccess() { UserGroupID = userGroup.ID, OptionType = access.OptionType, OptionID = access.OptionID, ModuleID = access.ModuleID, DocumentTypeID = access.DocumentTypeID, ServiceZoneID = access.ServiceZoneID, PaymentTypeID = access.PaymentTypeID, CanRead = access.CanRead, CanEdit = access.CanEdit, CanInsert = access.CanInsert, CanDelete = access.CanDelete });
                    }
                    CompanyDatabase.SubmitChanges();
                }

                // Passes true only when editing.
                Window.RefreshParentListAndCloseCurrentWindow(PageOperation == ePageOperation.Edit);
            }
            catch (Exception e)
            {
                // Failures are logged as fatal and reported with the general update error, and the
                // form stays open.
                this.LogTools.Add(LogTools.eType.FatalError, e.Message, Global.GetFormatedException(e, Request));
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("UserGroupUpdateError"), false);
            }
        }
    }
}
