/*
 * Edits, clones or creates one tax exemption reason in a child window. OnInit attaches the Confirm
 * handler and loads the record on every request, so the same entity object is ready when Confirm
 * posts back. On the first request, Page_Load sets up the buttons, applies edit rights and the
 * certification country's field rules, then copies the entity into the form. Confirm validates the
 * designation, copies the form back into the entity, queues it for insert when it has no positive
 * ID, saves through CompanyDatabase, and closes the window while refreshing the list that opened
 * it.
 */
using System;
using System.Linq;
using System.Web.UI;
using DorneTia;
using Web.WebUserControls;
using Web;

namespace Web.MFiles
{
    public class TaxExemptionReasonEdit : Web.WebUIBasePage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;

        protected System.Web.UI.WebControls.Label lblIsActive;
        protected System.Web.UI.WebControls.CheckBox cbIsActive;

        protected System.Web.UI.HtmlControls.HtmlTableRow TRSAFTCode;
        protected System.Web.UI.WebControls.Label lblSAFTCode;
        protected System.Web.UI.WebControls.TextBox txtSAFTCode;

        protected System.Web.UI.HtmlControls.HtmlTableRow TRCVCode;
        protected System.Web.UI.WebControls.Label lblCVCode;
        protected System.Web.UI.WebControls.TextBox txtCVCode;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvCVCode;
        protected System.Web.UI.WebControls.RangeValidator rvCVCode;

        protected System.Web.UI.WebControls.Label lblDesignation;
        protected System.Web.UI.WebControls.TextBox txtDesignation;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;

        protected System.Web.UI.WebControls.Label lblExtraInformation;
        protected System.Web.UI.WebControls.TextBox txtExtraInformation;

        protected Web.WebUserControls.wucButton wucButtonConfirm;
        protected Web.WebUserControls.wucButton wucButtonCancel;
        protected Web.WebUserControls.wucMessagePanel wucMessagePanel1;

        /// <summary>
        /// Starts as an unsaved object; LoadTaxExemptionReason replaces it with the stored row when
        /// one matches PageOperationID.
        /// </summary>
        private TaxExemptionReason TaxExemptionReason = new TaxExemptionReason();

        #region Base override

        /// <summary>
        /// Returns the same option ID as TaxExemptionReasonFileList.
        /// </summary>
        public override string PageOptionID
        {
            get { return "fileTaxExemptionReasons"; }
        }

        protected override void OnInit(System.EventArgs e)
        {
            // The handler is attached before base.OnInit runs, and the record is loaded after it,
            // so the entity exists before Page_Load and before the Confirm click event fires.
            wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);

            LoadTaxExemptionReason();
        }

        #endregion

        #region Events

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);

                // Cancel is given the window's close script instead of a server-side handler.
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Without edit rights, the Confirm button is hidden and Cancel is relabelled Exit,
                // so nothing can be saved from this page.
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                // Only for Cape Verde is the designation's MaxLength set here, to 200.
                if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
                {
                    txtDesignation.MaxLength = 200;
                }

                // The SAF-T code row shows only for countries that have SAF-T, and the CV code row
                // shows only for Cape Verde.
                TRSAFTCode.Visible = CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry);
                TRCVCode.Visible = (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde);

                BindForm();
            }
            // Set outside the first-request block, so the Escape key closes the window after
            // postbacks too.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #endregion

        #region Load Data

        /// <summary>
        /// Runs on every request. A null PageOperationID means a new record, which starts active. A
        /// non-null ID with no matching row leaves the initial object, whose IsActive this method
        /// does not set.
        /// </summary>
        private void LoadTaxExemptionReason()
        {
            if (PageOperationID != null)
            {
                IQueryable<TaxExemptionReason> SQLTaxExemptionReason = from t in CompanyDatabase.TaxExemptionReasons where t.ID == PageOperationID select t;

                if (SQLTaxExemptionReason.Any())
                {
                    TaxExemptionReason = SQLTaxExemptionReason.First();
                }
            }
            else
            {
                TaxExemptionReason.IsActive = true;
            }
        }

        #endregion

        #region UI

        private void BindForm()
        {
            txtDesignation.Focus();

            cbIsActive.Checked = TaxExemptionReason.IsActive;
            txtDesignation.Text = TaxExemptionReason.Designation;
            txtSAFTCode.Text = TaxExemptionReason.SAFTCode;
            // CVCode is nullable: null is shown as an empty box, and Confirm turns an empty box
            // back into null.
            if (TaxExemptionReason.CVCode != null)
            {
                txtCVCode.Text = TaxExemptionReason.CVCode.Value.ToString();
            }
            else
            {
                txtCVCode.Text = "";
            }
            txtExtraInformation.Text = TaxExemptionReason.ExtraInformation;
        }

        #endregion

        #region Buttons

        /// <summary>
        /// Only the Confirm command is acted on; any other command does nothing.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                try
                {
                    // The minimum length of the trimmed designation is 1 by default and 6 when the
                    // country uses SAF-T. For example, "  Isent " trims to "Isent", 5 characters,
                    // which passes without SAF-T and is rejected with it.
                    int MinimumDesignationLength = 1;

                    if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry))
                    {
                        MinimumDesignationLength = 6;
                    }

                    // The trimmed text is written back to the textbox, so the value checked is
                    // also the value saved and shown.
                    txtDesignation.Text = txtDesignation.Text.Trim();
                    if (txtDesignation.Text.Length < MinimumDesignationLength)
                    {
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("TaxExemptionReasonDesignationIsInvalidInvalidAccordingToSAFT"), false);
                        txtDesignation.Focus();
                        return;
                    }
                    else
                    {
                        // For a clone, a new object replaces the loaded one, so the source record
                        // stays unchanged and the form values go into the new object that the ID
                        // check below inserts.
                        if (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone) { TaxExemptionReason = new TaxExemptionReason(); }

                        TaxExemptionReason.IsActive = cbIsActive.Checked;
                        TaxExemptionReason.Designation = txtDesignation.Text;
                        // The SAF-T code is stored upper-case, for example "ab1" becomes "AB1".
                        TaxExemptionReason.SAFTCode = txtSAFTCode.Text.ToUpper();
                        // An empty CV code is stored as null; text that Convert.ToInt32 cannot
                        // parse throws and is handled by the catch block.
                        if (txtCVCode.Text.HasContent())
                        {
                            TaxExemptionReason.CVCode = Convert.ToInt32(txtCVCode.Text);
                        }
                        else
                        {
                            TaxExemptionReason.CVCode = null;
                        }
                        TaxExemptionReason.ExtraInformation = txtExtraInformation.Text;                    

                        // Only an object without a positive ID is queued for insert. A loaded
                        // record came from CompanyDatabase, so SubmitChanges alone saves its
                        // changed properties.
                        if (TaxExemptionReason.ID <= 0)
                        {
                            CompanyDatabase.TaxExemptionReasons.InsertOnSubmit(TaxExemptionReason);
                        }

                        CompanyDatabase.SubmitChanges();
                        // The flag is true only for Edit; Insert and Clone pass false.
                        Window.RefreshParentListAndCloseCurrentWindow(PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
                    }
                }
                catch (Exception ex)
                {
                    // Every failure here, including parse and database errors, shows the same
                    // update-error message and is logged as fatal.
                    string MessageToShow = Resource.GetString("TaxExemptionReasonUpdateError");
                    LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), MessageToShow, false);
                }
            }
        }
        #endregion  
    }
}
