/*
 * Builds a report that lists entities with their area, sales person, payment condition and
 * balance. The user picks code, area, sales-person and discount-level ranges, an entity type,
 * payment conditions, an active filter, sort order and grouping. On the first request Page_Load
 * fills the option lists and defaults. A Confirm click passes ProcessReport to
 * Global.CallMethodInANewThread. ProcessReport copies the control values into the page fields,
 * then calls runRpt against a read-only database for the day before the working date, so those
 * fields must be set before runRpt reads them. It then prints or exports the shared rpt object and
 * reports each step through ProgressBox.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.Linq;
using System.Threading;
using System.IO;
using Web.ReportTools;
using System.Data.SqlClient;
using System.Transactions;

using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Data;
using Web.WebUserControls;
using System.Linq;

namespace Web.MReports.Files
{
    public partial class EntityResumed : WebUIBasePage
    {
        #region Declarations

        /// <summary>
        /// Fixed option identifier that this page returns through its WebUIBasePage override.
        /// </summary>
        public override string PageOptionID
        {
            get { return "reportFileEntitieResumed"; }
        }

        /// <summary>
        /// Created again on every Page_Load, so the Confirm handler and the report thread both use
        /// the instance from the current request.
        /// </summary>
        private Web.BusinessFunctions.BFReports bfReports;

        /// <summary>
        /// Set from Page.Request in wucButton_OnCommand before the report thread starts;
        /// ProcessReport passes it to Global.GetFormatedException when it logs a failure.
        /// </summary>
        private HttpRequest PageRequest;

        /// <summary>
        /// runRpt fills and runs rpt, then ProcessReport prints or exports it, disposes it and sets
        /// both rpt and ReportMethod to null, so on a given page instance these objects serve a
        /// single run.
        /// </summary>
        DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        Web.ReportTools.ReportMethods ReportMethod = new Web.ReportTools.ReportMethods();

        /// <summary>
        /// Report name used to find the layout and any company-specific custom version, and to name
        /// the exported file and the result window.
        /// </summary>
        string report = "EntityResumed";
        /// <summary>
        /// ProcessReport fills these text fields from the form. In runRpt an empty entity or
        /// discount-level bound means an open range, and the area and sales-person pair "" to "ZZZ"
        /// means no filter.
        /// </summary>
        string entityFromCode = "";
        string entityToCode = "";
        string areaFromCode = "";
        string areaToCode = "";
        string salesPersonFromCode = "";
        string salesPersonToCode = "";
        string discountLevelFromCode = "";
        string discountLevelToCode = "";
        /// <summary>
        /// Selected ddlEntityType value, 0 to 4 as added in Page_Load; runRpt casts it to
        /// eEntityType.
        /// </summary>
        byte entityType;
        /// <summary>
        /// The initial values are overwritten from the check boxes in ProcessReport before runRpt
        /// reads them.
        /// </summary>
        bool showBalance = true;
        bool showZeroBalance = true;
        bool groupByArea;
        ReportTools.eOrderBy orderIndex;
        ReportTools.eShow showIndex;

        #endregion

        /// <summary>
        /// Runs before Page_Load. It connects the Confirm button to wucButton_OnCommand and adds
        /// the jQuery multiselect stylesheet and script.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect);

            // Registers the client function for the progress box that opens when the Confirm
            // command is used.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Created on every request, including postbacks, because the Confirm handler and
            // Page_Load's closing lines both use it.
            bfReports = new Web.BusinessFunctions.BFReports(this.CompanyDatabase, this.Resource);

            if (!IsPostBack)
            {
                // Sets the default range texts; the discount-level upper bound it writes is
                // replaced further down with the entity maximum.
                BindReport();

                this.wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = Window.GetCloseScript();

                // runRpt casts these option values to eEntityType. A value that matches none of
                // its switch cases, as with the "all" option unless the enum maps 4 to one of
                // them, leaves entity type unfiltered.
                this.ddlEntityType.Items.Add(new ListItem(this.Resource.GetString("EntityTypeCustomer"), ((byte)0).ToString()));
                // Supplier and customer-and-supplier choices appear only when the suppliers
                // licence option is present.
                if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesSuppliers))
                {
                    this.ddlEntityType.Items.Add(new ListItem(this.Resource.GetString("EntityTypeSupplier"), ((byte)1).ToString()));
                    this.ddlEntityType.Items.Add(new ListItem(this.Resource.GetString("EntityTypeCustomerAndSupplier"), ((byte)2).ToString()));
                }
                this.ddlEntityType.Items.Add(new ListItem(this.Resource.GetString("EntityTypeOther"), ((byte)3).ToString()));
                this.ddlEntityType.Items.Add(new ListItem(this.Resource.GetString("ReportEntityTypeAll"), ((byte)4).ToString()));

                // These rows are only hidden; their text boxes keep their BindReport defaults and
                // runRpt still applies them.
                this.TRSalesPerson.Visible = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson);
                this.TRDiscountLevel.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesDiscountPolicies);

                // Option values match eReportSendTo: ProcessReport prints when the value is
                // Printer and exports otherwise. The printer option is left out in the SaaS
                // working model.
                this.ddlSendTo.Items.Add(new ListItem(this.Resource.GetString("ReportSendToScreen"), ((byte)0).ToString()));
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                    this.ddlSendTo.Items.Add(new ListItem(this.Resource.GetString("ReportSendToPrinter"), ((byte)1).ToString()));
                this.ddlSendTo.Items.Add(new ListItem(this.Resource.GetString("ReportSendToFile"), ((byte)2).ToString()));
                this.ddlSendTo.SelectedValue = ((byte)0).ToString();

                this.txtEntityFromCode.Focus();

                // Counter of report runs on this page, incremented per run in ProcessReport and
                // used in the export call and the result window name.
                this.ViewState["entityResumedWindowID"] = 0;
                this.cbShowBalance.Checked = true;
                this.cbShowZeroBalance.Checked = true;
                // Replaces the MaximumArticleDiscountLevel default that BindReport wrote with
                // MaximumEntityDiscountLevel.
                this.txtDiscountLevelToCode.Text = this.generalConfiguration.MaximumEntityDiscountLevel.ToString();

                // When the company has its own layout for this report, the row is shown and index
                // 1 is preselected; runRpt loads the custom layout when the selected value is 1.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, this.report))
                {
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                }

                // FindControl can return null, so the loading image source is only set when the
                // control exists.
                HtmlImage AjaxProgressContainer = (HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");
                if (AjaxProgressContainer != null)
                {
                    AjaxProgressContainer.Src = string.Format("{0}ajaxload2.gif", this.CurrentSession.Style.ImagesPath);
                }

                // Called directly with null arguments to size the form for the default send-to
                // value, screen, on first display.
                this.ddlSendTo_SelectedIndexChanged(null, null);

                bfReports.FillPaymentConditionSelectOptions(ddlPaymentConditions);
            }

            // Help lists and the discount-level limits below are registered on every request,
            // postbacks included.
            RegisterTextboxHelp(this.txtEntityFromCode, this.wucEntityHelpListFromCode);
            RegisterTextboxHelp(this.txtEntityToCode, this.wucEntityHelpListToCode);
            RegisterTextboxHelp(this.txtAreaFromCode, this.wucAreaHelpListFromCode);
            RegisterTextboxHelp(this.txtAreaToCode, this.wucAreaHelpListToCode);
            RegisterTextboxHelp(this.txtSalesPersonFromCode, this.wucSalesPersonHelpListFromCode);
            RegisterTextboxHelp(this.txtSalesPersonToCode, this.wucSalesPersonHelpListToCode);

            this.wucNUDFromDiscountLevel.MaximumValue = this.generalConfiguration.MaximumEntityDiscountLevel;
            this.wucNUDToDiscountLevel.MaximumValue = this.generalConfiguration.MaximumEntityDiscountLevel;
            this.rvFromDiscountLevel.MaximumValue = this.generalConfiguration.MaximumEntityDiscountLevel.ToString();
            this.rvToDiscountLevel.MaximumValue = this.generalConfiguration.MaximumEntityDiscountLevel.ToString();

            OverrideFormKeyEscape(Window.GetCloseScript());

            // The payment-conditions dropdown script is registered on every load, not only the
            // first.
            string script = bfReports.GetDropdownListClientScript(ddlPaymentConditions);
            ScriptManager.RegisterStartupScript(this, GetType(), "PaymentConditionsDropdownInitScript", script, true);
        }

        /// <summary>
        /// Only the Confirm command with a valid payment-condition selection starts a report;
        /// anything else does nothing.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm" && bfReports.SelectionIsValid(ddlPaymentConditions, cvPaymentConditions))
            {

                // The progress box script is registered on the request before the work moves to
                // another thread, and ProcessReport then updates it through ProgressBox.SetInfo.
                ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                // Captured here on the request's own code path, because ProcessReport logs with it
                // after it is handed to Global.CallMethodInANewThread.
                PageRequest = Page.Request;

                Global.CallMethodInANewThread(new ThreadStart(this.ProcessReport));
            }
        }

        /// <summary>
        /// A line of the report: one entity with its area, sales person and balance.
        /// </summary>
        private class cEntityResumed
        {
            public int Code { get; set; }
            public string Name { get; set; }
            public string TaxPayerID { get; set; }
            public string Phone { get; set; }
            public string MobilePhone { get; set; }
            public string Email { get; set; }
            public string AreaCode { get; set; }
            public string AreaDesignation { get; set; }
            public string SalesPersonCode { get; set; }
            public string SalesPersonName { get; set; }
            public string PaymentConditionCode { get; set; }
            public byte DiscountLevel { get; set; }
            public bool IsActive { get; set; }
            public byte EntityType { get; set; }
            /// <summary>
            /// TotalDebit minus TotalCredit, so debit 150 and credit 200 give -50.
            /// </summary>
            public decimal Balance { get; set; }
        }

        /// <summary>
        /// Builds the entity lines from the page choices and runs the report into rpt; the caller
        /// sends it to the printer or exports it.
        /// </summary>
        private void runRpt(DorneTia.DorneTiaDataContext reportCompanyDatabase)
        {
            // Empty bounds open the range: entity "" to "" covers 0 to int.MaxValue, and an empty
            // discount upper bound becomes 255. Non-numeric text makes Convert.ToInt32 throw,
            // which ProcessReport catches and reports.
            int entityFrom = string.IsNullOrEmpty(entityFromCode) ? 0 : Convert.ToInt32(entityFromCode);
            int entityTo = string.IsNullOrEmpty(entityToCode) ? int.MaxValue : Convert.ToInt32(entityToCode);
            int discountLevelFrom = string.IsNullOrEmpty(discountLevelFromCode) ? 0 : Convert.ToInt32(discountLevelFromCode);
            int discountLevelTo = string.IsNullOrEmpty(discountLevelToCode) ? byte.MaxValue : Convert.ToInt32(discountLevelToCode);
            string showDescr = Resource.GetString("ReportBothShow");

            // A deferred LINQ query on the data context; filters and ordering below are added to
            // it, and it only runs at ToList. Entities with no area, sales person or payment
            // condition get "" for those codes.
            var entities = reportCompanyDatabase.Entities
                .Where(e => e.Code >= entityFrom && e.Code <= entityTo && e.DiscountLevel >= discountLevelFrom && e.DiscountLevel <= discountLevelTo)
                .Select(e => new cEntityResumed()
                {
                    Code = e.Code,
                    Name = e.Name,
                    TaxPayerID = e.TaxPayerID,
                    Phone = e.Phone,
                    MobilePhone = e.MobilePhone,
                    Email = e.Email,
                    AreaCode = e.Area == null ? "" : e.Area.AreaCode,
                    AreaDesignation = e.Area == null ? "" : e.Area.Designation,
                    SalesPersonCode = e.SalesPerson == null ? "" : e.SalesPerson.SalesPersonCode,
                    SalesPersonName = e.SalesPerson == null ? "" : e.SalesPerson.Name,
                    PaymentConditionCode = e.PaymentCondition == null ? "" : e.PaymentCondition.PaymentConditionCode,
                    DiscountLevel = e.DiscountLevel,
                    IsActive = e.IsActive,
                    EntityType = e.EntityType,
                    Balance = e.TotalDebit - e.TotalCredit
                });

            // A customer or supplier choice also takes the entities that are both.
            switch ((eEntityType)entityType)
            {
                case eEntityType.Customer:
                    entities = entities.Where(e => e.EntityType == (byte)eEntityType.Customer || e.EntityType == (byte)eEntityType.CustomerAndSupplier);
                    break;
                case eEntityType.Supplier:
                    entities = entities.Where(e => e.EntityType == (byte)eEntityType.Supplier || e.EntityType == (byte)eEntityType.CustomerAndSupplier);
                    break;
                case eEntityType.CustomerAndSupplier:
                case eEntityType.Other:
                    // Customer-and-supplier or other keeps only entities of exactly that type.
                    entities = entities.Where(e => e.EntityType == entityType);
                    break;
            }

            // The default "" to "ZZZ" skips the area filter, so entities without an area remain.
            // Any other range compares codes: from "A" to "C" keeps "B2" but drops an entity whose
            // area code is "".
            if (areaFromCode != "" || areaToCode != "ZZZ")
            {
                entities = entities.Where(e => string.Compare(e.AreaCode, areaFromCode) >= 0 && string.Compare(e.AreaCode, areaToCode) <= 0);
            }
            if (salesPersonFromCode != "" || salesPersonToCode != "ZZZ")
            {
                entities = entities.Where(e => string.Compare(e.SalesPersonCode, salesPersonFromCode) >= 0 && string.Compare(e.SalesPersonCode, salesPersonToCode) <= 0);
            }
            // When Item2 is false, only entities whose payment condition code is in Item1 remain;
            // when it is true no payment-condition filter is added.
            var selectedPaymentConditions = bfReports.GetSelectedOptions(ddlPaymentConditions, false);
            if (!selectedPaymentConditions.Item2)
            {
                entities = entities.Where(e => selectedPaymentConditions.Item1.Contains(e.PaymentConditionCode));
            }

            // Any other eShow value keeps active and inactive entities, and showDescr stays
            // "ReportBothShow".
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

            if (!showZeroBalance)
            {
                // Applied to the computed Balance, so entities whose debit equals credit are
                // dropped.
                entities = entities.Where(e => e.Balance != 0);
            }

            string orderByDescr;
            // Name and Designation both sort by name and every other choice sorts by code.
            // Grouping by area puts AreaCode first, which matches the group sections made visible
            // below.
            if (orderIndex == ReportTools.eOrderBy.Name || orderIndex == ReportTools.eOrderBy.Designation)
            {
                entities = groupByArea ? entities.OrderBy(e => e.AreaCode).ThenBy(e => e.Name) : entities.OrderBy(e => e.Name);
                orderByDescr = Resource.GetString("ReportOrderByName");
            }
            else
            {
                entities = groupByArea ? entities.OrderBy(e => e.AreaCode).ThenBy(e => e.Code) : entities.OrderBy(e => e.Code);
                orderByDescr = Resource.GetString("ReportOrderByCode");
            }

            // The layout is loaded before the data source and labels are set, since those steps
            // act on the loaded report; value 1 in ddlCustomReport picks the custom layout.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            // ToList executes the query here, so database errors arise inside runRpt and reach the
            // catch in ProcessReport.
            rpt.DataSource = entities.ToList();
            rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(2));
            ReportMethod.SetReportSectionVisibility(rpt, "GroupHeader1", groupByArea);
            ReportMethod.SetReportSectionVisibility(rpt, "GroupFooter1", groupByArea);
            ReportMethod.SetControlVisibility(rpt, "txtBalance", showBalance);
            ReportMethod.SetControlVisibility(rpt, "lblBalance", showBalance);

            // The criteria header is cleared and rebuilt, one line per criterion, then applied to
            // rpt. It prints the raw field texts, so an empty entity bound shows as blank even
            // though runRpt treats it as an open range.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromEntity") + " " + entityFromCode + " " + Resource.GetString("ReportToEntity") + " " + entityToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArea") + " " + areaFromCode + " " + Resource.GetString("ReportToArea") + " " + areaToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSalesPerson") + " " + salesPersonFromCode + " " + Resource.GetString("ReportToSalesPerson") + " " + salesPersonToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportPaymentConditions") + ": " + bfReports.GetDropdownListSelectionString(selectedPaymentConditions.Item1));
            ReportMethod.AddDynamicQuery(String.Format("{0} {1}", Resource.GetString("ReportOrderBy"), orderByDescr));
            ReportMethod.AddDynamicQuery(String.Format("{0}: {1}", Resource.GetString("ReportShow"), showDescr));
            // Adds a line noting that the data came from a read-only database.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            // Runs after all data, labels and visibility settings are in place.
            rpt.Run(false);
        }

        /// <summary>
        /// Runs the report as a two-step job reported through ProgressBox: prepare, then print or
        /// export. Each failure is logged and shown as an error in the progress box instead of
        /// being thrown.
        /// </summary>
        private void ProcessReport()
        {
            string scriptToExecute = "";

            // Progress step 0 of 2, preparing.
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // The fields must be filled before runRpt runs, since it reads them and not the
            // controls.
            entityFromCode = this.txtEntityFromCode.Text;
            entityToCode = this.txtEntityToCode.Text;
            areaFromCode = this.txtAreaFromCode.Text;
            areaToCode = this.txtAreaToCode.Text;
            salesPersonFromCode = this.txtSalesPersonFromCode.Text;
            salesPersonToCode = this.txtSalesPersonToCode.Text;
            discountLevelFromCode = this.txtDiscountLevelFromCode.Text;
            discountLevelToCode = this.txtDiscountLevelToCode.Text;
            entityType = Convert.ToByte(this.ddlEntityType.SelectedValue);
            showBalance = this.cbShowBalance.Checked;
            showZeroBalance = this.cbShowZeroBalance.Checked;
            groupByArea = this.cbGroupByArea.Checked;
            orderIndex = (Web.ReportTools.eOrderBy)Convert.ToByte(this.ddlOrder.SelectedValue);
            showIndex = (Web.ReportTools.eShow)Convert.ToByte(this.ddlShow.SelectedValue);

            // Increments the run counter so each export and result window gets its own number.
            this.ViewState["entityResumedWindowID"] = ((int)this.ViewState["entityResumedWindowID"]) + 1;

            // Reads from the read-only database for the day before the current working date.
            DorneTia.DorneTiaDataContext readOnlyDB = GetReadOnlyDatabase(Global.GetCurrentWorkingDate(this.generalConfiguration, CurrentSession.TerminalConfiguration, this.CurrentSession.Company).AddDays(-1));

            // The exception is kept, not rethrown, so the branch below can log it and show the
            // error.
            Exception exception = null;
            try
            {
                runRpt(readOnlyDB);
            }
            catch (Exception ex)
            {
                exception = ex;
            }

            // Progress step 1 of 2; it is set even when runRpt failed, right before the error
            // branch.
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);
            if (exception == null)
            {
                Exception printingOrExportingException = null;
                // Printer when the send-to value is Printer; every other value goes through
                // exportRpt with the chosen document format.
                if (Convert.ToByte(this.ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                    printingOrExportingException = ReportMethod.printRpt(rpt, this.CurrentSession.TerminalConfiguration.PrinterReports);
                else
                {
                    printingOrExportingException = ReportMethod.exportRpt(this.CurrentSession.Company, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Path, (eReportSendTo)Convert.ToByte(this.ddlSendTo.SelectedValue), (ReportTools.eDocumentFormat)Convert.ToByte(this.ddlDocType.SelectedValue), this.CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, this.report, this.CurrentSession.TerminalConfiguration.Code, ((int)this.ViewState["entityResumedWindowID"]));
                    // A window-opening script is built only when the export succeeded; printing
                    // leaves the script empty.
                    if (printingOrExportingException == null)
                        scriptToExecute = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["entityResumedWindowID"], "|EntityResumedReport", ReportMethod.FullHTTPExportFilename));
                }

                // Disposed and cleared whether or not printing or exporting failed, before that
                // result is checked.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                if (printingOrExportingException != null)
                {

                    // Shows a printing error message for the printer target and a running error
                    // for other targets.
                    LogTools.Add(Web.LogTools.eType.FatalError, printingOrExportingException.Message, Global.GetFormatedException(printingOrExportingException, PageRequest));
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, (Convert.ToByte(this.ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer) ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
                    return;
                }
            }
            else
            {
                LogTools.Add(Web.LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, PageRequest));
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }

            // Step 2 of 2: after an export the progress box runs the window script and closes;
            // otherwise it just closes.
            if (!string.IsNullOrEmpty(scriptToExecute))
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, scriptToExecute);
            else
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
        }

        /// <summary>
        /// Resizes the form for the chosen target and passes exportRow and ddlDocType to
        /// SetReportsFormWindowSize. Page_Load also calls it with null arguments.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            const int widthConstant = 420;
            const int heightConstant = 392;

            Web.ReportTools.ReportMethods.SetReportsFormWindowSize(widthConstant, heightConstant, this, PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, this.report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, this.ReportMethod, this.panelFormFields);
        }

        /// <summary>
        /// Writes the default range texts. The "" and "ZZZ" area and sales-person bounds are the
        /// pair runRpt treats as no filter.
        /// </summary>
        private void BindReport()
        {
            this.txtAreaFromCode.Text = "";
            this.txtAreaToCode.Text = "ZZZ";
            this.txtDiscountLevelFromCode.Text = "0";
            this.txtDiscountLevelToCode.Text = this.generalConfiguration.MaximumArticleDiscountLevel.ToString();
            this.txtEntityFromCode.Text = "0";
            this.txtEntityToCode.Text = "9999999";
            this.txtSalesPersonFromCode.Text = "";
            this.txtSalesPersonToCode.Text = "ZZZ";
        }
    }
}
