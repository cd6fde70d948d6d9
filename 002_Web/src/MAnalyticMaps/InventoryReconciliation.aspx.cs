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
        private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        private ReportMethods ReportMethod = new ReportMethods();
        private String report = "InventoryReconciliation";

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
        bool groupedByFamily = true;
        bool showOnlyArticlesWithValues = true;
        bool useCurrentPrices;
        eShowValorization showValorizationIndex;
        eOrderBy orderIndex;
        eShow showIndex;
        String currencyCode = "";

        private List<cArticleInventoryReconciliation> ArticleInventoryReconciliationList = new List<cArticleInventoryReconciliation>();
        private HttpRequest PageRequest;
        private BFFamily bfFamily;

        /// <summary>
        /// Order of the valuation options offered in ddlShowValorization. Their byte values are the
        /// dropdown item values.
        /// </summary>
        public enum eShowValorization { No, PMC, PCI, PCL };

        /// <summary>
        /// One report row per article: quantities from the two counts and the movements between
        /// them, plus a price used for the value columns.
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
            /// Expected stock at the final count from the movements since the initial count.
            /// Example: start 10, bought 5, sold 3, in 2, out 1 gives 13. Purchases are added here
            /// but left out of RealConsumption.
            /// </summary>
            public Double TheoricInventory { get { return InitialInventory + PurchasedQuantity - SoldQuantity + TransferIn - TransferOut; } }
            /// <summary>
            /// Consumption from the two counts and transfers only. Example: start 10, in 2, out 1,
            /// counted 4 gives 7. A final count above the start plus transfers gives a negative
            /// value.
            /// </summary>
            public Double RealConsumption { get { return InitialInventory + TransferIn - TransferOut - RealInventory; } }
            /// <summary>
            /// Positive when more stock was counted than expected. Example: expected 13, counted 4
            /// gives -9.
            /// </summary>
            public Double TheoricAndRealDifference { get { return RealInventory - TheoricInventory; } }
            /// <summary>
            /// The double is cast to decimal before multiplying by Price. Casting a NaN or infinite
            /// quantity throws an OverflowException.
            /// </summary>
            public Decimal RealConsumptionValue { get { return ((Decimal)RealConsumption) * Price; } }
            public Decimal SalesValue { get { return ((Decimal)SoldQuantity) * Price; } }
            /// <summary>
            /// Sales value minus consumption value. Example: sold 3 and consumed 7 at price 2 gives
            /// 6 - 14 = -8.
            /// </summary>
            public Decimal RealConsumptionAndSalesDifference { get { return SalesValue - RealConsumptionValue; } }
        }

        public override String PageOptionID { get { return "analyticMapsInventoryReconciliation"; } }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The filter is built in OnInit, before Page_Load, because Page_Load and the
            // text-change handlers use bfFamily on every request.
            bfFamily = new BFFamily(CompanyDatabase).SetupFilter("InventoryReconciliation", this, GetFamilyFilterfields(), true);
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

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

        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();
            if (!IsPostBack)
            {
                // Clears any filter state kept in the session from an earlier visit, so the
                // defaults set below apply.
                bfFamily.RemoveFilterSessions();
                BindReport();
                this.wucButtonConfirm.InitButton("Confirm", "", 0, wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", 0, wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = Window.GetCloseScript();
                this.TRArticlesShow.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition);
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    this.TRCurrencyToUse.Visible = false;
                    this.TRCurrency.Visible = false;
                }

                ddlWarehouse.Focus();
                // Counts report runs. It must be an int, because ProcessReport unboxes it with a
                // cast to int.
                this.ViewState["InventoryReconciliationWindowID"] = 0;

                // Without a configured level, two sub-levels are assumed. The same fallback sets
                // the window height in ddlSendTo_SelectedIndexChanged.
                Byte maxSubFamilyLevel = generalConfiguration.MaximumSubFamilyLevel ?? 2;

                TRSubFamily.Visible = (maxSubFamilyLevel >= 1);
                TRSubSubFamily.Visible = (maxSubFamilyLevel >= 2);
                TRSubSubSubFamily.Visible = (maxSubFamilyLevel >= 3);
                
                // Custom is selected when the company has its own report file. The row is hidden
                // otherwise, so Application stays in force.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsAnalyticMaps, CurrentSession.Company.Number, report))
                {
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                }
                
                foreach (Warehouse loadWarehouse in CompanyDatabase.Warehouses.Where(w => w.IsActive).OrderBy(w => w.Designation))
                {
                    ddlWarehouse.Items.Add(new ListItem(string.Format("{0} - {1}", loadWarehouse.WarehouseCode, loadWarehouse.Designation), loadWarehouse.ID.ToString()));
                }
                Global.SetSafeDropdownValue(ref this.ddlWarehouse, CurrentSession.TerminalConfiguration.ServiceZone.WarehouseID);

                var liCurrencyToUseLocal = new ListItem(Resource.GetString("InventoryReconciliationCurrencyLocal"), ((byte)eCurrencyToUse.Local).ToString());
                var liCurrencyToUseOther = new ListItem(Resource.GetString("InventoryReconciliationCurrencyOther"), ((byte)eCurrencyToUse.Other).ToString());

                Global.AddSafeItemToDropdown(ref ddlCurrencyToUse, liCurrencyToUseLocal);
                Global.AddSafeItemToDropdown(ref ddlCurrencyToUse, liCurrencyToUseOther);

                var liArticlesShowAll = new ListItem(Resource.GetString("ReportArticles"), ((byte)eArticlesShow.All).ToString());
                var liArticlesShowCompositions = new ListItem(Resource.GetString("ReportArticlesComposition"), ((byte)eArticlesShow.Compositions).ToString());

                Global.AddSafeItemToDropdown(ref ddlArticlesShow, liArticlesShowAll);
                Global.AddSafeItemToDropdown(ref ddlArticlesShow, liArticlesShowCompositions);

                ddlShowValorization.Items.Add(new ListItem(Resource.GetString("InventoryReconciliationShowValorizationNo"), ((byte)eShowValorization.No).ToString()));
                ddlShowValorization.Items.Add(new ListItem(Resource.GetString("InventoryReconciliationShowValorizationAverageCostPrice"), ((byte)eShowValorization.PMC).ToString()));
                ddlShowValorization.Items.Add(new ListItem(Resource.GetString("InventoryReconciliationShowValorizationGrossCostPrice"), ((byte)eShowValorization.PCI).ToString()));
                ddlShowValorization.Items.Add(new ListItem(Resource.GetString("InventoryReconciliationShowValorizationNetCostPrice"), ((byte)eShowValorization.PCL).ToString()));

                ListItem liOrderByCode = new ListItem(Resource.GetString("ReportOrderByCode"), ((Byte)eOrderBy.Code).ToString());
                ListItem liOrderByDesignation = new ListItem(Resource.GetString("ReportOrderByDesignation"), ((Byte)eOrderBy.Designation).ToString());

                Global.AddSafeItemToDropdown(ref ddlOrder, liOrderByCode);
                Global.AddSafeItemToDropdown(ref ddlOrder, liOrderByDesignation);
                Global.SetSafeDropdownValue(ref this.ddlOrder, ((Byte)eOrderBy.Designation).ToString());

                ListItem liShowActive = new ListItem(Resource.GetString("ReportShowActive"), ((Byte)eShow.Active).ToString());
                ListItem liShowInactive = new ListItem(Resource.GetString("ReportShowInactive"), ((Byte)eShow.Inactive).ToString());
                ListItem liShowBoth = new ListItem(Resource.GetString("ReportShowBoth"), ((Byte)eShow.Both).ToString());

                Global.AddSafeItemToDropdown(ref ddlShow, liShowActive);
                Global.AddSafeItemToDropdown(ref ddlShow, liShowInactive);
                Global.AddSafeItemToDropdown(ref ddlShow, liShowBoth);

                ListItem liSendToScreen = new ListItem(Resource.GetString("ReportSendToScreen"), ((Byte)eReportSendTo.Screen).ToString());

                Global.AddSafeItemToDropdown(ref ddlSendTo, liSendToScreen);
                // Printer output is not offered in the SaaS working model, so only screen and file
                // can be chosen there.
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

                Global.SetSafeDropdownValue(ref this.ddlArticlesOfTypeMenu, (Int32)generalConfiguration.ReportPrintArticleMenuContent);

                HtmlImage HTMLControl = (HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");
                if (HTMLControl != null)
                {
                    HTMLControl.Src = string.Format("{0}ajaxload2.gif", this.CurrentSession.Style.ImagesPath);
                }

                // Local currency code is stored in ViewState because the currency box is reset to
                // it on each postback whenever Local is selected.
                this.ViewState["CurrencyCode"] = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;

                // Called by hand on first load to size the window and fill the counts for the
                // default warehouse. No event fires for the starting selection.
                ddlSendTo_SelectedIndexChanged(null, null);
                ddlWarehouse_SelectedIndexChanged(null, null);
            }
            RegisterTextboxHelp(this.txtArticleFromCode, this.wucArticleHelpListFromCode);
            RegisterTextboxHelp(this.txtArticleToCode, this.wucArticleHelpListToCode);
            RegisterTextboxHelp(this.txtSupplierFromCode, this.wucSupplierHelpListFromCode);
            RegisterTextboxHelp(this.txtSupplierToCode, this.wucSupplierHelpListToCode);
            RegisterTextboxHelp(this.txtCurrencyCode, this.wucCurrencyHelpListCode);

            bfFamily.SetupHelpOptions().RegisterTextboxHelp().ApplyFilters();

            // This runs on every request, so a page that is not set to another currency always
            // shows the local currency code from ViewState.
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

            // The current-prices option only matters when a valuation is shown, so it is hidden
            // for No.
            TRUseCurrentPrices.Visible = (Convert.ToByte(this.ddlShowValorization.SelectedValue) != (Byte)eShowValorization.No);

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void BindReport()
        {
            // Default ranges that cover every code. The article upper bound is 21 'Z' characters.
            this.txtFromFamilyCode.Text = "0";
            this.txtToFamilyCode.Text = "999999";
            this.txtFromSubFamilyCode.Text = "0";
            this.txtToSubFamilyCode.Text = "999999";
            this.txtFromSubSubFamilyCode.Text = "0";
            this.txtToSubSubFamilyCode.Text = "999999";
            this.txtFromSubSubSubFamilyCode.Text = "0";
            this.txtToSubSubSubFamilyCode.Text = "999999";
            this.txtArticleFromCode.Text = "";
            this.txtArticleToCode.Text = ("Z").PadRight(21, 'Z');
            this.txtSupplierFromCode.Text = "0";
            this.txtSupplierToCode.Text = "9999999";

            this.txtSupplierFromCode.Text = "0";
            this.txtSupplierToCode.Text = "9999999";
        }

        protected void txtFromFamilyCode_TextChanged(object sender, System.EventArgs e)
        {
            // The upper bound follows the lower bound, so typing a single code filters on that
            // code alone. It can be widened afterwards.
            this.txtToFamilyCode.Text = this.txtFromFamilyCode.Text;
            bfFamily.ChangedFamilyFilter();
            this.txtToFamilyCode.Focus();
        }
        protected void txtToFamilyCode_TextChanged(object sender, System.EventArgs e)
        {
            bfFamily.ChangedFamilyFilter();
            // Focus moves on only when the next level is enabled. A disabled control cannot take
            // focus.
            if (txtFromSubFamilyCode.Enabled)
                this.txtFromSubFamilyCode.Focus();
        }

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

        protected void txtFromSubSubSubFamilyCode_TextChanged(object sender, System.EventArgs e)
        {
            // The deepest level has no filter of its own to refresh, so only the bound is copied.
            this.txtToSubSubSubFamilyCode.Text = this.txtFromSubSubSubFamilyCode.Text;
            this.txtToSubSubSubFamilyCode.Focus();
        }

        protected void ddlSendTo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Height grows by 20 for each configured sub-family level. Example: level 2 gives 470
            // + 40 = 510.
            ReportMethods.SetReportsFormWindowSize(620, 470 + 20 * (generalConfiguration.MaximumSubFamilyLevel ?? 2), this, PathTools.eContentType.ReportsAnalyticMaps, CurrentSession.Company.Number, this.report,
                (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref this.exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }

        protected void ddlWarehouse_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedWarehouseID = Convert.ToInt32(ddlWarehouse.SelectedValue);
            ddlInitialInventory.Items.Clear();
            ddlFinalInventory.Items.Clear();
            // Counts are sorted by date ascending, so the default picks described below rely on
            // the last item being the most recent.
            foreach (InventoryHeader loadInventoryHeader in CompanyDatabase.InventoryHeaders.Where(ih => ih.WarehouseID == selectedWarehouseID).OrderBy(ih => ih.InventoryDate))
            {
                ddlInitialInventory.Items.Add(new ListItem(loadInventoryHeader.InventoryDate.ToShortDateString(), loadInventoryHeader.ID.ToString()));
                ddlFinalInventory.Items.Add(new ListItem(loadInventoryHeader.InventoryDate.ToShortDateString(), loadInventoryHeader.ID.ToString()));
            }

            // Defaults to the second-to-last count as the start and the last count as the end.
            // With only one count, the initial list keeps its first item, which is also the final
            // one.
            if (ddlInitialInventory.Items.Count > 1)
            {
                ddlInitialInventory.SelectedIndex = ddlInitialInventory.Items.Count - 2;
            }
            if (ddlFinalInventory.Items.Count > 0)
            {
                ddlFinalInventory.SelectedIndex = ddlFinalInventory.Items.Count - 1;
            }
            // The lists are still filled when fewer than two counts exist. The user is only warned
            // here, and the confirm step blocks the run.
            if (ddlInitialInventory.Items.Count < 2)
            {
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("InventoryReconciliationRequiresAtLeastTwoInventories"));
            }
        }

        private void wucButton_OnCommand(String command, String argument)
        {
            if (command == "Confirm")
            {
                // Checked again on confirm because the warning from the warehouse change does not
                // stop the user from pressing the button.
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

                ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);
                // Kept so that errors raised on the worker thread can still be logged with the
                // request that started the report.
                PageRequest = this.Page.Request;
                // The report runs on a separate thread, so this request ends at once. Progress and
                // the result reach the browser only through ProgressBox.
                Global.CallMethodInANewThread(new System.Threading.ThreadStart(this.ProcessReport));
            }
        }

        private void ProcessReport()
        {
            String ScriptToExecute = "";

            // Every setting is copied into fields before the report runs. The run reads these
            // fields and never the controls.
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, (Int32?)3, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);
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

            // The run number makes each export window name unique, so a second run opens a new
            // window instead of reusing the first.
            this.ViewState["InventoryReconciliationWindowID"] = (int)this.ViewState["InventoryReconciliationWindowID"] + 1;

            // The final count's latest NewQuantityDate picks the database snapshot the report
            // reads. With no detail lines, the day before the current working date is used.
            InventoryDetail loadETE = CompanyDatabase.InventoryDetails.Where(id => id.InventoryHeaderID == Convert.ToInt32(ddlFinalInventory.SelectedValue)).OrderByDescending(id => id.NewQuantityDate).FirstOrDefault();
            DateTime mompDate;
            if (loadETE != null)
            {
                mompDate = loadETE.NewQuantityDate;
            }
            else
            {
                mompDate = Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).AddDays(-1);
            }
            DorneTiaDataContext mompCompanyDatabase = GetReadOnlyDatabase(mompDate);

            // A failure in runRpt is caught here so it is logged and shown in the progress box
            // instead of being lost on the worker thread.
            Exception runException = null;
            try
            {
                runRpt(mompCompanyDatabase);
            }
            catch (Exception ex)
            {
                runException = ex;
            }

            // Step 2 of 3. It is reached whether or not the run failed, before the failure is
            // checked.
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, (Int32?)3, 2, Resource.GetString("ReportProgressBoxPrinting"), false, true);
            if (runException == null)
            {
                Exception printException = null;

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
                        ScriptToExecute = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + (int)this.ViewState["InventoryReconciliationWindowID"], "|InventoryReconciliationReport", ReportMethod.FullHTTPExportFilename, false));
                    }
                }
                // The report object and ReportMethods are released once output ends. A later
                // confirm on this same page instance would find them null.
                rpt.Dispose(); rpt = null;
                ReportMethod = null;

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
                LogTools.Add(LogTools.eType.FatalError, runException.Message, Global.GetFormatedException(runException, PageRequest));
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false);
                return;
            }

            // Only a successful export gives a script that opens the viewer window. A successful
            // print just closes the progress box.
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
