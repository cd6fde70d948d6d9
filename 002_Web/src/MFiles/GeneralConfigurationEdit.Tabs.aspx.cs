/*
 * Builds the tab strips of the general configuration edit page: a main tab view plus nested tab
 * views for company, articles, transactions, entities, documents, POS documents, emails, letters
 * and miscellaneous settings. Each tab view is first bound to its multiview, then given its tabs
 * through AddTabs. Which tabs appear depends on the application working model, the license options
 * in the current session's registration, and the country code in txtCountryCode at the moment of
 * the call. Tabs carry fixed numbers, so a tab that is left out leaves a gap in the numbering
 * rather than shifting the tabs after it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Databases;

using System.Web.Security;





namespace Web.MFiles
{
    public partial class GeneralConfigurationEdit : WebUIBasePage
    {
        /// <summary>
        /// Every block follows the same order: assign the multiview, fill a list of cTab entries
        /// with pipe-prefixed keys and fixed numbers, then pass the list as an array to AddTabs.
        /// </summary>
        private void SetupTabs()
        {
            this.WucTVCompany.multiview = this.MVCompany;

            List<WebUserControls.wucTabView.cTab> lstTabs = new List<WebUserControls.wucTabView.cTab>();
            // The generic and contact tabs are always added, while the other two company tabs are
            // optional, so the company view holds between two and four tabs.
            lstTabs.Add(new WebUserControls.wucTabView.cTab("|CompanyTabGeneric", 0));

            lstTabs.Add(new WebUserControls.wucTabView.cTab("|CompanyTabContact", 1));

            // Reads the country code from the text box when the method runs, so that field must
            // already hold the company's country; a later change to it does not alter the tabs
            // unless SetupTabs runs again. Example: for a country where HasSAFT returns false, the
            // company view gets tabs 0 and 1, and possibly 3, but no 2.
            if (CertificationTools.HasSAFT(CertificationTools.GetCertificationCountry(txtCountryCode.Text)))
            {
                lstTabs.Add(new WebUserControls.wucTabView.cTab("|CompanyTabSAFT", 2));
            }

            // The bank details tab depends only on the ExportSEPA license option.
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ExportSEPA))
            {
                lstTabs.Add(new WebUserControls.wucTabView.cTab("|CompanyTabBankDetails", 3));
            }

            this.WucTVCompany.AddTabs(lstTabs.ToArray());

            this.wucTVMain.multiview = this.MVMain;

            List<WebUserControls.wucTabView.cTab> lstMainTabs = new List<WebUserControls.wucTabView.cTab>();
            // The company tab exists in the main view only under the SaaS working model. Outside
            // it, the main tabs start at number 1 or at number 2, depending on whether the
            // TransactionCurrencies option is licensed.
            if (Global.ApplicationWorkingModel == eApplicationWorkingModel.SaaS)
                lstMainTabs.Add(new WebUserControls.wucTabView.cTab("|GeneralConfigurationTabCompany", 0));
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                lstMainTabs.Add(new WebUserControls.wucTabView.cTab("|GeneralConfigurationTabCurrency", 1));
            // Tabs 2 to 8 and tab 10 are unconditional, so the main view always has at least eight
            // tabs. The Food and Beverage option adds number 9 between them.
            lstMainTabs.Add(new WebUserControls.wucTabView.cTab("|GeneralConfigurationTabArticles", 2));
            lstMainTabs.Add(new WebUserControls.wucTabView.cTab("|GeneralConfigurationTabTransactions", 3));
            lstMainTabs.Add(new WebUserControls.wucTabView.cTab("|GeneralConfigurationTabEntities", 4));
            lstMainTabs.Add(new WebUserControls.wucTabView.cTab("|GeneralConfigurationTabEndOfDay", 5));
            lstMainTabs.Add(new WebUserControls.wucTabView.cTab("|GeneralConfigurationTabDocuments", 6));
            lstMainTabs.Add(new WebUserControls.wucTabView.cTab("|GeneralConfigurationTabEmail", 7));
            lstMainTabs.Add(new WebUserControls.wucTabView.cTab("|GeneralConfigurationTabLetters", 8));
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage))
                lstMainTabs.Add(new WebUserControls.wucTabView.cTab("|GeneralConfigurationTabFB", 9));
            lstMainTabs.Add(new WebUserControls.wucTabView.cTab("|GeneralConfigurationTabOther", 10));
            this.wucTVMain.AddTabs(lstMainTabs.ToArray());

            // The articles, transactions, entities and POS documents views have no license or
            // model checks, and their tabs are numbered from 0 in the order they are added.
            this.WucTVArticles.multiview = this.MVArticles;

            List<WebUserControls.wucTabView.cTab> lstArticleTabs = new List<WebUserControls.wucTabView.cTab>();
            lstArticleTabs.Add(new WebUserControls.wucTabView.cTab("|GeneralConfigurationTabArticlesTabGeneric", 0));
            lstArticleTabs.Add(new WebUserControls.wucTabView.cTab("|GeneralConfigurationTabArticlesTabPrices", 1));
            lstArticleTabs.Add(new WebUserControls.wucTabView.cTab("|GeneralConfigurationTabArticlesTabQuantities", 2));
            this.WucTVArticles.AddTabs(lstArticleTabs.ToArray());

            this.wucTVTransactions.multiview = this.MVTransactions;

            List<WebUserControls.wucTabView.cTab> lstTransactionTabs = new List<WebUserControls.wucTabView.cTab>();
            lstTransactionTabs.Add(new WebUserControls.wucTabView.cTab("|GeneralConfigurationTabTransactionsTabGeneric", 0));
            lstTransactionTabs.Add(new WebUserControls.wucTabView.cTab("|GeneralConfigurationTabTransactionsTabHandlingShipCosts", 1));
            this.wucTVTransactions.AddTabs(lstTransactionTabs.ToArray());

            this.WucTVEntities.multiview = this.MVEntities;

            List<WebUserControls.wucTabView.cTab> lstEntitiesTabs = new List<WebUserControls.wucTabView.cTab>();
            lstEntitiesTabs.Add(new WebUserControls.wucTabView.cTab("|GeneralConfigurationTabEntitiesTabGeneric", 0));
            lstEntitiesTabs.Add(new WebUserControls.wucTabView.cTab("|GeneralConfigurationTabEntitiesTabGDPR", 1));
            lstEntitiesTabs.Add(new WebUserControls.wucTabView.cTab("|GeneralConfigurationTabEntitiesTabBalanceAntiquity", 2));
            this.WucTVEntities.AddTabs(lstEntitiesTabs.ToArray());

            this.wucTVDocuments.multiview = this.MVDocuments;

            List<WebUserControls.wucTabView.cTab> lstDocumentsTabs = new List<WebUserControls.wucTabView.cTab>();
            // Each documents tab depends on its own license option except Budgeting. With none of
            // the options licensed, the documents view holds only tab 5, so this list is never
            // empty.
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS))
                lstDocumentsTabs.Add(new WebUserControls.wucTabView.cTab("|GeneralConfigurationTabDocumentsPOS", 0));
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssue))
                lstDocumentsTabs.Add(new WebUserControls.wucTabView.cTab("|GeneralConfigurationTabDocumentsRetail", 1));
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesSuppliers))
                lstDocumentsTabs.Add(new WebUserControls.wucTabView.cTab("|GeneralConfigurationTabDocumentsPurchases", 2));
            // The orders tab needs only one of the customer orders or supplier orders options, not
            // both.
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(new cApplicationInfo.eLicenseOptionType[] { cApplicationInfo.eLicenseOptionType.TransactionCustomerOrders, cApplicationInfo.eLicenseOptionType.TransactionSupplierOrders }))
                lstDocumentsTabs.Add(new WebUserControls.wucTabView.cTab("|GeneralConfigurationTabDocumentsOrders", 3));
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition))
                lstDocumentsTabs.Add(new WebUserControls.wucTabView.cTab("|GeneralConfigurationTabDocumentsFabrication", 4));
            lstDocumentsTabs.Add(new WebUserControls.wucTabView.cTab("|GeneralConfigurationTabDocumentsBudgeting", 5));
            this.wucTVDocuments.AddTabs(lstDocumentsTabs.ToArray());

            this.wucTVDocumentsPOS.multiview = this.MVDocumentsPOS;

            List<WebUserControls.wucTabView.cTab> lstDocumentsPOSTabs = new List<WebUserControls.wucTabView.cTab>();
            lstDocumentsPOSTabs.Add(new WebUserControls.wucTabView.cTab("|GeneralConfigurationTabDocumentsPOSTabGeneric", 0));
            lstDocumentsPOSTabs.Add(new WebUserControls.wucTabView.cTab("|GeneralConfigurationTabDocumentsPOSTabPaymentTypes", 1));
            this.wucTVDocumentsPOS.AddTabs(lstDocumentsPOSTabs.ToArray());

            this.wucTVEmails.multiview = this.MVEmails;

            // Uses the string array overload of AddTabs, so these two email tabs get no explicit
            // numbers, unlike the tabs of every other view here.
            this.wucTVEmails.AddTabs(new string[] { "|GeneralConfigurationTabEmailSettings", "|GeneralConfigurationTabEmailText" });

            this.wucTVLetters.multiview = this.MVLetters;

            List<WebUserControls.wucTabView.cTab> lstLetterTabs = new List<WebUserControls.wucTabView.cTab>();
            // EntitiesSuppliers gates both tab 0 and tab 3, the not-liquidated documents tab 1 is
            // always added, and EntitiesCustomers adds tab 2. Example: with only customers
            // licensed, the letters view gets tabs 1 and 2.
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesSuppliers))
                lstLetterTabs.Add(new WebUserControls.wucTabView.cTab("|GeneralConfigurationTabTextsLetterLiquidateDocuments", 0));
            lstLetterTabs.Add(new WebUserControls.wucTabView.cTab("|GeneralConfigurationTabTextsLetterDocumentsNotLiquidated", 1));
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesCustomers))
                lstLetterTabs.Add(new WebUserControls.wucTabView.cTab("|GeneralConfigurationTabTextsLetterGenericForCustomers", 2));
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesSuppliers))
                lstLetterTabs.Add(new WebUserControls.wucTabView.cTab("|GeneralConfigurationTabTextsLetterGenericForSuppliers", 3));
            this.wucTVLetters.AddTabs(lstLetterTabs.ToArray());

            this.WucTVMisc.multiview = this.MVMisc;

            List<WebUserControls.wucTabView.cTab> lstMiscTabs = new List<WebUserControls.wucTabView.cTab>();
            lstMiscTabs.Add(new WebUserControls.wucTabView.cTab("|GeneralConfigurationTabMiscMisc", 0));
            lstMiscTabs.Add(new WebUserControls.wucTabView.cTab("|GeneralConfigurationTabMiscDashboard", 1));
            lstMiscTabs.Add(new WebUserControls.wucTabView.cTab("|GeneralConfigurationTabMiscWarnings", 2));
            lstMiscTabs.Add(new WebUserControls.wucTabView.cTab("|GeneralConfigurationTabMiscCustomContent", 3));
            // The tip tab appears when either POS document issue or Food and Beverage is licensed,
            // while the first four miscellaneous tabs are always present.
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS) ||
                CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage))
                lstMiscTabs.Add(new WebUserControls.wucTabView.cTab("|GeneralConfigurationTabTip", 4));
            this.WucTVMisc.AddTabs(lstMiscTabs.ToArray());
        }
    }
}
