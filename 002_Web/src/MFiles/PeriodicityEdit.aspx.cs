/*
 * Edits, clones or creates one periodicity record from a child window. OnInit hooks the confirm
 * button and loads the record on every request, so the confirm handler works on the same entity.
 * Page_Load sets up the buttons and fills the form only on the first request, so posted text is
 * not overwritten. Confirm copies the designation onto the entity, inserts it when it has no
 * positive ID, saves, and asks the window to refresh its parent list and close.
 */
using System;
using System.Linq;
using DorneTia;

namespace Web.MFiles {
    public partial class PeriodicityEdit : WebUIBasePage {

        public override string PageOptionID { get { return "filePeriodicity"; } }

        protected override void OnInit(EventArgs e) {
            // The handler is subscribed before base.OnInit runs.
            this.wucButtonConfirm.OnButtonClick += this.wucButton_OnCommand;

            base.OnInit(e);

            this.LoadPeriodicity();
        }

        protected void Page_Load(object sender, EventArgs e) {
            if (this.IsPostBack == false) {
                this.wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                // Cancel only runs the close script; the server handler reacts to Confirm alone.
                this.wucButtonCancel.OnClick = this.Window.GetCloseScript();

                // Without edit rights, the confirm button is hidden and cancel is relabelled Exit.
                if (this.PageOptionAccess.CanEdit == false) {
                    this.wucButtonConfirm.Visible = false;
                    this.wucButtonCancel.Text = Resource.GetString("Exit");
                }

                this.BindForm();
            }
            this.OverrideFormKeyEscape(this.Window.GetCloseScript());
        }

        /// <summary>
        /// Starts as an empty entity, so binding and inserting work when no ID is given or no row
        /// matches.
        /// </summary>
        private Periodicity periodicity = new Periodicity();

        private void LoadPeriodicity() {
            // With no operation ID, or no matching row, the empty entity stays in place.
            if (this.PageOperationID != null) {
                var p = from t in this.CompanyDatabase.Periodicities
                        where t.ID == this.PageOperationID
                        select t;

                if (p.Any() == true) {
                    this.periodicity = p.First();
                }
            }
        }

        private void BindForm() {
            this.txtDesignation.Focus();
            this.txtDesignation.Text = this.periodicity.Designation;
        }

        private void wucButton_OnCommand(string command, string argument) {
            if (command == "Confirm") {
                try {
                    // For a clone, the loaded record only seeded the form; a new entity is saved,
                    // so the source row is left unchanged.
                    if (this.PageOperation == WebUIBaseDefinitions.ePageOperation.Clone) {
                        this.periodicity = new Periodicity();
                    }

                    this.periodicity.Designation = this.txtDesignation.Text;

                    // New and cloned entities have no positive ID and are queued for insert; a
                    // loaded entity is simply updated by SubmitChanges.
                    if (this.periodicity.ID <= 0) {
                        this.CompanyDatabase.Periodicities.InsertOnSubmit(this.periodicity);
                    }

                    this.CompanyDatabase.SubmitChanges();

                    // The argument tells the window whether this was an edit.
                    this.Window.RefreshParentListAndCloseCurrentWindow(this.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
                } catch (System.Exception x) {
                    bool isFatalError = true;
                    string ErrorMsg = Resource.GetString("PeriodicityUpdateError");

                    // A duplicate designation is reported as in use and not logged; any other
                    // failure is logged as fatal. The message panel shows either message.
                    if (x is System.Data.SqlClient.SqlException) {
                        int number = ((System.Data.SqlClient.SqlException)x).Number;

                        // Duplicate key violation
                        if (number == 2601 || number == 2627) {
                            ErrorMsg = Resource.GetString("PeriodicityUpdateErrorDesignationInUse");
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
