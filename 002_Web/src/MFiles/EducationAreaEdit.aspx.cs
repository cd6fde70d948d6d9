using System;
using System.Data.SqlClient;
using System.Linq;

using System.Web.UI.WebControls;

using DorneTia;

namespace Web.MFiles
{
    public partial class EducationAreaEdit : Web.WebUIBasePage
    {
        //Object to be editted
        private EducationArea educationArea = new EducationArea();

        public override string PageOptionID
        {
            get { return "fileEducationArea"; }
        }

        /// <summary>
        /// The record is loaded in OnInit, before Page_Load and before the button click handler, so
        /// both of them work on the same instance.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);

            LoadEducationArea();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                BindForm();
            }

            //Override form property
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #region Loaders

        /// <summary>
        /// When PageOperationID is null or matches no row, educationArea stays a new, empty object,
        /// and Confirm then inserts it.
        /// </summary>
        private void LoadEducationArea()
        {
            //Only loads it if the PageOperationID has a value
            if (PageOperationID != null)
            {
                //Verify if the desired EducationArea exists
                var getEducationArea = CompanyDatabase.EducationAreas.Where(ea => ea.ID == PageOperationID);

                //Get it if it exists
                if (getEducationArea.Any())
                {
                    educationArea = getEducationArea.First();
                }
            }
        }

        #endregion

        #region Form binds

        private void BindForm()
        {
            //Focus on the desired control as so to not put the user to use the mouse
            txtDesignation.Focus();

            //Set the textbox with the information
            txtDesignation.Text = educationArea.Designation;
        }
        #endregion

        #region Controller

        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                try
                {
                    // If it's cloning, instanciate a EducationArea Object for the clone
                    if (this.PageOperation == ePageOperation.Clone)
                    {
                        // Clone drops the loaded object, so the copy starts with ID 0 and is
                        // inserted. The source row's designation is left unchanged.
                        educationArea = new EducationArea();
                    }

                    // otherwise continues with the Insert or Edit that's already available above
                    educationArea.Designation = txtDesignation.Text;

                    //Only inserts it if its id is less than or equal to 0
                    if (educationArea.ID <= 0)
                    {
                        // New and cloned objects have an ID of 0 until they are submitted. A
                        // loaded object is already tracked, so the submit updates it instead.
                        CompanyDatabase.EducationAreas.InsertOnSubmit(educationArea);
                    }


                    //Saves the information
                    CompanyDatabase.SubmitChanges();

                    //Tells the parent to update and then closes the window
                    Window.RefreshParentListAndCloseCurrentWindow(PageOperation == ePageOperation.Edit);
                }
                catch (Exception ex)
                {
                    bool addErrorFromLogging = true;
                    string errorMessage = Resource.GetString("EducationAreaUpdateError");

                    if (ex is SqlException)
                    {
                        int SqlExceptionNumber = ((SqlException)ex).Number;
                        // Violation of UNIQUE KEY constraint. Cannot insert duplicate key in object.
                        // or Cannot insert duplicate key row in object with unique index
                        if (SqlExceptionNumber == 2627 || SqlExceptionNumber == 2601)
                        {
                            // A duplicate designation is an expected user error, so it is shown to
                            // the user without being logged.
                            errorMessage = Resource.GetString("EducationAreaUpdateErrorDesignationInUse");
                            addErrorFromLogging = false;
                        }
                    }

                    if (addErrorFromLogging)
                    {
                        LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                    }
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), errorMessage, false);
                }
            }
        }
        #endregion
    }
}
