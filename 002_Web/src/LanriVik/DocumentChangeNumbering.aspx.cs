/*
 * A page for choosing a document type and one of its active serials, showing the last number
 * issued on that serial and letting the user set the next number. Picking a type reloads the
 * serial list. Picking a serial decides which of the year, warehouse and terminal rows are shown,
 * and then the numbering lookup for that exact combination runs again. The Validate methods fill
 * the private selected fields from the dropdowns, and later steps read those fields, so a
 * validation call has to come before they are used. Confirm validates again, may refuse under SAFT
 * rules, and otherwise stores the next number.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Data;
using System.Linq;
using System.Text;

using ZXing;
using ZXing.Common;


using DorneTia;
using static Web.CertificationTools;

namespace Web.LanriVik
{
    /// <summary>
    /// Page state lives in the controls across postbacks; the selected fields are rebuilt on each
    /// request by the Validate methods.
    /// </summary>
    public class DocumentChangeNumbering : WebUIBasePage
    {
        #region State

        /// <summary>
        /// Each of these is reset to null at the start of its Validate method, so a hidden or
        /// unresolved input leaves it null. The numbering queries then match rows whose key is
        /// null.
        /// </summary>
        private DocumentSerial selectedDocumentSerial;
        private DocumentType selectedDocumentType;
        /// <summary>
        /// Stays null whenever the year row is hidden, even though the dropdown still holds a
        /// value.
        /// </summary>
        private int? selectedYear;
        private Warehouse selectedWarehouse;
        private TerminalConfiguration selectedTerminalConfiguration;

        #endregion

        #region Controls

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected Label lblDocumentTypeCode;
        protected DropDownList ddlDocumentType;
        protected CustomValidator cvDocumentType;
        protected Label lblDocumentSerial;
        protected DropDownList ddlDocumentSerial;
        protected CustomValidator cvDocumentSerial;
        protected System.Web.UI.HtmlControls.HtmlTableRow TRYear;
        protected Label lblYear;
        protected DropDownList ddlYear;
        protected CustomValidator cvYear;
        protected System.Web.UI.HtmlControls.HtmlTableRow TRWarehouse;
        protected Label lblWarehouse;
        protected DropDownList ddlWarehouse;
        protected CustomValidator cvWarehouse;
        protected System.Web.UI.HtmlControls.HtmlTableRow TRTerminalConfiguration;
        protected Label lblTerminalConfiguration;
        protected DropDownList ddlTerminalConfiguration;
        protected CustomValidator cvTerminalConfiguration;
        protected System.Web.UI.HtmlControls.HtmlTableRow TRLastDocumentNumber;
        protected Label lblLastDocumentNumber;
        protected Label lblLastDocumentNumberValue;
        protected System.Web.UI.HtmlControls.HtmlTableRow TRNextDocumentNumber;
        protected Label lblNextDocumentNumber;
        protected TextBox txtNextDocumentNumber;
        protected RequiredFieldValidator rfvNextDocumentNumber;
        protected CompareValidator cvNextDocumentNumber;
        protected Web.WebUserControls.wucButton wucButtonConfirm;
        protected Web.WebUserControls.wucButton wucButtonCancel;
        protected Web.WebUserControls.wucMessagePanel wucMessagePanel1;

        #endregion

        public override string PageOptionID
        {
            get { return "utilsDocumentChangeNumbering"; }
        }


        #region Page

        /// <summary>
        /// Both buttons share one handler that switches on the command string. The handlers are
        /// attached during Init, before any postback events are raised.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            this.wucButtonCancel.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);

            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared on every request, so the validation warning only appears for the request
            // that produced it.
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                this.wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);

                // Only active types are listed, ordered by designation. The item value is the ID
                // string that ValidateDocumentType converts back.
                foreach (DocumentType dt in CompanyDatabase.DocumentTypes.Where(dt => dt.IsActive).OrderBy(dt => dt.Designation))
                {
                    ddlDocumentType.Items.Add(new ListItem(String.Format("{0} - {1}", dt.Code, dt.Designation), dt.ID.ToString()));
                }

                foreach (Warehouse w in CompanyDatabase.Warehouses.Where(w => w.IsActive).OrderBy(w => w.Designation))
                {
                    ddlWarehouse.Items.Add(new ListItem(w.Designation, w.ID.ToString()));
                }

                foreach (TerminalConfiguration tc in CompanyDatabase.TerminalConfigurations.Where(tc => tc.IsActive).OrderBy(tc => tc.Designation))
                {
                    ddlTerminalConfiguration.Items.Add(new ListItem(tc.Designation, tc.ID.ToString()));
                }

                // The dropdown lists ten years around the working date's year: for year Y the loop
                // adds Y-5 through Y+4, because the upper bound is exclusive.
                int year = Global.GetCurrentWorkingDate(generalConfiguration,
                    CurrentSession.TerminalConfiguration, CurrentSession.Company).Year; 
                
                for (int i = year - 5; i < year + 5; i++)
                {
                    ddlYear.Items.Add(new ListItem(i.ToString(), i.ToString()));
                }

                // Loads the serials for the first listed type. That path already ends by running
                // the serial handler, so the call below runs it a second time after the warning.
                BindForm();

                // The SAFT warning is raised only on the first load, not on later postbacks.
                if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry))
                {
                    MessageBox.Show(
                    this,
                    "DocumentChangeNumberingCertificationWarning",
                    "",
                        Resource.GetString("DocumentChangeNumberingCertificationWarning"),
                    "",
                    MessageBox.eButtons.OK,
                    MessageBox.eIcon.Warning,
                    false,
                    "",
                    false,
                    true,
                    0,
                    0);
                }

                ddlDocumentSerial_SelectedIndexChanged(null, null);
            }

            // Pressing Escape runs the window close script.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void BindForm()
        {
            this.ddlDocumentType.Focus();
            // The handler ignores its arguments, so it is called directly with nulls.
            ddlDocumentType_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Resolves the type again, empties the serial list and refills it through BFDocumentType,
        /// passing the current working date. If no type resolves, the list stays empty and the
        /// serial handler's validation then fails.
        /// </summary>
        private void RefreshDocumentSerials()
        {
            ValidateDocumentType();

            this.ddlDocumentSerial.Items.Clear();

            if (selectedDocumentType != null)
            {
                Web.BusinessFunctions.BFDocumentType BF = new Web.BusinessFunctions.BFDocumentType(CompanyDatabase);
                BF.FillWithActiveSerials(
                    CurrentSession.ApplicationInfo,
                    ref this.ddlDocumentSerial,
                    this.selectedDocumentType.ID,
                    Global.GetCurrentWorkingDate(this.generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company),
                    null);
            }

            ddlDocumentSerial_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// The selected value goes through ConvertToIntNull and is matched against type IDs.
        /// SingleOrDefault gives null when nothing matches and throws if more than one row has the
        /// ID. The CustomValidator is flagged to match the result.
        /// </summary>
        private bool ValidateDocumentType()
        {
            this.selectedDocumentType = null;

            if (ddlDocumentType.SelectedIndex >= 0)
            {
                this.selectedDocumentType = CompanyDatabase.DocumentTypes.Where(dt => dt.ID == WebUIBaseDefinitions.ConvertToIntNull(ddlDocumentType.SelectedValue)).SingleOrDefault();
            }

            cvDocumentType.IsValid = selectedDocumentType != null;

            return selectedDocumentType != null;
        }

        /// <summary>
        /// Works the same way as ValidateDocumentType, but for serials.
        /// </summary>
        private bool ValidateDocumentSerial()
        {
            this.selectedDocumentSerial = null;

            if (this.ddlDocumentSerial.SelectedIndex >= 0)
            {
                this.selectedDocumentSerial = CompanyDatabase.DocumentSerials.Where(ds => ds.ID == WebUIBaseDefinitions.ConvertToIntNull(ddlDocumentSerial.SelectedValue)).SingleOrDefault();
            }

            cvDocumentSerial.IsValid = selectedDocumentSerial != null;

            return selectedDocumentSerial != null;
        }

        /// <summary>
        /// A hidden year row counts as valid and leaves selectedYear null. The lookup then searches
        /// for numbering rows without a year.
        /// </summary>
        private bool ValidateYear()
        {
            this.selectedYear = null;
            cvYear.IsValid = true;

            if (TRYear.Visible)
            {
                selectedYear = WebUIBaseDefinitions.ConvertToIntNull(this.ddlYear.SelectedValue);
                cvYear.IsValid = selectedYear.HasValue;
                return cvYear.IsValid;
            }

            return true;
        }

        /// <summary>
        /// Same rule as the year: a hidden warehouse row is valid and leaves the field null.
        /// </summary>
        private bool ValidateWarehouse()
        {
            this.selectedWarehouse = null;
            cvWarehouse.IsValid = true;

            if (TRWarehouse.Visible)
            {
                this.selectedWarehouse = CompanyDatabase.Warehouses.Where(w => w.ID == WebUIBaseDefinitions.ConvertToIntNull(ddlWarehouse.SelectedValue)).SingleOrDefault();

                cvWarehouse.IsValid = selectedWarehouse != null;
                return cvWarehouse.IsValid;
            }

            return true;
        }

        /// <summary>
        /// Same rule again for the terminal row.
        /// </summary>
        private bool ValidateTerminalConfiguration()
        {
            this.selectedTerminalConfiguration = null;
            cvTerminalConfiguration.IsValid = true;

            if (TRTerminalConfiguration.Visible)
            {
                this.selectedTerminalConfiguration = CompanyDatabase.TerminalConfigurations.Where(tc => tc.ID == WebUIBaseDefinitions.ConvertToIntNull(ddlTerminalConfiguration.SelectedValue)).SingleOrDefault();

                cvTerminalConfiguration.IsValid = selectedTerminalConfiguration != null;
                return cvTerminalConfiguration.IsValid;
            }

            return true;
        }

        #endregion

        #region Events

        protected void ddlDocumentType_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshDocumentSerials();
        }

        /// <summary>
        /// If no serial resolves, the method returns before touching visibility, so the rows keep
        /// their previous state.
        /// </summary>
        protected void ddlDocumentSerial_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!ValidateDocumentSerial())
            {
                return;
            }

            // Visibility is set before the refresh below, because the Validate methods use Visible
            // to decide whether an input takes part in the numbering key.
            this.TRYear.Visible = false;
            this.TRWarehouse.Visible = false;
            this.TRTerminalConfiguration.Visible = false;
            this.TRLastDocumentNumber.Visible = false;
            this.TRNextDocumentNumber.Visible = false;

            if (selectedDocumentSerial.Yearly)
            {
                TRYear.Visible = true;
                // A yearly serial defaults to the working date's year.
                Global.SetSafeDropdownValue(ref ddlYear, Global.GetCurrentWorkingDate(this.generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).Year);
            }

            if (Web.BusinessFunctions.BFDocumentNumbering.DocumentSerialHasMacro(selectedDocumentSerial, eTextMacro.SerialFormatWarehouseSuffix))
            {
                TRWarehouse.Visible = true;
                // The warehouse defaults to the one in the session terminal's service zone.
                Global.SetSafeDropdownValue(ref ddlWarehouse, CurrentSession.TerminalConfiguration.ServiceZone.WarehouseID);
            }

            if (Web.BusinessFunctions.BFDocumentNumbering.DocumentSerialHasMacro(selectedDocumentSerial, eTextMacro.SerialFormatTerminalNumber))
            {
                TRTerminalConfiguration.Visible = true;
                // The terminal defaults to the session's own terminal configuration.
                Global.SetSafeDropdownValue(ref ddlTerminalConfiguration, CurrentSession.TerminalConfiguration.ID);
            }

            RefreshNumberingForCurrentSelectedSettings();
        }

        protected void ddlYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshNumberingForCurrentSelectedSettings();
        }

        protected void ddlWarehouse_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshNumberingForCurrentSelectedSettings();
        }

        protected void ddlTerminalConfiguration_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshNumberingForCurrentSelectedSettings();
        }

        /// <summary>
        /// Rebuilds the last-number label and next-number box for the current type, serial, year,
        /// warehouse and terminal combination, hiding both rows while the inputs are invalid.
        /// </summary>
        private void RefreshNumberingForCurrentSelectedSettings()
        {
            this.TRLastDocumentNumber.Visible = false;
            this.TRNextDocumentNumber.Visible = false;

            if (!ValidateFields())
            {
                // The window is shrunk to fit the form without the two number rows.
                this.Window.Resize(450, 210);
                return;
            }

            this.TRLastDocumentNumber.Visible = true;
            this.TRNextDocumentNumber.Visible = true;

            // For a SAFT country with a non-regular utilization type, the year row is shown even
            // when the serial is not yearly. This runs after ValidateFields, so a row shown only
            // here takes part in validation from the next request on, not in the lookup below.
            this.TRYear.Visible = selectedDocumentSerial.Yearly || (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && selectedDocumentType.SAFTUtilizationType != (byte)eSAFTDocumentUtilizationType.Regular);

            this.Window.Resize(450, 240);

            // These defaults stay in place when no numbering row matches: an empty last number and
            // 1 as the next number.
            lblLastDocumentNumberValue.Text = "";
            txtNextDocumentNumber.Text = "1";

            // Each key is matched exactly, and a null key matches only rows where that column is
            // null. For example, a serial without the warehouse macro only finds rows with no
            // warehouse.
            var documentNumbering = CompanyDatabase.DocumentNumberings.Where(dn => dn.DocumentTypeID == selectedDocumentType.ID && dn.DocumentSerialID == selectedDocumentSerial.ID);
            if (selectedYear != null)
            {
                documentNumbering = documentNumbering.Where(dn => dn.Year == selectedYear);
            }
            else
            {
                documentNumbering = documentNumbering.Where(dn => dn.Year == null);
            }

            if (selectedWarehouse != null)
            {
                documentNumbering = documentNumbering.Where(dn => dn.WarehouseID == selectedWarehouse.ID);
            }
            else
            {
                documentNumbering = documentNumbering.Where(dn => dn.WarehouseID == null);
            }

            if (selectedTerminalConfiguration != null)
            {
                documentNumbering = documentNumbering.Where(dn => dn.TerminalID == selectedTerminalConfiguration.ID);
            }
            else
            {
                documentNumbering = documentNumbering.Where(dn => dn.TerminalID == null);
            }

            // Last and next numbers are read only when a numbering row already exists for this
            // exact combination.
            if (documentNumbering.Any())
            {
                Web.BusinessFunctions.BFDocument BF = new Web.BusinessFunctions.BFDocument(CompanyDatabase, generalConfiguration);

                lblLastDocumentNumberValue.Text = "";
                
                DocumentHeader lastDocumentHeader = BF.GetLastDocumentHeaderOnSerial(selectedDocumentSerial, CurrentSession.CompanyCertificationCountry, selectedDocumentType.ID, selectedYear, selectedWarehouse?.ID, selectedTerminalConfiguration?.ID);
                long lastDocumentHeaderDocumentNumber;
                string lastDocumentHeaderSerialNumber;

                // The label is filled only when a last document exists and its number and serial
                // can be extracted. It is formatted in the Visual style.
                if (lastDocumentHeader != null && BF.ExtractDocumentNumberAndSerial(CurrentSession.CompanyCertificationCountry, lastDocumentHeader, out lastDocumentHeaderDocumentNumber, out lastDocumentHeaderSerialNumber))
                {
                    lblLastDocumentNumberValue.Text = BF.FormatDocumentNumber(selectedDocumentSerial, lastDocumentHeaderDocumentNumber, lastDocumentHeaderSerialNumber, eDocumentSerialFormatType.Visual);
                }

                long nextDocumentNumber;
                string nextDocumentSerial;
                int dummy;
                // With no year selected, the working date's year is passed. The result is used
                // only when the returned string is non-empty, and only the numeric out value is
                // shown. PeekFinal is the processing type passed, and the last out value is
                // discarded.
                if (!String.IsNullOrEmpty(BF.GetNextDocumentNumber(selectedDocumentSerial, selectedDocumentType, CurrentSession.CompanyCertificationCountry, selectedYear ?? Global.GetCurrentWorkingDate(this.generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).Year, selectedWarehouse, selectedTerminalConfiguration, eDocumentNumberingProcessingType.PeekFinal, eDocumentSerialFormatType.Visual, out nextDocumentNumber, out nextDocumentSerial, out dummy)))
                {
                    txtNextDocumentNumber.Text = nextDocumentNumber.ToString();
                }
            }
            
        }

        /// <summary>
        /// Runs every validator without stopping at the first failure, so each CustomValidator gets
        /// its state and a single general warning is shown.
        /// </summary>
        private bool ValidateFields()
        {
            bool isValid = true;

            if (!ValidateDocumentType())
            {
                isValid = false;
            }

            if (!ValidateDocumentSerial())
            {
                isValid = false;
            }

            if (!ValidateYear())
            {
                isValid = false;
            }

            if (!ValidateWarehouse())
            {
                isValid = false;
            }

            if (!ValidateTerminalConfiguration())
            {
                isValid = false;
            }

            if (!isValid)
            {
                this.wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);
            }

            return isValid;
        }

        #endregion

        /// <summary>
        /// Only the Confirm and Cancel commands are handled; any other command is ignored.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm":
                    ConfirmForm();
                    break;
                case "Cancel":
                    this.Window.Close();
                    break;
            }
        }

        /// <summary>
        /// Validates again, so the selected fields match the dropdowns as posted, before anything
        /// is written.
        /// </summary>
        private void ConfirmForm()
        {
            if (!ValidateFields())
            {
                return;
            }

            long numberToSet;

            // Validar se é utilizado SAFT e ver se o documento a emitir pertence a uma série já utilizada.
            if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && selectedDocumentType.EntityType == (byte)eEntityType.Customer &&
                (selectedDocumentType.TransactionType == (byte)eTransactionType.Standard || selectedDocumentType.TransactionType == (byte)eTransactionType.Transfer))
            {
                // Looks up the last document on the same combination of type, serial, year,
                // warehouse and terminal. If it carries a non-empty hash, an error box is shown
                // and nothing is changed.
                DocumentHeader lastDocument = new Web.BusinessFunctions.BFDocument(CompanyDatabase, generalConfiguration).GetLastDocumentHeaderOnSerial(selectedDocumentSerial, CurrentSession.CompanyCertificationCountry, selectedDocumentType.ID, selectedYear, selectedWarehouse?.ID, selectedTerminalConfiguration?.ID);

                if (lastDocument != null && lastDocument.Hash != null && lastDocument.Hash.Length > 0)
                {
                    MessageBox.Show(
                    this,
                    "DocumentChangeNumberingCertificationCantUpdate",
                    "",
                        Resource.GetString("DocumentChangeNumberingCertificationCantUpdate"),
                    "",
                    MessageBox.eButtons.OK,
                    MessageBox.eIcon.Error,
                    false,
                    "",
                    false,
                    true,
                    0,
                    0);

                    return;
                }
            }

            // Text that does not parse as a long saves nothing and shows no message.
            if (long.TryParse(txtNextDocumentNumber.Text, out numberToSet))
            {
                // Stores the number with the same nullable key combination used by the lookup, so
                // hidden inputs are saved as null.
                new Web.BusinessFunctions.BFDocument(CompanyDatabase, generalConfiguration).SetNextDocumentNumber(selectedDocumentType.ID, selectedYear, selectedWarehouse?.ID, selectedTerminalConfiguration?.ID, selectedDocumentSerial.ID, numberToSet);

                // The success box carries the clean close script, so the window closes after the
                // message.
                MessageBox.Show(
                    this,
                    "DocumentChangeNumberingUpdated",
                    "",
                        Resource.GetString("DocumentChangeNumberingUpdated"),
                    "",
                    MessageBox.eButtons.OK,
                    MessageBox.eIcon.Information,
                    false,
                    this.Window.GetCleanCloseScript(this.Window.ID),
                    false,
                    true,
                    0,
                    0);
            }
        }
    }
}
