/*
 * Builds a report from a web form: the user sets ranges and choices for entities (code, payment
 * condition, area, sales person, discount level, type, consent, expiration date, active state,
 * order), and each matching entity is listed with its personal-information consent, optionally
 * followed by its contacts. Page_Load fills the dropdowns and defaults on the first request and
 * wires the help lists and discount limits on every request. The Confirm button shows a progress
 * box and passes ProcessReport to Global.CallMethodInANewThread. ProcessReport copies the control
 * values into the page fields that runRpt reads, then prints or exports the report and reports the
 * outcome through ProgressBox. The rpt and ReportMethod fields are shared by these methods and are
 * released once the report has run without an exception.
 */
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;
using System;
using System.Data;
using System.Data.Linq;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.ReportTools;
using Web.WebUserControls;
using DorneTia;

namespace Web.MReports.Files
{
    public partial class EntityGDPRConsent : WebUIBasePage
    {
        /// <summary>
        /// Report instance that runRpt loads and fills and ProcessReport then prints or exports; it
        /// is disposed and set to null after a run, so one page instance runs it only once.
        /// </summary>
        private ActiveReport rpt = new ActiveReport();
        /// <summary>
        /// Report helper whose dynamic-query lines, layout loading and export filename runRpt and
        /// ProcessReport use; ProcessReport sets it to null at the end of a run.
        /// </summary>
        private ReportMethods ReportMethod = new ReportMethods();

        public override string PageOptionID
        {
            get { return "reportFileEntitiesGDPRConsent"; }
        }

        /// <summary>
        /// Report name used to find the layout file, to check for a custom version of it, and to
        /// name the exported file and the window that views it.
        /// </summary>
        private string report = "EntityGDPRConsent";
        /// <summary>
        /// The range fields below hold the raw text of the form boxes; ProcessReport copies them in
        /// before runRpt reads them, and an empty string means that side of the range is open.
        /// </summary>
        private string entityFromCode = "";
        private string entityToCode = "";
        private string paymentConditionFromCode = "";
        private string paymentConditionToCode = "";
        private string areaFromCode = "";
        private string areaToCode = "";
        private string salesPersonFromCode = "";
        private string salesPersonToCode = "";
        private string discountLevelFromCode = "";
        private string discountLevelToCode = "";
        /// <summary>
        /// Starts as All, so on the first request Page_Load selects the All item of ddlEntityType.
        /// </summary>
        private eEntityType entityType = eEntityType.All;
        /// <summary>
        /// Null when the expiration box cannot be converted; runRpt then falls back to
        /// currentWorkingdate.
        /// </summary>
        private DateTime? expirationDate = null;
        private Web.ReportTools.eOrderBy orderIndex;
        private Web.ReportTools.eShow showIndex;
        
