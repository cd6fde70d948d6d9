/*
 * Builds a purchase cost-price variation report. The page collects date, family, sub-family,
 * sub-sub-family, article, warehouse and supplier ranges, plus document types, order, active or
 * inactive articles and output destination. It lists purchase document lines and flags each one
 * whose net cost differs from the previous purchase of the same article and matrix. On first load
 * it sets the filter defaults and clears the session keys that narrow the sub-family help lists.
 * On every request it registers the textbox help and pushes any stored help-list queries back into
 * those lists. Confirm validates the document type selection, then hands ProcessReport to
 * Global.CallMethodInANewThread. ProcessReport copies the controls into fields, calls runRpt to
 * fill and run rpt, then prints or exports it and reports each step through ProgressBox. The
 * family text-change handlers cascade: sub-family inputs open only for a single family, and
 * sub-sub-family inputs only for a single sub-family.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

using Web;
using Web.BusinessFunctions;
using DorneTia;
using Web.WebUserControls;
using static Web.LogTools;
using Web.ReportTools;

using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;


namespace Web.MReports.Files
{
	public partial class ArticleCostPriceVariation : WebUIBasePage
	{
		#region Private class cArticleCostPriceVariation

		/// <summary>
		/// One row of the report data source: a single purchase document line with its article,
		/// family hierarchy, stock unit, warehouse, supplier and prices. The query projection in
		/// runRpt fills every property except PriceChanged and ArticleMatrixAttributesDesignation,
		/// which the grouping loop sets afterwards.
		/// </summary>
		private class cArticleCostPriceVariation
		{
			public int ArticleID { get; set; }
			public string ArticleCode { get; set; }
			public string ArticleDesignation { get; set; }
			public bool IsActive { get; set; }
			public int ArticleType { get; set; }
			public int FamilyCode { get; set; }
			public string FamilyDesignation { get; set; }
			/// <summary>
			/// Null when the article has no sub-family, and the matching designation is then an
			/// empty string; the sub-sub-family pair follows the same rule.
			/// </summary>
			public int? SubFamilyCode { get; set; }
			public string SubFamilyDesignation { get; set; }
			public int? SubSubFamilyCode { get; set; }
			public string SubSubFamilyDesignation { get; set; }
			public string StockUnitCode { get; set; }
			public int WarehouseCode { get; set; }
			public int SupplierCode { get; set; }
			public string DocumentTypeCode { get; set; }
			public int EntityType { get; set; }
			public DateTime DocumentDate { get; set; }
			public double Quantity { get; set; }
			/// <summary>
			/// 0 when the detail line has no matrix; together with ArticleID it forms the key that
			/// separates matrix variants when price changes are compared.
			/// </summary>
			public int ArticleMatrixID { get; set; }
			/// <summary>
			/// Unit price without taxes before discounts; SupplierNetCostPrice is the same price
			/// after discounts and is the only value compared to detect a change.
			/// </summary>
			public decimal SupplierGrossCostPrice { get; set; }
			public decimal SupplierNetCostPrice { get; set; }
			public float DiscountPercentage1 { get; set; }
			public float DiscountPercentage2 { get; set; }
			/// <summary>
			/// True when the net cost differs from the previous purchase of the same article and
			/// matrix in date order; the first purchase of each group is always false.
			/// </summary>
			public bool PriceChanged { get; set; }
			public string ArticleMatrixAttributesDesignation { get; set; }
		}

		#endregion
		
		/// <summary>
		/// Loaded, bound and run by runRpt, then printed or exported and disposed in ProcessReport,
		/// which also sets it and ReportMethod to null. A page instance therefore produces at most
		/// one report.
		/// </summary>
		private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
		/// <summary>
		/// Holds the dynamic query lines added in runRpt and, after exportRpt, the
		/// FullHTTPExportFilename read to open the report window.
		/// </summary>
		private ReportMethods ReportMethod = new ReportMethods();
		/// <summary>
		/// Cleared and refilled by runRpt, then bound as the report DataSource.
		/// </summary>
		private List<cArticleCostPriceVariation> listArticleCostPriceVariations = new List<cArticleCostPriceVariation>();
		/// <summary>
		/// Report name used to find the layout file, to check for a company-specific custom
		/// version, and in the export call and viewer window name.
		/// </summary>
		private string report = "ArticleCostPriceVariation";
		
		private BFReports bfReports;
        /// <summary>
        /// Inclusive lower bound of the document date filter; toDate is exclusive and is the day
        /// after the chosen end date.
        /// </summary>
        private DateTime fromDate;
        private DateTime toDate;

        //nova adição do filtro por Família
        private string familyFromCode = "";
        /// <summary>
        /// These filter strings hold the raw textbox text copied in ProcessReport; in runRpt an
        /// empty string means that side of the range is open.
        /// </summary>
        private string familyToCode = "";
        private string subFamilyFromCode = "";
        private string subFamilyToCode = "";
        private string subSubFamilyFromCode = "";
        private string subSubFamilyToCode = "";
        private string articleFromCode = "";
        private string articleToCode = "";
        private string warehouseFromCode = "";
        private string warehouseToCode = "";
        private string supplierFromCode = "";
        private string supplierToCode = "";

        /// <summary>
        /// Both are cast from the ddlOrder and ddlShow values in ProcessReport before runRpt reads
        /// them.
        /// </summary>
        private ReportTools.eOrderBy orderIndex;
        private ReportTools.eShow showIndex;
        /// <summary>
        /// Captured in wucButton_OnCommand so errors in ProcessReport can be formatted with the
        /// request that started the run.
        /// </summary>
        private HttpRequest PageRequest;
		//---------------------------------------------------------------------
		public override string PageOptionID
		{
			get { return "reportFileArticlesCostPriceVariation"; }
		}

        protected override void OnInit(EventArgs e)
        {
            // The confirm button's command is routed to wucButton_OnCommand, which starts the
            // report only for the "Confirm" command.
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            base.OnInit(e);
            this.AddCSS(CurrentSession.Style.jQueryMultiSelect);
            this.AddJS(CurrentSession.Script.JQueryMultiSelect, null);
            // Registers the client function that shows the progress box for the "Confirm" command;
            // the script registered in wucButton_OnCommand calls into it.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

		protected void Page_Load(object sender, EventArgs e)
		{
            // Created on every request, postbacks included, because each request gets a new page
            // instance and the field is not kept between them.
            bfReports = new BFReports(CompanyDatabase, Resource);

			if (!IsPostBack)
			{
				// Sets the default range texts before the rest of the first-load setup.
				BindReport();

				wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
				wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
				// Cancel closes the window on the client without a postback.
				wucButtonCancel.OnClick = Window.GetCloseScript();

				ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
				// The printer destination is offered only when the application is not running in
				// the SaaS model; Screen is always the default choice.
				if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
				{
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
				}

                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
				ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

				txtFromDate.Focus();

                // Window counter kept in ViewState; ProcessReport increments it on each run so
                // every report window name carries a different number.
                this.ViewState["articleCostPriceVariationWindowID"] = 0;

                //nova adição do filtro por Família
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                // Clearing the stored help-list queries on first load stops ApplySubFamilyFilter
                // and ApplySubSubFamilyFilter from narrowing the help lists with a family chosen
                // on an earlier visit in the same session.
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");
                //remover familia
                Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID");

                //preencher a data 1 de 1 de janeiro ao dia de hoje
                var currentDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

                // The default period runs from the first day of the working date's year up to the
                // working date itself.
                txtFromDate.Text = new DateTime(currentDateTime.Year, 1, 1).ToShortDateString();
                txtToDate.Text = currentDateTime.ToShortDateString();

                // The custom report choice is shown only when the company has its own version of
                // this report file, and in that case the second option is preselected.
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

                // The progress image inside UpdateProgress1 is pointed at the current style's
                // images folder when it exists.
                System.Web.UI.HtmlControls.HtmlImage img = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (img != null)
                {
                    img.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // Required to check validations from the other filters.
                ddlSendTo_SelectedIndexChanged(null, null);

                // The document type dropdown offers only document types for supplier entities.
                List<eEntityType> entityTypeFilter = new List<eEntityType>() { eEntityType.Supplier };
                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, entityTypeFilter, false, false);
			}

			// These registrations run on every request, postbacks included, not only on first
			// load.
			RegisterTextboxHelp(txtFromFamilyCode, wucHLFromFamilyCode);
			RegisterTextboxHelp(txtToFamilyCode, wucHLToFamilyCode);
			RegisterTextboxHelp(txtFromSubFamilyCode, wucHelpListFromSubFamilyCode);
			RegisterTextboxHelp(txtToSubFamilyCode, wucHelpListToSubFamilyCode);
			RegisterTextboxHelp(txtFromSubSubFamilyCode, wucHelpListFromSubSubFamilyCode);
			RegisterTextboxHelp(txtToSubSubFamilyCode, wucHelpListToSubSubFamilyCode);
            RegisterTextboxHelp(txtArticleFromCode, wucArticleHelpListFromCode);
			RegisterTextboxHelp(txtArticleToCode, wucArticleHelpListToCode);
			RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
			RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);
			RegisterTextboxHelp(txtSupplierFromCode, wucSupplierHelpListFromCode);
            RegisterTextboxHelp(txtSupplierToCode, wucSupplierHelpListToCode);
			
			// Re-applies the session-stored sub-family and sub-sub-family queries so the help
			// lists stay narrowed after each postback; each call returns at once when its key is
			// absent.
			ApplySubFamilyFilter();
			ApplySubSubFamilyFilter();

			// Escape closes the window, the same as Cancel.
			OverrideFormKeyEscape(Window.GetCloseScript());

			// The dropdown's client script is registered on every response so the document type
			// control is initialized after each postback.
			var script = bfReports.GetDropdownListClientScript(ddlDocumentType);
			ScriptManager.RegisterStartupScript(this, this.GetType(), "documentTypesDropdownInitScript", script, true);
		}

        #region Commands

		private void wucButton_OnCommand(string command, string argument)
		{
            if (command == "Confirm")
            {
                // Nothing runs unless the document type selection passes SelectionIsValid, which
                // is given the cvDocumentTypes validator.
                if (bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes))
                {
                    // The progress box is opened before the work starts; ProcessReport then
                    // updates it through ProgressBox.SetInfo.
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                    // Stored in a field because ProcessReport runs through CallMethodInANewThread
                    // and uses it only when logging errors.
                    this.PageRequest = this.Page.Request;
				    Global.CallMethodInANewThread(ProcessReport);
                }
            }
		}
        
        #endregion

        #region Specific Methods

        private void ProcessReport()
		{
			string script = "";
            
            // Progress step 0 of 2: preparing.
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // An empty or unparsable start date falls back to the smallest SQL date, leaving the
            // period open at the start.
            this.fromDate = WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, System.Data.SqlTypes.SqlDateTime.MinValue.Value).Value;
            // One day is added so the filter `DocumentDate < toDate` keeps the whole last day. For
            // an end date of the 10th, toDate is the 11th at midnight, so a line on the 10th at
            // 23:00 is included. The fallback is one day before the SQL maximum, so adding a day
            // stays within SQL range.
            this.toDate = WebUIBaseDefinitions.ConvertToDateTime(txtToDate.Text, System.Data.SqlTypes.SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1);

            //nova adição do filtro por Família
            this.familyFromCode = this.txtFromFamilyCode.Text;
            this.familyToCode = this.txtToFamilyCode.Text;
            this.subFamilyFromCode = this.txtFromSubFamilyCode.Text;
            this.subFamilyToCode = this.txtToSubFamilyCode.Text;
            this.subSubFamilyFromCode = this.txtFromSubSubFamilyCode.Text;
            this.subSubFamilyToCode = this.txtToSubSubFamilyCode.Text;
            this.articleFromCode = this.txtArticleFromCode.Text;
            this.articleToCode = this.txtArticleToCode.Text;
            this.warehouseFromCode = this.txtWarehouseFromCode.Text;
            this.warehouseToCode = this.txtWarehouseToCode.Text;
            this.supplierFromCode = this.txtSupplierFromCode.Text;
            this.supplierToCode = this.txtSupplierToCode.Text;

            // The dropdown values are parsed as bytes and cast to the report enums.
            this.orderIndex = (ReportTools.eOrderBy)Convert.ToByte(ddlOrder.SelectedValue);
            this.showIndex = (ReportTools.eShow)Convert.ToByte(ddlShow.SelectedValue);

            // Bumped before the run, so the export and window name of this run use the new number.
            ViewState["articleCostPriceVariationWindowID"] = (int)ViewState["articleCostPriceVariationWindowID"] + 1;

            // The read-only database is chosen by the last day the report includes, which is
            // toDate minus the added day.
            DorneTiaDataContext readOnlyDatabase = GetReadOnlyDatabase(this.toDate.AddDays(-1));

            #region Create Report

            // runRpt errors are caught and kept so the progress box can be switched to an error
            // state instead of the thread failing.
            Exception RunError = null;

            try
            {
                runRpt(readOnlyDatabase);
            }
            catch (Exception error)
            {
                RunError = error;
            }


            // Progress step 1 of 2: printing or exporting.
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (RunError == null)
            {
                Exception PrintError = null;
                // Printer output goes straight to the terminal's report printer; every other
                // destination goes through exportRpt with the chosen document format.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (int)eReportSendTo.Printer)
                {
                    PrintError = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    // exportRpt returns the exception it met, or null on success. The window
                    // counter is passed so each run gets its own export.
                    PrintError = ReportMethod.exportRpt(
                        CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path,
                        (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue),
                        (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue),
                        CurrentSession.TerminalConfiguration.DefaultZoomReports,
                        rpt, report,
                        CurrentSession.TerminalConfiguration.Code,
                        (int)ViewState["articleCostPriceVariationWindowID"]
                    );

                    if (PrintError == null)
                    {
                        // A script to open the viewer window is built only after a successful
                        // export; its name includes the counter so each run opens a separate
                        // window.
                        script = cWindow.CleanOpenWindowScript(
                                ReportMethod.GetOpenReportWindowScript(
                                    this,
                                    "ViewReport" + this.report + ViewState["articleCostPriceVariationWindowID"],
                                    "|ArticleCostPriceVariationReport",
                                    ReportMethod.FullHTTPExportFilename
                                )
                            );
                    }
                }
                // The report is disposed after printing or exporting, whether or not that step
                // failed.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                // A print or export failure is logged as a fatal error and the progress box shows
                // the matching message, ending the run without a script.
                if (PrintError != null)
                {
                    this.LogTools.Add(Web.LogTools.eType.FatalError, PrintError.Message, Global.GetFormatedException(PrintError, PageRequest));
                    ProgressBox.SetInfo(
                        this.Page,
                        ProgressBox.eStates.Error,
                        -1,
                        -1, (Convert.ToByte(ddlSendTo.SelectedValue) == 1 ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"))
                    );
                    return;
                }
            }
            else
            {
                // A failure while building the report is logged and shown as a running error; no
                // print or export is tried.
                this.LogTools.Add(Web.LogTools.eType.FatalError, RunError.Message, Global.GetFormatedException(RunError, PageRequest));
                ProgressBox.SetInfo(
                    this.Page,
                    ProgressBox.eStates.Error,
                    -1,
                    -1, Resource.GetString("ReportErrorRunning")
                );
                return;
            }

			#endregion

			// After an export the box runs the open-window script and closes; after printing the
			// script is empty, so the box just closes.
			if (!string.IsNullOrEmpty(script))
			{
			    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2 , 2, "", false, false, script);
			}
			else
            {
			    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2 , 2,"");
			}
		}
        
        #endregion

        /// <summary>
        /// Lists the purchases of the articles of the page's choices from the chosen suppliers,
        /// in the chosen period, warehouses and document types, in date order per article, each
        /// marked when its net cost differs from the article's purchase before it, and runs the
        /// report into rpt; the caller prints or exports it.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // An empty bound becomes an open one: 0 below, and int.MaxValue, 999999 or
            // short.MaxValue above. Non-numeric text makes Convert throw; the exception reaches
            // ProcessReport and is shown as a running error.
            int familyFrom = string.IsNullOrEmpty(familyFromCode) ? 0 : Convert.ToInt32(familyFromCode);
            int familyTo = string.IsNullOrEmpty(familyToCode) ? int.MaxValue : Convert.ToInt32(familyToCode);
            int subFamilyFrom = string.IsNullOrEmpty(subFamilyFromCode) ? 0 : Convert.ToInt32(subFamilyFromCode);
            // 999999 is also the value the sub-family and sub-sub-family filters test for below,
            // so these default bounds add no condition at all.
            int subFamilyTo = string.IsNullOrEmpty(subFamilyToCode) ? 999999 : Convert.ToInt32(subFamilyToCode);
            int subSubFamilyFrom = string.IsNullOrEmpty(subSubFamilyFromCode) ? 0 : Convert.ToInt32(subSubFamilyFromCode);
            int subSubFamilyTo = string.IsNullOrEmpty(subSubFamilyToCode) ? 999999 : Convert.ToInt32(subSubFamilyToCode);
            // Warehouse codes are parsed as short, so a bound above 32767 throws an
            // OverflowException and the run ends in the error state.
            short warehouseFrom = string.IsNullOrEmpty(warehouseFromCode) ? (short)0 : Convert.ToInt16(warehouseFromCode);
            short warehouseTo = string.IsNullOrEmpty(warehouseToCode) ? short.MaxValue : Convert.ToInt16(warehouseToCode);
            int supplierFrom = string.IsNullOrEmpty(supplierFromCode) ? 0 : Convert.ToInt32(supplierFromCode);
            int supplierTo = string.IsNullOrEmpty(supplierToCode) ? int.MaxValue : Convert.ToInt32(supplierToCode);
            // The article upper bound defaults to a string of Z characters; an empty lower bound
            // compares as less than or equal to every code, so it excludes nothing.
            string articleTo = string.IsNullOrEmpty(articleToCode) ? "ZZZZZZZZZZZZZZZZZZZZZ" : articleToCode;
            // Stays on the "both" description unless the switch below picks active or inactive.
            string showDescr = Resource.GetString("ReportBothShow");

            (List<string> Selections, bool AllSelected) selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType);
            List<string> documentTypeCodes = selectedDocumentTypeCodes.Selections;

            // The query is only composed here and runs at ToList below. It drops deleted headers,
            // descriptive lines and headers without an entity. Each range is inclusive on both
            // ends, except the date, whose upper bound is exclusive.
            var details = reportCompanyDatabase.DocumentDetails
                .Where(d => !d.DocumentHeader.IsDeleted && !d.IsDescriptive &&
                    d.DocumentHeader.DocumentDate >= fromDate && d.DocumentHeader.DocumentDate < toDate &&
                    documentTypeCodes.Contains(d.DocumentHeader.DocumentType.Code) &&
                    d.DocumentHeader.EntityID != null && d.DocumentHeader.Entity.Code >= supplierFrom && d.DocumentHeader.Entity.Code <= supplierTo &&
                    d.DocumentHeader.Warehouse.WarehouseCode >= warehouseFrom && d.DocumentHeader.Warehouse.WarehouseCode <= warehouseTo &&
                    d.Article.Family.FamilyCode >= familyFrom && d.Article.Family.FamilyCode <= familyTo &&
                    string.Compare(d.Article.ArticleCode, articleFromCode) >= 0 && string.Compare(d.Article.ArticleCode, articleTo) <= 0);

            // The sub-family condition is added only when a bound moved from its default, because
            // its null check would otherwise drop every article without a sub-family. With
            // 0–999999 those articles stay; with 5–5 only articles in sub-family 5 remain.
            if (subFamilyFrom != 0 || subFamilyTo != 999999)
            {
                details = details.Where(d => d.Article.SubFamily != null && d.Article.SubFamily.Code >= subFamilyFrom && d.Article.SubFamily.Code <= subFamilyTo);
            }
            if (subSubFamilyFrom != 0 || subSubFamilyTo != 999999)
            {
                details = details.Where(d => d.Article.SubSubFamily != null && d.Article.SubSubFamily.Code >= subSubFamilyFrom && d.Article.SubSubFamily.Code <= subSubFamilyTo);
            }
            // Any other show value adds no condition, so both active and inactive articles are
            // listed.
            switch (showIndex)
            {
                case ReportTools.eShow.Active:
                    details = details.Where(d => d.Article.IsActive);
                    showDescr = Resource.GetString("ReportActiveShow");
                    break;
                case ReportTools.eShow.Inactive:
                    details = details.Where(d => !d.Article.IsActive);
                    showDescr = Resource.GetString("ReportInActiveShow");
                    break;
            }

            // Joins the article's stock unit for its code and orders by document date, then detail
            // ID. The grouping loop relies on this order to compare each purchase with the one
            // before it.
            var purchases = (from d in details
                             join unit in reportCompanyDatabase.Units on d.Article.StockUnitID equals unit.ID
                             orderby d.DocumentHeader.DocumentDate, d.ID
                             select new cArticleCostPriceVariation
                             {
                                 ArticleID = d.ArticleID,
                                 ArticleCode = d.Article.ArticleCode,
                                 ArticleDesignation = d.Article.Designation,
                                 IsActive = d.Article.IsActive,
                                 ArticleType = d.Article.ArticleType,
                                 FamilyCode = d.Article.Family.FamilyCode,
                                 FamilyDesignation = d.Article.Family.Designation,
                                 SubFamilyCode = d.Article.SubFamily == null ? (int?)null : d.Article.SubFamily.Code,
                                 SubFamilyDesignation = d.Article.SubFamily == null ? "" : d.Article.SubFamily.Designation,
                                 SubSubFamilyCode = d.Article.SubSubFamily == null ? (int?)null : d.Article.SubSubFamily.Code,
                                 SubSubFamilyDesignation = d.Article.SubSubFamily == null ? "" : d.Article.SubSubFamily.Designation,
                                 StockUnitCode = unit.UnitCode,
                                 WarehouseCode = d.DocumentHeader.Warehouse.WarehouseCode,
                                 SupplierCode = d.DocumentHeader.Entity.Code,
                                 DocumentTypeCode = d.DocumentHeader.DocumentType.Code,
                                 EntityType = d.DocumentHeader.EntityType,
                                 DocumentDate = d.DocumentHeader.DocumentDate,
                                 Quantity = d.Quantity,
                                 ArticleMatrixID = d.ArticleMatrixID ?? 0,
                                 SupplierGrossCostPrice = d.UnitaryPriceWithoutTaxesBeforeDiscounts,
                                 SupplierNetCostPrice = d.UnitaryPriceWithoutTaxesAfterDiscounts,
                                 DiscountPercentage1 = d.DiscountPercentage1,
                                 DiscountPercentage2 = d.DiscountPercentage2
                             }).ToList();

            // Cleared so a repeated run on the same page does not append to an earlier result.
            listArticleCostPriceVariations.Clear();
            // LINQ GroupBy keeps the source order inside each group, so every article and matrix
            // group is in date and ID order. Matrix variants of one article are compared
            // separately.
            foreach (var articlePurchases in purchases.GroupBy(p => new { p.ArticleID, p.ArticleMatrixID }))
            {
                // Null until the first purchase of the group, so that purchase is never flagged.
                decimal? previousNetCostPrice = null;
                string matrixCodes = "";
                string matrixDesignation = "";
                if (articlePurchases.Key.ArticleMatrixID != 0)
                {
                    // Called once per group that has a matrix; it fills the codes and designation
                    // by ref, and only the designation is shown in the report.
                    reportCompanyDatabase.procGetArticleMatrixAttributesDesignation(articlePurchases.Key.ArticleMatrixID, ref matrixCodes, ref matrixDesignation);
                }
                foreach (cArticleCostPriceVariation purchase in articlePurchases)
                {
                    // Example: net prices 10.00, 10.00, 12.50, 12.50 give false, false, true,
                    // false.
                    purchase.PriceChanged = previousNetCostPrice != null && previousNetCostPrice.Value != purchase.SupplierNetCostPrice;
                    purchase.ArticleMatrixAttributesDesignation = matrixDesignation ?? "";
                    previousNetCostPrice = purchase.SupplierNetCostPrice;
                    listArticleCostPriceVariations.Add(purchase);
                }
            }

            string orderByDescr;
            // The final order is designation or code, then matrix, then date. OrderBy is stable,
            // so lines with equal dates keep their detail ID order.
            if (orderIndex == ReportTools.eOrderBy.Designation)
            {
                listArticleCostPriceVariations = listArticleCostPriceVariations.OrderBy(l => l.ArticleDesignation).ThenBy(l => l.ArticleMatrixID).ThenBy(l => l.DocumentDate).ToList();
                orderByDescr = Resource.GetString("ReportOrderByDesignation");
            }
            else
            {
                listArticleCostPriceVariations = listArticleCostPriceVariations.OrderBy(l => l.ArticleCode).ThenBy(l => l.ArticleMatrixID).ThenBy(l => l.DocumentDate).ToList();
                orderByDescr = Resource.GetString("ReportOrderByCode");
            }

            // The local currency supplies the number of decimals for the value format label.
            DorneTia.Currency localCurrency = new BFCurrency(reportCompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);

            // The company's custom layout is used when the custom report dropdown value is 1;
            // otherwise the standard file is loaded.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            // The data source is bound before Restart and before the labels are filled, and the
            // report is run only at the end of the method.
            rpt.DataSource = listArticleCostPriceVariations;
            rpt.Restart();

            // Applies the resource strings to the report's own controls before the specific labels
            // below are set.
            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            // Quantity, value and percentage format strings are passed to the layout through
            // labels; values use the local currency's article decimals.
            ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat", Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(localCurrency.ArticleDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblPercentageFormat", Global.GetPercentageStringFormat());

            // The ReportMethods instance holds the filter description lines, so it is cleared
            // before this run's lines are added.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFamily") + ": " + familyFromCode + " - " + familyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportSubFamily") + ": " + subFamilyFromCode + " - " + subFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportSubSubFamily") + ": " + subSubFamilyFromCode + " - " + subSubFamilyToCode);
            // The effective upper article bound is shown, so an empty To field appears as the
            // string of Z characters.
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticle") + " " + articleFromCode + " " + Resource.GetString("ReportToArticle") + " " + articleTo);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSupplier") + " " + supplierFromCode + " " + Resource.GetString("ReportToSupplier") + " " + supplierToCode);
            ReportMethod.AddDynamicQuery(String.Format("{0}: {1}", Resource.GetString("ReportDocumentTypes"), bfReports.GetDropdownListSelectionString(documentTypeCodes)));
            ReportMethod.AddDynamicQuery(String.Format("{0} {1}", Resource.GetString("ReportOrderBy"), orderByDescr));
            ReportMethod.AddDynamicQuery(String.Format("{0}: {1}", Resource.GetString("ReportShow"), showDescr));
            // A note is added when the data came from the read-only database.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            // Runs the report into rpt.Document; ProcessReport prints or exports that document
            // afterwards.
            rpt.Run(false);
        }

        #region Filters
        
		//Nova adição do filtro por Família

        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
		{	
			// Typing a From family copies it to To, so a single entry selects one family, and
			// ChangedFamilyFilter then sees equal values.
			txtToFamilyCode.Text = txtFromFamilyCode.Text;
			
			ChangedFamilyFilter();
			txtToFamilyCode.Focus();
		}

        /// <summary>
        /// Runs when the To family changes by itself; a range of different codes leaves the
        /// sub-family inputs disabled.
        /// </summary>
        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
		{
			ChangedFamilyFilter();
			if (txtFromSubFamilyCode.Enabled)
            {
			    txtToFamilyCode.Focus();
			}
		}

		/// <summary>
		/// Sub-family inputs open only when both family boxes hold the same non-empty code of an
		/// existing family. From 3 / To 3 opens them; From 3 / To 5 keeps them closed. Every call
		/// empties the sub and sub-sub texts, so runRpt sees them as open ranges, and it disables
		/// the sub-sub inputs.
		/// </summary>
		private void ChangedFamilyFilter()
		{
			DorneTia.Family family = null;

			if (txtFromFamilyCode.Text.Length > 0 && txtFromFamilyCode.Text == txtToFamilyCode.Text)
			{
				// A family is matched when its code converted to text equals the typed text
				// exactly.
				var qFamily = from f in CompanyDatabase.Families
				    where f.FamilyCode.ToString() == txtFromFamilyCode.Text
				    select f;

				if (qFamily.Any())
                {
				    family = qFamily.First();
				}
			}

			txtFromSubFamilyCode.Enabled = family != null;
			wucHelpListFromSubFamilyCode.Visible = family != null;
			txtToSubFamilyCode.Enabled = family != null;
			wucHelpListToSubFamilyCode.Visible = family != null;
			txtFromSubFamilyCode.Text = "";
			txtToSubFamilyCode.Text = "";
			txtFromSubSubFamilyCode.Text = "";
			txtToSubSubFamilyCode.Text = "";
			txtFromSubSubFamilyCode.Enabled = false;
			wucHelpListFromSubSubFamilyCode.Visible = false;
			txtToSubSubFamilyCode.Enabled = false;
			wucHelpListToSubSubFamilyCode.Visible = false;

			// The help lists are narrowed to the chosen family's ID and titled with its
			// designation. The values go into Session so ApplySubFamilyFilter can re-apply them on
			// later requests.
			if (family != null)
			{
				Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", family.ID);
				Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubFamilyCodeHelp", family.Designation);
				Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", family.ID);
				Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubFamilyCodeHelp", family.Designation);
				ApplySubFamilyFilter();
			}
		}

		/// <summary>
		/// Returns when the From query key is absent. The other three keys are always set together
		/// with it in ChangedFamilyFilter and removed together on first load, so they are read
		/// without a null check.
		/// </summary>
		private void ApplySubFamilyFilter()
		{
			if (Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] == null) return;

			wucHelpListFromSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
			wucHelpListFromSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
			wucHelpListFromSubFamilyCode.Update();

			wucHelpListToSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
			wucHelpListToSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
			wucHelpListToSubFamilyCode.Update();
		}

        /// <summary>
        /// Typing a From sub-family copies it to To so one entry selects one sub-family.
        /// </summary>
        protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e)
		{
			txtToSubFamilyCode.Text = txtFromSubFamilyCode.Text;

			ChangedSubFamilyFilter();
			txtToSubFamilyCode.Focus();
		}

        protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e)
		{
			ChangedSubFamilyFilter();
			if (txtFromSubFamilyCode.Enabled)
            {
			    txtToFamilyCode.Focus();
			}

		}

		/// <summary>
		/// The family is looked up from the From family text alone. Sub-sub-family inputs open only
		/// when that family exists and both sub-family boxes hold the same code of one of its
		/// sub-families; every call empties the sub-sub texts.
		/// </summary>
		private void ChangedSubFamilyFilter()
		{
			DorneTia.Family family = null;
			DorneTia.SubFamily subfamily = null;

			var q = from f in CompanyDatabase.Families
			    where f.FamilyCode.ToString() == txtFromFamilyCode.Text
			    select f;

			if (q.Any())
            {
			    family = q.First();
			}

			// The sub-family must also belong to the found family, so the same code in another
			// family is not matched.
			if (family != null && txtFromSubFamilyCode.Text.Length > 0 && txtFromSubFamilyCode.Text == txtToSubFamilyCode.Text)
			{
				var qSubFamilies = from sf in CompanyDatabase.SubFamilies
				    where sf.Code.ToString() == txtFromSubFamilyCode.Text && sf.FamilyID == family.ID
				    select sf;

				if (qSubFamilies.Any()) subfamily = qSubFamilies.First();
			}

			txtFromSubSubFamilyCode.Enabled = subfamily != null;
			wucHelpListFromSubSubFamilyCode.Visible = subfamily != null;
			txtToSubSubFamilyCode.Enabled = subfamily != null;
			wucHelpListToSubSubFamilyCode.Visible = subfamily != null;
			txtFromSubSubFamilyCode.Text = "";
			txtToSubSubFamilyCode.Text = "";

			// The sub-sub help lists are narrowed to the sub-family's ID, and their titles carry
			// both the family and the sub-family designations.
			if (subfamily != null)
			{
				Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", subfamily.ID);
				Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubSubFamilyCodeHelp", family.Designation, subfamily.Designation);
				Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", subfamily.ID);
				Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubSubFamilyCodeHelp", family.Designation, subfamily.Designation);
				ApplySubSubFamilyFilter();
			}
		}

		/// <summary>
		/// Same pattern as ApplySubFamilyFilter, using the sub-sub-family session keys written in
		/// ChangedSubFamilyFilter.
		/// </summary>
		private void ApplySubSubFamilyFilter()
		{
			if (Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] == null) return;

			wucHelpListFromSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();
			wucHelpListFromSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();
			wucHelpListFromSubSubFamilyCode.Update();

			wucHelpListToSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();
			wucHelpListToSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();
			wucHelpListToSubSubFamilyCode.Update();
		}

        /// <summary>
        /// Copies From to To; no lookup happens at this level, because nothing cascades below
        /// sub-sub-families.
        /// </summary>
        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
		{
			txtToSubSubFamilyCode.Text = txtFromSubSubFamilyCode.Text;
			txtToSubSubFamilyCode.Focus();
		}

        #endregion

        #region Controlo dos ddl

		/// <summary>
		/// Resizes the form and sets up the export row and format dropdown for the chosen
		/// destination. Page_Load also calls it with null arguments so the first render matches the
		/// default Screen choice.
		/// </summary>
		protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
		{
            Web.ReportTools.ReportMethods.SetReportsFormWindowSize(580, 372, this, PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, this.report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
		}
        
        #endregion

        #region BindReport

		/// <summary>
		/// The defaults are explicit bounds, not empty text, so runRpt parses them as numbers. The
		/// sub-family pairs 0 and 999999 match the values runRpt tests for, so they add no
		/// sub-family condition; the warehouse upper default 9999 fits the short parse.
		/// </summary>
		private void BindReport()
		{
			txtFromFamilyCode.Text = "0";
			txtToFamilyCode.Text = "999999";
			txtFromSubFamilyCode.Text = "0";
			txtToSubFamilyCode.Text = "999999";
			txtFromSubSubFamilyCode.Text = "0";
			txtToSubSubFamilyCode.Text = "999999";
            txtArticleFromCode.Text = "";
			txtArticleToCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";
			txtWarehouseFromCode.Text = "0";
			txtWarehouseToCode.Text = "9999";
			txtSupplierFromCode.Text = "0";
			txtSupplierToCode.Text = "9999999";
		}
        
		#endregion
	}
}
