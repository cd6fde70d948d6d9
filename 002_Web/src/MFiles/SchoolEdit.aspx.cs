/*
 * Edits, clones or creates one school record through a single designation text box. OnInit loads
 * the school named by the page's operation ID before Page_Load runs, so the form is filled from it
 * on the first request and, on a postback, the confirm handler works on that same entity. Confirm
 * writes the designation back, inserts the record when its ID is not positive, saves, and has the
 * window refresh its parent list and close.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DorneTia;

namespace Web.MFiles {
    public partial class SchoolEdit : WebUIBasePage {
        
        /// <summary>
        /// Starts as a new unsaved School and stays so when there is no operation ID or no row
        /// matches, in which case Confirm goes down the insert path.
        /// </summary>
        School school = new School();
        
        public override string PageOptionID  { get { return "fileSchool"; } }
        
        protected override void OnInit(EventArgs e) {
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            base.OnInit(e);
            LoadSchool();            
        }

        protected void Page_Load(object sender, EventArgs e) {
            if (!IsPostBack) {
                wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Users without edit rights see only the cancel button, relabelled Exit, so
                // nothing can be saved.
                if (!PageOptionAccess.CanEdit) {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                BindForm();
            }

            // Escape runs the same close script as the cancel button, on every request.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void LoadSchool() {
            if (PageOperationID.HasValue) {
                var qSchool = from s in CompanyDatabase.Schools where s.ID == PageOperationID select s;
                if (qSchool.Any()) {
                    school = qSchool.First();
                }
            }
        }

        private void BindForm() {
            txtDesignation.Focus();
            txtDesignation.Text = school.Designation;
        }

        private void wucButton_OnCommand(string command, string argument) {
            if (command == "Confirm") {
                try {
                    // For a clone the loaded record is replaced by a fresh School, so the typed
                    // designation goes into a new row and the loaded one is left untouched.
                    if (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone) {
                        school = new School();
                    }

                    school.Designation = txtDesignation.Text;

                    // A non-positive ID marks an entity not yet in the database; a loaded record
                    // is already tracked by the data context and is updated by SubmitChanges
                    // alone.
                    if (school.ID <= 0) {
                        CompanyDatabase.Schools.InsertOnSubmit(school);
                    }

                    CompanyDatabase.SubmitChanges();
                    // Passes true only for an Edit operation; on success the window closes, so
                    // only errors stay visible on this page.
                    Window.RefreshParentListAndCloseCurrentWindow(this.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
                }
                catch (Exception ex) {
                    bool logError = true;
                    var message = Resource.GetString("SchoolUpdateError");

                    if (ex is System.Data.SqlClient.SqlException) {
                        var sqlEx = (System.Data.SqlClient.SqlException)ex;
                        // Numbers 2601 and 2627 give the designation-in-use message and are not
                        // logged; any other error is logged and shown with the generic update
                        // message.
                        if (sqlEx.Number == 2601 || sqlEx.Number == 2627) {
                            message = Resource.GetString("SchoolUpdateErrorDesignationInUse");
                            logError = false;
                        }
                    }

                    if (logError) {
                        this.LogTools.Add(Web.LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                    }

                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), message, false);
                }
            }
        }
    }
}
