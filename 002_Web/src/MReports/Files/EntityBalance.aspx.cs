/*
 * Builds an entity balance report from filter ranges and options on the form. On Confirm,
 * wucButton_OnCommand hands ProcessReport to Global.CallMethodInANewThread. ProcessReport copies
 * the form values into fields, takes a database context from GetReadOnlyDatabase and calls runRpt,
 * which filters entities and sums their current-account debits and credits up to the chosen date.
 * It then prints or exports the report and tells the progress box to close or to open the report
 * window. The rpt and ReportMethod fields carry the report between these steps and are released
 * once output is done.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.Data;
using System.IO;

using Ent = DorneTia;
using Web.WebUserControls;
using Web.ReportTools;
using Web.BusinessFunctions;
using DataDynamics.ActiveReports;
using System.Collections.Generic;

namespace Web.MReports.Files
{
    public partial class EntityBalance : WebUIBasePage
    {
        /// <summary>
        /// Filled by runRpt and then printed or exported by ProcessReport, which disposes it and
        /// sets it to null, so one page instance produces at most one report.
        /// </summary>
        ActiveReport rpt = new ActiveReport();
        ReportMethods ReportMethod = new ReportMethods();
        /// <summary>
        /// Report name used to find the layout file and any custom version of it, and to build the
        /// export and viewer window names.
        /// </summary>
        string report = "EntityBalance";

        /// <summary>
        /// Created on every request in Page_Load, because OnCommand and ProcessReport both need it
        /// on postbacks.
        /// </summary>
        private BFReports bfReports;
        /// <summary>
        /// The code, area, sales person and discount level bounds hold the raw text-box values;
        /// ProcessReport copies them in before runRpt reads them.
        /// </summary>
        private string entityFromCode = "";
        private string entityToCode = "";
        private string areaFromCode = "";
        private string areaToCode = "";
        private string salesPersonFromCode = "";
        private string salesPersonToCode = "";
        private string discountLevelFromCode = "";
        private string discountLevelToCode = "";
        private DateTime? BalanceDate;
        private bool showZeroBalance = true;
        private byte entityType = 0;
        private bool groupByArea = false;
        /// <summary>
        /// Name and Designation both sort by entity name; any other value sorts by code.
        /// </summary>
        private ReportTools.eOrderBy orderIndex;
        private ReportTools.eShow showIndex;
        /// <summary>
        /// Captured in wucButton_OnCommand before ProcessReport starts, so the error log can
        /// include the request.
        /// </summary>
        HttpRequest PageRequest;

        /// <summary>
        /// One report row. The projection in runRpt fills the entity, area, payment condition and
        /// sales person columns, using "" when the related record is null. Debit, Credit and
        /// Balance are set later, in memory, from the grouped current-account moves.
        /// </summary>
        private class cEntityBalance
        {
            public int EntityID { get; set; }
            public int Code { get; set; }
            public string Name { get; set; }
            public string TaxPayerID { get; set; }
            public byte DiscountLevel { get; set; }
            public int EntityType { get; set; }
            public bool IsActive { get; set; }

            public string AreaCode { get; set; }
            public string AreaDesignation { get; set; }

            public string PaymentConditionCode { get; set; }
            public string PaymentConditionDesignation { get; set; }

            public string SalesPersonCode { get; set; }
            public string SalesPersonName { get; set; }

            public decimal Debit { get; set; }
            public decimal Credit { get; set; }
            public decimal Balance { get; set; }
        }

        public override string PageOptionID
        {
            get { return "reportFileEntitieBalance"; }
        }

        /// <summary>
        /// raised at the end of the page initialization stage.
        /// Only used for instantiating and configuring controls declaratively
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // Wiring the click handler here, on every request including postbacks, is what lets
            // the Confirm click reach wucButton_OnCommand.
            base.OnInit(e);

            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect);

            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        /// <summary>
        /// Page main load
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The form setup below runs only on the first request. The text-box help, discount
            // level limits and dropdown script after that block are registered on every request.
            bfReports = new BFReports(CompanyDatabase, Resource);

            if (!IsPostBack)
            {
                BindReport();

                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);

                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Customer, Other and All are always offered. Supplier and Customer-and-Supplier
                // appear only with the EntitiesSuppliers license option, and the byte values map
                // straight to the switch in runRpt.
                this.ddlEntityType.Items.Add(new ListItem(this.Resource.GetString("EntityTypeCustomer"), ((byte)eEntityType.Customer).ToString()));

                if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesSuppliers))
                {
                    this.ddlEntityType.Items.Add(new ListItem(this.Resource.GetString("EntityTypeSupplier"), ((byte)eEntityType.Supplier).ToString()));
                    this.ddlEntityType.Items.Add(new ListItem(this.Resource.GetString("EntityTypeCustomerAndSupplier"), ((byte)eEntityType.CustomerAndSupplier).ToString()));
                }

                this.ddlEntityType.Items.Add(new ListItem(this.Resource.GetString("EntityTypeOther"), ((byte)eEntityType.Other).ToString()));

                this.ddlEntityType.Items.Add(new ListItem(this.Resource.GetString("ReportEntityTypeAll"), ((byte)eEntityType.All).ToString()));

                TRDiscountLevel.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesDiscountPolicies);
                TRSalesPerson.Visible = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson);

                this.ddlSendTo.Items.Add(new ListItem(this.Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                // The Printer target is left out when the application runs in the SaaS model, so
                // only Screen and File can be chosen there.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS) this.ddlSendTo.Items.Add(new ListItem(this.Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                this.ddlSendTo.Items.Add(new ListItem(this.Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                this.ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                txtEntityBalanceDate.Focus();

                // Starting value for the counter that ProcessReport increments to name each report
                // window.
                this.ViewState["entityBalanceWindowID"] = 0;

                txtEntityBalanceDate.Text = Global.GetCurrentWorkingDate(this.generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).ToShortDateString();
                this.cbShowZeroBalance.Checked = true;

                this.txtDiscountLevelToCode.Text = base.generalConfiguration.MaximumEntityDiscountLevel.ToString();

                bfReports.FillPaymentConditionSelectOptions(ddlPaymentConditions);

                // When a custom layout file exists for this company, the chooser is shown and
                // index 1 is preselected. runRpt treats the selected value 1 as a request for the
                // custom layout.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, this.report))
                {
                    this.customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    this.customReportRow.Visible = false;

                    this.ddlCustomReport.SelectedIndex = 0;
                }

                HtmlImage AjaxProgress = (HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");

                if (AjaxProgress != null)
                {
                    AjaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // Called with null arguments so the window size and export row match the default
                // Screen choice before the user changes it.
                ddlSendTo_SelectedIndexChanged(null, null);
            }

            //HELP
            RegisterTextboxHelp(txtEntityFromCode, wucEntityHelpListFromCode);
            RegisterTextboxHelp(txtEntityToCode, wucEntityHelpListToCode);
            RegisterTextboxHelp(txtAreaFromCode, wucAreaHelpListFromCode);
            RegisterTextboxHelp(txtAreaToCode, wucAreaHelpListToCode);
            RegisterTextboxHelp(txtSalesPersonFromCode, wucSalesPersonHelpListFromCode);
            RegisterTextboxHelp(txtSalesPersonToCode, wucSalesPersonHelpListToCode);

            // The numeric controls and the range validators share the configured maximum, so
            // client and server checks agree.
            this.wucNUDFromDiscountLevel.MaximumValue = base.generalConfiguration.MaximumEntityDiscountLevel;
            this.wucNUDToDiscountLevel.MaximumValue = base.generalConfiguration.MaximumEntityDiscountLevel;
            this.rvFromDiscountLevel.MaximumValue = base.generalConfiguration.MaximumEntityDiscountLevel.ToString();
            this.rvToDiscountLevel.MaximumValue = base.generalConfiguration.MaximumEntityDiscountLevel.ToString();

            //OVERRIDE Window.js keyCode=27 
            OverrideFormKeyEscape(Window.GetCloseScript());

            // DropDownList ----------------------------------
            string styleDropDowns = bfReports.GetDropdownListClientScript(this.ddlPaymentConditions);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "PaymentConditionsDropdownInitScript", styleDropDowns, true);
        }

        /// <summary>
        /// used to register the actions when is clicked a button
        /// </summary>
        /// <param name="command"></param>
        /// <param name="argument"></param>
        private void wucButton_OnCommand(string command, string argument)
        {
            // Nothing happens for Cancel or for an invalid payment condition selection;
            // cvPaymentConditions is passed in for SelectionIsValid to use.
            if (command == "Confirm" && bfReports.SelectionIsValid(ddlPaymentConditions, cvPaymentConditions))
            {
                // The progress script is registered before the work starts so the client shows the
                // box that ProcessReport later updates through ProgressBox.SetInfo.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this), command), true);

                PageRequest = this.Page.Request;
                Global.CallMethodInANewThread(ProcessReport);
            }
        }

        /// <summary>
        /// Builds the entity balances at the chosen date (the debits and credits of the current
        /// account moves valued up to that day) and runs the report into rpt; the caller sends it
        /// to the printer or exports it.
        /// </summary>
        private void runRpt(DorneTia.DorneTiaDataContext reportCompanyDatabase)
        {
            // Empty bounds widen to the full range (code 0 to int.MaxValue, level 0 to 255).
            // Non-numeric text makes Convert.ToInt32 throw a FormatException, which ProcessReport
            // catches and reports as a run error.
            int entityFrom = string.IsNullOrEmpty(entityFromCode) ? 0 : Convert.ToInt32(entityFromCode);
            int entityTo = string.IsNullOrEmpty(entityToCode) ? int.MaxValue : Convert.ToInt32(entityToCode);
            int discountLevelFrom = string.IsNullOrEmpty(discountLevelFromCode) ? 0 : Convert.ToInt32(discountLevelFromCode);
            int discountLevelTo = string.IsNullOrEmpty(discountLevelToCode) ? byte.MaxValue : Convert.ToInt32(discountLevelToCode);
            // The date is read from the text box, with today as the fallback. balanceEndDate is
            // midnight of the next day, so a move valued late on the chosen day still counts
            // (ValueDate < end).
            DateTime balanceDate = WebUIBaseDefinitions.ConvertToDateTime(txtEntityBalanceDate.Text, DateTime.Today).Value.Date;
            DateTime balanceEndDate = balanceDate.AddDays(1);
            string showDescr = Resource.GetString("ReportBothShow");

            // The entity query is only composed here; it runs at entities.ToList() below, after
            // every filter has been added.
            var entities = reportCompanyDatabase.Entities
                .Where(e => e.Code >= entityFrom && e.Code <= entityTo && e.DiscountLevel >= discountLevelFrom && e.DiscountLevel <= discountLevelTo)
                .Select(e => new cEntityBalance()
                {
                    EntityID = e.ID,
                    Code = e.Code,
                    Name = e.Name,
                    TaxPayerID = e.TaxPayerID,
                    DiscountLevel = e.DiscountLevel,
                    EntityType = e.EntityType,
                    IsActive = e.IsActive,
                    AreaCode = e.Area == null ? "" : e.Area.AreaCode,
                    AreaDesignation = e.Area == null ? "" : e.Area.Designation,
                    PaymentConditionCode = e.PaymentCondition == null ? "" : e.PaymentCondition.PaymentConditionCode,
                    PaymentConditionDesignation = e.PaymentCondition == null ? "" : e.PaymentCondition.Designation,
                    SalesPersonCode = e.SalesPerson == null ? "" : e.SalesPerson.SalesPersonCode,
                    SalesPersonName = e.SalesPerson == null ? "" : e.SalesPerson.Name
                });

            // A customer or supplier choice also takes the entities that are both.
            switch ((eEntityType)entityType)
            {
                case eEntityType.Customer:
                    entities = entities.Where(e => e.EntityType == (int)eEntityType.Customer || e.EntityType == (int)eEntityType.CustomerAndSupplier);
                    break;
                case eEntityType.Supplier:
                    entities = entities.Where(e => e.EntityType == (int)eEntityType.Supplier || e.EntityType == (int)eEntityType.CustomerAndSupplier);
                    break;
                case eEntityType.CustomerAndSupplier:
                case eEntityType.Other:
                    // For these two choices the stored type must match exactly (the byte is
                    // widened to int for the comparison). All has no case, so every type passes.
                    entities = entities.Where(e => e.EntityType == entityType);
                    break;
            }

            // The filter is skipped only when the bounds are still the defaults "" and "ZZZ". With
            // bounds "A" to "C", an entity with area "B1" is kept, while one with no area ("") is
            // dropped because "" sorts before "A".
            if (areaFromCode != "" || areaToCode != "ZZZ")
            {
                entities = entities.Where(e => string.Compare(e.AreaCode, areaFromCode) >= 0 && string.Compare(e.AreaCode, areaToCode) <= 0);
            }
            if (salesPersonFromCode != "" || salesPersonToCode != "ZZZ")
            {
                entities = entities.Where(e => string.Compare(e.SalesPersonCode, salesPersonFromCode) >= 0 && string.Compare(e.SalesPersonCode, salesPersonToCode) <= 0);
            }
            // When the second item of the result is false, only entities whose payment condition
            // code is in the first item's list are kept. When it is true, no filter is added.
            var selectedPaymentConditions = bfReports.GetSelectedOptions(ddlPaymentConditions, false);
            if (!selectedPaymentConditions.Item2)
            {
                entities = entities.Where(e => selectedPaymentConditions.Item1.Contains(e.PaymentConditionCode));
            }

            switch (showIndex)
            {
                case ReportTools.eShow.Active:
                    entities = entities.Where(e => e.IsActive);
                    showDescr = Resource.GetString("ReportActiveShow");
                    break;
                case ReportTools.eShow.Inactive:
                    entities = entities.Where(e => !e.IsActive);
                    showDescr = Resource.GetString("ReportInActiveShow");
                    break;
            }

            // All moves valued before balanceEndDate are summed per entity ID and loaded into a
            // dictionary, so the loop below looks them up in memory rather than querying per
            // entity.
            var movements = reportCompanyDatabase.EntityCurrentAccounts
                .Where(eca => eca.ValueDate < balanceEndDate)
                .GroupBy(eca => eca.EntityID)
                .Select(g => new { EntityID = g.Key, Debit = g.Sum(eca => eca.Debit), Credit = g.Sum(eca => eca.Credit) })
                .ToDictionary(m => m.EntityID);

            List<cEntityBalance> balances = new List<cEntityBalance>();
            foreach (cEntityBalance entity in entities.ToList())
            {
                // Entities with no moves get debit 0 and credit 0. For debit 150 and credit 150
                // the balance is 0, and the row is dropped when zero balances are hidden.
                var movement = movements.ContainsKey(entity.EntityID) ? movements[entity.EntityID] : null;
                entity.Debit = movement == null ? 0 : movement.Debit;
                entity.Credit = movement == null ? 0 : movement.Credit;
                entity.Balance = entity.Debit - entity.Credit;
                if (showZeroBalance || entity.Balance != 0)
                {
                    balances.Add(entity);
                }
            }

            string orderByDescr;
            if (orderIndex == ReportTools.eOrderBy.Name || orderIndex == ReportTools.eOrderBy.Designation)
            {
                // With area grouping, area code is the primary key, so rows arrive in the order
                // the GroupHeader1 and GroupFooter1 sections expect.
                balances = (groupByArea ? balances.OrderBy(e => e.AreaCode).ThenBy(e => e.Name) : balances.OrderBy(e => e.Name)).ToList();
                orderByDescr = Resource.GetString("ReportOrderByName");
            }
            else
            {
                balances = (groupByArea ? balances.OrderBy(e => e.AreaCode).ThenBy(e => e.Code) : balances.OrderBy(e => e.Code)).ToList();
                orderByDescr = Resource.GetString("ReportOrderByCode");
            }

            // The last argument selects the custom layout file when the chooser holds 1. Restart
            // follows the data source change so the report starts from the new rows.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            rpt.DataSource = balances;
            rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(2));
            // The group sections are shown only when grouping by area, matching the sort above.
            ReportMethod.SetReportSectionVisibility(rpt, "GroupHeader1", groupByArea);
            ReportMethod.SetReportSectionVisibility(rpt, "GroupFooter1", groupByArea);

            // The query description is cleared first so only this run's filters reach the report
            // header.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportEntityBalanceDate") + ": " + balanceDate.ToShortDateString());
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromEntity") + " " + entityFromCode + " " + Resource.GetString("ReportToEntity") + " " + entityToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArea") + " " + areaFromCode + " " + Resource.GetString("ReportToArea") + " " + areaToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSalesPerson") + " " + salesPersonFromCode + " " + Resource.GetString("ReportToSalesPerson") + " " + salesPersonToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportPaymentConditions") + ": " + bfReports.GetDropdownListSelectionString(selectedPaymentConditions.Item1));
            ReportMethod.AddDynamicQuery(String.Format("{0} {1}", Resource.GetString("ReportOrderBy"), orderByDescr));
            ReportMethod.AddDynamicQuery(String.Format("{0}: {1}", Resource.GetString("ReportShow"), showDescr));
            // An extra line marks the report when the context passed in is read-only.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            // Runs synchronously into rpt.Document; ProcessReport then prints or exports that
            // document.
            rpt.Run(false);
        }

        /// <summary>
        /// the confirm process
        /// </summary>
        private void ProcessReport()
        {
            string OpenReportWindowClientScript = "";
            // Progress uses two steps: step 0 while preparing, step 1 while printing or exporting,
            // and step 2 on close. Error states pass -1 for both values.
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"));
            //--------------------------------------------------------
            //PARAM
            this.entityFromCode = this.txtEntityFromCode.Text;
            this.entityToCode = this.txtEntityToCode.Text;

            this.areaFromCode = this.txtAreaFromCode.Text;
            this.areaToCode = this.txtAreaToCode.Text;

            this.salesPersonFromCode = this.txtSalesPersonFromCode.Text;
            this.salesPersonToCode = this.txtSalesPersonToCode.Text;

            this.discountLevelFromCode = this.txtDiscountLevelFromCode.Text;
            this.discountLevelToCode = this.txtDiscountLevelToCode.Text;

            this.entityType = Convert.ToByte(this.ddlEntityType.SelectedValue);
            this.showZeroBalance = this.cbShowZeroBalance.Checked;
            this.groupByArea = this.cbGroupByArea.Checked;
            this.orderIndex = (ReportTools.eOrderBy)Convert.ToByte(this.ddlOrder.SelectedValue);
            this.showIndex = (ReportTools.eShow)Convert.ToByte(this.ddlShow.SelectedValue);

            ViewState["entityBalanceWindowID"] = (int)ViewState["entityBalanceWindowID"] + 1; // unico ID para cada estatistica gerada

            // The context comes from GetReadOnlyDatabase with the day before the current working
            // date.
            DorneTia.DorneTiaDataContext DB = GetReadOnlyDatabase(Global.GetCurrentWorkingDate(this.generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).AddDays(-1));
            Exception exception = null;

            // Any failure in building or running the report is caught here, so the progress box
            // can show an error instead of being left in the running state.
            try
            {
                runRpt(DB);

            }
            catch (Exception e) { exception = e; }

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"));

            if (exception == null)
            {
                exception = null;
                //printRpt
                if (Convert.ToByte(ddlSendTo.SelectedValue) == ((byte)eReportSendTo.Printer))
                {
                    exception = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    // Every target other than Printer goes through exportRpt with the chosen
                    // format, and the window counter is passed along.
                    exception = ReportMethod.exportRpt(this.CurrentSession.Company, CurrentSession.TerminalConfiguration, this.CurrentSession.Path, (Web.eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (Web.ReportTools.eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["entityBalanceWindowID"]);

                    // FullHTTPExportFilename is read after exportRpt has set it. The window name
                    // includes the counter, so each run opens its own viewer window.
                    if (exception == null)
                        OpenReportWindowClientScript = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + this.report + ViewState["entityBalanceWindowID"]?.ToString(), "|EntityBalanceReport", ReportMethod.FullHTTPExportFilename, false));
                }

                // The report and methods object are released after output, whether or not it
                // succeeded. runRpt cannot run again on this page instance afterwards.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                // An output failure is logged with the captured request. The message depends on
                // whether the target was the printer.
                if (exception != null)
                {
                    LogTools.Add(Web.LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, PageRequest));
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == ((byte)eReportSendTo.Printer) ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
                    return;
                }
            }
            else
            {
                // Same logging for a failure inside runRpt, always reported as a run error.
                LogTools.Add(Web.LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, PageRequest));
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }

            // A successful export sends the window-opening script with the close state. Printing,
            // or an export without a script, simply closes the box.
            if (!String.IsNullOrEmpty(OpenReportWindowClientScript))
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "",false,false, OpenReportWindowClientScript);
                return;
            }

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
        }

        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Recomputes the form window size and export row visibility for the selected target;
            // Page_Load also calls it once with nulls.
            ReportTools.ReportMethods.SetReportsFormWindowSize(420, 392, this, PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields); // para sempre tenta actualiza a posição inicial
        }

        /// <summary>
        /// Sets the default filter bounds. runRpt recognises the "" to "ZZZ" bounds as meaning no
        /// area or sales person filter.
        /// </summary>
        private void BindReport()
        {
            this.txtAreaFromCode.Text = "";
            this.txtAreaToCode.Text = "ZZZ";

            this.txtDiscountLevelFromCode.Text = "0";
            // On the first load, Page_Load replaces this value with the entity discount level
            // maximum right after BindReport returns.
            this.txtDiscountLevelToCode.Text = base.generalConfiguration.MaximumArticleDiscountLevel.ToString();

            this.txtEntityFromCode.Text = "0";
            // These defaults are the entity code bounds that runRpt parses as integers.
            this.txtEntityToCode.Text = "9999999";

            this.txtSalesPersonFromCode.Text = "";
            this.txtSalesPersonToCode.Text = "ZZZ";
        }

    }
}
