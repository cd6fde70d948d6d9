/*
 * Shows and saves one printer driver record: its formatting control sequences, raw-mode flag,
 * skip-line count, report template width and character mapping. OnInit loads the row named by
 * PageOperationID, or fills a new object with defaults, on every request, so the Confirm handler
 * always has an object to write into. On the first request Page_Load fills the two dropdowns and
 * then copies the object into the controls. On Confirm the controls are copied back, the row is
 * inserted or updated through CompanyDatabase, and the terminal's session copy is replaced when it
 * uses this driver. Duplicate-key errors show a designation-in-use message, and any other failure
 * is logged as fatal.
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
    public partial class PeripheralsPrinterDriverEdit : WebUIBasePage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected Label lblIsActive;
        protected CheckBox cbIsActive;
        protected Label lblDesignation;
        protected TextBox txtDesignation;
        protected RequiredFieldValidator rfvDesignation;
        protected Label lblPOSPrintInRawMode;
        protected CheckBox cbPOSPrintInRawMode;
        protected Label lblBoldOn;
        protected TextBox txtBoldOn;
        protected Label lblBoldOff;
        protected TextBox txtBoldOff;
        protected Label lblDoubleHeightOn;
        protected TextBox txtDoubleHeightOn;
        protected Label lblDoubleHeightOff;
        protected TextBox txtDoubleHeightOff;
        protected Label lblDoubleWidthOn;
        protected TextBox txtDoubleWidthOn;
        protected Label lblDoubleWidthOff;
        protected TextBox txtDoubleWidthOff;
        protected Label lblItalicOn;
        protected TextBox txtItalicOn;
        protected Label lblItalicOff;
        protected TextBox txtItalicOff;
        protected Label lblUnderlineOn;
        protected TextBox txtUnderlineOn;
        protected Label lblUnderlineOff;
        protected TextBox txtUnderlineOff;
        protected Label lblCustomFormatOn;
        protected TextBox txtCustomFormatOn;
        protected Label lblCustomFormatOff;
        protected TextBox txtCustomFormatOff;
        protected Label lblPOSPrinterSkipLines;
        protected TextBox txtPOSPrinterSkipLines;
        protected wucNumericUpDown wucNumericUpDown5;
        protected RequiredFieldValidator RequiredFieldValidator11;
        protected RangeValidator RangeValidator6;
        protected Label lblPaperCutSequence;
        protected TextBox txtPaperCutSequence;
        protected Label lblPOSReportTemplateWidth;
        protected DropDownList ddlPOSReportTemplateWidth;
        protected Label lblCharacterMapping;
        protected DropDownList ddlCharacterMapping;
        protected wucButton wucButtonConfirm;
        protected wucButton wucButtonCancel;
        protected wucMessagePanel wucMessagePanel1;

        #region variables

        /// <summary>
        /// The record this page edits. It is created empty here and replaced only when
        /// LoadPeripheralsPrinterDrivers finds an existing row, so it is never null.
        /// </summary>
        DorneTia.PrinterDriver PeripheralsPrinterDrivers = new DorneTia.PrinterDriver();

        #endregion

        public override string PageOptionID
        {
            get { return "filePeripheralsPrinterDrivers"; }
        }

        #region Page Methods

        /// <summary>
        /// Initializes the page.
        /// </summary>
        /// <param name="e">Handler event parameters.</param>
        protected override void OnInit(EventArgs e)
        {
            // The handler is attached before base.OnInit. ASP.NET raises the postback click event
            // after Init and Load, so a Confirm click reaches wucButton_OnCommand.
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;

            base.OnInit(e);

            // This runs on postbacks too. Page fields start over on each request, and the Confirm
            // handler needs the record loaded again before it copies the form into it.
            LoadPeripheralsPrinterDrivers();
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
                // Item values are the byte strings "0" and "1" because the save reads
                // SelectedValue with Convert.ToByte into ReportTemplateWidth. A new driver
                // defaults to 0, the first entry. Items are added only on the first request and
                // kept by view state after that.
                ddlPOSReportTemplateWidth.Items.Add(new ListItem(Resource.GetString("PeripheralsPrinterDriversReportTemplate40Columns"), ((byte)0).ToString()));
                ddlPOSReportTemplateWidth.Items.Add(new ListItem(Resource.GetString("PeripheralsPrinterDriversReportTemplate35Columns"), ((byte)1).ToString()));

                // The save converts SelectedValue with Convert.ToByte, so AsValuedString has to
                // yield a whole number from 0 to 255 for each mapping.
                ddlCharacterMapping.Items.Add(new ListItem(Resource.GetString("PrinterDriverCharacterMappingNone"), ePrinterDriverCharacterMapping.None.AsValuedString()));
                ddlCharacterMapping.Items.Add(new ListItem(Resource.GetString("PrinterDriverCharacterMappingStandard"), ePrinterDriverCharacterMapping.Standard.AsValuedString()));

                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Cancel runs the client-side close script instead of posting back. Only Confirm
                // is wired to the server handler in OnInit.
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Users without edit rights can still view the record, but they get no Confirm
                // button and Cancel is relabelled Exit.
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                // This has to run after the dropdown items are added, so that the stored width and
                // mapping can select their matching entries.
                BindForm();
            }

            //Implementar tecla Esc
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Load information (if when editing or cloning, or default) of the object PeripheralsPrinterDrivers.
        /// </summary>
        private void LoadPeripheralsPrinterDrivers()
        {
            // A non-null PageOperationID loads that row, which is used for both editing and
            // cloning. A null value starts a new driver with the defaults below.
            if (PageOperationID != null)
            {
                var PrinterDrivers = from pd in CompanyDatabase.PrinterDrivers where pd.ID == PageOperationID select pd;

                // If no row matches, the object from the field initializer is kept as it is,
                // without the defaults set in the else branch.
                if (PrinterDrivers.Any())
                {
                    this.PeripheralsPrinterDrivers = PrinterDrivers.First();
                }
            }
            else
            {
                // The defaults for a new driver are: active, raw-mode printing, every control
                // sequence empty, 7 skip lines, and template width 0, which is the first dropdown
                // entry.
                this.PeripheralsPrinterDrivers.IsActive = true;
                this.PeripheralsPrinterDrivers.BoldOff = "";
                this.PeripheralsPrinterDrivers.BoldOn = "";
                this.PeripheralsPrinterDrivers.CustomFormatOff = "";
                this.PeripheralsPrinterDrivers.CustomFormatOn = "";
                this.PeripheralsPrinterDrivers.DoubleHeightOff = "";
                this.PeripheralsPrinterDrivers.DoubleHeightOn = "";
                this.PeripheralsPrinterDrivers.DoubleWidthOff = "";
                this.PeripheralsPrinterDrivers.DoubleWidthOn = "";
                this.PeripheralsPrinterDrivers.ItalicOff = "";
                this.PeripheralsPrinterDrivers.ItalicOn = "";
                this.PeripheralsPrinterDrivers.UnderlineOff = "";
                this.PeripheralsPrinterDrivers.UnderlineOn = "";
                this.PeripheralsPrinterDrivers.PaperCut = "";
                this.PeripheralsPrinterDrivers.PrintInRawMode = true;
                this.PeripheralsPrinterDrivers.SkipLines = 7;
                this.PeripheralsPrinterDrivers.ReportTemplateWidth = 0;
            }
        }

        /// <summary>
        /// Populates the elements of the form with the data of an object PeripheralsPrinterDrivers.
        /// </summary>
        private void BindForm()
        {
            txtDesignation.Focus();
            txtDesignation.Text = PeripheralsPrinterDrivers.Designation;
            cbIsActive.Checked = PeripheralsPrinterDrivers.IsActive;
            txtBoldOff.Text = PeripheralsPrinterDrivers.BoldOff;
            txtBoldOn.Text = PeripheralsPrinterDrivers.BoldOn;
            txtCustomFormatOff.Text = PeripheralsPrinterDrivers.CustomFormatOff;
            txtCustomFormatOn.Text = PeripheralsPrinterDrivers.CustomFormatOn;
            txtDoubleHeightOff.Text = PeripheralsPrinterDrivers.DoubleHeightOff;
            txtDoubleHeightOn.Text = PeripheralsPrinterDrivers.DoubleHeightOn;
            txtDoubleWidthOff.Text = PeripheralsPrinterDrivers.DoubleWidthOff;
            txtDoubleWidthOn.Text = PeripheralsPrinterDrivers.DoubleWidthOn;
            txtItalicOff.Text = PeripheralsPrinterDrivers.ItalicOff;
            txtItalicOn.Text = PeripheralsPrinterDrivers.ItalicOn;
            txtUnderlineOff.Text = PeripheralsPrinterDrivers.UnderlineOff;
            txtUnderlineOn.Text = PeripheralsPrinterDrivers.UnderlineOn;
            txtPaperCutSequence.Text = PeripheralsPrinterDrivers.PaperCut;
            cbPOSPrintInRawMode.Checked = PeripheralsPrinterDrivers.PrintInRawMode;
            // SkipLines is shown as text and parsed back with Convert.ToByte on save, so the box
            // must hold a whole number from 0 to 255.
            txtPOSPrinterSkipLines.Text = PeripheralsPrinterDrivers.SkipLines.ToString();

            Global.SetSafeDropdownValue(ref ddlPOSReportTemplateWidth, PeripheralsPrinterDrivers.ReportTemplateWidth);
            Global.SetSafeDropdownValue(ref ddlCharacterMapping, (int)PeripheralsPrinterDrivers.CharacterMapping);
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
            // Only the Confirm command saves. Any other command from the button is ignored.
            if (command == "Confirm")
            {
                try
                {
                    // Cloning starts from a new object. This leaves the source row loaded in
                    // OnInit unchanged and saves the values in the form as a separate row.
                    if (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                    {
                        PeripheralsPrinterDrivers = new DorneTia.PrinterDriver();
                    }

                    PeripheralsPrinterDrivers.Designation = txtDesignation.Text;
                    PeripheralsPrinterDrivers.IsActive = cbIsActive.Checked;
                    PeripheralsPrinterDrivers.BoldOff = txtBoldOff.Text;
                    PeripheralsPrinterDrivers.BoldOn = txtBoldOn.Text;
                    PeripheralsPrinterDrivers.CustomFormatOff = txtCustomFormatOff.Text;
                    PeripheralsPrinterDrivers.CustomFormatOn = txtCustomFormatOn.Text;
                    PeripheralsPrinterDrivers.DoubleHeightOff = txtDoubleHeightOff.Text;
                    PeripheralsPrinterDrivers.DoubleHeightOn = txtDoubleHeightOn.Text;
                    PeripheralsPrinterDrivers.DoubleWidthOff = txtDoubleWidthOff.Text;
                    PeripheralsPrinterDrivers.DoubleWidthOn = txtDoubleWidthOn.Text;
                    PeripheralsPrinterDrivers.ItalicOff = txtItalicOff.Text;
                    PeripheralsPrinterDrivers.ItalicOn = txtItalicOn.Text;
                    PeripheralsPrinterDrivers.UnderlineOff = txtUnderlineOff.Text;
                    PeripheralsPrinterDrivers.UnderlineOn = txtUnderlineOn.Text;
                    PeripheralsPrinterDrivers.PaperCut = txtPaperCutSequence.Text;
                    PeripheralsPrinterDrivers.PrintInRawMode = cbPOSPrintInRawMode.Checked;
                    // Convert.ToByte accepts only whole numbers from 0 to 255. For example, "7"
                    // gives 7, while "300" or "abc" throws and ends in the catch below as a fatal
                    // error with the generic update message.
                    PeripheralsPrinterDrivers.SkipLines = Convert.ToByte(txtPOSPrinterSkipLines.Text);
                    PeripheralsPrinterDrivers.ReportTemplateWidth = Convert.ToByte(ddlPOSReportTemplateWidth.SelectedValue);
                    PeripheralsPrinterDrivers.CharacterMapping = Convert.ToByte(ddlCharacterMapping.SelectedValue);

                    // A new or cloned object is queued for insert. A row loaded from the database
                    // is not queued again; SubmitChanges writes the property changes made above to
                    // it through change tracking.
                    if (PeripheralsPrinterDrivers.ID <= 0)
                    {
                        CompanyDatabase.PrinterDrivers.InsertOnSubmit(PeripheralsPrinterDrivers);
                    }

                    CompanyDatabase.SubmitChanges();

                    // When the current terminal is configured with this driver, its session copy
                    // is replaced with the saved object, so the session holds the new settings.
                    if (CurrentSession.TerminalConfiguration.PrinterDriverID != null && CurrentSession.TerminalConfiguration.PrinterDriverID == PeripheralsPrinterDrivers.ID)
                    {
                        CurrentSession.TerminalConfiguration.PrinterDriver = PeripheralsPrinterDrivers;
                    }

                    // This is reached only after a successful save, so on any failure the window
                    // stays open and shows the message. The argument says whether the page was in
                    // edit mode.
                    Window.RefreshParentListAndCloseCurrentWindow(this.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
                }
                catch (Exception ex)
                {
                    bool isFatalError = true;
                    string MessageToShowToUser = Resource.GetString("PeripheralsPrinterDriversUpdateError");

                    //Sql Exception casting
                    if (ex is SqlException)
                    {
                        // 2601 and 2627 are SQL Server duplicate-key errors. The code treats them
                        // as the designation already being in use, shows a specific message and
                        // skips logging.
                        var SqlEx = (ex as SqlException).Number;

                        if (SqlEx == 2601 || SqlEx == 2627)
                        {
                            MessageToShowToUser = Resource.GetString("PeripheralsPrinterDriversUpdateErrorDesignationInUse");
                            isFatalError = false;
                        }
                    }

                    if (isFatalError)
                    {
                        // Unexpected errors are logged with the formatted exception and the
                        // current request before the generic message is shown.
                        this.LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                    }

                    // Both expected and unexpected errors end here, leaving the window open so the
                    // user can correct the input and confirm again.
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), MessageToShowToUser, false);
                }
            }
        }

        #endregion
    }
}