        /// <summary>
        /// Captured in wucButton_OnCommand so ProcessReport can pass it to
        /// Global.GetFormatedException when it logs an error.
        /// </summary>
        private HttpRequest PageRequest;
        /// <summary>
        /// Date part of the current working date, set in OnInit on every request; used for the
        /// default expiration text and as the fallback consent date.
        /// </summary>
        private DateTime currentWorkingdate;

        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected UpdateProgress UpdateProgress1;
        protected System.Web.UI.WebControls.Panel panelFormFields;
        protected UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.Label lblFromEntityCode;
        protected System.Web.UI.WebControls.TextBox txtEntityFromCode;
        protected wucHelpList wucEntityHelpListFromCode;
        protected RangeValidator rvEntityFromCode;
        protected System.Web.UI.WebControls.Label lblToEntityCode;
        protected System.Web.UI.WebControls.TextBox txtEntityToCode;
        protected wucHelpList wucEntityHelpListToCode;
        protected RangeValidator rvEntityToCode;
        protected System.Web.UI.WebControls.Label lblFromPaymentConditionCode;
        protected System.Web.UI.WebControls.TextBox txtPaymentConditionFromCode;
        protected wucHelpList wucPaymentConditionHelpListFromCode;
        protected System.Web.UI.WebControls.Label lblToPaymentCondition;
        protected System.Web.UI.WebControls.TextBox txtPaymentConditionToCode;
        protected wucHelpList wucPaymentConditionHelpListToCode;
        protected System.Web.UI.WebControls.Label lblFromAreaCode;
        protected System.Web.UI.WebControls.TextBox txtAreaFromCode;
        protected wucHelpList wucAreaHelpListFromCode;
        protected System.Web.UI.WebControls.Label lblAreaTo;
        protected System.Web.UI.WebControls.TextBox txtAreaToCode;
        protected wucHelpList wucAreaHelpListToCode;
        protected HtmlTableRow TRSalesPerson;
        protected System.Web.UI.WebControls.Label lblFromSalesPersonCode;
        protected System.Web.UI.WebControls.TextBox txtSalesPersonFromCode;
        protected wucHelpList wucSalesPersonHelpListFromCode;
        protected System.Web.UI.WebControls.Label lblSalesPersonTo;
        protected System.Web.UI.WebControls.TextBox txtSalesPersonToCode;
        protected wucHelpList wucSalesPersonHelpListToCode;
        protected HtmlTableRow TRDiscountLevel;
        protected System.Web.UI.WebControls.Label lblFromDiscountLevel;
        protected System.Web.UI.WebControls.TextBox txtDiscountLevelFromCode;
        protected wucNumericUpDown wucNUDFromDiscountLevel;
        protected RangeValidator rvFromDiscountLevel;
        protected System.Web.UI.WebControls.Label lblDiscountLevelTo;
        protected System.Web.UI.WebControls.TextBox txtDiscountLevelToCode;
        protected wucNumericUpDown wucNUDToDiscountLevel;
        protected RangeValidator rvToDiscountLevel;
        protected System.Web.UI.WebControls.Label lblEntityType;
        protected DropDownList ddlEntityType;
        protected System.Web.UI.WebControls.Label lblWithConsent;
        protected DropDownList ddlWithConsent;
        protected System.Web.UI.WebControls.Label lblExpirationDate;
        protected System.Web.UI.WebControls.TextBox txtExpirationDate;
        protected wucCalendar wucCalendarExpirationDate;
        protected CompareValidator CompareValidator1;
        protected System.Web.UI.WebControls.Label lblShowAdditionalContacts;
        protected System.Web.UI.WebControls.CheckBox cbShowAdditionalContacts;
        protected System.Web.UI.WebControls.Label lblOrderBy;
        protected DropDownList ddlOrder;
        protected System.Web.UI.WebControls.Label lblShow;
        protected DropDownList ddlShow;
        protected System.Web.UI.WebControls.Label lblSendTo;
        protected DropDownList ddlSendTo;
        protected HtmlTableRow exportRow;
        protected System.Web.UI.WebControls.Label lblDocType;
        protected DropDownList ddlDocType;
        protected HtmlTableRow customReportRow;
        protected System.Web.UI.WebControls.Label lblCustomReport;
        protected DropDownList ddlCustomReport;
        protected UpdatePanel UpdatePanel2;
        protected wucButton wucButtonConfirm;
        protected wucButton wucButtonCancel;
        protected wucMessagePanel wucMessagePanel1;

