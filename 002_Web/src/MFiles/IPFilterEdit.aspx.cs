/*
 * Edits one IP filter record, which holds an encrypted address, an active flag and an allow or
 * deny type. OnInit loads the record, or prepares defaults, into the ipFilter field on every
 * request. Page_Load fills the form on the first request only, and the confirm handler copies the
 * form back into that same field and submits it through CompanyDatabase. Inserts and clones get a
 * sort order one above the current highest.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

using System.Web.UI.WebControls;


namespace Web.MFiles
{
    public partial class IPFilterEdit : WebUIBasePage
    {
        #region Attributes

        /// <summary>
        /// Record being edited; it starts as a new, unsaved filter and is replaced by the stored
        /// one when LoadIPFilter finds a match.
        /// </summary>
        private DorneTia.IPFilter ipFilter = new DorneTia.IPFilter();
        
        #endregion

        #region Properties

        public override string PageOptionID
        {
            get { return "fileConfigurationAccessIPFilter"; }
        }

        #endregion

        #region Page Events

        /// <summary>
        /// The handler is attached and the record loaded in OnInit so both are in place before a
        /// postback's button click is raised.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            base.OnInit(e);

            LoadIPFilter();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // The list values 0 and 1 are the FilterType byte codes, parsed back with
                // Convert.ToByte on confirm.
                ddlFilterType.Items.Add(new ListItem(Resource.GetString("IPFilterTypeAllow"), Convert.ToByte(0).ToString()));
                ddlFilterType.Items.Add(new ListItem(Resource.GetString("IPFilterTypeDeny"), Convert.ToByte(1).ToString()));

                // Without edit rights the page is read-only: confirm is hidden and cancel is
                // relabelled Exit.
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                BindForm();
            }
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #endregion

        #region Functions

        private void LoadIPFilter()
        {
            // If an ID is given but no record matches, the field keeps the blank filter, without
            // the defaults set below.
            if (PageOperationID != null)
            {
                DorneTia.IPFilter ipf = CompanyDatabase.IPFilters.SingleOrDefault(ipf2 => ipf2.ID == PageOperationID);
                if (ipf != null)
                {
                    ipFilter = ipf;
                }
            }
            else
            {
                ipFilter.IsActive = true;
                ipFilter.FilterType = 0;
                ipFilter.BlockCount = 0;
            }
        }

        private void BindForm()
        {
            txtIPAddress.Text = Encryption.GenericDecryptWithKey(ipFilter.IPAddress);
            cbIsActive.Checked = ipFilter.IsActive;
            Global.SetSafeDropdownValue(ref ddlFilterType, ipFilter.FilterType);
            txtIPAddress.Focus();
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                try
                {
                    // A clone starts from a new filter, so the loaded source record is left
                    // untouched and every value comes from the form.
                    if (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                        ipFilter = new DorneTia.IPFilter();
                    if ((PageOperation == WebUIBaseDefinitions.ePageOperation.Insert) || (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone))
                    {
                        // Sort order becomes the highest existing value plus one, e.g. 7 gives 8;
                        // with no filters stored it is left unchanged.
                        DorneTia.IPFilter lastIPFilter = CompanyDatabase.IPFilters.OrderByDescending(ipf => ipf.SortOrder).FirstOrDefault();
                        if (lastIPFilter != null)
                        {
                            ipFilter.SortOrder = lastIPFilter.SortOrder + 1;
                        }
                    }
                    ipFilter.IPAddress = Encryption.GenericEncryptWithKey(txtIPAddress.Text);
                    ipFilter.IsActive = cbIsActive.Checked;
                    ipFilter.FilterType = Convert.ToByte(ddlFilterType.SelectedValue);

                    // submit
                    if (ipFilter.ID <= 0)
                    {
                        // Only records without a positive ID are queued for insert; a loaded
                        // record is already tracked, so SubmitChanges writes its edits.
                        CompanyDatabase.IPFilters.InsertOnSubmit(ipFilter);
                    }
                    CompanyDatabase.SubmitChanges();

                    // close window
                    Window.RefreshParentListAndCloseCurrentWindow(PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
                }
                catch (Exception ex)
                {
                    // On failure the error is logged and shown in the panel, and the window stays
                    // open with the entered values.
                    this.LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));

                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("IPFilterUpdateError"), false);
                }
            }
        }

        #endregion
    }
}
