/*
 * Drives the application's main desktop page: each load walks a fixed sequence of gates in
 * Page_Load and stops at the first one that redirects, opens a dialog window or shows a message
 * box. The gates run from maintenance mode and lost sessions, through company and terminal
 * selection, license and server-name checks, user login and forced password change, to
 * StartupWarnings, whose session flags keep most warnings to one showing per session. Only a load
 * that passes every gate draws the menu, toolbox, session panel and notification indicator. The
 * first such load after login also logs database restores, opens the terminal's default option and
 * refreshes the digital archive size. State is shared through CurrentSession, the ASP.NET Session,
 * the two data contexts and generalConfiguration, and ETPHContact and RefreshDigitalArchive run
 * off the request thread.
 */
using DevExpress.Web;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Security;
using System.Xml;
using System.Xml.XPath;
using DorneTia;
using Web.WebUserControls;
using Web.BusinessFunctions;
using ValleBex;
using System.Data.Linq;
using System.Xml.Linq;

namespace Web
{
    public partial class MainPage : WebUIBaseDefinitions
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            //Import JavaScripts
            AddJS(CurrentSession.Script.Prototype);
            // The scripts and stylesheets are all added before any gate in this method can return,
            // so a load that stops at a dialog or a message box still carries every one of them.
            AddJS(CurrentSession.Script.Effects);
            AddJS(CurrentSession.Script.Window);
            AddJS(CurrentSession.Script.WindowEffects);
            AddJS(CurrentSession.Script.Debug);
            AddJS(CurrentSession.Script.Tooltip);
            AddJS(CurrentSession.Script.Dragdrop);
            AddJS(CurrentSession.Script.PWCOS);
            AddJS(CurrentSession.Script.MainPage);

            //Import StyleSheests
            AddCSS(CurrentSession.Style.Main);
            AddCSS(CurrentSession.Style.OS);
            AddCSS(CurrentSession.Style.Menu);

            //Logomarca
            HtmlTableCell c1 = new HtmlTableCell();
            // The logo cell is appended to the first row of maintable, and the image is taken from
            // the images folder of the style active in the current session.
            c1.InnerHtml = "<a href='http://www.application.example' target='_blank'> <img style='border-width:0px;' src='" + CurrentSession.Style.ImagesPath + "MenuApplicationLogo.png'/></a>";
            c1.Attributes["class"] = "cMainMenuContent";
            c1.VAlign = "top";
            maintable.Rows[0].Cells.Add(c1);

