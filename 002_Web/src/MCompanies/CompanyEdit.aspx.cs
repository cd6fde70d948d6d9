/*
 * Serves a form that inserts, clones or edits one company record, including the SQL Server
 * database that holds the company's data. OnInit loads the record into the shared company field
 * before Page_Load runs, so both the first-request binding and the postback handlers work on it.
 * On the first request, BindForm copies the record into the controls. The tab strip is rebuilt on
 * every request. Confirming runs ConfirmForm, which validates in a fixed order, checks or creates
 * the company database through CheckCompanyDatabase, copies the controls back into company and
 * submits. When the tax payer ID of the session's own registered company changes, confirmation
 * first goes through a Yes/No/Cancel box whose buttons post back to one of two link handlers.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Web.BusinessFunctions;
using ValleBex;
using DorneTia;
using Web.WebUserControls;
using static Web.ResourceTools;
using MessageBox = Web.MessageBox;
using eMessageBoxButtons = Web.MessageBox.eButtons;
using eMessageBoxIcon = Web.MessageBox.eIcon;
using eMessageBoxButton = Web.MessageBox.eButton;
using cMessageBoxResponseAction = Web.MessageBox.cResponseAction;

namespace Web.MCompanies
{
    public partial class CompanyEdit : WebUIBasePage
    {
        public override string PageOptionID { get { return "companyFiles"; } }

        /// <summary>
        /// The record being edited. It starts as an unsaved instance and LoadCompany replaces it
        /// with the stored row when the page ID matches one. ConfirmForm writes the form into it
        /// and submits it. For Clone, ConfirmForm swaps in a fresh instance so the source row is
        /// left unchanged.
        /// </summary>
        private ValleBex.Company company = new ValleBex.Company();

        #region Tabs
        /// <summary>
        /// These values serve as tab identifiers and, in ConfirmForm, as
        /// MultiView1.ActiveViewIndex. Each value is therefore a fixed view index, even when the
        /// SAFT or BankDetails tab is left out of the tab strip.
        /// </summary>
        private enum eTab
        {
            Generic = 0,
            Contact = 1,
            SAFT = 2,
            Database = 3,
            BankDetails = 4,
        }
        #endregion

        /// <summary>
        /// The click handler is attached before base initialisation. LoadCompany runs here so that
        /// company is already filled when Page_Load and the later postback event handlers read it,
        /// and it is reloaded from the database on every request.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);

            base.OnInit(e);

            LoadCompany();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            if (Global.ApplicationWorkingModel == eApplicationWorkingModel.SaaS)
            {
                Window.Close();
                Response.End();
                return;
            }
            
            // Binding runs only on the first request, so on a postback the values the user typed
            // are kept rather than overwritten from the stored record.
            if (!IsPostBack)
            {
                Global.FillSAFTLocations(Resource, ref ddlSAFTLocation);

                // There are two SEPA formats, with the values "0" and "1". Each label's resource
                // key is built by appending the byte, for example "SEPAFileFormat1".
                ddlSEPAFileFormat.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("SEPAFileFormat" + (byte)0), ((byte)0).ToString()));
                ddlSEPAFileFormat.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("SEPAFileFormat" + (byte)1), ((byte)1).ToString()));

                // The license-company choice exists only when editing the company numbered 0. Its
                // first entry has the value "0", which ConfirmForm stores as a null
                // LicenseCompanyID.
                if (PageOperation == ePageOperation.Edit && company.Number == 0)
                {
                    ddlLicenseCompany.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("CompanyLicenseCompanyNotAvailable"), "0"));

                    foreach (ValleBex.Company optCompany in Database.Companies.Where(c => c.Number != 0 && c.IsActive).OrderBy(c => c.Number))
                    {
                        // A status that fails to decrypt or convert stays NotDefined, so that
                        // company is left out of the list.
                        cApplicationInfo.eStatus AppStatus = cApplicationInfo.eStatus.NotDefined;
                        try { AppStatus = (cApplicationInfo.eStatus)Convert.ToByte(Encryption.GenericDecryptWithKey(optCompany.LicenseStatus)); }
                        catch { }

                        if (AppStatus == cApplicationInfo.eStatus.FullRegistered || AppStatus == cApplicationInfo.eStatus.Demonstration)
                        {
                            // The number is padded to four digits, so company 7 shows as "0007 - "
                            // followed by its commercial designation; the value is the company ID.
                            ddlLicenseCompany.Items.Add(new System.Web.UI.WebControls.ListItem(string.Format("{0:#0000} - {1}", optCompany.Number, optCompany.ComercialDesignation), optCompany.ID.ToString()));
                        }
                    }
                }
                else
                {
                    TRLicenseCompany.Visible = false;
                }

                wucButtonConfirm.InitButton("Confirm", string.Empty, wucButton.eType.Normal);
                wucButtonCancel.InitButton("Cancel", string.Empty, wucButton.eType.Normal);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Without edit rights the confirm button is hidden and the cancel button is
                // relabelled, leaving only a way to close the window.
                if (PageOptionAccess.CanEdit == false)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                var AjaxImage = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (AjaxImage != null)
                {
                    AjaxImage.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                BindForm();

                // The remove-password option is offered for Edit and also for Clone, since only
                // Insert hides it.
                TABLERemovePassword.Visible = PageOperation != WebUIBasePage.ePageOperation.Insert;

                // When editing the company the session is working in, the active flag and every
                // connection field are locked. ConfirmForm also skips the database check and the
                // connection fields in this same case.
                if (PageOperation == ePageOperation.Edit && PageOperationID == CurrentSession.Company.ID)
                {
                    cbIsActive.Enabled = false;

                    cbUseDefaultServerConnection.Enabled = false;
                    txtServerAddress.Enabled = false;
                    ddlServerAuthenticationType.Enabled = false;
                    txtServerUsername.Enabled = false;
                    txtServerPassword.Enabled = false;
                    cbRemovePassword.Enabled = false;
                    txtDatabaseName.Enabled = false;
                }

                // For the company numbered 0, the commercial designation and the active flag
                // cannot be changed.
                if (PageOperation == ePageOperation.Edit && company.Number == 0)
                {
                    txtComercialDesignation.Enabled = false;
                    cbIsActive.Enabled = false;
                }

                // The default-connection checkbox can only be changed when external databases are
                // allowed and database editing is not blocked.
                if (Global.GetConfigAppSettings("AllowExternalDatabases") != "1" || Global.GetConfigAppSettings("BlockEditingCompanyDatabase") == "1")
                {
                    cbUseDefaultServerConnection.Enabled = false;
                }

                if (Global.GetConfigAppSettings("BlockEditingCompanyDatabase") == "1")
                {
                    txtDatabaseName.Enabled = false;
                }

                // This runs after the locks above. It enables the server fields only when the
                // default connection is unchecked, and it leaves them untouched for the session's
                // own company.
                CheckConnectionFields();

                hlCVAddressCode.NavigateUrl = CertificationTools.GetCVAddressURL("..");
                imgCVAddressCode.ImageUrl = CurrentSession.Style.ImagesPath + "url.png";
            }

            // This runs on every request so that the tooltip follows the current country code; a
            // Portugal code gets its own resource key.
            if (txtCountryCode.Text.ToUpper() == CertificationTools.GetCountryCode(CertificationTools.eCertificationCountry.Portugal))
            {
                lblWorkingDateTimeZoneAddHour.ToolTip = "CompanyWorkingDateTimeZoneAddHourPT";
            }
            else
            {
                lblWorkingDateTimeZoneAddHour.ToolTip = "CompanyWorkingDateTimeZoneAddHour";
            }
            ResourceTools.UpdateLabelResource(Resource, lblWorkingDateTimeZoneAddHour);

            // Besides refreshing the country label, this resets the country validator and shows
            // the Cape Verde address-code row to match the current code.
            UpdateDesignationsFromCode();

            // Tabs are rebuilt on every request because they depend on the country code and the
            // license. The SAFT tab appears only for countries with SAFT, and the bank details tab
            // only when SEPA export is licensed.
            wucTabView1.multiview = MultiView1;

            var Tabs = new List<wucTabView.cTab>();
            Tabs.Add(new wucTabView.cTab("|CompanyTabGeneric", (byte)eTab.Generic));
            Tabs.Add(new wucTabView.cTab("|CompanyTabContact", (byte)eTab.Contact));

            if (CertificationTools.HasSAFT(CertificationTools.GetCertificationCountry(txtCountryCode.Text)))
            {
                Tabs.Add(new wucTabView.cTab("|CompanyTabSAFT", (byte)eTab.SAFT));
            }

            Tabs.Add(new wucTabView.cTab("|CompanyTabDatabase", (byte)eTab.Database));

            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ExportSEPA))
            {
                Tabs.Add(new wucTabView.cTab("|CompanyTabBankDetails", (byte)eTab.BankDetails));
            }

            wucTabView1.AddTabs(Tabs.ToArray());

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Reuses the country-code handler, which ignores its sender and event arguments, so
        /// passing nulls is enough.
        /// </summary>
        private void UpdateDesignationsFromCode()
        {
            txtCountryCode_TextChanged(null, null);
        }

        #region Loads
        /// <summary>
        /// With an ID that matches no row, company stays the fresh instance. With no ID at all, the
        /// new company defaults to active.
        /// </summary>
        private void LoadCompany()
        {
            if (PageOperationID != null)
            {
                var CompanyResult = Database.Companies.Where(Company => Company.ID == PageOperationID);

                if (CompanyResult.Any())
                {
                    company = CompanyResult.First();
                }
            }
            else
            {
                company.IsActive = true;
            }
        }

        /// <summary>
        /// For Insert and Clone, the proposed number is the highest existing number plus one, or 1
        /// when there are no companies; existing numbers 0, 3 and 5 give 6. The defaults set on
        /// company here only feed the controls, since a Clone is saved from a fresh instance.
        /// </summary>
        private void BindForm()
        {
            if (PageOperation == WebUIBasePage.ePageOperation.Insert || PageOperation == WebUIBasePage.ePageOperation.Clone)
            {
                txtNumber.Text = "1";

                var CompaniesTopNumber = Database.Companies.OrderByDescending(c => c.Number).Take(1);
                if (CompaniesTopNumber.Any()) { txtNumber.Text = (CompaniesTopNumber.First().Number + 1).ToString(); }

                txtNumber.Focus();

                company.UseDefaultServerConnection = true;
                company.Year = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).Year;
                // GetDefaultDatabaseName reads txtNumber, so it must run after the proposed number
                // has been written there.
                company.DatabaseName = GetDefaultDatabaseName();

                if (PageOperation == ePageOperation.Insert)
                {
                    // A new company is prefilled with the software company details for the
                    // certification country of the default country code.
                    var SoftwareCompany = CertificationTools.GetSoftwareCompany(CertificationTools.GetCertificationCountry(Web.BusinessFunctions.BFCountry.GetDefaultCountryCode()));
                    company.ComercialDesignation = SoftwareCompany.ComercialDesignation;
                    company.RegisterDesignation = SoftwareCompany.RegisterDesignation;
                    company.ComercialRegistration = SoftwareCompany.ComercialRegistration;
                    company.TaxPayerID = SoftwareCompany.TaxPayerID;
                    company.Address = SoftwareCompany.Address;
                    company.Location = SoftwareCompany.Location;
                    company.ZipCode = SoftwareCompany.ZipCode;

                    company.SAFTLocation = (byte)eSAFTLocation.NotDefined;
                    company.WorkingDateTimeZoneAddHour = 0;
                    company.SEPAFileFormat = (byte)eSEPAFileFormat.XML;

                    DorneTia.Country DefaultCountry = new BFCountry(CompanyDatabase).GetDefaultCountry();
                    if (DefaultCountry != null)
                    {
                        company.CountryID = DefaultCountry.ID;
                    }
                }
                
                // The database assign-type row is shown for Insert and Clone unless database
                // editing is blocked. Edit always hides it.
                TRDatabaseAssignType.Visible = Global.GetConfigAppSettings("BlockEditingCompanyDatabase") != "1";
            }
            else
            {
                txtNumber.Text = company.Number.ToString();
                txtNumber.Enabled = false;
                TRDatabaseAssignType.Visible = false;
                txtComercialDesignation.Focus();
            }

            txtComercialDesignation.Text = company.ComercialDesignation;
            cbIsActive.Checked = company.IsActive;
            txtRegisterDesignation.Text = company.RegisterDesignation;
            txtComercialRegistration.Text = company.ComercialRegistration;
            txtTaxPayerID.Text = company.TaxPayerID;
            txtYear.Text = company.Year.ToString();
            txtAddress.Text = company.Address;
            txtLocation.Text = company.Location;
            txtZipCode.Text = company.ZipCode;
            txtCVAddressCode.Text = company.CVAddressCode;
            txtPhone.Text = company.Phone;
            txtMobilePhone.Text = company.MobilePhone;
            txtFax.Text = company.Fax;
            txtEmail.Text = company.Email;
            txtWebPage.Text = company.WebPage;

            Global.SetSafeDropdownValue(ref ddlSAFTLocation, (int?)company.SAFTLocation);
            // An empty tax entity is shown as the default ExportSAFTTaxEntity resource text, and
            // ConfirmForm saves the same default.
            txtSAFTaxEntity.Text = !string.IsNullOrEmpty(company.SAFTaxEntity) ? company.SAFTaxEntity : Resource.GetString("ExportSAFTTaxEntity");

            cbUseDefaultServerConnection.Checked = company.UseDefaultServerConnection;
            txtServerAddress.Text = company.ServerAddress;
            Global.SetSafeDropdownValue(ref ddlServerAuthenticationType, company.ServerAuthenticationType);
            txtServerUsername.Text = company.ServerUsername;
            txtDatabaseName.Text = company.DatabaseName;

            txtWorkingDateTimeZoneAddHour.Text = company.WorkingDateTimeZoneAddHour.ToString();

            txtIBAN.Text = (string.IsNullOrEmpty(company.IBAN) ? "" : company.IBAN);
            txtSWIFT.Text = (string.IsNullOrEmpty(company.SWIFT) ? "" : company.SWIFT);
            Global.SetSafeDropdownValue(ref ddlSEPAFileFormat, (int)company.SEPAFileFormat);

            DorneTia.Country CompanyCountry = null;
            // The country code box is filled only when the record has a positive CountryID;
            // otherwise it stays empty.
            if (company.CountryID > 0)
            {
                CompanyCountry = CompanyDatabase.Countries.Where(c => c.ID == company.CountryID).First();
            }

            if (CompanyCountry != null)
            {
                txtCountryCode.Text = CompanyCountry.Code;
            }



            // The stored license company is preselected only when one is set; otherwise the "0"
            // entry stays selected.
            if (PageOperation == ePageOperation.Edit && company.Number == 0)
            {
                if (company.LicenseCompanyID != null)
                {
                    Global.SetSafeDropdownValue(ref ddlLicenseCompany, company.LicenseCompanyID);
                }
            }
        }
        #endregion

        protected void cbUseDefaultServerConnection_CheckedChanged(object sender, EventArgs e)
        {
            CheckConnectionFields();
        }

        /// <summary>
        /// For the session's own company nothing changes, so the locks set in Page_Load survive the
        /// checkbox postback.
        /// </summary>
        private void CheckConnectionFields()
        {
            if (PageOperation != ePageOperation.Edit || PageOperationID != CurrentSession.Company.ID)
            {
                txtServerAddress.Enabled = !cbUseDefaultServerConnection.Checked;
                ddlServerAuthenticationType.Enabled = !cbUseDefaultServerConnection.Checked;
                txtServerUsername.Enabled = !cbUseDefaultServerConnection.Checked;
                txtServerPassword.Enabled = !cbUseDefaultServerConnection.Checked;
                cbRemovePassword.Enabled = !cbUseDefaultServerConnection.Checked;
            }
        }

        /// <summary>
        /// A changed number regenerates the default database name only for Insert and Clone,
        /// because the name of an existing company is not derived from here.
        /// </summary>
        protected void txtNumber_TextChanged(object sender, EventArgs e)
        {
            if (PageOperation == ePageOperation.Insert || PageOperation == ePageOperation.Clone)
            {
                txtDatabaseName.Text = GetDefaultDatabaseName();
            }
        }

        /// <summary>
        /// Fills the configured format with the number in txtNumber; a format of "Company{0}" with
        /// the number 12 gives "Company12". Text that is not numeric makes Convert.ToInt32 throw.
        /// </summary>
        private string GetDefaultDatabaseName()
        {
            return string.Format(Global.GetConfigAppSettings("CompanyDatabaseDefaultNameFormat"), Convert.ToInt32(txtNumber.Text));
        }

        /// <summary>
        /// A non-empty code is upper-cased and looked up; an unknown code clears the label and
        /// marks cvCountryCode invalid. An empty code leaves the label and validator as they were.
        /// The Cape Verde row visibility is always recomputed.
        /// </summary>
        protected void txtCountryCode_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtCountryCode.Text))
            {
                txtCountryCode.Text = txtCountryCode.Text.ToUpper();
                lblCountryDesignation.Text = "";

                cvCountryCode.IsValid = true;
                DorneTia.Country Country = CompanyDatabase.Countries.SingleOrDefault(c => c.Code == txtCountryCode.Text);
                if (Country != null)
                {
                    lblCountryDesignation.Text = Country.Designation;
                }
                else
                {
                    cvCountryCode.IsValid = false;
                }
            }

            TRCVAddressCode.Visible = CertificationTools.GetCertificationCountry(txtCountryCode.Text) == CertificationTools.eCertificationCountry.CapeVerde;
        }

        private void wucButton_OnCommand(string Command, string Argument)
        {
            // The warning path applies only when editing the session's own company whose license
            // decrypts to FullRegistered while the typed tax payer ID differs from the registered
            // one. If decryption fails, the flag stays false and the form is saved directly.
            if (Command == "Confirm")
            {
                bool CausesIssueWithCAEClaveNumber = false;
                if (PageOperation == ePageOperation.Edit && company.ID == CurrentSession.Company.ID)
                {
                    try
                    {
                        CausesIssueWithCAEClaveNumber =
                            Convert.ToByte(Encryption.GenericDecryptWithKey(company.LicenseStatus)) ==
                            (int)cApplicationInfo.eStatus.FullRegistered &&
                            txtTaxPayerID.Text != CurrentSession.ApplicationInfo.Registration.TaxPayerID;
                    }
                    catch { }
                }


                if (CausesIssueWithCAEClaveNumber)
                {
                    // Yes posts back to lbConfirmAndChangeTaxPayerID and No to
                    // lbConfirmButDontChangeTaxPayerID. Cancel has no action, so nothing is saved.
                    MessageBox.Show(this, "CompanyConfirmChangingTaxPayerID", "", Resource.GetString("CompanyConfirmChangingTaxPayerID"), "", MessageBox.eButtons.YesNoCancel, MessageBox.eIcon.Warning,
                        false, new System.Collections.Generic.List<MessageBox.cResponseAction> { new cMessageBoxResponseAction(eMessageBoxButton.Yes, lbConfirmAndChangeTaxPayerID), new cMessageBoxResponseAction(eMessageBoxButton.No, lbConfirmButDontChangeTaxPayerID) } );
                }
                else
                {
                    if (ConfirmForm(true))
                    {
                        // Closes the window and refreshes the parent list, passing true when an
                        // existing record was edited.
                        Window.RefreshParentListAndCloseCurrentWindow(PageOperation == ePageOperation.Edit);
                    }
                }
            }
        }

        /// <summary>
        /// Saves with the new tax payer ID. For the session's own company, the main window is
        /// refreshed and the progress element is shown instead of closing the form.
        /// </summary>
        protected void lbConfirmAndChangeTaxPayerID_Click(object sender, EventArgs e)
        {
            if (ConfirmForm(true))
            {
                if (company.ID == CurrentSession.Company.ID)
                {
                    Window.RefreshMain("document.getElementById('" + UpdateProgress1.ClientID + "').style.display='block';", false);
                }
                else
                {
                    Window.RefreshParentListAndCloseCurrentWindow(PageOperation == ePageOperation.Edit);
                }
            }
        }

        /// <summary>
        /// Saves every other field while keeping the stored tax payer ID, because ConfirmForm is
        /// told not to copy it.
        /// </summary>
        protected void lbConfirmButDontChangeTaxPayerID_Click(object sender, EventArgs e)
        {
            if (ConfirmForm(false))
            {
                Window.RefreshParentListAndCloseCurrentWindow(PageOperation == ePageOperation.Edit);
            }
        }

        /// <summary>
        /// Validates in order: address, country, SAFT rules, Cape Verde contact data, SEPA bank
        /// data, duplicate database access and, finally, the database connection or creation. The
        /// first failure shows its message, switches to the tab holding the field and returns
        /// false. Only after every check passes are the controls copied into company and saved; any
        /// exception is reported and yields false.
        /// </summary>
        private Boolean ConfirmForm(bool UpdateTaxPayerID)
        {
            try
            {
                txtComercialDesignation.Text = ExtensionsExtensionMethods.RemoveExtraSpaces(txtComercialDesignation.Text);
                txtRegisterDesignation.Text = ExtensionsExtensionMethods.RemoveExtraSpaces(txtRegisterDesignation.Text);

                txtAddress.Text = ExtensionsExtensionMethods.RemoveExtraSpaces(txtAddress.Text);
                // The address is required after extra spaces are removed, so a value of spaces
                // only fails.
                if (!txtAddress.Text.HasContent())
                {
                    rfvAddress.IsValid = false;
                    txtAddress.Focus();
                    MultiView1.ActiveViewIndex = (int)eTab.Generic;
                    return false;
                }

                DorneTia.Country CompanyCountry = null;
                // The code is matched upper-cased. An empty or unknown code leaves CompanyCountry
                // null, which the next step rejects.
                if (!string.IsNullOrEmpty(txtCountryCode.Text))
                {
                    var CountryResult = CompanyDatabase.Countries.Where(c => c.Code == txtCountryCode.Text.ToUpper());
                    if (CountryResult.Any())
                    {
                        CompanyCountry = CountryResult.First();
                    }
                }

                if (CompanyCountry == null)
                {
                    cvCountryCode.IsValid = false;
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("CompanyInvalidCountryCode"));
                    MultiView1.ActiveViewIndex = (int)eTab.Generic;
                    lblCountryDesignation.Text = "";

                    return false;
                }
                else
                {
                    CertificationTools.eCertificationCountry CompanyCertificationCountry = CertificationTools.GetCertificationCountry(CompanyCountry.Code);

                    // For SAFT countries, the commercial registration, zip code and tax payer ID
                    // are checked in that order. Each validator is reset first so that an earlier
                    // failure does not linger.
                    if (CertificationTools.HasSAFT(CompanyCertificationCountry))
                    {
                        rfvComercialRegistration.IsValid = true;
                        if (!CertificationTools.IsValidComercialRegistration(CompanyCertificationCountry, txtComercialRegistration.Text))
                        {
                            rfvComercialRegistration.IsValid = false;
                            wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("CompanyInvalidCompanyRegistrationForSAFT"));
                            MultiView1.ActiveViewIndex = (int)eTab.Generic;
                            return false;
                        }

                        cvZipCode.IsValid = true;
                        if (!CertificationTools.IsValidZipCode(CompanyCertificationCountry, txtZipCode.Text))
                        {
                            cvZipCode.IsValid = false;
                            wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("CompanyInvalidZipCodeForSAFT"));
                            MultiView1.ActiveViewIndex = (int)eTab.Generic;
                            return false;
                        }

                        cvTaxPayerID.IsValid = true;
                        if (!CertificationTools.IsValidTaxPayerID(CompanyCertificationCountry, CompanyCertificationCountry, txtTaxPayerID.Text))
                        {
                            cvTaxPayerID.IsValid = false;
                            wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("CompanyInvalidTaxPayerIDForSAFT"));
                            MultiView1.ActiveViewIndex = (int)eTab.Generic;
                            return false;
                        }
                    }

                    // For Cape Verde, phone, mobile and fax are stripped to digits and saved that
                    // way. At least one of the five contact fields must then be non-empty.
                    if (CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
                    {
                        txtPhone.Text = txtPhone.Text.KeepOnlyNumbers();
                        txtMobilePhone.Text = txtMobilePhone.Text.KeepOnlyNumbers();
                        txtFax.Text = txtFax.Text.KeepOnlyNumbers();
                        if (!txtPhone.Text.HasContent() && !txtMobilePhone.Text.HasContent() && !txtFax.Text.HasContent() && !txtEmail.Text.HasContent() && !txtWebPage.Text.HasContent())
                        {
                            wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("CompanyMustHaveAtLeastOneContactInfo"));
                            txtPhone.Focus();
                            MultiView1.ActiveViewIndex = (int)eTab.Contact;
                            return false;
                        }
                    }
                }

                // The IBAN and SWIFT requirement applies only to Edit, with SEPA export licensed
                // and the XML format selected. Focus goes to IBAN when it is empty, otherwise to
                // SWIFT.
                if (PageOperation == ePageOperation.Edit && CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ExportSEPA) &&
                    Convert.ToByte(ddlSEPAFileFormat.SelectedValue) == (byte)eSEPAFileFormat.XML)
                {
                    if (string.IsNullOrEmpty(txtIBAN.Text) || string.IsNullOrEmpty(txtSWIFT.Text))
                    {
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("CompanyRequiresIBANAndSWIFTWhenFormatIsXML"));
                        MultiView1.ActiveViewIndex = (int)eTab.BankDetails;
                        if (string.IsNullOrEmpty(txtIBAN.Text))
                        {
                            txtIBAN.Focus();
                        }
                        else if (string.IsNullOrEmpty(txtSWIFT.Text))
                        {
                            txtSWIFT.Focus();
                        }

                        return false;
                    }
                }

                // Another company may not point to the same database. A match needs the same
                // default-connection flag and the same server address and database name, compared
                // case-insensitively against the trimmed inputs. When not editing, -1 is used as
                // the excluded ID. Only the first match is reported, with a different message when
                // it is inactive.
                if (PageOperation == ePageOperation.Edit || Convert.ToByte(ddlDatabaseAssignType.SelectedValue) == (byte)eDatabaseAssignType.AssignExisting)
                {
                    int CurrentEditingCompanyID = -1;

                    if (PageOperation == ePageOperation.Edit)
                    {
                        CurrentEditingCompanyID = PageOperationID.Value;
                    }

                    var CompaniesResult = Database.Companies.Where(c => c.ID != CurrentEditingCompanyID &&
                                                                       c.UseDefaultServerConnection == cbUseDefaultServerConnection.Checked &&
                                                                       c.ServerAddress.ToUpper() == txtServerAddress.Text.ToUpper().Trim() &&
                                                                       c.DatabaseName.ToUpper() == txtDatabaseName.Text.ToUpper().Trim());

                    if (CompaniesResult.Any())
                    {
                        if (CompaniesResult.First().IsActive)
                        {
                            wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("CompanyDuplicatedDatabaseAccess", CompaniesResult.First().Number, CompaniesResult.First().ComercialDesignation));
                        }
                        else
                        {
                            wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("CompanyDuplicatedDatabaseAccessNotActive", CompaniesResult.First().Number, CompaniesResult.First().ComercialDesignation));
                        }
                        MultiView1.ActiveViewIndex = (int)eTab.Database;
                        return false;
                    }
                }

                // A blank password box keeps the stored password; for Clone this is the source
                // company's password. Remove password overrides both and saves an empty password.
                string ServerPassword = txtServerPassword.Text;
                if (string.IsNullOrEmpty(txtServerPassword.Text))
                {
                    ServerPassword = company.ServerPassword;
                }

                if (cbRemovePassword.Checked)
                {
                    ServerPassword = "";
                }

                // The session's own company skips the database check, matching the locked
                // connection fields.
                if (! (PageOperation == ePageOperation.Edit && PageOperationID == CurrentSession.Company.ID))
                {
                    if (!CheckCompanyDatabase(ServerPassword))
                    {
                        return false;
                    }
                }

                // A clone is saved as a new instance carrying the chosen password. Its other
                // fields come from the form below, and fields the form does not cover stay at
                // their defaults.
                if (PageOperation == ePageOperation.Clone)
                {
                    company = new ValleBex.Company();
                    company.ServerPassword = ServerPassword;
                }

                // Captured before CountryID is overwritten; it is 0 for a clone or a new company,
                // which skips the country-change block below.
                int PreviousCountryID = company.CountryID;

                company.Number = Convert.ToInt32(txtNumber.Text);
                company.ComercialDesignation = txtComercialDesignation.Text;
                company.IsActive = cbIsActive.Checked;
                company.RegisterDesignation = txtRegisterDesignation.Text;
                company.ComercialRegistration = txtComercialRegistration.Text;
                // TaxPayerID is kept unchanged when the user chose No in the tax payer ID warning.
                if (UpdateTaxPayerID) { company.TaxPayerID = txtTaxPayerID.Text; }
                company.Year = Convert.ToInt32(txtYear.Text);
                company.Address = txtAddress.Text;
                company.Location = txtLocation.Text;
                company.ZipCode = txtZipCode.Text;
                company.CountryID = CompanyCountry.ID;
                company.CVAddressCode = txtCVAddressCode.Text;
                company.Phone = txtPhone.Text;
                company.MobilePhone = txtMobilePhone.Text;
                company.Fax = txtFax.Text;
                company.Email = txtEmail.Text;
                company.WebPage = txtWebPage.Text;

                company.SAFTLocation = Convert.ToByte(ddlSAFTLocation.SelectedValue);
                company.SAFTaxEntity = !string.IsNullOrEmpty(txtSAFTaxEntity.Text) ? txtSAFTaxEntity.Text : Resource.GetString("ExportSAFTTaxEntity");

                // CreationDate is set to the current time only for a new or cloned company.
                if (company.ID <= 0)
                {
                    company.CreationDate = DateTime.Now;
                }

                // Only a parseable value is stored, and it also raises the general configuration's
                // TAComercialHoursDelayToSend to at least that value. A delay of 2 with an entry
                // of 3 becomes 3, while an entry of 1 leaves it at 2. This change is submitted
                // through CompanyDatabase before the company itself is saved.
                int WorkingDateTimeZoneAddHour = 0;
                if (int.TryParse(txtWorkingDateTimeZoneAddHour.Text, out WorkingDateTimeZoneAddHour))
                {
                    company.WorkingDateTimeZoneAddHour = WorkingDateTimeZoneAddHour;

                    var GeneralConfig = CompanyDatabase.GeneralConfigurations.First();
                    if (GeneralConfig.TAComercialHoursDelayToSend < WorkingDateTimeZoneAddHour)
                    {
                        GeneralConfig.TAComercialHoursDelayToSend = WorkingDateTimeZoneAddHour;
                    }
                    CompanyDatabase.SubmitChanges();
                }

                // A selected value of "0" clears the license company link.
                if (PageOperation == ePageOperation.Edit && company.Number == 0)
                {
                    if (Convert.ToInt32(ddlLicenseCompany.SelectedValue) > 0)
                    {
                        company.LicenseCompanyID = Convert.ToInt32(ddlLicenseCompany.SelectedValue);
                    }
                    else
                    {
                        company.LicenseCompanyID = null;
                    }
                }

                if (!(PageOperation == ePageOperation.Edit && PageOperationID == CurrentSession.Company.ID))
                {
                    company.UseDefaultServerConnection = cbUseDefaultServerConnection.Checked;
                    company.ServerAddress = txtServerAddress.Text.Trim();
                    company.ServerAuthenticationType = Convert.ToByte(ddlServerAuthenticationType.SelectedValue);
                    company.ServerUsername = txtServerUsername.Text;
                    company.ServerPassword = ServerPassword;
                    // When database editing is blocked, the name is regenerated from the number
                    // instead of taken from the text box.
                    if (Global.GetConfigAppSettings("BlockEditingCompanyDatabase") != "1")
                    {
                        company.DatabaseName = txtDatabaseName.Text.Trim();
                    }
                    else
                    {
                        company.DatabaseName = GetDefaultDatabaseName();
                    }
                }

                company.IBAN = txtIBAN.Text;
                company.SWIFT = txtSWIFT.Text;
                company.SEPAFileFormat = Convert.ToByte(ddlSEPAFileFormat.SelectedValue);

                // An ID of zero or less marks a new company or a clone, which must be queued for
                // insertion before submitting.
                if (company.ID <= 0)
                {
                    Database.Companies.InsertOnSubmit(company);
                }

                Database.SubmitChanges();

                // The session keeps its own company copy and certification country current. The
                // registration is updated only for a number other than 0.
                if (PageOperation == ePageOperation.Edit && company.ID == CurrentSession.Company.ID)
                {
                    CurrentSession.Company = company;
                    CurrentSession.CompanyCertificationCountry = CertificationTools.GetCertificationCountry(CompanyCountry.Code);
                    if (company.Number != 0)
                    {
                        CurrentSession.ApplicationInfo.Registration.Update(company);
                    }
                }

                // When an existing company's country changes, the previous code is read from the
                // company's own database through a short-lived context. A warning is then logged
                // with the number padded to four digits (12 becomes "0012"), and background work
                // for the session company is updated.
                if (PreviousCountryID > 0 && company.CountryID != PreviousCountryID)
                {
                    string PreviousCountryCode = "";
                    using (DorneTiaDataContext CompanyDatabaseCheck = new DorneTiaDataContext(DatabaseTools.GetCompanyDatabaseConnectionString(company)))
                    {
                        DorneTia.Country PreviousCountry = CompanyDatabaseCheck.Countries.Where(c => c.ID == PreviousCountryID).FirstOrDefault();
                        if (PreviousCountry != null) { PreviousCountryCode = PreviousCountry.Code; }
                    }

                    this.LogTools.AddToDisk(this, LogTools.eType.Warning, Resource.GetFormatedString("CompanyCountryChanged", 
                                                                                                  string.Format("{0:0000}", company.Number),
                                                                                                  string.Format("{0} (ID: {1})", PreviousCountryCode, PreviousCountryID),
                                                                                                  string.Format("{0} (ID: {1})", CompanyCountry.Code, CompanyCountry.ID)));
                    new BFCompany(this, Database).UpdateBackgroundWork(CurrentSession.Company.ID, CompanyDatabase);
                }
                
                return true;
            }
            catch (Exception Exc)
            {
                // The SQL Server duplicate-key errors 2601 and 2627 give a code-in-use message
                // without logging. Every other exception is logged as fatal and shown with the
                // generic update error.
                bool ShowGenericErrorMessage = true;

                String Message = Resource.GetString("CompanyUpdateError");
                if (Exc is SqlException)
                {
                    SqlException SqlExc = (SqlException)Exc;
                    if (SqlExc.Number == 2601 || SqlExc.Number == 2627)
                    {
                        Message = Resource.GetString("CompanyUpdateErrorCodeInUse");
                        ShowGenericErrorMessage = false;
                    }
                }

                if (ShowGenericErrorMessage)
                {
                    this.LogTools.Add(LogTools.eType.FatalError, Exc.Message, Global.GetFormatedException(Exc, this.Request));
                }

                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Message);
            }

            return false;
        }

        /// <summary>
        /// When database editing is blocked, the name is regenerated first so the check uses the
        /// same name ConfirmForm saves. The default server is used unless external databases are
        /// allowed and the default connection is unchecked.
        /// </summary>
        private Boolean CheckCompanyDatabase(string ServerPassword)
        {
            if (Global.GetConfigAppSettings("BlockEditingCompanyDatabase") == "1")
            {
                txtDatabaseName.Text = GetDefaultDatabaseName();
            }

            string ConnectionString;
            if (cbUseDefaultServerConnection.Checked || Global.GetConfigAppSettings("AllowExternalDatabases") != "1")
            {
                ConnectionString = DatabaseTools.GetDatabaseConnectionString(txtDatabaseName.Text);
            }
            else
            {
                ConnectionString = DatabaseTools.GetDatabaseConnectionString(txtServerAddress.Text, txtDatabaseName.Text, (DatabaseTools.eServerAuthenticationType)Convert.ToByte(ddlServerAuthenticationType.SelectedValue), txtServerUsername.Text, ServerPassword);
            }

            try
            {
                using (var CompanyDatabase = new DorneTiaDataContext(ConnectionString))
                {
                    // Edit and assign-existing only test the connection. Otherwise the database is
                    // created and the configured script is run; script errors are logged as
                    // warnings and do not fail the check.
                    if (PageOperation == ePageOperation.Edit || Convert.ToByte(ddlDatabaseAssignType.SelectedValue) == (byte)eDatabaseAssignType.AssignExisting)
                    {
                        DatabaseTools.SQLTestConnection(ConnectionString);
                    }
                    else
                    {
                        List<Exception> ListOfExceptions = new List<Exception>();

                        CompanyDatabase.CreateDatabase();
                        DatabaseTools.ExecuteScript(CompanyDatabase, Global.Path.Disk.DatabaseScripts.CompanyDatabaseScriptFile, out ListOfExceptions);
                        CompanyDatabase.Connection.Close();

                        foreach (var Exc in ListOfExceptions)
                        {
                            this.LogTools.Add(LogTools.eType.Warning, Exc.Message, Global.GetFormatedException(Exc, this.Request));
                        }
                    }
                }

                return true;
            }
            catch (Exception Exc)
            {
                // Any failure shows a connection or creation error, chosen by the same condition,
                // and the method falls through to return false.
                if (PageOperation == ePageOperation.Edit || Convert.ToByte(ddlDatabaseAssignType.SelectedValue) == (byte)eDatabaseAssignType.AssignExisting)
                {
                    MessageBox.Show(this, "CompanySelectError", "|MessageTitleError", Resource.GetString("CompanyUpdateErrorConnectingToDatabase"), Global.GetFormatedException(Exc, this.Request), eMessageBoxButtons.OK, eMessageBoxIcon.Warning, true);
                }
                else
                {
                    MessageBox.Show(this, "CompanySelectError", "|MessageTitleError", Resource.GetString("CompanyUpdateErrorCreatingToDatabase"), Global.GetFormatedException(Exc, this.Request), eMessageBoxButtons.OK, eMessageBoxIcon.Warning, true);
                }                
            }

            return false;
        }
    }
}
