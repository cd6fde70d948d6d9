/*
 * Edits one idiom record: code, designation, active flag, optional picture and seven weekday
 * texts. OnInit loads the record into the idiom field on every request. Page_Load shows the
 * weekday rows only when the Menus license option is available and fills the form on the first
 * request. The confirm handler writes the form back and submits it, reporting a duplicate-key
 * failure from SQL Server as a code already in use instead of logging it.
 */
using System;
using System.Data.SqlClient;
using System.Linq;

namespace Web.MFiles
{
    public partial class IdiomEdit : WebUIBasePage
    {
        #region Attributes

        /// <summary>
        /// Record being edited; it stays a new, unsaved idiom when no ID is given or none matches.
        /// </summary>
        private DorneTia.Idiom idiom = new DorneTia.Idiom();

        #endregion

        #region Properties

        public override string PageOptionID
        {
            get { return "fileIdioms"; }
        }

        #endregion

        #region Page Events

        /// <summary>
        /// Loading here rather than in Page_Load puts the record in place before the confirm click
        /// on a postback.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            base.OnInit(e);

            LoadIdiom();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();
                // The weekday rows are visible only with this license option; IdiomFileList opens
                // this window taller under the same condition.
                bool showRestaurantMenus = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.Menus);
                TRWeekDayMonday.Visible = showRestaurantMenus;
                TRWeekDayTuesday.Visible = showRestaurantMenus;
                TRWeekDayWednesday.Visible = showRestaurantMenus;
                TRWeekDayThursday.Visible = showRestaurantMenus;
                TRWeekDayFriday.Visible = showRestaurantMenus;
                TRWeekDaySaturday.Visible = showRestaurantMenus;
                TRWeekDaySunday.Visible = showRestaurantMenus;
                // A generic preview image is set first; BindForm then sets the button up for the
                // record's own picture when one is shown.
                ibImagePreview.ImageUrl = String.Format("{0}imagepreview.png", CurrentSession.Style.ImagesPath);
                BindForm();
            }
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #endregion

        #region Functions

        private void LoadIdiom()
        {
            if (PageOperationID != null)
            {
                IQueryable<DorneTia.Idiom> idioms = CompanyDatabase.Idioms.Where(idiom => idiom.ID == PageOperationID);
                if (idioms.Any())
                {
                    idiom = idioms.First();
                }
            }
            else
            {
                idiom.IsActive = true;
            }
        }

        private void BindForm()
        {
            // On edit the code is shown but locked, so it cannot change after creation, and focus
            // moves to the designation.
            if (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
            {
                txtCode.Text = idiom.Code;
                txtCode.Enabled = false;
                txtDesignation.Focus();
            }
            else
            {
                // An insert may be seeded with the code passed by the list, cut to three
                // characters, e.g. PORT becomes POR.
                if (PageOperation == WebUIBaseDefinitions.ePageOperation.Insert && Request.QueryString["defaultCode"] != null)
                {
                    txtCode.Text = Request.QueryString["defaultCode"];
                    if (txtCode.Text.Length > 3)
                        txtCode.Text = txtCode.Text.Substring(0, 3);
                }
                txtCode.Focus();
            }
            txtDesignation.Text = idiom.Designation;
            cbIsActive.Checked = idiom.IsActive;
            // The remove and preview rows appear only when editing a record that has a picture; a
            // clone keeps the picture but does not show these rows.
            if ((idiom.Picture != null) && (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit))
            {
                TRPictureRemove.Visible = true;
                TRPicturePreview.Visible = true;
                Global.SetImageButtonToPreviewImage(ibImagePreview, Resource.GetFormatedString("IdiomPicturePreview", idiom.Designation), "IdiomPicture", idiom.ID);
            }
            else
            {
                TRPictureRemove.Visible = false;
                TRPicturePreview.Visible = false;
            }
            // week days
            txtWeekDayMonday.Text = idiom.Monday;
            txtWeekDayTuesday.Text = idiom.Tuesday;
            txtWeekDayWednesday.Text = idiom.Wednesday;
            txtWeekDayThursday.Text = idiom.Thursday;
            txtWeekDayFriday.Text = idiom.Friday;
            txtWeekDaySaturday.Text = idiom.Saturday;
            txtWeekDaySunday.Text = idiom.Sunday;
        }

        #region Control Events

        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                try
                {
                    // A clone becomes a new record that carries over only the source picture. The
                    // code is then stored upper-cased, e.g. eng becomes ENG.
                    if (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                        idiom = new DorneTia.Idiom { Picture = idiom.Picture };
                    // define idiom data
                    idiom.Code = txtCode.Text.ToUpper();
                    idiom.Designation = txtDesignation.Text;
                    idiom.IsActive = cbIsActive.Checked;
                    // Verify if picture must be removed
                    if (cbPictureRemove.Checked)
                    {
                        // Removal runs before the upload check, so if both are chosen the uploaded
                        // file is kept.
                        idiom.Picture = null;
                    }
                    // Verify if file has been uploaded (to replace current file on clone operation)
                    if (fuPicture.HasFile)
                    {
                        idiom.Picture = Global.GetUploadedFileContent(fuPicture);
                    }
                    // Weekdays
                    idiom.Monday = txtWeekDayMonday.Text;
                    idiom.Tuesday = txtWeekDayTuesday.Text;
                    idiom.Wednesday = txtWeekDayWednesday.Text;
                    idiom.Thursday = txtWeekDayThursday.Text;
                    idiom.Friday = txtWeekDayFriday.Text;
                    idiom.Saturday = txtWeekDaySaturday.Text;
                    idiom.Sunday = txtWeekDaySunday.Text;
                    // submit
                    if (idiom.ID <= 0)
                    {
                        // Only records without a positive ID are inserted; a loaded record is
                        // tracked and saved by SubmitChanges.
                        CompanyDatabase.Idioms.InsertOnSubmit(idiom);
                    }
                    CompanyDatabase.SubmitChanges();

                    // close window
                    Window.RefreshParentListAndCloseCurrentWindow(PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
                }
                catch (Exception ex)
                {
                    bool logError = true;
                    string errorMessage = Resource.GetString("IdiomUpdateError");

                    {
                        if (ex is SqlException exSql)
                        {
                            int number = exSql.Number;

                            // SQL Server errors 2601 and 2627 are duplicate-key violations, taken
                            // here as the code already being used; they get their own message and
                            // are not logged.
                            if(number == 2601 || number == 2627)
                            {
                                errorMessage = Resource.GetString("IdiomUpdateErrorCodeInUse");
                                logError = false;
                            }
                        }
                    }

                    // Any other failure is logged as a fatal error; in every case the panel shows
                    // the chosen text and the window stays open.
                    if (logError)
                    {
                        this.LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                    }

                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), errorMessage, false);
                }
            }
        }

        #endregion

        #endregion
    }
}