            //Check for TEST
            ScriptManager.RegisterStartupScript(this.Page, typeof(string), "TestCMX", "var _CS_=-1;", true);

            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "TooltipLoadingText", string.Format("TooltipLoadingText='{0}';", Resource.Tooltip.GetString("TooltipLoading")), true);

            //Exibe a página de manutenção
            if (Global.GetConfigAppSettings("MaintenanceType") != null)
            {
                // Any value present for MaintenanceType ends the load here: it is converted to a
                // byte and cast to eMaintenanceType, so a non-numeric value or one above 255 makes
                // Convert.ToByte throw instead of redirecting.
                RedirectToFatalErrorPage((eMaintenanceType)Convert.ToByte(Global.GetConfigAppSettings("MaintenanceType")));
                return;
            }

            //Exibe mensagem informativa sobre a sessão actual ter sido terminada
            if (Session[SESSION_LOST_REASON] != null)
            {
                // The reason is shown once and then removed from the session; the OK button runs
                // the refresh-main script, so the next load no longer stops here and goes on to
                // the company checks.
                MessageBox.Show(this, "SessionlostReason", "", Session[SESSION_LOST_REASON].ToString(), "", MessageBox.eButtons.OK, MessageBox.eIcon.Warning, false, Window.GetRefreshMainScript());
                Session.Remove(SESSION_LOST_REASON);
                return;
            }

            //Empresa nao seleccionada
            if ((CurrentSession.Company == null) || (!CurrentSession.CompanyCanBeSelected))
            {
                //Número da empresa/terminal a utilizar
                int? CompanyNumber;

                //Cria instancias para utilização das funções de negócio do módulo empresa
                BFCompany bfCompany = new BFCompany(this, Database);

                //Variáveis auxiliares
                Exception caughtException = null;

                //Termina a empresa
                CurrentSession.Company = null;
                // Company and registration are cleared before any lookup, so if every selection
                // attempt below fails, nothing from an earlier selection is left in the session.
                CurrentSession.ApplicationInfo.Registration = null;

                //Gera um hash e verifica se gerou correctamente (se não conseguiu gerar, bloqueia a execução do Winmax4)
                string hash = "";
                try
                {
                    // The hash is built from the current time text; both a thrown exception (hash
                    // set to empty) and any result whose length is not exactly 172 characters send
                    // the user to the HashGenerationError fatal page.
                    hash = CertificationTools.GenerateHash(DateTime.Now.ToString());
                }
                catch (Exception ex)
                {
                    caughtException = ex;
                    hash = "";
                }
                if (hash.Length != 172)
                {
                    RedirectToFatalErrorPage(eFatalError.HashGenerationError);
                    return;
                }

                //Verifica se existem as empresas 0 e 1, caso não existam cria-as (visto poder ser a primeira vez que é executado o Winmax4
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    // Outside SaaS, an empty Companies table gets company 1 created first, then
                    // company 0 is created whenever no company numbered 0 exists, so a brand new
                    // database ends up with both.
                    if (!Database.Companies.Any())
                    {
                        bfCompany.CreateCompany(1);
                    }
                    if (!Database.Companies.Where(c => c.Number == 0).Any())
                    {
                        bfCompany.CreateCompany(0);
                    }
                }

                //Valida o login de empresa e terminal
                CompanyNumber = null;
                string CompanyCode = "";
                Boolean checkLastDatabaseUpgradeBackupDate = true;
                ValleBex.Company auxCompany = null;
                // The company is taken from the first source present: the upgrade session key,
                // then the CompanyCode query parameter, then CompanyNumber; the session key is
                // removed at once, so it steers only one load.
                if (Session["DatabaseUpgradeCompanyNumber"] != null)
                {
                    //A operação foi despoletada por um update à base de dados, 
                    //Primeiro utiliza-se a empresa 1, de controlo, para mudar algumas informações do update caso necessário,
                    //de seguida será redirecionado para este código e neste caso a empresa onde foi feito o update será seleccioanda
                    //sem que a verificação da última data de backup seja realizada - isto será feito de seguida
                    CompanyNumber = Convert.ToInt32(Session["DatabaseUpgradeCompanyNumber"]);
                    Session.Remove("DatabaseUpgradeCompanyNumber");
                    // Only the upgrade path turns this off, so bfCompany.Select below skips the
                    // last-backup-date check for the company that was just upgraded.
                    checkLastDatabaseUpgradeBackupDate = false;//Não valida a data de último backup e executa já
                }
                else if (Request.QueryString["CompanyCode"] != null)
                {
                    CompanyCode = Request.QueryString["CompanyCode"];
                }
                else if (Request.QueryString["CompanyNumber"] != null)
                {
                    // Convert.ToInt32 throws FormatException for a non-numeric CompanyNumber
                    // parameter; it is not parsed with TryParse like TerminalNumber.
                    CompanyNumber = Convert.ToInt32(Request.QueryString["CompanyNumber"]);
                }

                if (!string.IsNullOrEmpty(CompanyCode))
                {
                    // A code takes precedence over a number, and both lookups match active
                    // companies only; SingleOrDefault gives null when nothing matches and throws
                    // if more than one active company matches.
                    auxCompany = Database.Companies.Where(c => c.Code == CompanyCode && c.IsActive).SingleOrDefault();
                }
                else
                {
                    if (CompanyNumber != null)
                    {
                        auxCompany = Database.Companies.Where(c => c.Number == CompanyNumber && c.IsActive).SingleOrDefault();
                    }
                }
                if (auxCompany != null)
                {
                    // The access date is stamped as soon as the company is found, before CanBeUsed
                    // or Select run, so a company that later fails selection still gets its
                    // LastAccessDate updated.
                    auxCompany.LastAccessDate = DateTime.Now;
                    Database.SubmitChanges();
                }

                if (auxCompany != null)
                {
                    //Terminal Number
                    string errorField = "";
                    caughtException = null;
                    // In SaaS, a company with a subdomain must be reached through its own host
                    // name, built by placing SaaSSubDomain into the {0} of SaaSAddressFormat.
                    if (Global.ApplicationWorkingModel == eApplicationWorkingModel.SaaS && !string.IsNullOrEmpty(auxCompany.SaaSSubDomain) && Global.GetConfigAppSettings("SaaSAddressFormat") != null)
                    {
                        string serverNameToUse = string.Format(Global.GetConfigAppSettings("SaaSAddressFormat"), auxCompany.SaaSSubDomain);

                        // Host names are compared lowercased; on a mismatch the same script path
                        // is requested on the company's host, keeping the scheme (https when the
                        // HTTPS server variable is on) and the current parameters.
                        if (Request.ServerVariables["SERVER_NAME"].ToLower() != serverNameToUse.ToLower())
                        {
                            string httpRoot = "http://";
                            if (Request.ServerVariables["HTTPS"].ToLower() == "on")
                            {
                                httpRoot = "https://";
                            }

                            Response.Redirect(Global.GetNewPageWithCurrentParameters(this, string.Format("{0}{1}{2}", httpRoot, serverNameToUse, Request.ServerVariables["SCRIPT_NAME"])));
                            return;
                        }
                    }
                    int CompanyTerminalNumber = 1;
                    // Any terminal number that does not parse or falls outside 1 to 9999 becomes
                    // 1: a missing parameter or "abc" gives 1, "0" gives 1, "12000" gives 1, and
                    // "5" stays 5.
                    if (!Int32.TryParse(Request.QueryString["TerminalNumber"], out CompanyTerminalNumber))
                    {
                        CompanyTerminalNumber = 1;
                    }
                    if (CompanyTerminalNumber < 1 || CompanyTerminalNumber > 9999)
                    {
                        CompanyTerminalNumber = 1;
                    }
                    // CanBeUsed must pass before Select is tried; both report problems through
                    // errorField and caughtException, which the SaaS fatal error below passes on.
                    if (bfCompany.CanBeUsed(auxCompany, out errorField, out caughtException))
                    {
                        eCompanySelectResponse selecionResponse = bfCompany.Select(auxCompany, CompanyTerminalNumber, checkLastDatabaseUpgradeBackupDate, out errorField, out caughtException);
                        // The two license errors still count as a successful selection: the
                        // company is stored and the same raw URL is requested again, so the next
                        // load skips this branch with the company already set.
                        if ((selecionResponse == eCompanySelectResponse.AllOk) || (selecionResponse == eCompanySelectResponse.ErrorInvalidWarehousesLicense) || (selecionResponse == eCompanySelectResponse.ErrorInvalidCurrenciesLicense))
                        {
                            CurrentSession.Company = auxCompany;
                            Response.Redirect(Request.RawUrl);
                            return;
                        }
                        else if (selecionResponse == eCompanySelectResponse.WarningRequiresUpgrade)
                        {
                            // Select asked for a database upgrade, so the upgrade window opens and
                            // this load stops without a company in the session.
                            DatabaseTools.OpenUpgradeWindow(this);
                            return;
                        }
                    }

                    //Não foi possível selecionar a empresa pelo que será exibida a página de erro fatal.
                    // - no caso do modo operativo ser SaaS execução bloqueada, caso contrário se utlizador for Utils será apresentada
                    //   a janela da selecção da empresa. 
                    if (Global.ApplicationWorkingModel == eApplicationWorkingModel.SaaS)
                    {
                        // In SaaS a failed selection is fatal, and the error page gets the
                        // company's address: root + "w/" + code, plus "/" + terminal only when the
                        // terminal isn't 1, e.g. code ABC on terminal 3 gives root + "w/ABC/3".
                        // Outside SaaS execution falls through to the selection window.
                        RedirectToFatalErrorPage(eFatalError.ErrorSelectingCompany, errorField, caughtException, string.Format("{0}w/{1}{2}", CurrentSession.Path.HTTP.Root, auxCompany.Code, CompanyTerminalNumber != 1 ? "/" + CompanyTerminalNumber : ""));
                        return;
                    }
                }

                //Força / obriga o User a selecionar alguma empresa
                if (CurrentSession.Company == null)
                {
                    //Se estiver em modo SaaS não deve ser exibido o pedido de login, uma vez que não será suportado este modo
                    //de funcionamento para o modo de utilização SaaS.
                    if (Global.ApplicationWorkingModel == eApplicationWorkingModel.SaaS)
                    {
                        // SaaS has no company selection window, so reaching here without a company
                        // ends at a fatal page instead.
                        RedirectToFatalErrorPage(eFatalError.CompanyNotSelectedWithSaaSWorkingModel);
                        return;
                    }

                    //Obtem imagem
                    string iconUrl = "";
                    // The window icon comes from the image attribute of the matching menu option
                    // and stays empty when the option or attribute is missing; the same lookup is
                    // repeated for each dialog below.
                    XmlNode menuOption = Global.GetMenuOptionFromID("companyFiles");
                    if (menuOption != null && menuOption.Attributes["image"] != null)
                    {
                        iconUrl = menuOption.Attributes["image"].Value;
                    }
                    //Abre janela de escolha da empresa a utilizar
                    Window.SetRegisterScriptType(cWindow.eRegisterScriptType.PageClientScriptRegisterStartupScriptWithTimeout);
                    // The timed startup-script registration is turned on for this one window and
                    // reset to null right after, so later windows use the default registration.
                    Window.Open("CompanySelect", Resource.GetString("CompanySelectWindowTitle"), Global.GetNewPageWithCurrentParameters(this, string.Format("{0}CompanySelect.aspx", CurrentSession.Path.HTTP.Root)), 350, 210, cWindow.eWindowProperties.Dialog, cWindow.DefaultNotification, iconUrl);
                    Window.SetRegisterScriptType(null);
                    return;

                }
            }

            //Atualiza versão da aplicação na empresa (para pesquisas futuras)
            if (CurrentSession.Company.ApplicationVersion == null || CurrentSession.Company.ApplicationVersion != CurrentSession.ApplicationInfo.FormattedVersion)
            {
                // The company row is reloaded by ID from Database and stamped with the formatted
                // application version whenever the stored one is null or differs.
                ValleBex.Company auxCompany = Database.Companies.Where(c => c.ID == CurrentSession.Company.ID).Single();
                auxCompany.ApplicationVersion = CurrentSession.ApplicationInfo.FormattedVersion;
                Database.SubmitChanges();
            }

            // An invalid license stops the page for every company; only company number 0 also gets
            // the DemoCompanyNotLicensed message, and the whole current session object is removed,
            // so the next load starts again from company selection.
            if (!ValidateApplicationlicenseStatus())
            {
                if (CurrentSession.Company.Number == 0)
                {
                    MessageBox.Show(this, "CompanyNotLicensed", "", Resource.GetString("DemoCompanyNotLicensed"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Error, false, Window.GetRefreshMainScript());
                    Session.Remove(CURRENT_SESSION_NAME);
                }

                return;
            }
            //Verifica se o servidor de NetBios é igual ao nome do winmax local
            if (generalConfiguration.ServerName != Server.MachineName)
            {
                //Se configuração.ServerName estiver vazio é porque é a primeira vez que é ligado para esta base de dados (então será atualizado sem necessidade de validação do utilizador)
                if (!string.IsNullOrEmpty(generalConfiguration.ServerName) && Global.GetConfigAppSettings("SkipServerNameTest") == null)
                {
                    Window.SetRegisterScriptType(cWindow.eRegisterScriptType.PageClientScriptRegisterStartupScriptWithTimeout);
                    Window.Open("ResetSettings", Resource.GetString("ResetSettingsWindowTitle"), Global.GetNewPageWithCurrentParameters(this, string.Format("{0}ResetSettings.aspx", CurrentSession.Path.HTTP.Root)), 400, 380, cWindow.eWindowProperties.Dialog, cWindow.DefaultNotification);
                    Window.SetRegisterScriptType(null);
                    return;
                }
                else
                {
                    generalConfiguration.ServerName = Server.MachineName;
                    CompanyDatabase.SubmitChanges();
                }
            }

            if (CurrentSession.TerminalConfiguration.VisualInterfaceID != null)
            {
                // The mobile check script is only registered when the terminal has a visual
                // interface assigned, and it receives that interface's MobileUse value.
                ScriptManager.RegisterStartupScript(this.Page, typeof(string), "TestMobile", "CheckMobiles(" + CurrentSession.TerminalConfiguration.VisualInterface.MobileUse.ToString() + ");", true);
            }

            //Utilizador não seleccionado
            if (CurrentSession.UserAccount == null)
            {
                //Obtem imagem
                string iconUrlUserAuthentication = "";
                XmlNode menuOption = Global.GetMenuOptionFromID("fileConfigurationUserAccount");
                if (menuOption != null && menuOption.Attributes["image"] != null)
                {
                    iconUrlUserAuthentication = menuOption.Attributes["image"].Value;
                }
                //Abre janela de login
                Window.SetRegisterScriptType(cWindow.eRegisterScriptType.PageClientScriptRegisterStartupScriptWithTimeout);
                // No user is logged in yet: the authentication dialog opens with the same timed
                // registration used for company selection, and nothing past this point runs.
                Window.Open("UserAuthentication", Resource.GetString("UserAuthenticationWindowTitle"), Global.GetNewPageWithCurrentParameters(this, string.Format("{0}UserAuthentication.aspx", CurrentSession.Path.HTTP.Root)), 320, 190, cWindow.eWindowProperties.Dialog, cWindow.DefaultNotification, iconUrlUserAuthentication);
                Window.SetRegisterScriptType(null);
                return;
            }
            else
            {
                //Invoca o utilizador a alterar a password caso esteja com flag activa ou na certificação nunca tenha alterado a password
                // e a chamada não seja feita por um utilizador do tipo Client
                if ((CurrentSession.AccessType == eAccessType.Normal && (CurrentSession.UserAccount.ChangePasswordInNextLogin == true || (CurrentSession.UserAccount.ChangePasswordInNextLogin == null && CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && CurrentSession.UserAccount.UserPassword.Length == 0))))
                {
                    //Obtem imagem
                    string iconUrlChangePassword = "";
                    XmlNode menuOption = Global.GetMenuOptionFromID("utilsUserChangePassword");
                    if (menuOption != null && menuOption.Attributes["image"] != null)
                    {
                        iconUrlChangePassword = menuOption.Attributes["image"].Value;
                    }

                    //Session para ser mais fácil distinguir que foi o próprio sistema a chamar a tela 
                    Session[USER_PASSWORD_CALLED_FROM_LOGIN] = "1";
                    // Unlike the other dialogs, this window is opened without the timed
                    // registration and from the LanriVik path rather than the root path.
                    Window.Open("UserChangePassword", Resource.GetString("MenuUtilsUserChangePassword"), string.Format("{0}UserChangePassword.aspx", CurrentSession.Path.HTTP.LanriVik), 320, 190, cWindow.eWindowProperties.Dialog, cWindow.DefaultNotification, iconUrlChangePassword);
                    
                    return;
                }

                //Cria os ficheiros dos modelos de relatórios personalizados inexistentes
                PathTools.CheckDefaultDirectories(CurrentSession.Company.Number);

                // The demo limitations window opens only when CheckDemoLicense is true and the
                // session has not yet recorded that it was shown.
                if (!CurrentSession.ShowedDemoLimitationsInformation && CheckDemoLicense())
                {
                    //Limitações a exibir em acessos como utilizador de demonstração
                    //Obtem imagem
                    string iconUrl = "";
                    XmlNode menuOption = Global.GetMenuOptionFromID("utilsAbout");
                    if (menuOption != null && menuOption.Attributes["image"] != null)
                    {
                        iconUrl = menuOption.Attributes["image"].Value;
                    }
                    //Abre janela de exibição das limitações aplicadas ao acesso como utilizador de demo
                    Window.Open("DemoMessage", Resource.GetString("DemoMessageWindowTitle"), string.Format("{0}DemoMessage.aspx", CurrentSession.Path.HTTP.Root), 320, 340, cWindow.eWindowProperties.Dialog, cWindow.DefaultNotification, iconUrl);
                    return;
                }

                if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.CustomerScreen))
                {
                    // _CS_ is set here, after login and the earlier dialogs, to 1 when the
                    // CustomerScreen license option is available and to 0 otherwise.
                    ScriptManager.RegisterStartupScript(this.Page, typeof(string), "TestCM", "_CS_=1;", true);
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this.Page, typeof(string), "TestCM", "_CS_=0;", true);
                }

                //Carrega a data de trabalho do servidor, onde esta página está a correr sendo aplicado o time zone da configuração geral
                DateTime currentWorkingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                // StartupWarnings returns false as soon as it shows a message box that stops the
                // page; the menu and the rest are drawn on the load that follows the box's refresh
                // action.
                if (!StartupWarnings(currentWorkingDateTime))
                {
                    return;
                }

                if (!IsPostBack)
                {
                    #region Verifica se existe alguma versão superior a usar do ETPH

                    // Done only on the first request of the page, not on postbacks; ETPHCheck may
                    // start a background contact but never blocks this load.
                    ETPHCheck();

                    #endregion

                    //Requerido para Angola!!
                    if ((generalConfiguration.StartupOperationFlags & 1) > 0)
                    {
                        // Bit 1 of StartupOperationFlags asks for the Angola tax check; the method
                        // clears that bit and returns false when it changed rates and opened the
                        // price update window.
                        if (!CheckTaxesForCertificationCountryAO())
                        {
                            return;// if is necessary to change something and repopulate the page...
                        }
                    }
                }

                // A block set by the digital archive is checked on every load and lifted here once
                // usage is back within the allowed percentage, while ValidateUsedDigitalArchive
                // only runs on the first load after login.
                ValidateBlockedByDigitalArchive();

                if (CurrentSession.FirstLoadAfterLogin)
                {
                    ValidateUsedDigitalArchive();
                }

                // Both refresh intervals default to 15000 ms; a setting that is present but not
                // numeric leaves 0, because Int32.TryParse writes 0 to its out value when it
                // fails.
                int sessionInformationTimeout = 15000;
                int notificationRefreshTimeout = 15000;

                if (ConfigurationManager.AppSettings["SessionInformationRefreshTimeoutMillisecs"] != null)
                {
                    Int32.TryParse(ConfigurationManager.AppSettings["SessionInformationRefreshTimeoutMillisecs"], out sessionInformationTimeout);
                }
                if (ConfigurationManager.AppSettings["NotificationRefreshTimeoutMillisecs"] != null)
                {
                    Int32.TryParse(ConfigurationManager.AppSettings["NotificationRefreshTimeoutMillisecs"], out notificationRefreshTimeout);
                }
                // With the defaults the client runs OnLoad(15000, 15000); the first value is the
                // session information interval and the second the notification interval.
                ScriptManager.RegisterStartupScript(this, GetType(), "session", string.Format("OnLoad({0}, {1});", sessionInformationTimeout, notificationRefreshTimeout), true);

                ShowCurrentSessionInformation();
                DrawMenu();
                // An option without a window address of its own posts back: it opens as the main page opens options.
                ASPxMenu1.ItemClick += (sender2, args) => Window.OpenFromMenuID(args.Item.Name);

                // Old report history and temporary files are cleaned on every load that gets this
                // far, not only the first one after login.
                DeleteTemporaryFiles();
                ShowToolbox();
                if (Session[SESSION_NAME_SCRIPT_TO_EXECUTE_ON_MAIN_PAGE_LOAD] != null)
                {
                    // A script queued in the session for the main page runs once and is removed,
                    // so a later refresh does not repeat it.
                    ScriptManager.RegisterStartupScript(this, GetType(), "MainPageScript", Session[SESSION_NAME_SCRIPT_TO_EXECUTE_ON_MAIN_PAGE_LOAD].ToString(), true);
                    Session.Remove(SESSION_NAME_SCRIPT_TO_EXECUTE_ON_MAIN_PAGE_LOAD);
                }

                if (Session[SESSION_NAME_SHOW_ERROR_ON_MAIN] != null)
                {
                    // A queued error is shown once and removed; unlike the warnings, this box has
                    // no action, so drawing the page continues.
                    MessageBox.Show(this, "ErrorMessageOnMain", "", Session[SESSION_NAME_SHOW_ERROR_ON_MAIN].ToString(), "", MessageBox.eButtons.OK, MessageBox.eIcon.Error);
                    Session.Remove(SESSION_NAME_SHOW_ERROR_ON_MAIN);
                }

                if (CurrentSession.FirstLoadAfterLogin)
                {
                    //Verificação se existe alguma restore
                    try
                    {
                        DateTime? lastRestoreDate = null;
                        // A restore is logged once per company and date: a CompanyLog row is
                        // inserted only when none exists for this company with the same
                        // RestoreDate.
                        CompanyDatabase.procGetLastRestoreDate(ref lastRestoreDate);
                        if (lastRestoreDate != null && !Database.CompanyLogs.Any(cl => cl.CompanyID == CurrentSession.Company.ID && cl.RestoreDate == lastRestoreDate))
                        {
                            ValleBex.CompanyLog log = new ValleBex.CompanyLog();
                            log.CompanyID = CurrentSession.Company.ID;
                            log.RestoreDate = (DateTime)lastRestoreDate;

                            Database.CompanyLogs.InsertOnSubmit(log);
                            Database.SubmitChanges();
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure here ends at the fatal page before FirstLoadAfterLogin is
                        // reset, so the first-load tasks are tried again on the next load.
                        RedirectToFatalErrorPage(eFatalError.MainDatabaseError, Resource.GetString("FatalErrorMainDatabaseError"), ex);
                        return;
                    }

                    //Open default option after login


                    string optionToOpen = "";
                    // Each default option opens only if its license is present; POS also requires
                    // that GDPR is off or that the user's group can access personal information,
                    // and any value not listed opens nothing.
                    switch ((eDefaultOptionAfterLogin)CurrentSession.TerminalConfiguration.DefaultOptionAfterLogin)
                    {
                        case eDefaultOptionAfterLogin.POS:
                            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS) && (!generalConfiguration.ApplyGDPR || CurrentSession.UserAccount.UserGroup.GDPRCanAccessPersonalInformation))
                            {
                                optionToOpen = "POStransactionDocumentsIssue";
                            }
                            break;
                        case eDefaultOptionAfterLogin.UtilsDashboard:
                            optionToOpen = "utilsDashboard";
                            break;
                        case eDefaultOptionAfterLogin.MWIDocumentIssue:
                            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.MWI))
                            {
                                optionToOpen = "mwiDocumentSelection";
                            }
                            break;
                        case eDefaultOptionAfterLogin.PreparationCenterMonitor:
                            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.PreparationCenterMonitor))
                            {
                                optionToOpen = "POSPreparationCenterMonitor";
                            }
                            break;
                    }

                    if (!string.IsNullOrEmpty(optionToOpen))
                    {
                        // The chosen option must also be readable by the user's group, so a
                        // licensed option without menu access is skipped silently.
                        if (IsMenuOptionAvailable(optionToOpen, null, eOptionCheck.CanRead))
                        {
                            Window.OpenFromMenuID(optionToOpen, "");
                        }
                    }

                    RefreshDigitalArchive();

                    // Cleared only at the end, so every first-load task above runs for exactly one
                    // completed load after each login.
                    CurrentSession.FirstLoadAfterLogin = false;
                }

                // The notification indicator is refreshed on every load that reaches the drawing
                // stage.
                CheckNotificationStatus(currentWorkingDateTime);
            }
        }



        /// <summary>
        /// Verifica se existe alguma mensagem informativa a apresentar ao utilizador após a validação dos parâmetros de login
        /// </summary>
        private bool StartupWarnings(DateTime currentWorkingDateTime)
        {
            //Verifica se a data de trabalho em sistema é diferente da data actual do sistema
            if (!CurrentSession.WarnedUserAboutWorkingDateDifferentFromSystemDate)
            {
                // The flag is set before the comparison, so the check runs once per session
                // whatever its outcome, and the same pattern guards each warning below.
                CurrentSession.WarnedUserAboutWorkingDateDifferentFromSystemDate = true;
                int timeZoneInUse = CurrentSession.Company != null ? CurrentSession.Company.WorkingDateTimeZoneAddHour : 0;
                // The system date is shifted by the company's WorkingDateTimeZoneAddHour before
                // comparing dates only: with +2 hours and a server clock at 23:30, the system date
                // used is already the next day.
                if (currentWorkingDateTime.Date != (DateTime.Now.AddHours(timeZoneInUse).Date))
                {
                    if (generalConfiguration.WarningTypeForWorkingDateDifferentFromSystemDate == (byte)eWarningType.UseNotificationSystem || generalConfiguration.WarningTypeForWorkingDateDifferentFromSystemDate == (byte)eWarningType.UseMessageBoxAndNotificationSystem)
                    {
                        BFNotification bfNotification = new BFNotification(CompanyDatabase);

                        // End-of-day type 2, or 3 with the terminal's own type 1, notifies only
                        // the current terminal; type 4, or 5 with the service zone's type 1, adds
                        // one notification for every terminal in the same service zone.
                        if (generalConfiguration.EndOfDayType == 2 || (generalConfiguration.EndOfDayType == 3 && CurrentSession.TerminalConfiguration.EndOfDayType == 1))
                        {
                            bfNotification.Add(eNotificationType.WorkingDateDifferentFromSystemDate, CurrentSession.TerminalConfiguration.ID, currentWorkingDateTime);
                        }
                        else if (generalConfiguration.EndOfDayType == 4 || (generalConfiguration.EndOfDayType == 5 && CurrentSession.TerminalConfiguration.ServiceZone.EndOfDayType == 1))
                        {
                            foreach (DorneTia.TerminalConfiguration tc in CompanyDatabase.TerminalConfigurations.Where(tc => tc.ServiceZoneID == CurrentSession.TerminalConfiguration.ServiceZoneID))
                            {
                                bfNotification.Add(eNotificationType.WorkingDateDifferentFromSystemDate, tc.ID, currentWorkingDateTime);
                            }
                        }
                    }
                    if (generalConfiguration.WarningTypeForWorkingDateDifferentFromSystemDate == (byte)eWarningType.MessageBox || generalConfiguration.WarningTypeForWorkingDateDifferentFromSystemDate == (byte)eWarningType.UseMessageBoxAndNotificationSystem)
                    {
                        MessageBox.Show(this, "WorkingDateWarning", "", Resource.GetString("WorkingDateDifferentFromSystemDate"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Warning, false, Window.GetRefreshMainScript());
                        // Returning false stops Page_Load, and the box's refresh action reloads
                        // the page, where this warning is now skipped because its flag is set.
                        return false;
                    }

                }
            }

            //Mensagem de aviso para o caso de haverem documentos para processar liquidação
            if (!CurrentSession.WarnedUserAboutSettlementsToProcess)
            {
                CurrentSession.WarnedUserAboutSettlementsToProcess = true;
                // Settlements are looked up for the working date; as with the other warnings, the
                // notification is added before a message box can stop the load.
                if (new BFSettlement(CompanyDatabase).HasSettlementsToProcess(currentWorkingDateTime.Date))
                {
                    //Tabela desnormalizada das notificações
                    if (generalConfiguration.WarningTypeForSettlementsToProcess == (byte)eWarningType.UseNotificationSystem || generalConfiguration.WarningTypeForSettlementsToProcess == (byte)eWarningType.UseMessageBoxAndNotificationSystem)
                    {
                        new BFNotification(CompanyDatabase).Add(eNotificationType.SettlementsToProcess, null, currentWorkingDateTime);
                    }
                    //Messagebox
                    if (generalConfiguration.WarningTypeForSettlementsToProcess == (byte)eWarningType.MessageBox || generalConfiguration.WarningTypeForSettlementsToProcess == (byte)eWarningType.UseMessageBoxAndNotificationSystem)
                    {
                        MessageBox.Show(this, "SettlementsToProcessWarning", "", Resource.GetString("SettlementsToProcessWarning"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Information, false, Window.GetRefreshMainScript());
                        return false;
                    }
                }
            }

            //Documentos a exportar para o SAFT
            if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry))
            {
                if (!CurrentSession.WarnedUserAboutDocumentsToExportToSAFT)
                {
                    CurrentSession.WarnedUserAboutDocumentsToExportToSAFT = true;

                    // The SAF-T warning needs a SAF-T country, monthly export to be available on
                    // the working date and the working date to be a warning day for that country.
                    if (CertificationTools.MonthlyExportIsAvailableOnDate(currentWorkingDateTime))
                    {
                        if (CertificationTools.IsDayToWarnUserToExportSAFT(CurrentSession.CompanyCertificationCountry, currentWorkingDateTime))
                        {
                            DateTime currentMonthStartDate = new DateTime(currentWorkingDateTime.Year, currentWorkingDateTime.Month, 1);
                            DateTime reportPeriodEndDate = currentMonthStartDate.AddDays(-1); //Last date of previous month
                            // The period is always the whole previous month: the day before the
                            // first of the current month gives its last day, so a working date in
                            // January yields December of the previous year.
                            DateTime reportPeriodStartDate = new DateTime(reportPeriodEndDate.Year, reportPeriodEndDate.Month, 1);

                            if (new BFImportExport(CompanyDatabase, CurrentSession.ApplicationInfo, CurrentSession.CompanyCertificationCountry).HasDocumentsToExportToSAFT(reportPeriodStartDate, reportPeriodEndDate))
                            {
                                if (generalConfiguration.WarningTypeForSAFTFileToSend == (byte)eWarningType.UseNotificationSystem || generalConfiguration.WarningTypeForSAFTFileToSend == (byte)eWarningType.UseMessageBoxAndNotificationSystem)
                                {
                                    new BFNotification(CompanyDatabase).Add(eNotificationType.SAFTFileToSend, null, currentWorkingDateTime);
                                }
                                if (generalConfiguration.WarningTypeForSAFTFileToSend == (byte)eWarningType.MessageBox || generalConfiguration.WarningTypeForSAFTFileToSend == (byte)eWarningType.UseMessageBoxAndNotificationSystem)
                                {
                                    string areaOptionMenuID = "utilsExportSAFTFile";

                                    // The box is shown only when the user can open the SAF-T
                                    // export option; otherwise no box appears and the remaining
                                    // checks go on.
                                    if (IsMenuOptionAvailable(areaOptionMenuID))
                                    {
                                        string buttonResponse = MessageBox.Show(this, "DocumentsToExportSAFTWarning", "", Resource.GetString("DocumentsToExportSAFTWarning"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Warning, false, new List<MessageBox.cResponseAction>() {
                                                                                                          new MessageBox.cResponseAction( MessageBox.eButton.OK, Window.GetRefreshMainScript() ),
                                                                                                          new MessageBox.cResponseAction( MessageBox.eButton.ExtraRight, lbOptionExportSAFTOption )
                                                                                            }, false /*model*/, true /*yConstant*/, 0/*width*/, 0/*height*/);

                                        // The extra right button is tied to
                                        // lbOptionExportSAFTOption, whose postback runs
                                        // lbOptionExportSAFTOption_Command to open the export
                                        // option; its label comes from resources with a width of
                                        // 120.
                                        MessageBox.SetExtraRightButtonInformation(this, buttonResponse, Resource.GetString("DocumentsToExportSAFTWarningOpenSAFTOption"), 120, 0);

                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //Data da última BACKUP
            Boolean productionMode = Global.IsProduction();
            // The backup date is checked only when Global.IsProduction is true; the same
            // productionMode value gates the tax authority credential check below.
            if (!CurrentSession.WarnedUserAboutLastDatabaseBackupDate && productionMode)
            {
                CurrentSession.WarnedUserAboutLastDatabaseBackupDate = true;
                try
                {
                    DateTime? lastBackupDate = null;
                    CompanyDatabase.procGetLastBackupDate(ref lastBackupDate);
                    // The backup is overdue when no date is returned or when more hours than
                    // GetBackupVerificationIntervalHours have passed: with an interval of 24, a
                    // backup 30 hours old warns and one 10 hours old does not.
                    if (lastBackupDate == null || (DateTime.Now - lastBackupDate.Value).TotalHours > Global.GetBackupVerificationIntervalHours())
                    {
                        if (generalConfiguration.WarningTypeForLastDatabaseBackupDate == (byte)eWarningType.UseNotificationSystem || generalConfiguration.WarningTypeForLastDatabaseBackupDate == (byte)eWarningType.UseMessageBoxAndNotificationSystem)
                        {
                            new BFNotification(CompanyDatabase).Add(eNotificationType.LastDatabaseBackupDate, null, DateTime.Now);
                        }
                        if (generalConfiguration.WarningTypeForLastDatabaseBackupDate == (byte)eWarningType.MessageBox || generalConfiguration.WarningTypeForLastDatabaseBackupDate == (byte)eWarningType.UseMessageBoxAndNotificationSystem)
                        {
                            MessageBox.Show(this, "LastDatabaseBackupDateWarning", "", string.Format(Resource.GetString("LastDatabaseBackupDateWarning"), Global.GetBackupVerificationIntervalHours()), "", MessageBox.eButtons.OK, MessageBox.eIcon.Warning, false, Window.GetRefreshMainScript());
                            return false;
                        }
                    }
                    else
                    {
                        //Marca Notificação como Resolvida
                        new BFNotification(CompanyDatabase).MarkAsOutdated(eNotificationType.LastDatabaseBackupDate, null);
                    }
                }
                catch (Exception ex)
                {
                    // A failure in this check is logged and the remaining checks continue.
                    LogTools?.Add(LogTools.eType.WebserviceCallError, ex.Message, Global.GetFormatedException(ex, Request));
                }
            }

            //Certificados a expirar
            if (!CurrentSession.WarnedUserAboutCertificatesExpiringSoon)
            {
                CurrentSession.WarnedUserAboutCertificatesExpiringSoon = true;

                // Certificates are checked against the working date and only count when no other
                // certificate is there to replace them.
                if (new BFCertificate(CompanyDatabase).HasCertificateExpiringSoonWithoutOtherToReplace(CurrentSession.ApplicationInfo, currentWorkingDateTime.Date))
                {
                    if (generalConfiguration.WarningTypeForCertificatesExpiring == (byte)eWarningType.UseNotificationSystem || generalConfiguration.WarningTypeForCertificatesExpiring == (byte)eWarningType.UseMessageBoxAndNotificationSystem)
                    {
                        new BFNotification(CompanyDatabase).Add(eNotificationType.CertificateExpiringSoonWithoutOtherToReplace, null, currentWorkingDateTime);
                    }

                    if (generalConfiguration.WarningTypeForCertificatesExpiring == (byte)eWarningType.MessageBox || generalConfiguration.WarningTypeForCertificatesExpiring == (byte)eWarningType.UseMessageBoxAndNotificationSystem)
                    {
                        MessageBox.Show(this, "CertificateExpiringSoonWithoutOtherToReplace", "", Resource.GetString("CertificateExpiringSoonWithoutOtherToReplace"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Warning, false, Window.GetRefreshMainScript());
                        return false;
                    }
                }
            }

            //Password do Utilizador a expirar
            if (!CurrentSession.WarnedUserAboutUserAccountPasswordsExpiringSoon && CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && generalConfiguration.ApplyGDPR)
            {
                CurrentSession.WarnedUserAboutUserAccountPasswordsExpiringSoon = true;
                string areaOptionMenuID = "fileConfigurationUserAccount";

                // This check only adds a notification and never stops the page; it uses
                // DateTime.Today rather than the working date, and needs SAF-T, GDPR and access to
                // the user account option.
                if (IsMenuOptionAvailable(areaOptionMenuID) && new BFUser(CompanyDatabase).HasPasswordsExpiringSoon(DateTime.Today))
                {
                    new BFNotification(CompanyDatabase).Add(eNotificationType.UserAccountPasswordsExpiringSoon, null, DateTime.Today);
                }
            }

            //Chamadas a contingência para Cabo Verde
            if (!CurrentSession.WarnedUserAboutCapeVerdeCheckContingencyMissingReason && CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
            {
                CurrentSession.WarnedUserAboutCapeVerdeCheckContingencyMissingReason = true;
                string areaOptionMenuID = "utilsCapeVerdeDocumentsCommunication";

                // Cape Verde only warns when the user can open the documents communication option
                // and some document communication still needs a reason.
                if (IsMenuOptionAvailable(areaOptionMenuID) && new BFDocument(CompanyDatabase).HasDocumentCommunicationRequiringReason())
                {
                    //Tabela desnormalizada das notificações
                    if (generalConfiguration.WarningTypeForCapeVerdeCheckContingencyRequiringReason == eWarningType.UseNotificationSystem.AsByte() || generalConfiguration.WarningTypeForCapeVerdeCheckContingencyRequiringReason == eWarningType.UseMessageBoxAndNotificationSystem.AsByte())
                    {
                        new BFNotification(CompanyDatabase).Add(eNotificationType.CapeVerdeCheckContingencyRequiringReason, null, currentWorkingDateTime);
                    }
                    //Messagebox
                    if (generalConfiguration.WarningTypeForCapeVerdeCheckContingencyRequiringReason == eWarningType.MessageBox.AsByte() || generalConfiguration.WarningTypeForCapeVerdeCheckContingencyRequiringReason == eWarningType.UseMessageBoxAndNotificationSystem.AsByte())
                    {
                        MessageBox.Show(this, "CapeVerdeCheckContingencyRequiringReason", "", Resource.GetString("CapeVerdeCheckContingencyRequiringReason"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Warning, false, Window.GetRefreshMainScript());
                        return false;
                    }
                }
            }
            //Carregamento de uma nova série para o Certificado em Portugal
            if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.Portugal)
            {
                bool skipValidatations = false;

                //Verifica se a data atual está dentro do período para validação de certificação em Portugal
                CertificationTools.ATCUDSettingsResult currentATCUDSettingsResult = CertificationTools.CheckATCUDSettings(generalConfiguration, currentWorkingDateTime);

                // NotRequired skips all three Portugal checks; any other result runs them.
                if (currentATCUDSettingsResult == CertificationTools.ATCUDSettingsResult.NotRequired)
                {
                    //Se a data não estiver dentro do período para certificação em Portugal \ configuração activa, não é realizada a validação abaixo
                    //(a mesma acontece se estiver a correr num servidor de testes)
                    skipValidatations = true;
                }

                if (!skipValidatations && !CurrentSession.CheckedUserTaxAuthorityInfo)
                {
                    if (currentATCUDSettingsResult == CertificationTools.ATCUDSettingsResult.WarnIfNotCorrect)
                    {
                        // The session flag is only set for WarnIfNotCorrect, so with any other
                        // result that is not NotRequired this check repeats on every load until it
                        // passes.
                        CurrentSession.CheckedUserTaxAuthorityInfo = true;
                    }

                    if (productionMode)
                    {
                        // Missing credentials are reported only in production: a null transport
                        // user, an empty password or an empty series URL shows the box, and
                        // skipping the later checks avoids calling the authority without them.
                        if (generalConfiguration.TATransportUser == null || !generalConfiguration.TATransportPassword.HasContent() || !generalConfiguration.TASerialsURL.HasContent())
                        {
                            string optionWindowOptionName = "";
                            if (IsMenuOptionAvailable("fileTributaryAuthorityConfiguration"))
                            {
                                optionWindowOptionName = Window.GetOpenFromMenuIDScript("fileTributaryAuthorityConfiguration");
                            }
                            // This box and the communication error box below do not return false,
                            // so the page goes on drawing behind them; the OK action opens the tax
                            // authority configuration only when the user may open it.
                            MessageBox.Show(this, "TaxAuthorityMissingAuthenticationInformation", "", Resource.GetString("TaxAuthorityMissingAuthenticationInformation"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Warning, false, optionWindowOptionName);
                            skipValidatations = true;
                        }
                    }
                }

                if (!skipValidatations && !CurrentSession.CheckedTaxAuthoritySeriesCommunication)
                {
                    if (currentATCUDSettingsResult == CertificationTools.ATCUDSettingsResult.WarnIfNotCorrect)
                    {
                        CurrentSession.CheckedTaxAuthoritySeriesCommunication = true;
                    }

                    if (!generalConfiguration.ValidatedTaxAuthoritySeriesCommunication)
                    {
                        if (generalConfiguration.TATransportUser != null && generalConfiguration.TATransportPassword.HasContent() && generalConfiguration.TASerialsURL.HasContent())
                        {
                            //Não verificar a comunicação com a AT até ter certeza que a série foi carregada (POR ALGUM MOTIVO RETORNA ERRO: 3016 [Série inexistente])
                            BFTaxAuthority bft = new BFTaxAuthority(CompanyDatabase, CurrentSession.Company, CurrentSession.CompanyCertificationCountry, generalConfiguration);
                            // The authority user name is the company's TaxPayerID, a slash and
                            // TATransportUser; the stored password is decrypted just for this
                            // call, and TATimeZoneAddHour is passed along.
                            CertificationTools.TACommunicationResult taSeriesCommTest = bft.ValidateSeriesCommunication(generalConfiguration.TASerialsURL, CurrentSession.Company.TaxPayerID + "/" + generalConfiguration.TATransportUser, Web.Encryption.GenericDecryptWithKey(generalConfiguration.TATransportPassword), generalConfiguration.TATimeZoneAddHour);

                            // The test passes only when some result code equals
                            // SeriesListedWithSuccess; any other set of codes, or none, counts as
                            // a failure.
                            if (!taSeriesCommTest.ResultCodes.Any(rc => rc.ReturnCode == ATCUD.ResultCode.SeriesListedWithSuccess.AsInt()))
                            {
                                StringBuilder errorsString = new StringBuilder();
                                if (taSeriesCommTest.ResultException != null)
                                {
                                    // A thrown exception replaces the code list in the details;
                                    // otherwise each code is listed as "- code - message", one per
                                    // line.
                                    errorsString.AppendLine(Global.GetFormatedException(taSeriesCommTest.ResultException));
                                }
                                else
                                {
                                    foreach (CertificationTools.cTACommunicationReturnCode rc in taSeriesCommTest.ResultCodes)
                                    {
                                        errorsString.AppendLine(string.Format("- {0} - {1}", rc.ReturnCode, rc.ReturnMessage));
                                    }
                                }

                                string optionWindowOptionName = "";
                                if (IsMenuOptionAvailable("fileTributaryAuthorityConfiguration"))
                                {
                                    optionWindowOptionName = Window.GetOpenFromMenuIDScript("fileTributaryAuthorityConfiguration");
                                }

                                MessageBox.Show(this, "TaxAuthorityCheckCommunicationError", "", Resource.GetString("TaxAuthorityErrorCheckingSeriesCommunication"), errorsString.ToString(), MessageBox.eButtons.OK, MessageBox.eIcon.Warning, false, optionWindowOptionName, true, false);
                                skipValidatations = true;
                            }
                        }
                    }
                }

                if (!skipValidatations && !CurrentSession.ValidatedSeriesUniqueness)
                {
                    // Uniqueness is checked at most once per session and only while the
                    // configuration has not recorded the series as validated.
                    CurrentSession.ValidatedSeriesUniqueness = true;

                    if (!generalConfiguration.ValidatedSeries)
                    {
                        BFTaxAuthority bft = new BFTaxAuthority(CompanyDatabase, CurrentSession.Company, CurrentSession.CompanyCertificationCountry, generalConfiguration);
                        // The check gets the page and a refresh-main script and may show its own
                        // messages, but StartupWarnings still returns true afterwards.
                        bft.CheckSerialsUniqueness(this, Resource, CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.CompanyCertificationCountry, Window.GetRefreshMainScript(), null);
                    }
                }
            }


            // Reached when no check stopped the page, including loads where every warning was
            // already flagged in the session.
            return true;
        }

        /// <summary>
        /// Desenha o menu da página principal
        /// </summary>
        private void DrawMenu()
        {
            // The menu file is read from disk on every call, and the module comes from the
            // session's ModuleID through an XPath attribute match.
            XmlDocument menuFile = new XmlDocument();
            menuFile.Load(Global.Path.Disk.MenuFile);
            XmlNode module = null;

            if (!string.IsNullOrEmpty(CurrentSession.ModuleID))
            {
                module = menuFile.DocumentElement.SelectSingleNode(string.Format("//module[@id='{0}']", CurrentSession.ModuleID));
            }
            if (module == null)
            {
                // An unknown or empty ModuleID falls back to the first module element in the file.
                module = menuFile.DocumentElement.GetElementsByTagName("module")[0];
            }

            // The group access cache is filled only around AddOption and removed right after; the
            // second argument allows personal-information options when GDPR is off or the group
            // can access that information.
            KeepUserGroupAccessInCache();
            ASPxMenu1.Items.Clear();
            MenuTools MenuTool = new MenuTools(ASPxMenu1, this);

            MenuTool.AddOption(module, !generalConfiguration.ApplyGDPR || CurrentSession.UserAccount.UserGroup.GDPRCanAccessPersonalInformation);
            RemoveUserGroupAccessInCache();
        }

        /// <summary>
        /// Contacts ETPH only for fully registered installations whose last recorded contact is
        /// missing, in the future or more than 30 days old; a contact 10 days old returns at once,
        /// one 31 days old starts a background contact.
        /// </summary>
        private void ETPHCheck()
        {
            if (CurrentSession.ApplicationInfo.Registration.Status == cApplicationInfo.eStatus.FullRegistered)
            {
                DateTime? LicenseLastETPH = Encryption.DecryptDate(CurrentSession.Company.LicenseLastETPH);
                if (LicenseLastETPH != null && DateTime.Now.Subtract((DateTime)LicenseLastETPH).TotalDays <= 30 && DateTime.Now.Subtract((DateTime)LicenseLastETPH).TotalDays >= 0)
                {
                    return;
                }
                else
                {
                    // The new thread copies the request's culture and UI culture so ETPHContact
                    // runs with the same culture settings; the load does not wait for it.
                    new System.Threading.Thread(ETPHContact) { CurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture, CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture }.Start();
                }
            }
        }

        /// <summary>
        /// This function contacts the ETPH to keep the session in session
        /// </summary>
        private void ETPHContact()
        {
            // The keep-alive sends the serial number, application version and server operating
            // system version and name; only a successful call updates the company.
            if (new ETPH(null).KeepAlive(CurrentSession.ApplicationInfo.Registration.SerialNumber, CurrentSession.ApplicationInfo.Version, SystemInfo.Server.OperativeSystem.GetVersion(), SystemInfo.Server.OperativeSystem.GetFullName()))
            {
                try
                {
                    // The contact time is stored encrypted on the company row, which ETPHCheck
                    // decrypts on later loads; any error while saving is ignored.
                    Database.Companies.Where(c => c.ID == CurrentSession.Company.ID).First().LicenseLastETPH = Encryption.EncryptDate(DateTime.Now);
                    Database.SubmitChanges();
                }
                catch
                {
                }
            }
        }

        #region Session Information

        /// <summary>
        /// Stores the panel's client ID in CurrentSession and fills the panel with the session
        /// information text built from the general configuration.
        /// </summary>
        private void ShowCurrentSessionInformation()
        {
            if (CurrentSession != null)
            {
                CurrentSession.MainPageDIVDesktopSessionInformation = DIVDesktopSessionInformation.ClientID;
                DIVDesktopSessionInformation.Controls.Add(new LiteralControl(CurrentSession.GetInformation(generalConfiguration)));
            }
        }

        #endregion

        #region ToolBox

        /// <summary>
        /// Exibe o ToolBox na página
        /// </summary>
        private void ShowToolbox()
        {
            if (CurrentSession != null && CurrentSession.UserAccount != null)
            {
                if (CurrentSession.UserAccount.OpenToolbox)
                {
                    //Verificar se o utilizador continua a ter acesso a janela do toolbox
                    if (IsMenuOptionAvailable("utilsToolBox", CurrentSession.UserAccount.UserGroupID, eOptionCheck.CanRead))
                    {
                        if (CurrentSession.UserAccount.ToolboxShortcutGroupType == null)
                        {
                            // A user without a saved shortcut group type gets Top; the chosen type
                            // is left in Session["ShortcutsTypeUsed"].
                            Session["ShortcutsTypeUsed"] = Web.UI.Toolbox.eShortcutsType.Top;
                        }
                        else
                        {
                            Session["ShortcutsTypeUsed"] = CurrentSession.UserAccount.ToolboxShortcutGroupType;
                        }

                        // The toolbox opens from the body's onLoad as a persistent, minimized
                        // window of 94 by 420.
                        DesktopBody.Attributes.Add("onLoad", Window.GetOpenScript("Toolbox", "", CurrentSession.Path.HTTP.UI.ToolboxFile, 94, 420, cWindow.DefaultPropertiesPersistent | cWindow.eWindowProperties.Minimized));
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Elimina ficheiros de relatórios e outros que já tenham mais de N dias (N = configuração dos dias a manter os ficheiros temporários)
        /// </summary>
        private void DeleteTemporaryFiles()
        {
            try
            {
                // In SaaS the configured value is replaced by 15 days; a value of 0 or less
                // outside SaaS turns the cleanup off completely.
                int daysToKeepTemporaryFiles = generalConfiguration.DaysToKeepTemporaryFiles;
                if (Global.ApplicationWorkingModel == eApplicationWorkingModel.SaaS)
                {
                    daysToKeepTemporaryFiles = 15;
                }

                if (daysToKeepTemporaryFiles > 0)
                {
                    // Report history rows and temporary files share one cutoff: with 7 days kept
                    // and today the 20th, anything dated before the 13th is removed and the 13th
                    // itself is kept.
                    CompanyDatabase.ReportHistories.DeleteAllOnSubmit(CompanyDatabase.ReportHistories.Where(rh => rh.ReportDate < DateTime.Now.Date.AddDays(-daysToKeepTemporaryFiles)));
                    CompanyDatabase.SubmitChanges();

                    string tempDiskPath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.Temporary, CurrentSession.Company.Number);
                    if (Directory.Exists(tempDiskPath))
                    {
                        DirectoryInfo DI = new DirectoryInfo(tempDiskPath);
                        // Only the top level of the company's temporary folder is scanned, and
                        // files are compared by the date of their last write.
                        var tmpFiles = (from FI in DI.GetFiles("*.*", SearchOption.TopDirectoryOnly) where FI.LastWriteTime.Date < DateTime.Now.Date.AddDays(-daysToKeepTemporaryFiles) select FI.FullName).ToArray();
                        foreach (string tmpF in tmpFiles)
                        {
                            try
                            {
                                // A file that cannot be deleted is skipped so the rest are still
                                // tried; other failures end the cleanup and are logged as
                                // warnings.
                                File.Delete(tmpF);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogTools.Add(LogTools.eType.Warning, ex.Message, Global.GetFormatedException(ex, Request));
            }
        }

        /// <summary>
        /// Postback target of the extra right button in the SAF-T warning; it opens the SAF-T
        /// export option.
        /// </summary>
        protected void lbOptionExportSAFTOption_Command(object sender, CommandEventArgs e)
        {
            Window.OpenFromMenuID("utilsExportSAFTFile");
        }

        /// <summary>
        /// Atualiza o indicador de notificações da página principal
        /// </summary>
        private void CheckNotificationStatus(DateTime currentWorkingDateTime)
        {
            // The notification link always opens the notifications option and returns false so the
            // anchor does not navigate, even when the indicator stays hidden.
            anchorMainPageNotification.Attributes.Add("onclick", string.Format("{0}return(false);", Window.GetOpenFromMenuIDScript("utilsNotifications")));

            if (generalConfiguration.UseNotificationSystem)
            {
                BFNotification bfNotification = new BFNotification(CompanyDatabase);
                // Other notifications are evaluated first, so the icon, tooltip and count read
                // afterwards include them.
                bfNotification.CheckOtherNotifications(CurrentSession.ApplicationInfo, CurrentSession.Company, CurrentSession.CompanyCertificationCountry, CurrentSession.TerminalConfiguration, currentWorkingDateTime);
                // The count only includes notifications tied to options the user's group can read,
                // through the callback passed in.
                BFNotification.cNotificationIcon notificationIcon = bfNotification.GetNotificationIconForUser(Resource, CurrentSession.Style.ImagesPath, CurrentSession.TerminalConfiguration.ID, CurrentSession.UserAccount.ID, CurrentSession.UserAccount.UserGroupID, (string OptionID) => { return IsMenuOptionAvailable(OptionID, CurrentSession.UserAccount.UserGroupID, eOptionCheck.CanRead); });
                imgMainPageNotification.Src = notificationIcon.ImageUrl;
                imgMainPageNotification.Attributes.Add("title", notificationIcon.Tooltip);

                // With no new notifications the counter is hidden; with some, it shows the number
                // and the page title becomes the application name followed by the count in
                // parentheses.
                if (notificationIcon.TotalNewNotifications > 0)
                {
                    divMainPageNotificationsCount.InnerText = notificationIcon.TotalNewNotifications.ToString();
                }
                else
                {
                    divMainPageNotificationsCount.Style.Add("visibility", "hidden");
                }
                divMainPageNotificationsCount.Attributes.Add("title", notificationIcon.Tooltip);
                if (notificationIcon.TotalNewNotifications > 0)
                {
                    TITLE.Text = string.Format("{0} ({1})", Resource.GetString("ApplicationName"), notificationIcon.TotalNewNotifications);
                }
                // The notification cell is shown only when the notification system is on;
                // otherwise it keeps its markup style.
                TDNotification.Style.Add("display", "block");
            }
        }

        /// <summary>
        /// Remaps Angola tax rates at most once: the flag bit is cleared and saved before anything
        /// else, so this never runs again even when no rate changes or the country is not Angola.
        /// </summary>
        private bool CheckTaxesForCertificationCountryAO()
        {
            DorneTia.GeneralConfiguration gc = CompanyDatabase.GeneralConfigurations.Single();
            gc.StartupOperationFlags &= ~((byte)1);//AO-2-010
            CompanyDatabase.SubmitChanges();

            //Medidas excepcionais de ajuste sobre o imposto de consumo em Angola na versão 1.20
            if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.Angola)
            {
                // Both taxes must be active: the old one has a code in the old tax codes and the
                // new one the new tax code; missing either one leaves everything unchanged.
                DorneTia.TaxFee taxFeeIPC = CompanyDatabase.TaxFees.Where(tf => (CertificationTools.GetOldTaxFeeCode(CurrentSession.CompanyCertificationCountry).Contains(tf.Code)) && tf.IsActive).FirstOrDefault();
                DorneTia.TaxFee taxFeeIVA = CompanyDatabase.TaxFees.Where(tf => (tf.Code == CertificationTools.GetNewTaxFeeCode(CurrentSession.CompanyCertificationCountry)) && tf.IsActive).FirstOrDefault();

                if (taxFeeIPC != null && taxFeeIVA != null)
                {
                    // Only the old tax's rate of exactly 10 percent is moved, to the new tax's
                    // rate of exactly 14 percent; other rates of the old tax stay as they are.
                    DorneTia.TaxFeeRate taxFeeRateIPC = CompanyDatabase.TaxFeeRates.Where(tfr => tfr.TaxFeeID == taxFeeIPC.ID && tfr.Percentage == 10).FirstOrDefault();
                    DorneTia.TaxFeeRate taxFeeRateIVA = CompanyDatabase.TaxFeeRates.Where(tfr => tfr.TaxFeeID == taxFeeIVA.ID && tfr.Percentage == 14).FirstOrDefault();

                    if (taxFeeRateIPC != null && taxFeeRateIVA != null)
                    {
                        bool somethingChanged = false;

                        // Family, article sale and article purchase tax entries that point at the
                        // old rate are moved to the new rate, and any moved group marks the run as
                        // changed.
                        IQueryable<DorneTia.FamilyTaxFee> familyTaxFees = CompanyDatabase.FamilyTaxFees.Where(ftf => ftf.TaxFeeRateID == taxFeeRateIPC.ID);
                        if (familyTaxFees.Any())
                        {
                            foreach (DorneTia.FamilyTaxFee ftf in familyTaxFees)
                            {
                                ftf.TaxFeeRateID = taxFeeRateIVA.ID;
                            }
                            somethingChanged = true;
                        }

                        IQueryable<DorneTia.ArticleSaleTaxFee> articleSaleTaxFees = CompanyDatabase.ArticleSaleTaxFees.Where(astf => astf.TaxFeeRateID == taxFeeRateIPC.ID);
                        if (articleSaleTaxFees.Any())
                        {
                            foreach (DorneTia.ArticleSaleTaxFee astf in articleSaleTaxFees)
                            {
                                astf.TaxFeeRateID = taxFeeRateIVA.ID;
                            }
                            somethingChanged = true;
                        }

                        IQueryable<DorneTia.ArticlePurchaseTaxFee> articlePurchaseTaxFees = CompanyDatabase.ArticlePurchaseTaxFees.Where(astf => astf.TaxFeeRateID == taxFeeRateIPC.ID);
                        if (articlePurchaseTaxFees.Any())
                        {
                            foreach (DorneTia.ArticlePurchaseTaxFee astf in articlePurchaseTaxFees)
                            {
                                astf.TaxFeeRateID = taxFeeRateIVA.ID;
                            }
                            somethingChanged = true;
                        }
                        if (somethingChanged)
                        {
                            CompanyDatabase.SubmitChanges();
                        }
                        if (somethingChanged)
                        {
                            // After saving, the price update window opens with type 1 and false is
                            // returned, so Page_Load stops and the user deals with prices first.
                            Window.Open("ArticleUpdatePrices", Resource.GetString("ArticleUpdatePricesTitle"), string.Format("{0}ArticleUpdatePrices.aspx?type={1}", CurrentSession.Path.HTTP.MFiles, (byte)1), 430, 180, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Atualiza o tamanho consumido pelo utilizador caso tenha uma licença de arquivo digital configurada
        /// </summary>
        private void RefreshDigitalArchive()
        {
            // Only in SaaS; the refresh runs on a new thread with its own data context, disposed
            // when done, and any error is ignored.
            if (Global.ApplicationWorkingModel == eApplicationWorkingModel.SaaS)
            {
                Global.CallMethodInANewThread(() =>
                {
                    try
                    {
                        using (DorneTiaDataContext cdc = GetNewCompanyDatabaseContext())
                        {
                            BFDigitalArchive bfda = new BFDigitalArchive(cdc);
                            bfda.RefreshContentSize(false);
                        }
                    }
                    catch { }
                });
            }
        }

        /// <summary>
        /// Valida o limite de espaço usado no arquivo digital
        /// </summary>
        private void ValidateUsedDigitalArchive()
        {
            //Valida se é para controlar o espaço usado
            if (BFDigitalArchive.ShouldControlUsedSpace(Database))
            {
                //IsActive
                bool hasLicense = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.DigitalArchive);

                // Nothing happens when the used percentage is 0 or less; above 0, a percentage
                // that fails ValidUsedPercentage blocks the session, otherwise the warning
                // threshold is checked.
                BFDigitalArchive bfda = new BFDigitalArchive(CompanyDatabase);
                //CurrentUsedPercentage
                float currentUsedPercentage = bfda.GetCurrentUsedPercentage(Database, CurrentSession.ApplicationInfo.Registration);
                if (currentUsedPercentage > 0)
                {
                    //BlockedPercentage
                    if (!BFDigitalArchive.ValidUsedPercentage(Database, currentUsedPercentage))
                    {
                        DigitalArchiveShowBlockedMessage(hasLicense, currentUsedPercentage);
                    }
                    else
                    {
                        //WarningPercentage
                        float warningPercentage = 80f;
                        // The defaults are 80 percent, a warning after login, no e-mail and no
                        // previous warning date; without a license only the percentage is
                        // replaced, so an unlicensed user is never e-mailed.
                        eDigitalArchiveWarningType warningType = eDigitalArchiveWarningType.AfterLogin;
                        string warningEmailAddress = "";
                        DateTime? warningLastDate = null;
                        if (hasLicense)
                        {
                            DorneTia.DigitalArchive digitalArchive = CompanyDatabase.DigitalArchives.SingleOrDefault();
                            if (digitalArchive != null)
                            {
                                // A licensed archive with a null WarningPercentage gets 0, which
                                // turns warnings off at the check below.
                                warningPercentage = digitalArchive.WarningPercentage ?? 0;
                                warningType = (eDigitalArchiveWarningType)(digitalArchive.WarningType ?? 0);
                                warningEmailAddress = digitalArchive.WarningEmailAddress;
                                warningLastDate = digitalArchive.WarningLastDate;
                            }
                        }
                        else
                        {
                            // Without a license the threshold comes from the general
                            // configuration, and a null value falls back to 80.
                            warningPercentage = Database.GeneralConfigurations.SingleOrDefault().DigitalArchiveUnlincensedWarningPercentage ?? 80f;
                        }

                        if (warningPercentage > 0)
                        {
                            //Show warning message
                            if (currentUsedPercentage > warningPercentage)
                            {
                                // A warning repeats only once the previous date plus one day is
                                // before today: warned on the 10th at 15:00, the 11th at 00:00 is
                                // not later than the 11th at 15:00, so the next warning comes on
                                // the 12th.
                                if (warningLastDate == null || DateTime.Today > ((DateTime)warningLastDate).AddDays(1))
                                {
                                    // The warning date is saved on the archive row whenever one
                                    // exists, also for users without a license, before the message
                                    // or e-mail goes out.
                                    DorneTia.DigitalArchive digitalArchive = CompanyDatabase.DigitalArchives.SingleOrDefault();
                                    if (digitalArchive != null)
                                    {
                                        digitalArchive.WarningLastDate = DateTime.Now;
                                        CompanyDatabase.SubmitChanges();
                                    }

                                    if (warningType == eDigitalArchiveWarningType.AfterLogin || warningType == eDigitalArchiveWarningType.AfterLoginAndEmail)
                                    {
                                        DigitalArchiveShowWarningMessage(hasLicense, currentUsedPercentage, warningPercentage);
                                    }

                                    // An e-mail needs a non-empty address and a warning type of
                                    // Email or AfterLoginAndEmail.
                                    if (!string.IsNullOrEmpty(warningEmailAddress))
                                    {
                                        if (warningType == eDigitalArchiveWarningType.Email || warningType == eDigitalArchiveWarningType.AfterLoginAndEmail)
                                        {
                                            DigitalArchiveSendWarningMessage(currentUsedPercentage, warningPercentage, warningEmailAddress);
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks the licensed or unlicensed blocked text, marks the session as blocked, which
        /// ValidateBlockedByDigitalArchive lifts later, and shows the message.
        /// </summary>
        private void DigitalArchiveShowBlockedMessage(bool hasLicense, float currentUsedPercentage)
        {
            string message = Resource.GetFormatedString("DigitalArchiveBlockedMessage", currentUsedPercentage);
            if (!hasLicense)
            {
                message = Resource.GetFormatedString("DigitalArchiveBlockedMessageNotLicensed", currentUsedPercentage);
            }
            CurrentSession.BlockedByDigitalArchiveLicense = true;
            DigitalArchiveShowMessage(message, currentUsedPercentage);
        }

        /// <summary>
        /// Shows the warning box of 400 by 210 with an extra left button that opens the digital
        /// archive option; the button label is set afterwards through the response ID that the box
        /// returns.
        /// </summary>
        private void DigitalArchiveShowMessage(string message, float currentUsedPercentage)
        {
            string buttonResponse = MessageBox.Show(this, "DigitalArchiveWarning", "", message, "", MessageBox.eButtons.OK, MessageBox.eIcon.Warning, false, new List<MessageBox.cResponseAction>() { new MessageBox.cResponseAction(MessageBox.eButton.ExtraLeft, Window.GetOpenFromMenuIDScript("utilsDigitalArchive")) }, false, true, 400, 210);
            MessageBox.SetExtraLeftButtonInformation(this, buttonResponse, Resource.GetString("DigitalArchiveMessageManageSpace"), 160);
        }

        /// <summary>
        /// The warning text includes the used and warning percentages and the date from
        /// GetDateToBlockIfNotLicensed, in short date format; the unlicensed text is used when
        /// there is no license.
        /// </summary>
        private void DigitalArchiveShowWarningMessage(bool hasLicense, float currentUsedPercentage, float warningPercentage)
        {
            DateTime dateToBlock = BFDigitalArchive.GetDateToBlockIfNotLicensed(Database);
            string message = Resource.GetFormatedString("DigitalArchiveWarningUsedAbovePercentage", currentUsedPercentage, warningPercentage, dateToBlock.ToShortDateString());
            if (!hasLicense)
            {
                message = Resource.GetFormatedString("DigitalArchiveWarningUsedAbovePercentageNotLicensed", currentUsedPercentage, warningPercentage, dateToBlock.ToShortDateString());
            }

            DigitalArchiveShowMessage(message, currentUsedPercentage);
        }

        /// <summary>
        /// An e-mail is only built when both the sender address and the SMTP server are set;
        /// otherwise nothing is sent and nothing is logged.
        /// </summary>
        private void DigitalArchiveSendWarningMessage(float currentUsedPercentage, float warningPercentage, string warningEmailAddress)
        {
            if (!string.IsNullOrWhiteSpace(generalConfiguration.EmailFromAddress) && !string.IsNullOrWhiteSpace(generalConfiguration.EmailSMTPServer))
            {
                LogTools logTools = new LogTools(CompanyDatabase);
                try
                {
                    string emailBody = Resource.GetFormatedString("DigitalArchiveWarningUsedAbovePercentageEmailBody", CurrentSession.Company.ComercialDesignation, currentUsedPercentage, warningPercentage);
                    emailBody += Resource.GetString("GenericEmailFooter");
                    // The body, with the generic footer, is converted with AsHTML and sent as HTML
                    // only when the configured message type is HTML.
                    if (generalConfiguration.EmailMessageType == eEmailMessageType.HTML.AsByte())
                    {
                        emailBody = emailBody.AsHTML();
                    }
                    EmailTools.cEmailMessage emailMessage = new EmailTools.cEmailMessage()
                    {
                        From = generalConfiguration.EmailFromAddress,
                        To = warningEmailAddress,
                        Subject = Resource.GetFormatedString("DigitalArchiveWarningUsedAbovePercentageEmailSubject", CurrentSession.Company.ComercialDesignation),
                        Body = emailBody,
                        IsHTML = (generalConfiguration.EmailMessageType == ((byte)eEmailMessageType.HTML))
                    };

                    EmailTools.SendEmail(logTools, CompanyDatabase, CurrentSession.TerminalConfiguration, CurrentSession.UserAccount, emailMessage, CurrentSession.Company);
                }
                catch (Exception ex)
                {
                    // A failure while sending is logged as a warning through the company database
                    // log and does not stop the page.
                    logTools.Add(LogTools.eType.Warning, "", Global.GetFormatedException(ex));
                }
            }
        }

        /// <summary>
        /// Rechecks a session blocked by the digital archive on every load and clears the block
        /// once the current usage passes ValidUsedPercentage again.
        /// </summary>
        private void ValidateBlockedByDigitalArchive()
        {
            if (CurrentSession.BlockedByDigitalArchiveLicense)
            {
                BFDigitalArchive bfda = new BFDigitalArchive(CompanyDatabase);
                //CurrentUsedPercentage
                float currentUsedPercentage = bfda.GetCurrentUsedPercentage(Database, CurrentSession.ApplicationInfo.Registration);

                //BlockedPercentage
                if (BFDigitalArchive.ValidUsedPercentage(Database, currentUsedPercentage))
                {
                    CurrentSession.BlockedByDigitalArchiveLicense = false;
                }
            }
        }
    }
}
