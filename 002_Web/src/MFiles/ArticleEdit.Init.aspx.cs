/*
 * Prepares the article edit page on every request, before any postback events run. It subscribes
 * all nineteen section buttons to one shared command handler and sets fixed pixel heights on the
 * panels from the terminal's visual interface, the general configuration and the Food and Beverage
 * license. It then loads configuration, taxes, the article, its remark history and its barcodes.
 * Last, it swaps the price, stock, tax and school working data with the copies kept in session. On
 * the first request the page's own objects are stored in session. On postbacks the stored ones
 * replace them, so edits carry across round trips.
 */
#region

using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Databases;
using DevExpress.Web;
using Web.BusinessFunctions;
using static Web.BusinessFunctions.BFArticle;
using Web.WebUserControls;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using static Web.MFiles.ArticleEdit;
using System.Web.UI.WebControls.Expressions;

#endregion

namespace Web.MFiles
{
    public partial class ArticleEdit : WebUIBasePage
    {
        #region Properties

        /// <summary>
        /// Fixed identifier the page reports to the WebUIBasePage base class through this override.
        /// </summary>
        public override string PageOptionID
        {
            get { return "fileArticles"; }
        }

        #endregion Properties

        #region Protected Methods (1)

        protected override void OnInit(EventArgs e)
        {
            // Every button shares wucButton_OnCommand, so that handler must tell the buttons apart
            // by the command it receives. Handlers added in code are not kept between requests, so
            // they are subscribed again on each request, before base.OnInit runs.
            wucButtonValues.OnButtonClick +=
                new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            wucButtonSuppliers.OnButtonClick +=
                new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            wucButtonCustomers.OnButtonClick +=
                new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            wucButtonBatches.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            wucButtonPricesGroup.OnButtonClick +=
                new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            wucButtonTypeConfigure.OnButtonClick +=
                new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            wucButtonScaleInfo.OnButtonClick +=
                new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            wucButtonShowDetailedStock.OnButtonClick +=
                 new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            wucButtonEducationSchool.OnButtonClick +=
                new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            wucButtonComissions.OnButtonClick +=
                new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            wucButtonAllergenics.OnButtonClick +=
                new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            wucButtonHistory.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            wucButtonDescriptives.OnButtonClick +=
                new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            wucButtonExtrasAndHolds.OnButtonClick +=
                new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            wucButtonAnalyticsInformation.OnButtonClick +=
                new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            wucButtonIdioms.OnButtonClick +=
                new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            wucButtonQuestions.OnButtonClick +=
                new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            wucButtonTaxesInformative.OnButtonClick +=
                new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            base.OnInit(e);
            // Clears any message left from the previous request, so a message shows only if this
            // request sets one.
            wucMessagePanel1.ClearMessage();
            lblSerialNumberDigitsValidator.Visible = false;
            // Must be computed before the height calculations below, which all take it as an
            // argument.
            isFBLicensed =
                CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType
                    .FoodAndBeverage);
            // Each height helper returns a number that is turned into a CSS length, e.g. 420
            // becomes "420px".
            panelSalePrice.Style["height"] =
                    GetSalePricePanelHeight(CurrentSession.TerminalConfiguration.VisualInterface, generalConfiguration,
                             isFBLicensed)
                        .ToString() + "px";
            DIVTabStripContent.Style["height"] =
                GetTabStripHeight(CurrentSession.TerminalConfiguration.VisualInterface, generalConfiguration,
                             isFBLicensed)
                        .ToString() + "px";
            DIVTaxesPanel.Style["height"] =
                GetTaxesPanelHeight(CurrentSession.TerminalConfiguration.VisualInterface, generalConfiguration,
                             isFBLicensed)
                        .ToString() + "px";
            DIVStockPanel.Style["height"] =
                GetStockPanelHeight(CurrentSession.TerminalConfiguration.VisualInterface, generalConfiguration,
                             isFBLicensed)
                        .ToString() + "px";
            DIVPOS.Style["height"] =
                GetPOSPanelHeight(CurrentSession.TerminalConfiguration.VisualInterface, generalConfiguration,
                             isFBLicensed)
                        .ToString() + "px";
            DIVBookstore.Style["height"] =
                GetBookstorePanelHeight(CurrentSession.TerminalConfiguration.VisualInterface, generalConfiguration,
                             isFBLicensed)
                        .ToString() + "px";
            DIVMisc.Style["height"] =
                GetMiscPanelHeight(CurrentSession.TerminalConfiguration.VisualInterface, generalConfiguration,
                             isFBLicensed)
                        .ToString() + "px";

