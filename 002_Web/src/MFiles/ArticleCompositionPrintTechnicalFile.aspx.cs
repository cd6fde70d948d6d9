/*
 * Builds and delivers a printable technical sheet for the article composition being edited,
 * reading the article and its temporary component list from session. OnInit loads that session
 * state and the price type from the query string, and Page_Load sets up the send-to and layout
 * choices and resizes the popup. The Confirm button leads to ConfirmForm, which calls runRpt to
 * fill and run the ActiveReports document, then prints it or exports it and opens a viewer. runRpt
 * joins each component to its warehouse and local-currency price, totals the component costs and
 * compares that total with each of the article's sale prices through SetProfit.
 */
using DataDynamics.ActiveReports;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DorneTia;
using static Web.cApplicationInfo;
using static Web.LogTools;
using Web.ReportTools;
using static Web.WebUserControls.wucButton;
using eState = Web.WebUserControls.wucButton.eState;

namespace Web.MFiles
{
    public partial class ArticleCompositionPrintTechnicalFile : WebUIBasePage
    {
        /// <summary>
        /// Used as the layout name, as the key for the company's custom-layout check, as the export
        /// file name, and as the viewer window key.
        /// </summary>
        private const string ReportName = "ArticleCompositionTechnicalFile";

        /// <summary>
        /// Report helper that loads the layout, sets control content and visibility, and prints or
        /// exports; ConfirmForm releases it after one run, and each request builds a new page
        /// instance, so this initializer runs again on the next postback.
        /// </summary>
        Web.ReportTools.ReportMethods ReportMethod = new Web.ReportTools.ReportMethods();
        /// <summary>
        /// Placeholder only; LoadInformation replaces it with the component list kept in session by
        /// the composition list page.
        /// </summary>
        ArticleCompositionList.cArticleComponents TemporaryArticleComponents = new ArticleCompositionList.cArticleComponents();
        /// <summary>
        /// Placeholder only; LoadInformation replaces it with the article held in session, which
        /// supplies the header code, the designation and the nine sale prices.
        /// </summary>
        ArticleEdit.cEditingArticle EditingArticle = new ArticleEdit.cEditingArticle();
        /// <summary>
        /// The layout is loaded into this report in runRpt, and ConfirmForm disposes it whether or
        /// not the run succeeded.
        /// </summary>
        DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        /// <summary>
        /// Chooses which price column GetArticleSelectedPrice reads for every component, and which
        /// caption GetPriceTypeDesignation prints.
        /// </summary>
        ePriceTypeOnComposition PriceType;

        /// <summary>
        /// Used only for rounding component unit prices to the local currency's article decimals.
        /// </summary>
        private Web.BusinessFunctions.BFCalculation bfCalc;


        /// <summary>
        /// Session data is loaded here, before Page_Load and before the button events fire, so
        /// every handler can rely on EditingArticle, TemporaryArticleComponents and PriceType.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // Both buttons share one handler, which tells them apart by the command name given in
            // InitButton.
            wucButtonCancel.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            // Created before base.OnInit, from the company database and configuration the base
            // page exposes.
            bfCalc = new Web.BusinessFunctions.BFCalculation(this.CompanyDatabase, this.generalConfiguration);

            base.OnInit(e);
            if (!LoadInformation())
                Window.Close();
        }

        /// <summary>
        /// Returns false, which closes the popup, when either session entry is missing; otherwise
        /// it takes the session objects by reference rather than copying them.
        /// </summary>
        private bool LoadInformation()
        {
            if (Session["ArticleEditingContent"] == null || Session[ArticleCompositionList.SESSION_NAME_ARTICLE_TEMPORARY_COMPOSITION] == null)
                return false;

            EditingArticle = (ArticleEdit.cEditingArticle)Session["ArticleEditingContent"];
            TemporaryArticleComponents = (ArticleCompositionList.cArticleComponents)Session[ArticleCompositionList.SESSION_NAME_ARTICLE_TEMPORARY_COMPOSITION];

            // A missing or unparsable value falls back to SalesPrice1. Enum.TryParse also accepts
            // numeric text, so a number that matches no member still parses; then every component
            // price comes out as 0 and the price type caption as an empty string.
            if (!Enum.TryParse(Request.QueryString["PriceTypeOnComposition"], out PriceType))
                PriceType = ePriceTypeOnComposition.SalesPrice1;

            return true;
        }

