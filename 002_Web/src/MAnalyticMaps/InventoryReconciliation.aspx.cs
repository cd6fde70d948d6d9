/*
 * Builds a report that sets two stock counts of one warehouse against the stock documents between
 * them, article by article. On the first request, Page_Load fills every option dropdown with its
 * defaults, and ddlWarehouse_SelectedIndexChanged lists the chosen warehouse's counts. The family
 * range textboxes pass their changes to a BFFamily filter that OnInit sets up on every request.
 * The Confirm button checks the two chosen counts and then passes ProcessReport to
 * Global.CallMethodInANewThread. ProcessReport copies the form values into the page's fields, gets
 * a database from GetReadOnlyDatabase for the final count's date and calls runRpt to fill rpt. It
 * then prints or exports rpt, moves the progress box through its three steps and logs any failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using Web.ReportTools;
using Web.UI;
using Web.WebUserControls;
using DorneTia;

namespace Web.MAnalyticMaps
{
    public partial class InventoryReconciliation : WebUIBasePage
    {
        /// <summary>
        /// The report object that runRpt loads, fills and runs. ProcessReport disposes of it and
        /// sets it to null once the output has been attempted.
        /// </summary>
        private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        /// <summary>
        /// Helper for layout loading, window sizing, filter captions and output. ProcessReport
        /// drops it together with rpt after output.
        /// </summary>
        private ReportMethods ReportMethod = new ReportMethods();
        /// <summary>
        /// Report name. It is used to find the layout file, to size the window, to name the
        /// exported file and to name the window that shows the result.
        /// </summary>
        private String report = "InventoryReconciliation";

        /// <summary>
        /// The fields from here to currencyCode are copies of the form values. ProcessReport fills
        /// them before it calls runRpt, and runRpt reads only these copies, apart from the
        /// warehouse, count, custom report and valorization dropdowns, which it reads directly.
        /// </summary>
        String familyFromCode = "";
        String familyToCode = "";
        String subFamilyFromCode = "";
        String subFamilyToCode = "";
        String subSubFamilyFromCode = "";
        String subSubFamilyToCode = "";
        String subSubSubFamilyFromCode = "";
        String subSubSubFamilyToCode = "";
        String articleFromCode = "";
        String articleToCode = "";
        String supplierFromCode = "";
        String supplierToCode = "";
        eCurrencyToUse currencyToUse;
        eArticlesShow articlesShow;
        eArticlesOfTypeMenu articlesOfTypeMenu;
        /// <summary>
        /// Stays true until ProcessReport copies cbGroupedByFamily over it.
        /// </summary>
        bool groupedByFamily = true;
        bool showOnlyArticlesWithValues = true;
        bool useCurrentPrices;
        eShowValorization showValorizationIndex;
        eOrderBy orderIndex;
        eShow showIndex;
        String currencyCode = "";

        /// <summary>
        /// Rows that runRpt builds, filters and sorts, and then sets as rpt's data source.
        /// </summary>
        private List<cArticleInventoryReconciliation> ArticleInventoryReconciliationList = new List<cArticleInventoryReconciliation>();
        /// <summary>
        /// Request captured on Confirm before ProcessReport is handed off. ProcessReport passes it
        /// to Global.GetFormatedException when it logs a failure.
        /// </summary>
        private HttpRequest PageRequest;
        /// <summary>
        /// Family filter helper. OnInit creates it on every request; Page_Load and the family
        /// textbox handlers use it.
        /// </summary>
        private BFFamily bfFamily;

        /// <summary>
        /// Valorization choice. No hides the value columns. PMC, PCI and PCL pick AverageCostPrice,
        /// GrossCostPrice or NetCostPrice, from the final count's line or from the current article
        /// price.
        /// </summary>
        public enum eShowValorization { No, PMC, PCI, PCL };

        /// <summary>
        /// One report row per article. Every quantity is in the article's stock unit, and Price is
        /// already in the report currency.
        /// </summary>
        public class cArticleInventoryReconciliation
        {
            public int ArticleID { get; set; }
            public String ArticleCode { get; set; }
            public String ArticleDesignation { get; set; }
            public String FamilyCode { get; set; }
            public String FamilyDesignation { get; set; }
            public String SubFamilyCode { get; set; }
            public String SubFamilyDesignation { get; set; }
            public String SubSubFamilyCode { get; set; }
            public String SubSubFamilyDesignation { get; set; }
            public String SubSubSubFamilyCode { get; set; }
            public String SubSubSubFamilyDesignation { get; set; }
            public String StockUnitCode { get; set; }
            public Decimal Price { get; set; }
            public Double InitialInventory { get; set; }
            public Double PurchasedQuantity { get; set; }
            public Double TransferIn { get; set; }
            public Double TransferOut { get; set; }
            public Double RealInventory { get; set; }
            public Double SoldQuantity { get; set; }
            public Double InternalConsumption { get; set; }
            public Double Waste { get; set; }

            /// <summary>
            /// Expected stock at the final count. Internal consumption and waste are not part of
            /// it. Example: initial 10, purchased 5, sold 3, in 2, out 1 gives 10 + 5 - 3 + 2 - 1 =
            /// 13.
            /// </summary>
            public Double TheoricInventory { get { return InitialInventory + PurchasedQuantity - SoldQuantity + TransferIn - TransferOut; } }
            /// <summary>
            /// Stock that went out of the warehouse, leaving purchases aside. Example: initial 10,
            /// in 2, out 1, counted 6 gives 10 + 2 - 1 - 6 = 5.
            /// </summary>
            public Double RealConsumption { get { return InitialInventory + TransferIn - TransferOut - RealInventory; } }
            /// <summary>
            /// Counted minus expected. With the numbers above it is 6 - 13 = -7, so seven units
            /// fewer were counted than the movements predict.
            /// </summary>
            public Double TheoricAndRealDifference { get { return RealInventory - TheoricInventory; } }
            /// <summary>
            /// The double is cast to decimal before multiplying, so that the product keeps decimal
            /// precision. Example: 5 at a price of 2.5 is 12.5.
            /// </summary>
            public Decimal RealConsumptionValue { get { return ((Decimal)RealConsumption) * Price; } }
            /// <summary>
            /// Example: 3 sold at a price of 2.5 gives 7.5.
            /// </summary>
            public Decimal SalesValue { get { return ((Decimal)SoldQuantity) * Price; } }
            /// <summary>
            /// Sales value minus real consumption value. With the values above it is 7.5 - 12.5 =
            /// -5.
            /// </summary>
            public Decimal RealConsumptionAndSalesDifference { get { return SalesValue - RealConsumptionValue; } }
        }

        public override String PageOptionID { get { return "analyticMapsInventoryReconciliation"; } }

        /// <summary>
        /// The handlers and the filter helper are wired on every request, because Page_Load and the
        /// postback events below both depend on them.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Sets up the family filter under the key "InventoryReconciliation" with this page's
            // textboxes and help lists. Page_Load then chains its further setup each time.
            bfFamily = new BFFamily(CompanyDatabase).SetupFilter("InventoryReconciliation", this, GetFamilyFilterfields(), true);
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        /// <summary>
        /// Pairs each family level's From and To textboxes with their help list controls, in the
        /// shape that BFFamily.SetupFilter takes.
        /// </summary>
        private BFFamily.FamilyFilterFields GetFamilyFilterfields()
        {
            return new BFFamily.FamilyFilterFields
            {
                txtFromFamilyCode = this.txtFromFamilyCode,
                wucHelpListFromFamilyCode = this.wucHLFromFamilyCode,
                txtToFamilyCode = this.txtToFamilyCode,
                wucHelpListToFamilyCode = wucHLToFamilyCode,
                txtFromSubFamilyCode = this.txtFromSubFamilyCode,
                wucHelpListFromSubFamilyCode = this.wucHelpListFromSubFamilyCode,
                txtToSubFamilyCode = this.txtToSubFamilyCode,
                wucHelpListToSubFamilyCode = this.wucHelpListToSubFamilyCode,
                txtFromSubSubFamilyCode = this.txtFromSubSubFamilyCode,
                wucHelpListFromSubSubFamilyCode = this.wucHelpListFromSubSubFamilyCode,
                txtToSubSubFamilyCode = this.txtToSubSubFamilyCode,
                wucHelpListToSubSubFamilyCode = this.wucHelpListToSubSubFamilyCode,
                txtFromSubSubSubFamilyCode = this.txtFromSubSubSubFamilyCode,
                wucHelpListFromSubSubSubFamilyCode = this.wucHelpListFromSubSubSubFamilyCode,
                txtToSubSubSubFamilyCode = this.txtToSubSubSubFamilyCode,
                wucHelpListToSubSubSubFamilyCode = this.wucHelpListToSubSubSubFamilyCode
            };
        }

        /// <summary>
        /// The first request builds the defaults and the dropdown items. Every request then
        /// registers the help lists, reapplies the family filters and sets the currency and
        /// use-current-prices controls from the current selections.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();
            if (!IsPostBack)
            {
                // Clears the filter values stored by earlier visits, so that the BindReport
                // defaults written next are what the filter starts from.
                bfFamily.RemoveFilterSessions();
                BindReport();
                this.wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = Window.GetCloseScript();
                // The row that offers showing compositions by their components appears only when
                // the ArticlesComposition licence option is available.
                this.TRArticlesShow.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition);
                // Without any TransactionCurrencies option, both currency rows are hidden.
                // ddlCurrencyToUse keeps its first item, Local, so the report uses the local
                // currency.
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    this.TRCurrencyToUse.Visible = false;
                    this.TRCurrency.Visible = false;
                }

                ddlWarehouse.Focus();
                this.ViewState["InventoryReconciliationWindowID"] = 0;

                // An unset maximum level counts as 2. Example: with 1, only the subfamily row is
                // shown; with 3, all three sub levels are shown.
                Byte maxSubFamilyLevel = generalConfiguration.MaximumSubFamilyLevel ?? 2;

                TRSubFamily.Visible = (maxSubFamilyLevel >= 1);
                TRSubSubFamily.Visible = (maxSubFamilyLevel >= 2);
                TRSubSubSubFamily.Visible = (maxSubFamilyLevel >= 3);
                
                // The report source row appears only when the company has its own version of this
                // layout. In that case the custom version is preselected.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsAnalyticMaps, CurrentSession.Company.Number, report))
                {
                    customReportRow.Visible = true;
                    // The items are added further down, Application first and then Custom, so
                    // index 1 points to the Custom entry.
                    ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                }
                
                // Lists only active warehouses, sorted by designation. Each shows as "code -
                // designation" and carries the warehouse ID as its value.
                foreach (Warehouse loadWarehouse in CompanyDatabase.Warehouses.Where(w => w.IsActive).OrderBy(w => w.Designation))
                {
                    ddlWarehouse.Items.Add(new ListItem(string.Format("{0} - {1}", loadWarehouse.WarehouseCode, loadWarehouse.Designation), loadWarehouse.ID.ToString()));
                }
                // Preselects the warehouse of the terminal's service zone when it is in the list.
                Global.SetSafeDropdownValue(ref this.ddlWarehouse, CurrentSession.TerminalConfiguration.ServiceZone.WarehouseID);

                var liCurrencyToUseLocal = new ListItem(Resource.GetString("InventoryReconciliationCurrencyLocal"), ((byte)eCurrencyToUse.Local).ToString());
                var liCurrencyToUseOther = new ListItem(Resource.GetString("InventoryReconciliationCurrencyOther"), ((byte)eCurrencyToUse.Other).ToString());

                Global.AddSafeItemToDropdown(ref ddlCurrencyToUse, liCurrencyToUseLocal);
                Global.AddSafeItemToDropdown(ref ddlCurrencyToUse, liCurrencyToUseOther);

                var liArticlesShowAll = new ListItem(Resource.GetString("ReportArticles"), ((byte)eArticlesShow.All).ToString());
                var liArticlesShowCompositions = new ListItem(Resource.GetString("ReportArticlesComposition"), ((byte)eArticlesShow.Compositions).ToString());

                Global.AddSafeItemToDropdown(ref ddlArticlesShow, liArticlesShowAll);
                Global.AddSafeItemToDropdown(ref ddlArticlesShow, liArticlesShowCompositions);

                // The values are the enum's byte values, which runRpt casts back to
                // eShowValorization.
                ddlShowValorization.Items.Add(new ListItem(Resource.GetString("InventoryReconciliationShowValorizationNo"), ((byte)eShowValorization.No).ToString()));
                ddlShowValorization.Items.Add(new ListItem(Resource.GetString("InventoryReconciliationShowValorizationAverageCostPrice"), ((byte)eShowValorization.PMC).ToString()));
                ddlShowValorization.Items.Add(new ListItem(Resource.GetString("InventoryReconciliationShowValorizationGrossCostPrice"), ((byte)eShowValorization.PCI).ToString()));
                ddlShowValorization.Items.Add(new ListItem(Resource.GetString("InventoryReconciliationShowValorizationNetCostPrice"), ((byte)eShowValorization.PCL).ToString()));

                ListItem liOrderByCode = new ListItem(Resource.GetString("ReportOrderByCode"), ((Byte)eOrderBy.Code).ToString());
                ListItem liOrderByDesignation = new ListItem(Resource.GetString("ReportOrderByDesignation"), ((Byte)eOrderBy.Designation).ToString());

                Global.AddSafeItemToDropdown(ref ddlOrder, liOrderByCode);
                Global.AddSafeItemToDropdown(ref ddlOrder, liOrderByDesignation);
                // Orders by designation unless the user changes it.
                Global.SetSafeDropdownValue(ref this.ddlOrder, ((Byte)eOrderBy.Designation).ToString());

                ListItem liShowActive = new ListItem(Resource.GetString("ReportShowActive"), ((Byte)eShow.Active).ToString());
                ListItem liShowInactive = new ListItem(Resource.GetString("ReportShowInactive"), ((Byte)eShow.Inactive).ToString());
                ListItem liShowBoth = new ListItem(Resource.GetString("ReportShowBoth"), ((Byte)eShow.Both).ToString());

                Global.AddSafeItemToDropdown(ref ddlShow, liShowActive);
                Global.AddSafeItemToDropdown(ref ddlShow, liShowInactive);
                Global.AddSafeItemToDropdown(ref ddlShow, liShowBoth);

                ListItem liSendToScreen = new ListItem(Resource.GetString("ReportSendToScreen"), ((Byte)eReportSendTo.Screen).ToString());

                Global.AddSafeItemToDropdown(ref ddlSendTo, liSendToScreen);
                // The printer option is offered only outside the SaaS working model. Screen and
                // File are always offered.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ListItem liSendToPrinter = new ListItem(Resource.GetString("ReportSendToPrinter"), ((Byte)eReportSendTo.Printer).ToString());
                    Global.AddSafeItemToDropdown(ref ddlSendTo, liSendToPrinter);
                }
                ListItem liSendToFile = new ListItem(Resource.GetString("ReportSendToFile"), ((Byte)eReportSendTo.File).ToString());
                Global.AddSafeItemToDropdown(ref ddlSendTo, liSendToFile);

                Global.SetSafeDropdownValue(ref this.ddlSendTo, ((Byte)eReportSendTo.Screen).ToString());

                ListItem liDocTypePDF = new ListItem(Resource.GetString("InventoryReconciliationDocumentFormatPdf"), ((Byte)eDocumentFormat.PDF).ToString());
                ListItem liDocTypeXLS = new ListItem(Resource.GetString("InventoryReconciliationDocumentFormatXls"), ((Byte)eDocumentFormat.XLS).ToString());
                ListItem liDocTypeRTF = new ListItem(Resource.GetString("InventoryReconciliationDocumentFormatRtf"), ((Byte)eDocumentFormat.RTF).ToString());
                ListItem liDocTypeCSV = new ListItem(Resource.GetString("ReportDocumentFormatCSV"), ((Byte)eDocumentFormat.CSV).ToString());

                Global.AddSafeItemToDropdown(ref ddlDocType, liDocTypePDF);
                Global.AddSafeItemToDropdown(ref ddlDocType, liDocTypeXLS);
                Global.AddSafeItemToDropdown(ref ddlDocType, liDocTypeRTF);
                Global.AddSafeItemToDropdown(ref ddlDocType, liDocTypeCSV);

                ListItem liCustomReportApplication = new ListItem(Resource.GetString("InventoryReconciliationReportApplication"), ((Byte)ReportTools.eReportSource.Application).ToString());
                ListItem liCustomReportCustom = new ListItem(Resource.GetString("InventoryReconciliationReportCustom"), ((Byte)ReportTools.eReportSource.Custom).ToString());

                Global.AddSafeItemToDropdown(ref ddlCustomReport, liCustomReportApplication);
                Global.AddSafeItemToDropdown(ref ddlCustomReport, liCustomReportCustom);

                ddlArticlesOfTypeMenu.Items.Add(new ListItem(Resource.GetString("ArticlesOfTypeMenuShowMenu"), ((Byte)eArticlesOfTypeMenu.Menu).ToString()));
                ddlArticlesOfTypeMenu.Items.Add(new ListItem(Resource.GetString("ArticlesOfTypeMenuShowComponents"), ((Byte)eArticlesOfTypeMenu.Components).ToString()));

                // The default menu content comes from the general configuration.
                Global.SetSafeDropdownValue(ref this.ddlArticlesOfTypeMenu, (Int32)generalConfiguration.ReportPrintArticleMenuContent);

                // Points the progress image at the current style's images folder, if the control
                // exists.
                HtmlImage HTMLControl = (HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");
                if (HTMLControl != null)
                {
                    HTMLControl.Src = string.Format("{0}ajaxload2.gif", this.CurrentSession.Style.ImagesPath);
                }

                // Keeps the local currency code in ViewState, so that later postbacks can restore
                // txtCurrencyCode when Local is selected.
                this.ViewState["CurrencyCode"] = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;

                // The handlers are called directly with null arguments. This sizes the window for
                // the default output target and lists the default warehouse's counts; neither
                // handler reads sender or e.
                ddlSendTo_SelectedIndexChanged(null, null);
                ddlWarehouse_SelectedIndexChanged(null, null);
            }
            // Help registration runs on postbacks too, not only on the first request.
            RegisterTextboxHelp(this.txtArticleFromCode, this.wucArticleHelpListFromCode);
            RegisterTextboxHelp(this.txtArticleToCode, this.wucArticleHelpListToCode);
            RegisterTextboxHelp(this.txtSupplierFromCode, this.wucSupplierHelpListFromCode);
            RegisterTextboxHelp(this.txtSupplierToCode, this.wucSupplierHelpListToCode);
            RegisterTextboxHelp(this.txtCurrencyCode, this.wucCurrencyHelpListCode);

            bfFamily.SetupHelpOptions().RegisterTextboxHelp().ApplyFilters();

            // Other lets the user type a currency code and pick one from the help list. Local puts
            // the stored local code back and locks the box.
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == ((Byte)eCurrencyToUse.Other))
            {
                txtCurrencyCode.Enabled = true;
                wucCurrencyHelpListCode.Visible = true;
            }
            else
            {
                this.txtCurrencyCode.Text = ViewState["CurrencyCode"].ToString();
                txtCurrencyCode.Enabled = false;
                wucCurrencyHelpListCode.Visible = false;
            }

            // The use-current-prices option matters only when a valorization is chosen, so its row
            // is hidden for No.
            TRUseCurrentPrices.Visible = (Convert.ToByte(this.ddlShowValorization.SelectedValue) != (Byte)eShowValorization.No);

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Writes the default bounds, which cover every code. runRpt treats 0 to 999999 as no
        /// sub-family filter and 0 to 9999999 as no supplier filter.
        /// </summary>
        private void BindReport()
        {
            this.txtFromFamilyCode.Text = "0";
            this.txtToFamilyCode.Text = "999999";
            this.txtFromSubFamilyCode.Text = "0";
            this.txtToSubFamilyCode.Text = "999999";
            this.txtFromSubSubFamilyCode.Text = "0";
            this.txtToSubSubFamilyCode.Text = "999999";
            this.txtFromSubSubSubFamilyCode.Text = "0";
            this.txtToSubSubSubFamilyCode.Text = "999999";
            this.txtArticleFromCode.Text = "";
            // "Z" padded to 21 characters gives 21 Z's, the upper bound for article codes. runRpt
            // uses the same value when the box is empty.
            this.txtArticleToCode.Text = ("Z").PadRight(21, 'Z');
            this.txtSupplierFromCode.Text = "0";
            this.txtSupplierToCode.Text = "9999999";

            this.txtSupplierFromCode.Text = "0";
            this.txtSupplierToCode.Text = "9999999";
        }

        /// <summary>
        /// Copying From into To narrows the range to the one family just typed, until the user
        /// changes To.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, System.EventArgs e)
        {
            this.txtToFamilyCode.Text = this.txtFromFamilyCode.Text;
            bfFamily.ChangedFamilyFilter();
            this.txtToFamilyCode.Focus();
        }
        /// <summary>
        /// Focus moves to the subfamily From box only when it is enabled.
        /// </summary>
        protected void txtToFamilyCode_TextChanged(object sender, System.EventArgs e)
        {
            bfFamily.ChangedFamilyFilter();
            if (txtFromSubFamilyCode.Enabled)
                this.txtFromSubFamilyCode.Focus();
        }

        /// <summary>
        /// Same pattern as the family level: To follows From, the filter is refreshed and focus
        /// moves on.
        /// </summary>
        protected void txtFromSubFamilyCode_TextChanged(object sender, System.EventArgs e)
        {
            this.txtToSubFamilyCode.Text = this.txtFromSubFamilyCode.Text;
            bfFamily.ChangedSubFamilyFilter();
            this.txtToSubFamilyCode.Focus();
        }
        protected void txtToSubFamilyCode_TextChanged(object sender, System.EventArgs e)
        {
            bfFamily.ChangedSubFamilyFilter();
            if (txtFromSubSubFamilyCode.Enabled)
                this.txtFromSubSubFamilyCode.Focus();
        }

        /// <summary>
        /// Same pattern one level deeper.
        /// </summary>
        protected void txtFromSubSubFamilyCode_TextChanged(object sender, System.EventArgs e)
        {
            this.txtToSubSubFamilyCode.Text = this.txtFromSubSubFamilyCode.Text;
            bfFamily.ChangedSubSubFamilyFilter();
            this.txtToSubSubFamilyCode.Focus();
        }
        protected void txtToSubSubFamilyCode_TextChanged(object sender, System.EventArgs e)
        {
            bfFamily.ChangedSubSubFamilyFilter();
            if (txtFromSubSubSubFamilyCode.Enabled)
                this.txtFromSubSubSubFamilyCode.Focus();
        }

        /// <summary>
        /// The deepest level copies From into To and moves focus to To.
        /// </summary>
        protected void txtFromSubSubSubFamilyCode_TextChanged(object sender, System.EventArgs e)
        {
            this.txtToSubSubSubFamilyCode.Text = this.txtFromSubSubSubFamilyCode.Text;
            this.txtToSubSubSubFamilyCode.Focus();
        }

        /// <summary>
        /// Window height grows by 20 for each family level. Example: an unset level counts as 2,
        /// giving 470 + 40 = 510 by 620 wide; level 3 gives 530. The selected output target is
        /// passed along with exportRow and ddlDocType.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ReportMethods.SetReportsFormWindowSize(620, 470 + 20 * (generalConfiguration.MaximumSubFamilyLevel ?? 2), this, PathTools.eContentType.ReportsAnalyticMaps, CurrentSession.Company.Number, this.report,
                (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref this.exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }

        /// <summary>
        /// Fills both count lists with every count of the chosen warehouse, in date order. Each
        /// item shows the short date and carries the count's ID as its value.
        /// </summary>
        protected void ddlWarehouse_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedWarehouseID = Convert.ToInt32(ddlWarehouse.SelectedValue);
            ddlInitialInventory.Items.Clear();
            ddlFinalInventory.Items.Clear();
            foreach (InventoryHeader loadInventoryHeader in CompanyDatabase.InventoryHeaders.Where(ih => ih.WarehouseID == selectedWarehouseID).OrderBy(ih => ih.InventoryDate))
            {
                ddlInitialInventory.Items.Add(new ListItem(loadInventoryHeader.InventoryDate.ToShortDateString(), loadInventoryHeader.ID.ToString()));
                ddlFinalInventory.Items.Add(new ListItem(loadInventoryHeader.InventoryDate.ToShortDateString(), loadInventoryHeader.ID.ToString()));
            }

            // With counts A, B and C in date order, the initial list defaults to B, the second
            // last, and the final list to C, the last.
            if (ddlInitialInventory.Items.Count > 1)
            {
                ddlInitialInventory.SelectedIndex = ddlInitialInventory.Items.Count - 2;
            }
            if (ddlFinalInventory.Items.Count > 0)
            {
                ddlFinalInventory.SelectedIndex = ddlFinalInventory.Items.Count - 1;
            }
            // With one count, both lists default to that single count. The error is shown here,
            // and Confirm checks the same rule again.
            if (ddlInitialInventory.Items.Count < 2)
            {
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("InventoryReconciliationRequiresAtLeastTwoInventories"));
            }
        }

        /// <summary>
        /// Only the Confirm command is acted on. It validates, shows the progress box and hands
        /// ProcessReport off.
        /// </summary>
        private void wucButton_OnCommand(String command, String argument)
        {
            if (command == "Confirm")
            {
                if (ddlInitialInventory.Items.Count < 2)
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("InventoryReconciliationRequiresAtLeastTwoInventories"));
                    return;
                }
                else if (ddlInitialInventory.SelectedValue == ddlFinalInventory.SelectedValue)
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("InventoryReconciliationMustSelectDifferentInventories"));
                    return;
                }

                // Registers the progress box script for the browser, with the command formatted
                // into it.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);
                // Stores the request in PageRequest before ProcessReport is handed off.
                PageRequest = this.Page.Request;
                // ProcessReport takes over from here. Its progress is reported through the
                // progress box, not through this method.
                Global.CallMethodInANewThread(new System.Threading.ThreadStart(this.ProcessReport));
            }
        }

        /// <summary>
        /// Reconciles, for each article of the page's choices, the two chosen counts of the chosen
        /// warehouse with the stock movements of that warehouse between them: what was bought,
        /// sold, transferred in and out, used in internal consumption and lost as breakage, in the
        /// article's stock unit, valued at the chosen cost price (current, or the one the final
        /// count recorded) in the chosen currency; and runs the report into rpt, which the caller
        /// prints or exports.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Empty bounds become the widest range. Non-numeric text makes Convert.ToInt32 throw a
            // FormatException, which ProcessReport catches and reports as a run error.
            int familyFrom = String.IsNullOrEmpty(familyFromCode) ? 0 : Convert.ToInt32(familyFromCode);
            // The family upper bound defaults to int.MaxValue. The lower levels default to 999999,
            // the value the filters below compare against.
            int familyTo = String.IsNullOrEmpty(familyToCode) ? int.MaxValue : Convert.ToInt32(familyToCode);
            int subFamilyFrom = String.IsNullOrEmpty(subFamilyFromCode) ? 0 : Convert.ToInt32(subFamilyFromCode);
            int subFamilyTo = String.IsNullOrEmpty(subFamilyToCode) ? 999999 : Convert.ToInt32(subFamilyToCode);
            int subSubFamilyFrom = String.IsNullOrEmpty(subSubFamilyFromCode) ? 0 : Convert.ToInt32(subSubFamilyFromCode);
            int subSubFamilyTo = String.IsNullOrEmpty(subSubFamilyToCode) ? 999999 : Convert.ToInt32(subSubFamilyToCode);
            int subSubSubFamilyFrom = String.IsNullOrEmpty(subSubSubFamilyFromCode) ? 0 : Convert.ToInt32(subSubSubFamilyFromCode);
            int subSubSubFamilyTo = String.IsNullOrEmpty(subSubSubFamilyToCode) ? 999999 : Convert.ToInt32(subSubSubFamilyToCode);
            // The supplier range uses 9999999, the same upper value that BindReport writes.
            int supplierFrom = String.IsNullOrEmpty(supplierFromCode) ? 0 : Convert.ToInt32(supplierFromCode);
            int supplierTo = String.IsNullOrEmpty(supplierToCode) ? 9999999 : Convert.ToInt32(supplierToCode);
            String articleFrom = articleFromCode ?? "";
            // An empty upper article bound becomes 21 Z's, matching BindReport's default.
            String articleTo = String.IsNullOrEmpty(articleToCode) ? ("Z").PadRight(21, 'Z') : articleToCode;
            String showDescr = Resource.GetString("ReportShowBoth");

            // The warehouse and the counts are read from the dropdowns directly. The other choices
            // come from the fields that ProcessReport filled.
            int warehouseID = Convert.ToInt32(ddlWarehouse.SelectedValue);
            int initialInventoryID = Convert.ToInt32(ddlInitialInventory.SelectedValue);
            int finalInventoryID = Convert.ToInt32(ddlFinalInventory.SelectedValue);
            // Single throws when the database passed in has no count with that ID. ProcessReport
            // catches this as a run failure.
            InventoryHeader initialInventory = reportCompanyDatabase.InventoryHeaders.Single(ih => ih.ID == initialInventoryID);
            InventoryHeader finalInventory = reportCompanyDatabase.InventoryHeaders.Single(ih => ih.ID == finalInventoryID);
            // The earlier count is the start whichever list it was chosen in.
            if (finalInventory.InventoryDate < initialInventory.InventoryDate)
            {
                InventoryHeader earlierInventory = finalInventory;
                finalInventory = initialInventory;
                initialInventory = earlierInventory;
            }
            // The period runs from the initial count's date, included, to the final count's date,
            // excluded, because the document query below compares with >= and <.
            DateTime periodFrom = initialInventory.InventoryDate;
            DateTime periodTo = finalInventory.InventoryDate;
            Warehouse warehouse = reportCompanyDatabase.Warehouses.Single(w => w.ID == warehouseID);

            BFCurrency bfCurrency = new BFCurrency(reportCompanyDatabase);
            BFCalculation bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);
            Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            // With Other, the typed code is looked up. A code that finds no currency falls back to
            // the local currency, so reportCurrency is never null below this point.
            Currency reportCurrency = currencyToUse == eCurrencyToUse.Other ? bfCurrency.GetCurrencyFromCode(currencyCode) : localCurrency;
            if (reportCurrency == null)
            {
                reportCurrency = localCurrency;
            }

            // The family range and the article code range always apply.
            var articles = reportCompanyDatabase.Articles.Where(a => a.Family.FamilyCode >= familyFrom && a.Family.FamilyCode <= familyTo &&
                String.Compare(a.ArticleCode, articleFrom) >= 0 && String.Compare(a.ArticleCode, articleTo) <= 0);
            // A sub-level filter applies only when its range differs from the default 0 to 999999.
            // The filter also requires the level to exist, so applying it every time would drop
            // articles that have no subfamily.
            if (subFamilyFrom != 0 || subFamilyTo != 999999)
            {
                articles = articles.Where(a => a.SubFamily != null && a.SubFamily.Code >= subFamilyFrom && a.SubFamily.Code <= subFamilyTo);
            }
            if (subSubFamilyFrom != 0 || subSubFamilyTo != 999999)
            {
                articles = articles.Where(a => a.SubSubFamily != null && a.SubSubFamily.Code >= subSubFamilyFrom && a.SubSubFamily.Code <= subSubFamilyTo);
            }
            if (subSubSubFamilyFrom != 0 || subSubSubFamilyTo != 999999)
            {
                articles = articles.Where(a => a.SubSubSubFamily != null && a.SubSubSubFamily.Code >= subSubSubFamilyFrom && a.SubSubSubFamily.Code <= subSubSubFamilyTo);
            }
            // The supplier range is checked against the article's preferred entity only. It
            // applies only when the range was narrowed from 0 to 9999999.
            if (supplierFrom != 0 || supplierTo != 9999999)
            {
                articles = articles.Where(a => a.ArticleEntities.Any(ae => ae.IsPreferedEntity && ae.Entity.Code >= supplierFrom && ae.Entity.Code <= supplierTo));
            }
            // Both adds no filter and keeps the Both caption set above.
            switch (showIndex)
            {
                case eShow.Active:
                    articles = articles.Where(a => a.IsActive);
                    showDescr = Resource.GetString("ReportShowActive");
                    break;
                case eShow.Inactive:
                    articles = articles.Where(a => !a.IsActive);
                    showDescr = Resource.GetString("ReportShowInactive");
                    break;
            }

            // Joins each article to its stock unit and keys the result by article ID.
            // AbsoluteValue is the unit's factor, used below to turn base quantities into stock
            // units. Missing sub levels become null codes and empty designations.
            var articleLines = (from a in articles
                                join stockUnit in reportCompanyDatabase.Units on a.StockUnitID equals stockUnit.ID
                                select new
                                {
                                    a.ID,
                                    a.ArticleCode,
                                    a.Designation,
                                    a.ArticleType,
                                    a.Family.FamilyCode,
                                    FamilyDesignation = a.Family.Designation,
                                    SubFamilyCode = a.SubFamily == null ? (int?)null : a.SubFamily.Code,
                                    SubFamilyDesignation = a.SubFamily == null ? "" : a.SubFamily.Designation,
                                    SubSubFamilyCode = a.SubSubFamily == null ? (int?)null : a.SubSubFamily.Code,
                                    SubSubFamilyDesignation = a.SubSubFamily == null ? "" : a.SubSubFamily.Designation,
                                    SubSubSubFamilyCode = a.SubSubSubFamily == null ? (int?)null : a.SubSubSubFamily.Code,
                                    SubSubSubFamilyDesignation = a.SubSubSubFamily == null ? "" : a.SubSubSubFamily.Designation,
                                    stockUnit.UnitCode,
                                    stockUnit.AbsoluteValue
                                }).ToList().ToDictionary(a => a.ID);

            // Counted quantities of each count, in base units.
            Func<int, Dictionary<int, double>> countedQuantities = inventoryHeaderID => reportCompanyDatabase.InventoryDetails
                .Where(id => id.InventoryHeaderID == inventoryHeaderID)
                .Select(id => new { id.ArticleID, BaseQuantity = id.NewQuantity * id.UnitAbsoluteValue }).ToList()
                .GroupBy(id => id.ArticleID).ToDictionary(g => g.Key, g => g.Sum(id => id.BaseQuantity));
            // Each count line is scaled by its unit factor and summed per article. Example: 2
            // lines of 2 boxes at factor 12 and 5 units at factor 1 give 24 + 5 = 29 base units.
            Dictionary<int, double> initialQuantities = countedQuantities(initialInventory.ID);
            Dictionary<int, double> finalQuantities = countedQuantities(finalInventory.ID);

            // The document types by which the service zones write off breakage.
            List<int> wasteDocumentTypeIDs = reportCompanyDatabase.ServiceZones.Where(sz => sz.StockBreakDocumentTypeID != null).Select(sz => sz.StockBreakDocumentTypeID.Value).Distinct().ToList();

            // The warehouse's stock-moving lines between the two counts.
            var lines = (from dd in reportCompanyDatabase.DocumentDetails
                         join dh in reportCompanyDatabase.DocumentHeaders on dd.DocumentHeaderID equals dh.ID
                         join dt in reportCompanyDatabase.DocumentTypes on dh.DocumentTypeID equals dt.ID
                         where dh.DocumentDate >= periodFrom && dh.DocumentDate < periodTo &&
                               (dh.SourceWarehouseID == warehouseID || dh.TargetWarehouseID == warehouseID) &&
                               dh.IsDeleted == false && dh.IsCanceled == false && dd.IsCanceled == false &&
                               dd.InternalType != (articlesOfTypeMenu == eArticlesOfTypeMenu.Menu ? (byte)eDocumentDetailInternalType.MenuComponent : (byte)eDocumentDetailInternalType.MenuArticle)
                         select new
                         {
                             // The where clause keeps a menu only once. With Menu chosen, menu
                             // component lines are left out; otherwise the menu article lines are
                             // left out and the components stand for the menu.
                             dd.ID,
                             dd.ArticleID,
                             dd.ArticleType,
                             BaseQuantity = dd.Quantity * dd.UnitAbsoluteValue,
                             dd.IsTare,
                             dt.EntityType,
                             dt.ReportOperationType,
                             dt.InternalConsumption,
                             DocumentTypeID = dt.ID,
                             dh.TransactionType,
                             dh.SourceWarehouseID,
                             dh.TargetWarehouseID
                         }).ToList();

            // With compositions shown by their components, a composed article's line counts as
            // the component quantities it held.
            List<int> compositionLineIDs = lines.Where(l => l.ArticleType == (byte)eArticleType.Composition).Select(l => l.ID).ToList();
            // Components are read only when Compositions is chosen and there are composition
            // lines. Only top-level components are read, each scaled by the parent quantity.
            // Example: 0.2 per composed unit × 5 units × factor 1 gives 1.
            var components = articlesShow == eArticlesShow.Compositions && compositionLineIDs.Count > 0 ?
                reportCompanyDatabase.DocumentDetailCompositions.Where(ddc => compositionLineIDs.Contains(ddc.DocumentDetailID) && ddc.ParentDocumentDetailCompositionID == null)
                    .Select(ddc => new { ddc.DocumentDetailID, ddc.ArticleComponentID, BaseQuantity = ddc.Quantity * ddc.ParentTotalQuantity * ddc.UnitAbsoluteValue }).ToList()
                    .ToLookup(ddc => ddc.DocumentDetailID) : null;

            // One row per article, created on first use by rowOf, so counts and document lines for
            // the same article add into one row.
            Dictionary<int, cArticleInventoryReconciliation> rows = new Dictionary<int, cArticleInventoryReconciliation>();
            Func<int, cArticleInventoryReconciliation> rowOf = articleID =>
            {
                cArticleInventoryReconciliation row;
                if (!rows.TryGetValue(articleID, out row))
                {
                    // articleLines holds only articles that passed the filters. Both callers check
                    // ContainsKey first, so the indexer always finds the article.
                    var article = articleLines[articleID];
                    row = new cArticleInventoryReconciliation()
                    {
                        ArticleID = article.ID,
                        ArticleCode = article.ArticleCode,
                        ArticleDesignation = article.Designation,
                        FamilyCode = article.FamilyCode.ToString(),
                        FamilyDesignation = article.FamilyDesignation,
                        SubFamilyCode = article.SubFamilyCode.HasValue ? article.SubFamilyCode.Value.ToString() : "",
                        SubFamilyDesignation = article.SubFamilyDesignation,
                        SubSubFamilyCode = article.SubSubFamilyCode.HasValue ? article.SubSubFamilyCode.Value.ToString() : "",
                        SubSubFamilyDesignation = article.SubSubFamilyDesignation,
                        SubSubSubFamilyCode = article.SubSubSubFamilyCode.HasValue ? article.SubSubSubFamilyCode.Value.ToString() : "",
                        SubSubSubFamilyDesignation = article.SubSubSubFamilyDesignation,
                        StockUnitCode = article.UnitCode
                    };
                    rows.Add(articleID, row);
                }
                return row;
            };
            // Divides by the stock unit's factor, so 29 base units at factor 12 give about 2.4167.
            // A factor of 0 leaves the base quantity unchanged, which avoids dividing by zero.
            Func<int, double, double> stockQuantity = (articleID, baseQuantity) => articleLines[articleID].AbsoluteValue == 0 ? baseQuantity : baseQuantity / articleLines[articleID].AbsoluteValue;

            // Takes articles counted in either count. A side where the article was not counted
            // gives 0, and articles outside the filters are skipped.
            foreach (int articleID in initialQuantities.Keys.Union(finalQuantities.Keys).Where(id => articleLines.ContainsKey(id)))
            {
                cArticleInventoryReconciliation row = rowOf(articleID);
                row.InitialInventory = initialQuantities.ContainsKey(articleID) ? stockQuantity(articleID, initialQuantities[articleID]) : 0;
                row.RealInventory = finalQuantities.ContainsKey(articleID) ? stockQuantity(articleID, finalQuantities[articleID]) : 0;
            }

            foreach (var line in lines)
            {
                // A composition line splits into its components when some were read. Otherwise,
                // including when components is null or the lookup has no entry for the line, the
                // line counts as its own article.
                var parts = components != null && line.ArticleType == (byte)eArticleType.Composition && components[line.ID].Any() ?
                    components[line.ID].Select(c => new { ArticleID = c.ArticleComponentID, c.BaseQuantity }).ToList() :
                    new[] { new { line.ArticleID, line.BaseQuantity } }.ToList();
                // A tare line reverses its document's sign.
                double sign = (line.ReportOperationType == eReportOperationType.Subtract) != line.IsTare ? -1 : 1;

                // Parts whose article was filtered out are skipped.
                foreach (var part in parts.Where(p => articleLines.ContainsKey(p.ArticleID)))
                {
                    // Example of the sign: a Subtract line gives -1, a tare Subtract line gives +1
                    // and a tare Add line gives -1. The sign is applied only to purchases and
                    // sales below.
                    double quantity = stockQuantity(part.ArticleID, part.BaseQuantity);
                    cArticleInventoryReconciliation row = rowOf(part.ArticleID);
                    // A transfer adds to TransferOut when it leaves this warehouse and to
                    // TransferIn when it arrives here. A transfer with this warehouse on both
                    // sides adds to both.
                    if (line.TransactionType == (byte)eTransactionType.Transfer)
                    {
                        if (line.SourceWarehouseID == warehouseID)
                        {
                            row.TransferOut += quantity;
                        }
                        if (line.TargetWarehouseID == warehouseID)
                        {
                            row.TransferIn += quantity;
                        }
                    }
                    else if (line.SourceWarehouseID != warehouseID)
                    {
                        continue;
                    }
                    else if (line.InternalConsumption)
                    {
                        row.InternalConsumption += quantity;
                    }
                    else if (wasteDocumentTypeIDs.Contains(line.DocumentTypeID))
                    {
                        row.Waste += quantity;
                    }
                    else if (line.ReportOperationType == eReportOperationType.Add || line.ReportOperationType == eReportOperationType.Subtract)
                    {
                        if (line.EntityType == (byte)eEntityType.Supplier)
                        {
                            row.PurchasedQuantity += sign * quantity;
                        }
                        else if (line.EntityType == (byte)eEntityType.Customer)
                        {
                            row.SoldQuantity += sign * quantity;
                        }
                    }
                }
            }

            // The value columns use the chosen cost price of the article's stock unit: the current
            // one, or the one the final count recorded where it recorded one.
            if (showValorizationIndex != eShowValorization.No)
            {
                // Current prices are the local currency prices of price group "A". The first price
                // per article is used.
                List<int> rowArticleIDs = rows.Keys.ToList();
                Dictionary<int, ArticlePrice> currentPrices = reportCompanyDatabase.ArticlePrices
                    .Where(ap => rowArticleIDs.Contains(ap.ArticleID) && ap.CurrencyID == localCurrency.ID && ap.GroupPrice == "A").ToList()
                    .GroupBy(ap => ap.ArticleID).ToDictionary(g => g.Key, g => g.First());
                // The final count's lines supply the count prices. An article with several lines
                // uses the first one.
                var countPrices = reportCompanyDatabase.InventoryDetails.Where(id => id.InventoryHeaderID == finalInventory.ID).ToList()
                    .GroupBy(id => id.ArticleID).ToDictionary(g => g.Key, g => g.First());
                foreach (cArticleInventoryReconciliation row in rows.Values)
                {
                    decimal? price = null;
                    // The count's price is used unless current prices were asked for. If that
                    // price is null, or the article was not counted, the current price is used
                    // instead. With neither, the price is 0.
                    if (!useCurrentPrices && countPrices.ContainsKey(row.ArticleID))
                    {
                        InventoryDetail countLine = countPrices[row.ArticleID];
                        price = showValorizationIndex == eShowValorization.PMC ? countLine.AverageCostPrice : showValorizationIndex == eShowValorization.PCI ? countLine.GrossCostPrice : countLine.NetCostPrice;
                    }
                    if (!price.HasValue && currentPrices.ContainsKey(row.ArticleID))
                    {
                        ArticlePrice articlePrice = currentPrices[row.ArticleID];
                        price = showValorizationIndex == eShowValorization.PMC ? articlePrice.AverageCostPrice : showValorizationIndex == eShowValorization.PCI ? articlePrice.GrossCostPrice : articlePrice.NetCostPrice;
                    }
                    // Converts the local currency price into the report currency, using article
                    // rounding and the purchase price type.
                    row.Price = bfCalculation.ConvertCurrency(localCurrency, price ?? 0, reportCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Purchase);
                }
            }

            ArticleInventoryReconciliationList = rows.Values.ToList();
            // Removes rows whose eight quantities are all zero. The price plays no part in this.
            if (showOnlyArticlesWithValues)
            {
                ArticleInventoryReconciliationList = ArticleInventoryReconciliationList.Where(r => r.InitialInventory != 0 || r.RealInventory != 0 || r.PurchasedQuantity != 0 || r.SoldQuantity != 0 ||
                    r.TransferIn != 0 || r.TransferOut != 0 || r.InternalConsumption != 0 || r.Waste != 0).ToList();
            }

            String orderByDescr;
            if (orderIndex == eOrderBy.Designation)
            {
                // With grouping, family codes padded to 10 digits sort numerically, so "9" becomes
                // "0000000009" and comes before "0000000010". Without grouping, every key is ""
                // and only the designation decides the order.
                ArticleInventoryReconciliationList = ArticleInventoryReconciliationList.OrderBy(r => groupedByFamily ? r.FamilyCode.PadLeft(10, '0') : "").ThenBy(r => r.ArticleDesignation).ToList();
                orderByDescr = Resource.GetString("ReportOrderByDesignation");
            }
            else
            {
                // Same ordering, with the article code as the second key.
                ArticleInventoryReconciliationList = ArticleInventoryReconciliationList.OrderBy(r => groupedByFamily ? r.FamilyCode.PadLeft(10, '0') : "").ThenBy(r => r.ArticleCode).ToList();
                orderByDescr = Resource.GetString("ReportOrderByCode");
            }

            // The Custom source loads the company's own layout; otherwise the application's layout
            // is loaded.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsAnalyticMaps, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == (byte)eReportSource.Custom));
            rpt.Document.Printer.PrinterName = "";
            // Restart follows the data source change on the same report object.
            rpt.DataSource = ArticleInventoryReconciliationList;
            rpt.Restart();

            // The family groups print only when asked for, and the value columns only with a
            // valuation.
            bool showValues = showValorizationIndex != eShowValorization.No;
            // Family group headers print only when grouping is chosen. The family footer and the
            // report footer print only when the value columns do.
            rpt.Sections["GroupHeaderFamily"].Visible = groupedByFamily;
            rpt.Sections["GroupFooterFamily"].Visible = groupedByFamily && showValues;
            rpt.Sections["ReportFooter"].Visible = showValues;
            // Each value column is a pair of controls named "lbl" plus the name in the page header
            // and "txt" plus the name in the detail section.
            foreach (String valueControl in new String[] { "Price", "RealConsumptionValue", "SalesValue", "RealConsumptionAndSalesDifference" })
            {
                rpt.Sections["PageHeader"].Controls["lbl" + valueControl].Visible = showValues;
                rpt.Sections["Detail"].Controls["txt" + valueControl].Visible = showValues;
            }

            // Fills the layout's labels with resources, then sets the company name, the run time,
            // the currency and the number formats.
            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            // The currency label stays empty when no value columns are shown.
            ReportMethod.SetReportLabelContent(rpt, "lblCurrencyCode", showValues ? reportCurrency.CurrencyCode : "");
            ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat", Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.DocumentDecimals));

            // Clears the earlier filter captions so that only this run's choices are listed.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("InventoryReconciliationFromWarehouse") + " " + warehouse.WarehouseCode + " - " + warehouse.Designation);
            ReportMethod.AddDynamicQuery(Resource.GetString("InventoryReconciliationInitialInventory") + ": " + initialInventory.InventoryDate.ToShortDateString() + " " + Resource.GetString("InventoryReconciliationFinalInventory") + ": " + finalInventory.InventoryDate.ToShortDateString());
            // The family lines show the text as typed, which may be empty. The article line shows
            // the resolved bounds, so an empty upper bound appears as 21 Z's.
            ReportMethod.AddDynamicQuery(Resource.GetString("InventoryReconciliationFromFamily") + " " + familyFromCode + " " + Resource.GetString("InventoryReconciliationToFamily") + " " + familyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("InventoryReconciliationFromSubFamily") + " " + subFamilyFromCode + " " + Resource.GetString("InventoryReconciliationToSubFamily") + " " + subFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("InventoryReconciliationFromSubSubFamily") + " " + subSubFamilyFromCode + " " + Resource.GetString("InventoryReconciliationToSubSubFamily") + " " + subSubFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("InventoryReconciliationFromSubSubSubFamily") + " " + subSubSubFamilyFromCode + " " + Resource.GetString("InventoryReconciliationToSubSubSubFamily") + " " + subSubSubFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("InventoryReconciliationFromArticle") + " " + articleFrom + " " + Resource.GetString("InventoryReconciliationToArticle") + " " + articleTo);
            ReportMethod.AddDynamicQuery(Resource.GetString("InventoryReconciliationFromSupplier") + " " + supplierFromCode + " " + Resource.GetString("InventoryReconciliationToSupplier") + " " + supplierToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("InventoryReconciliationShowValorization") + ": " + ddlShowValorization.SelectedItem.Text);
            // The currency and price source lines appear only when values are shown.
            if (showValues)
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("InventoryReconciliationCurrency") + ": " + reportCurrency.CurrencyCode);
                ReportMethod.AddDynamicQuery(Resource.GetString("InventoryReconciliationUseCurrentPrices") + ": " + (useCurrentPrices ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            }
            ReportMethod.AddDynamicQuery(Resource.GetString("InventoryReconciliationShowOnlyArticlesWithValues") + ": " + (showOnlyArticlesWithValues ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            ReportMethod.AddDynamicQuery(Resource.GetString("InventoryReconciliationOrderBy") + " " + orderByDescr);
            ReportMethod.AddDynamicQuery(Resource.GetString("InventoryReconciliationShow") + ": " + showDescr);
            // Notes in the captions when the database in use is a read-only one.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            // Runs the report, which ProcessReport then prints or exports.
            rpt.Run(false);
        }

        /// <summary>
        /// Runs the report for the form's current choices and sends it to the printer, the screen
        /// or a file. It reports progress in three steps and ends the progress box with an error, a
        /// script to run or a plain close.
        /// </summary>
        private void ProcessReport()
        {
            String ScriptToExecute = "";

            // Step 0 of 3.
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, (Int32?)3, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);
            // Copies every form value into the fields that runRpt reads.
            familyFromCode = txtFromFamilyCode.Text;
            familyToCode = txtToFamilyCode.Text;
            subFamilyFromCode = txtFromSubFamilyCode.Text;
            subFamilyToCode = txtToSubFamilyCode.Text;
            subSubFamilyFromCode = txtFromSubSubFamilyCode.Text;
            subSubFamilyToCode = txtToSubSubFamilyCode.Text;
            subSubSubFamilyFromCode = txtFromSubSubSubFamilyCode.Text;
            subSubSubFamilyToCode = txtToSubSubSubFamilyCode.Text;
            articleFromCode = txtArticleFromCode.Text;
            articleToCode = txtArticleToCode.Text;
            supplierFromCode = txtSupplierFromCode.Text;
            supplierToCode = txtSupplierToCode.Text;
            currencyToUse = (eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
            currencyCode = txtCurrencyCode.Text;
            articlesShow = (eArticlesShow)Convert.ToByte(ddlArticlesShow.SelectedValue);
            articlesOfTypeMenu = (eArticlesOfTypeMenu)Convert.ToByte(ddlArticlesOfTypeMenu.SelectedValue);
            showValorizationIndex = (eShowValorization)Convert.ToByte(ddlShowValorization.SelectedValue);
            orderIndex = (eOrderBy)Convert.ToByte(this.ddlOrder.SelectedValue);
            showIndex = (eShow)Convert.ToByte(this.ddlShow.SelectedValue);
            groupedByFamily = cbGroupedByFamily.Checked;
            showOnlyArticlesWithValues = cbShowOnlyArticlesWithValues.Checked;
            useCurrentPrices = cbUseCurrentPrices.Checked;

            // Increments the counter for this page, so each export gets its own file number and
            // result window name.
            this.ViewState["InventoryReconciliationWindowID"] = (int)this.ViewState["InventoryReconciliationWindowID"] + 1;

            // The snapshot date is the latest line date of the count in the final dropdown. If
            // that count has no lines, the working date minus one day is used.
            InventoryDetail latestFinalDetail = CompanyDatabase.InventoryDetails.Where(id => id.InventoryHeaderID == Convert.ToInt32(ddlFinalInventory.SelectedValue)).OrderByDescending(id => id.NewQuantityDate).FirstOrDefault();
            DateTime snapshotDate;
            if (latestFinalDetail != null)
            {
                snapshotDate = latestFinalDetail.NewQuantityDate;
            }
            else
            {
                snapshotDate = Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).AddDays(-1);
            }
            DorneTiaDataContext snapshotDatabase = GetReadOnlyDatabase(snapshotDate);

            // A run failure is kept rather than thrown, so the progress box can still move on and
            // report it.
            Exception runException = null;
            try
            {
                runRpt(snapshotDatabase);
            }
            catch (Exception ex)
            {
                runException = ex;
            }

            // Step 2 of 3, printing or exporting.
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, (Int32?)3, 2, Resource.GetString("ReportProgressBoxPrinting"), false, true);
            if (runException == null)
            {
                Exception printException = null;

                // Printer goes to the terminal's report printer. Screen and File go through
                // exportRpt, and only that path builds a script to open the result.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == ((Byte)eReportSendTo.Printer))
                {
                    printException = ReportMethod.printRpt(rpt, this.CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    printException = ReportMethod.exportRpt(this.CurrentSession.Company, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue),
                        (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), this.CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report,
                        this.CurrentSession.TerminalConfiguration.Code, (int)this.ViewState["InventoryReconciliationWindowID"]);

                    if (printException == null)
                    {
                        // The window name joins "ViewReport", the report name and the counter, so
                        // each run opens its own window.
                        ScriptToExecute = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + (int)this.ViewState["InventoryReconciliationWindowID"], "|InventoryReconciliationReport", ReportMethod.FullHTTPExportFilename, false));
                    }
                }
                // Releases rpt and ReportMethod once printing or exporting has been attempted,
                // whether or not it succeeded.
                rpt.Dispose(); rpt = null;
                ReportMethod = null;

                // The failure is logged with the captured request. The message depends on whether
                // printing or exporting failed.
                if (printException != null)
                {
                    LogTools.Add(LogTools.eType.FatalError, printException.Message, Global.GetFormatedException(printException, PageRequest));
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1,
                        Convert.ToByte(ddlSendTo.SelectedValue) == ((Byte)eReportSendTo.Printer) ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false);
                    return;
                }
            }
            else
            {
                // A run failure is logged and shown as a run error, and nothing is printed or
                // exported.
                LogTools.Add(LogTools.eType.FatalError, runException.Message, Global.GetFormatedException(runException, PageRequest));
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false);
                return;
            }

            // A successful export closes the progress box by running the script that opens the
            // result. A printed report just closes it.
            if (!String.IsNullOrEmpty(ScriptToExecute))
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, (Int32?)3, 3, "", false, false, ScriptToExecute);
            }
            else
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, (Int32?)3, 3, "", false, false, "");
            }
        }
    }
}
