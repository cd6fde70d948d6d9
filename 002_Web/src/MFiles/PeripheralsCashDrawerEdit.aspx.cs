/*
 * Edits, clones or creates one cash drawer definition. OnInit hooks the confirm button and loads
 * the drawer on every request. The first request sets up the buttons, the open-type dropdown and
 * the form. Every request then shows either the ASCII string row or the file row, according to the
 * selected open type. Confirm copies the form onto the entity, inserts it when it is new, and
 * saves. If the current terminal uses this drawer, the session's copy is updated, and then the
 * parent list is refreshed and the window closed.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using DorneTia;

namespace Web.MFiles {
    public partial class PeripheralsCashDrawerEdit : WebUIBasePage {

        public override string PageOptionID { get { return "filePeripheralsCashDrawers"; } }

        protected override void OnInit(EventArgs e) {
            // The handler is subscribed before base.OnInit, and the drawer is loaded after it.
            this.wucButtonConfirm.OnButtonClick += this.wucButton_OnCommand;

            base.OnInit(e);

            this.LoadPeripheralsCashDrawers();
        }

        protected void Page_Load(object sender, EventArgs e) {
            if (this.IsPostBack == false) {
                this.wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = this.Window.GetCloseScript();

                // Without edit rights, confirm is hidden and cancel reads Exit.
                if (this.PageOptionAccess.CanEdit == false) {
                    this.wucButtonConfirm.Visible = false;
                    this.wucButtonCancel.Text = Resource.GetString("Exit");
                }

                this.BindForm();
            }

            // Runs on every request after BindForm, so the visible input row follows the selected
            // open type. A value matching neither case leaves both rows as they were.
            switch ((eCashDrawerOpenType)Convert.ToByte(this.ddlOpenType.SelectedValue)) {
                case eCashDrawerOpenType.ASCIISequence:
                    this.trASCIIStringToOpen.Visible = true;
                    this.trFileToOpen.Visible = false;
                    // Sets the label text and tooltip key, then lets ResourceTools update the
                    // tooltip.
                    this.lblASCIIStringToOpen.Text = Resource.GetString("PeripheralsCashDrawersASCIIStringToOpen");
                    this.lblASCIIStringToOpen.ToolTip = "PeripheralsCashDrawersASCIIStringToOpen";
                    ResourceTools.UpdateTooltip(this.lblASCIIStringToOpen);
                    break;
                case eCashDrawerOpenType.ExternalFile:
                    this.trASCIIStringToOpen.Visible = false;
                    this.trFileToOpen.Visible = true;
                    break;
            }

            this.OverrideFormKeyEscape(this.Window.GetCloseScript());
        }

        /// <summary>
        /// Starts as an empty entity, so a new drawer has something to bind and insert.
        /// </summary>
        private CashDrawer PeripheralsCashDrawers = new CashDrawer();

        private void LoadPeripheralsCashDrawers() {
            if (this.PageOperationID != null) {
                var c = from t in this.CompanyDatabase.CashDrawers
                        where t.ID == this.PageOperationID
                        select t;

                // With no matching row, the empty entity is kept without the defaults below.
                if (c.Any() == true) {
                    this.PeripheralsCashDrawers = c.First();
                }
            } else {
                // A new drawer defaults to active, open type 0 and empty strings, so the form
                // binds non-null text.
                this.PeripheralsCashDrawers.IsActive = true;
                this.PeripheralsCashDrawers.OpenType = 0;
                this.PeripheralsCashDrawers.ASCIIStringToOpen = "";
                this.PeripheralsCashDrawers.FileToOpen = "";
            }
        }

        private void BindForm() {
            this.txtDesignation.Focus();
            this.txtDesignation.Text = this.PeripheralsCashDrawers.Designation;
            this.cbIsActive.Checked = this.PeripheralsCashDrawers.IsActive;
            // Item values are the enum values as byte strings, which Page_Load and Confirm parse
            // back with Convert.ToByte.
            this.ddlOpenType.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("CashDrawerOpenTypeASCIISequence"), ((byte)eCashDrawerOpenType.ASCIISequence).ToString()));
            this.ddlOpenType.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("CashDrawerOpenTypeFile"), ((byte)eCashDrawerOpenType.ExternalFile).ToString()));
            Global.SetSafeDropdownValue(ref this.ddlOpenType, this.PeripheralsCashDrawers.OpenType);
            this.txtASCIIStringToOpen.Text = this.PeripheralsCashDrawers.ASCIIStringToOpen;
            this.txtFileToOpen.Text = this.PeripheralsCashDrawers.FileToOpen;
        }

        private void wucButton_OnCommand(string command, string argument) {
            if (command == "Confirm") {
                try {
                    // When the selected open type value is 1 and no file is entered, the file
                    // defaults to draw.exe before the save.
                    if (string.IsNullOrEmpty(this.txtFileToOpen.Text) == true && Convert.ToByte(this.ddlOpenType.SelectedValue) == 1) {
                        this.txtFileToOpen.Text = "draw.exe";
                    }

                    // For a clone, the loaded drawer only seeded the form; saving a new entity
                    // leaves the source row unchanged.
                    if (this.PageOperation == WebUIBaseDefinitions.ePageOperation.Clone) {
                        this.PeripheralsCashDrawers = new CashDrawer();
                    }

                    this.PeripheralsCashDrawers.Designation = this.txtDesignation.Text;
                    this.PeripheralsCashDrawers.IsActive = this.cbIsActive.Checked;
                    this.PeripheralsCashDrawers.OpenType = Convert.ToByte(this.ddlOpenType.SelectedValue);
                    this.PeripheralsCashDrawers.ASCIIStringToOpen = this.txtASCIIStringToOpen.Text;
                    this.PeripheralsCashDrawers.FileToOpen = this.txtFileToOpen.Text;

                    // New or cloned entities have no positive ID and are queued for insert; a
                    // loaded one is updated in place.
                    if (this.PeripheralsCashDrawers.ID <= 0) {
                        this.CompanyDatabase.CashDrawers.InsertOnSubmit(this.PeripheralsCashDrawers);
                    }

                    this.CompanyDatabase.SubmitChanges();

                    // If the terminal configuration points at this drawer, its session copy is
                    // replaced by the saved entity, so this session uses the new settings at once.
                    if (this.CurrentSession.TerminalConfiguration.CashDrawerID != null && this.CurrentSession.TerminalConfiguration.CashDrawerID == this.PeripheralsCashDrawers.ID) {
                        this.CurrentSession.TerminalConfiguration.CashDrawer = this.PeripheralsCashDrawers;
                    }

                    // The argument tells the window whether this was an edit.
                    this.Window.RefreshParentListAndCloseCurrentWindow(this.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
                } catch (Exception x) {
                    bool isFatalError = true;
                    string ErrorMsg = Resource.GetString("PeripheralsCashDrawersUpdateError");

                    // A duplicate designation gets the in-use text and is not logged; every other
                    // failure is logged as fatal before the message is shown.
                    if (x is System.Data.SqlClient.SqlException) {
                        int number = ((System.Data.SqlClient.SqlException)x).Number;

                        // Duplicate key violation
                        if (number == 2601 || number == 2627) {
                            ErrorMsg = Resource.GetString("PeripheralsCashDrawersUpdateErrorDesignationInUse");
                            isFatalError = false;
                        }
                    }

                    if (isFatalError) {
                        this.LogTools.Add(LogTools.eType.FatalError, x.Message, Global.GetFormatedException(x, this.Request));
                    }

                    this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), ErrorMsg, false);
                }
            }
        }
    }
}
