/*
 * Loads a single PoleDisplay row for editing, or builds a new one with defaults, and saves the
 * form back to the company database. OnInit wires the confirm handler and loads the entity on
 * every request. The shared PeripheralsPoleDisplays field is therefore ready both for Page_Load,
 * which fills the form only on the first request, and for the confirm handler on postback. On
 * confirm, the form values are copied onto the loaded entity (or onto a fresh one when cloning),
 * new rows are inserted, changes are submitted, and the parent list is refreshed before the window
 * closes. Save failures are shown in the message panel instead of propagating.
 */
namespace Web.MFiles
{
    using System;
    using System.Linq;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Data.SqlClient;

    using DorneTia;
    using Web.WebUserControls;

    /// <summary>
    /// Pole display edit page.
    /// </summary>
    public partial class PeripheralsPoleDisplayEdit : WebUIBasePage
    {
        /// <summary>
        /// Choosen pole display
        /// </summary>
        /// <remarks>Do not initialize to null</remarks>
        private PoleDisplay PeripheralsPoleDisplays = new PoleDisplay();

        /// <summary>
        /// Get the page Option ID.
        /// </summary>
        public override string PageOptionID
        {
            // Both this page and the list page return this same option ID.
            get { return "filePeripheralsPoleDisplays"; }
        }

        /// <summary>
        /// Called when init the page.
        /// </summary>
        /// <param name="e">Events params.</param>
        protected override void OnInit(EventArgs e)
        {
            // Attached on every request, not only the first, because the button click is raised
            // during a postback and needs the handler wired again each time.
            this.wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(this.wucButton_OnCommand);

            base.OnInit(e);

            // Loading here, on every request, makes the entity available both to BindForm on the
            // first request and to wucButton_OnCommand on postbacks, which modifies this loaded
            // instance.
            this.LoadPeripheralsPoleDisplays();
        }

        /// <summary>
        /// Called when load the page.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Events params.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The form is filled only on the first request; on postbacks the controls keep the
            // user's input through view state, and rebinding would overwrite it.
            if (!this.IsPostBack)
            {
                this.wucButtonConfirm.InitButton("Confirm", string.Empty, wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", string.Empty, wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = this.Window.GetCloseScript();
                // Without edit rights the confirm button is hidden and cancel is relabelled Exit,
                // leaving a read-only view.
                if (!this.PageOptionAccess.CanEdit)
                {
                    this.wucButtonConfirm.Visible = false;
                    this.wucButtonCancel.Text = this.Resource.GetString("Exit");
                }

                this.BindForm();
            }

            // Runs on every request so that Escape closes the window on postbacks as well.
            this.OverrideFormKeyEscape(this.Window.GetCloseScript());
        }

        /// <summary>
        /// Load peripherals Pole Displays Option
        /// </summary>
        private void LoadPeripheralsPoleDisplays()
        {
            // With an operation ID the matching row replaces the default instance; with none, the
            // default instance is filled with starting values for a new display.
            if (this.PageOperationID != null)
            {
                var peripheralsPoleDisplay = this.CompanyDatabase.PoleDisplays.Where(pd => pd.ID == this.PageOperationID);
                // If no row matches, the field keeps the blank instance from its initializer,
                // without the defaults set in the else branch.
                if (peripheralsPoleDisplay.Any())
                {
                    this.PeripheralsPoleDisplays = peripheralsPoleDisplay.First();
                }
            }
            else
            {
                // New displays start active, with 20 columns, character mapping 0 (the first
                // dropdown item) and empty escape sequences rather than null.
                this.PeripheralsPoleDisplays.IsActive = true;
                this.PeripheralsPoleDisplays.InitEscapeSequence = string.Empty;
                this.PeripheralsPoleDisplays.BeginClearRow1EscapeSequence = string.Empty;
                this.PeripheralsPoleDisplays.BeginClearRow2EscapeSequence = string.Empty;
                this.PeripheralsPoleDisplays.BeginEscapeSequence = string.Empty;
                this.PeripheralsPoleDisplays.BeginWriteRow1EscapeSequence = string.Empty;
                this.PeripheralsPoleDisplays.BeginWriteRow2EscapeSequence = string.Empty;
                this.PeripheralsPoleDisplays.CharacterMapping = 0;
                this.PeripheralsPoleDisplays.Columns = 20;
                this.PeripheralsPoleDisplays.EndClearRow1EscapeSequence = string.Empty;
                this.PeripheralsPoleDisplays.EndClearRow2EscapeSequence = string.Empty;
                this.PeripheralsPoleDisplays.EndEscapeSequence = string.Empty;
                this.PeripheralsPoleDisplays.EndWriteRow1EscapeSequence = string.Empty;
                this.PeripheralsPoleDisplays.EndWriteRow2EscapeSequence = string.Empty;
            }
        }

