/*
 * Lets the user pick the working company for a terminal from a list box, and makes it the session
 * company once its checks pass. Page_Load reads the terminal number from the query string on every
 * request. On the first load only, it sets up the buttons and fills the list via BindForm,
 * preselecting the company mapped to that terminal. Confirm and the show/hide toggle both go
 * through wucButton_OnCommand. Confirm runs ConfirmForm, which validates the selection, asks
 * BFCompany whether the company can be used, selects it, and only on full success refreshes the
 * main window. The connection details labels are filled by lbCompany_SelectedIndexChanged only
 * while their panel is visible.
 */
namespace Web
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Linq;
    using System.Linq;
    using System.Text;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using DevExpress.Web;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.Profile;
    using Web.WebUserControls;
    using ValleBex;

    /// <summary>
    /// Seleção da Empresa de Trabalho
    /// </summary>
    public partial class CompanySelect : WebUIBasePage
    {
        #region Constantes
        /// <summary>
        /// Pixel sizes of the popup window; the extended height leaves room for the connection
        /// details panel, while the width is the same in both states.
        /// </summary>
        public const int WINDOW_NORMAL_WIDTH = 350;
        public const int WINDOW_NORMAL_HEIGHT = 210;
        public const int WINDOW_EXTENDED_WIDTH = 350;
        public const int WINDOW_EXTENDED_HEIGHT = 290;
        #endregion

        #region Variáveis
        /// <summary>
        /// Terminal whose company is read and set; starts at 1 and is parsed again from the query
        /// string on every request, postbacks included.
        /// </summary>
        private int TerminalNumber = 1;
        #endregion

        #region Funções dos Eventos das Páginas
        
        /// <summary>
        /// Evento que é despoletado na inicialização da Página
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            // Both buttons share one handler whose switch cases use the same strings given as
            // first argument to InitButton in Page_Load.
            this.wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            this.wucButtonShowHideExtendedContent.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            base.OnInit(e);
        }


        /// <summary>
        /// Load da Página
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing or non-numeric value, e.g. ?TerminalNumber=abc, fails TryParse, which
            // writes 0 into the field, so it is set back to 1 here.
            if (!int.TryParse(this.Request.QueryString["TerminalNumber"], out this.TerminalNumber))
            {
                this.TerminalNumber = 1;
            }
            // Items.Add appends, so running BindForm on every postback would add the companies
            // again on top of any items already in the list.
            if (!this.IsPostBack)
            {
                this.wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Cancel gets a client script from Window.GetCloseAllScript instead of a server
                // handler, which is why it is not wired in OnInit and has no case in
                // wucButton_OnCommand.
                this.wucButtonCancel.OnClick = Window.GetCloseAllScript(true);
                this.wucButtonShowHideExtendedContent.InitButton("ButtonShowHideExtendedContent", "", wucButton.eType.Normal, wucButton.eState.Enable);

                // FindControl returns null when the progress template has no AjaxProgress image,
                // so the image path is set only when it is found.
                HtmlImage ajaxProgress = (HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxProgress != null)
                {
                    ajaxProgress.Src = string.Format("{0}ajaxload2.gif", this.CurrentSession.Style.ImagesPath);
                }

                this.BindForm();
            }

            if (this.CurrentSession != null)
            {
                ResourceTools.UpdateTooltip(this.DIVExtendedContent, "CompanySelectConnectionSession");
            }

            this.lbCompany.Focus();
            this.OverrideFormKeyEnter(this.wucButtonConfirm, false);
        }
        #endregion

        #region Funções Auxiliares da Página

        /// <summary>
        /// Atualiza o Formulário
        /// </summary>
        private void BindForm()
        {
            //Selecionar a Empresa atual com base no Terminal atual
            int currentCompanyID = 1;

            // If the terminal has no row in TerminalCompanies, currentCompanyID stays 1; if it has
            // several, First takes whichever the query returns first, as no order is given.
            var terminalCompanies = Database.TerminalCompanies.Where(tc => tc.TerminalNumber == this.TerminalNumber);
            if (terminalCompanies.Any())
            {
                currentCompanyID = terminalCompanies.First().CompanyID;
            }

            //Preencher a lista das Empresas
            foreach (ValleBex.Company company in Database.Companies.Where(c => c.IsActive || c.Number == 0).OrderBy(c => c.Number))
            {
                // Inactive companies are listed only when numbered 0. The text pads the number to
                // four digits, e.g. number 7 and name X give "0007 - X"; the value is the ID,
                // which ConfirmForm and lbCompany_SelectedIndexChanged convert back to int.
                this.lbCompany.Items.Add(new ListItem(string.Format("{0:#0000} - {1}", company.Number, company.ComercialDesignation), company.ID.ToString()));
                if (company.ID == currentCompanyID)
                {
                    // The item just added is the last one, so Count - 1 is its index.
                    this.lbCompany.SelectedIndex = (this.lbCompany.Items.Count - 1);
                }
            }

            //Caso nenhuma empresa tenha vindo selecionada, escolher a primeira
            if ((this.lbCompany.SelectedIndex < 0) && (this.lbCompany.Items.Count > 0))
            {
                // Happens when the terminal's company, or the default 1, is not in the list; with
                // an empty list nothing is selected and ConfirmForm reports that on Confirm.
                this.lbCompany.SelectedIndex = 0;
            }

            // Called directly with null arguments to fill the connection labels for the initial
            // selection; the handler does not read its arguments.
            this.lbCompany_SelectedIndexChanged(null, null);
        }


        /// <summary>
        /// Evento do Click nos Botões
        /// </summary>
        /// <param name="command"></param>
        /// <param name="argument"></param>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm":
                    // A failed confirmation has already shown its own message, so the main window
                    // is not refreshed.
                    if (!this.ConfirmForm())
                    {
                        return;
                    }

                    Window.RefreshMain(true);
                    break;

                case "ButtonShowHideExtendedContent":
                    // UpdateWindowSize and the label refresh both read the new Visible value, so
                    // the flip has to come first.
                    this.DIVExtendedContent.Visible = !this.DIVExtendedContent.Visible;
                    this.UpdateWindowSize();
                    // The labels are only filled while the panel is visible, so showing it needs a
                    // fresh fill for the current selection.
                    this.lbCompany_SelectedIndexChanged(null, null);
                    break;
            }
        }


        /// <summary>
        /// Confirma o Formulário
        /// </summary>
        /// <returns></returns>
        private bool ConfirmForm()
        {
            // Returns true only when the company passed every check and Select answered AllOk;
            // each failure shows a message and returns false. Selection errors use the inline
            // panel, while CanBeUsed and Select failures use MessageBox.
            Web.BusinessFunctions.BFCompany currentBusinessFunction = new BusinessFunctions.BFCompany(this, this.Database);
            string message = "";
            ValleBex.Company company = null;
            Exception exception = null;

            //Verificar se existe alguma Empresa selecionada
            if ((string.IsNullOrEmpty(message)) && (this.lbCompany.SelectedIndex < 0))
            {
                message = Resource.GetString("CompanySelectErrorMustSelectACompany");
            }

            //Verificar existe a Empresa selecionada na Base de Dados
            if (string.IsNullOrEmpty(message))
            {
                // SelectedItem is non-null here because the previous check required a selected
                // index; its value is the ID string set in BindForm, and the row may have been
                // removed since the list was bound.
                company = Database.Companies.Where(c => c.ID == Convert.ToInt32(lbCompany.SelectedItem.Value)).FirstOrDefault();
                if (company == null)
                {
                    message = Resource.GetString("CompanySelectErrorCompanyNotFound");
                }
            }


            //PERMISSÕES Selecionar Empresa
            if (!string.IsNullOrEmpty(message))
            {
                WebUserControls.wucMessagePanel.eIcon messageIcon = WebUserControls.wucMessagePanel.eIcon.Warning;
                string messageTitle = Resource.GetString("MessageTitleAttention");
                this.wucMessagePanel1.ShowMessage(messageIcon, messageTitle, message, false);
                return false;
            }
            // company is non-null here, since a missing company set message and returned above.
            if (!currentBusinessFunction.CanBeUsed(company, out message, out exception))
            {
                MessageBox.Show(this, "CompanySelectError", "|MessageTitleError", message, Global.GetFormatedException(exception, Request));
                return false;
            }


            //Selecionar Empresa
            eCompanySelectResponse response = currentBusinessFunction.Select(company, this.TerminalNumber, true, out message, out exception);
            // Both license errors still store the company in the session but set
            // CompanyCanBeSelected to false, and give the dialog an extra right button bound to
            // lbShowLicense so the license window can be opened from it.
            switch (response)
            {
                case eCompanySelectResponse.AllOk:
                    break;
                // Opens the upgrade window and calls Window.Close; the method still returns false
                // below, so the main window is not refreshed.
                case eCompanySelectResponse.WarningRequiresUpgrade:
                    DatabaseTools.OpenUpgradeWindow(this);
                    Window.Close();
                    break;
                case eCompanySelectResponse.ErrorInvalidWarehousesLicense:
                    this.CurrentSession.Company = company;
                    this.CurrentSession.CompanyCanBeSelected = false;
                    string responseWarehousesLicense = MessageBox.Show(this, "CompanySelectErrorInvalidWarehousesLicense", "", Resource.GetString("CompanySelectErrorInvalidWarehousesLicense"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Error, false, new List<MessageBox.cResponseAction>() { new MessageBox.cResponseAction(MessageBox.eButton.ExtraRight, this.lbShowLicense) });
                    MessageBox.SetExtraRightButtonInformation(this.Page, responseWarehousesLicense, Resource.GetString("CompanySelectShowLicense"), new Unit(160, UnitType.Pixel));
                    break;
                case eCompanySelectResponse.ErrorInvalidCurrenciesLicense:
                    this.CurrentSession.Company = company;
                    this.CurrentSession.CompanyCanBeSelected = false;
                    string responseCurrenciesLicense = MessageBox.Show(this, "CompanySelectErrorInvalidCurrenciesLicense", "", Resource.GetString("CompanySelectErrorInvalidCurrenciesLicense"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Error, false, new List<MessageBox.cResponseAction>() { new MessageBox.cResponseAction(MessageBox.eButton.ExtraRight, this.lbShowLicense) });
                    MessageBox.SetExtraRightButtonInformation(this.Page, responseCurrenciesLicense, Resource.GetString("CompanySelectShowLicense"), new Unit(160, UnitType.Pixel));
                    break;
                default:
                    // Any other response is treated as an error, showing the message and exception
                    // that Select returned.
                    MessageBox.Show(this, "CompanySelectError", "|MessageTitleError", message, Global.GetFormatedException(exception, Request));
                    break;
            }

            if (response != eCompanySelectResponse.AllOk)
            {
                return false;
            }


            // The row is reloaded and refreshed with OverwriteCurrentValues so its in-memory
            // values match the database before LastAccessDate is set and SubmitChanges writes it.
            company = Database.Companies.Where(c => c.ID == company.ID).First();
            this.Database.Refresh(RefreshMode.OverwriteCurrentValues, company);
            company.LastAccessDate = DateTime.Now;
            this.Database.SubmitChanges();

            // Set only after the save succeeds; if SubmitChanges throws, the session company is
            // left as it was.
            this.CurrentSession.Company = company;
            return true;
        }


        /// <summary>
        /// Mostrar a Licença para Inserir as Empresas
        /// </summary>
        protected void lbShowLicense_Command(object sender, CommandEventArgs e)
        {
            // Reached from the extra button of the license error dialogs, which ConfirmForm binds
            // to lbShowLicense.
            this.OpenLicenseWindow();
        }


        /// <summary>
        /// Faz Refresh do Tamanho da Janela da Página
        /// </summary>
        private void UpdateWindowSize()
        {
            // The button caption names the action its next click performs: hide while the panel is
            // shown, show otherwise.
            if (this.DIVExtendedContent.Visible)
            {
                this.wucButtonShowHideExtendedContent.Text = Resource.GetString("CompanySelectButtonHideExtendedContent");
                this.Window.Resize(WINDOW_EXTENDED_WIDTH, WINDOW_EXTENDED_HEIGHT, false);
            }
            else
            {
                this.wucButtonShowHideExtendedContent.Text = Resource.GetString("CompanySelectButtonShowExtendedContent");
                this.Window.Resize(WINDOW_EXTENDED_WIDTH, WINDOW_NORMAL_HEIGHT, false);
            }

        }


        /// <summary>
        /// Evento do Change da Combo da Empresa (Atualiza as Informações da Ligação à BD)
        /// </summary>
        protected void lbCompany_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cleared first so that a hidden panel or a company no longer in the database leaves
            // the labels empty instead of showing the previous company's values.
            this.lblServerAddressInfo.Text = "";
            this.lblAuthenticationTypeInfo.Text = "";
            this.lblDatabaseNameInfo.Text = "";
            this.lblDatabaseVersionInfo.Text = "";

            if (!this.DIVExtendedContent.Visible)
            {
                return;
            }

            // Fetched again by ID rather than kept from BindForm, so the details come from the
            // current row.
            var companies = Database.Companies.Where(c => c.ID == Convert.ToInt32(this.lbCompany.SelectedValue));
            if (companies.Any())
            {
                ValleBex.Company company = companies.First();

                //Server Address
                //Authentication type
                //Database name
                DatabaseTools.eServerAuthenticationType serverAuthenticationType;
                // Default-connection companies take the server address and authentication type
                // from app settings, where the type is stored as a byte value; other companies use
                // their own columns. The database name comes from the company in both cases.
                if (company.UseDefaultServerConnection)
                {
                    this.lblServerAddressInfo.Text = Global.GetConfigAppSettings("ServerAddress", null);
                    serverAuthenticationType = (DatabaseTools.eServerAuthenticationType)Convert.ToByte(Global.GetConfigAppSettings("ServerAuthenticationType", null));
                    this.lblDatabaseNameInfo.Text = company.DatabaseName;
                }
                else
                {
                    this.lblServerAddressInfo.Text = company.ServerAddress;
                    serverAuthenticationType = (DatabaseTools.eServerAuthenticationType)company.ServerAuthenticationType.Value;
                    this.lblDatabaseNameInfo.Text = company.DatabaseName;
                }

                // Only Windows has its own text; every other value is shown as SQL Server
                // authentication.
                switch (serverAuthenticationType)
                {
                    case DatabaseTools.eServerAuthenticationType.Windows:
                        this.lblAuthenticationTypeInfo.Text = Resource.GetString("ServerAuthenticationTypeWindows");
                        break;
                    default:
                        this.lblAuthenticationTypeInfo.Text = Resource.GetString("ServerAuthenticationTypeSQLServer");
                        break;
                }

                //Database Version
                this.lblDatabaseVersionInfo.Text = DatabaseTools.SQLGetString(DatabaseTools.GetCompanyDatabaseConnectionString(company), "GeneralConfiguration", "DatabaseVersion");
            }
        }
        #endregion
    }
}
