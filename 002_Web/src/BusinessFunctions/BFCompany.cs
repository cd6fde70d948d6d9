/*
 * Runs company-level operations across two databases: the master ValleBex database and each
 * company's own DorneTia database. Session state is read and written through the page passed in.
 * CanBeUsed probes a company's database before selection. Select opens that database and sets
 * registration, certification country and terminal configuration. It records which company the
 * terminal uses, enforces license limits, and finally checks the license soft key. CreateCompany
 * adds a master row and then creates and scripts the new database. UpdateBackgroundWork stores
 * whether any background feature is configured and reports that to the background work control.
 */
namespace Web.BusinessFunctions
{
    using System;
    using System.Linq;
    using System.Web;

    public class BFCompany
    {
        private ValleBex.ValleBexDataContext Database;
        private WebUIBaseDefinitions Page;

        public BFCompany(WebUIBaseDefinitions Page, ValleBex.ValleBexDataContext Database)
        {
            this.Page = Page;
            this.Database = Database;
        }

        /// <summary>
        /// Returns false with a localized message. Exception is filled only when the connection
        /// test throws; the conversion-phase case leaves it null.
        /// </summary>
        public bool CanBeUsed(ValleBex.Company company, out string ErrorMessage, out System.Exception Exception)
        {
            ErrorMessage = "";
            Exception = null;
            try
            {
                DatabaseTools.SQLTestConnection(DatabaseTools.GetCompanyDatabaseConnectionString(company));
            }
            catch (System.Exception ex)
            {
                ErrorMessage = Page.Resource.GetFormatedString("CompanySelectErrorConnectingToDatabase", new object[] { company.ComercialDesignation });
                Exception = ex;
                return false;
            }
            // This runs only after the connection test has passed on the same connection string.
            if (DatabaseTools.SQLIsDatabaseBeingConvertedAndOnCritialPhase(DatabaseTools.GetCompanyDatabaseConnectionString(company)))
            {
                ErrorMessage = Page.Resource.GetString("CompanySelectErrorDatabaseConversionInCriticalPhase");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Select fails on the first check that does not pass. Every error path clears
        /// Page.CurrentSession.Company, but Page.CompanyDatabase and the registration assigned at
        /// the start keep their new values.
        /// </summary>
        public eCompanySelectResponse Select(ValleBex.Company company, int TerminalNumber, bool CheckUpgrade, out string ErrorMessage, out System.Exception Exception)
        {
            ErrorMessage = "";
            Exception = null;
            try
            {
                Page.CompanyDatabase = new DorneTia.DorneTiaDataContext(DatabaseTools.GetCompanyDatabaseConnectionString(company));
                // A company with number 0 that carries a LicenseCompanyID builds its registration
                // from that license ID with the flag true. Every other company uses its own ID
                // with the flag false.
                if (company.Number == 0 && company.LicenseCompanyID != null)
                {
                    Page.CurrentSession.ApplicationInfo.Registration = new cApplicationInfo.cRegistration(Page.CurrentSession.ApplicationInfo, (int)company.LicenseCompanyID, true);
                }
                else
                {
                    Page.CurrentSession.ApplicationInfo.Registration = new cApplicationInfo.cRegistration(Page.CurrentSession.ApplicationInfo, company.ID, false);
                }
                Page.CurrentSession.Company = company;
                Page.CurrentSession.CompanyCanBeSelected = true;
                // Any user account left in the session from before is dropped on selection.
                Page.CurrentSession.UserAccount = null;

                // The company culture overrides the global default only when it is non-empty. Here
                // it only sets the resource culture handed to DatabaseTools.
                string culture = Global.GetDefaultCulture();
                if (!string.IsNullOrEmpty(company.Culture))
                {
                    culture = company.Culture;
                }
                DatabaseTools databaseTools = new DatabaseTools(new ResourceTools.cResource(culture), Page.LogTools, company, Page.CompanyDatabase);
                if (CheckUpgrade)
                {
                    // The presence of a ForceUpgrade query-string key, whatever its value,
                    // triggers the upgrade warning. On this path CompanyCanBeSelected becomes
                    // false but Company stays set, unlike the error paths.
                    if (Page.Request.QueryString["ForceUpgrade"] != null || databaseTools.RequiresUpgrade(Page.CurrentSession.Company, Page.CurrentSession.ApplicationInfo.FormattedVersion))
                    {
                        Page.CurrentSession.CompanyCanBeSelected = false;
                        return eCompanySelectResponse.WarningRequiresUpgrade;
                    }
                }

                if (company.CountryID > 0)
                {
                    // When the ID matches no country, GetCountryCodeFromID returns an empty
                    // string, and that is what is passed to GetCertificationCountry.
                    Page.CurrentSession.CompanyCertificationCountry = CertificationTools.GetCertificationCountry(new Web.BusinessFunctions.BFCountry(Page.CompanyDatabase).GetCountryCodeFromID(company.CountryID));
                }
                else
                {
                    // A company without a country gets the default country's ID. If no default
                    // country exists, CountryID and the session certification country are left
                    // unchanged.
                    DorneTia.Country country = new Web.BusinessFunctions.BFCountry(Page.CompanyDatabase).GetDefaultCountry();
                    if (country != null)
                    {
                        company.CountryID = country.ID;
                        Page.CompanyDatabase.SubmitChanges();
                        Page.CurrentSession.CompanyCertificationCountry = CertificationTools.GetCertificationCountry(country.Code);
                    }
                }

                // An active existing terminal configuration is used, and an inactive one is
                // rejected. A missing one is created only when
                // UndefinedTerminalConfigurationAccess is 1. An empty GeneralConfigurations table
                // makes First() throw, which the outer catch turns into ErrorRaisedException.
                IQueryable<DorneTia.TerminalConfiguration> qTerminalConfiguration = Page.CompanyDatabase.TerminalConfigurations.Where(tc => tc.Code == TerminalNumber);
                if (qTerminalConfiguration.Any())
                {
                    if (qTerminalConfiguration.First().IsActive)
                    {
                        Page.CurrentSession.TerminalConfiguration = qTerminalConfiguration.First();
                    }
                    else
                    {
                        ErrorMessage = Page.Resource.GetString("CompanySelectErrorInvalidTerminalNumber");
                        Page.CurrentSession.Company = null;
                        return eCompanySelectResponse.ErrorInvalidTerminalNumber;
                    }
                }
                else
                {
                    if (Page.CompanyDatabase.GeneralConfigurations.First().UndefinedTerminalConfigurationAccess == 1)
                    {
                        Page.CurrentSession.TerminalConfiguration = databaseTools.AddDefaultTerminalConfiguration(TerminalNumber);
                    }
                    else
                    {
                        ErrorMessage = Page.Resource.GetString("CompanySelectErrorUnknownTerminalNumber");
                        Page.CurrentSession.Company = null;
                        return eCompanySelectResponse.ErrorInvalidTerminalNumber;
                    }
                }

                // This upserts the terminal-to-company row in the master database, so the terminal
                // number ends up pointing at the company just selected.
                IQueryable<ValleBex.TerminalCompany> qTerminalCompany = Database.TerminalCompanies.Where(tc => tc.TerminalNumber == TerminalNumber);
                if (qTerminalCompany.Any())
                {
                    qTerminalCompany.First().CompanyID = company.ID;
                }
                else
                {
                    Database.TerminalCompanies.InsertOnSubmit(new ValleBex.TerminalCompany()
                    {
                        TerminalNumber = TerminalNumber,
                        CompanyID = company.ID
                    });
                }
                Database.SubmitChanges();

                // The limits apply only to fully registered installations. For example, a company
                // with 2 warehouses and no StockControlWarehouses option fails here; the currency
                // check below works the same way.
                if (Page.CurrentSession.ApplicationInfo.Registration.Status == cApplicationInfo.eStatus.FullRegistered)
                {
                    if (!Page.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlWarehouses))
                    {
                        if (Page.CompanyDatabase.Warehouses.Count() > 1)
                        {
                            ErrorMessage = Page.Resource.GetString("CompanySelectErrorInvalidWarehousesLicense");
                            Page.CurrentSession.Company = null;
                            return eCompanySelectResponse.ErrorInvalidWarehousesLicense;
                        }
                    }
                }
                if (Page.CurrentSession.ApplicationInfo.Registration.Status == cApplicationInfo.eStatus.FullRegistered)
                {
                    if (!Page.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                    {
                        if (Page.CompanyDatabase.Currencies.Count() > 1)
                        {
                            ErrorMessage = Page.Resource.GetString("CompanySelectErrorInvalidCurrenciesLicense");
                            Page.CurrentSession.Company = null;
                            return eCompanySelectResponse.ErrorInvalidCurrenciesLicense;
                        }
                    }
                }
                // The soft key check runs only after every earlier check has passed.
                ETPHCheckSoftKey();
            }
            catch (System.Exception ex)
            {
                ErrorMessage = Page.Resource.GetFormatedString("CompanySelectErrorRaisedException", new object[] { company.ComercialDesignation });
                Exception = ex;
                Page.CurrentSession.Company = null;
                return eCompanySelectResponse.ErrorRaisedException;
            }
            return eCompanySelectResponse.AllOk;
        }

        /// <summary>
        /// If a serial number is set and the registration is not valid now, a new key is fetched
        /// synchronously. Otherwise, for fully registered installations only, the date inside the
        /// stored decrypted soft key decides. If that date is 7 days ahead, Today+10 is later than
        /// it, so a fetch starts on a new thread. If it is 15 days ahead, nothing happens. A key
        /// with no date also does nothing.
        /// </summary>
        private void ETPHCheckSoftKey()
        {
            if (!string.IsNullOrEmpty(Page.CurrentSession.ApplicationInfo.Registration.SerialNumber))
            {
                if (!Page.CurrentSession.ApplicationInfo.Registration.IsValid(DateTime.Now, true))
                {
                    ETPHGetNewSoftKey();
                    return;
                }
            }
            if (Page.CurrentSession.ApplicationInfo.Registration.Status != cApplicationInfo.eStatus.FullRegistered)
            {
                return;
            }
            DateTime? lastDateKeyUsed = Encryption.ExtractDateInKey(Encryption.GenericDecryptWithKey(Page.CurrentSession.Company.LicenseSoftkey));
            if (lastDateKeyUsed != null)
            {
                if (DateTime.Today.AddDays(10) > (DateTime)lastDateKeyUsed)
                {
                    Global.CallMethodInANewThread(new System.Threading.ThreadStart(ETPHGetNewSoftKey));
                }
            }
        }

        /// <summary>
        /// An empty key from ETPH changes nothing. Any exception while saving is swallowed, so the
        /// session keeps its old company and registration.
        /// </summary>
        private void ETPHGetNewSoftKey()
        {
            string NewSoftKey = new ETPH().GetLicenseKey(Page.CurrentSession.ApplicationInfo.Registration.SerialNumber, Page.CurrentSession.ApplicationInfo.Registration.HardKey);
            if (!string.IsNullOrEmpty(NewSoftKey))
            {
                try
                {
                    ValleBex.Company updatedCompanyRegistration = Database.Companies.Where(c => c.ID == Page.CurrentSession.Company.ID).First();
                    // This reloads the company row from the database over any in-memory values
                    // before the key fields are changed.
                    Database.Refresh(System.Data.Linq.RefreshMode.OverwriteCurrentValues, updatedCompanyRegistration);
                    updatedCompanyRegistration.LicenseSoftkey = Encryption.GenericEncryptWithKey(NewSoftKey);
                    updatedCompanyRegistration.LicenseLastETPHSoftKey = Encryption.EncryptDate(DateTime.Now);
                    Database.SubmitChanges();
                    Page.CurrentSession.Company = updatedCompanyRegistration;
                    Page.CurrentSession.ApplicationInfo.Registration.Update(updatedCompanyRegistration);
                }
                catch
                {
                    return;
                }
            }
        }

        public string CreateCompany(int CompanyNumber)
        {
            // The configured format string receives the company number as argument {0}.
            string databaseName = string.Format(Global.GetConfigAppSettings("CompanyDatabaseDefaultNameFormat"), CompanyNumber);
            SoftwareCompany defaultSoftwareCompany = CertificationTools.GetSoftwareCompany(CertificationTools.GetCertificationCountry(Web.BusinessFunctions.BFCountry.GetDefaultCountryCode()));
            // Company number 0 gets the demo commercial designation. CountryID is left at 0, so a
            // later Select assigns the default country.
            Database.Companies.InsertOnSubmit(
                new ValleBex.Company()
                {
                    Number = CompanyNumber,
                    IsActive = true,
                    ComercialDesignation = (CompanyNumber == 0 ? Page.Resource.GetString("DefaultCompanyDemoComercialDesignation") : defaultSoftwareCompany.RegisterDesignation),
                    RegisterDesignation = defaultSoftwareCompany.RegisterDesignation,
                    ComercialRegistration = defaultSoftwareCompany.TaxPayerID,
                    TaxPayerID = defaultSoftwareCompany.TaxPayerID,
                    Year = DateTime.Now.Year,
                    Address = defaultSoftwareCompany.Address,
                    Location = defaultSoftwareCompany.Location,
                    CountryID = 0,
                    ZipCode = defaultSoftwareCompany.ZipCode,
                    SAFTLocation = (byte)eSAFTLocation.NotDefined,
                    UseDefaultServerConnection = true,
                    ServerAuthenticationType = Convert.ToByte(Global.GetConfigAppSettings("ServerAuthenticationType")),
                    ServerAddress = "",
                    ServerUsername = "",
                    ServerPassword = "",
                    DatabaseName = databaseName
                });
            // The master row is committed before the database exists, so an exception from
            // CreateDatabase or the script leaves that row in place.
            Database.SubmitChanges();
            using (DorneTia.DorneTiaDataContext newCompanyDatabase = new DorneTia.DorneTiaDataContext(DatabaseTools.GetDatabaseConnectionString(databaseName)))
            {
                newCompanyDatabase.CreateDatabase();
                DatabaseTools.ExecuteScript(newCompanyDatabase, Global.Path.Disk.DatabaseScripts.CompanyDatabaseScriptFile);
            }
            return databaseName;
        }

        /// <summary>
        /// An unknown company ID returns false without notifying the background work control.
        /// </summary>
        public bool UpdateBackgroundWork(int companyID, DorneTia.DorneTiaDataContext CompanyDatabase)
        {
            ValleBex.Company updateCompany = Database.Companies.Where(c => c.ID == companyID).SingleOrDefault();
            if (updateCompany != null)
            {
                updateCompany.RequiresBackgroundWork = RequiresBackgroundWork(companyID, CompanyDatabase);
                Database.SubmitChanges();
                // The control receives the flag just saved, together with the company's number and
                // connection string.
                Global.BackgroundWorkControl.SetCompanyBackgroundWork(updateCompany.ID, updateCompany.Number, DatabaseTools.GetCompanyDatabaseConnectionString(updateCompany), updateCompany.RequiresBackgroundWork);
                return updateCompany.RequiresBackgroundWork;
            }
            return false;
        }

        /// <summary>
        /// Features are checked in a fixed order and the first one configured returns true. A
        /// missing company, a missing general configuration or any exception gives false.
        /// </summary>
        private bool RequiresBackgroundWork(int companyID, DorneTia.DorneTiaDataContext CompanyDatabase)
        {
            try
            {
                ValleBex.Company updateCompany = Database.Companies.Where(c => c.ID == companyID).SingleOrDefault();
                if (updateCompany != null)
                {
                    DorneTia.GeneralConfiguration generalConfiguration = CompanyDatabase.GeneralConfigurations.FirstOrDefault();
                    // Transport communication counts only for a country that uses certification,
                    // with sending enabled, a transport user set and a non-blank password.
                    if (generalConfiguration != null)
                    {
                        // TA & Comercial Communications
                        if (new Web.BusinessFunctions.BFCountry(CompanyDatabase).UsesCertification(updateCompany.CountryID) && generalConfiguration.TAComercialv2SendDocuments && generalConfiguration.TATransportUser != null && !String.IsNullOrEmpty(generalConfiguration.TATransportPassword))
                        {
                            return true;
                        }

                        // Automatic Inventary
                        DorneTia.AutomaticInventory automaticInventory = CompanyDatabase.AutomaticInventories.FirstOrDefault();
                        if (automaticInventory != null)
                        {
                            if (automaticInventory.IsActive)
                            {
                                return true;
                            }
                        }

                        // Automatic Accounting
                        DorneTia.AutomaticAccounting automaticAccounting = CompanyDatabase.AutomaticAccountings.FirstOrDefault();
                        if (automaticAccounting != null)
                        {
                            if (automaticAccounting.IsActive)
                            {
                                return true;
                            }
                        }
                        // Automatic Send Documents to Portaling
                        DorneTia.ElectronicDocumentsConfiguration electronicDocumentsConfiguration;

                        // Automatic Send E-mails
                        if (!string.IsNullOrWhiteSpace(generalConfiguration.EmailFromAddress) && !string.IsNullOrWhiteSpace(generalConfiguration.EmailSMTPServer))
                        {
                            // Emails are compared in stored encrypted form against the encryption
                            // of an empty string, rather than decrypting each row.
                            string emptyEmail = Encryption.GenericEncryptWithKey("");
                            // Either case counts: an active user with an email and a password
                            // expiration date, or, in the query below, an active user in an active
                            // group that has an email, where the user has a blocking date.
                            if (CompanyDatabase.UserAccounts.Any(ua => ua.IsActive && ua.Email != emptyEmail && ua.PasswordExpirationDate != null))
                            {
                                return true;
                            }
                            if ((from ua in CompanyDatabase.UserAccounts
                                 join ug in CompanyDatabase.UserGroups on ua.UserGroupID equals ug.ID
                                 where ua.IsActive && ug.IsActive && ua.AccessBlockingDate != null && ug.Email != emptyEmail
                                 select ug).Any())
                            {
                                return true;
                            }
                        }

                        // Any electronic documents provider other than None counts as background
                        // work.
                        electronicDocumentsConfiguration = CompanyDatabase.ElectronicDocumentsConfigurations.FirstOrDefault();
                        if (electronicDocumentsConfiguration != null)
                        {
                            if (electronicDocumentsConfiguration.Provider != eElectronicDocumentsProvider.None.AsByte())
                            {
                                return true;
                            }
                        }
                        if (Web.CV.Communication.IsAvailable(CompanyDatabase))
                        {
                            return true;
                        }

                        if (BFElectronicPayment.IsAvailable(CompanyDatabase, Page.CurrentSession.ApplicationInfo))
                        {
                            return true;
                        }
                    }
                }
            }
            catch
            {
                return false;
            }
            return false;
        }
    }
}
