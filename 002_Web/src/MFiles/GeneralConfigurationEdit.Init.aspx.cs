/*
 * Sets up the general configuration edit page during initialization: it gives the page a fixed
 * option key, hooks the confirm button's click to the page handler, loads the local currency
 * record and fills five macro panels. Each panel is tied to the client ID of one message-body
 * textbox, so the macros it lists are aimed at that textbox.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.MFiles;
using Web.WebUserControls;

namespace Web.MFiles
{
    public partial class GeneralConfigurationEdit : WebUIBasePage 
    {
        #region Propiedades

        public override string PageOptionID
        {
            get
            {
                // A constant key that is the same on every request.
                return "fileGeneralConfiguration";
            }
        }

        #endregion Propiedades

        /// <summary>
        /// The local currency, read in OnInit from the configured LocalCurrencyID.
        /// </summary>
        private DorneTia.Currency localCurrency = null;

        #region Métodos de Página

        /// <summary>
        /// Inicialización de variables y controles
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // ASP.NET does not keep event subscriptions between requests, so this has to run on
            // every init.
            this.wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            
            base.OnInit(e);

            // Runs after base.OnInit and needs generalConfiguration to already hold
            // LocalCurrencyID; the lookup is repeated once per request.
            this.localCurrency = new BusinessFunctions.BFCurrency(this.CompanyDatabase).GetCurrencyInfo(this.generalConfiguration.LocalCurrencyID);


            // Agregar macros a los textbox correspondientes
            Macros.AddMacrosToPanel(this.panelTextsMacrosLetterLiquidateDocuments, Macros.GetLetterLiquidateDocumentsMacros(), this.txtTextsLetterLiquidateDocumentsBody.ClientID);
            // Each call pairs a panel with the body textbox for the same letter type, and passes
            // the textbox's ClientID rather than its server ID.
            Macros.AddMacrosToPanel(this.panelTextsMacrosLetterDocumentsNotLiquidated, Macros.GetLetterDocumentsNotLiquidatedMacros(), this.txtTextsLetterDocumentsNotLiquidatedBody.ClientID);
            Macros.AddMacrosToPanel(this.panelTextsMacrosGenericForCustomers, Macros.GetLetterGenericForCustomersMacros(), this.txtTextsLetterGenericForCustomersBody.ClientID);
            Macros.AddMacrosToPanel(this.panelTextsMacrosGenericForSuppliers, Macros.GetLetterGenericForSuppliersMacros(), this.txtTextsLetterGenericForSuppliersBody.ClientID);
            Macros.AddMacrosToPanel(this.panelTextsSendDocumentEmailMacros, Macros.GetSendDocumentEmailMacros(), this.txtTextsSendDocumentEmailBody.ClientID);
        }
 
        #endregion Métodos de Página
    }
}