            // Only on the first request: clears article session entries before the loaders below
            // run, so nothing from an earlier edit is picked up.
            if (!IsPostBack)
            {
                RemoveAllArticleSessions();
            }

            // These loaders run on postbacks too. Any collection later restored from session is
            // overwritten, so what they build for it only counts on the first request.
            LoadConfigurations();
            LoadAvailableTaxes();
            LoadArticle();
            LoadArticleRemarkHistory();
            LoadArticleBarCodes();
            // Must follow LoadArticleBarCodes, which fills ArticleBarCodes. Each barcode text box
            // gets the change handler again because handlers are lost between requests.
            foreach (cArticleBarCode barcode in ArticleBarCodes.List.Values)
            {
                barcode.codeTextBox.TextChanged += new System.EventHandler(this.ArticleBarCodeTextBox_TextChanged);
            }
            AddCSS(CurrentSession.Style.FileList);
            // Same pattern for each working collection: on the first request, or when the session
            // entry is missing, the page's current object is saved. Otherwise the saved object
            // replaces the field, so prices edited on earlier postbacks survive.
            if (Session[SESSION_NAME_PRICES] == null || !IsPostBack)
            {
                Session[SESSION_NAME_PRICES] = dicPrices;
            }
            else
            {
                dicPrices = (Dictionary<int, Dictionary<string, cArticlePrice>>)Session[SESSION_NAME_PRICES];
            }

            if (Session[SESSION_NAME_STOCK_DIMENSION] == null || !IsPostBack)
            {
                Session[SESSION_NAME_STOCK_DIMENSION] = listStockDimension;
            }
            else
            {
                listStockDimension = (List<cStockDimension>)Session[SESSION_NAME_STOCK_DIMENSION];
            }

            if (Session[SESSION_NAME_STOCK] == null || !IsPostBack)
            {
                Session[SESSION_NAME_STOCK] = dicStock;
            }
            else
            {
                dicStock = (Dictionary<int, Dictionary<string, cArticleStock>>)Session[SESSION_NAME_STOCK];
            }

            // Runs after listStockDimension is restored, so attribute change handlers attach to
            // the list this request actually uses.
            AddEventHandlersForStockDimensionAttributeChange(ref listStockDimension,
                    new System.EventHandler(ddlStockDimensionAttributes_SelectedIndexChanged));

            // Purchase and sell taxes are kept under separate session keys, and each one is
            // restored on its own.
            if (Session[SESSION_NAME_PURCHASE_TAXES_LIST] == null || !IsPostBack)
            {
                Session[SESSION_NAME_PURCHASE_TAXES_LIST] = EditingArticlePurchaseTaxList;
            }
            else
            {
                EditingArticlePurchaseTaxList =
                    (List<cEditingArticleTax>)Session[SESSION_NAME_PURCHASE_TAXES_LIST];
            }

            if (Session[SESSION_NAME_SELL_TAXES_LIST] == null || !IsPostBack)
            {
                Session[SESSION_NAME_SELL_TAXES_LIST] = EditingArticleSellTaxList;
            }
            else
            {
                EditingArticleSellTaxList = (List<cEditingArticleTax>)Session[SESSION_NAME_SELL_TAXES_LIST];
            }

            // Called only after both tax lists are restored, so the handlers are bound to the
            // restored lists.
            AddEventHandlersForTaxChange();

            // The schools data follows the same first-request-or-missing rule, without braces.
            if (Session[SESSION_NAME_SCHOOLS] == null || !IsPostBack)
                Session[SESSION_NAME_SCHOOLS] = ArticleEditSchools;
            else
                ArticleEditSchools = (cArticleEditSchools)Session[SESSION_NAME_SCHOOLS];
        }

        #endregion Protected Methods
    }
}