        /// <summary>
        /// Binds the form.
        /// </summary>
        private void BindForm()
        {
            this.txtDesignation.Focus();
            this.txtDesignation.Text = this.PeripheralsPoleDisplays.Designation;
            this.cbIsActive.Checked = this.PeripheralsPoleDisplays.IsActive;
            // Items are added only here, on the first request; the values "0", "1" and "2" are
            // what the confirm handler parses back with Convert.ToByte, so they must stay in step
            // with the stored CharacterMapping byte.
            this.ddlCharacterMapping.Items.Add(new ListItem(this.Resource.GetString("PoleDisplayCharacterMappingNone"), ((byte)0).ToString()));
            this.ddlCharacterMapping.Items.Add(new ListItem(this.Resource.GetString("PoleDisplayCharacterMappingEuropean"), ((byte)1).ToString()));
            this.ddlCharacterMapping.Items.Add(new ListItem(this.Resource.GetString("PoleDisplayCharacterMappingPC858"), ((byte)2).ToString()));
            Global.SetSafeDropdownValue(ref ddlCharacterMapping, this.PeripheralsPoleDisplays.CharacterMapping);
            this.txtInitEscapeSequence.Text = this.PeripheralsPoleDisplays.InitEscapeSequence;
            this.txtBeginClearRow1EscapeSequence.Text = this.PeripheralsPoleDisplays.BeginClearRow1EscapeSequence;
            this.txtBeginClearRow2EscapeSequence.Text = this.PeripheralsPoleDisplays.BeginClearRow2EscapeSequence;
            this.txtBeginEscapeSequence.Text = this.PeripheralsPoleDisplays.BeginEscapeSequence;
            this.txtBeginWriteRow1EscapeSequence.Text = this.PeripheralsPoleDisplays.BeginWriteRow1EscapeSequence;
            this.txtBeginWriteRow2EscapeSequence.Text = this.PeripheralsPoleDisplays.BeginWriteRow2EscapeSequence;
            this.txtColumns.Text = Convert.ToString(this.PeripheralsPoleDisplays.Columns);
            this.txtEndClearRow1EscapeSequence.Text = this.PeripheralsPoleDisplays.EndClearRow1EscapeSequence;
            this.txtEndClearRow2EscapeSequence.Text = this.PeripheralsPoleDisplays.EndClearRow2EscapeSequence;
            this.txtEndEscapeSequence.Text = this.PeripheralsPoleDisplays.EndEscapeSequence;
            this.txtEndWriteRow1EscapeSequence.Text = this.PeripheralsPoleDisplays.EndWriteRow1EscapeSequence;
            this.txtEndWriteRow2EscapeSequence.Text = this.PeripheralsPoleDisplays.EndWriteRow2EscapeSequence;
        }

