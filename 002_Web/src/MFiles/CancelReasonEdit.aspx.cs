/*
 * Edits one request cancel reason record. OnInit loads the record whose ID matches
 * PageOperationID, or starts a new active one, on every request, postbacks included. On the first
 * request, Page_Load fills the type dropdown according to the Food and Beverage license and copies
 * the record into the controls. On Confirm, the control values are written back to that same
 * record. A new or cloned record is inserted, the changes are saved, and the parent list is
 * refreshed, while failures are shown in the message panel.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Web.WebUserControls;

namespace Web.MFiles
{
    public partial class CancelReasonEdit : WebUIBasePage
    {
        public override string PageOptionID
        {
            get
            {
                return cApplicationInfo.eDefaultPageOption.fileCancelReasons.ToString();
            }
        }

        /// <summary>
        /// Shared by the load, bind and save steps; replaced by a fresh instance when the page
        /// clones.
        /// </summary>
        DorneTia.RequestCancelReason requestCancelReason = new DorneTia.RequestCancelReason();
        bool isFBLicensed;

        #region Page Functions

        /// <summary>
        /// The handler is attached and the record loaded here, so both are ready before the
        /// postback's button event runs.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            base.OnInit(e);

            isFBLicensed = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage);
            LoadCancelReason();
        }

        protected void Page_Load(object sender,
                                 EventArgs e)
        {
            if (!this.IsPostBack)
            {
                this.wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = Window.GetCloseScript();

                // Users without edit rights get no Confirm button, and the Cancel button reads
                // Exit.
                if (!PageOptionAccess.CanEdit)
                {
                    this.wucButtonConfirm.Visible = false;
                    this.wucButtonCancel.Text = Resource.GetString("Exit");
                }

                this.ddlType.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("CancelReasonTypeAll"), ((byte)eCancelReasonType.All).ToString()));

                // The Request option is also offered when the stored record already has the
                // Request type, so an unlicensed page can still show that value.
                if (this.isFBLicensed || this.requestCancelReason.Type == ((byte)eCancelReasonType.Request))
                { this.ddlType.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("CancelReasonTypeRequest"), ((byte)eCancelReasonType.Request).ToString())); }

                this.ddlType.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("CancelReasonTypeDocument"), ((byte)eCancelReasonType.Document).ToString()));

                // Without the license, Document is preselected and the type row is hidden, because
                // no other choice applies.
                if (this.isFBLicensed)
                {
                    Global.SetSafeDropdownValue(ref this.ddlType, (int)eCancelReasonType.All);
                }
                else
                {
                    Global.SetSafeDropdownValue(ref this.ddlType, (int)eCancelReasonType.Document);
                    this.TRType.Visible = false;
                }

                this.BindForm();
            }

            // Escape runs the close script on every request, not only the first.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void LoadCancelReason()
        {
            if (PageOperationID.HasValue)
            {
                var cancelReasonList = from t in CompanyDatabase.RequestCancelReasons where t.ID == PageOperationID select t;
                if (cancelReasonList.Any())
                { requestCancelReason = cancelReasonList.First(); }
            }
            else
            {
                requestCancelReason.IsActive = true;
            }
        }

        private void BindForm()
        {
            this.txtDescription.Focus();
            this.cbIsActive.Checked = requestCancelReason.IsActive;
            this.txtDescription.Text = requestCancelReason.Description;

            // In any mode other than Read without the license, the dropdown is forced to Document.
            // For example, an unlicensed edit of a Request record shows Document, and confirming
            // saves Document as its type.
            if(this.PageOperation != WebUIBaseDefinitions.ePageOperation.Read && !this.isFBLicensed)
            { Global.SetSafeDropdownValue(ref this.ddlType, (int)eCancelReasonType.Document); }
            else
            { Global.SetSafeDropdownValue(ref this.ddlType, requestCancelReason.Type); }
        }

        #endregion Page Functions

        #region Events

        private void wucButton_OnCommand(string command,
                                         string argument)
        {
            if (command == "Confirm")
            {
                try
                {
                    // A fresh instance has no ID, so the check below inserts a copy instead of
                    // updating the loaded original.
                    if (this.PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                    { requestCancelReason = new DorneTia.RequestCancelReason(); }

                    requestCancelReason.IsActive = this.cbIsActive.Checked;
                    requestCancelReason.Description = this.txtDescription.Text;
                    requestCancelReason.Type = Convert.ToByte(this.ddlType.SelectedValue);

                    // An ID of zero or less means the record is not yet stored; loaded records are
                    // already tracked and only need SubmitChanges.
                    if (requestCancelReason.ID <= 0)
                    { CompanyDatabase.RequestCancelReasons.InsertOnSubmit(requestCancelReason); }

                    CompanyDatabase.SubmitChanges();

                    // The flag is true only for Edit, not for new or cloned records.
                    Window.RefreshParentListAndCloseCurrentWindow(this.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
                }
                catch(Exception e)
                {
                    bool writeLog = true;
                    string message = Resource.GetString("CancelReasonUpdateError");

                    if (e is SqlException)
                    {
                        int errorNumber = ((SqlException)e).Number;

                        // SQL Server errors 2601 and 2627 are unique index and unique key
                        // violations, reported here as a description already in use and left out
                        // of the log.
                        if (errorNumber == 2601 || errorNumber == 2627 /*Duplicated*/)
                        {
                            message = Resource.GetString("CancelReasonUpdateErrorDescriptionInUse");
                            writeLog = false;
                        }
                    }

                    if (writeLog)
                    { this.LogTools.Add(LogTools.eType.FatalError, e.Message, Global.GetFormatedException(e, this.Request)); }

                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), message, false);
                }
            }
        }
        #endregion
    }
}
