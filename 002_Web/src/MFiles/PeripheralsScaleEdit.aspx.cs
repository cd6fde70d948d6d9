/*
 * Shows and saves one scale record: its escape-sequence texts, the wait flag, the response
 * timeout, and the weight start position, length and decimal count. OnInit loads the row named by
 * PageOperationID, or sets defaults on a new object, on every request, so the Confirm handler
 * always has an object to fill. Page_Load sets up the buttons and copies the object into the
 * controls on the first request only. On Confirm the controls are copied back, the row is inserted
 * or updated through CompanyDatabase, and the terminal's session copy is replaced when it uses
 * this scale. Duplicate-key errors show a designation-in-use message, and any other failure is
 * logged as fatal.
 */
using System;
using System.Data.Linq;
using System.Linq;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Web.WebUserControls;

namespace Web.MFiles
{
    public partial class PeripheralsScaleEdit : WebUIBasePage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected Label lblIsActive;
        protected CheckBox cbIsActive;
        protected Label lblDesignation;
        protected TextBox txtDesignation;
        protected RequiredFieldValidator rfvDesignation;
        protected Label lblInitEscapeSequence;
        protected TextBox txtInitEscapeSequence;
        protected Label lblAskWeightEscapeSequence;
        protected TextBox txtAskWeightEscapeSequence;
        protected Label lblWeightStartEscapeSequence;
        protected TextBox txtWeightStartEscapeSequence;
        protected Label lblWaitForStartEscapeSequence;
        protected CheckBox cbWaitForStartEscapeSequence;
        protected Label lblWeightEndEscapeSequence;
        protected TextBox txtWeightEndEscapeSequence;
        protected Label lblWaitResponseTimeout;
        protected TextBox txtWaitResponseTimeout;
        protected wucNumericUpDown wucWaitResponseTimeout;
        protected RequiredFieldValidator rfvWaitResponseTimeout;
        protected RangeValidator rvWaitResponseTimeout;
        protected Label lblWeightStartPosition;
        protected TextBox txtWeightStartPosition;
        protected wucNumericUpDown wucWeightStartPosition;
        protected RequiredFieldValidator rfvWeightStartPosition;
        protected RangeValidator rvWeightStartPosition;
        protected Label lblWeightLength;
        protected TextBox txtWeightLength;
        protected wucNumericUpDown wucWeightLength;
        protected RequiredFieldValidator rfvWeightLength;
        protected RangeValidator rvWeightLength;
        protected Label lblWeightDecimalsCount;
        protected TextBox txtWeightDecimalsCount;
        protected wucNumericUpDown wucWeightDecimalsCount;
        protected RequiredFieldValidator rfvWeightDecimalsCount;
        protected RangeValidator rvWeightDecimalsCount;
        protected wucButton wucButtonConfirm;
        protected wucButton wucButtonCancel;
        protected wucMessagePanel wucMessagePanel1;

        #region variables

        /// <summary>
        /// The record this page edits. It is created empty here and replaced only when
        /// LoadPeripheralsScales finds an existing row, so it is never null.
        /// </summary>
        DorneTia.Scale PeripheralsScales = new DorneTia.Scale();

        #endregion

        #region Relative Properties

        public override string PageOptionID
        {
            get { return "filePeripheralsScales"; }
        }

        #endregion

        #region Page Methods

        /// <summary>
        /// Initializes the page.
        /// </summary>
        /// <param name="e">Handler event parameters.</param>
        protected override void OnInit(EventArgs e)
        {
            // The handler is attached before base.OnInit, so the Confirm click that ASP.NET raises
            // after Init and Load reaches wucButton_OnCommand.
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;

            base.OnInit(e);

            // This runs on postbacks as well. Page fields start over on each request, and the
            // Confirm handler writes the form into this object.
            LoadPeripheralsScales();
        }