        /// <summary>
        /// Handles the OnCommand event of the wucButton control.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="argument">The argument.</param>
        private void wucButton_OnCommand(string command, string argument)
        {
            // Only the Confirm command saves; any other command is ignored.
            if (command == "Confirm")
            {
                try
                {
                    // If is clone, create new
                    if (this.PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                    {
                        // Cloning copies the form onto a new object instead of the loaded source
                        // row, so the source row is left unchanged and the ID check below decides
                        // whether to insert.
                        this.PeripheralsPoleDisplays = new PoleDisplay();
                    }

                    this.PeripheralsPoleDisplays.Designation = this.txtDesignation.Text;
                    this.PeripheralsPoleDisplays.IsActive = this.cbIsActive.Checked;
                    // Parses the dropdown item value set in BindForm back into the byte mapping.
                    this.PeripheralsPoleDisplays.CharacterMapping = Convert.ToByte(this.ddlCharacterMapping.SelectedValue);
                    this.PeripheralsPoleDisplays.InitEscapeSequence = this.txtInitEscapeSequence.Text;
                    this.PeripheralsPoleDisplays.BeginClearRow1EscapeSequence = this.txtBeginClearRow1EscapeSequence.Text;
                    this.PeripheralsPoleDisplays.BeginClearRow2EscapeSequence = this.txtBeginClearRow2EscapeSequence.Text;
                    this.PeripheralsPoleDisplays.BeginEscapeSequence = this.txtBeginEscapeSequence.Text;
                    this.PeripheralsPoleDisplays.BeginWriteRow1EscapeSequence = this.txtBeginWriteRow1EscapeSequence.Text;
                    this.PeripheralsPoleDisplays.BeginWriteRow2EscapeSequence = this.txtBeginWriteRow2EscapeSequence.Text;
                    // Text that is not a number, or that is above 255, makes Convert.ToByte throw;
                    // that lands in the catch below and shows the generic update error.
                    this.PeripheralsPoleDisplays.Columns = Convert.ToByte(this.txtColumns.Text);
                    this.PeripheralsPoleDisplays.EndClearRow1EscapeSequence = this.txtEndClearRow1EscapeSequence.Text;
                    this.PeripheralsPoleDisplays.EndClearRow2EscapeSequence = this.txtEndClearRow2EscapeSequence.Text;
                    this.PeripheralsPoleDisplays.EndEscapeSequence = this.txtEndEscapeSequence.Text;
                    this.PeripheralsPoleDisplays.EndWriteRow1EscapeSequence = this.txtEndWriteRow1EscapeSequence.Text;
                    this.PeripheralsPoleDisplays.EndWriteRow2EscapeSequence = this.txtEndWriteRow2EscapeSequence.Text;

                    // A row not yet in the database is queued for insert; a row loaded from
                    // CompanyDatabase is already tracked, so SubmitChanges alone writes its edits.
                    if (this.PeripheralsPoleDisplays.ID <= 0)
                    {
                        this.CompanyDatabase.PoleDisplays.InsertOnSubmit(this.PeripheralsPoleDisplays);
                    }

                    this.CompanyDatabase.SubmitChanges();

                    // If this terminal's session configuration points at the saved display, its
                    // cached PoleDisplay is replaced so that the session sees the saved values.
                    if (this.CurrentSession.TerminalConfiguration.PoleDisplayID.HasValue && this.CurrentSession.TerminalConfiguration.PoleDisplayID == this.PeripheralsPoleDisplays.ID)
                    {
                        this.CurrentSession.TerminalConfiguration.PoleDisplay = this.PeripheralsPoleDisplays;
                    }

                    // The flag passed is true only for the Edit operation; insert and clone pass
                    // false.
                    this.Window.RefreshParentListAndCloseCurrentWindow(this.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit ? true : false);
                }
                catch (Exception ex)
                {
                    // The generic message is used unless the failure is a SqlException with number
                    // 2601 or 2627, which the code reports as the designation already being in
                    // use.
                    var showDefaultMessage = true;
                    var errorMessage = this.Resource.GetString("PeripheralsPoleDisplaysUpdateError");
                    if (ex is SqlException)
                    {
                        int errNum = ((SqlException)ex).Number;
                        if (errNum == 2601 || errNum == 2627)
                        {
                            errorMessage = this.Resource.GetString("PeripheralsPoleDisplaysUpdateErrorDesignationInUse");
                            showDefaultMessage = false;
                        }
                    }

                    // Only the generic case is logged as a fatal error; the designation-in-use
                    // case is shown to the user without logging.
                    if (showDefaultMessage)
                    {
                        this.LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, this.Request));
                    }

                    // Both cases end with the message shown in the panel and the window left open,
                    // so the user can correct the form.
                    this.wucMessagePanel1.ShowMessage(this.Resource.GetString("MessageTitleAttention"), errorMessage, false);
                }
            }
        }
    }
}
