/*
 * Builds a detailed entity listing report from a form of code ranges, filters and display options,
 * and sends it to the screen, a printer or a file. Page_Load fills the form with defaults on the
 * first request. The Confirm button checks the payment condition choice and hands ProcessReport to
 * Global.CallMethodInANewThread. ProcessReport copies every form value into the selection fields,
 * runs runRpt against a read-only database context, then prints or exports rpt and reports
 * progress, errors or the window-opening script through ProgressBox. runRpt reads the selection
 * mostly from those fields, not from the controls.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.SqlClient;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DataDynamics.ActiveReports;
using Web.ReportTools;
using Global = Web.Global;
using Web.WebUserControls;

namespace Web.MReports.Files
{
    public partial class Entity : WebUIBasePage
    {
        /// <summary>
        /// Created on every request in Page_Load, because the postback handlers, ProcessReport and
        /// runRpt all use it.
        /// </summary>
        private BusinessFunctions.BFReports bfReports;
        /// <summary>
        /// The report shared by runRpt, which loads, fills and runs it, and ProcessReport, which
        /// prints or exports it and then disposes it and sets it to null. A page instance can
        /// therefore produce only one report.
        /// </summary>
        private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        /// <summary>
        /// ProcessReport sets this to null after output, so it too serves a single run.
        /// </summary>
        private ReportTools.ReportMethods ReportMethod = new ReportTools.ReportMethods();
        /// <summary>
        /// Report name used to find the layout and any custom version of it, to name the export,
        /// and as part of the report window name.
        /// </summary>
        private string report = "EntityDetailed";
        /// <summary>
        /// Saved in wucButton_OnCommand so that ProcessReport can include the request in its error
        /// log entries.
        /// </summary>
        private System.Web.HttpRequest PageRequest;

        /// <summary>
        /// Raw selection text copied from the form by ProcessReport. Entity and discount level
        /// codes are parsed as numbers in runRpt, and area and sales person codes are compared as
        /// strings.
        /// </summary>
        private string entityFromCode = "";
        private string entityToCode = "";
        private string areaFromCode = "";
        private string areaToCode = "";
        private string salesPersonFromCode = "";
        private string salesPersonToCode = "";
        private string discountLevelFromCode = "";
        private string discountLevelToCode = "";
        /// <summary>
        /// Holds the byte value of the selected eEntityType. runRpt filters on it, and All adds no
        /// filter.
        /// </summary>
        private byte entityType;
        private bool showBalance = true;
        private bool showZeroBalance = true;
        private bool showRemarks;
        private bool showAdditionalContacts;
        private bool showAdditionalAddresses;
        private bool groupByArea;
        private ReportTools.eOrderBy orderIndex;
        private ReportTools.eShow showIndex;
        /// <summary>
        /// Rows given to the report as its data source. runRpt clears the list before refilling it.
        /// </summary>
        private List<cEntityDetailed> listEntities = new List<cEntityDetailed>();
        /// <summary>
        /// One row shape for three kinds of report line: an entity, a contact or address header,
        /// and a contact or address detail. The header and detail lines repeat the owning entity's
        /// ID, Code, Name, AreaCode and GroupOrderField so they fall in the same group as the
        /// entity.
        /// </summary>
        private class cEntityDetailed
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
            /// Filled only on address detail lines; left at defaults on every other kind of line.
            /// </summary>
            public int EntityAdditionalAddressID { get; set; }
            public string EntityAdditionalAddressDesignation { get; set; }
            public string EntityAdditionalAddressAddress { get; set; }
            public string EntityAdditionalAddressZipCode { get; set; }
            public string EntityAdditionalAddressCountryCode { get; set; }

            /// <summary>
            /// Filled only on contact detail lines.
            /// </summary>
            public int EntityAdditionalContactID { get; set; }
            public string EntityAdditionalContactName { get; set; }
            public string EntityAdditionalContactJobFunction { get; set; }
            public string EntityAdditionalContactEmail { get; set; }
            public string EntityAdditionalContactMobilePhone { get; set; }

            /// <summary>
            /// Holds the area code when grouping by area and is empty otherwise, so the ungrouped
            /// report forms a single group.
            /// </summary>
            public string GroupOrderField { get; set; }
            /// <summary>
            /// Marks the line that comes before an entity's contacts. It is added only when the
            /// entity has at least one contact. IsAddressesHeader does the same for addresses.
            /// </summary>
            public bool IsContactsHeader { get; set; }
            public bool IsAddressesHeader { get; set; }
        }

        /// <summary>
        /// Fixed option identifier this page reports to its base class.
        /// </summary>
        public override string PageOptionID
        {
            get
            {
                return "reportFileEntitieDetailed";
            }
        }

        /// <summary>
        /// The confirm handler is attached here rather than in Page_Load so it is in place before
        /// ASP.NET raises postback events.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Style and script for the multi-select used by the payment conditions dropdown.
            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect);
            this.wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }
       
        /// <summary>
        /// The first request fills the form. The help lists, discount level limits, Escape key
        /// handling and dropdown script are set up on every request, postbacks included.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            this.bfReports = new BusinessFunctions.BFReports(CompanyDatabase, Resource);

            if (!IsPostBack)
            {
                // BindReport runs first, so the lines after it can overwrite its defaults. For
                // example, the discount level upper value is replaced below.
                BindReport();
                this.wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = Window.GetCloseScript();

                //ddlEntityType
                this.ddlEntityType.Items.Add(new ListItem(Resource.GetString("EntityTypeCustomer"), ((byte)Web.eEntityType.Customer).ToString()));
                // Supplier and customer-and-supplier choices appear only when the suppliers
                // license option is available. Customer, Other and All are always offered.
                if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesSuppliers))
                {
                    this.ddlEntityType.Items.Add(new ListItem(Resource.GetString("EntityTypeSupplier"), ((byte)Web.eEntityType.Supplier).ToString()));
                    this.ddlEntityType.Items.Add(new ListItem(Resource.GetString("EntityTypeCustomerAndSupplier"), ((byte)Web.eEntityType.CustomerAndSupplier).ToString()));
                }
                this.ddlEntityType.Items.Add(new ListItem(Resource.GetString("EntityTypeOther"), ((byte)Web.eEntityType.Other).ToString()));
                this.ddlEntityType.Items.Add(new ListItem(Resource.GetString("ReportEntityTypeAll"), ((byte)Web.eEntityType.All).ToString()));

                // Rows for options the license does not cover are hidden, so their fields keep
                // their defaults.
                this.TRDiscountLevel.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesDiscountPolicies);
                this.TRSalesPerson.Visible = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson);

                //ddlSendTo
                this.ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                // The printer choice is left out when the application runs as SaaS.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    this.ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }
                this.ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                this.ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                this.txtEntityFromCode.Focus();

                // Counter that ProcessReport increments on each run and uses in the export call
                // and window name. It must be present before the first Confirm, because
                // ProcessReport casts it to int.
                ViewState["entityWindowID"] = 0;

                this.cbShowBalance.Checked = true;
                this.cbShowZeroBalance.Checked = true;
                // Replaces the article maximum set by BindReport with the entity discount level
                // maximum.
                this.txtDiscountLevelToCode.Text = generalConfiguration.MaximumEntityDiscountLevel.ToString();

                //Custom report
                if (Web.PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, this.report))
                {
                    this.customReportRow.Visible = true;
                    this.ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    this.customReportRow.Visible = false;
                    this.ddlCustomReport.SelectedIndex = 0;
                }

                //AJAX page progress animation
                System.Web.UI.HtmlControls.HtmlImage img = (System.Web.UI.HtmlControls.HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");
                // The progress image is set only if the control is found.
                if (img != null)
                {
                    img.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }
                // Called directly so the window size and export row match the initial Screen
                // choice without a postback.
                this.ddlSendTo_SelectedIndexChanged(sender, e);

                //Payment conditions
                this.bfReports.FillPaymentConditionSelectOptions(this.ddlPaymentConditions);
            }

            RegisterTextboxHelp(this.txtEntityFromCode, this.wucEntityHelpListFromCode);
            RegisterTextboxHelp(this.txtEntityToCode, this.wucEntityHelpListToCode);
            RegisterTextboxHelp(this.txtAreaFromCode, this.wucAreaHelpListFromCode);
            RegisterTextboxHelp(this.txtAreaToCode, this.wucAreaHelpListToCode);
            RegisterTextboxHelp(this.txtSalesPersonFromCode, this.wucSalesPersonHelpListFromCode);
            RegisterTextboxHelp(this.txtSalesPersonToCode, this.wucSalesPersonHelpListToCode);

            // Both the numeric up-down controls and the range validators are capped at the
            // configured entity discount level maximum.
            this.wucNUDFromDiscountLevel.MaximumValue = generalConfiguration.MaximumEntityDiscountLevel;
            this.wucNUDToDiscountLevel.MaximumValue = generalConfiguration.MaximumEntityDiscountLevel;
            this.rvFromDiscountLevel.MaximumValue = generalConfiguration.MaximumEntityDiscountLevel.ToString();
            this.rvToDiscountLevel.MaximumValue = generalConfiguration.MaximumEntityDiscountLevel.ToString();
            OverrideFormKeyEscape(Window.GetCloseScript());

            var initDropdownClientScript = this.bfReports.GetDropdownListClientScript(this.ddlPaymentConditions);
            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "PaymentConditionsDropdownInitScript", initDropdownClientScript, true);
        }

        /// <summary>
        /// Only the "Confirm" command does anything. A payment condition choice rejected by
        /// SelectionIsValid stops the run before the progress box is shown.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                if (this.bfReports.SelectionIsValid(this.ddlPaymentConditions, this.cvPaymentConditions))
                {
                    // The progress box script is registered before the work starts, and
                    // ProcessReport then updates it through ProgressBox.SetInfo.
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);
                    PageRequest = Page.Request;
                    Global.CallMethodInANewThread(ProcessReport);
                }
            }
        }

        /// <summary>
        /// Builds the detailed entity lines from the page choices (each entity followed, when
        /// asked, by its contacts and its other addresses) and runs the report into rpt; the
        /// caller sends it to the printer or exports it.
        /// </summary>
        private void runRpt(DorneTia.DorneTiaDataContext reportCompanyDatabase)
        {
            // Empty bounds widen to the full range: entity 0 to int.MaxValue, and discount level 0
            // to byte.MaxValue (255). Non-numeric text makes Convert.ToInt32 throw, and
            // ProcessReport catches that, logs it and shows an error.
            int entityFrom = string.IsNullOrEmpty(entityFromCode) ? 0 : Convert.ToInt32(entityFromCode);
            int entityTo = string.IsNullOrEmpty(entityToCode) ? int.MaxValue : Convert.ToInt32(entityToCode);
            int discountLevelFrom = string.IsNullOrEmpty(discountLevelFromCode) ? 0 : Convert.ToInt32(discountLevelFromCode);
            int discountLevelTo = string.IsNullOrEmpty(discountLevelToCode) ? byte.MaxValue : Convert.ToInt32(discountLevelToCode);
            // Default "show" description, kept when showIndex is neither Active nor Inactive.
            string showDescr = Resource.GetString("ReportBothShow");

            // The query is only composed here. Every filter and ordering below is added to it
            // before ToList runs it once. Balance is computed in the query as TotalDebit minus
            // TotalCredit. Missing area, payment condition or sales person relations become empty
            // strings, so later string filters and ordering see "" instead of null.
            var entities = reportCompanyDatabase.Entities
                .Where(e => e.Code >= entityFrom && e.Code <= entityTo && e.DiscountLevel >= discountLevelFrom && e.DiscountLevel <= discountLevelTo)
                .Select(e => new cEntityDetailed()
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
                    CountryDesignation = e.Country.Designation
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
                    // CustomerAndSupplier and Other keep only exact matches. All falls through the
                    // switch with no filter.
                    entities = entities.Where(e => e.EntityType == entityType);
                    break;
            }

            // The filter is skipped only when the bounds are exactly the BindReport defaults ""
            // and "ZZZ", so by default entities with any area code, including none, are kept. Once
            // the filter applies, an entity with no area ("") still passes when the lower bound is
            // empty, because "" compares equal to it.
            if (areaFromCode != "" || areaToCode != "ZZZ")
            {
                entities = entities.Where(e => string.Compare(e.AreaCode, areaFromCode) >= 0 && string.Compare(e.AreaCode, areaToCode) <= 0);
            }
            // Same rule as the area range, applied to sales person codes.
            if (salesPersonFromCode != "" || salesPersonToCode != "ZZZ")
            {
                entities = entities.Where(e => string.Compare(e.SalesPersonCode, salesPersonFromCode) >= 0 && string.Compare(e.SalesPersonCode, salesPersonToCode) <= 0);
            }
            // Item1 is the list of selected codes. When Item2 is true no filter is added.
            // Otherwise only entities whose payment condition code is in Item1 remain, and
            // entities with none have code "", so they stay only if "" is in the list.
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

            // Keeps only entities whose debit minus credit is non-zero. For example, 150 debit and
            // 150 credit gives 0, and the entity is dropped.
            if (!showZeroBalance)
            {
                entities = entities.Where(e => e.Balance != 0);
            }

            string orderByDescr;
            // Name and Designation both sort by name, and every other order sorts by code. With
            // grouping, area code comes first so each area's rows are contiguous for GroupHeader1
            // and GroupFooter1.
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

            // The query runs here, once. The contact and address lookups below run one query per
            // entity.
            listEntities.Clear();
            foreach (cEntityDetailed entity in entities.ToList())
            {
                entity.GroupOrderField = groupByArea ? entity.AreaCode : "";
                if (!showRemarks)
                {
                    // Remarks are blanked after the query, so the report layout needs no
                    // visibility switch for them.
                    entity.Remarks = "";
                }
                listEntities.Add(entity);

                // Row order per entity: entity, contacts header, contacts by name, addresses
                // header, addresses by designation. For example, an entity with 2 contacts and 1
                // address gives 6 rows. An entity with neither gives just its own row.
                if (showAdditionalContacts)
                {
                    var contacts = reportCompanyDatabase.EntityContacts.Where(ec => ec.EntityID == entity.ID).OrderBy(ec => ec.Name).ToList();
                    if (contacts.Count > 0)
                    {
                        listEntities.Add(new cEntityDetailed() { ID = entity.ID, Code = entity.Code, Name = entity.Name, AreaCode = entity.AreaCode, GroupOrderField = entity.GroupOrderField, IsContactsHeader = true });
                    }
                    foreach (DorneTia.EntityContact contact in contacts)
                    {
                        listEntities.Add(new cEntityDetailed()
                        {
                            ID = entity.ID,
                            Code = entity.Code,
                            Name = entity.Name,
                            AreaCode = entity.AreaCode,
                            GroupOrderField = entity.GroupOrderField,
                            EntityAdditionalContactID = contact.ID,
                            EntityAdditionalContactName = contact.Name,
                            EntityAdditionalContactJobFunction = contact.JobFunction,
                            EntityAdditionalContactEmail = contact.Email,
                            EntityAdditionalContactMobilePhone = contact.MobilePhone
                        });
                    }
                }

                if (showAdditionalAddresses)
                {
                    // Projects only the needed address columns, with the country code taken
                    // through the Country relation.
                    var addresses = reportCompanyDatabase.EntityAddresses.Where(ea => ea.EntityID == entity.ID).OrderBy(ea => ea.Designation).Select(ea => new { ea.ID, ea.Designation, ea.Address, ea.ZipCode, CountryCode = ea.Country.Code }).ToList();
                    if (addresses.Count > 0)
                    {
                        listEntities.Add(new cEntityDetailed() { ID = entity.ID, Code = entity.Code, Name = entity.Name, AreaCode = entity.AreaCode, GroupOrderField = entity.GroupOrderField, IsAddressesHeader = true });
                    }
                    foreach (var address in addresses)
                    {
                        listEntities.Add(new cEntityDetailed()
                        {
                            ID = entity.ID,
                            Code = entity.Code,
                            Name = entity.Name,
                            AreaCode = entity.AreaCode,
                            GroupOrderField = entity.GroupOrderField,
                            EntityAdditionalAddressID = address.ID,
                            EntityAdditionalAddressDesignation = address.Designation,
                            EntityAdditionalAddressAddress = address.Address,
                            EntityAdditionalAddressZipCode = address.ZipCode,
                            EntityAdditionalAddressCountryCode = address.CountryCode
                        });
                    }
                }
            }

            // Chooses the custom layout when the custom report dropdown value is 1, and the
            // standard layout otherwise. The data source is then set and the report restarted
            // before labels and sections are adjusted.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            // The printer name is cleared here. ProcessReport passes the terminal's report printer
            // to printRpt separately.
            rpt.Document.Printer.PrinterName = "";
            rpt.DataSource = listEntities;
            rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(2));
            // The area group header and footer are shown only when grouping by area. Without
            // grouping, GroupOrderField is empty for every row.
            ReportMethod.SetReportSectionVisibility(rpt, "GroupHeader1", groupByArea);
            ReportMethod.SetReportSectionVisibility(rpt, "GroupFooter1", groupByArea);
            // The balance is always loaded. The option only hides the value and its label.
            ReportMethod.SetControlVisibility(rpt, "txtBalance", showBalance);
            ReportMethod.SetControlVisibility(rpt, "lblBalance", showBalance);

            // Rebuilds the selection summary lines shown on the report. The raw texts typed in the
            // form are used, not the widened numeric bounds.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromEntity") + " " + entityFromCode + " " + Resource.GetString("ReportToEntity") + " " + entityToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArea") + " " + areaFromCode + " " + Resource.GetString("ReportToArea") + " " + areaToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSalesPerson") + " " + salesPersonFromCode + " " + Resource.GetString("ReportToSalesPerson") + " " + salesPersonToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportPaymentConditions") + ": " + bfReports.GetDropdownListSelectionString(selectedPaymentConditions.Item1));
            ReportMethod.AddDynamicQuery(String.Format("{0} {1}", Resource.GetString("ReportOrderBy"), orderByDescr));
            ReportMethod.AddDynamicQuery(String.Format("{0}: {1}", Resource.GetString("ReportShow"), showDescr));
            // Adds a note to the summary when the context passed in is read-only.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            // Runs the report to completion so the caller can print or export the finished
            // document.
            rpt.Run(false);
        }

        /// <summary>
        /// Reports progress as 2 steps: 0 while preparing, 1 while printing or exporting, and 2 on
        /// close. Failures from runRpt are caught, and printRpt and exportRpt return their
        /// exception, so every error path ends in one log entry and an error state in the progress
        /// box.
        /// </summary>
        private void ProcessReport()
        {
            string htmlResult = "";
            Exception ex = null;
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // Snapshots all form values into fields before runRpt, which reads these fields and
            // not these controls.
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
            showRemarks = cbShowRemarks.Checked;
            showAdditionalContacts = cbShowAdditionalContacts.Checked;
            showAdditionalAddresses = cbShowAdditionalAddresses.Checked;
            groupByArea = cbGroupByArea.Checked;
            orderIndex = (ReportTools.eOrderBy)Convert.ToByte(this.ddlOrder.SelectedValue);
            showIndex = (ReportTools.eShow)Convert.ToByte(this.ddlShow.SelectedValue);

            // Each run gets a new number, so the export file and the report window name differ
            // from the previous run's.
            ViewState["entityWindowID"] = (int)ViewState["entityWindowID"] + 1;

            //Create query database for read-only
            var workingDate = Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).AddDays(-1);

            DorneTia.DorneTiaDataContext queryDB = GetReadOnlyDatabase(workingDate);

            //Run the report
            try
            {
                runRpt(queryDB);
            }
            catch (Exception ex1)
            {
                ex = ex1;
            }

            //Print the report.
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);
            if (ex == null)
            {
                // Any send-to value other than Printer goes through exportRpt, with the chosen
                // send-to target and document format.
                if (Convert.ToByte(this.ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                {
                    ex = this.ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    ex = this.ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path,
                        (eReportSendTo)Convert.ToByte(this.ddlSendTo.SelectedValue),
                        (ReportTools.eDocumentFormat)Convert.ToByte(this.ddlDocType.SelectedValue),
                        CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report,
                        CurrentSession.TerminalConfiguration.Code, (int)ViewState["entityWindowID"]);

                    // Only a successful export yields a script that opens the report window at
                    // ReportMethod.FullHTTPExportFilename. The printer path leaves htmlResult
                    // empty.
                    if (ex == null)
                    {
                        htmlResult = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript((WebUIBasePage)this, "ViewReport" + this.report + ViewState["entityWindowID"], "|EntityDetailedReport", ReportMethod.FullHTTPExportFilename));
                    }
                }
                // Releases the report and drops references once output is done, whether it
                // succeeded or failed.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;
                queryDB = null;

                if (ex != null)
                {
                    LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, PageRequest));
                    // The error text depends on the target: a printing error for Printer, and a
                    // running error for screen or file.
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(this.ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
                }
                else
                {
                    // After an export, the progress box runs the window-opening script and closes.
                    // After printing, it just closes.
                    if (!string.IsNullOrEmpty(htmlResult))
                    {
                        ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, htmlResult);
                    }
                    else
                    {
                        ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false);
                    }
                }
            }
            else
            {
                // Reached when runRpt failed. Nothing was printed or exported, and rpt is not
                // disposed on this path.
                LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, PageRequest));
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
            }
        }

        /// <summary>
        /// Resizes the form window for the chosen target and updates the export row and document
        /// type list. Page_Load also calls it on the first request.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReportTools.ReportMethods.SetReportsFormWindowSize(420, 460, this, PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(this.ddlSendTo.SelectedValue), ref this.exportRow, ref this.ddlDocType, ReportMethod, panelFormFields);
        }


        /// <summary>
        /// Form defaults for the range fields. The area and sales person upper bound "ZZZ" pairs
        /// with runRpt, which skips those filters when the bounds still hold "" and "ZZZ".
        /// Page_Load then overwrites the discount level upper value with the entity maximum.
        /// </summary>
        private void BindReport()
        {
            //From and To
            this.txtAreaFromCode.Text = "";
            this.txtAreaToCode.Text = "ZZZ";
            this.txtDiscountLevelFromCode.Text = "0";
            this.txtDiscountLevelToCode.Text = generalConfiguration.MaximumArticleDiscountLevel.ToString();
            this.txtEntityFromCode.Text = "0";
            this.txtEntityToCode.Text = "9999999";
            this.txtSalesPersonFromCode.Text = "";
            this.txtSalesPersonToCode.Text = "ZZZ";
        }
   }
}
