/*
 * Edits one document series record in a web form: its designation, active and yearly flags, date
 * range, signing type and the serial format with its number separator and position. OnInit
 * resolves the macro codes and loads the record, and Page_Load builds tabs, buttons and dropdowns,
 * then locks fields depending on blocking, prior use, certification country and licences. Format
 * changes are cleaned, validated and previewed through the GetExampleForFormat overloads. Confirm
 * validates the form, rejects formats that clash with other active series sharing a document type,
 * and in Portugal asks the tax-authority helper to check uniqueness. It then saves the record and
 * the document-type links chosen in the popup, which are shared through Session. Block first
 * finalizes the series with the tax authority in Portugal, then marks it blocked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using Web.WebUserControls;
using DorneTia;

namespace Web.MFiles
{
    public class DocumentSerialEdit : WebUIBasePage
    {
        /// <summary>
        /// Formatted macro codes resolved once per request in OnInit; they supply the default
        /// format for new series and are the tokens GetExampleForFormat replaces with sample
        /// content.
        /// </summary>
        private string WarehouseSuffixMacro;
        private string DocumentTypeMacro;
        private string YearMacro;
        private string TerminalNumberMacro;
        private string SAFTCodeMacro;

        /// <summary>
        /// Server controls bound from the markup; the visual and SAFT views are filled and
        /// previewed here, but UpdateDocumentSerial never writes their fields back from the form.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected Label lblIsActive;
        protected CheckBox cbIsActive;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected Label lblDesignation;
        protected TextBox txtDesignation;
        protected RequiredFieldValidator rfvDesignation;
        protected Label lblYearly;
        protected CheckBox cbYearly;
        /// <summary>
        /// Row holding the signing-type dropdown; Page_Load hides it unless EDI communication is
        /// valid for the application and company database.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlTableRow TRSignDocuments;
        protected Label lblSignDocuments;
        protected DropDownList ddlSignDocumentsType;
        protected Label lblDateBegin;
        protected TextBox txtDateBegin;
        protected wucCalendar wucCalendarDateBegin;
        protected CompareValidator cvDateBegin;
        protected Label lblDateEnd;
        protected TextBox txtDateEnd;
        protected wucCalendar wucCalendarDateEnd;
        protected CompareValidator cvDateEnd;
        protected wucTabView wucTabView1;
        protected MultiView MultiView1;
        protected View View1;
        protected Label lblFormat;
        protected TextBox txtFormat;
        protected RequiredFieldValidator rfvFormat;
        /// <summary>
        /// Row listing the clickable format macros; it is hidden whenever the format cannot be
        /// edited, so no macro can be inserted into a disabled box.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlTableRow TRMacrosFormat;
        protected Label lblMacrosFormat;
        protected Panel panelMacrosFormat;
        protected Label lblFormatNumberSeparator;
        protected TextBox txtFormatNumberSeparator;
        protected CustomValidator cvFormatNumberSeparator;
        protected Label lblFormatNumberPosition;
        protected DropDownList ddlFormatNumberPosition;
        protected Label lblFormatExample;
        protected Label lblFormatExampleInfo;
        protected View View2;
        protected Label lblVisualFormat;
        protected TextBox txtVisualFormat;
        protected Label lblVisualFormatNumberSeparator;
        protected TextBox txtVisualFormatNumberSeparator;
        protected Label lblVisualFormatNumberPosition;
        protected DropDownList ddlVisualFormatNumberPosition;
        protected Label lblVisualFormatExample;
        protected Label lblVisualFormatExampleInfo;
        protected View View3;
        protected Label lblSAFTFormat;
        protected TextBox txtSAFTFormat;
        protected Label lblSAFTFormatNumberSeparator;
        protected TextBox txtSAFTFormatNumberSeparator;
        protected Label lblSAFTFormatNumberPosition;
        protected DropDownList ddlSAFTFormatNumberPosition;
        protected Label lblSAFTFormatExample;
        protected Label lblSAFTFormatExampleInfo;
        protected wucButton wucButtonDocumentTypes;
        protected wucButton wucButtonBlock;
        protected wucButton wucButtonConfirm;
        protected wucButton wucButtonCancel;
        protected wucMessagePanel wucMessagePanel1;
        /// <summary>
        /// Postback target tied to the Yes answer of the block confirmation box; its click handler
        /// does the actual blocking.
        /// </summary>
        protected LinkButton lbConfirmBlockDocumentSerial;


        /// <summary>
        /// Working entity for the page: a blank instance until LoadDocumentSerial replaces it with
        /// the stored row, and replaced again by a fresh instance when a clone is confirmed so the
        /// source row stays untouched.
        /// </summary>
        private DocumentSerial DocumentSerial = new DocumentSerial();

        /// <summary>
        /// Fixed option key this page reports to the base page.
        /// </summary>
        public override string PageOptionID
        {
            get { return "fileDocumentSerials"; }
        }


        /// <summary>
        /// Handlers are attached before base.OnInit so button events raised later in the lifecycle
        /// reach wucButton_OnCommand; Cancel gets no handler because it only runs a client-side
        /// close script.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.wucButtonDocumentTypes.OnButtonClick += this.wucButton_OnCommand;
            this.wucButtonBlock.OnButtonClick += this.wucButton_OnCommand;
            this.wucButtonConfirm.OnButtonClick += this.wucButton_OnCommand;

            base.OnInit(e);

            // The macro fields must be filled before LoadDocumentSerial runs, because a new series
            // builds its default format from WarehouseSuffixMacro and YearMacro.
            List<Macros.cMacro> lstMacrosDocumentSerialFormat = Macros.GetDocumentSerialFormatMacros(false);
            this.WarehouseSuffixMacro = Macros.GetMacro(eTextMacro.SerialFormatWarehouseSuffix, lstMacrosDocumentSerialFormat).GetFormattedCode();
            this.DocumentTypeMacro = Macros.GetMacro(eTextMacro.SerialFormatDocumentTypeCode, lstMacrosDocumentSerialFormat).GetFormattedCode();
            this.YearMacro = Macros.GetMacro(eTextMacro.SerialFormatYear, lstMacrosDocumentSerialFormat).GetFormattedCode();
            this.TerminalNumberMacro = Macros.GetMacro(eTextMacro.SerialFormatTerminalNumber, lstMacrosDocumentSerialFormat).GetFormattedCode();
            // The SAFT code macro is looked up in the list obtained with the true flag, unlike the
            // other four codes.
            this.SAFTCodeMacro = Macros.GetMacro(eTextMacro.SerialFormatDocumentTypeSAFTCode, Macros.GetDocumentSerialFormatMacros(true)).GetFormattedCode();
            // Renders the macro list into the panel so clicking a macro inserts its code into the
            // format box on the client, bounded by the box's maximum length.
            Macros.AddMacrosToPanel(this.panelMacrosFormat, lstMacrosDocumentSerialFormat, this.txtFormat.ClientID, this.txtFormat.MaxLength, true, true);

            this.LoadDocumentSerial();
        }

        /// <summary>
        /// Runs on every request; the tabs and the blocked warning are rebuilt each time, while
        /// control setup, dropdown items and field locking happen only on the first load and then
        /// survive in view state.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared first so messages from an earlier postback do not linger; any message shown
            // later in this request is set after this call.
            wucMessagePanel1.ClearMessage();

            //Setup the tab view
            this.wucTabView1.multiview = this.MultiView1;
            List<wucTabView.cTab> lstTabs = new List<wucTabView.cTab>();
            lstTabs.Add(new wucTabView.cTab("|DocumentSerialTabFormat", 0));
            // Extra tabs appear only when editing in a SAFT country and only for formats the
            // stored record actually has; inserts and clones show the main format tab alone.
            if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && this.PageOperation == ePageOperation.Edit)
            {
                if (!string.IsNullOrEmpty(this.DocumentSerial.VisualFormat))
                {
                    lstTabs.Add(new wucTabView.cTab("|DocumentSerialTabVisualFormat", 1));
                }
                if (!string.IsNullOrEmpty(this.DocumentSerial.SAFTFormat))
                {
                    lstTabs.Add(new wucTabView.cTab("|DocumentSerialTabSAFTFormat", 2));
                }
            }
            this.wucTabView1.AddTabs(lstTabs.ToArray());

            if (!IsPostBack)
            {
                // Drops any document-type selection left in Session by an earlier popup, so
                // ConfirmForm and ValidateOverExistingDocumentSerials fall back to the stored
                // links until the popup is opened again.
                Session.Remove(DocumentSerialDocumentTypesEdit.SESSION_NAME_DOCUMENT_SERIAL_DOCUMENT_TYPES);

                this.wucButtonDocumentTypes.InitButton("DocumentTypes", "", wucButton.eType.Orange, wucButton.eState.Enable);
                this.wucButtonBlock.InitButton("Block", "", wucButton.eType.Orange, wucButton.eState.Enable);
                this.wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = Window.GetCloseScript();
                // Read-only mode: without edit rights, or when editing a blocked series, Confirm
                // is hidden, Cancel is relabelled and the macro row is removed.
                if (!this.PageOptionAccess.CanEdit || (this.PageOperation == ePageOperation.Edit && this.DocumentSerial.IsBlocked))
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                    TRMacrosFormat.Visible = false;
                }
                // Block is offered only on an existing series the user can edit that is already
                // inactive and not yet blocked.
                wucButtonBlock.Visible = this.PageOperation == ePageOperation.Edit && this.PageOptionAccess.CanEdit && !this.DocumentSerial.IsActive && !this.DocumentSerial.IsBlocked;

                // None is always available; EDI and PDF each need their licence option, so the
                // dropdown can hold one to four items.
                this.ddlSignDocumentsType.Items.Add(new ListItem(Resource.GetString("SignDocumentsTypeNone"), eSignDocumentsType.None.AsValuedString()));
                if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ElectronicDocumentsEDI))
                {
                    this.ddlSignDocumentsType.Items.Add(new ListItem(Resource.GetString("SignDocumentsTypeEDI"), eSignDocumentsType.EDI.AsValuedString()));
                }
                if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ElectronicDocumentsPDF))
                {
                    this.ddlSignDocumentsType.Items.Add(new ListItem(Resource.GetString("SignDocumentsTypePDF"), eSignDocumentsType.PDF.AsValuedString()));
                }
                // Both is added only when editing and both licences exist; BindForm downgrades a
                // stored Both to the single licensed type when one licence is missing, so the
                // stored value still has a matching item.
                if (this.PageOperation == ePageOperation.Edit
                && CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ElectronicDocumentsEDI)
                && CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ElectronicDocumentsPDF))
                {
                    this.ddlSignDocumentsType.Items.Add(new ListItem(Resource.GetString("SignDocumentsTypeBoth"), eSignDocumentsType.Both.AsValuedString()));
                }

                // Item values are the enum's byte values as text, which is what Convert.ToByte
                // reads back in the change handlers, the preview and the save.
                this.ddlFormatNumberPosition.Items.Add(new ListItem(Resource.GetString("DocumentSerialFormatNumberPositionBeforeSerial"), ((byte)eDocumentSerialFormatNumberPosition.BeforeSerial).ToString()));
                this.ddlFormatNumberPosition.Items.Add(new ListItem(Resource.GetString("DocumentSerialFormatNumberPositionAfterSerial"), ((byte)eDocumentSerialFormatNumberPosition.AfterSerial).ToString()));

                this.ddlVisualFormatNumberPosition.Items.Add(new ListItem(Resource.GetString("DocumentSerialFormatNumberPositionBeforeSerial"), ((byte)eDocumentSerialFormatNumberPosition.BeforeSerial).ToString()));
                this.ddlVisualFormatNumberPosition.Items.Add(new ListItem(Resource.GetString("DocumentSerialFormatNumberPositionAfterSerial"), ((byte)eDocumentSerialFormatNumberPosition.AfterSerial).ToString()));

                this.ddlSAFTFormatNumberPosition.Items.Add(new ListItem(Resource.GetString("DocumentSerialFormatNumberPositionBeforeSerial"), ((byte)eDocumentSerialFormatNumberPosition.BeforeSerial).ToString()));
                this.ddlSAFTFormatNumberPosition.Items.Add(new ListItem(Resource.GetString("DocumentSerialFormatNumberPositionAfterSerial"), ((byte)eDocumentSerialFormatNumberPosition.AfterSerial).ToString()));

                // Order matters: all dropdown items exist before BindForm selects values, and the
                // preview calls need the bound texts and positions to build their examples.
                this.BindForm();
                this.txtFormat_TextChanged(null, null);
                this.ShowVisualandSAFTFormat();

                this.TRSignDocuments.Visible = Web.EDI.Communication.IsValid(CurrentSession.ApplicationInfo, CompanyDatabase);

                if (this.PageOperation == ePageOperation.Edit)
                {
                    if (this.DocumentSerial.IsBlocked)
                    {
                        this.cbIsActive.Enabled = false;
                        this.txtDesignation.Enabled = false;
                        this.cbYearly.Enabled = false;
                        this.ddlSignDocumentsType.Enabled = false;
                        this.txtDateBegin.Enabled = false;
                        this.wucCalendarDateBegin.Visible = false;
                        this.txtDateEnd.Enabled = false;
                        this.wucCalendarDateEnd.Visible = false;
                        this.txtFormat.Enabled = false;
                        this.rfvFormat.Enabled = false;
                        this.TRMacrosFormat.Visible = false;
                        this.txtFormatNumberSeparator.Enabled = false;
                        this.ddlFormatNumberPosition.Enabled = false;
                    }
                    else
                    {
                        //Block editing of format is document serial is used
                        var documentSerialIsUsed = false;
                        if (!documentSerialIsUsed)
                        {
                            documentSerialIsUsed = (from DocumentNumbering dn in this.CompanyDatabase.DocumentNumberings where dn.DocumentSerialID == this.PageOperationID select dn).Any();
                        }
                        if (!documentSerialIsUsed)
                        {
                            documentSerialIsUsed = (from DocumentHeader dh in this.CompanyDatabase.DocumentHeaders where dh.DocumentSerialID == this.PageOperationID select dh).Any();
                        }
                        if (documentSerialIsUsed)
                        {
                            this.cbYearly.Enabled = false;
                            this.ddlSignDocumentsType.Enabled = false;
                            this.txtFormat.Enabled = false;
                            this.rfvFormat.Enabled = false;
                            this.TRMacrosFormat.Visible = false;
                            this.txtFormatNumberSeparator.Enabled = false;
                            this.ddlFormatNumberPosition.Enabled = false;
                        }
                    }
                }
                // In SAFT countries the separator and number position are never editable on this
                // form, whatever the operation.
                if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry))
                {
                    this.txtFormatNumberSeparator.Enabled = false;
                    this.ddlFormatNumberPosition.Enabled = false;
                }
                // Where continuous numbering is not allowed the yearly flag is locked, and new or
                // cloned series are forced to yearly numbering; edited series keep their stored
                // value.
                if (!CertificationTools.AllowContinuousNumbering(CurrentSession.CompanyCertificationCountry))
                {
                    this.cbYearly.Enabled = false;
                    if (this.PageOperation == ePageOperation.Insert || this.PageOperation == ePageOperation.Clone)
                    {
                        this.cbYearly.Checked = true;
                    }
                }
            }

            // Shown on every request, postbacks included, because the message panel is cleared at
            // the start of Page_Load.
            if (this.PageOperation == ePageOperation.Edit && this.DocumentSerial.IsBlocked)
            {
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentSerialIsBlocked"), false);
            }

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Called from OnInit, before Page_Load and before any control is bound.
        /// </summary>
        private void LoadDocumentSerial()
        {
            // A null operation ID means a new series: active, yearly, format built from the
            // warehouse suffix and year macros, number after the serial with separator "/".
            if (this.PageOperationID == null)
            {
                this.DocumentSerial.IsActive = true;
                this.DocumentSerial.Yearly = true;
                this.DocumentSerial.Format = this.WarehouseSuffixMacro + this.YearMacro;
                this.DocumentSerial.FormatNumberSeparator = "/";
                this.DocumentSerial.FormatNumberPosition = (byte)eDocumentSerialFormatNumberPosition.AfterSerial;
            }
            else
            {
                // For edit and clone the stored row is loaded by ID; a clone keeps editing this
                // loaded entity until ConfirmForm swaps in a new instance.
                this.DocumentSerial = (from DocumentSerial ds in CompanyDatabase.DocumentSerials
                                       where ds.ID == this.PageOperationID
                                       select ds).SingleOrDefault();
            }
        }

        /// <summary>
        /// Copies the entity into the main, visual and SAFT controls; it runs only on the first
        /// load, so postbacks keep what the user typed.
        /// </summary>
        private void BindForm()
        {
            this.txtDesignation.Focus();
            this.cbIsActive.Checked = this.DocumentSerial.IsActive;
            this.txtDesignation.Text = this.DocumentSerial.Designation;
            this.cbYearly.Checked = this.DocumentSerial.Yearly;

            // A stored Both is narrowed to PDF when the EDI licence is missing, or to EDI when the
            // PDF licence is missing, so the selection matches a listed item.
            eSignDocumentsType eSignDocuments = (eSignDocumentsType)this.DocumentSerial.SignDocumentsType;
            if (eSignDocuments == eSignDocumentsType.Both)
            {
                if (!CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ElectronicDocumentsEDI))
                {
                    eSignDocuments = eSignDocumentsType.PDF;
                }
                else if (!CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ElectronicDocumentsPDF))
                {
                    eSignDocuments = eSignDocumentsType.EDI;
                }
            }
            Global.SetSafeDropdownValue(ref this.ddlSignDocumentsType, eSignDocuments.AsValuedString());

            // Null dates become empty text boxes; ConvertToDateTime reads them back in ConfirmForm
            // and UpdateDocumentSerial.
            this.txtDateBegin.Text = DocumentSerial.DateBegin.HasValue ? DocumentSerial.DateBegin.Value.ToShortDateString() : "";
            this.txtDateEnd.Text = DocumentSerial.DateEnd.HasValue ? DocumentSerial.DateEnd.Value.ToShortDateString() : "";
            this.txtFormat.Text = this.DocumentSerial.Format;
            this.txtFormatNumberSeparator.Text = this.DocumentSerial.FormatNumberSeparator;
            Global.SetSafeDropdownValue(ref this.ddlFormatNumberPosition, this.DocumentSerial.FormatNumberPosition);
            this.txtVisualFormat.Text = this.DocumentSerial.VisualFormat;
            this.txtVisualFormatNumberSeparator.Text = this.DocumentSerial.VisualFormatNumberSeparator;
            Global.SetSafeDropdownValue(ref this.ddlVisualFormatNumberPosition, this.DocumentSerial.VisualFormatNumberPosition);
            this.txtSAFTFormat.Text = this.DocumentSerial.SAFTFormat;
            this.txtSAFTFormatNumberSeparator.Text = this.DocumentSerial.SAFTFormatNumberSeparator;
            Global.SetSafeDropdownValue(ref this.ddlSAFTFormatNumberPosition, this.DocumentSerial.SAFTFormatNumberPosition);
        }

        /// <summary>
        /// The yearly flag changes which document numbers the next-year preview uses, so the
        /// preview is rebuilt through the format handler.
        /// </summary>
        protected void cbYearly_CheckedChanged(object sender, EventArgs e)
        {
            txtFormat_TextChanged(null, null);
        }

        /// <summary>
        /// Shared refresh path: the separator and position handlers and the yearly checkbox all
        /// route here so the preview always reflects the current text, separator and position.
        /// </summary>
        protected void txtFormat_TextChanged(object sender, EventArgs e)
        {
            // Writes the cleaned text back, so the box ends up upper-case with the stripped
            // characters removed; for example " ab<c> " becomes "ABC".
            this.txtFormat.Text = this.CleanFormat(this.txtFormat.Text);
            this.lblFormatExampleInfo.Text = this.GetExampleForFormat(this.txtFormat.Text, (eDocumentSerialFormatNumberPosition)Convert.ToByte(this.ddlFormatNumberPosition.SelectedValue), this.txtFormatNumberSeparator.Text);
            // Validation runs only while the format is editable; its result is not used here, only
            // the warning it shows, while ConfirmForm checks it again and stops on failure.
            if (this.txtFormat.Enabled)
            {
                this.ValidateFormat();
            }
        }

        /// <summary>
        /// An invalid separator stops the preview refresh, leaving the previous example and the
        /// validation message on screen.
        /// </summary>
        protected void txtFormatNumberSeparator_TextChanged(object sender, EventArgs e)
        {
            if (!this.ValidateFormatNumberSeparator())
            {
                return;
            }
            this.txtFormat_TextChanged(null, null);
        }

        protected void ddlFormatNumberPosition_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.txtFormat_TextChanged(null, null);
        }

        /// <summary>
        /// Builds one sample serial with number position None, so only the macro-expanded part is
        /// measured, and checks its length and, where needed, its SAFT validity.
        /// </summary>
        private bool ValidateFormat()
        {
            // The sample year comes from the current working date computed from the first general
            // configuration row, the terminal and the company.
            int currentYear = Global.GetCurrentWorkingDate(this.CompanyDatabase.GeneralConfigurations.First(), CurrentSession.TerminalConfiguration, CurrentSession.Company).Year;
            string formatExample = GetExampleForFormat(this.txtFormat.Text, eDocumentSerialFormatNumberPosition.None, txtFormatNumberSeparator.Text, currentYear, CurrentSession.TerminalConfiguration.ServiceZone.Warehouse.Suffix, CurrentSession.TerminalConfiguration.Code, "FA", "FT", 1);
            // The expanded serial must be 1 to 30 characters; an empty format, or macros that
            // expand past 30 characters, gives a size warning and false.
            if (formatExample.Length<1 || formatExample.Length>30)
            {
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("DocumentSerialFormatInvalidSize", 30), false);
                return false;
            }
            // The SAFT validity check applies only when the record has no separate SAFT format;
            // Portugal gets a message about series communication instead of the generic SAFT one.
            if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && string.IsNullOrEmpty(this.txtSAFTFormat.Text) && !CertificationTools.IsValidSAFTSerial(CurrentSession.CompanyCertificationCountry, formatExample))
            {
                string warningResourceString = "DocumentSerialFormatInvalidAccordingToSAFTFormat";
                if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.Portugal)
                {
                    warningResourceString = "DocumentSerialFormatInvalidForSeriesCommunication";
                }
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString(warningResourceString), false);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Cleans the separator in place first, so a separator made only of spaces or stripped
        /// characters counts as empty.
        /// </summary>
        private bool ValidateFormatNumberSeparator()
        {
            this.txtFormatNumberSeparator.Text = this.CleanFormat(this.txtFormatNumberSeparator.Text);
            if (this.txtFormatNumberSeparator.Text.Length == 0)
            {
                this.cvFormatNumberSeparator.IsValid = false;
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);
                return false;
            }
            // Only the first character is tested: "1-" is rejected while "-1" passes.
            if (this.txtFormatNumberSeparator.Text[0] >= '0' && this.txtFormatNumberSeparator.Text[0] <= '9')
            {
                this.cvFormatNumberSeparator.IsValid = false;
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentSerialFormatNumberSeparatorCantHaveNumber"), false);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs once on the first load to show previews for the visual and SAFT formats; these
        /// boxes have no change handlers in this class.
        /// </summary>
        private void ShowVisualandSAFTFormat()
        {
            this.txtVisualFormat.Text = this.CleanFormat(this.txtVisualFormat.Text);
            this.lblVisualFormatExampleInfo.Text = this.GetExampleForFormat(this.txtVisualFormat.Text, (eDocumentSerialFormatNumberPosition)Convert.ToByte(this.ddlVisualFormatNumberPosition.SelectedValue), this.txtVisualFormatNumberSeparator.Text);

            this.txtSAFTFormat.Text = this.CleanFormat(this.txtSAFTFormat.Text);
            this.lblSAFTFormatExampleInfo.Text = this.GetExampleForFormat(this.txtSAFTFormat.Text, (eDocumentSerialFormatNumberPosition)Convert.ToByte(this.ddlSAFTFormatNumberPosition.SelectedValue), this.txtSAFTFormatNumberSeparator.Text);
        }

        /// <summary>
        /// Builds the preview label: three sample numbers in the working year, then three in the
        /// next year, the next year's numbers restarting at 1 when yearly is checked and continuing
        /// from 4 otherwise.
        /// </summary>
        private string GetExampleForFormat(string Format, eDocumentSerialFormatNumberPosition NumberPosition, string SeparatorText)
        {
            DateTime currentWorkingDate = Global.GetCurrentWorkingDate(this.generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            int year = currentWorkingDate.Year;
            // Example: format "A", separator "/", number after serial, yearly unchecked, working
            // year Y: "Y: A/1, A/2, A/3", then "Y+1: A/4, A/5, A/6".
            int num = year + 1;
            string strThisYear = "";
            string strNextYear = "";
            for (int i = 1; i <= 3; i++)
            {
                if (!string.IsNullOrEmpty(strThisYear))
                {
                    strThisYear += ", ";
                }
                strThisYear += this.GetExampleForFormatInYear(Format, NumberPosition, SeparatorText, year, i);
            }
            // Both loop bounds read the checkbox, so the next-year range is 1..3 for yearly series
            // and 4..6 for continuous ones.
            for (int i = (this.cbYearly.Checked ? 1 : 4); i <= (this.cbYearly.Checked ? 3 : 6); i++)
            {
                if (!string.IsNullOrEmpty(strNextYear))
                {
                    strNextYear += ", ";
                }
                strNextYear += this.GetExampleForFormatInYear(Format, NumberPosition, SeparatorText, num, i);
            }
            // The years are bolded and the lines split with HTML, so the result is meant for a
            // label that renders markup.
            string result = string.Format("<b>{0}:</b> {1}<br /><b>{2}:</b> {3}", year, strThisYear, num, strNextYear);
            // Cut at 160 characters to bound the label; the cut can split an HTML tag or a sample
            // serial.
            if (result.Length > 160)
            {
                result = result.Substring(0, 160);
            }
            return result;
        }

        /// <summary>
        /// Fills in the session's warehouse suffix and terminal code plus the fixed samples "FA"
        /// and "FT" for the document type and SAFT code, varying only year and number.
        /// </summary>
        private string GetExampleForFormatInYear(string Format, eDocumentSerialFormatNumberPosition NumberPosition, string SeparatorText, int Year, int DocumentNumber)
        {
            return this.GetExampleForFormat(Format, NumberPosition, SeparatorText, Year, CurrentSession.TerminalConfiguration.ServiceZone.Warehouse.Suffix, CurrentSession.TerminalConfiguration.Code, "FA", "FT", DocumentNumber);
        }

        /// <summary>
        /// Cleans the format, replaces each known macro code with its sample content, then attaches
        /// the number with the trimmed separator on the chosen side; with position None no number
        /// is added.
        /// </summary>
        private string GetExampleForFormat(string Format, eDocumentSerialFormatNumberPosition NumberPosition, string SeparatorText, int Year, string WarehousSuffix, int TerminalNumber, string DocumentType, string SAFTCode, int DocumentNumber)
        {
            string result = this.CleanFormat(Format);
            result = Macros.ReplaceMacroWithContent(result, this.YearMacro, Year.ToString());
            result = Macros.ReplaceMacroWithContent(result, this.WarehouseSuffixMacro, WarehousSuffix);
            result = Macros.ReplaceMacroWithContent(result, this.TerminalNumberMacro, TerminalNumber.ToString());
            result = Macros.ReplaceMacroWithContent(result, this.DocumentTypeMacro, DocumentType);
            result = Macros.ReplaceMacroWithContent(result, this.SAFTCodeMacro, SAFTCode);
            // Example: result "A", separator " / ", number 7: BeforeSerial gives "7/A" and
            // AfterSerial gives "A/7", because the separator is trimmed first.
            if (NumberPosition == eDocumentSerialFormatNumberPosition.BeforeSerial)
            {
                result = string.Format("{0}{1}{2}", DocumentNumber, SeparatorText.Trim(), result);
            }
            else if (NumberPosition == eDocumentSerialFormatNumberPosition.AfterSerial)
            {
                result = string.Format("{0}{1}{2}", result, SeparatorText.Trim(), DocumentNumber);
            }
            return result;
        }

        /// <summary>
        /// Upper-cases and trims, then removes &lt;, &gt;, &amp;, double quote and single quote;
        /// the removal happens after the trim, so "A &lt;B" becomes "A B" with its inner space
        /// kept.
        /// </summary>
        private string CleanFormat(string format)
        {
            string result = format.ToUpper().Trim();
            return result.Replace("<", "").Replace(">", "").Replace("&", "").Replace("\"", "").Replace("'", "");
        }

        /// <summary>
        /// Single handler for the three server-side buttons, chosen by the command name passed to
        /// InitButton.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "DocumentTypes":
                    // The popup is told whether signing is in use, derived from whether any type
                    // other than None is selected, and receives the page operation parameters in
                    // its query string.
                    bool defineSignDocuments = Convert.ToByte(this.ddlSignDocumentsType.SelectedValue) != ((byte)eSignDocumentsType.None);
                    Window.Open("DocumentSerialDocumentTypes",
                        Resource.GetString("DocumentSerialDocumentTypesEditTitle"),
                        String.Format("{0}DocumentSerialDocumentTypesEdit.aspx?signDocuments={1}{2}", CurrentSession.Path.HTTP.MFiles, defineSignDocuments ? "1" : "0", GetPageOperationURLParameters("&")),
                        500, 400);
                    break;

                case "Block":
                    this.BlockDocumentSerial();
                    break;

                case "Confirm":
                    this.ConfirmForm();
                    break;
            }
        }

        /// <summary>
        /// Only asks for confirmation; nothing changes until the user answers Yes, which posts back
        /// through lbConfirmBlockDocumentSerial.
        /// </summary>
        private void BlockDocumentSerial()
        {
            MessageBox.Show(this, "DocumentSerialBlockConfirmation", "", Resource.GetString("DocumentSerialBlockConfirmation"), "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning, false, new List<MessageBox.cResponseAction> {
                new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbConfirmBlockDocumentSerial)
            });
        }

        /// <summary>
        /// Blocking is saved only after FinalizeSerie succeeds; on failure the series stays
        /// unblocked and FinalizeSerie has already shown the reason.
        /// </summary>
        protected void lbConfirmBlockDocumentSerial_Click(object sender, EventArgs e)
        {
            if (this.FinalizeSerie())
            {
                this.DocumentSerial.IsBlocked = true;
                this.CompanyDatabase.SubmitChanges();
                
                this.LogTools.Add(LogTools.eType.Warning, this.Resource.GetFormatedString("DocumentSerialBlockedSubject", this.DocumentSerial.Designation), this.Resource.GetFormatedString("DocumentSerialBlockedBody", this.DocumentSerial.Designation));

                // The refresh reloads the page, which then renders in read-only mode with the
                // blocked warning.
                Window.Refresh();
            }
        }

        /// <summary>
        /// Only Portugal calls the tax authority; every other certification country returns true
        /// without any external step.
        /// </summary>
        private bool FinalizeSerie()
        {
            if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.Portugal)
            {
                Web.BusinessFunctions.BFTaxAuthority boTaxAuthority = new Web.BusinessFunctions.BFTaxAuthority(this.CompanyDatabase, CurrentSession.Company, CurrentSession.CompanyCertificationCountry, this.generalConfiguration);
                // Uses the stored series ID, so this path depends on an existing record, which
                // holds because Block is shown only when editing.
                Web.BusinessFunctions.BFTaxAuthority.cFinalizeSerieResult finalizeSerieResult = boTaxAuthority.FinalizeSerie(this.PageOperationID.Value);
                if (!finalizeSerieResult.Success)
                {
                    System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
                    // Lists each series the tax authority did not finalize with its SAFT code,
                    // followed by its return codes; entries without a code show the message alone.
                    foreach (Web.BusinessFunctions.BFTaxAuthority.cFinalizeSerieResultSerie resultSerie in finalizeSerieResult.SeriesNotFinalized)
                    {
                        stringBuilder.AppendLine();
                        stringBuilder.AppendLine(this.Resource.GetFormatedString("DocumentSerialErrorTaxAuthorityFinalizeSerieBodySerie", resultSerie.SAFTCode, resultSerie.Serie));
                        foreach (CertificationTools.cTACommunicationReturnCode returnCode in resultSerie.Result.ResultCodes)
                        {
                            if (returnCode.ReturnCode != null)
                            {
                                stringBuilder.AppendLine(System.String.Format("- {0} - {1}", returnCode.ReturnCode, returnCode.ReturnMessage));
                            }
                            else
                            {
                                stringBuilder.AppendLine(returnCode.ReturnMessage);
                            }
                        }
                    }
                    // The same detail text goes to the fatal-error log, converted to HTML, and to
                    // the message box.
                    this.LogTools.Add(LogTools.eType.FatalError, this.Resource.GetFormatedString("DocumentSerialErrorTaxAuthorityFinalizeSerieSubject", this.DocumentSerial.Designation), (this.Resource.GetFormatedString("DocumentSerialErrorTaxAuthorityFinalizeSerieBody", this.DocumentSerial.Designation) + System.Environment.NewLine + stringBuilder.ToString()).AsHTML());
                    MessageBox.Show(this, "DocumentSerialErrorTaxAuthorityFinalizeSerie", "", this.Resource.GetString("DocumentSerialErrorTaxAuthorityFinalizeSerie"), stringBuilder.ToString(), MessageBox.eButtons.OK, MessageBox.eIcon.Warning, false);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns false when another active, unblocked series with the same trimmed format already
        /// serves any of the document types this series uses, since their serial numbers would
        /// collide.
        /// </summary>
        private bool ValidateOverExistingDocumentSerials()
        {
            // When editing, the series' own row is excluded from the search; insert and clone
            // search all rows with the ID test left at 0.
            int documentSerialIDToIgnore = 0;
            if (this.PageOperation == ePageOperation.Edit)
            {
                documentSerialIDToIgnore = this.PageOperationID.Value;
            }
            // Get the DocumentSerials that have the same format
            var documentSerialsWithSameFormat = from ds in this.CompanyDatabase.DocumentSerials
                                                where ds.IsActive
                                                && !ds.IsBlocked
                                                && ds.ID != documentSerialIDToIgnore
                                                && ds.Format.Trim() == txtFormat.Text.Trim()
                                                select ds;
            if (documentSerialsWithSameFormat.Any())
            {
                // Document types come from the popup selection when the user opened it, otherwise
                // from the stored links when editing or cloning; a new series with no selection is never
                // seen as a duplicate.
                List<int> currentDocumentSerialDocumentTypeIDs = null;
                if (Session[DocumentSerialDocumentTypesEdit.SESSION_NAME_DOCUMENT_SERIAL_DOCUMENT_TYPES] != null)
                {
                    currentDocumentSerialDocumentTypeIDs = ((List<DocumentSerialDocumentTypesEdit.cDocumentTypeSerial>)Session[DocumentSerialDocumentTypesEdit.SESSION_NAME_DOCUMENT_SERIAL_DOCUMENT_TYPES]).Where(dsdt => dsdt.cbMark.Checked).Select(dsdt => dsdt.DocumentTypeID).ToList();
                }
                else if (this.PageOperation == ePageOperation.Edit || this.PageOperation == ePageOperation.Clone)
                {
                    currentDocumentSerialDocumentTypeIDs = (from DocumentTypeSerial dts in this.CompanyDatabase.DocumentTypeSerials where dts.DocumentSerialID == this.PageOperationID select dts.DocumentTypeID).ToList();
                }
                // With no document types there is nothing to clash on, so the check passes even if
                // the format is repeated.
                if (currentDocumentSerialDocumentTypeIDs != null && currentDocumentSerialDocumentTypeIDs.Any())
                {
                    foreach (DocumentSerial otherDocumentSerialWithSameFormat in documentSerialsWithSameFormat)
                    {
                        // Finds the document types the other series and this one share; for
                        // example, with this series on types {3, 5} and the other on {5, 7}, only
                        // type 5 is reported.
                        IQueryable<DocumentType> sameTypeSerials = from dts in this.CompanyDatabase.DocumentTypeSerials
                                                                   join dt in this.CompanyDatabase.DocumentTypes on dts.DocumentTypeID equals dt.ID
                                                                   where dts.DocumentSerialID == otherDocumentSerialWithSameFormat.ID
                                                                   && currentDocumentSerialDocumentTypeIDs.Contains(dts.DocumentTypeID)
                                                                   select dt;
                        if (sameTypeSerials.Any())
                        {
                            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
                            foreach (DocumentType dt in sameTypeSerials)
                            {
                                stringBuilder.AppendFormat("{0} - {1}<br />", dt.Code, dt.Designation);
                            }
                            // Reports only the first conflicting series, listing every shared type
                            // with code and designation.
                            MessageBox.Show(this, "DocumentSerialFormatAlreadyInUse", "", Resource.GetFormatedString("DocumentSerialFormatAlreadyInUse", otherDocumentSerialWithSameFormat.Designation), stringBuilder.ToString(), MessageBox.eButtons.OK, MessageBox.eIcon.Error, false);
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Runs the checks cheapest first and stops at the first failure: page validators, format,
        /// separator, duplicate-format check, then in Portugal the tax-authority uniqueness check.
        /// Only after all pass does it log changes and save.
        /// </summary>
        private void ConfirmForm()
        {
            try
            {
                this.Page.Validate();
                if (!this.Page.IsValid)
                {
                    return;
                }
                if (this.txtFormat.Enabled && !this.ValidateFormat())
                {
                    return;
                }
                // The separator check is tied to whether the yearly checkbox is enabled, not to
                // the separator box itself.
                if (this.cbYearly.Enabled && !this.ValidateFormatNumberSeparator())
                {
                    return;
                }
                if (!this.ValidateOverExistingDocumentSerials())
                {
                    return;
                }
                if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.Portugal)
                {
                    // A throwaway copy filled with updateAll set to true, so the uniqueness check
                    // sees every form value even when the format fields are locked and would not
                    // be written to the real entity.
                    DocumentSerial tempDocumentSerial = new DocumentSerial();
                    if (this.PageOperation == ePageOperation.Edit)
                    {
                        tempDocumentSerial.ID = this.PageOperationID.Value;
                    }
                    this.UpdateDocumentSerial(ref tempDocumentSerial, true);

                    Web.BusinessFunctions.BFTaxAuthority boTaxAuthority = new Web.BusinessFunctions.BFTaxAuthority(this.CompanyDatabase, CurrentSession.Company, CurrentSession.CompanyCertificationCountry, this.generalConfiguration);
                    // The popup selection from Session is passed along and may be null when the
                    // popup was never opened.
                    if (!boTaxAuthority.CheckSerialsUniqueness(this, Resource, CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.CompanyCertificationCountry, "", null, tempDocumentSerial, (List<DocumentSerialDocumentTypesEdit.cDocumentTypeSerial>)Session[DocumentSerialDocumentTypesEdit.SESSION_NAME_DOCUMENT_SERIAL_DOCUMENT_TYPES]))
                    {
                        return;
                    }
                }

                // Before saving, an edit compares each form value with the loaded entity and
                // writes one warning log entry listing every change as "label: old -> new"; no
                // entry is written when nothing changed.
                if (this.PageOperation == ePageOperation.Edit)
                {
                    string detailsUpdated = "";
                    if (this.txtDesignation.Text != this.DocumentSerial.Designation)
                    {
                        detailsUpdated += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentSerialDesignation"), this.DocumentSerial.Designation, this.txtDesignation.Text);
                    }
                    if (this.cbIsActive.Checked != this.DocumentSerial.IsActive)
                    {
                        detailsUpdated += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentSerialIsActive"), this.DocumentSerial.IsActive ? this.Resource.GetString("TextYes") : this.Resource.GetString("TextNo"), this.cbIsActive.Checked ? this.Resource.GetString("TextYes") : this.Resource.GetString("TextNo"));
                    }
                    if (this.cbYearly.Checked != this.DocumentSerial.Yearly)
                    {
                        detailsUpdated += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentSerialYearly"), this.DocumentSerial.Yearly ? this.Resource.GetString("TextYes") : this.Resource.GetString("TextNo"), this.cbYearly.Checked ? this.Resource.GetString("TextYes") : this.Resource.GetString("TextNo"));
                    }
                    if (ConvertToDateTime(this.txtDateBegin.Text) != this.DocumentSerial.DateBegin)
                    {
                        detailsUpdated += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentSerialDateBegin"), this.DocumentSerial.DateBegin != null ? ((DateTime)this.DocumentSerial.DateBegin).ToShortDateString() : "", this.txtDateBegin.Text);
                    }
                    if (ConvertToDateTime(this.txtDateEnd.Text) != this.DocumentSerial.DateEnd)
                    {
                        detailsUpdated += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentSerialDateEnd"), this.DocumentSerial.DateEnd != null ? ((DateTime)this.DocumentSerial.DateEnd).ToShortDateString() : "", this.txtDateEnd.Text);
                    }
                    if (this.txtFormat.Text != this.DocumentSerial.Format)
                    {
                        detailsUpdated += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentSerialFormat"), this.DocumentSerial.Format, this.txtFormat.Text);
                    }
                    if (this.txtFormatNumberSeparator.Text != this.DocumentSerial.FormatNumberSeparator)
                    {
                        detailsUpdated += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentSerialFormatNumberSeparator"), this.DocumentSerial.FormatNumberSeparator, this.txtFormatNumberSeparator.Text);
                    }
                    // The old position label is found by appending the stored enum name to the
                    // resource key prefix, which matches the keys used to fill the dropdown.
                    if (Convert.ToByte(this.ddlFormatNumberPosition.SelectedValue) != this.DocumentSerial.FormatNumberPosition)
                    {
                        detailsUpdated += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentSerialFormatNumberPosition"), this.Resource.GetString("DocumentSerialFormatNumberPosition" + (eDocumentSerialFormatNumberPosition)this.DocumentSerial.FormatNumberPosition), this.ddlFormatNumberPosition.SelectedItem.Text);
                    }
                    if (Session[DocumentSerialDocumentTypesEdit.SESSION_NAME_DOCUMENT_SERIAL_DOCUMENT_TYPES] != null)
                    {
                        System.Text.StringBuilder stringBuilderAdded = new System.Text.StringBuilder();
                        System.Text.StringBuilder stringBuilderRemoved = new System.Text.StringBuilder();
                        foreach (DocumentSerialDocumentTypesEdit.cDocumentTypeSerial documentTypeSerial in (List<DocumentSerialDocumentTypesEdit.cDocumentTypeSerial>)Session[DocumentSerialDocumentTypesEdit.SESSION_NAME_DOCUMENT_SERIAL_DOCUMENT_TYPES])
                        {
                            // Rows checked in the popup without an original link count as added,
                            // and unchecked rows that had one count as removed; the save further
                            // down uses the same rule.
                            if (documentTypeSerial.cbMark.Checked && documentTypeSerial.OriginalID == null)
                            {
                                if (stringBuilderAdded.Length > 0)
                                {
                                    stringBuilderAdded.Append(", ");
                                }
                                stringBuilderAdded.Append(documentTypeSerial.DocumentTypeCode);
                            }
                            else if (!documentTypeSerial.cbMark.Checked && documentTypeSerial.OriginalID != null)
                            {
                                if (stringBuilderRemoved.Length > 0)
                                {
                                    stringBuilderRemoved.Append(", ");
                                }
                                stringBuilderRemoved.Append(documentTypeSerial.DocumentTypeCode);
                            }
                        }
                        if (stringBuilderAdded.Length > 0)
                        {
                            detailsUpdated += string.Format("{0}: {1}<br />", this.Resource.GetString("DocumentSerialDocumentTypesAdded"), stringBuilderAdded.ToString());
                        }
                        if (stringBuilderRemoved.Length > 0)
                        {
                            detailsUpdated += string.Format("{0}: {1}<br />", this.Resource.GetString("DocumentSerialDocumentTypesRemoved"), stringBuilderRemoved.ToString());
                        }
                    }
                    if (!string.IsNullOrEmpty(detailsUpdated))
                    {
                        detailsUpdated = this.Resource.GetFormatedString("DocumentSerialChangeUserInfo", CurrentSession.UserAccount.UserName, CurrentSession.UserAccount.UserLogin) + "<br /><br />" + detailsUpdated;
                        this.LogTools.Add(LogTools.eType.Warning, this.Resource.GetFormatedString("DocumentSerialChangeLog", this.DocumentSerial.Designation), detailsUpdated);
                    }
                }
                // A fresh entity makes the save insert a new row; PageOperationID still points at
                // the source series, which the clone branch below reads links from.
                if (this.PageOperation == ePageOperation.Clone)
                {
                    this.DocumentSerial = new DocumentSerial();
                }

                // Without updateAll the format fields are copied only when the format box is
                // enabled, so locked series keep their stored format.
                this.UpdateDocumentSerial(ref DocumentSerial);
                // An ID of zero or less marks a new row, as for insert and clone, and only then is
                // the entity queued for insertion.
                if (this.DocumentSerial.ID <= 0)
                {
                    this.CompanyDatabase.DocumentSerials.InsertOnSubmit(this.DocumentSerial);
                }
                // Saved before the links are written, so a new series has its generated ID for the
                // DocumentTypeSerial rows.
                this.CompanyDatabase.SubmitChanges();

                // A popup selection takes precedence; otherwise a clone copies the source series'
                // links, but only for document types that are still active.
                if (Session[DocumentSerialDocumentTypesEdit.SESSION_NAME_DOCUMENT_SERIAL_DOCUMENT_TYPES] != null)
                {
                    foreach (DocumentSerialDocumentTypesEdit.cDocumentTypeSerial documentTypeSerial in (List<DocumentSerialDocumentTypesEdit.cDocumentTypeSerial>)Session[DocumentSerialDocumentTypesEdit.SESSION_NAME_DOCUMENT_SERIAL_DOCUMENT_TYPES])
                    {
                        if (documentTypeSerial.cbMark.Checked && documentTypeSerial.OriginalID == null)
                        {
                            this.CompanyDatabase.DocumentTypeSerials.InsertOnSubmit(new DocumentTypeSerial { DocumentSerialID = this.DocumentSerial.ID, DocumentTypeID = documentTypeSerial.DocumentTypeID });
                        }
                        else if (!documentTypeSerial.cbMark.Checked && documentTypeSerial.OriginalID != null)
                        {
                            // A link to remove is looked up by its original ID and skipped if it
                            // no longer exists.
                            DocumentTypeSerial toDelete = (from DocumentTypeSerial dts in this.CompanyDatabase.DocumentTypeSerials where dts.ID == documentTypeSerial.OriginalID select dts).SingleOrDefault();
                            if (toDelete != null)
                            {
                                this.CompanyDatabase.DocumentTypeSerials.DeleteOnSubmit(toDelete);
                            }
                        }
                    }
                    this.CompanyDatabase.SubmitChanges();
                }
                else if (this.PageOperation == ePageOperation.Clone)
                {
                    foreach (DocumentTypeSerial dts in from DocumentTypeSerial dts in this.CompanyDatabase.DocumentTypeSerials where dts.DocumentSerialID == this.PageOperationID select dts)
                    {
                        if (dts.DocumentType.IsActive)
                        {
                            this.CompanyDatabase.DocumentTypeSerials.InsertOnSubmit(new DocumentTypeSerial { DocumentSerialID = this.DocumentSerial.ID, DocumentTypeID = dts.DocumentTypeID });
                        }
                    }
                    this.CompanyDatabase.SubmitChanges();
                }

                // Cleared after a successful save so a later edit does not reuse this selection.
                Session.Remove(DocumentSerialDocumentTypesEdit.SESSION_NAME_DOCUMENT_SERIAL_DOCUMENT_TYPES);

                // Closes the window and refreshes the parent list; the flag passed is true only
                // for edits.
                Window.RefreshParentListAndCloseCurrentWindow(this.PageOperation == ePageOperation.Edit);
            }
            catch (Exception ex)
            {
                // Any failure in the checks or saves ends here; nothing is rethrown and the window
                // stays open with a message.
                bool logError = true;
                string message = Resource.GetString("DocumentSerialUpdateError");
                if (ex is System.Data.SqlClient.SqlException)
                {
                    // SQL Server error numbers 2601 and 2627 are reported as a designation already
                    // in use, the only unique clash this message mentions.
                    int sqlErrorNumber = ((System.Data.SqlClient.SqlException)ex).Number;

                    // Violation of UNIQUE KEY constraint
                    if (sqlErrorNumber == 2601 || sqlErrorNumber == 2627)
                    {
                        message = Resource.GetString("DocumentSerialUpdateErrorDesignationInUse");
                        logError = false; // Do not log this error
                    }
                }
                if (logError)
                {
                    this.LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, this.Request));
                }
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), message, false);
            }
        }

        /// <summary>
        /// Copies form values into the given entity; ConfirmForm calls it on the real entity and,
        /// in Portugal, on a temporary copy with updateAll set.
        /// </summary>
        private void UpdateDocumentSerial(ref DocumentSerial documentSerial, bool updateAll = false)
        {
            documentSerial.Designation = this.txtDesignation.Text;
            documentSerial.IsActive = this.cbIsActive.Checked;
            documentSerial.DateBegin = ConvertToDateTime(this.txtDateBegin.Text);
            documentSerial.DateEnd = ConvertToDateTime(this.txtDateEnd.Text);
            // The yearly flag, signing type, format, separator and position are written only when
            // the format box is enabled or updateAll is set, matching the fields Page_Load locks
            // together.
            if (this.txtFormat.Enabled || updateAll)
            {
                documentSerial.Yearly = this.cbYearly.Checked;
                documentSerial.SignDocumentsType = Convert.ToByte(this.ddlSignDocumentsType.SelectedValue);
                documentSerial.Format = this.txtFormat.Text;
                documentSerial.FormatNumberSeparator = this.txtFormatNumberSeparator.Text;
                documentSerial.FormatNumberPosition = Convert.ToByte(this.ddlFormatNumberPosition.SelectedValue);
            }
            // New rows always start with empty visual and SAFT formats and number after serial;
            // existing rows keep their stored values, as the form has no path to change them.
            if (documentSerial.ID <= 0)
            {
                documentSerial.VisualFormat = "";
                documentSerial.VisualFormatNumberSeparator = "";
                documentSerial.VisualFormatNumberPosition = (byte)eDocumentSerialFormatNumberPosition.AfterSerial;
                documentSerial.SAFTFormat = "";
                documentSerial.SAFTFormatNumberSeparator = "";
                documentSerial.SAFTFormatNumberPosition = (byte)eDocumentSerialFormatNumberPosition.AfterSerial;
            }
        }
    }
}