        #region Events
        /// <summary>
        /// Wires the Confirm button to wucButton_OnCommand and computes currentWorkingdate on every
        /// request, before Page_Load runs.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
            currentWorkingdate = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).Date;
        }

        /// <summary>
        /// First-request setup of lists and defaults, followed by help and limit wiring that runs
        /// on every request, postbacks included.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            HtmlImage ajaxProgress;

            // Dropdown items and defaults are added only on the first request; adding them on
            // postbacks would duplicate the items.
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                ddlEntityType.Items.Add(new ListItem(Resource.GetString("EntityTypeCustomer"), ((byte)eEntityType.Customer).ToString()));
                // Supplier and customer-and-supplier choices are offered only with the suppliers
                // license option; Customer, Other and All are always offered.
                if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesSuppliers))
                {
                    ddlEntityType.Items.Add(new ListItem(Resource.GetString("EntityTypeSupplier"), ((byte)eEntityType.Supplier).ToString()));
                    ddlEntityType.Items.Add(new ListItem(Resource.GetString("EntityTypeCustomerAndSupplier"), ((byte)eEntityType.CustomerAndSupplier).ToString()));
                }
                ddlEntityType.Items.Add(new ListItem(Resource.GetString("EntityTypeOther"), ((byte)eEntityType.Other).ToString()));
                ddlEntityType.Items.Add(new ListItem(Resource.GetString("ReportEntityTypeAll"), ((byte)eEntityType.All).ToString()));
                Global.SetSafeDropdownValue(ref ddlEntityType, (byte)entityType);

                TRDiscountLevel.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesDiscountPolicies);
                TRSalesPerson.Visible = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson);

                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                // Printer output is not offered in the SaaS working model, which leaves Screen and
                // File.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                txtEntityFromCode.Focus();
                // Must be set before the first Confirm, because ProcessReport casts this value to
                // int and adds one to it.
                this.ViewState["entityWindowID"] = 0;

                // The custom-report row is shown only when the company has its own version of the
                // layout, and its selection is preset to match.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report))
                {
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                }

                ajaxProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxProgress != null)
                    ajaxProgress.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);

                Global.SetSafeDropdownValue(ref ddlWithConsent, (byte)eConsent.All);
                cbShowAdditionalContacts.Checked = true;
                // Default expiration date is 31 December of the working year; with a working date
                // of 15 March this gives that year's 31 December in the short date format.
                txtExpirationDate.Text = new DateTime(currentWorkingdate.Year, 12, 31).ToShortDateString();
                // Called directly so the window size and export row fit the default Screen choice
                // on first display.
                ddlSendTo_SelectedIndexChanged(null, null);
            }
            RegisterTextboxHelp(txtEntityFromCode, wucEntityHelpListFromCode);
            RegisterTextboxHelp(txtEntityToCode, wucEntityHelpListToCode);

            RegisterTextboxHelp(txtPaymentConditionFromCode, wucPaymentConditionHelpListFromCode);
            RegisterTextboxHelp(txtPaymentConditionToCode, wucPaymentConditionHelpListToCode);

            RegisterTextboxHelp(txtAreaFromCode, wucAreaHelpListFromCode);
            RegisterTextboxHelp(txtAreaToCode, wucAreaHelpListToCode);

            RegisterTextboxHelp(txtSalesPersonFromCode, wucSalesPersonHelpListFromCode);
            RegisterTextboxHelp(txtSalesPersonToCode, wucSalesPersonHelpListToCode);

            // The discount-level controls and their validators all take their upper limit from the
            // same configuration value, set on every request.
            wucNUDFromDiscountLevel.MaximumValue = generalConfiguration.MaximumEntityDiscountLevel;
            wucNUDToDiscountLevel.MaximumValue = generalConfiguration.MaximumEntityDiscountLevel;

            rvFromDiscountLevel.MaximumValue = generalConfiguration.MaximumEntityDiscountLevel.ToString();
            rvToDiscountLevel.MaximumValue = generalConfiguration.MaximumEntityDiscountLevel.ToString();
            
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Resizes the form window and shows or hides the export row and document types for the
        /// chosen output; also called from Page_Load with null arguments.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReportMethods.SetReportsFormWindowSize(420, 360, this, PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report,
                (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }

        /// <summary>
        /// Only the "Confirm" command starts a run; any other command is ignored.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                // The progress box script is registered before the work starts, so the browser
                // shows it while ProcessReport runs.
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "ProgressBox",
                    String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                PageRequest = this.Page.Request;
                Global.CallMethodInANewThread(new System.Threading.ThreadStart(ProcessReport));
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Runs the report and delivers it, catching run errors and receiving print or export
        /// errors as return values, so no exception leaves this method.
        /// </summary>
        private void ProcessReport()
        {
            string s = "";
            // ProgressBox steps go 2,0 (preparing), 2,1 (printing) and 2,2 (close) through a
            // normal run; errors use -1,-1 instead.
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // These copies must come before runRpt, which reads the fields and not these boxes;
            // runRpt still reads ddlWithConsent, cbShowAdditionalContacts and ddlCustomReport
            // directly.
            entityFromCode = txtEntityFromCode.Text;
            entityToCode = txtEntityToCode.Text;
            paymentConditionFromCode = txtPaymentConditionFromCode.Text;
            paymentConditionToCode = txtPaymentConditionToCode.Text;
            areaFromCode = txtAreaFromCode.Text;
            areaToCode = txtAreaToCode.Text;
            salesPersonFromCode = txtSalesPersonFromCode.Text;
            salesPersonToCode = txtSalesPersonToCode.Text;
            discountLevelFromCode = txtDiscountLevelFromCode.Text;
            discountLevelToCode = txtDiscountLevelToCode.Text;
            entityType = (eEntityType)Convert.ToByte(ddlEntityType.SelectedValue);
            expirationDate = WebUIBaseDefinitions.ConvertToDateTime(txtExpirationDate.Text);
            orderIndex = (Web.ReportTools.eOrderBy)Convert.ToByte(ddlOrder.SelectedValue);
            showIndex = (Web.ReportTools.eShow)Convert.ToByte(ddlShow.SelectedValue);
            // Each run raises the counter, so the export and the "ViewReport" window name differ
            // between runs; with a start of 0, the first run uses 1.
            this.ViewState["entityWindowID"] = (int)this.ViewState["entityWindowID"] + 1;

            // The data context comes from GetReadOnlyDatabase for the day before the current
            // working date; runRpt checks it with IsReadOnlyDatabase to note this in the report
            // header.
            DorneTiaDataContext readOnlyDB = GetReadOnlyDatabase(Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).AddDays(-1));
            Exception runException = null;

            try
            {
                // A non-numeric code in a range box makes Convert.ToInt32 throw inside runRpt;
                // that exception is caught here and shown as a running error.
                runRpt(readOnlyDB);
            }
            catch (Exception err)
            {
                runException = err;
            }

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);
            if (runException == null)
            {
                Exception printException = null;
                // Printer output prints the report directly; Screen and File export it and then
                // need a script to open the exported file.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (Byte)eReportSendTo.Printer)
                {
                    printException = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    printException = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path,
                                (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue),
                                CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code,
                                (int)this.ViewState["entityWindowID"]);

                    if (printException == null)
                    {
                        // The window-open script is built here, before ReportMethod is set to
                        // null, because it reads ReportMethod.FullHTTPExportFilename.
                        s = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + this.ViewState["entityWindowID"],
                            "|EntityDetailedReport", ReportMethod.FullHTTPExportFilename));
                    }
                }

                // The report is released once it has been printed or exported, whether or not that
                // step failed.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                // If there is an error print it
                if (printException != null)
                {
                    this.LogTools.Add(LogTools.eType.FatalError, printException.Message, Global.GetFormatedException(printException, PageRequest));
                    // The error message depends on the output: printing errors for Printer,
                    // running errors for the export outputs.
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, (Convert.ToByte(ddlSendTo.SelectedValue) == (Byte)eReportSendTo.Printer) ?
                        Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
                    return;
                }

                // A successful run is logged as information with the user's name and login.
                this.LogTools.Add(LogTools.eType.Information, Resource.GetString("ReportEntityGDPRConsentSubject"),
                    Resource.GetFormatedString("ReportEntityGDPRConsentBody", CurrentSession.UserAccount.UserName, CurrentSession.UserAccount.UserLogin));
            }
            else
            {
                this.LogTools.Add(LogTools.eType.FatalError, runException.Message, Global.GetFormatedException(runException, PageRequest));
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }

            // The script is non-empty only after a successful export, so printer output just
            // closes the progress box.
            if (!String.IsNullOrEmpty(s))
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, s);
            else
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
        }

        /// <summary>
        /// Builds the report over the entities in the chosen ranges: one row per entity with its
        /// consent to the use of its personal information, and, when asked, a row per additional
        /// contact below it. A consent counts as given when it is allowed and has not expired by
        /// the expiration date chosen.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Empty range ends become open bounds: entity codes 0 to int.MaxValue and discount
            // levels 0 to byte.MaxValue (255), so with both entity boxes empty every entity with a
            // non-negative code passes.
            int entityFrom = string.IsNullOrEmpty(entityFromCode) ? 0 : Convert.ToInt32(entityFromCode);
            int entityTo = string.IsNullOrEmpty(entityToCode) ? int.MaxValue : Convert.ToInt32(entityToCode);
            int discountLevelFrom = string.IsNullOrEmpty(discountLevelFromCode) ? 0 : Convert.ToInt32(discountLevelFromCode);
            int discountLevelTo = string.IsNullOrEmpty(discountLevelToCode) ? byte.MaxValue : Convert.ToInt32(discountLevelToCode);
            eConsent consent = (eConsent)Convert.ToByte(ddlWithConsent.SelectedValue);
            bool showAdditionalContacts = cbShowAdditionalContacts.Checked;
            // Consent is judged against this date; for example, a consent that expires on 30 June
            // counts as expired when the date chosen is 31 December.
            DateTime consentDate = expirationDate ?? currentWorkingdate;
            string showDescr = Resource.GetString("ReportBothShow");
            string orderByDescr;

            // The query is composed step by step and only runs at ToList below; code and discount
            // ranges are applied before the projection, all other filters on the projected rows.
            var entities = reportCompanyDatabase.Entities
                .Where(e => e.Code >= entityFrom && e.Code <= entityTo && e.DiscountLevel >= discountLevelFrom && e.DiscountLevel <= discountLevelTo)
                .Select(e => new cEntityGDPRConsent()
                {
                    ID = e.ID,
                    Code = e.Code,
                    Name = e.Name,
                    Address = e.Address,
                    Email = e.Email,
                    Phone = e.Phone,
                    WebPage = e.WebPage,
                    MobilePhone = e.MobilePhone,
                    ZipCode = e.ZipCode,
                    Location = e.Location,
                    Fax = e.Fax,
                    TaxPayerID = e.TaxPayerID,
                    Remarks = e.Remarks,
                    DiscountLevel = e.DiscountLevel,
                    PriceType = e.PriceType,
                    EntityType = e.EntityType,
                    IsActive = e.IsActive,
                    Balance = e.TotalDebit - e.TotalCredit,
                    AreaCode = e.Area == null ? "" : e.Area.AreaCode,
                    AreaDesignation = e.Area == null ? "" : e.Area.Designation,
                    PaymentConditionCode = e.PaymentCondition == null ? "" : e.PaymentCondition.PaymentConditionCode,
                    PaymentConditionDesignation = e.PaymentCondition == null ? "" : e.PaymentCondition.Designation,
                    SalesPersonCode = e.SalesPerson == null ? "" : e.SalesPerson.SalesPersonCode,
                    SalesPersonName = e.SalesPerson == null ? "" : e.SalesPerson.Name,
                    CountryCode = e.Country.Code,
                    CountryDesignation = e.Country.Designation,
                    GDPRAllowAccessToPersonalInformation = e.GDPRAllowAccessToPersonalInformation,
                    OriginalGDPRPersonalInformationAccessExpirationDate = e.GDPRPersonalInformationAccessExpirationDate,
                    DetailType = (byte)eDetailType.Entity
                });

            // A customer or supplier choice also takes the entities that are both.
            switch (entityType)
            {
                // All has no case here, so every entity type is kept.
                case eEntityType.Customer:
                    entities = entities.Where(e => e.EntityType == (byte)eEntityType.Customer || e.EntityType == (byte)eEntityType.CustomerAndSupplier);
                    break;
                case eEntityType.Supplier:
                    entities = entities.Where(e => e.EntityType == (byte)eEntityType.Supplier || e.EntityType == (byte)eEntityType.CustomerAndSupplier);
                    break;
                case eEntityType.CustomerAndSupplier:
                case eEntityType.Other:
                    entities = entities.Where(e => e.EntityType == (byte)entityType);
                    break;
            }

            // Codes are compared as strings, not as numbers, so a From bound of "2" excludes code
            // "10".
            if (!string.IsNullOrEmpty(paymentConditionFromCode))
                entities = entities.Where(e => string.Compare(e.PaymentConditionCode, paymentConditionFromCode) >= 0);
            if (!string.IsNullOrEmpty(paymentConditionToCode))
                entities = entities.Where(e => string.Compare(e.PaymentConditionCode, paymentConditionToCode) <= 0);
            if (!string.IsNullOrEmpty(areaFromCode))
                entities = entities.Where(e => string.Compare(e.AreaCode, areaFromCode) >= 0);
            if (!string.IsNullOrEmpty(areaToCode))
                entities = entities.Where(e => string.Compare(e.AreaCode, areaToCode) <= 0);
            if (!string.IsNullOrEmpty(salesPersonFromCode))
                entities = entities.Where(e => string.Compare(e.SalesPersonCode, salesPersonFromCode) >= 0);
            if (!string.IsNullOrEmpty(salesPersonToCode))
                entities = entities.Where(e => string.Compare(e.SalesPersonCode, salesPersonToCode) <= 0);

            switch (consent)
            {
                // Yes keeps entities that allow access and whose expiration date is missing or on
                // or after consentDate; No keeps the rest; All adds no filter. Only the entity's
                // own consent is checked, not its contacts'.
                case eConsent.Yes:
                    entities = entities.Where(e => e.GDPRAllowAccessToPersonalInformation && (e.OriginalGDPRPersonalInformationAccessExpirationDate == null || e.OriginalGDPRPersonalInformationAccessExpirationDate >= consentDate));
                    break;
                case eConsent.No:
                    entities = entities.Where(e => !e.GDPRAllowAccessToPersonalInformation || e.OriginalGDPRPersonalInformationAccessExpirationDate < consentDate);
                    break;
            }

            // Any other show choice keeps active and inactive entities alike and leaves the "both"
            // description.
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

            // Any order choice other than Name sorts by code.
            if (orderIndex == ReportTools.eOrderBy.Name)
            {
                entities = entities.OrderBy(e => e.Name);
                orderByDescr = Resource.GetString("ReportOrderByName");
            }
            else
            {
                entities = entities.OrderBy(e => e.Code);
                orderByDescr = Resource.GetString("ReportOrderByCode");
            }

            var listEntities = new System.Collections.Generic.List<cEntityGDPRConsent>();
            // Contacts are loaded with a separate query for each entity, and each entity's
            // contacts follow it directly, sorted by name, so the entity order is kept.
            foreach (cEntityGDPRConsent entity in entities.ToList())
            {
                // The date is turned into short-date text for display; a missing date becomes an
                // empty string.
                entity.GDPRPersonalInformationAccessExpirationDate = entity.OriginalGDPRPersonalInformationAccessExpirationDate.HasValue ? entity.OriginalGDPRPersonalInformationAccessExpirationDate.Value.ToShortDateString() : "";
                listEntities.Add(entity);

                if (showAdditionalContacts)
                {
                    foreach (DorneTia.EntityContact contact in reportCompanyDatabase.EntityContacts.Where(ec => ec.EntityID == entity.ID).OrderBy(ec => ec.Name).ToList())
                    {
                        // A contact row repeats the entity's ID, Code and IsActive and carries its
                        // own consent fields; it passes no range or consent filter of its own.
                        listEntities.Add(new cEntityGDPRConsent()
                        {
                            ID = entity.ID,
                            Code = entity.Code,
                            Name = contact.Name,
                            JobFunction = contact.JobFunction,
                            Address = contact.Address,
                            ZipCode = contact.ZipCode,
                            Location = contact.Location,
                            Email = contact.Email,
                            Phone = contact.Phone,
                            MobilePhone = contact.MobilePhone,
                            Fax = contact.Fax,
                            Remarks = contact.Remarks,
                            IsActive = entity.IsActive,
                            GDPRAllowAccessToPersonalInformation = contact.GDPRAllowAccessToPersonalInformation,
                            OriginalGDPRPersonalInformationAccessExpirationDate = contact.GDPRPersonalInformationAccessExpirationDate,
                            GDPRPersonalInformationAccessExpirationDate = contact.GDPRPersonalInformationAccessExpirationDate.HasValue ? contact.GDPRPersonalInformationAccessExpirationDate.Value.ToShortDateString() : "",
                            DetailType = (byte)eDetailType.Contact
                        });
                    }
                }
            }

            // The custom layout is loaded when the custom-report choice has the value 1, otherwise
            // the standard one.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            // The finished list, not the query, is the data source, so the contact rows are
            // included.
            rpt.DataSource = listEntities;
            rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());

            // The header lines are cleared before they are added and applied to the report only
            // after the last one; the range lines show the raw box text, so an open bound appears
            // blank.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromEntity") + " " + entityFromCode + " " + Resource.GetString("ReportToEntity") + " " + entityToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArea") + " " + areaFromCode + " " + Resource.GetString("ReportToArea") + " " + areaToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSalesPerson") + " " + salesPersonFromCode + " " + Resource.GetString("ReportToSalesPerson") + " " + salesPersonToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportEntityGDPRConsentWithConsent") + ": " + ddlWithConsent.SelectedItem.Text);
            // Shows the date actually used for the consent test, which is the working date when no
            // expiration date could be read.
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportEntityGDPRConsentExpirationDate") + ": " + consentDate.ToShortDateString());
            ReportMethod.AddDynamicQuery(String.Format("{0} {1}", Resource.GetString("ReportOrderBy"), orderByDescr));
            ReportMethod.AddDynamicQuery(String.Format("{0}: {1}", Resource.GetString("ReportShow"), showDescr));
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            rpt.Run(false);
        }
        #endregion

        /// <summary>
        /// Flat row type for the report data source: both entity rows and contact rows use it, and
        /// DetailType tells them apart.
        /// </summary>
        private class cEntityGDPRConsent
        {
            public int ID { get; set; }
            public int Code { get; set; }
            public string Name { get; set; }
            public string Address { get; set; }
            public string Email { get; set; }
            public string Phone { get; set; }
            public string WebPage { get; set; }
            public string MobilePhone { get; set; }
            public string ZipCode { get; set; }
            public string Location { get; set; }
            public string Fax { get; set; }
            public string TaxPayerID { get; set; }
            public string Remarks { get; set; }
            public byte DiscountLevel { get; set; }
            public byte PriceType { get; set; }
            public byte EntityType { get; set; }
            public bool IsActive { get; set; }
            /// <summary>
            /// Total debit minus total credit of the entity; left at zero on contact rows.
            /// </summary>
            public decimal Balance { get; set; }
            public string AreaCode { get; set; }
            public string AreaDesignation { get; set; }
            public string PaymentConditionCode { get; set; }
            public string PaymentConditionDesignation { get; set; }
            public string SalesPersonCode { get; set; }
            public string SalesPersonName { get; set; }
            public string CountryCode { get; set; }
            public string CountryDesignation { get; set; }
            /// <summary>
            /// Consent flag used both for filtering and for display.
            /// </summary>
            public bool GDPRAllowAccessToPersonalInformation { get; set; }
            /// <summary>
            /// Display text of the expiration date, filled in after the query runs.
            /// </summary>
            public string GDPRPersonalInformationAccessExpirationDate { get; set; }
            /// <summary>
            /// Expiration date used by the consent filters; the query fills it, and the display
            /// text above is built from it.
            /// </summary>
            public DateTime? OriginalGDPRPersonalInformationAccessExpirationDate { get; set; }
            public string JobFunction { get; set; }
            /// <summary>
            /// Holds an eDetailType value as a byte: Entity for entity rows, Contact for contact
            /// rows.
            /// </summary>
            public byte DetailType { get; set; }
        }

        /// <summary>
        /// Values are read from ddlWithConsent; Page_Load preselects All, which adds no consent
        /// filter.
        /// </summary>
        private enum eConsent
        {
            Yes = 0,
            No = 1,
            All = 2
        }

        /// <summary>
        /// Kinds of report row, stored in cEntityGDPRConsent.DetailType.
        /// </summary>
        private enum eDetailType
        {
            Entity = 0,
            Contact = 1
        }
    }
}