        /// <summary>
        /// First-request setup runs only when the request is not a postback; the window-height
        /// logic below runs on every request, because the send-to choice can change on postback.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            this.wucMessagePanel1.ClearMessage();
            if (!this.IsPostBack)
            {
                this.wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, eState.Enable);
                this.wucButtonCancel.OnClick = Window.GetCloseScript();
                // Item values are the byte codes of eReportSendTo as text, which ConfirmForm
                // converts back with Convert.ToByte.
                this.ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));

                // Printer output is not offered in SaaS mode, so only screen and file appear
                // there.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    this.ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }
                this.ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                this.ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                // When the company has its own version of this layout, the chooser row is shown
                // and preselected at index 1, and the window starts 20 pixels taller (160 instead
                // of 140).
                if (PathTools.HasCustomVersionOfFile(Web.PathTools.eContentType.ArticleTemplates, CurrentSession.Company.Number, ReportName))
                {
                    this.ViewState["windowHeight"] = 160;
                    this.customReportRow.Visible = true;
                    this.ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    this.ViewState["windowHeight"] = 140;
                    this.customReportRow.Visible = false;
                    this.ddlCustomReport.SelectedIndex = 0;
                }

                // The progress image path depends on the session's style, so it is set in code.
                HtmlImage progressImage = (HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");
                if (progressImage != null)
                {
                    progressImage.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // Records whether the 20 extra pixels for the export-format row are currently
                // added to windowHeight.
                this.ViewState["windowHeightHasChanged"] = false;
            }

            // The export-format row only matters for file output. For example, starting at 140,
            // choosing File raises the height to 160 and sets the flag; choosing Screen again
            // takes the 20 back to 140 and clears the flag.
            if (Convert.ToByte(this.ddlSendTo.SelectedValue) != (byte)eReportSendTo.File)
            {
                if ((bool)this.ViewState["windowHeightHasChanged"])
                {
                    this.ViewState["windowHeight"] = (int)this.ViewState["windowHeight"] - 20;
                }
                this.exportRow.Visible = false;
                // Leaving file output resets the document format to the first entry.
                this.ddlDocType.SelectedIndex = 0;

                this.ViewState["windowHeightHasChanged"] = false;
            }
            else
            {
                this.ViewState["windowHeight"] = (int)this.ViewState["windowHeight"] + 20;
                this.exportRow.Visible = true;
                this.ViewState["windowHeightHasChanged"] = true;
            }

            // Width stays 350; only the height follows the visible rows.
            Window.Resize(350, (int)this.ViewState["windowHeight"], false);

            // Pressing Escape runs the same close script as the Cancel button.
            this.OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// The command strings match the names given to the buttons in InitButton; any other
        /// command is ignored.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm":
                    ConfirmForm();
                    break;
                case "Cancel":
                    Window.Close();
                    break;
            }
        }

        /// <summary>
        /// A failure in runRpt is kept in exceptionRunningReport rather than thrown, and so are the
        /// Exception values printRpt and exportRpt return, so one block below logs and reports
        /// every kind of failure.
        /// </summary>
        private void ConfirmForm()
        {
            Exception exceptionRunningReport = null;
            try { runRpt(); }
            catch (Exception ex) { exceptionRunningReport = ex; }

            if (exceptionRunningReport == null)
            {
                if (Convert.ToByte(this.ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                    exceptionRunningReport = ReportMethod.printRpt(rpt, this.CurrentSession.TerminalConfiguration.PrinterReports);
                else
                {
                    // Screen and File both go through exportRpt, which receives the chosen target
                    // and format; the viewer window is opened only after a successful export,
                    // using the helper's FullHTTPExportFilename.
                    exceptionRunningReport = ReportMethod.exportRpt(
                        CurrentSession.Company,
                        CurrentSession.TerminalConfiguration,
                        CurrentSession.Path, (eReportSendTo)Convert.ToByte(this.ddlSendTo.SelectedValue),
                        (eDocumentFormat)Convert.ToByte(this.ddlDocType.SelectedValue),
                        CurrentSession.TerminalConfiguration.DefaultZoomReports,
                        rpt, ReportName,
                        CurrentSession.TerminalConfiguration.Code, 0);

                    if (exceptionRunningReport == null)
                    {
                        ReportMethod.OpenReportWindow(this, "ViewReportArticleCompositionTechnicalFile", Resource.GetFormatedString("ArticleCompositionTechnicalFileTitle", EditingArticle.Designation), ReportMethod.FullHTTPExportFilename, true, false);

                        // The popup closes only on the screen/file success path; after printing,
                        // it stays open.
                        Window.Close();
                    }
                }
            }

            // The full exception is logged as a fatal error, while the user sees only a generic
            // localized message.
            if (exceptionRunningReport != null)
            {
                this.LogTools.Add(LogTools.eType.FatalError, exceptionRunningReport.Message, Global.GetFormatedException(exceptionRunningReport, Request));
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ReportErrorRunning"));
            }

            // The report and helper are released on every path, so a second Confirm in the same
            // request would find both null.
            rpt.Dispose();
            rpt = null;
            ReportMethod = null;
        }

        /// <summary>
        /// Builds the data rows and fills every layout control; it must finish with rpt.Run before
        /// ConfirmForm prints or exports.
        /// </summary>
        private void runRpt()
        {
            var bfArticle = new Web.BusinessFunctions.BFArticle(this.CompanyDatabase, this.generalConfiguration);
            DorneTia.Currency localCurrency = new Web.BusinessFunctions.BFCurrency(this.CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);

            bool hasAllergenicsLicense = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.Labels);

            this.wucMessagePanel1.ClearMessage();

            // Both joins are left joins, so a component with no warehouse gets a null w and one
            // with no price rows gets a null articlePrices. An article whose price rows all use
            // other currencies yields no row, because the where clause rejects each joined row and
            // DefaultIfEmpty adds a null only for an empty group. Deleted components are dropped,
            // and rows follow the component sort order.
            var result = from ac in TemporaryArticleComponents.List.Values
                         join w in CompanyDatabase.Warehouses on ac.WarehouseID equals (int?)w.ID into warehousesEmpty
                         from w in warehousesEmpty.DefaultIfEmpty()
                         join ap in CompanyDatabase.ArticlePrices on ac.Article.ID equals ap.ArticleID into articlePricesEmpty
                         from articlePrices in articlePricesEmpty.DefaultIfEmpty()
                         where !ac.Deleted && (articlePrices == null || articlePrices.CurrencyID == this.generalConfiguration.LocalCurrencyID)
                         orderby ac.editingDocumentDetailComponent.SortOrder
                         select new
                         {
                             componentWarehouses = new { ac, w },
                             articlePrices
                         };

            // UnitaryPrice is computed with quantity 1 and Total with the component quantity; both
            // use the same unit factor and rounding. Allergen text is looked up per row only when
            // the Labels license option is present.
            var record = from row in result
                         select new cComponent
                         {
                             ID = row.componentWarehouses.ac.Article.ID,
                             ArticleCode = row.componentWarehouses.ac.Article.ArticleCode,
                             Designation = row.componentWarehouses.ac.Article.Designation,
                             UnitaryPrice = GetArticleSelectedPrice(row.articlePrices, 1, row.componentWarehouses.ac.editingDocumentDetailComponent.UnitAbsoluteValue, localCurrency.ArticleDecimals),
                             Quantity = row.componentWarehouses.ac.editingDocumentDetailComponent.Quantity,
                             Total = GetArticleSelectedPrice(row.articlePrices, row.componentWarehouses.ac.editingDocumentDetailComponent.Quantity, row.componentWarehouses.ac.editingDocumentDetailComponent.UnitAbsoluteValue, localCurrency.ArticleDecimals),
                             WarehouseCode = row.componentWarehouses.w != null ? row.componentWarehouses.w.WarehouseCode.ToString() : "",
                             WarehouseDesignation = row.componentWarehouses.w != null ? row.componentWarehouses.w.Designation : "",
                             Print = row.componentWarehouses.ac.editingDocumentDetailComponent.Print,
                             UnitCode = row.componentWarehouses.ac.UnitCode,
                             UnitDesignation = row.componentWarehouses.ac.UnitDesignation,
                             Allergenics = hasAllergenicsLicense ? bfArticle.GetArticleAllergenicsDesignation(row.componentWarehouses.ac.Article.ID) : "",
                         };


            // The query is materialized once for the data source and total. The allergen summary
            // below enumerates record instead, so the query and its per-row lookups run again
            // there.
            var list = record.ToList();
            // Sums every row, including rows whose Print flag is false.
            var totalValue = list.Select(c => c.Total).Sum();

            // ddlCustomReport value 1 selects the company's custom layout; any other value selects
            // the standard one.
            ReportMethod.LoadLayout(this.rpt, PathTools.GetFullReportName(PathTools.eContentType.ArticleTemplates, CurrentSession.Company.Number, ArticleCompositionPrintTechnicalFile.ReportName, Convert.ToByte(this.ddlCustomReport.SelectedValue) == 1));

            this.rpt.Document.Printer.PrinterName = "";
            // The data source and every control set below must be in place before rpt.Run at the
            // end of this method.
            this.rpt.DataSource = list;
            this.rpt.Restart();

            ResourceTools.SetResource(this.Resource, this.rpt);

            this.ReportMethod.SetReportLabelContent(this.rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            this.ReportMethod.SetReportLabelContent(this.rpt, "lblReportTitle", Resource.GetFormatedString("ArticleCompositionTechnicalFileTitle", EditingArticle.Designation));
            this.ReportMethod.SetReportLabelContent(this.rpt, "lblDateTime", DateTime.Now.ToString());

            this.ReportMethod.SetReportTextBoxContent(this.rpt, "txtArticleDecimals", localCurrency.ArticleDecimals.ToString(), false);
            this.ReportMethod.SetReportTextBoxContent(this.rpt, "txtQuantityDecimals", generalConfiguration.QuantityNumberOfDecimals.ToString(), false);
            this.ReportMethod.SetReportTextBoxContent(this.rpt, "txtArticleCode", EditingArticle.Code, false);
            this.ReportMethod.SetReportTextBoxContent(this.rpt, "txtArticleDesignation", EditingArticle.Designation, false);
            // Any production type other than Online is shown as fabrication.
            this.ReportMethod.SetReportTextBoxContent(this.rpt, "txtArticleCompositionProductionType", Resource.GetString((TemporaryArticleComponents.ArticleProductionType == eArticleProductionType.Online) ? "CompositionDefaultStockTypeOnline" : "CompositionDefaultStockTypeFabrication"), false);
            this.ReportMethod.SetReportTextBoxContent(this.rpt, "txtArticleCompositionPriceType", GetPriceTypeDesignation(), false);
            // One allergen summary across all component article IDs, blank without the Labels
            // license.
            this.ReportMethod.SetReportTextBoxContent(this.rpt, "txtAllergenics", hasAllergenicsLicense ? bfArticle.GetArticleAllergenicsDesignation(record.Select(c => c.ID).ToList()) : "", false);

            this.ReportMethod.SetReportTextBoxContent(this.rpt, "txtComponentsTotalValue", Global.GetFormatedValue(totalValue, localCurrency.ArticleDecimals), false);

            // With the FoodAndBeverage option, footers 1 and 2 (doses, confection time,
            // preparation, pictures) are shown and footer 3 is hidden; without it, the reverse.
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage))
            {
                this.ReportMethod.SetReportSectionVisibility(this.rpt, "groupFooter1", true);
                this.ReportMethod.SetReportSectionVisibility(this.rpt, "groupFooter2", true);
                this.ReportMethod.SetReportSectionVisibility(this.rpt, "groupFooter3", false);

                this.ReportMethod.SetReportTextBoxContent(this.rpt, "txtMinimumDoses", TemporaryArticleComponents.MinimumDoses.ToString(), false);
                this.ReportMethod.SetReportTextBoxContent(this.rpt, "txtCompositionDoses", TemporaryArticleComponents.CompositionDoses.ToString(), false);
                // The hours are the whole hours of the TimeSpan, days included. For example, 3725
                // seconds prints as 1 hour, 2 minutes and 5 seconds.
                TimeSpan t = new TimeSpan(0, 0, TemporaryArticleComponents.ConfectionTimeInSeconds);
                this.ReportMethod.SetReportTextBoxContent(this.rpt, "txtConfectionTime", string.Format("{0} {1} {2} {3} {4} {5}", (int)t.TotalHours, Resource.GetString("ArticleConfectionTimeHours"), t.Minutes, Resource.GetString("ArticleConfectionTimeMinutes"), t.Seconds, Resource.GetString("ArticleConfectionTimeSeconds")), false);
                this.ReportMethod.SetReportTextBoxContent(this.rpt, "txtHowToPrepare", TemporaryArticleComponents.HowToPrepare, false);
                this.ReportMethod.SetReportTextBoxContent(this.rpt, "txtHowToServe", TemporaryArticleComponents.HowToServe, false);

                // Only non-deleted pictures are printed, in their SortOrder.
                var CompositionImages = TemporaryArticleComponents.Images.Where(aci => !aci.IsDeleted).OrderBy(aci => aci.SortOrder);

                // Pictures fill the numbered slots the layout provides and stop at the first
                // missing text box. For example, with 3 slots and 5 pictures, pictures 4 and 5 are
                // not printed.
                int CompositionImageNumber = 1;
                foreach (var image in CompositionImages)
                {
                    if (!this.ReportMethod.ExistsControl(this.rpt, String.Format("txtCompositionPicture{0}", CompositionImageNumber)))
                        break;

                    this.ReportMethod.SetReportTextBoxContent(this.rpt, String.Format("txtCompositionPicture{0}", CompositionImageNumber), image.Filename, false);
                    ReportMethod.SetReportImageContent(this.rpt, String.Format("imgCompositionPicture{0}", CompositionImageNumber), image.Picture);

                    CompositionImageNumber++;
                }

                // Hides the slots left empty; with 3 slots and 1 picture, slots 2 and 3 are
                // hidden.
                while (this.ReportMethod.ExistsControl(rpt, string.Format("txtCompositionPicture{0}", CompositionImageNumber)))
                {
                    this.ReportMethod.SetControlVisibility(this.rpt, String.Format("txtCompositionPicture{0}", CompositionImageNumber), false);
                    this.ReportMethod.SetControlVisibility(this.rpt, String.Format("imgCompositionPicture{0}", CompositionImageNumber), false);
                    CompositionImageNumber++;
                }
            }
            else
            {
                this.ReportMethod.SetReportSectionVisibility(this.rpt, "groupFooter1", false);
                this.ReportMethod.SetReportSectionVisibility(this.rpt, "groupFooter2", false);
                this.ReportMethod.SetReportSectionVisibility(this.rpt, "groupFooter3", true);
            }

            // Index 0 holds sale price 1, so sale price n is read at index n - 1.
            decimal[] articleSalePrices = { EditingArticle.SalesPrice1WithoutTaxesFees, EditingArticle.SalesPrice2WithoutTaxesFees, EditingArticle.SalesPrice3WithoutTaxesFees,
                EditingArticle.SalesPrice4WithoutTaxesFees, EditingArticle.SalesPrice5WithoutTaxesFees, EditingArticle.SalesPrice6WithoutTaxesFees, EditingArticle.SalesPrice7WithoutTaxesFees,
                EditingArticle.SalesPrice8WithoutTaxesFees, EditingArticle.SalesPrice9WithoutTaxesFees };

            byte showedPriceType, maxVisiblePrices;

            showedPriceType = 1;

            // Caps the price columns at both the nine prices available and the configured number
            // of visible sale prices.
            maxVisiblePrices = (byte)Math.Min(articleSalePrices.Length, generalConfiguration.VisibleSalePrices);

            // Zero prices are skipped and the shown columns are packed together. For example, with
            // 4 visible prices of 10, 0, 12 and 8, slots 1 to 3 show price types 1, 3 and 4; each
            // caption still names the real price type. Slots past the last one filled keep the
            // visibility the layout gives them.
            for (byte currentPriceType = 1; currentPriceType <= maxVisiblePrices; currentPriceType++)
            {

                if (articleSalePrices[currentPriceType - 1] == 0)
                    continue;

                ReportMethod.SetControlVisibility(this.rpt, String.Format("lblArticleCompositionPriceType{0}", showedPriceType), true);
                ReportMethod.SetControlVisibility(this.rpt, String.Format("txtSalePrice{0}", showedPriceType), true);
                ReportMethod.SetControlVisibility(this.rpt, String.Format("txtColumn1ValueForPrice{0}", showedPriceType), true);
                ReportMethod.SetControlVisibility(this.rpt, String.Format("txtColumn2ValueForPrice{0}", showedPriceType), true);

                ReportMethod.SetReportLabelContent(this.rpt, String.Format("lblArticleCompositionPriceType{0}", showedPriceType), Resource.GetString(String.Format("ArticleCompositionPriceType{0}", currentPriceType)));
                SetProfit(this.rpt, String.Format("txtColumn1ValueForPrice{0}", showedPriceType), String.Format("txtColumn2ValueForPrice{0}", showedPriceType), String.Format("txtSalePrice{0}", showedPriceType), totalValue, articleSalePrices[currentPriceType - 1], localCurrency.ArticleDecimals);

                showedPriceType++;
            }

            // Generates the pages from the data source and the content set above; ConfirmForm
            // prints or exports them afterwards.
            this.rpt.Run(false);
        }

        /// <summary>
        /// The first text box gets the component total as a percentage of the sale price, and the
        /// second gets the sale price minus that total. For example, a total of 4 against a price
        /// of 10 gives 40% and 6.00. A price of 0 or less leaves the percentage at 0, while the
        /// difference is still printed.
        /// </summary>
        void SetProfit(ActiveReport rpt, string profitMarginTextBoxName, string profitValueTextboxName, string salePriceTextboxName, decimal totalValue, decimal priceWithoutTaxes, byte decimals)
        {
            decimal profitMargin;
            profitMargin = 0;
            if (priceWithoutTaxes > 0)
            {
                profitMargin = (totalValue / priceWithoutTaxes) * 100;
            }

            this.ReportMethod.SetReportTextBoxContent(rpt, salePriceTextboxName, Global.GetFormatedValue(priceWithoutTaxes, decimals), false);

            this.ReportMethod.SetReportTextBoxContent(rpt, profitMarginTextBoxName, Global.GetFormatedPercentage(profitMargin), false);
            this.ReportMethod.SetReportTextBoxContent(rpt, profitValueTextboxName, Global.GetFormatedValue(priceWithoutTaxes - totalValue, decimals), false);
        }

        /// <summary>
        /// A component with no price row is priced at 0. The per-unit price times the unit factor
        /// is rounded to the currency's article decimals before the quantity is applied, and the
        /// product is not rounded again. For example, 2.50 × 0.5 rounds to 1.25, and with quantity
        /// 3 the result is 3.75.
        /// </summary>
        private decimal GetArticleSelectedPrice(ArticlePrice articlePrice, double Quantity, double UnitFactor, byte decimals)
        {
            decimal priceValue = 0;
            if (articlePrice != null)
            {
                switch (PriceType)
                {
                    case ePriceTypeOnComposition.SalesPrice1:
                        priceValue = articlePrice.SalesPrice1WithoutTaxesFees;
                        break;
                    case ePriceTypeOnComposition.SalesPrice2:
                        priceValue = articlePrice.SalesPrice2WithoutTaxesFees;
                        break;
                    case ePriceTypeOnComposition.SalesPrice3:
                        priceValue = articlePrice.SalesPrice3WithoutTaxesFees;
                        break;
                    case ePriceTypeOnComposition.SalesPrice4:
                        priceValue = articlePrice.SalesPrice4WithoutTaxesFees;
                        break;
                    case ePriceTypeOnComposition.SalesPrice5:
                        priceValue = articlePrice.SalesPrice5WithoutTaxesFees;
                        break;
                    case ePriceTypeOnComposition.SalesPrice6:
                        priceValue = articlePrice.SalesPrice6WithoutTaxesFees;
                        break;
                    case ePriceTypeOnComposition.SalesPrice7:
                        priceValue = articlePrice.SalesPrice7WithoutTaxesFees;
                        break;
                    case ePriceTypeOnComposition.SalesPrice8:
                        priceValue = articlePrice.SalesPrice8WithoutTaxesFees;
                        break;
                    case ePriceTypeOnComposition.SalesPrice9:
                        priceValue = articlePrice.SalesPrice9WithoutTaxesFees;
                        break;
                    case ePriceTypeOnComposition.AverageCostPrice:
                        priceValue = articlePrice.AverageCostPrice;
                        break;
                    case ePriceTypeOnComposition.AverageSalePrice:
                        priceValue = articlePrice.AverageSalePrice;
                        break;
                    case ePriceTypeOnComposition.GrossCostPrice:
                        priceValue = articlePrice.GrossCostPrice;
                        break;
                    case ePriceTypeOnComposition.NetCostPrice:
                        priceValue = articlePrice.NetCostPrice;
                        break;
                }
            }

            priceValue = bfCalc.Round(priceValue * (decimal)UnitFactor, decimals);
            return priceValue * (decimal)Quantity;
        }

        /// <summary>
        /// Maps the chosen price type to its localized caption; an unmatched value gives an empty
        /// string.
        /// </summary>
        private string GetPriceTypeDesignation()
        {
            switch (PriceType)
            {
                case ePriceTypeOnComposition.SalesPrice1:
                    return Resource.GetString("PriceTypeOnCompositionSalesPrice1");
                case ePriceTypeOnComposition.SalesPrice2:
                    return Resource.GetString("PriceTypeOnCompositionSalesPrice2");
                case ePriceTypeOnComposition.SalesPrice3:
                    return Resource.GetString("PriceTypeOnCompositionSalesPrice3");
                case ePriceTypeOnComposition.SalesPrice4:
                    return Resource.GetString("PriceTypeOnCompositionSalesPrice4");
                case ePriceTypeOnComposition.SalesPrice5:
                    return Resource.GetString("PriceTypeOnCompositionSalesPrice5");
                case ePriceTypeOnComposition.SalesPrice6:
                    return Resource.GetString("PriceTypeOnCompositionSalesPrice6");
                case ePriceTypeOnComposition.SalesPrice7:
                    return Resource.GetString("PriceTypeOnCompositionSalesPrice7");
                case ePriceTypeOnComposition.SalesPrice8:
                    return Resource.GetString("PriceTypeOnCompositionSalesPrice8");
                case ePriceTypeOnComposition.SalesPrice9:
                    return Resource.GetString("PriceTypeOnCompositionSalesPrice9");
                case ePriceTypeOnComposition.AverageCostPrice:
                    return Resource.GetString("PriceTypeOnCompositionAverageCostPrice");
                case ePriceTypeOnComposition.AverageSalePrice:
                    return Resource.GetString("PriceTypeOnCompositionAverageSalePrice");
                case ePriceTypeOnComposition.GrossCostPrice:
                    return Resource.GetString("PriceTypeOnCompositionGrossCostPrice");
                case ePriceTypeOnComposition.NetCostPrice:
                    return Resource.GetString("PriceTypeOnCompositionNetCostPrice");
                default:
                    return "";
            }
        }

        /// <summary>
        /// One row of the report data source, built by runRpt from each surviving component.
        /// </summary>
        private class cComponent
        {
            public int ID { get; set; }
            public string ArticleCode { get; set; }
            public string Designation { get; set; }
            public decimal UnitaryPrice { get; set; }
            /// <summary>
            /// Quantity stays a double as stored on the component, while the price fields are
            /// decimal.
            /// </summary>
            public double Quantity { get; set; }
            public decimal Total { get; set; }
            public string WarehouseCode { get; set; }
            public string WarehouseDesignation { get; set; }
            public bool Print { get; set; }
            public string UnitCode { get; set; }
            public string UnitDesignation { get; set; }
            public string Allergenics { get; set; }
        }
    }
}