        /// <summary>
        /// Handles the Load event of the page.
        /// </summary>
        /// <param name="sender">Event sender object.</param>
        /// <param name="e">Event parameters.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Cancel closes the window on the client without posting back. Only Confirm is
                // wired to the server handler.
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Without edit rights the record can still be viewed, but Confirm is hidden and
                // Cancel is relabelled Exit.
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                // The controls are filled only on the first request. On postbacks they keep the
                // user's input, which the Confirm handler reads.
                BindForm();
            }

            //Implementar tecla Esc
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Load information (if when editing or cloning, or default) of the object PeripheralsScales.
        /// </summary>
        private void LoadPeripheralsScales()
        {
            // A non-null PageOperationID loads that row, which is used for both editing and
            // cloning. A null value starts a new scale with the defaults below.
            if (PageOperationID != null)
            {
                var Scales = from s in CompanyDatabase.Scales where s.ID == PageOperationID select s;

                // If no row matches, the object from the field initializer is kept as it is,
                // without the defaults from the else branch.
                if (Scales.Any())
                {
                    PeripheralsScales = Scales.First();
                }
            }
            else
            {
                // A new scale starts active, with empty escape sequences, no waiting for the start
                // sequence, and position, length and decimal count all set to 0.
                this.PeripheralsScales.IsActive = true;
                this.PeripheralsScales.InitEscapeSequence = "";
                this.PeripheralsScales.AskWeightEscapeSequence = "";
                this.PeripheralsScales.WeightStartEscapeSequence = "";
                this.PeripheralsScales.WaitForStartEscapeSequence = false;
                this.PeripheralsScales.WeightEndEscapeSequence = "";
                this.PeripheralsScales.WeightStartPosition = 0;
                this.PeripheralsScales.WeightLength = 0;
                this.PeripheralsScales.WeightDecimalsCount = 0;
            }
        }

        /// <summary>
        /// Populates the elements of the form with the data of an object PeripheralsScales.
        /// </summary>
        private void BindForm()
        {
            txtDesignation.Focus();
            txtDesignation.Text = PeripheralsScales.Designation;
            cbIsActive.Checked = PeripheralsScales.IsActive;
            txtInitEscapeSequence.Text = PeripheralsScales.InitEscapeSequence;
            txtAskWeightEscapeSequence.Text = PeripheralsScales.AskWeightEscapeSequence;
            txtWeightStartEscapeSequence.Text = PeripheralsScales.WeightStartEscapeSequence;
            cbWaitForStartEscapeSequence.Checked = PeripheralsScales.WaitForStartEscapeSequence;
            txtWeightEndEscapeSequence.Text = PeripheralsScales.WeightEndEscapeSequence;
            // The four numbers are shown as text and parsed back on save. WaitResponseTimeout is
            // parsed as an int, and the other three as bytes from 0 to 255.
            txtWaitResponseTimeout.Text = PeripheralsScales.WaitResponseTimeout.ToString();
            txtWeightStartPosition.Text = PeripheralsScales.WeightStartPosition.ToString();
            txtWeightLength.Text = PeripheralsScales.WeightLength.ToString();
            txtWeightDecimalsCount.Text = PeripheralsScales.WeightDecimalsCount.ToString();
        }

        #endregion

        #region Events

        /// <summary>
        /// Called when a command is issued by the user control wucButton.
        /// </summary>
        /// <param name="command">Command issued by the control.</param>
        /// <param name="argument">Parameters passed to the control.</param>
        private void wucButton_OnCommand(string command, string argument)
        {
            // Only the Confirm command saves. Any other command is ignored.
            if (command == "Confirm")
            {
                try
                {
                    // Cloning starts from a new object. This leaves the source row loaded in
                    // OnInit unchanged and saves the form values as a separate row.
                    if (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                    {
                        PeripheralsScales = new DorneTia.Scale();
                    }

                    PeripheralsScales.Designation = txtDesignation.Text;
                    PeripheralsScales.IsActive = cbIsActive.Checked;
                    PeripheralsScales.InitEscapeSequence = txtInitEscapeSequence.Text;
                    PeripheralsScales.AskWeightEscapeSequence = txtAskWeightEscapeSequence.Text;
                    PeripheralsScales.WeightStartEscapeSequence = txtWeightStartEscapeSequence.Text;
                    PeripheralsScales.WaitForStartEscapeSequence = cbWaitForStartEscapeSequence.Checked;
                    PeripheralsScales.WeightEndEscapeSequence = txtWeightEndEscapeSequence.Text;
                    // For example, a timeout of "5000" converts to 5000. A weight length of "300"
                    // is too large for a byte and throws, ending in the catch as a fatal error
                    // with the generic update message.
                    PeripheralsScales.WaitResponseTimeout = Convert.ToInt32(txtWaitResponseTimeout.Text);
                    PeripheralsScales.WeightStartPosition = Convert.ToByte(txtWeightStartPosition.Text);
                    PeripheralsScales.WeightLength = Convert.ToByte(txtWeightLength.Text);
                    PeripheralsScales.WeightDecimalsCount = Convert.ToByte(txtWeightDecimalsCount.Text);

                    // A new or cloned object is queued for insert. A loaded row is not queued
                    // again; SubmitChanges writes the property changes made above to it.
                    if (PeripheralsScales.ID <= 0)
                    {
                        CompanyDatabase.Scales.InsertOnSubmit(PeripheralsScales);
                    }

                    CompanyDatabase.SubmitChanges();

                    // When the current terminal is configured with this scale, its session copy is
                    // replaced with the saved object, so the session holds the new settings.
                    if (CurrentSession.TerminalConfiguration.ScaleID != null && CurrentSession.TerminalConfiguration.ScaleID == PeripheralsScales.ID)
                    {
                        CurrentSession.TerminalConfiguration.Scale = PeripheralsScales;
                    }

                    // This is reached only after a successful save, so any failure leaves the
                    // window open with the message. The argument says whether the page was in edit
                    // mode.
                    Window.RefreshParentListAndCloseCurrentWindow(this.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
                }
                catch (Exception ex)
                {
                    bool isFatalError = true;
                    string MessageToShowToUser = Resource.GetString("PeripheralsScalesUpdateError");

                    //Sql Exception casting
                    if (ex is SqlException)
                    {
                        // 2601 and 2627 are SQL Server duplicate-key errors. The code treats them
                        // as the designation already being used by another scale, shows a specific
                        // message and skips logging.
                        var SqlEx = (ex as SqlException).Number;

                        if (SqlEx == 2601 || SqlEx == 2627)
                        {
                            MessageToShowToUser = Resource.GetString("PeripheralsScalesUpdateErrorDesignationInUse");
                            isFatalError = false;
                        }
                    }

                    if (isFatalError)
                    {
                        // Only unexpected errors are logged, together with the formatted exception
                        // and the current request.
                        this.LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                    }

                    // Every error ends here, leaving the window open so the user can correct the
                    // values and confirm again.
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), MessageToShowToUser, false);
                }
            }
        }

        #endregion
    }
}
